using Shared.Infrastructure.Http.Http.Headers.Interface;

namespace Shared.Infrastructure.Http.Http.Headers
{
    /// <summary>
    /// A header with a fixed value.
    /// </summary>
    public class HttpServiceHeader : IHttpServiceHeader
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
