/*
 * Drives a screen that forces the device's drive signal to a dummy value, clears that value, and
 * reads back the drive signal and travel. Each device action casts comStack_ to AVPCommunication,
 * opens a progress display, writes or reads, and stores the read-back results in dummyInput_ and
 * travel_. It then closes the progress display and, only on success, has a DataSet method format
 * those fields into labels and write a log line. Writes and clears ask for confirmation first and
 * log the answer. designDisplay must run before the handlers, which use the label slots it sets
 * up; label 5 also tells collectdata2 whether travel has been shown.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPDummyDriveSignal の概要の説明です。
	/// </summary>
	public class AVPDummyDriveSignal : AVPDummyInputSignalForm
	{
		private readonly ResourceManager			rm;
		private readonly LogOut						log;
		/// <summary>
		/// Database cast from comStack_.db; each DataSet method reassigns it before use, so it
		/// stays null until the first display.
		/// </summary>
		private AVPDatabase							db;

		private readonly SessionContext			session;

		private readonly ScreenControl				sc;
		/// <summary>
		/// Last drive-signal value read back from the device; DataSet, DataSet1 and DataSet3 format
		/// it into label 1.
		/// </summary>
		private float							dummyInput_;
		/// <summary>
		/// Last travel value; DataSet2 formats it into label 5, and collectdata2 sets it to 0 when
		/// it skips the travel read.
		/// </summary>
		private float							travel_;

		public AVPDummyDriveSignal()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			
			log = LogOut.GetInstance();
			session = app_.getSession();
			// sc comes from the base class's GetInstance, which sizes the control arrays that
			// designDisplay fills.
			sc = GetInstance();
		}

		/// <summary>
		/// 表示処理（戻値true：抜ける false：抜けない）
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// メニューボタンの処理（戻値true:抜ける）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			int vret = 0;

			// Every index returns 0; the handlers report nothing back to the caller.
			switch (index)
			{
				// Indexes 1 to 5 write the fixed fractions 1, 0.75, 0.5, 0.25 and 0 after
				// confirmation; each string passed is the caption designDisplay gives buttons 0 to
				// 4.
				case 1:
					collectdataInput(index, 1, rm.GetString("10412"));
					break;
				case 2:
					collectdataInput(index, 0.75, rm.GetString("10413"));
					break;
				case 3:
					collectdataInput(index, 0.5, rm.GetString("10414"));
					break;
				case 4:
					collectdataInput(index, 0.25, rm.GetString("10415"));
					break;
				case 5:
					collectdataInput(index, 0, rm.GetString("10416"));
					break;
				// Index 6 writes the percent typed into the text box, 7 clears the dummy signal
				// after confirmation, and 8 reads travel with no confirmation.
				case 6:
					setOutput();
					break;
				case 7:
					collectdataDelete();
					break;
				case 8:
					collectdataTravel();
					break;
			}

			return vret;
		}
		/// <summary>
		/// 操作ボタンの処理（戻値true：抜ける false：抜けない）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnCommand_Click(int index)
		{
			int vret = 0;

			switch(index){
			// Returns 2 whatever checkData reports; checkData shows its own dialog and writes its
			// own log lines.
			case 1:	//自動校正開始
				checkData();
				vret = 2;
				break;
			case 3:	//戻る
				// Refreshes the drive signal, and travel too if it has been shown.
				collectdata2();
				vret = 0;
				break;
			}
			return vret;
		}

		/// <summary>
		/// 選択肢の変更処理
		/// </summary>
		/// <param name="i">選択肢の内容１</param>
		/// <returns></returns>
		public override int selectChange(int i)
		{
			return 0;
		}
		
		/// <summary>
		/// データ取得処理（戻値true：取得データ有り false：取得データ無し）
		/// </summary>
		/// <returns></returns>
		public override bool collectdata ()
		{
			// Reads only the drive signal; the label and the log change only when the read
			// succeeds, after the progress display is closed.
			bool flg = false;

			ulong errcode;
			float setData;
			Selrinia.Comm.SFCabst.com.CommunicationStack stack = comStack_;
			((Selrinia.AVP.AVPCommunication)stack).showProgress(1);

			if (((Selrinia.AVP.AVPCommunication)stack).read_drive_signal(1, out errcode, out setData))
			{
				dummyInput_ = setData;
				flg = true;
			}

			((Selrinia.AVP.AVPCommunication)stack).closeProgress();

			if (flg)
			{
				this.DataSet3();
			}

			return flg;
		}

		/// <summary>
		/// データ表示処理（戻値true：表示データ有り false：表示データ無し）
		/// </summary>
		/// <returns></returns>
		private bool collectdata2 ()
		{
			bool flg = false;

			ulong errcode;
			float readData = 0;
			float readTrav = 0;
			// A non-empty label 5 means DataSet2 has shown travel before, so travel is read again;
			// an empty label means the travel read is skipped.
			string flagTrav = sc.LabelList[5].Value;

			Selrinia.AVP.AVPCommunication stack = (Selrinia.AVP.AVPCommunication)comStack_;
			// showProgress gets 2 here: the drive-signal read, plus either the travel read or the
			// setProgressValue call made in its place.
			stack.showProgress(2);

			//駆動信号読込
			if ( stack.read_drive_signal(1, out errcode, out readData) )
			{
				// travelOk stays true when travel is skipped; only a failed travel read blocks the
				// update.
				bool travelOk = true;
				if (flagTrav == null || "".Equals(flagTrav))
				{
					comStack_.setProgressValue();
				}
				else if (stack.read_travel(1, out errcode, out readTrav) == false)
				{
					travelOk = false;
				}

				if (travelOk)
				{
					// Both fields change together or not at all; when travel was skipped readTrav
					// is still 0, so travel_ becomes 0.
					dummyInput_ = readData;
					travel_ = readTrav;

					flg = true;
				}
			}

			stack.closeProgress();

			if (flg)
			{
				// DataSet1 adds travel to its log line only when label 5 is non-empty, matching
				// the read decision above.
				DataSet1();
			}

			return flg;
		}

		/// <summary>
		/// 駆動信号データの入力の処理（戻値true：入力データ有り false：入力データ無し）
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private bool collectdataInput(int index, double input, string strInput)
		{
			bool flg = false;

			// The same question text is logged afterwards with the Yes or the No answer text
			// appended.
			string msg = rm.GetString("30064"); msg += strInput + rm.GetString("10441") + rm.GetString("10632");

			if(CommonCommand.QuestionMessage(msg, "", System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				log.write_log(this.title_, msg + ", " + rm.GetString("10079"));
		
				ulong errcode;
				float setData;
				AVPCommunication stack = (AVPCommunication)comStack_;
				// The value is read back only after a successful write, and dummyInput_ keeps what
				// the device reports, not the requested fraction.
				stack.showProgress(2);
				//駆動信号書込
				if ( stack.set_dummy_drive_signal(1, input, out errcode) )
				{
					//駆動信号読込
					if ( stack.read_drive_signal(1, out errcode, out setData) )
					{
						dummyInput_ = setData;

						flg = true;
					}
				}

				stack.closeProgress();
			
				if (flg)
				{
					// The requested fraction goes to the log as a percent, so 0.75 becomes 75,
					// while label 1 shows the read-back value.
					DataSet(input * 100);
				}
			}
			else
			{
				log.write_log(this.title_, msg + ", " + rm.GetString("10080"));
			}
			return flg;
		}

		/// <summary>
		/// 駆動ストロークの読込データの入力の処理（戻値true：入力データ有り false：入力データ無し）
		/// </summary>
		/// <returns></returns>
		private bool collectdataTravel()
		{
			bool flg = false;
			
			{
				ulong errcode;
				float readData;
				Selrinia.Comm.SFCabst.com.CommunicationStack compact = comStack_;
				((Selrinia.AVP.AVPCommunication)compact).showProgress(1);

				//ストローク読込
				if ( ((Selrinia.AVP.AVPCommunication)compact).read_travel(1, out errcode, out readData) )
				{
					flg = true;
				}
				// travel_ takes readData even when the read fails, and DataSet2 displays and logs
				// it in both cases; only the return value reports the failure.
				travel_ = readData;
				((Selrinia.AVP.AVPCommunication)compact).closeProgress();

				//ストローク表示
				DataSet2();
			}
			return flg;
		}

		/// <summary>
		/// 駆動ストロークデータ削除の表示処理（戻値true：表示データ有り false：表示データ無し）
		/// </summary>
		/// <returns></returns>
		private bool collectdataDelete()
		{
			bool flg = false;

			string msg = rm.GetString("10560") + rm.GetString("10632");
			if(CommonCommand.QuestionMessage(msg, "", System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				log.write_log(this.title_, msg + ", " + rm.GetString("10079"));

				ulong errcode;
				float setData;
				Selrinia.AVP.AVPCommunication compact = (Selrinia.AVP.AVPCommunication)comStack_;
				// The clear is followed by a read-back, so label 1 shows the signal the device
				// reports after clearing.
				compact.showProgress(2);
					
				//駆動信号書込
				if ( compact.clr_dummy_drive_signal(1, out errcode) )
				{
					//駆動信号読込
					if ( compact.read_drive_signal(1, out errcode, out setData) )
					{
						dummyInput_ = setData;

						flg = true;
					}
				}
				compact.closeProgress();

				if(flg)
				{
					// The clear message is logged before the refreshed value line from DataSet3.
					log.write_log(this.title_, rm.GetString("10557"));
					this.DataSet3();
				}
			}
			else
			{
				log.write_log(this.title_, msg + ", " + rm.GetString("10080"));
			}
			return flg;
		}
		
		/// <summary>
		///自動校正実行前の前提状態のチェック処理（戻値true：問題なし false：問題あり）
		/// 駆動信号ダミー設定チェック
		/// </summary>
		/// <returns></returns>
		private bool checkData()
		{
			ulong errcode;
			bool flg = false;
			bool flgDummy = false;

			Selrinia.AVP.AVPCommunication stack = (Selrinia.AVP.AVPCommunication)comStack_;
			AVPDatabase db = (AVPDatabase)comStack_.db;
			
			stack.showProgress(2);

			// If readStatus fails, flg stays false and no question is asked.
			if ( stack.readStatus(true, 1, out errcode) )
			{
				bool statusOk = true;
				byte[] status = db.status;
				// Bit 3 of the second status byte marks a dummy setting: status[1] 0x0C gives 0x08
				// and enters the dummy branch, while 0x04 gives 0 and skips it.
				int val = status[1] & 0x08;
				//ダミー設定ありパターン
				if (val == 0x08)
				{
					// Declining or a failed clear makes the result false; a successful clear makes
					// it true and is logged after the progress display closes.
					DialogResult iRet = CommonCommand.QuestionMessage(rm.GetString("10554"), "", System.Windows.Forms.MessageBoxDefaultButton.Button1);

					if(iRet == DialogResult.Yes)
					{
						log.write_log(this.title_, rm.GetString("10554") + ", " + rm.GetString("10079"));

						if(stack.clr_dummy_drive_signal(1, out errcode) == true)
						{
							flgDummy = true;
						}				
						else
						{
							statusOk = false;
						}
					}
					else
					{
						log.write_log(this.title_, rm.GetString("10554") + ", " + rm.GetString("10080"));
						// setProgressValue takes the place of the clear that is not performed; the
						// same happens below when no dummy is set.
						comStack_.setProgressValue();
						statusOk = false;
					}
				}
				else
				{
					comStack_.setProgressValue();
				}

				flg = statusOk;
			}

			stack.closeProgress();

			// Logged only after closeProgress, outside the progress block.
			if (flgDummy)
			{
				log.write_log(base.Title, rm.GetString("10557"));
			}

			return flg;
		}

		/// <summary>
		/// 画面にデータを表示する。
		/// </summary>
		/// <param name="input"></param>
		private void DataSet(double input)
		{
			// Get the database you have gotten.
			db = (AVPDatabase)comStack_.db;

			// Description
			sc.LabelList[1].Value =	db.getCurrentValue(dummyInput_);

			//ログ
			log.write_log(this.title_, string.Format(rm.GetString("10550"), input.ToString()).ToString());
		}

		/// <summary>
		/// 画面にデータを表示する。
		/// </summary>
		private void DataSet1()
		{
			string str1 = "";

			// Get the database you have gotten.
			db = (AVPDatabase)comStack_.db;
			// Label 5 is read before label 1 changes; its emptiness decides whether travel joins
			// the log line.
			string v = sc.LabelList[5].Value;
			// Description
			sc.LabelList[1].Value =	db.getCurrentValue(dummyInput_);
			// Label 2's text follows the value directly, with no space.
			str1 =  rm.GetString("10623") + " " + sc.LabelList[1].Value + sc.LabelList[2].Value;
			if (v != null && !"".Equals(v))
			{
				// Labels 5 and 7 supply the travel value and the text after it, as DataSet2 writes
				// them.
				str1 += ", " + rm.GetString("10402") + " " + sc.LabelList[5].Value + " " + sc.LabelList[7].Value;
			}
			log.write_log(this.title_, str1);
		}

		/// <summary>
		/// 画面にデータを表示する。
		/// </summary>
		private void DataSet2()
		{
			// Get the database you have gotten.
			db = (AVPDatabase)comStack_.db;

			// Description
			sc.LabelList[5].Value =	db.getTravel(travel_);

			//ログ
			log.write_log(this.title_, rm.GetString("10402") + " " + sc.LabelList[5].Value + " " + sc.LabelList[7].Value);
		}

		/// <summary>
		/// 画面にデータを表示する。
		/// </summary>
		private void DataSet3()
		{
			// Get the database you have gotten.
			db = (AVPDatabase)comStack_.db;

			// Description
			sc.LabelList[1].Value =	db.getCurrentValue(dummyInput_);
			// Label 2's text is appended right after the value, as in DataSet1.
			log.write_log(this.title_, rm.GetString("10623") + " " + sc.LabelList[1].Value + sc.LabelList[2].Value);
		}

		/// <summary>
		/// 画面表示のための内部変数の初期値設定処理
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{

			title_ = rm.GetString("10440");

			ArrayList alSCObject = new ArrayList();

			// Display-section of dummy drive signal
			sc.ButtonList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10412"), 0, null, false, "0", "", "", "", "", 0);
			// Buttons 0 to 4 use the same resource keys as the captions that btnMenu_Click cases 1
			// to 5 pass to collectdataInput.
			sc.LabelList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10624"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[1] = new AVPForm.ColControl(true, true, 1, rm.GetString("10413"), 0, null, false, "0", "", "", "", "", 0);
			
			// Label 1 starts empty and is filled by the DataSet methods; label 2's caption follows
			// it in the log lines.
			sc.LabelList[1] = new AVPForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc.LabelList[2] = new AVPForm.ColControl(true, true, 1, rm.GetString("10388"), 0, null, false, "0", "", "", "", "", 0);
		
			sc.ButtonList[2] = new AVPForm.ColControl(true, true, 1, rm.GetString("10414"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[3] = new AVPForm.ColControl(true, true, 1, rm.GetString("10415"), 0, null, false, "0", "", "", "", "", 0);
			
			sc.ButtonList[5] = new AVPForm.ColControl(true, true, 1, rm.GetString("10222"), 0, null, false, "0", "", "", "", "", 0);

			sc.ButtonList[4] = new AVPForm.ColControl(true, true, 1, rm.GetString("10416"), 0, null, false, "0", "", "", "", "", 0);

			sc.ButtonList[6] = new AVPForm.ColControl(true, true, 1, rm.GetString("10223"), 0, null, false, "0", "", "", "", "", 0);

			// Display-section of relational info
			sc.LabelList[3] = new AVPForm.ColControl(true, true, 1, rm.GetString("10402"), 0, null, false, "0", "", "", "", "", 0);
			
			// Label 5 starts empty and stays empty until collectdataTravel shows a travel value;
			// collectdata2 and DataSet1 test it.
			sc.LabelList[5] = new AVPForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc.LabelList[7] = new AVPForm.ColControl(true, true, 1, rm.GetString("10388"), 0, null, false, "0", "", "", "", "", 0);

			sc.ButtonList[7] = new AVPForm.ColControl(true, true, 1, rm.GetString("10404"), 0, null, false, "0", "", "", "", "", 0);

			// From here on, every control except CmdButtonList[0] and [2] gets false as its first
			// constructor argument, unlike the controls above.
			sc.LabelList[4] = new AVPForm.ColControl(false, true, 1, rm.GetString("10417"), 0, null, false, "0", "", "", "", "", 0);
			
			sc.LabelList[6] = new AVPForm.ColControl(false, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc.LabelList[8] = new AVPForm.ColControl(false, true, 1, rm.GetString("10388"), 0, null, false, "0", "", "", "", "", 0);

			sc.ButtonList[8] = new AVPForm.ColControl(false, true, 1, rm.GetString("10404"), 0, null, false, "0", "", "", "", "", 0);

			sc.CmdButtonList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
			sc.CmdButtonList[2] = new AVPForm.ColControl(true, true, 1, rm.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[9] = new AVPForm.ColControl(false, true, 1, rm.GetString("10234"), 0, null, false, "0", "", "", "", "", 0);
			// setOutput reads this text box. It is the only control here with true in the seventh
			// argument, and it carries "0" and "100", matching the percent that setOutput divides
			// by 100.
			sc.TextBoxList[0] = new AVPForm.ColControl(false, true, 2, "", 0, null, true, "2", rm.GetString("30048"), "0", "100", "", 0);
			sc.LabelList[10] = new AVPForm.ColControl(false, true, 1, rm.GetString("10388"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[9] = new AVPForm.ColControl(false, true, 1, rm.GetString("10235"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[10] = new AVPForm.ColControl(false, true, 1, rm.GetString("10236"), 0, null, false, "0", "", "", "", "", 0);
			sc.CmdButtonList[1] = new AVPForm.ColControl(false, true, 1, rm.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);

			// sc is the only page and becomes current.
			alSCObject.Add(sc);
			alScreenObject = alSCObject;
			page = 0;
			screenControl = (AVPForm.ScreenControl)alScreenObject[page];

			return false;
		}

		private void writeLog()
		{
			string strLog;

			strLog = rm.GetString("10400") + " " + sc.TextBoxList[0].Value + ", ";
			strLog += rm.GetString("10401") + " " + sc.TextBoxList[1].Value;

			log.write_log(base.Title, strLog);
		}

		public override void dispManual()
		{
			string filepath;

			//マニュアルファイルの格納ディレクトリのパス取得
			filepath = base.getFilePath(AVPConstant.DEVICE_AVP);
			// The manual is located under the AVP device's directory and opened at the
			// dummy-drive-signal entry.
			base.manualShow(filepath, AVPConstant.MANUAL_DUMMY_DRIVE_SIGNAL);
		}

		/// <summary>
		/// slave出力信号計算
		/// </summary>
		/// <returns></returns>
		private bool setOutput()
		{
			bool flg = false;

			ulong errcode;
			AVPCommunication stack =  (AVPCommunication)comStack_;
			// setOutput takes its value from the entry text box, which holds the entered percent.
			string val = sc.TextBoxList[0].Value;

			// Null or empty text writes nothing and returns false. Otherwise double.Parse converts
			// the text and throws FormatException on non-numeric input; "40" gives 0.4 to write.
			if (val != null && !"".Equals(val))
			{
				double giv = double.Parse(val) / 100.0;
				float setData;
				stack.showProgress(2);
				//駆動信号書込
				if ( stack.set_dummy_drive_signal(1, giv, out errcode) )
				{
					//駆動信号読込
					if ( stack.read_drive_signal(1, out errcode, out setData) )
					{
						dummyInput_ = setData;

						flg = true;
					}
				}
				stack.closeProgress();

				if (flg)
				{
					// The entered percent goes back for the log line, while label 1 shows the
					// read-back value.
					DataSet(giv * 100);
				}
			}

			return flg;
		}

		/// <summary>
		/// ホームメニュー　各ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>戻り値true:抜ける、false:抜けない</returns>
		public override int btnHome_Click(int index)
		{
			int vret = 0;

			//　ホーム
			if (index == 0 )
			{
			}
			//　出力確認
			else if (index == 9)
			{
				// Index 9 runs the same dummy-setting check as command 1 and ignores its result;
				// index 0 does nothing, and every index returns 0.
				checkData();
			}

			return vret;
		}

		/// <summary>
		/// ステータス　各ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>戻り値true:抜ける、false:抜けない</returns>
		public override int btnSummary_Click(int index)
		{
			// Summary, setting and view buttons take no action on this screen.
			return 0;
		}

		/// <summary>
		/// セッティング　各ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>戻り値true:抜ける、false:抜けない</returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ビュー　各ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>戻り値true:抜ける、false:抜けない</returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}
	}
}
