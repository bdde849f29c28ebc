namespace Selrinia.GTX.form
{
	using System;
	using System.Reflection;
	using System.Resources;
	using System.Windows.Forms;
	using Selrinia.Comm.SFCabst;
	using Selrinia.Comm.SFCabst.com;
	using Selrinia.Comm.SFCabst.form;

	/// <summary>
	///This class is a class of the report in display output and 
	///other value screen (measured ones) of the GTX. 
	///This class is a type of <see cref="Selrinia.Comm.SFCabst.form.SeparateSetting"/>.
	/// </summary>
	/// <seealso cref="Selrinia.Comm.SFCabst.form.SeparateSetting"/>
	public class GTXSummary : SeparateSetting
	{
		private	GTXDatabase					db_;
		private	GTXCommunication			com_;

		//last value
		protected float				ot_= 0f;
		//last value
		protected float				inp_= 0f;

		/// <summary>The constructor</summary>
		public GTXSummary()
		{
		}

		/// <summary>is empty</summary>
		/// <returns>false</returns>
		public override bool	show()
		{
			return false;
		}

		/// <summary>is empty</summary>
		public override int	cmdButton_Click(int index)
		{
			return (int)TRI_FORM_RETURN.RET_EXT_OTHER;
		}

		/// <summary>is empty</summary>
		public override int	midButton_Click(int index)
		{
			return (int)TRI_FORM_RETURN.RET_EXT_OTHER;
		}

		/// <summary>is empty</summary>
		public override int	midCombobox_Change(int index)
		{
			return (int)TRI_FORM_RETURN.RET_EXT_OTHER;
		}

		/// <summary>The function to display the refresh.</summary>
		public override int	rightButton_Click(int index)
		{
			bool	retValue = false;
			ulong	status;

			comStack_.showProgress(3);

			if (comStack_.readOutput(1, out status, out float output) &&
				comStack_.readInput(1, out status, out float input) &&
				com_.read_real_pressure_unit(true, 1, out status) )
			{
				DataSet(output, input);

				//save data
				this.ot_	= output;
				this.inp_ = input;
				retValue = true;
			}

			comStack_.closeProgress();

			if (retValue)
			{
				writeLog2();
			}

			return (int)TRI_FORM_RETURN.RET_EXT_SYSTEM;
		}

		/// <summary>is empty</summary>
		public override int	rightCombobox_Change(int index)
		{
			return (int)TRI_FORM_RETURN.RET_EXT_OTHER;
		}

		/// <summary>The function to display the data from device. : Output and POffset.</summary>
		/// <param name="ot">output</param>
		/// <param name="inp">The input.It calls it by other function because it uses it.</param>
		private void DataSet(float ot, float inp)
		{
			GTXDatabase	gtx = (GTXDatabase)comStack_.db;
			string tmp = gtx.getOutput(ot);
			double tmp_value = Convert.ToDouble(tmp);

			// Anything outside ±199.97 shows as overflow instead of a number. A value exactly on a
			// limit is still shown.
			if ( -199.97 <= tmp_value && 199.97 >= tmp_value )
			{
				//Output
				setMidLabelCaption( 0, gtx.getOutput(ot) );
			}
			else
			{
				setMidLabelCaption( 0, Constant.OVER_FLOW );
			}

			DataSet2(inp);
		}

		/// <summary>The function to display the data from device. : POffset.</summary>
		/// <param name="inp">The input from device.</param>
		private void DataSet2(float inp)
		{
			string	szUnit = "";
			GTXDatabase	gtx = (GTXDatabase)comStack_.db;
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			//Poffset
			setMidLabelCaption( 1, gtx.getInput(inp) );
			//LRV
			setMidLabelCaption( 2, gtx.getLRV() );
			//URV
			setMidLabelCaption( 3, gtx.getURV() );
			// The damping byte is split at 0x80: values below it show SLOW, and 0x80 or above show
			// FAST. The else-if condition is the plain complement of the first test.
			if (gtx.conf_damp < 0x80)
			{
				setMidLabelCaption( 4, rm.GetString("10208") );	//SLOW
			}
			else if (gtx.conf_damp >= 0x80)
			{
				setMidLabelCaption( 4, rm.GetString("10254") );	//FAST
			}

			//press unit
			szUnit = gtx.getComboName( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, gtx.meter_realunit);
			// If the unit name is empty, the unit captions keep their earlier text.
			if (szUnit != "")
			{
				setRightLabelCaption( 1, szUnit );
				setRightLabelCaption( 2, szUnit );
				setRightLabelCaption( 3, szUnit );
			}
		}

		/// <summary>The function to acquire the data from device.</summary>
		/// <returns></returns>
		public override bool	collectdata()
		{
			GTXUnitListSetting	unitSetting			= GTXUnitListSetting.GetInstance();
			unitSetting.Load();

			bool	retValue	= false;

			SessionContext			session	= app_.getSession();
			bool b					= (bool)session.getAttribute( Constant.SESSION_START_COM );

			// The full sequence, with the mode checks, runs only on the first entry after
			// communication starts. It clears SESSION_START_COM on success, so later entries take
			// the short three-step read.
			if ( !b )
			{
				retValue = collectData2();
			}
			else
			{
				comStack_.showProgress(8);

				//Acquire the data from device.
				float			ot	= 0f;
				float			inp	= 0f;
				ulong			status;

				//Acquire the height setting from device.
				if (!comStack_.read_height(true, 1, false, out status))
				{
					app_.setAttribute(Constant.APPLICATION_REMOTE_SEAL, false);
				}
				else
				{
					app_.setAttribute(Constant.APPLICATION_REMOTE_SEAL, false);
				}

				// The low four bits of gs decide whether active test modes are looked for and
				// cleared before the measured values are read.
				if ((db_.gs & 0xF) != 0)			// outputmode error??
				{
					if (clearMode())
					{
						//read OD1
						if (comStack_.readOutput(1, out status, out ot))
						{
							//read PR1
							if (comStack_.readInput(1, out status, out inp))
							{
								bool	unitRead = true;

								if (db_.real_pressure_unit_readflg)
								{
									comStack_.setProgressValue();	//Number#15 comm set
								}
								else
								{
									//Pressure unit read
									unitRead = com_.read_real_pressure_unit(true, 1, out status);
								}

								if (unitRead)
								{
									session.setAttribute( Constant.SESSION_START_COM, false );
									retValue = true;
								}
							}
						}
					}
					else
					{
						// These four steps stand in for the status read and the three mode clears
						// that are skipped, so every path fills the 8 steps given to showProgress.
						comStack_.setProgressValue();	// # 11 
						comStack_.setProgressValue();	// # 12 
						comStack_.setProgressValue();	// # 13 
						comStack_.setProgressValue();	// # 14 

						//read OD1 (only once the modes are cleared)
						if (retValue && comStack_.readOutput(1, out status, out ot))
						{
							//read PR1
							if (comStack_.readInput(1, out status, out inp))
							{
								bool	unitRead = true;

								if (db_.real_pressure_unit_readflg)
								{
									comStack_.setProgressValue();	//Number#15 comm set
								}
								else
								{
									//Pressure unit read
									unitRead = com_.read_real_pressure_unit(true, 1, out status);
								}

								if (unitRead)
								{
									session.setAttribute( Constant.SESSION_START_COM, false );
									retValue = true;
								}
							}
						}
					}
				}
				else
				{
					comStack_.setProgressValue();	// # 11 
					comStack_.setProgressValue();	// # 12 
					comStack_.setProgressValue();	// # 13 
					comStack_.setProgressValue();	// # 14 

					//read OD1
					if (comStack_.readOutput(1, out status, out ot))
					{
						//read PR1
						if (comStack_.readInput(1, out status, out inp))
						{
							bool	unitRead = true;

							// If the unit was read before, a progress step stands in for the unit
							// read so the count still adds up.
							if (db_.real_pressure_unit_readflg)
							{
								comStack_.setProgressValue();	//Number#15 comm set
							}
							else
							{
								//Pressure unit read
								unitRead = com_.read_real_pressure_unit(true, 1, out status);
							}

							if (unitRead)
							{
								session.setAttribute( Constant.SESSION_START_COM, false );
								retValue = true;
							}
						}
					}
				}

				if ( retValue )
				{
					DataSet(ot, inp);

					//save value
					this.ot_	= ot;
					this.inp_	= inp;

					//stop progress bar
					comStack_.closeProgress();

					//write log
					writeLog();
				}
				else
				{
					//stop progress bar
					comStack_.closeProgress();

					//home menu
					homeNoMsg();
				}
			}
			return retValue;
		}

		/// <summary>The function to acquire the data from device and is display it.
		/// Acquired it is OD1 and the PR1.</summary>
		/// <returns></returns>
		protected bool	collectData2()
		{
			bool	retValue	= false;
			comStack_.showProgress(3);

			//Acquire the output and the input from device.
			if (comStack_.readOutput(1, out ulong status, out float output) && comStack_.readInput(1, out status, out float input) )
			{
				bool	unitRead = true;

				if (db_.real_pressure_unit_readflg)
				{
					comStack_.setProgressValue();	//Number#3 comm set
				}
				else
				{
					//Pressure unit read
					unitRead = com_.read_real_pressure_unit(true, 1, out status);
				}

				if (unitRead)
				{
					DataSet(output, input);

					//save value
					this.ot_ 	= output;
					this.inp_ = input;
					retValue = true;
				}
			}

			comStack_.closeProgress();

			if (retValue)
			{
				writeLog();
			}
			return retValue;
		}

		/// <summary>The function to acquire the data from device and is display it.
		/// Acquired it is OD1 and the PR1.</summary>
		/// <returns></returns>
		protected bool	collectData3()
		{
			bool	retValue	= false;
			// This is the same read as collectData2 but called from the timer, with the extra
			// showProgress argument and without a log write. timerRenew writes its own short log.
			comStack_.showProgress(3, false);

			//Acquire the output and the input from device.
			if (comStack_.readOutput(1, out ulong status, out float output) &&	comStack_.readInput(1, out status, out float input))
			{
				bool	unitRead = true;

				if (db_.real_pressure_unit_readflg)
				{
					comStack_.setProgressValue();	//Number#3 comm set
				}
				else
				{
					//Pressure unit read
					unitRead = com_.read_real_pressure_unit(true, 1, out status);
				}

				if (unitRead)
				{
					DataSet(output, input);

					//save value
					this.ot_ 	= output;
					this.inp_ = input;
					retValue = true;
				}
			}

			comStack_.closeProgress();
			return retValue;
		}

		/// <summary>The function to display the screen.</summary>
		public override bool	designDisplay()
		{
			com_			= (GTXCommunication)comStack_;
			db_				= (GTXDatabase)comStack_.db;

			// resourceManager
			Assembly	assembly		= this.GetType().Assembly;
			// Creates the device resource manager and publishes it to the application. Other GTX
			// screens fetch it in their constructors, so this screen must be designed before they
			// are built.
			ResourceManager rm	= new ResourceManager(ResourceInfo.getResourceName(), assembly);
			app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, rm);
			db_.getDefaultUnit();

			title_ = rm.GetString("10001");
			setTitle(0,rm.GetString("10008"));
			setRightLabelCaption( 0, rm.GetString("10013") );
			setTitle(1,rm.GetString("10009"));
			setTitle(2,rm.GetString("10006"));
			setTitle(3,rm.GetString("10010"));
			setTitle(4,rm.GetString("10145"));
			createRows(5, "", RowSetting.ColControl.DataType.label,
				RowSetting.ColControl.DataType.button);
			setRightValue(5, rm.GetString("10336"));
			this.cmdButton_ = new string[]{ "", "", "", "" };

			return false;
		}

		/// <summary>The function to display the manual.</summary>
		public override void	dispManual()
		{
			string	filepath;

			filepath = getFilePath(Constant.DEVICE_GTX);

			manualShow(filepath, Constant.MANUAL_SUMMARY);
		}

		/// <summary>The function to write a log. f/g etc.</summary>
		private void writeLog()
		{
			SessionContext  session	= app_.getSession();
			LogOut			log		= (LogOut)session.getAttribute( Constant.SESSION_LOG_OBJECT );
			log.Tag = comStack_.db.id;

			log.write_log(this.Title, getTitle(0) + " " + getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", " +
				getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightLabelCaption(1) + ", " +
				getTitle(2) + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2) + ", " +
				getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3) + ", " +
				getTitle(4) + " " + getMidLabelCaption(4) );
		}

		/// <summary>It will write a log of the refresh switch.</summary>
		private void writeLog2()
		{
			SessionContext  session	= app_.getSession();
			LogOut			log		= (LogOut)session.getAttribute( Constant.SESSION_LOG_OBJECT );
			log.Tag = comStack_.db.id;

			log.write_log(this.Title, getTitle(0) + " " + getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", " +
				getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightLabelCaption(1));
		}

		/// <summary>It calls the function to communicate by the timer.</summary>
		public override void	timerRenew()
		{
			collectData3();

			writeLog2();
		}

		/// <summary>is empty</summary>
		public override int	btnHome_Click(int index)
		{
			return (int)OTHER_FORM_RETURN.RET_EXT;
		}

		/// <summary>is empty</summary>
		public override int	btnSetting_Click(int index)
		{
			return (int)OTHER_FORM_RETURN.RET_EXT;
		}

		/// <summary>is empty</summary>
		public override int	btnSummary_Click(int index)
		{
			return (int)OTHER_FORM_RETURN.RET_EXT;
		}

		/// <summary>is empty</summary>
		public override int	btnView_Click(int index)
		{
			return (int)OTHER_FORM_RETURN.RET_EXT;
		}

		/// <summary>
		/// The function to check mode error and send clear mode (state display)
		/// </summary>
		/// <returns>true:success,false:fail</returns>
		private bool clearMode()
		{
			bool	retValue	= false;
			ulong	status;
			ResourceManager rm	= (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			if (comStack_.readStatus(false, 1, out status))
			{
				//Output mode
				if ((db_.status[1] & 0x08) == 0x08)
				{
					dispClearModeMsg(rm.GetString("10463"));	//OutputMode

					//clr_output_mode
					if (!comStack_.clr_output_mode(1, out status))
					{
						return retValue;
					}
				}
				else
				{
					//advance progress bar
					comStack_.setProgressValue();	//#7clrOUTmode
				}

				//Burnout SimulationMode
				if ((db_.status[2] & 0x10) == 0x10)
				{
					dispClearModeMsg(rm.GetString("10464"));	//BurnoutSimulationMode

					//clear_burnout_simulation_mode
					if (!com_.clear_burnout_simulation_mode(1, out status))
					{
						return retValue;
					}
				}
				else
				{
					//advance progress bar
					comStack_.setProgressValue();	//#24 clrburnimode
				}

				// Contact Output Mode
				if ((db_.status[2] & 0x20) == 0x20)
				{
					dispClearModeMsg(rm.GetString("10465"));	// Contact Output Mode

					// clear_contact_output_mode
					if (!com_.clear_contact_output_mode(1, out status))
					{
						return retValue;
					}
				}
				else
				{
					// advance progress bar
					comStack_.setProgressValue();	//#24 clrconomode
				}

				retValue = true;
			}

			return retValue;
		}

		/// <summary>
		/// The function to clear mode of the status menu.
		/// </summary>
		/// <param name="msg">The message on the current clear mode.</param>
		private void dispClearModeMsg(string msg)
		{
			ResourceManager	rm	= (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			LogOut			log	= LogOut.GetInstance();

			//display clear mode message
			CommonCommand.InformationMessage(msg, "");

			// Each cleared mode gets an information box and a log entry before its clear command
			// is sent.
			log.write_log(this.Title, msg + ", " + rm.GetString("10232"));	// write clear message to logfile
		}
	}
}
