/*
 * Shows an SLX device's output and input readings together with LRV, URV, URL and gravity values,
 * each converted by the device database into the selected unit. Six doubles in dispData_ carry the
 * data. They are filled from device reads and database values, saved in the session under
 * SESSION_SUMMARY1, and formatted into the mid labels by DataSet and DataSet2. On the first
 * display collectdata reads the device; later displays restore the saved array instead. The
 * selected unit is kept in the session and as an index in db.Unit. The unit-dependent values are
 * formatted with db.Unit, so it must be set before DataSet2 runs.
 */
using System;
using System.Text;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;
using System.Collections;
using System.Resources;
namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLX 概要表示クラスです
	/// </summary>
	public class SLXSummary : SeparateSetting
	{
		/// <summary>
		/// Slot layout: [0] output, [1] input, [2] LRV, [3] URL, [4] gravity, [5] span.
		/// setSessionDispData2 stores this same array reference in the session.
		/// </summary>
		private double[] dispData_;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SLXSummary()
		{

			// Six slots match the indices used by DataSet and DataSet2. Formatting before any read
			// therefore works on zeros.
			this.dispData_ = new double[6];

		}
		/// <summary>
		/// 表示する際に、初期設定が必要な場合に呼ばれます。
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			// Reads the current unit from the session, where designDisplay or rightCombobox_Change
			// stored it, and puts its name into row 1.
			Unit nowUnit = new Unit();
			String nowUnitTxt = "";
			// 単位欄の初期化
			SessionContext ses = app_.getSession();
			SLXDatabase db = (SLXDatabase)comStack_.db;
			nowUnit = (Unit)ses.getAttribute(Constant.SESSION_CURRENT_UNIT);
			nowUnitTxt = nowUnit.selriniaName;
			this.setRecycleFlg(1, true);
			this.setRightValue(1, nowUnitTxt);

			// Slots 2-5 are refreshed from the database before DataSet2 formats them, so the
			// derived rows match the current unit.
			this.setSessionDispData2();

			DataSet2();

			return false;
		}

		/// <summary>
		/// 先頭画面への遷移や概要画面2への遷移を制御するメソッドです。
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>次回呼ばれる画面番号</returns>
		public override int cmdButton_Click(int index)
		{
			// Only index 3 moves to the second summary form; it is the only labelled entry in
			// cmdButton_ from designDisplay. Both session keys are written before returning 2. Any
			// other index returns 0.
			int ret = 0;
			// 概要画面2へ遷移
			if (index == 3)
			{
				SessionContext session = app_.getSession();
				session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySummary2);
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
				ret = 2;
			}
			return ret;
		}



		/// <summary>
		/// 入力欄のボタンが押下された時のイベントを制御するメソッドです。
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>0固定（デフォルトは、0）</returns>
		public override int midButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 入力欄のコンボボックスの値が変わった時のイベントを制御するメソッドです。
		/// </summary>
		/// <param name="index">コンボボックスのインデックス</param>
		/// <returns>0固定（デフォルトは、0）</returns>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>
		/// 入力欄のボタンが押下された時のイベントを制御するメソッドです。
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>3固定</returns>
		public override int rightButton_Click(int index)
		{
			// Re-reads output and input under a two-step progress display, then redraws all rows.
			// The return value is 3 whether or not the reads succeed.
			bool ret = false;
			// 通信
			comStack_.showProgress(SLXConstant.TWO_STEP);
			ulong orgCommandStatus = 0;
			float output =0.0f;
			float input = 0.0f;
			// readInput runs only if readOutput succeeded, because && short-circuits. A failed
			// read leaves the display and session unchanged.
			if (comStack_.readOutput(1, out orgCommandStatus, out output) && comStack_.readInput(1, out orgCommandStatus, out input)) {
				this.setSessionDispData(input,output);
				DataSet();
				ret = true;
			}
			comStack_.closeProgress();
			// The log is written only after a successful read, so it records the fresh values.
			if (ret) {
				writeLog2();
			}

			return 3;
		}

		/// <summary>
		/// ドロップダウンリスト中のユーザによる選択アクションのイベントに対応する処理を記述するメソッドです。
		/// </summary>
		/// <param name="index">コンボボックスのインデックス</param>
		/// <returns>0固定（デフォルトは、0）</returns>
		public override int rightCombobox_Change(int index)
		{
			// Only the row 1 unit combobox is handled. The chosen name becomes both the session
			// unit and db.Unit, and the derived rows are then recomputed.
			if (index == 1)
			{
				SLXDatabase db = (SLXDatabase)comStack_.db;
				SessionContext ses = app_.getSession();
				// 画面の退避
				// コンボボックスの値を、セッションに格納
				String nowUnitTxt = this.getRightlValue(1);
				Unit nowUnit = this.getSelectUnit(nowUnitTxt);
				ses.setAttribute(Constant.SESSION_CURRENT_UNIT, nowUnit);

				// The index comes from getSelectIndex, so a name with no match selects unit 0. It
				// must be set before DataSet2, which passes db.Unit to every unit conversion.
				db.Unit=((int)this.getSelectIndex(nowUnitTxt));

				this.setSessionDispData2();

				DataSet2();

				writeLog();
			}
			return 0;
		}
		/// <summary>
		/// 前回設定したデータの取得及び、表示項目のデザインを表示します(default)。
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
				// In AUTO mode no reads are made: a message is shown, the form goes home and false
				// is returned. Otherwise the first-display flag chooses between a device read and
				// restoring from the session.
				System.Reflection.Assembly assem = this.GetType().Assembly;
			ResourceManager rm=new ResourceManager(ResourceInfo.getResourceName(),assem);
			bool ret = false;
			if(comStack_.Mode ==CommCommands.MODE_AUTO){
				//　AUTOの場合は通信出来ません、メッセージのウィンドのみ出して、親画面に戻ります。
				CommonCommand.InformationMessage(rm.GetString("10441"),"");
				homeNoMsg();
			}else{
				SessionContext ses = app_.getSession();

				// The flag is cleared only after a successful read and log. After a failed read it
				// stays true, so the next entry reads the device again.
				bool firstFlg = (bool)ses.getAttribute(Constant.SESSION_FIRST_DISP_SUMMARY1);
				if (firstFlg)
				{
					ret = readData();
					if (ret) {
						DataSet();
						writeLog();
						ses.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY1, false);
					} else {
						homeNoMsg();
					}
				}
				else
				{
					// Replaces dispData_ with the array saved earlier, so the display shows the
					// last values without communicating.
					getSessionDispData();
					DataSet();
					ret = true;
				}
			}

			return ret;
		}
		/// <summary>
		/// 前回設定したデータの取得及び、表示項目のデザインを表示します(SLX 指定項目)。
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
				// The resource manager is also stored on the application; SLXSummary2 reads it
				// back from APPLICATION_DEVICE_RESMNG in its constructor.
				System.Reflection.Assembly assem0 = this.GetType().Assembly;
			ResourceManager rm=new ResourceManager(ResourceInfo.getResourceName(),assem0);
			app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG,rm);
			SLXDatabase db = (SLXDatabase)comStack_.db;
			SessionContext ses = app_.getSession();
			SLXUnitListSetting slxSetting =  SLXUnitListSetting.GetInstance();
			slxSetting.Load();

			String defName = "";
			String currentName = "";
			Unit currentUnit = new Unit();

			// These unit names fill the row 1 combobox on non-Japanese systems.
			ArrayList appUnits = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			String[] compArray = new String[appUnits.Count];
			for (int i = 0; i < appUnits.Count; i++) {
				compArray[i] = ((Unit)appUnits[i]).selriniaName;
			}

			Unit sessionUnit = (Unit)ses.getAttribute(Constant.SESSION_CURRENT_UNIT);
			// If the session has no unit or the unit has an empty name, the database's default
			// unit is used and stored in the session. show and later entries then find it there.
			if(sessionUnit == null || sessionUnit.selriniaName == null || "".Equals(sessionUnit.selriniaName)){
				// 国別初期設定設定値
				defName = db.getDefaultUnit();
				currentUnit = getSelectUnit(defName);
				// 単位をセッションに格納する
				ses.setAttribute(Constant.SESSION_CURRENT_UNIT, currentUnit);
			}else{
				currentUnit = sessionUnit;
			}
			// 選択単位
			currentName = currentUnit.selriniaName;
			// Sets db.Unit to the selected unit's list index before any values are formatted.
			db.Unit=((int)this.getSelectIndex(currentName));
			title_ = rm.GetString("10001");
			this.setTitle(0, rm.GetString("10008"));
			this.setRightLabelCaption(0,rm.GetString("10013"));
			// On a Japanese OS the unit is a fixed label. Elsewhere it is a combobox of every
			// application unit, which lets rightCombobox_Change switch units.
			if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())){
				this.createRows(1, rm.GetString("10009"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.label);
				this.setRightLabelCaption(1, currentName);
			}else{
				this.createRows(1,rm.GetString("10009"),RowSetting.ColControl.DataType.label,RowSetting.ColControl.DataType.combobox,compArray);
				//combobox
				this.setRightValue(1, currentName);

			}
			this.setTitle(2, rm.GetString("10006"));
			this.setRightLabelCaption(2, currentName);

			this.setTitle(3,rm.GetString("10010"));
			this.setRightLabelCaption(3, currentName);

			this.setTitle(4,rm.GetString("10431"));
			this.setRightLabelCaption(4, currentName);

			// Row 5 gets no unit caption; DataSet2 fills it with the gravity value.
			this.setTitle(5,rm.GetString("10432"));

			//最後にボタンの作成
			this.createRows(6, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
			// Row 6 is the re-read button handled by rightButton_Click. Only the fourth command
			// button gets a label, matching the index checked in cmdButton_Click.
			this.setRightValue(6, rm.GetString("10336"));
			this.cmdButton_ = new String[] {"", "", "", rm.GetString("10071")};

			return false;
		}

		/// <summary>
		/// マニュアルの表示。
		/// </summary>
		/// 
		public override void dispManual()
		{
			String filename = getFilePath(Constant.DEVICE_SLX);
			manualShow(filename, Constant.MANUAL_SUMMARY);
		}

		/// <summary>
		/// リフレッシュ
		/// </summary>
		public override void timerRenew()
		{
			// Re-reads output and input with no log written on failure inside collectData3.
			// writeLog2 then logs whatever rows 0 and 1 show.
			collectData3();
			writeLog2();
		}

		public override int btnHome_Click(int index)
		{
			return 0;
		}

		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		public override int btnView_Click(int index)
		{
			return 0;
		}

		private void DataSet()
		{
			// Slot 0 is formatted by the database, then parsed back to check its range. For
			// example, 150.0 is shown as formatted, while 200.5 is outside ±199.97 and shows
			// OVER_FLOW.
			float dispWk = System.Convert.ToSingle(this.dispData_[0]);
			SLXDatabase db = (SLXDatabase)comStack_.db;
			String sWork03=db.getOutput(dispWk);
			double wk = System.Convert.ToDouble(sWork03);
            if (-199.97 <= wk && wk <= 199.97)
			{
				this.setMidLabelCaption(0, db.getOutput(dispWk));
			}
			else
			{
				this.setMidLabelCaption(0, Constant.OVER_FLOW);
			}
			DataSet2();
		}

		private void DataSet2()
		{
			// Slot 4 (gravity) goes to dispWk5 and slot 5 (span) to dispWk4. getURV receives LRV,
			// span and URL in that order.
			float dispWk = System.Convert.ToSingle(this.dispData_[1]);
			float dispWk1 = System.Convert.ToSingle(this.dispData_[2]);
			float dispWk2 = System.Convert.ToSingle(this.dispData_[3]);
			float dispWk4 = System.Convert.ToSingle(this.dispData_[5]);
			float dispWk5 = System.Convert.ToSingle(this.dispData_[4]);
			String currentUnit = "";
			SLXDatabase db = (SLXDatabase)comStack_.db;
			this.setMidLabelCaption(1, db.getInput(dispWk, (double)dispWk2, db.Unit));
			this.setMidLabelCaption(2, db.getLRV((double)dispWk1, (double)dispWk2, db.Unit));
			this.setMidLabelCaption(3,db.getURV((double)dispWk1, (double)dispWk4, (double)dispWk2, db.Unit));
			this.setMidLabelCaption(4,db.getURL((double)dispWk2, db.Unit));
			this.setMidLabelCaption(5,db.getGraviy((double)dispWk5));
			// Rows 2-4 take their unit caption from row 1's value. When that value is empty, the
			// captions set by designDisplay stay.
			currentUnit = this.getRightlValue(1);
			if (currentUnit != "") {
				this.setRightLabelCaption(2, currentUnit);
				this.setRightLabelCaption(3, currentUnit);
				this.setRightLabelCaption(4, currentUnit);
			}
		}
		/// <summary>
		///	データを取得するメソッドです。
		/// </summary>
		/// <returns></returns>
		private bool readData()
		{
			// When the session's start-communication flag is false, the simpler two-read path of
			// collectData2 is used. Otherwise output, input, gravity and mode are read under a
			// four-step progress display.
			bool ret = false;
			SessionContext session = app_.getSession();
			bool enableCom_ = (bool) session.getAttribute(Constant.SESSION_START_COM);
			if (!enableCom_) {
			    // 通信失敗の場合、理由不明なので、概要画面2からこの画面に戻ってきた場合と同じように振舞う
			    ret = this.collectData2();
			} else {
			    // 通信
			    SLXDatabase db = (SLXDatabase) comStack_.db;
			    comStack_.showProgress(SLXConstant.FOUR_STEP);
			    float output = 0.0f;
			    float input = 0.0f;
			    ulong sts = 0;
			    if (comStack_.readOutput(1, out sts, out output) && comStack_.readInput(1, out sts, out input)) {
			        bool readOk = true;
			        // Gravity and mode are read only once per device, guarded by the database read
			        // flags. A skipped read still moves the progress bar on, out of the four steps shown.
			        if (!db.gravity_readflg) {
			            readOk = (comStack_ as SLXCommunication).read_gravity(false, 1, out sts);
			        } else {
			            comStack_.setProgressValue();
			        }
			        if (readOk) {
			            if (!db.slx_mode_readflg) {
			                readOk = (comStack_ as SLXCommunication).read_slx_mode(false, 1, out sts);
			            } else {
			                comStack_.setProgressValue();
			            }
			        }
			        if (readOk) {
			            // Clearing this flag makes later first-display reads take the collectData2
			            // path.
			            session.setAttribute(Constant.SESSION_START_COM, false);
			            ret = true;
			        }
			    }
			    comStack_.closeProgress();
			    // Values are stored only on full success and after the progress display closes.
			    // collectdata formats them afterwards.
			    if (ret) {
			        setSessionDispData(input,output);
			    }
			}
			return ret;
		}

		protected bool collectData2()
		{
			// Same two reads as rightButton_Click, without logging. Returns whether both
			// succeeded.
			bool ret = false;
				//通信
				comStack_.showProgress(SLXConstant.TWO_STEP);
				ulong orgCommandStatus = 0;
				float output =0.0f;
				float input = 0.0f;
				if (comStack_.readOutput(1, out orgCommandStatus, out output) && comStack_.readInput(1, out orgCommandStatus, out input)) {
					this.setSessionDispData(input,output);
					DataSet();
					ret = true;
				}
				comStack_.closeProgress();
			return ret;
		}

		protected bool collectData3()
		{
			bool ret = false;
			// collectdata2のコピー
			comStack_.showProgress(SLXConstant.TWO_STEP, false);
			float dispwk0 = 0.0f;
			float dispwk1 = 0.0f;
			ulong orgCommandStatus = 0;
			if (comStack_.readOutput(1, out orgCommandStatus, out dispwk0)) {
				if (comStack_.readInput(1, out orgCommandStatus, out dispwk1)) {
					this.setSessionDispData(dispwk1,dispwk0);
					DataSet();
					ret = true;
				}
			}
			comStack_.closeProgress();
			return ret;
		}

		private void writeLog()
		{
			// Logs rows 0-5 as "title value unit" joined by commas. Row 1's unit comes from
			// getLocalUnit because its control differs by OS language, and row 5 has no unit. The
			// log tag is set to the device id first.
			SessionContext g_session = app_.getSession();
			LogOut log = (LogOut) g_session.getAttribute(Constant.SESSION_LOG_OBJECT);

			StringBuilder sbLog = new StringBuilder();
			sbLog.Append(getTitle(0)).Append(" ").Append(getMidLabelCaption(0)).Append(" ");
			sbLog.Append(getRightLabelCaption(0)).Append(", ");
			sbLog.Append(getTitle(1)).Append(" ").Append(getMidLabelCaption(1)).Append(" ");
			sbLog.Append(getLocalUnit()).Append(", ");
			sbLog.Append(getTitle(2)).Append(" ").Append(getMidLabelCaption(2)).Append(" ");
			sbLog.Append(getRightLabelCaption(2)).Append(", ");
			sbLog.Append(getTitle(3)).Append(" ").Append(getMidLabelCaption(3)).Append(" ");
			sbLog.Append(getRightLabelCaption(3)).Append(", ");
			sbLog.Append(getTitle(4)).Append(" ").Append(getMidLabelCaption(4)).Append(" ");
			sbLog.Append(getRightLabelCaption(4)).Append(", ");
			sbLog.Append(getTitle(5)).Append(" ").Append(getMidLabelCaption(5));
			log.Tag = comStack_.db.id;
			log.write_log(this.Title, sbLog.ToString());
		}

		private void writeLog2()
		{
			// Logs only rows 0 and 1, the two values re-read by the button and the timer.
			SessionContext g_session = app_.getSession();
			LogOut log = (LogOut) g_session.getAttribute(Constant.SESSION_LOG_OBJECT);
			log.Tag = comStack_.db.id;
			StringBuilder sbLog = new StringBuilder();
			sbLog.Append(getTitle(0)).Append(" ").Append(getMidLabelCaption(0)).Append(" ");
			sbLog.Append(getRightLabelCaption(0)).Append(", ");
			sbLog.Append(getTitle(1)).Append(" ").Append(getMidLabelCaption(1)).Append(" ");
			sbLog.Append(getLocalUnit());
			log.write_log(this.Title, sbLog.ToString());
		}

		private int getSelectIndex(String slctName)
		{
			// Returns the first matching position, or 0 when nothing matches. For example, with
			// the list [a, b, c], "b" gives 1 and "z" gives 0.
			int selIndex = 0;
			String comp = "";
			ArrayList appUnit = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			SLXDatabase db =(SLXDatabase)comStack_.db;
			for (int i = 0; i < appUnit.Count; i++) {
				// For the "AP" device type units are matched by selriniaSubname, otherwise by selriniaName.
				// The unit list is assumed to be set on the application before this runs.
				if ("AP".Equals(db.getTypeName())) {
					comp = ((Unit)appUnit[i]).selriniaSubname;
				} else {
					comp = ((Unit)appUnit[i]).selriniaName;
				}
				if (comp == slctName) {
					selIndex = i;
					break;
				}
			}
			return selIndex;
		}

		private Unit getSelectUnit(String slctName)
		{
			// Returns the first matching list entry, or a new Unit when nothing matches.
			Unit targetUnit = new Unit();
			String comp = "";
			ArrayList appUnit = (ArrayList) app_.getAttribute(Constant.APPLICATION_UNITS);
			SLXDatabase db = (SLXDatabase)comStack_.db;
			for (int i = 0; i < appUnit.Count; i++) {
				if ("AP".Equals(db.getTypeName())) {
					comp = ((Unit)appUnit[i]).selriniaSubname;
				} else {
					comp = ((Unit)appUnit[i]).selriniaName;
				}
				if (comp == slctName) {
					targetUnit = (Unit)appUnit[i];
					break;
				}
			}
			return targetUnit;
		}

		private String getLocalUnit()
		{
			// Row 1 is a label on a Japanese OS and a combobox elsewhere, so the unit text is read
			// from whichever control exists.
			String localUnit = "";
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
				localUnit = this.getRightLabelCaption(1);
			}else{
				localUnit = this.getRightlValue(1);
			}
			return localUnit;
		}

		private void getSessionDispData()
		{
			SessionContext session = app_.getSession();
			// Replaces the array reference, so later writes by setSessionDispData go into the
			// session's array.
			this.dispData_ = (double[]) session.getAttribute(SLXConstant.SESSION_SUMMARY1);
		}

		private void setSessionDispData(double input,double output)
		{
			// Parameters arrive as input then output, but output goes to slot 0 and input to slot
			// 1.
			this.dispData_[0] = output;
			this.dispData_[1] = input;
			setSessionDispData2();
		}

		private void setSessionDispData2()
		{
			SLXDatabase slxdb= (SLXDatabase)comStack_.db;
			SessionContext session = app_.getSession();
			this.dispData_[2] = slxdb.lrv.FLP2Double();
			this.dispData_[3] = slxdb.url.FLP2Double();
			// Span goes to slot 5 and gravity to slot 4, matching the reads in DataSet2.
			this.dispData_[5] = slxdb.span.FLP2Double();
			this.dispData_[4] = slxdb.gravity.FLP2Double();
			session.setAttribute(SLXConstant.SESSION_SUMMARY1,this.dispData_);
		}

	}
}
