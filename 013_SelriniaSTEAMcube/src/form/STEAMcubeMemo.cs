/*
 * Reads and writes a two-line memo stored on the device in four scratch pads. Each line is split
 * into two 8-character halves. collectdata reads only the pads whose read flags are unset, while
 * collectdata1 (the Read button) rereads all four. DataSet then joins pads 1 and 2 into text box 4
 * and pads 3 and 4 into text box 5. Write validates both boxes with checkInput, asks for
 * confirmation, pads each line to 16 characters and writes the four halves in order, stopping at
 * the first failure. Going back, reading again or using a menu button goes through preCheck, which
 * asks for confirmation only when the boxes differ from the stored pads.
 */
using System;
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using System.Windows.Forms;


namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// メモを表すクラス
    /// </summary>
    public class STEAMcubeMemo : CorrectForm
    {
        #region メンバ変数
        /// <summary>
        /// Resource manager for every caption, message and log suffix on this screen.
        /// </summary>
        private ResourceManager rm;
        private LogOut log;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STEAMcubeMemo()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }
        #endregion

        #region 画面オーバーライド

        /// <summary>
        /// show返却値チェック
        /// </summary>
        /// <returns>「falseで続行、trueで中断」</returns>
        public override bool show() { return false; }

        /// <summary>
        /// メニューボタンオーバーライド
        /// </summary>
        /// <param name="index">選択されたボタン</param>
        /// <returns>処理状態</returns>
        public override int btnMenu_Click(int index) { return (int)ProcStatus.Normal; }

        /// <summary>
        /// ボタン操作時のオーバーライド
        /// </summary>
        /// <param name="index">対象ログインコントロールのインデックス</param>
        /// <returns>処理状態</returns>
        public override int btnCommand_Click(int index)
        {
            // iRet changes only when the previous-screen button is confirmed; the other buttons
            // leave it Normal.
            int iRet = (int)ProcStatus.Normal;

            switch (index)
            {
                case 1:			// 前画面ボタン
                    // preCheck asks for confirmation only when the boxes differ from the stored
                    // pads; the screen changes only when its result equals SUCCESS.
                    if (preCheck((int)Constant.CHECK_MESSAGE_ID.SETTINGCHECKMESSAGE) == (int)STEAMcubeConstant.OK_CANCEL_RETURN.SUCCESS)
                    {
                        prevMenu();
                        iRet = (int)ProcStatus.ScreenChange;
                    }
                    break;
                case 2:			// Readボタン
                    // The result of collectdata1 is not used; on a failed read the boxes keep
                    // their previous text.
                    if (preCheck((int)Constant.CHECK_MESSAGE_ID.READCHECKMESSAGE) == (int)STEAMcubeConstant.OK_CANCEL_RETURN.SUCCESS)
                        collectdata1();
                    break;
                case 3:			// Writeボタン
                    // Nothing is written unless both boxes pass checkInput; writeMemo then asks
                    // its own confirmation.
                    if (checkInput())
                    {
                        writeMemo();
                    }
                    break;
                case 4:		// パスワード設定ボタン
                    nonVol();
                    break;
                default:
                    break;
            }

            return iRet;
        }

        /// <summary>
        /// プルダウンコントロール選択時のオーバーライド
        /// </summary>
        /// <returns>処理状態</returns>
        public override int selectChange() { return (int)ProcStatus.Normal; }

        /// <summary>
        /// Pads already read are not read again. When all four flags are set, no communication
        /// happens and ret is true.
        /// </summary>
        public override bool collectdata()
        {

            //初期データを取得する
            bool ret = false;
            UInt64 iMsg;
            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            if ((db.scratch1_readflg) &&
                (db.scratch2_readflg) &&
                (db.scratch3_readflg) &&
                (db.scratch4_readflg))
            {
                ret = true;
            }
            else
            {
                // Four progress steps; a pad that is already read advances the bar with
                // setProgressValue instead of being read.
                comStack_.showProgress(4);
                if (db.scratch1_readflg)
                {
                    comStack_.setProgressValue();
                    // ret is set here because pad 1 is skipped; later pads that are skipped leave
                    // ret as it was.
                    ret = true;
                }
                else
                {
                    ret = comStack_.read_scr_pad1(true, 1, out iMsg);
                }
                // Each later pad is tried only while ret is true, so the first failed read skips
                // the rest.
                if (ret)
                {
                    if (db.scratch2_readflg)
                    {
                        comStack_.setProgressValue();
                    }
                    else
                    {
                        ret = comStack_.read_scr_pad2(true, 1, out iMsg);
                    }
                }
                if (ret)
                {
                    if (db.scratch3_readflg)
                    {
                        comStack_.setProgressValue();
                    }
                    else
                    {
                        ret = comStack_.read_scr_pad3(true, 1, out iMsg);
                    }
                }
                if (ret)
                {
                    if (db.scratch4_readflg)
                    {
                        comStack_.setProgressValue();
                    }
                    else
                    {
                        ret = comStack_.read_scr_pad4(true, 1, out iMsg);
                    }
                }
                comStack_.closeProgress();
            }

            // Success shows the memo; failure calls prevMenu instead of DataSet.
            if (ret)
            {
                DataSet();
            }
            else
            {
                prevMenu();
            }
            return ret;
        }

        /// <summary>
        /// Rereads all four pads whatever their flags. The &amp;&amp; chain stops at the first
        /// failed read, and iMsg is overwritten by each call.
        /// </summary>
        private bool collectdata1()
        {

            bool ret = false;
            UInt64 iMsg;
            comStack_.showProgress(4);

            if (comStack_.read_scr_pad1(true, 1, out iMsg) &&
                comStack_.read_scr_pad2(true, 1, out iMsg) &&
                comStack_.read_scr_pad3(true, 1, out iMsg) &&
                comStack_.read_scr_pad4(true, 1, out iMsg))
            {
                ret = true;
            }

            // The progress display is closed on both paths; the boxes are refreshed only on
            // success.
            comStack_.closeProgress();

            if (ret)
            {
                DataSet();
            }
            return ret;
        }

        /// <summary>
        /// 画面表示情報取得
        /// </summary>
        /// <returns>リソースkey</returns>
        public override bool designDisplay()
        {
            // タイトル
            title_ = rm.GetString("10062");

            // ラベル
            label[10] = new ColControl(rm.GetString("10011"), "", 0, true, 0, null);
            label[12] = new ColControl(rm.GetString("10012"), "", 0, true, 0, null);
            label[23] = new ColControl(rm.GetString("10294"), "", 0, true, 0, null);
            label[24] = new ColControl(rm.GetString("10295"), "", 0, true, 0, null);

            // テキストボックス
            textBox[4] = new ColControl("", "", 2, true, 0, null);
            textBox[5] = new ColControl("", "", 2, true, 0, null);

            // ボタン
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);		// 前画面に戻る
            // The button cases in btnCommand_Click run from 1 to 4, while these array slots run
            // from 0 to 3.
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);		// Read
            commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);		// Write
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);	// パスワード設定
            //画面確認
            return false;
        }

        /// <summary>
        /// 取説表示ボタンオーバーライド用
        /// </summary>
        public override void dispManual()
        {
            string path = getFilePath(Constant.DEVICE_STEAMcube);
            this.manualShow(path, Constant.MANUAL_MEMO);

        }
        #endregion

        /// <summary>
        /// 取得情報セット
        /// </summary>
        private void DataSet()
        {
            // Pad 1 and pad 3 are used untrimmed and pads 2 and 4 lose trailing spaces. Example:
            // pad 1 "AB" plus six spaces and pad 2 "CD" plus six spaces give "AB      CD".
            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            string textData1 = "";
            string textData2 = "";

            //始末対応
            string strRecvData2 = db.getScratch2().TrimEnd();
            string strRecvData4 = db.getScratch4().TrimEnd();
            if (strRecvData2.Trim().Length == 0)
            {
                strRecvData2 = strRecvData2.Trim();
            }
            if (strRecvData4.Trim().Length == 0)
            {
                strRecvData4 = strRecvData4.Trim();
            }
            textData1 = db.getScratch1() + strRecvData2;
            textData2 = db.getScratch3() + strRecvData4;

            //画面表示
            textBox[4].Value = textData1.TrimEnd();
            // Trailing spaces are also removed from the joined text, so a line whose second pad is
            // blank ends at its last non-space character.
            textBox[5].Value = textData2.TrimEnd();

            // Each refresh of the boxes is logged with both lines.
            WriteLog();

        }

        /// <summary>
        /// 画面表示値の変更チェック
        /// </summary>
        private bool checkChange()
        {

            // Rebuilds the same joined text as DataSet. Returns false only when both lines equal
            // the boxes exactly; any difference counts as a change.
            bool ret = true;

            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            string textData1 = "";
            string textData2 = "";

            //始末対応
            string strRecvData2 = db.getScratch2().TrimEnd();
            string strRecvData4 = db.getScratch4().TrimEnd();
            if (strRecvData2.Trim().Length == 0)
            {
                strRecvData2 = strRecvData2.Trim();
            }
            if (strRecvData4.Trim().Length == 0)
            {
                strRecvData4 = strRecvData4.Trim();
            }

            textData1 = db.getScratch1() + strRecvData2;
            textData2 = db.getScratch3() + strRecvData4;

            // NUL characters are removed before comparing, so pads padded with NUL still match the
            // displayed text.
            textData1 = textData1.Replace("\0", "").TrimEnd();
            textData2 = textData2.Replace("\0", "").TrimEnd();

            // 画面表示値と差があるか判定
            if (textData1 == null || textData1.Equals(textBox[4].Value))
            {
                if (textData2 == null || textData2.Equals(textBox[5].Value))
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Write
        /// </summary>
        private void writeMemo()
        {
            //Writeを行う
            UInt64 iMsg;
            bool ret = false;
            // The memo is upper-cased before writing, so lower-case input is stored in upper case.
            string data1 = textBox[4].Value.ToUpper();
            string data2 = textBox[5].Value.ToUpper();

            //「設定値確認処理」を行う
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
                //メモ書き込み処理
                comStack_.showProgress(Constant.PROGRESS_INIT_VALUE_FOUR);
                // Padding to 16 makes the Substring(8, 8) calls valid for short text. Example:
                // "ABC" becomes "ABC" plus 13 spaces; pad 1 gets "ABC" plus five spaces and pad 2
                // gets eight spaces.
                data1 = data1.PadRight(16);
                data2 = data2.PadRight(16);
                // Pads are written 1 to 4, each only after the previous write succeeded, so a
                // failure leaves the later pads unchanged.
                if (comStack_.write_scr_pad1(1, data1.Substring(0, 8), out iMsg))
                {
                    if (comStack_.write_scr_pad2(1, data1.Substring(8, 8), out iMsg))
                    {
                        if (comStack_.write_scr_pad3(1, data2.Substring(0, 8), out iMsg))
                        {
                            if (comStack_.write_scr_pad4(1, data2.Substring(8, 8), out iMsg))
                            {
                                ret = true;
                            }
                        }
                    }
                }
                comStack_.closeProgress();
                // After a full write, the boxes are reloaded through DataSet; after a failure they
                // keep the user's text.
                if (ret)
                {
                    DataSet();
                }
            }
            else
            {
                // Declining the confirmation only writes a log entry.
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// ログを記録
        /// </summary>
        private void WriteLog()
        {
            //１～４ＭＳＧをログに残す
            string logStr = rm.GetString("10011") + " " + textBox[4].Value + ", ";
            logStr += rm.GetString("10012") + " " + textBox[5].Value;
            log.write_log(Title, logStr);
        }

        /// <summary>
        /// 内容変更チェック
        /// </summary>
        /// <param name="msgNo">意図への警告メッセージ文言を指定する</param>
        /// <returns>処理結果</returns>
        private int preCheck(int msgNo)
        {
            // Returns Normal when nothing changed; otherwise CheckMsg's SUCCESS or CANCEL. The
            // menu buttons return this value directly.
            int ret = (int)ProcStatus.Normal;

            //変更されていた場合は、設定値確認画面を表示
            if (checkChange())
            {
                return CheckMsg(msgNo);
            }
            return ret;
        }

        /// <summary>
        /// 設定値内容確認
        /// </summary>
        /// <param name="msgNo">メッセージ番号</param>
        /// <returns>int </returns>
        private int CheckMsg(int msgNo)
        {
            int retcd = (int)STEAMcubeConstant.OK_CANCEL_RETURN.SUCCESS;

            string msg = "";
            // Any other msgNo leaves msg empty, but the question is still shown.
            switch (msgNo)
            {
                case (int)Constant.CHECK_MESSAGE_ID.SETTINGCHECKMESSAGE:
                    msg = rm.GetString("10165");
                    break;
                case (int)Constant.CHECK_MESSAGE_ID.READCHECKMESSAGE:
                    msg = rm.GetString("10341");
                    break;
            }
            // Button2 is the default button. Only Yes returns SUCCESS, and both answers are
            // logged.
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)				// はい
            {
                log.write_log(title_, msg + ", " + rm.GetString("10079"));
            }
            else
            {
                retcd = (int)STEAMcubeConstant.OK_CANCEL_RETURN.CANCEL;
                log.write_log(title_, msg + ", " + rm.GetString("10080"));
            }

            return retcd;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private bool checkInput()
        {
            bool retB = false;
            string msg = "";

            //テキストボックスの値（半角）
            string data1 = ((CorrectForm.ColControl)textBox[4]).Value.ToUpper().Trim();
            string data2 = ((CorrectForm.ColControl)textBox[5]).Value.ToUpper().Trim();

            int count1 = 0;
            int count2 = 0;
            /* テキストボックス番号１ チェック*/
            count1 = Selrinia.Comm.SFCabst.StringUtil.encode().GetByteCount(data1);
            //全角・半角混在　不正値取得
            if (count1 > data1.Length)
            {
                msg = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
            }
            //１６字以上なら矛盾しているの表示
            else if (count1 > 16)
            {
                msg = rm.GetString("10256") + "(" + rm.GetString("10011") + ")";
            }
            else
            {
                String sA = data1;
                string sHNum;
                // The text must also pass checkHankakuEisu; text box 5 is checked only after text
                // box 4 passes, so only the first error is reported.
                if (!Check.checkHankakuEisu(sA, out sHNum))
                {
                    msg = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
                }
                else
                {
                    /* テキストボックス番号２ チェック*/
                    count2 = Selrinia.Comm.SFCabst.StringUtil.encode().GetByteCount(data2);
                    //全角・半角混在　不正値取得
                    if (count2 > data2.Length)
                    {
                        msg = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
                    }
                    //１６字以上なら矛盾しているの表示
                    else if (count2 > 16)
                    {
                        msg = rm.GetString("10256") + "(" + rm.GetString("10012") + ")";
                    }
                    else
                    {
                        String sB = data2;
                        if (!Check.checkHankakuEisu(sB, out sHNum))
                        {
                            msg = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
                        }
                        else
                        {
                            retB = true;
                        }
                    }
                }
            }

            if (!retB)
            {
                // The failure is shown as an error dialog and logged with the message and a
                // resource suffix.
                CommonCommand.ErrorMessage(msg, "");
                //「全角・半角混在入力」 ログ残す
                log.write_log(Title, msg + ", " + rm.GetString("10232"));
            }
            return retB;
        }

        #region メニュー画面遷移ボタンオーバーライドメソッド
        /// <summary>
        /// プルダウンコントロール選択時のオーバーライド
        /// </summary>
        /// <param name="index">対象ログインコントロールのインデックス</param>
        /// <returns>処理状態</returns>
        public override int selectChange(int index) { return (int)ProcStatus.Normal; }

        /// <summary>
        /// HOME画面遷移ボタンオーバーライド
        /// </summary>
        /// <param name="index">選択されたボタン番号</param>
        /// <returns>処理状態</returns>
        public override int btnHome_Click(int index) { return preCheck((int)Constant.CHECK_MESSAGE_ID.SETTINGCHECKMESSAGE); }

        /// <summary>
        /// 設定環境サブメニューボタンオーバーライド
        /// </summary>
        /// <param name="index">選択されたボタン番号</param>
        /// <returns>処理状態</returns>
        public override int btnSetting_Click(int index) { return preCheck((int)Constant.CHECK_MESSAGE_ID.SETTINGCHECKMESSAGE); }

        /// <summary>
        /// サマリ画面遷移ボタンオーバーライド
        /// </summary>
        /// <param name="index">選択されたボタン番号</param>
        /// <returns>処理状態</returns>
        public override int btnSummary_Click(int index) { return preCheck((int)Constant.CHECK_MESSAGE_ID.SETTINGCHECKMESSAGE); }

        /// <summary>
        /// 表示調整サブメニューボタンオーバーライド
        /// </summary>
        /// <param name="index">選択されたボタン番号</param>
        /// <returns>処理状態</returns>
        public override int btnView_Click(int index) { return preCheck((int)Constant.CHECK_MESSAGE_ID.SETTINGCHECKMESSAGE); }

        #endregion
    }
}
