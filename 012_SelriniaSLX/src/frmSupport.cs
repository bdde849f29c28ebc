/*
 * Displays a fixed ten-row table of labels and a read-only-like message box in a small window. On
 * Load, setDisplay fills the left column with device-resource strings and the middle and right
 * columns with a string array taken from the shared session. Then the window is placed through
 * OperateWindow. displaySupport stores a CRLF-normalised copy of the message in msg, and
 * txtMsg_TextChanged keeps forcing the box back to that copy.
 */
namespace Selrinia.SLX
{
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.form;
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class frmSupport : Form
    {
        private Button button1;
        private Label label1;
        private Label lblLeft1;
        private Label lblLeft10;
        private Label lblLeft2;
        private Label lblLeft3;
        private Label lblLeft4;
        private Label lblLeft5;
        private Label lblLeft6;
        private Label lblLeft7;
        private Label lblLeft8;
        private Label lblLeft9;
        private Label lblMid1;
        private Label lblMid10;
        private Label lblMid2;
        private Label lblMid3;
        private Label lblMid4;
        private Label lblMid5;
        private Label lblMid6;
        private Label lblMid7;
        private Label lblMid8;
        private Label lblMid9;
        private Label lblRight1;
        private Label lblRight10;
        private Label lblRight2;
        private Label lblRight3;
        private Label lblRight4;
        private Label lblRight5;
        private Label lblRight6;
        private Label lblRight7;
        private Label lblRight8;
        private Label lblRight9;
        private Label lblSubTitle;
        /// <summary>
        /// Shared application singleton; the constructor reads the resource manager and session
        /// from it, and setDisplay reads further attributes from it.
        /// </summary>
        private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
        /// <summary>
        /// Text that txtMsg_TextChanged restores. It stays empty until displaySupport is called.
        /// </summary>
        private string msg = "";
        private Panel panel1;
        private ResourceManager rm_;
        private SessionContext session_;
        private TextBox txtMsg;

        public frmSupport()
        {
            this.InitializeComponent();
            this.rm_ = (ResourceManager) this.app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            // The session must be captured here, because setDisplay reads its attributes during
            // Load.
            this.session_ = this.app_.getSession();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        public void displaySupport(string str)
        {
            // Only the stored copy gets CRLF line breaks, which a multiline TextBox needs.
            // Assigning the raw str on the next line raises TextChanged, and that handler swaps in
            // this converted copy.
            this.msg = str.Replace("\n", "\r\n");
            this.txtMsg.Text = str;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void frmSupport_GotFocus(object sender, EventArgs e)
        {
            Application.DoEvents();
            // Reapplies the same window placement as frmSupport_Load each time the form regains
            // focus.
            OperateWindow.InitWindow(0, 20, 200, 0xba);
        }

        private void frmSupport_Load(object sender, EventArgs e)
        {
            this.setDisplay();
            base.Update();
            base.Focus();
            OperateWindow.InitWindow(0, 20, 200, 0xba);
        }

        private void frmSupport_Paint(object sender, PaintEventArgs e)
        {
            Application.DoEvents();
            SIPControl.setSipButton(false);
        }

        /// <summary>
        /// Builds the layout. Rows start at y 0x2c (44) and step by 14, so row n sits at 44 +
        /// 14*(n-1); for example, row 10 sits at 170. The columns sit at x 8, 100 (80 for lblMid1)
        /// and 0xa8 (168).
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(frmSupport));
            this.txtMsg = new TextBox();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.lblLeft6 = new Label();
            this.lblLeft7 = new Label();
            this.lblLeft8 = new Label();
            this.lblLeft9 = new Label();
            this.lblLeft10 = new Label();
            this.lblSubTitle = new Label();
            this.lblLeft1 = new Label();
            this.lblLeft3 = new Label();
            this.lblLeft2 = new Label();
            this.lblLeft4 = new Label();
            this.lblMid1 = new Label();
            this.lblMid4 = new Label();
            this.lblMid3 = new Label();
            this.lblMid2 = new Label();
            this.lblMid5 = new Label();
            this.lblMid9 = new Label();
            this.lblMid7 = new Label();
            this.lblMid8 = new Label();
            this.lblMid10 = new Label();
            this.lblRight1 = new Label();
            this.lblRight9 = new Label();
            this.lblRight8 = new Label();
            this.lblRight7 = new Label();
            this.lblRight5 = new Label();
            this.lblRight4 = new Label();
            this.lblRight3 = new Label();
            this.lblRight2 = new Label();
            this.lblRight10 = new Label();
            this.lblLeft5 = new Label();
            this.lblMid6 = new Label();
            this.lblRight6 = new Label();
            this.txtMsg.AcceptsReturn = true;
            this.txtMsg.BackColor = Color.White;
            this.txtMsg.Location = new Point(0, 0x18);
            this.txtMsg.Multiline = true;
            this.txtMsg.Size = new Size(200, 0xa2);
            this.txtMsg.Text = "";
            this.txtMsg.TextChanged += new EventHandler(this.txtMsg_TextChanged);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 8);
            this.label1.Size = new Size(0x98, 0x18);
            this.label1.Text = "CommPad";
            this.panel1.BackColor = Color.Blue;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new Size(0xe0, 0x18);
            this.button1.Font = new Font("MS UI Gothic", 9f, FontStyle.Bold);
            this.button1.Location = new Point(180, 4);
            this.button1.Size = new Size(0x11, 0x11);
            this.button1.Text = "x";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.lblLeft6.Location = new Point(8, 0x72);
            this.lblLeft6.Size = new Size(0x20, 14);
            this.lblLeft6.Text = "0%";
            this.lblLeft6.TextAlign = ContentAlignment.TopRight;
            this.lblLeft7.Location = new Point(8, 0x80);
            this.lblLeft7.Size = new Size(0x20, 14);
            this.lblLeft7.Text = "25%";
            this.lblLeft7.TextAlign = ContentAlignment.TopRight;
            this.lblLeft8.Location = new Point(8, 0x8e);
            this.lblLeft8.Size = new Size(0x20, 14);
            this.lblLeft8.Text = "50%";
            this.lblLeft8.TextAlign = ContentAlignment.TopRight;
            this.lblLeft9.Location = new Point(8, 0x9c);
            this.lblLeft9.Size = new Size(0x20, 14);
            this.lblLeft9.Text = "75%";
            this.lblLeft9.TextAlign = ContentAlignment.TopRight;
            this.lblLeft10.Location = new Point(8, 170);
            this.lblLeft10.Size = new Size(0x20, 14);
            this.lblLeft10.Text = "100%";
            this.lblLeft10.TextAlign = ContentAlignment.TopRight;
            this.lblSubTitle.Location = new Point(8, 0x1c);
            this.lblSubTitle.Size = new Size(180, 0x10);
            this.lblSubTitle.Text = "XXXXXXX";
            this.lblLeft1.Location = new Point(8, 0x2c);
            this.lblLeft1.Size = new Size(0x48, 14);
            this.lblLeft1.Text = "XXXX";
            this.lblLeft3.Location = new Point(8, 0x48);
            this.lblLeft3.Size = new Size(0x60, 14);
            this.lblLeft3.Text = "XXXXX";
            this.lblLeft2.Location = new Point(8, 0x3a);
            this.lblLeft2.Size = new Size(0x60, 14);
            this.lblLeft2.Text = "XXXXX";
            this.lblLeft4.Location = new Point(8, 0x56);
            this.lblLeft4.Size = new Size(0x60, 14);
            this.lblLeft4.Text = "XXXXX";
            this.lblMid1.Font = new Font("MS UI Gothic", 8.25f, FontStyle.Regular);
            this.lblMid1.Location = new Point(80, 0x2c);
            this.lblMid1.Size = new Size(0x70, 14);
            this.lblMid4.Location = new Point(100, 0x56);
            this.lblMid4.Size = new Size(60, 14);
            this.lblMid4.TextAlign = ContentAlignment.TopRight;
            this.lblMid3.Location = new Point(100, 0x48);
            this.lblMid3.Size = new Size(60, 14);
            this.lblMid3.TextAlign = ContentAlignment.TopRight;
            this.lblMid2.Location = new Point(100, 0x3a);
            this.lblMid2.Size = new Size(60, 14);
            this.lblMid2.TextAlign = ContentAlignment.TopRight;
            this.lblMid5.Location = new Point(100, 100);
            this.lblMid5.Size = new Size(60, 14);
            this.lblMid5.TextAlign = ContentAlignment.TopRight;
            this.lblMid9.Location = new Point(100, 0x9c);
            this.lblMid9.Size = new Size(60, 0x10);
            this.lblMid9.TextAlign = ContentAlignment.TopRight;
            this.lblMid7.Location = new Point(100, 0x80);
            this.lblMid7.Size = new Size(60, 14);
            this.lblMid7.TextAlign = ContentAlignment.TopRight;
            this.lblMid8.Location = new Point(100, 0x8e);
            this.lblMid8.Size = new Size(60, 14);
            this.lblMid8.TextAlign = ContentAlignment.TopRight;
            this.lblMid10.Location = new Point(100, 170);
            this.lblMid10.Size = new Size(60, 14);
            this.lblMid10.TextAlign = ContentAlignment.TopRight;
            this.lblRight1.Location = new Point(0xa8, 0x2c);
            this.lblRight1.Size = new Size(0x18, 14);
            this.lblRight9.Location = new Point(0xa8, 0x9c);
            this.lblRight9.Size = new Size(0x18, 14);
            this.lblRight8.Location = new Point(0xa8, 0x8e);
            this.lblRight8.Size = new Size(0x18, 14);
            this.lblRight7.Location = new Point(0xa8, 0x80);
            this.lblRight7.Size = new Size(0x18, 14);
            this.lblRight5.Location = new Point(0xa8, 100);
            this.lblRight5.Size = new Size(0x18, 14);
            this.lblRight4.Location = new Point(0xa8, 0x56);
            this.lblRight4.Size = new Size(0x18, 14);
            this.lblRight3.Location = new Point(0xa8, 0x48);
            this.lblRight3.Size = new Size(0x18, 14);
            this.lblRight2.Location = new Point(0xa8, 0x3a);
            this.lblRight2.Size = new Size(0x18, 14);
            this.lblRight10.Location = new Point(0xa8, 170);
            this.lblRight10.Size = new Size(0x18, 14);
            this.lblLeft5.Location = new Point(8, 100);
            this.lblLeft5.Size = new Size(0x60, 14);
            this.lblLeft5.Text = "XXXXX";
            this.lblMid6.Location = new Point(100, 0x72);
            this.lblMid6.Size = new Size(60, 14);
            this.lblMid6.TextAlign = ContentAlignment.TopRight;
            this.lblRight6.Location = new Point(0xa8, 0x72);
            this.lblRight6.Size = new Size(0x18, 14);
            base.ClientSize = new Size(0xc6, 0xb8);
            base.ControlBox = false;
            base.Controls.Add(this.lblMid1);
            base.Controls.Add(this.lblRight6);
            base.Controls.Add(this.lblMid6);
            base.Controls.Add(this.lblLeft5);
            base.Controls.Add(this.lblRight10);
            base.Controls.Add(this.lblRight2);
            base.Controls.Add(this.lblRight3);
            base.Controls.Add(this.lblRight4);
            base.Controls.Add(this.lblRight5);
            base.Controls.Add(this.lblRight7);
            base.Controls.Add(this.lblRight8);
            base.Controls.Add(this.lblRight9);
            base.Controls.Add(this.lblRight1);
            base.Controls.Add(this.lblMid10);
            base.Controls.Add(this.lblMid8);
            base.Controls.Add(this.lblMid7);
            base.Controls.Add(this.lblMid9);
            base.Controls.Add(this.lblMid5);
            base.Controls.Add(this.lblMid2);
            base.Controls.Add(this.lblMid3);
            base.Controls.Add(this.lblMid4);
            base.Controls.Add(this.lblLeft4);
            base.Controls.Add(this.lblLeft2);
            base.Controls.Add(this.lblLeft3);
            base.Controls.Add(this.lblLeft1);
            base.Controls.Add(this.lblSubTitle);
            base.Controls.Add(this.lblLeft10);
            base.Controls.Add(this.lblLeft9);
            base.Controls.Add(this.lblLeft8);
            base.Controls.Add(this.lblLeft7);
            base.Controls.Add(this.lblLeft6);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.txtMsg);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.GotFocus += new EventHandler(this.frmSupport_GotFocus);
            base.Load += new EventHandler(this.frmSupport_Load);
            base.Paint += new PaintEventHandler(this.frmSupport_Paint);
        }

        private void setDisplay()
        {
            ResourceManager manager = (ResourceManager) this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            SLXDatabase db = (SLXDatabase) ((FormBase) this.session_.getAttribute(Constant.SESSION_ACTION)).ComStack.db;
            // The array must hold at least 12 entries, because indexes 0 through 11 are read
            // below.
            string[] str = (string[]) this.session_.getAttribute(SLXConstant.SESSION_CORRECT_CALC_DATA);
            this.lblSubTitle.Text = manager.GetString("10457");
            float emSize = 9f;
            // Uses a smaller font for lblMid1 when the OS language matches the US language
            // constant.
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                emSize = 8.25f;
            }
            this.lblMid1.Font = new Font("MS UI Gothic", emSize, FontStyle.Regular);
            this.lblLeft1.Text = manager.GetString("10459");
            this.lblLeft2.Text = manager.GetString("10449");
            this.lblLeft3.Text = manager.GetString("10450");
            // When str[0] equals resource 10447, row 4 gets caption 10452 and row 5 is blanked.
            // Otherwise row 4 gets caption 10451 and row 5 shows str[4].
            if (manager.GetString("10447").Equals(str[0]))
            {
                this.lblLeft4.Text = manager.GetString("10452");
                this.lblLeft5.Text = "";
                this.lblMid5.Text = "";
            }
            else
            {
                this.lblLeft4.Text = manager.GetString("10451");
                this.lblLeft5.Text = manager.GetString("10454");
                this.lblMid5.Text = str[4];
            }
            this.lblMid1.Text = str[0];
            this.lblMid2.Text = str[1];
            this.lblMid3.Text = str[2];
            this.lblMid4.Text = str[3];
            this.lblMid6.Text = str[5];
            this.lblMid7.Text = str[6];
            this.lblMid8.Text = str[7];
            this.lblMid9.Text = str[8];
            this.lblMid10.Text = str[9];
            this.lblRight1.Text = "";
            this.lblRight2.Text = str[10];
            this.lblRight3.Text = str[11];
            this.lblRight4.Text = "";
            this.lblRight5.Text = "";
            // Rows 6 to 10 share the same right-column value, str[10], which row 2 also shows.
            this.lblRight6.Text = str[10];
            this.lblRight7.Text = str[10];
            this.lblRight8.Text = str[10];
            this.lblRight9.Text = str[10];
            this.lblRight10.Text = str[10];
        }

        private void txtMsg_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the box, including a user's typing, is replaced by msg, so the box keeps
            // showing the last message passed to displaySupport.
            this.txtMsg.Text = this.msg;
        }
    }
}
