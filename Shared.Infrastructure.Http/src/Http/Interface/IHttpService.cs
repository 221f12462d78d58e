using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Shared.Infrastructure.Http.Http.Headers.Interface;

namespace Shared.Infrastructure.Http.Http.Interface
{
    /// <summary>
    /// Sends a request with a JSON body, when there is data, and reads the JSON answer as T.
    /// </summary>
    public interface IHttpService
    {
        Task<T> Send<T>(HttpMethod method, string url, object data, IEnumerable<IHttpServiceHeader> headers, TimeSpan timeout);
    }
}
