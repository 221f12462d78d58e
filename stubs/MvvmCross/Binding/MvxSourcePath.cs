// Stands in for MvvmCross.Binding source bindings: reads a property path from the data context and follows its changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Source
{
    /// <summary>
    /// Follows a path such as "TaskNotifier.IsNotCompleted" (or "Items[2]", or "" for the
    /// source itself) through INotifyPropertyChanged objects; Changed fires whenever any step of
    /// the path changes. A path that starts with a constant (number or quoted text) always reads
    /// that constant.
    /// </summary>
    public sealed class MvxSourcePathObserver : IDisposable
    {
        private readonly List<string> _steps;
        private readonly object[] _objects;
        private readonly INotifyPropertyChanged[] _subscribed;
        private readonly bool _isConstant;
        private readonly object _constant;
        private object _source;

        public MvxSourcePathObserver(object source, string path)
        {
            _source = source;
            if (TryParseConstant(path, out _constant))
            {
                _isConstant = true;
                _steps = new List<string>();
            }
            else
            {
                _steps = Split(path);
            }

            _objects = new object[_steps.Count + 1];
            _subscribed = new INotifyPropertyChanged[_steps.Count];
            Rebuild(0);
        }

        public event EventHandler Changed;

        /// <summary>
        /// Sets a new root object and follows the path again from it.
        /// </summary>
        public object Source
        {
            get => _source;
            set
            {
                _source = value;
                Rebuild(0);
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The value at the end of the path; false when a step on the way is null or missing.
        /// </summary>
        public bool TryGetValue(out object value)
        {
            if (_isConstant)
            {
                value = _constant;
                return true;
            }

            if (_steps.Count == 0)
            {
                value = _source;
                return true;
            }

            var parent = _objects[_steps.Count - 1];
            if (parent == null)
            {
                value = null;
                return false;
            }

            return TryRead(parent, _steps[_steps.Count - 1], out value);
        }

        /// <summary>
        /// The declared type of the last step, for converting values written back.
        /// </summary>
        public Type ValueType
        {
            get
            {
                if (_steps.Count == 0 || _isConstant)
                {
                    return typeof(object);
                }

                var parent = _objects[_steps.Count - 1];
                var (name, _) = SplitIndex(_steps[_steps.Count - 1]);
                return parent?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.PropertyType ?? typeof(object);
            }
        }

        /// <summary>
        /// Writes to the last property of the path, converting to its type.
        /// </summary>
        public bool TrySetValue(object value)
        {
            if (_steps.Count == 0 || _isConstant)
            {
                return false;
            }

            var parent = _objects[_steps.Count - 1];
            if (parent == null)
            {
                return false;
            }

            var (name, index) = SplitIndex(_steps[_steps.Count - 1]);
            if (index != null)
            {
                return false;
            }

            var property = parent.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.CanWrite)
            {
                return false;
            }

            property.SetValue(parent, MvxValueCoercion.Coerce(value, property.PropertyType));
            return true;
        }

        public void Dispose()
        {
            Unsubscribe(0);
        }

        private void Rebuild(int from)
        {
            Unsubscribe(from);
            _objects[0] = _source;
            for (var i = from; i < _steps.Count; i++)
            {
                var current = _objects[i];
                if (current is INotifyPropertyChanged notifying)
                {
                    var step = i;
                    _subscribed[i] = notifying;
                    notifying.PropertyChanged += OnPropertyChanged;
                }

                if (i + 1 < _objects.Length)
                {
                    _objects[i + 1] = current != null && TryRead(current, _steps[i], out var next) ? next : null;
                }
            }
        }

        private void Unsubscribe(int from)
        {
            for (var i = from; i < _subscribed.Length; i++)
            {
                if (_subscribed[i] != null)
                {
                    _subscribed[i].PropertyChanged -= OnPropertyChanged;
                    _subscribed[i] = null;
                }
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            for (var i = 0; i < _steps.Count; i++)
            {
                if (!ReferenceEquals(_subscribed[i], sender))
                {
                    continue;
                }

                var (name, _) = SplitIndex(_steps[i]);
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name || e.PropertyName == "Item[]")
                {
                    Rebuild(i);
                    Changed?.Invoke(this, EventArgs.Empty);
                    return;
                }
            }
        }

        private static bool TryRead(object parent, string step, out object value)
        {
            value = null;
            var (name, index) = SplitIndex(step);
            object current = parent;
            if (!string.IsNullOrEmpty(name))
            {
                var property = parent.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    current = property.GetValue(parent);
                }
                else
                {
                    var field = parent.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
                    if (field == null)
                    {
                        return false;
                    }

                    current = field.GetValue(parent);
                }
            }

            if (index == null)
            {
                value = current;
                return true;
            }

            if (current is IList list && int.TryParse(index, out var position))
            {
                if (position < 0 || position >= list.Count)
                {
                    return false;
                }

                value = list[position];
                return true;
            }

            if (current is IDictionary dictionary)
            {
                value = dictionary[index.Trim('\'', '"')];
                return true;
            }

            if (current is IEnumerable enumerable && int.TryParse(index, out var at))
            {
                var items = enumerable.Cast<object>().ToList();
                if (at < 0 || at >= items.Count)
                {
                    return false;
                }

                value = items[at];
                return true;
            }

            return false;
        }

        private static (string Name, string Index) SplitIndex(string step)
        {
            var open = step.IndexOf('[');
            if (open < 0 || !step.EndsWith("]", StringComparison.Ordinal))
            {
                return (step, null);
            }

            return (step.Substring(0, open), step.Substring(open + 1, step.Length - open - 2));
        }

        private static List<string> Split(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || path.Trim() == ".")
            {
                return new List<string>();
            }

            return path.Trim().Split('.').Where(s => s.Length > 0).ToList();
        }

        /// <summary>
        /// A number (as int, long or double) or quoted text is a constant, not a path.
        /// </summary>
        public static bool TryParseConstant(string path, out object constant)
        {
            constant = null;
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }

            var text = path.Trim();
            if (text.Length >= 2 && (text[0] == '\'' && text[text.Length - 1] == '\'' || text[0] == '"' && text[text.Length - 1] == '"'))
            {
                constant = text.Substring(1, text.Length - 2);
                return true;
            }

            if (char.IsDigit(text[0]) || text[0] == '-' && text.Length > 1)
            {
                if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i))
                {
                    constant = i;
                    return true;
                }

                if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l))
                {
                    constant = l;
                    return true;
                }

                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
                {
                    constant = d;
                    return true;
                }
            }

            if (text == "true" || text == "false")
            {
                constant = text == "true";
                return true;
            }

            if (text == "null")
            {
                return true;
            }

            return false;
        }
    }
}
