/*
 * Serves as the abstract base for the reset-built-in-counter screens. It requires subclasses to
 * implement the four toolbar handlers and setInputPadInfo, through which other classes pass an
 * index into the screen. GetInstance builds the control layout the subclass fills in: one button,
 * three labels, one text box and four command buttons. Each new call returns a fresh
 * ScreenControl, so a subclass should call it once and keep the result.
 */
using System.Resources;
using System.Windows.Forms;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// MAGNEWPnlResetBuiltInCounterForm の概要の説明です。
	/// </summary>
	public abstract class MAGNEWPnlResetBuiltInCounterForm : MAGNEWForm
	{
		public abstract int btnHome_Click(int index);

		public abstract int btnSummary_Click(int index);

		public abstract int btnSetting_Click(int index);

		public abstract int btnView_Click(int index);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public  MAGNEWPnlResetBuiltInCounterForm()
		{ }

		/// <summary>
		/// 画面処理に必要なコントロールのインスタンス生成
		/// </summary>
		/// <returns></returns>
		public MAGNEWForm.ScreenControl GetInstance()
		{
			MAGNEWForm.ScreenControl sc = new MAGNEWForm.ScreenControl();

			// A single button, so any subclass write to it must use index 0.
			sc.ButtonList = new MAGNEWForm.ColControl[]{
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
													   };

			sc.LabelList = new MAGNEWForm.ColControl[]{
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
													  };

			// The text box differs from the other controls only in its third argument, 2 instead
			// of 0.
			sc.TextBoxList = new MAGNEWForm.ColControl[]{
															new MAGNEWForm.ColControl(false,true,2,"",0,null,false,"1","","","","",0)
														};

			// Four command buttons give subclasses indexes 0–3.
			sc.CmdButtonList = new MAGNEWForm.ColControl[]{
															new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
															new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
															new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
															new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
														  };


			// PictureList, PullDownList and PanelList are not set here and keep the ScreenControl
			// defaults.
			return sc;
		}

		/// <summary>
		/// 他のクラスからデータをセットするためのメソッド
		/// </summary>
		/// <param name="index"></param>
		public abstract void setInputPadInfo(int index);

	}
}
