namespace Shared.IConfiguration
{
    /// <summary>
    /// The app's fixed settings: where the planner API is, the keys that sign its token, the
    /// device type sent with every login and the ad units of the banners.
    /// </summary>
    public interface IConfigurationService
    {
        string Name { get; }
        string PlannerApiUrl { get; }
        string PlannerApiPrivateKey { get; }
        string PlannerApiPublicKey { get; }
        string PlannerApiEnvironmentKey { get; }
        int DeviceType { get; }
        string AndroidAdUnitEventTop { get; }
        string AndroidAdUnitEventMid { get; }
        string AndroidAdUnitEventDown { get; }
        string AndroidAdUnitAvailabilityTop { get; }
    }
}
