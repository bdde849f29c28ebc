/*
 * Resets the connected device's output settings after the user confirms twice, then lets the user
 * return to the function menu. designDisplay must run first: it casts the communication stack into
 * com_ and fills the single ScreenControl page that GetInstance sized in the constructor. Menu
 * button 0 runs sendData, which shows both prompts, calls correct_reset behind a one-step progress
 * bar and logs each answer. Any command button stores the next display in the session and asks for
 * a screen change; the other navigation handlers keep the screen.
 */
using System;
using System.Resources;
using System.Collections;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Windows.Forms;

namespace Selrinia.SLX.form
{
    /// <summary>
    /// SLXRestoreDefaults の概要の説明です。
    /// </summary>
    public class SLXRestoreDefaults : SLXForm 
	{
		// 戻り値　0:処理なしで画面遷移なし 1:画面遷移あり 2:ボタン処理ありで画面遷移なし
		private const int NOCHANGE = 0;
		/// <summary>
		/// DISPNORMAL has the same value as NOCHANGE, so the two are interchangeable as return
		/// codes; SPECIAL means a button did its work but the screen stays.
		/// </summary>
		private const int DISPNORMAL = 0;
		private const int DISPCHANGE = 1;
		private const int SPECIAL = 2;
		private System.Resources.ResourceManager rm_;

        private ScreenControl sc_;
        private LogOut log_;
        private SLXDatabase db_;

        private SLXCommunication com_;

        private SessionContext session_; 

		public SLXRestoreDefaults() :base()
		{
			// Every title, label and prompt on this screen is looked up by numeric key through
			// this application-wide resource manager.
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            session_ = app_.getSession();
            // The layout object is built once here with fixed-size lists, so designDisplay may
            // fill only button 0, labels 0 and 1 and command button 0.
            sc_ = GetInstance();
            log_ = LogOut.GetInstance();			
        }

        /// <summary>
        /// 画面を設計する。
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            // com_ is assigned here, not in the constructor, and sendData depends on it, so
            // designDisplay must run before the menu button is handled.
            com_ = (SLXCommunication)comStack_;
            db_ = (SLXDatabase)comStack_.db;

            title_ = rm_.GetString("10400");

            ArrayList alScreens = new ArrayList();

            sc_.ButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10403"), 0, null, false, "0", "", "", "", "", 0.0f);

            sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("10404"), 0, null, false, "0", "", "", "", "", 0.0f);
            sc_.LabelList[1] = new ColControl(true, true, 0, rm_.GetString("10405"), 0, null, false, "0", "", "", "", "", 0.0f);
            
            sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0.0f);

            // The screen list holds just this one page, and page 0 makes it the active
            // screenControl.
            alScreens.Add(sc_);
            alScreenObject = alScreens;
            page = 0;
            screenControl = (ScreenControl)alScreenObject[page];
            return false;
        }

        /// <summary>
        /// データを収集する。
        /// </summary>
        /// <returns>0成功</returns>
        public override bool collectdata()
        {
            return true;
        }

        /// <summary>
        /// データを表示する。
        /// </summary>
        /// <returns>0成功</returns>
        public override bool show()
        {
            return true;
        }

        /// <summary>
        /// メニューボタン[ボタンNo.0～8]押下
        /// </summary>
        /// <param name="index">0～8</param>
        /// <returns>表示 0：BACKあり、初期画面 1：BACKなし</returns>
        public override int btnMenu_Click(int index)
        {
            int ret = 0;
            // Only menu button 0 acts. It returns SPECIAL only when both prompts were answered Yes
            // and the reset call succeeded; otherwise it returns 0 and the screen stays.
            if (index == 0)
            {
              if (sendData())
              {
                ret = SPECIAL;
              }
            }
            return ret;
        }

        /// <summary>
        /// メニューボタン[カラムNo.0～9]押下
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnCommand_Click(int index)
        {
            int ret = NOCHANGE;
            // ret was just set to NOCHANGE, so the NOCHANGE branch always runs: every command
            // button index goes back to the previous menu and returns DISPCHANGE.
            switch (ret)
            {
                case NOCHANGE:
                    prevMenu();
                    ret = DISPCHANGE;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// プルダウンボタン、combobox押下
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int selectChange(int index)
        {
            return DISPNORMAL;
        }

        /// <summary>
        /// マニュアルを表示する
        /// </summary>
        public override void dispManual()
        {
            String datFileName = getFilePath(Constant.DEVICE_SLX);
            manualShow(datFileName, SLXConstant.MANUAL_RESTORE_DEFAULT);
        }

        /// <summary>
        /// GSTハンド操作用InPutPad情報を設定する
        /// </summary>
        public override void setInputPadInfo(int index)
        {
        }

        /// <summary>
        /// HOME, SUMMARY, SETTING, VIEW and the back check all return NOCHANGE, so none of them
        /// leaves this screen.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return NOCHANGE;
        }

        public override int btnSummary_Click(int index)
        {
            return NOCHANGE;
        }

        public override int btnSetting_Click(int index)
        {
            return NOCHANGE;
        }

        public override int btnView_Click(int index)
        {
            return NOCHANGE;
        }

        public override int checkBack()
        {
            return NOCHANGE;
        }

		/// <summary>
		/// 出力値初期化確認
		/// </summary>
		/// <returns>True </returns>
		private bool sendData()
		{
			bool ret=false;
            // The reset needs two Yes answers in a row; each answer, Yes or No, is logged together
            // with its prompt text.
            if (CommonCommand.QuestionMessage(rm_.GetString("10406") ,"", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
                log_.write_log(Title, rm_.GetString("10406") + ", " + rm_.GetString("10079"));

                if (CommonCommand.QuestionMessage(rm_.GetString("10407"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
                    log_.write_log(Title, rm_.GetString("10407") + ", " + rm_.GetString("10079"));

					// The progress bar is opened with one step for the single reset call and is
					// closed before the success message, so the dialog is not shown behind it.
					comStack_.showProgress(1);
					// The reset result becomes the return value of sendData; the error code it
					// outputs is not examined.
					ret=com_.correct_reset(1,out ulong errcode);
					comStack_.closeProgress();
					if(ret)
					{
					    //ready
                        log_.write_log(title_, rm_.GetString("10408") );
                        CommonCommand.InformationMessage(rm_.GetString("10409") ,"");

                        log_.write_log(Title, rm_.GetString("10409") + ", " + rm_.GetString("10232"));
                    }
				}
                else
                {
                    log_.write_log(Title, rm_.GetString("10407") + ", " + rm_.GetString("10080"));
                }
            }
			else
            {
                log_.write_log(Title, rm_.GetString("10406") + ", " + rm_.GetString("10080"));
            }
			return ret;
		}

        /// <summary>
        /// 前のメニューを表示する。
        /// </summary>
        protected void prevMenu()
        {
            // Only the session attribute is set here; the caller performs the actual screen switch
            // when it receives DISPCHANGE.
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
        }

        /// <summary>
        /// ScreenControlを取得する。
        /// </summary>
        /// <returns>取得したScreenControlを返す。</returns>
        private ScreenControl GetInstance()
        {
            ScreenControl sc = new ScreenControl();
            sc.ButtonList = new ColControl[1];
            sc.LabelList = new ColControl[2];
            sc.CmdButtonList = new ColControl[1];
        
            return sc;
        }
	}
}
