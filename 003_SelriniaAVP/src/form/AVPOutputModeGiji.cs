/*
 * Lets the user set the output mode of the connected unit through AVPCommunication and shows the
 * value read back. btnMenu_Click sends the preset buttons to collectdataInput, the fixed-value
 * button to setOutput and the clear button to collectdataDelete. Each of these shows progress,
 * sends one command with argument 1, rereads with readOutput, stores the result in outputMode_,
 * and only then refreshes LabelList[1] through a DataSet method. designDisplay must run before any
 * handler, because it creates the sc controls those handlers read and write. Leaving through the
 * return command records the next form in the session and then runs checkData on the device status
 * bits.
 */
namespace Selrinia.AVP.form
{
    /// <summary>
    /// 不感帯入力出力モードクラス
    /// </summary>
    public class AVPOutputModeGiji : AVPDummyInputSignalForm
    {
		/// <summary>
		/// リソースマネージャー
		/// </summary>
		private System.Resources.ResourceManager rm;
		/// <summary>
		/// ログ出力クラス
		/// </summary>
		private Selrinia.Comm.SFCabst.LogOut log;
		/// <summary>
		/// データベースクラス
		/// </summary>
		private AVPDatabase db;
		/// <summary>
		/// セッション情報クラス
		/// </summary>
		private Selrinia.Comm.SFCabst.SessionContext session;
		/// <summary>
		/// スクリーンコントロールクラス
		/// </summary>
		private ScreenControl sc;
        /// <summary>
        /// 出力モード
        /// </summary>
        private float outputMode_;

		/// <summary>
		/// 不感帯入力出力モードクラスのコンストラクタ
		/// </summary>
		public AVPOutputModeGiji()
		{
			//--------------------------------------------
			// 初期化
			//--------------------------------------------
			rm = (System.Resources.ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG );
			log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
			session = app_.getSession();
			// GetInstance comes from the base form. designDisplay later fills this sc and puts it
			// in alScreenObject, so screenControl and sc end up as the same object.
			sc = GetInstance();
		}

		/// <summary>
		/// ダミー電流入力とダミー入力表示
		/// </summary>
		/// <returns>すべての処理が実行できた場合はtrueを、そうでない場合はfalseを返す。</returns>
		public override bool show()
		{
			// Returns false on every call and never touches the device.
			return false;
		}

	    /// <summary>
		/// 【メニュー】ボタン押下イベント
		/// </summary>
		/// <param name="index">ボタン番号</param>
		/// <returns>次の画面に行くかどうか</returns>
		public override int btnMenu_Click(int index)
		{
			int ret = 0;

			// Cases 1 to 5 pass the fixed fractions 1, 0.75, 0.5, 0.25 and 0 to collectdataInput,
			// together with the matching button caption, which is reused in the confirmation text.
			// Any index outside 1 to 7 does nothing. The helpers' results are dropped and ret
			// stays 0, so this handler never asks to change screens.
			switch(index)
			{
				// [設定値/工場出荷値]ボタン押下時
				case 1:
					{
						// 出力モードを[設定値/工場出荷値]へセット
						collectdataInput(index, 1, rm.GetString("10412"));
					}
					break;

					// [25%]ボタン押下時
				case 2:
					{
						// 出力モードを[25%]へセット
						collectdataInput(index, 0.75, rm.GetString("10413"));
					}
					break;

					// [50%]ボタン押下時
				case 3:
					{
						// 出力モードを[50%]へセット
						collectdataInput(index, 0.5, rm.GetString("10414"));
					}
					break;

					// [75%]ボタン押下時
				case 4:
					{
						// 出力モードを[75%]へセット
						collectdataInput(index, 0.25, rm.GetString("10415"));
					}
					break;

					// [100%]ボタン押下時
				case 5:
					{
						// 出力モードを[100%]へセット
						collectdataInput(index, 0, rm.GetString("10416"));
					}
					break;

					// [固定]ボタン押下時
				case 6:
					{
						// 比例帯出力を[固定]へセット
						setOutput();
					}
					break;

					// [クリア]ボタン押下時
				case 7:
					{
						// 出力モードを[クリア]へセット
						collectdataDelete();
					}
					break;
			}
			return ret;

		}

		/// <summary>
		/// 【コマンド】ボタン押下イベント
		/// </summary>
		/// <param name="index">ボタン番号</param>
		/// <returns>次の画面に行くかどうか</returns>
		public override int btnCommand_Click(int index)
		{
			int ret = 0;

			// Only index 1 asks to leave by returning 1. Index 3 rereads the device and returns 0,
			// and so does any other index.
			switch(index)
			{
				// prevMenu only records the next form in the session. checkData therefore still
				// runs on this form before the caller sees the returned 1.
				case 1:		// [戻る]ボタン押下時
				{
					// ダミー入力無効
					prevMenu();

					// ドロップ回避のため
					checkData();

					ret = 1;
					break;
				}
				case 3:		// [更新]ボタン押下時
				{
					// 画面更新
					collectdata2();
					ret = 0;
					break;
				}
			}
			return ret;

		}

		/// <summary>
		/// ツリーリード中に表示される液晶画面の「ツリー番号」のコンボボックスの値が変更した際のイベント。
		/// </summary>
		/// <param name="i">選択しているアイテム番号。</param>
		/// <returns>次に表示する画面の番号。</returns>
		public override int selectChange(int i)
		{
			// Selection changes are ignored and 0 is always returned.
			return 0;
		}

		/// <summary>
		/// データの取得表示メソッド
		/// </summary>
		/// <returns>取得処理の成否</returns>
		public override bool collectdata()
		{
			// Loads the screen by reading the output once. If readOutput fails, the session is
			// pointed back at the previous menu instead of the label being filled. closeProgress
			// runs on both outcomes, so the display opened by showProgress(1) is closed either
			// way.
			bool blRet = false;
			ulong errcode;
			float value;
			AVPCommunication com = (AVPCommunication)comStack_;

			com.showProgress(1);
			if(com.readOutput(1, out errcode, out value))
			{
                // 出力モードをクラス変数にコピー
                outputMode_ = value;
				blRet = true;
			}
			com.closeProgress();
			if(!blRet) 
			{
				// エラー時は前のメニュー画面に戻って処理を終了します。
				prevMenu();
			}
			else
			{
				// データ設定処理呼び出し
				DataSet();
			}
						
			return blRet;
		}

		/// <summary>
		/// データの取得表示メソッド(リフレッシュ)
		/// </summary>
		/// <returns>取得処理の成否</returns>
		private bool collectdata2()
		{
			// Does the same read as collectdata and serves the refresh command. On failure it
			// leaves outputMode_ and the screen as they were instead of calling prevMenu.
			bool blRet = false;
			ulong errcode;
			float value;
			AVPCommunication com = (AVPCommunication)comStack_;

			com.showProgress(1);
			if(com.readOutput(1, out errcode, out value))
			{
                // 出力モードをクラス変数にコピー
                outputMode_ = value;
				blRet = true;
			}
			com.closeProgress();
			if(blRet)
			{
				DataSet();	// データ設定処理呼び出し
			}
			
			return blRet;
		}

		/// <summary>
		/// データの取得表示メソッド(入力値で)
		/// </summary>
		/// <param name="index">画面上の値が入っている場所のインデックス</param>
		/// <param name="input">入力値</param>
		/// <param name="strInput">入力値の文字列</param>
		/// <returns>取得処理の成否</returns>
		private bool collectdataInput(int index, double input, string strInput)
		{
			bool blRet = false;
			// The question text joins a fixed prefix, the button caption and two fixed suffixes.
			// The same string is logged with suffix 10079 after a Yes answer or 10080 otherwise,
			// so the log keeps both the question and the answer.
			string strLog = rm.GetString("30065") + strInput + rm.GetString("10559") + rm.GetString("10632");
			if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(strLog, "", System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
			{
				log.write_log(title_, strLog + ", " + rm.GetString("10079")); 

				ulong errcode;
				float value;
				AVPCommunication com = (AVPCommunication)comStack_;

				// The device is written first and reread only if the write succeeded. outputMode_
				// and the label change only when both calls succeed, so a failed write leaves the
				// previous value on screen.
				com.showProgress(2);
				if(com.set_output_mode(1, input, out errcode))
				{
					if(com.readOutput(1, out errcode, out value))
					{
                        // 出力モードをクラス変数にコピー
                        outputMode_ = value;
						blRet = true;
					}
				}
				com.closeProgress();
				if(blRet)
				{
					// The label shows the reread value from outputMode_, while the log shows the
					// requested fraction scaled to percent: 0.25 becomes 25.
					DataSet3(input * 100);	// データ設定処理呼び出し
				}
			}
			else
			{
				log.write_log(title_, strLog + ", " + rm.GetString("10080")); //ユーザーがキャンセルしました。
			}
			return blRet;
		}
		/// <summary>
		/// データの取得表示メソッド(クリア)
		/// </summary>
		/// <returns>取得処理の成否</returns>
		private bool collectdataDelete()
		{
			// Works like collectdataInput but sends clr_output_mode instead of a value. On success
			// it logs completion message 10605 and refreshes through DataSet, which also logs the
			// unit caption.
			bool blRet = false;
			string strLog = rm.GetString("10561") + rm.GetString("10632");
			if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(strLog, "", System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
			{
				log.write_log(title_, strLog + ", " + rm.GetString("10079")); 

				ulong errcode;
				float value;
				AVPCommunication com = (AVPCommunication)comStack_;

				com.showProgress(2);
				if(com.clr_output_mode(1, out errcode))
				{
					if(com.readOutput(1, out errcode, out value))
					{
                        // 出力モードをクラス変数にコピー
                        outputMode_ = value;
						blRet = true;
					}
				}
				com.closeProgress();
				if(blRet)
				{
					log.write_log(title_, rm.GetString("10605")); //クリアが完了しました。
					DataSet();	// データ設定処理呼び出し
				}
			}
			else
			{
				log.write_log(title_, strLog + ", " + rm.GetString("10080")); //ユーザーがキャンセルしました。
			}
			return blRet;
		}
		
		/// <summary>
		/// 検針モードの確認
		/// </summary>
		/// <returns>検針モードのかくにんができたかどうか</returns>
		private bool checkData()
		{
			// This local comStack_ hides the field of the same name. It is cast once so the calls
			// below can use AVPCommunication members.
			AVPCommunication comStack_ = (AVPCommunication)this.comStack_;
			AVPDatabase db_ = (AVPDatabase)comStack_.db;
			bool blRet = false;	// 戻り値
			bool blSelf = false;		// 自動制御フェイルフラグ
			ulong errcode;

			comStack_.showProgress(2);
			// readStatus fills db_.status, which must then hold at least two bytes, and bit 0x10
			// of byte 1 is tested. For example, a byte of 0x31 gives 0x31 & 0x10 = 0x10, so the
			// user is asked whether to clear. A byte of 0x21 gives 0, so nothing is sent and the
			// method returns true.
			if(comStack_.readStatus(true, 1, out errcode))
			{
				// 異常フェイルチェック
				byte[] all = db_.status;
				byte big_code_status = all[1];

				// 自動制御フェイルチェック
				int  code = 0x10;
				int  and16 = (int)big_code_status & code;
				if(and16 ==(int)code)
				{
					// Both flags are set only by a Yes answer followed by a successful
					// clr_output_mode. A No answer or a failed clear returns false.
					if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm.GetString("10555"), "", System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
					{
						log.write_log(title_, rm.GetString("10555") + ", " + rm.GetString("10079")); 
						if(comStack_.clr_output_mode(1,out errcode))
						{
							blSelf = true;
							blRet = true;
						}
					}
					else
					{
						log.write_log(title_, rm.GetString("10555") + ", " + rm.GetString("10080"));  
						comStack_.setProgressValue();
					}
				}
				else
				{
					comStack_.setProgressValue();
					blRet = true;
				}
			}
			comStack_.closeProgress();
			// The completion line is written after closeProgress, and only when the clear was sent
			// and accepted.
			if(blSelf)
			{
				log.write_log(Title, rm.GetString("10558")); // 自動制御状態を解除完了
			}
			return blRet;
		}
		
		/// <summary>
		/// データの設定
		/// </summary>
		private void DataSet()
		{
			// Reloads db from comStack_ on each call and writes the converted outputMode_ into
			// LabelList[1]. The log line adds that text and the unit caption from LabelList[2], so
			// designDisplay must have created both labels first.
			db = (AVPDatabase)comStack_.db;
			sc.LabelList[1].Value = db.getCurrentValue(outputMode_);
			log.write_log(title_, rm.GetString("10619") + " " + sc.LabelList[1].Value + " " + sc.LabelList[2].Value);
		}

		/// <summary>
		/// データの設定
		/// </summary>
		private void DataSet2()
		{
			// Writes the same converted value into TextBoxList[0] and copies it into LabelList[6].
			db = (AVPDatabase)comStack_.db;
			sc.TextBoxList[0].Value = db.getCurrentValue(outputMode_);
			sc.LabelList[6].Value = sc.TextBoxList[0].Value;
			log.write_log(title_, rm.GetString("10552") + " " + sc.LabelList[6].Value + " " + sc.LabelList[2].Value);
		}

		/// <summary>
		/// データの設定(入力値で)
		/// </summary>
		/// <param name="input">入力値</param>
		private void DataSet3(double input)
		{
			db = (AVPDatabase)comStack_.db;
			sc.LabelList[1].Value = db.getCurrentValue(outputMode_);
			
			// Resource 10552 is used as a format string with input in slot 0, so the log carries
			// the percent figure rather than the label text.
			log.write_log(title_, string.Format(rm.GetString("10552"),input.ToString()).ToString());
		}

		/// <summary>
		/// 表示データ類初回処理
		/// </summary>
		/// <returns>データ類初回処理成否</returns>
		override public bool designDisplay()
		{
			// Creates ButtonList slots 0 to 10, LabelList 0 to 10, TextBoxList 0 and CmdButtonList
			// 0 to 2. The main-screen buttons, labels 0 to 2 and command buttons 0 and 2 get true
			// as their first argument. The 入力画面 and 出力モード指定画面 controls, the direct-input field and
			// its labels get false.
			title_ = rm.GetString("10530");	// 輸送機器調整機

			// アプリケーションクラス
			System.Collections.ArrayList alScreen = new System.Collections.ArrayList();
			// ダミー電流出力クラス

			// ボタン（メニュー）
			sc.ButtonList[0] = new ColControl(true, true, 1, rm.GetString("10412"), 0, null, false, "0"); // 10412:[設定値/工場出荷値]
			// ラベル（入力値の表示）
			sc.LabelList[0] = new ColControl(true , true, 1, rm.GetString("10620"), 0, null, false, "0"); // 10620:現在設定値
			// ボタン（メニュー）
			sc.ButtonList[1] = new ColControl(true, true, 1, rm.GetString("10413"), 0, null, false, "0"); // 10413:[25%]
			// ラベル（入力値の表示）
			sc.LabelList[1] = new ColControl(true , true, 1, "", 0, null, false, "0");
			// ラベル（単位）
			sc.LabelList[2] = new ColControl(true , true, 1, rm.GetString("10388"), 0, null, false, "0"); // 10388:mA
			// ボタン（メニュー）
			sc.ButtonList[2] = new ColControl(true, true, 1, rm.GetString("10414"), 0, null, false, "0"); // 10414:[50%]
			// ボタン（メニュー）
			sc.ButtonList[3] = new ColControl(true, true, 1, rm.GetString("10415"), 0, null, false, "0"); // 10415:[75%]
			// ボタン（メニュー）
			sc.ButtonList[5] = new ColControl(true, true, 1, rm.GetString("10222"), 0, null, false, "0"); // 10222:[入力 ↓]
			// ボタン（メニュー）
			sc.ButtonList[4] = new ColControl(true, true, 1, rm.GetString("10416"), 0, null, false, "0"); // 10416:[100%]
			// ボタン（メニュー）
			sc.ButtonList[6] = new ColControl(true, true, 1, rm.GetString("10223"), 0, null, false, "0"); // 10223:[入力 ↑]

			// 入力画面 ラベル（設定値表示）
			sc.LabelList[3] = new ColControl(false, true, 1, rm.GetString("10620"), 0, null, false, "0"); // 10620:現在設定値
			// 入力画面 ラベル（入力値表示）
			sc.LabelList[5] = new ColControl(false , true, 1, "", 0, null, false, "0");
			// 入力画面 ラベル（単位）
			sc.LabelList[7] = new ColControl(false , true, 1, rm.GetString("10388"), 0, null, false, "0"); // 10388:mA
			// 入力画面 ボタンコントロール（入力値チェック、決定OR戻る）
			sc.ButtonList[7] = new ColControl(false, true, 1, rm.GetString("10404"), 0, null, false, "0"); // 10404:入力画面終了

			// 出力モード指定画面 ラベル（設定値表示）
			sc.LabelList[4] = new ColControl(false, true, 1, rm.GetString("10620"), 0, null, false, "0"); // 10620:現在設定値
			// 出力モード指定画面 ラベル（入力値表示）
			sc.LabelList[6] = new ColControl(false , true, 1, "", 0, null, false, "0");
			// 出力モード指定画面 ラベル（単位）
			sc.LabelList[8] = new ColControl(false , true, 1, rm.GetString("10388"), 0, null, false, "0"); // 10388:mA
			// 出力モード指定画面 ボタンコントロール（入力値チェック、決定OR戻る）
			sc.ButtonList[8] = new ColControl(false, true, 1, rm.GetString("10404"), 0, null, false, "0"); // 10404:入力画面終了

			// コマンドボタン（戻る）
			sc.CmdButtonList[0] = new ColControl(true , true, 1, rm.GetString("10038"), 0, null, false, "0"); // 10038:コマンドボタン【閉じる】
			// コマンドボタン（更新）
			sc.CmdButtonList[2] = new ColControl(true, true, 1, rm.GetString("10039"), 0, null, false, "0"); // 10039:コマンドボタン【更新】

			sc.LabelList[9] = new ColControl(false, true, 1, rm.GetString("10234"), 0, null, false, "0"); // 10234: 直接入力
			// setOutput parses the text of this field as a percentage.
			sc.TextBoxList[0] = new ColControl(false, true, 2, "", 0, null, true, "2", rm.GetString("30050"), "-1.25", "105"); // 直接入力フィールド
			sc.LabelList[10] = new ColControl(false, true, 1, rm.GetString("10388"), 0, null, false, "0"); // 10388:mA
			// 出力モード指定画面 ボタン（変更）
			sc.ButtonList[9] = new ColControl(false, true, 1, rm.GetString("10235"), 0, null, false, "0"); // 10235:[変更]

			// 出力モード指定画面 ボタン（クリア）
			sc.ButtonList[10] = new ColControl(false, true, 1, rm.GetString("10236"), 0, null, false, "0"); // 10236:[クリア]
			// 出力モード指定画面 ボタンコントロール（項目リセットOR戻る）
			sc.CmdButtonList[1] = new ColControl(false, true, 1, rm.GetString("10038"), 0, null, false, "0"); // 10038:コマンドボタン【閉じる】[戻る]または[キャンセル]

			// sc is the only screen in the list, so page 0 selects it, and screenControl refers to
			// the object the handlers modify.
			alScreen.Add(sc);
			alScreenObject = alScreen;

			page = 0;
			screenControl = (ScreenControl)alScreenObject[page];
			return false;
		}
		
		/// <summary>
		/// ログを出力する。
		/// </summary>
		private void writeLog()
		{
			string strLog = rm.GetString("10400") + " " + sc.TextBoxList[0].Value + ", "
				          + rm.GetString("10401") + " " + sc.TextBoxList[1].Value;
			log.write_log(base.Title, strLog);
		}

		/// <summary>
		/// CFマニュアル表示メソッド
		/// </summary>
		public override void dispManual()
		{
			// Opens the manual file resolved for the AVP device at its output-mode entry.
			string fileName = getFilePath( AVPConstant.DEVICE_AVP);

			manualShow( fileName, AVPConstant.MANUAL_OUTPUT_MODE);
		}

		/// <summary>
		/// 比例帯出力を固定へセット
		/// </summary>
		private bool setOutput()
		{
			bool blRet = false;
			ulong errcode;
			double inValue;
			float value;
			AVPCommunication com = (AVPCommunication)comStack_;
			
			// The typed value is taken from TextBoxList[0] as a percentage text. Null or empty text
			// sends nothing and returns false.
			string ret = sc.TextBoxList[0].Value;
			if (ret != null && "".Equals(ret) == false)
			{
				// For example, the text "40" sends 0.4 to set_output_mode and passes 40 to
				// DataSet3 for the log.
				inValue = double.Parse(ret) / 100;

				com.showProgress(2);
				// Uses the same write-then-reread sequence as collectdataInput, but shows no
				// confirmation dialog and writes no request log line.
				if(com.set_output_mode(1, inValue, out errcode))
				{
					if(com.readOutput(1, out errcode, out value))
					{
                        // 出力モードをクラス変数にコピー
                        outputMode_ = value;
						blRet = true;
					}
				}
				com.closeProgress();
				if(blRet)
				{
					DataSet3(inValue * 100);	// データ設定処理呼び出し
				}
			}
			return blRet;
		}

		/// <summary>
		/// CF-AVP出力モードからCF-AVP初期画面へ移動する。
		/// </summary>
		protected void prevMenu()
		{
			// Only stores the next form and next display in the session. It neither closes this
			// form nor talks to the device, so the caller keeps running after it returns.
			session.setAttribute( Selrinia.Comm.SFCabst.Constant.SESSION_DISPLAYFORM,   Selrinia.AVP.displayForms.displayTravelTransmissor );
			session.setAttribute( Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY,  Selrinia.AVP.NextDisplayForm.nextTravelTransmissior );
		}

		/// <summary>
		/// 【ホーム】ボタン押下時のアクション。
		/// 選択した値で、入力値（AutoValve.Input）に設定する。
		/// 子画面から戻って来た時も同じ処理を行う。
		/// </summary>
		/// <param name="index">ボタンのインクリメント番号</param>
		/// <returns>次の画面の方向</returns>
		public override int btnHome_Click(int index)
		{
			int ret = 0;

			switch(index)
			{
				case 0:		// ヘルプ をクリック
					// 処理なし
					break;
				// Index 9 runs the same status check and optional clear as leaving the screen. Its
				// result is dropped and 0 is returned.
				case 9:		// 変更 をクリック
					checkData();
					break;
			}
			return ret;
		}

		/// <summary>
		/// 【サマリ】ボタン押下時のアクション。
		/// </summary>
		/// <param name="index">ボタンのインクリメント番号</param>
		/// <returns>次の画面の方向</returns>
		public override int btnSummary_Click(int index)
		{
			// The summary, setting and view handlers name only index 0 and do nothing for it.
			// Every index returns 0.
			int ret = 0;

			switch(index)
			{
				case 0:		// ヘルプ をクリック
					// 処理なし
					break;
			}
			return ret;
		}

		/// <summary>
		/// 【セッティング】ボタン押下時のアクション。
		/// </summary>
		/// <param name="index">ボタンのインクリメント番号</param>
		/// <returns>次の画面の方向</returns>
		public override int btnSetting_Click(int index)
		{
			int ret = 0;

			switch(index)
			{
				case 0:		// ヘルプ をクリック
					// 処理なし
					break;
			}
			return ret;
		}

		/// <summary>
		/// 【ビュー】ボタン押下時のアクション。
		/// 選択した値で、出力モード（db.outputMode）に設定する。
		/// </summary>
		/// <param name="index">ボタンのインクリメント番号</param>
		/// <returns>次の画面の方向</returns>
		public override int btnView_Click(int index)
		{
			int ret = 0;

			switch(index)
			{
				case 0:		// ヘルプ をクリック
					// 処理なし
					break;
			}
			return ret;
		}
	}
}
