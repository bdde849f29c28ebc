/*
 * Exercises the ALTJ plug-in in two ways. Start loads it through TestSupport.Connect and fills the
 * session so that factory pages can be built and driven directly. StartIndividual goes through the
 * home screen's Start button to the individual screen and works it by clicking its controls. Page
 * tests follow one order: designDisplay, then collectdata to read the device, then button
 * handlers, with confirmations answered Yes and messages OK. Writes are proven by clearing the
 * database value and reading it back, controls are reached by reflection on private fields, and
 * every individual-screen test ends in Leave so the next one starts on a new session.
 */
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Selrinia.ALTJ;
using Selrinia.ALTJ.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The ALTJ plug-in (model key 2) over the stand-in transmitter stubs/devices/ALTJ.txt.</summary>
    public class ALTJTests
    {
        /// <summary>
        /// Fetched from the application context on every access rather than stored, so after Leave
        /// calls startSession the tests see whatever session the context then holds.
        /// </summary>
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>Start as the home screen does after loading the plug-in: unit check, product, session.</summary>
        private static ALTJFactory Start()
        {
            // The cast throws if Connect hands back a factory of another type; Connect is called
            // outside OnUiThread, while everything below that touches forms or the session is run
            // through OnUiThread.
            ALTJFactory factory = (ALTJFactory)TestSupport.Connect("ALTJ");
            TestSupport.OnUiThread(() =>
            {
                // This model needs no unit chosen before the product is created, so the unit step
                // is asserted absent rather than answered.
                Assert.False(factory.getChooseUint().HasChooseUnit());
                // createProduct comes before the session entries; SESSION_MENU_PAGE is set to null
                // last so that a value left in it by an earlier test in the same session does not
                // carry over.
                factory.createProduct();
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
            });
            return factory;
        }

        /// <summary>
        /// Opens the all-functions menu from the device screen, presses button index on page, and returns
        /// the display chosen.
        /// </summary>
        private static displayForms Menu(ALTJFactory factory, int page, int index)
        {
            // button_Click must return true and record nextFunctionMenu as the next display;
            // checking both makes a failure point at the device screen rather than at the later
            // menu press.
            Assert.True(factory.getDeviceForm().button_Click((int)FuncMenuType.typeAllFunction));
            Assert.Equal(NextDisplayForm.nextFunctionMenu, Session.getAttribute(Constant.SESSION_NEXT_DISPLAY));
            FunctionMenu menu = factory.getFunctionMenu();
            // Page must be set before designDisplay so the buttons laid out belong to that page;
            // index counts within the page, as the tests use 0 to 9.
            menu.Page = page;
            menu.designDisplay();
            menu.btnMenu_Click(index);
            // btnMenu_Click leaves the chosen display in SESSION_DISPLAYFORM; if nothing was
            // stored there, unboxing null to the enum throws.
            return (displayForms)Session.getAttribute(Constant.SESSION_DISPLAYFORM);
        }

        /// <summary>
        /// Start as a user does (worker "altj", both questions Yes) with the stand-in on a fresh copy of the data
        /// file, up to the monitor page of the individual screen.
        /// </summary>
        private static Form StartIndividual()
        {
            // Each run gets its own GUID-named copy in the temp folder, so writes the tests make
            // never reach the shared ALTJ.txt that later runs copy again.
            string copy = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "stub-ALTJ-" + System.Guid.NewGuid().ToString("N") + ".txt");
            System.IO.File.Copy(System.IO.Path.Combine(TestSupport.Devices, "ALTJ.txt"), copy);
            // STUB_DEVICE is process-wide: it stays pointed at this copy until the next
            // StartIndividual, or the diagnosis test, replaces it.
            System.Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            Form home = TestSupport.OpenHome();
            // Every dialog Start raises passes through the handler: frmUser, matched by type name,
            // gets the worker name and OK, and each other one, the two questions included, is
            // answered Yes.
            TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), d =>
            {
                if (d.GetType().Name == "frmUser")
                {
                    Get<TextBox>(d, "txtUser").Text = "altj";
                    return DialogResult.OK;
                }
                return DialogResult.Yes;
            });
            // Start leaves the individual screen in the home form's private frm_ field.
            return Get<Form>(home, "frm_");
        }

        /// <summary>Home ends the session, as the program does; later tests start from a new one.</summary>
        private static void Leave(Form individual)
        {
            // Home asks once before leaving, answered Yes; startSession then begins a new session
            // so attributes set here do not leak into the next test.
            TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnHome"), DialogResult.Yes);
            Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
        }

        /// <summary>The view page's list as the screen draws it: "title=data" a line.</summary>
        private static List<string> ViewRows(Form individual)
        {
            // The list view is read only through reflection on its Items, SubItems and Text
            // properties, so the helper needs nothing but those names; both collections are cast
            // to ArrayList, and the cast throws if they are of another type.
            object list = Get<object>(individual, "lvView");
            List<string> rows = new List<string>();
            foreach (object item in (System.Collections.ArrayList)list.GetType().GetProperty("Items").GetValue(list))
            {
                // SubItems[0] holds the data column and the item's own Text holds the title, so a
                // row titled Text("10082") with data altj comes out as that title, an equals sign,
                // then altj.
                object data = ((System.Collections.ArrayList)item.GetType().GetProperty("SubItems").GetValue(item))[0];
                rows.Add(item.GetType().GetProperty("Text").GetValue(item) + "=" + data.GetType().GetProperty("Text").GetValue(data));
            }
            return rows;
        }

        /// <summary>Diagnosis on the individual screen: the lines of the status dialog (frmStatus).</summary>
        private static List<string> StatusLines(Form individual)
        {
            // The lines are copied from listBox1 inside the handler, while frmStatus is still
            // open, and only then is it answered OK; the list stays empty if no dialog opens.
            List<string> lines = new List<string>();
            TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSindan"), d =>
            {
                lines.AddRange(Get<ListBox>(d, "listBox1").Items.Cast<string>());
                return DialogResult.OK;
            });
            return lines;
        }

        /// <summary>
        /// Ids resolve through the device resource manager held in the application context;
        /// ResourceManager.GetString returns null for an unknown id, so such an id turns a text
        /// check into a comparison with null.
        /// </summary>
        private static string Text(string id)
        {
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        /// <summary>
        /// Finds an instance field of the given name whatever its access; a wrong name makes
        /// GetField return null and the call throw NullReferenceException, and a field of another
        /// type makes the cast throw.
        /// </summary>
        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartShowsTheMonitorAndEveryMenuEntryOpensItsPageOnTheIndividualScreen()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = StartIndividual();
                // Output 0.5 and input 0.125 of URL 400 inH20 (unit list's first unit).
                Assert.IsType<ALTJMonitor>(Get<FormBase>(individual, "action_"));
                Assert.Equal(Text("10063"), Get<Label>(individual, "lblText").Text);
                Assert.Equal("50.00", Get<Label>(individual, "lblMid1").Text);
                Assert.Equal("LT-101", Get<Label>(individual, "lblTag").Text);

                // All functions: thirteen entries over two pages, each opening its own page.
                string[] ids = { "10054", "10055", "10058", "10063", "10066", "10138", "10064", "10065", "10062", "10060", "10068", "10069", "10073" };
                // Each entry is reached afresh because pressing one leaves the menu: Setting, All,
                // and for k of 10 or more the next-page button, then the (k % 10)th visible
                // button. So k = 12 picks the third visible button on page two and expects
                // ids[12].
                for (int k = 0; k < ids.Length; k++)
                {
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSetting"), DialogResult.Yes);
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnAll"), DialogResult.Yes);
                    if (k >= 10)
                    {
                        TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnCommand23"), DialogResult.Yes);
                    }
                    // Where keeps only visible buttons, so ElementAt counts past hidden slots
                    // instead of landing on one.
                    Button entry = Get<Button[]>(individual, "funcMenu_").Where(b => b.Visible).ElementAt(k % 10);
                    Assert.Equal(Text(ids[k]), entry.Text);
                    TestSupport.AnswerDialogs(() => entry.PerformClick(), DialogResult.Yes);
                    // The screen title after the press must equal the button's caption, which ties
                    // each entry to the page it opens.
                    Assert.Equal(Text(ids[k]), Get<Label>(individual, "lblText").Text);
                }
                Leave(individual);
            });
        }

        [Fact]
        public void ViewShowsTheTransmittersValues()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = StartIndividual();
                // btnView switches the screen's action page to ALTJView, which is checked before
                // its rows are read.
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnView"), DialogResult.Yes);
                Assert.IsType<ALTJView>(Get<FormBase>(individual, "action_"));
                List<string> rows = ViewRows(individual);
                // Contains finds each title=data row wherever it stands, so neither the list's
                // order nor any extra rows matter.
                Assert.Contains(Text("10082") + "=altj", rows);
                Assert.Contains(Text("10084") + "=LT-101", rows);
                Assert.Contains(Text("10010") + "=24.91 kPa", rows);
                Assert.Contains(Text("10058") + "=0 s", rows);
                Assert.Contains(Text("10008") + "=50.00 %", rows);
                Assert.Contains(Text("10085") + "=No failure", rows);
                Leave(individual);
            });
        }

        [Fact]
        public void ViewKeepsTheLoadedFileWhenAnotherIsRefused()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = StartIndividual();
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnView"), DialogResult.Yes);
                // The header and model lines come from the program's own resource manager under
                // APPLICATION_SELRINIA_RESMNG, not the device one that Text uses.
                ResourceManager sel = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
                // The model line joins resource 00096 and the session's device attribute with a
                // comma, and is written as the second line of both files.
                string model = sel.GetString("00096") + "," + Session.getAttribute(Constant.SESSION_DEVICE);
                string id = System.Guid.NewGuid().ToString("N");
                // A path rooted at the current drive; CreateDirectory does nothing when the
                // directory already exists.
                string dir = @"\My Documents\CPadViewAltj\";
                System.IO.Directory.CreateDirectory(dir);
                // A saved view, then a file without the header line, which the load refuses.
                System.IO.File.WriteAllLines(dir + "good-" + id + ".txt", new[] { sel.GetString("00094"), model, Text("10084") + ",LT-OLD" });
                System.IO.File.WriteAllLines(dir + "bad-" + id + ".txt", new[] { "Notes", model, Text("10084") + ",LT-BAD" });
                try
                {
                    // STUB_PICK_FILE names the file the load picks; btnCommand32 loads the good
                    // file first, then the bad one, whose refusal is answered OK.
                    System.Environment.SetEnvironmentVariable("STUB_PICK_FILE", "good-" + id + ".txt");
                    TestSupport.Click(individual, "btnCommand32");
                    System.Environment.SetEnvironmentVariable("STUB_PICK_FILE", "bad-" + id + ".txt");
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnCommand32"), DialogResult.OK);
                    // Back to the transmitter's values and again to the loaded file: its column shows the first file.
                    TestSupport.Click(individual, "btnCommand34");
                    TestSupport.Click(individual, "btnCommand34");
                    ViewForm view = Get<ViewForm>(individual, "action_");
                    // The tag row must still carry LT-OLD from the first file; had the refused
                    // load replaced the data, the row would not match.
                    Assert.Contains(view.viewList.Cast<ViewForm.ViewList>(), v => v.Title == Text("10084") && v.Data == "LT-OLD");
                }
                finally
                {
                    // The finally clears the variable and deletes both files even when an
                    // assertion fails, so no pick is forced on later tests and the directory keeps
                    // no files from this run.
                    System.Environment.SetEnvironmentVariable("STUB_PICK_FILE", null);
                    System.IO.File.Delete(dir + "good-" + id + ".txt");
                    System.IO.File.Delete(dir + "bad-" + id + ".txt");
                }
                Leave(individual);
            });
        }

        [Fact]
        public void DiagnosisShowsNoFailureAndTheFaultTheTransmitterReports()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = StartIndividual();
                // Read once with the copied data: a single line, No failure.
                Assert.Equal(new List<string> { "No failure" }, StatusLines(individual));

                // The transmitter now reports a sensor failure (status byte 1, bit 0).
                string fault = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "stub-ALTJ-" + System.Guid.NewGuid().ToString("N") + ".txt");
                // The current device file is copied into a second temp file with one line altered,
                // and STUB_DEVICE is moved to it; if that line is not present, Replace changes
                // nothing and the next check fails.
                System.IO.File.WriteAllText(fault, System.IO.File.ReadAllText(System.Environment.GetEnvironmentVariable("STUB_DEVICE")).Replace("R 60 0000000000", "R 60 0001000000"));
                System.Environment.SetEnvironmentVariable("STUB_DEVICE", fault);
                // The same dialog, opened again, must now list the critical failure with its
                // indented sensor-failure line under it.
                Assert.Equal(new List<string> { "Critical failure", "  Sensor failure" }, StatusLines(individual));
                Leave(individual);
            });
        }

        [Fact]
        public void AdjustmentAndCalibrationShowTheirFirstValueBesideItsTitleClearOfTheButtons()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = StartIndividual();
                // Each row holds the menu caption id, the title id of the first value, and that
                // value's expected text with the leading space the screen draws.
                string[,] pages = { { "10064", "10006", " 0.0000 kPa" }, { "10065", "10009", " 12.454 kPa" } };
                for (int k = 0; k < 2; k++)
                {
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSetting"), DialogResult.Yes);
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnAll"), DialogResult.Yes);
                    // Single throws unless exactly one visible menu button carries the caption, so
                    // a duplicate or missing entry fails here.
                    Button entry = Get<Button[]>(individual, "funcMenu_").Single(b => b.Visible && b.Text == Text(pages[k, 0]));
                    TestSupport.AnswerDialogs(() => entry.PerformClick(), DialogResult.Yes);

                    Label[] labels = Get<Label[]>(individual, "correctLabel_");
                    Label title = labels.Single(l => l.Visible && l.Text == Text(pages[k, 1]));
                    // The value is the other visible label on the title's row, found by an equal
                    // Top.
                    Label value = labels.Single(l => l.Visible && l != title && l.Top == title.Top);
                    Assert.Equal(pages[k, 2], value.Text);
                    // No visible button of the page may overlap the bounds of either label.
                    Assert.DoesNotContain(Get<Button[]>(individual, "correctButton_"), b => b.Visible && (b.Bounds.IntersectsWith(title.Bounds) || b.Bounds.IntersectsWith(value.Bounds)));
                }
                Leave(individual);
            });
        }

        [Fact]
        public void TagRefusesNineCharactersAndWritesANewTagThatReadsBack()
        {
            // Start runs outside the UI thread; all page work then happens inside one OnUiThread
            // call.
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Entry 0 of page one must choose the tag display.
                Assert.Equal(displayForms.displayTag, Menu(factory, 1, 0));
                SeparateSetting page = factory.getSeparateSetting();
                page.designDisplay();
                Assert.True(page.collectdata());
                // collectdata reads the device, so the middle field shows the tag from the data
                // file.
                Assert.Equal("LT-101", page.getMidValue(1));

                // Nine characters are refused: the write button (2) shows only message 10264,
                // answered OK.
                page.setMidValue(1, "LT1234567");
                Assert.Equal(new List<string> { Text("10264") }, TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK));
                // A lower-case tag is accepted after one confirmation; the read that follows shows
                // LT-202, so it is upper-cased on the way.
                page.setMidValue(1, "lt-202");
                Assert.Equal(new List<string> { Text("10078") }, TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes));
                // Clearing db.id before Enter (1) makes the shown tag come from the device read
                // rather than from the value already in memory.
                page.ComStack.db.id = "";
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal("LT-202", page.getMidValue(1));
                // Non-Vol saves it: the transmitter answers that the write is done.
                ResourceManager app = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
                // Only membership is checked, since the confirmation shows before the completion
                // message.
                Assert.Contains(app.GetString("00213"), TestSupport.AnswerDialogs(() => page.cmdButton_Click(3), DialogResult.Yes));
            });
        }

        [Fact]
        public void DampingWritesTheChosenTimeThatReadsBack()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayDamping, Menu(factory, 1, 2));
                CorrectForm page = factory.getCorrectForm();
                page.designDisplay();
                Assert.True(page.collectdata());
                // pullDown[8] is the damping choice; index 0 after the read matches the 0 s shown
                // on the view page.
                Assert.Equal(0, page.pullDown[8].Listindex);

                // Index 5 is written with button 3, the list is set back to 0 by hand, and the
                // read button 2 must restore 5, whose list item is 2.
                page.pullDown[8].Listindex = 5;
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                page.pullDown[8].Listindex = 0;
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(5, page.pullDown[8].Listindex);
                Assert.Equal("2", page.pullDown[8].ListItem[5]);
            });
        }

        [Fact]
        public void OutputModeFixesTheOutputThatReadsBack()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayOutputMode, Menu(factory, 1, 4));
                TwoColumnsForm page = factory.getTwoColumnsForm();
                page.designDisplay();
                Assert.True(page.collectdata());
                // label[1] shows the output read from the device, 50.00.
                Assert.Equal("50.00", page.label[1].Caption);

                // Declined: nothing is sent.
                TestSupport.AnswerDialogs(() => page.btnMenu_Click(2), DialogResult.No);
                Assert.Equal("50.00", page.label[1].Caption);
                TestSupport.AnswerDialogs(() => page.btnMenu_Click(2), DialogResult.Yes);
                Assert.Equal("25.00", page.label[1].Caption);
                // Button 10 is pressed with every dialog answered Yes; nothing is asserted about
                // its result.
                TestSupport.AnswerDialogs(() => page.btnMenu_Click(10), DialogResult.Yes);
            });
        }

        [Fact]
        public void AdjustmentAndCalibrationSendTheirCommandsAndShowTheValues()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Adjustment is entry 6 of page one; label[12] carries the title of its first
                // value.
                Assert.Equal(displayForms.displayAdjustment, Menu(factory, 1, 6));
                CorrectForm adjust = factory.getCorrectForm();
                adjust.designDisplay();
                Assert.True(adjust.collectdata());
                Assert.Equal(Text("10006"), adjust.label[12].Caption);
                // Buttons 1 and 2 each raise exactly one confirmation, resource 10078, answered
                // Yes.
                Assert.Equal(new List<string> { Text("10078") }, TestSupport.AnswerDialogs(() => adjust.btnMenu_Click(1), DialogResult.Yes));
                Assert.Equal(new List<string> { Text("10078") }, TestSupport.AnswerDialogs(() => adjust.btnMenu_Click(2), DialogResult.Yes));

                Assert.Equal(displayForms.displayCalibration, Menu(factory, 1, 7));
                CorrectForm calib = factory.getCorrectForm();
                calib.designDisplay();
                Assert.True(calib.collectdata());
                Assert.Equal(Text("10009"), calib.label[13].Caption);
                // The lambda captures i, but AnswerDialogs runs it before the loop moves on, so
                // the calls press buttons 1, 2 and 3 in turn.
                for (int i = 1; i <= 3; i++)
                {
                    Assert.Equal(new List<string> { Text("10078") }, TestSupport.AnswerDialogs(() => calib.btnMenu_Click(i), DialogResult.Yes));
                }
            });
        }

        [Fact]
        public void FailSafePromNoAndVersionShowTheBasicDatabase()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The display Menu returns is not checked here; only the page the factory then
                // builds is.
                Menu(factory, 1, 9);
                SeparateSetting failSafe = factory.getSeparateSetting();
                failSafe.designDisplay();
                Assert.True(failSafe.collectdata());
                Assert.Equal(Text("10261"), failSafe.getMidLabelCaption(0));

                // Entry 1 of page two is the version page; entry 0, below, is the PROM number.
                Menu(factory, 2, 1);
                SeparateSetting version = factory.getSeparateSetting();
                version.designDisplay();
                Assert.True(version.collectdata());
                Assert.Equal("1.02", version.getMidLabelCaption(0));

                Menu(factory, 2, 0);
                CorrectForm prom = factory.getCorrectForm();
                prom.designDisplay();
                Assert.True(prom.collectdata());
                // mx 00, serial 123456 (date 56, number 34, year-month 12), type 0 and 0.
                Assert.Equal("0056341200", prom.label[17].Caption);
            });
        }

        [Fact]
        public void CurrentCalibrationFixesTheOutputStepsTheZeroAndClearsOnLeaving()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // 4–20 mA calibration is entry 5 of page one.
                Assert.Equal(displayForms.display4_20mACalib, Menu(factory, 1, 5));
                CorrectForm page = factory.getCorrectForm();
                page.designDisplay();
                // Button 1, answered OK, puts the page in its calibration state: the first top
                // button hides and label[9] shows resource 10139.
                TestSupport.AnswerDialogs(() => page.btnMenu_Click(1), DialogResult.OK);
                Assert.False(page.topButton[0].Visible);
                Assert.Equal(Text("10139"), page.label[9].Caption);
                TestSupport.AnswerDialogs(() => page.btnMenu_Click(5), DialogResult.OK);
                // Leaving with command 1 must return 1 and show one message, 10340, answered OK;
                // the Assert sits inside the action so the return is checked while dialogs are
                // being answered.
                Assert.Equal(new List<string> { Text("10340") }, TestSupport.AnswerDialogs(() => Assert.Equal(1, page.btnCommand_Click(1)), DialogResult.OK));
            });
        }

        [Fact]
        public void MenuOpensSensorTempWithTheTransmittersTemperature()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displaySensorTemp, Menu(factory, 2, 2));
                SeparateSetting page = factory.getSeparateSetting();
                // The factory builds ALTJSensorTemp for this display, which is checked before the
                // page is used as a SeparateSetting.
                Assert.IsType<ALTJSensorTemp>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                // The first middle label shows the temperature read from the device, with one
                // decimal: 25.0.
                Assert.Equal("25.0", page.getMidLabelCaption(0));
            });
        }

        [Fact]
        public void RangeWritesNewValuesThatReadBackChanged()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayRange, Menu(factory, 1, 1));
                // The cast throws if the factory built another SeparateSetting for the range
                // display.
                ALTJRange page = (ALTJRange)factory.getSeparateSetting();
                page.designDisplay();
                Assert.True(page.collectdata());
                // New LRV 10 kPa and URV 50 kPa as typed on the screen, then Input Check sends them.
                page.Work1 = 10.0;
                page.Work2 = 50.0;
                List<string> asked = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes);
                // Contains is used because the write may show other dialogs beside the
                // confirmation.
                Assert.Contains(Text("10078"), asked);

                // Read again from the transmitter (Enter) into a cleared range.
                page.ComStack.db.lrv = new Selrinia.Comm.Datalink.SFNComm.FLP();
                page.ComStack.db.span = new Selrinia.Comm.Datalink.SFNComm.FLP();
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                ALTJDatabase db = (ALTJDatabase)page.ComStack.db;
                // Both are read in the database's current unit and compared to one decimal place:
                // 10 and 50.
                Assert.Equal(10.0, db.getLRVDouble(db.Unit), 1);
                Assert.Equal(50.0, db.getURVDouble(db.Unit), 1);
            });
        }

        [Fact]
        public void RangeShowsTheOutputItsIOButtonReadsClearOfTheButton()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = StartIndividual();
                // Screen menu item 1 opens the range page, checked by its title 10032.
                TestSupport.MenuItem(individual, 1);
                Assert.Equal(Text("10032"), Get<Label>(individual, "lblText").Text);
                // btnRight6 reads the output into lblMid6, and the button must stay visible and
                // clear of that label.
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnRight6"), DialogResult.Yes);
                Label output = Get<Label>(individual, "lblMid6");
                Button button = Get<Button>(individual, "btnRight6");
                Assert.Equal("50.00", output.Text);
                Assert.True(button.Visible && !button.Bounds.IntersectsWith(output.Bounds));
                Leave(individual);
            });
        }

        [Fact]
        public void RangeWizardRejectsAnEmptyRangeAndWritesTheCalculatedOne()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Menu(factory, 1, 1);
                ALTJRange range = (ALTJRange)factory.getSeparateSetting();
                range.designDisplay();
                range.collectdata();
                // The range page's wizard button asks frmIndividual for the wizard (2).
                Assert.Equal(2, range.rightButton_Click(4));
                // frmIndividual shows it as a dialog; Cancel takes the range page back to the device's values.
                frmALTJWizard form = new frmALTJWizard(range);
                TestSupport.AnswerDialogs(() => form.ShowDialog(), DialogResult.Cancel);
                Assert.Contains(form.Controls.Cast<Control>(), c => c.Text == Text("40003"));
                range.setLocalDataCalcel();
                form.Dispose();

                ALTJWizardController wizard = (ALTJWizardController)factory.getAltjWizard();
                wizard.designDisplay();
                // Nothing calculated yet: the send is refused with its message and nothing is written.
                List<string> refused = TestSupport.AnswerDialogs(() => Assert.Equal(1, wizard.btnSend_Click()), DialogResult.OK);
                Assert.Equal(new List<string> { Text("40010") }, refused);

                // 0 m and 5.08 m of liquid with gravity 1: 0 and 200 inH20, i.e. LRV 0 and span 0.5 of URL 400.
                wizard.MidtextValule1 = "0";
                wizard.MidtextValule2 = "5.08";
                wizard.MidtextValule3 = "1";
                wizard.btnCalculation_Click();
                // Worked: 5.08 m of liquid at gravity 1 is 200 inH2O, and 200 × 0.249089 kPa per
                // inH2O is about 49.82 kPa, checked as 49.8 to one decimal.
                Assert.Equal(49.8, double.Parse(wizard.MidLabelCaption2), 1);
                // With a result present, the send returns 0 after its confirmation, answered Yes.
                TestSupport.AnswerDialogs(() => Assert.Equal(0, wizard.btnSend_Click()), DialogResult.Yes);

                // The span is blanked, then Enter on the range page reads it again: 200 of URL 400
                // gives 0.5, compared to three decimals.
                range.ComStack.db.span = new Selrinia.Comm.Datalink.SFNComm.FLP();
                TestSupport.AnswerDialogs(() => range.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal(0.5, range.ComStack.db.span.FLP2Double(), 3);
            });
        }

        [Fact]
        public void MemoShowsTheTransmittersMemoRejectsTooLongAndWritesANewOne()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayMemo, Menu(factory, 1, 8));
                CorrectForm page = factory.getCorrectForm();
                page.designDisplay();
                Assert.True(page.collectdata());
                // Memo boxes 4 and 5 show the scratch-pad text read from the device.
                Assert.Equal("TANK-A01", page.textBox[4].Value);
                Assert.Equal("LEVEL", page.textBox[5].Value);

                // 17 characters do not fit the two scratch pads: message, nothing written.
                page.textBox[4].Value = "ABCDEFGHIJKLMNOPQ";
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10256") + "(" + Text("10011") + ")" }, refused);

                page.textBox[4].Value = "PUMP 7";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                // Read again from the transmitter (the read button).
                page.textBox[4].Value = "";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal("PUMP 7", page.textBox[4].Value);
                Assert.Equal("LEVEL", page.textBox[5].Value);
            });
        }
    }
}
