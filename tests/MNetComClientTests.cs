using Xunit;

namespace MNetCom.Tests {
    /// <summary>
    /// GetMNC() is static, so every client test stays in this one class, whose tests xunit runs
    /// one at a time.
    /// </summary>
    public class MNetComClientTests
    {
        [Fact]
        public void NewClientIsCurrentUntilAnotherIsCreated()
        {
            using MNetComClient first = new MNetComClient();
            Assert.Same(first, MNetComClient.GetMNC());
            using MNetComClient second = new MNetComClient();
            Assert.Same(second, MNetComClient.GetMNC());
        }

        [Fact]
        public void NewClientIsNotConnectedAndDisconnects()
        {
            using MNetComClient client = new MNetComClient();
            Assert.False(client.AreWeConnected());
            Assert.True(client.DisconnectFromServer());
            Assert.False(client.AreWeConnected());
        }

        /// <summary>
        /// A second native free of the same client aborts the whole test run.
        /// </summary>
        [Fact]
        public void DisposeTwiceReleasesOnce()
        {
            MNetComClient client = new MNetComClient();
            client.Dispose();
            client.Dispose();
        }
    }
};
