/*
 * Drives the analog output screen. It lays out its button and label slots and reads the current
 * output from the device through comStack_. It shows that output as a one-decimal value in label
 * 13 and lets the operator force the output to a fixed fraction or to the value in label 13, or
 * clear it. Each device write is followed by a read-back, and output_ and the label change only
 * when both succeed; the shown line is then written to the log. The Back, Summary and Setting
 * handlers first call checkBack, which may offer to clear an output still forced on the device.
 */
namespace Selrinia.MAGNEW.form
{
	using System.Windows.Forms;
	using System.Collections;
	using System.Resources;
	using Selrinia.Comm.SFCabst;
	using Selrinia.MAGNEW;

	/// <summary>
	/// Fig96
	/// Analog Output Setting User Interface
	/// </summary>
	public class MAGNEWAnalogOutput : MAGNEWPnlOutputForm
	{
		/// <summary>
		/// Bounds for the value entered at button 7, kept as strings: 0.0 to 100.0 unless the
		/// device is the 4-wire type, which gets 0.0 to 115.0; setInputPadInfo picks the pair.
		/// </summary>
		private static readonly string INPUTPAD_MIN_OUTPUT_2W = "0.0";
		private static readonly string INPUTPAD_MAX_OUTPUT_2W = "100.0";

		private static readonly string INPUTPAD_MIN_OUTPUT_4W = "0.0";
		private static readonly string INPUTPAD_MAX_OUTPUT_4W = "115.0";

		private ResourceManager rm_ = null;
		private MAGNEWForm.ScreenControl sc_ = null;
		private LogOut log_ = null;
		/// <summary>
		/// Last output value read back from the device; setData turns it into text through the
		/// database for label 13.
		/// </summary>
		private float output_;

		public MAGNEWAnalogOutput() : base()
		{
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			sc_ = GetInstance();
		}

		////////////////////////////////////////////////////////////////////
		// abstract 
		////////////////////////////////////////////////////////////////////
		// Sets description elements.
		public override bool designDisplay()
		{
			title_ = rm_.GetString("30009");

			ArrayList alTmp = new ArrayList ();

			sc_.ButtonList[0] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("10217"),0,null,false,"0","","","","",0);
			sc_.ButtonList[1] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("10218"),0,null,false,"0","","","","",0);
			sc_.ButtonList[2] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("10219"),0,null,false,"0","","","","",0);
			sc_.ButtonList[3] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("10220"),0,null,false,"0","","","","",0);
			sc_.ButtonList[4] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("10221"),0,null,false,"0","","","","",0);
			// Slot 7 differs from the others by mode "2" and an extra string; setInputPadInfo
			// later gives it its input pad range and digits.
			sc_.ButtonList[7] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("30164"),0,null,false,"2",rm_.GetString("30297"),"","","",0);
			sc_.ButtonList[11] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("30273"),0,null,false,"0","","","","",0);

			sc_.LabelList[6] = new MAGNEWForm.ColControl(true,true,0,rm_.GetString("20152"),0,null,false,"0","","","","",0);
			// Label 13 holds the output value: setData writes it, writeLog logs it between labels
			// 6 and 20, and setAnyValue parses it back as a percentage.
			sc_.LabelList[13] = new MAGNEWForm.ColControl(true,true,2,"",0,null,false,"0","","","","",0);
			sc_.LabelList[20] = new MAGNEWForm.ColControl(true,true,0,rm_.GetString("10201"),0,null,false,"0","","","","",0);

			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("10038"),0,null,false,"0","","","","",0);
			sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("10039"),0,null,false,"0","","","","",0);

			// A single page, so page 0 is the only index into alScreenObject.
			alTmp.Add(sc_);		// create element _0

			this.alScreenObject = alTmp;

			page = 0;
			screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];

			return false;
		}

		// Displays the operation procedure.
		public override void dispManual()
		{
			string file_path = base.getFilePath (Selrinia.MAGNEW.MAGNEWConstant.DEVICE_MAGNEW) ;
			base.manualShow (file_path, MAGNEWConstant.MANUAL_ANALOG_OUTPUT);
		}

		public override bool collectdata()
		{
			bool result = true;

			// Device connection
			result = readCommand ();
			// On a failed read the form records a return to the output check menu instead of
			// showing a value.
			if ( result )
			{
				// Display settings
				setData();

				// Log display
				writeLog();
			}
			else
			{
				prevMenu();
			}

			return result;
		}

		// Display.
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// Footer commands: index 1 leaves only if checkBack allows it, otherwise RET_ERR keeps the
		/// form; index 2 rereads and redisplays the output, and a failed read leaves the label and
		/// log as they were.
		/// </summary>
		public override int btnCommand_Click(int index)
		{
			int retCode = Constant.RET_OK;
			
			switch(index)
			{
				case 1:		// "Back"
					if ( checkBack() )
						prevMenu();
					else
						retCode = Constant.RET_ERR;				// Not displayed when "next Menu", at cancel,.
					break;
				case 2:		// "Update"
					if ( readCommand () )
					{
						setData();
						writeLog();
					}
					break;
			}

			return retCode;
		}

		public override int btnMenu_Click(int index)
		{
			int retCode = Constant.RET_OK;

			switch(index)
			{
				// The first argument is the fraction of full output, 0 to 1; the string is the
				// item name placed in the confirmation text.
				case 1:		// "Minimum(0%) Output"
					setOutput(0d, rm_.GetString("10328"));
					break;
				case 2:		// "25% Output"
					setOutput(0.25d, rm_.GetString("10329"));
					break;
				case 3:		// "50% Output"
					setOutput(0.5d, rm_.GetString("10330"));
					break;
				case 4:		// "75% Output"
					setOutput(0.75d, rm_.GetString("10331"));
					break;
				case 5:		// "Maximum(100%) Output"
					setOutput(1d, rm_.GetString("10332"));
					break;

				case 8:		// Set Any Value
					if ( setAnyValue() )
						retCode = Constant.RET_ERR;
					break;
				case 12:	// "Clear Output"
					clearOutput();
					break;
			}
			return retCode;
		}

		public override int selectChange(int index)
		{
			return Constant.RET_OK;
		}

		public override int btnHome_Click(int index)
		{
			int retCode = Constant.RET_OK;

			if ( index == 1 )		// "Back"
			{
				if ( ! checkBack() )	// Not displayed when "next Menu", at cancel,.
					retCode = Constant.RET_ERR;
			}

			return retCode;
		}

		/// <summary>
		/// RET_ERR only when checkBack refuses; the empty branch means leaving is allowed.
		/// </summary>
		public override int btnSummary_Click(int index)
		{
			int retCode = Constant.RET_OK;

			if ( checkBack() )	// Not displayed when "next Menu", at cancel,.
			{
			}
			else
			{
				retCode = Constant.RET_ERR;
			}

			return retCode;
		}

		public override int btnSetting_Click(int index)
		{
			int retCode = Constant.RET_OK;

			if ( checkBack() )	// Not displayed when "next Menu", at cancel,.
			{
			}
			else
			{
				retCode = Constant.RET_ERR;
			}

			return retCode;
		}

		public override int btnView_Click(int index)
		{
			int retCode = Constant.RET_OK;

			if ( index == 1 )		// "Back"
			{
				if ( ! checkBack() )	// Not displayed when "next Menu", at cancel,.
					retCode = Constant.RET_ERR;
			}

			return retCode;
		}

		/// <summary>
		/// Sets up button 7's input pad before entry: mode "3", five digits, and a range chosen by
		/// device type, e.g. 0.0 to 115.0 for the 4-wire type.
		/// </summary>
		public override void setInputPadInfo(int index)
		{
			MAGNEWDatabase mdb = (MAGNEWDatabase)comStack_.db;

			string MIN_OUTPUT = INPUTPAD_MIN_OUTPUT_2W;
			string MAX_OUTPUT = INPUTPAD_MAX_OUTPUT_2W;

			if ( mdb.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W )
			{
				MIN_OUTPUT = INPUTPAD_MIN_OUTPUT_4W;
				MAX_OUTPUT = INPUTPAD_MAX_OUTPUT_4W;
			}

			sc_.ButtonList[7].InputPadMode = "3";
			sc_.ButtonList[7].InputDigit = 5;
			sc_.ButtonList[7].InputPadMin = MIN_OUTPUT;
			sc_.ButtonList[7].InputPadMax = MAX_OUTPUT;
			sc_.ButtonList[7].Adjustment = rm_.GetString("30009");	// Adjustment item name
		}

		/// <summary>
		/// Fig97
		/// Retrieve data.
		/// </summary>
		private bool readCommand()
		{
			bool result = true;
			ulong errCommand;

			//Show progress dialog
			comStack_.showProgress(MAGNEWConstant.COMMAND_OUTPUT);

			// readOutput fills output_ directly through its out argument, and the progress dialog
			// is closed whether or not it succeeded.
			if ( ! comStack_.readOutput(MAGNEWConstant.COMMAND_OUTPUT, out errCommand, out output_) )
			{
				result = false;
			}

			//Close progress dialog
			comStack_.closeProgress();

			return result;
		}

		/// <summary>
		/// Formats the database text for output_ to one decimal and puts a space before positive
		/// values, e.g. "12.345" becomes " 12.3", "0" becomes "0.0" and "-3" becomes "-3.0"; text
		/// that is not numeric goes into label 13 unchanged.
		/// </summary>
		private void setData()
		{
			MAGNEWDatabase mdb = (MAGNEWDatabase)comStack_.db;

			string temp = mdb.getOutput(output_);
			if ( Check.checkIsNumeric(temp) )
			{
				temp = double.Parse(temp).ToString("F1");
				if ( double.Parse(temp) > 0 )      // Plus is plus
				{
					temp = " " + temp;
				}
			}
			sc_.LabelList[13].Value = temp;
		}

		/// <summary>
		/// Asks for confirmation with the second button as default, logs the answer, then writes
		/// the fraction and reads it back. Declining returns true; false comes only from a failed
		/// write or read-back. On success the percentage is logged, e.g. mode 0.25 logs "25.0".
		/// </summary>
		private bool setOutput(double mode, string msg)
		{
			bool result = false;
			ulong errCommand;
			float tempOutput_;
			string logOut1;
			string logOut2;

			logOut1 = string.Format(rm_.GetString("30150"), msg).ToString();
			DialogResult result_msg = Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(logOut1, "", MessageBoxDefaultButton.Button2);
			if ( result_msg == DialogResult.Yes )
			{
				log_.write_log(title_, string.Format(logOut1 + ", " + rm_.GetString("10079")));
				//Show progress dialog
				comStack_.showProgress(MAGNEWConstant.COMMAND_ANALOG_OUTPUT_SETTING);

				// The read-back runs only if the write succeeded, and output_ keeps its old value
				// unless both pass.
				if ( comStack_.set_output_mode( MAGNEWConstant.COMMAND_OUTPUT, mode, out errCommand ) &&		
					comStack_.readOutput(MAGNEWConstant.COMMAND_OUTPUT, out errCommand, out tempOutput_) )
				{
					output_ = tempOutput_;
					result = true;
				}

				//Close progress dialog
				comStack_.closeProgress();

				if ( result )
				{
					setData();
					logOut2 = string.Format(rm_.GetString("30151"), (mode*100d).ToString("F1"));
					log_.write_log(Title, logOut2);
					writeLog();
				}
			}
			else
			{
				log_.write_log(title_, string.Format(logOut1 + ", " + rm_.GetString("10080")));
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Same confirm, write and read-back pattern as setOutput, but it clears the output and
		/// also rereads the full status; all three commands must succeed before output_ and the
		/// label change.
		/// </summary>
		private bool clearOutput()
		{
			bool result = false;
			ulong errCommand;
			float tempOutput_;

			DialogResult result_msg = Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm_.GetString("30152"), "", MessageBoxDefaultButton.Button2);
			if ( result_msg == DialogResult.Yes )
			{
				log_.write_log(title_, rm_.GetString("30152")+ ", " + rm_.GetString("10079"));
				//Show progress dialog
				comStack_.showProgress(MAGNEWConstant.COMMAND_ANALOG_OUTPUT_CLEAR);

				if ( comStack_.clr_output_mode( MAGNEWConstant.COMMAND_OUTPUT, out errCommand ) && 
					comStack_.readOutput(MAGNEWConstant.COMMAND_OUTPUT, out errCommand, out tempOutput_) &&
					comStack_.readStatus(true, MAGNEWConstant.READ_ALL, out errCommand) )
				{
					output_ = tempOutput_;
					result = true;
				}

				//Close progress dialog
				comStack_.closeProgress();

				if ( result )
				{
					setData();
					log_.write_log(Title, rm_.GetString("30153"));
					writeLog();
				}
			}
			else
			{
				log_.write_log(title_, rm_.GetString("30152")+ ", " + rm_.GetString("10080"));
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Takes the value shown in label 13 as a percentage, e.g. " 57.5" gives 0.575, and writes
		/// it and reads it back without asking. double.Parse throws if the label holds text that
		/// setData passed through unformatted.
		/// </summary>
		private bool setAnyValue()
		{
			bool result = false;
			ulong errCommand;
			float tempOutput_;

			double mode = double.Parse( (sc_.LabelList[13].Value) ) / 100d;

			//Show progress dialog
			comStack_.showProgress(MAGNEWConstant.COMMAND_ANALOG_OUTPUT_SETTING);

			if ( comStack_.set_output_mode( MAGNEWConstant.COMMAND_OUTPUT, mode, out errCommand ) &&		
				comStack_.readOutput(MAGNEWConstant.COMMAND_OUTPUT, out errCommand, out tempOutput_) )
			{
				output_ = tempOutput_;
				result = true;
			}

			//Close progress dialog
			comStack_.closeProgress();

			if ( result )
			{
				setData();
				log_.write_log(Title, string.Format(rm_.GetString("30151"), (mode*100d).ToString("F1")));
				writeLog();
			}

			return result;
		}

		/// <summary>
		/// Decides whether the form may be left. When the low four bits of gs equal 1, the full
		/// status is read first, and a failed read returns true at once. If bit value 16 of
		/// status[1] is set, the user is asked to clear the output: OK clears it and rereads
		/// status, and Cancel returns false, which callers turn into RET_ERR.
		/// </summary>
		private bool checkBack()
		{
			MAGNEWDatabase mdb = (MAGNEWDatabase)comStack_.db;
			ulong errCommand;
			bool rt = true;

			if ( (mdb.gs & 0x0f) == 1 ) // if it don't read status yet
			{
				comStack_.showProgress(MAGNEWConstant.READ_ALL);
				if ( ! comStack_.readStatus(true, MAGNEWConstant.READ_ALL, out errCommand) )
				{
					comStack_.closeProgress();
					return rt;
				}
				comStack_.closeProgress();
			}

			if ( ( mdb.status[1] & 16 ) == 16 )
			{
				DialogResult result = Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(
					rm_.GetString("30318"),
					"", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, 
					MessageBoxDefaultButton.Button2);
				if ( result == DialogResult.OK )
				{
					log_.write_log(title_, rm_.GetString("30318")+ ", " + rm_.GetString("10232"));
					//Show progress dialog
					comStack_.showProgress(MAGNEWConstant.COMMAND_ANALOG_OUTPUT_SETTING);
					// A failed clear or status read is not reported here; rt stays true.
					if ( comStack_.clr_output_mode( MAGNEWConstant.COMMAND_OUTPUT, out errCommand ) && 
						comStack_.readStatus(true, MAGNEWConstant.READ_ALL, out errCommand) )
					{
						comStack_.closeProgress();
						log_.write_log(Title, rm_.GetString("30153"));
					}
				}
				else
				{
					log_.write_log(title_, rm_.GetString("30318")+ ", " + rm_.GetString("10175"));
					rt = false;
				}
			}

			comStack_.closeProgress();

			return rt;
		}

		/// <summary>
		/// Logs labels 6, 13 and 20 joined by spaces under the form title, so it should follow
		/// setData.
		/// </summary>
		private void writeLog()
		{
			log_.write_log(title_, sc_.LabelList[6].Value + " " + sc_.LabelList[13].Value + " " + sc_.LabelList[20].Value);
		}
        
		/// <summary>
		/// Only records the output check form and the child menu layout as the next display in the
		/// session.
		/// </summary>
		private void prevMenu()
		{
			SessionContext session = app_.getSession();
			session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayOutputCheck );
			session.setAttribute( Constant.SESSION_NEXT_DISPLAY, Selrinia.MAGNEW.NextDisplayForm.nextChildMenu );
		}
	}
}
