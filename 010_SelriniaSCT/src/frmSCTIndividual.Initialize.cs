/*
 * Builds one screen that hosts one of several setting pages, each kept as a hidden panel, and
 * loads the page the session asks for. InitializeComponent creates the controls. Load reads the
 * user and device from the session, makes this form the application's active window and calls
 * initialize. initialize shows the requested panel, gets an action object that designs the page
 * and collects its data, then runs that page's setup. The SESSION_NEXT_DISPLAY attribute drives
 * every step, and when initialize returns false a 1 ms timer closes the form.
 */
using System;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Drawing;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT
{
	public partial class frmSCTIndividual : System.Windows.Forms.Form
	{
		/// <summary>
		/// The page panels get no size or position here; operatePanle places and shows one of them
		/// per request. The timer is only enabled by Load.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSCTIndividual));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.lblTag = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnSindan = new System.Windows.Forms.Button();
			this.lblKishu = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblDE = new System.Windows.Forms.Label();
			this.btnView = new System.Windows.Forms.Button();
			this.btnSetting = new System.Windows.Forms.Button();
			this.btnSummary = new System.Windows.Forms.Button();
			this.btnHome = new System.Windows.Forms.Button();
			this.pnlFlow = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.timer1 = new System.Windows.Forms.Timer();
			this.pnlAdjustment = new System.Windows.Forms.Panel();
			this.pnlDPAdjustment = new System.Windows.Forms.Panel();
			this.pnlPPAdjustment = new System.Windows.Forms.Panel();
			this.pnlPTAdjustment = new System.Windows.Forms.Panel();
			this.pnlCalibration = new System.Windows.Forms.Panel();
			this.pnlDPCalibration = new System.Windows.Forms.Panel();
			this.pnlPPCalibration = new System.Windows.Forms.Panel();
			this.pnlPTCalibration = new System.Windows.Forms.Panel();
			this.pnlCompensate = new System.Windows.Forms.Panel();
			this.pnlUnitConf = new System.Windows.Forms.Panel();
			this.pnlDummyInput = new System.Windows.Forms.Panel();
			this.pnlDummyInput2 = new System.Windows.Forms.Panel();
			this.pnlDEOutputMode = new System.Windows.Forms.Panel();
			this.lblMode = new System.Windows.Forms.Label();
			this.pnlRange = new System.Windows.Forms.Panel();
			this.pnlDEConf = new System.Windows.Forms.Panel();
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Controls.Add(this.lblText);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.Text = "label1";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblText.Location = new System.Drawing.Point(0, 8);
			this.lblText.Size = new System.Drawing.Size(143, 16);
			this.lblTag.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTag.Location = new System.Drawing.Point(0, 48);
			this.lblTag.Size = new System.Drawing.Size(64, 16);
			this.btnHelp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnHelp.Location = new System.Drawing.Point(216, 28);
			this.btnHelp.Size = new System.Drawing.Size(16, 24);
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			this.btnSindan.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnSindan.Location = new System.Drawing.Point(160, 28);
			this.btnSindan.Size = new System.Drawing.Size(48, 24);
			this.btnSindan.Click += new System.EventHandler(this.btnSindan_Click);
			this.lblKishu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblKishu.Location = new System.Drawing.Point(0, 32);
			this.lblKishu.Size = new System.Drawing.Size(72, 16);
			this.lblKishu.Text = "label1";
			this.pictureBox1.Location = new System.Drawing.Point(120, 32);
			this.pictureBox1.Size = new System.Drawing.Size(30, 15);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.lblDE.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblDE.Location = new System.Drawing.Point(80, 32);
			this.lblDE.Size = new System.Drawing.Size(32, 16);
			this.btnView.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnView.Location = new System.Drawing.Point(180, 268);
			this.btnView.Size = new System.Drawing.Size(60, 24);
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			this.btnSetting.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnSetting.Location = new System.Drawing.Point(120, 268);
			this.btnSetting.Size = new System.Drawing.Size(60, 24);
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			this.btnSummary.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnSummary.Location = new System.Drawing.Point(60, 268);
			this.btnSummary.Size = new System.Drawing.Size(60, 24);
			this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
			this.btnHome.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnHome.Location = new System.Drawing.Point(0, 268);
			this.btnHome.Size = new System.Drawing.Size(60, 24);
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
			this.pnlFlow.Visible = false;
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource2")));
			this.imageList1.ImageSize = new System.Drawing.Size(27, 11);
			this.timer1.Interval = 1;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.pnlAdjustment.Visible = false;
			this.pnlDPAdjustment.Visible = false;
			this.pnlPPAdjustment.Visible = false;
			this.pnlPTAdjustment.Visible = false;
			this.pnlCalibration.Visible = false;
			this.pnlDPCalibration.Visible = false;
			this.pnlPPCalibration.Visible = false;
			this.pnlPTCalibration.Visible = false;
			this.pnlCompensate.Visible = false;
			this.pnlUnitConf.Visible = false;
			this.pnlDummyInput.Visible = false;
			this.pnlDummyInput2.Visible = false;
			this.pnlDEOutputMode.Visible = false;
			this.lblMode.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMode.Location = new System.Drawing.Point(64, 50);
			this.lblMode.Size = new System.Drawing.Size(114, 14);
			this.lblMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblMode.Visible = false;
			this.pnlRange.Visible = false;
			this.pnlDEConf.Visible = false;
			this.ClientSize = new System.Drawing.Size(240, 319);
			this.Controls.Add(this.pnlUnitConf);
			this.Controls.Add(this.btnSindan);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.btnSetting);
			this.Controls.Add(this.btnSummary);
			this.Controls.Add(this.btnHome);
			this.Controls.Add(this.lblTag);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.lblKishu);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblDE);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlAdjustment);
			this.Controls.Add(this.pnlDPAdjustment);
			this.Controls.Add(this.pnlPPAdjustment);
			this.Controls.Add(this.pnlPTAdjustment);
			this.Controls.Add(this.pnlCalibration);
			this.Controls.Add(this.pnlDPCalibration);
			this.Controls.Add(this.pnlPPCalibration);
			this.Controls.Add(this.pnlPTCalibration);
			this.Controls.Add(this.pnlCompensate);
			this.Controls.Add(this.pnlDummyInput);
			this.Controls.Add(this.pnlDummyInput2);
			this.Controls.Add(this.pnlDEOutputMode);
			this.Controls.Add(this.pnlRange);
			this.Controls.Add(this.pnlDEConf);
			this.Controls.Add(this.lblMode);
			this.Text = "frmSCTIndividual";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.GotFocus += new System.EventHandler(this.frmSCTIndividual_GotFocus);
			this.Load += new System.EventHandler(this.frmSCTIndividual_Load);
			this.Closed += new System.EventHandler(this.frmSCTIndividual_Closed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmSCTIndividual_Paint);

		}

		private void frmSCTIndividual_Load(object sender, System.EventArgs e)
		{
			setCaption();

			// session_ must be set before initialize runs, because initialize reads the page
			// request from it.
			this.session_ = this.app_.getSession();
			this.lblUser.Text = (string)this.session_.getAttribute(Constant.SESSION_USERNAME);
			this.lblKishu.Text = (string)this.session_.getAttribute(Constant.SESSION_DEVICE);

			OperateWindow.InitWindow2(0, 0, 240, 320);

			// The window that was active before is kept in prev_ before this form takes its place.
			this.prev_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
			this.app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

			// A false result means data collection failed, and Close is deferred to the first
			// timer tick after Load returns.
			if (!(initialize()))
			{
				this.timer1.Enabled = true;
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Disabled first so that Close is called only once.
			this.timer1.Enabled = false;
			Close();
		}

		private bool initialize()
		{
			// Both flags stay true during the whole setup and are cleared just before the window
			// is reset and repainted.
			this.InTransitionFlg_ = true;
			this.menuBase_.InTransitionFlg = true;

			bool ret = true;

			string text = "";

			sipOn(0);

			this.app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

			// operatePanle, getAction and both switches below all key off this one value.
			NextDisplayForm nextDisp = (NextDisplayForm)this.session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);

			this.operateControl(nextDisp);
			this.operatePanle(nextDisp);
			this.action_ = this.getAction(nextDisp);
			// The action is stored under two session keys, and curForm links it back to this form
			// before designDisplay runs.
			session_.setAttribute(SCTConstant.SESSION_SCT_ACTION, this.action_);
			session_.setAttribute(Constant.SESSION_ACTION, this.action_);
			this.action_.curForm = this;
			this.action_.designDisplay();

			lblText.Text = action_.Title;
			lblTag.Text = action_.ComStack.db.id;

			// Page setup runs once before collectdata so the page can be drawn, and again after a
			// successful collection. nextPPRange and nextPTRange share pnlRange but have their own
			// setup methods.
			switch(nextDisp)
			{
				case NextDisplayForm.nextAdjustment: this.initializeAdjustmentForm(); break;
				case NextDisplayForm.nextDPAdjustment: this.initializeDPAdjustmentForm(); break;
				case NextDisplayForm.nextPPAdjustment: this.initializePPAdjustmentForm(); break;
				case NextDisplayForm.nextPTAdjustment: this.initializePTAdjustmentForm(); break;
				case NextDisplayForm.nextCalibration: this.initializeCalibrationForm(); break;
				case NextDisplayForm.nextDPCalibration: this.initializeDPCalibrationForm(); break;
				case NextDisplayForm.nextPPCalibration: this.initializePPCalibrationForm(); break;
				case NextDisplayForm.nextPTCalibration: this.initializePTCalibrationForm(); break;
				case NextDisplayForm.nextCompensate: this.initializeCompensationForm(); break;
				case NextDisplayForm.nextUnitConf: this.initializeUnitConfForm(); break;
				case NextDisplayForm.nextDummyInput: this.initializeDummyInputForm(); break;
				case NextDisplayForm.nextDummyInput2: this.initializeDummyInput2Form(); break;
				case NextDisplayForm.nextDEOutputMode: this.initializeDEOutputModeForm(); break;
				case NextDisplayForm.nextRange: this.initializeRangeForm(); break;
				case NextDisplayForm.nextPPRange: this.initializePPRangeForm(); break;
				case NextDisplayForm.nextPTRange: this.initializePTRangeForm(); break;
				case NextDisplayForm.nextDEConf: this.initializeDEConfForm(); break;

			}

			{
				this.Update();
			}

			if(this.action_.collectdata())
			{
				NextDisplayForm after = (NextDisplayForm) session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
				// collectdata may replace the request; for example, starting at nextCalibration
				// and finding nextRange afterward runs initialize again, which selects pnlRange.
				if(nextDisp.Equals(after))
				{
					this.action_.show();

					switch(nextDisp)
					{
						case NextDisplayForm.nextAdjustment: this.initializeAdjustmentForm(); break;
						case NextDisplayForm.nextDPAdjustment: this.initializeDPAdjustmentForm(); break;
						case NextDisplayForm.nextPPAdjustment: this.initializePPAdjustmentForm(); break;
						case NextDisplayForm.nextPTAdjustment: this.initializePTAdjustmentForm(); break;
						case NextDisplayForm.nextCalibration: this.initializeCalibrationForm(); break;
						case NextDisplayForm.nextDPCalibration: this.initializeDPCalibrationForm(); break;
						case NextDisplayForm.nextPPCalibration: this.initializePPCalibrationForm(); break;
						case NextDisplayForm.nextPTCalibration: this.initializePTCalibrationForm(); break;
						case NextDisplayForm.nextCompensate: this.initializeCompensationForm(); break;
						case NextDisplayForm.nextUnitConf: this.initializeUnitConfForm(); break;
						case NextDisplayForm.nextDummyInput: this.initializeDummyInputForm(); break;
						case NextDisplayForm.nextDummyInput2: this.initializeDummyInput2Form(); break;
						case NextDisplayForm.nextDEOutputMode: this.initializeDEOutputModeForm(); break;
						case NextDisplayForm.nextRange: this.initializeRangeForm(); break;
						case NextDisplayForm.nextPPRange: this.initializePPRangeForm(); break;
						case NextDisplayForm.nextPTRange: this.initializePTRangeForm(); break;
						case NextDisplayForm.nextDEConf: this.initializeDEConfForm(); break;
					}
				}
				else
				{
					// Another page was requested while loading, so the whole setup runs again for
					// it. ret takes whatever that nested call returns.
					ret = initialize();
				}

				this.Update();

				this.Focus();
			}
			else
			{
				// Even on failure the status label and icon below are still updated before
				// returning.
				ret = false;
			}

			// Only mode 1 shows "DE"; any other mode clears the label.
			switch (this.action_.ComStack.Mode)
			{
				case 1: text = "DE"; break;
				default: text = ""; break;
			}

			this.lblDE.Text = text;
			// The gross status is used directly as an index into imageList1, which holds three
			// images, so it must be 0 to 2.
			this.pictureBox1.Image = this.imageList1.Images[this.action_.ComStack.db.getGrossStatus()];

			LogOut logout = LogOut.GetInstance();
			// The same status is handed to the LogOut singleton as an int.
			logout.Status = (int)this.action_.ComStack.db.gs;

			getMode();

			InTransitionFlg_ = false;
			this.menuBase_.InTransitionFlg = false;

			// The window is set to 240 by 320 again after page setup, the same bounds Load uses.
			OperateWindow.InitWindow2(0, 0, 240, 320);

			Invalidate();

			return ret;
		}

		/// <summary>
		/// from must be one of the listed cases, since pnlWork is only assigned inside the switch.
		/// Hiding every panel first leaves exactly one visible.
		/// </summary>
		private void operatePanle(NextDisplayForm from)
		{
			Panel pnlWork = null;

			pnlAdjustment.Visible = false;
			pnlDPAdjustment.Visible = false;
			pnlPPAdjustment.Visible = false;
			pnlPTAdjustment.Visible = false;
			pnlCalibration.Visible = false;
			pnlDPCalibration.Visible = false;
			pnlPPCalibration.Visible = false;
			pnlPTCalibration.Visible = false;
			pnlCompensate.Visible = false;
			pnlUnitConf.Visible = false;
			pnlDummyInput.Visible = false;
			pnlDummyInput2.Visible = false;
			pnlDEOutputMode.Visible = false;
			pnlRange.Visible = false;
			pnlDEConf.Visible = false;
			
			switch(from)
			{
				case NextDisplayForm.nextAdjustment: pnlWork = pnlAdjustment; break;
				case NextDisplayForm.nextDPAdjustment: pnlWork = pnlDPAdjustment; break;
				case NextDisplayForm.nextPPAdjustment: pnlWork = pnlPPAdjustment; break;
				case NextDisplayForm.nextPTAdjustment: pnlWork = pnlPTAdjustment; break;
				case NextDisplayForm.nextCalibration: pnlWork = pnlCalibration; break;
				case NextDisplayForm.nextDPCalibration: pnlWork = pnlDPCalibration; break;
				case NextDisplayForm.nextPPCalibration: pnlWork = pnlPPCalibration; break;
				case NextDisplayForm.nextPTCalibration: pnlWork = pnlPTCalibration; break;
				case NextDisplayForm.nextCompensate: pnlWork = pnlCompensate; break;
				case NextDisplayForm.nextUnitConf: pnlWork = pnlUnitConf; break;
				case NextDisplayForm.nextDummyInput: pnlWork = pnlDummyInput; break;
				case NextDisplayForm.nextDummyInput2: pnlWork = pnlDummyInput2; break;
				case NextDisplayForm.nextDEOutputMode: pnlWork = pnlDEOutputMode; break;
				case NextDisplayForm.nextRange: pnlWork = pnlRange; break;
				case NextDisplayForm.nextPPRange: pnlWork = pnlRange; break;
				case NextDisplayForm.nextPTRange: pnlWork = pnlRange; break;
				case NextDisplayForm.nextDEConf: pnlWork = pnlDEConf; break;
			}

			// The panel sits between the header and the buttons: the header labels end at y 64,
			// and 68 + 196 = 264 stays above the bottom buttons at y 268.
			pnlWork.Top = 68;
			pnlWork.Left = 0;
			pnlWork.Width = 240;
			pnlWork.Height = 196;
			pnlWork.Visible = true;
		}
	}
}
