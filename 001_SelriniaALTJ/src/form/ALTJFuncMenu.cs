/*
 * Builds and runs the function-selection menu in three variants: preparation with six entries,
 * maintenance with eight, and all functions with thirteen. designDisplay picks the variant from
 * the menu type it reads from the session into typeMenu_, then fills the button captions, enabled
 * flags, fonts and command buttons from the device resource manager; for the paged all-function
 * menu it also sets the paging buttons through pageEnabled. A menu click turns the page and button
 * index into one entry number and calls a private display method, which stores the target form and
 * the kind of next screen in the session for the caller to act on. Command clicks page through the
 * list, leave the menu or call nonVol, and dispManual opens the manual for the current variant.
 */
using System;
using System.Collections;
using System.Media;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// 機能選択メニュー(g~֑ʌ)N饹
	/// </summary>
	public class ALTJFuncMenu : FunctionMenu
	{
		#region Public s
		// RXgN^
		public ALTJFuncMenu() : base()
		{
		}

		/// <summary>
		/// Picks the manual from typeMenu_, which designDisplay must already have read from the
		/// session. A menu type outside the three cases leaves manualName at its initial value, and
		/// that value is still passed to manualShow with the device folder.
		/// </summary>
		public override void dispManual()
		{
			//}JtpX
			string manualFolder = base.getFilePath(ALTJConstant.DEVICE_ALTJ);
			string manualName = "";

			switch((FuncMenuType)typeMenu_)
			{
				case FuncMenuType.typePreparation:
					manualName = Selrinia.Comm.SFCabst.Constant.MANUAL_PREPARATION;
					break;
				case FuncMenuType.typeMaintenance:
					manualName = Selrinia.Comm.SFCabst.Constant.MANUAL_MAINTENANCE;
					break;
				case FuncMenuType.typeAllFunction:
					manualName = Selrinia.Comm.SFCabst.Constant.MANUAL_ALL_FUNC;
					break;
			}
			base.manualShow(manualFolder, manualName);
		}

		/// <summary>
		/// t@[UFF@\oʂ̕\
		/// </summary>
		/// <returns>
		///	bool...TRUE:	OK(pự)
		///			 FALSE:	NG(dmNG)
		/// </returns>
		public override bool show()
		{
			// Does no work and returns false.
			return false;
		}

		/// <summary>
		/// ֐FR}hN̏B{ɌʁjB
		/// </summary>
		/// <returns>int 0...下位では使われない。下で使っているお約束。</returns>
		public override int btnMenu_Click(int index)
		{
			// The current page is stored in the session before dispatching, so it is recorded
			// whatever entry is chosen, including an index that matches no case.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_MENU_PAGE, (int)page_);
			
			// Each branch numbers its entries as index + (Page - 1) * 10, so a page holds ten
			// buttons. In the all-function menu, button 2 on page 2 gives 2 + 10 = 12 and reaches
			// displaySensorTemp. The preparation and maintenance menus have at most eight entries,
			// so they only match on page 1. A number with no case does nothing.
			switch((FuncMenuType)typeMenu_)
			{
				// Case numbers follow the order of the ButtonCaption array built for this menu in
				// designDisplay, so reordering one side means reordering the other.
				case FuncMenuType.typePreparation:
					//g(4)
					switch(index+(base.Page-1)*10)
					{
						case 0:	//^O
							displayTag();
							break;
						case 1:	//͈
							displayRange();
							break;
						case 2:	//_sŢ
							displayDamping();
							break;
						case 3:	//fBXv[XeB't
							displayFailSafeDir();
							break;
						case 4:	//C
							displayMemo();
							break;
						case 5:	//j^
							displayMonitor();
							break;
					}
					break;
				// Same rule as the other branches: case n is the caption at position n of this
				// menu's ButtonCaption.
				case FuncMenuType.typeMaintenance:
					//Ҳ(8)
					switch(index+(base.Page-1)*10)
					{
						case 0:	//j^
							displayMonitor();
							break;
						case 1:
							displayAdjustment();
							break;
						case 2:	//ډZ
							displayCalibration();
							break;
						case 3:	//RVڰďo
							displayOutputMode();
							break;
						case 4:	//4-20mA Rۡ
							display4_20mACalib();
							break;
						case 5:	//C
							displayMemo();
							break;
						case 6:	//iڲٔԍ
							displayPromNo();
							break;
						case 7:	//nVersion
							displaySWVersion();
							break;
					}
					break;
				// The only branch with numbers of 10 and above, which come from the second page.
				case FuncMenuType.typeAllFunction:
					//ő(13)
					switch(index+(base.Page-1)*10)
					{
						case 0:	//^O
							displayTag();
							break;
						case 1:	//͈
							displayRange();
							break;
						case 2:	//_sŢ
							displayDamping();
							break;
						case 3:	//j^
							displayMonitor();
							break;
						case 4:	//RVڰďo
							displayOutputMode();
							break;
						case 5:	//4-20mA Rۡ
							display4_20mACalib();
							break;
						case 6:
							displayAdjustment();
							break;
						case 7:	//ډZ
							displayCalibration();
							break;
						case 8:	//C
							displayMemo();
							break;
						case 9:	//fBXv[XeB't
							displayFailSafeDir();
							break;
						case 10:	//iڲٔԍ
							displayPromNo();
							break;
						case 11:	//nVersion
							displaySWVersion();
							break;
						case 12:	//ܾ
							displaySensorTemp();
							break;
					}
					break;
			}

			// The return value is always 0, whatever entry was chosen.
			return 0;
	}
		// ******************************************************************************
		//	Function	displayMonitor
		//	Summary		ZαXz
		//
		// ******************************************************************************
		private void displayMonitor()
		{
			// Each display method only records the target form and the kind of screen it is in the
			// session; the caller performs the actual screen switch.
			SessionContext session = app_.getSession();
			// Reached from entry 5 of the preparation menu, entry 0 of the maintenance menu and
			// entry 3 of the all-function menu.
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.dispalyMonitor);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextSeparateSetting);
		}

		// ******************************************************************************
		//	Function	displayTag
		//	Summary		^O͉
		//
		// ******************************************************************************
		private void displayTag()
		{
			// Reached from entry 0 of the preparation and all-function menus.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTag);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextSeparateSetting);
		}

		// ******************************************************************************
		//	Function	displayRange
		//	Summary		͈͉
		//
		// ******************************************************************************
		private void displayRange()
		{
			// Reached from entry 1 of the preparation and all-function menus.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextSeparateSetting);
		}

		// ******************************************************************************
		//	Function	displayAdjustment
		//
		// ******************************************************************************
		private void displayAdjustment()
		{
			// Adjustment, calibration, current calibration, damping, memo and number screens
			// are correction screens; the others are setting screens.
			SessionContext session = app_.getSession();
			// Reached from entry 1 of the maintenance menu and entry 6 of the all-function menu.
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAdjustment);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextCorrect);
		}

		// ******************************************************************************
		//	Function	displayCalibration
		//	Summary		ډZ
		//
		// ******************************************************************************
		private void displayCalibration()
		{
			// Reached from entry 2 of the maintenance menu and entry 7 of the all-function menu.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCalibration);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextCorrect);
		}

		// ******************************************************************************
		//	Function	display4_20mACalib
		//	Summary		4-20mA Rۡ
		//
		// ******************************************************************************
		private void display4_20mACalib()
		{
			// Reached from entry 4 of the maintenance menu and entry 5 of the all-function menu.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.display4_20mACalib);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextCorrect);
		}

		// ******************************************************************************
		//	Function	displayOutputMode
		//	Summary		RVڰďo
		//
		// ******************************************************************************
		private void displayOutputMode()
		{
			// Reached from entry 3 of the maintenance menu and entry 4 of the all-function menu.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
			// Output mode alone is a two-column screen.
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextTwoColumns);
		}

		// ******************************************************************************
		//	Function	displaySWVersion
		//	Summary		nVersion
		//
		// ******************************************************************************
		private void displaySWVersion()
		{
			// Reached from entry 7 of the maintenance menu and entry 11 of the all-function menu.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySWVersion);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextSeparateSetting);
		}

		// ******************************************************************************
		//	Function	displaySensorTemp
		//	Summary		ܾ
		//
		// ******************************************************************************
		private void displaySensorTemp()
		{
			// Reached only from entry 12 of the all-function menu, the one entry that sits on the
			// second page.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySensorTemp);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextSeparateSetting);
		}

		// ******************************************************************************
		//	Function	displayDamping
		//	Summary		_sŢ̉
		//
		// ******************************************************************************
		private void displayDamping()
		{
			// Reached from entry 2 of the preparation and all-function menus.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDamping);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextCorrect);
		}

		// ******************************************************************************
		//	Function	displayMemo
		//	Summary		Cӏʂ̉
		//
		// ******************************************************************************
		private void displayMemo()
		{
			// Reached from entry 4 of the preparation menu, entry 5 of the maintenance menu and
			// entry 8 of the all-function menu. In each of these menus designDisplay disables this
			// button when sw_ver is below 102.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMemo);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextCorrect);
		}

		// ******************************************************************************
		//	Function	displayFailSafeDir
		//	Summary		fBXv[XeB'ݒ{
		//
		// ******************************************************************************
		private void displayFailSafeDir()
		{
			// Reached from entry 3 of the preparation menu and entry 9 of the all-function menu.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFailSafeDir);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextSeparateSetting);
		}

		// ******************************************************************************
		//	Function	displayPromNo(ALTJ)
		//	Summary		iNỏ
		//
		// ******************************************************************************
		private void displayPromNo()
		{
			// Reached from entry 6 of the maintenance menu and entry 10 of the all-function menu.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPromNo);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// ֐FR}hN̏B{{^jB
		/// </summary>
		public override int btnCommand_Click(int index)
		{
			// Only the all-function menu pages, so only it maps indexes 0 and 1 to the previous
			// and next page. Both branches send index 2 to nonVol.
			if(typeMenu_ == (int)FuncMenuType.typeAllFunction)
			{
				switch(index)
				{
					case 0: //O
						base.prevPage();
						break;
					case 1:
						base.nextPage();
						break;
					case 2: //NonVolatilè
						base.nonVol();
						break;
				}
			}
			else
			{
				// Index 1 has no case here; designDisplay gives these menus an empty middle
				// command caption.
				switch(index)
				{
					case 0: //O
						// Going back from a non-paged menu is only recorded as the next display;
						// no form is set, so the device screen is shown.
						SessionContext session = app_.getSession();
						session.setAttribute(Constant.SESSION_NEXT_DISPLAY, (int)NextDisplayForm.nextDeviceForm);
						break;
					case 2: //NonVolatilè
						base.nonVol();
						break;
				}
			}
			// Always returns 0.
			return 0;
		}

		/// <summary>
		/// @\\
		/// </summary>
		/// <returns>
		///	bool...TRUE:	OK
		///			 FALSE:	NG
		/// </returns>
		public override bool collectdata()
		{
			// Does no reading and returns false.
			return false;
		}

		/// <summary>
		/// @\̏
		/// </summary>
		public override bool designDisplay()
		{
			// typeMenu_ is refreshed from the session on every call, and the click handlers and
			// dispManual switch on it, so this must run before them.
			SessionContext session = app_.getSession();
			typeMenu_ =  (int)session.getAttribute(Constant.SESSION_TYPE_MENU);

			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			
			// ^Cg
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			Hashtable prm = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			// The language defaults to PRM_LANG_JP only when no system parameter table is stored;
			// with a table, the stored language value is used as it is.
			string lang = Constant.PRM_LANG_JP;
			if (prm != null)
			{
				lang = (string)prm[Constant.SYSPRM_LANG];
			}
			// Scratch padɂželN_Wbv
			bool isFailSafe = true;
			// Versions are compared as integers. With sw_ver 101, isFailSafe becomes false and the
			// memo entry of each menu is disabled; 102 or above leaves it enabled.
			if (db.sw_ver < 102)
			{
				isFailSafe = false;	//Ver.1.02ȑOɂtFail-Safe[h͖
			}
			switch((FuncMenuType)typeMenu_)
			{
				case FuncMenuType.typePreparation:
					//g(4)
					title_ = rm.GetString("10051");
					//{^
					base.ButtonCaption = new string[]{	rm.GetString("10054"),	//^O
														rm.GetString("10055"),	//͈
														rm.GetString("10058"),	//_sŢ
														rm.GetString("10060"),	//fBXv[XeB't
														rm.GetString("10062"),	//C
														rm.GetString("10063")	//j^
													  };
					// Flags line up with the captions above by position; only the fifth, the memo
					// entry, depends on isFailSafe.
					base.ButtonEnabled = new bool[]{	true,	//^O
														true,	//͈
														true,	//_sŢ
														true,	//fBXv[XeB't
														isFailSafe,	//C
														true	//j^
													  };
					// {^
					base.txtCommandButton = new string[]{	rm.GetString("10038"),	//߂
															"",
														    rm.GetString("10041")	//I
													    };
					// All three command buttons are enabled, although btnCommand_Click has no case
					// for index 1 in this menu.
					base.txtCommandButtonEnabled = new bool[]{true, true, true};
					//tHg|̓`FbN(Ŏg̃tHgɏ)
					if (lang.Equals(Constant.PRM_LANG_JP))
					{
						// Both language branches set the same size, one value per caption. For any
						// other language the fonts are not assigned here.
						base.ButtonFont = new Single[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					else if (lang.Equals(Constant.PRM_LANG_US))
					{
						base.ButtonFont = new Single[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					break;
				case FuncMenuType.typeMaintenance:
					//Ҳ(8)
					title_ = rm.GetString("10052");
					//{^
					base.ButtonCaption = new string[]{	rm.GetString("10063"),	//j^
														rm.GetString("10064"),
														rm.GetString("10065"),	//ډZ
														rm.GetString("10066"),	//RVڰďo
														rm.GetString("10138"),	//4-20mA Rۡ
														rm.GetString("10062"),  //C
														rm.GetString("10068"),	//iڲٔԍ
														rm.GetString("10069")	//nVersion
													  };
					// Here the sixth flag, index 5 and the memo entry, follows isFailSafe.
					base.ButtonEnabled = new bool[]{	true,	//j^
														true,
														true,	//ډZ
														true,	//RVڰďo
														true,	//4-20mA Rۡ
														isFailSafe, //C
														true,	//iڲٔԍ
														true	//nVersion
													  };
					// {^
					base.txtCommandButton = new string[]{	rm.GetString("10038"),	//߂
															"",
														    rm.GetString("10041")	//I
													    };
					base.txtCommandButtonEnabled = new bool[]{true, true, true};

					//tHg|̓`FbN
					//initLangޖbϓˑȂB
					if (lang.Equals(Constant.PRM_LANG_JP))
					{
						base.ButtonFont = new Single[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					else if (lang.Equals(Constant.PRM_LANG_US))
					{
						base.ButtonFont = new Single[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					break;
				case FuncMenuType.typeAllFunction:
					//ő(13)
					title_ = rm.GetString("10053");
					// Thirteen captions in the order btnMenu_Click numbers them; at ten per page,
					// entries 10 to 12 fall on page 2.
					base.ButtonCaption = new string[]{	rm.GetString("10054"),	//^O
														rm.GetString("10055"),	//͈
														rm.GetString("10058"),	//_sŢ
                                                        rm.GetString("10063"),	//j^
                                                        rm.GetString("10066"),	//RVڰďo
                                                        rm.GetString("10138"),	//4-20mA Rۡ
														rm.GetString("10064"),
														rm.GetString("10065"),	//ډZ
														rm.GetString("10062"),	//C
														rm.GetString("10060"),	//fBXv[XeB't
                                                        rm.GetString("10068"),	//iڲٔԍ
														rm.GetString("10069"),	//nVersion
														rm.GetString("10073")	//ܾ
													  };
					// The ninth flag, index 8 and the memo entry, follows isFailSafe.
					base.ButtonEnabled = new bool[]{	true,   //^O
														true,	//͈
														true,	//_sŢ
                                                        true,	//j^
                                                        true,	//RVڰďo
                                                        true,	//4-20mA Rۡ
														true,
														true,	//ډZ
														isFailSafe,	//C
														true,	//fBXv[XeB't
														true,	//iڲٔԍ
														true,	//nVersion
														true	//ܾ
													  };
					//tHg|̓`FbN
					//initLangޖbϓˑȂB
					if (lang.Equals(Constant.PRM_LANG_JP))
					{
						// One size per caption, thirteen values.
						base.ButtonFont = new Single[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					else if (lang.Equals(Constant.PRM_LANG_US))
					{
						base.ButtonFont = new Single[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					// {^
					base.txtCommandButton = new string[]{	rm.GetString("10070"),	//OύX
															rm.GetString("10071"),  //Ũύ
															rm.GetString("10041")	//I
														};
					// Set to all enabled first; pageEnabled then overwrites the first two flags
					// for the current page, so it must come after this assignment.
					base.txtCommandButtonEnabled = new bool[]{true, true, true};
					// ̕`FbNJ
					pageEnabled();
					break;
			}
			// Returns false for every menu type.
			return false;
		}

		/// <summary>
		/// @\Enabledt@XV
		/// </summary>
		private void pageEnabled()
		{
			// Disables "previous" on page 1 and "next" on the page equal to maxPage(). For
			// example, with two pages, page 1 gives {false, true, true} and page 2 gives {true,
			// false, true}; with a single page both are disabled. The third flag is left as
			// designDisplay set it.
			if(base.Page == 1)
			{
				base.txtCommandButtonEnabled[0] = false;
			}
			else
			{
				base.txtCommandButtonEnabled[0] = true;
			}

			if(base.Page == maxPage())
			{
				base.txtCommandButtonEnabled[1] = false;
			}
			else
			{
				base.txtCommandButtonEnabled[1] = true;
			}
		}
		#endregion
	}
}
