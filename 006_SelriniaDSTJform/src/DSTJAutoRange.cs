/*
 * Runs a seven-page wizard that derives a lower range value (LRV) and an upper range value (URV)
 * from the user's answers and writes them to the device. designDisplay builds every page into
 * alScreenObject up front, and btnMenu_Click walks through them by index. Before each page change
 * it stores screenControl back into alScreenObject[page], so later steps can read earlier pages by
 * fixed position. Page 0 picks the pressure direction, pages 1 to 5 collect the inputs read as
 * flangeSpan, density, flangeUpper, zeroHost and spanHost, and page 6 shows the results with a
 * unit choice. sendDataSet computes the values, checkRange enables or disables the setting button,
 * and sendData converts and writes them through comStack_, then records the chosen unit.
 */
namespace Selrinia.DSTJ.form
{
    using System;
    using System.Resources;
    using System.Collections;
    using System.Diagnostics;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Win32;

    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.form;
    using Selrinia.Comm.Datalink;
    using Selrinia.Comm.Datalink.SFNComm;
    using Selrinia.DSTJ;

    /// <summary>
    /// The class inherited WizardController class.
    /// </summary>
    public class DSTJAutoRange : WizardController
    {
        /// <summary>
        /// The resource value.
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// The device database.
        /// </summary>
        private DSTJDatabase db;

        /// <summary>
        /// Takes the resource manager from the application attributes. Every caption, message and
        /// log text in the class comes from rm.GetString, so rm must be set before designDisplay
        /// runs.
        /// </summary>
        public DSTJAutoRange()
        {
            rm = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// The screen creation of the remote sensor difference pressure gauge.
        /// </summary>
        /// <returns>Return always true.</returns>
        public override bool designDisplay()
		{
            title_ = rm.GetString("10169");
            // Caches the device database for designDisplay and show(); the other methods cast
            // comStack_.db again on each call.
            db = (DSTJDatabase)comStack_.db;
			// Screens are added in page order, so a screen's position in alSc is the page number
			// that btnMenu_Click, checkNext, sendDataSet and checkRange use to find it.
			ArrayList alSc = new ArrayList();
			WizardController.ScreenControl SC = new WizardController.ScreenControl();

			SC.LabelList[0] = new WizardController.ColControl(true, 0, rm.GetString("10173"), 0, null, "0", "", "", "");
			SC.LabelList[27] = new WizardController.ColControl(true, 0, rm.GetString("10376"), 0, null, "0", "", "", "");

			// Radio index 0 is read as the positive-pressure choice and index 1 as the negative
			// one by checkNext, checkNextRadio, checkFlangeSpan, sendDataSet and sendData.
			SC.RadioButtonList[0] = new WizardController.ColControl(true, 0, rm.GetString("10374"), 0, null, "0", "", "", "");
			SC.RadioButtonList[1] = new WizardController.ColControl(true, 0, rm.GetString("10375"), 0, null, "0", "", "", "");

			SC.PictureBoxList[0] = new WizardController.ColControl(true, 0, "", 0, null, "0", "", "", "");

			// Page 0 puts Cancel and Next in ButtonList slots 6 and 7, as page 6 does, while pages
			// 1 to 5 use slots 0 and 1. For this reason btnMenu_Click tests different button
			// constants on pages 0 and 6 than on the middle pages.
			SC.ButtonList[6] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10175"), 0, null, "0", "", "", "");
			SC.ButtonList[7] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10172"), 0, null, "0", "", "", "");

            alSc.Add(SC);

			//1
			WizardController.ScreenControl SD = new WizardController.ScreenControl();

			SD.LabelList[0] = new WizardController.ColControl(true, 0, rm.GetString("10173"), 0, null, "0", "", "", "");
			SD.LabelList[1] = new WizardController.ColControl(true, 0, rm.GetString("10170"), 0, null, "0", "", "", "");
			SD.LabelList[4] = new WizardController.ColControl(true, Constant.PANEL_02, rm.GetString("10171"), 0, null, "0", "", "", "");
            
			// This text box is parsed into flangeSpan. checkNext on page 1 requires it to be
			// non-empty and greater than zero.
			SD.TextBoxList[0] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", rm.GetString("10174"), "", "");
            
			SD.ButtonList[0] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10175"), 0, null, "0", "", "", "");
			SD.ButtonList[1] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10172"), 0, null, "0", "", "", "");

            alSc.Add(SD);

			//2
			WizardController.ScreenControl SE = new WizardController.ScreenControl();

			SE.LabelList[0] = new WizardController.ColControl(true, 0, rm.GetString("10173"), 0, null, "0", "", "", "");
			SE.LabelList[1] = new WizardController.ColControl(true, 0, rm.GetString("10176"), 0, null, "0", "", "", "");

			// dataset holds the visible fluid names; dataset1 is a hidden list of densities at the
			// same positions. For example, picking index 1 in the visible list gives density 1.07.
			// sendDataSet, sendData and FlangeDataSet all read the density this way, so both
			// arrays must keep the same length and order.
			string[] dataset = { rm.GetString("10177"), rm.GetString("10178"), rm.GetString("10179"), rm.GetString("10180"), rm.GetString("10181"), rm.GetString("10182") };
			string[] dataset1 = { "0.935", "1.07", "1.07", "1.09", "1.87", "0.873" };
			SE.PullDownList[0] = new WizardController.ColControl(true, 0, "", 0, dataset, "0", "", "", "");
			SE.PullDownList[1] = new WizardController.ColControl(false, 0, "", 0, dataset1, "0", "", "", "");

			SE.ButtonList[0] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10175"), 0, null, "0", "", "", "");
			SE.ButtonList[1] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10172"), 0, null, "0", "", "", "");

			alSc.Add(SE);

			//3
			WizardController.ScreenControl SF = new WizardController.ScreenControl();

			SF.LabelList[0] = new WizardController.ColControl(true, 0, rm.GetString("10173"), 0, null, "0", "", "", "");
			SF.LabelList[1] = new WizardController.ColControl(true, 0, rm.GetString("10183"), 0, null, "0", "", "", "");
			SF.LabelList[4] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10184"), 0, null, "0", "", "", "");
			SF.LabelList[6] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10185"), 0, null, "0", "", "", "");

			// This text box is parsed into flangeUpper. checkNext on page 3 requires it to be
			// non-empty and greater than zero.
			SF.TextBoxList[0] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", rm.GetString("10186"), "", "");

			SF.ButtonList[0] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10175"), 0, null, "0", "", "", "");
			SF.ButtonList[1] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10172"), 0, null, "0", "", "", "");

            alSc.Add(SF);

			//4
			WizardController.ScreenControl SG = new WizardController.ScreenControl();

			SG.LabelList[0] = new WizardController.ColControl(true, 0, rm.GetString("10173"), 0, null, "0", "", "", "");
			SG.LabelList[1] = new WizardController.ColControl(true, 0, rm.GetString("10187"), 0, null, "0", "", "", "");
			SG.LabelList[4] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10268"), 0, null, "0", "", "", "");
			SG.LabelList[6] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10185"), 0, null, "0", "", "", "");

			// This text box is parsed into zeroHost. The Auto setting button on this page can fill
			// it from a device reading. checkNext on page 0 sets its input pad range to 0 through
			// 30000.
			SG.TextBoxList[0] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", rm.GetString("10188"), "", "");

			SG.ButtonList[0] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10175"), 0, null, "0", "", "", "");
			SG.ButtonList[1] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10172"), 0, null, "0", "", "", "");
			// This third button is handled as PANEL_03 on page 4 and starts autoSettingFlangeSapn.
			SG.ButtonList[2] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10189"), 0, null, "0", "", "", "");

            alSc.Add(SG);

			//5
			WizardController.ScreenControl SH = new WizardController.ScreenControl();

			SH.LabelList[0] = new WizardController.ColControl(true, 0, rm.GetString("10173"), 0, null, "0", "", "", "");
			SH.LabelList[1] = new WizardController.ColControl(true, 0, rm.GetString("10190"), 0, null, "0", "", "", "");
			SH.LabelList[4] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10191"), 0, null, "0", "", "", "");
			SH.LabelList[6] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10185"), 0, null, "0", "", "", "");

			// This text box is parsed into spanHost. checkNext on page 5 requires only that it is
			// non-empty.
			SH.TextBoxList[0] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", rm.GetString("10191"), "", "");

			SH.ButtonList[0] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10175"), 0, null, "0", "", "", "");
			SH.ButtonList[1] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10172"), 0, null, "0", "", "", "");
            
            alSc.Add(SH);

			//6
			WizardController.ScreenControl SI = new WizardController.ScreenControl();

            int iUnit;
            ArrayList unitList;
            string[] units;
            // The unit names follow the order of the application unit list, so a pull-down index
            // here doubles as the unit index. That index goes to getCoefficient and is stored in
            // db.Unit.
            unitList = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            units = new string[unitList.Count];
			for (iUnit = 0; iUnit < unitList.Count; iUnit++)
            {
                // For type "AP" the sub-name is shown, otherwise the main name. getSelectUnit
                // applies the same rule, so a name picked here can be matched back to its Unit.
                if ("AP".Equals(db.getTypeName()))
                {
                    units[iUnit] = ((Unit)unitList[iUnit]).selriniaSubname;
                }
                else
                {
                    units[iUnit] = ((Unit)unitList[iUnit]).selriniaName;
                }
			}
			// db.Unit is passed as the fourth argument where the other controls pass 0. show()
			// also sets this list's Listindex from db.Unit whenever page 6 is displayed.
			SI.PullDownList[Constant.PANEL_01] = new WizardController.ColControl(true, 0, "", db.Unit, units, "0", "", "", "");

			SI.LabelList[26] = new WizardController.ColControl(true, 0, rm.GetString("10173"), 0, null, "0", "", "", "");
			SI.LabelList[28] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10381"), 0, null, "0", "", "", "");
			// The empty labels on this page are value slots that sendDataSet fills: 29 for the
			// pressure sign, 3 for flangeSpan, 5 for the fluid name, 8, 12 and 15 for the three
			// heights, and 21 and 23 for the formatted LRV and URV.
			SI.LabelList[29] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", "", "", "");

			SI.LabelList[2] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10171"), 0, null, "0", "", "", "");
			SI.LabelList[3] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", "", "", "");

			SI.LabelList[4] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10322"), 0, null, "0", "", "", "");
			SI.LabelList[5] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", "", "", "");

			SI.LabelList[7] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10184"), 0, null, "0", "", "", "");
			SI.LabelList[8] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", "", "", "");
			SI.LabelList[9] = new WizardController.ColControl(true, 0, rm.GetString("10185"), 0, null, "0", "", "", "");

			SI.LabelList[10] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10268"), 0, null, "0", "", "", "");
			SI.LabelList[12] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", "", "", "");
			SI.LabelList[13] = new WizardController.ColControl(true, 0, rm.GetString("10185"), 0, null, "0", "", "", "");

			SI.LabelList[14] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10191"), 0, null, "0", "", "", "");
			SI.LabelList[15] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", "", "", "");
			SI.LabelList[16] = new WizardController.ColControl(true, 0, rm.GetString("10185"), 0, null, "0", "", "", "");

			SI.LabelList[25] = new WizardController.ColControl(true, 0, rm.GetString("10192"), 0, null, "0", "", "", "");
			SI.LabelList[20] = new WizardController.ColControl(true, 0, rm.GetString("10006"), 0, null, "0", "", "", "");
			SI.LabelList[21] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", "", "", "");

			SI.LabelList[22] = new WizardController.ColControl(true, 0, rm.GetString("10010"), 0, null, "0", "", "", "");
			SI.LabelList[23] = new WizardController.ColControl(true, Constant.PANEL_02, "", 0, null, "0", "", "", "");
            // The unit caption shows the selected unit name. It falls back to an empty caption
            // when the list item at Listindex is null.
            if (SI.PullDownList[1].ListItem[SI.PullDownList[1].Listindex] != null)
            {
                SI.LabelList[Constant.PANEL_24] = new WizardController.ColControl(true, 0, SI.PullDownList[1].ListItem[SI.PullDownList[1].Listindex], 0, null, "0", "", "", "");
            }
            else
            {
                SI.LabelList[Constant.PANEL_24] = new WizardController.ColControl(true, 0, "", 0, null, "0", "", "", "");
            }

            // These two labels are hidden. They carry the unformatted LRV and URV as
            // double.ToString text, which sendData and checkRange parse back. The visible labels
            // 21 and 23 hold strings formatted by Convert2SFNString.
            SI.LabelList[30] = new WizardController.ColControl(false, 0, "", 0, null, "0", "", "", "");
            SI.LabelList[31] = new WizardController.ColControl(false, 0, "", 0, null, "0", "", "", "");

            SI.ButtonList[6] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10175"), 0, null, "0", "", "", "");
			// This is the setting button. checkRange switches ButtonList[7].Enabled according to
			// whether the computed values fall inside the allowed bands.
			SI.ButtonList[7] = new WizardController.ColControl(true, Constant.PANEL_01, rm.GetString("10040"), 0, null, "0", "", "", "");

			alSc.Add(SI);

			// The wizard starts on page 0, with screenControl taken from the same list entry.
			alScreenObject = alSc;

			page = 0;
            screenControl = (WizardController.ScreenControl)alScreenObject[page];

            return true;
        }        

		/// <summary>
		/// A call when a menu button is pushed.
		/// </summary>
		/// <param name="index">A push button number</param>
		/// <returns>result code</returns>
		public override int btnMenu_Click(int index)
		{
			// Each case handles one page's buttons. Next normally validates, stores screenControl
			// back, loads the following page, increments page and returns RET_DISP so the page is
			// redrawn. Back on pages 1 to 5 returns RET_CLOSE. Any button not matched falls
			// through to RET_STAY.
			switch (page)
			{
				case 0:
					switch (index)
					{
						case Constant.PANEL_07://Cancel button
							return Constant.RET_CLOSE;

						case Constant.PANEL_08://Next button
							// If no pressure direction is chosen, checkNextRadio stops the step
							// here with RET_DISP. The no-selection branch of checkNext is
							// therefore not reached from this path.
							if (!checkNextRadio())
							{
								return Constant.RET_DISP;
							}

							// On page 0, checkNext fails only when negative pressure is chosen and
							// the user answers No to both questions. That returns RET_CLOSE and
							// ends the wizard rather than keeping the page open.
							if (!checkNext())
							{
								return Constant.RET_CLOSE;
							}
							// The store has to come first, because sendDataSet, checkNext and
							// checkFlangeSpan later read the earlier pages from alScreenObject by
							// index.
							alScreenObject[page] = screenControl;

							screenControl = (WizardController.ScreenControl)alScreenObject[page + 1];

							page++;
							return Constant.RET_DISP;
					}
					break;
				case 1:
					switch (index)
					{
						case Constant.PANEL_01://Back button
							return Constant.RET_CLOSE;

						case Constant.PANEL_02://Next button
							if (!checkNext())
							{
								return Constant.RET_DISP;
							}
							alScreenObject[page] = screenControl;

							screenControl = (WizardController.ScreenControl)alScreenObject[page + 1];
							page++;
							return Constant.RET_DISP;
					}
					break;
				case 2:
					switch (index)
					{
						case Constant.PANEL_01://Back button
							return Constant.RET_CLOSE;

						// Page 2 holds only pull-down choices, so its Next moves on without
						// calling checkNext.
						case Constant.PANEL_02://Next button
							alScreenObject[page] = screenControl;
							screenControl = (WizardController.ScreenControl)alScreenObject[page + 1];
							page++;
							return Constant.RET_DISP;
					}
					break;
				case 3:
					switch (index)
					{
						case Constant.PANEL_01://Back button
							return Constant.RET_CLOSE;

						case Constant.PANEL_02://Next button
							if (!checkNext())
							{
								return Constant.RET_DISP;
							}

							alScreenObject[page] = screenControl;

							screenControl = (WizardController.ScreenControl)alScreenObject[page + 1];
							page++;
							return Constant.RET_DISP;
					}
					break;
				case 4:
					switch (index)
					{
						case Constant.PANEL_01://Back button
							return Constant.RET_CLOSE;

						case Constant.PANEL_02://Next button
							if (!checkNext())
							{
								return Constant.RET_DISP;
							}

							alScreenObject[page] = screenControl;
							screenControl = (WizardController.ScreenControl)alScreenObject[page + 1];

							page++;
							return Constant.RET_DISP;

                        case Constant.PANEL_03://Auto setting button
							// The page is stored before the device read. FlangeDataSet then writes
							// into screenControl, which is page 4 here, and RET_STAY keeps the
							// page open to show the filled height.
							alScreenObject[page] = screenControl;

							autoSettingFlangeSapn();
							return Constant.RET_STAY;                    
					}
					break;
				case 5:
					switch (index)
					{
						case Constant.PANEL_01://Back button
							return Constant.RET_CLOSE;

						case Constant.PANEL_02://Next button
							if (!checkNext())
							{
								return Constant.RET_DISP;
							}
							alScreenObject[page] = screenControl;
							// screenControl must point at page 6 before sendDataSet runs, because
							// sendDataSet writes its results into screenControl's labels.
							// checkRange then reads the raw values that sendDataSet just put in
							// page 6 labels 30 and 31.
							screenControl = (WizardController.ScreenControl)alScreenObject[page + 1];
							
							sendDataSet();

							checkRange();

							page++;
							return Constant.RET_DISP;
					}
					break;
				case 6:
					switch (index)
					{
						case Constant.PANEL_07://Cancel button
							return Constant.RET_CLOSE;

						case Constant.PANEL_08://Setting button
							
							alScreenObject[page] = screenControl;

							// The wizard closes only when sendData confirms the write. An overflow
							// value, a No answer or a failed write all keep page 6 on screen.
							if (sendData())
							{
								return Constant.RET_CLOSE;
							}
							return Constant.RET_DISP;
					}
					break;
				default:
					break;
			}
			return Constant.RET_STAY;
		}

		/// <summary>
		/// Process when a drop-down select field is choiced.
		/// </summary>
		/// <param name="index">A panel number</param>
		/// <returns>ResultCode</returns>
		public override int selectChange(int index)
		{
			// Only a change of the page 6 unit pull-down does any work. Every other change returns
			// RET_NON without doing anything.
			switch (page)
			{
				case 6:
					switch (index)
					{
						case Constant.PANEL_02:
							alScreenObject[page] = screenControl;
							// The unit caption is updated, and sendDataSet then recomputes LRV and
							// URV with the new unit's coefficient. checkRange is called only from
							// the page 5 Next path, so ButtonList[7].Enabled keeps its last state
							// after a unit change.
							screenControl.LabelList[Constant.PANEL_24].Value = screenControl.PullDownList[Constant.PANEL_01].ListItem[screenControl.PullDownList[Constant.PANEL_01].Listindex];

							sendDataSet();

							return Constant.RET_NON;
					}
					break;
				default:
					break;
			}
			return Constant.RET_NON;
		}

        /// <summary>
        /// Process of a auto setting a flange spen.
        /// </summary>
        private void autoSettingFlangeSapn()
        {
            // Button2 is the default, so pressing Enter answers No. A No answer only writes a log
            // entry.
            if (CommonCommand.QuestionMessage(rm.GetString("10204"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                write_log(rm.GetString("10204") + ", " + rm.GetString("10079"));
                float inp = 0;
                // The return value of collectdata2 is not consulted; FlangeDataSet inside it
                // already decided from the error code whether to fill the box.
                collectdata2(out inp);
                // checkFlangeSpan only shows a message and its result is not used. The value that
                // FlangeDataSet wrote stays in the text box either way.
                checkFlangeSpan(inp);
            }
            else
            {
                write_log(rm.GetString("10204") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// The check of a safety from automatic height difference settings.
        /// </summary>
        /// <remarks>
        /// In case the safety is lost, it is assumed that the negative head pressure setting or the positive head pressure setting is incorrect, and an error message is displayed.
        /// </remarks>
        /// <param name="val">An output value</param>
        /// <returns>A judgment result</returns>
        private bool checkFlangeSpan(float val)
        {
            bool result = true;

            // The pressure direction is read from page 0 in alScreenObject, not from
            // screenControl, which is page 4 when this runs.
            ScreenControl screen1 = (ScreenControl)alScreenObject[0];
            
            //Positive pressure, but is the output value negative?
            if (screen1.RadioButtonList[0].Check && val < 0)
            {
                result = false;
                write_log(rm.GetString("10379") + ", OK");
                CommonCommand.ErrorMessage(rm.GetString("10379"), "");
            }

            //Negative pressure, but is the output value positive?
            if (screen1.RadioButtonList[1].Check && val > 0)
            {
                result = false;
                write_log(rm.GetString("10380") + ", OK");
                CommonCommand.ErrorMessage(rm.GetString("10380"), "");
            }
            
            return result;
        }

        /// <summary>
        /// A send display value
        /// </summary>
        private void sendDataSet()
        {
            DSTJDatabase _db = (DSTJDatabase)comStack_.db;
            FLP flp = new FLP();

            double density = 0;
            double flangeSpan = 0;
            double flangeUpper = 0;
            double zeroHost = 0;
            double spanHost = 0;
            int densityIdx = 0;
            int coeffLabelIdx = 0;

            string strPressureSign2 = "";

            ScreenControl SC0 = (ScreenControl)alScreenObject[0];
            ScreenControl SC1 = (ScreenControl)alScreenObject[1];
            ScreenControl SC2 = (ScreenControl)alScreenObject[2];
            ScreenControl SC3 = (ScreenControl)alScreenObject[3];
            ScreenControl SC4 = (ScreenControl)alScreenObject[4];
            ScreenControl SC5 = (ScreenControl)alScreenObject[5];
            ScreenControl SC6 = (ScreenControl)alScreenObject[6];

            if (SC0.RadioButtonList[0].Check)
            {
                strPressureSign2 = rm.GetString("10374");
            }
            else
            {
                strPressureSign2 = rm.GetString("10375");
            }
            // This writes into screenControl, which is page 6 on every path that calls this
            // method.
            screenControl.LabelList[29].Value = strPressureSign2;

            if (SC1.TextBoxList[0].Value != null && !"".Equals(SC1.TextBoxList[0].Value))
            {
                flangeSpan = Convert.ToDouble(SC1.TextBoxList[0].Value);
                screenControl.LabelList[3].Value = (string)(SC1.TextBoxList[0].Value);
            }

            // The Listindex of the visible fluid list indexes the hidden density list, so fluid
            // index 5 gives density 0.873.
            density = Convert.ToDouble(SC2.PullDownList[1].ListItem[SC2.PullDownList[0].Listindex]);
            coeffLabelIdx = SC2.PullDownList[0].Listindex;
            screenControl.LabelList[5].Value = SC2.PullDownList[0].ListItem[coeffLabelIdx];
            //-----------------------------------------------
            // Label layout adjustment by OS language
            //-----------------------------------------------
            String strOs = StringUtil.GetOsLanguage();
            // Only label 5 is adjusted. Nothing here sets Align or Width back when a shorter name
            // is chosen later.
            if ((Constant.PRM_LANG_US.Equals(strOs) && (1 <= coeffLabelIdx) && (coeffLabelIdx <= 4)
              || Constant.PRM_LANG_JP.Equals(strOs) && (4 == coeffLabelIdx)))
            {
                //Left-align and widen the label for long fluid names
                screenControl.LabelList[5].Align = 0;
                screenControl.LabelList[5].ChgWidthFlg = true;
                screenControl.LabelList[5].Width = 150;
            }

			if (SC3.TextBoxList[0].Value != null && !"".Equals(SC3.TextBoxList[0].Value))
			{
				flangeUpper = Convert.ToDouble(SC3.TextBoxList[0].Value);
				screenControl.LabelList[8].Value = (string)(SC3.TextBoxList[0].Value);
			}

			if (SC4.TextBoxList[0].Value != null && !"".Equals(SC4.TextBoxList[0].Value))
			{
				zeroHost = Convert.ToDouble(SC4.TextBoxList[0].Value);
				screenControl.LabelList[12].Value = (string)(SC4.TextBoxList[0].Value);
			}

			if (SC5.TextBoxList[0].Value != null && !"".Equals(SC5.TextBoxList[0].Value))
			{
				spanHost = Convert.ToDouble(SC5.TextBoxList[0].Value);
				screenControl.LabelList[15].Value = (string)(SC5.TextBoxList[0].Value);
			}

			// Although the variable is named densityIdx, it holds the page 6 unit index, and it
			// selects the coefficient from _db.getCoefficient.
			densityIdx = SC6.PullDownList[1].Listindex;

			string strLRV;
			string strURV;

            // Worked example for positive pressure: density 1.07, flangeSpan 1, zeroHost 100,
            // spanHost 200, flangeUpper 500 and a coefficient of 1 give LRV = (107 - 200) / 25.4 ≈
            // -3.661 and URV = (107 - 700) / 25.4 ≈ -23.346.
            if (SC0.RadioButtonList[0].Check)
            {
                strLRV = flp.Convert2SFNString(((zeroHost * density) - (spanHost * flangeSpan)) / 25.4 * _db.getCoefficient(densityIdx));
                strURV = flp.Convert2SFNString(((zeroHost * density) - ((flangeUpper + spanHost) * flangeSpan)) / 25.4 * _db.getCoefficient(densityIdx));

				// The same expressions are evaluated again as doubles so the hidden labels 30 and
				// 31 keep the values without display formatting.
				double lrv = ((zeroHost * density) - (spanHost * flangeSpan)) / 25.4 * _db.getCoefficient(densityIdx);
				double urv = ((zeroHost * density) - ((flangeUpper + spanHost) * flangeSpan)) / 25.4 * _db.getCoefficient(densityIdx);

                screenControl.LabelList[21].Value = strLRV;
                screenControl.LabelList[30].Value = lrv.ToString();
                screenControl.LabelList[23].Value = strURV;
                screenControl.LabelList[31].Value = urv.ToString();
            }
            else
			{
                // For negative pressure both terms are swapped, so the example values become about
                // +3.661 and +23.346.
                strLRV = flp.Convert2SFNString(((spanHost * flangeSpan) - (zeroHost * density)) / 25.4 * _db.getCoefficient(densityIdx));
                strURV = flp.Convert2SFNString((((flangeUpper + spanHost) * flangeSpan) - (zeroHost * density)) / 25.4 * _db.getCoefficient(densityIdx));

				double lrv = ((spanHost * flangeSpan) - (zeroHost * density)) / 25.4 * _db.getCoefficient(densityIdx);
				double urv = (((flangeUpper + spanHost) * flangeSpan) - (zeroHost * density)) / 25.4 * _db.getCoefficient(densityIdx);

                screenControl.LabelList[21].Value = strLRV;
                screenControl.LabelList[30].Value = lrv.ToString();
                screenControl.LabelList[23].Value = strURV;
                screenControl.LabelList[31].Value = urv.ToString();
            }
        }

        /// <summary>
        /// A call when a "setting" button is pushed.
        /// </summary>
        /// <returns>an answer of yes or no</returns>
        private bool sendData()
        {
            bool result = true;

            string valueLrv = "";
            string valueURV = "";
            valueLrv = screenControl.LabelList[21].Value;
            valueURV = screenControl.LabelList[23].Value;
			// If either displayed value equals Constant.OVER_FLOW, an error is shown and the
			// method returns before asking or writing anything.
			if (Constant.OVER_FLOW.Equals(valueLrv) || Constant.OVER_FLOW.Equals(valueURV))
			{
				CommonCommand.ErrorMessage(rm.GetString("10390") + "\n" + rm.GetString("10391"), "");
				return false;
			}

            // Button2 is the default, so pressing Enter answers No. A No answer logs and returns
            // false, and btnMenu_Click then keeps page 6 on screen.
            if (CommonCommand.QuestionMessage(rm.GetString("10205"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                write_log(rm.GetString("10205") + ", " + rm.GetString("10079"));

                DSTJDatabase _db = (DSTJDatabase)comStack_.db;
    
                double density = 0;
                double flangeSpan = 0;
                double flangeUpper = 0;
                double zeroHost = 0;
                double spanHost = 0;
                double lrv = 0;
                double urv = 0;
				int densityIdx = 0;
				double dLRV = 0;
				double dSpan = 0;

                string strPressureSign = "";

                ScreenControl SC0 = (ScreenControl)alScreenObject[0];
                ScreenControl SC1 = (ScreenControl)alScreenObject[1];
                ScreenControl SC2 = (ScreenControl)alScreenObject[2];
                ScreenControl SC3 = (ScreenControl)alScreenObject[3];
                ScreenControl SC4 = (ScreenControl)alScreenObject[4];
                ScreenControl SC5 = (ScreenControl)alScreenObject[5];
                ScreenControl SC6 = (ScreenControl)alScreenObject[6];

                if (SC0.RadioButtonList[0].Check)
                {
                    strPressureSign = rm.GetString("10374");
                }
                else
                {
                    strPressureSign = rm.GetString("10375");
                }

                // The inputs are read again here only to build the log entry. The values that are
                // written come from labels 30 and 31.
                if (SC1.TextBoxList[0].Value != null && !"".Equals(SC1.TextBoxList[0].Value))
                {
                    flangeSpan = Convert.ToDouble(SC1.TextBoxList[0].Value);
                }

                density = Convert.ToDouble(SC2.PullDownList[1].ListItem[SC2.PullDownList[0].Listindex]);

                if (SC3.TextBoxList[0].Value != null && !"".Equals(SC3.TextBoxList[0].Value))
                {
                    flangeUpper = Convert.ToDouble(SC3.TextBoxList[0].Value);
                }
                if (SC4.TextBoxList[0].Value != null && !"".Equals(SC4.TextBoxList[0].Value))
                {
                    zeroHost = Convert.ToDouble(SC4.TextBoxList[0].Value);
                }
                if (SC5.TextBoxList[0].Value != null && !"".Equals(SC5.TextBoxList[0].Value))
                {
                    spanHost = Convert.ToDouble(SC5.TextBoxList[0].Value);
                }

                densityIdx = SC6.PullDownList[1].Listindex;
                lrv = Convert.ToDouble(screenControl.LabelList[30].Value);
                urv = Convert.ToDouble(screenControl.LabelList[31].Value);

                // Worked example: with lrv -3.661, urv -23.346, a coefficient of 1 and url 2, dLRV
                // = -1.8305 and dSpan = (-23.346 + 3.661) / 2 ≈ -9.843. The span sent is therefore
                // the URV minus the LRV, not the URV itself.
                dLRV = lrv / _db.getCoefficient(densityIdx) / _db.url.FLP2Double();
                dSpan = (urv - lrv) / _db.getCoefficient(densityIdx) / _db.url.FLP2Double();

                // The log entry is written only when the write succeeds. A failed write returns
                // false with no log entry and without changing the unit.
                if (collectdata3(dLRV, dSpan))
                {
                    write_log(
                       rm.GetString("10323") + ", " + rm.GetString("10386") + ":" + strPressureSign
                       + ", " + rm.GetString("10171") + ":" + flangeSpan
                       + ", " + rm.GetString("10206") + SC2.PullDownList[0].ListItem[SC2.PullDownList[0].Listindex]
                       + ", " + rm.GetString("10230") + ":" + density
                       + ", " + rm.GetString("10184") + ":" + flangeUpper + rm.GetString("10185")
                       + ", " + rm.GetString("10268") + ":" + zeroHost + rm.GetString("10185")
                       + ", " + rm.GetString("10191") + ":" + spanHost + rm.GetString("10185")
                       + ", " + rm.GetString("10006") + ":" + valueLrv + SC6.PullDownList[1].ListItem[SC6.PullDownList[1].Listindex]
                       + ", " + rm.GetString("10010") + ":" + valueURV + SC6.PullDownList[1].ListItem[SC6.PullDownList[1].Listindex]
                    );
                }
                else
                {
                    return false;
                }

                // densityIdx is the unit index, so this is the display name of the chosen unit,
                // which getSelectUnit uses to find the matching Unit.
                string LANG_NAME = SC6.PullDownList[1].ListItem[densityIdx];

                // Runs only after collectdata3 succeeds, so the session unit changes only when
                // the range was written.
                setDBUnit(densityIdx, LANG_NAME);                    
            }
            else
            {
                result = false;
                write_log(rm.GetString("10205") + ", " + rm.GetString("10080"));
            }
            return result;
        }

		/// <summary>
		/// A collect of a difference pressure value.
		/// </summary>
		/// <param name="inp">A difference pressure value of return</param>
		/// <returns>true when the input was read</returns>
		public bool collectdata2(out float inp)
		{
			bool chResult2 = false;
			// The progress display is opened before the read and closed after it, on both the
			// success and the failure path.
			comStack_.showProgress(1);
			ulong errorCode;
			float flDATA = 0;
			inp = 0;

			// Reads input 1 from the device into inp. The method's result follows only the return
			// value of readInput.
			if (comStack_.readInput(1, out errorCode, out inp))
			{
				chResult2 = true;
			}

			// FlangeDataSet runs whenever errorCode is 0, independently of what readInput
			// returned.
			if (errorCode == 0)
			{
				FlangeDataSet(flDATA, inp);
			}
			comStack_.closeProgress();
			return chResult2;
		}

		/// <summary>
		/// The send send function of LRV and span
		/// </summary>
		/// <returns>result</returns>
		public bool collectdata3(double lrv, double span)
		{
			bool chResult3 = false;
			// The progress display wraps the single call to writeLRVSpan, which uses target 1.
			comStack_.showProgress(1);
			ulong errorCode;


			// The result is taken only from the return value of writeLRVSpan; errorCode is not
			// inspected.
			if (comStack_.writeLRVSpan(1, lrv, span, out errorCode))
			{
				chResult3 = true;
			}

			comStack_.closeProgress();
			return chResult3;
		}

        /// <summary>
        /// Data setting of a flange specification type
        /// </summary>
        /// <remarks>
        /// The absolute value of the difference pressure input is divided by the selected fluid density and shown as the flange span.
        /// </remarks>
        /// <param name="ot">An analog output</param>
        /// <param name="inp">A difference pressure input</param>
        private void FlangeDataSet(float ot, float inp)
        {
            DSTJDatabase _db = (DSTJDatabase)comStack_.db;
            FLP flp = new FLP();
            double density = 0;
            ScreenControl ss = (ScreenControl)alScreenObject[2];
            // The density is looked up the same way as in sendDataSet: the visible fluid index
            // selects from the hidden density list on page 2.
            density = Convert.ToDouble(ss.PullDownList[1].ListItem[ss.PullDownList[0].Listindex]);

            // Example: inp 0.5, url 2 and density 1.07 give 0.5 × 2 × 25.4 / 1.07 ≈ 23.738.
            // Math.Abs drops the sign, so only checkFlangeSpan reacts to it. sendDataSet later
            // multiplies this value by density and divides by 25.4, which gives back |inp| × url.
            screenControl.TextBoxList[0].Value = flp.Convert2SFNString(Math.Abs(inp * _db.url.FLP2Double() * 25.4 / density));
        }

        /// <summary>
        /// An unit switch of this device
        /// </summary>
        /// <param name="setUnit">A unit number</param>
        /// <param name="unitName">A unit name</param>
        public void setDBUnit(int setUnit, string unitName)
        {
            DSTJDatabase _db = (DSTJDatabase)comStack_.db;
            SessionContext ssn = app_.getSession();

            // If no unit name matches, the session receives a default new Unit, while _db.Unit is
            // still set to the index.
            Unit selectedUnit = getSelectUnit(unitName);
            ssn.setAttribute(Constant.SESSION_CURRENT_UNIT, selectedUnit);
            // Sets the device database's unit index, which show() reads back into the page 6
            // pull-down.
            _db.Unit = setUnit;
        }

        /// <summary>
        /// A Unit data acquisition of a selection unit
        /// </summary>
        /// <returns>A Unit data of a selection unit</returns>
        private Unit getSelectUnit(string slctName)
        {
            Unit retUnit = new Unit();
            string unitName = "";
            ArrayList unitList = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            DSTJDatabase _db = (DSTJDatabase)comStack_.db;
            // Applies the same "AP" name rule as designDisplay and returns the first Unit whose
            // displayed name equals slctName.
            for (int i = 0; i < unitList.Count; i++)
            {
                if ("AP".Equals(_db.getTypeName()))
                {
                    unitName = ((Unit)unitList[i]).selriniaSubname;
                }
                else
                {
                    unitName = ((Unit)unitList[i]).selriniaName;
                }

                if (unitName == slctName)
                {
                    retUnit = (Unit)unitList[i];
                    break;
                }
            }
            return retUnit;
        }

        /// <summary>
        /// The look of the execution button
        /// </summary>
        /// <returns>a judgment result</returns>
        private bool checkNext()
        {
            string strFlangeSpan = null;
            string strFlangeUpper = null;
            string strZero = null;
            string strSpan = null;

            bool result = true;

            string minVal;
            string maxVal;
            minVal = "0";
            maxVal = "0";

            // The local variable numbers are one higher than the pages: SC1 is page 0, SC2 is page
            // 1, SC4 is page 3, SC5 is page 4 and SC6 is page 5.
            ScreenControl SC1 = (ScreenControl)alScreenObject[0];
            ScreenControl SC2 = (ScreenControl)alScreenObject[1];
            ScreenControl SC4 = (ScreenControl)alScreenObject[3];
            ScreenControl SC5 = (ScreenControl)alScreenObject[4];
            ScreenControl SC6 = (ScreenControl)alScreenObject[5];
            switch (page)
            {
                case 0:
                    if (!SC1.RadioButtonList[0].Check && !SC1.RadioButtonList[1].Check)
                    {
                        CommonCommand.InformationMessage(rm.GetString("10383"), "");
                        write_log(rm.GetString("10383") + ", OK");
                        result = false;
                    }
                    else
                    {
                        minVal = "0";
                        maxVal = "30000";
                        // Negative pressure asks for confirmation twice. Yes to the first, or No
                        // then Yes to the second, lets the wizard continue; No to both sets result
                        // to false.
                        if (SC1.RadioButtonList[1].Check)
                        {
                            if (CommonCommand.QuestionMessage(rm.GetString("10377"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                write_log(rm.GetString("10377") + ", " + rm.GetString("10079"));
                            }
                            else
                            {
                                write_log(rm.GetString("10396") + ", " + rm.GetString("10080"));
                                if (CommonCommand.QuestionMessage(rm.GetString("10378"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    write_log(rm.GetString("10395") + ", " + rm.GetString("10079"));
                                }
                                else
                                {
                                    result = false;
                                    write_log(rm.GetString("10395") + ", " + rm.GetString("10080"));
                                }
                            }
                        }

                        // The input pad bounds for page 4's height box are set on every successful
                        // pass through page 0, whichever direction is chosen.
                        SC5.TextBoxList[0].InputPadMin = minVal;
                        SC5.TextBoxList[0].InputPadMax = maxVal;
                    }
                    break;
                case 1:
                    strFlangeSpan = SC2.TextBoxList[0].Value;
                    if (strFlangeSpan == null || "".Equals(strFlangeSpan))
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10314"), "");
                        result = false;
                    }
                    else
                    {
                        // double.Parse throws a FormatException on non-numeric text. Zero or a
                        // negative value is rejected with message 10384.
                        double tmpFlangeSpan = double.Parse(strFlangeSpan);
                        if (0 >= tmpFlangeSpan)
                        {
                            CommonCommand.ErrorMessage(rm.GetString("10384"), "");
                            result = false;
                        }
                    }
                    break;
                case 3:
                    strFlangeUpper = SC4.TextBoxList[0].Value;
                    if (strFlangeUpper == null || "".Equals(strFlangeUpper))
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10314"), "");
                        result = false;
                    }
                    else
                    {
                        double tmpFlangeUpper = double.Parse(strFlangeUpper);
                        if (0 >= tmpFlangeUpper)
                        {
                            CommonCommand.ErrorMessage(rm.GetString("10384"), "");
                            result = false;
                        }
                    }
                    break;
                case 4:
                    // Pages 4 and 5 check only that the box is non-empty, so zero or negative
                    // heights are accepted.
                    strZero = SC5.TextBoxList[0].Value;
                    if (strZero == null || "".Equals(strZero))
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10314"), "");
                        result = false;
                    }
                    break;
                case 5:
                    strSpan = SC6.TextBoxList[0].Value;
                    if (strSpan == null || "".Equals(strSpan))
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10314"), "");
                        result = false;
                    }
                    break;
            }
            return result;
        }

        private bool checkNextRadio()
        {
            bool result = true;
            ScreenControl SC = (ScreenControl)alScreenObject[0];
            int iScreenPage = page;
            // This check acts only on page 0 and repeats checkNext's test for an unchosen pressure
            // direction.
            if (iScreenPage == 0 && !SC.RadioButtonList[0].Check && !SC.RadioButtonList[1].Check)
            {
                CommonCommand.InformationMessage(rm.GetString("10383"), "");
                write_log(rm.GetString("10383") + ", OK");
                result = false;
            }
            return result;
        }
    
        /// <summary>
        /// Confirmation of sending range
        /// </summary>
        private void checkRange()
        {
            DSTJDatabase _db = (DSTJDatabase)comStack_.db;

            int unitIdx = 0;
            ScreenControl SC = (ScreenControl)alScreenObject[6];

            unitIdx = SC.PullDownList[1].Listindex;
            // The variable named span actually receives the raw URV from label 31, not a span.
            double lrv = Convert.ToDouble(SC.LabelList[30].Value);
            double span = Convert.ToDouble(SC.LabelList[31].Value);

            double zero = _db.getValue_LRV(unitIdx, lrv);

            double minLRV = 0;
            double maxLRV = 0;
            double minURV = 0;
            double maxURV = 0;
            // The two bounds are ±1.5 × url × coefficient, and the if below puts the larger one in
            // minLRV and the smaller one in maxLRV. With url 2 and a coefficient of 1, minLRV is 3
            // and maxLRV is -3.
            double maxA = (_db.url.FLP2Double() * 1.5) * _db.getCoefficient(unitIdx);
            double maxB = (_db.url.FLP2Double() * -1.5) * _db.getCoefficient(unitIdx);
            if (maxB > maxA)
            {
                minLRV = maxB;
                maxLRV = maxA;
            }
            else
            {
                minLRV = maxA;
                maxLRV = maxB;
            }

			// The URV band is centred on zero, the value that getValue_LRV returns, and spans ±1.5
			// before scaling by url and the coefficient. It is ordered the same way as the LRV
			// band.
			double maxC = (_db.url.FLP2Double() * ((zero) + 1.5)) * _db.getCoefficient(unitIdx);
			double maxD = (_db.url.FLP2Double() * ((zero)- 1.5)) * _db.getCoefficient(unitIdx);

            if (maxD > maxC)
            {
                minURV = maxD;
                maxURV = maxC;
            }
            else
            {
                minURV = maxC;
                maxURV = maxD;
            }

            // The values are accepted only when each lies inside its band, ends included. In the
            // example, an LRV of -3.661 is below -3, so the error is shown and the setting button
            // is disabled.
            if (minLRV < lrv || maxLRV > lrv || minURV < span || maxURV > span)
            {
                CommonCommand.ErrorMessage(rm.GetString("10385"), "");
                SC.ButtonList[7].Enabled = false;
            }
            else
            {
                SC.ButtonList[7].Enabled = true;
            }
        }

        /// <summary>
        /// User's manual display
        /// </summary>
		public override void dispManual()
		{
			// Opens the manual file found for DEVICE_DSTJ at the MANUAL_REMOTE section.
			String strPath = getFilePath(Constant.DEVICE_DSTJ);
			manualShow(strPath, Constant.MANUAL_REMOTE);
		}

		#region Unused method (Button)

		/// <summary>
		/// A call when "cancel" button is pushed.
		/// </summary>
		/// <param name="index">A push button number</param>
		/// <returns>Result code</returns>
		public override int btnCancel_Click(int index)
		{
			// This wizard routes all of its buttons through btnMenu_Click, so this handler only
			// returns RET_STAY.
			return Constant.RET_STAY;
		}

		/// <summary>
		/// A call when "next" button is pushed.
		/// </summary>
		/// <param name="index">A push button number</param>
		/// <returns>result code</returns>
		public override int btnNext_Click(int index)
		{
			// Returns RET_STAY, since btnMenu_Click performs the Next handling.
			return Constant.RET_STAY;
		}

		/// <summary>
		/// A call when "send" button is pushed.
		/// </summary>
		/// <param name="index">A push button number</param>
		/// <returns>result code</returns>
		public override int btnSend_Click(int index)
		{
			// Returns RET_STAY, since btnMenu_Click performs the sending.
			return Constant.RET_STAY;
		}
		#endregion

        /// <summary>
        /// The log out
        /// </summary>
        /// <param name="str">A message string</param>
        private void write_log(string str)
        {
            // Writes through the shared LogOut instance and tags each entry with Title.
            LogOut log = LogOut.GetInstance();
            log.write_log(Title, str);
        }

        /// <summary>
        /// An information acquisition at the time of a wizard
        /// </summary>
        /// <returns>Always false</returns>
        public override bool collectdata()
        {
            // This wizard reads from the device only through collectdata2 and collectdata3, so
            // this override does nothing and returns false.
            return false;
        }

        /// <summary>
        /// A dialog display
        /// </summary>
        /// <returns>Always false</returns>
        public override bool show()
        {
            // Only page 6 is refreshed. The unit pull-down is reset to db.Unit, the caption is
            // updated, LRV and URV are recomputed, and ChgUnitFlg is set on the base class.
            if (6 == page)
            {
                ScreenControl SC = (ScreenControl)alScreenObject[6];
                SC.PullDownList[1].Listindex = db.Unit;
                screenControl.LabelList[24].Value = screenControl.PullDownList[1].ListItem[screenControl.PullDownList[1].Listindex];

                sendDataSet();

				base.ChgUnitFlg = true;
            }

			return false;
        }
    }
}
