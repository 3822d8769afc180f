using System.Collections.Generic;
using BririBex;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The PureMVC rules that GameFacade's registration code relies on, through the facade the game builds.
    /// </summary>
    public class PureMVCTests
    {
        class LogMediatorProbe : RALREVANLogMController
        {
            public readonly List<string> Heard = new List<string>();
            public int Registered, Removed;
            public override void OnRegister() { base.OnRegister(); Registered++; }
            public override void OnRemove() { Removed++; }
            public override void HandleNotification(INotification notification) { Heard.Add(notification.Name); }
        }

        class CountingCommand : SimpleCommand
        {
            public static readonly List<CountingCommand> Made = new List<CountingCommand>();
            public override void Execute(INotification notification) { Made.Add(this); }
        }

        [Fact]
        public void GameFacadeIsTheSharedFacadeWithItsProxiesCommandsAndMediators()
        {
            GameFacade facade = GameFacade.Instance;
            Assert.Same(facade, Facade.Instance);
            Assert.IsType<RALREVANLogPController>(facade.RetrieveProxy(RALREVANLogPController.NAME));
            Assert.True(facade.HasCommand("startup"));
            Assert.IsType<RALREVANLogMController>(facade.RetrieveMediator(RALREVANLogMController.NAME));
        }

        [Fact]
        public void ANameRegisteredAgainKeepsTheFirstMediatorWhichAloneHears()
        {
            GameFacade facade = GameFacade.Instance;
            var proxy = new RALREVANLogPController();
            facade.RegisterProxy(proxy);
            Assert.Same(proxy, facade.RetrieveProxy(RALREVANLogPController.NAME));

            facade.RemoveMediator(RALREVANLogMController.NAME);
            var first = new LogMediatorProbe();
            var second = new LogMediatorProbe();
            facade.RegisterMediator(first);
            facade.RegisterMediator(second);
            Assert.Same(first, facade.RetrieveMediator(RALREVANLogMController.NAME));
            Assert.Equal(0, second.Registered);
            facade.SendNotification(RALREVANLogMController.HIDE);   // not among its interests
            facade.SendNotification(RALREVANLogMController.DESTROY);
            Assert.Empty(second.Heard);
            Assert.Equal(new[] { RALREVANLogMController.DESTROY }, first.Heard);

            Assert.Same(first, facade.RemoveMediator(RALREVANLogMController.NAME));
            Assert.Equal(1, first.Removed);
            Assert.False(facade.HasMediator(RALREVANLogMController.NAME));
            facade.SendNotification(RALREVANLogMController.DESTROY);
            Assert.Single(first.Heard);
            facade.RegisterMediator(new RALREVANLogMController());
        }

        [Fact]
        public void EachNotificationBuildsAFreshCommandOfTheTypeLastRegistered()
        {
            GameFacade facade = GameFacade.Instance;
            facade.RegisterCommand("open_log", typeof(CountingCommand));
            facade.SendNotification("open_log", RALREVANLogPController.LogType.recharge);
            facade.SendNotification("open_log", RALREVANLogPController.LogType.recharge);
            facade.RegisterCommand("open_log", typeof(RALREVANOpenLogCController));
            Assert.Equal(2, CountingCommand.Made.Count);
            Assert.NotSame(CountingCommand.Made[0], CountingCommand.Made[1]);

            facade.RemoveCommand("open_log");
            Assert.False(facade.HasCommand("open_log"));
            facade.RegisterCommand("open_log", typeof(RALREVANOpenLogCController));
        }
    }
}
