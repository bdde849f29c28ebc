/*
 * Shows a device monitor screen. It reads the device's output and input through comStack_ and
 * displays them with the lower and upper range values in a unit picked from a combobox, then logs
 * each reading. designDisplay builds the rows, stores the ResourceManager in the application under
 * APPLICATION_DEVICE_RESMNG and picks the starting unit. show and rightCombobox_Change then redraw
 * the input, LRV and URV from the stored input inp_ without a device read. Reads go through
 * readData when started by a button. The auto-renewal switch on right row 5 sets TimerInterval to
 * 2000, and timerRenew calls readData2 on each tick until abortFlg is set or a read fails. The
 * session's SESSION_CURRENT_UNIT and sdb.Unit carry the chosen unit between these calls.
 */
using System;
using System.Collections;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
	public class GTXMonitor : SeparateSetting
	{
		/// <summary>
		/// Last output and input read from the device. Both start at zero and are overwritten only
		/// after a successful read in readData or readData2.
		/// </summary>
		protected float	ot_ = 0;
		protected float	inp_ = 0;
	
		/// <summary>
		/// collectFlg is raised while one read in readData2 is under way and lowered after it.
		/// abortFlg is raised when auto-renewal is switched off or a timed read fails, and it stops
		/// readData2 from reading.
		/// </summary>
		private bool collectFlg = false;
		private bool abortFlg = false;

		public GTXMonitor()
		{
		}

		public override bool show()
		{
			Unit unit		= new Unit();
			String sttStr	= "";

			SessionContext ssn	= app_.getSession();

			GTXDatabase sdb	= (GTXDatabase)comStack_.db;
			
			unit = (Unit)ssn.getAttribute(Constant.SESSION_CURRENT_UNIT);

			// "AP" device types list units by selriniaSubname, all other types by selriniaName. The same
			// rule is used in designDisplay, getSelectIndex and getSelectUnit, so all four places
			// must stay in step.
			if( "AP".Equals( sdb.getTypeName() ) )
			{
				sttStr	= unit.selriniaSubname;
			}
			else
			{
				sttStr	= unit.selriniaName;
			}

			// set recycle button
			setRecycleFlg(1, true);
		
			// set combobox
			setRightValue(1, sttStr);
			
			// Redraws with inp_ from the last successful read, or with zero if nothing has been
			// read yet.
			DataSet2(inp_);

			return false;
		}
		
		public override int cmdButton_Click(int index)
		{
			bool	flg;
			
			// Index 0 goes back and returns 1. Index 1 reads once and writes the short two-row log
			// on success. Index 3 calls nonVol. Any other index does nothing and returns 0.
			switch(index)
			{
				case 0:
					prevMenu();
					return 1;

				case 1:
					flg = readData();
					if(flg)
					{
						// write log
						writeLog2();
					}
					break;

				case 3:
					nonVol();
					break;
			}
			return 0;
		}

		public override int midButton_Click(int index)
		{
			// not use
			return 0;
		}

		public override int midCombobox_Change(int index)
		{
			// not use
			return 0;
		}

		public override int rightButton_Click(int index)
		{
			Assembly myAssembly		= this.GetType().Assembly;
			ResourceManager	rm		= new ResourceManager( ResourceInfo.getResourceName(), myAssembly );

			// Index 3 reads and writes the full four-row log. Index 5 toggles auto-renewal and
			// returns 3. Every other index returns 0.
			if( index == 3 )	// recycle
			{
				bool flg;
				flg = readData();
				if(flg)
				{
					// write log
					WriteLog();
				}
			}
			else if( index == 5 ) 	// monitor switch(autoRenewal)
			{
				// TimerInterval and BtnKind are set on each press, whichever way the switch turns.
				this.TimerInterval = 2000;	
				BtnKind = 1;

				// comFlg false means auto-renewal is off. Turning it on clears abortFlg so
				// readData2 can read again, shows caption 10015 and disables the four command
				// buttons. Turning it off raises abortFlg, restores caption 10014 and enables the
				// buttons again.
				if( !comFlg )
				{
					abortFlg = false;
					
					setRightValue(5, rm.GetString("10015"));
					comFlg = true;
					
					setCmdBtnEnabled(false);
				}
				else
				{
					abortFlg = true;

					comFlg = false;
					setRightValue(5, rm.GetString("10014"));

					setCmdBtnEnabled(true);
				}

				return 3;
			}

			return 0;
		}

		public override int rightCombobox_Change(int index)
		{
			// Only the unit combobox on row 1 reacts. The chosen name is mapped to a Unit stored
			// in the session and to its list index stored in sdb.Unit. The rows are then redrawn
			// from inp_ and logged without a new device read.
			if(index == 1)	// combobox
			{
				GTXDatabase sdb	= (GTXDatabase)comStack_.db;
				
				SessionContext ssn	= app_.getSession();
				String sttStr	= getRightlValue(1);
				Unit unit = getSelectUnit( sttStr );
				ssn.setAttribute(Constant.SESSION_CURRENT_UNIT, unit);
				sdb.Unit	= getSelectIndex(sttStr);
				
				DataSet2(inp_);
				
				WriteLog();
			}

			return 0;
		}
		
		// device data data set
		private void DataSet(float ot, float inp)
		{
			GTXDatabase sdb	= (GTXDatabase)comStack_.db;
			
			string	sttStr	= sdb.getOutput(ot);
			
			double	fltVal	= Convert.ToDouble(sttStr);
			
			// The output text from sdb.getOutput is parsed as a double. Values from -199.97 to
			// 199.97 inclusive are shown, and anything outside shows OVER_FLOW: for example, 150.5
			// is shown and 200.1 is not.
			if( (-199.97 <= fltVal) && (199.97 >= fltVal) )
			{
				setMidLabelCaption(0, sdb.getOutput(ot));
			}
			else
			{
				setMidLabelCaption(0, Constant.OVER_FLOW);
			}

			DataSet2(inp);
		}
		
		// device data data set
		private void DataSet2(float inp)
		{
			// Fills mid rows 1 to 3 with the input, LRV and URV, each converted for the unit index
			// in sdb.Unit, so sdb.Unit must already match the combobox. The unit labels of the LRV
			// and URV rows are copied from the combobox only when it holds a value.
			string	sttStr	= "";
			GTXDatabase sdb	= (GTXDatabase)comStack_.db;
			setMidLabelCaption(1, sdb.getInput(sdb.Unit, inp));	

			setMidLabelCaption(2, sdb.getLRV(sdb.Unit));

			setMidLabelCaption(3, sdb.getURV(sdb.Unit));

			sttStr	= getRightlValue(1);
			if( sttStr != "" )
			{
				setRightLabelCaption(2, sttStr );
				setRightLabelCaption(3, sttStr );
			}
		}

		public override bool collectdata()
		{
			// A failed read leaves the screen through prevMenu instead of logging.
			bool result = false;

			result = readData();

			// write log
			if(result)
			{
				WriteLog();
			}
			else
			{
				prevMenu();
			}

			return result;
		}

		public override bool designDisplay()
		{
			Assembly myAssembly		= this.GetType().Assembly;
			ResourceManager	rm		= new ResourceManager( ResourceInfo.getResourceName(), myAssembly );
			
			// GTXOutput and GTXOutputLimit fetch this ResourceManager in their constructors, so
			// this method has to run before those forms are created.
			app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, rm);

			GTXDatabase sdb		= (GTXDatabase)comStack_.db;
			
			String	defUnit		= "";
			String	slctName	= "";
			
			Unit unit = new Unit();
			// The combobox list takes every unit in APPLICATION_UNITS in list order, so a combobox
			// position equals the index getSelectIndex returns for that name.
			ArrayList array	= (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			String[] itemList	= new String[array.Count];
			for(int index=0; index < array.Count; index++)
			{
				if( "AP".Equals( sdb.getTypeName() ) )
				{
					itemList[index]	= ((Unit)array[index]).selriniaSubname;
				}
				else
				{
					itemList[index]	= ((Unit)array[index]).selriniaName;
				}
			}
			SessionContext ssn   = app_.getSession();
			Unit chgdUnit = (Unit)ssn.getAttribute(Constant.SESSION_CURRENT_UNIT);

			// A session unit that is null or has no name falls back to the device's own pressure unit.
			if(chgdUnit == null || chgdUnit.selriniaName == null || "".Equals(chgdUnit.selriniaName))
			{
				defUnit		= sdb.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, sdb.meter_realunit);
				unit		= getSelectUnit( defUnit );
			}else{
				unit		= chgdUnit;
			}
			if( "AP".Equals( sdb.getTypeName() ) )
			{
				slctName	= unit.selriniaSubname;
			}
			else
			{
				slctName	= unit.selriniaName;
			}
			// sdb.Unit is set before any row is drawn, so every later DataSet2 call converts with
			// the selected unit.
			sdb.Unit	= getSelectIndex(slctName);
			

			// title
			title_		= rm.GetString("10063");		// device monitor

			// display
			setTitle(0, rm.GetString("10008"));				// pressure
			setRightLabelCaption(0, rm.GetString("10013"));	// unit

			// unit combobox
			createRows(1, rm.GetString("10009"),			// unit
						RowSetting.ColControl.DataType.label,
						RowSetting.ColControl.DataType.combobox,
						itemList);
			setRightValue(1, slctName);
						
			// LRV,URV
			setTitle(2, rm.GetString("10006"));				// LRV
			setRightLabelCaption(2, slctName);

			setTitle(3, rm.GetString("10010"));				// URV
			setRightLabelCaption(3, slctName);

			// Update switch(autoRenewal)
			createRows(5, "",								// autoRenewal switch
						RowSetting.ColControl.DataType.label,
						RowSetting.ColControl.DataType.button);
			setRightValue(5, rm.GetString("10014"));
			
			// button		
			cmdButton_	= new string[]{	rm.GetString("10038"),// collect data
										"",
										"",
										""									// recycle button
				};

			return false;
		}

		// write log
		private void WriteLog()
		{
			// Logs all four rows as title, value and unit, separated by commas and tagged with the
			// device id. Row 1 takes its text from the combobox, since its right column is a
			// combobox.
			SessionContext session	= app_.getSession();
			LogOut log	= (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			log.Tag		= comStack_.db.id;
			
			log.write_log( Title,	getTitle(0) + " " + getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", " +
				getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightlValue(1) + ", " +
				getTitle(2) + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2) + ", " +
				getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3) );
		}

		private void writeLog2()
		{
			// Shorter log used after reads from command button 1 and the timer. It covers only
			// rows 0 and 1, without LRV and URV.
			SessionContext session	= app_.getSession();
			LogOut log	= (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			log.Tag		= comStack_.db.id;
			
			log.write_log( Title,	getTitle(0) + " " + getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", " +
				getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightlValue(1) );
		}

		// manual display
		public override void dispManual()
		{
			String devDir	= getFilePath(Constant.DEVICE_GTX);
			manualShow(devDir, Constant.MANUAL_MONITOR);
		}

		// 自動で更新
		public override void timerRenew()
		{
			// Each timer tick reads once through readData2. On failure, auto-renewal is switched
			// off by raising abortFlg, clearing comFlg and restoring caption 10014, while
			// readData2 has already enabled the command buttons again.
			bool flg;
			flg = readData2();
			if(flg)
			{
				// write log
				writeLog2();
			}else{
				Assembly	myAssembly	= this.GetType().Assembly;
				ResourceManager	rm	= new ResourceManager( ResourceInfo.getResourceName(), myAssembly );

				abortFlg = true;
				comFlg = false;
				setRightValue(5, rm.GetString("10014"));

			}
		}

		private int getSelectIndex(String slctName)
		{
			// Searches with the same AP name rule as designDisplay and returns the first match.
			// When no name matches it returns 0, which selects the first unit in the list.
			int slctIndex = 0;
			String unitName	= "";
			
			ArrayList	array	= (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			GTXDatabase sdb	= (GTXDatabase)comStack_.db;
			for(int index=0; index < array.Count; index++)
			{
				if( "AP".Equals( sdb.getTypeName() ) )
				{
					unitName	= ((Unit)array[index]).selriniaSubname;
				}
				else
				{
					unitName	= ((Unit)array[index]).selriniaName;
				}
				if(unitName == slctName){
					slctIndex = index;
					break;
				}
			}
			return slctIndex;
		}
		
		private Unit getSelectUnit(String slctName)
		{
			// Returns the first matching Unit, or a new empty Unit when no name matches.
			Unit slctUnit = new Unit();
			String unitName	= "";
			
			ArrayList	array	= (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			GTXDatabase sdb	= (GTXDatabase)comStack_.db;
			for(int index=0; index < array.Count; index++)
			{
				if( "AP".Equals( sdb.getTypeName() ) )
				{
					unitName	= ((Unit)array[index]).selriniaSubname;
				}
				else
				{
					unitName	= ((Unit)array[index]).selriniaName;
				}
				if(unitName == slctName)
				{
					slctUnit = (Unit)array[index];
					break;
				}
			}
			return slctUnit;
		}
		
		// data read
		private bool readData()
		{
			bool flg		= false;
			// Shows progress for two steps, then reads output and then input, each with argument
			// 1. The && skips the input read when the output read fails. Values are displayed and
			// stored in ot_ and inp_ only when both reads succeed, and the progress display is
			// closed either way.
			comStack_.showProgress(2);
			ulong status	= new ulong();
			float output	= 0;
			float input		= 0;
			
			if( comStack_.readOutput(1, out status, out output) &&
				comStack_.readInput(1, out status, out input) )
			{
				DataSet(output, input);
				
				ot_		= output;
				inp_	= input;
				
				flg		= true;
			}
			comStack_.closeProgress();
			
			return flg;
		}
		
		// data read
		private bool readData2()
		{
			bool flg		= false;
			// Progress is shown with a second argument of false, unlike the manual read in
			// readData.
			comStack_.showProgress(2, false);
			ulong status;
			float output;
			float input;
			
			// Each while loop runs at most once, since it always ends in break. The loops act as
			// guarded blocks that skip a read while abortFlg or collectFlg is raised, and
			// collectFlg is lowered after each read whether it succeeds or fails.
			while( !abortFlg && !collectFlg )
			{
				collectFlg = true;
				
				if( !comStack_.readOutput(1, out status, out output) )
				{
					collectFlg = false;
					break;
				}
				collectFlg = false;
				
				while( !abortFlg && !collectFlg )
				{
					collectFlg = true;
					
					if( !comStack_.readInput(1, out status, out input) )
					{
						collectFlg = false;
						break;
					}
					collectFlg = false;
					
					DataSet(output, input);
					
					ot_		= output;
					inp_	= input;
					
					flg		= true;
					
					break;
				}
				break;
			}
			
			comStack_.closeProgress();
			// On any failure, including a skipped read, the command buttons disabled by the
			// auto-renewal switch are enabled again.
			if( !flg ){
				setCmdBtnEnabled(true);
			}
			return flg;
		}

		public override int btnHome_Click(int index)
		{
			return 0;
		}

		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		public override int btnView_Click(int index)
		{
			return 0;
		}
		
		private void setCmdBtnEnabled(bool flg)
		{
			// Covers all four command buttons, matching the four entries in cmdButton_.
			for(int i=0 ; i < 4 ; i++)
			{
				cmdBtnEnabled_[i] = flg;
			}
		}

	}
}
