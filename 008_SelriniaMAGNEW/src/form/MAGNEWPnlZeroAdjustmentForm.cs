/*
 * Serves as the abstract base for the zero-adjustment screens. Subclasses must implement the four
 * toolbar click handlers. GetInstance returns a new screen control with six buttons, eight labels,
 * one pull-down, one panel and four command buttons, all built with identical arguments, so
 * subclasses have to set each control's text and state themselves. The array sizes fix the highest
 * index a subclass may use in each list.
 */
using System.Resources;
using System.Windows.Forms;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// Summary description for MAGNEWPnlZeroAdjustmentForm.
	/// </summary>
	public abstract class MAGNEWPnlZeroAdjustmentForm : MAGNEWForm
	{
		/// <summary>
		/// Subclasses return the next screen identifier from each toolbar handler.
		/// </summary>
		public abstract int btnHome_Click(int index);

		public abstract int btnSummary_Click(int index);

		public abstract int btnSetting_Click(int index);

		public abstract int btnView_Click(int index);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MAGNEWPnlZeroAdjustmentForm()
		{ }

		/// <summary>
		/// 画面処理に必要なコントロールのインスタンス生成
		/// </summary>
		/// <returns></returns>
		public MAGNEWForm.ScreenControl GetInstance()
		{
			// A fresh object is built on every call, so a subclass that calls GetInstance again
			// will overwrite any changes it made to an earlier result.
			MAGNEWForm.ScreenControl sc = new MAGNEWForm.ScreenControl();

			// Six buttons, indexes 0–5.
			sc.ButtonList = new MAGNEWForm.ColControl[]{
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
													   };

			// Eight labels, indexes 0–7.
			sc.LabelList = new MAGNEWForm.ColControl[]{
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
													  };

			// A single pull-down, so selection handling refers only to index 0.
			sc.PullDownList = new MAGNEWForm.ColControl[]{
															new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
														 };

			// A single panel at index 0.
			sc.PanelList = new MAGNEWForm.ColControl[]{
													  new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
													  };
			// Four command buttons, indexes 0–3.
			sc.CmdButtonList = new MAGNEWForm.ColControl[]{
															new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
															new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
															new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
															new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
														  };
			// TextBoxList and PictureList are not set here and keep the ScreenControl defaults.
			return sc;
		}

    }
}
