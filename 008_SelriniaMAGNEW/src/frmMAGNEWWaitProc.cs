/*
 * Builds a fixed-size dialog without a control box, centered on screen, with one centered label
 * whose text is set only through Message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selrinia.MAGNEW
{
	/// <summary>
	/// 実行中メッセージを表示するフォーム（処理が終わるまで画面に出しておく）
	/// </summary>
	public class frmMAGNEWWaitProc : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;

		/// <summary>
		/// 表示するメッセージ
		/// </summary>
		public string Message
		{
			set { lblMessage.Text = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmMAGNEWWaitProc()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblMessage.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Size = new System.Drawing.Size(208, 64);
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ClientSize = new System.Drawing.Size(224, 80);
			this.Controls.Add(this.lblMessage);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
		}
	}
}
