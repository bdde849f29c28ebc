/*
 * Shows the device's software version on a two-row screen and goes back to the previous menu when
 * the first command button is pressed. designDisplay fills both rows, then calls setData to read
 * the version from the shared database and writeLog to record both rows, so the log matches what
 * is displayed. collectdata does no reads and reports success.
 */
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// [フォーム]個別表示
	///		MAGNEW-(e)設定入力　設定４
	/// </summary>
	/// <remarks>
	///		<p>機　能　説　明：SW Versionを表示するフォーム。</p>
	/// </remarks>
	public class MAGNEWSWVersion : SeparateSetting
	{
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MAGNEWSWVersion()
		{
			/* 何もしない */
		}

		#endregion コンストラクタ

		#region ボタン押下時処理

		/// <summary>[フォーム]個別表示　設定</summary>
		public override int cmdButton_Click(int index)
		{
			int ret = 0;

			// Only index 0 does anything, and designDisplay gives text only to the first of the
			// four command buttons; any other index leaves ret at 0. The return value 1 goes with
			// the previous-menu move set by prevMenu.
			if (0 == index)
			{
				/* 前メニュー(GASETメニュー)へ設定 */
				prevMenu();

				/* 前メニュー：GASETメニュー */
				ret = 1;
			}

			return ret;
		}
		#endregion ボタン押下時処理

		#region システムに対して必須のメソッド

		/// <summary>
		/// show()メソッド
		/// SKTLXのボタンを表示するかどうかを返却します
		/// </summary>
		/// <returns> true:SKTLXボタン表示 / false:SKTLXボタン非表示 </returns>
		public override bool show()
		{
			return false;
		}
		#endregion システムに対して必須のメソッド

		#region ボタン押下時処理

		/// <summary>ボタン「」押下イベント処理</summary>
		public override int midButton_Click(int index)
		{
			return 0;
		}

		/// <summary>ボタン「」コンボボックス変更イベント処理</summary>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>ボタン「登録」押下イベント処理</summary>
		public override int rightButton_Click(int index)
		{
			return 0;
		}

		/// <summary>ボタン「登録」コンボボックス変更イベント処理</summary>
		public override int rightCombobox_Change(int index)
		{
			return 0;
		}

		#endregion ボタン押下時処理

		#region SKTLXに対応するため必須のメソッド

		/// <summary>ホーム押下イベント処理</summary>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>GASET押下イベント処理</summary>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>サマリ押下イベント処理</summary>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>表示押下イベント処理</summary>
		public override int btnView_Click(int index)
		{
			return 0;
		}

		#endregion SKTLXに対応するため必須のメソッド

		#region サブメソッド

		/// <summary>
		/// 画面更新処理についての処理を割り当てる。
		/// </summary>
		public override void timerRenew()
		{
			/* 何もしない */
		}

		#endregion サブメソッド

		#region 通信

		/// <summary>
		/// 通信でデータを取得する。
		/// </summary>
		/// <returns>常にtrue</returns>
		public override bool collectdata()
		{
			return true;
		}
		#endregion 通信

		#region 画面初期化処理

		/// <summary>画面設計初期処理</summary>
		public override bool designDisplay()
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			ResourceManager rm_com = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			/* 画面タイトルの編集 */
			this.title_ = rm.GetString("10069");	// [フォーム]個別表示

			// Row 0 takes its value from setData and row 1 a fixed caption from the common
			// resource manager, so both resource managers must be registered as application
			// attributes.
			this.setTitle(0, rm.GetString("30094"));
			this.setMidAlign(0, 0);

			string language = StringUtil.GetOsLanguage();
			
			this.setTitle(1, rm.GetString("10163"));
			this.setMidLabelCaption(1, rm_com.GetString("00158"));
			// setData and writeLog run only after both rows have titles, because writeLog reads
			// the titles and captions of rows 0 and 1 back from the screen.
			this.setMidAlign(1, 0);
			

			// 値の更新
			setData();

			// 通信後、ログを流すので事前にログを流しておく。
			writeLog();

			// ボタン表示(default：戻る)
			this.cmdButton_ = new string[4] { rm.GetString("10038"), "", "", "" };

			return false;
		}

		/// <summary>
		/// データの更新
		/// </summary>
		private void setData()
		{
			MAGNEWDatabase db = (MAGNEWDatabase)comStack_.db;
			// getVersion turns the raw sw_ver value into display text; MAGNEWSummary uses the same
			// call for its minimum-version messages.
			this.setMidLabelCaption(0, db.getVersion(db.sw_ver));
		}

		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual()
		{
			// ファイルパスを取得
			string fPath = this.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

			// マニュアルを表示する
			manualShow(fPath, MAGNEWConstant.MANUAL_SW_VERSION);
		}

		/// <summary>
		/// 通信終了後に出力するログを編集し、ログファイルに書き込む
		/// </summary>
		private void writeLog()
		{
			SessionContext session = app_.getSession();
			LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);

			// Builds one line in the form "title0 value0, title1 value1"; for rows (A, 1.0) and
			// (B, x) the line is "A 1.0, B x".
			string logMessage = getTitle(0) + " " + getMidLabelCaption(0) + ", ";
			logMessage += getTitle(1) + " " + getMidLabelCaption(1);

			log.write_log(this.Title, logMessage);
		}

		#endregion 画面初期化
	}
}
