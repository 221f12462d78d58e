// Stand-in for the Google and Facebook sign-in services: they cannot be reached from here, so
// every sign-in answers that it is unavailable.
using System.Threading.Tasks;
using Shared.Core.Exceptions;
using Zenriria.Core.Services;

namespace SocialSignIn
{
    public class SocialLoginService : ISocialLoginService
    {
        public Task<string> Login(SocialLoginProvider provider)
        {
            throw new DTPException("Social_login_unavailable");
        }
    }
}
