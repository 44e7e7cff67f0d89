/*
 * Declares an exception type whose constructors pass an optional message and inner exception
 * straight to Exception.
 */
using System;
using System.Web;

      namespace Welnevik.Web {
        public class WelnevikWebException : Exception {
            public WelnevikWebException() { }
            public WelnevikWebException(string err):base(err) { }
            public WelnevikWebException(string err, Exception baseexc):base(err,baseexc) { }
        }
    }
