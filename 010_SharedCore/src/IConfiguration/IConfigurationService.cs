namespace Shared.IConfiguration
{
    /// <summary>
    /// The app's fixed settings: where the planner API is, the keys that sign its token and the
    /// device type sent with every login.
    /// </summary>
    public interface IConfigurationService
    {
        string Name { get; }
        string PlannerApiUrl { get; }
        string PlannerApiPrivateKey { get; }
        string PlannerApiPublicKey { get; }
        string PlannerApiEnvironmentKey { get; }
        int DeviceType { get; }
    }
}
