using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// SWバージョン画面
	/// </summary>
	public class SCTSWVersion : SeparateSetting
	{
		/// <summary>
		/// コンストラクター
		/// </summary>
		public SCTSWVersion()
		{
		}

		#region SFC抽象化クラス継承

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int cmdButton_Click(int index)
		{
			// Returning 1 only for the back button tells the caller that the screen has changed;
			// the unused buttons return 0 and leave the screen as it is.
			int ret = 0;
			switch(index)
			{
				case 0:							// 戻る
					prevMenu();
					ret = 1;
					break;
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
			}
			return ret;
		}

		/// <summary>
		/// 画面表示時の処理
		/// </summary>
		/// <returns>画面描画の有無(true:しない　false:する)</returns>
		public override bool show()
		{
			// Returns false so the screen is drawn; this screen has no state to restore when it is
			// shown again.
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
		/// コンボイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int rightCombobox_Change(int index)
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

		/// <summary>
		/// 計器からのデータ収集
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			// Nothing is read from the instrument here; the version shown comes from the database
			// already held by the communication stack.
			return true;
		}

		/// <summary>
		/// 画面デザイン
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			// Both resource managers are needed: device strings for titles and buttons, and the
			// shared set for the model name in row 1.
			ResourceManager rmDevice = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			ResourceManager rmSelrinia = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			this.title_ = rmDevice.GetString("10069");

			// データ表示欄
			base.setTitle(0, rmDevice.GetString("10162"));			// ｿﾌﾄｳｴｱVer.
			base.setMidAlign(0, 0);

			// 機種表示欄
			base.setTitle(1, rmDevice.GetString("10163"));			// 機種
			base.setMidLabelCaption(1, rmSelrinia.GetString("00158"));	// SCT
			base.setMidAlign(1, 0);

			// 画面機能設定
			setData();
			// setData must run before writeLog, because the log reads the captions back from the
			// screen and would otherwise record an empty version.
			writeLog();
			// Only the first button has a caption (back); the other three are empty strings and do
			// nothing in cmdButton_Click.
			cmdButton_ = new String[] {rmDevice.GetString("10038"), "", "", ""};

			return false;
		}

		/// <summary>
		/// 画面への設定
		/// </summary>
		private void setData()
		{
			SCTDatabase db = (SCTDatabase)comStack_.db;
			base.setMidLabelCaption(0, db.getVersion(db.sw_ver));
		}

		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual()
		{
			string path = base.getFilePath(SCTConstant.DEVICE_SCT);
			base.manualShow(path, SCTConstant.MANUAL_SW_VERSION);				// マニュアル表示
		}

		private void writeLog()
		{
			SessionContext session = app_.getSession();
			LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			// The log line is built from what is on screen, title then value for row 0 and then
			// row 1, so it matches what the user sees.
			string log_msgs = base.getTitle(0) + " " + base.getMidLabelCaption(0) + ", ";				// ｿﾌﾄｳｴｱVer. "9.9"
			log_msgs = log_msgs + base.getTitle(1) + " " + base.getMidLabelCaption(1);			// 機種　SCT
			log.write_log(base.Title, log_msgs);
		}
		#endregion
	}
}
