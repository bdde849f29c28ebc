/*
 * Switches the device between two DE modes after two confirmations. The mode read from the
 * database picks which confirmation and trace texts are used. The switch reads the DE
 * configuration, flips it in the database and writes it back. It then repeats the NVM write every
 * 3 seconds while it reports 1, presses the switch mode and waits 8 seconds. DataSet puts the
 * current mode into label[26] when the screen is built.
 */
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    public class DSTJChangeDeAna : CorrectForm
    {
        // リソース
        private ResourceManager rm;

        public DSTJChangeDeAna()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

        }

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Only menu index 7 does anything. It returns 9 after a completed switch or a failed
        /// switch-mode write, and 0 when the user cancels or the read, configuration write or NVM
        /// write fails.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            int ret = 0;
            LogOut lg = LogOut.GetInstance();
            switch (index)
            {
                //6:デジタル・アナログ設定切替
                case 7:
                    DSTJDatabase db = (DSTJDatabase)comStack_.db;
                    // The mode is read before changeDE_ANA flips it, so a mode of 0 picks the
                    // first text pair and logMessage describes the change away from that mode.
                    int de = db.getDEMode();
                    string confirmMessage = "";
                    string logMessage = "";
                    if(de == 0)
                    {
                        confirmMessage = rm.GetString("10324");
                        logMessage = rm.GetString("10326");
                    } else {
                        confirmMessage = rm.GetString("10325");
                        logMessage = rm.GetString("10327");                        
                    }
                    // 「設定切替を実行しますか？」
                    if (CommonCommand.QuestionMessage(confirmMessage, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        lg.write_log(Title, confirmMessage + ", " + rm.GetString("10079"));
                        // A second Yes is needed before any device traffic starts; each answer is
                        // traced as the question text plus the key 10079 for Yes or 10080 for No.
                        if (CommonCommand.QuestionMessage(rm.GetString("10394"), "", MessageBoxDefaultButton.Button2) ==  DialogResult.Yes)
                        {
                            lg.write_log(Title, rm.GetString("10394") + ", " + rm.GetString("10079"));                        
                            bool flag = false;
                            comStack_.showProgress(4);	// progressbarの表示変更

                            ulong nvmRet = 0;
                            ulong ulRet = 0;
                            // The current configuration is read first so that db.de_conf1 holds
                            // the device values that changeDE_ANA then alters and write_de_conf
                            // sends back.
                            if (comStack_.read_de_conf(true, 1, out ulRet))
                            {
                                db.changeDE_ANA();
                                if (comStack_.write_de_conf(1, db.de_conf1, out ulRet))
                                {
                                    bool nvmFlag = true;
                                    // Polls the NVM write: a false return stops with nvmFlag
                                    // false, any nvmRet other than 1 ends the wait, and nvmRet 1
                                    // advances the progress bar and retries after 3000 ms.
                                    while (true)
                                    {
                                        if (!comStack_.writeNVM(1, out ulRet, out nvmRet))
                                        {
                                            nvmFlag = false;
                                            break;
                                        }
                                        if(nvmRet != 1) break;
                                        comStack_.setAddProgressValue();	// プログレスバー加算処理
                                        System.Threading.Thread.Sleep(3000);
                                    }
                                    if (nvmFlag)
                                    {
                                        // NVMに書き込み成功したので、 HSC スイッチを押す。
                                        if (!comStack_.write_switch_mode(1, out ulRet))
                                        {	// 終了処理
                                            // When the switch write fails, the progress bar is
                                            // closed and the screen goes home before returning, so
                                            // the completion message and trace are skipped.
                                            comStack_.closeProgress();
                                            homeNoMsg();
                                            return 9;
                                        }
                                        // スイッチは、ボタンを押して終了だが、その後、切換表示にあわせて
                                        // 数秒待つ必要がある。
                                        System.Threading.Thread.Sleep(8000);
                                        // flag is only set once the NVM write and the switch press
                                        // have both succeeded, so it decides whether completion is
                                        // reported below.
                                        flag = true;
                                    }
                                }
                            }
                            // Reached after a failed configuration read, a failed configuration
                            // write, a failed NVM write or a success, so the progress bar is
                            // always closed here; only the success path shows a message.
                            comStack_.closeProgress();
                            if (flag)
                            {
                                // traceで設定を残す。
                                WriteLog(logMessage);

                                // 「切換が終了しました。」
                                CommonCommand.InformationMessage(rm.GetString("10166"), "");
                                lg.write_log(Title, rm.GetString("10166") + ", OK");
                                homeNoMsg();
                                ret = 9;
                            }
                        }else{
                            lg.write_log(Title, rm.GetString("10394") + ", " + rm.GetString("10080"));
                        }

                    }
                    else
                    {
                        lg.write_log(Title, confirmMessage + ", " + rm.GetString("10080"));
                    }

                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Command index 1 goes back to the previous menu and returns 1; any other index returns 0.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int ret = index;
            if (ret == 1)
            {
                // コマンドボタン「戻る」
                prevMenu();
                return 1;
            }

            return 0;

        }

        public override int selectChange()
        {
            return 0;
        }
        /// <summary>
        /// 保存・表示データの収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            bool ret = true;

            return ret;
        }

        /// <summary>
        /// Shows key 10345 when the mode is 0 and key 10004 otherwise, and traces the shown text
        /// after the key 10344 label.
        /// </summary>
        protected void DataSet()
        {
            LogOut lg = LogOut.GetInstance();
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            int de = db.getDEMode();
            string deMode = "";
            if (de == 0)
            {
                label[26].Caption = rm.GetString("10345");
                deMode = rm.GetString("10345");
            }
            else
            {
                label[26].Caption = rm.GetString("10004");
                deMode = rm.GetString("10004");
            }

            //Trace出力
            lg.write_log(Title, rm.GetString("10344") + " " + deMode);

        }

        /// <summary>
        /// 最終入力の表示
        /// </summary>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10074");

            topButton[6] = new ColControl(rm.GetString("10159"), "", 1, true, 0, null);
            label[25] = new ColControl(rm.GetString("10344"), "", 0, true, 0, null);
            // label[26] must exist before DataSet runs on the next line, because DataSet writes
            // its Caption.
            label[26] = new ColControl("", "", 0, true, 0, null);
            DataSet();


            //commandbutton
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);

            return false;
        }

        /// <summary>
        /// Opens the DE/analog manual from the DSTJ device file path.
        /// </summary>
        public override void dispManual()
        {
            string dir = getFilePath(Constant.DEVICE_DSTJ);
            manualShow(dir, Constant.MANUAL_DEANA);
        }

        private void WriteLog(string msg)
        {
            LogOut lg = LogOut.GetInstance();
            lg.write_log(Title, msg);
        }

        /// <summary>
        /// 選択画面（個別）変更時コントロール
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int selectChange(int index)
        {
            return 0;
        }

        public override int btnHome_Click(int index)
        {
            return 0;
        }

        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        public override int btnView_Click(int index)
        {
            return 0;
        }
    }
}
