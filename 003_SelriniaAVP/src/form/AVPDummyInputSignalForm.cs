/*
 * Abstract base for the dummy-signal screens. It adds Input and Output float properties over
 * protected fields, four abstract handlers for the home, summary, setting and view menus, and
 * GetInstance, which builds an empty ScreenControl. A subclass calls GetInstance once in its
 * constructor, keeps the result, and later overwrites slots by index in designDisplay. The array
 * sizes set here are therefore the upper bounds for those indexes.
 */
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// Summary description for AVPDummyInputSignalForm.
	/// </summary>
	public abstract class AVPDummyInputSignalForm : AVPForm
	{
		/// <summary>
		/// Plain storage behind Input and Output; nothing else in this class reads or sets these
		/// fields.
		/// </summary>
		protected float input_;
		protected float output_;

		public AVPDummyInputSignalForm()
		{
		}
		public float Input
		{
			get
			{
				return this.input_;
			}
			set
			{
				this.input_ = value;
			}
		}

		public float Output
		{
			get
			{
				return this.output_;
			}
			set
			{
				this.output_ = value;
			}
		}

		#region Button click event

		/// <summary>
		/// ホームメニューのボタンクリック処理
		/// </summary>
		/// <param name="index">ボタンのインデックス番号</param>
		/// <returns>戻り値true：抜ける、false：抜けない</returns>
		abstract public int btnHome_Click(int index);

		/// <summary>
		/// サマリメニューのボタン処理（戻値true：抜ける）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		abstract public int btnSummary_Click(int index);

		/// <summary>
		/// セッティングメニューのボタン処理（戻値true：抜ける）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		abstract public int btnSetting_Click(int index);

		/// <summary>
		/// ビューメニューのボタン処理（戻値true：抜ける）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		abstract public int btnView_Click(int index);

		#endregion

		/// <summary>
		/// Each call builds a new ScreenControl with new arrays and caches nothing, so callers must
		/// keep the instance they get to see later changes.
		/// </summary>
		public AVPForm.ScreenControl GetInstance()
		{
			AVPForm.ScreenControl sc = new AVPForm.ScreenControl();

			// Twelve labels, indexes 0 to 11. Each starts as a placeholder with empty text, 0 as
			// the third argument and "1" as the eighth, until designDisplay replaces the slots it
			// uses.
			sc.LabelList = new ColControl[] {
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
											};

			// Only one text box, so 0 is the only valid index and any other throws
			// IndexOutOfRangeException. Unlike the other placeholders it gets 2 as its third
			// argument, the same value designDisplay gives its text box.
			sc.TextBoxList = new ColControl[] {
												  new ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0)
											  };

			// Twelve buttons, indexes 0 to 11; AVPDummyDriveSignal fills indexes 0 to 10.
			sc.ButtonList = new ColControl[] {
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
												 new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
											 };

			// Three command buttons, indexes 0 to 2, all of which AVPDummyDriveSignal fills.
			sc.CmdButtonList = new ColControl[] {
													new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
													new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
													new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
												};

			return sc;
		}
	}
}
