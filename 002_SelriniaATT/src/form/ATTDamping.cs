/*
 * Shows the damping byte held in db.conf_damp as one of ten pull-down entries and writes a new
 * choice back to the device. The low seven bits are matched against a table of multiples of three,
 * whose position is the pull-down index. On writing, the index becomes 3 × index again and the
 * stored top bit is kept. pullDownIndex holds the index found at build or last collection.
 * preCheck compares the selection with it, or with db.conf_damp after a write attempt, and asks
 * before navigation or collection discards an unsent change.
 */
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

using Selrinia.Comm.SFCabst.com;

namespace Selrinia.ATT.form
{
    /// <summary>
    /// 帳票名称：減衰処理画面
    /// 帳票ファイル名：ATTDamping.cs
    /// </summary>
    public class ATTDamping : CorrectForm
    {
        #region プリイベント処理
        private ResourceManager rm;
        private ATTDatabase db;
        private LogOut log;
        /// <summary>
        /// Pull-down position matching the stored damping byte, or -1 when the byte matches no
        /// table entry.
        /// </summary>
        private int pullDownIndex = 0;
        /// <summary>
        /// Position recomputed from db.conf_damp by checkChange1, used for change checks once
        /// writeFlg is set.
        /// </summary>
        private int pullDownIndex1 = 0;
        /// <summary>
        /// Set by the first write attempt; from then on change checks compare against the database
        /// value instead of pullDownIndex.
        /// </summary>
        private bool writeFlg = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ATTDamping()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        /// <summary>
        /// 画面情報の設定。
        /// </summary>
        /// <returns>true:正常  false:異常</returns>
        public override bool show()
        {

            return false;
        }
      



        /// <summary>
        /// データ収集を行う。
        /// </summary>
        public override bool collectdata()
        {
            // Reading is done by collectdata1 from btnCommand_Click index 2; this override only
            // reports success.
            return true;
        }
        private bool setdata()
        {
            db = (ATTDatabase)comStack_.db;
            // Example: conf_damp 0x89 masks to 0x09 = 9, which is entry 3 of the table below and
            // selects the list item "1.5".
            byte conf_damp = (byte)(db.conf_damp & 0x7F);         // 最上位ビットは除く
            byte[] pullDwnIndex = { 0,3,6,9,12,15,18,21,24,27};
            byte conf_damp1;
            byte MASK_CONFIGURATION_MODE = 0x7F;
         
            if (conf_damp > MASK_CONFIGURATION_MODE)
            {
                conf_damp1 = (byte)(MASK_CONFIGURATION_MODE & conf_damp);
            }
            else
            {
                conf_damp1 = conf_damp;
            }
            // The loop stops at the first match; reaching the last entry without one sets -1, so a
            // masked value of 5 gives -1.
            for (int i = 0; i < 10; i++)
            {
                byte dampValue = pullDwnIndex[i];
                if (conf_damp1 == dampValue)
                {
                    pullDownIndex = i;
                    break;
                }
                else
                {
                    if (i >= 9)
                    {
                        pullDownIndex = -1;
                    }
                }
            }
            return false;
        }
        private bool collectdata1()
        {
            bool ret = false;
            ATTDatabase db = (ATTDatabase)comStack_.db;
            int connMode = comStack_.Mode;

            comStack_.showProgress(1);
            ulong err;
            // In FieldMode only read_conf_damp is sent, in IFMode only readBasicDatabase; in any
            // other mode both conditions pass without a command and ret becomes true.
            if (connMode != (int)CommMode.FieldMode || comStack_.read_conf_damp(true, 1, out err))
            {
                if (connMode != (int)CommMode.IFMode || comStack_.readBasicDatabase(true, 1, out err))
                {
                    ret = true;
                }
            }
            comStack_.closeProgress();

            if (ret)
            {
                // setdata recomputes pullDownIndex from db.conf_damp, so after a collection the
                // change checks compare against the collected value.
                this.setdata();
                this.pullDown[8].Listindex =pullDownIndex;
                DataSet();
            }

            return ret;
        }

        /// <summary>
        /// データセットを行う
        /// </summary>
        private void DataSet()
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;
            string comboItem ="";
            // With no selection (-1) the list is not indexed and the log line carries an empty
            // item.
            if(this.pullDown[8].Listindex!=-1)
                comboItem=this.pullDown[8].ListItem[this.pullDown[8].Listindex];
            log.write_log(Title, title_ + " " + comboItem +" s");
        }

        /// <summary>
        /// 取説手順書の呼び出し。
        /// </summary>
        public override void dispManual()
        {
            string file = getFilePath(Constant.DEVICE_ATT);
            manualShow(file, Constant.MANUAL_DAMPING);
        }

        /// <summary>
        /// 画面設計の表示。
        /// </summary>
        /// <returns>true: 正常、false: 異常</returns>
      
        public override bool designDisplay()
        {
            #region ┣Labelのコントロールの設定
            // setdata runs before the pull-down is built so pullDownIndex is ready as its initial
            // selection; it uses db.conf_damp as currently held, without a device read.
            this.setdata();
            title_ = rm.GetString("20008");

            this.label[9] = new ColControl(rm.GetString("10237"), "", 0, true, 0, null);
            // The ten entries line up by position with the table 0, 3, ... 27 in setdata,
            // checkChange1 and writeDamping, so adding or reordering one means changing all four
            // places together.
            string[] pullList3 = {
                                     "0",
                                     "0.3",
                                     "0.7",
                                     "1.5",
                                     "3.1",
                                     "6.3",
                                     "12.7",
                                     "25.5",
                                     "51.1",
                                     "102.3",
                                 };
            this.pullDown[8] = new ColControl("", "", 1,true, 0, pullList3);
            this.pullDown[8].Listindex = this.pullDownIndex;
            this.label[18] = new ColControl(rm.GetString("10238"), "", 1, true, 0, null);

            this.commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            this.commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            this.commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            this.commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            DataSet();
            #endregion

            return false;
        }

        #endregion

        /// <summary>
        /// ／機能メニュー押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0:正常</returns>

        public override int btnMenu_Click(int index)
        {
            return 0;
        }



        /// <summary>
        /// ／コマンドボタン押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0:正常</returns>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;

            switch (index)
            {
                case 1:         // [戻る]
                    // preCheck returns 0 when there is no unsent change or the user agreed to
                    // discard it; only then does the page leave and return 1.
                    if (this.preCheck(0) == 0)
                    {
                        this.prevMenu();
                        ret = 1;
                    }
                    break;
                case 2:         // [ﾃﾞｰﾀ収集]
                    // Collecting would replace the selection, so it asks first as well, using its
                    // own message.
                    if (this.preCheck(1)==0)
                    {
                        this.collectdata1();
                    }
                    break;
                case 3:         // [書込]
                    // -1 means the stored byte matched no entry and nothing has been chosen; the
                    // write is refused with an error message.
                    if (this.pullDown[8].Listindex == -1)
                    {
                        CommonCommand.ErrorMessage(this.rm.GetString("10307"), "");
                    }
                    else
                    {
                        this.writeDamping();
                    }
                    break;
                case 4:         // [保管]
                    nonVol();
                    break;
            }
            return ret;
        }
        private bool checkChange()
        {
            bool check = true;
            int lower = this.pullDown[8].Listindex;
            // True means the selection differs from the index found when the page was built or
            // data last collected.
            if(lower ==pullDownIndex)
            {
                check = false;
            }
            return check;
           
        }
        private int preCheck(int msgNo)
        {
            int ret = 0;
            // writeDamping does not update pullDownIndex, so after a write the comparison is made
            // against db.conf_damp through checkChange1 instead.
            if (writeFlg == true)
            {
                if (this.checkChange1() == true)
                {
                    return this.CheckMsg(msgNo);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                if (this.checkChange() == true)
                {
                    ret = this.CheckMsg(msgNo);
                }
                return ret;
            }

        }
        /// <summary>
        /// Returns 0 when the prompt is answered Yes and 1 otherwise; msgNo 0 is used before
        /// leaving the page and 1 before collecting.
        /// </summary>
        private int CheckMsg(int msgNo)
        {
            int ret =0;
            string message = "";
            switch(msgNo)
            {
                case 0:
                    message = this.rm.GetString("10165");
                    break;
                case 1:
                    message = this.rm.GetString("10331");
                    break;
            }
            if (CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, message + ", " + rm.GetString("10079"));
            }
            else
            {
                ret = 1;
                log.write_log(title_,message + ", " + rm.GetString("10080"));
            }
            return ret;
        }
        private bool checkChange1()
        {
            bool check = true;
            db = (ATTDatabase)comStack_.db;
            // Unlike setdata, nothing is set when no entry matches, so pullDownIndex1 keeps its
            // previous value in that case.
            byte conf_damp = (byte)(db.conf_damp & 0x7F);         // 最上位ビットは除く
            byte[] pullDwnIndex = { 0, 3, 6, 9, 12, 15, 18, 21, 24, 27 };
            for (int i = 0; i < 10; i++)
            {
               byte dampValue = pullDwnIndex[i];
                if (conf_damp == dampValue)
                {
                    pullDownIndex1 = i;
                    break;
                }
              
            }
            int lower = this.pullDown[8].Listindex;
            if (lower == pullDownIndex1)
            {
                check = false;
            }
            return check;
        }
        /// <summary>
        /// 選択変更時の処理
        /// </summary>
        public override int selectChange()
        {
            return 0;
        }
        private void writeDamping()
        {
            ulong err;
            bool state = false;
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {


                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
                comStack_.showProgress(1);
                db = (ATTDatabase)comStack_.db;
                // The top bit of the stored byte is kept and added to the new value. For example,
                // conf_damp 0x85 with selection 4 gives 0x80 + 12 = 0x8C (140).
                byte conf_mode = (byte)(db.conf_damp & 0x80);
                int index_ = this.pullDown[8].Listindex;
                byte count = 0;
                // Each index maps to 3 × index; -1 never arrives here because the only caller
                // rejects it first.
                switch (index_)
                {
                    case 0:
                        count = 0;
                        break;
                    case 1:
                        count = 3;
                        break;
                    case 2:
                        count = 6;
                        break;
                    case 3:
                        count = 9;
                        break;
                    case 4:
                        count = 12;
                        break;
                    case 5:
                        count = 15;
                        break;
                    case 6:
                        count = 18;
                        break;
                    case 7:
                        count = 21;
                        break;
                    case 8:
                        count = 24;
                        break;
                    case 9:
                        count = 27;
                        break;
                }
                count =(byte)( conf_mode + (int)count);
                if (comStack_.write_conf_damping(1, count, out err))
                {
                    state = true;
                }
                // writeFlg is set whether or not the command succeeded, so every later change
                // check goes through checkChange1.
                writeFlg = true;
                comStack_.closeProgress();
                if (state == true)
                {
                    DataSet();
                }
            }
            else
            {
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// ／トップランク押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0:正常</returns>
        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// ミニボタンの[機種選択]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnHome_Click(int index)
        {
            int ret = 0;
            // Each mini-button handler returns preCheck's result: 0 to proceed, or 1 when the user
            // declined to discard the change.
            ret=this.preCheck(0);
            return ret;
        }

        /// <summary>
        /// ミニボタンの[設定]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnSetting_Click(int index)
        {
            int ret = 0;
            ret = this.preCheck(0);
            return ret;
        }

        /// <summary>
        /// ミニボタンの[サマリー]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnSummary_Click(int index)
        {
            int ret = 0;
            ret = this.preCheck(0);
            return ret;
        }

        /// <summary>
        /// ミニボタンの[描画]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnView_Click(int index)
        {
            int ret = 0;
            ret = this.preCheck(0);
            return ret;
        }
    }
}
