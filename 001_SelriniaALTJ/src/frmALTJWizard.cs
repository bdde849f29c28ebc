/*
 * A wizard screen that takes three numeric entries and two unit choices, and hands calculation,
 * unit conversion and sending to a controller object fetched from a factory kept in the session.
 * On load, the form records the previously active window, makes itself active, asks the factory
 * for its action, and casts that action to the controller. It then fills its labels and combo
 * boxes from the controller, the action's database and attributes of the application context.
 * Handlers copy control values into the controller before calling it and read its values back
 * afterwards. Most handlers are guarded by a shared busy flag so that an event raised by their own
 * changes is skipped. Closing the form restores the earlier active window.
 */
namespace Selrinia.ALTJ
{
    using Selrinia.ALTJ.form;
    using Selrinia.Comm.SELRINIA;
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.form;
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    public class frmALTJWizard : Form
    {
        /// <summary>
        /// Shared application context, read with getAttribute and written with setAttribute for the
        /// resource managers, the active window and the unit lists.
        /// </summary>
        private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
        private Button btnCalculation;
        private Button btnCancel;
        private Button btnSend;
        private Button btnViewHelp;
        private ComboBox cmbLenUnit;
        private ComboBox cmbUnit;
        /// <summary>
        /// Passed as strings to showInputPad as the bounds for the third text box; they are parsed
        /// there, to 0.5 and 10.0, because both are numeric.
        /// </summary>
        private const string GRAVITY_LOWER = "0.500000";
        private const string GRAVITY_UPPER = "10.0000";
        /// <summary>
        /// Busy flag. Each guarded handler sets it on entry and clears it on exit, so a nested
        /// event during that work, such as a text box gaining focus while the input pad is open,
        /// returns at once.
        /// </summary>
        private bool InOperationFlg_ = false;
        private Label lblLeft1;
        private Label lblLeft2;
        private Label lblLeft3;
        private Label lblLeft4;
        private Label lblLeft5;
        private Label lblMid1;
        private Label lblMid2;
        private Label lblRight1;
        private Label lblRight2;
        private Label lblRight3;
        private Label lblSubtitle;
        private Label lblTitle;
        private Label lblUser;
        private ALTJDatabase db_;
        /// <summary>
        /// Stays true until initialize ends, so GotFocus skips its resync during the first load,
        /// including the Focus call inside initialize.
        /// </summary>
        private bool FirstFlag_ = true;
        private ResourceManager rm_;
        private ResourceManager rmDevice_;
        private Comm.SFCabst.SessionContext session_;
        private string[] str = new string[7];
        /// <summary>
        /// The same object as action_, cast to the controller type in initialize.
        /// </summary>
        private ALTJWizardController wizardController_;
        /// <summary>
        /// Window that was active before this form opened; written back to the application context
        /// on Closed.
        /// </summary>
        private Form prev_;
        private Panel panel1;
        private TextBox txtMid1;
        private TextBox txtMid2;
        private TextBox txtMid3;
        private FormBase action_;
        private Selrinia.Comm.SFCabst.form.menuBase menuBase_ = new Selrinia.Comm.SFCabst.form.menuBase();

        /// <summary>
        /// InitializeComponent has to run first so the controls exist, and both resource managers
        /// must be loaded before setCaption reads them.
        /// </summary>
        public frmALTJWizard(Selrinia.Comm.SFCabst.form.SeparateSetting separateSetting)
        {
            this.InitializeComponent();
            Assembly executingAssembly = base.GetType().Assembly;
            this.rm_ = (ResourceManager) this.app_.getAttribute(Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG);
            this.rmDevice_ = (ResourceManager) this.app_.getAttribute(Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            this.menuBase_.InitializeComponent(this);
            this.setCaption();
        }

        /// <summary>
        /// Pushes the three text values into the controller, runs its calculation, then shows the
        /// two result captions in lblMid1 and lblMid2. The text boxes themselves are left
        /// unchanged.
        /// </summary>
        private void btnCalculation_Click(object sender, EventArgs e)
        {
            if (!this.InOperationFlg_)
            {
                this.InOperationFlg_ = true;
                this.wizardController_.MidtextValule1 = this.txtMid1.Text;
                this.wizardController_.MidtextValule2 = this.txtMid2.Text;
                this.wizardController_.MidtextValule3 = this.txtMid3.Text;

                this.wizardController_.btnCalculation_Click();

                this.lblMid1.Text = this.wizardController_.MidLabelCaption1;
                this.lblMid2.Text = this.wizardController_.MidLabelCaption2;
                this.InOperationFlg_ = false;
            }
        }

        /// <summary>
        /// Before closing with Cancel, stores displayRange as the session's display form and the
        /// factory's separate-setting form as the session action, for whatever runs after this
        /// dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!this.InOperationFlg_)
            {
                this.InOperationFlg_ = true;
                this.session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
                FormBase action = null;
                ALTJFactory attribute = (ALTJFactory) this.session_.getAttribute(Constant.SESSION_FACTORY);
                action = attribute.getSeparateSetting();
                this.session_.setAttribute(Constant.SESSION_ACTION, action);
                base.DialogResult = DialogResult.Cancel;
                base.Close();
                this.InOperationFlg_ = false;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (!this.InOperationFlg_)
            {
                this.InOperationFlg_ = true;
                this.wizardController_.dispManual();
                this.InOperationFlg_ = false;
            }
        }

        /// <summary>
        /// Copies the result labels into the controller, the reverse of the calculation handler.
        /// Only a return of 0 closes the form with OK; any other value leaves it open.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (!this.InOperationFlg_)
            {
                this.InOperationFlg_ = true;
                this.wizardController_.MidLabelCaption1 = this.lblMid1.Text;
                this.wizardController_.MidLabelCaption2 = this.lblMid2.Text;

                int num = this.wizardController_.btnSend_Click();
                if (num == 0)
                {
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
                this.InOperationFlg_ = false;
            }
        }

        /// <summary>
        /// Saves the new index as db_.UnitLen and mirrors the combo text in lblRight2.
        /// selectChange(0) then lets the controller update the first two values, which are reloaded
        /// into the text boxes; txtMid3 is not touched.
        /// </summary>
        private void cmbLenUnit_SelectIndexChanged(object sender, EventArgs e)
        {
            if (!this.InOperationFlg_)
            {
                this.InOperationFlg_ = true;
                this.db_.UnitLen = this.cmbLenUnit.SelectedIndex;
                this.lblRight2.Text = this.cmbLenUnit.Text;
                this.wizardController_.selectChange(0);
                this.txtMid1.Text = this.wizardController_.MidtextValule1;
                this.txtMid2.Text = this.wizardController_.MidtextValule2;
                this.InOperationFlg_ = false;
            }
        }

        /// <summary>
        /// Saves the index as db_.Unit and asks the controller to handle the change with
        /// selectChange(1). The matching Unit is looked up by its shown name and stored as the
        /// session's current unit, and the result captions are reloaded.
        /// </summary>
        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.InOperationFlg_)
            {
                this.InOperationFlg_ = true;
                this.db_.Unit = this.cmbUnit.SelectedIndex;
                this.lblRight3.Text = this.cmbUnit.Text;
                this.wizardController_.selectChange(1);
                Selrinia.Comm.SFCabst.Unit unitInfo = this.db_.getUnitInfo(this.lblRight3.Text);
                this.session_.setAttribute(Constant.SESSION_CURRENT_UNIT, unitInfo);
                this.lblMid1.Text = this.wizardController_.MidLabelCaption1;
                this.lblMid2.Text = this.wizardController_.MidLabelCaption2;
                this.InOperationFlg_ = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void frmALTJWizard_Closed(object sender, EventArgs e)
        {
            this.app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this.prev_);
        }

        /// <summary>
        /// After the first load, reacts to change flags the controller may have set while another
        /// window was active: reloads values and combo indices, then clears each flag. This handler
        /// does not set the busy flag, so assigning SelectedIndex can run the combo handlers in
        /// full.
        /// </summary>
        private void frmALTJWizard_GotFocus(object sender, EventArgs e)
        {
            Comm.SFCabst.form.OperateWindow.InitWindow(0, 0, 240, 320);
            if (!this.FirstFlag_)
            {
                if (this.wizardController_.ChgLenUnitFlg)
                {
                    this.txtMid1.Text = this.wizardController_.MidtextValule1;
                    this.txtMid2.Text = this.wizardController_.MidtextValule2;
                    this.cmbLenUnit.SelectedIndex = this.db_.UnitLen;
                    this.wizardController_.ChgLenUnitFlg = false;
                }
                if (this.wizardController_.ChgUnitFlg)
                {
                    this.lblMid1.Text = this.wizardController_.MidLabelCaption1;
                    this.lblMid2.Text = this.wizardController_.MidLabelCaption2;
                    this.cmbUnit.SelectedIndex = this.db_.Unit;
                    this.wizardController_.ChgUnitFlg = false;
                }
            }
        }

        /// <summary>
        /// The session must be fetched before initialize, which reads it. prev_ is captured before
        /// this form overwrites the active-window attribute.
        /// </summary>
        private void frmALTJWizard_Load(object sender, EventArgs e)
        {
            Assembly executingAssembly = base.GetType().Assembly;
            Comm.SFCabst.form.OperateWindow.InitWindow2(0, 0, 240, 320);
            this.session_ = this.app_.getSession();
            this.prev_ = (Form) this.app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
            this.app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);
            this.initialize();
        }

        /// <summary>
        /// Runs pending messages, then hides the SIP button on every repaint.
        /// </summary>
        private void frmALTWizard_Paint(object sender, PaintEventArgs e)
        {
            Application.DoEvents();
            Comm.SFCabst.form.SIPControl.setSipButton(false);
        }

        /// <summary>
        /// The action comes from the factory stored in the session; initialize casts it to the
        /// wizard controller.
        /// </summary>
        private FormBase getAction()
        {
            FormBase abstractForm = null;
            ALTJFactory attribute = (ALTJFactory) this.session_.getAttribute(Constant.SESSION_FACTORY);
            abstractForm = attribute.getAltjWizard();
            return abstractForm;
        }

        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(frmALTJWizard));
            this.lblSubtitle = new Label();
            this.btnCancel = new Button();
            this.btnSend = new Button();
            this.lblLeft1 = new Label();
            this.lblLeft2 = new Label();
            this.lblLeft3 = new Label();
            this.lblLeft4 = new Label();
            this.lblLeft5 = new Label();
            this.lblMid1 = new Label();
            this.lblMid2 = new Label();
            this.lblRight1 = new Label();
            this.lblRight2 = new Label();
            this.lblRight3 = new Label();
            this.cmbLenUnit = new ComboBox();
            this.lblUser = new Label();
            this.lblTitle = new Label();
            this.panel1 = new Panel();
            this.txtMid1 = new TextBox();
            this.txtMid2 = new TextBox();
            this.txtMid3 = new TextBox();
            this.btnCalculation = new Button();
            this.btnViewHelp = new Button();
            this.cmbUnit = new ComboBox();
            this.lblSubtitle.Font = new Font("ＭＳ ゴシック", 9.5f, FontStyle.Regular);
            this.lblSubtitle.Location = new Point(8, 40);
            this.lblSubtitle.Size = new Size(240, 20);
            this.btnCancel.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.btnCancel.Location = new Point(8, 232);
            this.btnCancel.Size = new Size(0x53, 20);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSend.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.btnSend.Location = new Point(0x60, 232);
            this.btnSend.Size = new Size(0x88, 20);
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.lblLeft1.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblLeft1.Location = new Point(0, 0x40);
            this.lblLeft1.Size = new Size(80, 0x10);
            this.lblLeft2.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblLeft2.Location = new Point(0, 0x58);
            this.lblLeft2.Size = new Size(80, 0x10);
            this.lblLeft3.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblLeft3.Location = new Point(0, 0x70);
            this.lblLeft3.Size = new Size(80, 0x10);
            this.lblLeft4.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblLeft4.Location = new Point(0, 160);
            this.lblLeft4.Size = new Size(80, 0x10);
            this.lblLeft5.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblLeft5.Location = new Point(0, 0xb8);
            this.lblLeft5.Size = new Size(80, 0x10);
            this.lblMid1.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblMid1.Location = new Point(80, 160);
            this.lblMid1.Size = new Size(80, 0x10);
            this.lblMid1.TextAlign = ContentAlignment.MiddleRight;
            this.lblMid2.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblMid2.Location = new Point(80, 0xb8);
            this.lblMid2.Size = new Size(80, 0x10);
            this.lblMid2.TextAlign = ContentAlignment.MiddleRight;
            this.lblRight1.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblRight1.Location = new Point(0xa8, 0x40);
            this.lblRight1.Size = new Size(0x48, 0x10);
            this.lblRight2.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblRight2.Location = new Point(0xa8, 0x58);
            this.lblRight2.Size = new Size(0x48, 0x10);
            this.lblRight3.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblRight3.Location = new Point(0xa8, 0xb8);
            this.lblRight3.Size = new Size(0x48, 0x10);
            this.cmbLenUnit.Font = new Font("ＭＳ ゴシック", 8f, FontStyle.Regular);
            this.cmbLenUnit.Location = new Point(0xa8, 0x3e);
            this.cmbLenUnit.Size = new Size(0x48, 0x13);
            this.cmbLenUnit.SelectedIndexChanged += new EventHandler(this.cmbLenUnit_SelectIndexChanged);
            this.lblUser.Font = new Font("Courier New", 9f, FontStyle.Regular);
            this.lblUser.Location = new Point(140, 8);
            this.lblUser.Size = new Size(100, 0x10);
            this.lblUser.TextAlign = ContentAlignment.MiddleRight;
            this.lblTitle.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.lblTitle.Location = new Point(0, 8);
            this.lblTitle.Size = new Size(0x88, 0x10);
            this.panel1.BackColor = Color.DodgerBlue;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.lblUser);
            this.panel1.Size = new Size(240, 0x18);
            this.txtMid1.Location = new Point(80, 0x3e);
            this.txtMid1.Size = new Size(80, 0x13);
            this.txtMid1.Text = "";
            this.txtMid1.LostFocus += new EventHandler(this.textBox1_LostFocus);
            this.txtMid1.GotFocus += new EventHandler(this.textBox1_GotFocus);
            this.txtMid2.Location = new Point(80, 0x56);
            this.txtMid2.Size = new Size(80, 0x13);
            this.txtMid2.Text = "";
            this.txtMid2.LostFocus += new EventHandler(this.textBox2_LostFocus);
            this.txtMid2.GotFocus += new EventHandler(this.textBox2_GotFocus);
            this.txtMid3.Location = new Point(80, 110);
            this.txtMid3.Size = new Size(80, 0x13);
            this.txtMid3.Text = "";
            this.txtMid3.LostFocus += new EventHandler(this.textBox3_LostFocus);
            this.txtMid3.GotFocus += new EventHandler(this.textBox3_GotFocus);
            this.btnCalculation.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.btnCalculation.Location = new Point(0x30, 0x86);
            this.btnCalculation.Size = new Size(140, 20);
            this.btnCalculation.Click += new EventHandler(this.btnCalculation_Click);
            this.btnViewHelp.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            this.btnViewHelp.Location = new Point(0xd7, 0x1a);
            this.btnViewHelp.Size = new Size(0x10, 0x18);
            this.btnViewHelp.Click += new EventHandler(this.btnHelp_Click);
            this.cmbUnit.Location = new Point(0xa8, 0x9e);
            this.cmbUnit.Size = new Size(0x48, 20);
            this.cmbUnit.SelectedIndexChanged += new EventHandler(this.cmbUnit_SelectedIndexChanged);
            base.ClientSize = new Size(240, 0x105);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.lblLeft1);
            base.Controls.Add(this.lblLeft2);
            base.Controls.Add(this.lblLeft3);
            base.Controls.Add(this.lblLeft4);
            base.Controls.Add(this.lblLeft5);
            base.Controls.Add(this.lblMid1);
            base.Controls.Add(this.lblMid2);
            base.Controls.Add(this.lblRight1);
            base.Controls.Add(this.lblRight2);
            base.Controls.Add(this.lblRight3);
            base.Controls.Add(this.txtMid1);
            base.Controls.Add(this.txtMid2);
            base.Controls.Add(this.txtMid3);
            base.Controls.Add(this.btnCalculation);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnSend);
            base.Controls.Add(this.btnViewHelp);
            base.Controls.Add(this.lblSubtitle);
            base.Controls.Add(this.cmbUnit);
            base.Controls.Add(this.cmbLenUnit);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.WindowState = FormWindowState.Maximized;
            base.GotFocus += new EventHandler(this.frmALTJWizard_GotFocus);
            base.Load += new EventHandler(this.frmALTJWizard_Load);
            base.Closed += new EventHandler(this.frmALTJWizard_Closed);
            base.Paint += new PaintEventHandler(this.frmALTWizard_Paint);
        }

        /// <summary>
        /// The action is stored in the session and given this form as curForm before designDisplay
        /// runs. initializeWizardForm needs the action's ComStack.db, which it reads afterwards.
        /// </summary>
        private void initialize()
        {
            this.action_ = this.getAction();
            this.session_.setAttribute(Constant.SESSION_ACTION, this.action_);
            this.wizardController_ = (ALTJWizardController) this.action_;

            this.action_.curForm = this;
            this.action_.designDisplay();

            this.initializeWizardForm();
            base.Update();
            base.Focus();
            this.FirstFlag_ = false;
        }

        /// <summary>
        /// Runs inside Load. The busy flag is clear here, so setting SelectedIndex below triggers
        /// the combo handlers with their full side effects.
        /// </summary>
        private void initializeWizardForm()
        {
            this.lblLeft1.Text = this.wizardController_.LeftLabelCaption1;
            this.lblLeft2.Text = this.wizardController_.LeftLabelCaption2;
            this.lblLeft3.Text = this.wizardController_.LeftLabelCaption3;
            this.lblLeft4.Text = this.wizardController_.LeftLabelCaption4;
            this.lblLeft5.Text = this.wizardController_.LeftLabelCaption5;

            this.lblUser.Text = (string) this.session_.getAttribute(Constant.SESSION_USERNAME);
            // db_ must be assigned before cmbUnit.SelectedIndex is set, because the handler that
            // assignment fires writes to db_.
            this.db_ = (ALTJDatabase) this.action_.ComStack.db;

            // 単位コンボボックスの設定
                System.Collections.ArrayList uds = (System.Collections.ArrayList) this.app_.getAttribute(Constant.APPLICATION_UNITS);
                // Fills the combo in the order of the application's unit list. getUnitIndex must
                // return a position in that same order for the selection below to match the
                // session's current unit.
                for (int i = 0; i < uds.Count; i++)
                {
                    this.cmbUnit.Items.Add(((Selrinia.Comm.SFCabst.Unit)uds[i]).selriniaName);
                }
                
                Selrinia.Comm.SFCabst.Unit unit = (Selrinia.Comm.SFCabst.Unit)this.session_.getAttribute(Constant.SESSION_CURRENT_UNIT);
                this.cmbUnit.SelectedIndex = this.db_.getUnitIndex(unit.selriniaName);
                this.lblRight3.Text = unit.selriniaName;

            // 長さ単位コンボボックスの設定
                if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
                {
                    System.Collections.ArrayList lenArray = (System.Collections.ArrayList)this.app_.getAttribute(Constant.APPLICATION_LEN_UNIT);
                    for (int i = 0; i < lenArray.Count; i++)
                    {
                        this.cmbLenUnit.Items.Add( ((Selrinia.Comm.SFCabst.Unit)lenArray[i]).selriniaName );
                    }
                    // A stored index of -1 means no length unit has been chosen yet, so the index
                    // of the default length unit is used instead.
                    int lenUnitIdx = this.db_.UnitLen;
                    if (lenUnitIdx == -1)
                    {
                        lenUnitIdx = this.db_.getLenUnitIndex(this.db_.getDefaultLenUnit());
                    }
                    this.cmbLenUnit.SelectedIndex = lenUnitIdx;
                    // The combo sits at almost the same spot as lblRight1 (0xa8,0x3e against
                    // 0xa8,0x40), so the label is hidden while the combo is shown.
                    this.lblRight1.Visible = false;
                    this.lblLeft3.Font = new Font("ＭＳ ゴシック", 7.75f, FontStyle.Regular);
                }
                else
                {
                    this.lblRight2.Text = this.rmDevice_.GetString("40007");
                    this.cmbLenUnit.Visible = false;
                }
        }

        /// <summary>
        /// Captions are looked up by key in two resource managers: rmDevice_ for this screen's
        /// texts and rm_ for the button texts Cancel, Send and Help.
        /// </summary>
        private void setCaption()
        {
            this.lblTitle.Text = this.rmDevice_.GetString("10032");
            this.lblSubtitle.Text = this.rmDevice_.GetString("40000");
            this.lblRight1.Text = this.rmDevice_.GetString("40007");
            this.btnCancel.Text = this.rm_.GetString("00005");
            this.btnSend.Text = this.rm_.GetString("00089");
            this.btnCalculation.Text = this.rmDevice_.GetString("40006");
            this.btnViewHelp.Text = this.rm_.GetString("00115");
        }

        /// <summary>
        /// Opens a modal numeric pad for one text box. A bound is set only when its trimmed string
        /// is non-empty and numeric, so the "" passed for the first two boxes sets no bounds. The
        /// pad is allowed to accept values outside its bounds.
        /// </summary>
        private bool showInputPad(TextBox currentTxt, string title, string lower, string upper)
        {
            frmInputPad pad = new frmInputPad();
            pad.Title = title;
            pad.Midashi = this.lblTitle.Text;
            pad.User = this.lblUser.Text;
            pad.inputMode = "11";
            pad.OverRangeMaxPermission = true;
            pad.OverRangeMinPermission = true;
            bool flag = false;
            string str = "";
            if (lower != null)
            {
                str = lower.Trim();
            }
            if ((str.Length != 0) && Check.checkIsNumeric(str))
            {
                pad.Kagenti = Convert.ToDouble(str);
            }
            string str2 = "";
            if (upper != null)
            {
                str2 = upper.Trim();
            }
            if ((str2.Length != 0) && Check.checkIsNumeric(str2))
            {
                pad.Zyougenti = Convert.ToDouble(str2.Trim());
            }
            string text = "";
            if (currentTxt != null)
            {
                text = currentTxt.Text.Trim();
            }
            // An empty or non-numeric current text is passed to the pad as the sentinel
            // -9.999999999E+09 instead of a parsed value.
            if (((text.Length == 0) || !Check.checkIsNumeric(text)))
            {
                pad.Genzaiti = -9.999999999E+09;
            }
            else
            {
                pad.Genzaiti = double.Parse(text);
            }
            // Only an OK result writes the formatted value back; on any other result the text box
            // keeps its old text.
            if ((pad.ShowDialog() == DialogResult.OK) && (currentTxt != null))
            {
                currentTxt.Text = StringUtil.formatString(pad.inputValue);
            }
            return flag;
        }

        /// <summary>
        /// Passes the flag to SIPControl.visible; the LostFocus handlers pass 0.
        /// </summary>
        private void sipOn(int flg)
        {
            SIPControl.visible(flg);
        }

        /// <summary>
        /// Focusing the box opens the input pad at once, and the entered text is stored in the
        /// controller right away, so later calculation and unit changes see it.
        /// </summary>
        private void textBox1_GotFocus(object sender, EventArgs e)
        {
            if (!this.InOperationFlg_)
            {
                this.InOperationFlg_ = true;
                this.showInputPad(this.txtMid1, this.lblLeft1.Text,"","");

                this.wizardController_.MidtextValule1 = this.txtMid1.Text;

                this.InOperationFlg_ = false;
            }
        }

        private void textBox1_LostFocus(object sender, EventArgs e)
        {
            this.sipOn(0);
        }

        /// <summary>
        /// Same as the first box, for the second value, titled by lblLeft2.
        /// </summary>
        private void textBox2_GotFocus(object sender, EventArgs e)
        {
            if (!this.InOperationFlg_)
            {
                this.InOperationFlg_ = true;
                this.showInputPad(this.txtMid2, this.lblLeft2.Text,"","");

                this.wizardController_.MidtextValule2 = this.txtMid2.Text;

                this.InOperationFlg_ = false;
            }
        }

        private void textBox2_LostFocus(object sender, EventArgs e)
        {
            this.sipOn(0);
        }

        /// <summary>
        /// Same pattern, but the pad is bounded by the gravity limits, 0.5 to 10.0.
        /// </summary>
        private void textBox3_GotFocus(object sender, EventArgs e)
        {
            if (!this.InOperationFlg_)
            {
                this.InOperationFlg_ = true;
                this.showInputPad(this.txtMid3, this.lblLeft3.Text, frmALTJWizard.GRAVITY_LOWER, frmALTJWizard.GRAVITY_UPPER);

                this.wizardController_.MidtextValule3 = this.txtMid3.Text;

                this.InOperationFlg_ = false;
            }
        }

        private void textBox3_LostFocus(object sender, EventArgs e)
        {
            this.sipOn(0);
        }

        /// <summary>
        /// The setter casts the value to SeparateSetting and points its curForm at this form.
        /// </summary>
        public FormBase Action
        {
            get
            {
                return this.action_;
            }
            set
            {
                this.action_ = (SeparateSetting)value;
                value.curForm = this;
            }
        }}
}
