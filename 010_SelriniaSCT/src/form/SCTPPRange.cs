/*
 * Runs a screen for editing a device's LRV and URV values in one unit, then sending them,
 * rereading them or showing the manual. designDisplay must run first: it sets db_ and builds the
 * single ScreenControl page that every other method reads by slot index. setData copies the
 * database values into that page and into work1–work3. changeCheck compares the text boxes with
 * the database, and preCheck uses that result to ask before navigation or a reread discards edits.
 * inputCheck turns the working values into an LRV and span, and sendLrvSpan writes them under a
 * progress display and reloads the screen on success.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Collections;

namespace Selrinia.SCT.form
{
    public class SCTPPRange : SCTRangeForm
    {
        private ResourceManager rm_ = null;
        private Selrinia.Comm.SFCabst.LogOut log_ = null;
        /// <summary>
        /// Set only in designDisplay; setData, setInputPadInfo and changeCheck all dereference it,
        /// so designDisplay must run before any of them.
        /// </summary>
        private SCTDatabase db_ = null;
        /// <summary>
        /// The single screen page: designDisplay fills its label, text box and button slots, and
        /// setData and write_log read and write the same slots by fixed index.
        /// </summary>
        private SCTForm.ScreenControl sc_;

        public SCTPPRange()
            : base()
        {
            rm_ = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            log_ = Selrinia.Comm.SFCabst.LogOut.GetInstance();

            sc_ = GetInstance(); 
        }

        public override bool show()
        {
            return (false);
        }

        /// <summary>
        /// メニューボタンのイベントハンドラ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;
            
            // Only index 0 can return 2, and only when preCheck allows leaving; every other index
            // and outcome returns 0.
            switch (index)
            {
                //画面遷移（電モ局番設定）
                case 0:
                    // preCheck gives 0 when nothing was edited or the user agreed to discard the
                    // edits, and 1 when the user chose to keep them, which cancels the transition.
                    if (preCheck(0) == 0)
                        ret = 2;
                    break;
                
                //データを読み戻す処理
                case 1:
                    // A reread overwrites the text boxes through setData, so unsent edits are
                    // confirmed away first with prompt number 1.
                    if (preCheck(1) == 0)
                        collectdata2();
                    break;
                    
                //調整設定
                case 2:
                    // No preCheck here; the send confirmation is asked inside inputCheck, and its
                    // result is ignored.
                    inputCheck();
                    break;

                //不揮発性メモリ取り込みボタンのイベントハンドラ
                case 3:
                    nonVol();
                    break;
            }
            
            return ( ret );
        }

        /// <summary>
        /// メニューボタンのイベントハンドラ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
            int   ret = 0;

            return (ret);
        }

        /// <summary>
        /// Each navigation menu button returns preCheck's result, so 1 means the user chose to keep
        /// the edits and stay on this screen.
        /// </summary>
        public override int btnSummary_Click(int index)
        {
            return (preCheck(0));
        }

        public override int btnHome_Click(int index)
        {
            return (preCheck(0));
        }

        public override int btnSetting_Click(int index)
        {
            return (preCheck(0));
        }

        public override int btnView_Click(int index)
        {
            return (preCheck(0));
        }

        /// <summary>
        /// Fills the screen from the database already held by the communication stack without a
        /// device read, then logs the shown values; it returns true on every path.
        /// </summary>
        public override bool collectdata()
        {
            bool ret = true;
            setData();
            write_log();

            return (ret);
        }

        /// <summary>
        /// 読み込み処理
        /// </summary>
        /// <returns></returns>
        public bool collectdata2()
        {
            // Returns true only when the device read succeeds; on failure the screen and the log
            // are left as they were.
            bool ret = false;
            SCTCommunication comm = (SCTCommunication)comStack_;

            //プログレスを表示
            comStack_.showProgress(1);

            ulong elv;
            if (comm.read_pp_lrvspan(true, 1, out elv))
            {
                setData();
                ret = true;
            }

            //プログレスを非表示
            comStack_.closeProgress();

            //ログ保存
            if (ret)
                write_log();

            return (ret);
        }

        public override bool designDisplay()
        {
            db_ = (SCTDatabase)comStack_.db;

            // 単位名称の取得
            string ppstr = "";
            string elvstr = "";
            
            //単位ＰＰ取得
            int unitPP = db_.Unit_PP;

            ArrayList equip = new ArrayList();

            // 圧力単位記号の取得
            ppstr = db_.getUnitName_PP(unitPP);
            // 高さ単位記号の取得
            elvstr = db_.getUnitName_ELV(unitPP);

            title_ = rm_.GetString("20014");

            // Slots 0–3 hold row captions, 5 and 6 the values setData fills, and 8–11 unit names;
            // designDisplay does not touch slots 4 and 7.
            sc_.LabelList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20024"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20025"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20169"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[3] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20170"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[5] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[6] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[8] = new SCTForm.ColControl(true, true, 1, ppstr, 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[9] = new SCTForm.ColControl(true, true, 1, ppstr, 0, null, false, "0", "", "", "", "", 0);
            // Slot 10 takes the height unit name, not the pressure unit name.
            sc_.LabelList[10] = new SCTForm.ColControl(true, true, 1, elvstr, 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[11] = new SCTForm.ColControl(true, true, 1, ppstr, 0, null, false, "0", "", "", "", "", 0);

            // The text boxes also carry the captions of label rows 0 and 1 as an extra argument,
            // so each box holds the name of its own row.
            sc_.TextBoxList[0] = new SCTForm.ColControl(true, true, 2, "", 0, null, true, "1", rm_.GetString("20024"), "", "", "", 0);
            sc_.TextBoxList[1] = new SCTForm.ColControl(true, true, 2, "", 0, null, true, "1", rm_.GetString("20025"), "", "", "", 0);
            
            sc_.CmdButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[3] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);

            // The list holds one page, so page 0 always selects sc_.
            equip.Add(sc_);
            alScreenObject = equip;

            //最初の画面を表示
            page = 0;
            screenControl = (Selrinia.SCT.form.SCTForm.ScreenControl)alScreenObject[page];

            return false;
        }

        public override void dispManual()
        {
            string	address = "";

            address = getFilePath(Selrinia.SCT.SCTConstant.DEVICE_SCT);
            manualShow(address, Selrinia.SCT.SCTConstant.MANUAL_PP_RANGE);
        }

        public override int selectChange(int index)
        {
            return 0;
        }

        public override void setInputPadInfo(int index)
        {
            string	min = "";
            string	max = "";

            // Only indexes 0 and 1 set limits. The LRV's upper bound comes from Work3 and the
            // URV's from Work1, each with the current unit, and checkInputLimit turns each lower
            // and upper pair into the min and max strings.
            int	unit = db_.Unit_PP;

            switch (index)
            {
                case 0:
                    db_.checkInputLimit(db_.getLowerPP_LRV(unit), db_.getUpperPP_LRV(Work3, unit), out min, out max);
                    sc_.TextBoxList[0].InputPadMin = min;
                    sc_.TextBoxList[0].InputPadMax = max;
                    break;
                case 1:
                    db_.checkInputLimit(db_.getLowerPP_URV(unit), db_.getUpperPP_URV(Work1, unit), out min, out max);
                    sc_.TextBoxList[1].InputPadMin = min;
                    sc_.TextBoxList[1].InputPadMax = max;
                    break;
            }
        }

        /// <summary>
        /// Keeps the display strings and the numeric working values in step: work1, work2 and work3
        /// receive the LRV, URV and URL as doubles, and inputCheck and setInputPadInfo use them
        /// later.
        /// </summary>
        private void   setData()
        {
            //単位ＰＰ取得
            int unitPP = db_.Unit_PP;

            sc_.TextBoxList[0].Value = db_.getLRV_PP(unitPP);
            sc_.TextBoxList[1].Value = db_.getURV_PP(unitPP);            
            sc_.LabelList[5].Value = db_.getSPAN_PP();
            sc_.LabelList[6].Value = db_.getURL_PP(unitPP);
            
            work1 = db_.getLRVPPDoulbe(unitPP);
            work2 = db_.getURVPPDouble(unitPP);
            work3 = db_.getURLPPDoule(unitPP);
        }

        /// <summary>
        /// 呼び出しチェック
        /// </summary>
        /// <param name="msgNo">メッセージ番号</param>
        /// <returns>判定結果[0:問題なし、1:問題あり]</returns>
        private int   preCheck(int msgNo)
        {
            // The dialog appears only when changeCheck reports an edit; with no edit the result is
            // 0 and no prompt is shown.
            int	ret = 0;

            // 変更チェック
            if (changeCheck() == 0)
            {
                // 警告メッセージを表示
                ret = checkMsg(msgNo);
            }

            return (ret);
        }

        /// <summary>
        /// 警告メッセージを表示
        /// </summary>
        /// <param name="msgNo">メッセージ番号</param>
        /// <returns>判定結果[0:問題なし、1:問題あり]</returns>
        private int   checkMsg(int msgNo)
        {
            int	ret = 0;
            string	msg = "";

            // msgNo 0 selects the navigation prompt and 1 the reread prompt; any other number
            // leaves msg empty, but the dialog is still shown.
            switch (msgNo)
            {
                case 0:
                    msg = rm_.GetString("10165");
                    break;
                case 1:
                    msg = rm_.GetString("10341");
                    break;
            }

            // 編集されているデータを破棄しますか?
            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Both answers are logged with the prompt text and the matching answer string, so
                // the log records what the user decided.
                log_.write_log(title_, (msg + ", " + rm_.GetString("10079")));
                ret = 0;
            }
            else
            {
                ret = 1;
                log_.write_log(title_, (msg + ", " + rm_.GetString("10080")));
            }

            return (ret);
        }

        /// <summary>
        /// 変更チェックを行う。
        /// </summary>
        /// <returns>判定結果[0:変更あり,1:変更なし]</returns>
        private int   changeCheck()
        {
            int	ret = 0;

            // The box strings are compared with the database values formatted in the current unit.
            // A difference in either LRV or URV counts as an edit and returns 0; 1 means both
            // match.
            if (!db_.getLRV_PP(db_.Unit_PP).Equals(sc_.TextBoxList[0].Value)
                    || !db_.getURV_PP(db_.Unit_PP).Equals(sc_.TextBoxList[1].Value))
            {
                ret = 0;
            }
            else
            {
                ret = 1;
            }

            return (ret);
        }

        protected bool inputCheck()
        {
            bool	result = false;
            double	lrv, span;

            //単位ＰＰ取得
            int unitPP = db_.Unit_PP;

            // The working doubles are converted, not the text box strings: lrv comes from work1,
            // and span comes from work2 together with that lrv.
            lrv = db_.getValue_LRVPP(unitPP, work1);
            span = db_.getValue_SPANPP(unitPP, work2, lrv);

            // データを送信しますか?
            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(Title, (rm_.GetString("10078") + ", " + rm_.GetString("10079")));

                // 設定処理を行う。
                if (sendLrvSpan(lrv, span))
                {
                    // ログ保存
                    write_log();
                }
            }
            else
            {
                log_.write_log(Title, (rm_.GetString("10078") + ", " + rm_.GetString("10080")));
            }

            // The result is true on every path, including a declined prompt and a failed send.
            result = true;

            return (result);
        }

        /// <summary>
        /// LRV, SPANを送信します
        /// </summary>
        /// <param name="lrv">LRV</param>
        /// <param name="span">SPAN</param>
        /// <returns>判定結果(true:送信成功、false:送信失敗)</returns>
        protected bool sendLrvSpan(double lrv, double span)
        {
            bool ret = false;
            SCTCommunication comm = (SCTCommunication)comStack_;

            //プログレスを表示
            comStack_.showProgress(1);

            ulong retValue;

            // On success setData refills the screen from the database. On failure the edited
            // values stay on screen, and the progress display is closed in both cases.
            if (comm.write_pp_lrvspan(1, lrv, span, out retValue))
            {
                //再読出し
                setData();
                ret = true;
            }
            
            //プログレスを非表示
            comStack_.closeProgress();

            return (ret);
        }

        /// <summary>
        /// Writes one line of four comma-separated groups, each made of a caption, a value and a
        /// unit. The groups pair the LRV box with label 8, the URV box with label 9, label 5 with
        /// label 10, and label 6 with label 11.
        /// </summary>
        private void   write_log()
        {
            // ★LRV PP設定：{設定値} {単位ＰＰ名称} →　{設定値} {PP名称}, SPAN PP値設定：{設定値} {現在値単位PP名称}  →　{現在値} {PP名称},SPAN比算出：{現在値} →　{現在値}
            log_.write_log(Title,
                sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value + " " + sc_.LabelList[8].Value +
                ", " +
                sc_.LabelList[1].Value + " " + sc_.TextBoxList[1].Value + " " + sc_.LabelList[9].Value +
                ", " +
                sc_.LabelList[2].Value + " " + sc_.LabelList[5].Value + " " + sc_.LabelList[10].Value +
                ", " +
                sc_.LabelList[3].Value + " " + sc_.LabelList[6].Value + " " + sc_.LabelList[11].Value);
        }
    }
}
