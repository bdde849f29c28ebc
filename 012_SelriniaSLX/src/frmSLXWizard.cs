/*
 * Shows one wizard step in a borderless 240-pixel-wide form. The step's content comes from a
 * wizard action, which is taken from the session's factory, and its WizardObject, whose exact
 * runtime type picks one of four content panels. On Load the form records the previously active
 * window and gets or reuses the action. It may walk the controller's pad list through modal input
 * pads, then lays out the panel, fills the rows and lets the action show its data. Radio, text box
 * and Send handlers first copy on-screen values back into the wizard object and pad list through
 * setObj, then call the action. selectFlg mutes those handlers while the rows are being refilled,
 * and Closed restores the previous active window.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
//カスタムコントロールを使う場合はusingを追加する
using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;



namespace Selrinia.SLX
{
	/// <summary>
	/// The form keeps action_, wizardController and obj as shared state. initialize sets them, and
	/// the layout, fill and event methods all read them afterwards, so none of those methods may
	/// run before Load has finished initialize.
	/// </summary>
	public class frmSLXWizard : System.Windows.Forms.Form {

		// 初期化処理完了フラグ
		private bool iniFlag_ = false;
		/// <summary>
		/// Application-wide resource manager, fetched from the application context. setCaption
		/// reads the button texts from it, so each constructor assigns it before calling
		/// setCaption.
		/// </summary>
		private System.Resources.ResourceManager rm;

		//アプリケーションコンテキスト
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
		
		//セッションコンテキスト格納用
		private SessionContext session_;

		// フォーム遷移時の選択フラグ
		private bool selectFlg = true;

		/// <summary>
		/// The same object as action_, typed as WizardController. It is assigned only in
		/// initialize's branch that creates the action from the factory.
		/// </summary>
		WizardController wizardController;

		//コントロールオブジェクト
		object obj;

		/// <summary>
		/// Captions copied by the second constructor. Slots 0 to 4 hold middle-label captions 0 to
		/// 4, and slots 5 and 6 hold right-label captions 3 and 4. initialize passes slots 0 to 5
		/// to the controller, with slot 5 going to Unit.
		/// </summary>
		private string[] str = new string[7];
		
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.Resources.ResourceManager resources; 
		/// <summary>
		/// The window that was active in the application context when Load ran. Closed writes it
		/// back.
		/// </summary>
		private System.Windows.Forms.Form prev_;

		// 画面遷移時、Focus()がGotFocusを走らせないための制御フラグ
		private bool InTransitionFlg_ = false;

		//アクションを生成するのに使用
		public FormBase Action
		{ 
			// The setter casts the value to SeparateSetting, so any other FormBase subtype throws
			// InvalidCastException. It also points the action's curForm back at this form.
			set 
			{
				action_ = (SeparateSetting)value;
				value.curForm = this;
			}
			get
			{ 	return action_;
			}
		}
		/// <summary>
		/// Wizard action. When it is still null at initialize, it is taken from the factory and
		/// published in the session under SESSION_ACTION.
		/// </summary>
		private FormBase action_ = null;
		private System.Windows.Forms.Label lblSubtitle;
		private System.Windows.Forms.RadioButton rdo1;
		private System.Windows.Forms.RadioButton rdo2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnNext;
		/// <summary>
		/// Shared menu helper. Each constructor hands this form to it after the form's own controls
		/// have been created.
		/// </summary>
		private menuBase menuBase_ = new menuBase();
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.ComboBox cmbUnit;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelCombo;
		private System.Windows.Forms.Panel panelComboPicture;
		private System.Windows.Forms.Panel panelComboFormList;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelComboRadio;
		private System.Windows.Forms.TextBox txtRadio5;
		private System.Windows.Forms.TextBox txtRadio4;
		private System.Windows.Forms.TextBox txtRadio3;
		private System.Windows.Forms.TextBox txtRadio2;
		private System.Windows.Forms.TextBox txtRadio1;
		private System.Windows.Forms.Label lblRadioRight5;
		private System.Windows.Forms.Label lblRadioRight4;
		private System.Windows.Forms.Label lblRadioRight3;
		private System.Windows.Forms.Label lblRadioRight2;
		private System.Windows.Forms.Label lblRadioRight1;
		private System.Windows.Forms.Label lblRadio5;
		private System.Windows.Forms.Label lblRadio4;
		private System.Windows.Forms.Label lblRadio3;
		private System.Windows.Forms.Label lblRadio2;
		private System.Windows.Forms.Label lblRadio1;
		private System.Windows.Forms.Label lblRadioMid3;
		private System.Windows.Forms.Label lblRadioMid4;
		private System.Windows.Forms.Label lblRadioMid2;
		private System.Windows.Forms.Label lblRadioMid1;
		private System.Windows.Forms.Label lblRadioMid5;
		/// <summary>
		/// Copied from SeparateSetting.Sw_ver and passed to the controller as Wizard_sw_ver. It
		/// stays 0 when the parameterless constructor is used.
		/// </summary>
		private byte frm_sw_ver;

		/// <summary>
		/// Builds the controls, attaches the menu and sets the default captions. The str slots stay
		/// null, so the controller later receives null middle captions and a null Unit.
		/// </summary>
		public frmSLXWizard()
		{
			InitializeComponent();

			Type thisType = this.GetType();
			System.Reflection.Assembly assem = thisType.Assembly;

			rm= (System.Resources.ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG );

			menuBase_.InitializeComponent( this );

			setCaption();
		}

		/// <summary>
		/// Works like the default constructor, but also copies captions and the version from
		/// separateSetting before setCaption. A null separateSetting throws NullReferenceException
		/// at the first getMidLabelCaption call.
		/// </summary>
		public frmSLXWizard( SeparateSetting separateSetting )
		{
			InitializeComponent();

			Type thisType = this.GetType();
			System.Reflection.Assembly assem = thisType.Assembly;
			
			rm = (System.Resources.ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG );

			menuBase_.InitializeComponent( this );

			// Each caption is copied only when non-null. For example, if getMidLabelCaption(2)
			// returns null, str[2] stays null and SeparateMidCaption3 is later set to null.
			if ( null != separateSetting.getMidLabelCaption( 0 ) )		str[ 0 ] = separateSetting.getMidLabelCaption( 0 );
			if ( null != separateSetting.getMidLabelCaption( 1 ) )		str[ 1 ] = separateSetting.getMidLabelCaption( 1 );
			if ( null != separateSetting.getMidLabelCaption( 2 ) )		str[ 2 ] = separateSetting.getMidLabelCaption( 2 );
			if ( null != separateSetting.getMidLabelCaption( 3 ) )		str[ 3 ] = separateSetting.getMidLabelCaption( 3 );
			if ( null != separateSetting.getMidLabelCaption( 4 ) )		str[ 4 ] = separateSetting.getMidLabelCaption( 4 );
			if ( null != separateSetting.getRightLabelCaption( 3 ) )	str[ 5 ] = separateSetting.getRightLabelCaption( 3);
			if ( null != separateSetting.getRightLabelCaption( 4 ) )	str[ 6 ] = separateSetting.getRightLabelCaption( 4 );
			frm_sw_ver = separateSetting.Sw_ver;
			setCaption();
		}

		
		/// <summary>
		/// Load asks OperateWindow for a 240x320 window at the origin and makes this form the
		/// active window while remembering the previous one. Only then does it build the step
		/// through initialize.
		/// </summary>
		private void frmSLXWizard_Load(object sender, System.EventArgs e)
		{
			Type thisType = this.GetType();
			System.Reflection.Assembly assem = thisType.Assembly;

			rm= (System.Resources.ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG );

			OperateWindow.InitWindow2( 0, 0, 240, 320 );
			session_ = app_.getSession();
			// The previous active window has to be read before this form overwrites it. Otherwise
			// Closed would restore this form instead of its predecessor.
			prev_ = (System.Windows.Forms.Form)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_ACTIVEWINDOW );
			app_.setAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_ACTIVEWINDOW, this );

			initialize();
		}
		
		/// <summary>
		/// Builds the step in a fixed order: get the action, run any input pads, then either close
		/// with Cancel or lay out, fill and show the step. InTransitionFlg_ is held true for the
		/// whole run so the GotFocus handler stays inert.
		/// </summary>
		private void initialize()
		{
			System.Resources.ResourceManager deviceRM =
				(System.Resources.ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG );
			session_ = app_.getSession();

			// 初期化時はGotFocusでの処理を抑止
			InTransitionFlg_ = true;

			// A new action is fetched only when none was set through Action. The captions and
			// version are pushed into it before it is stored in the session, so later readers of
			// SESSION_ACTION see them.
			if(action_ == null)
			{
				action_ = getAction();
				wizardController = (WizardController)action_;

				wizardController.SeparateMidCaption1	= str[0];
				wizardController.SeparateMidCaption2	= str[1];
				wizardController.SeparateMidCaption3	= str[2];
				wizardController.SeparateMidCaption4	= str[3];
				wizardController.SeparateMidCaption5	= str[4];
				wizardController.Unit					= str[5];

				wizardController.Wizard_sw_ver			= frm_sw_ver;

				session_.setAttribute( Constant.SESSION_ACTION, action_ );
			}
			// obj is read here and read again inside the loop below, because a cancelled pad makes
			// the controller replace its WizardObject.
			obj = wizardController.WizardObject;

			bool inputPadFlg = true;
			// Pads open one after another, only when the list is non-empty and
			// InputPadShowInWizard is true. The first pad that is not accepted clears the list,
			// sends menu code 99 to the controller, rereads WizardObject and stops the loop, so
			// later pads are not shown.
			if ( null != wizardController.WizardPadList && 0 != wizardController.WizardPadList.Count && wizardController.InputPadShowInWizard ) {
				WizardPadInfo padInfo = null;
				for ( int i = 0; i < wizardController.WizardPadList.Count; i++ ) {
					padInfo = new WizardPadInfo();
					padInfo = ( WizardPadInfo )wizardController.WizardPadList[ i ];

					inputPadFlg = padOpen( padInfo );
					if( ! inputPadFlg ) {
						wizardController.WizardPadList = null;
						wizardController.btnMenu_Click( 99 );
						obj = wizardController.WizardObject;
						break;
					}
				}
			}

			// The form closes with Cancel without being built only when a pad was not accepted and
			// lblTitle's text equals device resource string 10057. A rejected pad under any other
			// title still leads to the normal build below.
			if ( false == inputPadFlg && lblTitle.Text.Equals( deviceRM.GetString( "10057" ) ) ) { //キャリブレーションウィザード1(キーインが手動キャンセルだったら)
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
			else {
				// The order matters. The panel for obj's type is arranged first, then the action
				// draws its design, then the rows are filled from obj, and only after Update does
				// the action's show run.
				operatePanle();
				action_.curForm = this;
				action_.designDisplay();
				initializeCalibrationWizardForm();
				this.Update();

				// アクションの初期処理（データアクセス）
				action_.show();
				// Focus raises GotFocus while InTransitionFlg_ is still true, so the GotFocus
				// handler returns at once for this call.
				this.Focus();
			}

			// 遷移フラグをクリアしてGotFocusを動作可能に
			InTransitionFlg_ = false;
		}

		/// <summary>
		/// ファクトリよりActionクラスを取得し返す
		/// </summary>
		/// <returns>form</returns>
		private FormBase getAction() 
		{
			FormBase retForm = null;
			
			//ファクトリーオブジェクト取得
			SELRINIAFactory factory = (SELRINIAFactory)session_.getAttribute( Selrinia.Comm.SFCabst.Constant.SESSION_FACTORY );

			// Uses the SELRINIAFactory stored in the session under SESSION_FACTORY. session_ must
			// already be set, which initialize does just before calling this.
			retForm = factory.getWizard();
			return retForm;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.resources = new System.Resources.ResourceManager(typeof(Selrinia.SLX.frmSLXWizard));
			this.lblSubtitle = new System.Windows.Forms.Label();
			this.rdo1 = new System.Windows.Forms.RadioButton();
			this.rdo2 = new System.Windows.Forms.RadioButton();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lblUnit = new System.Windows.Forms.Label();
			this.cmbUnit = new System.Windows.Forms.ComboBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelCombo = new System.Windows.Forms.Panel();
			this.panelComboPicture = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelComboFormList = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.panelComboRadio = new System.Windows.Forms.Panel();
			this.lblRadioMid5 = new System.Windows.Forms.Label();
			this.lblRadioMid1 = new System.Windows.Forms.Label();
			this.lblRadioMid2 = new System.Windows.Forms.Label();
			this.lblRadioMid4 = new System.Windows.Forms.Label();
			this.lblRadioMid3 = new System.Windows.Forms.Label();
			this.txtRadio5 = new System.Windows.Forms.TextBox();
			this.txtRadio4 = new System.Windows.Forms.TextBox();
			this.txtRadio3 = new System.Windows.Forms.TextBox();
			this.txtRadio2 = new System.Windows.Forms.TextBox();
			this.txtRadio1 = new System.Windows.Forms.TextBox();
			this.lblRadioRight5 = new System.Windows.Forms.Label();
			this.lblRadioRight4 = new System.Windows.Forms.Label();
			this.lblRadioRight3 = new System.Windows.Forms.Label();
			this.lblRadioRight2 = new System.Windows.Forms.Label();
			this.lblRadioRight1 = new System.Windows.Forms.Label();
			this.lblRadio5 = new System.Windows.Forms.Label();
			this.lblRadio4 = new System.Windows.Forms.Label();
			this.lblRadio3 = new System.Windows.Forms.Label();
			this.lblRadio2 = new System.Windows.Forms.Label();
			this.lblRadio1 = new System.Windows.Forms.Label();
			this.lblSubtitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.5F);
			this.lblSubtitle.Location = new System.Drawing.Point(0, 32);
			this.lblSubtitle.Size = new System.Drawing.Size(240, 20);
			this.rdo1.Checked = true;
			this.rdo1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.rdo1.Location = new System.Drawing.Point(30, 64);
			this.rdo1.Size = new System.Drawing.Size(170, 20);
			this.rdo1.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			this.rdo2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.rdo2.Location = new System.Drawing.Point(30, 88);
			this.rdo2.Size = new System.Drawing.Size(170, 20);
			this.rdo2.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.btnCancel.Location = new System.Drawing.Point(8, 120);
			this.btnCancel.Size = new System.Drawing.Size(83, 20);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnNext.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.btnNext.Location = new System.Drawing.Point(96, 120);
			this.btnNext.Size = new System.Drawing.Size(136, 20);
			this.btnSend.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.btnSend.Location = new System.Drawing.Point(96, 176);
			this.btnSend.Size = new System.Drawing.Size(136, 20);
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label1.Location = new System.Drawing.Point(0, 64);
			this.label1.Size = new System.Drawing.Size(88, 20);
			this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label2.Location = new System.Drawing.Point(88, 64);
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label3.Location = new System.Drawing.Point(176, 64);
			this.label3.Size = new System.Drawing.Size(88, 20);
			this.label4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label4.Location = new System.Drawing.Point(0, 88);
			this.label4.Size = new System.Drawing.Size(88, 20);
			this.label5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label5.Location = new System.Drawing.Point(88, 88);
			this.label5.Size = new System.Drawing.Size(88, 20);
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label6.Location = new System.Drawing.Point(176, 88);
			this.label6.Size = new System.Drawing.Size(88, 20);
			this.label7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label7.Location = new System.Drawing.Point(0, 112);
			this.label7.Size = new System.Drawing.Size(88, 20);
			this.label8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label8.Location = new System.Drawing.Point(88, 112);
			this.label8.Size = new System.Drawing.Size(88, 20);
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label9.Location = new System.Drawing.Point(176, 112);
			this.label9.Size = new System.Drawing.Size(88, 20);
			this.label10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label10.Location = new System.Drawing.Point(0, 136);
			this.label10.Size = new System.Drawing.Size(88, 20);
			this.label11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label11.Location = new System.Drawing.Point(88, 136);
			this.label11.Size = new System.Drawing.Size(88, 20);
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.label12.Location = new System.Drawing.Point(176, 136);
			this.label12.Size = new System.Drawing.Size(88, 20);
			this.lblUnit.Font = new System.Drawing.Font("ＭＳ ゴシック", 8F);
			this.lblUnit.Location = new System.Drawing.Point(48, 116);
			this.lblUnit.Size = new System.Drawing.Size(80, 20);
			this.cmbUnit.Font = new System.Drawing.Font("ＭＳ ゴシック", 8F);
			this.cmbUnit.Location = new System.Drawing.Point(128, 112);
			this.cmbUnit.Size = new System.Drawing.Size(104, 21);
			this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.cmbUnit_SelectIndexChanged);
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F);
			this.lblUser.Location = new System.Drawing.Point(136, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F);
			this.lblTitle.Location = new System.Drawing.Point(0, 8);
			this.lblTitle.Size = new System.Drawing.Size(143, 16);
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			this.panelCombo.Location = new System.Drawing.Point(0, 24);
			this.panelCombo.Size = new System.Drawing.Size(240, 264);
			this.panelComboPicture.Controls.Add(this.pictureBox1);
			this.panelComboPicture.Location = new System.Drawing.Point(0, 24);
			this.panelComboPicture.Size = new System.Drawing.Size(240, 264);
			this.pictureBox1.Location = new System.Drawing.Point(24, 112);
			this.pictureBox1.Size = new System.Drawing.Size(192, 96);
			this.panelComboFormList.Location = new System.Drawing.Point(0, 24);
			this.panelComboFormList.Size = new System.Drawing.Size(240, 264);
			this.imageList1.Images.Add(((System.Drawing.Image)(this.resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(this.resources.GetObject("resource1"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(this.resources.GetObject("resource2"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(this.resources.GetObject("resource3"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(this.resources.GetObject("resource4"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(this.resources.GetObject("resource5"))));
			this.imageList1.ImageSize = new System.Drawing.Size(192, 96);
			this.panelComboRadio.Controls.Add(this.lblRadioMid5);
			this.panelComboRadio.Controls.Add(this.lblRadioMid1);
			this.panelComboRadio.Controls.Add(this.lblRadioMid2);
			this.panelComboRadio.Controls.Add(this.lblRadioMid4);
			this.panelComboRadio.Controls.Add(this.lblRadioMid3);
			this.panelComboRadio.Controls.Add(this.txtRadio5);
			this.panelComboRadio.Controls.Add(this.txtRadio4);
			this.panelComboRadio.Controls.Add(this.txtRadio3);
			this.panelComboRadio.Controls.Add(this.txtRadio2);
			this.panelComboRadio.Controls.Add(this.txtRadio1);
			this.panelComboRadio.Controls.Add(this.lblRadioRight5);
			this.panelComboRadio.Controls.Add(this.lblRadioRight4);
			this.panelComboRadio.Controls.Add(this.lblRadioRight3);
			this.panelComboRadio.Controls.Add(this.lblRadioRight2);
			this.panelComboRadio.Controls.Add(this.lblRadioRight1);
			this.panelComboRadio.Controls.Add(this.lblRadio5);
			this.panelComboRadio.Controls.Add(this.lblRadio4);
			this.panelComboRadio.Controls.Add(this.lblRadio3);
			this.panelComboRadio.Controls.Add(this.lblRadio2);
			this.panelComboRadio.Controls.Add(this.lblRadio1);
			this.panelComboRadio.Location = new System.Drawing.Point(0, 24);
			this.panelComboRadio.Size = new System.Drawing.Size(240, 264);
			this.lblRadioMid5.Location = new System.Drawing.Point(120, 210);
			this.lblRadioMid5.Size = new System.Drawing.Size(60, 20);
			this.lblRadioMid1.Location = new System.Drawing.Point(120, 114);
			this.lblRadioMid1.Size = new System.Drawing.Size(60, 20);
			this.lblRadioMid2.Location = new System.Drawing.Point(120, 138);
			this.lblRadioMid2.Size = new System.Drawing.Size(60, 20);
			this.lblRadioMid4.Location = new System.Drawing.Point(120, 186);
			this.lblRadioMid4.Size = new System.Drawing.Size(60, 20);
			this.lblRadioMid3.Location = new System.Drawing.Point(120, 162);
			this.lblRadioMid3.Size = new System.Drawing.Size(60, 20);
			this.txtRadio5.Location = new System.Drawing.Point(120, 210);
			this.txtRadio5.Size = new System.Drawing.Size(60, 19);
			this.txtRadio5.Text = "";
			this.txtRadio5.LostFocus += new System.EventHandler(this.txtRadio5_LostFocus);
			this.txtRadio5.GotFocus += new System.EventHandler(this.txtRadio5_GotFocus);
			this.txtRadio4.Location = new System.Drawing.Point(120, 186);
			this.txtRadio4.Size = new System.Drawing.Size(60, 19);
			this.txtRadio4.Text = "";
			this.txtRadio4.LostFocus += new System.EventHandler(this.txtRadio4_LostFocus);
			this.txtRadio4.GotFocus += new System.EventHandler(this.txtRadio4_GotFocus);
			this.txtRadio3.Location = new System.Drawing.Point(120, 162);
			this.txtRadio3.Size = new System.Drawing.Size(60, 19);
			this.txtRadio3.Text = "";
			this.txtRadio3.LostFocus += new System.EventHandler(this.txtRadio3_LostFocus);
			this.txtRadio3.GotFocus += new System.EventHandler(this.txtRadio3_GotFocus);
			this.txtRadio2.Location = new System.Drawing.Point(120, 138);
			this.txtRadio2.Size = new System.Drawing.Size(60, 19);
			this.txtRadio2.Text = "";
			this.txtRadio2.LostFocus += new System.EventHandler(this.txtRadio2_LostFocus);
			this.txtRadio2.GotFocus += new System.EventHandler(this.txtRadio2_GotFocus);
			this.txtRadio1.Location = new System.Drawing.Point(120, 114);
			this.txtRadio1.Size = new System.Drawing.Size(60, 19);
			this.txtRadio1.Text = "";
			this.txtRadio1.LostFocus += new System.EventHandler(this.txtRadio1_LostFocus);
			this.txtRadio1.GotFocus += new System.EventHandler(this.txtRadio1_GotFocus);
			this.lblRadioRight5.Location = new System.Drawing.Point(192, 210);
			this.lblRadioRight5.Size = new System.Drawing.Size(32, 20);
			this.lblRadioRight4.Location = new System.Drawing.Point(192, 186);
			this.lblRadioRight4.Size = new System.Drawing.Size(32, 20);
			this.lblRadioRight3.Location = new System.Drawing.Point(192, 162);
			this.lblRadioRight3.Size = new System.Drawing.Size(32, 20);
			this.lblRadioRight2.Location = new System.Drawing.Point(192, 138);
			this.lblRadioRight2.Size = new System.Drawing.Size(32, 20);
			this.lblRadioRight1.Location = new System.Drawing.Point(192, 114);
			this.lblRadioRight1.Size = new System.Drawing.Size(32, 20);
			this.lblRadio5.Location = new System.Drawing.Point(4, 210);
			this.lblRadio4.Location = new System.Drawing.Point(4, 186);
			this.lblRadio3.Location = new System.Drawing.Point(4, 162);
			this.lblRadio2.Location = new System.Drawing.Point(4, 138);
			this.lblRadio1.Location = new System.Drawing.Point(4, 114);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(240, 293);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelComboRadio);
			this.Controls.Add(this.panelComboPicture);
			this.Controls.Add(this.panelCombo);
			this.Controls.Add(this.panelComboFormList);
			this.GotFocus += new System.EventHandler(this.frmSLXWizard_GotFocus);
			this.Load += new System.EventHandler(this.frmSLXWizard_Load);
			this.Closed += new System.EventHandler(this.frmSLXWizard_Closed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmSLXWizard_Paint);

		}
		#endregion

		#region 初期化処理 //追加

		/// <summary>
		/// キャリブレーションウィザードフォーム初期化メソッド
		/// </summary>
		private void initializeCalibrationWizardForm() {
			// selectFlg is cleared while the controls are rewritten, so that setting rdo1 and rdo2
			// Checked below does not run rdo_CheckedChanged and call back into the action. It is
			// set to true again at the end.
			selectFlg = false;
			System.Resources.ResourceManager deviceRM =
				(System.Resources.ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG );
			
			//タイトル、ユーザー名設定
			lblTitle.Text = wizardController.Title;

			// The user name is read only when a session exists; otherwise lblUser keeps its
			// previous text.
			if( session_ != null ) {
				lblUser.Text = ( string )session_.getAttribute( Selrinia.Comm.SFCabst.Constant.SESSION_USERNAME );
			}

			// This method expects obj to be a WizardComboRadio; with any other wizard type the
			// cast throws InvalidCastException.
			WizardComboRadio wizardComboRadio =	(WizardComboRadio)obj;
			
			ArrayList formList = wizardComboRadio.formList;
			lblSubtitle.Text	= wizardComboRadio.Title;
			rdo1.Text			= wizardComboRadio.Rad1Text;
			rdo2.Text			= wizardComboRadio.Rad2Text;
			// rdo1 is checked only when SelectedValue equals rdo1's text, and every other value
			// checks rdo2. SelectedValue must not be null.
			if( wizardComboRadio.SelectedValue.Equals( rdo1.Text ) )
			{
				rdo1.Checked = true;
				rdo2.Checked = false;
			}
			else
			{
				rdo1.Checked = false;
				rdo2.Checked = true;
			}
			btnCancel.Text		= wizardComboRadio.LeftButtonText;
			btnSend.Text		= wizardComboRadio.RightButtonText;

			// formList entries 0 to 4 fill rows 1 to 5; entries past index 4 are ignored, and rows
			// with no entry keep their old contents. Rows 1, 2 and 5 show their value in an
			// editable text box, while rows 3 and 4 show it in a read-only middle label.
			for ( int i = 0; i < formList.Count; i++ )
			{
				WizardComboFormSLX wzFormSLX = (WizardComboFormSLX)formList[i];
				
				if( i == 0 ) {
					txtRadio1.Visible			= wzFormSLX.Visible;
					lblRadioMid1.Visible		= false;
					lblRadio1.Text		= wzFormSLX.lblTitle;
					txtRadio1.Text		= wzFormSLX.lblValue;
					lblRadioRight1.Text	= wzFormSLX.lblUnit;
				}
				else if( i == 1 ) {
					txtRadio2.Visible			= wzFormSLX.Visible;
					lblRadioMid2.Visible		= false;
					lblRadio2.Text		= wzFormSLX.lblTitle;
					txtRadio2.Text		= wzFormSLX.lblValue;
					lblRadioRight2.Text	= wzFormSLX.lblUnit;
				}
				else if( i == 2 ) {
					txtRadio3.Visible			= false;
					lblRadioMid3.Visible		= wzFormSLX.Visible;
					lblRadio3.Text		= wzFormSLX.lblTitle;
					lblRadioMid3.Text	= wzFormSLX.lblValue;
					lblRadioRight3.Text	= wzFormSLX.lblUnit;
				}
				else if( i == 3 ) {
					// Only rows 4 and 5 also switch the visibility of their title label with the
					// entry's Visible flag.
					lblRadio4.Visible			= wzFormSLX.Visible;
					txtRadio4.Visible			= false;
					lblRadioMid4.Visible		= wzFormSLX.Visible;
					lblRadio4.Text		= wzFormSLX.lblTitle;
					lblRadioMid4.Text	= wzFormSLX.lblValue;
					lblRadioRight4.Text	= wzFormSLX.lblUnit;
					
					// When the OS language matches PRM_LANG_US, the row-4 title uses 7.75pt;
					// otherwise it uses 9.75pt. Row 5 follows the same rule below.
					if( Selrinia.Comm.SFCabst.Constant.PRM_LANG_US.Equals( Selrinia.Comm.SFCabst.StringUtil.GetOsLanguage() ) ) {
						lblRadio4.Font	= new System.Drawing.Font( "ＭＳ ゴシック", 7.75f );
					}
					else {
						lblRadio4.Font	= new System.Drawing.Font( "ＭＳ ゴシック", 9.75f );
					}
				}
				else if( i == 4 ) {
					lblRadio5.Visible			= wzFormSLX.Visible;
					txtRadio5.Visible			= wzFormSLX.Visible;
					lblRadioMid5.Visible		= false;
					lblRadio5.Text		= wzFormSLX.lblTitle;
					txtRadio5.Text		= wzFormSLX.lblValue;
					lblRadioRight5.Text	= wzFormSLX.lblUnit;
					if( Selrinia.Comm.SFCabst.Constant.PRM_LANG_US.Equals( Selrinia.Comm.SFCabst.StringUtil.GetOsLanguage() ) ) {
						lblRadio5.Font	= new System.Drawing.Font( "ＭＳ ゴシック", 7.75f );
					}
					else {
						lblRadio5.Font	= new System.Drawing.Font( "ＭＳ ゴシック", 9.75f );
					}
				}
			}
			// Re-enables the radio and text box handlers now that every control holds its final
			// value.
			selectFlg = true;
		}

		#endregion

		#region メッセージ設定 //追加

		/// <summary>
		/// ボタン、ラベルに文言設定
		/// </summary>
		private void setCaption() {
			// Default button texts come from the application resource manager. The title and the
			// form caption are blanked until initializeCalibrationWizardForm sets the title from
			// the controller.
			btnCancel.Text = rm.GetString( "00005" );
			btnNext.Text = rm.GetString( "00134" );
			btnSend.Text = rm.GetString( "00089" );
			lblTitle.Text = "";
			this.Text = "";
		}

		#endregion

		#region パネル操作メソッド //追加

		/// <summary>
		/// パネル操作
		/// </summary>
		private void operatePanle() {
			// Exactly one content panel is made visible, chosen by obj's exact runtime type;
			// GetType().Equals does not match subclasses. The shared subtitle, radio and button
			// controls are added to the chosen panel, and in WinForms adding a control moves it
			// out of its previous parent.
			if (obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo))) {
				btnCancel.Location = new System.Drawing.Point(8, 176);
				btnNext.Location = new System.Drawing.Point(96, 176);

				this.panelCombo.Controls.Add( lblSubtitle );
				this.panelCombo.Controls.Add( rdo1 );
				this.panelCombo.Controls.Add( rdo2 );
				this.panelCombo.Controls.Add( lblUnit );
				this.panelCombo.Controls.Add( cmbUnit );

				this.panelCombo.Controls.Add( btnCancel );
				this.panelCombo.Controls.Add( btnNext );

				this.panelCombo.Size	= new System.Drawing.Size( 240, 120 );
				// Every content panel is placed at top 34, below the 24-pixel header panel1.
				this.panelCombo.Top		= 34;
				this.panelCombo.Left	= 0;
				this.panelCombo.Width	= 240;
				this.panelCombo.Height	= 264;

				this.panelCombo.Visible			= true;
				this.panelComboPicture.Visible	= false;
				this.panelComboFormList.Visible = false;
				this.panelComboRadio.Visible = false;
				return;
			}
			else if (obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture))) {
				btnCancel.Location 	= new System.Drawing.Point( 8, 210 );
				btnNext.Location 	= new System.Drawing.Point( 96, 210 );
				
				this.panelComboPicture.Controls.Add( lblSubtitle );
				this.panelComboPicture.Controls.Add( rdo1 );
				this.panelComboPicture.Controls.Add( rdo2 );

				this.panelComboPicture.Controls.Add( btnCancel );
				this.panelComboPicture.Controls.Add( btnNext );

				this.panelComboPicture.Top		= 34;
				this.panelComboPicture.Left		= 0;
				this.panelComboPicture.Width	= 240;
				this.panelComboPicture.Height 	= 264;

				this.panelComboPicture.Visible	= true;
				this.panelCombo.Visible			= false;
				this.panelComboFormList.Visible = false;
				this.panelComboRadio.Visible = false;
				return;
			}
			else if (obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboFormList))) {
				// The form-list layout uses Send in place of Next. Each of up to four formList
				// entries adds one row of three labels: a left label, a right-aligned middle label
				// and a right label. Entries past the fourth add nothing, and every entry must
				// cast to WizardComboForm.
				btnCancel.Location 	= new System.Drawing.Point( 8, 176 );
				btnSend.Location 	= new System.Drawing.Point( 96, 176 );
				
				Selrinia.Comm.SFCabst.WizardComboFormList wizardComboFormList = (Selrinia.Comm.SFCabst.WizardComboFormList)obj;
				ArrayList formList = wizardComboFormList.formList;

				this.panelComboFormList.Controls.Add( lblSubtitle );
				this.panelComboFormList.Controls.Add( btnCancel );
				this.panelComboFormList.Controls.Add( btnSend );
				for ( int i = 0; i < formList.Count; i++ )
				{
					Selrinia.Comm.SFCabst.WizardComboForm wzForm = (Selrinia.Comm.SFCabst.WizardComboForm)formList[i];
					if( i == 0 ) {
						this.panelComboFormList.Controls.Add( label3 );
						this.panelComboFormList.Controls.Add( label2 );
						this.panelComboFormList.Controls.Add( label1 );
					}
					else if( i == 1 ) {
						this.panelComboFormList.Controls.Add( label6 );
						this.panelComboFormList.Controls.Add( label5 );
						this.panelComboFormList.Controls.Add( label4 );
					}
					else if( i == 2 ) {
						this.panelComboFormList.Controls.Add( label9 );
						this.panelComboFormList.Controls.Add( label8 );
						this.panelComboFormList.Controls.Add( label7 );
					}
					else if( i == 3 ) {
						this.panelComboFormList.Controls.Add( label12 );
						this.panelComboFormList.Controls.Add( label11 );
						this.panelComboFormList.Controls.Add( label10 );
					}
				}

				// This branch does not return, unlike the two branches above, but the remaining
				// branch cannot also match, so the result is the same.
				this.panelComboFormList.Top		= 34;
				this.panelComboFormList.Left	= 0;
				this.panelComboFormList.Width	= 240;
				this.panelComboFormList.Height	= 264;

				this.panelComboFormList.Visible = true;
				this.btnNext.Visible = false;
				this.btnSend.Visible = true;
				this.panelCombo.Visible			= false;
				this.panelComboPicture.Visible	= false;
				this.panelComboRadio.Visible = false;
			}
			else if (obj.GetType().Equals(typeof(WizardComboRadio))) {
				WizardComboRadio wizardComboRadio = (WizardComboRadio)obj;
				ArrayList formList = wizardComboRadio.formList;
				
				// The subtitle and radios move to the top of the panel, and the buttons go to
				// y=234. That is below the five rows, which sit 24 pixels apart from y=114 to
				// y=210.
				lblSubtitle.Location = new System.Drawing.Point( 0, 18 );
				rdo1.Location = new System.Drawing.Point( 0, 42 );
				rdo2.Location = new System.Drawing.Point( 0, 66 );
				btnCancel.Location 	= new System.Drawing.Point( 8, 234 );
				btnSend.Location 	= new System.Drawing.Point( 96, 234 );

				this.panelComboRadio.Controls.Add( lblSubtitle );
				this.panelComboRadio.Controls.Add( btnCancel );
				this.panelComboRadio.Controls.Add( btnSend );
				this.panelComboRadio.Controls.Add( rdo1 );
				this.panelComboRadio.Controls.Add( rdo2 );
								
				// Each formList entry up to the fifth adds its row's title, text box, middle label
				// and right label. The text box and middle label share a position, and
				// initializeCalibrationWizardForm decides which of the two is visible.
				for ( int i = 0; i < formList.Count; i++ )
				{
					Selrinia.Comm.SFCabst.WizardComboForm wzForm = (Selrinia.Comm.SFCabst.WizardComboForm)formList[i];
					if( i == 0 ) {
						this.panelComboRadio.Controls.Add( lblRadio1 );
						this.panelComboRadio.Controls.Add( txtRadio1 );
						this.panelComboRadio.Controls.Add( lblRadioMid1 );
						this.panelComboRadio.Controls.Add( lblRadioRight1 );
					}
					else if( i == 1 ) {
						this.panelComboRadio.Controls.Add( lblRadio2 );
						this.panelComboRadio.Controls.Add( txtRadio2 );
						this.panelComboRadio.Controls.Add( lblRadioMid2 );
						this.panelComboRadio.Controls.Add( lblRadioRight2 );
					}
					else if( i == 2 ) {
						this.panelComboRadio.Controls.Add( lblRadio3 );
						this.panelComboRadio.Controls.Add( txtRadio3 );
						this.panelComboRadio.Controls.Add( lblRadioMid3 );
						this.panelComboRadio.Controls.Add( lblRadioRight3 );
					}
					else if( i == 3 ) {
						this.panelComboRadio.Controls.Add( lblRadio4 );
						this.panelComboRadio.Controls.Add( txtRadio4 );
						this.panelComboRadio.Controls.Add( lblRadioMid4 );
						this.panelComboRadio.Controls.Add( lblRadioRight4 );
					}
					else if( i == 4 ) {
						this.panelComboRadio.Controls.Add( lblRadio5 );
						this.panelComboRadio.Controls.Add( txtRadio5 );
						this.panelComboRadio.Controls.Add( lblRadioMid5 );
						this.panelComboRadio.Controls.Add( lblRadioRight5 );
					}
				}
				
				this.panelComboRadio.Top		= 34;
				this.panelComboRadio.Left	= 0;
				this.panelComboRadio.Width	= 240;
				this.panelComboRadio.Height	= 264;

				this.btnNext.Visible = false;
				this.btnSend.Visible = true;
				this.panelCombo.Visible			= false;
				this.panelComboPicture.Visible	= false;
				this.panelComboFormList.Visible = false;
				this.panelComboRadio.Visible = true;
			}
		}

		#endregion 

		#region 入力パッド起動 //追加

		/// <summary>
		/// 入力パッド起動
		/// </summary>
		/// <returns>正常終了：true、異常終了：false</returns>
		private bool padOpen( Selrinia.Comm.SFCabst.WizardPadInfo wizardPadInfo )
		{
			// Opens a modal input pad configured from wizardPadInfo. An accepted value is written
			// to PadInput and true is returned. Any other dialog result clears PadInput and
			// returns false.
			bool retBool = true;

			//入力パッドのフォーム
			Selrinia.Comm.SELRINIA.frmInputPad frmInputNum = new Selrinia.Comm.SELRINIA.frmInputPad();

			//変数・項目名設定
			frmInputNum.Title		= wizardPadInfo.PadTitle;
			frmInputNum.Midashi		= wizardPadInfo.PadMidashi;
			frmInputNum.User		= wizardPadInfo.PadUser;
			frmInputNum.inputMode	= wizardPadInfo.PadMode;
			// InputDigit is applied only when non-empty. Convert.ToInt32 throws FormatException on
			// text that is not an integer.
			if( wizardPadInfo.InputDigit != null && wizardPadInfo.InputDigit != "" ) {
				frmInputNum.inputDigit = Convert.ToInt32( wizardPadInfo.InputDigit );
			}


			// Genzaiti starts at -9999999999.0 and is replaced only by a trimmed PadCurrent that
			// passes Check.checkIsNumeric. For example, " 12.5 " becomes 12.5, while a blank
			// PadCurrent keeps the starting value.
			frmInputNum.Genzaiti = -9999999999.0;
			if( null != wizardPadInfo.PadCurrent && 0 != wizardPadInfo.PadCurrent.Trim().Length && Check.checkIsNumeric( wizardPadInfo.PadCurrent.Trim() ) ) {
				frmInputNum.Genzaiti = double.Parse( wizardPadInfo.PadCurrent.Trim() );
			}
			//下限値設定
			string inputMin = wizardPadInfo.PadMin;
			// The lower and upper limits follow the same rule. Blank or non-numeric text leaves
			// Kagenti or Zyougenti untouched on the pad.
			if( null != inputMin && 0 != inputMin.Trim().Length && Check.checkIsNumeric( inputMin.Trim() ) ) {
				frmInputNum.Kagenti = double.Parse( inputMin.Trim() );
			}
			//上限値設定
			string inputMax = wizardPadInfo.PadMax;
			if( null != inputMax && 0 != inputMax.Trim().Length && Check.checkIsNumeric( inputMax.Trim() ) ) {
				frmInputNum.Zyougenti = double.Parse( inputMax.Trim() );
			}
			
			//入力パッド表示
			if (frmInputNum.ShowDialog() == DialogResult.OK) {
				wizardPadInfo.PadInput = frmInputNum.inputValue;
			} else {
				//キャンセル時は、元の入力値に初期化
				wizardPadInfo.PadInput = "";
				retBool = false;
			}

			// The pad is disposed on both paths, after its inputValue has been read.
			frmInputNum.Dispose() ;
			return retBool;
		}
		#endregion

		#region ボタンイベント処理 //追加

		/// <summary>
		/// btnCancelクリック時の処理メソッド 
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param> <param name="e">引数</param>
		private void btnCancel_Click(object sender, System.EventArgs e) {				
				// Setting DialogResult before Close lets the caller of ShowDialog see Cancel.
				// Closed then restores the previous active window.
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
				return;
		}
		
		/// <summary>
		/// btnSendクリック時の処理メソッド 
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param> <param name="e">引数</param>
		private void btnSend_Click(object sender, System.EventArgs e) {		
			// setObj runs first, so the controller checks the values currently on screen. Only a
			// result of 0 closes with OK; any other result leaves the wizard open.
			setObj();
			int result = wizardController.btnSend_Click( 0 );
			if ( 0 == result ) {
				//wizardのアクションの実行
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}

		#endregion

		#region メニュー選択 //追加
		/// <summary>
		/// プログラムを終了します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem4_Click(object sender, System.EventArgs e) 
		{
			// Passes the action's Title and this form to programExit. Action returns action_,
			// which is null until initialize has run.
			CommonCommand.programExit( Action.Title, this );
		}

		/// <summary>
		/// ログ保存データ表示
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void menuItem5_Click(object sender, System.EventArgs e) 
		{
			// The current log is loaded into the viewer, which is shown modally and disposed once
			// it closes.
			frmLog nowLog = new frmLog();
			nowLog.nowLog();
			nowLog.ShowDialog();
			nowLog.Dispose() ;
		}
	
		/// <summary>
		/// ログファイル表示メソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void menuItem6_Click(object sender, System.EventArgs e) 
		{
			frmLog log = new frmLog();
			// The viewer is shown only when openFile succeeds, and it is disposed in either case.
			if (log.openFile()) {
				log.ShowDialog();
			}
			log.Dispose() ;
		}

		/// <summary>
		/// 取説表示メソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void menuItem7_Click(object sender, System.EventArgs e) 
		{
			CommonCommand.openManual();
		}

		/// <summary>
		/// Version表示メソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void menuItem8_Click(object sender, System.EventArgs e) 
		{
			CommonCommand.version();
		}

		/// <summary>
		/// 適用機種表示メソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			CommonCommand.supportModel( );
		}

		/// <summary>
		/// 画面時刻設定メソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// ログファイル削除
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void mnDeleteLog_Click(object sender, System.EventArgs e)
		{
			frmLog log = new frmLog();
			// Deletes through a temporary frmLog that is never shown, then disposes it.
			log.deleteFile();
			log.Dispose() ;
		}

		/// <summary>
		/// 初期画面に戻るメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Makes the same exit call as menuItem4_Click.
			CommonCommand.programExit( Action.Title, this );

		}

		#endregion

		/// <summary>
		/// キャリブレーションウィザードPaintイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void frmSLXWizard_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			// Each repaint processes pending messages and turns the SIP button off. iniFlag_
			// records that at least one paint has happened.
			Application.DoEvents();
			SIPControl.setSipButton(false);

			iniFlag_ = true;
		}
		
		/// <summary>
		/// GotFocus時の処理メソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void frmSLXWizard_GotFocus(object sender, System.EventArgs e)
		{

			// While initialize is running, its own Focus call ends up here. Returning at once
			// keeps this handler from resizing the window or rebuilding rows mid-setup.
			if( InTransitionFlg_ ) {
				return;
			}

			OperateWindow.InitWindow( 0, 0, 240, 320 );		// SIPの状態を確認して表示フォームをリサイズ
			this.BringToFront();								// 自フォームを前に

			SessionContext session = app_.getSession( );
			if ( session != null )
			{
				String model = (String)session.getAttribute( Constant.SESSION_MODEL );
				// The rows are refreshed only for sessions whose model trims to "D" and whose
				// current display form is the calibration wizard. In that case action_ must be an
				// SLXCalibrationWizard.
				if ( action_ != null && model != null && "D".Equals( model.Trim( ) ) )
				{
					displayForms nowForm = (displayForms)session_.getAttribute( Constant.SESSION_DISPLAYFORM );
					if( displayForms.displayCalibrationWizard != nowForm ) {
						return;
					}

					Selrinia.SLX.form.SLXCalibrationWizard calibrationWizard = (Selrinia.SLX.form.SLXCalibrationWizard)action_;
					// ChgUnitFlg is read and then cleared, so each time the action raises it, the
					// rows are rebuilt at most once, on the next focus.
					if ( calibrationWizard.ChgUnitFlg )  // キャリブウィザの表示内容を更新する
					{
						initializeCalibrationWizardForm();
					}
					calibrationWizard.ChgUnitFlg = false;
				}
			}
		}

		/// <summary>
		/// Closed時の処理メソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void frmSLXWizard_Closed(object sender, System.EventArgs e)
		{
			// Hands the active-window slot back to the window recorded at Load.
			app_.setAttribute( Constant.APPLICATION_ACTIVEWINDOW, prev_);
		}

		/// <summary>
		/// SelectedIndexChangedイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void cmbUnit_SelectIndexChanged(object sender, System.EventArgs e)
		{
			// Looks up the action stored under SESSION_ACTION and, when there is one, casts its
			// ComStack.db to SLXDatabase. A db of another type throws InvalidCastException.
			FormBase sessionAction = (FormBase)session_.getAttribute( Constant.SESSION_ACTION );
			if( sessionAction != null ) {
				SLXDatabase db = (SLXDatabase)sessionAction.ComStack.db;
			}
		}

		/// <summary>
		/// SIPオンオフ メソッド
		/// </summary>
		private void sipOn(int flg)
		{
			// Passes flg straight to SIPControl.visible. The text box handlers pass 1 when a box
			// gains focus while selectFlg is false, and 0 whenever a box loses focus.
			SIPControl.visible( flg );
		}

		/// <summary>
		/// GotFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio1_GotFocus(object sender, System.EventArgs e)
		{
			// When selectFlg is true, focusing row 1 opens the pad for pad list entry 0, and an
			// accepted value is formatted into the box and pushed back through setObj. When
			// selectFlg is false, the SIP is shown instead.
			if( selectFlg ) {
				Selrinia.SLX.form.SLXCalibrationWizard wAction = (Selrinia.SLX.form.SLXCalibrationWizard)action_;

				// Text boxes map to pad list entries by position: txtRadio1 to entry 0, txtRadio2
				// to entry 1 and txtRadio5 to entry 2. The list therefore needs at least three
				// entries.
				if( padOpen( ( Selrinia.Comm.SFCabst.WizardPadInfo )wAction.WizardPadList[0] ) ) {
					string midNum = ( ( Selrinia.Comm.SFCabst.WizardPadInfo )wAction.WizardPadList[0] ).PadInput;
					txtRadio1.Text = Selrinia.Comm.SFCabst.StringUtil.formatString( midNum );;
					setObj();
				}
			}
			else {
				sipOn( 1 );
			}
		}
		
		/// <summary>
		/// LostFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio1_LostFocus(object sender, System.EventArgs e)
		{
			sipOn( 0 );
		}

		/// <summary>
		/// GotFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio2_GotFocus(object sender, System.EventArgs e)
		{
			// Same flow as txtRadio1_GotFocus, but for row 2 using pad list entry 1.
			if( selectFlg ) {
				Selrinia.SLX.form.SLXCalibrationWizard wAction = (Selrinia.SLX.form.SLXCalibrationWizard)action_;

				if( padOpen( ( Selrinia.Comm.SFCabst.WizardPadInfo )wAction.WizardPadList[1] ) ) {
					string midNum = ( ( Selrinia.Comm.SFCabst.WizardPadInfo )wAction.WizardPadList[1] ).PadInput;
					txtRadio2.Text = Selrinia.Comm.SFCabst.StringUtil.formatString( midNum );;
					setObj();
				}
			}
			else {
				sipOn( 1 );
			}
		}
		
		/// <summary>
		/// LostFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio2_LostFocus(object sender, System.EventArgs e)
		{
			sipOn( 0 );
		}

		/// <summary>
		/// GotFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio3_GotFocus(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// LostFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio3_LostFocus(object sender, System.EventArgs e)
		{
			// Row 3's GotFocus handler is empty, so focusing this box opens no pad; losing focus
			// still hides the SIP.
			sipOn( 0 );
		}

		/// <summary>
		/// GotFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio4_GotFocus(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// LostFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio4_LostFocus(object sender, System.EventArgs e)
		{
			// Row 4 behaves like row 3: no pad on focus, and the SIP is hidden on leaving.
			sipOn( 0 );
		}

		/// <summary>
		/// GotFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio5_GotFocus(object sender, System.EventArgs e)
		{
			// Row 5 uses pad list entry 2. After setObj stores an accepted value, the action's
			// changeText is called with row index 4, and all rows are rebuilt from obj.
			if( selectFlg ) {
				Selrinia.SLX.form.SLXCalibrationWizard wAction = (Selrinia.SLX.form.SLXCalibrationWizard)action_;

				if( padOpen( ( Selrinia.Comm.SFCabst.WizardPadInfo )wAction.WizardPadList[2] ) ) {
					string midNum = ( ( Selrinia.Comm.SFCabst.WizardPadInfo )wAction.WizardPadList[2] ).PadInput;
					txtRadio5.Text = Selrinia.Comm.SFCabst.StringUtil.formatString( midNum );;
					setObj();
					wAction.changeText( 4 );
					initializeCalibrationWizardForm();
				}
			}
			else {
				sipOn( 1 );
			}
		}
		
		/// <summary>
		/// LostFocusイベントメソッド
		/// </summary>
		/// <param name="sender">イベントオブジェクト</param>
		/// <param name="e">引数</param>
		private void txtRadio5_LostFocus(object sender, System.EventArgs e)
		{
			sipOn( 0 );
		}

		/// <summary>
		/// Shared by both radios. When selectFlg is true, the current values are saved through
		/// setObj. The checked radio then sends 0 or 1 to selectChange, and the rows are rebuilt
		/// from obj.
		/// </summary>
		private void rdo_CheckedChanged(object sender, System.EventArgs e)
		{
			if( selectFlg ) {
				Selrinia.SLX.form.SLXCalibrationWizard wAction = (Selrinia.SLX.form.SLXCalibrationWizard)action_;
				setObj();
				if( rdo1.Checked ){
					wAction.selectChange( 0 );
					initializeCalibrationWizardForm();
				}
				else if( rdo2.Checked ){
					wAction.selectChange( 1 );
					initializeCalibrationWizardForm();
				}
			}
		}

		/// <summary>
		/// Copies the checked radio's text into obj's SelectedValue for the three wizard types that
		/// have one. Nothing is copied when neither radio is checked or when obj is a
		/// WizardComboFormList.
		/// </summary>
		private void setObj()
		{
			if( rdo1.Checked ){
				if (obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo))) {
					Selrinia.Comm.SFCabst.WizardCombo wzCombo = (Selrinia.Comm.SFCabst.WizardCombo)obj;
					wzCombo.SelectedValue = rdo1.Text;
				}
				else if (obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture))) {
					Selrinia.Comm.SFCabst.WizardComboPicture wzCombo = (Selrinia.Comm.SFCabst.WizardComboPicture)obj;
					wzCombo.SelectedValue = rdo1.Text;
				}
				else if (obj.GetType().Equals(typeof(WizardComboRadio))) {
					WizardComboRadio wzCombo = (WizardComboRadio)obj;
					wzCombo.SelectedValue = rdo1.Text;
					
					// For WizardComboRadio, rows 1, 2, 4 and 5 are written back to formList
					// entries 0, 1, 3 and 4, so formList needs at least five entries. Row 3 is not
					// written back, and row 4 is read from its middle label because its text box
					// is hidden.
					WizardComboFormSLX wFormSLX1	= (WizardComboFormSLX)wzCombo.formList[0];
					WizardComboFormSLX wFormSLX2	= (WizardComboFormSLX)wzCombo.formList[1];
					WizardComboFormSLX wFormSLX4	= (WizardComboFormSLX)wzCombo.formList[3];
					WizardComboFormSLX wFormSLX5	= (WizardComboFormSLX)wzCombo.formList[4];

					wFormSLX1.lblValue = txtRadio1.Text;
					wFormSLX2.lblValue = txtRadio2.Text;
					wFormSLX4.lblValue = lblRadioMid4.Text;
					wFormSLX5.lblValue = txtRadio5.Text;
					
					Selrinia.SLX.form.SLXCalibrationWizard wizAction = (Selrinia.SLX.form.SLXCalibrationWizard)action_;

					// PadCurrent is what padOpen later uses to seed Genzaiti. For example, "12.5"
					// in txtRadio1 makes pad entry 0 open at 12.5.
					Selrinia.Comm.SFCabst.WizardPadInfo padInfo1 = (Selrinia.Comm.SFCabst.WizardPadInfo)wizAction.WizardPadList[0];
					padInfo1.PadCurrent = txtRadio1.Text;
					Selrinia.Comm.SFCabst.WizardPadInfo padInfo2 = (Selrinia.Comm.SFCabst.WizardPadInfo)wizAction.WizardPadList[1];
					padInfo2.PadCurrent = txtRadio2.Text;
					Selrinia.Comm.SFCabst.WizardPadInfo padInfo5 = (Selrinia.Comm.SFCabst.WizardPadInfo)wizAction.WizardPadList[2];
					padInfo5.PadCurrent = txtRadio5.Text;
				}
			}
			else if( rdo2.Checked ){
				// Same copy as the rdo1 branch, with rdo2's text as the selected value.
				if (obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo))) {
					Selrinia.Comm.SFCabst.WizardCombo wzCombo = (Selrinia.Comm.SFCabst.WizardCombo)obj;
					wzCombo.SelectedValue = rdo2.Text;
				}
				else if (obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture))) {
					Selrinia.Comm.SFCabst.WizardComboPicture wzCombo = (Selrinia.Comm.SFCabst.WizardComboPicture)obj;
					wzCombo.SelectedValue = rdo2.Text;
				}
				else if (obj.GetType().Equals(typeof(WizardComboRadio))) {
					WizardComboRadio wzCombo = (WizardComboRadio)obj;
					wzCombo.SelectedValue = rdo2.Text;

					WizardComboFormSLX wFormSLX1	= (WizardComboFormSLX)wzCombo.formList[0];
					WizardComboFormSLX wFormSLX2	= (WizardComboFormSLX)wzCombo.formList[1];
					WizardComboFormSLX wFormSLX4	= (WizardComboFormSLX)wzCombo.formList[3];
					WizardComboFormSLX wFormSLX5	= (WizardComboFormSLX)wzCombo.formList[4];

					wFormSLX1.lblValue = txtRadio1.Text;
					wFormSLX2.lblValue = txtRadio2.Text;
					wFormSLX4.lblValue = lblRadioMid4.Text;
					wFormSLX5.lblValue = txtRadio5.Text;
					
					Selrinia.SLX.form.SLXCalibrationWizard wizAction = (Selrinia.SLX.form.SLXCalibrationWizard)action_;

					Selrinia.Comm.SFCabst.WizardPadInfo padInfo1 = (Selrinia.Comm.SFCabst.WizardPadInfo)wizAction.WizardPadList[0];
					padInfo1.PadCurrent = txtRadio1.Text;
					Selrinia.Comm.SFCabst.WizardPadInfo padInfo2 = (Selrinia.Comm.SFCabst.WizardPadInfo)wizAction.WizardPadList[1];
					padInfo2.PadCurrent = txtRadio2.Text;
					Selrinia.Comm.SFCabst.WizardPadInfo padInfo5 = (Selrinia.Comm.SFCabst.WizardPadInfo)wizAction.WizardPadList[2];
					padInfo5.PadCurrent = txtRadio5.Text;
				}
			}
		}

	}
}
