/*
 * Builds one request per call from the method, URL, headers and optional data. It sends the
 * request on the shared client under a per-call deadline and turns the body text into T with
 * Json.NET.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Infrastructure.Http.Http.Headers.Interface;
using Shared.Infrastructure.Http.Http.Interface;

namespace Shared.Infrastructure.Http.Http
{
    /// <summary>
    /// IHttpService over one shared HttpClient. The answer is read whatever its status code, since
    /// the API reports its errors inside the JSON; an empty answer gives default(T).
    /// </summary>
    public class HttpService : IHttpService
    {
        /// <summary>
        /// The client's own timeout is off, so only the cancellation made from each call's timeout
        /// limits a request.
        /// </summary>
        static readonly HttpClient Client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        public async Task<T> Send<T>(HttpMethod method, string url, object data, IEnumerable<IHttpServiceHeader> headers, TimeSpan timeout)
        {
            using var request = new HttpRequestMessage(method, url);
            // A null header list means no headers.
            foreach (var header in headers ?? Array.Empty<IHttpServiceHeader>())
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            if (data != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            }

            // One token covers both sending and reading the body, so past the deadline either
            // await throws.
            using var cancellation = new CancellationTokenSource(timeout);
            using var response = await Client.SendAsync(request, cancellation.Token);
            var body = await response.Content.ReadAsStringAsync(cancellation.Token);

            if (string.IsNullOrWhiteSpace(body))
                return default;

            // A body that does not parse as T throws to the caller.
            return JsonConvert.DeserializeObject<T>(body);
        }
    }
}
