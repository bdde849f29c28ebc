/*
 * Reads configuration and live values from the device through the communication stack, then turns
 * them into labelled display rows and one operation-log line. collectdata skips each block whose
 * read flag in the database is already set. viewRead, started by button 1, rereads every block.
 * Both run a single-pass chain of reads that stops at the first failure, close the progress bar,
 * and on a zero status stamp current_ and call DataSet. DataSet builds the rows from the stored
 * database and from the four values cached in fields, with column widths that change when the OS
 * language is English. show rebuilds the rows from the cached values without touching the device,
 * and WriteLog1 flattens the rows into the log.
 */
using System;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using System.CodeDom;

namespace Selrinia.AVP.form
{
    /// <summary>
    /// The four float fields keep the latest mA, percent, travel and drive-signal readings. They
    /// start at 0 and change only when the matching individual read succeeds, so show() displays
    /// zeros until a read has run. com_ and db_ are re-cast from comStack_ at the start of each
    /// read method and reassigned in DataSet, so a maintainer should not assume they keep the
    /// object seen in an earlier call.
    /// </summary>
    public class AVPView : ViewForm
    {
        /// <summary>リソース管理</summary>
        private ResourceManager rm_;

        /// <summary>セッションオブジェクト</summary>
        private SessionContext session_;

        /// <summary> AVPデータベース </summary>
        private AVPDatabase db_;

        /// <summary> AVP通信スタック </summary>
        private AVPCommunication com_;

        /// <summary>データ保存用</summary>
        private String ViewSave = "CPadViewAvp";

        /// <summary>Ｍａ</summary>
        private float ma_ = 0f;
        /// <summary>％</summary>
        private float input_ = 0f;
        /// <summary>Ｔ</summary>
        private float travel_ = 0f;
        /// <summary>Ｄ</summary>
        private float signal_ = 0f;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AVPView()
        {
            // rm_ is taken from an application attribute, and every label and unit string in this
            // form is looked up through it. If the attribute is absent the cast yields null, and
            // the first GetString call throws.
            this.rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            this.session_ = app_.getSession();

            // ViewSave already holds its initial value here, because field initializers run before
            // the constructor body.
            this.SaveDirectory = this.ViewSave;
        }


        /// <summary>
        /// 現在値読込データ取得
        /// </summary>
        /// <returns>true(成功)、false(失敗)</returns>
        public override bool collectdata()
        {
            //----------------------------------
            // 各読込処理
            //----------------------------------
            this.com_ = (AVPCommunication)this.comStack_;
            // On success this fills current_ and rebuilds the rows. It returns true only when
            // every attempted read succeeded and readStatus returned true. A true result with a
            // non-zero status still returns true but leaves current_, the rows and the log
            // untouched. A failed read resets the flow conversion arrays so that the next call
            // rereads them.
            this.db_ = (AVPDatabase)this.comStack_.db;
            // retValue stays false unless the final readStatus succeeds. Each call overwrites ret,
            // so after the block ret holds the status of the last call made.
            bool retValue = false;
            ulong ret = 0;
            float ma = 0f;
            float percent = 0f;
            float travel = 0f;
            float signal = 0f;
            float temp = 0f;
            // The progress total equals the number of read steps. There are 11 fixed steps: ten
            // reads from readBasicDatabase through read_drive_signal, plus readStatus. Seven are
            // added for the GPID reads and sixteen for the flow data reads. Example: with both
            // cases active the bar receives 11 + 7 + 16 = 34 steps.
            int progress = 11;  //   基本

            //------- 読み込み量取得 --------
            bool isParam = false;
            // A param of 0 selects the GPID case. DataSet reaches the same decision independently,
            // because getParamGrangPacking maps param 0 to paramList[0], the resource string
            // DataSet compares against.
            if (db_.getParam() == 0)
            {            // パラメータがGRの場合
                progress = progress + 7;
                isParam = true;
            }
            bool isFlowChara = false;
            // Equals is called on the resource value. A null from getFlow_chara therefore just
            // fails the match, while a null resource would throw.
            if (this.rm_.GetString("10450").Equals(db_.getFlow_chara()))
            {            // フローキャラ：Userの場合
                progress = progress + 16;
                isFlowChara = true;
            }

            //-- プログレスバー表示########## --
            this.comStack_.showProgress(progress);

            // The do/while(false) runs exactly once. Each break skips the remaining reads and
            // jumps to closeProgress with retValue still false, so the bar is closed on both the
            // success path and the failure path.
            do
            {
                //------- コンフィギュレーション情報・レンジの読み込み処理 --------;
                if ((db_.lrv_span_readflg == false) || (db_.type_range_readflg == false))
                {
                    //------- バックアップＲＡＭを有効にする --------
                    if (com_.readBasicDatabase(true, 1, out ret) == false)
                    {
                        // The basic database read runs when either the LRV/span flag or the
                        // type/range flag is still false; one call serves both checks. When both
                        // flags are set, the else branch only advances the bar, keeping the step
                        // count equal to the total given to showProgress.
                        break;
                    }
                }
                else
                {
                    //-- プログレスバー加算 --
                    this.com_.setProgressValue();
                }

                //------- データベース２の読み込み処理 --------
                if (db_.input_zerospan_readflg == false)
                {
                    // Guarded by input_zerospan_readflg. Once that flag is set, the else branch
                    // substitutes one progress step for the skipped read.
                    if (com_.readAltDatabase1(true, 1, out ret) == false)
                    {
                        break;
                    }
                }
                else
                {
                    //-- プログレスバー加算 --
                    this.com_.setProgressValue();
                }



                // 温度読み込み
                if (com_.read_second_variable(1, out ret, out temp) == false)
                {
                    // The temperature has no cached flag and is read on every call. It stays in
                    // the local temp and reaches current_.temp only on a fully successful pass
                    // with a zero status.
                    break;
                }

                //------- デバイス情報の読み込み処理 --------
                if (db_.pg_conf_readflg == false)
                {
                    // ポジショナで動作設定していない場合。
                    if (com_.read_positioner_conf(true, 1, out ret) == false)
                    {
                        // The positioner configuration is read only while pg_conf_readflg is
                        // false.
                        break;
                    }
                }
                else
                {
                    //-- プログレスバー加算 --
                    this.com_.setProgressValue();
                }


                // Travel cut-off and travel zero/span are read on every call with no flag check,
                // so they are refreshed each time.
                if (com_.read_travel_cut_off(true, 1, out ret) == false)
                {
                    break;
                }


                if (com_.read_travel_zero_span(true, 1, out ret) == false)
                {
                    break;
                }


                //------- 現在値読み込み処理 --------
                if (com_.readInput(1, out ret, out ma) == false)
                {
                    // The four live values are always read, never taken from cache.
                    break;
                }
                else
                {
                    // Each field is updated as soon as its own read succeeds. If a later read
                    // fails, ma_ keeps the new value while the rows are not rebuilt, and a later
                    // show() will display it.
                    this.ma_ = ma;
                }


                if (com_.read_input_percent(1, out ret, out percent) == false)
                {
                    break;
                }
                else
                {
                    this.input_ = percent;
                }


                if (com_.read_travel(1, out ret, out travel) == false)
                {
                    break;
                }
                else
                {
                    this.travel_ = travel;
                }

                // The drive signal is the last of the four live readings; readStatus follows after
                // the optional GPID and flow blocks.
                if (com_.read_drive_signal(1, out ret, out signal) == false)
                {
                    break;
                }
                else
                {
                    this.signal_ = signal;
                }

                // パラメータがGRの場合
                if ((isParam))
                {
                    // In the GPID case each of the seven constants has its own read flag. A cached
                    // value is replaced by one progress step, so the 7 steps added earlier are
                    // always consumed.
                    if (db_.gpid_kp_readflg == false)
                    {
                        if (com_.read_gpid_kp(true, 1, out ret) == false)
                        {
                            break;
                        }
                    }
                    else
                    {
                        this.com_.setProgressValue();
                    }
                    if (db_.gpid_ti_readflg == false)
                    {
                        if (com_.read_gpid_ti(true, 1, out ret) == false)
                        {
                            break;
                        }
                    }
                    else
                    {
                        this.com_.setProgressValue();
                    }
                    if (db_.gpid_kd_readflg == false)
                    {
                        if (com_.read_gpid_kd(true, 1, out ret) == false)
                        {
                            break;
                        }
                    }
                    else
                    {
                        this.com_.setProgressValue();
                    }
                    if (db_.gpid_gpe_readflg == false)
                    {
                        if (com_.read_gpid_gpe(true, 1, out ret) == false)
                        {
                            break;
                        }
                    }
                    else
                    {
                        this.com_.setProgressValue();
                    }

                    // Second group of GPID reads, following the same pattern: read while the flag
                    // is false, otherwise advance the bar by one step.
                    if (db_.gpid_gkp_readflg == false)
                    {
                        if (com_.read_gpid_gkp(true, 1, out ret) == false)
                        {
                            break;
                        }
                    }
                    else
                    {
                        this.com_.setProgressValue();
                    }
                    if (db_.gpid_gti_readflg == false)
                    {
                        if (com_.read_gpid_gti(true, 1, out ret) == false)
                        {
                            break;
                        }
                    }
                    else
                    {
                        this.com_.setProgressValue();
                    }
                    if (db_.gpid_gkd_readflg == false)
                    {
                        if (com_.read_gpid_gkd(true, 1, out ret) == false)
                        {
                            break;
                        }
                    }
                    else
                    {
                        this.com_.setProgressValue();
                    }

                }


                // フローキャラがUSERの場合
                if (isFlowChara)
                {

                    // chkRead returns true only when all input and output conversion points are
                    // non-null and non-empty. One gap triggers all sixteen reads again. chkRead
                    // has already replaced each gap with a new FLP before those reads run.
                    if (this.chkRead() == false)
                    {
                        // The first flow read passes false as its first argument, where the other
                        // fifteen pass true. Any failure in the chain breaks out of the whole do
                        // block, not just this if.
                        if (com_.read_user_flow_data0(false, 1, out ret) == false) break;
                        if (com_.read_user_flow_data1(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data2(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data3(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data4(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data5(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data6(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data7(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data8(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data9(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data10(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data11(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data12(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data13(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data14(true, 1, out ret) == false) break;
                        if (com_.read_user_flow_data15(true, 1, out ret) == false) break;
                    }
                    else
                    {
                        // Cached flow data advances the bar by sixteen steps, one for each skipped
                        // read.
                        for (int i = 0; i < 16; i++)
                        {
                            comStack_.setProgressValue();
                        }
                    }
                }

                // readStatus is the final step. Its boolean alone sets retValue, while its status
                // code in ret is checked after the progress bar closes.
                if (com_.readStatus(true, 1, out ret))
                {
                    retValue = true;
                }
                else
                {
                    retValue = false;
                }
            } while (false);


            // プログレスバー終了
            this.comStack_.closeProgress();



            // Both conditions must hold before anything is stored: readStatus returned true, and
            // its status code is zero.
            if (retValue)
            {
                //読込処理成功の場合
                if (ret == 0)
                {
                    // In a .NET custom format, "/" is replaced by the current culture's date
                    // separator, so the stored text can differ between machines.
                    this.current_.loadDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
                    // The user name and device name come from session attributes. A null attribute
                    // gives null, while a non-string value would throw InvalidCastException.
                    this.current_.loadUser = (string)this.session_.getAttribute(Constant.SESSION_USERNAME);
                    this.current_.loadKishu = (string)this.session_.getAttribute(Constant.SESSION_DEVICE);
                    // loadDb holds a reference to the stack's database, and DataSet reads the
                    // configuration from it.
                    this.current_.loadDb = (SfnDatabase)com_.db;
                    current_.temp = temp;
                    // The rows are rebuilt from current_ and the four live values just read.
                    DataSet(current_, this.ma_, this.input_, this.travel_, this.signal_);
                    // ArrayList.Clone makes a shallow copy, so currentList_ is a new list that
                    // shares the same row objects.
                    currentList_ = (ArrayList)this.viewList_.Clone();
                    // The title comes from a resource string, so it follows the resource manager's
                    // language.
                    title_ = this.rm_.GetString("10105");            //◆UNINSTLANG

                    // ログ出力
                    this.WriteLog1();

                    // hasLoad_ is cleared after a successful load; show() does the same after it
                    // rebuilds.
                    hasLoad_ = false;
                }

            }
            else
            {
                // Both arrays become 16 null entries. chkRead then finds nulls and returns false,
                // so the next collectdata rereads all sixteen flow points.
                db_.cnv_in = new FLP[16];
                db_.cnv_out = new FLP[16];
                retValue = false;
            }

            return retValue;
        }


        /// <summary>
        /// 表示
        /// </summary>
        /// <returns>false(常に)</returns>
        public override bool show()
        {
            // Rebuilds the rows without contacting the device, using current_ and whatever ma_,
            // input_, travel_ and signal_ hold from the last read. Before it rebuilds, it resolves
            // the temperature unit and stores it in the session. The return value is always false.
            UnitTemp temp = new UnitTemp();
            String[] Unit_List;

            AVPDatabase avp = (AVPDatabase)comStack_.db;
            SessionContext session = app_.getSession();

            // getUnitTempInfo fills both the unit list and the current unit. getSelectIndex then
            // finds temp.selriniaName in that list and stores the index in avp.Unit, which DataSet
            // passes to the temperature formatting when current_.loadDb is this same database
            // object.
            avp.getUnitTempInfo(out Unit_List, out temp);
            avp.Unit = avp.getSelectIndex(temp.selriniaName, Unit_List);

            // The unit object is placed in the session under its own key, separate from
            // SESSION_CURRENT_UNIT, which DataSet reads.
            session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, temp);

            // データセット
            this.DataSet(this.current_, this.ma_, this.input_, this.travel_, this.signal_);

            // Like the read path, show() takes a shallow snapshot of the rows and writes them to
            // the log.
            this.currentList_ = (ArrayList)this.viewList_.Clone();
            this.WriteLog1();

            hasLoad_ = false;

            return false;
        }


        /// <summary>
        /// データベースを取得する処理
        /// </summary>
        protected override SfnDatabase getDatabase()
        {
            // Each call returns a new AVPDatabase instance, so every read flag and conversion
            // array starts in its initial state.
            return new AVPDatabase();
        }

        /// <summary>
        /// ボタンボタンを押下時処理
        /// </summary>
        /// <param name="index">押下されたボタンの位置</param>
        /// <returns>常に0</returns>
        public override int btnCommand_Click(int index)
        {
            // Only index 1 starts a full reread through viewRead; any other index does nothing.
            // viewRead's result is discarded, and 0 is returned in every case.
            int num = index;
            switch (num)
            {
                // 通信開始
                case 1:
                    viewRead();
                    break;

            }

            return (0);
        }

        /// <summary>
        /// マニュアルボタン処理
        /// </summary>
        public override void dispManual()
        {

            // The manual path is resolved for this device's constant, and manualShow receives that
            // path together with the view's manual number.
            String deviceDir = getFilePath(AVPConstant.DEVICE_AVP);

            // マニュアルを表示させる
            // 第１引数 ： Stringで、表示させるマニュアルのパスを指定する。
            // 第２引数 ： int型で、所定のファイル番号を指定する。
            manualShow(deviceDir, AVPConstant.MANUAL_VIEW);
        }


        /// <summary>
        /// 現在値読み込み処理
        /// </summary>
        /// <returns>結果(true:正常、false:異常)</returns>
        private bool viewRead()
        {
            //----------------------------------
            // 各読込処理
            //----------------------------------
            this.com_ = (AVPCommunication)this.comStack_;
            // Runs the same sequence as collectdata but ignores every read flag, so every
            // configuration block, every GPID constant in the GPID case and every flow point in
            // the user-flow case is read again. The success, failure and reset handling after the
            // block matches collectdata.
            this.db_ = (AVPDatabase)this.comStack_.db;
            bool retValue = false;
            ulong ret = 0;
            float ma = 0f;
            float percent = 0f;
            float travel = 0f;
            float signal = 0f;
            float temp = 0f;
            // Same step total as collectdata: 11, plus 7 in the GPID case, plus 16 in the
            // user-flow case. No step is skipped here, so every step comes from an actual read.
            int progress = 11;  //   基本

            //------- 読み込み量取得 --------
            bool isParam = false;
            if (db_.getParam() == 0)
            {            // パラメータがGRの場合
                progress = progress + 7;
                isParam = true;
            }
            bool isFlowChara = false;
            if (this.rm_.GetString("10450").Equals(db_.getFlow_chara()))
            {            // フローキャラ：Userの場合
                progress = progress + 16;
                isFlowChara = true;
            }

            //-- プログレスバー表示########## --
            this.comStack_.showProgress(progress);

            // A single-pass block again; a break leaves retValue false and falls through to
            // closeProgress.
            do
            {
                //------- バックアップＲＡＭを有効にする --------
                if (com_.readBasicDatabase(true, 1, out ret) == false)
                {
                    break;
                }


                //------- データベース２の読み込み処理 --------
                if (com_.readAltDatabase1(true, 1, out ret) == false)
                {
                    break;
                }


                // 温度読み込み
                if (com_.read_second_variable(1, out ret, out temp) == false)
                {
                    break;
                }


                //------- デバイス情報の読み込み処理 --------
                if (com_.read_positioner_conf(true, 1, out ret) == false)
                {
                    break;
                }


                if (com_.read_travel_cut_off(true, 1, out ret) == false)
                {
                    break;
                }


                if (com_.read_travel_zero_span(true, 1, out ret) == false)
                {
                    break;
                }


                //------- 現在値読み込み処理 --------
                if (com_.readInput(1, out ret, out ma) == false)
                {
                    break;
                }
                else
                {
                    this.ma_ = ma;
                }


                if (com_.read_input_percent(1, out ret, out percent) == false)
                {
                    break;
                }
                else
                {
                    this.input_ = percent;
                }


                if (com_.read_travel(1, out ret, out travel) == false)
                {
                    break;
                }
                else
                {
                    this.travel_ = travel;
                }

                if (com_.read_drive_signal(1, out ret, out signal) == false)
                {
                    break;
                }
                else
                {
                    this.signal_ = signal;
                }

                // パラメータがGRの場合
                if ((isParam))
                {
                    // The seven GPID constants are read in a fixed order, and the first failure
                    // skips the rest.
                    if (com_.read_gpid_kp(true, 1, out ret) == false)
                    {
                        break;
                    }
                    if (com_.read_gpid_ti(true, 1, out ret) == false)
                    {
                        break;
                    }
                    if (com_.read_gpid_kd(true, 1, out ret) == false)
                    {
                        break;
                    }
                    if (com_.read_gpid_gpe(true, 1, out ret) == false)
                    {
                        break;
                    }
                    if (com_.read_gpid_gkp(true, 1, out ret) == false)
                    {
                        break;
                    }
                    if (com_.read_gpid_gti(true, 1, out ret) == false)
                    {
                        break;
                    }
                    if (com_.read_gpid_gkd(true, 1, out ret) == false)
                    {
                        break;
                    }
                }


                // フローキャラがUSERの場合
                if (isFlowChara)
                {
                    // chkRead's result is ignored here. It is called only so that null or empty
                    // conversion points become new FLP objects before all sixteen points are read.
                    this.chkRead();
                    if (com_.read_user_flow_data0(false, 1, out ret) == false) break;
                    if (com_.read_user_flow_data1(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data2(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data3(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data4(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data5(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data6(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data7(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data8(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data9(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data10(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data11(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data12(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data13(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data14(true, 1, out ret) == false) break;
                    if (com_.read_user_flow_data15(true, 1, out ret) == false) break;
                }

                // readStatus alone decides retValue, as in collectdata.
                if (com_.readStatus(true, 1, out ret))
                {
                    retValue = true;
                }
                else
                {
                    retValue = false;
                }
            } while (false);

            // プログレスバー終了
            this.comStack_.closeProgress();

            // Success handling matches collectdata: the rows and log change only when ret is also
            // zero.
            if (retValue)
            {
                //読込処理成功の場合
                if (ret == 0)
                {
                    this.current_.loadDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
                    this.current_.loadUser = (string)this.session_.getAttribute(Constant.SESSION_USERNAME);
                    this.current_.loadKishu = (string)this.session_.getAttribute(Constant.SESSION_DEVICE);
                    this.current_.loadDb = (SfnDatabase)com_.db;
                    current_.temp = temp;
                    DataSet(current_, this.ma_, this.input_, this.travel_, this.signal_);
                    currentList_ = (ArrayList)this.viewList_.Clone();
                    title_ = this.rm_.GetString("10105");            //◆UNINSTLANG

                    // ログ出力
                    this.WriteLog1();

                    hasLoad_ = false;
                }

            }
            else
            {
                // The same reset as in collectdata, so a failed reread also forces the next
                // collectdata to fetch all flow points.
                db_.cnv_in = new FLP[16];
                db_.cnv_out = new FLP[16];
                retValue = false;
            }

            return retValue;
        }



        /// <summary>
        /// データセット処理
        /// </summary>
        /// <param name="data">保存データ</param>
        /// <param name="ma">Ｍａ 現在値</param>
        /// <param name="percent">％ 現在値</param>
        /// <param name="travel">Ｔ 現在値</param>
        /// <param name="signal">Ｄ(L) 現在値</param>
        private void DataSet(Selrinia.Comm.SFCabst.form.ViewForm.ViewData data, float ma, float percent, float travel, float signal)
        {
            // Builds viewList in a fixed order: load info, identity, configuration, live values,
            // the GPID block, the flow characteristic block, then status lines. WriteLog1 walks
            // the rows in list order, so reordering here changes the log text. db_ is switched to
            // data.loadDb, so configuration comes from the database stored with the data, while
            // the serial number and the software version read comStack_.db.
            Unit mult;
            mult = (Unit)session_.getAttribute(Constant.SESSION_CURRENT_UNIT);
            data.loadDb.url.FLP2Double();

            // From here on, every db_ getter reads data.loadDb. com_ is re-cast from comStack_ and
            // used only for the software version input.
            this.db_ = (AVPDatabase)data.loadDb;
            this.com_ = (AVPCommunication)this.comStack_;

            string tmp = "";

            float t = 0;

            // リストクリア
            this.viewList.Clear();

            // ロード日付
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10081"),            //◆UNINSTLANG
                                                    data.loadDate,
                                                    "",
                                                    false));
            // ロードユーザ
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10082"),                  //◆UNINSTLANG
                                                    data.loadUser,
                                                    "",
                                                    false));

            // ロード機種
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10083"),                //◆UNINSTLANG
                                                    (string)this.session_.getAttribute(Constant.SESSION_DEVICE),
                                                    "",
                                                    false));

            // データベース名
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10084"),        //◆UNINSTLANG
                                                    data.loadDb.id.TrimEnd(),
                                                    "",
                                                    false));

            // シリアルナンバー
            t = (this.comStack_.db.mx & 0xf0) >> 4;
            // The serial number is assembled from mx's high and low nibbles as decimal numbers,
            // then serial_no's characters in two-character groups from the end, then type_range
            // bits 7–6 and bits 2–0. Example: mx 0x3A, serial_no "ABCDEF" and type_range 0xC5 give
            // "3"+"10"+"EF"+"CD"+"AB"+"3"+"5" = "310EFCDAB35". serial_no needs at least six
            // characters, or Substring throws.
            tmp = t.ToString();
            t = (this.comStack_.db.mx & 0x0f);
            tmp = tmp + t.ToString();
            tmp = tmp + this.comStack_.db.serial_no.Substring(4, 2);
            tmp = tmp + this.comStack_.db.serial_no.Substring(2, 2);
            tmp = tmp + this.comStack_.db.serial_no.Substring(0, 2);
            // The bits in between, 5–3 of type_range, are not part of the text.
            t = (this.comStack_.db.type_range & 0xc0) >> 6;
            tmp = tmp + t.ToString();
            t = (this.comStack_.db.type_range & 0x07);
            tmp = tmp + t.ToString();
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10068"),           //◆UNINSTLANG
                                                    tmp,
                                                    "",
                                                    false));

            // ソフトバージョン
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10312"),            //◆UNINSTLANG
                                                    db_.getVersion(com_.db.sw_ver),
                                                    "",
                                                    false));

            // ＤＥ／ＡＮＡ
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10265"),              //◆UNINSTLANG
                                                    (db_.getDEMode() == 1) ? "DE XMTR" : "ANA XMTR",
                                                    "",
                                                    false));

            // レンジタイプ
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10518"),          //◆UNINSTLANG
                                                    getFsDir(),
                                                    "",
                                                    false));

            // モニタ中温度
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10519"),      //◆UNINSTLANG
                                                    db_.getTempMonitor(db_.Unit, (float)data.temp) + " " + db_.getTempName(db_.Unit),
                                                    "",
                                                    false));

            // フローキャラ
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10520"),                //◆UNINSTLANG
                                                    db_.getFlow_chara(),
                                                    "",
                                                    false));

            // Act and Position use the same two resource strings. getAct, getPosIndex and
            // getValveIndex must each return 0 or 1, because any other index throws
            // IndexOutOfRangeException when the row is built.
            string[] Act = { this.rm_.GetString("10343"), this.rm_.GetString("10344") };       //◆UNINSTLANG

            string[] Valve = { this.rm_.GetString("10345"), this.rm_.GetString("10346") };       //◆UNINSTLANG

            string[] Position = { this.rm_.GetString("10343"), this.rm_.GetString("10344") };       //◆UNINSTLANG

            // アクションデータ
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10521"),             //◆UNINSTLANG
                                                    Act[db_.getAct()],
                                                    "",
                                                    false));

            // ポジショナ動作設定
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10522"),          //◆UNINSTLANG
                                                    Position[db_.getPosIndex()],
                                                    "",
                                                    false));

            // バルブ動作設定
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10523"),               //◆UNINSTLANG
                                                    Valve[db_.getValveIndex()],
                                                    "",
                                                    false));



            // パラメータ／パッキンタイプ
            string[] str = new string[2];
            // The result holds two entries: the parameter name in [0], and the packing name or "-"
            // in [1]. The array created just above is replaced.
            str = this.getParamGrangPacking(db_);

            // パラメータ
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10586"),           //◆UNINSTLANG
                                                    str[0],
                                                    "",
                                                    false));

            // パッキン
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10524"),            //◆UNINSTLANG
                                                    str[1],
                                                    "",
                                                    false));

            // インプットゼロ
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10351"),             //◆UNINSTLANG
                                                    db_.getInput_Zero().Trim() + " " + this.rm_.GetString("10336"),               //◆UNINSTLANG
                                                    "",
                                                    false));
            // インプットスパン
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10352"),             //◆UNINSTLANG
                                                    db_.getInput_Span().Trim() + " " + this.rm_.GetString("10336"),               //◆UNINSTLANG
                                                    "",
                                                    false));

            // シャットオフ下限
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10358"),                //◆UNINSTLANG
                                                    db_.getTravelCutOff(db_.shut_lo.FLP2Double()).Trim() + " " + this.rm_.GetString("10201"),      //◆UNINSTLANG
                                                    "",
                                                    false));

            // シャットオフ上限
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10357"),                //◆UNINSTLANG
                                                    db_.getTravelCutOff(db_.shut_hi.FLP2Double()).Trim() + " " + this.rm_.GetString("10201"),      //◆UNINSTLANG
                                                    "",
                                                    false));

            // インプット／ストローク関係
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10587"),   //◆UNINSTLANG
                                                    db_.getTravelAngleZero().Trim() + " " + this.rm_.GetString("10403"),        //◆UNINSTLANG
                                                    "",
                                                    false));
            // The second travel-angle row, paired with the zero row above, uses the same unit
            // resource.
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10588"),    //◆UNINSTLANG
                                                    db_.getTravelAngle100().Trim() + " " + this.rm_.GetString("10403"),        //◆UNINSTLANG
                                                    "",
                                                    false));

            // Ｍａ
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10334"),             //◆UNINSTLANG
                                                    db_.getmA(ma).Trim() + " " + this.rm_.GetString("10336"),                     //◆UNINSTLANG
                                                    "",
                                                    false));

            // ％
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10335"),           //◆UNINSTLANG
                                                    db_.getPercent(percent).Trim() + " " + this.rm_.GetString("10201"),      //◆UNINSTLANG
                                                    "",
                                                    false));

            // Ｔ
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10402"),                //◆UNINSTLANG
                                                    db_.getTravel(travel).Trim() + " " + this.rm_.GetString("10201"),         //◆UNINSTLANG
                                                    "",
                                                    false));

            // 平均速度
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10525"),           //◆UNINSTLANG
                                                    db_.getAverageSpeed().Trim() + " " + this.rm_.GetString("10429"),        //◆UNINSTLANG
                                                    "",
                                                    false));

            // ヒステリシス率
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10526"),         //◆UNINSTLANG
                                                    db_.getHysteresisRate().Trim() + " " + this.rm_.GetString("10201"),      //◆UNINSTLANG
                                                    "",
                                                    false));

            // ドライブシグナル(以下Ｄ)
            this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10417"),             //◆UNINSTLANG
                                                    db_.getDriveSignal(signal).Trim() + " " + this.rm_.GetString("10201"),   //◆UNINSTLANG
                                                    "",
                                                    false));

            // パラメータがGRの場合
            if (str[0].Equals(this.rm_.GetString("10362")))              //◆UNINSTLANG
            {
                // ＧＰＩＤ定数
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10527"),                    //◆UNINSTLANG
                                                        "", "",
                                                        "", false, false, 1));
                // editPID pads the value on the right before the unit string is appended, so units
                // line up in one column. The sixth constructor argument is false in this branch
                // and true in the non-GPID branch below.
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10379"),                  //◆UNINSTLANG
                                                        editPID(db_.getP()) + this.rm_.GetString("10382"),        //◆UNINSTLANG
                                                        "",
                                                        "-", false, false, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10380"),                 //◆UNINSTLANG
                                                        editPID(db_.getI()) + this.rm_.GetString("10429"),      //◆UNINSTLANG
                                                        "",
                                                        "-", false, false, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10381"),                 //◆UNINSTLANG
                                                        editPID(db_.getD()) + this.rm_.GetString("10429"),      //◆UNINSTLANG
                                                        "",
                                                        "-", false, false, 1));
                // GE is shown with a "+/- " prefix. Double.Parse follows the current culture, so
                // GE text with a different decimal separator or a non-numeric value throws.
                string strGE = "+/- " + db_.getGE().Trim();
                string strGP = "-";
                string strGI = "-";
                string strGD = "-";
                // A GE of zero leaves GP, GI and GD as "-". Example: GE "0.0" parses to 0 and all
                // three rows show a dash.
                if (Double.Parse(db_.getGE().Trim()) != 0)
                {
                    strGP = editPID(db_.getGP()) + this.rm_.GetString("10382");               //◆UNINSTLANG
                    strGI = editPID(db_.getGI()) + this.rm_.GetString("10429");             //◆UNINSTLANG
                    strGD = editPID(db_.getGD()) + this.rm_.GetString("10429");             //◆UNINSTLANG
                }
                // editPID receives strGE with its prefix, so the width table counts the prefix.
                // Example: "+/- 1.5" is 7 characters, which gives width 13 on an English OS.
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10596"),                 //◆UNINSTLANG
                                                        editPID(strGE) + this.rm_.GetString("10201"),        //◆UNINSTLANG
                                                        "",
                                                        "-", false, false, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10384"),                 //◆UNINSTLANG
                                                        strGP,
                                                       "",
                                                        "-", false, false, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10385"),                 //◆UNINSTLANG
                                                        strGI,
                                                        "",
                                                        "-", false, false, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10386"),                 //◆UNINSTLANG
                                                        strGD,
                                                        "",
                                                        "-", false, false, 1));

            }
            else
            {
                // ＧＰＩＤ定数
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10527"),                    //◆UNINSTLANG
                                                        "",
                                                        "",
                                                        "", false, true, 1));
                // Outside the GPID case the same labels appear with "-" values and true as the
                // sixth argument, so the row count is the same in both branches.
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10379"),                  //◆UNINSTLANG
                                                        "-",
                                                        "",
                                                        "-", false, true, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10380"),                 //◆UNINSTLANG
                                                        "-",
                                                        "",
                                                        "-", false, true, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10381"),                 //◆UNINSTLANG
                                                        "-",
                                                        "",
                                                        "-", false, true, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10596"),                 //◆UNINSTLANG
                                                        "-",
                                                        "",
                                                        "-", false, true, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10384"),                 //◆UNINSTLANG
                                                        "-",
                                                        "",
                                                        "-", false, true, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10385"),                 //◆UNINSTLANG
                                                        "-",
                                                        "",
                                                        "-", false, true, 1));
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10386"),                 //◆UNINSTLANG
                                                        "-",
                                                        "",
                                                        "-", false, true, 1));
            }



            // フロー特性の表示位置
            int startIndex = 7;
            // Column widths for the flow table. startIndex and cnvIndex pad the header;
            // startIndex2 and cnvIndex2 pad the dash placeholders.
            int cnvIndex = 9;
            int startIndex2 = 6;
            int cnvIndex2 = 9;

            // Osが英語の場合、適用
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                // On an English OS the widths become 7/8 for the header and 9/13 for the dashes.
                // Example: the header becomes "   IN %" followed by "   OUT %".
                startIndex = 7;
                cnvIndex = 8;
                startIndex2 = 9;
                cnvIndex2 = 13;
            }

            // Same comparison as in the read methods, so the flow rows appear exactly when the
            // flow points were read.
            if (this.rm_.GetString("10450").Equals(db_.getFlow_chara()))          //◆UNINSTLANG
            {
                // フロー特性
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10528"),                  //◆UNINSTLANG
                                                        "",
                                                        "",
                                                        "", false, false, 1));
                // The header row carries the same text in both value columns.
                this.viewList.Add(new ViewForm.ViewList("No.",
                                                        "IN %".PadLeft(startIndex) + "OUT %".PadLeft(cnvIndex),
                                                        "",
                                                        "IN %".PadLeft(startIndex) + "OUT %".PadLeft(cnvIndex), false, false, 1));

                // Display numbers 1 to 16 map to conversion indices 0 to 15. editLine formats each
                // pair into padded IN and OUT columns.
                this.viewList.Add(new ViewForm.ViewList("1",
                                                        editLine(db_.getCnv_in(0), db_.getCnv_out(0)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("2",
                                                        editLine(db_.getCnv_in(1), db_.getCnv_out(1)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("3",
                                                        editLine(db_.getCnv_in(2), db_.getCnv_out(2)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("4",
                                                        editLine(db_.getCnv_in(3), db_.getCnv_out(3)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("5",
                                                        editLine(db_.getCnv_in(4), db_.getCnv_out(4)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("6",
                                                        editLine(db_.getCnv_in(5), db_.getCnv_out(5)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("7",
                                                        editLine(db_.getCnv_in(6), db_.getCnv_out(6)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("8",
                                                        editLine(db_.getCnv_in(7), db_.getCnv_out(7)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("9",
                                                        editLine(db_.getCnv_in(8), db_.getCnv_out(8)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("10",
                                                        editLine(db_.getCnv_in(9), db_.getCnv_out(9)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("11",
                                                        editLine(db_.getCnv_in(10), db_.getCnv_out(10)),
                                                        "",
                                                         "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("12",
                                                        editLine(db_.getCnv_in(11), db_.getCnv_out(11)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("13",
                                                        editLine(db_.getCnv_in(12), db_.getCnv_out(12)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("14",
                                                       editLine(db_.getCnv_in(13), db_.getCnv_out(13)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("15",
                                                        editLine(db_.getCnv_in(14), db_.getCnv_out(14)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

                this.viewList.Add(new ViewForm.ViewList("16",
                                                        editLine(db_.getCnv_in(15), db_.getCnv_out(15)),
                                                        "",
                                                        "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, false, 1));

            }
            else
            {
                // フロー特性
                this.viewList.Add(new ViewForm.ViewList(this.rm_.GetString("10528"),                  //◆UNINSTLANG
                                                        "",
                                                        "",
                                                        "", false, true, 1));
                this.viewList.Add(new ViewForm.ViewList("No.",
                                                        "IN %".PadLeft(startIndex) + "OUT %".PadLeft(cnvIndex),
                                                        "",
                                                        "IN %".PadLeft(startIndex) + "OUT %".PadLeft(cnvIndex), false, true, 1));
                // Without a user flow characteristic, 16 placeholder rows keep the table the same
                // length as in the user case.
                for (int i = 1; i <= 16; i++)
                {
                    this.viewList.Add(new ViewForm.ViewList(i.ToString(),
                                                            "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2),
                                                            "",
                                                            "-".PadLeft(startIndex2) + "-".PadLeft(cnvIndex2), false, true, 1));
                }
            }


            // ステータス
            ArrayList Status = db_.getStatus(this);
            // Only the first status line carries the status label; the others get a single space.
            // WriteLog1 treats a blank title as a continuation and moves those lines to the end of
            // the log text.
            for (int i = 0; i < Status.Count; i++)
            {
                this.viewList.Add(new ViewForm.ViewList((i == 0) ? this.rm_.GetString("10085") : " ",
                                                        (string)Status[i],
                                                        "",
                                                        false));
            }


            // ViewFlg is set only after the whole list is built. An exception part way through
            // leaves it unchanged.
            this.ViewFlg = true;
        }





        /// <summary>
        /// Search Method
        /// <param name="text">テキストオブジェクト</param>
        /// <param name="kigou">検索文字列</param>
        /// </summary>
		private bool SonzaiCheck(String text, string kigou)
        {
            // This is the culture-sensitive string overload of IndexOf. An empty kigou matches at
            // 0 and returns true, and a null text throws.
            if (text.IndexOf(kigou) == -1)
            {
                return (false);
            }
            else
            {
                return (true);
            }
        }


        /// <summary>
        /// レンジ取得
        /// </summary>
        /// <returns>レンジの文字列</returns>
        private string getFsDir()
        {
            // A local rm_ shadows the field; it is read from the same application attribute.
            ResourceManager rm_ = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            string ret = "";
            int iRet;
            AVPDatabase db = (AVPDatabase)base.ComStack.db;

            // レンジ種別
            iRet = db.getTypeRange_FS();
            // A range type of 0 and a range type of 1 map to two resource strings. Any other value
            // returns an empty string, so the row shows no text.
            if (iRet == 0)
            {
                ret = rm_.GetString("10261");   // シングル
            }
            else if (iRet == 1)
            {
                ret = rm_.GetString("10262");   // ダブル
            }

            return (ret);
        }


        /// <summary>
        /// Returns true when the two objects differ and false when they are equal. src1 must be
        /// non-null because Equals is called on it.
        /// </summary>
        private bool DataCheck(Object src1, Object src2)
        {

            if (src1.Equals(src2))
            {
                return (false);
            }
            return (true);
        }


        /// <summary>
        /// Right-aligns the trimmed text to width 10, with the same result as PadLeft(10). Example:
        /// "12.5" gets six leading spaces. Text longer than 10 characters comes back trimmed but
        /// otherwise unchanged.
        /// </summary>
        private String setLine(String str)
        {

            String tmp;
            String pad;
            String ret;

            tmp = str.Trim();
            pad = " ";     //  SPACE
            ret = "";

            // 10文字に整形
            if (tmp.Length <= 10)
            {
                for (int i = 0; i < (10 - tmp.Length); i++)
                {
                    ret = ret + pad;
                }
            }
            ret = ret + tmp;

            return (ret);
        }


        /// <summary>
        /// Formats one input/output flow point into two right-aligned columns. Values with three or
        /// more digits after the point are rounded to two. The default widths are 7 and 9, and an
        /// English OS uses a table keyed by length.
        /// </summary>
        private String editLine(String param1, String param2)
        {
            String str = "";
            Char space = ' ';
            String in_data = param1.Trim();
            String cnv_data = param2.Trim();
            int startIndex = 7;
            int cnvIndex = 9;
            double tmp;

            int index_in = in_data.IndexOf(".");
            if (index_in >= 0)
            {
                // The rounding test is Length - index > 3, meaning three or more characters after
                // the point. Example: "1.2345" becomes "1.23", while "1.25" is unchanged.
                // double.Parse follows the current culture.
                if (((in_data.Length - index_in) > 3))
                {
                    tmp = double.Parse(in_data);
                    in_data = tmp.ToString("f2");
                }
            }
            int index_cnv = cnv_data.IndexOf(".");
            if (index_cnv >= 0)
            {
                if (((cnv_data.Length - index_cnv) > 3))
                {
                    tmp = double.Parse(cnv_data);
                    cnv_data = tmp.ToString("f2");
                }
            }

            // Osが英語の場合、適用
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                // Input width by length: 4→9, 5→8, 6 or 7→7. Other lengths keep 7.
                switch (in_data.Length)
                {
                    case 4:
                        startIndex = 9;
                        break;
                    case 5:
                        startIndex = 8;
                        break;
                    case 6:
                        startIndex = 7;
                        break;
                    case 7:
                        startIndex = 7;
                        break;
                }
                // Whole positive values, with no point and no minus, lose one column. Example:
                // "100" pads to 6 instead of 7.
                if ((index_in < 0) && in_data.IndexOf("-") < 0)
                {
                    startIndex--;
                }

                // Output width by length: 4→10, 5→9, 6→8, 7→7. Other lengths keep 9.
                switch (cnv_data.Length)
                {
                    case 4:
                        cnvIndex = 10;
                        break;
                    case 5:
                        cnvIndex = 9;
                        break;
                    case 6:
                        cnvIndex = 8;
                        break;
                    case 7:
                        cnvIndex = 7;
                        break;
                }
                // && binds tighter than ||. The output widens by one when the input has no point
                // and the output contains a minus, or when the input has a point and is six
                // characters long. index_in comes from the text before rounding and is used here
                // only as a sign test.
                if ((index_in < 0) && ((cnv_data.IndexOf("-") >= 0)) || (index_in >= 0 && (in_data.Length - 1) == 5))
                {
                    cnvIndex++;
                }
            }

            // PadLeft never truncates, so values wider than the computed width push later columns
            // right. Example (English OS): "50.00" and "25.00" give "   50.00" plus "    25.00".
            str = in_data.PadLeft(startIndex, space);
            str += cnv_data.PadLeft(cnvIndex, space);

            return (str);
        }


        /// <summary>
        /// Left-aligns a GPID value by padding on the right, so that the unit appended by the
        /// caller starts at a fixed column. The default width is 11.
        /// </summary>
        private String editPID(String data)
        {
            String str = "";
            Char space = ' ';
            int startIndex = 11;

            String input = data.Trim();

            // Osが英語の場合、適用
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                // Width by length on an English OS: 4→15, 5→14, 6 or 7→13, 8 to 10→12. Other
                // lengths keep 11. Example: "0.125" has length 5 and pads to 14.
                switch (input.Length)
                {
                    case 4:
                        startIndex = 15;
                        break;
                    case 5:
                        startIndex = 14;
                        break;
                    case 6:
                    case 7:
                        startIndex = 13;
                        break;
                    case 8:
                    case 9:
                    case 10:
                        startIndex = 12;
                        break;
                }
                int index_in = input.IndexOf(".");
                // Whole positive values lose one column. Example: "12" pads to 10, while "1.5"
                // keeps 11.
                if ((index_in < 0) && input.IndexOf("-") < 0)
                {
                    startIndex--;
                }
            }

            // PadRight does not shorten input longer than the width.
            str = input.PadRight(startIndex, space);

            return (str);
        }


        /// <summary>
        /// Returns the parameter name and the packing name. param 1 with hys 3 to 5 maps to names
        /// 10 to 12, which is hys plus 7. param 1 to 9 otherwise maps to its own index, with the
        /// packing taken from control_conf. Every other param is used directly as the index with no
        /// packing. param must stay within 0 to 12, the size of paramList.
        /// </summary>
        private string[] getParamGrangPacking(AVPDatabase db_)
        {
            string[] ret = new string[2];
            int param;
            int hys;
            int flg;
            int paking;
            string[] paramList;
            string[] pakingTypeList;

            // パラメータ
            param = db_.getParam();
            // HYSが３～５の場合はフィールドバスで動作するので、ＧＲで処理する
            hys = db_.getHYS();

            flg = 0;
            paking = 0;

            paramList = getParamList();
            pakingTypeList = getPakingTypeList();

            // HYS:(3,4,5)
            if ((param == 1) && ((3 <= hys) && (hys <= 5)))
            {
                if (hys == 3)
                {
                    flg = 10;           //  区間Aにおけるフィールドバス通信モード＊１
                }
                else if (hys == 4)
                {
                    flg = 11;           //  区間Aにおけるフィールドバス通信モード＊１
                }
                else if (hys == 5)
                {
                    flg = 12;           //  区間Aにおけるフィールドバス通信モード＊１
                }
                paking = 9;
            }
            else if (1 <= param && param <= 9)
            {
                flg = param;
                // Only the low three bits of control_conf are used. Values 0 to 2 index
                // pakingTypeList; 3 to 7 map to the marker 9, which shows "-". Example: 0x0A gives
                // 2, and 0x0D gives 5, which shows "-".
                byte x = (byte)(db_.control_conf & 0x07);
                if (0 <= x && x <= 2)
                {
                    paking = x;
                }
                else
                {
                    // パッキン
                    paking = 9;
                }
            }
            else
            {
                flg = param;
                // パッキン
                paking = 9;
            }


            // 9 marks "no packing" and is never used as an index into the three-entry list.
            ret[0] = paramList[flg];
            if (paking != 9)
            {
                ret[1] = pakingTypeList[paking];
            }
            else
            {
                ret[1] = "-";
            }

            return (ret);

        }


        /// <summary>
        /// There are 13 entries, indexed directly by the flg from getParamGrangPacking. Entry 0 is
        /// the string DataSet compares against to choose the GPID rows.
        /// </summary>
        private string[] getParamList()
        {

            string[] strlist = new string[13];

            strlist[0] = this.rm_.GetString("10362");        //◆UNINSTLANG
            strlist[1] = this.rm_.GetString("10363");        //◆UNINSTLANG
            strlist[2] = this.rm_.GetString("10364");        //◆UNINSTLANG
            strlist[3] = this.rm_.GetString("10365");        //◆UNINSTLANG
            strlist[4] = this.rm_.GetString("10366");        //◆UNINSTLANG
            strlist[5] = this.rm_.GetString("10367");        //◆UNINSTLANG
            strlist[6] = this.rm_.GetString("10368");        //◆UNINSTLANG
            strlist[7] = this.rm_.GetString("10369");        //◆UNINSTLANG
            strlist[8] = this.rm_.GetString("10370");        //◆UNINSTLANG
            strlist[9] = this.rm_.GetString("10371");        //◆UNINSTLANG
            strlist[10] = this.rm_.GetString("10372");       //◆UNINSTLANG
            strlist[11] = this.rm_.GetString("10373");       //◆UNINSTLANG
            strlist[12] = this.rm_.GetString("10374");       //◆UNINSTLANG

            return (strlist);
        }

        /// <summary>
        /// The index matches the low three bits of control_conf, 0 to 2. The resource keys are
        /// listed in descending order.
        /// </summary>
        private string[] getPakingTypeList()
        {

            string[] strlist = new string[3];

            strlist[0] = this.rm_.GetString("10377");         //◆UNINSTLANG
            strlist[1] = this.rm_.GetString("10376");         //◆UNINSTLANG
            strlist[2] = this.rm_.GetString("10375");         //◆UNINSTLANG

            return (strlist);
        }

        /// <summary>
        /// Checks both conversion arrays from the stack's database and repairs them in place. Each
        /// null entry, and each entry whose FLP2SFNString is empty, is replaced by a new FLP and
        /// makes the result false. Returns true only when no entry needed replacing; empty arrays
        /// also give true. Callers rely on this repair running before the sixteen flow reads.
        /// </summary>
        private bool chkRead()
        {
            bool ret = true;
            db_ = (AVPDatabase)base.ComStack.db;
            for (int index = 0; index < db_.cnv_in.Length; index++)
            {
                if ( (db_.cnv_in[index] == null) || ("".Equals(db_.cnv_in[index].FLP2SFNString())))
                {
                    db_.cnv_in[index] = new FLP();
                    ret = false;
                }
            }
            for (int index = 0; index < db_.cnv_out.Length; index++)
            {
                if ( (db_.cnv_out[index] == null) || ("".Equals(db_.cnv_out[index].FLP2SFNString())))
                {
                    db_.cnv_out[index] = new FLP();
                    ret = false;
                }
            }
            return (ret);
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        private void WriteLog1()
        {
            // ログクラスのオブジェクトを取得
            LogOut fout = LogOut.GetInstance();
            // Rows with a title are written as "title data, ". Rows with a blank title are
            // collected separately as ", data" and appended after the titled rows.
            IEnumerator vlist = this.viewList_.GetEnumerator();

            string str = "";
            string str_work = "";
            while (vlist.MoveNext())
            {
                ViewForm.ViewList v = (ViewForm.ViewList)vlist.Current;

                // ロードタイトルは空白の場合
                if (false == v.Title.Trim().Equals(""))
                {
                    // ロードタイトルの後にスペースを入れる
                    str = str + v.Title + " " + v.Data + ", ";

                }
                else
                {
                    // Continuation rows, such as the extra status lines, keep their list order
                    // among themselves but always follow every titled row.
                    str_work = str_work + ", " + v.Data;
                }
            }

            // 末尾の,を削除
            if (false == str.Equals(""))
            {
                // 最後のカンマを削除
                str = str.TrimEnd().TrimEnd(new char[] { ',' });
            }
            // Example: rows (A,1), (B,2), (" ",x) give "A 1, B 2" + ", x" = "A 1, B 2, x". If
            // there are no titled rows, the text starts with ", ".
            str = str + str_work;

            // 操作ログ出力
            fout.write_log(this.Title, str);
        }

    }
}
