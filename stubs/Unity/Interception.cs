// Stand-in for the outside library Unity 2/3 InterceptionExtension
// (Microsoft.Practices.Unity.InterceptionExtension), written from the project's callers. The proxies
// are Castle DynamicProxy class proxies: like Unity's VirtualMethodInterceptor they override the
// virtual members and run the behaviors in order before the original member.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Castle.DynamicProxy;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Only the method and the target are given here; Unity's IMethodInvocation also carries the
    /// call's arguments and the CreateMethodReturn and CreateExceptionMethodReturn factories that
    /// behaviors use to build their results.
    /// </summary>
    public interface IInterceptionBehavior
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);
        IEnumerable<Type> GetRequiredInterfaces();
        bool WillExecute { get; }
    }

    public interface IMethodInvocation
    {
        MethodBase MethodBase { get; }
        object Target { get; }
    }

    public interface IMethodReturn
    {
        object ReturnValue { get; }
        Exception Exception { get; }
    }

    public delegate IMethodReturn InvokeInterceptionBehaviorDelegate(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

    public delegate InvokeInterceptionBehaviorDelegate GetNextInterceptionBehaviorDelegate();

    /// <summary>Container extension that turns on the Interceptor registrations.</summary>
    public class Interception
    {
    }

    public class Interceptor<TInterceptor> : InjectionMember where TInterceptor : VirtualMethodInterceptor, new()
    {
        internal override VirtualMethodInterceptor TypeInterceptor => new TInterceptor();
    }

    public class InterceptionBehavior<TBehavior> : InjectionMember where TBehavior : IInterceptionBehavior
    {
        internal override Type BehaviorType => typeof(TBehavior);
    }

    public static class Intercept
    {
        public static T NewInstance<T>(VirtualMethodInterceptor interceptor, IInterceptionBehavior[] interceptionBehaviors, params object[] constructorParameters)
        {
            return (T)interceptor.CreateProxy(typeof(T), interceptionBehaviors, constructorParameters);
        }
    }

    public class VirtualMethodInterceptor
    {
        private static readonly ProxyGenerator Generator = new ProxyGenerator();

        /// <summary>
        /// Creates a subclass instance of type whose virtual members run the behaviors. Behaviors with
        /// WillExecute false are left out; required interfaces the type lacks are added to the proxy.
        /// </summary>
        internal object CreateProxy(Type type, IInterceptionBehavior[] behaviors, object[] constructorParameters)
        {
            var active = behaviors.Where(b => b.WillExecute).ToArray();
            var interfaces = active.SelectMany(b => b.GetRequiredInterfaces()).Where(i => !i.IsAssignableFrom(type)).Distinct().ToArray();
            return Generator.CreateClassProxy(type, interfaces, ProxyGenerationOptions.Default, constructorParameters, new Pipeline(active));
        }

        private class Pipeline : IInterceptor
        {
            private readonly IInterceptionBehavior[] behaviors;

            public Pipeline(IInterceptionBehavior[] behaviors)
            {
                this.behaviors = behaviors;
            }

            public void Intercept(IInvocation invocation)
            {
                var input = new MethodInvocation { MethodBase = invocation.Method, Target = invocation.InvocationTarget };
                int next = 0;
                GetNextInterceptionBehaviorDelegate getNext = null;
                getNext = () => next < behaviors.Length ? behaviors[next++].Invoke : (InvokeInterceptionBehaviorDelegate)((i, g) => CallOriginal(invocation));
                IMethodReturn result = getNext()(input, getNext);
                if (result.Exception != null)
                {
                    ExceptionDispatchInfo.Capture(result.Exception).Throw();
                }
                invocation.ReturnValue = result.ReturnValue;
            }

            private static IMethodReturn CallOriginal(IInvocation invocation)
            {
                try
                {
                    invocation.Proceed();
                    return new MethodReturn { ReturnValue = invocation.ReturnValue };
                }
                catch (Exception ex)
                {
                    return new MethodReturn { Exception = ex };
                }
            }
        }

        private class MethodInvocation : IMethodInvocation
        {
            public MethodBase MethodBase { get; set; }
            public object Target { get; set; }
        }

        private class MethodReturn : IMethodReturn
        {
            public object ReturnValue { get; set; }
            public Exception Exception { get; set; }
        }
    }
}
