/*
 * Small help window: a blue title bar with a label and an x button above a multi-line, vertically
 * scrolling text box. On load the title text comes from the SELRINIA resource manager and
 * OperateWindow.InitWindow places the window. displayHelp supplies the message, and the x button
 * closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// ヘルプ表示画面
	/// </summary>
	public class frmHelp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox txtMsg;
		// 表示文字列
		private String msg = "";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmHelp()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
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

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHelp));
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.txtMsg.AcceptsReturn = true;
            this.txtMsg.BackColor = System.Drawing.Color.White;
            this.txtMsg.Location = new System.Drawing.Point(0, 24);
            this.txtMsg.Multiline = true;
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMsg.Size = new System.Drawing.Size(200, 126);
            this.txtMsg.Text = "";
            this.txtMsg.TextChanged += new System.EventHandler(this.txtMsg_TextChanged);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Size = new System.Drawing.Size(152, 24);
            this.panel1.BackColor = System.Drawing.Color.Blue;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(224, 24);
            this.button1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(180, 4);
            this.button1.Size = new System.Drawing.Size(17, 17);
            this.button1.Text = "x";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            base.ClientSize = new System.Drawing.Size(198, 150);
            base.ControlBox = false;
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.txtMsg);
            base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.GotFocus += new System.EventHandler(this.frmHelp_GotFocus);
            base.Load += new System.EventHandler(this.frmHelp_Load);
            base.Paint += new System.Windows.Forms.PaintEventHandler(this.frmHelp_Paint);
		}
		#endregion

		/// <summary>
		/// フォームをロード時の処理
		/// </summary>
		private void frmHelp_Load(object sender, System.EventArgs e)
		{
						
			// タイトル文字列を設定する
			ApplicationContext app = ApplicationContext.GetInstance();
            ResourceManager resman = (ResourceManager)app.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			label1.Text = resman.GetString("00026");
			// フォームの最前列移動
			OperateWindow.InitWindow(80, 20, 200, 152);
			this.Update();
			this.Focus();
		}

		/// <summary>
		/// ヘルプ画面のメッセージを表示する
		/// </summary>
		/// <param name="str">ヘルプメッセージ</param>
		public void displayHelp(string str)
		{
            // '\n'を置き換え
            msg = str.Replace("\n", "\r\n");

			// Setting Text fires TextChanged, whose handler swaps in msg, so the box ends up
			// showing the version with CR-LF line breaks.
			txtMsg.Text = str;
		}

		/// <summary>
		/// X　ボタン押下時の処理
		/// 画面を閉じて終了する
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{	
			// 画面を閉じる
			this.Close();
		}

		/// <summary>
		/// 画面描画時の処理
		/// </summary>
		private void frmHelp_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Application.DoEvents();
			SIPControl.setSipButton(false);
		}

        /// <summary>
        /// 画面GotFocus
        /// </summary>
		private void frmHelp_GotFocus(object sender, System.EventArgs e)
		{
			// Every time focus returns, the window is placed again with the same bounds used on
			// load.
			Application.DoEvents();
			OperateWindow.InitWindow(80,20,200,152);
		}

        /// <summary>
        /// テキスト変更時の処理
        /// 表示文字列を表示する
        /// </summary>
        private void txtMsg_TextChanged(object sender, System.EventArgs e)
        {
            // Any change to the box, typed or set in code, is replaced with msg, so it keeps what
            // displayHelp last supplied, or stays empty before that.
            txtMsg.Text = msg;
        }

	}
}
