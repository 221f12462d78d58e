using System;

namespace Shared.Core.Exceptions
{
    /// <summary>
    /// An error the user is shown: Key names the localized message, Field the screen or input that
    /// the error belongs to, when there is one.
    /// </summary>
    public class DTPException : Exception
    {
        public DTPException(string key = null, string field = null) : base(key)
        {
            Key = key;
            Field = field;
        }

        public string Key { get; }

        public string Field { get; }
    }

    /// <summary>
    /// Input that a rule refuses before any service call.
    /// </summary>
    public class DTPArgumentException : DTPException
    {
        public DTPArgumentException(string key = null, string field = null) : base(key, field)
        {
        }
    }

    /// <summary>
    /// The session or the credentials are not accepted.
    /// </summary>
    public class DTPUnauthorizedException : DTPException
    {
        public DTPUnauthorizedException(string key = null, string field = null) : base(key, field)
        {
        }
    }
}
