/*
 * Runs a correction page where each of three menu actions sends one correction command to the
 * device through comStack_. After a second confirmation it re-reads output and input for display.
 * designDisplay and show both load the unit list into unitTemp, find the current unit's index in
 * it and store that unit in the session, so pullDown[2], db.Unit and the session attribute start
 * in agreement. selectChange keeps them in step when another unit is picked. Readings are kept in
 * Output and Input, so a unit change redraws without a device read. collectdata can also clear
 * output mode on the device before the page is used.
 */
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

using Selrinia.Comm.SFCabst.com;

namespace Selrinia.ATT.form
{
    /// <summary>
    /// 帳票名称：ゼロ補正
    /// 帳票名称：スパン補正
    /// 帳票名称：パージ補正
    /// 帳票ファイル名：ATTCorrect.cs
    /// </summary>
    public class ATTCorrect : CorrectForm
    {
        #region プリイベント処理
        /// <summary>
        /// Device resource strings; every caption, prompt and log text on this page is looked up
        /// here by key.
        /// </summary>
        private System.Resources.ResourceManager rm;
        private Selrinia.Comm.SFCabst.LogOut log;
        /// <summary>
        /// Names of the selectable units, filled by db.getUnitTempInfo and shared by the unit
        /// pull-down and by db.getSelectIndex, which turns a name into its position in this array.
        /// </summary>
        private string[] unitTemp;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ATTCorrect()
        {
            // The resource manager is fetched once from the application attributes, so it must
            // already be registered there when the form is constructed.
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        /// <summary>
        /// 画面情報の設定。
        /// </summary>
        /// <returns>true:正常  false:異常</returns>
        public override bool show()
        {
            UnitTemp ut = new UnitTemp();
            SessionContext session = app_.getSession();
            ATTDatabase db = (ATTDatabase)comStack_.db;

            // Reloads the unit list and current unit before the pull-down is filled, so the list
            // shown matches the database object at display time rather than the one captured in
            // designDisplay.
            db.getUnitTempInfo(out unitTemp, out ut);
            // db.Unit becomes the position of the current unit's name inside unitTemp; the same
            // index selects the pull-down entry below and is passed to the input conversion.
            db.Unit = db.getSelectIndex(ut.selriniaName, unitTemp);

            session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, ut);
            pullDown[2].ListItem = unitTemp;
            pullDown[2].Listindex = db.Unit;
            pullDown[2].RecycleFlg = true;

            // Redraws the two value labels from the stored Output and Input without writing a log
            // line, which is the only difference between DataSet2 and DataSet.
            DataSet2(Output, Input, db.Unit);

            return false;

        }

        /// <summary>
        /// 画面情報の設定。
        /// </summary>
        /// <returns>true:正常  false:異常</returns>
        public override bool designDisplay()
        {
            UnitTemp ut = new UnitTemp();
            ATTDatabase db = (ATTDatabase)comStack_.db;
            SessionContext session = app_.getSession();
            // Same unit lookup as show, done first so db.Unit is known when pullDown[2] is created
            // with it as its initial index.
            db.getUnitTempInfo(out unitTemp, out ut);
            db.Unit = db.getSelectIndex(ut.selriniaName, unitTemp);
            session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, ut);


            title_ = rm.GetString("10065");
            topButton[0] = new ColControl(rm.GetString("10270"), "", 1, true, 0, null);
            topButton[1] = new ColControl(rm.GetString("10271"), "", 1, true, 0, null);
            topButton[2] = new ColControl(rm.GetString("10272"), "", 1, true, 0, null);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            label[3] = new ColControl(rm.GetString("10008"), "", 0, true, 0, null);
            // Labels 4 and 7 start empty and later receive the converted output and input values
            // from DataSet or DataSet2; write_log reads their captions back.
            label[4] = new ColControl("", "", 2, true, 0, null);
            label[5] = new ColControl(rm.GetString("10013"), "", 0, true, 0, null);
            label[6] = new ColControl(rm.GetString("10009"), "", 0, true, 0, null);
            label[7] = new ColControl("", "", 2, true, 0, null);

            pullDown[2] = new ColControl("", "", 0, true, db.Unit, unitTemp);

            bool[] btnEnabled = { true, true, true, true, true, true, true, true, true, true, true, true, true, true };
            ButtonEnabled = btnEnabled;


            return true;

        }

        /// <summary>
        /// ／機能メニュー押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0:正常</returns>
        public override int btnMenu_Click(int index)
        {
            int ret = 0;
            // Menu indexes 1, 2 and 3 map to the three correction commands; any other index does
            // nothing and still returns 0.
            switch (index)
            {
                case 1:
                    btnMenuClick1();
                    break;
                case 2:
                    btnMenuClick2();
                    break;
                case 3:
                    btnMenuClick3();
                    break;

            }

            return ret;

        }

        private void btnMenuClick1()
        {
            // Each correction follows one sequence: confirm, log the answer, send the command,
            // then ask a second question before re-reading values. Declining the first question
            // sends nothing, and a failed command skips the second question. Each answer is logged
            // as the prompt text followed by one of two result strings.
            if (CommonCommand.QuestionMessage(rm.GetString("10273") , "",MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(this.Title, rm.GetString("10273") + ", " + rm.GetString("10079"));
                if (collectdata2())
                {
                    if (CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(this.Title, rm.GetString("10121") + ", " + rm.GetString("10079"));
                        // The re-read goes through readData, which neither checks output mode nor
                        // leaves the page on failure, unlike collectdata.
                        readData();

                    }
                    else
                        log.write_log(this.Title, rm.GetString("10121") + ", " + rm.GetString("10080"));
                }
            }
            else
            {
                log.write_log(this.Title, rm.GetString("10273") + ", " + rm.GetString("10080"));
            }
        }

        private void btnMenuClick2()
        {
            // Same flow as btnMenuClick1, using collectdata3 and its own prompt.
            if (CommonCommand.QuestionMessage(rm.GetString("10274") , "",MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(this.Title, rm.GetString("10274") + ", " + rm.GetString("10079"));
                if (collectdata3())
                {
                    if (CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(this.Title, rm.GetString("10121") + ", " + rm.GetString("10079"));
                        readData();
                    }
                    else
                        log.write_log(this.Title, rm.GetString("10121") + ", " + rm.GetString("10080"));
                }
            }
            else
            {
                log.write_log(this.Title, rm.GetString("10274") + ", " + rm.GetString("10080"));
            }

        }

        private void btnMenuClick3()
        {
            // Same flow again, using collectdata4 and its own prompt.
            if (CommonCommand.QuestionMessage(rm.GetString("10120") , "",MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(this.Title, rm.GetString("10120") + ", " + rm.GetString("10079"));
                if (collectdata4())
                {
                    if (CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(this.Title, rm.GetString("10121") + ", " + rm.GetString("10079"));
                        readData();

                    }
                    else
                        log.write_log(this.Title, rm.GetString("10121") + ", " + rm.GetString("10080"));
                }
            }
            else
            {
                log.write_log(this.Title, rm.GetString("10120") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// コマンドボタン押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0:正常</returns>
        public override int btnCommand_Click(int index)
        {
            // Only index 1 leaves the page; returning 1 there tells the caller navigation has
            // already happened, while every other index returns 0.
            switch (index)
            {
                case 1:
                    prevMenu();
                    return 1;
                // 閉じる処理のため、コマンドの応答を待たずに終了
                case 2:
                    // Re-reads output and input without the output-mode check that collectdata
                    // performs.
                    readData();
                    break;
                case 4:
                    nonVol();
                    break;

            }
            return 0;

        }

        /// <summary>
        /// 単位変更時の処理
        /// </summary>
        public override int selectChange()
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;
            SessionContext session = app_.getSession();
            // The selected name is read from the pull-down's own list and then converted to an
            // index in unitTemp; show assigns unitTemp as that list, so both indexes point at the
            // same name.
            string selriniaName = pullDown[2].ListItem[pullDown[2].Listindex];
            UnitTemp ut = db.getSelectUnit(selriniaName);
            session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, ut);

            db.Unit = db.getSelectIndex(selriniaName, unitTemp);

            // Redraws from the stored Output and Input, so changing unit only reconverts the last
            // readings for display, and DataSet logs the result.
            DataSet(Output, Input, pullDown[2].Listindex);
            return 0;
        }

        /// <summary>
        /// 取説手順書の表示。
        /// </summary>
        public override void dispManual()
        {
            string file = getFilePath(Constant.DEVICE_ATT);
            manualShow(file, Constant.MANUAL_CORRECT);
        }

        #endregion

        /// <summary>
        /// データ収集を行う。
        /// </summary>
        public override bool collectdata()
        {
            bool ret = false;
            ulong err = 0;
            float output = 0, input = 0;
            bool change = false;

            ATTDatabase db = (ATTDatabase)comStack_.db;
            comStack_.showProgress(4);

            // Output and input are both read first; if either read fails ret stays false and
            // control falls straight through to End without any output-mode check.
            if (comStack_.readOutput(1, out err, out output))
            {
                if (comStack_.readInput(1, out err, out input))
                {

                    // Bit 0 of db.gs decides whether the status needs checking at all; with it
                    // clear the progress bar is completed and collection succeeds.
                    int output_mode = db.gs & 0x01;

                    // 出力モードが設定されていれば、解除する
                    // 出力モード解除後に通信が失敗してしまうと、次回表示時に出力モードの
                    // 解除ができないため、解除しなければならい場合は、データ収集を失敗させます。
                    if (output_mode == 1)
                    {
                        // The status read comes before db.status is examined below; if it fails,
                        // collection is aborted.
                        if (!comStack_.readStatus(true, 1, out err))
                        {
                            ret = false;
                            goto End;

                        }
                        // When bit 0x40 of the second status byte is set, the user is asked to
                        // clear output mode. For example, status[1] = 0x45 gives 0x45 & 0x40 =
                        // 0x40 and prompts, while 0x05 gives 0 and collection succeeds without a
                        // prompt.
                        byte head_l = (byte)(db.status[1]);
                        int bit = 0x40;
                        int chk = head_l & bit;
                        if (chk == bit)
                        {
                            if (CommonCommand.QuestionMessage(rm.GetString("10324"), "",
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                log.write_log(title_, rm.GetString("10324") + "," + rm.GetString("10079"));
                                if (!comStack_.clr_output_mode(1, out err))
                                {
                                    ret = false;
                                    goto End;
                                }
                                // change records only that the clear command succeeded, so the log
                                // line after End is written only in that case.
                                change = true;
                            }
                            else
                            {
                                log.write_log(title_, rm.GetString("10324") + "," + rm.GetString("10080"));
                                // Declining the clear advances the progress bar but still fails
                                // collection, which leads to the page being left through
                                // btnCommand_Click(1).
                                comStack_.setProgressValue();
                                ret = false;
                                goto End;
                            }
                        }
                        else
                        {
                            comStack_.setProgressValue();
                        }
                    }
                    else
                    {
                        comStack_.setProgressValue(100);
                    }
                    ret = true;
                }
            }

        // Every path, success or failure, reaches this label, so the progress window is closed
        // before any logging or navigation.
        End:

            comStack_.closeProgress();

            if (change)
                log.write_log(this.Title, rm.GetString("10227"));

            if (ret)
            {
                // Labels and stored values are updated only when ret is true and err is 0.
                if (err == 0)
                {
                    Output = output;
                    Input = input;
                    DataSet(output, input, pullDown[2].Listindex);
                }
            }
            else
            {
                // Any failure, including a declined clear, leaves the page by reusing the index 1
                // command handler, so prevMenu runs from here.
                btnCommand_Click(1);
            }


            return ret;
        }

        /// <summary>
        /// データ収集を行う。(裏処理)
        /// </summary>
        private bool readData()
        {
            // A failure here only leaves the labels as they were; the page stays open.
            bool ret = false;

            comStack_.showProgress(2);

            ulong err = 0;
            float output = 0, input = 0;

            if (comStack_.readOutput(1, out err, out output))
            {
                if (comStack_.readInput(1, out err, out input))
                {
                    ret = true;
                }
            }
            comStack_.closeProgress();

            // The update depends on err alone, not on ret.
            if (err == 0)
            {
                Output = output;
                Input = input;
                DataSet(output, input, pullDown[2].Listindex);
            }

            return ret;

        }

        /// <summary>
        /// データ収集を行う。
        /// </summary>
        public bool collectdata2()
        {
            bool ret = false;

            this.comStack_.showProgress(1);
            ulong err = 0;

            // The progress window is closed before logging, and the log entry is written only when
            // the command reported success. btnMenuClick1 uses ret to decide whether to offer the
            // re-read.
            if (this.comStack_.correct_lrv(1, out err))
            {
                ret = true;
            }

            this.comStack_.closeProgress();

            if (ret)
            {
                correspond_write_log(rm.GetString("10124"));
            }
            return ret;

        }

        /// <summary>
        /// Same pattern as collectdata2, sending correct_span and logging its own text.
        /// </summary>
        public bool collectdata3()
        {
            bool ret = false;

            this.comStack_.showProgress(1);
            ulong err = 0;

            if (this.comStack_.correct_span(1, out err))
            {
                ret = true;
            }

            this.comStack_.closeProgress();

            if (ret)
            {
                correspond_write_log(rm.GetString("10125"));
            }
            return ret;

        }

        /// <summary>
        /// Same pattern as collectdata2, sending correct_reset and logging its own text.
        /// </summary>
        public bool collectdata4()
        {
            bool ret = false;

            this.comStack_.showProgress(1);
            ulong err = 0;

            if (this.comStack_.correct_reset(1, out err))
            {
                ret = true;
            }

            this.comStack_.closeProgress();

            if (ret)
            {
                correspond_write_log(rm.GetString("10126"));
            }
            return ret;

        }

        /// <summary>
        /// データをセットする。
        /// </summary>
        private void DataSet(float ot,float inp,int selectIndex)
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;

            // Output is converted without the unit, while the input conversion receives
            // selectIndex, so the unit choice affects only label 7.
            string temp = db.getOutput(ot);
            label[4].Caption = temp;
            label[7].Caption = db.getInput(selectIndex,inp);

            // Logging here means every DataSet call, including a unit change, writes a log line;
            // show uses DataSet2 to avoid that.
            write_log();
        }

        private void DataSet2(float ot, float inp, int selectIndex)
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;
            string temp = db.getOutput(ot);
            label[4].Caption = temp;
            label[7].Caption = db.getInput(selectIndex, inp);

        }

        /// <summary>
        /// ログの書き込みを行う。
        /// </summary>
        private void write_log()
        {
            LogOut log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            // The line is assembled from the current label captions and the selected unit name, so
            // it must run after DataSet has set the captions.
            log.write_log(Title, rm.GetString("10008") + " " + label[4].Caption + " " +
                            rm.GetString("10013") + ", " + rm.GetString("10009") + " " +
                            label[7].Caption +" "+
                            this.pullDown[2].ListItem[pullDown[2].Listindex]);
           
        }
        private void correspond_write_log(string str)
        {
            LogOut log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            log.write_log(Title, str);
        }

        private bool checkBack()
        {
            // Uses db.status as currently held, without a new status read, to decide whether
            // output mode must be cleared on leaving.
            ATTDatabase db = (ATTDatabase)comStack_.db;

            bool ret = true;

            byte head_l = (byte)(db.status[1]);
            int bit = 0x40;
            int chk = head_l & bit;
            if (chk == bit)
            {
                if (CommonCommand.QuestionMessage(rm.GetString("10323"), "",
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10323") + "," + rm.GetString("10079"));
                    this.comStack_.showProgress(1);
                    ulong err;
                    // The method returns false only when this clear command fails; a clear bit or
                    // a declined prompt both return true.
                    if (!comStack_.clr_output_mode(1, out err))
                    {
                        ret = false;
                    }
                    this.comStack_.closeProgress();

                    if (ret)
                    {
                        log.write_log(this.Title, rm.GetString("10227"));
                    }


                }
                else
                {
                    log.write_log(title_, rm.GetString("10323") + "," + rm.GetString("10080"));
                    ret = true;
                }
            }

            return ret;

        }

        /// <summary>
        /// ／トップランク押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0:正常</returns>
        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// ミニボタンの[機種選択]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnHome_Click(int index)
        {
            int ret = 0;

            // Index 9 runs checkBack first; every index returns 0.
            switch (index)
            {
                case 0: //機種選択画面
                    ret = 0;
                    break;
                case 9: //戻る
                    checkBack();
                    ret = 0;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// ミニボタンの[設定]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnSetting_Click(int index)
        {
            int ret = 0;

            return ret;
        }

        /// <summary>
        /// ミニボタンの[サマリー]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnSummary_Click(int index)
        {
            int ret = 0;

            return ret;
        }

        /// <summary>
        /// ミニボタンの[描画]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnView_Click(int index)
        {
            int ret = 0;


            return ret;
        }
    }
}
