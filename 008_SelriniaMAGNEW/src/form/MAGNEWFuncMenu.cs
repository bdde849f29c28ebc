using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

using Selrinia.Comm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.MAGNEW.form
{
    /// <summary>
    /// Menu class for MAG NEW.
    /// </summary>
    public class MAGNEWFuncMenu : FunctionMenu
    {
        /// <summary>
        /// Taken from the application at construction and used for every navigation attribute this
        /// menu sets.
        /// </summary>
        private SessionContext session_;

        /// <summary>
        /// Initializes an instance of the MAGNEWFuncMenu class.
        ///<para>The following members are initialized here.
        ///session_.</para>
        /// </summary>
        public MAGNEWFuncMenu() : base()
        {
            //---------------
            // Session info
            //  - If there is session information
            //  then do initialization of processing using the information.
            //
            session_ = app_.getSession();
        }

        /// <summary>
        /// The procedure which displays the handbook.
        /// </summary>
        public override void dispManual()
        {
            // The chapter stays empty when typeMenu_ is none of the three menu types, and
            // manualShow is still called with it.
            string path = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            string chapter = "";
            switch ((FuncMenuType)typeMenu_)
            {
                case FuncMenuType.typePreparation:
                    chapter = MAGNEWConstant.MANUAL_PREPARATION;
                    break;
                case FuncMenuType.typeMaintenance:
                    chapter = MAGNEWConstant.MANUAL_MAINTENANCE;
                    break;
                case FuncMenuType.typeAllFunction:
                    chapter = MAGNEWConstant.MANUAL_ALL_FUNC;
                    break;
            }
            manualShow(path, chapter);
        }

        /// <summary>
        /// As for this device, It is in charge of processing of having this function,
        /// "show" is not NOP. 
        /// Because the data to receive is processed by collectdata().
        /// Returns  false always. 
        /// </summary>		
        /// <returns>false</returns>
        public override bool show()
        {
            // Always false; this device does no receive handling in show.
            return false;
        }

        /// <summary>
        /// Event handler for btnMenu
        /// MAGNEW local <p>
        /// [arguments]<p>
        /// ・index :	element No 0-9<p>
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The return value.</returns>
        public override int btnMenu_Click(int index)
        {
            // Entries that only set session attributes (tag, monitor, shipping info, memo, DE/ANA,
            // DE config) leave this at 0. Entries that open the dialog through showFrm return its
            // translated result instead.
            int nextDisplayForm = 0;

            // set session parameter
            session_.setAttribute(Constant.SESSION_MENU_PAGE, page_);

            // call next function
            switch ((FuncMenuType)typeMenu_)
            {
                case FuncMenuType.typePreparation: //PREPARATION 8 menus
                    // The button index is local to the current page of ten, so adding (Page - 1) *
                    // 10 gives the absolute entry in the caption array; for example, button 3 on
                    // page 2 gives 13 (ALARM). The preparation list has only 8 entries, so it fits
                    // on page 1.
                    switch (index + (Page - 1) * 10)
                    {
                        case 0:
                            displayTag();
                            break;
                        case 1:
                            nextDisplayForm = displayDetectorConf();
                            break;
                        case 2:
                            nextDisplayForm = displayRangeConf();
                            break;
                        case 3:
                            nextDisplayForm = displayPulseConf();
                            break;
                        case 4:
                            nextDisplayForm = displayDisplayConf();
                            break;
                        case 5:
                            nextDisplayForm = displayZeroAdjustment();
                            break;
                        case 6:
                            nextDisplayForm = displayResetBuiltInCounter();
                            break;
                        case 7:
                            nextDisplayForm = displayDamping();
                            break;
                    }
                    break;
                case FuncMenuType.typeMaintenance: // maintenance 6 menus
                    // Same page arithmetic as above; with 6 entries only page 1 is reachable.
                    switch (index + (Page - 1) * 10)
                    {
                        case 0:
                            displayMonitor();
                            break;
                        case 1:
                            nextDisplayForm = displayOutputCheck();
                            break;
                        case 2:
                            nextDisplayForm = displayCalibration();
                            break;
                        case 3:
                            displayShippingInfo();
                            break;
                        case 4:
                            nextDisplayForm = displayErrorHistory();
                            break;
                        case 5:
                            displayMemo();
                            break;
                    }
                    break;
                case FuncMenuType.typeAllFunction: //ALL FUNCTION 27 menus
                    // With 27 entries, the pages hold 10, 10 and 7 buttons, so absolute indexes
                    // 0-26 match the caption array built in designDisplay.
                    switch (index + (Page - 1) * 10)
                    {
                        case 0:
                            displayTag();
                            break;
                        case 1:
                            nextDisplayForm = displayDetectorConf();
                            break;
                        case 2:
                            nextDisplayForm = displayRangeConf();
                            break;
                        case 3:
                            nextDisplayForm = displayPulseConf();
                            break;
                        case 4:
                            nextDisplayForm = displayDisplayConf();
                            break;
                        case 5:
                            nextDisplayForm = displayZeroAdjustment();
                            break;
                        case 6:
                            nextDisplayForm = displayResetBuiltInCounter();
                            break;
                        case 7:
                            nextDisplayForm = displayDamping();
                            break;
                        case 8:
                            nextDisplayForm = displayFunctionConf();
                            break;
                        case 9:
                            nextDisplayForm = displayOpenCollectorOutputConf();
                            break;
                        case 10:
                            nextDisplayForm = displayDigitalFilter();
                            break;
                        case 11:
                            nextDisplayForm = displayFailSafeDir();
                            break;
                        case 12:
                            nextDisplayForm = displayDualRangeConf();
                            break;
                        case 13:
                            nextDisplayForm = displayAlarmConf();
                            break;
                        case 14:
                            nextDisplayForm = displayCoefficient();
                            break;
                        case 15:
                            nextDisplayForm = displayFlowDirection();
                            break;
                        case 16:
                            nextDisplayForm = displayEmpty();
                            break;
                        case 17:
                            nextDisplayForm = displayOutputCheck();
                            break;
                        case 18:
                            nextDisplayForm = displayCalibration();
                            break;
                        case 19:
                            displayShippingInfo();
                            break;
                        case 20:
                            nextDisplayForm = displayErrorHistory();
                            break;
                        case 21:
                            nextDisplayForm = displayShippingDataRecovery();
                            break;
                        case 22:
                            displayMemo();
                            break;
                        case 23:
                            displayMonitor();
                            break;
                        case 24:
                            nextDisplayForm = displayProductionNo();
                            break;
                        case 25:
                            displayDeAna();
                            break;
                        case 26:
                            displayDEConf();
                            break;
                    }
                    break;
            }
            // Any index with no matching case falls through and returns 0 with no session change
            // other than the saved page.
            return nextDisplayForm;
        }

        /// <summary>
        /// Event handler for btnCommand.
        /// MAGNEW local <p>
        /// [arguments]<p>
        /// ・index:	0-2<p>
        ///      0: Previous Page<p> 
        ///      1: Next page<p>
        ///      2: backward flow return<p>
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>0.</returns>
        public override int btnCommand_Click(int index)
        {
            //---------------
            // Branch Processing.
            if (typeMenu_ == (int)FuncMenuType.typeAllFunction)
            {
                // Only the all-functions menu pages. Index 2 runs nonVol even though its caption
                // is blank.
                switch (index)
                {
                    case 0:
                        prevPage();
                        break;
                    case 1:
                        nextPage();
                        break;
                    case 2:
                        nonVol();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // In the preparation and maintenance menus, button 0 is captioned Home and moves
                // to the child menu. Button 1 is a blank dummy and does nothing.
                switch (index)
                {
                    case 0:
                        session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextDeviceForm);
                        break;
                    case 2:
                        nonVol();
                        break;
                    default:
                        break;
                }
            }

            return 0;
        }

        /// <summary>
        /// As for this device, It is in charge of processing which collects the data to receive,
        /// "collectdata" is not NOP. 
        /// Because the data to receive is processed in show().<p>
        /// Returns  false always. 
        /// </summary>		
        /// <returns>false</returns>
        public override bool collectdata()
        {
            // Always false, like show; neither override collects received data.
            return false;
        }

        /// <summary>
        /// Event handler for Display
        /// MAGNEW local
        /// [arguments]
        ///  - typeMenu_ :	0: PREPARATION, 1:MAINTANANCE, 2:ALL FUNCTION<p>
        /// </summary>
        /// <returns>false</returns>
        public override bool designDisplay()
        {
            //---------------
            // take over the argument
            typeMenu_ = (int)session_.getAttribute(Constant.SESSION_TYPE_MENU);

            //---------------
            // Resource manager
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // The cast assumes the communication stack holds a MAGNEWDatabase for this device.
            // DeviceType and the open-collector combo index drive the button restrictions below.
            MAGNEWDatabase dbMAGNEW = (MAGNEWDatabase)comStack_.db;

            int dmode = dbMAGNEW.DeviceType;
            // This is the combo index of the current open-collector code, not the code itself. A
            // value of 0 together with DeviceType 0 greys PULSE CONFIG.
            int ocflag = dbMAGNEW.getComboIndex(MAGNEWConstant.APPLICATION_OPEN_COLLECTOR, dbMAGNEW.getOpenCollectorCode());

            //---------------
            // System parameters
            string lang = Constant.PRM_LANG_JP;
            // When no system parameters are stored, lang stays Japanese. If lang matches neither
            // constant, ButtonFont is left as it was.
            Hashtable sysprm = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
            if (sysprm != null)
            {
                lang = (string)sysprm[Constant.SYSPRM_LANG];
            }

            //---------------
            // Displaying
            switch ((FuncMenuType)typeMenu_)
            {
                case FuncMenuType.typePreparation: //PREPARATION

                    // Function menu
                    title_ = rm.GetString("30274"); // PREPARATION
                    // Captions are listed in the same order as the case numbers in btnMenu_Click,
                    // so inserting or moving an entry here means renumbering those cases and the
                    // ButtonEnabled indices below.
                    string[] btnCaption = new string[8] {
						rm.GetString("10054"), 	// TAG NO.
						rm.GetString("30000"), 	// DETECTOR CONFIG.
						rm.GetString("30001"), 	// RANGE CONFIG.
						rm.GetString("30002"), 	// PULSE CONFIG.
						rm.GetString("30003"), 	// DISPLAY CONFIG.
						rm.GetString("30004"), 	// ZERO ADJUSTMENT
						rm.GetString("30005"), 	// RESET BUILT-IN COUNTER 
						rm.GetString("10058")	// DAMPING 
                    };
                    // ButtonEnabled is created all true and then restricted below. The
                    // restrictions must come after this assignment, or the new array would
                    // overwrite them.
                    ButtonCaption = btnCaption;

                    ButtonEnabled = new bool[8] {
                        true, true, true, true, true, true, true, true
                    };

                    // Only the first command button has a caption (Home). The second and third are
                    // blank but still enabled.
                    btnCaption = new string[3] {
                        rm.GetString("10038"), 	// Home
						"", 			// Dummy
						""			// Dummy
					};
                    txtCommandButton = btnCaption;

                    //Enabled/Disabled
                    txtCommandButtonEnabled = new bool[3] {
                        true, true, true
                    };

                    //---------------
                    //Change Japanese/English.
                    // define Japanese/English.
                    if (lang.Equals(Constant.PRM_LANG_JP))
                    {
                        ButtonFont = new float[8] {
							9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f
                        };
                    }
                    else if (lang.Equals(Constant.PRM_LANG_US))
                    {
                        // Entry 6 (RESET BUILT-IN COUNTER) gets a smaller font only in English;
                        // the array length must equal the caption count.
                        ButtonFont = new float[8] {
							9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 8.75f, 9.75f
                        };
                    }

                    //PULSE CONFIG. button with restriction.
                    if ((dmode == 0) && (ocflag == 0))
                    {//FOUNTAIN:
                        // Index 3 is PULSE CONFIG. in the caption order above.
                        ButtonEnabled[3] = false;
                    }
                    break;

                case FuncMenuType.typeMaintenance: //MAINTENANCE

                    // Function menu
                    title_ = rm.GetString("10052"); // maintenance
                    btnCaption = new string[6] {
						rm.GetString("10063"), 	// MONITOR
						rm.GetString("30008"), 	// OUTPUT CHECK 
						rm.GetString("20005"), 	// CALIBRATION
						rm.GetString("10069"), 	// SHIPPING INFO.
						rm.GetString("30018"), 	// ERROR HISTORY
						rm.GetString("10062")	// MEMO
					};
                    ButtonCaption = btnCaption;

                    ButtonEnabled = new bool[6] {
                        true, true, true, true, true, true
                    };

                    btnCaption = new string[3] {
                        rm.GetString("10038"), 	// Home
						"", 						// Dummy
						""							// Dummy
					};
                    txtCommandButton = btnCaption;

                    //Enabled/Disabled
                    txtCommandButtonEnabled = new bool[3] {
                        true, true, true
                    };

                    //---------------
                    //Change Japanese/English.
                    // define Japanese/English.
                    if (lang.Equals(Constant.PRM_LANG_JP))
                    {
                        ButtonFont = new float[6] {
							9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f
                        };
                    }
                    else if (lang.Equals(Constant.PRM_LANG_US))
                    {
                        ButtonFont = new float[6] {
							9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f
                        };
                    }
                    //ERROR HISTORY button with restriction.
                    if (dbMAGNEW.DeviceType == 0)
                    {
                        // Index 4 is ERROR HISTORY in this six-entry list. This is a different
                        // index from ERROR HISTORY in the all-functions list (20).
                        ButtonEnabled[4] = false;
                    }

                    break;

                case FuncMenuType.typeAllFunction: //ALL FUNCTION

                    // Function menu
                    title_ = rm.GetString("10053"); // ALL FUNCTION
                    btnCaption = new string[27] {
						rm.GetString("10054"), 	// TAG NO.
						rm.GetString("30000"), 	// DETECTOR CONFIG.
						rm.GetString("30001"), 	// RANGE CONFIG.
						rm.GetString("30002"), 	// PULSE CONFIG.
						rm.GetString("30003"), 	// DISPLAY CONFIG.
						rm.GetString("30004"), 	// ZERO ADJUSTMENT
						rm.GetString("30005"), 	// RESET BUILT-IN COUNTER 
						rm.GetString("10058"), 	// DAMPING
						rm.GetString("30007"), 	// FUNCTION CONFIG.
						rm.GetString("30026"), 	// OPEN COLLECTOR OUTPUT CONFIG.
						rm.GetString("30020"),	// DIGITAL FILTER
						rm.GetString("30019"), 	// FAIL-SAFE DIR.
						rm.GetString("30021"),	// DUAL RANGE CONFIG.
						rm.GetString("30281"), 	// ALARM 
						rm.GetString("30022"),	// Coefficient
						rm.GetString("30024"),	// Flow Direction CONFIG.
						rm.GetString("30267"),	// EMPTY PIPE CONFIG.
						rm.GetString("30008"), 	// OUTPUT CHECK
						rm.GetString("20005"), 	// CALIBRATION
						rm.GetString("10069"), 	// SHIPPING INFO.
						rm.GetString("30018"), 	// ERROR HISTORY
						rm.GetString("30017"), 	// SHIPPING DATA RECORVERY
						rm.GetString("10062"), 	// MEMO
						rm.GetString("10063"), 	// MONITOR
						rm.GetString("30301"), 	// PRODUCTION NO.
						rm.GetString("30025"), 	// DE/ANA.
						rm.GetString("30275")	// DE CONFIG.
					};
                    ButtonCaption = btnCaption;

                    ButtonEnabled = new bool[27] {
                        true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true
                    };

                    //Change Japanese/English.
                    // define Japanese/English.
                    if (lang.Equals(Constant.PRM_LANG_JP))
                    {
                        // Entry 9 (OPEN COLLECTOR OUTPUT CONFIG.) is shrunk in Japanese, and entry
                        // 6 in English.
                        ButtonFont = new float[27] {
							9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f ,7.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f ,9.75f ,9.75f ,9.75f ,9.75f ,9.75f , 9.75f, 9.75f, 9.75f
                        };
                    }
                    else if (lang.Equals(Constant.PRM_LANG_US))
                    {
                        ButtonFont = new float[27] {
							9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 8.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f ,9.75f ,9.75f ,9.75f ,9.75f , 9.75f, 9.75f, 9.75f ,9.75f ,9.75f ,9.75f ,9.75f ,9.75f , 9.75f, 9.75f, 9.75f
                        };
                    }
                    // With DeviceType 0, FUNCTION CONFIG., DUAL RANGE CONFIG., ERROR HISTORY and
                    // PRODUCTION NO. are always greyed, and PULSE CONFIG. is greyed as well when
                    // the open-collector index is 0. Any other DeviceType keeps those and greys
                    // the open-collector and empty-pipe entries instead.
                    if (dmode == 0)
                    {
                        if (ocflag == 0)
                        {//FOUNTAIN:
                            ButtonEnabled[3] = false;   // PULSE CONFIG.
                        }
                        ButtonEnabled[8] = false;   // FUNCTION CONFIG.
                        ButtonEnabled[12] = false;  // DUAL RANGE CONFIG.
                        ButtonEnabled[20] = false;  // ERROR HISTORY
                        ButtonEnabled[24] = false;  // PRODUCTION NO.
                    }
                    else
                    {
                        // A hardware DI/DO value of 3 greys FUNCTION CONFIG. only for non-zero
                        // device types.
                        if (dbMAGNEW.getHwDido() == 3)
                        {// MAG NEW DI DI+DO
                            ButtonEnabled[8] = false;   // FUNCTION CONFIG.
                        }
                        ButtonEnabled[9] = false;   // OPEN COLLECTOR OUTPUT CONFIG.
                        ButtonEnabled[16] = false;  // EMPTY PIPE CONFIG.
                    }

                    // DUAL RANGE CONFIG. (12) can be greyed by either this range index or
                    // DeviceType 0. Neither step re-enables it, so their order does not matter.
                    int index = dbMAGNEW.getRangeIndex();
                    //ACU version of single/dual range is checked. (DUAL RANGE CONFIG. button grayed.)
                    if (index == 0)
                    {
                        ButtonEnabled[12] = false;
                    }

                    //ALARM button: valid setting

                    int dio_type = dbMAGNEW.func_set[2] & 15;
                    byte dio_func = dbMAGNEW.dio_func;

                    // ALARM (index 13) stays enabled for DIO types 6, 10 and 14, and for type 15
                    // only when dio_func is 3, 5 or 6. Every other combination greys it.
                    switch (dio_type)
                    {
                        case 6:
                        case 10:
                        case 14:
                            break;
                        default:
                            if ((dio_type == 15)
                                && ((dio_func == 3)
                                || (dio_func == 5)
                                || (dio_func == 6)))
                            {
                                break;
                            }
                            ButtonEnabled[13] = false;
                            break;
                    }

                    // command button
                    btnCaption = new string[3] {
						rm.GetString("10070"),  //<< Previous
						rm.GetString("10071"),  // Next>> 
						""						// dummy
					};
                    txtCommandButton = btnCaption;

                    //Enabled/Disabled
                    txtCommandButtonEnabled = new bool[3] {
                        true, true, true
                    };

                    // This must run after txtCommandButtonEnabled is reassigned above, because it
                    // writes into that array; called earlier, its settings would be lost.
                    pageEnabled();

                    break;
            } // end of switch(typeMenu_)

            return false;
        }

        /// <summary>
        /// Event handler for page.
        /// <p>
        /// MAGNEW local<p>
        /// ---Enable/Disable control of page selete button.<p>
        /// </summary>
        private void pageEnabled()
        {
            // Previous is disabled on page 1 and Next on the last page. With a single page, both
            // are disabled.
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
        /// TAGNO displays when there is an event.
        /// </summary>		
        ///
        private void displayTag()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTag);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// DETECTOR CONFIG. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayDetectorConf()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDetectorConf);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoCols);

            return showFrm();
        }

        /// <summary>
        /// RANGE CONFIG. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayRangeConf()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRangeConf);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextThreeCols);

            return showFrm();
        }

        /// <summary>
        /// PULSE CONFIG. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayPulseConf()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPulseConf);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextThreeCols);

            return showFrm();
        }

        /// <summary>
        /// DISPLAY CONFIG. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayDisplayConf()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDisplayConf);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoCols);

            return showFrm();
        }

        /// <summary>
        /// ZERO ADJUSTMENT displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayZeroAdjustment()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayZeroAdjustment);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextZeroAdjustment);

            return showFrm();
        }

        /// <summary>
        /// RESET BUILT-IN COUNTER displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayResetBuiltInCounter()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayResetBuiltInCounter);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextResetBuiltInCounter);

            return showFrm();
        }

        /// <summary>
        /// DAMPING displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayDamping()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDamping);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextThreeCols);

            return showFrm();
        }

        /// <summary>
        /// FUNCTION CONFIG. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayFunctionConf()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFunctionConf);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoCols);

            return showFrm();
        }

        /// <summary>
        /// OPNE COLLECTOR OUTPUT CONFIG. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayOpenCollectorOutputConf()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOpenCollectorOutputConf);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextThreeCols);

            return showFrm();
        }

        /// <summary>
        /// DIGITAL FILTER displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayDigitalFilter()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDigitalFilter);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoCols);

            return showFrm();
        }

        /// <summary>
        /// FAIL-SAFE DIR. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayFailSafeDir()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFailSafeDir);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoCols);

            return showFrm();
        }

        /// <summary>
        /// DUAL RANGE CONFIG. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayDualRangeConf()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDualRangeConf);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoCols);

            return showFrm();
        }

        /// <summary>
        /// ALARMCONFIG. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayAlarmConf()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAlarmConf);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextThreeCols);

            return showFrm();
        }

        /// <summary>
        /// COEFFICIENT displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayCoefficient()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCoefficient);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextThreeCols);

            return showFrm();
        }

        /// <summary>
        /// FLOW DIRECTION CONFIG. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayFlowDirection()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFlowDirection);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFlowDirection);

            return showFrm();
        }

        /// <summary>
        /// EMPTY displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayEmpty()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayEmpty);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoCols);

            return showFrm();
        }

        /// <summary>
        /// OUTPUT CHECK displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayOutputCheck()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputCheck);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextChildMenu);

            return showFrm();
        }

        /// <summary>
        /// CALIBRATION displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayCalibration()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCalibration);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextChildMenu);

            return showFrm();
        }

        /// <summary>
        /// SHIPPING INFO. displays when there is an event.
        /// </summary>	
        private void displayShippingInfo()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayShippingInfo);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// ERROR HISTORY displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayErrorHistory()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayErrorHistory);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextErrorHistory);

            return showFrm();
        }

        /// <summary>
        /// SHIPPING DATA RECORVER displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayShippingDataRecovery()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayShippingDataRecovery);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextChildMenu);

            return showFrm();
        }

        /// <summary>
        /// MEMO displays when there is an event.
        /// </summary>
        private void displayMemo()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMemo);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// MONITOR displays when there is an event.
        /// </summary>	
        private void displayMonitor()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMonitor);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// PRODUCTION No. displays when there is an event.
        /// </summary>
        /// <returns>An int index.</returns>
        private int displayProductionNo()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayProductionNo);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextThreeCols);

            return showFrm();
        }

        /// <summary>
        /// DE/ANA. displays when there is an event.
        /// </summary>	
        private void displayDeAna()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDeAna);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// DECONFIG. displays when there is an event.
        /// </summary>	
        private void displayDEConf()
        {
            // Next Display Form
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDEConf);
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// ユーザーフレームを表示させる。<p>.
        /// MAGNEW local
        /// </summary>
        /// 
        /// <returns>
        /// ボタンに対応したインデックス<p>
        /// </returns>
        private int showFrm()
        {
            // This reads back the value the calling display method stored just before the call, so
            // every caller must set SESSION_NEXT_DISPLAY first.
            NextDisplayForm index = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
            // Starts at 1 so that a next-display value not listed below skips the dialog and is
            // treated like the FRONT result, going back to the parent menu.
            int ret = 1;

            frmMAGNEWIndividual frm = new frmMAGNEWIndividual();
            // Only these kinds of next display open the individual dialog; the scroll-list kinds
            // never reach here because their callers do not call showFrm.
            switch (index)
            {
                case NextDisplayForm.nextTwoCols:
                case NextDisplayForm.nextThreeCols:
                case NextDisplayForm.nextOutput:
                case NextDisplayForm.nextChildMenu:
                case NextDisplayForm.nextErrorHistory:
                case NextDisplayForm.nextFlowDirection:
                case NextDisplayForm.nextZeroAdjustment:
                case NextDisplayForm.nextResetBuiltInCounter:
                    frm.ShowDialog();
                    ret = frm.ClickBtnCode;
                    break;
                default:
                    break;
            }
            // The dialog is disposed on every path, including when it was never shown.
            frm.Dispose();

            // Results 0 and 1 both go back to the parent menu and return 1. Results 3 to 6 set a
            // new next display and return 0. Result 2 calls homeNoMsg and returns 2 unchanged. Any
            // other code is returned as it came from the dialog, with the session left as the
            // caller set it.
            if (ret == 0)
            { // HOME ButtonDown  (frmIndividual return 0)
                session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
                ret = 1;

            }
            else if (ret == 1)
            { // FRONT ButtonDown (frmIndividual return 1)
                session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
                ret = 1;

            }
            else if (ret == 2)
            { // F1 Button Up (frmIndividual return 2)
                homeNoMsg();

            }
            else if (ret == 3)
            { // F2 Button Up  (frmIndividual return 3)
                session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
                // Returning 0 here, unlike 0 and 1 above, tells btnMenu_Click's caller that the
                // session now holds a different next display.
                ret = 0;

            }
            else if (ret == 4)
            { // F3 Button Up  (frmIndividual return 4)
                session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextDeviceForm);
                ret = 0;

            }
            else if (ret == 5)
            { // F4 Button Up  (frmIndividual return 5)
                session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextView);
                ret = 0;

            }
            else if (ret == 6)
            { // F5 Button Up  (frmIndividual return 6)
                session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextFunctionMenu);
                ret = 0;
            }

            return ret;
        }
    }
}
