/*
 * Abstract base for the history screens. It keeps a list of screen pages (alScreenObject), the
 * index of the current page and the ScreenControl being shown, and it nests the types that
 * describe each control's state. Subclasses build one ScreenControl per page, store the pages in
 * alScreenObject, set page, and then point screenControl at alScreenObject[page]. The abstract
 * handlers return an int to the caller. ColControl holds one control's visibility, text, list
 * items, input pad settings and font. ScreenControl groups ColControl arrays by control kind.
 */
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.form;
using System.Drawing;

namespace Selrinia.GTX.form
{
	/// <summary>
	/// GTXHistoryFormクラスの概要の説明です。
	/// </summary>
	public abstract class GTXHistoryForm:FormBase
	{
		/// <summary>
		/// Holds one ScreenControl per page. It stays null until a subclass's designDisplay assigns
		/// it, so reading alScreenObject[page] before then throws.
		/// </summary>
		protected ArrayList alScreenObject_ = null;
		/// <summary>
		/// Index into alScreenObject of the page being shown; the subclasses here always set it to
		/// 0 because each builds a single page.
		/// </summary>
		protected int page_;
		protected ScreenControl screenControl_ = null;
		protected bool privateEvent_;

		/// <summary>
		/// The int each handler returns goes back to the caller. In the subclasses here, 0 comes
		/// back when nothing changes, and 1 comes back on paths such as after the session's next
		/// display form is set.
		/// </summary>
		public abstract int btnMenu_Click(int index);
		public abstract int btnCommand_Click(int index);
		public abstract int selectChange(int index);
		public abstract void dispManual();

		public GTXHistoryForm()
		{
			// screenControl starts as an empty ScreenControl whose lists are all null;
			// designDisplay in each subclass replaces it with the page it builds.
			screenControl = new ScreenControl();
			privateEvent_ = false;
		}

		public ArrayList alScreenObject
		{
			get{ return alScreenObject_; }
			set{ alScreenObject_ = value; }
		}
		
		public int page
		{
			get{ return page_; }
			set{ page_ = value; }
		}
		
		public ScreenControl screenControl
		{
			get{ return screenControl_; }
			set{ screenControl_ = value; }
		}

		public bool privateEvent
		{
			get{ return privateEvent_; }
			set{ privateEvent_ = value; }
		}
		
		//----------------------------------------------
		//	画面制御クラス
		//----------------------------------------------
		public class ColControl
		{
			private bool visible_;
			private bool enabled_;
			private int align_;
			private string value_;
			private int listindex_;
			private string[] listItem_;
			private bool inputVisible_;
			private string inputMode_;
			private string inputPadTitle_;
			private string inputPadMax_;
			private string inputPadMin_;
			private string fontName_;
			private float fontSize_;
			private bool bold_ = false;
			private Color fontColor_ = Color.Black;

			/// <summary>
			/// Only the first eight arguments are required: the input pad strings and font name
			/// default to empty and the font size to 0. Bold and FontColor are not parameters, so
			/// every new instance starts non-bold and black until they are set. The history screens
			/// pass "0" or "1" as inputMode and empty strings for everything after it.
			/// </summary>
			public ColControl(bool visible , bool enabled , int align , string val , int listindex , 
				string[] items , bool inputVisible , string inputMode, string inputPadTitle = "", 
				string inputPadMin = "",  string inputPadMax = "", string fontName = "", float fontSize = 0 )
			{
				this.visible_ = visible;
				this.enabled_ = enabled;
				this.align_ = align;
				this.value_ = val;
				this.listindex_ = listindex;
				this.listItem_ = items;
				this.inputVisible_ = inputVisible;
				this.inputMode_ = inputMode;
				this.inputPadTitle_ = inputPadTitle;
				this.inputPadMax_ = inputPadMax;
				this.inputPadMin_ = inputPadMin;
				this.fontName_ = fontName;
				this.fontSize_ = fontSize;
			}
			
			public bool Visible
			{
				get{ return visible_; }
				set{ visible_=value; }
			}
			
			public bool Enabled
			{
				get{ return enabled_; }
				set{ enabled_=value; }
			}

			public int Align
			{
				get{ return align_; }
				set{ align_=value; }
			}

			public string Value
			{
				get{ return value_; }
				set{ value_=value; }
			}
			
			public int Listindex
			{
				get{ return listindex_; }
				set{ listindex_=value; }
			}

			/// <summary>
			/// List entries, with Listindex as the chosen position; the history screens pass null
			/// because their buttons have no list.
			/// </summary>
			public string[] ListItem
			{
				get{ return listItem_; }
				set{ listItem_=value; }
			}
			
			public bool InputVisible
			{
				get{ return inputVisible_; }
				set{ inputVisible_=value; }
			}

			public string InputPadMode
			{
				get{ return inputMode_ ; }
				set{ inputMode_=value; }
			}

			public string InputPadTitle
			{
				get{ return inputPadTitle_ ; }
				set{ inputPadTitle_=value; }
			}

			public string InputPadMax
			{
				get{ return inputPadMax_ ; }
				set{ inputPadMax_=value; }
			}

			public string InputPadMin
			{
				get{ return inputPadMin_ ; }
				set{ inputPadMin_=value; }
			}

			public string FontName
			{
				get{ return fontName_ ; }
				set{ fontName_=value; }
			}

			public float FontSize
			{
				get{ return fontSize_ ; }
				set{ fontSize_=value; }
			}

			public bool Bold
			{
				get { return bold_;}
				set { bold_ = value;}
			}
			
			public Color FontColor
			{
				get{ return fontColor_; }
				set{ fontColor_=value; }
			}
		}

		//----------------------------------------------
		//	コントロールかたまり
		//----------------------------------------------
		public class ScreenControl
		{
			/// <summary>
			/// Each array stays null until it is assigned. The history screens assign only
			/// ButtonList and CmdButtonList, so the other five lists are null on their pages.
			/// </summary>
			private GTXHistoryForm.ColControl[] button_ = null;
			private GTXHistoryForm.ColControl[] label_ = null;
			private GTXHistoryForm.ColControl[] textBox_ = null;
			private GTXHistoryForm.ColControl[] pullDown_ = null;
			private GTXHistoryForm.ColControl[] cmdButton_ = null;
			private GTXHistoryForm.ColControl[] radioButton_ = null;
			private GTXHistoryForm.ColControl[] panel_ = null;

			public ScreenControl()
			{
			}
			public GTXHistoryForm.ColControl[] ButtonList
			{
				get{ return button_ ; }
				set{ button_=value; }
			}
			
			public GTXHistoryForm.ColControl[] LabelList
			{
				get{ return label_ ; }
				set{ label_=value; }
			}

			public GTXHistoryForm.ColControl[] TextBoxList
			{
				get{ return textBox_ ; }
				set{ textBox_=value; }
			}

			public GTXHistoryForm.ColControl[] PullDownList
			{
				get{ return pullDown_ ; }
				set{ pullDown_=value; }
			}

			public GTXHistoryForm.ColControl[] CmdButtonList
			{
				get{ return cmdButton_ ; }
				set{ cmdButton_=value; }
			}

			public GTXHistoryForm.ColControl[] RadioButtonList
			{
				get{ return radioButton_; }
				set{ radioButton_=value; }
			}

			public GTXHistoryForm.ColControl[] PanelList
			{
				get{ return panel_ ; }
				set{ panel_=value; }
			}

		}
	}
}
