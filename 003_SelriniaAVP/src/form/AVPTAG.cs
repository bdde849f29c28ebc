/*
 * Shows and edits the device ID on a single-row settings screen. designDisplay builds the row, and
 * collectdata and collectdata1 copy the ID from the shared database into its field. writeTag sends
 * a typed ID to the device once checkInput approves it and the user confirms. preCheck compares
 * the field with the stored ID and asks for confirmation only when they differ; the navigation
 * handlers return its result, 0 to proceed or 1 to cancel. Each display of the ID and each dialog
 * answer is written to the log.
 */
using System.Resources;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Windows.Forms;

namespace Selrinia.AVP.form
{
    /// <summary>
    /// AVP - Programming (Tag & ID) 画面クラス
    /// </summary>
    public class AVPTAG : SeparateSetting
    {
        /// <summary>
        /// AVPユーティリティ用リソースマネージャ
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// ログ出力用のクラス
        /// </summary>
        private LogOut log;

        public AVPTAG()
        {
            // Captions and message texts below are all looked up by key in this resource manager.
            this.rm = (ResourceManager)base.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            this.log = LogOut.GetInstance();
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.actuatorAdjustment#show()
         */
        public override bool show()
        {
            return false;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.actuatorAdjustment#cmdButton_Click(int)
         */
        public override int cmdButton_Click(int index)
        {
            // Command 0 goes back to the previous menu and returns 1, but only after preCheck
            // allows it. Command 1 re-reads the ID after preCheck with the read-specific message,
            // and command 3 calls the inherited nonVol. All other paths return 0.
            int num = 0;
            switch (index)
            {
                case 0:
                    if (this.preCheck(0) == 0)
                    {
                        base.prevMenu();
                        num = 1;
                    }
                    break;

                case 1:
                    if (this.preCheck(1) == 0)
                    {
                        this.collectdata1();
                    }
                    break;

                case 2:
                    // The typed ID is validated, upper-cased, trimmed as checkInput trims it, and
                    // written.
                    if (this.checkInput())
                    {
                        this.writeTag(base.getMidValue(1).ToUpper().Trim());
                    }
                    break;

                case 3:
                    base.nonVol();
                    break;
            }
            return num;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.actuatorAdjustment#midButton_Click(int)
         */
        public override int midButton_Click(int index)
        {
            return 0;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.actuatorAdjustment#midCombobox_Change(int)
         */
        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.actuatorAdjustment#rightButton_Click(int)
         */
        public override int rightButton_Click(int index)
        {
            // Right button 3 calls show, which does nothing here; every index returns 0.
            if (index == 3)
            {
                this.show();
            }
            return 0;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.actuatorAdjustment#rightCombobox_Change(int)
         */
        public override int rightCombobox_Change(int index)
        {
            return 0;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.actuatorAdjustment#btnHome_Click(int)
         */
        public override int btnHome_Click(int index)
        {
            // Home, setting, summary and view all return preCheck(0). That is 0 when the field
            // matches the stored ID or the user answers Yes, and 1 when the user declines.
            return this.preCheck(0);
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.actuatorAdjustment#btnSetting_Click(int)
         */
        public override int btnSetting_Click(int index)
        {
            return this.preCheck(0);
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.actuatorAdjustment#btnSummary_Click(int)
         */
        public override int btnSummary_Click(int index)
        {
            return this.preCheck(0);
        }

        /**
         * @see Selrinia.Avp.form.actuatorAdjustment#btnView_Click(int)
         */
        public override int btnView_Click(int index)
        {
            return this.preCheck(0);
        }

        /// <summary>
        /// 収集したデータをデータベースへ格納
        /// </summary>
        private void DataSet()
        {
            SfnDatabase db = this.comStack_.db;
            FLP flp = new FLP();

            // TrimEnd with an empty array removes trailing white space, so a padded stored ID is
            // shown without its padding; the shown value is then logged.
            base.setMidValue(1, db.id.TrimEnd(new char[0]));
            this.writeLog();
        }

        /// <summary>
        /// 画面表示データの設定
        /// </summary>
        /// <returns>true：正常終了　false：異常終了</returns>
        public override bool collectdata()
        {
            this.DataSet();
            return true;
        }

        /// <summary>
        /// IDの読み込み処理
        /// </summary>
        /// <returns>true：正常終了　false：異常終了</returns>
        private bool collectdata1()
        {
            bool ret = false;
            AVPDatabase db = (AVPDatabase)this.comStack_.db;
            // Mode 1 reads only the ID and mode 0 reads the basic database. Any other mode skips
            // communication and counts as success, so the field is refreshed from the ID already
            // held.
            int iMode = this.comStack_.Mode;
            base.comStack_.showProgress(1);
            ulong errorInfo;
            if (iMode == 1)
            {
                ret = base.comStack_.readId(true, 1, out errorInfo);
            }
            else
            {
                ret = (iMode != 0) || base.comStack_.readBasicDatabase(true, 1, out errorInfo);
            }
            base.comStack_.closeProgress();
            if (ret)
            {
                this.DataSet();
            }
            return ret;
        }

        /// <summary>
        /// 画面表示部品の生成
        /// </summary>
        /// <returns>false</returns>
        /// <remarks>この関数はオーバーライド時に使用します</remarks>
        public override bool designDisplay()
        {
            this.title_ = this.rm.GetString("10054");
            // A single row is created; the ID field is then read and written as mid item 1
            // throughout this class.
            base.createRows(1, "", SeparateSetting.RowSetting.ColControl.DataType.text, SeparateSetting.RowSetting.ColControl.DataType.label);

            // Titles are set for slots 0 and 2 to 5; slot 1 is left without one.
            base.setTitle(0, this.rm.GetString("10084"));
            base.setTitle(2, this.rm.GetString("10294"));
            base.setTitle(3, this.rm.GetString("10295"));
            base.setTitle(4, this.rm.GetString("10597"));
            base.setTitle(5, this.rm.GetString("10598"));

            // The four captions, in order, go with command indexes 0 to 3 handled in
            // cmdButton_Click.
            this.cmdButton_ = new string[] { this.rm.GetString("10038"), this.rm.GetString("10039"), this.rm.GetString("10040"), this.rm.GetString("10041") };
            return false;
        }

        /// <summary>
        /// IDの書込み処理
        /// </summary>
        /// <param name="id">ID</param>
        private void writeTag(string id)
        {
            ulong errorInfo;
            // Nothing is written unless the user answers Yes, and both answers are logged. The
            // field is refreshed from the database only after writeId reports success, so a failed
            // write leaves the typed value in place.
            if (CommonCommand.QuestionMessage(this.rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.log.write_log(base.Title, this.rm.GetString("10078") + ", " + this.rm.GetString("10079"));
                bool flag = false;
                base.comStack_.showProgress(1);
                if (base.comStack_.writeId(1, id, out errorInfo))
                {
                    flag = true;
                }
                base.comStack_.closeProgress();
                if (flag)
                {
                    this.DataSet();
                }
            }
            else
            {
                this.log.write_log(base.Title, this.rm.GetString("10078") + ", " + this.rm.GetString("10080"));
            }
        }

        /// <summary>
        /// boardIdの編集状態をチェック
        /// </summary>
        /// <param name="msgNo">ダイアログに表示するメッセージ番号</param>
        /// <returns>0：未編集またはOKボタン押下　1：キャンセル押下</returns>
        private int preCheck(int msgNo)
        {
            int num = 0;
            // The stored ID is trimmed of trailing white space but the field is not, so trailing
            // spaces typed in the field count as an edit and bring up the dialog.
            if (!this.comStack_.db.id.TrimEnd(new char[0]).Equals(base.getMidValue(1)))
            {
                num = this.CheckMsg(msgNo);
            }
            return num;
        }

        /// <summary>
        /// 確認ダイアログの表示
        /// </summary>
        /// <param name="msgNo">ダイアログに表示するメッセージ番号</param>
        /// <returns>0：OKボタン押下　1：キャンセル押下</returns>
        private int CheckMsg(int msgNo)
        {
            int num = 0;
            string str = "";
            // Message 0 is used by the navigation paths and message 1 by the re-read command; any
            // other number leaves the question text empty.
            switch (msgNo)
            {
                case 0:
                    str = this.rm.GetString("10165");
                    break;

                case 1:
                    str = this.rm.GetString("10600");
                    break;
            }
            // Yes returns 0 and No returns 1, and the chosen answer is appended to the logged
            // message.
            if (CommonCommand.QuestionMessage(str, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.log.write_log(this.title_, str + ", " + this.rm.GetString("10079"));
            }
            else
            {
                num = 1;
                this.log.write_log(this.title_, str + ", " + this.rm.GetString("10080"));
            }
            return num;
        }

        /// <summary>
        /// 入力されたデータのエラーチェック
        /// </summary>
        /// <returns>true：エラーなし　false：エラーあり</returns>
        private bool checkInput()
        {
            bool flag = false;
            string s = "";
            string str2 = base.getMidValue(1).ToUpper().Trim();
            // The limit counts bytes in StringUtil's encoding, not characters, so a value of nine
            // bytes is rejected while eight pass. A value within the limit must then pass
            // checkHankakuEisu.
            if (StringUtil.encode().GetByteCount(str2) > 8)
            {
                s = this.rm.GetString("10264");
            }
            else
            {
                string input = str2;
                string str4 = null;
                if (Check.checkHankakuEisu(input, out str4))
                {
                    flag = true;
                }
                else
                {
                    s = this.rm.GetString("10257");
                }
            }
            // Any failure shows the chosen message and also logs it.
            if (!flag)
            {
                CommonCommand.ErrorMessage(s, "");
                this.log.write_log(base.Title, s + ", " + this.rm.GetString("10232"));
            }
            return flag;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.ActuatorAdjustment#dispManual()
         */
        public override void dispManual()
        {
            string filePath = base.getFilePath(AVPConstant.DEVICE_AVP);

            base.manualShow(filePath, AVPConstant.MANUAL_TAG);
        }

        /// <summary>
        /// 画面でログを出力
        /// </summary>
        /// <remarks>表示以外の操作でログを出したい場合は個々の対象メソッドで記入する</remarks>
        private void writeLog()
        {
            // Logs the row's label caption followed by the current field value.
            this.log.write_log(base.Title, base.getMidLabelCaption(1) + " " + base.getMidValue(1));
        }

        /// <summary>
        /// 画面の指定された更新可能項目を更新。
        /// </summary>
        /// <remarks>更新する画面がある場合にオーバーライドして使用する。</remarks>
        public override void timerRenew()
        {
        }
    }
}
