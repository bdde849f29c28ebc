/*
 * Shows and edits a device's alarm contact output: which alarm source drives the contact
 * (pull-down 0), its output direction (pull-down 1), and the current output condition as read-only
 * text. designDisplay fills the controls of the one ScreenControl built by GetInstance.
 * collectdata either reads from the device on first display or restores alm_ and condition_ from
 * the session. The button handlers send a write, mode-change or clear command and then re-read the
 * alarm state. After each successful exchange the same steps run: store alm_ and condition_ in the
 * session, then setData, setContactOutputStatus and setButtonCondition. Controls are addressed by
 * fixed list positions, so GetInstance, designDisplay and every reader must agree on that layout.
 */
using System;
using System.Text;

namespace Selrinia.GTX.form
{
    public class GTXAlarmContactOutput2 : GTXForm
    {
        private System.Resources.ResourceManager rm_;
        /// <summary>
        /// The single screen object every method reads and writes by index; the constructor creates
        /// it and designDisplay replaces each element with a real control.
        /// </summary>
        ScreenControl sc_;
        private Selrinia.Comm.SFCabst.LogOut log_;
        /// <summary>
        /// db_ and com_ are assigned only in designDisplay, so designDisplay must run before any
        /// data or button method that uses them.
        /// </summary>
        private GTXDatabase db_;
        private GTXCommunication com_;
        private Selrinia.Comm.SFCabst.SessionContext session_;

        /// <summary>
        /// アラーム状態（警報A)
        /// </summary>
        private byte alm_;
        /// <summary>
        /// アラーム状態（作動状態）
        /// </summary>
        private byte condition_;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GTXAlarmContactOutput2()
            : base()
        {
            // リソースファイルの読み込み
            this.rm_ = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);

            this.session_ = app_.getSession();
            this.log_ = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            // GetInstance sizes the lists as 3 buttons, 5 labels, 2 pull-downs and 4 command
            // buttons; designDisplay's index assignments must stay within those sizes.
            this.sc_ = this.GetInstance();
        }

        #region GTXForm members

        public override Boolean designDisplay()
        {
            // comStack_ must really be a GTXCommunication whose db is a GTXDatabase, otherwise
            // these casts throw.
            this.com_ = (GTXCommunication)comStack_;
            this.db_ = (GTXDatabase)comStack_.db;

            this.title_ = rm_.GetString("10397");                // Alarm Contact Output

            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // 出力元

            this.sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("10409"), 0, null, false, "0", "", "", "", "", 7.75f);
            // The item list comes from the session under this key; setData and getAlarmStatus
            // treat positions in it as indexes 0 to 3.
            string[] items0 = db_.getSessionComboList(GTXConstant.APPLICATION_VALID_FOR_CONTACT_OUTPUT);
            this.sc_.PullDownList[0] = new ColControl(true, true, 0, "", 0, items0, false, "0", "", "", "", "", 7.75f);

            // 出力先

            this.sc_.LabelList[1] = new ColControl(true, true, 0, rm_.GetString("10410"), 0, null, false, "0", "", "", "", "", 7.75f);
            string[] items1 = db_.getSessionComboList(GTXConstant.APPLICATION_CONTACT_OUTPUT_DIRECTION);
            this.sc_.PullDownList[1] = new ColControl(true, true, 0, "", 0, items1, false, "0", "", "", "", "", 9.75f);

            // 外部警報出力状態

            this.sc_.LabelList[2] = new ColControl(true, true, 0, rm_.GetString("10411"), 0, null, false, "0", "", "", "", "", 9.75f);
            // Left blank here; setContactOutputStatus writes the condition text into it, and
            // writeLog reads it back.
            this.sc_.LabelList[3] = new ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", 9.75f);

            this.sc_.LabelList[4] = new ColControl(true, true, 0, rm_.GetString("10412"), 0, null, false, "0", "", "", "", "", 9.75f);

            // コンタクト出力操作

            this.sc_.ButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10413"), 0, null, false, "0", "", "", "", "", 0);     // Activate
            this.sc_.ButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10414"), 0, null, false, "0", "", "", "", "", 0);     // Deactivate
            this.sc_.ButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10415"), 0, null, false, "0", "", "", "", "", 0);     // Clear

            // The order of these four command buttons must match the case numbers in
            // btnCommand_Click.
            this.sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10070"), 0, null, false, "0", "", "", "", "", 0);  // Cancel
            this.sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);  // Reload
            this.sc_.CmdButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);  // Submit
            this.sc_.CmdButtonList[3] = new ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);  // Non-Volatile

            // The list holds one page only, so page is fixed at 0 and screenControl is this same
            // sc_.
            list.Add(this.sc_);
            alScreenObject = list;
            page = 0;
            screenControl = (ScreenControl)alScreenObject[page];

            return false;
        }

        public override Boolean collectdata()
        {
            Boolean ret = true;

            // Unboxing requires the attribute to be present and stored as a Boolean; a null value
            // throws.
            Boolean firstdisp = (Boolean)session_.getAttribute(GTXConstant.SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT2);

            if (firstdisp)
            {
                // Passing false lets readCommand skip the configuration read when db_ already
                // marks it as read.
                ret = this.readCommand(false);
                if (!ret)
                {
                    // If the first read fails, the form sets up navigation back to the previous
                    // screen instead of showing stale data.
                    this.prevMenu();
                }
            }
            else
            {
                // On later displays nothing is sent to the device; the values saved by the last
                // successful exchange are restored. Each must have been stored as a byte, which
                // every setAttribute call in this class does.
                this.alm_ = (byte)session_.getAttribute(GTXConstant.SESSION_ALM_CONF);
                this.condition_ = (byte)session_.getAttribute(GTXConstant.SESSION_CONDITION);
                this.setData();
                this.setContactOutputStatus();
                this.setButtonCondition();
            }

            if (ret)
            {
                // The flag is cleared only on success, so a failed first read is retried on the
                // next display.
                session_.setAttribute(GTXConstant.SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT2, false);
            }

            return ret;
        }

        public override Boolean show()
        {
            return true;
        }

        public override Int32 selectChange(Int32 index)
        {
            return 0;
        }

        public override Int32 btnMenu_Click(Int32 index)
        {
            Int32 retFlag = 0;

            // Each case returns 0 whatever the outcome; the called methods show their own dialogs
            // and refresh the screen themselves.
            switch (index)
            {
                case 0: // *Activate 
                    this.setContactOutputMode(0);
                    break;

                case 1: // *Deactivate 
                    this.setContactOutputMode(1);
                    break;

                case 2: // *Clear
                    this.clearContactOutputMode();
                    break;

                default:
                    break;
            }
            return retFlag;
        }

        public override Int32 btnCommand_Click(Int32 index)
        {
            Int32 retFlag = 0;

            switch (index)
            {
                case 0: // *Cancel
                    // Short-circuit order matters: checkBack, which may send a clear command, runs
                    // only after the user has accepted losing unsaved edits. retFlag becomes 2
                    // only when both checks pass.
                    if ((this.preCheck(0) == 0) && (this.checkBack() == 0))
                    {
                        this.prevMenu();
                        retFlag = 2;
                    }
                    break;

                case 1: // *Reload 
                    if (this.preCheck(1) == 0)
                    {
                        // Passing true forces the configuration read even if it was done before;
                        // the result is ignored because readCommand refreshes the screen only on
                        // success.
                        this.readCommand(true);
                    }
                    break;

                case 2: // *Submit
                    // Submit does not call preCheck; sendData asks its own confirmation.
                    this.sendData();
                    break;

                case 3: // *Non-Volatile
                    base.nonVol();
                    break;

                default:
                    break;
            }
            return retFlag;
        }

        public override Int32 btnHome_Click(Int32 index)
        {
            // Each navigation button returns preCheck's result: 0 when nothing changed or the user
            // confirms, and 1 when the user declines.
            return this.preCheck(0);
        }

        public override Int32 btnSummary_Click(Int32 index)
        {
            return this.preCheck(0);
        }

        public override Int32 btnSetting_Click(Int32 index)
        {
            return this.preCheck(0);
        }

        public override Int32 btnView_Click(Int32 index)
        {
            return this.preCheck(0);
        }

        public override void dispManual()
        {
            string fpath = this.getFilePath(Selrinia.Comm.SFCabst.Constant.DEVICE_GTX);
            base.manualShow(fpath, GTXConstant.MANUAL_ALARM_CONTACT);
        }

        public override void setInputPadInfo(int index)
        {
        }
        #endregion

        #region privateメソッド

        /// <summary>
        /// コンタクト出力設定要求コマンド・アラーム状態(警報A)要求コマンドを発行し、受信したデータをメンバ変数に格納する
        /// </summary>
        /// <param name="readFlag">連続要求フラグ</param>
        /// <returns>正常終了なら[true]、異常終了なら[false]</returns>
        private Boolean readCommand(Boolean readFlag)
        {
            Boolean ret = false;

            // 連続要求フラグにより、処理数を設定
            Boolean[] sndFlg = null;

            // sndFlg[0] set to true means the configuration read is skipped; sndFlg[1] is always
            // false here.
            if (readFlag)
            {
                // 連続要求フラグがtrueの場合は、指定回数分要求コマンドを発行
                sndFlg = new Boolean[2] { false, false };
            }
            else
            {
                // 連続要求フラグがfalseの場合は、読込済みのコンタクト出力設定要求コマンドを省略
                sndFlg = new Boolean[2] { db_.contact_output_config_readflg, false };
            }

            // The progress count is derived from the same flags, so the bar matches the number of
            // commands actually sent.
            int cnt = com_.getProgressCount(sndFlg);

            this.comStack_.showProgress(cnt);

            ulong rSize;

            // With readFlag false and db_.contact_output_config_readflg true, the short-circuit
            // skips the configuration read and only the alarm state is requested. The alarm state
            // read runs only if the configuration step succeeded or was skipped.
            if (sndFlg[0] || com_.read_contact_output_configuration(true, 1, out rSize))
            {
                // Because they are out parameters, alm_ and condition_ are overwritten even when
                // the call returns false; only the session copies stay unchanged on failure.
                if (this.com_.read_alarm_state(true, 1, out this.alm_, out this.condition_, out rSize))
                {
                    session_.setAttribute(GTXConstant.SESSION_ALM_CONF, this.alm_);
                    session_.setAttribute(GTXConstant.SESSION_CONDITION, this.condition_);
                    ret = true;
                }
            }

            // The progress dialog is closed on both outcomes before any screen update.
            this.comStack_.closeProgress();

            if (ret)
            {
                // setData takes the pull-down positions from db_, not from the bytes just read, so
                // it reflects whatever the configuration read left in db_.
                this.setData();
                this.setContactOutputStatus();
                this.setButtonCondition();
                this.writeLog();
            }

            return ret;
        }

        /// <summary>
        /// 設定した値をデバイスに送信する
        /// </summary>
        /// <returns>正常終了なら[true]、異常終了なら[false]</returns>
        private Boolean sendData()
        {
            Boolean ret = true;

            // Button2 makes No the default answer. If the user chooses No, nothing is sent and the
            // method still returns true, because ret starts as true.
            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm_.GetString("10078"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) // Send Data?
            {
                log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10079")); // Send Data?, OK

                // 2 matches the two commands below: the configuration write followed by the alarm
                // state read.
                this.comStack_.showProgress(2);

                byte[] buf = this.getSendData();
                ulong wSize;
                // The alarm state is re-read only after a successful write, so the screen and
                // session reflect the device and not the edited controls.
                if (!this.com_.write_contact_output_configuration(1, buf, out wSize))
                {
                    ret = false;
                }
                else
                {
                    ulong rSize;
                    if (!this.com_.read_alarm_state(true, 1, out this.alm_, out this.condition_, out rSize))
                    {
                        ret = false;
                    }
                }

                this.comStack_.closeProgress();

                // The session and controls are updated only when both commands succeed; on failure
                // the edited pull-down values stay on screen.
                if (ret)
                {
                    session_.setAttribute(GTXConstant.SESSION_ALM_CONF, this.alm_);
                    session_.setAttribute(GTXConstant.SESSION_CONDITION, this.condition_);
                    this.setData();
                    this.setContactOutputStatus();
                    this.setButtonCondition();
                    this.writeLog();
                }
            }
            else
            {
                log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));        // Send Data?, Cancel
            }
            
            return ret;
        }

        /// <summary>
        /// デバイスに送信するデータを作成する
        /// </summary>
        /// <returns>デバイスに送信するデータ</returns>
        private byte[] getSendData()
        {
            byte[] buf = new byte[2];

            // The direction is sent as its raw pull-down index, for example index 1 sends 1. The
            // alarm source is mapped by getAlarmStatus, so index 2 makes the buffer {1, 12}.
            buf[0] = (byte)this.sc_.PullDownList[1].Listindex;
            buf[1] = this.getAlarmStatus();

            return buf;
        }

        /// <summary>
        /// 表示されているアラーム状態をアラーム状態の値に変換し、返します。
        /// </summary>
        /// <returns>アラーム状態の値</returns>
        private byte getAlarmStatus()
        {

            byte ret = 0;
            Int32 index = 0;

            index = this.sc_.PullDownList[0].Listindex;

            // Maps the source pull-down position to the device value: 0 gives 0, 1 gives 3, 2
            // gives 12 and 3 gives 15. Any other index, including -1 for no selection, falls
            // through and returns 0.
            switch (index)
            {
                case 0:
                    ret = (byte)0;
                    break;

                case 1:
                    ret = (byte)3;
                    break;

                case 2:
                    ret = (byte)12;
                    break;

                case 3:
                    ret = (byte)15;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 指定したモードで作動させる
        /// </summary>
        /// <param name="mode">0:Activate 1:Deactivate</param>
        /// <returns>正常終了なら[true]、異常終了なら[false]</returns>
        private Boolean setContactOutputMode(int mode)
        {
            Boolean ret = false;
            byte data = 0;
            string strQ = "";
            string strL = "";

            // Mode 0 sends 2 and any other mode sends 3. These are the same condition_ values that
            // setButtonCondition and checkBack test for Active and Deactive.
            if (mode == 0)
            {
                data = 2;
                strQ = rm_.GetString("10420");  // Activate the Alarm Contact Output?
                strL = rm_.GetString("10422");  // Activate the Alarm Contact Output
            }
            else
            {
                data = 3;
                strQ = rm_.GetString("10421");  // Deactivate the Alarm Contact Output?
                strL = rm_.GetString("10423");  // Deactivate the Alarm Contact Output
            }

            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(strQ, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log_.write_log(this.Title, strQ + ", " + rm_.GetString("10079")); // OK

                this.comStack_.showProgress(2);

                ulong wSize;
                // The alarm state is re-read only if the mode change succeeds, and ret turns true
                // only when both commands succeed.
                if (this.com_.set_contact_output_mode(1, data, out wSize))
                {
                    ulong rSize;
                    if (this.com_.read_alarm_state(true, 1, out this.alm_, out this.condition_, out rSize))
                    {
                        ret = true;
                    }
                }

                this.comStack_.closeProgress();

                // Unlike readCommand and sendData, success here logs only the action text and not
                // the full settings line from writeLog.
                if (ret)
                {
                    log_.write_log(this.Title, strL);
                    session_.setAttribute(GTXConstant.SESSION_ALM_CONF, this.alm_);
                    session_.setAttribute(GTXConstant.SESSION_CONDITION, this.condition_);
                    this.setData();
                    this.setContactOutputStatus();
                    this.setButtonCondition();
                }
            }
            else
            {
                log_.write_log(this.Title, strQ + ", " + rm_.GetString("10080"));        // Cancel
            }

            return ret;
        }

        /// <summary>
        /// 出力をクリアする
        /// </summary>
        private void clearContactOutputMode()
        {
            Boolean ret = false;

            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm_.GetString("10434"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) // Clear the Alarm Contact Output?
            {
                log_.write_log(this.Title, rm_.GetString("10434") + ", " + rm_.GetString("10079")); // OK
                this.comStack_.showProgress(2);

                ulong wSize;
                // Same flow as setContactOutputMode: clear, then re-read the alarm state. Both
                // must succeed before the session and controls are refreshed.
                if (this.com_.clear_contact_output_mode(1, out wSize))
                {
                    ulong rSize;
                    if (this.com_.read_alarm_state(true, 1, out this.alm_, out this.condition_, out rSize))
                    {
                        ret = true;
                    }
                }
                this.comStack_.closeProgress();

                if (ret)
                {
                    log_.write_log(this.Title, rm_.GetString("10435"));
                    session_.setAttribute(GTXConstant.SESSION_ALM_CONF, this.alm_);
                    session_.setAttribute(GTXConstant.SESSION_CONDITION, this.condition_);
                    this.setData();
                    this.setContactOutputStatus();
                    this.setButtonCondition();
                }
            }
            else
            {
                log_.write_log(this.Title, rm_.GetString("10434") + ", " + rm_.GetString("10080"));        // Cancel
            }
        }

        /// <summary>
        /// 各コントロールへのデータ設定
        /// </summary>
        private void setData()
        {
            // Overwrites the pull-downs from db_, which discards any unsaved edits. preCheck
            // compares against these same two expressions to detect changes.
            this.sc_.PullDownList[0].Listindex = db_.getContactAlarmIndex();
            // con_co is converted to int and looked up in the direction list, so the stored device
            // value need not equal the pull-down position.
            this.sc_.PullDownList[1].Listindex = db_.getComboIndex(GTXConstant.APPLICATION_CONTACT_OUTPUT_DIRECTION, (int)db_.con_co);
        }

        /// <summary>
        /// 外部出力状態にデータを表示する
        /// </summary>
        private void setContactOutputStatus()
        {
            // condition_ is translated into display text through the status combo list, not shown
            // as a number.
            this.sc_.LabelList[3].Value = db_.getComboName(GTXConstant.APPLICATION_CONTACT_OUTPUT_STATUS, this.condition_);
        }

        /// <summary>
        /// ボタン状態を設定
        /// </summary>
        private void setButtonCondition()
        {
            Boolean active = false;
            Boolean deactive = false;

            // 2 bolds Activate and 3 bolds Deactivate; any other condition leaves both buttons
            // unbolded. The Clear button is never bolded.
            switch (this.condition_)
            {
                case 2: // Active
                    active = true;
                    break;

                case 3: // Deactive
                    deactive = true;
                    break;

            }

            this.sc_.ButtonList[0].Bold = active;
            this.sc_.ButtonList[1].Bold = deactive;
        }

        /// <summary>
        /// ログアウトにログを出力する
        /// </summary>
        private void writeLog()
        {
            string str = "";
            // Each pull-down's Listindex must be a valid position in its ListItem array, or the
            // indexing here throws.
            str = this.sc_.LabelList[0].Value + " " + this.sc_.PullDownList[0].ListItem[this.sc_.PullDownList[0].Listindex];
            str = str + ", " + this.sc_.LabelList[1].Value + " " + this.sc_.PullDownList[1].ListItem[this.sc_.PullDownList[1].Listindex];
            str = str + ", " + this.sc_.LabelList[2].Value + " " + this.sc_.LabelList[3].Value;

            log_.write_log(this.Title, str);
        }

        /// <summary>
        /// 設定値が変更されているかチェックし、メッセージの表示を行なう
        /// </summary>
        /// <param name="msgNo">メッセージの番号</param>
        /// <returns>正常設定なら[0]、異常なら[1]</returns>
        private Int32 preCheck(Int32 msgNo)
        {
            Int32 ret = 0;
            Int32 index = 0;
            Boolean change = true;

            // 出力元が変更されているかをチェック

            index = db_.getContactAlarmIndex();

            // change stays true unless both pull-downs still match the values derived from db_.
            // For example, a changed direction with an unchanged source still counts as a change.
            if (index == this.sc_.PullDownList[0].Listindex)
            {
                // アラーム状態(警報A)の出力先が変更されているかをチェック

                index = db_.getComboIndex(GTXConstant.APPLICATION_CONTACT_OUTPUT_DIRECTION, (int)db_.con_co);
                
                if (index == this.sc_.PullDownList[1].Listindex)
                {
                    // コンタクト出力設定要求コマンドとアラーム状態(警報A)要求コマンドのデータをそれぞれのメンバ変数に格納前のコンボボックスのインデックスと比較し、変更されているかをチェック

                    change = false;
                }
            }

            // With no change the method returns 0 without showing a dialog.
            if (change)
            {
                ret = this.CheckMsg(msgNo);
            }

            return ret;
        }

        /// <summary>
        /// 表示メッセージをダイアログへ表示する。
        /// </summary>
        /// <param name="msgNo">メッセージの番号</param>
        /// <returns>正常なら[0]、異常なら[1]</returns>
        private Int32 CheckMsg(Int32 msgNo)
        {
            Int32 ret = 0;
            string str = "";

            // 0 selects the exit wording and 1 selects the leave wording; Reload passes 1 and all
            // other callers pass 0.
            switch (msgNo)
            {
                case 0: // Exit OK
                    str = rm_.GetString("10165");  // Exit without saving?
                    break;

                case 1: // it doesn't leave OK.
                    str = rm_.GetString("10341");  // Leave without saving?
                    break;
            }
            // Yes returns 0 and lets the caller proceed; any other answer returns 1. Both answers
            // are logged with the dialog text.
            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(str, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log_.write_log(this.title_, str + ", " + rm_.GetString("10079"));    // OK
            }
            else
            {
                ret = 1;

                log_.write_log(this.title_, str + ", " + rm_.GetString("10080"));   // Cancel
            }

            return ret;
        }

        /// <summary>
        /// 戻る処理時にOFFの状態送信するかを問い合わせする。
        /// </summary>
        /// <returns>正常終了なら[0]、異常終了なら[1]</returns>
        public override Int32 checkBack()
        {   
            Int32 ret = 0;

            // Only in condition 2 or 3 is the user asked about clearing the output; in any other
            // condition the method returns 0 at once.
            if ((this.condition_ == 2) || (this.condition_ == 3)) // Active or Deactive の場合
            {
                // This overload uses OK/Cancel buttons, so the result is compared with OK rather
                // than Yes.
                if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm_.GetString("10439"), "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK) // Output Clear?
                {
                    log_.write_log(this.title_, rm_.GetString("10439") + ", " + rm_.GetString("10232")); // Output Clear?, OK

                    this.comStack_.showProgress(2);

                    ulong wSize;
                    // ret stays 0 even if the clear or the status read fails, so leaving proceeds;
                    // condition_ and the session copies are not refreshed here.
                    if (this.com_.clear_contact_output_mode(1, out wSize))
                    {
                        ulong rSize;
                        this.com_.readStatus(true, 1, out rSize);
                    }

                    this.comStack_.closeProgress();
                }
                else
                {
                    log_.write_log(this.title_, rm_.GetString("10439") + ", " + rm_.GetString("10175")); // Output Clear?, Cancel
                    ret = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// 前の画面へ遷移する
        /// </summary>
        private void prevMenu()
        {
            Selrinia.Comm.SFCabst.SessionContext sc = app_.getSession();
            // Only writes the target form and next-display kind into the session; the actual
            // screen change is carried out by the caller that reads these keys.
            sc.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_DISPLAYFORM, displayForms.displayAlarmContactOutput);
            sc.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// スクリーンインスタンスを取得
        /// </summary>
        /// <returns></returns>
        public ScreenControl GetInstance()
        {
            ScreenControl instance = new ScreenControl();

            // Placeholder entries only fix the list sizes and index layout; designDisplay replaces
            // every element with the real control.
            instance.ButtonList = new ColControl[3]{
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // Activate  
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // Deactivate
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f)       // Clear
            };

            // Position 3 is the empty label that later holds the output condition text.
            instance.LabelList = new ColControl[5]{
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // 出力元
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // 出力先
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // 外部警報出力状態
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // *****
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f)       // 操作実行
            };

            instance.PullDownList = new ColControl[2]{
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // 出力元
                new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f)       // 出力先
            };

            // These four positions are the ones btnCommand_Click handles as cases 0 to 3.
            instance.CmdButtonList = new ColControl[4]{
                   new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // *Cancel
                   new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // *Reload  
                   new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f),      // *Submit
                   new ColControl(false,true, 0, "",0,null,false, "1", "", "", "", "",0f)       // *Non-Volatile
            };

            return instance;
        }

        #endregion privateメソッド

    }
}
