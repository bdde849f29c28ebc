/*
 * Shows the device software version and a fixed communication firmware version on a read-only
 * screen. designDisplay builds the two rows, fills row 0 from the database already held by the
 * communication stack, logs both rows and sets a single command caption. Command button 0 returns
 * to the previous menu. Button 1 re-reads the basic database from the device, refreshes row 0 and
 * logs again. The remaining button and combo handlers return 0 without acting.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ATT.form
{
	/// <summary>
	/// ATTSWVersionクラスの概要説明
	/// </summary>
	public class ATTSWVersion : SeparateSetting
	{
		/// <summary>
		/// SFCⅢ共通バージョン
		/// </summary>
		private const string SFCⅢ_COMMON = "0.30";

		/// <summary>
		/// SFCⅢシステムバージョン
		/// </summary>
		private const string SFCⅢ_ATT    = "0.30";

		/// <summary>リソース</summary>
		private ResourceManager rm;
		/// <summary>リソースFW</summary>
		private ResourceManager rmf;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ATTSWVersion()
		{
			// rm supplies the device-specific titles and captions and rmf the shared strings used
			// for the firmware row; both are cast from application attributes, so they must be
			// registered before this screen is built.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			rmf = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
		}

		/// <summary>
		/// 表示する前に呼ばれる
		/// </summary>
		/// <returns>continueはfalse/continueしなかったらtrue</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// ボタン
		/// </summary>
		public override int cmdButton_Click(int index)
		{
			int ret = 0;
			switch(index)
			{
				case 0:
					// Only index 0 returns 1; every other index, including ones with no case,
					// returns 0.
					prevMenu();
					ret = 1;
					break;
				// Index 1 writes the log even when the read fails, in which case row 0 still holds
				// the caption it had before.
				case 1:
					// 保存
					collectdata1();
					// log出力
					writeLog();
					break;
				case 2:
					break;
				case 3:
					break;
			}
			return ret;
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
		/// 右ボタン
		/// </summary>
		public override int rightButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 右コンボボックス変更イベント
		/// </summary>
		public override int rightCombobox_Change(int index)
		{
			return 0;
		}

		//-------------------------------------
		/// <summary>データ収集</summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			// 収集不要
			return true;
		}
		/// <summary>.データ収集 基本収集</summary>
		/// <returns></returns>
		private bool collectdata1()
		{
			Boolean result = false;
			Selrinia.Comm.SFCabst.com.CommunicationStack comStack = comStack_;
			
			// The progress dialog is closed after the read whatever its outcome, and row 0 is
			// refreshed only when readBasicDatabase succeeds; the error code is not used.
			comStack.showProgress(1);
			ulong selriniaError = 0;
			if(comStack.readBasicDatabase(true, 1, out selriniaError) == true)
			{
				DataSet();
				result = true;
			}
			comStack.closeProgress();
			return result;
		}
		/// <summary>データセット</summary>
		/// <returns>結果</returns>
		private void DataSet()
		{
			// The cast requires the stack's database to be an ATTDatabase; getVersion is given the
			// raw sw_ver value and its result becomes the row 0 caption.
			ATTDatabase db = (ATTDatabase)comStack_.db;
			// 本体バージョン
			this.setMidLabelCaption(0, db.getVersion(comStack_.db.sw_ver));
			this.setMidAlign(0, (int)RowSetting.Align.RIGHT);
		}

		/// <summary>
		/// デザイン設定画面の表示
		/// </summary>
		/// <returns>write stateはretはfalse/write state終了で次ステートに行くなら、retはtrue</returns>
		public override bool designDisplay()
		{
			// No device read happens here, so row 0 shows whatever version the shared database
			// already holds.
			title_ = rm.GetString("10069");	// バージョン情報
			// 本体
			this.setTitle(0, rm.GetString("10162"));	// 本体 ver
			DataSet();
			// 通信FW
			// comStack FWバージョン
			this.setTitle(1, rm.GetString("20054"));
			this.setMidLabelCaption( 1, rmf.GetString("00158") );
			this.setMidAlign(1, (int)RowSetting.Align.RIGHT);
			// log出力
			writeLog();
			// Only the first of the four command captions is set; indexes 1 to 3 get empty
			// strings.
			this.cmdButton_ = new string[4] {rm.GetString("10038"), "", "", ""};
			return false;
		}

		/// <summary>マニュアル表示</summary>
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_ATT);
			this.manualShow(path, Constant.MANUAL_SWVERSION);
		}

		/// <summary>log出力</summary>
		private void writeLog()
		{
			SessionContext session = app_.getSession();
			LogOut lg = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			// Builds "title0 caption0, title1 firmware"; the firmware text is taken from rmf
			// again, which matches row 1's caption because designDisplay set it from the same key.
			string tmp = getTitle(0) + " " +getMidLabelCaption(0) + ", ";
			tmp += getTitle(1) + " " + rmf.GetString("00158");
			// The session's log object is tagged with the current device id before each write.
			lg.Tag = comStack_.db.id;
			lg.write_log(this.Title, tmp);
		}

		public override void timerRenew()
		{
		}

		/// <summary>
		/// HOMEボタン押下
		/// </summary>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// SETTINGボタン押下
		/// </summary>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// SUMMARYボタン押下
		/// </summary>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// VIEWボタン押下
		/// </summary>
		public override int btnView_Click(int index)
		{
			return 0;
		}
	}
}
