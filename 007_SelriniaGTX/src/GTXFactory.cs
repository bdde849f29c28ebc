/*
 * Builds the GTX screens for the shared framework. createProduct imports the device database and
 * replaces the shared SELRINIAFactory.com_ with a GTXCommunication that keeps the old mode and
 * serial port. It then opens that object and registers a language-dependent resource manager. Each
 * other getter creates one new form, mostly chosen by the displayForms value held in the session
 * under SESSION_DISPLAYFORM, and attaches whatever com_ holds at that moment as its ComStack. So
 * forms built before createProduct runs carry the earlier com_, and those built after it carry the
 * GTX one.
 */
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.GTX.form;

namespace Selrinia.GTX
{
    /// <summary>
    /// Factory of GTX
    /// </summary>
    public class GTXFactory : SELRINIAFactory
    {
        /// <summary>
        /// Application context taken once when the factory is built; the getters read the current
        /// session through it, and createProduct publishes the resource manager on it.
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GTXFactory()
            : base()
        {
            // Tells the base factory that this factory serves the GTX model.
            this.ModelName = Constant.DEVICE_GTX;
        }

        #region 製品生成
        /// <summary>
        /// 製品を生成する
        /// </summary>
        public override FormBase createProduct() 
        {
            //コンストラクタ引数退避
            int mode = SELRINIAFactory.com_.Mode;
            // Mode and serial port are saved from the current com_ because com_ is overwritten
            // further down, and these values would be lost with the old instance.
            Rs232c rs232c = SELRINIAFactory.com_.rs232c;

            //ＤＢインポート
            GTXDatabase db = new GTXDatabase();
            // Fills the GTX database from the current com_'s database, so it has to run while the
            // old com_ is still in place.
            db.import(SELRINIAFactory.com_.db, 7);
            SessionContext session = ApplicationContext.GetInstance().getSession();
            // Appends the imported type name to the session's device label after a space: label
            // "A" and type name "B" become "A B". A missing label is treated as empty by string
            // concatenation, which gives " B".
            string deviceName = (string)session.getAttribute(Constant.SESSION_DEVICE) + " " +
                                db.getTypeName();
            session.setAttribute(Constant.SESSION_DEVICE, deviceName);

            //サマリ画面用のダミー画面作成
            FormBase packet = new GTXSummary();

            //インスタンス生成し直し
            SELRINIAFactory.com_ = new GTXCommunication(db);
            // The new communication object gets the saved mode and serial port back, so it
            // continues with the settings of the instance it replaced.
            SELRINIAFactory.com_.Mode = mode;
            SELRINIAFactory.com_.rs232c = rs232c;

            // The summary form gets the new GTX com_, not the object that was in use when this
            // method began.
            packet.ComStack = SELRINIAFactory.com_;

            //1000ms時間を遅延させる
            System.Threading.Thread.Sleep(1000);

            //プロトコルを開く
            SELRINIAFactory.com_.Open();

            // The resources are looked up in this factory's own assembly, under the base name that
            // ResourceInfo picks from the system language.
            System.Reflection.Assembly asm =
           this.GetType().Assembly;
            System.Resources.ResourceManager rm =
                new System.Resources.ResourceManager(ResourceInfo.getResourceName(), asm);
            // Stored under APPLICATION_DEVICE_RESMNG so other screens can read GTX strings through
            // the application context.
            this.app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, rm);
            return packet;
        }
        #endregion

        #region アプリケーションのメインフォームを返す
        /// <summary>
        /// アプリケーションのメインフォームを返す
        /// </summary>
        public override DeviceForm getDeviceForm()
        {
            // The main form does not depend on the session's display form, unlike most getters
            // here.
            DeviceForm packet = new GTXDeviceForm();
            packet.ComStack = SELRINIAFactory.com_;
            return packet;
        }
        #endregion

        #region メニュー生成用のクラス
        /// <summary>
        /// メニューを作成
        /// </summary>
        public override FunctionMenu getFunctionMenu()
        {
            FunctionMenu packet = new GTXFuncMenu();
            int page = 1;
            // The menu page comes from the session, and the menu opens on page 1 when no page is
            // stored. A stored value is unboxed to int, so it must have been stored as an int.
            object tmp = this.app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
            if (tmp != null)
            {
                page = (int)tmp;
            }
            packet.Page = page;
            packet.ComStack = SELRINIAFactory.com_;
            return packet;
        }
        #endregion

        #region サマリ画面返す
        /// <summary>
        /// サマリ画面を作るクラスを返す
        /// </summary>
        public override SeparateSetting getSummary()
        {
            // A new summary form is created on every call, so two calls never return the same
            // instance.
            SeparateSetting packet = new GTXSummary();
            packet.ComStack = SELRINIAFactory.com_;
            return packet;
        }
        #endregion

        #region 個別のSetting返す
        /// <summary>
        /// 個別の画面を返す
        /// </summary>
        public override SeparateSetting getSeparateSetting()
        {
            SeparateSetting separateSetting = null;
            SessionContext session = this.app_.getSession();
            // The session value is cast to displayForms, so the screen about to be shown must
            // already be stored in the session before this is called.
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (wkForm)
            {
                case displayForms.dispalyMonitor:
                    separateSetting = new GTXMonitor();
                    break;

                case displayForms.displayRange:
                    separateSetting = new GTXRange();
                    break;

                case displayForms.displayTag:
                    separateSetting = new GTXTAG();
                    break;

                case displayForms.displayIndicator:
                    separateSetting = new GTXIndicator();
                    break;

                case displayForms.displayOutput:
                    separateSetting = new GTXOutput();
                    break;

                case displayForms.displaySWVersion:
                    separateSetting = new GTXSWVersion();
                    break;

                case displayForms.displaySensorTemp:
                    separateSetting = new GTXSensorTemp();
                    break;

                case displayForms.displayOutputLimit:
                    separateSetting = new GTXOutputLimit();
                    break;
                // displayOutputMode yields GTXSetAnyValue here, while getTwoColumnsForm yields
                // GTXOutputMode for the same value. Which form comes back depends on the getter
                // the caller uses.
                case displayForms.displayOutputMode:
                    separateSetting = new GTXSetAnyValue();
                    break;
                // getFailSafeDir also creates a GTXFailSafeDir for this value.
                case displayForms.displayFailSafeDir:
                    separateSetting = new GTXFailSafeDir();
                    break;
            }
            // Every form returned by this factory shares the same com_ object rather than getting
            // one of its own.
            separateSetting.ComStack = SELRINIAFactory.com_;
            return separateSetting;
        }
        #endregion

        #region オペレーティング画面を返す
        /// <summary>
        /// オペレーティング画面を返す
        /// </summary>
        public override ViewForm getViewForm()
        {
            ViewForm packet = new GTXView();
            packet.ComStack = SELRINIAFactory.com_;
            return packet;
        }
        #endregion

        #region ステータス画面返す
        /// <summary>
        /// ステータス画面を作るクラスを返す
        /// </summary>
        public override StatusForm getStatusForm()
        {
            StatusForm packet = new GTXStatus();
            packet.ComStack = SELRINIAFactory.com_;
            return packet;
        }      
        #endregion

        #region 校正画面返す
        /// <summary>
        /// 校正画面を作るクラスを返す
        /// </summary>
        public override CorrectForm getCorrectForm()
        {
            CorrectForm correctForm = null;
            SessionContext session = this.app_.getSession();
            // Ten displayForms values select a form here, and none of them overlaps the ten values
            // that getSeparateSetting handles.
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            switch(wkForm)
            {
                case displayForms.displaySet:
                    correctForm = new GTXSet();
                    break;

                case displayForms.displayCorrent:
                    correctForm = new GTXCorrect();
                    break;
                // D/A calibration has its own display value, separate from the current calibration
                // case just above.
                case displayForms.displayCorrDAC:
                    correctForm = new GTXCorrectDAC();
                    break;
                case displayForms.displayRemoteSeal:
                    correctForm = new GTXRemoteSealMenu();
                    break;
                case displayForms.displayDeAna:
                    correctForm = new GTXChangeDeAna();
                    break;
                case displayForms.displayDEConf:
                    correctForm = new GTXDEConf();
                    break;
                case displayForms.displayCompensate:
                    correctForm = new GTXCompensate();
                    break;
                case displayForms.displayMemo:
                    correctForm = new GTXMemo();
                    break;

                case displayForms.displayDamping:
                    correctForm = new GTXDamping();
                    break;
                case displayForms.displayPromNo:
                    correctForm = new GTXPromNo();
                    break;

            }
            correctForm.ComStack = SELRINIAFactory.com_;
            return correctForm;
        }
        #endregion

        #region 2列構成の画面を返す
        /// <summary>
        /// 2列構成の画面を返す
        /// </summary>
        public override TwoColumnsForm getTwoColumnsForm()
        {
            TwoColumnsForm twoColumnsForm = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            // Only displayOutputMode yields a form from this getter.
            if (wkForm == displayForms.displayOutputMode)
            {
                twoColumnsForm = new GTXOutputMode();
            }
            twoColumnsForm.ComStack = SELRINIAFactory.com_;
            return twoColumnsForm;
        }
        #endregion

        #region 高圧側圧力リファレンス位置画面を返す
        /// <summary>
        /// 高圧側圧力リファレンス位置画面を返す
        /// </summary>
        public override HighPressForm getHighPressForm()
        {
            HighPressForm highPressForm = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            // Only displayHighPressurePosition yields a form from this getter.
            if (wkForm == displayForms.displayHighPressurePosition)
            {
                highPressForm = new GTXHighPress();
            }
            highPressForm.ComStack = SELRINIAFactory.com_;
            return highPressForm;
        }
        #endregion

        #region ウィザード画面
        /// <summary>
        /// ウィザード画面を作るクラスを返す
        /// </summary>
        public override WizardController getWizard()
        {
            WizardController wizard = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            // Four display values select a wizard: auto range, indicator, output and set-output.
            switch (wkForm)
            {
                case displayForms.displayAutoRange:
                    wizard = new GTXAutoRange();
                    break;
                case displayForms.displayIndicatorWizard:
                    wizard = new GTXIndicatorWizard();
                    break;
                case displayForms.displayOutputWizard:
                    wizard = new GTXOutputWizard();
                    break;
                case displayForms.displaySetOutput:
                    wizard = new GTXSetOutput();
                    break;
            }
            wizard.ComStack = SELRINIAFactory.com_;
            return wizard;
        }
        #endregion

        #region 単位切り替え
        /// <summary>
        /// 単位切り替え
        /// </summary>
        public override ChooseUnit getChooseUint()
        {
            // Unlike the other getters, this one returns the unit chooser without attaching a
            // ComStack.
            return new GTXUnit();
        }
        #endregion

        #region ヒストリ項目
        /// <summary>
        /// ヒストリ項目
        /// </summary>
        public GTXHistoryMenuForm getHistoryForm()
        {
            GTXHistoryMenuForm historyMenu = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            // This getter and the ones below each accept exactly one displayForms value and build
            // the matching GTX form.
            if (wkForm == displayForms.displayHistoryMenu)
            {
                historyMenu = new GTXHistoryMenu();
            }
            historyMenu.ComStack = SELRINIAFactory.com_;
            return historyMenu;
        }
        #endregion

        #region 校正履歴作成
        /// <summary>
        /// 校正履歴作成
        /// </summary>
        public GTXZeroCalibrationInsideForm getZeroCalInside()
        {
            GTXZeroCalibrationInsideForm historyForm = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (wkForm == displayForms.displayZeroCalibInside)
            {
                // The variable's declared type is GTXZeroCalibrationInsideForm, while the instance
                // created is GTXZeroCalibrationInside.
                historyForm = new GTXZeroCalibrationInside();
            }
            historyForm.ComStack = SELRINIAFactory.com_;
            return historyForm;
        }
        #endregion

        #region ヒストリの状態項目
        /// <summary>
        /// ヒストリの状態項目
        /// </summary>
        public GTXHistoryStatusForm getHistoryStatusForm()
        {
            GTXHistoryStatusForm historyStatus = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            // The history status screen has its own display value, distinct from the history menu
            // handled in getHistoryForm.
            if (wkForm == displayForms.displayHistoryStatus)
            {
                historyStatus = new GTXHistoryStatus();
            }
            historyStatus.ComStack = SELRINIAFactory.com_;
            return historyStatus;
        }
        #endregion

        #region 校正履歴項目
        /// <summary>
        /// 校正履歴項目
        /// </summary>
        public GTXZeroCalibrationHistoryForm getZeroCalHistory()
        {
            GTXZeroCalibrationHistoryForm historyForm = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (wkForm == displayForms.displayZeroCalibHistory)
            {
                historyForm = new GTXZeroCalibrationHistory();
            }
            historyForm.ComStack = SELRINIAFactory.com_;
            return historyForm;
        }
        #endregion

        #region 校正履歴グラフ
        /// <summary>
        /// 校正履歴グラフ
        /// </summary>
        public GTXZeroCalibrationGraphForm getZeroCalGraph()
        {
            GTXZeroCalibrationGraphForm zeroCalGraphForm = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            // The graph screen is selected by displayZeroCalibGraph, which is separate from the
            // history list's displayZeroCalibHistory.
            if (wkForm == displayForms.displayZeroCalibGraph)
            {
                zeroCalGraphForm= new GTXZeroCalibrationGraph();
            }
            zeroCalGraphForm.ComStack = SELRINIAFactory.com_;
            return zeroCalGraphForm;
        }
        #endregion

        #region 応答時間画面
        /// <summary>
        /// 応答時間画面
        /// </summary>
        public GTXResponseTime getResponseTime()
        {
            GTXResponseTime responseTimeForm = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (wkForm == displayForms.displayResponseTime)
            {
                // Here the declared return type and the created type are the same class.
                responseTimeForm = new GTXResponseTime();
            }
            responseTimeForm.ComStack = SELRINIAFactory.com_;
            return responseTimeForm;
        }
        #endregion

        #region 接点出力
        /// <summary>
        /// 接点出力
        /// </summary>
        public GTXAlarmContactOutput getAlarmContactOutput()
        {
            GTXAlarmContactOutput alarmContactOutputForm = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (wkForm == displayForms.displayAlarmContactOutput)
            {
                alarmContactOutputForm = new GTXAlarmContactOutput();
            }
            alarmContactOutputForm.ComStack = SELRINIAFactory.com_;
            return alarmContactOutputForm;
        }
        #endregion

        #region 接点出力2
        /// <summary>
        /// 接点出力2
        /// </summary>
        public GTXAlarmContactOutput2 getAlarmContactOutput2()
        {
            GTXAlarmContactOutput2 alarmContactOutputForm2 = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (wkForm == displayForms.displayAlarmContactOutput2)
            {
                // The second contact-output screen is selected by its own display value,
                // displayAlarmContactOutput2, and not by displayAlarmContactOutput.
                alarmContactOutputForm2 = new GTXAlarmContactOutput2();
            }
            alarmContactOutputForm2.ComStack = SELRINIAFactory.com_;
            return alarmContactOutputForm2;
        }
        #endregion

        #region プロテクト
        /// <summary>
        /// プロテクト
        /// </summary>
        public GTXProtection getProtection()
        {
            GTXProtection protectionForm = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (wkForm == displayForms.displayProtection)
            {
                protectionForm = new GTXProtection();
            }
            protectionForm.ComStack = SELRINIAFactory.com_;
            return protectionForm;
        }
        #endregion

        #region フェイル時の方向
        /// <summary>
        /// フェイル時の方向
        /// </summary>
        public GTXFailSafeDir getFailSafeDir()
        {
            GTXFailSafeDir failSafeDirForm = null;
            SessionContext session = this.app_.getSession();
            displayForms wkForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (wkForm == displayForms.displayFailSafeDir)
            {
                // This getter builds the same form type that getSeparateSetting builds for
                // displayFailSafeDir, but returns it as the concrete GTXFailSafeDir type.
                failSafeDirForm = new GTXFailSafeDir();
            }
            failSafeDirForm.ComStack = SELRINIAFactory.com_;
            return failSafeDirForm;
        }
        #endregion
    }
}
