/*
 * Builds the ATT screens for the shared form framework and keeps SELRINIAFactory.com_ pointed at
 * an ATT link. createProduct runs first for the device. It fills an ATTDatabase from the current
 * stack's database and appends its type name to the session device name. It then replaces com_
 * with an ATTCommunication that keeps the old mode and serial port, opens it, and registers the
 * ATT resource manager. Most getters build a form and hand it whatever com_ holds at call time, so
 * they get the ATT link only after createProduct has run. Three of them choose the form class from
 * the display-form value stored in the session.
 */
using System;
using System.Threading;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ATT
{
	/// <summary>
	/// Builds the ATT screens and keeps the shared communication stack in SELRINIAFactory.com_
	/// pointing at the ATT link for every form it hands out.
	/// </summary>
	public class ATTFactory : SELRINIAFactory
	{
		/// <summary>
		/// Application singleton cached per factory; its session supplies the device name, menu
		/// page and display-form choices read below.
		/// </summary>
		ApplicationContext app_ = ApplicationContext.GetInstance();

		public ATTFactory()
		{
			ModelName = Constant.DEVICE_ATT;
		}

		public override FormBase createProduct()
		{
			// Mode and serial port are read from the stack in use before it is replaced, so the
			// new ATT stack keeps the same connection settings.
			int mode = SELRINIAFactory.com_.Mode;
			Rs232c rs232ccd = SELRINIAFactory.com_.rs232c;
			// The ATT database is filled from the current stack's database here, before com_ is
			// swapped out.
			ATTDatabase mydb = new ATTDatabase();
			mydb.import(SELRINIAFactory.com_.db, 1);

            SessionContext ss = ApplicationContext.GetInstance().getSession();
            // Appends the type name to the device name already in the session, e.g. a stored "X"
            // with type name "Y" becomes "X Y".
            string deviceName = (string)ss.getAttribute(Constant.SESSION_DEVICE) + " " + mydb.getTypeName();
            ss.setAttribute(Constant.SESSION_DEVICE,deviceName);



			FormBase fm = new ATT.form.ATTSummary();

			// Replaces the shared stack that the later getters hand to their forms; the summary
			// form built above is wired to this new stack on the following lines.
			SELRINIAFactory.com_ = new ATTCommunication(mydb);
			SELRINIAFactory.com_.Mode = mode;
			SELRINIAFactory.com_.rs232c = rs232ccd;

			fm.ComStack = SELRINIAFactory.com_;

			// Blocks the calling thread for one second before Open is called on the new ATT stack.
			System.Threading.Thread.Sleep(1000);
			SELRINIAFactory.com_.Open();


			// Registers a resource manager for this assembly, using the base name ResourceInfo
			// picks for the current language, so later screens can look up ATT strings through the
			// application context.
			System.Reflection.Assembly assembly = this.GetType().Assembly;
			System.Resources.ResourceManager rs = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), assembly);
			app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, rs);


			return fm;
		}

		public override DeviceForm getDeviceForm()
		{
			DeviceForm fm = new Selrinia.ATT.form.ATTDeviceForm();
			fm.ComStack = SELRINIAFactory.com_;
			return fm;
		}
		public override FunctionMenu getFunctionMenu()
		{
			FunctionMenu fm = new ATT.form.ATTFuncMenu();

			// The menu page defaults to 1 when the session holds none; a stored value must be a
			// boxed int or the cast throws.
			int pageNum = 1;
			Object obj = app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
			if (obj != null)
				pageNum = (int)obj;

			fm.Page = pageNum;
			fm.ComStack = SELRINIAFactory.com_;
			return fm;
		}
		
		public override SeparateSetting getSummary()
		{
			SeparateSetting sep = new Selrinia.ATT.form.ATTSummary();
			sep.ComStack = SELRINIAFactory.com_;
			return sep;
		}

		public override SeparateSetting getSeparateSetting()
		{
			SeparateSetting sep = null;

			SessionContext ss = app_.getSession();
			// The cast unboxes the session's display-form value, so the session must hold a
			// displayForms value before this is called.
			switch ((displayForms)(ss.getAttribute(Constant.SESSION_DISPLAYFORM)))
			{
				case displayForms.dispalyMonitor :
					sep = new ATT.form.ATTMonitor();
					break;

				case displayForms.displayRange :
					sep = new ATT.form.ATTRange();
					break;

				case displayForms.displayTag :
					sep = new ATT.form.ATTTAG();
					break;

				case displayForms.displaySWVersion :
					sep = new Selrinia.ATT.form.ATTSWVersion();
					break;

				// The same displayOutputMode value yields ATTSetAnyValue here but ATTOutputMode
				// from getTwoColumnsForm, so the getter the caller picks decides the screen.
				case displayForms.displayOutputMode :
					sep = new Selrinia.ATT.form.ATTSetAnyValue();
					break;

				case displayForms.displayPVHighLow :
					sep = new Selrinia.ATT.form.ATTPVHighLow();
					break;

				case displayForms.displayFailSafeDir :
					sep = new Selrinia.ATT.form.ATTFailSafeDir();
					break;
			}
			sep.ComStack = SELRINIAFactory.com_;
			return sep;
		}

		public override ViewForm getViewForm()
		{
			ViewForm view = new ATT.form.ATTView();
			view.ComStack = SELRINIAFactory.com_;
			return view;
		}

		public override StatusForm getStatusForm()
		{
			StatusForm sta = new Selrinia.ATT.form.ATTStatus();
			sta.ComStack = SELRINIAFactory.com_;
			return sta;
		}

		public override CorrectForm getCorrectForm()
		{
			CorrectForm cor = null;

			SessionContext ss = app_.getSession();
			// Twelve display-form values map to correction and setting screens; each gets the
			// current shared stack after the switch.
			switch ((displayForms)(ss.getAttribute(Constant.SESSION_DISPLAYFORM)))
			{
				case displayForms.displaySet :
					cor = new Selrinia.ATT.form.ATTSet();
					break;

				case displayForms.displayCorrent :
					cor = new Selrinia.ATT.form.ATTCorrect();
					break;

				case displayForms.displayCorrDAC :
					cor = new Selrinia.ATT.form.ATTCorrectDAC();
					break;

				case displayForms.displayDeAna :
					cor = new Selrinia.ATT.form.ATTChangeDeAna();
					break;

				case displayForms.displayDEConf :
					cor = new Selrinia.ATT.form.ATTDEConf();
					break;

				case displayForms.displayMemo :
					cor = new Selrinia.ATT.form.ATTMemo();
					break;

				case displayForms.displayDamping :
					cor = new Selrinia.ATT.form.ATTDamping();
					break;

				case displayForms.displayPromNo :
					cor = new Selrinia.ATT.form.ATTPromNo();
					break;

				case displayForms.displaySensorType :
					cor = new Selrinia.ATT.form.ATTSensorType();
					break;

				case displayForms.displayCjt :
					cor = new Selrinia.ATT.form.ATTCjt();
					break;

				case displayForms.displayFilter :
					cor = new Selrinia.ATT.form.ATTFilter();
					break;
				case displayForms.dispBurnOutDetect:
					cor = new Selrinia.ATT.form.ATTBurnOutDetect();
					break;
			}
			cor.ComStack = SELRINIAFactory.com_;
			return cor;
		}
		public override TwoColumnsForm getTwoColumnsForm()
		{
			TwoColumnsForm twoColumnsForm = null;

			SessionContext ss = app_.getSession();
			displayForms displayForm = (displayForms)(ss.getAttribute(Constant.SESSION_DISPLAYFORM));
			// Only displayOutputMode is mapped to a two-column screen.
			switch (displayForm)
			{
				case displayForms.displayOutputMode:
					twoColumnsForm = new Selrinia.ATT.form.ATTOutputMode();
					break;
			}
			twoColumnsForm.ComStack = SELRINIAFactory.com_;

			return twoColumnsForm;

		}

		public override HighPressForm getHighPressForm()
		{
			HighPressForm highPressForm = null;

			return highPressForm;
		}

		public override WizardController getWizard()
		{
			WizardController wizard = null;

			app_.getSession();
			wizard.ComStack = SELRINIAFactory.com_;
			return wizard;
		}

		/// <summary>
		/// Unlike the other form getters, the unit chooser is returned without a communication
		/// stack.
		/// </summary>
		public override ChooseUnit getChooseUint()
		{
			return new Selrinia.ATT.form.ATTUnit();
		}
	}
}
