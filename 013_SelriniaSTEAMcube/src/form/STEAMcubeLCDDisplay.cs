/*
 * Shows and edits the two LCD display settings, a main function and a sub function, each picked
 * from a pull-down filled from session combo lists. designDisplay must run first: it binds the
 * database and communication objects that every other method uses, builds the single page of
 * labels, pull-downs and four command buttons, and makes that page current. readCommand either
 * reuses values already held in the database or reads them from the device, then setData copies
 * them into the pull-downs and writeLog records them. Sending checks both selections, asks for
 * confirmation and writes their two codes. preCheck asks before leaving or rereading while the
 * pull-downs differ from the database.
 */
using System;
using System.Collections;
using System.Windows.Forms;


using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;


namespace Selrinia.STEAMcube.form
{
	/******************************************************************************/
	/// <summary>
	/// STEAMcubeの 表示制御値設計(LCD)画面のクラス
	/// </summary>
	/******************************************************************************/
	public class STEAMcubeLCDDisplay : STEAMcubeTwoColumnsForm
	{
		// レスリリースハンドル
		private System.Resources.ResourceManager rm_ = null;
		//---ログ出力
		private LogOut log_ = null;
		//画面情報
		private STEAMcubeForm.ScreenControl sc_;
		// DBアクセスクラス
		STEAMcubeDatabase  db_  = null;
		// 通信スタック
		STEAMcubeCommunication com_ = null;

		/*************************************************************************/
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/*************************************************************************/
		public STEAMcubeLCDDisplay()
		{
			// レスリリースハンドルを取得
			rm_ = (System.Resources.ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG );
			// The logger is fetched once here and shared by writeLog, sendData and CheckMsg.
			log_ = LogOut.GetInstance();
			// 画面情報取得
			sc_ = GetInstance();
		}

		/*************************************************************************/
		/// <summary>
		/// 表示後画面表示可否チェック関数
		/// </summary>
		/// <returns>Bool値：false</returns>
		/*************************************************************************/
		public override bool show()
		{
			// 表示データ無しのため、処理なし
			return false;
		}

		/*************************************************************************/
		/// <summary>
		/// 画面項目作成関数
		/// </summary>
		/// <returns>false(固定)</returns>
		/*************************************************************************/
		public override bool designDisplay()
		{
			// DataBaseクラスのオブジェクト取得
			db_ = (STEAMcubeDatabase)comStack_.db;
			// 通信クラスのオブジェクト取得
			com_ = (STEAMcubeCommunication)comStack_;

			// 画面タグ設定
			title_ = rm_.GetString( "10403" );

			// 画面情報取得
			GetInstance();

			// 画面用リスト取得
			ArrayList al = new ArrayList();
			
			// メイン機能
			sc_.LabelList[0] = new STEAMcubeForm.ColControl(true, true,
				0, rm_.GetString( "10467" ), 0, (string[])null, false, "0",
				"", "", "", "", (float)0.0);
			
			// メイン機能リスト
			string[] cell = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_DISP_MAIN);

			// The main pull-down has no caption and takes its entries from the session combo list.
			// Its Listindex is later turned into a device code by getComboCode in getDispLcdInfo.
			sc_.PullDownList[0] = new STEAMcubeForm.ColControl(true, true,
				0, "",  0, cell, false, "0", "", "", "", "", (float)0.0);

			// サブ機能
			sc_.LabelList[1] = new STEAMcubeForm.ColControl(true, true,
				0, rm_.GetString( "10468" ), 0, (string[])null, false, "0",
				"", "", "", "", (float)0.0);
			
			// サブ機能リスト
			string[] cell1 = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_DISP_SUB);

			// The sub pull-down mirrors the main one with the sub-function list. Throughout this
			// class index 0 is the main pull-down and index 1 the sub one.
			sc_.PullDownList[1] = new STEAMcubeForm.ColControl(true, true,
				0, "",  0, cell1, false, "0", "", "", "", "", (float)0.0);

			// Button positions are the indexes btnCommand_Click switches on: 0 returns, 1 rereads,
			// 2 sends and 3 performs the power-on reset.
			sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl(true, true,
				1, rm_.GetString( "10038" ), 0, (string[])null, 
				false, "0", "", "", "", "", (float)0.0);

			sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl(true, true,
				1, rm_.GetString( "10039" ),  0, (string[])null,
				false, "0", "", "", "", "", (float)0.0);

			sc_.CmdButtonList[2] = new STEAMcubeForm.ColControl(true, true,
				1, rm_.GetString( "10040" ),  0, (string[])null,
				false, "0", "", "", "", "", (float)0.0);

			sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl(true, true,
				1, rm_.GetString( "10041" ), 0, (string[])null, 
				false, "0", "", "", "", "", (float)0.0);

			// 画面項目情報登録
			al.Add(sc_);
			// The screen has a single page, so the list holds only sc_, and page 0 selects it as
			// the active screenControl.
			alScreenObject = al;
			// ページ設定
			page = 0;
			screenControl = (STEAMcubeForm.ScreenControl)alScreenObject[page];

			return false;
		}

		/*************************************************************************/
		/// <summary>
		/// 画面情報読込関数
		/// </summary>
		/// <returns>True：正常、False：異常</returns>
		/*************************************************************************/
		public override bool collectdata()
		{
			// The database read flag chooses the source. When the LCD values were already read,
			// readCommand skips communication and only redisplays and logs the stored values;
			// otherwise it reads them from the device. db_ is assigned in designDisplay, so that
			// method must have run before this one.
			return readCommand(db_.disp_lcd_reading);
		}

		/*************************************************************************/
		/// <summary>
		/// メニューボタンイベント処理メソッド
		/// </summary>
		/// <param name="index">項目番号</param>
		/// <returns>0固定</returns>
		/*************************************************************************/
		public override int btnMenu_Click( int index)
		{
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// コマンドボタンイベント処理メソッド
		/// </summary>
		/// <param name="index">項目番号</param>
		/// <returns>0：通常 2：画面遷移</returns>
		/*************************************************************************/
		public override int btnCommand_Click( int index)
		{
			// Stays 0 unless the return button passes its check; 2 tells the caller to change
			// screens.
			int returnCode = 0;
			switch (index)
			{
					// 戻る
				case 0:
					// 前回値呼出チェック
					if (preCheck(0) == 0)
					{
						// Leaving is allowed only when preCheck gives 0, meaning the pull-downs
						// match the database or the user agreed to discard the change.
						returnCode = 2;
					}
					break;
					// 再読込
				case 1:
					// 前回値呼出チェック
					if (preCheck(1) == 0)
					{
						// Passing false forces a read from the device even when values are already
						// stored. On success the pull-downs are overwritten with the result.
						readCommand(false);
					}
					break;
					// 送信
				case 2:
					// Nothing is sent when either pull-down has no selection; checkSendData shows
					// the message itself.
					if (checkSendData())
					{
						sendData();
					}
					break;
					// パワーオンリセット
				case 3:
					// The power-on reset runs without the change check the other buttons use, and
					// returnCode stays 0 so the screen remains.
					nonVol();
					break;
			}
			return returnCode;
		}

		/*************************************************************************/
		/// <summary>
		/// 入力項目イベント処理メソッド
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>0固定</returns>
		/*************************************************************************/
		public override int selectChange( int index )
		{
			// Changing a pull-down triggers nothing here; the selection is only compared or sent
			// when a button is pressed.
			return 0;
		}
		
		/*************************************************************************/
		/// <summary>
		/// マニュアル表示メソッド
		/// </summary>
		/*************************************************************************/
		public override void dispManual()
		{
			// The manual is located from the device's file path and the display manual constant,
			// both handled by inherited helpers.
			string path = getFilePath(Selrinia.Comm.SFCabst.Constant.DEVICE_STEAMcube);

			//ファイルパス + マニュアルページ　+ pdf ファイル名をパラメータに入れて呼び出し元へ返す
			manualShow(path, STEAMcubeConstant.MANUAL_DISPLAY);
		}
		/*************************************************************************/
		/// <summary>
		/// Homeボタン押下処理
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>0：動作を行う 1：動作を行わない</returns>
		/*************************************************************************/
		public override int btnHome_Click(int index)
		{
			//前回値呼出の場合
			if(preCheck(0) != 0)
			{
				// A nonzero preCheck means the user declined to discard the unsent selection, so 1
				// blocks the navigation. The Summary, Setting and View buttons below follow the
				// same rule.
				return 1;
			}
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// Summaryボタン押下処理
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>0：動作を行う 1：動作を行わない</returns>
		/*************************************************************************/
		public override int btnSummary_Click(int index)
		{
			//前回値呼出の場合
			if(preCheck(0) != 0)
			{
				return 1;
			}
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// Settingボタン押下処理
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>0：動作を行う 1：動作を行わない</returns>
		/*************************************************************************/
		public override int btnSetting_Click(int index)
		{
			//前回値呼出の場合
			if(preCheck(0) != 0)
			{
				return 1;
			}
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// Viewボタン押下処理
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>0：動作を行う 1：動作を行わない</returns>
		/*************************************************************************/
		public override int btnView_Click(int index)
		{
			//前回値呼出の場合
			if(preCheck(0) != 0)
			{
				return 1;
			}
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// コンボボックス設定
		/// </summary>
		/// <param name="index">入力項目番号</param>
		/// <returns>なし</returns>
		/*************************************************************************/
		public override void setInputPadInfo(int index)
		{
		}

		/*************************************************************************/
		/// <summary>
		/// 画面情報読込
		/// </summary>
		/// <param name="readFlag">読込フラグ(True:ﾒﾓﾘから読込/False:通信にて読込)</param>
		/// <returns>True：正常、False：異常</returns>
		/*************************************************************************/
		private bool readCommand(bool readFlag)
		{
			// Starts true, so a read from memory, which performs no communication, counts as
			// success.
			bool rc = true;

			// 読込フラグ=通信にて読込の場合
			if(!readFlag)
			{
				// One progress step matches the single read call, and the dialog is closed
				// whatever the read returns.
				comStack_.showProgress(1);
				//読込
				ulong errAddr = 0;
				// setData then takes the values to display from getDispLcdMain and getDispLcdSub
				// of the database.
				rc = com_.read_lcd_value(true, 1,out errAddr);
				comStack_.closeProgress();
			}

			// 通信処理結果が正常の場合
			if(rc)
			{
				// 画面情報再表示
				setData();
				// ログ出力処理
				writeLog();
			}
			// On failure the pull-downs keep their previous selections and nothing is logged.
			return rc;
		}

		/*************************************************************************/
		/// <summary>
		/// 送信
		/// </summary>
		/// <returns>True：正常、False：異常</returns>
		/*************************************************************************/
		private bool sendData()
		{
			// Stays true when the user answers No, so a declined send is not reported as a
			// failure.
			bool rc = true;

			// 「送信してもよろしいですか？」
			if(CommonCommand.QuestionMessage(rm_.GetString("10078"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// ログ出力
				log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));
				// Progress opens before the payload is built and is closed right after the write,
				// before logging.
				comStack_.showProgress(1);
				//LCD表示内容読込
				byte[] lcd_cfina = getDispLcdInfo();
				//送信
				ulong errAddr = 0;
				// The two-byte payload comes from getDispLcdInfo. checkSendData has already
				// ensured neither index is -1, so both code lookups receive a real list position.
				rc = com_.write_lcd_value(1,lcd_cfina,out errAddr);
				comStack_.closeProgress();

				// 通信処理結果が正常の場合
				if(rc)
				{
					// ログ出力処理
					writeLog();
				}
			}
			else
			{
				// ログ出力
				log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
			}
			return rc;

		}

		/*************************************************************************/
		/// <summary>
		/// 送信時チェック
		/// </summary>
		/// <returns>True：正常、False：異常</returns>
		/*************************************************************************/
		private bool checkSendData()
		{
			// Returns false at the first pull-down without a selection, checking main before sub.
			// Only one message appears even when both are empty.
			bool rc = true;
			// メイン機能が未選択の場合
			if(sc_.PullDownList[0].Listindex == -1)
			{
				//　選択されていない「メイン機能」があります。値を設定してください。
				CommonCommand.InformationMessage(rm_.GetString("10469"),"");
				rc = false;
			}
				// サブ機能が未選択の場合
			else if(sc_.PullDownList[1].Listindex == -1)
			{
				//　選択されていない「サブ機能」があります。値を設定してください。
				CommonCommand.InformationMessage(rm_.GetString("10470"),"");
				rc = false;
			}
			return rc;
		}

		/*************************************************************************/
		/// <summary>
		/// LCD表示送信データの生成
		/// </summary>
		/// <returns>LCD表示データ</returns>
		/*************************************************************************/
		private byte[] getDispLcdInfo()
		{
			// Byte 0 carries the main function code and byte 1 the sub function code. Each is the
			// combo code at the selected position, so the pull-down entries must keep the combo
			// list order.
			byte[] lcd_dsp_cfina = new byte[2];
			lcd_dsp_cfina[0] = db_.getComboCode(STEAMcubeConstant.APPLICATION_CMB_DISP_MAIN, sc_.PullDownList[0].Listindex);
			lcd_dsp_cfina[1] = db_.getComboCode(STEAMcubeConstant.APPLICATION_CMB_DISP_SUB, sc_.PullDownList[1].Listindex);
			return lcd_dsp_cfina;
		}

		/*************************************************************************/
		/// <summary>
		/// 画面初期表示（または表示更新）を行う。
		/// </summary>
		/*************************************************************************/
		private void setData()
		{
			// Each stored device value is converted to a pull-down position by getComboIndex;
			// sending goes the other way through getComboCode.
			sc_.PullDownList[0].Listindex = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_DISP_MAIN, db_.getDispLcdMain());
			sc_.PullDownList[1].Listindex = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_DISP_SUB, db_.getDispLcdSub());
		}

		/*************************************************************************/
		/// <summary>
		/// ログ出力処理メソッド
		/// </summary>
		/*************************************************************************/
		private void writeLog()
		{
			// メイン機能値
			string msg="";
			// The resource's not-selected text is used whenever a pull-down index is -1, so a log
			// line is produced even without a selection. For example, main at index 1 with sub
			// unset gives "main label, entry 1, sub label, not-selected text".
			string mainFunc = rm_.GetString( "10212" );// 未選択の場合は未選択を表示
			if (sc_.PullDownList[0].Listindex != -1)
			{
				mainFunc = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
			}
			// メイン機能メッセージ生成
			msg = sc_.LabelList[0].Value + " " + mainFunc ;
			// サブ機能値
			string subFunc = rm_.GetString( "10212" );// 未選択の場合は未選択を表示
			if (sc_.PullDownList[1].Listindex != -1)
			{
				subFunc = sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];
			}
			// サブ機能メッセージ生成
			msg += ", " + sc_.LabelList[1].Value + " " + subFunc ;
			// ログ出力
			log_.write_log(this.Title, msg);
		}

		/*************************************************************************/
		/// <summary>
		/// 前回値呼出チェック
		/// </summary>
		/// <param name="msgNo">メッセージNo</param>
		/// <returns>0：動作を行う 1：動作を行わない</returns>
		/*************************************************************************/
		private int preCheck(int msgNo)
		{
			// Returns 0 at once when both displayed positions equal those derived from the
			// database. A difference in either pull-down leads to the confirmation dialog.
			int returnFlag = 0;
			// DBの値と最初の情報が等しいかどうか。
			int dbIndex = 0;
			// 表示されている値とDBの値が一致しないかどうか
			bool isDiff = true;

			//表示されている値とDBの値が一致しないかどうか
			dbIndex = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_DISP_MAIN, db_.getDispLcdMain());
			// The sub pull-down is compared only when the main one matches, since a single
			// difference already decides the result.
			if (dbIndex == sc_.PullDownList[0].Listindex)
			{
				dbIndex = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_DISP_SUB, db_.getDispLcdSub());
				if (dbIndex == sc_.PullDownList[1].Listindex)
				{
					isDiff = false;
				}
			}
			
			if (isDiff)
			{
				// CheckMsg gives 1 when the answer is anything but Yes, which callers treat as "do
				// not act".
				returnFlag = CheckMsg(msgNo);
			}
			return returnFlag;
		}

		/*************************************************************************/
		/// <summary>
		/// メッセージセット関数
		/// </summary>
		/// <param name="msgNo">メッセージNo</param>
		/// <returns>返却値</returns>
		/*************************************************************************/
		private int CheckMsg(int msgNo)
		{
			int returnFlag = 0;
			string msg = "";
			// msgNo selects the prompt text. A value other than 0 or 1 leaves msg empty, and the
			// dialog is shown with no text.
			switch (msgNo)
			{
					// は、値が変更されています。値を再読込してもよろしいですか？
				case 0:
					msg = rm_.GetString("10165");
					break;
					// は、値が変更されています。値を送信してもよろしいですか？
				case 1:
					msg = rm_.GetString("10341");
					break;
			}
			// Yesの場合
			if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// ログ出力
				log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
			}
			else
			{
				// ログ出力
				log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
				// 画面動作を行わない
				returnFlag = 1;
			}
			// Both answers are logged with the prompt and the resource text for the chosen reply.
			// 0 lets the caller proceed; 1 stops it.
			return returnFlag;
		}

		/*************************************************************************/
		/// <summary>
		/// 戻る押下時チェック処理
		/// </summary>
		/// <returns>0固定</returns>
		/*************************************************************************/
		public override int checkBack()
		{
			// This check always passes; the return button does its own check through preCheck.
			return 0;
		}

		/*************************************************************************/
		/// <summary>
		/// 電源投入設定モードのディスプレイページ時にDP投入可否かを判定する
		/// </summary>
		/// <param name="input">入力値</param>
		/// <returns>True(固定)</returns>
		/*************************************************************************/
		public override bool setDPInputMode(double input)
		{
			// DPは本装置非対応
			return true;
		}

		/*************************************************************************/
		/// <summary>
		///　電源投入設定モードのディスプレイページ時にPP投入可否かを判定する
		/// </summary>
		/// <param name="input">入力値</param>
		/// <returns>True(固定)</returns>
		/*************************************************************************/
		public override bool setPPInputMode(double input)
		{
			// 本画面には入力項目無し
			return true;
		}

		/*************************************************************************/
		/// <summary>
		/// 校正作業モード解除関数
		/// </summary>
		/// <returns>０固定</returns>
		/*************************************************************************/
		public override int clearCalibMode()
		{
			// Nothing is cleared here; 0 is returned whatever the state.
			return 0;
		}
	}
}
