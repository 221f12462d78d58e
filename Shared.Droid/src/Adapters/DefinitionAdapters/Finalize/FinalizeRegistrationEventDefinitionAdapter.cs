using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Adapters.DefinitionAdapters.EventDetail;

namespace Shared.Droid.Adapters.DefinitionAdapters.Finalize
{
    /// <summary>
    /// The dates (and locations) to close the registration on, shown as in the event's detail.
    /// </summary>
    public class FinalizeRegistrationEventDefinitionAdapter : EventDetailDefinitionAdapter
    {
        public FinalizeRegistrationEventDefinitionAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }
    }
}
