/*
 * Reads two temperatures from the device, the secondary variable and the electronics temperature,
 * and shows them in a selectable steam temperature unit. collectdata and the reload button both go
 * through readData, which stores the raw floats in val_ and temp_ and then formats them through
 * setData. Changing the unit combobox reformats the stored values without contacting the device.
 * Under a Japanese OS the first row shows a fixed unit label; otherwise it is a combobox whose
 * choice is written to db_.Unit_SV. db_ is assigned only in designDisplay, so show, setData and
 * the combobox handler depend on it having run first.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// 温度の確認画面
	/// </summary>
	public class SCTTransmitterTemp : SeparateSetting
	{
		#region 変数定義
		/// <summary>
		/// リソースマネージャ
		/// </summary>
		private ResourceManager rm_;
		/// <summary>
		/// Session used by writeLog to fetch the log object on each call.
		/// </summary>
		private SessionContext session_;

		private SCTDatabase db_;
		/// <summary>
		/// Last secondary-variable value read successfully, kept unformatted so it can be shown
		/// again in another unit without a device read; stays 0 until the first successful read.
		/// </summary>
		private float val_		= 0f;
		/// <summary>
		/// Last electronics temperature read successfully, kept unformatted in the same way as
		/// val_.
		/// </summary>
		private float temp_	= 0f;
		#endregion

		#region 各関数
		/// <summary>
		/// コンストラクー
		/// </summary>
		public SCTTransmitterTemp()
		{
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			session_ = app_.getSession();
		}
		#endregion

		#region SFC抽象化クラス継承

		/// <summary>
		/// 計器からのデータ収集
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
            bool ret = false;
            // On failure the screen leaves through prevMenu and returns false; the log line is
            // written only after a successful read.
            ret = this.readData();
            if (ret)
            {
                writeLog_com();
            }
            else
            {
                base.prevMenu();
            }
            return ret;
        }

		/// <summary>
		/// 画面デザイン
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			// The only place db_ is set; every later handler reads the unit and formats values
			// through it.
			db_ = (SCTDatabase)comStack_.db;
			string unit_sv = db_.getUnitName_SV(db_.Unit_SV);
			string[] tempUnit;
			// Unit names offered as combobox items in the non-Japanese layout.
			tempUnit = db_.getSessionTempUnitList(SCTConstant.APPLICATION_UNITS_SV);

			// 項目名
			base.Title = rm_.GetString("20013");																// 温度の確認

            // データ入力欄
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                // Japanese layout: row 0 keeps a plain label and shows the current unit name as
                // fixed text.
                base.setTitle(0, rm_.GetString("20128"));						// ｾﾝｼﾝｸﾞﾕﾆｯﾄ中央断面ﾎﾞｲﾗ蒸気温度（過渡）
                base.setRightLabelCaption(0, unit_sv);
            }
            else
            {
                // Other layouts rebuild row 0 with a combobox on the right; setRightValue
                // preselects the current unit name.
                base.createRows(0, rm_.GetString("20128"), SeparateSetting.RowSetting.ColControl.DataType.label, SeparateSetting.RowSetting.ColControl.DataType.combobox, tempUnit);                 // ｾﾝｼﾝｸﾞﾕﾆｯﾄ中央断面ﾎﾞｲﾗ蒸気温度（過渡）
                base.setRightValue(0, unit_sv);
            }
			base.setTitle(1, rm_.GetString("20129"));						// ｾﾝｼﾝｸﾞﾕﾆｯﾄ中央断面ﾎﾞｲﾗ蒸気温度（定常）
			// Row 1 always shows its unit as a label, and rightCombobox_Change rewrites it so both
			// rows use the same unit.
			base.setRightLabelCaption(1, unit_sv);
			base.setLeftLblFontSize(0, 7f);
			base.setLeftLblFontSize(1, 7f);
            this.cmdButton_ = new String[] {rm_.GetString("10038"), rm_.GetString("10039"), "", ""};	// 戻る/再読込

			return false;
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int cmdButton_Click(int index)
		{
			int ret = 0;
			switch(index)
			{
				case 0:
					base.prevMenu();
					ret = 1;
					break;
				case 1:
					// Reload; on failure nothing is logged and the screen keeps the values from
					// the last successful read.
					if (readData())												// 温度の確認
					{
						writeLog_com();
					}
					break;
				case 2:
					break;
				case 3:
					break;
					
			}
			
			return ret;
		}

		/// <summary>
		/// コンボイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int rightCombobox_Change(int index)
		{
			int ret = 0;
			if (index == 0)
			{
				// The selected index becomes db_.Unit_SV, so show reselects it later; e.g.
				// choosing index 1 formats both val_ and temp_ through getSVTemp(1, ...) with no
				// device read.
				ret = base.getSelectIndex(0);
				db_.Unit_SV = ret;
				base.setMidLabelCaption(0, db_.getSVTemp(ret, val_));
				base.setMidLabelCaption(1, db_.getSVTemp(ret, temp_));
				base.setRightLabelCaption(1, db_.getUnitName_SV(ret));
				writeLog_com();
            }
			return 0;
		}

		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual()
		{
			string path = base.getFilePath(SCTConstant.DEVICE_SCT);
			base.manualShow(path, SCTConstant.MANUAL_TRANSMITTER_TEMP);				// マニュアル表示
		}

		/// <summary>
		/// 画面描画
		/// </summary>
		/// <returns>画面描画の有無(true:しない　false:する)</returns>
		public override bool show()
		{
			base.setRecycleFlg(0, true);																		// ｺﾝﾎﾞ駆動予約解除
			// Restores the combobox text and selection from db_.Unit_SV each time the screen is
			// shown.
			base.setRightValue(0, db_.getUnitName_SV(db_.Unit_SV));
			base.setSelectIndex(0, db_.Unit_SV);
			return false;
		}

		/// <summary>
		/// ボタンイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int midButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// コンボイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}
		/// <summary>
		/// ボタンイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int rightButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 画面再描画
		/// </summary>
		public override void timerRenew()
		{
		}
		#endregion

		#region 機能処理を記述

		/// <summary>
		/// 温度を計器から読み込みます
		/// </summary>
		/// <returns></returns>
		private bool readData()
		{
			Boolean ret = false;
			ulong errCode;
			float valVal, valTemp;

			SCTCommunication com = (SCTCommunication)comStack_;
			com.showProgress(2);					// 温度の取得処理
			// Both reads must succeed; because of &&, the electronics temperature is not read if
			// the first read fails, and val_ and temp_ change only together.
			if (com.read_second_variable(1, out errCode, out valVal) && com.read_elec_temp(true, 1, out errCode, out valTemp)){		// 2次変数，電子計器温度
				val_ = valVal;
				temp_ = valTemp;
				setData();
				ret = true;
			}
			// Runs on success and failure alike, so the progress display is always closed.
			comStack_.closeProgress();
			return ret;
		}
		
		/// <summary>
		/// 計器より取得したデータを画面へ設定
		/// </summary>
		private void setData()
		{
			// Both rows are formatted with the current db_.Unit_SV, the same unit
			// rightCombobox_Change uses.
			base.setMidLabelCaption(0, db_.getSVTemp(db_.Unit_SV, val_));
			base.setMidLabelCaption( 1, db_.getSVTemp(db_.Unit_SV, temp_));
		}

		/// <summary>
		/// ログ出力
		/// </summary>
		private void writeLog_com()
		{
			string log_msgs = "";
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                // Japanese layout: the unit text comes from the right label of row 0.
                log_msgs = base.getTitle(0) + " " + base.getMidLabelCaption(0) + " " + base.getRightLabelCaption(0);			//	ｾﾝｼﾝｸﾞﾕﾆｯﾄ中央断面ﾎﾞｲﾗ蒸気温度（過渡）　温度　℃
            }
            else
            {
                // Other layouts: the unit text comes from the combobox value of row 0.
                log_msgs = base.getTitle(0) + " " + base.getMidLabelCaption(0) + " " + base.getRightlValue(0);			//	ｾﾝｼﾝｸﾞﾕﾆｯﾄ中央断面ﾎﾞｲﾗ蒸気温度（過渡）　温度　℃
            }
			// Row 1 always takes its unit from its right label.
			log_msgs = log_msgs + ", " + base.getTitle(1) + " " + base.getMidLabelCaption(1) + " " + base.getRightLabelCaption(1);	//	ｾﾝｼﾝｸﾞﾕﾆｯﾄ中央断面ﾎﾞｲﾗ蒸気温度（定常）　温度　℃
			this.writeLog(log_msgs);
		}

		private void writeLog(string strLog)
		{
			LogOut log = (LogOut)session_.getAttribute(Constant.SESSION_LOG_OBJECT);
			log.write_log(base.Title, strLog);
		}

		#endregion

	}

}
