/*
 * Sets up and runs the output-check menu screen, which sends the user on to the analog output,
 * pulse output, status input/output or excitation screens. designDisplay fills the screen control
 * with four menu buttons and one command button, and it must run before collectdata because
 * collectdata reads the db_ field that designDisplay assigns. collectdata reads the function
 * settings from the device only if the database does not have them yet, and on success setData
 * disables menu buttons by device type and hardware configuration. A menu click stores the next
 * form and its return target in the session and asks for screen transition 3.
 */
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;



namespace Selrinia.MAGNEW.form
{
    /// <summary>
    /// The constructor takes the resource manager and session from app_ and takes sc_ from the base
    /// class's GetInstance, so sc_ exists before designDisplay fills it.
    /// </summary>
    public class MAGNEWOutputCheck : MAGNEWPnlChildMenuForm
	{
		// 外部リソース管理オブジェクト
		ResourceManager rm_;

		// データベースオブジェクト
		MAGNEWDatabase db_;

		// 画面情報管理オブジェクト
		MAGNEWForm.ScreenControl sc_;

		//セッションコンテクスト
		SessionContext session_;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MAGNEWOutputCheck()
		{
			// リソース準備
			this.rm_ = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// セッションコンテクスト準備
			this.session_ = this.app_.getSession();

			// 画面制御用情報
			this.sc_ = this.GetInstance();

		}

		/// <summary>
		/// 画面の描画
		/// </summary>
		public override bool designDisplay()
		{

			// db_ is first assigned here; collectdata and setData dereference it, so they depend
			// on designDisplay having run.
			this.db_ = (MAGNEWDatabase)this.comStack_.db;

			this.title_ = rm_.GetString("30008");

			ArrayList all = new ArrayList();

			// 画面コントロール作成
			this.sc_.ButtonList[0] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("30009"),0,null,false,"0","","","","",0);
			// These writes replace slots in the arrays that GetInstance created, so those arrays
			// need at least four ButtonList slots and one CmdButtonList slot.
			this.sc_.ButtonList[1] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("30010"),0,null,false,"0","","","","",0);
			this.sc_.ButtonList[2] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("30011"),0,null,false,"0","","","","",0);
			this.sc_.ButtonList[3] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("30012"),0,null,false,"0","","","","",0);

			// Slot 0 is the command button that btnCommand_Click maps to transition 2.
			this.sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("10038"),0,null,false,"0","","","","",0);

			all.Add(this.sc_);

			// The screen has one page, so page 0 resolves to sc_ itself.
			this.alScreenObject = all;
			this.page = 0;

			// 画面処理に必要なコントロールのインスタンス取得
			this.screenControl = (MAGNEWForm.ScreenControl)this.alScreenObject[page];

			// designDisplay reports false in every case.
			return false;
		}

		/// <summary>
		/// 取扱説明書の表示
		/// </summary>
		public override void dispManual()
		{
			// 取扱説明書ファイルパス取得
			string filePath = this.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

			// 取扱説明書表示
			this.manualShow(filePath,MAGNEWConstant.MANUAL_OUTPUT_CHECK);
		}

		/// <summary>
		/// データ取得
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			MAGNEWCommunication commu = (MAGNEWCommunication)this.comStack_;

			// 機能設定５未取得の場合
			bool flg = true;
			// When the flag is already set, no device request is made, flg stays true and setData
			// runs on the stored values.
			if(!this.db_.func_set_readflg)
			{
				// プログレスバー設定
				this.comStack_.showProgress(1);

				// 「機能設定読込」リクエスト
				ulong funcSet = 0;
				// The funcSet value is not used here; the method keeps only the success result,
				// and it closes the progress bar whether the read succeeds or not.
				flg = commu.read_function_set(true,1,out funcSet);

				// プログレスバー設定クリア
				this.comStack_.closeProgress();
			}

			// 表示ボタンEnable設定
			if(flg)
			{
				// On a failed read the buttons are left as designDisplay built them, and false is
				// returned.
				this.setData();
			}

			return flg;
		}

		/// <summary>
		/// ボタンのEnable制御
		/// </summary>
		private void setData()
		{
			// BASICの場合
			if(this.db_.DeviceType == 0)
			{

				// 機能設定５読込
				if(this.db_.getOpenCollectorCode() == 6)
				{
					// For device type 0, open collector code 6 disables menu button 1 (pulse
					// output), and any other code disables button 2 (status input/output).
					this.sc_.ButtonList[1].Enabled = false;
				}
				else
				{					
					this.sc_.ButtonList[2].Enabled = false;
				}

				// Excitation is never available for device type 0.
				this.sc_.ButtonList[3].Enabled = false;
			}

			// ハードウェアコンフィグ0:3トーク/ビートの場合
			if(((this.db_.hw_conf & 12) >> 2) == 3)
			{
				// Bits 2–3 of hw_conf are tested; for example hw_conf 14 gives 14 & 12 = 12,
				// shifted right by 2 gives 3, so button 2 is disabled, while hw_conf 6 gives 4 >>
				// 2 = 1 and leaves it alone. setData only ever disables buttons and never
				// re-enables them.
				this.sc_.ButtonList[2].Enabled = false;
			}
		}

		/// <summary>
		/// 他のクラスから呼ばれる
		/// Nextボタンの押下処理
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// ボタンクリック処理（コマンド）
		/// </summary>
		/// <param name="index">押下された押しボタンのインデックス</param>
		/// <returns></returns>
		
		public override int btnCommand_Click(int index)
		{
			// 遷移先Mesne
			int nextMesne = 0;

			// 呼ばれたオブジェクトの判別
			switch (index)
			{
				// Only command index 0 leads anywhere (transition 2); any other index returns 0.
				case 0:
					// [戻る]
					nextMesne = 2;
					break;
			}

			return nextMesne;
		}

		/// <summary>
		///ボタンクリック処理（メニュー）
		/// </summary>
		/// <param name="index">押下された押しボタンのインデックス</param>
		/// <returns>遷移先画面ID</returns>
		public override int btnMenu_Click(int index) 
		{
			// 次画面識別子
			object next = null;
			// nextBack selects the return layout: status input/output uses nextThreeCols, and the
			// other three entries use nextOutput.
			object nextBack = null;

			// 呼ばれたオブジェクトの判別
			switch (index)
			{
				case 0:
					// [アナログ出力]
					next = displayForms.displayAnalogOutput;
					nextBack = NextDisplayForm.nextOutput;
					break;
				case 1:
					// [パルス出力]
					next = displayForms.displayPulseOutput;
					nextBack = NextDisplayForm.nextOutput;
					break;
				case 2:
					// [ステータス入出力]
					next = displayForms.displayStatusInputOutput;
					nextBack = NextDisplayForm.nextThreeCols;
					break;
				case 3:
					// [励磁]
					next = displayForms.displayExcitationOutput;
					nextBack = NextDisplayForm.nextOutput;
					break;
			}

			// 次画面のインスタンスをセッションに保持
			this.session_.setAttribute(Constant.SESSION_DISPLAYFORM,next);
			// 戻り画面をセッションに保持
			this.session_.setAttribute(Constant.SESSION_NEXT_DISPLAY,nextBack);

			// 3 is returned for every index, so an index outside 0–3 stores null in both session
			// attributes and still returns 3.
			return 3;
		}

		/// <summary>
		/// selectdindexChangedイベントハンドラ
		/// </summary>
		/// <param name="index">コンボボックスのインデックス</param>
		/// <returns></returns>
		public override int selectChange(int index)
		{
			// This screen does nothing when a selection changes, and the toolbar handlers below
			// likewise return 0.
			return 0;
		}

		/// <summary>
		/// [ホーム]ボタン押下
		/// </summary>
		/// <returns>遷移先Mesne（該当なし）</returns>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// [サマリ]ボタン押下
		/// </summary>
		/// <returns>遷移先Mesne（該当なし）</returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// [設定]ボタン押下
		/// </summary>
		/// <returns>遷移先Mesne（該当なし）</returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// [データ表示]ボタン押下
		/// </summary>
		/// <returns>遷移先Mesne（該当なし）</returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}
	}
}
