/*
 * Builds the AVP device's screens for the shared SELRINIAFactory base. createProduct replaces the
 * shared static communication stack SELRINIAFactory.com_ with an AVPCommunication built from the
 * current stack's database, keeps the old serial mode and port, opens it, and registers the device
 * resource manager. Every other getter reads the static com_ at call time and hands it to its form
 * as ComStack, so forms get the AVP stack only once createProduct has run. Many getters choose the
 * concrete form from the displayForms value stored in the session under SESSION_DISPLAYFORM, so
 * that attribute has to be set before they are called.
 */
using System.Reflection;
using System.Resources;
using Selrinia.AVP.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP
{
	/// <summary>
	/// AVPFactoryクラスのサマリ説明です。
	/// </summary>
	public class AVPFactory : SELRINIAFactory
	{

		/// <summary>
		/// ApplicationContext
		/// </summary>
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AVPFactory() : base() 
		{
			//モデル名設定
			ModelName = AVPConstant.DEVICE_AVP;
		}

		/// <summary>
		/// 仮想メソッド
		/// </summary>
		/// <returns></returns>
		public override FormBase createProduct()
		{
			//シリアル通信関連値を退避
			int mode = SELRINIAFactory.com_.Mode;
			// The mode and serial port are read from the current stack before com_ is replaced
			// below, because the new AVPCommunication would otherwise start without them.
			Selrinia.Comm.Datalink.SFNComm.Rs232c rs232c = SELRINIAFactory.com_.rs232c;
			
			//アライメントを取得
			AVPDatabase db = new AVPDatabase();
			// Copies the current stack's database into an AVP-specific one, which then supplies
			// both the type name appended to the session and the new communication stack.
			db.import(SELRINIAFactory.com_.db, 2);

			//セッションコンテキスト追加
			SessionContext ss = ApplicationContext.GetInstance().getSession();
			// Appends the device type name to the session's device string, e.g. "A" with type "T"
			// becomes "A T". Each call appends again, and a null attribute gives a leading space,
			// since C# string concatenation treats null as empty.
			string deviceBuf = ss.getAttribute(Constant.SESSION_DEVICE) + " " + db.getTypeName();
			ss.setAttribute(Constant.SESSION_DEVICE, deviceBuf);

			// The summary screen is the form returned to the caller, and it is wired to the new
			// stack once com_ has been replaced.
			FormBase frm = new AVPSummary();
			// From here on, every getter in this class hands out this AVPCommunication, because
			// each one reads the static com_ when it is called.
			SELRINIAFactory.com_ = new AVPCommunication(db);
			// Restores the saved mode and serial port so the new stack keeps using the serial link
			// that was already configured.
			SELRINIAFactory.com_.Mode = mode;
			SELRINIAFactory.com_.rs232c = rs232c;
			frm.ComStack = SELRINIAFactory.com_;
			// Waits one second and then opens the stack, only after mode, port and form have all
			// been wired to it.
			System.Threading.Thread.Sleep(1000);
			SELRINIAFactory.com_.Open();
			

			//リソースファイルの設定
			Assembly myAssembly = GetType().Assembly;
			//リソースファイルの結びつけ
			ResourceManager rm = new ResourceManager(ResourceInfo.getResourceName(), myAssembly);
			// Publishes a resource manager bound to this assembly in the application context, so
			// it is shared application-wide under APPLICATION_DEVICE_RESMNG.
			app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, rm);

			return frm;
		}

		/// <summary>
		/// デバイスフォームを取得する
		/// </summary>
		/// <returns></returns>
		public override DeviceForm getDeviceForm() {
			// Ignores SESSION_DISPLAYFORM and always builds AVPDeviceForm, like the summary, view
			// and status getters.
			DeviceForm form = new AVPDeviceForm();
			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// ファンクションメニューを取得する
		/// </summary>
		/// <returns></returns>
		public override FunctionMenu getFunctionMenu()
		{
			FunctionMenu form = new AVPFuncMenu();
			int page = 1;
			// Page defaults to 1, and a stored SESSION_MENU_PAGE overrides it: a stored 3 opens
			// the menu on page 3. The stored value must be a boxed int, or the unboxing cast
			// throws InvalidCastException.
			object page_ = app_.getSession().getAttribute(Constant.SESSION_MENU_PAGE);
			if(page_ != null){
				page = (int)page_;
			}
			form.Page = page;
			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// データ一覧(AVPSummaryForm)を取得する
		/// </summary>
		/// <returns></returns>
		public override SeparateSetting getSummary() {
			// Same form class that createProduct returns, but a fresh instance wired to whatever
			// com_ is current.
			SeparateSetting form = new AVPSummary();
			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 仮想メソッド
		/// </summary>
		/// <returns></returns>
		public override SeparateSetting getSeparateSetting()
		{
			SeparateSetting form = null;

			SessionContext ss = app_.getSession();
			// The session attribute must hold a displayForms value. An absent attribute makes the
			// unboxing cast throw.
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			// displayTag yields AVPTAG and displayInputRange yields AVPInputRange.
			switch(disp) {
				case displayForms.displayTag:
					form = new AVPTAG();
					break;
				case displayForms.displayInputRange:
					form = new AVPInputRange();
					break;
				case displayForms.displayFailSafeDir:
					break;
				default:
					break;
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// Report設定画面(AVPViewForm)を取得する
		/// </summary>
		/// <returns></returns>
		public override ViewForm getViewForm() {
			ViewForm form = new AVPView();
			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 状態表示(AVPStatus)を取得する
		/// </summary>
		/// <returns></returns>
		public override StatusForm getStatusForm() {
			StatusForm form = new AVPStatus();
			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 仮想メソッド
		/// </summary>
		/// <returns></returns>
		public override CorrectForm getCorrectForm()
		{
			CorrectForm form = null;

			SessionContext ss = app_.getSession();
			// displayMemo, displayValveSystem and displayCorrectInput map to AVPMemo,
			// AVPValveSystem and AVPCorrectInput respectively.
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			switch(disp) {
				case displayForms.displayMemo:
					form = new AVPMemo();
					break;
				case displayForms.displayValveSystem:
					form = new AVPValveSystem();
					break;
				case displayForms.displayCorrectInput:
					form = new AVPCorrectInput();
					break;
				case displayForms.displayPromNo:
					break;
				case displayForms.displayFlow:
					break;
				default:
					break;
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 仮想メソッド
		/// </summary>
		/// <returns></returns>
		public override TwoColumnsForm getTwoColumnsForm()
		{
			TwoColumnsForm form = null; 

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 仮想メソッド
		/// </summary>
		/// <returns></returns>
		public override HighPressForm getHighPressForm()
		{
			HighPressForm form = null;
			
			return form;
		}

		/// <summary>
		/// 一括設定用ラッパーを生成し返却します。
		/// </summary>
		public override WizardController getWizard() {
			WizardController form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 単位切換えフォーム
		/// </summary>
		/// <returns></returns>
		public override ChooseUnit getChooseUint(){
			// The unit chooser is the only form created here without a ComStack being assigned.
			return new AVPUnit();		
		}



		/// <summary>
		/// 流量表示(AVPFlowForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPFlowForm getAVPForm() {
			// Each AVP-specific getter from here on follows one pattern: it builds its form only
			// when SESSION_DISPLAYFORM names the matching screen, e.g. displayFlow yields AVPFlow,
			// and then attaches the shared com_.
			AVPFlowForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displayFlow) {
				form = new AVPFlow();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}
		
		/// <summary>
		/// 設定流量参照(AVPFlowSetForm)メニューを取得する
		/// </summary>
		/// <returns></returns>
		public AVPSetFlowForm getAVPSetFlowForm() {
			AVPSetFlowForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displaySetFlow) {
				form = new AVPSetFlow();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// カットオフ動作参照(AVPTravelCutOffForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPTravelCutOffForm getAVPTravelCutOff() {
			AVPTravelCutOffForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displayTravelCutOff) {
				form = new AVPTravelCutOff();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// データ格納／リセット(AVPSaveResetForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPSaveResetForm getAVPSaveReset() {
			AVPSaveResetForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displaySaveReset) {
				form = new AVPSaveReset();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// ゼロ／スパン角度参照(AVPZeroSpanAngleForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPZeroSpanAngleForm getAVPZeroSpanAngle() {
			AVPZeroSpanAngleForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displayZeroSpanAngle) {
				form = new AVPZeroSpanAngle();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 制御条件参照(AVPControlConfForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPControlConfForm getAVPControlConf() {
			AVPControlConfForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displayControlConf) {
				form = new AVPControlConf();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// レイノルズ数上限／下限 入力(AVPDEForm)メニューを取得する
		/// </summary>
		/// <returns></returns>
		public AVPDEForm getAVPDE() {
			AVPDEForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displayDE) {
				form = new AVPDE();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// オートセットアップ(AVPAutoSetupForm)メニューを取得する
		/// </summary>
		/// <returns></returns>
		public AVPAutoSetupForm getAVPAutoSetup() {
			AVPAutoSetupForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displayAutoSetup) {
				form = new AVPAutoSetup();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 自動設定表示(AVPAutoSetupDisplayForm)メニューを取得する
		/// </summary>
		/// <returns></returns>
		public AVPAutoSetupDisplayForm getAVPAutoSetupDisplay() {
			AVPAutoSetupDisplayForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displayAutoSetupDisplay) {
				form = new AVPAutoSetupDiplay();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}
		/// <summary>
		/// 疑似信号　信号の手動設定用(AVPDummyInputSignalForm,AVPDummyDriveSignalForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPDummyInputSignalForm getAVPDummyInput() {
			AVPDummyInputSignalForm form = null;

			SessionContext ss = app_.getSession();

			// Three screens share the AVPDummyInputSignalForm type: dummy input, dummy drive and
			// the output-mode screen each map to their own concrete class.
			switch((displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM)) {
				case displayForms.displayDummyInput:
					form = new AVPDummyInputSignal();
					break;
				case displayForms.displayDummyDrive:
					form = new AVPDummyDriveSignal();
					break;

				case displayForms.displayOutputModeGiji:
					form = new AVPOutputModeGiji();
					break;

				default:
					break;
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 設定パラメータ表示(AVPSummary2Form)メニューを取得する
		/// </summary>
		/// <returns></returns>
		public AVPSummary2Form getAVPSummary2() {
			AVPSummary2Form form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displaySummary2) {
				form = new AVPSummary2();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 信号表示(AVPSummaryGraphForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPSummaryGraphForm getAVPSummaryGraph() {
			AVPSummaryGraphForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displaySummaryGraph) {
				form = new AVPSummaryGraph();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// 機器情報(AVPDeviceInformationForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPDeviceInformationForm getAVPDeviceInfomation() {
			AVPDeviceInformationForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displayDeviceInformation) {
				form = new AVPDeviceInformation();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// ゼロ／スパン調整(AVPZeroSpanAdjustForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPZeroSpanAdjustForm getAVPZeroSpanAdjustForm() {
			AVPZeroSpanAdjustForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			if(disp == displayForms.displayZeroSpanAdjust) {
				form = new AVPZeroSpanAdjust();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// AVPTravelTransmissiorForm、AVPCorrectDACForm取得します。
		/// </summary>
		/// <returns></returns>
		public AVPTravelTransmissiorForm getAVPTravelTransmissiorForm() {
			AVPTravelTransmissiorForm form = null;

			SessionContext ss = app_.getSession();

			// The travel transmission and DAC correction screens both come back through the
			// AVPTravelTransmissiorForm type.
			switch((displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM)) {
				case displayForms.displayTravelTransmissor:
					form = new AVPTravelTransmissior();
					break;

				case displayForms.displayCorrectDAC:
					form = new AVPCorrectDAC();
					break;

				default:
					break;
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}
/// <summary>
		/// 故実出力モード設定
		/// </summary>
		/// <returns></returns>
		public AVPDummyInputSignalForm getAVPOutputModeGijiForm() {
			AVPDummyInputSignalForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);


			if(disp==displayForms.displayCorrectDAC)
				form = new AVPOutputModeGiji();

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}
		/// <summary>
		/// 歪補正設定取得
		/// </summary>
		/// <returns></returns>
		public AVPCorrectDACForm getAVPCorrectDACForm() {
			AVPCorrectDACForm form = null;

			SessionContext ss = app_.getSession();

			// The 0 and 100 variants of DAC correction each have their own class, returned as
			// AVPCorrectDACForm.
			switch((displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM)) {
				case displayForms.displayCorrectDAC0:
					form = new AVPCorrectDAC0();
					break;

				case displayForms.displayCorrectDAC100:
					form = new AVPCorrectDAC100();
					break;

				default:
					break;
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}

		/// <summary>
		/// モニタ表示(AVPMonitorForm)を取得する
		/// </summary>
		/// <returns></returns>
		public AVPMonitorForm getAVPMonitorForm() {
			AVPMonitorForm form = null;

			SessionContext ss = app_.getSession();
			displayForms disp = (displayForms)ss.getAttribute(Constant.SESSION_DISPLAYFORM);

			// displayMonitor selects AVPMonitor, which gets the same shared com_ as every other
			// screen.
			if(disp == displayForms.displayMonitor) {
				form = new AVPMonitor();
			}

			form.ComStack = SELRINIAFactory.com_;
			return form;
		}
	}
}
