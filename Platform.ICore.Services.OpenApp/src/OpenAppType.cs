namespace Platform.ICore.Services.OpenApp
{
    /// <summary>
    /// How an OpenAppModel's target is opened.
    /// </summary>
    public enum OpenAppType
    {
        Url,
        Web,
        Email,
        Sms,
        Event
    }
}
