/*
 * Abstract base for the flow screen. It declares the four navigation handlers that subclasses must
 * supply and holds two float settings behind Input and Output. It also hands out a new
 * ScreenControl sized for one button, one pull-down and four command buttons.
 */
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst;



namespace Selrinia.AVP.form{
	public abstract class AVPFlowForm : AVPForm{

		/// <summary>
		/// 設定パラメータ
		/// </summary>
		protected float input_;
		protected float output_;

		#region 抽象メソッド
		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);
		#endregion

		public AVPFlowForm(){}

		public float Input{
			get{
				return input_;
			}
			set{
				input_ = value;
			}
		}
		public float Output{
			get{
				return output_;
			}
			set{
				output_ = value;
			}
		}

		/// <summary>
		/// Each call returns a new ScreenControl whose array sizes fix how many controls of each
		/// kind exist. A subclass's designDisplay replaces these placeholder entries slot by slot.
		/// </summary>
		public ScreenControl GetInstance(){
			ScreenControl screenControl = new ScreenControl();
			screenControl.ButtonList    = new ColControl[1]{new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)};
			screenControl.PullDownList  = new ColControl[1]{new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)};
			screenControl.CmdButtonList	= new ColControl[4]{new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
				new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
				new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
				new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)};
			return screenControl;
		}
	}
}
