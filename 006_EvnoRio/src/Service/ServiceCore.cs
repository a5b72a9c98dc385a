/*
 * Gives one shared ServiceCore that tells subscribed handlers about shutdown and restart requests
 * through two events. ShutDown and RestartService only raise the matching event and do no other
 * work.
 */
using System;

namespace EvnoRio.Service
{    
    public class ServiceCore
    {
        private static ServiceCore? _default;
        public static ServiceCore Default
        {
            get
            {
                // The instance is created on the first read of Default and returned on every later
                // read.
                if (_default == null)
                {
                    _default = new ServiceCore();
                }

                return _default;
            }
        }

        public delegate void ServiceShutDownDelegate(object sender, EventArgs e);
        public event ServiceShutDownDelegate ServiceShutDown;
        protected void OnServiceShutDown(EventArgs e)
        {
            // The null check skips raising the event when no handler is attached; attached
            // handlers run synchronously on the caller's thread in the order they subscribed.
            if (ServiceShutDown != null)
            {
                ServiceShutDown(this, e);
            }
        }

        public delegate void ServicerRestartedDelegate(object sender, EventArgs e);
        public event ServicerRestartedDelegate ServiceRestarted;
        protected void OnServiceRestarted(EventArgs e)
        {
            if (ServiceRestarted != null)
            {
                ServiceRestarted(this, e);
            }
        }

        public void ShutDown()
        {
            OnServiceShutDown(EventArgs.Empty);
        }

        public void RestartService()
        {
            OnServiceRestarted(EventArgs.Empty);
        }
    }
}
