/*
 * Checks two parts of the communication framework against files on disk. The first test checks
 * that SystemParameter loads CommPad.xml and stores a parameter it writes. The second checks that
 * SfnComm sends a two-byte command over its rs232c port and raises RxComplete with the reply. Each
 * test saves what it changes (the settings file's bytes, the STUB_DEVICE variable) and puts it
 * back in a finally block, so later tests start from the same environment even when an assertion
 * fails.
 */
using System;
using System.IO;
using System.Threading;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The framework's settings file and the frame SfnComm sends to the stand-in card.</summary>
    public class SFCabstTests
    {
        [Fact]
        public void SystemParameterLoadsTheSettingsAndWritesAParameterBack()
        {
            // SystemParameter reads CommPad.xml beside the running exe (GetModuleFileName of the stand-in).
            string file = Path.Combine(TestSupport.Bin, "CommPad.xml");
            // The whole file is kept as bytes so the finally block can restore it exactly after
            // writeProperty has changed it on disk.
            byte[] saved = File.ReadAllBytes(file);
            try
            {
                // GetInstance returns one shared object, so every later test sees whatever this
                // test last loaded into it.
                SystemParameter prm = SystemParameter.GetInstance();
                Assert.True(prm.Load());
                Assert.True(prm.Devices.ContainsKey("PTG"));

                // Loading a second time after the write shows the worker name was stored in the
                // file, not only in the in-memory Parameters table.
                Assert.True(prm.writeProperty(Constant.SYSPRM_WORKER, "Tester"));
                Assert.True(prm.Load());
                Assert.Equal("Tester", (string)prm.Parameters[Constant.SYSPRM_WORKER]);
            }
            finally
            {
                File.WriteAllBytes(file, saved);
                // Reloading after the restore puts the original settings back into the shared
                // instance as well as the file.
                SystemParameter.GetInstance().Load();
            }
        }

        [Fact]
        public void CommandFrameWithItsCheckByteGetsTheTransmittersReply()
        {
            // The stand-in answers status 000000 only to a hex frame whose XOR check byte is right, ended by CRLF.
            string data = Path.Combine(Path.GetTempPath(), "stub-frame-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(data, "R 0A1B 00C0FFEE\n");
            // The earlier value, which may be null, is put back in the finally block; setting null
            // removes the variable.
            string before = Environment.GetEnvironmentVariable("STUB_DEVICE");
            Environment.SetEnvironmentVariable("STUB_DEVICE", data);

            SfnComm comm = new SfnComm();
            // MaxValue is never the expected status, so the final check for zero shows the handler
            // really ran and stored its value.
            ulong status = ulong.MaxValue;
            string message = null;
            // The reply comes through the RxComplete event, so the test waits on this event for at
            // most five seconds instead of assuming it fired before CommInit returned.
            ManualResetEvent done = new ManualResetEvent(false);
            comm.RxComplete += delegate(object sender, RxCompleteEventArgs e)
            {
                status = e.RxStatus;
                message = e.RxMsg.ToString();
                done.Set();
            };
            try
            {
                // The port is opened before StartSFN, and the finally block undoes the two in
                // reverse order: CloseSFN first, then the port.
                Assert.True(comm.rs232c.Open());
                comm.StartSFN();
                SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
                // length says how many entries of cmd make up the command; here that is the two
                // bytes set below.
                tx.length = 2;
                tx.cmd[0] = 0x0A;
                tx.cmd[1] = 0x1B;
                comm.SendTime = DateTime.Now;
                comm.CommInit(tx);
                Assert.True(done.WaitOne(5000));
            }
            finally
            {
                comm.CloseSFN();
                comm.rs232c.Close();
                Environment.SetEnvironmentVariable("STUB_DEVICE", before);
                File.Delete(data);
            }
            // The values captured by the handler are checked only after the port is closed, the
            // variable restored and the file deleted.
            Assert.Equal(0UL, status);
            Assert.Equal("0000000000000004" + "00C0FFEE", message);
        }
    }
}
