/*
 * Drives the DSTJ correction screen. It lays out the menu and command buttons, two value labels
 * and a unit pull-down, reads output and input values through comStack_, and shows them in labels
 * 4 and 7. Each correction action (input point, LRV, span, recovery, reset) follows the same
 * pattern: a Yes/No prompt, a logged answer, a device command between showProgress and
 * closeProgress, and an offer to re-read through collectdata5. db is fetched from comStack_.db on
 * each call, so the form keeps only Output, Input and unitChgFlg itself. Input and LRV corrections
 * with sw_ver 182 to 191 also add a line to a per-device history text file.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// DSTJ修正フォーム
    /// </summary>
    public class DSTJCorrect : CorrectForm
    {
        /// <summary>
        /// Folder that holds the per-device history files built in writeHistory; writeHistory
        /// creates it when it does not exist yet.
        /// </summary>
        const string STR_HISTORY_DIR = @"\My Documents\CPadCorrDstj";

        /// <summary>
        /// Device resource table taken from the application attributes; every prompt and log text
        /// on this screen is looked up by key in it.
        /// </summary>
        private ResourceManager rm = null;

        private LogOut log = null;
        /// <summary>
        /// Set to true by show after its own draw, so the next DataSet call (for example from
        /// collectdata) writes no display log; DataSet clears it on every call, so only that one
        /// call is skipped.
        /// </summary>
        private bool unitChgFlg = false;

        /// <summary>
        /// Resources and the shared logger are resolved once here, so app_ must already hold the
        /// device resource manager when the form is constructed.
        /// </summary>
        public DSTJCorrect()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        /// <summary>
        /// 各データを表示する
        /// </summary>
        public override bool show()
        {
            // Restores the pull-down to the unit stored in db and redraws from the cached Output
            // and Input without talking to the device; the return value is false in all cases.
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // The same index is what DataSet passes to db.getInput to format the input value.
            pullDown[2].Listindex = db.Unit;
            pullDown[2].RecycleFlg = true;

            // 各データの表示
            DataSet(Output, Input, db.Unit);
            unitChgFlg = true;

            return false;
        }

        /// <summary>
        /// 信号を採集し変数に設定する
        /// </summary>
        public override bool collectdata()
        {
            // ret becomes true only when both reads succeed and then gs bit 0 is clear, or status
            // bit 0x08 is clear, or the user answered Yes and the clear-and-reread chain
            // succeeded; a declined prompt or a failed readStatus leaves it false.
            bool ret = false;
            ulong commStatus = 0;
            float outs = 0, ext = 0;
            bool errFlg = false;

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // Progress is sized for six steps; branches that make fewer device calls jump it to
            // 100 before it is closed.
            comStack_.showProgress(6);

            // HART信号出力、HART信号入力、ゼロ点誤差の採集
            if ((comStack_.readOutput(1, out commStatus, out outs)) &&
                (comStack_.readInput(1, out commStatus, out ext)))
            {
                // HART_SUPPORT == 1 ?
                int workInt = db.gs & 1;
                // Bit 0 of gs decides whether device status is read; e.g. gs = 3 gives 3 & 1 = 1
                // and the status path, while gs = 2 gives 0 and a direct success.
                if (workInt == 1)
                {
                    // フィールド装置情報の採集
                    if (comStack_.readStatus(true, 1, out commStatus))
                    {
                        // readStatus fills db.status; only byte 1 of it is inspected here.
                        byte[] status = db.status;

                        byte statByte1_1 = status[1];

                        int work1 = 0x08;
                        // Isolates bit 0x08 of status byte 1; e.g. 0x0C & 0x08 = 0x08 raises the
                        // prompt, while 0x04 & 0x08 = 0 does not.
                        int ans1 = statByte1_1 & work1;

                        if (ans1 == work1)
                        {
                            // The default is the second button, so the clear only happens on an
                            // explicit Yes; both answers are logged as the prompt text followed by
                            // a per-answer suffix.
                            DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10319"), "", MessageBoxDefaultButton.Button2);
                            if (dlgRet == DialogResult.Yes)
                            {
                                log.write_log(Title, rm.GetString("10319") + "\n" + rm.GetString("10079"));
                                // After the output mode is cleared, input and output are read
                                // again so that ext and outs hold values taken after the clear;
                                // the && chain stops at the first failing call.
                                if (comStack_.clr_output_mode(1, out commStatus) &&
                                    comStack_.readInput(1, out commStatus, out ext) &&
                                    comStack_.readOutput(1, out commStatus, out outs))
                                {
                                    // errFlg defers the completion log until the progress window
                                    // has closed.
                                    errFlg = true;
                                    ret = true;
                                }
                            }
                            else
                            {
                                log.write_log(Title, rm.GetString("10319") + ", " + rm.GetString("10080"));
                                // Declining leaves ret false, so the method ends by leaving the
                                // screen through btnCommand_Click(1).
                                comStack_.setProgressValue(100);
                            }
                        }
                        else
                        {
                            comStack_.setProgressValue(100);
                            ret = true;
                        }
                    }
                }
                else
                {
                    comStack_.setProgressValue(100);
                    ret = true;
                }
            }
            // Closed on every path, failed reads included, before any logging, redraw or
            // navigation below.
            comStack_.closeProgress();

            if (ret == true)
            {
                if (errFlg == true)
                {
                    log.write_log(Title, rm.GetString("10227"));
                }

                // 取得データを設定し、表示する
                if (commStatus == 0) // 通信中エラーなし
                {
                    // commStatus holds the status of the last device call made, so values are
                    // stored and shown only when that call reported zero.
                    Output = outs;
                    Input = ext;
                    DataSet(outs, ext, pullDown[2].Listindex);
                }
            }
            else
            {
                // A failure or a declined prompt leaves the screen by the same route as command
                // button 1, which is prevMenu.
                btnCommand_Click(1);
            }
            return ret;
        }

        /// <summary>
        /// 信号を採集し変数に設定する
        /// </summary>
        private bool collectdata5()
        {
            // Re-reads output and input and redraws them; it is the handler for command button 2
            // and the refresh step offered after every correction.
            bool ret = false;
            comStack_.showProgress(2);

            // HART信号出力、HART信号入力、ゼロ点誤差の採集
            ulong commStatus = 0;
            float outs = 0, ext = 0;
            if ((comStack_.readOutput(1, out commStatus, out outs)) &&
                (comStack_.readInput(1, out commStatus, out ext)))
            {
                ret = true;
            }
            comStack_.closeProgress();

            // 取得データを設定し、表示する
            if (commStatus == 0) // 通信中エラーなし
            {
                // The redraw is keyed on commStatus rather than on ret, so it follows the status
                // of whichever read ran last.
                Output = outs;
                Input = ext;
                DataSet(outs, ext, pullDown[2].Listindex);
            }
            return ret;
        }

        /// <summary>
        /// Sends recovery_reset under a one-step progress bar and logs the completion text only on
        /// success; btnMenuClick4 uses the result to decide whether to offer a re-read.
        /// </summary>
        public bool collectdata6()
        {
            bool ret = false;

            comStack_.showProgress(1);
            ulong commStatus;
            if (comStack_.recovery_reset(true, 1, out commStatus))
            {
                ret = true;
            }
            comStack_.closeProgress();

            if (ret == true)
            {
                correspond_write_log(rm.GetString("10371"));
            }

            return ret;
        }

        /// <summary>
        /// 表示フォーム定義をセットする
        /// </summary>
        public override bool designDisplay()
        {
            // Builds the layout: top buttons 0 to 3 and 13, command buttons 0, 1 and 3, labels 3
            // to 7 with 4 and 7 carrying values, and the unit pull-down at slot 2. The case
            // numbers in btnMenu_Click run one above these button indexes (topButton[13] pairs
            // with case 14).
            DSTJDatabase db = (DSTJDatabase)this.comStack_.db;

            title_ = rm.GetString("10065");

            topButton[0] = new ColControl(rm.GetString("10113"), "", 1, true, 0, null);
            topButton[1] = new ColControl(rm.GetString("10114"), "", 1, true, 0, null);
            topButton[2] = new ColControl(rm.GetString("10115"), "", 1, true, 0, null);
            topButton[3] = new ColControl(rm.GetString("10369"), "", 1, true, 0, null);
            topButton[13] = new ColControl(rm.GetString("10116"), "", 1, true, 0, null);

            // Fourteen flags, one per top-button slot; only index 3 can be switched off below.
            ButtonEnabled = new bool[]
            {
                true, true, true, true, true,
                true, true, true, true, true,
                true, true, true, true,
            };

            // Both bounds are inclusive: sw_ver 182 or 191 keeps button 3 enabled, while 181 or
            // 192 disables it.
            if ((db.sw_ver < 182) || (db.sw_ver > 191))
            {
                ButtonEnabled[3] = false;
            }

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);
            label[3] = new ColControl(rm.GetString("10008"), "", 0, true, 0, null);
            label[4] = new ColControl("", "", 2, true, 0, null);
            label[5] = new ColControl(rm.GetString("10013"), "", 0, true, 0, null);
            label[6] = new ColControl(rm.GetString("10009"), "", 0, true, 0, null);
            label[7] = new ColControl("", "", 2, true, 0, null);

            // The pull-down lists the units in the order of the application units list, so its
            // Listindex can index that same list in selectChange.
            ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            string[] strUnit = new string[units.Count];
            for (int i = 0; i < units.Count; i++)
            {
                // For type name "AP", each unit's sub-name is shown instead of its main name.
                if ("AP".Equals(db.getTypeName()))
                {
                    strUnit[i] = ((Unit)units[i]).selriniaSubname;
                }
                else
                {
                    strUnit[i] = ((Unit)units[i]).selriniaName;
                }
            }
            pullDown[2] = new ColControl("", "", 0, true, db.Unit, strUnit);
            return true;
        }

        /// <summary>
        /// メニューボタン押下時の動作を行う
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            // Dispatches menu buttons 1 to 4 and 14 to their handlers; any other index does
            // nothing, and 0 is returned in every case.
            int ret = index;

            switch (index)
            {
                case 1:
                    btnMenuClick1();
                    break;
                case 2:
                    btnMenuClick2();
                    break;
                case 3:
                    btnMenuClick3();
                    break;
                case 4:
                    btnMenuClick4();
                    break;
                case 14:
                    btnMenuClick14();
                    break;
            }

            return 0;
        }

        /// <summary>
        /// コマンドボタン押下時の動作を行う
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            // Only button 1 returns 1, after prevMenu; button 2 refreshes through collectdata5,
            // button 4 calls nonVol, and every other index returns 0.
            int ret = index;

            switch (index)
            {
                case 1:
                    prevMenu();
                    return 1;
                case 2: // 採集ボタン
                    collectdata5();
                    break;
                case 4: // 不揮発性メモリ更新
                    nonVol();
                    break;
            }

            return 0;
        }

        /// <summary>
        /// プルダウン変更時の動作を行う
        /// </summary>
        public override int selectChange()
        {
            // 再描画
            DataSet(Output, Input, pullDown[2].Listindex);
            // The redraw runs first with the new index; then the chosen Unit is stored in the
            // session and in db.Unit, so that a later show restores it.
            DSTJDatabase db = (DSTJDatabase)this.comStack_.db;

            // 共通セッションの単位を変更する
            SessionContext session = app_.getSession();
            ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            // Listindex indexes the application units list directly, which works because
            // designDisplay filled the pull-down in that same order.
            Unit unit = (Unit)units[pullDown[2].Listindex];
            session.setAttribute(Constant.SESSION_CURRENT_UNIT, unit);

            db.Unit = pullDown[2].Listindex;
            return 0;
        }

        /// <summary>
        /// 出力| 入力点調整ボタン押下処理
        /// </summary>
        private void btnMenuClick1()
        {
            // Default is the second button, so only an explicit Yes starts the correction; both
            // answers are logged with the prompt text.
            DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10117"), "", MessageBoxDefaultButton.Button2);
            // 調整ダイアログ表示
            if (dlgRet == DialogResult.Yes)
            {
                correspond_write_log(rm.GetString("10117") + ", " + rm.GetString("10079"));
                collectInput();
            }
            else
            {
                correspond_write_log(rm.GetString("10117") + ", " + rm.GetString("10080"));
            }
        }


        /// <summary>
        /// Input-point correction. Reads the input, asks for confirmation when it lies more than
        /// 0.05 from zero, and sends correct_input. For sw_ver 182 to 191 it also fetches a value
        /// with read_errat0_data and adds it to the history file. After success it offers a re-read
        /// through collectdata5.
        /// </summary>
        public bool collectInput()
        {
            bool ret = false;
            ulong commStatus;
            float ext = 0;
            comStack_.db.lrv.FLP2Double();
            comStack_.db.span.FLP2Double();
            float hist = 0;
            bool writeFlg = false;
            bool corrected = false;
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // Three progress steps: readInput, the correction, and then either read_errat0_data or
            // a manual setProgressValue.
            comStack_.showProgress(3);
            if (comStack_.readInput(1, out commStatus, out ext))
            {
                if (commStatus == 0)
                {
                    bool proceed = true;
                    // Deviation from zero; e.g. ext = 0.08 asks for confirmation, while ext =
                    // -0.03 goes straight to correct_input.
                    if (Math.Abs(ext) > 0.05)
                    {
                        DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10122"), "", MessageBoxDefaultButton.Button2);
                        if (dlgRet == DialogResult.Yes)
                        {
                            correspond_write_log(rm.GetString("10122") + ", " + rm.GetString("10079"));
                        }
                        else
                        {
                            correspond_write_log(rm.GetString("10122") + ", " + rm.GetString("10080"));
                            proceed = false;
                        }
                    }
                    // Short-circuit: a declined prompt skips correct_input entirely, and ret stays
                    // false.
                    if (proceed && comStack_.correct_input(1, out commStatus))
                    {
                        // corrected is kept apart from ret so that the completion log is still
                        // written when the following read_errat0_data fails.
                        corrected = true;
                        if (db.sw_ver >= 182 && db.sw_ver <= 191)
                        {
                            if (comStack_.read_errat0_data(true, 1, out commStatus, out hist))
                            {
                                writeFlg = true;
                                ret = true;
                            }
                        }
                        else
                        {
                            // Advances the bar in place of the read done in the other branch, so
                            // the three-step progress still completes.
                            comStack_.setProgressValue();
                            ret = true;
                        }
                    }
                }
            }

            // Progress closes before the history write and the next prompt, since either can show
            // a dialog.
            comStack_.closeProgress();

            if (corrected == true)
            {
                correspond_write_log(rm.GetString("10123"));
            }

            if (writeFlg == true)
            {
                // hist is written only when read_errat0_data succeeded, as tracked by writeFlg.
                writeHistory(hist);
            }

            if (ret == true)
            {
                DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button2);
                if (dlgRet == DialogResult.Yes)
                {
                    correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
                    collectdata5();
                }
                else
                {
                    correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
                }
            }

            return ret;
        }

        /// <summary>
        /// 出力 | LRV 調整ボタン押下処理
        /// </summary>
        private void btnMenuClick2()
        {
            DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10118"), "", MessageBoxDefaultButton.Button2);
            // 調整ダイアログ表示
            if (dlgRet == DialogResult.Yes)
            {
                correspond_write_log(rm.GetString("10118") + ", " + rm.GetString("10079"));
                collectLRV();
            }
            else
            {
                correspond_write_log(rm.GetString("10118") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// Same sequence as collectInput, but the input is compared against the LRV, correct_lrv is
        /// sent, and a different completion key is logged.
        /// </summary>
        public bool collectLRV()
        {
            bool ret = false;
            ulong commStatus;
            float ext = 0;
            // lrvf is the current LRV as a double and serves as the target that the input is
            // compared against.
            double lrvf = comStack_.db.lrv.FLP2Double();
            comStack_.db.span.FLP2Double();
            float hist = 0;
            bool writeFlg = false;
            bool corrected = false;
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            comStack_.showProgress(3);
            if (comStack_.readInput(1, out commStatus, out ext))
            {
                if (commStatus == 0)
                {
                    bool proceed = true;
                    // e.g. lrvf = 4.0 and ext = 4.03 differ by about 0.03 and proceed without a
                    // prompt, while ext = 4.10 differs by about 0.10 and asks first.
                    if (Math.Abs(lrvf - ext) > 0.05)
                    {
                        DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10122"), "", MessageBoxDefaultButton.Button2);
                        if (dlgRet == DialogResult.Yes)
                        {
                            correspond_write_log(rm.GetString("10122") + ", " + rm.GetString("10079"));
                        }
                        else
                        {
                            correspond_write_log(rm.GetString("10122") + ", " + rm.GetString("10080"));
                            proceed = false;
                        }
                    }

                    if (proceed && comStack_.correct_lrv(1, out commStatus))
                    {
                        corrected = true;
                        if (db.sw_ver >= 182 && db.sw_ver <= 191)
                        {
                            if (comStack_.read_errat0_data(true, 1, out commStatus, out hist))
                            {
                                writeFlg = true;
                                ret = true;
                            }
                        }
                        else
                        {
                            comStack_.setProgressValue();
                            ret = true;
                        }
                    }
                }
            }

            comStack_.closeProgress();


            if (corrected == true)
            {
                correspond_write_log(rm.GetString("10124"));
            }

            if (writeFlg == true)
            {
                writeHistory(hist);
            }

            if (ret == true)
            {
                DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button2);
                if (dlgRet == DialogResult.Yes)
                {
                    correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
                    collectdata5();
                }
                else
                {
                    correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
                }
            }

            return ret;
        }

        /// <summary>
        /// 出力 | スパン設定ボタン押下処理
        /// </summary>
        private void btnMenuClick3()
        {
            // 調整ダイアログ表示
            if (CommonCommand.QuestionMessage(rm.GetString("10119"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Span setting has no deviation check; only the result of collectdata3 decides
                // whether the re-read prompt appears.
                correspond_write_log(rm.GetString("10119") + ", " + rm.GetString("10079"));
                if (collectdata3())
                {
                    DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button2);
                    if (dlgRet == DialogResult.Yes)
                    {
                        correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
                        collectdata5();
                    }
                    else
                    {
                        correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
                    }
                }
            }
            else
            {
                correspond_write_log(rm.GetString("10119") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// 復帰ボタン押下時の動作を行う
        /// </summary>
        private void btnMenuClick4()
        {
            // 調整ダイアログ表示
            if (CommonCommand.QuestionMessage(rm.GetString("10370"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Recovery path; the re-read offer appears only when collectdata6 reports success.
                correspond_write_log(rm.GetString("10370") + ", " + rm.GetString("10079"));
                if (collectdata6())
                {
                    DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button2);
                    if (dlgRet == DialogResult.Yes)
                    {
                        correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
                        collectdata5();
                    }
                    else
                    {
                        correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
                    }
                }
            }
            else
            {
                correspond_write_log(rm.GetString("10370") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// 初期化ボタン押下時の動作を行う
        /// </summary>
        private void btnMenuClick14()
        {
            // 調整ダイアログ表示
            if (CommonCommand.QuestionMessage(rm.GetString("10120"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Reset path through collectdata4; it follows the same confirm, log and re-read
                // pattern as the other actions.
                correspond_write_log(rm.GetString("10120") + ", " + rm.GetString("10079"));
                if (collectdata4())
                {
                    DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button2);
                    if (dlgRet == DialogResult.Yes)
                    {
                        correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
                        collectdata5();
                    }
                    else
                    {
                        correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
                    }
                }
            }
            else
            {
                correspond_write_log(rm.GetString("10120") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// スパン設定の処理を行う
        /// </summary>
        public bool collectdata3()
        {
            // Sends correct_span under a one-step progress bar. The completion log is keyed on
            // commStatus being zero, while the return value comes from the call's own result.
            bool ret = false;

            comStack_.showProgress(1);

            ulong commStatus;
            if (comStack_.correct_span(1, out commStatus))
            {
                ret = true;
            }

            comStack_.closeProgress();

            if (commStatus == 0)
            {
                correspond_write_log(rm.GetString("10125"));
            }

            return ret;
        }

        /// <summary>
        /// 初期化の処理を行う
        /// </summary>
        public bool collectdata4()
        {
            // Same shape as collectdata3, using correct_reset and its own completion text.
            bool ret = false;

            comStack_.showProgress(1);

            ulong commStatus;
            if (comStack_.correct_reset(1, out commStatus))
            {
                ret = true;
            }

            comStack_.closeProgress();

            if (commStatus == 0)
            {
                correspond_write_log(rm.GetString("10126"));
            }

            return ret;
        }

        /// <summary>
        /// データセット
        /// </summary>
        private void DataSet(float ot, float inp, int selectIndex)
        {
            // Formats ot through db.getOutput into label 4, or Constant.OVER_FLOW when it lies
            // outside ±199.97; label 7 gets db.getInput for the selected unit index.
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            string str = db.getOutput(ot);
            double d = Convert.ToDouble(str);
            // Bounds are inclusive: 199.97 is shown as is, while 199.98 or -199.98 becomes
            // OVER_FLOW.
            if (-199.97 <= d && 199.97 >= d)
            {
                label[4].Caption = str;
            }
            else
            {
                label[4].Caption = Constant.OVER_FLOW;
            }

            label[7].Caption = db.getInput(selectIndex, inp);

            // Logs the redisplay unless show has set unitChgFlg.
            if (unitChgFlg == false)
            {
                write_log();
            }
            unitChgFlg = false;
        }

        public override void dispManual()
        {
            // Opens the correction section of the DSTJ manual.
            string path = getFilePath(Constant.DEVICE_DSTJ);
            manualShow(path, Constant.MANUAL_CORRECT);
        }


        private void write_log()
        {
            //ログ出力
            LogOut log = LogOut.GetInstance();
            // Writes one line built from the captions DataSet has just set and the pull-down's
            // current item, so it must run after label 4 and label 7 are filled.
            log.write_log(Title,
                rm.GetString("10008") + " " + label[4].Caption + " " + rm.GetString("10013") + ", " +
                rm.GetString("10009") + " " + label[7].Caption + " " + pullDown[2].ListItem[pullDown[2].Listindex]);
        }


        /// <summary>
        /// ログ出力
        /// </summary>
        private void correspond_write_log(string str)
        {
            LogOut log = LogOut.GetInstance();
            log.write_log(Title, str);
        }

        private bool checkBack()
        {
            // Called for home button 9: when bit 0x08 of the status byte 1 last stored in db is
            // set, it asks whether to clear the output mode and sends clr_output_mode on Yes. It
            // returns false only when that clear fails; btnHome_Click does not use the result.
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            bool ret = true;

            byte[] status = db.status;
            byte statByte1_1 = status[1];

            int work1 = 0x08;
            int ans1 = statByte1_1 & work1;
            if (ans1 == work1)
            {
                DialogResult dlgRet = CommonCommand.QuestionMessage(rm.GetString("10315"), "", MessageBoxDefaultButton.Button2);
                if (dlgRet == DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10079"));
                    comStack_.showProgress(1);
                    ulong commStatus = 0;
                    if (!comStack_.clr_output_mode(1, out commStatus))
                    {
                        ret = false;
                    }
                    comStack_.closeProgress();
                    if (ret)
                    {
                        log.write_log(Title, rm.GetString("10227"));
                    }
                }
                else
                {
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10080"));
                    ret = true;
                }
            }
            return ret;
        }

        private bool writeHistory(float currectData)
        {
            // Puts a new entry at the top of the device's history file: the entry is added to the
            // list first, the existing lines are appended after it, and the whole list is then
            // written over the file.
            bool ret = false;
            ArrayList historyDatas = new ArrayList();

            FileStream fst = null;
            string workStr = "";

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            //リソースファイル
            ResourceManager selriniaRm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

            // Name is C_ + prom number + _ + trimmed id; e.g. prom number 12 and id "AB/1.2 " lead
            // to \My Documents\CPadCorrDstj\C_12_AB~1_2.txt.
            string id = "\\C_" + db.getPromNo() + "_" + db.id.TrimEnd();
            string writePath = STR_HISTORY_DIR + id;
            // The replacements run on the whole path before ".txt" is appended, so the dot of the
            // extension survives.
            writePath = writePath.Replace("/", "~");
            writePath = writePath.Replace(".", "_");
            writePath = writePath + ".txt";

            DateTime dtNow = DateTime.Now;
            // Local time to the minute; in a .NET custom format "/" prints the current culture's
            // date separator.
            string atL = dtNow.ToString("yyyy/MM/dd HH:mm");
            // The value is scaled by 100, passed to ToHalfAdjust with 2, and left-padded with
            // spaces to 7 characters; e.g. a result "1.23" becomes "   1.23". Longer results are
            // not cut.
            string currectStr = db.ToHalfAdjust(currectData * 100, 2).PadLeft(7, ' ');
            historyDatas.Add(atL + currectStr + "  " + rm.GetString("10361"));

            try
            {
                // A missing file is created empty, with its folder first if needed; an existing
                // file is read line by line so that its lines follow the new entry.
                if (!File.Exists(writePath))
                {
                    if (!Directory.Exists(STR_HISTORY_DIR))
                    {
                        Directory.CreateDirectory(STR_HISTORY_DIR);
                    }
                    fst = File.Create(writePath);
                }
                else
                {
                    fst = File.OpenRead(writePath);
                    StreamReader sr = new StreamReader(fst, StringUtil.encode());

                    while (null != (workStr = sr.ReadLine()))
                    {
                        historyDatas.Add(workStr);
                    }

                    sr.Close();
                }
                // The stream must be closed before StreamWriter reopens the same path; false means
                // the file is overwritten, not appended to.
                fst.Close();

                StreamWriter sw = new StreamWriter(writePath, false, StringUtil.encode());

                for (int i = 0; i < historyDatas.Count; i++)
                {
                    sw.WriteLine(historyDatas[i].ToString());
                }

                sw.Close();

                ret = true;
            }
            catch (IOException)
            {
                // I/O errors and any other exception each show and log their own message; ret
                // stays false in both cases.
                CommonCommand.ErrorMessage(selriniaRm.GetString("00159"), "");
                log.write_log(Title, selriniaRm.GetString("00159"));
            }
            catch (Exception)
            {
                CommonCommand.ErrorMessage(selriniaRm.GetString("00160"), "");
                log.write_log(Title, selriniaRm.GetString("00160"));
            }

            return ret;
        }

        /// <summary>
        /// The index-based pull-down hook does nothing on this screen; the unit list is handled by
        /// the parameterless overload.
        /// </summary>
        public override int selectChange(int index)
        {
            return 0;
        }

        public override int btnHome_Click(int index)
        {
            // Home button 9 runs checkBack before leaving; every index returns 0.
            int ret = 0;

            switch (index)
            {
                case 0:
                    ret = 0;
                    break;
                case 9:
                    checkBack();
                    ret = 0;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// The settings, summary and view buttons have no action on this screen and return 0.
        /// </summary>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        public override int btnView_Click(int index)
        {
            return 0;
        }
    }
}
