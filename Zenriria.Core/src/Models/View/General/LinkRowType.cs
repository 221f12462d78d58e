namespace Zenriria.Core.Models.View.General
{
    /// <summary>
    /// What kind of action a link row starts; a destructive one is shown in red.
    /// </summary>
    public enum LinkRowType
    {
        Default,
        Destructive
    }
}
