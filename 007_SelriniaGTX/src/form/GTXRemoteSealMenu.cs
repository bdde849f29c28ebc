using System;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using System.Resources;
#if !_CORE
using System.Windows.Forms;
#endif //_CORE

namespace Selrinia.GTX.form
{
    public class GTXRemoteSealMenu : CorrectForm
    {
        ResourceManager rm;

        public GTXRemoteSealMenu()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// 画面構成
        ///   画面の情報を設定します。
        /// </summary>
        public override bool designDisplay()
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;

            title_ = rm.GetString("10169");

            topButton[6] = new ColControl(rm.GetString("10173"), "", 1, true, 0, null);
            topButton[7] = new ColControl(rm.GetString("10193"), "", 1, true, 0, null);
            topButton[8] = new ColControl(rm.GetString("10194"), "", 1, true, 0, null);

            ButtonEnabled = new bool[] {true, true, true, true,
                                        true, true, true, true,
                                        true, true, true, true, true};

            if (db.conf_damp >= 128)
            {
                ButtonEnabled[7] = false;
                ButtonEnabled[6] = false;
            }

            this.commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            this.commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);


            return true;
        }

        /// <summary>
        /// 上段ボタン押下
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>実行結果</returns>
        public override int btnMenu_Click(int index)
        {
            int ret = 0;
            switch (index)
            {
                case 7:           //Auto range
                    displayAutoRange();
                    ret = 1;
                    break;
                case 8:               //SET OUTPUT
                    displaySetOutput();
                    ret = 1;
                    break;
                case 9:        //Compensate Value
                    displayCompensate();
                    ret = 1;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// データのデータ収集
        /// </summary>
        public override bool collectdata()
        {
            return false;
        }
        public override int btnCommand_Click(int index)
        {
            switch (index)
            {
                case 1:      //Return
                    this.prevMenu();
                    return 1;

                case 4:      //General
                    nonVol();
                    break;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// HELP表示要求時の処理
        /// </summary>
        public override void dispManual()
        {
            String path = this.getFilePath(Constant.DEVICE_GTX);
            manualShow(path, Constant.MANUAL_REMOTE);
        }
        
        /// <summary>
        /// 手段 (コンボボックス [0]) 変更処理
        /// </summary>
        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// フォーム表示時
        /// </summary>
        public override bool show()
        {
            return false;
        }


        /// <summary>
        /// HOMEボタン押下
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// SETTINGボタン押下
        /// </summary>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// SUMMARYボタン押下
        /// </summary>
        /// 
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// VIEWボタン押下
        /// </summary>
        public override int btnView_Click(int index)
        {
            return 0;
        }

        private void displayAutoRange()
        {
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAutoRange);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAutoRange);
        }
        private void displaySetOutput()
        {
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySetOutput);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSetOutput);
        }
        private void displayHighPressurePosition()
        {
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayHighPressurePosition);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHighPress);
            session.setAttribute(Constant.SESSION_PRESSURE_POS, 0);
        }
        private void displayCompensate()
        {
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCompensate);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// 選択肢変更時処理(引数あり)
        /// </summary>
        /// <param name="index">コンボボックスインデックス</param>
        /// <returns>処理結果</returns>
        public override int selectChange(int index)
        {
            return 0;
        }
    }
}
