/*
 * Abstract base for range-entry screens. It declares the navigation handlers and the input-pad
 * hook that each screen must supply, and it keeps three numeric input values and two partial-text
 * flags as protected state with public accessors. GetInstance builds a blank ScreenControl;
 * subclasses fill its lists by index, so the array sizes set there are the limits they can use.
 */
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Windows.Forms;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// range の概要の説明です。
	/// </summary>
	public abstract class SCTRangeForm : SCTForm
	{
		// 現在の入力値
		protected double work1 = 0;
		/// <summary>
		/// work1 to work3 start at 0 and are exposed unchanged through Work1 to Work3; nothing here
		/// validates or resets them.
		/// </summary>
		protected double work2 = 0;
		protected double work3 = 0;
		// 中途テキスト入力フラグ
		protected bool inputMidTxt1Flg = false;
		/// <summary>
		/// Both flags start false and change only through the InputMidTxt properties or derived
		/// classes.
		/// </summary>
		protected bool inputMidTxt2Flg = false;

		/// <summary>
		/// Each derived screen must implement these four navigation handlers and setInputPadInfo;
		/// their int results follow each screen's own return values.
		/// </summary>
		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);
		public abstract void setInputPadInfo(int index);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SCTRangeForm()
		{

		}

		/// <summary>
		/// 略称名称・表示データ領域の初期化    
		/// </summary>
		/// <returns>返り値</returns>  
		public SCTForm.ScreenControl GetInstance()
		{
			// Each call allocates a new ScreenControl, so screens do not share control entries
			// through it. Every entry starts with the same arguments (first flag false, "1" as the
			// eighth argument) until a screen overwrites it.
			SCTForm.ScreenControl sc;

			// データの生成
			sc = new SCTForm.ScreenControl();
			// ボタン
			sc.ButtonList = new SCTForm.ColControl[4]{
							  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)
						  };
			// ラベル
			sc.LabelList = new SCTForm.ColControl[13]{
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							 new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)
						 };
			// テキストボックス
			sc.TextBoxList = new SCTForm.ColControl[2]{
							   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
						   };
			// プルダウンリスト
			sc.PullDownList = new SCTForm.ColControl[1]{
							   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)
						   };
			// コマンドボタン
			sc.CmdButtonList = new SCTForm.ColControl[4]{
							  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
							  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)
						  };
			// Fixed sizes: 4 buttons, 13 labels, 2 text boxes, 1 pulldown and 4 command buttons;
			// indexing past them throws IndexOutOfRangeException.
			return sc;
		}

		/// <summary>
		/// BtnLeft_Clickの最終結果値
		/// </summary>
		/// <returns>返り値</returns>  
		public double Work1
		{
			// Plain pass-through to work1, with no range check or change notification; Work2,
			// Work3 and both flag properties behave the same way.
			get
			{
				return work1;
			}
			set
			{
				work1 = value;
			}
		}
		/// <summary>
		/// BtnLeft_Clickの最終結果値
		/// </summary>
		/// <returns>返り値</returns>  
		public double Work2
		{
			get
			{
				return work2;
			}
			set
			{
				work2 = value;
			}
		}
		/// <summary>
		/// BtnLeft_Clickの最終結果値
		/// </summary>
		/// <returns>返り値</returns>  
		public double Work3
		{
			get
			{
				return work3;
			}
			set
			{
				work3 = value;
			}
		}
		/// <summary>
		/// 中途テキスト入力フラグ
		/// </summary>
		/// <returns>返り値</returns>  
		public bool InputMidTxt1Flg
		{
			get
			{
				return inputMidTxt1Flg;
			}
			set
			{
				inputMidTxt1Flg = value;
			}
		}

		/// <summary>
		/// 中途テキスト入力フラグ
		/// </summary>
		/// <returns>返り値</returns>  
		public bool InputMidTxt2Flg
		{
			get
			{
				return inputMidTxt2Flg;
			}
			set
			{
				inputMidTxt2Flg = value;
			}
		}


	}
}
