/*
 * Builds the PTG model's screens. createProduct replaces the inherited com_ with a
 * PTGCommunication over a newly imported PTGDatabase, opens it, and registers a language-specific
 * ResourceManager. Each later getter then creates a form and gives it that same com_. Getters that
 * serve several screens pick the concrete form from the displayForms value stored in the session
 * under SESSION_DISPLAYFORM, so the caller sets that value before asking.
 */
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.PTG
{
    public class PTGFactory : SELRINIAFactory
    {

        private ApplicationContext app_ = ApplicationContext.GetInstance();

        public PTGFactory()
        {
            this.ModelName = PTGConstant.DEVICE_PTG;
        }

        public override FormBase createProduct()
        {
            // Mode and port are read from the current com_ before it is replaced, then copied onto
            // the new PTGCommunication so the connection settings carry over.
            int connect = com_.Mode;
            Rs232c connect_port = com_.rs232c;


            // データベース情報取得
            PTGDatabase database = new PTGDatabase();
            database.import(com_.db, 3);

            // デバイス情報を取得
            SessionContext session = ApplicationContext.GetInstance().getSession();
            // The device name is read from the session and written back unchanged under the same
            // key.
            string device = (string)session.getAttribute(Constant.SESSION_DEVICE);
            session.setAttribute(Constant.SESSION_DEVICE, device);

            FormBase head = new form.PTGSummary();

            // From here on, com_ refers to the new PTGCommunication, and every form this factory
            // returns afterwards gets it as its ComStack.
            com_ = new PTGCommunication((SfnDatabase)database);
            com_.Mode = connect;
            com_.rs232c = connect_port;

            head.ComStack = com_;

            //COM通信開始
            System.Threading.Thread.Sleep(1000);
            com_.Open();

            //リソースの設定
            System.Reflection.Assembly myAssembly = this.GetType().Assembly;
            // The base name depends on the language system parameter (see
            // ResourceInfo.getResourceName), and the manager is stored in the application context
            // under APPLICATION_DEVICE_RESMNG.
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), myAssembly);
            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, manager);


            return head;
        }

        public override DeviceForm getDeviceForm()
        {
            DeviceForm df = new form.PTGDeviceForm();
            df.ComStack = com_;
            return df;
        }

        public override FunctionMenu getFunctionMenu()
        {
            FunctionMenu fm = new form.PTGFuncMenu();
            int Menu_Page = 1;
            // The page defaults to 1 when the session holds no SESSION_MENU_PAGE; otherwise the
            // stored value is unboxed as an int.
            object s_page = app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
            if (s_page != null)
            {
                Menu_Page = (int)s_page;
            }
            fm.Page = Menu_Page;

            fm.ComStack = com_;
            return fm;
        }

        public override SeparateSetting getSummary()
        {
            SeparateSetting e = new form.PTGSummary();
            e.ComStack = com_;
            return e;
        }

        public override SeparateSetting getSeparateSetting()
        {
            SeparateSetting ss = null;
            // Maps the session's screen number to a form. displayOutputMode gives PTGSetAnyValue
            // here, while getTwoColumnsForm gives PTGOutputMode for the same value. displaySet,
            // displayCorrent, displayCorrDAC and displayDeAna get forms in getCorrectForm, and
            // displayIndicatorWizard gets one in getWizard.
            displayForms df = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (df)
            {
                case displayForms.dispalyMonitor: ss = new form.PTGMonitor(); break;
                case displayForms.displayRange: ss = new form.PTGRange(); break;
                case displayForms.displayTag: ss = new form.PTGTAG(); break;
                case displayForms.displayIndicator: ss = new form.PTGIndicator(); break;
                case displayForms.displaySWVersion: ss = new form.PTGSWVersion(); break;
                case displayForms.displaySensorTemp: ss = new form.PTGSensorTemp(); break;
                case displayForms.displayOutputMode: ss = new form.PTGSetAnyValue(); break;
                case displayForms.displayFailSafeDir: ss = new form.PTGFailSafeDir(); break;
                case displayForms.displaySet: break;
                case displayForms.displayCorrent: break;
                case displayForms.displayIndicatorWizard: break;
                case displayForms.displayCorrDAC: break;
                case displayForms.displayDeAna: break;
            }
            ss.ComStack = com_;
            return ss;
        }
        public override ViewForm getViewForm()
        {
            ViewForm vf = new form.PTGView();
            vf.ComStack = com_;
            return vf;
        }
        public override StatusForm getStatusForm()
        {
            StatusForm sf = new form.PTGStatus();
            sf.ComStack = com_;
            return sf;
        }
        public override CorrectForm getCorrectForm()
        {
            CorrectForm cf = null;
            // Covers the correction and setting screens, including displayDEConf, displayMemo,
            // displayDamping and displayPromNo, which no other getter here maps.
            displayForms df = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            switch (df)
            {
                case displayForms.displaySet: cf = new form.PTGSet(); break;
                case displayForms.displayCorrent: cf = new form.PTGCorrect(); break;
                case displayForms.displayCorrDAC: cf = new form.PTGCorrectDAC(); break;
                case displayForms.displayDeAna: cf = new form.PTGChangeDeAna(); break;
                
                case displayForms.displayDEConf: cf = new form.PTGDEConf(); break;
                case displayForms.displayMemo: cf = new form.PTGMemo(); break;
                case displayForms.displayDamping: cf = new form.PTGDamping(); break;
                case displayForms.displayPromNo: cf = new form.PTGPromNo(); break;
            }
            cf.ComStack = com_;
            return cf;
        }

        public override TwoColumnsForm getTwoColumnsForm()
        {
            TwoColumnsForm tcf = null;
            displayForms df = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            // Only displayOutputMode produces a two-column form.
            if (df == displayForms.displayOutputMode)
            {
                tcf = new form.PTGOutputMode();
            }
            tcf.ComStack = com_;
            return tcf;
        }

        public override HighPressForm getHighPressForm()
        {
            // No HighPressForm is built for this model; callers receive null.
            return null;
        }

        public override WizardController getWizard()
        {
            WizardController wiz = null;
            displayForms df = (displayForms)app_.getSession().getAttribute(Constant.SESSION_DISPLAYFORM);
            // Only displayIndicatorWizard produces a wizard.
            if (df == displayForms.displayIndicatorWizard)
            {
                wiz = new form.PTGIndicatorWizard();
            }
            wiz.ComStack = com_;
            return wiz;
        }

        public override ChooseUnit getChooseUint()
        {
            // Unlike the other getters, this returns the unit chooser without assigning a
            // ComStack.
            return new form.PTGUnit();
        }
    }
}
