/*
 * Gives subclasses two request helpers, Get and Post, that join PlannerApiUrl, a slash and the
 * path. Each call builds its headers anew, so every request carries a token generated at that
 * moment, and each request is given thirty seconds. Subclasses read other settings through the
 * protected configuration field.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.IConfiguration;
using Shared.Infrastructure.Http.Http.Extensions;
using Shared.Infrastructure.Http.Http.Headers;
using Shared.Infrastructure.Http.Http.Headers.Interface;
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Infrastructure.Http.JWT.Interface;

namespace Shared.CS.SAL
{
    /// <summary>
    /// Base for the venue look-up clients: joins the configured API address and a path, and signs
    /// each request with a token that names no user. The answer is the bare JSON, with no envelope.
    /// </summary>
    public abstract class BaseSAL
    {
        readonly IJWTService _jwtService;
        readonly IHttpService _httpService;
        protected readonly IConfigurationService _configurationService;

        protected BaseSAL(IJWTService jwtService, IHttpService httpService, IConfigurationService configurationService)
        {
            _jwtService = jwtService;
            _httpService = httpService;
            _configurationService = configurationService;
        }

        IEnumerable<IHttpServiceHeader> GetHeaders()
        {
            // Computed on each call as Unix seconds one hour ahead, so a call at 12:00 UTC gets a
            // token that expires at 13:00 UTC.
            var expires = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds();
            return new[]
            {
                new HttpServiceHeader
                {
                    Key = "JWT_TOKEN",
                    Value = _jwtService.GenerateToken(_configurationService.PlannerApiPrivateKey, _configurationService.PlannerApiPublicKey, expires, null, _configurationService.PlannerApiEnvironmentKey)
                }
            };
        }

        protected Task<T> Get<T>(string path)
        {
            // The path is expected without a leading slash: "venues/suggestions" becomes
            // PlannerApiUrl + "/venues/suggestions", while "/venues" would give a double slash.
            return _httpService.GetAsync<T>(_configurationService.PlannerApiUrl + "/" + path, GetHeaders(), TimeSpan.FromSeconds(30));
        }

        protected Task<T> Post<T, D>(string path, D data)
        {
            return _httpService.PostAsync<T, D>(_configurationService.PlannerApiUrl + "/" + path, data, GetHeaders(), TimeSpan.FromSeconds(30));
        }
    }
}
