/*
 * Runs a pulse output screen for a device: designDisplay builds the buttons and labels, and
 * collectdata reads the current pulse output, shows it and logs it, or sets the session to return
 * to the previous screen when the read fails. Preset buttons send fixed fractions from 0 to 1, the
 * Set button sends a typed percentage divided by 100, and NoOut clears the output; each one
 * re-reads the device afterwards and refreshes LabelList[13]. The BACK, HOME, SUMMARY, SETTING and
 * VIEW handlers go through checkBack, which can read the status and, when the excitation bit is
 * set, offers to clear the output first. When deviceType_ is 1 and the database range index is not
 * 0, the range comes from pulldown 5, and rangeKind_ holds the last range index that was read or
 * successfully sent.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// パルス出力管理フォームクラス
	/// </summary>
	public class MAGNEWPulseOutput : MAGNEWPnlOutputForm
	{
		/// <summary>入力パッドの最小値</summary>
		static  readonly string INPUTPAD_MIN_PULSE_OUTPUT_2W = "0.0";
		/// <summary>入力パッドの最大値</summary>
		static  readonly string INPUTPAD_MAX_PULSE_OUTPUT_2W = "100.0";
		/// <summary>入力パッドの最小値</summary>
		static  readonly string INPUTPAD_MIN_PULSE_OUTPUT_4W = "0.0";
		/// <summary>入力パッドの最大値</summary>
		static  readonly string INPUTPAD_MAX_PULSE_OUTPUT_4W = "115.0";
		/// <summary>レンジ１の値</summary>
		private static readonly string RANGE_ONE = "1";
		/// <summary>リソースマネージャーオブジェクト</summary>
		private ResourceManager			rm_;
		/// <summary>画面表示管理オブジェクト</summary>
		private ScreenControl			sc_;
		/// <summary>ログ出力オブジェクト</summary>
		private LogOut					log_;
		/// <summary>通信処理クラス</summary>
		private	MAGNEWCommunication		com_;
		/// <summary>データベースクラス</summary>
		private	MAGNEWDatabase			db_;
		/// <summary>レンジ処理の判定</summary>
		private int rangeKind_ = 0;
		/// <summary>機器タイプ</summary>
		private int deviceType_ = 0;

		/// <summary>
		/// コンストラクタです
		/// </summary>
		public MAGNEWPulseOutput() : base()
		{
			//リソースマネージャーのインスタンスを取得
			rm_		= (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// Takes the shared logger instance; every handler writes its user choices and results
			// through it under title_ or Title.
			log_	= LogOut.GetInstance();
			// The screen control object that designDisplay fills and the later handlers read back
			// by fixed list index.
			sc_		= GetInstance();
		}

		/// <summary>
		/// ＬＣＤ表示データなどの設定を行います。
		/// </summary>
		/// <returns>true:成功/false:失敗</returns>
		public override bool designDisplay()
		{
			// The same comStack_ object is cast here as the database, and in collectdata as the
			// communication object; both casts must have run before any button handler uses db_ or
			// com_.
			db_ = (MAGNEWDatabase)comStack_.db;
			title_ = rm_.GetString("30010");

			ArrayList	alScreenObj=new ArrayList();

			// ButtonList slots 0 to 4 carry the preset labels 30139 to 30143, which btnMenu_Click
			// handles as cases 1 to 5. The menu index is the list index plus one, so slot 7 is
			// case 8 and slot 11 is case 12.
			sc_.ButtonList[ 0] = new ColControl(true, true,1,rm_.GetString("30139"),0,null,false,"0","","","","",0f);
			sc_.ButtonList[ 1] = new ColControl(true, true,1,rm_.GetString("30140"),0,null,false,"0","","","","",0f);
			sc_.ButtonList[ 2] = new ColControl(true, true,1,rm_.GetString("30141"),0,null,false,"0","","","","",0f);
			sc_.ButtonList[ 3] = new ColControl(true, true,1,rm_.GetString("30142"),0,null,false,"0","","","","",0f);
			sc_.ButtonList[ 4] = new ColControl(true, true,1,rm_.GetString("30143"),0,null,false,"0","","","","",0f);
			// Slot 7 is the Set button; setInputPadInfo sets its input pad limits and digit count.
			sc_.ButtonList[ 7] = new ColControl(true, true,1,rm_.GetString("30164"),0,null,false,"2",rm_.GetString("30165"),"","","",0f);
			sc_.ButtonList[11] = new ColControl(true, true,1,rm_.GetString("30273"),0,null,false,"0","","","","",0f);

			sc_.LabelList[ 5] = new ColControl(true, true,0,rm_.GetString("30144"),0,null,false,"0","","","","",0f);
			sc_.LabelList[ 6] = new ColControl(true, true,0,rm_.GetString("20152"),0,null,false,"0","","","","",0f);
			// LabelList[13] starts empty and receives the formatted pulse output value from
			// setData and setData2.
			sc_.LabelList[13] = new ColControl(true, true,2,"",0,null,false,"0","","","","",0f);
			sc_.LabelList[20] = new ColControl(true, true,0,rm_.GetString("10201"),0,null,false,"0","","","","",0f);

			deviceType_ = db_.DeviceType;
			// A device type of 0 or a range index of 0 gives a fixed range label of "1" in
			// LabelList[12]; otherwise the range is chosen from pulldown 5, filled with the
			// session range combo list.
			if (deviceType_ == 0 || db_.getRangeIndex() == 0)
			{
				sc_.LabelList[12] = new ColControl(true, true,2,RANGE_ONE,0,null,false,"0","","","","",0f);
			}
			else
			{
				string[] rangeComList = db_.getSessionComboList(MAGNEWConstant.APPLICATION_RANGE);
				sc_.PullDownList[ 5] = new ColControl(true, true,0,"",0,rangeComList,false,"0","","","","",0f);
			}

			sc_.CmdButtonList[0] = new ColControl(true, true,1,rm_.GetString("10038"),0,null,false,"0","","","","",0f);
			sc_.CmdButtonList[1] = new ColControl(true, true,1,rm_.GetString("10039"),0,null,false,"0","","","","",0f);

			alScreenObj.Add(sc_);
			// Only one page exists, so page 0 is the screen control just built.
			alScreenObject = alScreenObj;
			page = 0;
			screenControl = (ScreenControl)(alScreenObject[page]);

			return false;
		}

		/// <summary>
		/// マニュアル画面を表示します。
		/// </summary>
		public override void dispManual()
		{
			string path = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			manualShow(path, MAGNEWConstant.MANUAL_PULSE_OUTPUT);
		}

		/// <summary>
		/// フォームがアクティブになるとコールされます。
		/// パルス出力画面表示データを機器から収集します。
		/// </summary>
		/// <returns>true:成功/false:失敗</returns>
		public override bool collectdata()
		{
			// com_ is set only here, so readCommand2, setCommand, clearPulseOutput and checkBack
			// depend on collectdata having run first.
			com_ = (MAGNEWCommunication)comStack_;
			bool retBool = false;

			// データ収集
			retBool = readCommand();
			// setData and writeLog run only after a successful read; a failed read sets the
			// session attributes for the previous screen through prevMenu.
			if (retBool)
			{
				// 画面表示
				setData();

				// ログを出力する
				writeLog();
			}
			else
			{
				// 1つ前の画面表示
				prevMenu();
			}
			return retBool;
		}

		/// <summary>
		/// パルス出力画面を表示します。
		/// </summary>
		/// <returns>true:画面を作成した / false:画面を作成していない</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// メニュー画面のボタンを押下されたときにコールされます。
		/// </summary>
		/// <param name="index">ボタンの番号</param>
		/// <returns></returns>
		public override int btnCommand_Click(int index)
		{
			int	ret = 0;

			switch(index)
			{
			case 1:		// BACK
				// Returns 1 only when checkBack reports that the user cancelled the excitation
				// prompt; otherwise prevMenu sets the session for the previous screen.
				if (checkBack())
				{
					prevMenu();
				}
				else
				{
					ret = 1;
				}
				break;
			case 2:		// MENU
				// MENU re-reads the pulse output and redisplays it without asking for
				// confirmation.
				readCommand2();
				break;
			}

			return ret;
		}

		/// <summary>
		/// メニュー画面のボタンを押下されたときにコールされます。
		/// </summary>
		/// <param name="index">ボタンの番号</param>
		public override int btnMenu_Click(int index)
		{
			int	ret = 0;

			switch (index)
			{
			case 1:	// 0%
				setPulseOutput(0.00, rm_.GetString("30139"));
				break;
			case 2:	// 25%
				setPulseOutput(0.25, rm_.GetString("30140"));
				break;
			case 3:	// 50%
				setPulseOutput(0.50, rm_.GetString("30141"));
				break;
			case 4:	// 75%
				setPulseOutput(0.75, rm_.GetString("30142"));
				break;
			case 5:	// 100%
				setPulseOutput(1.00, rm_.GetString("30143"));
				break;
			// Only the Set button can return 1, and only when the send succeeds; the preset and
			// NoOut cases return 0 whatever their result.
			case 8: // Set ***.*%
				if (setAnyValue())
				{
					ret = 1;
				}
				break;
			case 12: // NoOut
				clearPulseOutput();
				break;
			default:
				break;
			}
			return ret;
		}

		/// <summary>
		/// セレクトが変更されたときにコールされます。
		/// </summary>
		/// <param name="index">コントロールのインデックス</param>
		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// HOMEボタンを押下されたときにコールされます。
		/// </summary>
		/// <param name="index">コントロールのインデックス</param>
		public override int btnHome_Click(int index)
		{
			int ret = 0;
			// HOME and VIEW check only for index 1, while SUMMARY and SETTING below check for any
			// index.
			if (index == 1 && !checkBack())
			{
				ret = 1;
			}

			return ret;
		}
		/// <summary>
		/// SUMMARYボタンを押下されたときにコールされます。
		/// </summary>
		/// <param name="index">コントロールのインデックス</param>
		public override int btnSummary_Click(int index)
		{
			int ret = 0;
			if (!checkBack())
			{
				ret = 1;
			}

			return ret;
		}

		/// <summary>
		/// SETTINGボタンを押下されたときにコールされます。
		/// </summary>
		/// <param name="index">コントロールのインデックス</param>
		public override int btnSetting_Click(int index)
		{
			int ret = 0;
			if (!checkBack())
			{
				ret = 1;
			}

			return ret;
		}

		/// <summary>
		/// VIEWボタンを押下されたときにコールされます。
		/// </summary>
		/// <param name="index">コントロールのインデックス</param>
		public override int btnView_Click(int index)
		{
			int ret = 0;
			if (index == 1 && !checkBack())
			{
				ret = 1;
			}

			return ret;
		}

		/// <summary>
		/// InputPadの呼び出し前に必要な情報を設定します。
		/// </summary>
		/// <param name="index">コントロールのインデックス</param>
		public override void setInputPadInfo(int index)
		{
			string minRange = INPUTPAD_MIN_PULSE_OUTPUT_2W;
			string maxRange = INPUTPAD_MAX_PULSE_OUTPUT_2W;
			// The default limits are 0.0 to 100.0 percent; a deviceType_ of 1 raises the maximum
			// to 115.0. The limits are passed to the pad as strings.
			if (deviceType_ == 1)
			{
				// リミットを４Ｗの数値に変更
				minRange = INPUTPAD_MIN_PULSE_OUTPUT_4W;
				maxRange = INPUTPAD_MAX_PULSE_OUTPUT_4W;
			}
			// Five input digits are enough for the widest limit, "115.0".
			sc_.ButtonList[ 7].InputPadMode = "3";
			sc_.ButtonList[ 7].InputDigit = 5;
			sc_.ButtonList[ 7].InputPadMin = minRange;
			sc_.ButtonList[ 7].InputPadMax = maxRange;
			sc_.ButtonList[ 7].Adjustment = rm_.GetString("30010");
		}

		/// <summary>
		/// データ収集を行います。
		/// </summary>
		/// <returns>true:成功/false:失敗</returns>
		private bool readCommand()
		{
			bool ret = true;
			comStack_.showProgress(1);
			int readNum = 1;
			ulong returnValue;
			// Only the success flag is used; returnValue is discarded.
			if (!com_.read_pulse_output(true, readNum, out returnValue))
			{
				ret = false;
			}
			comStack_.closeProgress();		
			return ret;
		}

		/// <summary>
		/// データ収集を行います。
		/// </summary>
		private void readCommand2()
		{
			int range = 0;

			// Only the low four bits of gs are compared; a value of 1 forces a fresh status read
			// before the range is chosen.
			int gsTemp = db_.gs & 15;
			comStack_.showProgress(2);
			int	readNum = 1;
			ulong returnValue;
			if (com_.read_pulse_output(true, readNum, out returnValue))
			{
				if (gsTemp == 1)
				{
					readNum = 1;
					// When the status read fails, the method closes the progress display and
					// returns without refreshing the screen or writing a log.
					if (!com_.readStatus(true ,readNum, out returnValue))
					{
						comStack_.closeProgress();
						return;
					}
					// While the excitation bit is set, the range last read or sent (rangeKind_) is
					// kept; otherwise the database range code is turned into a combo index.
					if (checkExcitationBit())
					{
						range = rangeKind_;
					}
					else
					{
						range = db_.getComboIndex(MAGNEWConstant.APPLICATION_RANGE, db_.getRangeCode());
					}
				}
				else
				{
					comStack_.setProgressValue();
					range = db_.getComboIndex(MAGNEWConstant.APPLICATION_RANGE, db_.getRangeCode());
				}
				// 2Ｗ以外の場合
				if (deviceType_ == 1 && db_.getRangeIndex() != 0)
				{
					// The pulldown selection is updated only under the same condition that guards
					// every other use of pulldown 5.
					sc_.PullDownList[ 5].Listindex = range;
				}
				// 画面表示
				setData2();
				// ログを出力する
				writeLog();
			}
			comStack_.closeProgress();		
		}

		/// <summary>
		/// データベースの値を画面で使用する型に変換し、
		/// 描画用オブジェクトに格納
		/// </summary>
		private void setData()
		{
			// 2Ｗ以外の場合
			if (deviceType_ == 1 && db_.getRangeIndex() != 0)
			{
				// setData also realigns pulldown 5 with the database range code and records that
				// index in rangeKind_, so it replaces any range the user picked but did not send.
				sc_.PullDownList[ 5].Listindex = db_.getComboIndex(MAGNEWConstant.APPLICATION_RANGE, db_.getRangeCode());
				rangeKind_ = sc_.PullDownList[ 5].Listindex;
			}

			string	tempStr;
		
			tempStr = db_.getPulseOutput();
			// nullをチェック！
			if (Check.checkIsNumeric(tempStr))
			{
				// Numeric values are rounded to one decimal place, and positive values get a
				// leading space. For example "12.345" becomes " 12.3", "0" becomes "0.0" and "-5"
				// becomes "-5.0". Values that are not numeric are shown unchanged.
				tempStr = double.Parse(tempStr).ToString("F1");
				if (double.Parse(tempStr) > 0)
				{
					tempStr = " " + tempStr;
				}
			}
			sc_.LabelList[13].Value = tempStr;
		}

		/// <summary>
		/// データベースの値を画面で使用する型に変換し、
		/// 描画用オブジェクトに格納
		/// </summary>
		private void setData2()
		{
			// Same formatting as setData, but the range pulldown and rangeKind_ are left
			// untouched, so the user's range selection stays on screen.
			string tempStr;
			tempStr = db_.getPulseOutput();
			// nullをチェック！
			if (Check.checkIsNumeric(tempStr))
			{
				tempStr = double.Parse(tempStr).ToString("F1");
				if (double.Parse(tempStr) > 0)
				{
					tempStr = " " + tempStr;
				}
			}
			sc_.LabelList[13].Value = tempStr;
		}
		
		/// <summary>
		/// PulseOutputの設定を行います。
		/// </summary>
		/// <param name="output">設定値</param>
		/// <param name="msg">コマンドメッセージ</param>
		/// <returns>true:成功/false:失敗</returns>
		private bool setPulseOutput(double output, string msg)
		{
			bool ret = false;
			// Inserts the preset label into confirmation text 30145; Button2 is the default
			// choice.
			string str = String.Format(rm_.GetString("30145"), msg).ToString();
			if(CommonCommand.QuestionMessage(str, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(title_,  String.Format(str + ", " + rm_.GetString("10079")));
				ret = setCommand(output);
			}
			else
			{
				log_.write_log(title_,  String.Format(str + ", " + rm_.GetString("10080")));
				// Declining is logged and counted as success, so the caller gets true even though
				// nothing was sent.
				ret = true;
			}


			return ret;
		}

		/// <summary>
		/// Delete PulseOutput Specification
		/// </summary>
		/// <returns>true:成功/false:失敗</returns>
		private bool clearPulseOutput()
		{
			bool ret = false;
			string str = rm_.GetString("30147");
			if(CommonCommand.QuestionMessage(str, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(title_,  str + ", " + rm_.GetString("10079"));
				comStack_.showProgress(3);
				int	readNum = 1;
				ulong returnValue;
				// The device is cleared, then the output is read and then the status; ret becomes
				// true only if all three succeed, and only then are the screen refreshed and the
				// logs written.
				if (com_.clr_pulse_output_mode(readNum, out returnValue))
				{
					if (com_.read_pulse_output(true, readNum, out returnValue))
					{
						if (com_.readStatus(true, readNum, out returnValue))
						{
							ret = true;
						}
					}
				}
				comStack_.closeProgress();		
				if (ret)
				{
					setData();
					log_.write_log(Title, rm_.GetString("30148"));
					writeLog();
				}
			}
			else
			{
				log_.write_log(title_, str + ", " + rm_.GetString("10080"));
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// InputPadから値を取得して送信する。
		/// </summary>
		/// <returns></returns>
		private bool setAnyValue()
		{
			bool ret = false;

			// InputPadから取得した値は%なので、100で割る
			double output = double.Parse(sc_.LabelList[13].Value) / 100;
			ret = setCommand(output);

			return ret;
		}
		
		/// <summary>
		/// 渡された値の方にコマンドを送る
		/// </summary>
		/// <param name="output">0～1で設定値</param>
		/// <returns>送信結果</returns>
		private bool setCommand(double output)
		{
			bool ret = false;
			comStack_.showProgress(2);
			byte rangeCode = 0;
			// 2Ｗ以外の場合
			if (deviceType_ == 1 && db_.getRangeIndex() != 0)
			{
				rangeCode = db_.getComboCode(MAGNEWConstant.APPLICATION_RANGE, sc_.PullDownList[ 5].Listindex);
			}

			int	readNum = 1;
			ulong returnValue;
			// The set is followed by a read-back, and ret becomes true only when both succeed.
			if (com_.set_pulse_output_mode(readNum, rangeCode, output, out returnValue))
			{
				if (com_.read_pulse_output(true, readNum, out returnValue))
				{
					ret = true;
				}
			}
			comStack_.closeProgress();		
			if (ret)
			{
				// 2Ｗ以外の場合
				if (deviceType_ == 1 && db_.getRangeIndex() != 0)
				{
					// rangeKind_ records the selected range only after a successful send, which
					// readCommand2 relies on while the device is excited.
					rangeKind_ = sc_.PullDownList[ 5].Listindex;
				}
				// 画面表示
				setData2();
				// %値のログ
				log_.write_log(Title, String.Format(rm_.GetString("30146"), ((output * 100).ToString("F1"))));
				writeLog();
			}
			return ret;
		}

		/// <summary>
		/// 値変更チェック
		/// </summary>
		/// <returns>値変更チェック(true:変更なし/false:変更あり)</returns>
		private bool checkBack()
		{
			bool ret = true;
			int gsTemp = db_.gs & 15;
			// The status is re-read only when the low four bits of gs are 1. A failed read returns
			// true right away and skips the excitation check.
			if (gsTemp == 1)
			{
				comStack_.showProgress(1);
				int	readNum = 1;
				ulong returnValue;
				if (!comStack_.readStatus(true, readNum, out returnValue))
				{
					comStack_.closeProgress();
					return ret;
				}
				comStack_.closeProgress();			
			}
			// With the excitation bit set, OK clears the output and returns true whether or not
			// the clear succeeds; Cancel returns false, and the navigation handlers then return 1.
			if (checkExcitationBit())
			{
				// OK/キャンセルのメッセージボックス
				if (CommonCommand.QuestionMessage(rm_.GetString("30149"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
				{
					log_.write_log(title_, rm_.GetString("30149") + ", " + rm_.GetString("10232"));
					comStack_.showProgress(2);
					int	readNum = 1;
					ulong returnValue;
					if (com_.clr_pulse_output_mode(readNum, out returnValue))
					{
						if (com_.readStatus(true, readNum, out returnValue))
						{
							comStack_.closeProgress();			
							log_.write_log(Title, rm_.GetString("30148"));
						}
					}
				}
				else
				{
					log_.write_log(title_, rm_.GetString("30149") + ", " + rm_.GetString("10175"));
					ret = false;
				}
			}
			comStack_.closeProgress();	
			return ret;
		}
		/// <summary>
		/// ステータスのbit3(励磁)が1ならtrueを戻す
		/// </summary>
		private bool checkExcitationBit()
		{
			bool ret = false;
			// ステータスを取得
			byte statusTemp = db_.status[1];
			// 励磁(bit3)なら1
			int tMask = 0x08;
			int b7 = (statusTemp & tMask);
			// 励磁中
			if (b7 == tMask)
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// ログ出力
		/// </summary>
		private void writeLog()
		{
			// 2Ｗの場合
			string rangeStr = sc_.LabelList[5].Value + " " +
				sc_.LabelList[12].Value + ", ";
			// 2Ｗ以外の場合
			if (deviceType_ == 1 && db_.getRangeIndex() != 0)
			{
				rangeStr = sc_.LabelList[5].Value + " " +
					sc_.PullDownList[ 5].ListItem[sc_.PullDownList[ 5].Listindex] + ", ";
			}

			log_.write_log(title_,  
				rangeStr + 
				sc_.LabelList[ 6].Value + " " +
				sc_.LabelList[13].Value + " " +
				sc_.LabelList[20].Value);
		}

		/// <summary>
		/// 1つ前の画面を表示
		/// </summary>
		private void prevMenu()
		{
			// Sets the session to the output check form with the child menu as the next display;
			// the caller's navigation acts on these attributes.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputCheck);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.MAGNEW.NextDisplayForm.nextChildMenu);
		}
	}
}
