/*
 * Drives the program's own forms inside the test process, each test on the UI thread through
 * TestSupport.OnUiThread. A test starts the program with a new consent form, then clicks buttons
 * and menu items found by field name through reflection, and answers every dialog that comes up.
 * The helpers share state through process-wide singletons (SystemParameter, ApplicationContext,
 * LogOut), Application.OpenForms, the working directory and environment variables that tests set
 * and later clear. The order of calls matters: StartProgram writes the consent flag before it
 * creates the form, OpenHome builds on StartProgram, and CloseProgram reopens the port so that the
 * next test can start again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;
using SystemParameter = Selrinia.Comm.SFCabst.SystemParameter;

namespace Selrinia.Tests
{
    /// <summary>
    /// The program itself (004): consent, caution and home screens, Start, and the individual screen with its wizard,
    /// each started as the program starts (frmConsent, its Main), with the stand-in card and transmitter.
    /// The exe's forms are reached by reflection (the exe is loaded from bin/ as TestSupport loads it).
    /// </summary>
    public class SELRINIATests
    {
        /// <summary>
        /// Loaded again on each access; Assembly.LoadFrom returns the already loaded assembly for
        /// the same path, so repeated calls give the same types.
        /// </summary>
        private static Assembly Exe
        {
            get { return Assembly.LoadFrom(Path.Combine(TestSupport.Bin, "SelriniaCommSELRINIA.exe")); }
        }

        /// <summary>
        /// Looks up a field of any visibility by its exact name on the form's runtime type. Private
        /// fields declared on a base class are not found this way, and an unknown name makes
        /// GetField return null, so a misspelled field fails with a NullReferenceException.
        /// </summary>
        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        private static Form Last(string type)
        {
            // Returns the most recently opened form with the given class name, or null when none
            // is open. Earlier instances can still be open: the first test opens a second caution
            // page while the first one is still showing.
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == type);
        }

        /// <summary>A text of the program's own resources (SELRINIAResJpn/Eng, as the program picks them).</summary>
        private static string Text(string id)
        {
            // The resource base name comes from the program's static getResourceName, so the
            // expected texts follow the same language choice as the program.
            string name = (string)Exe.GetType("Selrinia.Comm.SELRINIA.SELRINIAResourceInfo").GetMethod("getResourceName").Invoke(null, null);
            return new ResourceManager(name, Exe).GetString(id);
        }

        private static string DeviceText(string id)
        {
            // Reads the device resource manager that the program stored in ApplicationContext, so
            // it is only usable after a start has stored it.
            return ((ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG)).GetString(id);
        }

        /// <summary>
        /// Starts the program as its Main does (a new frmConsent, shown, with the messages its start queues handled as
        /// Application.Run handles them) with the consent flag given.
        /// </summary>
        private static Form StartProgram(string agreeFlg)
        {
            // Set before the form is created, so relative paths the program opens resolve against
            // the bin folder.
            Environment.CurrentDirectory = TestSupport.Bin;
            // Written before the consent form exists, because the flag decides what the start
            // does: with "1" the consent form stays hidden and the caution page opens, and with
            // "0" the consent page shows.
            SystemParameter.GetInstance().writeProperty(Constant.SYSPRM_AGREE_FLG, agreeFlg);
            Form consent = (Form)Activator.CreateInstance(Exe.GetType("Selrinia.Comm.SELRINIA.frmConsent"));
            // DoEvents handles the messages queued during Show in place of the loop that
            // Application.Run would run, and each dialog raised meanwhile is answered OK.
            TestSupport.AnswerDialogs(() => { consent.Show(); Application.DoEvents(); }, DialogResult.OK);
            return consent;
        }

        /// <summary>Consent agreed, OK on the caution page: the home screen; returns it and the dialogs its start showed.</summary>
        private static Form OpenHome(List<string> texts)
        {
            StartProgram("1");
            Form caution = Last("frmCaution");
            // Collects into the caller's list the texts of the dialogs raised while the caution
            // page opens the home screen; an empty list means the start raised none.
            texts.AddRange(TestSupport.AnswerDialogs(() => Click(caution, "btnOK"), DialogResult.OK));
            return Last("frmHome");
        }

        /// <summary>Closes the home screen (with it the caution and consent pages) and opens the port again for later tests.</summary>
        private static void CloseProgram(Form home)
        {
            home.Close();
            SELRINIAFactory.openPort();
        }

        /// <summary>True when action asks the program to end (Application.Exit); the request is refused so the test run goes on.</summary>
        private static bool EndsProgram(Action action)
        {
            bool asked = false;
            // Cancelling a close whose reason is ApplicationExitCall makes Application.Exit stop,
            // so the forms stay usable after the action.
            FormClosingEventHandler refuse = (sender, e) =>
            {
                if (e.CloseReason == CloseReason.ApplicationExitCall)
                {
                    asked = true;
                    e.Cancel = true;
                }
            };
            // The snapshot is taken before the action runs, so only forms open beforehand get the
            // handler, and forms that the action opens or closes don't disturb the list.
            List<Form> forms = Application.OpenForms.Cast<Form>().ToList();
            forms.ForEach(f => f.FormClosing += refuse);
            try
            {
                action();
            }
            finally
            {
                // Removed even when the action throws, so that later deliberate exits, such as
                // btnEnd in another test, are not refused.
                forms.ForEach(f => f.FormClosing -= refuse);
            }
            return asked;
        }

        /// <summary>Points the stand-in at a fresh copy of a model's data file.</summary>
        private static void UseDevice(string model)
        {
            // A new Guid for each call gives every test its own writable copy and leaves the
            // source file in Devices unchanged.
            string copy = Path.Combine(Path.GetTempPath(), "stub-" + model + "-" + Guid.NewGuid().ToString("N") + ".txt");
            File.Copy(Path.Combine(TestSupport.Devices, model + ".txt"), copy);
            // The variable stays set for the rest of the process, so later tests see this model
            // until another call changes it.
            Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
        }

        /// <summary>Start on the home screen: worker name given in the name dialog, every question answered with answer.</summary>
        private static List<string> PressStart(Form home, string worker, DialogResult answer)
        {
            // Each dialog is answered according to its type: the worker-name form gets the name
            // and OK, and every other dialog gets answer. The returned list starts with "frmUser"
            // and is followed by the message texts, as the assertions in
            // StartOpensTheMonitorPageAndNoReturnsHome show.
            return TestSupport.AnswerDialogs(() => Click(home, "btnStart"), dialog =>
            {
                if (dialog.GetType().Name == "frmUser")
                {
                    Get<TextBox>(dialog, "txtUser").Text = worker;
                    return DialogResult.OK;
                }
                return answer;
            });
        }

        [Fact]
        public void ConsentPageSavesTheFlagOpensTheCautionPageAndIsSkippedNextTime()
        {
            // The parameter file's contents are read before anything changes, so the finally block
            // can restore them after the test writes "0" and the page writes "1".
            string saved = null;
            TestSupport.OnUiThread(() =>
            {
                saved = File.ReadAllText(SystemParameter.GetInstance().DocPath);
                try
                {
                    Form consent = StartProgram("0");
                    Assert.True(consent.Visible);
                    // Next stays disabled until the agree option is checked.
                    Assert.False(Get<Button>(consent, "btnNext").Enabled);
                    // Cancel on the consent page asks the program to end; the request is refused,
                    // so the same form is used for the following steps.
                    Assert.True(EndsProgram(() => Click(consent, "btnCancel")));

                    Get<RadioButton>(consent, "rdoAgree").Checked = true;
                    TestSupport.AnswerDialogs(() => Click(consent, "btnNext"), DialogResult.OK);
                    // Load re-reads the parameter file, so the assertion checks what the Next
                    // click stored.
                    SystemParameter.GetInstance().Load();
                    Assert.Equal("1", SystemParameter.GetInstance().Parameters[Constant.SYSPRM_AGREE_FLG]);
                    Form caution = Last("frmCaution");
                    Assert.True(caution.Visible);
                    Assert.False(consent.Visible);

                    // The second start finds the flag at "1": its consent form stays hidden and a
                    // new caution page opens beside the first.
                    Form second = StartProgram("1");
                    Assert.False(second.Visible);
                    Form caution2 = Last("frmCaution");
                    Assert.NotSame(caution, caution2);
                    Assert.True(caution2.Visible);
                    // Both caution pages are closed by hand, because no home screen was opened
                    // that could close them.
                    caution.Close();
                    caution2.Close();
                }
                finally
                {
                    // Restores the file and reloads it even when an assertion fails, so later
                    // tests start from the saved flag.
                    File.WriteAllText(SystemParameter.GetInstance().DocPath, saved);
                    SystemParameter.GetInstance().Load();
                }
            });
        }

        [Fact]
        public void CautionPageOkOpensTheHomeScreenAndCancelEnds()
        {
            TestSupport.OnUiThread(() =>
            {
                StartProgram("1");
                Form caution = Last("frmCaution");
                Assert.Equal(Text("00244"), Get<Label>(caution, "lblTitle").Text);
                // Cancel asks the program to end; the request is refused, so OK can then be
                // clicked on the same page.
                Assert.True(EndsProgram(() => Click(caution, "btnCancel")));

                TestSupport.AnswerDialogs(() => Click(caution, "btnOK"), DialogResult.OK);
                Form home = Last("frmHome");
                Assert.True(home.Visible);
                // The home screen keeps the caution page that opened it in frmCaution_, hidden
                // rather than closed.
                Assert.Same(caution, Get<Form>(home, "frmCaution_"));
                Assert.False(caution.Visible);
                CloseProgram(home);
            });
        }

        [Fact]
        public void HomeScreenShowsTheCardOrNoCard()
        {
            TestSupport.OnUiThread(() =>
            {
                List<string> texts = new List<string>();
                Form home = OpenHome(texts);
                // With a card present the start raises no dialog.
                Assert.Empty(texts);
                // The label joins the model text and a resource text, here "CFN100" followed by
                // text 00112.
                Assert.Equal("CFN100" + Text("00112"), Get<Label>(home, "lblType2").Text);
                // The menu item shows exactly one dialog, and Single fails if it shows none or
                // more than one.
                List<string> info = TestSupport.AnswerDialogs(() => Get<MenuItem>(home, "menuItem14").PerformClick(), DialogResult.OK);
                Assert.Contains("BRITEVEX-CFN100-1S", info.Single());
                Assert.Contains("2.1", info.Single());
                CloseProgram(home);

                // The second start runs with no card, which adds one dialog and changes the label;
                // the finally block clears the variable so later tests see the card again.
                Environment.SetEnvironmentVariable("STUB_CARD", "none");
                try
                {
                    texts.Clear();
                    home = OpenHome(texts);
                    Assert.Equal(new[] { Text("00152") }, texts);
                    Assert.Equal(Text("00010"), Get<Label>(home, "lblType2").Text);
                    CloseProgram(home);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("STUB_CARD", null);
                }
            });
        }

        [Fact]
        public void HomeScreenChangesTheWorkerShowsLogsAndHelpAndExits()
        {
            TestSupport.OnUiThread(() =>
            {
                UseDevice("GTX");
                Form home = OpenHome(new List<string>());
                string worker = "w" + Guid.NewGuid().ToString("N").Substring(0, 6);

                MenuItem change = Get<MenuItem>(home, "menuItem13");
                // Cancel discards the typed name, and the worker label stays empty.
                TestSupport.AnswerDialogs(() => change.PerformClick(), d => { Get<TextBox>(d, "txtUser").Text = "other"; return DialogResult.Cancel; });
                Assert.Equal("", Get<Label>(home, "lblUser").Text);
                TestSupport.AnswerDialogs(() => change.PerformClick(), d => { Get<TextBox>(d, "txtUser").Text = worker; return DialogResult.OK; });
                Assert.Equal(worker, Get<Label>(home, "lblUser").Text);

                // A log to list: Start, then Home on the monitor page back to the home screen.
                PressStart(home, worker, DialogResult.Yes);
                Form individual = Get<Form>(home, "frm_");
                // Answering Yes to Home on the monitor page returns to the home screen and leaves
                // a log for the log list.
                TestSupport.AnswerDialogs(() => Click(individual, "btnHome"), DialogResult.Yes);
                List<Form> logs = new List<Form>();
                TestSupport.AnswerDialogs(() => Get<MenuItem>(home, "menuItem8").PerformClick(), d => { logs.Add(d); return DialogResult.OK; });
                Assert.Equal("frmLog", logs.Single().GetType().Name);
                // The list is not empty because of the run just made.
                Assert.NotEmpty(Get<ListBox>(logs.Single(), "listBox1").Items);

                // The expected text joins five resource texts: three separated by spaces, then two
                // more each after a newline.
                Assert.Equal(Text("00026") + " " + Text("00106") + " " + Text("00158") + "\n" + Text("00023") + "\n" + Text("00024"),
                    TestSupport.AnswerDialogs(() => Get<MenuItem>(home, "menuItem6").PerformClick(), DialogResult.OK).Single());
                Assert.Contains("GTX", TestSupport.AnswerDialogs(() => Get<MenuItem>(home, "menuItem7").PerformClick(), DialogResult.OK).Single());

                // End asks one question; No keeps the home screen open, and Yes disposes it.
                Assert.Equal(new[] { Text("00028") }, TestSupport.AnswerDialogs(() => Click(home, "btnEnd"), DialogResult.No));
                Assert.True(home.Visible);
                TestSupport.AnswerDialogs(() => Click(home, "btnEnd"), DialogResult.Yes);
                Assert.True(home.IsDisposed);
                // Reopened here because btnEnd closed the program rather than CloseProgram.
                SELRINIAFactory.openPort();
            });
        }

        [Fact]
        public void DeleteLogsDeletesThePickedLogOnYesAndKeepsItOnNo()
        {
            TestSupport.OnUiThread(() =>
            {
                Form home = OpenHome(new List<string>());
                string name = "old-" + Guid.NewGuid().ToString("N") + ".txt";
                // A path starting with a backslash is rooted on the current drive; the Guid in the
                // name keeps any existing log from being touched.
                string file = @"\My Documents\CPadLog\" + name;
                Directory.CreateDirectory(@"\My Documents\CPadLog");
                File.WriteAllText(file, "old log");
                // Names the file the picker returns, so both clicks target the file created above.
                Environment.SetEnvironmentVariable("STUB_PICK_FILE", name);
                try
                {
                    // After No the picker reopens on the same name, and the stand-in answers Cancel.
                    MenuItem delete = Get<MenuItem>(home, "menuItem12");
                    Assert.Equal(new[] { Text("00201") }, TestSupport.AnswerDialogs(() => delete.PerformClick(), DialogResult.No));
                    Assert.True(File.Exists(file));
                    TestSupport.AnswerDialogs(() => delete.PerformClick(), DialogResult.Yes);
                    Assert.False(File.Exists(file));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("STUB_PICK_FILE", null);
                    // File.Delete does not throw when the Yes step already removed the file.
                    File.Delete(file);
                }
                CloseProgram(home);
            });
        }

        [Fact]
        public void StartOpensTheMonitorPageAndNoReturnsHome()
        {
            TestSupport.OnUiThread(() =>
            {
                UseDevice("GTX");
                Form home = OpenHome(new List<string>());
                string worker = "s" + Guid.NewGuid().ToString("N").Substring(0, 6);

                // No to the question raises only the name form and one message, and the monitor
                // page stays hidden.
                Assert.Equal(new[] { "frmUser", Text("00011") }, PressStart(home, worker, DialogResult.No));
                Assert.False(Get<Form>(home, "frm_").Visible);

                // Yes adds one more message and shows the monitor page.
                Assert.Equal(new[] { "frmUser", Text("00011"), Text("00019") }, PressStart(home, worker, DialogResult.Yes));
                Form individual = Get<Form>(home, "frm_");
                Assert.True(individual.Visible);
                Assert.Equal(worker, Get<Label>(home, "lblUser").Text);
                Assert.Equal(worker, Get<Label>(individual, "lblUser").Text);
                SessionContext session = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession();
                Assert.Equal(NextDisplayForm.nextSummary, session.getAttribute(Constant.SESSION_NEXT_DISPLAY));
                FormBase page = Get<FormBase>(individual, "action_");
                // The title label shows the Title of the page currently held in action_.
                Assert.Equal(page.Title, Get<Label>(individual, "lblText").Text);
                Assert.Equal("PT-201", Get<Label>(individual, "lblTag").Text);
                // The log path is read while the monitor page is open; after Home the log at that
                // path must hold text 00095 and the worker name.
                string path = LogOut.GetInstance().Path;

                TestSupport.AnswerDialogs(() => Click(individual, "btnHome"), DialogResult.Yes);
                Assert.False(individual.Visible);
                string log = File.ReadAllText(path);
                Assert.Contains(Text("00095"), log);
                Assert.Contains(worker, log);
                CloseProgram(home);
            });
        }

        [Fact]
        public void IndividualScreenSharedPagesAndWizard()
        {
            TestSupport.OnUiThread(() =>
            {
                UseDevice("GTX");
                Form home = OpenHome(new List<string>());
                PressStart(home, "i" + Guid.NewGuid().ToString("N").Substring(0, 6), DialogResult.Yes);
                Form individual = Get<Form>(home, "frm_");

                List<string> status = TestSupport.AnswerDialogs(() => Click(individual, "btnSindan"), DialogResult.OK);
                // For this button the single returned entry is the dialog's type name,
                // "frmStatus".
                Assert.Equal("frmStatus", status.Single());

                // Setting and then Pre, each answered Yes, lead to the function menu, where the
                // indicator button is found among the visible buttons by its device text.
                TestSupport.AnswerDialogs(() => Click(individual, "btnSetting"), DialogResult.Yes);
                Assert.Equal(Text("00271"), Get<Label>(individual, "lblText").Text);
                TestSupport.AnswerDialogs(() => Click(individual, "btnPre"), DialogResult.Yes);
                Button indicator = Get<Button[]>(individual, "funcMenu_").First(b => b.Visible && b.Text == DeviceText("10057"));
                TestSupport.AnswerDialogs(() => indicator.PerformClick(), DialogResult.Yes);
                Assert.Equal(DeviceText("10057"), Get<Label>(individual, "lblText").Text);

                List<string> wizard = new List<string>();
                // The wizard is titled after the current page; Cancel closes it without changes.
                TestSupport.AnswerDialogs(() => Click(individual, "btnRight7"), d =>
                {
                    wizard.Add(d.GetType().Name);
                    wizard.Add(Get<Label>(d, "lblTitle").Text);
                    return DialogResult.Cancel;
                });
                Assert.Equal(new[] { "frmWizard", DeviceText("10057") }, wizard);

                // A correction-type page (damping) fills only the pull-downs it uses; the others stay empty.
                TestSupport.AnswerDialogs(() => Click(individual, "btnSetting"), DialogResult.Yes);
                TestSupport.AnswerDialogs(() => Click(individual, "btnPre"), DialogResult.Yes);
                Button damping = Get<Button[]>(individual, "funcMenu_").First(b => b.Visible && b.Text == DeviceText("10058"));
                TestSupport.AnswerDialogs(() => damping.PerformClick(), DialogResult.Yes);
                Assert.Equal(DeviceText("10058"), Get<Label>(individual, "lblText").Text);
                // Index 8 is the ninth pull-down, which this page fills with 10 entries.
                Assert.Equal(10, Get<ComboBox[]>(individual, "correctCombo_")[8].Items.Count);

                // Home answered Yes leaves the individual screen before the home screen is closed.
                TestSupport.AnswerDialogs(() => Click(individual, "btnHome"), DialogResult.Yes);
                CloseProgram(home);
            });
        }
    }
}
