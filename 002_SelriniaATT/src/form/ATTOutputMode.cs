/*
 * Lets the operator force the device output to a fixed share (0, 25, 50, 75 or 100 percent) or to
 * a typed percentage, and release that forced output again. Each change sends the set or clear
 * command through comStack_ and then reads the output back into ot_. DataSet turns ot_ into the
 * label[1] text through the ATTDatabase, and writeLog records it. collectdata and the refresh
 * command take the same read-back path without changing the mode. Leaving by the back command, or
 * by slot 9 of the home bar, first runs checkBack, which offers to clear an output mode that the
 * device status still flags.
 */
using System;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using System.Windows.Forms;

namespace Selrinia.ATT.form
{
	public class ATTOutputMode : TwoColumnsForm
	{
		/// <summary>メッセージファイル用</summary>
		private System.Resources.ResourceManager rm_ = null;
		private LogOut log = null;

		//出力値
		private float ot_ = 0;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ATTOutputMode() : base()
		{
			base.app_.getSession();
			rm_ = (System.Resources.ResourceManager)base.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		#region " 初期化処理 "
		/// <summary>
		/// 画面起動時に処理される
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}
		#endregion

		#region " ボタンクリック時イベント "
		/// <summary>
		/// 確保モードボタンイベント
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <returns>フォーム移動フラグ(0=移動なし or  1=次へ or 2=前へ)</returns>
		public override int btnMenu_Click(int index)
		{
			// Cases 1–5 pass a fixed fraction and its mode name to setOutput, whose result is not
			// checked here. Case 6 returns 3 only when the typed value was both set and read back.
			// Case 10 releases the mode. Every other index or outcome returns 0.
			switch(index)
			{
				case 1:		// 0%確保モード
					setOutput(0.00, rm_.GetString("20097"));
					break;
				case 2:		// 25%確保モード
					setOutput(0.25, rm_.GetString("20098"));
					break;
				case 3:		// 50%確保モード
					setOutput(0.5, rm_.GetString("20099"));
					break;
				case 4:		// 75%確保モード
					setOutput(0.75, rm_.GetString("20100"));
					break;
				case 5:		// 100%確保モード
					setOutput(1.00, rm_.GetString("20101"));
					break;
				case 6:		// 任意%確保モード
					if (setAnyValue())
					{
						return 3;
					}
					break;
				case 10:	// 確保モード解除
					clearOutput();
					break;
			}
			return 0;
		}

		/// <summary>
		/// コマンドボタンイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnCommand_Click(int index)
		{
			int	ret = 0;

			// Case 1 runs checkBack before prevMenu, so the user can clear a flagged output mode
			// before the previous screen is shown; returning 1 signals that move. Case 2 rereads
			// the output without touching the mode.
			switch(index)
			{
				case 1:		// 戻る
					// 出力確保解除の確認
					checkBack();

					// 前の画面へ戻る
					base.prevMenu();

					ret = 1;			// 画面を戻る
					break;
				case 2:		// 更新
					collectdata1();
					break;
			}
            return ret;
		}
		#endregion

		#region " マウスイベント "
		/// <summary>
		/// 出力モード設定
		/// </summary>
		/// <param name="mode">変更値</param>
		/// <param name="msg">メッセージ</param>
		/// <returns></returns>
		private bool setOutput(double mode, string msg)
		{
			// Returns false only when the user confirmed and then set_output_mode or the
			// readOutput that follows failed. Declining returns true because nothing was
			// attempted. The prompt defaults to its second button.
			bool ret = false;
			UInt64 status;
			float rMode;

			if(CommonCommand.QuestionMessage(string.Format(rm_.GetString("10224"), msg).ToString() + "\n" + rm_.GetString("10161"), rm_.GetString("10101"), MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log.write_log(title_, string.Format(rm_.GetString("10224"), msg).ToString() + " " + rm_.GetString("10161") + ", " + rm_.GetString("10079"));
			
				// プログレスバー表示
				comStack_.showProgress(2);
			

				// 出力変更を行う
				if (comStack_.set_output_mode(1, mode, out status))
				{
					// 出力値を取得
					if(comStack_.readOutput(1, out status, out rMode))
					{
						// ot_ is replaced only when both the set and the read-back succeed.
						ot_ = rMode;
						ret = true;
					}
				}
				// プログレスバーを消す
				comStack_.closeProgress();

				// データをセット
				if (ret)
				{
					DataSet();
					// The requested fraction is logged as a percentage: 0.25 * 100 gives "25" and
					// 1.00 gives "100".
					log.write_log(Title, rm_.GetString("10225") + " " + (mode*100).ToString() + rm_.GetString("10345"));
					writeLog();
				}
			}
			else
			{
				log.write_log(title_, string.Format(rm_.GetString("10224"), msg).ToString() + " " + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
				ret = true;
			}

			//戻り値
			return ret;
		}

		/// <summary>
		/// 出力モード解除
		/// </summary>
		/// <returns></returns>
		private bool clearOutput()
		{
			// Works like setOutput but sends clr_output_mode instead of a value. The value read
			// back afterwards replaces ot_, so the label shows the output after the release.
			bool ret = false;
			UInt64 status;
			float rMode;

			if(CommonCommand.QuestionMessage(rm_.GetString("10226") + "\n" + rm_.GetString("10161"), rm_.GetString("10101"), MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log.write_log(title_, rm_.GetString("10226") + " " + rm_.GetString("10161") + ", " + rm_.GetString("10079"));

				// プログレスバー表示
				comStack_.showProgress(2);
			
				// 出力解除を行う
				if (comStack_.clr_output_mode(1, out status))
				{
					// 出力値を取得
					if(comStack_.readOutput(1, out status, out rMode))
					{
						ot_ = rMode;
						ret = true;
					}
				}
				// プログレスバーを消す
				comStack_.closeProgress();

				// データをセット
				if (ret)
				{
					DataSet();
					log.write_log(Title, rm_.GetString("10227"));
					writeLog();
				}
			}
			else
			{
				log.write_log(title_, rm_.GetString("10226") + " " + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
				ret = true;
			}

			//戻り値
			return ret;

			
		}
		
		#endregion

		#region " データ取得 "
		/// <summary>
		/// データ取得
		/// </summary>
		/// <returns>信号が入っていたかどうか</returns>
		public override bool collectdata()
		{
			// Unlike collectdata1, a failed read here calls prevMenu, so the screen goes back
			// instead of showing ot_ as it was.
			bool ret = false;

			// プログレスバー表示
			comStack_.showProgress(1);

			UInt64 status;
			float rMode;

			// 画面表示内容の取得
			if(comStack_.readOutput(1, out status, out rMode))
			{
				ot_ = rMode;
				ret = true;
			}

			// プログレスバーを消す
			comStack_.closeProgress();

			if(!ret)
			{
				base.prevMenu();
			}
			else
			{
				DataSet();
				writeLog();
			}

			return ret;
		}

		/// <summary>
		/// Refresh path for command case 2. It performs the same read as collectdata, but when the
		/// read fails the screen stays and label[1] keeps its previous text.
		/// </summary>
		protected bool collectdata1()
		{
			bool ret = false;

			// プログレスバー表示
			comStack_.showProgress(1);

			UInt64 status;
			float rMode;

			// 画面表示内容の取得
			if(comStack_.readOutput(1, out status, out rMode))
			{
				ot_ = rMode;
				ret = true;
			}

			// プログレスバーを消す
			comStack_.closeProgress();

			//画面表示名を変える
			if(ret)
			{
				DataSet();
				writeLog();
			}

			return ret;
		}

		/// <summary>
		/// 確保モードのデータ表示
		/// </summary>
		private void DataSet()
		{
			// The ATTDatabase turns the raw ot_ float into display text. Only label[1] changes,
			// and writeLog reads the value back from that caption.
			ATTDatabase _db = (ATTDatabase)comStack_.db;
			_db.getOutput(ot_);

			base.label[1].Caption = _db.getOutput(ot_);
		}

		#endregion

		#region " 画面描画 "
		/// <summary>
		/// 画面描画
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			// The top slots 0–5 and 9 are the menu actions, which the paired comments match to
			// cases 1–6 and 10 in btnMenu_Click. Command slots 0 and 1 likewise arrive as cases 1
			// and 2 in btnCommand_Click.
			title_ = rm_.GetString("10066");

			//コマンドボタン表示内容(カンマ区切り)
			txtCommandButton = new string[]{rm_.GetString("10038"),"",""};

			//ボタン左表示設定
			//ボタン表示内容(","区切り)					↓背景色(0=活線 or 1=遮断 or 4=未ラッチ 未設定=灰色 or 5=ｎ/a)
			topButton[0]	= new ColControl(rm_.GetString("10217"),		"",		(int)byte.MaxValue,	true,	(int)ColControl.ButtonType.BUTTON_INFO);	//0%出力モード
			topButton[1]	= new ColControl(rm_.GetString("10218"),		"",		(int)byte.MaxValue,	true,	(int)ColControl.ButtonType.BUTTON_INFO);	//25%出力モード
			topButton[2]	= new ColControl(rm_.GetString("10219"),		"",		(int)byte.MaxValue,	true,	(int)ColControl.ButtonType.BUTTON_INFO);	//50%出力モード
			topButton[3]	= new ColControl(rm_.GetString("10220"),		"",		(int)byte.MaxValue,	true,	(int)ColControl.ButtonType.BUTTON_INFO);	//75%出力モード
			topButton[4]	= new ColControl(rm_.GetString("10221"),		"",		(int)byte.MaxValue,	true,	(int)ColControl.ButtonType.BUTTON_INFO);	//100%出力モード
			topButton[5]	= new ColControl(rm_.GetString("10222"),		"",		(int)byte.MaxValue,	true,	(int)ColControl.ButtonType.BUTTON_INFO);	//任意%出力モード
			topButton[9]	= new ColControl(rm_.GetString("10223"),		"",		(int)byte.MaxValue,	true,	(int)ColControl.ButtonType.BUTTON_INFO);	//出力モード解除

			//ラベル表示内容(カンマ区切り)
			label[0]			= new ColControl(rm_.GetString("10008"),			"",		(int)ColControl.LampType.LAMP_NORMAL,	true,	(int)ColControl.ButtonType.BUTTON_NORMAL);
			// label[1] starts blank and is the only label DataSet fills. label[0] and label[2] use
			// the same resource keys that writeLog places before and after the value, so the log
			// line reads like this screen row.
			label[1]			= new ColControl("",												"",		(int)ColControl.LampType.LAMP_INFO,		true,	(int)ColControl.ButtonType.BUTTON_NORMAL);
			label[2]			= new ColControl(rm_.GetString("10201"),							"",		(int)ColControl.LampType.LAMP_NORMAL,	true,	(int)ColControl.ButtonType.BUTTON_NORMAL);

			//画面下コマンドボタン設定
			commandButton[0] = new ColControl(rm_.GetString("10038"), "", (int)ColControl.LampType.LAMP_NORMAL, true, (int)ColControl.ButtonType.BUTTON_COMMAND);
			commandButton[1] = new ColControl(rm_.GetString("10039"), "", (int)ColControl.LampType.LAMP_NORMAL, true, (int)ColControl.ButtonType.BUTTON_COMMAND);

			//オーバーライド
			//false=通常画面 true=カスタマイズ画面
			return false;
		}

		#endregion
		
		#region " コメント表示 "
		/// <summary>
		/// ヘルプを表示する
		/// </summary>
		public override void dispManual()
		{
			string filepath = this.getFilePath(Constant.DEVICE_ATT);
			this.manualShow(filepath, Constant.MANUAL_OUTPUTMODE);
		}
		#endregion

		#region " 直接印加モードに"
		/// <summary>
		/// 直接印加モードに
		/// </summary>
		private void dispAny()
		{
			// Only records navigation in the session: the next display becomes the
			// separate-setting form, and the current one is marked as the output-mode screen. No
			// device command is sent.
			SessionContext session = app_.getSession();

			//次表示
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
			//現在表示
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
		}

		/// <summary>
		/// 出力モードのチェック
		/// </summary>
		private bool checkBack()
		{
			// Returns false only when readStatus fails, or when the user agreed and the clear
			// command failed; the callers ignore this result. The flag is read from _db.status
			// after readStatus succeeds, not from the out status value.
			ATTDatabase _db = (ATTDatabase)comStack_.db;

			bool ret = false;
			bool flg = false;
			UInt64 status;

			// プログレスバー表示
			comStack_.showProgress(2);

			// 出力解除信号判定
			if (comStack_.readStatus(true,1,out status))
			{
				byte[] statusData = _db.status;
			
				byte chkData = statusData[1];
				// Bit 0x40 of the second status byte decides whether to ask. For a byte of 0x4C,
				// 0x4C & 0x40 is 0x40, so the question is shown. For 0x3F the result is 0 and
				// nothing is asked.
				int analyzeData = 0x40;
			
				int status_2 = chkData & analyzeData;
				if(status_2 == analyzeData)
				{
					if(CommonCommand.QuestionMessage(rm_.GetString("10323"), "",  MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						log.write_log(title_, rm_.GetString("10323") + ", " + rm_.GetString("10079"));
						//出力解除を行う
						if(comStack_.clr_output_mode(1, out status))
						{
							flg = true;
							ret = true;
						}
					}
					else
					{
						comStack_.setProgressValue();
						log.write_log(title_, rm_.GetString("10323") + ", " + rm_.GetString("10080"));
						ret = true;
					}
				}
				else
				{
					comStack_.setProgressValue();
					ret = true;
				}
			}

			// プログレスバーを消す
			comStack_.closeProgress();

			// The release is logged only after the progress bar closes and only when
			// clr_output_mode succeeded.
			if(flg)
			{
				log.write_log(base.Title, rm_.GetString("10227"));
			}

			return ret;
		}

		private bool setAnyValue()
		{
			bool ret = false;
			UInt64 status;
			float rMode;
			// The text in label[3] is divided by 100, so "37.5" becomes 0.375; text that
			// double.Parse cannot read throws before the progress bar appears. Unlike setOutput,
			// this path has no confirmation prompt, and DataSet runs before the bar closes.
			double mode = double.Parse(base.label[3].Caption)/100;

			// プログレスバー表示
			comStack_.showProgress(2);
			

			// 出力変更を行う
			if (comStack_.set_output_mode(1, mode, out status))
			{
				// 出力値を取得
				if(comStack_.readOutput(1, out status, out rMode))
				{
					ot_ = rMode;
					DataSet();
					ret = true;
				}
			}
			// プログレスバーを消す
			comStack_.closeProgress();

			// データをセット
			if (ret)
			{
				writeLog();
			}

			//戻り値
			return ret;
		}

		private void writeLog()
		{
			log.write_log(base.Title, rm_.GetString("10008") + " " + base.label[1].Caption + " " + rm_.GetString("10201"));
		}
		#endregion
		
		
		#region 未使用イベント
		/// <summary>
		/// Homeボタンイベント
		/// </summary>
		/// <param name="index">ボタン押下ブロック件数</param>
		/// <returns>フォーム移動フラグ(0=移動なし or  1=次へ or 2=前へ)</returns>
		public override int btnHome_Click(int index)
		{
			int ret = 0;

			switch(index)
			{ 
				case 0:		// HOME
					break;
				case 9:		// 機器制御に戻る
					// Only slot 9 acts, offering to clear a flagged output mode. It still returns
					// 0, so no screen change is signalled from here.
					checkBack();
					break;
			}
			return ret;
		}

		/// <summary>
		/// 機器設定ボタンイベント
		/// </summary>
		/// <param name="index">ボタンが押された数</param>
		/// <returns></returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// サマリボタンイベント
		/// </summary>
		/// <param name="index">ボタンが押された数</param>
		/// <returns></returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 表示切替ボタンイベント
		/// </summary>
		/// <param name="index">ボタンが押された数</param>
		/// <returns></returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}


		#endregion
	}
}
