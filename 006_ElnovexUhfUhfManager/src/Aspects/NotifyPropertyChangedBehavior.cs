using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Elnovex.Uhf.UhfManager.Aspects
{
    /// <summary>
    /// Unity interception behavior for the presentation models: after a public property setter of
    /// the intercepted object has run without throwing, raises the object's own PropertyChanged event
    /// with that property's name, so data bindings and views see the new value.
    /// </summary>
    class NotifyPropertyChangedBehavior : IInterceptionBehavior
    {
        public bool WillExecute
        {
            get
            {
                return true;
            }
        }

        public IEnumerable<Type> GetRequiredInterfaces()
        {
            // The presentation models implement INotifyPropertyChanged themselves.
            return Type.EmptyTypes;
        }

        public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
        {
            IMethodReturn rc = getNext()(input, getNext);

            PropertyInfo propertyInfo;
            if (rc.Exception == null
                && ReflectionHelper.TryGetPropertyInfo(input.MethodBase, out propertyInfo)
                && propertyInfo.GetSetMethod() == input.MethodBase)
            {
                // The event's backing field lies in the model class, below the proxy type.
                for (Type type = input.Target.GetType(); type != null; type = type.BaseType)
                {
                    MulticastDelegate handlers;
                    if (ReflectionHelper.TryGetDelegate(type, input.Target, "PropertyChanged", out handlers))
                    {
                        ((PropertyChangedEventHandler)handlers)(input.Target, new PropertyChangedEventArgs(propertyInfo.Name));
                        break;
                    }
                }
            }

            return rc;
        }
    }
}
