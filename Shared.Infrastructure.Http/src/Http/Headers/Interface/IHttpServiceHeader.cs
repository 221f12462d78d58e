namespace Shared.Infrastructure.Http.Http.Headers.Interface
{
    /// <summary>
    /// One request header; Value is read when the request is sent.
    /// </summary>
    public interface IHttpServiceHeader
    {
        string Key { get; }
        string Value { get; }
    }
}
