using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.GTX;
using Selrinia.GTX.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The GTX plug-in (model key GTX: ut F, sw_ver DF) over the stand-in transmitter stubs/devices/GTX.txt.</summary>
    public class GTXTests
    {
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>Start as the home screen does after loading the plug-in: product, session, first summary.</summary>
        private static GTXFactory Start()
        {
            GTXFactory factory = (GTXFactory)TestSupport.Connect("GTX");
            TestSupport.OnUiThread(() =>
            {
                factory.createProduct();
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_START_COM, true);
                Session.setAttribute(Constant.SESSION_USERNAME, "worker");
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
                SeparateSetting summary = factory.getSummary();
                summary.designDisplay();
                Assert.True(summary.collectdata());
                // Output 0.5, input 0.125, LRV 0.0 and span 0.5 of URL 1000 kPa.
                Assert.Equal("50.00", summary.getMidLabelCaption(0));
                Assert.Equal(125.0, double.Parse(summary.getMidLabelCaption(1)), 1);
                Assert.Equal(500.0, double.Parse(summary.getMidLabelCaption(3)), 1);
            });
            return factory;
        }

        /// <summary>Opens the all-functions menu, presses button index on page (handing any dialog to answer), returns the display chosen.</summary>
        private static displayForms Menu(GTXFactory factory, int page, int index, System.Func<Form, DialogResult> answer)
        {
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeAllFunction);
            FunctionMenu menu = factory.getFunctionMenu();
            menu.Page = page;
            menu.designDisplay();
            Assert.True(menu.ButtonEnabled[index + (page - 1) * 10]);
            TestSupport.AnswerDialogs(() => menu.btnMenu_Click(index), answer);
            return (displayForms)Session.getAttribute(Constant.SESSION_DISPLAYFORM);
        }

        private static displayForms Menu(GTXFactory factory, int page, int index)
        {
            return Menu(factory, page, index, form => DialogResult.Cancel);
        }

        /// <summary>
        /// The page an individual screen (frmGTXIndividual, frmHistoryIndividual) showed, which it leaves in the
        /// session. Read after the screen closed: its Paint handler pumps messages while it opens, so a dialog
        /// answer can come before it has its page.
        /// </summary>
        private static FormBase Shown()
        {
            return (FormBase)Session.getAttribute(Constant.SESSION_ACTION);
        }

        private static bool ReadAlarmConfiguration(FormBase page)
        {
            ulong status;
            page.ComStack.showProgress(1);
            bool read = ((GTXCommunication)page.ComStack).read_alarm_configuration(true, 1, out status);
            page.ComStack.closeProgress();
            return read;
        }

        private static string Text(string id)
        {
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        [Fact]
        public void StartReachesTheMonitorWithTheTransmittersValues()
        {
            GTXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.dispalyMonitor, Menu(factory, 1, 4));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<GTXMonitor>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("50.00", page.getMidLabelCaption(0));
                Assert.Equal(125.0, double.Parse(page.getMidLabelCaption(1)), 1);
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
                Assert.Equal("PT-201", page.getMidValue(1));

                page.setMidValue(1, "PT-2010001");
                List<string> refused = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10264") }, refused);

                page.setMidValue(1, "PT-777");
                List<string> asked = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes);
                Assert.Contains(Text("10078"), asked);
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
                Assert.Equal(4, page.pullDown[8].Listindex);           // 0C: 1 s

                page.pullDown[8].Listindex = 6;                         // 12: 4 s
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                page.pullDown[8].Listindex = 0;
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(6, page.pullDown[8].Listindex);
                Assert.Equal(0x12, page.ComStack.db.conf_damp & 0x7F);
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
                Session.setAttribute(GTXConstant.SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT1, true);
                GTXAlarmContactOutput page = factory.getAlarmContactOutput();
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal(3, page.screenControl.PullDownList[0].Listindex);
                Assert.Equal(10.0, double.Parse(page.screenControl.TextBoxList[0].Value), 1);
                Assert.Equal(90.0, double.Parse(page.screenControl.TextBoxList[1].Value), 1);

                page.screenControl.TextBoxList[0].Value = "50";
                page.screenControl.TextBoxList[1].Value = "40";
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10437") }, refused);
                GTXDatabase db = (GTXDatabase)page.ComStack.db;
                Assert.True(ReadAlarmConfiguration(page));
                Assert.Equal(0.1, db.alm_pvlo.FLP2Double(), 3);

                page.screenControl.TextBoxList[0].Value = "20";
                page.screenControl.TextBoxList[1].Value = "80";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.True(ReadAlarmConfiguration(page));
                Assert.Equal(0.2, db.alm_pvlo.FLP2Double(), 3);
                Assert.Equal(0.8, db.alm_pvhi.FLP2Double(), 3);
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
                Assert.Equal("LINE-B02", memo.textBox[4].Value.Trim());

                Assert.Equal(displayForms.displaySWVersion, Menu(factory, 2, 5));
                SeparateSetting version = factory.getSeparateSetting();
                version.designDisplay();
                Assert.True(version.collectdata());
                Assert.Equal("2.1", version.getMidLabelCaption(0));

                Assert.Equal(displayForms.displaySensorTemp, Menu(factory, 2, 6));
                SeparateSetting temp = factory.getSeparateSetting();
                temp.designDisplay();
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
                Assert.Equal(displayForms.displayResponseTime, Menu(factory, 3, 0));
                Assert.IsType<GTXResponseTime>(Shown());
                Assert.Equal(Text("10398"), Shown().Title);

                Assert.Equal(displayForms.displayProtection, Menu(factory, 3, 2));
                Assert.IsType<GTXProtection>(Shown());

                Menu(factory, 2, 9);
                Assert.IsType<GTXHistoryMenu>(Shown());
                Assert.Equal(Text("10346"), Shown().Title);
            });
        }

        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Start on the real home screen with a fresh copy of stubs/devices/GTX.txt (worker name given, every
        /// question answered Yes); returns the individual screen (frmIndividual). Call on the UI thread.
        /// </summary>
        private static Form StartOnTheIndividualScreen()
        {
            string copy = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "stub-GTX-" + System.Guid.NewGuid().ToString("N") + ".txt");
            System.IO.File.Copy(System.IO.Path.Combine(TestSupport.Devices, "GTX.txt"), copy);
            System.Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            Form home = TestSupport.OpenHome();
            // The stand-in loads its data file when the port opens.
            SELRINIAFactory.closePort();
            SELRINIAFactory.openPort();
            TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), d =>
            {
                if (d.GetType().Name == "frmUser")
                {
                    Get<TextBox>(d, "txtUser").Text = "worker";
                    return DialogResult.OK;
                }
                return DialogResult.Yes;
            });
            return Get<Form>(home, "frm_");
        }

        /// <summary>On the individual screen: setting, all functions, then button index of the menu's first page.</summary>
        private static void OpenPage(Form individual, int index)
        {
            TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSetting"), DialogResult.Yes);
            TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnAll"), DialogResult.Yes);
            TestSupport.AnswerDialogs(() => Get<Button[]>(individual, "funcMenu_")[index].PerformClick(), DialogResult.OK);
        }

        /// <summary>Home ends the session; the next test finds one again, as when the home screen opened.</summary>
        private static void End(Form individual)
        {
            TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnHome"), DialogResult.Yes);
            Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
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
                Form individual = StartOnTheIndividualScreen();
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSetting"), DialogResult.Yes);
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnAll"), DialogResult.Yes);
                List<string> shown = TestSupport.AnswerDialogs(() => Get<Button[]>(individual, "funcMenu_")[4].PerformClick(), DialogResult.OK);
                Assert.Empty(shown);
                SeparateSetting page = Assert.IsType<GTXMonitor>(Get<FormBase>(individual, "action_"));
                GTXDatabase db = (GTXDatabase)page.ComStack.db;
                Assert.Equal(db.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.meter_realunit), Get<ComboBox[]>(individual, "rightCombo_")[1].Text);
                Assert.Equal("50.00", Get<Label[]>(individual, "midLabel_")[0].Text);
                Assert.Equal(500.0, double.Parse(Get<Label[]>(individual, "midLabel_")[3].Text), 1);
                End(individual);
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
                Form individual = StartOnTheIndividualScreen();
                OpenPage(individual, 7);
                Assert.IsType<GTXSet>(Get<FormBase>(individual, "action_"));
                Button[] command = Get<Button[]>(individual, "commandCorrectButton_");
                ComboBox unit = Get<ComboBox[]>(individual, "correctCombo_")[1];
                int written = (unit.SelectedIndex + 1) % unit.Items.Count;

                unit.SelectedIndex = written;
                Assert.Equal(new List<string> { Text("10078") }, TestSupport.AnswerDialogs(() => command[2].PerformClick(), DialogResult.Yes));
                unit.SelectedIndex = (written + 1) % unit.Items.Count;
                Assert.Equal(new List<string> { Text("10341") }, TestSupport.AnswerDialogs(() => command[1].PerformClick(), DialogResult.Yes));
                // The screen keeps the list's choice (README, open); the page's unit label shows what was read.
                Assert.Equal(unit.Items[written], Get<Label[]>(individual, "correctLabel_")[8].Text);
                Assert.IsType<GTXSet>(Get<FormBase>(individual, "action_"));

                unit.SelectedIndex = written;
                Assert.Empty(TestSupport.AnswerDialogs(() => command[0].PerformClick(), DialogResult.Yes));
                Assert.IsAssignableFrom<FunctionMenu>(Get<FormBase>(individual, "action_"));
                End(individual);
            });
        }
    }
}
