using System;
using System.IO;
using Selrinia.Comm.SFCabst;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The program's communication classes over the stand-in card and transmitter.</summary>
    public class CommunicationTests
    {
        [Fact]
        public void CardVersionIsReadThroughTheCard()
        {
            Environment.SetEnvironmentVariable("STUB_CARD_VERSION", "0215");
            string version = null;
            TestSupport.OnUiThread(() =>
            {
                SELRINIAFactory.openPort();
                Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
                version = SELRINIAFactory.getCardVersion();
                SELRINIAFactory.closePort();
            });
            Environment.SetEnvironmentVariable("STUB_CARD_VERSION", null);
            Assert.Equal("2.1", version);
        }
    }
}
