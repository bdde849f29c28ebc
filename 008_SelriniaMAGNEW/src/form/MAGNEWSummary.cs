/*
 * Drives the first summary page for a connected flowmeter. On the first connection it detects a 2W
 * or 4W device and checks the software version against a lower bound for that type. It then reads
 * any settings the database has not read yet and fills rows for flow, output, counter, spans and
 * pulse weight. designDisplay must run first, because it sets db_, the first-display flags that
 * MAGNEWSummary2 reads, and the session device name. collectdata then sets com_, which
 * rightButton_Click needs to refresh flow and totalizer. Command buttons open a modal dialog, and
 * its choice becomes a next-screen session attribute and a return code.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// [フォーム]個別表示
	///		MAGNEW-(f)サマリー
	/// </summary>
	/// <remarks>
	///		<p>機　能　説　明：サマリーを設定、及び表示するフォーム。</p>
	/// </remarks>

	public class MAGNEWSummary : SeparateSetting
	{

		#region 定数定義

		/// <summary>
		/// Progress is shown and device detection is tried only when the database serial number
		/// equals this value. Any other serial makes the first connection fail with error code 1.
		/// </summary>
		private const string SUPPORT_DEVICE = "777777";

		/// <summary>対応するソフトウェアバージョンの下限値（2W）</summary>
		private const byte SW_VER_2W = 0x50;

		/// <summary>対応するソフトウェアバージョンの下限値（4W）</summary>
		private const byte SW_VER_4W = 0x60;

		#endregion 定数定義

		#region メンバ変数

		/// <summary>リソースマネージャ </summary>
		private ResourceManager rm_;

		/// <summary>セッション</summary>
		private SessionContext session_;

		/// <summary> DB情報 </summary>
		private MAGNEWDatabase db_;

		/// <summary> ビジネスロジック </summary>
		private MAGNEWCommunication com_;

		#endregion メンバ変数

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MAGNEWSummary()
		{
			Assembly myAssembly = GetType().Assembly;
			this.rm_ = new ResourceManager(ResourceInfo.getResourceName(), myAssembly);
			// The resource manager is built from this assembly's resources, not taken from the
			// application attributes. The session is kept for the navigation and
			// first-communication flags used below.
			this.session_ = app_.getSession();
		}
		#endregion

		#region メソッド

		#region システムに対して必須のメソッド

		/// <summary>
		/// show()メソッド
		/// SKTLXのボタンを表示するかどうかを返却します
		/// </summary>
		/// <returns> true:SKTLXボタン表示 / false:SKTLXボタン非表示 </returns>
		public override bool show()
		{
			return false;
		}
		#endregion システムに対して必須のメソッド

		#region ボタン押下時処理

		/// <summary>[フォーム]個別表示</summary>
		public override int cmdButton_Click(int index)
		{
			// Both attributes are set before the dialog opens. After it closes, codes 1, 3, 4 and
			// 5 overwrite the next display.
			session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySummary2);
			session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextPicture);
			// [フォーム]個別表示
			frmMAGNEWIndividual frm = new frmMAGNEWIndividual();
			frm.ShowDialog();

			// クリックしたファンクションボタンを取得
			int click = frm.ClickBtnCode;

			frm.Dispose();

			// ボタン押下イベント処理
			if (click == 1) {

				// 次 Page:Ｐ画面
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);

				// Ｐ画面
				click = 9;
			} else if (click == 2) {

				// ホーム
				homeNoMsg();

				// 前Ｐ画面
				click = 9;
			} else if (click == 3) {

				// 次 Page:Ｐ画面
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);

				// Ｐ画面(次Pageに設定した次画面となる。)
				click = 1;
			} else if (click == 4) {

				// 次 Page:設定
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextDeviceForm);

				// Ｐ画面(次Pageに設定した次画面となる。)
				click = 1;
			} else if (click == 5) {

				// 次 Page:個別詳細
				session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextView);

				// Ｐ画面(次Pageに設定した次画面となる。)
				click = 1;
			}

			// Code 1 sets the summary as next display and returns 9. Code 2 goes home without a
			// message and also returns 9. Codes 3, 4 and 5 set summary, device form or view as
			// next display and return 1. Any other code is returned unchanged.
			return click;
		}

		/// <summary>ボタン「」押下イベント処理</summary>
		public override int midButton_Click(int index)
		{
			return 0;
		}

		/// <summary>ボタン「」コンボボックス変更イベント処理</summary>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>ボタン「ｽﾀｰﾄ」押下イベント処理</summary>
		public override int rightButton_Click(int index)
		{
			bool communicate = true;
			int port = 1;

			float output = 0f;
			string gsRange = "";

			// Index 6 is the row whose button designDisplay creates. The progress bar is sized for
			// the two reads below, and rows are refreshed only when both the output read and the
			// totalizer read succeed. com_ is assigned in collectdata, so this handler needs
			// collectdata to have run first.
			if (index == 6) {
				comStack_.showProgress(2);

				ulong unsignedValue;
				if (comStack_.readOutput(port, out unsignedValue, out output))
				{
					gsRange = db_.getGSRange();
					if (com_.read_10digits_totalizer_value(communicate, port, out unsignedValue))
					{
						this.setFlowAndTotalized(output, gsRange);
						this.writeLog(this.editLogFlowTotalized());
					}
				}
				// The progress bar is closed whether or not the reads succeeded.
				comStack_.closeProgress();
			}
			return 0;
		}

		/// <summary>ボタン「ｽﾀｰﾄ」コンボボックス変更イベント処理</summary>
		public override int rightCombobox_Change(int index)
		{
			return 0;
		}

		#endregion ボタン押下時処理

		#region 通信

		/// <summary>
		/// 通信でデータを取得する。
		/// </summary>
		public override bool collectdata()
		{
			// com_ is the same object as comStack_, cast to the device-specific type.
			this.com_ = (MAGNEWCommunication)comStack_;

			bool ret = false;
			bool communicate = true;
			int port = 1;

			float output = 0f;
			string gsRange = "";

			// 初回通信かどうか確認する。
			bool firstFlag = (bool)session_.getAttribute(Constant.SESSION_START_COM);
			// An entry is true when the database already holds that item, and then its read is
			// skipped. Positions 1 and 3 are fixed false and are stepped over by the bare num++
			// below. That makes num index the array as 0 hardware, 2 function set, 4 output mode,
			// 5 range unit, 6 span 1, 7 span 2, 8 pulse weight value and 9 pulse weight unit.
			bool[] readFlg = { db_.hw_conf_readflg, 
							   false, 
							   db_.func_set_readflg, 
							   false, 
							   db_.cur_output_mode_readflg, 
							   db_.range_unit_readflg, 
							   db_.range1_readflg,
							   db_.range2_readflg,
							   db_.pulse_weight_value_readflg,
							   db_.pulse_weight_unit_readflg };
			int num = 0;

			// ハードウェア情報(初回通信かつＤＥアナログ時は読み込む)
			if (firstFlag && (db_.getDEMode() == 1))
			{
				// On a first connection in DE mode 1, the hardware read happens even if
				// hw_conf_readflg is set.
				readFlg[0] = false;
			}
			// 見積プログレス数の取得
			int max = ((Selrinia.Comm.SFCabst.com.CommunicationStack)com_).getProgressCount(readFlg);

			// 初回通信の場合は＋２
			if (firstFlag)
			{
				// Two extra steps cover device detection. readDeviceCommunication advances two
				// steps itself when it detects a 2W device.
				max += 2;
			}

			// [フォーム] プログレス表示
			if (SUPPORT_DEVICE.Equals(comStack_.db.serial_no))
			{
				comStack_.showProgress(max);
			}

			if (firstFlag)
			{
				int comError = 0;

				if (SUPPORT_DEVICE.Equals(comStack_.db.serial_no))
				{
					// Detection returns 0, 1 or 4, and 0 and 4 both count as success below. The
					// version check that follows replaces that code when sw_ver is under the bound
					// for the detected type. For example, a 2W device with sw_ver below SW_VER_2W
					// gives code 2.
					comError = readDeviceCommunication();

					// 通信失敗個所によってエラー判定
					// 機種が2Wの場合
					if (db_.DeviceType == 0)
					{
						// バージョンが対応するものでない場合
						if (db_.sw_ver < SW_VER_2W)
						{
							comError = 2;
						}
					}
					else
					{
						// バージョンが対応するものでない場合
						if (db_.sw_ver < SW_VER_4W)
						{
							comError = 3;
						}
					}
				}
				else
				{
					comError = 1;
				}

				//通信失敗時のメッセージ
				string errorMsg = "";
				bool errorFlag = false;

				// Code 1 means an unsupported serial or a failed 4W check. Codes 2 and 3 mean the
				// version is too low for 2W or 4W, and the bound is inserted into the message.
				if (comError == 0)
				{
					// 通信成功時何もしない
				}
				else if (comError == 1)
				{
					errorMsg = rm_.GetString("20041");
					errorFlag = true;
				}
				else if (comError == 2)
				{
					errorMsg = getNoSupportMessage(rm_.GetString("30306"), SW_VER_2W);
					errorFlag = true;
				}
				else if (comError == 3)
				{
					errorMsg = getNoSupportMessage(rm_.GetString("30307"), SW_VER_4W);
					errorFlag = true;
				}

				if (errorFlag)
				{
					// メッセージ表示（OKのみ）
					Selrinia.Comm.SFCabst.CommonCommand.InformationMessage(errorMsg, "");
					/* 出力ログを記録する。 */
					errorMsg = errorMsg.Replace(",", "@");
					this.writeLog(errorMsg + ", " + rm_.GetString("10232"));

					// プログレス終了
					comStack_.closeProgress();

					// ホームボタンと同様の処理を実行する
					homeNoMsg();

					// 処理を抜ける。
					return ret;
				}
				else
				{
					// フラグを落とす。
					session_.setAttribute(Constant.SESSION_START_COM, false);

					// 製品情報
					string deviceName = getDeviceName();
					// SESSION_START_COM is cleared first, so later calls skip detection. The
					// detected device name replaces the text designDisplay stored for the first
					// connection.
					session_.setAttribute(Constant.SESSION_DEVICE, deviceName);

					/* ログ記録 */
					LogOut log = LogOut.GetInstance();
					log.write_log(rm_.GetString("10083"), deviceName);
				}
			}

			ulong unsignedValue;
			// A failed hardware read ends the whole read, and the method returns false.
			if (!readFlg[num++])
			{
				// ハードウェア情報
				if (!com_.read_hw_conf(communicate, port, out unsignedValue))
				{
					// プログレス終了
					comStack_.closeProgress();

					// 処理を抜ける。
					return ret;
				}
			}

			// 流量値・現在出力値(ダミーを設定するために必要)
			if (comStack_.readOutput(port, out unsignedValue, out output))
			{
				// Every later read depends on this output read. Its value and the range text are
				// kept for setData.
				gsRange = db_.getGSRange();

				// ファンクションセット（シリアルモード判定のため）
				num++;
				if (!readFlg[num++])
				{
					if (!com_.read_function_set(communicate, port, out unsignedValue))
					{
						// プログレス終了
						comStack_.closeProgress();

						// 処理を抜ける。
						return ret;
					}
				}

				// 積算流量値
				if (com_.read_10digits_totalizer_value(communicate, port, out unsignedValue))
				{
					num++;

					// 現在出力方式
					if (!readFlg[num++])
					{
						// Range index 0 needs no output mode read, so only the progress step is
						// advanced and the bar keeps its count.
						if (db_.getRangeIndex() != 0)
						{
							if (!com_.read_current_output_mode(port, out unsignedValue))
							{
								// プログレス終了
								comStack_.closeProgress();

								// 処理を抜ける。
								return ret;
							}
						}
						else
						{
							// プログレス加算
							comStack_.setProgressValue();
						}
					}


					// 表示単位
					if (!readFlg[num++])
					{
						if (!com_.read_span_unit(communicate, port, out unsignedValue))
						{
							// プログレス終了
							comStack_.closeProgress();

							// 処理を抜ける。
							return ret;
						}
					}

					// スパン１値
					if (!readFlg[num++])
					{
						if (!com_.read_span1_value(communicate, port, out unsignedValue))
						{
							// プログレス終了
							comStack_.closeProgress();

							// 処理を抜ける。
							return ret;
						}
					}

					// スパン２値
					if (!readFlg[num++])
					{
						// ２Ｗの時は読み込まない
						if (db_.DeviceType == 1)
						{
							// Span 2 is read only when DeviceType is 1. Otherwise the step is
							// counted without a read.
							if (!com_.read_span2_value(communicate, port, out unsignedValue))
							{
								// プログレス終了
								comStack_.closeProgress();

								// 処理を抜ける。
								return ret;
							}
						}
						else
						{
							// プログレス加算
							comStack_.setProgressValue();
						}
					}

					// パルス重み値
					if (!readFlg[num++])
					{
						if (!com_.read_pulse_weight_value(communicate, port, out unsignedValue))
						{
							// プログレス終了
							comStack_.closeProgress();

							// 処理を抜ける。
							return ret;
						}
					}

					// パルス重み単位
					if (!readFlg[num++])
					{
						if (!com_.read_pulse_weight_unit(communicate, port, out unsignedValue))
						{
							// プログレス終了
							comStack_.closeProgress();

							// 処理を抜ける。
							return ret;
						}
					}

					// This is reached only when every read that was needed has succeeded.
					ret = true;
				}
				else
				{
					// プログレス終了
					comStack_.closeProgress();

					// 処理を抜ける。
					return ret;
				}
			}
			else
			{
				// プログレス終了
				comStack_.closeProgress();

				// 処理を抜ける。
				return ret;
			}
			// プログレス終了
			comStack_.closeProgress();

			if (ret)
			{
				// Fills all rows and then logs them as one line.
				this.setData(output, gsRange);
				this.writeLog(this.editLog());
			}
			else if(firstFlag)
			{
				// ホームボタンと同様の処理を実行する
				homeNoMsg();
			}
			return ret;
		}
		#endregion 通信

		#region displayDesign

		/// <summary>画面設計初期処理</summary>
		public override bool designDisplay()
		{
			bool firstCommCheck = (bool)session_.getAttribute(Constant.SESSION_START_COM);

			// 最初の通信のみ行なう処理
			if (firstCommCheck)
			{
				// 初期化リストを使用して情報を初期設定する
				MAGNEWListSetting setting = MAGNEWListSetting.GetInstance();
				setting.Load();
				// On the first connection, the list settings are loaded and the session device
				// name is set to a resource text. collectdata replaces that text after detection.
				this.session_.setAttribute(Constant.SESSION_DEVICE, rm_.GetString("30285"));                   			
			}

			// サマリー２～４の初回表示判定の初期化
			this.session_.setAttribute(MAGNEWConstant.SESSION_FIRST_DISP_SUMMARY2, true);
			// Resetting all three flags makes MAGNEWSummary2 log each of its pages once more after
			// every display of this page.
			this.session_.setAttribute(MAGNEWConstant.SESSION_FIRST_DISP_SUMMARY3, true);
			this.session_.setAttribute(MAGNEWConstant.SESSION_FIRST_DISP_SUMMARY4, true);

			// DBを参照設定
			this.db_ = (MAGNEWDatabase)comStack_.db;

			// アナログの場合4-20mAを表示する
			if (db_.getDEMode() == MAGNEWConstant.ANALOG_MODE)
			{
				byte hwFlg = db_.hw_conf;
				// In analog mode the two lowest bits of hw_conf are set and the other bits are
				// kept; for example, 0x04 becomes 0x07.
				db_.hw_conf = (byte)(hwFlg | 0x03);
			}

			// タイトル(個別表示)
			this.Title = rm_.GetString("10001");

			//表題行の編集
			setTitle(0, rm_.GetString("30027"));
			setTitle(1, rm_.GetString("30028"));
			setTitle(2, rm_.GetString("30029"));
			setTitle(3, rm_.GetString("30030"));
			setTitle(4, rm_.GetString("30031"));
			setTitle(5, rm_.GetString("30032"));


			// Row 6 has a label and a button, and that button is what rightButton_Click handles as
			// index 6.
			this.createRows(6, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
			this.setRightValue(6, rm_.GetString("30034"));

			this.setMidLabelCaption(7, rm_.GetString("30035"));
			setMidAlign(7, 1);

			// ボタン表示
			this.cmdButton_ = new string[4] { "", "", "", rm_.GetString("10071") };

			return false;
		}
		#endregion

		#region マニュアル表示
		/// <summary>[フォーム]個別表示：マニュアル表示</summary>
		public override void dispManual()
		{
			// ファイルパスを取得
			string fPath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

			// マニュアルを表示する
			manualShow(fPath, MAGNEWConstant.MANUAL_SUMMARY1);
		}
		#endregion

		#region サブメソッド

		/// <summary>
		/// 画面更新処理についての処理を割り当てる。
		/// </summary>
		public override void timerRenew()
		{
		}

		#endregion サブメソッド
		#endregion メソッド

		#region SKTLXに対応するため必須のメソッド

		/// <summary>ホーム押下イベント処理</summary>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>GASET押下イベント処理</summary>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>サマリ押下イベント処理</summary>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>表示押下イベント処理</summary>
		public override int btnView_Click(int index)
		{
			return 0;
		}

		#endregion SKTLXに対応するため必須のメソッド

		#region private関数
		/// <summary>
		/// デバイスの判定を行う
		/// </summary>
		/// <returns>0：機種判定なし
		///			1：4W判定時の通信異常
		///			4：機種判定済み
		/// </returns>
		private int readDeviceCommunication()
		{
			// db_ is taken again from comStack_.db, so detection uses the current database.
			db_ = (MAGNEWDatabase)comStack_.db;

			int ret = 0;
			int port = 1;
			ulong unsignedValue;

			//２W・４Ｗ判定を行う。
			com_.JudgeErrFlg = true;
			// JudgeErrFlg and ThrowState are set only for the detection reads and are cleared
			// afterwards, so later reads use the normal settings. After a failed read, ThrowErrFlg
			// tells a reported device error apart from other failures.
			com_.ThrowState = new long[1] { 1024L };
			if (!com_.read_extended_dio_func(port, out unsignedValue))
			{
				// 判定通信で異常が通知された場合
				if (com_.ThrowErrFlg)
				{
					// A reported error on the extended DIO read means 2W, and the two progress
					// steps are advanced here.
					ret = 4;

					// ２Ｗ判定
					db_.DeviceType = 0;

					// プログレス加算
					comStack_.setProgressValue();
					comStack_.setProgressValue();
				}
			}
			else
			{
				// When the DIO read succeeds, the calibration read decides. Success means 4W and
				// returns 4, a reported error returns 1, and an unreported failure leaves 0.
				if (!com_.read_ex_calib_value(port, out unsignedValue))
				{
					if (com_.ThrowErrFlg)
					{
						ret = 1;
					}
				}
				else
				{
					// ４Ｗ判定
					db_.DeviceType = 1;

					ret = 4;
				}
			}
			com_.JudgeErrFlg = false;
			com_.ThrowState = null;

			return ret;
		}

		/// <summary>
		/// 製品情報の取得
		/// </summary>
		/// <returns>製品情報</returns>
		private string getDeviceName()
		{
			// The first name is kept for every DeviceType except 1.
			string deviceName = rm_.GetString("30079");

			// 機種により変更
			if (db_.DeviceType == 1)
			{
				deviceName = rm_.GetString("30080");
			}

			return deviceName;
		}

		/// <summary>
		/// データの設定
		/// </summary>
		/// <param name="output">出力</param>
		/// <param name="gsRange">表示文字列</param>
		private void setData(float output, string gsRange)
		{
			this.setFlowAndTotalized(output, gsRange);

			// 表示単位
			int unity = db_.range_unit;

			// 単位（表示単位からの単位取得）
			string unityName = db_.getUnitName(unity, MAGNEWConstant.APPLICATION_UNITS_PEU);

			// スパン1
			this.setMidLabelCaption(3, db_.getRangeValue1());
			this.setRightLabelCaption(3, unityName);

			// スパン2(必要時、スパン2の表示をＯＦＦする)
			string spanValue = db_.getRangeValue2();
			int align = 2;
			// With range index 0, span 2 shows "-" with no unit, alignment 1 instead of 2, and a
			// disabled value cell. editLog checks that cell and leaves span 2 out of the log.
			if (db_.getRangeIndex() == 0)
			{
				spanValue = "-";
				unityName = "";
				align = 1;
				this.setMidEnabled(4, false);
			}

			// 2Ｗの場合スパン２を使用出来なくする
			if (db_.DeviceType == 0)
			{
				// On 2W the left cell of the span 2 row is disabled, whatever the range.
				this.setLeftEnabled(4, false);
			}

			this.setMidAlign(4, align);
			this.setMidLabelCaption(4, spanValue);
			this.setRightLabelCaption(4, unityName);

			// パルス重み
			this.setMidLabelCaption(5, db_.getPulseWeight());
			// パルス重み単位
			this.setRightLabelCaption(5, db_.getUnitName(db_.pulse_weight_unit, MAGNEWConstant.APPLICATION_UNITS_PULSE));
		}

		/// <summary>
		/// 流量値と積算値の設定
		/// </summary>
		/// <param name="output">出力</param>
		/// <param name="gsRange">表示文字列</param>
		private void setFlowAndTotalized(float output, string gsRange)
		{
			// 流量値
			this.setMidLabelCaption(0, db_.getFlow(output, gsRange));
			this.setRightLabelCaption(0, db_.getUnitName(db_.range_unit, MAGNEWConstant.APPLICATION_UNITS_PEU));

			// 現在出力値
			this.setMidLabelCaption(1, db_.getOutput(output));
			string outputUnit = rm_.GetString("10201");
			// For any range index other than 0, the range text is added after the output unit.
			if (db_.getRangeIndex() != 0)
			{	
				// 流量レンジがシングル以外の場合は、
				// 現在出力値にレンジ表示文字列を付加する。
				outputUnit += gsRange;
			}
			this.setRightLabelCaption(1, outputUnit);

			// ビルトインカウンタ
			this.setMidLabelCaption(2, db_.getBuiltInCounter());
		}

		/// <summary>
		/// ログ情報編集
		/// </summary>
		/// <returns>ログ情報</returns>
		private string editLog()
		{
			string lstrLog = "";
			string rangeLog = ", " + this.getTitle(3) + " " + this.getMidLabelCaption(3) + " " + this.getRightLabelCaption(3);
			string spanLog = ", " + this.getTitle(4) + " " + this.getMidLabelCaption(4) + " " + this.getRightLabelCaption(4);
			string pulseLog = ", " + this.getTitle(5) + " " + this.getMidLabelCaption(5) + " " + this.getRightLabelCaption(5);

			lstrLog = editLogFlowTotalized();
			lstrLog += rangeLog;
			// Span 2 is logged only while its value cell is enabled; setData disables that cell
			// for range index 0.
			if (this.getMidEnabled(4))
			{
				lstrLog += spanLog;
			}
			lstrLog += pulseLog;

			return lstrLog;
		}

		/// <summary>
		/// 流量と積算値のログ情報編集
		/// </summary>
		/// <returns>ログ情報</returns>
		private string editLogFlowTotalized()
		{
			string lstrLog = "";
			// Only the flow value is trimmed before it goes into the log line.
			string flowLog = this.getTitle(0) + " " + this.getMidLabelCaption(0).Trim() + " " + this.getRightLabelCaption(0);
			string outputLog = ", " + this.getTitle(1) + " " + this.getMidLabelCaption(1) + " " + this.getRightLabelCaption(1);
			string builtInCounterLog = ", " + this.getTitle(2) + " " + this.getMidLabelCaption(2);

			lstrLog = flowLog;
			lstrLog += outputLog;
			lstrLog += builtInCounterLog;

			return lstrLog;
		}

		/// <summary>
		/// ログを書き込みを行なう
		/// </summary>
		/// <param name="logMessage">ログメッセージ</param>
		private void writeLog(string logMessage)
		{
			/* 出力ログを記録する。 */
			LogOut log = LogOut.GetInstance();
			log.write_log(this.Title, logMessage);
		}

		private string getNoSupportMessage(string msg, byte ver)
		{
			string convVer = db_.getVersion(ver);
			// msg is a format string, and its {0} receives the version text converted by
			// getVersion.
			string ret = string.Format(msg, convVer).ToString();

			return ret;
		}


		#endregion private関数
	}
}
