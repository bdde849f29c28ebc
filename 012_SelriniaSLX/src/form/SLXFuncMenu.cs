/*
 * Drives the SLX function menu in one of three layouts (preparation, maintenance, or all
 * functions), chosen by the menu type that designDisplay reads from the session. designDisplay
 * fills the title, button captions, enabled flags and fonts, and the click handlers map a pressed
 * button back to an item. Most items only store which form to show and which kind of next screen
 * to build in the session. Six items instead open the frmSLXIndividual dialog modally and turn its
 * button code into a next screen and a return value. Caption order in designDisplay must match the
 * case numbers in btnMenu_Click, because typeMenu_ and Page tie the two together.
 */
using System;
using System.Collections;
using System.Resources;
using Selrinia;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;


namespace Selrinia.SLX.form
{
	public class SLXFuncMenu : FunctionMenu
	{
		public SLXFuncMenu():base()
		{

		}

		//**************************************
		// 取説ファイルを表示する
		//**************************************
		public override void dispManual()
		{
			// Chooses the manual name by menu type. A typeMenu_ outside the three known kinds
			// leaves the name empty, and manualShow still receives it together with the SLX device
			// path.
			string filePath = getFilePath(Constant.DEVICE_SLX);
			string manual = "";

			switch(typeMenu_)
			{
				case(int)FuncMenuType.typePreparation:
					manual = Constant.MANUAL_PREPARATION;
					break;
				case (int)FuncMenuType.typeMaintenance:
					manual = Constant.MANUAL_MAINTENANCE;
					break;
				case (int)FuncMenuType.typeAllFunction:
					manual = Constant.MANUAL_ALL_FUNC;
					break;
			}
			base.manualShow (filePath, manual);
			return;

		}

		//**************************************
		// メニュー画面処理
		//**************************************
		public override bool show()
		{
			return(false);
		}
    
		//**************************************
		// ユーザーメニューボタンクリック
		//  コマンドセットを起動
		//   戻り値：-1：印刷 0:何もしない(メニューから抜ける) 1～無し(次の画面を起動)
		//**************************************
		public override int btnMenu_Click(int index)
		{
			SessionContext session = app_.getSession();
			// The current page is written to the session on every click, before any item runs and
			// whichever item was pressed.
			session.setAttribute(Constant.SESSION_MENU_PAGE, (object)(page_));
			if(app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL) != null)
			{
				bool REMOTE_SEAL = (bool)app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL);
			}
			// nResult stays 0 for items that only set session attributes. Only the items that open
			// the individual dialog replace it, with the code mapped by showSlxIndividual.
			int nResult = 0;
			switch(typeMenu_)
			{
				case (int)FuncMenuType.typePreparation :
					// Converts the on-page button index to an absolute item number, using ten
					// buttons per page and Page counted from 1. For example, Page 1 with index 4
					// gives 4, the damping item. Numbers with no case leave nResult at 0.
					switch (index+(Page-1)*10)
					{
						case 0 :
							displayTag();
							break;
						case 1 :
							displayRange();
							break;
						case 2 :
							nResult = displaySpecificGravity();
							break;
						case 3 :
							displayIndicator();
							break;
						case 4 :
							displayDamping();
							break;
						case 5 :
							nResult = displayFailSafeDir();
							break;
						case 6 :
							displayMonitor();
							break;
						case 7 :
							displayMemo();
							break;
					}
					break;
				case (int)FuncMenuType.typeMaintenance :
					// Maintenance items 0 to 7 follow the maintenance caption order in
					// designDisplay, with the monitor first and memo last.
					switch (index+(Page-1)*10)
					{
						case 0 :
							displayMonitor();
							break;
						case 1 :
							displaySet();
							break;
						case 2 :
							displayCorrent();
							break;
						case 3 :
							displayOutMode();
							break;
						case 4 :
							displayCorrDAC();
							break;
						case 5 :
							displayPromNo();
							break;
						case 6 :
							displaySWVersion();
							break;
						case 7 :
							displayMemo();
							break;
					}
					break;
				case (int)FuncMenuType.typeAllFunction :
					// The all-function list has 18 items, so page 2 holds items 10 to 17. For
					// example, Page 2 with index 3 gives 3 + 10 = 13, the internal temperature
					// dialog. Index 6 on that page gives 16, the external switch dialog, whose
					// button designDisplay can disable.
					switch(index+(Page-1)*10)
					{
					case 0 :
						displayTag();
						break;
					case 1 :
						displayRange();
						break;
					case 2 :
						nResult = displaySpecificGravity();
						break;
					case 3 :
						displayIndicator();
						break;
					case 4 :
						displayDamping();
						break;
					case 5 :
						nResult = displayFailSafeDir();
						break;
					case 6 :
						displayMonitor();
						break;
					case 7 :
						displaySet();
						break;
					case 8 :
						displayCorrent();
						break;
					case 9 :
						displayOutMode();
						break;
					case 10 :
						displayCorrDAC();
						break;
					case 11 :
						displayPromNo();
						break;
					case 12 :
						displaySWVersion();
						break;
					case 13 :
						nResult = displayTQTemp();
						break;
					case 14 :
						nResult = displayHardwareInformation();
						break;
					case 15 :
						nResult = displayRestoreDefaults();
						break;
					case 16 :
						nResult = displayExternalSwitch();
						break;
					case 17 :
						displayMemo();
						break;
					}
					break;
			}
			return(nResult);
		}

		//**************************************
		// コマンドボタンクリック
		//  戻り値：-1：印刷 0:何もしない(メニューから抜ける)
		//  1～無し(次の画面を起動)
		//**************************************
		public override int btnCommand_Click(int index)
		{
			

			// In the all-function menu the three command buttons are previous page, next page and
			// non-volatile store. In the other two menus, button 0 returns to the device form,
			// button 2 stores to non-volatile memory and button 1 has no case.
			if(typeMenu_ == (int)FuncMenuType.typeAllFunction)
			{
				switch(index)
				{
					case 0 :
						base.prevPage();	//「前頁」
						break;
					case 1 :
						base.nextPage();	//「次頁」
						break;
					case 2 :
						base.nonVol();		//「不揮発」
						break;
				}
			}
			else
			{
				switch(index)
				{
					case 0 :
						//メニューへ戻る
						SessionContext session = app_.getSession();
						session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextDeviceForm));
						break;
					case 2 :
						//不揮発
						base.nonVol();
						break;
				}
			}
			// Always returns 0, whichever button was pressed, so a command click never reports
			// print or a next screen through its return value.
			return(0);
		}

		public override bool collectdata()
		{
			return(false);
		}


		//**************************************
		// 表示定義
		//**************************************
		// マップを生成する
		//  マップ：取説、モニタ．．．等
		// ボタンキャプション
		// コマンドエリアのキャプション
		// チェック
		public override bool designDisplay()
		{
			//セッションから型式を特定
			SessionContext session = app_.getSession();
			// The session must already hold the menu type as a boxed int, because unboxing a
			// missing value throws. Every later switch in this class depends on the typeMenu_ set
			// here.
			typeMenu_ = (int)session.getAttribute(Constant.SESSION_TYPE_MENU);

			// The numeric strings are resource keys looked up in the device resource manager. db
			// is used only in the all-function branch, to decide whether the external switch
			// button is enabled.
			ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			SLXDatabase db = (SLXDatabase)comStack_.db;
			if(app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL) != null)
			{
				bool REMOTE_SEAL = (bool)app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL);
			}
			// The language defaults to Japanese and is replaced by the SYSPRM entry when that
			// table exists. A language other than the two checked below leaves ButtonFont
			// unchanged.
			string language = Constant.PRM_LANG_JP;
			//SYSPRMのロード
			Hashtable sysPrm = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			if(sysPrm != null)
			{
				language = (string)sysPrm[Constant.SYSPRM_LANG];
			}

			switch(typeMenu_)
			{
				case (int)FuncMenuType.typePreparation :
					title_ = res.GetString("10051");
					// Position n in this caption array is the button for case n of this menu type
					// in btnMenu_Click, so the two lists must be reordered together.
					ButtonCaption =	new string[]
									{
										res.GetString("10054"),
										res.GetString("10055"),
										res.GetString("10397"),
										res.GetString("10057"),
										res.GetString("10058"),
										res.GetString("10060"),
										res.GetString("10063"),
										res.GetString("10062")
									};
					ButtonEnabled	= new bool[]	{true, true, true, true, true, true, true, true};
					// Only the first command button has a caption in this menu, and
					// btnCommand_Click sends it back to the device form.
					txtCommandButton =	new string[]
										{
											res.GetString("10038"),
											"",
											""
										};
					txtCommandButtonEnabled = new bool[]{true,true,true};
					if(language.Equals(Constant.PRM_LANG_JP))
					{
						ButtonFont = new float[]{9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f};
					}
					else if(language.Equals(Constant.PRM_LANG_US))
					{
						ButtonFont = new float[]{9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f};
					}
					break;
				case (int)FuncMenuType.typeMaintenance :
					title_ = res.GetString("10052");
					ButtonCaption =	new string[]
									{
										res.GetString("10063"),
										res.GetString("10064"),
										res.GetString("10065"),
										res.GetString("10066"),
										res.GetString("10067"),
										res.GetString("10068"),
										res.GetString("10069"),
										res.GetString("10062")
									};
					ButtonEnabled	= new bool[]	{true, true, true, true, true, true, true, true, true};
					txtCommandButton =	new string[]
										{
											res.GetString("10038"),
											"",
											""
										};
					txtCommandButtonEnabled = new bool[]{true,true,true};
					if(language.Equals(Constant.PRM_LANG_JP))
					{
						ButtonFont = new float[]{9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f};
					}
					else if(language.Equals(Constant.PRM_LANG_US))
					{
						ButtonFont = new float[]{9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f};
					}
					break;
				case (int)FuncMenuType.typeAllFunction :
					title_ = res.GetString("10053");
					// The 18 captions are laid out as follows: the first six preparation captions
					// (items 0–5), the seven maintenance captions before memo (6–12), four further
					// items (13–16), and memo last (17). This matches the all-function cases in
					// btnMenu_Click.
					ButtonCaption =	new string[]
									{
										res.GetString("10054"),
										res.GetString("10055"),
										res.GetString("10397"),
										res.GetString("10057"),
										res.GetString("10058"),
										res.GetString("10060"),
										res.GetString("10063"),
										res.GetString("10064"),
										res.GetString("10065"),
										res.GetString("10066"),
										res.GetString("10067"),
										res.GetString("10068"),
										res.GetString("10069"),
										res.GetString("10398"),
										res.GetString("10399"),
										res.GetString("10400"),
										res.GetString("10401"),
										res.GetString("10062")
									};
					ButtonEnabled	= new bool[]	{true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true,  true, true};
					// The external switch button (index 16) starts enabled. It is disabled when
					// sw_ver is 48, or when sw_ver is 49 or higher and the announcement mode from
					// getSlxMode is 1. For example, sw_ver 50 with announcement 1 disables it,
					// sw_ver 50 with announcement 0 keeps it enabled, and sw_ver 47 keeps it
					// enabled whatever the mode.
					bool sw = true;
					if(db.sw_ver == 48)
					{
						sw = false;
					}
					int sensor, announcement, bulavelo;
					db.getSlxMode(out sensor, out announcement, out bulavelo);
					if((db.sw_ver >= 49) && (announcement == 1))
					{
						sw = false;
					}
					ButtonEnabled[16] = sw;
					if(language.Equals(Constant.PRM_LANG_JP))
					{
						// The Japanese layout shrinks caption 13 to 7.75, while the English layout
						// shrinks caption 14. Each font entry applies to the caption in the same
						// position.
						ButtonFont = new float[]{9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,7.75f,9.75f,9.75f,9.75f,9.75f};
					}
					else if(language.Equals(Constant.PRM_LANG_US))
					{
						ButtonFont = new float[]{9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,9.75f,7.75f,9.75f,9.75f,9.75f};
					}
					txtCommandButton =	new string[]
										{
											res.GetString("10070"),
											res.GetString("10071"),
											""
										};
					txtCommandButtonEnabled = new bool[]{true,true,true};
					// Must run after txtCommandButtonEnabled is created above, because pageEnabled
					// writes into that array. Only the paged all-function menu calls it.
					pageEnabled();
					break;
			}
			return(false);
		}
    
		/// <summary>
		/// Sets the previous-page and next-page command buttons from Page. Page 1 disables
		/// previous, and the page equal to maxPage disables next. With a single page both are
		/// disabled; on a middle page both are enabled.
		/// </summary>
		private void pageEnabled()
		{
			if(Page == 1)
			{
				txtCommandButtonEnabled[0] = false;
			}
			else
			{
				txtCommandButtonEnabled[0] = true;
			}
			if(Page == maxPage())
			{
				txtCommandButtonEnabled[1] = false;
			}
			else
			{
				txtCommandButtonEnabled[1] = true;
			}
		}

		//**************************************
		// モニタ表示
		//**************************************
		private void displayMonitor()
		{
			SessionContext session = app_.getSession();
			// Both monitor first-display flags are set to true on every visit from this menu,
			// before the form and next screen are recorded.
			session.setAttribute(SLXConstant.SESSION_FIRST_DISP_MONITOR1, (object)true);
			session.setAttribute(SLXConstant.SESSION_FIRST_DISP_MONITOR2, (object)true);
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.dispalyMonitor);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextSeparateSetting));
			return;
		}


		//**************************************
		// インジケータ表示
		//**************************************
		private void displayIndicator()
		{
			// Like the other void items, this only records the form and the next-screen kind in
			// the session. Nothing is opened here, and btnMenu_Click returns 0 for it.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayIndicator);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextSeparateSetting));
			return;
		}

		//**************************************
		// 機器識別標表示
		//**************************************
		private void displayTag()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayTag);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextSeparateSetting));
			return;
		}

		//**************************************
		// レンジ表示
		//**************************************
		private void displayRange()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayRange);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextSeparateSetting));
			return;
		}

		//**************************************
		// 変換係数表示
		//**************************************
		private void displaySet()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displaySet);
			// The set, correction, DAC, damping, memo and non-volatile items use the nextCorrect
			// screen kind. Tag, range, indicator, monitor and SW version use the separate-setting
			// kind instead.
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextCorrect));
			return;
		}

		//**************************************
		// 補正調整ガイダンス表示
		//**************************************
		private void displayCorrent()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayCorrent);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextCorrect));
			return;
		}

		//**************************************
		// DAC補正実施ガイダンス表示
		//**************************************
		private void displayCorrDAC()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayCorrDAC);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextCorrect));
			return;
		}

		//**************************************
		// 出力モード表示
		//**************************************
		private void displayOutMode()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayOutputMode);
			// Output mode is the only item routed to the two-column screen kind.
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextTwoColumns));
			return;
		}

		//**************************************
		// SWバージョン表示処理
		//**************************************
		private void displaySWVersion()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displaySWVersion);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextSeparateSetting));
			return;
		}

		//**************************************
		// ダンピング表示
		//**************************************
		private void displayDamping()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayDamping);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextCorrect));
			return;
		}
    
		//**************************************
		// メモ表示
		//**************************************
		private void displayMemo()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayMemo);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextCorrect));
			return;
		}


		//**************************************
		// フェイルセーフ方向表示
		//**************************************
		private int displayFailSafeDir()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayFailSafeDir);
			// Sets no next-display kind itself. showSlxIndividual opens the dialog and picks the
			// next screen from the button the user presses there.
			return showSlxIndividual();
		}

      
		//**************************************
		// 不揮発調整表示処理
		//**************************************
		private void displayPromNo()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayPromNo);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextCorrect));
		
			return;
		}


		//**************************************
		// 比重設定値調整表示
		//**************************************
		private int displaySpecificGravity()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displaySpecificGravity);
			return showSlxIndividual();
		}


		//**************************************
		// TQ内部温度調整表示
		//**************************************
		private int displayTQTemp()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayTQTemp);
			return showSlxIndividual();
		}

		//**************************************
		// ハードウェア識別情報表示
		//**************************************
		private int displayHardwareInformation()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayHardwareInformation);
			return showSlxIndividual();
		}

		//**************************************
		// 不揮発データ初期化機能表示
		//**************************************
		private int displayRestoreDefaults()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayRestoreDefaults);
			return showSlxIndividual();
		}

		//**************************************
		// 外部スイッチ機能表示
		//**************************************
		private int displayExternalSwitch()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (object)displayForms.displayExternalSwitch);
			return showSlxIndividual();
		}

		/// <summary>
		/// Opens frmSLXIndividual modally, with comStack_ cast to SLXCommunication. Every caller
		/// stores its form selector in SESSION_DISPLAYFORM first. The click code is read before
		/// Dispose and then mapped as follows: 0 and 1 return to the function menu and keep their
		/// value; 2 calls homeNoMsg and returns 2; 3, 4 and 5 go to the summary, device form and
		/// view, each returning 0. Any other code is returned unchanged, and the session is not
		/// touched.
		/// </summary>
		private int showSlxIndividual()
		{
			frmSLXIndividual frmIndividual = new frmSLXIndividual();
			frmIndividual.com = (SLXCommunication)comStack_;
			frmIndividual.ShowDialog();
			int result = frmIndividual.ClickBtnCode;
			frmIndividual.Dispose();
			SessionContext session = app_.getSession();
			if(result == 0)
			{//キャンセルボタン
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextFunctionMenu));
				result = 0;
			}
			else if(result == 1)
			{//確認ボタン
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextFunctionMenu));
				result = 1;
			}
			else if(result == 2)
			{//ホームボタン
				homeNoMsg();
			}
			else if(result == 3)
			{//プリントボタン
				// A print click returns 0, so the summary screen is requested only through the
				// session value set here.
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextSummary));
				result = 0;
			}
			else if(result == 4)
			{
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextDeviceForm));
				result = 0;
			}
			else if(result == 5)
			{
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (object)(NextDisplayForm.nextView));
				result = 0;
			}
			return(result);
		}

	}
}
