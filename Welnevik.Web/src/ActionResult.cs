/*
 * Abstract base for action results; subclasses produce the response in Execute.
 */
using System;
using System.Web;

namespace Welnevik.Web
{
    [Serializable]
    public abstract class ActionResult : Attribute
    {
        public abstract void Execute();
    }
}
