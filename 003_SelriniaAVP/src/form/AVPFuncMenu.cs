/*
 * Drives the AVP device's function-menu screen on top of FunctionMenu. designDisplay reads the
 * menu type, operation mode and language from session and application attributes and fills in the
 * title, button captions, enabled flags and fonts. btnMenu_Click and btnCommand_Click turn button
 * presses into screen changes. Each menu item maps to a helper that writes SESSION_DISPLAYFORM and
 * SESSION_NEXT_DISPLAY into the session. Some helpers stop there, while others open a modal dialog
 * through showFrm or showZeroSpanAdjustFrm, which read SESSION_NEXT_DISPLAY back, rewrite it from
 * the clicked-button code and return that code.
 */
using System;
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;


namespace Selrinia.AVP.form
{
	//=========================================================
	/// <summary>
	/// AVPFuncMenu の概要の説明です。
	/// </summary>
	public class AVPFuncMenu : FunctionMenu
	{
	//=========================================================
	/// <summary>
	/// AVPFuncMenu
	/// </summary>
		public AVPFuncMenu( ) : base()
		{
		}

		//---------------------------------------------------------
		// データ画面：表示
		//---------------------------------------------------------
		public override void dispManual()
		{
			// The manual file is looked up under the AVP device path; only the document name below
			// depends on the menu type.
			string path = getFilePath(AVPConstant.DEVICE_AVP);
			string man = "";
			// typeMenu_ is the value designDisplay last read from the session, so the manual
			// follows whichever menu was most recently laid out.
			switch( typeMenu_ )
			{
			case (int)Selrinia.Comm.SFCabst.FuncMenuType.typePreparation:
				man = AVPConstant.MANUAL_PREPARATION;
				break;
			case (int)Selrinia.Comm.SFCabst.FuncMenuType.typeMaintenance:
				man = AVPConstant.MANUAL_MAINTENANCE;
				break;
			case (int)Selrinia.Comm.SFCabst.FuncMenuType.typeAllFunction:
				man = AVPConstant.MANUAL_ALL_FUNC;
				break;
			// For an unknown menu type man stays empty, and manualShow is still called with that
			// empty name.
			default:
				break;
			}
			// The call is made once for every menu type, including the default case.
			base.manualShow(path, man);
		}
		//---------------------------------------------------------
		// データ画面：表示
		//---------------------------------------------------------
		public override bool show()
		{
			// Always returns false without doing any work; this menu has no data-screen step of
			// its own.
			return false;
		}
		//---------------------------------------------------------
		// メニュー画面：メニューボタン処理
		//---------------------------------------------------------
		public override int btnMenu_Click( int index )
		{
			// page_ is written to SESSION_MENU_PAGE before any item is dispatched, so it is stored
			// even when the chosen item opens a modal dialog and returns early.
			SessionContext sessionObj = app_.getSession();

			// 現在のページを保存する
			sessionObj.setAttribute(Constant.SESSION_MENU_PAGE, page_);
			// リモートシール付のデバイスか
			if( app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL) != null )
			{
				bool bRemoteSeal =  (bool)app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL);
			}
			// The same button position means different items in each menu type, so dispatch splits
			// on typeMenu_ first and on the item number second.
			switch( typeMenu_ )
			{
			case (int)Selrinia.Comm.SFCabst.FuncMenuType.typePreparation:
				// index is the button position on the current page and there are ten buttons per
				// page, so index + (page_ - 1) * 10 gives the absolute item number: page 1, button
				// 7 is item 7. This menu only has items 0–9, so any page_ other than 1 matches no
				// case and the method returns 0.
				switch(index + ((page_ - 1) * 10))
				{
				// Items that only record session values (tag, valve system, input range, memo)
				// break out and end with 0; items that open a dialog return that dialog's
				// translated code instead.
				case 0:	//【メイン】タグ情報
					displayTag();
					break;
				case 1:	//自動セットアップ
					return displayAutoSetup();
				case 2:	//ゼロ点・スパン点調整
					return displayZeroSpanAdjust();
				case 3:	// バルブシステム
					displayValveSystem();
					break;
				case 4:	//制御動作設定
					return displayControlConf();
				case 5:	// 入力帯設定
					displayInputRange();
					break;
				case 6:	// 流量計算
					return displayFlow();
				case 7:	// トラベルカットオフ処理
					return displayTravelCutOff();
				case 8:	// メモ
					displayMemo();
					break;
				case 9:	// トレール計測情報表示
					return displayMonitor();
				}
				break;
			case (int)Selrinia.Comm.SFCabst.FuncMenuType.typeMaintenance:
				// Items 0–9 follow the caption order built for the maintenance menu in
				// designDisplay: position 0 opens the monitor screen and position 9 the save/reset
				// screen.
				switch(index + ((page_ - 1) * 10))
				{
				case 0:	//自主診断
					return displayMonitor();
				case 1:	//自動セットアップ
					return displayAutoSetup();
				case 2:	//ゼロ点・スパン点調整
					return displayZeroSpanAdjust();
				case 3:	//入力シミュレーション
					return displayDummyInput();
				case 4:	//駆動シミュレーション
					return displayDummyDrive();
				case 5:	// デバイス情報
					return displayDeviceInformation();
				case 6:	// 高精度入力較正
					displayCorrectInput();
					break;
				case 7:	// トラベルセンサ較正
					return displayTravelTransmissor();
				case 8:	//メモ
					displayMemo();
					break;
				case 9:	//保存・リセット
					return displaySaveReset();
				}
				break;
			case (int)Selrinia.Comm.SFCabst.FuncMenuType.typeAllFunction:
					// The all-function menu spans two pages of ten. For example, page 2, button 3
					// gives 3 + (2 - 1) * 10 = 13, which opens travel sensor calibration.
					switch(index + ((page_ - 1) * 10))
					{
					case 0:	//タグ情報
						displayTag();
						break;
					case 1:	//自動セットアップ
						return displayAutoSetup();
					case 2:	//ゼロ点・スパン点調整
						return displayZeroSpanAdjust();
					case 3:	// バルブシステム
						displayValveSystem();
						break;
					case 4:	// 制御動作設定
						return displayControlConf();
					case 5:	// 入力帯設定
						displayInputRange();
						break;
					case 6:	// 流量計算
						return displayFlow();
					case 7:	// トラベルカットオフ処理
						return displayTravelCutOff();
					case 8:	// メモ */
						displayMemo();
						break;
					case 9:	// トレール計測情報表示
						return displayMonitor();
					case 10:	// 入力シミュレーション
						return displayDummyInput();
					case 11:	// 駆動シミュレーション
						return displayDummyDrive();
					case 12:	// 高精度入力較正
						displayCorrectInput();
						break;
					case 13:	// トラベルセンサ較正
						return displayTravelTransmissor();
					// Slot 14 has an empty caption and is disabled in designDisplay, so no screen
					// is opened for it.
					case 14:	// トラブル要因登録
						break;
					case 15:	// デバイス情報
						return displayDeviceInformation();
					case 16:	// 保存・リセット
						return displaySaveReset();
					case 17:	// I/O設定
						return displayDE();
					// Slots 18 and 19 also have empty, disabled captions and land here, as does
					// any number above 19.
					default:
						break;
					}
				break;
			default:
				break;
			}
			// Returned for every item that opened no dialog, and for an unmatched menu type or
			// item number.
			return 0;
		}
		//---------------------------------------------------------
		// メニュー画面：コマンドボタン処理
		//---------------------------------------------------------
		public override int btnCommand_Click( int index )
		{
			SessionContext sessionObj;
			
			// Only the all-function menu pages, so only it maps buttons 0 and 1 to back and
			// forward.
			if( typeMenu_ == (int)Selrinia.Comm.SFCabst.FuncMenuType.typeAllFunction )
			{
				// Button 2 is HOME in every menu type, and nonVol is called for it on both
				// branches.
				switch(index)
				{
				case 0:		// << ページ「戻る」
					prevPage();
					break;
				case 1:		// ページ「送る」>
					nextPage();
					break;
				case 2:		// 「HOME(不揮発へ保存)」
					nonVol();
					break;
				}
			}
			else
			{
				// In the preparation and maintenance menus, button 0 (captioned 表示 in
				// designDisplay) only stores nextDeviceForm as the next display. Button 1 has an
				// empty caption and no action.
				switch(index)
				{
				case 0:
					sessionObj = app_.getSession();
					sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextDeviceForm);
					break;
				case 2:		// 「HOME(不揮発へ保存)」
					nonVol();
					break;
				default:
					break;
				}
			}
			// Always 0; a command button's effect is carried by the page change, nonVol, or the
			// session value written above.
			return 0;
		}
		//---------------------------------------------------------
		// 画面表示
		//---------------------------------------------------------
		public override bool collectdata()
		{
			// Always returns true; nothing is collected for the menu screen.
			return true;
		}
		//---------------------------------------------------------
		// デバイス画面デザイン
		//---------------------------------------------------------
		public override bool designDisplay()
		{
			SessionContext sessionObj = app_.getSession();
			// The menu type stored in the session chooses which of the three layouts below is
			// built. btnMenu_Click and dispManual use the same typeMenu_, so this method must run
			// before them for their dispatch to match the captions shown.
			typeMenu_ = (int)sessionObj.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_TYPE_MENU);
			// The title and all captions except the literal 表示 come from this resource manager,
			// looked up by numeric string keys.
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// opeMode is only compared against OPE_MONITOR_MODE below; any other value keeps the
			// fully enabled layout.
			string opeMode = (string)sessionObj.getAttribute(Constant.SESSION_OPE_MODE);

			AVPDatabase database = (AVPDatabase)comStack_.db;
			// Japanese is assumed when no system parameter table is stored; when a table is
			// present, its SYSPRM_LANG entry replaces the default.
			string sysLang = Constant.PRM_LANG_JP;
			Hashtable sysPrm = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			if( sysPrm != null )
			{
				sysLang = (string)sysPrm[Constant.SYSPRM_LANG];
			}

			// リモートシール付のデバイスか
			if( app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL) != null )
			{
				bool bRemoteSeal =  (bool)app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL);
			}
			// Each case builds new arrays rather than editing the previous ones, so switching menu
			// type does not leave flags from an earlier layout behind.
			switch( typeMenu_ )
			{
			// Preparation menu: ten items on one page, all enabled by default. Caption position n
			// matches case n of the preparation branch in btnMenu_Click.
			case (int)Selrinia.Comm.SFCabst.FuncMenuType.typePreparation: 				// メイン
				//--------------
				title_ = rm.GetString("10051");	//　メイン：簡単セットアップ
				//--------------
				base.ButtonCaption = new string[10] { 
														rm.GetString("10054"),		//Ａ：タグ情報
														rm.GetString("10314"),		//Ｂ：自動セットアップ
														rm.GetString("10315"),		//Ｃ：ゼロ点・スパン点調整
														rm.GetString("10316"),		//Ｄ：バルブシステム
														rm.GetString("10317"),		//Ｅ：制御動作設定
														rm.GetString("10318"),		//Ｆ：入力帯設定
														rm.GetString("10319"),		//Ｇ：流量計算
														rm.GetString("10320"),		//Ｈ：トラベルカットオフ処理
														rm.GetString("10062"),		//Ｉ：メモ
														rm.GetString("10063")		//Ｊ：トラブルシューティング
													};
				//--------------
				
				base.ButtonEnabled = new bool[10] {	true, 
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true};
				
				// Fonts are assigned only for the Japanese and US language codes. For any other
				// code ButtonFont is not set in this method.
				if( sysLang.Equals(Constant.PRM_LANG_JP) )
				{
					base.ButtonFont = new float[] {	9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F};
				}
				else if( sysLang.Equals(Constant.PRM_LANG_US) )
				{
					base.ButtonFont = new float[] { 9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F};
				}
				//--------------
				base.txtCommandButton = new string[3] { "表　示",
															"",
															rm.GetString("10041") };	// ＨＯＭＥ
				//--------------
				base.txtCommandButtonEnabled = new bool[3] {	true, 
																	true,
																	true};
				// In monitor mode the last item (position 9) and the HOME command button are
				// disabled.
				if( Constant.OPE_MONITOR_MODE.Equals( opeMode ) )
				{
					//--------------
					bool[] btn = new bool[10] { true, 
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												false};
					// This array replaces the all-true one assigned above. The HOME flag is
					// cleared only after txtCommandButtonEnabled has been recreated a few lines
					// earlier, because the later assignment would otherwise undo it.
					base.ButtonEnabled = btn;
					//--------------
					base.txtCommandButtonEnabled[2] = false;
				}
				// The preparation layout does not call pageEnabled, so its back/forward-position
				// flags stay as set above.
				break;
			// Maintenance menu: ten items on one page, in the order the maintenance branch of
			// btnMenu_Click dispatches them.
			case (int)Selrinia.Comm.SFCabst.FuncMenuType.typeMaintenance: // メンテナンス
				//--------------
				title_ = rm.GetString("10052");	//　メンテナンス
				//--------------
				base.ButtonCaption = new string[10] { 
															rm.GetString("10063"),		//Ｊ：トラブルシューティング
															rm.GetString("10314"),		//Ｂ：自動セットアップ
															rm.GetString("10315"),		//Ｃ：ゼロ点・スパン点調整
															rm.GetString("10321"),		//Ｏ：入力シミュレーション
															rm.GetString("10440"),		//Ｐ：駆動シミュレーション
															rm.GetString("10325"),		//Ｑ：デバイス情報
															rm.GetString("10323"),		//Ｒ：高精度入力較正
															rm.GetString("10324"),		//Ｓ：トラベルセンサ較正
															rm.GetString("10062"),		//Ｉ：メモ
															rm.GetString("10389")		//定数の設定/機器校正
														};
				//--------------
				base.ButtonEnabled = new bool[10] {	true, 
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true};
				
				// For Japanese, the tenth caption gets a 7-point font; the US layout below gives 7
				// points to the eighth caption instead. All other buttons use 9.75.
				if( sysLang.Equals(Constant.PRM_LANG_JP) )
				{
					base.ButtonFont = new float[] {	9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														7F};
				}
				else if( sysLang.Equals(Constant.PRM_LANG_US) )
				{
					base.ButtonFont = new float[] { 9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														7F,
														9.75F,
														9.75F};
				}
				//--------------
				base.txtCommandButton = new string[3] { "表　示",
															"",
															rm.GetString("10041") };	// ＨＯＭＥ
				//--------------
				base.txtCommandButtonEnabled = new bool[3] {	true, 
																	true,
																	true};
				// Monitor mode disables positions 8 and 9 (memo and save/reset) as well as HOME.
				if( Constant.OPE_MONITOR_MODE.Equals( opeMode ) )
				{
					//--------------
					bool[] btn = new bool[10] { true, 
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												false,
												false};
					base.ButtonEnabled = btn;
					//--------------
					base.txtCommandButtonEnabled[2] = false;
				}
				break;
			// All-function menu: twenty slots over two pages. Slots 14, 18 and 19 have empty
			// captions and stay disabled in every mode.
			case (int)Selrinia.Comm.SFCabst.FuncMenuType.typeAllFunction:  			// 全メニュー
				//--------------
				title_ = rm.GetString("10053");	//　全メニュー
				//--------------
				base.ButtonCaption = new string[20] {	rm.GetString("10054"),		//Ａ：タグ情報
														rm.GetString("10314"),		//Ｂ：自動セットアップ
														rm.GetString("10315"),		//Ｃ：ゼロ点・スパン点調整
														rm.GetString("10342"),		//Ｄ：バルブシステム
														rm.GetString("10359"),		//制御動作設定
														rm.GetString("10350"),		//入力帯設定
														rm.GetString("10452"),		//流量特性設定
														rm.GetString("10356"),		//トラベルカットオフ
														rm.GetString("10062"),		//Ｉ：メモ
														rm.GetString("10063"),		//Ｊ：トラブルシューティング
														rm.GetString("10321"),		//Ｏ：入力シミュレーション
														rm.GetString("10440"),		//Ｐ：駆動シミュレーション
														rm.GetString("10323"),		//Ｒ：高精度入力較正
														rm.GetString("10324"),		//Ｓ：トラベルセンサ較正
														"",
														rm.GetString("10325"),		//Ｒ：デバイス情報
														rm.GetString("10389"),		//定数の設定/機器校正
														rm.GetString("10405"),		//I/O設定
														"",
														""
													};
				//--------------
				base.ButtonEnabled = new bool[20] {	true, 
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														true,
														false,
														true,
														true,
														true,
														false,
														false};
				// The smaller 7-point font goes to slot 15 for Japanese text and to slot 13 for US
				// text.
				if( sysLang.Equals(Constant.PRM_LANG_JP) )
				{
					base.ButtonFont = new float[] { 9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														7F,
														9.75F,
														9.75F,
														9.75F,
														9.75F};
				}
				else if( sysLang.Equals(Constant.PRM_LANG_US) )
				{
					base.ButtonFont = new float[] { 9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														7.0F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F,
														9.75F};
				}
				//--------------
				base.txtCommandButton = new string[3] { rm.GetString("10070"),	// << 戻る		
															rm.GetString("10071"),	// 送る >
															rm.GetString("10041") };// ＨＯＭＥ
				//--------------
				base.txtCommandButtonEnabled = new bool[3] {	true, 
																	true,
																	true};
				// Monitor mode also disables slot 15 (device information) and HOME, while slots 16
				// and 17 stay enabled.
				if( Constant.OPE_MONITOR_MODE.Equals( opeMode ) )
				{
					//--------------
					bool[] btn = new bool[20] {	true, 
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												true,
												false,
												false,
												true,
												true,
												false,
												false};
					base.ButtonEnabled = btn;
					//--------------
					base.txtCommandButtonEnabled[2] = false;
				}
					// Must run after txtCommandButtonEnabled is recreated above, otherwise the
					// back/forward states it sets would be replaced by the all-true array.
					this.pageEnabled();
				break;
			default:
				break;
			}
			// Always returns false, whichever menu type was laid out.
			return false;
		}
		//---------------------------------------------------------
		// ページボタンの有効/無効
		//---------------------------------------------------------
		private void pageEnabled()
		{
			// ページ 戻るの時
			if( base.Page == 1 )
			{
				// Back is disabled on page 1 and forward on the page equal to maxPage(); when
				// maxPage() is 1, both end up disabled.
				base.txtCommandButtonEnabled[0] = false;
			}
			else
			{
				base.txtCommandButtonEnabled[0] = true;
			}
			// ページ 送るの時
			if( base.Page == base.maxPage() )
			{
				base.txtCommandButtonEnabled[1] = false;
			}
			else
			{
				base.txtCommandButtonEnabled[1] = true;
			}
		}
		//---------------------------------------------------------
		// 3.6.1  【メイン】コーナ入力値表示
		//---------------------------------------------------------
		private void displayIndicator()
		{
			// Like the other void helpers, this only records the screen and next-display kind in
			// the session; no form is opened here.
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayIndicator);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}
		//---------------------------------------------------------
		// 3.6.5  【メイン】コーナ出力設定表示
		//---------------------------------------------------------
		private void displayOutput()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutput);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}
		//---------------------------------------------------------
		// 3.6.3  【メイン】コーナタグ情報表示(A)
		//---------------------------------------------------------
		private void displayTag()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTag);	
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
		}
		//---------------------------------------------------------
		// 3.6.4  【メイン】コーナレンジ表示
		//---------------------------------------------------------
		private void displayRange()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}
		//---------------------------------------------------------
		// 3.6.6  【メイン】コーナ設定表示
		//---------------------------------------------------------
		private void displaySet()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySet);
			// Unlike the neighbouring helpers, this one records nextCorrect rather than
			// nextSeparateSetting.
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.A  【メイン/メンテ】コーナデバイス情報
		//---------------------------------------------------------
		private int displayDeviceInformation()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDeviceInformation);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDeviceInformation);
			// showFrm reads back the SESSION_NEXT_DISPLAY written just above, so both setAttribute
			// calls must come before it. The translated dialog code becomes btnMenu_Click's
			// result.
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 3.6.C  【メイン/メンテ】コーナ高精度入力較正（C)
		//---------------------------------------------------------
		private void displayCorrectInput()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrectInput);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.B  【メイン/メンテ】コーナ出力プログラム
		//---------------------------------------------------------
		private void displayOutMode()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
			// nextTwoColumns is recorded here; it is not one of the kinds showFrm opens a dialog
			// for.
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);
		}
		//---------------------------------------------------------
		// 3.6.D  【メイン/メンテ】コーナリモートシール
		//---------------------------------------------------------
		private void displayRemoteSeal()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRemoteSeal);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.E  【メイン/メンテ】コーナソフトバージョン
		//---------------------------------------------------------
		private void displaySWVersion()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySWVersion);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}
		//---------------------------------------------------------
		// 3.6.F  【メイン/メンテ】コーナ駆動部温度/電流値
		//---------------------------------------------------------
		private void displaySensorTemp()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySensorTemp);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}
		//---------------------------------------------------------
		// 3.6.G  送受信コマンド画面表示
		//---------------------------------------------------------
		private void displayDeAna()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDeAna);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.H  ディジタル入出力設定
		//---------------------------------------------------------
		private void displayDEConf()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDEConf);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.G  【メイン】リミット設定表示
		//---------------------------------------------------------
		private void displayOutputLimit()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputLimit);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}
		//---------------------------------------------------------
		// 3.6.I  【メイン】メモ情報表示(I)
		//---------------------------------------------------------
		private void displayMemo()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMemo);
			// Memo is reached from both the preparation and maintenance menus, and from slot 8 of
			// the all-function menu.
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.J  【メンテ】フェイルセーフ設定
		//---------------------------------------------------------
		private void displayFailSafeDir()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFailSafeDir);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}
		//---------------------------------------------------------
		// 3.6.K  【メンテ】モーションメータ出力
		//---------------------------------------------------------
		private void displayPromNo()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPromNo);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.L  【メンテ】出力電流設定
		//---------------------------------------------------------
		private void displayCorrent()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrent);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.M  【メンテ】D/A 較正
		//---------------------------------------------------------
		private void displayCorrDAC()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrDAC);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.N  【メンテ】流量計算（N)
		//---------------------------------------------------------
		private int displayFlow()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFlow);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFlow);
			// nextFlow is one of the kinds showFrm accepts, so the individual dialog opens and its
			// code is translated and returned.
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 3.6.O  【メンテ】トラベルカットオフ処理（O)
		//---------------------------------------------------------
		private int displayTravelCutOff()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTravelCutOff);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTravelCutOff);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 3.6.O  【メンテ】ゼロ・スパン角度
		//---------------------------------------------------------
		private int displayZeroSpanAngle()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayZeroSpanAngle);
			// nextZeroSpanAngle is in showFrm's accepted list, so this helper would open the
			// individual dialog.
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextZeroSpanAngle);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 3.6.B  【メインメニュー/メンテナンスメニュー】自動セットアップ
		//---------------------------------------------------------
		private int displayAutoSetup()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAutoSetup);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAutoSetup);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 自動セットアップ後の再表示
		//---------------------------------------------------------
		private int displayAutoSetupDisplay()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAutoSetupDisplay);
			// nextAutoSetupDisplay is also accepted by showFrm, so this redisplay goes through the
			// same dialog as the auto setup entry.
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAutoSetupDisplay);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 3.6.C  【メインメニュー/メンテナンスメニュー】ゼロ点/スパン調整
		//---------------------------------------------------------
		private int displayZeroSpanAdjust()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayZeroSpanAdjust);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextZeroSpanAdjust);
			// Zero/span adjustment uses its own dialog through showZeroSpanAdjustFrm, which only
			// opens for nextZeroSpanAdjust.
			int dispCode = showZeroSpanAdjustFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// バルブシステム画面の表示
		//---------------------------------------------------------
		private void displayValveSystem()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayValveSystem);
			// Only records the session values; btnMenu_Click then returns 0 for this item.
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
		}
		//---------------------------------------------------------
		// 3.6.D  【メインメニュー/メンテナンスメニュー】制御動作設定
		//---------------------------------------------------------
		private int displayControlConf()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayControlConf);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextControlConf);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 入力帯設定表示
		//---------------------------------------------------------
		private void displayInputRange()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayInputRange);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
		}
		//---------------------------------------------------------
		// 3.6.I  【メインメニュー/メンテナンスメニュー】保存・リセット
		//---------------------------------------------------------
		private int displaySaveReset()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySaveReset);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSaveReset);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// I/O設定
		//---------------------------------------------------------
		private int displayDE()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDE);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDE);
			// nextDE is in showFrm's list, so slot 17 of the all-function menu opens the
			// individual dialog.
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 3.6.M  【メンテ】ダミー入力
		//---------------------------------------------------------
		private int displayDummyInput()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDummyInput);
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDummyInput);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 3.6.N  【メンテ】ダミー駆動
		//---------------------------------------------------------
		private int displayDummyDrive()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDummyDrive);
			// Dummy drive records the same nextDummyInput kind as dummy input, so only
			// SESSION_DISPLAYFORM tells the two apart.
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDummyInput);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 3.6.S  【メインメニュー/メンテナンスメニュー】トラベルセンサ較正
		//---------------------------------------------------------
		private int displayTravelTransmissor()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTravelTransmissor);
			// The next-display kind is written as nextTravelTransmissior, which is the same
			// spelling showFrm matches.
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTravelTransmissior);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 3.6.J  【メインメニュー/メンテナンスメニュー】状態表示
		//---------------------------------------------------------
		private int displayMonitor()
		{
			SessionContext sessionObj = app_.getSession();
			sessionObj.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMonitor);
			// Reached from preparation position 9, maintenance position 0 and all-function slot 9.
			sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextMonitor);
			int dispCode = showFrm();
			return dispCode;
		}
		//---------------------------------------------------------
		// 表示処理
		//---------------------------------------------------------
		private int showZeroSpanAdjustFrm()
		{
			// Starts at 0, so if the stored kind is not nextZeroSpanAdjust, no dialog is shown and
			// the 0 branch below sends control back to the function menu with result 1.
			int dispCode = 0;
			SessionContext sessionObj = app_.getSession();
			NextDisplayForm nextCall = (NextDisplayForm)sessionObj.getAttribute(Constant.SESSION_NEXT_DISPLAY);

			// The dialog is created before the kind is checked and disposed afterwards, whether or
			// not it was shown.
			frmAVPZeroSpanAdjust frm = new frmAVPZeroSpanAdjust();
			switch( nextCall )
			{			
			case NextDisplayForm.nextZeroSpanAdjust:
				frm.ShowDialog();
				dispCode = frm.ClickBtnCode;
				break;
			}
			frm.Dispose();
			// 次画面処理
			// 次画面が　メインメニュー
			if( dispCode == 0 )
			{	
				// Codes 0 and 1 both set the function menu as the next display and are both
				// returned as 1.
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
				dispCode = 1;
			}
				// 次画面「はい」
			else if( dispCode == 1 )
			{	
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
				dispCode = 1;
			}
				// 次画面「いいえ」
			else if( dispCode == 2 )
			{	
				// HOME(モニター画面)表示処理
				base.homeNoMsg();
			}	
				// 次画面Ｈｉｓｔｏｒｙ
			else if( dispCode == 3 )
			{	
				// Code 2 calls homeNoMsg and returns 2 with the session value unchanged. Codes 3,
				// 4 and 5 set summary, device form or view as the next display and return 0.
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
				dispCode = 0;
			}
				// リモートシール較正
			else if( dispCode == 4 )
			{					
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextDeviceForm);
				dispCode = 0;				
			}
			else if( dispCode == 5 )
			{					
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextView);
				dispCode = 0;	
			}
			// Mapping: 0 or 1 gives 1, 2 stays 2, and 3–5 give 0. Any other code is returned as it
			// came, and SESSION_NEXT_DISPLAY keeps nextZeroSpanAdjust.
			return dispCode;
		}
		//---------------------------------------------------------
		// 表示処理
		//---------------------------------------------------------
		private int showFrm()
		{
			SessionContext sessionObj = app_.getSession();
			// Reads the kind the calling helper stored just before; this value alone decides
			// whether the dialog is shown.
			NextDisplayForm nextCall = (NextDisplayForm)sessionObj.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			// Starts at 1, so a kind outside the list below skips the dialog and takes the 「はい」
			// branch, returning to the function menu with 1.
			int dispCode = 1;

			// One frmAVPIndividual serves all thirteen listed kinds and receives no argument here,
			// so this method does not choose which screen it shows.
			frmAVPIndividual frm = new frmAVPIndividual();
			switch( nextCall )
			{			
			case NextDisplayForm.nextCorrect:		
			case NextDisplayForm.nextFlow:		
			case NextDisplayForm.nextTravelCutOff:		
			case NextDisplayForm.nextZeroSpanAngle:		
			case NextDisplayForm.nextAutoSetup:		
			case NextDisplayForm.nextAutoSetupDisplay:		
			case NextDisplayForm.nextControlConf:		
			case NextDisplayForm.nextSaveReset:		
			case NextDisplayForm.nextDE:		
			case NextDisplayForm.nextDummyInput:		
			case NextDisplayForm.nextDeviceInformation:		
			case NextDisplayForm.nextTravelTransmissior:		
			case NextDisplayForm.nextMonitor:
				frm.ShowDialog();
				// ClickBtnCode is read after ShowDialog returns and before Dispose below.
				dispCode = frm.ClickBtnCode;
				break;
			}
			// Disposed on every path, including when no dialog was shown.
			frm.Dispose();
			// 次画面処理
			// 次画面が　メインメニュー
			if( dispCode == 0 )
			{	
				// Codes 0 and 1 both set the function menu as the next display and are returned as
				// 1.
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
				dispCode = 1;	
			}
				// 次画面「はい」
			else if( dispCode == 1 )
			{	
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
				dispCode = 1;	
			}
				// 次画面「いいえ」
			else if( dispCode == 2 )
			{	
				// HOME(モニター画面)表示処理
				base.homeNoMsg();
			}	
				// 次画面Ｈｉｓｔｏｒｙ
			else if( dispCode == 3 )
			{	
				// Codes 3–5 return 0, which btnMenu_Click passes on unchanged to its own caller.
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
				dispCode = 0;
			}
				// リモートシール較正
			else if( dispCode == 4 )
			{					
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextDeviceForm);
				dispCode = 0;	
			}
			else if( dispCode == 5 )
			{					
				sessionObj.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextView);
				dispCode = 0;	
			}
			// For example, a dialog closed with code 4 leaves nextDeviceForm in
			// SESSION_NEXT_DISPLAY and returns 0. A code outside 0–5 is returned as it came, with
			// the session value still holding the kind the helper stored.
			return dispCode;
		}
	}
}
