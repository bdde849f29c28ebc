/*
 * Runs a seven-page wizard that collects a direction choice, a pressure value, a factor picked by
 * name, two range inputs and a fifth value, works out a lower and an upper result from them, and
 * writes a range and a chosen unit to the device. designDisplay builds every page up front into
 * alScreenObject (pages 0 to 6) and points screenControl at page 0. btnMenu_Click then moves page
 * forward one step at a time after the checks in checkNextRadio and checkNext. Each handler writes
 * screenControl back into alScreenObject[page] before moving on, and the helper methods read their
 * inputs from the objects held in alScreenObject. Leaving page 5 runs sendDataSet and checkRange
 * to fill page 6 and set its send button; page 4 can instead fill its box from the device through
 * collectdata2 and FlangeDataSet, and sending on page 6 goes through sendData and collectdata3.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Text;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.GTX.form
{
    /// <summary>
    /// Page flow and device exchange built on WizardController. The page index, the page list and
    /// the current page object it works on (page, alScreenObject, screenControl) are inherited, as
    /// are comStack_ and app_.
    /// </summary>
    public class GTXAutoRange : WizardController
    {
        /// <summary>
        /// Every caption and message in this class is fetched by numeric key through this resource
        /// manager.
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// Set in designDisplay, not in the constructor, and read through this field only by
        /// collectdata3. The other methods cast comStack_.db again locally, so collectdata3 depends
        /// on designDisplay having run first.
        /// </summary>
        private GTXDatabase db;

        /// <summary>
        /// The base constructor runs before this body, so app_ must already hold the device
        /// resource manager by then. Every later GetString call goes through rm.
        /// </summary>
        public GTXAutoRange()
            : base()
        {
            // リソース
            this.rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// Builds all seven pages at once, so moving forward only switches between existing objects
        /// and keeps what was entered. Control slots are fixed indexes into each ScreenControl
        /// list, and other methods read them back by the same numbers (for example page 6
        /// LabelList[30] and [31]). Renumbering a slot here means changing those readers too.
        /// Always returns true.
        /// </summary>
        public override bool designDisplay()
        {
            // タイトル名の設定
            this.title_ = rm.GetString("10169");

            // Cached for collectdata3; page 6 below also uses it for its unit list and initial
            // selection.
            this.db = (GTXDatabase)comStack_.db;

            ArrayList form = new ArrayList();

            // 0
            WizardController.ScreenControl page0 = new WizardController.ScreenControl();
            // Page 0 holds the direction choice. Its two radio buttons are read by checkNextRadio,
            // checkNext, checkFlangeSpan, sendDataSet and sendData, which treat radio 0 checked as
            // one direction and anything else as the other.
            page0.LabelList[0]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10173"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page0.LabelList[27]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10376"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page0.RadioButtonList[0]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10374"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page0.RadioButtonList[1]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10375"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page0.PictureBoxList[0]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            // Page 0 puts its buttons in slots 6 and 7, which btnMenu_Click handles as cases 7 and
            // 8. Pages 1 to 5 use slots 0 and 1, handled as cases 1 and 2.
            page0.ButtonList[6]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10175"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page0.ButtonList[7]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10172"), 0, null, Constant.NOT_CHANGE, "", "", "");
            form.Add(page0);
            // 1
            WizardController.ScreenControl page1 = new WizardController.ScreenControl();
            page1.LabelList[0]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10173"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page1.LabelList[1]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10170"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page1.LabelList[4]
                = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, rm.GetString("10171"), 0, null, Constant.NOT_CHANGE, "", "", "");
            // Page 1 input, used later as the actualPress multiplier. checkNext rejects it when it
            // is empty or not above zero.
            page1.TextBoxList[0]
                = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0
                , null, Constant.NOT_CHANGE, rm.GetString("10174"), "", "");

            page1.ButtonList[0]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10175"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page1.ButtonList[1]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10172"), 0, null, Constant.NOT_CHANGE, "", "", "");

            form.Add(page1);
            // 2
            WizardController.ScreenControl page2 = new WizardController.ScreenControl();
            page2.LabelList[0]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10173"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page2.LabelList[1]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10176"), 0, null, Constant.NOT_CHANGE, "", "", "");
            // Names shown in the visible pull-down. Position i here pairs with position i in value
            // below.
            String[] unitname = { rm.GetString("10177"),
                                  rm.GetString("10178"),
                                  rm.GetString("10179"),
                                  rm.GetString("10180"),
                                  rm.GetString("10181"),
                                  rm.GetString("10182")
                                };
            String[] value = { "0.935",
                                 "1.07",
                                 "1.07",
                                 "1.09",
                                 "1.87",
                                 "0.873"
                               };
            // page 2 is not passed through checkNext in btnMenu_Click, so whatever index this list
            // holds on leaving is the one used.
            page2.PullDownList[0]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, "", 0, unitname, Constant.NOT_CHANGE, "", "", "");
            // Created with false as its first argument, as are page 6 labels 30 and 31, which are
            // also read by code rather than entered. Only its ListItem array is used, indexed by
            // the visible list's Listindex.
            page2.PullDownList[1]
                = new WizardController.ColControl(false, Constant.LEFT_ALIGN, "", 0, value, Constant.NOT_CHANGE, "", "", "");
            page2.ButtonList[0]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10175"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page2.ButtonList[1]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10172"), 0, null, Constant.NOT_CHANGE, "", "", "");
            form.Add(page2);
            // 3
            WizardController.ScreenControl page3 = new WizardController.ScreenControl();
            page3.LabelList[0]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10173"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page3.LabelList[1]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10183"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page3.LabelList[4]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10184"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page3.LabelList[6]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10185"), 0, null, Constant.NOT_CHANGE, "", "", "");

            // Page 3 input, used as lrvPress. checkNext requires it to be non-empty and above
            // zero.
            page3.TextBoxList[0]
                = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, rm.GetString("10186"), "", "");
            page3.ButtonList[0]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10175"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page3.ButtonList[1]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10172"), 0, null, Constant.NOT_CHANGE, "", "", "");
            form.Add(page3);
            // 4
            WizardController.ScreenControl page4 = new WizardController.ScreenControl();
            page4.LabelList[0]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10173"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page4.LabelList[1]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10187"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page4.LabelList[4]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10268"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page4.LabelList[6]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10185"), 0, null, Constant.NOT_CHANGE, "", "", "");

            // Page 4 input, used as urvPress. checkNext only requires it to be non-empty, and sets
            // its InputPadMin and InputPadMax when page 0 is left. Slot 2 below adds the button
            // that btnMenu_Click handles as case 3 to fill this box from the device.
            page4.TextBoxList[0]
                = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, rm.GetString("10188"), "", "");
            page4.ButtonList[0]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10175"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page4.ButtonList[1]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10172"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page4.ButtonList[2]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10189"), 0, null, Constant.NOT_CHANGE, "", "", "");
            form.Add(page4);
            // 5
            WizardController.ScreenControl page5 = new WizardController.ScreenControl();
            page5.LabelList[0]
                = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10173"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page5.LabelList[1]
               = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10190"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page5.LabelList[4]
               = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10191"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page5.LabelList[6]
               = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10185"), 0, null, Constant.NOT_CHANGE, "", "", "");

            // Page 5 input, used as page5Press. Like page 4, it is only checked for being
            // non-empty.
            page5.TextBoxList[0]
                = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, rm.GetString("10191"), "", "");
            page5.ButtonList[0]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10175"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page5.ButtonList[1]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10172"), 0, null, Constant.NOT_CHANGE, "", "", "");
            form.Add(page5);
            // 6
            WizardController.ScreenControl page6 = new WizardController.ScreenControl();

            // Unit names for page 6 come from the session combo list under the actual-pressure
            // unit key. The same key is used with getComboCode and getMultiplier to turn the
            // chosen index into a unit code and a multiplier.
            String[] unit = db.getSessionComboList(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT);

            // Preselects the entry matching db.meter_realunit via getComboIndex, so page 6 opens
            // on the unit the database currently holds. selectChange reacts to this control as
            // index 2.
            page6.PullDownList[1]
              = new WizardController.ColControl(true, Constant.LEFT_ALIGN, "", db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.meter_realunit), unit, Constant.NOT_CHANGE, "", "", "");

            page6.LabelList[26] = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10173"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[28]
              = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10381"), 0, null, Constant.NOT_CHANGE, "", "", "");
            // The empty labels on page 6 (3, 5, 8, 12, 15, 21, 23, 29) are placeholders.
            // sendDataSet fills them from earlier pages and from the computed results.
            page6.LabelList[29]
              = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[2] = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10171"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[3]
              = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[4]
              = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10322"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[5]
              = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[7]
              = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10184"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[8]
              = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[9]
              = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10185"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[10]
              = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10268"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[12]
              = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[13]
              = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10185"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[14]
              = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10191"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[15]
              = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[16]
              = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10185"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[25]
              = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10192"), 0, null, Constant.NOT_CHANGE, "", "", "");
            // Labels 21 and 23, next to these captions, receive the formatted lower and upper
            // results. sendData logs them under the same two captions.
            page6.LabelList[20]
              = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10006"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[21]
              = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[22]
              = new WizardController.ColControl(true, Constant.LEFT_ALIGN, rm.GetString("10010"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[23]
              = new WizardController.ColControl(true, Constant.RIGHT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");

            // Label 24 repeats the selected unit's text, and is blank when the selected item is
            // null. selectChange keeps it in step afterwards.
            if (page6.PullDownList[1].ListItem[page6.PullDownList[1].Listindex] != null)
            {
                page6.LabelList[24] = new WizardController.ColControl(true, Constant.LEFT_ALIGN, page6.PullDownList[1].ListItem[page6.PullDownList[1].Listindex], 0, null, Constant.NOT_CHANGE, "", "", "");
            }
            else
            {
                page6.LabelList[24] = new WizardController.ColControl(true, Constant.LEFT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            }

            // Hold the unformatted results. sendDataSet writes them with double.ToString, and
            // checkRange and sendData parse them back, so both work on full values rather than on
            // the display strings in labels 21 and 23.
            page6.LabelList[30] = new WizardController.ColControl(false, Constant.LEFT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.LabelList[31] = new WizardController.ColControl(false, Constant.LEFT_ALIGN, "", 0, null, Constant.NOT_CHANGE, "", "", "");

            // Slot 7 is the send button on page 6. btnMenu_Click handles it as case 8, and
            // checkRange sets its Enabled flag.
            page6.ButtonList[6]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10175"), 0, null, Constant.NOT_CHANGE, "", "", "");
            page6.ButtonList[7]
                = new WizardController.ColControl(true, Constant.CENTER_ALIGN, rm.GetString("10040"), 0, null, Constant.NOT_CHANGE, "", "", "");
            form.Add(page6);

            // Navigation starts on page 0. btnMenu_Click relies on page and screenControl pointing
            // at the same entry of alScreenObject.
            alScreenObject = form;
            page = 0;
            screenControl = (ScreenControl)alScreenObject[page];

            return true;
        }

        /// <summary>
        /// Handles every button on every page by switching on page and then on index, where each
        /// case value is one above the ButtonList slot designDisplay filled. Returns 2 for cancel,
        /// for a completed send and for a declined page 0 confirmation. Returns 1 when the page
        /// moved forward or a check failed. Returns 0 for the page 4 auto-setting and for any
        /// unhandled combination. Moving forward stores screenControl into alScreenObject[page],
        /// fetches the next page object, then increments page.
        /// </summary>
        public override Int32 btnMenu_Click(Int32 index)
        {
            switch (page)
            {
                case 0:	    // 「向き選択」画面
                    switch (index)
                    {
                        case 7:	// 「キャンセル」ボタン
                            return 2;
                        case 8:		// 「次へ」ボタン
                            // checkNextRadio runs first, so an empty choice returns 1 here and
                            // never reaches checkNext's own empty-choice branch. A false from
                            // checkNext at this point can only come from a declined confirmation,
                            // and it returns 2.
                            if (checkNextRadio() == false)
                            {
                                return 1;
                            }
                            if (checkNext() == false)
                            {
                                return 2;
                            }
                            alScreenObject[page] = screenControl;
                            screenControl = (ScreenControl)alScreenObject[(page + 1)];
                            page = page + 1;
                            return 1;
                    }
                    break;
                case 1:
                    switch (index)
                    {
                        case 1:	// 「キャンセル」ボタン
                            return 2;
                        case 2:		// 「次へ」ボタン
                            if (checkNext() == false)
                            {
                                return 1;
                            }
                            alScreenObject[page] = screenControl;
                            screenControl = (ScreenControl)alScreenObject[(page + 1)];
                            page = page + 1;
                            return 1;
                    }
                    break;
                case 2:
                    switch (index)
                    {
                        case 1:	// 「キャンセル」ボタン
                            return 2;
                        case 2:		// 「次へ」ボタン
                            // Page 2 moves on without any check.
                            alScreenObject[page] = screenControl;
                            screenControl = (ScreenControl)alScreenObject[(page + 1)];
                            page = page + 1;
                            return 1;
                    }
                    break;
                case 3:
                    switch (index)
                    {
                        case 1:	// 「キャンセル」ボタン
                            return 2;
                        case 2:		// 「次へ」ボタン
                            if (checkNext() == false)
                            {
                                return 1;
                            }
                            alScreenObject[page] = screenControl;
                            screenControl = (ScreenControl)alScreenObject[(page + 1)];
                            page = page + 1;
                            return 1;
                    }
                    break;
                case 4:
                    switch (index)
                    {
                        case 1:	// 「キャンセル」ボタン
                            return 2;
                        case 2:		// 「次へ」ボタン
                            if (checkNext() == false)
                            {
                                return 1;
                            }
                            alScreenObject[page] = screenControl;
                            screenControl = (ScreenControl)alScreenObject[(page + 1)];
                            page = page + 1;
                            return 1;
                        case 3:		// 「自動設定」ボタン
                            // Stores the page before autoSettingFlangeSapn writes into
                            // screenControl's text box. page is not changed, so the wizard stays
                            // on page 4.
                            alScreenObject[page] = screenControl;
                            autoSettingFlangeSapn();
                            return 0;
                    }
                    break;
                case 5:
                    switch (index)
                    {
                        case 1:	// 「キャンセル」ボタン
                            return 2;
                        case 2:		// 「次へ」ボタン
                            if (checkNext() == false)
                            {
                                return 1;
                            }
                            // screenControl is set to the page 6 object before sendDataSet runs,
                            // because sendDataSet writes its results into screenControl.LabelList.
                            // checkRange then reads labels 30 and 31 through alScreenObject[6] and
                            // sets the send button, and only after that is page advanced.
                            alScreenObject[page] = screenControl;
                            screenControl = (ScreenControl)alScreenObject[(page + 1)];
                            sendDataSet();
                            checkRange();
                            page = page + 1;
                            return 1;
                    }
                    break;
                case 6:	    // 「送信確認」画面
                    switch (index)
                    {
                        case 7:	// 「キャンセル」ボタン
                            return 2;
                        case 8:		// 「送信」ボタン
                            // A true from sendData returns 2. A false, whether from an overflowing
                            // result, a declined confirmation or a failed write, returns 1 without
                            // changing page.
                            alScreenObject[page] = screenControl;
                            if (sendData() == true)
                            {
                                return 2;
                            }
                            else
                            {
                                return 1;
                            }
                    }
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Reacts to control changes. Only index 2 on page 6 (the unit pull-down in PullDownList
        /// slot 1) is handled, and every path returns 0.
        /// </summary>
        public override Int32 selectChange(Int32 index)
        {
            switch (page)
            {
                case 6:	    // 「送信確認」画面
                    switch (index)
                    {
                        case 2:
                            // sendDataSet reads the new unit index from alScreenObject[6], so the
                            // page is stored first. Label 24 then shows the new unit text, and all
                            // page 6 results are recomputed with the new multiplier.
                            alScreenObject[page] = screenControl;
                            screenControl.LabelList[24].Value = screenControl.PullDownList[1].ListItem[(screenControl.PullDownList[1].Listindex)];
                            sendDataSet();
                            return 0;
                    }
                    break;
            }
            return 0;
        }

        // ＊＊＊＊＊ 「フランジスパン調整」自動設定
        private void autoSettingFlangeSapn()
        {
            // Asks for confirmation with the second button as default, and logs the answer either
            // way. Only on Yes is the device read. The value goes first through collectdata2,
            // which can already have filled page 4's box, and then through checkFlangeSpan, which
            // shows a message when its sign does not suit the chosen direction.
            if (CommonCommand.QuestionMessage(rm.GetString("10204"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                write_log(rm.GetString("10204") + ", " + rm.GetString("10079"));
                float dv;   // DV値取得
                collectdata2(out dv);
                checkFlangeSpan(dv);
            }
            else
            {
                write_log(rm.GetString("10204") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// Checks the sign of the device value against the page 0 choice. With radio 0 a negative
        /// value fails; with radio 1 a positive value fails; zero passes either way. Each failure
        /// logs the message key followed by ", OK" and shows an error. For example, -0.3 returns
        /// false with radio 0 and true with radio 1.
        /// </summary>
        private bool checkFlangeSpan(float val)
        {
            bool result = true;
            ScreenControl page0 = (ScreenControl)alScreenObject[0];
            if (true == page0.RadioButtonList[0].Check)
            {
                if (val < 0)
                {
                    result = false;
                    write_log(rm.GetString("10379") + ", OK");
                    CommonCommand.ErrorMessage(rm.GetString("10379"), "");
                }
            }

            if (true == page0.RadioButtonList[1].Check)
            {
                if (val > 0)
                {
                    result = false;
                    write_log(rm.GetString("10380") + ", OK");
                    CommonCommand.ErrorMessage(rm.GetString("10380"), "");
                }
            }
            return result;
        }

        private void sendDataSet()
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            FLP f = new FLP();

            double actualPress = 0;     // 実圧力値入力
            double spanPress = 0;       // スパン圧力値選択
            double lrvPress = 0;        // LRV入力値
            double urvPress = 0;        // URV入力値
            double page5Press = 0;      // 5ページ目入力値
            int selectUnit = 0;         // 選択単位番号
            string directionName = "";  // 向き
            String LangCode = "";       //　言語コード

            ScreenControl page0 = (ScreenControl)alScreenObject[0];
            ScreenControl page1 = (ScreenControl)alScreenObject[1];
            ScreenControl page2 = (ScreenControl)alScreenObject[2];
            ScreenControl page3 = (ScreenControl)alScreenObject[3];
            ScreenControl page4 = (ScreenControl)alScreenObject[4];
            ScreenControl page5 = (ScreenControl)alScreenObject[5];
            ScreenControl page6 = (ScreenControl)alScreenObject[6];

            // 向き編集
            if (page0.RadioButtonList[0].Check == true)
            {
                directionName = rm.GetString("10374");
            }
            else
            {
                directionName = rm.GetString("10375");
            }

            // Label 29 shows the caption of the chosen radio button, using the same two keys
            // designDisplay put on page 0.
            screenControl.LabelList[29].Value = directionName;

            // 実圧力値入力値
            if (page1.TextBoxList[0].Value != null && !("".Equals(page1.TextBoxList[0].Value)))
            {
                actualPress = Convert.ToDouble(page1.TextBoxList[0].Value);
                screenControl.LabelList[3].Value = page1.TextBoxList[0].Value;
            }
            // スパン圧力値選択
            spanPress = Convert.ToDouble(page2.PullDownList[1].ListItem[page2.PullDownList[0].Listindex]);
            // The visible list's index picks both the factor above and the name in label 5. It is
            // also the selectUnit tested in the language check below.
            selectUnit = page2.PullDownList[0].Listindex;
            screenControl.LabelList[5].Value = page2.PullDownList[0].ListItem[selectUnit];


            //***** Unicode対応 20130731 *****
            LangCode = StringUtil.GetOsLanguage();

            // Label 5 is switched to left alignment with a fixed width of 150 in two cases: an OS
            // language equal to PRM_LANG_US with selectUnit from 1 to 4, or PRM_LANG_JP with
            // selectUnit 4. For example, selectUnit 0 keeps the alignment set in designDisplay
            // under either language.
            if ((Constant.PRM_LANG_US.Equals(LangCode) && 1 <= selectUnit && selectUnit <= 4) ||   //英語
                 (Constant.PRM_LANG_JP.Equals(LangCode) && 4 == selectUnit))                      //日本語
            {
                //スパン圧力値を左寄せに変更
                screenControl.LabelList[5].Align = Constant.LEFT_ALIGN;
                screenControl.LabelList[5].ChgWidthFlg = true;
                screenControl.LabelList[5].Width = 150;
            }

            // LRV入力値
            if (page3.TextBoxList[0].Value != null && !("".Equals(page3.TextBoxList[0].Value)))
            {
                lrvPress = Convert.ToDouble(page3.TextBoxList[0].Value);
                screenControl.LabelList[8].Value = page3.TextBoxList[0].Value;
            }
            // URV入力値
            if (page4.TextBoxList[0].Value != null && !("".Equals(page4.TextBoxList[0].Value)))
            {
                urvPress = Convert.ToDouble(page4.TextBoxList[0].Value);
                screenControl.LabelList[12].Value = page4.TextBoxList[0].Value;
            }
            // 5ページ目入力値
            if (page5.TextBoxList[0].Value != null && !("".Equals(page5.TextBoxList[0].Value)))
            {
                page5Press = Convert.ToDouble(page5.TextBoxList[0].Value);
                screenControl.LabelList[15].Value = page5.TextBoxList[0].Value;
            }

            // 実圧力単位
            byte unit = db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, page6.PullDownList[1].Listindex);
            // The page 6 unit index becomes a unit code, and then a multiplier that scales both
            // results. sendData divides the multiplier back out before writing.
            double unitMulti = db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit);

            string tStr;
            string bStr;
            double tNum;
            double bNum;


            // Radio 0 gives t = (urv × factor − p5 × actual) / 25.4 × multiplier and b = (urv ×
            // factor − (lrv + p5) × actual) / 25.4 × multiplier, with lrv, urv and p5 being the
            // page 3, 4 and 5 inputs. Any other choice negates both. With actual 1, factor 1.07,
            // lrv 100, urv 50, p5 20 and multiplier 1, radio 0 gives t = 33.5 / 25.4 ≈ 1.319 and b
            // = −66.5 / 25.4 ≈ −2.618; the other direction gives about −1.319 and 2.618.
            if (page0.RadioButtonList[0].Check == true)
            {
                // Each result is computed twice. Convert2SFNString gives the display string for
                // labels 21 and 23, which sendData compares with Constant.OVER_FLOW. The plain
                // double goes to labels 30 and 31 for checkRange and sendData.
                tStr = f.Convert2SFNString((urvPress * spanPress - page5Press * actualPress) / 25.4 * unitMulti);
                bStr = f.Convert2SFNString((urvPress * spanPress - (lrvPress + page5Press) * actualPress) / 25.4 * unitMulti);
                tNum = (urvPress * spanPress - page5Press * actualPress) / 25.4 * unitMulti;
                bNum = (urvPress * spanPress - (lrvPress + page5Press) * actualPress) / 25.4 * unitMulti;
                screenControl.LabelList[21].Value = tStr;
                screenControl.LabelList[30].Value = tNum.ToString();
                screenControl.LabelList[23].Value = bStr;
                screenControl.LabelList[31].Value = bNum.ToString();
            }
            else
            {
                // Same expressions with the two terms swapped, so each result has the opposite
                // sign of the radio 0 case.
                tStr = f.Convert2SFNString((page5Press * actualPress - urvPress * spanPress) / 25.4 * unitMulti);
                bStr = f.Convert2SFNString(((lrvPress + page5Press) * actualPress - urvPress * spanPress) / 25.4 * unitMulti);
                tNum = (page5Press * actualPress - urvPress * spanPress) / 25.4 * unitMulti;
                bNum = ((lrvPress + page5Press) * actualPress - urvPress * spanPress) / 25.4 * unitMulti;
                screenControl.LabelList[21].Value = tStr;
                screenControl.LabelList[30].Value = tNum.ToString();
                screenControl.LabelList[23].Value = bStr;
                screenControl.LabelList[31].Value = bNum.ToString();
            }
        }

        // 「送信」ボタン押下時処理
        private bool sendData()
        {
            // Reads the page 6 results and stops when either display string equals
            // Constant.OVER_FLOW. Otherwise it asks for confirmation, converts the raw results and
            // writes them with collectdata3. Returns true only when the user answered Yes and both
            // device writes succeeded. The page inputs are parsed again only to build the log
            // entry.
            bool result = true;
            String lrvStr = "";
            String urvStr = "";

            // These formatted results are used for the overflow test and in the log. The values
            // actually sent come from the unformatted labels 30 and 31.
            lrvStr = screenControl.LabelList[21].Value;
            urvStr = screenControl.LabelList[23].Value;

            //　算出結果がオーバフローの場合は、エラーメッセージを表示し、処理を抜ける
            if ((Constant.OVER_FLOW.Equals(lrvStr)) || 
                (Constant.OVER_FLOW.Equals(urvStr)))
            {
                CommonCommand.ErrorMessage(rm.GetString("10390") + "\n" + rm.GetString("10391"), "");
                return false;
            }


            // The default button is the second one. A No is logged and returns false without
            // touching the device.
            if (CommonCommand.QuestionMessage(rm.GetString("10205"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                write_log(rm.GetString("10205") + ", " + rm.GetString("10079"));
                GTXDatabase db = (GTXDatabase)comStack_.db;
                double spanPress = 0;       // スパン圧力値選択
                double urvPress = 0;        // URV入力値
                double page5Press = 0;      // 5ページ目入力値
                double actualPress = 0;     // 実圧力値入力
                double lrvPress = 0;        // LRV入力値
                double lrvValue = 0;        // LRV値
                double urvValue = 0;        // URV値
                double lrv = 0;             // LRVのFLP値
                double span = 0;            // スパンのFLP値
                string directionName = "";  // 向き
                ScreenControl page0 = (ScreenControl)alScreenObject[0];
                ScreenControl page1 = (ScreenControl)alScreenObject[1];
                ScreenControl page2 = (ScreenControl)alScreenObject[2];
                ScreenControl page3 = (ScreenControl)alScreenObject[3];
                ScreenControl page4 = (ScreenControl)alScreenObject[4];
                ScreenControl page5 = (ScreenControl)alScreenObject[5];
                ScreenControl page6 = (ScreenControl)alScreenObject[6];

                // 向き編集
                if (page0.RadioButtonList[0].Check == true)
                {
                    directionName = rm.GetString("10374");
                }
                else
                {
                    directionName = rm.GetString("10375");
                }

                // 実圧力値入力値
                if (page1.TextBoxList[0].Value != null && !("".Equals(page1.TextBoxList[0].Value)))
                {
                    actualPress = Convert.ToDouble(page1.TextBoxList[0].Value);
                }
                // スパン圧力値選択
                spanPress = Convert.ToDouble(page2.PullDownList[1].ListItem[page2.PullDownList[0].Listindex]);
                // LRV入力値
                if (page3.TextBoxList[0].Value != null && !("".Equals(page3.TextBoxList[0].Value)))
                {
                    lrvPress = Convert.ToDouble(page3.TextBoxList[0].Value);
                }
                // URV入力値
                if (page4.TextBoxList[0].Value != null && !("".Equals(page4.TextBoxList[0].Value)))
                {
                    urvPress = Convert.ToDouble(page4.TextBoxList[0].Value);
                }
                // 5ページ目入力値
                if (page5.TextBoxList[0].Value != null && !("".Equals(page5.TextBoxList[0].Value)))
                {
                    page5Press = Convert.ToDouble(page5.TextBoxList[0].Value);
                }

                // These raw values were written with double.ToString and are parsed back with the
                // current culture. lrvValue is the lower result and urvValue the upper.
                lrvValue = Convert.ToDouble(screenControl.LabelList[30].Value);
                urvValue = Convert.ToDouble(screenControl.LabelList[31].Value);

                // 実圧力単位
                byte unit = db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, page6.PullDownList[1].Listindex);
                // lrv divides the lower result by the multiplier and by db.url.FLP2Double(); span
                // does the same with the upper minus the lower. With the sendDataSet example
                // (1.319 and −2.618, multiplier 1), the difference is about −3.937 before the
                // FLP2Double division, so span can be negative.
                double unitMulti = db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit);


                // LRVのFLP値
                lrv = lrvValue / unitMulti / db.url.FLP2Double();
                // スパンのFLP値
                span = (urvValue - lrvValue) / unitMulti / db.url.FLP2Double();

                // The log entry is written only when both the range and the unit writes succeed. A
                // failure sets result to false, so the wizard stays open.
                if (collectdata3(lrv, span) == true)
                {
                    // Lists the direction, each page's input with its caption, the factor name and
                    // value, and both results followed by the page 6 unit name.
                    write_log(
                        rm.GetString("10323") + ", " 
                        + rm.GetString("10386") + ":" + directionName + ", " 
                        + rm.GetString("10171") + ":" + actualPress + ", " 
                        + rm.GetString("10206") + page2.PullDownList[0].ListItem[page2.PullDownList[0].Listindex] + ", " 
                        + rm.GetString("10230") + ":" + spanPress + ", " 
                        + rm.GetString("10184") + ":" + lrvPress + " " + rm.GetString("10185") + ", " 
                        + rm.GetString("10268") + ":" + urvPress + " " + rm.GetString("10185") + ", " 
                        + rm.GetString("10191") + ":" + page5Press + " " + rm.GetString("10185") + ", " 
                        + rm.GetString("10006") + ":" + lrvStr + " " + page6.PullDownList[1].ListItem[page6.PullDownList[1].Listindex] + ", " 
                        + rm.GetString("10010") + ":" + urvStr + " " + page6.PullDownList[1].ListItem[page6.PullDownList[1].Listindex]
                        );
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
                write_log(rm.GetString("10205") + ", " + rm.GetString("10080"));
            }

            return result;
        }

        // ＊＊＊＊＊ DV値取得処理
        public bool collectdata2(out float inp)
        {
            // Shows progress window 1, calls readInput with 1 as its first argument, and closes
            // the window before returning. When resCode is 0, the value goes to FlangeDataSet,
            // which writes into the current page's text box; that step depends only on resCode,
            // not on readInput's return. The returned flag is true when readInput returned true.
            // ot stays 0.
            bool error = false;

            comStack_.showProgress(1);           // 情報収集中ウインドウ表示
            ulong resCode = 0;
            float ot = 0;
            if (comStack_.readInput(1, out resCode, out inp) == true)
            {
                error = true;
            }

            if (resCode == 0)
            {
                FlangeDataSet(ot, inp);
            }

            comStack_.closeProgress();

            return error;
        }

        // ＊＊＊＊＊ LRV/スパン値送信処理
        public bool collectdata3(double lrv ,double span)
        {
            // Shows progress window 2 and calls writeLRVSpan with 1 as its first argument. Only if
            // that returns true is the page 6 unit code written with write_real_pressure_unit.
            // Returns true only when both calls return true, and closes the window on every path
            // that does not throw. Uses the db field cached by designDisplay.
            bool result = false;

            GTXCommunication com = (GTXCommunication)this.comStack_;

            comStack_.showProgress(2);           // 送信中ウインドウ表示

            ulong cc;
            if (comStack_.writeLRVSpan(1, lrv, span, out cc) == true)
            {
                ScreenControl param7screen = (ScreenControl)alScreenObject[6];
                byte nowUnit = db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, param7screen.PullDownList[1].Listindex);

                if (com.write_real_pressure_unit(1, nowUnit, out cc) == true)
                {
                    result = true;
                }
            }
            comStack_.closeProgress();

            return result;
        }

        // ＊＊＊＊＊ フランジ計算
        private void FlangeDataSet(float ot, float inp)
        {
            // Turns the device value into a page 4 entry, mirroring the urv × factor / 25.4 part
            // of sendDataSet. It multiplies by db.url.FLP2Double() and 25.4, divides by the page 2
            // factor, then drops the sign with Math.Abs. For example, if inp × FLP2Double() were 2
            // and the factor 1.07, the box would get the formatted 2 × 25.4 / 1.07 ≈ 47.48,
            // whatever the sign of inp. ot is not used.
            GTXDatabase db = (GTXDatabase)comStack_.db;
            FLP f = new FLP();
            double unit = 0;                // 選択した単位の値を格納

            ScreenControl spanUnitPage = (ScreenControl)alScreenObject[2];

            unit = Convert.ToDouble(spanUnitPage.PullDownList[1].ListItem[spanUnitPage.PullDownList[0].Listindex]);
            // Writes into screenControl, which is page 4 when reached from the auto-setting
            // button.
            base.screenControl.TextBoxList[0].Value = f.Convert2SFNString(Math.Abs((inp * db.url.FLP2Double() * 25.4) / unit));
        }

        // ＊＊＊＊＊ 選択単位取得
        private Unit getSelectUnit(String slctName)
        {
            // Returns the first entry in the application's unit list whose name equals slctName,
            // using case-sensitive string equality. The alternate name field is compared when
            // db.getTypeName() returns "AP", and the main name field otherwise. With no match, it
            // returns a newly constructed Unit rather than null.
            Unit result = new Unit();
            String slctUnitName = "";
            ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            GTXDatabase db = (GTXDatabase)comStack_.db;

            for (int i = 0; i < units.Count; i++)
            {
                if ("AP".Equals(db.getTypeName()))
                {
                    slctUnitName = ((Unit)units[i]).selriniaSubname;
                }
                else
                {
                    slctUnitName = ((Unit)units[i]).selriniaName;
                }

                if (slctUnitName == slctName)
                {
                    result = (Unit)units[i];
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Validates the page currently shown, reading inputs from the stored pages. Returns false
        /// after showing a message or after a declined confirmation, and true otherwise. Pages 2
        /// and 6 have no case here and always pass.
        /// </summary>
        private Boolean checkNext()
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            FLP flp = new FLP();

            String dataSetData = "";
            String urvData = "";
            String lrvData = "";
            bool result = true;
            String inputPadMin = "0";
            String inputPadMax = "0";

            ScreenControl page0 = (ScreenControl)alScreenObject[0];
            ScreenControl page1 = (ScreenControl)alScreenObject[1];
            ScreenControl page3 = (ScreenControl)alScreenObject[3];
            ScreenControl page4 = (ScreenControl)alScreenObject[4];
            ScreenControl page5 = (ScreenControl)alScreenObject[5];

            switch (page)
            {
                case 0:
                    if (!page0.RadioButtonList[0].Check && !page0.RadioButtonList[1].Check)
                    {
                        CommonCommand.InformationMessage(rm.GetString("10383"), "");
                        write_log(rm.GetString("10383") + ", OK");
                        result = false;
                    }
                    else
                    {
                        inputPadMin = "0";
                        inputPadMax = "30000";

                        // Radio 1 needs one confirmation, or a second one after a No; declining
                        // both returns false. Radio 0 goes straight through. In both cases the
                        // page 4 input pad range is set to 0 to 30000, even when the second
                        // question was declined.
                        if (page0.RadioButtonList[1].Check == true)
                        {
                            if (CommonCommand.QuestionMessage(rm.GetString("10377"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                write_log(rm.GetString("10377") + ", " + rm.GetString("10079"));
                            }
                            else
                            {
                                write_log(rm.GetString("10377") + ", " + rm.GetString("10080"));
                                if (CommonCommand.QuestionMessage(rm.GetString("10378"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    write_log(rm.GetString("10395") + ", " + rm.GetString("10079"));
                                }
                                else
                                {
                                    result = false;
                                    write_log(rm.GetString("10395") + ", " + rm.GetString("10080"));
                                }

                            }
                        }
                        page4.TextBoxList[0].InputPadMin = inputPadMin;
                        page4.TextBoxList[0].InputPadMax = inputPadMax;
                    }
                    break;
                case 1:
                    // Pages 1 and 3 reject an empty value and anything at or below zero.
                    // double.Parse uses the current culture and throws a FormatException on text
                    // that is not a number.
                    dataSetData = page1.TextBoxList[0].Value;
                    if (dataSetData == null || "".Equals(dataSetData))
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10314"), "");
                        result = false;
                    }
                    else
                    {
                        double data = double.Parse(dataSetData);
                        if (data <= 0)
                        {
                            CommonCommand.ErrorMessage(rm.GetString("10384"), "");
                            result = false;
                        }
                    }
                    break;
                case 3:
                    dataSetData = page3.TextBoxList[0].Value;
                    if (dataSetData == null || "".Equals(dataSetData))
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10314"), "");
                        result = false;
                    }
                    else
                    {
                        double data = double.Parse(dataSetData);
                        if (data <= 0)
                        {
                            CommonCommand.ErrorMessage(rm.GetString("10384"), "");
                            result = false;
                        }
                    }
                    break;
                case 4:
                    // Pages 4 and 5 are only checked for being non-empty, so zero and negative
                    // values pass here.
                    urvData = page4.TextBoxList[0].Value;
                    if (urvData == null || "".Equals(urvData))
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10314"), "");
                        result = false;
                    }
                    break;
                case 5:
                    lrvData = page5.TextBoxList[0].Value;
                    if (lrvData == null || "".Equals(lrvData))
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10314"), "");
                        result = false;
                    }
                    break;
            }
            return result;

        }

        /// <summary>
        /// Acts only on page 0. It fails with an information message and a log entry when neither
        /// radio button is checked. The local named page holds page 0's controls and hides the
        /// field, which is why the index test uses this.page.
        /// </summary>
        private Boolean checkNextRadio()
        {
            bool result = true;

            ScreenControl page = (ScreenControl)alScreenObject[0];

            if (this.page == 0 && !page.RadioButtonList[0].Check && !page.RadioButtonList[1].Check)
            {
                CommonCommand.InformationMessage(rm.GetString("10383"), "");
                write_log(rm.GetString("10383") + ", OK");
                result = false;
            }

            return result;

        }

        /// <summary>
        /// Decides whether page 6 may send. The lower result (label 30) must lie within ±1.5 ×
        /// db.url.FLP2Double() × multiplier. The upper result (label 31) must lie within
        /// FLP2Double() × (lrv ± 1.5) × multiplier, where lrv comes from db.getValue_LRV. Both ends
        /// count as inside. Out of range shows an error and disables ButtonList[7]; in range
        /// enables it. For example, with FLP2Double() × multiplier at 10 and lrv at 0.2, the bounds
        /// are [−15, 15] and [−13, 17].
        /// </summary>
        private void checkRange()
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;

            int index = 0;

            ScreenControl screenpage6 = (ScreenControl)alScreenObject[6];

            index = screenpage6.PullDownList[1].Listindex;
            byte comboCode = db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, index);
            double multiplier = db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, comboCode);

            double lrvPress = Convert.ToDouble(screenpage6.LabelList[30].Value);
            double urvPress = Convert.ToDouble(screenpage6.LabelList[31].Value);
            double lrv = db.getValue_LRV(index, lrvPress);

            double lrvMax = 0;
            double lrvMin = 0;
            double urvMax = 0;
            double urvMin = 0;

            double zeMax = Convert.ToDouble(db.url.FLP2Double() * 1.5 * multiplier);
            double zeMin = Convert.ToDouble(db.url.FLP2Double() * (-1.5) * multiplier);

            // When FLP2Double() × multiplier is negative, the two ends come out reversed, so they
            // are ordered here before the comparison; the same is done for the upper bounds below.
            if (zeMin > zeMax)
            {
                lrvMax = zeMin;
                lrvMin = zeMax;
            }
            else
            {
                lrvMax = zeMax;
                lrvMin = zeMin;
            }

            double spMax = Convert.ToDouble(db.url.FLP2Double() * (lrv + 1.5) * multiplier);
            double spMin = Convert.ToDouble(db.url.FLP2Double() * (lrv - 1.5) * multiplier);

            if (spMin > spMax)
            {
                urvMax = spMin;
                urvMin = spMax;
            }
            else
            {
                urvMax = spMax;
                urvMin = spMin;
            }

            if (lrvMax < lrvPress || lrvMin > lrvPress || urvMax < urvPress || urvMin > urvPress)
            {
                CommonCommand.ErrorMessage(rm.GetString("10385"), "");
                screenpage6.ButtonList[7].Enabled = false;
            }
            else
            {
                screenpage6.ButtonList[7].Enabled = true;
            }
        }

        /// <summary>
        /// Opens the manual file that getFilePath returns for Constant.DEVICE_GTX, shown in the
        /// MANUAL_REMOTE mode.
        /// </summary>
        public override void dispManual()
        {
            String mPath = getFilePath(Constant.DEVICE_GTX);
            this.manualShow(mPath, Constant.MANUAL_REMOTE);
        }

        #region 子クラスでオーバーライド用
        /// <summary>
        /// Navigation in this wizard goes through btnMenu_Click, so the three button overrides here
        /// only return 0.
        /// </summary>
        public override int btnCancel_Click(int index)
        {
            return 0;
        }

        public override int btnNext_Click(int index)
        {
            return 0;
        }

        public override int btnSend_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Every log line in this class goes through here, tagged with the wizard's Title, via the
        /// shared LogOut instance.
        /// </summary>
        private void write_log(string str)
        {
            LogOut logout = LogOut.GetInstance();
            logout.write_log(Title, str);
        }

        /// <summary>
        /// Returns false without reading anything; device reads and writes here go through
        /// collectdata2 and collectdata3.
        /// </summary>
        public override bool collectdata()
        {
            return false;
        }

        /// <summary>
        /// Returns false and does nothing else.
        /// </summary>
        public override bool show()
        {
            return false;
        }
        #endregion

    }
}
