// Working replacement of PureMVC (no registry serves it): the facade with its shared instance,
// notifier, notification, observer, proxy, mediator and the simple and macro commands.
using System;
using System.Collections.Generic;
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        public Notification(string name) : this(name, null, null) { }

        public Notification(string name, object body) : this(name, body, null) { }

        public Notification(string name, object body, string type)
        {
            Name = name;
            Body = body;
            Type = type;
        }

        public string Name { get; private set; }

        public object Body { get; set; }

        public string Type { get; set; }

        public override string ToString()
        {
            return "Notification Name: " + Name + "\nBody: " + (Body == null ? "null" : Body.ToString()) + "\nType: " + (Type ?? "null");
        }
    }

    public class Observer : IObserver
    {
        public Observer(Action<INotification> notifyMethod, object notifyContext)
        {
            NotifyMethod = notifyMethod;
            NotifyContext = notifyContext;
        }

        public Action<INotification> NotifyMethod { get; set; }

        public object NotifyContext { get; set; }

        public void NotifyObserver(INotification notification)
        {
            NotifyMethod(notification);
        }

        public bool CompareNotifyContext(object obj)
        {
            // Contexts are matched by reference. PureMVC's Observer compares with Equals, so a
            // context type that overrides Equals matches other instances there but not here.
            return ReferenceEquals(NotifyContext, obj);
        }
    }

    /// <summary>Sends notifications through the shared facade.</summary>
    public class Notifier : INotifier
    {
        protected IFacade Facade
        {
            // The shared facade is looked up on every send. PureMVC's Notifier captures
            // Facade.Instance in a field when the notifier is constructed.
            get { return PureMVC.Patterns.Facade.Instance; }
        }

        public virtual void SendNotification(string notificationName)
        {
            Facade.SendNotification(notificationName);
        }

        public virtual void SendNotification(string notificationName, object body)
        {
            Facade.SendNotification(notificationName, body);
        }

        public virtual void SendNotification(string notificationName, object body, string type)
        {
            Facade.SendNotification(notificationName, body, type);
        }
    }

    public class Proxy : Notifier, IProxy
    {
        public const string NAME = "Proxy";

        protected string m_proxyName;
        protected object m_data;

        public Proxy() : this(NAME, null) { }

        public Proxy(string proxyName) : this(proxyName, null) { }

        public Proxy(string proxyName, object data)
        {
            m_proxyName = proxyName ?? NAME;
            m_data = data;
        }

        public string ProxyName
        {
            get { return m_proxyName; }
        }

        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public virtual void OnRegister() { }

        public virtual void OnRemove() { }
    }

    public class Mediator : Notifier, IMediator
    {
        public const string NAME = "Mediator";

        protected string m_mediatorName;
        protected object m_viewComponent;

        public Mediator() : this(NAME, null) { }

        public Mediator(string mediatorName) : this(mediatorName, null) { }

        public Mediator(string mediatorName, object viewComponent)
        {
            m_mediatorName = mediatorName ?? NAME;
            m_viewComponent = viewComponent;
        }

        public string MediatorName
        {
            get { return m_mediatorName; }
        }

        public object ViewComponent
        {
            get { return m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public virtual IList<string> ListNotificationInterests()
        {
            return new List<string>();
        }

        public virtual void HandleNotification(INotification notification) { }

        public virtual void OnRegister() { }

        public virtual void OnRemove() { }
    }

    public class SimpleCommand : Notifier, ICommand
    {
        public virtual void Execute(INotification notification) { }
    }

    /// <summary>Runs its sub-commands in order, each built fresh from its type.</summary>
    public class MacroCommand : Notifier, ICommand
    {
        private readonly List<Type> m_subCommands = new List<Type>();

        public MacroCommand()
        {
            InitializeMacroCommand();
        }

        protected virtual void InitializeMacroCommand() { }

        protected void AddSubCommand(Type commandType)
        {
            m_subCommands.Add(commandType);
        }

        public void Execute(INotification notification)
        {
            foreach (Type commandType in m_subCommands)
            {
                ICommand command = (ICommand)Activator.CreateInstance(commandType);
                command.Execute(notification);
            }
        }
    }

    /// <summary>
    /// The single entry to model, view and controller. A subclass plants itself in m_instance
    /// before Instance is first read; otherwise Instance builds a plain Facade.
    /// </summary>
    public class Facade : IFacade
    {
        protected static volatile IFacade m_instance;
        protected static readonly object m_staticSyncRoot = new object();

        protected IModel m_model;
        protected IView m_view;
        protected IController m_controller;

        protected Facade()
        {
            // Visible as the shared instance while it is being built, so the proxies, commands and
            // mediators made by the Initialize steps reach this facade and not a new plain one.
            if (m_instance == null) m_instance = this;
            InitializeFacade();
        }

        public static IFacade Instance
        {
            get
            {
                if (m_instance == null)
                {
                    lock (m_staticSyncRoot)
                    {
                        if (m_instance == null) new Facade();
                    }
                }
                return m_instance;
            }
        }

        protected virtual void InitializeFacade()
        {
            InitializeModel();
            InitializeController();
            InitializeView();
        }

        protected virtual void InitializeModel()
        {
            if (m_model == null) m_model = new Model();
        }

        protected virtual void InitializeController()
        {
            if (m_view == null) m_view = new View();
            if (m_controller == null) m_controller = new Controller(m_view);
        }

        protected virtual void InitializeView()
        {
            if (m_view == null) m_view = new View();
        }

        public void RegisterProxy(IProxy proxy)
        {
            m_model.RegisterProxy(proxy);
        }

        public IProxy RetrieveProxy(string proxyName)
        {
            return m_model.RetrieveProxy(proxyName);
        }

        public IProxy RemoveProxy(string proxyName)
        {
            return m_model.RemoveProxy(proxyName);
        }

        public bool HasProxy(string proxyName)
        {
            return m_model.HasProxy(proxyName);
        }

        public void RegisterCommand(string notificationName, Type commandType)
        {
            m_controller.RegisterCommand(notificationName, commandType);
        }

        public void RemoveCommand(string notificationName)
        {
            m_controller.RemoveCommand(notificationName);
        }

        public bool HasCommand(string notificationName)
        {
            return m_controller.HasCommand(notificationName);
        }

        public void RegisterMediator(IMediator mediator)
        {
            m_view.RegisterMediator(mediator);
        }

        public IMediator RetrieveMediator(string mediatorName)
        {
            return m_view.RetrieveMediator(mediatorName);
        }

        public IMediator RemoveMediator(string mediatorName)
        {
            return m_view.RemoveMediator(mediatorName);
        }

        public bool HasMediator(string mediatorName)
        {
            return m_view.HasMediator(mediatorName);
        }

        public void SendNotification(string notificationName)
        {
            NotifyObservers(new Notification(notificationName));
        }

        public void SendNotification(string notificationName, object body)
        {
            NotifyObservers(new Notification(notificationName, body));
        }

        public void SendNotification(string notificationName, object body, string type)
        {
            NotifyObservers(new Notification(notificationName, body, type));
        }

        public void NotifyObservers(INotification notification)
        {
            m_view.NotifyObservers(notification);
        }
    }
}
