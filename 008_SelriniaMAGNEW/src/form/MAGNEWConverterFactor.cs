/*
 * Shows and edits the converter correction value, a seven-character number such as "160.123".
 * designDisplay binds com_ and db_, then fills sc_ with captions, one input box limited to
 * 155.000–165.000 and three buttons, so it must run before any other method uses those fields.
 * readCommand fetches the value when needed and shows db_.getExCalib(db_.ex_calib_val). The write
 * button packs the box text into three bytes in getCalibValue and sends them. Button 0 and the
 * navigation handlers call preCheck, which prompts only when the box differs from the stored
 * value.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;


namespace Selrinia.MAGNEW.form{
	public class MAGNEWConverterFactor : MAGNEWPnlThreeColsForm{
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
		/// Same object as comStack_, cast in designDisplay for the device-specific read and write
		/// calls.
		/// </summary>
		private MAGNEWCommunication com_ = null;


        //ラベルのフォントサイズ
        private static readonly float FONTSIZE = 9.75f;

		
		/***
		 * @constructor
		 */
		public MAGNEWConverterFactor() : base(){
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

			this.com_ = (MAGNEWCommunication)this.comStack_;
			this.db_ = (MAGNEWDatabase)this.comStack_.db;

			//画面タイトル
			this.title_ = rm_.GetString("30013")/*エコナビ用コンバーター係数*/;

			System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();

            // FONTSIZE applies to every caption; only LabelList[0] can shrink below it.
            float fontsize = FONTSIZE;
            // When the OS language equals PRM_LANG_US, the first caption uses 9.75 − 2.0 = 7.75,
            // while the other captions keep 9.75.
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                fontsize = (float)FONTSIZE - 2.0f;
            }

            this.sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30084"), 0, null, false, "0", "", "", "", "", fontsize);
			// Both range strings have three integer digits and three decimals, which is the layout
			// getCalibValue indexes into.
			this.sc_.TextBoxList[0] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.TEXTBOX, "", 0, null, true, "5", rm_.GetString("30084"), "155.000" ,"165.000", "", 0);
            
            // LabelList[14] is the text writeLog appends after the value.
            this.sc_.LabelList[14] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30085"), 0, null, false, "0", "", "", "", "", FONTSIZE);

			this.sc_.LabelList[23] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30086"), 0, null, false, "0", "", "", "", "", FONTSIZE);
			this.sc_.LabelList[24] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30087"), 0, null, false, "0", "", "", "", "", FONTSIZE);
			this.sc_.LabelList[25] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30090"), 0, null, false, "0", "", "", "", "", FONTSIZE);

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

			manualShow(filePath, MAGNEWConstant.MANUAL_CONVERTER_FACTOR);
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#collectdata()
		 */
		public override bool collectdata(){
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
		public override int btnCommand_Click(int index){
			int ret = 0;

			switch(index){
			case 0:
				// Unlike the coefficient and damping screens, a passed check here also writes the
				// session target through prevMenu and returns 1.
				if(this.preCheck(MSG_UNCONFIRM) == 0){
					//メニューへ
					this.prevMenu();
					ret = 1;
				}
				break;
			case 1:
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

			if(readFlag){
                chkList = new bool[] { false };
			}else{
                // The read button passes false instead of ex_calib_val_readflg, so its read is
                // counted as for a value never read. A count of 0 skips the device request but
                // still refreshes the box and logs from db_.
                chkList = new bool[] { this.db_.ex_calib_val_readflg };
            }
            chkCnt = this.comStack_.getProgressCount(chkList);

			if(chkCnt > 0){
				this.comStack_.showProgress(chkCnt);

                // closeProgress runs after success or failure; on failure the box and the log are
                // left untouched.
                if (!this.com_.read_ex_calib_value(WAIT_INTERVAL, out _))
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

            if (CommonCommand.QuestionMessage(this.rm_.GetString("10078")/*確認値を送信しますか*/, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
				this.log_.write_log(this.Title,this.rm_.GetString("10078") + ", " + this.rm_.GetString("10079")/*はい*/);

				this.comStack_.showProgress(1);

				// Packed after the user confirms, so the bytes reflect the box at that moment.
				byte[] calibVal = this.getCalibValue();

                if (!this.com_.write_ex_calib_value(1, calibVal, out _))
                {
                    retFlag = false;
                }

				this.comStack_.closeProgress();

				if(retFlag){
					this.writeLog();
				}
			}else{
				this.log_.write_log(this.Title,this.rm_.GetString("10078") + ", " + this.rm_.GetString("10080")/*いいえ*/);
			}

			return retFlag;
		}

		/***
		 * コンバータ補正値を取得し、電文データ込みにして返す
		 * @return コンバータ補正値
		 */
		private byte[] getCalibValue(){
			// The text must have seven characters with a digit at every index but 3, the decimal
			// point; a shorter string makes Substring throw, and a non-digit makes int.Parse
			// throw. Each byte holds two digits, the first in the upper four bits. For "160.123":
			// (1<<4)+6 = 0x16, (0<<4)+1 = 0x01 and (2<<4)+3 = 0x23.
			String calibVal = this.sc_.TextBoxList[0].Value.Trim();

			byte[] ret = new byte[3];

			ret[0] =  (byte)((int.Parse(calibVal.Substring(0,1)) << 4)+int.Parse(calibVal.Substring(1,1)));
			ret[1] =  (byte)((int.Parse(calibVal.Substring(2,1)) << 4)+int.Parse(calibVal.Substring(4,1)));
			ret[2] =  (byte)((int.Parse(calibVal.Substring(5,1)) << 4)+int.Parse(calibVal.Substring(6,1)));

			return ret;
		}

		/***
		 * 画面に値を設定
		 */
		private void setData(){
			// preCheck uses the same getExCalib conversion, so a value just read compares equal
			// and needs no prompt.
			this.sc_.TextBoxList[0].Value = this.db_.getExCalib(this.db_.ex_calib_val);
		}

		/***
		 * ログ出力
		 */
		private void writeLog() {
			// Joins the caption, the trimmed value and the unit label with single spaces.
			String value = this.sc_.LabelList[0].Value +" "+ this.sc_.TextBoxList[0].Value.Trim() +" "+ this.sc_.LabelList[14].Value;

			this.log_.write_log(this.Title,value);
		}

		/***
		 * 前チェック確認
		 * @param msgNo
		 */
		private int preCheck(int msgNo){
			int ret = 0;

			// The check compares the stored conversion with the untrimmed box by string equality;
			// any textual difference counts as a change.
			bool confirmMsg = true;

			//値確認
			if(this.db_.getExCalib(this.db_.ex_calib_val).Equals(this.sc_.TextBoxList[0].Value)){
				confirmMsg = false;
			}

            if (confirmMsg)
            {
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
                ret = 1;
                log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10080")/*いいえ*/);

            }

            return ret;
        }

		/***
		 * 前のメニューへ戻る設定
		 */
		protected void prevMenu() {
			// Both session values are written before btnCommand_Click returns 1: the display form
			// becomes displayCalibration and the next display becomes nextChildMenu.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCalibration);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextChildMenu);
		}
	}
}
