using System;

namespace Shared.Core.Attributes
{
    /// <summary>
    /// The stable key under which an enum member is stored, independent of its name or number.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class IdentifierAttribute : Attribute
    {
        public IdentifierAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
