using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SELRINIA;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>
    /// The DSTJ plug-in (model key F) over the stand-in transmitter stubs/devices/DSTJ.txt, reached
    /// through the classes SELRINIAFactory loads from CommPad.xml (factory, function menu, pages).
    /// </summary>
    public class DSTJTests
    {
        private static Selrinia.Comm.SFCabst.ApplicationContext App
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance(); }
        }

        private static SessionContext Session
        {
            get { return App.getSession(); }
        }

        /// <summary>
        /// Start as the home screen does after loading the plug-in: the unit choice (US settings ask
        /// for it once, through the plug-in's dialog), the product, the session.
        /// </summary>
        private static SELRINIAFactory Start()
        {
            // The stand-in loads its memory image when the port opens, so the port is closed first
            // and reopened by the first read, on Connect's fresh copy.
            TestSupport.OpenHome();
            TestSupport.OnUiThread(() =>
            {
                Selrinia.Comm.SFCabst.com.CommunicationStack port = (Selrinia.Comm.SFCabst.com.CommunicationStack)
                    typeof(SELRINIAFactory).GetField("com_", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                port.rs232c.Close();
            });
            SELRINIAFactory factory = TestSupport.Connect("DSTJ");
            Assert.Equal("Selrinia.DSTJ.DSTJFactory", factory.GetType().FullName);
            TestSupport.OnUiThread(() =>
            {
                ChooseUnit unit = factory.getChooseUint();
                if (unit.HasChooseUnit() && !unit.IsChoosed())
                {
                    string settings = Path.Combine(TestSupport.Bin, "CommPad.xml");
                    string saved = File.ReadAllText(settings);
                    TestSupport.AnswerDialogs(() => unit.ShowDialog(), form => Press(form, "btnOk"));
                    File.WriteAllText(settings, saved);
                    Assert.True(unit.IsChoosed());
                }
                FormBase product = factory.createProduct();
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_USERNAME, "tester");
                Session.setAttribute(Constant.SESSION_START_COM, true);
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, new UnitTemp());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
                // The individual screen opens on the product, which reads the transmitter first.
                product.designDisplay();
                Assert.True(product.collectdata());
            });
            return factory;
        }

        /// <summary>Clicks the named button of a dialog and gives the result it closed with.</summary>
        private static DialogResult Press(Form form, string name)
        {
            FieldInfo field = form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null)
            {
                ((Button)field.GetValue(form)).PerformClick();
            }
            return form.DialogResult;
        }

        /// <summary>Opens the menu of the given type, presses button index on page, and returns the display chosen.</summary>
        private static string Menu(SELRINIAFactory factory, FuncMenuType type, int page, int index)
        {
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)type);
            FunctionMenu menu = factory.getFunctionMenu();
            menu.Page = page;
            menu.designDisplay();
            menu.btnMenu_Click(index);
            return Session.getAttribute(Constant.SESSION_DISPLAYFORM).ToString();
        }

        /// <summary>The page the factory gives for the next display the menu or a page chose.</summary>
        private static FormBase Open(SELRINIAFactory factory)
        {
            switch ((NextDisplayForm)Session.getAttribute(Constant.SESSION_NEXT_DISPLAY))
            {
                case NextDisplayForm.nextSeparateSetting:
                    return factory.getSeparateSetting();
                case NextDisplayForm.nextCorrect:
                    return factory.getCorrectForm();
                case NextDisplayForm.nextTwoColumns:
                    return factory.getTwoColumnsForm();
                case NextDisplayForm.nextHighPress:
                    return factory.getHighPressForm();
                case NextDisplayForm.nextAutoRange:
                case NextDisplayForm.nextSetOutput:
                    return factory.getWizard();
            }
            return null;
        }

        /// <summary>
        /// Lays the page out and lets it read from the transmitter, as the individual screen does;
        /// gives the page's name, with "!" after it when the page showed a message, "-" when it read
        /// nothing (pages that only act on a button).
        /// </summary>
        private static string Show(FormBase page)
        {
            bool read = false;
            page.designDisplay();
            List<string> shown = TestSupport.AnswerDialogs(() => read = page.collectdata(), DialogResult.OK);
            return page.GetType().Name + (shown.Count > 0 ? "!" + string.Join("|", shown) : "") + (read ? "" : "-");
        }

        /// <summary>A direct read from the transmitter, with the progress display a read needs.</summary>
        private static bool Read(Selrinia.Comm.SFCabst.com.CommunicationStack com, Func<bool> read)
        {
            com.showProgress(1);
            try
            {
                return read();
            }
            finally
            {
                com.closeProgress();
            }
        }

        private static string Text(string id)
        {
            ResourceManager rm = (ResourceManager)App.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        [Fact]
        public void StartShowsTheSummaryReadFromTheTransmitter()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                SeparateSetting page = factory.getSummary();
                Assert.Equal("DSTJSummary", page.GetType().Name);
                page.designDisplay();
                Assert.True(page.collectdata());
                // Output 0.5, input 0.125 and span 0.25 of URL 400 inH20, shown in kPa.
                Assert.Equal("kPa", page.getRightlValue(1));
                Assert.Equal("50.00", page.getMidLabelCaption(0));
                Assert.Equal(12.45, double.Parse(page.getMidLabelCaption(1)), 2);
                Assert.Equal(0.0, double.Parse(page.getMidLabelCaption(2)), 2);
                Assert.Equal(24.91, double.Parse(page.getMidLabelCaption(3)), 2);
                Assert.Equal("FT-101", page.ComStack.db.id);
                Assert.True((bool)App.getAttribute(Constant.APPLICATION_REMOTE_SEAL));
            });
        }

        [Fact]
        public void AllFunctionsMenuOpensEachPageWithTheTransmittersValues()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                List<string> opened = new List<string>();
                for (int item = 0; item < 19; item++)
                {
                    Menu(factory, FuncMenuType.typeAllFunction, item / 10 + 1, item % 10);
                    opened.Add(Show(Open(factory)));
                }
                Assert.Equal("DSTJTAG DSTJOutput DSTJRange DSTJDamping DSTJMonitor DSTJOutputMode DSTJCorrectDAC- "
                    + "DSTJSet DSTJCorrect DSTJMemo DSTJIndicator DSTJFailSafeDir DSTJOutputLimit DSTJRemoteSealMenu- "
                    + "DSTJPromNo DSTJSWVersion DSTJSensorTemp DSTJChangeDeAna DSTJDEConf", string.Join(" ", opened));
            });
        }

        /// <summary>Calls a member of the DSTJ page or factory that its base class does not declare.</summary>
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method).Invoke(target, args);
        }

        [Fact]
        public void PagesReachedFromOtherPagesShowTheTransmittersValues()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Remote seal menu: auto range, output setting (wizards) and output compensation.
                Menu(factory, FuncMenuType.typeAllFunction, 2, 3);
                CorrectForm seal = (CorrectForm)Open(factory);
                seal.designDisplay();
                List<string> opened = new List<string>();
                for (int button = 7; button <= 9; button++)
                {
                    Assert.Equal(1, seal.btnMenu_Click(button));
                    opened.Add(Show(Open(factory)));
                }
                // The high side position page, which the framework opens below the position setting.
                seal.GetType().GetMethod("displayHighPressurePosition", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(seal, null);
                opened.Add(Show(Open(factory)));
                // Output and indicator pages start their wizards; the output mode page its any-value page.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 1);
                SeparateSetting output = factory.getSeparateSetting();
                Show(output);
                Assert.Equal(2, output.rightButton_Click(4));
                opened.Add(Show(factory.getWizard()));
                Menu(factory, FuncMenuType.typeAllFunction, 2, 0);
                SeparateSetting indicator = factory.getSeparateSetting();
                Show(indicator);
                Assert.Equal(2, indicator.rightButton_Click(5));
                opened.Add(Show(factory.getWizard()));
                Menu(factory, FuncMenuType.typeAllFunction, 1, 5);
                opened.Add(Show(factory.getSeparateSetting()));
                Assert.Equal("DSTJAutoRange- DSTJSetOutput DSTJCompensate DSTJHighPress DSTJOutputWizard- DSTJIndicatorWizard- DSTJSetAnyValue",
                    string.Join(" ", opened));

                // The status page lists the device status.
                StatusForm status = factory.getStatusForm();
                Show(status);
                Assert.Single(status.getStatus());
            });
        }

        [Fact]
        public void PagesWriteTheirSettingsAndTheyReadBackChanged()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                ulong status;
                // Tag: the new tag number is written and read back from the basic database.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 0);
                SeparateSetting tag = factory.getSeparateSetting();
                Show(tag);
                tag.setMidValue(1, "pt-202");
                Assert.Contains(Text("10078"), TestSupport.AnswerDialogs(() => tag.cmdButton_Click(2), DialogResult.Yes));
                // Range: LRV 10 kPa and URV 50 kPa as typed, then the input check re-reads.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 2);
                SeparateSetting range = factory.getSeparateSetting();
                Show(range);
                range.Work1 = 10.0;
                range.Work2 = 50.0;
                TestSupport.AnswerDialogs(() => range.cmdButton_Click(2), DialogResult.Yes);
                // Damping: 2 s.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 3);
                CorrectForm damping = factory.getCorrectForm();
                Show(damping);
                damping.pullDown[8].Listindex = 5;
                TestSupport.AnswerDialogs(() => damping.btnCommand_Click(3), DialogResult.Yes);
                SfnDatabase db = damping.ComStack.db;
                db.id = "";
                db.conf_damp = 0;
                Assert.True(Read(damping.ComStack, () => damping.ComStack.readBasicDatabase(true, 1, out status)));
                Assert.Equal("PT-202", db.id);
                Assert.Equal(0x0F, db.conf_damp);
                Assert.Equal(10.0 / (400 * 0.24908891), db.lrv.FLP2Double(), 3);
                Assert.Equal(40.0 / (400 * 0.24908891), db.span.FLP2Double(), 3);
                // Reopened, the damping page reads the 2 s back with its own read.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 3);
                CorrectForm reopened = factory.getCorrectForm();
                Show(reopened);
                Assert.Equal(5, reopened.pullDown[8].Listindex);

                // Memo: line 1 of the title memo.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 9);
                CorrectForm memo = factory.getCorrectForm();
                Show(memo);
                Assert.Equal("LINE-A01", memo.textBox[4].Value.Trim());
                memo.textBox[4].Value = "LINE-B02";
                TestSupport.AnswerDialogs(() => memo.btnCommand_Click(3), DialogResult.Yes);
                Assert.True(Read(memo.ComStack, () => memo.ComStack.read_scr_pad1(true, 1, out status)));
                Assert.Equal("LINE-B02", System.Text.Encoding.ASCII.GetString(memo.ComStack.db.scratch1));

                // Output limits: -1.5 % and 105 %.
                Menu(factory, FuncMenuType.typeAllFunction, 2, 2);
                SeparateSetting limit = factory.getSeparateSetting();
                Show(limit);
                Assert.Equal("-2.500", limit.getMidValue(0).Trim());
                limit.setMidValue(0, "-1.5");
                limit.setMidValue(1, "105");
                TestSupport.AnswerDialogs(() => limit.cmdButton_Click(2), DialogResult.Yes);
                float lo = 0, hi = 0;
                Assert.True(Read(limit.ComStack, () => limit.ComStack.read_output_limit(true, 1, out status, out lo, out hi)));
                Assert.Equal(-0.015, lo, 3);
                Assert.Equal(1.05, hi, 3);

                // Output mode: any value 40 %, which the transmitter then outputs.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 5);
                TwoColumnsForm mode = factory.getTwoColumnsForm();
                Show(mode);
                mode.label[3].Caption = "40";
                Assert.Equal(3, mode.btnMenu_Click(6));
                Assert.Equal("40.00", mode.label[1].Caption);
            });
        }

        [Fact]
        public void PagesRefuseAWrongEntryWithTheirMessageAndWriteNothing()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                ulong status;
                SfnDatabase db = factory.ComStack.db;
                Assert.True(Read(factory.ComStack, () => factory.ComStack.readBasicDatabase(true, 1, out status)));
                Assert.True(Read(factory.ComStack, () => factory.ComStack.read_scr_pad1(true, 1, out status)));
                string tagBefore = db.id;
                string memoBefore = System.Text.Encoding.ASCII.GetString(db.scratch1);
                float outputBefore = 0;
                Assert.True(Read(factory.ComStack, () => factory.ComStack.readOutput(1, out status, out outputBefore)));

                // A tag number longer than 8 characters.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 0);
                SeparateSetting tag = factory.getSeparateSetting();
                Show(tag);
                tag.setMidValue(1, "PT-2020-LONG");
                Assert.Equal(new List<string> { Text("10264") }, TestSupport.AnswerDialogs(() => tag.cmdButton_Click(2), DialogResult.OK));
                // A memo with a character the transmitter cannot hold.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 9);
                CorrectForm memo = factory.getCorrectForm();
                Show(memo);
                memo.textBox[4].Value = "LINE#B02";
                Assert.Equal(new List<string> { Text("10257") + "(" + Text("10011") + ")" },
                    TestSupport.AnswerDialogs(() => memo.btnCommand_Click(3), DialogResult.OK));
                // An empty output value on the any-value page.
                Menu(factory, FuncMenuType.typeAllFunction, 1, 5);
                SeparateSetting any = factory.getSeparateSetting();
                Show(any);
                any.setMidValue(0, "");
                Assert.Equal(new List<string> { Text("10229") }, TestSupport.AnswerDialogs(() => any.midButton_Click(1), DialogResult.OK));

                Assert.True(Read(factory.ComStack, () => factory.ComStack.readBasicDatabase(true, 1, out status)));
                Assert.Equal(tagBefore, db.id);
                Assert.True(Read(factory.ComStack, () => factory.ComStack.read_scr_pad1(true, 1, out status)));
                Assert.Equal(memoBefore, System.Text.Encoding.ASCII.GetString(db.scratch1));
                float output = 0;
                Assert.True(Read(factory.ComStack, () => factory.ComStack.readOutput(1, out status, out output)));
                Assert.Equal(outputBefore, output);
            });
        }

        [Fact]
        public void HistoryDialogAndItsPagesShowTheTransmittersRecords()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assembly plugin = factory.GetType().Assembly;
                Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeMaintenance);
                FunctionMenu menu = factory.getFunctionMenu();
                menu.Page = 1;
                menu.designDisplay();
                Assert.True(menu.ButtonEnabled[8]);

                // The update history item opens this dialog on the history menu (its window is
                // laid out and read as when it loads).
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, Selrinia.GTX.displayForms.displayHistoryMenu);
                Session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHistoryMenu);
                Form dialog = (Form)Activator.CreateInstance(plugin.GetType("Selrinia.DSTJ.frmHistoryIndividual"));
                Call(dialog, "init_baseDisplay");
                Call(dialog, "init_initialize");
                Func<string, object> field = name => dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                Action<string> click = name => dialog.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                Assert.Equal(Text("10348"), ((Button[])field("historyMenuButton_"))[1].Text);

                // Zero calibration data in the transmitter: newest first, in % of URL and in kPa.
                click("btnHisMenu2_Click");
                Label[] inside = (Label[])field("zeroCalibInsideLabel_");
                Assert.Equal(Text("10348"), ((Label)field("lblText")).Text);
                Assert.Equal("0.10", inside[2].Text);
                Assert.Equal(0.0997, double.Parse(inside[3].Text), 3);
                Assert.Equal("-0.05", inside[5].Text);
                Assert.Equal("0.25", inside[8].Text);
                click("btnZeroCalibInside1_Click");

                // The status history read from the transmitter's status record.
                click("btnHisMenu3_Click");
                Assert.Equal(Text("10349"), ((Label)field("lblText")).Text);
                Assert.Equal(Text("10366"), ((ListBox)field("listBox1")).Items[0]);

                // The zero calibration history holds no record yet: it says so and goes back.
                TestSupport.AnswerDialogs(() => click("btnComHisStatus1_Click"), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10352") }, TestSupport.AnswerDialogs(() => click("btnHisMenu1_Click"), DialogResult.OK));
                Assert.Equal(Text("10346"), ((Label)field("lblText")).Text);
                dialog.Dispose();
            });
        }

        /// <summary>
        /// Start on the home screen with a fresh copy of the transmitter (worker, both questions answered; the unit
        /// choice asked once on US settings is answered as Start() does, and not kept): the individual screen.
        /// </summary>
        private static Form OpenIndividual()
        {
            string copy = Path.Combine(Path.GetTempPath(), "stub-DSTJ-" + Guid.NewGuid().ToString("N") + ".txt");
            File.Copy(Path.Combine(TestSupport.Devices, "DSTJ.txt"), copy);
            Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            Form home = TestSupport.OpenHome();
            // The port the earlier tests used is closed; a new one loads the fresh copy, as the program's start opens it.
            SELRINIAFactory.closePort();
            SELRINIAFactory.openPort();
            string settings = Path.Combine(TestSupport.Bin, "CommPad.xml");
            string saved = File.ReadAllText(settings);
            List<string> asked = TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), d =>
            {
                if (d.GetType().Name == "frmUser")
                {
                    ((TextBox)TestSupport.Field(d, "txtUser")).Text = "tester";
                    return DialogResult.OK;
                }
                return d.GetType().Name == "frmUnitSetting" ? Press(d, "btnOk") : DialogResult.Yes;
            });
            File.WriteAllText(settings, saved);
            Form individual = (Form)TestSupport.Field(home, "frm_");
            Assert.True(individual != null && individual.Visible, string.Join("|", asked));
            return individual;
        }

        /// <summary>
        /// Start on the home screen, then every item of the all-functions menu on the real individual screen: each
        /// opens its page with no message.
        /// </summary>
        [Fact]
        public void AllFunctionsMenuOpensEachPageOnTheIndividualScreen()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = OpenIndividual();
                Assert.Equal("DSTJSummary", TestSupport.Field(individual, "action_").GetType().Name);

                List<string> opened = new List<string>();
                for (int item = 0; item < 19; item++)
                {
                    List<string> shown = TestSupport.MenuItem(individual, item);
                    FormBase page = (FormBase)TestSupport.Field(individual, "action_");
                    Assert.Equal(page.Title, ((Label)TestSupport.Field(individual, "lblText")).Text);
                    opened.Add(page.GetType().Name + (shown.Count > 0 ? "!" + string.Join("|", shown) : ""));
                }
                Assert.Equal("DSTJTAG DSTJOutput DSTJRange DSTJDamping DSTJMonitor DSTJOutputMode DSTJCorrectDAC "
                    + "DSTJSet DSTJCorrect DSTJMemo DSTJIndicator DSTJFailSafeDir DSTJOutputLimit DSTJRemoteSealMenu "
                    + "DSTJPromNo DSTJSWVersion DSTJSensorTemp DSTJChangeDeAna DSTJDEConf", string.Join(" ", opened));
                TestSupport.Home(individual);
            });
        }

        /// <summary>
        /// Indicator page, wizard: engineering unit, the two limits on the pads, the summary, Send; the page reads
        /// the new indicator setting back.
        /// </summary>
        [Fact]
        public void IndicatorWizardWritesTheChoiceAndThePageReadsItBack()
        {
            TestSupport.OnUiThread(() =>
            {
                Form individual = OpenIndividual();
                TestSupport.MenuItem(individual, 10);
                Label[] mid = (Label[])TestSupport.Field(individual, "midLabel_");
                Assert.Equal(Text("10211"), mid[2].Text);
                Assert.NotEqual("180", mid[4].Text);
                TestSupport.Wizard(() => TestSupport.Click(individual, "btnRight6"), wizard =>
                {
                    ((RadioButton)TestSupport.Field(wizard, "rdo2")).Checked = true;
                    TestSupport.Click(wizard, "btnNext");
                    TestSupport.Click(wizard, "btnSend");
                }, "-20", "180");
                Assert.Equal(Text("10211"), mid[2].Text);
                Assert.Equal(-20.0, double.Parse(mid[3].Text), 3);
                Assert.Equal(180.0, double.Parse(mid[4].Text), 3);
                TestSupport.Home(individual);
            });
        }

        /// <summary>Start, Output page, wizard with conformal damping On (TestSupport.OutputWizardConformalOn).</summary>
        [Fact]
        public void OutputWizardSendsConformalOnAndThePageReadsItBack()
        {
            TestSupport.OnUiThread(() => TestSupport.OutputWizardConformalOn(OpenIndividual()));
        }

        /// <summary>Start, the remote seal menu, Auto Range (TestSupport.AutoRange).</summary>
        [Fact]
        public void AutoRangeWritesTheNewRangeThatTheRangePageShows()
        {
            TestSupport.OnUiThread(() => TestSupport.AutoRange(OpenIndividual(), individual => TestSupport.MenuItem(individual, 13)));
        }

        /// <summary>Start, the remote seal menu, Set Output Value (TestSupport.SetOutputValue).</summary>
        [Fact]
        public void SetOutputValueSetsTheOutputAndTheRangePageShowsIt()
        {
            TestSupport.OnUiThread(() => TestSupport.SetOutputValue(OpenIndividual(), individual => TestSupport.MenuItem(individual, 13)));
        }
    }
}
