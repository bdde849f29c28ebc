/*
 * Drives the MAGNEW plug-in end to end through xUnit facts. Each fact connects through TestSupport
 * to a transmitter described by the text file named in the STUB_DEVICE environment variable, runs
 * its work on the UI thread, and checks the values the plug-in's pages read and write. Start fills
 * the shared session the way the home screen does and reads the first summary. Menu and
 * OnIndividualScreen press a function-menu entry, poll the modal frmMAGNEWIndividual with a timer
 * until its page has loaded, run a check on it, close it and return the dialog texts seen on the
 * way. Field reaches private controls and state by reflection, and Text resolves message ids so
 * assertions match the dialogs. Session attributes sit in one application-wide context, so the
 * facts that go through the home screen restart the session before they end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.MAGNEW;
using Selrinia.MAGNEW.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>
    /// The MAGNEW plug-in (model key 1: ut 1), a 4-wire electromagnetic flowmeter, over the stand-in transmitter
    /// stubs/devices/MAGNEW.txt. Its setting pages open from the function menu in its own individual screen
    /// (frmMAGNEWIndividual); the tag, memo and DE pages open in the program's individual screen.
    /// </summary>
    public class MAGNEWTests
    {
        /// <summary>
        /// The session is fetched from the application context singleton on every access, so each
        /// test sees whatever attributes earlier code left in it.
        /// </summary>
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>
        /// Start as the home screen does after loading the plug-in: product, session, first summary (which tells the
        /// 4-wire model from the 2-wire one). twoWire: the transmitter answers no extended DIO function (2-wire).
        /// </summary>
        private static MAGNEWFactory Start(bool twoWire = false)
        {
            // Connect is called before any file change, yet the summary read below sees the
            // changed copy, so the device file named by STUB_DEVICE is read only when
            // communication starts.
            MAGNEWFactory factory = (MAGNEWFactory)TestSupport.Connect("MAGNEW");
            // For the 2-wire case the test does not edit the shared device file. It writes a
            // private copy and points STUB_DEVICE at that copy for the rest of the run.
            if (twoWire)
            {
                // A fresh GUID in the file name keeps two runs, or two calls of Start, from
                // writing the same temp file.
                string copy = Path.Combine(Path.GetTempPath(), "stub-MAGNEW2W-" + Guid.NewGuid().ToString("N") + ".txt");
                // Drops every line that begins with "R B03C" and keeps all others unchanged, so
                // the copy gives no answer to that request. The DeviceType assertion below then
                // expects 0 instead of 1.
                File.WriteAllLines(copy, File.ReadAllLines(Environment.GetEnvironmentVariable("STUB_DEVICE")).Where(l => !l.StartsWith("R B03C")));
                Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            }
            TestSupport.OnUiThread(() =>
            {
                // The product must exist before the summary is asked for, and the session
                // attributes below must be set before the summary reads, because the plug-in takes
                // the factory, user, unit, log and menu page from the session.
                factory.createProduct();
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_START_COM, true);
                Session.setAttribute(Constant.SESSION_USERNAME, "worker");
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                // Clearing the menu page makes the function menu start from a known state rather
                // than one left by an earlier test.
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
                SeparateSetting summary = factory.getSummary();
                bool read = false;
                // designDisplay has to run before collectdata. Any dialog raised while the summary
                // reads is answered OK, and collectdata's result is kept so the read can be
                // asserted.
                TestSupport.AnswerDialogs(() => { summary.designDisplay(); read = summary.collectdata(); }, DialogResult.OK);
                Assert.True(read);
                // The summary's first read fills DeviceType in the device database: 1 for the full
                // file, 0 for the copy without the "R B03C" lines.
                Assert.Equal(twoWire ? 0 : 1, ((MAGNEWDatabase)factory.ComStack.db).DeviceType);
                // Output 0.5 of range 1 (100.00 m3/h), built-in counter 0000012345.
                Assert.Equal("50.00", summary.getMidLabelCaption(0).Trim());
                // The counter caption is compared untrimmed, so its ten digits must fill the label
                // exactly.
                Assert.Equal("0000012345", summary.getMidLabelCaption(2));
                Assert.Equal("100.00", summary.getMidLabelCaption(3));
            });
            // The returned factory keeps the product, the communication stack and its database,
            // and the facts that follow work on all of them.
            return factory;
        }

        /// <summary>
        /// Type.GetField with NonPublic finds private fields declared only on that exact type, not
        /// on its base types. So the loop climbs BaseType until a class declares the name. It
        /// returns null when no class in the chain declares it, and Click then fails on the null
        /// button.
        /// </summary>
        private static object Field(object target, string name)
        {
            // Example: a field "action_" declared on a base class of frmMAGNEWIndividual is missed
            // on the form's own type and found one or more steps up.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    // Returns the field's current value at the moment of the call, so polling
                    // callers see updates made while the screen loads.
                    return field.GetValue(target);
                }
            }
            return null;
        }

        /// <summary>
        /// button names the private Button field of the form, and PerformClick runs its Click
        /// handler synchronously on the calling thread.
        /// </summary>
        private static void Click(Form form, string button)
        {
            ((Button)Field(form, button)).PerformClick();
        }

        /// <summary>
        /// Presses menu button index on page of the function menu of type; when the plug-in's individual screen opens
        /// and has read the transmitter, work runs on it and its page (each dialog that opens meanwhile gets answer),
        /// then the screen closes. Returns the texts of the dialogs.
        /// </summary>
        private static List<string> Menu(MAGNEWFactory factory, FuncMenuType type, int page, int index,
                                         DialogResult answer, Action<Form, MAGNEWForm> work)
        {
            // The function menu builds its buttons from the menu type stored in the session, so
            // the type must be set before getFunctionMenu and designDisplay.
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)type);
            FunctionMenu menu = factory.getFunctionMenu();
            menu.Page = page;
            menu.designDisplay();
            // ButtonEnabled is indexed over all pages, ten buttons per page. Example: page 2,
            // index 3 checks slot 13. A disabled entry fails here, before anything is clicked.
            Assert.True(menu.ButtonEnabled[index + (page - 1) * 10]);
            return OnIndividualScreen(() => menu.btnMenu_Click(index), answer, work);
        }

        /// <summary>
        /// entry is the zero-based slot in the all-functions menu. Example: entry 13 gives page 2
        /// and button 3; entry 24 gives page 3 and button 4.
        /// </summary>
        private static List<string> Menu(MAGNEWFactory factory, int entry, DialogResult answer, Action<Form, MAGNEWForm> work)
        {
            return Menu(factory, FuncMenuType.typeAllFunction, entry / 10 + 1, entry % 10, answer, work);
        }

        /// <summary>Runs open, which shows frmMAGNEWIndividual; see Menu.</summary>
        private static List<string> OnIndividualScreen(Action open, DialogResult answer, Action<Form, MAGNEWForm> work)
        {
            // The work runs inside a timer tick, where a thrown assertion would not reach the test
            // method. It is caught into this variable and rethrown after the dialog loop ends.
            Exception error = null;
            // Stays false if frmMAGNEWIndividual never opened or never finished loading, and the
            // assertion at the end then fails the test.
            bool shown = false;
            List<string> texts = TestSupport.AnswerDialogs(open, form =>
            {
                // Any dialog other than the individual screen, such as a confirmation or message
                // box, gets the caller's fixed answer.
                if (!(form is frmMAGNEWIndividual))
                {
                    return answer;
                }
                // This is a Windows Forms timer, so its ticks run on the UI thread through the
                // modal screen's message loop, which lets the work touch the form's controls
                // directly.
                Timer wait = new Timer();
                wait.Interval = 50;
                // Each tick checks again every 50 ms. The handler returns early until the screen
                // has a current page in action_ and InTransitionFlg_ is false.
                wait.Tick += delegate
                {
                    // The screen reads the transmitter while it loads: wait until it shows its page.
                    if (Field(form, "action_") == null || (bool)Field(form, "InTransitionFlg_"))
                    {
                        return;
                    }
                    // The timer is stopped and disposed before the work runs, so a slow piece of
                    // work is never entered a second time by a later tick.
                    wait.Stop();
                    wait.Dispose();
                    shown = true;
                    try
                    {
                        // The page passed to the work is the screen's current page at this moment.
                        // After a button press inside the work, the work reads action_ again to
                        // get a child page.
                        work(form, (MAGNEWForm)Field(form, "action_"));
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    // Setting DialogResult closes the modal screen even when the work failed, so
                    // the call returns instead of hanging.
                    form.DialogResult = DialogResult.Cancel;
                };
                wait.Start();
                // Returning None leaves the individual screen open for the timer, instead of
                // answering it the way other dialogs are answered.
                return DialogResult.None;
            });
            if (error != null)
            {
                // The captured exception becomes the inner exception, so the original assertion
                // message and stack trace are kept.
                throw new TargetInvocationException(error);
            }
            Assert.True(shown);
            return texts;
        }

        /// <summary>The button of the screen's current panel ("btnComThreeCols" + 3 is the third command button).</summary>
        private static string Panel(Form form)
        {
            // The type checks decide the button name prefix. A page of any other type yields "",
            // and a name built from that points at a field the form may not declare.
            object page = Field(form, "action_");
            if (page is MAGNEWPnlTwoColsForm) return "TwoCols";
            if (page is MAGNEWPnlThreeColsForm) return "ThreeCols";
            if (page is MAGNEWPnlFlowDirectionForm) return "FlowDirection";
            if (page is MAGNEWPnlResetBuiltInCounterForm) return "ResetBuiltInCounter";
            return "";
        }

        /// <summary>
        /// Message ids are resolved through the resource manager the application stores. Assertions
        /// therefore compare against whatever the resources hold, not against literal text.
        /// </summary>
        private static string Text(string id)
        {
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        /// <summary>
        /// Starts from the maintenance menu instead of all functions: its first button opens the
        /// monitor page directly, with no individual screen.
        /// </summary>
        [Fact]
        public void StartReachesTheMonitorWithTheTransmittersValues()
        {
            MAGNEWFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeMaintenance);
                FunctionMenu menu = factory.getFunctionMenu();
                menu.designDisplay();
                // A return of 0 from the click, and the next-display attribute below, show that
                // the menu only records where to go. The test then fetches that page from the
                // factory itself.
                Assert.Equal(0, menu.btnMenu_Click(0));
                Assert.Equal(Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting, (Selrinia.Comm.SFCabst.NextDisplayForm)Session.getAttribute(Constant.SESSION_NEXT_DISPLAY));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<MAGNEWMonitor>(page);
                page.designDisplay();
                // The monitor reads the transmitter on its own. Its values match the summary read
                // in Start: 50.00 for output 0.5 of range 100.00, and the same counter.
                Assert.True(page.collectdata());
                Assert.Equal("50.00", page.getMidLabelCaption(0).Trim());
                Assert.Equal("m3/h", page.getRightLabelCaption(0));
                Assert.Equal("50.00", page.getMidLabelCaption(1));
                Assert.Equal("0000012345", page.getMidLabelCaption(2));
                Assert.Equal("100.00", page.getMidLabelCaption(3));
                Assert.Equal("200.00", page.getMidLabelCaption(4));
                Assert.Equal("1.0000", page.getMidLabelCaption(5));
                Assert.Equal("m3", page.getRightLabelCaption(5));
            });
        }

        /// <summary>
        /// Opens each listed menu slot on the 4-wire model and compares one or two values the page
        /// read from the transmitter. Slots not listed here are covered by the tag, memo, DE and
        /// 2-wire tests.
        /// </summary>
        [Fact]
        public void EveryPageOfTheAllFunctionsMenuOpensWithTheTransmittersValues()
        {
            // Each tuple holds the menu slot, the page type expected in action_, a function that
            // builds a string from the page's controls, and the text that string must equal.
            MAGNEWFactory factory = Start();
            // entry: the page it opens and a value the transmitter holds there.
            var pages = new List<Tuple<int, Type, Func<MAGNEWForm.ScreenControl, string>, string>>
            {
                Tuple.Create(1, typeof(MAGNEWDetectorConf), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[0].ListItem[s.PullDownList[0].Listindex] + " " + s.TextBoxList[2].Value.Trim()), "100 1.2"),
                Tuple.Create(2, typeof(MAGNEWRangeConf), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[0].Value.Trim() + " " + s.TextBoxList[2].Value.Trim()), "100.00 200.00"),
                Tuple.Create(3, typeof(MAGNEWPulseConf), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[1].Value + " " + s.TextBoxList[3].Value), "1.0000 50.00"),
                Tuple.Create(4, typeof(MAGNEWDisplayConf), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[0].ListItem[s.PullDownList[0].Listindex]), "Rate"),
                Tuple.Create(5, typeof(MAGNEWZeroAdjustment), (Func<MAGNEWForm.ScreenControl, string>)(s => s.LabelList[2].Value), "50.00"),
                Tuple.Create(6, typeof(MAGNEWResetBuiltInCounter), (Func<MAGNEWForm.ScreenControl, string>)(s => s.LabelList[2].Value + " " + s.TextBoxList[0].Value.Trim()), "0000012345 0000000100"),
                Tuple.Create(7, typeof(MAGNEWDamping), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[1].Value.Trim()), "3.0"),
                Tuple.Create(8, typeof(MAGNEWFunctionConf), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[0].ListItem[s.PullDownList[0].Listindex]), "URG2"),
                Tuple.Create(10, typeof(MAGNEWDigitalFilter), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[2].Value.Trim() + " " + s.TextBoxList[4].Value.Trim()), "5.0 10.0"),
                Tuple.Create(11, typeof(MAGNEWFailSafeDir), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[0].ListItem[s.PullDownList[0].Listindex]), "LOW"),
                Tuple.Create(12, typeof(MAGNEWDualRangeConf), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[1].ListItem[s.PullDownList[1].Listindex]), "AUTO"),
                Tuple.Create(13, typeof(MAGNEWHiLowAlarm), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[0].Value.Trim() + " " + s.TextBoxList[1].Value.Trim()), "110 -10"),
                Tuple.Create(14, typeof(MAGNEWCoefficient), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[1].Value.Trim()), "1.0000"),
                Tuple.Create(15, typeof(MAGNEWFlowDirection), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[0].ListItem[s.PullDownList[0].Listindex]), "Forward"),
                Tuple.Create(17, typeof(MAGNEWOutputCheck), (Func<MAGNEWForm.ScreenControl, string>)(s => s.ButtonList[0].Value), "Analog Output"),
                Tuple.Create(18, typeof(MAGNEWCalibration), (Func<MAGNEWForm.ScreenControl, string>)(s => s.ButtonList[1].Value), "4-20mA DAC Calib."),
                Tuple.Create(20, typeof(MAGNEWErrorHistory), (Func<MAGNEWForm.ScreenControl, string>)(s => s.LabelList[8].Value), "Excitation Error"),
                Tuple.Create(21, typeof(MAGNEWShippingDataRecovery), (Func<MAGNEWForm.ScreenControl, string>)(s => s.ButtonList[0].Value), "Recover the shipping data"),
                Tuple.Create(24, typeof(MAGNEWProductionNo), (Func<MAGNEWForm.ScreenControl, string>)(s => s.LabelList[22].Value + " " + s.LabelList[25].Value), "N-12345-AB-001 N-54321-CD-002"),
            };
            // All entries run in one UI-thread call. Each Menu call opens and closes its own
            // individual screen, so the pages are read one after another in list order.
            TestSupport.OnUiThread(() =>
            {
                foreach (var entry in pages)
                {
                    // Assigned only inside the work, so a screen that never loads leaves it null.
                    // OnIndividualScreen's shown assertion fails first in that case.
                    string value = null;
                    Menu(factory, entry.Item1, DialogResult.OK, (form, page) =>
                    {
                        // The page type is checked before the value is read, so a slot that opens
                        // the wrong page fails with a type mismatch instead of an index error in
                        // the extractor.
                        Assert.IsType(entry.Item2, page);
                        value = entry.Item3(page.screenControl);
                    });
                    Assert.Equal(entry.Item4, value);
                }
            });
        }

        /// <summary>
        /// Slots 17 and 18 open menu pages whose btnChildMenuN buttons replace action_ with a child
        /// page. Each child is opened in its own Menu call.
        /// </summary>
        [Fact]
        public void OutputCheckAndCalibrationOpenTheirPages()
        {
            MAGNEWFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                var children = new List<Tuple<int, int, Type>>
                {
                    Tuple.Create(17, 1, typeof(MAGNEWAnalogOutput)),
                    Tuple.Create(17, 2, typeof(MAGNEWPulseOutput)),
                    Tuple.Create(17, 3, typeof(MAGNEWStatusInputOutput)),
                    Tuple.Create(17, 4, typeof(MAGNEWExcitationOutput)),
                    Tuple.Create(18, 1, typeof(MAGNEWConverterFactor)),
                    Tuple.Create(18, 2, typeof(MAGNEW4_20mACalib)),
                    Tuple.Create(18, 3, typeof(MAGNEWGainCalib)),
                };
                foreach (var child in children)
                {
                    Menu(factory, child.Item1, DialogResult.OK, (form, menu) =>
                    {
                        // After the click, action_ is read again from the form, because the page
                        // passed to the work is still the parent menu page.
                        Click(form, "btnChildMenu" + child.Item2);
                        // Example: slot 17 with child 3 builds "btnChildMenu3" and must leave a
                        // MAGNEWStatusInputOutput in action_.
                        Assert.IsType(child.Item3, Field(form, "action_"));
                    });
                }
                // Analog output 50.0 %, the converter factor 160.000 and the DI 1 state as the transmitter holds them.
                Menu(factory, 17, DialogResult.OK, (form, menu) =>
                {
                    Click(form, "btnChildMenu1");
                    // Each child page reads on its own when opened, so the value is checked right
                    // after the click, with no other command.
                    Assert.Equal("50.0", ((MAGNEWForm)Field(form, "action_")).screenControl.LabelList[13].Value.Trim());
                });
                Menu(factory, 18, DialogResult.OK, (form, menu) =>
                {
                    Click(form, "btnChildMenu1");
                    Assert.Equal("160.000", ((MAGNEWForm)Field(form, "action_")).screenControl.TextBoxList[0].Value.Trim());
                });
                Menu(factory, 17, DialogResult.OK, (form, menu) =>
                {
                    Click(form, "btnChildMenu3");
                    // The DI state is compared with the resource text for id 30271, not with a
                    // literal, so the check holds in any language of the resources.
                    Assert.Equal(Text("30271"), ((MAGNEWForm)Field(form, "action_")).screenControl.LabelList[7].Value);
                });
            });
        }

        /// <summary>
        /// Each entry writes new values through the page's command button 3, then opens the page
        /// again in a separate Menu call. The second call reads fresh from the transmitter, so a
        /// value kept only in the first page's controls cannot pass.
        /// </summary>
        [Fact]
        public void SettingPagesWriteNewValuesThatReadBack()
        {
            // Each tuple holds the menu slot, the action that fills controls, the function that
            // reads them back, and the expected string.
            MAGNEWFactory factory = Start();
            // entry: what to enter, the value read back, and what it must be.
            var writes = new List<Tuple<int, Action<MAGNEWForm.ScreenControl>, Func<MAGNEWForm.ScreenControl, string>, string>>
            {
                Tuple.Create(1, (Action<MAGNEWForm.ScreenControl>)(s => { s.PullDownList[0].Listindex = 8; s.TextBoxList[2].Value = "1.5"; }), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[0].Listindex + " " + s.TextBoxList[2].Value.Trim()), "8 1.5"),
                // 2.5 and 5 m3/min (150 and 300 m3/h) through the 80 mm bore: 8.2893 and 16.578 m/s.
                Tuple.Create(2, (Action<MAGNEWForm.ScreenControl>)(s => { s.TextBoxList[0].Value = "2.5000"; s.TextBoxList[2].Value = "5.0000"; s.PullDownList[7].Listindex = 1; }), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[0].Value.Trim() + " " + s.TextBoxList[2].Value.Trim() + " " + s.LabelList[8].Value + " " + s.LabelList[10].Value), "2.5000 5.0000 8.2893 16.578"),
                Tuple.Create(3, (Action<MAGNEWForm.ScreenControl>)(s => { s.TextBoxList[1].Value = "2.5000"; s.PullDownList[8].Listindex = 1; s.TextBoxList[3].Value = "20.00"; s.PullDownList[4].Listindex = 5; }), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[1].Value + " " + s.PullDownList[8].Listindex + " " + s.TextBoxList[3].Value + " " + s.PullDownList[4].Listindex), "2.5000 1 20.00 5"),
                Tuple.Create(4, (Action<MAGNEWForm.ScreenControl>)(s => s.PullDownList[3].Listindex = 3), (Func<MAGNEWForm.ScreenControl, string>)(s => "" + s.PullDownList[3].Listindex), "3"),
                Tuple.Create(7, (Action<MAGNEWForm.ScreenControl>)(s => s.TextBoxList[1].Value = "5.0"), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[1].Value.Trim()), "5.0"),
                Tuple.Create(10, (Action<MAGNEWForm.ScreenControl>)(s => { s.TextBoxList[2].Value = "12.0"; s.TextBoxList[4].Value = "20.0"; }), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[2].Value.Trim() + " " + s.TextBoxList[4].Value.Trim()), "12.0 20.0"),
                Tuple.Create(11, (Action<MAGNEWForm.ScreenControl>)(s => s.PullDownList[0].Listindex = 2), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[0].ListItem[s.PullDownList[0].Listindex]), "HIGH"),
                Tuple.Create(12, (Action<MAGNEWForm.ScreenControl>)(s => s.PullDownList[1].Listindex = 1), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[1].ListItem[s.PullDownList[1].Listindex]), "WIDE"),
                Tuple.Create(13, (Action<MAGNEWForm.ScreenControl>)(s => s.TextBoxList[0].Value = "105"), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[0].Value.Trim()), "105"),
                Tuple.Create(14, (Action<MAGNEWForm.ScreenControl>)(s => s.TextBoxList[1].Value = "1.2345"), (Func<MAGNEWForm.ScreenControl, string>)(s => s.TextBoxList[1].Value.Trim()), "1.2345"),
                Tuple.Create(15, (Action<MAGNEWForm.ScreenControl>)(s => s.PullDownList[0].Listindex = 1), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[0].ListItem[s.PullDownList[0].Listindex]), "Reverse"),
                // Last: a status output without alarm takes the alarm page (13) off the menu.
                Tuple.Create(8, (Action<MAGNEWForm.ScreenControl>)(s => s.PullDownList[6].Listindex = 3), (Func<MAGNEWForm.ScreenControl, string>)(s => s.PullDownList[6].ListItem[s.PullDownList[6].Listindex]), "High Alarm Output"),
            };
            // Confirmation dialogs are answered Yes so every write goes ahead. The entry with slot
            // 8 stays last because, once its write is done, slot 13 is disabled and Menu's
            // ButtonEnabled assertion would fail for it.
            TestSupport.OnUiThread(() =>
            {
                foreach (var write in writes)
                {
                    // Panel picks the command button row of the page type actually shown. Example:
                    // a MAGNEWPnlThreeColsForm page gives "btnComThreeCols3".
                    Menu(factory, write.Item1, DialogResult.Yes, (form, page) =>
                    {
                        write.Item2(page.screenControl);
                        Click(form, "btnCom" + Panel(form) + "3");
                    });
                    string value = null;
                    // Reopening the page reads from the transmitter again, so the value compared
                    // comes from the device, not from the page that did the writing.
                    Menu(factory, write.Item1, DialogResult.Yes, (form, page) => value = write.Item3(page.screenControl));
                    Assert.Equal(write.Item4, value);
                }
                // The function settings, written without the preset built-in function, leave the preset value alone.
                MAGNEWDatabase db = (MAGNEWDatabase)factory.ComStack.db;
                // preset_val holds raw bytes in the device database. getByteToBCD turns them into
                // the ten-digit text, which must still show the preset from the device file after
                // the slot 8 write.
                Assert.Equal("0000001000", db.getByteToBCD(db.preset_val));
                // Built-in counter: the reset writes the restart value entered, then restarts the counter from it.
                List<string> reset = Menu(factory, 6, DialogResult.Yes, (form, page) =>
                {
                    // The restart value must be ten digits, the same width as the counter shown on
                    // that page.
                    page.screenControl.TextBoxList[0].Value = "0000000500";
                    // The reset uses its own button rather than the panel's command button 3. The
                    // dialog texts collected on the way must include message 30114.
                    Click(form, "btnResetBuiltInCounter1");
                });
                Assert.Contains(Text("30114"), reset);
                // Reopening slot 6 shows that the restart value was stored on the transmitter, not
                // only typed into the page.
                Menu(factory, 6, DialogResult.Yes, (form, page) => Assert.Equal("0000000500", page.screenControl.TextBoxList[0].Value.Trim()));
                // Calibration, converter factor: written and read back.
                Menu(factory, 18, DialogResult.Yes, (form, menu) =>
                {
                    Click(form, "btnChildMenu1");
                    MAGNEWForm page = (MAGNEWForm)Field(form, "action_");
                    page.screenControl.TextBoxList[0].Value = "161.500";
                    // Command button 3 writes the factor. The text box is then emptied, and
                    // command button 2 reads again, so the final assertion sees only what came
                    // back from the transmitter.
                    Click(form, "btnComThreeCols3");
                    page.screenControl.TextBoxList[0].Value = "";
                    Click(form, "btnComThreeCols2");
                    Assert.Equal("161.500", page.screenControl.TextBoxList[0].Value.Trim());
                });
            });
        }

        [Fact]
        public void TwoWirePagesWriteNewValuesThatReadBack()
        {
            // The 2-wire start drops the "R B03C" lines, so the menu offers slots 9 and 16, which
            // the 4-wire model leaves disabled.
            MAGNEWFactory factory = Start(twoWire: true);
            TestSupport.OnUiThread(() =>
            {
                // Empty pipe sensitivity (16) and open collector output (9) are offered for the 2-wire model only.
                Menu(factory, 16, DialogResult.Yes, (form, page) =>
                {
                    // "MIDDLE" is the device file's setting, checked before the write so the later
                    // readback of index 3 is known to be a change.
                    Assert.Equal("MIDDLE", page.screenControl.PullDownList[0].ListItem[page.screenControl.PullDownList[0].Listindex]);
                    page.screenControl.PullDownList[0].Listindex = 3;
                    // This page uses the two-column panel, so its write button is "btnComTwoCols3"
                    // rather than the three-column one.
                    Click(form, "btnComTwoCols3");
                });
                Menu(factory, 16, DialogResult.Yes, (form, page) => Assert.Equal(3, page.screenControl.PullDownList[0].Listindex));
                Menu(factory, 9, DialogResult.Yes, (form, page) =>
                {
                    page.screenControl.PullDownList[1].Listindex = 1;
                    Click(form, "btnComThreeCols3");
                });
                // Checks the item text rather than the index, so the write must have selected the
                // entry the list names "Pulse Output".
                Menu(factory, 9, DialogResult.Yes, (form, page) => Assert.Equal("Pulse Output", page.screenControl.PullDownList[1].ListItem[page.screenControl.PullDownList[1].Listindex]));
            });
        }

        /// <summary>
        /// Each output page is opened through slot 17 and its child button. Yes is the answer to
        /// every confirmation before an output changes.
        /// </summary>
        [Fact]
        public void OutputsAreSetAndCleared()
        {
            MAGNEWFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Analog output fixed at 25 %, then released: the output read back is the one set.
                List<string> asked = Menu(factory, 17, DialogResult.Yes, (form, menu) =>
                {
                    Click(form, "btnChildMenu1");
                    MAGNEWForm page = (MAGNEWForm)Field(form, "action_");
                    // "btnOutput2" fixes the analog output, and the label shows the value read
                    // back afterward, 25.0 %. "btnOutput12" then releases it, so later tests find
                    // the output free.
                    Click(form, "btnOutput2");
                    Assert.Equal("25.0", page.screenControl.LabelList[13].Value.Trim());
                    Click(form, "btnOutput12");
                });
                // Text 30152 must be among the dialogs raised while the output is fixed and
                // released.
                Assert.Contains(Text("30152"), asked);
                // Pulse output fixed at 75 %.
                Menu(factory, 17, DialogResult.Yes, (form, menu) =>
                {
                    Click(form, "btnChildMenu2");
                    Click(form, "btnOutput4");
                    Assert.Equal("75.0", ((MAGNEWForm)Field(form, "action_")).screenControl.LabelList[13].Value.Trim());
                    Click(form, "btnOutput12");
                });
                // Status output DO 1 opened: its open button shows the state read back.
                Menu(factory, 17, DialogResult.Yes, (form, menu) =>
                {
                    Click(form, "btnChildMenu3");
                    MAGNEWForm page = (MAGNEWForm)Field(form, "action_");
                    // Bold on the third button marks the DO state: false before the press, true
                    // once "btnThreeCols3" has opened the output and the state has been read back.
                    Assert.False(page.screenControl.ButtonList[2].Bold);
                    Click(form, "btnThreeCols3");
                    Assert.True(page.screenControl.ButtonList[2].Bold);
                });
                // Excitation stopped.
                Menu(factory, 17, DialogResult.Yes, (form, menu) =>
                {
                    Click(form, "btnChildMenu4");
                    Click(form, "btnOutput2");
                    // After "btnOutput2" on the excitation page, label 22 must show the resource
                    // text 30190 for the stopped state.
                    Assert.Equal(Text("30190"), ((MAGNEWForm)Field(form, "action_")).screenControl.LabelList[22].Value);
                });
            });
        }

        /// <summary>
        /// These entries open in the program's own individual screen, not frmMAGNEWIndividual. The
        /// test drives the page objects directly: designDisplay, collectdata, then the write and
        /// read buttons by index.
        /// </summary>
        [Fact]
        public void TagMemoAndDEConfigurationWriteNewValuesThatReadBack()
        {
            MAGNEWFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // These entries open in the program's individual screen: the menu only names the page.
                Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeAllFunction);
                FunctionMenu menu = factory.getFunctionMenu();
                menu.designDisplay();
                // Button 0 of page 1 is the tag entry. The click only records the next page, which
                // is then fetched from the factory.
                menu.btnMenu_Click(0);
                SeparateSetting tag = factory.getSeparateSetting();
                Assert.IsType<MAGNEWTag>(tag);
                tag.designDisplay();
                Assert.True(tag.collectdata());
                Assert.Equal("FT-101", tag.getMidValue(1));
                tag.setMidValue(1, "FT-777");
                // cmdButton_Click(2) writes the tag and cmdButton_Click(1) reads it again, each
                // with its confirmations answered Yes.
                TestSupport.AnswerDialogs(() => tag.cmdButton_Click(2), DialogResult.Yes);
                // The cached id in the device database is cleared before the read, so "FT-777" can
                // only come from the transmitter.
                tag.ComStack.db.id = "";
                TestSupport.AnswerDialogs(() => tag.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal("FT-777", tag.getMidValue(1));

                // Page stays set on the same menu object, so the later clicks at indexes 6 and 5
                // also act on page 3, the slots 26 and 25.
                menu.Page = 3;
                menu.designDisplay();
                menu.btnMenu_Click(2);
                CorrectForm memo = factory.getCorrectForm();
                Assert.IsType<MAGNEWMemo>(memo);
                memo.designDisplay();
                Assert.True(memo.collectdata());
                Assert.Equal("LINE-A01", memo.textBox[4].Value);
                memo.textBox[4].Value = "LINE-B02";
                // On these correction pages btnCommand_Click(3) writes and btnCommand_Click(2)
                // reads. The text box is emptied between the two, so the readback proves the
                // write.
                TestSupport.AnswerDialogs(() => memo.btnCommand_Click(3), DialogResult.Yes);
                memo.textBox[4].Value = "";
                TestSupport.AnswerDialogs(() => memo.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal("LINE-B02", memo.textBox[4].Value);

                menu.btnMenu_Click(6);
                CorrectForm de = factory.getCorrectForm();
                Assert.IsType<MAGNEWDEConf>(de);
                de.designDisplay();
                Assert.True(de.collectdata());
                Assert.Equal(0, de.pullDown[5].Listindex);
                // Index 0 is what the device file holds. 2 is written, the control is set back to
                // 0, and the read must restore 2.
                de.pullDown[5].Listindex = 2;
                TestSupport.AnswerDialogs(() => de.btnCommand_Click(3), DialogResult.Yes);
                de.pullDown[5].Listindex = 0;
                TestSupport.AnswerDialogs(() => de.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(2, de.pullDown[5].Listindex);

                // DE/ANA switch and shipping information show what the transmitter holds.
                menu.btnMenu_Click(5);
                CorrectForm deAna = factory.getCorrectForm();
                Assert.IsType<MAGNEWDeAna>(deAna);
                deAna.designDisplay();
                Assert.True(deAna.collectdata());
                // Label 26 must equal resource text 10004, which is how the page shows the switch
                // setting read from the transmitter.
                Assert.Equal(Text("10004"), deAna.label[26].Caption);
                menu.Page = 2;
                menu.designDisplay();
                // Page 2, button 9 is slot 19, which opens the software version page.
                menu.btnMenu_Click(9);
                SeparateSetting version = factory.getSeparateSetting();
                Assert.IsType<MAGNEWSWVersion>(version);
                version.designDisplay();
                Assert.True(version.collectdata());
                // "6.2" must match the firmware in the device file. The firmware test below edits
                // that same "R 00 " line.
                Assert.Equal("6.2", version.getMidLabelCaption(0));
            });
        }

        /// <summary>
        /// Slot 13 already holds 110 and -10, so entering -20 puts the first value below the
        /// second. The page must refuse before any write.
        /// </summary>
        [Fact]
        public void AlarmRefusesAHighHighBelowTheLowLowAndWritesNothing()
        {
            MAGNEWFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                List<string> told = Menu(factory, 13, DialogResult.OK, (form, page) =>
                {
                    page.screenControl.TextBoxList[0].Value = "-20";
                    Click(form, "btnComThreeCols3");
                });
                // Message 30205 must appear and message 10078 must not. The test treats a missing
                // 10078 as proof that no write was made.
                Assert.Contains(Text("30205"), told);
                Assert.DoesNotContain(Text("10078"), told);
                // A fresh read still shows 110, so nothing reached the transmitter.
                Menu(factory, 13, DialogResult.OK, (form, page) => Assert.Equal("110", page.screenControl.TextBoxList[0].Value.Trim()));
            });
        }

        [Fact]
        public void StartStopsAtAFourWireTransmitterWithFirmwareBelowTheSupportedOne()
        {
            // Only Connect is used here, not Start, because the start goes through the home
            // screen's own button.
            TestSupport.Connect("MAGNEW");
            // Firmware 5.5 (sw_ver 55): the 4-wire model is supported from 6.0.
            string copy = Path.Combine(Path.GetTempPath(), "stub-MAGNEW55-" + Guid.NewGuid().ToString("N") + ".txt");
            // Only lines beginning with "R 00 " are changed, and in them one digit string is
            // replaced by another; every other line is copied as it is.
            File.WriteAllLines(copy, File.ReadAllLines(Environment.GetEnvironmentVariable("STUB_DEVICE")).Select(l => l.StartsWith("R 00 ") ? l.Replace("2020620000", "2020550000") : l));
            Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            TestSupport.OnUiThread(() =>
            {
                Form home = TestSupport.OpenHome();
                // The user dialog needs a name and OK before the start goes on. Every other
                // dialog, the firmware warning among them, is answered Yes.
                List<string> told = TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), d =>
                {
                    if (d.GetType().Name != "frmUser") return DialogResult.Yes;
                    ((TextBox)Field(d, "txtUser")).Text = "tester";
                    return DialogResult.OK;
                });
                // The warning text is resource 30307 with "6.0" put in place of its format
                // argument, so it names the lowest firmware the 4-wire model supports.
                Assert.Contains(string.Format(Text("30307"), "6.0"), told);
                // The home screen's monitor must not show the counter from the device file, which
                // shows the start stopped before reading values.
                Assert.NotEqual("0000012345", ((Label[])Field((Form)Field(home, "frm_"), "midLabel_"))[2].Text);
                // A new session is started so the next test does not inherit the stopped session's
                // attributes.
                Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
            });
        }

        /// <summary>
        /// "FT-1010001" has ten characters, two more than the limit. The write must show only
        /// message 10264 and leave the database's id as it was.
        /// </summary>
        [Fact]
        public void TagRefusesMoreThanEightCharactersAndWritesNothing()
        {
            MAGNEWFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeAllFunction);
                FunctionMenu menu = factory.getFunctionMenu();
                menu.designDisplay();
                menu.btnMenu_Click(0);
                SeparateSetting tag = factory.getSeparateSetting();
                tag.designDisplay();
                Assert.True(tag.collectdata());
                tag.setMidValue(1, "FT-1010001");
                Assert.Equal(new List<string> { Text("10264") }, TestSupport.AnswerDialogs(() => tag.cmdButton_Click(2), DialogResult.OK));
                // The id is compared with TrimEnd, since the field may hold trailing padding after
                // the six characters "FT-101".
                Assert.Equal("FT-101", tag.ComStack.db.id.TrimEnd());
            });
        }

        [Fact]
        public void SummaryPagesViewAndStatusShowTheTransmittersValues()
        {
            MAGNEWFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The summary's next pages: output characteristics of the analog, pulse and status outputs.
                SeparateSetting summary = factory.getSummary();
                summary.designDisplay();
                Assert.True(summary.collectdata());
                List<string> pages = new List<string>();
                // cmdButton_Click(3) on the summary opens frmMAGNEWIndividual on the summary's
                // next page. Each "btnComPicture2" moves on one page, so three captions are taken
                // from three pages in a row.
                OnIndividualScreen(() => summary.cmdButton_Click(3), DialogResult.OK, (form, page) =>
                {
                    pages.Add(page.screenControl.LabelList[1].Value);
                    Click(form, "btnComPicture2");
                    pages.Add(page.screenControl.LabelList[1].Value);
                    Click(form, "btnComPicture2");
                    pages.Add(page.screenControl.LabelList[0].Value);
                });
                // The first two captions give page numbers out of four. The third page builds its
                // caption from resource texts around the function read from the transmitter,
                // "URG2".
                Assert.Equal(new List<string> { "2/4", "3/4", Text("30039") + "URG2" + Text("10072") + Text("30045") }, pages);

                ViewForm view = factory.getViewForm();
                view.designDisplay();
                Assert.True(view.collectdata());
                Dictionary<string, string> rows = new Dictionary<string, string>();
                // Rows are keyed by title. If two rows share a title, the dictionary keeps the
                // later row's data.
                foreach (ViewForm.ViewList row in view.viewList)
                {
                    rows[row.Title] = row.Data;
                }
                Assert.Equal("FT-101", rows[Text("10084")]);
                Assert.Equal("100.00 m3/h", rows[Text("30030")]);
                // The key joins resource 30302 with resource 30304 trimmed, since the row's title
                // is built from both.
                Assert.Equal("N-12345-AB-001", rows[Text("30302") + Text("30304").Trim()]);

                StatusForm status = factory.getStatusForm();
                status.designDisplay();
                // The first element of the status array is the failure text read from the
                // transmitter.
                Assert.Equal("No failure", (string)status.getStatus()[0]);
            });
        }
            /// <summary>
            /// Goes through the real home screen. For each of the 27 all-functions slots it opens
            /// the menu anew, pages forward as needed, clicks the slot and records the type of page
            /// that opens.
            /// </summary>
            [Fact]
        public void StartAndTheMenuReachEveryPageOnTheIndividualScreen()
        {
            TestSupport.Connect("MAGNEW");
            TestSupport.OnUiThread(() =>
            {
                Form home = TestSupport.OpenHome();
                // The same start as in the firmware test, but with the full device file, so the
                // monitor must reach the counter.
                TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), d =>
                {
                    if (d.GetType().Name != "frmUser") return DialogResult.Yes;
                    ((TextBox)Field(d, "txtUser")).Text = "tester";
                    return DialogResult.OK;
                });
                Form screen = (Form)Field(home, "frm_");
                Assert.Equal("0000012345", ((Label[])Field(screen, "midLabel_"))[2].Text);
                // Each entry of the all-functions menu the 4-wire model offers opens its own page, on the screen
                // or in the plug-in's individual screen.
                HashSet<string> pages = new HashSet<string>();
                for (int n = 0; n < 27; n++)
                {
                    TestSupport.AnswerDialogs(() => Click(screen, "btnSetting"), DialogResult.Yes);
                    TestSupport.AnswerDialogs(() => Click(screen, "btnAll"), DialogResult.Yes);
                    // The second command button moves the menu one page on. Example: n = 13
                    // presses it once and then uses button 3.
                    for (int page = 0; page < n / 10; page++) TestSupport.AnswerDialogs(() => ((Button[])Field(screen, "commandButton2_"))[1].PerformClick(), DialogResult.Yes);
                    Button entry = ((Button[])Field(screen, "funcMenu_"))[n % 10];
                    // Disabled slots are skipped without recording anything, which is why fewer
                    // than 27 names can be collected.
                    if (!entry.Enabled) continue;
                    object opened = null;
                    TestSupport.AnswerDialogs(() => entry.PerformClick(), d =>
                    {
                        // Pages of the program's own individual screen replace the home screen's
                        // action_ and need no waiting. Only frmMAGNEWIndividual is polled until it
                        // has loaded, then closed.
                        if (!(d is frmMAGNEWIndividual)) return DialogResult.Yes;
                        Timer wait = new Timer();
                        wait.Interval = 50;
                        wait.Tick += delegate
                        {
                            if (Field(d, "action_") == null || (bool)Field(d, "InTransitionFlg_")) return;
                            wait.Stop();
                            wait.Dispose();
                            opened = Field(d, "action_");
                            d.DialogResult = DialogResult.Cancel;
                        };
                        wait.Start();
                        return DialogResult.None;
                    });
                    // The page name comes from the plug-in's screen when one opened, and otherwise
                    // from the home screen's current page. The HashSet drops repeats.
                    pages.Add((opened ?? Field(screen, "action_")).GetType().Name);
                }
                // Twenty-five distinct page names must be found over the enabled 4-wire slots, and
                // the DE configuration page must be one of them.
                Assert.Equal(25, pages.Count);
                Assert.Contains("MAGNEWDEConf", pages);
                // Home ends the session; the next test finds one as the home screen leaves it.
                TestSupport.AnswerDialogs(() => Click(screen, "btnHome"), DialogResult.Yes);
                // Home ends the session, so a new one is started for the tests that follow.
                Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
            });
        }
    }
}
