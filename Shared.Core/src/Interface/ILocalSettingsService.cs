namespace Shared.Core.Interface
{
    /// <summary>
    /// The keys of the values kept on the device between starts.
    /// </summary>
    public enum LocalSettingsKeys
    {
        Identifier,
        UserToken,
        DemoMode,
        LastLoginEmailAddress,
        LastSignUpUsername,
        DeviceNotificationToken,
        CurrentLanguage,
        Language,
        EventDatesSort,
        EventLocationsSort,
        EventParticipantsSort,
        EventsSort,
        EventEditLocalCalenderViewState,
        FirstAppStart,
        ShowAds,
        ShowEventsAds
    }

    /// <summary>
    /// Device-local key/value storage that outlives app restarts.
    /// </summary>
    public interface ILocalSettingsService
    {
        string GetString(LocalSettingsKeys key);
        void SetString(LocalSettingsKeys key, string value);
        bool GetBool(LocalSettingsKeys key);
        void SetBool(LocalSettingsKeys key, bool value);
        void RemoveKey(LocalSettingsKeys key);
    }
}
