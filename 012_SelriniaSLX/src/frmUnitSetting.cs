/*
 * Lets the user pick mm or in for SLX units. On load it localizes the captions, shows the session
 * user and checks the radio button that matches unitSLX. OK writes "0" or "1" to the system
 * parameter XML file and to the in-memory table. It then resets the active screen's database to
 * its default unit, stores that unit in the session and redraws the screen. Cancel closes with
 * DialogResult.Cancel and changes nothing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SLX
{
	/// <summary>
	/// 単位設定画面です。
	/// 選択した単位モード（0:mm, 1:in）をシステムパラメータ unitSLX に保存します。
	/// </summary>
	public class frmUnitSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.RadioButton radioBtnUnit1;
		private System.Windows.Forms.RadioButton radioBtnUnit2;

		private SessionContext session_ = null;
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();

		public frmUnitSetting()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.radioBtnUnit1 = new System.Windows.Forms.RadioButton();
			this.radioBtnUnit2 = new System.Windows.Forms.RadioButton();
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
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblTitle,
																				 this.lblUser});
			this.panel1.Size = new System.Drawing.Size(240, 24);
			this.lblTitle.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			this.lblTitle.Location = new Point(0, 8);
			this.lblTitle.Size = new Size(136, 16);
			this.lblTitle.Text = "Unit Selection";
			this.lblUser.Font = new Font("Courier New", 9f, FontStyle.Regular);
			this.lblUser.Location = new Point(140, 8);
			this.lblUser.Size = new Size(100, 16);
			this.lblUser.Text = "lblUser";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.radioBtnUnit1.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			this.radioBtnUnit1.Location = new Point(32, 64);
			this.radioBtnUnit1.Size = new Size(128, 20);
			this.radioBtnUnit1.Text = "mm";
			this.radioBtnUnit2.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
			this.radioBtnUnit2.Location = new Point(32, 88);
			this.radioBtnUnit2.Size = new Size(128, 20);
			this.radioBtnUnit2.Text = "in";
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.radioBtnUnit2,
																		  this.radioBtnUnit1,
																		  this.panel1,
																		  this.btnOk,
																		  this.btnCancel,
																		  this.label1});
			this.Text = "frmUnitSetting";
			this.Load += new System.EventHandler(this.frmUnitSetting_Load);
		}

		private void frmUnitSetting_Load(object sender, System.EventArgs e)
		{
			session_ = app_.getSession();
			if( session_ != null ){
				lblUser.Text =  (string)session_.getAttribute( Constant.SESSION_USERNAME );
			}
			System.Resources.ResourceManager res =
				(System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			label1.Text = res.GetString("00107");
			btnCancel.Text = res.GetString("00005");
			btnOk.Text = res.GetString("00004");

			// 単位モード（0:mm, 1:in）
			radioBtnUnit1.Checked = true;
			Hashtable table = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			if (table != null) {
				string unit = (string)table[Constant.SYSPRM_UNIT_SLX];
				// "1".Equals also covers a missing key (null), which keeps mm checked.
				if ("1".Equals(unit)) {
					radioBtnUnit2.Checked = true;
				}
			}
			OperateWindow.InitWindow2(0, 0, 240, 320);
			this.Focus();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			string strUnitMode = "0";
			if (radioBtnUnit2.Checked) {
				strUnitMode = "1";
			}
			// Both the XML file and the in-memory parameter table are updated, so the saved file
			// and the running values agree.
			writeUnitProperty(strUnitMode);
			Hashtable table = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			if (table != null) {
				table[Constant.SYSPRM_UNIT_SLX] = strUnitMode;
			}

			// 表示中の画面を新しい単位で再表示する
			FormBase activeAction = (FormBase)session_.getAttribute(Constant.SESSION_ACTION);
			if (activeAction != null) {
				SLXDatabase db = (SLXDatabase)activeAction.ComStack.db;
				// The active screen is reset to the database's default unit: its index becomes
				// db.Unit and its unit info becomes the session's current unit. Screens such as
				// SLXRange read that session unit for their unit labels.
				string default_unit = db.getDefaultUnit();
				db.Unit = db.getUnitIndex(default_unit);
				session_.setAttribute(Constant.SESSION_CURRENT_UNIT, db.getUnitInfo(default_unit));
				activeAction.show();
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// 単位モードをシステムパラメータのXMLに書き込みます。
		/// </summary>
		public bool writeUnitProperty(string mode) {
			Selrinia.Comm.SFCabst.SystemParameter sPara = Selrinia.Comm.SFCabst.SystemParameter.GetInstance();
			XmlDocument doc = new XmlDocument();
			// A null XmlResolver stops Load from fetching external DTDs or entities.
			doc.XmlResolver = null;
			try {
				doc.Load(sPara.DocPath);
			} catch {
				return false;
			}
			foreach (XmlElement elem in doc.DocumentElement.ChildNodes) {
				if (elem.LocalName.Equals("ParameterList")) {
					foreach (XmlElement elem2 in elem.ChildNodes) {
						XmlAttributeCollection attrList = elem2.Attributes;
						if (Constant.SYSPRM_UNIT_SLX.Equals(attrList.GetNamedItem("name").Value)) {
							attrList.GetNamedItem("value").Value = mode;
							break;
						}
					}
				}
			}
			doc.Save(sPara.DocPath);
			return true;
		}
	}
}
