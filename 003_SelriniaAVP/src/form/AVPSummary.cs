/*
 * Drives a device summary screen that reads live values and stored settings over the communication
 * stack and shows them on eight rows. The constructor registers a ResourceManager as an
 * application attribute and takes the log object from the session. designDisplay lays out titles
 * and unit captions. collectdata then runs readAllData, fills the captions with DataSet and logs
 * them with writeAllLog. The session flag SESSION_START_COM marks the first pass, which adds one
 * extra read. The Read button re-reads only the three live values through readUpdateData, and the
 * command button opens a dialog whose result picks the next screen.
 */
using System;
using System.Reflection;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPSummary の概要の説明です。
	/// </summary>
	public class AVPSummary : SeparateSetting
	{
		/// <summary>ResourceManager</summary>
		private ResourceManager rm_;

		/// <summary>
		/// Taken from the session in the constructor and shared by writeLog and writeAllLog; its
		/// Tag is set to the database id before each write.
		/// </summary>
		private LogOut log_;
		private SessionContext session_;

		/// <summary>
		/// Filled by db_.getUnitTempInfo in designDisplay and then searched for the current unit's
		/// name to set db_.Unit.
		/// </summary>
		private string[] unitTemp;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AVPSummary()
		{
			Assembly assm = this.GetType().Assembly;
			// AVPSummary2 reads this ResourceManager back from the same application attribute in
			// its constructor, so it depends on this constructor having run first.
			rm_  = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), assm);
			app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, rm_);
			session_ = app_.getSession();
			log_ = (LogOut)session_.getAttribute
				(Constant.SESSION_LOG_OBJECT);
		}
		
		/// <summary>
		/// 基本パラメータ表示
		/// </summary>
		/// <returns>true：正常終了　false：異常終了</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// 真ん中よこ長ボタン（共通でいうとskpボタン）のボタンが押された時の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int midButton_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// 真ん中よこ長コンボボックス選択が変わった時の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>
		/// 右横コンボボックス選択が変わった時の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int rightCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>
		/// タイマ間隔で更新が必要な処理を定義します。
		/// </summary>		
		public override void timerRenew()
		{
		}


		/// <summary>
		/// HOMEボタンが押された時の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// SETTINGボタンが押された時の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// SUMMARYボタンが押された時の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// VIEWボタンが押された時の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 間ボタンが押された時の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int cmdButton_Click(int index)
		{
			// These two entries use the AVPConstant keys and are written before the dialog opens;
			// the next-display entries set after it closes use the Constant keys.
			session_.setAttribute
				(AVPConstant.SESSION_DISPLAYFORM, displayForms.displaySummary2);
			session_.setAttribute
				(AVPConstant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary2);

			// The dialog is modal, so ClickBtnCode is read only after it closes and before
			// Dispose.
			frmAVPIndividual frm = new frmAVPIndividual();
			frm.ShowDialog();
			int index1 = frm.ClickBtnCode;
			frm.Dispose();

			// Maps the dialog code to a next screen and a return value: 0 and 1 go to summary and
			// return 9, 2 goes home and returns 9, 3 to 5 return 1 (summary, device form, view),
			// and 6 goes to summary and returns 0. Any other code is returned unchanged with no
			// next display set; for example, code 4 returns 1 with nextDeviceForm.
			if(index1 == 0)
			{
				session_.setAttribute
					(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
				index1 = 9;
			}
			else if(index1 == 1)
			{
				session_.setAttribute
					(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
				index1 = 9;
			}
			else if(index1 == 2)
			{
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextHome);
				// Called after the next display is set to home, so the home move reads the value
				// written just above.
				homeNoMsg();
				index1 = 9;
			}
			else if(index1 == 3)
			{
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
				index1 = 1;
			}
			else if(index1 == 4)
			{
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextDeviceForm);
				index1 = 1;
			}
			else if(index1 == 5)
			{
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextView);
				index1 = 1;
			}
			else if(index1 == 6)
			{
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
				index1 = 0;
			}

			return index1;

		}

		/// <summary>
		/// Readボタンが押された時の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int rightButton_Click(int index)
		{
			// Only index 0 does anything, and 3 is returned whatever the index or read result.
			bool result = false;
			float inp = 0;
			float inpPer = 0;
			float travel = 0;
			string tempString = "";

			AVPDatabase db_ = (AVPDatabase) comStack_.db;

			int id = index;
			switch(id)
			{
				// 決定ボタン
				case 0:
					result = readUpdateData(out inp, out inpPer, out travel);
					// When any of the three reads fails, the captions keep their earlier values
					// and nothing is logged.
					if(result)
					{
						base.setMidLabelCaption(0, db_.getmA(inp));
						base.setMidLabelCaption(1, db_.getPercent(inpPer));
						base.setMidLabelCaption(2, db_.getTravel(travel));

						// ログ出力
						tempString = this.getTitle(0)
							+ " " + base.getMidLabelCaption(0)
							+ " " + base.getRightLabelCaption(0) + ", "
							+ this.getTitle(1)
							+ " " + base.getMidLabelCaption(1)
							+ " " + base.getRightLabelCaption(1) + ", "
							+ this.getTitle(2)
							+ " " + base.getMidLabelCaption(2)
							+ " " + base.getRightLabelCaption(2);
						// This log covers only rows 0 to 2, the values that were re-read.
						writeLog(tempString);
					}
					break;
			}
			return 3;
		}

		/// <summary>
		/// 基本パラメータ表示部の定義、表示する内容を取得し保持する。
		/// </summary>
		/// <returns>常にfalse</returns>
		public override bool designDisplay()
		{
			//1フォーム上のデバイスコントロールの画面情報
			UnitTemp ut = new UnitTemp();

			AVPDatabase db_ = (AVPDatabase) comStack_.db;

			SessionContext session = app_.getSession();

			//取得した単位を拡張配列にセットする
			db_.getUnitTempInfo(out unitTemp, out ut);
			// db_.Unit becomes the position of the current unit's selriniaName within unitTemp.
			db_.Unit = db_.getSelectIndex(ut.selriniaName, unitTemp);

			// Stores the unit template in the session as the current one, for use by other
			// screens.
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, ut);

			title_ = rm_.GetString("10001"); //AVP

			// Row 0 gets its title through createRows; rows 1 to 7 are titled through setTitle
			// below.
			base.createRows(0, rm_.GetString("10354"), // AVP Input
					RowSetting.ColControl.DataType.label, // LED
					RowSetting.ColControl.DataType.label);// ラベル

			base.setRightLabelCaption(0, rm_.GetString("10336")); //%
			// Only row 0 has a right-hand value, which is the button that rightButton_Click
			// handles as index 0.
			base.setRightValue(0, rm_.GetString("10457")); //Read

			base.setTitle(1, rm_.GetString("10355")); //AVP OUT
			base.setRightLabelCaption(1, rm_.GetString("10388")); //mV

			base.setTitle(2, rm_.GetString("10402")); //Travel
			base.setRightLabelCaption(2, rm_.GetString("10388")); //mV

			base.setTitle(3, rm_.GetString("10351")); //Input Zero
			base.setRightLabelCaption(3, rm_.GetString("10336")); //%

			base.setTitle(4, rm_.GetString("10352")); //Input Span
			base.setRightLabelCaption(4, rm_.GetString("10336")); //%

			base.setTitle(5, rm_.GetString("10347")); //Actuator
			base.setTitle(6, rm_.GetString("10349")); //Positioner
			base.setTitle(7, rm_.GetString("10348")); //Valve

			// 英語の場合は行6の左ラベルの文字サイズを小さくする
			float size = 8.75f;
			// Row 6 uses 7.75 pt when the OS language is US English and 8.75 pt otherwise.
			if(Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
			{
				size = 7.75f;
			}
			base.setLeftLblFontSize(6, size);

			// 間ボタン
			cmdButton_ = new string[4]{"", "", "", (rm_.GetString("10458"))}; //Calibration
			
			// Returns false on every path.
			return false;
		}

		/// <summary>
		/// マニュアルのパスが装置毎にことなる場合にオーバーロードしてください
		/// </summary>
		public override void dispManual()
		{
			string strFileName = this.getFilePath(AVPConstant.DEVICE_AVP);
			manualShow(strFileName, AVPConstant.MANUAL_SUMMARY);
		}

		/// <summary>
		/// 取得した通信応答値を用いて必要な情報をマージし、デバイスの適切な表示を行う
		/// </summary>
		/// <returns>true:読込成功 false:読込失敗</returns>
		public override bool collectdata()
		{
			bool result = false;

			float inp = 0;
			float inpPer = 0;
			float travel = 0;
			// The unit list singleton is loaded again on every collect.
			AVPUnitListSetting unitList_ = AVPUnitListSetting.GetInstance();
			unitList_.Load();

			bool start = (bool) session_.getAttribute(Constant.SESSION_START_COM);
			// Both branches run the full read. Only the first pass clears the start flag on
			// success, so later passes skip the extra read, and only the first pass goes home on
			// failure; a later failure just returns false.
			if(!start)
			{
				//全部読み込む
				result = readAllData(start, out inp, out inpPer, out travel);
				if(result)
				{
					DataSet(inp, inpPer, travel);
					writeAllLog();
				}
			}
			else
			{
				result = readAllData(start, out inp, out inpPer, out travel);
				if(result)
				{
					DataSet(inp, inpPer, travel);
					session_.setAttribute(Constant.SESSION_START_COM, false);
					writeAllLog();

				}
				else
				{
					homeNoMsg();
				}
			}

			return result;
		}

		/// <summary>
		/// Summaryの通信応答値を読む
		/// </summary>
		/// <returns>true:読込成功 false:読込失敗</returns>
		private bool readAllData(bool firstFlg, out float inp, out float inpPer, out float trav)
		{
			bool result = false;
			float tempAve = 0;
			float percent = 0;
			float tempTrav = 0;
			// The six steps are input percent, input, travel, positioner configuration, travel
			// cut-off and the zero/span read. On the first pass the extra read makes seven.
			int progressValue = 6;
			ulong ravelue = 0;

			AVPDatabase db_ = (AVPDatabase) comStack_.db;
			AVPCommunication com = (AVPCommunication) comStack_;

			inp = new float();
			inpPer = new float();
			trav = new float();

			if(firstFlg)
			{
				// 各行の表示が終了後に internal EEPROM コマンドを取得する為に
				// プログレスバーの増加を設定。(+1)
				progressValue = 7;
			}

			base.comStack_.showProgress(progressValue);

			// Each read runs only while every earlier one has succeeded. After the first failure
			// the rest are skipped, the outputs stay 0, and the progress bar is still closed.
			bool ok = true;
			if(firstFlg)
			{
				// When the mode is not 0, setProgressValue advances the bar by the step that the
				// skipped read would have used, so the bar still reaches its total.
				if(com.Mode == 0)
				{
					ok = com.readAltDatabase1(true, 1, out ravelue);
				}
				else
				{
					com.setProgressValue();
				}
			}

			// Analog Input Percent, 0x73.
			if(ok)
			{
				ok = com.read_input_percent(1, out ravelue, out percent);
			}

			if(ok)
			{
				ok = base.comStack_.readInput(1, out ravelue, out tempAve);
			}
			
			if(ok)
			{
				ok = com.read_travel(1, out ravelue, out tempTrav);
			}
			
			if(ok)
			{
				// If the positioner configuration was read earlier, the read is skipped and the
				// bar is still advanced by one step.
				if(!db_.pg_conf_readflg)
				{
					// ASC3, 0x51
					ok = com.read_positioner_conf(true, 1, out ravelue);
				}
				else
				{
					com.setProgressValue();
				}
			}

			if(ok)
			{
				ok = com.read_travel_cut_off(true, 1, out ravelue);
			}

			if(ok)
			{
				// Same pattern for input zero/span: read once, and on later passes only advance
				// the bar.
				if(!db_.input_zerospan_readflg)
				{
					// ASC3, 0x50
					ok = com.readAltDatabase1(true, 1, out ravelue);
				}
				else
				{
					com.setProgressValue();
				}
			}

			// The outputs are assigned only here, when all reads succeeded.
			if(ok)
			{
				inp = tempAve;
				inpPer = percent;
				trav = tempTrav;
				result = true;
			}

			// Runs on success and on failure, so the progress bar never stays open.
			comStack_.closeProgress();

			return result;
		}

		/// <summary>
		/// Summaryの通信応答値を読む
		/// </summary>
		/// <returns>true:読込成功 false:読込失敗</returns>
		private bool readUpdateData(out float inp, out float inpPer, out float trav)
		{
			bool result = false;
			float percent = 0;
			float tempAve = 0;
			float tempTrav = 0;
			ulong ravelue = 0;
			// Three steps, one for each read below.
			int progressValue = 3;

			// 通信
			AVPDatabase db_ = (AVPDatabase) comStack_.db;
			AVPCommunication com = (AVPCommunication) comStack_;
			// 初期設定
			inp = new float();
			inpPer = new float();
			trav = new float();

			base.comStack_.showProgress(progressValue);

			// Analog Input Percent, 0x73.
			if(com.read_input_percent(1, out ravelue, out percent))
			{
				if(base.comStack_.readInput(1, out ravelue, out tempAve))
				{
					if(com.read_travel(1, out ravelue, out tempTrav))
					{
						inp = tempAve;
						inpPer = percent;
						trav = tempTrav;
						result = true;
					}
				}
			}

			comStack_.closeProgress();

			return result;
		}

		/// <summary>
		/// 表示に必要なデータをセットする。
		/// </summary>
		/// <param name="inp">入力値</param>
		/// <param name="inpPer">入力値(%)</param>
		/// <param name="travel">トラベル</param>
		private void DataSet(float inp, float inpPer, float travel)
		{
			AVPDatabase db_ = (AVPDatabase) comStack_.db;

			// Rows 0 to 2 are formatted from the values just read. Rows 3 to 7 come from values
			// already held in the database object.
			base.setMidLabelCaption(0, db_.getmA(inp));
			base.setMidLabelCaption(1, db_.getPercent(inpPer));
			base.setMidLabelCaption(2, db_.getTravel(travel));

			base.setMidLabelCaption(3, db_.getInput_Zero());
			base.setMidLabelCaption(4, db_.getInput_Span());

			base.setMidLabelCaption(5, db_.getActuator());
			base.setMidLabelCaption(6, db_.getPositioner());
			base.setMidLabelCaption(7, db_.getValve());
		}

		/// <summary>
		/// ログを出力
		/// </summary>
		private void writeAllLog()
		{
			AVPDatabase db_ = (AVPDatabase) comStack_.db;

			string tempString = "";
			// Rows 0 to 4 are logged with their unit captions and rows 5 to 7 without one. Flow
			// characteristic and the two shut values are then appended straight from the database.
			tempString = this.getTitle(0)
				+ " " + base.getMidLabelCaption(0)
				+ " " + base.getRightLabelCaption(0) + ", "
				+ this.getTitle(1)
				+ " " + base.getMidLabelCaption(1)
				+ " " + base.getRightLabelCaption(1) + ", "
				+ this.getTitle(2)
				+ " " + base.getMidLabelCaption(2)
				+ " " + base.getRightLabelCaption(2) + ", "
				+ this.getTitle(3)
				+ " " + base.getMidLabelCaption(3)
				+ " " + base.getRightLabelCaption(3) + ", "
				+ this.getTitle(4)
				+ " " + base.getMidLabelCaption(4)
				+ " " + base.getRightLabelCaption(4) + ", "
				+ this.getTitle(5)
				+ " " + base.getMidLabelCaption(5) + ", "
				+ this.getTitle(6)
				+ " " + base.getMidLabelCaption(6) + ", "
				+ this.getTitle(7)
				+ " " + base.getMidLabelCaption(7) + ", "
				+ rm_.GetString("10463")
				+ " " + db_.getFlow_chara() + ", "
				+ rm_.GetString("10358")
				+ " " + db_.getShut_lo()
				+ " " + rm_.GetString("10388") + ", "
				+ rm_.GetString("10357")
				+ " " + db_.getShut_hi()
				+ " " + rm_.GetString("10388");
			log_.Tag = base.comStack_.db.id;
			log_.write_log(base.Title, tempString);
		}

		/// <summary>
		/// ログを出力
		/// </summary>
		private void writeLog(string msg)
		{
			AVPDatabase db_ = (AVPDatabase) comStack_.db;

			// The Tag is set before each write so that the entry carries the device id.
			log_.Tag = base.comStack_.db.id;
			log_.write_log(base.Title, msg);
		}
	}
}
