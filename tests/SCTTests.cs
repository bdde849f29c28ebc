/*
 * Exercises the SCT plug-in end to end against a transmitter answered from a device file, checking
 * that each menu entry opens the right page, that values read from the transmitter show up as
 * expected, and that writes read back changed. Most tests go through Start, which builds the
 * factory and seeds the shared session the pages read from, then open pages through the
 * all-functions menu or build them directly. Pages are always registered as the session's current
 * action before designDisplay and collectdata run. Later tests drive the real home and individual
 * screens through reflection on their private fields, and they put the settings file and the
 * chosen unit set back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.SCT;
using Selrinia.SCT.form;
using Xunit;
using AppNext = Selrinia.Comm.SFCabst.NextDisplayForm;
using SctNext = Selrinia.SCT.NextDisplayForm;

namespace Selrinia.Tests
{
    /// <summary>The SCT plug-in (model keys 3 and 6) over the stand-in transmitter stubs/devices/SCT.txt.</summary>
    public class SCTTests
    {
        /// <summary>
        /// Fetched afresh from the application-wide context on each use, so every helper and test
        /// works on the one shared session the pages also read.
        /// </summary>
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>
        /// Looks up a display text by resource id in the device resource manager, so assertions
        /// compare against the exact strings the pages and message boxes use.
        /// </summary>
        private static string Text(string id)
        {
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        /// <summary>Start as the home screen does after loading the plug-in: unit check, product, session.</summary>
        private static SCTFactory Start()
        {
            // The connection helper returns the factory for the named model; the cast fails at
            // once if the SCT plug-in did not load.
            SCTFactory factory = (SCTFactory)TestSupport.Connect("SCT");
            TestSupport.OnUiThread(() =>
            {
                // The product is created before the session is filled, and the factory is stored
                // in the session before any page is requested from it.
                factory.createProduct();
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_NEXT_DISPLAY, AppNext.nextSummary);
                Session.setAttribute(Constant.SESSION_USERNAME, "tester");
                Session.setAttribute(Constant.SESSION_START_COM, true);
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, new UnitTemp());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY1, true);
                Session.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY2, true);
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
                // The summary is the first page: it loads the unit lists and reads the transmitter.
                SeparateSetting summary = factory.getSummary();
                // The summary becomes the current action before it is laid out and read; OpenPage
                // and the direct-form tests keep the same order.
                Session.setAttribute(Constant.SESSION_ACTION, summary);
                summary.designDisplay();
                // collectdata performs the reads from the transmitter, so a false result means the
                // summary could not be loaded.
                Assert.True(summary.collectdata());
            });
            return factory;
        }

        /// <summary>Opens the all-functions menu at page 1 and presses entry index (0..23, ten a page).</summary>
        private static FunctionMenu Menu(SCTFactory factory, int index)
        {
            // Selects the all-functions menu type before the menu is built, so designDisplay lays
            // out those entries rather than another menu.
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)FuncMenuType.typeAllFunction);
            FunctionMenu menu = factory.getFunctionMenu();
            // Ten entries fit on a page, so index 17 gives page 17 / 10 + 1 = 2, and the caller
            // presses button 17 % 10 = 7 on it.
            menu.Page = index / 10 + 1;
            menu.designDisplay();
            return menu;
        }

        /// <summary>
        /// Presses a menu entry that opens the SCT dialog (frmSCTIndividual), hands the page it shows to look,
        /// then leaves it with Back; returns the texts of the message boxes answered on the way.
        /// </summary>
        private static List<string> OpenDialogPage(SCTFactory factory, int index, Action<SCTForm> look)
        {
            FunctionMenu menu = Menu(factory, index);
            bool seen = false;
            // Every dialog raised by the press goes through this handler; only the SCT dialog is
            // inspected, and any other dialog is acknowledged with OK.
            List<string> texts = TestSupport.AnswerDialogs(() => menu.btnMenu_Click(index % 10), form =>
            {
                frmSCTIndividual dialog = form as frmSCTIndividual;
                if (dialog != null)
                {
                    seen = true;
                    look((SCTForm)dialog.Action);
                    // Cancel stands in for Back here; the menu test checks that the next display
                    // is the function menu afterwards.
                    return DialogResult.Cancel;
                }
                return DialogResult.OK;
            });
            // Fails the test if the entry never raised the SCT dialog, for example because it
            // opened a page on the main screen instead.
            Assert.True(seen);
            return texts;
        }

        /// <summary>Builds the page the program shows for the next display the menu chose, read from the transmitter.</summary>
        private static FormBase OpenPage(SCTFactory factory, int index)
        {
            Menu(factory, index).btnMenu_Click(index % 10);
            // The menu press records which display comes next in the session; that value picks the
            // factory method used to build the page.
            AppNext next = (AppNext)Session.getAttribute(Constant.SESSION_NEXT_DISPLAY);
            FormBase page;
            switch (next)
            {
                case AppNext.nextSeparateSetting: page = factory.getSeparateSetting(); break;
                case AppNext.nextCorrect: page = factory.getCorrectForm(); break;
                case AppNext.nextTwoColumns: page = factory.getTwoColumnsForm(); break;
                // Any other next display is unexpected for these entries, and its name is carried
                // in the exception so the failure shows which one it was.
                default: throw new InvalidOperationException(next.ToString());
            }
            Session.setAttribute(Constant.SESSION_ACTION, page);
            page.designDisplay();
            Assert.True(page.collectdata());
            return page;
        }

        /// <summary>Reads from the transmitter again, with the progress window the program shows around every read.</summary>
        private static void Read(FormBase page, Func<bool> read)
        {
            // The read is wrapped in showProgress and closeProgress, as the program does, so a
            // read that expects the progress window finds one open.
            page.ComStack.showProgress(1);
            Assert.True(read());
            page.ComStack.closeProgress();
        }

        [Fact]
        public void MenuOpensEveryPageOfTheSCTDialogWithTheTransmittersValues()
        {
            SCTFactory factory = Start();
            // Maps each menu index to the page class the SCT dialog is expected to show for it;
            // the value checks below refer to these keys.
            Dictionary<int, Type> pages = new Dictionary<int, Type>
            {
                { 2, typeof(SCTRange) }, { 3, typeof(SCTCompensation) }, { 4, typeof(SCTDummyInput) },
                { 9, typeof(SCTAdjustment) }, { 10, typeof(SCTCalibration) }, { 17, typeof(SCTPPRange) },
                { 18, typeof(SCTPTRange) }, { 19, typeof(SCTMeasuringGas) }, { 20, typeof(SCTDEOutputMode) },
                { 22, typeof(SCTDEConf) }, { 23, typeof(SCTUnitConf) },
            };
            Dictionary<int, SCTForm> opened = new Dictionary<int, SCTForm>();
            TestSupport.OnUiThread(() =>
            {
                foreach (int index in pages.Keys)
                {
                    // The callback runs while the dialog is still open, so the page object is kept
                    // for value checks after every dialog has closed.
                    OpenDialogPage(factory, index, page => opened[index] = page);
                    Assert.IsType(pages[index], opened[index]);
                    // Back (or closing the dialog) returns to the function menu.
                    Assert.Equal(AppNext.nextFunctionMenu, (AppNext)Session.getAttribute(Constant.SESSION_NEXT_DISPLAY));
                }
            });
            // DP range: LRV 0 and URV 0.25 of URL 400 inH2O in kPa; PT range: LRV 0.3 of 900 K in degC.
            Assert.Equal(24.91, double.Parse(opened[2].screenControl.TextBoxList[1].Value), 2);
            // 0.3 of 900 K is 270 K, which is 270 - 273.15, or about -3.15 degC, compared to one
            // decimal.
            Assert.Equal(-3.1, double.Parse(opened[18].screenControl.TextBoxList[0].Value), 1);
            // The unit-configuration page's first pull-down shows the DP unit the transmitter
            // reports, here kPa.
            Assert.Equal("kPa", opened[23].screenControl.PullDownList[0].ListItem[opened[23].screenControl.PullDownList[0].Listindex]);
            Assert.Equal(Text("20116"), opened[3].screenControl.PullDownList[0].ListItem[opened[3].screenControl.PullDownList[0].Listindex]);
        }

        [Fact]
        public void MenuOpensEveryOtherPageWithTheTransmittersValues()
        {
            SCTFactory factory = Start();
            // Entries whose pages open on the main screen through OpenPage, mapped to the page
            // class each should produce.
            Dictionary<int, Type> pages = new Dictionary<int, Type>
            {
                { 0, typeof(SCTTAG) }, { 1, typeof(SCTConformity) }, { 5, typeof(SCTDamping) }, { 6, typeof(SCTMonitor) },
                { 7, typeof(SCTOutputMode) }, { 11, typeof(SCTMemo) }, { 12, typeof(SCTDisplay) }, { 13, typeof(SCTFailSafeDir) },
                { 14, typeof(SCTPromNo) }, { 15, typeof(SCTSWVersion) }, { 16, typeof(SCTTransmitterTemp) }, { 21, typeof(SCTDeAna) },
            };
            TestSupport.OnUiThread(() =>
            {
                Dictionary<int, FormBase> opened = new Dictionary<int, FormBase>();
                foreach (int index in pages.Keys)
                {
                    opened[index] = OpenPage(factory, index);
                    Assert.IsType(pages[index], opened[index]);
                }
                // Each check reads a value the page took from the transmitter: the tag, a
                // conformity figure, a monitor value, the memo text and the transmitter
                // temperature.
                Assert.Equal("FT-301", ((SeparateSetting)opened[0]).getMidValue(1));
                Assert.Equal("5.00", ((SeparateSetting)opened[1]).getMidLabelCaption(1));
                Assert.Equal(23.9, double.Parse(((SeparateSetting)opened[6]).getMidLabelCaption(3)), 1);
                Assert.Equal("LINE-A01", ((CorrectForm)opened[11]).textBox[4].Value);
                Assert.Equal("35.0", ((SeparateSetting)opened[16]).getMidLabelCaption(1));
            });
        }

        [Fact]
        public void TagRejectsATooLongTagAndWritesANewOne()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                SeparateSetting page = (SeparateSetting)OpenPage(factory, 0);
                // FT-301-LONG has 11 characters, longer than the page accepts, so Write refuses it
                // with a single message.
                page.setMidValue(1, "FT-301-LONG");
                List<string> refused = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10264") }, refused);
                ulong status;
                // Reading the tag back after the refusal shows nothing was written.
                Read(page, () => page.ComStack.readId(true, 1, out status));
                Assert.Equal("FT-301", page.ComStack.db.id.Trim());

                page.setMidValue(1, "FT-302");
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes);
                // The tag in the database is cleared before each read, so only a value actually
                // read from the transmitter can pass the check.
                page.ComStack.db.id = "";
                Read(page, () => page.ComStack.readId(true, 1, out status));
                Assert.Equal("FT-302", page.ComStack.db.id.Trim());
                // The header and the page itself read it from the basic database.
                page.ComStack.db.id = "";
                Read(page, () => page.ComStack.readBasicDatabase(true, 1, out status));
                Assert.Equal("FT-302", page.ComStack.db.id.Trim());

                // An eight-character tag typed after a space is written as checked, without the space.
                page.setMidValue(1, " FT-30201");
                // The tag is typed with a leading space and is eight characters once the space is
                // dropped.
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes);
                Read(page, () => page.ComStack.readId(true, 1, out status));
                // Compared without Trim, so the tag read back fills the field exactly, with no
                // padding and no leading space.
                Assert.Equal("FT-30201", page.ComStack.db.id);
            });
        }

        [Fact]
        public void RangeWritesNewValuesThatReadBackChanged()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The display-form kind is set in the session before the range form is requested
                // and built.
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
                SCTRangeForm page = factory.getSCTRangeForm();
                Session.setAttribute(Constant.SESSION_ACTION, page);
                page.designDisplay();
                Assert.True(page.collectdata());
                // LRV 10 kPa and URV 50 kPa as the input pad leaves them, then Write.
                page.Work1 = 10.0;
                page.Work2 = 50.0;
                // Button 2 is Write; Yes confirms it, and the confirmation text 10078 must be
                // among the messages answered.
                List<string> asked = TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Contains(Text("10078"), asked);
                ulong status;
                Read(page, () => page.ComStack.readLRVSpan(true, 1, out status));
                SCTDatabase db = (SCTDatabase)page.ComStack.db;
                // Both values are converted into the DP unit the database holds and compared to
                // one decimal, once from the dedicated read and once from the basic database.
                Assert.Equal(10.0, db.getLRVDouble(db.Unit_DP), 1);
                Assert.Equal(50.0, db.getURVDouble(db.Unit_DP), 1);
                Read(page, () => page.ComStack.readBasicDatabase(true, 1, out status));
                Assert.Equal(10.0, db.getLRVDouble(db.Unit_DP), 1);
                Assert.Equal(50.0, db.getURVDouble(db.Unit_DP), 1);
            });
        }

        [Fact]
        public void RangeOpensTheInputPadOnceATapAndNotAgainWhenThePageTakesTheFocusBack()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                FunctionMenu menu = Menu(factory, 2);
                int pads = 0;
                TextBox urv = null;
                // The handler is called both for the SCT dialog and for every input pad it opens,
                // and it tells them apart by type.
                TestSupport.AnswerDialogs(() => menu.btnMenu_Click(2), form =>
                {
                    Selrinia.Comm.SELRINIA.frmInputPad pad = form as Selrinia.Comm.SELRINIA.frmInputPad;
                    if (pad != null)
                    {
                        pads++;
                        // The pad returns 30.00 as if it had been typed and confirmed.
                        pad.inputValue = "30.00";
                        return DialogResult.OK;
                    }
                    // The tap: the box gets the focus, then the page takes it back (as after a redraw).
                    urv = (TextBox)typeof(frmSCTIndividual).GetField("txtMidRange2", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    // A Windows Forms timer ticks on the UI thread while the modal dialog runs its
                    // message loop, so the focus changes happen inside the open dialog.
                    Timer tap = new Timer();
                    tap.Interval = 100;
                    tap.Tick += delegate
                    {
                        tap.Stop();
                        urv.Focus();
                        // Focus moves to the box and then back to the form, as after a tap and a
                        // redraw; only the first move should open the pad.
                        form.Focus();
                        form.DialogResult = DialogResult.Cancel;
                    };
                    tap.Start();
                    // Returning None leaves the dialog open until the timer closes it by setting
                    // its DialogResult.
                    return DialogResult.None;
                });
                // Exactly one pad shows that the focus coming back to the form did not open it a
                // second time.
                Assert.Equal(1, pads);
                Assert.Equal("30.00", urv.Text.Trim());
            });
        }

        [Fact]
        public void DampingWritesTheChosenFilterConstant()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                CorrectForm page = (CorrectForm)OpenPage(factory, 5);
                // Pull-down 8 is the damping choice; the transmitter's current value shows as 1.
                Assert.Equal("1", page.pullDown[8].ListItem[page.pullDown[8].Listindex]);
                // List index 6 selects the filter constant written as code 0x12.
                page.pullDown[8].Listindex = 6;
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                ulong status;
                Read(page, () => page.ComStack.read_conf_damp(true, 1, out status));
                // Code 0x12 (4 s); the conformity bit is kept.
                Assert.Equal(0x92, page.ComStack.db.conf_damp);
                // Clearing the value first means the basic-database read below has to restore it
                // for the check to pass.
                page.ComStack.db.conf_damp = 0;
                Read(page, () => page.ComStack.readBasicDatabase(true, 1, out status));
                Assert.Equal(0x92, page.ComStack.db.conf_damp);
            });
        }

        [Fact]
        public void MemoRejectsTooLongAndWritesANewOne()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                CorrectForm page = (CorrectForm)OpenPage(factory, 11);
                // A 17-character memo is too long; the refusal message joins texts 10256 and 20153
                // in the shape checked below.
                page.textBox[4].Value = "ABCDEFGHIJKLMNOPQ";
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10256") + "(" + Text("20153") + ")" }, refused);

                page.textBox[4].Value = "PUMP 7";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                // The box is emptied and Read (button 2) is pressed, so the text that comes back
                // can only have come from the transmitter.
                page.textBox[4].Value = "";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal("PUMP 7", page.textBox[4].Value);
                // The neighbouring box keeps the value read earlier, so writing box 4 did not
                // change it.
                Assert.Equal("STEAM", page.textBox[5].Value);
            });
        }

        [Fact]
        public void UnitConfWritesTheChosenDPUnit()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayUnitConf);
                SCTUnitConfForm page = factory.getSCTUnitConfForm();
                Session.setAttribute(Constant.SESSION_ACTION, page);
                page.designDisplay();
                Assert.True(page.collectdata());
                // Index 4 of the US DP list is inWC (device code 0).
                page.screenControl.PullDownList[0].Listindex = 4;
                // selectChange is called by hand because setting Listindex in code does not run
                // the page's change handling.
                page.selectChange(0);
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                SCTCommunication com = (SCTCommunication)page.ComStack;
                ulong status;
                Read(page, () => com.read_dp_unit(true, 1, out status));
                // Only the low four bits carry the DP unit code, so the byte is masked with 0x0F
                // before the comparison.
                Assert.Equal(0x00, ((SCTDatabase)com.db).dp_unit & 0x0F);

                // Back to kPa (index 0, code 3), as the other tests expect.
                page.screenControl.PullDownList[0].Listindex = 0;
                page.selectChange(0);
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Read(page, () => com.read_dp_unit(true, 1, out status));
                Assert.Equal(0x03, ((SCTDatabase)com.db).dp_unit & 0x0F);
            });
        }

        [Fact]
        public void DisplayOpensTheSCTWizardAndTheModeReadsFromTheStatus()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                SeparateSetting page = (SeparateSetting)OpenPage(factory, 12);
                // The wizard button asks frmIndividual for the SCT wizard (2); it opens it as a dialog.
                Assert.Equal(2, page.rightButton_Click(5));
                // The wizard is built on the display page and dismissed with Cancel; it is
                // disposed afterwards because a form shown with ShowDialog is not disposed when it
                // closes.
                frmSCTWizard wizard = new frmSCTWizard(page);
                TestSupport.AnswerDialogs(() => wizard.ShowDialog(), DialogResult.Cancel);
                wizard.Dispose();
                Assert.IsType<SCTDisplayWizard>(factory.getWizard());
                // The mode label frmIndividual shows: DP calibration (bit 0 of the second status byte).
                Assert.Equal(Text("20072"), SCTDatabase.getStatusMode(new byte[] { 0x00, 0x01, 0x00 }));
                // The transmitter's own second status gives an empty mode label.
                Assert.Equal("", SCTDatabase.getStatusMode(page.ComStack.db.status2));
            });
        }

        [Fact]
        public void ConformityWizardSendsTheLFCutoffModeWithConformalDampingOn()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                SeparateSetting page = (SeparateSetting)OpenPage(factory, 1);
                // Right button 4 starts the conformity wizard, which the factory then hands out
                // through getWizard.
                page.rightButton_Click(4);
                WizardController wizard = factory.getWizard();
                // LF cutoff mode (10246), conformal damping On (10248), then Send on the summary: no cutoff value to send.
                ((WizardCombo)wizard.WizardObject).SelectedValue = Text("10246");
                wizard.btnNext_Click(wizard.page);
                ((WizardComboPicture)wizard.WizardObject).SelectedValue = Text("10248");
                wizard.btnNext_Click(wizard.page);
                TestSupport.AnswerDialogs(() => wizard.btnSend_Click(0), DialogResult.Yes);
                ulong status;
                Read(page, () => page.ComStack.readLowflowCutoff(true, 1, out status));
                // After Send, the low-flow cutoff mode read back is 0xFF.
                Assert.Equal(0xFF, page.ComStack.db.lfcm);
            });
        }

        [Fact]
        public void UnitChoiceIsAskedOnceAndKeptInTheSettings()
        {
            SCTFactory factory = Start();
            // The settings file is saved before the test and written back in finally, so the unit
            // choice made here does not carry over to later tests.
            string settings = Path.Combine(TestSupport.Bin, "CommPad.xml");
            string saved = File.ReadAllText(settings);
            try
            {
                TestSupport.OnUiThread(() =>
                {
                    ChooseUnit unit = factory.getChooseUint();
                    // A unit set is available for this model but none has been chosen yet, so the
                    // dialog is expected to ask.
                    Assert.True(unit.HasChooseUnit());
                    Assert.False(unit.IsChoosed());
                    // OK on the unit dialog keeps the first unit set ("0") in CommPad.xml and the settings.
                    TestSupport.AnswerDialogs(() => unit.ShowDialog(), form =>
                    {
                        foreach (Control control in form.Controls)
                        {
                            // Clicks the button whose caption is text 00004 of the main resources,
                            // the same OK caption the start helper looks for.
                            if (control is Button && control.Text == ((ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SELRINIA_RESMNG)).GetString("00004"))
                            {
                                ((Button)control).PerformClick();
                            }
                        }
                        return DialogResult.OK;
                    });
                    unit.Dispose();
                    Assert.True(unit.IsChoosed());
                    // The choice is stored in CommPad.xml as unitSCT with value 0, the first unit
                    // set.
                    Assert.Contains("name=\"unitSCT\" value=\"0\"", File.ReadAllText(settings));
                });
            }
            finally
            {
                File.WriteAllText(settings, saved);
                ((System.Collections.Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM))["unitSCT"] = "";
            }
        }

        [Fact]
        public void CompensationRejectsAnEmptyReferenceAndWritesANewOne()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCompensate);
                SCTCompensationForm page = factory.getSCTCompensationForm();
                Session.setAttribute(Constant.SESSION_ACTION, page);
                page.designDisplay();
                Assert.True(page.collectdata());
                SCTCommunication com = (SCTCommunication)page.ComStack;
                SCTDatabase db = (SCTDatabase)com.db;
                ulong status;

                // An empty PT reference ("-") is refused with its message and nothing is sent.
                page.screenControl.TextBoxList[0].Value = Text("10212");
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10257") + "(" + Text("20112") + ")" }, refused);
                Read(page, () => com.read_pt_basic_database(true, 1, out status));
                // The PT reference read back is still 20 degC, showing the refused write sent
                // nothing.
                Assert.Equal(20.0, double.Parse(db.getPT_REF()), 1);

                // 30 degC as the input pad leaves it, then Write.
                page.screenControl.TextBoxList[0].Value = "30.0";
                // The box text and Work1 are both set, as the input pad would leave them; Write
                // checks the text and sends the value.
                page.Work1 = 30.0;
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Read(page, () => com.read_pt_basic_database(true, 1, out status));
                Assert.Equal(30.0, double.Parse(db.getPT_REF()), 1);
            });
        }

        [Fact]
        public void EndingDPCalibrationTheTransmitterRefusesAsInvalidGoesOnWithoutAnError()
        {
            SCTFactory factory = Start();
            // A transmitter not in DP calibration answers its clear (B7 48) with invalid request (000400).
            string device = Environment.GetEnvironmentVariable("STUB_DEVICE");
            // A copy of the device file without any line starting with R B748 is written beside
            // it, and STUB_DEVICE points the transmitter at the copy for this test.
            File.WriteAllLines(device + ".b748", File.ReadAllLines(device).Where(line => !line.StartsWith("R B748")));
            Environment.SetEnvironmentVariable("STUB_DEVICE", device + ".b748");
            TestSupport.OnUiThread(() =>
            {
                Session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDPCalibration);
                SCTDPCalibrationForm page = factory.getSCTDPCalibrationForm();
                Session.setAttribute(Constant.SESSION_ACTION, page);
                // Starting at -1 means the check below can only pass if clearCalibMode actually
                // ran and returned 0.
                int ret = -1;
                List<string> texts = TestSupport.AnswerDialogs(() => ret = page.clearCalibMode(), DialogResult.OK);
                // The single message answered is text 20056, shown instead of an error.
                Assert.Equal(new List<string> { Text("20056") }, texts);
                Assert.Equal(0, ret);
            });
        }

        [Fact]
        public void StatusShowsTheTransmittersStatusTexts()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // frmIndividual's diagnosis button shows the status page (frmStatus) from the factory.
                StatusForm page = factory.getStatusForm();
                // The factory hands out the SCT status page through the general status type.
                Assert.IsType<SCTStatus>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                // No status bit set: the one line is the "no error" text of STATUS/dstj_mv/status_us.csv.
                Assert.Equal(new System.Collections.ArrayList { "No error" }, page.getStatus());
            });
        }

        [Fact]
        public void StartShowsTheSummaryReadFromTheTransmitter()
        {
            SCTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                SeparateSetting summary = (SeparateSetting)Session.getAttribute(Constant.SESSION_ACTION);
                Assert.IsType<SCTSummary>(summary);
                // Output 0.5 of the range; DP input 0.125 of URL 400 inH2O = 50 inH2O = 12.45 kPa.
                Assert.Equal("50.00", summary.getMidLabelCaption(0));
                // 0.125 of 400 inH2O is 50 inH2O, and at about 0.2491 kPa per inH2O that is 12.45
                // kPa, compared to two decimals.
                Assert.Equal(12.45, double.Parse(summary.getMidLabelCaption(1)), 2);
                Assert.Equal("kPa", summary.getRightLabelCaption(1));
                Assert.Equal("FT-301", summary.ComStack.db.id.Trim());
            });
        }

        /// <summary>
        /// Reads a field by name through reflection; GetType().GetField only finds private fields
        /// declared on the form's own runtime class, not on its base classes.
        /// </summary>
        private static T Field<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Start on the real home screen with a fresh copy of stubs/devices/SCT.txt; returns the individual screen.
        /// Call on the UI thread; the caller puts CommPad.xml and unitSCT back (Start keeps the unit set chosen).
        /// </summary>
        private static Form StartOnTheIndividualScreen()
        {
            // A GUID in N format (32 hex digits, no dashes) makes the copy's name unique, so each
            // run starts from an unchanged SCT.txt.
            string copy = Path.Combine(Path.GetTempPath(), "stub-SCT-" + Guid.NewGuid().ToString("N") + ".txt");
            File.Copy(Path.Combine(TestSupport.Devices, "SCT.txt"), copy);
            Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            Form home = TestSupport.OpenHome();
            // Start: worker name, the two questions, then the unit set of this model (OK keeps the first).
            string ok = ((ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SELRINIA_RESMNG)).GetString("00004");
            // Every dialog raised by Start passes through this handler: the worker name is typed
            // into frmUser, and OK is pressed on the unit-setting dialog.
            TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), dialog =>
            {
                if (dialog.GetType().Name == "frmUser")
                {
                    Field<TextBox>(dialog, "txtUser").Text = "sct";
                }
                foreach (Control control in dialog.Controls)
                {
                    if (dialog is frmUnitSetting && control is Button && control.Text == ok)
                    {
                        ((Button)control).PerformClick();
                    }
                }
                // Message boxes get Yes, so both start questions are accepted; every other dialog
                // gets OK.
                return dialog.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK;
            });
            // The home form holds the individual screen it opened in its private frm_ field.
            return Field<Form>(home, "frm_");
        }

        [Fact]
        public void StartThenEveryAllFunctionsEntryOpensItsPageOnTheIndividualScreen()
        {
            OnTheIndividualScreen(individual =>
            {
                // Right after Start the individual screen's current action is the summary.
                Assert.IsType<SCTSummary>(Field<FormBase>(individual, "action_"));

                // Setting -> all functions -> page -> entry: each enabled entry shows the page of its caption,
                // on the individual screen or in the SCT dialog (left with Back).
                int opened = 0;
                // Each of the 24 entries starts again from Setting and All, so one page's state
                // does not carry over to the next entry.
                for (int entry = 0; entry < 24; entry++)
                {
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSetting"), DialogResult.Yes);
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnAll"), DialogResult.Yes);
                    // Entry / 10 presses of Next reach the entry's page; entry 23, for example,
                    // takes two presses and then button 3.
                    for (int page = 0; page < entry / 10; page++)
                    {
                        Field<Button[]>(individual, "commandButton2_")[1].PerformClick();
                    }
                    Button button = Field<Button[]>(individual, "funcMenu_")[entry % 10];
                    // Entries disabled for this transmitter are skipped and not counted.
                    if (!button.Enabled)
                    {
                        continue;
                    }
                    string title = null;
                    TestSupport.AnswerDialogs(() => button.PerformClick(), dialog =>
                    {
                        frmSCTIndividual sct = dialog as frmSCTIndividual;
                        // The title comes from the SCT dialog when one opens; otherwise it stays
                        // null and the individual screen's caption label is used instead.
                        title = sct != null ? sct.Action.Title : title;
                        return sct != null ? DialogResult.Cancel : DialogResult.Yes;
                    });
                    // The caption of the pressed button must match the title of the page it
                    // opened.
                    Assert.Equal(button.Text, title ?? Field<Label>(individual, "lblText").Text);
                    opened++;
                }
                // PP range, PT range and DE output mode need DE mode; the transmitter is analog.
                Assert.Equal(21, opened);
            });
        }

        /// <summary>
        /// From Start on the real individual screen (the SCT unit chosen, then forgotten again for the other tests):
        /// steps, then Home.
        /// </summary>
        private static void OnTheIndividualScreen(Action<Form> steps)
        {
            // The settings file and unitSCT are put back in finally because starting on the
            // individual screen chooses and stores the SCT unit set.
            string settings = Path.Combine(TestSupport.Bin, "CommPad.xml");
            string saved = File.ReadAllText(settings);
            try
            {
                TestSupport.OnUiThread(() =>
                {
                    Form individual = StartOnTheIndividualScreen();
                    steps(individual);
                    // Home closes the individual screen inside the same UI-thread call, so the
                    // next test starts from the home screen.
                    TestSupport.Home(individual);
                });
            }
            finally
            {
                File.WriteAllText(settings, saved);
                ((System.Collections.Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM))["unitSCT"] = "";
            }
        }

        /// <summary>
        /// From Start, all functions, 4-20 mA calib on the real individual screen: with zero output set, Back asks to
        /// end it (OK) and shows the page's first layout again; Back there returns to the menu.
        /// </summary>
        [Fact]
        public void Calib4To20mABackEndsTheOutputThenReturnsToTheMenu()
        {
            OnTheIndividualScreen(individual =>
            {
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSetting"), DialogResult.Yes);
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnAll"), DialogResult.Yes);
                // Entry 8 on the first page opens the 4-20 mA calibration page on the individual
                // screen itself, not in the SCT dialog.
                TestSupport.AnswerDialogs(() => Field<Button[]>(individual, "funcMenu_")[8].PerformClick(), DialogResult.Yes);
                Assert.IsType<SCT4_20mACalib>(Field<FormBase>(individual, "action_"));
                Button back = Field<Button[]>(individual, "commandCorrectButton_")[0];
                Button zero = Field<Button[]>(individual, "correctButton_")[0];

                // Pressing zero sets the output and hides the zero button.
                TestSupport.AnswerDialogs(() => zero.PerformClick(), DialogResult.OK);
                Assert.False(zero.Visible);
                // The first Back, with the output still set, asks with text 10340; after OK the
                // page stays and the zero button shows again.
                Assert.Equal(new List<string> { Text("10340") }, TestSupport.AnswerDialogs(() => back.PerformClick(), DialogResult.OK));
                Assert.IsType<SCT4_20mACalib>(Field<FormBase>(individual, "action_"));
                Assert.True(zero.Visible);

                // The second Back asks nothing and returns to the function menu.
                Assert.Empty(TestSupport.AnswerDialogs(() => back.PerformClick(), DialogResult.OK));
                Assert.IsAssignableFrom<FunctionMenu>(Field<FormBase>(individual, "action_"));
            });
        }

        /// <summary>
        /// From Start on the real individual screen: Setting, all functions, entry (0..23); steps run in the SCT dialog it opens
        /// (closed if still open after them; nested messages are answered by steps), then after on the individual screen, Home.
        /// </summary>
        private static void InSCTDialog(int entry, Action<frmSCTIndividual> steps, Action<Form> after = null)
        {
            OnTheIndividualScreen(individual =>
            {
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnSetting"), DialogResult.Yes);
                TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnAll"), DialogResult.Yes);
                // One press of the second command button moves to page 2, so entries 10 to 19 land
                // on the right button.
                if (entry >= 10)
                {
                    Field<Button[]>(individual, "commandButton2_")[1].PerformClick();
                }
                Exception error = null;
                TestSupport.AnswerDialogs(() => Field<Button[]>(individual, "funcMenu_")[entry % 10].PerformClick(), form =>
                {
                    frmSCTIndividual dialog = form as frmSCTIndividual;
                    if (dialog != null)
                    {
                        // A timer polls every 100 ms on the UI thread while the dialog is modal,
                        // so the steps run inside the open dialog.
                        Timer wait = new Timer { Interval = 100 };
                        wait.Tick += delegate
                        {
                            // The page reads the transmitter while it loads; it is driven once loaded.
                            if (Field<bool>(dialog, "InTransitionFlg_"))
                            {
                                return;
                            }
                            wait.Stop();
                            // An exception from the steps is caught and kept, because one thrown
                            // inside the timer tick would not reach the test.
                            try { steps(dialog); } catch (Exception e) { error = e; }
                            if (dialog.Visible)
                            {
                                // If the steps left the dialog open it is closed with Cancel so
                                // that PerformClick returns.
                                dialog.DialogResult = DialogResult.Cancel;
                            }
                        };
                        wait.Start();
                    }
                    return DialogResult.None;
                });
                if (error != null)
                {
                    // The kept failure is rethrown after the dialog has closed, wrapped so its own
                    // stack trace is preserved as the inner exception.
                    throw new System.Reflection.TargetInvocationException(error);
                }
                if (after != null)
                {
                    after(individual);
                }
            });
        }

        /// <summary>Dummy Input, Next: page 2; Prev shows page 1 again, and Setting then leaves the dialog for the menu.</summary>
        [Fact]
        public void DummyInputPage2PrevShowsPage1AndSettingThenOpensTheMenu()
        {
            InSCTDialog(4, dialog =>
            {
                // Next shows page 2 in the same dialog, and Prev shows page 1 again.
                TestSupport.Click(dialog, "btnDummyInput2");
                Assert.IsType<SCTDummyInput2>(dialog.Action);
                TestSupport.Click(dialog, "btnComDummyInput2_1");
                Assert.IsType<SCTDummyInput>(dialog.Action);
                TestSupport.Click(dialog, "btnSetting");
                // Setting closes the dialog, and the check after it finds the configuration page
                // on the individual screen.
                Assert.False(dialog.Visible);
            }, individual => Assert.IsType<SCTConf>(Field<FormBase>(individual, "action_")));
        }

        /// <summary>Adjustment, PP and PT: a Read that gets another unit but no second status keeps the unit shown, so Send writes the range unchanged.</summary>
        [Fact]
        public void AdjustmentReadFailingAtTheStatusKeepsTheUnitSendWrites()
        {
            InSCTDialog(9, dialog =>
            {
                SCTDatabase db = (SCTDatabase)dialog.Action.ComStack.db;
                string device = Environment.GetEnvironmentVariable("STUB_DEVICE");
                // The transmitter answers the Read with units 05 (mmAq) and 01 (degF) and no second status (B0 46).
                File.WriteAllLines(device + ".read", File.ReadAllLines(device).Where(line => !line.StartsWith("R B046"))
                    .Select(line => line.Replace("R F04D 000300", "R F04D 000500").Replace("R F04E 000000", "R F04E 000100")));
                foreach (string page in new[] { "PP", "PT" })
                {
                    TestSupport.AnswerDialogs(() => TestSupport.Click(dialog, page == "PP" ? "btnAdjustment2" : "btnAdjustment3"), DialogResult.Yes);
                    // STUB_DEVICE points at the altered copy only for the Read and is set back to
                    // the normal file before Send.
                    Environment.SetEnvironmentVariable("STUB_DEVICE", device + ".read");
                    TestSupport.AnswerDialogs(() => TestSupport.Click(dialog, "btnCom" + page + "Adjustment2"), DialogResult.OK);
                    Environment.SetEnvironmentVariable("STUB_DEVICE", device);
                    TestSupport.AnswerDialogs(() => TestSupport.Click(dialog, "btnCom" + page + "Adjustment3"), DialogResult.Yes);
                    // The span must still equal its value before the Read (0.5 for PP, 0.2 for
                    // PT), compared to three decimals, showing Send wrote the range in the unit
                    // still shown.
                    Assert.Equal(page == "PP" ? 0.5 : 0.2, (page == "PP" ? db.pp_span : db.pt_span).FLP2Double(), 3);
                    TestSupport.AnswerDialogs(() => TestSupport.Click(dialog, "btnCom" + page + "Adjustment1"), DialogResult.OK);
                }
            });
        }

        /// <summary>Calibration, PP Calibration (Yes: the transmitter is in PP calibration); Back asks to end it: No stays, Yes ends it and leaves.</summary>
        [Fact]
        public void PPCalibrationBackEndsTheModeOnYesAndStaysOnNo()
        {
            InSCTDialog(10, dialog =>
            {
                TestSupport.AnswerDialogs(() => TestSupport.Click(dialog, "btnCalibration2"), DialogResult.Yes);
                SCTDatabase db = (SCTDatabase)dialog.Action.ComStack.db;
                // Bit 1 (0x02) of the second status byte shows the transmitter is in PP
                // calibration after Yes.
                Assert.Equal(0x02, db.status2[1] & 0x02);
                // Back asks with text 20062; No keeps the PP calibration page.
                Assert.Equal(new List<string> { Text("20062") }, TestSupport.AnswerDialogs(() => TestSupport.Click(dialog, "btnComPPCalibration1"), DialogResult.No));
                Assert.IsType<SCTPPCalibration>(dialog.Action);
                TestSupport.AnswerDialogs(() => TestSupport.Click(dialog, "btnComPPCalibration1"), DialogResult.Yes);
                Assert.IsType<SCTCalibration>(dialog.Action);
                // After Yes the page returns to Calibration and bit 1 of the second status byte is
                // clear.
                Assert.Equal(0, db.status2[1] & 0x02);
            });
        }
    }
}
