/*
 * Click handlers for the menu and command buttons of the individual screen form. Each handler
 * passes the click to the screen object in action_, cast to the type chosen by the session's
 * SESSION_NEXT_DISPLAY value, and acts on the integer that object returns. All handlers share two
 * flags: InTransitionFlg_ blocks them outright, and InOperationFlg_ is set while a handler runs so
 * that overlapping clicks are ignored. The three navigation handlers pause timer1 and make two
 * calls. The first sends a home request with Constant.CALLER_HOME. The second sends a title- and
 * model-specific request with 9. On the result, they either go home, keep the current screen, or
 * have the session's factory build the next screen, record it in SESSION_NEXT_DISPLAY and call
 * initialize().
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

using System.Resources;

namespace Selrinia.Comm.SELRINIA
{
    public partial class frmIndividual : Form
    {
        /// <summary>
        /// サマリーボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void btnSummary_Click(object sender, System.EventArgs e)
        {
            // Every handler in this file opens with the same checks: while a screen transition is
            // in progress, or while another handler has InOperationFlg_ set, the click is ignored.
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }

            // retVal stays 0 when no case in the first switch matches; 0 is neither RET_HOME nor,
            // presumably, RET_ERR, so it leads to the factory branch at the end.
            int retVal = 0;
            // timerEnabled keeps the timer state from before the click, so the error branch can
            // switch the timer back on only if it was running.
            bool timerEnabled = timer1.Enabled;
            timer1.Enabled = false;
            // The timer is stopped before runTimerProc_ is read, so a tick handler that is already
            // running makes this click return without doing anything further.
            if (runTimerProc_)
            {
                return;
            }
            // From here every path falls through to the reset at the end of the method, so clicks
            // arriving while the screen calls or dialogs run are dropped by the check above.
            InOperationFlg_ = true;
            SessionContext session = app_.getSession();
            // next tells which concrete screen class action_ holds, and so which of the casts
            // below is valid; a mismatch between the session value and action_ would make the cast
            // throw.
            NextDisplayForm next = (NextDisplayForm)session.getAttribute(Constant.SESSION_NEXT_DISPLAY);
            // Both summary first-display flags are set before any navigation, so they stay true
            // even when the navigation later returns RET_ERR or RET_HOME.
            session.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY1, true);
            session.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY2, true);
            // The model is read once here and reused by both model checks below.
            int model = Util.getModel();

            // First step: the current screen gets a home request with Constant.CALLER_HOME. On
            // correction screens getCorData runs first, and on setting and summary screens getData
            // runs first. The two-column screen gets no collection call.
            switch (next)
            {
                case NextDisplayForm.nextCorrect:
                    getCorData();
                    CorrectForm correct = (CorrectForm)action_;
                    retVal = correct.btnHome_Click(Constant.CALLER_HOME);
                    break;
                case NextDisplayForm.nextSeparateSetting:
                    getData();
                    SeparateSetting separate = (SeparateSetting)action_;
                    retVal = separate.btnHome_Click(Constant.CALLER_HOME);
                    break;
                // The summary display is also cast to SeparateSetting, so on the summary screen
                // action_ must be a SeparateSetting.
                case NextDisplayForm.nextSummary:
                    getData();
                    SeparateSetting separate2 = (SeparateSetting)action_;
                    retVal = separate2.btnHome_Click(Constant.CALLER_HOME);
                    break;
                case NextDisplayForm.nextTwoColumns:
                    TwoColumnsForm two = (TwoColumnsForm)action_;
                    retVal = two.btnHome_Click(Constant.CALLER_HOME);
                    break;
				default:
					break;
            }

            // If the first call already returned RET_HOME, everything below is skipped except the
            // font update and the flag reset; home() is not called on that path.
            if (retVal != WindowsCeConstant.RET_HOME)
            {
                // Both resource managers come from application attributes and are used only to
                // compare the screen title with localized strings.
                ResourceManager sfcmng = (ResourceManager)app_.getAttribute(
                    Constant.APPLICATION_SELRINIA_RESMNG);
                ResourceManager devicemng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                string title = action_.Title;
                // Only a screen whose title matches one of these two resource strings gets the
                // second request with argument 9. Other titles keep the first result, apart from
                // the THICK-model check below.
                if (title.Equals(sfcmng.GetString(SelriniaMsgConstant.MSG_WORD_THIN_S6)) || title.Equals(sfcmng.GetString(SelriniaMsgConstant.MSG_THIN_S62)))
                {
                    // nextSummary has no case here, so on the summary screen retVal keeps the
                    // first call's result. SUMMARY_GLOBAL_SENSITIVITY appears only in this switch,
                    // so the first step left retVal at 0 for it.
                    switch (next)
                    {
                        case NextDisplayForm.nextTwoColumns:
                            TwoColumnsForm IndivFormS62 = (TwoColumnsForm)action_;
                            // On THIN or THICK the two-column screen handles the summary request
                            // itself; on any other model it gets a second home request instead.
                            if (model == WindowsCeConstant.THIN || model == WindowsCeConstant.THICK)
                            {
                                retVal = IndivFormS62.btnSummary_Click(9);
                            }
                            else
                            {
                                retVal = IndivFormS62.btnHome_Click(9);
                            }
                            break;
                        case NextDisplayForm.nextSeparateSetting:
                        case NextDisplayForm.SUMMARY_GLOBAL_SENSITIVITY:
                            SeparateSetting separate = (SeparateSetting)action_;
                            retVal = separate.btnHome_Click(9);
                            break;
                        case NextDisplayForm.nextCorrect:
                            CorrectForm correct = (CorrectForm)action_;
                            // Unlike the two-column case, the correction screen takes the summary
                            // request only on THIN; THICK gets the home request here.
                            if (model == WindowsCeConstant.THIN)
                            {
                                retVal = correct.btnSummary_Click(9);
                            }
                            else
                            {
                                retVal = correct.btnHome_Click(9);
                            }
                            break;
						default:
							break;
                    }
                }
                else if (model == WindowsCeConstant.THICK && title.Equals(devicemng.GetString(ResourceFileConstant.MSG_WORD_IRAN_HIGH_SPEED)))
                {
                    switch (next)
                    {
                        case NextDisplayForm.nextTwoColumns:
                            TwoColumnsForm two = (TwoColumnsForm)action_;
                            retVal = two.btnSummary_Click(9);
                            break;
						default:
							break;
                    }
                }


                // The final result picks one outcome: RET_HOME goes to the home screen, RET_ERR
                // stays on the current screen, and any other value, including 0, opens the summary
                // screen.
                if (retVal == WindowsCeConstant.RET_HOME)
                {
                    // 正常に終了。HOMEに戻る。
                    home();
                }
                else if (retVal == WindowsCeConstant.RET_ERR)
                {
                    // エラー発生。
                    //タイマーイベントを再開する
                    if (timerEnabled)
                    {
                        // The timer is switched back on only in this error branch, and only if it
                        // was running when the click arrived.
                        timer1.Enabled = timerEnabled;
                    }
                }
                else
                {
                    // The factory is read through session_, while next was read through the
                    // session from app_.getSession(). nextSummary is written back so that later
                    // handlers in this file choose the SeparateSetting cast for the new screen.
                    SELRINIAFactory factory = (SELRINIAFactory)session_.getAttribute(Constant.SESSION_FACTORY);
                    factory.getSummary();
                    session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary);
                    initialize();
                }
            }
            // Runs on every path that got past the runTimerProc_ check, including the one where
            // the first call returned RET_HOME.
            upsetLblLeftFont();

            InOperationFlg_ = false;
        }

        /// <summary>
        /// 装置指示
        /// </summary>
        /// <param name="sender">イベント発生原</param>
        /// <param name="e">イベント情報</param>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }

            // Same guards, timer handling and first step as btnSummary_Click. This handler sends
            // the setting request, does not touch the summary first-display flags, and ends on the
            // device screen.
            int retVal = 0;
            bool timerEnabled = timer1.Enabled;
            timer1.Enabled = false;
            if (runTimerProc_)
            {
                return;
            }
            InOperationFlg_ = true;
            SessionContext session = app_.getSession();
            NextDisplayForm next = (NextDisplayForm)session.getAttribute(Constant.SESSION_NEXT_DISPLAY);

            // The first switch is identical to the one in btnSummary_Click: collect the input
            // where needed, then send the home request with Constant.CALLER_HOME.
            switch (next)
            {
                case NextDisplayForm.nextCorrect:
                    getCorData();
                    CorrectForm correct = (CorrectForm)action_;
                    retVal = correct.btnHome_Click(Constant.CALLER_HOME);
                    break;
                case NextDisplayForm.nextSeparateSetting:
                    getData();
                    SeparateSetting separate = (SeparateSetting)action_;
                    retVal = separate.btnHome_Click(Constant.CALLER_HOME);
                    break;
                case NextDisplayForm.nextSummary:
                    getData();
                    SeparateSetting separate2 = (SeparateSetting)action_;
                    retVal = separate2.btnHome_Click(Constant.CALLER_HOME);
                    break;
                case NextDisplayForm.nextTwoColumns:
                    TwoColumnsForm two = (TwoColumnsForm)action_;
                    retVal = two.btnHome_Click(Constant.CALLER_HOME);
                    break;
				default:
					break;
            }

            if (retVal != WindowsCeConstant.RET_HOME)
            {
                ResourceManager sfcmng = (ResourceManager)app_.getAttribute(
                    Constant.APPLICATION_SELRINIA_RESMNG);
                ResourceManager devicemng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                string title = action_.Title;
                // Here the model is read separately at each check through Util.getModel rather
                // than once at the top.
                if (title.Equals(sfcmng.GetString(SelriniaMsgConstant.MSG_WORD_THIN_S6)) || title.Equals(sfcmng.GetString(SelriniaMsgConstant.MSG_THIN_S62)))
                {
                    switch (next)
                    {
                        case NextDisplayForm.nextTwoColumns:
                            TwoColumnsForm IndivFormS62 = (TwoColumnsForm)action_;
                            int model = Util.getModel();
                            // On THIN or THICK the two-column screen runs the setting request
                            // itself; other models get a second home request.
                            if (model == WindowsCeConstant.THIN || model == WindowsCeConstant.THICK)
                            {
                                retVal = IndivFormS62.btnSetting_Click(9);
                            }
                            else
                            {
                                retVal = IndivFormS62.btnHome_Click(9);
                            }
                            break;
                        // Setting and global-sensitivity screens only ever get the home request
                        // with 9 in this step.
                        case NextDisplayForm.nextSeparateSetting:
                        case NextDisplayForm.SUMMARY_GLOBAL_SENSITIVITY:
                            SeparateSetting separate = (SeparateSetting)action_;
                            retVal = separate.btnHome_Click(9);
                            break;
                        case NextDisplayForm.nextCorrect:
                            CorrectForm correct = (CorrectForm)action_;
                            // The correction screen takes the setting request only on THIN.
                            if (Util.getModel() == WindowsCeConstant.THIN)
                            {
                                retVal = correct.btnSetting_Click(9);
                            }
                            else
                            {
                                retVal = correct.btnHome_Click(9);
                            }
                            break;
						default:
							break;
                    }
                }
                else if (Util.getModel() == WindowsCeConstant.THICK && title.Equals(devicemng.GetString(ResourceFileConstant.MSG_WORD_IRAN_HIGH_SPEED)))
                {
                    switch (next)
                    {
                        case NextDisplayForm.nextTwoColumns:
                            TwoColumnsForm two = (TwoColumnsForm)action_;
                            retVal = two.btnSetting_Click(9);
                            break;
						default:
							break;
                    }
                }


                // The result is handled as in btnSummary_Click, apart from the screen built at the
                // end.
                if (retVal == WindowsCeConstant.RET_HOME)
                {
                    // 正常に終了。HOMEに戻る。
                    home();
                }
                else if (retVal == WindowsCeConstant.RET_ERR)
                {
                    // エラー発生。
                    //タイマーイベントを再開する
                    if (timerEnabled)
                    {
                        timer1.Enabled = timerEnabled;
                    }
                }
                else
                {
                    // The device screen is built through the session's factory. Recording
                    // nextDeviceForm makes btnHelp_Click cast action_ to DeviceForm afterwards.
                    SELRINIAFactory factory = (SELRINIAFactory)session_.getAttribute(Constant.SESSION_FACTORY);
                    factory.getDeviceForm();
                    session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDeviceForm);
                    initialize();
                }
            }
            // Reached on every path after the runTimerProc_ check, whatever retVal was.
            upsetLblLeftFont();

            InOperationFlg_ = false;
        }

        /// <summary>
        /// 詳細ボタンボックス表示ボタン
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }

            // Same guards, timer handling and first step as the other two navigation handlers;
            // only the part after the first step differs.
            int retVal = 0;
            bool timerEnabled = timer1.Enabled;
            timer1.Enabled = false;
            if (runTimerProc_)
            {
                return;
            }
            InOperationFlg_ = true;

            SessionContext session = app_.getSession();
            NextDisplayForm next = (NextDisplayForm)session.getAttribute(Constant.SESSION_NEXT_DISPLAY);

            // First step, identical to the other navigation handlers: collect input where needed,
            // then send a home request with Constant.CALLER_HOME.
            switch (next)
            {
                case NextDisplayForm.nextCorrect:
                    getCorData();
                    CorrectForm correct = (CorrectForm)action_;
                    retVal = correct.btnHome_Click(Constant.CALLER_HOME);
                    break;
                case NextDisplayForm.nextSeparateSetting:
                    getData();
                    SeparateSetting separate = (SeparateSetting)action_;
                    retVal = separate.btnHome_Click(Constant.CALLER_HOME);
                    break;
                case NextDisplayForm.nextSummary:
                    getData();
                    SeparateSetting separate2 = (SeparateSetting)action_;
                    retVal = separate2.btnHome_Click(Constant.CALLER_HOME);
                    break;
                case NextDisplayForm.nextTwoColumns:
                    TwoColumnsForm two = (TwoColumnsForm)action_;
                    retVal = two.btnHome_Click(Constant.CALLER_HOME);
                    break;
				default:
					break;
            }

            // Unlike the other two navigation handlers, leaving for the detail view first asks the
            // user to confirm with the logout message, and the second button is the default.
            if (retVal != WindowsCeConstant.RET_HOME)
            {

                //ログインオブジェクトを取得する
                Selrinia.Comm.SFCabst.LogOut lo = Selrinia.Comm.SFCabst.LogOut.GetInstance();
                // sfcmng supplies both the confirmation text and the two strings appended to the
                // log entry; devicemng is used only for the THICK title check.
                ResourceManager sfcmng = (ResourceManager)app_.getAttribute(
                    Constant.APPLICATION_SELRINIA_RESMNG);
                ResourceManager devicemng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

                //ログアウト確認メッセージの取得
                string dsp = sfcmng.GetString(CommonWordConstant.OPERATION_MSG_LOGOUT);
                //ログアウト確認ダイアログ

                if (CommonCommand.QuestionMessage(dsp, "", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    //ログ書込み
                    lo.write_log(action_.Title, dsp + ", " + sfcmng.GetString("00002"));

                    // After Yes, dispatch follows btnSummary_Click but calls btnView_Click on the
                    // screens that accept it. Both answers are logged with the screen title and
                    // the message, and differ only in the resource string appended after the
                    // comma.
                    string title = action_.Title;
                    if (title.Equals(sfcmng.GetString(SelriniaMsgConstant.MSG_WORD_THIN_S6)) || title.Equals(sfcmng.GetString(SelriniaMsgConstant.MSG_THIN_S62)))
                    {
                        switch (next)
                        {
                            case NextDisplayForm.nextTwoColumns:
                                TwoColumnsForm IndivFormS62 = (TwoColumnsForm)action_;
                                int model = Util.getModel();
                                // THIN or THICK lets the two-column screen run the view request
                                // itself; other models get a second home request.
                                if (model == WindowsCeConstant.THIN || model == WindowsCeConstant.THICK)
                                {
                                    retVal = IndivFormS62.btnView_Click(9);
                                }
                                else
                                {
                                    retVal = IndivFormS62.btnHome_Click(9);
                                }
                                break;
                            case NextDisplayForm.nextSeparateSetting:
                            case NextDisplayForm.SUMMARY_GLOBAL_SENSITIVITY:
                                SeparateSetting separate = (SeparateSetting)action_;
                                retVal = separate.btnHome_Click(9);
                                break;
                            case NextDisplayForm.nextCorrect:
                                CorrectForm correct = (CorrectForm)action_;
                                // The correction screen takes the view request only on THIN.
                                if (Util.getModel() == WindowsCeConstant.THIN)
                                {
                                    retVal = correct.btnView_Click(9);
                                }
                                else
                                {
                                    retVal = correct.btnHome_Click(9);
                                }
                                break;
							default:
								break;
                        }
                    }
                    else if (Util.getModel() == WindowsCeConstant.THICK && title.Equals(devicemng.GetString(ResourceFileConstant.MSG_WORD_IRAN_HIGH_SPEED)))
                    {
                        switch (next)
                        {
                            case NextDisplayForm.nextTwoColumns:
                                TwoColumnsForm two = (TwoColumnsForm)action_;
                                retVal = two.btnView_Click(9);
                                break;
							default:
								break;
                        }
                    }


                    // In this handler the RET_ERR branch leaves the timer off; the timer is turned
                    // back on only in the No branch below.
                    if (retVal == WindowsCeConstant.RET_HOME)
                    {
                        // 正常に終了。HOMEに戻る。
                        home();
                    }
                    else if (retVal == WindowsCeConstant.RET_ERR)
                    {
                        // エラー発生。
                    }
                    else
                    {
                        // Recording nextView makes frmIndividual_GotFocus call dispView and
                        // btnHelp_Click cast action_ to ViewForm.
                        SELRINIAFactory factory = (SELRINIAFactory)session_.getAttribute(Constant.SESSION_FACTORY);
                        factory.getViewForm();
                        session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextView);
                        initialize();
                    }
                }
                else
                {
                    //ログ書込み
                    lo.write_log(action_.Title, dsp + ", " + sfcmng.GetString("00003"));
                    //タイマーイベントを再開する
                    if (timerEnabled)
                    {
                        // After No, the screen stays as it is, and the timer resumes only if it
                        // had been running.
                        timer1.Enabled = timerEnabled;
                    }
                }
            }
            // Runs whether the user answered Yes or No, and also when the first call returned
            // RET_HOME and no dialog was shown.
            upsetLblLeftFont();

            InOperationFlg_ = false;
        }

        /// <summary>
        /// 終了ボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void mnEnd_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            // This menu item only guards and delegates. programExit receives the screen title and
            // this form, and the flag is cleared once it returns.
            InOperationFlg_ = true;
            CommonCommand.programExit(action_.Title, this);
            InOperationFlg_ = false;
        }

        /// <summary>
        ///  過去ログ表示ボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void mnPastLog_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            // A new log window is created on each click.
            frmLog log = new frmLog();
            // The past log is shown only when openFile succeeds; in both cases the window is
            // disposed after use.
            if (log.openFile())
            {
                log.ShowDialog();
            }
            log.Dispose();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// バージョン情報表示ボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void mnAbount_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            // Version display is delegated to CommonCommand inside the usual InOperationFlg_
            // bracket.
            CommonCommand.version();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 対応機種情報表示ボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void mnSupport_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            // The supported-model list is delegated to CommonCommand in the same way.
            CommonCommand.supportModel();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// フォームクローズ時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmIndividual_Closed(object sender, System.EventArgs e)
        {
            // Closing the form ends the current screen object through Terminate; the null check
            // covers a form closed before any screen was assigned to action_.
            if (action_ != null)
            {
                action_.Terminate();
            }
        }

        /// <summary>
        /// マニュアルボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnManual_Click(object sender, EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            // Opening the manual is delegated to CommonCommand; the timer is not paused for it.
            CommonCommand.openManual();
            InOperationFlg_ = false;
        }


        /// <summary>
        /// キャプションの設定
        /// </summary>
        /// <param name="rm">リソースマネージャ</param>
        private void setCaption(ResourceManager rm)
        {
            // Several controls share a word key. The home word goes to btnCommand1, btnHome and
            // btnCommand21, and the help word to btnHelp and btnViewHelp. Changing one resource
            // entry therefore changes all of them.
            lblText.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_SUMMARY_SINGLE);
            btnSindan.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_DIAGNOSIS);
            btnHelp.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_HELP);
            btnViewHelp.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_HELP);
            // The detail, device-indication and summary words are also shared, between the
            // btnCommand buttons and btnView, btnSetting and btnSummary.
            btnCommand4.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_INDIVIDUAL_DETAIL);
            btnCommand3.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_DEVICE_INDICATION);
            btnCommand2.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_SUMMARY_SINGLE);
            btnCommand1.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_HOME);
            btnHome.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_HOME);
            btnSummary.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_SUMMARY_SINGLE);
            btnSetting.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_DEVICE_INDICATION);
            btnView.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_INDIVIDUAL_DETAIL);
            btnAll.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_INDIVIDUAL_ALL);
            btnMent.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_GENERAL_INSPECTION);
            btnPre.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_INDIVIDUAL_COMMON);
            btnCommand24.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_INDIVIDUAL_DETAIL);
            btnCommand23.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_DEVICE_INDICATION);
            btnCommand21.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_HOME);
            // The four btnCommand3x buttons, including the one named button2btnCommand33, get
            // their own words that are not used elsewhere here.
            btnCommand34.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_TARGET);
            button2btnCommand33.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_VALUE);
            btnCommand32.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_ITEM);
            btnCommand31.Text = rm.GetString(CommonWordConstant.DISPLAY_WORD_METHOD);
        }

        /// <summary>
        /// 診断状況表示ボタン押下処理です。
        /// </summary>
        private void btnSindan_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //タイマイベント停止
            bool timer_flg = timer1.Enabled;
            // The timer is paused for the whole time the modal status dialog is open. As in the
            // navigation handlers, a running tick handler makes the click return.
            timer1.Enabled = false;
            if (runTimerProc_)
            {
                return;
            }

            // No screen object is involved here, so no cast on next is needed.
            InOperationFlg_ = true;

            //総合状態表示画面に遷移する処理を追加
            SELRINIAFactory factory = (SELRINIAFactory)session_.getAttribute(Constant.SESSION_FACTORY);
            // The status object comes from the session's factory and is wrapped in a new frmStatus
            // shown modally; the rest of the method runs only after it closes.
            StatusForm stats = factory.getStatusForm();
            frmStatus frmStatus = new frmStatus(stats);
            frmStatus.ShowDialog();

            //タイマイベント再開
            if (timer_flg)
            {
                // The timer is restored before the status icon is refreshed, and only if it was
                // running before the click.
                timer1.Enabled = timer_flg;
            }

            // After the dialog closes, getGrossStatus() is used directly as an index into
            // imageList1, so it must return a valid image index.
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

            //ログオフジェクトを取得する
            LogOut log = LogOut.GetInstance();
            // The log singleton gets the same status, read from the db field gs and cast to int.
            log.Status = (int)action_.ComStack.db.gs;

            // The dialog is disposed only after the status has been read back from the database.
            frmStatus.Dispose();

            InOperationFlg_ = false;
        }

        /// <summary>
        /// ヘルプ表示ボタン押下処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            // Help neither pauses the timer nor checks runTimerProc_; it only asks the current
            // screen to show its own manual.
            InOperationFlg_ = true;

            NextDisplayForm next = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);

            SeparateSetting separate = null;
            CorrectForm correct = null;
            TwoColumnsForm two = null;
            DeviceForm device = null;
            FunctionMenu func = null;
            ViewForm view = null;
            HighPressForm high = null;

            // There is no default case, so displays not listed here, such as the home screen, do
            // nothing.
            switch (next)
            {
                case NextDisplayForm.nextDeviceForm:
                    device = (DeviceForm)action_;
                    device.dispManual();
                    break;

                case NextDisplayForm.nextFunctionMenu:
                    func = (FunctionMenu)action_;
                    func.dispManual();
                    break;

                // Summary, setting and global-sensitivity displays all run on a SeparateSetting.
                case NextDisplayForm.nextSummary:
                case NextDisplayForm.nextSeparateSetting:
                case NextDisplayForm.SUMMARY_GLOBAL_SENSITIVITY:
                    separate = (SeparateSetting)action_;
                    separate.dispManual();
                    break;

                case NextDisplayForm.nextView:
                    view = (ViewForm)action_;
                    view.dispManual();
                    break;

                case NextDisplayForm.nextCorrect:
                    correct = (CorrectForm)action_;
                    correct.dispManual();
                    break;

                case NextDisplayForm.nextTwoColumns:
                    two = (TwoColumnsForm)action_;
                    two.dispManual();
                    break;

                // The edit list and edit table displays also run on a CorrectForm, like
                // nextCorrect.
                case NextDisplayForm.EDIT_LIST:                         // 運転点情報編集画面
                case NextDisplayForm.EDIT_TABLE:                        // テーブル編集画面
                    correct = (CorrectForm)action_;
                    correct.dispManual();
                    break;

                case NextDisplayForm.nextHighPress:             // 高圧配管管理一覧画面
                    high = (HighPressForm)action_;
                    high.dispManual();
                    break;
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        /// ラベル移動時処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void lblText_ParentChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 新規ログ表示ボタン押下処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void mnNewLog_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            frmLog log = new frmLog();
            // Unlike the past-log handler, nowLog's result is not checked, so the dialog is always
            // shown and then disposed.
            log.nowLog();
            log.ShowDialog();
            log.Dispose();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// フォーカス時処理イベントです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void frmIndividual_GotFocus(object sender, System.EventArgs e)
        {
            // This handler checks InTransitionFlg_ first but checks InOperationFlg_ only after the
            // window is placed, so repositioning also happens during an operation.
            if (InTransitionFlg_)
            {
                return;
            }
            // Once the program-wide exit flag is set, any focus event closes this form instead of
            // redrawing it.
            if (CommonCommand.AppExitFlg)
            {
                Close();
                return;
            }
            // The stored handle is replaced by whatever InitWindow returns for a window at 0,0
            // sized 240 by 320, and the form is then brought to the front.
            hWnd_ = OperateWindow.InitWindow(hWnd_, 0, 0,
                        240, 320);
            BringToFront();
            if (InOperationFlg_)
            {
                return;
            }
            SessionContext session = app_.getSession();
            // Redrawing needs both a session and a current screen object; without either, focus
            // only repositions the window.
            if (session != null && action_ != null)
            {
                //初回画面のみ、描画処理
                int model = Util.getModel();
                // The three model checks are separate ifs, not else-if, so a model value matched
                // by more than one of them runs each matching block in turn.
                if (model == 0 || model == 1 || model == 3 || model == 7 || model == 6 || model == 8)
                {
                    // For these models the combo boxes are rebuilt for the setting, summary and
                    // correction displays, and the view display is redrawn.
                    NextDisplayForm next = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
                    switch (next)
                    {
                        case NextDisplayForm.nextSeparateSetting:
                        case NextDisplayForm.nextSummary:
                            recycleComboSeparate();
                            break;
                        case NextDisplayForm.nextCorrect:
                            recycleComboCorrect();
                            break;
                        case NextDisplayForm.nextView:
                            dispView();
                            break;
					default:
						break;
                    }
                }
                // For model 2, only the view display is redrawn on focus.
                if (model == 2)
                {
                    NextDisplayForm next = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
                    switch (next)
                    {
                        case NextDisplayForm.nextView:
                            dispView();
                            break;
					default:
						break;
                    }
                }
                // On THIN, the combo boxes are rebuilt for the setting display only, not for
                // summary or correction.
                if (model == WindowsCeConstant.THIN)
                {
                    NextDisplayForm next = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
                    switch (next)
                    {
                        case NextDisplayForm.nextSeparateSetting:
                            recycleComboSeparate();
                            break;
                        case NextDisplayForm.nextView:
                            dispView();
                            break;
					default:
						break;
                    }
                }
            }
        }

        /// <summary>
        /// Empty ParentChanged handler; raising the event has no effect.
        /// </summary>
        private void lblCorr4_ParentChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 補正ボタン押下処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void btnCorr1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            // Correction menu buttons 1, 2 and 4 follow one pattern: collect input, run the button
            // on the correction screen, then redraw with dispCorrect whatever it returns.
            InOperationFlg_ = true;
            CorrectForm correct = (CorrectForm)action_;
            // getCorData runs before btnMenu_Click so the correction screen sees the values
            // currently entered on the form.
            getCorData();
            int ret = correct.btnMenu_Click(1);			// １：ボタン１押下時			
            dispCorrect();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 補正ボタン押下処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void btnCorr2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            CorrectForm correct = (CorrectForm)action_;
            getCorData();
            // Button number 2 is passed; no timer pause is needed because the screen does not
            // change here.
            int ret = correct.btnMenu_Click(2);			// ２：ボタン２押下時
            dispCorrect();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 補正ボタン押下処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void btnCorr3_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            CorrectForm correct = (CorrectForm)action_;
            // The device resource manager supplies the captions compared below and the title shown
            // on the input pad.
            ResourceManager device = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            getCorData();

            // The caption of the third top button (index 2) decides the path. One caption opens a
            // numeric input pad, another opens the SLX wizard on SLX models only, and anything
            // else runs button 3 directly.
            if (correct.topButton[2].Caption.Equals(device.GetString("10129")))
            {
                // The pad shows the form's heading and user labels and accepts values from 0
                // through 100.
                frmInputPad kakouMinDisp = new frmInputPad();
                kakouMinDisp.Title = device.GetString("10133");
                kakouMinDisp.Midashi = lblText.Text;
                kakouMinDisp.User = lblUser.Text;
                kakouMinDisp.Kagenti = 0d;
                kakouMinDisp.Zyougenti = 100d;
                kakouMinDisp.Genzaiti = -9999999999d;
                kakouMinDisp.inputMode = "2";
                kakouMinDisp.Adjustment = device.GetString("10129");

                // The value is written and button 3 is run only on OK; after a cancel, nothing but
                // disposal happens and the screen is not redrawn.
                if (kakouMinDisp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // SLX writes the entered text to label index 9 and other models to label index
                    // 5, before btnMenu_Click(3) is called.
                    if (Util.getModel() == (int)Util.DEVICE_KIND.SLX)
                    {
                        correct.label[9].Caption = kakouMinDisp.inputValue;
                    }
                    else
                    {
                        correct.label[5].Caption = kakouMinDisp.inputValue;
                    }

                    int cancelFlg = correct.btnMenu_Click(3);		// ３：ボタン３押下時
                    // The correction screen is redrawn only when button 3 returns 3.
                    if (cancelFlg == 3)
                    {
                        dispCorrect();
                    }
                }
                // The pad is disposed after both OK and cancel.
                kakouMinDisp.Dispose();
            }
            else if (correct.topButton[2].Caption.Equals(device.GetString("10443")) && Util.getModel() == (int)Util.DEVICE_KIND.SLX)
            {
                int cancelFlg = correct.btnMenu_Click(3);		// ３：ボタン３押下時
                // Only a return of 2 starts the wizard; any other value ends the handler without a
                // redraw.
                if (cancelFlg == 2)
                {
                    bool update_flg = false;
                    SLX.frmSLXWizard slxWizard = new SLX.frmSLXWizard();									//  ギャップ
                    if (slxWizard.ShowDialog() == DialogResult.OK)
                    {
                        update_flg = true;
                    }
                    slxWizard.Dispose();

                    // Update repaints the form's invalidated areas right after the wizard closes,
                    // before the support dialog may open over it.
                    this.Update();
                    // Only a wizard closed with OK leads to the support dialog, then
                    // correct.show() and the redraw; otherwise the form is left as the wizard left
                    // it.
                    if (update_flg)
                    {
                        SLX.frmSupport slx = new Selrinia.SLX.frmSupport();												//  サポート
                        slx.ShowDialog();
                        slx.Dispose();
                        correct.show();
                        dispCorrect();
                    }
                }
            }

            else
            {
                // Every other case, including the second caption on a non-SLX model, runs button 3
                // and then always redraws.
                correct.btnMenu_Click(3);		// ３：ボタン３押下時
                dispCorrect();
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 補正ボタン押下処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void btnCorr4_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            CorrectForm correct = (CorrectForm)action_;
            getCorData();
            // Button number 4 is passed, and the redraw follows whatever the call returns.
            int ret = correct.btnMenu_Click(4);			// ４：ボタン４押下時
            dispCorrect();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 指令ボタン押下処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void btnComCor1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            // retVal holds the second command call's result and is read only on the SESSION_KEEP
            // path.
            int retVal = 0;
            CorrectForm correct = (CorrectForm)action_;
            getCorData();
            // The interlock command runs first. Any result other than SESSION_KEEP leads to
            // initialize(), which rebuilds the form for whatever display is now current.
            int ret = correct.btnCommand_Click(Constant.BUTTON_INTER_LOCK);
            if (ret != Constant.SESSION_KEEP)
            {
                // 結果に応じて画面スキップ
                initialize();
            }
            else
            {
                // When the session is kept, a second command call is made with 9. RET_HOME leads
                // to initialize(), 2 to home(), and 0 to dispCorrect(); any other value leaves the
                // form as it is.
                retVal = correct.btnCommand_Click(9);

                if (retVal == WindowsCeConstant.RET_HOME)
                {
                    initialize();
                }
                else if (retVal == 2)
                {
                    // 正常に終了。HOMEに戻る。
                    home();
                }
                else if (retVal == 0)
                {
                    dispCorrect();
                }
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 指令ボタン押下処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void btnComCor2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            CorrectForm correct = (CorrectForm)action_;
            getCorData();
            // Works like the interlock handler but without the second call: SESSION_KEEP just
            // redraws the correction screen, and any other result rebuilds the form.
            int ret = correct.btnCommand_Click(Constant.BUTTON_UVR);
            if (ret != Constant.SESSION_KEEP)
            {
                // 結果に応じて画面スキップ
                initialize();
            }
            else
            {
                dispCorrect();
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 指令ボタン押下処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void btnComCor3_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;
            CorrectForm correct = (CorrectForm)action_;
            getCorData();
            // The trip-reset command follows the same rule as the UVR button: redraw on
            // SESSION_KEEP, otherwise initialize().
            int ret = correct.btnCommand_Click(Constant.BUTTON_TRIP_RESETT);
            if (ret != Constant.SESSION_KEEP)
            {
                // 結果に応じて画面スキップ
                initialize();
            }
            else
            {
                dispCorrect();
            }
            InOperationFlg_ = false;
        }

    }
}
