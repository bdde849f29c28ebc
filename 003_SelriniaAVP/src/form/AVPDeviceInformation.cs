/*
 * Shows the device's software version and an identification string built from several database
 * fields on a single-page screen, and logs them. designDisplay must run first: it places the
 * captions and two empty value labels in the shared ScreenControl. collectdata then fills those
 * labels from whatever database the communication stack already holds, while the refresh command
 * first rereads the basic database from the device. DataSet does the filling and ends with
 * writeLog, which reads the same six labels back into one log line.
 */
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPDeviceInformation の概要の説明です。
	/// </summary>
	public class AVPDeviceInformation : AVPDeviceInformationForm
	{
		private readonly ResourceManager rm;
		private readonly LogOut log;

		private readonly SessionContext session;

		/// <summary>
		/// Screen layout from the base class's GetInstance; designDisplay fills its slots and
		/// DataSet writes values into labels 1 and 5.
		/// </summary>
		private readonly AVPForm.ScreenControl sc;

		public AVPDeviceInformation()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
			session = app_.getSession();
			sc = GetInstance();
		}

		/// <summary>
		/// 表示処理（戻値true：抜ける false：抜けない）
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// メニューボタンの処理（戻値true:抜ける）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 操作ボタンの処理（戻値true：抜ける false：抜けない）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnCommand_Click(int index)
		{
			int vret = 0;
			switch (index)
			{
				// The end command returns 2 to the caller; every other index returns 0.
				case 0:	//終了
					vret = 2;
					break;
				case 1:	//最新の情報に更新
					// writeLog runs whether or not the reread succeeded, so it logs whatever the
					// labels hold at that moment.
					collectdata1();
					writeLog();
					break;
				case 2:	//戻る
					break;
				case 3:
					break;
			}
			return vret;
		}
		
		/// <summary>
		/// データ取得処理（戻値true：取得データ有り false：取得データ無し）
		/// </summary>
		/// <returns></returns>
		public override bool collectdata ()
		{
			bool flg = true;

			// Fills the labels from the database the stack already holds, without talking to the
			// device.
			DataSet();

			return flg;
		}

		/// <summary>
		/// データ取得処理（戻値true：取得データ有り false：取得データ無し）
		/// </summary>
		/// <returns></returns>
		private bool collectdata1 ()
		{
			bool flg = true;

			comStack_.showProgress(1);

			ulong errcode;
			// DataSet runs only when readBasicDatabase reports success; closeProgress follows on
			// success and failure alike, so the progress display opened above is closed either
			// way.
			if (comStack_.readBasicDatabase(true, 1, out errcode))
			{
				DataSet();
				flg = true;
			}

			comStack_.closeProgress();

			return flg;
		}

		/// <summary>
		/// 画面にデータを表示する。
		/// </summary>
		private void DataSet()
		{
			//取得した基本データベースを画面に表示する。
			AVPDatabase db = (AVPDatabase)comStack_.db;

			string str1;
			int i;

			// Label 1 gets the version text that the database formats from its sw_ver value.
			sc.LabelList[1].Value =	db.getVersion(comStack_.db.sw_ver);
			
			// Label 5 is built in order: each nibble of mx as a decimal number, the first six
			// characters of serial_no as three pairs in reverse order, then bits 6-7 and bits 0-2
			// of type_range. Example: mx 0x25, serial_no "123456" and type_range 0xC3 give "2",
			// "5", "563412", "3", "3", which makes "2556341233". A nibble above 9 adds two digits,
			// so 0xA gives "10".
			i = (comStack_.db.mx & 0xF0) >> 4;
			str1 =	i.ToString();

			i = comStack_.db.mx & 0x0F;
			str1 += i.ToString();

			// serial_no needs at least six characters, or Substring throws
			// ArgumentOutOfRangeException.
			str1 += comStack_.db.serial_no.Substring(4, 2);
			str1 += comStack_.db.serial_no.Substring(2, 2);
			str1 += comStack_.db.serial_no.Substring(0, 2);

			// Bits 3-5 of type_range are not used.
			i = (comStack_.db.type_range & 0xC0) >> 6;
			str1 += i.ToString();

			i = comStack_.db.type_range & 0x07;
			str1 += i.ToString();

			sc.LabelList[5].Value = str1;

			writeLog();
		}

		/// <summary>
		/// 画面表示のための内部変数の初期値設定処理
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			ArrayList alSCObject = new ArrayList();

			// Label 3's caption comes from this second resource manager; the other captions come
			// from rm.
			ResourceManager rmSELRINIA = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			title_ = rm.GetString("10325");

			sc.LabelList[0] = new AVPForm.ColControl( true, true, 1, rm.GetString("10330"), 0, null, false, "0", "", "", "", "", 0);
			// Labels 1 and 5 start empty; DataSet fills them.
			sc.LabelList[1] = new AVPForm.ColControl( true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc.LabelList[2] = new AVPForm.ColControl( true, true, 1, rm.GetString("10331"), 0, null, false, "0", "", "", "", "", 0);
			sc.LabelList[3] = new AVPForm.ColControl( true, true, 1, rmSELRINIA.GetString("00158"), 0, null, false, "0", "", "", "", "", 0);
			sc.LabelList[4] = new AVPForm.ColControl( true, true, 1, rm.GetString("10068"), 0, null, false, "0", "", "", "", "", 0);
			sc.LabelList[5] = new AVPForm.ColControl( true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);

			sc.CmdButtonList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);

			// The single ScreenControl becomes page 0, the only page, and is made current.
			alSCObject.Add(sc);
			alScreenObject = alSCObject;
			page = 0;
			screenControl = (AVPForm.ScreenControl)alScreenObject[page];

			return false;
		}

		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual()
		{
			
			string filepath;

			//マニュアルファイルの格納ディレクトリのパス取得
			filepath = base.getFilePath(AVPConstant.DEVICE_AVP);
			base.manualShow(filepath, AVPConstant.MANUAL_DEVICE_INFO);
		}

		private void  writeLog()
		{
			app_.getSession();

			string strLog1, strLog2;

			//機種名とシリアル
			strLog1 = sc.LabelList[0].Value + " " + sc.LabelList[1].Value + ", ";
			// Joins labels 0-5 as "L0 L1, L2 L3, L4 L5", using whatever text each label holds.
			strLog2 = sc.LabelList[2].Value + " " + sc.LabelList[3].Value + ", " + 
			          sc.LabelList[4].Value + " " + sc.LabelList[5].Value;

			strLog1 += strLog2;

			// The entry is tagged with the device id from the database before it is written.
			this.log.Tag = comStack_.db.id;
			this.log.write_log(base.Title, strLog1);
		}

		public override int selectChange(int i)
		{
			return 0;
		}

	}
}
