// Stand-in for the outside library Unity 2/3 (Microsoft.Practices.Unity), written from the project's
// callers. The container work is handed to the Unity 5 package (namespace Unity); registrations with
// an Interceptor<VirtualMethodInterceptor> are built through VirtualMethodInterceptor (Castle proxies).
using System;
using System.Linq;
using Microsoft.Practices.Unity.InterceptionExtension;
using Unity;

namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer
    {
        IUnityContainer RegisterType<TFrom, TTo>(LifetimeManager lifetimeManager) where TTo : TFrom;
        IUnityContainer RegisterType(Type t);
        IUnityContainer RegisterType<T>(params InjectionMember[] injectionMembers);
        IUnityContainer AddNewExtension<TExtension>() where TExtension : new();
        object Resolve(Type t);
        T Resolve<T>();
    }

    public abstract class LifetimeManager
    {
        internal abstract global::Unity.Lifetime.ITypeLifetimeManager Create();
    }

    /// <summary>One instance per container.</summary>
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
        internal override global::Unity.Lifetime.ITypeLifetimeManager Create() => new global::Unity.Lifetime.ContainerControlledLifetimeManager();
    }

    /// <summary>A new instance at each Resolve.</summary>
    public class TransientLifetimeManager : LifetimeManager
    {
        internal override global::Unity.Lifetime.ITypeLifetimeManager Create() => new global::Unity.Lifetime.TransientLifetimeManager();
    }

    public abstract class InjectionMember
    {
        internal virtual VirtualMethodInterceptor TypeInterceptor => null;
        internal virtual Type BehaviorType => null;
    }

    public class UnityContainer : IUnityContainer
    {
        private readonly global::Unity.IUnityContainer inner = new global::Unity.UnityContainer();
        private bool interception;

        public UnityContainer()
        {
            // Lets types such as Factory<T> take this container as a constructor parameter.
            inner.RegisterInstance<IUnityContainer>(this);
        }

        public IUnityContainer RegisterType<TFrom, TTo>(LifetimeManager lifetimeManager) where TTo : TFrom
        {
            inner.RegisterType<TFrom, TTo>(lifetimeManager.Create());
            return this;
        }

        public IUnityContainer RegisterType(Type t)
        {
            inner.RegisterType(t);
            return this;
        }

        /// <summary>
        /// With the Interception extension added and an Interceptor member given, each Resolve builds
        /// a new proxy of T through its longest constructor, with the behaviors resolved from here.
        /// </summary>
        public IUnityContainer RegisterType<T>(params InjectionMember[] injectionMembers)
        {
            var interceptor = injectionMembers.Select(m => m.TypeInterceptor).FirstOrDefault(i => i != null);
            if (!interception || interceptor == null)
            {
                inner.RegisterType<T>();
                return this;
            }
            var behaviorTypes = injectionMembers.Select(m => m.BehaviorType).Where(b => b != null).ToArray();
            var constructor = typeof(T).GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            inner.RegisterFactory<T>(c => interceptor.CreateProxy(typeof(T),
                behaviorTypes.Select(b => (IInterceptionBehavior)Resolve(b)).ToArray(),
                constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray()));
            return this;
        }

        public IUnityContainer AddNewExtension<TExtension>() where TExtension : new()
        {
            interception |= typeof(Interception).IsAssignableFrom(typeof(TExtension));
            return this;
        }

        public object Resolve(Type t) => inner.Resolve(t);

        public T Resolve<T>() => (T)Resolve(typeof(T));
    }
}
