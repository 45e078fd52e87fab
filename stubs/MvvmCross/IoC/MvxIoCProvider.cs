// Stand-in for MvvmCross.IoC: a container with constructor injection. Registering a type again
// replaces the earlier registration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Func<object>> factories = new Dictionary<Type, Func<object>>();
        private readonly object sync = new object();

        /// <summary>
        /// Each call makes a new, empty container and puts it in Mvx.IoCProvider, so every earlier
        /// registration is lost; MvvmCross's Initialize instead hands back the provider that
        /// already exists.
        /// </summary>
        public static IMvxIoCProvider Initialize()
        {
            var provider = new MvxIoCProvider();
            Mvx.IoCProvider = provider;
            return provider;
        }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (sync)
            {
                return factories.ContainsKey(type);
            }
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            Func<object> factory;
            lock (sync)
            {
                if (!factories.TryGetValue(type, out factory))
                {
                    // An unregistered type throws InvalidOperationException in this stub, while
                    // MvvmCross throws its MvxIoCResolveException.
                    throw new InvalidOperationException("No registration for " + type.FullName);
                }
            }
            return factory();
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            resolved = CanResolve(typeof(T)) ? Resolve<T>() : null;
            return resolved != null;
        }

        /// <summary>
        /// This stub resolves any registration here, even one made with RegisterType, while
        /// MvvmCross's GetSingleton fails for a type that was not registered as a singleton.
        /// </summary>
        public T GetSingleton<T>() where T : class => Resolve<T>();

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        public object IoCConstruct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                if (parameters.All(p => CanResolve(p.ParameterType) || p.HasDefaultValue))
                {
                    var arguments = parameters
                        .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                        .ToArray();
                    return constructor.Invoke(arguments);
                }
            }
            throw new InvalidOperationException("Cannot construct " + type.FullName + ": a constructor parameter is not registered");
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom => RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class => Register(typeof(TInterface), () => constructor());

        public void RegisterType(Type tFrom, Type tTo) => Register(tFrom, () => IoCConstruct(tTo));

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class => Register(typeof(TInterface), () => theObject);

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            var lazy = new Lazy<TInterface>(theConstructor);
            Register(typeof(TInterface), () => lazy.Value);
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => RegisterSingleton<TInterface>(() => IoCConstruct<TType>());

        public void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => RegisterSingleton<TInterface>(IoCConstruct<TType>());

        private void Register(Type type, Func<object> factory)
        {
            lock (sync)
            {
                factories[type] = factory;
            }
        }
    }
}
