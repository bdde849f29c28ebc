/*
 * Shows an SLX PROM number built from fields of the database object already held by the
 * communication stack; this form does no device read of its own. collectdata always succeeds:
 * DataSet assembles the number, puts it in label[17] and logs it. Among the buttons, only command
 * index 1 acts, returning to the previous menu.
 */
using System;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLX PROM No
	/// </summary>
    public class SLXPromNo : CorrectForm
    {
        private ResourceManager rm ;
        private LogOut log ;

        public SLXPromNo() : base()
        {
            rm = (ResourceManager)(app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG)) ;	
            log = LogOut.GetInstance();
        }

        public override bool show() 
        { 
            return false; 
        }

        public override int btnMenu_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }

        public override int btnCommand_Click(int index) 
        {
            int ret = SLXConstant.FORM_NOMOVE;

            //command Button1
            switch (index) 
            {
                // Index 1 is the only command that leaves this form.
                case 1:
                    this.prevMenu(); 
                    ret = SLXConstant.FORM_PREVFORM;
                    break ;
            }

            return ret ;
        }

        /// <summary>
        /// ComboBoxによる値の変更
        /// </summary>
        /// <returns>FORM_NOMOVE</returns>
        public override int selectChange() 
        {
            return SLXConstant.FORM_NOMOVE; 
        }

        public override bool collectdata() 
        {
            bool ret = true;
            DataSet();
            return ret;
        }

        public override bool designDisplay() 
        {
            title_ = rm.GetString("10068") ;
            this.label[10]			=	new ColControl(rm.GetString("10068"),"", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);	/*10068	SLX PROMナンバ */
            this.label[17]			=	new ColControl("","", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null) ;
            this.commandButton[0]	=	new ColControl(rm.GetString("10038"),"", (int)SLXConstant.ALIGNMENT.CENTER, true, 0, null) ;
            return false ;
        }

        public override void dispManual()
        {
            String path = this.getFilePath(Constant.DEVICE_SLX);
            this.manualShow(path, Constant.MANUAL_PROM);
        }

        public override int btnHome_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }

        public override int btnSetting_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }

        public override int btnSummary_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }

        public override int btnView_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }

        /// <summary>
        /// PROMナンバの表示
        /// </summary>
        private void DataSet() 
        {
            int buf = 0 ;
            string prom_no = "";
            SLXDatabase db = (SLXDatabase)comStack_.db ;

            // Two parts from mx, one per nibble, each printed in decimal, so a nibble above 9 adds
            // two characters: mx 0x3A gives "3" and "10", that is "310".
            buf = (comStack_.db.mx & 0xF0) >> 4;
            prom_no = buf.ToString();

            buf = comStack_.db.mx & 0x0F;
            prom_no = prom_no + buf.ToString();

            // The first six characters of serial_no are appended as three pairs in reverse order,
            // so "123456" gives "563412"; serial_no needs at least six characters or Substring
            // throws.
            prom_no = prom_no + comStack_.db.serial_no.Substring(4,2);
            prom_no = prom_no + comStack_.db.serial_no.Substring(2,2);
            prom_no = prom_no + comStack_.db.serial_no.Substring(0,2);

            // From type_range the top two bits (0 to 3) and the low three bits (0 to 7) are
            // appended, and bits 3 to 5 are not used: 0xC5 gives "3" then "5".
            buf = (comStack_.db.type_range & 0xC0) >> 6;
            prom_no = prom_no + buf.ToString();
            buf = comStack_.db.type_range & 0x07;
            prom_no = prom_no + buf.ToString();

            // Shown in label[17], which designDisplay creates empty, and then logged.
            this.label[17].Caption = prom_no ;

            WriteLog();
            
        }

        private void WriteLog() 
        {
            string s = rm.GetString("10068") + " " + this.label[17].Caption ;
            log.write_log(this.Title, s);
        }

        /// <summary>
        /// ComboBoxによる値の変更
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>FORM_NOMOVE</returns>
        public override int selectChange(int index) 
        {
            return SLXConstant.FORM_NOMOVE ; 
        }
    }
}
