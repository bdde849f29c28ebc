/*
 * Shows low-flow cutoff data as three read-only rows: the value from getLfcv, the name of the DP
 * cut flag, and the DP cut value or a hyphen. A fourth row holds a help button that switches to
 * the low-flow cutoff wizard. designDisplay binds the database and communication objects and lays
 * out captions. collectdata reads only the items whose database read flags are still false, while
 * the reread button fetches all four again through readData2. After a successful read, setData
 * fills the middle labels and writeLog records them; a failed initial read returns to the previous
 * screen.
 */
using System;
using System.Text;
using System.Collections;


using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;


namespace Selrinia.STEAMcube.form
{
	/*************************************************************************/
	/// <summary>
	/// STEAMcubeの 低流量カット画面のクラス
	/// </summary>
	/*************************************************************************/
	public class STEAMcubeLowFlowCut : SeparateSetting
	{
		// レスリリースハンドル
		private System.Resources.ResourceManager rm_   = null;
		//---ログ出力
		private LogOut log_ = null;
		//---セッションコンテキスト
		private SessionContext session_     = null;
		// DBアクセスインスタンス
		private STEAMcubeDatabase db_     = null;
		// 通信クラス
		private STEAMcubeCommunication com_ = null; 

		/*************************************************************************/
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/*************************************************************************/
		public STEAMcubeLowFlowCut()
		{
			// レスリリースハンドルを取得
			rm_ = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			//---セッションコンテキスト取得
			session_ = app_.getSession();
		}

		/*************************************************************************/
		/// <summary>
		/// 表示後画面表示可否チェック関数
		/// </summary>
		/// <returns>Bool値：false</returns>
		/*************************************************************************/
		public override bool show()
		{
			return false;
		}

		/*************************************************************************/
		/// <summary>
		/// 画面項目作成関数
		/// </summary>
		/// <returns>true(固定)</returns>
		/*************************************************************************/
		public override bool designDisplay()
		{
			// DataBaseクラスのオブジェクト取得
			db_ = (STEAMcubeDatabase)comStack_.db;
			// 通信クラスのオブジェクト取得
			com_ = (STEAMcubeCommunication)comStack_;

			// 画面タグ設定
			title_ = rm_.GetString( "10429" );
			//---テキスト1行目「低流量カット動作」
			setTitle(0, rm_.GetString("10574"));
			//---テキスト1行目 右ラベル「 をカットする」
			setRightLabelCaption(0, rm_.GetString("10588"));
			//---テキスト2行目「電源投入時圧力差動作」
			setTitle(1, rm_.GetString("10575"));
			// 英語の場合
			if(Selrinia.Comm.SFCabst.Constant.PRM_LANG_US.Equals(Selrinia.Comm.SFCabst.StringUtil.GetOsLanguage()) )
			{
				// English captions get a smaller font on the first two left labels; other
				// languages keep the default size.
				setLeftLblFontSize(0, 7.75f);
				setLeftLblFontSize(1, 7.75f);
			}
			//---テキスト3行目「CV値」
			setTitle(2, rm_.GetString("10576"));
			//---テキスト3行目 右ラベル「未満の場合カットする」
			setRightLabelCaption(2, rm_.GetString("10589"));
			//4行作る。
			createRows(4 /*行数*/, ""/*中間部空欄*/,
				SeparateSetting.RowSetting.ColControl.DataType.label,
				SeparateSetting.RowSetting.ColControl.DataType.button);
			//ヘルプボタン
			setRightValue(4, rm_.GetString("10577"));

			//ボタンのキャプション
			cmdButton_ = new string[] { rm_.GetString( "10038" ),
										   rm_.GetString( "10039" ),
										   "",
										   rm_.GetString( "10041" ) };

			return true;
		}

		/*************************************************************************/
		/// <summary>
		/// 下部コマンドボタンイベント処理メソッド
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <returns>0:通常 1:前画面へ遷移</returns>
		/*************************************************************************/
		public override int cmdButton_Click(int index)
		{
			// 0 keeps this screen. Case 0 returns 1 directly after requesting the previous screen.
			int returnCode = 0;
			switch (index)
			{
				case 0://戻る
					prevMenu();
					return 1;
				// A reread ignores the read flags and fetches every item again. The display and
				// log change only when all four reads succeed.
				case 1://更新 or 再読込
					//通信
					if (readData2())
					{
						//画面情報再表示
						setData();
						// ログ出力処理
						writeLog();
					}
					break;
				// Index 2 has an empty caption and falls through to default, so this screen has no
				// send action.
				case 3://パワーオンリセット
					nonVol();
					break;
				default:
					break;
			}
			return returnCode;
		}

		/*************************************************************************/
		/// <summary>
		/// 中部ボタンイベント処理メソッド
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <returns>0(固定)</returns>
		/*************************************************************************/
		public override int midButton_Click(int index)
		{
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// 中部コンボボックスイベント処理メソッド
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <returns>0(固定)</returns>
		/*************************************************************************/
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// 右部ボタンイベント処理メソッド
		/// </summary>
		/// <param name="index">右部ボタンのインデックス</param>
		/// <returns>0:動作無 2遷移</returns>
		/*************************************************************************/
		public override int rightButton_Click(int index)
		{
			int returnCode = 0;
			// ヘルプボタン
			if(index == 4)
			{
				//---フォーム2遷移を行う
				nextMenu( );
				// Only row 4's help button navigates. 2 reports the screen change after nextMenu
				// has stored the wizard as the next form.
				returnCode = 2;
			}
			return returnCode;
		}

		/*************************************************************************/
		/// <summary>
		/// 右部コンボボックスイベント処理メソッド
		/// </summary>
		/// <param name="index">右部コンボボックスのインデックス</param>
		/// <returns>0固定(値変更なし)</returns>
		/*************************************************************************/
		public override int rightCombobox_Change(int index)
		{
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// Homeボタン押下処理
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>0固定</returns>
		/*************************************************************************/
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// Settingボタン押下処理
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>0固定</returns>
		/*************************************************************************/
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// Summaryボタン押下処理
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>0固定</returns>
		/*************************************************************************/
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// Viewボタン押下処理
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>0固定</returns>
		/*************************************************************************/
		public override int btnView_Click(int index)
		{
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// マニュアル表示メソッド
		/// </summary>
		/*************************************************************************/
		public override void dispManual()
		{
			string path = getFilePath(Selrinia.Comm.SFCabst.Constant.DEVICE_STEAMcube);
			// The low-flow cutoff manual page is opened from the device's file path.
			manualShow(path, STEAMcubeConstant.MANUAL_LOW_FLOW_CUTOFF);
		}

		/*************************************************************************/
		/// <summary>
		/// タイマー更新処理
		/// </summary>
		/// <remarks>
		/// [ユーザ定義コントロール]自身に実装したタイマ処理ルーチンから呼び出しされる関数。
		/// 本画面では処理なし。
		/// </remarks>
		/*************************************************************************/
		public override void timerRenew()
		{
			// No periodic refresh; values change only through collectdata or the reread button.
			return;
		}

		/*************************************************************************/
		/// <summary>
		/// 画面情報再表示
		/// </summary>
		/*************************************************************************/
		private void setData()
		{
			// コンボボックスからデータを検索
			ArrayList alc = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW);
			// コンボボックスの値
			int dpCutFlagIndex = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW, db_.getDpCutFlag()); 
			// The name is taken from the application-level combo list at the index derived from
			// the stored flag. That index must lie within the list, otherwise the ArrayList
			// indexer throws.
			string dpCutFlag = ((ComboInfo)alc[dpCutFlagIndex]).name;
			// The code at the same index decides row 2: code 1 shows the stored cut value, and any
			// other code shows a hyphen. For example, an entry with code 0 displays the hyphen
			// even if a cut value is stored.
			int dpCutCode = db_.getComboCode(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW,dpCutFlagIndex); 

			// LFCV値
			setMidLabelCaption(0, db_.getLfcv());
			// コンボ値を表示
			setMidLabelCaption(1, dpCutFlag);
			// 0:しない 1:する
			if(dpCutCode == 1)
			{
				// カットする場合のみ値を表示
				setMidLabelCaption(2, db_.getDpCutValue());
			}
			else
			{
				// 表示しない場合ハイフン
				setMidLabelCaption(2,STEAMcubeConstant.HYPHEN);
			}
		}

		/*************************************************************************/
		/// <summary>
		/// 表示する情報を読込む。
		/// </summary>
		/// <remarks>
		/// メインウィンドウから読込時に呼ばれます。
		/// 読込に失敗した場合は前画面に戻ります。
		/// </remarks>
		/// <returns>通信処理が正常終了すれば真。</returns>
		/*************************************************************************/
		public override bool collectdata()
		{
			// Starts true, so when every item is already read no communication happens and the
			// stored values are shown directly. On a false result prevMenu has already been
			// requested before returning.
			bool returnFlag = true;
			// どれか読込んでなければ
			if (!db_.lowflow_cut_reading ||
			    !db_.dp_cut_reading||
			    !db_.pp_url_readflg||
			    !db_.steamcube_detector_reading)
			{
				// まとめて読込む
				returnFlag = readData();
			}
			// 読込結果成功なら
			if(returnFlag)
			{
				// 画面情報再表示
				setData();
				// ログ出力処理
				writeLog();
			}
			else
			{
				// 前画面に戻る
				prevMenu();
			}
			return returnFlag;
		}

		/*************************************************************************/
		/// <summary>
		/// 画面情報読込（未読込の項目のみ）
		/// </summary>
		/// <returns>True：正常、False：異常</returns>
		/*************************************************************************/
		private bool readData()
		{
			bool returnFlag = false;
			bool rc = true;
			ulong errAddr;
			
			// Four progress steps, one per item. An item already read advances the bar with
			// setProgressValue instead of reading. After a failure the remaining steps are neither
			// read nor advanced.
			comStack_.showProgress(4);

			// 低流量カット制御値
			if(!db_.lowflow_cut_reading)
			{
				rc = com_.read_lowflow_cutoff(false, 1, out errAddr);
			}
			else
			{
				comStack_.setProgressValue();
			}

			// 電源投入時圧力差動作
			if(rc)
			{
				// Later items are attempted only while rc is still true, so the first failed read
				// stops the rest.
				if(!db_.dp_cut_reading)
				{
					rc = com_.read_dpcut(false, 1, out errAddr);
				}
				else
				{
					comStack_.setProgressValue();
				}
			}

			// CV値
			if(rc)
			{
				if(!db_.pp_url_readflg)
				{
					byte[] cvKey;
					rc = com_.read_pp_basic_database(false, 1, out errAddr, out cvKey);
				}
				else
				{
					comStack_.setProgressValue();
				}
			}

			// OSR
			if(rc && (db_.steamcube_detector_reading || com_.read_detector(false, 1, out errAddr)))
			{
				// 通信が正常に読み込めていれば処理を終了する
				returnFlag = true;
			}

			// Reaching returnFlag = true needs all earlier reads to succeed and the detector to be
			// either already read or read now. Short-circuit evaluation skips read_detector when
			// its flag is set. The dialog is closed on every path.
			comStack_.closeProgress();

			return returnFlag;
		}

		
		/*************************************************************************/
		/// <summary>
		/// 画面情報読込
		/// </summary>
		/// <returns>True：正常、False：異常</returns>
		/*************************************************************************/
		private bool readData2()
		{
			bool returnFlag = false;
			ulong errAddr;
			byte[] cvKey;
			
			// Unlike readData, every item is read regardless of its flag. The && chain stops at
			// the first failure, leaving later items unread and returnFlag false.
			comStack_.showProgress(4);

			// 低流量カット
			// 動作,OSR,CV値
			if(com_.read_lowflow_cutoff(false, 1, out errAddr) &&		// 低流量カット制御動作
				com_.read_dpcut(false, 1, out errAddr) && 	// 差圧カット
				com_.read_pp_basic_database(false, 1, out errAddr, out cvKey) &&
				com_.read_detector(false, 1, out errAddr))		// デチェクタ
			{
				// 通信が正常に読み込めていれば処理を終了する
				returnFlag = true;
			}
			
			comStack_.closeProgress();

			return returnFlag;
		}

		/*************************************************************************/
		/// <summary>
		/// ログ出力処理
		/// </summary>
		/*************************************************************************/
		private void writeLog()
		{
			// Each of rows 0 to 2 becomes "title middle right", joined by ", ". For example, the
			// third row shows its title, then the cut value or hyphen, then its right caption.
			StringBuilder msgString = new StringBuilder();
			msgString.Append(getTitle(0)).Append(" ").Append(getMidLabelCaption(0)).Append(" ")
				.Append(getRightLabelCaption(0)).Append(", ");
			msgString.Append(getTitle(1) ).Append(" ").Append(getMidLabelCaption(1) ).Append(" ")
				.Append(getRightLabelCaption(1) ).Append(", ");
			msgString.Append(getTitle(2) ).Append(" ").Append(getMidLabelCaption(2) ).Append(" ")
				.Append(getRightLabelCaption(2) );
			// ログ出力
			log_.Tag = comStack_.db.id;
			// The log tag is set to the database id just before writing, so the entry carries that
			// id.
			log_.write_log(this.Title,msgString.ToString());
		}

		/*************************************************************************/
		/// <summary>
		/// 低流量カットウィザード画面に遷移
		/// </summary>
		/*************************************************************************/
		private void nextMenu()
		{
			// Only the session's display-form attribute is set here; rightButton_Click then
			// returns 2 to signal the screen change.
			SessionContext session = app_.getSession();
			//「表示フォーム」のセッション変数に遷移先をセットする。
			session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_DISPLAYFORM, displayForms.displayLowFlowCutWizard);
		}
	}
}
