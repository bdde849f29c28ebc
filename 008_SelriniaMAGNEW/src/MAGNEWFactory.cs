/*
 * Builds the MAGNEW device's screens for the shared SELRINIA framework, giving each screen the
 * communication stack held in the base class's static com_ field. createProduct carries the mode
 * and serial port over from the existing stack, wraps a newly imported database in a
 * MAGNEWCommunication, stores it in com_, opens it and registers the device resource manager with
 * the application context. Every getter reads com_ at call time, so a form gets the MAGNEW stack
 * only if it is built after createProduct has run. Most getters choose the concrete form by
 * switching on the displayForms value stored in the session under SESSION_DISPLAYFORM, so the
 * caller must set that attribute before asking for a form.
 */
using System.Reflection;
using System.Resources;
using System.Threading;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.MAGNEW.form;

namespace Selrinia.MAGNEW
{
    /// <summary>
    /// Device-specific factory that sets the model name on construction and overrides the base
    /// factory's form builders; it keeps no per-form state, and each call that returns a form
    /// creates a new instance.
    /// </summary>
    public class MAGNEWFactory : SELRINIAFactory
    {
        /// <summary>アプリケーション情報</summary>
        private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();

        /// <summary>
        /// Factoryクラスのコンストラクタです。
        /// </summary>
        public MAGNEWFactory()
        {
            //機種名をセットする
            ModelName = MAGNEWConstant.DEVICE_MAGNEW;
        }

        /// <summary>
        /// サマリー画面を作成します。
        /// </summary>
        /// <returns>サマリー画面サマリー画面クラス</returns>
        public override FormBase createProduct()
        {
            // Mode and port are read from the stack that is about to be replaced, so the new
            // MAGNEWCommunication keeps the same operating mode and the serial port that is
            // already set up instead of making its own.
            int mode = com_.Mode;
            Selrinia.Comm.Datalink.SFNComm.Rs232c rs232c = com_.rs232c;                  //ComPortクラス
            MAGNEWDatabase mc = new MAGNEWDatabase();
            // This must happen before com_ is reassigned below, because after that com_ no longer
            // refers to the stack whose db is read here.
            mc.import(com_.db, 5);

            // The device attribute is read and written back unchanged, so the session keeps the
            // value it already held.
            SessionContext session = ApplicationContext.GetInstance().getSession();
            string device = (string)session.getAttribute(Constant.SESSION_DEVICE);
            session.setAttribute(Constant.SESSION_DEVICE, device);

            FormBase productForm = new MAGNEWSummary();             //Summaryクラス
            // Replaces the shared static stack; every form handed out afterwards by the methods
            // below reads this instance.
            com_ = new MAGNEWCommunication(mc);
            com_.Mode = mode;
            com_.rs232c = rs232c;
            // Assigned after the swap, so the summary form gets the new MAGNEWCommunication, not
            // the stack read at the top of the method.
            productForm.ComStack = com_;

            //ポート解放待ち。
            Thread.Sleep(1000);

            // The port is opened only after the one-second wait, and only once mode and rs232c
            // have been copied onto the new stack.
            com_.Open();
            Assembly apl = this.GetType().Assembly;
            // Resources are loaded from this factory's own assembly using the base name supplied
            // by ResourceInfo, and the manager is then stored under APPLICATION_DEVICE_RESMNG so
            // it can be fetched from the application context.
            ResourceManager eqManager = new ResourceManager(ResourceInfo.getResourceName(), apl);
            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, eqManager);

            return productForm;
        }

        /// <summary>
        /// 環境設定画面を作成します。
        /// </summary>
        /// <returns>環境設定画面クラス</returns>
        public override DeviceForm getDeviceForm()
        {
            // The configuration form is bound to whatever com_ holds at call time, so calling this
            // before createProduct hands it the previous stack.
            DeviceForm form = new MAGNEWConf();
            form.ComStack = com_;
            return form;
        }

        /// <summary>
        /// FunctionMenu画面を作成します。
        /// </summary>
        /// <returns>FunctionMenu画面クラス</returns>
        public override FunctionMenu getFunctionMenu()
        {
            //初回起動の場合は１とする
            FunctionMenu form = new MAGNEWFuncMenu();
            int menu_page = 1;

            // The stored page is unboxed with a direct int cast, so the attribute must hold a
            // boxed int; for example, a stored 3 opens the menu on page 3, and no attribute at all
            // leaves page 1.
            object objMenuPage = app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
            if (objMenuPage != null)
            {
                menu_page = (int)objMenuPage;
            }
            form.Page = menu_page;

            form.ComStack = com_;
            return form;
        }

        /// <summary>
        /// Builds a fresh summary screen bound to the current stack; unlike createProduct it
        /// neither rebuilds nor reopens the communication.
        /// </summary>
        public override SeparateSetting getSummary()
        {
            SeparateSetting separate = new MAGNEWSummary();
            separate.ComStack = com_;
            return separate;
        }

        /// <summary>
        /// 個別設定画面を作成します。
        /// </summary>
        /// <returns>個別設定画面クラス</returns>
        public override SeparateSetting getSeparateSetting()
        {
            SeparateSetting separate = null;
            // The session value is cast to displayForms and selects one of three separate-setting
            // screens: tag, monitor, or, for displayShippingInfo, the software-version screen.
            displayForms displayForm = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayTag:
                    separate = new MAGNEWTag();
                    break;
                case displayForms.displayMonitor:
                    separate = new MAGNEWMonitor();
                    break;
                case displayForms.displayShippingInfo:
                    //ソフトウェアバージョン
                    separate = new MAGNEWSWVersion();
                    break;
                default:
                    //何もしない。
                    break;
            }
            separate.ComStack = com_;
            return separate;
        }

        /// <summary>
        /// 表示画面を作成します。
        /// </summary>
        /// <returns>表示画面クラス</returns>
        public override ViewForm getViewForm()
        {
            // Bound to the stack current at call time, like the status form below.
            ViewForm form = new MAGNEWView();
            form.ComStack = com_;
            return form;
        }

        /// <summary>
        /// ステータス表示画面を作成します。
        /// </summary>
        /// <returns>ステータス表示画面クラス</returns>
        public override StatusForm getStatusForm()
        {
            StatusForm form = new MAGNEWStatus();
            form.ComStack = com_;
            return form;
        }

        /// <summary>
        /// 補正画面を作成します。
        /// </summary>
        /// <returns>補正画面クラス</returns>
        public override CorrectForm getCorrectForm()
        {
            CorrectForm correct = null;
            // Chooses among the memo, DeAna and DEConf correction screens from the session's
            // display-form value; the chosen screen is bound to com_ before it is returned.
            displayForms displayForm = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayMemo:
                    correct = new MAGNEWMemo();
                    break;
                case displayForms.displayDeAna:
                    correct = new MAGNEWDeAna();
                    break;
                case displayForms.displayDEConf:
                    correct = new MAGNEWDEConf();
                    break;
                default:
                    //何もしない。
                    break;
            }
            correct.ComStack = com_;
            return correct;
        }

        /// <summary>
        /// This factory supplies no form through the base two-column, high-pressure or wizard
        /// overrides; callers receive null from all three, and MAGNEW's own two-column panels come
        /// from getMAGNEWTwoColsForm instead.
        /// </summary>
        public override TwoColumnsForm getTwoColumnsForm()
        {
            return null;
        }

        public override HighPressForm getHighPressForm()
        {
            return null;
        }

        public override WizardController getWizard()
        {
            return null;
        }

        /// <summary>
        /// 単位選択画面を作成します。
        /// </summary>
        /// <returns>単位選択画面クラス</returns>
        public override ChooseUnit getChooseUint()
        {
            // The unit-selection form is returned without a ComStack assignment, unlike the other
            // builders in this class.
            return new MAGNEWUnit();
        }

        /// <summary>
        /// Picture-panel builder: only displaySummary2 maps to a form here.
        /// </summary>
        public MAGNEWPnlPictureForm getMAGNEWPictureForm()
        {

            MAGNEWPnlPictureForm form = null;
            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displaySummary2:
                    form = new MAGNEWSummary2();
                    break;
                default:
                    //何もしない。
                    break;
            }

            // SELRINIAFactory.com_ names the same static field that the earlier methods read as
            // com_, so this panel shares the stack set up by createProduct.
            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

        public Selrinia.MAGNEW.form.MAGNEWPnlTwoColsForm getMAGNEWTwoColsForm()
        {

            Selrinia.MAGNEW.form.MAGNEWPnlTwoColsForm form = null;
            SessionContext session = app_.getSession();
            // Seven display-form values map to two-column panels: detector, display and function
            // settings, fail-safe direction, digital filter, dual range, and the empty panel.
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayDetectorConf:
                    form = new MAGNEWDetectorConf();
                    break;
                case displayForms.displayDisplayConf:
                    form = new MAGNEWDisplayConf();
                    break;
                case displayForms.displayFunctionConf:
                    form = new MAGNEWFunctionConf();
                    break;
                case displayForms.displayFailSafeDir:
                    form = new MAGNEWFailSafeDir();
                    break;
                case displayForms.displayDigitalFilter:
                    form = new MAGNEWDigitalFilter();
                    break;
                case displayForms.displayDualRangeConf:
                    form = new MAGNEWDualRangeConf();
                    break;
                case displayForms.displayEmpty:
                    form = new MAGNEWEmpty();
                    break;
                default:
                    //何もしない。
                    break;
            }

            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

        public Selrinia.MAGNEW.form.MAGNEWPnlThreeColsForm getMAGNEWThreeColsForm()
        {

            Selrinia.MAGNEW.form.MAGNEWPnlThreeColsForm form = null;
            SessionContext session = app_.getSession();
            // Nine display-form values map to three-column panels; note that displayAlarmConf is
            // served by MAGNEWHiLowAlarm rather than a class named after the value.
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayRangeConf:
                    form = new MAGNEWRangeConf();
                    break;
                case displayForms.displayPulseConf:
                    form = new MAGNEWPulseConf();
                    break;
                case displayForms.displayOpenCollectorOutputConf:
                    form = new MAGNEWOpenCollectorOutputConf();
                    break;
                case displayForms.displayStatusInputOutput:
                    form = new MAGNEWStatusInputOutput();
                    break;
                case displayForms.displayDamping:
                    form = new MAGNEWDamping();
                    break;
                case displayForms.displayConverterFactor:
                    form = new MAGNEWConverterFactor();
                    break;
                case displayForms.displayCoefficient:
                    form = new MAGNEWCoefficient();
                    break;
                case displayForms.displayAlarmConf:
                    form = new MAGNEWHiLowAlarm();
                    break;
                case displayForms.displayProductionNo:
                    form = new MAGNEWProductionNo();
                    break;
                default:
                    //何もしない。
                    break;
            }

            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

        public Selrinia.MAGNEW.form.MAGNEWPnlOutputForm getMAGNEWOutputForm()
        {

            Selrinia.MAGNEW.form.MAGNEWPnlOutputForm form = null;
            SessionContext session = app_.getSession();
            // Three display-form values map to output panels: analog, pulse and excitation output.
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayAnalogOutput:
                    form = new MAGNEWAnalogOutput();
                    break;
                case displayForms.displayPulseOutput:
                    form = new MAGNEWPulseOutput();
                    break;
                case displayForms.displayExcitationOutput:
                    form = new MAGNEWExcitationOutput();
                    break;
                default:
                    //何もしない。
                    break;
            }

            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

        public Selrinia.MAGNEW.form.MAGNEWPnlChildMenuForm getMAGNEWChildMenuForm()
        {

            Selrinia.MAGNEW.form.MAGNEWPnlChildMenuForm form = null;
            SessionContext session = app_.getSession();
            // Four display-form values map to child-menu panels: output check, calibration, gain
            // calibration and shipping data recovery.
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayOutputCheck:
                    form = new MAGNEWOutputCheck();
                    break;

                case displayForms.displayCalibration:
                    form = new MAGNEWCalibration();
                    break;

                case displayForms.displayGainCalib:
                    form = new MAGNEWGainCalib();
                    break;

                case displayForms.displayShippingDataRecovery:
                    form = new MAGNEWShippingDataRecovery();
                    break;
                // The displayShippingInfo case assigns no panel here; in getSeparateSetting the
                // same value selects MAGNEWSWVersion.
                case displayForms.displayShippingInfo:
                    break;
                default:
                    //何もしない。
                    break;
            }

            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

        /// <summary>
        /// Like the four builders after it, this one recognizes a single display-form value and
        /// maps it to one panel type, then binds the shared stack.
        /// </summary>
        public Selrinia.MAGNEW.form.MAGNEWPnlErrorHistoryForm getMAGNEWErrorHistoryForm()
        {
            Selrinia.MAGNEW.form.MAGNEWPnlErrorHistoryForm form = null;
            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayErrorHistory:
                    form = new MAGNEWErrorHistory();
                    break;
                default:
                    //何もしない。
                    break;
            }
            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

        /// <summary>
        /// Selected only when the session holds displayFlowDirection.
        /// </summary>
        public Selrinia.MAGNEW.form.MAGNEWPnlFlowDirectionForm getMAGNEWFlowDirectionForm()
        {

            Selrinia.MAGNEW.form.MAGNEWPnlFlowDirectionForm form = null;
            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayFlowDirection:
                    form = new MAGNEWFlowDirection();
                    break;
                default:
                    //何もしない。
                    break;
            }
            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

        /// <summary>
        /// Selected only when the session holds displayZeroAdjustment; the panel uses the same
        /// stack as every other form from this factory.
        /// </summary>
        public Selrinia.MAGNEW.form.MAGNEWPnlZeroAdjustmentForm getMAGNEWZeroAdjustmentForm()
        {

            Selrinia.MAGNEW.form.MAGNEWPnlZeroAdjustmentForm form = null;
            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayZeroAdjustment:
                    form = new MAGNEWZeroAdjustment();
                    break;
                default:
                    //何もしない。
                    break;
            }
            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

        /// <summary>
        /// Selected only when the session holds displayResetBuiltInCounter.
        /// </summary>
        public Selrinia.MAGNEW.form.MAGNEWPnlResetBuiltInCounterForm getMAGNEWResetBuiltInCounterForm()
        {

            Selrinia.MAGNEW.form.MAGNEWPnlResetBuiltInCounterForm form = null;
            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.displayResetBuiltInCounter:
                    form = new MAGNEWResetBuiltInCounter();
                    break;
                default:
                    //何もしない。
                    break;
            }
            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

        /// <summary>
        /// Selected only when the session holds display4_20mACalib; the panel reads the shared
        /// stack at call time like the others.
        /// </summary>
        public Selrinia.MAGNEW.form.MAGNEWPnl4_20mACalibForm getMAGNEW4_20mACalibForm()
        {
            Selrinia.MAGNEW.form.MAGNEWPnl4_20mACalibForm form = null;
            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (displayForm)
            {
                case displayForms.display4_20mACalib:
                    form = new MAGNEW4_20mACalib();
                    break;
                default:
                    //何もしない。
                    break;
            }
            form.ComStack = Selrinia.Comm.SFCabst.SELRINIAFactory.com_;
            return form;
        }

    }
}
