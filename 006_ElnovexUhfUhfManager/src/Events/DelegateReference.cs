using System;
using System.Reflection;

namespace Elnovex.Uhf.UhfManager.Events
{
    /// <summary>
    /// Holds a delegate either strongly or (keepReferenceAlive false) by a weak reference to its target,
    /// so that a subscription does not keep its subscriber alive. Target is null once the subscriber is gone.
    /// </summary>
    public class DelegateReference : IDelegateReference
    {
        private readonly Delegate _delegate;
        private readonly WeakReference _weakReference;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        public DelegateReference(Delegate @delegate, bool keepReferenceAlive)
        {
            if (@delegate == null)
                throw new ArgumentNullException("delegate");

            if (keepReferenceAlive || @delegate.Target == null)
            {
                _delegate = @delegate;
            }
            else
            {
                _weakReference = new WeakReference(@delegate.Target);
                _method = @delegate.Method;
                _delegateType = @delegate.GetType();
            }
        }

        public Delegate Target
        {
            get
            {
                if (_delegate != null)
                    return _delegate;

                object target = _weakReference.Target;
                return target == null ? null : Delegate.CreateDelegate(_delegateType, target, _method);
            }
        }
    }
}
