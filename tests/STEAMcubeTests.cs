using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>
    /// The STEAMcube plug-in (model key E) over the stand-in transmitter stubs/devices/STEAMcube.txt.
    /// The plug-in is reached only as the program reaches it (SELRINIAFactory.getFactory loads it), so
    /// its own pages are driven through the framework's page types and the controls of its dialogs.
    /// </summary>
    public class STEAMcubeTests
    {
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>Start as the home screen does after loading the plug-in, then the first summary.</summary>
        private static SELRINIAFactory Start()
        {
            SELRINIAFactory factory = TestSupport.Connect("STEAMcube");
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal("STEAMcubeFactory", factory.GetType().Name);
                Assert.False(factory.getChooseUint().HasChooseUnit());
                factory.createProduct();
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_START_COM, true);
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_USERNAME, "tester");
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
            });
            return factory;
        }

        private static string Text(string id)
        {
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        /// <summary>The summary the program shows first; it also loads the unit lists.</summary>
        private static SeparateSetting Summary(SELRINIAFactory factory)
        {
            SeparateSetting page = factory.getSummary();
            Session.setAttribute(Constant.SESSION_ACTION, page);
            page.designDisplay();
            Assert.True(page.collectdata());
            return page;
        }

        /// <summary>Opens the all-functions menu on the page of entry index (0..21, ten a page).</summary>
        private static FunctionMenu Menu(SELRINIAFactory factory, int index)
        {
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeAllFunction);
            FunctionMenu menu = factory.getFunctionMenu();
            menu.Page = index / 10 + 1;
            menu.designDisplay();
            return menu;
        }

        /// <summary>Presses a menu entry shown in the program's own screen and builds the page it chose.</summary>
        private static FormBase OpenPage(SELRINIAFactory factory, int index, string pageName)
        {
            Menu(factory, index).btnMenu_Click(index % 10);
            FormBase page;
            switch ((NextDisplayForm)Session.getAttribute(Constant.SESSION_NEXT_DISPLAY))
            {
                case NextDisplayForm.nextSeparateSetting: page = factory.getSeparateSetting(); break;
                case NextDisplayForm.nextCorrect: page = factory.getCorrectForm(); break;
                case NextDisplayForm.nextTwoColumns: page = factory.getTwoColumnsForm(); break;
                default: throw new InvalidOperationException(Session.getAttribute(Constant.SESSION_NEXT_DISPLAY).ToString());
            }
            Assert.Equal(pageName, page.GetType().Name);
            Session.setAttribute(Constant.SESSION_ACTION, page);
            page.designDisplay();
            Assert.True(page.collectdata());
            return page;
        }

        /// <summary>
        /// Answers what opens while the action runs: a message box with its affirmative button (or
        /// the other one when no), the input pad with what pad gives for it, and the plug-in's own dialog by handing it
        /// to look once it has read the transmitter, then closing it. Returns the message texts.
        /// </summary>
        private static List<string> Answer(Action action, Action<Form> look, Func<frmInputPad, string> pad = null, bool no = false)
        {
            List<string> messages = new List<string>();
            List<Exception> errors = new List<Exception>();
            TestSupport.AnswerDialogs(action, form =>
            {
                frmInputPad inputPad = form as frmInputPad;
                if (inputPad != null)
                {
                    inputPad.inputValue = pad(inputPad);
                    return DialogResult.OK;
                }
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(form));
                    MessageBoxButtons buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    bool yesNo = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel;
                    return yesNo ? (no ? DialogResult.No : DialogResult.Yes) : (no ? DialogResult.Cancel : DialogResult.OK);
                }
                // The dialog reads the transmitter while it loads; it is looked at once it is idle.
                Timer wait = new Timer();
                wait.Interval = 100;
                wait.Tick += delegate
                {
                    if ((bool)Field(form, "InTransitionFlg_") || (bool)Field(form, "InOperationFlg_"))
                    {
                        return;
                    }
                    wait.Stop();
                    try { look(form); } catch (Exception e) { errors.Add(e); }
                    if (form.Visible)
                    {
                        form.DialogResult = DialogResult.Cancel;
                    }
                };
                wait.Start();
                return DialogResult.None;
            });
            if (errors.Count > 0)
            {
                throw new TargetInvocationException(errors[0]);
            }
            return messages;
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>A control of the dialog's layout, e.g. ("threeColumnsTextBox_", 1).</summary>
        private static Control Control(Form dialog, string list, int index)
        {
            return (Control)((Array)Field(dialog, list)).GetValue(index);
        }

        /// <summary>Opens the input pad of the dialog's text box index, as a tap on it does.</summary>
        private static void Tap(Form dialog, int index)
        {
            dialog.GetType().GetMethod("txt3Col" + (index + 1) + "_GotFocus", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        private static void Press(Form dialog, string list, int index)
        {
            ((Button)Control(dialog, list, index)).PerformClick();
        }

        private static string Title(Form dialog)
        {
            return ((Label)Field(dialog, "lblText")).Text;
        }

        [Fact]
        public void StartShowsTheSummaryReadFromTheTransmitter()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                SeparateSetting page = Summary(factory);
                Assert.Equal("12345", page.getMidLabelCaption(0));
                Assert.Equal("kg", page.getRightLabelCaption(0));
                Assert.Equal("512.0", page.getMidLabelCaption(1).Trim());
                Assert.Equal("kg/h", page.getRightLabelCaption(1));
                Assert.Equal("25.00", page.getMidLabelCaption(3));
                Assert.Equal("2000", page.getMidLabelCaption(6).Trim());
                Assert.Equal("FT-201", page.ComStack.db.id);
                Assert.Equal("E", Session.getAttribute(Constant.SESSION_MODEL));
            });
        }

        [Fact]
        public void MenuOpensTheMonitorAndTheOtherProgramPagesWithTheTransmittersValues()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Summary(factory);
                // Monitor: flow, DP (0.125 of 400 inH2O), PP (gauge) and the two temperatures.
                SeparateSetting monitor = (SeparateSetting)OpenPage(factory, 10, "STEAMcubeMonitor");
                Assert.Equal("512.0", monitor.getMidLabelCaption(0).Trim());
                Assert.Equal("12.454", monitor.getMidLabelCaption(1).Trim());
                Assert.Equal("26.23", monitor.getMidLabelCaption(2).Trim());
                Assert.Equal("180.0", monitor.getMidLabelCaption(3).Trim());
                SeparateSetting lowFlow = (SeparateSetting)OpenPage(factory, 3, "STEAMcubeLowFlowCut");
                Assert.Equal("5", lowFlow.getMidLabelCaption(0));
                SeparateSetting version = (SeparateSetting)OpenPage(factory, 21, "STEAMcubeSWVersion");
                Assert.Equal("4.0", version.getMidLabelCaption(0));
                CorrectForm prom = (CorrectForm)OpenPage(factory, 20, "STEAMcubePromNo");
                Assert.Equal("0056341200", prom.label[17].Caption);
                TwoColumnsForm pulse = (TwoColumnsForm)OpenPage(factory, 13, "STEAMcubePulseOutput");
                Assert.Equal(Text("10212"), pulse.label[1].Caption);
                // The diagnosis and view buttons of the screen.
                StatusForm status = factory.getStatusForm();
                Session.setAttribute(Constant.SESSION_ACTION, status);
                status.designDisplay();
                Assert.True(status.collectdata());
                ViewForm view = factory.getViewForm();
                Session.setAttribute(Constant.SESSION_ACTION, view);
                view.designDisplay();
                Assert.True(view.collectdata());
            });
        }

        [Fact]
        public void TagWritesTheNewTagAndRefusesATooLongOne()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Summary(factory);
                SeparateSetting tag = (SeparateSetting)OpenPage(factory, 0, "STEAMcubeTAG");
                Assert.Equal("FT-201", tag.getMidValue(1));
                tag.setMidValue(1, "FT-999-LONG");
                List<string> refused = Answer(() => tag.cmdButton_Click(2), null);
                Assert.Equal(new[] { Text("10264") }, refused);
                Assert.Equal("FT-201", tag.ComStack.db.id);
                tag.setMidValue(1, "ft-202");
                Answer(() => tag.cmdButton_Click(2), null);
                tag.setMidValue(1, "");
                Answer(() => tag.cmdButton_Click(1), null);
                Assert.Equal("FT-202", tag.getMidValue(1));
                // The header reads it from the basic database.
                ulong status;
                tag.ComStack.db.id = "";
                tag.ComStack.showProgress(1);
                Assert.True(tag.ComStack.readBasicDatabase(true, 1, out status));
                tag.ComStack.closeProgress();
                Assert.Equal("FT-202", tag.ComStack.db.id);
            });
        }

        [Fact]
        public void DampingAndMemoWriteWhatIsChosenAndReadItBack()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Summary(factory);
                CorrectForm damping = (CorrectForm)OpenPage(factory, 4, "STEAMcubeDamping");
                Assert.Equal(2, damping.pullDown[8].Listindex);
                damping.pullDown[8].Listindex = 4;
                Answer(() => damping.btnCommand_Click(3), null);
                damping = (CorrectForm)OpenPage(factory, 4, "STEAMcubeDamping");
                damping.btnCommand_Click(2);
                Assert.Equal("16", damping.pullDown[8].ListItem[damping.pullDown[8].Listindex]);
                CorrectForm memo = (CorrectForm)OpenPage(factory, 19, "STEAMcubeMemo");
                Assert.Equal("STEAM-LINE 1", memo.textBox[4].Value);
                memo.textBox[4].Value = "main header";
                Answer(() => memo.btnCommand_Click(3), null);
                memo = (CorrectForm)OpenPage(factory, 19, "STEAMcubeMemo");
                memo.btnCommand_Click(2);
                Assert.Equal("MAIN HEADER", memo.textBox[4].Value.Trim());
            });
        }

        /// <summary>Output Mode on the individual screen: 50 % fixes the output, any value (typed on the pad, Enter) sends it, Clear asks once.</summary>
        [Fact]
        public void OutputModeFixesTheOutputAndClearsIt()
        {
            Form screen = StartOnTheIndividualScreen();
            TestSupport.OnUiThread(() =>
            {
                OpenFromTheScreen(screen, 12, null);
                Label[] shown = (Label[])Field(screen, "twoColumnsLabel_");
                Assert.Equal("25.00", shown[1].Text.Trim());
                Answer(() => TestSupport.Click(screen, "btn2Col3"), null);
                Assert.Equal("50.00", shown[1].Text.Trim());
                foreach (string value in new[] { "30", "60" })
                {
                    TestSupport.AnswerDialogs(() => TestSupport.Click(screen, "btn2Col6"), d =>
                    {
                        if (!(d is frmInputPad)) return DialogResult.Yes;
                        ((TextBox)Field(d, "txtOutput")).Text = value;
                        TestSupport.Click(d, "btnEnter");
                        return d.DialogResult == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
                    });
                    Assert.Equal(value + ".00", shown[1].Text.Trim());
                }
                Assert.Single(Answer(() => TestSupport.Click(screen, "btn2Col10"), null));
                GoHome(screen);
            });
        }

        [Fact]
        public void FlowRangeWritesTheUrvAndRefusesACalculationWithoutProcessPressure()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Summary(factory);
                string urv = null;
                List<string> messages = null;
                string title = null;
                List<string> all = Answer(() => Menu(factory, 2).btnMenu_Click(2), dialog =>
                {
                    Assert.Equal(Text("10055"), Title(dialog));
                    // Range: the flow rate range button opens the flow rate range page.
                    Press(dialog, "twoColumnsButton_", 2);
                    title = Title(dialog);
                    Assert.Equal("2000", Control(dialog, "threeColumnsTextBox_", 1).Text.Trim());
                    // URV calculation with no process pressure entered: a message, nothing written.
                    Press(dialog, "threeColumnsButton_", 5);
                    Tap(dialog, 1);
                    Press(dialog, "commandThreeColumnsButton_", 2);
                    Press(dialog, "commandThreeColumnsButton_", 1);
                    urv = Control(dialog, "threeColumnsTextBox_", 1).Text.Trim();
                }, pad => "1500");
                Assert.Equal(Text("10540"), title);
                Assert.Contains(Text("10602"), all);
                Assert.Equal("1500.0", urv);
            });
        }

        [Fact]
        public void DialogPagesOpenFromTheMenuWithTheTransmittersValues()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Summary(factory);
                Dictionary<int, string> seen = new Dictionary<int, string>();
                // Flow rate output, zero adjustment, pulse, total reset, height, display, calibration,
                // simulation, density, fail safe direction, detector.
                foreach (int index in new[] { 1, 5, 6, 7, 8, 9, 11, 15, 16, 17, 18 })
                {
                    Answer(() => Menu(factory, index).btnMenu_Click(index % 10), dialog =>
                    {
                        string values = "";
                        foreach (string list in new[] { "threeColumnsLabel_", "threeColumnsTextBox_", "twoColumnsLabel_" })
                        {
                            Array controls = (Array)Field(dialog, list);
                            if (controls != null)
                            {
                                foreach (Control c in controls)
                                {
                                    if (c != null && c.Visible) values += c.Text.Trim() + "|";
                                }
                            }
                        }
                        seen[index] = Title(dialog) + ":" + values;
                    });
                }
                Assert.Contains("12345", seen[7]);
                Assert.Contains("2.500", seen[8]);
                Assert.Contains("512.0", seen[5]);
                Assert.Contains("50", seen[6]);
                Assert.Contains("0.6000", seen[18]);
                Assert.Equal(11, seen.Count);
                // Calibration leads to the DP and PP calibration pages, range to the other range pages.
                string dp = null, pp = null, pressure = null, temperature = null, peak = null;
                Answer(() => Menu(factory, 11).btnMenu_Click(1), dialog =>
                {
                    Press(dialog, "threeColumnsButton_", 0);
                    dp = Title(dialog);
                });
                Answer(() => Menu(factory, 11).btnMenu_Click(1), dialog =>
                {
                    Press(dialog, "threeColumnsButton_", 1);
                    pp = Title(dialog);
                });
                Answer(() => Menu(factory, 2).btnMenu_Click(2), dialog =>
                {
                    Press(dialog, "twoColumnsButton_", 5);
                    peak = Title(dialog);
                });
                Assert.Equal(Text("10435"), dp);
                Assert.Equal(Text("10436"), pp);
                Assert.Equal(Text("10560"), peak);
            });
        }

        [Fact]
        public void TotalizedValueShowsAnEightDigitTotalInFull()
        {
            SELRINIAFactory factory = Start();
            // The transmitter has totalized 12,345,678 kg (a copy of its data file with that total).
            string device = Environment.GetEnvironmentVariable("STUB_DEVICE");
            System.IO.File.WriteAllText(device + ".2.txt", System.IO.File.ReadAllText(device).Replace("R 2E70 003D0000303900", "R 2E70 003D00BC614E00"));
            Environment.SetEnvironmentVariable("STUB_DEVICE", device + ".2.txt");
            TestSupport.OnUiThread(() =>
            {
                Summary(factory);
                string total = null;
                Answer(() => Menu(factory, 7).btnMenu_Click(7), dialog => total = Control(dialog, "threeColumnsLabel_", 7).Text.Trim());
                Assert.Equal("12345678", total);
            });
        }

        [Fact]
        public void HeightOpensTheInputPadOnceATapThoughThePageRedrawsAndTakesTheFocusBack()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Summary(factory);
                int pads = 0;
                string height = null;
                Answer(() => Menu(factory, 8).btnMenu_Click(8), dialog =>
                {
                    // The tap: the box takes the focus (the pad, then the page redraws and focuses
                    // itself), then the rest of Mono's tap selects the box again.
                    TextBox box = (TextBox)Control(dialog, "threeColumnsTextBox_", 1);
                    box.Focus();
                    box.Select();
                    height = box.Text.Trim();
                }, pad => { pads++; return "4.750"; });
                Assert.Equal(1, pads);
                Assert.Equal("4.750", height);
            });
        }

        [Fact]
        public void FailSafeDirectionWritesTheChosenDirectionThatReadsBack()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Summary(factory);
                int before = -1, after = -1;
                List<object> shown = new List<object>();
                Answer(() => Menu(factory, 17).btnMenu_Click(7), dialog =>
                {
                    ComboBox direction = (ComboBox)Control(dialog, "twoColumnsCombo_", 0);
                    before = direction.SelectedIndex;
                    shown.Add(direction.Text);
                    direction.SelectedIndex = 0;
                    shown.Add(direction.Text);
                    Press(dialog, "commandTwoColumnsButton_", 2);
                    shown.Add(direction.Text);
                });
                Answer(() => Menu(factory, 17).btnMenu_Click(7), dialog =>
                {
                    Press(dialog, "commandTwoColumnsButton_", 1);
                    ComboBox direction = (ComboBox)Control(dialog, "twoColumnsCombo_", 0);
                    after = direction.SelectedIndex;
                    shown.Add(direction.Text);
                    // The box shows the direction read, chosen, written and read back, as the handheld's drop-down list does.
                    Assert.Equal(new[] { direction.Items[1], direction.Items[0], direction.Items[0], direction.Items[0] }, shown);
                });
                // Closed fixed on the stand-in's data; drop neutral once written.
                Assert.Equal(1, before);
                Assert.Equal(0, after);
            });
        }

        [Fact]
        public void LowFlowCutWizardSendsTheCutoffAndAsksForAMissingNumber()
        {
            SELRINIAFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Summary(factory);
                SeparateSetting lowFlow = (SeparateSetting)OpenPage(factory, 3, "STEAMcubeLowFlowCut");
                // The setup button gives 2, for which the program opens the plug-in's wizard.
                Assert.Equal(2, lowFlow.rightButton_Click(4));
                Form wizard = (Form)Activator.CreateInstance(factory.GetType().Assembly.GetType("Selrinia.STEAMcube.frmSTREAMcubeWizard"));
                DialogResult result = DialogResult.None;
                List<string> messages = Answer(() => result = wizard.ShowDialog(), dialog =>
                {
                    Tap(dialog, 2);
                    Press(dialog, "threeColumnsButton_", 0);
                    // DP cutoff enabled with no LFCV entered: the wizard asks for a number and stays.
                    ((ComboBox)Control(dialog, "threeColumnsCombo_", 4)).SelectedIndex = 1;
                    Press(dialog, "threeColumnsButton_", 0);
                    Tap(dialog, 6);
                    Press(dialog, "threeColumnsButton_", 0);
                    Press(dialog, "threeColumnsButton_", 0);
                }, pad => pad.Title == Text("10580") ? "10" : "2");
                Assert.Equal(new[] { Text("10606"), Text("10205") }, messages);
                Assert.Equal(DialogResult.OK, result);
                // Reload reads the cutoff back from the transmitter.
                lowFlow.cmdButton_Click(1);
                Assert.Equal("10", lowFlow.getMidLabelCaption(0));
            });
        }

        /// <summary>Start from the home screen (worker name, every question Yes); returns the individual screen.</summary>
        private static Form StartOnTheIndividualScreen()
        {
            TestSupport.Connect("STEAMcube");
            Form home = TestSupport.OpenHome();
            TestSupport.OnUiThread(() => TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), d =>
            {
                if (d.GetType().Name != "frmUser") return DialogResult.Yes;
                ((TextBox)Field(d, "txtUser")).Text = "tester";
                return DialogResult.OK;
            }));
            return (Form)Field(home, "frm_");
        }

        /// <summary>On the individual screen: the menu buttons, all functions, then entry n; a dialog it opens goes to look (as Answer).</summary>
        private static List<string> OpenFromTheScreen(Form screen, int n, Action<Form> look, Func<frmInputPad, string> pad = null, bool no = false)
        {
            TestSupport.AnswerDialogs(() => TestSupport.Click(screen, "btnSetting"), DialogResult.Yes);
            TestSupport.AnswerDialogs(() => TestSupport.Click(screen, "btnAll"), DialogResult.Yes);
            for (int page = 0; page < n / 10; page++) TestSupport.AnswerDialogs(() => ((Button[])Field(screen, "commandButton2_"))[1].PerformClick(), DialogResult.Yes);
            return Answer(() => ((Button[])Field(screen, "funcMenu_"))[n % 10].PerformClick(), look, pad, no);
        }

        /// <summary>Home ends the session; the next test finds one as the home screen leaves it.</summary>
        private static void GoHome(Form screen)
        {
            TestSupport.AnswerDialogs(() => TestSupport.Click(screen, "btnHome"), DialogResult.Yes);
            Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
        }

        [Fact]
        public void DetectorLabelsEachValueByItsName()
        {
            Form screen = StartOnTheIndividualScreen();
            TestSupport.OnUiThread(() =>
            {
                List<string> rows = new List<string>();
                OpenFromTheScreen(screen, 18, dialog =>
                {
                    // The rows as laid out: the visible labels of each line, left to right.
                    List<Label> labels = new List<Label>();
                    foreach (Label l in (Label[])Field(dialog, "threeColumnsLabel_")) if (l.Visible && l.Text.Trim() != "") labels.Add(l);
                    foreach (IGrouping<int, Label> row in labels.OrderBy(l => l.Left).GroupBy(l => l.Top).OrderBy(g => g.Key))
                        rows.Add(string.Join("|", row.Select(l => l.Text.Trim())));
                });
                Assert.Equal("FlowCoef D|100.0|mm", rows[0]);
                Assert.Equal("FlowCoef d|50.00|mm", rows[1]);
                GoHome(screen);
            });
        }

        /// <summary>
        /// Detector, C factor: a tap (the box takes the focus, then the rest of Mono's tap selects it) asks once
        /// whether to send, though Mono gives the focus back to the box when the question closes; No leaves the
        /// value, Yes and the pad's number is written (Write) and read back (Read).
        /// </summary>
        [Fact]
        public void CFactorAsksOnceATapAndWritesTheNumberThatReadsBack()
        {
            Form screen = StartOnTheIndividualScreen();
            TestSupport.OnUiThread(() =>
            {
                string left = null, read = null;
                Action<Form> tap = dialog =>
                {
                    TextBox box = ((TextBox[])Field(dialog, "threeColumnsTextBox_")).Single(t => t.Visible);
                    box.Focus();
                    box.Select();
                    left = box.Text.Trim();
                };
                Assert.Equal(new[] { Text("10490") }, OpenFromTheScreen(screen, 18, tap, null, true));
                Assert.Equal("0.6000", left);
                List<string> asked = OpenFromTheScreen(screen, 18, dialog =>
                {
                    tap(dialog);
                    Press(dialog, "commandThreeColumnsButton_", 2);
                    Press(dialog, "commandThreeColumnsButton_", 1);
                    read = ((TextBox[])Field(dialog, "threeColumnsTextBox_")).Single(t => t.Visible).Text.Trim();
                }, pad => "0.725");
                Assert.Equal(new[] { Text("10490"), Text("10205") }, asked);
                Assert.Equal("0.7250", read);
                GoHome(screen);
            });
        }

        [Fact]
        public void StartAndTheMenuReachEveryPageOnTheIndividualScreen()
        {
            Form screen = StartOnTheIndividualScreen();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal("512.0", ((Label[])Field(screen, "midLabel_"))[1].Text.Trim());
                // Each entry of the all-functions menu opens its own page, on the screen or as the plug-in's dialog.
                List<string> titles = new List<string>();
                Action<int> open = n =>
                {
                    string title = null;
                    OpenFromTheScreen(screen, n, dialog => title = Title(dialog));
                    titles.Add(title ?? ((Label)Field(screen, "lblText")).Text);
                };
                for (int n = 21; n >= 0; n--) open(n);
                Assert.DoesNotContain(Text("10053"), titles);
                Assert.Equal(22, new HashSet<string>(titles).Count);
                // The tag page (opened last) shows the tag in its box: a too long one is refused, a new one read back.
                TextBox tag = ((TextBox[])Field(screen, "midText_"))[1];
                Button[] commands = (Button[])Field(screen, "commandButton_");
                Assert.Equal("FT-201", tag.Text);
                tag.Text = "FT-999-LONG";
                Assert.Equal(new[] { Text("10264") }, Answer(() => commands[2].PerformClick(), null));
                tag.Text = "ft-202";
                Answer(() => commands[2].PerformClick(), null);
                commands[1].PerformClick();
                Assert.Equal("FT-202", tag.Text);
                GoHome(screen);
            });
        }
    }
}
