/*
 * Shows the converter's and detector's production numbers and manufacture dates on one page that
 * has no editable fields. designDisplay takes com_ and db_ from the communication stack and lays
 * out the label and button slots. collectdata and the read button both go through readCommand,
 * which fetches either the missing items or all of them from the device. On success, setData
 * copies the database values into the labels and writeLog records them. designDisplay must run
 * before any read, because com_ and db_ are assigned only there.
 */
using System;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

using System.Windows.Forms;
using System.Resources;


namespace Selrinia.MAGNEW.form{


	/// <summary>
	/// 製造番号画面（変換器・検出器の製造番号と製造年月を表示する）
	/// </summary>
	public class MAGNEWProductionNo : MAGNEWPnlThreeColsForm{

		private ResourceManager rm_;

		//データベース
		private MAGNEWDatabase db_;
		/// <summary>
		/// Stays null until designDisplay runs; every read path dereferences it.
		/// </summary>
		private MAGNEWCommunication com_ = null;

		private LogOut log_;

		private MAGNEWForm.ScreenControl sc_;

		/***
		 * @constructor
		 */
		public MAGNEWProductionNo() : base(){

			this.rm_ =(ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			this.sc_ = this.GetInstance();
			this.log_ = LogOut.GetInstance();
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#designDisplay()
		 */
		public override bool designDisplay() {
			// Both casts throw InvalidCastException if the stack or its database is of another
			// type.
			this.com_ = (MAGNEWCommunication)this.comStack_;
			this.db_ = (MAGNEWDatabase)this.comStack_.db;

			System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();

			this.title_ = rm_.GetString("30301")/*製造番号*/;

			// 変換器：製造番号・製造年月
			this.sc_.LabelList[21] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LEFT, rm_.GetString("30302") + rm_.GetString("30304").Trim(), 0, null, false, "0", "", "", "", "", 0);
			// Slots 22 and 23 start empty; setData fills 22 with the converter production number
			// and 23 with its date text, and slots 24 to 26 repeat this layout for the detector.
			this.sc_.LabelList[22] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.RIGHT, "", 0, null, false, "0", "", "", "", "", 0);
			this.sc_.LabelList[23] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LEFT, "", 0, null, false, "0", "", "", "", "", 0);
			// 検出器：製造番号・製造年月
			this.sc_.LabelList[24] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LEFT, rm_.GetString("30303") + rm_.GetString("30304").Trim(), 0, null, false, "0", "", "", "", "", 0);
			this.sc_.LabelList[25] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.RIGHT, "", 0, null, false, "0", "", "", "", "", 0);
			this.sc_.LabelList[26] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LEFT, "", 0, null, false, "0", "", "", "", "", 0);

			// Button 0 leaves and button 1 rereads; btnCommand_Click dispatches on these same
			// indexes.
			this.sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.BUTTON, rm_.GetString("10038")/*前回値*/, 0, null, false, "0", "", "", "", "", 0);
			this.sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.BUTTON, rm_.GetString("10039")/*取出(R)*/, 0, null, false, "0", "", "", "", "", 0);

			alScreenObject.Add(this.sc_);

			this.alScreenObject = alScreenObject;
			// There is a single page, so index 0 selects the only ScreenControl.
			this.page = 0;

			this.screenControl = (MAGNEWForm.ScreenControl)this.alScreenObject[this.page];

			return false;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#dispManual()
		 */
		public override void dispManual() {
			String filePath = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

			manualShow(filePath, MAGNEWConstant.MANUAL_PRODUCTION_NO);
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#collectdata()
		 */
		public override bool collectdata(){
			// Passes false so items the database already flags as read are not fetched again; the
			// result reports whether every needed read succeeded.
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

			// Index 0 returns 2 without a prompt because nothing here can be edited; index 1
			// rereads all four items but still returns 0 whatever the outcome; other indexes
			// return 0.
			switch(index){
			case 0:
				// 表示だけの画面なので確認なしで戻る
				ret = 2;
				break;
			case 1:
				this.readCommand(true);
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

		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#setInputPadInfo()
		 */
		public override void setInputPadInfo(int index) {
		}

		public override int btnHome_Click(int index){
			return 0;
		}

		public override int btnSummary_Click(int index){
			return 0;
		}

		public override int btnSetting_Click(int index){
			return 0;
		}

		public override int btnView_Click(int index) {
			return 0;
		}

		/***
		 * 製造情報の読み込み
		 * @param readFlag true：機器から読み直す、false：未読込の項目だけ読む
		 * @return true：正常、false：異常
		 */
		private bool readCommand(bool readFlag){

			bool retFlag = true;

			bool[] chkList = null;
			// With readFlag true every entry is false, which forces all four reads; otherwise an
			// entry is true when the database already holds that item, and a true entry skips its
			// read.
			if(readFlag){
				chkList = new bool[] { false, false, false, false };
			}else{
				chkList = new bool[] { this.db_.converter_product_readflg, this.db_.converter_time_readflg,
									   this.db_.detector_product_readflg, this.db_.detector_time_readflg };
			}
			// If this count is zero, no progress window opens and no command is sent, but setData
			// and writeLog still run.
			int chkCnt = comStack_.getProgressCount(chkList);

			if(chkCnt > 0){
				this.comStack_.showProgress(chkCnt);

				ulong status;
				// Reads go in the fixed order converter number, converter date, detector number,
				// detector date; the short-circuit || stops at the first failure, so later items
				// are not requested. status is overwritten by each call and never examined.
				if((!chkList[0] && !this.com_.read_converter_product_data(1, out status))
					|| (!chkList[1] && !this.com_.read_converter_time_data(1, out status))
					|| (!chkList[2] && !this.com_.read_detector_product_data(1, out status))
					|| (!chkList[3] && !this.com_.read_detector_time_data(1, out status))){
					retFlag = false;
				}

				// Closed on both the success and the failure path.
				this.comStack_.closeProgress();
			}

			// After a failure the labels keep their previous text and nothing is logged.
			if(retFlag){
				//画面に値を設定
				this.setData();
				this.writeLog();
			}

			return retFlag;
		}

		/***
		 * 画面に値を設定
		 */
		private void setData(){
			// The date labels prefix the formatted date with resource text and a space, so they
			// show more than the raw date.
			this.sc_.LabelList[22].Value = this.db_.getProductNo(this.db_.converter_product);
			this.sc_.LabelList[23].Value = rm_.GetString("30302") + rm_.GetString("30305").Trim() + " " + this.db_.getManufactureData(this.db_.converter_time);
			this.sc_.LabelList[25].Value = this.db_.getProductNo(this.db_.detector_product);
			this.sc_.LabelList[26].Value = rm_.GetString("30303") + rm_.GetString("30305").Trim() + " " + this.db_.getManufactureData(this.db_.detector_time);
		}

		/***
		 * ログ出力
		 */
		private void writeLog() {
			// Builds one line from labels 21 to 26 in order, shaped like "header number, date
			// text, header number, date text".
			this.log_.write_log(this.title_, this.sc_.LabelList[21].Value + " " + this.sc_.LabelList[22].Value + ", " + this.sc_.LabelList[23].Value
				+ ", " + this.sc_.LabelList[24].Value + " " + this.sc_.LabelList[25].Value + ", " + this.sc_.LabelList[26].Value);
		}
	}
}
