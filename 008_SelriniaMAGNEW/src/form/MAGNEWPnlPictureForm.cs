/*
 * Serves as the abstract base for screens built around a picture panel. Subclasses must supply the
 * four toolbar click handlers. GetInstance gives them a screen control made of two labels, one
 * picture and two command buttons, each built with the same arguments.
 */
using System.Resources;
using System.Windows.Forms;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// Summary description for MAGNEWPnlPictureForm.
	/// </summary>
	public abstract class MAGNEWPnlPictureForm : MAGNEWForm
	{
		/// <summary>
		/// Holds the value behind ImageIndex; subclasses can read it directly or through the
		/// property.
		/// </summary>
		protected int imageIndex_;

		public abstract int btnHome_Click(int index);

		public abstract int btnSummary_Click(int index);

		public abstract int btnSetting_Click(int index);

		public abstract int btnView_Click(int index);

		/// <summary>
		/// Stores and returns the value with no range check.
		/// </summary>
		public int ImageIndex
		{
			set
			{
				imageIndex_ = value;
			}
			get
			{
				return imageIndex_;
			}
		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MAGNEWPnlPictureForm()
        { }

		/// <summary>
		/// 画面処理に必要なコントロールのインスタンス生成
		/// </summary>
		/// <returns>画面コントロール</returns>
		public MAGNEWForm.ScreenControl GetInstance()
		{
			MAGNEWForm.ScreenControl sc = new MAGNEWForm.ScreenControl();

			// Lists not assigned here, such as ButtonList, keep whatever the ScreenControl
			// constructor gives them.
			sc.LabelList = new MAGNEWForm.ColControl[]{
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
													};
			sc.PictureList = new MAGNEWForm.ColControl[]{
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
														};
			sc.CmdButtonList = new MAGNEWForm.ColControl[]{
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0),
														new MAGNEWForm.ColControl(false,true,0,"",0,null,false,"1","","","","",0)
													};
			return sc;
		}

	}
}
