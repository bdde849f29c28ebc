/*
 * Edits the fail-safe direction as a three-entry pull-down, translating between the code in
 * db_.fs_dir_slx and a list index. designDisplay sets com_, db_ and the one-page ScreenControl. It
 * must run before collectdata or any button, because readCommand, sendData and checkChange all
 * rely on them. On read, getFSDirIndex maps the code to an index; on send, the list index itself
 * is handed to write_fs_dir. Back, menu and reload ask for confirmation only when the selection
 * differs from the index derived from the database.
 */
using System.Collections;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXFailSafeDir の概要の説明です。
	/// </summary>
	public class SLXFailSafeDir : SLXForm
	{
		private System.Resources.ResourceManager rm_;

		private LogOut log_;

		private SLXDatabase db_;
		private SLXCommunication com_;

		// SessionContext クラスのインスタンス
		private SessionContext session_;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SLXFailSafeDir()
		{
			//リソースマネージャ生成
			rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// SessionContext クラスのインスタンスを生成
			session_ = app_.getSession();

			//ログクラスのインスタンスを生成
			log_ = LogOut.GetInstance();
		}
		
		/// <summary>
		/// 初期設定
		/// </summary>
		/// <returns>処理に成功・失敗</returns>
		public override bool designDisplay()
		{
			// 実行モードのインスタンス化
			// 通信速度をセットするのに必要
			com_ = (SLXCommunication)comStack_;

			this.db_ = (SLXDatabase)comStack_.db;

			this.title_ = rm_.GetString("10259");

			SLXForm.ScreenControl data = GetInstance();

			ArrayList alObject = new ArrayList();

			//----------------------
			// ラベル
			//----------------------
			data.LabelList[0] = new SLXForm.ColControl(true, true, 0, rm_.GetString("10260"), 0, null, false, "0", "", "", "", "", 0);

			// The entries are in the order getFSDirIndex returns: position 0 for code 0x15, 1 for
			// 0x05 and 2 for 0x00.
			string[] _fsdata = {	rm_.GetString("10263"),	// 1 通常線
									rm_.GetString("10261"),	// 2 左回り優先線(有効方向Cの信号送出)
									rm_.GetString("10262")	// 3 右回り優先線(有効方向Bの信号送出)
								};

			data.PullDownList[0] = new SLXForm.ColControl(true, true, 0, "", 0, _fsdata, false, "","","","","",0);

			data.CmdButtonList[0] = new SLXForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "", "", "", "", "", 0);
			data.CmdButtonList[1] = new SLXForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "", "", "", "", "", 0);
			data.CmdButtonList[2] = new SLXForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "", "", "", "", "", 0);

			alObject.Add(data);

			// ページ毎の値をセットする
			alScreenObject = alObject;
			page = 0;

			screenControl = (SLXForm.ScreenControl)alScreenObject[page];
			return true;
		}

        /// <summary>
        /// Maps 0x05 to 1, 0x00 to 2 and 0x15 to 0. Any other code also yields 0, so an unlisted
        /// value shows as the first entry.
        /// </summary>
        private int getFSDirIndex()
        {
            int listIndex = 0;

            switch (this.db_.fs_dir_slx)
            {
                case 0x05:
                    listIndex = 1;
                    break;
                case 0x00:
                    listIndex = 2;
                    break;
                case 0x15:
                    listIndex = 0;
                    break;
                default:
                    break;
            }

            return listIndex;
        }

        
		//データベースから値を取得し、画面に設定する
		private void setData()
		{
			this.screenControl_.PullDownList[0].Listindex = this.getFSDirIndex();
		}

		/// <summary>
		/// 操作説明書ボタンクリック動作
		/// </summary>
		public override void dispManual()
		{
			string filePath = getFilePath( Constant.DEVICE_SLX );
			manualShow(filePath, Constant.MANUAL_FAIL_SAFE_DIR);
		}

		/// <summary>
		/// データ収集処理（読込み）
		/// </summary>
		/// <returns>成功、失敗</returns>
		public override bool collectdata()
		{
            // When fs_dir_slx_readflg is true, the device is not read and the database value is
            // shown as it is.
            bool ret = readCommand(this.db_.fs_dir_slx_readflg);

			return ret;
		}

		/// <summary>
		/// 共通の読込み処理
		/// </summary>
		/// <param name="readFlag">データを読まないかどうか</param>
		/// <returns>成功・失敗</returns>
		private bool readCommand(bool readFlag)
		{
            bool ret = true;

			// When reading is skipped, ret stays true, so setData and writeLog still run.
			if(!readFlag)
			{
				comStack_.showProgress(1);
                ulong read = 0;
                // A failed read returns false and leaves the pull-down and the log untouched.
                ret = this.com_.read_fs_dir(true, SLXConstant.DEV_SOFTWARE_1, out read);

				comStack_.closeProgress();
			}
			if (ret)
			{
				setData();
				writeLog();
			}
			return ret;
		}

		/// <summary>
		/// データ送信（共通）
		/// </summary>
		/// <returns>成功、失敗</returns>
		private bool sendData()
		{
			// Always shows and logs the information notice first, then asks for confirmation, and
			// only Yes sends. A No returns true because ret starts true.
			bool ret = true;

			// フェイルセーフ方向切り替えをします
			CommonCommand.InformationMessage(rm_.GetString("10421"), "");

			log_.write_log(Title, rm_.GetString("10421") + ", " + rm_.GetString("10232"));

			//「データ送信を行いますか？」
			if(CommonCommand.QuestionMessage(rm_.GetString("10078"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
			{
				log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));
				//送信処理中です
				comStack_.showProgress(1);
                ulong write = 0;
                // The list position is sent as it is. For example, choosing the second entry sends
                // 1.
                ret = this.com_.write_fs_dir(SLXConstant.DEV_SOFTWARE_1, this.screenControl_.PullDownList[0].Listindex, out write);
				comStack_.closeProgress();
				if (ret)
				{
					writeLog();
				}
			}
			else
			{
				log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
			}

			return ret;
		}
		#region FormBase クラスの抽象メソッドをオーバーライド

		/// <summary>
		/// 画面移行時確認
		/// </summary>
		/// <returns>画面を表示できるかどうか</returns>
		public override bool show()
		{
			return true;
		}

		/// <summary>
		/// メインメニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// コマンドボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnCommand_Click(int index)
		{
			int ret = 0;

			// Index 0 is back, 1 is reload and 2 is send. Only a back that preCheck lets through
			// returns 1.
			switch (index)
			{
				case 0:                 //前画面へ戻るが押されたとき
					if(preCheck(0) == 0)
					{
						prevMenu();
						ret = 1;
					}
					break;
				case 1:					//読み込みボタンが押されたとき
					if(preCheck(1) == 0)
					{
						// Passing false forces a device read whatever fs_dir_slx_readflg holds.
						readCommand(false);
					}
					break;
				case 2:					//送信ボタンが押されたとき
					// Send does not call preCheck, so sendData's own notice and question are the
					// only prompts.
					sendData();
					break;
			}
			return ret;
		}

        /// <summary>
        /// ディスプレイの選択値が変化した時の動作
        /// </summary>
        /// <returns>設定処理に成功・失敗</returns>
        private bool checkChange()
        {
            bool ret = false;

            // The baseline is re-derived from db_.fs_dir_slx on each call. An unlisted code
            // compares as position 0.
            int _index = this.getFSDirIndex();

            if (_index != this.screenControl_.PullDownList[0].Listindex)
                ret = true;

            return ret;
        }

		/// <summary>
		/// 戻りぼたやメニューを押した時に変更の確認用メッセージをポップアップする
		/// </summary>
		/// <param name="msgNo">ポップアップするメッセージ</param>
		/// <returns>ポップアップしたダイアログに対するNや他の操作を返す</returns>
		private int preCheck(int msgNo)
		{
			int ret = 0;

			// Returns 0 without a dialog when nothing changed; otherwise returns the user's
			// answer, where 1 means declined.
			if (checkChange())
			{
				return CheckMsg(msgNo);
			}

			return ret;
		}

		/// <summary>
		/// 確認メッセージ
		/// </summary>
		/// <param name="msgNo"></param>
		/// <returns>0…yesを選択した時  1…noを選択した時</returns>
		private int CheckMsg(int msgNo)
		{
			int ret = 0;

			string msg = "";
			// Numbers other than 0 and 1 leave msg empty, and the dialog still appears.
			switch (msgNo)
			{
					// 保存しないで前画面へ戻る
				case 0:
					msg = rm_.GetString("10165");
					break;
					// データ読込みを行うと現在の表示は失われ保存しないと戻りません
				case 1:
					msg = rm_.GetString("10341");
					break;
			}
			// Both answers are logged. Any result other than Yes returns 1.
			if(CommonCommand.QuestionMessage( msg, "",
				System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
			{
				log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
			}
			else
			{
				log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
				ret = 1;
			}

			return ret;
		}

		/// <summary>
		/// コンボボックス選択値が変化したときの動作
		/// </summary>
		/// <returns>設定処理に成功・失敗</returns>
		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// Screen外に表示するInputPad用のパラメータを設定する
		/// </summary>
		/// <param name="index">ボタンのインデックス番号</param>
		public override void setInputPadInfo(int index)
		{
		}

		/// <summary>
		/// メインメニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnHome_Click(int index)
		{
			int ret = 0;
			ret = this.preCheck(0);
			return ret;
		}

		/// <summary>
		/// 機能モードメニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnSetting_Click(int index)
		{
			int ret = 0;
			ret = this.preCheck(0);
			return ret;
		}

		/// <summary>
		/// 初期設定メニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnSummary_Click(int index)
		{
			int ret = 0;
			ret = this.preCheck(0);
			return ret;
		}

		/// <summary>
		/// データ表示メニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnView_Click(int index)
		{
			int ret = 0;
			ret = this.preCheck(0);
			return ret;
		}

		/// <summary>
		/// バックをした後に変更の確認メッセージを出して判断をする
		/// </summary>
		/// <returns>どのボタンが押されたのか</returns>
		public override int checkBack()
		{
			return 0;
		}

		#endregion



		#region privateメソッド群

		/// <summary>
		/// スクリーンのインスタンス生成
		/// </summary>
		/// <returns>変更時の属性設定</returns>
		private SLXForm.ScreenControl GetInstance()
		{
			// Allocates 1 label, 1 pull-down and 3 command buttons, matching the slots
			// designDisplay fills. The other lists stay null.
			SLXForm.ScreenControl screenControl = new SLXForm.ScreenControl();

			// ラベル
			screenControl.LabelList = new SLXForm.ColControl[1];
			// プルダウン
			screenControl.PullDownList = new SLXForm.ColControl[1];
			// コマンドボタン
			screenControl.CmdButtonList = new SLXForm.ColControl[3];

			return screenControl;
		}


		/// <summary>
		/// ログ情報書き込み
		/// </summary>
		private void writeLog()
		{
			StringBuilder log = new StringBuilder();

			// ListItem must exist and Listindex must be a valid position in it.
			log.Append(this.screenControl_.LabelList[0].Value).Append(" ");
			log.Append(this.screenControl_.PullDownList[0].ListItem[this.screenControl_.PullDownList[0].Listindex]);
			this.log_.write_log(this.Title, log.ToString());
		}

		/// <summary>
		/// 前画面へ移行する
		/// </summary>
		private void prevMenu()
		{
			// 設定モードフォーム移行
			SessionContext ctx = app_.getSession();
			// Only stores the next-display attribute in the session.
			ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
		}


		#endregion


	}
}
