using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Selrinia.ALTJ;
using Selrinia.ALTJ.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The ALTJ plug-in (model key 2) over the stand-in transmitter stubs/devices/ALTJ.txt.</summary>
    public class ALTJTests
    {
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>Start as the home screen does after loading the plug-in: unit check, product, session.</summary>
        private static ALTJFactory Start()
        {
            ALTJFactory factory = (ALTJFactory)TestSupport.Connect("ALTJ");
            TestSupport.OnUiThread(() =>
            {
                Assert.False(factory.getChooseUint().HasChooseUnit());
                factory.createProduct();
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
            });
            return factory;
        }

        /// <summary>
        /// Opens the all-functions menu from the device screen, presses button index on page, and returns
        /// the display chosen.
        /// </summary>
        private static displayForms Menu(ALTJFactory factory, int page, int index)
        {
            Assert.True(factory.getDeviceForm().button_Click((int)FuncMenuType.typeAllFunction));
            Assert.Equal(NextDisplayForm.nextFunctionMenu, Session.getAttribute(Constant.SESSION_NEXT_DISPLAY));
            FunctionMenu menu = factory.getFunctionMenu();
            menu.Page = page;
            menu.designDisplay();
            menu.btnMenu_Click(index);
            return (displayForms)Session.getAttribute(Constant.SESSION_DISPLAYFORM);
        }

        private static string Text(string id)
        {
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        [Fact]
        public void StartShowsTheRangeReadFromTheTransmitter()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                SeparateSetting page = factory.getSummary();
                page.designDisplay();
                Assert.True(page.collectdata());
                // URL 400 inH20 (type_range 00), shown in kPa (0.24908891 kPa per inH20).
                Assert.Equal("kPa", page.getRightlValue(0));
                Assert.Equal(99.6, double.Parse(page.getMidLabelCaption(3)), 1);
                Assert.Equal("LT-101", page.ComStack.db.id);
            });
        }

        [Fact]
        public void MenuOpensSensorTempWithTheTransmittersTemperature()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displaySensorTemp, Menu(factory, 2, 2));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<ALTJSensorTemp>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("25.0", page.getMidLabelCaption(0));
            });
        }

        [Fact]
        public void RangeWritesNewValuesThatReadBackChanged()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayRange, Menu(factory, 1, 1));
                ALTJRange page = (ALTJRange)factory.getSeparateSetting();
                page.designDisplay();
                Assert.True(page.collectdata());
                // New LRV 10 kPa and URV 50 kPa as typed on the screen, then Input Check sends them.
                page.Work1 = 10.0;
                page.Work2 = 50.0;
                List<string> asked = TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes);
                Assert.Contains(Text("10078"), asked);

                // Read again from the transmitter (Enter) into a cleared range.
                page.ComStack.db.lrv = new Selrinia.Comm.Datalink.SFNComm.FLP();
                page.ComStack.db.span = new Selrinia.Comm.Datalink.SFNComm.FLP();
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                ALTJDatabase db = (ALTJDatabase)page.ComStack.db;
                Assert.Equal(10.0, db.getLRVDouble(db.Unit), 1);
                Assert.Equal(50.0, db.getURVDouble(db.Unit), 1);
            });
        }

        [Fact]
        public void RangeWizardRejectsAnEmptyRangeAndWritesTheCalculatedOne()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Menu(factory, 1, 1);
                ALTJRange range = (ALTJRange)factory.getSeparateSetting();
                range.designDisplay();
                range.collectdata();
                // The range page's wizard button asks frmIndividual for the wizard (2).
                Assert.Equal(2, range.rightButton_Click(4));
                // frmIndividual shows it as a dialog; Cancel takes the range page back to the device's values.
                frmALTJWizard form = new frmALTJWizard(range);
                TestSupport.AnswerDialogs(() => form.ShowDialog(), DialogResult.Cancel);
                Assert.Contains(form.Controls.Cast<Control>(), c => c.Text == Text("40003"));
                range.setLocalDataCalcel();
                form.Dispose();

                ALTJWizardController wizard = (ALTJWizardController)factory.getAltjWizard();
                wizard.designDisplay();
                // Nothing calculated yet: the send is refused with its message and nothing is written.
                List<string> refused = TestSupport.AnswerDialogs(() => Assert.Equal(1, wizard.btnSend_Click()), DialogResult.OK);
                Assert.Equal(new List<string> { Text("40010") }, refused);

                // 0 m and 5.08 m of liquid with gravity 1: 0 and 200 inH20, i.e. LRV 0 and span 0.5 of URL 400.
                wizard.MidtextValule1 = "0";
                wizard.MidtextValule2 = "5.08";
                wizard.MidtextValule3 = "1";
                wizard.btnCalculation_Click();
                Assert.Equal(49.8, double.Parse(wizard.MidLabelCaption2), 1);
                TestSupport.AnswerDialogs(() => Assert.Equal(0, wizard.btnSend_Click()), DialogResult.Yes);

                range.ComStack.db.span = new Selrinia.Comm.Datalink.SFNComm.FLP();
                TestSupport.AnswerDialogs(() => range.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal(0.5, range.ComStack.db.span.FLP2Double(), 3);
            });
        }

        [Fact]
        public void MemoShowsTheTransmittersMemoRejectsTooLongAndWritesANewOne()
        {
            ALTJFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayMemo, Menu(factory, 1, 8));
                CorrectForm page = factory.getCorrectForm();
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("TANK-A01", page.textBox[4].Value);
                Assert.Equal("LEVEL", page.textBox[5].Value);

                // 17 characters do not fit the two scratch pads: message, nothing written.
                page.textBox[4].Value = "ABCDEFGHIJKLMNOPQ";
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10256") + "(" + Text("10011") + ")" }, refused);

                page.textBox[4].Value = "PUMP 7";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                // Read again from the transmitter (the read button).
                page.textBox[4].Value = "";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal("PUMP 7", page.textBox[4].Value);
                Assert.Equal("LEVEL", page.textBox[5].Value);
            });
        }
    }
}
