/*
 * Shows and edits a device memo held as two 16-character text fields, each split across two 8-byte
 * scratch pads: pads 1 and 2 feed the first box, pads 3 and 4 the second. collectdata reads only
 * the pads not yet cached in the shared MAGNEWDatabase, and Refresh rereads all four. DataSet
 * rebuilds both strings from the cache, shows them and logs them. Send validates the boxes with
 * checkInput, asks for confirmation, then pads, splits and writes the four pads in order. Leaving
 * or refreshing goes through preCheck, which compares the boxes with the cache and asks before
 * discarding edits.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.MAGNEW.form
{
    /// <summary>
    /// 補足情報Form
    /// </summary>
    public class MAGNEWMemo : CorrectForm
    {
        /// <summary>メッセージ情報</summary>
        private ResourceManager rm;

        /// <summary>
        /// ログ出力クラス
        /// </summary>
        private LogOut log = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MAGNEWMemo()
        {
            // リソースマネージャの取得
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // Singleton logger. DataSet, writeMemo, checkInput and CheckMsg all write through it,
            // so it must be set before any of them runs.
            log = LogOut.GetInstance();
        }

        /// <summary>
        /// show処理
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            // Returns false; the form's work is done in designDisplay, collectdata and the button
            // handlers.
            return false;
        }

        /// <summary>
        /// メニューボタン押下時処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>遷移先を識別するコード</returns>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// ページ送りコマンドボタン押下時処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>遷移先を識別するコード</returns>
        public override int btnCommand_Click(int index)
        {
            // Transition code handed back to the caller. It becomes 1 only when index 1 leaves the
            // form after preCheck allows it.
            int no = 0;

            // Index 0 and values above 4 match no case and return 0 without doing anything.
            switch (index)
            {
                // preCheck(0) returns 0 when nothing changed or the user agreed to discard. If the
                // user declines, the form stays and 0 is returned.
                case 1:

                    // 次画面遷移前のチェック処理
                    if (preCheck(0) == 0)
                    {
                        // 前画面表示
                        this.prevMenu();
                        no = 1;
                    }
                    break;

                // Refresh asks with message 1 of CheckMsg. Once allowed, collectdata1 rereads all
                // four pads whatever their cache flags say.
                case 2:
                    // Refreshボタンクリック
                    // 次画面遷移前のチェック処理
                    if (preCheck(1) == 0)
                    {
                        collectdata1();
                    }
                    break;

                // If checkInput rejects the input, it has already shown and logged the error, so
                // nothing more happens here.
                case 3:
                    // Sendボタンクリック
                    // 入力チェック
                    if (checkInput())
                    {
                    	// コマンド送信処理
                        writeMemo();
                    }
                    break;

                // nonVol runs without any change check or confirmation here.
                case 4:
                    // 不揮発メモリ書き込みボタンクリック
                    this.nonVol();
                    break;
            }

            return no;
        }
        /// <summary>
        /// 左カラムのコンボボックスが変更された際の処理
        /// 
        /// </summary>
        /// <returns>遷移先を識別するコード</returns>
        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// データ取得処理
        /// <p>
        /// 補足情報を通信して取得する
        ///</p> 
        /// @return 処理結果 true：成功、false：失敗
        /// </summary>
        public override bool collectdata()
        {
            // Pads whose read flags are already set are not read again. After a first successful
            // visit, the form is filled straight from the cache without opening the progress
            // dialog.
            bool isSuccess = false;
            ulong status      ;
            MAGNEWDatabase db = (MAGNEWDatabase)comStack_.db;
            
                              
            if (db.scratch1_readflg && db.scratch2_readflg
                && db.scratch3_readflg && db.scratch4_readflg)
            {
                isSuccess = true;
            }
            else
            {
                // The progress dialog is sized for four steps. A pad that is already cached calls
                // setProgressValue instead, so the bar still moves once per pad.
                comStack_.showProgress(4);
                bool isRead = true;
                if (!(db.scratch1_readflg))
                {
                    isRead = comStack_.read_scr_pad1(true,1,out status);
                }
                else
                {
                    comStack_.setProgressValue();
                }
                // Each later pad is tried only if every earlier read succeeded. For example, if
                // pad 2 fails, pads 3 and 4 are neither read nor counted on the bar.
                if (isRead)
                {
                    if (!(db.scratch2_readflg))
                    {
                        isRead = comStack_.read_scr_pad2(true,1,out status);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }
                if (isRead)
                {
                    if (!(db.scratch3_readflg))
                    {
                        isRead = comStack_.read_scr_pad3(true,1,out status);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }
                if (isRead)
                {
                    if (!(db.scratch4_readflg))
                    {
                        isRead = comStack_.read_scr_pad4(true,1,out status);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }
                isSuccess = isRead;
                // The dialog is closed whether the reads succeeded or not.
                comStack_.closeProgress();	
            }
            if (isSuccess)
            {
                //Text編集・表示
                DataSet();
            }
            else
            {
                // On a failed read the form goes back to the previous menu instead of showing
                // partial memo text.
                this.prevMenu();
            }

            return isSuccess;
        }

        /// <summary>
        /// データ取得処理
        /// <p>
        /// 補足情報を通信して取得する
        ///</p> 
        /// @return 処理結果 true：成功、false：失敗
        /// </summary>
        private bool collectdata1()
        {
            // Unlike collectdata, all four reads are unconditional, and a failure does not leave
            // the form. The boxes keep their current text and false is returned.
            bool isSuccess = false;
            ulong status      ;
            comStack_.showProgress(4);
            // && short-circuits, so the first failing pad stops the remaining reads.
            if (comStack_.read_scr_pad1(true, 1, out status)
                && comStack_.read_scr_pad2(true,1,out status)
                && comStack_.read_scr_pad3(true,1,out status)
                && comStack_.read_scr_pad4(true,1,out status))
            {
                isSuccess = true;
            }
            comStack_.closeProgress();

            if (isSuccess)
            {
                //Text編集・表示
                DataSet();
            }
            return isSuccess;
        }

        /// <summary>
        /// 表示データの整合性チェック
        /// </summary>
        public override bool designDisplay()
        {
            //画面タイトルを設定
            title_ = rm.GetString("10062");

            // 中カラムのラベルを設定
            label[10] = new ColControl(rm.GetString("20153"), "", 0, true, 0, null);
            // textBox[4] and textBox[5] are the two memo boxes used by DataSet, checkChange,
            // checkInput, writeMemo and WriteLog. Renumbering them means changing every one of
            // those methods.
            textBox[4] = new ColControl("",
                "",
                2, true, 0, null);

            // 右カラムのラベルを設定
            label[12] = new ColControl(rm.GetString("20154"), "", 0, true, 0, null);
            textBox[5] = new ColControl("",
                "",
                2, true, 0, null);


            // 下カラム表示
            label[23] = new ColControl(rm.GetString("10294"), "", 0, true, 0, null);
            label[24] = new ColControl(rm.GetString("10295"), "", 0, true, 0, null);

            // ボタンの設定
            commandButton[0] = new ColControl(
 rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(
 rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[2] = new ColControl(
 rm.GetString("10040"), "", 1, true, 0, null);

            return false;
        }

        /// <summary>
        /// マニュアル表示用のデータを指定し、表示する。
        /// </summary>
        public override void dispManual()
        {
            // Opens this form's page of the manual for the device.
            string filepath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            this.manualShow(filepath, MAGNEWConstant.MANUAL_MEMO);
        }

        /// <summary>
        /// メモデータ表示処理
        /// <p>
        /// 画面にメモデータをセットする処理
        ///</p> 
        /// </summary>
        private void DataSet()
        {
            // Shared database cache filled by the scratch-pad reads and used by checkChange for
            // comparison.
            MAGNEWDatabase db = (MAGNEWDatabase)comStack_.db;

            // テキストボックス編集
            string tagNo1 = "";
            string tagNo2 = "";
            // Only the second half of each memo is trimmed at the end, and the first half (pad 1
            // or 3) is kept as read, so spaces inside a memo survive. For example, pad 1 "AB
            // " plus pad 2 "CD      " gives "AB      CD".
            string scratch = db.getScratch2().TrimEnd();
            string scratch2 = db.getScratch4().TrimEnd();
            // localnの場合はスペースを取り除かない
            if (scratch.Trim().Length == 0)
            {
                scratch = scratch.Trim();
            }
            if (scratch2.Trim().Length == 0)
            {
                scratch2 = scratch2.Trim();
            }
            // With a blank second half, pad 1 "ABC     " gives "ABC     ", and the final TrimEnd
            // below shows "ABC".
            tagNo1 = db.getScratch1() + scratch;
            tagNo2 = db.getScratch3() + scratch2;

            // 取得した値を画面に表示
            textBox[4].Value = tagNo1.Replace("\0", "").TrimEnd();
            textBox[5].Value = tagNo2.Replace("\0", "").TrimEnd();

            // Runs on every display, so the initial load, Refresh and a successful Send each log
            // the memo values.
            WriteLog();
        }

        /// <summary>
        /// メモデータ変更検出
        /// <p>
        /// 現画面表示はキャッシュ内容と一致しているかを判定処理
        ///</p> 
        /// @return 判定結果 true：変更あり false：変更なし
        /// </summary>
        private bool checkChange()
        {
            // Rebuilds the two strings exactly as DataSet does, so an untouched screen compares
            // equal. If the two compositions drift apart, every exit would raise the discard
            // prompt.
            bool isSuccess = true;

            MAGNEWDatabase db = (MAGNEWDatabase)comStack_.db;

            string tagNo1 = "";
            string tagNo2 = "";
            string scratch = db.getScratch2().TrimEnd();
            string scratch2 = db.getScratch4().TrimEnd();
            // localnの場合はスペースを取り除かない
            if (scratch.Trim().Length == 0)
            {
                scratch = scratch.Trim();
            }
            if (scratch2.Trim().Length == 0)
            {
                scratch2 = scratch2.Trim();
            }

            tagNo1 = db.getScratch1() + scratch;
            tagNo2 = db.getScratch3() + scratch2;

            //ヌルキャラクターを削除、右のスペースをトリムする
            tagNo1 = tagNo1.Replace("\0", "").TrimEnd();
            tagNo2 = tagNo2.Replace("\0", "").TrimEnd();

            // Equals is case-sensitive, so typing lowercase, or any other difference in either
            // box, counts as a change. Only when both boxes match does the result become false.
            if ((tagNo1 == null || tagNo1.Equals(textBox[4].Value)) &&
                (tagNo2 == null || tagNo2.Equals(textBox[5].Value)))
            {
                isSuccess = false;
            }

            return isSuccess;
        }

        /// <summary>
        /// メモ情報書き込み
        /// <p>
        /// Scratchpadに画面に入力された値を書き込む処理
        ///</p> 
        /// </summary>
        private void writeMemo()
        {
            ulong status;
            bool isSuccess = false;
            // Text is uppercased before sending. The box keeps what was typed until DataSet
            // redisplays it after a successful write.
            string tagNo1 = textBox[4].Value.ToUpper();
            string tagNo2 = textBox[5].Value.ToUpper();

            //確認ダイアログ表示
            if (System.Windows.Forms.DialogResult.Yes
               == CommonCommand.QuestionMessage(rm.GetString("10078"), "",
                    System.Windows.Forms.MessageBoxDefaultButton.Button2))
            {
                //ログ出力
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                // コマンド送信処理
                comStack_.showProgress(4);

                //ScratchPadはバイナリコードで扱うために、16バイト長になるように半角スペースで補う。
                tagNo1 = tagNo1.PadRight(0x10);
                // Padding to 16 makes both Substring calls valid for shorter text. "ABC" becomes
                // "ABC" plus 13 spaces, so pad 1 gets "ABC     " and pad 2 gets eight spaces.
                tagNo2 = tagNo2.PadRight(0x10);

                // Writes go in pad order and stop at the first failure, so pads written before the
                // failure are not sent again, and the screen is not redisplayed.
                if (comStack_.write_scr_pad1(1,
                                             tagNo1.Substring(0,8),
                                             out status) &&
                    comStack_.write_scr_pad2(1,
                                             tagNo1.Substring(8,8),
                                             out status) &&
                    comStack_.write_scr_pad3(1,
                                             tagNo2.Substring(0,8),
                                             out status) &&
                    comStack_.write_scr_pad4(1,
                                             tagNo2.Substring(8,8),
                                             out status))
                {
                    isSuccess = true;
                }
                // The progress dialog is closed whether the writes succeeded or not.
                comStack_.closeProgress();

                // 書き込み処理成功で表示を更新、失敗時は何もしない。
                if (isSuccess)
                {
                    // 更新後のメモ情報を設定・表示
                    DataSet();
                }
            }
            else
            {
                //ログ出力
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// ログ記録処理
        /// <p>
        ///  処理を行った際に行われたパラメータの動きをログに残す処理情報(メモの通信キャッシュ)
        ///</p> 
        /// </summary>
        private void WriteLog()
        {
            // Logs both boxes as displayed, each preceded by its column caption, in the form
            // "caption1 value1, caption2 value2".
            string msg = rm.GetString("20153") + " " +
                        textBox[4].Value + ", ";
            msg += rm.GetString("20154") + " " +
                        textBox[5].Value;
            log.write_log(Title, msg);
        }

        /// <summary>
        /// 遷移前の整合性チェック メッセージ表示処理
        /// 
        /// <p>
        /// 各種設定・表示画面の遷移前にメッセージを表示する処理
        ///</p> 
        /// @param msgNo メッセージNo
        /// @return 1：遷移しない、0：遷移する
        /// </summary>
        private int preCheck(int msgNo)
        {
            // Returns 0 (go ahead) when the boxes match the cache or the user agrees to discard.
            // Returns 1 (stay) only when a change exists and the user declines.
            int no = 0;

                //変更を検出しなかったら、メッセージcheckMsgは表示しない。
            if (checkChange())
            {
                no = this.CheckMsg(msgNo);
            }
            return no;
        }

        /// <summary>
        /// 遷移前の整合性チェック メッセージ表示処理
        /// <p>
        /// 各種設定・表示画面の遷移前にメッセージを表示する処理
        ///</p> 
        /// @param msgNo メッセージNo
        /// @return 1：遷移しない、0：遷移する
        /// </summary>
        private int CheckMsg(int msgNo)
        {
            int no = 0;
            string sts = "";

            // msgNo 0 is used for leaving the form and 1 for Refresh. Any other value leaves sts
            // empty, so the question would be blank.
            switch (msgNo)
            {
            // 値が変更されています。変更を破棄しますか？
            case 0:
                sts = rm.GetString("10165");
                break;

            // 通信の設定が変更されています。変更を破棄しますか？
            case 1:
                sts = rm.GetString("10341");
                break;
            }

            //確認ダイアログ表示
            if (System.Windows.Forms.DialogResult.Yes
                == CommonCommand.QuestionMessage(sts, "",
                System.Windows.Forms.MessageBoxDefaultButton.Button2))
            {
                //ログ出力
                log.write_log(this.title_, sts + ", " + rm.GetString("10079"));
            }
            else
            {
                no = 1;
                //ログ出力
                log.write_log(this.title_, sts + ", " + rm.GetString("10080"));
            }
            return no;
        }

        /// <summary>
        /// 整合性チェック処理
        /// <p>
        ///  入力された値として，バイト数がデータ長さを超えていないか，
        ///  入力データ中に規定外の文字が含まれていないかをチェック
        ///</p> 
        /// @return 判定結果 true：問題なし false：問題あり
        /// </summary>
        private bool checkInput()
        {
            bool isSuccess = false;
            string wMsg = "";
            // Leading and trailing spaces are removed before the byte and character checks below.
            string tagNo1 = textBox[4].Value.ToUpper().Trim();  //入力には前後スペースを許さない。
            string tagNo2 = textBox[5].Value.ToUpper().Trim();  //入力には前後スペースを許さない。
            int val1 = 0;
            int val2 = 0;

            // A byte count in the StringUtil encoding larger than the character count means a
            // multi-byte character is present; it gets the same message as an invalid character.
            // Otherwise more than 16 bytes is rejected as too long; for example, 17 letters give
            // 17 bytes.
            val1 = StringUtil.encode().GetByteCount(tagNo1);
            if (val1 > tagNo1.Length)
            {
                wMsg = rm.GetString("10257") + "(" + rm.GetString("20153") + ")";
            }
            else if (val1 > 16)
            {
                wMsg = rm.GetString("10256") + "(" + rm.GetString("20153") + ")";
            }
            else if (!Check.checkHankakuEisu(tagNo1, out wMsg))
            {
                wMsg = rm.GetString("10257") + "(" + rm.GetString("20153") + ")";
            }
            else
            {
                // The second box is checked only after the first passes, so at most one error is
                // shown, for the first bad box.
                val2 = StringUtil.encode().GetByteCount(tagNo2);
                if (val2 > tagNo2.Length)
                {
                    wMsg = rm.GetString("10257") + "(" + rm.GetString("20154") + ")";
                }
                else if (val2 > 16)
                {
                    wMsg = rm.GetString("10256") + "(" + rm.GetString("20154") + ")";
                }
                else if (!Check.checkHankakuEisu(tagNo2, out wMsg))
                {
                    wMsg = rm.GetString("10257") + "(" + rm.GetString("20154") + ")";
                }
                else
                {
                    isSuccess = true;
                }
            }

            if (!isSuccess)
            {
                // 出来上がったメッセージを画面表示＆ログファイル記載
                CommonCommand.ErrorMessage(wMsg, "");
                log.write_log(base.Title, wMsg + ", " + rm.GetString("10232"));
            }

            return isSuccess;
        }

        /// <summary>
        /// 中カラムのコンボボックスが変更された際の処理
        /// </summary>
        /// <param name="index">コンボボックスのインデックス</param>
        /// <returns>遷移先を識別するコード</returns>
        ///  From base class
        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// Homeボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        /// From base class
        public override int btnHome_Click(int index)
        {
            // A return of 1 from preCheck keeps the user on this form. Setting, Summary and View
            // below follow the same rule.
            return this.preCheck(0);
        }

        /// <summary>
        /// Settingボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        /// From base class
        public override int btnSetting_Click(int index)
        {
            // Same change check and prompt as Home.
            return this.preCheck(0);
        }

        /// <summary>
        /// Summaryボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        /// From base class
        public override int btnSummary_Click(int index)
        {
            return this.preCheck(0);
        }

        /// <summary>
        /// Viewボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        /// From base class
        public override int btnView_Click(int index)
        {
            return this.preCheck(0);
        }
    }
}
