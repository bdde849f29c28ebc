/*
 * Runs a wizard whose pages pick an EU mode, a square-root flag, a unit, an EU low/high range and
 * an exponent, then writes them to the device as one 10-byte configuration block. The constructor
 * builds the first choice page. Each btnNext_Click(index) first stores the current page's input
 * through setFormInfo, which also reloads db from comStack_.db, and only then builds the next page
 * in getWizard2/3/4, so that order must be kept. Pages share state through the inherited
 * MidLabelCaption1-4 fields and the shared GTXDatabase; MidLabelCaption2 carries the chosen mode
 * as resource string 10013, 10461 or 10211. designDisplay copies the captions into the five-entry
 * list page. After a Yes confirmation, btnSend_Click calls sendEu, which sends the block from
 * getSendData plus, depending on the mode, a pressure-unit or unit-string write under a three-step
 * progress bar.
 */
using System;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
    public class GTXIndicatorWizard : WizardController
    {
        #region フィールド
        /// <summary>
        /// Resource table for every caption. Page selections are compared against its strings, so
        /// the branching in this class depends on these exact texts.
        /// </summary>
        ResourceManager rm;
        LogOut log;

        /// <summary>
        /// Shared device data. It is reassigned from comStack_.db in btnSend_Click, designDisplay,
        /// setFormInfo and sendEu, and getWizard2 reads db.conf_damp only after setFormInfo has set
        /// it.
        /// </summary>
        GTXDatabase db;
        /// <summary>
        /// Set in sendEu by casting comStack_, so comStack_ must be a GTXCommunication when
        /// sending.
        /// </summary>
        GTXCommunication com;

        SessionContext session;
        #endregion
        #region コンストラクタ
        public GTXIndicatorWizard()
        {
            // app_ must already hold the device ResourceManager under APPLICATION_DEVICE_RESMNG,
            // because the constructor uses it at once for Title and for the first page.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            log = LogOut.GetInstance();

            session = app_.getSession();

            Title = rm.GetString("10057");

            //Wリファイン用　設定
            getWizard1();
        }
        #endregion

        #region 送信
        ///========================================
        /// <summary>
        /// 送信ボタン押下制御
        /// </summary>
        /// <param name="index">番号</param>
        /// <returns>0:正常終了、1:異常終了</returns>
        ///========================================
        public override int btnSend_Click(int index)
        {

            db = (GTXDatabase)comStack_.db;

            // Only a Yes answer sends, and the second button is the default. The method returns 0
            // only when sendEu succeeds, and 1 when the user declines or any write fails.
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The answer is logged under Title before anything is written: 10079 on this
                // branch, 10080 on the No branch.
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                //データ送信
                if (sendEu() == true)
                {
                    return 0;
                }
                return 1;
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }



            return 1;
        }

        #endregion

        #region 継承クラス

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Reads nothing from the device; the wizard works from values already held in GTXDatabase.
        /// </summary>
        public override bool collectdata()
        {
            return false;
        }

        public override bool designDisplay()
        {
            db = (GTXDatabase)comStack_.db;

            // Only the five-entry WizardComboFormList page is filled here; single-choice
            // WizardCombo pages are left as built.
            object obj = WizardObject;
            WizardComboForm unit = null;

            // Exact type comparison, so a subclass of WizardComboFormList would not be filled.
            if (obj.GetType().Equals(typeof(WizardComboFormList)))
            {
                WizardComboFormList list = (WizardComboFormList)obj;
                ArrayList formList = list.formList;

                // Positions follow the order in which getWizard2/3/4 add the forms (unit, eu,
                // euHi, euLo, exponent). Positions 0 to 3 receive MidLabelCaption1 to 4, and
                // position 4 receives db.Exponent.
                for (int j = 0; j < formList.Count; j++)
                {
                    if (j == 0)
                    {
                        unit = (WizardComboForm)formList[j];
                        unit.lblValue = MidLabelCaption1;
                    }
                    else if (j == 1)
                    {
                        unit = (WizardComboForm)formList[j];
                        unit.lblValue = MidLabelCaption2;
                        // Position 1 gets the unit suffix in every mode except 10013; for example,
                        // DispUnit "kPa" gives lblUnit " kPa".
                        if (!MidLabelCaption2.Equals(rm.GetString("10013")))
                        {
                            unit.lblUnit = " " + db.DispUnit;
                        }
                    }
                    else if (j == 2)
                    {
                        unit = (WizardComboForm)formList[j];
                        unit.lblValue = MidLabelCaption3;
                        // Positions 2 and 3 show the unit only in mode 10211, where setFormInfo(3)
                        // puts db.Eulo and db.Euhi into captions 3 and 4; in other modes those
                        // captions hold 10212.
                        if (MidLabelCaption2.Equals(rm.GetString("10211")))
                        {
                            unit.lblUnit = " " + db.DispUnit;
                        }
                    }
                    else if (j == 3)
                    {
                        unit = (WizardComboForm)formList[j];
                        unit.lblValue = MidLabelCaption4;
                        if (MidLabelCaption2.Equals(rm.GetString("10211")))
                        {
                            unit.lblUnit = " " + db.DispUnit;
                        }
                    }
                    else if (j == 4)
                    {
                        unit = (WizardComboForm)formList[j];
                        unit.lblValue = db.Exponent;
                    }
                }
            }

            return false;
        }


        public override int btnCancel_Click(int index)
        {
            return 0;
        }
        public override int btnMenu_Click(int index)
        {
            return 0;
        }
        public override void dispManual()
        {
        }
        public override int selectChange(int index)
        {
            return 0;
        }

        ///========================================
        /// <summary>
        /// 次へ　ボタン押下制御
        /// </summary>
        /// <param name="index">番号</param>
        /// <returns>0:正常終了、1:異常終了</returns>
        ///========================================
        public override int btnNext_Click(int index)
        {
            // index is the page being left. Each branch stores that page's input, reloading db,
            // before building the next page. Any other index changes nothing, and 0 is returned in
            // every case.
            if (index == 2)
            {
                setFormInfo(index);
                getWizard2();
            }
            else if (index == 3)
            {
                setFormInfo(index);
                getWizard3();
            }
            else if (index == 4)
            {
                setFormInfo(index);
                getWizard4();

            }
            return 0;
        }

        #endregion

        #region その他メソッド

        private void getWizard1()
        {
            // First page: a choice built from 10242, 10013 and 10399. page 2 matches the branch of
            // btnNext_Click that handles this page's answer.
            WizardCombo data = new WizardCombo(rm.GetString("10242"), rm.GetString("10013"), rm.GetString("10399"), "");
            WizardObject = data;
            page = 2;
        }

        public void getWizard2()
        {
            // The next page depends on the mode and on db.conf_damp. Mode 10013 or 10211 below 128
            // gives the 10240/10241 choice page (page 4). Mode 10013 at 128 or more, and mode
            // 10461 at any value, go straight to the five-entry list without changing page. Mode
            // 10211 at 128 or more gives the single 10243 page (page 3). If MidLabelCaption2
            // matches none of these, WizardObject stays as it was.
            if (MidLabelCaption2.Equals(rm.GetString("10013")))
            {
                if (db.conf_damp < 128)
                {
                    WizardCombo data = new WizardCombo(rm.GetString("10239"), rm.GetString("10240"), rm.GetString("10241"), "");
                    WizardObject = data;
                    page = 4;
                }
                else
                {
                    WizardComboForm unit = new WizardComboForm(rm.GetString("10244"), rm.GetString("10146"), "", "");
                    WizardComboForm eu = new WizardComboForm(rm.GetString("10244"), rm.GetString("10147"), "", "");
                    WizardComboForm euHi = new WizardComboForm(rm.GetString("10244"), rm.GetString("10148"), "", "");
                    WizardComboForm euLo = new WizardComboForm(rm.GetString("10244"), rm.GetString("10149"), "", "");
                    WizardComboForm exponent = new WizardComboForm(rm.GetString("10244"), rm.GetString("10407"), "", "");

                    ArrayList formList = new ArrayList();
                    formList.Add(unit);
                    formList.Add(eu);
                    formList.Add(euHi);
                    formList.Add(euLo);
                    formList.Add(exponent);

                    WizardComboFormList list = new WizardComboFormList(formList);

                    WizardObject = list;
                }
            }
            else if (MidLabelCaption2.Equals(rm.GetString("10461")))
            {
                WizardComboForm unit = new WizardComboForm(rm.GetString("10244"), rm.GetString("10146"), "", "");
                WizardComboForm eu = new WizardComboForm(rm.GetString("10244"), rm.GetString("10147"), "", "");
                WizardComboForm euHi = new WizardComboForm(rm.GetString("10244"), rm.GetString("10148"), "", "");
                WizardComboForm euLo = new WizardComboForm(rm.GetString("10244"), rm.GetString("10149"), "", "");
                WizardComboForm exponent = new WizardComboForm(rm.GetString("10244"), rm.GetString("10407"), "", "");

                ArrayList formList = new ArrayList();
                formList.Add(unit);
                formList.Add(eu);
                formList.Add(euHi);
                formList.Add(euLo);
                formList.Add(exponent);

                WizardComboFormList list = new WizardComboFormList(formList);

                WizardObject = list;
            }
            else if (MidLabelCaption2.Equals(rm.GetString("10211")))
            {
                if (db.conf_damp < 128)
                {
                    WizardCombo data = new WizardCombo(rm.GetString("10239"), rm.GetString("10240"), rm.GetString("10241"), "");
                    WizardObject = data;
                    page = 4;
                }
                else
                {
                    WizardCombo data = new WizardCombo(rm.GetString("10243"), "", "", "");
                    WizardObject = data;
                    page = 3;
                }
            }

        }

        public void getWizard3()
        {
            // Always the five-entry list; the order of the Add calls must match the positions that
            // designDisplay fills.
            WizardComboForm unit = new WizardComboForm(rm.GetString("10244"), rm.GetString("10146"), "", "");
            WizardComboForm eu = new WizardComboForm(rm.GetString("10244"), rm.GetString("10147"), "", "");
            WizardComboForm euHi = new WizardComboForm(rm.GetString("10244"), rm.GetString("10148"), "", "");
            WizardComboForm euLo = new WizardComboForm(rm.GetString("10244"), rm.GetString("10149"), "", "");
            WizardComboForm exponent = new WizardComboForm(rm.GetString("10244"), rm.GetString("10407"), "", "");

            ArrayList formList = new ArrayList();
            formList.Add(unit);
            formList.Add(eu);
            formList.Add(euHi);
            formList.Add(euLo);
            formList.Add(exponent);

            WizardComboFormList list = new WizardComboFormList(formList);

            WizardObject = list;
        }

        public void getWizard4()
        {
            // After the page-4 choice, mode 10211 continues to the 10243 page (page 3), and every
            // other mode goes to the five-entry list.
            if (MidLabelCaption2.Equals(rm.GetString("10211")))
            {
                WizardCombo data = new WizardCombo(rm.GetString("10243"), "", "", "");
                WizardObject = data;
                page = 3;
            }
            else
            {
                WizardComboForm unit = new WizardComboForm(rm.GetString("10244"), rm.GetString("10146"), "", "");
                WizardComboForm eu = new WizardComboForm(rm.GetString("10244"), rm.GetString("10147"), "", "");
                WizardComboForm euHi = new WizardComboForm(rm.GetString("10244"), rm.GetString("10148"), "", "");
                WizardComboForm euLo = new WizardComboForm(rm.GetString("10244"), rm.GetString("10149"), "", "");
                WizardComboForm exponent = new WizardComboForm(rm.GetString("10244"), rm.GetString("10407"), "", "");

                ArrayList formList = new ArrayList();
                formList.Add(unit);
                formList.Add(eu);
                formList.Add(euHi);
                formList.Add(euLo);
                formList.Add(exponent);

                WizardComboFormList list = new WizardComboFormList(formList);

                WizardObject = list;
            }
        }

        //=========================================================================================
        /// <summary>
        /// Wリファインで設定した値を保存する。
        /// </summary>
        /// <createDate>2011.01.07</createDate>
        //=========================================================================================
        private void setFormInfo(int index)
        {
            db = (GTXDatabase)comStack_.db;

            // WizardObject still holds the page just shown. Index 2 and index 4 cast it to
            // WizardCombo and read its selection.
            object obj = WizardObject;

            if (index == 2)
            {
                WizardCombo data = (WizardCombo)obj;

                // The selection fixes the mode in MidLabelCaption2. 10243 selects mode 10211 and
                // leaves caption 1 unchanged. 10399 selects mode 10461 with caption 1 set to
                // 10212. 10013 keeps mode 10013. A selection matching none leaves every caption as
                // it was.
                if (data.SelectedValue.Equals(rm.GetString("10243")))
                {
                    MidLabelCaption2 = rm.GetString("10211");
                }
                else if (data.SelectedValue.Equals(rm.GetString("10399")))
                {
                    MidLabelCaption1 = rm.GetString("10212");
                    MidLabelCaption2 = rm.GetString("10461");
                    db.Exponent = rm.GetString("10212");
                }
                else if (data.SelectedValue.Equals(rm.GetString("10013")))
                {
                    // Square-root caption for mode 10013. Below 128 it follows db.meter_sqr (0
                    // gives 10208, anything else 10254); at 128 or more it is always 10254. For
                    // example, conf_damp 100 with meter_sqr 0 gives 10208, which getSendData later
                    // turns into pv_sqrt 0.
                    if (db.conf_damp < 128)
                    {
                        if (db.meter_sqr == 0)
                        {
                            MidLabelCaption1 = rm.GetString("10208");
                        }
                        else
                        {
                            MidLabelCaption1 = rm.GetString("10254");
                        }
                    }
                    else
                    {
                        MidLabelCaption1 = rm.GetString("10254");
                    }
                    MidLabelCaption2 = data.SelectedValue;
                    db.Exponent = rm.GetString("10212");
                }

                // Outside mode 10211 the range captions are set to 10212. Mode 10211 leaves
                // captions 3 and 4 untouched here; index 3 later fills them from db.Eulo and
                // db.Euhi.
                if (!MidLabelCaption2.Equals(rm.GetString("10211")))
                {
                    MidLabelCaption3 = rm.GetString("10212");
                    MidLabelCaption4 = rm.GetString("10212");
                }
            }
            else if (index == 3)
            {
                // Index 3 reads no WizardObject; all captions come from db. The square-root
                // caption comes from db.Display below 128 and is fixed to 10254 otherwise.
                if (db.conf_damp < 128)
                {
                    MidLabelCaption1 =  db.Display ;
                }
                else
                {
                    MidLabelCaption1 = rm.GetString("10254");
                }
                MidLabelCaption2 = rm.GetString("10211");
                MidLabelCaption3 = db.Eulo;
                MidLabelCaption4 = db.Euhi;
            }
            else if (index == 4)
            {
                WizardCombo data = (WizardCombo)obj;

                // The square-root choice goes into both MidLabelCaption1 and db.Display, so a
                // later index-3 step reads the same value back. Any selection other than 10240
                // counts as 10254.
                if (data.SelectedValue.Equals(rm.GetString("10240")))
                {
                    MidLabelCaption1 = rm.GetString("10208");
                    db.Display  = rm.GetString("10208");
                }
                else
                {
                    MidLabelCaption1 = rm.GetString("10254");
                    db.Display = rm.GetString("10254");
                }

            }
        }

        //=========================================================================================
        /// <summary>
        /// EU値設定
        /// </summary>
        /// <createDate>2010.12.13</createDate>
        //=========================================================================================
        private bool sendEu()
        {
            bool flg = false;

            com = (GTXCommunication)comStack_;
            db = (GTXDatabase)comStack_.db;

            // Three progress steps: the configuration write, the pressure-unit write and the
            // unit-string write. Where a write does not apply to the mode, setProgressValue is
            // called in its place.
            comStack_.showProgress(3);

            //-----------------------------

            byte[] sendData = getSendData();
            ulong size = 0;

            // If this write fails, no further write is attempted, the progress is closed and false
            // is returned.
            if (com.write_meter_configuration(1, sendData, out size))
            {
                bool ok = true;

                if (MidLabelCaption2.Equals(rm.GetString("10461")))
                {
                    // Mode "10461" also sends the transmitter's pressure unit code (meter_realunit).
                    byte pressUnit = db.meter_realunit;
                    ok = com.write_real_pressure_unit(1, pressUnit, out size);
                }
                else
                {
                    comStack_.setProgressValue();
                }

                if (ok)
                {
                    // Only mode 10211 with a user-defined unit sends the unit text. A failure here
                    // makes the whole send return false, even though the configuration was already
                    // written.
                    if (MidLabelCaption2.Equals(rm.GetString("10211")))
                    {

                        if (db.UserDefUnitStr)
                        {
                            // ASCII bytes of DispUnit, padded with spaces to 7 characters; for
                            // example, "kPa" becomes "kPa" plus four spaces. Longer text is not
                            // shortened, and non-ASCII characters are encoded as '?'.
                            byte[] unitStr = System.Text.Encoding.ASCII.GetBytes(db.DispUnit.PadRight(7));
                            ok = com.write_user_define_unit_string(1, unitStr, out size);
                        }
                        else
                        {
                            comStack_.setProgressValue();
                        }

                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                flg = ok;
            }

            // Runs on every path, whether the writes succeeded or not.
            comStack_.closeProgress();

            return flg;
        }


        //=========================================================================================
        /// <summary>
        /// 送信データ編集
        /// </summary>
        /// <createDate>2010.12.13</createDate>
        //=========================================================================================
        private byte[] getSendData()
        {

            //-----------------------------
            // バイト配列の初期化。
            //-----------------------------
            byte[] sendData = new byte[10];
            // Byte layout: [0] mode, [1] square-root flag, [2] unit code, [3..5] EU low, [6..8] EU
            // high, [9] exponent code. The mode is 1 for 10013, 2 for 10461 and 3 for 10211, and
            // stays 0 if MidLabelCaption2 matches none.
            byte eu_mode = 0;
            //-----------------------------
            // Eu編集モード
            //-----------------------------
            if (MidLabelCaption2.Equals(rm.GetString("10013")))
            {
                eu_mode = 1;
            }
            else if (MidLabelCaption2.Equals(rm.GetString("10461")))
            {
                eu_mode = 2;
            }
            else if (MidLabelCaption2.Equals(rm.GetString("10211")))
            {
                eu_mode = 3;
            }
            sendData[0] = eu_mode;

            // Starts from the stored db.meter_sqr, truncated to a byte. Below conf_damp 128 the
            // caption chosen in the wizard overrides it (10208 gives 0, 10254 gives 1); at 128 or
            // more the stored value is sent.
            byte pv_sqrt = (byte)db.meter_sqr;
            if (db.conf_damp < 128)
            {
                if (MidLabelCaption1.Equals(rm.GetString("10208")))
                {
                    pv_sqrt = 0;
                }
                else if (MidLabelCaption1.Equals(rm.GetString("10254")))
                {
                    pv_sqrt = 1;
                }
            }
            sendData[1] = pv_sqrt;

            //-----------------------------
            // EuHiLo
            //-----------------------------
            int list;
            byte eu = 0;
            byte[] euLowB = new byte[3];
            byte[] euHighB = new byte[3];
            // Only mode 10211 sends a new unit and range. Other modes resend meter_eu, meter_eulo,
            // meter_euhi and meter_idx exactly as held in db.
            if (MidLabelCaption2.Equals(rm.GetString("10211")))
            {
                eu = 0;
                // With a user-defined unit string the unit code stays 0. Otherwise DispUnit is
                // looked up in the flow-unit table when conf_damp is 128 or more or Display is
                // 10254, and in the engineering-unit table in all other cases.
                if (!db.UserDefUnitStr)
                {
                    if ((db.conf_damp >= 128) || (rm.GetString("10254").Equals(db.Display)))
                    {
                        eu = db.getComboCode(GTXConstant.APPLICATION_FLOW_UNIT, db.DispUnit.Trim());

                    }
                    else
                    { 
                        eu = db.getComboCode(GTXConstant.APPLICATION_ENGINEERING_UNIT, db.DispUnit.Trim());
                    }
                }

                FLP euLowFlp = new FLP();
                // double.Parse throws FormatException if db.Eulo is not a number. The three bytes
                // are the FLP exponent followed by mant[0] and mant[1]; the high value below is
                // packed the same way.
                euLowFlp.Double2FLP(double.Parse(db.Eulo.Trim()));

                euLowB[0] = euLowFlp.exp;
                for (list = 0; list < 2; list++)
                {
                    euLowB[list + 1] = euLowFlp.mant[list];
                }

                FLP euHighFlp = new FLP();
                euHighFlp.Double2FLP(double.Parse(db.Euhi.Trim()));
                
                euHighB[0] = euHighFlp.exp;
                for (list = 0; list < 2; list++)
                {
                    euHighB[list + 1] = euHighFlp.mant[list];
                }
            }
            else
            {
                eu = db.meter_eu;

                euLowB[0] = db.meter_eulo.exp;
                for (list = 0; list < 2; list++)
                {
                    euLowB[list + 1] = db.meter_eulo.mant[list];
                }
                euHighB[0] = db.meter_euhi.exp;
                for (list = 0; list < 2; list++)
                {
                    euHighB[list + 1] = db.meter_euhi.mant[list];
                }
            }

            sendData[2] = eu;
            // EU low goes to bytes 3-5 and EU high to bytes 6-8, exponent byte first in each.
            for (list = 0; list < 3; list++)
            {
                sendData[list + 3] = euLowB[list];
            }
            for (list = 0; list < 3; list++)
            {
                sendData[list + 6] = euHighB[list];
            }
            if(MidLabelCaption2.Equals(rm.GetString("10211")))
            {
                // In mode 10211 this is the combo code for db.Exponent; in other modes the stored
                // meter_idx is resent.
                sendData[9] = db.getComboCode(GTXConstant.APPLICATION_EXPONENT, db.Exponent.Trim());
            }
            else
            {
                sendData[9] = db.meter_idx;
            }

            return sendData;
        }

        #endregion
    }
}
