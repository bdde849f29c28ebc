/*
 * Runs the screen that sets, clears and reads back the device's dummy input percentage. Menu
 * buttons send a fixed or typed percentage, clear it, or read the input, travel and drive values,
 * and each path ends by formatting the values into labels and writing a log line. Every device
 * call goes through the AVPCommunication cast of comStack_ between showProgress and closeProgress.
 * Values that are read back are kept in dummyInput_, travel_ and drive_, and a DataSet method
 * turns them into label text through AVPDatabase. The click handlers read and write the label and
 * text-box slots that designDisplay places in sc.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst;


namespace Selrinia.AVP.form{
	/// <summary>
	/// Its menu, command and home handlers are called with button indexes, and every handler
	/// returns an int code, which is 0 on most paths.
	/// </summary>
	public class AVPDummyInputSignal : AVPDummyInputSignalForm{

		/// <summary>
		/// リソース管理
		/// </summary>
		private System.Resources.ResourceManager rm;

		/// <summary>
		/// Shared logger taken from LogOut.GetInstance; it records each confirmation answer and
		/// each value shown.
		/// </summary>
		private Selrinia.Comm.SFCabst.LogOut log;
		/// <summary>
		/// Reassigned from comStack_.db at the start of each DataSet method, just before values are
		/// formatted.
		/// </summary>
		private AVPDatabase db;
		private SessionContext session;
		/// <summary>
		/// Screen layout taken in the constructor; designDisplay fills its slots, and the handlers
		/// read labels 5 and 6 and text box 0 from it.
		/// </summary>
		private Selrinia.AVP.form.AVPForm.ScreenControl sc;
		/// <summary>
		/// Last values read from the device. dummyInput_ changes only after a successful read, and
		/// travel_ and drive_ change only in collectdata2 and collectdataTravelDrive.
		/// </summary>
		private float dummyInput_;
		private float travel_;
		private float drive_;

		
		/// <summary>
		/// rm must be set here because every caption, prompt and log text on this screen is looked
		/// up through it.
		/// </summary>
		public AVPDummyInputSignal()
		{
			rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();

			session = app_.getSession();
			sc = GetInstance();
		}
		/// <summary>
		/// Returns false and does nothing else.
		/// </summary>
		public override bool show(){
			return false;
		}
		/// <summary>
		/// メニューボタンのイベント処理
		/// </summary>
		/// <returns></returns>
		public override int btnMenu_Click(int index){
			int ret = 0;
			double val;
			string strVal;

			// Indexes 1 to 5 send the fixed fractions 1.0, 0.75, 0.5, 0.25 and 0 with the matching
			// caption. Index 6 sends the typed percentage, 7 clears the dummy input and 12 reads
			// travel and drive. Other indexes do nothing, and the result is 0 whatever the device
			// calls return.
			switch(index){
				case 1:
					val = 1.0;
					strVal = rm.GetString("10412");
					collectdataInput(index, val, strVal);
					break;
				case 2:
					// A fraction, not a percent: 0.75 is sent as is and later logged by DataSet as
					// 75.
					val = 0.75;
					strVal = rm.GetString("10413");
					collectdataInput(index, val, strVal);
					break;
				case 3:
					val = 0.5;
					strVal = rm.GetString("10414");
					collectdataInput(index, val, strVal);
					break;
				case 4:
					val = 0.25;
					strVal = rm.GetString("10415");
					collectdataInput(index, val, strVal);
					break;
				case 5:
					val = 0;
					strVal = rm.GetString("10416");
					collectdataInput(index, val, strVal);
					break;
				case 6:
					setOutput();
					break;
				case 7:
					collectdataDelete();
					break;
				case 12:
					collectdataTravelDrive();
					break;
				default:
					break;
			}

			return ret;
		}
		/// <summary>
		/// コマンドボタンのイベント処理
		/// </summary>
		/// <param name="index"></param>
		public override int btnCommand_Click(int index){
			int ret = 0;

			// Index 1 offers to clear a live dummy input, then returns 2 whatever checkData
			// decided. Index 3 rereads the values and returns 0.
			switch(index){
				case 1:
					checkData();
					ret = 2;
					break;
				case 3:
					collectdata2();
					ret = 0;
					break;
				default:
					break;
			}

			return ret;
		}

		/// <summary>
		/// プルダウン選択変更のイベント
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public override int selectChange(int i){
			// Selection changes are ignored; the result is always 0.
			return 0;
		}

		/// <summary>
		/// Reads only the input percentage. On success DataSet5 updates label 1 and logs it; on
		/// failure the screen is left as it was and false is returned.
		/// </summary>
		public override bool collectdata(){
			bool ret = false;

			ulong fc;
			float val;

			AVPCommunication com = (AVPCommunication)comStack_;

			com.showProgress(1);
			if(com.read_input_percent(1, out fc, out val)){
				dummyInput_ = val;
				ret = true;
			}
			com.closeProgress();

			if(ret){
				DataSet5();
			}

			return ret;
		}

		private bool collectdata2(){

			// Reads the input percentage first. Travel and drive are read only when labels 5 and 6
			// already hold text; a blank label calls setProgressValue in place of that read, so
			// all three progress steps are still counted.
			bool ret = false;

			ulong fc;
			float dummyInput = 0;
			float travel = 0;
			float drive = 0;

			AVPCommunication com = (AVPCommunication)comStack_;
			string input1 = sc.LabelList[5].Value;
			string input2 = sc.LabelList[6].Value;

			com.showProgress(3);
			if( com.read_input_percent(1, out fc, out dummyInput) ){
				bool ok = true;
				if( input1 == null || "".Equals(input1) ){
					comStack_.setProgressValue();
				} else {
					ok = com.read_travel(1, out fc, out travel);
				}
				if( ok ){
					if( input2 == null || "".Equals(input2) ){
						comStack_.setProgressValue();
					} else {
						ok = com.read_drive_signal(1, out fc, out drive);
					}
				}
				// The three fields are stored together, and only when every read that ran
				// succeeded. A skipped read stores 0 for its value.
				if( ok ){
					// 共通変数に格納
					dummyInput_ = dummyInput;
					travel_ = travel;
					drive_ = drive;
					ret = true;
				}
			}
			
			com.closeProgress();

			if(ret){
				DataSet1();
			}
			return ret;
		
		}
		/// <summary>
		/// ダミー入力を設定する
		/// </summary>
		/// <returns></returns>
		private bool collectdataInput(int index, double input, string strInput){
			// Builds a confirmation prompt from the caption and logs the answer. On Yes it writes
			// the fraction and reads the applied value back. Example: menu index 3 passes 0.5, the
			// device gets 0.5, and DataSet logs 50.
			bool ret = false;
			string logMsg = rm.GetString("30049") + strInput + rm.GetString("10418") + rm.GetString("10632");
			if(CommonCommand.QuestionMessage(logMsg, "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
				log.write_log(title_, logMsg + ", " + rm.GetString("10079"));
				ulong fc;
				float val = 0;

				AVPCommunication com = (AVPCommunication)comStack_;

				com.showProgress(2);
				if(com.set_dummy_input_percent(1, input, out fc)){
					// The label shows this read-back value, not the requested fraction.
					if(com.read_input_percent(1, out fc, out val)){
						dummyInput_ = val;
						ret = true;	
					}
				}
				com.closeProgress();
				if(ret){
					DataSet(input * 100);
				}
			}else{
				log.write_log(title_, logMsg + ", " + rm.GetString("10080"));
			}

			return ret;
		}

		private bool collectdataDelete(){
			// Uses the same confirm-then-log pattern as collectdataInput, but clears the dummy
			// input and shows the read-back through DataSet5. The success line is logged only when
			// both the clear and the read succeed.
			bool ret = false;
			string logMsg = rm.GetString("10437") + rm.GetString("10632");
			if(CommonCommand.QuestionMessage(logMsg, "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
				log.write_log(title_, logMsg + ", " + rm.GetString("10079"));
				ulong fc;
				float val;	

				AVPCommunication com = (AVPCommunication)comStack_;

				com.showProgress(2);
				if(com.clr_dummy_input_percent(1, out fc)){
					if(com.read_input_percent(1, out fc, out val)){
						dummyInput_ = val;
						log.write_log(title_, rm.GetString("10556"));
						ret = true;
					}
				}
				com.closeProgress();
				if(ret){
					DataSet5();
				}
			}else{
				log.write_log(title_, logMsg + ", " + rm.GetString("10080"));
			}

			return ret;
		}
		/// <summary>
		/// Returns true when no dummy input is present, or when the user says Yes and both the
		/// clear and the status reread succeed. A declined prompt or a failed first status read
		/// returns false.
		/// </summary>
		private bool checkData(){
			AVPCommunication com = (AVPCommunication)comStack_;
			AVPDatabase db = (AVPDatabase)comStack_.db;
			ulong fc;
			bool ret = false;
			bool flg = false;

			com.showProgress(3);
			// ステータスの取得
			if(com.readStatus(true, 1, out fc)){
				// ダミー入力信号状態を確認
				byte[] status = db.status;
				// Only bit 0x04 of byte 1 in db.status is tested.
				byte val = status[1];
				int mask = 0x04;

				// 異常時は、終了ダイアログを出さない
				if((val & mask) == mask){		// ダミー入力有、クリアする
					if(CommonCommand.QuestionMessage(rm.GetString("10438"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
						log.write_log(title_, rm.GetString("10438") + ", " + rm.GetString("10079"));
						if(com.clr_dummy_input_percent(1, out fc)){
							flg = true;
							ret = com.readStatus(true, 1, out fc);
						}
					}else{
						log.write_log(title_, rm.GetString("10438") + ", " + rm.GetString("10080"));
						// Progress is forced to 100 on the paths that skip the remaining device
						// calls.
						comStack_.setProgressValue(100);
					}
				}else{		// ダミー入力無
					comStack_.setProgressValue(100);
					ret = true;
				}

			}
			com.closeProgress();
			// flg is set once the clear succeeds, even if the status reread then fails, so the
			// success line is logged in that case too.
			if(flg){
				log.write_log(Title, rm.GetString("10556"));
			}

			return ret;
		}

		/// <summary>
		/// input is the requested percentage and goes into the log format string. The label shows
		/// the device's read-back value, converted by getCurrentValue.
		/// </summary>
		private void DataSet(double input){
			// 派生クラスからアクセス
			db = (AVPDatabase)comStack_.db;

			sc.LabelList[1].Value = db.getCurrentValue(dummyInput_);

			log.write_log(title_, string.Format(
				rm.GetString("10551"),
				input.ToString()));
		}

		/// <summary>
		/// Labels 5 and 6 are checked for text before they are overwritten, which is the same skip
		/// rule as in collectdata2. Only values that were actually read are shown and added to the
		/// log line, and labels 2, 7 and 8 supply the text that follows each value.
		/// </summary>
		private void DataSet1(){
			string logMsg = "";
			string input1 = sc.LabelList[5].Value;
			string input2 = sc.LabelList[6].Value; 

			// 派生クラスからアクセス
			db = (AVPDatabase)comStack_.db;

			sc.LabelList[1].Value = db.getCurrentValue(dummyInput_);

			logMsg = rm.GetString("10621") + " " + sc.LabelList[1].Value + sc.LabelList[2].Value;

			if( input1 != null && !"".Equals(input1) ){
				sc.LabelList[5].Value = db.getTravel(travel_);
				logMsg += ", " + rm.GetString("10402") + " " + sc.LabelList[5].Value + sc.LabelList[7].Value;
			}
			if( input2 != null && !"".Equals(input2) ){
				sc.LabelList[6].Value = db.getDriveSignal(drive_);
				logMsg += ", " + rm.GetString("10417") + " " + sc.LabelList[6].Value + sc.LabelList[8].Value;
			}

			log.write_log(title_, logMsg);
		}
		/// <summary>
		/// Shows and logs only the input percentage.
		/// </summary>
		private void DataSet5(){
			// 派生クラスからアクセス
			db = (AVPDatabase)comStack_.db;

			sc.LabelList[1].Value = db.getCurrentValue(dummyInput_);

			log.write_log(title_, rm.GetString("10621") + " " + sc.LabelList[1].Value + sc.LabelList[2].Value);
		}
		/// <summary>
		/// Shows and logs both travel and drive with no check, because collectdataTravelDrive reads
		/// the two together.
		/// </summary>
		private void DataSet6(){
			// 派生クラスからアクセス
			db = (AVPDatabase)comStack_.db;

			sc.LabelList[5].Value = db.getTravel(travel_);
			sc.LabelList[6].Value = db.getDriveSignal(drive_);


			log.write_log(title_, rm.GetString("10402") + " " + sc.LabelList[5].Value + sc.LabelList[7].Value
					 + ", " + rm.GetString("10417") + " " + sc.LabelList[6].Value + sc.LabelList[8].Value);
		}
		
		/// <summary>
		/// 画面を構成する
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay(){
			// Fills one page of controls and makes it the current screen; returns false. Slot
			// indexes must stay in step with the handlers: label 1 holds the input value, and
			// labels 5 and 6 hold travel and drive. Captions 10412 to 10416 in button slots 0 to 4
			// are the same strings btnMenu_Click uses for indexes 1 to 5.
			title_ = rm.GetString("10321");

			ArrayList alScrObj = new ArrayList();

			sc.ButtonList[0] = new ColControl(true, true, 1, rm.GetString("10412"), 0, null, false, "0", "", "", "", "", 0f);
			sc.LabelList[0] = new ColControl(true, true, 1, rm.GetString("10622"), 0, null, false, "0", "", "", "", "", 0f);
			sc.ButtonList[1] = new ColControl(true, true, 1, rm.GetString("10413"), 0, null, false, "0", "", "", "", "", 0f);
			sc.LabelList[1] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0f);
			sc.LabelList[2] = new ColControl(true, true, 1, rm.GetString("10388"), 0, null, false, "0", "", "", "", "", 0f);
			sc.ButtonList[2] = new ColControl(true, true, 1, rm.GetString("10414"), 0, null, false, "0", "", "", "", "", 0f);
			sc.ButtonList[3] = new ColControl(true, true, 1, rm.GetString("10415"), 0, null, false, "0", "", "", "", "", 0f);
			sc.ButtonList[5] = new ColControl(true, true, 1, rm.GetString("10222"), 0, null, false, "0", "", "", "", "", 0f);
			sc.ButtonList[4] = new ColControl(true, true, 1, rm.GetString("10416"), 0, null, false, "0", "", "", "", "", 0f);
			sc.ButtonList[6] = new ColControl(true, true, 1, rm.GetString("10223"), 0, null, false, "0", "", "", "", "", 0f);
			sc.LabelList[3] = new ColControl(true, true, 1, rm.GetString("10402"), 0, null, false, "0", "", "", "", "", 0f);
			sc.LabelList[5] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0f);
			sc.LabelList[7] = new ColControl(true, true, 1, rm.GetString("10388"), 0, null, false, "0", "", "", "", "", 0f);
			sc.LabelList[4] = new ColControl(true, true, 1, rm.GetString("10417"), 0, null, false, "0", "", "", "", "", 0f);
			sc.LabelList[6] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0f);
			sc.LabelList[8] = new ColControl(true, true, 1, rm.GetString("10388"), 0, null, false, "0", "", "", "", "", 0f);
			sc.ButtonList[11] = new ColControl(true, true, 1, rm.GetString("10404"), 0, null, false, "0", "", "", "", "", 0f);

			sc.CmdButtonList[0] = new ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0", "", "", "", "", 0f);
			sc.CmdButtonList[2] = new ColControl(true, true, 1, rm.GetString("10039"), 0, null, false, "0", "", "", "", "", 0f);

			// 2.10対応　％入力を追加する為、調整
			sc.LabelList[9] = new ColControl(false, true, 1, rm.GetString("10234"), 0, null, false, "0", "", "", "", "", 0f);
			// Text box 0 holds the percentage that setOutput divides by 100. This group is built
			// with false as its first argument, unlike the controls above.
			sc.TextBoxList[0] = new ColControl(false, true, 2, "", 0, null, true, "2", rm.GetString("30047"), "-1.25", "125", "", 0f);
			sc.LabelList[10] = new ColControl(false, true, 1, rm.GetString("10388"), 0, null, false, "0", "", "", "", "", 0f);
			sc.ButtonList[9] = new ColControl(false, true, 1, rm.GetString("10235"), 0, null, false, "0", "", "", "", "", 0f);
			sc.ButtonList[10] = new ColControl(false, true, 1, rm.GetString("10236"), 0, null, false, "0", "", "", "", "", 0f);

			sc.CmdButtonList[1] = new ColControl(false, true, 1, rm.GetString("10038"), 0, null, false, "0", "", "", "", "", 0f);

			// The screen has one page, so page 0 is the only screen.
			alScrObj.Add(sc);

			this.alScreenObject = alScrObj;
			page=0;

			this.screenControl = (ScreenControl)this.alScreenObject[page];

			return false;
		}

		/// <summary>
		/// 動作量、ドライブ信号を読み込む
		/// </summary>
		/// <returns></returns>
		private bool collectdataTravelDrive(){
			
			// Both reads must succeed before either field changes, so a failed drive read keeps
			// the earlier travel_ value.
			bool ret = false;
			ulong fc;
			float tr;
			float dr;
	
			AVPCommunication com = (AVPCommunication)comStack_;

			com.showProgress(2);
			if(com.read_travel(1, out fc, out tr)){
				if(com.read_drive_signal(1, out fc, out dr)){
					travel_ = tr;
					drive_ = dr;
					ret = true;
				}
			}
			com.closeProgress();
			if(ret){
				DataSet6();
			}
			
			return ret;
		
		}
		/// <summary>
		/// 設定パラメータをログ出力する
		/// </summary>
		private void writeLog(){
			// Builds one log line from text boxes 0 and 1, each preceded by its resource caption.
			string str = rm.GetString("10400")	+ " " + sc.TextBoxList[0].Value + ", ";
			str = str + rm.GetString("10401") + " " + sc.TextBoxList[1].Value;

			log.write_log(Title, str);

		}
		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual(){
		
			// デバイスの取得
			string filePath =  getFilePath(AVPConstant.DEVICE_AVP);
			
			// Opens this screen's manual, using the file path resolved for the AVP device.
			manualShow(filePath, AVPConstant.MANUAL_DUMMY_INPUT_SIGNAL);			
	
		}
		/// <summary>
		/// ％入力
		/// </summary>
		/// <returns></returns>
		private bool setOutput(){
			bool ret = false;
			ulong fc;
			double input;
			float val;
			string str = sc.TextBoxList[0].Value;
			AVPCommunication com = (AVPCommunication)comStack_;

			if(str != null && !"".Equals(str)){
				input = Convert.ToDouble(str) / 100;
				com.showProgress(2);
				if(com.set_dummy_input_percent(1, input, out fc)){
					if(com.read_input_percent(1, out fc, out val)){
						dummyInput_ = val;
						ret = true;	
					}
				}
				com.closeProgress();
				if(ret){
					DataSet(input * 100);
				}
			}

			return ret;
		
		}

		/// <summary>
		/// ホーム画面ボタンのイベント処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnHome_Click(int index) {
			// Index 9 runs the same status check as command 1 but ignores its result; every index
			// returns 0.
			int ret = 0;

			switch(index){
				case  0:	// 一覧
					break;
				case  9:	// 読込
					checkData();
					break;
				default:
					break;
			}
			return ret;
		}
		/// <summary>
		/// サマリー画面ボタンのイベント処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSummary_Click(int index) {
			// The summary, setting and view buttons do nothing and return 0.
			int ret = 0;

			return ret;
		}
		/// <summary>
		/// 設定画面ボタンのイベント処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSetting_Click(int index) {
			int ret = 0;

			return ret;
		}
		/// <summary>
		/// 見るボタンのイベント処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnView_Click(int index) {
			int ret = 0;

			return ret;
		}
	}
}
