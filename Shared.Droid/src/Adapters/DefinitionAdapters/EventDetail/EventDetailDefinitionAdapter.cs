/*
 * Builds the Definitions list that DefinitionBaseAdapter renders, rebuilding it from scratch on
 * each InitializeDefinitions or Refresh. TypeOf maps each row model to a view type and returns
 * null for rows that are not shown, which is how ads and unknown rows drop out. AdsEnabled is read
 * only while the list is built, and GetSectionHeaderRealPos searches the last built list.
 */
using System.Linq;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Ads;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.Models.View.Event.Completed;

namespace Shared.Droid.Adapters.DefinitionAdapters.EventDetail
{
    /// <summary>
    /// Flattens an event's sections into rows: per section its header (when it has one), a row
    /// for each of its rows by the row's model, and a trailing space. Ad rows are left out while
    /// ads are off.
    /// </summary>
    public class EventDetailDefinitionAdapter : DefinitionBaseAdapter
    {
        /// <summary>
        /// This is a public field, not a property: set it and then call Refresh for the new value
        /// to show.
        /// </summary>
        public bool AdsEnabled;

        /// <summary>
        /// The cast throws InvalidCastException when the binding context is not an
        /// IMvxAndroidBindingContext.
        /// </summary>
        public EventDetailDefinitionAdapter(IMvxBindingContext bindingContext) : base((IMvxAndroidBindingContext)bindingContext)
        {
        }

        public void Refresh() => InitializeDefinitions();

        /// <summary>
        /// The position of the section's header row, or -1 when the section has none in the list.
        /// </summary>
        public int GetSectionHeaderRealPos(Section section)
        {
            // Matches by reference, so an equal but distinct Section instance is not found. A
            // section with an empty Header has no header row and also gives -1.
            return Definitions.FindIndex(it => it.Type == ViewType.EventHeaderOptions && ReferenceEquals(it.Data, section));
        }

        protected override void InitializeDefinitions()
        {
            Definitions.Clear();
            foreach (var section in Sections ?? Enumerable.Empty<Section>())
            {
                // A section with a null or empty header gets no header row, but its rows and
                // closing Space are still added.
                if (!string.IsNullOrEmpty(section.Header))
                    Definitions.Add(new Definition(ViewType.EventHeaderOptions, section));

                foreach (var row in section.Rows ?? Enumerable.Empty<Row>())
                {
                    var type = TypeOf(row);
                    if (type.HasValue)
                        Definitions.Add(new Definition(type.Value, row));
                }

                // The Space row carries no data, and every section ends with one. Example: a
                // headed section with 3 known rows and a headerless one with 1 unknown row give
                // 1+3+1 + 0+0+1 = 6 definitions.
                Definitions.Add(new Definition(ViewType.Space));
            }

            // Notifies once, after the whole list is rebuilt.
            NotifyDataSetChanged();
        }

        ViewType? TypeOf(Row row)
        {
            switch (row)
            {
                case EventCoverModel _:
                    return ViewType.EventDetailTitleCover;
                case EventCompletedModel _:
                    return ViewType.EventDetailFinalDateSet;
                case EventMessageModel _:
                    return ViewType.EventDetailMessage;
                case EventDateModel _:
                    return ViewType.EventDetailDate;
                case EventLocationModel _:
                    return ViewType.EventDetailLocation;
                case EventParticipantModel _:
                    return ViewType.EventDetailParticipants;
                // Chat rows split on Mine into a layout for the user's own messages and one for
                // others'.
                case EventChatModel chat:
                    return chat.Mine ? ViewType.EventDetailChat : ViewType.EventDetailChatTheir;
                case EventChatTextFieldModel _:
                    return ViewType.EventDetailAddMessage;
                case EventEmptySectionModel _:
                    return ViewType.EventDetailEmptySection;
                // Null drops the ad row entirely instead of leaving an empty slot.
                case EventsOverviewAd _:
                    return AdsEnabled ? ViewType.EventDetailAdd : null;
                // Any other row type is left out, so a new row model needs a case here to appear.
                default:
                    return null;
            }
        }
    }
}
