namespace Selrinia.STEAMcube.form{
	using System;
	using System.Collections;
	using System.Resources;
	using System.Windows.Forms;
	using Selrinia.Comm.Datalink.SFNComm;
	using Selrinia.Comm.SFCabst;

	/// <summary>
	/// Provides the simulation screen .
	/// </summary>
	public class STEAMcubeSimulation:STEAMcubeThreeColumnsForm
	{
		/// <summary>
		/// the resource manager.
		/// </summary>
		private ResourceManager rm_;
		
		/// <summary>
		/// logger output object
		/// </summary>
		private LogOut log_;

		/// <summary>
		/// Column screen control
		/// </summary>
		private ScreenControl sc_;

		/// <summary>
		/// Instance of STEAMcubeDatabase
		/// </summary>
		private STEAMcubeDatabase db_=null;

		/// <summary>
		/// Instance of the STEAMcubeCommunication.
		/// </summary>
		private STEAMcubeCommunication com_=null;

		/// <summary>
		/// temporary dummy DP input
		/// </summary>
		private float dp_input_ = 0.0f;

		/// <summary>
		/// temporary dummy PP input
		/// </summary>
		private double pp_input_ = 0.0;

		/// <summary>
		/// temporary dummy PT input
		/// </summary>
		private float pt_input_ = 0.0f;

		/// <summary>
		/// temporary flow value
		/// </summary>
		private float flow_value_ = 0.0f;

		/// <summary>
		/// temporary beforePPUnit value
		/// </summary>
		private int beforeUnit_PP = 0;

		/// <summary>
		/// temporary before temperature unit value
		/// </summary>
		private int beforeUnit_Temp = 0;

		/// <summary>
		/// This Constractor of Simulation screen
		/// </summary>
		public STEAMcubeSimulation()
		{
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			sc_ = GetInstance();
		}


/// <summary>
///  The method to need for FormController.
/// </summary>
/// <returns>false,if error</returns>
		public override bool show()
		{
			return false;
		}

		
		/// <summary>
		///  The method which initializes the screen.
		/// </summary>
		///<returns>False,if fail</returns>
		public override bool designDisplay()
		{

			db_ = (STEAMcubeDatabase)comStack_.db;
			com_ = (STEAMcubeCommunication)comStack_;
			title_ = rm_.GetString("10438");//VLccST100645 grant

			GetInstance();
			ArrayList als = new ArrayList();

			//dummy DP                                              
			sc_.LabelList[0] = new ColControl(                      
				true,                                               //grant visible
				true,                                               //grant active
				0,                                                  //type label
				rm_.GetString("10472"),										    //value
				0,									                //displayLen
				null,								                //pulldownList
				false,   			                                //inputFlag
				"0",					                            //inputType 
				"",							                        //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);								                //Unit 


			sc_.TextBoxList[0] = new ColControl(                    
				true,                                               //grant visible
				true,                                               //grant active
				0,                                                  //type textbox
				"",                                                 //value
				0,                                                  //displayLen
				null,                                               //pulldownList
				true,                                               //inputFlag
				"1",				                                //numeral input 
				rm_.GetString("10472"),									//lbltxt  
				"0",                                                //inputPadMin
				"19999",                                            //inputPadMax
				"",
				0.0f);                                              //Unit 


			sc_.LabelList[14] = new ColControl(                     
				true,                                               //grant visible
				true,                                               //grant active
				0,                                                  //type label
				rm_.GetString("10475"),									        //value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,          	                                //inputFlag
				"0",                                                //inputType 
				"",                                                 //strTitle
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);                                              //Dummy
		
			//dummy PP             
			sc_.LabelList[1] = new ColControl(                    
				true,                                               //grant visible
				true,                                               //grant active
				0,                                                  //type label
				rm_.GetString("10473"),										//value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,       			                            //inputFlag
				"0",					                            //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);                                              //Dummy


			sc_.TextBoxList[1] = new ColControl(                    
				true,                                               //grant visible
				true,                                               //grant active
				0,                                                  //type textbox
				"",                                                 //value
				0,                                                  //displayLen
				null,                                               //pulldownList
				true,                                               //inputFlag
				"1",				                                //numeral input 
				rm_.GetString("10473"),										//strTitle
				"0",                                                //inputPadMin
				"19999",                                            //inputPadMax
				"",
				0.0f);                                              //Unit 
				
			string[] listContentsPP = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_PP);         //PP                    
			sc_.PullDownList[1] = new ColControl(                   
				true,                                               //grant visible
				true,                                               //grant active
				0,                                                  //type pulldown
				"",                                                 //value
				db_.Unit_PP,                                        //displayLen
				listContentsPP,                                     //pulldownList
				false,  			                                //inputFlag
				"0",				                                //inputType 
				"",										            //lbltxt  
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);                                              //Dummy

			//PT
			sc_.LabelList[2] = new ColControl(                      
				true,                                               //grant visible
				true,                                               //grant active
				0,                                                  //type label
				rm_.GetString("10474"),										//value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,      			                            //inputFlag
				"0",						                        //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);                                              //Dummy

			sc_.LabelList[9] = new ColControl(                      
				true,                                               //grant visible
				true,                                               //grant active
				2,                                                  //type label
				"",						                            //value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,                                              //inputFlag
				"0",				                                //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);											    //Unit 

			if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
			{
				sc_.LabelList[16] = new ColControl(                 
					true,											//grant visible
					true,											//grant active
					0,												//type label
					"",												//value
					0,												//displayLen
					null,											//pulldownList
					false,											//inputFlag
					"0",											//inputType 
					"",												//lbltxt
					"",												//inputPadMin
					"",												//inputPadMax
					"",
					0.0f);											//Unit 
			}
			else
			{
				string[] listContentsUnit = db_.getSessionTempUnitList();
				sc_.PullDownList[2] = new ColControl(               
					true,                                           //grant visible
					true,                                           //grant active
					0,                                              //type pulldown
					"",                                             //value
					db_.Unit_Temp,                                  //displayLen
					listContentsUnit,                               //pulldownList
					false,  			                            //inputFlag
					"0",				                            //inputType 
					"",										        //lbltxt  
					"",                                             //inputPadMin
					"",                                             //inputPadMax
					"",
					0.0f);                                          //Dummy
			}

			//flow value
			sc_.LabelList[3] = new ColControl(                      
				true,                                               //grant visible
				true,                                               //grant active
				0,                                                  //type label
				rm_.GetString("10445"),										//value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,      			                            //inputFlag
				"0",						                        //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);                                              //Dummy

			sc_.LabelList[10] = new ColControl(                     
				true,                                               //grant visible
				true,                                               //grant active
				2,                                                  //type label
				"",						                            //value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,                                              //inputFlag
				"0",				                                //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);											    //Unit 

			sc_.LabelList[17] = new ColControl(                     
				true,                                               //grant visible
				true,                                               //grant active
				0,                                                  //type label
				"",									                //value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,                                              //inputFlag
				"0",				                                //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);											    //Unit 


			//read
			sc_.CmdButtonList[0] = new ColControl(                  
				true,                                               //grant visible
				true,                                               //grant active
				1,                                                  //type commandbutton
				rm_.GetString("10038"),										//value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,                                              //inputFlag
				"0",				                                //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);

			//reload
			sc_.CmdButtonList[1] = new ColControl(                  
				true,                                               //grant visible
				true,                                               //grant active
				1,                                                  //type commandbutton
				rm_.GetString("10039"),										//value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,                                              //inputFlag
				"0",				                                //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);

			//clear
			sc_.CmdButtonList[2] = new ColControl(                  
				true,                                               //grant visible
				true,                                               //grant active
				1,                                                  //type commandbutton
				rm_.GetString("10476"),										//value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,                                              //inputFlag
				"0",				                                //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);

			//NV-RAM
			sc_.CmdButtonList[3] = new ColControl(                  
				true,                                               //grant visible
				true,                                               //grant active
				1,                                                  //type commandbutton
				rm_.GetString("10041"),										//value
				0,                                                  //displayLen
				null,                                               //pulldownList
				false,                                              //inputFlag
				"0",				                                //inputType 
				"",                                                 //lbltxt
				"",                                                 //inputPadMin
				"",                                                 //inputPadMax
				"",
				0.0f);

			als.Add(sc_);
			this.alScreenObject = als;

			this.page = 0;

			// The screen has a single page, so the page index must stay 0 to match the one entry
			// added to alScreenObject; the screen's layout is the ScreenControl filled in above.
			screenControl = (ScreenControl)alScreenObject[page];//VLccST100645 grant
			return false;
		}

		/// <summary>
		///  The method which collects the data. 
		/// </summary>
		/// <returns>false,if error</returns>
		public override bool collectdata()
		{
			// Passing false lets reads skip the PP range and PT basic blocks when the database
			// flags say they are already read, while status 2 is always skipped here because of
			// the fixed true in that slot.
			bool ret = readCommand(false);
			if(!ret)
			{
				// On a failed first read the back handler runs, so leaving the screen still checks
				// whether DP or PP test input mode is active and offers to clear it.
				btnCommand_Click(0);
			}
			return ret;
		}


		/// <summary>
		/// Called when the menu button is pressed.
		/// </summary>
		/// <param name="index">Clicked button number.</param>
		/// <returns>Next page number.<BR>
		///  0-99:Next page    /  -1:No screen transition</returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}


		/// <summary>
		/// Called when the command button is pressed.
		/// </summary>
		/// <param name="index">Clicked button number.</param>
		/// <returns>Next page number.<BR>
		///  0-99:Next page    /  -1:No screen transition</returns>
		public override int btnCommand_Click(int index)
		{
			int ret = 0;

			switch(index)
			{
				case 0:
					// checkBack returns 0 when leaving is allowed, 1 when the user cancels, and 2
					// on a communication error; these are mapped to the page numbers 2, 0 and 99
					// that the form controller uses.
					ret = checkBack();// back

					if(ret == 0)
					{
						ret = 2;
					}
					else if(ret == 1)
					{
						ret = 0;
					}
					else if(ret == 2)
					{
						ret = 99;
					}
					break;
				case 1:// read
					readCommand(true);
					break;
				case 2:// clear
					clearDummyInput();
					break;
				case 3:// NV-RAM
					nonVol();
					break;
			}
			
			return ret;
		}
		
		/// <summary>
		/// Called when the pull-down is changed.
		/// </summary>
		/// <param name="index">number.</param>
		/// <returns>process a result:0=fine, 1=error</returns>
		public override int selectChange(int index)
		{
			FLP fp = new FLP();
			if(index == 1)
			{
				// The previous unit is kept so the PP text box is converted only when the unit
				// really changes; Work1 holds the last PP value read in its raw form, so repeated
				// unit changes convert from that value and never from already converted text.
				db_.Unit_PP = sc_.PullDownList[1].Listindex;
				if(beforeUnit_PP != db_.Unit_PP)
				{
					sc_.TextBoxList[1].Value = db_.getInput_PP(db_.Unit_PP, (double)Work1);
				}
				// The stored unit is updated even when it has not changed, so the next comparison
				// is made against the unit now on screen.
				beforeUnit_PP = db_.Unit_PP;
			}
			else if(index == 2)
			{
				db_.Unit_Temp = sc_.PullDownList[2].Listindex;
				if(beforeUnit_Temp != db_.Unit_Temp)
				{
					// The temperature is recomputed from the raw PT value in the new unit, not
					// parsed back from the label.
					sc_.LabelList[9].Value = (db_.getTemp(db_.Unit_Temp, pt_input_));
				}
				beforeUnit_Temp = db_.Unit_Temp;
			}

			return 0;
		}

		/// <summary>
		///  The method to call the need for ManualForm.
		/// </summary>
		public override void dispManual()
		{
			String resDir = this.getFilePath(Constant.DEVICE_STEAMcube);
			manualShow(resDir, STEAMcubeConstant.MANUAL_SIMULATION_MODE);
		}

		/// <summary>
		/// Called when the home button is pressed.
		/// </summary>
		/// <param name="index">Clicked button number.</param>
		/// <returns>Next page number.<BR>
		///  0-99:Next page    /  -1:No screen transition</returns>
		public override int btnHome_Click(int index)
		{
			return 0;
		}


		/// <summary>
		/// Called when the summary button is pressed.
		/// </summary>
		/// <param name="index">Clicked button number.</param>
		/// <returns>Next page number.<BR>
		///  0-99:Next page    /  -1:No screen transition</returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

      
		/// <summary>
		/// Called when the Setting button is pressed.
		/// </summary>
		/// <param name="index">Clicked button number.</param>
		/// <returns>Next page number.<BR>
		///  0-99:Next page    /  -1:No screen transition</returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}
      

		/// <summary>
		/// Called when the View button is pressed.
		/// </summary>
		/// <param name="index">Clicked button number.</param>
		/// <returns>Next page number.<BR>
		///  0-99:Next page    /  -1:No screen transition</returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}


		/// <summary>
		/// Called when enter button is pressed. 
		/// <p> set input pad properties.</p>
		/// </summary>
		/// <param name="index">fix number.</param>
		public override void setInputPadInfo(int index)
		{
			string min = "";
			string max = "";
			FLP fp = new FLP();

			switch(index)
			{
				case 0://dummy DP
					min = "0.0000";
					max = "100.00";
					break;
				
				case 1://dummy PP
					double work;
					double gage_value;

					work = 0.0;
					gage_value = 0.0;

					int pullDownIndex = sc_.PullDownList[1].Listindex;
					// Pull-down indexes 0 and 1 are the MPa and kPa units. Only for these is the
					// lower limit raised to the fixed gauge offset, scaled by that unit's
					// coefficient. For any other unit the minimum stays at 0.
					if(pullDownIndex < 2)// if Mpa or kPa
					{
						// gauge pressure = 0.5MPa
						gage_value = STEAMcubeConstant.GAGE_VALUE * (double)db_.getPPCoefficient(pullDownIndex); //gauge pressure
					}
					work = work + gage_value;

					min = fp.Convert2SFNString(work);
					// The upper limit is derived from the PP lower range value in the current
					// unit.
					max = db_.getUpperPP_URV(db_.getValue_LRVPP(db_.Unit_PP, db_.getLRVPPDoulbe(db_.Unit_PP)));
					break;
			}

			// This index is both the fixed-input number and the text box index, so only 0 (DP) and
			// 1 (PP) are valid; any other index would still write empty limits to that text box.
			sc_.TextBoxList[index].InputPadMin = min;
			sc_.TextBoxList[index].InputPadMax = max;
		}
		#region read
		/// <summary>
		/// read command.
		/// </summary>
		/// <param name = "readFlag">read flag
		/// <p>true= forcedly, false= if there is no newest data</p></param>
		/// <returns>result of communication</returns>
		private bool readCommand(bool readFlag)
		{
			bool ret = true;
			ulong errCode = 0;

			byte[] wrData;
			int count = 0;
			bool[] reads=null;


			if(readFlag)
			{
				// Every flag false means every block is read, including the PP range, PT basic and
				// status 2 blocks that an initial read may skip.
				reads = new bool[]{false, false
					, false, false, false, false, false};
			}
			else
			{
				// Slot order must match the switch cases below: 0 PP range, 1 PT basic, 2 DP
				// input, 3 PP input, 4 PT, 5 flow, 6 status 2. A true entry skips that read, and
				// only slots 0, 1 and 6 honour it.
				reads = new bool[]{db_.pp_url_readflg
					, db_.pt_url_readflg
					, false, false, false, false, true};
			}

			// The progress total is derived from the same flags, so a change to which slots are
			// skipped must keep the loop and this count in step.
			count = comStack_.getProgressCount(reads);

			comStack_.showProgress(count);

			for(int i = 0;i < reads.Length;i++)
			{
				switch(i)
				{
					case 0:// PP URL/LRL
						if(!reads[i])
						{
							ret = com_.read_pp_basic_database(true, 1, out errCode, out wrData);// forcedly
						}
						break;
					case 1:// pt basic
						if(!reads[i])
						{
							ret = com_.read_pt_basic_database(true, 1, out errCode);// forcedly
						}
						break;
					case 2:// dummy DP
						ret = comStack_.readInput(1, out errCode, out dp_input_);
						break;
					case 3:// dummy PP
						ret = com_.read_pp_input(true, 1, out errCode, out pp_input_);// forcedly
						break;
					case 4://dummy PT
						byte[] wrData1;
						ret = com_.read_5_values_direct(false, 1, out errCode, out wrData1);
						if(ret)
						{
							this.pt_input_ = db_.getSteamTemp(wrData1);
						}
						break;
					case 5://get flow value
						ret = com_.read_flow_value_direct(true, 1, out errCode, out flow_value_);
						break;
					case 6:// status 2
						if(!reads[i])
						{
							ret = com_.read_status2(true, 1, out errCode);// forcedly
						}
						break;
				}

				// The first failed read stops the loop, so later values keep whatever they held
				// before, and nothing is shown or logged for this read.
				if(!ret)
				{
					break;
				}
			}
			
			comStack_.closeProgress();
			if(ret)
			{
				// setData must follow a successful read because it takes the mode bits from the
				// status 2 bytes just refreshed in the database.
				setData();
				writeLog();
			}

			return ret;
		}
		#endregion
		
		#region clear
		/// <summary>
		/// clear dummy input command.
		/// </summary>
		/// <returns>result of communication</returns>
		private bool clearDummyInput()
		{
			bool ret = false;
            ulong err = 0;
			bool work = false;

			if(CommonCommand.QuestionMessage(rm_.GetString("10480"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.log_.write_log(title_, rm_.GetString("10480") + ", " + rm_.GetString("10079"));//VLccST100645 grant

				comStack_.showProgress(7);
				// ThrowState 1024 with JudgeErrFlg set marks that one device response as a result
				// that does not stop the sequence; ThrowErrFlg then tells such a result apart from
				// a real failure.
				comStack_.JudgeErrFlg = true;
				comStack_.ThrowState = new long[1]{1024L};

				bool aborted = false;
				// The mode bits are taken from status 2 as last read, so they show the device
				// state at the time of the last refresh, not a fresh query.
				byte status2 = db_.status2[1];
				// Bit 4 of status byte 1 flags DP test input mode and bit 5 flags PP test input
				// mode; a mode that is not set only advances the progress bar, so the seven
				// progress steps always add up.
				if((status2 & STEAMcubeConstant.STATUS_DP_INPUT_MODE)>> 4 == 1)
				{
					if(!this.com_.clr_dp_input_mode(1, out err))
					{
						if(comStack_.ThrowErrFlg)
						{
							comStack_.setProgressValue();
						}
						else
						{
							aborted = true;
						}
					}
					// work is set whenever a clear was attempted, including one that the device
					// answered with a passed-over error, so the completion log entry follows any
					// attempt that did not abort.
					work = true;
				}
				else
				{
					comStack_.setProgressValue();
				}

				if(!aborted)
				{
					if((status2 & STEAMcubeConstant.STATUS_PP_INPUT_MODE)>> 5 == 1)
					{
						if(!this.com_.clr_pp_input_mode(1, out err))
						{
							if(comStack_.ThrowErrFlg)
							{
								comStack_.setProgressValue();
							}
							else
							{
								aborted = true;
							}
						}
						work = true;
					}
					else
					{
						comStack_.setProgressValue();
					}
				}
				// The error-passing state is reset before the following reads, so a failure in
				// those reads is treated as a normal failure.
				comStack_.JudgeErrFlg = false;
				comStack_.ThrowState = null;

				if(!aborted)
				{
					if(work)
					{
						log_.write_log(Title,  rm_.GetString("10481"));
					}
					
					// After clearing, every value is read again in the same order as readCommand,
					// and the screen changes only when all five reads succeed.
					if(comStack_.readInput(1, out err, out dp_input_))
					{
						if(com_.read_pp_input(true, 1, out err, out pp_input_))
						{
							byte[] work1;
							if(com_.read_5_values_direct(false, 1, out err, out work1))
							{
								pt_input_ = db_.getSteamTemp(work1);
								if(com_.read_flow_value_direct(true, 1, out err, out flow_value_))
								{
									if(com_.read_status2(true, 1, out err))
									{
										ret = true;
									}
								}
							}
						}
					}
				}

				comStack_.closeProgress();
				if(ret)
				{
					setData();
					writeLog();
				}
			}
			else
			{
				log_.write_log(title_, rm_.GetString("10480") + ", " + rm_.GetString("10080"));//VLccST100645 grant
			}

			return ret;
		}

		#endregion clear
		
		#region setData
		/// <summary>
		/// set gaven data to the screen.
		/// </summary>
		private void setData()
		{
			byte status2 = db_.status2[1];
			int dpMode = (status2 & STEAMcubeConstant.STATUS_DP_INPUT_MODE)>> 4;
			int ppMode = (status2 & STEAMcubeConstant.STATUS_PP_INPUT_MODE)>> 5;
			// Mode 0 shows the normal caption in black; an active test input shows the alternate
			// caption in orange as a warning.
			if(dpMode == 0 ) 
			{
				sc_.LabelList[0].Value = rm_.GetString("10472");
				sc_.LabelList[0].FontColor = System.Drawing.Color.Black;
			}
			else 
			{
				sc_.LabelList[0].Value = (rm_.GetString("10488"));
				sc_.LabelList[0].FontColor = System.Drawing.Color.Orange;
			}
			sc_.TextBoxList[0].Value = db_.getInput_DP(dp_input_);


			if(ppMode == 0) 
			{
				sc_.LabelList[1].Value = rm_.GetString("10473");
				sc_.LabelList[1].FontColor = System.Drawing.Color.Black;
			}
			else 
			{
				sc_.LabelList[1].Value = (rm_.GetString("10489"));
				sc_.LabelList[1].FontColor = System.Drawing.Color.Orange;
			}
			sc_.TextBoxList[1].Value = db_.getInput_PP(db_.Unit_PP, pp_input_);
			

			sc_.LabelList[9].Value = db_.getTemp(db_.Unit_Temp, pt_input_);
			if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
			{
				sc_.LabelList[16].Value = db_.getUnitName_Temp();
			}

			sc_.LabelList[10].Value = db_.getFlowValueString(Convert.ToDouble((flow_value_)));
			sc_.LabelList[17].Value = (db_.getUnitName_FlowValue());

			bool flag = false;
			// The clear button is enabled only while at least one test input mode is active.
			if(dpMode == 1|| ppMode == 1)
			{
				flag = true;
			}
			sc_.CmdButtonList[2].Enabled = flag;
			

			// The unit baselines and Work1 are reset after each load, so selectChange compares
			// against the values just displayed.
			beforeUnit_PP = db_.Unit_PP;
			beforeUnit_Temp = db_.Unit_Temp;
			Work1 = pp_input_;
		}



		#endregion setData

		#region writeLog
		/// <summary>
		/// under log .
		/// </summary>
		private void writeLog()
		{
			string loggingString = "";
			loggingString = sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value.Trim() + " " + sc_.LabelList[14].Value;
			// The PP unit text is taken from the pull-down's item at its selected index, so the
			// index must lie inside ListItem.
			loggingString = loggingString + ", " + sc_.LabelList[1].Value + " " + sc_.TextBoxList[1].Value.Trim() + " " + sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];
			string strUnitTemp = "";
			// Japanese systems show the temperature unit as a fixed label, and all other systems
			// use a pull-down, matching the split in designDisplay.
			if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
			{
				strUnitTemp = sc_.LabelList[16].Value;
			}
			else
			{
				strUnitTemp = sc_.PullDownList[2].ListItem[sc_.PullDownList[2].Listindex];
			}
			loggingString = loggingString + ", " + sc_.LabelList[2].Value + " " + sc_.LabelList[9].Value.Trim() + " " + strUnitTemp;
			loggingString = loggingString + ", " + sc_.LabelList[3].Value + " " + sc_.LabelList[10].Value.Trim() + " " + sc_.LabelList[17].Value;

			log_.write_log(Title, loggingString);
		}

		#endregion writeLog

		/// <summary>
		/// Whether set the simulation mode.
		/// </summary>
		/// <returns>result.<BR>0:all cancel<BR>1:back to cancel<BR>2:error</returns>
		public override int checkBack()
		{
			int ret = 0;
			ulong err = 0;
			// Bit 0 of gs marks that initialization is not finished; status 2 is then read again
			// first so the mode bits used below are current.
			if((db_.gs & 0x01) == 0x01 )  // INITIALIZE INCOMPLETION no progress bar
			{
				comStack_.showProgress(1);
				if(!this.com_.read_status2(true, 1, out err))
				{
					ret = 2;
				}
				comStack_.closeProgress();
			}

			if(ret == 0)
			{
				byte status2 = db_.status2[1];
				int dpMode = (status2 & STEAMcubeConstant.STATUS_DP_INPUT_MODE)>> 4;
				int ppMode = (status2 & STEAMcubeConstant.STATUS_PP_INPUT_MODE)>> 5;
				if(dpMode == 1 || ppMode == 1)
				{
					DialogResult result = CommonCommand.QuestionMessage(rm_.GetString("10499"), "",
					MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

					if(result == DialogResult.OK)
					{
						log_.write_log(Title, rm_.GetString("10340") + ", " + rm_.GetString("10232"));
					
						// One progress step is for the status read at the end, plus one for each
						// mode that is cleared.
						int cnt = 1;
						if(dpMode == 1)
						{
							cnt++;
						}
						if(ppMode == 1)
						{
							cnt++;
						}

						comStack_.showProgress(cnt);
						if(dpMode == 1)
						{
							if(!this.com_.clr_dp_input_mode(1, out err))
							{
								ret = 2;
							}
						}

						// PP mode is cleared only when clearing DP mode succeeded, so a failure
						// leaves the remaining mode untouched and gives an error code of 2.
						if(ret == 0 && ppMode == 1)
						{
							if(!this.com_.clr_pp_input_mode(1, out err))
							{
								ret = 2;
							}
						}

						if(ret == 0)
						{
							log_.write_log(Title,  rm_.GetString("10500"));

							if(!this.com_.read_status2(true, 1, out err))
							{
								ret = 2;
							}
						}
						comStack_.closeProgress();
					}
					else
					{
						log_.write_log(Title, rm_.GetString("10340") + ", " + rm_.GetString("10175"));
						ret = 1;
					}
				}
			}

			// Both a failed status read and a failed clear end with the same message, and code 2
			// moves navigation to page 99.
			if(ret == 2)
			{
				CommonCommand.InformationMessage(rm_.GetString("10501"),"");
				log_.write_log(Title,  rm_.GetString("10501") + ", " + rm_.GetString("10232"));
			}

			return ret;
		}		

		/// <summary>
		/// DIrect Input mode
		/// <p>Called from STEAMcubeThreeColumnsForm. </p>
		/// </summary>
		/// <param name="input">DP Direct Value</param>
		/// <returns>result of communication</returns>
		public override bool setDPInputMode(double input)
		{		
			bool ret = false;
			ulong err = 0;

			if(CommonCommand.QuestionMessage(rm_.GetString("10509"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(Title, rm_.GetString("10509") + ", " + rm_.GetString("10079"));

				// Three progress steps: the set command, the flow read and the status 2 read.
				comStack_.showProgress(3);
				if(com_.set_dp_input_mode(1, input, out err))
				{
					// The local DP value is stored only after the device accepts the set; it is
					// not read back, so the screen shows the value that was sent.
					dp_input_ = (float)input;
					if(com_.read_flow_value_direct(true, 1, out err, out flow_value_))
					{
						if(com_.read_status2(true, 1, out err))
						{
							ret = true;
						}
					}
				}

				comStack_.closeProgress();
				if(ret)
				{
					setData();
					writeLog();
				}
			}
			else
			{
				log_.write_log(Title, rm_.GetString("10509") + ", " + rm_.GetString("10080"));
			}

			return ret;
		}

		/// <summary>
		/// DIrect Input mode
		/// <p>Called from STEAMcubeThreeColumnsForm. </p>
		/// </summary>
		/// <param name="input">PP Direct Value</param>
		/// <returns>result of communication</returns>
		public override bool setPPInputMode(double input)
		{		
			bool ret = false;
			ulong err = 0;

			if(CommonCommand.QuestionMessage(rm_.GetString("10510"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(Title, rm_.GetString("10510") + ", " + rm_.GetString("10079"));

				comStack_.showProgress(3);
				if(com_.set_pp_input_mode(1, input, out err))
				{
					// As for DP, the PP value shown is the one sent, because the device value is
					// not read back.
					pp_input_ = input;
					if(com_.read_flow_value_direct(true, 1, out err, out flow_value_))
					{
						if(com_.read_status2(true, 1, out err))
						{
							ret = true;
						}
					}
				}
			
				comStack_.closeProgress();

				if(ret)
				{
					setData();
					writeLog();
				}
			}
			else
			{
				log_.write_log(Title, rm_.GetString("10510") + ", " + rm_.GetString("10080"));
			}

			return ret;
		}
		/// <summary>
		/// clear Calibration Mode
		/// <p>Called from STEAMcubeThreeColumnsForm. </p>
		/// </summary>
		/// <returns>result of communication</returns>
		public override int clearCalibMode()
		{		
			return 0;
		}
	}
}
