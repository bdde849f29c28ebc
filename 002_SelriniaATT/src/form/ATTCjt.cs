/*
 * Edits a CJT set value that is either shown in label[7] or typed into textBox[6], depending on
 * pullDown[10]; the choice is stored as bit 0x80 of db.sn. pullDown[2] and pullDown[9] share one
 * unit array and setCmbData keeps them on the same index, while setScreenItem shows only the one
 * for the current mode. A read stores the device value in Output, Input and BaseValue and the mode
 * in BaseIndex. setTemp changes Output, and inputChk treats any difference from that baseline as
 * unsent until sendData writes and collectdata3 rereads.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Selrinia.Comm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ATT.form
{
    public class ATTCjt : CorrectForm
    {
        System.Resources.ResourceManager rm;
        SessionContext session;

        /// <summary>
        /// Unit list taken from application attributes at construction; the pull-downs on this
        /// screen are built from unitSV instead.
        /// </summary>
        private ArrayList arrUnit = null;

        /// <summary>
        /// Unit names filled by setUnit; both unit pull-downs use this same array, and svIndex
        /// indexes it.
        /// </summary>
        private string[] unitSV;
        /// <summary>
        /// Position in unitSV of the chosen unit. It is -1 until setUnit runs, so setUnit must run
        /// before any code reads unitSV[svIndex].
        /// </summary>
        private int svIndex = -1;
        private string svCurrName = "";
        /// <summary>
        /// Set by show and cleared by DataSet2, so the first selectChange() after show redraws
        /// without logging.
        /// </summary>
        bool unitChgFlg = false;
        /// <summary>
        /// Set only in selectChange(), just before DataSet2, which logs when it is set and then
        /// clears it; as a result selectChange(int) never logs.
        /// </summary>
        bool logFlg = false;

        public ATTCjt()
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            session = app_.getSession();
            arrUnit = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
        }

        // ﾌｯﾀﾞ　Buttonｸﾘｯｸ
        public override int btnHome_Click(int index)
        {
            // Footer navigation goes ahead only when inputChk returns 0, meaning there is no
            // unsent change or the user agreed to discard it.
            return inputChk(0);
        }

        public override int btnSetting_Click(int index)
        {
            return inputChk(0);
        }

        public override int btnSummary_Click(int index)
        {
            return inputChk(0);
        }

        public override int btnView_Click(int index)
        {
            return inputChk(0);
        }

        // 表示
        public override bool show()
        {
            // Refreshes the unit array and svIndex before both pull-downs receive them, so the two
            // lists start on the same unit.
            setUnit();

            pullDown[2].ListItem = unitSV;
            pullDown[2].Listindex = svIndex;
            pullDown[2].RecycleFlg = true;

            pullDown[9].ListItem = unitSV;
            pullDown[9].Listindex = svIndex;
            pullDown[9].RecycleFlg = true;

            setScreenItem();
            unitChgFlg = true;

            return false;
        }

        // ﾒﾆｭｰ ボタンｸﾘｯｸ
        public override int btnMenu_Click(int index)
        {
            int retCode = index;

            // Menu entry 13 rereads at once, without the unsent-change question the read command
            // asks, then puts both unit lists back on svIndex.
            if (retCode == 13)	// 読込
            {
                write_log(rm.GetString("10275"));
                collectdata2();

                ATTDatabase db = (ATTDatabase)comStack_.db;
                pullDown[2].Listindex = svIndex;
                pullDown[9].Listindex = svIndex;
                setScreenItem();
            }
    
        return 0;
        }

        // ｺﾏﾝﾄﾞ ボタンｸﾘｯｸ
        public override int btnCommand_Click(int index)
        {
            int retCode = index;

            switch (retCode)
            {
                case 1:	// 戻る
                    if (inputChk(0) == 0)
                    {
                        prevMenu();
                        return 1;
                    }
                    break;

                case 2:	// 読込
                    // The read command asks first only when inputChk finds a difference from the
                    // last baseline.
                    if (inputChk(1) == 0)
                    {
                        collectdata2();

                        ATTDatabase db = (ATTDatabase)comStack_.db;
                        pullDown[2].Listindex = svIndex;
                        pullDown[9].Listindex = svIndex;
                        setScreenItem();
                    }
                    break;

                case 3:	// 送信
                    sendData();
                    break;

                case 4:	// 内部変数
                    nonVol();
                    break;

                case 5:
                    // In base-value mode, command 5 copies the typed value into Output and db.ecjt
                    // without sending it.
                    setTemp();
                    break;
            }

            return 0;
        }

        // combo ﾎﾞｯｸｽのｲﾍﾞﾝﾄ処理
        public override int selectChange()
        {
            // Synchronises the two unit lists and the stored unit before redrawing with the
            // current Output and mode.
            setCmbData();

            if (!unitChgFlg)
            {
                logFlg = true;
            }
            DataSet2(Output, pullDown[10].Listindex);

            return 0;
        }

        public override int selectChange(int index)
        {
            setCmbData();

            DataSet2(Output, pullDown[10].Listindex);

            return 0;
        }

        /// <summary>
        /// The visible list is the source: mode 0 copies pullDown[2] into pullDown[9], and mode 1
        /// copies the other way, so both hold the same index afterwards. For example, in mode 1
        /// with pullDown[9] at 2, pullDown[2] and svIndex both become 2. If the mode index is
        /// neither 0 nor 1, selectUnit stays 0 and the first unit is chosen.
        /// </summary>
        private void setCmbData() {
        
            UnitTemp unit = new UnitTemp();

        
            int selectUnit = 0;
            
  
            ATTDatabase db = (ATTDatabase)comStack_.db;

    
            if (pullDown[10].Listindex == 0)
            {
                pullDown[9].Listindex = pullDown[2].Listindex;
                selectUnit = pullDown[9].Listindex;
            }
            else if (pullDown[10].Listindex == 1)
            {
                pullDown[2].Listindex = pullDown[9].Listindex;
                selectUnit = pullDown[2].Listindex;
            }

            svIndex = selectUnit;
            svCurrName = unitSV[svIndex];
        
            // The session receives the unit object for the chosen name, and the database receives
            // the index, so later conversions through db.UnitSV use the new unit.
            session.setAttribute(
                Constant.SESSION_CURRENT_UNIT_TEMP_SV, db.getSelectUnitSV(svCurrName));

            db.UnitSV = svIndex;

        
            setScreenItem();
        }

        public override void dispManual()
        {

            string filePath = getFilePath(Constant.DEVICE_ATT);
            manualShow(filePath, Constant.MANUAL_CJT);
        }

        // 入力画面設定処理(データ取込)
        public override bool designDisplay()
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;
            // setUnit must run before the pull-downs are built, because they take unitSV and
            // db.UnitSV.
            setUnit();

            // Title
            title_ = rm.GetString("10276");		// CJT-SV設定

            topButton[12] = new ColControl(rm.GetString("10275"), "", 1, true, 0, null);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            label[6] = new ColControl(rm.GetString("10277"), "", 0, true, 0, null);	// ｲﾝﾊﾟｲｱﾙ値
            label[7] = new ColControl("", "", 2, true, 0, null);
            label[10] = new ColControl(rm.GetString("10278"), "", 0, true, 0, null);	// CJT-SV設定
            label[11] = new ColControl(rm.GetString("20105"), "", 0, true, 0, null);	// ﾍﾞｰｽ値
            textBox[6] = new ColControl("", "", 2, true, 0, null);

            string[] items;
            items = new string[] { rm.GetString("10279"), rm.GetString("10280") };    // 0:固定 1:ﾍﾞｰｽ値
            pullDown[2] = new ColControl("", "", 0, true, db.UnitSV, unitSV);
            pullDown[9] = new ColControl("", "", 0, true, db.UnitSV, unitSV);
            pullDown[10] = new ColControl("", "", 0, true, 0, items);

            // The mode list starts from bit 0x80 of db.sn, and setScreenItem then shows the
            // controls for that mode.
            pullDown[10].Listindex = getCjtSelect();
            
            setScreenItem();	// 画面制御
            
            return true;
        }


        // データ取込処理
        public override bool collectdata()
        {
            bool fResult = false;

            comStack_.showProgress(1);
            ulong status = 0;
            float mdlCJT = 0;

            // status is tested separately from the call's result. When it is 0, the value becomes
            // Output, Input and BaseValue together, so inputChk sees no change right after a read.
            if (comStack_.read_second_variable(1, out status, out mdlCJT))
            {
                fResult = true;
            }
       
            comStack_.closeProgress();
    
            if( status == 0x0000 ) 
            {
                Output = mdlCJT;
                Input = mdlCJT;
                BaseValue = mdlCJT;

                BaseIndex = pullDown[10].Listindex;

                DataSet(mdlCJT, pullDown[10].Listindex);
            }

            // A failed read returns to the previous menu.
            if(!fResult)
            {
                prevMenu();
            }

            return fResult;
        }

        /// <summary>
        /// Rereads the databases and then the CJT value. In mode 0 the alternate database is read
        /// as well, and the value is read only if that read succeeded. The mode list is reset from
        /// the fresh db.sn before the new baseline is taken.
        /// </summary>
        public bool collectdata2()
        {
            bool fResult = false;

            comStack_.showProgress(3);
            ulong status = 0;
            float mdlCJT = 0;
            
            if (comStack_.readBasicDatabase(true, 1, out status))
            {
                bool fRead = true;
                switch (comStack_.Mode)
                {
                    case 1:
                        comStack_.setProgressValue();
                        break;
                    case 0:
                        if (!comStack_.readAltDatabase1(true, 1, out status)) fRead = false;
                        break;
                }

                if (fRead && comStack_.read_second_variable(1, out status, out mdlCJT))
                {
                    fResult = true;
                }
            }

            comStack_.closeProgress();
            if (status == 0) {         
                Output = mdlCJT;
                Input = mdlCJT;
                BaseValue = mdlCJT;

                pullDown[10].Listindex = getCjtSelect();	

                BaseIndex = pullDown[10].Listindex;

                DataSet(mdlCJT, pullDown[10].Listindex);
            }
           
            return fResult;
        }

        /// <summary>
        /// Writes sn together with db.ft, then sends the ecjt command, then reads the value back,
        /// each step only after the previous one succeeded. A readback with status 0 becomes the
        /// new baseline, so inputChk reports no change afterwards.
        /// </summary>
        public bool collectdata3(byte sn,double cjt)
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;
            bool fResult = false;

            comStack_.showProgress(3);
            ulong status = 0;
            float mdlCJT = 0;
            
            if (comStack_.write_stt_config(1, db.ft, sn, out status)) {
                if (comStack_.write_ecjt(1, out status))
                {
                    if (comStack_.read_second_variable(1, out status, out mdlCJT))
                    {
                        fResult = true;
                    }
                }
            }
       
            comStack_.closeProgress();
            if (status == 0) {
                Output = mdlCJT;
                Input = mdlCJT;
                BaseValue = mdlCJT;

                BaseIndex = pullDown[10].Listindex;

                DataSet(mdlCJT, pullDown[10].Listindex);
            }
            return fResult;
        }

        /// <summary>
        /// Only bit 0x80 of db.sn matters; for example, 0x85 gives 1 and 0x05 gives 0.
        /// </summary>
        private int getCjtSelect()
        {
            int ret = 0;
            ATTDatabase db = (ATTDatabase)comStack_.db;
            int sn_TYPE = db.sn & 0x80;

            if (sn_TYPE == 0x80)
            {
                ret = 1;
            }
            else
            {
                ret = 0;
            }

            return ret;
        }


        /// <summary>
        /// Formats ot in the unit at db.UnitSV and shows it in label[7] for index 0 or textBox[6]
        /// for index 1, logging either; any other index changes nothing.
        /// </summary>
        private void DataSet(float ot,int selectIndex)	// 画面設定
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;
            string s1,s2;

            if (selectIndex == 0)
            {
                s1 = db.getTemp(pullDown[2].ListItem[db.UnitSV],ot);
                label[7].Caption = s1;
                write_log(rm.GetString("10279") + ", " + rm.GetString("10277") + ":" + s1 + " " + pullDown[2].ListItem[pullDown[2].Listindex]);
            }
            else if (selectIndex == 1)
            {
                s2 = db.getTemp(pullDown[2].ListItem[db.UnitSV],ot);
                textBox[6].Value = s2;
                write_log(rm.GetString("10280") + ", " + rm.GetString("20105") + ":" + s2 + " " + pullDown[9].ListItem[db.UnitSV]);
            }
        }


        /// <summary>
        /// Redraws after a unit or mode change without reading the device. Mode 0 shows Input only
        /// when the baseline mode was also 0, and is blank otherwise. Mode 1 shows ot when the
        /// baseline mode was 1, and otherwise shows the value held in db.ecjt converted from its
        /// FLP form.
        /// </summary>
        private void DataSet2(float ot, int selectIndex)	// 画面設定
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;

            string s1, s2;

            if (selectIndex == 0)
            {
                s1 = "";
                if (BaseIndex == 0)
                {
                    s1 = db.getTemp(pullDown[2].ListItem[svIndex], Input);
                }
               
                label[7].Caption = s1;

                if (logFlg)
                {
                    write_log(rm.GetString("10279") + ", " + rm.GetString("10277") + ":" + s1 + " " + pullDown[2].ListItem[pullDown[2].Listindex]);
                }
            }
            else if (selectIndex == 1)
            {
                s2="";
                if (BaseIndex == 1)
                {
                    s2 = db.getTemp(pullDown[2].ListItem[svIndex], ot);
                }
                else
                {
                    s2 = db.getTemp(pullDown[2].ListItem[svIndex],db.ecjt.FLP2Double());
                }

                textBox[6].Value = s2;

                if (logFlg)
                {
                    write_log(rm.GetString("10280") + ", " + rm.GetString("20105") + ":" + s2 + " " + pullDown[9].ListItem[db.UnitSV]);
                }
            }

            // Both flags are cleared on every call, so the next log needs a fresh selectChange()
            // made while unitChgFlg is false.
            logFlg = false;
            unitChgFlg = false;
        }

        // 画面制御
        private void setScreenItem()
        {
            // Mode 0 shows label[7], pullDown[2] and topButton[12]; mode 1 shows textBox[6],
            // label[11] and pullDown[9]. Any other index leaves visibility as it was.
            if (pullDown[10].Listindex == 0)
            {
                topButton[12].Visible = true;
                label[6].Visible = true;
                label[7].Visible = true;
                label[10].Visible = true;
                label[11].Visible = false;
                textBox[6].Visible = false;
                pullDown[2].Visible = true;
                pullDown[9].Visible = false;
                pullDown[10].Visible = true;
            }
            else if (pullDown[10].Listindex == 1)
            {
                topButton[12].Visible = false;
                label[6].Visible = false;
                label[7].Visible = false;
                label[10].Visible = true;
                label[11].Visible = true;
                textBox[6].Visible = true;
                pullDown[2].Visible = false;
                pullDown[9].Visible = true;
                pullDown[10].Visible = true;
                // The input pad limits depend on db.sn and the unit, so they are recomputed each
                // time mode 1 is shown.
                setInputPadRange();
            }
        }

        /// <summary>
        /// Asks the database for the unit names and the current unit, stores that unit in the
        /// session, and sets db.UnitSV, svIndex and svCurrName to the unit's position in the array.
        /// </summary>
        private void setUnit()	{
            UnitTemp unit = new UnitTemp();
            SessionContext session = app_.getSession();
            
            ATTDatabase db = (ATTDatabase)comStack_.db;

            db.getUnitSVInfo(out unitSV, out unit);

            session.setAttribute(	
                Constant.SESSION_CURRENT_UNIT_TEMP_SV, unit);

            db.UnitSV = db.getSelectIndex(unit.selriniaName, unitSV);

            svIndex = db.UnitSV;
            svCurrName = unitSV[svIndex];				
            
        }

        private void setTemp()
        {
            if (pullDown[10].Listindex == 1)
            {
                ATTDatabase db = (ATTDatabase)comStack_.db;
                Selrinia.Comm.Datalink.SFNComm.FLP ecjt = new FLP();

                float fv = 0;
                if (textBox[6].Value != null && !"".Equals(textBox[6].Value))
                {
                    fv = db.getBaseTemp(pullDown[9].ListItem[svIndex], Convert.ToDouble(textBox[6].Value));
                    Output = fv;
                    ecjt.Double2FLP(fv);
                    db.ecjt = ecjt;
                }
                else
                {
                    Output = fv;
                    ecjt.Double2FLP(fv);
                    db.ecjt = ecjt;
                }
            }
        }

        /// <summary>
        /// Keeps bits 0x40, 0x20 and 0x1f of db.sn and sets bit 0x80 from the mode list. For
        /// example, db.sn 0x25 in mode 1 gives 0x80+0x20+0x05 = 0xA5, and db.sn 0x85 in mode 0
        /// gives 0x05.
        /// </summary>
        private void sendData()
        {
            if (CommonCommand.QuestionMessage(rm.GetString("10205"),	// 送信　実行しますか？
                                              "",
                                              MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                write_log(rm.GetString("10205") + ", " + rm.GetString("10079"));
                ATTDatabase db = (ATTDatabase)comStack_.db;

                byte sn = db.sn;
                int sn_TYPE = 0;
                int sn_DYNU = db.sn & 0x40;
                int sn_CIN = db.sn & 0x20;
                int sn_LB = db.sn & 0x1f;

                if (pullDown[10].Listindex == 0)
                {

                    sn_TYPE = 0;
                }
                else if (pullDown[10].Listindex == 1)
                {
                    sn_TYPE = 0x80;
                }

                // A mode index other than 0 or 1 leaves sn_TYPE at 0, so the bit 0x80 is cleared.
                byte sn_2 = (byte)(sn_TYPE + sn_DYNU + sn_CIN + sn_LB);

                // collectdata3 writes the byte and rereads the value, taking a new baseline when
                // the readback status is 0.
                if (collectdata3(sn_2,Output))
                {
                
                }

            }
            else
            {
                write_log(rm.GetString("10205") + ", " + rm.GetString("10080"));
                return;
            }
        }

        private int inputChk(int msgNo)
        {
            int retCode = 0;
            string mes="";

            // A change means Output or the mode index differs from the values saved at the last
            // read or send. With no change the method returns 0 without asking; it returns 1 only
            // when the user declines.
            if (Output != BaseValue || pullDown[10].Listindex != BaseIndex)
            {
                switch (msgNo)
                {
                    case 0:
                        mes = rm.GetString("10165");	// 変更前データを送信していませんがｷｬﾝｾﾙしてもよろしいでしょうか？
                        break;
                    case 1:
                        mes = rm.GetString("10331");	// 読込前データに戻してもよろしいですか？
                        break;
                }
                if (CommonCommand.QuestionMessage(mes, "", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    write_log(mes + ", " + rm.GetString("10079"));
                }
                else
                {
                    retCode = 1;
                    write_log(mes + ", " + rm.GetString("10080"));
                }
            }
            return retCode;
        }

        #region Implementation of Private

        private void write_log(string str)
        {
            LogOut log = LogOut.GetInstance();
            log.write_log(Title, str);
        }

        /// <summary>
        /// The low five bits of db.sn choose the range: codes 0x00 to 0x07, 0x0b and 0x11 use -40
        /// to 85, and all others use 0 to 0. Each limit is converted into the unit at db.UnitSV
        /// through getTemp and parsed back to a number; for example, db.sn 0x05 gives -40 and 85
        /// before conversion.
        /// </summary>
        private void setInputPadRange()
        {
            double intMin = 0;
            double intMax = 0;

    

            ATTDatabase db = (ATTDatabase)comStack_.db;

            double[] temp1 = { 0.0, -40 };
            double[] temp2 = { 0.0, 85 };

            int type = 0;
            int sn_31 = 0;
            sn_31 = db.sn & 0x1f;
            type = sn_31;
            switch (sn_31)
            {
                case 0x00: //"ﾀｲﾌﾟK熱電対"
                case 0x01: //ﾀｲﾌﾟR熱電対"
                case 0x02: //ﾀｲﾌﾟB熱電対"
                case 0x03: //ﾀｲﾌﾟS熱電対"
                case 0x04: //ﾀｲﾌﾟE熱電対"
                case 0x05: //ﾀｲﾌﾟJ熱電対"
                case 0x06: //ﾀｲﾌﾟT熱電対"
                case 0x07: //ﾀｲﾌﾟN熱電対"
                type = 1;
                    break;
                case 0x0b:// "3線式 Cu50", 11
                    type = 1;
                    break;
                case 0x11: //4線式 Cu50"		// 4線式Cu測温抵抗体
                    type = 1;
                    break;
                default:
                    type = 0;
                    break;
            }


            intMin = double.Parse(db.getTemp(pullDown[2].ListItem[db.UnitSV],(float)temp1[type]));
            intMax = double.Parse(db.getTemp(pullDown[2].ListItem[db.UnitSV],(float)temp2[type]));
            
            // When both converted limits are 0, both are replaced by 999999 before being passed to
            // the input pad.
            if(intMin==0 && intMax==0)
            {
                intMin = 999999;
                intMax = 999999;
            }
            InputPad_min = intMin;
            InputPad_max = intMax;
        }

        #endregion
    }
}
