/*
 * Shows and edits two tags that the device keeps across four 8-character scratch pads: pads 1 and
 * 2 form the first tag and pads 3 and 4 form the second. collectdata reads only the pads whose
 * read flags in SLXDatabase are still false, while the read button rereads all four; both fill the
 * two text boxes through DataSet. The write button runs checkInput, asks for confirmation, then
 * splits each uppercased tag across its two pads. Going back, rereading and the navigation buttons
 * pass through preCheck, which compares the boxes with the database values and asks before
 * dropping edits.
 */
using System;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SLX.form
{
    public class SLXMemo : CorrectForm
    {
        /// <summary>
        /// Taken in the constructor from the application attribute APPLICATION_DEVICE_RESMNG, which
        /// SLXMonitor.designDisplay fills with its resource manager, so this form relies on that
        /// having been stored before it is built.
        /// </summary>
        private System.Resources.ResourceManager rm;
        private Selrinia.Comm.SFCabst.LogOut log = null;


        public SLXMemo() : base()
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
        }

        override public bool show()
        {
            return false;
        }
        
        override public int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Returns 1 only when back navigation happened, otherwise 0. Going back and rereading both
        /// need preCheck to return 0, so edited boxes are dropped only after a Yes; writing needs
        /// checkInput to pass first.
        /// </summary>
        override public int btnCommand_Click(int index)
        {
            int ret = 0;
            switch (index)
            {
                case 1: // 戻る
                    if (preCheck(0) == 0)
                    {
                        prevMenu();
                        ret = 1;
                    }
                    break;
                case 2: // 読込ボタン押下時
                    if (preCheck(1) == 0)
                    {
                        collectdata1();
                    }
                    break;
                case 3: // メモ書き込み
                    // 入力チェック
                    if (checkInput())
                    {
                        writeMemo();
                    }
                    break;
                default:
                    break;

            }
            return ret;
        }

        override public int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// Pads already flagged as read are not read again, but the progress bar is still advanced
        /// for them so the four-step bar reaches its end. Each later read runs only while read_flg
        /// is still true, so the first failure skips the rest. A failure returns to the previous
        /// menu instead of filling the boxes.
        /// </summary>
        override public bool collectdata()
        {
            bool collect_flg=false;
            ulong val;

            SLXDatabase db1 = ((SLXDatabase)comStack_.db);
            if (db1.scratch1_readflg && db1.scratch2_readflg && db1.scratch3_readflg && db1.scratch4_readflg)
            {
                collect_flg = true;

            }
            else
            {
                comStack_.showProgress(4);

                bool read_flg = true;
                if (!db1.scratch1_readflg) { read_flg = comStack_.read_scr_pad1(true, 1, out val); }
                else { comStack_.setProgressValue(); }
                if (read_flg)
                {
                    if (!db1.scratch2_readflg) { read_flg = comStack_.read_scr_pad2(true, 1, out val); }
                    else { comStack_.setProgressValue(); }
                }
                if (read_flg)
                {
                    if (!db1.scratch3_readflg) { read_flg = comStack_.read_scr_pad3(true, 1, out val); }
                    else { comStack_.setProgressValue(); }
                }
                if (read_flg)
                {
                    if (!db1.scratch4_readflg) { read_flg = comStack_.read_scr_pad4(true, 1, out val); }
                    else { comStack_.setProgressValue(); }
                }
                collect_flg = read_flg;


                comStack_.closeProgress();
              
            }
            if (collect_flg)
            {
                DataSet();
            }
            else
            {
                prevMenu();
            }
           return collect_flg;
        }
        /// <summary>
        /// Rereads all four pads whatever their read flags say, stopping at the first failure.
        /// Unlike collectdata, a failure keeps the screen open and leaves the boxes as they were.
        /// </summary>
        private bool collectdata1()
        {
            bool collect_flg = false;

            comStack_.showProgress(4);
            ulong val;
            if (comStack_.read_scr_pad1(true, 1, out val))
            {
                if (comStack_.read_scr_pad2(true, 1, out val))
                {
                    if (comStack_.read_scr_pad3(true, 1, out val))
                    {
                        if (comStack_.read_scr_pad4(true, 1, out val))
                        {
                            collect_flg = true;
                        }
                    }
                }
            }
            comStack_.closeProgress();

            if (collect_flg)
            {
                DataSet();
            }
            return collect_flg;
        }

        override public bool designDisplay()
        {

            //画面タイトル
            title_ = rm.GetString("10062");// "メモ";

            //ラベル
           label[10] = new ColControl(rm.GetString("10011"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
            // textBox[4] and textBox[5] hold the two tags; DataSet, checkChange, checkInput,
            // writeMemo and WriteLog all address them by these indexes, so moving them means
            // changing every one of those methods.
            textBox[4] = new ColControl("", "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
            label[12] = new ColControl(rm.GetString("10012"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
            textBox[5] = new ColControl("", "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);

            label[23] = new ColControl(rm.GetString("10294"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
            label[24] = new ColControl(rm.GetString("10295"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);

            // 読込ボタン
            commandButton[0] = new ColControl(rm.GetString("10038"), "", (int)SLXConstant.ALIGNMENT.CENTER, true, 0, null);
            // 戻るボタン
            commandButton[1] = new ColControl(rm.GetString("10039"), "", (int)SLXConstant.ALIGNMENT.CENTER, true, 0, null);
            // 書込ボタン
            commandButton[2] = new ColControl(rm.GetString("10040"), "", (int)SLXConstant.ALIGNMENT.CENTER, true, 0, null);

            return false;
        }


        override public void dispManual()
        {
            String manualURL = getFilePath(Selrinia.Comm.SFCabst.Constant.DEVICE_SLX);
            manualShow(manualURL, Selrinia.Comm.SFCabst.Constant.MANUAL_MEMO);
        }

        #region privateメソッド

        /// <summary>
        /// データをセットします
        /// </summary>
        private void DataSet()
        {
            // Each tag is its first pad's text followed by the second pad's text without trailing
            // spaces, then trimmed again at the end. For example, pad 1 "ABC12345" and pad 2 "XY
            // " give "ABC12345XY". The shown values are logged afterwards.
            SLXDatabase db = (SLXDatabase)comStack_.db;
            String tag_1 = "";
            String tag_2 = "";

            String memo1 = db.getScratch2().TrimEnd();
            String memo2 = db.getScratch4().TrimEnd();

            if (memo1.Trim().Length == 0)
            {
                memo1 = memo1.Trim();
            }
            if (memo2.Trim().Length == 0)
            {
                memo2 = memo2.Trim();
            }

            tag_1 = db.getScratch1() + memo1;
            tag_2 = db.getScratch3() + memo2;

            textBox[4].Value = tag_1.TrimEnd();
            textBox[5].Value = tag_2.TrimEnd();

            WriteLog();
        }

        // TAG変更チェック
        private bool checkChange()
        {
            // Rebuilds the tags the same way as DataSet and also strips NUL characters before
            // comparing. The result is true when either box differs from the device values. The
            // comparison is exact, so lowercase text counts as a change even though writeMemo
            // would store it uppercased.
            bool change_flg = true;
            SLXDatabase db = (SLXDatabase)comStack_.db;

            string s1 = "";
            string s2 = "";

            String memo1 = db.getScratch2().TrimEnd();
            String memo2 = db.getScratch4().TrimEnd();

            if (memo1.Trim().Length == 0)
            {
                memo1 = memo1.Trim();
            }
            if (memo2.Trim().Length == 0)
            {
                memo2 = memo2.Trim();
            }

            s1 = db.getScratch1() + memo1;
            s2 = db.getScratch3() + memo2;

            s1 = s1.Replace("\0", "").TrimEnd();
            s2 = s2.Replace("\0", "").TrimEnd();


            if (s1 == null || s1.Equals(textBox[4].Value))
            {
                if (s2 == null || s2.Equals(textBox[5].Value))
                {
                    change_flg = false;
                }
            }


            return change_flg;
        }


        // メモの値を書き込みます
        private void writeMemo()
        {
            // Nothing is sent unless the confirmation is answered Yes, and both answers are
            // logged. Each tag is padded to 16 characters and cut into two 8-character halves: for
            // example, "PT01" becomes "PT01    " for pad 1 and eight spaces for pad 2, so a short
            // tag also overwrites its second pad with spaces. Writes stop at the first failure,
            // and only a full success redisplays the values through DataSet.
            ulong val;
            bool wflg = false;
            string tag1 = textBox[4].Value.ToUpper(); 
            string tag2 = textBox[5].Value.ToUpper();
            // 確認メッセージ表示
            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm.GetString("10078"), "",
                System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                comStack_.showProgress(4);

                //Pad_Name書き込み
                tag1 = tag1.PadRight(16);
                tag2 = tag2.PadRight(16);

                if (comStack_.write_scr_pad1(1, tag1.Substring(0, 8), out val))
                {
                    if (comStack_.write_scr_pad2(1, tag1.Substring(8, 8), out val))
                    {
                        if (comStack_.write_scr_pad3(1, tag2.Substring(0, 8), out val))
                        {
                            if (comStack_.write_scr_pad4(1, tag2.Substring(8, 8), out val))
                            {
                                wflg = true;
                            }
                        }
                    }
                }

                comStack_.closeProgress();

                if (wflg)
                {
                    DataSet();
                }
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }

        // ログを取る
        private void WriteLog()
        {
            // Writes one log line pairing each tag's label with its box text.
            string s = rm.GetString("10011") + " " + textBox[4].Value + ", ";
            s += rm.GetString("10012") + " " + textBox[5].Value;
            log.write_log(Title, s);
        }

        /// <summary>
        /// 他の画面に遷移する前のチェック
        /// </summary>
        private int preCheck(int msgNo)
        {
            // Returns 0 when the caller may go on, either because nothing changed or because the
            // user confirmed. Returns 1 from CheckMsg when the user declined, and the caller must
            // then stay on the screen.
            int ret = 0;
            if (checkChange())
            {
                return CheckMsg(msgNo);
            }

            return ret;
        }

        // メッセージ表示
        private int CheckMsg(int msgNo)
        {
            // msgNo 0 picks the leave-screen question and 1 the reread question; any other value
            // shows an empty question. The second button is the default. Yes returns 0 and
            // anything else returns 1, and each choice is logged.
            int ret = 0;
            String s;

            switch (msgNo)
            {
                case 0:
                    s = rm.GetString("10165");
                    break;
                case 1:
                    s = rm.GetString("10341");
                    break;
                default:
                    s = "";
                    break;
            }


            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(s, "",
                System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log.write_log(title_, s + ", " + rm.GetString("10079"));
            }
            else
            {
                ret = 1;
                log.write_log(title_, s + ", " + rm.GetString("10080"));
            }
            return ret;
        }


        // 入力チェック
        private bool checkInput()
        {
            bool retVal = false;
            string s = "";

            // Both values are trimmed and uppercased only for checking. The first tag is checked
            // fully before the second, so only the first error found is shown and logged. A byte
            // count above the character count means some character takes more than one byte in the
            // StringUtil encoding, and it gets the same message as a failed checkHankakuEisu. More
            // than 16 bytes, for example 17 ASCII characters, gets the length message instead.
            string work1 = textBox[4].Value.ToUpper().Trim();
            string work2 = textBox[5].Value.ToUpper().Trim();

            int count1 = 0;
            int count2 = 0;

            // Tag1, Tag2
            count1 = Selrinia.Comm.SFCabst.StringUtil.encode().GetByteCount(work1);
            if (count1 > work1.Length)
            {
                s = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
            }
            else if (count1 > 16)
            {
                s = rm.GetString("10256") + "(" + rm.GetString("10011") + ")";
            }
             else
            {
                string str = work1;
                string errs = null;
                if (Selrinia.Comm.SFCabst.Check.checkHankakuEisu(str, out errs) == false)
                {
                    s = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
                }
                else
                {
                    // Tag2チェック
                    count2 = Selrinia.Comm.SFCabst.StringUtil.encode().GetByteCount(work2);
                    if (count2 > work2.Length)
                    {
                        s = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
                    }
                    else if (count2 > 16)
                    {
                        s = rm.GetString("10256") + "(" + rm.GetString("10012") + ")";
                    }
                    else
                    {
                        string str2 = work2;
                        errs = null;
                        if (Selrinia.Comm.SFCabst.Check.checkHankakuEisu(str2, out errs) == false)
                        {
                            s = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
                        }
                        else
                        {
                            retVal = true;
                        }
                    }
                }
            }

            if (retVal == false)
            {
                Selrinia.Comm.SFCabst.CommonCommand.ErrorMessage(s, "");
                log.write_log(Title, s + ", " + rm.GetString("10232"));
            }

            return retVal;
        }


        #endregion

        #region オーバライドしていない処理
        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// The home, setting, summary and view buttons all return preCheck(0), so they are guarded
        /// the same way as the back button.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return this.preCheck(0);
        }

        public override int btnSetting_Click(int index)
        {
            return this.preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return this.preCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return this.preCheck(0);
        }


        #endregion
    }
}
