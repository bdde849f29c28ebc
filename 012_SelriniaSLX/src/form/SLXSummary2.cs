/*
 * Shows a second summary for an SLX device: input angle, sens_lo, sens_sp and offset, plus two
 * temperatures converted to a selectable temperature unit. Values sit in a six-slot dispData_
 * array that is saved in the session under SESSION_SUMMARY2. The first display reads everything
 * from the device; later displays restore the saved array. After a failed read the session is
 * pointed back at the first summary form. The temperature unit is kept in the session as an index
 * string, and showFlg_ stops the combobox handler from reacting while the code itself sets that
 * combobox.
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
	/// 概要画面2
	/// </summary>
	public class SLXSummary2 : SeparateSetting
	{
		/// <summary>
		/// rm_ comes from the application attribute that SLXSummary.designDisplay stores. db_ is
		/// set in designDisplay, and com_ in each read method.
		/// </summary>
		private ResourceManager rm_ = null;
		private SLXDatabase db_ = null;
		private SLXCommunication com_ = null;
		private SessionContext session_ = null;
		private LogOut log_ = null;
		/// <summary>
		/// Slot layout: [0] angle, [1] sens_lo, [2] sens_sp, [3] offset, [4] torque temperature,
		/// [5] angle sensor temperature.
		/// </summary>
		private double[] dispData_ = null;
		/// <summary>
		/// True while show or the handler itself updates row 4, so rightCombobox_Change ignores
		/// those changes.
		/// </summary>
		bool showFlg_ = false;

		public SLXSummary2()
		{
			this.session_ = app_.getSession();
			this.rm_ = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			this.log_ = LogOut.GetInstance();
			this.dispData_ = new double[6];
		}

		/// <summary>
		/// 概要画面へ遷移するメソッド
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>次回呼ばれる画面番号.</returns>
		public override int cmdButton_Click(int index)
		{
			// Only index 0, the one labelled command button, returns to the first summary; it sets
			// both session keys and returns 2.
			int ret = 0;
			if (index == 0)
			{
				session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySummary);
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary);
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
		/// <summary>
		/// タイマーメソッド
		/// </summary>
		public override void timerRenew()
		{
		}
		/// <summary>
		/// 前回設定したデータの取得及び、表示項目のデザインを表示します(default)。
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			// On a failed first read the session is pointed back to the first summary, yet true is
			// returned. The first-display flag stays set so the next entry reads again.
			bool ret = false;
			bool firstFlg = (bool) session_.getAttribute(Constant.SESSION_FIRST_DISP_SUMMARY2);
			if (firstFlg)
			{
				// コミュニケーションデータ取得
				ret = readData();
				if (ret) {
					setData();
					writeLog();
					session_.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY2, false);
				} else {
					session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySummary);
					session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary);
					ret = true;
				}
			}
			else
			{
				// セッション情報から取得
				getSessionDispData();
				setData();
				ret = true;
			}
			return ret;
		}
		/// <summary>
		/// 前回設定したデータの取得及び、表示項目のデザインを表示します(SLX 指定項目)。
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			bool ret = false;
			// setTempData and setSessionDispData use db_, so it must be assigned here before
			// either runs.
			this.db_ = (SLXDatabase)this.comStack_.db;
			this.Title = rm_.GetString("10001");
			this.setTitle(0, rm_.GetString("10433"));
			this.setTitle(1,rm_.GetString("10434"));
			this.setTitle(2,rm_.GetString("10435"));
			this.setTitle(3,rm_.GetString("10436"));
			// 基準温度の取得
			int index = getSessionCurrentTempIndex();
			ArrayList tempUnit = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			String[] compArray = new String[tempUnit.Count];
			for (int i = 0; i < tempUnit.Count; i++) {
				compArray[i] = ((UnitTemp)tempUnit[i]).selriniaName;
			}

			String wk3 = compArray[index];
			this.setTitle(5,rm_.GetString("10438"));
			this.setRightLabelCaption(5, wk3);
			// On a Japanese OS row 4 is a label with a smaller font. Elsewhere it is a combobox of
			// every temperature unit name.
			if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
				this.createRows(4, rm_.GetString("10437"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.label);
				this.setRightLabelCaption(4, wk3);
				this.setLeftLblFontSize(4, 7.75f);
			}else{
				this.createRows(4, rm_.GetString("10437"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.combobox,compArray);
				this.setRightValue(4, wk3);
			}
			this.createRows(6, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
			this.setRightValue(6, rm_.GetString("10440"));
			this.cmdButton_ = new String[] { rm_.GetString("10070"), "", "", "" };

			ret = true;

			return ret;
		}

		public override bool show()
		{
			// Raising showFlg_ while setTempData writes the combobox value keeps
			// rightCombobox_Change from handling that write.
			showFlg_ = true;
			setTempData();
			if(Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage())){
				setRecycleFlg(4 ,true);
			}
			showFlg_ = false;
			return true;
		}
		/// <summary>
		/// 一番下にあるボタンのイベントを制御するメソッドです。
		/// 通信するデータ処理は、readData2()メソッドを呼び出しています。
		/// </summary>
		/// <returns></returns>
		public override int rightButton_Click(int index)
		{
				// Refreshes only the angle and the two temperatures. On success it redraws, logs
				// and clears the first-display flag; on failure it points the session at the first
				// summary. It returns 0 either way.
				bool ret = readData2();
				if (ret) {
					setData();
					writeLog2();
					session_.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY2,false);
				} else {
					session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySummary);
					session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary);
				}
			return 0;
		}
		/// <summary>
		/// 選択肢で選択した時に発生するイベントをコントロールするメソッドです。
		/// 単位を切り替える等の処理を実装しています。
		/// </summary>
		/// <param name="index">コンボボックスのインデックス</param>
		/// <returns>0固定（デフォルトは、0）</returns>
		public override int rightCombobox_Change(int index)
		{
			// The search has no break, so the last matching name wins and no match gives 0. The
			// index is stored as a string, the form getSessionCurrentTempIndex parses.
			if (index == 4) {
				// 処理しないときは、即返すが初回表示時に処理を行うため
				if (!showFlg_) {
					showFlg_ = true;
					String nowUnitTxt = getRightlValue(4);
					ArrayList appTempUnit = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
					int nowIndex = 0;
					for (int i = 0; i < appTempUnit.Count; i++)
					{
						if(nowUnitTxt.Equals(((UnitTemp)appTempUnit[i]).selriniaName))
						{
							nowIndex = i;
						}
					}
					session_.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, nowIndex.ToString());
					setTempData();
					writeLog();
					showFlg_ = false;
				}
			}
			return 0;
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

		private bool readData()
		{
			bool ret = false;
			this.com_ = (SLXCommunication) comStack_;
			// NaN stays in any value whose read never ran, but such values are stored only when
			// every read succeeds.
			double angle = double.NaN;
			double tq_temp = double.NaN;
			double angle_sensor_temp = double.NaN;

			// 通信
			((CommunicationStack)com_).showProgress(SLXConstant.SIX_STEP);
			ulong sts;
			if (com_.read_input_angle(false, 1, out angle, out sts)) {
			    bool readOk = true;
			    if (!db_.sens_lo_readflg) {
			        readOk = com_.read_sens_lo(false, 1, out sts);
			    } else {
			        ((CommunicationStack)com_).setProgressValue();
			    }
			    if (readOk) {
			        if (!db_.sens_sp_readflg) {
			            readOk = com_.read_sens_sp(false, 1, out sts);
			        } else {
			            ((CommunicationStack)com_).setProgressValue();
			        }
			    }
			    if (readOk) {
			        if (!db_.offset_readflg) {
			            readOk = com_.read_offset(false, 1, out sts);
			        } else {
			            ((CommunicationStack)com_).setProgressValue();
			        }
			    }
			    // Both temperatures are read on each call, and only after the cached parameters
			    // are available.
			    if (readOk && com_.read_tq_temp(false, 1, out tq_temp, out sts)) {
			        if (com_.read_angle_sensor_temp(false, 1, out angle_sensor_temp, out sts)) {
			            ret = true;
			        }
			    }
			}
			((CommunicationStack)com_).closeProgress();

			// セッション情報をセットする
			if (ret) {
				setSessionDispData(angle, tq_temp, angle_sensor_temp);
			}
			return ret;
		}

		private bool readData2()
		{
			bool ret = false;
			this.com_ = (SLXCommunication) comStack_;
			double angle = double.NaN;
			double tq_temp = double.NaN;
			double angle_sensor_temp = double.NaN;

			// 通信
			((CommunicationStack)com_).showProgress(3);
			ulong sts;
			if (com_.read_input_angle(false, 1, out angle, out sts) && com_.read_tq_temp(false, 1, out tq_temp, out sts) && com_.read_angle_sensor_temp(false, 1, out angle_sensor_temp, out sts)) {
			    ret = true;
			}
			((CommunicationStack)com_).closeProgress();

			// セッション情報をセットする
			if (ret) {
				setSessionDispData(angle, tq_temp, angle_sensor_temp);
			}
			return ret;
		}

		private void setData()
		{
			// Slots 0-3 are formatted by FLP.Convert2SFNString; the temperature rows are handled
			// by setTempData.
			FLP wk = new FLP();
			this.setMidLabelCaption(0,wk.Convert2SFNString(this.dispData_[0]));
			this.setMidLabelCaption(1, wk.Convert2SFNString(this.dispData_[1]));
			this.setMidLabelCaption(2, wk.Convert2SFNString(this.dispData_[2]));
			this.setMidLabelCaption(3, wk.Convert2SFNString(this.dispData_[3]));
			this.setTempData();
		}

		private void setTempData()
		{
			// Both temperatures are converted by db_.getTemp with the session's unit index, and
			// that unit's name is shown on rows 4 and 5.
			double tq_temp =  this.dispData_[4];
			double angle_sensor_temp = this.dispData_[5];
			// 基準温度の取得
			int index = getSessionCurrentTempIndex();
			ArrayList tempUnit = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			String wk3 = ((UnitTemp)tempUnit[index]).selriniaName;
			if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())){
				this.setRightLabelCaption(4, wk3);
			}else{
				this.setRightValue(4, wk3);
			}
			this.setMidLabelCaption(4, db_.getTemp(index, System.Convert.ToSingle(tq_temp)));
			this.setMidLabelCaption(5, db_.getTemp(index, System.Convert.ToSingle(angle_sensor_temp)));
			this.setRightLabelCaption(5, wk3);


		}

		private int getSessionCurrentTempIndex()
		{
			// A missing or empty value gives 0, and negative numbers are clamped to 0. For
			// example, "-2" becomes 0 and "1" stays 1.
			String wkIndex = (String) session_.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			int ret = 0;
			if (wkIndex != null && !"".Equals(wkIndex)) {
				ret = int.Parse(wkIndex);
				if (ret < 0)
				{
					ret = 0;
				}
			}
			return ret;
		}

		private void writeLog()
		{
			// Logs rows 0-5. Row 4 takes its unit from getLocalTempUnit and row 5 from its label.
			LogOut log = LogOut.GetInstance();
			StringBuilder sbLog = new StringBuilder();
			sbLog.Append(getTitle(0)).Append(" ").Append(getMidLabelCaption(0)).Append(", ");
			sbLog.Append(getTitle(1)).Append(" ").Append(getMidLabelCaption(1)).Append(", ");
			sbLog.Append(getTitle(2)).Append(" ").Append(getMidLabelCaption(2)).Append(", ");
			sbLog.Append(getTitle(3)).Append(" ").Append(getMidLabelCaption(3)).Append(", ");
			sbLog.Append(getTitle(4)).Append(" ").Append(getMidLabelCaption(4));
			sbLog.Append(" ").Append(getLocalTempUnit()).Append(", ");
			sbLog.Append(getTitle(5)).Append(" ").Append(getMidLabelCaption(5));
			sbLog.Append(" ").Append(getRightLabelCaption(5));
			log.write_log(this.Title, sbLog.ToString());
		}

		private void writeLog2()
		{
			// Logs rows 0, 4 and 5, the values that readData2 refreshes.
			LogOut log = LogOut.GetInstance();

			StringBuilder sbLog = new StringBuilder();
			sbLog.Append(getTitle(0)).Append(" ").Append(getMidLabelCaption(0)).Append(", ");
			sbLog.Append(getTitle(4)).Append(" ").Append(getMidLabelCaption(4));
			sbLog.Append(" ").Append(getLocalTempUnit()).Append(", ");
			sbLog.Append(getTitle(5)).Append(" ").Append(getMidLabelCaption(5));
			sbLog.Append(" ").Append(getRightLabelCaption(5));
			log.write_log(this.Title, sbLog.ToString());
		}

		private String getLocalTempUnit()
		{
			// Row 4 is a label on a Japanese OS and a combobox elsewhere, so the unit text is read
			// from whichever control exists.
			String localTempUnit = "";
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
				localTempUnit = this.getRightLabelCaption(4);
			}else{
				localTempUnit = this.getRightlValue(4);
			}
			return localTempUnit;
		}

		private void getSessionDispData()
		{
			// Replaces the array reference with the one saved in the session, so no device read is
			// needed.
			this.dispData_ = (double[]) this.session_.getAttribute(SLXConstant.SESSION_SUMMARY2);
		}

		private void setSessionDispData(double angle, double tq_temp, double angle_senser_temp)
		{
			this.dispData_[0] = angle;
			// Slots 1-3 come from the database's cached parameters, not from the read values
			// passed in.
			this.dispData_[1] = db_.sens_lo.FLP2Double();
			this.dispData_[2] = db_.sens_sp.FLP2Double();
			this.dispData_[3] = db_.offset.FLP2Double();
			this.dispData_[4] = tq_temp;
			this.dispData_[5] = angle_senser_temp;

			this.session_.setAttribute(SLXConstant.SESSION_SUMMARY2,this.dispData_);
		}
	}
}
