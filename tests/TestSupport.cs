using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.SFCabst;

namespace Selrinia.Tests
{
    /// <summary>
    /// Joins the parts as the program does, with the stand-in card and transmitter (stubs/).
    /// </summary>
    public static class TestSupport
    {
        /// <summary>The program's folder: every part's DLL, the stand-ins and CommPad.xml.</summary>
        public static readonly string Bin = Path.GetDirectoryName(typeof(SELRINIAFactory).Assembly.Location);
        public static readonly string Devices = Path.Combine(Bin, "..", "stubs", "devices");

        private static Form home_;

        /// <summary>
        /// Points the stand-in at a fresh copy of the model's data file (so writes stay in the test), opens
        /// the home screen once as the program does (settings, resources, port, card), then reads the
        /// transmitter and loads its plug-in as Start does.
        /// </summary>
        public static SELRINIAFactory Connect(string model)
        {
            string copy = Path.Combine(Path.GetTempPath(), "stub-" + model + "-" + Guid.NewGuid().ToString("N") + ".txt");
            File.Copy(Path.Combine(Devices, model + ".txt"), copy);
            Environment.SetEnvironmentVariable("STUB_DEVICE", copy);
            OpenHome();
            SessionContext session = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession();
            session.setAttribute(Constant.SESSION_OPE_MODE, Constant.OPE_MONITOR_MODE);
            SELRINIAFactory factory = null;
            AnswerDialogs(() => factory = SELRINIAFactory.getFactory(), DialogResult.OK);
            return factory;
        }

        /// <summary>The home screen, created and shown once per test run, as the program shows it.</summary>
        public static Form OpenHome()
        {
            OnUiThread(() => { if (home_ == null) CreateHome(); });
            return home_;
        }

        /// <summary>
        /// Opens the home screen as the program does: the consent page (agreed) hands over to the caution
        /// page, whose OK opens the home screen.
        /// </summary>
        private static void CreateHome()
        {
            Environment.CurrentDirectory = Bin;
            Assembly exe = Assembly.LoadFrom(Path.Combine(Bin, "SelriniaCommSELRINIA.exe"));
            Type caution = exe.GetType("Selrinia.Comm.SELRINIA.frmCaution");
            Form consentPage = (Form)Activator.CreateInstance(exe.GetType("Selrinia.Comm.SELRINIA.frmConsent"));
            Form cautionPage = (Form)Activator.CreateInstance(caution);
            caution.GetField("frmConsent_").SetValue(cautionPage, consentPage);
            AnswerDialogs(() =>
            {
                cautionPage.Show();
                Click(cautionPage, "btnOK");
            }, DialogResult.OK);
            foreach (Form form in OpenForms())
            {
                if (form.GetType().Name == "frmHome")
                {
                    home_ = form;
                }
            }
        }

        /// <summary>Clicks the named button of a form, as a user does.</summary>
        public static void Click(Form form, string button)
        {
            ((Button)form.GetType().GetField(button, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form)).PerformClick();
        }

        /// <summary>Runs action while every modal dialog that opens is answered with answer; returns their texts.</summary>
        public static List<string> AnswerDialogs(Action action, DialogResult answer)
        {
            return AnswerDialogs(action, form => answer);
        }

        /// <summary>
        /// Runs action while every modal dialog that opens is handed to answer (which may fill its controls)
        /// and closed with the result it gives; returns the dialogs' texts (a message box's message).
        /// </summary>
        public static List<string> AnswerDialogs(Action action, Func<Form, DialogResult> answer)
        {
            List<string> texts = new List<string>();
            OnUiThread(() => Answer(action, answer, texts));
            return texts;
        }

        private static readonly FieldInfo ShownRaised = typeof(Form).GetField("shown_raised", BindingFlags.NonPublic | BindingFlags.Instance);

        private static void Answer(Action action, Func<Form, DialogResult> answer, List<string> texts)
        {
            HashSet<Form> seen = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(OpenForms()))
                {
                    // A dialog is answered once its Load has ended (Shown raised): a Load that reads the device
                    // shows the dialog while it is still filling it.
                    if (!form.Modal || !form.Visible || seen.Contains(form) || !(bool)ShownRaised.GetValue(form))
                    {
                        continue;
                    }
                    seen.Add(form);
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
                    DialogResult given = answer(form);
                    if (given != DialogResult.None) form.DialogResult = given;      // None leaves a result another handler gave
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>A field of a form (its controls are private), by name.</summary>
        public static object Field(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Setting, all functions, item (0..19) of the menu's pages on the individual screen; gives the messages shown.</summary>
        public static List<string> MenuItem(Form individual, int item)
        {
            AnswerDialogs(() => Click(individual, "btnSetting"), DialogResult.Yes);
            AnswerDialogs(() => Click(individual, "btnAll"), DialogResult.Yes);
            if (item >= 10)
            {
                AnswerDialogs(() => ((Button[])Field(individual, "commandButton2_"))[1].PerformClick(), DialogResult.Yes);
            }
            Button button = ((Button[])Field(individual, "funcMenu_"))[item % 10];
            return AnswerDialogs(() => button.PerformClick(), DialogResult.OK);
        }

        /// <summary>Home ends the session; the next test finds one again, as when the home screen opened.</summary>
        public static void Home(Form individual)
        {
            AnswerDialogs(() => Click(individual, "btnHome"), DialogResult.Yes);
            Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
        }

        /// <summary>
        /// Runs action; the wizard it opens is handed to steps once shown (and closed if still open after them),
        /// every message is answered Yes, each input pad with the next of pads. Gives the messages shown.
        /// </summary>
        public static List<string> Wizard(Action action, Action<Form> steps, params string[] pads)
        {
            Queue<string> values = new Queue<string>(pads);
            List<Exception> errors = new List<Exception>();
            List<string> shown = AnswerDialogs(action, form =>
            {
                if (form is frmInputPad)
                {
                    ((frmInputPad)form).inputValue = values.Dequeue();
                    return DialogResult.OK;
                }
                if (!form.GetType().Name.StartsWith("frmWizard"))
                {
                    return DialogResult.Yes;
                }
                System.Windows.Forms.Timer wait = new System.Windows.Forms.Timer();
                wait.Interval = 100;
                wait.Tick += delegate
                {
                    // frmWizardSetting reads the transmitter while it loads; it is driven once its page is shown.
                    FieldInfo shown = form.GetType().GetField("selectFlg_", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (shown != null && !(bool)shown.GetValue(form))
                    {
                        return;
                    }
                    wait.Stop();
                    try { steps(form); } catch (Exception e) { errors.Add(e); }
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
            return shown;
        }

        /// <summary>A control of frmWizardSetting's page layout, e.g. ("button_", 7).</summary>
        public static Control Slot(Form wizard, string list, int index)
        {
            return (Control)((Array)Field(wizard, list)).GetValue(index);
        }

        /// <summary>Taps a text box of frmWizardSetting's page: the input pad opens.</summary>
        public static void Tap(Form wizard, int index)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Slot(wizard, "textBox_", index), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Remote seal Auto Range on the individual screen, remoteSeal opening the remote seal menu: Cancel on the
        /// way writes nothing; then every step to the end and Write; the Range page shows the LRV and URV the
        /// wizard's last page showed.
        /// </summary>
        public static void AutoRange(Form individual, Action<Form> remoteSeal)
        {
        MenuItem(individual, 2);
        TextBox[] range = (TextBox[])Field(individual, "midText_");
        string[] before = { range[0].Text, range[1].Text };
        remoteSeal(individual);
        Wizard(() => Click(individual, "btnCorr7"), wizard =>
        {
            ((RadioButton)Slot(wizard, "radioButton_", 0)).Checked = true;
            ((Button)Slot(wizard, "button_", 7)).PerformClick();
            ((Button)Slot(wizard, "button_", 0)).PerformClick();
            Assert.False(wizard.Visible);
        });
        MenuItem(individual, 2);
        Assert.Equal(before, new[] { range[0].Text, range[1].Text });

        string lrv = null, urv = null;
        remoteSeal(individual);
        Wizard(() => Click(individual, "btnCorr7"), wizard =>
        {
            ((RadioButton)Slot(wizard, "radioButton_", 0)).Checked = true;
            ((Button)Slot(wizard, "button_", 7)).PerformClick();
            for (int page = 1; page <= 5; page++)
            {
                if (page != 2)
                {
                    Tap(wizard, 0);
                }
                ((Button)Slot(wizard, "button_", 1)).PerformClick();
            }
            lrv = Slot(wizard, "label_", 21).Text;
            urv = Slot(wizard, "label_", 23).Text;
            Assert.Equal(Slot(wizard, "pullDown_", 1).Text, Slot(wizard, "label_", 24).Text);
            ((Button)Slot(wizard, "button_", 7)).PerformClick();
            Assert.False(wizard.Visible);
        }, "1", "254", "508", "254");
        MenuItem(individual, 2);
        Assert.NotEqual(before, new[] { range[0].Text, range[1].Text });
        Assert.Equal(double.Parse(lrv), double.Parse(range[0].Text), 2);
        Assert.Equal(double.Parse(urv), double.Parse(range[1].Text), 2);
        Home(individual);
        }

        /// <summary>
        /// Remote seal Set Output Value, remoteSeal opening the remote seal menu: the actual output 40 % typed on
        /// the pad, Input; the transmitter's LRV moves by the output's difference (50 % to 40 %) of the span, as the
        /// Range page shows.
        /// </summary>
        public static void SetOutputValue(Form individual, Action<Form> remoteSeal)
        {
        MenuItem(individual, 2);
        TextBox[] range = (TextBox[])Field(individual, "midText_");
        double lrv = double.Parse(range[0].Text), urv = double.Parse(range[1].Text);
        remoteSeal(individual);
        Wizard(() => Click(individual, "btnCorr8"), wizard =>
        {
            Assert.Equal("50.00", Slot(wizard, "label_", 12).Text);
            Tap(wizard, 1);
            Assert.Equal("40", Slot(wizard, "textBox_", 1).Text.Trim());
            ((Button)Slot(wizard, "button_", 3)).PerformClick();
            ((Button)Slot(wizard, "button_", 5)).PerformClick();
            Assert.False(wizard.Visible);
        }, "40");
        MenuItem(individual, 2);
        Assert.Equal(lrv + 0.1 * (urv - lrv), double.Parse(range[0].Text), 2);
        Assert.Equal(urv + 0.1 * (urv - lrv), double.Parse(range[1].Text), 2);
        Home(individual);
        }

        /// <summary>
        /// Output page, wizard: override, conformal damping On, the summary, Send; the page reads back conformal
        /// damping on and no low-flow cutoff.
        /// </summary>
        public static void OutputWizardConformalOn(Form individual)
        {
        System.Resources.ResourceManager rm = (System.Resources.ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        MenuItem(individual, 1);
        Label[] mid = (Label[])Field(individual, "midLabel_");
        Assert.Equal(rm.GetString("10208"), mid[0].Text);
        Wizard(() => Click(individual, "btnRight5"), wizard =>
        {
            ((RadioButton)Field(wizard, "rdo2")).Checked = true;
            Click(wizard, "btnNext");
            ((RadioButton)Field(wizard, "rdo1")).Checked = true;
            Click(wizard, "btnNext");
            Click(wizard, "btnSend");
            Assert.False(wizard.Visible);
        });
        Assert.Equal(rm.GetString("10254"), mid[0].Text);
        Assert.Equal(rm.GetString("10213"), mid[1].Text);
        Home(individual);
        }

        private static Thread ui_;
        private static readonly Queue<Action> work_ = new Queue<Action>();

        /// <summary>
        /// Runs action on the one thread that owns every form of the test run, as the program has one UI
        /// thread; an exception it throws is thrown again here.
        /// </summary>
        public static void OnUiThread(Action action)
        {
            if (Thread.CurrentThread == ui_)
            {
                action();
                return;
            }
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            lock (work_)
            {
                if (ui_ == null)
                {
                    ui_ = new Thread(UiLoop);
                    ui_.IsBackground = true;
                    ui_.SetApartmentState(ApartmentState.STA);
                    ui_.Start();
                }
                work_.Enqueue(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                Monitor.Pulse(work_);
            }
            done.WaitOne();
            if (error != null)
            {
                throw new TargetInvocationException(error);
            }
        }

        private static void UiLoop()
        {
            while (true)
            {
                Action next;
                lock (work_)
                {
                    while (work_.Count == 0)
                    {
                        Monitor.Wait(work_);
                    }
                    next = work_.Dequeue();
                }
                next();
            }
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }
    }
}
