// Stands in for MvvmCross.Binding bindings (MvxFullBinding, MvxBindingDescription and the MvxBind text parser).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Input;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Source;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;

namespace MvvmCross.Binding.Bindings
{
    public interface IMvxBinding : IDisposable
    {
    }

    /// <summary>
    /// A binding whose source follows the binding context's DataContext.
    /// </summary>
    public interface IMvxUpdateableBinding : IMvxBinding
    {
        object DataContext { get; set; }
    }

    /// <summary>
    /// What one binding joins: target name, source path, converter, mode.
    /// </summary>
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; }
        public IMvxValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object FallbackValue { get; set; }
        public bool HasFallback { get; set; }
        public MvxBindingMode Mode { get; set; }
        public object CommandParameter { get; set; }
        public bool HasCommandParameter { get; set; }

        public override string ToString()
        {
            return $"{TargetName} <- {SourcePath}";
        }
    }

    /// <summary>
    /// Joins a source path on the DataContext to a target binding: source changes (and a new
    /// DataContext) go through the converter to the target on the UI thread; for two-way and
    /// one-way-to-source, target edits go back through ConvertBack to the source.
    /// </summary>
    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _target;
        private readonly MvxSourcePathObserver _source;
        private readonly MvxBindingMode _mode;
        private bool _updatingTarget;
        private bool _oneTimeDone;

        public MvxFullBinding(object target, MvxBindingDescription description, object dataContext)
        {
            _description = description;
            if (!MvxTargetBindingFactoryRegistry.Instance.TryCreateBinding(target, description.TargetName, out _target))
            {
                MvxBindingLog.Warn($"no target binding '{description.TargetName}' on {target?.GetType().Name}");
                return;
            }

            _mode = description.Mode == MvxBindingMode.Default ? _target.DefaultMode : description.Mode;
            _source = new MvxSourcePathObserver(dataContext, description.SourcePath);
            _source.Changed += OnSourceChanged;

            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
            {
                _target.ValueChanged += OnTargetChanged;
                _target.SubscribeToEvents();
            }

            if (_mode == MvxBindingMode.OneWayToSource)
            {
                return;
            }

            UpdateTarget();
        }

        public object DataContext
        {
            get => _source?.Source;
            set
            {
                if (_source != null)
                {
                    _oneTimeDone = false;
                    _source.Source = value;
                }
            }
        }

        private void OnSourceChanged(object sender, EventArgs e)
        {
            if (_mode == MvxBindingMode.OneWayToSource)
            {
                return;
            }

            MvxMainThreadDispatcher.Instance.RequestMainThreadAction(UpdateTarget);
        }

        private void UpdateTarget()
        {
            if (_target == null || _mode == MvxBindingMode.OneTime && _oneTimeDone)
            {
                return;
            }

            object value;
            if (!_source.TryGetValue(out value))
            {
                if (!_description.HasFallback)
                {
                    return;
                }

                value = _description.FallbackValue;
            }
            else if (_description.Converter != null)
            {
                try
                {
                    value = _description.Converter.Convert(value, _target.TargetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                }
                catch (Exception e)
                {
                    MvxBindingLog.Warn($"converter {_description.Converter.GetType().Name} failed for {_description}: {e.Message}");
                    value = MvxBindingConstant.UnsetValue;
                }

                if (value == MvxBindingConstant.UnsetValue)
                {
                    if (!_description.HasFallback)
                    {
                        return;
                    }

                    value = _description.FallbackValue;
                }
            }

            if (_description.HasCommandParameter && value is ICommand command)
            {
                value = new MvxWithParameterCommand(command, _description.CommandParameter);
            }

            _updatingTarget = true;
            try
            {
                _target.SetValue(value);
                _oneTimeDone = true;
            }
            catch (Exception e)
            {
                MvxBindingLog.Warn($"setting {_description} failed: {e.Message}");
            }
            finally
            {
                _updatingTarget = false;
            }
        }

        private void OnTargetChanged(object sender, MvxTargetChangedEventArgs e)
        {
            if (_updatingTarget)
            {
                return;
            }

            var value = e.Value;
            if (_description.Converter != null)
            {
                try
                {
                    value = _description.Converter.ConvertBack(value, _source.ValueType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                }
                catch (NotImplementedException)
                {
                    return;
                }

                if (value == MvxBindingConstant.UnsetValue)
                {
                    return;
                }
            }

            try
            {
                _source.TrySetValue(value);
            }
            catch (Exception ex)
            {
                MvxBindingLog.Warn($"writing back {_description} failed: {ex.Message}");
            }
        }

        public void Dispose()
        {
            if (_source != null)
            {
                _source.Changed -= OnSourceChanged;
                _source.Dispose();
            }

            if (_target != null)
            {
                _target.ValueChanged -= OnTargetChanged;
                _target.Dispose();
            }
        }
    }

    /// <summary>
    /// A command whose parameter is fixed (fluent CommandParameter, MvxBind CommandParameter=).
    /// </summary>
    public class MvxWithParameterCommand : ICommand
    {
        private readonly ICommand _inner;
        private readonly object _parameter;

        public MvxWithParameterCommand(ICommand inner, object parameter)
        {
            _inner = inner;
            _parameter = parameter;
        }

        public event EventHandler CanExecuteChanged
        {
            add => _inner.CanExecuteChanged += value;
            remove => _inner.CanExecuteChanged -= value;
        }

        public bool CanExecute(object parameter) => _inner.CanExecute(_parameter);

        public void Execute(object parameter) => _inner.Execute(_parameter);
    }

    /// <summary>
    /// Where binding problems are reported (standard error by default).
    /// </summary>
    public static class MvxBindingLog
    {
        /// <summary>
        /// Writes each warning to standard error with a fixed prefix. MvvmCross's MvxBindingLog
        /// passes binding messages to its own logging instead of the console.
        /// </summary>
        public static Action<string> Writer { get; set; } = text => Console.Error.WriteLine("[mvxbind] " + text);

        public static void Warn(string text)
        {
            Writer?.Invoke(text);
        }
    }

    /// <summary>
    /// Reads MvxBind text: "Text Name; Click SaveCommand", with options after commas
    /// ("Visibility IsBusy, Converter=Visibility, ConverterParameter=x, FallbackValue=y,
    /// Mode=TwoWay, CommandParameter=z") or the short form "Visibility Visibility(IsBusy)".
    /// Converter names are looked up in the converter registry.
    /// </summary>
    public static class MvxBindingDescriptionParser
    {
        public static IList<MvxBindingDescription> Parse(string text)
        {
            var result = new List<MvxBindingDescription>();
            if (string.IsNullOrWhiteSpace(text))
            {
                return result;
            }

            foreach (var part in SplitOutsideQuotes(text, ';'))
            {
                var clause = part.Trim();
                if (clause.Length == 0)
                {
                    continue;
                }

                var pieces = SplitOutsideQuotes(clause, ',');
                var head = pieces[0].Trim();
                var space = head.IndexOf(' ');
                var description = new MvxBindingDescription
                {
                    TargetName = space < 0 ? head : head.Substring(0, space).Trim(),
                    SourcePath = space < 0 ? string.Empty : head.Substring(space + 1).Trim()
                };

                ReadShortConverter(description);

                for (var i = 1; i < pieces.Count; i++)
                {
                    var option = pieces[i];
                    var equals = option.IndexOf('=');
                    if (equals < 0)
                    {
                        continue;
                    }

                    var key = option.Substring(0, equals).Trim();
                    var value = option.Substring(equals + 1).Trim();
                    switch (key)
                    {
                        case "Converter":
                            description.Converter = FindConverter(value);
                            break;
                        case "ConverterParameter":
                            description.ConverterParameter = ParseValue(value);
                            break;
                        case "FallbackValue":
                            description.FallbackValue = ParseValue(value);
                            description.HasFallback = true;
                            break;
                        case "Mode":
                            description.Mode = Enum.TryParse<MvxBindingMode>(value, true, out var mode) ? mode : MvxBindingMode.Default;
                            break;
                        case "CommandParameter":
                            description.CommandParameter = ParseValue(value);
                            description.HasCommandParameter = true;
                            break;
                    }
                }

                result.Add(description);
            }

            return result;
        }

        private static void ReadShortConverter(MvxBindingDescription description)
        {
            var source = description.SourcePath;
            var open = source.IndexOf('(');
            if (open <= 0 || !source.EndsWith(")", StringComparison.Ordinal))
            {
                return;
            }

            var name = source.Substring(0, open).Trim();
            var inner = source.Substring(open + 1, source.Length - open - 2);
            var args = SplitOutsideQuotes(inner, ',');
            description.Converter = FindConverter(name);
            description.SourcePath = args[0].Trim();
            if (args.Count > 1)
            {
                description.ConverterParameter = ParseValue(args[1].Trim());
            }
        }

        private static IMvxValueConverter FindConverter(string name)
        {
            var converter = MvxValueConverterRegistry.Instance.Find(name);
            if (converter == null)
            {
                MvxBindingLog.Warn($"no converter named '{name}'");
            }

            return converter;
        }

        private static object ParseValue(string text)
        {
            return MvxSourcePathObserver.TryParseConstant(text, out var constant) ? constant : text;
        }

        private static List<string> SplitOutsideQuotes(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            char quote = '\0';
            var depth = 0;
            foreach (var c in text)
            {
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '(')
                {
                    depth++;
                }
                else if (c == ')')
                {
                    depth--;
                }
                else if (c == separator && depth == 0)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }

                current.Append(c);
            }

            parts.Add(current.ToString());
            return parts;
        }
    }
}
