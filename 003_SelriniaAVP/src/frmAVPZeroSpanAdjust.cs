/*
 * Shows the zero and span adjustment screen: 10 labels, 6 menu buttons, 2 radio buttons, a
 * drop-down list, 2 cut-off text boxes and 5 command buttons, each mapped by index onto the
 * matching screenControl list. Each handler first writes the control state back with getScreen,
 * then calls the screen logic with the control's zero-based index, and then redraws with
 * setScreen. getScreen marks a cut-off entry with Listindex 1 only when its text has changed. The
 * radio handler undoes the choice when selectChange does not return ok, and any non-zero command
 * result closes the form as its return code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrinia.AVP.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.AVP
{
	/// <summary>
	/// ゼロ点・スパン点調整画面です。AVPZeroSpanAdjust の画面情報(screenControl)を表示し、
	/// 操作を AVPZeroSpanAdjust に渡します。
	/// </summary>
	public class frmAVPZeroSpanAdjust : frmAVPBase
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
			/// <summary>
			/// Starting at 1 makes radio index 0 send 1 and radio index 1 send 2 in
			/// radioButton_Click.
			/// </summary>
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
			/// <summary>
			/// Only ok keeps the radio selection; any other result clears it.
			/// </summary>
			ok = 0,
			next,
			cancel,
		}

		/// <summary>ButtonListの↑↓ボタン</summary>
		public enum ButtonButtonCode
		{
			/// <summary>
			/// These match button_ positions 2 and 3, the two 40 px buttons at x 160 and 200.
			/// </summary>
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
			/// <summary>
			/// These match label_[6] to label_[8], the value column at x 100.
			/// </summary>
			AFVControlmA = 6,
			AFVControlPer = 7,
			TravelControl = 8,
		}

		private System.Windows.Forms.RadioButton[] radioButton_;
		/// <summary>
		/// Created by hand rather than through newControls, so its font, hidden state and
		/// Controls.Add are set here.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_;

		public frmAVPZeroSpanAdjust()
		{
			// 画面を閉じたときの戻り値(1：メニューへ戻る)
			clickBtnCode_ = 1;
			InitializeComponent();
			// メニューバー(終了、ログ、ヘルプ)を表示する
			menuBase_.InitializeComponent(this);
		}

		/// <summary>
		/// Three rows sit 18 px apart from y 68, with names at x 4, values at x 100 and units at x
		/// 184. The command X table puts buttons 0 and 2 at x 0 and buttons 1 and 4 at x 180, and
		/// setScreen hides a button whose text repeats an earlier one, so each overlapping pair
		/// shows one button when their texts match.
		/// </summary>
		private void InitializeComponent()
		{
			InitializeHeader(new System.Drawing.Point(0, 32), new System.Drawing.Point(0, 48));

			// ラベル：0～2 項目名、6～8 値、3～5 単位、9 リモート信号
			this.label_ = newControls<System.Windows.Forms.Label>(10, 9.75F, null);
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
			this.button_ = newControls<System.Windows.Forms.Button>(6, 9.75F, new System.EventHandler(this.button_Click));
			Point[] buttonPos = { new Point(0, 124), new Point(120, 124), new Point(160, 172), new Point(200, 172), new Point(0, 216), new Point(120, 216) };
			Size[] buttonSize = { new Size(120, 22), new Size(120, 22), new Size(40, 22), new Size(40, 22), new Size(120, 22), new Size(120, 22) };
			for (int i = 0; i < this.button_.Length; i++)
			{
				this.button_[i].Location = buttonPos[i];
				this.button_[i].Size = buttonSize[i];
			}

			// ラジオボタン：ゼロ調整、スパン調整
			this.radioButton_ = newControls<System.Windows.Forms.RadioButton>(2, 9.75F, new System.EventHandler(this.radioButton_Click));
			for (int i = 0; i < this.radioButton_.Length; i++)
			{
				this.radioButton_[i].Location = new System.Drawing.Point(4 + i * 120, 150);
				this.radioButton_[i].Size = new System.Drawing.Size(112, 20);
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
			this.textBox_ = newControls<System.Windows.Forms.TextBox>(2, 9.75F, null);
			for (int i = 0; i < this.textBox_.Length; i++)
			{
				this.textBox_[i].Location = new System.Drawing.Point(4 + i * 120, 196);
				this.textBox_[i].Size = new System.Drawing.Size(112, 19);
			}

			// コマンドボタン：AVPZeroSpanAdjust の CmdButtonList(戻る、保存、戻る、読込、保存)の数。
			// 他の画面と同じく 戻る、読込、保存 を 0、60、180 に置く(同じ文字の 2 と 4 は表示しない)
			this.cmdButton_ = newControls<System.Windows.Forms.Button>(5, 9.75F, new System.EventHandler(this.cmdButton_Click));
			int[] cmdButtonX = { 0, 180, 0, 60, 180 };
			for (int i = 0; i < this.cmdButton_.Length; i++)
			{
				this.cmdButton_[i].Location = new System.Drawing.Point(cmdButtonX[i], 268);
				this.cmdButton_[i].Size = new System.Drawing.Size(60, 24);
			}

			InitializeForm("frmAVPZeroSpanAdjust");
		}

		/// <summary>
		/// ゼロ点・スパン点調整の画面処理を取得
		/// </summary>
		protected override AVPForm getAction(AVPFactory factory)
		{
			return factory.getAVPZeroSpanAdjustForm();
		}

		/// <summary>
		/// 画面情報(screenControl)をコントロールに表示する
		/// </summary>
		protected override void setScreen()
		{
			base.setScreen();
			AVPForm.ScreenControl sc = action_.screenControl;
			for (int i = 0; i < label_.Length; i++)
			{
				label_[i].TextAlign = getAlign(sc.LabelList[i].Align);
			}
			for (int i = 0; i < button_.Length; i++)
			{
				button_[i].Enabled = sc.ButtonList[i].Enabled;
			}
			for (int i = 0; i < radioButton_.Length; i++)
			{
				radioButton_[i].Text = sc.RadioButtonList[i].Value;
				radioButton_[i].Visible = sc.RadioButtonList[i].Visible;
				radioButton_[i].Enabled = sc.RadioButtonList[i].Enabled;
				radioButton_[i].Checked = (sc.RadioButtonList[i].Listindex == 1);
			}
			// Raised while refilling, because clearing items or setting SelectedIndex can fire
			// SelectedIndexChanged, whose handler would call getScreen partway through the refill.
			InOperationFlg_ = true;
			comboBox_.Items.Clear();
			// A null item list leaves the drop-down empty, and getScreen then stores a
			// SelectedIndex of -1.
			if (sc.PullDownList[0].ListItem != null)
			{
				comboBox_.Items.AddRange(sc.PullDownList[0].ListItem);
				comboBox_.SelectedIndex = sc.PullDownList[0].Listindex;
			}
			InOperationFlg_ = false;
			comboBox_.Visible = sc.PullDownList[0].Visible;
			comboBox_.Enabled = sc.PullDownList[0].Enabled;
			for (int i = 0; i < cmdButton_.Length; i++)
			{
				// FindIndex returns the first entry with the same text, so if entries 0 and 2 both
				// read the same text, entry 2 yields 0 and button 2 stays hidden even when it is
				// Visible.
				cmdButton_[i].Enabled = sc.CmdButtonList[i].Enabled;
				// 前のボタンと同じ文字のボタンは表示しない
				cmdButton_[i].Visible = sc.CmdButtonList[i].Visible && Array.FindIndex(sc.CmdButtonList, c => c.Value == sc.CmdButtonList[i].Value) == i;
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
				// Unchanged text is left alone; once set, Listindex 1 is not reset here, so an
				// edited value stays marked.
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
			// Values 1 and 2 pick center and right, and any other value, 0 included, falls through
			// to left.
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
			// The result is ignored, and the screen always redraws.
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
			// Pending text and drop-down edits are stored before selectChange reads screenControl.
			getScreen();
			for (int i = 0; i < sc.RadioButtonList.Length; i++)
			{
				// Makes the clicked button the only one with Listindex 1.
				sc.RadioButtonList[i].Listindex = (i == index) ? 1 : 0;
			}
			// 書き換えを行わなかった場合は選択を戻す
			if (action_.selectChange((int)SelectIndex.OutputZeroList + index) != (int)SelectChangeRtnCode.ok)
			{
				// Only the clicked entry is reset, so after a rejection both entries hold 0.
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
			// A selection change is only stored; the screen logic is not called until another
			// control acts.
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
			// Any non-zero result becomes the form's return code and closes it; 0 keeps the form
			// open and redraws it.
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
