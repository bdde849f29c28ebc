/*
 * Dialog for choosing between the two temperature-unit sets shown by its radio buttons, stored as
 * "0" or "1". On load it fills captions from the shared resource manager and shows the session
 * user. It enables the current-log entry only while the log is open and checks the button that
 * matches the stored ATT unit. OK saves the choice through SystemParameter, mirrors it into the
 * in-memory system parameters, asks the session's current form to show itself, and closes with
 * DialogResult.OK. Cancel closes without saving. Menu items forward to shared commands or to the
 * log viewer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Selrinia.Comm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;
using SystemParameter = Selrinia.Comm.SFCabst.SystemParameter;

namespace Selrinia.ATT
{
	public class frmTempUnitSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.MenuItem mnEnd;
		private System.Windows.Forms.MenuItem mnPastLog;
		private System.Windows.Forms.MenuItem mnManual;
		private System.Windows.Forms.MenuItem mnSupport;
		private System.Windows.Forms.MenuItem mnAbount;
		private System.Windows.Forms.MenuItem mnMainEnd;
		private System.Windows.Forms.MenuItem mnMainLog;
		private System.Windows.Forms.MenuItem mnMainHelp;
		private System.Windows.Forms.RadioButton radioBtnUnit1;
		private System.Windows.Forms.RadioButton radioBtnUnit2;
		private SessionContext session_;
		private System.Windows.Forms.MenuItem mnNewLog;
		private System.Windows.Forms.MenuItem mnDeleteLog;
		private System.Windows.Forms.MenuItem mnCardInfo;
		private bool iniFlag_ = false;
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		public frmTempUnitSetting()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Designer
		/// <summary>
		/// Most designer texts here are overwritten by setCaption when the form loads; only the
		/// layout and event wiring stay in effect.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnMainEnd = new System.Windows.Forms.MenuItem();
			this.mnEnd = new System.Windows.Forms.MenuItem();
			this.mnMainLog = new System.Windows.Forms.MenuItem();
			this.mnNewLog = new System.Windows.Forms.MenuItem();
			this.mnPastLog = new System.Windows.Forms.MenuItem();
			this.mnDeleteLog = new System.Windows.Forms.MenuItem();
			this.mnMainHelp = new System.Windows.Forms.MenuItem();
			this.mnManual = new System.Windows.Forms.MenuItem();
			this.mnAbount = new System.Windows.Forms.MenuItem();
			this.mnSupport = new System.Windows.Forms.MenuItem();
			this.mnCardInfo = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.radioBtnUnit1 = new System.Windows.Forms.RadioButton();
			this.radioBtnUnit2 = new System.Windows.Forms.RadioButton();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Size = new System.Drawing.Size(152, 20);
			this.label1.Text = "Select unit mode";
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCancel.Location = new System.Drawing.Point(16, 144);
			this.btnCancel.Size = new System.Drawing.Size(96, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOk.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnOk.Location = new System.Drawing.Point(136, 144);
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnMainEnd);
			this.mainMenu1.MenuItems.Add(this.mnMainLog);
			this.mainMenu1.MenuItems.Add(this.mnMainHelp);
			// 
			// mnMainEnd
			// 
			this.mnMainEnd.MenuItems.Add(this.mnEnd);
			this.mnMainEnd.Text = "Exit";
			// 
			// mnEnd
			// 
			this.mnEnd.Text = "Exit";
			this.mnEnd.Click += new System.EventHandler(this.mnEnd_Click);
			// 
			// mnMainLog
			// 
			this.mnMainLog.MenuItems.Add(this.mnNewLog);
			this.mnMainLog.MenuItems.Add(this.mnPastLog);
			this.mnMainLog.MenuItems.Add(this.mnDeleteLog);
			this.mnMainLog.Text = "Log";
			// 
			// mnNewLog
			// 
			this.mnNewLog.Text = "Current";
			this.mnNewLog.Click += new System.EventHandler(this.mnNewLog_Click_1);
			// 
			// mnPastLog
			// 
			this.mnPastLog.Text = "Saved";
			this.mnPastLog.Click += new System.EventHandler(this.mnPastLog_Click);
			// 
			// mnDeleteLog
			// 
			this.mnDeleteLog.Text = "";
			this.mnDeleteLog.Click += new System.EventHandler(this.mnDeleteLog_Click);
			// 
			// mnMainHelp
			// 
			this.mnMainHelp.MenuItems.Add(this.mnManual);
			this.mnMainHelp.MenuItems.Add(this.mnAbount);
			this.mnMainHelp.MenuItems.Add(this.mnSupport);
			this.mnMainHelp.MenuItems.Add(this.mnCardInfo);
			this.mnMainHelp.Text = "Help";
			// 
			// mnManual
			// 
			this.mnManual.Text = "Manual";
			this.mnManual.Click += new System.EventHandler(this.mnManual_Click);
			// 
			// mnAbount
			// 
			this.mnAbount.Text = "Version";
			this.mnAbount.Click += new System.EventHandler(this.mnAbount_Click);
			// 
			// mnSupport
			// 
			this.mnSupport.Text = "Supported";
			this.mnSupport.Click += new System.EventHandler(this.mnSupport_Click);
			// 
			// mnCardInfo
			// 
			this.mnCardInfo.Text = "Communication Card Information";
			this.mnCardInfo.Click += new System.EventHandler(this.mnCardInfo_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTitle.Location = new System.Drawing.Point(0, 8);
			this.lblTitle.Size = new System.Drawing.Size(136, 16);
			this.lblTitle.Text = "lblTitle";
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.Text = "lblUser";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// radioBtnUnit1
			// 
			this.radioBtnUnit1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.radioBtnUnit1.Location = new System.Drawing.Point(32, 64);
			this.radioBtnUnit1.Size = new System.Drawing.Size(72, 20);
			this.radioBtnUnit1.Text = "℃, K";
			// 
			// radioBtnUnit2
			// 
			this.radioBtnUnit2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.radioBtnUnit2.Location = new System.Drawing.Point(32, 88);
			this.radioBtnUnit2.Size = new System.Drawing.Size(136, 20);
			this.radioBtnUnit2.Text = "℃, °F, K, °R";
			// 
			// frmATTUnitSetting
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Controls.Add(this.radioBtnUnit2);
			this.Controls.Add(this.radioBtnUnit1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Text = "frmATTUnitSetting";
			this.GotFocus += new System.EventHandler(this.frmATTUnitSetting_GotFocus);
			this.Load += new System.EventHandler(this.frmATTUnitSetting_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmTempUnitSetting_Paint);

		}
		#endregion
		#region Load
		private void frmATTUnitSetting_Load(object sender, System.EventArgs e)
		{
			// When there is no session, the user label keeps its designer text.
			session_ = app_.getSession();

			if (session_ != null)
			{
				lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
			}
			// setCaption reads APPLICATION_SELRINIA_RESMNG, so that resource manager must already
			// be registered in the application context.
			setCaption();

			LogOut lg = LogOut.GetInstance();
			// The current-log item is usable only while the log writer reports an open log.
			mnNewLog.Enabled = lg.IsOpen;

			Hashtable sysprmData = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			string srUnit = "0";
			// Button 1 is the default; only a stored value of exactly "1" selects button 2, so
			// null, empty or any other value leaves button 1 checked.
			radioBtnUnit1.Checked = true;//デフォルト
			if (sysprmData != null)
			{
				srUnit = (string)sysprmData[Constant.SYSPRM_UNIT_ATT];
				if (srUnit != null && !"".Equals(srUnit))
				{
					if ("1".Equals(srUnit))
					{
						radioBtnUnit2.Checked = true;
					}
				}
			}

			// Passes a 240 by 320 rectangle at the origin to OperateWindow, then takes focus.
			OperateWindow.InitWindow2(0, 0, 240, 320);
			Focus();
		}
		#endregion
		#region Event handlers
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// If neither button is checked, the value stays "0".
			string srUnit = "0";
			if (radioBtnUnit1.Checked) 
			{
				srUnit = "0";
			} 
			else if (radioBtnUnit2.Checked)
			{
				srUnit = "1";
			}

			SystemParameter sysPrm = SystemParameter.GetInstance();
			// The choice is saved through SystemParameter first, then copied into the cached
			// hashtable so readers of APPLICATION_SYSPRM see it without reloading.
			sysPrm.writeUnitProperty(srUnit, 2);
			
			Hashtable sysprmData = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (sysprmData != null)
			{
				sysprmData[Constant.SYSPRM_UNIT_ATT] = srUnit;
			}

			SessionContext ss = app_.getSession();
			// The form stored under SESSION_ACTION is shown again before this dialog closes, so it
			// can pick up the new unit; when none is stored, this step is skipped.
			FormBase fb = (FormBase)ss.getAttribute(Constant.SESSION_ACTION);
			if (fb != null)
			{
				fb.show();
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		private void mnEnd_Click(object sender, System.EventArgs e)
		{
			CommonCommand.programExit(this.Text, this);
		}

		private void mnNewLog_Click(object sender, System.EventArgs e)
		{
		}

		private void mnPastLog_Click(object sender, System.EventArgs e)
		{
			frmLog fLog = new frmLog();
			// The saved-log viewer is shown only when openFile succeeds, but it is disposed either
			// way.
			if(fLog.openFile() == true)
			{
				fLog.ShowDialog();
			}

			fLog.Dispose();
			return;
		}

		private void mnManual_Click(object sender, System.EventArgs e)
		{
			CommonCommand.openManual();
		}

		private void mnAbount_Click(object sender, System.EventArgs e)
		{
			CommonCommand.version();
		}

		private void mnSupport_Click(object sender, System.EventArgs e)
		{
			CommonCommand.supportModel();
		}

		private void mnCardInfo_Click(object sender, System.EventArgs e)
		{
			CommonCommand.cardInfomation();
		}
		#endregion
		#region Captions
		private void setCaption()
		{
			System.Resources.ResourceManager resources = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			lblTitle.Text	= "Unit Selection";
			label1.Text		= resources.GetString("00107");
			radioBtnUnit1.Text	= resources.GetString("00146");
			radioBtnUnit2.Text	= resources.GetString("00147");

			btnCancel.Text	= resources.GetString("00005");
			btnOk.Text		= resources.GetString("00004");

			mnMainEnd.Text	= resources.GetString("00006");
			mnEnd.Text		= resources.GetString("00006");
			mnMainLog.Text	= resources.GetString("00007");
			mnNewLog.Text	= resources.GetString("00062");
			mnDeleteLog.Text= resources.GetString("00064");
			mnPastLog.Text	= resources.GetString("00063");
			mnMainHelp.Text	= resources.GetString("00008");
			mnManual.Text	= resources.GetString("00020");
			mnAbount.Text	= resources.GetString("00021");
			mnSupport.Text	= resources.GetString("00022");
			mnCardInfo.Text = resources.GetString("00258");
		}
	
		private void mnDeleteLog_Click(object sender, System.EventArgs e)
		{
			// Deletion runs through a log form that is never shown and is disposed right after.
			frmLog fLog = new frmLog();
			fLog.deleteFile();
			fLog.Dispose();
			return;
		}

		private void mnNewLog_Click_1(object sender, System.EventArgs e)
		{
			frmLog fLog = new frmLog();
			// nowLog loads the current log into the viewer before it is shown modally.
			fLog.nowLog();
			fLog.ShowDialog();
			fLog.Dispose();
			return;
		}


		private void mnATT_Click(object sender, System.EventArgs e)
		{
			frmTempUnitSetting frm_atm = new frmTempUnitSetting();
			frm_atm.ShowDialog();
			frm_atm.Dispose();
		}

		/// <summary>
		/// frmATTUnitSetting_Paint
		/// </summary>
		private void frmTempUnitSetting_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// On every paint, pending messages are processed before the input-panel button is
			// switched off.
			System.Windows.Forms.Application.DoEvents();
			SIPControl.setSipButton(false);
			iniFlag_ = true;
		}

		private void frmATTUnitSetting_GotFocus(object sender, System.EventArgs e)
		{
			// Each time the form gains focus, it reapplies the 240 by 320 window through
			// InitWindow, while the load step uses InitWindow2.
			OperateWindow.InitWindow(0, 0, 240, 320);
		}
		#endregion
	}
}
