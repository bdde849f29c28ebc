/*
 * Shows the wizard controller's current page in a fixed set of prebuilt controls and passes clicks
 * and selections back to that controller. InitializeComponent creates every label, text box,
 * pull-down, radio button, picture box and button once, hidden, at positions taken from the static
 * tables. setControl then copies the page's ColControl entries into them by index. On each user
 * action, getData writes the radio and pull-down state back into the page, the controller is
 * called with a 1-based control number, and operateResult closes the form, refreshes the data or
 * redraws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// ページ型ウィザード（オートレンジ、出力値設定）。
	/// コントローラの現在ページ（screenControl）のコントロールを表示し、操作をコントローラへ渡す。
	/// </summary>
	public class frmWizardSetting : System.Windows.Forms.Form
	{
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
		private SessionContext session_;
		private Form prev_;
		/// <summary>
		/// Obtained in Load from the session's factory; every event handler reads and writes its
		/// screenControl page.
		/// </summary>
		private WizardController wizardController;

		/// <summary>
		/// Cleared while the controls are filled from the page, so the events that filling raises
		/// are not taken as user input.
		/// </summary>
		private bool selectFlg_ = false;

		// The progress display of a read or write greys out the active window's menu.
		private menuBase menuBase_ = new menuBase();

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblUser;

		// Each array has the slots of ScreenControl's list of the same kind, in the same order.
		private Label[] label_ = new Label[32];
		private TextBox[] textBox_ = new TextBox[2];
		private ComboBox[] pullDown_ = new ComboBox[2];
		private RadioButton[] radioButton_ = new RadioButton[2];
		private PictureBox[] pictureBox_ = new PictureBox[1];
		private Button[] button_ = new Button[8];

		// 表示位置: 行（ROW_TOP + 行 * ROW_HEIGHT）、左端、幅
		private const int ROW_TOP = 30;
		/// <summary>
		/// Example: a control placed in row 3 gets top 30 + 3 * 22 = 96.
		/// </summary>
		private const int ROW_HEIGHT = 22;
		/// <summary>
		/// Each row is {row, left, width}, and row i belongs to LabelList[i], so the table must
		/// keep 32 rows in the page list's order.
		/// </summary>
		private static readonly int[,] labelPos_ = new int[32, 3] {
			{0, 0, 240}, {1, 0, 240}, {2, 0, 104}, {2, 104, 80}, {3, 0, 104}, {3, 104, 80}, {3, 184, 56}, {4, 0, 104},
			{4, 104, 80}, {4, 184, 56}, {5, 0, 104}, {3, 0, 240}, {5, 104, 80}, {5, 184, 56}, {6, 0, 104}, {6, 104, 80},
			{6, 184, 56}, {7, 0, 104}, {7, 104, 80}, {7, 184, 56}, {8, 0, 104}, {8, 104, 80}, {9, 0, 104}, {9, 104, 80},
			{8, 184, 56}, {7, 0, 104}, {0, 0, 240}, {1, 0, 240}, {1, 0, 104}, {1, 104, 136}, {0, 0, 0}, {0, 0, 0}};
		/// <summary>
		/// Text boxes, pull-downs and radio buttons use the same {row, left, width} layout as
		/// labels; buttonPos_ below uses absolute pixels instead.
		/// </summary>
		private static readonly int[,] textBoxPos_ = new int[2, 3] {{3, 104, 80}, {4, 104, 80}};
		private static readonly int[,] pullDownPos_ = new int[2, 3] {{3, 30, 180}, {7, 104, 80}};
		private static readonly int[,] radioButtonPos_ = new int[2, 3] {{3, 30, 170}, {4, 30, 170}};
		// ボタン: 左端、上端、幅
		private static readonly int[,] buttonPos_ = new int[8, 3] {
			{8, 262, 83}, {96, 262, 136}, {96, 118, 136}, {8, 262, 72}, {84, 262, 72}, {160, 262, 72}, {8, 262, 83}, {96, 262, 136}};

		public frmWizardSetting()
		{
			InitializeComponent();

			menuBase_.InitializeComponent(this);
		}

		private void InitializeComponent()
		{
			Font font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			//
			// lblTitle
			//
			this.lblTitle.Font = font;
			this.lblTitle.Location = new System.Drawing.Point(0, 8);
			this.lblTitle.Size = new System.Drawing.Size(143, 16);
			//
			// lblUser
			//
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// panel1
			//
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			this.Controls.Add(this.panel1);

			for (int i = 0; i < label_.Length; i++)
			{
				label_[i] = new Label();
				// The guidance rows (1 and 27) take two lines.
				label_[i].Bounds = new Rectangle(labelPos_[i, 1], ROW_TOP + labelPos_[i, 0] * ROW_HEIGHT, labelPos_[i, 2], (i == 1 || i == 27) ? 40 : 20);
			}
			for (int i = 0; i < textBox_.Length; i++)
			{
				textBox_[i] = new TextBox();
				textBox_[i].ReadOnly = true;
				textBox_[i].Bounds = new Rectangle(textBoxPos_[i, 1], ROW_TOP + textBoxPos_[i, 0] * ROW_HEIGHT, textBoxPos_[i, 2], 20);
				textBox_[i].Click += new System.EventHandler(this.txt_Click);
			}
			for (int i = 0; i < pullDown_.Length; i++)
			{
				pullDown_[i] = new ComboBox();
				pullDown_[i].DropDownStyle = ComboBoxStyle.DropDownList;
				pullDown_[i].Bounds = new Rectangle(pullDownPos_[i, 1], ROW_TOP + pullDownPos_[i, 0] * ROW_HEIGHT, pullDownPos_[i, 2], 20);
				pullDown_[i].SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
			}
			for (int i = 0; i < radioButton_.Length; i++)
			{
				radioButton_[i] = new RadioButton();
				radioButton_[i].Bounds = new Rectangle(radioButtonPos_[i, 1], ROW_TOP + radioButtonPos_[i, 0] * ROW_HEIGHT, radioButtonPos_[i, 2], 20);
			}
			pictureBox_[0] = new PictureBox();
			pictureBox_[0].Bounds = new Rectangle(24, 140, 192, 96);
			for (int i = 0; i < button_.Length; i++)
			{
				button_[i] = new Button();
				// 24 high as the home and individual screens' buttons: Mono draws no caption whose line does not fit.
				button_[i].Bounds = new Rectangle(buttonPos_[i, 0], buttonPos_[i, 1], buttonPos_[i, 2], 24);
				button_[i].Click += new System.EventHandler(this.btn_Click);
			}
			foreach (Control[] list in new Control[][] { label_, textBox_, pullDown_, radioButton_, pictureBox_, button_ })
			{
				foreach (Control control in list)
				{
					control.Font = font;
					control.Visible = false;
					this.Controls.Add(control);
				}
			}
			//
			// frmWizardSetting
			//
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(240, 293);
			this.Load += new System.EventHandler(this.frmWizardSetting_Load);
			this.Closed += new System.EventHandler(this.frmWizardSetting_Closed);
		}

		private void frmWizardSetting_Load(object sender, System.EventArgs e)
		{
			OperateWindow.InitWindow2(0, 0, 240, 320);

			this.session_ = app_.getSession();
			// The previous active window is restored when this dialog closes.
			this.prev_ = (Form)this.app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
			// From here until Closed, this dialog is the registered active window.
			this.app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

			// セッションよりファクトリー取得
			SELRINIAFactory factory = (SELRINIAFactory)this.session_.getAttribute(Constant.SESSION_FACTORY);
			// The controller gets this form as curForm before it lays out its page and collects
			// data; the page is shown by setControl only after both steps.
			this.wizardController = factory.getWizard();
			this.wizardController.curForm = this;
			this.wizardController.designDisplay();
			this.wizardController.collectdata();

			this.lblTitle.Text = this.wizardController.Title;
			this.lblUser.Text = (string)this.session_.getAttribute(Constant.SESSION_USERNAME);
			setControl();
		}

		/// <summary>
		/// 現在ページのコントロール表示
		/// </summary>
		private void setControl()
		{
			WizardController.ScreenControl sc = this.wizardController.screenControl;
			selectFlg_ = false;
			for (int i = 0; i < label_.Length; i++)
			{
				// LabelList is indexed in step with label_, so it needs at least 32 entries or
				// this throws.
				WizardController.ColControl col = sc.LabelList[i];
				setCommon(label_[i], col);
				// Align 2 gives right alignment, 1 gives centre, and any other value gives left.
				label_[i].TextAlign = col.Align == 2 ? ContentAlignment.TopRight : (col.Align == 1 ? ContentAlignment.TopCenter : ContentAlignment.TopLeft);
				if (col.ChgWidthFlg)
				{
					label_[i].Width = col.Width;
				}
			}
			for (int i = 0; i < textBox_.Length; i++)
			{
				setCommon(textBox_[i], sc.TextBoxList[i]);
			}
			for (int i = 0; i < pullDown_.Length; i++)
			{
				WizardController.ColControl col = sc.PullDownList[i];
				// Items are rebuilt on every redraw; the SelectedIndexChanged events this may
				// raise do nothing because selectFlg_ is false.
				pullDown_[i].Items.Clear();
				if (col.ListItem != null)
				{
					pullDown_[i].Items.AddRange(col.ListItem);
					// A Listindex past the end, e.g. 3 with 3 items, leaves the list with no
					// selection.
					if (col.Listindex < col.ListItem.Length)
					{
						pullDown_[i].SelectedIndex = col.Listindex;
					}
				}
				pullDown_[i].Visible = col.Visible;
				pullDown_[i].Enabled = col.Enabled;
			}
			for (int i = 0; i < radioButton_.Length; i++)
			{
				setCommon(radioButton_[i], sc.RadioButtonList[i]);
				radioButton_[i].Checked = sc.RadioButtonList[i].Check;
			}
			// Only visibility is driven by the page; no image is assigned here.
			pictureBox_[0].Visible = sc.PictureBoxList[0].Visible;
			for (int i = 0; i < button_.Length; i++)
			{
				setCommon(button_[i], sc.ButtonList[i]);
			}
			selectFlg_ = true;
			// Repaints at once instead of waiting for the next paint message.
			this.Update();
		}

		private void setCommon(Control control, WizardController.ColControl col)
		{
			// A null Value is shown as an empty caption.
			control.Text = col.Value == null ? "" : col.Value;
			control.Visible = col.Visible;
			control.Enabled = col.Enabled;
		}

		/// <summary>
		/// 画面の選択状態をページへ戻す（コントローラはページの値を読む）
		/// </summary>
		private void getData()
		{
			WizardController.ScreenControl sc = this.wizardController.screenControl;
			for (int i = 0; i < radioButton_.Length; i++)
			{
				sc.RadioButtonList[i].Check = radioButton_[i].Checked;
			}
			for (int i = 0; i < pullDown_.Length; i++)
			{
				// A pull-down with no selection (-1) leaves the page's Listindex unchanged.
				if (pullDown_[i].SelectedIndex >= 0)
				{
					sc.PullDownList[i].Listindex = pullDown_[i].SelectedIndex;
				}
			}
		}

		/// <summary>
		/// コントローラの処理結果: 閉じる、ページ移動（表示データ更新）、それ以外は再表示
		/// </summary>
		private void operateResult(int result)
		{
			if (result == Constant.RET_CLOSE)
			{
				// Returns so that setControl does not run on a closing form.
				this.Close();
				return;
			}
			if (result == Constant.RET_DISP)
			{
				// RET_DISP has the controller refresh the page data first; any other result only
				// redraws.
				this.wizardController.show();
			}
			setControl();
		}

		/// <summary>
		/// ボタン制御（ボタン番号 + 1 がコントローラのパネル番号）
		/// </summary>
		private void btn_Click(object sender, System.EventArgs e)
		{
			if (!selectFlg_)
			{
				return;
			}
			getData();
			// IndexOf finds which button raised the event: button_[0] is passed as 1 and
			// button_[7] as 8.
			operateResult(this.wizardController.btnMenu_Click(Array.IndexOf(button_, sender) + 1));
		}

		/// <summary>
		/// プルダウン選択変更（プルダウン番号 + 1 がコントローラのパネル番号）
		/// </summary>
		private void cmb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!selectFlg_)
			{
				return;
			}
			getData();
			operateResult(this.wizardController.selectChange(Array.IndexOf(pullDown_, sender) + 1));
		}

		/// <summary>
		/// 入力ＰＡＤ: 入力値をページのテキストボックスへ
		/// </summary>
		private void txt_Click(object sender, System.EventArgs e)
		{
			if (!selectFlg_)
			{
				return;
			}
			getData();
			// The page's text box entry at the same index supplies the pad's title, mode and
			// limits, and receives the result.
			WizardController.ColControl col = this.wizardController.screenControl.TextBoxList[Array.IndexOf(textBox_, sender)];
			frmInputPad frmPad = new frmInputPad();
			frmPad.Title = col.InputPadTitle;
			frmPad.Midashi = this.lblTitle.Text;
			frmPad.User = this.lblUser.Text;
			frmPad.inputMode = col.InputPadMode;
			// Blank or non-numeric text falls back to this sentinel current value, and to the
			// pad's own limits.
			frmPad.Genzaiti = isNumber(col.Value) ? double.Parse(col.Value.Trim()) : -9.999999999E+9;
			if (isNumber(col.InputPadMin))
			{
				frmPad.Kagenti = double.Parse(col.InputPadMin.Trim());
			}
			if (isNumber(col.InputPadMax))
			{
				frmPad.Zyougenti = double.Parse(col.InputPadMax.Trim());
			}
			if (frmPad.ShowDialog() == DialogResult.OK)
			{
				// Only OK writes back, and it writes straight into the page entry without calling
				// the controller; Cancel still redraws.
				col.Value = StringUtil.formatString(frmPad.inputValue);
			}
			frmPad.Dispose();
			setControl();
		}

		private static bool isNumber(string str)
		{
			// Null or whitespace-only text counts as not a number, and the text is trimmed both
			// for this check and before parsing.
			return str != null && str.Trim().Length != 0 && Check.checkIsNumeric(str.Trim());
		}

		private void frmWizardSetting_Closed(object sender, System.EventArgs e)
		{
			// Hands the active-window role back to the window saved in Load.
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this.prev_);
		}
	}
}
