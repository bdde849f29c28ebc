/*
 * Shows a device summary screen and lets the user pick the temperature units used to display its
 * readings. designDisplay builds the rows (0 to 6) and loads the unit lists. show reloads those
 * lists and the current units, stores the units in the session, and redraws the unit-dependent
 * labels. collectdata, the timer and the row-6 button read output, input and a second variable
 * through comStack_. They cache the three values in ot_, inp_ and val_ and render them with
 * DataSet. A unit change updates db.Unit or db.UnitSV and re-renders from the cached values
 * without a new device read.
 */
using System.Data;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ATT.form
{
	/// <summary>
	/// ATTSummaryクラスの概要説明
	/// </summary>
	public class ATTSummary : SeparateSetting
	{
		/// <summary>単位温度名</summary>
		private string [] unitTemp;
		/// <summary>単位温度SV名</summary>
		private string [] unitSV;
		/// <summary>出力値</summary>
		protected float ot_ = 0;
		/// <summary>入力値</summary>
		protected float inp_ = 0;
		/// <summary>設定値</summary>
		protected float val_ = 0;
		/// <summary>単位変更フラグ</summary>
		private bool unitChgFlg = false;

		/// <summary>
		/// コントラクタ
		/// </summary>
		public ATTSummary()
		{
		}

		/// <summary>
		/// HOMEボタン押下
		/// </summary>
		/// <returns>終了=1</returns>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// SETTINGボタン押下
		/// </summary>
		/// <returns>終了=1</returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// SUMMARYボタン押下
		/// </summary>
		/// <returns>終了=1</returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// VIEWボタン押下
		/// </summary>
		/// <returns>終了=1</returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ボタン押下
		/// </summary>
		/// <returns>終了=1</returns>
		public override int cmdButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 中央コンボボックス変更イベント
		/// </summary>
		public override int midButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 中央コンボボックス変更イベント
		/// </summary>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>
		/// タイマイベント
		/// </summary>
		public override void timerRenew()
		{
			// writeLog2 runs even when collectData3 returns false, so the log then repeats the
			// labels left from the last successful read.
			collectData3();
			writeLog2();
		}

		/// <summary>
		/// 表示する前に呼ばれる
		/// </summary>
		/// <returns>continueはfalse/continueしなかったらtrue</returns>
		public override bool show()
		{
			UnitTemp currentTemp = new UnitTemp(); 
			UnitTemp currentTempSV = new UnitTemp(); 

			Assembly myAssembly = this.GetType().Assembly;
			ResourceManager rm = new ResourceManager(ResourceInfo.getResourceName(),myAssembly);
			SessionContext session = app_.getSession();

			// 単位
			ATTDatabase db = (ATTDatabase)(comStack_.db);
			// getSelectIndex turns the current unit name into its position in unitTemp; DataSet2
			// formats the input labels by that index in db.Unit.
			db.getUnitTempInfo(out unitTemp, out currentTemp);
			db.getUnitSVInfo(out unitSV, out currentTempSV);
			db.Unit = db.getSelectIndex(currentTemp.selriniaName, unitTemp);
			db.UnitSV = db.getSelectIndexSV(currentTempSV.selriniaName, unitSV);
			// These are the same session keys that rightCombobox_Change overwrites when the user
			// picks another unit.
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, currentTemp);
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP_SV, currentTempSV);

			// Row 1 gets the input-unit list; rows 2 and 3 show the same unit name as their right
			// caption.
			this.setListItem(1, unitTemp);
			this.setRecycleFlg(1, true);
			this.setRightValue(1, currentTemp.selriniaName);
			this.setRightLabelCaption(2, currentTemp.selriniaName);
			this.setRightLabelCaption(3, currentTemp.selriniaName);

			this.setListItem(4, unitSV);
			this.setRecycleFlg(4, true);
			this.setRightValue(4, currentTempSV.selriniaName);

			// Redraws from the cached inp_ and val_ so the text follows the reloaded unit indexes;
			// before any read both are 0.
			DataSet2(inp_);
			DataSet3(val_);
			// While this is true, rightCombobox_Change skips logging. The first row-4 change
			// clears it, and that change is itself not logged.
			unitChgFlg = true;
			return false;
		}
		/// <summary>
		/// 右ボタン押下
		/// </summary>
		/// <returns>処理が終了すれば=3</returns>
		public override int rightButton_Click(int index)
		{
			// Row 6 is the button row created in designDisplay; other indexes do nothing. 3 is
			// returned in every case.
			if(index == 6)
			{
				collectData3();
				writeLog2();
			}
			return 3;
		}

		/// <summary>
		/// 右コンボボックス変更イベント
		/// </summary>
		public override int rightCombobox_Change(int index)
		{
			// Row 1 is the input-unit combobox. The chosen name is resolved to a UnitTemp for the
			// session and to an index for db.Unit, and the input labels are re-rendered from inp_.
			if(index == 1)
			{
				ATTDatabase db = (ATTDatabase)(comStack_.db);
				SessionContext session = app_.getSession();
				string strUnitTemp = this.getRightlValue(1);
				UnitTemp selectUnitTemp = db.getSelectUnit(strUnitTemp);
				session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, selectUnitTemp);
				db.Unit = db.getSelectIndex(strUnitTemp, unitTemp);
				DataSet2(inp_);
			}
			
			// Row 4 is the second-variable unit combobox; it is handled like row 1 but updates
			// db.UnitSV and re-renders from val_.
			if(index == 4)
			{
				ATTDatabase db = (ATTDatabase)(comStack_.db);
				SessionContext session = app_.getSession();
				string strUnitSV = this.getRightlValue(4);
				UnitTemp selectUnitSV = db.getSelectUnitSV(strUnitSV);
				session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP_SV, selectUnitSV);
				db.UnitSV = db.getSelectIndexSV(strUnitSV, unitSV);
				DataSet3(val_);
			}
			// log
			if(unitChgFlg == false)
			{
				// Example: after show, a row-1 change does not log; a later row-4 change clears
				// the flag without logging; every change after that logs.
				writeLog();
			}
			if(index == 4)
			{
				unitChgFlg = false;
			}
			return 0;
		}

		/// <summary>
		/// デザイン設定画面の表示
		/// </summary>
		/// <returns>write stateはretはfalse/write state終了で次ステートに行くなら、retはtrue</returns>
		public override bool designDisplay()
		{
			UnitTemp currentTemp = new UnitTemp(); 
			UnitTemp currentTempSV = new UnitTemp(); 

			Assembly myAssembly = this.GetType().Assembly;
			ResourceManager rm = new ResourceManager(ResourceInfo.getResourceName(),myAssembly);
			// The resource manager is kept as an application attribute under the device resource
			// key.
			app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG,rm);
			ATTDatabase db = (ATTDatabase)(comStack_.db);
			SessionContext session = app_.getSession();

			// 単位
			db.getUnitTempInfo(out unitTemp, out currentTemp);
			db.getUnitSVInfo(out unitSV, out currentTempSV);
			db.Unit = db.getSelectIndex(currentTemp.selriniaName, unitTemp);
			db.UnitSV = db.getSelectIndexSV(currentTempSV.selriniaName, unitSV);
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, currentTemp);
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP_SV, currentTempSV);

			// The middle captions of these rows are filled later by DataSet: 0 output, 1 input, 2
			// and 3 the LRV and URV, 4 the second variable, 5 the sensor name.
			title_ = rm.GetString("10001");
			this.setTitle(0, rm.GetString("10008"));
			this.setRightLabelCaption(0, rm.GetString("10013"));
			this.createRows(1, rm.GetString("10009"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.combobox, unitTemp);
			this.setRightValue(1, currentTemp.selriniaName);

			this.setTitle(2, rm.GetString("10006"));
			this.setRightLabelCaption(2, currentTemp.selriniaName);
			this.setTitle(3, rm.GetString("10010"));
			this.setRightLabelCaption(3, currentTemp.selriniaName);

			this.createRows(4, rm.GetString("10269"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.combobox, unitSV);
			this.setRightValue(4, currentTempSV.selriniaName);

			this.setTitle(5, rm.GetString("10268"));
			this.createRows(6, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
			this.setRightValue(6, rm.GetString("10330"));

			// All four command buttons get empty captions.
			this.cmdButton_ = new string[4] {"", "", "", ""};
			return false;
		}

		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_ATT);
			this.manualShow(path, Constant.MANUAL_SUMMARY);
		}

		/// <summary>データ収集</summary>
		/// <returns>true=OK</returns>
		public override bool collectdata()
		{
			// The unit-list settings singleton is loaded before each first read.
			ATTUnitListSetting umsObj = ATTUnitListSetting.GetInstance();
			umsObj.Load();
			bool ret = false;
			SessionContext session = app_.getSession();
			// SESSION_START_COM must already hold a bool, since unboxing a missing value throws.
			bool flg = (bool)session.getAttribute(Constant.SESSION_START_COM);
			if(flg == false)
			{
				ret = collectData2();
			}
			else
			{
				// 新規で収集するときは、メッセージを出す
				ret = collectData2();
				// Success clears the start flag, so later calls take the plain branch; failure
				// calls homeNoMsg instead.
				if(ret == true)
				{
					// できた
					session.setAttribute(Constant.SESSION_START_COM, false);
				}
				else
				{
					// できなかった
					homeNoMsg();
				}
			}
			
			return ret;
		}
		
		protected bool collectData2()
		{
			// The three reads are chained: each runs only if the previous one succeeded.
			// selriniaError is overwritten by each read and never inspected.
			bool result1 = false, result2 = false, result3 = false;
			Selrinia.Comm.SFCabst.com.CommunicationStack comStack = comStack_;

			float output = 0;
			float input = 0;
			float variable = 0;

			comStack.showProgress(3);
			ulong selriniaError = 0;
			int fp = 1;
			// 出力値収集
			result1 = comStack.readOutput(fp, out selriniaError, out output);
			if(result1 == true)
			{
				result2 = comStack.readInput(fp, out selriniaError, out input);
			}
			if(result2 == true)
			{
				result3 = comStack.read_second_variable(fp, out selriniaError, out variable);
			}
			// The labels and cached fields change only when all three reads succeed, so a partial
			// failure keeps the values from the last full read.
			if(result3 == true)
			{
				DataSet(output, input, variable);
				this.ot_ = output;
				this.inp_ = input;
				this.val_ = variable;
			}
			// closeProgress runs whether or not the reads succeeded, balancing the showProgress
			// call above.
			comStack.closeProgress();
			// log
			if(result3 == true)
			{
				// The full six-row log line is written only after a complete read.
				writeLog();
			}
			return result3;
		}

		/// <summary>
		/// Performs the same read sequence as collectData2 but writes no log; its callers log with
		/// writeLog2 instead.
		/// </summary>
		protected bool collectData3()
		{
			bool result1 = false, result2 = false, result3 = false;
			Selrinia.Comm.SFCabst.com.CommunicationStack comStack = comStack_;

			float ot = 0;
			float inp = 0;
			float characterized = 0;
			comStack.showProgress(3);
			ulong selriniaError = 0;
			// 出力値収集
			result1 = comStack.readOutput(1, out selriniaError, out ot);
			if(result1 == true)
			{
				result2 = comStack.readInput(1, out selriniaError, out inp);
			}
			if(result2 == true)
			{
				result3 = comStack.read_second_variable(1, out selriniaError, out characterized);
			}
			if(result3 == true)
			{
				DataSet(ot, inp, characterized);
				this.ot_ = ot;
				this.inp_ = inp;
				this.val_ = characterized;
			}
			comStack.closeProgress();
			return result3;
		}

		/// <summary>
		/// データセット
		/// </summary>
		/// <returns>結果</returns>
		private void DataSet(float ot, float inp, float val)
		{
			ATTDatabase db = (ATTDatabase)(comStack_.db);
			// 出力値
			this.setMidLabelCaption(0, db.getOutput(ot));
			// 入力値
			DataSet2(inp);
			// 特性化温度
			DataSet3(val);
		}
		/// <summary>現在値DataSet</summary>
		/// <returns>Result</returns>
		private void DataSet2(float inp)
		{
			string sValue = "";
			ATTDatabase db = (ATTDatabase)(comStack_.db);
			// 入力値
			setMidLabelCaption(1, db.getInput(db.Unit, inp));

			// 入力値単位
			setMidLabelCaption(2, db.getLRV(db.Unit));
			setMidLabelCaption(3, db.getURV(db.Unit));

			string strSensor = db.getSnName();
			setMidLabelCaption(5, strSensor);

			// 単位の右ラベル
			sValue = getRightlValue(1);
			// The row-1 combobox value becomes the unit caption of rows 2 and 3; an empty
			// selection leaves those captions unchanged.
			if(sValue != "")
			{
				setRightLabelCaption(2, sValue);
				setRightLabelCaption(3, sValue);
			}
		}

		private void DataSet3(float val)
		{
			string sValue = "";
			ATTDatabase db = (ATTDatabase)(comStack_.db);

			// 特性化温度
			this.setMidLabelCaption(4, db.getTemp(this.unitSV[db.UnitSV], val));

			// 単位の右ラベル
			sValue = getRightlValue(4);
			if(sValue != "")
			{
				setRightLabelCaption(4, sValue);
			}
		}

		/// <summary>log出力</summary>
		private void writeLog()
		{
			SessionContext session = app_.getSession();
			// The LogOut object comes from the session, and its Tag is set to the device's db id
			// before each write.
			LogOut lg = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			lg.Tag = comStack_.db.id;
			// Each of the six rows is written as title, middle caption and right text; row 1 logs
			// the combobox value rather than a right caption.
			lg.write_log(this.Title, getTitle(0) + " " +getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", "
							+ getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightlValue(1) +  ", "
							+ getTitle(2) + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2) +  ", "
							+ getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3) +  ", "
							+ getTitle(4) + " " + getMidLabelCaption(4) + " " + getRightLabelCaption(4) +  ", "
							+ getTitle(5) + " " + getMidLabelCaption(5) + " " + getRightLabelCaption(5));
		}
		/// <summary>log出力</summary>
		private void writeLog2()
		{
			SessionContext session = app_.getSession();
			LogOut lg = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			lg.Tag = comStack_.db.id;
			// This is the short form of the log line, covering only rows 0, 1 and 4.
			lg.write_log(this.Title, getTitle(0) + " " +getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", "
							+ getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightlValue(1) +  ", "
							+ getTitle(4) + " " + getMidLabelCaption(4) + " " + getRightlValue(4));
		}
	}
	
}
