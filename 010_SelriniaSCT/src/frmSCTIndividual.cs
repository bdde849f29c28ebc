/*
 * Declares the fields, properties and constructor of a Windows Forms screen. The designer-created
 * panels each hold buttons, labels, text boxes and combo boxes, and a set of parallel control
 * arrays sits beside them, grouped per panel. Construction runs in a fixed order: field
 * initializers first (the shared ApplicationContext and a new menuBase), then the resource manager
 * is read from that context, then InitializeComponent builds the designer controls, and only after
 * that is the form handed to menuBase_. Setting Action links the form and its controller both
 * ways, storing the controller as a SeparateSetting and pointing the controller's curForm back at
 * this form.
 */
using System;
using System.Windows.Forms;
using System.Resources;


using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;

namespace Selrinia.SCT
{
    public partial class frmSCTIndividual : System.Windows.Forms.Form
    {
        #region メンバ
        #region 外部プロパティ
        /// <summary>
        /// Links the form and its controller. The getter returns whatever the setter last stored,
        /// which is null until Action is first assigned.
        /// </summary>
        public Selrinia.Comm.SFCabst.form.FormBase Action
        {
            get { return this.action_; }
            set
            {
                // The cast runs before curForm is touched. A FormBase that is not a
                // SeparateSetting throws InvalidCastException and leaves both action_ and the
                // object unchanged. A null value passes the cast, so action_ becomes null, and
                // then the next line throws NullReferenceException.
                this.action_ = (SeparateSetting)value;
                // Back-reference from the controller to this form; assigning the same controller
                // again just writes the same reference.
                value.curForm = this;
            }
        }

        /// <summary>
        /// Write-only: there is no getter, so code in the class reads the name through userName_.
        /// It stays null until a caller sets it.
        /// </summary>
        public String userName
        {
            set { this.userName_ = value; }
        }
        #endregion

        #region 内部プロパティ
        private bool iniFlag_ = false;
        /// <summary>
        /// selectFlg starts true while iniFlag_ and the other flags start false, so a new form
        /// begins with this flag already set.
        /// </summary>
        private bool selectFlg = true;
        private int clickBtnCode_ = 1;
        /// <summary>
        /// Starts at 1. The setter stores any int without a range check, so 0, negative or
        /// out-of-range codes are kept as given.
        /// </summary>
        public int ClickBtnCode
        {
            get { return clickBtnCode_; }
            set { clickBtnCode_ = value; }
        }
        #endregion

        #region 内部参照

        /// <summary>
        /// Field initializers run before the constructor body, so app_ already holds the shared
        /// instance when the constructor reads the resource manager from it. Every new form fetches
        /// the context through GetInstance at creation.
        /// </summary>
        ApplicationContext app_ = ApplicationContext.GetInstance();
        /// <summary>
        /// IntPtr.Zero is the null window handle; it stays so until code in the class assigns a
        /// real handle.
        /// </summary>
        private IntPtr hWnd_ = IntPtr.Zero;

        /// <summary>
        /// Typed as FormBase, although the Action setter only ever stores a value cast to
        /// SeparateSetting, so the getter exposes the base type.
        /// </summary>
        private FormBase action_;

        private String userName_;

        /// <summary>
        /// The control arrays from here down stay null until operateControl builds the controls of
        /// their panel and assigns them; a non-null array means that panel is already built.
        /// </summary>
        private System.Windows.Forms.Button[] adjustmentButton_;
        /// <summary>
        /// The adjustment and calibration groups have no label arrays, only buttons and command
        /// buttons.
        /// </summary>
        private System.Windows.Forms.Button[] adjustmentCommandButton_;

        private System.Windows.Forms.Button[] dpadjustmentButton_;
        private System.Windows.Forms.Label[] dpadjustmentLabel_;
        private System.Windows.Forms.Button[] dpadjustmentCommandButton_;

        /// <summary>
        /// The PP and PT adjustment groups add TextBox and ComboBox arrays to the button, label and
        /// command-button arrays that the DP group also has.
        /// </summary>
        private System.Windows.Forms.Button[] ppadjustmentButton_;
        private System.Windows.Forms.Label[] ppadjustmentLabel_;
        private System.Windows.Forms.TextBox[] ppadjustmentTextBox_;
        private System.Windows.Forms.Button[] ppadjustmentCommandButton_;
        private System.Windows.Forms.ComboBox[] ppadjustmentComboBox_;

        private System.Windows.Forms.Button[] ptadjustmentButton_;
        private System.Windows.Forms.Label[] ptadjustmentLabel_;
        private System.Windows.Forms.TextBox[] ptadjustmentTextBox_;
        private System.Windows.Forms.Button[] ptadjustmentCommandButton_;
        private System.Windows.Forms.ComboBox[] ptadjustmentComboBox_;


        /// <summary>
        /// None of the calibration groups has a TextBox or ComboBox array, unlike the PP and PT
        /// adjustment groups.
        /// </summary>
        private System.Windows.Forms.Button[] calibrationButton_;
        private System.Windows.Forms.Button[] calibrationCommandButton_;

        private System.Windows.Forms.Button[] dpcalibrationButton_;
        private System.Windows.Forms.Label[] dpcalibrationLabel_;
        private System.Windows.Forms.Button[] dpcalibrationCommandButton_;

        private System.Windows.Forms.Button[] ppcalibrationButton_;
        private System.Windows.Forms.Label[] ppcalibrationLabel_;
        private System.Windows.Forms.Button[] ppcalibrationCommandButton_;

        private System.Windows.Forms.Button[] ptcalibrationButton_;
        private System.Windows.Forms.Label[] ptcalibrationLabel_;
        private System.Windows.Forms.Button[] ptcalibrationCommandButton_;

        /// <summary>
        /// The compensate, unit configuration, range and DE configuration groups have no plain
        /// button array; their only buttons are command buttons.
        /// </summary>
        private System.Windows.Forms.Label[] compensateLabel_;
        private System.Windows.Forms.ComboBox[] compensateComboBox_;
        private System.Windows.Forms.TextBox[] compensateTextBox_;
        private System.Windows.Forms.Button[] compensateCommandButton_;

        private System.Windows.Forms.Label[] unitConfLabel_;
        private System.Windows.Forms.ComboBox[] unitConfComboBox_;
        private System.Windows.Forms.Button[] unitConfCommandButton_;

        private System.Windows.Forms.Button[] dummyInputButton_;
        private System.Windows.Forms.Label[] dummyInputLabel_;
        private System.Windows.Forms.TextBox[] dummyInputTextBox_;
        private System.Windows.Forms.Button[] dummyInputCommandButton_;
        /// <summary>
        /// The second dummy-input group has only labels and command buttons, whereas the first also
        /// has buttons and text boxes.
        /// </summary>
        private System.Windows.Forms.Label[] dummyInput2Label_;
        private System.Windows.Forms.Button[] dummyInput2CommandButton_;

        private System.Windows.Forms.Button[] deOutputModeButton_;
        private System.Windows.Forms.Label[] deOutputModeLabel_;
        private System.Windows.Forms.TextBox[] deOutputModeTextBox_;
        private System.Windows.Forms.Button[] deOutputModeCommandButton_;

        private System.Windows.Forms.Label[] rangeLabel_;
        private System.Windows.Forms.TextBox[] rangeTextBox_;
        private System.Windows.Forms.ComboBox[] rangeComboBox_;
        private System.Windows.Forms.Button[] rangeCommandButton_;

        private System.Windows.Forms.Label[] deConfLabel_;
        private System.Windows.Forms.ComboBox[] deConfComboBox_;
        private System.Windows.Forms.Button[] deConfCommandButton_;

        /// <summary>
        /// Has no initializer and is not assigned in the constructor, so it is null until other
        /// code sets it.
        /// </summary>
        private SessionContext session_;
        
        /// <summary>
        /// オプショナルメッセージ追加対応
        /// </summary>
        private ResourceManager rm_;

        #endregion
        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// Held as a plain Form reference; the constructor does not set it, so it starts null.
        /// </summary>
        private System.Windows.Forms.Form prev_;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblTag;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnSindan;
        private System.Windows.Forms.Label lblKishu;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblDE;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnSummary;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Panel pnlFlow;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblText;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the thread that owns the form, so its
        /// handler can touch these controls without Invoke.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.Panel pnlAdjustment;
        private System.Windows.Forms.Button btnAdjustment1;
        private System.Windows.Forms.Button btnAdjustment2;
        private System.Windows.Forms.Button btnAdjustment3;
        private System.Windows.Forms.Button btnComAdjustment1;
        private System.Windows.Forms.Button btnComAdjustment2;
        private System.Windows.Forms.Panel pnlDPAdjustment;
        private System.Windows.Forms.Button btnDPAdjustment1;
        private System.Windows.Forms.Button btnDPAdjustment2;
        private System.Windows.Forms.Label lblDPAdjustment1;
        private System.Windows.Forms.Label lblDPAdjustment2;
        private System.Windows.Forms.Label lblDPAdjustment3;
        private System.Windows.Forms.Label lblDPAdjustment4;
        private System.Windows.Forms.Label lblDPAdjustment5;
        private System.Windows.Forms.Label lblDPAdjustment6;
        private System.Windows.Forms.Label lblDPAdjustment7;
        private System.Windows.Forms.Label lblDPAdjustment8;
        private System.Windows.Forms.Label lblDPAdjustment9;
        private System.Windows.Forms.Button btnComDPAdjustment1;
        private System.Windows.Forms.Button btnComDPAdjustment2;
        private System.Windows.Forms.Button btnComDPAdjustment3;
        private System.Windows.Forms.Panel pnlPPAdjustment;
        private System.Windows.Forms.Button btnPPAdjustment1;
        private System.Windows.Forms.Button btnPPAdjustment2;
        private System.Windows.Forms.Label lblPPAdjustment1;
        private System.Windows.Forms.Label lblPPAdjustment2;
        private System.Windows.Forms.Label lblPPAdjustment3;
        private System.Windows.Forms.Label lblPPAdjustment4;
        private System.Windows.Forms.Label lblPPAdjustment5;
        private System.Windows.Forms.Label lblPPAdjustment6;
        private System.Windows.Forms.TextBox textBoxPPAdjustment1;
        private System.Windows.Forms.TextBox textBoxPPAdjustment2;
        private System.Windows.Forms.Button btnComPPAdjustment1;
        private System.Windows.Forms.Button btnComPPAdjustment2;
        private System.Windows.Forms.Button btnComPPAdjustment3;
        private System.Windows.Forms.Button btnComPPAdjustment4;
        private System.Windows.Forms.ComboBox cmbPPAdjustment;
        private System.Windows.Forms.Panel pnlPTAdjustment;
        private System.Windows.Forms.Button btnPTAdjustment1;
        private System.Windows.Forms.Button btnPTAdjustment2;
        private System.Windows.Forms.Label lblPTAdjustment1;
        private System.Windows.Forms.Label lblPTAdjustment2;
        private System.Windows.Forms.Label lblPTAdjustment3;
        private System.Windows.Forms.Label lblPTAdjustment4;
        private System.Windows.Forms.Label lblPTAdjustment5;
        private System.Windows.Forms.Label lblPTAdjustment6;
        private System.Windows.Forms.Label lblPTAdjustment7;
        private System.Windows.Forms.Label lblPTAdjustment8;
        private System.Windows.Forms.TextBox textBoxPTAdjustment1;
        private System.Windows.Forms.TextBox textBoxPTAdjustment2;
        private System.Windows.Forms.Button btnComPTAdjustment1;
        private System.Windows.Forms.Button btnComPTAdjustment2;
        private System.Windows.Forms.Button btnComPTAdjustment3;
        private System.Windows.Forms.Button btnComPTAdjustment4;
        private System.Windows.Forms.ComboBox cmbPTAdjustment;
        private System.Windows.Forms.Panel pnlCalibration;
        private System.Windows.Forms.Button btnCalibration1;
        private System.Windows.Forms.Button btnCalibration2;
        private System.Windows.Forms.Button btnCalibration3;
        private System.Windows.Forms.Button btnComCalibration1;
        private System.Windows.Forms.Button btnComCalibration2;
        private System.Windows.Forms.Panel pnlDPCalibration;
        private System.Windows.Forms.Button btnDPCalibration1;
        private System.Windows.Forms.Button btnDPCalibration2;
        private System.Windows.Forms.Button btnDPCalibration3;
        private System.Windows.Forms.Button btnDPCalibration4;
        private System.Windows.Forms.Label lblDPCalibration1;
        private System.Windows.Forms.Label lblDPCalibration2;
        private System.Windows.Forms.Label lblDPCalibration3;
        private System.Windows.Forms.Label lblDPCalibration4;
        private System.Windows.Forms.Label lblDPCalibration5;
        private System.Windows.Forms.Label lblDPCalibration6;
        private System.Windows.Forms.Label lblDPCalibration7;
        private System.Windows.Forms.Label lblDPCalibration8;
        private System.Windows.Forms.Label lblDPCalibration9;
        private System.Windows.Forms.Button btnComDPCalibration1;
        private System.Windows.Forms.Button btnComDPCalibration2;
        private System.Windows.Forms.Button btnComDPCalibration3;
        private System.Windows.Forms.Panel pnlPPCalibration;
        private System.Windows.Forms.Button btnPPCalibration1;
        private System.Windows.Forms.Button btnPPCalibration2;
        private System.Windows.Forms.Button btnPPCalibration3;
        private System.Windows.Forms.Button btnPPCalibration4;
        private System.Windows.Forms.Label lblPPCalibration1;
        private System.Windows.Forms.Label lblPPCalibration2;
        private System.Windows.Forms.Label lblPPCalibration3;
        private System.Windows.Forms.Label lblPPCalibration4;
        private System.Windows.Forms.Label lblPPCalibration5;
        private System.Windows.Forms.Label lblPPCalibration6;
        private System.Windows.Forms.Label lblPPCalibration7;
        private System.Windows.Forms.Label lblPPCalibration8;
        private System.Windows.Forms.Label lblPPCalibration9;
        private System.Windows.Forms.Button btnComPPCalibration1;
        private System.Windows.Forms.Button btnComPPCalibration2;
        private System.Windows.Forms.Button btnComPPCalibration3;
        private System.Windows.Forms.Panel pnlPTCalibration;
        private System.Windows.Forms.Button btnPTCalibration1;
        private System.Windows.Forms.Button btnPTCalibration2;
        private System.Windows.Forms.Button btnPTCalibration3;
        private System.Windows.Forms.Label lblPTCalibration1;
        private System.Windows.Forms.Label lblPTCalibration2;
        private System.Windows.Forms.Label lblPTCalibration3;
        private System.Windows.Forms.Label lblPTCalibration4;
        private System.Windows.Forms.Label lblPTCalibration5;
        private System.Windows.Forms.Label lblPTCalibration6;
        private System.Windows.Forms.Label lblPTCalibration7;
        private System.Windows.Forms.Label lblPTCalibration8;
        private System.Windows.Forms.Label lblPTCalibration9;
        private System.Windows.Forms.Label lblPTCalibration10;
        private System.Windows.Forms.Label lblPTCalibration11;
        private System.Windows.Forms.Button btnComPTCalibration1;
        private System.Windows.Forms.Button btnComPTCalibration2;
        private System.Windows.Forms.Button btnComPTCalibration3;
        private System.Windows.Forms.Panel pnlCompensate;
        private System.Windows.Forms.Label lblCompensate1;
        private System.Windows.Forms.Label lblCompensate2;
        private System.Windows.Forms.Label lblCompensate3;
        private System.Windows.Forms.Label lblCompensate4;
        private System.Windows.Forms.Label lblCompensate5;
        private System.Windows.Forms.Label lblCompensate6;
        private System.Windows.Forms.Label lblCompensate7;
        private System.Windows.Forms.Label lblCompensate8;
        private System.Windows.Forms.ComboBox cmbCompensate1;
        private System.Windows.Forms.ComboBox cmbCompensate2;
        private System.Windows.Forms.ComboBox cmbCompensate3;
        private System.Windows.Forms.ComboBox cmbCompensate4;
        private System.Windows.Forms.ComboBox cmbCompensate5;
        private System.Windows.Forms.ComboBox cmbCompensate6;
        private System.Windows.Forms.TextBox textBoxCompensate1;
        private System.Windows.Forms.TextBox textBoxCompensate2;
        private System.Windows.Forms.TextBox textBoxCompensate3;
        private System.Windows.Forms.Button btnComCompensate1;
        private System.Windows.Forms.Button btnComCompensate2;
        private System.Windows.Forms.Button btnComCompensate3;
        private System.Windows.Forms.Button btnComCompensate4;
        private System.Windows.Forms.Panel pnlUnitConf;
        /// <summary>
        /// The unit combo boxes are declared PP, PT, then DP. Field order in C# has no effect on
        /// layout or tab order, which InitializeComponent sets.
        /// </summary>
        private System.Windows.Forms.ComboBox cboPPUnit;
        private System.Windows.Forms.ComboBox cboPTUnit;
        private System.Windows.Forms.Label lblUnitConf1;
        private System.Windows.Forms.ComboBox cboDPUnit;
        private System.Windows.Forms.Label lblUnitConf2;
        private System.Windows.Forms.Label lblUnitConf3;
        private System.Windows.Forms.Button btnComUnitConf1;
        private System.Windows.Forms.Button btnComUnitConf2;
        private System.Windows.Forms.Button btnComUnitConf3;
        private System.Windows.Forms.Button btnComUnitConf4;
        private System.Windows.Forms.Panel pnlDummyInput;
        private System.Windows.Forms.Button btnDummyInput1;
        private System.Windows.Forms.Button btnDummyInput2;
        private System.Windows.Forms.Label lblDummyInput1;
        private System.Windows.Forms.Label lblDummyInput2;
        private System.Windows.Forms.Label lblDummyInput3;
        private System.Windows.Forms.Label lblDummyInput4;
        private System.Windows.Forms.Label lblDummyInput5;
        private System.Windows.Forms.Label lblDummyInput6;
        private System.Windows.Forms.Label lblDummyInput7;
        private System.Windows.Forms.Label lblDummyInput8;
        private System.Windows.Forms.Label lblDummyInput9;
        private System.Windows.Forms.Label lblDummyInput10;
        private System.Windows.Forms.Label lblDummyInput11;
        private System.Windows.Forms.TextBox txtDummyInput1;
        private System.Windows.Forms.TextBox txtDummyInput2;
        private System.Windows.Forms.TextBox txtDummyInput3;
        private System.Windows.Forms.Button btnComDummyInput1;
        private System.Windows.Forms.Button btnComDummyInput2;
        private System.Windows.Forms.Button btnComDummyInput3;
        private System.Windows.Forms.Button btnComDummyInput4;
        private System.Windows.Forms.Panel pnlDummyInput2;
        private System.Windows.Forms.Label lblDummyInput2_1;
        private System.Windows.Forms.Label lblDummyInput2_2;
        private System.Windows.Forms.Label lblDummyInput2_3;
        private System.Windows.Forms.Label lblDummyInput2_4;
        private System.Windows.Forms.Label lblDummyInput2_5;
        private System.Windows.Forms.Label lblDummyInput2_6;
        private System.Windows.Forms.Label lblDummyInput2_7;
        private System.Windows.Forms.Label lblDummyInput2_8;
        private System.Windows.Forms.Label lblDummyInput2_9;
        private System.Windows.Forms.Button btnComDummyInput2_1;
        private System.Windows.Forms.Panel pnlDEOutputMode;
        private System.Windows.Forms.Button btnDEOutputMode1;
        private System.Windows.Forms.Button btnDEOutputMode2;
        private System.Windows.Forms.Button btnDEOutputMode3;
        private System.Windows.Forms.Label lblDEOutputMode1;
        private System.Windows.Forms.Label lblDEOutputMode2;
        private System.Windows.Forms.Label lblDEOutputMode3;
        private System.Windows.Forms.Label lblDEOutputMode4;
        private System.Windows.Forms.Label lblDEOutputMode5;
        private System.Windows.Forms.Label lblDEOutputMode6;
        private System.Windows.Forms.TextBox textBoxDEOutputMode1;
        private System.Windows.Forms.TextBox textBoxDEOutputMode2;
        private System.Windows.Forms.TextBox textBoxDEOutputMode3;
        private System.Windows.Forms.Button btnComDEOutputMode1;
        private System.Windows.Forms.Button btnComDEOutputMode2;
        private System.Windows.Forms.Button btnComDEOutputMode3;
        private System.Windows.Forms.Panel pnlRange;
        /// <summary>
        /// The range command buttons are declared from 4 down to 1; as with the other fields, this
        /// order does not matter, and the position of each button comes from InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button btnComRange4;
        private System.Windows.Forms.Button btnComRange3;
        private System.Windows.Forms.Button btnComRange2;
        private System.Windows.Forms.Button btnComRange1;
        /// <summary>
        /// The range labels fall into left, middle and right columns by name, and the two text
        /// boxes and the combo box sit among them, so one row can mix labels with an input.
        /// </summary>
        private System.Windows.Forms.Label lblLeftRange2;
        private System.Windows.Forms.Label lblLeftRange1;
        private System.Windows.Forms.TextBox txtMidRange1;
        private System.Windows.Forms.TextBox txtMidRange2;
        private System.Windows.Forms.Label lblLeftRange3;
        private System.Windows.Forms.Label lblLeftRange4;
        private System.Windows.Forms.Label lblLeftRange5;
        private System.Windows.Forms.Label lblMidRange3;
        private System.Windows.Forms.Label lblMidRange2;
        private System.Windows.Forms.Label lblMidRange1;
        private System.Windows.Forms.Label lblRightRange1;
        private System.Windows.Forms.Label lblRightRange2;
        private System.Windows.Forms.Label lblRightRange3;
        private System.Windows.Forms.Label lblRightRange4;
        private System.Windows.Forms.Label lblRightRange5;
        private System.Windows.Forms.ComboBox cmbRightRange;
        private System.Windows.Forms.Panel pnlDEConf;
        private System.Windows.Forms.Label lblDEConf1;
        private System.Windows.Forms.Label lblDEConf2;
        private System.Windows.Forms.Label lblDEConf3;
        private System.Windows.Forms.Label lblDEConf4;
        private System.Windows.Forms.Label lblDEConf5;
        private System.Windows.Forms.Label lblDEConf6;
        private System.Windows.Forms.Label lblDEConf7;
        private System.Windows.Forms.Label lblDEConf8;
        private System.Windows.Forms.Label lblDEConf9;
        private System.Windows.Forms.Label lblDEConf10;
        private System.Windows.Forms.Label lblDEConf11;
        private System.Windows.Forms.ComboBox cmbDEConf1;
        private System.Windows.Forms.ComboBox cmbDEConf2;
        private System.Windows.Forms.ComboBox cmbDEConf3;
        private System.Windows.Forms.ComboBox cmbDEConf4;
        private System.Windows.Forms.ComboBox cmbDEConf5;
        private System.Windows.Forms.ComboBox cmbDEConf6;
        private System.Windows.Forms.ComboBox cmbDEConf7;
        private System.Windows.Forms.ComboBox cmbDEConf8;
        private System.Windows.Forms.Button btnComDEConf1;
        private System.Windows.Forms.Button btnComDEConf2;
        private System.Windows.Forms.Button btnComDEConf3;
        private System.Windows.Forms.Button btnComDEConf4;

        /// <summary>
        /// Both flags start false, so a new form begins with neither the transition nor the
        /// operation flag set.
        /// </summary>
        private bool InTransitionFlg_ = false;
        private bool InOperationFlg_ = false;

        //MenuBase
        private menuBase menuBase_ = new menuBase();

        /// <summary>
        /// Order matters. rm_ is read first, then the designer controls are built, and menuBase_
        /// goes last so that it receives a form whose controls already exist.
        /// </summary>
        public frmSCTIndividual()
        {
            // Casting a null attribute gives a null rm_ without error. An attribute of another
            // type throws InvalidCastException here, before InitializeComponent runs, so the form
            // is never built.
            this.rm_ = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG);
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // menuBase_ is created by its field initializer before this body runs, so it is
            // non-null here, and it receives the form only after InitializeComponent has created
            // all the designer controls.
            menuBase_.InitializeComponent(this);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Forwards the disposing flag to the base Form, which disposes the child controls it
            // owns. No resources are released here beyond that base call.
            base.Dispose( disposing );
        }
        #endregion
        #endregion
    }
}
