// Stands in for MvvmCross's Mvx static class and its IoC container (MvvmCross.IoC).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Exceptions;
using MvvmCross.IoC;

namespace MvvmCross
{
    /// <summary>
    /// Entry point to the process-wide IoC container.
    /// </summary>
    public static class Mvx
    {
        private static IMvxIoCProvider _ioCProvider;

        /// <summary>
        /// The container; created on first use so registration can start before any setup runs.
        /// </summary>
        public static IMvxIoCProvider IoCProvider
        {
            // The first read creates an empty container if none is set, so this stub can register
            // and resolve before any setup runs. In MvvmCross the container is created during
            // setup, and reading it before then gives null.
            get => _ioCProvider ??= new MvxIoCProvider();
            set => _ioCProvider = value;
        }
    }
}

namespace MvvmCross.IoC
{
    /// <summary>
    /// What the app registers and resolves through Mvx.IoCProvider.
    /// </summary>
    public interface IMvxIoCProvider
    {
        bool CanResolve<T>() where T : class;
        T Resolve<T>() where T : class;
        bool TryResolve<T>(out T resolved) where T : class;
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;
        void RegisterSingleton(Type tInterface, Func<object> theConstructor);
        T IoCConstruct<T>() where T : class;
        object IoCConstruct(Type type);
    }

    /// <summary>
    /// Kept for registry parameters named after the older interface.
    /// </summary>
    public interface IMvxIoCRegistry : IMvxIoCProvider
    {
    }

    /// <summary>
    /// Dictionary-backed container: type factories, instance singletons and lazy singletons, with
    /// constructor injection through the greediest constructor whose parameters resolve.
    /// </summary>
    public class MvxIoCProvider : IMvxIoCRegistry
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<Type, List<Action>> _callbacks = new Dictionary<Type, List<Action>>();

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (_lock)
            {
                return _resolvers.ContainsKey(type) || CanResolveOpenGeneric(type);
            }
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (TryResolve(type, out var resolved))
            {
                return resolved;
            }

            throw new MvxIoCResolveException("Failed to resolve type {0}", type.FullName);
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = TryResolve(typeof(T), out var obj);
            resolved = obj as T;
            return found;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            lock (_lock)
            {
                if (!_resolvers.TryGetValue(type, out resolver))
                {
                    resolver = OpenGenericResolver(type);
                }
            }

            if (resolver == null)
            {
                resolved = null;
                return false;
            }

            resolved = resolver();
            return true;
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            RegisterSingleton(typeof(TInterface), (object)theObject);
        }

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            RegisterSingleton(typeof(TInterface), () => theConstructor());
        }

        public void RegisterSingleton(Type tInterface, object theObject)
        {
            Register(tInterface, () => theObject);
        }

        public void RegisterSingleton(Type tInterface, Func<object> theConstructor)
        {
            var lazy = new Lazy<object>(theConstructor, true);
            Register(tInterface, () => lazy.Value);
        }

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        public object IoCConstruct(Type type) => IoCConstruct(type, null);

        /// <summary>
        /// Uses the constructor with the most parameters that can all be filled, from the given
        /// named arguments, the container, or parameter defaults.
        /// </summary>
        public object IoCConstruct(Type type, IDictionary<string, object> arguments)
        {
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);

            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                var values = new object[parameters.Length];
                var ok = true;

                for (var i = 0; i < parameters.Length && ok; i++)
                {
                    var p = parameters[i];
                    if (arguments != null && arguments.TryGetValue(p.Name, out var given))
                    {
                        values[i] = given;
                    }
                    else if (TryResolve(p.ParameterType, out var resolved))
                    {
                        values[i] = resolved;
                    }
                    else if (p.HasDefaultValue)
                    {
                        values[i] = p.DefaultValue;
                    }
                    else
                    {
                        ok = false;
                    }
                }

                if (ok)
                {
                    try
                    {
                        return constructor.Invoke(values);
                    }
                    catch (TargetInvocationException e) when (e.InnerException != null)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }

            throw new MvxIoCResolveException("Failed to construct {0}: no constructor whose parameters all resolve", type.FullName);
        }

        private void Register(Type type, Func<object> resolver)
        {
            List<Action> callbacks;
            lock (_lock)
            {
                _resolvers[type] = resolver;
                if (_callbacks.TryGetValue(type, out callbacks))
                {
                    _callbacks.Remove(type);
                }
            }

            callbacks?.ForEach(c => c());
        }

        private bool CanResolveOpenGeneric(Type type)
        {
            return type.IsGenericType && _openGenerics.ContainsKey(type.GetGenericTypeDefinition());
        }

        /// <summary>
        /// An open generic registration (RegisterType(typeof(IFoo&lt;&gt;), typeof(Foo&lt;&gt;))) serves closed requests.
        /// </summary>
        private Func<object> OpenGenericResolver(Type type)
        {
            if (!type.IsGenericType || !_openGenerics.TryGetValue(type.GetGenericTypeDefinition(), out var open))
            {
                return null;
            }

            var closed = open.MakeGenericType(type.GetGenericArguments());
            return () => IoCConstruct(closed);
        }

        private readonly Dictionary<Type, Type> _openGenerics = new Dictionary<Type, Type>();
    }

    /// <summary>
    /// Registration helpers that the app calls on the container.
    /// </summary>
    public static class MvxIoCProviderExtensions
    {
        public static void LazyConstructAndRegisterSingleton<TInterface, TType>(this IMvxIoCProvider ioc)
            where TInterface : class
            where TType : class, TInterface
        {
            ioc.RegisterSingleton<TInterface>(() => ioc.IoCConstruct<TType>());
        }
    }
}
