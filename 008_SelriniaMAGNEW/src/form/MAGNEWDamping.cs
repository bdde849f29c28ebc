/*
 * Shows and writes the real damping time. designDisplay sets db_ and fills sc_ with captions, a
 * box bounded by device-type limits and three buttons; collectdata sets com_ and reads. So
 * designDisplay must run before collectdata, and collectdata before any read, write or prompt that
 * uses com_. readDamping asks the device only when its flag is false, then shows db_.getDamping()
 * in text box 1 and logs it. sendDamping writes the parsed box value after a confirmation, and
 * preCheck compares box and stored value as numbers.
 */
using System;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

using System.Windows.Forms;
using System.Resources;


namespace Selrinia.MAGNEW.form{


	public class MAGNEWDamping : MAGNEWPnlThreeColsForm{

		private ResourceManager rm_;
		
		//データベース
		private MAGNEWDatabase db_;
		/// <summary>
		/// Set in collectdata rather than designDisplay; it is the same object as comStack_.
		/// </summary>
		private MAGNEWCommunication com_ = null;

		private LogOut log_;

		//アプリケーション
		//プログラム上プロパティーで使用するため残す
		private MAGNEWForm.ScreenControl sc_;

        /// <summary>
        /// The 2W limits apply to every type other than TYPE_4W; only the minimum differs between
        /// the two sets, 0.5 versus 0.1.
        /// </summary>
        private static readonly String INPUTPAD_MIN_DAMPING_2W = "0.5";
        private static readonly String INPUTPAD_MAX_DAMPING_2W = "199.9";

        private static readonly String INPUTPAD_MIN_DAMPING_4W = "0.1";
        private static readonly String INPUTPAD_MAX_DAMPING_4W = "199.9";

		/***
		 * @constructor
		 */
		public MAGNEWDamping() : base(){

			this.rm_ =(ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			this.sc_ = this.GetInstance();
			this.log_ = LogOut.GetInstance();
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#show()
		 */
		public override bool show() {
			return false;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#collectdata()
		 */
		public override bool collectdata(){

			this.com_ = (MAGNEWCommunication)this.comStack_;

			// When real_damp_readflg is true, the device is not queried and the cached db_ value
			// is shown.
			bool retFlg = this.readDamping(this.db_.real_damp_readflg);

			return retFlg;
		}


		/***
		 * ダンピング読み込み
		 * @return true：正常、false：異常
		 */
		private bool readDamping(bool readFlg){
			
			bool retFlg = true;

			// Here false means read now, so btnCommand_Click's readDamping(false) always queries
			// the device.
			if(!readFlg){

				this.com_.showProgress(1);

                if (!this.com_.read_real_damping(true, WAIT_INTERVAL, out _))
                {
                    retFlg = false;
                }

				this.com_.closeProgress();

			}

			// Runs even when no request was sent, refreshing box 1 from db_.
			if(retFlg){
				//画面に値を設定
				this.setData();
                //ログ出力
                this.writeLog();
			}

			return retFlg;
		}


		/***
		 * ダンピング送信
		 * @return true：正常、false：異常
		 */
		private bool sendDamping(){

			bool retFlg = true;

			int index = 0;

			// Index 0 goes to write_real_damping, while the value comes from TextBoxList[index +
			// 1], that is box 1. The text is parsed before the confirmation dialog appears.
			double inputVal = double.Parse(this.sc_.TextBoxList[index + 1].Value);

			if(CommonCommand.QuestionMessage(this.rm_.GetString("10078")/*確認値を送信しますか*/,"",MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes){
				this.log_.write_log(this.Title,this.rm_.GetString("10078") + ", " + this.rm_.GetString("10079")/*はい*/);

				this.com_.showProgress(1);

                if (!this.com_.write_real_damping(index, inputVal, out _))
                {
                    retFlg = false;
                }

				// Progress closes on both outcomes; only success is logged.
				this.com_.closeProgress();

				if(retFlg){
					this.writeLog();
				}
			}else{
				this.log_.write_log(this.Title,this.rm_.GetString("10078") + ", " + this.rm_.GetString("10080")/*いいえ*/);
			}

			return retFlg;
		}

	
		/***
		 * 画面に値を設定
		 */
		private void setData(){
			this.sc_.TextBoxList[1].Value = db_.getDamping();
		}

		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#designDisplay()
		 */
		public override bool designDisplay() {
			// db_ is set only here, and collectdata reads it through readDamping, so this method
			// must run first.
			this.db_ = (MAGNEWDatabase)this.comStack_.db;

            System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();

            String minDamping = INPUTPAD_MIN_DAMPING_2W;
            String maxDamping = INPUTPAD_MAX_DAMPING_2W;

            this.title_ = rm_.GetString("10058")/*ダンピング*/;

            this.sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("10237")/*リアルダンピング*/, 0, null, false, "0", "", "", "", "", 0);
            this.sc_.LabelList[15] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("10238")/*積分　秒*/, 0, null, false, "0", "", "", "", "", 0);

            // For example, TYPE_4W gives the range 0.1–199.9, and other types give 0.5–199.9.
            if (this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W) {
                minDamping = INPUTPAD_MIN_DAMPING_4W;
                maxDamping = INPUTPAD_MAX_DAMPING_4W;
            }

            
            this.sc_.TextBoxList[1] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, "", 0, null, true, "3", rm_.GetString("10237")/*リアルダンピング*/, minDamping, maxDamping, "", 0);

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
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnMenu_Click(int)
		 */
		public override int btnMenu_Click(int index) {
			return 0;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnCommand_Click(int)
		 */
		public override int btnCommand_Click(int index){
			int ret = 0;

			switch(index){
			case 0:
				if(this.preCheck(MSG_UNCONFIRM) == 0){
					// Button 0 returns 2 once the check passes; the read and write buttons return
					// 0.
					ret = 2;
				}
				break;
			case 1:
				if(this.preCheck(MSG_NO_SEND) == 0){
					this.readDamping(false);

				}
				break;
			case 2:
				this.sendDamping();
				break;
			}
			return ret;
		}


		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#dispManual()
		 */
		public override void dispManual() {
			String filePath = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

			manualShow(filePath, MAGNEWConstant.MUNUAL_DAMPING);
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#selectChange(int)
		 */
		public override int selectChange(int index) {
			return 0;
		}

		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#setInputPadInfo()
		 */
		public override void setInputPadInfo(int index) {
		}

		/***
		 * 前チェック確認
		 * @param msgNo
		 */
		private int preCheck(int msgNo){
			bool confirmMsg = true;

			int ret = 0;

			// Numeric comparison: a box of "1.50" and a stored "1.5" are equal, so no prompt
			// appears.
			if(double.Parse(this.sc_.TextBoxList[1].Value) == double.Parse(db_.getDamping())){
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

            switch (msgNo)
            {
                case MSG_UNCONFIRM:
                    msg = rm_.GetString("10165")/*未確定　移行しますか？*/;
                    break;
                case MSG_NO_SEND:
                    msg = rm_.GetString("10341")/*未送信　移行しますか?*/;
                    break;
            }

            // Returns 1 only on No; a Yes is logged and keeps 0, and a msgNo outside both cases
            // still shows a dialog with empty text.
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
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
		 * ログ出力
		 */
		private void writeLog() {

			// Joins caption, value and the LabelList[15] unit with spaces, without trimming the
			// box.
			this.log_.write_log(this.title_,this.sc_.LabelList[0].Value +" "+ this.sc_.TextBoxList[1].Value +" "+ this.sc_.LabelList[15].Value);
		}


		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnHome_Click(int)
		 */
		public override int btnHome_Click(int index){
			int ret = 0;

			// Each of the four navigation handlers returns preCheck's result unchanged.
			ret = this.preCheck(MSG_UNCONFIRM);
			
			return ret;
		}
		
		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnSetting_Click(int)
		 */
		public override int btnSetting_Click(int index){
			int ret = 0;

			ret = this.preCheck(MSG_UNCONFIRM);
			
			return ret;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnSummary_Click(int)
		 */
		public override int btnSummary_Click(int index){
			int ret = 0;

			ret = this.preCheck(MSG_UNCONFIRM);
			
			return ret;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnView_Click(int)
		 */
		public override int btnView_Click(int index) {
			int ret = 0;

			ret = this.preCheck(MSG_UNCONFIRM);
			
			return ret;
		}
	}
}
