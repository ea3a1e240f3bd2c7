/*
 * Wraps a Unity container so callers can create instances of T on demand; each Create call
 * resolves T from that container.
 */
using Microsoft.Practices.Unity;

namespace Elnovex.Uhf.UhfManager.Utility
{
    public class Factory<T>
    {
        private IUnityContainer container;

        public Factory(IUnityContainer container)
        {
            this.container = container;
        }

        public T Create()
        {
            return container.Resolve<T>();
        }
    }
}
