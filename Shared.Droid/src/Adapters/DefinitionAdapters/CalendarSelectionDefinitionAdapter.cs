/*
 * Declares an empty adapter type with only a parameterless constructor.
 */
namespace Shared.Droid.Adapters.DefinitionAdapters
{
    public sealed class CalendarSelectionDefinitionAdapter
    {
        public CalendarSelectionDefinitionAdapter() { }
    }
}
