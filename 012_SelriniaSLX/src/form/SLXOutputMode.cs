/*
 * Sets the output mode of an SLX device from a two-column form. Five menu buttons send the fixed
 * fractions 0, 0.25, 0.5, 0.75 and 1.0, a sixth sends the value in label[3] divided by 100, and
 * another clears the mode. Each fixed-value or clear action first asks for confirmation and logs
 * the answer; a successful send is followed by reading the output back into ot_, which DataSet
 * shows in label[1] before the value is logged. collectdata and command button 2 only read the
 * output. Leaving by command button 1, or pressing home index 9, first reads the device status and
 * may offer to clear the output mode.
 */
using System;
using System.Text;
using System.Resources ;
using System.Windows.Forms ;
using Selrinia.Comm.SFCabst ;
using Selrinia.Comm.SFCabst.com ;
using Selrinia.Comm.SFCabst.form ;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLX Output Mode Form
	/// </summary>
    public class SLXOutputMode : TwoColumnsForm
    {
        private ResourceManager rm_ ;
        private LogOut log ;
        /// <summary>
        /// Last output value read back with readOutput; DataSet formats it through the database
        /// object.
        /// </summary>
        protected float ot_ = 0.0f;

        public SLXOutputMode() : base()
        {
            SessionContext session_ = app_.getSession();	//セッションの取得
            rm_ = (ResourceManager)(app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG)) ;	
            log = LogOut.GetInstance();
        }

        public override bool show()
        { 
            return false; 
        }

        /// <summary>
        /// SELRINIA MainMenuPanel button pushed.
        /// </summary>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
            int ret = 0;

            // Indexes 1 to 5 send fixed fractions; for example, index 3 sends 0.5, which the log
            // shows as 50 after multiplying by 100.
            switch(index)
            {
                case 1:
                    this.setOutput(0.0,rm_.GetString("10328"));
                    break;
                case 2:
                    this.setOutput(0.25,rm_.GetString("10329"));
                    break;
                case 3:
                    this.setOutput(0.5,rm_.GetString("10330"));
                    break;
                case 4:
                    this.setOutput(0.75,rm_.GetString("10331"));
                    break;
                case 5:
                    this.setOutput(1.0,rm_.GetString("10332"));
                    break;
                case 6:
                    // Only a successful custom send returns 3; a failure has already called
                    // prevMenu inside setAnyValue.
                    if(this.setAnyValue())	
                    {
                        return 3;
                    }
                    break;
                case 10:
                    this.clearOutput();
                    break;
                default:
                    break;
            }
            return ret;
        }

        public override int btnCommand_Click(int index) 
        {
            int ret = SLXConstant.FORM_NOMOVE;

            //command Button1
            switch (index) 
            {
                case 1:
                    // checkBack runs first and its result is not checked; the form returns
                    // FORM_PREVFORM whether or not the status read succeeded.
                    this.checkBack();
                    this.prevMenu() ;
                    ret = SLXConstant.FORM_PREVFORM;
                    break;
                case 2:
                    // Rereads the output without leaving the form, even when the read fails.
                    this.collectdata1() ;
                    break;
            }

            return ret;
        }

        public override int btnHome_Click(int index) 
        {
            int ret = SLXConstant.FORM_NOMOVE;

            switch (index) 
            {
                case 0 : 
                    break;
                // Index 9 only runs checkBack and stays on the form.
                case 9 : 
                    this.checkBack();
                    break;
            }
            return ret ;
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
        /// OutPut mode Valueの入力
        /// </summary>
        /// <param name="mode">設定値</param>
        /// <param name="msg">ボタン表示</param>
        /// <returns>bool</returns>
        private bool setOutput(double mode,String msg) 
        {
            bool send_flg = false ;
            DialogResult ans ;

            // Button2 is the default, so pressing Enter does not confirm; any answer other than
            // Yes is logged with the decline string and returns true without sending.
            ans = CommonCommand.QuestionMessage(String.Format(rm_.GetString("10224"),msg).ToString() + "\n" + rm_.GetString("10161") , "" , MessageBoxDefaultButton.Button2);
            if (ans != DialogResult.Yes) 
            {
                log.write_log(title_,String.Format(rm_.GetString("10224"),msg).ToString() + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                send_flg = true ;
                return send_flg;
            }
            log.write_log(title_,String.Format(rm_.GetString("10224"),msg).ToString() + rm_.GetString("10161") + ", " + rm_.GetString("10079"));

            // Two progress steps, for the send and the read-back; the read-back runs only if the
            // send succeeded.
            comStack_.showProgress(SLXConstant.NUMVAL_2);
            ulong command ;
            float ot ;
            if (comStack_.set_output_mode(SLXConstant.COMM_RETRY_COUNT, mode, out command)  && comStack_.readOutput(SLXConstant.COMM_RETRY_COUNT, out command, out ot))
            {
                ot_ = ot;
                DataSet() ;
                send_flg = true ;
            }
            comStack_.closeProgress() ;
            if (send_flg) 
            {
                // The log shows the fraction as a percentage: mode 0.75 gives 75.
                log.write_log(base.Title,rm_.GetString("10225")+ " " + (mode*100) + rm_.GetString("10393"));
                this.writeLog();
            }
            return send_flg;
        }

        private bool clearOutput() 
        {
            bool send_flg = false ;
            // Same confirm, decline and log pattern as setOutput, with clr_output_mode in place of
            // the send.
            DialogResult ans = CommonCommand.QuestionMessage(rm_.GetString("10226") + "\n" + rm_.GetString("10161") , "" , MessageBoxDefaultButton.Button2);
            if (ans != DialogResult.Yes) 
            {
                log.write_log(title_,rm_.GetString("10226") + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                send_flg = true ;
                return send_flg;
            }
            log.write_log(title_,rm_.GetString("10226") + rm_.GetString("10161") + ", " + rm_.GetString("10079"));

            comStack_.showProgress(SLXConstant.NUMVAL_2);
            ulong command ;
            float ot ;
            if (comStack_.clr_output_mode(SLXConstant.COMM_RETRY_COUNT, out command) && comStack_.readOutput(SLXConstant.COMM_RETRY_COUNT, out command, out ot)) 
            {
                ot_ = ot;
                DataSet();
                send_flg = true;
            }
            comStack_.closeProgress();
            if (send_flg) 
            {
                log.write_log(base.Title, rm_.GetString("10227"));
                this.writeLog();
            }
            return send_flg;
        }

        public override bool collectdata() 
        {
            bool ret = false ;
            comStack_.showProgress(SLXConstant.NUMVAL_1);
            ulong command ;
            float ot ;
            if (comStack_.readOutput(SLXConstant.COMM_RETRY_COUNT, out command, out ot))
            {
                ot_ = ot ;
                DataSet() ;
                ret = true ;
            }
            comStack_.closeProgress();				//進捗画面終了
            // A failed read leaves the form through prevMenu; collectdata1 below does the same
            // read without that step.
            if (!ret) 
            {
                prevMenu();
            }
            else 
            {
                this.writeLog();
            }
            return ret;
        }

        protected bool collectdata1() 
        {
            bool ret = false ;
            comStack_.showProgress(SLXConstant.NUMVAL_1);
            ulong command ;
            float ot ;
            if (comStack_.readOutput(SLXConstant.COMM_RETRY_COUNT, out command, out ot))
            {
                ot_ = ot ;
                DataSet() ;
                ret = true ;
            }
            comStack_.closeProgress();				//進捗画面終了
            if (ret) 
            {
                this.writeLog();
            }
            return ret;
        }

        private void DataSet() 
        {
            SLXDatabase db = (SLXDatabase)comStack_.db ;
            
            String ot = db.getOutput(ot_);
            Double chk = System.Convert.ToDouble(ot);
            if (-199.97 <= chk && 199.97 >= chk)
            {
                this.label[1].Caption = db.getOutput(ot_) ;
            }
            else
            {
                this.label[1].Caption = Constant.OVER_FLOW;
            }
        }

        public override bool designDisplay() 
        {
            title_ = rm_.GetString("10066") ;
            this.txtCommandButton	=	new string[] {rm_.GetString("10038"),"","",};
            this.topButton[0]		=	new ColControl(rm_.GetString("10217"),"", ColControl.TYPES.LABEL1, true) ;
            this.topButton[1]		=	new ColControl(rm_.GetString("10218"),"", ColControl.TYPES.LABEL1, true) ;
            this.topButton[2]		=	new ColControl(rm_.GetString("10219"),"", ColControl.TYPES.LABEL1, true) ;
            this.topButton[3]		=	new ColControl(rm_.GetString("10220"),"", ColControl.TYPES.LABEL1, true) ;
            this.topButton[4]		=	new ColControl(rm_.GetString("10221"),"", ColControl.TYPES.LABEL1, true) ;
            this.topButton[5]		=	new ColControl(rm_.GetString("10222"),"", ColControl.TYPES.LABEL1, true) ;
            this.topButton[9]		=	new ColControl(rm_.GetString("10223"),"", ColControl.TYPES.LABEL1, true) ;	
            this.label[0]			=	new ColControl(rm_.GetString("10008"),"", ColControl.TYPES.STRING, true) ;	
            // Starts empty; DataSet fills it after each successful read.
            this.label[1]			=	new ColControl("","", ColControl.TYPES.LABEL2, true) ;	
            this.label[2]			=	new ColControl(rm_.GetString("10201"),"", ColControl.TYPES.STRING, true) ;
            this.commandButton[0]	=	new ColControl(rm_.GetString("10038"),"", ColControl.TYPES.LABEL1, true) ;
            this.commandButton[1]	=	new ColControl(rm_.GetString("10039"),"", ColControl.TYPES.LABEL1, true) ;
            return false ;
        }

        public override void dispManual()
        {
            String path = this.getFilePath(Constant.DEVICE_SLX);
            this.manualShow(path, Constant.MANUAL_OUTPUTMODE);
        }

        private void dispAny() 
        {
            SessionContext session_ = app_.getSession();
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);
            session_.setAttribute(Constant.SESSION_DISPLAYFORM,displayForms.displayOutputMode);
        }

        private bool checkBack() 
        {
            SLXDatabase db = (SLXDatabase)comStack_.db ;
            ulong command ;
            bool ret = false;

            bool err_chk = true;
            comStack_.showProgress(SLXConstant.NUMVAL_1);					//進捗画面表示
            // readStatus fills db.status; if it fails, ret stays false and no question is asked.
            if (!comStack_.readStatus(true,SLXConstant.COMM_RETRY_COUNT,out command)) 
            {
                err_chk = false;
            }
            comStack_.closeProgress();

            if (err_chk) 
            {
                byte[] buf = db.status;
                // Tests bit 4 (mask 16) of the second status byte: 0x13 has it set and 0x0F does
                // not.
                byte bit_wk = buf[1];
                int bit_mask = 16;
                int bit = bit_wk & bit_mask;
                if (bit == bit_mask) 
                {
                    // The user is asked only when that bit is set; Yes clears the output mode, and
                    // other answers are only logged.
                    DialogResult ans = CommonCommand.QuestionMessage(rm_.GetString("10315") , "" , MessageBoxDefaultButton.Button2);
                    if (ans == DialogResult.Yes) 
                    {
                        log.write_log(title_,rm_.GetString("10315") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(SLXConstant.NUMVAL_1);
                        if (!comStack_.clr_output_mode(SLXConstant.COMM_RETRY_COUNT,out command)) 
                        {
                            err_chk = false;
                        }
                        comStack_.closeProgress();

                        if (err_chk)
                        {
                            log.write_log(base.Title,rm_.GetString("10227"));
                        }
                    }
                    else 
                    {
                        log.write_log(title_,rm_.GetString("10315") + ", " + rm_.GetString("10080"));
                    }
                }
                // ret reports whether the status read and any clear succeeded, not whether the
                // user agreed.
                ret = err_chk;
            }
            return ret;
        }

        private bool setAnyValue() 
        {
            bool ret = false ;
            ulong command ;
            float ot ;
            // The caption is treated as a percentage: "40" gives mode 0.4, and it is logged
            // unchanged, matching the mode*100 value that setOutput logs; a non-numeric caption
            // makes double.Parse throw.
            double mode = double.Parse(this.label[3].Caption) / 100 ;
            comStack_.showProgress(SLXConstant.NUMVAL_2);
            if (comStack_.set_output_mode(SLXConstant.COMM_RETRY_COUNT, mode, out command) && comStack_.readOutput(SLXConstant.COMM_RETRY_COUNT, out command, out ot)) 
            {
                ot_ = ot;
                DataSet();
                ret = true;
            }
            comStack_.closeProgress();
            // Unlike setOutput, a failed custom send leaves the form through prevMenu.
            if (!ret) 
            {
                prevMenu();
            }
            else 
            {
                log.write_log(title_,rm_.GetString("10225")+ " " + this.label[3].Caption + rm_.GetString("10393"));
                this.writeLog();
            }
            return ret;
        }

        private void writeLog()
        {
            // Logs the value shown in label[1] between the two resource strings used for labels 0
            // and 2.
            log.write_log(this.Title,rm_.GetString("10008") + " "	+	this.label[1].Caption	+	" "	+	rm_.GetString("10201"));
        }
    }
}
