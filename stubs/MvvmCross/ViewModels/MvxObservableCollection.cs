// Stands in for MvvmCross.ViewModels.MvxObservableCollection<T> (ObservableCollection with range operations).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// ObservableCollection whose range operations raise a single Reset.
    /// </summary>
    public class MvxObservableCollection<T> : ObservableCollection<T>
    {
        public MvxObservableCollection()
        {
        }

        public MvxObservableCollection(IEnumerable<T> items) : base(items ?? Enumerable.Empty<T>())
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                Items.Add(item);
            }

            RaiseReset();
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                Items.Remove(item);
            }

            RaiseReset();
        }

        public void RemoveItems(IEnumerable<T> items) => RemoveRange(items);

        public void RemoveRange(int start, int count)
        {
            for (var i = 0; i < count; i++)
            {
                Items.RemoveAt(start);
            }

            RaiseReset();
        }

        public void ReplaceWith(IEnumerable<T> items)
        {
            var list = items.ToList();
            Items.Clear();
            foreach (var item in list)
            {
                Items.Add(item);
            }

            RaiseReset();
        }

        public void SwitchTo(IEnumerable<T> items) => ReplaceWith(items);

        private void RaiseReset()
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
