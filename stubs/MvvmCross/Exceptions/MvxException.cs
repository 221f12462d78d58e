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

        public MvxException(string messageFormat, params object[] args) : base(string.Format(messageFormat, args))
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
}
