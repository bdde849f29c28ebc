/*
 * Shows and edits the device's flow characteristic with one pull-down. Reading loads the
 * positioner configuration into AVPDatabase, and DataSet copies db.flow_chara into the pull-down.
 * Sending writes the selected index back together with other configuration values held in the
 * database. Before leaving or rereading, inputChk compares the pull-down with db.flow_chara and
 * asks for confirmation when they differ. Pull-down entry 3 shows a button that opens a separate
 * setting dialog, and the choice of form is passed through session attributes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst;


namespace Selrinia.AVP.form{
    public class AVPFlow : AVPFlowForm
    {
        /// <summary>
        /// リソース管理
        /// </summary>
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// Both fields are reassigned from comStack_ before each read, write and check rather than
        /// kept from construction.
        /// </summary>
        private AVPDatabase db;
        private AVPCommunication com;

        /// <summary>
        /// Only the resource manager is taken here; db is read in designDisplay and again before
        /// each later use.
        /// </summary>
        public AVPFlow()
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// Builds one page with a button, a four-entry pull-down and four command buttons. It then
        /// calls setScreen so the button's visibility matches the starting pull-down index; returns
        /// false.
        /// </summary>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10452");

            db = (AVPDatabase)comStack_.db;

            ScreenControl sc = this.GetInstance();
            ArrayList alScrObj = new ArrayList();

            sc.ButtonList[0] = new ColControl(true, true, 0, rm.GetString("10451"), 0, null, false, "0", "", "", "", "", 0f);

            // プルダウンリスト
            string[] lists = new string[]{
                    rm.GetString("10447"),
                    rm.GetString("10448"),
                    rm.GetString("10449"),
                    rm.GetString("10450")
                };
            sc.PullDownList[0] = new ColControl(true, true, 0, "", 0, lists, false, "0", "", "", "", "", 0f);

            sc.CmdButtonList[0] = new ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0", "", "", "", "", 0f) ;
            sc.CmdButtonList[1] = new ColControl(true, true, 1, rm.GetString("10039"), 0, null, false, "0", "", "", "", "", 0f) ;
            sc.CmdButtonList[2] = new ColControl(true, true, 1, rm.GetString("10040"), 0, null, false, "0", "", "", "", "", 0f) ;
            sc.CmdButtonList[3] = new ColControl(true, true, 1, rm.GetString("10041"), 0, null, false, "0", "", "", "", "", 0f) ;

            alScrObj.Add(sc);

            this.alScreenObject = alScrObj;
            page = 0;

            this.screenControl = (ScreenControl)this.alScreenObject[page];

            this.setScreen();

            return false;
        }
        /// <summary>
        /// Reads the positioner configuration from the device only while db.pg_conf_readflg is
        /// false; otherwise it uses the values already in db and goes straight to DataSet. If the
        /// read fails, the screen is left as it was and false is returned.
        /// </summary>
        public override bool collectdata()
        {
            com = (AVPCommunication)comStack_;
            db = (AVPDatabase)ComStack.db;

            Boolean ret = false;

            // 電空ポジショナ特性読込フラグ
            if (db.pg_conf_readflg == false)
            {

                // 読込済みでない場合
                com.showProgress(1);
                ulong fc = 0;
                if (com.read_positioner_conf(true, 1, out fc))
                {
                    ret = true;
                }
                comStack_.closeProgress();
            }
            else
            {
                ret = true;
            }

            if (ret)
            {
                DataSet();
            }
            return ret;

        }
        /// <summary>
        /// Unlike collectdata, this always rereads the configuration and ignores the read flag.
        /// </summary>
        public bool collectdata2(){
		
			bool ret = false;

			com = (AVPCommunication)comStack_;
			db = (AVPDatabase)ComStack.db;

			com.showProgress(1);
			ulong fc = 0;
			if(com.read_positioner_conf(true, 1, out fc))
			{
				ret = true;
			}
			comStack_.closeProgress();

			if(ret){
				DataSet();
			}

			return ret;
		
		}
        /// <summary>
        /// Sends the pull-down index, cast to a byte, together with p_a_action, valve_chara and
        /// control_conf taken unchanged from db. On success DataSet sets the pull-down from
        /// db.flow_chara.
        /// </summary>
        public bool collectdata3()
        {

            bool ret = false;

            com = (AVPCommunication)comStack_;
            db = (AVPDatabase)ComStack.db;

            com.showProgress(1);
            ulong fc = 0;
            if (com.write_positioner_conf(1, db.p_a_action, (byte)screenControl.PullDownList[0].Listindex, db.valve_chara, db.control_conf, out fc))
            {
                ret = true;
            }
            comStack_.closeProgress();

            if (ret)
            {
                DataSet();
            }

            return ret;

        }

        /// <summary>
        /// Returns false and does nothing else.
        /// </summary>
        public override bool show()
        {
            return false;
        }
        /// <summary>
        /// Every selection change rechecks whether button 0 is visible; returns 0.
        /// </summary>
        public override int selectChange(int index)
        {
            this.setScreen();

            return 0;

        }

        public override int btnMenu_Click(int index)
        {
            // Index 1 logs the button caption, opens the setting dialog and returns the dialog's
            // button code; other indexes return 0.
            int ret = 0;
            // ボタンのインデックスを判定
            switch (index)
            {
                case 1:			// パラメータ設定ウィザード呼出し
                    write_log(rm.GetString("10451"));
                    ret = displaySetFlow();
                    break;
                default:
                    break;
            }

            return ret;
        }

        public override int btnCommand_Click(int index)
        {
            // Index 1 returns 2 only when inputChk gives 0, meaning no mismatch or a Yes answer.
            // Index 2 rereads under the same condition with a different prompt. Index 3 sends and
            // index 4 calls nonVol, and every other path returns 0.
            switch (index)
            {
                case 1:			// 読込(Read)
                    if (inputChk(0) == 0)
                    {
                        return 2;
                    }
                    break;
                case 2:
                    if (inputChk(1) == 0)
                    {
                        collectdata2();
                    }
                    break;
                case 3:			// 送信(Send)
                    sendData();
                    break;
                case 4:			// Nonvol.
                    nonVol();
                    break;
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Each navigation button returns inputChk's result: 0 to go on, or 1 when the user answers
        /// No to the mismatch prompt.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            int ret = 0;

            ret = inputChk(0);

            return ret;

        }
        public override int btnSummary_Click(int index)
        {
            int ret = 0;

            ret = inputChk(0);

            return ret;

        }
        public override int btnSetting_Click(int index)
        {
            int ret = 0;

            ret = inputChk(0);

            return ret;

        }
        public override int btnView_Click(int index)
        {
            int ret = 0;

            ret = inputChk(0);

            return ret;

        }
        /// <summary>
        /// 送信ボタンのイベント処理
        /// </summary>
        private void sendData()
        {
            // The prompt defaults to its second button. The answer is logged either way, and only
            // Yes runs collectdata3.
            if (CommonCommand.QuestionMessage(rm.GetString("10205"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                write_log(rm.GetString("10205") + ", " + rm.GetString("10079"));
                if (collectdata3())
                {
                    return;
                }
            }
            else
            {
                write_log(rm.GetString("10205") + ", " + rm.GetString("10080"));
            }
        }
        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            // デバイスの取得
            string filePath = getFilePath(AVPConstant.DEVICE_AVP);

            // Opens the flow characteristic manual, using the file path resolved for the AVP
            // device.
            manualShow(filePath, AVPConstant.MANUAL_FLOW_CHARA);

        }
        /// <summary>
        /// Entry 3 of the pull-down is the only one that shows button 0, which opens the setting
        /// dialog.
        /// </summary>
        private void setScreen()
        {
            // 特性の値を表示
            if (screenControl.PullDownList[0].Listindex == 3)
            {
                // 入力値の設定
                screenControl.ButtonList[0].Visible = true;
            }
            else
            {
                screenControl.ButtonList[0].Visible = false;
            }
        }
        /// <summary>
        /// データを設定
        /// </summary>
        private void DataSet()
        {
            // Copies db.flow_chara into the pull-down, updates visibility and logs the list item
            // at that index; for example, flow_chara 2 logs the third entry.
            db = (AVPDatabase)ComStack.db;

            screenControl.PullDownList[0].Listindex = db.flow_chara;

            // 特性の値を表示
            this.setScreen();

            write_log(rm.GetString("10453") + ":" + screenControl.PullDownList[0].ListItem[screenControl.PullDownList[0].Listindex]);

        }
        /// <summary>
        /// msgNo picks the prompt: 0 for navigation and Read, 1 for the reread. Returns 0 when the
        /// pull-down equals db.flow_chara or the user answers Yes, and 1 only when they differ and
        /// the user answers No. Any other msgNo shows an empty message.
        /// </summary>
        private int inputChk(int msgNo)
        {
            int ret = 0;
            Boolean chk = true;
            string msg = "";

            db = (AVPDatabase)ComStack.db;

            // 流量特性有無
            if (screenControl.PullDownList[0].Listindex != db.flow_chara)
            {
                chk = false;
            }

            if (!chk)
            {
                switch (msgNo)
                {
                    case 0:
                        msg = rm.GetString("10165");
                        break;

                    case 1:
                        msg = rm.GetString("10600");
                        break;
                    default:
                        break;
                }
                if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    write_log(msg + ", " + rm.GetString("10079"));
                }
                else
                {
                    ret = 1;
                    write_log(msg + ", " + rm.GetString("10080"));
                }
            }

            return ret;
        }
        /// <summary>
        /// 設定パラメータ入力画面表示
        /// </summary>
        private int displaySetFlow()
        {

            // The session values are stored first because showFrm chooses what to open by reading
            // SESSION_NEXT_DISPLAY back.
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySetFlow);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSetFlow);

            int ret = showFrm();

            return ret;
        }

        /// <summary>
        /// The dialog is created before the check and disposed on every path. It is shown modally
        /// only for nextSetFlow; its ClickBtnCode then becomes the result, and any other value
        /// gives 0.
        /// </summary>
        private int showFrm()
        {
            SessionContext session = app_.getSession();

            NextDisplayForm nf = (NextDisplayForm)session.getAttribute(Constant.SESSION_NEXT_DISPLAY);

            int ret = 0;

            frmAVPSetFlow frm = new frmAVPSetFlow();

            switch (nf)
            {
                case NextDisplayForm.nextSetFlow:
                    frm.ShowDialog();
                    ret = frm.ClickBtnCode;
                    break;
                default:
                    break;
            }
            frm.Dispose();

            return ret;
        }
        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="str"></param>
        private void write_log(string str)
        {
            // Tags each log line with this screen's Title.
            LogOut lo = LogOut.GetInstance();

            lo.write_log(base.Title, str);
        }
    }
}
