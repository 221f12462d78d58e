// Stands in for MvvmCross.Binding target bindings (MvvmCross.Binding.Bindings.Target and .Construction): what a binding writes to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }

    /// <summary>
    /// Turns a value into the type a target or source property needs: assignable values as they
    /// are, strings by ToString, numbers and enums by conversion, others through Coercers (which
    /// the platform part fills, e.g. MvxVisibility to the native visibility).
    /// </summary>
    public static class MvxValueCoercion
    {
        public static List<Func<object, Type, (bool Handled, object Result)>> Coercers { get; } = new List<Func<object, Type, (bool, object)>>();

        public static object Coerce(object value, Type targetType)
        {
            if (targetType == null || targetType == typeof(object))
            {
                return value;
            }

            if (value == null)
            {
                return targetType.IsValueType && Nullable.GetUnderlyingType(targetType) == null ? Activator.CreateInstance(targetType) : null;
            }

            if (targetType.IsInstanceOfType(value))
            {
                return value;
            }

            foreach (var coercer in Coercers)
            {
                var (handled, result) = coercer(value, targetType);
                if (handled)
                {
                    return result;
                }
            }

            if (targetType == typeof(string))
            {
                return value is IFormattable formattable ? formattable.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
            }

            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            try
            {
                if (type.IsEnum)
                {
                    return value is string text ? Enum.Parse(type, text, true) : Enum.ToObject(type, value);
                }

                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                {
                    if (value is string s && string.IsNullOrWhiteSpace(s) && type != typeof(string))
                    {
                        return Activator.CreateInstance(type);
                    }

                    return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                return targetType.IsValueType ? Activator.CreateInstance(type) : null;
            }

            return value;
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    /// <summary>
    /// Writes bound values to one property (or event) of a target object, and reports edits of
    /// that property through ValueChanged for two-way bindings.
    /// </summary>
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        void SubscribeToEvents();
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        /// <summary>
        /// Holds the target as a strong reference, so the target stays alive as long as the binding
        /// does. MvvmCross's MvxTargetBinding keeps the target in a WeakReference, so there Target
        /// can become null once the target is collected.
        /// </summary>
        protected object Target { get; private set; }

        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents()
        {
        }

        protected virtual void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    /// <summary>
    /// Typed target binding: SetValue(TValue) on a TTarget.
    /// </summary>
    public abstract class MvxTargetBinding<TTarget, TValue> : MvxTargetBinding where TTarget : class
    {
        protected MvxTargetBinding(TTarget target) : base(target)
        {
        }

        protected new TTarget Target => (TTarget)base.Target;

        public override Type TargetType => typeof(TValue);

        public override void SetValue(object value)
        {
            SetValue((TValue)MvxValueCoercion.Coerce(value, typeof(TValue)));
        }

        protected abstract void SetValue(TValue value);
    }

    /// <summary>
    /// Target binding that coerces the value to TargetType and writes it through SetValueImpl,
    /// ignoring updates while it is itself reporting an edit.
    /// </summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        private bool _isUpdatingSource;
        private bool _isUpdatingTarget;

        protected MvxConvertingTargetBinding(object target) : base(target)
        {
        }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null || _isUpdatingSource)
            {
                return;
            }

            var safeValue = MvxValueCoercion.Coerce(value, TargetType);
            if (ShouldSkipSetValueForViewSpecificReasons(target, safeValue))
            {
                return;
            }

            _isUpdatingTarget = true;
            try
            {
                SetValueImpl(target, safeValue);
            }
            finally
            {
                _isUpdatingTarget = false;
            }
        }

        protected virtual bool ShouldSkipSetValueForViewSpecificReasons(object target, object value)
        {
            return false;
        }

        protected abstract void SetValueImpl(object target, object value);

        protected override void FireValueChanged(object newValue)
        {
            if (_isUpdatingTarget)
            {
                return;
            }

            _isUpdatingSource = true;
            try
            {
                base.FireValueChanged(newValue);
            }
            finally
            {
                _isUpdatingSource = false;
            }
        }
    }

    public abstract class MvxConvertingTargetBinding<TTarget, TValue> : MvxConvertingTargetBinding where TTarget : class
    {
        protected MvxConvertingTargetBinding(TTarget target) : base(target)
        {
        }

        protected new TTarget Target => (TTarget)base.Target;

        public override Type TargetType => typeof(TValue);

        protected override void SetValueImpl(object target, object value)
        {
            SetValueImpl((TTarget)target, (TValue)value);
        }

        protected abstract void SetValueImpl(TTarget target, TValue value);
    }

    /// <summary>
    /// Binding to a public property found by reflection. It is two-way when the target has an
    /// event named after the property plus "Changed".
    /// </summary>
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        private readonly PropertyInfo _property;
        private IDisposable _subscription;

        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target)
        {
            _property = targetPropertyInfo;
        }

        public override Type TargetType => _property.PropertyType;

        public override MvxBindingMode DefaultMode => ChangedEvent != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        private EventInfo ChangedEvent => Target?.GetType().GetEvent(_property.Name + "Changed");

        public override void SubscribeToEvents()
        {
            var changed = ChangedEvent;
            if (changed != null && _property.CanRead)
            {
                _subscription = MvxEventSubscription.Subscribe(Target, changed, () => FireValueChanged(_property.GetValue(Target)));
            }
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (_property.CanWrite)
            {
                _property.SetValue(target, value);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            _subscription?.Dispose();
            _subscription = null;
        }
    }

    /// <summary>
    /// Binding of an ICommand to an event: raising the event executes the command when it can.
    /// </summary>
    public class MvxEventCommandTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _event;
        private IDisposable _subscription;
        private ICommand _command;

        public MvxEventCommandTargetBinding(object target, EventInfo targetEvent) : base(target)
        {
            _event = targetEvent;
            _subscription = MvxEventSubscription.Subscribe(target, targetEvent, OnEvent);
        }

        public override Type TargetType => typeof(ICommand);

        public override void SetValue(object value)
        {
            _command = value as ICommand;
        }

        private void OnEvent()
        {
            if (_command != null && _command.CanExecute(null))
            {
                _command.Execute(null);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            _subscription?.Dispose();
            _subscription = null;
        }
    }

    /// <summary>
    /// Subscribes a parameterless callback to an event of any delegate type.
    /// </summary>
    public static class MvxEventSubscription
    {
        private sealed class Subscription : IDisposable
        {
            public object Target;
            public EventInfo Event;
            public Delegate Handler;

            public void Dispose()
            {
                if (Handler != null)
                {
                    Event.RemoveEventHandler(Target, Handler);
                    Handler = null;
                }
            }
        }

        public static IDisposable Subscribe(object target, EventInfo eventInfo, Action callback)
        {
            var handlerType = eventInfo.EventHandlerType;
            var invoke = handlerType.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Invoke(Expression.Constant(callback));
            if (invoke.ReturnType != typeof(void))
            {
                body = Expression.Block(body, Expression.Default(invoke.ReturnType));
            }

            var handler = Expression.Lambda(handlerType, body, parameters).Compile();
            eventInfo.AddEventHandler(target, handler);
            return new Subscription { Target = target, Event = eventInfo, Handler = handler };
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    /// <summary>
    /// Makes target bindings for a target type and binding name.
    /// </summary>
    public interface IMvxPluginTargetBindingFactory
    {
        IEnumerable<(Type TargetType, string Name)> SupportedTypes { get; }
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public class MvxCustomBindingFactory<TTarget> : IMvxPluginTargetBindingFactory where TTarget : class
    {
        private readonly string _name;
        private readonly Func<TTarget, IMvxTargetBinding> _create;

        public MvxCustomBindingFactory(string targetFakePropertyName, Func<TTarget, IMvxTargetBinding> targetBindingCreator)
        {
            _name = targetFakePropertyName;
            _create = targetBindingCreator;
        }

        public IEnumerable<(Type TargetType, string Name)> SupportedTypes => new[] { (typeof(TTarget), _name) };

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            return target is TTarget typed ? _create(typed) : null;
        }
    }

    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterFactory(IMvxPluginTargetBindingFactory factory);
    }

    /// <summary>
    /// Finds the target binding for (target, name): the registered factory for the nearest type
    /// of the target (class chain, then interfaces), else a property of that name, else an event
    /// of that name bound to a command.
    /// </summary>
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private static MvxTargetBindingFactoryRegistry _fallback;
        private readonly Dictionary<(Type, string), IMvxPluginTargetBindingFactory> _factories = new Dictionary<(Type, string), IMvxPluginTargetBindingFactory>();

        public static MvxTargetBindingFactoryRegistry Instance
        {
            get
            {
                if (Mvx.IoCProvider.TryResolve<IMvxTargetBindingFactoryRegistry>(out var registry) && registry is MvxTargetBindingFactoryRegistry typed)
                {
                    return typed;
                }

                return _fallback ??= new MvxTargetBindingFactoryRegistry();
            }
        }

        public void RegisterFactory(IMvxPluginTargetBindingFactory factory)
        {
            foreach (var supported in factory.SupportedTypes)
            {
                _factories[(supported.TargetType, supported.Name)] = factory;
            }
        }

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = null;
            if (target == null || string.IsNullOrEmpty(targetName))
            {
                return false;
            }

            // Along the class chain, a factory registered for a type wins over that type's own
            // property, and a property declared on a more derived type wins over both.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                if (TryFactory(type, target, targetName, out binding))
                {
                    return true;
                }

                var declared = type.GetProperty(targetName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (declared != null && declared.GetIndexParameters().Length == 0)
                {
                    binding = new MvxPropertyInfoTargetBinding(target, declared);
                    return true;
                }
            }

            foreach (var type in target.GetType().GetInterfaces())
            {
                if (TryFactory(type, target, targetName, out binding))
                {
                    return true;
                }
            }

            var property = FindProperty(target.GetType(), targetName);
            if (property != null)
            {
                binding = new MvxPropertyInfoTargetBinding(target, property);
                return true;
            }

            var eventInfo = target.GetType().GetEvent(targetName);
            if (eventInfo != null)
            {
                binding = new MvxEventCommandTargetBinding(target, eventInfo);
                return true;
            }

            return false;
        }

        private bool TryFactory(Type type, object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = null;
            return _factories.TryGetValue((type, targetName), out var factory) && (binding = factory.CreateBinding(target, targetName)) != null;
        }

        /// <summary>
        /// The most derived public property of the name (a property hidden with new wins).
        /// </summary>
        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (var current = type; current != null; current = current.BaseType)
            {
                var property = current.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property;
                }
            }

            return null;
        }
    }

    public static class MvxTargetBindingFactoryRegistryExtensions
    {
        /// <summary>
        /// Registers a named binding for targets of type TTarget, used as For("name") or in MvxBind.
        /// </summary>
        public static void RegisterCustomBindingFactory<TTarget>(this IMvxTargetBindingFactoryRegistry registry, string customName, Func<TTarget, IMvxTargetBinding> creator)
            where TTarget : class
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<TTarget>(customName, creator));
        }
    }
}
