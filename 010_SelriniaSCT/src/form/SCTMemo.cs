/*
 * Shows and edits two identification memos, SERIAL-A and SERIAL-B, each kept as two 8-character
 * scratch pads (pads 1 and 2 for A, pads 3 and 4 for B). collectdata fetches only the pads the
 * database has not yet flagged as read, and DataSet joins them into text boxes 4 and 5. The Read
 * button calls collectdata1, which re-reads all four pads regardless of the flags. Execute runs
 * checkInput; writeMemo then confirms, upper-cases, pads and splits both texts and writes the four
 * pads before redisplaying them. Back, Read and the menu buttons go through preCheck, which
 * compares the boxes with the stored pads and asks before discarding edits.
 */
using System;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

using log = Selrinia.Comm.SFCabst.LogOut;

namespace Selrinia.SCT.form
{
    /// <summary>
    /// 個体識別メモダイアログを管理するクラス
    /// </summary>
    public class SCTMemo : CorrectForm
    {
        // リソースマネージャ
        private ResourceManager rm = null;

        // ログ
        private log log = null;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SCTMemo()
        {
            // リソースマネージャの取得
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // ログ
            log = log.GetInstance();
        }


        /// <summary>
        /// ダイアログ表示。
        /// </summary>
        /// <returns>true:一つ前のメニューに戻る</returns>
        public override bool show()
        {
            // Returning false means showing this dialog never by itself returns to the previous
            // menu.
            return false;
        }


        /// <summary>
        /// メニュー処理
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns>0:戻らないのでそのまま描画、1:前のメニューに戻る、2:終了、3:戻らないが描画更新</returns>
        public override int btnMenu_Click(int index)
        {
            // 未使用
            return 0;
        }

        /// <summary>
        /// コマンドボタンのクリック処理。
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns>0:戻らないのでそのまま描画、1:前のメニューに戻る、2:終了、3:戻らないが描画更新</returns>
        public override int btnCommand_Click(int index)
        {
            // The handled indices are 1 to 4; any other index falls through with ret 0.
            int ret = 0;
            switch (index)
            {
                // [戻る]ボタン
                case 1:
                    if (preCheck(0) == 0)
                    {
                        // The screen moves to the previous menu and returns 1 only after preCheck
                        // allows leaving.
                        prevMenu();
                        ret = 1;
                    }
                    break;
                // [読込]ボタン
                case 2:
                    // Reading overwrites the boxes, so pending edits are confirmed first, using
                    // the read message.
                    if (preCheck(1) == 0)
                    {
                        collectdata1();
                    }
                    break;
                // [実行]ボタン
                case 3:
                    // Nothing is written unless both fields pass checkInput; on failure checkInput
                    // has already shown and logged the error.
                    if (checkInput())
                    {
                        writeMemo();
                    }
                    break;
                // [不揮発]ボタン
                case 4:
                    nonVol();
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// コンボ選択変更処理
        /// </summary>
        /// <returns>0:戻らないのでそのまま描画</returns>
        public override int selectChange()
        {
            // コンボボックス未使用
            return 0;
        }


        /// <summary>
        /// データ収集
        /// </summary>
        public override bool collectdata()
        {
            bool ret = false;
            ulong er_sub_code;

            SCTDatabase db = (SCTDatabase)comStack_.db;

            // 読込み済みならばreadしない
            if (db.scratch1_readflg && db.scratch2_readflg &&
                db.scratch3_readflg && db.scratch4_readflg)
            {
                // When all four read flags are set, no communication takes place and the cached
                // pads are displayed.
                ret = true;
            }
            else
            {
                bool ok = true;

                // The progress bar always counts four steps. A pad skipped because it was already
                // read still advances the bar through setProgressValue.
                comStack_.showProgress(4);

                if (db.scratch1_readflg == false)
                {
                    ok = comStack_.read_scr_pad1(true, 1, out er_sub_code);
                }
                else
                {
                    comStack_.setProgressValue();
                }

                // Each later pad is handled only while every earlier read has succeeded, so the
                // first failure stops the sequence.
                if (ok)
                {
                    if (db.scratch2_readflg == false)
                    {
                        ok = comStack_.read_scr_pad2(true, 1, out er_sub_code);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                if (ok)
                {
                    if (db.scratch3_readflg == false)
                    {
                        ok = comStack_.read_scr_pad3(true, 1, out er_sub_code);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                if (ok)
                {
                    if (db.scratch4_readflg == false)
                    {
                        ok = comStack_.read_scr_pad4(true, 1, out er_sub_code);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                ret = ok;

                comStack_.closeProgress();
            }


            if (ret)
            {
                DataSet();
            }
            else
            {
                // A failed read leaves this screen for the previous menu instead of showing
                // partial data.
                prevMenu();
            }

            return ret;
        }


        /// <summary>
        /// Reads all four pads unconditionally, ignoring the read flags. The &amp;&amp; chain stops
        /// at the first failed read. On failure the boxes keep their contents and the screen stays
        /// open, unlike in collectdata.
        /// </summary>
        private bool collectdata1()
        {
            bool ret = false;
            ulong er_sub_code;

            comStack_.showProgress(4);

            if (comStack_.read_scr_pad1(true, 1, out er_sub_code) &&
                comStack_.read_scr_pad2(true, 1, out er_sub_code) &&
                comStack_.read_scr_pad3(true, 1, out er_sub_code) &&
                comStack_.read_scr_pad4(true, 1, out er_sub_code))
            {
                ret = true;
            }
            comStack_.closeProgress();


            if (ret)
            {
                DataSet();
            }

            return ret;
        }


        /// <summary>
        /// 画面を表示するために必要な情報を構築し、表示フォームのコントロールを作成する
        /// </summary>
        /// <returns>false:描画なし</returns>
        // throws ResourceException  (リソースバンドルが見つからない場合)
        public override bool designDisplay()
        {
            // タイトルの取得
            title_ = rm.GetString("10062");

            // Label 10 and textBox 4 belong to SERIAL-A, and label 12 and textBox 5 belong to
            // SERIAL-B. DataSet, checkChange, writeMemo, WriteLog and checkInput all address the
            // boxes by these indices.
            label[10] =
                // SERIAL -A
                new ColControl(rm.GetString("20153"), "", 0, true, 0, (string[])null);
            textBox[4] =
                new ColControl("", "", 2, true, 0, (string[])null);
            label[12] =
                // SERIAL -B
                new ColControl(rm.GetString("20154"), "", 0, true, 0, (string[])null);
            textBox[5] =
                new ColControl("", "", 2, true, 0, (string[])null);

            label[23] =
                // Read
                new ColControl(rm.GetString("10294"), "", 0, true, 0, (string[])null);
            label[24] =
                // Write
                new ColControl(rm.GetString("10295"), "", 0, true, 0, (string[])null);

            commandButton[0] =
                new ColControl(rm.GetString("10038"), "", 1, true, 0, (string[])null);
            commandButton[1] =
                new ColControl(rm.GetString("10039"), "", 1, true, 0, (string[])null);
            commandButton[2] =
                new ColControl(rm.GetString("10040"), "", 1, true, 0, (string[])null);
            commandButton[3] =
                new ColControl(rm.GetString("10041"), "", 1, true, 0, (string[])null);


            return false;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {

            // ファイルのパス取得
            string strPath = getFilePath(SCTConstant.DEVICE_SCT);

            // マニュアル表示
            manualShow(strPath, SCTConstant.MANUAL_MEMO);
        }


        /// <summary>
        /// データを表示する
        /// </summary>
        private void DataSet()
        {
            SCTDatabase db = (SCTDatabase)comStack_.db;

            string memo1 = "";
            string msg = "";
            string sS2 = db.getScratch2().TrimEnd();
            string sS4 = db.getScratch4().TrimEnd();

            if (sS2.Trim().Length == 0)
            {
                sS2 = sS2.Trim();
            }

            if (sS4.Trim().Length == 0)
            {
                sS4 = sS4.Trim();
            }


            // Each memo is the first pad followed by the second pad, with the second pad's
            // trailing whitespace removed before joining. Example: pads "ABCDEFGH" and "IJ"
            // followed by six spaces display as "ABCDEFGHIJ".
            memo1 = db.getScratch1() + sS2;
            msg = db.getScratch3() + sS4;

            textBox[4].Value = memo1.TrimEnd();
            textBox[5].Value = msg.TrimEnd();

            // Logging here means every display after a read or a write leaves a record of both
            // values.
            WriteLog();
        }

        /// <summary>
        /// 変更データの有無をチェックする
        /// </summary>
        /// <returns>true:データ変更あり</returns>
        private bool checkChange()
        {
            bool ret = true;

            SCTDatabase db = (SCTDatabase)comStack_.db;

            string memo1 = "";
            string msg = "";
            string sS2 = db.getScratch2().TrimEnd();
            string sS4 = db.getScratch4().TrimEnd();

            if (sS2.Trim().Length == 0)
            {
                sS2 = sS2.Trim();
            }

            if (sS4.Trim().Length == 0)
            {
                sS4 = sS4.Trim();
            }


            memo1 = db.getScratch1() + sS2;
            msg = db.getScratch3() + sS4;

            // Unlike DataSet, this strips NUL characters before comparing, so NUL padding in the
            // stored pads is not counted as an edit.
            memo1 = memo1.Replace("\0", "").TrimEnd();
            msg = msg.Replace("\0", "").TrimEnd();

            // The result is false only when both boxes match their stored text exactly, including
            // case.
            if (memo1 == null || memo1.Equals(textBox[4].Value))
            {
                if (msg == null || msg.Equals(textBox[5].Value))
                {
                    ret = false;
                }
            }

            return ret;
        }


        /// <summary>
        /// 個体識別メモ書込み
        /// </summary>
        private void writeMemo()
        {
            ulong er_sub_code;
            bool bret = false;

            // Both texts are upper-cased before writing, so lowercase input is stored as capitals.
            string s1 = textBox[4].Value.ToUpper();
            string s2 = textBox[5].Value.ToUpper();


            // The confirmation defaults to No; declining logs the refusal and writes nothing.
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // ログを出力する
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
				
                comStack_.showProgress(4);

                // [SERIAL-A]文字を16桁拡張
                s1 = s1.PadRight(16);
                // PadRight(16) adds spaces but never truncates, so only the first 16 characters
                // reach the pads. Example: "AB12" becomes "AB12" plus 12 spaces; pad 1 gets "AB12"
                // plus four spaces, and pad 2 gets eight spaces.
                s2 = s2.PadRight(16);

                // 文字列は不足分を半角空白で調整
                if (comStack_.write_scr_pad1(1, s1.Substring(0, 8), out er_sub_code)
                    && comStack_.write_scr_pad2(1, s1.Substring(8, 8), out er_sub_code)
                    && comStack_.write_scr_pad3(1, s2.Substring(0, 8), out er_sub_code)
                    && comStack_.write_scr_pad4(1, s2.Substring(8, 8), out er_sub_code))
                {
                    // This is set only when all four writes succeed. The chain stops at the first
                    // failure, so later pads keep their previous contents.
                    bret = true;
                }

                comStack_.closeProgress();


                if (bret)
                {
                    // After a successful write, the boxes are redisplayed from the database and
                    // logged; after a failure they keep the typed text.
                    DataSet();
                }
            }
            else
            {
                // ログを出力する
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }


        /// <summary>
        /// ログを出力する
        /// </summary>
        private void WriteLog()
        {
            // Each log line gives the field label and box value for SERIAL-A, then for SERIAL-B.
            string msg = rm.GetString("20153") + " " + textBox[4].Value + ", ";
            msg += rm.GetString("20154") + " " + textBox[5].Value;

            log.write_log(Title, msg);
        }


        /// <summary>
        /// 前チェック
        /// </summary>
        /// <param name="msgNo">メッセージ配列番号</param>
        /// <returns>0:OK, 1:BACK</returns>
        private int preCheck(int msgNo)
        {
            int ret = 0;

            // 変更データの有無をチェックする
            if (checkChange())
            {
                // The dialog appears only when checkChange reports a difference; with no edits, 0
                // is returned immediately.
                return CheckMsg(msgNo);
            }

            return ret;
        }


        private int CheckMsg(int msgNo)
        {
            int ret = 0;

            string strMsg = "";
            // Only numbers 0 and 1 have texts; any other number shows the dialog with an empty
            // message.
            switch (msgNo)
            {
                // 初期化処理
                case 0:
                    strMsg = rm.GetString("10165");
                    break;

                // 読込み
                case 1:
                    strMsg = rm.GetString("10341");
                    break;

                default:
                    break;
            }

            // No is the default button: Yes returns 0, and any other answer returns 1.
            if (CommonCommand.QuestionMessage(strMsg,
                "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // ログを出力する
                log.write_log(title_, strMsg + ", " + rm.GetString("10079"));
            }
            else
            {
                ret = 1;
                log.write_log(title_, strMsg + ", " + rm.GetString("10080"));
            }

            return ret;
        }


        /// <summary>
        /// 入力チェックを行う
        /// </summary>
        /// <returns></returns>
        private bool checkInput()
        {
            bool ret = false;
            string message = "";
            int ilen;

            // SERIAL-A
            string sA = textBox[4].Value.ToUpper().Trim();
            // SERIAL-B
            string sS = textBox[5].Value.ToUpper().Trim();


            // 文字数
            ilen = StringUtil.encode().GetByteCount(sA);
            // A byte count larger than the character count means at least one character takes more
            // than one byte in the StringUtil.encode() encoding. That case is rejected with the
            // same message as an invalid character.
            if (ilen > sA.Length)
            {
                message = rm.GetString("10257") + "(" + rm.GetString("20153") + ")";
            }
            else if (ilen > 0x10)
            {
                // More than 16 bytes after trimming is rejected as too long. Sixteen is the space
                // available in the two 8-character pads for each field.
                message = rm.GetString("10256") + "(" + rm.GetString("20153") + ")";
            }
            else
            {
                // SERIAL-A
                if (!Check.checkHankakuEisu(sA, out message))
                {
                    // The text returned by checkHankakuEisu is replaced, so the user always sees
                    // this message followed by the field name.
                    message = rm.GetString("10257") + "(" + rm.GetString("20153") + ")";
                }
                else
                {
                    // 文字数
                    ilen = StringUtil.encode().GetByteCount(sS);
                    // SERIAL-B is checked only after SERIAL-A passes, so only the first error
                    // found is reported.
                    if (ilen > sS.Length)
                    {
                        message = rm.GetString("10257") + "(" + rm.GetString("20154") + ")";
                    }
                    else if (ilen > 0x10)
                    {
                        message = rm.GetString("10256") + "(" + rm.GetString("20154") + ")";
                    }
                    else
                    {
                        // SERIAL-B
                        if (!Check.checkHankakuEisu(sS, out message))
                        {
                            message = rm.GetString("10257") + "(" + rm.GetString("20154") + ")";
                        }
                        else
                        {
                            ret = true;
                        }
                    }
                }
            }


            // Each failure produces exactly one error dialog and one log line with the same text.
            if (!ret)
            {
                // 警告メッセージダイアログ
                CommonCommand.ErrorMessage(message, "");
                log.write_log(Title, message + ", " + rm.GetString("10232"));
            }

            return ret;
        }


        /// <summary>
        /// コンボ選択変更処理
        /// </summary>
        /// <returns></returns>
        public override int selectChange(int index)
        {
            // コンボボックス未使用
            return 0;
        }

        /// <summary>
        /// 「Home」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            // Home, Setting, Summary and View all return preCheck(0): 0 lets navigation proceed,
            // and 1 keeps the user on this screen.
            return preCheck(0);
        }

        /// <summary>
        /// 「Setting」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 「Summary」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 「View」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }
    }
}
