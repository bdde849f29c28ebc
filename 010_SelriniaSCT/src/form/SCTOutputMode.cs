/*
 * Shows and changes a device output rate. Menu buttons pick a preset fraction, a typed value or a
 * clear, and ask the user to confirm first. Each change is sent through comStack_, followed by a
 * second-status read and an output read; the value read back is stored in ot_, shown in label[1]
 * through the database formatter and logged. The back, home, setting, summary and view buttons all
 * go through checkBack. If status bit 0x10 is set, checkBack asks the user to clear the output
 * mode before the form may be left. designDisplay assigns com_, so it must run before any method
 * that uses com_.
 */
using System;
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;
using System.Windows.Forms;


namespace Selrinia.SCT.form
{
	/// <summary>
	/// SCT output mode form
	/// </summary>
	public class SCTOutputMode : TwoColumnsForm
	{
		#region variable

		// for Resorce file
		private ResourceManager		rm_;

		// for log file
		private LogOut						log_;
		
		/// <summary>
		/// Refers to the same object as comStack_, cast to SCTCommunication in designDisplay, so
		/// flags set through either reference are seen through the other; it stays null until
		/// designDisplay runs.
		/// </summary>
		private SCTCommunication	com_;

		/// <summary>
		/// Holds the last rate read back from the device, never the requested one; setData turns it
		/// into the text of label[1].
		/// </summary>
		protected float				ot_ = 0;					// Output rate

		#endregion

		#region constructor
		public SCTOutputMode()
		{
			app_.getSession();
			// All dialog and log text in this form is looked up from this resource manager by
			// numeric key.
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

		
			log_ = LogOut.GetInstance();
		}
		#endregion

		#region override
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// Indexes 1 to 5 pass the fractions 0, 0.25, 0.5, 0.75 and 1.0 to setOutput, and their
		/// success is not reported. Index 6 returns 3 only when the typed value was applied. Every
		/// other case returns 0.
		/// </summary>
		public override int btnMenu_Click(int index)
		{
			int	rtn = 0;

			switch(index)
			{
				case 1 :
					(this as SCTOutputMode).setOutput(0.0, rm_.GetString("10328"));
					break;
				case 2 :
					(this as SCTOutputMode).setOutput(0.25, rm_.GetString("10329"));
					break;
				case 3 :
					(this as SCTOutputMode).setOutput(0.50, rm_.GetString("10330"));
					break;
				case 4 :
					(this as SCTOutputMode).setOutput(0.75, rm_.GetString("10331"));
					break;
				case 5 :
					(this as SCTOutputMode).setOutput(1.0, rm_.GetString("10332"));
					break;
				case 6 :
					if ((this as SCTOutputMode).setAnyValue())
					{
						rtn = 3;
					}
					break;
				case 10 :
					clearOutput();
					break;
			}
			return rtn;
		}

		public override int btnCommand_Click(int index)
		{
			int	rtn = 0;
			int				i;
			
			switch(index)
			{
				// Index 2 rereads the output and status without leaving the form, even if the read
				// fails.
				case 2 :
					collectdata1();
					break;
				case 9 :
					// checkBack returns 0 when leaving is allowed, 1 when the user cancelled and 2
					// when a device call failed. These map to return codes 1, 3 and 2.
					i = checkBack();
					if (i == 0)
					{
						prevMenu();
						rtn = 1;
					}
					else if (i == 2)
					{
					    writeLog_BackHomeErr();
						rtn = 2;
					}
					else
					{
						rtn = 3;
					}
					break;
			}
			return rtn;
		}

		public override int btnHome_Click(int index)
		{
			int rtn = 0;
			// Only index 9 is handled; home passes false, so a failed check is reported without
			// the message box and log that the other three buttons show.
			if (index == 9) 
			{				
				rtn = this.tapMenuButton(false);				
			}
			return rtn;
		}

		public override int btnSetting_Click(int index)
		{
			int rtn = 0;
			if (index == 9) 
			{				
				rtn = this.tapMenuButton(true);				
			}
			return rtn;
		}

		public override int btnSummary_Click(int index)
		{
			int rtn = 0;
			if (index == 9) 
			{				
				rtn = this.tapMenuButton(true);				
			}
			return rtn;
		}

		public override int btnView_Click(int index)
		{
			int rtn = 0;
			if (index == 9) 
			{				
				rtn = this.tapMenuButton(true);				
			}
			return rtn;
		}

		/// <summary>
		/// Translates checkBack for the top buttons: 2 becomes 1, 1 becomes 2 and 0 stays 0. For
		/// example, a cancelled clear prompt returns 2.
		/// </summary>
		private int tapMenuButton(bool flag)
		{
			int rtn = 0;

			int	i = checkBack();
			if (i == 2)
			{
				if (flag) 
				{				
					this.writeLog_BackHomeErr();				
				}				
				rtn = 1;
			}
			else if (i == 1)
			{
				rtn = 2;
			}

			return rtn;
		}
	
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Output set.
		/// </summary>
		/// <param name="mode">Nozzle output rate</param>
		/// <returns>set result</returns>
		///////////////////////////////////////////////////////////////////////
		private	bool setOutput(double mode, string msg)
		{
			// Returns true when the value was applied or the user declined. It returns false only
			// when a device call fails after confirmation.
			bool	rtn = false;
			ulong	p;
			float	f;

			// Button2 makes the negative answer the default, so pressing Enter does not change the
			// device.
			DialogResult result = CommonCommand.QuestionMessage(String.Format(rm_.GetString("10224"), msg).ToString() + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2);

			if (result == DialogResult.Yes)
			{
				log_.write_log(title_, String.Format(rm_.GetString("10224"), msg).ToString() + " " + rm_.GetString("10161") + ", " + rm_.GetString("10079"));

				comStack_.showProgress(3);

				// The three calls are chained, so each runs only if the one before it succeeded;
				// the progress bar is closed either way.
				if (comStack_.set_output_mode(1, mode, out p)) 	// 1st #:0x50C
				{
					//4 第2ステータス
					if (com_.read_second_status(true, 1, out p))
				{
					if (comStack_.readOutput(1, out p, out f))
					{
						ot_ = f;
						setData();
						rtn = true;
					}
				}
				}

				comStack_.closeProgress();

				if (rtn)
				{
					// The fraction is logged as a percentage; for example, 0.25 is logged as 25.
					log_.write_log(Title, rm_.GetString("10225") + " " + (mode*100.0).ToString() + rm_.GetString("20279"));

					writeLog();
				}
			}
			else
			{
				log_.write_log(title_, String.Format(rm_.GetString("10224"), msg).ToString() + " " + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
				rtn = true;
			}

			return rtn;
		}
		
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Clear Output mode.
		/// </summary>
		/// <returns>bool</returns>
		///////////////////////////////////////////////////////////////////////
		private bool clearOutput()
		{
			bool	ret = false;

			DialogResult result = CommonCommand.QuestionMessage(rm_.GetString("20278") + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2);

			if (result == DialogResult.Yes)
			{
				log_.write_log(title_, rm_.GetString("20278") + rm_.GetString("10161") + ", " + rm_.GetString("10079"));

				comStack_.showProgress(3);

				ulong	p;
				float	f;
				bool	proceed = true;

				//0x046E 
				comStack_.JudgeErrFlg = true;
				comStack_.ThrowState = new Int64[]{0x0200}; 
				if (!comStack_.clr_output_mode(1, out p)) 	// 1st #:0x50C
				{
					if (com_.ThrowErrFlg)
					{
						com_.setProgressValue();
					}
					else
					{
						com_.JudgeErrFlg = false;
						com_.ThrowState = null;
						proceed = false;
					}
				}

				if (proceed)
				{
					// Resetting here keeps the error handling from applying to the status and
					// output reads that follow.
					comStack_.JudgeErrFlg = false;
					comStack_.ThrowState = null;

					//5 第2ステータス
					if (com_.read_second_status(true, 1, out p))
					{
						if (comStack_.readOutput(1, out p, out f))
						{
							ot_ = f;
							setData();
							ret = true;
						}
					}
				}

				comStack_.closeProgress();

				if (ret)
				{
					log_.write_log(Title, rm_.GetString("10227"));

					writeLog();
				}
			}
			else
			{
				log_.write_log(title_,rm_.GetString("20278") + rm_.GetString("10161") + ", " + rm_.GetString("10080"));

				// Declining counts as success, so the caller does not treat it as a failure.
				ret = true;
			}

			return ret;

		}
		
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Output mode collect data.
		/// </summary>
		/// <returns>bool</returns>
		///////////////////////////////////////////////////////////////////////
		public override  bool collectdata()
		{
			bool	rtn = false;

			comStack_.showProgress(1);
			// Only the output is read here, and a failed read returns the user to the previous
			// menu.
			if (comStack_.readOutput(1, out ulong p, out float f))
			{
				ot_ = f;
				setData();
				rtn = true;
			}

			comStack_.closeProgress();
			if (!rtn)
				prevMenu();
			else
			{
				writeLog();
			}
			return rtn;
		}
		
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Output mode collect data.
		/// </summary>
		/// <returns>bool</returns>
		///////////////////////////////////////////////////////////////////////
		protected bool collectdata1()
		{
			bool			   rtn = false;
			comStack_.showProgress(2);

			SCTCommunication com = (SCTCommunication)comStack_;
			// Short-circuit evaluation means the status is read only after the output read
			// succeeds; a failure leaves the form open.
			if (comStack_.readOutput(1, out _, out float f) && com.read_second_status(true, 1, out _))
			{
						ot_ = f;
						setData();
						rtn = true;
					}
			comStack_.closeProgress();

			if (rtn)
			{
				writeLog();
			}
			return rtn;
		}
		
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Output rate set.
		/// </summary>
		///////////////////////////////////////////////////////////////////////
		private void setData()
		{
			SCTDatabase db = (SCTDatabase)comStack_.db;

			// The database converts the raw float into the caption, so what is shown depends on
			// its formatting.
			label[1].Caption = db.getOutput(ot_);
		}

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Form design.
		/// </summary>
		/// <returns>bool</returns>
		///////////////////////////////////////////////////////////////////////
		public override bool designDisplay()
		{
			// This cast must come first because the other handlers call com_ directly.
			com_ = (SCTCommunication)comStack_;

			//------Title設定-------
			title_ = rm_.GetString("10066");

			//------画面下部の戻るボタン文字列-------
			txtCommandButton = new String[]	{rm_.GetString("10038"), 
											"",
											""};


			//------トップボタンの文字列設定-------
			topButton[0] = new ColControl(rm_.GetString("10217"), "",1);
			topButton[1] = new ColControl(rm_.GetString("10218"), "",1);
			topButton[2] = new ColControl(rm_.GetString("10219"), "",1);
			topButton[3] = new ColControl(rm_.GetString("10220"), "",1);
			topButton[4] = new ColControl(rm_.GetString("10221"), "",1);
			topButton[5] = new ColControl(rm_.GetString("10222"), "",1);
			topButton[9] = new ColControl(rm_.GetString("10223"), "",1);


			label[0] = new ColControl(rm_.GetString("20152"), "", 0);
			// This empty caption is later filled by setData.
			label[1] = new ColControl("", "", 2);
			label[2] = new ColControl(rm_.GetString("10201"), "", 0);

			commandButton[0] = new ColControl(rm_.GetString("10038"), "",1);
			commandButton[1] = new ColControl(rm_.GetString("10039"), "",1);
			return false;

		}

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Read Manual
		/// </summary>
		/// <returns>無し</returns>
		///////////////////////////////////////////////////////////////////////
		public override void dispManual()
		{
			string	path = getFilePath(SCTConstant.DEVICE_SCT);

			manualShow(path, SCTConstant.MANUAL_OUTPUT_MODE);
			
		}
		
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// モニタ画面
		/// </summary>
		/// <returns>無し</returns>
		///////////////////////////////////////////////////////////////////////
		private void dispAny() 
		{
			SessionContext	session = app_.getSession();

			// Only writes the next-display values into the session; no navigation happens here.
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY,	NextDisplayForm.nextOutPutMode);
			session.setAttribute(Constant.SESSION_DISPLAYFORM,	displayForms.displayOutputMode);
		}
		
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Menu beack button precondition checking
		/// </summary>
		/// <returns>bool</returns>
		///////////////////////////////////////////////////////////////////////
		private int checkBack() 
		{
			SCTDatabase db = (SCTDatabase)comStack_.db;
			ulong p;
			// Starting at 2 means that a failed status refresh, or a failed step in the clear
			// sequence, reports a communication error.
			int rtn = 2;

			bool ret = true;

			// A fresh second status is read only when db.gs is 1; otherwise the stored status2 is
			// used.
			if (db.gs == 1)
			{
				comStack_.showProgress(1);
				//通信該当箇所切替
				if (!com_.read_second_status(true, 1, out p)) 
				{
					ret = false;
				}
				comStack_.closeProgress();
			}
		
			if (ret)
			{
				byte	a = db.status2[2];
				int	b = 0x10;

				// Tests bit 0x10 of the third status byte: 0x13 & 0x10 gives 0x10 and prompts for
				// a clear, while 0x03 gives 0 and allows leaving at once.
				int	c = (a & b);
				if (c == b)
				{				
					DialogResult result = CommonCommand.QuestionMessage(rm_.GetString("10226"), "",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
			
					if (result == DialogResult.OK)
					{
						log_.write_log(title_,rm_.GetString("10226") + ", " + rm_.GetString("10232"));

						comStack_.showProgress(2);
						bool	proceed = true;
						//0x046E
						comStack_.JudgeErrFlg = true;
						comStack_.ThrowState = new Int64[]{0x0200}; 
						// Uses the same tolerated-failure handling as clearOutput. Leaving is
						// allowed only when the status read after the clear succeeds.
						if (!comStack_.clr_output_mode(1, out p))
						{
							if (com_.ThrowErrFlg)
							{
								com_.setProgressValue();
							}
							else
							{
								com_.JudgeErrFlg = false;
								com_.ThrowState = null;
								proceed = false;
							}
						}

						if (proceed)
						{
							log_.write_log(title_,rm_.GetString("10227"));

							comStack_.JudgeErrFlg = false;
							comStack_.ThrowState = null;

							//6 第2ステータス
							if (com_.read_second_status(true, 1, out p)) 
							{
							rtn = 0;
							}
						}

						comStack_.closeProgress();
					}
					else
					{
						log_.write_log(title_, rm_.GetString("10226") + ", " + rm_.GetString("10175"));

						rtn = 1;
					}
				}
				else
				{
					rtn = 0;
				}

			}
			return rtn;
		}

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Output set.
		/// </summary>
		/// <returns>set result</returns>
		///////////////////////////////////////////////////////////////////////
		private bool setAnyValue()
		{
			bool	rtn = false;
			ulong	p;
			float	f;
			// The caption is read as a percentage, so "40" becomes 0.4. Double.Parse throws on
			// text that is not a number in the current culture.
			double	x = Double.Parse(label[3].Caption)/100;

			comStack_.showProgress(3);

			if (comStack_.set_output_mode(1, x, out p)) 	// 1st #:0x50C
			{
				//7 第2ステータス
				if (com_.read_second_status(true, 1, out p)) 
				{
					if (comStack_.readOutput(1, out p, out f))
					{
						ot_ = f;
						setData();
						rtn = true;
				}
			}
			}

			comStack_.closeProgress();

			// Unlike setOutput, a failure here also returns the user to the previous menu.
			if (!rtn)
				prevMenu();
			else
			{
				log_.write_log(title_, rm_.GetString("10225") + " " + label[3].Caption + rm_.GetString("20279"));

				writeLog();
			}
			return rtn;
		}

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 出力率ログ
		/// </summary>
		/// <returns>bool</returns>
		///////////////////////////////////////////////////////////////////////
		private void writeLog()
		{
			// Logs the caption of label[1], so it must run after setData has refreshed it.
			log_.write_log(Title, rm_.GetString("20152") + " " + label[1].Caption + " " + rm_.GetString("10201")); 
		}

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 通信中フラグがONだったのでそれ以上は処理を進めないログ
		/// </summary>
		/// <returns>bool</returns>
		///////////////////////////////////////////////////////////////////////
		private void writeLog_BackHomeErr()
		{
			CommonCommand.InformationMessage(rm_.GetString("20204"), "");
			log_.write_log(Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
		}

		#endregion

	}
}
