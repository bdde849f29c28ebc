/*
 * Shows the flow characteristic screen: 28 labels, 16 read-only text boxes, a graph panel, 3 menu
 * buttons, 4 command buttons and four fixed navigation buttons. Text box values change only
 * through an input pad dialog. Before any button hands its request to the screen logic, getScreen
 * copies the values into screenControl, and setScreen redraws the screen afterwards. The graph is
 * painted from the database's cnv_in and cnv_out arrays, not from the text boxes. Every click
 * handler is guarded by InOperationFlg_, so a click during a call is dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrinia.AVP.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SELRINIA;

namespace Selrinia.AVP
{
	/// <summary>
	/// 流量特性設定画面です。AVPSetFlow の画面情報(screenControl)を表示し、
	/// 操作を AVPSetFlow に渡します。
	/// </summary>
	public class frmAVPSetFlow : frmAVPBase
	{
		private System.Resources.ResourceManager rm;

		private System.Windows.Forms.Button btnHome;
		private System.Windows.Forms.Button btnSummary;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.Panel pnlGraph;

		public frmAVPSetFlow()
		{
			// The resource manager comes from the application context; Load uses it to caption the
			// navigation buttons.
			rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			InitializeComponent();
			// メニューバー(終了、ログ、ヘルプ)を表示する
			menuBase_.InitializeComponent(this);
		}

		/// <summary>
		/// Eight rows sit 20 px apart from y 48: row i has its name label at x 0, its input box at
		/// x 76, its output box at x 148 and its unit label at x 220, so row 3 lies at y 108.
		/// Vertical scale labels rise 26 px per step from y 188, and horizontal ones move right 34
		/// px per step from x 24.
		/// </summary>
		private void InitializeComponent()
		{
			InitializeHeader(new System.Drawing.Point(0, 28), new System.Drawing.Point(120, 28));
			this.btnHome = new System.Windows.Forms.Button();
			this.btnSummary = new System.Windows.Forms.Button();
			this.btnSetting = new System.Windows.Forms.Button();
			this.btnView = new System.Windows.Forms.Button();
			this.pnlGraph = new System.Windows.Forms.Panel();

			// ラベル 0～7 点の名称、8～15 単位、16～27 グラフの目盛り
			// テキストボックス 0～7 入力値、8～15 出力値
			this.label_ = newControls<System.Windows.Forms.Label>(28, 8F, null);
			this.textBox_ = newControls<System.Windows.Forms.TextBox>(16, 9.75F, null);
			for (int i = 0; i < 8; i++)
			{
				this.label_[i].Location = new System.Drawing.Point(0, 48 + i * 20);
				this.label_[i].Size = new System.Drawing.Size(76, 18);
				this.label_[i + 8].Location = new System.Drawing.Point(220, 48 + i * 20);
				this.label_[i + 8].Size = new System.Drawing.Size(20, 18);
				this.textBox_[i].Location = new System.Drawing.Point(76, 48 + i * 20);
				this.textBox_[i + 8].Location = new System.Drawing.Point(148, 48 + i * 20);
			}
			for (int i = 0; i < this.textBox_.Length; i++)
			{
				this.textBox_[i].Size = new System.Drawing.Size(70, 19);
				this.textBox_[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.textBox_[i].ReadOnly = true;
				this.textBox_[i].Click += new System.EventHandler(this.textBox_Click);
			}
			// グラフの目盛り：16～21 縦軸、22～27 横軸
			for (int i = 0; i < 6; i++)
			{
				this.label_[16 + i].Location = new System.Drawing.Point(0, 188 - i * 26);
				this.label_[16 + i].Size = new System.Drawing.Size(30, 12);
				this.label_[22 + i].Location = new System.Drawing.Point(24 + i * 34, 204);
				this.label_[22 + i].Size = new System.Drawing.Size(34, 12);
			}
			this.pnlGraph.BackColor = System.Drawing.Color.White;
			this.pnlGraph.Location = new System.Drawing.Point(30, 48);
			this.pnlGraph.Size = new System.Drawing.Size(204, 152);
			this.pnlGraph.Visible = false;
			this.pnlGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlGraph_Paint);

			// メニューボタン
			this.button_ = newControls<System.Windows.Forms.Button>(3, 8F, new System.EventHandler(this.button_Click));
			for (int i = 0; i < this.button_.Length; i++)
			{
				this.button_[i].Location = new System.Drawing.Point(i * 80, 216);
				this.button_[i].Size = new System.Drawing.Size(80, 24);
			}

			// コマンドボタン
			this.cmdButton_ = newControls<System.Windows.Forms.Button>(4, 9.75F, new System.EventHandler(this.cmdButton_Click));
			for (int i = 0; i < this.cmdButton_.Length; i++)
			{
				this.cmdButton_[i].Location = new System.Drawing.Point(i * 60, 242);
				this.cmdButton_[i].Size = new System.Drawing.Size(60, 24);
			}

			this.btnHome.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnHome.Location = new System.Drawing.Point(0, 268);
			this.btnHome.Size = new System.Drawing.Size(60, 24);
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
			this.btnSummary.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnSummary.Location = new System.Drawing.Point(60, 268);
			this.btnSummary.Size = new System.Drawing.Size(60, 24);
			this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
			this.btnSetting.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnSetting.Location = new System.Drawing.Point(120, 268);
			this.btnSetting.Size = new System.Drawing.Size(60, 24);
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			this.btnView.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnView.Location = new System.Drawing.Point(180, 268);
			this.btnView.Size = new System.Drawing.Size(60, 24);
			this.btnView.Click += new System.EventHandler(this.btnView_Click);

			this.Controls.Add(this.pnlGraph);
			this.Controls.Add(this.btnHome);
			this.Controls.Add(this.btnSummary);
			this.Controls.Add(this.btnSetting);
			this.Controls.Add(this.btnView);
			this.Load += new System.EventHandler(this.frmAVPSetFlow_Load);
			InitializeForm("frmAVPSetFlow");
		}

		/// <summary>
		/// This handler is added before InitializeForm adds frmAVPBase_Load, so it runs first. Its
		/// IDs are those of CommonWordConstant's HOME, SUMMARY_SINGLE, DEVICE_INDICATION and
		/// INDIVIDUAL_DETAIL.
		/// </summary>
		private void frmAVPSetFlow_Load(object sender, System.EventArgs e)
		{
			// キャプションの設定
			this.btnHome.Text = rm.GetString("00079");
			this.btnSummary.Text = rm.GetString("00071");
			this.btnSetting.Text = rm.GetString("00076");
			this.btnView.Text = rm.GetString("00077");
		}

		/// <summary>
		/// 流量特性設定の画面処理を取得
		/// </summary>
		protected override AVPForm getAction(AVPFactory factory)
		{
			return factory.getAVPSetFlowForm();
		}
		/// <summary>
		/// 画面情報(表示中のページ)をコントロールに表示する
		/// </summary>
		protected override void setScreen()
		{
			base.setScreen();
			// グラフ表示中(privateEvent)はグラフを描く
			pnlGraph.Visible = action_.privateEvent;
			// Forces a repaint so the graph shows the current database values even when the panel
			// was already visible.
			pnlGraph.Invalidate();
		}

		/// <summary>
		/// 入力値を画面情報(表示中のページ)に取得する
		/// </summary>
		private void getScreen()
		{
			AVPForm.ScreenControl sc = action_.screenControl;
			for (int i = 0; i < textBox_.Length; i++)
			{
				sc.TextBoxList[i].Value = textBox_[i].Text;
			}
		}

		/// <summary>
		/// 点の値は入力パッドで入力する(frmAVPIndividual.showInputPad と同じく、その点のタイトル、モード、上下限値で)
		/// </summary>
		private void textBox_Click(object sender, System.EventArgs e)
		{
			TextBox box = (TextBox)sender;
			// The clicked box's position in textBox_ selects the ColControl at the same index.
			AVPForm.ColControl col = action_.screenControl.TextBoxList[Array.IndexOf(textBox_, box)];
			frmInputPad inputpad = new frmInputPad();
			inputpad.Title = col.InputPadTitle;
			inputpad.Midashi = lblText.Text;
			inputpad.User = lblUser.Text;
			inputpad.inputMode = col.InputPadMode;
			inputpad.Kagenti = Convert.ToDouble(col.InputPadMin);
			inputpad.Zyougenti = Convert.ToDouble(col.InputPadMax);
			// Text that is empty or not numeric passes the fixed value below instead of reaching
			// Double.Parse.
			inputpad.Genzaiti = Check.checkIsNumeric(box.Text.Trim()) ? Double.Parse(box.Text.Trim()) : -9999999999.0;
			if (inputpad.ShowDialog() == DialogResult.OK)
			{
				box.Text = inputpad.inputValue;
			}
			inputpad.Dispose();
		}

		/// <summary>
		/// 流量特性のグラフ(横軸：入力、縦軸：出力)を描く
		/// </summary>
		private void pnlGraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			AVPDatabase db = (AVPDatabase)action_.ComStack.db;
			// Subtracting one keeps full-scale points on the border's last pixel. Values from 0 to
			// 1 span the panel: with the 204x152 panel, w is 203 and h is 151, so input 0.5 and
			// output 0.25 plot at (101, 114).
			int w = pnlGraph.Width - 1;
			int h = pnlGraph.Height - 1;
			Pen pen = new Pen(Color.Black);
			e.Graphics.DrawRectangle(pen, 0, 0, w, h);
			// Sized from cnv_in; cnv_out is read at the same indices, so it must be at least as
			// long, and null entries plot at 0.
			Point[] points = new Point[db.cnv_in.Length];
			for (int i = 0; i < points.Length; i++)
			{
				double x = (db.cnv_in[i] == null) ? 0 : db.cnv_in[i].FLP2Double();
				double y = (db.cnv_out[i] == null) ? 0 : db.cnv_out[i].FLP2Double();
				points[i] = new Point((int)(x * w), h - (int)(y * h));
			}
			// 点 0～7 と 8～15 をそれぞれ線で結ぶ
			for (int i = 0; i + 1 < points.Length; i++)
			{
				// Skipping segment 7 leaves points 7 and 8 unjoined, so 0–7 form a blue line and
				// 8–15 a red one.
				if (i != 7)
				{
					pen.Color = (i < 8) ? Color.Blue : Color.Red;
					e.Graphics.DrawLine(pen, points[i], points[i + 1]);
				}
			}
			pen.Dispose();
		}

		/// <summary>
		/// ページの戻り値：0 は再表示、それ以外(ログ取得)は次の画面を設定済みのため
		/// 流量特性画面を初期化する(1)。
		/// </summary>
		private void btnControl(int ret)
		{
			// A result of 0 redraws the screen; any other result closes the form with return code
			// 1.
			if (ret == 0)
			{
				setScreen();
			}
			else
			{
				clickBtnCode_ = 1;
				this.Close();
			}
		}

		private void button_Click(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;
			getScreen();
			// The screen logic numbers menu buttons from 1, so the first button sends 1.
			int ret = action_.btnMenu_Click(Array.IndexOf(button_, sender) + 1);
			// Cleared before btnControl, so the form is not left blocked whether it redraws or
			// closes.
			InOperationFlg_ = false;
			btnControl(ret);
		}

		private void cmdButton_Click(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;
			getScreen();
			int ret = action_.btnCommand_Click(Array.IndexOf(cmdButton_, sender) + 1);
			InOperationFlg_ = false;
			btnControl(ret);
		}

		/// <summary>
		/// HOME、SUMMARY、SETTING、VIEW ボタン：未送信の値があれば確認し、画面を閉じる
		/// (2：HOME、3：SUMMARY、4：SETTING、5：VIEW)
		/// </summary>
		private void leave(int ret, int code)
		{
			// The flag is always cleared, but the form closes with its code only when the screen
			// logic returns 0; otherwise the form stays open and usable. The callers pass 2 for
			// Home, 3 for Summary, 4 for Setting and 5 for View.
			InOperationFlg_ = false;
			if (ret == 0)
			{
				clickBtnCode_ = code;
				this.Close();
			}
		}

		private void btnHome_Click(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;
			getScreen();
			leave(((AVPSetFlowForm)action_).btnHome_Click(0), 2);
		}

		private void btnSummary_Click(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;
			getScreen();
			leave(((AVPSetFlowForm)action_).btnSummary_Click(0), 3);
		}

		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;
			getScreen();
			leave(((AVPSetFlowForm)action_).btnSetting_Click(0), 4);
		}

		private void btnView_Click(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;
			getScreen();
			leave(((AVPSetFlowForm)action_).btnView_Click(0), 5);
		}
	}
}
