/*
 * Shows the device's error history as eight numbered rows and lets the user re-read or clear it.
 * designDisplay lays out labels 0 to 7 holding the row numbers and labels 8 to 15 holding the
 * values, and sets com_ and db_, so it must run before anything else. collectdata and the
 * information-request button call readCommand, which reads the history, copies each entry from the
 * database into the value labels and logs them. The menu handler clears the history on the device
 * after confirmation and then reads it back. Nothing on the screen is editable, so leaving it
 * never asks for confirmation.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Collections;
using Selrinia.Comm.SFCabst;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// Summary description for MAGNEWErrorHistory.
	/// </summary>
	public class MAGNEWErrorHistory : MAGNEWPnlErrorHistoryForm
	{
		/// <summary>
		/// This is both the number of history rows and the offset from a row's number label to its
		/// value label.
		/// </summary>
		private static readonly int VALUE_COUNT = 8;

        /// <summary>
        /// This font size applies only to the sixteen history labels; the buttons pass 0.0f.
        /// </summary>
        private static readonly float FONT_SIZE = 7.75f;

        ResourceManager rm_;
		MAGNEWForm.ScreenControl sc_;
		LogOut log_ = LogOut.GetInstance();
		MAGNEWCommunication com_;
        private MAGNEWDatabase db_;

		//////////////////////////////////////////////////////////////
		//コンストラクタ
		public MAGNEWErrorHistory() : base()
		{
            // Titles, labels and messages are all looked up through this resource manager from the
            // application attribute.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			sc_ = GetInstance();
		}
		
		
		////////////////////////////////////////////////////////////
		//抽象メソッド
		//画面レイアウトの表示
		public override bool designDisplay() 
		{	
			//通信モジュール初期化
			com_ = (MAGNEWCommunication)comStack_;
			// These fields stay null until designDisplay runs, so reads and the clear depend on it
			// having run first.
			db_ = (MAGNEWDatabase)comStack_.db;
			
			//画面名を表示します。
			title_ = rm_.GetString("30018");
		
			//エラー履歴情報
			ArrayList temporaryObject = new ArrayList();

			//エラー履歴情報
			//エラー履歴情報
			sc_.ButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("30116"), 0, null, false, "0", "", "", "", "", 0.0f);

			//エラー履歴情報
			sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, 0,  "1", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[1] = new MAGNEWForm.ColControl(true, true, 0,  "2", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[2] = new MAGNEWForm.ColControl(true, true, 0,  "3", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[3] = new MAGNEWForm.ColControl(true, true, 0,  "4", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[4] = new MAGNEWForm.ColControl(true, true, 0,  "5", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[5] = new MAGNEWForm.ColControl(true, true, 0,  "6", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[6] = new MAGNEWForm.ColControl(true, true, 0,  "7", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[7] = new MAGNEWForm.ColControl(true, true, 0,  "8", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			// Labels 8 to 15 start empty and are filled by setData; label 8+n shows entry n beside
			// number label n.
			sc_.LabelList[8] = new MAGNEWForm.ColControl(true, true, 0,   "", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[9] = new MAGNEWForm.ColControl(true, true, 0,   "", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[10] = new MAGNEWForm.ColControl(true, true, 0,  "", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[11] = new MAGNEWForm.ColControl(true, true, 0,  "", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[12] = new MAGNEWForm.ColControl(true, true, 0,  "", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[13] = new MAGNEWForm.ColControl(true, true, 0,  "", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[14] = new MAGNEWForm.ColControl(true, true, 0,  "", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			sc_.LabelList[15] = new MAGNEWForm.ColControl(true, true, 0,  "", 0, null, false, "0", "", "", "", "", FONT_SIZE);
			// Command buttons 0 and 1 match btnCommand_Click: previous screen and information
			// request.
			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0.0f);
			sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0.0f);

			temporaryObject.Add(sc_);
			//コンボボックスの選択項目をDBから設定
			alScreenObject	= temporaryObject;
			page			= 0;
			screenControl	= (MAGNEWForm.ScreenControl)alScreenObject[page];
			
			return false;
		}
		//説明書表示
		public override void dispManual() 
		{
			//マニュアルファイルを取得
			string filePath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			//マニュアル表示
			manualShow(filePath, MAGNEWConstant.MANUAL_ERRORHISTORY);
		}



		//ＭＡＧＮＥＷからの設定データをデータベースに格納
		public override bool collectdata()
		{
			//情報要求
			return readCommand();
		}

		///////////////////////////////////////////////
		//イベントアダプター

		//画面表示の際のイベントアダプター
		public override bool show()
		{
			return false;
		}
		//対象機器への指令
		public override int btnCommand_Click(int index)
		{
			int selectScreen = 0;
			switch(index)
			{
				//前画面
				case 0:
					// The screen is returned to at once, because there are no edits to confirm.
					selectScreen = 2;
					break;
				//情報要求
				case 1:
					readCommand();
					break;
			}
			return selectScreen;
		}
		//メニューボタンの押された時のイベントアダプター
		public override int btnMenu_Click(int index)
		{
			switch(index)
			{
				//クリア
				case 0:
					// Menu index 0 runs the clear, and 0 is always returned.
					sendCommand();
					break;
			}
			return 0;
		}
		//入力値が変更された時のイベントアダプター
		public override int selectChange(int index)
		{
			return 0;
		}
		//Home-1
		public override int btnHome_Click(int index)
		{
			// The home-row buttons return 0 without any check, unlike the editable screens.
			return 0;
		}
		//Home-2
		public override int btnSummary_Click(int index)
		{
			return 0;
		}
		//Home-3
		public override int btnSetting_Click(int index)
		{
			return 0;
		}
		//Home-4
		public override int btnView_Click(int index)
		{
			return 0;
		}



		//////////////////////////////////////////////////////////
		//個別メソッド

		//コマンド送受信
		private bool readCommand()
		{
			bool ret = true;
			//プログレスバー表示
			comStack_.showProgress(1);

			ulong errorCode;
			if (!com_.read_error_history(true, 1, out errorCode))
			{
				// A failed read skips setData and writeLog, so the labels keep their earlier
				// values.
				ret = false;
			}

			//プログレスクローズ
			comStack_.closeProgress();
			//成功時
			if(ret == true)
			{
				//データをセット
				setData();
				//ログ記録
				writeLog();
			}
			return ret;
		}
		//送信
		private bool sendCommand()
		{
			bool ret = false;
			string msg = rm_.GetString("30130");

			if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(Title, msg+", "+rm_.GetString("10079"));
				//プログレスバー表示
				comStack_.showProgress(2);

				// Progress was set to 2 for the clear and the read-back that follows it.
				ulong errorCode;
				//送信コマンド
				if(com_.clr_error_history(1, out errorCode) == true)
				{
					//情報要求
					if(com_.read_error_history(true, 1, out errorCode) == true)
					{
						// The history is read back only after the clear succeeds, and ret is true
						// only when both calls succeed.
						ret = true;
					}
				}

				//プログレスクローズ
				comStack_.closeProgress();
				
				// On success only message 30131 is logged and the labels are refreshed. The entry
				// values are not logged here, unlike in readCommand.
				if (ret)
				{
					//ログ出力
					log_.write_log(Title, rm_.GetString("30131"));

					//再描画
					setData();
				}
			}
			else
			{
				log_.write_log(Title, msg+", "+rm_.GetString("10080"));
			}
			return ret;
		}
		//データベースに値を格納
		private void setData()
		{
			for(int cnt = 0; cnt < VALUE_COUNT; cnt++)
			{
				// For example, cnt 3 puts getErrorHistory(3) into LabelList[11], next to the
				// number label "4".
				sc_.LabelList[VALUE_COUNT+cnt].Value = db_.getErrorHistory(cnt);
			}
		}
		//ログ記録
		private void writeLog()
		{
			//文章
			string writeString = "";
			for (int cnt = 0; cnt < VALUE_COUNT; cnt++)
			{
				//ログ
				if (!"".Equals(writeString))
				{
					writeString += ", ";
				}
				// The result is "1 a, 2 b, … 8 h": a separator goes before every entry except the
				// first.
				writeString =  writeString + sc_.LabelList[cnt].Value+" "+sc_.LabelList[VALUE_COUNT+cnt].Value;
			}
			log_.write_log(Title, writeString);
		}
	}
}
