/*
 * Builds and runs the STEAMcube function menu in one of three modes: preparation, maintenance or
 * all functions, chosen by the menu type stored in the session. designDisplay reads that type into
 * typeMenu_ and fills the parallel caption, enabled and font arrays, whose positions must match
 * the case numbers that btnMenu_Click dispatches on. Each menu button ends in a display helper
 * that records the target screen under SESSION_DISPLAYFORM. The helper then either sets
 * SESSION_NEXT_DISPLAY for the caller to navigate, or opens a modal dialog through showFrm, which
 * reads that same attribute back. Whatever int showFrm produces flows out of btnMenu_Click as its
 * status.
 */
namespace Selrinia.STEAMcube.form {
    using System;
    using System.Resources;
    using System.Collections;
    using System.Windows.Forms;
    using System.Data;

    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.form;

    /// <summary>
    /// 機能メニュー落下先画面
    /// </summary>
    public class STEAMcubeFuncMenu : FunctionMenu {

        /// <summary>
        /// Empty: the menu mode and all screen arrays are filled later by designDisplay, not here.
        /// </summary>
        public STEAMcubeFuncMenu() {
        }

        /// <summary>
        /// マニュアルダウンロードを選択した場合の処理。
        /// </summary>
        public override void dispManual() {
            // The manual path is looked up for the STEAMcube device as a whole; only the page flag
            // chosen below depends on the menu mode.
            String path = getFilePath(Constant.DEVICE_STEAMcube);
            // Stays empty if typeMenu_ matches none of the three modes, so manualShow then
            // receives an empty page flag.
            String pageFlag = "";

            switch ((FuncMenuType)typeMenu_) {
                case FuncMenuType.typePreparation: {
                        
                        pageFlag = Constant.MANUAL_PREPARATION;
                       
                        break;
                    }
                case FuncMenuType.typeMaintenance: {
                        
                        pageFlag = Constant.MANUAL_MAINTENANCE;
                        
                        break;
                    }
                case FuncMenuType.typeAllFunction: {
                        
                        pageFlag = Constant.MANUAL_ALL_FUNC;
                       
                        break;
                    }
            }
            // Every mode opens the same manual file and differs only in the page flag passed here.
            manualShow(path, pageFlag);
        }

        /// <summary>
        /// 定型画面から表示する場合にtrue。
        /// </summary>
        /// <returns></returns>
        public override bool show() {
            return false;
        }

        /// <summary>
        /// サブメニューボタンのイベントハンドラ。
        /// </summary>
        /// <param name="index">インデックス </param>
        /// <returns>成功(0)、失敗(1)。</returns>
        public override int btnMenu_Click(int index) {

            // The current page_ is stored under SESSION_MENU_PAGE before any screen is chosen, so
            // it is saved whichever branch below runs.
            SessionContext session = base.app_.getSession();
          
            session.setAttribute( Constant.SESSION_MENU_PAGE, page_ );

            // Stays 0 for the void handlers, which only set session attributes, so those clicks
            // count as success; the int handlers pass on what showFrm returned.
            int stat = 0;

            switch ((FuncMenuType)typeMenu_) {
                case FuncMenuType.typePreparation: {
                        // The button index is relative to the visible page, at ten buttons per
                        // page, so the item number is index + (Page - 1) * 10; this mode has only
                        // items 0 to 9, and any other sum falls through with stat 0.
                        switch(index + (Page - 1) * 10) {
                            case 0: displayTag(); break;
                            // dispFlowRateOutput has a shorter name but follows the same dialog
                            // pattern as the display helpers that return int.
                            case 1: stat = dispFlowRateOutput(); break;
                            case 2: stat = displayRange(); break;
                            // Low flow cut and damping are void helpers, so stat stays 0 for them
                            // and the next screen comes from the session attribute they set.
                            case 3: displayLowFlow(); break;
                            case 4: displayDamping(); break;
                            case 5: stat = displayZeroAdjustment(); break;
                            case 6: stat = displayPulse(); break;
                            case 7: stat = displayTotalizedValueReset(); break;
                            case 8: stat = displayHeight(); break;
                            case 9: stat = displayLCDDisplay(); break;
                        }
                        break;
                    }

                case FuncMenuType.typeMaintenance: {
                        // Uses the same ten-per-page mapping; these case numbers must line up with
                        // the maintenance caption order in designDisplay, where position 6 is the
                        // button that can be disabled by db.sw_ver.
                        switch(index + (Page - 1) * 10) {
                            case 0: displayMonitor(); break;
                            case 1: stat = displayRange(); break;
                            case 2: stat = displayZeroAdjustment(); break;
                            case 3: stat = displayCorrent();  break;
                            case 4: stat = displayTotalizedValueReset();  break;
                            case 5: displayOutputMode(); break;
                            case 6: displayPulseOutput(); break;
                            case 7: displayCorrDAC(); break;
                            case 8: stat = displaySimulation(); break;
                            case 9: displayPromNo(); break;
                        }
                        break;
                 }

                case FuncMenuType.typeAllFunction: {
                        // All-functions mode spans several pages: index 3 on page 2 gives 3 + 10 =
                        // 13 and opens displayPulseOutput, and index 1 on page 3 gives 1 + 20 = 21
                        // and opens displaySWVersion; sums above 21 do nothing.
                        switch(index + (Page - 1) * 10) {
                            case 0: displayTag(); break;
                            case 1: stat = dispFlowRateOutput(); break;
                            case 2: stat = displayRange(); break;
                            case 3: displayLowFlow(); break;
                            case 4: displayDamping(); break;
                            case 5: stat = displayZeroAdjustment(); break;
                            case 6: stat = displayPulse(); break;
                            case 7: stat = displayTotalizedValueReset(); break;
                            case 8: stat = displayHeight(); break;
                            case 9: stat = displayLCDDisplay(); break;
                            // Items 10 to 15 are the maintenance entries not already among 0 to 9,
                            // in maintenance order; range, zero adjustment and totalized reset are
                            // already at 2, 5 and 7, and PromNo sits at 20.
                            case 10: displayMonitor(); break;
                            case 11: stat = displayCorrent();  break;
                            case 12: displayOutputMode(); break;
                            case 13: displayPulseOutput(); break;
                            case 14: displayCorrDAC(); break;
                            case 15: stat = displaySimulation(); break;
                            // Items 16 to 19 and 21 appear only in this mode.
                            case 16: stat = displayDensity();  break;
                            case 17: stat = displayFairSafeDir(); break;
                            case 18: stat = displayDetector(); break;
                            case 19: displayMemo(); break;
                            case 20: displayPromNo(); break;
                            case 21: displaySWVersion(); break;
                        }
                        break;
                   }
            }
            // 0 also comes back when no case matched the item number.
            return stat;
        }

        /// <summary>
        /// コマンドボタンのイベントハンドラ
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>成功(0)、失敗(1)。</returns>
        public override int btnCommand_Click(int index) {

            // Only all-functions mode has paging: commands 0 and 1 move between pages, and their
            // enabled state is set by pageEnabled in designDisplay.
            if (typeMenu_ == (int)FuncMenuType.typeAllFunction) {
                switch (index) {
                    case 0: {
                        // prevPage and nextPage change the Page value that btnMenu_Click folds
                        // into its item number.
                        prevPage();
                        break;
                    }
                    case 1: {
                        nextPage();
                        break;
                    }
                    case 2: {
                        nonVol();
                        break;
                    }
                }
            }
            else {
                // In the other two modes, command 0 only records the device form as the next
                // screen, and command 1, whose caption is empty, has no case here.
                switch (index) {
                    case 0:
                        SessionContext session = base.app_.getSession();
                        session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDeviceForm);
                        break;
                    case 2: {
                        nonVol();
                        break;
                    }
                }
            }
            // The result is 0 for every index and mode; navigation is signalled through the
            // session or the paging calls, not through the return value.
            return 0;
        }

        /// <summary>
        /// 機種依存データ取込
        /// </summary>
        public override bool collectdata() {
            // The menu itself reads no device data.
            return false;
        }

        /// <summary>
        ///  機能メニュー画面表示。
        /// </summary>
        /// <returns>成功(true)、失敗(false)。</returns>
        public override bool designDisplay() {

            // typeMenu_ is reloaded from the session on every call, so the click handlers and
            // dispManual act on the mode last drawn; the attribute must hold a boxed int, or the
            // unboxing cast throws.
            SessionContext session = app_.getSession();
            typeMenu_ = (int)session.getAttribute(Constant.SESSION_TYPE_MENU);

            // Every title and caption below is looked up in this device resource manager by string
            // key.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            STEAMcubeDatabase db          = (STEAMcubeDatabase)comStack_.db;
            // Japanese is the default when no system parameter table is stored; when one is
            // present, its language entry replaces the default.
            String            lamagType   = Constant.PRM_LANG_JP;
            Hashtable         syspParam   = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);

            if (syspParam != null) {
                lamagType = (String)syspParam[Constant.SYSPRM_LANG];
            }

            switch ((FuncMenuType)typeMenu_) {
                case FuncMenuType.typePreparation: {
                        //画面項目をここで設定
                        title_ = rm.GetString("10051");

                        // The caption order defines the button positions: caption i is shown on
                        // the button whose click reaches case i of the preparation switch in
                        // btnMenu_Click.
                        ButtonCaption = new string[] {
                                             rm.GetString("10054")
                                            ,rm.GetString("10397")
                                            ,rm.GetString("10055")
                                            ,rm.GetString("10398")
                                            ,rm.GetString("10058")
                                            ,rm.GetString("10399")
                                            ,rm.GetString("10400")
                                            ,rm.GetString("10401")
                                            ,rm.GetString("10402")
                                            ,rm.GetString("10403")
                        };
                        // One entry per caption, ten in all, and every button starts enabled.
                        ButtonEnabled = new bool[] {
                                              true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true

                        };
                        // Both language branches set ten sizes of 9.75 here; for a language
                        // matching neither constant, ButtonFont is not assigned in this call and
                        // keeps its earlier value.
                        if (lamagType.Equals(Constant.PRM_LANG_JP)){
                            base.ButtonFont = new float[] {
                                               9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                            };
                        } else if (lamagType.Equals(Constant.PRM_LANG_US)){
                            base.ButtonFont = new float[] {
                                               9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                            };
                        }
                        // Three command buttons: the middle caption is empty, and outside
                        // all-functions mode btnCommand_Click has no case 1 for it.
                        txtCommandButton = new string[] {
                                                 rm.GetString("10038")
                                               , ""
                                               , rm.GetString("10041")
                        };
                        txtCommandButtonEnabled = new bool[] {
                                                    true
                                                  , true
                                                  , true
                        };
                        break;
                    }

                case FuncMenuType.typeMaintenance: {
                        //画面項目をここで設定
                        title_ = rm.GetString( "10052" );

                        // Ten captions for maintenance cases 0 to 9; a key repeats the preparation
                        // one where the same handler is called, such as 10055 for displayRange.
                        ButtonCaption = new string[] {
                                             rm.GetString("10063")
                                            , rm.GetString("10055")
                                            , rm.GetString("10399")
                                            , rm.GetString("10065")
                                            , rm.GetString("10401")
                                            , rm.GetString("10066")
                                            , rm.GetString("10404")
                                            , rm.GetString("10138")
                                            , rm.GetString("10405")
                                            , rm.GetString("10068")
                        };
                        ButtonEnabled = new bool[] {
                                              true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true  
                        };
                        // Only in Japanese does position 8, the simulation button, get 8.75
                        // instead of 9.75.
                        if (lamagType.Equals(Constant.PRM_LANG_JP)){
                            base.ButtonFont = new float[] {
                                               9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 8.75f, 
                                               9.75f
                            };
                        }else if (lamagType.Equals(Constant.PRM_LANG_US)){
                            base.ButtonFont = new float[] {
                                               9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                            };
                        }
                        txtCommandButton = new string[] {
                                                 rm.GetString("10038")
                                               , ""
                                               , rm.GetString("10041")
                        };
                        txtCommandButtonEnabled = new bool[] {
                                                    true
                                                  , true
                                                  , true
                        };
                        
                        // Must come after ButtonEnabled is rebuilt above, or the fresh array would
                        // enable the button again; position 6 is the pulse output selection and is
                        // greyed out while db.sw_ver is below 32.
                        if (db.sw_ver < 32)
			                ButtonEnabled[6] = false;
                        break;
                    }

                case FuncMenuType.typeAllFunction: {
                        //画面項目をここで設定
                        title_ = rm.GetString("10053");

                        // Twenty-two captions for items 0 to 21 of the all-functions switch; at
                        // ten per page they cover items 0 to 9, 10 to 19 and 20 to 21.
                        ButtonCaption = new string[] {
                                             rm.GetString("10054")
                                            ,rm.GetString("10397")
                                            ,rm.GetString("10055")
                                            ,rm.GetString("10398")
                                            ,rm.GetString("10058")
                                            ,rm.GetString("10399")
                                            ,rm.GetString("10400")
                                            ,rm.GetString("10401")
                                            ,rm.GetString("10402")
                                            ,rm.GetString("10403")
                                            ,rm.GetString("10063")
                                            ,rm.GetString("10065")
                                            ,rm.GetString("10066")
                                            ,rm.GetString("10404")
                                            ,rm.GetString("10138")
                                            ,rm.GetString("10405")
                                            ,rm.GetString("10406")
                                            ,rm.GetString("10060")
                                            ,rm.GetString("10407")
                                            ,rm.GetString("10062")
                                            ,rm.GetString("10068")
                                            ,rm.GetString("10069")

                        };
                        // One entry per caption, twenty-two in all, before the sw_ver rule below
                        // disables one.
                        ButtonEnabled = new bool[] {
                                              true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                                            , true
                        };
                        if (lamagType.Equals(Constant.PRM_LANG_JP)){
                            // In Japanese, position 15, the simulation button, gets 8.75 while
                            // every other position gets 9.75.
                            base.ButtonFont = new float[] {
                                               9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 8.75f
                                             , 9.75f, 9.75f, 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                            };
                        }else if (lamagType.Equals(Constant.PRM_LANG_US)){
                            base.ButtonFont = new float[] {
                                               9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 8.75f
                                             , 9.75f, 9.75f, 9.75f
                                             , 9.75f
                                             , 9.75f
                                             , 9.75f
                            };
                        }
                        // These three captions line up with cases 0 to 2 of the all-functions
                        // branch in btnCommand_Click: previous page, next page and nonVol.
                        txtCommandButton = new string[] {
                                                 rm.GetString("10070")
                                               , rm.GetString("10071")
                                               , rm.GetString("10041")
                        };
                        txtCommandButtonEnabled = new bool[] {
                                                    true
                                                  , true
                                                  , true
                        };
                        // Position 13 here is the same displayPulseOutput entry as position 6 of
                        // the maintenance menu, under the same db.sw_ver rule.
                        if (db.sw_ver < 32)
			                ButtonEnabled[13] = false;
                        // Called after txtCommandButtonEnabled is created, because it overwrites
                        // entries 0 and 1 of that new array for the current page.
                        pageEnabled();
                        
                        break;
                   }

            }
            // false is returned for every mode.
            return false;
        }

        /// <summary>
        /// ページ切り替えボタンを使用可能状態を変更する。
        /// </summary>
        private void pageEnabled() {

            // On page 1 the previous-page command is disabled, and on the page equal to maxPage()
            // the next-page command is; when there is only one page, both are disabled.
            if (this.Page == 1) {
                txtCommandButtonEnabled[0] = false;
            }
            else {
                txtCommandButtonEnabled[0] = true;
            }
            if (this.Page == maxPage()) {
                txtCommandButtonEnabled[1] = false;
            }
            else {
                txtCommandButtonEnabled[1] = true;
            }
        }

        /// <summary>
        /// 計測値モニタの表示を行う。
        /// </summary>
        private void displayMonitor() {
            // The void helpers only set the target form and the kind of next screen and open
            // nothing; the caller navigates by reading SESSION_NEXT_DISPLAY.
            SessionContext session = base.app_.getSession();
            
            session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.dispalyMonitor);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }
        /// <summary>
        /// 出力値モニタの表示を行う。
        /// </summary>
        private void displayOutput() {
            SessionContext session = base.app_.getSession();
            
            session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayOutput);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// TAGの表示処理を行う。
        /// </summary>
        private void displayTag() {
            SessionContext session = base.app_.getSession();
            
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTag);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// ゼロ・スパンの表示処理を行う。
        /// </summary>
        /// <returns></returns>
        private int displayRange() {

            // Each int helper records the form first and then calls showFrm, which reads that
            // attribute back, so the setAttribute call must come before it.
            SessionContext session = base.app_.getSession();
            
            session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayRange );
            return this.showFrm();
        }

        /// <summary>
        /// 校正の表示処理を行う。
        /// </summary>
        /// <returns></returns>
        private int displayCorrent() {

            SessionContext session = base.app_.getSession();
            
            // displayCorrent records the displayForms.displayCorrect kind, which is spelled
            // differently from the method name.
            session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayCorrect );
            return this.showFrm();
        }

        /// <summary>
        /// DAC校正を表示する。
        /// </summary>
        private void displayCorrDAC() {
            SessionContext session = base.app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrDAC);
            // DAC correction, damping, memo and PromNo use the nextCorrect screen kind, while
            // monitor, tag, low flow cut and software version use nextSeparateSetting.
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);

        }



        /// <summary>
        /// 出力モードを表示する。
        /// </summary>
        private void displayOutputMode() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
            // Output mode and pulse output selection are the two helpers that use the two-column
            // screen kind.
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);
        }

        /// <summary>
        /// ソフトウェアバージョンを表示する。
        /// </summary>
        private void displaySWVersion() {
            SessionContext session = base.app_.getSession();

            session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displaySWVersion);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// ダンピングを表示する。
        /// </summary>
        private void displayDamping() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDamping);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// メモを表示する。
        /// </summary>
        private void displayMemo() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMemo);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// PromNoを表示する。
        /// </summary>
        private void displayPromNo() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPromNo);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// 流量出力を表示する。
        /// </summary>
        private int dispFlowRateOutput() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFlowRateOutput);
            return this.showFrm();
        }

        /// <summary>
        /// ゼロ点調整
        /// </summary>
        /// <returns></returns>
        private int displayZeroAdjustment() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayZeroAdjustment );
            return this.showFrm();
        }

        /// <summary>
        /// 指示値リセット
        /// </summary>
        /// <returns></returns>
        private int displayTotalizedValueReset() {
            SessionContext session = base.app_.getSession();

            session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayTotalizedValueReset );
            return this.showFrm();
        }

        /// <summary>
        /// 高さを表示する。
        /// </summary>
        /// <returns></returns>
        private int displayHeight() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayHeight );
            return this.showFrm();
        }

        /// <summary>
        /// LCD表示
        /// </summary>
        /// <returns></returns>
        private int displayLCDDisplay() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayLCDDisplay);
            return this.showFrm();
        }

        /// <summary>
        /// シュミレーション
        /// </summary>
        private int displaySimulation() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySimulation );
            return this.showFrm();

        }

        /// <summary>
        /// 密度
        /// </summary>
        /// <returns></returns>
        private int displayDensity() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDensity);
            return this.showFrm();
        }

        /// <summary>
        /// 検出器
        /// </summary>
        /// <returns></returns>
        private int displayDetector() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDetector);
            return this.showFrm();
        }

        /// <summary>
        /// フェイルセーフ方向
        /// </summary>
        /// <returns></returns>
        private int displayFairSafeDir() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFailSafeDir);
            return this.showFrm();
        }

        /// <summary>
        /// Opens the pulse dialog through showFrm, like the other int helpers.
        /// </summary>
        private int displayPulse() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPulse );
            return this.showFrm();
        }


        /// <summary>
        /// パルス出力選択
        /// </summary>
        private void displayPulseOutput() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPulseOutput);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);
        }

        /// <summary>
        /// 流量カットを表示する。
        /// </summary>
        private void displayLowFlow() {
            SessionContext session = base.app_.getSession();

            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayLowFlowCut);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }


        /// <summary>
        /// Opens frmSTEAMcubeIndividual modally for the listed form kinds, then turns its
        /// ClickBtnCode into a next-screen choice and a status for btnMenu_Click.
        /// </summary>
        private int showFrm() {
            SessionContext session = base.app_.getSession();
            // Reads the kind the calling helper just stored; this is the only link between that
            // helper and the dialog switch below.
            displayForms dispForms = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            // Starts at 1, so a form kind outside the list shows no dialog and is treated like
            // codes 0 and 1: back to the function menu with status 1.
            int retStat = 1;

            // The dialog object is created before the kind is checked, and it is disposed after
            // the switch whether or not it was shown.
            frmSTEAMcubeIndividual frm = new frmSTEAMcubeIndividual();

            switch (dispForms) {
                //ゼロ・スパン
                case displayForms.displayRange:
                //流量出力
                case displayForms.displayFlowRateOutput:
                //流量仕様
                case displayForms.displayFlowRange:
                //圧力仕様
                case displayForms.displayPressureRange:
                //温度仕様
                case displayForms.displayTemperatureRange:
                //管路係数
                case displayForms.displayPeek:
                //ゼロ点調整
                case displayForms.displayZeroAdjustment:
                //パルス
                case displayForms.displayPulse:
                //指示値リセット
                case displayForms.displayTotalizedValueReset:
                //高さ
                case displayForms.displayHeight:
                //LCD表示
                case displayForms.displayLCDDisplay:
                //密度校正
                case displayForms.displayCorrect:
                //差圧信号校正
                case displayForms.displayDPCalibration:
                //静圧信号校正
                case displayForms.displayPPCalibration:
                //シュミレーションモード
                case displayForms.displaySimulation:
                //密度
                case displayForms.displayDensity:
                //フェイルセーフ方向
                case displayForms.displayFailSafeDir:
                //検出器設定
                case displayForms.displayDetector:
                    // ShowDialog blocks until the dialog closes, so ClickBtnCode is read only
                    // after the user has finished with it.
                    frm.ShowDialog();
                    retStat = frm.ClickBtnCode;
                    break;
            }
            // Only the int code is needed after this point, so the form can be released before the
            // code is interpreted.
            frm.Dispose();

            // Codes 0 and 1 both return to the function menu and report 1.
            if ( retStat == 0 ) {
                session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
                retStat = 1;
            } else if (retStat == 1) {
                session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
                retStat = 1;
            } else if (retStat == 2) {
                // Code 2 hands control to homeNoMsg and leaves retStat at 2, with no next-screen
                // attribute set here.
                this.homeNoMsg();
            } else if (retStat == 3) {
                // Codes 3, 4 and 5 select the summary, device form and view screens and report 0;
                // for example ClickBtnCode 4 sets nextDeviceForm and returns 0, while any other
                // code passes through unchanged and sets no next screen.
                session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary);
                retStat = 0; 
            } else if (retStat == 4) {
                session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDeviceForm);
                retStat = 0;

            } else if (retStat == 5) {
                session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextView);
                retStat = 0;
            }
            return retStat;
        }
    }
}
