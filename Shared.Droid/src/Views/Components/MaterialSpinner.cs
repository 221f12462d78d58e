using System;
using Android.Content;
using Android.Util;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;

namespace Shared.Droid.Views.Components
{
    /// <summary>
    /// A choice of one of its items, each shown from ItemTemplateId; a tapped item becomes the
    /// selected one. InitialItem sets the choice shown first.
    /// </summary>
    public class MaterialSpinner : MvxRecyclerView
    {
        object _selectedObject;

        public MaterialSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(context));
            ItemClick = new MvxCommand<object>(item => SelectedObject = item);
        }

        public object InitialItem
        {
            get => _selectedObject;
            set => _selectedObject = value;
        }

        public object SelectedObject
        {
            get => _selectedObject;
            set
            {
                _selectedObject = value;
                SelectedObjectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedObjectChanged;
    }
}
