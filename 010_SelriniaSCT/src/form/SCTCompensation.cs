/*
 * Drives a settings screen for pressure and temperature compensation: it reads the device's
 * formula, form, sensor type, reference values, units and compensation coefficient through the
 * communication object, shows them, and writes edited values back. `designDisplay` must run first,
 * because it builds the label, combo box, text box and button lists in `sc_` that every other
 * method indexes into. `collectdata`, `reRead` and `sendData` share one pattern: a series of
 * device calls, a jump to a single exit label on the first failure, then `setData` or
 * `setLocalData` and `writeLog` only on full success. Unit changes reuse the shared working values
 * `Work1`, `Work2` and `Work3`, plus `PtValue`. Each is first normalised from the previous unit
 * (`beforeUnit_*`) and then rescaled into the current unit (`curPTUnitIndex_`, `curPPUnitIndex_`,
 * `Unit_ELV`). `ptLower_` and `ptUpper_` hold the PT bounds that `setUpperLower` computes and that
 * range checks, clamping and the input pad all read.
 */
using System;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.SCT.form;

namespace Selrinia.SCT.form
{
	///------------------------------------------------------------------
	/// <summary>
	/// 圧力/温度の補償の補正処理
	/// </summary>
	///------------------------------------------------------------------
	public class SCTCompensation : SCTCompensationForm
	{
		/*
		 * メンバ変数
		 */
		/** リソースマネージャ */
		private ResourceManager rm_;
		/** ログ */
		private LogOut log_;
		/** データベース */
		private SCTDatabase db_ = null;
		/** ScreenControlクラス */
		private SCTForm.ScreenControl sc_;
		/** 通信 */
		private SCTCommunication com_ = null;
		/** 補正値 */
		protected float comp_coef_ = 0;
		/** 動作 温度単位 */
		protected int beforeUnit_PT = 0;
		/** 動作 圧力単位 */
		protected int beforeUnit_PP = 0;
		/** 動作 高さ単位 */
		protected int beforeUnit_ELV = 0;
		/** PP単位(コンボボックス)のカレントの位置 */
		private int curPPUnitIndex_ = -1;
		/** PT単位(コンボボックス)のカレントの位置 */
		private int curPTUnitIndex_ = -1;
		/** PT基準値上限値 */
		private double ptUpper_ = 0;
		/** PT基準値下限値 */
		private double ptLower_ = 0;
		/**
		 * コンストラクタ
		 */
		public SCTCompensation()
		{
			// Every caption, prompt and log text comes from this resource manager, which is read
			// from an application attribute; `sc_` is the screen-control object whose lists the
			// rest of the class fills and reads.
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			sc_ = GetInstance();
		}

		///------------------------------------------------------------------
		/// <summary>
		/// データ表示設定処理
		/// </summary>
		/// <returns>true:子画面が続く false:子画面なし</returns>
		///------------------------------------------------------------------
		public override bool designDisplay()
		{
			// データベースからデータを取得する
			db_ = (SCTDatabase)comStack_.db;

			// Titleを格納
			title_ = rm_.GetString("20109");
			
			// Only one ScreenControl is ever added, so the screen has a single page (page 0) and
			// no child pages.
			ArrayList al = new ArrayList();

			// SCTForm.ScreenControl型連想配列用の文字列
			sc_.LabelList[0] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("20110") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			sc_.LabelList[1] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("20111") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			sc_.LabelList[2] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("20028") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			sc_.LabelList[3] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("20112") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			sc_.LabelList[4] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("20113") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			sc_.LabelList[5] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("20114") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			sc_.LabelList[6] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("20115") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			// Label 7 starts empty; `setData` and `setCompCoefData` later fill it with the
			// formatted compensation coefficient, and `writeLog` pairs it with the caption in
			// label 6.
			sc_.LabelList[7] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     ""                     , 0 , null , false , "0" , "" , "" , "" , "" , 0f );

			string[] strArray1;
			// The formula combo gets a fifth entry only when the stored formula is saturated
			// steam; the stored formula value is used directly as the combo index.
			if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM) {
				strArray1 = new string[] {
			        rm_.GetString("20116"), 
					rm_.GetString("20117"), 
					rm_.GetString("20118"), 
					rm_.GetString("20119"), 
			        rm_.GetString("20120") };
			} else {
				// For every other formula only the first four entries are offered, matching the
				// four cases that `setLocalData` switches on.
				strArray1 = new string[] {
					rm_.GetString("20116"), 
			        rm_.GetString("20117"), 
					rm_.GetString("20118"), 
			        rm_.GetString("20119") };
			}
			// コントロール 計算式
			sc_.PullDownList[0] = new SCTForm.ColControl(true , true , SCTConstant.COMBOBOX , "" ,
									db_.getFomular() , strArray1 , 
									false , "0" , "" , "" , "" , "" , 0f);

			// Form combo: `sendData` treats index 0 as setting the low bit of the volume/mass
			// byte, and index 1 as clearing it.
			string[] strArray2 = new string[]{rm_.GetString("20121"),rm_.GetString("20122")};
			// コントロール 型
			sc_.PullDownList[1] = new SCTForm.ColControl(true , true , SCTConstant.COMBOBOX , "" ,
									db_.getForm() , strArray2 , 
									false , "0" , "" , "" , "" , "" , 0f);

			string[] strArray3;
			if(db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM){
				// For saturated steam the sensor combo holds only the placeholder string (resource
				// 10212), so its index is fixed at 0 and no sensor type can be chosen.
				strArray3 = new string[]{rm_.GetString("10212")};
				// コントロール センサタイプ
				sc_.PullDownList[2] = new SCTForm.ColControl(true , true , SCTConstant.COMBOBOX , "" ,
					0 , strArray3 ,
					false , "0" , "" , "" , "" , "" , 0f);
			} else {
				// Otherwise two sensor types are offered; index 0 and index 1 are the only values
				// that `sendData` and `setUpperLower` distinguish.
				strArray3 = new string[]{rm_.GetString("20149"),rm_.GetString("20150")};
				// コントロール センサタイプ
				sc_.PullDownList[2] = new SCTForm.ColControl(true , true , SCTConstant.COMBOBOX , "" ,
									db_.getSensorTypeIndex() , strArray3 ,
									false , "0" , "" , "" , "" , "" , 0f);
			}
			
			// PT unit choices come from the session unit list; the initial selection is the stored
			// PT unit index.
			string[] arrayTemp = db_.getSessionTempUnitList(SCTConstant.APPLICATION_UNITS_PT);
			// コントロール PT基準値単位
			sc_.PullDownList[3] = new SCTForm.ColControl(true , true , SCTConstant.COMBOBOX , "" ,
									db_.Unit_PT , arrayTemp , 
									false , "0" , "" , "" , "" , "" , 0f);
			
			// PP unit choices; the stored index `Unit_PP` is the position whose coefficient and
			// gauge offset the conversion helpers apply.
			string[] arrayPress = db_.getSessionPressUnitList(SCTConstant.APPLICATION_UNITS_PP);
			// コントロール PP基準値単位
			sc_.PullDownList[4] = new SCTForm.ColControl(true , true , SCTConstant.COMBOBOX , "" ,
									db_.Unit_PP , arrayPress , 
									false , "0" , "" , "" , "" , "" , 0f);

			// Elevation unit choices; its index is `Unit_ELV`, which `selectChange` writes back to
			// the database immediately.
			string[] arrayElv = db_.getSessionPPUnitSubList();
			// コントロール 差圧高さ単位
			sc_.PullDownList[5] = new SCTForm.ColControl(true , true , SCTConstant.COMBOBOX , "" ,
									db_.Unit_ELV , arrayElv , 
									false , "0" , "" , "" , "" , "" , 0f);

			// コントロール PT基準値
			sc_.TextBoxList[0] = new SCTForm.ColControl(true , true , SCTConstant.TEXTBOX ,
                                                        "" , 0 , null ,
														true , "3" , rm_.GetString("20112") , "0" , "99999" , "" , 0f);
			// コントロール PP基準値
			sc_.TextBoxList[1] = new SCTForm.ColControl(true , true , SCTConstant.TEXTBOX ,
                                                        "" , 0 , null ,
														true , "1" , rm_.GetString("20113") , "0.0001" , "99999" , "" , 0f);
			// コントロール 差圧高さ
			sc_.TextBoxList[2] = new SCTForm.ColControl(true , true , SCTConstant.TEXTBOX ,
                                                        "" , 0 , null ,
														true ,"1" , rm_.GetString("20114") , null , null , "" , 0f);

			// SCTForm.ScreenControl型連想配列用の文字列
			sc_.CmdButtonList[0] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("10038") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			// Command buttons are labels built like the others; `btnCommand_Click` receives the
			// pressed button's index.
			sc_.CmdButtonList[1] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("10039") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			sc_.CmdButtonList[2] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("10040") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );
			sc_.CmdButtonList[3] = new SCTForm.ColControl(true , true , SCTConstant.LABEL ,     rm_.GetString("10041") , 0 , null , false , "0" , "" , "" , "" , "" , 0f );

			// The same `sc_` instance is both the page added here and the object the other methods
			// modify, so later edits to its lists show on screen.
			al.Add(sc_);

			// 飽和蒸気の場合、計算式は変更不可
			if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM) {
				// A saturated-steam formula cannot be changed on this screen, so the formula combo
				// is locked.
				sc_.PullDownList[0].Enabled = false;
			}

			// `page` 0 is the only page; `screenControl` must point at it before the base form
			// renders.
			alScreenObject = al;
			page = 0;
			screenControl = (SCTForm.ScreenControl)alScreenObject[page];

			// Returns false because this screen opens no child screen.
			return false;
		}
		
		///------------------------------------------------------------------
		/// <summary>
		/// マニュアル表示処理
		/// </summary>
		///------------------------------------------------------------------
		public override void dispManual()
		{
			// Opens the compensation section of the device manual found at the device file path.
			string filepath = getFilePath(SCTConstant.DEVICE_SCT);
			manualShow( filepath , SCTConstant.MANUAL_COMPENSATE );
		}

		///------------------------------------------------------------------
		/// <summary>
		/// データ採取処理
		/// </summary>
		/// <returns>
		/// true:成功 false:失敗
		/// </returns>
		///------------------------------------------------------------------
		public override bool collectdata()
		{
			// 戻り値
			bool ret = false;

			// IO
			ulong io_no = 0;
			// Stays 0 unless the coefficient read succeeds; `comp_coef_` is assigned only on the
			// success path.
			float compCoef = 0;

			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// The progress bar is sized for exactly two steps: the status read and the coefficient
			// read.
			comStack_.showProgress(2);

			// The firmware version selects which status-read command is used; both report failure
			// the same way and lead to the same exit.
			if (db_.sw_ver >= SCTConstant.VER_SET_5) {
				if (!com_.read_volmass_status( true , SCTConstant.RETRY_COUNT_1 , out io_no)) {
					goto L1;
				}
			} else {
				if (!com_.read_volmass_status2( true , SCTConstant.RETRY_COUNT_1 , out io_no)) {
					goto L1;
				}
			}
			// Reads the compensation coefficient; a failure skips the assignment, so `comp_coef_`
			// keeps its previous value.
			if (!com_.read_comp_coef( true , SCTConstant.RETRY_COUNT_1 , out io_no, out compCoef) ) {
				goto L1;
			}
			comp_coef_ = compCoef;
			ret = true;

			// Single exit for success and failure, so the progress dialog is always closed
			// whichever device call failed.
			L1:

			comStack_.closeProgress();

			// 設定
			if (ret) {
				// Only after every read succeeded are the screen controls and working values
				// refreshed from the database and the result logged.
				setData();

				// ログを書く
				writeLog();
			}

			// False tells the caller the collection failed; the controls then keep whatever
			// `designDisplay` set.
			return ret;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 表示処理実行（フォームが表示される直前に、親から呼ばれる）
		/// </summary>
		/// <returns>true:データ採集する false:データ採集しない</returns>
		///------------------------------------------------------------------
		public override bool show()
		{
			// Re-syncs the elevation unit combo with the database index, which `selectChange` may
			// have updated without a write to the device.
			sc_.PullDownList[5].Listindex = db_.Unit_ELV;

			return false;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// ダイアログ「戻る」ボタン押下処理
		/// </summary>
		/// <returns>
		/// 0  : Commバックグラウンド処理開始
		/// 99 : Comm再描画
		/// </returns>
		///------------------------------------------------------------------
		public override int btnCommand_Click(int index)
		{
			// Only the Back branch can return `COMM_CLOSE`; every other path, including a declined
			// prompt, falls through to `COMM_RETURN_0`.
			switch(index) {
			case SCTConstant.BUTTON_BACK:
				// 「変更した内容は保存されていません。変更を破棄して閉じますか？」
				if(checkChange(rm_.GetString("10165"))) {
					// Closes only when nothing differs from the stored values or the user agreed
					// to discard the changes.
					return SCTConstant.COMM_CLOSE;
				}
				break;	
			case SCTConstant.BUTTON_COMPENSATION_REREAD:
				// 「値は変更されています。現在の値を読み込んでよろしいですか？」
				if(checkChange(rm_.GetString("10341"))) {
					// Re-reading overwrites screen edits, so it runs only after the same
					// unchanged-or-confirmed check.
					reRead();
				}
				break;
			case SCTConstant.BUTTON_COMPENSATION_WRITE:
				if(checkInputValue()) {
					// Writing happens only when every enabled field passes `checkInputValue`;
					// `sendData` then asks for its own confirmation.
					sendData();
				}
				break;
			case SCTConstant.BUTTON_COMPENSATION_FACTORY:
				nonVol();
				break;
			default:
				break;
			}

			// The default and every non-closing branch return 0 so the screen stays open.
			return SCTConstant.COMM_RETURN_0;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 「メニューボタン」押下処理
		/// </summary>
		/// <returns>
		/// 0  : Commバックグラウンド処理開始
		/// 99 : Comm再描画
		/// </returns>
		///------------------------------------------------------------------
		public override int btnMenu_Click(int index)
		{
			// The menu buttons have no action on this screen.
			return SCTConstant.COMM_RETURN_0;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// コンボボックス変更処理
		/// </summary>
		/// <returns>
		/// 0 : Commバックグラウンド処理開始
		/// 1 : Comm終了(※未使用)
		/// </returns>
		///------------------------------------------------------------------
		public override int selectChange(int index)
		{
			// データベースからデータを取得する
			db_ = (SCTDatabase)comStack_.db;

			// PP単位を制御するため、現在選択されているコンボボックスの値を保持
			this.curPPUnitIndex_ = this.sc_.PullDownList[4].Listindex;
			// PT単位を制御するため、現在選択されているコンボボックスの値を保持
			this.curPTUnitIndex_ = this.sc_.PullDownList[3].Listindex;

			// 了解ボタンが押されていなくても差圧高さが変更されているため、ここで値をセットする
			this.db_.Unit_ELV = this.sc_.PullDownList[5].Listindex;

			// `setLocalData` converts the working values from the `beforeUnit_*` units (still the
			// previous selection) into the current indices, so the `before` fields must not change
			// until after this call.
			setLocalData(index);
			// ログを書く
			writeLog();

			// 変更前に保存しておくために使用
			this.beforeUnit_PT = this.curPTUnitIndex_;
			// After conversion the current units become the "before" units for the next change.
			// Example: PT unit index 0 → 1 converts with before = 0 and current = 1, then stores
			// before = 1.
			this.beforeUnit_PP = this.curPPUnitIndex_;
			// Elevation uses `db_.Unit_ELV`, which was already set to the new combo index above,
			// as both current and next "before" unit.
			this.beforeUnit_ELV = this.db_.Unit_ELV;


			// Always 0: a combo change never closes the screen.
			return SCTConstant.COMM_RETURN_0;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// タブ「ホーム」ボタン押下
		/// </summary>
		/// <returns>
		/// 0 : Commバックグラウンド処理開始
		/// 1 : Commバックグラウンド処理終了
		/// </returns>
		///------------------------------------------------------------------
		public override int btnHome_Click(int index)
		{
			// 「変更した内容は保存されていません。変更を破棄して閉じますか？」
			if(!checkChange(rm_.GetString("10165"))) {
				// Returning 1 stops leaving for the Home tab when the user declines to discard
				// changes; otherwise the tab switch continues.
				return SCTConstant.COMM_RETURN_1;
			}

			return SCTConstant.COMM_RETURN_0;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// タブ「サマリー」ボタン押下
		/// </summary>
		/// <returns>
		/// 0 : Commバックグラウンド処理開始
		/// 1 : Commバックグラウンド処理終了
		/// </returns>
		///------------------------------------------------------------------
		public override int btnSummary_Click(int index)
		{
			// 「変更した内容は保存されていません。変更を破棄して閉じますか？」
			if(!checkChange(rm_.GetString("10165"))) {
				// Same discard check as the other tabs before moving to Summary.
				return SCTConstant.COMM_RETURN_1;
			}

			return SCTConstant.COMM_RETURN_0;
		}
		
		///------------------------------------------------------------------
		/// <summary>
		/// タブ「設定」ボタン押下
		/// </summary>
		/// <returns>
		/// 0 : Commバックグラウンド処理開始
		/// 1 : Commバックグラウンド処理終了
		/// </returns>
		///------------------------------------------------------------------
		public override int btnSetting_Click(int index)
		{
			// 「変更した内容は保存されていません。変更を破棄して閉じますか？」
			if(!checkChange(rm_.GetString("10165"))) {
				// Same discard check before moving to the Settings tab.
				return SCTConstant.COMM_RETURN_1;
			}

			return SCTConstant.COMM_RETURN_0;
		}
		
		///------------------------------------------------------------------
		/// <summary>
		/// タブ「観測」ボタン押下
		/// </summary>
		/// <returns>
		/// 0 : Commバックグラウンド処理開始
		/// 1 : Commバックグラウンド処理終了
		/// </returns>
		///------------------------------------------------------------------
		public override int btnView_Click(int index)
		{
			// 「変更した内容は保存されていません。変更を破棄して閉じますか？」
			if(!checkChange(rm_.GetString("10165"))) {
				// Same discard check before moving to the View tab.
				return SCTConstant.COMM_RETURN_1;
			}

			return SCTConstant.COMM_RETURN_0;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 「再読込」処理
		/// </summary>
		/// <returns>
		/// true:成功 false:失敗
		/// </returns>
		///------------------------------------------------------------------
		private bool reRead()
		{
			// Becomes true only when the whole read sequence completes; it controls whether the
			// screen is refreshed.
			bool ret = false;
			ulong io_no;

			// 取得したPP基準データベースのデータ
			byte[] bytePPRef;
			float compCoef = 0;

			// 再読込の処理
			int mode  = 0;
			// The progress step count depends on the mode, because DE mode reads four items where
			// the other path reads two databases.
			int times = SCTConstant.COMP_READ_DATABASE_COUNT;

			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;
			
			// モードを調べる
			mode = db_.getDEMode();
					
			// DE mode swaps in its own step count so the progress bar matches the longer read
			// chain.
			if (mode == SCTConstant.DE_MODE) {
				times = SCTConstant.COMP_READ_DATABASE_DE_COUNT;
			}

			// Progress is opened before any read and closed at L1 on every path.
			comStack_.showProgress(times);

			// The two database reads run only in `ANALOG_MODE`; any other mode takes the four-read
			// branch below.
			if (mode == SCTConstant.ANALOG_MODE) {

				// PP basic database
				if (!com_.read_pp_basic_database(true , SCTConstant.RETRY_COUNT_1 , out io_no , out bytePPRef)) {
					// The PP database bytes returned here are not used further in this method;
					// only success matters.
					goto L1;
				}
				// PT basic database
				if (!com_.read_pt_basic_database(true , SCTConstant.RETRY_COUNT_1 , out io_no )) {
					goto L1;
				}
			} else {
				// DE
				if (!com_.read_pt_sensor_type(true, SCTConstant.RETRY_COUNT_1, out io_no) ||
					!com_.read_pt_reference(true, SCTConstant.RETRY_COUNT_1, out io_no) ||
					!com_.read_pp_reference(true, SCTConstant.RETRY_COUNT_1, out io_no) ||
					!com_.read_pp_elevation(true, SCTConstant.RETRY_COUNT_1, out io_no)) {
					// The `||` chain short-circuits, so the first failing read stops the rest and
					// jumps to the exit.
					goto L1;
				}
			}
			
			// Same firmware-dependent status read as in `collectdata`.
			if (db_.sw_ver >= SCTConstant.VER_SET_5) {
				if (!com_.read_volmass_status( true , SCTConstant.RETRY_COUNT_1 , out io_no)) {
					goto L1;
				}
			} else {
				if (!com_.read_volmass_status2( true , SCTConstant.RETRY_COUNT_1 , out io_no)) {
					goto L1;
				}
			}

			// 補正値
			if (!com_.read_comp_coef( true , SCTConstant.RETRY_COUNT_1 , out io_no, out compCoef) ) {
				goto L1;
			}
			// Updated only once the coefficient read has succeeded.
			comp_coef_ = compCoef;
			
			// PP unit
			if (!com_.read_pp_unit( true , SCTConstant.RETRY_COUNT_1 , out io_no)) {
				goto L1;
			}
			// The device reports a unit code; it is mapped back to a combo index before being
			// stored.
			db_.Unit_PP = db_.getCodeToIndex_PP();
			// Keeps the current PP index equal to the value just read, so a following write sends
			// the device's own unit.
			this.curPPUnitIndex_ = db_.Unit_PP;

			// Saturated steam has no PT unit on this screen, so that read is skipped and the
			// progress bar is advanced by one step instead, keeping the step count matched.
			if (db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM) {
				// PT unit
				if (!com_.read_pt_unit( true , SCTConstant.RETRY_COUNT_1 , out io_no)) {
					goto L1;
				}
				db_.Unit_PT = db_.getCodeToIndex_PT();
				// Current PT index is realigned with the unit just read, like the PP index above.
				this.curPTUnitIndex_ = db_.Unit_PT;
			} else {
				// 飽和蒸気の場合、1進めればよい
				comStack_.setProgressValue();
			}
			
			// Reached only when every required read succeeded.
			ret = true;

			// Common exit: progress closes whether a read failed or not.
			L1:
			// 再読込の処理 ここまで
			
			comStack_.closeProgress();
			
			// 設定
			if (ret) {
				// The screen is rebuilt from the freshly read database values; on failure it keeps
				// showing the user's edits.
				setData();

				// ログを書く
				writeLog();
			}

			return ret;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 「書込/ノンボラ」処理
		/// </summary>
		/// <returns>
		/// true:成功 false:失敗
		/// </returns>
		///------------------------------------------------------------------
		private bool sendData()
		{
			// 戻り値
			bool ret = false;

			// 通信側の処理
			byte vol_byte;
			// Working bytes for assembling the status and sensor-type values sent to the device.
			byte mass_byte;
			byte sensor_byte;
			byte mid_byte;
			byte retSensor;
			// Filled by the coefficient read-back that follows the writes.
			float compCoef = 0;

			// 保存されたindexを取得
			double tempPT_REFDouble;
			// Each reference value defaults to 0 and stays 0 when its text box is disabled; that 0
			// is still written.
			double tempPP_REFDouble;
			double tempPP_ELVDouble;
			// Receives the I/O number from each call; its value is not examined here.
			ulong io_no;

			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// 確認メッセージ
			if (CommonCommand.QuestionMessage(rm_.GetString("10078"),"" , MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				// The user's Yes answer is logged together with the question before any write
				// starts.
				log_.write_log(base.Title, rm_.GetString("10078") + "," + " " + rm_.GetString("10079"));

				// Eight progress steps: status, sensor type, PT reference, PP reference,
				// elevation, PP unit, PT unit and coefficient read-back; each skipped step
				// advances the bar instead.
				comStack_.showProgress(SCTConstant.PROGRESS_COUNT_8);

				// 体積質量単位を送信
				if (db_.sw_ver >= SCTConstant.VER_SET_5) {
					// 上位7bit
					vol_byte = (byte)((int)db_.volmass & 254);

					// 下位1bit
					mass_byte = 0;
					// Form index 0 sets the low bit to 1; any other form index leaves it 0.
					if (sc_.PullDownList[1].Listindex == 0) {
						mass_byte = 1;
					}

					// The mask `& 254` cleared bit 0, so adding 0 or 1 acts as setting that bit.
					// Example: `volmass` 43 → 42, plus 1 gives 43 for form 0 and 42 for form 1.
					mid_byte = (byte)((int)vol_byte + mass_byte);
					// A failed write jumps to L1, skipping every later write; values already
					// written stay on the device.
					if (!com_.write_volmass_status( SCTConstant.RETRY_COUNT_1 , mid_byte , out io_no)) {
						goto L1;
					}
				} else {
					// Older firmware gets no status write, but the progress bar still advances one
					// step.
					comStack_.setProgressValue();
				}

				// Sensor type is written only when its combo is enabled; `setData` disables it for
				// saturated steam.
				if (sc_.PullDownList[2].Enabled) {
					// 上位3bit
					sensor_byte = (byte)(db_.pt_sn & 224);

					// 下位5bit
					mid_byte = 0;
					// Index 0 puts 17 in the low five bits, index 1 puts 11; any other index
					// leaves them 0.
					if (sc_.PullDownList[2].Listindex == 0) {
						mid_byte = 17;
					} else if (sc_.PullDownList[2].Listindex == 1) {
						mid_byte = 11;
					}

					// `& 224` kept only the top three bits of `pt_sn`, so adding a value below 32
					// fills the low five bits. Example: `pt_sn` 106 → 96, plus 17 gives 113.
					retSensor = (byte)(sensor_byte + mid_byte);
					if (!com_.write_pt_sensor_type( SCTConstant.RETRY_COUNT_1 , db_.pt_unit , retSensor , out io_no)) {
						goto L1;
					}
				} else {
					comStack_.setProgressValue();
				}
				
				// PT reference
				tempPT_REFDouble = 0;
				// `Work1` holds the PT reference in the current unit; it is converted for the
				// device using the current PT unit index.
				if (sc_.TextBoxList[0].Enabled) {
					tempPT_REFDouble = db_.getValuePT_REF(this.curPTUnitIndex_, this.Work1);
				}
				// The PT reference is written even when disabled, in that case as 0.
				if (!com_.write_pt_reference(SCTConstant.RETRY_COUNT_1, tempPT_REFDouble, out io_no)) {
					goto L1;
				}
				// PP reference
				tempPP_REFDouble = 0;
				// `Work2` is converted using the current PP unit index, not the stored `Unit_PP`.
				if (sc_.TextBoxList[1].Enabled) {
					// this.Work2 : 動作基準値
					tempPP_REFDouble = db_.getValuePP_REF(this.curPPUnitIndex_, this.Work2);
				}
				// The form index is passed along with the PP reference value.
				if (!com_.write_pp_reference(SCTConstant.RETRY_COUNT_1, tempPP_REFDouble, this.sc_.PullDownList[1].Listindex, out io_no)) {
					goto L1;
				}

				// PP elevation
				tempPP_ELVDouble = 0;
				// Elevation is converted with `db_.Unit_ELV`, which `selectChange` keeps in step
				// with the elevation combo.
				if (sc_.TextBoxList[2].Enabled) {
					// this.Work3 : 動作差圧高さ
					tempPP_ELVDouble = db_.getValuePP_ELV(db_.Unit_ELV, this.Work3);
				}
				// As with the references, 0 is written when the elevation box is disabled.
				if (!com_.write_pp_elevation(SCTConstant.RETRY_COUNT_1, tempPP_ELVDouble, out io_no)) {
					goto L1;
				}

				 
				// PP unit
				// PP単位をインデックスからコードに変換して書き込む
				vol_byte = db_.getIndexToCode_PP(this.curPPUnitIndex_);
				// The unit index was converted to the device's code first; the database index is
				// updated only after this write succeeds.
				if (!com_.write_pp_unit(SCTConstant.RETRY_COUNT_1, vol_byte, out io_no)) {
					goto L1;
				}
				// ユニットは書き込んだ段階でDBに格納
				db_.Unit_PP = this.curPPUnitIndex_;

				// PT unit is written only for formulas other than saturated steam; otherwise one
				// progress step is skipped.
				if (db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM) {

					// PT unit
					// PT単位をインデックスからコードに変換して書き込む
					mass_byte = db_.getIndexToCode_PT(this.curPTUnitIndex_);
					// On success the database PT unit is set to the current index, so `preCheck`
					// later sees no unit difference.
					if (!com_.write_pt_unit(SCTConstant.RETRY_COUNT_1, mass_byte, out io_no)) {
						goto L1;
					}
					// ユニットは書き込んだ段階でDBに格納
					db_.Unit_PT = this.curPTUnitIndex_;

				} else {
					// 飽和蒸気の場合、1進めればよい
					comStack_.setProgressValue();
				}

				// 補正値
				if (!com_.read_comp_coef( true , SCTConstant.RETRY_COUNT_1 , out io_no, out compCoef) ) {
					goto L1;
				}
				// The coefficient is read back after all writes, so the label shows the value the
				// device reports for the new settings.
				comp_coef_ = compCoef;

				ret = true;

				// Common exit for the write chain; progress is closed before the screen is
				// touched.
				L1:
				comStack_.closeProgress();
				
				// 設定
				if (ret) {
					// この時点でローカルは書かれているので、ローカルの値を保存する。また、補正値を計算する
					setLocalData(3);
					// `setLocalData` is called with index 3, the PT-unit branch, so the PT value
					// is clamped and `PtValue` is stored again before the new coefficient is
					// shown.
					setCompCoefData();

					// ログを書く
					writeLog();
				}
			} else {
				// A No answer is logged, and nothing is sent.
				log_.write_log(base.Title, rm_.GetString("10078") +","+ " "+ rm_.GetString("10080"));
			}

			
			// False either when the user declined or when any write or the read-back failed.
			return ret;
		}
		
		///------------------------------------------------------------------
		/// <summary>
		/// 画面に入力された値の確認
		/// </summary>
		/// <returns>true:正常 false:異常</returns>
		///------------------------------------------------------------------
		private bool checkInputValue()
		{
			// Stays false until every enabled field passes; `retStr` names the first failing field
			// for the message.
			bool ret = false;
			string retStr = "";

			// PT基準値が有効な計算式
			if (sc_.TextBoxList[0].Enabled || (sc_.PullDownList[0].Listindex == 0) || (sc_.PullDownList[0].Listindex == 1)) {
				// 「---」場合飛ぶ
				if (rm_.GetString("10212").Equals(sc_.TextBoxList[0].Value)) {
					// The PT value is checked when its box is enabled or when formula index 0 or 1
					// is selected, even if the box was disabled at load.
					retStr = rm_.GetString("20112");	//「 PT基準値 」
					goto L1;
				}
				// A PT value that converts to exactly 0 is rejected like the placeholder.
				if (db_.getValuePT_REF(this.curPTUnitIndex_, this.Work1) == 0) {
					retStr = rm_.GetString("20112");	//「 PT基準値 」
					goto L1;
				}
			}

			// PP基準値
			if (sc_.TextBoxList[1].Enabled) {
				// 「---」場合飛ぶ
				if (rm_.GetString("10212").Equals(sc_.TextBoxList[1].Value)) {
					// PP reference is validated only when its box is enabled: neither the
					// placeholder nor a converted value of 0 is allowed.
					retStr = rm_.GetString("20113");	//「 PP基準値 」
					goto L1;
				}
				if (db_.getValuePP_REF(this.curPPUnitIndex_, this.Work2) == 0) {
					retStr = rm_.GetString("20113");	//「 PP基準値 」
					goto L1;
				}
			}
			// Elevation rejects only the placeholder; 0 is an accepted elevation.
			if (sc_.TextBoxList[2].Enabled) {
				// 「---」場合飛ぶ
				if (rm_.GetString("10212").Equals(sc_.TextBoxList[2].Value)) {
					retStr = rm_.GetString("20114");
					goto L1;
				}
			}

			// Reached only when no check jumped out.
			ret = true;

			// Only the first failing field is reported; later fields are not checked.
			L1:
			if (!ret) {
				// The message and the log entry both append the failing field's caption in
				// parentheses.
				CommonCommand.InformationMessage(rm_.GetString("10257") + "(" + retStr + ")","");
				log_.write_log(base.Title, rm_.GetString("10257") + "(" + retStr + ")" + "," +" " + rm_.GetString("10232"));
			}
			return ret;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 取得した値をprivate変数に保持する処理
		/// </summary>
		///------------------------------------------------------------------
		private void setData()
		{
			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// データベースから値を取得
			int fomular;
			// Local copies of the stored formula, PT reference and sensor index used to decide
			// which controls are enabled.
			double pt_ref;
			int pt_sn;
			string pt_ref_str;

			// 値を取得
			fomular = db_.getFomular();	//計算式

			// PT基準値
			pt_ref = db_.getPT_REFDouble();
			// `Work1` is the PT value that gets written, and `PtValue` is the starting point for
			// unit conversion; both start from the stored reference.
			this.Work1 = pt_ref;
			// `setLocalData` converts from `PtValue`, not `Work1`, so clamping `Work1` never
			// changes the base for later conversions.
			this.PtValue = pt_ref;

			// PP基準値
			this.Work2 = db_.getPP_REFDouble();
			// The PP reference is kept as a magnitude. Example: -2.5 is stored as 2.5.
			if (this.Work2 < 0) {
				this.Work2 *= -1;
			}

			// 差圧高さ
			this.Work3 = db_.getPP_ELVDouble();

			// 変更前の単位を保存
			this.beforeUnit_PT = db_.Unit_PT;
			// Setting the "before" and current units to the stored indices means the next unit
			// change converts from what is actually stored.
			this.beforeUnit_PP = db_.Unit_PP;
			this.beforeUnit_ELV = db_.Unit_ELV;
			this.curPPUnitIndex_ = db_.Unit_PP;
			this.curPTUnitIndex_ = db_.Unit_PT;

			// センサタイプ
			pt_sn = db_.getSensorTypeIndex();

			// Combo selections are set from the stored values before any enable and disable
			// decisions are made.
			sc_.PullDownList[0].Listindex = fomular;
			sc_.PullDownList[1].Listindex = db_.getForm();
			sc_.PullDownList[2].Listindex = pt_sn;
			sc_.PullDownList[3].Listindex = this.curPTUnitIndex_;
			sc_.PullDownList[4].Listindex = this.curPPUnitIndex_;

			// 型
			if (fomular == SCTConstant.FOMULAR_SATURATED_STEAM) {
				// Saturated steam forces form index 1 and locks the form combo.
				sc_.PullDownList[1].Listindex = 1;
				sc_.PullDownList[1].Enabled = false;
			} else {
				sc_.PullDownList[1].Enabled = true;
			}

			// センサタイプ
			if (fomular == SCTConstant.FOMULAR_SATURATED_STEAM) {
				// For saturated steam the sensor caption and combo are disabled and the combo
				// shows the placeholder.
				sc_.LabelList[2].Enabled = false;
				sc_.PullDownList[2].Value = rm_.GetString("10212");
				sc_.PullDownList[2].Enabled = false;
			} else {
				sc_.LabelList[2].Enabled = true;
				sc_.PullDownList[2].Enabled = true;
			}

			// PT基準値
			pt_ref_str = db_.getPT_REF();
			// Must run after the PT unit combo is set (`PullDownList[3]`), because the bounds
			// depend on that index and `checkRefPt` uses them next.
			setUpperLower(pt_sn);
			// Because of `||`, `checkRefPt` runs only for other formulas. If the stored value is
			// out of range, it shows a warning and the field is shown as the placeholder.
			if (fomular == SCTConstant.FOMULAR_PRESS || fomular == SCTConstant.FOMULAR_NOT ||
				fomular == SCTConstant.FOMULAR_SATURATED_STEAM || checkRefPt(pt_ref_str)) {
				// A disabled PT field shows the placeholder, and its unit combo is disabled with
				// it.
				sc_.LabelList[3].Enabled = false;
				sc_.TextBoxList[0].Value = rm_.GetString("10212");
				sc_.TextBoxList[0].Enabled = false;
				sc_.PullDownList[3].Enabled = false;
			} else {
				sc_.LabelList[3].Enabled = true;
				sc_.TextBoxList[0].Value = pt_ref_str;
				sc_.TextBoxList[0].Enabled = true;
				sc_.PullDownList[3].Enabled = true;
			}

			// PP基準値・差圧高さ
			if (fomular == SCTConstant.FOMULAR_TEMP || fomular == SCTConstant.FOMULAR_NOT) {
				// The temperature-only and no-compensation formulas disable both the PP reference
				// and the elevation, including their captions and unit combos.
				sc_.LabelList[4].Enabled = false;
				sc_.TextBoxList[1].Value = rm_.GetString("10212");
				sc_.TextBoxList[1].Enabled = false;
				sc_.PullDownList[4].Enabled = false;
				sc_.LabelList[5].Enabled = false;
				sc_.TextBoxList[2].Value = rm_.GetString("10212");
				sc_.TextBoxList[2].Enabled = false;
				sc_.PullDownList[5].Enabled = false;
			} else {
				sc_.LabelList[4].Enabled = true;
				// Otherwise the stored PP reference and elevation texts are shown and become
				// editable.
				sc_.TextBoxList[1].Value = db_.getPP_REF();
				sc_.TextBoxList[1].Enabled = true;
				sc_.PullDownList[4].Enabled = true;
				sc_.LabelList[5].Enabled = true;
				sc_.TextBoxList[2].Value = db_.getPP_ELV();
				sc_.TextBoxList[2].Enabled = true;
				sc_.PullDownList[5].Enabled = true;
			}

			// 補正値
			sc_.LabelList[7].Value = db_.getCompCoef(comp_coef_);
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 画面の値をローカルに保持する処理
		/// </summary>
		/// <param name="cmbIndex">変更されたコンボボックスの位置</param>
		///------------------------------------------------------------------
		private void setLocalData(int cmbIndex)
		{
			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// Intermediates for converting the PT reference from the old unit to the new one, both
			// as a number and as display text.
			double ptRefLocal;
			double ptRefValue;
			string ptRefStr;
			double ppRefValue;
			double ppElvValue;

			// 計算式により入力可否を切り替える
			switch (sc_.PullDownList[0].Listindex) {
			// The cases follow the formula combo's position: 0 enables the PT, PP and elevation
			// fields.
			case 0:
				sc_.LabelList[3].Enabled = true;
				sc_.LabelList[4].Enabled = true;
				sc_.LabelList[5].Enabled = true;
				sc_.TextBoxList[0].Enabled = true;
				sc_.TextBoxList[1].Enabled = true;
				sc_.TextBoxList[2].Enabled = true;
				sc_.PullDownList[3].Enabled = true;
				sc_.PullDownList[4].Enabled = true;
				sc_.PullDownList[5].Enabled = true;
				break;
			// Position 1 enables only PT and blanks PP and elevation with the placeholder.
			case 1:
				sc_.LabelList[3].Enabled = true;
				sc_.TextBoxList[0].Enabled = true;
				sc_.PullDownList[3].Enabled = true;
				sc_.LabelList[4].Enabled = false;
				sc_.TextBoxList[1].Value = rm_.GetString("10212");
				sc_.TextBoxList[1].Enabled = false;
				sc_.PullDownList[4].Enabled = false;
				sc_.LabelList[5].Enabled = false;
				sc_.TextBoxList[2].Value = rm_.GetString("10212");
				sc_.TextBoxList[2].Enabled = false;
				sc_.PullDownList[5].Enabled = false;
				break;
			// Position 2 enables PP and elevation and blanks PT.
			case 2:
				sc_.LabelList[3].Enabled = false;
				sc_.TextBoxList[0].Value = rm_.GetString("10212");
				sc_.TextBoxList[0].Enabled = false;
				sc_.PullDownList[3].Enabled = false;
				sc_.LabelList[4].Enabled = true;
				sc_.TextBoxList[1].Enabled = true;
				sc_.PullDownList[4].Enabled = true;
				sc_.LabelList[5].Enabled = true;
				sc_.TextBoxList[2].Enabled = true;
				sc_.PullDownList[5].Enabled = true;
				break;
			// Position 3 disables and blanks every value field.
			case 3:
				sc_.LabelList[3].Enabled = false;
				sc_.TextBoxList[0].Value = rm_.GetString("10212");
				sc_.TextBoxList[0].Enabled = false;
				sc_.PullDownList[3].Enabled = false;
				sc_.LabelList[4].Enabled = false;
				sc_.TextBoxList[1].Value = rm_.GetString("10212");
				sc_.TextBoxList[1].Enabled = false;
				sc_.PullDownList[4].Enabled = false;
				sc_.LabelList[5].Enabled = false;
				sc_.TextBoxList[2].Value = rm_.GetString("10212");
				sc_.TextBoxList[2].Enabled = false;
				sc_.PullDownList[5].Enabled = false;
				break;
			// Any other position, such as the extra saturated-steam entry, keeps the enabled
			// states already set.
			default:
				break;
			}

			// PT bounds are recomputed from the sensor combo and the current PT unit before any
			// range check below.
			setUpperLower(sc_.PullDownList[2].Listindex);

			// PT基準値
			if (sc_.TextBoxList[0].Enabled && !sc_.TextBoxList[0].Value.Equals(rm_.GetString("10212"))) {
				// `PtValue` (in the previous unit) is normalised by `calPT_REF` and then rescaled
				// to the current PT unit.
				ptRefLocal = getLocalPT_REFDouble(calPT_REF(this.PtValue), this.curPTUnitIndex_);
				// The rescaled value is passed through the database conversion for the current
				// unit before being formatted for display.
				ptRefValue = db_.getValuePT_REF(this.curPTUnitIndex_, ptRefLocal);
				ptRefStr = getLocalPT_REF(ptRefValue, this.curPTUnitIndex_);
				// Position 2 is the sensor combo: an out-of-range value is blanked and `Work1` is
				// left unchanged; otherwise `Work1` and the text take the converted value.
				if (cmbIndex == 2) {
					// センサタイプ変更時は範囲を確認する
					if (checkRefPt(ptRefStr)) {
						sc_.TextBoxList[0].Value = rm_.GetString("10212");
					} else {
						// `Work1` is updated only when the value is inside the new sensor's range.
						this.Work1 = ptRefLocal;
						sc_.TextBoxList[0].Value = ptRefStr;
					}
				} else if (cmbIndex == 3) {
					// 範囲内に補正する
					this.Work1 = correctRefPt(ptRefLocal);
					this.PtValue = ptRefLocal;
					sc_.TextBoxList[0].Value = db_.getDisplayPT(this.Work1);
				}
			}

			// PP基準値
			if (sc_.TextBoxList[1].Enabled && !sc_.TextBoxList[1].Value.Equals(rm_.GetString("10212"))) {
				// `Work2` is converted in place, from the previous PP unit (`calPP_REF`) to the
				// current one.
				this.Work2 = getLocalPP_REFDouble(calPP_REF(this.Work2), this.curPPUnitIndex_);
				ppRefValue = db_.getValuePP_REF(this.curPPUnitIndex_, this.Work2);
				sc_.TextBoxList[1].Value = getLocalPP_REF(ppRefValue, this.curPPUnitIndex_);
			}

			// 差圧高さ
			if (sc_.TextBoxList[2].Enabled && !sc_.TextBoxList[2].Value.Equals(rm_.GetString("10212"))) {
				// Elevation converts `Work3` in place from `beforeUnit_ELV` to `db_.Unit_ELV`.
				this.Work3 = getLocalPP_ELVDouble(calPP_ELV(this.Work3), db_.Unit_ELV);
				ppElvValue = db_.getValuePP_ELV(db_.Unit_ELV, this.Work3);
				sc_.TextBoxList[2].Value = getLocalPP_ELV(ppElvValue, db_.Unit_ELV);
			}
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 補正値の表示処理
		/// </summary>
		///------------------------------------------------------------------
		private void setCompCoefData()
		{
			// Shows the latest coefficient read from the device, formatted by the database.
			sc_.LabelList[7].Value = db_.getCompCoef(comp_coef_);
		}

		///------------------------------------------------------------------
		/// <summary>
		/// ログ出力処理
		/// </summary>
		///------------------------------------------------------------------
		private void writeLog()
		{
			// The log line is assembled as caption–value pairs separated by ", ".
			string logStr = "";

			// 計算式
			string fomularStr = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
			// Commas in the formula text are replaced with "@" so they cannot be mistaken for the
			// ", " separators. Example: "A,B" becomes "A@B".
			if (fomularStr.IndexOf(",") != -1) {
				fomularStr = fomularStr.Replace(",", "@");
			}
			// The formula and form are always logged.
			string strFomular = sc_.LabelList[0].Value + " " + fomularStr;

			// 型
			string strForm = ", " + sc_.LabelList[1].Value + " " + sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];

			// センサタイプ
			string strSensor = "";
			// The sensor type is left out for saturated steam, whose combo holds only the
			// placeholder.
			if (db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM) {
				strSensor = ", " + sc_.LabelList[2].Value + " " + sc_.PullDownList[2].ListItem[sc_.PullDownList[2].Listindex];
			}

			// PT基準値
			string strPTRef = ", " + sc_.LabelList[3].Value + " " + sc_.TextBoxList[0].Value + " " + sc_.PullDownList[3].ListItem[sc_.PullDownList[3].Listindex];
			// PP基準値
			string strPPRef = ", " + sc_.LabelList[4].Value + " " + sc_.TextBoxList[1].Value + " " + sc_.PullDownList[4].ListItem[sc_.PullDownList[4].Listindex];
			// 差圧高さ
			string strPPElv = ", " + sc_.LabelList[5].Value + " " + sc_.TextBoxList[2].Value + " " + sc_.PullDownList[5].ListItem[sc_.PullDownList[5].Listindex];
			// 補正値
			string strCompCoef = ", " + sc_.LabelList[6].Value + " " + sc_.LabelList[7].Value;

			// The PT, PP and elevation parts are added only when their text is not the
			// placeholder.
			logStr = strFomular;
			logStr += strForm;
			if (db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM) {
				logStr += strSensor;
			}
			if (!rm_.GetString("10212").Equals(sc_.TextBoxList[0].Value)) {
				logStr += strPTRef;
			}
			if (!rm_.GetString("10212").Equals(sc_.TextBoxList[1].Value)) {
				logStr += strPPRef;
			}
			if (!rm_.GetString("10212").Equals(sc_.TextBoxList[2].Value)) {
				logStr += strPPElv;
			}
			// The coefficient pair is always appended last.
			logStr += strCompCoef;

			// The log entry uses the screen title as its heading.
			log_.write_log(base.Title, logStr);
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 入力パッドの上下限値設定処理
		/// </summary>
		/// <param name="index">テキストボックスの位置</param>
		///------------------------------------------------------------------
		public override void setInputPadInfo(int index)
		{
			// Limits are strings because the input pad takes text bounds.
			string min = "";
			string max = "";

			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// The index is the text box position: 0 is PT, 1 is PP reference, 2 is elevation.
			switch (index) {
			// PT uses the bounds from the last `setUpperLower` call, so they follow the chosen
			// sensor and unit.
			case 0:
				// PT基準値
				sc_.TextBoxList[0].InputPadMin = ptLower_.ToString();
				sc_.TextBoxList[0].InputPadMax = ptUpper_.ToString();
				break;
			case 1:
				// PP基準値
				db_.checkInputLimit(db_.getMinPP_REF(this.curPPUnitIndex_), db_.getMaxPP_REF(this.curPPUnitIndex_), out min, out max);
				// PP limits come from the minimum and maximum for the current PP unit, passed
				// through `checkInputLimit`.
				sc_.TextBoxList[1].InputPadMin = min;
				sc_.TextBoxList[1].InputPadMax = max;
				break;
			case 2:
				// 差圧高さ
				sc_.TextBoxList[2].InputPadMin = null;
				sc_.TextBoxList[2].InputPadMax = null;
				break;
			default:
				break;
			}
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 変更確認処理
		/// </summary>
		/// <param name="msg">確認メッセージ</param>
		/// <returns>true:続行 false:中止</returns>
		///------------------------------------------------------------------
		private bool checkChange(string msg)
		{
			// The prompt appears only when `preCheck` finds a difference; true means continue:
			// either nothing changed or the user answered Yes.
			if (!preCheck()) {
				if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					// Both answers are logged with the question text.
					log_.write_log(base.Title, msg + "," + " " + rm_.GetString("10079"));
				} else {
					log_.write_log(base.Title, msg + "," + " " + rm_.GetString("10080"));
					return false;
				}
			}
			return true;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 画面の値がデータベースの値から変更されていないかの確認
		/// </summary>
		/// <returns>true:変更なし false:変更あり</returns>
		///------------------------------------------------------------------
		private bool preCheck()
		{
			// True means the screen matches the database; the first mismatch jumps straight to L1.
			bool ret = false;

			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// For saturated steam the formula, form, sensor type and PT comparisons are skipped
			// entirely.
			if (db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM) {
				// 計算式
				if (sc_.PullDownList[0].Listindex != db_.getFomular()) {
					goto L1;
				}
				// 型
				if (db_.getForm() != sc_.PullDownList[1].Listindex) {
					goto L1;
				}
				// センサタイプ
				if (!db_.getPTSensorType().Equals(sc_.PullDownList[2].ListItem[sc_.PullDownList[2].Listindex])) {
					goto L1;
				}
				// PT基準値
				if (sc_.TextBoxList[0].Enabled || sc_.PullDownList[0].Listindex == 1 || sc_.PullDownList[0].Listindex == 0) {
					// The PT text and the PT unit index must both match the stored values.
					if (!db_.getPT_REF().Equals(sc_.TextBoxList[0].Value) || db_.Unit_PT != sc_.PullDownList[3].Listindex) {
						goto L1;
					}
				}
			}

			// PP基準値
			if (sc_.TextBoxList[1].Enabled) {
				// The PP reference compares both its text and its unit.
				if (!db_.getPP_REF().Equals(sc_.TextBoxList[1].Value) || db_.Unit_PP != sc_.PullDownList[4].Listindex) {
					goto L1;
				}
			}

			// 差圧高さ
			if (sc_.TextBoxList[2].Enabled && !db_.getPP_ELV().Equals(sc_.TextBoxList[2].Value)) {
				goto L1;
			}

			// Reached only when no enabled field differs.
			ret = true;

			L1:
			return ret;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// PT基準値を表示用文字列に変換
		/// </summary>
		///------------------------------------------------------------------
		private string getLocalPT_REF(double dt, int unit)
		{
			// Same conversion as `getLocalPT_REFDouble`, returned as display text.
			string ret = "";

			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// 絶対温度から選択単位へ変換
			double value = (dt * db_.pt_url.FLP2Double() - 273.15) * db_.getCoefficient_PT(unit) + db_.getRevision_PT(unit);
			// Formatting of the number is left to the database's display helper.
			ret = db_.getDisplayPT(value);

			return ret;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// PT基準値を選択単位の値に変換
		/// </summary>
		///------------------------------------------------------------------
		private double getLocalPT_REFDouble(double dt, int unit)
		{
			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// Scales the normalised value by `pt_url`, subtracts 273.15, then applies the unit
			// coefficient and offset. Example: 0.8 × 500 − 273.15 = 126.85; with coefficient 1 and
			// offset 0 the result is 126.85.
			return (dt * db_.pt_url.FLP2Double() - 273.15) * db_.getCoefficient_PT(unit) + db_.getRevision_PT(unit);
		}

		///------------------------------------------------------------------
		/// <summary>
		/// PP基準値を表示用文字列に変換
		/// </summary>
		///------------------------------------------------------------------
		private string getLocalPP_REF(double dt, int unit)
		{
			string ret = "";
			// Unit indices at or above `gageIndex` are gauge units and have `GAGE_VALUE`
			// subtracted.
			int gageIndex = 0;
			FLP flp = new FLP();

			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// ゲージ圧単位の開始位置
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
				// The index where gauge units start depends on the OS language, because the unit
				// lists differ by language.
				gageIndex = SCTConstant.UNIT_ABS;
			} else {
				gageIndex = SCTConstant.UNIT_GAGE;
			}

			double value = dt;
			// The sign is dropped before formatting; the numeric variant below keeps it.
			if (value < 0) {
				value *= -1;
			}

			if (unit < gageIndex) {
				// Absolute units: value × `pp_url` × coefficient. Example: 0.5 × 200 × 1 = 100.
				ret = flp.Convert2SFNString(value * db_.pp_url.FLP2Double() * db_.getCoefficient_PP(unit));
			} else {
				// Gauge units subtract `GAGE_VALUE` after scaling by `pp_url` and before applying
				// the coefficient.
				ret = flp.Convert2SFNString((value * db_.pp_url.FLP2Double() - SCTConstant.GAGE_VALUE) * db_.getCoefficient_PP(unit));
			}

			return ret;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// PP基準値を選択単位の値に変換
		/// </summary>
		///------------------------------------------------------------------
		private double getLocalPP_REFDouble(double dt, int unit)
		{
			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// Numeric counterpart of `getLocalPP_REF`, keeping the sign and the same
			// absolute/gauge split.
			double ret = 0;
			int gageIndex = 0;

			// ゲージ圧単位の開始位置
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
				gageIndex = SCTConstant.UNIT_ABS;
			} else {
				gageIndex = SCTConstant.UNIT_GAGE;
			}

			// The same OS-language-dependent `gageIndex` decides whether the gauge offset applies.
			if (unit < gageIndex) {
				ret = dt * db_.pp_url.FLP2Double() * db_.getCoefficient_PP(unit);
			} else {
				ret = (dt * db_.pp_url.FLP2Double() - SCTConstant.GAGE_VALUE) * db_.getCoefficient_PP(unit);
			}

			return ret;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 差圧高さを表示用文字列に変換
		/// </summary>
		///------------------------------------------------------------------
		private string getLocalPP_ELV(double dt, int unit)
		{
			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			FLP flp = new FLP();
			// Elevation has no gauge offset: value × `pp_url` × elevation coefficient, formatted
			// as text.
			return flp.Convert2SFNString(dt * db_.pp_url.FLP2Double() * db_.getCoefficient_ELV(unit));
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 差圧高さを選択単位の値に変換
		/// </summary>
		///------------------------------------------------------------------
		private double getLocalPP_ELVDouble(double dt, int unit)
		{
			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// Numeric form of the same elevation scaling.
			return dt * db_.pp_url.FLP2Double() * db_.getCoefficient_ELV(unit);
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 変更前単位のPT基準値を正規化した値に戻す
		/// </summary>
		///------------------------------------------------------------------
		private double calPT_REF(double dt)
		{
			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// Reverses the PT conversion using the coefficient of the previous PT unit from the
			// application unit list.
			ArrayList units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PT);
			double coefficient = ((UnitTemp)units[beforeUnit_PT]).selriniaCoefficient;

			// Reverse of the forward formula. Example: (126.85 − 0) / 1 + 273.15 = 400, and 400 /
			// 500 = 0.8.
			dt = ((dt - db_.getRevision_PT(beforeUnit_PT)) / coefficient + 273.15) / db_.pt_url.FLP2Double();

			return dt;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 変更前単位のPP基準値を正規化した値に戻す
		/// </summary>
		///------------------------------------------------------------------
		private double calPP_REF(double dt)
		{
			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// The multiplier comes from the PP unit that was selected before the change.
			ArrayList units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
			double multiplier = ((Unit)units[beforeUnit_PP]).selriniaMultiplier;

			// ゲージ圧単位の開始位置
			int gageIndex = 0;
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
				gageIndex = SCTConstant.UNIT_ABS;
			} else {
				gageIndex = SCTConstant.UNIT_GAGE;
			}

			// The gauge split must use the same language-dependent start index as the forward
			// conversion.
			if (beforeUnit_PP < gageIndex) {
				// Absolute unit: divide by `pp_url` × multiplier. Example: 100 / (200 × 1) = 0.5.
				dt /= db_.pp_url.FLP2Double() * multiplier;
			} else {
				// Gauge unit: add back `GAGE_VALUE` before dividing by `pp_url`.
				dt = (dt / multiplier + SCTConstant.GAGE_VALUE) / db_.pp_url.FLP2Double();
			}

			return dt;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// 変更前単位の差圧高さを正規化した値に戻す
		/// </summary>
		///------------------------------------------------------------------
		private double calPP_ELV(double dt)
		{
			// 通信クラス
			com_ = (SCTCommunication)comStack_;
			// データベース
			db_ = (SCTDatabase)comStack_.db;

			// Elevation looks up its multiplier in the PP unit list at `beforeUnit_ELV`.
			ArrayList units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
			double multiplier = ((Unit)units[beforeUnit_ELV]).selriniaMultiplier;

			// Reverse of `getLocalPP_ELVDouble`, with no gauge offset.
			dt /= db_.pp_url.FLP2Double() * multiplier;

			return dt;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// PT基準値の範囲確認
		/// </summary>
		/// <returns>true:範囲外 false:範囲内</returns>
		///------------------------------------------------------------------
		private bool checkRefPt(string valstr)
		{
			bool ret = false;

			// The bounds are inclusive; only a value strictly below `ptLower_` or strictly above
			// `ptUpper_` counts as out of range.
			double value = double.Parse(valstr);
			if (ptLower_ > value || value > ptUpper_) {
				// An out-of-range value shows a message and writes a log entry here, so every call
				// can display a warning.
				CommonCommand.InformationMessage(rm_.GetString("20280"), "");
				log_.write_log(base.Title, rm_.GetString("20280") + "," + " " + rm_.GetString("10232"));
				ret = true;
			}

			return ret;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// PT基準値を範囲内に補正する
		/// </summary>
		///------------------------------------------------------------------
		private double correctRefPt(double val)
		{
			// Clamps into the inclusive range. Example with bounds 0–100: −5 becomes 0, 120
			// becomes 100, and 50 is unchanged.
			if (ptLower_ > val) {
				val = ptLower_;
			} else if (val > ptUpper_) {
				val = ptUpper_;
			}
			return val;
		}

		///------------------------------------------------------------------
		/// <summary>
		/// センサタイプ・単位からPT基準値の上下限値を設定する
		/// </summary>
		/// <param name="type">センサタイプ</param>
		///------------------------------------------------------------------
		private void setUpperLower(int type)
		{
			// The PT unit combo index selects the table column, so that combo must be set before
			// this call.
			int unit = sc_.PullDownList[3].Listindex;

			// Sensor index 0 uses the first pair of tables; any other index uses the second pair.
			if (type == 0) {
				// Pt100
				ptLower_ = (double)SCTConstant.PT100_LOWER_US[unit];
				ptUpper_ = (double)SCTConstant.PT100_UPPER_US[unit];
				// The US tables are the default and are replaced by the JP tables when the OS
				// language matches.
				if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
					ptLower_ = (double)SCTConstant.PT100_LOWER_JP[unit];
					ptUpper_ = (double)SCTConstant.PT100_UPPER_JP[unit];
				}
			} else {
				// JPt100
				ptLower_ = (double)SCTConstant.JPT100_LOWER_US[unit];
				// The second sensor type follows the same US-then-JP override order.
				ptUpper_ = (double)SCTConstant.JPT100_UPPER_US[unit];
				if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
					ptLower_ = (double)SCTConstant.JPT100_LOWER_JP[unit];
					ptUpper_ = (double)SCTConstant.JPT100_UPPER_JP[unit];
				}
			}
		}

	}
}
