/*
 * Builds the STEAMcube screens, and createProduct must run first. It copies the connection mode,
 * the serial port and the device properties from the existing communication stack into a
 * STEAMcube-specific one. It then replaces com_ with that stack, opens it and registers the
 * language resource set. Screens from the later creators get that same com_ as their ComStack.
 * Several creators pick the screen class from the displayForms value stored in the session under
 * SESSION_DISPLAYFORM, so callers must set that value before asking.
 */
using System.Resources;
using System.Reflection;
using System.Threading;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.util;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.STEAMcube.form;

namespace Selrinia.STEAMcube
{
    /// <summary>
    /// STEAMcubeの画面を生成するファクトリ。
    /// createProduct 以降に生成する画面は、すべて com_ の STEAMcubeCommunication を共有する。
    /// </summary>
    public class STEAMcubeFactory : SELRINIAFactory
    {
        /// <summary>
        /// The application singleton gives access to the session (display form, menu page) and is
        /// where the resource manager is published.
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STEAMcubeFactory()
        {
            ModelName = Constant.DEVICE_STEAMcube;
        }

        /// <summary>
        /// メイン生成
        /// </summary>
        public override FormBase createProduct()
        {
            // 通信情報を保存
            int mode = com_.Mode;
            // Mode and rs232c are read before com_ is reassigned below, then copied onto the new
            // stack so it keeps the same connection settings.
            Rs232c rs232c = com_.rs232c;

            //デバイスから取得したプロパティを保管
            STEAMcubeDatabase db = new STEAMcubeDatabase();
            // Copies the device data from the current database into a STEAMcube database, tagged
            // with the STEAMcube device kind cast to int.
            db.import(com_.db, (int)SfnDatabase.DEVICE_KIND.STEAMcube);

            // The summary screen is created before com_ is swapped, but it only gets ComStack
            // afterwards, so it holds the new stack.
            FormBase product = new STEAMcubeSummary();

            // From here on, com_ is the STEAMcubeCommunication that wraps db, and every later
            // creator hands out this instance.
            com_ = new STEAMcubeCommunication(db);
            com_.Mode = mode;
            com_.rs232c = rs232c;
            product.ComStack = com_;

            // The calling thread is blocked for one second before the new stack is opened.
            Thread.Sleep(1000);
            com_.Open();

            //リソースの設定
            Assembly assembly = this.GetType().Assembly;
            // The base name depends on the language parameter, and resources are looked up in this
            // factory's assembly. The result is stored under APPLICATION_DEVICE_RESMNG, the same
            // key that frmSupport and SLXRange read their resources from.
            ResourceManager resourceManager = new ResourceManager(ResourceInfo.getResourceName(), assembly);
            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, resourceManager);

            return product;
        }

        /// <summary>
        /// DeviceForm 生成
        /// </summary>
        public override DeviceForm getDeviceForm()
        {
            // getDeviceForm, getSummary, getViewForm and getStatusForm each create one fixed
            // class, whatever display form is in the session.
            DeviceForm product = new STEAMcubeDeviceForm();
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// FunctionMenu 生成(セッションに保存したページを復元する)
        /// </summary>
        public override FunctionMenu getFunctionMenu()
        {
            FunctionMenu product = new STEAMcubeFuncMenu();
            // The menu page defaults to 1 and is restored from SESSION_MENU_PAGE when present. The
            // stored value must be a boxed int for the cast to succeed.
            int page = 1;
            object value = app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
            if (value != null)
            {
                page = (int)value;
            }
            product.Page = page;
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// Summary 生成
        /// </summary>
        public override SeparateSetting getSummary()
        {
            SeparateSetting product = new STEAMcubeSummary();
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// SeparateSetting 生成
        /// </summary>
        public override SeparateSetting getSeparateSetting()
        {
            SeparateSetting product = null;
            // The session's display form chooses the screen. Both the dispalyMonitor and the
            // displayMonitor values map to the monitor screen.
            displayForms display = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (display)
            {
                case displayForms.displaySummary:
                    product = new STEAMcubeSummary();
                    break;
                case displayForms.dispalyMonitor:
                case displayForms.displayMonitor:
                    product = new STEAMcubeMonitor();
                    break;
                case displayForms.displayTag:
                    product = new STEAMcubeTAG();
                    break;
                case displayForms.displayLowFlowCut:
                    product = new STEAMcubeLowFlowCut();
                    break;
                case displayForms.displaySWVersion:
                    product = new STEAMcubeSWVersion();
                    break;
            }
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// ViewForm 生成
        /// </summary>
        public override ViewForm getViewForm()
        {
            ViewForm product = new STEAMcubeView();
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// StatusForm 生成
        /// </summary>
        public override StatusForm getStatusForm()
        {
            StatusForm product = new STEAMcubeStatus();
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// CorrectForm 生成
        /// </summary>
        public override CorrectForm getCorrectForm()
        {
            CorrectForm product = null;
            displayForms display = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            // displayCorrDAC and displayCorrectDAC both produce the DAC correction screen;
            // damping, memo and PROM number have one value each.
            switch (display)
            {
                case displayForms.displayCorrDAC:
                case displayForms.displayCorrectDAC:
                    product = new STEAMcubeCorrectDAC();
                    break;
                case displayForms.displayDamping:
                    product = new STEAMcubeDamping();
                    break;
                case displayForms.displayMemo:
                    product = new STEAMcubeMemo();
                    break;
                case displayForms.displayPromNo:
                    product = new STEAMcubePromNo();
                    break;
            }
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// TwoColumnsForm 生成
        /// </summary>
        public override TwoColumnsForm getTwoColumnsForm()
        {
            TwoColumnsForm product = null;
            displayForms display = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            // Two display values, displayOutputMode and displayPulseOutput, are handled for the
            // base two-column form type.
            switch (display)
            {
                case displayForms.displayOutputMode:
                    product = new STEAMcubeOutputMode();
                    break;
                case displayForms.displayPulseOutput:
                    product = new STEAMcubePulseOutput();
                    break;
            }
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// HighPressForm 生成(この機種にはない)
        /// </summary>
        public override HighPressForm getHighPressForm()
        {
            return null;
        }

        /// <summary>
        /// WizardController 生成(この機種のウィザードは frmSTREAMcubeWizard が getSTEAMcubeWizard で生成する)
        /// </summary>
        public override WizardController getWizard()
        {
            return null;
        }

        /// <summary>
        /// ChooseUnit 生成
        /// </summary>
        public override ChooseUnit getChooseUint()
        {
            // Unlike the other creators that return a screen, this one attaches no ComStack to the
            // unit chooser.
            return new STEAMcubeUnit();
        }

        /// <summary>
        /// ２カラム画面(frmSTEAMcubeIndividual)の生成
        /// </summary>
        public STEAMcubeTwoColumnsForm getSTEAMcubeTwoColumnsForm()
        {
            STEAMcubeTwoColumnsForm product = null;
            displayForms display = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            // Same selection pattern for the STEAMcube two-column screens, with one display value
            // each for range, flow-rate output, LCD display and fail-safe direction.
            switch (display)
            {
                case displayForms.displayRange:
                    product = new STEAMcubeRange();
                    break;
                case displayForms.displayFlowRateOutput:
                    product = new STEAMcubeFlowRateOutput();
                    break;
                case displayForms.displayLCDDisplay:
                    product = new STEAMcubeLCDDisplay();
                    break;
                case displayForms.displayFailSafeDir:
                    product = new STEAMcubeFailSafeDir();
                    break;
            }
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// ３カラム画面(frmSTEAMcubeIndividual)の生成
        /// </summary>
        public STEAMcubeThreeColumnsForm getSTEAMcubeThreeColumnsForm()
        {
            STEAMcubeThreeColumnsForm product = null;
            displayForms display = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            // Fourteen display values each map to one three-column screen, from the flow, pressure
            // and temperature ranges to calibration, simulation, density and detector settings.
            switch (display)
            {
                case displayForms.displayFlowRange:
                    product = new STEAMcubeFlowRange();
                    break;
                case displayForms.displayPressureRange:
                    product = new STEAMcubePressureRange();
                    break;
                case displayForms.displayTemperatureRange:
                    product = new STEAMcubeTemperatureRange();
                    break;
                case displayForms.displayPeek:
                    product = new STEAMcubePeek();
                    break;
                case displayForms.displayZeroAdjustment:
                    product = new STEAMcubeZeroAdjustment();
                    break;
                case displayForms.displayPulse:
                    product = new STEAMcubePulse();
                    break;
                case displayForms.displayTotalizedValueReset:
                    product = new STEAMcubeTotalizedValueReset();
                    break;
                case displayForms.displayHeight:
                    product = new STEAMcubeHeight();
                    break;
                case displayForms.displayCorrect:
                    product = new STEAMcubeCorrect();
                    break;
                case displayForms.displayDPCalibration:
                    product = new STEAMcubeDPCalibration();
                    break;
                case displayForms.displayPPCalibration:
                    product = new STEAMcubePPCalibration();
                    break;
                case displayForms.displaySimulation:
                    product = new STEAMcubeSimulation();
                    break;
                case displayForms.displayDensity:
                    product = new STEAMcubeDensity();
                    break;
                case displayForms.displayDetector:
                    product = new STEAMcubeDetector();
                    break;
            }
            product.ComStack = com_;
            return product;
        }

        /// <summary>
        /// ウィザード画面(frmSTREAMcubeWizard)の生成
        /// </summary>
        public STEAMcubeWizardForm getSTEAMcubeWizard()
        {
            STEAMcubeWizardForm product = null;
            displayForms display = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            // displayLowFlowCutWizard is the only display value that produces a wizard screen
            // here.
            if (display == displayForms.displayLowFlowCutWizard)
            {
                product = new STEAMcubeLowFlowCutWizard();
            }
            product.ComStack = com_;
            return product;
        }
    }
}
