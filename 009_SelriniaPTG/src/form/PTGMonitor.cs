/*
 * Shows live device readings on a settings-style form: ot and inp values read through comStack_
 * become label text through DataSet and DataSet2, next to LRV and URV for the unit chosen in a
 * combobox. designDisplay builds the rows and fills the unit list from the application's units. It
 * then takes the current unit from the session, or the device default when none is set, and sets
 * db.Unit to that unit's index; later handlers keep the session unit and db.Unit in step. Reads
 * happen on entry and on button presses through readData, and on timer ticks through readData2.
 * The request button toggles comFlg and abortFlg and sets the timer interval and kind for those
 * ticks. Every successful read is written to the session log object.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Resources;
using System.Reflection;

namespace Selrinia.PTG.form
{
    public class PTGMonitor : SeparateSetting
    {
        /// <summary>
        /// Last values from a read where both output and input succeeded; they stay 0 until then.
        /// inp_ is what show() and rightCombobox_Change pass to DataSet2 to redraw without reading
        /// the device.
        /// </summary>
        protected float ot_ = 0.0f;
        protected float inp_ = 0.0f;
        /// <summary>
        /// Raised only while readData2 waits on one read and lowered on both outcomes, so a call
        /// that finds it true reads nothing and returns false.
        /// </summary>
        private bool collectFlg = false;
        /// <summary>
        /// Set when monitoring stops, either by the request button or by a failed timerRenew, and
        /// cleared when monitoring starts; readData2 checks it before each of its two reads.
        /// </summary>
        private bool abortFlg = false;


        public PTGMonitor() : base()
        {
        }
        /// <summary>
        /// Redraws from stored values without talking to the device. The session unit is
        /// dereferenced without a null check, so a unit must already be stored there, as
        /// designDisplay and rightCombobox_Change do.
        /// </summary>
        public override bool show()
        {
            Unit slctUnit = new Unit();
            string unitName = "";
            SessionContext ssctx = app_.getSession();
            PTGDatabase db = (PTGDatabase)comStack_.db;

            slctUnit = (Unit)ssctx.getAttribute(Constant.SESSION_CURRENT_UNIT);
            // "AP" type devices list units by selriniaSubname, every other type by selriniaName; the same
            // rule is used wherever a unit is matched by name.
            if ("AP".Equals(db.getTypeName()))
            {
                unitName = slctUnit.selriniaSubname;
            }
            else
            {
                unitName = slctUnit.selriniaName;
            }

            // Index 1 is marked for recycle and given the unit name, then DataSet2 redraws input,
            // LRV and URV from inp_, which is 0 until the first successful read.
            setRecycleFlg(1, true);
            setRightValue(1, unitName);
            DataSet2(inp_);

            return false;
        }

        /// <summary>
        /// Back leaves the form. Renew does one blocking read and logs only the output and input
        /// parts. The nonvol case hands off to the base nonVol. Every case except back keeps this
        /// form shown.
        /// </summary>
        public override int cmdButton_Click(int index)
        {
            bool traFg = false;
            switch (index)
            {
                case (int)SubCommandButton.BUTTON_BACK:
                    prevMenu();
                    return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_PREVIOUSFORM;
                case (int)SubCommandButton.BUTTON_RENEW:
                    // A failed read logs nothing and leaves the labels as they were.
                    traFg = readData();
                    if (traFg == true)
                    {
                        writeLog2();
                    }
                    break;
                case (int)SubCommandButton.BUTTON_NONVOL:
                    nonVol();
                    break;
            }
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        public override int midButton_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        public override int midCombobox_Change(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        /// <summary>
        /// The request button toggles timed monitoring. Starting sets comFlg, clears abortFlg,
        /// swaps the caption and disables the command bar. Stopping reverses this and sets
        /// abortFlg, so a readData2 already running skips its remaining read. Both branches first
        /// set the timer to 2000 with CHECK_OUTPUT kind and return NEXTFORM; any other button
        /// returns THISFORM.
        /// </summary>
        public override int rightButton_Click(int index)
        {
            System.Reflection.Assembly asm = this.GetType().Assembly;
            ResourceManager resMan = new ResourceManager(ResourceInfo.getResourceName(), asm);
            if (index == (int)SubCommandButton.BUTTON_NONVOL)
            {
                // The nonvol button here does a single blocking read and logs all four parts
                // through WriteLog, unlike the renew command's two-part log.
                bool readResult = readData();
                if (readResult == true)
                {
                    WriteLog();
                }
            }
            else if (index == (int)SubCommandButton.BUTTON_COMREQ_BTN)
            {
                this.TimerInterval = 2000;
                this.BtnKind = (int)TimerKind.CHECK_OUTPUT;
                // comFlg is inherited state, so its value decides whether this press starts or
                // stops monitoring.
                if (comFlg == false)
                {
                    abortFlg = false;
                    setRightValue(
                        (int)SubCommandButton.BUTTON_COMREQ_BTN,
                        resMan.GetString("10015")
                    );
                    comFlg = true;
                    setCmdBtnEnabled(false);
                }
                else
                {
                    abortFlg = true;
                    comFlg = false;
                    setRightValue(
                        (int)SubCommandButton.BUTTON_COMREQ_BTN,
                        resMan.GetString("10014")
                    );
                    setCmdBtnEnabled(true);
                }
                return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_NEXTFORM;
            }
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        /// <summary>
        /// On a unit change, the session unit and db.Unit are updated before DataSet2 because
        /// DataSet2 reads input, LRV and URV for db.Unit. A name that matches no unit leaves a
        /// fresh Unit in the session and index 0 in db.Unit, the search helpers' defaults. The
        /// redraw uses the stored inp_, so the device is not read here, and the full four-part log
        /// follows.
        /// </summary>
        public override int rightCombobox_Change(int index)
        {
            if (index == (int)SubCommandCombobox.COMBOBOX_UNIT)
            {
                PTGDatabase db = (PTGDatabase)comStack_.db;
                SessionContext ssctx = app_.getSession();

                string slctName = getRightlValue((int)SubCommandCombobox.COMBOBOX_UNIT);
                Unit unit = getSelectUnit(slctName);
                ssctx.setAttribute(Constant.SESSION_CURRENT_UNIT, unit);
                db.Unit = getSelectIndex(slctName);
                DataSet2(inp_);
                WriteLog();
            }

            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }
        //=================================================================================
        // 関数名  ：DataSet
        // 機能概要：読み込んだデータを画面データに変換する
        // 引数　　：ot ：出力値
        // 　　　　：inp：入力値
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        private void DataSet(float ot, float inp)
        {
            PTGDatabase db = (PTGDatabase)comStack_.db;
            string str = db.getOutput(ot);
            double str_db = Convert.ToDouble(str);
            if (-199.97 <= str_db && 199.97 >= str_db)
            {
                setMidLabelCaption(
                    (int)SubMidLabel.LABEL_OUT,
                    db.getOutput(ot)
                );
            }
            else
            {
                setMidLabelCaption(
                    (int)SubMidLabel.LABEL_OUT,
                    PTGConstant.OVER_FLOW
                );
            }
            // Input, LRV and URV are refreshed whether or not the output overflowed.
            DataSet2(inp);
        }

        private void DataSet2(float inp)
        {
            string rightValue = "";
            // Input, LRV and URV all come from db for the index in db.Unit, so callers set db.Unit
            // first; only the input value depends on the argument.
            PTGDatabase db = (PTGDatabase)comStack_.db;

            setMidLabelCaption(
                (int)SubMidLabel.LABEL_IN,
                db.getInput(db.Unit, inp)
            );
            setMidLabelCaption(
                (int)SubMidLabel.LABEL_LRV,
                db.getLRV(db.Unit)
            );
            setMidLabelCaption(
                (int)SubMidLabel.LABEL_URV,
                db.getURV(db.Unit)
            );

            // The unit captions beside LRV and URV follow the combobox text. An empty combobox
            // leaves whatever designDisplay put there, and WriteLog reads these captions back.
            rightValue = getRightlValue((int)SubCommandCombobox.COMBOBOX_UNIT);
            if (rightValue != "")
            {
                setRightLabelCaption((int)SubRightLabel.LABEL_MINMAX2, rightValue);
                setRightLabelCaption((int)SubRightLabel.LABEL_MINMAX3, rightValue);
            }

        }

        //=================================================================================
        // 関数名  ：collectdata
        // 機能概要：画面データを読み込む
        // 引数　　：なし
        // 戻り値　：読み込み結果(true:読み込み成功、false:読み込み失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        public override bool collectdata()
        {
            // Entry read: a failed read leaves the form through prevMenu and returns false, a good
            // one writes the four-part log.
            bool readResult = false;

            readResult = readData();
            if (readResult == true)
            {
                WriteLog();
            }
            else
            {
                prevMenu();
            }
            return readResult;
        }

        //=================================================================================
        // 関数名  ：designDisplay
        // 機能概要：画面の初期設定を行う
        // 引数　　：なし
        // 戻り値　：false
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        public override bool designDisplay()
        {
            // The resource manager is stored on the application so the other forms here can read
            // it back in their constructors.
            System.Reflection.Assembly asm = this.GetType().Assembly;
            ResourceManager resMan = new ResourceManager(ResourceInfo.getResourceName(), asm);
            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, resMan);
            PTGDatabase db = (PTGDatabase)comStack_.db;
            string unitName = "";
            string slctNameMaker = "";
            Unit slctUnit = new Unit();
            ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            string[] arrayUnits = new string[units.Count];
            // Combobox entries use the same per-type name as everywhere else and keep the
            // application's unit order.
            for (int i = 0; i < units.Count; i++)
            {
                if ("AP".Equals(db.getTypeName()))
                {
                    arrayUnits[i] = ((Unit)units[i]).selriniaSubname;
                }
                else
                {
                    arrayUnits[i] = ((Unit)units[i]).selriniaName;
                }
            }

            SessionContext ssctx = app_.getSession();
            Unit curUnit = (Unit)ssctx.getAttribute(Constant.SESSION_CURRENT_UNIT);
            // A session unit counts as chosen only when its selriniaName is non-empty, for either
            // device type. Otherwise the device's default unit name is looked up and the result is
            // stored in the session, so show() and later handlers find a unit there.
            if (curUnit == null || curUnit.selriniaName == null || "".Equals(curUnit.selriniaName))
            {
                unitName = db.getDefaultUnit();
                slctUnit = getSelectUnit(unitName);
                ssctx.setAttribute(Constant.SESSION_CURRENT_UNIT, slctUnit);
            }
            else
            {
                slctUnit = curUnit;
            }
            // The name used for selection is taken from the resolved unit, so with a default unit
            // it is whichever field the device type uses, not necessarily the default name itself.
            if ("AP".Equals(db.getTypeName()))
            {
                slctNameMaker = slctUnit.selriniaSubname;
            }
            else
            {
                slctNameMaker = slctUnit.selriniaName;
            }
            // db.Unit must hold the index before any DataSet2 call reads LRV, URV or input.
            db.Unit = getSelectIndex(slctNameMaker);

            title_ = resMan.GetString("10063");
            setTitle((int)SubTitle.TITLE_OUT, resMan.GetString("10008"));
            setRightLabelCaption((int)SubRightLabel.LABEL_UNIT, resMan.GetString("10013"));
            // The unit row pairs a label with a combobox of arrayUnits; the following
            // setRightValue selects the current unit's entry in it.
            createRows(
                (int)SubCommandCombobox.COMBOBOX_UNIT
                , resMan.GetString("10009")
                , RowSetting.ColControl.DataType.label
                , RowSetting.ColControl.DataType.combobox
                , arrayUnits
            );
            setRightValue((int)SubCommandCombobox.COMBOBOX_UNIT, slctNameMaker);
            setTitle((int)SubTitle.TITLE_LRV, resMan.GetString("10006"));
            // The LRV and URV unit captions start as the selected name and are kept in step by
            // DataSet2.
            setRightLabelCaption((int)SubRightLabel.LABEL_MINMAX2, slctNameMaker);
            setTitle((int)SubTitle.TITLE_URV, resMan.GetString("10010"));
            setRightLabelCaption((int)SubRightLabel.LABEL_MINMAX3, slctNameMaker);
            // The request row's right-hand button starts with caption 10014, the same caption set
            // whenever monitoring stops.
            createRows(
                (int)SubCommandButton.BUTTON_COMREQ_BTN
                , ""
                , RowSetting.ColControl.DataType.label
                , RowSetting.ColControl.DataType.button
            );
            setRightValue(
                (int)SubCommandButton.BUTTON_COMREQ_BTN,
                resMan.GetString("10014")
            );

            // Only the first of the four command-bar slots gets a caption; setCmdBtnEnabled covers
            // all four.
            cmdButton_ = new String[] {
                resMan.GetString("10038"),  // 戻る
                "",
                "",
                ""
            };

            return false;
        }

        //=================================================================================
        // 関数名  ：WriteLog
        // 機能概要：操作ログ取得
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/19
        //=================================================================================
        private void WriteLog()
        {
            // Writes one entry tagged with the device id, so the session must hold a log object.
            // The entry has four parts joined by ", ": output, input, LRV and URV, each as "title
            // value unit", for example "title 12.5 unit, title 4.0 unit, …". The input part takes
            // its unit from the combobox text, and the LRV and URV parts take theirs from the
            // captions DataSet2 keeps in step with it.
            SessionContext ssctx = app_.getSession();
            LogOut log = (LogOut)ssctx.getAttribute(Constant.SESSION_LOG_OBJECT);
            log.Tag = comStack_.db.id;
            log.write_log(
                Title,
                  getTitle((int)SubTitle.TITLE_OUT) + " " + getMidLabelCaption((int)SubMidLabel.LABEL_OUT) + " " + getRightLabelCaption((int)SubRightLabel.LABEL_UNIT)
                + ", " + getTitle((int)SubTitle.TITLE_IN) + " " + getMidLabelCaption((int)SubMidLabel.LABEL_IN) + " " + getRightlValue((int)SubCommandCombobox.COMBOBOX_UNIT)
                + ", " + getTitle((int)SubTitle.TITLE_LRV) + " " + getMidLabelCaption((int)SubMidLabel.LABEL_LRV) + " " + getRightLabelCaption((int)SubRightLabel.LABEL_MINMAX2)
                + ", " + getTitle((int)SubTitle.TITLE_URV) + " " + getMidLabelCaption((int)SubMidLabel.LABEL_URV) + " " + getRightLabelCaption((int)SubRightLabel.LABEL_MINMAX3)
            );
        }

        //=================================================================================
        // 関数名  ：WriteLog2
        // 機能概要：操作ログ取得2
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/19
        //=================================================================================
        private void writeLog2()
        {
            // Same first two parts as WriteLog, output and input only; used after renew and after
            // timed reads.
            SessionContext ssctx = app_.getSession();
            LogOut log = (LogOut)ssctx.getAttribute(Constant.SESSION_LOG_OBJECT);
            log.Tag = comStack_.db.id;
            log.write_log(
                Title,
                  getTitle((int)SubTitle.TITLE_OUT) + " " + getMidLabelCaption((int)SubMidLabel.LABEL_OUT) + " " + getRightLabelCaption((int)SubRightLabel.LABEL_UNIT)
                + ", " + getTitle((int)SubTitle.TITLE_IN) + " " + getMidLabelCaption((int)SubMidLabel.LABEL_IN) + " " + getRightlValue((int)SubCommandCombobox.COMBOBOX_UNIT)
            );
        }

        //=================================================================================
        // 関数名  ：dispManual
        // 機能概要：取扱説明書を表示する
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        public override void dispManual()
        {
            string filepath = getFilePath(PTGConstant.DEVICE_PTG);
            manualShow(filepath, Constant.MANUAL_MONITOR);
        }

        //=================================================================================
        // 関数名  ：timerRenew
        // 機能概要：画面の更新を行う
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        public override void timerRenew()
        {
            // One timed tick: a good read logs the short entry and leaves monitoring running. Any
            // false from readData2 ends monitoring. That includes a tick skipped because a read
            // was still running or abortFlg was set. Ending sets abortFlg, clears comFlg and
            // restores the idle caption; readData2 has already re-enabled the command bar in that
            // case.
            bool traFg = false;
            traFg = readData2();
            if (traFg == true)
            {
                writeLog2();
                return;
            }

            System.Reflection.Assembly asm = this.GetType().Assembly;
            ResourceManager resMan = new ResourceManager(ResourceInfo.getResourceName(), asm);
            abortFlg = true;
            comFlg = false;
            setRightValue(
                (int)SubCommandButton.BUTTON_COMREQ_BTN,
                resMan.GetString("10014")
            );
        }

        //=================================================================================
        // 関数名  ：getSelectIndex
        // 機能概要：選択項目配列番号取得
        // 引数　　：slctName：選択項目名
        // 戻り値　：選択項目配列番号
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        private int getSelectIndex(string slctName)
        {
            // Linear search of the application units by the per-type name. The first match wins on
            // duplicates. 0 is returned both for a match at the front and for no match, so the two
            // cannot be told apart.
            int slctIndex = 0;
            string keyName = "";
            ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            PTGDatabase db = (PTGDatabase)comStack_.db;

            for (int i = 0; i < units.Count; i++)
            {
                if ("AP".Equals(db.getTypeName()))
                {
                    keyName = ((Unit)units[i]).selriniaSubname;
                }
                else
                {
                    keyName = ((Unit)units[i]).selriniaName;
                }
                // Names are compared with ==, an ordinal, case-sensitive string comparison.
                if (keyName == slctName)
                {
                    slctIndex = i;
                    break;
                }
            }

            return slctIndex;
        }

        //=================================================================================
        // 関数名  ：getSelectUnit
        // 機能概要：選択項目単位情報取得
        // 引数　　：slctName：選択項目名
        // 戻り値　：選択項目単位情報
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        private Unit getSelectUnit(string slctName)
        {
            // Same search as getSelectIndex, but it returns the Unit itself; with no match the
            // caller gets a newly constructed Unit, not null.
            Unit unit = new Unit();
            string keyName = "";
            ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            PTGDatabase db = (PTGDatabase)comStack_.db;

            for (int i = 0; i < units.Count; i++)
            {
                if ("AP".Equals(db.getTypeName()))
                {
                    keyName = ((Unit)units[i]).selriniaSubname;
                }
                else
                {
                    keyName = ((Unit)units[i]).selriniaName;
                }
                if (keyName == slctName)
                {
                    unit = (Unit)units[i];
                    break;
                }
            }

            return unit;
        }

        //=================================================================================
        // 関数名  ：readData
        // 機能概要：出力・入力読み込み
        // 引数　　：なし
        // 戻り値　：読み込み結果(true:読み込み成功、false:読み込み失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2009/08/26
        //=================================================================================
        private bool readData()
        {
            // Blocking read of output then input, both with argument 1, inside a progress display
            // that is closed on every path.
            bool traFg = false;
            ulong data;
            float ot;
            float inp;

            comStack_.showProgress(2);
            // The && means the input is read only after the output read succeeds, and data from
            // both calls is discarded. DataSet draws from the fresh values before ot_ and inp_ are
            // overwritten, and neither changes when either read fails.
            if (comStack_.readOutput(1, out data, out ot)
                && comStack_.readInput(1, out data, out inp) == true)
            {
                DataSet(ot, inp);
                ot_ = ot;
                inp_ = inp;
                traFg = true;
            }
            comStack_.closeProgress();
            return traFg;
        }

        //=================================================================================
        // 関数名  ：readData2
        // 機能概要：出力・入力読み込み2
        // 引数　　：なし
        // 戻り値　：読み込み結果(true:読み込み成功、false:読み込み失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/19
        //=================================================================================
        private bool readData2()
        {
            // Timer variant of readData, with false as the progress display's second argument and
            // each read guarded by abortFlg and collectFlg.
            bool traFg = false;
            ulong data;
            float ot;
            float inp;

            comStack_.showProgress(2, false);
            if (abortFlg == false && collectFlg == false)
            {
                collectFlg = true;
                if (comStack_.readOutput(1, out data, out ot))
                {
                    collectFlg = false;

                    // abortFlg is checked again between the reads, so a stop pressed after the
                    // output read skips the input read and the tick returns false with nothing
                    // redrawn.
                    if (abortFlg == false && collectFlg == false)
                    {
                        collectFlg = true;
                        if (comStack_.readInput(1, out data, out inp))
                        {
                            collectFlg = false;
                            DataSet(ot, inp);
                            ot_ = ot;
                            inp_ = inp;
                            traFg = true;
                        }
                        else
                        {
                            collectFlg = false;
                        }
                    }
                }
                else
                {
                    collectFlg = false;
                }
            }
            comStack_.closeProgress();

            // Any false result re-enables the command bar; timerRenew, the caller here, then ends
            // monitoring.
            if (traFg == false)
            {
                setCmdBtnEnabled(true);
            }
            return traFg;
        }

        //=================================================================================
        // 関数名  ：btnHome_Click
        // 機能概要：ホームボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        public override int btnHome_Click(int index)
        {
            // This and the navigation handlers below have no action on this form and keep it
            // shown.
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：btnSetting_Click
        // 機能概要：設定ボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        public override int btnSetting_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：btnSummary_Click
        // 機能概要：サマリボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        public override int btnSummary_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：btnView_Click
        // 機能概要：ビューボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/18
        //=================================================================================
        public override int btnView_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：setCmdBtnEnabled
        // 機能概要：コマンドボタン活性/非活性化
        // 引数　　：flg：true：活性、false：非活性
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/19
        //=================================================================================
        private void setCmdBtnEnabled(bool flg)
        {
            // Sets the first four enabled flags, one for each slot of the four-entry cmdButton_
            // array from designDisplay. Monitoring disables them on start and re-enables them on
            // stop or after a failed timed read.
            for (int i = 0; i < 4; i++)
            {
                cmdBtnEnabled_[i] = flg;
            }
        }
    }
}
