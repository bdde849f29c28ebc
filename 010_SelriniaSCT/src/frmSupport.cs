/*
 * Shows a small dialog with three rows of title and value labels for the ΔP, PP and PT inputs, and
 * bolds the row chosen by CalcKind. The caller sets the Input properties and CalcKind before the
 * form loads. frmSupport_Load then gets the resource manager from the application context and the
 * current action's SCTDatabase from the session. It uses them to format each value with its unit
 * name. PT is formatted only if its setter was called; otherwise a resource text takes its place.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;

namespace Selrinia.SCT
{
	/// <summary>
	/// ｻﾎﾟｰﾄﾀﾞｲｱﾛｸﾞ
	/// 擬似入力の△P・PP・PTの入力値を表示し、校正係数の計算に使う入力（計算種別）を太字で示す
	/// </summary>
	public class frmSupport : System.Windows.Forms.Form
	{
		private ApplicationContext app_ = ApplicationContext.GetInstance();
		/// <summary>計算種別(0：△P、1：PP、2：PT、-1：なし)</summary>
		private int calcKind_ = -1;
		private float inputDP_;
		private float inputPP_;
		private float inputPT_;
		/// <summary>PTが渡されない場合（飽和蒸気）はPTを表示しない</summary>
		private bool inputPTSet_ = false;

		/// <summary>
		/// Index i of both arrays is the same row: 0 for ΔP, 1 for PP and 2 for PT. That index is
		/// also the value CalcKind uses to pick the bold row.
		/// </summary>
		private System.Windows.Forms.Label[] lblTitle_ = new System.Windows.Forms.Label[3];
		private System.Windows.Forms.Label[] lblValue_ = new System.Windows.Forms.Label[3];
		private System.Windows.Forms.Button btnOK;

		public frmSupport()
		{
			InitializeComponent();
		}

		public int CalcKind
		{
			get { return calcKind_; }
			set { calcKind_ = value; }
		}

		public float InputDP
		{
			get { return inputDP_; }
			set { inputDP_ = value; }
		}

		public float InputPP
		{
			get { return inputPP_; }
			set { inputPP_ = value; }
		}

		public float InputPT
		{
			get { return inputPT_; }
			// Setting PT, even to 0, marks it as given. Nothing on this instance clears the flag
			// again.
			set { inputPT_ = value; inputPTSet_ = true; }
		}

		/// <summary>
		/// Row i sits at y = 16 + 24·i, so rows land at 16, 40 and 64, with titles from x 8 and
		/// values from x 104. All three rows are above the OK button at y 96.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			for (int i = 0; i < 3; i++)
			{
				this.lblTitle_[i] = new System.Windows.Forms.Label();
				this.lblTitle_[i].Location = new System.Drawing.Point(8, 16 + i * 24);
				this.lblTitle_[i].Size = new System.Drawing.Size(96, 16);
				this.lblValue_[i] = new System.Windows.Forms.Label();
				this.lblValue_[i].Location = new System.Drawing.Point(104, 16 + i * 24);
				this.lblValue_[i].Size = new System.Drawing.Size(128, 16);
				this.Controls.Add(this.lblTitle_[i]);
				this.Controls.Add(this.lblValue_[i]);
			}
			this.btnOK.Location = new System.Drawing.Point(80, 96);
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Controls.Add(this.btnOK);
			this.ClientSize = new System.Drawing.Size(240, 128);
			this.Load += new System.EventHandler(this.frmSupport_Load);
		}

		/// <summary>
		/// Runs once when the form loads, so CalcKind and the Input properties must be set before
		/// the form is shown; later changes are not redrawn. The session must hold an action whose
		/// ComStack.db is an SCTDatabase.
		/// </summary>
		private void frmSupport_Load(object sender, System.EventArgs e)
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			SessionContext session = app_.getSession();
			FormBase action = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			SCTDatabase db = (SCTDatabase)action.ComStack.db;

			this.Text = action.Title;
			this.lblTitle_[0].Text = rm.GetString("20132");
			this.lblTitle_[1].Text = rm.GetString("20133");
			this.lblTitle_[2].Text = rm.GetString("20134");
			this.lblValue_[0].Text = db.getInput_DP(inputDP_) + " " + db.getUnitName_DP(db.Unit_DP);
			this.lblValue_[1].Text = db.getInput_PP(db.Unit_PP, inputPP_) + " " + db.getUnitName_PP(db.Unit_PP);
			if (inputPTSet_)
			{
				this.lblValue_[2].Text = db.getInput_PT(db.Unit_PT, inputPT_) + " " + db.getUnitName_PT(db.Unit_PT);
			}
			else
			{
				this.lblValue_[2].Text = rm.GetString("10212");
			}

			// 計算に使う入力を太字にする
			if (0 <= calcKind_ && calcKind_ < 3)
			{
				// Each bold font is derived from the label's current font with only the style
				// changed. A CalcKind of -1, or any value outside 0–2, skips this block and leaves
				// every row regular.
				this.lblTitle_[calcKind_].Font = new System.Drawing.Font(this.lblTitle_[calcKind_].Font, System.Drawing.FontStyle.Bold);
				this.lblValue_[calcKind_].Font = new System.Drawing.Font(this.lblValue_[calcKind_].Font, System.Drawing.FontStyle.Bold);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
