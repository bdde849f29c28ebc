/*
 * Runs a one-page screen with two drop-downs: the weak-range hysteresis and the current output
 * mode. Both are read from and written to the device through the communication stack and its
 * database. designDisplay builds the controls and must run first, because that is the only place
 * com_ and db_ are set. collectdata and the information-request button call readCommand, which
 * talks to the device, copies the database values into the drop-downs through setData and logs
 * them. The send button writes the selections back through sendData. Before leaving or re-reading,
 * preCheck asks for confirmation only when a drop-down differs from the stored value.
 */
using System.Windows.Forms;
using System.Resources;
using System.Collections;
using Selrinia.Comm.SFCabst;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// Summary description for MAGNEWDualRangeConf.
	/// </summary>
	public class MAGNEWDualRangeConf : MAGNEWPnlTwoColsForm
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
		public MAGNEWDualRangeConf():base()
		{
            // The resource manager comes from an application attribute, and the field is declared
            // with new so it hides the inherited one. Every title, label and message on this
            // screen is looked up through it.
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
			// Both fields are the same communication stack, cast to device-specific types. They
			// stay null until this method runs, so every other method depends on designDisplay
			// having been called first.
			db_ = (MAGNEWDatabase)comStack_.db;

			//画面名を表示します。
			title_ = rm_.GetString("30021");


			//アラーム
			ArrayList temporaryObject = new ArrayList();

			//アラーム
			sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30092"),0,null,false,"0","","","","",0.0f);
			// Each drop-down takes its item list from the database session. The position in that
			// list is the Listindex, which getComboCode turns into a device code and getComboIndex
			// turns back, both using the same key.
			string[] TmpHysteresisComboList = db_.getSessionComboList(MAGNEWConstant.APPLICATION_HYSTERESIS);
			sc_.PullDownList[0] = new MAGNEWForm.ColControl(true, true, 0, "", 0, TmpHysteresisComboList, false, "0", "", "", "", "", 0.0f);
			sc_.LabelList[1] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30093"), 0, null, false, "0", "", "", "", "", 0.0f);
			string[] TmpAlarmComboList = db_.getSessionComboList(MAGNEWConstant.APPLICATION_CURRENT_OUTPUT_MODE);
			sc_.PullDownList[1] = new MAGNEWForm.ColControl(true, true, 0, "", 0, TmpAlarmComboList, false, "0", "", "", "", "", 0.0f);

			// Command buttons 0, 1 and 2 match the cases in btnCommand_Click: previous screen,
			// information request and send.
			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0.0f);
			sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0.0f);
			sc_.CmdButtonList[2] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0.0f);

			temporaryObject.Add(sc_);


			//コンボボックスの選択項目をDBから設定
			alScreenObject = temporaryObject;
			// Only one page exists, so alScreenObject holds just sc_ and page stays 0.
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
			manualShow(filePath, MAGNEWConstant.MANUAL_DUAL_RANGE_CONF);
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
					// preCheck returns 0 when nothing changed or the user agreed to continue, so 2
					// is returned only then. A refusal leaves 0 and the screen stays.
					if(preCheck(0) == 0)
					{
						selectScreen = 2;
					}
					break;
				//情報要求
				case 1:
					if(preCheck(1) == 0)
					{
						// Passing true reads both items even if the database already marks them as
						// read.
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
			// The home-row buttons return the preCheck result directly: 0 when it is fine to go
			// on, 1 when the user declined.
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
				// A false entry means the item gets read, so this array requests both. collectdata
				// instead passes the database read flags, so items already flagged as read are
				// skipped.
				readFlgs = new bool[]{false, false};
			}
			//条件をつける場合
			else
			{
				readFlgs = new bool[]{db_.alarm_conf_readflg, db_.cur_output_mode_readflg};
			}

			// When the count is zero no communication happens but ret stays true, so the
			// drop-downs are still refreshed from the database below.
			progressCnt = comStack_.getProgressCount(readFlgs);
			if (progressCnt > 0)
			{
				//プログレスバー設定
				comStack_.showProgress(progressCnt);

				for (int i = 0; i < readFlgs.Length; i++)
				{
					ulong errorCode;
					switch (i)
					{
							//警報アルゴリズム(強弱レンジ設定)
						case 0:
							if (!readFlgs[i])
							{
								// The switch index must follow the readFlgs order: alarm
								// configuration at 0, output mode at 1.
								ret = com_.read_alarm_conf(true, 1, out errorCode);
							}
							break;
							//電流出力モード
						case 1:
							if (!readFlgs[i])
							{
								ret = com_.read_current_output_mode(1, out errorCode);
							}
							break;
					}
					// The loop stops at the first failed read. Later items are not read, and
					// setData and writeLog are skipped, so the screen keeps its previous values.
					if (!ret)
					{
						break;
					}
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
			return ret;
		}
		//送信
		private bool sendData()
		{
			bool ret = false;

			//申し送りしておく通信回数
			int progressCnt = 1;

			//Ctrl1を変更する場合は、Ctrl2の分が増えます。
			if(sc_.LabelList[0].Enabled)
			{
				// Two writes are made when the hysteresis row is active: the alarm configuration
				// and the output mode.
				progressCnt = 2;
			}
            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.log_.write_log(Title, rm_.GetString("10078")+", "+rm_.GetString("10079"));
				//プログレスバー表示
				comStack_.showProgress(progressCnt);

				// This starts true so that when the hysteresis row is disabled, the alarm write is
				// skipped and the output mode is still written.
				bool alarmWritten = true;
				ulong errorCode;
				//Ctrl1の選択があった場合だけ送信する
				if(sc_.LabelList[0].Enabled)
				{
					// 値
					byte[] data = (byte[])db_.alarm_conf.Clone();
					//ヒステリシス
					data[1] = db_.getComboCode(MAGNEWConstant.APPLICATION_HYSTERESIS, sc_.PullDownList[0].Listindex);
					// The alarm block is cloned from the database, so only byte 1 (the hysteresis
					// code) changes in the data sent, and the stored copy is left as it was read.
					alarmWritten = com_.write_alarm_conf(1, data, out errorCode);
				}

				if (alarmWritten)
				{
					//電流出力モード
					byte current_output_mode = db_.getComboCode(MAGNEWConstant.APPLICATION_CURRENT_OUTPUT_MODE, (byte)sc_.PullDownList[1].Listindex);
					// ret becomes true only when every write attempted here succeeded, and only
					// then are the values logged.
					if (com_.write_current_output_mode(1, current_output_mode, out errorCode) == true)
					{
						ret = true;
					}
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
			int tmpNowRangeIndex = db_.getRangeIndex();
			// Only range indexes 1 and 3 keep the hysteresis row. For index 2, for example, the
			// label and drop-down are disabled, and preCheck, sendData and writeLog then leave
			// hysteresis out. Nothing here enables them again.
			if(tmpNowRangeIndex == 1 || tmpNowRangeIndex == 3)
			{
				//弱レンジのヒステリシス割合
				sc_.PullDownList[0].Listindex = db_.getComboIndex(MAGNEWConstant.APPLICATION_HYSTERESIS, db_.getHysteresisCode());
			}
			else
			{
				sc_.LabelList[0].Enabled = false;
				sc_.PullDownList[0].Enabled = false;
			}

			// 出力モード
			sc_.PullDownList[1].Listindex = db_.getOutputModeIndex();
		}
		//ログ記録
		private void writeLog()
		{
			//文章
			string writeString = "";
			string kaigyo1 = "";
			// The log line reads "<hysteresis label> <item>, <mode label> <item>", or only the
			// mode part when the hysteresis row is disabled.
			if(sc_.PullDownList[0].Enabled)
			{
				//弱レンジのヒステリシス割合
				kaigyo1 = sc_.LabelList[0].Value+" "+sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex]+", ";
			}
			// 出力モード
			string kaigyo2 = sc_.LabelList[1].Value+" "+sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];

			writeString = kaigyo1;
			writeString += kaigyo2;

			log_.write_log(Title, writeString);
		}


		//////////////////////////////////////////////////////////
		//正誤入力のチェック
		private int preCheck(int msgNo)
		{
			//戻り値
			int retValue = 0;

			int index_value = 0;
			bool changed_values = true;

			// changed_values becomes false only when every compared drop-down matches its database
			// value. The hysteresis check is done only while that row is enabled.
			if (sc_.LabelList[0].Enabled)
			{
				//ヒステリシス
				index_value = db_.getComboIndex(MAGNEWConstant.APPLICATION_HYSTERESIS, db_.getHysteresisCode());
				if (index_value == sc_.PullDownList[0].Listindex)
				{
					//電流出力モード
					index_value = db_.getOutputModeIndex();
					if (index_value == sc_.PullDownList[1].Listindex)
					{
						changed_values = false;
					}
				}
			}
			else
			{
				//電流出力モード
				index_value = db_.getOutputModeIndex();
				if (index_value == sc_.PullDownList[1].Listindex)
				{
					changed_values = false;
				}
			}

			if (changed_values)
			{
				// A confirmation dialog is shown only when something differs; otherwise 0 is
				// returned without asking.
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
			// The default button is the second one. A yes is logged with suffix 10079 and returns
			// 0; a no is logged with 10080 and returns 1.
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
