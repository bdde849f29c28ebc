/*
 * Exercises the AVP valve-positioner plug-in at three depths. The first is page objects that the
 * factory builds and Page reads. The second is plug-in screens that open from the menu as modal
 * dialogs and are caught there. The third is the home screen, driven as a user would through
 * OnTheScreen. Dialog handlers tell the kinds apart by assembly: forms from the plug-in's assembly
 * are its screens, forms from the Windows Forms assembly are message boxes, and frmInputPad is the
 * number pad. OnScreen and Pad work inside a modal form while it is shown and then close it, so
 * nested screens stack, and tests that change SystemParameter or the unit entry put them back in
 * finally.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.AVP;
using Selrinia.AVP.form;
using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The AVP plug-in (model key 5: ut 05), a valve positioner, over the stand-in transmitter stubs/devices/AVP.txt.</summary>
    public class AVPTests
    {
        /// <summary>
        /// Looked up on each access, so it follows any session that startSession begins.
        /// </summary>
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>Start as the home screen does after loading the plug-in: product, session, first summary.</summary>
        private static AVPFactory Start()
        {
            // The cast throws if Connect returns a factory of another type; the UI work below runs
            // through OnUiThread.
            AVPFactory factory = (AVPFactory)TestSupport.Connect("AVP");
            TestSupport.OnUiThread(() =>
            {
                factory.createProduct();
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                // Besides the factory and log, the session gets the start flag, a worker name and
                // both unit objects before the summary is built.
                Session.setAttribute(Constant.SESSION_START_COM, true);
                Session.setAttribute(Constant.SESSION_USERNAME, "worker");
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, new UnitTemp());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
                // The summary is the page the home screen shows first; its five middle labels give
                // the data file's values that later tests also rely on.
                SeparateSetting summary = factory.getSummary();
                summary.designDisplay();
                Assert.True(summary.collectdata());
                // Input 12.0 mA, input 50 %, travel 45 %, input range 4 to 20 mA.
                Assert.Equal("12.00", summary.getMidLabelCaption(0));
                Assert.Equal("50.00", summary.getMidLabelCaption(1));
                Assert.Equal("45.00", summary.getMidLabelCaption(2));
                // The range ends are parsed and compared to two decimals, so 4 and 4.00 both pass.
                Assert.Equal(4.0, double.Parse(summary.getMidLabelCaption(3)), 2);
                Assert.Equal(20.0, double.Parse(summary.getMidLabelCaption(4)), 2);
            });
            return factory;
        }

        /// <summary>
        /// Opens the all-functions menu, presses button index on page (handing every dialog, the page's own screen
        /// included, to answer) and returns the texts of the dialogs that opened.
        /// </summary>
        private static List<string> Menu(AVPFactory factory, int page, int index, System.Func<Form, DialogResult> answer)
        {
            // The menu type is set directly in the session instead of through the device screen's
            // button.
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeAllFunction);
            FunctionMenu menu = factory.getFunctionMenu();
            menu.Page = page;
            menu.designDisplay();
            // ButtonEnabled spans both pages, so the slot is index + (page - 1) * 10: page 2,
            // index 3 checks slot 13.
            Assert.True(menu.ButtonEnabled[index + (page - 1) * 10]);
            // An empty result means the press opened no dialog, and the page is then taken from
            // the factory.
            return TestSupport.AnswerDialogs(() => menu.btnMenu_Click(index), answer);
        }

        /// <summary>The page a screen of the plug-in (frmAVPIndividual, frmAVPZeroSpanAdjust, frmAVPSetFlow) shows.</summary>
        private static FormBase Action(Form form)
        {
            // Only non-public instance fields are searched; a form without action_ gives null
            // instead of throwing.
            FieldInfo field = form.GetType().GetField("action_", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? null : (FormBase)field.GetValue(form);
        }

        /// <summary>A screen of the plug-in is kept in screen and closed; any other dialog is answered with answer.</summary>
        private static DialogResult Screen(Form form, Form[] screen, DialogResult answer)
        {
            // Anything not from the plug-in's assembly, message boxes included, gets the caller's
            // answer.
            if (form.GetType().Assembly != typeof(AVPFactory).Assembly)
            {
                return answer;
            }
            // Only the first plug-in screen is kept; it and any later one are closed with Cancel.
            screen[0] = screen[0] ?? form;
            return DialogResult.Cancel;
        }

        /// <summary>Runs an action that opens a screen of the plug-in; returns the page that screen showed.</summary>
        private static FormBase Shown(System.Action action, DialogResult answer)
        {
            // A one-element array serves as a cell that the handler lambda can write and this
            // method can read afterwards.
            Form[] screen = new Form[1];
            TestSupport.AnswerDialogs(action, form => Screen(form, screen, answer));
            // Fails if the action opened no plug-in screen; the result is null when that screen
            // has no action_ field.
            Assert.NotNull(screen[0]);
            return Action(screen[0]);
        }

        /// <summary>Opens a menu item whose page shows in its own screen (and nothing else); returns that page.</summary>
        private static FormBase OpenScreen(AVPFactory factory, int page, int index)
        {
            Form[] screen = new Form[1];
            List<string> texts = Menu(factory, page, index, form => Screen(form, screen, DialogResult.Cancel));
            Assert.NotNull(screen[0]);
            // The screen's title must be the only dialog text, so no message box may open
            // alongside the screen.
            Assert.Equal(new List<string> { screen[0].Text }, texts);
            return Action(screen[0]);
        }

        /// <summary>Answers the dialogs that open, one after another, with answers (the last one repeated).</summary>
        private static System.Func<Form, DialogResult> InTurn(params DialogResult[] answers)
        {
            // next is captured and advanced on every call; Min holds it at the last answer, so
            // InTurn(Yes, Yes, OK) answers a fourth dialog OK as well. With no answers the index
            // is -1 and the lookup throws.
            int next = 0;
            return form => answers[System.Math.Min(next++, answers.Length - 1)];
        }

        private static string Text(string id)
        {
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        [Fact]
        public void StartReachesTheMonitorWithTheTransmittersValues()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Entry 9 of page one opens the monitor in its own screen, and the page taken from
                // it is the AVPMonitor.
                AVPMonitor monitor = Assert.IsType<AVPMonitor>(OpenScreen(factory, 1, 9));
                Assert.Equal(Text("10063"), monitor.Title);

                // All readings on, start, then one poll of each reading as the screen's timer does.
                monitor.btnMenu_Click(11);
                monitor.btnCommand_Click(2);
                for (int i = 0; i < 5; i++)
                {
                    Assert.True(monitor.collectdata2(i));
                }
                // Labels 1, 4 and 7 then carry the summary's input mA, input % and travel %:
                // 12.00, 50.00 and 45.00.
                Assert.Equal("12.00", monitor.screenControl.LabelList[1].Value);
                Assert.Equal("50.00", monitor.screenControl.LabelList[4].Value);
                Assert.Equal("45.00", monitor.screenControl.LabelList[7].Value);
            });
        }

        /// <summary>The page that the factory builds for the display the menu chose, read as the screen reads it.</summary>
        private static T Page<T>(T page) where T : FormBase
        {
            // Generic so the caller keeps the page's own type; designDisplay comes before
            // collectdata, which must report success.
            page.designDisplay();
            Assert.True(page.collectdata());
            return page;
        }

        [Fact]
        public void TagRejectsTooLongAndWritesANewOneThatReadsBack()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The tag page opens on the main screen, so the menu press shows no dialog; the
                // page then comes from getSeparateSetting.
                Assert.Empty(Menu(factory, 1, 0, form => DialogResult.Cancel));
                // Assert.IsType both checks that the page is AVPTAG and returns it typed.
                AVPTAG page = Assert.IsType<AVPTAG>(Page(factory.getSeparateSetting()));
                Assert.Equal("FV-101", page.getMidValue(1));

                // Ten characters are refused with message 10264 alone, answered OK.
                page.setMidValue(1, "FV-1010001");
                List<string> refused = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10264") }, refused);

                page.setMidValue(1, "FV-202");
                // Contains is used because the write may show more than the confirmation.
                Assert.Contains(Text("10078"), TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes));
                // db.id is cleared so that the read button 1 can only show the tag from the
                // device.
                page.ComStack.db.id = "";
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal("FV-202", page.getMidValue(1));
            });
        }

        [Fact]
        public void MemoRejectsTooLongAndWritesLinesThatReadBack()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The memo also opens on the main screen, with no dialog.
                Assert.Empty(Menu(factory, 1, 8, form => DialogResult.Cancel));
                CorrectForm page = Assert.IsType<AVPMemo>(Page(factory.getCorrectForm()));
                // Trim is used because the memo boxes may carry padding after the text.
                Assert.Equal("LINE-A01", page.textBox[4].Value.Trim());
                Assert.Equal("FEED", page.textBox[5].Value.Trim());

                // A 19-character line is refused with a single message; only its start, resource
                // 10256, is compared.
                page.textBox[4].Value = "LINE-A01-0123456789";
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK);
                Assert.Single(refused);
                Assert.StartsWith(Text("10256"), refused[0]);

                page.textBox[4].Value = "LINE-B02";
                page.textBox[5].Value = "STEAM 2";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                // A fresh page from the factory reads the device again, so the lines shown come
                // from the write, not from the edited boxes.
                CorrectForm again = Page(factory.getCorrectForm());
                Assert.Equal("LINE-B02", again.textBox[4].Value.Trim());
                Assert.Equal("STEAM 2", again.textBox[5].Value.Trim());
            });
        }

        /// <summary>Runs action, answering only the message boxes it shows (the screens open under them stay); gives their texts.</summary>
        private static List<string> Messages(System.Action action, DialogResult answer)
        {
            List<string> said = new List<string>();
            TestSupport.AnswerDialogs(action, form =>
            {
                // Forms from the Windows Forms assembly are taken as message boxes; any other
                // dialog gets None and stays open.
                if (form.GetType().Assembly != typeof(Form).Assembly) return DialogResult.None;
                // The message's text comes from the box's msgbox_text field, read through
                // TestSupport.Field.
                said.Add((string)TestSupport.Field(form, "msgbox_text"));
                return answer;
            });
            return said;
        }

        /// <summary>
        /// Runs action (messages before it answered Yes); the screen T it opens goes to work once shown (it reads the
        /// transmitter while it loads), then is closed. The screens open before it, and what opens under it, are left alone.
        /// </summary>
        private static void OnScreen<T>(System.Action action, System.Action<T> work) where T : Form
        {
            T screen = null;
            TestSupport.AnswerDialogs(action, form =>
            {
                // Before T appears, message boxes are answered Yes and other dialogs are left
                // open; after it appears, every further dialog is left to the work code.
                if (screen != null || !(form is T)) return screen == null && form.GetType().Assembly == typeof(Form).Assembly ? DialogResult.Yes : DialogResult.None;
                screen = (T)form;
                // A 100 ms timer polls the form's non-public shown_raised flag, so work runs only
                // after the screen has been shown.
                Timer shown = new Timer { Interval = 100, Enabled = true };
                shown.Tick += delegate
                {
                    if (!(bool)typeof(Form).GetField("shown_raised", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen)) return;
                    // The timer is disposed first so that it cannot tick again while work opens
                    // nested dialogs.
                    shown.Dispose();
                    work(screen);
                    // Setting DialogResult to Cancel closes the modal screen once work returns.
                    screen.DialogResult = DialogResult.Cancel;
                };
                // None lets the screen run its modal loop while the timer waits.
                return DialogResult.None;
            });
        }

        /// <summary>A tap (open) opens the input pad; typed is entered with its Enter. Gives the messages shown.</summary>
        private static List<string> Pad(System.Action open, string typed)
        {
            List<string> said = new List<string>();
            TestSupport.AnswerDialogs(open, form =>
            {
                // Only the input pad is handled; anything else is left open.
                if (!(form is frmInputPad)) return DialogResult.None;
                // The typed text goes into txtOutput and Enter is pressed; any message that raises
                // is answered OK and its text kept.
                Field<TextBox>(form, "txtOutput").Text = typed;
                said.AddRange(Messages(() => TestSupport.Click(form, "btnEnter"), DialogResult.OK));
                // The pad ends with OK only if Enter accepted the value; a refused value closes it
                // with Cancel, so the field keeps its old value.
                return form.DialogResult == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
            });
            return said;
        }

        [Fact]
        public void InputRangeOnTheScreenTakesNumbersThroughThePadAndRefusesALoneMinus()
        {
            OnTheScreen(screen =>
            {
                // Screen menu item 5 is the input range; midText_ holds its two ends and
                // commandButton_ its commands.
                TestSupport.MenuItem(screen, 5);
                TextBox[] range = Field<TextBox[]>(screen, "midText_");
                Button[] commands = Field<Button[]>(screen, "commandButton_");
                Assert.Equal(20.0, double.Parse(range[1].Text), 2);

                ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
                // A lone minus gives message 00116 from the program's resources and leaves the low
                // end at 4.
                Assert.Contains(rm.GetString("00116"), Pad(() => range[0].Focus(), "-"));
                Assert.Equal(4.0, double.Parse(range[0].Text), 2);

                // 12 is accepted without a message; command 2 writes it, answered Yes, and command
                // 1 reads back 4 and 12.
                Assert.Empty(Pad(() => range[1].Focus(), "12"));
                TestSupport.AnswerDialogs(() => commands[2].PerformClick(), DialogResult.Yes);
                commands[1].PerformClick();
                Assert.Equal(4.0, double.Parse(range[0].Text), 2);
                Assert.Equal(12.0, double.Parse(range[1].Text), 2);
            });
        }

        [Fact]
        public void ValveSystemAndFlowCharacteristicWriteTheConfigurationThatReadsBack()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Empty(Menu(factory, 1, 3, form => DialogResult.Cancel));
                CorrectForm valve = Assert.IsType<AVPValveSystem>(Page(factory.getCorrectForm()));
                Assert.Equal(0, valve.pullDown[5].Listindex);                        // air to close
                valve.pullDown[5].Listindex = 1;                                     // air to open
                // Command 3 writes the valve system, confirmed Yes.
                TestSupport.AnswerDialogs(() => valve.btnCommand_Click(3), DialogResult.Yes);
                AVPDatabase db = (AVPDatabase)valve.ComStack.db;
                // The database's pg_conf_readflg is cleared before a new page is built, and that
                // page must show index 1.
                db.pg_conf_readflg = false;
                Assert.Equal(1, Page(factory.getCorrectForm()).pullDown[5].Listindex);

                // OpenScreen checks the type of the screen's page; the page worked on is then
                // built again from getAVPForm.
                AVPFlow flow = Assert.IsType<AVPFlow>(OpenScreen(factory, 1, 6));
                flow = (AVPFlow)Page(factory.getAVPForm());
                Assert.Equal(1, flow.screenControl.PullDownList[0].Listindex);      // equal percent
                // The point-setting button shows only for user defined: hidden at equal percent,
                // visible after selectChange(0).
                Assert.False(flow.screenControl.ButtonList[0].Visible);
                flow.screenControl.PullDownList[0].Listindex = 3;                     // user defined
                flow.selectChange(0);
                Assert.True(flow.screenControl.ButtonList[0].Visible);
                TestSupport.AnswerDialogs(() => flow.btnCommand_Click(3), DialogResult.Yes);
                // collectdata2 reads again, and both the database's flow_chara and the list must
                // show 3.
                flow.collectdata2();
                Assert.Equal(3, db.flow_chara);
                Assert.Equal(3, flow.screenControl.PullDownList[0].Listindex);
            });
        }

        [Fact]
        public void UserFlowCharacteristicShowsItsPointsAndItsGraph()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                OpenScreen(factory, 1, 6);
                AVPFlow flow = (AVPFlow)Page(factory.getAVPForm());
                // The flow page's first menu button opens the point screen, recognised by its
                // AVPSetFlow page and cancelled.
                Assert.IsType<AVPSetFlow>(Shown(() => flow.btnMenu_Click(1), DialogResult.Cancel));

                AVPSetFlowForm page = Page(factory.getAVPSetFlowForm());
                Assert.Equal(Text("10452"), page.Title);
                // Boxes 1 and 9 both show 15 from the data file.
                Assert.Equal(15.0, double.Parse(page.screenControl.TextBoxList[1].Value), 2);
                Assert.Equal(15.0, double.Parse(page.screenControl.TextBoxList[9].Value), 2);

                // The graph view, then back to the points.
                page.btnMenu_Click(3);
                Assert.True(page.screenControl.LabelList[16].Visible);
                page.btnCommand_Click(1);
                Assert.True(page.screenControl.TextBoxList[0].Visible);
            });
        }

        [Fact]
        public void UserFlowPointsOnTheScreenTakeOnlyThePadAndBothPagesWriteAndReadBack()
        {
            OnTheScreen(screen =>
            {
                List<string> seen = new List<string>();
                // Two screens stack: the individual screen from entry 6 of the all-functions menu,
                // then, once user defined is chosen, the point screen from btnFlow1. Each works
                // only after it has shown.
                OnScreen<frmAVPIndividual>(() =>
                {
                    TestSupport.Click(screen, "btnSetting");
                    TestSupport.Click(screen, "btnAll");
                    Field<Button[]>(screen, "funcMenu_")[6].PerformClick();
                }, page =>
                {
                    Field<ComboBox>(page, "cmbBoxFlow1").SelectedIndex = 3;                     // user defined
                    OnScreen<frmAVPSetFlow>(() => Field<Button>(page, "btnFlow1").PerformClick(), flow =>
                    {
                        TextBox[] points = Field<TextBox[]>(flow, "textBox_");
                        Button[] menu = Field<Button[]>(flow, "button_");
                        Button[] commands = Field<Button[]>(flow, "cmdButton_");
                        // tap raises the box's protected OnClick by reflection, as a tap on the
                        // box would, and that click is what opens the pad.
                        System.Action<TextBox> tap = box => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { System.EventArgs.Empty });
                        // Trace of seen: box 9 is read-only and shows 15.00; 20000 is refused with
                        // message 00117; 20 is accepted with no message; on the next page box 10
                        // takes 33; after the write and read box 10 shows 33.00, and back on the
                        // first page box 9 shows 20.00.
                        seen.Add(points[9].ReadOnly + " " + points[9].Text);
                        seen.AddRange(Pad(() => tap(points[9]), "20000"));
                        seen.AddRange(Pad(() => tap(points[9]), "20"));
                        menu[0].PerformClick();                                                 // points 8 to 15
                        seen.AddRange(Pad(() => tap(points[10]), "33"));
                        // Command 2 writes both pages and command 1 reads them back, each answered
                        // Yes through Messages.
                        Messages(() => commands[2].PerformClick(), DialogResult.Yes);
                        Messages(() => commands[1].PerformClick(), DialogResult.Yes);
                        seen.Add(points[10].Text);
                        menu[0].PerformClick();
                        seen.Add(points[9].Text);
                    });
                });
                ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
                // The expected list holds only if the read-only box took its value through the pad
                // and both pages were written.
                Assert.Equal(new List<string> { "True 15.00", rm.GetString("00117"), "33.00", "20.00" }, seen);
            });
        }

        [Fact]
        public void ControlActionWritesTheGainsThatReadBack()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                OpenScreen(factory, 1, 4);
                AVPControlConf page = (AVPControlConf)Page(factory.getAVPControlConf());
                // Boxes 0 and 1 hold the gains read from the device, 2 and 8.
                Assert.Equal(2.0, double.Parse(page.screenControl.TextBoxList[0].Value), 2);
                Assert.Equal(8.0, double.Parse(page.screenControl.TextBoxList[1].Value), 2);

                page.screenControl.TextBoxList[0].Value = "3";
                // Command 2 and then command 1, both answered Yes, must leave box 0 at 3 after the
                // read.
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(1), DialogResult.Yes);
                Assert.Equal(3.0, double.Parse(page.screenControl.TextBoxList[0].Value), 2);
            });
        }

        [Fact]
        public void TravelCutoffRejectsANonNumberAndWritesNewLimitsThatReadBack()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                OpenScreen(factory, 1, 7);
                AVPTravelCutOff page = (AVPTravelCutOff)Page(factory.getAVPTravelCutOff());
                // The upper and lower travel cutoffs read 101 and -1, compared to one decimal.
                Assert.Equal(101.0, double.Parse(page.screenControl.TextBoxList[0].Value), 1);
                Assert.Equal(-1.0, double.Parse(page.screenControl.TextBoxList[1].Value), 1);

                page.screenControl.TextBoxList[0].Value = "abc";
                // A non-number in box 0 is refused: the only message joins 10098 with 10357 in
                // parentheses.
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10098") + "(" + Text("10357") + ")" }, refused);

                page.screenControl.TextBoxList[0].Value = "99";
                page.screenControl.TextBoxList[1].Value = "2";
                // Command 3 writes 99 and 2; command 2 reads them back.
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(99.0, double.Parse(page.screenControl.TextBoxList[0].Value), 1);
                Assert.Equal(2.0, double.Parse(page.screenControl.TextBoxList[1].Value), 1);
            });
        }

        [Fact]
        public void InputAndDriveSimulationsSetSignalsThatReadBack()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Entry 0 of page two is input simulation: its page shows 50.00, and menu 2,
                // confirmed, moves it to 75.00.
                Assert.IsType<AVPDummyInputSignal>(OpenScreen(factory, 2, 0));
                AVPDummyInputSignalForm input = Page(factory.getAVPDummyInput());
                Assert.Equal("50.00", input.screenControl.LabelList[1].Value);
                TestSupport.AnswerDialogs(() => input.btnMenu_Click(2), DialogResult.Yes);
                Assert.Equal("75.00", input.screenControl.LabelList[1].Value);

                // Entry 1 is drive simulation on the same page class: 30.00, then 50.00 after menu
                // 3.
                Assert.IsType<AVPDummyDriveSignal>(OpenScreen(factory, 2, 1));
                AVPDummyInputSignalForm drive = Page(factory.getAVPDummyInput());
                Assert.Equal("30.00", drive.screenControl.LabelList[1].Value);
                TestSupport.AnswerDialogs(() => drive.btnMenu_Click(3), DialogResult.Yes);
                Assert.Equal("50.00", drive.screenControl.LabelList[1].Value);
            });
        }

        [Fact]
        public void InputSimulationOnTheScreenSendsThePercentTypedOnThePad()
        {
            OnTheScreen(screen =>
            {
                // Captured in the outer scope because the screen is closed before the assertion
                // runs.
                string shown = null;
                OnScreen<frmAVPIndividual>(() =>
                {
                    TestSupport.Click(screen, "btnSetting");
                    TestSupport.Click(screen, "btnAll");
                    // btnCommand23 turns to page two, so funcMenu_[0] is the eleventh entry
                    // overall.
                    TestSupport.Click(screen, "btnCommand23");
                    Field<Button[]>(screen, "funcMenu_")[0].PerformClick();             // O: input simulation
                }, page =>
                {
                    // duInputbut6 opens the pad; the 40 entered there is sent and shown as 40.00
                    // in the second label.
                    Pad(() => Field<Button>(page, "duInputbut6").PerformClick(), "40");
                    shown = Field<Label[]>(page, "dummyInputLabel_")[1].Text;
                });
                Assert.Equal("40.00", shown);
            });
        }

        [Fact]
        public void TravelSensorCalibrationOpensTheDummyOutputAndTheOutputCorrection()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Entry 3 of page two opens travel transmission in its own screen; the page used
                // is then built again from the factory.
                AVPTravelTransmissiorForm menu = Assert.IsType<AVPTravelTransmissior>(OpenScreen(factory, 2, 3));
                menu = Page(factory.getAVPTravelTransmissiorForm());

                // Dummy output: the screen's second button, then the page the screen shows for it.
                menu.btnMenu_Click(2);
                AVPDummyInputSignalForm giji = Assert.IsType<AVPOutputModeGiji>(Page(factory.getAVPDummyInput()));
                Assert.Equal("50.00", giji.screenControl.LabelList[1].Value);
                TestSupport.AnswerDialogs(() => giji.btnMenu_Click(2), DialogResult.Yes);
                Assert.Equal("75.00", giji.screenControl.LabelList[1].Value);

                // Output correction: the first button, then its 0 % and 100 % pages.
                menu.btnMenu_Click(1);
                AVPTravelTransmissiorForm dac = Assert.IsType<AVPCorrectDAC>(Page(factory.getAVPTravelTransmissiorForm()));
                TestSupport.AnswerDialogs(() => dac.btnMenu_Click(1), DialogResult.OK);
                AVPCorrectDACForm zero = Assert.IsType<AVPCorrectDAC0>(Page(factory.getAVPCorrectDACForm()));
                Assert.Empty(TestSupport.AnswerDialogs(() => zero.btnMenu_Click(1), DialogResult.OK));
                TestSupport.AnswerDialogs(() => dac.btnMenu_Click(2), DialogResult.OK);
                AVPCorrectDACForm span = Assert.IsType<AVPCorrectDAC100>(Page(factory.getAVPCorrectDACForm()));
                Assert.Empty(TestSupport.AnswerDialogs(() => span.btnMenu_Click(2), DialogResult.OK));
            });
        }

        [Fact]
        public void ZeroSpanAdjustmentReadsTheInputAndTravelAndTurnsTheAngle()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.IsType<AVPZeroSpanAdjust>(OpenScreen(factory, 1, 2));
                AVPZeroSpanAdjustForm page = Page(factory.getAVPZeroSpanAdjustForm());
                Assert.Equal(Text("10315"), page.Title);

                // The cutoff button returns 0 and fills labels 6 to 8 with input mA, input % and
                // travel %: 12.00, 50.00 and 45.00.
                Assert.Equal(0, page.btnMenu_Click((int)frmAVPZeroSpanAdjust.MenuButtonDispCode.cutOff));
                Assert.Equal("12.00", page.screenControl.LabelList[6].Value);
                Assert.Equal("50.00", page.screenControl.LabelList[7].Value);
                Assert.Equal("45.00", page.screenControl.LabelList[8].Value);

                // Zero adjustment chosen: the angle buttons come on once the cutoff is read.
                Assert.False(page.screenControl.ButtonList[(int)frmAVPZeroSpanAdjust.ButtonButtonCode.up].Enabled);
                page.screenControl.RadioButtonList[0].Listindex = 1;
                int ret = 0;
                // ret is assigned inside the action so that selectChange's return is kept while
                // its dialog is answered OK.
                TestSupport.AnswerDialogs(() => ret = page.selectChange((int)frmAVPZeroSpanAdjust.SelectIndex.OutputZeroList), DialogResult.OK);
                Assert.Equal(0, ret);
                Assert.True(page.screenControl.ButtonList[(int)frmAVPZeroSpanAdjust.ButtonButtonCode.up].Enabled);
                // The input-span button then opens nothing.
                Assert.Empty(TestSupport.AnswerDialogs(() => page.btnMenu_Click((int)frmAVPZeroSpanAdjust.MenuButtonDispCode.input_span), DialogResult.OK));
            });
        }

        [Fact]
        public void SummaryPagesViewAndStatusShowTheTransmittersValues()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The summary's calibration button opens the settings summary in its own screen.
                SeparateSetting summary = factory.getSummary();
                summary.designDisplay();
                Assert.True(summary.collectdata());
                // The summary's button 3 opens the settings summary screen; its menu 1 returns 1,
                // and the graph built next holds Lrv 4, Urv 20 and ShutHi 101, matching the input
                // range and upper cutoff the other tests read.
                Assert.IsType<AVPSummary2>(Shown(() => summary.cmdButton_Click(3), DialogResult.Cancel));
                AVPSummary2Form settings = Page(factory.getAVPSummary2());
                Assert.Equal(1, settings.btnMenu_Click(1));
                AVPSummaryGraphForm graph = Assert.IsType<AVPSummaryGraph>(Page(factory.getAVPSummaryGraph()));
                Assert.Equal(4, graph.Lrv);
                Assert.Equal(20, graph.Urv);
                Assert.Equal(101, graph.ShutHi);

                ViewForm view = Page(factory.getViewForm());
                // Data may be null, so it falls back to an empty string before Trim; the view must
                // have a row holding FV-101.
                Assert.Contains(view.viewList.ToArray(), entry => "FV-101".Equals((((ViewForm.ViewList)entry).Data ?? "").Trim()));

                StatusForm status = Page(factory.getStatusForm());
                // The status list holds one entry, No failure.
                Assert.Equal(new object[] { "No failure" }, status.getStatus().ToArray());
            });
        }

        [Fact]
        public void MaintenancePagesOpenWithTheTransmittersValuesAndRunTheirCommands()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // These items are offered in the configuration mode.
                Session.setAttribute(Constant.SESSION_OPE_MODE, Constant.OPE_CONFIG_MODE);

                // Device information: software version 2.1, model code from mx, serial number and type.
                AVPDeviceInformationForm info = Assert.IsType<AVPDeviceInformation>(OpenScreen(factory, 2, 5));
                // Labels 1 and 5 show the software version and the combined model, serial and type
                // code.
                info = Page(factory.getAVPDeviceInfomation());
                Assert.Equal("2.1", info.screenControl.LabelList[1].Value);
                Assert.Equal("1256341217", info.screenControl.LabelList[5].Value);

                // Save/reset: the user data is saved.
                Assert.IsType<AVPSaveReset>(OpenScreen(factory, 2, 6));
                AVPSaveResetForm save = Page(factory.getAVPSaveReset());
                // Save asks twice and then reports: the answers are Yes, Yes, then OK, and message
                // 10602 must be among the texts.
                Assert.Contains(Text("10602"), TestSupport.AnswerDialogs(() => save.btnMenu_Click(0), InTurn(DialogResult.Yes, DialogResult.Yes, DialogResult.OK)));

                // Input calibration at 4 mA, then the input read back.
                Assert.Empty(Menu(factory, 2, 2, form => DialogResult.Cancel));
                CorrectForm input = Assert.IsType<AVPCorrectInput>(Page(factory.getCorrectForm()));
                // The 4 mA calibration is answered OK, Yes, Yes in turn, and message 10607 must
                // appear.
                List<string> asked = TestSupport.AnswerDialogs(() => input.btnMenu_Click(1), InTurn(DialogResult.OK, DialogResult.Yes, DialogResult.Yes));
                Assert.Contains(Text("10607"), asked);

                // I/O settings: a new PV type is written and reads back.
                Assert.IsType<AVPDE>(OpenScreen(factory, 2, 7));
                AVPDEForm de = Page(factory.getAVPDE());
                // Pull-down 2 goes from 0 to 1 and is written with command 3; it must read back as
                // 1 once de_conf_readflg is cleared and a new page built.
                Assert.Equal(0, de.screenControl.PullDownList[2].Listindex);
                de.screenControl.PullDownList[2].Listindex = 1;
                TestSupport.AnswerDialogs(() => de.btnCommand_Click(3), DialogResult.Yes);
                ((AVPDatabase)de.ComStack.db).de_conf_readflg = false;
                Assert.Equal(1, Page(factory.getAVPDE()).screenControl.PullDownList[2].Listindex);
            });
        }

        [Fact]
        public void AutoSetupRunsAndShowsTheSettingsItFound()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.IsType<AVPAutoSetup>(OpenScreen(factory, 1, 1));
                AVPAutoSetupForm page = Page(factory.getAVPAutoSetup());
                // Auto setup's dialogs get OK, Yes, OK in turn, with any later one also answered
                // OK; message 10445 must be among them.
                List<string> texts = TestSupport.AnswerDialogs(() => page.btnMenu_Click(0), InTurn(DialogResult.OK, DialogResult.Yes, DialogResult.OK));
                Assert.Contains(Text("10445"), texts);

                // The page has chosen the result display, which the screen then shows.
                AVPAutoSetupDisplayForm result = Assert.IsType<AVPAutoSetupDiplay>(Page(factory.getAVPAutoSetupDisplay()));
                Assert.Equal(Text("10422"), result.screenControl.LabelList[0].Value);
            });
        }

        [Fact]
        public void ZeroSpanAngleRejectsANonNumberAndWritesAnglesThatReadBack()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // As the function menu's displayZeroSpanAngle chooses it (no menu button calls it).
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, Selrinia.AVP.displayForms.displayZeroSpanAngle);
                Session.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.AVP.NextDisplayForm.nextZeroSpanAngle);
                AVPZeroSpanAngleForm page = Assert.IsType<AVPZeroSpanAngle>(Page(factory.getAVPZeroSpanAngle()));
                // Boxes 0 and 1 read 90 and 0.
                Assert.Equal(90.0, double.Parse(page.screenControl.TextBoxList[0].Value), 1);
                Assert.Equal(0.0, double.Parse(page.screenControl.TextBoxList[1].Value), 1);

                page.screenControl.TextBoxList[0].Value = "x";
                // A non-number in box 0 gives the single message 10098(10400).
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10098") + "(" + Text("10400") + ")" }, refused);

                page.screenControl.TextBoxList[0].Value = "85";
                page.screenControl.TextBoxList[1].Value = "5";
                // Command 3 writes 85 and 5; command 2 reads them back.
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(85.0, double.Parse(page.screenControl.TextBoxList[0].Value), 1);
                Assert.Equal(5.0, double.Parse(page.screenControl.TextBoxList[1].Value), 1);
            });
        }

        [Fact]
        public void MenusDeviceFormAndUnitChoiceOpen()
        {
            AVPFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The preparation menu shows title 10051, with 10314 on its second button.
                Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typePreparation);
                FunctionMenu easy = factory.getFunctionMenu();
                easy.designDisplay();
                Assert.Equal(Text("10051"), easy.Title);
                Assert.Equal(Text("10314"), easy.ButtonCaption[1]);

                // The maintenance menu's first button opens the monitor in its own screen.
                Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeMaintenance);
                FunctionMenu maintenance = factory.getFunctionMenu();
                maintenance.designDisplay();
                Assert.Equal(Text("10052"), maintenance.Title);
                Assert.Equal(Text("10063"), maintenance.ButtonCaption[0]);
                Assert.IsType<AVPMonitor>(Shown(() => maintenance.btnMenu_Click(0), DialogResult.Cancel));

                // The device screen's page is AVPDeviceForm, and it reads the device.
                DeviceForm device = Assert.IsType<AVPDeviceForm>(factory.getDeviceForm());
                device.designDisplay();
                Assert.True(device.collectdata());

                ChooseUnit unit = factory.getChooseUint();
                Assert.Equal(Text("10305"), unit.GetMenuText());
                // The unit choice, shown modally and cancelled, is the only dialog seen; it is
                // disposed afterwards.
                List<string> shown = TestSupport.AnswerDialogs(() => unit.ShowDialog(), DialogResult.Cancel);
                Assert.Single(shown);
                unit.Dispose();
            });
        }
            /// <summary>
            /// Finds an instance field by name whatever its access; a wrong name throws
            /// NullReferenceException, and a wrong type makes the cast throw.
            /// </summary>
            private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartOnTheHomeScreenShowsTheSummaryAndTheTagPageWritesOnTheScreen()
        {
            // Connect comes first so that SystemParameter and the application's sysprm exist; the
            // settings file text and the AVP unit entry are saved here and put back in finally,
            // even when an assertion fails.
            TestSupport.Connect("AVP");
            string path = Selrinia.Comm.SFCabst.SystemParameter.GetInstance().DocPath;
            string saved = System.IO.File.ReadAllText(path);
            System.Collections.Hashtable sysprm = (System.Collections.Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            object unit = sysprm[AVPConstant.SYSPRM_UNIT_AVP];
            try
            {
                TestSupport.OnUiThread(() =>
                {
                    // Start: the worker's name, the two questions, and this model's unit choice (OK).
                    Form home = TestSupport.OpenHome();
                    TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), dialog =>
                    {
                        // The unit dialog's OK button is pressed and OK returned; frmUser gets the
                        // worker name; every other dialog is answered Yes.
                        if (dialog is frmAVPUnitSetting)
                        {
                            Field<Button>(dialog, "btnOk").PerformClick();
                            return DialogResult.OK;
                        }
                        if (dialog.GetType().Name != "frmUser") return DialogResult.Yes;
                        Field<TextBox>(dialog, "txtUser").Text = "worker";
                        return DialogResult.OK;
                    });
                    Form screen = Field<Form>(home, "frm_");
                    Assert.IsType<AVPSummary>(Field<FormBase>(screen, "action_"));
                    // The summary's first middle label shows the input, 12.00.
                    Assert.Equal("12.00", Field<Label[]>(screen, "midLabel_")[0].Text);

                    // The tag page from the all-functions menu, on the screen: a new tag is written and read back.
                    TestSupport.AnswerDialogs(() => TestSupport.Click(screen, "btnSetting"), DialogResult.Yes);
                    TestSupport.AnswerDialogs(() => TestSupport.Click(screen, "btnAll"), DialogResult.Yes);
                    // Entry 0 of page one is the tag page, shown on the screen itself: midText_[1]
                    // is the tag, commandButton_[2] writes it and [1] reads it back.
                    Field<Button[]>(screen, "funcMenu_")[0].PerformClick();
                    TextBox tag = Field<TextBox[]>(screen, "midText_")[1];
                    Button[] commands = Field<Button[]>(screen, "commandButton_");
                    Assert.Equal("FV-101", tag.Text);
                    tag.Text = "FV-202";
                    TestSupport.AnswerDialogs(() => commands[2].PerformClick(), DialogResult.Yes);
                    commands[1].PerformClick();
                    Assert.Equal("FV-202", tag.Text);
                    TestSupport.AnswerDialogs(() => TestSupport.Click(screen, "btnHome"), DialogResult.Yes);
                    // Home ends the session inside the UI call, and startSession gives the next
                    // test a new one.
                    Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
                });
            }
            finally
            {
                System.IO.File.WriteAllText(path, saved);
                sysprm[AVPConstant.SYSPRM_UNIT_AVP] = unit;
            }
        }

        /// <summary>
        /// Start from the home screen as a user does (a unit chosen before: Start asks for none), the setting mode,
        /// which offers every item of the menu; body gets the individual screen, then Home ends the session.
        /// </summary>
        private static void OnTheScreen(System.Action<Form> body)
        {
            // Connect loads the plug-in and its parameters before the unit entry is read.
            TestSupport.Connect("AVP");
            System.Collections.Hashtable sysprm = (System.Collections.Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            object unit = sysprm[AVPConstant.SYSPRM_UNIT_AVP];
            // With a unit already chosen, Start asks for none; the old entry is restored in
            // finally.
            sysprm[AVPConstant.SYSPRM_UNIT_AVP] = "0";
            try
            {
                TestSupport.OnUiThread(() =>
                {
                    Form home = TestSupport.OpenHome();
                    TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), dialog =>
                    {
                        if (dialog.GetType().Name != "frmUser") return DialogResult.Yes;
                        Field<TextBox>(dialog, "txtUser").Text = "worker";
                        return DialogResult.OK;
                    });
                    Form screen = Field<Form>(home, "frm_");
                    // Setting, then Set Mode, with any questions answered Yes, puts the screen in
                    // the setting mode.
                    TestSupport.AnswerDialogs(() => { TestSupport.Click(screen, "btnSetting"); TestSupport.Click(screen, "btnSetMode"); }, DialogResult.Yes);
                    body(screen);
                    // TestSupport.Home leaves the screen after body has run.
                    TestSupport.Home(screen);
                });
            }
            finally
            {
                sysprm[AVPConstant.SYSPRM_UNIT_AVP] = unit;
            }
        }

        [Fact]
        public void FromStartEveryButtonOfTheAllMenuOpensThePageItsCaptionNames()
        {
            OnTheScreen(screen =>
            {
                // Every shown button as a user presses it: setting, ALL, next page, the button. The page it opens, on
                // the screen or in a screen of its own, carries the button's caption as its title.
                int shown = 0;
                // Twenty slots over two pages; a hidden button makes the action return early with
                // caption still null, and that slot is skipped.
                for (int slot = 0; slot < 20; slot++)
                {
                    string caption = null;
                    Form own = null;
                    TestSupport.AnswerDialogs(() =>
                    {
                        TestSupport.Click(screen, "btnSetting");
                        TestSupport.Click(screen, "btnAll");
                        if (slot >= 10) TestSupport.Click(screen, "btnCommand23");
                        Button button = Field<Button[]>(screen, "funcMenu_")[slot % 10];
                        if (!button.Visible) return;
                        caption = button.Text;
                        button.PerformClick();
                    }, dialog =>
                    {
                        // Message boxes and other forms outside the plug-in are answered Yes; the
                        // first plug-in screen is kept, and every one is closed with Cancel.
                        if (dialog.GetType().Assembly != typeof(AVPFactory).Assembly) return DialogResult.Yes;
                        own = own ?? dialog;
                        return DialogResult.Cancel;
                    });
                    if (caption == null) continue;
                    // The title is read from the plug-in's own screen if one opened, otherwise
                    // from the main screen.
                    Assert.Equal(caption, Field<Label>(own ?? screen, "lblText").Text);
                    shown++;
                }
                // 17 of the 20 slots must be visible and pressed in the setting mode.
                Assert.Equal(17, shown);
            });
        }
    }
}
