using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomSheet;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Adapters.DefinitionAdapters;
using Shared.Droid.Views.Components.MvxBottomSheetDialog;
using Zenriria.Core.Models.Message.Alert;

namespace Shared.Droid.Views
{
    /// <summary>
    /// An alert shown as a bottom sheet: one row per button except Cancel, which is the sheet's
    /// own dismissal. A tapped row runs its command and closes the sheet.
    /// </summary>
    public class MvxBottomSheetDialog : BottomSheetDialogFragment, IMvxBottomSheetDialog
    {
        readonly IMvxAndroidBindingContext _bindingContext;
        readonly InteractionAlertModel _model;

        public MvxBottomSheetDialog(IMvxAndroidBindingContext bindingContext, InteractionAlertModel model)
        {
            _bindingContext = bindingContext;
            _model = model;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.view_dialog, container, false);
            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            recyclerView.SetAdapter(new BottomDialogDefinitionAdapter(_bindingContext, _model.Buttons, this));
            return view;
        }
    }
}
