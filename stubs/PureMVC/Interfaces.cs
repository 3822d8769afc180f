// Working replacement of PureMVC (no registry serves it): the interfaces of its model, view,
// controller and facade, as the game's proxies, mediators and commands use them.
using System;
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
    /// <summary>A named message with an optional body and type, sent to observers.</summary>
    public interface INotification
    {
        string Name { get; }
        object Body { get; set; }
        string Type { get; set; }
    }

    /// <summary>Anything that can send notifications through the facade.</summary>
    public interface INotifier
    {
        void SendNotification(string notificationName);
        void SendNotification(string notificationName, object body);
        void SendNotification(string notificationName, object body, string type);
    }

    /// <summary>A unit of work built for one notification.</summary>
    public interface ICommand : INotifier
    {
        void Execute(INotification notification);
    }

    /// <summary>A named holder of data, kept by the model.</summary>
    public interface IProxy : INotifier
    {
        string ProxyName { get; }
        object Data { get; set; }
        void OnRegister();
        void OnRemove();
    }

    /// <summary>A named go-between for a view component, kept by the view.</summary>
    public interface IMediator : INotifier
    {
        string MediatorName { get; }
        object ViewComponent { get; set; }
        IList<string> ListNotificationInterests();
        void HandleNotification(INotification notification);
        void OnRegister();
        void OnRemove();
    }

    /// <summary>A callback and the object it belongs to.</summary>
    public interface IObserver
    {
        Action<INotification> NotifyMethod { get; set; }
        object NotifyContext { get; set; }
        void NotifyObserver(INotification notification);
        bool CompareNotifyContext(object obj);
    }

    public interface IModel
    {
        void RegisterProxy(IProxy proxy);
        IProxy RetrieveProxy(string proxyName);
        IProxy RemoveProxy(string proxyName);
        bool HasProxy(string proxyName);
    }

    public interface IView
    {
        void RegisterObserver(string notificationName, IObserver observer);
        void RemoveObserver(string notificationName, object notifyContext);
        void NotifyObservers(INotification notification);
        void RegisterMediator(IMediator mediator);
        IMediator RetrieveMediator(string mediatorName);
        IMediator RemoveMediator(string mediatorName);
        bool HasMediator(string mediatorName);
    }

    public interface IController
    {
        void RegisterCommand(string notificationName, Type commandType);
        void ExecuteCommand(INotification notification);
        void RemoveCommand(string notificationName);
        bool HasCommand(string notificationName);
    }

    public interface IFacade : INotifier
    {
        void RegisterProxy(IProxy proxy);
        IProxy RetrieveProxy(string proxyName);
        IProxy RemoveProxy(string proxyName);
        bool HasProxy(string proxyName);
        void RegisterCommand(string notificationName, Type commandType);
        void RemoveCommand(string notificationName);
        bool HasCommand(string notificationName);
        void RegisterMediator(IMediator mediator);
        IMediator RetrieveMediator(string mediatorName);
        IMediator RemoveMediator(string mediatorName);
        bool HasMediator(string mediatorName);
        void NotifyObservers(INotification notification);
    }
}
