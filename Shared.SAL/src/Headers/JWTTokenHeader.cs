/*
 * Supplies the JWT_TOKEN request header. Its value is a token generated by IJWTService from the
 * configured private, public and environment keys and an optional user string. The value is
 * computed on every read, so each request gets a new token that expires one hour, or the given
 * span, after that moment.
 */
using System;
using Shared.Infrastructure.Http.Http.Headers.Interface;
using Shared.Core.Extensions;
using System.Collections.Generic;
using Shared.Infrastructure.Http.JWT.Interface;

namespace Shared.SAL.Headers
{
    public class JWTTokenHeader : IHttpServiceHeader
    {
        readonly string _privateKey;
        readonly string _publicKey;
        readonly string _user;
        readonly string _environmentKey;
        readonly TimeSpan _expire;
        readonly IJWTService _jwtService;

        public JWTTokenHeader(IJWTService jwtService, string privateKey, string publicKey, string environmentKey, string user = null, TimeSpan? expire = null)
        {
            _jwtService = jwtService;
            _privateKey = privateKey;
            _publicKey = publicKey;
            _environmentKey = environmentKey;
            _user = user;
            // With no span given, the token lasts one hour; a read at 10:00 UTC sets an expiry of
            // 11:00 UTC, passed as Unix seconds.
            _expire = expire.GetValueOrDefault(new TimeSpan(1, 0, 0));
        }
        
        public string Key => "JWT_TOKEN";

        /// <summary>
        /// Expression-bodied, so GenerateToken runs each time the value is read, not once at
        /// construction.
        /// </summary>
        public string Value => _jwtService.GenerateToken(_privateKey, _publicKey, DateTime.UtcNow.Add(_expire).ToUnixTimestampSeconds(), _user, _environmentKey);
    }
}
