/*
 * A modal numeric keypad that collects one number from the user. The caller sets bounds, the
 * current value, captions, an input mode and over-range permissions through properties, then shows
 * the form. Load fills the labels. The digit, minus and dot buttons append to txtOutput only while
 * the mode's length and decimal checks allow. Enter rejects empty or incomplete entries and, when
 * the range check is on, compares the entry with the displayed bounds. It may ask a confirmation
 * question and log the answer, then stores the entry formatted by opeInputValue in inputValue,
 * sets DialogResult and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.Comm.SELRINIA
{
	public class frmInputPad : System.Windows.Forms.Form
	{
		/// <summary>
		/// When both bounds arrive with this value, InitializeMessage turns them into 0.0 but keeps
		/// the range check on. Bounds that start out as 0.0 instead switch the check off.
		/// </summary>
		private const double RANGE_ZERO = 999999.0;
		/// <summary>
		/// Eight-character limit used by inputdigitCheck for modes 2, 3, 5, 6 and 10.
		/// </summary>
		private const int LIMIT_INTEGER_EIGHT = 8;
		/// <summary>
		/// Ten-character width used by mode 7's entry limit and by the zero padding in modes 7 and
		/// 10.
		/// </summary>
		private const int LIMIT_INTEGER_TEN = 10;

		/// <summary>
		/// Shared application context; each resource manager used here is fetched from it through
		/// getAttribute.
		/// </summary>
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();

		private Selrinia.Comm.SFCabst.form.menuBase menuBase_ = new Selrinia.Comm.SFCabst.form.menuBase();

		/// <summary>
		/// Bound values: HaniCheck takes kagenti as the inclusive minimum and zyougenti as the
		/// maximum, but it reads them from their label text after InitializeMessage has clamped
		/// them.
		/// </summary>
		private double kagenti = 0.0;
		private double zyougenti = 0.0;
		/// <summary>
		/// Whether Enter runs HaniCheck. InitializeMessage sets it at Load in both of its branches,
		/// so a value assigned through haniCheck before showing the form is replaced.
		/// </summary>
		private bool hanicheck = true;
		/// <summary>
		/// Mode code "1" to "12". It selects how values are shown, how many characters may be typed
		/// and how the result is formatted. An unlisted code gets default ToString formatting and
		/// no length limit.
		/// </summary>
		private string inputmode = "1";
		/// <summary>
		/// Maximum character count for mode "8" only, with one more allowed when a minus is
		/// present.
		/// </summary>
		private int inputdigit =1;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Panel panel6;
		private Button btnEnter;
		private Button btn7;
		private Button btn8;
		private Button btn9;
		private Button btn4;
		private Button btn5;
		private Button btn6;
		private Button btn1;
		private Button btn2;
		private Button btn3;
		private Button btn0;
		private Button btnMinus;
		private Button btnDot;
		private Button btnCancel;
		private Button btnBS;
		private Label lblZyougenti;
		private Label lblTltZyougenti;
		private Label lblKagenti;
		private Label lblTltKagenti;
		private Label lblTltKoumoku;
		private Label lblGenzaiti;
		private Label lblTltGenzaiti;
		private TextBox txtOutput;

		private Label label1;
		private Label label2;
		private Label label3;
		private Panel panel5;
		/// <summary>
		/// The value -9999999999.0 hides the current-value row.
		/// </summary>
		private double genzaiti;
		private string title;

		private string midashi;

		private string user;

		/// <summary>
		/// Result handed back to the caller. It is set only on an OK close and is left unchanged by
		/// Cancel.
		/// </summary>
		private string inputvalue;

		/// <summary>
		/// Chooses which confirmation branch Enter takes. Confirmed closes reset it to an empty
		/// string.
		/// </summary>
		private string strAdjustment;

		private Panel panel4;
		private Label lblUser;
		private Label lblText;

		public double Kagenti
		{
			get
			{
				return kagenti;
			}
			set
			{
				kagenti = value;
			}
		}

		public double Zyougenti
		{
			get
			{
				return zyougenti;
			}
			set
			{
				zyougenti = value;
			}
		}

		public double Genzaiti
		{
			get
			{
				return genzaiti;
			}
			set
			{
				genzaiti = value;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		public string Midashi
		{
			get
			{
				return midashi;
			}
			set
			{
				midashi = value;
			}
		}

		public string User
		{
			get
			{
				return user;
			}
			set
			{
				user = value;
			}
		}

		public string inputValue
		{
			get
			{
				return inputvalue;
			}
			set
			{
				inputvalue = value;
			}
		}

		public string Adjustment
		{
			get
			{
				return strAdjustment;
			}
			set
			{
				strAdjustment = value;
			}
		}

		public bool haniCheck
		{
			get
			{
				return hanicheck;
			}
			set
			{
				hanicheck= value;
			}
		}

		public string inputMode
		{
			get
			{
				return inputmode;
			}
			set
			{
				inputmode = value;
			}
		}

		public int inputDigit
		{
			get
			{
				return inputdigit;
			}
			set
			{
				inputdigit = value;
			}
		}

		/// <summary>
		/// When true, a kagenti below -19999 is displayed as is and used as the real minimum,
		/// instead of being clamped to -19999.0.
		/// </summary>
		private bool overRangeMinPermission = false;

		/// <summary>
		/// When true, a zyougenti above 19999 is displayed as is instead of being clamped to
		/// 19999.0.
		/// </summary>
		private bool overRangeMaxPermission = false;

		public bool OverRangeMinPermission
		{
			get
			{
				return  this.overRangeMinPermission;
			}
			set
			{
				this.overRangeMinPermission = value;
			}
		}

		public bool OverRangeMaxPermission
		{
			get
			{
				return  this.overRangeMaxPermission;
			}
			set
			{
				this.overRangeMaxPermission = value;
			}
		}

		/// <summary>
		/// InitializeComponent must build the controls before menuBase_ attaches to the form.
		/// leaveTappedBox runs while the box that opened the pad still holds the focus on its own
		/// form.
		/// </summary>
		public frmInputPad()
		{
			InitializeComponent();
			menuBase_.InitializeComponent(this);
			leaveTappedBox();
		}

		/// <summary>
		/// No text box keeps the focus after the pad or a question asked when it was tapped (Mono gives the
		/// focus back to it, and its GotFocus opens them again): the tapped box hands it to its panel (the
		/// form's first control where the box sits straight on the form) now, again when the rest of Mono's
		/// tap selects it once the pad has closed (which reaches the box's GotFocus where the page has taken
		/// the focus back), and with the mouse at the end of the tap. The pad's own box keeps it.
		/// </summary>
		public static void leaveTappedBox()
		{
			foreach (Form form in Application.OpenForms)
			{
				TextBox tapped = form.ActiveControl as TextBox;
				if (tapped != null && tapped.Focused && !(form is frmInputPad))
				{
					Control panel = tapped.Parent != form ? tapped.Parent : form.Controls[0];
					// The handlers are declared as null first so that each anonymous method can
					// refer to itself and unsubscribe. This way each one fires at most once.
					EventHandler away = null;
					MouseEventHandler letGo = null;
					away = delegate { tapped.Enter -= away; form.ActiveControl = panel; };
					// letGo also detaches away and releases mouse capture, so after the first
					// mouse-down the box behaves normally again.
					letGo = delegate { tapped.MouseDown -= letGo; tapped.Enter -= away; tapped.Capture = false; form.ActiveControl = panel; };
					tapped.Enter += away;
					tapped.MouseDown += letGo;
					form.ActiveControl = panel;
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out a borderless 240x296 form as stacked panels. From the top they hold the header,
		/// the title, the bounds, the current value, the entry box, and the keypad as a 3-column
		/// grid of 80x35 buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnEnter = new System.Windows.Forms.Button();
			this.btnBS = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDot = new System.Windows.Forms.Button();
			this.btnMinus = new System.Windows.Forms.Button();
			this.btn0 = new System.Windows.Forms.Button();
			this.btn3 = new System.Windows.Forms.Button();
			this.btn2 = new System.Windows.Forms.Button();
			this.btn1 = new System.Windows.Forms.Button();
			this.btn6 = new System.Windows.Forms.Button();
			this.btn5 = new System.Windows.Forms.Button();
			this.btn4 = new System.Windows.Forms.Button();
			this.btn9 = new System.Windows.Forms.Button();
			this.btn8 = new System.Windows.Forms.Button();
			this.btn7 = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblZyougenti = new System.Windows.Forms.Label();
			this.lblTltZyougenti = new System.Windows.Forms.Label();
			this.lblKagenti = new System.Windows.Forms.Label();
			this.lblTltKagenti = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.txtOutput = new System.Windows.Forms.TextBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.lblTltKoumoku = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.lblGenzaiti = new System.Windows.Forms.Label();
			this.lblTltGenzaiti = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnEnter);
			this.panel1.Controls.Add(this.btnBS);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnDot);
			this.panel1.Controls.Add(this.btnMinus);
			this.panel1.Controls.Add(this.btn0);
			this.panel1.Controls.Add(this.btn3);
			this.panel1.Controls.Add(this.btn2);
			this.panel1.Controls.Add(this.btn1);
			this.panel1.Controls.Add(this.btn6);
			this.panel1.Controls.Add(this.btn5);
			this.panel1.Controls.Add(this.btn4);
			this.panel1.Controls.Add(this.btn9);
			this.panel1.Controls.Add(this.btn8);
			this.panel1.Controls.Add(this.btn7);
			this.panel1.Location = new System.Drawing.Point(0, 117);
			this.panel1.Size = new System.Drawing.Size(240, 176);
			// 
			// btnEnter
			// 
			this.btnEnter.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnEnter.Location = new System.Drawing.Point(160, 140);
			this.btnEnter.Size = new System.Drawing.Size(80, 35);
			this.btnEnter.Text = "Enter";
			this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
			// 
			// btnBS
			// 
			this.btnBS.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnBS.Location = new System.Drawing.Point(80, 140);
			this.btnBS.Size = new System.Drawing.Size(80, 35);
			this.btnBS.Text = "Back Space";
			this.btnBS.Click += new System.EventHandler(this.btnBS_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCancel.Location = new System.Drawing.Point(0, 140);
			this.btnCancel.Size = new System.Drawing.Size(80, 35);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDot
			// 
			this.btnDot.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnDot.Location = new System.Drawing.Point(160, 105);
			this.btnDot.Size = new System.Drawing.Size(80, 35);
			this.btnDot.Text = ".";
			this.btnDot.Click += new System.EventHandler(this.btnDot_Click);
			// 
			// btnMinus
			// 
			this.btnMinus.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnMinus.Location = new System.Drawing.Point(80, 105);
			this.btnMinus.Size = new System.Drawing.Size(80, 35);
			this.btnMinus.Text = "-";
			this.btnMinus.Click += new System.EventHandler(this.btnMinus_Click);
			// 
			// btn0
			// 
			this.btn0.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn0.Location = new System.Drawing.Point(0, 105);
			this.btn0.Size = new System.Drawing.Size(80, 35);
			this.btn0.Text = "0";
			this.btn0.Click += new System.EventHandler(this.btn0_Click);
			// 
			// btn3
			// 
			this.btn3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn3.Location = new System.Drawing.Point(160, 70);
			this.btn3.Size = new System.Drawing.Size(80, 35);
			this.btn3.Text = "3";
			this.btn3.Click += new System.EventHandler(this.btn3_Click);
			// 
			// btn2
			// 
			this.btn2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn2.Location = new System.Drawing.Point(80, 70);
			this.btn2.Size = new System.Drawing.Size(80, 35);
			this.btn2.Text = "2";
			this.btn2.Click += new System.EventHandler(this.btn2_Click);
			// 
			// btn1
			// 
			this.btn1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn1.Location = new System.Drawing.Point(0, 70);
			this.btn1.Size = new System.Drawing.Size(80, 35);
			this.btn1.Text = "1";
			this.btn1.Click += new System.EventHandler(this.btn1_Click);
			// 
			// btn6
			// 
			this.btn6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn6.Location = new System.Drawing.Point(160, 35);
			this.btn6.Size = new System.Drawing.Size(80, 35);
			this.btn6.Text = "6";
			this.btn6.Click += new System.EventHandler(this.btn6_Click);
			// 
			// btn5
			// 
			this.btn5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn5.Location = new System.Drawing.Point(80, 35);
			this.btn5.Size = new System.Drawing.Size(80, 35);
			this.btn5.Text = "5";
			this.btn5.Click += new System.EventHandler(this.btn5_Click);
			// 
			// btn4
			// 
			this.btn4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn4.Location = new System.Drawing.Point(0, 35);
			this.btn4.Size = new System.Drawing.Size(80, 35);
			this.btn4.Text = "4";
			this.btn4.Click += new System.EventHandler(this.btn4_Click);
			// 
			// btn9
			// 
			this.btn9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn9.Location = new System.Drawing.Point(160, 0);
			this.btn9.Size = new System.Drawing.Size(80, 35);
			this.btn9.Text = "9";
			this.btn9.Click += new System.EventHandler(this.btn9_Click);
			// 
			// btn8
			// 
			this.btn8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn8.Location = new System.Drawing.Point(80, 0);
			this.btn8.Size = new System.Drawing.Size(80, 35);
			this.btn8.Text = "8";
			this.btn8.Click += new System.EventHandler(this.btn8_Click);
			// 
			// btn7
			// 
			this.btn7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btn7.Size = new System.Drawing.Size(80, 35);
			this.btn7.Text = "7";
			this.btn7.Click += new System.EventHandler(this.btn7_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.lblZyougenti);
			this.panel2.Controls.Add(this.lblTltZyougenti);
			this.panel2.Controls.Add(this.lblKagenti);
			this.panel2.Controls.Add(this.lblTltKagenti);
			this.panel2.Location = new System.Drawing.Point(0, 47);
			this.panel2.Size = new System.Drawing.Size(240, 24);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(165, 8);
			this.label2.Size = new System.Drawing.Size(5, 20);
			this.label2.Text = ":";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(45, 8);
			this.label1.Size = new System.Drawing.Size(5, 20);
			this.label1.Text = ":";
			// 
			// lblZyougenti
			// 
			this.lblZyougenti.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblZyougenti.Location = new System.Drawing.Point(170, 8);
			this.lblZyougenti.Size = new System.Drawing.Size(70, 20);
			// 
			// lblTltZyougenti
			// 
			this.lblTltZyougenti.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTltZyougenti.Location = new System.Drawing.Point(120, 8);
			this.lblTltZyougenti.Size = new System.Drawing.Size(45, 20);
			// 
			// lblKagenti
			// 
			this.lblKagenti.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblKagenti.Location = new System.Drawing.Point(50, 8);
			this.lblKagenti.Size = new System.Drawing.Size(70, 20);
			// 
			// lblTltKagenti
			// 
			this.lblTltKagenti.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTltKagenti.Location = new System.Drawing.Point(0, 8);
			this.lblTltKagenti.Size = new System.Drawing.Size(45, 20);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.txtOutput);
			this.panel3.Location = new System.Drawing.Point(0, 95);
			this.panel3.Size = new System.Drawing.Size(240, 24);
			// 
			// txtOutput
			// 
			this.txtOutput.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.txtOutput.Location = new System.Drawing.Point(8, 0);
			this.txtOutput.Text = "";
			this.txtOutput.GotFocus += new System.EventHandler(this.txtOutput_GotFocus);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.lblTltKoumoku);
			this.panel5.Location = new System.Drawing.Point(0, 23);
			this.panel5.Size = new System.Drawing.Size(240, 24);
			// 
			// lblTltKoumoku
			// 
			this.lblTltKoumoku.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTltKoumoku.Location = new System.Drawing.Point(0, 8);
			this.lblTltKoumoku.Size = new System.Drawing.Size(216, 20);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.label3);
			this.panel6.Controls.Add(this.lblGenzaiti);
			this.panel6.Controls.Add(this.lblTltGenzaiti);
			this.panel6.Location = new System.Drawing.Point(0, 71);
			this.panel6.Size = new System.Drawing.Size(240, 24);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(45, 8);
			this.label3.Size = new System.Drawing.Size(10, 20);
			this.label3.Text = ":";
			// 
			// lblGenzaiti
			// 
			this.lblGenzaiti.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblGenzaiti.Location = new System.Drawing.Point(55, 8);
			this.lblGenzaiti.Size = new System.Drawing.Size(161, 20);
			// 
			// lblTltGenzaiti
			// 
			this.lblTltGenzaiti.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTltGenzaiti.Location = new System.Drawing.Point(0, 8);
			this.lblTltGenzaiti.Size = new System.Drawing.Size(45, 20);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel4.Controls.Add(this.lblUser);
			this.panel4.Controls.Add(this.lblText);
			this.panel4.Size = new System.Drawing.Size(240, 24);
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.Text = "label1";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblText
			// 
			this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblText.Location = new System.Drawing.Point(0, 8);
			this.lblText.Size = new System.Drawing.Size(136, 16);
			// 
			// frmInputPad
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(240, 296);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Text = "frmInputPad";
			this.GotFocus += new System.EventHandler(this.frmInputPad_GotFocus);
			this.Load += new System.EventHandler(this.frmInputPad_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmInputPad_Paint);

		}

		/// <summary>
		/// Runs from Load after setCaption, so the caption and title set here override the ones
		/// setCaption wrote.
		/// </summary>
		private void InitializeMessage()
		{
			System.Resources.ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG);
			this.lblText.Text = this.midashi;
			this.lblUser.Text = this.user;
			this.lblTltKagenti.Text	= rm.GetString("00030");
			this.lblTltZyougenti.Text	= rm.GetString("00031");
			this.lblTltGenzaiti.Text = rm.GetString("00032");
			this.lblTltKoumoku.Text = this.title;

			// Both bounds exactly 0.0 means no range. The bound labels and colons are hidden and
			// hanicheck is cleared, so Enter accepts any complete entry.
			if ( kagenti == 0.0 && zyougenti == 0.0 )
			{
				lblKagenti.Text = "";
				lblZyougenti.Text = "";
				lblTltKagenti.Text = "";
				lblTltZyougenti.Text = "";
				label1.Visible = false;
				label2.Visible = false;
				this.hanicheck = false;
			}
			else 
			{
				if( kagenti == RANGE_ZERO && zyougenti == RANGE_ZERO )
				{
					kagenti = 0.0;
					zyougenti = 0.0;
				}

				// Example: kagenti -25000 in mode "1" without permission displays "-19999.0".
				// Because HaniCheck parses this label, -19999 becomes the effective minimum. Modes
				// 7 and 10 skip the low-side clamp. Values above 19999 are always clamped to
				// "19999.0".
				if (	((kagenti < -19999.0) && !overRangeMinPermission) &&
					!inputMode.Equals("7") && !inputMode.Equals("10") )
				{
					lblKagenti.Text = "-19999.0";
				}
				else if( kagenti > 19999.0 )
				{
					lblKagenti.Text = "19999.0";
				}
				else
				{
					lblKagenti.Text = displayValue(kagenti);
				}

				// Upper bound: below -19999 it is always clamped. Above 19999 it is clamped unless
				// permission is set or the mode is 7 or 10. On model 5, a title equal to resource
				// 00272 also keeps the full value.
				if((zyougenti < -19999.0)  )
				{
					lblZyougenti.Text = "-19999.0";
				}
				else if( zyougenti > 19999.0 && (!overRangeMaxPermission) && 
					!inputMode.Equals("7") && !inputMode.Equals("10"))
				{
					if (Util.getModel() == 5)
					{
						if(rm.GetString("00272").Equals(title))
						{
							this.lblZyougenti.Text = displayValue(zyougenti);
						}
						else
						{
							this.lblZyougenti.Text = "19999.0";
						}
					}
					else
					{
						this.lblZyougenti.Text = "19999.0";
					}
				}
				else
				{
					this.lblZyougenti.Text = displayValue(zyougenti);
				}
				
				this.hanicheck = true;
			}

			// The sentinel hides the current-value row and skips formatting it.
			if( genzaiti == -9999999999.0 )
			{
				lblGenzaiti.Text = "";
				lblTltGenzaiti.Text = "";
				label3.Visible = false;
				return;
			}
			lblGenzaiti.Text = displayValue(genzaiti);
		}

		/// <summary>
		/// Formats a number for the bound and current-value labels according to inputMode. The
		/// digit limits in InputCheck match these formats.
		/// </summary>
		private string displayValue(double dt)
		{
			string str = null;
			if(inputMode.Equals("1"))
			{
				FLP flp = new FLP();
				str = flp.Convert2SFNString(dt);
			}
			else if(inputMode.Equals("2"))
			{
				str = dt.ToString("F2");
			}
			else if(inputMode.Equals("3"))
			{
				str = dt.ToString("F1");
			}
			else if(inputMode.Equals("4"))
			{
				// Mode 4 picks decimals by magnitude: 56.789 gives "56.79", 456.78 gives "456.8",
				// and 4567.8 gives "4567", because the int cast drops the fraction.
				double tmp;
				tmp = Math.Abs( dt );

				if( tmp < 100 )
				{
					str = dt.ToString("F2");
				}
				else if(tmp >= 100 && tmp < 1000)
				{
					str = dt.ToString("F1");
				}
				else
				{
					str = ((int)dt).ToString();
				}
			}
			else if(inputMode.Equals("5"))
			{
				str = dt.ToString("F3");
			}
			else if(inputMode.Equals("6"))
			{
				str = dt.ToString("F4");
			}
			else if(inputMode.Equals("7"))
			{
				// Mode 7 rounds to an integer, then zero-pads to ten characters including the
				// sign. For example, -123 gives strlen 3+1=4, so six zeros are added, producing
				// "-000000123".
				dt = Util.toHalfAdjust( dt, 0 );
				bool isMinusFlag = false;
				if (dt < 0)
				{
					isMinusFlag = true;
					dt *= -1;
				}
				
				str = dt.ToString("F0");
				int strlen = str.Length;
				if(isMinusFlag)
				{
					strlen++;
				}
				for (int i = 0; i < LIMIT_INTEGER_TEN - strlen; i++)
				{
					str = "0" + str;
				}
				if(isMinusFlag)
				{
					str = "-" + str;
				}
			}
			else if(inputMode.Equals("8"))
			{
				str = dt.ToString("F0");
			}
			else if (inputMode.Equals("9"))
			{
				// Keeps the first six characters of the F4 text and drops a trailing dot. 12.3456
				// gives "12.345", and 12345.6 gives "12345." and then "12345".
				str = dt.ToString("F4");
				str = str.Substring(0, 6).TrimEnd('.');
			}
			else if (inputMode.Equals("10"))
			{
				// Mode 10 rounds and pads with D8: 123 gives "00000123", and -5 gives "-00000005".
				str = string.Format("{0:D8}", (int)Util.toHalfAdjust( dt, 0 ));
			}
			else if(inputMode.Equals("11"))
			{
				str = dt.ToString("F6");

				// Keeps seven characters of the F6 text, or eight with a minus, so 3.14159265
				// gives "3.14159" and -1.5 gives "-1.50000".
				int length =7;
				if(str.IndexOf(".") == -1)
				{
					length--;
				}
				if(str.IndexOf("-") != -1)
				{
					length++;
				}
				str = str.Substring(0, length).TrimEnd('.');
			}
			else if(inputMode.Equals("12"))
			{
				// Values below 1 keep seven characters of F5 (0.123456 gives "0.12346"). Others
				// keep six characters of F4 (1.23456 gives "1.2346").
				if( dt < 1 )
				{
					str = dt.ToString("F5")
						.Substring(0, 7).TrimEnd('.');
				}
				else
				{
					str = dt.ToString("F4")
						.Substring(0, 6).TrimEnd('.');
				}
			}
			else
			{
				str = dt.ToString();
			}
			return str;
		}

		/// <summary>
		/// Called before a digit is appended. It checks the current text and returns whether one
		/// more character may be added.
		/// </summary>
		private bool InputCheck()
		{
			bool returnValue = true;

			string strInit = this.txtOutput.Text;
			int intSyousu = 0;
			bool boolMinus = SonzaiCheck(strInit,"-");

			bool boolSyousu = SonzaiCheck(this.txtOutput.Text,".");
			if(boolSyousu)
			{
				intSyousu = 1;
			}
		
			// A lone "0" or "-0" without a dot is replaced before the digit goes in: "-0" becomes
			// "-", and "0" becomes empty except in modes 7 and 10. Pressing 5 after "0" therefore
			// yields "5".
			if(this.txtOutput.Text.Equals("0") && !boolSyousu ||
				this.txtOutput.Text.Equals("-0") && !boolSyousu)
			{
				if(boolMinus)
				{
					this.txtOutput.Text = "-";
				}
				else
				{
					if(!inputMode.Equals("7")
						&& !inputMode.Equals("10"))
					{
						this.txtOutput.Text = "";
					}
				}
			}
						
			// An empty entry or a lone minus always accepts a digit.
			if(this.txtOutput.Text != null && !this.txtOutput.Text.Equals("") && !this.txtOutput.Text.Equals("-"))
			{
				String strThis= this.txtOutput.Text;
				double dbThis = Convert.ToDouble(strThis);
					
				if (inputMode.Equals("1") || 
					inputMode.Equals("4"))
				{
					// Modes 1 and 4 allow fewer characters as the integer part grows. Text below 2
					// may reach six characters (seven with a minus), such as "1.2345". From 2
					// upward the limit is 4, or 5 when the text starts with "1", plus one for a
					// dot. So "1999" still accepts a digit, while "2345" does not.
					if(!boolMinus && dbThis >= 0 &&(dbThis < 2))
					{
						if(this.txtOutput.Text.Length <6)
						{
							returnValue = true;
						}
						else
						{
							returnValue = false;
						}
					}
					else if(boolMinus && dbThis <= 0 &&(dbThis > -2))
					{
						if(this.txtOutput.Text.Length <7)
						{
							returnValue = true;
						}
						else
						{
							returnValue = false;
						}
					}
					else if(dbThis >= 2)
					{
						int limit = 4;

						String strLimit = dbThis.ToString();
						strLimit = strLimit.Substring(0,1);
						if(strLimit.Equals("1"))
						{
							limit = 5;
						}

						if(this.txtOutput.Text.Length < limit + intSyousu)
						{
							returnValue = true;
						}
						else
						{
							returnValue = false;
						}
					}
					else if(dbThis <= -2)
					{
						int limit = 5;
						String strLimit = dbThis.ToString();
						strLimit = strLimit.Substring(0,2);
						if(strLimit.Equals("-1"))
						{
							limit = 6;
						}
								
						if(this.txtOutput.Text.Length < limit + intSyousu)
						{
							returnValue = true;
						}
						else
						{
							returnValue = false;
						}
					}

					// Mode 4 additionally caps decimals by magnitude. Below 100, "12.3" accepts a
					// digit but "12.34" does not. From 100 to 999, "123." accepts one decimal. At
					// 1000 or more, no decimal digit is accepted.
					if(inputMode.Equals("4"))
					{
						if(returnValue)
						{
							string str = this.txtOutput.Text;
							double tempVal = Double.Parse( str );
							double abs = Math.Abs( tempVal );
							if( SonzaiCheck( str, "." ) )
							{
								int point = str.IndexOf( "." );
								if( abs < 100 )
								{
									if( str.Length - point > 2 )
									{
										returnValue = false;
									}
									else
									{
										returnValue = true;
									}
								}
								else if( abs >= 100 && abs <1000 )
								{
									if( str.Length - point > 1 )
									{
										returnValue = false;
									}
									else
									{
										returnValue = true;
									}
								}
								else
								{
									returnValue = false;
								}

							}
							else
							{
								returnValue = true;
							}
						}
					}
				}
				else if (inputMode.Equals("2"))
				{
					returnValue = inputdigitCheck(LIMIT_INTEGER_EIGHT, 2);
				}
				else if (inputMode.Equals("3"))
				{
					returnValue = inputdigitCheck(LIMIT_INTEGER_EIGHT, 1);
				}
				else if (inputMode.Equals("5"))
				{
					returnValue = inputdigitCheck(LIMIT_INTEGER_EIGHT, 3);
				}
				else if (inputMode.Equals("6"))
				{
					returnValue = inputdigitCheck(LIMIT_INTEGER_EIGHT, 4);
				}
				else if(inputMode.Equals("7"))
				{
					returnValue = inputdigitCheck(LIMIT_INTEGER_TEN, 0);
				}
				else if(inputMode.Equals("10"))
				{
					returnValue = inputdigitCheck(LIMIT_INTEGER_EIGHT, 0);
				}
				else if(inputMode.Equals("8"))
				{
					// Mode 8 allows up to inputDigit characters, with one more when a minus is
					// present.
					string str = this.txtOutput.Text;
					int dvalue=inputDigit;

					if(SonzaiCheck(str,"-"))
					{
						dvalue++;
					}

					if(str.Length >= dvalue)
					{
						returnValue = false;
					}
					else
					{
						returnValue = true;
					}
				}
				else if ( inputMode.Equals("9"))
				{
					// Mode 9 allows five characters, six once a dot is present.
					string str = this.txtOutput.Text;
					int inputKeta=5;

					if(SonzaiCheck(str,"."))
					{
						inputKeta++;
					}

					if(str.Length >= inputKeta)
					{
						returnValue = false;
					}
					else
					{
						returnValue = true;
					}
				}
				else if ( inputMode.Equals("11"))
				{
					// Mode 11 allows six characters without a dot and seven with one, each plus
					// one for a minus. For example, "12345" still accepts a sixth digit.
					string str = this.txtOutput.Text;
					int inputKeta=0;
					if (SonzaiCheck(str, "-"))
					{
						inputKeta = 1;
					}
					if (SonzaiCheck(str, "."))
					{
						if (str.Length >6+inputKeta)
						{
							returnValue = false;
						}
						else
						{
							returnValue = true;
						}
					}
					else if (str.Length > 5+inputKeta)
					{
						returnValue = false;
					}
					else
					{
						returnValue = true;
					}
				}
				else if ( inputMode.Equals("12"))
				{
					// Mode 12 allows seven characters when the text starts with "0" (as in
					// "0.12345"), six with a dot, and five otherwise.
					int inputKeta=5;
					string str = this.txtOutput.Text;
					if (str.ToString().Substring(0,1).Equals("0"))
					{
						inputKeta+=2;
					}
					else if (SonzaiCheck(str, "."))
					{
						inputKeta++;
					}

					if (str.Length >= inputKeta)
					{
						returnValue = false;
					}
					else
					{
						returnValue = true;
					}
				}
				else
				{
					returnValue = true;
				}
			}
			else
			{
				returnValue = true;
			}

			return returnValue;
		}

		/// <summary>
		/// With a dot present, it allows a digit while fewer than dec digits follow the dot. With
		/// dec 2, "1.2" accepts and "1.23" refuses. Without a dot, it allows a digit while the
		/// whole text, minus sign included, is shorter than integer.
		/// </summary>
		private bool inputdigitCheck(int integer,int dec)
		{
			bool returnValue = false;

			string txt = this.txtOutput.Text;
			if( SonzaiCheck(txt,".") )
			{
				int point = txt.IndexOf(".");
				if( txt.Length - point >dec  )
				{
					returnValue = false;
				}
				else
				{
					returnValue = true;
				}
			}
			else
			{
				if (txt.Length >= integer)
				{
					returnValue = false;
				}
				else
				{
					returnValue = true;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// True when kigou occurs anywhere in text.
		/// </summary>
		private bool SonzaiCheck(string text,string kigou)
		{
			bool sonzaiCheck=false;

			if (text.IndexOf(kigou) == -1)
			{
				sonzaiCheck = false;
			}
			else
			{
				sonzaiCheck = true;
			}

			return sonzaiCheck;
		}

		/// <summary>
		/// Every digit button follows this pattern. It appends the digit only if InputCheck allows,
		/// then refocuses txtOutput, whose GotFocus handler moves the caret to the end.
		/// </summary>
		private void btn0_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("0");
			}
			this.txtOutput.Focus();
		}

		private void btn1_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("1");
			}
			this.txtOutput.Focus();
		}

		private void btn2_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("2");
			}
			this.txtOutput.Focus();
		}

		private void btn3_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("3");
			}
			this.txtOutput.Focus();
		}

		private void btn4_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("4");
			}
			this.txtOutput.Focus();
		}

		private void btn5_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("5");
			}
			this.txtOutput.Focus();
		}

		private void btn6_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("6");
			}
			this.txtOutput.Focus();
		}

		private void btn7_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("7");
			}
			this.txtOutput.Focus();
		}

		private void btn8_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("8");
			}
			this.txtOutput.Focus();
		}

		private void btn9_Click(object sender, System.EventArgs e)
		{
			if(InputCheck())
			{
				setText("9");
			}
			this.txtOutput.Focus();
		}

		private void btnMinus_Click(object sender, System.EventArgs e)
		{
			if(MinusCheck())
			{
				setText("-");
			}
			this.txtOutput.Focus();
		}

		/// <summary>
		/// A minus is accepted only as the first character.
		/// </summary>
		private bool MinusCheck()
		{
			if(this.txtOutput.Text.Length == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// A dot on an empty entry is written as "0.", so the text always parses as a number.
		/// </summary>
		private void btnDot_Click(object sender, System.EventArgs e)
		{
			if(DotCheck())
			{
				int intText = this.txtOutput.Text.Length;
				if(intText == 0)
				{
					setText("0.");
				}
				else
				{
					setText(".");
				}
			}
			this.txtOutput.Focus();
		}

		/// <summary>
		/// Refuses a dot in mode 8, right after a lone minus, or when the text already holds a dot,
		/// which Split detects as more than one part.
		/// </summary>
		private bool DotCheck()
		{
			if (inputMode.Equals("8"))
			{
				return false;
			}

			if(this.txtOutput.Text.Equals("-"))
			{
				return false;
			}

			char[] chars = new char[]{'.'};
			string[] strarr = this.txtOutput.Text.Split(chars);

			if(strarr.Length > 1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Removes the last character. An empty entry is left as it is.
		/// </summary>
		private void btnBS_Click(object sender, System.EventArgs e)
		{
			int intLeng = this.txtOutput.Text.Length;
			if(intLeng > 0)
			{
				this.txtOutput.Text = this.txtOutput.Text.Substring(0,intLeng-1);
			}
			this.txtOutput.Focus();
		}

		/// <summary>
		/// Closes with Cancel and leaves inputValue untouched.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.txtOutput.Text = "";
			this.Close();
		}

		/// <summary>
		/// Rejects a lone "-" or "." and an empty entry with an error, then clears the box. With
		/// the range check off, it accepts at once. With the check on, an out-of-range entry shows
		/// HaniMessage. An in-range entry goes through the first matching confirmation branch. In
		/// those branches, No is the default button, and both answers are logged with resource
		/// 00002 or 00003 appended.
		/// </summary>
		private void btnEnter_Click(object sender, System.EventArgs e)
		{
			System.Resources.ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG);
			System.Resources.ResourceManager d_rm = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			if(this.txtOutput.Text.Equals("-") || this.txtOutput.Text.Equals("."))
			{
				CommonCommand.ErrorMessage(rm.GetString("00116"),"");
				txtOutput.Text = "";
				return;
			}
			if(this.txtOutput.Text.Equals(""))
			{
				CommonCommand.ErrorMessage(rm.GetString("00157"),"");
				txtOutput.Text = "";
				return;
			}
			if(this.hanicheck)
			{
				if(this.HaniCheck())
				{
					string adjustment = this.Adjustment;
					LogOut log = LogOut.GetInstance();

					// For these adjustments the question shows the entry with two decimals (F2),
					// while the stored result still comes from opeInputValue on the raw text.
					if(adjustment!=null && !adjustment.Equals("") &&
						( adjustment.Equals(rm.GetString("00195")) || adjustment.Equals(d_rm.GetString("10129")) ))
					{
						double dt = double.Parse(this.txtOutput.Text);
						
						String strWK = dt.ToString("F2");
						string cms = rm.GetString("00193") + strWK + rm.GetString("00194");
						if( CommonCommand.QuestionMessage(cms, "",MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
						{
							log.write_log(rm.GetString("00205"),rm.GetString("00193") + strWK + rm.GetString("00194") + "\n " + rm.GetString("00002") );
							
							DialogResult = DialogResult.OK;
							this.inputvalue=opeInputValue(this.txtOutput.Text);
							this.txtOutput.Text="";
							this.Adjustment="";
							this.Close();
						}
						else
						{
							log.write_log(rm.GetString("00205"),rm.GetString("00193") + strWK + rm.GetString("00194") + "\n " + rm.GetString("00003") );
							this.txtOutput.Text = "";
						}
					}
					else if( adjustment != null &&  !adjustment.Equals("") && Util.getModel() == 5)
					{
						setMagnewInputData();
					}
					else if(adjustment!=null && !adjustment.Equals("") && adjustment.Equals(rm.GetString("00217")))
					{						
						string cms = rm.GetString("00231") + this.txtOutput.Text + rm.GetString("00232");
						if( CommonCommand.QuestionMessage(cms, "",MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
						{
							log.write_log(rm.GetString("00217"),rm.GetString("00231") + this.txtOutput.Text
								+ rm.GetString("00232") + " \n " + rm.GetString("00002") );
							
							DialogResult = DialogResult.OK;
							this.inputvalue=opeInputValue(this.txtOutput.Text);
							this.txtOutput.Text="";
							this.Adjustment="";
							this.Close();
						}
						else
						{
							log.write_log(rm.GetString("00217"),rm.GetString("00231") + this.txtOutput.Text + rm.GetString("00232") + " \n " + rm.GetString("00003") );
							this.txtOutput.Text = "";
						}
					}
					else if(adjustment!=null && !adjustment.Equals("") && adjustment.Equals(rm.GetString("00220")))
					{
						string staticValue = "";
						string dynamicValue = "";
						
						// The wording is picked by comparing lblText with three resources. If none
						// match, both parts stay empty and the question shows only the entered
						// value.
						if(rm.GetString("00219").Equals(this.lblText.Text))
						{
							staticValue = rm.GetString("00275");
							dynamicValue = rm.GetString("00236");	
						}
						else if(rm.GetString("00220").Equals(this.lblText.Text))
						{
							staticValue = rm.GetString("00233");
							dynamicValue = rm.GetString("00234");
						}
						else if(rm.GetString("00221").Equals(this.lblText.Text))
						{
							staticValue = rm.GetString("00274");
							dynamicValue = rm.GetString("00235");
						}

						if( CommonCommand.QuestionMessage(staticValue + this.txtOutput.Text + dynamicValue , 
							"", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
						{
							log.write_log(this.lblText.Text, staticValue + this.txtOutput.Text + dynamicValue +", " 
								+ rm.GetString("00002") );
							
							DialogResult = DialogResult.OK;
							this.inputvalue=opeInputValue(this.txtOutput.Text);
							this.txtOutput.Text="";
							this.Adjustment="";
							this.Close();
						}
						else
						{
							log.write_log(this.lblText.Text, staticValue + this.txtOutput.Text + dynamicValue +", " 
								+ rm.GetString("00003") );
							this.txtOutput.Text = "";
						}
					}
					else if( rm.GetString("00261").Equals(this.midashi) && rm.GetString("00262").Equals(this.title) )
					{
						double sudcNo = System.Convert.ToDouble( txtOutput.Text );

						string cms="";
						string log2="";
						if( sudcNo > 0 )
						{
							cms =  rm.GetString("00263");
							log2 = rm.GetString("00265");
							if( CommonCommand.QuestionMessage(cms, "",MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
							{
								log.write_log(this.lblText.Text, cms + ", " 
									+ rm.GetString("00002") );
							
								DialogResult = DialogResult.OK;
								this.inputvalue=opeInputValue(this.txtOutput.Text);
								this.txtOutput.Text="";
								this.Adjustment="";
								this.Close();
							}
							else
							{
								log.write_log(this.lblText.Text, cms + ", " 
									+ rm.GetString("00003") );
								CommonCommand.InformationMessage( log2, "");
								return; 
							}
						}
						else if( sudcNo < 0 )
						{
							cms =  rm.GetString("00264");
							log2 = rm.GetString("00266");
							if( CommonCommand.QuestionMessage(cms, "",MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
							{
								log.write_log(this.lblText.Text, cms + ", " 
									+ rm.GetString("00002") );
							
								DialogResult = DialogResult.OK;
								this.inputvalue=opeInputValue(this.txtOutput.Text);
								this.txtOutput.Text="";
								this.Adjustment="";
								this.Close();
							}
							else
							{
								log.write_log(this.lblText.Text, cms + ", " 
									+ rm.GetString("00003") );
								CommonCommand.InformationMessage( log2, "");
								return;	
							}
						}
						else
						{
							DialogResult = DialogResult.OK;
							this.inputvalue=opeInputValue(this.txtOutput.Text);
							this.txtOutput.Text="";
							this.Close();
						}
						return;
					}
					else if( adjustment != null &&  adjustment.Equals(d_rm.GetString("10437")) && Util.getModel() == (int)Util.DEVICE_KIND.STEAMcube )
					{
						setSTEAMcubeInputData();
					}
					else
					{
						DialogResult = DialogResult.OK;
						this.inputvalue=opeInputValue(this.txtOutput.Text);
						this.txtOutput.Text="";
						this.Close();
					}
				}
				else
				{
					HaniMessage();
				}
			}
			else
			{
				DialogResult = DialogResult.OK;
				this.inputvalue=opeInputValue(this.txtOutput.Text);
				this.txtOutput.Text="";
				this.Close();
			}
		}

		/// <summary>
		/// Compares the entry with the parsed label texts, not with the fields, so clamped display
		/// values are the effective inclusive bounds. With labels "-19999.0" and "19999.0", an
		/// entry of 20000 fails.
		/// </summary>
		private bool HaniCheck()
		{
			double saigaku = 0.0;
			double dblKantentiMoto=0.0;
			double dblZyoutentiMoto=0.0;

			saigaku = double.Parse(this.txtOutput.Text);
			double.Parse(this.lblZyougenti.Text);
			double.Parse(this.lblKagenti.Text);

			dblKantentiMoto = double.Parse(this.lblKagenti.Text);
			dblZyoutentiMoto = double.Parse(this.lblZyougenti.Text);

			if( saigaku >= dblKantentiMoto && saigaku <= dblZyoutentiMoto )
			{
				return true;
			}
			else
			{
				return false;
			}

		}

		/// <summary>
		/// Shows the out-of-range error and clears the entry so the user can start over.
		/// </summary>
		private void HaniMessage()
		{
			System.Resources.ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG);
			CommonCommand.ErrorMessage(rm.GetString("00117"),"");
			txtOutput.Text = "";
		}

		/// <summary>
		/// Sets the default captions, sizes the window with InitWindow2, fills the labels from the
		/// properties (overriding those captions), then takes the focus.
		/// </summary>
		private void frmInputPad_Load(object sender, System.EventArgs e)
		{
			System.Resources.ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG);

			this.setCaption(rm);

			OperateWindow.InitWindow2(0, 0 , 240, 320);
			this.InitializeMessage();
			this.Focus();
		}

		private void setCaption(System.Resources.ResourceManager rm)
		{
			this.lblTltZyougenti.Text	= rm.GetString("00031");
			this.lblTltKagenti.Text	= rm.GetString("00030");
			// This caption is replaced by title when InitializeMessage runs next in Load.
			this.lblTltKoumoku.Text = rm.GetString("00098");
			this.lblTltGenzaiti.Text = rm.GetString("00032");
		}

		private void setText(string dat)
		{
			this.txtOutput.Text += dat;
		}

		/// <summary>
		/// Keeps the caret after the last character, so appended input stays at the end.
		/// </summary>
		private void txtOutput_GotFocus(object sender, System.EventArgs e)
		{
			this.txtOutput.SelectionStart=this.txtOutput.Text.Length;
		}

		/// <summary>
		/// Turns the accepted entry into the result string. "-9999999999" and empty input yield an
		/// empty string. In mode 1, values whose magnitude is 10000 or more are returned as typed,
		/// and smaller ones go through Double2SFNString. Modes 7 and 10 share ten-character padding
		/// here, so 42 becomes "0000000042" in both.
		/// </summary>
		private string opeInputValue(string inputValue)
		{
			string returnValue="";

			if("-9999999999".Equals(inputValue))
			{
				return returnValue;
			}

			if(inputValue==null || "".Equals(inputValue))
			{
				return returnValue;
			}

			if(inputMode.Equals("1"))
			{
				double indouble=System.Convert.ToDouble(inputValue);
				if(System.Math.Abs(indouble)>=10000)
				{
					returnValue = inputValue;
				}
				else
				{
					returnValue = Double2SFNString(double.Parse(inputValue));
				}
			}
			else if(inputMode.Equals("2"))
			{
				returnValue = (double.Parse(inputValue)).ToString("F2");
			}
			else if(inputMode.Equals("3"))
			{
				returnValue = (double.Parse(inputValue)).ToString("F1");
			}
			else if(inputMode.Equals("4"))
			{
				double dt = double.Parse(inputValue);
				double abs = Math.Abs( dt );

				if( abs < 100 )
				{
					returnValue = (dt).ToString("F2");
				}
				else if( abs >= 100 && abs < 1000 )
				{
					returnValue = (dt).ToString("F1");
				}
				else
				{
					returnValue = ((int)dt).ToString();
				}
			}
			else if(inputMode.Equals("5"))
			{
				returnValue = (double.Parse(inputValue)).ToString("F3");
			}
			else if(inputMode.Equals("6"))
			{
				returnValue = (double.Parse(inputValue)).ToString("F4");
			}
			else if(inputMode.Equals("7") || inputMode.Equals("10"))
			{
				double dValue = Util.toHalfAdjust( double.Parse(inputValue), 0 );
				bool isMinusFlag = false;
				if (dValue < 0)
				{
					isMinusFlag = true;
					dValue *= -1;
				}

				returnValue = dValue.ToString("F0");
				int strlen = returnValue.Length;
				if(isMinusFlag)
				{
					strlen++;
				}
				for (int i = 0; i < LIMIT_INTEGER_TEN - strlen; i++)
				{
					returnValue = "0" + returnValue;
				}
				if(isMinusFlag)
				{
					returnValue = "-" + returnValue;
				}
			}
			else if(inputMode.Equals("9"))
			{
				returnValue = (double.Parse(inputValue)).ToString("F4")
					.Substring(0, 6).TrimEnd('.');
			}
			else if(inputMode.Equals("11"))
			{
				string str = (double.Parse(inputValue)).ToString("F6");

				int length =7;
				if(str.IndexOf(".") == -1)
				{
					length--;
				}
				if(str.IndexOf("-") != -1)
				{
					length++;
				}
				returnValue = str.Substring(0, length).TrimEnd('.');
			}
			else if(inputMode.Equals("12"))
			{
				double dt = double.Parse(inputValue);
				if( dt < 1 )
				{
					returnValue = (dt).ToString("F5")
						.Substring(0, 7).TrimEnd('.');
				}
				else
				{
					returnValue = (dt).ToString("F4")
						.Substring(0, 6).TrimEnd('.');
				}
			}
			else
			{
				returnValue = double.Parse(inputValue).ToString();
			}
			return returnValue;
		}

		/// <summary>
		/// Chooses decimals from the leading digit and magnitude: 5 when the text starts with "1"
		/// or "0", otherwise 4. It then subtracts 1 below 10, 2 below 100, 3 below 1000 and 4 below
		/// 10000, and uses 0 up to 19999. The count is computed again from the rounded text.
		/// Example: 1999.96 first becomes "2000.0", starts with "2", and ends as " 2000". Positive
		/// results carry a leading space.
		/// </summary>
		private string Double2SFNString(double ieee)
		{
			int sign=0;
			int pri=0;
			string str=Selrinia.Comm.SFCabst.Constant.OVER_FLOW;
			if(ieee<0)
			{
				sign=1;
			}
			else
			{
				sign=0;
			}
			ieee=Math.Abs(ieee);

			// Magnitudes above 19999 are rounded to an integer. If the rounded value is still
			// above 19999, the OVER_FLOW constant is returned.
			if(ieee>19999)
			{
				double tmpdbl;
				double e = Math.Pow( 10, 0 );
				if( ieee > 0.0 )
				{
					tmpdbl = Math.Floor( ieee * e + 0.5 ) / e;
				}
				else
				{
					tmpdbl = Math.Ceiling( ieee * e - 0.5 ) / e;
				}
				
				if( tmpdbl > 19999 )
				{
					return str;
				}
				else
				{
					return tmpdbl.ToString("F0");
				}
			}
			if(ieee.ToString().StartsWith("1") || ieee.ToString().StartsWith("0"))
			{
				pri = 5;
			}
			else
			{
				pri = 4;
			}
			if(ieee<10)
			{
				pri --;
			}
			else if(ieee<100)
			{
				pri -= 2;
			}
			else if(ieee<1000)
			{
				pri -= 3;
			}
			else if(ieee<10000)
			{
				pri -= 4;
			}
			else if(ieee<=19999)
			{
				pri = 0;
			}

			str = string.Format("{" + string.Format("0:F{0:D}",pri) + "}", ieee); 
			if (str.Trim().StartsWith("1") || str.Trim().StartsWith("0"))
			{
				pri = 5;
			}
			else
			{
				pri = 4;
			}
			if(ieee < 10)
			{
				pri --;
			}
			else if(ieee < 100)
			{
				pri -= 2;
			}
			else if(ieee < 1000)
			{
				pri -= 3;
			}	
			else if(ieee < 10000)
			{
				pri -= 4;
			}
			else if(ieee<= 19999)
			{
				pri=0;
			}

			if (sign == 1)
			{
				str = string.Format("-{" + string.Format("0:F{0:D}",pri) + "}", double.Parse(str)); 
			}
			else
			{
				str = string.Format(" {" + string.Format("0:F{0:D}",pri) + "}", double.Parse(str)); 
			}
			return str;
		}

		/// <summary>
		/// On every paint it processes pending messages, then calls SIPControl.setSipButton(false).
		/// </summary>
		private void frmInputPad_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Application.DoEvents();
			Selrinia.Comm.SFCabst.form.SIPControl.setSipButton(false);
		}

		/// <summary>
		/// Each time the form gains focus, the window is set again to 240x320 through InitWindow.
		/// </summary>
		private void frmInputPad_GotFocus(object sender, System.EventArgs e)
		{
			OperateWindow.InitWindow(0, 0 , 240, 320);
			Application.DoEvents();
		}

		/// <summary>
		/// Truncates toward zero to iDigits decimals: 1.239 with 2 digits gives "1.23", and -1.239
		/// gives "-1.23".
		/// </summary>
		private string ToRoundDown(double dValue, int iDigits)
		{
			double dCoef = System.Math.Pow(10, iDigits);

			double dResult = dValue > 0 ? System.Math.Floor(dValue * dCoef) / dCoef :
				System.Math.Ceiling(dValue * dCoef) / dCoef;

			string str = "F" + iDigits.ToString();
			return dResult.ToString(str);
		}

		/// <summary>
		/// Builds the question from a device template chosen by Adjustment, 30009 or 30010, with
		/// the entry and unit suffix 10201 inserted. Any other Adjustment leaves the question text
		/// empty. Yes logs with 10079 and closes with OK; No logs with 10080. The entry is cleared
		/// either way.
		/// </summary>
		private void setMagnewInputData()
		{
			System.Resources.ResourceManager d_rm = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			LogOut log = LogOut.GetInstance();

			string msg = "";
			if (this.Adjustment.Equals(d_rm.GetString("30009")))
			{
				msg = String.Format(d_rm.GetString("30150"), this.txtOutput.Text + d_rm.GetString("10201")).ToString();
			}
			else if (this.Adjustment.Equals(d_rm.GetString("30010")))
			{
				msg = String.Format(d_rm.GetString("30145"), this.txtOutput.Text + d_rm.GetString("10201")).ToString();
			}

			if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log.write_log(this.Adjustment, msg + " \n " + d_rm.GetString("10079"));
				DialogResult = DialogResult.OK;
				this.inputvalue = opeInputValue(this.txtOutput.Text);
				this.Adjustment = "";
				this.Close();
			}
			else
			{
				log.write_log(this.Adjustment, msg + " \n " + d_rm.GetString("10080"));
			}

			this.txtOutput.Text = "";

		}

		private void setSTEAMcubeInputData() 
		{
			System.Resources.ResourceManager d_rm = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			LogOut log = LogOut.GetInstance();
			
			// Only the adjustment matching resource 10437 (Pulse Output Select) asks for confirmation.
			if (this.Adjustment.Equals(d_rm.GetString("10437")))
			{
				// The format string is resources 10519 and 10161 joined together, with the entry
				// plus suffix 10201 as its argument. After the question, the entry is cleared on
				// both answers.
				string msg = String.Format(d_rm.GetString("10519") + d_rm.GetString("10161"), this.txtOutput.Text + d_rm.GetString("10201") ).ToString();
				if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					log.write_log(this.Adjustment, msg + " \n " + d_rm.GetString("10079"));
					DialogResult = DialogResult.OK;
					this.inputvalue = opeInputValue(this.txtOutput.Text);
					this.Adjustment = "";
					this.Close();
				}
				else
				{
					log.write_log(this.Adjustment, msg + " \n " + d_rm.GetString("10080"));
				}
				this.txtOutput.Text = "";
			}
		}
	}
}
