/*
 * Runs a monitoring screen that reads up to five device values one at a time in a repeating cycle:
 * input mA, input percent, travel, drive signal and board temperature. Each value is shown beside
 * its caption. designDisplay builds a single ScreenControl with twelve menu buttons (five on/off
 * pairs plus all-on and all-off), three command buttons and sixteen labels, and show then resolves
 * the current temperature unit. When monitoring starts, the on/off choices become CollectList;
 * command 4 runs tranMonitor, which reads the item at CollectIndex through collectdata2 and
 * advances the index, and command 5 runs btnMonitoring, which highlights the item about to be
 * read. privateEvent, TranFlg, CollectList, CollectIndex and the visibility of the start command
 * button are the shared state, and collectOff reads a hidden start button as monitoring in
 * progress.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Collections;

using Selrinia.Comm.SFCabst;
using System.Windows.Forms;
//for avp

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVP閾ｪ蜍募ｼ涖お繧・
	/// </summary>
	public class AVPMonitor :AVPMonitorForm
	{
        #region "迚ｹ谺｡蜃ｦ逅・
        /// <summary>
        /// Fetched from the application in the constructor; every caption and monitoring message on
        /// this screen is read from it by numeric key.
        /// </summary>
        private System.Resources.ResourceManager rm;
		/// <summary>
		/// Taken from comStack_.db and reassigned from it before use in designDisplay, collectdata2
		/// and the data-set methods; it turns raw readings into display text and holds the selected
		/// temperature unit in Unit.
		/// </summary>
		private AVPDatabase db;
        /// <summary>
        /// The same comStack_ object cast to AVPCommunication, assigned in collectdata2 to reach
        /// the percent, travel and drive-signal reads.
        /// </summary>
        private AVPCommunication com;
		/// <summary>
		/// Stops a second read from starting while one is in progress; it is raised just before
		/// each read in collectdata2 and cleared on both success and failure, so it is false again
		/// whenever collectdata2 returns.
		/// </summary>
		private bool collectFlg = false;
		/// <summary>通信エラーコード</summary>
		private ulong errCodeValue_;

		/// <summary>
		/// Monitor叢･嫻√and collect the data
		/// </summary>
		public AVPMonitor()
		{
			//get resourcemanager instance
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		}

        /// <summary>
        /// the initialization of designDisplay
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
		{
			//Initialize the title,readd from res
			title_ = rm.GetString("10063");

			//create database
			db = (AVPDatabase)comStack_.db;

			//create screenControl
			AVPForm.ScreenControl sc = GetInstance();

			// Page list handed to the base form; this screen only ever has one page.
			ArrayList buffer = new ArrayList();

			//set button
			sc.ButtonList[0] = new AVPForm.ColControl(true, true, 0, rm.GetString("10564"), 0, null, false, "0", "", "", "", "", 0);
			// With the line above, buttons 0-9 form five on/off pairs, the even index switching an
			// item on and the odd index after it switching it off, in the order mA, percent,
			// travel, drive signal, board temperature; btnOnOff, btnAllOnOff, btnCmdEnabled and
			// collectAddList all rely on this layout.
			sc.ButtonList[1] = new AVPForm.ColControl(true, true, 0, rm.GetString("10565"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[2] = new AVPForm.ColControl(true, true, 0, rm.GetString("10564"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[3] = new AVPForm.ColControl(true, true, 0, rm.GetString("10565"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[4] = new AVPForm.ColControl(true, true, 0, rm.GetString("10564"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[5] = new AVPForm.ColControl(true, true, 0, rm.GetString("10565"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[6] = new AVPForm.ColControl(true, true, 0, rm.GetString("10564"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[7] = new AVPForm.ColControl(true, true, 0, rm.GetString("10565"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[8] = new AVPForm.ColControl(true, true, 0, rm.GetString("10564"), 0, null, false, "0", "", "", "", "", 0);
			sc.ButtonList[9] = new AVPForm.ColControl(true, true, 0, rm.GetString("10565"), 0, null, false, "0", "", "", "", "", 0);
			// Buttons 10 and 11 are the all-on and all-off buttons handled by btnMenu_Click cases
			// 11 and 12.
			sc.ButtonList[10] = new AVPForm.ColControl(true, true, 0, rm.GetString("10566"), 0, null, false, "0", "", "", "", "", 9);
			sc.ButtonList[11] = new AVPForm.ColControl(true, true, 0, rm.GetString("10567"), 0, null, false, "0", "", "", "", "", 9);

			//set commandbutton
			sc.CmdButtonList[0] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);

			// Command button 1 is the start button: btnCmdEnabled disables it while no item is
			// switched on, and btnMonitorStart hides it, which collectOff later reads as
			// monitoring in progress.
			sc.CmdButtonList[1] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10568"), 0, null, false, "0", "", "", "", "", 0);
				
			// Command button 2 is made visible only by btnMonitorStart and hidden again by
			// btnMonitorStop.
			sc.CmdButtonList[2] = new AVPForm.ColControl(false, true, 0,
				rm.GetString("10569"), 0, null, false, "0", "", "", "", "", 0);
			
			//set lable
			sc.LabelList[0] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10570"), 0, null, false, "0", "", "", "", "", 0);

			// Labels come in triples per item: caption, value, trailing text (0-2 mA, 3-5 percent,
			// 6-8 travel, 9-11 drive signal, 12-14 board temperature); the value labels 1, 4, 7,
			// 10 and 13 start empty and are filled by DataSet2.
			sc.LabelList[1] = new AVPForm.ColControl(true, true, 2, "",
				0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[2] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10571"), 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[3] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10572"), 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[4] = new AVPForm.ColControl(true, true, 2, "",
				0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[5] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10573"), 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[6] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10574"), 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[7] = new AVPForm.ColControl(true, true, 2,
				"", 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[8] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10573"), 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[9] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10575"), 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[10] = new AVPForm.ColControl(true, true, 2,
				"", 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[11] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10573"), 0, null, false, "0", "", "", "", "", 0);

			sc.LabelList[12] = new AVPForm.ColControl(true, true, 0,
				rm.GetString("10576"), 0, null, false, "0", "", "", "", "", 0);

            sc.LabelList[13] = new AVPForm.ColControl(true, true, 2,
                "", 0, null, false, "0", "", "", "", "", 0);

			// Label 14 is the trailing text of the temperature item; it is filled from
			// db.getTempName(db.Unit) below and again in setUnit, so it follows the selected
			// temperature unit.
			sc.LabelList[14] = new AVPForm.ColControl(true, true, 0,
				"", 0, null, false, "0", "", "", "", "", 0);

			// Label 15 is the status line of the monitoring cycle; btnMonitoring overwrites its
			// text through getStringMonitoring and shows it, and tranMonitor and btnMonitorStop
			// hide it.
			sc.LabelList[15] = new AVPForm.ColControl(false, true, 0,rm.GetString("10577"),
				1, null, false, "0", "", "", "", "", 0);	
			sc.LabelList[15].FontColor = Color.Blue;

			//set ScreenControl's parameter
			buffer.Add(sc);

			// Publishing the list and selecting page 0 must come before the lines below, since
			// they, btnAllOnOff and btnCmdEnabled work through screenControl rather than sc.
			alScreenObject = buffer;
			page = 0;
			screenControl = (AVPForm.ScreenControl) alScreenObject[page];

			screenControl.LabelList[14].Value = db.getTempName(db.Unit);

			// Initial state: every item is switched off, so all fifteen item labels are disabled,
			// and btnCmdEnabled then disables the start button until at least one item is switched
			// on.
			btnAllOnOff(false);
			btnCmdEnabled();

			return false;
		}
		/// <summary>
		/// the initialization of show
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			//setting unit
			setUnit();

			//㊜ｽｮ隕九▽縺代◆UnitTemp謖螳壹ヵ繝ｩ繧ｰ
			this.unitSettingFlg_ = true;

			return false;
		}
		/// <summary>
		/// set the Unit
		/// </summary>
		private void setUnit()
		{
			//SFCabst蜃ｦ逅・怦蠕榊平SFC邉ｻ謖螳壼､牙炎.
			UnitTemp selriniaUnitTemp = new UnitTemp();
			// Filled by getUnitTempInfo with the list of unit names; the position of the current
			// unit's name in it becomes db.Unit.
			string[] uitList;

			//AVP隱ｭ縺ｿ霎ｼ縺ｿ繝ｭ繝・け縺励※繝・・繧ｿ驟榊・蜿門ｾ・
			AVPDatabase db = ((AVPDatabase)comStack_.db);
			Selrinia.Comm.SFCabst.SessionContext con = app_.getSession();

			//AVP蜚ｸ逶､蜷阪・閭ｽ逕ｨ蜀・ｮｹ繧貞叙蠕・
			db.getUnitTempInfo(out uitList, out selriniaUnitTemp);

			//蜈・ｽ堺ｽ咲ｽｮ蜿門ｾ・
			db.Unit = db.getSelectIndex(selriniaUnitTemp.selriniaName,
				uitList);

			// Stores the unit object in the session so it can be read back under
			// SESSION_CURRENT_UNIT_TEMP.
			con.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, selriniaUnitTemp);

			//繝翫Μ繝・ず逕ｨDB
			db = ((AVPDatabase)comStack_.db);

			//蜈・ｽ咲函謌・
			//蜈・ｽ阪・迴ｾ蝨ｨ蛟､
			screenControl.LabelList[14].Value = db.getTempName(db.Unit);

			// BoardTemp holds the text of the last board temperature reading, written by
			// collectdata2 for item 4; when present it is parsed back and passed with the new
			// db.Unit to getTempMonitor so label 13 matches the current unit, and before any
			// reading label 13 is left as it is.
			if(BoardTemp != null && !"".Equals(BoardTemp)){
				screenControl.LabelList[13].Value
					= db.getTempMonitor(db.Unit, float.Parse(BoardTemp));
			}

		}
		/// <summary>
		/// the flg of collect begin or end,call communication
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			// Reports success without reading anything; reading is done per item in collectdata2,
			// called from tranMonitor.
			return true;
		}

       /// <summary>
       /// the flg of collect begin or end,call communication
       /// </summary>
       /// <returns>true:success false:fail</returns>
       public bool collectdata2(int collectIndex)
       {
           //get communicationdlstack instance
           com = (AVPCommunication)comStack_;

           db = (AVPDatabase)comStack_.db;

           // Stays false unless the chosen read succeeds, or collectIndex matches no item; only
           // then does the method update the screen and advance CollectIndex.
           bool rtnFlg = false;
           // Every reading starts at 0 and only the one for collectIndex is filled in, so DataSet2
           // uses just that one.
           float input_mA = 0;
           float input_percent = 0;
           float travel = 0;
           float drive_signal = 0;
           float board_temp = 0;

           // The progress display opened here is closed on every exit: the early returns call
           // closeProgress themselves and the other paths reach the end label.
           comStack_.showProgress(1, false);
           //閫夋嫨collectIndex鏉＄洃瑙・・逛俊蜿ｷ
           //call communication and get the data-ST
           if(collectIndex == 0)
           {
               // A read starts only while monitoring is running (privateEvent) and no other read
               // is in progress; both the private field and the inherited CollectFlg property are
               // raised before the call and lowered on success and failure alike.
               if (this.privateEvent && !this.collectFlg)
               {
                   this.collectFlg = true;
                   this.CollectFlg = true;
                   // Item 0 reads through comStack_ directly; on failure errCodeValue_ keeps the
                   // returned code and control jumps to end with rtnFlg still false, so the caller
                   // sees failure.
                   if (!comStack_.readInput(1, out errCodeValue_, out input_mA))
                   {
                       CollectFlg = false;
                       this.collectFlg = false;
                       goto end;
                   }
                   CollectFlg = false;
                   this.collectFlg = false;
               }
               else
               {
                   // No read was started: return true when monitoring is on but a read is already
                   // in progress, so tranMonitor skips this turn without stopping, and false when
                   // monitoring is off, which makes tranMonitor stop the screen.
                   comStack_.closeProgress();
                   if (this.privateEvent)
                   {
                       return true;   
                   }
                   return false;
               }
           }
           //read_input_percent
           if(collectIndex == 1)
           {
               if (this.privateEvent && !this.collectFlg)
               {
                   this.collectFlg = true;
                   this.CollectFlg = true;
                   // Items 1 to 3 follow the same pattern as item 0 but read through the
                   // AVPCommunication cast.
                   if (!com.read_input_percent(1, out errCodeValue_, out input_percent))
                   {
                       CollectFlg = false;
                       this.collectFlg = false;
                       goto end;
                   }
                   CollectFlg = false;
                   this.collectFlg = false;
               }
               else
               {
                   comStack_.closeProgress();
                   if (this.privateEvent)
                   {
                       return true;
                   }
                   return false;
               }
           }
           //read_travel
           if(collectIndex == 2)
           {
               if (this.privateEvent && !this.collectFlg)
               {
                   this.collectFlg = true;
                   this.CollectFlg = true;
                   if (!com.read_travel(1, out errCodeValue_, out travel))
                   {
                       CollectFlg = false;
                       this.collectFlg = false;
                       goto end;
                   }
                   CollectFlg = false;
                   this.collectFlg = false;
               }
               else
               {
                   comStack_.closeProgress();
                   if (this.privateEvent)
                   {
                       return true;
                   }
                   return false;
               }
           }
           //read_drive_signal
           if(collectIndex == 3)
           {
               if (this.privateEvent && !this.collectFlg)
               {
                   this.collectFlg = true;
                   this.CollectFlg = true;
                   if (!com.read_drive_signal(1, out errCodeValue_, out drive_signal))
                   {
                       CollectFlg = false;
                       this.collectFlg = false;
                       goto end;
                   }
                   CollectFlg = false;
                   this.collectFlg = false;
               }
               else
               {
                   comStack_.closeProgress();
                   if (this.privateEvent)
                   {
                       return true;
                   }
                   return false;
               }
           }
           //read_second_variable
           if(collectIndex == 4)
           {
               if (this.privateEvent && !this.collectFlg)
               {
                   this.collectFlg = true;
                   this.CollectFlg = true;
                   // Item 4 reads through comStack_ like item 0 and, on success, also keeps the
                   // value as text in BoardTemp.
                   if (!comStack_.read_second_variable(1, out errCodeValue_, out board_temp))
                   {
                       CollectFlg = false;
                       this.collectFlg = false;
                       goto end;
                   }
                   // Stored as text so setUnit can recompute label 13 for another unit;
                   // Convert.ToString writes it with the current culture and float.Parse reads it
                   // back with the same culture.
                   BoardTemp = System.Convert.ToString(board_temp);
                   CollectFlg = false;
                   this.collectFlg = false;
               }
               else
               {
                   comStack_.closeProgress();
                   if (this.privateEvent)
                   {
                       return true;
                   }
                   return false;
               }
           }
           // Reached only after the chosen read succeeded, or when collectIndex is outside 0-4 and
           // nothing was read.
           rtnFlg = true;
           //call communication and get the data-ED

       end:
           if (!collectFlg)
           {
               // Every path to this point has cleared collectFlg, so the progress display is
               // always closed here.
               comStack_.closeProgress();
           }
           //call communication and get the data-ED


           //dipose the data and show on the monitor-ST
           if (rtnFlg && privateEvent)
           {
               // Only the value label of the item just read is updated and logged.
               DataSet2(collectIndex,input_mA, input_percent, travel, drive_signal,board_temp);

               // Advances the position in the cycle and wraps at the end: with CollectList [0, 2,
               // 4] and CollectIndex 2, the next read is at position 0 again. The collectIndex
               // parameter is an item code taken from CollectList, while CollectIndex is the
               // position in that list.
               if (CollectIndex == CollectList.Count - 1)
               {
                   CollectIndex = 0;
               }
               else
               {
                   CollectIndex++;
               }
           }
           //dipose the data and show on the monitor-ED

           return rtnFlg;
       }

		/// <summary>
		/// the event when BZ0format change
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int selectChange(int index)
		{
			//collect off
			collectOff();

			// Changing the selection only stops an active cycle; the result is always 0.
			return 0;
		}
		/// <summary>
		/// the event when the button1,button2 click
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			int rtnIndex = 0;

			//collect off
			collectOff();

			// Menu indices are one-based: an odd index n switches item (n-1)/2 on through
			// btnOnOff(n-1, n), and an even index switches it off through btnOnOff(n-1, n-2). For
			// example, index 4 calls btnOnOff(3, 2), which makes the off button of the percent
			// item bold and disables labels 3-5.
			switch(index)
			{		
					//on or off
				case 1:
					btnOnOff(0,1);
					break;
				case 2:
					btnOnOff(1,0);
					break;
				case 3:
					btnOnOff(2,3);
					break;
				case 4:
					btnOnOff(3,2);
					break;
				case 5:
					btnOnOff(4,5);
					break;
				case 6:
					btnOnOff(5,4);
					break;
				case 7:
					btnOnOff(6,7);
					break;
				case 8:
					btnOnOff(7,6);
					break;
				case 9:
					btnOnOff(8,9);
					break;
				case 10:
					btnOnOff(9,8);
					break;
				case 11:
					// Indices 11 and 12 switch every item on or off at once.
					btnAllOnOff(true);
					break;
				case 12:
					btnAllOnOff(false);
					break;
			}

			// Re-evaluated after every menu click so the start button follows the current on/off
			// choices.
			btnCmdEnabled();

			return rtnIndex;
		}
		/// <summary>
		/// the event when the button1,button2,button3 and button4 click
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnCommand_Click(int index)
		{
			// The caller receives 2 only for command 1; every other command returns 0.
			switch(index)
			{
				case 1:
					collectOff();
					return 2;
				// Start: stop any active cycle, lock the screen and build CollectList in
				// btnMonitorStart, then set privateEvent so collectdata2 will actually read.
				case 2:
					//collect off
					collectOff();

					btnMonitorStart();

					privateEvent = true;

					break;
				// Stop: clears the running state and restores the editable screen.
				case 3:
					//collect off
					collectOff();

					btnMonitorStop();
					break;
				// Commands 4 and 5 each run one step of the cycle: read the current item, or
				// highlight the one about to be read.
				case 4:
					tranMonitor();
					break;
				case 5:
					btnMonitoring();
					break;
			}
			return 0;
		}
		/// <summary>
		/// the event of manual click
		/// </summary>
		public override void dispManual()
		{
			//get filepath
			string filepath = getFilePath(AVPConstant.DEVICE_AVP);

			// Passes the device manual path and the monitor-screen constant to the base form's
			// manualShow.
			manualShow(filepath, AVPConstant.MANUAL_MONITOR);
		}
		/// <summary>
		/// output the logfile
		/// </summary>
		/// <param name="str"></param>
		private void write_log(string str)
		{
			// The screen title is passed to the LogOut instance along with each text.
			LogOut log = LogOut.GetInstance();
			log.write_log(Title, str);
		}

		/// <summary>
		/// data set
		/// </summary>
		private void DataSet(float input_mA, float input_percent, float travel, float drive_signal,
			float board_temp)
		{
			//get datebase from communication
			db = (AVPDatabase)comStack_.db;

			//setting the input-mA
			screenControl.LabelList[1].Value = db.getmA(input_mA);

			//setting the input-%
			screenControl.LabelList[4].Value = db.getPercent(input_percent);

			//setting the lift
			screenControl.LabelList[7].Value = db.getTravel(travel);

			//setting the Drive_signal
			screenControl.LabelList[10].Value = db.getDriveSignal(drive_signal);
			
			//setting the board_temp
			screenControl.LabelList[13].Value = db.getTempMonitor(db.Unit, board_temp);

			//log
			write_log(screenControl.LabelList[0].Value + ":" + screenControl.LabelList[1].Value + " "
				+ screenControl.LabelList[2].Value + ", " + screenControl.LabelList[3].Value + ":"
				+ screenControl.LabelList[4].Value + " " + screenControl.LabelList[5].Value + ", "
				+ screenControl.LabelList[6].Value + ":" + screenControl.LabelList[7].Value + " "
				+ screenControl.LabelList[8].Value + ", " + screenControl.LabelList[9].Value + ":"
				+ screenControl.LabelList[10].Value + " " + screenControl.LabelList[11].Value + ", " 
				+ screenControl.LabelList[12].Value + ":"+ screenControl.LabelList[13].Value + " "
				+ screenControl.LabelList[14].Value);
		}

        /// <summary>
        /// data set
        /// </summary>
        private void DataSet2(int collectIndex , float input_mA, float input_percent, float travel, float drive_signal,
            float board_temp)
        {
            //get datebase from communication
            db = (AVPDatabase)comStack_.db;

            // Stays empty when collectIndex matches no item, and in that case an empty line is
            // logged.
            string logMessage = "";

            // Each branch converts one raw reading through db into label 1, 4, 7, 10 or 13 and
            // logs that item's triple as caption:value trailing-text; for example, item 2 writes
            // db.getTravel(travel) into label 7 and logs labels 6, 7 and 8.
            if (collectIndex == 0)
            {
                //setting the input-mA
                screenControl.LabelList[1].Value = db.getmA(input_mA);

                logMessage = screenControl.LabelList[0].Value + ":" + screenControl.LabelList[1].Value + " "
                    + screenControl.LabelList[2].Value;
            }

            if (collectIndex == 1)
            {
                //setting the input-%
                screenControl.LabelList[4].Value = db.getPercent(input_percent);

                logMessage = screenControl.LabelList[3].Value + ":" + screenControl.LabelList[4].Value + " "
                    + screenControl.LabelList[5].Value;
            }

            if (collectIndex == 2)
            {
                //setting the lift
                screenControl.LabelList[7].Value = db.getTravel(travel);

                logMessage = screenControl.LabelList[6].Value + ":" + screenControl.LabelList[7].Value + " "
                    + screenControl.LabelList[8].Value;
            }

            if (collectIndex == 3)
            {
                //setting the Drive_signal
                screenControl.LabelList[10].Value = db.getDriveSignal(drive_signal);

                logMessage = screenControl.LabelList[9].Value + ":" + screenControl.LabelList[10].Value + " "
                    + screenControl.LabelList[11].Value;
            }

            // The board temperature is formatted for db.Unit, the unit index chosen in setUnit.
            if (collectIndex == 4)
            {
                //setting the board_temp
                screenControl.LabelList[13].Value = db.getTempMonitor(db.Unit, board_temp);

                logMessage = screenControl.LabelList[12].Value + ":" + screenControl.LabelList[13].Value + " "
                    + screenControl.LabelList[14].Value;
            }

            //log
            write_log(logMessage);
        }
		
		/// <summary>
		/// ON OFF button set
		/// </summary>
		/// <param name="indexOn">on index</param>
		/// <param name="indexOff">off index</param>
		private void btnOnOff(int indexOn, int indexOff)
		{

			// The chosen button becomes bold at size 9 and its partner normal at 8.25, the same
			// sizes btnAllOnOff uses; collectAddList and btnCmdEnabled later read only the Bold
			// flags.
			screenControl.ButtonList[indexOn].Bold = true;
			screenControl.ButtonList[indexOn].FontSize = 9;

			screenControl.ButtonList[indexOff].Bold = false;
			screenControl.ButtonList[indexOff].FontSize = 8.25F;

			//enable setting and change the ForeColor of lable
			switch(indexOn)
			{
					//input_mA
				case 0:
					// Only indexOn picks the case: an even indexOn (an on button) enables and
					// bolds the item's three labels starting at label 3*(indexOn/2), and an odd
					// indexOn (an off button) disables and un-bolds them, so callers pass the
					// partner of indexOn as indexOff.
					screenControl.LabelList[0].Enabled = true;
					screenControl.LabelList[1].Enabled = true;
					screenControl.LabelList[2].Enabled = true;

					screenControl.LabelList[0].Bold = true;
					screenControl.LabelList[1].Bold = true;
					screenControl.LabelList[2].Bold = true;
					break;
				case 1:
					screenControl.LabelList[0].Enabled = false;
					screenControl.LabelList[1].Enabled = false;
					screenControl.LabelList[2].Enabled = false;

					screenControl.LabelList[0].Bold = false;
					screenControl.LabelList[1].Bold = false;
					screenControl.LabelList[2].Bold = false;
					break;
					//input-%
				case 2:
					screenControl.LabelList[3].Enabled = true;
					screenControl.LabelList[4].Enabled = true;
					screenControl.LabelList[5].Enabled = true;

					screenControl.LabelList[3].Bold = true;
					screenControl.LabelList[4].Bold = true;
					screenControl.LabelList[5].Bold = true;
					break;
				case 3:
					screenControl.LabelList[3].Enabled = false;
					screenControl.LabelList[4].Enabled = false;
					screenControl.LabelList[5].Enabled = false;

					screenControl.LabelList[3].Bold = false;
					screenControl.LabelList[4].Bold = false;
					screenControl.LabelList[5].Bold = false;
					break;
					//rise
				case 4:
					screenControl.LabelList[6].Enabled = true;
					screenControl.LabelList[7].Enabled = true;
					screenControl.LabelList[8].Enabled = true;

					screenControl.LabelList[6].Bold = true;
					screenControl.LabelList[7].Bold = true;
					screenControl.LabelList[8].Bold = true;
					break;
				case 5:
					screenControl.LabelList[6].Enabled = false;
					screenControl.LabelList[7].Enabled = false;
					screenControl.LabelList[8].Enabled = false;

					screenControl.LabelList[6].Bold = false;
					screenControl.LabelList[7].Bold = false;
					screenControl.LabelList[8].Bold = false;
					break;
					//Drive signal
				case 6:
					screenControl.LabelList[9].Enabled = true;
					screenControl.LabelList[10].Enabled = true;
					screenControl.LabelList[11].Enabled = true;

					screenControl.LabelList[9].Bold = true;
					screenControl.LabelList[10].Bold = true;
					screenControl.LabelList[11].Bold = true;
					break;
				case 7:
					screenControl.LabelList[9].Enabled = false;
					screenControl.LabelList[10].Enabled = false;
					screenControl.LabelList[11].Enabled = false;

					screenControl.LabelList[9].Bold = false;
					screenControl.LabelList[10].Bold = false;
					screenControl.LabelList[11].Bold = false;
					break;
					//Board temp
				case 8:
					screenControl.LabelList[12].Enabled = true;
					screenControl.LabelList[13].Enabled = true;
					screenControl.LabelList[14].Enabled = true;
					screenControl.LabelList[12].Bold = true;
					screenControl.LabelList[13].Bold = true;
					screenControl.LabelList[14].Bold = true;
					break;

				case 9:
					screenControl.LabelList[12].Enabled = false;
					screenControl.LabelList[13].Enabled = false;
					screenControl.LabelList[14].Enabled = false;
					screenControl.LabelList[12].Bold = false;
					screenControl.LabelList[13].Bold = false;
					screenControl.LabelList[14].Bold = false;
					break;
			}
		}
		/// <summary>
		/// All on or off
		/// </summary>
		/// <param name="flgOn">on or off</param>
		private void btnAllOnOff(bool flgOn)
		{
			// Produces the same state as five btnOnOff calls at once, for on/off buttons 0-9 and
			// labels 0-14; buttons 10 and 11 and label 15 are not touched.
			if(flgOn)
			{
				screenControl.ButtonList[0].Bold = true;
				screenControl.ButtonList[1].Bold = false;
				screenControl.ButtonList[2].Bold = true;
				screenControl.ButtonList[3].Bold = false;
				screenControl.ButtonList[4].Bold = true;
				screenControl.ButtonList[5].Bold = false;
				screenControl.ButtonList[6].Bold = true;
				screenControl.ButtonList[7].Bold = false;
				screenControl.ButtonList[8].Bold = true;
				screenControl.ButtonList[9].Bold = false;

				//enable setting and change the ForeColor of lable
				screenControl.LabelList[0].Enabled = true;
				screenControl.LabelList[1].Enabled = true;
				screenControl.LabelList[2].Enabled = true;
				screenControl.LabelList[3].Enabled = true;
				screenControl.LabelList[4].Enabled = true;
				screenControl.LabelList[5].Enabled = true;
				screenControl.LabelList[6].Enabled = true;
				screenControl.LabelList[7].Enabled = true;
				screenControl.LabelList[8].Enabled = true;
				screenControl.LabelList[9].Enabled = true;
				screenControl.LabelList[10].Enabled = true;
				screenControl.LabelList[11].Enabled = true;
				screenControl.LabelList[12].Enabled = true;
				screenControl.LabelList[13].Enabled = true;
				screenControl.LabelList[14].Enabled = true;

				screenControl.LabelList[0].Bold = true;
				screenControl.LabelList[1].Bold = true;
				screenControl.LabelList[2].Bold = true;
				screenControl.LabelList[3].Bold = true;
				screenControl.LabelList[4].Bold = true;
				screenControl.LabelList[5].Bold = true;
				screenControl.LabelList[6].Bold = true;
				screenControl.LabelList[7].Bold = true;
				screenControl.LabelList[8].Bold = true;
				screenControl.LabelList[9].Bold = true;
				screenControl.LabelList[10].Bold = true;
				screenControl.LabelList[11].Bold = true;
				screenControl.LabelList[12].Bold = true;
				screenControl.LabelList[13].Bold = true;
				screenControl.LabelList[14].Bold = true;
			}
			else
			{
				screenControl.ButtonList[0].Bold = false;
				screenControl.ButtonList[1].Bold = true;
				screenControl.ButtonList[2].Bold = false;
				screenControl.ButtonList[3].Bold = true;
				screenControl.ButtonList[4].Bold = false;
				screenControl.ButtonList[5].Bold = true;
				screenControl.ButtonList[6].Bold = false;
				screenControl.ButtonList[7].Bold = true;
				screenControl.ButtonList[8].Bold = false;
				screenControl.ButtonList[9].Bold = true;

				//disable setting and change the ForeColor of lable
				screenControl.LabelList[0].Enabled = false;
				screenControl.LabelList[1].Enabled = false;
				screenControl.LabelList[2].Enabled = false;
				screenControl.LabelList[3].Enabled = false;
				screenControl.LabelList[4].Enabled = false;
				screenControl.LabelList[5].Enabled = false;
				screenControl.LabelList[6].Enabled = false;
				screenControl.LabelList[7].Enabled = false;
				screenControl.LabelList[8].Enabled = false;
				screenControl.LabelList[9].Enabled = false;
				screenControl.LabelList[10].Enabled = false;
				screenControl.LabelList[11].Enabled = false;
				screenControl.LabelList[12].Enabled = false;
				screenControl.LabelList[13].Enabled = false;
				screenControl.LabelList[14].Enabled = false;

				screenControl.LabelList[0].Bold = false;
				screenControl.LabelList[1].Bold = false;
				screenControl.LabelList[2].Bold = false;
				screenControl.LabelList[3].Bold = false;
				screenControl.LabelList[4].Bold = false;
				screenControl.LabelList[5].Bold = false;
				screenControl.LabelList[6].Bold = false;
				screenControl.LabelList[7].Bold = false;
				screenControl.LabelList[8].Bold = false;
				screenControl.LabelList[9].Bold = false;
				screenControl.LabelList[10].Bold = false;
				screenControl.LabelList[11].Bold = false;
				screenControl.LabelList[12].Bold = false;
				screenControl.LabelList[13].Bold = false;
				screenControl.LabelList[14].Bold = false;
			}
		

			//set the fontstyle
			for(int i = 0; i < 10; i ++)
			{
				// Font size follows the Bold flag just set: 9 for the selected button of each pair
				// and 8.25 for the other.
				if(screenControl.ButtonList[i].Bold)
				{
					screenControl.ButtonList[i].FontSize = 9;
				}
				else
				{
					screenControl.ButtonList[i].FontSize = 8.25F;
				}
			}

		}
		/// <summary>
		/// cmd button Enabled set
		/// </summary>
		private void btnCmdEnabled()
		{
			// Start is allowed only when at least one item is on: if every off button (1, 3, 5, 7,
			// 9) is bold, nothing would be collected, so the start button is disabled.
			if(screenControl.ButtonList[1].Bold
				&& screenControl.ButtonList[3].Bold
				&& screenControl.ButtonList[5].Bold
				&& screenControl.ButtonList[7].Bold
				&& screenControl.ButtonList[9].Bold)	
			{
				screenControl.CmdButtonList[1].Enabled = false;
			}
			else
			{
				screenControl.CmdButtonList[1].Enabled = true;
			}
		}
		/// <summary>
		/// btnMonitor Start set
		/// </summary>
		private void btnMonitorStart()
		{
			//set button enabled and buttoncommand enabled
			screenControl.ButtonList[0].Enabled = false;
			// All twelve menu buttons are locked so the on/off choices cannot change while
			// CollectList is in use.
			screenControl.ButtonList[1].Enabled = false;
			screenControl.ButtonList[2].Enabled = false;
			screenControl.ButtonList[3].Enabled = false;
			screenControl.ButtonList[4].Enabled = false;
			screenControl.ButtonList[5].Enabled = false;
			screenControl.ButtonList[6].Enabled = false;
			screenControl.ButtonList[7].Enabled = false;
			screenControl.ButtonList[8].Enabled = false;
			screenControl.ButtonList[9].Enabled = false;
			screenControl.ButtonList[10].Enabled = false;
			screenControl.ButtonList[11].Enabled = false;

			screenControl.CmdButtonList[0].Enabled = false;//取消按鈕關
			// Hiding the start button marks monitoring as running; collectOff checks exactly this
			// Visible flag.
			screenControl.CmdButtonList[1].Visible = false;//開始按鈕關
			screenControl.CmdButtonList[2].Visible = true;

            // CollectList must be built before btnMonitoring, which looks up
            // CollectList[CollectIndex] to pick the item to highlight.
            collectAddList();
			btnMonitoring();
		}
		/// <summary>
		/// btnMonitor Stop set
		/// </summary>
		private void btnMonitorStop()
		{
			//set button enabled and buttoncommand enabled
			screenControl.ButtonList[0].Enabled = true;
			screenControl.ButtonList[1].Enabled = true;
			screenControl.ButtonList[2].Enabled = true;
			screenControl.ButtonList[3].Enabled = true;
			screenControl.ButtonList[4].Enabled = true;
			screenControl.ButtonList[5].Enabled = true;
			screenControl.ButtonList[6].Enabled = true;
			screenControl.ButtonList[7].Enabled = true;
			screenControl.ButtonList[8].Enabled = true;
			screenControl.ButtonList[9].Enabled = true;
			screenControl.ButtonList[10].Enabled = true;
			screenControl.ButtonList[11].Enabled = true;

			// Restores the buttons changed by btnMonitorStart; once the start button is visible
			// again, later collectOff calls change nothing.
			screenControl.CmdButtonList[0].Enabled = true;
			screenControl.CmdButtonList[1].Visible = true;
			screenControl.CmdButtonList[2].Visible = false;
			screenControl.LabelList[15].Visible = false;

			//set labl forecolor
			for(int rtnIndex = 0; rtnIndex < screenControl.LabelList.Length; rtnIndex ++)
			{
				// Every label, including those turned blue by btnMonitoring, goes back to black.
				screenControl.LabelList[rtnIndex].FontColor = Color.Black;
			}

			//stop monitor
			privateEvent = false;

			//稼贋ｻ冶ｻ・ｭ｢
			TranFlg = false;

			// The next start rebuilds CollectList and sets CollectIndex again in collectAddList.
			CollectIndex = 0;
		}
		/// <summary>
		/// tranMonitor
		/// </summary>
		private void tranMonitor()
		{
			//稼贋ｻ錘erday娴ｩ螳俶
			TranFlg = true;

			// The status line and the caption highlight from btnMonitoring are cleared before the
			// read.
			screenControl.LabelList[15].Visible = false;

			//set labl forecolor
			screenControl.LabelList[15].FontColor = Color.Black;
			screenControl.LabelList[0].FontColor = Color.Black;
			screenControl.LabelList[3].FontColor = Color.Black;
			screenControl.LabelList[6].FontColor = Color.Black;
			screenControl.LabelList[9].FontColor = Color.Black;
			screenControl.LabelList[12].FontColor = Color.Black;

            // Needs a non-empty list and an in-range position; the CollectIndex of -1 left by an
            // empty list is ruled out by the Count > 0 test.
            if (CollectList.Count > 0 && CollectList.Count > CollectIndex)
            {
                // collectdata2 returns false when the read failed or monitoring is no longer
                // running, and either one ends the cycle here; a read already in progress returns
                // true and leaves the cycle as it is.
                if (!collectdata2((int)this.CollectList[CollectIndex]))
                {
                    collectOff();
                    btnMonitorStop();
                }
            }
		}

		/// <summary>
		/// btnMonitoring
		/// </summary>
		private void btnMonitoring()
		{		
			//set labl forecolor 
			screenControl.LabelList[0].FontColor = Color.Black;
			screenControl.LabelList[3].FontColor = Color.Black;
			screenControl.LabelList[6].FontColor = Color.Black;
			screenControl.LabelList[9].FontColor = Color.Black;
			screenControl.LabelList[12].FontColor = Color.Black;


            // Stays -1 when there is nothing to collect; -1 matches no case below, so the status
            // line stays as it was.
            int CollectNo = -1;
            if (CollectList.Count > 0 && CollectList.Count > CollectIndex)
            {
                CollectNo = (int)this.CollectList[CollectIndex];
            }
            switch(CollectNo)
            {
                // The caption of the item about to be read turns blue and label 15 shows that
                // caption wrapped by getStringMonitoring; for example, item 3 highlights label 9.
                case 0:
                    screenControl.LabelList[15].Visible = true;

					screenControl.LabelList[15].FontColor = Color.Blue;
					screenControl.LabelList[0].FontColor = Color.Blue;
					screenControl.LabelList[15].Value = getStringMonitoring(
						screenControl.LabelList[0].Value);
                    break;
                case 1:
                     screenControl.LabelList[15].Visible = true;

					screenControl.LabelList[15].FontColor = Color.Blue;
					screenControl.LabelList[3].FontColor = Color.Blue;
					screenControl.LabelList[15].Value = getStringMonitoring(
						screenControl.LabelList[3].Value);
                    break;

                case 2:
                    screenControl.LabelList[15].Visible = true;

					screenControl.LabelList[15].FontColor = Color.Blue;
					screenControl.LabelList[6].FontColor = Color.Blue;
					screenControl.LabelList[15].Value = getStringMonitoring(
						screenControl.LabelList[6].Value);
                    break;

                case 3:
                    screenControl.LabelList[15].Visible = true;

					screenControl.LabelList[15].FontColor = Color.Blue;
					screenControl.LabelList[9].FontColor = Color.Blue;
					screenControl.LabelList[15].Value = getStringMonitoring(
						screenControl.LabelList[9].Value);
                    break;

                case 4:
                    screenControl.LabelList[15].Visible = true;

					screenControl.LabelList[15].FontColor = Color.Blue;
					screenControl.LabelList[12].FontColor = Color.Blue;
					screenControl.LabelList[15].Value = getStringMonitoring(
						screenControl.LabelList[12].Value);
                    break;
            }
		}

		/// <summary>
		/// collect off
		/// </summary>
		private void collectOff()
		{
			//draw stop visible false
			if(!screenControl.CmdButtonList[1].Visible)
			{
				// Acts only while the start button is hidden, that is, between btnMonitorStart and
				// btnMonitorStop; otherwise privateEvent and TranFlg are left unchanged.
				privateEvent = false;
				//稼贋ｻ冶ｻ・ｭ｢
				TranFlg = false;
			}
		}

		/// <summary>
		/// get string of monitoring
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string getStringMonitoring(string str)
		{
			string rtnStr = "";

			// The caption is placed between two resource strings; the first is the same text label
			// 15 receives in designDisplay.
			rtnStr = rm.GetString("10577")
					+ str
					+ rm.GetString("10584");

			return rtnStr;
		}

        /// <summary>
        /// collect add listi
        /// </summary>
        private void collectAddList()
        {
            ArrayList collectList = new ArrayList();
            // Item codes 0-4 are added in ascending order for each pair whose on button (even
            // index) is bold; for example, buttons 0 and 6 on give [0, 3]. These codes are what
            // collectdata2 and btnMonitoring switch on.
            if (screenControl.ButtonList[0].Bold == true)
            {
                collectList.Add(0);
            }
            if (screenControl.ButtonList[2].Bold == true)
            {
                collectList.Add(1);
            }
            if (screenControl.ButtonList[4].Bold == true)
            {
                collectList.Add(2);
            }
            if (screenControl.ButtonList[6].Bold == true)
            {
                collectList.Add(3);
            }
            if (screenControl.ButtonList[8].Bold == true)
            {
                collectList.Add(4);
            }
            // Replaces the previous list; CollectIndex restarts at 0, or becomes -1 when no item
            // is on so that the range checks in tranMonitor and btnMonitoring skip.
            this.CollectList = collectList;
            if (CollectList.Count > 0)
            {
                CollectIndex = 0;
            }
            else
            {
                CollectIndex = -1;
            }
        }
        #endregion
    }
}
