/*
 * Thin wrappers that fix the HTTP method. GET and the one-type POST pass null as data, so Send
 * attaches no body. Headers and timeout go through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Shared.Infrastructure.Http.Http.Headers.Interface;
using Shared.Infrastructure.Http.Http.Interface;

namespace Shared.Infrastructure.Http.Http.Extensions
{
    /// <summary>
    /// The GET and POST forms of IHttpService.Send.
    /// </summary>
    public static class HttpServiceExtensions
    {
        public static Task<T> GetAsync<T>(this IHttpService httpService, string url, IEnumerable<IHttpServiceHeader> headers, TimeSpan timeout)
        {
            return httpService.Send<T>(HttpMethod.Get, url, null, headers, timeout);
        }

        /// <summary>
        /// D only types the body; Send serializes data to JSON when it is not null.
        /// </summary>
        public static Task<T> PostAsync<T, D>(this IHttpService httpService, string url, D data, IEnumerable<IHttpServiceHeader> headers, TimeSpan timeout)
        {
            return httpService.Send<T>(HttpMethod.Post, url, data, headers, timeout);
        }

        /// <summary>
        /// A POST with no body, for calls whose only input is the URL and the headers.
        /// </summary>
        public static Task<T> PostAsync<T>(this IHttpService httpService, string url, IEnumerable<IHttpServiceHeader> headers, TimeSpan timeout)
        {
            return httpService.Send<T>(HttpMethod.Post, url, null, headers, timeout);
        }
    }
}
