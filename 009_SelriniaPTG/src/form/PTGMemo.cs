/*
 * Shows and edits two memos of up to 16 characters each, kept on the device as four 8-character
 * scratch pads: pads 1+2 form memo 1 and pads 3+4 form memo 2. collectdata reads only the pads
 * whose read flags are unset, while collectdata1 rereads all four. Both fill the text boxes
 * through DataSet, which also logs them. The write button validates the input, asks for
 * confirmation, upper-cases and pads each memo, splits it into halves and writes the four pads.
 * Navigation buttons go through preCheck, which asks for confirmation only when the screen differs
 * from the stored pads.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    /// <summary>
    /// メモ表示フォームクラス
    /// </summary>
    public class PTGMemo : CorrectForm
    {

        #region "variable"
        /// <summary>
        /// Source of every caption, message and log text on this screen.
        /// </summary>
        private ResourceManager rm;
        private LogOut log;
        #endregion

        #region "method"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PTGMemo()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        /// <summary>
        /// 【仮想関数】データ表示
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// メッセージ表示処理（共通コマンドボタンMENU押下処理） 親クラスで上位クラスにその旨通知のみのため処理なし
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// フォームの画面表示項目が選択された時の処理
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnCommand_Click(int index)
        {
            // Stays 0 unless case 1 leaves for the previous menu, so the caller gets 1 only when
            // this screen was exited.
            int ret = 0;

            //押下したボタンによって、処理調整
            switch (index)
            {
                //共通
                //静的画面から戻る
                case 1:
                    // A result of 0 means either nothing changed or the user confirmed leaving;
                    // only then is the previous menu opened.
                    if (preCheck(0) == 0)
                    {
                        base.prevMenu();
                        ret = 1;
                    }
                    break;
                //静的画面を表示
                case 2:
                    // Static display rereads all four pads; edits on screen are replaced only
                    // after the user confirms, or when there were none.
                    if (preCheck(1) == 0)
                    {
                        collectdata1();
                    }
                    break;
                //「書込」ﾎﾞﾀﾝ押下処理
                case 3:
                    //入力チェック
                    if (checkInput())
                    {
                        //書込処理へ
                        writeMemo();
                    }
                    break;
                //不揮発ﾒﾓﾘへ登録
                case 4:
                    // Handled entirely by the base class.
                    base.nonVol();
                    break;

            }



            return ret;
        }

        /// <summary>
        /// フォームのインデックス番号の処理
        /// </summary>
        /// <returns></returns>
        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// Scratch1～Scratch4のデータ読み出し
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            bool ret = false;

            //成否確認用
            ulong sensArea = 0;

            //読み出し済みなら、再読み出しを行わない
            PTGDatabase db = (PTGDatabase)comStack_.db;

            // When all four pads are already read, the database values are reused without device
            // traffic.
            if (db.scratch1_readflg && db.scratch2_readflg
                && db.scratch3_readflg && db.scratch4_readflg)
            {
                ret = true;
            }
            else
            {
                //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ作成
                comStack_.showProgress(Constant.COUNT_FOUR);

                // Reads go in pad order and stop at the first failure. Pads already read still
                // call setProgressValue, so the four-step progress bar advances once per pad.
                bool readOk = true;

                //生産号機NOと機番(Scratch1 ～ Scratch4に格納されている)を取得
                //生産号機
                if (db.scratch1_readflg == false)
                {
                    readOk = comStack_.read_scr_pad1(true, Constant.PROGRESS_VALUE_1, out sensArea);
                }
                else
                {
                    comStack_.setProgressValue();
                }

                //機番
                if (readOk)
                {
                    if (db.scratch2_readflg == false)
                    {
                        readOk = comStack_.read_scr_pad2(true, Constant.PROGRESS_VALUE_1, out sensArea);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }


                //予備1
                if (readOk)
                {
                    if (db.scratch3_readflg == false)
                    {
                        readOk = comStack_.read_scr_pad3(true, Constant.PROGRESS_VALUE_1, out sensArea);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                //予備2
                if (readOk)
                {
                    if (db.scratch4_readflg == false)
                    {
                        readOk = comStack_.read_scr_pad4(true, Constant.PROGRESS_VALUE_1, out sensArea);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                

                ret = readOk;

                //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ削除
                comStack_.closeProgress();

            }


            // On success the screen is filled; on any failed read the screen goes back to the
            // previous menu.
            if (ret)
            {
                DataSet();
            }
            else
            {
                base.prevMenu();
            }

            return ret;
        }

        /// <summary>
        /// Scratch1～Scratch4のデータ読み出し（画面表示より）
        /// </summary>
        /// <returns></returns>
        private bool collectdata1()
        {
            // Unlike collectdata, this ignores the read flags. The || chain stops at the first
            // failed pad, and a failure leaves the text boxes unchanged.
            bool ret = false;

            //成否確認用
            ulong sensArea = 0;


            //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ作成
            comStack_.showProgress(Constant.COUNT_FOUR);


            //生産号機NOと機番(Scratch1 ～ Scratch4に格納されている)を取得
            //生産号機
            if (!comStack_.read_scr_pad1(true, Constant.PROGRESS_VALUE_1, out sensArea)
                || !comStack_.read_scr_pad2(true, Constant.PROGRESS_VALUE_1, out sensArea)
                || !comStack_.read_scr_pad3(true, Constant.PROGRESS_VALUE_1, out sensArea)
                || !comStack_.read_scr_pad4(true, Constant.PROGRESS_VALUE_1, out sensArea))
            {
                ret = false;
            }
            else
            {
                ret = true;
            }



            //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ削除
            comStack_.closeProgress();


            if (ret)
            {
                DataSet();
            }

            return ret;
        }

        /// <summary>
        /// 【仮想関数】画面描画
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            // Builds the labels, the two memo text boxes and the four command buttons. Indices
            // come from the Constant enums, so each control lands in the slot that
            // btnCommand_Click and the memo methods use.
            this.title_ = rm.GetString("10062");

            //メモ
            label[(int)Constant.MemoColLabel.MEMO] =
                new ColControl(rm.GetString("10011"), "", 0, true, 0, null);

            textBox[(int)Constant.MemoColTxt.MEMO1] =
                new ColControl("", "", 2, true, 0, null);

            label[(int)Constant.MemoColLabel.MEMO2] =
                new ColControl(rm.GetString("10012"), "", 0, true, 0, null);

            textBox[(int)Constant.MemoColTxt.MEMO2] =
                new ColControl("", "", 2, true, 0, null);

            //メモ備考欄追加
            label[(int)Constant.MemoColLabel.MEMO3] =
                new ColControl(rm.GetString("10294"), "", 0, true, 0, null);

            label[(int)Constant.MemoColLabel.MEMO4] =
                new ColControl(rm.GetString("10295"), "", 0, true, 0, null);

            //下部ボタン
            //更新
            commandButton[(int)Constant.MemoColCommandButton.UPDATE] =
                new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            //静的表示
            commandButton[(int)Constant.MemoColCommandButton.STATICDISP] =
                new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            //動的表示
            commandButton[(int)Constant.MemoColCommandButton.DYNAMICDISP] =
                new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            //書込
            commandButton[(int)Constant.MemoColCommandButton.WRITE] =
                new ColControl(rm.GetString("10041"), "", 1, true, 0, null);


            return false;
        }

        /// <summary>
        /// ﾏﾆｭｱﾙ表示処理
        /// </summary>
        public override void dispManual()
        {
            // Opens the memo manual from the PTG device's file path.
            string path = getFilePath(PTGConstant.DEVICE_PTG);

            manualShow(path, Constant.MANUAL_MEMO);
        }


        /// <summary>
        /// Scratch1～Scratch4の取得データを画面表示
        /// </summary>
        /// <returns></returns>
        private void DataSet()
        {
            PTGDatabase db = (PTGDatabase)comStack_.db;

            string memo1 = "";
            string memo2 = "";

            //Scratch1 ～ Scratch4 を取得して、メモ1、メモ2にセット
            string memo1_sc2 = db.getScratch2().TrimEnd();
            // Each half is trimmed only at its end before joining. Example: scratch1 "ABCDEFGH"
            // with scratch2 "IJ" followed by six spaces gives "ABCDEFGHIJ".
            string memo2_sc4 = db.getScratch4().TrimEnd();

            if (memo1_sc2.Trim().Length == 0)
            {
                memo1_sc2 = memo1_sc2.Trim();
            }

            if (memo2_sc4.Trim().Length == 0)
            {
                memo2_sc4 = memo2_sc4.Trim();
            }

            // The first and third pads are used as stored; only the final TrimEnd removes their
            // trailing spaces, which matters when the second half is empty.
            memo1 = db.getScratch1() + memo1_sc2;
            memo2 = db.getScratch3() + memo2_sc4;

            //画面にセット
            textBox[(int)Constant.MemoColTxt.MEMO1].Value = memo1.TrimEnd();
            textBox[(int)Constant.MemoColTxt.MEMO2].Value = memo2.TrimEnd();

            // Every time the screen is filled, both memo values are logged.
            WriteLog();
        }

        /// <summary>
        /// 画面の内容とScratch1 ～ Scratch4 を取得した内容に変更があったかチェック
        /// </summary>
        /// <returns></returns>
        private bool checkChange()
        {
            bool ret = true;


            PTGDatabase db = (PTGDatabase)comStack_.db;

            string memo1 = "";
            string memo2 = "";

            //Scratch1 ～ Scratch4 を取得して、メモ1、メモ2にセット
            string memo1_sc2 = db.getScratch2().TrimEnd();
            string memo2_sc4 = db.getScratch4().TrimEnd();

            if (memo1_sc2.Trim().Length == 0)
            {
                memo1_sc2 = memo1_sc2.Trim();
            }

            if (memo2_sc4.Trim().Length == 0)
            {
                memo2_sc4 = memo2_sc4.Trim();
            }


            memo1 = db.getScratch1() + memo1_sc2;
            memo2 = db.getScratch3() + memo2_sc4;

            // Unlike DataSet, this strips NUL characters before comparing, so pads holding NULs
            // still match a text box without them.
            memo1 = memo1.Replace("\0", "").TrimEnd();
            memo2 = memo2.Replace("\0", "").TrimEnd();

            // Returns false only when both memos equal the text boxes exactly. The comparison is
            // case-sensitive, so lower-case text typed on screen counts as a change.
            if (memo1 == null || memo1.Equals(textBox[(int)Constant.MemoColTxt.MEMO1].Value))
            {
                if (memo2 == null || memo2.Equals(textBox[(int)Constant.MemoColTxt.MEMO2].Value))
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// メモを書き込む
        /// </summary>
        /// <returns></returns>
        private void writeMemo()
        {
            //通信成否確認用
            ulong sensArea = 0;

            //書込成否確認
            bool isSucess = false;
            // Upper-cased before writing, matching the form that checkInput validated.
            string memo1 = textBox[(int)Constant.MemoColTxt.MEMO1].Value.ToUpper();
            string memo2 = textBox[(int)Constant.MemoColTxt.MEMO2].Value.ToUpper();


            //確認ﾒｯｾｰｼﾞ
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "",
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {

                //確認ﾒｯｾｰｼﾞで「はい」押下時、ログへ出力
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ作成
                comStack_.showProgress(Constant.COUNT_FOUR);


                // Padding to 16 keeps Substring(0, 8) and Substring(8, 8) in range. Example: "abc"
                // becomes "ABC" plus 13 spaces, so pad 1 gets "ABC" plus five spaces and pad 2
                // gets eight spaces. The && chain stops at the first failed write, and pads
                // written before it stay written.
                memo1 = memo1.PadRight(16);
                memo2 = memo2.PadRight(16);

                //通信処理
                if (comStack_.write_scr_pad1(Constant.PROGRESS_VALUE_1, memo1.Substring(0, 8), out sensArea)
                    && comStack_.write_scr_pad2(Constant.PROGRESS_VALUE_1, memo1.Substring(8, 8), out sensArea)
                    && comStack_.write_scr_pad3(Constant.PROGRESS_VALUE_1, memo2.Substring(0, 8), out sensArea)
                    && comStack_.write_scr_pad4(Constant.PROGRESS_VALUE_1, memo2.Substring(8, 8), out sensArea))
                {
                    isSucess = true;
                }

                //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ削除
                comStack_.closeProgress();


                //書込成功であれば、再度データ表示
                if (isSucess)
                {
                    // After a successful write, the text boxes are refilled from the database
                    // values and logged again.
                    DataSet();
                }
            }
            else
            {
                //確認ﾒｯｾｰｼﾞで「いいえ」押下時、ログへ出力
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// ログ領域へ画面の内容を記録
        /// </summary>
        private void WriteLog()
        {
            string msgStr = "";

            //画面の内容を記録
            msgStr += rm.GetString("10011") + " " + textBox[(int)Constant.MemoColTxt.MEMO1].Value + ", ";
            msgStr += rm.GetString("10012") + " " + textBox[(int)Constant.MemoColTxt.MEMO2].Value;

            // The log entry pairs each memo label with its text box value.
            log.write_log(Title, msgStr);
        }

        /// <summary>
        /// 変更したかチェック
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int preCheck(int msgNo)
        {
            // Returns 0 when nothing changed; otherwise returns CheckMsg's answer, 0 for Yes and 1
            // for anything else.
            int ret = 0;

            //変更したかチェック
            if (checkChange())
            {

                //確認ﾒｯｾｰｼﾞ
                return CheckMsg(msgNo);

            }

            return ret;
        }

        /// <summary>
        /// 確認メッセージ表示
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int CheckMsg(int msgNo)
        {
            int ret = 0;
            string msg = "";

            //メッセージ番号に応じて文言変更
            switch (msgNo)
            {
                // Message 0 is used for leaving the screen and message 1 for the static display
                // reload. Any other number leaves the message empty.
                case 0:
                    msg = rm.GetString("10165");
                    break;

                case 1:
                    msg = rm.GetString("10341");
                    break;
            }


            // Yes returns 0 and logs resource 10079; any other answer returns 1 and logs 10080.
            if (CommonCommand.QuestionMessage(msg, "",
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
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
        /// 入力内容のチェック
        /// </summary>
        /// <returns></returns>
        private bool checkInput()
        {
            bool ret = false;

            //エラーメッセージ
            string msg = "";

            // Validation runs on the trimmed, upper-cased text. writeMemo writes the untrimmed
            // upper-case value, so leading or trailing spaces are checked here but still written.
            string memo1 = textBox[(int)Constant.MemoColTxt.MEMO1].Value.ToUpper().Trim();
            string memo2 = textBox[(int)Constant.MemoColTxt.MEMO2].Value.ToUpper().Trim();

            //入力文字数オーバー確認用
            int memo1byte = 0;
            int memo2byte = 0;

            //文字数オーバーをチェック
            memo1byte = StringUtil.encode().GetByteCount(memo1);
            // If the encoded byte count is greater than the character count, some character needs
            // more than one byte in StringUtil's encoding, and the input is rejected with message
            // 10257.
            if (memo1byte > memo1.Length)
            {
                msg = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
            }
            else
            {
                // Past that check each character is one byte, so this caps memo 1 at 16
                // characters, the size of two 8-character pads.
                if (memo1byte > 16)
                {
                    msg = rm.GetString("10256") + "(" + rm.GetString("10011") + ")";
                }
                else
                {
                    //半角英数記号のみ入力されているか
                    string word = memo1;
                    string errWord = null;

                    // Final memo 1 check: every character must pass checkHankakuEisu. Memo 2 is
                    // checked only after memo 1 passes, so the user sees only the first error.
                    if (Check.checkHankakuEisu(word, out errWord) == false)
                    {
                        msg = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
                    }
                    else
                    {
                        //memo1 チェック完了
                        //memo2 へ

                        //文字数オーバーをチェック
                        memo2byte = StringUtil.encode().GetByteCount(memo2);
                        // Memo 2 goes through the same three checks in the same order, with
                        // message 10012 as the field name.
                        if (memo2byte > memo2.Length)
                        {
                            msg = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
                        }
                        else
                        {
                            if (memo2byte > 16)
                            {
                                msg = rm.GetString("10256") + "(" + rm.GetString("10012") + ")";
                            }
                            else
                            {
                                //半角英数記号のみ入力されているか
                                word = memo2;

                                if (Check.checkHankakuEisu(word, out errWord) == false)
                                {
                                    msg = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
                                }
                                else
                                {

                                    //memo2 チェック完了
                                    ret = true;


                                }//memo2 半角英数記号

                            }//memo2 文字数オーバー

                        }//memo2 オーバーチェック
                    }//memo1 半角英数記号
                }//memo1 文字数オーバー

            }//memo1 オーバーチェック


            //エラーメッセージ出力
            if (!ret)
            {
                // Only the first failing check's message is shown and logged; ret stays false, so
                // writeMemo is not called.
                CommonCommand.ErrorMessage(msg, "");

                log.write_log(base.Title, msg + ", " + rm.GetString("10232"));
            }

            return ret;
        }

        /// <summary>
        /// ボタンイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int selectChange(int index)
        {
            // Returns 0 with no handling.
            return 0;
        }

        /// <summary>
        /// HOMEボタンイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            //当画面表示処理後の終了処理
            return preCheck(0);
        }

        /// <summary>
        /// ボタンイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {

            //当画面表示処理後の終了処理
            return preCheck(0);
        }

        /// <summary>
        /// ボタンイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {

            //当画面表示処理後の終了処理
            return preCheck(0);
        }

        /// <summary>
        /// ボタンイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            //当画面表示処理後の終了処理
            return preCheck(0);
        }

        #endregion
    }
}
