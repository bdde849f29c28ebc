/*
 * Runs a two-column settings screen that reads four groups of function settings from the device,
 * shows them as linked pull-downs plus one preset text box, and writes them back. designDisplay
 * must run first, because it fetches the communication object, the database and the choice-list
 * builder that later methods use, and it lays out sc_'s labels, pull-downs, text box and command
 * buttons. A read goes through readCommand into db_. setData then copies db_ values into the
 * pull-downs and rebuilds each dependent list from the choices above it. sendData packs the
 * selections into bytes and sends up to three writes, and every navigation path first calls
 * preCheck, which asks for confirmation only when the screen differs from db_.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// MAGNEWFunctionConf の概要の説明です。
	/// </summary>
	public class MAGNEWFunctionConf : MAGNEWPnlTwoColsForm
	{
		private ResourceManager rm_ = null;			//リソースマネージャ
		private LogOut log_ = null;					//ログ更新用インスタンス
		private MAGNEWDatabase db_ = null;					//共有データ管理
		private MAGNEWForm.ScreenControl sc_ = null;		//読込先deviceからのデータ保持
		private MAGNEWCommunication com_;		//通信
		private MAGNEWFunctionConfData cldata_ = null;
		private readonly float DEFAULT_FONTSIZE = 9.75f;
		private readonly float SMALL_FONTSIZE = 7.75f;

		//入力文字チェック範囲
		private readonly string INPUT_PAD_MIN = "0000000000";
		private readonly string INPUT_PAD_MAX = "9999999999";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MAGNEWFunctionConf()
		{
			// The constructor sets only what does not depend on comStack_; the communication
			// objects are fetched later in designDisplay.
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			sc_ = GetInstance();
		}

		/// <summary>
		/// デザイン表示用処理
		/// </summary>
		/// <returns>true:継承元フォームの共通処理を通過させない　false:継承元フォームの共通処理を実行する</returns>
		public override bool designDisplay()
		{
			// com_, db_ and cldata_ stay null until this runs, so collectdata, the click handlers
			// and selectChange all depend on designDisplay having run first.
			com_ = (MAGNEWCommunication)comStack_;
			db_ = (MAGNEWDatabase)comStack_.db;
			// The getHwDido code picks which table set cldata_ uses for every choice list on this
			// screen.
			cldata_ = new MAGNEWFunctionConfData(rm_,db_.getHwDido());

			//タイトル設定
			title_ = rm_.GetString("30007");

			ArrayList alList = new ArrayList();
			//初期化
			sc_.LabelList[0] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				rm_.GetString("30177"),
				0,
				null,
				false,
				"0",
				"",
				"",
				"",
				"");

			sc_.LabelList[1] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				rm_.GetString("30178"),
				0,
				null,
				false,
				"0",
				"",
				"",
				"",
				"");

			sc_.LabelList[2] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				rm_.GetString("30179"),
				0,
				null,
				false,
				"0",
				"",
				"",
				"",
				"");

			sc_.LabelList[3] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				rm_.GetString("30180"),
				0,
				null,
				false,
				"0",
				"",
				"",
				"",
				"");

			// LabelList slot 4 is left empty; labels 0, 1, 2, 3 and 5 pair with pull-downs 0, 1, 4
			// and 6 and text box 2 when writeLog builds its line.
			sc_.LabelList[5] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				rm_.GetString("30181"),
				0,
				null,
				false,
				"0",
				"",
				"",
				"",
				"");

			// 	ComboBox
			string[] sItem = new string[]{};
			// Only the Range list is filled here. Lists 1, 4 and 6 start from the empty sItem
			// array, and setData fills them after the first read.
			sc_.PullDownList[0] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				"",
				0,
				cldata_.getRangeCombData(),
				false,
				"0",
				"",
				"",
				"",
				"",
				SMALL_FONTSIZE);
			sc_.PullDownList[0].Type = MAGNEWForm.ColControl.DataType.rightFixedPullDown;

			sc_.PullDownList[1] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				"",
				0,
				sItem,
				false,
				"0",
				"",
				"",
				"",
				"",
				SMALL_FONTSIZE);
			sc_.PullDownList[1].Type = MAGNEWForm.ColControl.DataType.rightFixedPullDown;

			sc_.PullDownList[4] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				"",
				0,
				sItem,
				false,
				"0",
				"",
				"",
				"",
				"",
				SMALL_FONTSIZE);
			sc_.PullDownList[4].Type = MAGNEWForm.ColControl.DataType.longPullDown;

			sc_.PullDownList[6] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				"",
				0,
				sItem,
				false,
				"0",
				"",
				"",
				"",
				"",
				SMALL_FONTSIZE);
			sc_.PullDownList[6].Type = MAGNEWForm.ColControl.DataType.longPullDown;

			//	TextBox(Spin付)
			sc_.TextBoxList[2] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.bottom,
				"",
				0,
				null,
				true,
				"7",
				rm_.GetString("30136"),
				INPUT_PAD_MIN,
				INPUT_PAD_MAX,
				"");

			//コマンドボタン
			sc_.CmdButtonList[(int)FunctionConfCmd.Initial] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.top,
				rm_.GetString("10038"),
				0,
				null,
				false,
				"0",
				"",
				"",
				"",
				"");

			sc_.CmdButtonList[(int)FunctionConfCmd.Read] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.top,
				rm_.GetString("10039"),
				0,
				null,
				false,
				"0",
				"",
				"",
				"",
				"");

			sc_.CmdButtonList[(int)FunctionConfCmd.Write] = new MAGNEWForm.ColControl(
				true,
				true,
				MAGNEWForm.ColControl.LayerType.top,
				rm_.GetString("10040"),
				0,
				null,
				false,
				"0",
				"",
				"",
				"",
				"");

			alList.Add(sc_);
			// The screen has a single page, so page 0 is the only entry. Returning false lets the
			// base form's common processing run.
			alScreenObject = alList;

			page = 0;
			screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];
			return false;
		}

		/// <summary>
		/// マニュアル表示処理
		/// </summary>
		public override void dispManual()
		{
			string filedir = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			base.manualShow(filedir,MAGNEWConstant.MANUAL_FUNCTION_CONF);
		}

		/// <summary>
		/// 画面データ読み込み
		/// </summary>
		/// <returns>true 成功 / false 失敗または中止</returns>
		public override bool collectdata()
		{
			// On the initial load, only the groups whose db_ read flags are still false are read.
			return readCommand(false);
		}

		/// <summary>
		/// 画面表示
		/// </summary>
		/// <returns>true 現在メモリ上にある値で画面表示更新する / false 新規に画面表示更新する</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// ボタンクリック
		/// </summary>
		/// <param name="index">ボタンインデックス</param>
		/// <returns>遷移先管理番号（0：継承元で処理）</returns>
		public override int btnCommand_Click(int index)
		{
			int index1 = 0;
			switch(index)
			{
				case (int)FunctionConfCmd.Initial:	//初期化
					// preCheck yields 0 when the screen matches db_ or the user answers Yes, and 1
					// when the user answers No. The action runs only when that result equals
					// Read_Resume.
					if(preCheck((int)MsgIndex.msgInitial) == (int)CommFormForm.InitialData.Read_Resume){
						index1 = (int)MAGNEWWindowAdmin.Hwc_Mapping;
					}
					break;
				case (int)FunctionConfCmd.Read:	//読込
					if(preCheck((int)MsgIndex.msgRead) == (int)CommFormForm.InitialData.Read_Resume){
						// Passing true re-reads all four groups whatever the db_ flags say, then
						// refreshes the screen.
						readCommand(true);
					}
					break;
				case (int)FunctionConfCmd.Write:	//書込
					sendData();
					break;
			}

			return index1;
		}

		/// <summary>
		/// メニューボタンクリック
		/// </summary>
		/// <param name="index">ボタンインデックス</param>
		/// <returns>遷移先管理番号（0：継承元で処理）</returns>
		public override int btnMenu_Click(int index)
		{
			return (int)CommFormForm.InitialData.Function;
		}

		/// <summary>
		/// 指定したコマンド項目のデータが変更された場合に発生するイベント
		/// </summary>
		/// <param name="index">コマンド項目のインデックス</param>
		/// <returns>遷移番号 0</returns>
		public override int selectChange(int index)
		{
			// Range変更時、あるいはBuiltInFunction変更時
			if(index == 0 || index == 1){
				// A Range change (index 0) rebuilds the builtin, input and output lists. A builtin
				// change (index 1) keeps the builtin list, rebuilds the input and output lists,
				// and refreshes the preset box again.
				setData(index);
				if(index == 1){
					viewPresetValue();
				}
			}
			return (int)CommFormForm.InitialData.Function;
		}

		/// <summary>
		/// Homeボタンクリック
		/// </summary>
		/// <param name="index">ボタンインデックス</param>
		/// <returns>遷移先管理番号（0：継承元で処理）</returns>
		public override int btnHome_Click(int index)
		{
			// Home, Summary, Setting and Display all return the preCheck result as the transition
			// number: 0 when nothing changed or the user confirmed, 1 when the user declined.
			return preCheck((int)MsgIndex.msgInitial);
		}

		/// <summary>
		/// Summaryボタンクリック
		/// </summary>
		/// <param name="index">ボタンインデックス</param>
		/// <returns>遷移先管理番号（0：継承元で処理）</returns>
		public override int btnSummary_Click(int index)
		{
			return preCheck((int)MsgIndex.msgInitial);
		}

		/// <summary>
		/// Settingボタンクリック
		/// </summary>
		/// <param name="index">ボタンインデックス</param>
		/// <returns>遷移先管理番号（0：継承元で処理）</returns>
		public override int btnSetting_Click(int index)
		{
			return preCheck((int)MsgIndex.msgInitial);
		}

		/// <summary>
		/// Displayボタンクリック
		/// </summary>
		/// <param name="index">ボタンインデックス</param>
		/// <returns>遷移先管理番号（0：継承元で処理）</returns>
		public override int btnView_Click(int index)
		{
			return preCheck((int)MsgIndex.msgInitial);
		}

		/// <summary>
		/// 入力パッド情報設定
		/// </summary>
		/// <param name="index">項目インデックス</param>
		public override void setInputPadInfo(int index)
		{
		}

		/// <summary>
		/// 設定値を機器から読出し
		/// </summary>
		/// <param name="reading"></param>
		private bool readCommand(bool reading)
		{
			// ret starts true so that when getProgressCount returns 0, no read happens and the
			// screen is still refreshed from db_.
			bool ret = true;
			int retry = 0;
			bool[] bflg = null;
			ulong mRetransCnt;
			if(reading) {
				// Each flag slot maps by position to one read in the loop below: 0 is the function
				// set, 1 the hardware configuration, 2 the preset value and 3 the extended DIO
				// function. A false flag means the group is read.
				bflg = new bool[]{
					false,
					false,
					false,
					false
				};
			}else{
				bflg = new bool[]{
					db_.func_set_readflg,
					db_.hw_conf_readflg,
					db_.preset_val_readflg,
					db_.dio_func_readflg
				};
			}

			// プログレスバー表示開始
			retry = comStack_.getProgressCount(bflg);
			if(retry > 0) {
				comStack_.showProgress(retry);
				for(int i = 0; i < bflg.Length; i++) {
					switch(i) {
						case 0:

							if(!bflg[i]){
								ret = com_.read_function_set(true,1,out mRetransCnt);
							}
							break;
						case 1:
							if(!bflg[i]){
								ret = com_.read_hw_conf(true,1,out mRetransCnt);
							}
							break;
						case 2:
							if(!bflg[i]){
								ret = com_.read_preset_value(1,out mRetransCnt);
							}
							break;
						case 3:
							if(!bflg[i]){
								ret = com_.read_extended_dio_func(1,out mRetransCnt);
							}
							break;
					}
					// The loop stops at the first failed read. Later groups are skipped, the
					// progress bar is still closed, and the screen is not refreshed.
					if(!ret){
						break;
					}
				}
				//プログレスバー非表示
				comStack_.closeProgress();
			}

			// setData(-1) has to follow a successful read because it takes every selection from
			// db_; writeLog then records the values now shown.
			if(ret){
				//画面表示データ更新
				setData(-1);
				writeLog();
			}
			return ret;
		}

		/// <summary>
		/// 設定値を機器へ送出
		/// </summary>
		private bool sendData()
		{
			// ret carries over between steps, so a skipped step 1 or 2 keeps the result of the
			// step before it.
			bool ret = false;
			byte dio_func = 0;
			byte[] func_set = new byte[3];
			ulong mRetransCnt;
			//確認メッセージ
			if(CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes){
				//処理に関するログのみ採取
				log_.write_log(Title,rm_.GetString("10078") + ", " + rm_.GetString("10079"));

				// There are three progress steps, one per write. Skipped writes still advance the
				// bar through setProgressValue.
				comStack_.showProgress(3);

				for(int i=0;i<3;i++) {
					switch(i) {
						//Function Setting
						case 0:
							func_set = getFuncSetWriteData(out dio_func);
							ret = com_.write_func_set(1,func_set,out mRetransCnt);
							break;
						//DIO機能設定データ
						case 1:
							// getFuncSetWriteData sets the low nibble of func_set[2] to 0x0f only
							// when the output choice carries extended DIO data, so dio_func is
							// sent only in that case.
							if((func_set[2] & 15) == 15){
								ret = com_.write_extended_dio_func(1, dio_func, out mRetransCnt);
							}else{
								comStack_.setProgressValue();
							}
							break;
						//Remote Level設定
						case 2:
							// The BCD value is built only when the preset will be sent.
							// This tests the preset text box's Enabled flag, which viewPresetValue
							// toggles.
							if(!sc_.TextBoxList[2].Enabled){
								comStack_.setProgressValue();
							}
							else{
								// db_ converts the trimmed text from BCD digits into bytes before
								// it is sent.
								byte[] write_val = db_.getBCDToByte(sc_.TextBoxList[2].Value.Trim());
								ret = com_.write_preset_value(1,write_val,out mRetransCnt);
							}
							break;
					}
					if(!ret){
						break;
					}
				}

				//プログレスバー非表示
				comStack_.closeProgress();

				if(ret){
					writeLog();
				}
			}else{
				//取り消し
				//処理に関するログのみ採取
				log_.write_log(Title,rm_.GetString("10078") + ", " + rm_.GetString("10080"));
			}
			// The method returns true whether the user cancels or a write fails; a failure shows
			// only in the missing log entry.
			return true;
		}

		/// <summary>
		/// 機器書込み用データ作成
		/// </summary>
		/// <returns></returns>
		private byte[] getFuncSetWriteData(out byte dio_func)
		{
			byte tmp;
			byte[] func_set = new byte[3];
			// dio_func stays 0 unless the output code's high nibble is 0x10.
			dio_func = 0;//変更されない場合は送られない

			// Byte 0 is passed through unchanged from db_.func_set; only bytes 1 and 2 are built
			// from the screen.
			func_set[0] = db_.func_set[0];
			func_set[1] = 0;

			tmp = db_.getComboCode(MAGNEWConstant.APPLICATION_FUNC_RANGE,sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex]);
			// Byte 1 packs the range code into the high nibble and the builtin code into the low
			// nibble, each masked to 4 bits. For example, range 0x3 with builtin 0x2 gives 0x32.
			func_set[1] |= (byte)((tmp & 0x0f) << 4);
			tmp = db_.getComboCode(MAGNEWConstant.APPLICATION_FUNC_BUILTIN,sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex]);
			func_set[1] |= (byte)(tmp & 0x0f);

			func_set[2] = 0;
			tmp = db_.getComboCode(MAGNEWConstant.APPLICATION_FUNC_INPUT,sc_.PullDownList[4].ListItem[sc_.PullDownList[4].Listindex]);
			func_set[2] |= (byte)((tmp & 0x0f) << 4);

			tmp = db_.getComboCode(MAGNEWConstant.APPLICATION_FUNC_OUTPUT,sc_.PullDownList[6].ListItem[sc_.PullDownList[6].Listindex]);
			// An output code with high nibble 0x10 sets the low nibble of byte 2 to 0x0f and
			// returns its own low nibble as dio_func. For example, input 0x4 with output 0x15
			// gives func_set[2] = 0x4F and dio_func 0x05, while output 0x03 gives 0x43 and
			// dio_func 0.
			if((tmp & 0xf0) == 0x10){
				func_set[2] |= 0x0f;
				dio_func = (byte)(tmp & 0x0f);	//書込み用DIO機能設定データ
			}else{
				func_set[2] |= (byte)(tmp & 0x0f);
			}
			return func_set;
		}

		/// <summary>
		/// Combobox設定
		/// </summary>
		/// <param name="type"></param>
		private void setData(int type)
		{
			string range = "";
			string buitin = "";
			string input = "";
			string output = "";

			// Type -1 takes the selections from the db_ codes after a read, and type 0 or 1 takes
			// the current screen selections. Any other type leaves all four strings empty.
			if(type == -1) {
				range = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_RANGE,db_.getRangeIndex());
				buitin = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_BUILTIN,db_.getBuiltInCode());
				input = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_INPUT,db_.getStatusInputCode());
				output = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_OUTPUT,db_.getStatusOutputCode());

				// The Range list has been fixed since designDisplay, so only its index is set
				// here.
				sc_.PullDownList[0].Listindex = getComboIndex(0,range);
			}else if(type == 0 || type == 1) {
				range = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
				buitin = sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];
				input = sc_.PullDownList[4].ListItem[sc_.PullDownList[4].Listindex];
				output = sc_.PullDownList[6].ListItem[sc_.PullDownList[6].Listindex];
			}

			// Range選択時
			if(type == -1 || type == 0) {
				// The builtin list is rebuilt only when the range may have changed; for type 1 the
				// user's builtin choice stays as it is.
				sc_.PullDownList[1].ListItem = cldata_.getBuitinCombData(range);
				sc_.PullDownList[1].Listindex = getComboIndex(1,buitin);
			}
			// The lists are rebuilt in the order range, builtin, input, output because each list
			// depends on the choices above it. A previous selection that is missing from a new
			// list falls back to index 0.
			sc_.PullDownList[4].ListItem = cldata_.getStatusInputCombData(range,buitin);
			sc_.PullDownList[4].Listindex = getComboIndex(4,input);
			sc_.PullDownList[6].ListItem = cldata_.getStatusOutputCombData(range,buitin,input);
			sc_.PullDownList[6].Listindex = getComboIndex(6,output);

			viewPresetValue();
		}

		/// <summary>
		/// Returns the index of the first item equal to val, or 0 when none matches, so a stale
		/// value selects the first entry.
		/// </summary>
		private int getComboIndex(int index,string val)
		{
			int ret = 0;
			string[] combo = sc_.PullDownList[index].ListItem;
			for (int i =0;i < combo.Length;i++){
				if(combo[i].Equals(val)){
					ret = i;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// The preset box is enabled only when the builtin selection equals resource 30230, and it
		/// then shows db_'s preset converted from BCD and formatted. Otherwise it is disabled and
		/// shows the resource 10212 text.
		/// </summary>
		private void viewPresetValue()
		{
			// Remote出力（予備値設定）がBuiltInで選択された時だけ有効
			if(rm_.GetString("30230").Equals(sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex])){
				sc_.TextBoxList[2].Enabled = true;
				sc_.TextBoxList[2].Value = StringUtil.formatString(db_.getByteToBCD(db_.preset_val));
			}else{
				sc_.TextBoxList[2].Enabled = false;
				sc_.TextBoxList[2].Value = rm_.GetString("10212");
			}
		}

		/// <summary>
		/// ログの更新を行う
		/// </summary>
		private void writeLog()
		{
			// Builds label and value pairs in the order Range, builtin, preset (only when
			// enabled), status input, status output.
			string sLogData = "";
			sLogData = sc_.LabelList[0].Value + " " + sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];//Range
			sLogData = sLogData + ", " + sc_.LabelList[1].Value + " " + sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];//BuiltinFunction
			if(sc_.TextBoxList[2].Enabled){
				sLogData = sLogData + ", " + sc_.LabelList[2].Value + " " + sc_.TextBoxList[2].Value;						//Remote Level
			}
			sLogData = sLogData + ", " + sc_.LabelList[3].Value + " " + sc_.PullDownList[4].ListItem[sc_.PullDownList[4].Listindex];//Status Input
			sLogData = sLogData + ", " + sc_.LabelList[5].Value + " " + sc_.PullDownList[6].ListItem[sc_.PullDownList[6].Listindex];//Status Output

			log_.write_log(Title,sLogData);
		}

		/// <summary>
		/// 遷移前に伝送プロセスを確認しメッセージを表示する
		/// </summary>
		/// <param name="msgNo">メッセージ番号(0-2)</param>
		/// <returns>処理終了時のメッセージで選択されたボタンの値</returns>
		private int preCheck(int msgNo)
		{
			// ret 0 means that no confirmation was needed.
			int ret = 0;
			string range = "";
			string buitin = "";
			string input = "";
			string output = "";
			bool bInitial = true;
			// The nested comparisons stop at the first field that differs, and a disabled preset
			// box is not compared. The dialog is skipped only when range, builtin, preset, input
			// and output all match db_.
			range = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_RANGE,db_.getRangeIndex());
			if (range.Equals(sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex])){
				buitin = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_BUILTIN,db_.getBuiltInCode());
				if (buitin.Equals(sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex])){
					if (!sc_.TextBoxList[2].Enabled || sc_.TextBoxList[2].Value.Trim().Equals(db_.getByteToBCD(db_.preset_val))){
						input = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_INPUT,db_.getStatusInputCode());
						if (input.Equals(sc_.PullDownList[4].ListItem[sc_.PullDownList[4].Listindex])){
							output = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_OUTPUT,db_.getStatusOutputCode());
							if (output.Equals(sc_.PullDownList[6].ListItem[sc_.PullDownList[6].Listindex])){
								bInitial = false;
							}
						}
					}
				}
			}

			if(bInitial){
				ret = CheckMsg(msgNo);
			}
			return ret;
		}
		/// <summary>
		/// Shows the confirmation chosen by msgNo with the second button as default. It returns 0
		/// on Yes and 1 otherwise, and logs either answer. A msgNo other than initial or read shows
		/// an empty message.
		/// </summary>
		private int CheckMsg(int msgNo)
		{
			int ret = 0;
			string msg1 = "";
			MessageBoxDefaultButton btn1 = MessageBoxDefaultButton.Button2;
			switch(msgNo){
				case ((int)MsgIndex.msgInitial):
					msg1 = rm_.GetString("10165");
					break;
				case ((int)MsgIndex.msgRead):
					msg1 = rm_.GetString("10341");
					break;
				default:
					break;
			}
			if(CommonCommand.QuestionMessage(msg1,"", btn1) == DialogResult.Yes){
				//処理に関するログのみ採取
				log_.write_log(title_,msg1 + ", " + rm_.GetString("10079"));
			}else{
				ret = 1;
				log_.write_log(title_,msg1 + ", " + rm_.GetString("10080"));
			}
			return ret;
		}
	}
}
