/*
 * Reads and writes the pulse output settings: pulse weight with its unit, pulse width type and
 * value, and dropout. designDisplay lays out one page and takes com_ and db_ from the
 * communication stack, so it must run before any read or write. readCommand fetches four items
 * into the database, and setData mirrors them on screen. sendData turns the screen values into
 * device values and writes them back. preCheck compares the screen with the database, so leaving
 * or rereading asks for confirmation only when something differs.
 */
using System;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

using System.Windows.Forms;
using System.Resources;


namespace Selrinia.MAGNEW.form{


	/// <summary>
	/// パルス設定画面（パルスウェイト・パルス幅・ドロップアウト）
	/// </summary>
	public class MAGNEWPulseConf : MAGNEWPnlThreeColsForm{

		private ResourceManager rm_;

		//データベース
		private MAGNEWDatabase db_;
		private MAGNEWCommunication com_ = null;

		private LogOut log_;

		private MAGNEWForm.ScreenControl sc_;

		/// <summary>パルス幅の種類：数値で指定</summary>
		private static readonly int NUMERICAL = 0;

		/// <summary>パルスウェイトの入力範囲</summary>
		private static readonly String INPUTPAD_MIN_WEIGHT = "0.0001";
		/// <summary>
		/// Both bounds go to the weight text box as strings, minimum first, then maximum.
		/// </summary>
		private static readonly String INPUTPAD_MAX_WEIGHT = "99999";

		/// <summary>パルス幅(ms)の入力範囲</summary>
		private static readonly String INPUTPAD_MIN_WIDTH = "0.05";
		/// <summary>
		/// These bounds apply to TextBoxList[3], which setWidthEnabled disables unless the width
		/// type is numeric.
		/// </summary>
		private static readonly String INPUTPAD_MAX_WIDTH = "500.0";

		/***
		 * @constructor
		 */
		public MAGNEWPulseConf() : base(){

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

			this.title_ = rm_.GetString("30002")/*パルス設定*/;

			// パルスウェイト（値と単位）
			this.sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30032")/*パルスウェイト*/, 0, null, false, "0", "", "", "", "", 0);
			// The string argument matches the slot index ("1" here and "3" for the width box); the
			// pulldowns take their items from the database's session lists.
			this.sc_.TextBoxList[1] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.TEXTBOX, "", 0, null, true, "1", rm_.GetString("30032"), INPUTPAD_MIN_WEIGHT, INPUTPAD_MAX_WEIGHT, "", 0);
			// The unit pulldown sits in slot 8, while the other pulldowns use 2 and 4; setData,
			// preCheck, sendData and writeLog all address it as 8.
			this.sc_.PullDownList[8] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LEFT, "", 0, this.db_.getSessionUnitList(MAGNEWConstant.APPLICATION_UNITS_PULSE), false, "0", "", "", "", "", 0);

			// パルス幅（種類と値）
			this.sc_.LabelList[2] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30158")/*パルス幅*/, 0, null, false, "0", "", "", "", "", 0);
			this.sc_.PullDownList[2] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LEFT, "", 0, this.db_.getSessionComboList(MAGNEWConstant.APPLICATION_PULSE_WIDTH_TYPE), false, "0", "", "", "", "", 0);
			this.sc_.LabelList[3] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30159")/*パルス幅値*/, 0, null, false, "0", "", "", "", "", 0);
			this.sc_.TextBoxList[3] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.TEXTBOX, "", 0, null, true, "3", rm_.GetString("30159"), INPUTPAD_MIN_WIDTH, INPUTPAD_MAX_WIDTH, "", 0);
			this.sc_.LabelList[17] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30162")/*ms*/, 0, null, false, "0", "", "", "", "", 0);

			// ドロップアウト
			this.sc_.LabelList[4] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LABEL, rm_.GetString("30160")/*ドロップアウト*/, 0, null, false, "0", "", "", "", "", 0);
			this.sc_.PullDownList[4] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.LEFT, "", 0, this.db_.getSessionComboList(MAGNEWConstant.APPLICATION_DROPOUT), false, "0", "", "", "", "", 0);

			this.sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.BUTTON, rm_.GetString("10038")/*前回値*/, 0, null, false, "0", "", "", "", "", 0);
			this.sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, MAGNEWForm.ColControl.BUTTON, rm_.GetString("10039")/*取出(R)*/, 0, null, false, "0", "", "", "", "", 0);
			// Indexes 0, 1 and 2 are the cases handled in btnCommand_Click.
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

			manualShow(filePath, MAGNEWConstant.MANUAL_PULSECONF);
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
				// Returns 2 only when nothing differs from the database or the user answers Yes;
				// on No it returns 0 and the screen stays.
				if(this.preCheck(MSG_UNCONFIRM) == 0){
					ret = 2;
				}
				break;
			case 1:
				// Rereads all four items only after the same check, this time with the unsent-data
				// message; the read result is not used.
				if(this.preCheck(MSG_NO_SEND) == 0){
					this.readCommand(true);
				}
				break;
			case 2:
				// The write result is ignored, and the screen stays whether or not the write
				// succeeded.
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
			// パルス幅の種類が変わったら、パルス幅値の入力可否を切り替える
			if(index == 2){
				// Slot 2 is the width type pulldown; other selection changes need no action.
				this.setWidthEnabled();
			}
			return 0;
		}

		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#setInputPadInfo()
		 */
		public override void setInputPadInfo(int index) {
		}

		public override int btnHome_Click(int index){
			// Returns 0 to allow the move, or 1 when the user answers No to the unconfirmed-data
			// prompt; the other navigation buttons behave the same.
			return this.preCheck(MSG_UNCONFIRM);
		}

		public override int btnSummary_Click(int index){
			return this.preCheck(MSG_UNCONFIRM);
		}

		public override int btnSetting_Click(int index){
			return this.preCheck(MSG_UNCONFIRM);
		}

		public override int btnView_Click(int index) {
			return this.preCheck(MSG_UNCONFIRM);
		}

		/***
		 * パルス設定読み込み
		 * @param readFlag true：機器から読み直す、false：未読込の項目だけ読む
		 * @return true：正常、false：異常
		 */
		private bool readCommand(bool readFlag){

			bool retFlag = true;

			bool[] chkList = null;
			if(readFlag){
				// With readFlag true every entry is false, which forces all four reads; otherwise
				// a true entry means the database already holds that item, and its read is
				// skipped.
				chkList = new bool[] { false, false, false, false };
			}else{
				chkList = new bool[] { this.db_.pulse_weight_value_readflg, this.db_.pulse_weight_unit_readflg,
									   this.db_.pulse_conf_readflg, this.db_.real_pulse_width_readflg };
			}
			// If this count is zero, no command is sent, but the screen is still refreshed and
			// logged.
			int chkCnt = comStack_.getProgressCount(chkList);

			if(chkCnt > 0){
				this.comStack_.showProgress(chkCnt);

				ulong status;
				// Reads go in the fixed order weight value, weight unit, configuration bytes,
				// pulse width; the short-circuit || stops at the first failure, and status is not
				// examined.
				if((!chkList[0] && !this.com_.read_pulse_weight_value(true, 1, out status))
					|| (!chkList[1] && !this.com_.read_pulse_weight_unit(true, 1, out status))
					|| (!chkList[2] && !this.com_.read_pulse_conf(true, 1, out status))
					|| (!chkList[3] && !this.com_.read_real_pulse_width(true, 1, out status))){
					retFlag = false;
				}

				// Closed on both the success and the failure path.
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
		 * パルス設定送信
		 * @return true：正常、false：異常
		 */
		private bool sendData(){

			bool retFlag = true;

			if(CommonCommand.QuestionMessage(this.rm_.GetString("10078")/*確認値を送信しますか*/,"",MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes){
				this.log_.write_log(this.Title,this.rm_.GetString("10078") + ", " + this.rm_.GetString("10079")/*はい*/);

				// Values come straight from the controls, so the current edits are what gets
				// written: the weight text becomes BCD bytes and the unit list position becomes a
				// unit code.
				byte[] weight = this.db_.getDecimalPointToBCD(this.sc_.TextBoxList[1].Value.Trim());
				byte unit = this.db_.getUnitCode(MAGNEWConstant.APPLICATION_UNITS_PULSE, this.sc_.PullDownList[8].Listindex);

				// パルス幅の種類（4バイト目）とドロップアウト（5バイト目）以外は読み込んだ値のまま送る
				byte[] conf = (byte[])this.db_.pulse_conf.Clone();
				// Cloning keeps db_.pulse_conf unchanged; pulse_conf must already have been read
				// and hold at least six bytes, otherwise the clone or these index writes throw.
				conf[4] = this.db_.getComboCode(MAGNEWConstant.APPLICATION_PULSE_WIDTH_TYPE, this.sc_.PullDownList[2].Listindex);
				conf[5] = this.db_.getComboCode(MAGNEWConstant.APPLICATION_DROPOUT, this.sc_.PullDownList[4].Listindex);

				// True when the type pulldown sits at the position of code NUMERICAL (0). For
				// example, with a numeric type the progress covers 4 commands and the width value
				// is written; otherwise it covers 3 and the width is skipped.
				bool numerical = (this.sc_.PullDownList[2].Listindex == this.db_.getComboIndex(MAGNEWConstant.APPLICATION_PULSE_WIDTH_TYPE, NUMERICAL));

				this.comStack_.showProgress(numerical ? 4 : 3);

				ulong status;
				// Writes weight, unit, configuration, then width, stopping at the first failure;
				// double.Parse needs the width text to be a number in the current culture and
				// throws otherwise.
				if(!this.com_.write_pulse_weight_value(1, weight, out status)
					|| !this.com_.write_pulse_weight_unit(1, unit, out status)
					|| !this.com_.write_pulse_conf(1, conf, out status)
					|| (numerical && !this.com_.write_real_pulse_width(1, double.Parse(this.sc_.TextBoxList[3].Value.Trim()), out status))){
					retFlag = false;
				}

				// Closed on both the success and the failure path.
				this.comStack_.closeProgress();

				// After success the screen is redrawn from the database values and logged; on
				// failure the user's edits stay on screen.
				if(retFlag){
					this.setData();
					this.writeLog();
				}
			}else{
				// Answering No only logs the refusal, and the method returns true because nothing
				// was sent.
				this.log_.write_log(this.Title,this.rm_.GetString("10078") + ", " + this.rm_.GetString("10080")/*いいえ*/);
			}

			return retFlag;
		}

		/***
		 * 画面に値を設定
		 */
		private void setData(){
			// The type pulldown must be set before the setWidthEnabled call at the end, which
			// reads it.
			this.sc_.TextBoxList[1].Value = this.db_.getPulseWeight();
			this.sc_.PullDownList[8].Listindex = this.db_.getUnitIndex(MAGNEWConstant.APPLICATION_UNITS_PULSE, this.db_.pulse_weight_unit);
			this.sc_.PullDownList[2].Listindex = this.db_.getComboIndex(MAGNEWConstant.APPLICATION_PULSE_WIDTH_TYPE, this.db_.getPulseWidthCode());
			this.sc_.TextBoxList[3].Value = this.db_.getPulseWidthValue();
			this.sc_.PullDownList[4].Listindex = this.db_.getComboIndex(MAGNEWConstant.APPLICATION_DROPOUT, this.db_.getDropoutCode());
			this.setWidthEnabled();
		}

		/***
		 * パルス幅値は種類が数値のときだけ入力できる
		 */
		private void setWidthEnabled(){
			// Compares list positions rather than codes by mapping code 0 through getComboIndex.
			bool numerical = (this.sc_.PullDownList[2].Listindex == this.db_.getComboIndex(MAGNEWConstant.APPLICATION_PULSE_WIDTH_TYPE, NUMERICAL));
			this.sc_.LabelList[3].Enabled = numerical;
			this.sc_.TextBoxList[3].Enabled = numerical;
		}

		/***
		 * 前チェック確認
		 * @param msgNo
		 */
		private int preCheck(int msgNo){
			int ret = 0;

			bool confirmMsg = true;

			// Compares trimmed text exactly: if the database text is "1.0" and the box holds "1",
			// this counts as a change and the prompt appears. The width value is compared even
			// when its box is disabled.
			if(this.sc_.TextBoxList[1].Value.Trim().Equals(this.db_.getPulseWeight())
				&& this.sc_.PullDownList[8].Listindex == this.db_.getUnitIndex(MAGNEWConstant.APPLICATION_UNITS_PULSE, this.db_.pulse_weight_unit)
				&& this.sc_.PullDownList[2].Listindex == this.db_.getComboIndex(MAGNEWConstant.APPLICATION_PULSE_WIDTH_TYPE, this.db_.getPulseWidthCode())
				&& this.sc_.TextBoxList[3].Value.Trim().Equals(this.db_.getPulseWidthValue())
				&& this.sc_.PullDownList[4].Listindex == this.db_.getComboIndex(MAGNEWConstant.APPLICATION_DROPOUT, this.db_.getDropoutCode())){
				confirmMsg = false;
			}

			if(confirmMsg){
				// CheckMsg returns 0 to proceed or 1 to stay.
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

			// An msgNo that matches neither case leaves msg empty, but the question is still
			// shown.
			switch (msgNo)
			{
				case MSG_UNCONFIRM:
					msg = rm_.GetString("10165")/*未確定　移行しますか？*/;
					break;
				case MSG_NO_SEND:
					msg = rm_.GetString("10341")/*未送信　移行しますか?*/;
					break;
			}

			if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10079")/*はい*/);
			}
			else
			{
				// Callers act only on 0, so 1 keeps the user on this screen.
				ret = 1;
				log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10080")/*いいえ*/);
			}

			return ret;
		}

		/***
		 * ログ出力
		 */
		private void writeLog() {
			string unit = "";
			// A negative Listindex means no unit is selected, so the unit is logged as empty
			// instead of indexing into the list.
			if(this.sc_.PullDownList[8].Listindex >= 0){
				unit = this.sc_.PullDownList[8].ListItem[this.sc_.PullDownList[8].Listindex];
			}
			// Logs weight label, value, unit, width label, value and ms label; the width type and
			// dropout are not logged.
			this.log_.write_log(this.title_, this.sc_.LabelList[0].Value + " " + this.sc_.TextBoxList[1].Value + " " + unit
				+ ", " + this.sc_.LabelList[3].Value + " " + this.sc_.TextBoxList[3].Value + " " + this.sc_.LabelList[17].Value);
		}
	}
}
