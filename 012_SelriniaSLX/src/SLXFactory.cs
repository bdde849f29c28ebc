/*
 * Builds the SLX-specific forms and wizards that the shared framework asks for through its
 * SELRINIA factory overrides, plus several SLX-only getters. createProduct runs the start-up path.
 * It copies the device properties into an SLXDatabase and appends the device type name to the
 * session's device string. It then replaces the inherited com_ with an SLXCommunication that keeps
 * the previous mode and RS-232C settings, opens it, and registers this assembly's ResourceManager.
 * Every getter except getChooseUint and getHighPressForm attaches com_ to the form it builds, so
 * forms created after createProduct share that communication object. Many getters choose their
 * form class from the displayForms value stored in the session.
 */
using System;
using System.Reflection;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.SLX.form;

namespace Selrinia.SLX
{
    /// <summary>
    /// このライブラリのエントリです。
    /// </summary>
    public class SLXFactory : SELRINIAFactory
    {
        /// <summary>
        /// Application-wide context, fetched once per factory; the getters read the session from it
        /// and createProduct stores the resource manager in it.
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SLXFactory()
        {
            //ライブラリを特定するために、モデル名をset
            ModelName = Constant.DEVICE_SLX;
        }

        #region SELRINIAFactory implement
        /// <summary>
        /// メイン生成
        /// </summary>
        public override FormBase createProduct()
        {
            // 通信情報を保存
            int saveMode = com_.Mode;
            // The mode and the RS-232C settings are captured before com_ is replaced below, so
            // they can be copied onto the new SLXCommunication before it is opened.
            Rs232c saveRs = com_.rs232c;

            //デバイスから取得したプロパティを保管※Commと同じになるよう
            SLXDatabase db = new SLXDatabase();
            // Copies the properties the current communication object read from the device into the
            // SLX database; the second argument is passed through as given.
            db.import(com_.db, 8);

            SessionContext sessCtx = ApplicationContext.GetInstance().getSession();
            // String.Concat turns a missing session value into an empty string. For example,
            // device "A" with type name "B" becomes "A B", and a missing device value gives " B".
            String device = String.Concat(sessCtx.getAttribute(Constant.SESSION_DEVICE), " ", db.getTypeName());

            //セッションに追加
            sessCtx.setAttribute(Constant.SESSION_DEVICE, device);

            //表示form生成
            FormBase fb = new SLXSummary();
            //サマリー表示用の独自CommImplを生成
            com_ = new SLXCommunication(db);

            // 通信情報を保存した形で復帰
            com_.Mode = saveMode;
            // From here on com_ is the SLXCommunication built over db, and every form handed out
            // by the getters below receives this same instance.
            com_.rs232c = saveRs;

            //ロード
            fb.ComStack = com_;

            // Blocks the calling thread for one second before the new communication object is
            // opened.
            System.Threading.Thread.Sleep(1000);
            com_.Open();

            //リソース情報をapp_に追加
            Assembly assm = this.GetType().Assembly;

            ResourceManager resMng = new ResourceManager(ResourceInfo.getResourceName(), assm);
            // The manager is built from this type's assembly, so resource names resolve inside the
            // SLX library; other code can fetch it under APPLICATION_DEVICE_RESMNG.
            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, resMng);

            return fb;
        }

        /// <summary>
        /// DeviceForm 生成
        /// </summary>
        public override DeviceForm getDeviceForm()
        {
            DeviceForm df = new SLXDeviceForm();
            df.ComStack = com_;

            return df;
        }

        /// <summary>
        ///  FunctionMenu 生成
        /// </summary>
        public override FunctionMenu getFunctionMenu()
        {
            FunctionMenu fm = new SLXFuncMenu();
            int pageIndex = 1;
            object setsession = app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
            if(setsession != null){
                // The menu opens on page 1 unless the session holds a page number; a stored value
                // is unboxed as an int.
                pageIndex = (int)setsession;
            }
            fm.Page = pageIndex;
            fm.ComStack = com_;

            return fm;
        }

        /// <summary>
        /// Summary(Menu) 生成
        /// </summary>
        public override SeparateSetting getSummary()
        {
            SeparateSetting sep = new SLXSummary();
            sep.ComStack = com_;
            return sep;
        }

        /// <summary>
        /// SeparateSetting 生成
        /// </summary>
        public override SeparateSetting getSeparateSetting()
        {
            SeparateSetting sep = null;

            SessionContext sessCtx = app_.getSession();
            // The session value is unboxed as displayForms, and each matching case builds a
            // different settings form. For displayOutputMode this method returns SLXSetAnyValue,
            // while getTwoColumnsForm returns SLXOutputMode for the same value.
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (dpform)
            {
                // Monitor
                case displayForms.dispalyMonitor:
                    sep = new SLXMonitor();
                    break;
                    // Range
                case displayForms.displayRange:
                    sep = new SLXRange();
                    break;
                    // Tag
                case displayForms.displayTag:
                    sep = new SLXTAG();
                    break;
                // Indicator
                case displayForms.displayIndicator:
                    sep = new SLXIndicator();
                    break;
                // SWVersion
                case displayForms.displaySWVersion:
                    sep = new SLXSWVersion();
                    break;
                // SensorTemp
                case displayForms.displaySensorTemp:
                    sep = new SLXSensorTemp();
                    break;
                // Output Mode
                case displayForms.displayOutputMode:
                    sep = new SLXSetAnyValue();
                    break;
                // Summary 2
                case displayForms.displaySummary2:
                    sep = new SLXSummary2();
                    break;
                // Monitor 2
                case displayForms.displayMonitor2:
                    sep = new SLXMonitor2();
                    break;
                // displaySet and displayCorrent build no form here; getCorrectForm builds SLXSet
                // and SLXCorrect for them.
                case displayForms.displaySet:
                    break;
                case displayForms.displayCorrent:
                    break;
                default:
                    break;
            }
            // The chosen form receives the shared communication object before it is returned.
            sep.ComStack = com_;
            return sep;
        }

        /// <summary>
        /// ViewForm 生成
        /// </summary>
        public override ViewForm getViewForm()
        {
            ViewForm vi = new SLXView();
            vi.ComStack = com_;
            return vi;
        }

        /// <summary>
        ///  StatusForm 生成
        /// </summary>
        public override StatusForm getStatusForm()
        {
            StatusForm sf = new SLXStatus();
            sf.ComStack = com_;
            return sf;
        }

        /// <summary>
        ///  CorrectForm 生成
        /// </summary>
        public override CorrectForm getCorrectForm()
        {
            CorrectForm vi = null;

            SessionContext sessCtx = app_.getSession();
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            // This selection decides among the correction and setting forms, again keyed by the
            // session's displayForms value.
            switch (dpform)
            {
                case displayForms.displaySet:
                    vi = new SLXSet();
                    break;
                case displayForms.displayCorrent:
                    vi = new SLXCorrect();
                    break;
                case displayForms.displayCorrDAC:
                    vi = new SLXCorrectDAC();
                    break;
                // RemoteSeal
                case displayForms.displayRemoteSeal:
                    vi = new SLXRemoteSealMenu();
                    break;
                // Memo
                case displayForms.displayMemo:
                    vi = new SLXMemo();
                    break;
                // Damping
                case displayForms.displayDamping:
                    vi = new SLXDamping();
                    break;
                // PromNo.
                case displayForms.displayPromNo:
                    vi = new SLXPromNo();
                    break;
                // FailSafe Dir.
                case displayForms.displayFailSafeDir:
                    // displayFailSafeDir builds no form here; getFailSafeDir builds SLXFailSafeDir
                    // for that value.
                    break;
                default:
                    break;
            }
            vi.ComStack = com_;
            return vi;
        }

        /// <summary>
        ///  TwoColumnsForm 生成
        /// </summary>
        public override TwoColumnsForm getTwoColumnsForm()
        {
            TwoColumnsForm vi = null;

            SessionContext sessCtx = app_.getSession();
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            // displayOutputMode is the only value that yields a two-column form.
            if (dpform == displayForms.displayOutputMode)
            {
                vi = new SLXOutputMode();
            }

            vi.ComStack = com_;
            return vi;
        }

        /// <summary>
        ///  HighPressForm 生成
        /// </summary>
        public override HighPressForm getHighPressForm()
        {
            // This model supplies no high-pressure form, so callers receive null.
            return null;
        }

        /// <summary>
        /// WizardController 生成
        /// </summary>
        /// <returns></returns>
        public override WizardController getWizard()
        {
            WizardController wController = null;

            SessionContext sessCtx = app_.getSession();
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            // displayIndicatorWizard maps to SLXIndicatorWizard and displayCalibrationWizard maps
            // to SLXCalibrationWizard.
            switch (dpform)
            {
                case displayForms.displayIndicatorWizard:
                    wController = new SLXIndicatorWizard();
                    break;
                case displayForms.displayCalibrationWizard:
                    wController = new SLXCalibrationWizard();
                    break;
                default:
                    break;
            }
            wController.ComStack = com_;
            return wController;
        }

        /// <summary>
        ///  SLXUnit 生成
        /// </summary>
        public override ChooseUnit getChooseUint()
        {
            // Unlike the other forms, the unit chooser is returned without a ComStack.
            return new SLXUnit();
        }

        /// <summary>
        /// SLXSpecificGravity 生成
        /// </summary>
        public SLXSpecificGravity getSpecificGravity()
        {
            SLXSpecificGravity vi = null;

            SessionContext sessCtx = app_.getSession();
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            // This getter and the SLX-only getters after it share one pattern: each creates its
            // form only when the session's displayForms value equals the one it checks, then
            // attaches com_.
            if (dpform == displayForms.displaySpecificGravity)
            {
                vi = new SLXSpecificGravity();
            }
            vi.ComStack = com_;
            return vi;
        }

        /// <summary>
        /// SLXTQTempCoef 生成
        /// </summary>
        public SLXTQTempCoef getTQTemp()
        {
            SLXTQTempCoef vi = null;

            SessionContext sessCtx = app_.getSession();
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            // The T/Q temperature-coefficient form is created only for displayTQTemp.
            if (dpform == displayForms.displayTQTemp)
            {
                vi = new SLXTQTempCoef();
            }
            vi.ComStack = com_;
            return vi;
        }

        /// <summary>
        /// SLXHardwareInformation 生成
        /// </summary>
        public SLXHardwareInformation getHardwareInformation()
        {
            SLXHardwareInformation vi = null;

            SessionContext sessCtx = app_.getSession();
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            // The hardware information form is created only for displayHardwareInformation.
            if (dpform == displayForms.displayHardwareInformation)
            {
                vi = new SLXHardwareInformation();
            }
            vi.ComStack = com_;
            return vi;
        }

        /// <summary>
        /// SLXRestoreDefaults 生成
        /// </summary>
        public SLXRestoreDefaults getRestoreDefaults()
        {
            SLXRestoreDefaults vi = null;

            SessionContext sessCtx = app_.getSession();
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            // The restore-defaults form is created only for displayRestoreDefaults.
            if (dpform == displayForms.displayRestoreDefaults)
            {
                vi = new SLXRestoreDefaults();
            }
            vi.ComStack = com_;
            return vi;
        }

        /// <summary>
        /// SLXExternalSwitch 生成
        /// </summary>
        public SLXExternalSwitch getExternalSwitch()
        {
            SLXExternalSwitch vi = null;

            SessionContext sessCtx = app_.getSession();
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            // The external switch form is created only for displayExternalSwitch.
            if (dpform == displayForms.displayExternalSwitch)
            {
                vi = new SLXExternalSwitch();
            }
            vi.ComStack = com_;
            return vi;
        }

        /// <summary>
        /// SLXFailSafeDir 生成
        /// </summary>
        public SLXFailSafeDir getFailSafeDir()
        {
            SLXFailSafeDir vi = null;

            SessionContext sessCtx = app_.getSession();
            displayForms dpform = (displayForms)sessCtx.getAttribute(Constant.SESSION_DISPLAYFORM);
            // The fail-safe direction form is created only for displayFailSafeDir.
            if (dpform == displayForms.displayFailSafeDir)
            {
                vi = new SLXFailSafeDir();
            }
            vi.ComStack = com_;
            return vi;
        }
        #endregion

    }
}
