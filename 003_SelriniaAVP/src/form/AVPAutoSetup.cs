/*
 * Runs the AVP auto-setup start screen. designDisplay lays out two buttons, one label and two
 * command buttons, and btnMenu_Click either starts an auto-setup run or goes straight to the
 * result screen. A run works like this: processAutoSetup asks for confirmation twice, clears the
 * database read flags and starts the device through the shared communication object. It then polls
 * autoSetup, which calls readStatusProcess, until the run finishes, a read fails, or 15 minutes
 * have passed since openTime. While it polls, padShow disables the active window and shows the pad
 * form, and padClose undoes both; each successful end calls changeGamen, which writes the
 * next-screen keys into the session.
 */
using System;
using System.Text;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.AVP.form;


namespace Selrinia.AVP.form
{
    /// <summary>
    /// Title:AVPAutoSetup
    /// Description:自動設定クラス
    /// </summary>
    public class AVPAutoSetup : AVPAutoSetupForm
    {
        /**********************************************************/
        /* 定数定義                                               */
        /**********************************************************/
        private ResourceManager rm;
        private LogOut log;
        /// <summary>
        /// Window disabled by padShow and re-enabled by padClose; it is null whenever no pad is
        /// open.
        /// </summary>
        private Form parent_ = null;
        /// <summary>
        /// Taken from comStack_ in designDisplay, so processAutoSetup relies on designDisplay
        /// having run first.
        /// </summary>
        private AVPDatabase db;
        private SessionContext session;
        /// <summary>
        /// Re-read from comStack_ before each use rather than kept from the constructor.
        /// </summary>
        private AVPCommunication com;
        /// <summary>
        /// Message form shown while polling; processAutoSetup creates a new one for each run and
        /// padClose disposes it and sets it to null.
        /// </summary>
        private frmAVPAutoSetup pad;
        /// <summary>
        /// Start time of the current run; autoSetup measures the 15-minute limit from this value.
        /// </summary>
        private DateTime openTime;

        /**********************************************************/
        /* コンストラクタ                                         */
        /**********************************************************/

        public AVPAutoSetup()
        {
            // The resource manager, log and session are fetched once here, so app_ from the base
            // classes must already be usable when the form is constructed.
            this.rm = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            this.log = LogOut.GetInstance();
            this.session = app_.getSession();
        }

        /**********************************************************/
        /* メソッド                                               */
        /**********************************************************/
        /// <summary>
        /// Create Document
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            // Databaseからの値を取り出し
            db = (AVPDatabase)base.comStack_.db;

            // GetInstance supplies default entries for every slot, so command buttons 2 and 3,
            // which are not replaced below, keep the default with Visible false.
            ScreenControl master = GetInstance();
            ArrayList alScreen = new ArrayList();

            title_ = rm.GetString("10314");

            // ボタン
            master.ButtonList[0] = new ColControl(true, true, 0, rm.GetString("10419"), 0, null, false, "0","","","","",0);
            master.ButtonList[1] = new ColControl(true, true, 0, rm.GetString("10420"), 0, null, false, "0","","","","",0);

            // ラベル
            master.LabelList[0] = new ColControl(true, true, 1, rm.GetString("10421"), 0, null, false, "0","","","","",0);

            // コマンドボタン
            master.CmdButtonList[0] = new ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0","","","","",0);	// 戻る
            master.CmdButtonList[1] = new ColControl(true, true, 1, rm.GetString("10041"), 0, null, false, "0","","","","",0);	// CommandMode

            // Only one page is built, so page stays 0 and screenControl is that single
            // ScreenControl.
            alScreen.Add(master);

            alScreenObject = alScreen;
            page = 0;
            screenControl = (ScreenControl)alScreenObject[page];
            return false;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            // getFilePath gives the device folder, and the auto-setup manual key selects the
            // document inside it.
            string dir = getFilePath(AVPConstant.DEVICE_AVP);
            base.manualShow(dir, AVPConstant.MANUAL_AUTO_SETUP);
        }

        /// <summary>
        /// データ収集
        /// </summary>
        /// <returns>収集結果（true、false）</returns>
        public override bool collectdata()
        {
            // No device read happens before this screen is shown; the device is contacted only
            // when a button starts a run.
            return true;
        }

        /// <summary>
        /// 表示データの更新
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            return false;
        }
        /// <summary>
        /// ボタンメニュー押下動作
        /// </summary>
        /// <param name="index">メニュー番号</param>
        public override int btnCommand_Click(int index)
        {
            // Index 0 returns 2; index 1 calls nonVol and returns 0; indexes 2 and 3, and any
            // other index, do nothing and return 0.
            switch (index)
            {
                case 0: //前の画面へ
                    return 2;
                case 1:
                    nonVol();
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// コマンドボタン押下動作
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>true/false:遷移する/遷移しない</returns>
        public override int btnMenu_Click(int index)
        {

            // Both buttons return 1 once their handler finishes, even when the user cancels the
            // auto-setup prompts; any other index returns 0.
            switch (index)
            {
                case 0:
                    this.processAutoSetup();
                    return 1;
                case 1:
                    this.processCheckCurrentData();
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// selectChange
        /// </summary>
        /// <param index="index">インデックス番号</param>
        /// <returns></returns>
        public override int selectChange(int index)
        {
            return 0;
        }
        /**********************************************************/
        /* イベント処理                                           */
        /**********************************************************/
        /// <summary>
        /// AutoSetupの処理
        /// </summary>
        private void processAutoSetup()
        {
            // openTime is set before the prompts, so the 15-minute polling limit also counts the
            // time spent answering them and running auto_setup.
            openTime = DateTime.Now;
            pad = new frmAVPAutoSetup();
            com = (AVPCommunication)this.comStack_;
            bool flg = false;

            // The first prompt defaults to Cancel (Button2); declining it logs the 10631 text and
            // returns without contacting the device.
            if (CommonCommand.QuestionMessage(rm.GetString("10432"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                log.write_log(title_, rm.GetString("10432") + ", " + rm.GetString("10630"));

                // The second prompt is compared with Yes; any other answer logs with 10080 and
                // returns without touching the device.
                if (CommonCommand.QuestionMessage(rm.GetString("10433"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10433") + ", " + rm.GetString("10079"));
                    log.write_log(title_, rm.GetString("10454"));


                    // 以前取得した設定値　Clear
                    db.lrv_span_readflg = false;
                    // The five read flags are reset to false before the run, marking the settings
                    // read before auto setup as no longer read.
                    db.pg_conf_readflg = false;
                    db.vtd_zerospan_readflg = false;
                    db.input_zerospan_readflg = false;
                    db.type_range_readflg = false;

                    // The progress display wraps only the auto_setup call and is closed before any
                    // message box appears.
                    this.comStack_.showProgress(1);

                    //設定値取得
                    string message;
                    ulong ret;
                    // flg becomes true only when auto_setup reports success; the out value ret is
                    // not examined.
                    if (com.auto_setup(1,out ret))
                    {
                        flg = true;
                    }

                    //プログレスを閉じる
                    this.comStack_.closeProgress();

                    // On failure the 10606 error is shown and the method returns before any
                    // polling or pad display.
                    if (flg == false)
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10606"), "");
                        log.write_log(title_, rm.GetString("10606") + ", OK");
                        return;
                    }
                    // getParam selects the text inserted into the message: 0 gives 10442, 7 to 9
                    // give 10443, and any other value, such as 3, leaves posType empty so the
                    // title text is followed directly by 10444.
                    int param = this.db.getParam();
                    string posType = "";
                    if (param == 0)
                    {
                        posType = rm.GetString("10442");
                    }
                    else if (param >= 7 && param <= 9)
                    {
                        posType = rm.GetString("10443");
                    }


                    // The message is the title, posType and 10444 on one line, then 10604 on a
                    // second line, joined with CR LF.
                    message = rm.GetString("10314")
                                 + posType
                                 + rm.GetString("10444")
                                 + "\r\n" + rm.GetString("10604");

                    //メッセージを表示
                    padShow(message);
                    int retAutoSetup = 0;
                    // Each autoSetup call includes a 5-second wait, so the loop polls about every
                    // 5 seconds plus read time until autoSetup returns anything other than 2.
                    do
                    {
                        retAutoSetup = autoSetup();
                    } while (retAutoSetup == 2);

                    //終了
                    if (retAutoSetup == 0)
                    {
                        // padClose runs before the message box, so the parent window is already
                        // enabled again when the information box appears.
                        padClose();
                        CommonCommand.InformationMessage(rm.GetString("10445"), "");
                        log.write_log(title_, rm.GetString("10445") + ", OK");
                        log.write_log(title_, rm.GetString("10455"));
                        changeGamen();
                        return;
                        //自動設定での待機意外での異常
                    }
                    else if (retAutoSetup == 1)
                    {
                        // Return 1 means the device still reported a pending state after 15
                        // minutes; autoSetupWaitCommand clears the dummy inputs and then moves to
                        // the result screen.
                        padClose();
                        autoSetupWaitCommand();
                        return;
                        //通信異常
                    }
                    else if (retAutoSetup == 3)
                    {
                        // Return 3 means a status read failed; the pad is closed and only an error
                        // is shown, with no screen change.
                        padClose();
                        CommonCommand.ErrorMessage(rm.GetString("10601"), "");
                        log.write_log(title_, rm.GetString("10601") + ", OK");
                        return;
                    }
                }
                else
                {
                    log.write_log(title_, rm.GetString("10433") + ", " + rm.GetString("10080"));
                    return;
                }
            }
            else
            {
                log.write_log(title_, rm.GetString("10432") + ", " + rm.GetString("10631"));
                return;
            }
        }

        private void padShow(string message)
        {
            // The active window is taken from the application attributes and kept in parent_ so
            // that padClose can re-enable it; disabling it blocks input to that window while the
            // pad is up.
            parent_ = (Form)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_ACTIVEWINDOW);


            this.parent_.Enabled = false;
            // Update repaints the window and the pad at once, because the polling that follows
            // busy-waits on the same thread and would otherwise delay painting.
            this.parent_.Update();
            pad.Message = message;
            pad.Show();
            pad.Update();
        }

        private void padClose()
        {
            // When no pad is open the method has no effect, so a repeated call does nothing.
            if (pad != null)
            {
                //親Form
                if (parent_ != null)
                {
                    // The parent is re-enabled and brought forward before the pad closes, then
                    // released so that a later padShow fetches the active window again.
                    parent_.Enabled = true;
                    parent_.Refresh();
                    parent_.BringToFront();
                    parent_ = null;

                }
                pad.Visible = false;
                pad.Close();
                // Dispose follows Close to release the form, and pad is set to null so that the
                // guard above skips a repeat close.
                pad.Dispose();
                pad = null;
            }
        }

        /// <summary>
        /// 自動設定処理
        /// </summary>
        /// <returns></returns>
        private int autoSetup()
        {
            // A failed status read ends polling with 3 at once, without checking the 15-minute
            // limit.
            if (readStatusProcess() == false)
            {
                return 3; //通信異常
            }

            com = (AVPCommunication)this.comStack_;
            // status holds what the preceding readStatus stored in the database; status[1] of 4 or
            // 8, or ThrowErrFlg left set by the read, counts as not finished.
            byte[] status = this.db.status;
            //待機指令中・故障モード（打鍵確認中・自動設定保留中）
            if ((com.ThrowErrFlg == true) || (status[1] == 4) || (status[1] == 8))
            {
                //15分　(15 * 60)
                if ((DateTime.Now - openTime).TotalSeconds  > ((15 * 60)))
                {
                    // Example: with openTime at 0 s, a pending status at 901 s returns 1, while
                    // one at exactly 900 s still returns 2, because the test is strictly greater
                    // than 900.
                    return 1; //自動設定待機指令中以外で異常
                }
                return 2; //繰返し
            }
            else
            {
                // Any other status[1] value with ThrowErrFlg clear counts as finished.
                return 0; //終了
            }
        }

        /// <summary>
        /// ステータスを読み取る。
        /// </summary>
        private bool readStatusProcess()
        {
            // The 5-second wait comes before every read, including the first, so the first poll
            // happens at least 5 seconds after the pad appears.
            this.twoSecondWit();
            bool ret = false;

            com = (AVPCommunication)this.comStack_;

            this.comStack_.showProgress(1, false);

            // JudgeErrFlg and ThrowState are set only for this read and are restored to false and
            // null afterwards, so later calls through the same communication object run without
            // them.
            com.JudgeErrFlg = true;
            com.ThrowState = new long[] { 8192L };
            
            ulong mode = 0;
            // The read counts as done when readStatus succeeds or when it leaves ThrowErrFlg set;
            // in the second case autoSetup treats the status as still pending.
            if ((com.readStatus(true,1, out mode))
                || (com.ThrowErrFlg == true))
            {
                ret = true;
            }

            com.JudgeErrFlg = false;
            com.ThrowState = null;
            this.comStack_.closeProgress();

            return ret;
        }

        /// <summary>
        /// プログレス表示
        /// </summary>
        public void autoSetupWaitCommand()
        {
            this.com = (AVPCommunication)this.comStack_;
            this.comStack_.showProgress(2);	// wait()表示
            ulong ret;
            // The drive-signal clear is sent only if the input-percent clear succeeds; either way
            // the same information message and screen change follow.
            if(com.clr_dummy_input_percent(1,out ret) == true)
            {
                com.clr_dummy_drive_signal(1, out ret);
            }
            this.comStack_.closeProgress();
            CommonCommand.InformationMessage(rm.GetString("10446"), "");
            log.write_log(title_, rm.GetString("10446") + ", OK");
            log.write_log(title_, rm.GetString("10456"));
            changeGamen();
        }
        /// <summary>
        /// 画面遷移
        /// </summary>
        public void changeGamen()
        {
            // This only records the next display in the session; it does not switch screens
            // itself.
            this.processCheckCurrentData();
        }

        /// <summary>
        /// 5秒間待つ
        /// </summary>
        private void twoSecondWit()
        {
            // Busy-waits 5 seconds without sleeping or yielding, keeping the calling thread
            // occupied for the whole period.
            DateTime now = DateTime.Now;

            while (true)
            {
                TimeSpan tSpan2 = DateTime.Now - now; //現在の時刻を差し引いて経過時間を求める
                if (tSpan2.TotalSeconds >= 5)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// CheckCurrentData処理
        /// </summary>
        private void processCheckCurrentData()
        {
            // Sets both session keys to the auto-setup display entries; prevMenu in
            // AVPAutoSetupDiplay writes the auto-setup entries back to return here.
            SessionContext session = this.app_.getSession();
            session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_DISPLAYFORM, displayForms.displayAutoSetupDisplay);
            session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAutoSetupDisplay);
        }
    }
}
