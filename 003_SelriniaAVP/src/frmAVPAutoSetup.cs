/*
 * Shows a borderless, fixed-size message panel whose text comes from Message, is positioned
 * through OperateWindow.InitWindow2 on Load, and paints its own black outline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP
{
	public class frmAVPAutoSetup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Read only in the Load handler, so Message must be set before the form is shown; later
		/// assignments leave the label unchanged.
		/// </summary>
		private string message_;
		public string Message
		{
			set{message_ = value;}
		}

		public frmAVPAutoSetup()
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
			this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(8, 18);
			this.label1.Size = new System.Drawing.Size(208, 40);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(224, 80);
			this.Controls.Add(this.label1);
			this.Text = "frmAVPAutoSetup";
			this.Load += new EventHandler(this.frmAVPAutoSetup_Load);
			this.Paint += new PaintEventHandler(this.frmAVPAutoSetup_Paint);
		}
		
		private void frmAVPAutoSetup_Load(object sender, EventArgs e)
		{
			this.label1.Text = message_;
			OperateWindow.InitWindow2(100,10,Width,Height);
			Update();
			Focus();
		}
		private void frmAVPAutoSetup_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Pen p = new Pen(Color.Black);
			
			// DrawRectangle spans x to x+width, so a 224x80 borderless form gets an outline from 0
			// to 222 horizontally and 0 to 78 vertically.
			g.DrawRectangle(p, 0,0,Width-2,Height-2);
			p.Dispose();
		}
	}
}
