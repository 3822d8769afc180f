// Working replacement of PureMVC (no registry serves it): the model (proxies by name), the view
// (mediators by name, observers by notification name) and the controller (command types by
// notification name).
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace PureMVC.Core
{
    /// <summary>Keeps proxies by name; registering a name again replaces the first proxy.</summary>
    public class Model : IModel
    {
        protected readonly Dictionary<string, IProxy> m_proxyMap = new Dictionary<string, IProxy>();
        protected readonly object m_syncRoot = new object();

        public virtual void RegisterProxy(IProxy proxy)
        {
            lock (m_syncRoot)
            {
                m_proxyMap[proxy.ProxyName] = proxy;
            }
            proxy.OnRegister();
        }

        public virtual IProxy RetrieveProxy(string proxyName)
        {
            lock (m_syncRoot)
            {
                IProxy proxy;
                return m_proxyMap.TryGetValue(proxyName, out proxy) ? proxy : null;
            }
        }

        public virtual IProxy RemoveProxy(string proxyName)
        {
            IProxy proxy;
            lock (m_syncRoot)
            {
                if (!m_proxyMap.TryGetValue(proxyName, out proxy)) return null;
                m_proxyMap.Remove(proxyName);
            }
            proxy.OnRemove();
            return proxy;
        }

        public virtual bool HasProxy(string proxyName)
        {
            lock (m_syncRoot)
            {
                return m_proxyMap.ContainsKey(proxyName);
            }
        }
    }

    /// <summary>
    /// Keeps mediators by name and the observers of each notification name. A mediator's interests
    /// are read once, when it registers; a name registered again keeps the first mediator.
    /// </summary>
    public class View : IView
    {
        protected readonly Dictionary<string, IMediator> m_mediatorMap = new Dictionary<string, IMediator>();
        protected readonly Dictionary<string, List<IObserver>> m_observerMap = new Dictionary<string, List<IObserver>>();
        protected readonly object m_syncRoot = new object();

        public virtual void RegisterObserver(string notificationName, IObserver observer)
        {
            lock (m_syncRoot)
            {
                List<IObserver> observers;
                if (!m_observerMap.TryGetValue(notificationName, out observers))
                {
                    observers = new List<IObserver>();
                    m_observerMap[notificationName] = observers;
                }
                observers.Add(observer);
            }
        }

        public virtual void RemoveObserver(string notificationName, object notifyContext)
        {
            lock (m_syncRoot)
            {
                List<IObserver> observers;
                if (!m_observerMap.TryGetValue(notificationName, out observers)) return;
                // Every observer whose context matches is dropped in one call. PureMVC's own View
                // stops after the first match, so a context registered twice under one name loses
                // both entries here but only one there.
                observers.RemoveAll(o => o.CompareNotifyContext(notifyContext));
                if (observers.Count == 0) m_observerMap.Remove(notificationName);
            }
        }

        /// <summary>Calls a copy of the observer list, so handlers may register or remove others.</summary>
        public virtual void NotifyObservers(INotification notification)
        {
            IObserver[] observers;
            lock (m_syncRoot)
            {
                List<IObserver> list;
                if (!m_observerMap.TryGetValue(notification.Name, out list)) return;
                observers = list.ToArray();
            }
            foreach (IObserver observer in observers)
            {
                observer.NotifyObserver(notification);
            }
        }

        public virtual void RegisterMediator(IMediator mediator)
        {
            IList<string> interests = mediator.ListNotificationInterests();
            lock (m_syncRoot)
            {
                if (m_mediatorMap.ContainsKey(mediator.MediatorName)) return;
                m_mediatorMap[mediator.MediatorName] = mediator;
            }
            if (interests != null)
            {
                foreach (string interest in interests)
                {
                    RegisterObserver(interest, new Observer(mediator.HandleNotification, mediator));
                }
            }
            mediator.OnRegister();
        }

        public virtual IMediator RetrieveMediator(string mediatorName)
        {
            lock (m_syncRoot)
            {
                IMediator mediator;
                return m_mediatorMap.TryGetValue(mediatorName, out mediator) ? mediator : null;
            }
        }

        public virtual IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator;
            lock (m_syncRoot)
            {
                if (!m_mediatorMap.TryGetValue(mediatorName, out mediator)) return null;
                m_mediatorMap.Remove(mediatorName);
                // This drops the mediator's observers under every notification name, including any
                // registered for it by hand. PureMVC instead calls ListNotificationInterests again
                // at removal and clears only the names it returns then.
                RemoveObservers(mediator);
            }
            mediator.OnRemove();
            return mediator;
        }

        public virtual bool HasMediator(string mediatorName)
        {
            lock (m_syncRoot)
            {
                return m_mediatorMap.ContainsKey(mediatorName);
            }
        }

        private void RemoveObservers(object notifyContext)
        {
            foreach (string name in new List<string>(m_observerMap.Keys))
            {
                RemoveObserver(name, notifyContext);
            }
        }
    }

    /// <summary>
    /// Maps notification names to command types; each notification builds a fresh command from its
    /// type and executes it.
    /// </summary>
    public class Controller : IController
    {
        protected readonly IView m_view;
        protected readonly Dictionary<string, Type> m_commandMap = new Dictionary<string, Type>();
        protected readonly object m_syncRoot = new object();

        public Controller(IView view)
        {
            m_view = view;
        }

        public virtual void ExecuteCommand(INotification notification)
        {
            Type commandType;
            lock (m_syncRoot)
            {
                if (!m_commandMap.TryGetValue(notification.Name, out commandType)) return;
            }
            ICommand command = (ICommand)Activator.CreateInstance(commandType);
            command.Execute(notification);
        }

        public virtual void RegisterCommand(string notificationName, Type commandType)
        {
            bool isNew;
            lock (m_syncRoot)
            {
                isNew = !m_commandMap.ContainsKey(notificationName);
                m_commandMap[notificationName] = commandType;
            }
            if (isNew)
            {
                m_view.RegisterObserver(notificationName, new Observer(ExecuteCommand, this));
            }
        }

        public virtual void RemoveCommand(string notificationName)
        {
            lock (m_syncRoot)
            {
                if (!m_commandMap.Remove(notificationName)) return;
            }
            m_view.RemoveObserver(notificationName, this);
        }

        public virtual bool HasCommand(string notificationName)
        {
            lock (m_syncRoot)
            {
                return m_commandMap.ContainsKey(notificationName);
            }
        }
    }
}
