/*
 * Tests drive the ATT plug-in through its factory and pages, always inside TestSupport.OnUiThread.
 * Start connects, creates the product, puts into the shared ApplicationContext session the keys
 * the screens look up, and checks the first summary. Menu then stores a menu type in the session
 * and presses a button; the session's next-display value decides which factory getter Open uses to
 * build the page. Most write tests follow one pattern: change a control, write while answering
 * dialogs Yes, clear the matching database field, read again, and assert that the control shows
 * the written value. The last tests reach the home form's private controls by reflection and
 * change the unit-set system parameter. They restore that parameter, and the session if it has
 * ended, in finally blocks.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.ATT;
using Selrinia.ATT.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Xunit;

namespace Selrinia.Tests
{
    /// <summary>The ATT plug-in (model key 0: ut 00) over the stand-in transmitter stubs/devices/ATT.txt.</summary>
    public class ATTTests
    {
        /// <summary>
        /// Read again from the ApplicationContext singleton on every access, so after startSession
        /// replaces the session this returns the new one; the finally blocks test it for null to
        /// start a fresh session when going home has ended it.
        /// </summary>
        private static SessionContext Session
        {
            get { return Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getSession(); }
        }

        /// <summary>Start as the home screen does after loading the plug-in: product, session, first summary.</summary>
        private static ATTFactory Start()
        {
            // The cast ties every test that calls Start to the ATT factory; the factory is
            // returned at the end and used in later OnUiThread calls.
            ATTFactory factory = (ATTFactory)TestSupport.Connect("ATT");
            TestSupport.OnUiThread(() =>
            {
                // The product must exist before the summary and menus are built from this factory.
                factory.createProduct();
                // These session keys are the ones the home screen sets after loading the plug-in;
                // the menu page key is stored explicitly as null.
                Session.setAttribute(Constant.SESSION_FACTORY, factory);
                Session.setAttribute(Constant.SESSION_START_COM, true);
                Session.setAttribute(Constant.SESSION_USERNAME, "worker");
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT, new Unit());
                Session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, new UnitTemp());
                Session.setAttribute(Constant.SESSION_LOG_OBJECT, LogOut.GetInstance());
                Session.setAttribute(Constant.SESSION_MENU_PAGE, null);
                // The summary's collectdata must succeed before its captions hold the
                // transmitter's values.
                SeparateSetting summary = factory.getSummary();
                summary.designDisplay();
                Assert.True(summary.collectdata());
                // Output 0.5, input 0.25, LRV 0.0 and span 0.5 of URL 1000 degC; T/C-K.
                Assert.Equal("50.0", summary.getMidLabelCaption(0));
                // Precision 1 rounds both sides to one decimal, so any caption format that parses
                // to 250.0 after rounding passes; 250 is input 0.25 times URL 1000, and index 3's
                // 500 is span 0.5 times 1000.
                Assert.Equal(250.0, double.Parse(summary.getMidLabelCaption(1)), 1);
                Assert.Equal(500.0, double.Parse(summary.getMidLabelCaption(3)), 1);
                Assert.Equal("T/C-K", summary.getMidLabelCaption(5));
            });
            // Returned after the UI-thread block, so the caller gets a factory whose product and
            // summary are already set up.
            return factory;
        }

        /// <summary>Opens the menu of the given type, presses button index on page (handing any dialog to answer), returns the display chosen.</summary>
        private static displayForms Menu(ATTFactory factory, FuncMenuType type, int page, int index)
        {
            // The menu type is read from the session as an int, so it is stored as the enum's
            // integer value before the menu is built.
            Session.setAttribute(Constant.SESSION_TYPE_MENU, (int)type);
            FunctionMenu menu = factory.getFunctionMenu();
            // Page is set before designDisplay so the buttons built are those of the wanted page.
            menu.Page = page;
            menu.designDisplay();
            // The individual screen sets each shown button's font from ButtonFont.
            Assert.True(menu.ButtonFont.Length >= menu.ButtonCaption.Length);
            // ButtonEnabled spans all pages in one array: button index on page p sits at index +
            // (p - 1) * 10, so page 2 button 4 is entry 14.
            Assert.True(menu.ButtonEnabled[index + (page - 1) * 10]);
            // Dialogs the button raises are answered Cancel here; the page it chose is opened
            // afterwards, by Open or by the test itself.
            TestSupport.AnswerDialogs(() => menu.btnMenu_Click(index), DialogResult.Cancel);
            // The display chosen is taken from the session attribute the button sets, not from a
            // return value.
            return (displayForms)Session.getAttribute(Constant.SESSION_DISPLAYFORM);
        }

        /// <summary>
        /// Shorthand for the all-functions menu, which most tests use.
        /// </summary>
        private static displayForms Menu(ATTFactory factory, int page, int index)
        {
            return Menu(factory, FuncMenuType.typeAllFunction, page, index);
        }

        private static string Text(string id)
        {
            // Texts come from the device resource manager held in the application context, so
            // expected messages match whatever the pages load from the same resources.
            ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString(id);
        }

        [Fact]
        public void StartReachesTheMonitorWithTheTransmittersValues()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Button 4 of the first all-functions page opens the monitor, and it is shown as a
                // separate-setting page.
                Assert.Equal(displayForms.dispalyMonitor, Menu(factory, 1, 4));
                Assert.Equal(NextDisplayForm.nextSeparateSetting, Session.getAttribute(Constant.SESSION_NEXT_DISPLAY));
                SeparateSetting page = factory.getSeparateSetting();
                Assert.IsType<ATTMonitor>(page);
                page.designDisplay();
                Assert.True(page.collectdata());
                Assert.Equal("50.0", page.getMidLabelCaption(0));
                Assert.Equal(250.0, double.Parse(page.getMidLabelCaption(1)), 1);
                // Captions 0 to 5 follow the summary's order; 0.0 and 500.0 are LRV and span in
                // degC of URL 1000.
                Assert.Equal(0.0, double.Parse(page.getMidLabelCaption(2)), 1);
                Assert.Equal(500.0, double.Parse(page.getMidLabelCaption(3)), 1);
                Assert.Equal(25.0, double.Parse(page.getMidLabelCaption(4)), 1);
                Assert.Equal("T/C-K", page.getMidLabelCaption(5));
                // Compared after Trim so spaces around the tag in the database field do not
                // matter.
                Assert.Equal("TT-101", page.ComStack.db.id.Trim());
            });
        }

        /// <summary>Opens the page the menu chose, as the individual screen does: design, collect (dialogs answered Yes), show.</summary>
        private static T Open<T>(ATTFactory factory) where T : FormBase
        {
            FormBase page = null;
            // The same three next-display values the individual screen handles; any other leaves
            // page null and the IsType assert below fails.
            switch ((NextDisplayForm)Session.getAttribute(Constant.SESSION_NEXT_DISPLAY))
            {
                case NextDisplayForm.nextSeparateSetting: page = factory.getSeparateSetting(); break;
                case NextDisplayForm.nextCorrect: page = factory.getCorrectForm(); break;
                case NextDisplayForm.nextTwoColumns: page = factory.getTwoColumnsForm(); break;
            }
            Assert.IsType<T>(page);
            page.designDisplay();
            // Read confirmations are answered Yes; collectdata returning false fails the test
            // here.
            TestSupport.AnswerDialogs(() => Assert.True(page.collectdata()), DialogResult.Yes);
            // show is called last, after the values are in the controls.
            page.show();
            return (T)page;
        }

        /// <summary>
        /// The pages array is in menu slot order: slot / 10 + 1 is the page and slot % 10 the
        /// button, so slot 13 is page 2, button 3 (PV high/low).
        /// </summary>
        [Fact]
        public void EveryMenuPageOpensWithTheTransmittersValues()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                System.Type[] pages = {
                    typeof(ATTTAG), typeof(ATTRange), typeof(ATTSensorType), typeof(ATTCjt), typeof(ATTMonitor),
                    typeof(ATTOutputMode), typeof(ATTCorrectDAC), typeof(ATTSet), typeof(ATTCorrect), typeof(ATTMemo),
                    typeof(ATTDamping), typeof(ATTFailSafeDir), typeof(ATTBurnOutDetect), typeof(ATTPVHighLow), typeof(ATTFilter),
                    typeof(ATTSWVersion), typeof(ATTPromNo), typeof(ATTChangeDeAna), typeof(ATTDEConf) };
                List<FormBase> opened = new List<FormBase>();
                for (int slot = 0; slot < pages.Length; slot++)
                {
                    // The display the menu returns is not checked here; the type check below does
                    // the matching.
                    Menu(factory, slot / 10 + 1, slot % 10);
                    FormBase page = null;
                    switch ((NextDisplayForm)Session.getAttribute(Constant.SESSION_NEXT_DISPLAY))
                    {
                        case NextDisplayForm.nextSeparateSetting: page = factory.getSeparateSetting(); break;
                        case NextDisplayForm.nextCorrect: page = factory.getCorrectForm(); break;
                        case NextDisplayForm.nextTwoColumns: page = factory.getTwoColumnsForm(); break;
                    }
                    Assert.IsType(pages[slot], page);
                    page.designDisplay();
                    bool read = false;
                    TestSupport.AnswerDialogs(() => read = page.collectdata(), DialogResult.Yes);
                    // The D/A trim page reads nothing before a trim starts.
                    Assert.Equal(!(page is ATTCorrectDAC), read);
                    page.show();
                    opened.Add(page);
                }
                // opened is indexed by slot, so opened[0] is the tag page and opened[1] the range
                // page.
                Assert.Equal("TT-101", ((SeparateSetting)opened[0]).getMidValue(1));
                Assert.Equal(0.0, double.Parse(((SeparateSetting)opened[1]).getMidValue(0)), 1);
                Assert.Equal(500.0, double.Parse(((SeparateSetting)opened[1]).getMidValue(1)), 1);
                // The sensor page shows the type as the pulldown's selected item, the same T/C-K
                // the summary shows.
                Assert.Equal("T/C-K", ((CorrectForm)opened[2]).pullDown[11].ListItem[((CorrectForm)opened[2]).pullDown[11].Listindex]);
                Assert.Equal("50.0", ((TwoColumnsForm)opened[5]).label[1].Caption);
                Assert.Equal("TANK-A01", ((CorrectForm)opened[9]).textBox[4].Value);
                Assert.Equal(4, ((CorrectForm)opened[10]).pullDown[8].Listindex);                 // 0C: 3.1 s
                Assert.Equal(0, ((CorrectForm)opened[12]).pullDown[11].Listindex);                // burnout detection on
                // The PV high/low page shows the two values on its middle labels: 300 then 200.
                Assert.Equal(300.0, double.Parse(((SeparateSetting)opened[13]).getMidLabelCaption(0)), 1);
                Assert.Equal(200.0, double.Parse(((SeparateSetting)opened[13]).getMidLabelCaption(1)), 1);
                Assert.Equal("60", ((CorrectForm)opened[14]).pullDown[14].ListItem[((CorrectForm)opened[14]).pullDown[14].Listindex]);
                Assert.Equal("1.2", ((SeparateSetting)opened[15]).getMidLabelCaption(0));
                Assert.Equal("0056341207", ((CorrectForm)opened[16]).label[17].Caption);
                Assert.Equal(0, ((CorrectForm)opened[18]).pullDown[5].Listindex);                 // PV

                // The device, view, status and unit-choice forms are not on the menu, so they are
                // built straight from the factory.
                DeviceForm device = factory.getDeviceForm();
                device.designDisplay();
                ViewForm view = factory.getViewForm();
                view.designDisplay();
                Assert.True(view.collectdata());
                StatusForm status = factory.getStatusForm();
                status.designDisplay();
                Assert.True(status.collectdata());
                // The transmitter reports exactly one status entry.
                Assert.Single(status.getStatus());
                ChooseUnit unit = factory.getChooseUint();
                Assert.True(unit.HasChooseUnit());
                // The unit choice's menu text is resource 10002.
                Assert.Equal(Text("10002"), unit.GetMenuText());
            });
        }

        [Fact]
        public void RangeRefusesANonNumberAndWritesANewRangeThatReadsBack()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayRange, Menu(factory, 1, 1));
                // Open<ATTRange> designs, reads and shows the range page chosen by button 1.
                SeparateSetting page = Open<ATTRange>(factory);

                // A non-numeric LRV must stop the write with message 10098 and no other dialog.
                page.setMidValue(0, "abc");
                Assert.Equal(new List<string> { Text("10098") }, TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK));
                // The span stays 0.5 of URL, so the refused entry never reached the database.
                Assert.Equal(0.5, page.ComStack.db.span.FLP2Double(), 3);

                page.setMidValue(0, "50");
                page.setMidValue(1, "400");
                // Contains, not Equal, because the write raises more than one dialog and only
                // 10078 is checked.
                Assert.Contains(Text("10078"), TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes));
                // The database LRV is cleared to 0 before the read, so the 50 read back must come
                // from the transmitter, not from the earlier write.
                page.ComStack.db.lrv.Double2FLP(0.0);
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal(50.0, double.Parse(page.getMidValue(0)), 1);
                Assert.Equal(400.0, double.Parse(page.getMidValue(1)), 1);
            });
        }

        [Fact]
        public void TagRefusesTooLongAndWritesANewOneThatReadsBack()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Button 0 of the first page is the tag.
                Assert.Equal(displayForms.displayTag, Menu(factory, 1, 0));
                SeparateSetting page = Open<ATTTAG>(factory);

                // Ten characters are refused with 10264 alone, before any write.
                page.setMidValue(1, "TT-1010001");
                Assert.Equal(new List<string> { Text("10264") }, TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.OK));

                page.setMidValue(1, "TT-777");
                Assert.Contains(Text("10078"), TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes));
                // Clearing the database tag before the read means the page can only show TT-777 if
                // the transmitter returns it.
                page.ComStack.db.id = "";
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                Assert.Equal("TT-777", page.getMidValue(1));

                // A leading space is not written, so all eight characters the check accepted are.
                page.setMidValue(1, " TT-12345");
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(2), DialogResult.Yes);
                page.ComStack.db.id = "";
                TestSupport.AnswerDialogs(() => page.cmdButton_Click(1), DialogResult.Yes);
                // With the space dropped, all eight remaining characters come back.
                Assert.Equal("TT-12345", page.getMidValue(1));
            });
        }

        [Fact]
        public void DampingRefusesNoChoiceAndWritesANewValueThatReadsBack()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // Button 0 of the second page is damping; the pulldown at index 8 holds the
                // damping times.
                Assert.Equal(displayForms.displayDamping, Menu(factory, 2, 0));
                CorrectForm page = Open<ATTDamping>(factory);

                // Listindex -1 means nothing is chosen; the write stops with message 10307.
                page.pullDown[8].Listindex = -1;
                Assert.Equal(new List<string> { Text("10307") }, TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK));

                page.pullDown[8].Listindex = 6;                          // 12.7 s
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                // The pulldown is moved to 0 before the read, so index 6 afterwards comes from the
                // value read back.
                page.pullDown[8].Listindex = 0;
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(6, page.pullDown[8].Listindex);
                // Masking with 0x7F keeps the low seven bits of conf_damp, where choice 6 is
                // stored as 0x12.
                Assert.Equal(0x12, page.ComStack.db.conf_damp & 0x7F);
            });
        }

        [Fact]
        public void SensorTypeAndBurnoutWriteTheConfigurationThatReadsBack()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displaySensorType, Menu(factory, 1, 2));
                CorrectForm sensor = Open<ATTSensorType>(factory);
                // Pulldown 11 holds the sensor types; index 9 is Pt100.
                sensor.pullDown[11].Listindex = 9;                       // Pt100
                TestSupport.AnswerDialogs(() => sensor.btnCommand_Click(3), DialogResult.Yes);
                // sn is cleared before the read so the sensor name comes from the read-back value.
                sensor.ComStack.db.sn = 0;
                TestSupport.AnswerDialogs(() => sensor.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal("Pt100", ((ATTDatabase)sensor.ComStack.db).getSnName());
                Assert.Equal(9, sensor.pullDown[11].Listindex);

                // Burnout detection is button 2 on the second page and uses pulldown 11 too.
                Assert.Equal(displayForms.dispBurnOutDetect, Menu(factory, 2, 2));
                CorrectForm burnout = Open<ATTBurnOutDetect>(factory);
                burnout.pullDown[11].Listindex = 1;                      // off
                TestSupport.AnswerDialogs(() => burnout.btnCommand_Click(3), DialogResult.Yes);
                // sn is set to a different value before the read, so 0x11 afterwards shows the
                // transmitter kept the Pt100 written above with detection off.
                burnout.ComStack.db.sn = 0x40;
                TestSupport.AnswerDialogs(() => burnout.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(1, burnout.pullDown[11].Listindex);
                Assert.Equal(0x11, burnout.ComStack.db.sn);              // Pt100 kept, detection off
            });
        }

        [Fact]
        public void MemoRefusesWideCharactersAndWritesANewMemoThatReadsBack()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayMemo, Menu(factory, 1, 9));
                CorrectForm page = Open<ATTMemo>(factory);

                // Full-width characters are refused: the one dialog shows 10257 followed by 10011
                // in parentheses.
                page.textBox[4].Value = "ＴＡＮＫ";
                List<string> refused = TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK);
                Assert.Equal(new List<string> { Text("10257") + "(" + Text("10011") + ")" }, refused);

                // Both memo boxes, 4 and 5, are written and then cleared before the read.
                page.textBox[4].Value = "TANK-B02";
                page.textBox[5].Value = "COOLER";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                page.textBox[4].Value = "";
                page.textBox[5].Value = "";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal("TANK-B02", page.textBox[4].Value);
                Assert.Equal("COOLER", page.textBox[5].Value);
            });
        }

        [Fact]
        public void OutputModeFixesTheOutputThatReadsBackAndAnyValueRefusesAnEmptyEntry()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayOutputMode, Menu(factory, 1, 5));
                TwoColumnsForm page = Open<ATTOutputMode>(factory);
                // Fixing the output asks one question made from template 10224 filled with 20098,
                // a newline and 10161.
                List<string> asked = TestSupport.AnswerDialogs(() => page.btnMenu_Click(2), DialogResult.Yes);
                Assert.Equal(string.Format(Text("10224"), Text("20098")) + "\n" + Text("10161"), asked[0]);
                // The caption is cleared first so the refresh under btnCommand_Click(2) must fill
                // it again; 25.0 is the fixed output.
                page.label[1].Caption = "";
                page.btnCommand_Click(2);
                Assert.Equal("25.0", page.label[1].Caption);

                // The any-value page that the output mode hands on to.
                Session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
                SeparateSetting any = Open<ATTSetAnyValue>(factory);
                any.setMidValue(0, "");
                // An empty entry is refused with 10229, and the output label still reads 25.0
                // afterwards.
                Assert.Equal(new List<string> { Text("10229") }, TestSupport.AnswerDialogs(() => any.midButton_Click(1), DialogResult.OK));
                page.btnCommand_Click(2);
                Assert.Equal("25.0", page.label[1].Caption);
                any.setMidValue(0, "75");
                // A valid 75 is accepted without dialogs and the output page then reads 75.0.
                any.midButton_Click(1);
                page.btnCommand_Click(2);
                Assert.Equal("75.0", page.label[1].Caption);
            });
        }

        [Fact]
        public void SetWritesAnOutputValueThatReadsBackAsANewLrv()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                // The set page is button 1 of the maintenance menu, not of the all-functions menu.
                Assert.Equal(displayForms.displaySet, Menu(factory, FuncMenuType.typeMaintenance, 1, 1));
                CorrectForm page = Open<ATTSet>(factory);
                Assert.Equal("50.0", page.label[1].Caption);
                // label[4] holds the LRV, label[7] the upper value.
                Assert.Equal(0.0, double.Parse(page.label[4].Caption), 1);

                // Output 50 % shown as 40 %: LRV moves up by a tenth of the span, 0.05 of URL (50 degC).
                page.label[5].Caption = "40";
                List<string> asked = TestSupport.AnswerDialogs(() => page.btnMenu_Click(3), DialogResult.Yes);
                // Two dialogs in order: 10132 then 10121.
                Assert.Equal(new List<string> { Text("10132"), Text("10121") }, asked);
                Assert.Equal(50.0, double.Parse(page.label[4].Caption), 1);
                // 550 is the new LRV 50 plus the unchanged span 500.
                Assert.Equal(550.0, double.Parse(page.label[7].Caption), 1);
            });
        }

        [Fact]
        public void CjtWritesABaseValueThatReadsBack()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayCjt, Menu(factory, 1, 3));
                CorrectForm page = Open<ATTCjt>(factory);
                // label[7] shows 25.0 before anything is changed.
                Assert.Equal(25.0, double.Parse(page.label[7].Caption), 1);

                // Pulldown 10 index 1 picks the base-value mode, whose value goes in text box 6.
                page.pullDown[10].Listindex = 1;                         // base value
                page.textBox[6].Value = "30.0";
                page.btnCommand_Click(5);
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes);
                // The text box is emptied before the read so 30.0 can only come back from the
                // transmitter.
                page.textBox[6].Value = "";
                TestSupport.AnswerDialogs(() => page.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(1, page.pullDown[10].Listindex);
                Assert.Equal(30.0, double.Parse(page.textBox[6].Value), 1);
            });
        }

        [Fact]
        public void DeConfigurationWritesAndTheOutputSwitchesToDe()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayDEConf, Menu(factory, 2, 8));
                CorrectForm conf = Open<ATTDEConf>(factory);
                // With no choice in pulldown 5 the write stops with 10293.
                conf.pullDown[5].Listindex = -1;
                Assert.Equal(new List<string> { Text("10293") }, TestSupport.AnswerDialogs(() => conf.btnCommand_Click(3), DialogResult.OK));
                conf.pullDown[3].Listindex = 1;                          // B/O high
                conf.pullDown[5].Listindex = 2;                          // PV, SV, status
                TestSupport.AnswerDialogs(() => conf.btnCommand_Click(3), DialogResult.Yes);
                // de_conf1 is cleared before the read, so both pulldown indexes must come from the
                // value read back.
                conf.ComStack.db.de_conf1 = 0;
                TestSupport.AnswerDialogs(() => conf.btnCommand_Click(2), DialogResult.Yes);
                Assert.Equal(1, conf.pullDown[3].Listindex);
                Assert.Equal(2, conf.pullDown[5].Listindex);

                Assert.Equal(displayForms.displayDeAna, Menu(factory, 2, 7));
                CorrectForm change = Open<ATTChangeDeAna>(factory);
                // label[26] shows 20109 before the switch.
                Assert.Equal(Text("20109"), change.label[26].Caption);
                // After the switch the page goes home as from the individual screen, which ends the session.
                change.curForm = new Form();
                // Returns 9 and asks three questions: 10321, 10344, 10166.
                List<string> asked = TestSupport.AnswerDialogs(() => Assert.Equal(9, change.btnMenu_Click(7)), DialogResult.Yes);
                // The switch ended the session, so a new one is started before the session is used
                // again.
                Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
                Assert.Equal(new List<string> { Text("10321"), Text("10344"), Text("10166") }, asked);
                // After the switch the database reports DE mode 1.
                Assert.Equal(1, ((ATTDatabase)change.ComStack.db).getDEMode());
            });
        }

        [Fact]
        public void FilterRefusesNoChoiceAndSendsTheChosenFilter()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayFilter, Menu(factory, 2, 4));
                CorrectForm page = Open<ATTFilter>(factory);
                page.pullDown[14].Listindex = -1;
                // No filter choice stops the write with 10308, and ft stays 0.
                Assert.Equal(new List<string> { Text("10308") }, TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.OK));
                Assert.Equal(0, page.ComStack.db.ft);

                page.pullDown[14].Listindex = 0;                         // 50 Hz: ft 1
                // A valid choice writes ft 1 and shows message 10205 among the dialogs.
                Assert.Contains(Text("10205"), TestSupport.AnswerDialogs(() => page.btnCommand_Click(3), DialogResult.Yes));
                Assert.Equal(1, page.ComStack.db.ft);
                Assert.Equal(0, page.pullDown[14].Listindex);
            });
        }

        [Fact]
        public void CorrectionAndDacTrimRunTheirCommands()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Assert.Equal(displayForms.displayCorrent, Menu(factory, FuncMenuType.typeMaintenance, 1, 2));
                // label[4] shows the output 50.0 and label[7] the input 250 degC.
                CorrectForm correct = Open<ATTCorrect>(factory);
                Assert.Equal("50.0", correct.label[4].Caption);
                Assert.Equal(250.0, double.Parse(correct.label[7].Caption), 1);
                List<string> asked = TestSupport.AnswerDialogs(() => correct.btnMenu_Click(1), DialogResult.Yes);
                // The correction command asks 10273 and then 10121.
                Assert.Equal(new List<string> { Text("10273"), Text("10121") }, asked);

                Assert.Equal(displayForms.displayCorrDAC, Menu(factory, FuncMenuType.typeMaintenance, 1, 4));
                // Built straight from the factory without collectdata, since the D/A trim page
                // reads nothing before a trim starts.
                CorrectForm trim = factory.getCorrectForm();
                Assert.IsType<ATTCorrectDAC>(trim);
                trim.designDisplay();
                // Starting the trim hides the first top button and shows 10139 in label[9].
                TestSupport.AnswerDialogs(() => trim.btnMenu_Click(1), DialogResult.OK);
                Assert.False(trim.topButton[0].Visible);
                Assert.Equal(Text("10139"), trim.label[9].Caption);
                // btnMenu_Click(5) is pressed before btnCommand_Click(1), which leaves the next
                // display at the function menu.
                trim.btnMenu_Click(5);
                TestSupport.AnswerDialogs(() => trim.btnCommand_Click(1), DialogResult.OK);
                Assert.Equal(NextDisplayForm.nextFunctionMenu, Session.getAttribute(Constant.SESSION_NEXT_DISPLAY));
            });
        }

        [Fact]
        public void UnitChoiceStoresTheChosenUnitSet()
        {
            ATTFactory factory = Start();
            TestSupport.OnUiThread(() =>
            {
                Hashtable parameters = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
                // The stored unit set is kept so the finally block can put it back.
                string before = (string)parameters[Constant.SYSPRM_UNIT_ATT];
                ChooseUnit unit = factory.getChooseUint();
                Assert.True(unit.HasChooseUnit());
                try
                {
                    // The second set: degC, degF, K, degR.
                    TestSupport.AnswerDialogs(() => unit.ShowDialog(), form =>
                    {
                        ((RadioButton)form.GetType().GetField("radioBtnUnit2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Checked = true;
                        TestSupport.Click(form, "btnOk");
                        return DialogResult.OK;
                    });
                    // The second set is stored as "1".
                    Assert.Equal("1", parameters[Constant.SYSPRM_UNIT_ATT]);
                    Assert.True(unit.IsChoosed());
                    string[] units;
                    UnitTemp current;
                    ((ATTDatabase)factory.ComStack.db).getUnitTempInfo(out units, out current);
                    // The chosen set yields four units: degC, degF, K and degR.
                    Assert.Equal(4, units.Length);
                }
                finally
                {
                    // Both the stored property and the in-memory table are restored, so later
                    // tests see the old unit set.
                    Selrinia.Comm.SFCabst.SystemParameter.GetInstance().writeUnitProperty(before, 2);
                    parameters[Constant.SYSPRM_UNIT_ATT] = before;
                    unit.Dispose();
                }
            });
        }

        /// <summary>
        /// Reads a public or private instance field by name through reflection; a wrong name makes
        /// GetField return null and GetValue throw, and a wrong T fails the cast.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartWithTheUnitChoiceOpensEveryMenuPageOnTheIndividualScreen()
        {
            // Only Connect is called; the home form's Start sets up the product and session
            // itself.
            TestSupport.Connect("ATT");
            TestSupport.OnUiThread(() =>
            {
                Hashtable parameters = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
                string before = (string)parameters[Constant.SYSPRM_UNIT_ATT];
                Form home = TestSupport.OpenHome();
                try
                {
                    // Start asks for the worker, two questions and (no unit set chosen yet) the unit set: the second one.
                    List<string> dialogs = new List<string>();
                    // Every dialog's type name is recorded; frmUser gets the worker name and OK,
                    // the unit dialog gets the second set, all others Yes.
                    TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), dialog =>
                    {
                        dialogs.Add(dialog.GetType().Name);
                        if (dialog.GetType().Name == "frmUser") Field<TextBox>(dialog, "txtUser").Text = "worker";
                        if (dialog is frmTempUnitSetting)
                        {
                            Field<RadioButton>(dialog, "radioBtnUnit2").Checked = true;
                            TestSupport.Click(dialog, "btnOk");
                        }
                        return dialog.GetType().Name == "frmUser" ? DialogResult.OK : DialogResult.Yes;
                    });
                    Assert.Contains("frmTempUnitSetting", dialogs);
                    // The chosen set is stored as "1", as in the direct unit-choice test.
                    Assert.Equal("1", parameters[Constant.SYSPRM_UNIT_ATT]);
                    // frm_ on the home form holds the individual screen after Start.
                    Form individual = Field<Form>(home, "frm_");
                    Assert.Equal("T/C-K", Field<Label[]>(individual, "midLabel_")[5].Text);
                    // The input unit list has the second set's four units.
                    Assert.Equal(4, Field<ComboBox[]>(individual, "rightCombo_")[1].Items.Count);

                    // Every button of the all-functions menu, as a user presses it: setting, ALL, next page, the button.
                    System.Type[] pages = {
                        typeof(ATTTAG), typeof(ATTRange), typeof(ATTSensorType), typeof(ATTCjt), typeof(ATTMonitor),
                        typeof(ATTOutputMode), typeof(ATTCorrectDAC), typeof(ATTSet), typeof(ATTCorrect), typeof(ATTMemo),
                        typeof(ATTDamping), typeof(ATTFailSafeDir), typeof(ATTBurnOutDetect), typeof(ATTPVHighLow), typeof(ATTFilter),
                        typeof(ATTSWVersion), typeof(ATTPromNo), typeof(ATTChangeDeAna), typeof(ATTDEConf) };
                    // Same slot order as before; slots from 10 on press btnCommand23 to reach the
                    // second page.
                    for (int slot = 0; slot < pages.Length; slot++)
                    {
                        TestSupport.AnswerDialogs(() =>
                        {
                            TestSupport.Click(individual, "btnSetting");
                            TestSupport.Click(individual, "btnAll");
                            if (slot >= 10) TestSupport.Click(individual, "btnCommand23");
                            Field<Button[]>(individual, "funcMenu_")[slot % 10].PerformClick();
                        }, DialogResult.Yes);
                        // action_ on the individual screen holds the page the button opened.
                        Assert.IsType(pages[slot], Field<FormBase>(individual, "action_"));
                        if (slot == 0) Assert.Equal("TT-101", Field<TextBox[]>(individual, "midText_")[1].Text);
                        if (slot == 2) Assert.Equal("T/C-K", Field<ComboBox[]>(individual, "correctCombo_")[11].Text);
                        if (slot == 9) Assert.Equal("TANK-A01", Field<TextBox[]>(individual, "correctTextBox_")[4].Text);
                        if (slot == 10) Assert.Equal("3.1", Field<ComboBox[]>(individual, "correctCombo_")[8].Text);
                    }
                    // Going home ends the session; the finally block starts a new one if Session
                    // is then null.
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnHome"), DialogResult.Yes);
                }
                finally
                {
                    Selrinia.Comm.SFCabst.SystemParameter.GetInstance().writeUnitProperty(before, 2);
                    parameters[Constant.SYSPRM_UNIT_ATT] = before;
                    if (Session == null) Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
                }
            });
        }

        private static int LogLines()
        {
            // Opened with FileShare.ReadWrite so the log can be read while the logger may still
            // hold it open for writing.
            using (System.IO.FileStream log = new System.IO.FileStream(LogOut.GetInstance().Path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                // Splitting on '\n' counts one more piece than there are newlines; the test
                // compares only differences, so that offset does not matter.
                return new System.IO.StreamReader(log).ReadToEnd().Split('\n').Length;
            }
        }

        [Fact]
        public void AfterTheUnitChoiceOnlyTheUsersUnitChangeIsLogged()
        {
            TestSupport.Connect("ATT");
            TestSupport.OnUiThread(() =>
            {
                Hashtable parameters = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
                string before = (string)parameters[Constant.SYSPRM_UNIT_ATT];
                // "0" marks a unit set as already chosen, so Start shows no unit dialog.
                parameters[Constant.SYSPRM_UNIT_ATT] = "0";
                string worker = "u" + System.Guid.NewGuid().ToString("N").Substring(0, 6);          // a log file of its own
                Form home = TestSupport.OpenHome();
                try
                {
                    TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), dialog =>
                    {
                        if (dialog.GetType().Name != "frmUser") return DialogResult.Yes;
                        Field<TextBox>(dialog, "txtUser").Text = worker;
                        return DialogResult.OK;
                    });
                    Form individual = Field<Form>(home, "frm_");
                    // mnDevice is the device item of the screen's private menuBase_.
                    MenuItem device = Field<MenuItem>(Field<object>(individual, "menuBase_"), "mnDevice");
                    // The summary that Start opens, then the monitor: Aux, the unit dialog's OK, the screen
                    // regains focus and refills both unit lists; then the user picks the input's other unit.
                    for (int page = 0; page < 2; page++)
                    {
                        // The first pass works on the summary Start opens; the second opens the
                        // monitor through menu item 4.
                        if (page == 1) TestSupport.MenuItem(individual, 4);
                        TestSupport.AnswerDialogs(() => device.PerformClick(), dialog =>
                        {
                            TestSupport.Click(dialog, "btnOk");
                            return DialogResult.OK;
                        });
                        int lines = LogLines();
                        // OnGotFocus refills the unit lists; an unchanged line count shows the
                        // refill writes nothing to the log.
                        individual.GetType().GetMethod("OnGotFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(individual, new object[] { System.EventArgs.Empty });
                        Assert.Equal(lines, LogLines());
                        ComboBox input = Field<ComboBox[]>(individual, "rightCombo_")[1];
                        // 1 - SelectedIndex swaps between 0 and 1, and exactly one log line must
                        // follow.
                        input.SelectedIndex = 1 - input.SelectedIndex;                                    // degC, K
                        Assert.Equal(lines + 1, LogLines());
                    }
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnHome"), DialogResult.Yes);
                }
                finally
                {
                    Selrinia.Comm.SFCabst.SystemParameter.GetInstance().writeUnitProperty(before, 2);
                    parameters[Constant.SYSPRM_UNIT_ATT] = before;
                    if (Session == null) Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
                }
            });
        }

        [Fact]
        public void FromStartEveryButtonOfTheThreeMenusOpensThePageItsCaptionNames()
        {
            TestSupport.Connect("ATT");
            TestSupport.OnUiThread(() =>
            {
                Hashtable parameters = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
                string before = (string)parameters[Constant.SYSPRM_UNIT_ATT];
                // Start then asks only for the worker, so frmUser is the one dialog not answered
                // Yes.
                parameters[Constant.SYSPRM_UNIT_ATT] = "0";                    // a unit set chosen before: Start asks for none
                Form home = TestSupport.OpenHome();
                try
                {
                    TestSupport.AnswerDialogs(() => TestSupport.Click(home, "btnStart"), dialog =>
                    {
                        if (dialog.GetType().Name != "frmUser") return DialogResult.Yes;
                        Field<TextBox>(dialog, "txtUser").Text = "worker";
                        return DialogResult.OK;
                    });
                    Form individual = Field<Form>(home, "frm_");

                    // Every shown button of preparation, maintenance and ALL as a user presses it: setting, the menu,
                    // next page, the button. The page it opens carries the button's caption as its title.
                    List<int> buttons = new List<int>();
                    foreach (string menu in new[] { "btnPre", "btnMent", "btnAll" })
                    {
                        int slot = 0;
                        // caption starts non-null to enter the loop and is reset each pass; an
                        // invisible button leaves it null and ends the loop.
                        for (string caption = ""; caption != null; slot++)
                        {
                            caption = null;
                            TestSupport.AnswerDialogs(() =>
                            {
                                TestSupport.Click(individual, "btnSetting");
                                TestSupport.Click(individual, menu);
                                if (slot >= 10) TestSupport.Click(individual, "btnCommand23");
                                Button button = Field<Button[]>(individual, "funcMenu_")[slot % 10];
                                // An invisible button marks the end of that menu's shown buttons.
                                if (!button.Visible) return;
                                caption = button.Text;
                                button.PerformClick();
                            }, DialogResult.Yes);
                            // The opened page's title label must equal the caption of the button
                            // pressed.
                            if (caption != null) Assert.Equal(caption, Field<Label>(individual, "lblText").Text);
                        }
                        // slot was incremented past the invisible button, so slot - 1 is its
                        // index: if button 9 is the first invisible one, slot is 10 and 9 buttons
                        // were shown.
                        buttons.Add(slot - 1);
                    }
                    // Preparation shows 9 buttons, maintenance 7 and ALL 19, the same 19 pages the
                    // other tests list.
                    Assert.Equal(new List<int> { 9, 7, 19 }, buttons);
                    TestSupport.AnswerDialogs(() => TestSupport.Click(individual, "btnHome"), DialogResult.Yes);
                }
                finally
                {
                    // Only the in-memory value is restored; this test chose no unit set in a
                    // dialog.
                    parameters[Constant.SYSPRM_UNIT_ATT] = before;
                    if (Session == null) Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().startSession();
                }
            });
        }
    }
}
