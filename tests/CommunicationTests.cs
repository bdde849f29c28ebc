/*
 * Tests the communication layer end to end on the UI thread: a card version read, loading the
 * plug-in that matches the transmitter's model, refusing an unknown model, a tag write that reads
 * back, and a receive loop that keeps running after a fault. Device data comes from text files
 * named by the STUB_DEVICE and STUB_CARD_VERSION environment variables, which the tests set before
 * opening a port. Port, session and application attributes are shared between tests, so each test
 * sets up what it reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Threading;
using Selrinia.Comm.Datalink.SFNComm;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Xunit;
using AppContext = Selrinia.Comm.SFCabst.ApplicationContext;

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
            // The steps run in order: the port opens, then the session starts, then the card is
            // read, then the port closes.
            TestSupport.OnUiThread(() =>
            {
                SELRINIAFactory.openPort();
                AppContext.GetInstance().startSession();
                version = SELRINIAFactory.getCardVersion();
                SELRINIAFactory.closePort();
            });
            // Clears the variable so that later tests do not see this version.
            Environment.SetEnvironmentVariable("STUB_CARD_VERSION", null);
            Assert.Equal("2.1", version);
        }

        [Fact]
        public void TransmitterReadLoadsThePlugInOfItsModel()
        {
            // The session's model key is "F" for DSTJ, not the device name, while GTX keeps its
            // own name as its key.
            SELRINIAFactory dstj = TestSupport.Connect("DSTJ");
            Assert.Equal("F", AppContext.GetInstance().getSession().getAttribute(Constant.SESSION_MODEL));
            Assert.Equal("SelriniaDSTJform", dstj.GetType().Assembly.GetName().Name);

            // A second Connect in the same test replaces the loaded plug-in with the one for the
            // new model.
            SELRINIAFactory gtx = TestSupport.Connect("GTX");
            Assert.Equal("GTX", AppContext.GetInstance().getSession().getAttribute(Constant.SESSION_MODEL));
            Assert.Equal("SelriniaGTX", gtx.GetType().Assembly.GetName().Name);
        }

        [Fact]
        public void UnknownModelGivesNoSuchDeviceAndNoFactory()
        {
            TestSupport.OpenHome();
            // The alternative database's ut byte (payload byte 2) set to 4: no model has key 4.
            string unknown = Path.Combine(Path.GetTempPath(), "stub-unknown-" + Guid.NewGuid().ToString("N") + ".txt");
            List<string> lines = new List<string>();
            foreach (string line in File.ReadAllLines(Path.Combine(TestSupport.Devices, "DSTJ.txt")))
            {
                // "R B002 " is 7 characters long, so the payload starts at index 7. Index 11 and
                // 12 hold the third hex pair, which is byte 2, and that pair becomes "04".
                lines.Add(line.StartsWith("R B002 ") ? line.Substring(0, 11) + "04" + line.Substring(13) : line);
            }
            File.WriteAllLines(unknown, lines);
            // This value is not restored, and later tests set their own.
            Environment.SetEnvironmentVariable("STUB_DEVICE", unknown);

            SELRINIAFactory factory = null;
            // Each dialog that getFactory shows is answered OK, and the dialog texts are
            // collected.
            List<string> messages = TestSupport.AnswerDialogs(() => factory = SELRINIAFactory.getFactory(), DialogResult.OK);

            ResourceManager rm = (ResourceManager)AppContext.GetInstance().getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            Assert.Null(factory);
            // The message is looked up in the loaded resources, so the test follows whatever
            // language they hold.
            Assert.Contains(messages, m => m.Contains(rm.GetString("00027")));
        }

        [Fact]
        public void WrittenTagReadsBackChanged()
        {
            CommunicationStack com = TestSupport.Connect("DSTJ").ComStack;
            ulong status = 0;
            bool written = false, read = false;
            TestSupport.AnswerDialogs(() =>
            {
                com.Open();
                com.showProgress(2);
                written = com.writeId(1, "PT-7", out status);
                // Clears the tag so that the check below passes only if readBasicDatabase fills it
                // in again.
                com.db.id = "";
                read = com.readBasicDatabase(true, 1, out status);
                com.closeProgress();
                com.Close();
            }, DialogResult.OK);
            Assert.True(written && read);
            Assert.Equal("PT-7", com.db.id);
        }

        [Fact]
        public void FaultInTheReceiveLoopIsReportedAndReceivingGoesOn()
        {
            // A handler that throws on the first reply stands for a fault inside the receive loop.
            string data = Path.Combine(Path.GetTempPath(), "stub-fault-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(data, "R 0A1B 00C0FFEE\n");
            // Kept so that the finally block can put it back.
            string before = Environment.GetEnvironmentVariable("STUB_DEVICE");
            Environment.SetEnvironmentVariable("STUB_DEVICE", data);
            SfnComm comm = new SfnComm();
            List<int> results = new List<int>();
            SemaphoreSlim replies = new SemaphoreSlim(0);
            // Release runs before the throw, so the waiter also counts the reply whose handler
            // fails.
            comm.RxComplete += delegate(object sender, RxCompleteEventArgs e)
            {
                results.Add(e.RxResult);
                replies.Release();
                if (results.Count == 1) throw new InvalidOperationException();
            };
            // The two command bytes 0x0A 0x1B match the key 0A1B on the data file's one reply
            // line.
            SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
            tx.length = 2;
            tx.cmd[0] = 0x0A;
            tx.cmd[1] = 0x1B;
            try
            {
                Assert.True(comm.rs232c.Open());
                comm.StartSFN();
                comm.TimeOut = 5;
                comm.SendTime = DateTime.Now;
                comm.CommInit(tx);
                // The first send has to give two results, the success and then the failure
                // reported after the handler threw.
                Assert.True(replies.Wait(5000) && replies.Wait(5000));
                // A second send after the fault shows that the loop still receives.
                comm.SendTime = DateTime.Now;
                comm.CommInit(tx);
                Assert.True(replies.Wait(5000));
            }
            finally
            {
                // The receive loop is stopped before the port closes, and only then is the
                // environment restored and the file removed.
                comm.CloseSFN();
                comm.rs232c.Close();
                Environment.SetEnvironmentVariable("STUB_DEVICE", before);
                File.Delete(data);
            }
            Assert.Equal(new[] { SfnComm.SFNConstants.SFN_COMM_SUCCESS, SfnComm.SFNConstants.SFN_COMM_FAILUER, SfnComm.SFNConstants.SFN_COMM_SUCCESS }, results);
        }
    }
}
