// Stands in for MvvmCross.Exceptions (MvxException and the IoC resolve exception).
using System;

namespace MvvmCross.Exceptions
{
    /// <summary>
    /// Exception with a format-string message, as MvvmCross throws them.
    /// </summary>
    public class MvxException : Exception
    {
        public MvxException()
        {
        }

        public MvxException(string message) : base(message)
        {
        }

        public MvxException(string messageFormat, params object[] args) : base(string.Format(messageFormat, args))
        {
        }

        public MvxException(Exception innerException, string messageFormat, params object[] args)
            : base(string.Format(messageFormat, args), innerException)
        {
        }
    }

    /// <summary>
    /// Thrown when the container cannot resolve or construct a type.
    /// </summary>
    public class MvxIoCResolveException : MvxException
    {
        public MvxIoCResolveException(string messageFormat, params object[] args) : base(messageFormat, args)
        {
        }
    }

    public static class MvxExceptionExtensions
    {
        public static MvxException MvxWrap(this Exception exception, string messageFormat, params object[] args)
        {
            return new MvxException(exception, messageFormat, args);
        }
    }
}
