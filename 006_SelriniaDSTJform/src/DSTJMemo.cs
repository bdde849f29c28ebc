using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// メモ画面
    /// </summary>
    public class DSTJMemo : CorrectForm
    {
        #region フィールド

        //リソース
        private ResourceManager rm;

        // ログ
        private LogOut log;

        #endregion

        /// <summary>
        /// メモ画面
        /// </summary>
        public DSTJMemo()
        {
            //リソース
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            //ログ
            log = LogOut.GetInstance();
        }

        #region オーバーライドメソッド
        /// <summary>
        /// 表示切替
        /// </summary>
        /// <returns>false:画面遷移不可,true:画面遷移可</returns>
        public override bool show()
        {
            return false;
        }
        /// <summary>
        /// メニューボタン押下
        /// </summary>
        /// <returns>-</returns>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }
        /// <summary>
        /// コマンドボタン押下
        /// </summary>
        /// <returns>-</returns>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;

            int tabNo = index;
            //ボタン押下処理
            switch (tabNo)
            {
                //前画面へ戻る
                case 1:
                    // Leaving the screen first asks whether to discard unsaved edits. A "No"
                    // answer keeps the user on the screen.
                    if (preCheck(0) == 0)
                    {
                        prevMenu();
                        ret = 1;
                    }
                    break;
                //再描画
                case 2:
                    // Reloading from the device overwrites the text boxes, so unsaved edits
                    // trigger a confirmation first.
                    if (preCheck(1) == 0)
                    {
                        collectdata1();
                    }
                    break;
                //書込み
                case 3:
                    // Nothing is written unless both texts pass the length and character checks.
                    if (checkInput())
                    {
                        writeMemo();
                    }
                    break;
                //不揮発性メモリ設定
                case 4:
                    nonVol();
                    break;
            }
            return ret;
        }

        /// <summary>
        /// セレクトボックス変更
        /// </summary>
        /// <returns>0</returns>
        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// 表示時の取得
        ///  取得結果の格納
        /// </summary>
        /// <returns>データ取得成功可否</returns>
        public override bool collectdata()
        {
            bool retFlg = false;

            ulong size;
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            //1回目に取得
            if (db.scratch1_readflg && db.scratch2_readflg
                          && db.scratch3_readflg && db.scratch4_readflg)
            {
                retFlg = true;
            }
            else
            {

                // The progress bar is sized to 4 pads. Pads that are already read advance it
                // without a read, so the count stays at 4.
                comStack_.showProgress(4);

                bool readOk = true;

                //スクラッチパッド1(2バイト)
                if (db.scratch1_readflg == false)
                {
                    readOk = comStack_.read_scr_pad1(true, 1, out size);
                }
                else
                {
                    comStack_.setProgressValue();
                }

                //スクラッチパッド2(A-Z)
                if (readOk)
                {
                    if (db.scratch2_readflg == false)
                    {
                        readOk = comStack_.read_scr_pad2(true, 1, out size);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                //スクラッチパッド3(L値)
                if (readOk)
                {
                    if (db.scratch3_readflg == false)
                    {
                        readOk = comStack_.read_scr_pad3(true, 1, out size);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                //スクラッチパッド4(a-z)
                if (readOk)
                {
                    if (db.scratch4_readflg == false)
                    {
                        readOk = comStack_.read_scr_pad4(true, 1, out size);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                retFlg = readOk;

                comStack_.closeProgress();
            }

            if (retFlg)
            {
                //表示データ設定
                DataSet();
            }
            else
            {
                // If the read fails, the screen returns to the previous menu instead of showing
                // incomplete memo text.
                prevMenu();
            }

            return retFlg;
        }

        /// <summary>
        /// 再描画時の取得
        ///  取得結果の格納
        /// </summary>
        /// <returns>データ取得成功可否</returns>
        private bool collectdata1()
        {
            bool retFlg = false;

            ulong size;

            // A redraw always rereads all four pads and ignores the cached flags. The && chain
            // stops at the first failed read.
            comStack_.showProgress(4);

            //スクラッチパッド1～4
            if (comStack_.read_scr_pad1(true, 1, out size)
                && comStack_.read_scr_pad2(true, 1, out size)
                && comStack_.read_scr_pad3(true, 1, out size)
                && comStack_.read_scr_pad4(true, 1, out size))
            {
                retFlg = true;
            }

            comStack_.closeProgress();

            if (retFlg)
            {
                //表示データ設定
                DataSet();
            }


            return retFlg;
        }

        /// <summary>
        /// Form初期化処理
        /// </summary>
        public override bool designDisplay()
        {
            //小見出し
            title_ = rm.GetString("10062");

            //メモ
            label[10] = new ColControl(rm.GetString("10011"), "", 0, true, 0, null);
            textBox[4] = new ColControl("", "", 2, true, 0, null);

            //L値
            label[12] = new ColControl(rm.GetString("10012"), "", 0, true, 0, null);
            textBox[5] = new ColControl("", "", 2, true, 0, null);

            //仕様    
            label[23] = new ColControl(rm.GetString("10294"), "", 0, true, 0, null);
            label[24] = new ColControl(rm.GetString("10295"), "", 0, true, 0, null);
            //前の画面に戻る
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);

            //再描画
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);

            //書込み
            commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);

            //不揮発性メモリ設定
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            return false;	//OKボタンなし
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {

            String filePath = getFilePath(Constant.DEVICE_DSTJ);

            manualShow(filePath, Constant.MANUAL_MEMO);
        }


        #endregion

        #region プライベートメソッド

        /// <summary>
        /// データ設定
        /// </summary>
        /// <returns>-</returns>
        private void DataSet()
        {
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            string strMemoData1 = "";
            string strMemoData2 = "";
            string strMemo = db.getScratch2().TrimEnd();
            string strL = db.getScratch4().TrimEnd();
            // A second half that is only blanks becomes empty, so the joined text has no trailing
            // padding.
            if (strMemo.Trim().Length == 0)
            {
                strMemo = strMemo.Trim();
            }
            if (strL.Trim().Length == 0)
            {
                strL = strL.Trim();
            }
            // The first 8 characters come from pad 1 or 3, and the rest from pad 2 or 4.
            strMemoData1 = db.getScratch1() + strMemo;
            strMemoData2 = db.getScratch3() + strL;

            //メモ
            textBox[4].Value = strMemoData1.TrimEnd();

            //L値
            textBox[5].Value = strMemoData2.TrimEnd();

            // Every refresh of the displayed text is logged.
            WriteLog();
        }

        /// <summary>
        /// 変更チェック
        /// </summary>
        /// <returns>変更無し(false), 変更有り(true)</returns>
        private bool checkChange()
        {

            //比較フラグ
            bool ret = true;

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            string strMemoData1 = "";
            string strMemoData2 = "";
            string strMemo = db.getScratch2().TrimEnd();
            string strL = db.getScratch4().TrimEnd();

            if (strMemo.Trim().Length == 0)
            {
                strMemo = strMemo.Trim();
            }
            if (strL.Trim().Length == 0)
            {
                strL = strL.Trim();
            }
            strMemoData1 = db.getScratch1() + strMemo;
            strMemoData2 = db.getScratch3() + strL;
            // NUL bytes are removed before the comparison. Without this, device padding would look
            // like an edit when the text box holds no NULs.
            strMemoData1 = strMemoData1.Replace("\0", "").TrimEnd();
            strMemoData2 = strMemoData2.Replace("\0", "").TrimEnd();

            // The method returns true (changed) when either text box differs from the device text.
            if ((strMemoData1 == null) || (strMemoData1.Equals(textBox[4].Value)))
            {
                if ((strMemoData2 == null) || (strMemoData2.Equals(textBox[5].Value)))
                {
                    //値が一緒
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// メモ書込み
        /// </summary>
        private void writeMemo()
        {
            ulong size;
            bool flg = false;
            // The device text is uppercased before writing, and checkInput accepts input on the
            // same uppercased basis.
            string memoData1 = textBox[4].Value.ToUpper();
            string memoData2 = textBox[5].Value.ToUpper();

            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                comStack_.showProgress(4);

                // Padding to 16 makes Substring(0,8) and Substring(8,8) valid for short input.
                // checkInput has already limited the text to 16 bytes, so nothing past 16 is lost.
                memoData1 = memoData1.PadRight(16);
                memoData2 = memoData2.PadRight(16);

                // The four pads are written in order and stop at the first failure. In that case
                // only some pads may have been updated on the device.
                if (comStack_.write_scr_pad1(1, memoData1.Substring(0, 8), out size)
                    && comStack_.write_scr_pad2(1, memoData1.Substring(8, 8), out size)
                    && comStack_.write_scr_pad3(1, memoData2.Substring(0, 8), out size)
                    && comStack_.write_scr_pad4(1, memoData2.Substring(8, 8), out size))
                {
                    flg = true;
                }
                
                comStack_.closeProgress();

                if (flg)
                {
                    // After a successful write, the display is rebuilt from the database, which is
                    // assumed to hold what was written.
                    DataSet();
                }
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// データログ
        /// </summary>
        /// <returns>-</returns>
        private void WriteLog()
        {
            string value = rm.GetString("10011") + " " + textBox[4].Value + ", ";
            value = value + rm.GetString("10012") + " " + textBox[5].Value;

            log.write_log(Title, value);
        }

        /// <summary>
        /// 事前チェック
        /// </summary>
        /// <param name="msgNo">メッセージNo</param>
        /// <returns>結果</returns>
        private int preCheck(int msgNo)
        {

            int ret = 0;
            if (checkChange())
            {
                // The result is 0 to proceed and 1 to stay. With no change, the method proceeds
                // without asking.
                return CheckMsg(msgNo);
            }

            return ret;
        }

        private int CheckMsg(int msgNo)
        {

            int ret = 0;
            String msg = "";
            switch (msgNo)
            {
                case 0:
                    msg = rm.GetString("10165");
                    break;
                case 1:
                    msg = rm.GetString("10341");
                    break;
                default:
                    break;
            }
            // A msgNo other than 0 or 1 shows an empty question.
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, msg + ", " + rm.GetString("10079"));
            }
            else
            {
                ret = 1;
                log.write_log(title_, msg + ", " + rm.GetString("10080"));
            }
            return ret;
        }

        /// <summary>
        /// データの正常性チェック
        /// </summary>
        /// <returns>真偽値</returns>
        private bool checkInput()
        {
            bool retFlg = false;

            String wordMessage = "";
            string campData1 = textBox[4].Value.ToUpper().Trim();
            string campData2 = textBox[5].Value.ToUpper().Trim();
            int MziLen1 = 0; //半角含む
            int MziLen2 = 0; //半角含む

            MziLen1 = StringUtil.encode().GetByteCount(campData1);
            // A byte count larger than the character count means at least one multi-byte character
            // under StringUtil.encode(). This is reported with the same message as a
            // character-check failure.
            if (MziLen1 > campData1.Length)
            {
                wordMessage = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
            }
            else if (MziLen1 > 16)
            {//メモ

                wordMessage = rm.GetString("10256") + "(" + rm.GetString("10011") + ")";
            }
            else
            {
                // When this check fails, its out message is replaced by the general "10257"
                // message.
                if (!Check.checkHankakuEisu(campData1, out wordMessage))
                {
                    wordMessage = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
                }
                else
                {
                    // The L value is checked only after the memo passes, so only the first error
                    // is shown.
                    MziLen2 = StringUtil.encode().GetByteCount(campData2);
                    if (MziLen2 > campData2.Length)
                    {
                        wordMessage = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
                    }
                    else if (MziLen2 > 16)
                    {//L値


                        wordMessage = rm.GetString("10256") + "(" + rm.GetString("10012") + ")";
                    }
                    else
                    {
                        if (!Check.checkHankakuEisu(campData2, out wordMessage))
                        {
                            wordMessage = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
                        }
                        else
                        {
                            retFlg = true;
                        }
                    }
                }
            }
            //エラー用ダイアログ表示
            if (!retFlg)
            {
                //半角英数字判定ログ
                CommonCommand.ErrorMessage(wordMessage, "");
                log.write_log(Title, wordMessage + ", " + rm.GetString("10232"));
            }

            return retFlg;
        }

        #endregion

        #region 各デバイスから呼び出されていたメソッド

        public override int selectChange(int index)
        {
            return 0;
        }
        public override int btnHome_Click(int index)
        {
            // These navigation buttons use the same discard confirmation as going back, and pass
            // on its 0 or 1 result.
            return preCheck(0);
        }

        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }
        #endregion
    }
}
