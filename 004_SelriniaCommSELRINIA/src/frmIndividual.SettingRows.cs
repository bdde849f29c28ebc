/*
 * Handles the middle-column text boxes and the right-column buttons and combo boxes of
 * frmIndividual, each routed to the SeparateSetting held in action_. Focusing a numeric middle
 * field opens a modal frmInputPad seeded with the field's current value and, for some screen
 * titles, lower and upper bounds; other row types switch the soft input panel on, and losing focus
 * switches it off. On the screen titled by resource "10032", Mid1 and Mid2 are linked through
 * ss.Work1, Work2 and Work3, so an edit to one can rewrite the other or the Mid3 label. Button and
 * combo handlers ignore input while InTransitionFlg_ or InOperationFlg_ is set, hold
 * InOperationFlg_ during the call, and end with dispData to redraw from the action's data.
 */
namespace Selrinia.Comm.SELRINIA 
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
    using System.Resources;
    using Selrinia.Comm.SFCabst.form;
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.Datalink.SFNComm;
    using Selrinia.GTX;
    using Selrinia.ALTJ;
    using Selrinia.ALTJ.form;
    using Selrinia.STEAMcube;
    using Selrinia.SCT;
    using ComboInfo = Selrinia.GTX.ComboInfo;


	public partial class frmIndividual : System.Windows.Forms.Form
	{
        /// <summary>
        /// btnMid7
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントハンドラ</param> 
        private void btnMid7_Click(object sender, System.EventArgs e)
        {
            // While InTransitionFlg_ is set the click is dropped and nothing changes.
            if (InTransitionFlg_)
            {
                return;
            }

            // InOperationFlg_ stops a second click from re-entering while an earlier handler is
            // still running; it is set below and cleared only after dispData returns.
            if (InOperationFlg_)
            {
                return;
            }

            InOperationFlg_ = true;

            SeparateSetting ss = (SeparateSetting)action_;

            // The seventh middle button is passed to the action as index 6; the action updates its
            // data and dispData then redraws the form from it.
            ss.midButton_Click(6);

            this.dispData();

            InOperationFlg_ = false;
        }

        /// <summary>
        /// Opens the numeric pad for the first row when its middle column is numtext. The bounds
        /// depend on the screen title and on the model from Util.getModel. On OK the entry is
        /// written back, and on the "10032" screen it also goes into ss.Work1 and, for some models,
        /// into Work2 and txtMid2.
        /// </summary>
        private void txtMid1_GotFocus(object sender, System.EventArgs e)
        {
            ResourceManager resMng = 
                (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            SeparateSetting ss = (SeparateSetting)this.action_;
            // db is the device database of the action's communication stack; it supplies sw_ver,
            // url, aux2 and type_range below.
            SfnDatabase db = action_.ComStack.db;

            //---------------------------
            // 値、範囲設定
            //---------------------------
            if (SeparateSetting.RowSetting.ColControl.DataType.numtext == ss.Rows(0).Mid.Type)
            {
                frmInputPad inputPad = new frmInputPad();

                inputPad.Title = ss.Rows(0).Title;
                inputPad.Midashi = lblText.Text;
                inputPad.User = lblUser.Text;

                string genzai = txtMid1.Text.Trim();
                int model = Util.getModel();

                // A blank or non-numeric field passes Constant.NVALUE as the current value, so
                // double.Parse is never reached with unparsable text.
                if (genzai.Length == 0 || (false == Check.checkIsNumeric(genzai)))
                {
                    inputPad.Genzaiti = Constant.NVALUE;
                }
                else
                {
                    inputPad.Genzaiti = double.Parse(genzai);
                }

                // The title checks below are independent if-blocks run in sequence; a title that
                // matches none leaves the pad's bounds unset here.
                if (ss.Title != null &&  ss.Title.Equals(resMng.GetString("10061")))
                {
                    // Calibrate zero
                    if (7 == model)
                    {
                        inputPad.Kagenti = -2.5;
                        inputPad.Zyougenti = 49.9900016784668;
                    }
                    else
                    {
                        inputPad.Kagenti = -5.0;
                        inputPad.Zyougenti = 49.99;
                    }
                }
                if (ss.Title != null &&  ss.Title.Equals(resMng.GetString("10032")))
                {
                    bool isFloatPressure = false;
                    // Both bounds start at 0 and stay there when the sensor range is not numeric
                    // or no branch below assigns them, giving the pad the range 0 to 0.
                    double lower = 0x0;
                    double upper = 0x0;
                    string sensorRange = "";
                    string midLabelCaptionMin3th = "";

                    //map Pressure
                    switch (model)
                    {
                        case 0:
                        case 3:
                        case 6:
                        case 7:
                        case 8:
                            isFloatPressure = true;
                            break;
                    }
                    if (isFloatPressure == true)
                    {
                        sensorRange = ss.Work3.ToString();
                        if (Constant.OVER_FLOW.Equals(sensorRange))
                        {
                            // Work3 text equal to Constant.OVER_FLOW is replaced by "19999.0" so
                            // the range still passes the numeric check and parses.
                            sensorRange = "19999.0";
                        }
                        if (Check.checkIsNumeric(sensorRange))
                        {
                            // Model 8 scales the range by two thirds when db.sw_ver is 48 and uses
                            // it unscaled from 49 up; other models widen it by 1.5. Example: a
                            // range of 300 gives ±200 on version 48, ±300 on 49 or later, and ±450
                            // on the other models; model 8 below version 48 keeps 0 to 0.
                            if (model == 8)
                            {
                                if (db.sw_ver == 48)
                                {
                                    lower = -1 * double.Parse(sensorRange) * 2 / 3;
                                    upper = double.Parse(sensorRange) * 2 / 3;
                                }
                                else if (db.sw_ver >= 49)
                                {
                                    lower = -1 * double.Parse(sensorRange);
                                    upper = double.Parse(sensorRange);
                                }
                            }
                            else
                            {
                                lower = -1 * double.Parse(sensorRange) * 1.5;
                                upper = double.Parse(sensorRange) * 1.5;
                            }
                        }
                        // Every model in this list uses pad input mode "1".
                        inputPad.inputMode = "1";
                    }
                    else
                    {
                        if (1 == model)
                        {
                            // Model 1 takes its upper bound from the middle label caption at index
                            // 3, only if that caption parses as a number.
                            midLabelCaptionMin3th = ss.getMidLabelCaption(3).Trim();
                            if (Check.checkIsNumeric(midLabelCaptionMin3th))
                            {
                                upper = double.Parse(midLabelCaptionMin3th);
                            }

                            string strRightUnit = ss.getRightLabelCaption(Constant.ITEM_INDEX_1).Trim();
                            // Input mode "3" is the default for model 1; a right-hand unit of
                            // exactly "mV" or "V" switches to mode "1" and raises the rounding
                            // from 1 to 4 decimal places.
                            inputPad.inputMode = "3";
                            int unitRound = 1;
                            if ("mV".Equals(strRightUnit) || "V".Equals(strRightUnit))
                            {
                                inputPad.inputMode = "1";
                                unitRound = 4;
                            }
                            // The lower bound computed next is aux2 × url from the device
                            // database, scaled by the session UnitTemp's selriniaCoefficient and
                            // shifted by its selriniaRevision.
                            UnitTemp utPrevUnitTemp = (UnitTemp)session_.getAttribute(Constant.SESSION_CURRENT_UNIT_TEMP);
                            //Sensor URL
                            lower = action_.ComStack.db.aux2.FLP2Double() * action_.ComStack.db.url.FLP2Double() * utPrevUnitTemp.selriniaCoefficient + utPrevUnitTemp.selriniaRevision;
                            // Rounds half away from zero to unitRound places, then formats with
                            // "F" and reparses so the bound carries exactly that many decimals.
                            // Example with one place: 12.345 → Floor(123.45 + 0.5) / 10 = 12.3;
                            // -12.36 → Ceiling(-123.6 - 0.5) / 10 = -12.4.
                            var unitRoundComp = Math.Pow(10, unitRound);
                            var unitRoundDouble = lower;
                            var unitRoundDouble2 = (unitRoundDouble > 0) ? Math.Floor(unitRoundDouble * unitRoundComp + 0.5) / unitRoundComp :
                                Math.Ceiling(unitRoundDouble * unitRoundComp - 0.5) / unitRoundComp;
                            var unitRoundFormat = "F" + unitRound.ToString();
                            var unitRoundStr = unitRoundDouble2.ToString(unitRoundFormat);
                            lower = double.Parse(unitRoundStr);
                        }
                        
                    }
                    // The pad receives the smaller value as Kagenti and the larger as Zyougenti.
                    // Example: on model 1 with a non-numeric caption upper stays 0, so a computed
                    // lower of 12.3 gives the range 0 to 12.3.
                    if (lower > upper)
                    {
                        inputPad.Kagenti = upper;
                        inputPad.Zyougenti = lower;
                    }
                    else
                    {
                        inputPad.Kagenti = lower;
                        inputPad.Zyougenti = upper;
                    }
                }
                // Besides its bounds, this screen replaces the pad's title with resource "10228".
                if (ss.Title != null && ss.Title.Equals(resMng.GetString("10066")))
                {
                    // Adjust Pressure Zero(common)
                    inputPad.Title     = resMng.GetString("10228");
                    inputPad.Kagenti   = (double)-1.25;
                    inputPad.Zyougenti = (double)105;
                    inputPad.inputMode = "2";//scientific
                }
                if (ss.Title != null && ss.Title.Equals(resMng.GetString("10318")))
                {
                    // Trigger
                    inputPad.Title = resMng.GetString("10351");
                    inputPad.Kagenti = 3.8;
                    inputPad.Zyougenti = 24;
                }

                // Only an OK result writes the entry into txtMid1; any other result leaves the
                // fields and the ss.Work values unchanged.
                if (inputPad.ShowDialog() == DialogResult.OK)
                {
                    this.txtMid1.Text = inputPad.inputValue;

                    // On the "10032" screen, float-pressure models shift Mid2 before ss.Work1 is
                    // overwritten further down, so Work1 here still holds the old Mid1 value.
                    if (ss.Title != null && ss.Title.Equals(resMng.GetString("10032")))
                    {
                        FLP flp = new FLP();
                        bool isFloatPressure = false;

                        //map Pressure
                        switch (model)
                        {
                            case 0:
                            case 3:
                            case 6:
                            case 7:
                            case 8:
                                isFloatPressure = true;
                                break;
                        }

                        if (isFloatPressure == true)
                        {
                            ArrayList array = null;
                            string baikaUnit1 = lblRight2.Text;
                            string unitName2 = "";
                            double baikaRate1 = 0;

                            // baikaRate1 becomes the multiplier of the unit whose name equals
                            // lblRight2's text: model 7 looks it up in the GTX actual pressure
                            // unit list, other models in the application's Unit list. If no name
                            // matches it stays 0.
                            if (model == 7)
                            { 
                                array = (ArrayList)app_.getAttribute(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT);
                                for (int j = 0; j < array.Count; j++)
                                {
                                    unitName2 = ((ComboInfo)array[j]).name;

                                    if (baikaUnit1.Equals(unitName2))
                                    {
                                        baikaRate1 = ((ComboInfo)array[j]).multiplier;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                //Other PRESSURE
                                array = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
                                // The top two bits of type_range pick the unit naming. When they
                                // equal 2, the entered unit label is matched against
                                // selriniaSubname, otherwise against selriniaName. Example: 0x80
                                // gives 2.
                                int switch_unit = (db.type_range & 0xC0) >> 6;    //1100 0000
                                for (int j = 0; j < array.Count; j++)
                                {
                                    if (2 == switch_unit)
                                    {
                                        unitName2 = ((Unit)array[j]).selriniaSubname;
                                    }
                                    else
                                    {
                                        unitName2 = ((Unit)array[j]).selriniaName;
                                    }

                                    if (baikaUnit1.Equals(unitName2))
                                    {
                                        baikaRate1 = ((Unit)array[j]).selriniaMultiplier;
                                        break;
                                    }
                                }
                            }
                            // zero is the old Mid2 − Mid1 gap divided by url × multiplier; it
                            // stays 0 when that quotient is positive infinity. Example: Work1 100,
                            // Work2 150 and url × rate of 1 give zero 50, so an entry of 110 sets
                            // Mid2 to about 160 and keeps the 50 gap.
                            double zero = 0;
                            if(!double.IsPositiveInfinity((ss.Work2 - ss.Work1) / (db.url.FLP2Double() * baikaRate1)))
                            {
                                zero = (ss.Work2 - ss.Work1) / (db.url.FLP2Double() * baikaRate1);
                            }
                            double inputdata1 = 0;
                            // The entry is divided into the same units and used only when the
                            // quotient is neither positive infinity nor NaN; otherwise inputdata1
                            // stays 0.
                            if (!double.IsPositiveInfinity(double.Parse(inputPad.inputValue) / (db.url.FLP2Double() * baikaRate1)) 
                                && !double.IsNaN(double.Parse(inputPad.inputValue) / (db.url.FLP2Double() * baikaRate1)))
                            {
                                inputdata1 = double.Parse(inputPad.inputValue) / (db.url.FLP2Double() * baikaRate1);
                                //FLP処理を通す
                                FLP fp1 = new FLP();
                                // The quotient is converted to FLP and back, so Mid2 is built from
                                // what FLP2Double returns for it rather than from the raw
                                // quotient.
                                fp1.Double2FLP(inputdata1);
                                inputdata1 = fp1.FLP2Double();
                            }
                            //MID2
                            txtMid2.Text = flp.Convert2SFNString((inputdata1 + zero) * db.url.FLP2Double() * baikaRate1);
                            // Work2 receives the same product that was formatted into txtMid2, so
                            // the stored value and the display agree.
                            ss.Work2 = (inputdata1 + zero) * db.url.FLP2Double() * baikaRate1;
                        }
                        //MID1
                        string strPresure = inputPad.inputValue;
                        // On model 1 a non-negative entry is shown with one leading space;
                        // ss.Work1 is parsed from the unpadded pad value.
                        if ((1 == model) && (0 <= double.Parse(strPresure)))
                        {
                            strPresure = " " + strPresure;
                        }
                        txtMid1.Text = strPresure;
                        ss.Work1 = Convert.ToDouble(inputPad.inputValue);
                        // InputMidTxt1Flg records that Mid1 was entered through the pad on this
                        // screen.
                        ss.InputMidTxt1Flg = true;
                    }
                }
            
                // This runs whether or not the dialog returned OK: on the "10066" screen, a pad
                // value of exactly "-9999999999" clears txtMid1.
                if (ss.Title != null && ss.Title.Equals(resMng.GetString("10066")) && (inputPad.inputValue == "-9999999999"))
                {
                    // No focus
                    txtMid1.Text = "";
                }
                // The pad is disposed once its values have been read, since a form shown with
                // ShowDialog is not disposed when it closes.
                inputPad.Dispose();
            }
            else
            {
                // A middle column that is not numtext gets the soft input panel instead of the
                // pad; each LostFocus handler turns it off with SIP_OFF.
                this.sipOn((int)DEVICE.SIP);
            }
		}

		private void txtMid1_LostFocus(object sender, System.EventArgs e)
		{
			this.sipOn((int)DEVICE.SIP_OFF);
		}

		private void txtMid2_LostFocus(object sender, System.EventArgs e)
		{
			this.sipOn((int)DEVICE.SIP_OFF);
		}

		/// <summary>
		/// Counterpart of txtMid1_GotFocus for the second row. On the "10032" screen its bounds are
		/// built around the Mid1 value kept in ss.Work1, and an accepted entry updates ss.Work2
		/// and, for float-pressure models, the Mid3 difference label.
		/// </summary>
		private void txtMid2_GotFocus(object sender, System.EventArgs e)
		{
			ResourceManager resMng = 
				(ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			SeparateSetting ss = (SeparateSetting)this.action_;

			//---------------------------
			// 値、範囲設定
			//---------------------------
			if(SeparateSetting.RowSetting.ColControl.DataType.numtext == ss.Rows(1).Mid.Type)
			{

				frmInputPad inputPad = new frmInputPad();

				inputPad.Title = ss.Rows(1).Title;
				inputPad.Midashi = lblText.Text;
				inputPad.User = lblUser.Text;

				string strMid2 = txtMid2.Text.Trim();
				int model = Util.getModel();

				if (strMid2.Length == 0 || (false == Check.checkIsNumeric(strMid2)))
				{
					inputPad.Genzaiti = Constant.NVALUE;
				}
				else
				{
					inputPad.Genzaiti = Double.Parse(txtMid2.Text);
				}

				if(ss.Title != null && ss.Title.Equals(resMng.GetString("10061")))
				{
					// Calibrate span
					if(7 == model )
					{
						// The span bounds differ only in the upper limit: model 7 allows up to
						// 110, the others up to 105.
						inputPad.Kagenti   = (double)50;
						inputPad.Zyougenti = (double)110;
					}
					else
					{
						inputPad.Kagenti   = (double)50;
						inputPad.Zyougenti = (double)105;
					}
				}
				if(ss.Title != null &&  ss.Title.Equals(resMng.GetString("10032")))
				{
					bool isFloatPressure = false;
					double upper = 0x0;
					double lower = 0x0;
					string sensorRange = "";
					string atmosphericPressure = "";

					string midLabelCaptionMin3th = "";

					//map Pressure
					switch (model)
					{
						case 0:
						case 3:
						case 6:
						case 7:
						case 8:
							isFloatPressure = true;
							break;
					}

					if (isFloatPressure == true)
					{
						// Work1 holds the stored Mid1 value and Work3 the sensor range; if either
						// is not numeric, both bounds stay 0.
						atmosphericPressure = ss.Work1.ToString();
						sensorRange = ss.Work3.ToString();
						if (Constant.OVER_FLOW.Equals(sensorRange))
						{
							sensorRange = "19999.0";
						}

						if (Check.checkIsNumeric(atmosphericPressure) && Check.checkIsNumeric(sensorRange))
						{
							// Other models span Work1 ± 1.5 × range; model 8 spans Work1 + 0.2 ×
							// range to Work1 + 1.1 × range. Example: Work1 100 and range 200 give
							// -200 to 400, or 140 to 320 on model 8. Here upper holds the smaller
							// value, and the comparison below puts it in Kagenti.
							double iZyougenti = double.Parse(atmosphericPressure);
							double jsdrangeHiMax = double.Parse(sensorRange);
							if (8 == model)
							{
								upper = (double)(iZyougenti + jsdrangeHiMax * 0.2);
								lower = (double)(iZyougenti + jsdrangeHiMax * 1.1);
							}
							else
							{
								upper = (double)(iZyougenti - jsdrangeHiMax * 1.5);
								lower = (double)(iZyougenti + jsdrangeHiMax * 1.5);
							}
						}
						// As in the first row, float-pressure models use pad input mode "1".
						inputPad.inputMode = "1";
					}
					else
					{
						if(1 == model)
						{
							atmosphericPressure = txtMid1.Text.Trim();
							// For model 1 the roles flip compared with Mid1: the index-3 caption
							// gives the lower bound and the aux2 × url formula, rounded the same
							// way, gives the upper bound.
							midLabelCaptionMin3th = ss.getMidLabelCaption(3).Trim();
							if (Check.checkIsNumeric(midLabelCaptionMin3th))
							{
								lower = (double) double.Parse(midLabelCaptionMin3th);
							}

							string strRightUnit = ss.getRightLabelCaption(Constant.ITEM_INDEX_1).Trim();
							inputPad.inputMode = "3";
							int unitRound = 1;
							if ("mV".Equals(strRightUnit) || "V".Equals(strRightUnit))
							{
								inputPad.inputMode = "1";
								unitRound = 4;
							}
							UnitTemp utPrevUnitTemp = (UnitTemp)session_.getAttribute(Constant.SESSION_CURRENT_UNIT_TEMP);
							//Sensor URL
							upper = action_.ComStack.db.aux2.FLP2Double() * action_.ComStack.db.url.FLP2Double() * utPrevUnitTemp.selriniaCoefficient + utPrevUnitTemp.selriniaRevision;
							var unitRoundComp = Math.Pow(10, unitRound);
							var unitRoundDouble = upper;
							var unitRoundDouble2 = (unitRoundDouble > 0) ? Math.Floor(unitRoundDouble * unitRoundComp + 0.5) / unitRoundComp :
								Math.Ceiling(unitRoundDouble * unitRoundComp - 0.5) / unitRoundComp;
							var unitRoundFormat = "F" + unitRound.ToString();
							var unitRoundStr = unitRoundDouble2.ToString(unitRoundFormat);
							upper = double.Parse(unitRoundStr);
						}
					}
					// Sorts the pair so Kagenti ≤ Zyougenti; equal values go to the else branch,
					// which gives the same result.
					if (upper > lower)
					{
						inputPad.Kagenti   = lower;
						inputPad.Zyougenti = upper;
					}
					else
					{
						inputPad.Kagenti   = upper;
						inputPad.Zyougenti = lower;
					}
				} 
				if(ss.Title != null &&  ss.Title.Equals(resMng.GetString("10318")))
				{
					// Trigger
					inputPad.Title = resMng.GetString("10352");
					inputPad.Kagenti = 3.8;
					inputPad.Zyougenti = 24;

				}

				// OK writes the raw entry into txtMid2; below it may be rewritten with a leading
				// space.
				if (inputPad.ShowDialog() == DialogResult.OK)
				{
					txtMid2.Text = inputPad.inputValue;

					if(ss.Title != null &&  ss.Title.Equals(resMng.GetString("10032")))
					{
						FLP flp = new FLP();
						SfnDatabase db = this.action_.ComStack.db;

						// This is the same float-pressure model list used by the range branch
						// above.
						if(0 == model ||
							3 == model ||
							6 == model ||
							7 == model ||
							8 == model )
						{
							double work2 = 0.0;
							double tmpWork1 = 0.0;
							
							// Mid3 becomes the new Mid2 minus the current Mid1 text, each replaced
							// by 0 if it parses to positive infinity or NaN. Example: Mid1 100 and
							// an entry of 160 show 60. The caption is also stored in
							// ss.Rows(2).Mid, so the next dispData keeps it.
							if (!double.IsPositiveInfinity(double.Parse(txtMid1.Text)) 
								&& !double.IsNaN(double.Parse(txtMid1.Text)))
							{
								work2 = double.Parse( txtMid1.Text );
							}

							if(!double.IsPositiveInfinity(double.Parse(inputPad.inputValue)) 
								&& !double.IsNaN(double.Parse(inputPad.inputValue)))
							{
								tmpWork1 = double.Parse( inputPad.inputValue );
							}

							lblMid3.Text = flp.Convert2SFNString(  tmpWork1 - work2 );
							ss.Rows(2).Mid.Caption = lblMid3.Text;
						}

						string strInputValue = inputPad.inputValue;
						// A non-negative model 1 entry gets a leading space, the same as in Mid1.
						if((1 == model) && 0 <= Double.Parse(strInputValue))
						{
							strInputValue = " " + strInputValue;
						}
						txtMid2.Text = strInputValue;


						// Work2 stores the unpadded entry, and InputMidTxt2Flg marks that Mid2 was
						// entered through the pad.
						ss.Work2 = Convert.ToDouble(inputPad.inputValue);
						ss.InputMidTxt2Flg = true;
					}

				}
				inputPad.Dispose();
			}
			else
			{
				// On the "10054" screen the IME is set to IME_HANEIZU before the soft input panel
				// opens.
				if(resMng.GetString("10054").Equals(ss.Title))
				{
					SIPControl.setIMEMode(IME_MODE.IME_HANEIZU);
				}
				this.sipOn((int)DEVICE.SIP);
			}
		}

		/// <summary>
		/// Key value 13 (Enter) hides the soft input panel button and moves focus to the form.
		/// </summary>
		private void txtMid2_KeyUp(object sender, KeyEventArgs e)
		{
			if(13 == e.KeyValue)
			{
				SIPControl.setSipButton(false);
				this.Focus();
			}
			
		}

		private void txtMid3_LostFocus(object sender, System.EventArgs e)
		{
			this.sipOn((int)DEVICE.SIP_OFF);
		}

		/// <summary>
		/// Rows three to seven only open the pad with the current value when their column is
		/// numtext. No bounds are set and no ss.Work value is touched, so an accepted entry lands
		/// only in the text box; txtMid4 to txtMid7 repeat this for rows 3 to 6.
		/// </summary>
		private void txtMid3_GotFocus(object sender, System.EventArgs e)
		{
			SeparateSetting ss = (SeparateSetting)this.action_;

			//---------------------------
			// 値、範囲設定
			//---------------------------
			if(SeparateSetting.RowSetting.ColControl.DataType.numtext == ss.Rows(2).Mid.Type)
			{
				frmInputPad inputPad = new frmInputPad();

				inputPad.Title     = ss.Rows(2).Title;
				inputPad.Midashi   = lblText.Text;
				inputPad.User      = lblUser.Text;
				string genzai = txtMid3.Text.Trim();

				// A blank or non-numeric current value is passed as Constant.NVALUE, as in the
				// first two rows.
				if (genzai.Length == 0 || (false == Check.checkIsNumeric(genzai)))
				{
					inputPad.Genzaiti = Constant.NVALUE;
				}
				else
				{
					inputPad.Genzaiti  = double.Parse(genzai);
				}


				// Without OK the text box keeps its previous text.
				if (inputPad.ShowDialog() == DialogResult.OK)
				{
					txtMid3.Text     = inputPad.inputValue;
				}
				inputPad.Dispose();
			}
			else
			{
				this.sipOn((int)DEVICE.SIP);
			}
		}

		/// <summary>
		/// Same pattern as txtMid3, reading ss.Rows(3).
		/// </summary>
		private void txtMid4_GotFocus(object sender, System.EventArgs e)
		{
			SeparateSetting ss = (SeparateSetting)this.action_;

			//---------------------------
			// 値、範囲設定
			//---------------------------
			if(SeparateSetting.RowSetting.ColControl.DataType.numtext == ss.Rows(3).Mid.Type)
			{

				frmInputPad inputPad = new frmInputPad();

				inputPad.Title     = ss.Rows(3).Title;
				inputPad.Midashi   = lblText.Text;
				inputPad.User      = lblUser.Text;
				string genzai = txtMid4.Text.Trim();

				if (genzai.Length == 0 || (false == Check.checkIsNumeric(genzai)))
				{
					inputPad.Genzaiti  = Constant.NVALUE;
				}
				else
				{
					inputPad.Genzaiti  = double.Parse(genzai);
				}

				if (inputPad.ShowDialog() == DialogResult.OK)
				{
					txtMid4.Text     = inputPad.inputValue;
				}
				inputPad.Dispose();
			}
			else
			{
				this.sipOn((int)DEVICE.SIP);
			}
		}

		private void txtMid4_LostFocus(object sender, System.EventArgs e)
		{
			this.sipOn((int)DEVICE.SIP_OFF);
		}

		private void txtMid5_LostFocus(object sender, System.EventArgs e)
		{
			this.sipOn((int)DEVICE.SIP_OFF);
		}

		/// <summary>
		/// Same pattern as txtMid3, reading ss.Rows(4).
		/// </summary>
		private void txtMid5_GotFocus(object sender, System.EventArgs e)
		{
			SeparateSetting ss = (SeparateSetting)this.action_;

			//---------------------------
			// 値、範囲設定
			//---------------------------
			if(SeparateSetting.RowSetting.ColControl.DataType.numtext == ss.Rows(4).Mid.Type)
			{

				frmInputPad inputPad = new frmInputPad();

				inputPad.Title     = ss.Rows(4).Title;
				inputPad.Midashi   = lblText.Text;
				inputPad.User      = lblUser.Text;

				string genzai = txtMid5.Text.Trim();

				if (genzai.Length == 0 || (false == Check.checkIsNumeric(genzai)))
				{
					inputPad.Genzaiti = Constant.NVALUE;
				}
				else
				{
					inputPad.Genzaiti  = double.Parse(genzai);
				}

				if (inputPad.ShowDialog() == DialogResult.OK)
				{
					txtMid5.Text     = inputPad.inputValue;
				}
				inputPad.Dispose();
			}
			else
			{
				this.sipOn((int)DEVICE.SIP);
			}

		}

		private void txtMid6_LostFocus(object sender, System.EventArgs e)
		{
			this.sipOn((int)DEVICE.SIP_OFF);
		}

		/// <summary>
		/// Same pattern as txtMid3, reading ss.Rows(5).
		/// </summary>
		private void txtMid6_GotFocus(object sender, System.EventArgs e)
		{
			SeparateSetting ss = (SeparateSetting)this.action_;

			//---------------------------
			// 値、範囲設定
			//---------------------------
			if(SeparateSetting.RowSetting.ColControl.DataType.numtext == ss.Rows(5).Mid.Type)
			{
				frmInputPad inputPad = new frmInputPad();

				inputPad.Title     = ss.Rows(5).Title;
				inputPad.Midashi   = lblText.Text;
				inputPad.User      = lblUser.Text;
				string genzai = txtMid6.Text.Trim();

				if (genzai.Length == 0 || (false == Check.checkIsNumeric(genzai)))
				{
					inputPad.Genzaiti = Constant.NVALUE;
				}
				else
				{
					inputPad.Genzaiti  = double.Parse(genzai);
				}

				if (inputPad.ShowDialog() == DialogResult.OK)
				{
					txtMid6.Text     = inputPad.inputValue;
				}
				inputPad.Dispose();
			}
			else
			{
				this.sipOn((int)DEVICE.SIP);
			}
		}

		private void txtMid7_LostFocus(object sender, System.EventArgs e)
		{
			this.sipOn((int)DEVICE.SIP_OFF);
		}

		/// <summary>
		/// Same pattern as txtMid3, reading ss.Rows(6).
		/// </summary>
		private void txtMid7_GotFocus(object sender, System.EventArgs e)
		{
			SeparateSetting ss = (SeparateSetting)this.action_;

			//---------------------------
			// 値、範囲設定
			//---------------------------
			if(SeparateSetting.RowSetting.ColControl.DataType.numtext == ss.Rows(6).Mid.Type)
			{
				frmInputPad inputPad = new frmInputPad();

				inputPad.Title     = ss.Rows(6).Title;
				inputPad.Midashi   = lblText.Text;
				inputPad.User      = lblUser.Text;
				string genzai = txtMid7.Text.Trim();

				if (genzai.Length == 0 || (false == Check.checkIsNumeric(genzai)))
				{
					inputPad.Genzaiti = Constant.NVALUE;
				}
				else
				{
					inputPad.Genzaiti  = double.Parse(genzai);
				}


				if (inputPad.ShowDialog() == DialogResult.OK)
				{
					txtMid7.Text     = inputPad.inputValue;
				}
				inputPad.Dispose();
			}
			else
			{
				this.sipOn((int)DEVICE.SIP);
			}
		}

		/// <summary>
		/// btnRight
		/// </summary>
		/// <param name="sender">イベントの送信元</param>
		/// <param name="e">イベントハンドラ</param> 
		private void btnRight1_Click(object sender, System.EventArgs e)
		{
			//-------------------------------
			// お知らせウィンドウ中は操作できない
			//-------------------------------
			if(InTransitionFlg_)
			{
				return;
			}

			//-------------------------------
			// 二重起動防止
			//-------------------------------
			if(InOperationFlg_)
			{
				return;
			}
			// The right buttons pass Constant.ITEM_INDEX_0 to ITEM_INDEX_6 for buttons one to
			// seven; buttons one to four ignore the action's return value and just redraw.
			InOperationFlg_ = true;

			SeparateSetting ss = (SeparateSetting)this.action_;

			ss.rightButton_Click(Constant.ITEM_INDEX_0);

			this.dispData();

			InOperationFlg_ = false;
		}

		private void btnRight2_Click(object sender, System.EventArgs e)
		{
			//-------------------------------
			// お知らせウィンドウ中は操作できない
			//-------------------------------
			if(InTransitionFlg_)
			{
				return;
			}

			//-------------------------------
			// 二重起動防止
			//-------------------------------
			if(InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;

			SeparateSetting ss = (SeparateSetting)this.action_;

			ss.rightButton_Click(Constant.ITEM_INDEX_1);

			this.dispData();

			InOperationFlg_ = false;
		}

		private void btnRight3_Click(object sender, System.EventArgs e)
		{
			//-------------------------------
			// お知らせウィンドウ中は操作できない
			//-------------------------------
			if(InTransitionFlg_)
			{
				return;
			}

			//-------------------------------
			// 二重起動防止
			//-------------------------------
			if(InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;

			SeparateSetting ss = (SeparateSetting)this.action_;

			ss.rightButton_Click(Constant.ITEM_INDEX_2);

			this.dispData();

			InOperationFlg_ = false;
		}

		private void btnRight4_Click(object sender, System.EventArgs e)
		{
			//-------------------------------
			// お知らせウィンドウ中は操作できない
			//-------------------------------
			if(InTransitionFlg_)
			{
				return;
			}

			//-------------------------------
			// 二重起動防止
			//-------------------------------
			if(InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;

			SeparateSetting ss = (SeparateSetting)this.action_;

			ss.rightButton_Click(Constant.ITEM_INDEX_3);

			this.dispData();

			InOperationFlg_ = false;
		}

		private void btnRight5_Click(object sender, System.EventArgs e)
		{
			//-------------------------------
			// お知らせウィンドウ中は操作できない
			//-------------------------------
			if(InTransitionFlg_)
			{
				return;
			}

			//-------------------------------
			// 二重起動防止
			//-------------------------------
			if(InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;

			SeparateSetting ss = (SeparateSetting)this.action_;

			// getData runs before the action, so the action works on the values shown on the form
			// rather than the last stored ones.
			getData();//Transfers the value of the Label of APP to db

			// A return value of 2 starts a wizard chosen by model: ALTJ has its own, STEAMcube
			// goes through showSteamCubeWizard, and every other model uses frmWizard with the same
			// SeparateSetting. Any other return value only redraws.
			if (2 == ss.rightButton_Click(Constant.ITEM_INDEX_4))
			{
				if (Util.getModel() == (int)Util.DEVICE_KIND.ALTJ)
				{
					// Altjは、独自のWizardを起動する->
					frmALTJWizard frmALTJWizard = new frmALTJWizard(ss);
					// On ALTJ, action_ must also be an ALTJRange or the cast throws. OK commits
					// the wizard's data with setLocalDataSend, Cancel reloads it with
					// setLocalDataCalcel, and any other result changes nothing before disposal.
					ALTJRange altjAction = (ALTJRange) this.action_;
					DialogResult result = frmALTJWizard.ShowDialog();
					if (result == DialogResult.OK)
					{
						// write app db to action's db
						altjAction.setLocalDataSend();
						this.dispData();
					}
					else if (result == DialogResult.Cancel)
					{
						// re-read action's data into app's db
						altjAction.setLocalDataCalcel();
						this.dispData();
					}
					frmALTJWizard.Dispose();
					//<-Altjは、独自のWizardを起動する
				}
                else if (Util.getModel() == (int)Util.DEVICE_KIND.STEAMcube)
                {
                    showSteamCubeWizard();
                }
				else
				{
					frmWizard frmWizard = new frmWizard(ss);
					if(frmWizard.ShowDialog() == DialogResult.OK)
					{
						// After an accepted wizard, collectdata reloads the action's data before
						// the redraw.
						action_.collectdata();
						this.dispData();
                    }
                    frmWizard.Dispose();
                }
			}
			else
			{
				this.dispData();
			}

			InOperationFlg_ = false;
		}



        /// <summary>
        /// The dialog is given no action. The action_ reference taken before it opens is written
        /// back into the session under Constant.SESSION_ACTION after it closes, whatever the
        /// result; only OK triggers collectdata and dispData.
        /// </summary>
        private void showSteamCubeWizard()
        {
            FormBase action = this.action_;

            frmSTREAMcubeWizard frmWizard = new frmSTREAMcubeWizard();

            if (frmWizard.ShowDialog() == DialogResult.OK)
            {
                action_.collectdata();
                this.dispData();
            }
            frmWizard.Dispose();

            session_.setAttribute(Constant.SESSION_ACTION, action);
        }

        private void btnRight6_Click(object sender, System.EventArgs e)
        {
            string strTitle  = this.action_.Title;
            // This handler and btnRight7 compare the title against APPLICATION_SELRINIA_RESMNG,
            // while the middle-field handlers use APPLICATION_DEVICE_RESMNG.
            ResourceManager resMng = 
                (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

            //-------------------------------
            // お知らせウィンドウ中は操作できない
            //-------------------------------
            if(InTransitionFlg_)
            {
                return;
            }

            //-------------------------------
            // 二重起動防止
            //-------------------------------
            if(InOperationFlg_)
            {
                return;
            }

            // On the screen titled by resource "00155" the handler runs without setting
            // InOperationFlg_, so other handlers are not blocked meanwhile; the flag is still
            // cleared at the end.
            if (!strTitle.Equals(resMng.GetString("00155")))
            {
                InOperationFlg_ = true;
			}
			SeparateSetting ss = (SeparateSetting)this.action_;

			int result = ss.rightButton_Click(Constant.ITEM_INDEX_5);
			// Result 2 opens a wizard (frmSCTWizard on SCT, frmWizard otherwise) and OK reloads
			// with collectdata; result 3 restarts the timer with ss.TimerInterval.
			if(2 == result)
			{
				if (Util.getModel() == (int)Util.DEVICE_KIND.SCT)
				{
					frmSCTWizard frmWizard = new frmSCTWizard(ss);
					if(frmWizard.ShowDialog() == DialogResult.OK)
					{
						action_.collectdata();
					}
					frmWizard.Dispose();
				}
				else
				{
					frmWizard frmWizard = new frmWizard(ss);
					if(frmWizard.ShowDialog() == DialogResult.OK)
					{
						action_.collectdata();
					}
					frmWizard.Dispose();
				}
			}
			else if(3 == result)
			{
				// Timer処理を再度開始する
				setTimerCondition(ss.TimerInterval);
			}

            // dispData is skipped once CommonCommand.AppExitFlg is set.
            if (!CommonCommand.AppExitFlg)
            {
                this.dispData();
            }
			InOperationFlg_ = false;
		}

        private void btnRight7_Click(object sender, System.EventArgs e)
        {
            string strTitle  = this.action_.Title;
            ResourceManager resMng = 
                (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

            //-------------------------------
            // お知らせウィンドウ中は操作できない
            //-------------------------------
            if(InTransitionFlg_)
            {
                return;
            }

            //-------------------------------
            // 二重起動防止
            //-------------------------------
            if(InOperationFlg_)
            {
                return;
            }

            if (!strTitle.Equals(resMng.GetString("00155")))
            {
                InOperationFlg_ = true;
			}

			SeparateSetting ss = (SeparateSetting)this.action_;

			int result = ss.rightButton_Click(Constant.ITEM_INDEX_6);

			// The wizard opens only for result 2 on GTX, and any dialog result other than Cancel
			// reloads with collectdata; result 3 is handled separately below with the same timer
			// restart as btnRight6.
			if( (2 == result) && ((int)Util.DEVICE_KIND.GTX == Util.getModel()))
			{
				// GFXは、独自のWizardを起動する->
				frmWizard frmWizard = new frmWizard(ss);

				if(DialogResult.Cancel != frmWizard.ShowDialog())
				{
					// Cancel以外はすべて, で再読み込みが必要。
					action_.collectdata();
				}
				frmWizard.Dispose();
				//<-GFXは、独自のWizardを起動する
			}

			if(3 == result)
			{
				// Timer処理を再度開始する
				setTimerCondition(ss.TimerInterval);
			}
            if (!CommonCommand.AppExitFlg)
            {
                this.dispData();
            }
			InOperationFlg_ = false;
		}

		private void cmbRight1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//-------------------------------
			// お知らせウィンドウ中は操作できない
			//-------------------------------
			if(InTransitionFlg_)
			{
				return;
			}

			//-------------------------------
			// 二重起動防止
			//-------------------------------
			if(InOperationFlg_)
			{
				return;
			}

			// While redraw_ is set, index changes are ignored, so they do not reach the action.
			if(redraw_)
			{
				return;
			}

			InOperationFlg_ = true;

			SeparateSetting ss = (SeparateSetting)this.action_;

			// As with btnRight5, getData runs first so the action sees the values currently on the
			// form.
			this.getData();//Transfers the value of the Label of APP to db

			ss.rightCombobox_Change(Constant.ITEM_INDEX_0);

			this.dispData();

			InOperationFlg_ = false;
		}

		/// <summary>
		/// Same as cmbRight1, passing Constant.ITEM_INDEX_1 to rightCombobox_Change.
		/// </summary>
		private void cmbRight2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//-------------------------------
			// お知らせウィンドウ中は操作できない
			//-------------------------------
			if(InTransitionFlg_)
			{
				return;
			}

			//-------------------------------
			// 二重起動防止
			//-------------------------------
			if(InOperationFlg_)
			{
				return;
			}

			if(redraw_)
			{
				return;
			}

			InOperationFlg_ = true;

			SeparateSetting ss = (SeparateSetting)this.action_;

			this.getData();  //Transfers the value of the Label of APP to db

			ss.rightCombobox_Change(Constant.ITEM_INDEX_1);

			this.dispData();

			InOperationFlg_ = false;
		}
	}
}
