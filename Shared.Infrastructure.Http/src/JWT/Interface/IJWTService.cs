namespace Shared.Infrastructure.Http.JWT.Interface
{
    /// <summary>
    /// Makes the signed token that goes with every API request.
    /// </summary>
    public interface IJWTService
    {
        /// <summary>
        /// Signs with the private key; the public key, environment and user (which may be null)
        /// travel as claims, and expires is the Unix time in seconds at which the token lapses.
        /// </summary>
        string GenerateToken(string privateKey, string publicKey, long expires, string user, string environmentKey);
    }
}
