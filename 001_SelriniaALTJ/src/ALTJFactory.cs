/*
 * Builds this model's screens over a single shared communication stack. createProduct runs first:
 * it loads the model's database from the current stack's database, replaces com_ with an
 * ALTJCommunication over it, and opens the port. It also registers the resource manager and the
 * length-unit list in the application context, then returns the range screen as the first form.
 * After that, each get* method reads the screen number stored in the session under
 * SESSION_DISPLAYFORM, creates the matching form class, and attaches com_ to it. Forms built
 * before createProduct runs get whatever com_ held then.
 */
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ALTJ
{
    /// <summary>
    /// Factory for this model's screens. Every form it hands out after createProduct shares the
    /// ALTJCommunication stored in com_ there. Each screen of the function menu is built by the
    /// get* method of the kind the menu names for it (NextDisplayForm).
    /// </summary>
    public class ALTJFactory : SELRINIAFactory
    {

        private ApplicationContext app_ = ApplicationContext.GetInstance();

        public ALTJFactory()
        {
            this.ModelName = ALTJConstant.DEVICE_ALTJ;
        }

        public override FormBase createProduct()
        {
            // Mode and port are read from the current com_ before it is replaced below, so the new
            // ALTJCommunication keeps the same connection settings.
            int connect = com_.Mode;
            Rs232c connect_port = com_.rs232c;

            // データベース情報取得
            ALTJDatabase database = new ALTJDatabase();
            // This reads com_.db while com_ is still the previous stack, so it has to run before
            // com_ is replaced a few lines below.
            database.import(com_.db, (int)SfnDatabase.DEVICE_KIND.ATLJ);

            // The range screen is the first form shown. Its ComStack is set only once the new
            // stack exists.
            FormBase head = new form.ALTJRange();

            // From here on every get* method attaches this instance.
            com_ = new ALTJCommunication((SfnDatabase)database);
            com_.Mode = connect;
            com_.rs232c = connect_port;

            head.ComStack = com_;

            //COM通信開始
            System.Threading.Thread.Sleep(1000);
            // The port is opened with the mode and port copied over from the old stack.
            com_.Open();

            //リソースの設定
            System.Reflection.Assembly myAssembly = this.GetType().Assembly;
            // The resource name depends on the language setting: JP and US each have their own
            // resource, and any other language gives an empty name. The forms' constructors read
            // this manager from APPLICATION_DEVICE_RESMNG, so it must be registered before any of
            // them is built.
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), myAssembly);
            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, manager);

            //長さ単位の設定 (範囲図解の液位入力用; 乗数は1mあたりの値)
            System.Collections.ArrayList lenUnits = new System.Collections.ArrayList();
            // Each multiplier converts one metre into that unit, so 2.5 m becomes 2500 mm or about
            // 98.43 in. Index 0 is metres, which makes it the default length unit and the fallback
            // index when a name isn't found.
            lenUnits.Add(new Unit("1", "m", 1.0, "m"));
            lenUnits.Add(new Unit("2", "mm", 1000.0, "mm"));
            lenUnits.Add(new Unit("3", "in", 39.370079, "in"));
            lenUnits.Add(new Unit("4", "ft", 3.2808399, "ft"));
            app_.setAttribute(Constant.APPLICATION_LEN_UNIT, lenUnits);

            return head;
        }

        public override DeviceForm getDeviceForm()
        {
            DeviceForm df = new form.ALTJDeviceForm();
            df.ComStack = com_;
            return df;
        }

        public override FunctionMenu getFunctionMenu()
        {
            FunctionMenu fm = new form.ALTJFuncMenu();
            int Menu_Page = 1;
            // Page 1 is used when the session holds no menu page.
            object s_page = app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
            if (s_page != null)
            {
                // The cast unboxes the value, so a non-null page in the session must be a boxed
                // int.
                Menu_Page = (int)s_page;
            }
            fm.Page = Menu_Page;

            fm.ComStack = com_;
            return fm;
        }

        /// <summary>
        /// Start opens the monitor screen: output and input read from the device.
        /// </summary>
        public override SeparateSetting getSummary()
        {
            SeparateSetting e = new form.ALTJMonitor();
            e.ComStack = com_;
            return e;
        }

        public override SeparateSetting getSeparateSetting()
        {
            SeparateSetting ss = null;
            // The session must hold the number of one of these screens at this point, since the
            // cast unboxes it to displayForms.
            displayForms df = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (df)
            {
                case displayForms.displayRange: ss = new form.ALTJRange(); break;
                case displayForms.displaySensorTemp: ss = new form.ALTJSensorTemp(); break;
                case displayForms.dispalyMonitor: ss = new form.ALTJMonitor(); break;
                case displayForms.displayTag: ss = new form.ALTJTAG(); break;
                case displayForms.displayFailSafeDir: ss = new form.ALTJFailSafeDir(); break;
                case displayForms.displaySWVersion: ss = new form.ALTJSWVersion(); break;
            }
            ss.ComStack = com_;
            return ss;
        }

        public override ViewForm getViewForm()
        {
            ViewForm vf = new form.ALTJView();
            vf.ComStack = com_;
            return vf;
        }

        public override StatusForm getStatusForm()
        {
            StatusForm sf = new form.ALTJStatus();
            sf.ComStack = com_;
            return sf;
        }

        public override CorrectForm getCorrectForm()
        {
            CorrectForm cf = null;
            // Adjustment and calibration share ALTJCommandPage, while the 4-20mA and PROM number
            // screens reuse PTG's forms with this model's manual pages.
            displayForms df = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (df)
            {
                case displayForms.displayMemo: cf = new form.ALTJMemo(); break;
                case displayForms.displayDamping: cf = new form.ALTJDamping(); break;
                case displayForms.displayAdjustment: cf = new form.ALTJAdjustment(); break;
                case displayForms.displayCalibration: cf = new form.ALTJCalibration(); break;
                case displayForms.display4_20mACalib: cf = new form.ALTJCorrectDAC(); break;
                case displayForms.displayPromNo: cf = new form.ALTJPromNo(); break;
            }
            cf.ComStack = com_;
            return cf;
        }

        public override TwoColumnsForm getTwoColumnsForm()
        {
            TwoColumnsForm tc = null;
            displayForms df = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            // The output mode screen is the only two-column screen for this model.
            if (df == displayForms.displayOutputMode)
            {
                tc = new form.ALTJOutputMode();
            }
            tc.ComStack = com_;
            return tc;
        }

        public override HighPressForm getHighPressForm()
        {
            // This model supplies no high-pressure form, so callers receive null.
            return null;
        }

        public override WizardController getWizard()
        {
            // Callers get null here; the range wizard is built through getAltjWizard instead.
            return null;
        }

        /// <summary>
        /// The range wizard (frmALTJWizard) takes its controller from here.
        /// </summary>
        public FormBase getAltjWizard()
        {
            FormBase wiz = null;
            displayForms df = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            if (df == displayForms.displayRangeWizard)
            {
                wiz = new form.ALTJRangeWizard();
            }
            wiz.ComStack = com_;
            return wiz;
        }

        /// <summary>
        /// This is the only get* method that does not attach com_ to the form it returns.
        /// </summary>
        public override ChooseUnit getChooseUint()
        {
            return new form.ALTJUnit();
        }
    }
}
