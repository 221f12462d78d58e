using System.Threading.Tasks;

namespace Zenriria.Core.Services
{
    public enum SocialLoginProvider
    {
        Google,
        Facebook
    }

    /// <summary>
    /// Signs in with an outside account; answers the identifier that AccountBL.ValidateSocialLogin
    /// takes, or throws a DTPException with the reason.
    /// </summary>
    public interface ISocialLoginService
    {
        Task<string> Login(SocialLoginProvider provider);
    }
}
