/*
 * Drives the SLX plug-in through its real home and individual screens, and through the page
 * objects its factory builds, against device data copied from stubs/devices/SLX.txt. Start points
 * STUB_DEVICE at a fresh copy and first sends home any individual screen an earlier test left
 * open. It then presses Start and returns the SLXFactory kept in the session. Tests then either
 * click screen controls found by reflection (OpenPage, ReadsAndGoesBack) or set the menu type and
 * page in the shared session and call page handlers directly (Menu). Dialogs are closed by
 * TestSupport.AnswerDialogs with a fixed answer or a per-dialog callback, and messages are
 * compared with device resource strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.SLX;
using Selrinia.SLX.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The SLX plug-in (model key D) over the stand-in transmitter stubs/devices/SLX.txt.</summary>
    public class SLXTests
    {
        /// <summary>
        /// Every helper reads and writes this one session of the application context singleton, so
        /// what one step stores is what the next factory or page call sees.
        /// </summary>
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        private static T Get<T>(object form, string field)
        {
            // Reaches private controls and page fields by name; if the name is wrong, GetField
            // returns null and the call throws NullReferenceException.
            return (T)form.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Static so the next Start can find the individual screen an earlier test left open and
        /// send it home first.
        /// </summary>
        private static Form individual_;

        /// <summary>
        /// Start on the real home screen with a fresh copy of stubs/devices/SLX.txt: worker name given, every
        /// question answered Yes; the individual screen (frmIndividual) opens on the monitor page (SLXSummary).
        /// </summary>
        private static SLXFactory Start()
        {
            // Each Start gets a new copy under a unique name, so every test begins from the
            // contents of SLX.txt rather than from a file an earlier test used.
            string copy = Path.Combine(Path.GetTempPath(), "stub-SLX-" + Guid.NewGuid().ToString("N") + ".txt");
            File.Copy(Path.Combine(TestSupport.Devices, "SLX.txt"), copy);
            Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            Form home = TestSupport.OpenHome();
            TestSupport.OnUiThread(() =>
            {
                if (individual_ != null && individual_.Visible)
                {
                    // Pages a test opened through the factory changed the session under the screen: point it back at the page shown.
                    FormBase shown = Get<FormBase>(individual_, "action_");
                    // The type checks run in this order, and a page of none of the three types is
                    // set as nextDeviceForm.
                    Session.setAttribute(Constant.SESSION_NEXT_DISPLAY, shown is CorrectForm ? NextDisplayForm.nextCorrect
                        : shown is TwoColumnsForm ? NextDisplayForm.nextTwoColumns
                        : shown is SeparateSetting ? NextDisplayForm.nextSeparateSetting : NextDisplayForm.nextDeviceForm);
                    // Every question Home raises is answered Yes so the screen closes before the
                    // new start.
                    TestSupport.AnswerDialogs(() => Get<Button>(individual_, "btnHome").PerformClick(), DialogResult.Yes);
                }
                // The worker-name dialog frmUser gets the name "slx" and OK; every other dialog
                // raised during start is answered Yes.
                TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), dialog =>
                {
                    if (dialog.GetType().Name == "frmUser")
                    {
                        Get<TextBox>(dialog, "txtUser").Text = "slx";
                        return DialogResult.OK;
                    }
                    return DialogResult.Yes;
                });
                // The home screen keeps the individual screen it opened in frm_, which must be
                // visible and show SLXSummary before the test goes on.
                individual_ = Get<Form>(home, "frm_");
                Assert.True(individual_.Visible);
                Assert.IsType<SLXSummary>(Get<FormBase>(individual_, "action_"));
            });
            // The pages the tests build come from this factory, the one Start stored in the
            // session.
            return (SLXFactory)Session.getAttribute(Constant.SESSION_FACTORY);
        }

        /// <summary>Opens the all-functions menu, presses button index on page (answering any dialog), returns the display chosen.</summary>
        private static displayForms Menu(SLXFactory factory, int page, int index)
        {
            // The all-functions menu type is stored in the session before the factory builds the
            // menu.
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeAllFunction);
            FunctionMenu menu = factory.getFunctionMenu();
            // Page is 1 or 2 here, and index picks a button on that page; for example (2, 7) is
            // the eighth button of the second page.
            menu.Page = page;
            menu.designDisplay();
            // Cancel answers any question the button raises, so the click only chooses a display.
            TestSupport.AnswerDialogs(() => menu.btnMenu_Click(index), DialogResult.Cancel);
            // Returns the displayForms value the click stored in the session, which callers
            // compare with the page they expect.
            return (displayForms)Session.getAttribute(Constant.SESSION_DISPLAYFORM);
        }

        private static string Text(string id)
        {
            // Dialog messages are checked against resource strings looked up by id, not against
            // literal text.
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        [Fact]
        public void StartReachesTheMonitorWithTheTransmittersValues()
        {
            SLXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The seventh button of the first page chooses the monitor, and the page built
                // afterwards must be an SLXMonitor.
                Assert.Equal(displayForms.dispalyMonitor, Menu(factory, 1, 6));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<SLXMonitor>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                // Output 0.5, input 0.3 of URL 2000 mm, LRV 0.1 and span 0.5 of it.
                Assert.Equal("50.00", page.getMidLabelCaption(0));
                // Traced: input 0.3 of 2000 is 600, LRV 0.1 of it is 200, and LRV plus span, 0.6
                // of 2000, is 1200; the last argument compares to one decimal place.
                Assert.Equal(600.0, double.Parse(page.getMidLabelCaption(1)), 1);
                Assert.Equal(200.0, double.Parse(page.getMidLabelCaption(2)), 1);
                Assert.Equal(1200.0, double.Parse(page.getMidLabelCaption(3)), 1);
                // The tag read into the communication database must also appear in the screen's
                // lblTag.
                Assert.Equal("LX-201", page.ComStack.db.id);
                Assert.Equal("LX-201", Get<Label>(individual_, "lblTag").Text);
            });
        }

        /// <summary>
        /// On the real individual screen: setting -> all functions -> each button of both menu pages opens its page
        /// (or its wizard dialog), every question answered Cancel so nothing is written; the status button shows
        /// the transmitter's status.
        /// </summary>
        [Fact]
        public void EveryFunctionMenuButtonOpensItsPageOnTheIndividualScreen()
        {
            Start();
            TestSupport.OnUiThread(() =>
            {
                // The diagnosis button btnSindan must open exactly one dialog, frmStatus, which is
                // closed with OK.
                List<string> status = TestSupport.AnswerDialogs(() => Get<Button>(individual_, "btnSindan").PerformClick(), DialogResult.OK);
                Assert.Equal("frmStatus", status.Single());

                List<string> failed = new List<string>();
                // Each of the twenty buttons is reached afresh through Setting and All, and page
                // two through commandButton2_[1], because the previous click may have left a page
                // in place of the menu.
                for (int menuPage = 0; menuPage < 2; menuPage++)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        TestSupport.AnswerDialogs(() => Get<Button>(individual_, "btnSetting").PerformClick(), DialogResult.Yes);
                        TestSupport.AnswerDialogs(() => Get<Button>(individual_, "btnAll").PerformClick(), DialogResult.Yes);
                        if (menuPage == 1)
                        {
                            TestSupport.AnswerDialogs(() => Get<Button[]>(individual_, "commandButton2_")[1].PerformClick(), DialogResult.Yes);
                        }
                        Button button = Get<Button[]>(individual_, "funcMenu_")[i];
                        // Buttons hidden on a menu page are skipped.
                        if (!button.Visible)
                        {
                            continue;
                        }
                        string caption = button.Text;
                        List<string> dialogs = TestSupport.AnswerDialogs(() => button.PerformClick(), DialogResult.Cancel);
                        FormBase page = Get<FormBase>(individual_, "action_");
                        // A button counts as failed only if the screen still shows a FunctionMenu
                        // and no dialog opened; its caption, the page type and lblText are kept
                        // for the message.
                        if (page is FunctionMenu && dialogs.Count == 0)
                        {
                            failed.Add(caption + ": " + page.GetType().Name + " " + Get<Label>(individual_, "lblText").Text);
                        }
                    }
                }
                // Failures are gathered first, so one run names every button that opened nothing.
                Assert.True(failed.Count == 0, string.Join("; ", failed));
            });
        }

        /// <summary>On the individual screen: setting, all functions, then button index of menu page 1 or 2.</summary>
        private static void OpenPage(int menuPage, int index)
        {
            // Questions raised on the way to the menu are answered Yes; those raised by the final
            // button are answered Cancel.
            TestSupport.AnswerDialogs(() => Get<Button>(individual_, "btnSetting").PerformClick(), DialogResult.Yes);
            TestSupport.AnswerDialogs(() => Get<Button>(individual_, "btnAll").PerformClick(), DialogResult.Yes);
            if (menuPage == 2)
            {
                TestSupport.AnswerDialogs(() => Get<Button[]>(individual_, "commandButton2_")[1].PerformClick(), DialogResult.Yes);
            }
            TestSupport.AnswerDialogs(() => Get<Button[]>(individual_, "funcMenu_")[index].PerformClick(), DialogResult.Cancel);
        }

        /// <summary>
        /// On the page shown, Read (the second command button) shows the transmitter's value in value label
        /// again after it was cleared, and the page stays; Back (the first) returns to the menu.
        /// </summary>
        private static void ReadsAndGoesBack(int value)
        {
            // value indexes both the page's label array and the screen's correctLabel_ array,
            // which show the same reading.
            CorrectForm page = Get<CorrectForm>(individual_, "action_");
            Button[] command = Get<Button[]>(individual_, "commandCorrectButton_");
            Label shown = Get<Label[]>(individual_, "correctLabel_")[value];
            string read = shown.Text;
            Assert.NotEqual("", read);
            // Both the page caption and the screen label are cleared, so the text seen after Read
            // must be filled in again.
            page.label[value].Caption = "";
            shown.Text = "";
            TestSupport.AnswerDialogs(() => command[1].PerformClick(), DialogResult.Yes);
            Assert.Equal(read, shown.Text);
            // Read must leave the same page object in place rather than move to another page.
            Assert.Same(page, Get<FormBase>(individual_, "action_"));

            // Back is answered Yes to any question and must return to a FunctionMenu or a subclass
            // of it.
            TestSupport.AnswerDialogs(() => command[0].PerformClick(), DialogResult.Yes);
            Assert.IsAssignableFrom<FunctionMenu>(Get<FormBase>(individual_, "action_"));
        }

        [Fact]
        public void SetWritesAnyValueReadsItBackAndGoesBackThroughItsCommandButtons()
        {
            Start();
            TestSupport.OnUiThread(() =>
            {
                // The eighth button of the first menu page opens SLXSet.
                OpenPage(1, 7);
                Assert.IsType<SLXSet>(Get<FormBase>(individual_, "action_"));
                // Set Any Value at output 0.5: 30 moves LRV 0.1 of 2000 mm to 0.2, then 45 to 0.225 (450 mm).
                foreach (string entry in new[] { "30", "45" })
                {
                    // correctButton_[2] opens the input pad, which gets the entry and OK; any
                    // other dialog gets Yes. With the numbers above, the final LRV of 0.225 of
                    // 2000 mm is 450.
                    TestSupport.AnswerDialogs(() => Get<Button[]>(individual_, "correctButton_")[2].PerformClick(), form =>
                    {
                        Selrinia.Comm.SELRINIA.frmInputPad pad = form as Selrinia.Comm.SELRINIA.frmInputPad;
                        if (pad == null)
                        {
                            return DialogResult.Yes;
                        }
                        pad.inputValue = entry;
                        return DialogResult.OK;
                    });
                }
                Assert.Equal(450.0, double.Parse(Get<Label[]>(individual_, "correctLabel_")[4].Text), 1);
                // Index 4 is the label just checked for 450.
                ReadsAndGoesBack(4);
            });
        }

        [Fact]
        public void CalibrationReadsAndGoesBackThroughItsCommandButtons()
        {
            Start();
            TestSupport.OnUiThread(() =>
            {
                OpenPage(1, 8);
                Assert.IsType<SLXCorrect>(Get<FormBase>(individual_, "action_"));
                // SLXConstant.COL_NUM is used here as the index of the value label.
                ReadsAndGoesBack(SLXConstant.COL_NUM);
            });
        }

        /// <summary>DAC correction: zero output set, Back asks to end it (OK) and returns to the menu.</summary>
        [Fact]
        public void DACCorrectionBackEndsTheOutputAndReturnsToTheMenu()
        {
            Start();
            TestSupport.OnUiThread(() =>
            {
                // The first button of the second menu page opens the DAC correction page.
                OpenPage(2, 0);
                SLXCorrectDAC page = Assert.IsType<SLXCorrectDAC>(Get<FormBase>(individual_, "action_"));
                // correctButton_[0] starts the zero output, answered OK, after which topButton[0]
                // must be hidden.
                TestSupport.AnswerDialogs(() => Get<Button[]>(individual_, "correctButton_")[0].PerformClick(), DialogResult.OK);
                Assert.False(page.topButton[0].Visible);
                // Back must ask exactly one question, resource text 10340, and after OK the screen
                // returns to the menu.
                List<string> asked = TestSupport.AnswerDialogs(() => Get<Button[]>(individual_, "commandCorrectButton_")[0].PerformClick(), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10340") }, asked);
                Assert.IsAssignableFrom<FunctionMenu>(Get<FormBase>(individual_, "action_"));
            });
        }

        [Fact]
        public void TagRejectsTooLongAndWritesANewOneThatReadsBack()
        {
            SLXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The first button of page one chooses the tag display, whose mid value 1 must
                // show the tag read, LX-201.
                Assert.Equal(displayForms.displayTag, Menu(factory, 1, 0));
                SeparateSetting page = factory.getSeparateSetting();
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("LX-201", page.getMidValue(1));

                // A ten-character tag makes the write button (2) raise the single message 10264.
                page.setMidValue(1, "LX-2010001");
                List<string> refused = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10264") }, refused);

                // A six-character tag is accepted, and the write raises question 10078, answered
                // Yes.
                page.setMidValue(1, "LX-777");
                List<string> asked = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes);
                Assert.Contains(Text("10078"), asked);
                // The cached id is cleared before Read (button 1), so the LX-777 shown afterwards
                // is not left over from the write.
                page.ComStack.db.id = "";
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal("LX-777", page.getMidValue(1));
            });
        }

        [Fact]
        public void RangeRejectsAnEmptyEntryAndWritesNewValuesThatReadBack()
        {
            SLXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // LRV 200 and URV 1200 match 0.1 and 0.6 of 2000 mm.
                Assert.Equal(displayForms.displayRange, Menu(factory, 1, 1));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<SLXRange>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal(200.0, double.Parse(page.getMidValue(0)), 1);
                Assert.Equal(1200.0, double.Parse(page.getMidValue(1)), 1);

                // An empty LRV makes the write button raise only the message 10229.
                page.setMidValue(0, "");
                List<string> refused = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10229") }, refused);

                page.setMidValue(0, "100");
                page.setMidValue(1, "1500");
                // After the write, the basic database is read again between showProgress and
                // closeProgress; LRV and URV in the database's unit must then be 100 and 1500,
                // compared to whole numbers.
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes);
                ulong status;
                page.ComStack.showProgress(1);
                Assert.True(page.ComStack.readBasicDatabase(true, 1, out status));
                page.ComStack.closeProgress();
                SLXDatabase db = (SLXDatabase)page.ComStack.db;
                Assert.Equal(100.0, db.getLRVDouble(db.Unit), 0);
                Assert.Equal(1500.0, db.getURVDouble(db.Unit), 0);
            });
        }

        [Fact]
        public void SettingPagesOpenWithTheTransmittersValues()
        {
            SLXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Damping is the fifth button of page one; only that its collectdata succeeds is
                // checked.
                Assert.Equal(displayForms.displayDamping, Menu(factory, 1, 4));
                CorrectForm damping = factory.getCorrectForm();
                damping.designDisplay();
                Assert.True(damping.collectdata());

                // Memo is the eighth button of page two; text box 4 holds the memo, compared after
                // Trim.
                Assert.Equal(displayForms.displayMemo, Menu(factory, 2, 7));
                CorrectForm memo = factory.getCorrectForm();
                memo.designDisplay();
                Assert.True(memo.collectdata());
                Assert.Equal("TANK-B02", memo.textBox[4].Value.Trim());

                Assert.Equal(displayForms.displayPromNo, Menu(factory, 2, 1));
                CorrectForm prom = factory.getCorrectForm();
                prom.designDisplay();
                // The PROM page's collectdata result is not asserted; its number is read from
                // label 17.
                prom.collectdata();
                Assert.Equal("2521436517", prom.label[17].Caption);

                Assert.Equal(displayForms.displaySWVersion, Menu(factory, 2, 2));
                SeparateSetting version = factory.getSeparateSetting();
                version.designDisplay();
                Assert.True(version.collectdata());
                Assert.Equal("3.1", version.getMidLabelCaption(0));

                // The status and view pages are built straight from the factory, without a menu
                // choice.
                StatusForm status = factory.getStatusForm();
                status.designDisplay();
                Assert.True(status.collectdata());

                ViewForm view = factory.getViewForm();
                view.designDisplay();
                Assert.True(view.collectdata());
            });
        }

        [Fact]
        public void SpecificGravityOpensFromItsMenuAndWritesANewValue()
        {
            SLXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The specific gravity page must read 1.0, compared to three decimal places.
                Assert.Equal(displayForms.displaySpecificGravity, Menu(factory, 1, 2));
                SLXSpecificGravity page = factory.getSpecificGravity();
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal(1.0, double.Parse(page.screenControl.TextBoxList[0].Value), 3);

                page.screenControl.TextBoxList[0].Value = "0.85";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                // The gravity is replaced by a new FLP before read_gravity, which needs the cast
                // to SLXCommunication, so the 0.85 checked afterwards is not left over from the
                // write.
                page.ComStack.db.gravity = new Selrinia.Comm.Datalink.SFNComm.FLP();
                ulong status;
                page.ComStack.showProgress(1);
                Assert.True(((SLXCommunication)page.ComStack).read_gravity(true, 1, out status));
                page.ComStack.closeProgress();
                Assert.Equal(0.85, page.ComStack.db.gravity.FLP2Double(), 3);
            });
        }

        [Fact]
        public void OutputModeFixesTheOutputAndSetAnyValueRefusesAnEmptyEntry()
        {
            SLXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The last button of page one opens output mode, and its button 1 must raise at
                // least one question, answered Yes.
                Assert.Equal(displayForms.displayOutputMode, Menu(factory, 1, 9));
                TwoColumnsForm page = factory.getTwoColumnsForm();
                page.designDisplay();
                page.collectdata();
                List<string> asked = TestSupport.AnswerDialogs(() => page.btnMenu_Click(1), DialogResult.Yes);
                Assert.NotEmpty(asked);

                // After output mode, the factory's separate-setting page must be SLXSetAnyValue;
                // an empty entry on its mid button 1 raises only message 10229.
                SeparateSetting any = factory.getSeparateSetting();
                Assert.IsType<SLXSetAnyValue>(any);
                any.designDisplay();
                any.setMidValue(0, "");
                List<string> refused = TestSupport.AnswerDialogs(() => any.midButton_Click(1), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10229") }, refused);
            });
        }

        [Fact]
        public void CalibrationWizardAndSupportOpenAsTheIndividualScreenOpensThem()
        {
            SLXFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The calibration wizard display is stored in the session before frmSLXWizard is
                // built, and at least one dialog must open and be cancelled.
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCalibrationWizard);
                frmSLXWizard wizard = new frmSLXWizard();
                List<string> shown = TestSupport.AnswerDialogs(() => wizard.ShowDialog(), DialogResult.Cancel);
                Assert.NotEmpty(shown);
                wizard.Dispose();

                // The twelve calculation entries and the summary page as current action are put in
                // the session before frmSupport is built; once shown, one of its controls must
                // carry text 10457.
                Session.setAttribute(SLXConstant.SESSION_CORRECT_CALC_DATA,
                    new string[] { Text("10447"), "10", "20", "30", "", "0", "25", "50", "75", "100", "mm", "g" });
                Session.setAttribute(Constant.SESSION_ACTION, factory.getSummary());
                frmSupport support = new frmSupport();
                TestSupport.AnswerDialogs(() => support.ShowDialog(), DialogResult.OK);
                Assert.Contains(support.Controls.Cast<Control>(), c => c.Text == Text("10457"));
                support.Dispose();
            });
        }
    }
}
