namespace Selrinia.GTX.form
{
	using System;
	using System.Collections;
	using System.Resources;
	using System.Windows.Forms;
	using Selrinia.Comm.SFCabst;
	using Selrinia.Comm.SFCabst.form;
	using Selrinia.Comm.SFCabst.com;

	/// <summary>
	/// Summary description for GTXSetOutput.
	/// </summary>
	public class GTXSetOutput : WizardController
	{
		private System.Resources.ResourceManager	rm;
		private GTXDatabase	db;

		/// <summary>The constructor</summary>
		public GTXSetOutput()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		}

		/// <summary>The function to display the menu.</summary>
		/// <returns>0:There is no error or which button Pressed. 2:top menu</returns>
		/// <param name="index">Button paramiter.The value of 4 is send,5 is recv,6 is top menu</param>
		public override int btnMenu_Click(int index)
		{
			switch (index)
			{
				// Index 6 leaves to the top menu without touching the device. Any other unlisted
				// index falls through and returns success.
				case 6:
					//top menu
					return (int)BASE_FORM_RETURN.RET_EXT;
				// Send only goes ahead with a typed percentage. The screen state is stored back
				// into the page list before sending, so later reads of page 0 see what the user
				// entered.
				case (int)Constant.BUTTON.SEND:
					if (screenControl.TextBoxList[1].Value != null && !"".Equals(screenControl.TextBoxList[1].Value))
					{
						alScreenObject[page] = screenControl;
						sendData();
					}
					else
					{
						CommonCommand.ErrorMessage(rm.GetString("10389"), "");
					}
					break;
				case (int)Constant.BUTTON.RECV:
					collectdata2();
					break;
			}

			return (int)BASE_FORM_RETURN.RET_SUCCESS;
		}

		/// <summary>The function to display the screen.</summary>
		public override bool	designDisplay()
		{
			ArrayList arrayList = new ArrayList();
			ScreenControl	screenControl;

			//Init
			title_			= rm.GetString("10169");
			db = (GTXDatabase)comStack_.db;	// database

			//Make 1st page
			screenControl = new ScreenControl();
			screenControl.LabelList[0] = new ColControl(true, 0, rm.GetString("10193"),	0, null, "0", "", "", "");	//section title
			screenControl.LabelList[1] = new ColControl(true, 0, rm.GetString("10198"),	0, null, "0", "", "", "");	//section title

			screenControl.LabelList[11] = new ColControl(true, 0, rm.GetString("10199"),	0, null, "0", "", "", "");		//date
			screenControl.LabelList[7] = new ColControl(true, 0, rm.GetString("10200"),	0, null, "0", "", "", "");		//tag
			screenControl.LabelList[9] = new ColControl(true, 0, rm.GetString("10201"), 0, null, "0", "", "", "");		//String
			screenControl.LabelList[10] = new ColControl(true, 0, rm.GetString("10202"),	0, null, "0", "", "", "");		//String
			screenControl.LabelList[12] = new ColControl(true, (int)COL_CONTROL.LEFTCOLOR, "", 0, null, "0", "", "", "");		//Blank
			screenControl.LabelList[13] = new ColControl(true, 0, rm.GetString("10201"),	0, null, "0", "", "", "");		//Unit
			screenControl.LabelList[14] = new ColControl(true, 0, rm.GetString("10006"),	0, null, "0", "", "", "");		//String
			screenControl.LabelList[15] = new ColControl(true, (int)COL_CONTROL.LEFTCOLOR, "", 0, null, "0", "", "", "");		//Blank
			screenControl.LabelList[16] = new ColControl(true, 0, "",	0, null, "0", "", "", "");		//Unit
			screenControl.LabelList[17] = new ColControl(true, 0, rm.GetString("10010"),	0, null, "0", "", "", "");		//String
			screenControl.LabelList[18] = new ColControl(true, (int)COL_CONTROL.LEFTCOLOR, "", 0, null, "0", "", "", "");		//Blank
			screenControl.LabelList[19] = new ColControl(true, 0, "",	0, null, "0", "", "", "");		//Unit

			screenControl.TextBoxList[1] = new ColControl(true, (int)COL_CONTROL.LEFTCOLOR, "", 0, null,
				"2", rm.GetString("10207"), "0", "100");	//Percent

			screenControl.ButtonList[5] = new ColControl(true, (int)COL_CONTROL.BUTTON, rm.GetString("10038"), 0, null, "0", "", "", "");		//back
			screenControl.ButtonList[3] = new ColControl(true, (int)COL_CONTROL.BUTTON, rm.GetString("10313"),	0, null, "0", "", "", "");	//send
			screenControl.ButtonList[4] = new ColControl(true, (int)COL_CONTROL.BUTTON, rm.GetString("10039"),	0, null, "0", "", "", "");	//recv

			arrayList.Add(screenControl);

			//Add arraylist
			alScreenObject = arrayList;
			page	= 0;
			this.screenControl	= (ScreenControl)alScreenObject[page];
 
			return true;
		}

		/// <summary>The function to display the data.</summary>
		/// <returns></returns>
		public override bool	show()
		{
			// Redraws from the last stored Output value without talking to the device, so a screen
			// that is shown again keeps the previous reading.
			DataSet(Output);

			writeAllLog();

			//In order to allow unit change,becomes the true
			ChgUnitFlg = true;

			return false;
		}

		/// <summary>The function to show the manual.</summary>
		public override void	dispManual()
		{
			string	filepath;

			filepath = getFilePath(Constant.DEVICE_GTX);

			manualShow(filepath, Constant.MANUAL_REMOTE);
		}

		/// <summary>
		/// function to communicate with field device
		/// Description:This function is a function to display a progress bar. 
		/// The value of progress bar variable is set with getProgressCount.
		/// </summary>
		/// <returns>true:success,false:fail</returns>
		public override bool	collectdata()
		{
			bool			retValue = false;
			float			ot = 0f;
			ulong			status;

			//display progress bar
			comStack_.showProgress(1);

			//read conpensation output
			if (comStack_.readOutput(1, out status, out ot))
			{
				retValue = true;
			}

			//stop progress bar
			comStack_.closeProgress();

			// The labels are filled only when the read status is zero. A failed read with a
			// non-zero status leaves the old values on screen, while the return value still
			// reports the read result.
			if (0L == status)
			{
				//set data
				Output = ot;
				DataSet(ot);

				writeAllLog();
			}

			return retValue;
		}

		/// <summary>
		/// The function to set the control data.
		/// </summary>
		/// <returns></returns>
		private void DataSet(float ot)
		{
			string	szUnitName = "";
			string tmp;
			GTXDatabase gtx = ((GTXDatabase)comStack_.db);
			SessionContext session	= app_.getSession();

			//press unit
			szUnitName = gtx.getComboName( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, gtx.meter_realunit);
			//output
			tmp = gtx.getOutput(ot);

			double	tmp_f	= Convert.ToDouble(tmp);
			screenControl.LabelList[12].Value = tmp;

			//expected_lrv
			screenControl.LabelList[15].Value = gtx.getLRV();
			screenControl.LabelList[16].Value = szUnitName; 
			//expected_urv
			screenControl.LabelList[18].Value = gtx.getURV();
			screenControl.LabelList[19].Value = szUnitName;
		}

		/// <summary>
		/// Read the output and the differential pressure from Field device, and
		///  set the expected_input.
		/// </summary>
		private void sendData()
		{
			//send confirmation
			DialogResult result;
			result = CommonCommand.QuestionMessage( rm.GetString("10320"), "", MessageBoxDefaultButton.Button2);
			if (result == DialogResult.Yes)
			{
				string	exptinparam = "";
				double	input = 0f;

				if (screenControl.TextBoxList[1].Value != null && !"".Equals(screenControl.TextBoxList[1].Value))
				{
					// The percentage is turned into a fraction before it goes to the range
					// calculation. For example, an entry of 50 becomes 0.5.
					input = Convert.ToDouble(screenControl.TextBoxList[1].Value);
					input = input/100.0;
					exptinparam = screenControl.TextBoxList[1].Value;
				}
				else if (screenControl.LabelList[12].Value != null && !"".Equals(screenControl.LabelList[12].Value))
				{
					input = Convert.ToDouble(screenControl.LabelList[12].Value);
					input = input/100.0;
					exptinparam = screenControl.LabelList[12].Value;
				}

				write_log(screenControl.LabelList[7].Value + " " + exptinparam + " " + rm.GetString("10013") + ", " + rm.GetString("10320") + ", " + rm.GetString("10079"));

				if( collectdata1(input) )
				{
					write_log(rm.GetString("10136"));

					writeAllLog();
				}
			}
			else
			{
				write_log(rm.GetString("10320") + ", " + rm.GetString("10080"));
			}
		}

		/// <summary>
		/// Send data:lrv_set_value (ctconfig1)
		/// </summary>
		/// <param name="input">エキスパクテッドインバット</param>
		public bool collectdata1(double input)
		{

			bool	retValue = false;
			bool	NG_CommandMode = false;
			float	ot = 0f;
			ulong	status;
			double	lrv_set_value;

			//display progress bar
			comStack_.showProgress(5);
	
			//output read
			if( comStack_.readOutput(1, out status, out ot))
			{
				bool	writeLRV = true;

				//after writing DL9, output must be in between -1.9997 and 1.9997 to be successfully processed.
				if ( System.Math.Abs(ot) >= 1.9997 )
				{
					if (comStack_.set_lrv(1, out status) && comStack_.readOutput(1, out status, out ot))
					{
						if ( System.Math.Abs(ot) >= 1.9997 )
						{
							// Still out of range after set_lrv is the one case that shows the
							// command-mode error once the progress bar has closed. A communication
							// failure just returns false without a message.
							NG_CommandMode = true;
							writeLRV = false;
						}
					}
					else
					{
						writeLRV = false;
					}
				}
				else
				{
					// These two steps stand in for the set_lrv and re-read that were skipped, so
					// the bar still reaches the count of 5 given to showProgress.
					comStack_.setProgressValue();
					comStack_.setProgressValue();
				}

				if (writeLRV)
				{
					// The new LRV is derived from both the requested fraction and the output just
					// read. The span is written back unchanged from the stored value.
					lrv_set_value = db.getLRVforSetOutput(input, ot);

					if (comStack_.writeLRVSpan(1, lrv_set_value, this.ComStack.db.span.FLP2Double(), out status))
					{
						if (comStack_.readOutput(1, out status, out ot))
						{
							//set data
							Output = ot;
							DataSet(ot);
							retValue = true;
						}
					}
				}
			}

			//stop progress bar
			comStack_.closeProgress();

			if(NG_CommandMode)
			{
				CommonCommand.ErrorMessage(rm.GetString("10321"), "");
				write_log(rm.GetString("10321"));
			}

			return retValue;
		}

		/// <summary>
		/// function to communicate with field device
		/// Description:This function is a function to display a progress bar.
		/// The value of progress bar variable is set with getProgressCount.
		/// </summary>
		/// <returns>true:success,false:fail</returns>
		private bool	collectdata2()
		{
			bool	retValue = false;
			//display progress bar
			comStack_.showProgress(2);
	
			float	ot = 0f;
			ulong	status;

			//lrv_span read
			if( comStack_.readLRVSpan(true, 1, out status) && comStack_.readOutput(1, out status, out ot))
			{
				//set data
				Output = ot;
				DataSet(ot);

				retValue = true;
			}

			//stop progress bar
			comStack_.closeProgress();

			if (retValue)
			{
				writeAllLog();
			}

			return retValue;
		}

		/// <summary>
		/// It will write a log. (in case of the individual items)
		/// </summary>
		/// <param name="str"></param>
		private void write_log(string str)
		{
			LogOut log	= LogOut.GetInstance();
			log.write_log(Title, str);
		}

		/// <summary>
		/// It will write a log.(in case of the all items)
		/// </summary>
		private void writeAllLog()
		{
			string	str = "";
			LogOut log	= LogOut.GetInstance();

//Output
			str = rm.GetString("10193") + ", ";
			//display Output label text.
			str = str + screenControl.LabelList[10].Value + " " + screenControl.LabelList[12].Value + " " + screenControl.LabelList[13].Value + ", ";

		//LRV
			//display LRV label text.
			str = str + screenControl.LabelList[14].Value + " " + screenControl.LabelList[15].Value + " " + screenControl.LabelList[16].Value + ", ";

		//URV
			//display URV label text.
			str = str + screenControl.LabelList[17].Value + " " + screenControl.LabelList[18].Value + " " + screenControl.LabelList[19].Value ;

			log.write_log(this.Title, str);
		}

		public override int	selectChange(int index)
		{
			return (int)BASE_FORM_RETURN.RET_SUCCESS;
		}
		public override int	btnCancel_Click(int index)
		{
			return (int)BASE_FORM_RETURN.RET_SUCCESS;
		}
		public override int	btnNext_Click(int index)
		{
			return (int)BASE_FORM_RETURN.RET_SUCCESS;
		}
		public override int	btnSend_Click(int index)
		{
			return (int)BASE_FORM_RETURN.RET_SUCCESS;
		}
	}
}
