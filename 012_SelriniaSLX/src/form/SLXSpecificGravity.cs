/*
 * Screen that shows a liquid specific gravity value read from the device, lets it be edited and
 * writes it back, asking first whenever an edited value would be left behind. designDisplay must
 * run first: it caches the communication and database objects from comStack_ and builds one page
 * of five labels, one text box and three command buttons. collectdata reads from the device only
 * when the database's gravity read flag is not set, then copies db_.gravity into the text box and
 * logs it. Command button 0 returns to the function menu, 1 re-reads and 2 writes. Leaving and the
 * navigation buttons pass through preCheck, which prompts only when the entry differs from the
 * stored value.
 */
using System;
using System.Collections;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;
namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLX比重
	/// </summary>
	public class SLXSpecificGravity : SLXForm
	{	//リソースファイル名
		/// <summary>
		/// Resource manager from the application attributes; it supplies the captions, the
		/// confirmation texts and the OK and cancel words appended to log lines.
		/// </summary>
		private ResourceManager	rm_;
		
		//ログオブジェクト
		private LogOut log_ = null;

		/// <summary>
		/// Database and communication objects are cast from comStack_ in designDisplay and stay
		/// null until then, so collectdata, readStatus, writeStatus, setData and checkChange rely
		/// on designDisplay having run.
		/// </summary>
		private SLXDatabase db_  = null;
		private SLXCommunication com_  = null;

		/// <summary>
		/// Session taken from app_ at construction.
		/// </summary>
		private SessionContext session_;
	
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SLXSpecificGravity()
		{
			// リソースファイルの読み込み
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			//セッション情報取得
			session_ = app_.getSession();
			log_ = LogOut.GetInstance();
		}

		/// <summary>
		/// 画面表示文字データ作成メソッド
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			com_ = (SLXCommunication)this.comStack_;
			db_  = (SLXDatabase	)this.comStack_.db;

			//この画面のタイトル設定。タイトルを表示しない場合は見える位置に設定しない
			title_ = rm_.GetString("10397");

			//複数画面を持つ場合 indexを正しく使用すれば必要な情報のみ表示できる
			SLXForm.ScreenControl a0001Display = GetInstance();
			//1画面分の大きさを持つスクリーンコントロールにすべてのコントロールを生成する

			ArrayList arrList = new ArrayList();
			float setButtonPosY = 0F;
			// With the English OS language, labels 1 to 4 are placed at 7.75; any other language
			// leaves them at 0, and label 0 always uses 0.
			if ( Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()) )
			{
				setButtonPosY = 7.75F;
			}
			a0001Display.LabelList[0] = new SLXForm.ColControl(
				true,
				true,
				0 ,
				rm_.GetString("10410"),
				0,
				null,
				false ,
				"0" ,
				"",
				"",
				"" ,
				"" ,
				0.0F );
			//比重値ラベル
			a0001Display.LabelList[1] = new SLXForm.ColControl(
				true ,
				true ,
				0 ,
				rm_.GetString("10411") ,
				0 ,
				null,
				false ,
				"0" ,
				"" ,
				"" ,
				"" ,
				"" ,
				setButtonPosY
				);
			a0001Display.LabelList[2] = new SLXForm.ColControl(
				true ,
				true ,
				0 ,
				rm_.GetString("10412") ,
				0 ,
				null,
				false ,
				"0" ,
				"" ,
				"" ,
				"" ,
				"",
				setButtonPosY
				);
			//比重値キーテキスト
			a0001Display.LabelList[3] = new SLXForm.ColControl(
				true ,
				true ,
				0 ,
				rm_.GetString("10413") ,
				0 ,
				null,
				false ,
				"0" ,
				"" ,
				"" ,
				"" ,
				"",
				setButtonPosY
				);
			//比重値テキスト
			a0001Display.LabelList[4] = new SLXForm.ColControl(
				true ,
				true ,
				0 ,
				rm_.GetString("10414") ,
				0 ,
				null,
				false ,
				"0" ,
				"" ,
				"" ,
				"" ,
				"",
				setButtonPosY
				);

			// The single text box holds the gravity value: setData fills it, writeLog logs it, and
			// checkChange and writeStatus parse it back.
			a0001Display.TextBoxList[0] = new SLXForm.ColControl(
				true ,
				true ,
				0 ,
				"" ,
				0,
				null,
				true ,
				"1" ,
				rm_.GetString("10415") ,
				"0.0400" ,
				"2.0000",
				"",
				0.0F
				);

			// Three command button slots; btnCommand_Click acts on indices 0 to 2.
			a0001Display.CmdButtonList[0] = new SLXForm.ColControl(
				true ,
				true ,
				1 ,
				rm_.GetString("10038")	,
				0 ,
				null,
				false ,
				"",
				"" ,
				"" ,
				"" ,
				"",
				0.0F
				);
			a0001Display.CmdButtonList[1] = new SLXForm.ColControl(
				true ,
				true ,
				1 ,
				rm_.GetString("10039")	,
				0 ,
				null,
				false, 
				"",
				"" ,
				"" ,
				"" ,
				"",
				0.0F
				);
			a0001Display.CmdButtonList[2] = new SLXForm.ColControl(
				true ,
				true ,
				1 ,
				rm_.GetString("10040")	,
				0 ,
				null,
				false,
				"",
				"" ,
				"" ,
				"" ,
				"",
				0.0F
				);

			// Only one page is built, so page is set to 0 and that page becomes the current screen
			// control.
			arrList.Add(a0001Display);

			//生成した表示画面をフォームに設定する
			alScreenObject = arrList;
			page = 0;
			screenControl = (SLXForm.ScreenControl)alScreenObject[page];

			return true;
		}

		/// <summary>
		/// データ収集する
		/// </summary>
		/// <returns>true:成功　false:失敗</returns>
		public override bool collectdata()
		{
			bool bRet = true;
			// A gravity value already read leaves the device untouched; a failed read returns
			// false and skips filling the text box and logging.
			if ( !db_.gravity_readflg )
			{
				if ( !this.readStatus() )
				{
					bRet = false;
				}
			}
			if ( bRet )
			{
				setData();
				writeLog();
			}
			return bRet;
		}
		
		/// <summary>
		/// getDataからfalseが帰ってきたら実行する
		/// </summary>
		/// <returns>ModeLess rtn</returns>
		public override bool show()
		{
			return true;	
		}

		/// <summary>
		/// ボタン処理
		/// </summary>
		/// <param name="index">	ボタンのインデックス名</param>
		/// <returns>lbControl処理</returns>
		public override int btnMenu_Click(Int32 index)
		{
			Int32 rtn = 0;
			
			return rtn;
		}

		/// <summary>
		/// 下部ボタンを指定した場合
		/// </summary>
		/// <param name="index">ボタンのインデックス名</param>
		/// <returns>lbControl処理</returns>
		public override int btnCommand_Click(Int32 index)
		{
			Int32 rtn = 0;
			bool bRet = false;
			switch(index)
			{

				case 0:

					// Leaves only when the value is unchanged or the user confirms; returning 1
					// ends the lower button processing, and every other path returns 0.
					if(preCheck(0) == 0)
					{
						prevMenu();
						//下部ボタン押下処理終了
						rtn = 1;
					}
					break;

				case 1:
					// Re-reading overwrites the edited entry through setData, so an edited value
					// is confirmed first with message 1.
					if(preCheck(1) == 0)
					{
						bRet = this.readStatus();
						if (bRet)
						{
							setData();
							writeLog();
						}
					}
					break;

				case 2:
					// Writing always asks, whether or not the value changed; on success the text
					// box is logged but not re-read from the device.
					if( CheckMsg(rm_.GetString("10205")) == 0)
					{
						bRet = this.writeStatus();
						if (bRet)
						{
							writeLog();
						}
					}
					break;

			}
			return rtn;
		}

		/// <summary>
		/// テキストボックス初期化したかどうか
		/// </summary>
		/// <param name="index">		index番目のテキストボックスを指定</param>
		/// <returns>lbControl処理</returns>
		public override int selectChange(int index)
		{
			Int32 rtn = 0;
			switch(index)
			{
				default :
					break;
			}
			return rtn;
		}

		/// <summary>
		/// 操作ガイドの表示を行う
		/// 万一試験体の取説がない場合は何も表示しない
		/// </summary>
		public override void dispManual()
		{
			string filePath = getFilePath(Constant.DEVICE_SLX);
			this.manualShow(filePath,SLXConstant.MANUAL_GRAVITY);
		}

		/// <summary>
		/// cmdButtonをクリックした場合に入力パッドの情報を関連づけて設定する。
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		public override void setInputPadInfo(int index)
		{
			//今回は入数パッドを使用する画面なしなので何もしない
		}

		/// <summary>
		/// ボタン処理
		/// </summary>
		/// <param name="index">ボタンのインデックス名</param>
		/// <returns>lbControl処理</returns>
		public override int btnHome_Click(int index)
		{
			// Each navigation button returns 0 to proceed, or 1 when the user cancels leaving an
			// edited value.
			return preCheck(0);
		}
		/// <summary>
		/// ボタン処理
		/// </summary>
		/// <param name="index">ボタンのインデックス名</param>
		/// <returns>lbControl処理</returns>
		public override int btnSummary_Click(int index)
		{
			return preCheck(0);
		}
		/// <summary>
		/// ボタン処理
		/// </summary>
		/// <param name="index">ボタンのインデックス名</param>
		/// <returns>lbControl処理</returns>
		public override int btnSetting_Click(int index)
		{
			return preCheck(0);
		}
		/// <summary>
		/// ボタン処理
		/// </summary>
		/// <param name="index">ボタンのインデックス名</param>
		/// <returns>lbControl処理</returns>
		public override int btnView_Click(int index)
		{
			return preCheck(0);
		}

		public override int checkBack()
		{
			return 0;
		}

		#region private method
		/// <summary>
		/// 表示部品初期化
		/// </summary>
		/// <returns>表示部品情報</returns>
		private ScreenControl GetInstance()
		{
			SLXForm.ScreenControl wkScreenControl = new ScreenControl();
			// The array sizes must match the indices set in designDisplay: labels 0 to 4, text box
			// 0 and buttons 0 to 2.
			wkScreenControl.LabelList     = new SLXForm.ColControl[5];		//	5件分のラベル表示生成
			wkScreenControl.TextBoxList   = new SLXForm.ColControl[1];		//	1行1列分のテキストボックス(丸数値)表示生成
			wkScreenControl.CmdButtonList = new SLXForm.ColControl[3];		//	3行1列分のコマンドボタン表示生成
			return wkScreenControl;
		}

		/// <summary>
		/// SLX比重から比重値と液体判別を取得する
		/// </summary>
		/// <returns></returns>
		private bool readStatus()
		{
			bool bret = false;
			comStack_.showProgress(1);
			ulong seqNo = 0;
			// Callers run setData only on a true return, and it takes the value from db_.gravity,
			// so a failed read leaves the text box as it was.
			if (com_.read_gravity(false, 1, out seqNo))
			{
				bret = true;
			}
			comStack_.closeProgress();
			return bret;
		}

		/// <summary>
		/// SLX比重へ比重値を書き込む
		/// </summary>
		/// <returns></returns>
		private bool writeStatus()
		{
			bool bret = false;
			double gravity;
			// Text that is not a number ends the write here, before the progress display is
			// opened.
			if (!double.TryParse(screenControl_.TextBoxList[0].Value, out gravity))
			{
				return bret;
			}
			comStack_.showProgress(1);
			ulong seqNo = 0;
			if (com_.write_gravity(1, gravity, out seqNo))
			{
				bret = true;
			}
			comStack_.closeProgress();
			return bret;
		}

		/// <summary>
		/// ログへ比重値の書き込み
		/// </summary>
		private void writeLog()
		{
			// The log line is label 0's text, a space, then the text box value.
			StringBuilder sb = new StringBuilder();
			sb.Append(screenControl_.LabelList[0].Value).Append(" ");
			sb.Append(screenControl_.TextBoxList[0].Value);
			log_.write_log(base.Title, sb.ToString());
		}

		/// <summary>
		/// 前画面へ戻る
		/// </summary>
		private void prevMenu()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
		}

		/// <summary>
		/// 画面表示データを比重に設定する。
		/// </summary>
		private void setData()
		{
			// FLP2SFNString gives the text form used both for display here and for the comparison
			// in checkChange.
			screenControl_.TextBoxList[0].Value	= db_.gravity.FLP2SFNString();
		}

		/// <summary>
		/// 比重を取得する。
		/// </summary>
		/// <param name="gravity">比重</param>
		void getData(out double gravity)
		{
			gravity = double.Parse(screenControl_.TextBoxList[0].Value);
		}

		/// <summary>
		/// 変更したかチェック
		/// </summary>
		/// <returns>true:変更あり false:変更なし</returns>
		bool checkChange()
		{
			bool bret = false;

			double gravity;
			getData(out gravity);

			FLP flp = new FLP();

			// Both sides become text before comparing, the stored value through FLP2SFNString and
			// the parsed entry through a new FLP's Convert2SFNString; any difference in that text
			// counts as a change.
			if ( !db_.gravity.FLP2SFNString().Equals(flp.Convert2SFNString(gravity)) )
			{
				bret = true;
			}

			return bret;
		}

		/// <summary>
		/// 更新前チェック
		/// </summary>
		/// <returns>0:更新 1:取消</returns>
		private int preCheck(int msgNo)
		{
			int ret = 0;

			bool bChange = true;
			bChange = checkChange();
			// When nothing changed there is no prompt, and ret stays 0, meaning proceed.
			if (bChange)
			{
				ret = CheckMsg(msgNo);
			}

			return ret;
		}

		/// <summary>
		/// メッセージ確認
		/// </summary>
		/// <param name="msg">表示させるメッセージ</param>
		/// <returns>0:更新OK 1:更新しない</returns>
		private int CheckMsg(string msg)
		{
			int	 ret;

			// The default button is the second one, so Enter means No; the question text is logged
			// with OK for a return of 0, or with cancel for 1.
			if (CommonCommand.QuestionMessage(msg,
				"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(title_, msg +  ", " + rm_.GetString("10079"));		// OK
				ret = 0					;
			}
			else
			{
				log_.write_log(title_,msg + ", " + rm_.GetString("10080"));		// Cancel
				ret = 1					;
			}

			return ret;
		}

		/// <summary>
		/// メッセージ確認
		/// </summary>
		/// <param name="msgNo">表示させるメッセージの番号</param>
		/// 0:値が変更しています。終了してもよろしいですか。
		/// 1:現在の比重値で液体比重値設定を更新してもよろしいですか。
		/// <returns>0:OK 1:NG</returns>
		private int CheckMsg(int msgNo)
		{
			string ms = "";
			switch (msgNo)
			{
				// Maps msgNo to a resource key and hands the text to the string overload, which
				// shows and logs it.
				case 0:
					ms = rm_.GetString("10165");
					break;
				case 1:
					ms = rm_.GetString("10341");
					break;
			}
			return CheckMsg(ms);
		}
		#endregion private method

	}
}
