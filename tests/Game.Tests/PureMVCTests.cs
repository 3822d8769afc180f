using BririBex;
using PureMVC.Patterns;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The PureMVC rules that GameFacade's registration code relies on, through the facade the game builds.
    /// </summary>
    public class PureMVCTests
    {
        [Fact]
        public void GameFacadeIsTheSharedFacadeWithItsProxiesCommandsAndMediators()
        {
            GameFacade facade = GameFacade.Instance;
            Assert.Same(facade, Facade.Instance);
            Assert.IsType<RALREVANLogPController>(facade.RetrieveProxy(RALREVANLogPController.NAME));
            Assert.True(facade.HasCommand("startup"));
            Assert.IsType<RALREVANLogMController>(facade.RetrieveMediator(RALREVANLogMController.NAME));
        }
    }
}
