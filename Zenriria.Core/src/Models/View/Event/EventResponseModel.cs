namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// One participant's answer for a date or location, with the remark they added.
    /// </summary>
    public class EventResponseModel
    {
        public string ParticipantName { get; set; }

        public string Remark { get; set; }

        public bool HasRemark => !string.IsNullOrWhiteSpace(Remark);
    }
}
