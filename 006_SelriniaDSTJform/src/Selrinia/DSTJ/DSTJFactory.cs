/*
 * Builds the DSTJ device's screens and the communication object they share. createProduct has to
 * run first: it reads the device database through the current com_, appends the device type name
 * to the session's device string and replaces com_ with a DSTJCommunication over that database. It
 * then opens the connection and stores a resource manager in the application context. Every other
 * getter creates a new form and gives it that same com_. Most of them pick the form class from the
 * displayForms value stored in the session under SESSION_DISPLAYFORM. The menu page also comes
 * from the session.
 */
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;



namespace Selrinia.DSTJ
{
    /// <summary>
    /// DSTJ工場クラスです。
    /// </summary>
    public class DSTJFactory : SELRINIAFactory
    {
        /// <summary>
        /// Application-wide context, read here for the session and written with the device resource
        /// manager.
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DSTJFactory()
        {
            // The DEVICE_DSTJ constant is assigned at construction, so the model name is set
            // before any form is built.
            this.ModelName = Constant.DEVICE_DSTJ;
        }

        /// <summary>
        /// サマー画面フォームを取得します。
        /// </summary>
        /// <returns>サマー画面フォーム</returns>
        override public FormBase createProduct()
        {
            // Mode and rs232c are read from the current com_ before it is replaced below, so the
            // new DSTJCommunication keeps the same mode and serial port object.
            int    model = com_.Mode;
            Selrinia.Comm.Datalink.SFNComm.Rs232c rs232c = com_.rs232c;

            // The database has to be filled from com_.db now, because after the reassignment below
            // com_ no longer refers to the object whose db is read here.
            DSTJDatabase dstjDb = new DSTJDatabase();

            // DB読込み
            dstjDb.import(com_.db, 0);

            SessionContext session = ApplicationContext.GetInstance().getSession();
            // Appends a space and the database's type name to the stored device string, e.g.
            // "DSTJ" and "A" give "DSTJ A". Each call appends again, and a missing attribute
            // concatenates as an empty string, leaving a leading space.
            string info = session.getAttribute(Constant.SESSION_DEVICE) + " "
		        + dstjDb.getTypeName();
        	session.setAttribute(Constant.SESSION_DEVICE, info);

            // Only the summary form is created here; the communication object is attached to it
            // after com_ is rebuilt.
            FormBase form = new DSTJ.form.DSTJSummary();

            // From here on, com_ wraps the imported database, and every later getter hands this
            // same instance to its form.
            com_ = new DSTJCommunication(dstjDb);
            com_.Mode = model;
            com_.rs232c = rs232c;
            form.ComStack = com_;

            // Blocks the calling thread for 1000 ms before the connection is opened.
            System.Threading.Thread.Sleep(1000);

            // Open is called after the summary form already holds com_, so the form and the
            // factory share the opened object.
            com_.Open();

            // The resource manager is built over the assembly that contains this factory, using
            // the base name from ResourceInfo. It is stored under APPLICATION_DEVICE_RESMNG for
            // later lookups.
            System.Reflection.Assembly asm = this.GetType().Assembly;
            System.Resources.ResourceManager rsMng = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), asm);

            //リソースマネージャを設定
            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, rsMng);

            // Returns the summary form built above, already wired to the opened communication
            // object.
            return form;
        }

        /// <summary>
        /// デバイスフォームを取得します。
        /// </summary>
        /// <returns>デバイスフォーム</returns>
        override public DeviceForm getDeviceForm()
        {

            // Gets whatever com_ holds at call time, which is the DSTJCommunication only once
            // createProduct has run.
            DeviceForm deviceForm = new DSTJ.form.DSTJDeviceForm();

            deviceForm.ComStack = com_;

            return deviceForm;
        }

        /// <summary>
        /// 機能メニューを取得します。
        /// </summary>
        /// <returns>機能メニュー</returns>
        override public FunctionMenu getFunctionMenu()
        {
            FunctionMenu menu = new DSTJ.form.DSTJFuncMenu();

            // Page 1 is the default when the session has no SESSION_MENU_PAGE entry. A stored
            // value must be a boxed int, or the unboxing cast throws InvalidCastException.
            int page = 1;
            object obj = app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
            if(obj != null)
            {
                page = (int)obj;
            }

            menu.Page = page;

            menu.ComStack = com_;
            return menu;
        }

        /// <summary>
        /// サマー画面フォームを取得します。
        /// </summary>
        /// <returns>サマー画面フォーム</returns>
        override public SeparateSetting getSummary()
        {
            // Each call creates a new summary form rather than returning the one made in
            // createProduct.
            SeparateSetting form = new DSTJ.form.DSTJSummary();
            form.ComStack = com_;

            return form;
        }

        /// <summary>
        /// 別画面フォームを取得します。
        /// </summary>
        /// <returns>別画面フォーム</returns>
        override public SeparateSetting getSeparateSetting()
        {
            SeparateSetting form = null;

            SessionContext session = app_.getSession();
            // The session must hold a displayForms value under SESSION_DISPLAYFORM, since the
            // unboxing cast needs it. The same lookup drives every switch-based getter below.
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            switch(displayForm)
            {
                case displayForms.dispalyMonitor:       // モニタ
                    form = new DSTJ.form.DSTJMonitor();
                    break;

                case displayForms.displayRange:         // レンジ
                    form = new DSTJ.form.DSTJRange();
                    break;

                case displayForms.displayTag:           // タグ
                    form = new DSTJ.form.DSTJTAG();
                    break;

                case displayForms.displayIndicator:      // インジケータ
                    form = new DSTJ.form.DSTJIndicator();
                    break;

                case displayForms.displayOutput:         // 出力設定
                    form = new DSTJ.form.DSTJOutput();
                    break;

                case displayForms.displaySWVersion:      // アプリケーションバージョン
                    form = new DSTJ.form.DSTJSWVersion();
                    break;

                case displayForms.displaySensorTemp:    // センサ温度
                    form = new DSTJ.form.DSTJSensorTemp();
                    break;

                case displayForms.displayOutputLimit:   // 出力限界値設定
                    form = new DSTJ.form.DSTJOutputLimit();
                    break;

                case displayForms.displayOutputMode:    // 出力モード設定
                    // In this getter, displayOutputMode maps to DSTJSetAnyValue, while
                    // getTwoColumnsForm maps the same value to DSTJOutputMode.
                    form = new DSTJ.form.DSTJSetAnyValue();
                    break;

                case displayForms.displayFailSafeDir:    // フェールセーフ方向設定
                    form = new DSTJ.form.DSTJFailSafeDir();
                    break;

                // These values produce no form here; getCorrectForm creates the forms for all five
                // of them.
                case displayForms.displaySet:         // 計器パラメータ設定
                case displayForms.displayCorrent:       // 補正
                case displayForms.displayDEConf:         // ダンパー特性設定
                case displayForms.displayMemo:        // メモ
                case displayForms.displayDamping:       // ダンピング
                    break;
            }
            // The chosen form receives the shared communication object.
            form.ComStack = com_;

            return form;
        }


        /// <summary>
        /// Viewフォームを取得します。
        /// </summary>
        /// <returns>Viewフォーム</returns>
        public override ViewForm getViewForm()
        {
            ViewForm form = new DSTJ.form.DSTJView();
            form.ComStack = com_;

            return form;
        }

        /// <summary>
        /// ステータスフォームを取得します。
        /// </summary>
        /// <returns>ステータスフォーム</returns>
        public override Selrinia.Comm.SFCabst.form.StatusForm getStatusForm()
        {
            StatusForm form = new DSTJ.form.DSTJStatus();
            form.ComStack = com_;
            return form;
        }

        /// <summary>
        /// 補正画面フォームを取得します。
        /// </summary>
        /// <returns>補正画面フォーム</returns>
        override public CorrectForm getCorrectForm()
        {
            CorrectForm form = null;

            SessionContext session = app_.getSession();
            // The correction-type form is picked from the same session value as in
            // getSeparateSetting, but from a different set of cases.
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            switch(displayForm)
            {
                // 計器パラメータ
                case displayForms.displaySet:
                    form = new Selrinia.DSTJ.form.DSTJSet();
                    break;
                
                // 機差補正
                case displayForms.displayCorrent:
                    form = new Selrinia.DSTJ.form.DSTJCorrect();
                    break;

                // アナログ出力補正
                case displayForms.displayCorrDAC:
                    form = new Selrinia.DSTJ.form.DSTJCorrectDAC();
                    break;

                // エンジニアリング設定
                case displayForms.displayRemoteSeal:
                    form = new Selrinia.DSTJ.form.DSTJRemoteSealMenu();
                    break;

                // 差圧-流量
                case displayForms.displayDeAna:
                    form = new Selrinia.DSTJ.form.DSTJChangeDeAna();
                    break;

                 // ダンパー特性設定
                 case displayForms.displayDEConf:
                    form = new Selrinia.DSTJ.form.DSTJDEConf();
                    break;

                // プロセス補償
                case displayForms.displayCompensate:
                    form = new Selrinia.DSTJ.form.DSTJCompensate();
                    break;

                // メモ設定
                case displayForms.displayMemo:
                    form = new Selrinia.DSTJ.form.DSTJMemo();
                    break;

                // ダンピング
                case displayForms.displayDamping:
                    form = new Selrinia.DSTJ.form.DSTJDamping();
                    break;

                // プロムNo設定
                case displayForms.displayPromNo:
                    form = new Selrinia.DSTJ.form.DSTJPromNo();
                    break;

                // These values create their forms in getWizard, getTwoColumnsForm or
                // getSeparateSetting instead.
                case displayForms.displayAutoRange:         // 自動レンジ
                case displayForms.displaySetOutput:         // 出力設定
                case displayForms.displayOutputMode:        // 出力モード設定
                case displayForms.displaySWVersion:         // アプリケーションバージョン
                case displayForms.displaySensorTemp:        // センサ温度
                case displayForms.displayOutputLimit:       // 出力限界値設定
                case displayForms.displayFailSafeDir:       // フェールセーフ方向設定
                    break;
		    }
        	form.ComStack = com_;

		    return form;
        }

        /// <summary>
        /// 2列タイプの入力フォームを取得します。
        /// </summary>
        /// <returns>2列タイプの入力フォーム</returns>
        override public TwoColumnsForm getTwoColumnsForm()
        {
            TwoColumnsForm form = null;

            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            // displayOutputMode is the only value that produces a two-column form.
            if(displayForm == displayForms.displayOutputMode)
            {
                form = new DSTJ.form.DSTJOutputMode();
            }

            form.ComStack = com_;

		    return form;
        }

        /// <summary>
        /// 差圧実測値定フォームを取得します。
        /// </summary>
        /// <returns>差圧実測値定フォーム</returns>
        override public HighPressForm getHighPressForm()
        {
            HighPressForm form = null;

            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            // displayHighPressurePosition is the only value that produces this form.
            if(displayForm == displayForms.displayHighPressurePosition)
            {
                form = new DSTJ.form.DSTJHighPress();
            }

            form.ComStack = com_;

            return form;
        }

        /// <summary>
        /// ウィザードフォームを取得します。
        /// </summary>
        /// <returns>ウィザードフォーム</returns>
        override public WizardController getWizard()
        {
            WizardController form = null;

            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            // Four display values map to wizard forms; any other value leaves form unassigned.
            switch(displayForm)
            {
                // 自動レンジ
                case displayForms.displayAutoRange:
                    form = new DSTJ.form.DSTJAutoRange();
                    break;

                // インジケータウィザード
                case displayForms.displayIndicatorWizard:
                    form = new DSTJ.form.DSTJIndicatorWizard();
                    break;

                // 出力ウィザード
                case displayForms.displayOutputWizard:
                    form = new DSTJ.form.DSTJOutputWizard();
                    break;

                // 出力設定
                case displayForms.displaySetOutput:
                    form = new DSTJ.form.DSTJSetOutput();
                    break;
            }

            form.ComStack = com_;

            return form;
        }

        /// <summary>
        /// 単位を変更するフォームを取得します。
        /// </summary>
        /// <returns>単位を変更するフォーム</returns>
        override public Selrinia.Comm.SFCabst.form.ChooseUnit getChooseUint()
        {
           // The unit form is returned without a ComStack assignment, unlike the other getters.
           return new DSTJ.form.DSTJUnit();
        }

        /// <summary>
        /// 履歴情報画面フォームを取得します。
        /// </summary>
        /// <returns>履歴情報画面フォーム</returns>
        public DSTJ.form.DSTJHistoryMenuForm getHistoryForm()
        {
            // The history and zero-calibration getters are not overrides and return DSTJ-specific
            // form types, so callers must hold a DSTJFactory reference. Each one creates its form
            // only for a single matching display value.
            DSTJ.form.DSTJHistoryMenuForm form = null;

            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            // 履歴情報
            if(displayForm == displayForms.displayHistoryMenu)
            {
                form = new DSTJ.form.DSTJHistoryMenu();
            }

            form.ComStack = com_;

            return form;
        }

        /// <summary>
        /// ゼロ動特校正（装置内データ）画面フォームを取得します。
        /// </summary>
        /// <returns>ゼロ動特校正（装置内データ）フォーム</returns>
        public DSTJ.form.DSTJZeroCalibrationInsideForm getZeroCalInside()
        {
            DSTJ.form.DSTJZeroCalibrationInsideForm form = null;

            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            if (displayForm == displayForms.displayZeroCalibInside)
            {
                // Created only when the session value is displayZeroCalibInside.
                form = new DSTJ.form.DSTJZeroCalibrationInside();
            }

            form.ComStack = com_;

            return form;
        }


        /// <summary>
        /// 履歴情報（ステータス履歴）画面フォームを取得します。
        /// </summary>
        /// <returns>履歴情報（ステータス履歴）フォーム</returns>
        public DSTJ.form.DSTJHistoryStatusForm getHistoryStatusForm()
       {
            DSTJ.form.DSTJHistoryStatusForm form = null;

            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            // 履歴情報
            if (displayForm == displayForms.displayHistoryStatus)
            {
                // Created only when the session value is displayHistoryStatus.
                form = new DSTJ.form.DSTJHistoryStatus();
            }

            form.ComStack = com_;

            return form;
        }


        /// <summary>
        /// ゼロ動特校正（校正履歴）画面フォームを取得します。
        /// </summary>
        /// <returns>ゼロ動特校正（校正履歴）フォーム</returns>
        public DSTJ.form.DSTJZeroCalibrationHistoryForm getZeroCalHistory()
        {
            DSTJ.form.DSTJZeroCalibrationHistoryForm form = null;

            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            if (displayForm == displayForms.displayZeroCalibHistory)
            {
                // Created only when the session value is displayZeroCalibHistory.
                form = new DSTJ.form.DSTJZeroCalibrationHistory();
            }

            form.ComStack = com_;

            return form;
        }

        /// <summary>
        /// ゼロ動特校正（グラフ表示）フォームを取得します。
        /// </summary>
        /// <returns>ゼロ動特校正（グラフ表示）フォーム</returns>
        public DSTJ.form.DSTJZeroCalibrationGraphForm getZeroCalGraph()
        {
            DSTJ.form.DSTJZeroCalibrationGraphForm form = null;

            SessionContext session = app_.getSession();
            displayForms displayForm = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

            if (displayForm == displayForms.displayZeroCalibGraph)
            {
                // Created only when the session value is displayZeroCalibGraph.
                form = new DSTJ.form.DSTJZeroCalibrationGraph();
            }

            form.ComStack = com_;

            return form;
        }

    }
}
