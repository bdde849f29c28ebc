/*
 * Provides a save/reset screen whose menu buttons each run a single device command through
 * AVPCommunication. AVPSaveResetForm supplies plain Input and Output fields and GetInstance, which
 * builds a ScreenControl with placeholder buttons and command buttons. AVPSaveReset.designDisplay
 * replaces buttons 0 to 2 and command buttons 0 and 3 with captioned controls. btnMenu_Click sends
 * each button to a process method that asks for confirmation, wraps the device call in
 * showProgress and closeProgress, and reports completion. Navigation is returned to the caller as
 * a number: 2 for close, 5 for help and 4 after a successful reset.
 */
namespace Selrinia.AVP.form
{
	/// <summary>
	/// ITVセーブ/リセットクラス
	/// </summary>
	public abstract class AVPSaveResetForm : AVPForm
	{
        /// <summary>
        /// 入力値
        /// </summary>
		protected float input_;
        /// <summary>
        /// 出力値
        /// </summary>
		protected float output_;

		/// <summary>
		/// ITVセーブ/リセットクラスのコンストラクト
		/// </summary>
		public AVPSaveResetForm()
		{
		}

		/// <summary>
		/// デフォルトのプロパティで、Input
		/// </summary>
		public float Input
		{
			get
			{
				return input_;
			}
			set
			{
				input_ = value;
			}
		}

		/// <summary>
		/// デフォルトのプロパティで、Output
		/// </summary>
		public float Output
		{
			get
			{
				return output_;
			}
			set
			{
				output_ = value;
			}
		}

		/// <summary>
		/// ITV本体（ハンマ）クラスのコントロールプロパティのインスタンスを作成する。
		/// </summary>
		/// <returns>ハンマークラスのスクリーンコントロール</returns>
		public ScreenControl GetInstance()
		{
			// Only ButtonList and CmdButtonList are assigned here, and every entry is a blank
			// control whose first argument is false. Callers replace the slots they show. This
			// method assigns no LabelList or TextBoxList.
			ScreenControl sc = new ScreenControl();

			// ボタン（本体（ハンマ））
			sc.ButtonList = new ColControl[]{
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
				};
			// コマンドボタン（本体（ハンマ））
			sc.CmdButtonList = new ColControl[]{
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
				};

			return sc;
		}
	}

	/// <summary>
	/// AVPセーブ/リセットクラス
	/// </summary>
	public class AVPSaveReset : AVPSaveResetForm
	{
        /// <summary>
        /// リソースマネージャー
        /// </summary>
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// ログアウトクラス
        /// </summary>
        private Selrinia.Comm.SFCabst.LogOut log;
        /// <summary>
        /// データベースクラス
        /// </summary>
        private AVPDatabase db;
        /// <summary>
        /// セッションコンテキストクラス
        /// </summary>
        private Selrinia.Comm.SFCabst.SessionContext session;
        /// <summary>
        /// Communicationクラス
        /// </summary>
        private AVPCommunication com;

	    /// <summary>
		/// AVPセーブ/リセットクラスのコンストラクト
		/// </summary>
		public AVPSaveReset()
		{
			//--------------------------------------------
			// 初期化
			//--------------------------------------------
			rm = (System.Resources.ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG );
			log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
			session = app_.getSession();
		}

		/// <summary>
		/// 表示データ類初回処理
		/// </summary>
		/// <returns>データ類初回処理成否</returns>
		override public bool designDisplay()
		{
			// アプリケーションクラス
			db = (AVPDatabase)comStack_.db;
			// A new ScreenControl is built on each call, so caption changes from an earlier call
			// are not carried over.
			ScreenControl sc = GetInstance();
			System.Collections.ArrayList alScreen = new System.Collections.ArrayList();
			// AVPセーブリセットクラス

			// ウインドウタイトルを設定
			title_ = rm.GetString("10389");		// 定数の設定/機器校正

			// ボタン（本体（ハンマ））
			sc.ButtonList[0] = new ColControl(true, true, 0, rm.GetString("10390"), 0, null, false, "0");		// ユーザーデータ保存(&U)
			sc.ButtonList[1] = new ColControl(true, true, 0, rm.GetString("10391"), 0, null, false, "0");		// 定数と機器校正値のリセット(&C)
			// The third button is created with its first flag on, like the first two.
			sc.ButtonList[2] = new ColControl(true, true, 0, rm.GetString("10392"), 0, null, false, "0");		// 初期データを回復(&I)
			// コマンドボタン（戻る）
			sc.CmdButtonList[0] = new ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0");		// 10038:コマンドボタン【閉じる】
			sc.CmdButtonList[3] = new ColControl(true, true, 1, rm.GetString("10041"), 0, null, false, "0");		// 10041:コマンドボタン【ヘルプ】

			alScreen.Add(sc);
			alScreenObject = alScreen;

			page = 0;
			// The single screen is page 0, so screenControl is the sc built here.
			screenControl = (ScreenControl)alScreenObject[page];
			return false;
		}


		/// <summary>
		/// CFマニュアル表示メソッド
		/// </summary>
		public override void dispManual()
		{
			string fileName = getFilePath( AVPConstant.DEVICE_AVP);

			manualShow( fileName, AVPConstant.MANUAL_DATA_SAVE_RESET);
		}

		/// <summary>
		/// データの取得表示メソッド
		/// </summary>
		/// <returns>取得処理の成否</returns>
		public override bool collectdata()
		{
			return true;
		}

		/// <summary>
		/// データの取得表示メソッド
		/// </summary>
		/// <returns>取得処理の成否</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// 【コマンド】ボタン押下イベント
		/// </summary>
		/// <param name="index">ボタン番号</param>
		/// <returns>次の画面に行くかどうか</returns>
		public override int btnCommand_Click(int index)
		{
			// Index 1 returns 2 without any device call. Index 4 calls nonVol before returning 5.
			// Any other index returns 0.
			switch(index)
			{
				case 1:		// [戻る]ボタン押下時
				{
					// 前の画面へ遷移
					return 2;
				}
				case 4:		// [ヘルプ]ボタン押下時
				{
					// ヘルプメニューを開く
					nonVol();
					return 5;
				}
			}
			return 0;

		}

		/// <summary>
		/// 【メニュー】ボタン押下イベント
		/// </summary>
		/// <param name="index">ボタン番号</param>
		/// <returns>次の画面に行くかどうか</returns>
		public override int btnMenu_Click(int index)
		{
			int ret = 0;

			switch(index)
			{
				case 0:		// [ユーザーデータ保存]ボタン押下時
					processUserDataSave();
					break;

				case 1:		// [定数と機器校正値のリセット]ボタン押下時
					// Only the reset reports its result: 4 is returned when correct_reset
					// succeeded. Save and recovery leave ret at 0.
					if (processResetCorrects())
					{
						ret = 4;
					}
					break;

				case 2:		// [初期データを回復]ボタン押下時
					processInitialDataRecovery();
					break;
			}
			return ret;
		}

		/// <summary>
		/// ツリーリード中に表示される液晶画面の「ツリー番号」のコンボボックスの値が変更した際のイベント。
		/// </summary>
		/// <param name="index">選択しているアイテム番号。</param>
		/// <returns>次に表示する画面の番号。</returns>
		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// ユーザーデータ保存処理
		/// </summary>
		private void processUserDataSave()
		{
			//--------------------------------------------
			// 初期設定
			//--------------------------------------------
			com = (AVPCommunication)comStack_;
			// Two dialogs, each passed Button2, must both be answered Yes before user_data_save is
			// sent. Each answer is logged with suffix 10079 or 10080. The completion message and
			// its log lines appear only when the command succeeded; a failed command shows nothing
			// further.
			bool blRet = false;
			//--------------------------------------------
			// ユーザーデータ保存処理
			//--------------------------------------------
			if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm.GetString("10393"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) // ユーザーデータ保存処理を実行しますか？
			{
				log.write_log(title_, rm.GetString("10393") + ", " + rm.GetString("10079")); 
				if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm.GetString("10161"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) // ユーザーデータ保存処理を実行します。操作を開始しますか？
				{
					log.write_log(title_, rm.GetString("10161") + ", " + rm.GetString("10079"));
					// ProgressBar
					comStack_.showProgress(1);
					//--------------------------------------------
					// ユーザーデータ保存開始
					//--------------------------------------------
					// ユーザーデータ保存処理
					ulong errcode;
					if(com.user_data_save(1,out errcode))
					{
						blRet = true;
					}
					comStack_.closeProgress();
					//--------------------------------------------
					// 完了
					//--------------------------------------------
					if(blRet)
					{
						log.write_log(title_, rm.GetString("10394")); // ユーザーデータ保存処理が完了
						Selrinia.Comm.SFCabst.CommonCommand.InformationMessage(rm.GetString("10602"), ""); // 10602:ユーザーデータの保存処理が完了しました。
						log.write_log(title_, rm.GetString("10602") + ", " + rm.GetString("10232"));
					}
				}
				else
				{
					log.write_log(title_, rm.GetString("10161") + ", " + rm.GetString("10080"));
					return;
				}
			}
			else
			{
				log.write_log(title_, rm.GetString("10393") + ", " + rm.GetString("10080"));
				return;
			}
		}

		/// <summary>
		/// 定数の設定/機器校正値リセット処理
		/// </summary>
		/// <returns>処理実行具合</returns>
		private bool processResetCorrects()
		{
			//--------------------------------------------
			// 初期設定
			//--------------------------------------------
			com = (AVPCommunication)comStack_;
			// Uses the same two-step confirmation as the save. blRet stays false after any No
			// answer or a failed command, and btnMenu_Click uses it to decide whether to return 4.
			bool blRet = false;
			//--------------------------------------------
			// 定数の設定/機器校正値リセット処理
			//--------------------------------------------
			if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm.GetString("10395"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) // 定数の設定/機器校正値リセット処理を実行しますか？
			{
				log.write_log(title_, rm.GetString("10395") + ", " + rm.GetString("10079")); 
				if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm.GetString("10161"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) // 定数の設定/機器校正値リセット処理を実行します。操作を開始しますか？
				{
					log.write_log(title_, rm.GetString("10161") + ", " + rm.GetString("10079"));

					// ProgressBar
					comStack_.showProgress(1);
					//--------------------------------------------
					// 定数の設定/機器校正値リセット開始
					//--------------------------------------------
					// 定数の設定/機器校正値リセット
					System.Threading.Thread.Sleep( 3000 );
					ulong errcode;
					if(com.correct_reset(1, out errcode))
					{
						blRet = true;
					}

					comStack_.closeProgress();
					//--------------------------------------------
					// 完了
					//--------------------------------------------
					if(blRet)
					{
						log.write_log(title_, rm.GetString("10396")); // 定数の設定/機器校正値リセット処理が完了
						Selrinia.Comm.SFCabst.CommonCommand.InformationMessage(rm.GetString("10603"), ""); // 10603:定数の設定/機器校正値リセット処理が完了しました。
						log.write_log(title_, rm.GetString("10603") + ", OK");
					}
				}
				else
				{
					log.write_log(title_, rm.GetString("10161") + ", " + rm.GetString("10080"));
				}
			}
			else
			{
				log.write_log(title_, rm.GetString("10395") + ", " + rm.GetString("10080"));
			}
			return blRet;
		}

		/// <summary>
		/// 初期データ復帰処理
		/// </summary>
		private void processInitialDataRecovery()
		{
			//--------------------------------------------
			// 初期設定
			//--------------------------------------------
			com = (AVPCommunication)comStack_;
			//--------------------------------------------
			// 初期表示データ復帰処理
			//--------------------------------------------
			if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm.GetString("10397"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) // Hammerのログの初期化処理を実行しますか？
			{
				//--------------------------------------------
				// 初期表示データ復帰開始
				//--------------------------------------------
				// Hammerのログの初期化処理
				// ProgressBar
				comStack_.showProgress(1);
				// Unlike the other two methods, this one asks a single confirmation and logs
				// nothing on No. Its 10079 line is written after closeProgress regardless of what
				// initial_data_recovery returned.
				ulong errcode;
				com.initial_data_recovery(1, out errcode);
				comStack_.closeProgress();
				log.write_log(title_, rm.GetString("10398") + ", " + rm.GetString("10079"));
			}
		}
	}
}
