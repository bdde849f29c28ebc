using System;
using System.Drawing;
using System.Windows.Forms;
using Selrinia.AVP.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP
{
	/// <summary>
	/// ゼロ点・スパン点調整画面です。AVPZeroSpanAdjust の画面情報(screenControl)を表示し、
	/// 操作を AVPZeroSpanAdjust に渡します。
	/// </summary>
	public class frmAVPZeroSpanAdjust : System.Windows.Forms.Form
	{
		/// <summary>画面のページ</summary>
		public enum PageScreenCode
		{
			screen1 = 0,
		}

		/// <summary>メニューボタン(ButtonList)のインデックス</summary>
		public enum MenuButtonDispCode
		{
			cutOff = 0,			// 入力ゼロ設定
			input_0,			// 入力スパン設定
			input_span,			// ↑
			adj_angle,			// ↓
			zero,				// 電気ゼロ
			span,				// 電気スパン
		}

		/// <summary>ボタンの処理コード</summary>
		public enum ButtonDispCode
		{
			up = 0,
			down,
			setzero,
			setspan,
		}

		/// <summary>コマンドボタン(CmdButtonList)のインデックス</summary>
		public enum CmdButtonDispCode
		{
			next = 0,			// 戻る
			nvram,				// 保存
			reset,				// 戻る(カットオフ復元)
			execute_it,			// 読込
		}

		/// <summary>選択変更(selectChange)のインデックス</summary>
		public enum SelectIndex
		{
			OutputZeroList = 1,		// 出力調整位置0%
			OutputSpanList,			// 出力調整位置100%
			CutOffRecordList0,		// カットオフ0% 変更
			CutOffRecordList100,	// カットオフ100% 変更
			CutOffSetList0,			// カットオフ0% 書込み
			CutOffSetList100,		// カットオフ100% 書込み
		}

		/// <summary>選択変更の戻り値</summary>
		public enum SelectChangeRtnCode
		{
			ok = 0,
			next,
			cancel,
		}

		/// <summary>ButtonListの↑↓ボタン</summary>
		public enum ButtonButtonCode
		{
			up = 2,
			down = 3,
		}

		/// <summary>PullDownListのインデックス</summary>
		public enum PullDownListCode
		{
			AngleAdj = 0,
		}

		/// <summary>LabelListの値ラベル</summary>
		public enum LabelCtlCode
		{
			AFVControlmA = 6,
			AFVControlPer = 7,
			TravelControl = 8,
		}

		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
		private SessionContext session_;
		private AVPZeroSpanAdjustForm action_;
		private Form prev_;
		private menuBase menuBase_ = new menuBase();
		// 画面を閉じたときの戻り値(1：メニューへ戻る)
		private int clickBtnCode_ = 1;
		private bool InOperationFlg_ = false;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblKishu;
		private System.Windows.Forms.Label lblTag;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label[] label_;
		private System.Windows.Forms.Button[] button_;
		private System.Windows.Forms.RadioButton[] radioButton_;
		private System.Windows.Forms.ComboBox comboBox_;
		private System.Windows.Forms.TextBox[] textBox_;
		private System.Windows.Forms.Button[] cmdButton_;

		/// <summary>
		/// 押下されたボタンの戻り値
		/// </summary>
		public int ClickBtnCode
		{
			get { return clickBtnCode_; }
			set { clickBtnCode_ = value; }
		}

		public frmAVPZeroSpanAdjust()
		{
			InitializeComponent();
			// メニューバー(終了、ログ、ヘルプ)を表示する
			menuBase_.InitializeComponent(this);
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblText = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblKishu = new System.Windows.Forms.Label();
			this.lblTag = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer();

			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Size = new System.Drawing.Size(240, 24);
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Controls.Add(this.lblText);
			this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblText.Location = new System.Drawing.Point(0, 8);
			this.lblText.Size = new System.Drawing.Size(143, 16);
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblKishu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblKishu.Location = new System.Drawing.Point(0, 32);
			this.lblKishu.Size = new System.Drawing.Size(120, 16);
			this.lblTag.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTag.Location = new System.Drawing.Point(0, 48);
			this.lblTag.Size = new System.Drawing.Size(120, 16);
			this.timer1.Interval = 1;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

			// ラベル：0～2 項目名、6～8 値、3～5 単位、9 リモート信号
			this.label_ = new System.Windows.Forms.Label[10];
			for (int i = 0; i < this.label_.Length; i++)
			{
				this.label_[i] = new System.Windows.Forms.Label();
				this.label_[i].Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.label_[i].Visible = false;
				this.Controls.Add(this.label_[i]);
			}
			for (int i = 0; i < 3; i++)
			{
				this.label_[i].Location = new System.Drawing.Point(4, 68 + i * 18);
				this.label_[i].Size = new System.Drawing.Size(96, 16);
				this.label_[i + 6].Location = new System.Drawing.Point(100, 68 + i * 18);
				this.label_[i + 6].Size = new System.Drawing.Size(80, 16);
				this.label_[i + 3].Location = new System.Drawing.Point(184, 68 + i * 18);
				this.label_[i + 3].Size = new System.Drawing.Size(52, 16);
			}
			this.label_[9].Location = new System.Drawing.Point(120, 48);
			this.label_[9].Size = new System.Drawing.Size(120, 16);

			// ボタン：0 入力ゼロ設定、1 入力スパン設定、2 ↑、3 ↓、4 電気ゼロ、5 電気スパン
			this.button_ = new System.Windows.Forms.Button[6];
			Point[] buttonPos = { new Point(0, 124), new Point(120, 124), new Point(160, 172), new Point(200, 172), new Point(0, 216), new Point(120, 216) };
			Size[] buttonSize = { new Size(120, 22), new Size(120, 22), new Size(40, 22), new Size(40, 22), new Size(120, 22), new Size(120, 22) };
			for (int i = 0; i < this.button_.Length; i++)
			{
				this.button_[i] = new System.Windows.Forms.Button();
				this.button_[i].Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.button_[i].Location = buttonPos[i];
				this.button_[i].Size = buttonSize[i];
				this.button_[i].Visible = false;
				this.button_[i].Click += new System.EventHandler(this.button_Click);
				this.Controls.Add(this.button_[i]);
			}

			// ラジオボタン：ゼロ調整、スパン調整
			this.radioButton_ = new System.Windows.Forms.RadioButton[2];
			for (int i = 0; i < this.radioButton_.Length; i++)
			{
				this.radioButton_[i] = new System.Windows.Forms.RadioButton();
				this.radioButton_[i].Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.radioButton_[i].Location = new System.Drawing.Point(4 + i * 120, 150);
				this.radioButton_[i].Size = new System.Drawing.Size(112, 20);
				this.radioButton_[i].Visible = false;
				this.radioButton_[i].Click += new System.EventHandler(this.radioButton_Click);
				this.Controls.Add(this.radioButton_[i]);
			}

			// 角度調整プルダウン
			this.comboBox_ = new System.Windows.Forms.ComboBox();
			this.comboBox_.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.comboBox_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_.Location = new System.Drawing.Point(4, 172);
			this.comboBox_.Size = new System.Drawing.Size(150, 20);
			this.comboBox_.Visible = false;
			this.comboBox_.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			this.Controls.Add(this.comboBox_);

			// トラベルカットオフ 0%/100%
			this.textBox_ = new System.Windows.Forms.TextBox[2];
			for (int i = 0; i < this.textBox_.Length; i++)
			{
				this.textBox_[i] = new System.Windows.Forms.TextBox();
				this.textBox_[i].Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.textBox_[i].Location = new System.Drawing.Point(4 + i * 120, 196);
				this.textBox_[i].Size = new System.Drawing.Size(112, 19);
				this.textBox_[i].Visible = false;
				this.Controls.Add(this.textBox_[i]);
			}

			// コマンドボタン
			this.cmdButton_ = new System.Windows.Forms.Button[5];
			for (int i = 0; i < this.cmdButton_.Length; i++)
			{
				this.cmdButton_[i] = new System.Windows.Forms.Button();
				this.cmdButton_[i].Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.cmdButton_[i].Location = new System.Drawing.Point(i * 48, 268);
				this.cmdButton_[i].Size = new System.Drawing.Size(48, 24);
				this.cmdButton_[i].Visible = false;
				this.cmdButton_[i].Click += new System.EventHandler(this.cmdButton_Click);
				this.Controls.Add(this.cmdButton_[i]);
			}

			this.ClientSize = new System.Drawing.Size(240, 319);
			this.Controls.Add(this.lblTag);
			this.Controls.Add(this.lblKishu);
			this.Controls.Add(this.panel1);
			this.Text = "frmAVPZeroSpanAdjust";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmAVPZeroSpanAdjust_Load);
			this.Closed += new System.EventHandler(this.frmAVPZeroSpanAdjust_Closed);
		}

		private void frmAVPZeroSpanAdjust_Load(object sender, System.EventArgs e)
		{
			session_ = app_.getSession();
			this.lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
			this.lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);
			OperateWindow.InitWindow2(0, 0, 240, 320);
			prev_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

			// ゼロ点・スパン点調整の画面処理を取得
			AVPFactory factory = (AVPFactory)session_.getAttribute(Constant.SESSION_FACTORY);
			action_ = factory.getAVPZeroSpanAdjustForm();
			action_.curForm = this;
			action_.designDisplay();
			this.lblText.Text = action_.Title;
			this.lblTag.Text = action_.ComStack.db.id;

			if (!action_.collectdata())
			{
				// 初期化失敗時はタイマーで閉じる。
				timer1.Enabled = true;
				return;
			}
			setScreen();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Enabled = false;
			Close();
		}

		private void frmAVPZeroSpanAdjust_Closed(object sender, System.EventArgs e)
		{
			// 元の画面を再表示する
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, prev_);
		}

		/// <summary>
		/// 画面情報(screenControl)をコントロールに表示する
		/// </summary>
		private void setScreen()
		{
			AVPForm.ScreenControl sc = action_.screenControl;
			for (int i = 0; i < label_.Length; i++)
			{
				label_[i].Text = sc.LabelList[i].Value;
				label_[i].Visible = sc.LabelList[i].Visible;
				label_[i].TextAlign = getAlign(sc.LabelList[i].Align);
			}
			for (int i = 0; i < button_.Length; i++)
			{
				button_[i].Text = sc.ButtonList[i].Value;
				button_[i].Visible = sc.ButtonList[i].Visible;
				button_[i].Enabled = sc.ButtonList[i].Enabled;
			}
			for (int i = 0; i < radioButton_.Length; i++)
			{
				radioButton_[i].Text = sc.RadioButtonList[i].Value;
				radioButton_[i].Visible = sc.RadioButtonList[i].Visible;
				radioButton_[i].Enabled = sc.RadioButtonList[i].Enabled;
				radioButton_[i].Checked = (sc.RadioButtonList[i].Listindex == 1);
			}
			InOperationFlg_ = true;
			comboBox_.Items.Clear();
			if (sc.PullDownList[0].ListItem != null)
			{
				comboBox_.Items.AddRange(sc.PullDownList[0].ListItem);
				comboBox_.SelectedIndex = sc.PullDownList[0].Listindex;
			}
			InOperationFlg_ = false;
			comboBox_.Visible = sc.PullDownList[0].Visible;
			comboBox_.Enabled = sc.PullDownList[0].Enabled;
			for (int i = 0; i < textBox_.Length; i++)
			{
				textBox_[i].Text = sc.TextBoxList[i].Value;
				textBox_[i].Visible = sc.TextBoxList[i].Visible;
			}
			for (int i = 0; i < cmdButton_.Length; i++)
			{
				cmdButton_[i].Text = sc.CmdButtonList[i].Value;
				cmdButton_[i].Visible = sc.CmdButtonList[i].Visible;
				cmdButton_[i].Enabled = sc.CmdButtonList[i].Enabled;
			}
		}

		/// <summary>
		/// コントロールの入力値を画面情報(screenControl)に取得する
		/// </summary>
		private void getScreen()
		{
			AVPForm.ScreenControl sc = action_.screenControl;
			for (int i = 0; i < textBox_.Length; i++)
			{
				if (!textBox_[i].Text.Equals(sc.TextBoxList[i].Value))
				{
					// 変更されたカットオフ値は書込み対象とする
					sc.TextBoxList[i].Value = textBox_[i].Text;
					sc.TextBoxList[i].Listindex = 1;
				}
			}
			sc.PullDownList[0].Listindex = comboBox_.SelectedIndex;
		}

		private ContentAlignment getAlign(int align)
		{
			if (align == CLabel.ALIGNTYPE.RIGHT)
			{
				return ContentAlignment.TopRight;
			}
			else if (align == CLabel.ALIGNTYPE.CENTER)
			{
				return ContentAlignment.TopCenter;
			}
			return ContentAlignment.TopLeft;
		}

		/// <summary>
		/// メニューボタン(入力ゼロ設定、入力スパン設定、↑、↓、電気ゼロ、電気スパン)の処理
		/// </summary>
		private void button_Click(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;
			getScreen();
			action_.btnMenu_Click(Array.IndexOf(button_, sender));
			InOperationFlg_ = false;
			setScreen();
		}

		/// <summary>
		/// ゼロ調整／スパン調整の選択処理
		/// </summary>
		private void radioButton_Click(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;
			int index = Array.IndexOf(radioButton_, sender);
			AVPForm.ScreenControl sc = action_.screenControl;
			getScreen();
			for (int i = 0; i < sc.RadioButtonList.Length; i++)
			{
				sc.RadioButtonList[i].Listindex = (i == index) ? 1 : 0;
			}
			// 書き換えを行わなかった場合は選択を戻す
			if (action_.selectChange((int)SelectIndex.OutputZeroList + index) != (int)SelectChangeRtnCode.ok)
			{
				sc.RadioButtonList[index].Listindex = 0;
			}
			InOperationFlg_ = false;
			setScreen();
		}

		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			getScreen();
		}

		/// <summary>
		/// コマンドボタンの処理(0 以外の戻り値で画面を閉じる)
		/// </summary>
		private void cmdButton_Click(object sender, System.EventArgs e)
		{
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;
			getScreen();
			int ret = action_.btnCommand_Click(Array.IndexOf(cmdButton_, sender));
			InOperationFlg_ = false;
			if (ret != 0)
			{
				clickBtnCode_ = ret;
				this.Close();
				return;
			}
			setScreen();
		}
	}
}
