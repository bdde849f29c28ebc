/*
 * Lays out and dispatches the ATT device's function menu: one of three menu types (preparation,
 * maintenance, all functions) picks the title, button captions, enable flags and fonts, and then
 * which screen each button opens. designDisplay reads the menu type from the session into
 * typeMenu_, and btnMenu_Click, btnCommand_Click and dispManual all branch on that value, so
 * designDisplay has to run first. A menu button does not open a screen itself. It writes the
 * target form and a next-display layout kind into the session through one of the small display
 * helpers. Only the all-functions menu pages its buttons, ten per page, and pageEnabled keeps the
 * previous and next command buttons in step with the current page.
 */
using System;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT.form
{
    /// <summary>
    /// Function menu for the ATT device. All state is inherited: typeMenu_, page_/Page, app_,
    /// comStack_ and the caption, enable and font arrays of the base menu.
    /// </summary>
    public class ATTFuncMenu : FunctionMenu
    {
        public ATTFuncMenu()
            : base()
        {
        }

        public override bool show()
        {
            // Always reports false and does nothing else.
            return false;
        }

        public override void dispManual()
        {

        	// Resource key for the manual section. It stays empty when typeMenu_ matches none of
        	// the three cases below.
        	String	strLang;

            // ﾃﾞﾊﾞｲｽﾏﾆｭｱﾙ格納ﾌｫﾙﾀﾊﾟｽ取得
            String strPath = getFilePath(Constant.DEVICE_ATT);

            // 言語取得
            strLang = "";
            // Maps the menu type to a manual section constant, and manualShow opens that section
            // from the ATT device manual folder found by getFilePath.
            switch ((FuncMenuType)typeMenu_)
            {
                // 準備
                case FuncMenuType.typePreparation:
                    strLang = Constant.MANUAL_PREPARATION;
                    break;
                // 保守
                case FuncMenuType.typeMaintenance:
                    strLang = Constant.MANUAL_MAINTENANCE;
                    break;
                // ALL
                case FuncMenuType.typeAllFunction:
                    strLang = Constant.MANUAL_ALL_FUNC;
                    break;
            }

            // ﾏﾆｭｱﾙ表示
            manualShow(strPath, strLang);
        }

        public override Int32 btnMenu_Click(Int32 index)
        {
			// Fetched before the menu-type switch, so the current page is written to the session
			// whatever button or menu type is involved.
			SessionContext objSession = app_.getSession();


            // コマンドメニューのページを記憶させておく
			objSession.setAttribute(Constant.SESSION_MENU_PAGE,page_);

            // typeMenu_ is the value designDisplay loaded from the session, so the case list here
            // has to match the caption order that designDisplay built for the same type.
            switch ((FuncMenuType)typeMenu_)
            {
                // 準備
                case FuncMenuType.typePreparation:
                {
                    // Flat index is button index plus ten per earlier page. On page 1 button 3
                    // gives 3 and opens the CJT screen. Any index with no case, such as 9 here,
                    // does nothing. The cases follow the nine preparation captions in order.
                    switch (index + (Page-1) * 10)
                    {
                        case 0:
                        {
                            displayTag();
                            break;
                        }
						case 1:
						{
							displayRange();
							break;
						}
						case 2:
						{
							displaySensorType();
							break;
						}
						case 3:
						{
							displayCjt();
							break;
						}
						case 4:
						{
                             displayDamping();
							break;
						}
						case 5:
						{
							displayFailSafeDir();
							break;
						}
						case 6:
						{
							displayBurnOutDetect();
							break;
						}
						case 7:
						{
							displayMemo();
							break;
						}
						case 8:
						{
							displayMonitor();
							break;
						}
                    }

                    break;
                }
                // 保守
                case FuncMenuType.typeMaintenance:
                {
                    // Same page formula. Cases 0 to 6 follow the seven maintenance captions. Case
                    // 4 sits under the caption designDisplay disables in DE mode 1, and it opens
                    // the DAC correction screen.
                    switch (index+(Page-1) * 10)
                    {
                        case 0:
                        {
							displayMonitor();
                            break;
                        }
						case 1:
						{
							displaySet();
							break;
						}
						case 2:
						{
							displayCorrent();
							break;
						}
						case 3:
						{
							displayOutMode();
							break;
						}
						case 4:
						{
							displayCorrDAC();
							break;
						}
						case 5:
						{
							displayMemo();
							break;
						}
						case 6:
						{
							displayPVHighLow();
							break;
						}
                    }
                    break;
                }
                // All
                case FuncMenuType.typeAllFunction:
                {
                    // The all-functions list holds 19 entries, 0 to 18, so page 1 covers 0 to 9
                    // and page 2 covers 10 to 18. For example, Page 2 with button index 8 gives 8
                    // + (2-1)*10 = 18 and opens DE connection edit.
                    switch (index + (Page-1) * 10)
                    {
                        case 0:
                        {
                            displayTag();
                            break;
                        }
						case 1:
						{
							displayRange();
							break;
						}
						case 2:
						{
							displaySensorType();
							break;
						}
						case 3:
						{
							displayCjt();
							break;
						}
						case 4:
						{
							displayMonitor();
							break;
						}
						case 5:
						{
							displayOutMode();
							break;
						}
						case 6:
						{
							displayCorrDAC();
							break;
						}
						case 7:
						{
							displaySet();
							break;
						}
						case 8:
						{
							displayCorrent();
							break;
						}
						case 9:
						{
							displayMemo();
							break;
						}
						
						// First entry on page 2 (button 0 when Page is 2).
						case 10:
						{
							displayDamping();
							break;
						}
						case 11:
						{
							displayFailSafeDir();
							break;
						}
						case 12:
						{
							displayBurnOutDetect();
							break;
						}

						case 13:
						{
							displayPVHighLow();
							break;
						}
						case 14:
						{
							displayFilter();
							break;
						}
						case 15:
						{
							displaySWVersion();
							break;
						}
						case 16:
						{
							displayPromNo();
							break;
						}
						case 17:
						{
							displayDeAna();
							break;
						}
						case 18:
						{
                            displayDEConf();
							break;
						}
                    }

                    break;
                }
            }
            // The return value is always 0, whichever branch ran.
            return 0;
        }

        public override Int32 btnCommand_Click(Int32 index)
        {

            // Preparation, maintenance and any unknown type share one branch. Only the
            // all-functions type reads command indices 0 and 1 as paging.
            switch ((FuncMenuType)typeMenu_)
            {
                case FuncMenuType.typePreparation:
                case FuncMenuType.typeMaintenance:
                default:
                {
                    switch (index)
                    {
                        // Command 0 does not page here. It sets the next display to the device
                        // form and so returns to the previous screen. Index 1, the blank middle
                        // button in these menus, has no case and does nothing.
                        case 0:
                        {
                            // 準備/保守画面を廃止したため前画面に戻る
							SessionContext objSession = app_.getSession();
							objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextDeviceForm);
                            break;
                        }

                        // Command 2 runs nonVol in every menu type.
                        case 2:
                        {
                            nonVol();

                            break;
                        }
                    }

                    break;
                }

                case FuncMenuType.typeAllFunction:
                {
                    // Paging changes Page, which the index formula in btnMenu_Click depends on.
                    // The enabled state of these two buttons comes from pageEnabled when
                    // designDisplay runs.
                    switch (index)
                    {
                        case 0:
                        {
                            prevPage();
                            break;
                        }

                        case 1:
                        {
                            nextPage();
                            break;
                        }

                        case 2:
                        {
                            nonVol();

                            break;
                        }
                    }

                    break;
                }
            }
            // Always 0, including for command indices that have no case.
            return 0;
        }

        // データ収集(通信処理)
        public override Boolean collectdata() 
        {
            // This menu collects no device data and always returns false.
            return false;
        }

        // 画面作成
        public override Boolean designDisplay() 
        {
            
			// セッション情報取得
			SessionContext objSession = app_.getSession();

			// コマンドメニューの計器メニュー種別を取得
			typeMenu_ = (Int32)objSession.getAttribute(Constant.SESSION_TYPE_MENU);

			// リソース文字列マネージャ取得
			System.Resources.ResourceManager res = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);


            // 2008.09.04 ﾘﾓｰﾄｼｰﾙ対応
			ATTDatabase objDB = (ATTDatabase)comStack_.db;
			// The remote seal setting is read only when the application attribute exists, so a
			// missing entry skips the Boolean unboxing.
			if(app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL) != null)
			{
				Boolean bEnabled; 
				bEnabled = (Boolean)app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL);
			}

            // Japanese is the default language when no system parameter table is stored.
            String strLang = Constant.PRM_LANG_JP;
            System.Collections.Hashtable ht = (System.Collections.Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
            // When the table exists, its language entry replaces the default. The Equals calls
            // below then run on that value, so the entry must be present.
            if (ht != null)
            {
                strLang = (String)ht[Constant.SYSPRM_LANG];
            }
            // Each case assigns the title and all four button arrays. The arrays are
            // position-matched, and btnMenu_Click reads the same positions.
            switch ((FuncMenuType)typeMenu_)
            {
            	// 準備
                case FuncMenuType.typePreparation:
                {
					// 計器メニュー設定
					title_ = res.GetString("20019");		// "準備"
					// コマンドメニュー設定
                    ButtonCaption = new String[]{   res.GetString("10054"),	// "タグ"
                                                    res.GetString("10032"),	// "計器範囲"
                                                    res.GetString("10268"),	// "センサタイプ"
                                                    res.GetString("10276"),	// "CJT-SV設定"
                                                    res.GetString("20008"),	// "ダンピングタイム"
                                                    res.GetString("10259"),	// "フェイルセーフ方向"
                                                    res.GetString("10286"), // "バーンアウト検出"
                                                    res.GetString("10062"), // "メモ"
                                                    res.GetString("10063")  // "モニタ"
					};
					// One flag per caption, in the same order as ButtonCaption. All nine are
					// enabled.
					ButtonEnabled = new Boolean[]{
													true,	// "タグ"
													true,	// "計器範囲"
													true,	// "センサタイプ"
													true,	// "CJT-SV設定"
													true,	// "ダンピングタイム"
													true,	// "フェイルセーフ方向"
													true,	// "バーンアウト検出"
													true,	// "メモ"
													true	// "モニタ"
					};
					// Three command buttons: index 0, a blank index 1, and index 2.
					// btnCommand_Click reads them by these positions.
					txtCommandButton = new String[]{    res.GetString("20028"),	// "<PREV"
														"",
														res.GetString("10041")	// "戻る"
					};
					txtCommandButtonEnabled = new Boolean[]{    true,	// "<PREV"
																true,	// ""
																true	// "戻る"
					};
                    // Fonts are set only for the Japanese and US language values. Any other
                    // language leaves ButtonFont as it already stands. Both branches currently
                    // give every button 9.75.
                    if (strLang.Equals(Constant.PRM_LANG_JP))
                    {
                        ButtonFont = new float[]{ 9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f};
                    }
                    else if (strLang.Equals(Constant.PRM_LANG_US))
                    {
						ButtonFont = new float[]{9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f};
                    }

					break;
                }
                // 保守
                case FuncMenuType.typeMaintenance:
                {
					// 計器メニュー設定
					title_ = res.GetString("20020");		// "保守"
					// コマンドメニュー設定
					ButtonCaption = new String[]{   res.GetString("10063"),	// "モニタ"
                                                    res.GetString("10064"),	// "設定"
                                                    res.GetString("10065"),	// "入力補正"
                                                    res.GetString("10066"),	// "出力モード"
                                                    res.GetString("10138"), // "ポイント加算"
                                                    res.GetString("10062"), // "メモ"
                                                    res.GetString("10282")  // "PV最高値/最低値"
					};
					// Seven flags, matching the seven maintenance captions position by position.
					ButtonEnabled = new Boolean[]{
													true,	// "モニタ"
													true,	// "設定"
													true,	// "入力補正"
													true,	// "出力モード"
													true,	// "ポイント加算"
													true,   // "メモ"
													true	// "PV最高値/最低値"
					};
					// In DE mode 1 the fifth maintenance button (index 4) is greyed out.
					// btnMenu_Click routes that index to the DAC correction screen.
					if (objDB.getDEMode() == 1) 
					{
						ButtonEnabled[4] = false;	// DE取扱い時はTB比較係数非表示
					}
					// Same three command buttons as the preparation menu, with no paging.
					txtCommandButton = new String[]{    res.GetString("20028"),	// "<PREV"
														"",
														res.GetString("10041")	// "戻る"
					};
					txtCommandButtonEnabled = new Boolean[]{    true,	// "<PREV"
																true,	// ""
																true	// "戻る"
					};
                    if (strLang.Equals(Constant.PRM_LANG_JP))
                    {
                        // Ten font entries for seven captions. Only the font for each shown button
                        // position is used.
                        ButtonFont = new float[]{ 9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f};
                    }
                    else if (strLang.Equals(Constant.PRM_LANG_US))
                    {
						ButtonFont = new float[]{9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f};
                    }

					break;
                }
                // All
                case FuncMenuType.typeAllFunction:
                {
					// 計器メニュー設定
					title_ = res.GetString("20021");		// "ALL"
					// コマンドメニュー設定
                    ButtonCaption = new String[]{   res.GetString("10054"),	// "タグ"
                                                    res.GetString("10032"),	// "計器範囲"
                                                    res.GetString("10268"),	// "センサタイプ"
                                                    res.GetString("10276"),	// "CJT-SV設定"
                                                    res.GetString("10063"),	// "モニタ"
                                                    res.GetString("10066"),	// "出力モード"
                                                    res.GetString("10138"), // "ポイント加算"
                                                    res.GetString("10064"), // "設定"
                                                    res.GetString("10065"), // "入力補正"
                                                    res.GetString("10062"),	// "メモ"
                                                    res.GetString("20008"),	// "ダンピングタイム"
                                                    res.GetString("10259"),	// "フェイルセーフ方向"
                                                    res.GetString("10286"),	// "バーンアウト検出"
                                                    res.GetString("10282"),	// "PV最高値/最低値"
                                                    res.GetString("10290"), // "フィルタ"
                                                    res.GetString("10069"), // "バージョン情報"
                                                    res.GetString("10068"), // "プロムNo."
                                                    res.GetString("10074"), // "ディーセンサアナログ出力設定"
                                                    res.GetString("10075") // "DE接続編集"
                    };

					// Nineteen flags, one per all-functions caption. Any caption that is added or
					// moved needs a matching flag here and a matching case in btnMenu_Click.
					ButtonEnabled = new Boolean[]{
                                                    true,	// "タグ"
                                                    true,	// "計器範囲"
                                                    true,	// "センサタイプ"
                                                    true,	// "CJT-SV設定"
                                                    true,	// "モニタ"
                                                    true,	// "出力モード"
                                                    true,	// "ポイント加算"
                                                    true,	// "設定"
                                                    true,	// "入力補正"
                                                    true,	// "メモ"
													true,	// "ダンピングタイム"
													true,	// "フェイルセーフ方向"
													true,	// "バーンアウト検出"
													true,	// "PV最高値/最低値"
													true,	// "フィルタ"
													true,	// "バージョン情報"
													true,	// "プロムNo."
													true,	// "ディーセンサアナログ出力設定"
                                                    true   // "DE接続編集"
					};
					// Index 6 (Point Add) is hidden under DE mode 1. It is addressed by position in
					// the all-functions arrays, so it has to move together with any reordering of
					// the captions.
					if (objDB.getDEMode() == 1) 
					{
						// Index 6 is the Point Add caption, which btnMenu_Click case 6 maps to the
						// DAC correction screen.
						ButtonEnabled[6] = false;	// DE取扱い時はTB比較係数非表示
					}
                    // Twenty font entries cover both pages of the all-functions list.
                    if (strLang.Equals(Constant.PRM_LANG_JP))
                    {
                        ButtonFont = new float[]{ 9.75f,9.75f,9.75f,9.75f,
												  9.75f,9.75f,9.75f,9.75f,
												  9.75f,9.75f,9.75f,9.75f,
												  9.75f,9.75f,9.75f,9.75f,
												  9.75f,9.75f,9.75f,9.75f
												};

                    }
                    else if (strLang.Equals(Constant.PRM_LANG_US))
                    {
						ButtonFont = new float[]{9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f};
                    }

					// The all-functions command buttons use their own resource keys for the first
					// two captions, and those act as previous and next page in btnCommand_Click.
					txtCommandButton = new String[]{    res.GetString("20046"),	// "<PREV"
														res.GetString("20047"),
														res.GetString("10041")	// "戻る"
					};
					txtCommandButtonEnabled = new Boolean[]{    true,	// "<PREV"
																true,
																true	// "戻る"
					};
					// Has to follow the txtCommandButtonEnabled assignment above, because
					// pageEnabled overwrites entries 0 and 1 of that new array. Called earlier, it
					// would be undone by the all-true array.
					pageEnabled();
					break;
                }
            }

            // designDisplay always returns false after building the menu.
            return false;
        }


        /// <summary>
        /// Sets the enabled state of the previous and next command buttons from the current page.
        /// It is called only from the all-functions branch of designDisplay.
        /// </summary>
        private void pageEnabled()
        {
            // On page 1 there is nothing before, so previous is disabled.
            if (Page == 1)
            {
                txtCommandButtonEnabled[0] = false;
            }
            else
            {
                txtCommandButtonEnabled[0] = true;
            }

            // On the page equal to the base class's maxPage(), next is disabled. When maxPage() is
            // 1, both buttons end up disabled.
            if (Page == this.maxPage())
            {
                txtCommandButtonEnabled[1] = false;
            }
            else
            {
                txtCommandButtonEnabled[1] = true;
            }
        }

		// 計器情報表示
		private void displayMonitor()
		{
			// Each display helper below follows one pattern: it writes the target form under
			// SESSION_DISPLAYFORM and a layout kind under SESSION_NEXT_DISPLAY. The screen change
			// is left to whatever reads those two session keys.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.dispalyMonitor);
			// Monitor uses the separate-setting layout kind. Tag, range, version, fail-safe and PV
			// high/low also use it.
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}

		// 計器比較表示
		private void displayIndicator()
		{
			// Writes the indicator form with the separate-setting layout. Like every helper, it
			// only stores the two session values.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayIndicator);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}

		// 計器リモート表示
		private void displayOutput()
		{
			// Writes the output form with the separate-setting layout.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayOutput);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}

		// タグ表示
		private void displayTag()
		{
			// Tag screen, opened by flat index 0 in the preparation and all-functions menus.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayTag);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}

		// レンジ/ユニット表示
		private void displayRange()
		{
			// Range screen, flat index 1 in the preparation and all-functions menus.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayRange);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}

		// センサータイプ表示
		private void displaySensorType()
		{
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displaySensorType);
			// Sensor type uses the nextCorrect layout kind, unlike tag and range just above it.
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);			// 遷移先画面種別
		}

		// 設定情報表示
		private void displaySet()
		{
			// Settings screen, with the nextCorrect layout kind.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displaySet);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);			// 遷移先画面種別
		}

		// 電流値表示
		private void displayCorrent()
		{
			// Input correction screen, reached from maintenance index 2 and all-functions index 8.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayCorrent);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);			// 遷移先画面種別
		}

		// DAC補正表示
		private void displayCorrDAC()
		{
			// DAC correction screen. Both menus route their Point Add caption here, and that
			// caption is disabled in DE mode 1.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayCorrDAC);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);			// 遷移先画面種別
		}

		// アナログ出力モード表示
		private void displayOutMode()
		{
			// Output mode is the only helper that writes nextTwoColumns.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayOutputMode);
			// The target form is displayOutputMode, while the helper is named displayOutMode.
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextTwoColumns);
		}

		// リモートシール表示
		private void displayRemoteSeal()
		{
			// Remote seal screen, with the nextCorrect layout kind.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayRemoteSeal);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);
		}

		// SWバージョン情報表示
		private void displaySWVersion()
		{
			// Software version screen, all-functions flat index 15.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displaySWVersion);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}

		// センサ温度表示
		private void displaySensorTemp()
		{
			// Sensor temperature screen, with the separate-setting layout kind.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displaySensorTemp);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}

		// DE解析データ表示
		private void displayDeAna()
		{
			// DE analog output screen, all-functions flat index 17.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayDeAna);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);
		}

		// DE接続編集表示
		private void displayDEConf()
		{
			// DE connection edit, the last all-functions entry at flat index 18 (page 2, button
			// 8).
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayDEConf);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);
		}

		// Hi/Lo出力表示
		private void displayOutputLimit()
		{
			// Hi/Lo output screen, with the separate-setting layout kind.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayOutputLimit);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}

        // ダンピングタイム表示
        private void displayDamping()
        {
			// Damping time screen, preparation index 4 and all-functions flat index 10.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayDamping);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);			// 遷移先画面種別
        }
		// メモ表示
		private void displayMemo()
		{
			// Memo is reachable from all three menus: preparation 7, maintenance 5 and
			// all-functions 9.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayMemo);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);
		}

		// Fail Safe表示
		private void displayFailSafeDir()
		{
			// Fail-safe direction screen, with the separate-setting layout kind.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayFailSafeDir);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}
		// プロムNo表示
		private void displayPromNo()
		{
			// PROM number screen, all-functions flat index 16.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayPromNo);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);			// 遷移先画面種別
		}
        // CJ表示 
        private void displayCjt()
        {
            // CJT screen, preparation and all-functions flat index 3.
            SessionContext objSession = app_.getSession();

            objSession.setAttribute(Constant.SESSION_DISPLAYFORM, (Object)displayForms.displayCjt);
            objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);			// 遷移先画面種別
        }
		// 比較係数表示 
		private void displayPVHighLow()
		{
			// PV high/low screen, maintenance index 6 and all-functions flat index 13.
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayPVHighLow);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextSeparateSetting);			// 遷移先画面種別
		}

		// フィルタ表示
		private void displayFilter()
		{
			// Filter screen, all-functions flat index 14 (page 2, button 4).
			SessionContext objSession = app_.getSession();

			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.displayFilter);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);			// 遷移先画面種別
		}

		// バーンアウト
		private void displayBurnOutDetect()
		{
			// Burn-out detection screen, preparation index 6 and all-functions flat index 12.
			SessionContext objSession = app_.getSession();

			// The form value here is dispBurnOutDetect, used as it stands.
			objSession.setAttribute(Constant.SESSION_DISPLAYFORM,(Object)displayForms.dispBurnOutDetect);
			objSession.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextCorrect);			// 遷移先画面種別
		}

	}
}
