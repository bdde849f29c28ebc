/*
 * Abstract base for calibration screens that keeps an input and an output value, exposed through
 * Input and Output, and builds a fresh ScreenControl whose lists hold four buttons, nine labels
 * and three command buttons, all with empty text. Subclasses replace those entries by index and
 * must supply the home, summary, setting, view and calibration-clear handlers, each returning an
 * int code.
 */
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// SCTDPCalibrationForm の概要の説明です。
	/// </summary>
	public abstract class SCTDPCalibrationForm : SCTForm
	{
		// 乗算器の入力値
		protected float input_;
		// 乗算器の出力値
		protected float output_;


		public SCTDPCalibrationForm()
		{
		}
		public float Input
		{
			get
			{
				return input_;
			}
			set
			{
				input_ = value;
			}
		}
		public float Output
		{
			get
			{
				return output_;
			}
			set
			{
				output_ = value;
			}
		}
		/// <summary>
		/// Each call creates a new ScreenControl with its own arrays, so screens built from
		/// separate calls share no entries. The array sizes fix the usable indices: buttons 0 to 3,
		/// labels 0 to 8, command buttons 0 to 2.
		/// </summary>
		public SCTForm.ScreenControl GetInstance()
		{
			SCTForm.ScreenControl sc = new SCTForm.ScreenControl();
			sc.ButtonList = new SCTForm.ColControl[]
				{
					new SCTForm.ColControl(false, true, 0, "",0, null, false, "1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null, false, "1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null, false, "1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null, false, "1","","","","",0)
				};
			sc.LabelList = new SCTForm.ColControl[]
				{
					new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0)
				};
			sc.CmdButtonList = new SCTForm.ColControl[]
				{
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0),
					new SCTForm.ColControl(false, true, 0, "", 0,null,false,"1","","","","",0)
				};
			return sc;
		}

		/// <summary>
		/// 機能メニューのホームボタン押下時の処理を記述したメソッドです。
		/// </summary>
		public abstract int btnHome_Click(int index);
		/// <summary>
		/// 機能メニューのサマリボタン押下時の処理を記述したメソッドです。
		/// </summary>
		public abstract int btnSummary_Click(int index);
		/// <summary>
		/// 機能メニューの各種設定ボタン押下時の処理を記述したメソッドです。
		/// </summary>
		public abstract int btnSetting_Click(int index);
		/// <summary>
		/// 機能メニューの参照ボタン押下時の処理を記述したメソッドです。
		/// </summary>
		public abstract int btnView_Click(int index);
		/// <summary>
		/// 校正モード解除を行う処理を記述したメソッドです。
		/// </summary>
		public abstract int clearCalibMode();
	}
}
