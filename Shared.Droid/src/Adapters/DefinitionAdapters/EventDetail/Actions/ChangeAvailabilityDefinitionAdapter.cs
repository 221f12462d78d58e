using System.Linq;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Event.EditAvailability;

namespace Shared.Droid.Adapters.DefinitionAdapters.EventDetail.Actions
{
    /// <summary>
    /// The organizer's change of answers: per section (a participant) its header, then a row per
    /// date, a registration row for a subscription and a yes/maybe/no row otherwise.
    /// </summary>
    public class ChangeAvailabilityDefinitionAdapter : DefinitionBaseAdapter
    {
        public ChangeAvailabilityDefinitionAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        protected override void InitializeDefinitions()
        {
            Definitions.Clear();
            foreach (var section in Sections ?? Enumerable.Empty<Section>())
            {
                Definitions.Add(new Definition(ViewType.EventHeaderOptions, section));
                foreach (var row in section.Rows)
                    Definitions.Add(new Definition(row is SubscriptionEditAvailabilityForParticipantModel ? ViewType.ChangeAvailabilityForParticipantSubscription : ViewType.ChangeAvailabilityForParticipantDefault, row));
            }

            NotifyDataSetChanged();
        }
    }
}
