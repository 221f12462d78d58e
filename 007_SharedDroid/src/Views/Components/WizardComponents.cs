using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Shared.Droid.Views.Components
{
    /// <summary>
    /// The wizard's progress: the current step out of the steps.
    /// </summary>
    public class EventStepIndicatorBar : ProgressBar
    {
        public EventStepIndicatorBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Run with the step number when a step of the bar is tapped.
        /// </summary>
        public ICommand StepAction { get; set; }
    }

    /// <summary>
    /// A spinner of the bound items; the chosen one is SelectedObject, InitialItem the one chosen
    /// at first.
    /// </summary>
    public class MaterialSpinner : TextView
    {
        System.Collections.IEnumerable _itemsSource;
        object _selectedObject;

        public MaterialSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ItemTemplateId { get; set; }

        public System.Collections.IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSource = value;
                SelectedObject ??= value?.Cast<object>().FirstOrDefault();
            }
        }

        public object InitialItem
        {
            get => SelectedObject;
            set => SelectedObject = value ?? SelectedObject;
        }

        public object SelectedObject
        {
            get => _selectedObject;
            set
            {
                _selectedObject = value;
                Text = value?.ToString();
            }
        }
    }
}
