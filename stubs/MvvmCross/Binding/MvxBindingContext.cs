// Stands in for MvvmCross.Binding.BindingContext: binding contexts, their owners, and the fluent binding set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MvvmCross.Binding.Bindings;
using MvvmCross.Converters;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }

    /// <summary>
    /// Holds a DataContext and the bindings made against it; a new DataContext re-points them all.
    /// </summary>
    public interface IMvxBindingContext : IMvxDataConsumer
    {
        event EventHandler DataContextChanged;
        void DelayBind(Action action);
        void RegisterBinding(object target, IMvxUpdateableBinding binding);
        /// <summary>
        /// Unlike MvvmCross, this stub has no RegisterBindingsWithClearKey or
        /// ClearBindings(clearKey), so registered bindings can only be dropped all together through
        /// ClearAllBindings.
        /// </summary>
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<KeyValuePair<object, IMvxUpdateableBinding>> _bindings = new List<KeyValuePair<object, IMvxUpdateableBinding>>();
        private readonly List<Action> _delayedActions = new List<Action>();
        private object _dataContext;

        public MvxBindingContext()
        {
        }

        public MvxBindingContext(object dataContext)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        /// <summary>
        /// Setting it re-points every binding, then (once, on the first non-null value) runs the
        /// actions queued by DelayBind.
        /// </summary>
        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                foreach (var binding in _bindings.ToList())
                {
                    binding.Value.DataContext = value;
                }

                if (value != null && _delayedActions.Count > 0)
                {
                    var actions = _delayedActions.ToList();
                    _delayedActions.Clear();
                    actions.ForEach(a => a());
                }

                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs the action now when a DataContext is set, else when the first one is set.
        /// </summary>
        public virtual void DelayBind(Action action)
        {
            if (_dataContext != null)
            {
                action();
            }
            else
            {
                _delayedActions.Add(action);
            }
        }

        public virtual void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            _bindings.Add(new KeyValuePair<object, IMvxUpdateableBinding>(target, binding));
        }

        public virtual void ClearAllBindings()
        {
            foreach (var binding in _bindings)
            {
                binding.Value.Dispose();
            }

            _bindings.Clear();
            _delayedActions.Clear();
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget target)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(target);
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget target, TSource justForTypeInference)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(target);
        }

        public static void DelayBind(this IMvxBindingContextOwner owner, Action action)
        {
            owner.BindingContext.DelayBind(action);
        }
    }

    public interface IMvxApplicable
    {
        void Apply();
    }

    /// <summary>
    /// The bindings a view declares with Bind(...).For(...).To(...); Apply creates them against
    /// the owner's binding context.
    /// </summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> : IMvxApplicable
        where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<Action> _descriptions = new List<Action>();

        public MvxFluentBindingDescriptionSet(TOwningTarget bindingContextOwner)
        {
            _owner = bindingContextOwner;
        }

        public MvxFluentBindingDescription<TOwningTarget, TSource> Bind()
        {
            return Bind(_owner);
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
            where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget) { Add = _descriptions.Add, ApplySet = Apply };
            _descriptions.Add(description.ApplyOwn);
            return description;
        }

        public void Apply()
        {
            var descriptions = _descriptions.ToList();
            _descriptions.Clear();
            foreach (var apply in descriptions)
            {
                apply();
            }
        }
    }

    /// <summary>
    /// One fluent binding: target property (For), source path (To), converter, mode.
    /// </summary>
    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxApplicable where TTarget : class
    {
        private readonly IMvxBindingContextOwner _owner;
        private readonly TTarget _target;
        private readonly MvxBindingDescription _description = new MvxBindingDescription { SourcePath = string.Empty };

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target)
        {
            _owner = owner;
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            _description.TargetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetPropertyPath)
        {
            _description.TargetName = MvxBindingExpressionParser.TargetName(targetPropertyPath, _target);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For<TOtherTarget>(Expression<Func<TOtherTarget, object>> targetPropertyPath)
        {
            _description.TargetName = MvxBindingExpressionParser.TargetName(targetPropertyPath, _target);
            return this;
        }

        /// <summary>
        /// A source path, or a constant: a number or quoted text.
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePath)
        {
            _description.SourcePath = sourcePath ?? string.Empty;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourcePath)
        {
            _description.SourcePath = MvxBindingExpressionParser.SourcePath(sourcePath);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To<TOtherSource>(Expression<Func<TOtherSource, object>> sourcePath)
        {
            _description.SourcePath = MvxBindingExpressionParser.SourcePath(sourcePath);
            return this;
        }

        /// <summary>
        /// OneWay is the only mode shortcut in this stub, while the MvvmCross description also has
        /// TwoWay, OneTime and OneWayToSource; other modes must go through Mode. There is also no
        /// WithFallback here.
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> OneWay() => Mode(MvxBindingMode.OneWay);

        public MvxFluentBindingDescription<TTarget, TSource> Mode(MvxBindingMode mode)
        {
            _description.Mode = mode;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null)
        {
            _description.Converter = MvxValueConverterRegistry.Instance.Find(converterName);
            if (_description.Converter == null)
            {
                MvxBindingLog.Warn($"no converter named '{converterName}'");
            }

            _description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter converter, object converterParameter = null)
        {
            _description.Converter = converter;
            _description.ConverterParameter = converterParameter;
            return this;
        }

        /// <summary>
        /// The registered converter of that class, or a new instance of it.
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> WithConversion<TValueConverter>(object converterParameter = null)
            where TValueConverter : IMvxValueConverter
        {
            _description.Converter = MvxValueConverterRegistry.Instance.FindOrCreate(typeof(TValueConverter));
            _description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> CommandParameter(object parameter)
        {
            _description.CommandParameter = parameter;
            _description.HasCommandParameter = true;
            return this;
        }

        internal Action<Action> Add { get; set; }

        internal Action ApplySet { get; set; }

        /// <summary>
        /// Chains the next binding of the same set.
        /// </summary>
        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget) where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget) { Add = Add, ApplySet = ApplySet };
            Add(description.ApplyOwn);
            return description;
        }

        /// <summary>
        /// Applies the whole set this binding belongs to, or this binding alone.
        /// </summary>
        public void Apply()
        {
            if (ApplySet != null)
                ApplySet();
            else
                ApplyOwn();
        }

        /// <summary>
        /// Without For, the target's default binding name is used (Text for text views, ...).
        /// </summary>
        internal void ApplyOwn()
        {
            if (string.IsNullOrEmpty(_description.TargetName))
            {
                _description.TargetName = MvxDefaultBindingNames.For(_target);
            }

            var context = _owner.BindingContext;
            var binding = new MvxFullBinding(_target, _description, context?.DataContext);
            context?.RegisterBinding(_target, binding);
        }
    }

    /// <summary>
    /// Default binding names by target type, used when For is left out; the platform fills it.
    /// </summary>
    public static class MvxDefaultBindingNames
    {
        public static Dictionary<Type, string> Names { get; } = new Dictionary<Type, string>();

        public static string For(object target)
        {
            for (var type = target?.GetType(); type != null; type = type.BaseType)
            {
                if (Names.TryGetValue(type, out var name))
                {
                    return name;
                }
            }

            return "Text";
        }
    }

    /// <summary>
    /// Turns binding lambdas into names and paths: x =&gt; x.Text is "Text", x =&gt; x.BindClick()
    /// is the name the extension returns, vm =&gt; vm.A.B is "A.B", vm =&gt; vm is the source itself.
    /// </summary>
    public static class MvxBindingExpressionParser
    {
        public static string TargetName(LambdaExpression expression, object target)
        {
            var body = Strip(expression.Body);
            if (body is MethodCallExpression call)
            {
                if (call.Method.IsStatic && call.Method.ReturnType == typeof(string))
                {
                    var args = call.Method.GetParameters().Select((p, i) => i == 0 ? target : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
                    return (string)call.Method.Invoke(null, args);
                }

                return call.Method.Name;
            }

            return Path(body);
        }

        public static string SourcePath(LambdaExpression expression)
        {
            return Path(Strip(expression.Body));
        }

        private static Expression Strip(Expression expression)
        {
            while (expression is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                expression = unary.Operand;
            }

            return expression;
        }

        private static string Path(Expression expression)
        {
            var parts = new List<string>();
            var current = Strip(expression);
            while (true)
            {
                switch (current)
                {
                    case MemberExpression member:
                        parts.Insert(0, member.Member.Name);
                        current = Strip(member.Expression);
                        continue;
                    case MethodCallExpression call when call.Method.Name == "get_Item" && call.Arguments.Count == 1:
                        var index = Expression.Lambda(call.Arguments[0]).Compile().DynamicInvoke();
                        parts.Insert(0, "[" + index + "]");
                        current = Strip(call.Object);
                        continue;
                    case BinaryExpression binary when binary.NodeType == ExpressionType.ArrayIndex:
                        var at = Expression.Lambda(binary.Right).Compile().DynamicInvoke();
                        parts.Insert(0, "[" + at + "]");
                        current = Strip(binary.Left);
                        continue;
                    case ParameterExpression _:
                    case null:
                        return string.Join(".", parts).Replace(".[", "[");
                    default:
                        throw new ArgumentException("Unsupported binding expression: " + expression);
                }
            }
        }
    }
}
