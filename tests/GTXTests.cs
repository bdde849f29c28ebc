/*
 * Tests of the GTX plug-in against the stub device file stubs/devices/GTX.txt, reached two ways.
 * The first group drives pages directly: Start connects, fills the shared session and checks the
 * first summary read. Menu then presses an all-functions button and returns the display it chose,
 * and each test fetches the matching page from the factory, lays it out and reads or writes
 * through its buttons. The second group goes through OpenIndividual, which gives each test a fresh
 * copy of the device file. It clicks the real home screen's Start and then works the individual
 * screen's controls by field name. Every test begins with Start or OpenIndividual because the
 * session, the port and the forms are shared process-wide.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.GTX;
using Selrinia.GTX.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SELRINIA;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The GTX plug-in (model key GTX: ut F, sw_ver DF) over the stand-in transmitter stubs/devices/GTX.txt.</summary>
    public class GTXTests
    {
        /// <summary>
        /// Fetched from the application context on each use, so the tests, the factory and the
        /// pages all see one shared session.
        /// </summary>
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>Start as the home screen does after loading the plug-in: product, session, first summary.</summary>
        private static GTXFactory Start()
        {
            // The cast throws InvalidCastException if the loaded plug-in's factory is not a
            // GTXFactory.
            GTXFactory factory = (GTXFactory)TestSupport.Connect("GTX");
            // The pages are Windows Forms objects, so everything that builds or reads them runs on
            // the UI thread.
            TestSupport.OnUiThread(() =>
            {
                factory.createProduct();
                // The session keys are set only after the product is created; they are the same
                // keys the home screen fills before its first page.
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_START_COM, true);
                Session.setAttribute(Constant.SESSION_USERNAME, "worker");
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
                // designDisplay must come before collectdata, which reads from the transmitter and
                // returns true when the read succeeds.
                SeparateSetting summary = factory.getSummary();
                summary.designDisplay();
                Assert.True(summary.collectdata());
                // Output 0.5, input 0.125, LRV 0.0 and span 0.5 of URL 1000 kPa.
                Assert.Equal("50.00", summary.getMidLabelCaption(0));
                // The input row is 0.125 × 1000 kPa = 125.0, compared to one decimal place; the
                // output row 0 shows 0.5 as the percentage "50.00".
                Assert.Equal(125.0, double.Parse(summary.getMidLabelCaption(1)), 1);
                // Row 3 is the URV, LRV + span = 0.0 + 0.5 × 1000 = 500.0 kPa; row 2 (the LRV) is
                // checked on the monitor test.
                Assert.Equal(500.0, double.Parse(summary.getMidLabelCaption(3)), 1);
            });
            return factory;
        }

        /// <summary>Opens the all-functions menu, presses button index on page (handing any dialog to answer), returns the display chosen.</summary>
        private static displayForms Menu(GTXFactory factory, int page, int index, System.Func<Form, DialogResult> answer)
        {
            // The menu type goes into the session before the menu is fetched and laid out, so the
            // menu is built for the all-functions list.
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeAllFunction);
            FunctionMenu menu = factory.getFunctionMenu();
            menu.Page = page;
            menu.designDisplay();
            // ButtonEnabled is indexed across all pages at ten buttons a page: page 3, index 0
            // checks entry 20, and page 2, index 9 checks entry 19.
            Assert.True(menu.ButtonEnabled[index + (page - 1) * 10]);
            // Any dialog raised by the click is handed to answer, so a question cannot block the
            // UI thread.
            TestSupport.AnswerDialogs(() => menu.btnMenu_Click(index), answer);
            // The click leaves its chosen display in the session, and callers compare it before
            // fetching the page.
            return (displayForms)Session.getAttribute(Constant.SESSION_DISPLAYFORM);
        }

        private static displayForms Menu(GTXFactory factory, int page, int index)
        {
            // With no answer given, every dialog the click raises is declined with Cancel.
            return Menu(factory, page, index, form => DialogResult.Cancel);
        }

        /// <summary>
        /// The page an individual screen (frmGTXIndividual, frmHistoryIndividual) showed, which it leaves in the
        /// session. Read after the screen closed: its Paint handler pumps messages while it opens, so a dialog
        /// answer can come before it has its page.
        /// </summary>
        private static FormBase Shown()
        {
            // Nothing is read from the screen itself; only the page left under SESSION_ACTION is
            // returned.
            return (FormBase)Session.getAttribute(Constant.SESSION_ACTION);
        }

        private static bool ReadAlarmConfiguration(FormBase page)
        {
            ulong status;
            page.ComStack.showProgress(1);
            // The cast is needed because read_alarm_configuration is declared on GTXCommunication;
            // the read fills page.ComStack.db, and the returned status is dropped.
            bool read = ((GTXCommunication)page.ComStack).read_alarm_configuration(true, 1, out status);
            page.ComStack.closeProgress();
            return read;
        }

        private static string Text(string id)
        {
            // Expected messages are looked up from the device resources by id, so the assertions
            // hold in whatever language the resources are in.
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        [Fact]
        public void StartReachesTheMonitorWithTheTransmittersValues()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Page 1, button 4 selects the monitor display (the enum member is spelled
                // dispalyMonitor).
                Assert.Equal(displayForms.dispalyMonitor, Menu(factory, 1, 4));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<GTXMonitor>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("50.00", page.getMidLabelCaption(0));
                Assert.Equal(125.0, double.Parse(page.getMidLabelCaption(1)), 1);
                // The monitor shows the same values as the summary; row 2, the LRV, is 0.0 kPa.
                Assert.Equal(0.0, double.Parse(page.getMidLabelCaption(2)), 1);
                Assert.Equal(500.0, double.Parse(page.getMidLabelCaption(3)), 1);
            });
        }

        [Fact]
        public void TagRejectsTooLongAndWritesANewOneThatReadsBack()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayTag, Menu(factory, 1, 0));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<GTXTAG>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                // The device file starts with tag "PT-201" in the value row 1.
                Assert.Equal("PT-201", page.getMidValue(1));

                // "PT-2010001" is ten characters and must be refused with message 10264 as the
                // only dialog, answered OK.
                page.setMidValue(1, "PT-2010001");
                List<string> refused = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10264") }, refused);

                // The six-character "PT-777" passes the check, and the write asks for confirmation
                // (message 10078), answered Yes.
                page.setMidValue(1, "PT-777");
                List<string> asked = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes);
                Assert.Contains(Text("10078"), asked);
                // Clearing the cached tag makes the read on button 1 refill it from the
                // transmitter, so the check cannot pass on the value just typed.
                page.ComStack.db.id = "";
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal("PT-777", page.getMidValue(1));
            });
        }

        [Fact]
        public void DampingWritesANewValueThatReadsBack()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayDamping, Menu(factory, 1, 3));
                CorrectForm page = factory.getCorrectForm();
                Assert.IsType<GTXDamping>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                // The pull-down index maps to a damping code: index 4 is code 0x0C, index 6 is
                // code 0x12.
                Assert.Equal(4, page.pullDown[8].Listindex);           // 0C: 1 s

                page.pullDown[8].Listindex = 6;                         // 12: 4 s
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                // The list is moved to 0 before the read on button 2, so index 6 afterwards can
                // only come from the transmitter.
                page.pullDown[8].Listindex = 0;
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(6, page.pullDown[8].Listindex);
                // The mask 0x7F leaves the top bit of conf_damp out of the comparison.
                Assert.Equal(0x12, page.ComStack.db.conf_damp & 0x7F);
            });
        }

        [Fact]
        public void OutputModeFixesTheOutputThatReadsBack()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayOutputMode, Menu(factory, 1, 5));
                TwoColumnsForm page = factory.getTwoColumnsForm();
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("50.00", page.label[1].Caption);
                // Menu button 2, confirmed with Yes, fixes the output, which the page then shows
                // as 25.00 % instead of 50.00 %.
                TestSupport.AnswerDialogs(() => page.btnMenu_Click(2), DialogResult.Yes);
                Assert.Equal("25.00", page.label[1].Caption);
                TestSupport.AnswerDialogs(() => page.btnMenu_Click(10), DialogResult.Yes);
            });
        }

        [Fact]
        public void AlarmContactRefusesAHighBelowTheLowAndWritesNewLimits()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // As the function menu does before it opens the individual screen.
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAlarmContactOutput);
                // The first-display flag is set as well; only then is the page fetched and laid
                // out.
                Session.setAttribute(GTXConstant.SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT1, true);
                GTXAlarmContactOutput page = factory.getAlarmContactOutput();
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal(3, page.screenControl.PullDownList[0].Listindex);
                // The limits are shown in percent: the stored 0.1 and 0.9 appear as 10 and 90.
                Assert.Equal(10.0, double.Parse(page.screenControl.TextBoxList[0].Value), 1);
                Assert.Equal(90.0, double.Parse(page.screenControl.TextBoxList[1].Value), 1);

                page.screenControl.TextBoxList[0].Value = "50";
                page.screenControl.TextBoxList[1].Value = "40";
                // A high limit of 40 below a low limit of 50 is refused with message 10437 alone,
                // answered OK.
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10437") }, refused);
                GTXDatabase db = (GTXDatabase)page.ComStack.db;
                // The alarm configuration is re-read from the transmitter; the low limit is still
                // 0.1 (10 %), so the refused entry wrote nothing.
                Assert.True(ReadAlarmConfiguration(page));
                Assert.Equal(0.1, db.alm_pvlo.FLP2Double(), 3);

                page.screenControl.TextBoxList[0].Value = "20";
                page.screenControl.TextBoxList[1].Value = "80";
                // Entries 20 and 80 are written after a Yes, and read back as the fractions 0.2
                // and 0.8.
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.True(ReadAlarmConfiguration(page));
                Assert.Equal(0.2, db.alm_pvlo.FLP2Double(), 3);
                Assert.Equal(0.8, db.alm_pvhi.FLP2Double(), 3);
            });
        }

        [Fact]
        public void AlarmContactTemperatureModeOffAndBackAsksBeforeLeaving()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAlarmContactOutput);
                Session.setAttribute(GTXConstant.SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT1, true);
                GTXAlarmContactOutput page = factory.getAlarmContactOutput();
                page.designDisplay();
                Assert.True(page.collectdata());
                GTXDatabase db = (GTXDatabase)page.ComStack.db;
                int off = 0, low = 0;
                // The list positions are found by code instead of being fixed: off is the last
                // entry with code 0, low the last with code 1, and either stays 0 if no entry has
                // that code.
                for (int i = 0; i < page.screenControl.PullDownList[1].ListItem.Length; i++)
                {
                    byte code = db.getComboCode(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, i);
                    if (code == 0) off = i;
                    if (code == 1) low = i;
                }
                // Store a low temperature alarm, then switch the mode off and back to it.
                page.screenControl.PullDownList[1].Listindex = low;
                // selectChange(1) is called by hand after each index change, as the list's change
                // event would, so the page applies the new mode.
                page.selectChange(1);
                page.screenControl.TextBoxList[2].Value = "-10";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                // After the write, the stored temperature alarm configuration is code 1, the low
                // alarm.
                Assert.Equal(1, db.alm_tcnf);
                // Switching off and back to low is not written; leaving then asks message 10165
                // once, and with the answer No, btnMenu_Click(0) returns 0.
                page.screenControl.PullDownList[1].Listindex = off;
                page.selectChange(1);
                page.screenControl.PullDownList[1].Listindex = low;
                page.selectChange(1);

                List<string> asked = TestSupport.AnswerDialogs(() => Assert.Equal(0, page.btnMenu_Click(0)), DialogResult.No);
                Assert.Equal(new List<string> { Text("10165") }, asked);
            });
        }

        [Fact]
        public void DEConfigurationOpensForAValueTypeItDoesNotList()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDEConf);
                CorrectForm page = factory.getCorrectForm();
                page.designDisplay();
                // The transmitter reports value type 3 (the low two bits of de_conf1).
                ulong status;
                page.ComStack.showProgress(1);
                // Value type 3 is written into the transmitter before collectdata, so the page
                // reads it; swapping the two calls would test the value already on the device.
                Assert.True(page.ComStack.write_de_conf(1, 0x03, out status));
                page.ComStack.closeProgress();
                Assert.True(page.collectdata());
                // Index -1 means the list has no entry selected, since its entries do not include
                // value type 3.
                Assert.Equal(-1, page.pullDown[5].Listindex);
            });
        }

        [Fact]
        public void MenuPagesOpenWithTheTransmittersValues()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayMemo, Menu(factory, 1, 9));
                CorrectForm memo = factory.getCorrectForm();
                memo.designDisplay();
                Assert.True(memo.collectdata());
                // The memo line in the device file is "LINE-B02", padded, hence the Trim.
                Assert.Equal("LINE-B02", memo.textBox[4].Value.Trim());

                Assert.Equal(displayForms.displaySWVersion, Menu(factory, 2, 5));
                SeparateSetting version = factory.getSeparateSetting();
                version.designDisplay();
                Assert.True(version.collectdata());
                // The software version row reads "2.1" from the device file.
                Assert.Equal("2.1", version.getMidLabelCaption(0));

                Assert.Equal(displayForms.displaySensorTemp, Menu(factory, 2, 6));
                SeparateSetting temp = factory.getSeparateSetting();
                temp.designDisplay();
                // The sensor temperature, status and view pages are only checked for a successful
                // read.
                Assert.True(temp.collectdata());

                StatusForm status = factory.getStatusForm();
                status.designDisplay();
                Assert.True(status.collectdata());

                ViewForm view = factory.getViewForm();
                view.designDisplay();
                Assert.True(view.collectdata());
            });
        }

        [Fact]
        public void IndividualAndHistoryScreensOpenTheirPagesFromTheMenu()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // These displays open an individual screen that returns only after it closes, so
                // Shown is read afterwards; page 3, button 0 is the response time screen, titled
                // with message 10398.
                Assert.Equal(displayForms.displayResponseTime, Menu(factory, 3, 0));
                Assert.IsType<GTXResponseTime>(Shown());
                Assert.Equal(Text("10398"), Shown().Title);

                Assert.Equal(displayForms.displayProtection, Menu(factory, 3, 2));
                Assert.IsType<GTXProtection>(Shown());

                // The chosen display is not compared here; page 2, button 9 opens the history
                // screen on its menu page, titled with message 10346.
                Menu(factory, 2, 9);
                Assert.IsType<GTXHistoryMenu>(Shown());
                Assert.Equal(Text("10346"), Shown().Title);
            });
        }

        /// <summary>Start on the home screen with a fresh copy of the transmitter (worker, both questions answered): the individual screen.</summary>
        private static Form OpenIndividual()
        {
            // A uniquely named temp copy means the values earlier tests wrote to a device file
            // never reach this one.
            string copy = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "stub-GTX-" + System.Guid.NewGuid().ToString("N") + ".txt");
            System.IO.File.Copy(System.IO.Path.Combine(TestSupport.Devices, "GTX.txt"), copy);
            // STUB_DEVICE is set before the port is reopened, so openPort loads this copy.
            System.Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            Form home = TestSupport.OpenHome();
            // The port the earlier tests used is closed; a new one loads the fresh copy, as the program's start opens it.
            SELRINIAFactory.closePort();
            SELRINIAFactory.openPort();
            // The user dialog is given the name "worker" and OK; every other question raised by
            // Start is answered Yes.
            TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), d =>
            {
                if (d.GetType().Name == "frmUser")
                {
                    ((TextBox)TestSupport.Field(d, "txtUser")).Text = "worker";
                    return DialogResult.OK;
                }
                return DialogResult.Yes;
            });
            // frm_ on the home screen holds the individual screen Start opened; the caller gets it
            // without a visibility check.
            return (Form)TestSupport.Field(home, "frm_");
        }

        /// <summary>
        /// Start on the home screen, then the monitor item of the all-functions menu on the
        /// real individual screen: the page shows the transmitter's values in its own pressure unit.
        /// </summary>
        [Fact]
        public void MonitorOpensOnTheIndividualScreenInTheTransmittersUnit()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = OpenIndividual();
                List<string> shown = TestSupport.MenuItem(individual, 4);
                // Opening the monitor item must raise no dialog.
                Assert.Empty(shown);
                SeparateSetting page = Assert.IsType<GTXMonitor>(TestSupport.Field(individual, "action_"));
                GTXDatabase db = (GTXDatabase)page.ComStack.db;
                // The unit shown beside row 1 must be the name that the actual-pressure-unit list
                // gives to the device's meter_realunit code.
                Assert.Equal(db.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.meter_realunit), ((ComboBox[])TestSupport.Field(individual, "rightCombo_"))[1].Text);
                Assert.Equal("50.00", ((Label[])TestSupport.Field(individual, "midLabel_"))[0].Text);
                Assert.Equal(500.0, double.Parse(((Label[])TestSupport.Field(individual, "midLabel_"))[3].Text), 1);
                TestSupport.Home(individual);
            });
        }

        /// <summary>
        /// Indicator page, wizard: the display unit, every further step to the summary, Send; the page reads the
        /// new indicator setting back.
        /// </summary>
        [Fact]
        public void IndicatorWizardWritesTheChoiceAndThePageReadsItBack()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = OpenIndividual();
                TestSupport.MenuItem(individual, 10);
                Label[] mid = (Label[])TestSupport.Field(individual, "midLabel_");
                // The first six value rows are copied as text before the wizard changes them.
                string[] before = mid.Take(6).Select(l => l.Text).ToArray();
                List<string> steps = new List<string>();
                TestSupport.Wizard(() => TestSupport.Click(individual, "btnRight7"), wizard =>
                {
                    // The wizard is stepped while Next is visible, recording each step's subtitle;
                    // the first step picks rdo1, later steps rdo2.
                    while (((Button)TestSupport.Field(wizard, "btnNext")).Visible)
                    {
                        steps.Add(((Label)TestSupport.Field(wizard, "lblSubtitle")).Text);
                        // The process variable first, then the second choice (engineering unit) on the display mode.
                        ((RadioButton)TestSupport.Field(wizard, steps.Count == 1 ? "rdo1" : "rdo2")).Checked = true;
                        TestSupport.Click(wizard, "btnNext");
                    }
                    TestSupport.Click(wizard, "btnSend");
                }, "-20", "180");
                // Exactly two steps are taken before Send, with subtitles 10242 then 10239.
                Assert.Equal(new[] { Text("10242"), Text("10239") }, steps);
                // The display mode (second row) is read back as chosen.
                Assert.Equal(Text("10208"), before[1]);
                Assert.Equal(Text("10254"), mid[1].Text);
                TestSupport.Home(individual);
            });
        }

        /// <summary>Start, Output page, wizard with conformal damping On (TestSupport.OutputWizardConformalOn).</summary>
        [Fact]
        public void OutputWizardSendsConformalOnAndThePageReadsItBack()
        {
            TestSupport.OnUiThread(() => TestSupport.OutputWizardConformalOn(OpenIndividual()));
        }

        /// <summary>
        /// Indicator page, wizard: Actual Pressure, the summary, Send; the page reads back Actual Pressure in the
        /// transmitter's pressure unit (kPa), and the Range page still shows its values in kPa.
        /// </summary>
        [Fact]
        public void IndicatorWizardActualPressureKeepsThePressureUnit()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = OpenIndividual();
                TestSupport.MenuItem(individual, 10);
                TestSupport.Wizard(() => TestSupport.Click(individual, "btnRight7"), wizard =>
                {
                    ((RadioButton)TestSupport.Field(wizard, "rdo2")).Checked = true;
                    TestSupport.Click(wizard, "btnNext");
                    TestSupport.Click(wizard, "btnSend");
                    // Send closes the wizard, so it is no longer visible when Send returns.
                    Assert.False(wizard.Visible);
                });
                Assert.Equal(Text("10461"), ((Label[])TestSupport.Field(individual, "midLabel_"))[2].Text);
                Assert.Equal("kPa", ((Label[])TestSupport.Field(individual, "rightLabel_"))[2].Text);
                // Menu item 2 opens the Range page; its URV (text row 1) is still 0.5 × 1000 =
                // 500.0 kPa in the kPa unit.
                TestSupport.MenuItem(individual, 2);
                Assert.Equal("kPa", ((ComboBox[])TestSupport.Field(individual, "rightCombo_"))[0].Text);
                Assert.Equal(500.0, double.Parse(((TextBox[])TestSupport.Field(individual, "midText_"))[1].Text), 1);
                TestSupport.Home(individual);
            });
        }

        /// <summary>
        /// The View page and its Show, which reads the remote seal's height (the summary leaves the remote seal
        /// off), then the all-functions menu's Remote Seal item.
        /// </summary>
        private static void RemoteSeal(Form individual)
        {
            // View asks a question answered Yes; its Show button (btnCommand31) raises a message
            // answered OK, and item 13 then opens the remote seal menu.
            TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnView"), DialogResult.Yes);
            TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnCommand31"), DialogResult.OK);
            TestSupport.MenuItem(individual, 13);
        }

        /// <summary>Start, View, Show, then the remote seal menu, Auto Range (TestSupport.AutoRange).</summary>
        [Fact]
        public void AutoRangeWritesTheNewRangeThatTheRangePageShows()
        {
            // RemoteSeal is passed to TestSupport.AutoRange as the step that reaches the remote
            // seal menu.
            TestSupport.OnUiThread(() => TestSupport.AutoRange(OpenIndividual(), RemoteSeal));
        }

        /// <summary>Start, View, Show, then the remote seal menu, Set Output Value (TestSupport.SetOutputValue).</summary>
        [Fact]
        public void SetOutputValueSetsTheOutputAndTheRangePageShowsIt()
        {
            TestSupport.OnUiThread(() => TestSupport.SetOutputValue(OpenIndividual(), RemoteSeal));
        }

        /// <summary>
        /// Start on the home screen, the monitor item on the real individual screen, then Help: the help box
        /// shows the monitor's text from bin/manual/gtx/manual_gtx_us.csv, its \n a line break.
        /// </summary>
        [Fact]
        public void HelpOnTheMonitorShowsTheMonitorsText()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = OpenIndividual();
                TestSupport.MenuItem(individual, 4);
                Assert.IsType<GTXMonitor>(TestSupport.Field(individual, "action_"));

                string help = null;
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnHelp"), d =>
                {
                    // The help box's text is captured when it shows, then the box is closed with
                    // OK.
                    help = ((TextBox)TestSupport.Field(d, "txtMsg")).Text;
                    return DialogResult.OK;
                });
                // The expected text holds "\r\n", the line break the text box shows for the file's
                // \n.
                Assert.Equal("Monitor: shows the output and input read from the transmitter, with LRV and URV.\r\n"
                    + "Auto Update reads them repeatedly until Stop; Back returns to the menu.", help);
                TestSupport.Home(individual);
            });
        }

        /// <summary>
        /// From Start, all functions, Set on the real individual screen: Write sends the unit chosen on the
        /// screen, Read (asked first, as the choice differs) shows the transmitter's unit again, Back returns
        /// to the menu.
        /// </summary>
        [Fact]
        public void SetWritesReadsAndGoesBackThroughItsCommandButtons()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = OpenIndividual();
                TestSupport.MenuItem(individual, 7);
                Assert.IsType<GTXSet>(TestSupport.Field(individual, "action_"));
                Button[] command = (Button[])TestSupport.Field(individual, "commandCorrectButton_");
                ComboBox unit = ((ComboBox[])TestSupport.Field(individual, "correctCombo_"))[1];
                // The next unit, wrapping to the start: with 3 units and index 2 selected, written
                // is (2 + 1) % 3 = 0.
                int written = (unit.SelectedIndex + 1) % unit.Items.Count;

                unit.SelectedIndex = written;
                // Write (command 2) asks message 10078 once, answered Yes, and sends the written
                // unit.
                Assert.Equal(new List<string> { Text("10078") }, TestSupport.AnswerDialogs(() => command[2].PerformClick(), DialogResult.Yes));
                // Another unit is chosen before Read (command 1); with two or more units it
                // differs from the written one, so Read first asks message 10341.
                unit.SelectedIndex = (written + 1) % unit.Items.Count;
                Assert.Equal(new List<string> { Text("10341") }, TestSupport.AnswerDialogs(() => command[1].PerformClick(), DialogResult.Yes));
                // The screen keeps the list's choice (README, open); the page's unit label shows what was read.
                Assert.Equal(unit.Items[written], ((Label[])TestSupport.Field(individual, "correctLabel_"))[8].Text);
                Assert.IsType<GTXSet>(TestSupport.Field(individual, "action_"));

                unit.SelectedIndex = written;
                // With the list back on the written unit, Back (command 0) raises no dialog and
                // returns to the function menu.
                Assert.Empty(TestSupport.AnswerDialogs(() => command[0].PerformClick(), DialogResult.Yes));
                Assert.IsAssignableFrom<FunctionMenu>(TestSupport.Field(individual, "action_"));
                TestSupport.Home(individual);
            });
        }
    }
}
