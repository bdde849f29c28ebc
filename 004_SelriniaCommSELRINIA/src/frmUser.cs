/*
 * Shows a fixed dialog for entering a worker name: a caption panel, one text box, and OK and
 * Cancel buttons. The constructor loads the captions from the SELRINIA resource set, and userName
 * reads and writes the text box directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// 作業者名入力ダイアログ
	/// </summary>
	public class frmUser : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// 作業者名（表示前に設定した名前が初期値、OK で入力値に変わる）
		/// </summary>
		public string userName
		{
			get
			{
				// Returns the box text whichever button closed the dialog; Cancel does not restore
				// the earlier value.
				return txtUser.Text;
			}
			set
			{
				txtUser.Text = value;
			}
		}

		public frmUser()
		{
			InitializeComponent();

			ResourceManager rm = new ResourceManager(SELRINIAResourceInfo.getResourceName(), this.GetType().Assembly);
			lblTitle.Text = rm.GetString("00277");			//作業者名
			btnOK.Text = rm.GetString("00004");				//OK
			btnCancel.Text = rm.GetString("00005");			//キャンセル
		}

		/// <summary>
		/// Windowのデザイン
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			//
			// panel1
			//
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Size = new System.Drawing.Size(240, 26);
			//
			// lblTitle
			//
			this.lblTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTitle.Location = new System.Drawing.Point(0, 8);
			this.lblTitle.Size = new System.Drawing.Size(224, 16);
			//
			// txtUser
			//
			this.txtUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.txtUser.Location = new System.Drawing.Point(8, 40);
			this.txtUser.Size = new System.Drawing.Size(224, 22);
			//
			// btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnOK.Location = new System.Drawing.Point(8, 76);
			this.btnOK.Size = new System.Drawing.Size(108, 24);
			//
			// btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCancel.Location = new System.Drawing.Point(124, 76);
			this.btnCancel.Size = new System.Drawing.Size(108, 24);
			//
			// frmUser
			//
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 110);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmUser";
		}
	}
}
