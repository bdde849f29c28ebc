/*
 * Builds and drives the SCT device's function menu. designDisplay loads the menu kind from the
 * session into typeMenu_ and fills the title, menu button captions, enabled flags and fonts for
 * that kind. btnMenu_Click and dispManual then branch on typeMenu_. A pressed item, offset by its
 * page, is mapped to a display helper that records the target screen in the session under
 * SESSION_DISPLAYFORM and SESSION_NEXT_DISPLAY. Helpers for items that take input then call
 * showFrm, which opens frmSCTIndividual modally and turns its button code into the next display
 * and a return code.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Resources;

using Selrinia.Comm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
    /// <summary>
	/// メニュー(SCT用)
	/// </summary>
	public class SCTFuncMenu : FunctionMenu
	{
        /// <summary>
        /// コンストラクタ
        /// </summary>
		public SCTFuncMenu()
        {
        }

        /// <summary>
        /// 取扱説明書を表示する機能
        /// </summary>
        public override void dispManual()
        {
            // The manual file is resolved for the SCT device type; only the chapter chosen below
            // depends on the menu kind.
            string fileName = getFilePath(SCTConstant.DEVICE_SCT);
            string chapter = "";

            // typeMenu_ is an int holding a FuncMenuType value; a menu kind with no case here
            // leaves chapter as the empty string it starts with.
            switch ((FuncMenuType)typeMenu_)
            {
                case FuncMenuType.typePreparation:
                    chapter = Constant.MANUAL_PREPARATION;
                    break;

                case FuncMenuType.typeMaintenance:
                    chapter = Constant.MANUAL_MAINTENANCE;
                    break;

                case FuncMenuType.typeAllFunction:
                    chapter = Constant.MANUAL_ALL_FUNC;
                    break;
            }

            manualShow(fileName, chapter);
        }

        /// <summary>
        /// TOPメニューを表示する機能(処理なし)
        /// </summary>
        /// <returns>結果(表示せず)</returns>
        public override bool show()
        {
            // Does nothing and reports false, so this class shows no top menu of its own.
            return (false);
        }

        /// <summary>
        /// メニュー項目のボタンが押された際の処理
        /// </summary>
        /// <param name="index">押されたボタンのインデックス</param>
        /// <returns>画面異動するかどうか</returns>
        public override int btnMenu_Click(int index)
        {
            // The current page is saved in the session before dispatch, so it is recorded even
            // when the item opens a modal dialog or matches no case.
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_MENU_PAGE, page_);

            // Each case number must match the position of the same item in the ButtonCaption and
            // ButtonEnabled arrays built by designDisplay for this kind; if they drift apart, a
            // button opens a different screen than its caption names, and enabling or disabling by
            // position hits the wrong item.
            FuncMenuType type = (FuncMenuType)Enum.ToObject(typeof(FuncMenuType), typeMenu_);
            switch (type)
            {
                case FuncMenuType.typePreparation:
                    // The button index is relative to the page at ten items per page, so the
                    // absolute item number is index + (Page - 1) * 10, for example index 3 on page
                    // 2 gives 13. Items that only store the next screen in the session return 0,
                    // while items that open a dialog return the code mapped by showFrm.
                    switch (index + (Page - 1) * 10)
                    {
                        case 0: displayTag(); return (0);
                        case 1: displayConformity(); return (0);
                        case 2: return (displayRange());
                        case 3: return (displayCompensate());
                        case 4: displayDamping(); return (0);
                        case 5: displayMonitor(); return (0);
                        case 6: displayDisplay(); return (0);
                        case 7: displayFailSafeDir(); return (0);
                        case 8: displayMemo(); return (0);
                        case 9: return (displayUnitConf());
                    }
                    break;

                case FuncMenuType.typeMaintenance:
                    // The maintenance list has nine items, 0 to 8; any other item number falls out
                    // of the switch and reaches the final return of 0.
                    switch (index + (Page - 1) * 10)
                    {
                        case 0: displayMonitor(); return (0);
                        case 1: displayOutputMode(); return (0);
                        case 2: display4_20mACalib(); return (0);
                        case 3: return (displayAdjustment());
                        case 4: return (displayCalibration());
                        case 5: return (displayDummyInput());
                        case 6: displayMemo(); return (0);
                        case 7: displayPromNo(); return (0);
                        case 8: displaySWVersion(); return (0);
                    }
                    break;
                case FuncMenuType.typeAllFunction:
                    // The all-function list has 24 items, so at ten per page items 20 to 23 sit on
                    // the third page. For example, index 1 on page 3 gives 1 + 2 * 10 = 21 and
                    // opens the DE analysis screen.
                    switch (index + (Page - 1) * 10)
                    {
                        case 0: displayTag(); return (0);
                        case 1: displayConformity(); return (0);
                        case 2: return (displayRange());
                        case 3: return (displayCompensate());
                        case 4: return (displayDummyInput());
                        case 5: displayDamping(); return (0);
                        case 6: displayMonitor(); return (0);
                        case 7: displayOutputMode(); return (0);
                        case 8: display4_20mACalib(); return (0);
                        case 9: return (displayAdjustment());
                        case 10: return (displayCalibration());
                        case 11: displayMemo(); return (0);
                        case 12: displayDisplay(); return (0);
                        case 13: displayFailSafeDir(); return (0);
                        case 14: displayPromNo(); return (0);
                        case 15: displaySWVersion(); return (0);
                        case 16: displayTransmitterTemp(); return (0);
                        case 17: return (displayPPRange());
                        case 18: return (displayPTRange());
                        case 19: return (displayMeasuringGas());
                        case 20: return (displayDEOutputMode());
                        case 21: displayDeAna(); return (0);
                        case 22: return (displayDEConf());
                        case 23: return (displayUnitConf());
                    }
                    break;
            }
            // Reached for a menu kind with no case or an item number with no match, and returns 0
            // like the session-only items.
            return (0);
        }

        /// <summary>
        /// コマンドボタン押下時の処理
        /// </summary>
        /// <param name="index">押されたボタンのインデックス</param>
        /// <returns>画面異動するかどうか</returns>
        public override int btnCommand_Click(int index)
        {
            // In the all-function menu, command buttons 0 and 1 page through the item list. In the
            // other menus, button 0 switches to the device screen and button 1 has no action,
            // matching the empty caption designDisplay gives that slot.
            if (typeMenu_ == (int)FuncMenuType.typeAllFunction)
            {
                switch (index)
                {
                    case 0://前のページへ進む
                        prevPage();
                        break;
                    case 1://次のページへ進む
                        nextPage();
                        break;
                    case 2://不揮発メモリへ登録する
                        nonVol();
                        break;
                }
            }
            else
            {
                switch (index)
                {
                    // Only the next display value in the session changes here; no form is opened
                    // by this method.
                    case 0:
                        SessionContext ctx = app_.getSession();
                        ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextDeviceForm);
                        break;
                    case 2://不揮発メモリへ登録する
                        nonVol();
                        break;
                }
            }

            // Every command path returns 0, including indexes with no case.
            return (0);
        }

        /// <summary>
        /// データ収集機能(処理なし)
        /// </summary>
        /// <returns>結果(処理なし)</returns>
        public override bool collectdata()
        {
            // No data is collected for this menu, and the result is always false.
            return (false);
        }

        /// <summary>
        /// 指定したパラメータ種別を表示する機能
        /// </summary>
        /// <returns>結果</returns>
        public override bool designDisplay()
        {
            // The menu kind is reloaded from the session on each call, so later clicks and
            // dispManual act on the kind designed last; the cast to int throws if the attribute is
            // absent.
            SessionContext ctx = app_.getSession();
            typeMenu_ = (int)ctx.getAttribute(Constant.SESSION_TYPE_MENU);
            // Every caption below is looked up in this device resource manager by a numeric
            // resource id.
            ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            //言語情報の取得
            SCTDatabase db = (SCTDatabase)comStack_.db;
            // Japanese is the default when no system parameter table is stored; when the table
            // exists, its language entry replaces the default.
            String lang = Constant.PRM_LANG_JP;
            Hashtable sysPrm = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
            if (sysPrm != null)
            {
                lang = (string)sysPrm[Constant.SYSPRM_LANG];
            }

            //設定準備
            switch ((FuncMenuType)typeMenu_)
            {
                // Each case assigns new title, caption, enabled, command caption and command
                // enabled arrays, and the caption, enabled and font arrays of one kind always have
                // equal length.
                case FuncMenuType.typePreparation:
                    title_ = res.GetString("10051");
                    // Ten items in the same order as the preparation cases of btnMenu_Click:
                    // position 0 is the tag screen and position 9 the unit setting.
                    ButtonCaption = new string[]{res.GetString("10054"), res.GetString("20009"),
                                            res.GetString("10055"), res.GetString("20010"),
						                    res.GetString("10058"), res.GetString("10063"),
						                    res.GetString("10057"), res.GetString("10060"),
						                    res.GetString("10062"), res.GetString("20124")};
                    ButtonEnabled = new bool[] { true, true, true, true, true, true, true, true, true, true };

                    // Command slot 1 is left with an empty caption; outside the all-function menu,
                    // btnCommand_Click gives index 1 no action.
                    txtCommandButton = new string[]{res.GetString("10038"), "",
						                    res.GetString("10041")};
                    txtCommandButtonEnabled = new bool[] { true, true, true };

                    // Both language branches set the same 9.75 point size on every button; for any
                    // other language code, ButtonFont is not reassigned here and keeps its earlier
                    // value.
                    if (lang.Equals(Constant.PRM_LANG_JP))
                    {
                        ButtonFont = new float[] { 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f };
                    }
                    else if (lang.Equals(Constant.PRM_LANG_US))
                    {
                        ButtonFont = new float[] { 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f };
                    }
                    break;

                case FuncMenuType.typeMaintenance:
                    // Nine maintenance items ordered as in btnMenu_Click: position 0 is the
                    // monitor and position 2 the 4-20mA adjustment.
                    title_ = res.GetString("10052");
                    ButtonCaption = new string[]{res.GetString("10063"), res.GetString("10066"),
						                    res.GetString("20011"), res.GetString("10064"),
						                    res.GetString("10065"), res.GetString("20012"),
						                    res.GetString("10062"), res.GetString("10068"),
						                    res.GetString("10069")};
                    ButtonEnabled = new bool[] { true, true, true, true, true, true, true, true, true };

                    txtCommandButton = new string[]{res.GetString("10038"), "",
						                    res.GetString("10041")};
                    txtCommandButtonEnabled = new bool[] { true, true, true};

                    if (lang.Equals(Constant.PRM_LANG_JP))
                    {
                        ButtonFont = new float[] { 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f };
                    }
                    else if (lang.Equals(Constant.PRM_LANG_US))
                    {
                        ButtonFont = new float[] { 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f };
                    }

                    //DEの場合は4-20mA調整は無効
                    if (db.getDEMode() == SCTConstant.DE_MODE)
                    {
                        // In DE mode the 4-20mA adjustment at position 2 of this list is disabled,
                        // while its caption still shows.
                        ButtonEnabled[2] = false;
                    }
                    break;

                case FuncMenuType.typeAllFunction:
                    // The all-function list holds every item of the preparation and maintenance
                    // lists plus seven more at positions 16 to 22, 24 items in total.
                    title_ = res.GetString("10053");
                    ButtonCaption = new string[]{res.GetString("10054"), res.GetString("20009"),
						                    res.GetString("10055"), res.GetString("20010"),
                                            res.GetString("20012"),  res.GetString("10058"),
                                            res.GetString("10063"), res.GetString("10066"),
						                    res.GetString("20011"), res.GetString("10064"),
						                    res.GetString("10065"), res.GetString("10062"),
						                    res.GetString("10057"), res.GetString("10060"),
						                    res.GetString("10068"), res.GetString("10069"),
                                            res.GetString("20013"), res.GetString("20014"),
                                            res.GetString("20015"), res.GetString("20016"),
                                            res.GetString("20017"), res.GetString("10074"),
                                            res.GetString("20276"), res.GetString("20124") };
                    // There are 24 flags, one per caption, all enabled at first. The checks below
                    // disable items by position, so these positions must stay in step with the
                    // captions and the case numbers in btnMenu_Click.
                    ButtonEnabled = new bool[] { true, true, true, true, true, true, true, 
                                                    true, true, true, true, true, true,
                                                    true, true, true, true, true, true, true,
                                                    true, true, true, true};

                    // Both font arrays also hold 24 entries, one per item.
                    if (lang.Equals(Constant.PRM_LANG_JP))
                    {
                        ButtonFont = new float[] { 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 
                                                        9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f,
                                                        9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
                    }
                    else if (lang.Equals(Constant.PRM_LANG_US))
                    {
                        ButtonFont = new float[] { 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 
                                                        9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f,
                                                        9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
                    }

                    //DEの場合は4-20mA調整は無効
                    if (db.getDEMode() == SCTConstant.DE_MODE)
                    {
                        // Position 8 here is the same 4-20mA adjustment item as position 2 in the
                        // maintenance list.
                        ButtonEnabled[8] = false;
                    }

                    if (db.getDEMode() != SCTConstant.DE_MODE
                        || db.getPVType() != SCTConstant.PV_TYPE_MULTI_PV
                        || db.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2) == SCTConstant.OUTPUT_OFF)
                    {
                        // The PP range item at position 17 stays enabled only when the device is
                        // in DE mode, uses the multi-PV type and PV2 output is not off; failing
                        // any one of the three disables it.
                        ButtonEnabled[17] = false;
                    }

                    if (db.getDEMode() != SCTConstant.DE_MODE
                        || db.getPVType() != SCTConstant.PV_TYPE_MULTI_PV
                        || db.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3) == SCTConstant.OUTPUT_OFF
                        || db.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
                    {
                        // The PT range item at position 18 needs DE mode and the multi-PV type,
                        // PV3 output not off, and a formula other than FOMULAR_SATURATED_STEAM.
                        ButtonEnabled[18] = false;
                    }

                    if (db.getDEMode() != SCTConstant.DE_MODE
                        || db.getPVType() != SCTConstant.PV_TYPE_MULTI_PV)
                    {
                        // Position 20, which btnMenu_Click maps to the DE output mode screen,
                        // needs both DE mode and the multi-PV type.
                        ButtonEnabled[20] = false;
                    }

                    if (db.sw_ver < 120)
                    {
                        // Position 19, the measuring gas item, is disabled when sw_ver is below
                        // 120: sw_ver 119 disables it, while 120 leaves it enabled.
                        ButtonEnabled[19] = false;
                    }

                    // In this menu, command slots 0 and 1 are page back and page forward, handled
                    // by btnCommand_Click.
                    txtCommandButton = new string[]{res.GetString("10070"), res.GetString("10071"),
						                    res.GetString("10041")};
                    txtCommandButtonEnabled = new bool[] { true, true, true};

                    // pageEnabled writes into txtCommandButtonEnabled, so it has to run after that
                    // array is replaced just above; called earlier, its flags would be lost to the
                    // all-true array.
                    pageEnabled();
                    break;
            }
            // Always returns false once the menu has been designed.
            return (false);
        }

        /// <summary>
        /// ページ送り／ページ戻りボタンの活性制御
        /// </summary>
        private void pageEnabled()
        {
            // Page back is disabled on page 1, and page forward on the page equal to maxPage().
            // When both are the same, as with a single page, both buttons are disabled.
            if (Page == 1)
            {
                txtCommandButtonEnabled[0] = false;
            }
            else 
            {
                txtCommandButtonEnabled[0] = true;
            }

            if (Page == maxPage())
            {
                txtCommandButtonEnabled[1] = false;
            }
            else 
            {
                txtCommandButtonEnabled[1] = true;
            }
        }

        /// <summary>
        /// 変数モニタ画面を表示する機能
        /// </summary>
        private void displayMonitor()
        {
            // Helpers like this one only record the target screen and the next display value in
            // the session; no dialog is shown, and btnMenu_Click returns 0 for them.
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMonitor);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
            return;
        }

        /// <summary>
        /// 表示書式設計画面を表示する機能
        /// </summary>
        private void displayDisplay()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDisplay);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
            return;
        }

        /// <summary>
        /// 形名確認画面を表示する機能
        /// </summary>
        private void displayConformity()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayConformity);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
            return;
        }

        /// <summary>
        /// タグ設定画面の表示処理
        /// </summary>
        private void displayTag()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTag);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
            return;
        }

        /// <summary>
        /// レンジ設定画面を表示する機能
        /// </summary>
        /// <returns>処理結果</returns>
        private int displayRange()
        {
            // Items that take input set the session first, because showFrm reads
            // SESSION_NEXT_DISPLAY to decide whether to open the dialog at all.
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextRange);
            // The code returned is the one mapped by showFrm, and btnMenu_Click passes it on
            // unchanged.
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// 微調整の表示処理
        /// </summary>
        private int displayAdjustment()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAdjustment);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAdjustment);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// センサの校正表示処理
        /// </summary>
        private int displayCalibration()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCalibration);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCalibration);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// 4-20mA調整の表示処理
        /// </summary>
        private void display4_20mACalib()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.display4_20mACalib);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
            return;
        }

        /// <summary>
        /// 出力モードの表示処理
        /// </summary>
        private void displayOutputMode()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextTwoColumns);
            return;
        }

        /// <summary>
        /// ソフトウェアバージョンの表示
        /// </summary>
        private void displaySWVersion()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySWVersion);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
            return;
        }

        /// <summary>
        /// DE解析情報の表示
        /// </summary>
        private void displayDeAna()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDeAna);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
            return;
        }

        /// <summary>
        /// DE情報の設定
        /// </summary>
        private int displayDEConf()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDEConf);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDEConf);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// ダンピング時定数設定画面の表示処理
        /// </summary>
        private void displayDamping()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDamping);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
            return;
        }

        /// <summary>
        /// ユーザーメモの表示
        /// </summary>
        private void displayMemo()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMemo);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
            return;
        }

        /// <summary>
        /// フェールセーフ動作の表示
        /// </summary>
        private void displayFailSafeDir()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFailSafeDir);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
            return;
        }

        /// <summary>
        /// プロム番号の表示
        /// </summary>
        private void displayPromNo()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPromNo);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
            return;
        }

        /// <summary>
        /// 補償比重入力の表示
        /// </summary>
        private int displayCompensate()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCompensate);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCompensate);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// 擬似入力の表示
        /// </summary>
        private int displayDummyInput()
        {
            SessionContext ctx = app_.getSession();
            // Both first-display flags are set to true each time this item is chosen, before
            // showFrm opens the dialog.
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDummyInput1);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDummyInput);
            ctx.setAttribute(Constant.SESSION_FIRST_DISP_DUMMYINPUT1, true);
            ctx.setAttribute(Constant.SESSION_FIRST_DISP_DUMMYINPUT2, true);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// 測定物質情報の表示
        /// </summary>
        private int displayMeasuringGas()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMeasuringGas);
            // The measuring gas item reuses nextCompensate as its next display value, one of the
            // values showFrm opens a dialog for; only SESSION_DISPLAYFORM tells it apart from the
            // compensate item.
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCompensate);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// DE異常時出力モード
        /// </summary>
        private int displayDEOutputMode()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDEOutputMode);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDEOutputMode);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// 変換器温度保持履歴
        /// </summary>
        private void displayTransmitterTemp()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTransmitterTemp);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
            return;
        }

        /// <summary>
        /// PPレンジ設定画面を表示する機能
        /// </summary>
        /// <returns>処理結果</returns>
        private int displayPPRange()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPPRange);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextPPRange);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// PTレンジ設定画面を表示する機能
        /// </summary>
        /// <returns>処理結果</returns>
        private int displayPTRange()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPTRange);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextPTRange);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// 単位切替設定設定画面の表示処理
        /// </summary>
        private int displayUnitConf()
        {
            SessionContext ctx = app_.getSession();
            ctx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayUnitConf);
            ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextUnitConf);
            int backCode = showFrm();
            return (backCode);
        }

        /// <summary>
        /// 各種画面を表示する機能
        /// </summary>
        /// <returns>処理結果</returns>
        private int showFrm()
        {
            // backCode starts at 1, so when no dialog is shown the result is handled like a
            // cancelled input and the function menu is set as the next display.
            int backCode = 1;
            SessionContext ctx = app_.getSession();
            // The cast throws if no next display is stored; every caller in this class sets it
            // just before calling.
            NextDisplayForm dispNext = (NextDisplayForm)ctx.getAttribute(Constant.SESSION_NEXT_DISPLAY);
            // The form is created before the switch and disposed after it on every path, even when
            // it is never shown.
            frmSCTIndividual frm = new frmSCTIndividual();

            switch (dispNext)
            {
                case NextDisplayForm.nextRange:
                case NextDisplayForm.nextAdjustment:
                case NextDisplayForm.nextCalibration:
                case NextDisplayForm.nextUnitConf:
                case NextDisplayForm.nextDummyInput:
                case NextDisplayForm.nextDummyInput2:
                case NextDisplayForm.nextCompensate:
                case NextDisplayForm.nextDEConf:
                case NextDisplayForm.nextDEOutputMode:
                case NextDisplayForm.nextPPRange:
                case NextDisplayForm.nextPTRange:
                    // ShowDialog blocks until the form closes, and ClickBtnCode then supplies the
                    // code mapped below.
                    frm.ShowDialog();
                    backCode = frm.ClickBtnCode;
                    break;
            }
            frm.Dispose();

            // Codes 0 and 1 both set the function menu as next display and return 1. Code 2 calls
            // homeNoMsg and returns 2. Codes 3, 4, 5 and 6 set summary, device screen, parameter
            // view or function menu and return 0. For example, a confirmed range input gives
            // ClickBtnCode 0, so btnMenu_Click returns 1.
            if (backCode == 0)
            {
                //入力確定:次を表示
                ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
                backCode = 1;
            }
            else if (backCode == 1)
            {
                //入力中止:メニューを表示
                ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
                backCode = 1;
            }
            else if (backCode == 2)
            {
                //入力処理中TOP/リセット発生時
                homeNoMsg();
            }
            else if (backCode == 3)
            {
                //サマリーボタン押下時:機能情報を表示
                ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
                backCode = 0;
            }
            else if (backCode == 4)
            {
                //設定ボタン押下時:機種別トップ画面を表示
                ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextDeviceForm);
                backCode = 0;
            }
            else if (backCode == 5)
            {
                //参照ボタン押下時:現パラメータ確認を表示
                ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextView);
                backCode = 0;
            }
            else if (backCode == 6)
            {
                //SCT 補償比重の入力
                ctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
                backCode = 0;
            }

            // Any code above 6 is returned unchanged, and the session then keeps the next display
            // value the caller stored before the dialog opened.
            return (backCode);
        }
    }
}
