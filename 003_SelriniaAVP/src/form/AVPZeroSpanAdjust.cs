using System;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using form = Selrinia.AVP.form;
using static Selrinia.AVP.frmAVPZeroSpanAdjust;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// 	<para>Class AVP Zero span adjust</para>
	/// </summary>
	public class AVPZeroSpanAdjust : AVPZeroSpanAdjustForm
	{
		private const uint COMMANDRETRY_COUNT = 10;
		ResourceManager rm;					//リソースマネージャ
		AVPDatabase db;						//AVP database
		AVPCommunication com;				//AVPcommunication class
		uint retry;							//コマンド実行リトライ回数

		private enum SetTravelZeroSpanRtnCode
		{
			complete = 0,
			timeout,
			retry,
			error
		};

		/// <summary>
		/// class initiate medeh
		/// </summary>
		public AVPZeroSpanAdjust()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Screen information configuration set up</para>
		/// </summary>
		/// <returns>Result (fixed False)</returns>
		public override bool designDisplay()
		{
			title_ = rm.GetString("10315");			//Zero Span Adjust text

			db = (AVPDatabase)comStack_.db;
			ArrayList alScreen = new ArrayList();

			AVPForm.ScreenControl screen0 = this.GetInstance();
			//Command button
			screen0.CmdButtonList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10038"), 0, null, false);		//execute button
			screen0.CmdButtonList[1] = new AVPForm.ColControl(true, true, 1, rm.GetString("10041"), 0, null, false);		//nvrab button
			screen0.CmdButtonList[2] = new AVPForm.ColControl(true, true, 1, rm.GetString("10038"), 0, null, false);		//next button
			screen0.CmdButtonList[3] = new AVPForm.ColControl(true, true, 1, rm.GetString("10039"), 0, null, false);		//cancel button
			screen0.CmdButtonList[4] = new AVPForm.ColControl(true, true, 1, rm.GetString("10041"), 0, null, false);		//nvrab button
			
			//labels
			screen0.LabelList[0] = new AVPForm.ColControl(true, true, 0, rm.GetString("30007"), 0, null, false);		//ZeroSpanAdjust label
			screen0.LabelList[1] = new AVPForm.ColControl(true, true, 0, rm.GetString("30008"), 0, null, false);		//Ouput Adj location label
			screen0.LabelList[2] = new AVPForm.ColControl(true, true, 0, rm.GetString("30009"), 0, null, false);		//AngualrAdjust label
			screen0.LabelList[3] = new AVPForm.ColControl(true, true, 0, rm.GetString("30011"), 0, null, false);		//Input Zero label
			screen0.LabelList[4] = new AVPForm.ColControl(true, true, 0, rm.GetString("30010"), 0, null, false);		//mA label
			screen0.LabelList[5] = new AVPForm.ColControl(true, true, 0, rm.GetString("30010"), 0, null, false);		//mA label
			screen0.LabelList[6] = new AVPForm.ColControl(true, true, 2, "", 0, null, false);					//AFV control pressure label(mA)
			screen0.LabelList[7] = new AVPForm.ColControl(true, true, 2, "", 0, null, false);				//AFV control pressure label(Per)
			screen0.LabelList[8] = new AVPForm.ColControl(true, true, 2, "", 0, null, false);					//Travel setting label
			screen0.LabelList[9] = new AVPForm.ColControl(true, true, 0, rm.GetString("30056"), 0, null, false);		//Remote signal label

			//Panel
			screen0.PanelList[0] = new AVPForm.ColControl(false,true, 0, "", 0, null, false);
			screen0.PanelList[1] = new AVPForm.ColControl(false, true, 0, "", 0, null, false);

			//Button
			screen0.ButtonList[0] = new AVPForm.ColControl(true, true, 0, rm.GetString("30001"), 0, null, false);		//Set Input Zero button
			screen0.ButtonList[1] = new AVPForm.ColControl(true, true, 0, rm.GetString("30002"), 0, null, false);		//Set Input Span button
			screen0.ButtonList[2] = new AVPForm.ColControl(true, false, 0, rm.GetString("10303"), 0, null, false);		//↑button
			screen0.ButtonList[3] = new AVPForm.ColControl(true, false, 0, rm.GetString("10304"), 0, null, false);		//↓button
			screen0.ButtonList[4] = new AVPForm.ColControl(true, true, 0, rm.GetString("30005"), 0, null, false);		//Elect Zero button
			screen0.ButtonList[5] = new AVPForm.ColControl(true, true, 0, rm.GetString("30006"), 0, null, false);		//Elect Span button
			
			//RadioButton
			screen0.RadioButtonList[0] = new AVPForm.ColControl(true, true, 0, rm.GetString("30003"), 0, null, false, "1");		//Zero Adj radio
			screen0.RadioButtonList[1] = new AVPForm.ColControl(true, true, 0, rm.GetString("30004"), 0, null, false, "1");		//Span Adj radio
			
			//PullDownList
			screen0.PullDownList[0] = new AVPForm.ColControl(true, false, 0, "", 0, new string[] {				//Angle pulldown
				rm.GetString("30012")		+ rm.GetString("10403"),
				rm.GetString("30013")		+ rm.GetString("10403"),
				rm.GetString("30014")		+ rm.GetString("10403"),
				rm.GetString("30015")		+ rm.GetString("10403"),
				rm.GetString("30016")		+ rm.GetString("10403")}, false);

			//TextBox
			screen0.TextBoxList[0] = new AVPForm.ColControl(false, false, 0, "", 0, null, false,							//Travel cut off 0%
				"1", rm.GetString("30030"), "-19999", "-0.0001");
			screen0.TextBoxList[1] = new AVPForm.ColControl(false, false, 0, "", 0, null, false,							//Travel cut off 100%
				"1", rm.GetString("30031"), "100.01", "19999");

			alScreen.Add(screen0);

			alScreenObject = alScreen;
			// screenControl must be set here because setAngleScreen and checkTravelCutOff use the
			// field rather than a local copy.
			page = (int)frmAVPZeroSpanAdjust.PageScreenCode.screen1;
			screenControl = (AVPForm.ScreenControl)alScreenObject[page];
		
			setAngleScreen();

			return false;
		}

		//<<---
		/// <summary>
		/// 	<para>In order to show data screen in screen and make, read device data in each collection reason and devise</para>
		/// </summary>
		/// <returns>Always true</returns>
		/// <remarks>
		/// 	<para>Always return True</para>
		/// </remarks>
		public override bool collectdata()
		{
			return true;
		}


		//<<--- 
		/// <summary>
		/// 	<para>Data resetting argument</para>
		/// </summary>
		/// <remarks>
		/// 	<para>this class does not have</para>
		/// </remarks>
		public override bool show()
		{
			return false;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Menu button function</para>
		/// </summary>
		/// <param name="index">Menu button Index</param>
		/// <returns>0, or 1 when reading the device data failed</returns>
		public override int btnMenu_Click(int index)
		{
			switch (index)
			{
				//一番上のCutOff設定ボタン
				//CutOff位置を再度クリアしてデータを取り直す
				case (int)frmAVPZeroSpanAdjust.MenuButtonDispCode.cutOff:
				{
					// Clearing both cut-off flags and the saved-flag makes the next collectdata2
					// take a fresh snapshot of the device cut-off positions. It also leaves
					// nothing marked for restore.
					FindTravelCutOffFlg = false;
					SetTravelCutOffFlg[0] = false;
					SetTravelCutOffFlg[1] = false;
					//デバイスからのデータの取得
					if (!collectdata1())	//データ採集に失敗した場合は処理を戻す
					{
						return 1;
					}
					break;
				}
				case (int)frmAVPZeroSpanAdjust.MenuButtonDispCode.input_0:
				{
					//デバイスからのデータの取得
					if (!collectdata1())	//データ採集に失敗した場合は処理を戻す
					{
						return 1;
					}
					break;
				}

				// The input_span menu entry drives up and adj_angle drives down. Both use the
				// zero/span radio selection and the angle pulldown.
				case (int)frmAVPZeroSpanAdjust.MenuButtonDispCode.input_span:
				{
					executeCorrectAngle(frmAVPZeroSpanAdjust.ButtonDispCode.up);
					break;
				}

				case (int)frmAVPZeroSpanAdjust.MenuButtonDispCode.adj_angle:
				{
					executeCorrectAngle(frmAVPZeroSpanAdjust.ButtonDispCode.down);
					break;
				}

				case (int)frmAVPZeroSpanAdjust.MenuButtonDispCode.zero:
				{
					if (CommonCommand.QuestionMessage(rm.GetString("30017"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						writeLog(rm.GetString("30017") + ", " + rm.GetString("10625"));	//Yes
						executeSetManual(frmAVPZeroSpanAdjust.ButtonDispCode.setzero);
					}
					else
					{
						writeLog(rm.GetString("30017") + ", " + rm.GetString("10626"));	//No
					}
					break;
				}

				case (int)frmAVPZeroSpanAdjust.MenuButtonDispCode.span:
				{
					if (CommonCommand.QuestionMessage(rm.GetString("30019"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						writeLog(rm.GetString("30019") + ", " + rm.GetString("10625"));	//yes
						executeSetManual(frmAVPZeroSpanAdjust.ButtonDispCode.setspan);
					}
					else
					{
						writeLog(rm.GetString("30019") + ", " + rm.GetString("10626"));	//No
					}
					break;
				}
			}
			return 0;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Button Function</para>
		/// </summary>
		/// <param name="index">Command button Index</param>
		/// <returns>4 to move to the next screen, otherwise 0</returns>
		public override int btnCommand_Click(int index)
		{
			switch (index)
			{
				//left down Restore default button
				case (int)frmAVPZeroSpanAdjust.CmdButtonDispCode.reset:
				{
					writedataResetTravel();//Device Remove zero, span data
					break;
				}

				//right down execute button
				case (int)frmAVPZeroSpanAdjust.CmdButtonDispCode.execute_it:
				{
					writeLog(rm.GetString("10039"));				//execute
					//デバイスからのデータの取得
					collectdata1();
					break;
				}

				//right down nvram button
				case (int)frmAVPZeroSpanAdjust.CmdButtonDispCode.nvram:
				{
					writeLog(rm.GetString("10041"));				//save
					nonVol();
					break;
				}

				//left down next button
				case (int)frmAVPZeroSpanAdjust.CmdButtonDispCode.next:
				{
					//Restore travel cut off data and move to next screen
					if (writedataResetTravel())
					{
						return 4;
					}
					break;
				}
			}

			return 0;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>pulldown change function</para>
		/// </summary>
		/// <param name="index">Selected pulldown index number. Explained in "Remark"</param>
		/// <returns>Display screen, dialog and etc after executing</returns>
		/// <remarks>
		/// 	<para>In order to fix specific pulldown index number</para>
		/// 	<para>1:Output zero list, 2:Output span list, 3:CutOff 0% record, 4:CutOff 100% record, 5:CutOff 0% setting, 6:CutOff 100% setting</para>
		/// </remarks>
		public override int selectChange(int index)
		{
			int sel = 0;
			bool find = false;
			string wkStr = "";
			SelectChangeRtnCode selectChangeRtn = SelectChangeRtnCode.cancel;
			com = (AVPCommunication)comStack_;
			db = (AVPDatabase)ComStack.db;

			switch (index)
			{
					//出力調整位置0%のリストボックス
				case (int)frmAVPZeroSpanAdjust.SelectIndex.OutputZeroList:
					//in with para AVP input zero span zero setting
				case (int)frmAVPZeroSpanAdjust.SelectIndex.OutputSpanList:
				{
					com.showProgress(1);

					//在庫確認
					ulong err;
					if (com.find_input_zero_span(1, out err))
					{
						find = true;
					}

					com.closeProgress();

					if (find)
					{
						if (index == (int)frmAVPZeroSpanAdjust.SelectIndex.OutputZeroList)
						{
							wkStr = rm.GetString("30021") + " " + db.getInput_Zero().Trim() + " " + rm.GetString("30055");
						}
						else
						{
							wkStr = rm.GetString("30022") + " " + db.getInput_Span().Trim() + " " + rm.GetString("30066");
						}

						//Rewrite?
						if (CommonCommand.QuestionMessage(wkStr, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
						{
							//Rewrite Yes
							writeLog(wkStr + ", " + rm.GetString("10625"));	//Yes
							// The angle controls are refreshed and 0 is returned only when the
							// cut-off read succeeds. Otherwise selectChangeRtn stays cancel and
							// that value is returned.
							if (collectdata2())
							{
								setAngleScreen();
								return 0;
							}
						}
						else
						{
							//Rewrite No
							writeLog(wkStr + ", " + rm.GetString("10626"));	//No
						}
					}

					break;
				}

				//CutOff 0%/100% record "Change" button
				case (int)frmAVPZeroSpanAdjust.SelectIndex.CutOffRecordList0:
				case (int)frmAVPZeroSpanAdjust.SelectIndex.CutOffRecordList100:
				{
					//change the mode
					sel = index - (int)frmAVPZeroSpanAdjust.SelectIndex.CutOffRecordList0;

					selectChangeRtn = checkTravelCutOff(sel);
					if (selectChangeRtn != SelectChangeRtnCode.ok)
					{
						break;
					}
					setAngleScreen();
					return 0;
				}

				//CutOff 0%/100% setting "Rewrite" button
				case (int)frmAVPZeroSpanAdjust.SelectIndex.CutOffSetList0:
				case (int)frmAVPZeroSpanAdjust.SelectIndex.CutOffSetList100:
				{
					//change the mode
					sel = index - (int)frmAVPZeroSpanAdjust.SelectIndex.CutOffSetList0;
					selectChangeRtn = writedataTravelCutOff(sel);
					break;
				}
				
				default:
				{
					setAngleScreen();
					return 0;
				}
			}

			return (int)selectChangeRtn;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Manual indication</para>
		/// </summary>
		public override void dispManual()
		{
			string manualName = "";
			if (this.CurretnStep == 0)
			{
				manualName = AVPConstant.MANUAL_ZERO_SPAN_ADJUST;
			}
			else if (this.CurretnStep == 1)
			{
				manualName = AVPConstant.MANUAL_ANGLE_ADJUST;
			}
			else if (this.CurretnStep == 2)
			{
				manualName = AVPConstant.MANUAL_MANUAL_ADJUST;
			}

			String filePath = getFilePath(AVPConstant.DEVICE_AVP);
			manualShow(filePath, manualName);
		}
		//<<---


		//<<--- 
		/// <summary>
		/// 	<para>Read and collect device data 1</para>
		/// </summary>
		/// <returns>Result, true: Normal end,flase: Processing fail</returns>
		/// <remarks>
		/// 	<para>Read input mA, input percent and travel</para>
		/// </remarks>
		private bool collectdata1()
		{
			bool ret = false;
			ulong err = 0;

			float d;

			com = (AVPCommunication)comStack_;

			com.showProgress(3);

			//AFV Control Pressure Eu
			//AFV Control Pressure %
			//Travel% カムではない実際のバルブの動き
			if (com.readInput(1, out err, out d))
			{
				// The three reads are chained, so a later read runs only if the earlier one
				// succeeded, and ret becomes true only when all three succeed.
				this.Input_mA = d;

				if (com.read_input_percent(1, out err, out d))
				{
					this.InputPer = d;

					if (com.read_travel(1, out err, out d))
					{
						this.Travel = d;
						ret = true;
					}
				}
			}

			com.closeProgress();


			//3項目がすべて読みとれていた場合は画面にデータを表示させる
			if (ret && err == 0)
			{
				setData();		
				return true;
			}
			else
			{
				return false;
			}
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Read and collect device data 2</para>
		/// </summary>
		/// <returns>Result, true: Normal end,false: Processing fail</returns>
		/// <remarks>
		/// 	<para>read travel cut off position</para>
		/// </remarks>
		private bool collectdata2()
		{
			bool ret = false;
			ulong err = 0;
			form.AVPForm.ScreenControl screenControl = (form.AVPForm.ScreenControl)alScreenObject[(int)PageScreenCode.screen1];

			com = (AVPCommunication)comStack_;

			// paramater setting
			com.showProgress(1);

			if (com.read_travel_cut_off(true, 1, out err))
			{
				//コマンド実行後にカットオフ位置が書き換えられていないことを確認して
				//初回のみ元の値を保存
				if(err == 0 && !FindTravelCutOffFlg)
				{
					SaveTravelCutOff[0] = db.shut_lo.FLP2Double();
					SaveTravelCutOff[1] = db.shut_hi.FLP2Double();
				
					//カットオフ位置データセーブフラグをONにする
					FindTravelCutOffFlg = true;
				}
				ret = true;
			}
			
			// cancell the progress display
			com.closeProgress();

			return ret;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Angle adjust</para>
		/// </summary>
		/// <param name="btn">↑/↓button poisiton information(0:↑、128:↓)</param>
		/// <returns>Result, true: Normal end, false: Processing fail</returns>
		/// <remarks>
		/// 	<para>Revise angle from "Zero Adj" and "Span Adj" board and "Angle Adj" board and revise</para>
		/// </remarks>
		private bool executeCorrectAngle(ButtonDispCode btn)
		{
			bool ret = false;
			// Bit 7 of the command byte carries the drive direction: 0x00 drives up and 0x80
			// drives down. The low four bits are OR'd in below from the angle pulldown index.
			Byte cmd = 0;		//command tp send (0x00:↑、0x80:↓)
			//Drive direction bitは7bit目なので↓をフラグが立ちます

			if (btn == ButtonDispCode.down)
			{
				//7bit目を1にする。型をbyte型にする
				cmd = 0x80;

			}

			com = (AVPCommunication)comStack_;

			form.AVPForm.ScreenControl screenControl = (form.AVPForm.ScreenControl)alScreenObject[(int)PageScreenCode.screen1];

			// Only the first radio button with Listindex 1 is used. Index 0 sends
			// correct_travel_zero and any other index sends correct_travel_span. If none is
			// selected, nothing is sent and false is returned.
			for (int i = 0; i < screenControl.RadioButtonList.Length; i++)//write position send
			{
				if (screenControl.RadioButtonList[i].Listindex == 1)				
				{
					// The angle pulldown index is masked to its low nibble so it cannot reach the
					// direction bit. For example, index 2 with ↓ gives 0x80 | 0x02 = 0x82.
					cmd |= (byte)(screenControl.PullDownList[0].Listindex & 0x0F);

					ulong err;
					com.showProgress(1);

					if (i == 0)
					{
						if(com.correct_travel_zero(1, cmd, out err))
						{
							ret = true;
						}
					}
					else
					{
						if(com.correct_travel_span(1, cmd, out err))
						{
							ret = true;
						}
					}
					com.closeProgress();

					break;
				}
			}

			string str;

			if(ret)
			{
				str = getLogStringZeroSpan()  + " " +
					  getLogStringAngle()     + " " +
					  getLogStringIncDec(btn);
				writeLog(str);
			}

			return ret;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Set Input zero, span output Manualy</para>
		/// </summary>
		/// <param name="cmd">Send commnad</param>
		/// <returns>Result, true: Normal end, false: Processing fail</returns>
		private bool executeSetManual(ButtonDispCode cmd)
		{
			bool ret =false;
			string message = "";
			string logString = "";
			int resultData = 0;
			ResourceManager rmSelrinia = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			com = (AVPCommunication)comStack_;
			db = (AVPDatabase)ComStack.db;

			retry=0;

			//Message setting
			if (cmd == ButtonDispCode.setzero)
			{
				message = rm.GetString("30018");
				logString = rm.GetString("30043");
			}
			else
			{
				message = rm.GetString("30020");
				logString = rm.GetString("30044");
			}

			//Execution yes
			if (CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				writeLog(message + ", " + rm.GetString("10079"));	//yes
				com.showProgress(10);

		
				//Command execution
				do
				{
					// The loop continues only while setTravelZeroSpan returns retry. Complete,
					// timeout and error all end it.
					resultData = setTravelZeroSpan(cmd);
				} while (resultData == (int)SetTravelZeroSpanRtnCode.retry);

				com.closeProgress();
			
				//Normal end
				if (resultData == (int)SetTravelZeroSpanRtnCode.complete)
				{
					writeLog(logString);

					CommonCommand.QuestionMessage(rm.GetString("30054"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					writeLog(rm.GetString("30054") + ", OK");

					ret = true;

				}	//timeout
				else if (resultData == (int)SetTravelZeroSpanRtnCode.timeout)
				{
					CommonCommand.ErrorMessage(rmSelrinia.GetString("00179"),"");

					if (cmd == ButtonDispCode.setzero)
					{
						message = rm.GetString("30057") + "\n" + rm.GetString("30058");
					}
					else
					{
						message = rm.GetString("30059") + "\n" + rm.GetString("30060");
					}

					CommonCommand.ErrorMessage(message,"");

				}
				else if (resultData == (int)SetTravelZeroSpanRtnCode.error)
				{
					if (cmd == ButtonDispCode.setzero)
					{
						//ラベル出力が0を読み込みませんでした
						message = rm.GetString("30062");
					}
					else
					{
						//ラベル出力が100を読み込みませんでした
						message = rm.GetString("30063");
					}
	
					CommonCommand.ErrorMessage(rm.GetString("30061") + "\n" + message,"");
				
				}

			}
			else
			{
				//No時の処理を追加
				writeLog(message + ", " + rm.GetString("10080"));	//No
			}
			return ret;

		}
		//<<---
		//<<--- 
		/// <summary>
		/// 	<para>execure function that send zero and span</para>
		/// </summary>
		/// <param name="cmd">AVP command</param>
		/// <returns>execute result</returns>
		private int setTravelZeroSpan(ButtonDispCode cmd)
		{
			bool ret = false;

			com = (AVPCommunication)comStack_;
			db = (AVPDatabase)ComStack.db;


			// ThrowState 8192 is armed only around the set command. When the device answers with
			// that state, the call reports ThrowErrFlg rather than a plain failure. Both settings
			// are cleared again right after the call.
			com.JudgeErrFlg = true;
			com.ThrowState = new long[] { 8192 };

			//Comennd send & Reply receive
			ulong err;
			if (cmd == ButtonDispCode.setzero)
			{
				// A call that fails but sets ThrowErrFlg still counts as sent. The ThrowErrFlg
				// check below then turns it into a retry instead of an error.
				if (com.set_travel_zero(1, out err) || com.ThrowErrFlg)
				{
					ret = true;
				}
			}
			else
			{
				if (com.set_travel_span(1, out err) || com.ThrowErrFlg)
				{
					ret = true;
				}
			}

			com.JudgeErrFlg = false;
			com.ThrowState = null;

			// The retry counter is reset to 0 only in executeSetManual, so the do/while loop there
			// is bounded. Retry is returned while retry is 10 or less, so the command is sent at
			// most 11 times before timeout is returned.
			retry++;

			// A failure without ThrowErrFlg is returned as error immediately and is never retried.
			if (!ret)
			{
				return (int)SetTravelZeroSpanRtnCode.error;
			}

			if (com.ThrowErrFlg)
			{
				//Command Resend
				if (retry > COMMANDRETRY_COUNT)
				{
					return (int)SetTravelZeroSpanRtnCode.timeout;
				}
				else
				{
					return (int)SetTravelZeroSpanRtnCode.retry;
				}
			}


			return (int)SetTravelZeroSpanRtnCode.complete;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Write Travel cut off</para>
		/// </summary>
		/// <param name="mode">Travel cut off 0%/100%</param>
		/// <returns>Write result</returns>
		private SelectChangeRtnCode writedataTravelCutOff(int mode)
		{
			string logStr = "";
			SelectChangeRtnCode rt = SelectChangeRtnCode.cancel;

			double[] CutOff = new double[2];
			CutOff[0] = db.shut_lo.FLP2Double();
			CutOff[1] = db.shut_hi.FLP2Double();

			rt = SelectChangeRtnCode.ok;

			form.AVPForm.ScreenControl screenControl = (form.AVPForm.ScreenControl)alScreenObject[(int)PageScreenCode.screen1];	//Get screen object

			// Only a text box marked with Listindex 1 is written. Otherwise rt stays ok and
			// nothing is sent. Listindex is reset to 0 below in every case.
			if (screenControl.TextBoxList[mode].Listindex == 1)
			{
				rt = SelectChangeRtnCode.next;

				//Setting change ok? Setting change TextBox
				if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					//Rewrite Yes
					writeLog(rm.GetString("10078") + ", " + rm.GetString("10079"));	//yes

					//Write command send & receive
					com = (AVPCommunication)comStack_;
					com.showProgress(1);

					// The text box value is in percent and the device value is a fraction, so the
					// value is divided by 100; for example, 100.5 becomes 1.005. Both limits are
					// always written together, and the side not being edited keeps its current
					// device value.
					CutOff[mode] = Convert.ToDouble(screenControl.TextBoxList[mode].Value) / 100;
					ulong err;
					// If the write fails, rt becomes cancel, which skips the confirmation and
					// leaves SetTravelCutOffFlg unchanged, so no restore is offered later.
					if (!com.write_travel_cut_off(1, CutOff[0], CutOff[1], out err))
					{
						rt = SelectChangeRtnCode.cancel;
					}
					com.closeProgress();

					if(rt == SelectChangeRtnCode.next)
					{
						if (mode == 0)
						{
							logStr = rm.GetString("30030") + " " + 
								     db.getTravelCutOff(CutOff[0]) + "%" + "\n" +
								     rm.GetString("30026") + "\n"; 
						}
						else
						{
							logStr = rm.GetString("30031") + " " + 
								     db.getTravelCutOff(CutOff[1]) + "%" + "\n" +
								     rm.GetString("30026") + "\n"; 
						}


						CommonCommand.InformationMessage(logStr, " ");

						writeLog(logStr + ", OK");
						
						//Flag ON
						SetTravelCutOffFlg[mode] = true;

						rt = SelectChangeRtnCode.ok;
					}
				}
				else
				{
					//Rewrite No
					writeLog(rm.GetString("10078") + ", " + rm.GetString("10080"));	//No
				}
			}

			screenControl.TextBoxList[mode].Listindex = 0;

			return rt;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Remove Travell cut off data</para>
		/// </summary>
		/// <returns>Remove data</returns>
		private bool writedataResetTravel()
		{
			// RetVal stays true, meaning nothing to restore, unless a cut-off was rewritten on
			// this screen. Callers such as the next button move on only when this returns true.
			bool RetVal = true;
			string message = "";
			string logString = "";

			com = (AVPCommunication)comStack_;
			db = (AVPDatabase)ComStack.db;

			//Message setting
			message = rm.GetString("30045") + rm.GetString("10632") + "\n";

			//Which cutoff is setted
			if (SetTravelCutOffFlg[0])
			{
				message = message + rm.GetString("30030") + "\n" +
		                            rm.GetString("30032") + " " + db.getTravelCutOff(SaveTravelCutOff[0]) + rm.GetString("30010") + "\n" +
		                            rm.GetString("30033") + " " + db.getTravelCutOff(db.shut_lo.FLP2Double()) + rm.GetString("30010") + "\n";


				logString = rm.GetString("30040") + " " +
				            db.getTravelCutOff(SaveTravelCutOff[0]) + rm.GetString("30010");

				RetVal = false;
			}

			if (SetTravelCutOffFlg[1])
			{
				message = message + rm.GetString("30031") + "\n" +
		                            rm.GetString("30032") + " " + db.getTravelCutOff(SaveTravelCutOff[1]) + rm.GetString("30010") + "\n" +
		                            rm.GetString("30033") + " " + db.getTravelCutOff(db.shut_hi.FLP2Double()) + rm.GetString("30010") + "\n";

				// When only the 100% side is set, logString starts with a space because it begins
				// empty.
				logString = logString + " " + 
				            rm.GetString("30041")+ " " +
					        db.getTravelCutOff(SaveTravelCutOff[1]) + rm.GetString("30010");


				RetVal = false;
			}

			// If the operator declines the restore, RetVal stays false and the flags stay set, so
			// the next button will not leave the screen.
			if (!RetVal)
			{
				//Overwrite
				if (CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					//Rewrite Yes
					writeLog(message + ", " + rm.GetString("10079"));	//yes

					// The flags are cleared before the write. If the write then fails, false is
					// returned but no restore is offered again.
					SetTravelCutOffFlg[0] = false;
					SetTravelCutOffFlg[1] = false;

					writeLog(logString);

					//Write command send & receive

					com.showProgress(1);

					ulong err;
					if (com.write_travel_cut_off(1, SaveTravelCutOff[0], SaveTravelCutOff[1], out err))
					{
						RetVal = true;
					}
					com.closeProgress();
				}
				else
				{
					//Rewrite No
					writeLog(message + ", " + rm.GetString("10080"));	//No
				}
			}
			return RetVal;
		}
		//<<---
		
		//<<--- 
		/// <summary>
		/// 	<para>CutOff position checking function</para>
		/// </summary>
		/// <param name="mode">0：0% 1：100%</param>
		/// <returns>Return value: next setting value change, ok: no change, cancel: cancel</returns>
		/// <remarks>
		/// 	<para>Check whether the value is there or not in screen when it is changed；to change control according t o it and boot dialog</para>
		/// </remarks>
		private SelectChangeRtnCode checkTravelCutOff(int mode)
		{
			bool checkResult = false;
			double db_shut;
			string message = "";
			SelectChangeRtnCode result = SelectChangeRtnCode.ok;

			db = (AVPDatabase)ComStack.db;

			if (mode == 0)
			{
				//change 0%
				db_shut = db.shut_lo.FLP2Double();
				// The 0% dialog appears only while the stored low cut-off is at or above 0%. A
				// value already below zero, the -19999 to -0.0001 range of the text box, skips it
				// and returns ok.
				if (db_shut * 100 >= 0)
				{										
					message = rm.GetString("30030") + "  " + db.getTravelCutOff(db_shut) + "%" + "\n" +
						      rm.GetString("30023") + "\n" +
						      rm.GetString("30024") + "\n";

					checkResult = true;
				}
			}
			else
			{
				//change 100%
				db_shut = db.shut_hi.FLP2Double();
				// The 100% dialog appears only while the stored high cut-off is at or below 100%.
				// A value already above 100 skips it and returns ok.
				if (db_shut * 100 <= 100)
				{
					message = rm.GetString("30031") + "  " + db.getTravelCutOff(db_shut) + "%" + "\n" +
						      rm.GetString("30027") + "\n" +
						      rm.GetString("30028") + "\n";

					checkResult = true;
				}
			}
			
			if (checkResult)
			{
				switch (CommonCommand.QuestionMessage(message, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1))
				{
					//yes
					case DialogResult.Yes:
					{
						writeLog(message + ", " + rm.GetString("10079"));	//yes
						SetTravelCutOffFlg[mode] = false;
						//Screen 0% → 0.0100 ⇒ 0.0093  to reset to screen and not to write 
						screenControl.TextBoxList[mode].Value = db.getTravelCutOff(db_shut);

						screenControl.TextBoxList[mode].Listindex = 0;
						result = SelectChangeRtnCode.next;	
						break;
					}

					//No
					case DialogResult.No:
					{
						writeLog(message + ", " + rm.GetString("10080"));	//No
						result = SelectChangeRtnCode.ok;

						break;
					}

					//cancel
					case DialogResult.Cancel:
					{
						writeLog(message + ", " + rm.GetString("10626"));	//cancel
						result = SelectChangeRtnCode.cancel;

						break;
					}
				}
			}
			//No problem
			return result;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>According to the angle select change the control of screen</para>
		/// </summary>
		private void setAngleScreen()
		{
			// The up and down buttons and the angle pulldown are disabled first. They are
			// re-enabled only when a zero or span radio is selected.
			screenControl.ButtonList[(int)frmAVPZeroSpanAdjust.ButtonButtonCode.up].Enabled		= false;
			screenControl.ButtonList[(int)frmAVPZeroSpanAdjust.ButtonButtonCode.down].Enabled	= false;
			screenControl.PullDownList[(int)frmAVPZeroSpanAdjust.PullDownListCode.AngleAdj].Enabled	= false;

			for (int i = 0; i < screenControl.RadioButtonList.Length; i++)
			{
				if (screenControl.RadioButtonList[i].Listindex == 1)
				{
					screenControl.PullDownList[(int)frmAVPZeroSpanAdjust.PullDownListCode.AngleAdj].Enabled	= true;
					screenControl.ButtonList[(int)frmAVPZeroSpanAdjust.ButtonButtonCode.up].Enabled			= true;
					screenControl.ButtonList[(int)frmAVPZeroSpanAdjust.ButtonButtonCode.down].Enabled		= true;
					return;
				}
			}
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Based value of studying referred device, display according to screen</para>
		/// </summary>
		private void setData()
		{
			db = (AVPDatabase)ComStack.db;

			form.AVPForm.ScreenControl screenControl = (form.AVPForm.ScreenControl)alScreenObject[(int)PageScreenCode.screen1];

			screenControl.LabelList[(int)LabelCtlCode.AFVControlmA].Value	= db.getmA(this.Input_mA);
			screenControl.LabelList[(int)LabelCtlCode.AFVControlPer].Value	= db.getPercent(this.InputPer);
			screenControl.LabelList[(int)LabelCtlCode.TravelControl].Value	= db.getTravel(this.Travel);

			alScreenObject[(int)PageScreenCode.screen1] = screenControl;
			this.screenControl = (form.AVPForm.ScreenControl)alScreenObject[page];

			//By log output
			screenWriteLog();
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Acquire log instance and output log</para>
		/// </summary>
		/// <param name="str">Log string to output</param>
		private void writeLog(string str)
		{
			LogOut lg = LogOut.GetInstance();
			lg.write_log(Title, str);
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>Log wrote function</para>
		/// </summary>
		private void screenWriteLog()
		{
			string msg = "";

			form.AVPForm.ScreenControl screenControl = (form.AVPForm.ScreenControl)alScreenObject[(int)PageScreenCode.screen1];

			// Labels 0 to 2 are paired with value labels 6 to 8 and unit labels 3 to 5. This
			// relies on the LabelList order built in designDisplay.
			for (int i = 0; i <= 2; i++)
			{
				//"Output Zero : 11.92 mA ", " Output Span : 100.00 ", "Travel : "
				msg += screenControl.LabelList[i].Value + ":" + screenControl.LabelList[i+6].Value + " " + 
							  screenControl.LabelList[i+3].Value + ", "; 
			}

			if (!msg.Equals(""))
			{
				// Trailing spaces are trimmed first, so the final ", " separator can be removed.
				msg = msg.TrimEnd();
				msg = msg.TrimEnd(',');
			}
			writeLog(msg);
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>get log string about zero span</para>
		/// </summary>
		/// <returns>zero span string</returns>
		private string getLogStringZeroSpan()
		{
			string wkstr = "";

			//whether selected and acquire
			form.AVPForm.ScreenControl screenControl = (form.AVPForm.ScreenControl)alScreenObject[(int)PageScreenCode.screen1];

			for (int i = 0; i < screenControl.RadioButtonList.Length; i++)
			{
				if (screenControl.RadioButtonList[i].Listindex == 1)
				{
					switch (i)
					{
						case 0:
							wkstr = rm.GetString("30036");
							break;

						case 1:
							wkstr = rm.GetString("30037");
							break;

						default:
							break;
					}
					break;
				}
			}
			return wkstr;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>get log string about angle</para>
		/// </summary>
		/// <returns>angle string</returns>
		private string getLogStringAngle()
		{
			string wkstr = "";

			//whether selected and acquire
			form.AVPForm.ScreenControl screenControl = (form.AVPForm.ScreenControl)alScreenObject[(int)PageScreenCode.screen1];

			// Listindex is used directly as an item index, so it must lie within the five angle
			// items.
			wkstr = screenControl.PullDownList[0].ListItem[screenControl.PullDownList[0].Listindex];

			return wkstr;
		}
		//<<---

		//<<--- 
		/// <summary>
		/// 	<para>get log string about increase/decrease</para>
		/// </summary>
		/// <returns>increase/decrease string</returns>
		private string getLogStringIncDec(ButtonDispCode btn)
		{
			string wkstr = "";

			switch (btn)
			{
				case ButtonDispCode.up:
					wkstr = rm.GetString("30038");
					break;

				case ButtonDispCode.down:
					wkstr = rm.GetString("30039");
					break;

				default:
					break;
			}

			return wkstr;
		}
		//<<---

	}

}
