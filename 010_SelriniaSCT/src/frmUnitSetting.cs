/*
 * Unit-selection dialog that shows three radio buttons and preselects the one matching the unit
 * code in the shared system-parameter table. On OK it stores the chosen code ("0", "1" or "2") in
 * two places: the ParameterList entry of the XML file at SystemParameter.DocPath, and the
 * in-memory table. It then resets the unit fields of the database held by the form stored in the
 * session, and shows that form again. The menu handlers forward to CommonCommand and frmLog for
 * exit, log, help and card information. Captions are replaced at load time from the resource
 * manager held in the application context.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;
using SystemParameter = Selrinia.Comm.SFCabst.SystemParameter;

namespace Selrinia.SCT
{
	/// <summary>
	/// 単位設定画面です。
	/// </summary>
	public class frmUnitSetting : System.Windows.Forms.Form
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
		private System.Windows.Forms.RadioButton radioBtnUnit3;
		/// <summary>
		/// Session taken from the application context on load; btnOk_Click reads the form to return
		/// to from it, so Load must have run before OK is pressed.
		/// </summary>
		private SessionContext session_;

		// フォームが描画された場合に True 。 
		private bool iniFlag_ = false;
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		private System.Windows.Forms.MenuItem mnNewLog;
		private System.Windows.Forms.MenuItem mnDeleteLog;
		private System.Windows.Forms.MenuItem mnCardInfo;

		public frmUnitSetting()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。 
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。 
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。 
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
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Size = new System.Drawing.Size(152, 20);
			this.label1.Text = "Select unit mode";
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCancel.Location = new System.Drawing.Point(16, 144);
			this.btnCancel.Size = new System.Drawing.Size(96, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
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
			this.radioBtnUnit1.Size = new System.Drawing.Size(128, 20);
			this.radioBtnUnit1.Text = "kPa, MPa, degC";
			// 
			// radioBtnUnit2
			// 
			this.radioBtnUnit2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.radioBtnUnit2.Location = new System.Drawing.Point(32, 88);
			this.radioBtnUnit2.Size = new System.Drawing.Size(168, 20);
			this.radioBtnUnit2.Text = "mmH20, kgf/cm2, degC";
			// 
			// radioBtnUnit3
			// 
			this.radioBtnUnit3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.radioBtnUnit3.Location = new System.Drawing.Point(32, 112);
			this.radioBtnUnit3.Size = new System.Drawing.Size(144, 20);
			this.radioBtnUnit3.Text = "inH20, PSI, degF";
			// 
			// frmUnitSetting
			// 
			this.Controls.Add(this.radioBtnUnit3);
			this.Controls.Add(this.radioBtnUnit2);
			this.Controls.Add(this.radioBtnUnit1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Text = "frmUnitSetting";
			this.GotFocus += new System.EventHandler(this.frmUnitSetting_GotFocus);
			this.Load += new System.EventHandler(this.frmUnitSetting_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmUnitSetting_Paint);

		}
		#endregion


		// ----------------------------------------------------------------------
		private void frmUnitSetting_Load(object sender, System.EventArgs e)
		{
			session_ = app_.getSession();
			if (session_ != null) 
			{	
				lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
			}

			setCaption();

			//---------------------------------
			LogOut log = LogOut.GetInstance();
			// The Current log menu item is usable only while the log writer reports an open log.
			this.mnNewLog.Enabled = (log.IsOpen);
			Hashtable prm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			string unitName = "0";
			// Unit 1 is the fallback: it stays checked when the table is missing or the stored
			// code is empty or not "0", "1" or "2".
			this.radioBtnUnit1.Checked = true;
			if(prm != null)
			{
				unitName = (string)prm[SCTConstant.SYSPRM_UNIT_SCT];
				if(unitName != null && !"".Equals(unitName))
				{
					if("0".Equals(unitName))
					{
						this.radioBtnUnit1.Checked = true;
					}
					else if("1".Equals(unitName))
					{
						this.radioBtnUnit2.Checked = true;
					}
					else if("2".Equals(unitName))
					{
						this.radioBtnUnit3.Checked = true;
					}
				}
			}

			// 親ウインドウの位置調整 
			OperateWindow.InitWindow2(0,0,240,320);

			this.Focus();
		}

		/// <summary>
		/// [Cancel]ボタン押下
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel writes nothing and leaves the table and the returning form untouched.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// [OK]ボタン押下
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Maps the checked button to the code stored in the XML file and the table; with no
			// button checked the code stays "0".
			string selected = "0";

			if(this.radioBtnUnit1.Checked)
			{
				selected = "0";
			}
			else if(this.radioBtnUnit2.Checked)
			{
				selected = "1";
			}
			else if(this.radioBtnUnit3.Checked)
			{
				selected = "2";
			}

			// XMLファイル保存
			this.writeUnitProperty(selected);

			// システムパラメータの更新
			Hashtable prm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			// The in-memory table is updated before getDefaultUnitSV and getDefaultUnitELV run
			// below, because both read the unit code from it.
			if(prm != null)
			{
				prm[SCTConstant.SYSPRM_UNIT_SCT] = selected;
			}

			// 初期化は戻る元の画面
			FormBase fb = (FormBase)this.session_.getAttribute(Constant.SESSION_ACTION);
			// The form stored in the session under SESSION_ACTION is the one this dialog returns
			// to; its database units are reset to defaults for the new code before it is shown
			// again.
			if(fb != null)
			{
				SCTDatabase db = (SCTDatabase)fb.ComStack.db;
                // Example: code "2" on a US-language OS gives Unit_SV 1 and Unit_ELV 4; on any
                // other OS language both become 0.
                db.Unit_SV = getDefaultUnitSV();
                db.Unit_ELV = getDefaultUnitELV();
				fb.show();
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		// ----------------------------------------------------------------------
		private void mnEnd_Click(object sender, EventArgs e)
		{
			CommonCommand.programExit(this.Text, this);
		}

		// ----------------------------------------------------------------------
		/// <summary>
		/// 今見てるログ
		/// </summary>
		private void mnNewLog_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// ログの表示
		/// </summary>
		private void mnPastLog_Click(object sender, System.EventArgs e)
		{
			frmLog form = new frmLog();
			// The log dialog is shown only when openFile reports success; the form is disposed
			// either way.
			if (form.openFile())
			{
				form.ShowDialog();
			}
			form.Dispose();
		}
		// ----------------------------------------------------------------------
		/// <summary>
		/// マニュアルの表示
		/// </summary>
		private void mnManual_Click(object sender, EventArgs e)
		{
			CommonCommand.openManual();
		}

		/// <summary>
		/// バージョン情報の表示
		/// </summary>
		private void mnAbount_Click(object sender, EventArgs e)
		{
			CommonCommand.version();
		}

		private void mnSupport_Click(object sender, System.EventArgs e)
		{
			CommonCommand.supportModel();
		}

		#region ************************** [private] 画面名称の設定 **************************
		private void setCaption()
		{
			Assembly myAssembly = this.GetType().Assembly;
			ResourceManager rm = (System.Resources.ResourceManager)(app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG));

			// The title is fixed English text; every other caption is looked up by numeric key in
			// the resource manager stored in the application context, replacing the designer text.
			this.lblTitle.Text = "Unit Selection";

			this.label1.Text = rm.GetString("00107");
			this.radioBtnUnit1.Text = rm.GetString("00108");
			this.radioBtnUnit2.Text = rm.GetString("00109");
			this.radioBtnUnit3.Text = rm.GetString("00110");
			this.btnCancel.Text = rm.GetString("00005");
			this.btnOk.Text = rm.GetString("00004");

			this.mnMainEnd.Text = rm.GetString("00006");
			this.mnEnd.Text = rm.GetString("00006");
			this.mnMainLog.Text = rm.GetString("00007");
			this.mnNewLog.Text  = rm.GetString("00062");
			this.mnDeleteLog.Text = rm.GetString("00064");
			this.mnPastLog.Text = rm.GetString("00063");
			this.mnMainHelp.Text = rm.GetString("00008");
			this.mnManual.Text   = rm.GetString("00020");
			this.mnAbount.Text   = rm.GetString("00021");
            this.mnSupport.Text  = rm.GetString("00022");
            this.mnCardInfo.Text = rm.GetString("00258");

		}
		#endregion

		/// <summary>
		/// ログの削除
		/// </summary>
		private void mnDeleteLog_Click(object sender, System.EventArgs e)
		{
			frmLog form = new frmLog();
			// Deletion runs through frmLog without showing that form.
			form.deleteFile();
			form.Dispose();
		}

		private void mnNewLog_Click_1(object sender, System.EventArgs e)
		{
			frmLog form = new frmLog();
			form.nowLog();
			form.ShowDialog();
			form.Dispose();
		}

        private void frmUnitSetting_Paint(object sender, PaintEventArgs e)
        {
            // Pumps pending messages before calling SIPControl.setSipButton(false) on each
            // repaint; iniFlag_ is set on every paint, not just the first.
            Application.DoEvents();
            SIPControl.setSipButton(false);
            iniFlag_ = true;
        }

        private void frmUnitSetting_GotFocus(object sender, EventArgs e)
        {
            OperateWindow.InitWindow(0, 0, 240, 320);
        }

        private void mnCardInfo_Click(object sender, EventArgs e)
        {
            CommonCommand.cardInfomation();
        }

		/// <summary>
		/// 書き込み処理
		/// </summary>
		/// <param name="mode"></param>
		/// <returns></returns>
		public bool writeUnitProperty(string mode)
		{
			SystemParameter sp = SystemParameter.GetInstance();
			bool result = true;
			// XMLファイル読み込み
			XmlDocument doc = new XmlDocument();
			// With XmlResolver set to null, external resources referenced by the document are not
			// resolved while loading.
			doc.XmlResolver = null;
			try 
			{
				doc.Load(sp.DocPath);
			}
			catch
			{
				// A failed load only marks the result false; the empty document then has no root,
				// so the method returns false without saving.
				result = false;
			} 

			XmlElement root = doc.DocumentElement;
			if (root == null)
			{
				return result;
			}
			foreach (XmlElement child in root.ChildNodes)
			{
				//env tag
				if (child.LocalName.Equals("ParameterList")) 
				{
					// Each child of ParameterList is expected to carry name and value attributes;
					// the first one named SYSPRM_UNIT_SCT gets the new mode and the inner loop
					// stops.
					foreach (XmlElement paramList in child.ChildNodes)
					{
						XmlAttributeCollection c = paramList.Attributes;
						string name = c.GetNamedItem("name").Value;

						if (name != null && !name.Equals("") && SCTConstant.SYSPRM_UNIT_SCT.Equals(name))
						{
							c.GetNamedItem("value").Value = mode;
							break;
						}
					}
				}
			}

			// XMLファイル出力	
			doc.Save(sp.DocPath);

			// Returns true when the file loaded, after the document has been saved back to the
			// same path; when no entry matches, the file is saved unchanged and true is still
			// returned.
			return result;
		}

		/// <summary>
		/// sv単位に戻す
		/// </summary>
		/// <returns></returns>
		public int getDefaultUnitSV()
		{
			string name = "";
			int unit = 0;
			ApplicationContext acontext = ApplicationContext.GetInstance();
			ResourceManager resMng = (ResourceManager)acontext.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// Default SV units indexed by unit code 0–2; the stored code is used only when the OS
			// language is US, otherwise index 0 is used.
			int[] units = new int[3] {0, 0, 1};

			//---------------------------------------------------------
			// デフォルトの単位
			if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
			{
				Hashtable prm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
				name = (string)prm[SCTConstant.SYSPRM_UNIT_SCT];
				if (name != null && !"".Equals(name))	
				{
					unit = Convert.ToInt32(name);
					// Codes outside 0–2 fall back to 0; a non-numeric code makes Convert.ToInt32
					// throw a FormatException.
					if (unit <0 || 2 < unit) unit = 0;
				}
			}
			//---------------------------------------------------------

			return units[unit];
		}

		/// <summary>
		/// elv単位に戻す
		/// </summary>
		/// <returns></returns>
		public int getDefaultUnitELV()
		{
			string name = "";
			int unit = 0;
			ApplicationContext acontext = ApplicationContext.GetInstance();
			ResourceManager resMng = (ResourceManager)acontext.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// Same lookup as getDefaultUnitSV with a different table: code 1 gives 12, code 2
			// gives 4, and index 0 gives 0.
			int[] units = new int[3] {0, 12, 4};

			//---------------------------------------------------------
			// デフォルトの単位
			if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
			{
				Hashtable prm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
				name = (string)prm[SCTConstant.SYSPRM_UNIT_SCT];
				if (name != null && !"".Equals(name))	
				{
					unit = Convert.ToInt32(name);
					if (unit <0 || 2 < unit) unit = 0;
				}
			}
			//---------------------------------------------------------

			return units[unit];
		}
	}
}
