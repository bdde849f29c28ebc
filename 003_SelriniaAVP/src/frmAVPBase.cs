/*
 * Supplies the shared skeleton of the AVP screens. A subclass builds its controls with
 * InitializeHeader and newControls, then calls InitializeForm last, which adds the header controls
 * after the subclass's own controls and hooks Load and Closed. On Load the form reads the user and
 * device from the session, makes itself the active window while remembering the previous one, and
 * gets its screen logic from the subclass's getAction. Once designDisplay and collectdata have
 * run, setScreen copies each ColControl's Value and Visible onto the control at the same index. On
 * Closed the previous window becomes active again.
 */
using System;
using System.Windows.Forms;
using Selrinia.AVP.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP
{
	/// <summary>
	/// 画面処理(AVPForm)の画面情報(screenControl)を表示する画面の共通部分です。
	/// ヘッダ(ユーザー、機種、タグ)、コントロールの配列、Load と Closed の処理を持ちます。
	/// </summary>
	public abstract class frmAVPBase : System.Windows.Forms.Form
	{
		protected Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
		/// <summary>
		/// Set only in frmAVPBase_Load, so it is null until the form has loaded.
		/// </summary>
		protected SessionContext session_;
		/// <summary>
		/// Set in Load from getAction; setScreen and every subclass handler read it and its
		/// screenControl, so they rely on Load having run first.
		/// </summary>
		protected AVPForm action_;
		/// <summary>
		/// The window that was active before this one; frmAVPBase_Closed makes it active again.
		/// </summary>
		protected Form prev_;
		protected menuBase menuBase_ = new menuBase();
		// 画面を閉じたときの戻り値
		protected int clickBtnCode_ = 0;
		/// <summary>
		/// Raised while a handler calls into action_, so a second click arriving during that call
		/// is dropped; subclasses also raise it while refilling controls, so their change events
		/// are ignored.
		/// </summary>
		protected bool InOperationFlg_ = false;

		protected System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Label lblText;
		protected System.Windows.Forms.Label lblUser;
		protected System.Windows.Forms.Label lblKishu;
		protected System.Windows.Forms.Label lblTag;
		protected System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Each array's indices match the ColControl list of the same kind in screenControl, one to
		/// one.
		/// </summary>
		protected System.Windows.Forms.Label[] label_;
		protected System.Windows.Forms.TextBox[] textBox_;
		protected System.Windows.Forms.Button[] button_;
		protected System.Windows.Forms.Button[] cmdButton_;

		/// <summary>
		/// 押下されたボタンの戻り値
		/// </summary>
		public int ClickBtnCode
		{
			get { return clickBtnCode_; }
			set { clickBtnCode_ = value; }
		}

		/// <summary>
		/// 画面処理をファクトリから取得する
		/// </summary>
		protected abstract AVPForm getAction(AVPFactory factory);

		/// <summary>
		/// ヘッダ(panel1、lblText、lblUser、lblKishu、lblTag)とタイマーを作成する
		/// </summary>
		protected void InitializeHeader(System.Drawing.Point kishu, System.Drawing.Point tag)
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
			this.lblKishu.Location = kishu;
			this.lblKishu.Size = new System.Drawing.Size(120, 16);
			this.lblTag.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTag.Location = tag;
			this.lblTag.Size = new System.Drawing.Size(120, 16);
			// A 1 ms interval makes Close run from a Tick soon after Load returns, instead of
			// being called from inside Load.
			this.timer1.Interval = 1;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
		}

		/// <summary>
		/// 非表示のコントロールを count 個作成し、画面に加える
		/// </summary>
		protected T[] newControls<T>(int count, float fontSize, System.EventHandler click) where T : System.Windows.Forms.Control, new()
		{
			// Controls start hidden so that only those whose ColControl is Visible appear after
			// setScreen; a null click handler adds no handler, and the caller only sets position
			// and size.
			T[] controls = new T[count];
			for (int i = 0; i < controls.Length; i++)
			{
				controls[i] = new T();
				controls[i].Font = new System.Drawing.Font("ＭＳ ゴシック", fontSize, System.Drawing.FontStyle.Regular);
				controls[i].Visible = false;
				if (click != null)
				{
					controls[i].Click += click;
				}
				this.Controls.Add(controls[i]);
			}
			return controls;
		}

		/// <summary>
		/// 各画面のコントロールの後にヘッダを加え、画面を設定する
		/// </summary>
		protected void InitializeForm(string text)
		{
			// Subclasses call this after creating their own controls, so lblTag, lblKishu and
			// panel1 are added to Controls after them.
			this.ClientSize = new System.Drawing.Size(240, 319);
			this.Controls.Add(this.lblTag);
			this.Controls.Add(this.lblKishu);
			this.Controls.Add(this.panel1);
			this.Text = text;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmAVPBase_Load);
			this.Closed += new System.EventHandler(this.frmAVPBase_Closed);
		}

		private void frmAVPBase_Load(object sender, System.EventArgs e)
		{
			session_ = app_.getSession();
			this.lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
			this.lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);
			OperateWindow.InitWindow2(0, 0, 240, 320);
			// Remember the active window before replacing it with this form; Closed puts it back.
			prev_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

			// 画面処理を取得
			action_ = getAction((AVPFactory)session_.getAttribute(Constant.SESSION_FACTORY));
			// curForm is set and designDisplay is called before Title and ComStack.db.id are read
			// for the header.
			action_.curForm = this;
			action_.designDisplay();
			this.lblText.Text = action_.Title;
			this.lblTag.Text = action_.ComStack.db.id;

			// When collectdata fails, setScreen is skipped and the enabled timer closes the form
			// on its first Tick.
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
			// Disabled first so the close runs on one tick only.
			timer1.Enabled = false;
			Close();
		}

		private void frmAVPBase_Closed(object sender, System.EventArgs e)
		{
			// 元の画面を再表示する
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, prev_);
		}

		/// <summary>
		/// 画面情報(screenControl)の文字と表示をコントロールに表示する
		/// </summary>
		protected virtual void setScreen()
		{
			AVPForm.ScreenControl sc = action_.screenControl;
			setControls(label_, sc.LabelList);
			setControls(textBox_, sc.TextBoxList);
			setControls(button_, sc.ButtonList);
			setControls(cmdButton_, sc.CmdButtonList);
		}

		private static void setControls(System.Windows.Forms.Control[] controls, AVPForm.ColControl[] list)
		{
			// Walks the control array, not the list, so entries beyond the array's length go
			// unused, while a list shorter than the array throws IndexOutOfRangeException.
			for (int i = 0; i < controls.Length; i++)
			{
				controls[i].Text = list[i].Value;
				controls[i].Visible = list[i].Visible;
			}
		}
	}
}
