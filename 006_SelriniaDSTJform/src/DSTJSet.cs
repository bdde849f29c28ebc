/*
 * Drives the DSTJ adjustment screen. designDisplay builds the titles, buttons, labels and unit
 * pull-down, and show and the read methods fetch the output value from the device through
 * comStack_. DataSet then writes output, LRV, URV and unit into the labels. The menu buttons run
 * zero, span and output adjustment; each one asks for confirmation, sends one command, logs, and
 * can re-read through collectdata2. All methods share the DSTJDatabase in comStack_.db, the
 * output_ value and the unitChgFlg flag, which lets one DataSet call skip its log line. Before the
 * screen is left, checkBack tests a status bit and can clear the output mode on the device.
 */
using System;
using System.Text;

using System.Windows.Forms;
using System.Collections;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// 調整フォーム
    /// </summary>
    public class DSTJSet : CorrectForm
    {
        /// <summary>
        /// ログ管理用オブジェクト
        /// </summary>
        private LogOut log;

        /// <summary>
        /// 単位変更フラグ
        /// </summary>
        private bool unitChgFlg = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DSTJSet()
        {
            log = LogOut.GetInstance();
        }

        /// <summary>
        /// 表示
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            // show fills the screen from data already in the database without sending any device
            // command; the pull-down index comes from db.Unit so the unit on screen matches the
            // one stored in the database.
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            
            pullDown[1].Listindex = db.Unit;
            //コンボボックスの再描画フラグをON
            pullDown[1].RecycleFlg = true;

            //データセットする時の処理(すぐに表示されます)
            DataSet(output_, db.Unit);
            // Set after DataSet, so the next DataSet call, whichever method makes it, skips
            // writeLog once and then clears the flag; the call just above logs only if the flag
            // was already false.
            unitChgFlg = true;

            return false;
        }

        /// <summary>
        /// 出力値・LRV・URVを画面に設定する
        /// </summary>
        /// <param name="ot">出力値</param>
        /// <param name="selectIndex">単位のインデックス</param>
        private void DataSet(float ot, int selectIndex)
        {
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            string outStr = db.getOutput(ot);
            double outVal = Convert.ToDouble(outStr);
            // Values within ±199.97 inclusive are shown as formatted; e.g. "150.25" is displayed,
            // while "-200.00" fails the lower bound and the label gets Constant.OVER_FLOW instead.
            if (-199.97 <= outVal && 199.97 >= outVal)
            {
                label[1].Caption = db.getOutput(ot);
            }
            else
            {
                label[1].Caption = Constant.OVER_FLOW;
            }
            // LRV and URV are formatted for selectIndex, the pull-down index passed in by the
            // caller, so they follow the unit the user picked even before db.Unit is updated.
            label[4].Caption = db.getLRV(selectIndex);
            label[7].Caption = db.getURV(selectIndex);
            label[8].Caption = pullDown[1].ListItem[pullDown[1].Listindex];
            // unitChgFlg suppresses the log line for one call only; the flag is cleared below
            // whatever its value, so later calls log again.
            if (!unitChgFlg)
            {
                writeLog();
            }
            unitChgFlg = false;
        }

        /// <summary>
        /// Reads the output value under a four-step progress bar. When the lowest bit of db.gs is
        /// set, it also reads status, and if status byte 1 has bit 0x08 it asks before clearing the
        /// output mode and reading the output again. On success the labels are refreshed; on any
        /// failure or declined prompt btnCommand_Click(1) calls prevMenu.
        /// </summary>
        public override bool collectdata()
        {
            ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            bool ret = false;
            bool deviceSetOut = false;
            ulong code;
            float val;
            int mode;

            comStack_.showProgress(4);
            if (comStack_.readOutput(1, out code, out val))
            {
                bool readOk = true;
                // Only the lowest bit of db.gs is tested; e.g. gs 0x0003 gives mode 1 and takes
                // the status branch, while 0x0002 gives mode 0 and skips it.
                mode = db.gs & 0x0001;
                if (mode == 1)
                {
                    if (comStack_.readStatus(true, 1, out code))
                    {
                        // db.status is read only after readStatus returned true, so it holds the
                        // bytes just received.
                        byte[] status = db.status;
                        byte val1 = status[1];
                        int eff_mask2 = 0x08;
                        if ((val1 & eff_mask2) == eff_mask2)
                        {
                            if (CommonCommand.QuestionMessage(rm.GetString("10319"), "", MessageBoxDefaultButton.Button2)
                                == DialogResult.Yes)
                            {
                                log.write_log(Title, rm.GetString("10319") + ", " + rm.GetString("10079"));
                                // After the output mode is cleared the output is read again so val
                                // reflects the device in its new state; readOk then depends on
                                // that second read.
                                if (comStack_.clr_output_mode(1, out code))
                                {
                                    deviceSetOut = true;
                                    readOk = comStack_.readOutput(1, out code, out val);
                                }
                                else
                                {
                                    readOk = false;
                                }
                            }
                            else
                            {
                                // Declining leaves the device unchanged and counts as a failure,
                                // so the screen is left below.
                                log.write_log(Title, rm.GetString("10319") + ", " + rm.GetString("10080"));
                                // The progress bar is pushed to 100 on paths that skip the
                                // remaining reads, so it is complete before closeProgress.
                                comStack_.setProgressValue(100);
                                readOk = false;
                            }
                        }
                        else
                        {
                            comStack_.setProgressValue(100);
                        }
                    }
                    else
                    {
                        readOk = false;
                    }
                }
                else
                {
                    comStack_.setProgressValue(100);
                }

                // output_ changes only when every read on the chosen path succeeded; otherwise the
                // previous value stays.
                if (readOk)
                {
                    output_ = val;
                    ret = true;
                }
            }
            comStack_.closeProgress();

            // Logged after the progress bar is closed and only when the clear command succeeded,
            // even if the read that followed it failed.
            if (deviceSetOut)
            {
                log.write_log(Title, rm.GetString("10227"));
            }

            if (ret == true)
            {
                DataSet(output_, pullDown[1].Listindex);
            }
            else
            {
                btnCommand_Click(1);
            }

            return ret;
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <returns></returns>
        public bool collectdata2()
        {
            // Refreshes the screen after a read command or an adjustment: it reads the output,
            // then LRV and span or the basic database depending on comStack_.Mode, and redraws the
            // labels only when every read succeeded.
            bool ret = false;

            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            int mode = comStack_.Mode;
            ulong code;
            float val;

            comStack_.showProgress(2);
            if (comStack_.readOutput(1, out code, out val))
            {
                // Short-circuit selects the extra read: with mode 1 readLRVSpan runs, with any
                // other mode this test passes without a read.
                if (mode != 1 || comStack_.readLRVSpan(true, 1, out code))
                {
                    // With mode 0 readBasicDatabase runs and with any other mode it is skipped, so
                    // mode 1 reads output plus LRV and span, mode 0 reads output plus the basic
                    // database, and other modes read only the output.
                    if (mode != 0 || comStack_.readBasicDatabase(true, 1, out code))
                    {
                        //設定データ
                        output_ = val;
                        ret = true;
                    }
                }
            }
            comStack_.closeProgress();

            if (ret)
            {
                // The current pull-down index keeps the values in the unit shown on screen.
                DataSet(output_, pullDown[1].Listindex);
            }
            return ret;
        }

        /// <summary>
        /// ゼロ点調整
        /// </summary>
        /// <returns></returns>
        private bool setLrv()
        {
            // Zero adjustment: asks first, sends set_lrv, logs, then offers to redisplay through
            // collectdata2. Declining either prompt returns true; only a failed set_lrv or failed
            // re-read returns false, and btnMenu_Click discards the result.
            LogOut log = LogOut.GetInstance();

            //ゼロ点調整開始
            ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            ulong codeo;
            bool result = false;
            if (CommonCommand.QuestionMessage(rm.GetString("10130"), "", MessageBoxDefaultButton.Button2) ==
                DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10130") + ", " + rm.GetString("10079"));
                //ゼロ点調整を実行
                comStack_.showProgress(1);
                // On failure the method returns at once, without the second prompt or any log
                // line.
                if (!comStack_.set_lrv(1, out codeo))
                { return false; }
                comStack_.closeProgress();

                log.write_log(Title, rm.GetString("10134"));
                //設定データを表示しますか？
                if (CommonCommand.QuestionMessage(rm.GetString("10132"), "", MessageBoxDefaultButton.Button2) ==
                    DialogResult.Yes)
                {
                    log.write_log(Title, rm.GetString("10342") + ", " + rm.GetString("10079"));
                    // The value returned for the adjustment is then the result of the re-read.
                    result = collectdata2();
                }
                else
                {
                    log.write_log(Title, rm.GetString("10342") + ", " + rm.GetString("10080"));
                    result = true;
                }
            }
            else
            {
                log.write_log(Title, rm.GetString("10130") + ", " + rm.GetString("10080"));
                result = true;
            }

            return result;
        }

        /// <summary>
        /// スパン調整
        /// </summary>
        /// <returns></returns>
        private bool setUrv()
        {
            // Span adjustment follows the same steps as setLrv, with set_span in place of set_lrv
            // and different resource strings for the prompt and the completion log.
            ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            LogOut log = LogOut.GetInstance();
            //スパン調整開始
            ulong codeo;
            bool result = false;

            if (CommonCommand.QuestionMessage(rm.GetString("10131"), "",
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, rm.GetString("10131") + ", " + rm.GetString("10079"));
                comStack_.showProgress(1);
                if (!comStack_.set_span(1, out codeo))
                { return false; }
                comStack_.closeProgress();

                log.write_log(Title, rm.GetString("10135"));
                //設定データを表示しますか？
                if (CommonCommand.QuestionMessage(rm.GetString("10132"), "", MessageBoxDefaultButton.Button2) ==
                    DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10342") + ", " + rm.GetString("10079"));
                    result = collectdata2();
                }
                else
                {
                    log.write_log(title_, rm.GetString("10342") + ", " + rm.GetString("10080"));
                    result = true;
                }
            }
            else
            {
                log.write_log(title_, rm.GetString("10131") + ", " + rm.GetString("10080"));
                // Returns false when the user declines, whereas setLrv returns true in that case;
                // btnMenu_Click discards the value either way.
                return result;
            }

            return result;
        }

        /// <summary>
        /// 出力値調整
        /// </summary>
        /// <returns></returns>
        private bool setOutput()
        {
            // Output adjustment: reads the current output, runs a zero adjustment when that
            // reading is out of range, then derives a new LRV from the reference in label[5] and
            // writes it together with the current span.
            ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            LogOut log = LogOut.GetInstance();
            bool result = false;
            ulong code;
            float refer;
            double val;
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            comStack_.showProgress(4);
            if (comStack_.readOutput(1, out code, out refer))
            {
                output_ = refer;
                // The 1.9997 limit applies to the raw value from readOutput; e.g. a reading of 2.1
                // triggers set_lrv and a re-read, and if the new reading is still 2.0 or more the
                // error message is shown and nothing is written.
                bool inRange = true;

                //出力値が範囲外の場合はゼロ点調整を行う
                if (Math.Abs(refer) >= 1.9997)
                {
                    if (!comStack_.set_lrv(1, out code) || !comStack_.readOutput(1, out code, out refer))
                    {
                        inRange = false;
                    }
                    else
                    {
                        output_ = refer;
                        if (Math.Abs(refer) >= 1.9997)
                        {
                            CommonCommand.ErrorMessage(rm.GetString("10321"), "");
                            inRange = false;
                        }
                    }
                }

                // label[5].Caption is parsed and divided by 100, so a caption of "50" passes 0.5
                // to getLRVforSetOutput along with the latest output_; double.Parse throws if the
                // caption is not a number.
                if (inRange)
                {
                    //リファレンス値
                    val = (db.getLRVforSetOutput(double.Parse(label[5].Caption) / 100, output_));
                    // The span argument is the database's current span converted by FLP2Double, so
                    // this write changes only the LRV.
                    if (comStack_.writeLRVSpan(1, val, this.ComStack.db.span.FLP2Double(), out code))
                    {
                        result = true;
                    }
                }
            }

            comStack_.closeProgress();

            if (result)
            {
                log.write_log(Title, rm.GetString("10136"));
                //設定データを表示しますか？
                if (CommonCommand.QuestionMessage(rm.GetString("10132"), "", MessageBoxDefaultButton.Button2) ==
                    DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10342") + ", " + rm.GetString("10079"));
                    result = collectdata2();
                }
                else
                {
                    log.write_log(title_, rm.GetString("10342") + ", " + rm.GetString("10080"));
                    // Declining the redisplay returns false, so btnMenu_Click returns 0 instead of
                    // 3.
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// マニュアルを表示
        /// </summary>
        public override void dispManual()
        {
            string path = getFilePath(Constant.DEVICE_DSTJ);
            manualShow(path, Constant.MANUAL_SET);
        }
        /// <summary>
        /// 表示設定
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            //単位をプルダウンにセットする
            ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            // Item i of the pull-down comes from entry i of the application unit list, so
            // pull-down and list indices match; selectChange relies on this when it looks up
            // units[Listindex].
            string[] items = new string[units.Count];
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            for (int i = 0; i < units.Count; i++)
            {
                // Devices whose type name is exactly "AP" show each unit's sub-name; every other
                // type shows the main name.
                if ("AP".Equals(db.getTypeName()))
                {
                    items[i] = ((Unit)units[i]).selriniaSubname;
                }
                else
                {
                    items[i] = ((Unit)units[i]).selriniaName;
                }
            }
            //タイトル
            ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            title_ = rm.GetString("10064");
            topButton[0] = new ColControl(rm.GetString("10127"), "", 1, true, 0, null);
            topButton[1] = new ColControl(rm.GetString("10128"), "", 1, true, 0, null);
            topButton[2] = new ColControl(rm.GetString("10129"), "", 1, true, 0, null);
            // Thirteen entries, all enabled.
            ButtonEnabled = new bool[] { true, true, true, true, true, true, true, true, true, true, true, true, true };
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);
            label[0] = new ColControl(rm.GetString("10008"), "", 0, true, 0, null);
            label[1] = new ColControl("", "", 2, true, 0, null);
            label[2] = new ColControl(rm.GetString("10013"), "", 0, true, 0, null);
            label[3] = new ColControl(rm.GetString("10006"), "", 0, true, 0, null);
            label[4] = new ColControl("", "", 2, true, 0, null);
            label[6] = new ColControl(rm.GetString("10010"), "", 0, true, 0, null);
            label[7] = new ColControl("", "", 2, true, 0, null);
            label[8] = new ColControl("", "", 0, true, 0, null);
            // The pull-down starts at db.Unit and holds the names built above.
            pullDown[1] = new ColControl("", "", 0, true, db.Unit, items);
            return false;
        }

        /// <summary>
        /// menuボタンのクリックイベント
        /// </summary>
        /// <param name="index">
        /// 押下したボタンの位置
        /// </param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
            // Returns 3 only when output adjustment succeeded and the user then re-read the data
            // successfully; zero and span adjustment return 0, as does any other index.
            int ret = 0;

            switch (index)
            {
                //ゼロ点調整
                case 1:
                    setLrv();
                    break;

                //スパン調整
                case 2:
                    setUrv();
                    break;

                //出力値調整
                case 3:
                    if (setOutput())
                    {
                        ret = 3;
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        ///  Buttton クリックイベント。
        /// </summary>
        /// <param name="index">
        ///  クリックしたボタン
        /// </param>
        /// <returns>
        /// 表示画面番号
        /// </returns>
        public override int btnCommand_Click(int index)
        {
            // Index 1 returns 1 after prevMenu; index 2 re-reads through collectdata2 and index 4
            // calls nonVol, both returning 0 whatever their outcome, as do unlisted indices.
            switch (index)
            {
                //前へ
                case 1:
                    prevMenu();
                    return 1;

                //読み取り
                case 2:
                    collectdata2();
                    break;

                //不揮発化
                case 4:
                    nonVol();
                    break;
            }
            return 0;
        }

        /// <summary>
        ///  単位が変更した時のイベント
        /// </summary>
        /// <returns>表示画面番号</returns>
        public override int selectChange()
        {
            //データセットする時の処理(すぐに表示されます)
            DataSet(this.Output, pullDown[1].Listindex);

            // The labels are redrawn first with the new pull-down index; the chosen Unit is then
            // stored in the session and in db.Unit so later calls to show start from it.
            DSTJDatabase ldb = (DSTJDatabase)comStack_.db;
            SessionContext session = app_.getSession();
            ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);    //PA,SIの単位情報の取得
            Unit slctUnit = (Unit)units[pullDown[1].Listindex];
            session.setAttribute(Constant.SESSION_CURRENT_UNIT, slctUnit);
            ldb.Unit = pullDown[1].Listindex;

            return 0;
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        private void writeLog()
        {
            LogOut log = LogOut.GetInstance();
            // Joins the label captions and the selected unit name in screen order, with spaces
            // inside an item and commas between the output, LRV and URV groups.
            log.write_log(title_,
                label[0].Caption + " " +
                label[1].Caption + " " + label[2].Caption + ", " + label[3].Caption
                + " " + label[4].Caption + " " +
                pullDown[1].ListItem[pullDown[1].Listindex] + ", " + label[6].Caption
                + " " + label[7].Caption + " " + label[8].Caption);
        }

        /// <summary>
        /// 出力調整モードの場合、通常モードへ戻します
        /// </summary>
        /// <returns></returns>
        private bool checkBack()
        {
            // If status byte 1 has bit 0x08 set, asks and then clears the output mode on the
            // device. Returns false only when clr_output_mode fails; a clear bit or a declined
            // prompt returns true.
            ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            bool ret = true;

            // Uses the status bytes already held in the database; no status read is sent here.
            byte[] status = db.status;
            byte val1 = status[1];
            int eff_mask = 0x08;
            if ((val1 & eff_mask) == eff_mask)
            {
                if (CommonCommand.QuestionMessage(rm.GetString("10315"), "", MessageBoxDefaultButton.Button2) ==
                    DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10079"));
                    ulong code;
                    comStack_.showProgress(1);
                    if (comStack_.clr_output_mode(1, out code) == false)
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

        /// <summary>
        /// The parameterised selectChange and the setting, summary and view handlers do nothing and
        /// return 0.
        /// </summary>
        public override int selectChange(int index)
        { return 0; }
        public override int btnHome_Click(int index)
        {
            int ret = 0;
            // Index 9 runs checkBack before leaving and ignores its result; index 0 and any other
            // index return 0 without device commands.
            switch (index)
            {
                //基本
                case 0:
                    ret = 0;
                    break;

                //戻る
                case 9:
                    checkBack();
                    ret = 0;
                    break;
            }
            return ret;
        }
        public override int btnSetting_Click(int index)
        { return 0; }
        public override int btnSummary_Click(int index)
        { return 0; }
        public override int btnView_Click(int index)
        { return 0; }
    }
}
