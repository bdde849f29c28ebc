/*
 * Runs the shared numeric input pad for a text box of frmSCTIndividual and pushes the accepted
 * value into whichever adjustment or setting screen the current action_ object is. showInputPad
 * fills the pad with a title, heading, user, mode, optional numeric limits and the box's current
 * value, and shows it modally. On OK it copies the text into the box, then branches first on the
 * heading and then on the title, each compared with device resource strings, casting action_ to
 * the matching screen class and updating its Work fields, flags and display boxes. Several
 * branches derive a new upper value from the entered lower value and the span implied by the
 * previous Work1 and Work2, through getPP_URV or getPT_URV, so Work1 and Work2 carry state from
 * one call to the next. getMode separately shows the device status text in lblMode.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SELRINIA;
using Selrinia.SCT.form;

namespace Selrinia.SCT{
    public partial class frmSCTIndividual:Form
    {
        #region Method
        /// <summary>
        /// 入力パッド表示
        /// </summary>
        /// <param name="currentTxt">入力対象テキストボックス</param>
        /// <param name="col">コントロールクラス</param>
        /// <returns>Dialogからの返却値 戻る or 呼出画面に戻る</returns>
        private DialogResult showInputPad(TextBox currentTxt, form.SCTForm.ColControl col)
        {
            // Working variable shared by the linear-range branch and the dummy-output branches; it
            // is never returned.
            double dValue = 0.0;
            // The stack's database is cast to SCTDatabase once here, and every unit lookup,
            // LRV/span conversion and display formatting below goes through it, so the cast must
            // hold for the db the current action_ carries.
            SCTDatabase daSCT = (SCTDatabase)action_.ComStack.db;

            DialogResult rtn;
            // The pad is disposed when the using block ends, so every value read from it,
            // including inputValue, Title and Midashi, is read inside the block.
            using (Selrinia.Comm.SELRINIA.frmInputPad frmInputPad = new Selrinia.Comm.SELRINIA.frmInputPad())
            {
                frmInputPad.Title = col.InputPadTitle;
                // Midashi is copied from lblText, and the same Midashi later picks the screen
                // branch, so the label text in effect selects which branch handles the input.
                frmInputPad.Midashi = lblText.Text;
                frmInputPad.User = lblUser.Text;
                frmInputPad.inputMode = col.InputPadMode;

                // A lower limit is passed only when the text is non-null, non-blank after trimming
                // and passes Check.checkIsNumeric; otherwise Kagenti keeps whatever value the pad
                // already holds. The trimmed text is used for both the check and the conversion.
                String min = col.InputPadMin;
                if (min != null && min.Trim().Length != 0 && Check.checkIsNumeric(min.Trim()))
                {
                    frmInputPad.Kagenti = System.Convert.ToDouble(min.Trim());
                }
                // The upper limit follows the same rule: null, blank or non-numeric text leaves
                // Zyougenti untouched.
                String max = col.InputPadMax;
                if (max != null && max.Trim().Length != 0 && Check.checkIsNumeric(max.Trim()))
                {
                    frmInputPad.Zyougenti = System.Convert.ToDouble(max.Trim());
                }
                // The box's trimmed text becomes the pad's current value; empty or non-numeric
                // text is replaced by the fixed value -9.999999999E9.
                String preInputVal = currentTxt.Text.Trim();
                if (preInputVal.Length == 0 || !Check.checkIsNumeric(preInputVal))
                {
                    frmInputPad.Genzaiti = -9.999999999E9;
                }
                else
                {
                    frmInputPad.Genzaiti = Double.Parse(preInputVal);
                }
				// If the heading equals any of the three rm_ strings 00219, 00220 or 00221,
				// Adjustment receives the 00220 string in each case; for any other heading
				// Adjustment is not assigned.
				if (rm_.GetString("00219").Equals(lblText.Text) || rm_.GetString("00220").Equals(lblText.Text) || rm_.GetString("00221").Equals(lblText.Text))
                {
                    frmInputPad.Adjustment = rm_.GetString("00220");
                }

                // Only DialogResult.OK applies the input; any other result leaves every field
                // untouched and is reported to the caller as Cancel.
                if (frmInputPad.ShowDialog() == DialogResult.OK)
                {
                    // The device resource manager is fetched only after OK, and every heading and
                    // title compared below comes from it, while the earlier heading check used
                    // rm_.
                    ResourceManager rmDevice = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

                    // The unpadded pad text goes to the calling box first; some branches below
                    // then pad the value with a leading space and write it into a named box, which
                    // can overwrite this same box.
                    currentTxt.Text = frmInputPad.inputValue;
                    // Each branch casts action_ to the screen class it expects, so reaching a
                    // branch while action_ is another form throws InvalidCastException. Each
                    // branch also calls Double.Parse on inputValue, which throws on text it cannot
                    // parse.
                    if (rmDevice.GetString("20003").Equals(frmInputPad.Midashi))
                    {
                        //PP調整
                        FLP outFLP = new FLP();
                        SCTPPAdjustmentForm frm = (SCTPPAdjustmentForm)action_;
                        double dPPMid = 0.0;
                        // Lower-pressure entry: LRV and span are computed from the previous Work1
                        // and Work2 before those fields are overwritten, then getPP_URV adds that
                        // span to the entered lower value to give the upper value shown and stored
                        // in Work2.
                        if (rmDevice.GetString("20024").Equals(frmInputPad.Title))
                        {
                            int index = daSCT.getUnitIndex_PP(cmbPPAdjustment.Text);
                            double LRVPP = daSCT.getValue_LRVPP(index, frm.Work1);
                            double SPANPP = daSCT.getValue_SPANPP(index, frm.Work2, LRVPP);
                            dPPMid = this.getPP_URV(Double.Parse(frmInputPad.inputValue), SPANPP, cmbPPAdjustment.Text);

                            textBoxPPAdjustment2.Text = outFLP.Convert2SFNString(dPPMid);
                            frm.Work1 = Double.Parse(frmInputPad.inputValue);
                            frm.Work2 = dPPMid;
                            frm.InputMidTxt1Flg = true;
                        }
                        else if (rmDevice.GetString("20025").Equals(frmInputPad.Title))
                        {
                            // Upper-pressure entry only stores the value in Work2 and sets the
                            // second flag; no derived display is updated.
                            frm.Work2 = Double.Parse(frmInputPad.inputValue);

                            frm.InputMidTxt2Flg = true;
                        }
                    }
                    else if (rmDevice.GetString("20004").Equals(frmInputPad.Midashi))
                    {
                        //PT調整
                        SCTPTAdjustmentForm frm = (SCTPTAdjustmentForm)action_;
                        double dPTMid = 0.0;
                        // Lower-temperature entry pads non-negative values with a leading space.
                        // The padded string stays in inputValue, and Double.Parse with its default
                        // styles accepts leading white space, so the later parses read the same
                        // number.
                        if (rmDevice.GetString("20029").Equals(frmInputPad.Title))
                        {
                            if (Double.Parse(frmInputPad.inputValue) >= 0)
                            {
                                frmInputPad.inputValue = " " + frmInputPad.inputValue;
                            }
                            textBoxPTAdjustment1.Text = frmInputPad.inputValue;

                            // LRV and span are read from the old Work1 and Work2, so this must run
                            // before Work1 and Work2 are reassigned below.
                            double LRVPT = 0.0;
                            int index = daSCT.getUnitIndex_PT(cmbPTAdjustment.Text);
                            LRVPT = daSCT.getValue_LRVPT(index, frm.Work1);
                            double SPANPT = daSCT.getValue_SPANPT(index, frm.Work2, LRVPT);
                            dPTMid = this.getPT_URV(Double.Parse(frmInputPad.inputValue), SPANPT, cmbPTAdjustment.Text);

                            textBoxPTAdjustment2.Text = daSCT.getDisplayPT(dPTMid);

                            frm.Work1 = Double.Parse(frmInputPad.inputValue);
                            frm.Work2 = dPTMid;
                            // LrvData_ and UrvData_ receive the same two values as Work1 and Work2
                            // on this screen.
                            frm.LrvData_ = Double.Parse(frmInputPad.inputValue);
                            frm.UrvData_ = dPTMid;
                            // LrvFlag_ is raised when the derived upper value is below the pad's
                            // Kagenti or above its Zyougenti; in this method it is set true only
                            // here and set false only in the upper-temperature branch.
                            if (frmInputPad.Kagenti > dPTMid || frmInputPad.Zyougenti < dPTMid)
                            {
                                frm.LrvFlag_ = true;
                            }

                        }
                        // A separate if rather than else-if, so it is tested after the
                        // lower-temperature branch too; it runs only when the title equals the
                        // 20030 string. It stores the padded upper value directly and clears
                        // LrvFlag_.
                        if (rmDevice.GetString("20030").Equals(frmInputPad.Title))
                        {
                            if (Double.Parse(frmInputPad.inputValue) >= 0)
                            {
                                frmInputPad.inputValue = " " + frmInputPad.inputValue;
                            }
                            textBoxPTAdjustment2.Text = frmInputPad.inputValue;
                            frm.Work2 = Double.Parse(frmInputPad.inputValue);
                            frm.UrvData_ = Double.Parse(frmInputPad.inputValue);
                            frm.LrvFlag_ = false;
                        }
                    }
                    else if (rmDevice.GetString("10032").Equals(frmInputPad.Midashi))
                    {
                        //スパンダイヤル・スパンダイヤルの画面入力処理
                        FLP outFLP = new FLP();
                        SCTRangeForm frm = (SCTRangeForm)action_;
                        double dSet1 = 0;
                       
                        // dSet1 is the DP coefficient for the selected range index; every
                        // conversion in this branch divides or multiplies by url × dSet1.
                        dSet1 = daSCT.getCoefficient_DP(cmbRightRange.SelectedIndex);
 
                        if (rmDevice.GetString("20020").Equals(frmInputPad.Title))
                        {
                            //開平計算の場合は・・・
                            double dLRV = 0;
                            // Square-root case: dLRV is the old Work2 − Work1 difference in url ×
                            // dSet1 units; only a positive-infinite quotient is replaced by 0.
                            if (!double.IsPositiveInfinity((frm.Work2 - frm.Work1) / (daSCT.url.FLP2Double() * dSet1)))
                            {
                                dLRV = (frm.Work2 - frm.Work1) / (daSCT.url.FLP2Double() * dSet1);
                            }
                            
                            double dURV = 0;
                            // The entered value is converted the same way, left at 0 on positive
                            // infinity or NaN, and round-tripped through FLP with Double2FLP and
                            // FLP2Double so it takes the precision an FLP holds.
                            if (!double.IsPositiveInfinity(double.Parse(frmInputPad.inputValue) / (daSCT.url.FLP2Double() * dSet1))
                                && !double.IsNaN(double.Parse(frmInputPad.inputValue) / (daSCT.url.FLP2Double() * dSet1)))
                            {
                                dURV = double.Parse(frmInputPad.inputValue) / (daSCT.url.FLP2Double() * dSet1);
                                FLP outFLP2 = new FLP();
                                outFLP2.Double2FLP(dURV);
                                dURV = outFLP2.FLP2Double();
                            }
                            // The new upper value is (dURV + dLRV) × url × dSet1, which apart from
                            // FLP rounding is the entered value plus the old difference. For
                            // example, Work1 = 0, Work2 = 100, url = 1 and dSet1 = 1 with 20
                            // entered give dLRV = 100, dURV = 20 and a new Work2 of 120.
                            txtMidRange2.Text = outFLP.Convert2SFNString((dURV + dLRV) * daSCT.url.FLP2Double() * dSet1);
                            frm.Work1 = Double.Parse(frmInputPad.inputValue);
                            frm.Work2 = (dURV + dLRV) * daSCT.url.FLP2Double() * dSet1;

                            frm.InputMidTxt1Flg = true;
                        }
                        else if (rmDevice.GetString("20021").Equals(frmInputPad.Title))
                        {
                            //リニア演算の場合は・・・

                            double dLRV1 = daSCT.getValue_LRV(cmbRightRange.SelectedIndex, frm.Work1);
                            double dURV2 = 0;
                            // Linear case: the entered value is converted into url × dSet1 units
                            // and kept only when it is neither positive infinity nor NaN;
                            // Double.Equals treats NaN as equal to NaN, so the NaN test matches.
                            dValue = double.Parse(frmInputPad.inputValue) / (daSCT.url.FLP2Double() * dSet1);
                            if (!dValue.Equals(Double.PositiveInfinity) && !dValue.Equals(Double.NaN))
                            {
                                dURV2 = dValue;
                            }
                            // lblMidRange1 shows the entered value's converted form minus the LRV
                            // derived from Work1, scaled back by url × dSet1; Work1 is not changed
                            // in this case.
                            lblMidRange1.Text = outFLP.Convert2SFNString((dURV2 - dLRV1) * daSCT.url.FLP2Double() * dSet1);

                            frm.Work2 = Double.Parse(frmInputPad.inputValue) ;

                            frm.InputMidTxt2Flg = true;
                        }

                    }
                    else if (rmDevice.GetString("20014").Equals(frmInputPad.Midashi))
                    {
                        // スパンダイヤル・スプレッドスパンの画面入力処理
                        FLP outFLP = new FLP();
                        SCTRangeForm frm = (SCTRangeForm)action_;
                        double sam = 0.0;
                        // Spread-span lower entry works like the PP adjustment case, but takes the
                        // unit from lblRightRange1 and writes the derived upper value to
                        // txtMidRange2.
                        if (rmDevice.GetString("20024").Equals(frmInputPad.Title))
                        {
                            //圧力[PP]の単位取得
                            int index = daSCT.getUnitIndex_PP(lblRightRange1.Text);
                            double LRVPP = daSCT.getValue_LRVPP(index, frm.Work1);
                            double SPANPP = daSCT.getValue_SPANPP(index, frm.Work2, LRVPP);

                            sam = this.getPP_URV(Double.Parse(frmInputPad.inputValue), SPANPP, lblRightRange1.Text);
                            txtMidRange2.Text = outFLP.Convert2SFNString(sam);
                            frm.Work1 = Double.Parse(frmInputPad.inputValue);
                            frm.Work2 = sam;
                        }
                        else if (rmDevice.GetString("20025").Equals(frmInputPad.Title))
                        {
                            // Spread-span upper entry computes the span from Work1 and the newly
                            // entered value rather than the stored Work2, then shows that span
                            // scaled by pp_url and the unit's PP coefficient in lblMidRange1.
                            double LRVPP = 0;
                            string unitOld = "";
                            unitOld = lblRightRange1.Text;
                            int index = daSCT.getUnitIndex_PP(unitOld);
                            LRVPP = daSCT.getValue_LRVPP(index, frm.Work1);
                            double SPANPP = daSCT.getValue_SPANPP(index, Double.Parse(frmInputPad.inputValue), LRVPP);

                            sam = SPANPP * daSCT.pp_url.FLP2Double() * daSCT.getCoefficient_PP(index);
                            lblMidRange1.Text = outFLP.Convert2SFNString(sam);
                            frm.Work2 = Double.Parse(frmInputPad.inputValue) ;
                        }
                    }
                    else if (rmDevice.GetString("20015").Equals(frmInputPad.Midashi))
                    {
                        // スパンダイヤル・PTスパンの画面入力処理
                        FLP outFLP = new FLP();
                        SCTRangeForm frm = (SCTRangeForm)action_;
                        double dPTMid = 0.0;
                        // PT-span lower entry pads non-negative input, then derives the upper
                        // value from the entered lower value and the span of the previous
                        // Work1/Work2 pair, formatted through getDisplayPT.
                        if (rmDevice.GetString("20029").Equals(frmInputPad.Title))
                        {
                            
                            if (Double.Parse(frmInputPad.inputValue) >= 0)
                            {
                                frmInputPad.inputValue = " " + frmInputPad.inputValue;
                            }
                            txtMidRange1.Text = frmInputPad.inputValue;

                            double LRVPT = 0.0;
                            int index = daSCT.getUnitIndex_PT(lblRightRange1.Text);
                            LRVPT = daSCT.getValue_LRVPT(index, frm.Work1);
                            double SPANPT = daSCT.getValue_SPANPT(index, frm.Work2, LRVPT);

                            dPTMid = this.getPT_URV(Double.Parse(frmInputPad.inputValue), SPANPT, lblRightRange1.Text);
                            txtMidRange2.Text = daSCT.getDisplayPT(dPTMid);
                            frm.Work1 = Double.Parse(frmInputPad.inputValue);
                            frm.Work2 = dPTMid;
                        }
                        else if (rmDevice.GetString("20030").Equals(frmInputPad.Title))
                        {
                            if (Double.Parse(frmInputPad.inputValue) >= 0)
                            {
                                frmInputPad.inputValue = " " + frmInputPad.inputValue;
                            }
                            txtMidRange2.Text = frmInputPad.inputValue;

                            // PT-span upper entry takes the span from Work1 and the new value, and
                            // shows span × pt_url × unit coefficient in lblMidRange1 while Work2
                            // keeps the entered value.
                            double LRVPT = 0.0;
                            int index = daSCT.getUnitIndex_PT(lblRightRange1.Text);
                            LRVPT = daSCT.getValue_LRVPT(index, frm.Work1);
                            double SPANPT = daSCT.getValue_SPANPT(index, Double.Parse(frmInputPad.inputValue), LRVPT);

                            dPTMid = SPANPT * daSCT.pt_url.FLP2Double() * daSCT.getCoefficient_PT(index) ;
                            lblMidRange1.Text = daSCT.getDisplayPT(dPTMid);
                            frm.Work2 = Double.Parse(frmInputPad.inputValue);
                        }
                    }
                    else if (rmDevice.GetString("20012").Equals(frmInputPad.Midashi))
                    {
                        //ダミー接点出力 MODE
                        SCTDummyInputForm frm = (SCTDummyInputForm)action_;
                        String oldVal = "";
                        // Each dummy-output entry runs in the same order: save the box's text,
                        // write the new text, convert it with the unit-specific getValueInput
                        // method, then let the form's setInputMode call decide. Because the box is
                        // written before the check, a rejected value is put back from oldVal.
                        if (rmDevice.GetString("20132").Equals(frmInputPad.Title))
                        {
                            //ダミー接点出力 MODE　流量の画面入力処理
                            oldVal = frm.screenControl.TextBoxList[0].Value;
                            frm.screenControl.TextBoxList[0].Value = frmInputPad.inputValue;
                            dValue = daSCT.getValueInputDP(Double.Parse(frmInputPad.inputValue), daSCT.Unit_DP);   //入力値の有効性確認
                            if (frm.setInputMode_DP(dValue))
                            {
                                // Accepted values are stored as float, so the double is narrowed.
                                frm.InputValDP = (float)dValue;
                            }
                            else
                            {

                                frm.screenControl.TextBoxList[0].Value = oldVal;
                            }
                        }
                        else if (rmDevice.GetString("20133").Equals(frmInputPad.Title))
                        {
                            //ダミー接点出力 MODE　圧力の画面入力処理
                            oldVal = frm.screenControl.TextBoxList[1].Value;
                            frm.screenControl.TextBoxList[1].Value = frmInputPad.inputValue;
                            dValue = daSCT.getValueInputPP(Double.Parse(frmInputPad.inputValue), daSCT.Unit_PP);   //入力値の有効性確認
                            if (frm.setInputMode_PP(dValue))
                            {
                                frm.InputValPP = (float)dValue;
                            }
                            else
                            {

                                frm.screenControl.TextBoxList[1].Value = oldVal;
                            }
                        }
                        else if (rmDevice.GetString("20134").Equals(frmInputPad.Title))
                        {
                            //ダミー接点出力 MODE　温度の画面入力処理
                            oldVal = frm.screenControl.TextBoxList[2].Value;
                            // The temperature is padded before being written; oldVal holds the box
                            // text from before this entry.
                            if (Double.Parse(frmInputPad.inputValue) >= 0)
                            {
                                frmInputPad.inputValue = " " + frmInputPad.inputValue;
                            }
                            frm.screenControl.TextBoxList[2].Value = frmInputPad.inputValue;
                            dValue = daSCT.getValueInputPT(Double.Parse(frmInputPad.inputValue), daSCT.Unit_PT);   //入力値の有効性確認
                            if (frm.setInputMode_PT(dValue))
                            {
                                frm.InputValPT =  (float)dValue;
                            }
                            else
                            {

                                frm.screenControl.TextBoxList[2].Value = oldVal;
                            }
                        }
                    }
                    else if (rmDevice.GetString("20109").Equals(frmInputPad.Midashi))
                    {
                        //日周期補正
                        SCTCompensationForm frm = (SCTCompensationForm)action_;
                        // Daily-cycle reference temperature is padded for display, and the same
                        // parsed value goes to both Work1 and PtValue.
                        if (rmDevice.GetString("20112").Equals(frmInputPad.Title))
                        {
                            //日周期補正　基準温度の画面入力処理

                            if (Double.Parse(frmInputPad.inputValue) >= 0)
                            {
                                frmInputPad.inputValue = " " + frmInputPad.inputValue;
                            }
                            frm.screenControl.TextBoxList[0].Value = frmInputPad.inputValue;
                            frm.Work1 = Double.Parse(frmInputPad.inputValue) ;
                            frm.PtValue = Double.Parse(frmInputPad.inputValue);
                        }
                        else if (rmDevice.GetString("20113").Equals(frmInputPad.Title))	
                        {
                            //日周期補正　機器左下値の画面入力処理
                            frm.screenControl.TextBoxList[1].Value = frmInputPad.inputValue;
                            // The device lower value is stored unpadded in Work2; the next branch
                            // stores the upper value in Work3 the same way.
                            frm.Work2 = Double.Parse(frmInputPad.inputValue);
                        }
                        else if (rmDevice.GetString("20114").Equals(frmInputPad.Title))	
                        {
                            //日周期補正　機器右上値の画面入力処理
                            frm.screenControl.TextBoxList[2].Value = frmInputPad.inputValue;
                            frm.Work3 = Double.Parse(frmInputPad.inputValue);
                        }

                    }
                    else if (rmDevice.GetString("20017").Equals(frmInputPad.Midashi))
                    {
                        //DE 出力 MODE　画面入力処理
                        SCTDEOutputModeForm frm = (SCTDEOutputModeForm)action_;
                        // edit is a separate string, so padding it leaves frmInputPad.inputValue
                        // unchanged; the calling box already received the unpadded text.
                        String edit = frmInputPad.inputValue;
                        // For each DE field, setOutputMode runs first with the slot index (0, 1 or
                        // 2) and the box in that TextBoxList slot is written only when it returns
                        // true, so a rejected value leaves the box as it was.
                        if (rmDevice.GetString("20042").Equals(frmInputPad.Title))
                        {
                            //DE 出力 MODE　最終温度の画面入力処理

                            if (frm.setOutputMode(0, Double.Parse(edit)))
                            {
                                if (Double.Parse(edit) >= 0.0)
                                {
                                    edit = " " + edit ;
                                }
                                frm.screenControl.TextBoxList[0].Value = edit;
                            }
                        }
                        else if (rmDevice.GetString("20043").Equals(frmInputPad.Title))	
                        {
                            //DE 出力 MODE　PT/DX健全時状態の画面入力処理
                            if (frm.setOutputMode(1, Double.Parse(edit)))
                            {
                                if (Double.Parse(edit) >= 0.0)
                                {
                                    edit = " " + edit;
                                }
                                frm.screenControl.TextBoxList[1].Value = edit;
                            }
                        }
                        else if (rmDevice.GetString("20044").Equals(frmInputPad.Title))	
                        {
                            //DE 出力 MODE　DE 出力始微温度点の画面入力処理
                            if (frm.setOutputMode(2, Double.Parse(edit)))
                            {
                                if (Double.Parse(edit) >= 0.0)
                                {
                                    edit = " " + edit ;
                                }
                                frm.screenControl.TextBoxList[2].Value = edit;
                            }
                        }
                    }
                    // OK is returned whenever the pad returned OK, even if no branch matched the
                    // heading or a screen rejected the value.
                    rtn = DialogResult.OK;
                }
                else
                {
                    rtn = DialogResult.Cancel;
                }
            }
            return rtn;
        }

        /// <summary>
        /// ボタンリターンコード
        /// </summary>
        private enum ButtonRtnCode
        {
            /// <summary>
            /// 表示
            /// </summary>
            disp = 0,
            /// <summary>
            /// 初期値
            /// </summary>
            ini = 1,
            /// <summary>
            /// 戻る
            /// </summary>
            back = 2,
            /// <summary>
            /// 初期値戻る
            /// </summary>
            backIni = 3,
            /// <summary>
            /// ホームへ戻る
            /// </summary>
            backHome = 4,
        }

        /// <summary>
        /// モード取得
        /// </summary>
        private void getMode()
        {
            // Reads the status text from the database's status2 through getStatusMode and shows it
            // in lblMode. The font changes only when the OS language equals the Japanese constant
            // and the status equals the 20075 string; nothing here sets the font back, so the
            // label keeps it for later statuses.
            ResourceManager rmDevice = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            string status = SCTDatabase.getStatusMode(action_.ComStack.db.status2);
            if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()) &&
                rmDevice.GetString("20075").Equals(status))
            {
                this.lblMode.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular);
            }
            this.lblMode.Text = status;
            this.lblMode.Visible = true;
        }

        /// <summary>
        /// PP調整画面：上限圧力直接入力後のURV取得処理
        /// </summary>
        /// <param name="inputLrv">入力圧力値</param>
        /// <param name="span">スパン</param>
        /// <param name="unitName">単位</param>
        /// <returns>URV</returns>
        private double getPP_URV(double inputLrv, double span, String unitName)
        {
            // Returns the lower value plus the span scaled by pp_url and the unit's PP
            // coefficient. For example, inputLrv = 10, span = 0.5, pp_url = 100 and a coefficient
            // of 1 give 10 + 0.5 × 100 × 1 = 60.
            SCTDatabase db = (SCTDatabase)action_.ComStack.db;
            
            double dValues = 0.0;
            //単位数値取得
            int unitIndex_PP = db.getUnitIndex_PP(unitName);
            //換算計算
            dValues = inputLrv + span * db.pp_url.FLP2Double() * db.getCoefficient_PP(unitIndex_PP);

            return dValues;
        }

        /// <summary>
        /// PT調整画面：上限温度直接入力後のURV取得処理
        /// </summary>
        /// <param name="inputLrv">入力温度値</param>
        /// <param name="span">スパン</param>
        /// <param name="unitName">単位</param>
        /// <returns>URV</returns>
        private double getPT_URV(double inputLrv, double span, String unitName)
        {
            // Unlike the PP version, the entered lower value is first converted with
            // getValue_LRVPT; the span is then added, the sum scaled by pt_url, 273.15 subtracted,
            // the unit coefficient applied and the unit's revision added. For example, an LRV of
            // 0.2, span 0.1, pt_url 1000, coefficient 1 and revision 0 give (0.3 × 1000 − 273.15)
            // × 1 + 0 = 26.85.
            SCTDatabase db = (SCTDatabase)action_.ComStack.db;
            
            double dValues = 0.0;
            //単位数値取得
            int unitIndex_PT = db.getUnitIndex_PT(unitName);
            //下限計算
            dValues = db.getValue_LRVPT(unitIndex_PT, inputLrv);
            //下限＋スパン算出
            return ((dValues + span) * db.pt_url.FLP2Double() - 273.15) * db.getCoefficient_PT(unitIndex_PT) + db.getRevision_PT(unitIndex_PT);
        }
        #endregion
    }
}
