using System.Threading.Tasks;

namespace Platform.ICore.Permissions
{
    /// <summary>
    /// Whether the phone lets the app use something that needs the person's permission.
    /// </summary>
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted
    }

    /// <summary>
    /// A phone service that needs runtime permissions: asks for them and tells their state.
    /// </summary>
    public interface IPermissionsService
    {
        Task<PermissionStatus> RequestPermissionsAsync();

        PermissionStatus GetPermissionStatus();
    }
}
