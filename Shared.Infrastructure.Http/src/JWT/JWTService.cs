using System.IdentityModel.Tokens.Jwt;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using Shared.Infrastructure.Http.JWT.Interface;

namespace Shared.Infrastructure.Http.JWT
{
    /// <summary>
    /// HS256 tokens with the claims "pub", "env", "user" (left out when there is no user) and
    /// "exp". The private key must be at least 32 characters.
    /// </summary>
    public class JWTService : IJWTService
    {
        public string GenerateToken(string privateKey, string publicKey, long expires, string user, string environmentKey)
        {
            var payload = new JwtPayload
            {
                { "pub", publicKey },
                { "env", environmentKey },
                { "exp", expires }
            };

            if (!string.IsNullOrEmpty(user))
                payload.Add("user", user);

            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(privateKey));
            var header = new JwtHeader(new SigningCredentials(key, SecurityAlgorithms.HmacSha256));

            return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(header, payload));
        }
    }
}
