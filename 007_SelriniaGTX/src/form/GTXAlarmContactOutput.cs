/*
 * Edits the device's two alarm contact output settings. Each is picked from one shared code list:
 * code 1 uses only the lo box, code 2 only the hi box, code 3 both and code 0 neither. The first
 * pair of boxes edits alm_pvlo/alm_pvhi scaled by 100, and the second edits alm_tmplo/alm_tmphi in
 * a chosen temperature unit. designDisplay must run first, since it binds db_ and com_ and builds
 * the single page; a read then goes readStatus, setData, selectChange. A write goes checkInput, a
 * confirmation, makeSendData packing a 14-byte frame and writeStatus, while preCheck/checkChange
 * guard every way off the screen. The session's unit index picks the display unit, and temp_index_
 * records which unit the box text is in so showTempData can convert it.
 */
namespace Selrinia.GTX.form
{
    using System;
    using System.Collections;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using Selrinia.Comm.Datalink.SFNComm;
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.com;
    using Selrinia.GTX;

    public class GTXAlarmContactOutput : GTXForm
    {
        private const string CONST_HYPHEN = "-";
        /// <summary>
        /// Filled by designDisplay with the same ComboInfo entries, in the same order, as the items
        /// of PullDownList[0] and [1]; it is cleared first so a second designDisplay call does not
        /// append duplicates.
        /// </summary>
        private ArrayList cmbList_;
        private bool chgUnitFlg_;
        /// <summary>
        /// Unit index that the text in TextBoxList[2] and [3] is currently expressed in. It starts
        /// at 0; showTempData compares it with the session's index to decide whether to convert the
        /// box values, then updates it.
        /// </summary>
        private int temp_index_;
        private ResourceManager rm_;
        private LogOut log_;
        /// <summary>
        /// db_ and com_ stay null until designDisplay casts them out of comStack_, so every method
        /// that reads db_ or talks to the device depends on that call having run.
        /// </summary>
        private GTXDatabase db_;
        private GTXCommunication com_;
        private SessionContext session_;

        /// <summary>
        /// rm_ and session_ come from the application object here, so app_ must already be usable
        /// during construction; the alarm list and the device objects are bound later, in
        /// designDisplay.
        /// </summary>
        public GTXAlarmContactOutput()
        {
            this.cmbList_ = null;
            this.chgUnitFlg_ = false;
            this.temp_index_ = 0;
            this.rm_ = (ResourceManager) this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            this.session_ = this.app_.getSession();
            this.log_ = LogOut.GetInstance();
            this.cmbList_ = new ArrayList();
        }

        public bool ChgUnitFlg
        {
            get
            {
                return this.chgUnitFlg_;
            }
            set
            {
                this.chgUnitFlg_ = value;
            }
        }

        /// <summary>
        /// Asks msg as a question with the second button as default and returns 0 only when the
        /// answer is DialogResult.Yes, 1 for anything else. Either way the question is logged under
        /// title_ with resource text 10079 (Yes) or 10080 (other answers) appended, so the log
        /// records each decision.
        /// </summary>
        private int CheckMsg(string msg)
        {
            int num = 0;
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10079"));
                return num;
            }
            num = 1;
            this.log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10080"));
            return num;
        }

        /// <summary>
        /// Maps a message number to its resource text, 0 to 10165 and 1 to 10341, and asks it
        /// through CheckMsg(string); any other number asks with an empty message. preCheck passes 0
        /// when leaving the screen and 1 before rereading.
        /// </summary>
        private int CheckMsg(int msgNo)
        {
            string msg = "";
            switch (msgNo)
            {
                case 0:
                    msg = this.rm_.GetString("10165");
                    break;

                case 1:
                    msg = this.rm_.GetString("10341");
                    break;

                default:
                    break;
            }
            return this.CheckMsg(msg);
        }

        /// <summary>
        /// Returns true when the screen differs from what db_ last held. If a group's code differs,
        /// that alone counts as a change and its boxes are not examined; if the code is the same,
        /// only the boxes that code makes active are compared, so text in an inactive box never
        /// counts. Codes outside 0 to 3 compare no boxes.
        /// </summary>
        private bool checkChange()
        {
            bool flag = false;
            // Pulldowns hold list positions; getComboCode turns each position into the device code
            // kept in alm_pcnf/alm_tcnf, so the comparison below is code against code.
            byte num = Convert.ToByte(this.db_.getComboCode(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, this.screenControl.PullDownList[0].Listindex));
            byte num2 = Convert.ToByte(this.db_.getComboCode(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, this.screenControl.PullDownList[1].Listindex));
            if (this.db_.alm_pcnf != num)
            {
                flag = true;
            }
            else
            {
                byte num3 = num;
                switch (num3)
                {
                    case 0:
                        break;

                    case 1:
                    {
                        // db_ holds the value divided by 100, as makeSendData shows, so it is
                        // multiplied back and formatted to one decimal to match the box text.
                        // Example: stored 0.125 → 12.5 → "12.5", equal to a box holding "12.5".
                        if (this.displayValue(this.db_.alm_pvlo.FLP2Double() * 100.0) != this.screenControl.TextBoxList[0].Value.Trim())
                        {
                            flag = true;
                        }
                        break;
                    }
                    case 2:
                    {
                        if (this.displayValue(this.db_.alm_pvhi.FLP2Double() * 100.0) != this.screenControl.TextBoxList[1].Value.Trim())
                        {
                            flag = true;
                        }
                        break;
                    }
                    case 3:
                    {
                        if (this.displayValue(this.db_.alm_pvlo.FLP2Double() * 100.0) != this.screenControl.TextBoxList[0].Value.Trim())
                        {
                            flag = true;
                        }
                        if (this.displayValue(this.db_.alm_pvhi.FLP2Double() * 100.0) != this.screenControl.TextBoxList[1].Value.Trim())
                        {
                            flag = true;
                        }
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }
            // The temperature group is checked independently, so a change in either group is
            // enough for true.
            if (this.db_.alm_tcnf != num2)
            {
                flag = true;
            }
            else
            {
                // Box text is in the selected unit; it is converted back with getTemp(0, value,
                // index) before comparing, which means db_.getTemp(0, value) for index 0 and
                // db_.getTempFromF(0, value) otherwise.
                int index = this.getSessionCurrentTempIndex();
                string str = "";
                string str2 = "";
                byte num5 = num2;
                switch (num5)
                {
                    case 0:
                        break;

                    case 1:
                    {
                        // Convert.ToSingle throws on text that does not parse, such as "-". An
                        // active limit's box holding "-" counts as a change and is not parsed.
                        if ("-".Equals(this.screenControl.TextBoxList[2].Value.Trim()))
                        {
                            flag = true;
                            break;
                        }
                        // Example: unit index 0 and box "25" → getTemp(0, 25f, 0) → db_.getTemp(0,
                        // 25f); the string it returns must equal the stored alm_tmplo formatted to
                        // one decimal, or the screen counts as changed.
                        str = this.getTemp(0, Convert.ToSingle(this.screenControl.TextBoxList[2].Value.Trim()), index);
                        if (this.displayValue(this.db_.alm_tmplo.FLP2Double()) != str)
                        {
                            flag = true;
                        }
                        break;
                    }
                    case 2:
                    {
                        if ("-".Equals(this.screenControl.TextBoxList[3].Value.Trim()))
                        {
                            flag = true;
                            break;
                        }
                        str2 = this.getTemp(0, Convert.ToSingle(this.screenControl.TextBoxList[3].Value.Trim()), index);
                        if (this.displayValue(this.db_.alm_tmphi.FLP2Double()) != str2)
                        {
                            flag = true;
                        }
                        break;
                    }
                    case 3:
                    {
                        if ("-".Equals(this.screenControl.TextBoxList[2].Value.Trim()) || "-".Equals(this.screenControl.TextBoxList[3].Value.Trim()))
                        {
                            flag = true;
                            break;
                        }
                        str = this.getTemp(0, Convert.ToSingle(this.screenControl.TextBoxList[2].Value.Trim()), index);
                        if (this.displayValue(this.db_.alm_tmplo.FLP2Double()) != str)
                        {
                            flag = true;
                        }
                        str2 = this.getTemp(0, Convert.ToSingle(this.screenControl.TextBoxList[3].Value.Trim()), index);
                        if (this.displayValue(this.db_.alm_tmphi.FLP2Double()) != str2)
                        {
                            flag = true;
                        }
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }
            return flag;
        }

        public override int checkBack()
        {
            return 0;
        }

        public override bool collectdata()
        {
            bool flag = true;
            // SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT1 stays true until this method succeeds once.
            // On that first display the device is read unless db_ already holds a configuration
            // (alarm_config_readflg); a failed read returns false and leaves the flag true, so the
            // next call tries again.
            bool flag2 = (bool) this.session_.getAttribute(GTXConstant.SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT1);
            if (flag2 && (!this.db_.alarm_config_readflg && !this.readStatus()))
            {
                flag = false;
            }
            if (flag)
            {
                // setData fills values and pulldown positions only; the selectChange calls apply
                // the enabled and "-" states for both groups and set the unit label.
                this.setData();
                this.selectChange(0);
                this.selectChange(1);
                this.selectChange(2);
                if (flag2)
                {
                    // Logged only on first display, so later returns to the screen do not repeat
                    // the entry.
                    this.writeLog();
                }
                this.session_.setAttribute(GTXConstant.SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT1, false);
            }
            return flag;
        }

        /// <summary>
        /// Buttons by index: 0 leaves to the previous menu, 1 rereads the device, 2 validates and
        /// writes, 3 calls base.nonVol. Only a completed leave returns 1; every other path returns
        /// 0, including a declined confirmation.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int num = 0;
            bool flag = false;
            switch (index)
            {
                case 0:
                {
                    // preCheck(0) is 0 when nothing changed or the user answered Yes to leaving
                    // with edits.
                    if (this.preCheck(0) == 0)
                    {
                        this.prevMenu();
                        num = 1;
                    }
                    break;
                }
                case 1:
                {
                    // A reread overwrites the screen, so pending edits are confirmed first with
                    // message 1; after a failed read the screen is left as it was.
                    if (this.preCheck(1) != 0)
                    {
                        break;
                    }
                    flag = this.readStatus();
                    if (flag)
                    {
                        this.setData();
                        this.selectChange(0);
                        this.selectChange(1);
                        this.selectChange(2);
                        this.writeLog();
                    }
                    break;
                }
                case 2:
                {
                    // A validation error shows its own message and stops here. With no error the
                    // write still needs a Yes to 10205, and the log entry is written only after
                    // writeStatus reports success.
                    Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput input = this.checkInput();
                    if (input == Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.HyphenErr)
                    {
                        CommonCommand.InformationMessage(this.rm_.GetString("10436"), "");
                    }
                    else if (input == Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.PvErr)
                    {
                        CommonCommand.InformationMessage(this.rm_.GetString("10437"), "");
                    }
                    else if (input == Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.TempErr)
                    {
                        CommonCommand.InformationMessage(this.rm_.GetString("10438"), "");
                    }
                    else if (this.CheckMsg(this.rm_.GetString("10205")) == 0)
                    {
                        flag = this.writeStatus();
                        if (flag)
                        {
                            this.writeLog();
                        }
                    }
                    break;
                }
                case 3:
                {
                    flag = base.nonVol();
                    break;
                }
                default:
                {
                    return num;
                }
            }
            return num;
        }

        /// <summary>
        /// Home, settings, summary and view buttons all return preCheck(0): 0 when there is nothing
        /// to lose or the user agreed, 1 when the user declined.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return this.preCheck(0);
        }

        /// <summary>
        /// Only index 0 moves on. With changes pending, a declined question returns 0 and the
        /// screen stays; otherwise nextMenu sets the session for the next form and 1 is returned.
        /// Other indexes return 0.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            int num = 0;
            if (index == 0)
            {
                if (this.checkChange())
                {
                    if (this.CheckMsg(this.rm_.GetString("10165")) != 0)
                    {
                        return num;
                    }
                    this.nextMenu();
                }
                else
                {
                    this.nextMenu();
                }
                num = 1;
            }
            return num;
        }

        public override int btnSetting_Click(int index)
        {
            return this.preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return this.preCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return this.preCheck(0);
        }

        /// <summary>
        /// Validates the boxes before a write, with the cases following the raw pulldown Listindex.
        /// An active box holding "-" gives HyphenErr; with both limits of a group active, hi &lt;=
        /// lo gives PvErr for the first group or TempErr for the second.
        /// </summary>
        private Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput checkInput()
        {
            // The second switch runs after the first and overwrites the result, so its error wins.
            // Example: first group both active with lo "50.0" and hi "40.0" sets PvErr, but an
            // active "-" box in the temperature group then makes the method return HyphenErr.
            Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.NoErr;
            int listindex = this.screenControl.PullDownList[0].Listindex;
            switch (listindex)
            {
                case 0:
                {
                    break;
                }
                case 1:
                {
                    // Compared without Trim, so only text exactly "-" counts; selectChange and
                    // setData write it exactly that way.
                    if (!"-".Equals(this.screenControl.TextBoxList[0].Value))
                    {
                        break;
                    }
                    noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.HyphenErr;
                    break;
                }
                case 2:
                {
                    if (!"-".Equals(this.screenControl.TextBoxList[1].Value))
                    {
                        break;
                    }
                    noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.HyphenErr;
                    break;
                }
                case 3:
                {
                    if ("-".Equals(this.screenControl.TextBoxList[0].Value))
                    {
                        noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.HyphenErr;
                        break;
                    }
                    if ("-".Equals(this.screenControl.TextBoxList[1].Value))
                    {
                        noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.HyphenErr;
                        break;
                    }
                    if (Convert.ToDouble(this.screenControl_.TextBoxList[1].Value.Trim()) <= Convert.ToDouble(this.screenControl_.TextBoxList[0].Value.Trim()))
                    {
                        noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.PvErr;
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }
            listindex = this.screenControl.PullDownList[1].Listindex;
            switch (listindex)
            {
                case 0:
                {
                    break;
                }
                case 1:
                {
                    if (!"-".Equals(this.screenControl.TextBoxList[2].Value))
                    {
                        break;
                    }
                    noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.HyphenErr;
                    break;
                }
                case 2:
                {
                    if (!"-".Equals(this.screenControl.TextBoxList[3].Value))
                    {
                        break;
                    }
                    noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.HyphenErr;
                    break;
                }
                case 3:
                {
                    if ("-".Equals(this.screenControl.TextBoxList[2].Value))
                    {
                        noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.HyphenErr;
                        break;
                    }
                    if ("-".Equals(this.screenControl.TextBoxList[3].Value))
                    {
                        noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.HyphenErr;
                        break;
                    }
                    if (Convert.ToDouble(this.screenControl_.TextBoxList[3].Value.Trim()) <= Convert.ToDouble(this.screenControl_.TextBoxList[2].Value.Trim()))
                    {
                        noErr = Selrinia.GTX.form.GTXAlarmContactOutput.RetCheckInput.TempErr;
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }
            return noErr;
        }

        /// <summary>
        /// Binds com_ and db_ from comStack_, sets the title and builds the only page: ten labels,
        /// four limit boxes, five command buttons and four pulldowns. Pulldowns 0 and 1 both list
        /// the application's alarm codes, and 2 and 3 both list the temperature unit names. page
        /// and screenControl are set before showTempData, which reads them.
        /// </summary>
        public override bool designDisplay()
        {
            this.com_ = (GTXCommunication) this.comStack_;
            this.db_ = (GTXDatabase) this.comStack_.db;
            this.title_ = this.rm_.GetString("10397");
            ScreenControl instance = this.GetInstance();
            ArrayList list = new ArrayList();
            instance.LabelList[0] = new ColControl(true, true, 0, this.rm_.GetString("10416"), 0, null, false, "0");
            instance.LabelList[1] = new ColControl(true, true, 0, "  " + this.rm_.GetString("10417"), 0, null, false, "0");
            instance.LabelList[2] = new ColControl(true, true, 0, "  " + this.rm_.GetString("10418"), 0, null, false, "0");
            instance.LabelList[3] = new ColControl(true, true, 0, this.rm_.GetString("10419"), 0, null, false, "0");
            instance.LabelList[4] = new ColControl(true, true, 0, "  " + this.rm_.GetString("10417"), 0, null, false, "0");
            instance.LabelList[5] = new ColControl(true, true, 0, "  " + this.rm_.GetString("10418"), 0, null, false, "0");
            instance.LabelList[6] = new ColControl(true, true, 0, this.rm_.GetString("10393"), 0, null, false, "0");
            instance.LabelList[7] = new ColControl(true, true, 0, this.rm_.GetString("10393"), 0, null, false, "0");
            instance.LabelList[8] = new ColControl(true, true, 0, this.rm_.GetString("10097"), 0, null, false, "0");
            instance.LabelList[9] = new ColControl(true, true, 0, this.rm_.GetString("10097"), 0, null, false, "0");
            instance.TextBoxList[0] = new ColControl(true, true, 0, "", 0, null, true, "3", this.rm_.GetString("10440"), "-199.9", "199.9");
            instance.TextBoxList[1] = new ColControl(true, true, 0, "", 0, null, true, "3", this.rm_.GetString("10441"), "-199.9", "199.9");
            // The -40 and 85 given to the temperature boxes are the same numbers setInputPad
            // converts into the selected unit and stores as InputPadMin/InputPadMax.
            instance.TextBoxList[2] = new ColControl(true, true, 0, "", 0, null, true, "3", this.rm_.GetString("10442"), "-40", "85");
            instance.TextBoxList[3] = new ColControl(true, true, 0, "", 0, null, true, "3", this.rm_.GetString("10443"), "-40", "85");
            instance.CmdButtonList[0] = new ColControl(true, true, 1, this.rm_.GetString("10038"));
            instance.CmdButtonList[1] = new ColControl(true, true, 1, this.rm_.GetString("10039"));
            instance.CmdButtonList[2] = new ColControl(true, true, 1, this.rm_.GetString("10040"));
            instance.CmdButtonList[3] = new ColControl(true, true, 1, this.rm_.GetString("10041"));
            instance.CmdButtonList[4] = new ColControl(true, true, 1, this.rm_.GetString("10071"));
            instance.PullDownList[0] = new ColControl(true, true, 0, "", 0, null);
            instance.PullDownList[1] = new ColControl(true, true, 0, "", 0, null);
            // Both unit pulldowns share this one name array, so an index from PullDownList[3] can
            // index PullDownList[2].ListItem, as selectChange(3) does.
            ArrayList list2 = (ArrayList) this.app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
            string[] listItem = new string[list2.Count];
            for (int i = 0; i < list2.Count; i++)
            {
                listItem[i] = ((UnitTemp) list2[i]).selriniaName;
            }
            instance.PullDownList[2] = new ColControl(true, true, 0, "", 0, listItem);
            instance.PullDownList[3] = new ColControl(true, true, 0, "", 0, listItem);
            this.cmbList_.Clear();
            ArrayList list3 = (ArrayList) this.app_.getAttribute(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST);
            // Without the alarm list in the application, pulldowns 0 and 1 get no items and
            // cmbList_ stays empty.
            if (list3 != null)
            {
                instance.PullDownList[0].ListItem = new string[list3.Count];
                instance.PullDownList[1].ListItem = new string[list3.Count];
                for (int j = 0; j < list3.Count; j++)
                {
                    instance.PullDownList[0].ListItem[j] = ((ComboInfo) list3[j]).name;
                    instance.PullDownList[1].ListItem[j] = ((ComboInfo) list3[j]).name;
                    this.cmbList_.Add((ComboInfo) list3[j]);
                }
            }
            list.Add(instance);
            base.alScreenObject = list;
            base.page = 0;
            base.screenControl = (ScreenControl) base.alScreenObject[base.page];
            this.showTempData();
            return true;
        }

        public override void dispManual()
        {
            string filePath = base.getFilePath(Constant.DEVICE_GTX);
            base.manualShow(filePath, GTXConstant.MANUAL_ALARM_CONTACT);
        }

        /// <summary>
        /// One decimal place, e.g. 12.34 → "12.3"; checkChange compares box text against this form.
        /// </summary>
        private string displayValue(double dt)
        {
            return dt.ToString("F1");
        }

        /// <summary>
        /// The array sizes fix the highest index any method here may use: 5 buttons, 10 labels, 4
        /// boxes, 4 pulldowns.
        /// </summary>
        private GTXForm.ScreenControl GetInstance()
        {
            ScreenControl control = new ScreenControl();
            control.CmdButtonList = new ColControl[5];
            control.LabelList = new ColControl[10];
            control.TextBoxList = new ColControl[4];
            control.PullDownList = new ColControl[4];
            return control;
        }

        /// <summary>
        /// Converts val, which is in unit current, into unit index: from unit 0 through
        /// db_.getTemp, from any other unit through db_.getTempFromF. Example: getTemp(0, 25f, 0)
        /// calls db_.getTemp(0, 25f).
        /// </summary>
        private string getTemp(int index, float val, int current)
        {
            if (current == 0)
            {
                return this.db_.getTemp(index, Convert.ToSingle(val));
            }
            return this.db_.getTempFromF(index, Convert.ToSingle(val));
        }

        /// <summary>
        /// Reads the selected unit index, stored as text in the session. Missing or empty text
        /// gives 0 and negatives clamp to 0, e.g. "2" → 2, "-1" → 0; int.Parse throws on
        /// non-numeric text. There is no upper bound here, as showTempData clamps to the list
        /// length.
        /// </summary>
        private int getSessionCurrentTempIndex()
        {
            string str = (string) this.session_.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
            int i = 0;
            if ((str != null) && !"".Equals(str))
            {
                i = int.Parse(str);
                if (i < 0)
                {
                    i = 0;
                }
            }
            return i;
        }

        /// <summary>
        /// Builds the 14-byte write frame from the screen: the first group's code, then its lo and
        /// hi values, each as an exponent byte plus two mantissa bytes, then the same seven bytes
        /// for the temperature group. A limit the code leaves inactive still gets a value, derived
        /// so that each pair stays ordered.
        /// </summary>
        private void makeSendData(out byte[] data)
        {
            byte[] buffer = new byte[14];
            byte num = 0;
            byte num2 = 0;
            // Starts from the stored values, so an inactive limit in the first group is sent back
            // unchanged unless it must move to stay on its side of the edited one.
            double num3 = this.db_.alm_pvlo.FLP2Double();
            double num4 = this.db_.alm_pvhi.FLP2Double();
            double num5 = 0.0;
            double num6 = 0.0;
            FLP flp = new FLP();
            FLP flp2 = new FLP();
            FLP flp3 = new FLP();
            FLP flp4 = new FLP();
            num = Convert.ToByte(this.db_.getComboCode(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, this.screenControl.PullDownList[0].Listindex));
            num2 = Convert.ToByte(this.db_.getComboCode(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, this.screenControl.PullDownList[1].Listindex));
            switch (num)
            {
                case 1:
                {
                    // Box text is divided by 100 to match the stored scale. Example: lo box
                    // "150.0" → 1.5; with stored hi 1.2, hi becomes 1.5 + 0.0001f, about 1.5001,
                    // so hi stays above lo.
                    num3 = Convert.ToDouble(this.screenControl.TextBoxList[0].Value.Trim()) / 100.0;
                    if (num3 >= num4)
                    {
                        num4 = num3 + 0.0001f;
                    }
                    break;
                }
                case 2:
                {
                    // Mirror of case 1: if the new hi is at or below the stored lo, lo is pushed
                    // to just under it.
                    num4 = Convert.ToDouble(this.screenControl.TextBoxList[1].Value.Trim()) / 100.0;
                    if (num4 <= num3)
                    {
                        num3 = num4 - 0.0001f;
                    }
                    break;
                }
                case 3:
                {
                    num3 = Convert.ToDouble(this.screenControl.TextBoxList[0].Value.Trim()) / 100.0;
                    num4 = Convert.ToDouble(this.screenControl.TextBoxList[1].Value.Trim()) / 100.0;
                    break;
                }
            }
            // Temperatures are converted from the selected unit back to unit 0 with getTemp(0,
            // value, index) before packing, the same conversion checkChange applies when
            // comparing.
            int sessionCurrentTempIndex = this.getSessionCurrentTempIndex();
            switch (num2)
            {
                // Stored temperatures are not reused here: code 0 sends 0 and 0.01, and a single
                // active limit gets a partner 0.01 away. Example: code 1, unit 0, lo box "25" → lo
                // 25 and hi about 25.01.
                case 0:
                {
                    num5 = 0.0;
                    num6 = 0.01f;
                    break;
                }
                case 1:
                {
                    num5 = Convert.ToDouble(this.getTemp(0, Convert.ToSingle(this.screenControl.TextBoxList[2].Value.Trim()), sessionCurrentTempIndex));
                    num6 = num5 + 0.01f;
                    break;
                }
                case 2:
                {
                    num6 = Convert.ToDouble(this.getTemp(0, Convert.ToSingle(this.screenControl.TextBoxList[3].Value.Trim()), sessionCurrentTempIndex));
                    num5 = num6 - 0.01f;
                    break;
                }
                case 3:
                {
                    num5 = Convert.ToDouble(this.getTemp(0, Convert.ToSingle(this.screenControl.TextBoxList[2].Value.Trim()), sessionCurrentTempIndex));
                    num6 = Convert.ToDouble(this.getTemp(0, Convert.ToSingle(this.screenControl.TextBoxList[3].Value.Trim()), sessionCurrentTempIndex));
                    break;
                }
                // Codes above 3 leave both temperature values at 0.0.
                default:
                {
                    break;
                }
            }
            flp.Double2FLP(num3);
            flp2.Double2FLP(num4);
            flp3.Double2FLP(num5);
            flp4.Double2FLP(num6);
            // Resulting layout: [0] first code, [1..3] lo, [4..6] hi, [7] second code, [8..10]
            // temperature lo, [11..13] temperature hi.
            int index = 0;
            buffer[index++] = num;
            buffer[index++] = flp.exp;
            buffer[index++] = flp.mant[0];
            buffer[index++] = flp.mant[1];
            buffer[index++] = flp2.exp;
            buffer[index++] = flp2.mant[0];
            buffer[index++] = flp2.mant[1];
            buffer[index++] = num2;
            buffer[index++] = flp3.exp;
            buffer[index++] = flp3.mant[0];
            buffer[index++] = flp3.mant[1];
            buffer[index++] = flp4.exp;
            buffer[index++] = flp4.mant[0];
            buffer[index++] = flp4.mant[1];
            data = buffer;
        }

        /// <summary>
        /// Sets both the next display and the display form; prevMenu sets only the next display.
        /// </summary>
        private void nextMenu()
        {
            SessionContext context = this.app_.getSession();
            context.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
            context.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAlarmContactOutput2);
        }

        /// <summary>
        /// Returns 0 without asking when checkChange finds nothing; otherwise it shows message
        /// msgNo and returns 0 on Yes and 1 on any other answer.
        /// </summary>
        private int preCheck(int msgNo)
        {
            int num = 0;
            bool flag = true;
            flag = this.checkChange();
            if (flag)
            {
                num = this.CheckMsg(msgNo);
            }
            return num;
        }

        private void prevMenu()
        {
            SessionContext context = this.app_.getSession();
            context.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
        }

        /// <summary>
        /// Wraps read_alarm_configuration in progress display 1. The progress is closed after both
        /// a successful and a failed read, and true means only that the read call reported success.
        /// </summary>
        private bool readStatus()
        {
            bool flag = false;
            ((CommunicationStack) this.com_).showProgress(1);
            ulong num;
            if (this.com_.read_alarm_configuration(false, 1, out num))
            {
                flag = true;
            }
            ((CommunicationStack) this.com_).closeProgress();
            return flag;
        }

        /// <summary>
        /// Indexes 0 and 1 apply a group's code to its boxes: an inactive box is disabled and set
        /// to "-", while an active box is enabled but keeps its text, so a newly enabled box shows
        /// "-" until the user types and checkInput would report HyphenErr. Codes 3 and above enable
        /// both. Indexes 2 and 3 handle a unit pick. Always returns 0.
        /// </summary>
        public override int selectChange(int index)
        {
            int num = 0;
            switch (index)
            {
                case 0:
                {
                    int comboCode = this.db_.getComboCode(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, this.screenControl_.PullDownList[0].Listindex);
                    if (comboCode == 0)
                    {
                        this.screenControl_.TextBoxList[0].Enabled = false;
                        this.screenControl_.TextBoxList[0].Value = "-";
                        this.screenControl_.TextBoxList[1].Enabled = false;
                        this.screenControl_.TextBoxList[1].Value = "-";
                        break;
                    }
                    if (comboCode == 1)
                    {
                        this.screenControl_.TextBoxList[0].Enabled = true;
                        this.screenControl_.TextBoxList[1].Enabled = false;
                        this.screenControl_.TextBoxList[1].Value = "-";
                        break;
                    }
                    if (comboCode == 2)
                    {
                        this.screenControl_.TextBoxList[0].Enabled = false;
                        this.screenControl_.TextBoxList[0].Value = "-";
                        this.screenControl_.TextBoxList[1].Enabled = true;
                        break;
                    }
                    this.screenControl_.TextBoxList[0].Enabled = true;
                    this.screenControl_.TextBoxList[1].Enabled = true;
                    break;
                }
                case 1:
                {
                    int num2 = this.db_.getComboCode(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, this.screenControl_.PullDownList[1].Listindex);
                    // In the temperature group the unit controls follow the code too: LabelList[8]
                    // is shown and PullDownList[3] hidden, with PullDownList[2] enabled only when
                    // the lo box is active.
                    if (num2 == 0)
                    {
                        this.screenControl_.TextBoxList[2].Enabled = false;
                        this.screenControl_.TextBoxList[2].Value = "-";
                        this.screenControl_.TextBoxList[3].Enabled = false;
                        this.screenControl_.TextBoxList[3].Value = "-";
                        this.screenControl_.LabelList[8].Enabled = false;
                        this.screenControl_.PullDownList[2].Enabled = false;
                        this.screenControl_.LabelList[8].Visible = true;
                        this.screenControl_.PullDownList[3].Visible = false;
                        break;
                    }
                    if (num2 == 1)
                    {
                        this.screenControl_.TextBoxList[2].Enabled = true;
                        this.screenControl_.TextBoxList[3].Enabled = false;
                        this.screenControl_.TextBoxList[3].Value = "-";
                        this.screenControl_.LabelList[8].Enabled = false;
                        this.screenControl_.PullDownList[2].Enabled = true;
                        this.screenControl_.LabelList[8].Visible = true;
                        this.screenControl_.PullDownList[3].Visible = false;
                        break;
                    }
                    // With only the hi box active, the unit is picked through PullDownList[3],
                    // which takes the place of LabelList[8] on screen.
                    if (num2 == 2)
                    {
                        this.screenControl_.TextBoxList[2].Enabled = false;
                        this.screenControl_.TextBoxList[2].Value = "-";
                        this.screenControl_.TextBoxList[3].Enabled = true;
                        this.screenControl_.LabelList[8].Enabled = true;
                        this.screenControl_.PullDownList[2].Enabled = false;
                        this.screenControl_.LabelList[8].Visible = false;
                        this.screenControl_.PullDownList[3].Visible = true;
                        break;
                    }
                    this.screenControl_.TextBoxList[2].Enabled = true;
                    this.screenControl_.TextBoxList[3].Enabled = true;
                    this.screenControl_.LabelList[8].Enabled = true;
                    this.screenControl_.PullDownList[2].Enabled = true;
                    this.screenControl_.LabelList[8].Visible = true;
                    this.screenControl_.PullDownList[3].Visible = false;
                    break;
                }
                case 2:
                {
                    // A unit pick from PullDownList[2]: LabelList[8] shows the chosen name, the
                    // index is saved in the session as text for getSessionCurrentTempIndex, and
                    // the pad range is reconverted. Box values are not converted here;
                    // showTempData does that.
                    string[] listItem = this.screenControl_.PullDownList[2].ListItem;
                    this.screenControl_.LabelList[8].Value = listItem[this.screenControl_.PullDownList[2].Listindex];
                    this.session_.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, this.screenControl_.PullDownList[2].Listindex.ToString());
                    this.setInputPad();
                    break;
                }
                case 3:
                {
                    // Same as case 2 for PullDownList[3], reading PullDownList[2]'s item list,
                    // which is the same array. PullDownList[2].Listindex itself is not moved.
                    string[] textArray2 = this.screenControl_.PullDownList[2].ListItem;
                    this.screenControl_.LabelList[8].Value = textArray2[this.screenControl_.PullDownList[3].Listindex];
                    this.session_.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, this.screenControl_.PullDownList[3].Listindex.ToString());
                    this.setInputPad();
                    break;
                }
                default:
                {
                    break;
                }
            }
            return num;
        }

        /// <summary>
        /// Copies db_ into the controls: pulldown positions come from the stored codes through
        /// getComboIndex, then each box gets text for the limits its code uses and "-" otherwise.
        /// Does nothing when db_ is null, and leaves enabled states to selectChange.
        /// </summary>
        private void setData()
        {
            if (this.db_ != null)
            {
                this.screenControl.PullDownList[0].Listindex = this.db_.getComboIndex(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, Convert.ToInt32(this.db_.alm_pcnf));
                this.screenControl.PullDownList[1].Listindex = this.db_.getComboIndex(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, Convert.ToInt32(this.db_.alm_tcnf));
                double num = 0.0;
                double num2 = 0.0;
                FLP flp = new FLP();
                FLP flp2 = new FLP();
                switch (this.db_.alm_pcnf)
                {
                    case 0:
                    {
                        this.screenControl.TextBoxList[0].Value = "-";
                        this.screenControl.TextBoxList[1].Value = "-";
                        break;
                    }
                    case 1:
                    {
                        num = this.db_.alm_pvlo.FLP2Double();
                        num = num * 100.0;
                        flp.Double2FLP(num);
                        // The scaled value goes through FLP and its string form, is parsed back
                        // and cut to one decimal, then passed to StringUtil.formatString.
                        this.screenControl.TextBoxList[0].Value = StringUtil.formatString(double.Parse(flp.FLP2SFNString()).ToString("F1"));
                        this.screenControl.TextBoxList[1].Value = "-";
                        break;
                    }
                    case 2:
                    {
                        this.screenControl.TextBoxList[0].Value = "-";
                        num2 = this.db_.alm_pvhi.FLP2Double();
                        num2 = num2 * 100.0;
                        flp2.Double2FLP(num2);
                        this.screenControl.TextBoxList[1].Value = StringUtil.formatString(double.Parse(flp2.FLP2SFNString()).ToString("F1"));
                        break;
                    }
                    case 3:
                    {
                        num = this.db_.alm_pvlo.FLP2Double();
                        num = num * 100.0;
                        flp.Double2FLP(num);
                        num2 = this.db_.alm_pvhi.FLP2Double();
                        num2 = num2 * 100.0;
                        flp2.Double2FLP(num2);
                        this.screenControl.TextBoxList[0].Value = StringUtil.formatString(double.Parse(flp.FLP2SFNString()).ToString("F1"));
                        this.screenControl.TextBoxList[1].Value = StringUtil.formatString(double.Parse(flp2.FLP2SFNString()).ToString("F1"));
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
                int sessionCurrentTempIndex = this.getSessionCurrentTempIndex();
                string str = "";
                string str2 = "";
                switch (this.db_.alm_tcnf)
                {
                    case 0:
                    {
                        this.screenControl.TextBoxList[2].Value = "-";
                        this.screenControl.TextBoxList[3].Value = "-";
                        break;
                    }
                    case 1:
                    {
                        str = this.db_.alm_tmplo.FLP2SFNString();
                        // Stored temperatures are shown in the session's selected unit through
                        // db_.getTemp(index, value).
                        this.screenControl.TextBoxList[2].Value = StringUtil.formatString(this.db_.getTemp(sessionCurrentTempIndex, Convert.ToSingle(str)));
                        this.screenControl.TextBoxList[3].Value = "-";
                        break;
                    }
                    case 2:
                    {
                        this.screenControl.TextBoxList[2].Value = "-";
                        str2 = this.db_.alm_tmphi.FLP2SFNString();
                        this.screenControl.TextBoxList[3].Value = StringUtil.formatString(this.db_.getTemp(sessionCurrentTempIndex, Convert.ToSingle(str2)));
                        break;
                    }
                    case 3:
                    {
                        str = this.db_.alm_tmplo.FLP2SFNString();
                        this.screenControl.TextBoxList[2].Value = StringUtil.formatString(this.db_.getTemp(sessionCurrentTempIndex, Convert.ToSingle(str)));
                        str2 = this.db_.alm_tmphi.FLP2SFNString();
                        this.screenControl.TextBoxList[3].Value = StringUtil.formatString(this.db_.getTemp(sessionCurrentTempIndex, Convert.ToSingle(str2)));
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }
        }

        public override void setInputPadInfo(int index)
        {
        }

        /// <summary>
        /// Sets InputPadMin/InputPadMax of both temperature boxes to -40 and 85 converted into the
        /// selected unit with db_.getTemp. It runs after every unit pick, so the range follows the
        /// unit.
        /// </summary>
        private void setInputPad()
        {
            string str = "";
            string str2 = "";
            int sessionCurrentTempIndex = this.getSessionCurrentTempIndex();
            str2 = this.db_.getTemp(sessionCurrentTempIndex, Convert.ToSingle("-40"));
            str = this.db_.getTemp(sessionCurrentTempIndex, Convert.ToSingle("85"));
            this.screenControl_.TextBoxList[2].InputPadMin = str2;
            this.screenControl_.TextBoxList[2].InputPadMax = str;
            this.screenControl_.TextBoxList[3].InputPadMin = str2;
            this.screenControl_.TextBoxList[3].InputPadMax = str;
        }

        /// <summary>
        /// On re-entry, converts temperature box text to the session's unit if that unit changed,
        /// syncs LabelList[8] and the pad range through selectChange(2), and sets ChgUnitFlg to
        /// true.
        /// </summary>
        public override bool show()
        {
            this.showTempData();
            this.selectChange(2);
            this.ChgUnitFlg = true;
            return true;
        }

        /// <summary>
        /// Sets PullDownList[2] to the session's unit index, using 0 when the index is past the end
        /// of the list. If that index differs from temp_index_, box text that is neither empty nor
        /// "-" is converted from unit temp_index_ to the new unit. temp_index_ is then updated so a
        /// second call does not convert again. Example: temp_index_ 0, session "1", box "25" →
        /// db_.getTemp(1, 25f).
        /// </summary>
        private void showTempData()
        {
            int sessionCurrentTempIndex = this.getSessionCurrentTempIndex();
            if (sessionCurrentTempIndex > (this.screenControl_.PullDownList[2].ListItem.Length - 1))
            {
                sessionCurrentTempIndex = 0;
            }
            this.screenControl_.PullDownList[2].Listindex = sessionCurrentTempIndex;
            string str = this.screenControl_.TextBoxList[2].Value.Trim();
            string str2 = this.screenControl_.TextBoxList[3].Value.Trim();
            if (!sessionCurrentTempIndex.Equals(this.temp_index_))
            {
                if (!"".Equals(str) && !"-".Equals(str))
                {
                    this.screenControl_.TextBoxList[2].Value = StringUtil.formatString(this.getTemp(sessionCurrentTempIndex, Convert.ToSingle(str), this.temp_index_));
                }
                if (!"".Equals(str2) && !"-".Equals(str2))
                {
                    this.screenControl_.TextBoxList[3].Value = StringUtil.formatString(this.getTemp(sessionCurrentTempIndex, Convert.ToSingle(str2), this.temp_index_));
                }
                this.temp_index_ = sessionCurrentTempIndex;
            }
        }

        /// <summary>
        /// Shows progress 2, packs the frame from the current screen and writes it. The status is
        /// reread only when the write succeeds, since &amp;&amp; skips the read after a failed
        /// write, and true needs both calls to succeed. Progress is closed either way.
        /// </summary>
        private bool writeStatus()
        {
            bool flag = false;
            byte[] data = null;
            ((CommunicationStack) this.com_).showProgress(2);
            this.makeSendData(out data);
            ulong num;
            if (this.com_.write_alarm_configuration(1, data, out num) && ((CommunicationStack) this.com_).readStatus(true, 1, out num))
            {
                flag = true;
            }
            ((CommunicationStack) this.com_).closeProgress();
            return flag;
        }

        /// <summary>
        /// Logs one line of label and value pairs for both groups in screen order. First-group
        /// limits are followed by LabelList[6]/[7]; the temperature lo is followed by the
        /// PullDownList[2] unit name and the hi by LabelList[8]. Every pulldown needs a valid
        /// Listindex, which holds because each call comes after setData or a successful write.
        /// </summary>
        private void writeLog()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(this.screenControl.LabelList[0].Value).Append(" ");
            builder.Append(this.screenControl.PullDownList[0].ListItem[this.screenControl.PullDownList[0].Listindex]).Append(", ");
            builder.Append(this.screenControl_.LabelList[1].Value).Append(" ");
            builder.Append(this.screenControl_.TextBoxList[0].Value).Append(" ").Append(this.screenControl_.LabelList[6].Value).Append(", ");
            builder.Append(this.screenControl_.LabelList[2].Value).Append(" ");
            builder.Append(this.screenControl_.TextBoxList[1].Value).Append(" ").Append(this.screenControl_.LabelList[7].Value).Append(", ");
            builder.Append(this.screenControl_.LabelList[3].Value).Append(" ");
            builder.Append(this.screenControl_.PullDownList[1].ListItem[this.screenControl_.PullDownList[1].Listindex]).Append(", ");
            builder.Append(this.screenControl_.LabelList[4].Value).Append(" ");
            builder.Append(this.screenControl_.TextBoxList[2].Value).Append(" ");
            builder.Append(this.screenControl_.PullDownList[2].ListItem[this.screenControl_.PullDownList[2].Listindex]).Append(", ");
            builder.Append(this.screenControl_.LabelList[5].Value).Append(" ");
            builder.Append(this.screenControl_.TextBoxList[3].Value).Append(" ").Append(this.screenControl_.LabelList[8].Value);
            this.log_.write_log(base.Title, builder.ToString());
        }

        /// <summary>
        /// Result of checkInput. btnCommand_Click shows message 10436, 10437 or 10438 for
        /// HyphenErr, PvErr and TempErr, and goes on to the write question only on NoErr.
        /// </summary>
        private enum RetCheckInput
        {
            NoErr,
            HyphenErr,
            PvErr,
            TempErr
        }
    }
}
