/*
 * Shows a borderless progress window with a label and a progress bar, which callers reach through
 * ProgBar to advance it. A cancel button calls Aborted on the CommunicationStack given through
 * comStack, but the designer creates that button hidden and disabled. On load, the captions come
 * from the shared resource manager and the window is positioned; every paint draws a black border
 * and processes pending messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

using Selrinia.Comm.SFCabst.com;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// frmProgress の概要の説明です。
	/// </summary>
	public class frmProgress : Form
	{
		private System.Windows.Forms.ProgressBar prgBar;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Set only through the write-only comStack property; btnCancel_Click dereferences it, so
		/// it must be assigned before the button can be clicked.
		/// </summary>
		private CommunicationStack comStack_;

        [DllImport("Coredll")]
        private static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        public CommunicationStack comStack
        {
            set { comStack_ = value; }
        }

		// 初期化処理判定フラグ
		private bool iniFlag_ = false;

		/// <summary>
		/// 進捗状況バープロパティ
		/// </summary>
		public System.Windows.Forms.ProgressBar ProgBar
		{
			get { return prgBar; }
		}

		public frmProgress()
		{
			//
			// Windows Form デザイナ サポートに必要です
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.prgBar = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(136, 16);
			// 
			// prgBar
			// 
			this.prgBar.Location = new System.Drawing.Point(8, 40);
			this.prgBar.Size = new System.Drawing.Size(168, 16);
			// 
			// btnCancel
			// 
			this.btnCancel.Enabled = false;
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCancel.Location = new System.Drawing.Point(112, 72);
			this.btnCancel.Size = new System.Drawing.Size(64, 24);
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmProgress
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(184, 104);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.prgBar);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(28, 100);
			this.Load += new System.EventHandler(this.frmProgress_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmProgress_Paint);

		}
		#endregion

		/// <summary>
		/// 画面読込
		/// </summary>
		/// 
		/// <param name="sender"> イベント発生元</param>
		/// <param name="e"> イベント</param>
		private void frmProgress_Load(object sender, System.EventArgs e)
		{
			// Resource切り替え
			ApplicationContext appCtx = ApplicationContext.GetInstance();
			// The resource manager must already be registered under this key, or setCaption fails
			// on a null reference.
			ResourceManager resMng = (ResourceManager)appCtx.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			setCaption(resMng);

            MoveWindow(IntPtr.Zero, 28, 100, this.Width, this.Height, true);

			this.Update();
			this.Focus();
		}

		/// <summary>
		/// 境界線描写
		/// </summary>
		/// 
		/// <param name="sender"> イベント発生元</param>
		/// <param name="e"> イベント</param>
		private void frmProgress_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{	
			Graphics gr = this.CreateGraphics();
			Pen p = new Pen(Color.Black);
            // Subtracting 2 keeps the right and bottom edges inside the form; for the 184-wide
            // client area, the rectangle spans x from 0 to 182.
            gr.DrawRectangle(p, 0, 0, this.Width - 2, this.Height - 2);
            p.Dispose();
            gr.Dispose();

            Application.DoEvents();	
			SIPControl.setSipButton(false);	
			iniFlag_ = true;
		}

		/// <summary>
		/// 中止処理
		/// </summary>
		/// 
		/// <param name="sender"> イベント発生元</param>
		/// <param name="e"> イベント</param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Only has an effect once btnCancel is made visible and enabled, because the designer
			// sets up both properties as false.
			comStack_.Aborted();
		}

		/// <summary>
		/// 画面を表示する際のラベル等の設定を行います。
		/// </summary>
		/// 
		/// <param name="rm"> ResourceManager</param>
		private void setCaption(System.Resources.ResourceManager rm)
		{
			label1.Text = rm.GetString("00078");
			btnCancel.Text = rm.GetString("00005");

			this.Text = rm.GetString("00078");
		}
	}
}
