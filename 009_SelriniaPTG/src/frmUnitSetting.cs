/*
 * A dialog that lets the user pick one of three unit modes, stored as the strings "0", "1" and
 * "2". On load it reads the current mode from the shared system parameter table and checks the
 * matching radio button. OK writes the choice to the parameter XML file and to that table. If the
 * session holds an active form, it then reloads the default unit from that form's database, stores
 * the unit and a temp index in the session, and shows that form. The menu items hand off to log,
 * manual, version, support and card information screens through shared helpers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using SystemParameter = Selrinia.Comm.SFCabst.SystemParameter;
using System.Xml;

namespace Selrinia.PTG
{
	public class frmUnitSetting : System.Windows.Forms.Form
	{
		//==========================================================
		//========================ÉRÉìÉgÉçÅ[Éã==========================
		//==========================================================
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
		private System.Windows.Forms.RadioButton radioBtnUnit3;

		//==========================================================
		//================ÉCÉìÉXÉ^ÉìÉXïœêîê…åæ====================
		//==========================================================
		private SessionContext session_ = null;
		/// <summary>
		/// Shared application context; this form reads the session, the system parameter table and
		/// the resource manager from it.
		/// </summary>
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
		private System.Windows.Forms.MenuItem mnNewLog;
		private System.Windows.Forms.MenuItem mnDeleteLog;
		private System.Windows.Forms.MenuItem mnCardInfo;

		bool iniFlag_ = false;

		//=================================================
		//=================ÉRÉìÉXÉgÉâÉNÉ^ä÷òA================
		//=================================================
		public frmUnitSetting()
		{
			// Windows ÉtÉHÅ[ÉÄ ÉfÉUÉCÉiÇ≈ïKóv
			InitializeComponent();
		}

		//=================================================
		//=================îjä¸èàóùä÷èÍ=====================
		//=================================================
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// ÉfÉUÉCÉi ÉTÉ|Å[ÉgÇ…ïKóvÇ»ÉÅÉ\ÉbÉhÅ` ÇÃÇ›ÇÃèÛë‘Ç≈Ç∑ÅBÅ@ÇÃì‡óeÇ
		/// ÉRÅ[Éh ÉGÉfÉBÉ^Ç≈ïœçXÇµÇ»Ç≠ÇæÇ≥Ç¢ÅB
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
			this.radioBtnUnit3 = new System.Windows.Forms.RadioButton();
			label1.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			label1.Location = new Point(8, 32);
			label1.Size = new Size(152, 20);
			label1.Text = "Select unit mode";
			btnCancel.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			btnCancel.Location = new Point(16, 144);
			btnCancel.Size = new Size(96, 24);
			btnCancel.Text = "Cancel";
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			btnOk.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			btnOk.Location = new Point(136, 144);
			btnOk.Size = new Size(80, 24);
			btnOk.Text = "OK";
			btnOk.Click += new System.EventHandler(btnOk_Click);
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnMainEnd,
																					  this.mnMainLog,
																					  this.mnMainHelp});
			this.mnMainEnd.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnEnd});
			this.mnMainEnd.Text = "Exit";
			this.mnEnd.Text = "Exit";
			this.mnEnd.Click += new System.EventHandler(this.mnEnd_Click);
			this.mnMainLog.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnNewLog,
																					  this.mnPastLog,
																					  this.mnDeleteLog});
			this.mnMainLog.Text = "Log";
			this.mnNewLog.Text = "Current";
			this.mnNewLog.Click += new System.EventHandler(this.mnNewLog_Click_1);
			this.mnPastLog.Text = "Saved";
			this.mnPastLog.Click += new System.EventHandler(this.mnPastLog_Click);
			this.mnDeleteLog.Text = "Å@";
			this.mnDeleteLog.Click += new System.EventHandler(this.mnDeleteLog_Click);
			this.mnMainHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnManual,
																					   this.mnAbount,
																					   this.mnSupport,
																					   this.mnCardInfo});
			this.mnMainHelp.Text = "Help";
			this.mnManual.Text = "Manual";
			this.mnManual.Click += new System.EventHandler(this.mnManual_Click);
			this.mnAbount.Text = "Version";
			this.mnAbount.Click += new System.EventHandler(this.mnAbount_Click);
			this.mnSupport.Text = "Supported";
			this.mnSupport.Click += new System.EventHandler(this.mnSupport_Click);
			this.mnCardInfo.Text = "Communication Card Information";
			this.mnCardInfo.Click += new System.EventHandler(this.mnCardInfo_Click);
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblTitle,
																				 this.lblUser});
			this.panel1.Size = new System.Drawing.Size(240, 24);
			this.lblTitle.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			this.lblTitle.Location = new Point(0, 8);
			this.lblTitle.Size = new Size(136, 16);
			this.lblTitle.Text = "lblTitle";
			this.lblUser.Font = new Font("Courier New", 9f, FontStyle.Regular);
			this.lblUser.Location = new Point(140, 8);
			this.lblUser.Size = new Size(100, 16);
			this.lblUser.Text = "lblUser";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.radioBtnUnit1.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			this.radioBtnUnit1.Location = new Point(32, 64);
			this.radioBtnUnit1.Size = new Size(128, 20);
			this.radioBtnUnit1.Text = "kPa, MPa, degC";
			this.radioBtnUnit2.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			this.radioBtnUnit2.Location = new Point(32, 88);
			this.radioBtnUnit2.Size = new Size(168, 20);
			this.radioBtnUnit2.Text = "mmH20, kgf/cm2, degC";
			this.radioBtnUnit3.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			this.radioBtnUnit3.Location = new Point(32, 112);
			this.radioBtnUnit3.Size = new Size(144, 20);
			this.radioBtnUnit3.Text = "inH20, PSI, degF";
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.radioBtnUnit3,
																		  this.radioBtnUnit2,
																		  this.radioBtnUnit1,
																		  this.panel1,
																		  this.btnOk,
																		  this.btnCancel,
																		  this.label1});
			this.Menu = this.mainMenu1;
			this.Text = "frmUnitSetting";
			this.GotFocus += new System.EventHandler(this.frmUnitSetting_GotFocus);
			this.Load += new System.EventHandler(this.frmUnitSetting_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmUnitSetting_Paint);

		}

		#endregion

		//==========================================================
		//=====================âÊñ ÉçÅ[Éhèàóù====================
		//==========================================================
		private void frmUnitSetting_Load(object sender, System.EventArgs e)
		{
			// The session may be null here, and only the user label is skipped in that case.
			session_ = app_.getSession();

			if( session_ != null ){
				lblUser.Text =  (string)session_.getAttribute( Constant.SESSION_USERNAME );
			}
			// Replaces the designer texts with resource strings, so it must run after
			// InitializeComponent has created the controls.
			setCaption();

			LogOut logout = LogOut.GetInstance();
			// The current-log menu item is enabled only while the LogOut singleton reports an open
			// log.
			mnNewLog.Enabled = logout.IsOpen;
			Hashtable table = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			string unit = "0";
			// íPà ÉÇÅ[Éh
			radioBtnUnit1.Checked = true;
			if (table != null) {
				unit = (string)table[PTGConstant.SYSPRM_UNIT_PTG];
				if (unit != null && !"".Equals(unit)) {
					if ("0".Equals(unit)) {
						radioBtnUnit1.Checked = true;
					} else if ("1".Equals(unit)) {
						radioBtnUnit2.Checked = true;
					} else if ("2".Equals(unit)) {
						radioBtnUnit3.Checked = true;
					}
				}
			}
			// Uses the same bounds that the focus handler passes to InitWindow.
			OperateWindow.InitWindow2(0, 0, 240, 320);

			this.Focus();
		}

		//==========================================================
		//=====================ÉCÉxÉìÉgèàóù=======================
		//==========================================================
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// ÉLÉÉÉìÉZÉãì¸óÕ
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// OKì¸óÕ

			// radioÉ{É^ÉìÇµÇπÇ¢Ç∆âùÇÃîªíË
			string strUnitMode = "0";
			int tempIndex = 0;
			// Maps the buttons in order to "0", "1" and "2"; if none is checked, the mode stays
			// "0".
			if (radioBtnUnit1.Checked) {
				strUnitMode = "0";
			} else if (radioBtnUnit2.Checked) {
				strUnitMode = "1";
			} else if (radioBtnUnit3.Checked) {
				strUnitMode = "2";
			}
			SystemParameter sysPara = SystemParameter.GetInstance();
			// The returned flag is ignored, so a file that fails to load still lets the in-memory
			// update and the OK close go ahead.
			writeUnitProperty(strUnitMode);
			// SYSPRM.xmlçXêV
			Hashtable table = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			if (table != null) {
				// Updating the shared table lets the next Load of this form show the new mode
				// without rereading the file.
				table[PTGConstant.SYSPRM_UNIT_PTG] = strUnitMode;
			}

			// With no active form in the session, only the parameter is saved and nothing else is
			// refreshed.
			FormBase activeAction = (FormBase)session_.getAttribute(Constant.SESSION_ACTION);
			if (activeAction != null) {
				Unit curUnit = new Unit();
				PTGDatabase db = (PTGDatabase)activeAction.ComStack.db;
				string default_unit = db.getDefaultUnit();
				// The default unit name is turned into both a Unit object for the session and an
				// index for the database's Unit property.
				curUnit = db.getUnitInfo(default_unit);
				db.Unit = db.getUnitIndex(default_unit);
				session_.setAttribute(Constant.SESSION_CURRENT_UNIT, curUnit);
				// Only the third mode ("inH20, PSI, degF" in the designer text) gives index 1; the
				// other two give 0. The index is stored as the string "0" or "1".
				if (strUnitMode == "2") {
					tempIndex = 1;
				}
				session_.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, tempIndex.ToString());
				// Called only after the session attributes are set, so they are in place when the
				// form is shown.
				activeAction.show();
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Writes the unit mode to the system parameter XML.
		/// </summary>
		public bool writeUnitProperty(string mode) {
			SystemParameter sPara = SystemParameter.GetInstance();
			bool ret = true;
			XmlDocument doc = new XmlDocument();
			// With no resolver, loading does not fetch external resources that the document refers
			// to.
			doc.XmlResolver = null;
			String unitTgt = PTGConstant.SYSPRM_UNIT_PTG;
			try {
				// Any load error returns false before anything is changed or saved.
				doc.Load(sPara.DocPath);
			} catch {
				ret = false;
				return ret;
			}
			XmlElement rootElem = doc.DocumentElement;
			// îzâ∫ÇÃóvëfÇÕ<ParameterList>
			foreach (XmlElement elem in rootElem.ChildNodes) {
				if (elem.LocalName.Equals("ParameterList")) {
					// 2ÉåÉxÉãâ∫ËÅIÅI
					foreach (XmlElement elem2 in elem.ChildNodes) {
						XmlAttributeCollection attrList = elem2.Attributes;
						String elemWork = attrList.GetNamedItem("name").Value;
						if (elemWork != null && elemWork.Length != 0) {							
							if (unitTgt.Equals(elemWork)) {
								attrList.GetNamedItem("value").Value = mode;
								break;
							}
						}
					}
				}
			}
			// The file is saved even when no entry matched, and the method still returns true in
			// that case.
			doc.Save(sPara.DocPath);
			return ret;
		}

		//==========================================================
		//=======================ÉÅÉjÉÖÅ[Ç©ÇÁÇ‹Ç∑======================
		//==========================================================
		private void mnEnd_Click(object sender, System.EventArgs e)
		{
			CommonCommand.programExit(this.Text, this);
		}

		private void mnNewLog_Click(object sender, System.EventArgs e)
		{

		}

		private void mnPastLog_Click(object sender, System.EventArgs e)
		{
			frmLog frmlog = new frmLog();
			// The saved-log dialog opens only if openFile succeeds; the form is disposed either
			// way.
			if (frmlog.openFile()) {
				frmlog.ShowDialog();
			}
			frmlog.Dispose();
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

		//==========================================================
		//=====================ÉÅÉ\ÉbÉhïîï™======================
		//==========================================================
		private void setCaption() {
			Type type = GetType();
			System.Resources.ResourceManager res =
				(System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			lblTitle.Text = "Unit Selection";
			// Each text is looked up by key in the resource manager held by the application
			// context. The title stays a fixed English string.
			label1.Text = res.GetString("00107");
			radioBtnUnit1.Text = res.GetString("00108");
			radioBtnUnit2.Text = res.GetString("00109");
			radioBtnUnit3.Text = res.GetString("00110");
			btnCancel.Text = res.GetString("00005");
			btnOk.Text = res.GetString("00004");
			mnMainEnd.Text = res.GetString("00006");
			mnEnd.Text = res.GetString("00006");
			mnMainLog.Text = res.GetString("00007");
			mnNewLog.Text = res.GetString("00062");
			mnDeleteLog.Text = res.GetString("00064");
			mnPastLog.Text = res.GetString("00063");
			mnMainHelp.Text = res.GetString("00008");
			mnManual.Text = res.GetString("00020");
			mnAbount.Text = res.GetString("00021");
			mnSupport.Text = res.GetString("00022");
			this.mnCardInfo.Text = res.GetString("00258"); // ëzêMã@î≈
		}


		private void mnDeleteLog_Click(object sender, System.EventArgs e)
		{
			frmLog frmlog = new frmLog();
			// Deletes the log file through a temporary frmLog instance that is never shown.
			frmlog.deleteFile();
			frmlog.Dispose();
		}

		private void mnNewLog_Click_1(object sender, System.EventArgs e)
		{
			frmLog frmlog = new frmLog();
			// nowLog runs before the dialog is shown, so the current log is loaded when it
			// appears.
			frmlog.nowLog();
			frmlog.ShowDialog();
			frmlog.Dispose();
		}

		private void frmUnitSetting_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Handles pending window messages before the SIP button call and before the flag is
			// set.
			Application.DoEvents();

			SIPControl.setSipButton(false);

			iniFlag_ = true;
		}

		private void frmUnitSetting_GotFocus(object sender, System.EventArgs e)
		{
			// Runs each time the form gets focus, using InitWindow rather than the InitWindow2
			// call made in Load.
			Selrinia.Comm.SFCabst.form.OperateWindow.InitWindow(0, 0, 240, 320);
		}

		private void mnCardInfo_Click(object sender, System.EventArgs e)
		{
			CommonCommand.cardInfomation();
		}
	}
}
