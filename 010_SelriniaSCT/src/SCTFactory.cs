/*
 * Creates the screen objects for the SCT model and attaches each to the static communication stack
 * held in SELRINIAFactory.com_. createProduct copies the current database into an SCTDatabase and
 * replaces com_ with an SCTCommunication that keeps the previous mode and rs232c port. It then
 * opens that stack and registers the device resource manager. The other getters bind whatever com_
 * holds when they are called, so forms made before createProduct get the previous stack. Most
 * getters read the displayForms value stored under SESSION_DISPLAYFORM in the session and pick one
 * concrete form from it, so the caller has to store that value before asking for a form.
 */
using System.Resources;
using System.Reflection;
using System.Threading;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.SCT.form;

namespace Selrinia.SCT
{
	/// <summary>
	/// Builds the SCT screens. Every form it returns is bound to the shared SELRINIAFactory.com_ stack,
	/// so all screens talk to the device through one session.
	/// </summary>
	public class SCTFactory : SELRINIAFactory
	{
		/// <summary>
		/// Application-wide context; the getters use it to reach the session holding
		/// SESSION_DISPLAYFORM and SESSION_MENU_PAGE, and createProduct stores the resource manager
		/// in it.
		/// </summary>
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		public SCTFactory()
		{
			// Marks this factory as the SCT model through the base class ModelName.
			base.ModelName = SCTConstant.DEVICE_SCT;
		}

		public override FormBase createProduct()
		{
			// Mode and rs232c are read from the current stack before it is replaced, so the new
			// SCTCommunication keeps the same port object and mode setting.
			int		baudrate	 = SELRINIAFactory.com_.Mode;
			Rs232c	rs232c		 = SELRINIAFactory.com_.rs232c;

			SCTDatabase	db		 = new SCTDatabase();
			// A fresh SCTDatabase is filled from the database of the outgoing stack; it becomes
			// the data source of the new stack created below, and the second argument is passed to
			// import as is.
			db.import(SELRINIAFactory.com_.db, 4);

			SessionContext	session	 = ApplicationContext.GetInstance().getSession();
			// The device name is read from the session and written back under the same key, so the
			// session value is left as it was.
			string			device	 = (string)session.getAttribute(Constant.SESSION_DEVICE);
			session.setAttribute(Constant.SESSION_DEVICE, device);
			FormBase		product	 = new SCTSummary();

			// From here on the static com_ points to the SCT stack, so forms bound afterwards by
			// the getters of this factory share it.
			SELRINIAFactory.com_			 = new SCTCommunication(db);
			SELRINIAFactory.com_.Mode	 = baudrate;
			SELRINIAFactory.com_.rs232c	 = rs232c;
			product.ComStack = SELRINIAFactory.com_;

			// The calling thread is blocked for 1000 ms before Open, so createProduct takes at
			// least one second.
			Thread.Sleep(1000);
			SELRINIAFactory.com_.Open();

			// The resource manager is built over this factory's assembly with the name from
			// ResourceInfo and published under APPLICATION_DEVICE_RESMNG, where other code can
			// fetch it after createProduct returns.
			Assembly		assembly		= this.GetType().Assembly;
			ResourceManager	resourceManager	= new ResourceManager( ResourceInfo.getResourceName() , assembly);
			app_.setAttribute( Constant.APPLICATION_DEVICE_RESMNG , resourceManager);

			return product;
		}

		public override DeviceForm getDeviceForm()
		{
			// Unlike the session-driven getters, this one returns an SCTConf whatever
			// SESSION_DISPLAYFORM holds.
			DeviceForm product = new SCTConf();
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public override FunctionMenu getFunctionMenu()
		{
			FunctionMenu	product		= new SCTFuncMenu();
			// Page 1 is used when the session holds no SESSION_MENU_PAGE; a stored value must be a
			// boxed int or the cast throws InvalidCastException.
			int				page		= 1;

			//メニューページ情報はセッション管理に保存されているのでそれを取得する
			object value = app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
			if(value != null) {
				page = (int) value;
			}

			product.Page = page;
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public override SeparateSetting getSummary()
		{
			// Returns a new SCTSummary, the same type createProduct returns, but without replacing
			// or reopening the stack.
			SeparateSetting product = new SCTSummary();
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public override SeparateSetting getSeparateSetting()
		{
			SeparateSetting		product		= null;
			SessionContext		session		= app_.getSession();
			// The session value is unboxed to displayForms, so SESSION_DISPLAYFORM must be set
			// before the call; a null attribute makes the unboxing throw NullReferenceException.
			displayForms		display		= (displayForms) session.getAttribute(Constant.SESSION_DISPLAYFORM);

			// Only eight values produce a form, for example displayTag gives an SCTTAG; for
			// displayDisplayWizard, displayPromNo and every value not listed, product stays null
			// and setting ComStack throws NullReferenceException.
			switch(display)
			{
				case displayForms.displayTag:
					product = new SCTTAG();
					break;
				case displayForms.displayConformity:
					product = new SCTConformity();
					break;
				case displayForms.displayFailSafeDir:
					product = new SCTFailSafeDir();
					break;
				case displayForms.displaySummary2:
					product = new SCTSummary2();
					break;
				case displayForms.displayTransmitterTemp:
					product = new SCTTransmitterTemp();
					break;
				case displayForms.displaySWVersion:
					product = new SCTSWVersion();
					break;
				case displayForms.displayMonitor:
					product = new SCTMonitor();
					break;
				case displayForms.displayDisplay:
					product = new SCTDisplay();
					break;
				case displayForms.displayDisplayWizard:
					break;
				case displayForms.displayPromNo:
					break;
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public override ViewForm getViewForm()
		{
			ViewForm product = new SCTView();
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public override StatusForm getStatusForm()
		{
			StatusForm product = new SCTStatus();
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public override CorrectForm getCorrectForm()
		{
			CorrectForm		product		= null;
			SessionContext	session		= app_.getSession();
			displayForms	display		= (displayForms) session.getAttribute(Constant.SESSION_DISPLAYFORM);
			
			// displayPromNo yields SCTPromNo here, while getSeparateSetting creates nothing for
			// it, so the caller has to use this getter for that screen; values outside these five
			// leave product null when ComStack is set.
			switch(display)
			{
				case displayForms.display4_20mACalib:
					product = new SCT4_20mACalib();
					break;
				case displayForms.displayDeAna:
					product = new SCTDeAna();
					break;
				case displayForms.displayMemo:
					product = new SCTMemo();
					break;
				case displayForms.displayDamping:
					product = new SCTDamping();
					break;
				case displayForms.displayPromNo:
					product = new SCTPromNo();
					break;
			}

			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public override TwoColumnsForm getTwoColumnsForm()
		{
			TwoColumnsForm	product	 = null;
			SessionContext	session	 = app_.getSession();
			displayForms	display	 = (displayForms) session.getAttribute(Constant.SESSION_DISPLAYFORM);

			// Only displayOutputMode yields a form; any other session value leaves product null
			// before ComStack is set.
			if(display == displayForms.displayOutputMode)
			{
				product = new SCTOutputMode();
			}

			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public override HighPressForm getHighPressForm()
		{
			// Returns null for this model, so callers must handle the absence of a form.
			return null;
		}

		public override WizardController getWizard()
		{
			WizardController	product	 = null;
			SessionContext		session	 = app_.getSession();
			displayForms		display	 = (displayForms) session.getAttribute(Constant.SESSION_DISPLAYFORM);

			// displayDisplayWizard maps to SCTDisplayWizard here, while getSeparateSetting creates
			// no form for that value.
			switch(display)
			{
				case displayForms.displayConformityWizard:
					product = new SCTConformityWizard();
					break;

				case displayForms.displayDisplayWizard:
					product = new SCTDisplayWizard();
					break;
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public override ChooseUnit getChooseUint()
		{
			// The SCTUnit is returned without a ComStack, unlike the other forms built by this
			// factory.
			return new SCTUnit();
		}

		public SCTAdjustmentForm getSCTAdjustmentForm()
		{
			SCTAdjustmentForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			// Each adjustment and calibration getter below accepts exactly one displayForms value,
			// the one matching its form; a mismatched value such as displayDPAdjustment leaves
			// product null here when ComStack is set.
			if (disp == displayForms.displayAdjustment)
			{
				product = new SCTAdjustment();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTDPAdjustmentForm getSCTDPAdjustmentForm()
		{
			SCTDPAdjustmentForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			if (disp == displayForms.displayDPAdjustment)
			{
				product = new SCTDPAdjustment();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTPPAdjustmentForm getSCTPPAdjustmentForm()
		{
			SCTPPAdjustmentForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			if (disp == displayForms.displayPPAdjustment)
			{
				product = new SCTPPAdjustment();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTPTAdjustmentForm getSCTPTAdjustmentForm()
		{
			SCTPTAdjustmentForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			if (disp == displayForms.displayPTAdjustment)
			{
				product = new SCTPTAdjustment();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTCalibrationForm getSCTCalibrationForm()
		{
			SCTCalibrationForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			// Same single-value rule as the adjustment getters, here for displayCalibration.
			if (disp == displayForms.displayCalibration)
			{
				product = new SCTCalibration();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTDPCalibrationForm getSCTDPCalibrationForm()
		{
			SCTDPCalibrationForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			if (disp == displayForms.displayDPCalibration)
			{
				product = new SCTDPCalibration();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTPPCalibrationForm getSCTPPCalibrationForm()
		{
			SCTPPCalibrationForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			if (disp == displayForms.displayPPCalibration)
			{
				product = new SCTPPCalibration();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTPTCalibrationForm getSCTPTCalibrationForm()
		{
			SCTPTCalibrationForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			if (disp == displayForms.displayPTCalibration)
			{
				product = new SCTPTCalibration();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTCompensationForm getSCTCompensationForm()
		{
			SCTCompensationForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);

			// Two values share this getter: displayCompensate gives SCTCompensation and
			// displayMeasuringGas gives SCTMeasuringGas, both returned as SCTCompensationForm.
			switch(disp)
			{
				case displayForms.displayCompensate:
					product = new SCTCompensation();
					break;
				case displayForms.displayMeasuringGas:
					product = new SCTMeasuringGas();
					break;
			}
			
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTUnitConfForm getSCTUnitConfForm()
		{
			SCTUnitConfForm product = null;

			SessionContext	session	 = app_.getSession();
			displayForms	disp	 = (displayForms) session.getAttribute(Constant.SESSION_DISPLAYFORM);

			// Accepts only displayUnitConf.
			if(disp == displayForms.displayUnitConf)
			{
				product = new SCTUnitConf();
			}

			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTDummyInputForm getSCTDummyInputForm()
		{
			SCTDummyInputForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			// displayDummyInput1 and displayDummyInput2 are split between this getter and
			// getSCTDummyInput2Form; each accepts only its own value.
			if (disp == displayForms.displayDummyInput1)
			{
				product = new SCTDummyInput();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTDummyInput2Form getSCTDummyInput2Form()
		{
			SCTDummyInput2Form product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			if (disp == displayForms.displayDummyInput2)
			{
				product = new SCTDummyInput2();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTDEOutputModeForm getSCTDEOutputModeForm()
		{
			SCTDEOutputModeForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			if (disp == displayForms.displayDEOutputMode)
			{
				product = new SCTDEOutputMode();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTRangeForm getSCTRangeForm()
		{
			SCTRangeForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			// The three range screens share one getter: displayRange, displayPPRange and
			// displayPTRange give SCTRange, SCTPPRange and SCTPTRange respectively.
			switch (disp)
			{
				case displayForms.displayRange:
					product = new SCTRange();
					break;
				case displayForms.displayPPRange:
					product = new SCTPPRange();
					break;
				case displayForms.displayPTRange:
					product = new SCTPTRange();
					break;
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}

		public SCTDEConfForm getSCTDEConfForm()
		{
			SCTDEConfForm product = null;
			SessionContext session = app_.getSession();
			displayForms disp = (displayForms)session.getAttribute(Constant.SESSION_DISPLAYFORM);
			// Accepts only displayDEConf; the SCTDEConf is bound to com_ like the other forms.
			if (disp == displayForms.displayDEConf)
			{
				product = new SCTDEConf();
			}
			product.ComStack = SELRINIAFactory.com_;
			return product;
		}
	}
}
