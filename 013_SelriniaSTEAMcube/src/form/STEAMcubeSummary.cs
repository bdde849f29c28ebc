/*
 * Shows the instrument's current readings and, on the first display after communication starts,
 * prepares the instrument before reading it. designDisplay must run before collectdata: it loads
 * db_ from the communication stack and takes firstDisp_ from the session flag that readData clears
 * after a successful first pass. collectdata calls readData, which on the first display checks the
 * transmitter type, reads status2, clears each calibration, input, output or pulse condition it
 * finds there and rereads status2. After that it reads the master data only when needed, then the
 * flow total, flow value and output. A right-column button runs readData2, a shorter re-read of
 * just those three values, and both paths end in setData and a log line.
 */
namespace Selrinia.STEAMcube.form
{
    using System;
    using System.Resources;

    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.com;
    using Selrinia.Comm.SFCabst.form;
    using Selrinia.Comm.SFCabst.util;

    using System.Windows.Forms;

    /// <summary>
    /// 現在値表示画面
    /// </summary>
    public class STEAMcubeSummary : SeparateSetting
    {
        ResourceManager rm_;
        SessionContext session_;
        STEAMcubeDatabase db_;
        LogOut log_;

        /** 積算値 */
        private int flow_total_;

        /** 流量値 */
        private float flow_value_;

        /** 変換アナログ */
        private float output_;
        private bool firstDisp_ = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STEAMcubeSummary() : base()
        {
            // Builds this device's resource manager from the assembly that holds this class and
            // publishes it as APPLICATION_DEVICE_RESMNG; the constructors of the version and tag
            // screens read that attribute, so they get this manager only when this screen was
            // constructed before them.
            System.Reflection.Assembly asm = this.GetType().Assembly;
            rm_ = new ResourceManager(ResourceInfo.getResourceName(), asm);
            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, rm_);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
        }

	    /// <summary>
	    ///	可視メソッド
	    /// </summary>
	    /// <returns>可視時はtrue,不可視はfalse</returns>
	    public override bool show()
	    {
            return false;
	    }

        /// <summary>
        /// ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int cmdButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int midButton_Click(int index)
        {
            return 0;

        }
        /// <summary>
        /// コンボボックスが変更された時に呼ばれる
        /// </summary>
        /// <param name="id"> 変更されたコンボボックスにより固有の整数 </param>
        /// <returns> プロシージャの制御用の戻り値（表示はされない） </returns>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }
        

        /// <summary>
        /// ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int rightButton_Click(int index)
        {
            // Any right-column button, whatever its index, does the quick re-read; rows 0, 1 and 3
            // are logged only when all three reads succeed, and the method always returns 0.
            bool ret = false;
            ret = readData2();
            if (ret)
            {
                writeLog2();
            }
            return 0;
        }
        /// <summary>
        /// コンボボックスが変更された時に呼ばれる
        /// </summary>
        /// <param name="id"> 変更されたコンボボックスにより固有の整数 </param>
        /// <returns> プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int rightCombobox_Change(int index)
        {
            return 0;
        }


	    /// <summary>
	    ///	画面表示データ収集処理
	    /// </summary>
	    /// <returns>true ; 成功<br/>
	    ///          false; エラー終了</returns>
	    public override bool collectdata()
	    {
		    bool completed = false;

		    SessionContext session = app_.getSession();

		    // When ComStack.Mode is 1, the screen does no communication: it shows and logs the
		    // message, leaves for the home screen and reports failure.
		    if(ComStack.Mode == 1)
		    {
			    InfoMsg(rm_.GetString("10408"));
			    homeNoMsg();
			    return completed;
		    }
		    
		    completed = readData();
		    
            if (completed)
		    {
                writeLog();
            }
            else 
            {
                // A failed read on the first display sends the user home without a further
                // message; on later displays the screen stays and keeps its previous values,
                // because setData runs only after every read has succeeded.
                if (firstDisp_)
                {
                    homeNoMsg();
                }
            }
		    return completed;
	    }

        private bool readData()
        {
                bool ret = false;

                // The typed stack gives access to the device-specific reads (transmitter type,
                // status2, the mode clears and the direct value reads) that the base stack type
                // does not declare.
                STEAMcubeCommunication comStack = (STEAMcubeCommunication)comStack_;

                // プログレスバーの表示
                int Progress = 5;
                // The step count follows the regular path: the master read or its skip, total,
                // value, the analog-output read or its skip, and the output give 5. The first
                // display adds eight more: transmitter type, status2 or its skip, calibration, two
                // input steps, output, pulse and the status2 reread, giving 13. Each branch that
                // skips a read calls setProgressValue instead, so every path advances the bar the
                // same number of times.
                if (firstDisp_)
                {
                    Progress = 13;
                }

                comStack_.showProgress(Progress);
                ulong id = 0;

                #region 初回表示時 通信
                // アドレスチェック&バッファリード（status2のみ）
                if (firstDisp_)
                {
                    // Every failure on this first-display path closes the progress bar before
                    // returning false, so the bar is never left open.
                    if (comStack.read_expanded_trn_type(false, 1, out id))
                    {
                        // Any transmitter type other than 160 stops the first display with an
                        // information message, before status2 is read or anything is cleared.
                        if (db_.getExpTrnType() != 160)
                        {
                            CommonCommand.InformationMessage(rm_.GetString("10455"),"");
                            comStack_.closeProgress();
                            return false;
                        }


                        // status2 is read here only when the low bit of gs is set; with the bit
                        // clear, the clear methods below test whatever status2 bytes the database
                        // already holds.
                        int value = db_.gs & 1;
                        if (value == 1)
                        {
                            if (!comStack.read_status2(true, 1, out id))
                            {
                                comStack_.closeProgress();
                                return false;
                            }
                        }
                        else 
                        {
                            comStack_.setProgressValue();
                        }
                        // The four clears run in a fixed order, and the first failure ends the
                        // whole read. Each one shows its own message when its status bit is set,
                        // and otherwise only advances the progress bar.
                        if (clearCalibMode() == false)
                        {
                            comStack_.closeProgress();
                            return false;
                        }

                        if (clearInputMode() == false)
                        {
                            comStack_.closeProgress();
                            return false;
                        }

                        if (clearOutputMode() == false)
                        {
                            comStack_.closeProgress();
                            return false;
                        }

                        if (clearPulseMode() == false)
                        {
                            comStack_.closeProgress();
                            return false;
                        }

                        // status2 is read again so the database holds the status as it stands
                        // after the clears.
                        if (!comStack.read_status2(true, 1, out id))
                        { 
                            comStack_.closeProgress();
                            return false;
                        }

                        // Clearing the session flag makes the next designDisplay set firstDisp_ to
                        // false, so later displays skip this preparation; the flag is cleared only
                        // when every first-display step has succeeded.
                        session_.setAttribute(Constant.SESSION_START_COM, false);
                    }
                    else
                    {
                        comStack_.closeProgress();
                        return false;
                    }
                }
                #endregion
                // マスターリード
                if (db_.flow_total_unit_reading == false
                    || db_.flow_value_unit_reading == false
                    || db_.feulo_reading == false
                    || db_.feuhi_reading == false
                    || db_.peu_reading == false
                    || db_.pulse_weight_reading == false
                    || db_.pulse_width_reading == false
                    || db_.temp_correct_reading == false)
                {
                    // The master data is read when any of the eight reading flags is false, for
                    // example after the flow-total unit has not yet been read; when all eight are
                    // true, the read is skipped and only the bar advances.
                    if (!comStack.read_steam_database(false, 1, out id))
                    { 
                        comStack_.closeProgress();
                        return false;
                    }
                }
                else
                {
                    comStack_.setProgressValue();
                }

                int value_flow_total;
                float value_flow_value;
                float value_output;

                // 積算値、流量値読込
                if (comStack.read_flow_total_direct(false, 1, out id, out value_flow_total))
                {
                    if (comStack.read_flow_value_direct(false, 1, out id, out value_flow_value))
                    {
                        // アナログ出力情報の読込
                        if (!db_.analog_output_reading)
                        {
                            // The analog-output settings are read once, while
                            // analog_output_reading is false; the converted output value itself is
                            // read on every pass.
                            if (comStack.read_analog_output(false, 1, out id))
                            {
                                if (comStack.readOutput(1, out id, out value_output))
                                {
                                    // The three fields change only after the total, value and
                                    // output reads have all succeeded, so a partial failure leaves
                                    // the earlier values and the screen untouched.
                                    flow_total_ = value_flow_total;
                                    flow_value_ = value_flow_value;
                                    output_ = value_output;

                                    // データ表示
                                    setData();

                                    ret = true;
                                }
                            }
                        }
                        else
                        {
                            comStack_.setProgressValue();
                        
                            if (comStack.readOutput(1, out id, out value_output))
                            {
                                flow_total_ = value_flow_total;
                                flow_value_ = value_flow_value;
                                output_ = value_output;

                                // データ表示
                                setData();

                                ret = true;
                            }
                        
                        }
                    }
                }


            comStack_.closeProgress();
            return ret;
        }


        private bool readData2()
        {
            // No transmitter check, status clearing or master read happens here; it relies on the
            // database already filled by readData, so its bar has three steps: total, value and
            // output.
            bool ret = false;

            STEAMcubeCommunication comStack = (STEAMcubeCommunication)comStack_;
            
            // プログレスバーの表示
            comStack_.showProgress(3);
            ulong id = 0;

            int value_flow_total;
            float value_flow_value;
            float value_output;

            // 積算値、流量値読込
            if (comStack.read_flow_total_direct(false, 1, out id, out value_flow_total))
            {
                if (comStack.read_flow_value_direct(false, 1, out id, out value_flow_value))
                {                            
                    if (comStack.readOutput(1, out id, out value_output))
                    {
                        // As in readData, the fields and screen change only when all three reads
                        // succeed.
                        flow_total_ = value_flow_total;
                        flow_value_ = value_flow_value;
                        output_ = value_output;

                        // データ表示
                        setData();

                        ret = true;
                    }
                }
            }

            comStack_.closeProgress();
            return ret;
        }
        
        /// <summary>
        /// 画面表示設定
        /// <p> 共通設定、及びtitleLabelへのデータ設定は、 この前で行われます。 </p>
        /// <p> 又、戻り値がtrueの場合、ボタンの再表示は行いません。
        /// 必要に応じて行ってください </p>
        /// </summary>
        /// <returns> 特殊な表示の場合、およびボタンの再設定は不要なときはtrue<br/>
        ///  　       通常の表示設定時はfalse </returns>
        public override bool designDisplay()
        {
            System.Reflection.Assembly asm = this.GetType().Assembly;
            // db_ is taken here and used by readData, setData and the clear methods, so
            // collectdata and the right-column buttons depend on this method having run first.
            db_ = (STEAMcubeDatabase)comStack_.db;

            // Copies the session flag into firstDisp_, which readData and collectdata then use to
            // choose the longer first-display path and its failure handling.
            firstDisp_ = (bool)session_.getAttribute(Constant.SESSION_START_COM);

            // 単位リストの選択肢作成処理
            if (firstDisp_)
            {
                // On the first display the unit-list choices are loaded and three unit codes are
                // set to fixed values before any reading takes place.
                STEAMcubeUnitListSetting settingClass = STEAMcubeUnitListSetting.GetInstance();
                settingClass.Load();

                db_.Unit_DP = 1;//01:0.01% 固定
                db_.Unit_PP = 3;//03:0.01kP 固定
                db_.Unit_Temp = 0;//1.0℃
            }
            
            // 画面抬頭
            title_ = rm_.GetString("10001");

            // 各行のラベル
            setTitle(0, rm_.GetString("10414"));
            setTitle(1, rm_.GetString("10415"));
            setTitle(2, rm_.GetString("10416"));
            setTitle(3, rm_.GetString("10417"));
            // Row 3's unit label is set once here; setData changes only its value.
            setRightLabelCaption(3, rm_.GetString("10013"));
            setTitle(4, rm_.GetString("10418"));
            setTitle(5, "  " + rm_.GetString("10006"));
            setTitle(6, "  " + rm_.GetString("10010"));

            createRows(7, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.label);

            // 注釈表示
            setRightValue(4, rm_.GetString("10419"));
            
            // With all command buttons empty and the return value true, the base is told not to
            // redisplay the buttons.
            this.cmdButton_ = new string[] { "", "", "","" };
            
            return true;
        }

	    /// <summary>
	    ///	マニュアル表示処理
	    /// </summary>
	    public override void dispManual()
	    {
		    string fn = getFilePath(Constant.DEVICE_STEAMcube);
		    manualShow(fn, Constant.MANUAL_SUMMARY);

	    }

	    /// <summary>
	    ///	ログ出力
	    /// </summary>
	    private void writeLog()
	    {
		    SessionContext session = app_.getSession();
		    LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
		    log.Tag = comStack_.db.id;

		    // Logs the title, value and unit of all seven rows, each row's fields joined by spaces
		    // and the rows separated by commas.
		    log.write_log(this.Title, getTitle(0) + " " +  getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", " +
				                    getTitle(1) + " " +  getMidLabelCaption(1) + " " + getRightLabelCaption(1) + ", " +
				                    getTitle(2) + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2) + ", " +
				                    getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3) + ", " +
				                    getTitle(4) + " " +  getMidLabelCaption(4) + " " + getRightLabelCaption(4) + ", " +        
                                    getTitle(5) + " " + getMidLabelCaption(5) + " " + getRightLabelCaption(5) + ", " +
                                    getTitle(6) + " " + getMidLabelCaption(6) + " " + getRightLabelCaption(6));
	    }

        /// <summary>
	    ///	ログ出力
	    /// </summary>
	    private void writeLog2()
	    {
		    SessionContext session = app_.getSession();
		    LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
		    log.Tag = comStack_.db.id;

		    // Logs only rows 0, 1 and 3, the rows whose values the quick re-read changes.
		    log.write_log(this.Title, getTitle(0) + " " +  getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", " +
				                    getTitle(1) + " " +  getMidLabelCaption(1) + " " + getRightLabelCaption(1) + ", " +
				                    getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3));
	    }
	    /// <summary>
	    ///	繰り返し処理
	    /// </summary>
	    public override void timerRenew()
	    {
	    }

        #region 画面基本ボタン処理

        /// <summary>
        /// ホームボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>
        public override int btnHome_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 詳細設定ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 現在値表示ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// データ参照ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// データセット
        /// </summary>
        private void setData()
        {
            // 積算値
            setMidLabelCaption(0, flow_total_.ToString());
            // Units come from the database's unit codes, so they match the unit settings loaded by
            // the master read.
            setRightLabelCaption(0, db_.getUnitName_FlowTotal());

            // 流量値
            setMidLabelCaption(1, db_.getFlowValueString(flow_value_));
            setRightLabelCaption(1, db_.getUnitName_FlowValue());

            // アナログ出力
            setMidLabelCaption(2, db_.getAnalogOutputString());

            // 変換アナログ出力
            string strOut = db_.getOutput(Convert.ToSingle(output_));
            // The converted output string is parsed back to a number and checked against ±199.97.
            // For example, 200.00 or -200.00 is shown as the overflow text, while 199.97 is shown
            // as it is; a NaN result also fails both comparisons and becomes the overflow text.
            double dblOut = System.Convert.ToDouble(strOut);
            if (!(-199.97 <= dblOut) || !(199.97 >= dblOut))
            {
                strOut = Constant.OVER_FLOW;
            }
            setMidLabelCaption(3, strOut);

            // Feu-lo
            setMidLabelCaption(5, db_.getFeuloString());
            // Feu-lo and Feu-hi are shown in the flow-value unit.
            setRightLabelCaption(5, db_.getUnitName_FlowValue());

            // Feu-hi
            setMidLabelCaption(6, db_.getFeuhiString());
            setRightLabelCaption(6, db_.getUnitName_FlowValue());
        }

        /// <summary>
        /// 『⇒』ボタン条件確認
        /// </summary>
        private bool clearCalibMode()
        {
            bool ret = false;

            string msg = "";
            int flag = 0;

            // Byte 1 of status2 holds the two calibration bits tested below.
            byte switchData2 = db_.status2[1];

            STEAMcubeCommunication comm = (STEAMcubeCommunication)comStack_;

            // 如何校正モードフラグ
            if ((switchData2 & 0x01) == 0x01)
            {
                msg = rm_.GetString("10456");
                flag = 1;
            }
            else if ((switchData2 & 0x02) >> 1 == 1)
            {
                msg = rm_.GetString("10457");
                flag = 2;
            }

            if (flag != 0)
            {
                CommonCommand.InformationMessage(msg, "");

                ulong id = 0;
                // The flag value is passed on, so the clear command names the mode that was found.
                // The method fails only when that command fails; with neither bit set, it succeeds
                // after advancing the bar.
                if (comm.clr_calibration_mode(1, flag, out id))
                {
                    ret = true;
                }
            }
            else
            {
                comm.setProgressValue();
                ret = true;
            }
            return ret;
        }
        private bool clearInputMode()
        {
            bool ret = false;
            string msg = rm_.GetString("10458");
            byte switchData2 = db_.status2[1];

            // 差圧測定用 0：差圧 1：流速
            int ck1 = (switchData2 & 0x10) >> 4;
            int ck2 = (switchData2 & 0x20) >> 5;

            STEAMcubeCommunication comm = (STEAMcubeCommunication)comStack_;

            // One message covers both conditions, so with 0x30 it is shown once before both clears
            // run.
            if (ck1 == 1 || ck2 == 1)
            {
                CommonCommand.InformationMessage(msg, "");
            }

            ulong id = 0;
            if (ck1 == 1)
            {
                // The differential-pressure clear runs first, and its failure returns false before
                // the second clear is tried. Each skipped clear still advances the bar, keeping
                // this method at two steps.
                if (false == comm.clr_dp_input_mode(1, out id))
                {
                    return ret;
                }
            }
            else
            {
                comm.setProgressValue();
            }

            if (ck2 == 1)
            {
                if (false == comm.clr_pp_input_mode(1, out id))
                {
                    return ret;
                }
            }
            else
            {
                comm.setProgressValue();
            }
            ret = true;
            return ret;
        }
        private bool clearOutputMode()
        {
            bool ret = false;
            string msg = rm_.GetString("10459");
            // Output and pulse conditions are both tested in status2 byte 2: bit 4 here, and bit 7
            // (for example 0x80) in clearPulseMode.
            byte switchData2 = db_.status2[2];

            // 出力: アナログ出力不良
            int ck1 = (switchData2 & 0x10) >> 4;

            STEAMcubeCommunication comm = (STEAMcubeCommunication)comStack_;

            if (ck1 == 1)
            {
                CommonCommand.InformationMessage(msg, "");

                ulong id = 0;
                // Failure is reported only when the clear command fails; with the bit clear, the
                // method succeeds after advancing the bar.
                if (comm.clr_output_mode(1, out id))
                {
                    ret = true;
                }
            }
            else
            {
                comm.setProgressValue();
                ret = true;
            }

            return ret;
        }
        private bool clearPulseMode()
        {
            bool ret = false;
            string msg = rm_.GetString("10460");
            byte switchData2 = db_.status2[2];

            // 出力用： パルス出力不良
            int ck1 = (switchData2 & 0x80) >> 7;

            STEAMcubeCommunication comm = (STEAMcubeCommunication)comStack_;

            if (ck1 == 1)
            {
                CommonCommand.InformationMessage(msg, "");

                ulong id = 0;
                // As with the output clear, failure comes only from the clear command, and a clear
                // bit just advances the bar.
                if (comm.clr_pulse_output(1, out id))
                {
                    ret = true;
                }
            }
            else
            {
                comm.setProgressValue();
                ret = true;
            }

            return ret;
        }

        private void InfoMsg(string msg)
        {
            // The message is shown first and then logged under the screen title.
            CommonCommand.InformationMessage(msg, "");
            log_.write_log(title_, msg);
        }

    }
}
