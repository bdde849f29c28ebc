/*
 * Edits one setting, the external switch type, as a single pull-down whose entries come from a
 * list stored in the application attributes. It reads and writes that setting through the SLX
 * communication stack. designDisplay must run before collectdata and the buttons, because it sets
 * com_ and db_ and builds the one-page ScreenControl that setData, getData and writeLog use. The
 * pull-down index goes to write_slx_mode as the type unchanged, and setData uses the type from
 * db_.getSlxMode as the index, so list position i stands for type i. Leaving or reloading asks
 * first only when the selection differs from the database.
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
	/// 外部スイッチ制御
	/// </summary>
	public class SLXExternalSwitch : SLXForm
	{
		private System.Resources.ResourceManager rm_;
		
		private LogOut log_;

		private SLXDatabase db_;
		/// <summary>
		/// Both are cast from comStack_ in designDisplay and stay null until it has run.
		/// </summary>
		private SLXCommunication com_;

		// SessionContext クラスのインスタンス
		private SessionContext session_;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SLXExternalSwitch()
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

			this.title_ = rm_.GetString("10401");

			// GetInstance sizes the arrays to 5 labels, 1 pull-down and 3 command buttons, and the
			// assignments below fill exactly those slots.
			SLXForm.ScreenControl data = GetInstance();

			ArrayList alObject = new ArrayList();

			//----------------------
			// ラベル
			//----------------------
			data.LabelList[0] = new SLXForm.ColControl(true, true, 0, rm_.GetString("10416"), 0, null, false, "0", "", "", "", "", 0);
			data.LabelList[1] = new SLXForm.ColControl(true, true, 0, rm_.GetString("10417"), 0, null, false, "0", "", "", "", "", 0);
			data.LabelList[2] = new SLXForm.ColControl(true, true, 0, rm_.GetString("10418"), 0, null, false, "0", "", "", "", "", 0);
			data.LabelList[3] = new SLXForm.ColControl(true, true, 0, rm_.GetString("10419"), 0, null, false, "0", "", "", "", "", 0);
			data.LabelList[4] = new SLXForm.ColControl(true, true, 0, rm_.GetString("10420"), 0, null, false, "0", "", "", "", "", 0);
			
			//----------------------
			// プルダウン
			//----------------------
			data.PullDownList[0] = new SLXForm.ColControl(true, true, 0, "", 0, null, false, "","","","","",0);
			// XMLファイルに定義したリストから作成
			ArrayList comboList = (ArrayList)app_.getAttribute(SLXConstant.APPLICATION_EX_SWITCH);
			if( comboList != null )
			{
				data.PullDownList[0].ListItem = new string[comboList.Count];
				// Each ComboInfo adds its name in stored order, so an item's position in the
				// attribute list becomes its pull-down index. Without the attribute, ListItem
				// stays null.
				for(int i=0; i<comboList.Count; i++)
				{
					data.PullDownList[0].ListItem[i] = ((ComboInfo)comboList[i]).name;
				}
			}
			

			//----------------------
			// 各ボタン
			//----------------------
			// 前画面
			data.CmdButtonList[0] = new SLXForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false,"","","","","",0);
			// データ読込
			data.CmdButtonList[1] = new SLXForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false,"","","","","",0);
			// データ送信
			data.CmdButtonList[2] = new SLXForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false,"","","","","",0);

			alObject.Add(data);

			// ページ毎の値をセットする
			alScreenObject = alObject;
			page = 0;

			// There is only one page. screenControl is the same object as data, so later changes
			// through screenControl_ act on it.
			screenControl = (SLXForm.ScreenControl)alScreenObject[page];
			return true;
		}


		/// <summary>
		/// 制御情報収集
		/// </summary>
		/// <returns>取得成功か失敗か</returns>
		public override bool collectdata()
		{
			// Skips the device read when db_.slx_mode_readflg is already true and shows the
			// database values directly. A failed read returns false and leaves the screen
			// unchanged.
			bool ret = true;
			// コンフィグ情報を取得していれば読み込まない
			if(!db_.slx_mode_readflg)
			{
				if(!readStatus())
				{
					ret = false;
				}
			}

			if(ret)
			{
				// 画面に設定
				setData();

				//ログ
				writeLog();
			}

			return ret;
		}

		/// <summary>
		/// 画面移行時チェック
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
		/// <param name="index">はindex配列の添え字</param>
		/// <returns>設定処理に成功</returns>
		public override int btnCommand_Click(int index)
		{
			int ret = 0;
			bool rtn = false;

			// Indices 0 to 2 are back, reload and send. Only a back that preCheck lets through
			// returns 1.
			switch (index)
			{
				case 0:                 //戻るボタンが押されたとき
					if(preCheck(0) == 0)
					{
						prevMenu();
						ret = 1;
					}
					break;
				case 1:					//読みこみボタンが押されたとき
					if(preCheck(1) == 0)
					{
						rtn = readStatus();
						if(rtn)
						{
							// データ再表示
							setData();
							// ログ
							writeLog();
						}
					}
					break;
				case 2:					//送信ボタンが押されたとき
					// Send passes the prompt straight to CheckMsg(string), not through preCheck,
					// so the question appears even when nothing changed.
					if(CheckMsg(rm_.GetString("10205")) == 0)
					{
						rtn = writeStatus();
						if(rtn)
						{
							// After a successful write only the log is written, because the
							// pull-down already shows the sent value.
							writeLog();
						}
					}
					break;
				default:
					break;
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
		/// 操作説明書ボタンクリック動作
		/// </summary>
		public override void dispManual()
		{
			string filePath = getFilePath( Constant.DEVICE_SLX );
			manualShow(filePath, SLXConstant.MANUAL_EX_SWITCH);
		}

		/// <summary>
		/// Screen外に表示するInputPad用のパラメータを設定する
		/// </summary>
		/// <param name="index">ボタンのインデックス番号</param>
		public override void setInputPadInfo(int index)
		{
		}

		#region FormBaseクラスの抽象メソッドをオーバーライド

		#region 共通メニュー
		/// <summary>
		/// ホームメニューボタンクリック
		/// </summary>
		/// <param name="index">プルダウンボタンのインデックス</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnHome_Click(int index)
		{
			// 画面移行をキャンセルされたら1、問題なければ0
			return preCheck(0);
		}

		/// <summary>
		/// 機能モードメニューボタンクリック
		/// </summary>
		/// <param name="index">プルダウンボタンのインデックス</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnSetting_Click(int index)
		{
			// 画面移行をキャンセルされたら1、問題なければ0
			return preCheck(0);
		}


		/// <summary>
		/// 初期設定メニューボタンクリック
		/// </summary>
		/// <param name="index">プルダウンボタンのインデックス</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnSummary_Click(int index)
		{
			// 画面移行をキャンセルされたら1、問題なければ0
			return preCheck(0);
		}


		/// <summary>
		/// データ表示メニューボタンクリック
		/// </summary>
		/// <param name="index">プルダウンボタンのインデックス</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnView_Click(int index)
		{
			// 画面移行をキャンセルされたら1、問題なければ0
			return preCheck(0);
		}
		#endregion

		/// <summary>
		/// バックをした後に変更の確認メッセージを出して判断をする
		/// </summary>
		/// <returns>どのボタンが押されたのか</returns>
		public override int checkBack()
		{
			int ret = 0;

			return ret;
		}

		#endregion

		#region privateメソッド群

		/// <summary>
		/// スクリーンのインスタンス生成
		/// </summary>
		/// <returns>変更時の属性設定</returns>
		private SLXForm.ScreenControl GetInstance()
		{
			// Returns a fresh object on each call. The button, text box, radio button, panel and
			// picture lists stay null.
			SLXForm.ScreenControl screenControl = new SLXForm.ScreenControl();

			// ラベル
			screenControl.LabelList = new SLXForm.ColControl[5];
			// プルダウン
			screenControl.PullDownList = new SLXForm.ColControl[1];
			// コマンドボタン
			screenControl.CmdButtonList = new SLXForm.ColControl[3];

			return screenControl;
		}

		/// <summary>
		/// コンフィグ情報を取得
		/// </summary>
		/// <returns>取得成功か失敗か</returns>
		private bool readStatus()
		{
			bool ret = false;
			comStack_.showProgress(1);
			ulong rtn;
			// The progress dialog wraps the call and is closed whether the read succeeds or not.
			if(com_.read_slx_mode(false, SLXConstant.DEV_SOFTWARE_1, out rtn))
			{
				ret = true;
			}
			comStack_.closeProgress();

			return ret;
		}

		/// <summary>
		/// 変更情報を送信
		/// </summary>
		/// <returns>取得成功か失敗か</returns>
		private bool writeStatus()
		{
			// Sends the current pull-down index as the type. Returns true only when write_slx_mode
			// reports success.
			bool ret = false;

			// 送信データ
			int type;

			comStack_.showProgress( 1 );
			ulong retCode;

			// 情報を取得
			getData(out type);
			// 送信
			if(com_.write_slx_mode(SLXConstant.DEV_SOFTWARE_1, type, out retCode))
			{
				ret = true;
			}

			comStack_.closeProgress();

			return ret;
		}

		/// <summary>
		/// ログ情報書き込み
		/// </summary>
		private void writeLog()
		{
			StringBuilder log = new StringBuilder();

			// The log line is the label 0 text plus the selected entry. ListItem must exist and
			// Listindex must be a valid position in it.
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

		/// <summary>
		/// データベースから値を取得し、画面に設定する
		/// </summary>
		private void setData()
		{
			int type;
			int meter;
			int speed;
			// getSlxMode fills three values, but only type is shown; meter and speed are
			// discarded.
			db_.getSlxMode(out meter, out speed, out type);
			this.screenControl_.PullDownList[0].Listindex = type;
		}

		/// <summary>
		/// 変更情報を取得
		/// </summary>
		/// <param name="type">外部スイッチの種類</param>
		private void getData( out int type)
		{
			type = this.screenControl_.PullDownList[0].Listindex;
		}

		/// <summary>
		/// ディスプレイの選択値が変化した時の動作
		/// </summary>
		/// <returns>変更があったかなかったか</returns>
		private bool checkChange()
		{
			bool ret = false;

			// 画面から情報を取得
			int type;
			getData(out type);
			// 送信前の要素が違えば変更があったとする
			int type1, meter1, speed1;
			// The baseline is the database type read at call time, not a value cached on the form.
			db_.getSlxMode(out meter1, out speed1, out type1);
			if(type1 != type)
			{
				ret = true;
			}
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
			bool IsChange = true;

			// 要素を変更していたら確認メッセージを出す
			IsChange = checkChange();

			if (IsChange)
			{
				ret = CheckMsg(msgNo);
			}

			return ret;
		}

		/// <summary>
		/// 確認メッセージ
		/// </summary>
		/// <param name="msg"></param>
		/// <returns>0…yesを選択した時  1…noを選択した時</returns>
		private int CheckMsg(string msg)
		{
			int ret = 0;

			// Both answers are logged with the prompt. Any result other than Yes returns 1.
			if (CommonCommand.QuestionMessage(msg, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes )
			{
				log_.write_log(this.title_, msg + ", " + rm_.GetString("10079"));
			}
			else
			{
				ret = 1;
				log_.write_log(this.title_, msg + ", " + rm_.GetString("10080"));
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
			string msg = "";

			// Numbers other than 0 and 1 leave msg empty, and the dialog still appears.
			switch (msgNo)
			{
				// 前画面へ戻る
				case 0:
					msg = rm_.GetString("10165");
					break;
				case 1:
					msg = rm_.GetString("10341");
					break;
			}

			return CheckMsg(msg);
		}


		#endregion
	}
}
