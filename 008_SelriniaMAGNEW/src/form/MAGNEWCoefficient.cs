/*
 * Shows and edits one coefficient value on the device. designDisplay takes com_ and db_ from the
 * communication stack and fills the shared screen control sc_ with a caption, one bounded input
 * box and three command buttons. It must therefore run before collectdata or any handler, since
 * they all use those fields. Reads go through readCommand, which queries the device when needed,
 * copies db_.getCoefficient() into text box 1 and logs it; the write button sends the parsed box
 * value. Leaving the screen or re-reading first calls preCheck, which prompts only when the box
 * differs from the stored value.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;


namespace Selrinia.MAGNEW.form{
	/***
	 * 係数
	 */
	public class MAGNEWCoefficient : MAGNEWPnlThreeColsForm{
		//RM文字列

        private ResourceManager rm_;

		//LOG
		private LogOut log_;
		//データベース
		private MAGNEWDatabase db_ = null;
		//アプリケーション
		//プログラム上プロパティーで使用するため残す
		private MAGNEWForm.ScreenControl sc_ = null; 
		/// <summary>
		/// Set in designDisplay by casting comStack_, so com_ and comStack_ are the same object:
		/// progress calls go through one name and read/write calls through the other.
		/// </summary>
		private MAGNEWCommunication com_ = null;

        /// <summary>
        /// Upper bound for the input box on any device type other than TYPE_4W; the lower bound is
        /// the literal "0.1000" in designDisplay.
        /// </summary>
        private static readonly String INPUTPAD_MAX_COEFFICIENT_2W = "5.9999";

        private static readonly String INPUTPAD_MAX_COEFFICIENT_4W = "9.9999";
        
        /***
		 * @constructor
		 */
		public MAGNEWCoefficient() : base(){
			//RM文字列
            this.rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			//LOG
			this.log_ = LogOut.GetInstance();

			sc_ = this.GetInstance();
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#designDisplay()
		 */
		public override bool designDisplay() {

			// Only this method sets com_ and db_, and every later method dereferences them.
			this.com_ = (MAGNEWCommunication)this.comStack_;
			this.db_ = (MAGNEWDatabase)this.comStack_.db;

			//画面タイトル
			this.title_ = rm_.GetString("30022")/*係数*/;

			System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();

			// Slot indexes are shared across methods: LabelList[0] is the caption writeLog
			// prefixes, and TextBoxList[1] is the box every other method reads or writes.
			this.sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30022"), 0, null, false, "0", "", "", "", "", 0);

            // For example, DeviceType TYPE_4W gives a maximum of "9.9999"; every other type keeps
            // "5.9999".
            String maxCoefficient = INPUTPAD_MAX_COEFFICIENT_2W;
            if (this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W) {
                maxCoefficient = INPUTPAD_MAX_COEFFICIENT_4W;
            }
            this.sc_.TextBoxList[1] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.TEXTBOX, "",
			                                                    0, null, true, "6", rm_.GetString("30022"), "0.1000" ,maxCoefficient, "", 0);

			this.sc_.LabelList[23] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30091"), 0, null, false, "0", "", "", "", "", 0);

			this.sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.BUTTON, rm_.GetString("10038")/*前回値*/, 0, null, false, "0", "", "", "", "", 0);
			this.sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.BUTTON, rm_.GetString("10039")/*取出(R)*/, 0, null, false, "0", "", "", "", "", 0);
			this.sc_.CmdButtonList[2] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.BUTTON, rm_.GetString("10040")/*書込(W)*/, 0, null, false, "0", "", "", "", "", 0);


			alScreenObject.Add(this.sc_);

			this.alScreenObject = alScreenObject;
			this.page = 0;

			this.screenControl = (MAGNEWForm.ScreenControl)this.alScreenObject[this.page];

			return false;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#dispManual()
		 */
		public override void dispManual() {
			String filePath = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

			manualShow(filePath, MAGNEWConstant.MANUAL_COEFFICIENT);
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#collectdata()
		 */
		public override bool collectdata() {
			// Passing false makes readCommand use db_.coef_readflg, so whether the device is
			// queried on entry depends on that stored flag.
			return this.readCommand(false);
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#show()
		 */
		public override bool show() {
			return false;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnCommand_Click(int)
		 */
		public override int btnCommand_Click(int index) {
			// Only button 0 can change ret: it returns 2 once its check passes, while read and
			// write always return 0.
			int ret = 0;

			switch(index){
			case 0:
				// preCheck gives 0 when the box is unchanged or the user answers Yes, and 1 on No,
				// which leaves ret at 0.
				if(this.preCheck(MSG_UNCONFIRM) == 0){
					ret = 2;
				}
				break;
			case 1:
				// A read would overwrite an edited box, hence the MSG_NO_SEND prompt before
				// readCommand(true).
				if(this.preCheck(MSG_NO_SEND) == 0){
					this.readCommand(true);
				}
				break;
			case 2:
				this.sendData();
				break;
			}
			return ret;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnMenu_Click(int)
		 */
		public override int btnMenu_Click(int index) {
			return 0;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#selectChange(int)
		 */
		public override int selectChange(int index) {
			return 0;
		}


		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnHome_Click(int)
		 */
		public override int btnHome_Click(int index){
			// Each navigation handler passes preCheck's result through: 0 when unchanged or
			// confirmed, 1 when declined.
			return this.preCheck(MSG_UNCONFIRM);
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnSummary_Click(int)
		 */
		public override int btnSummary_Click(int index){
			return this.preCheck(MSG_UNCONFIRM);
		}
		
		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnSetting_Click(int)
		 */
		public override int btnSetting_Click(int index){
			return this.preCheck(MSG_UNCONFIRM);
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnView_Click(int)
		 */
		public override int btnView_Click(int index) {
			return this.preCheck(MSG_UNCONFIRM);
		}

		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#setInputPadInfo()
		 */
		public override void setInputPadInfo(int index) {
			return;
		}

		/***
		 * コマンド受信
		 * @return true：正常　false：異常
		 */
		private bool readCommand(bool readFlag){

            bool retFlag = true;
			int chkCnt = 0;

			bool[] chkList = null;

			// The read button passes false in place of the stored flag, so its read is counted as
			// for a value never read.
			if(readFlag){
                chkList = new bool[] { false };
			}else{
                chkList = new bool[] { this.db_.coef_readflg };
            }
            chkCnt = comStack_.getProgressCount(chkList);

			// With a count of 0 no request is sent, yet setData and writeLog below still run and
			// show whatever db_ already holds.
			if(chkCnt > 0){
				this.comStack_.showProgress(chkCnt);

                // closeProgress runs whether or not the read succeeds; a failed read leaves
                // retFlag false and skips setData and writeLog.
                if (!this.com_.read_coefficient(true, WAIT_INTERVAL, out _))
                {
                    retFlag = false;
                }

				this.comStack_.closeProgress();
			}

			if(retFlag){
			
				//画面に値を設定
				this.setData();
                this.writeLog();
			}

			return retFlag;
		}

		/***
		 * データを送信
		 * @return true：正常　false：異常
		 */
		private bool sendData(){
			
			bool retFlag = true;

			if(CommonCommand.QuestionMessage(this.rm_.GetString("10078")/*確認値を送信しますか*/,"",MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes){
				this.log_.write_log(this.Title,this.rm_.GetString("10078") + ", " + this.rm_.GetString("10079")/*はい*/);

				this.comStack_.showProgress(1);

				// The trimmed box text is parsed; for example, " 1.2500" becomes 1.25.
				double coefVal = double.Parse(this.sc_.TextBoxList[1].Value.Trim());

                if (!this.com_.write_coefficient(1, coefVal, out _))
                {
                    retFlag = false;
                }

				this.comStack_.closeProgress();

				// Only a successful write is logged; the progress dialog is already closed for
				// both outcomes.
				if(retFlag){
					//ログ
                    writeLog();
				}
			}else{
				this.log_.write_log(this.Title,this.rm_.GetString("10078") + ", " + this.rm_.GetString("10080")/*いいえ*/);
			}

			return retFlag;
		}

		/***
		 * 画面に値を設定
		 */
		private void setData(){
			this.sc_.TextBoxList[1].Value = this.db_.getCoefficient();
		}

		/***
		 * ログ出力
		 */
		private void writeLog() {
			string strLog = this.sc_.LabelList[0].Value +" "+ this.sc_.TextBoxList[1].Value.Trim();
			log_.write_log(this.Title,strLog);
		}

		/***
		 * 前チェック確認
		 * @param msgNo
		 */
		private int preCheck(int msgNo){
			int ret = 0;

			// The check uses plain string equality on the untrimmed box, so "1.25" against a
			// stored "1.2500" counts as a change and brings up the prompt.
			bool confirmMsg = true;

			//値確認
			if(this.db_.getCoefficient().Equals(this.sc_.TextBoxList[1].Value)){
				confirmMsg = false;
			}

            if(confirmMsg){
                ret = this.CheckMsg(msgNo);
            }

			return ret;
		}

        /***
         * 確認メッセージ表示
         * @param msgNo
         */
        private int CheckMsg(int msgNo)
        {
            int ret = 0;

            string msg = "";

            // A msgNo other than these two leaves msg empty, and the dialog is still shown.
            switch (msgNo)
            {
                case MSG_UNCONFIRM:
                    msg = rm_.GetString("10165")/*未確定　移行しますか？*/;
                    break;
                case MSG_NO_SEND:
                    msg = rm_.GetString("10341")/*未送信　移行しますか?*/;
                    break;
            }

            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10079")/*はい*/);
                
            }
            else
            {
                // 1 reports a No answer to preCheck's callers; Yes is logged and keeps 0.
                ret = 1;
                log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10080")/*いいえ*/);
                
            }

            return ret;
        }
	}
}
