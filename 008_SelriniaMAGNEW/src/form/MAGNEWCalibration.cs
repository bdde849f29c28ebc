/*
 * Shows the calibration child menu with three entries and a Back footer button. Each entry leads
 * to its calibration screen by storing the next form and its layout kind in the session.
 * designDisplay takes the device database from comStack_ and disables entries the device cannot
 * use: entry 0 on the 2-wire type and entry 1 in DE mode. Nothing is read from the device, and the
 * home, summary, setting and view handlers return RET_OK without acting.
 */
namespace Selrinia.MAGNEW.form
{
	using System;
	using System.Windows.Forms;
	using System.Collections;
	using System.Resources;
	using Selrinia.Comm.SFCabst;
	using Selrinia.MAGNEW;

	/// <summary>
	/// Fig87
	/// Calibration user interface
	/// </summary>
	public class MAGNEWCalibration : MAGNEWPnlChildMenuForm
	{
		private ResourceManager rm_;
		/// <summary>
		/// Set in designDisplay rather than the constructor, so it is valid only after the layout
		/// has been built.
		/// </summary>
		private MAGNEWDatabase db_;
		private MAGNEWForm.ScreenControl sc_ = null;
		private SessionContext session_ = null;

		public MAGNEWCalibration() : base()
		{
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			session_ = app_.getSession();
			sc_ = GetInstance();
		}

		////////////////////////////////////////////////////////////////////
		// abstract 
		////////////////////////////////////////////////////////////////////
		public override bool designDisplay()
		{
			db_ = (MAGNEWDatabase)comStack_.db;

			title_ = rm_.GetString("20005");

			ArrayList alTmp = new ArrayList ();

			// GetInstance provides seven button slots and four footer slots, so indexes 0 to 2 and
			// footer 0 are within range.
			sc_.ButtonList[0] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("30013"),0,null,false,"0","","","","",0);
			sc_.ButtonList[1] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("30014"),0,null,false,"0","","","","",0);
			sc_.ButtonList[2] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("30015"),0,null,false,"0","","","","",0);
			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true,true,1,rm_.GetString("10038"),0,null,false,"0","","","","",0);

			alTmp.Add(sc_);		// create element _0

			if ( db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_2W )
			{
				// Button 0 is disabled for the 2-wire type.
				sc_.ButtonList[0].Enabled = false;       // Not having the 4-20mA calibration.
			}

			// In DE mode button 1 (4-20 mA DAC calibration) is disabled.
			if ( db_.getDEMode() == MAGNEWConstant.DE_MODE )
			{
				sc_.ButtonList[1].Enabled = false;
			}

			this.alScreenObject = alTmp;

			page = 0;
			screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];

			return false;
		}

		public override void dispManual()
		{
			string file_path = base.getFilePath (Selrinia.MAGNEW.MAGNEWConstant.DEVICE_MAGNEW) ;
			base.manualShow (file_path, MAGNEWConstant.MANUAL_CALIBRATION);
		}

		public override bool collectdata()
		{
			return true;
		}

		// Display
		public override bool show()
		{
			return false;
		}

		public override int btnCommand_Click(int index)
		{
			int retCode = Constant.RET_OK;
			
			switch(index)
			{
				case 0:		// "Back"
					// Back returns RET_CHG_MENU and leaves the session untouched, unlike menu
					// clicks.
					retCode = Constant.RET_CHG_MENU;
					break;
			}

			return retCode;
		}

		public override int btnMenu_Click(int index)
		{
			int retCode = Constant.RET_OK;
			object nextForm = null;
			object nextDisp = null;

			// Entries 0 and 1 open a three-column layout and a 4-20 mA layout, and entry 2 opens
			// another child menu; any index outside 0 to 2 stores null for both session values.
			switch(index)
			{
				case 0:		// "Converter factors, zero adjustment"
					nextForm = displayForms.displayConverterFactor;
					nextDisp = Selrinia.MAGNEW.NextDisplayForm.nextThreeCols;
					break;

				case 1:		// "4 - 20 mA DAC calibration"
					nextForm = displayForms.display4_20mACalib;
					nextDisp = Selrinia.MAGNEW.NextDisplayForm.next4_20mACalib;
					break;

				case 2:		// "gain adjustment"
					nextForm = displayForms.displayGainCalib;
					nextDisp = Selrinia.MAGNEW.NextDisplayForm.nextChildMenu;
					break;
			}
			// Both attributes are written on every click, so the form and its layout kind always
			// change together.
			session_.setAttribute(Constant.SESSION_DISPLAYFORM,    nextForm);
			session_.setAttribute(Constant.SESSION_NEXT_DISPLAY,   nextDisp);

			return retCode;
		}

		public override int selectChange(int index)
		{
			return Constant.RET_OK;
		}

		public override int btnHome_Click(int index)
		{
			return Constant.RET_OK;
		}

		public override int btnSummary_Click(int index)
		{
			return Constant.RET_OK;
		}

		public override int btnSetting_Click(int index)
		{
			return Constant.RET_OK;
		}

		public override int btnView_Click(int index)
		{
			return Constant.RET_OK;
		}
	}
}
