/*
 * Drives the PTG plug-in end to end with xUnit facts, in two ways: some facts build the factory
 * with Start and reach each page through Menu, and others open the real home form with
 * StartOnTheIndividualScreen and click its buttons. All work on forms runs inside
 * TestSupport.OnUiThread. Every dialog a step raises is answered through
 * TestSupport.AnswerDialogs, whose returned list of messages many asserts compare exactly or by
 * Contains. Start fills the shared session, Menu reads the chosen display back from it, and the
 * factory then hands out the matching page. Write checks follow one order: change a value, send
 * it, clear the local copy, read again and compare. Steps that change the unit choice save the
 * settings file and the system parameter entry first and restore them in finally blocks.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.PTG;
using Selrinia.PTG.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The PTG plug-in (model key PTG: ut F, sw_ver E3) over the stand-in transmitter stubs/devices/PTG.txt.</summary>
    public class PTGTests
    {
        /// <summary>
        /// Looks the session up through the application context on every access rather than keeping
        /// a copy, so helpers and tests always reach it through the same call.
        /// </summary>
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>Start as the home screen does after loading the plug-in: product, session, first summary.</summary>
        private static PTGFactory Start()
        {
            // The object TestSupport.Connect returns is cast to PTGFactory, so any other factory
            // type throws InvalidCastException here, before anything touches the session.
            PTGFactory factory = (PTGFactory)TestSupport.Connect("PTG");
            TestSupport.OnUiThread(() =>
            {
                // The product is created first; the session keys are then filled before
                // getSummary, because the summary page is built and read only after they are in
                // place.
                factory.createProduct();
                // These are the keys the home screen would leave after loading the plug-in, and
                // Menu and every page later read the same session.
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_START_COM, true);
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_USERNAME, "worker");
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
                SeparateSetting summary = factory.getSummary();
                summary.designDisplay();
                // collectdata reads the transmitter; the captions checked next are only meaningful
                // when it returns true.
                Assert.True(summary.collectdata());
                // Output 0.5, input 0.25 of URL 1000 kPa, LRV 0.0 and span 0.5, shown in MPa (the gauge default).
                Assert.Equal("MPa", summary.getRightlValue(1));
                // The output percent comes from input over span: (0.25 - 0.0) / 0.5 = 0.5, which
                // shows as "50.00" with two decimals.
                Assert.Equal("50.00", summary.getMidLabelCaption(0));
                // Numeric captions are parsed and compared to three places, so the check holds
                // whatever trailing digits the page prints; 0.25 MPa is 250 of the 1000 kPa URL.
                Assert.Equal(0.25, double.Parse(summary.getMidLabelCaption(1)), 3);
                // Caption 3 is the span; caption 2 is skipped here, and the monitor test shows it
                // as 0.0.
                Assert.Equal(0.5, double.Parse(summary.getMidLabelCaption(3)), 3);
            });
            // The factory was assigned before the UI-thread block, so it is returned even though
            // all its setup ran inside that block.
            return factory;
        }

        /// <summary>Opens the all-functions menu, presses button index on page, returns the next display it asks for.</summary>
        private static NextDisplayForm Menu(PTGFactory factory, int page, int index, displayForms expected)
        {
            // The menu type has to be in the session before the menu is fetched and designed.
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeAllFunction);
            FunctionMenu menu = factory.getFunctionMenu();
            menu.Page = page;
            menu.designDisplay();
            // ButtonEnabled is one flat array with ten buttons per page, so page 2, index 4 checks
            // entry 4 + (2 - 1) * 10 = 14.
            Assert.True(menu.ButtonEnabled[index + (page - 1) * 10]);
            // A press that returns 0 has stored the chosen display and the next display in the
            // session; the two following lines read both back.
            Assert.Equal(0, menu.btnMenu_Click(index));
            Assert.Equal(expected, (displayForms)Session.getAttribute(Constant.SESSION_DISPLAYFORM));
            // The caller compares this value with the NextDisplayForm it expects and then asks the
            // factory for the matching form kind.
            return (NextDisplayForm)Session.getAttribute(Constant.SESSION_NEXT_DISPLAY);
        }

        /// <summary>The message a message box shows (as TestSupport reads it).</summary>
        private static string Message(Form form)
        {
            // The message text sits in a non-public instance field named msgbox_text; a form type
            // without that field falls back to its window title.
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return message != null ? (string)message.GetValue(form) : form.Text;
        }

        private static T Get<T>(object form, string field)
        {
            // The field is looked up as public or non-public instance; an unknown name makes
            // GetField return null and the chained GetValue throw, and a field of another type
            // makes the cast throw.
            return (T)form.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string Text(string id)
        {
            // Captions and messages are checked against the device resource manager kept in the
            // application context, so the asserts hold for whatever culture GetString resolves.
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        /// <summary>The choices the unit selection showed at the last start.</summary>
        private static string[] unitChoices;

        /// <summary>
        /// Start on the home screen with a fresh copy of the transmitter: worker name, every safety question
        /// answered Yes, the unit choice (first start in English) confirmed; returns the individual screen.
        /// The unit choice is written to the settings file and table shared by the run: both are put back.
        /// </summary>
        private static Form StartOnTheIndividualScreen()
        {
            // A GUID in "N" format (32 hex digits) makes each start write to its own temporary
            // file, so writes made in one fact never reach the file another fact reads.
            string copy = Path.Combine(Path.GetTempPath(), "stub-PTG-" + System.Guid.NewGuid().ToString("N") + ".txt");
            File.Copy(Path.Combine(TestSupport.Devices, "PTG.txt"), copy);
            // STUB_DEVICE is set for the whole process before the home form opens, so the
            // connection made from it reads this copy.
            System.Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            Form home = TestSupport.OpenHome();
            TestSupport.OnUiThread(() =>
            {
                // The settings file bytes and the current table entry are taken before Start is
                // pressed, because choosing the unit writes to both.
                string settings = Selrinia.Comm.SFCabst.SystemParameter.GetInstance().DocPath;
                byte[] saved = File.ReadAllBytes(settings);
                Hashtable parameters = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
                // before may be null when the table has no entry yet; it is put back as it was
                // either way.
                object before = parameters[PTGConstant.SYSPRM_UNIT_PTG];
                try
                {
                    // Clicking btnStart raises a chain of dialogs; the handler answers each one
                    // according to its runtime class name.
                    TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), dialog =>
                    {
                        switch (dialog.GetType().Name)
                        {
                            case "frmUser":
                                // The user dialog gets its name typed in before it is closed with
                                // OK.
                                Get<TextBox>(dialog, "txtUser").Text = "worker";
                                return DialogResult.OK;
                            case "frmUnitSetting":
                                // The three radio captions are read in order before the choice is
                                // confirmed; StartAsksForTheUnitsByTheirNames compares them.
                                unitChoices = new[] { "radioBtnUnit1", "radioBtnUnit2", "radioBtnUnit3" }.Select(n => Get<RadioButton>(dialog, n).Text).ToArray();
                                // btnOk is clicked so the dialog itself stores the default choice,
                                // and OK is still returned to close it.
                                TestSupport.Click(dialog, "btnOk");
                                return DialogResult.OK;
                            default:
                                // Every other dialog, including each safety question, is answered
                                // Yes.
                                return DialogResult.Yes;
                        }
                    });
                }
                finally
                {
                    // The finally block restores both stores even when a dialog handler or assert
                    // throws partway through the start.
                    File.WriteAllBytes(settings, saved);
                    parameters[PTGConstant.SYSPRM_UNIT_PTG] = before;
                }
            });
            // The home form keeps the individual screen in its frm_ field once Start has finished.
            return Get<Form>(home, "frm_");
        }

        /// <summary>On the individual screen: the menu buttons, all functions, page, then button index of the function menu.</summary>
        private static void OpenPage(Form individual, int page, int index)
        {
            // Each click can raise questions, and all of them are answered Yes so the menu opens.
            TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSetting"), DialogResult.Yes);
            TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnAll"), DialogResult.Yes);
            // Only pages 1 and 2 are handled; the second button of commandButton2_ turns to page 2
            // before a function is pressed.
            if (page == 2)
            {
                Get<Button[]>(individual, "commandButton2_")[1].PerformClick();
            }
            // index counts within the current page, from 0 to 9.
            Button button = Get<Button[]>(individual, "funcMenu_")[index];
            TestSupport.AnswerDialogs(() => button.PerformClick(), DialogResult.Yes);
        }

        /// <summary>
        /// Checks the unit captions that the first start showed, in radio-button order.
        /// </summary>
        [Fact]
        public void StartAsksForTheUnitsByTheirNames()
        {
            StartOnTheIndividualScreen();
            Assert.Equal(new[] { "kPa, MPa, degC", "mmH20, kgf/cm2, degC", "inH20, PSI, degF" }, unitChoices);
        }

        /// <summary>
        /// The individual screen starts on the summary and then switches to the monitor, which
        /// reads the transmitter again.
        /// </summary>
        [Fact]
        public void StartReachesTheMonitorWithTheTransmittersValues()
        {
            Form individual = StartOnTheIndividualScreen();
            TestSupport.OnUiThread(() =>
            {
                // The action_ field holds the page the screen is showing; right after start that
                // is the summary.
                Assert.IsType<PTGSummary>(Get<FormBase>(individual, "action_"));
                Assert.Equal("50.00", Get<Label[]>(individual, "midLabel_")[0].Text);

                // All functions, first page, fourth button: the monitor, with the values read again.
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSetting"), DialogResult.Yes);
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnAll"), DialogResult.Yes);
                // Index 3 is the fourth button of page 1; its caption is checked against the
                // resource text before it is pressed.
                Button monitor = Get<Button[]>(individual, "funcMenu_")[3];
                Assert.Equal(Text("10063"), monitor.Text);
                // Pressing the monitor button answers Cancel to whatever it asks, and the screen
                // still moves on to the monitor.
                TestSupport.AnswerDialogs(() => monitor.PerformClick(), DialogResult.Cancel);
                SeparateSetting page = Get<SeparateSetting>(individual, "action_");
                Assert.IsType<PTGMonitor>(page);
                Assert.Equal(Text("10063"), Get<Label>(individual, "lblText").Text);
                Label[] values = Get<Label[]>(individual, "midLabel_");
                Assert.Equal("50.00", values[0].Text);
                Assert.Equal(0.25, double.Parse(values[1].Text), 3);
                // Caption 2 is the value the summary check in Start skips; here it reads 0.0.
                Assert.Equal(0.0, double.Parse(values[2].Text), 3);
                Assert.Equal(0.5, double.Parse(values[3].Text), 3);
                // The auto refresh button starts the timer (3) and each tick reads again.
                Assert.Equal(3, page.rightButton_Click(5));
                // timerRenew performs one tick by hand instead of waiting for the timer, and the
                // caption stays at the value read.
                page.timerRenew();
                Assert.Equal("50.00", page.getMidLabelCaption(0));
                // A second press of the same button returns 3 again.
                Assert.Equal(3, page.rightButton_Click(5));
            });
        }

        /// <summary>
        /// Too long a tag is refused without writing; a lower-case tag is written, cleared locally,
        /// and read back in upper case.
        /// </summary>
        [Fact]
        public void TagRejectsTooLongAndWritesANewOneThatReadsBack()
        {
            PTGFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Page 1, index 0 leads to the tag page.
                Assert.Equal(NextDisplayForm.nextSeparateSetting, Menu(factory, 1, 0, displayForms.displayTag));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<PTGTAG>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("PG-101", page.getMidValue(1));

                // "PG-1010001" has ten characters; the exact single-message list shows the refusal
                // comes with no confirmation question.
                page.setMidValue(1, "PG-1010001");
                Assert.Equal(new List<string> { Text("10264") }, TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK));

                page.setMidValue(1, "pg-777");
                // Contains is used because sending raises more than one dialog; the asserted
                // message has to be among them.
                Assert.Contains(Text("10078"), TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes));
                // Clearing the stored tag makes sure the read that follows takes it from the
                // transmitter and not from the local copy.
                page.ComStack.db.id = "";
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal("PG-777", page.getMidValue(1));
            });
        }

        /// <summary>
        /// Range values are sent only after a Yes; a No leaves the transmitter unchanged.
        /// </summary>
        [Fact]
        public void RangeWritesNewValuesThatReadBack()
        {
            PTGFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Page 1, index 1 leads to the range page.
                Assert.Equal(NextDisplayForm.nextSeparateSetting, Menu(factory, 1, 1, displayForms.displayRange));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<PTGRange>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal(0.0, double.Parse(page.getMidValue(0)), 3);
                Assert.Equal(0.5, double.Parse(page.getMidValue(1)), 3);
                // Caption 3 is the upper limit: the 1000 kPa URL shown as 1.0 MPa.
                Assert.Equal(1.0, double.Parse(page.getMidLabelCaption(3)), 3);

                // As the input pad leaves LRV 0.1 and URV 0.6 MPa; declining the question writes nothing.
                page.setMidValue(0, "0.1");
                // Both the text and the Work fields are set, because the input pad leaves a value
                // in both places.
                page.Work1 = 0.1;
                page.setMidValue(1, "0.6");
                page.Work2 = 0.6;
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.No);
                // After the No, the LRV held locally is still 0.0, so nothing was taken over.
                Assert.Equal(0.0, page.ComStack.db.lrv.FLP2Double(), 3);
                Assert.Contains(Text("10078"), TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes));

                // The LRV is zeroed locally before the read, so 0.1 can only come back from the
                // transmitter.
                page.ComStack.db.lrv.Double2FLP(0);
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal(0.1, double.Parse(page.getMidValue(0)), 3);
                Assert.Equal(0.6, double.Parse(page.getMidValue(1)), 3);
            });
        }

        /// <summary>
        /// Damping, then the DE configuration, each written with a Yes, reset locally and read
        /// back.
        /// </summary>
        [Fact]
        public void DampingAndDEConfigurationWriteNewValuesThatReadBack()
        {
            PTGFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Page 1, index 2 opens the damping page.
                Assert.Equal(NextDisplayForm.nextCorrect, Menu(factory, 1, 2, displayForms.displayDamping));
                CorrectForm damping = factory.getCorrectForm();
                Assert.IsType<PTGDamping>(damping);
                damping.designDisplay();
                Assert.True(damping.collectdata());
                Assert.Equal(4, damping.pullDown[8].Listindex);          // 0C: 1 s

                damping.pullDown[8].Listindex = 6;                        // 12: 4 s
                // Button 3 sends and button 2 reads; the list index is set to 0 between them so
                // that the read has to restore 6.
                TestSupport.AnswerDialogs(() => damping.btnCommand_Click(3), DialogResult.Yes);
                damping.pullDown[8].Listindex = 0;
                TestSupport.AnswerDialogs(() => damping.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(6, damping.pullDown[8].Listindex);
                // The high bit of conf_damp is masked away, so only the low seven bits are
                // compared with 0x12.
                Assert.Equal(0x12, damping.ComStack.db.conf_damp & 0x7F);

                // Page 2, index 5 is entry 15 of the flat button array and opens the DE
                // configuration.
                Assert.Equal(NextDisplayForm.nextCorrect, Menu(factory, 2, 5, displayForms.displayDEConf));
                CorrectForm de = factory.getCorrectForm();
                Assert.IsType<PTGDEConf>(de);
                de.designDisplay();
                Assert.True(de.collectdata());
                Assert.Equal(0, de.pullDown[3].Listindex);                // B/O Low
                // Index -1 leaves the PV choice empty, and sending is refused with exactly one
                // message.
                de.pullDown[5].Listindex = -1;
                Assert.Equal(new List<string> { Text("10293") }, TestSupport.AnswerDialogs(() => de.btnCommand_Click(3), DialogResult.OK));

                de.pullDown[5].Listindex = 0;
                de.pullDown[3].Listindex = 2;                             // LKG
                TestSupport.AnswerDialogs(() => de.btnCommand_Click(3), DialogResult.Yes);
                de.pullDown[3].Listindex = 0;
                TestSupport.AnswerDialogs(() => de.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(2, de.pullDown[3].Listindex);

                // PV type code 3 ("undefined") read from the transmitter shows no PV choice.
                ulong code;
                // The raw write_de_conf call is bracketed by showProgress and closeProgress; code
                // receives the out value and is not checked.
                de.ComStack.showProgress(1);
                Assert.True(de.ComStack.write_de_conf(1, 0x03, out code));
                de.ComStack.closeProgress();
                // The read after writing type code 3 leaves no PV selected, which shows as list
                // index -1.
                TestSupport.AnswerDialogs(() => de.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(-1, de.pullDown[5].Listindex);
            });
        }

        /// <summary>
        /// Memo boxes 4 and 5 refuse too long a text, take lower-case text, and read it back in
        /// upper case.
        /// </summary>
        [Fact]
        public void MemoRefusesTooLongAndWritesNewMemosThatReadBack()
        {
            PTGFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(NextDisplayForm.nextCorrect, Menu(factory, 1, 8, displayForms.displayMemo));
                CorrectForm page = factory.getCorrectForm();
                Assert.IsType<PTGMemo>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("LINE-C03", page.textBox[4].Value);
                Assert.Equal("WATER", page.textBox[5].Value);

                // The text has 20 characters; the single message joins two resource strings, the
                // second in parentheses.
                page.textBox[4].Value = "LINE-C03-PUMP-OUTLET";
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10256") + "(" + Text("10011") + ")" }, refused);

                page.textBox[4].Value = "line-d04 pump";
                page.textBox[5].Value = "oil";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                // Box 4 is cleared locally so the read that follows has to restore it from the
                // transmitter.
                page.textBox[4].Value = "";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal("LINE-D04 PUMP", page.textBox[4].Value);
                Assert.Equal("OIL", page.textBox[5].Value);
            });
        }

        /// <summary>
        /// The output page sets the output from menu buttons; the any-value page refuses an empty
        /// or non-numeric entry.
        /// </summary>
        [Fact]
        public void OutputModeFixesTheOutputAndAnEmptyValueIsRefused()
        {
            PTGFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Page 1, index 4 opens the output mode page.
                Assert.Equal(NextDisplayForm.nextTwoColumns, Menu(factory, 1, 4, displayForms.displayOutputMode));
                TwoColumnsForm page = factory.getTwoColumnsForm();
                Assert.IsType<PTGOutputMode>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("50.00", page.label[1].Caption);

                TestSupport.AnswerDialogs(() => page.btnMenu_Click(4), DialogResult.Yes);   // 75 %
                Assert.Equal("75.00", page.label[1].Caption);
                page.label[3].Caption = "40";                                                // as the input pad leaves it
                // Button 6 returns 3 with "40" from the pad, and the output caption then shows it
                // with two decimals.
                Assert.Equal(3, page.btnMenu_Click(6));
                Assert.Equal("40.00", page.label[1].Caption);

                // After button 6 the factory's separate-setting page is the any-value entry, which
                // is checked on its own.
                SeparateSetting any = factory.getSeparateSetting();
                Assert.IsType<PTGSetAnyValue>(any);
                any.designDisplay();
                Assert.True(any.collectdata());
                // An empty entry and a non-number are both refused with the same single message,
                // answered OK.
                any.setMidValue(0, "");
                Assert.Equal(new List<string> { Text("10229") }, TestSupport.AnswerDialogs(() => any.midButton_Click(1), DialogResult.OK));
                any.setMidValue(0, "abc");
                Assert.Equal(new List<string> { Text("10229") }, TestSupport.AnswerDialogs(() => any.midButton_Click(1), DialogResult.OK));
                // Returning through button 2 leaves the output at the 40 % set before.
                page.btnCommand_Click(2);
                Assert.Equal("40.00", page.label[1].Caption);
            });
        }

        /// <summary>
        /// Set, loop current, I/O calibration and DP analog pages, each opened through Menu and
        /// driven through its buttons.
        /// </summary>
        [Fact]
        public void SetCorrectAndCalibrationPagesWorkOnTheTransmitter()
        {
            PTGFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Set value: the output is made to read 40 % by moving the LRV, which reads back.
                Assert.Equal(NextDisplayForm.nextCorrect, Menu(factory, 1, 6, displayForms.displaySet));
                CorrectForm set = factory.getCorrectForm();
                Assert.IsType<PTGSet>(set);
                set.designDisplay();
                Assert.True(set.collectdata());
                Assert.Equal("50.00", set.label[1].Caption);
                Assert.Equal(0.0, double.Parse(set.label[4].Caption), 3);
                set.label[5].Caption = "40";                                                 // as the input pad leaves it
                // shown is assigned inside the dialog lambda, so the button's return value can be
                // checked after AnswerDialogs returns.
                int shown = 0;
                TestSupport.AnswerDialogs(() => shown = set.btnMenu_Click(3), DialogResult.Yes);
                Assert.Equal(3, shown);
                // With input 0.25 and span 0.5, an output of 40 % needs (0.25 - LRV) / 0.5 = 0.4,
                // so the LRV becomes 0.05.
                Assert.Equal(0.05, double.Parse(set.label[4].Caption), 3);

                // Loop current: a zero correction with the input off zero asks first; No writes nothing.
                Assert.Equal(NextDisplayForm.nextCorrect, Menu(factory, 1, 7, displayForms.displayCorrent));
                CorrectForm correct = factory.getCorrectForm();
                Assert.IsType<PTGCorrect>(correct);
                correct.designDisplay();
                Assert.True(correct.collectdata());
                Assert.Equal("50.00", correct.label[4].Caption);
                // Only the question carrying text 10122 is answered No and the rest Yes; the
                // returned list records the order the messages came in.
                List<string> asked = TestSupport.AnswerDialogs(() => correct.btnMenu_Click(1), form => Message(form) == Text("10122") ? DialogResult.No : DialogResult.Yes);
                Assert.Equal(new List<string> { Text("10117"), Text("10122") }, asked);
                // With every answer Yes, the same question is followed by a third message.
                asked = TestSupport.AnswerDialogs(() => correct.btnMenu_Click(2), DialogResult.Yes);
                Assert.Equal(new List<string> { Text("10118"), Text("10122"), Text("10121") }, asked);

                // I/O calibration: 0 % trim fixes the output and steps it.
                Assert.Equal(NextDisplayForm.nextCorrect, Menu(factory, 1, 5, displayForms.displayCorrDAC));
                CorrectForm dac = factory.getCorrectForm();
                Assert.IsType<PTGCorrectDAC>(dac);
                dac.designDisplay();
                // Button 1 is answered OK; the first top button is then hidden and label 9 shows
                // the resource text.
                TestSupport.AnswerDialogs(() => dac.btnMenu_Click(1), DialogResult.OK);
                Assert.False(dac.topButton[0].Visible);
                Assert.Equal(Text("10139"), dac.label[9].Caption);
                dac.btnMenu_Click(5);
                // A transmitter that refuses the clear (no 87 reply) keeps the screen in trim mode.
                string device = System.Environment.GetEnvironmentVariable("STUB_DEVICE");
                // The copy keeps every line except those starting "R 87 ", and STUB_DEVICE is
                // switched to it for the next exchange only.
                string refusing = device + ".no87.txt";
                File.WriteAllLines(refusing, File.ReadAllLines(device).Where(l => !l.StartsWith("R 87 ")));
                System.Environment.SetEnvironmentVariable("STUB_DEVICE", refusing);
                int left = -1;
                // left is assigned inside the lambda so the return value can be checked after the
                // dialogs are answered.
                Assert.Contains(Text("10340"), TestSupport.AnswerDialogs(() => left = dac.btnCommand_Click(1), DialogResult.OK));
                // The original device path is restored at once so the second attempt below uses
                // the full file.
                System.Environment.SetEnvironmentVariable("STUB_DEVICE", device);
                // A return of 0 with nextCorrect still in the session keeps the screen on the
                // calibration page.
                Assert.Equal(0, left);
                Assert.Equal(NextDisplayForm.nextCorrect, Session.getAttribute(Constant.SESSION_NEXT_DISPLAY));
                // With the full file the same button raises only the resource message and sets the
                // next display to the function menu.
                Assert.Equal(new List<string> { Text("10340") }, TestSupport.AnswerDialogs(() => dac.btnCommand_Click(1), DialogResult.OK));
                Assert.Equal(NextDisplayForm.nextFunctionMenu, Session.getAttribute(Constant.SESSION_NEXT_DISPLAY));

                // DP analog: shows the analog output; declining the switch writes nothing.
                Assert.Equal(NextDisplayForm.nextCorrect, Menu(factory, 2, 4, displayForms.displayDeAna));
                CorrectForm deana = factory.getCorrectForm();
                Assert.IsType<PTGChangeDeAna>(deana);
                deana.designDisplay();
                Assert.Equal(Text("10345"), deana.label[26].Caption);
                // Button 7 answered No raises exactly one message.
                Assert.Equal(new List<string> { Text("10324") }, TestSupport.AnswerDialogs(() => deana.btnMenu_Click(7), DialogResult.No));
            });
        }

        /// <summary>
        /// The indicator wizard sends a new scale of -10 to 250, and the indicator page reads it
        /// back.
        /// </summary>
        [Fact]
        public void IndicatorWizardWritesTheScaleThatTheIndicatorReadsBack()
        {
            PTGFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Page 1, index 9 opens the indicator page.
                Assert.Equal(NextDisplayForm.nextSeparateSetting, Menu(factory, 1, 9, displayForms.displayIndicator));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<PTGIndicator>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal(0.0, double.Parse(page.getMidLabelCaption(3)), 3);
                Assert.Equal(100.0, double.Parse(page.getMidLabelCaption(4)), 3);

                // Button 5 returns 2, and the factory's wizard is then the indicator wizard.
                Assert.Equal(2, page.rightButton_Click(5));
                WizardController wizard = factory.getWizard();
                Assert.IsType<PTGIndicatorWizard>(wizard);
                ((WizardCombo)wizard.WizardObject).SelectedValue = Text("10243");
                wizard.btnNext_Click(wizard.page);
                ((WizardPadInfo)wizard.WizardPadList[0]).PadInput = "-10";
                ((WizardPadInfo)wizard.WizardPadList[1]).PadInput = "250";
                // The pad inputs are set directly and the page redrawn before sending; only one
                // message is expected.
                wizard.designDisplay();
                Assert.Equal(new List<string> { Text("10078") }, TestSupport.AnswerDialogs(() => wizard.btnSend_Click(0), DialogResult.Yes));

                // eu_readflg is cleared so that the read through button 1 takes the scale from the
                // transmitter again.
                page.ComStack.db.eu_readflg = false;
                Assert.Equal(0, page.cmdButton_Click(1));
                Assert.Equal(-10.0, double.Parse(page.getMidLabelCaption(3)), 3);
                Assert.Equal(250.0, double.Parse(page.getMidLabelCaption(4)), 3);
            });
        }

        /// <summary>
        /// Each reading page shows the transmitter's values, and the unit selection stores its
        /// choice.
        /// </summary>
        [Fact]
        public void ReadingPagesShowTheTransmittersValues()
        {
            PTGFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Page 2, indexes 0 to 3 open the fail-safe, number, version and sensor
                // temperature pages in turn.
                Assert.Equal(NextDisplayForm.nextSeparateSetting, Menu(factory, 2, 0, displayForms.displayFailSafeDir));
                SeparateSetting failSafe = factory.getSeparateSetting();
                Assert.IsType<PTGFailSafeDir>(failSafe);
                failSafe.designDisplay();
                Assert.True(failSafe.collectdata());
                Assert.Equal(Text("10261"), failSafe.getMidLabelCaption(0));

                Assert.Equal(NextDisplayForm.nextCorrect, Menu(factory, 2, 1, displayForms.displayPromNo));
                CorrectForm prom = factory.getCorrectForm();
                Assert.IsType<PTGPromNo>(prom);
                prom.designDisplay();
                Assert.True(prom.collectdata());
                Assert.Equal("1221436517", prom.label[17].Caption);       // mx 12, serial 654321 backwards, GP range 7

                Assert.Equal(NextDisplayForm.nextSeparateSetting, Menu(factory, 2, 2, displayForms.displaySWVersion));
                SeparateSetting version = factory.getSeparateSetting();
                Assert.IsType<PTGSWVersion>(version);
                version.designDisplay();
                Assert.True(version.collectdata());
                // The sw_ver E3 from the class summary is shown with a dot between the letter and
                // the digit.
                Assert.Equal("E.3", version.getMidLabelCaption(0));

                Assert.Equal(NextDisplayForm.nextSeparateSetting, Menu(factory, 2, 3, displayForms.displaySensorTemp));
                SeparateSetting temp = factory.getSeparateSetting();
                Assert.IsType<PTGSensorTemp>(temp);
                temp.designDisplay();
                Assert.True(temp.collectdata());
                Assert.Equal("25.0", temp.getMidLabelCaption(0));

                StatusForm status = factory.getStatusForm();
                Assert.IsType<PTGStatus>(status);
                status.designDisplay();
                Assert.True(status.collectdata());

                ViewForm view = factory.getViewForm();
                Assert.IsType<PTGView>(view);
                view.designDisplay();
                Assert.True(view.collectdata());
                Assert.NotEmpty(view.viewList);

                DeviceForm device = factory.getDeviceForm();
                Assert.IsType<PTGDeviceForm>(device);
                // The device form is only shown; show has to return true.
                Assert.True(device.show());

                // Unit selection (frmUnitSetting): the choice goes to the settings file and table.
                ChooseUnit unit = factory.getChooseUint();
                Assert.IsType<PTGUnit>(unit);
                Assert.True(unit.HasChooseUnit());
                Assert.Equal(Text("10305"), unit.GetMenuText());
                // The unit dialog writes to the settings file and the table entry, so both are
                // saved first.
                string settings = Selrinia.Comm.SFCabst.SystemParameter.GetInstance().DocPath;
                byte[] saved = File.ReadAllBytes(settings);
                Hashtable parameters = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
                object before = parameters[PTGConstant.SYSPRM_UNIT_PTG];
                try
                {
                    // The handler picks the second radio button and clicks btnOk in the dialog
                    // before it returns OK.
                    TestSupport.AnswerDialogs(() => unit.ShowDialog(), form =>
                    {
                        ((RadioButton)form.GetType().GetField("radioBtnUnit2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Checked = true;
                        TestSupport.Click(form, "btnOk");
                        return DialogResult.OK;
                    });
                    // The second choice is stored as the string "1", one less than the button's
                    // number.
                    Assert.Equal("1", parameters[PTGConstant.SYSPRM_UNIT_PTG]);
                    Assert.True(unit.IsChoosed());
                }
                finally
                {
                    // The settings file and table are shared by the whole run: put them back.
                    File.WriteAllBytes(settings, saved);
                    // The table entry goes back to its earlier value, including null when there
                    // was none.
                    parameters[PTGConstant.SYSPRM_UNIT_PTG] = before;
                }
            });
        }

        /// <summary>
        /// Drives the real screen: all 16 menu buttons open their pages, and damping written there
        /// is read back.
        /// </summary>
        [Fact]
        public void FunctionMenuPagesOpenOnTheIndividualScreenAndDampingWritesThere()
        {
            Form individual = StartOnTheIndividualScreen();
            TestSupport.OnUiThread(() =>
            {
                // Every button of the all-functions menu (two pages) opens its page on the real screen.
                System.Type[] pages =
                {
                    typeof(PTGTAG), typeof(PTGRange), typeof(PTGDamping), typeof(PTGMonitor), typeof(PTGOutputMode),
                    typeof(PTGCorrectDAC), typeof(PTGSet), typeof(PTGCorrect), typeof(PTGMemo), typeof(PTGIndicator),
                    typeof(PTGFailSafeDir), typeof(PTGPromNo), typeof(PTGSWVersion), typeof(PTGSensorTemp), typeof(PTGChangeDeAna), typeof(PTGDEConf)
                };
                // The flat index splits into page and button: i = 14 gives page 14 / 10 + 1 = 2
                // and button 14 % 10 = 4, the DP analog page.
                for (int i = 0; i < pages.Length; i++)
                {
                    OpenPage(individual, i / 10 + 1, i % 10);
                    FormBase page = Get<FormBase>(individual, "action_");
                    Assert.IsType(pages[i], page);
                    // The screen's title label has to show the same text as the open page's Title.
                    Assert.Equal(page.Title, Get<Label>(individual, "lblText").Text);
                }

                // Damping 1 s as read; 4 s chosen and written reads back when the page opens again.
                OpenPage(individual, 1, 2);
                // correctCombo_ item 8 is the screen control of the damping choice read as "1".
                ComboBox damping = Get<ComboBox[]>(individual, "correctCombo_")[8];
                Assert.Equal("1", damping.Text);
                // Index 6 is the 4 s entry; the third command button sends it after a Yes.
                damping.SelectedIndex = 6;
                TestSupport.AnswerDialogs(() => Get<Button[]>(individual, "commandCorrectButton_")[2].PerformClick(), DialogResult.Yes);
                // Reopening the page reads the transmitter again, so "4" shows the value really
                // written.
                OpenPage(individual, 1, 2);
                Assert.Equal("4", Get<ComboBox[]>(individual, "correctCombo_")[8].Text);
            });
        }
    }
}
