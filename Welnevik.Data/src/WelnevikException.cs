/*
 * Declares an exception type that only forwards a message and an inner exception to
 * System.Exception, adding no state of its own.
 */
using System;

namespace Welnevik.Data
{
    public class WelnevikException : Exception
    {
        public WelnevikException() : base()
        { 
        }

        public WelnevikException(string err) : base(err) 
        { 
        }

        /// <summary>
        /// The wrapped exception becomes InnerException, so its details are kept when this one is
        /// thrown.
        /// </summary>
        public WelnevikException(string err, Exception baseexc) : base(err, baseexc) 
        { 
        }
    }
}
