/*
 * Runs a one-setting screen for the empty sensitivity value: a single drop-down whose items come
 * from the database session. designDisplay must run first because it sets com_ and db_.
 * collectdata and the information-request button read the value from the device with readCommand,
 * show it in the drop-down and log it. The send button writes the chosen code back with sendData
 * after a confirmation dialog. preCheck asks before leaving or re-reading only when the drop-down
 * differs from the value stored in the database.
 */
using System.Windows.Forms;
using System.Resources;
using System.Collections;
using Selrinia.Comm.SFCabst;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// Summary description for MAGNEWEmpty.
	/// </summary>
	public class MAGNEWEmpty : MAGNEWPnlTwoColsForm
	{
		//////////////////////////////////////////////////////////////
		//定数宣言
		new ResourceManager rm_;
		LogOut log_ = LogOut.GetInstance();
		private MAGNEWDatabase db_;
		MAGNEWForm.ScreenControl sc_;
		MAGNEWCommunication com_;



		//////////////////////////////////////////////////////////////
		//コンストラクタ
		public MAGNEWEmpty():base()
		{
            // The field is declared with new, so this resource manager from the application
            // attribute hides the inherited one.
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
			// These fields stay null until designDisplay runs, so every read, send and check
			// depends on it having run first.
			db_ = (MAGNEWDatabase)comStack_.db;

			//画面名を表示します。
			title_ = rm_.GetString("30267");


			//無感度
			ArrayList temporaryObject = new ArrayList();


			//無感度
			sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30268"),0,null,false,"0","","","","",0.0f);
			// The same APPLICATION_EMPTY key is used by getComboCode and getComboIndex, so a
			// Listindex here and the device code convert back and forth through this list.
			string[] TmpHysteresisComboList = db_.getSessionComboList(MAGNEWConstant.APPLICATION_EMPTY);
			sc_.PullDownList[0] = new MAGNEWForm.ColControl(true, true, 0, "", 0, TmpHysteresisComboList, false, "0", "", "", "", "", 0.0f);

			// Command buttons 0, 1 and 2 match the cases in btnCommand_Click: previous screen,
			// information request and send.
			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0.0f);
			sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0.0f);
			sc_.CmdButtonList[2] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0.0f);

			temporaryObject.Add(sc_);


			//コンボボックスの選択項目をDBから設定
			alScreenObject = temporaryObject;
			page = 0;
			screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];

			return false;
		}
		//説明書表示
		public override void dispManual()
		{
			//マニュアルファイルを取得
			string filePath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			//マニュアル表示
			manualShow(filePath, MAGNEWConstant.MANUAL_EMPTY);
		}



		//ＭＡＧＮＥＷからの設定データをデータベースに格納
		public override bool collectdata()
		{
			//情報要求(全項目)
			return readCommand(false);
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
					// 2 is returned only when preCheck gives 0, that is, when nothing changed or
					// the user agreed.
					if(preCheck(0) == 0)
					{
						selectScreen = 2;
					}
					break;
				//情報要求
				case 1:
					if(preCheck(1) == 0)
					{
						// Passing true reads the value even if the database flag says it was
						// already read.
						readCommand(true);
					}
					break;
				//指令送信
				case 2:
					sendData();
					break;
			}
			return selectScreen;
		}
		//メニューボタンの押された時のイベントアダプター
		public override int btnMenu_Click(int index)
		{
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
			// Each home-row button returns preCheck directly: 1 when the user declines leaving
			// with unsaved changes.
			return preCheck(0);
		}
		//Home-2
		public override int btnSummary_Click(int index)
		{
			return preCheck(0);
		}
		//Home-3
		public override int btnSetting_Click(int index)
		{
			return preCheck(0);
		}
		//Home-4
		public override int btnView_Click(int index)
		{
			return preCheck(0);
		}
		//入力フォーム設定
		public override void setInputPadInfo(int index)
		{
			//何もしない。
		}



		//////////////////////////////////////////////////////////
		//個別メソッド

		//コマンド送受信
		private bool readCommand(bool readFlag)
		{
			//プログレスカウント
			bool ret = true;
			int progressCnt = 0;
			bool[] readFlgs = null;

			//無条件に取る場合
			if(readFlag)
			{
				// A false entry means the item is read. collectdata passes the database flag
				// instead, so an item already flagged as read is skipped.
				readFlgs = new bool[]{false};
			}
			//条件をつける場合
			else
			{
				readFlgs = new bool[]{db_.sensitivity_readflg};
			}

			progressCnt = comStack_.getProgressCount(readFlgs);
			if (progressCnt > 0)
			{
				//プログレスバー設定
				comStack_.showProgress(progressCnt);

				ulong errorCode;
				// Once the count is positive, the single read runs without looking at readFlgs
				// again, since the array has only one entry.
				if (!com_.read_empty_sensitivity(true, 1, out errorCode))
				{
					// A failed read skips setData and writeLog, so the drop-down keeps its old
					// selection.
					ret = false;
				}
				//クローズ
				comStack_.closeProgress();
			}
			//成功時
			if (ret)
			{
				//データをセット
				setData();
				//ログ記録
				writeLog();
			}
			// When no read was needed, ret is still true and the drop-down is refreshed from the
			// database.
			return ret;
		}
		//送信
		private bool sendData()
		{
			// ret starts true and is cleared only when the write fails.
			bool ret = true;

			//申し送りしておく通信回数
			int progressCnt = 1;

			if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.log_.write_log(Title, rm_.GetString("10078")+", "+rm_.GetString("10079"));
				//プログレスバー表示
				comStack_.showProgress(progressCnt);



				//無感度
				byte data = db_.getComboCode(MAGNEWConstant.APPLICATION_EMPTY, sc_.PullDownList[0].Listindex);
				ulong errorCode;
				// The code sent is the device code for the selected index, looked up through
				// getComboCode.
				if (!com_.write_empty_sensitivity(1, data, out errorCode))
				{
					ret = false;
				}

				//プログレスクローズ
				comStack_.closeProgress();

				if (ret)
				{
					writeLog();
				}
			}
			else
			{
				this.log_.write_log(Title, rm_.GetString("10078")+", "+rm_.GetString("10080"));
			}
			return ret;
		}
		//データベースに値を格納
		private void setData()
		{
			//無感度
			sc_.PullDownList[0].Listindex = db_.getComboIndex(MAGNEWConstant.APPLICATION_EMPTY, db_.getSensitivityCode());
		}
		//ログ記録
		private void writeLog()
		{
			//文章
			string writeString = "";
			// The log entry reads "<label> <selected item>".
			writeString = sc_.LabelList[0].Value+" "+sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
			log_.write_log(Title, writeString);
		}
		//////////////////////////////////////////////////////////
		//正誤入力のチェック
		private int preCheck(int msgNo)
		{
			//戻り値
			int retValue = 0;

			bool chenged_values = true;

			//無感度
			int index_value = db_.getComboIndex(MAGNEWConstant.APPLICATION_EMPTY, db_.getSensitivityCode());
			// A match means no change, so no dialog is shown and 0 is returned.
			if (index_value == sc_.PullDownList[0].Listindex)
			{
				chenged_values = false;
			}

			if (chenged_values)
			{
				retValue = CheckMsg(msgNo);
			}

			return retValue;
		}
		//確認メッセージの表示
		private int CheckMsg(int msgNo)
		{
			int retValue = 0;
			string msg = "";

			switch (msgNo)
			{
					//送信確認メッセージ
				case 0:
					msg = rm_.GetString("10165");
					break;
					//取得確認メッセージ
				case 1:
					msg = rm_.GetString("10341");
					break;
			}
			// The default button is the second one. A no returns 1 and is logged with suffix
			// 10080; a yes returns 0 and is logged with 10079.
			if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
                log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
			}
			else
			{
				retValue = 1;
				log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
			}

			return retValue;
		}
	}
}
