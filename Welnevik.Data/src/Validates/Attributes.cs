using System;

namespace Welnevik.Data.Validates
{
    /// <summary>
    /// A save is refused with the message when another row holds the same value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UniqueAttribute : Attribute
    {
        public UniqueAttribute(string message) { Message = message; }

        public string Message { get; private set; }
    }

    /// <summary>
    /// A save is refused with the message when the value is null or empty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotNullAttribute : Attribute
    {
        public NotNullAttribute(string message) { Message = message; }

        public string Message { get; private set; }
    }
}
