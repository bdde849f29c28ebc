/*
 * Base class for the SCT screens. It keeps a list of per-page ScreenControl objects, the current
 * page number and the ScreenControl for that page, which subclasses set in designDisplay.
 * ColControl holds the display state of one control, and ScreenControl groups ColControl arrays by
 * kind of control. Subclasses must implement the menu, command and selection handlers and
 * dispManual.
 */
using System.Drawing;
using System.Collections;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form{
	/// <summary>
	/// SCT のフォームの概要の説明です。
	/// </summary>
	public abstract class SCTForm : FormBase{
		/// <summary>
		/// Each element is cast back to ScreenControl by the subclasses, so only ScreenControl
		/// objects belong here; SCTAdjustment and SCTCalibration add exactly one.
		/// </summary>
		protected ArrayList alScreenObject_;	//描画オブジェクトリスト
		protected int	page_;	//ページ
        protected ScreenControl screenControl_;
		protected bool privateEvent_;

		/// <summary>
		/// screenControl starts as an empty ScreenControl rather than null, but every one of its
		/// arrays is still null.
		/// </summary>
		public SCTForm()
		{
			screenControl = new ScreenControl();
			privateEvent_ = false;
		}

		public ArrayList alScreenObject    // property
		{
			get { return this.alScreenObject_; }
			set { this.alScreenObject_ = value; }
		}

		public int page    // property
		{
			get { return this.page_; }
			set { this.page_ = value; }
		}

		public ScreenControl screenControl    // property
		{
			get { return this.screenControl_; }
			set { this.screenControl_ = value; }
		}
		
		public bool privateEvent{
			get{return this.privateEvent_;}
			set{this.privateEvent_ = value;}
		}

		/// <summary>
		/// A mutable per-control record: designDisplay either replaces a whole entry or changes a
		/// field such as Enabled in place.
		/// </summary>
		public class ColControl {
			private bool visible_;
			private bool enabled_;
			private int align_;
			private string value_ = "";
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
			/// The parameter order puts inputPadMin before inputPadMax, so passing them the other
			/// way round swaps the pad limits. bold_ and fontColor_ are not parameters and keep
			/// false and Black.
			/// </summary>
			public ColControl(bool visible, bool enabled, int align, string val,	int listindex, 
					 		  string[] items, bool inputVisible, string inputMode, string inputPadTitle, 
							  string inputPadMin, string inputPadMax, string fontName, float fontSize){

				visible_		 = visible;
				enabled_		 = enabled;
				align_			 = align;
				value_			 = val;
				listindex_		 = listindex;
				listItem_		 = items;
				inputVisible_	 = inputVisible;
				inputMode_		 = inputMode;
				inputPadTitle_	 = inputPadTitle;
				inputPadMax_	 = inputPadMax;
				inputPadMin_	 = inputPadMin;
				fontName_		 = fontName;
				fontSize_		 = fontSize;
			}

			/// <summary>
			/// 空のコントロール（非表示・有効・位置0）
			/// </summary>
			public ColControl() : this(false, true, 0){
			}

			/// <summary>
			/// 表示・有効・位置だけを指定するコントロール
			/// </summary>
			public ColControl(bool visible, bool enabled, int align)
				: this(visible, enabled, align, "", 0, null, false, "1", "", "", "", "", 0f){
			}

			public bool Visible{
				  get { return visible_; }
				  set { visible_ = value; }
			}

			public bool Enabled {
				  get { return enabled_; }
				  set { enabled_ = value; }
			}

			public int Align {
				  get { return align_; }
				  set { align_ = value; }
			}

			public string Value {
				  get { return value_; }
				  set { value_ = value; }
			}

			public int Listindex {
				  get { return listindex_; }
				  set { listindex_ = value; }
			}

			/// <summary>
			/// Returns the stored array itself, not a copy; it is null when the control was built
			/// with null items.
			/// </summary>
			public string[] ListItem {
				  get { return listItem_; }
				  set { listItem_ = value; }
			}

			public bool InputVisible {
				  get { return inputVisible_; }
				  set { inputVisible_ = value; }
			}

			public string InputPadMode {
				  get { return inputMode_; }
				  set { inputMode_ = value; }
			}

			public string InputPadTitle {
				  get { return inputPadTitle_; }
				  set { inputPadTitle_ = value; }
			}

			public string InputPadMax {
				  get { return inputPadMax_; }
				  set { inputPadMax_ = value; }
			}

			public string InputPadMin {
				  get { return inputPadMin_; }
				  set { inputPadMin_ = value; }
			}

			public string FontName {
				  get { return fontName_; }
				  set { fontName_ = value; }
			}

			public float FontSize {
				  get { return fontSize_; }
				  set { fontSize_ = value; }
			}

			public bool Bold{
				get { return bold_;}
				set { bold_ = value;}
			}

			public Color FontColor{
				get { return fontColor_; }
				set { fontColor_ = value; }
			}
		}

		/// <summary>
		/// Every array is null until assigned, and the length the creator chooses fixes which
		/// indices are valid.
		/// </summary>
		public class ScreenControl{
			private ColControl[] button_;
			private ColControl[] label_;
			private ColControl[] textBox_;
			private ColControl[] pullDown_;
			private ColControl[] cmdButton_;
			private ColControl[] radioButton_;
			private ColControl[] panel_;

			public ScreenControl(){
			}

			/// <summary>
			/// Button のプロパティを取得/設定します。
			/// </summary>
			public ColControl[] ButtonList
			{
				get{ return this.button_; }
				set{ this.button_ = value;}
			}
			public ColControl[] LabelList
			{
				get{ return this.label_; }
				set{ this.label_ = value;}
			}
			public ColControl[] TextBoxList
			{
				get{ return this.textBox_; }
				set{ this.textBox_ = value;}
			}
			public ColControl[] PullDownList
			{
				get{ return this.pullDown_; }
				set{ this.pullDown_ = value;}
			}
			public ColControl[] CmdButtonList
			{
				get{ return this.cmdButton_; }
				set{ this.cmdButton_ = value;}
			}
			public ColControl[] RadioButtonList
			{
				get{ return this.radioButton_; }
				set{ this.radioButton_ = value;}
			}
			public ColControl[] PanelList
			{
				get{ return this.panel_; }
				set{ this.panel_ = value;}
			}
		}
		/// <summary>
		/// Each handler returns an int code; for example, SCTAdjustment returns 2 from
		/// btnCommand_Click for index 0.
		/// </summary>
		public abstract int btnMenu_Click(int index);
		public abstract int btnCommand_Click(int index);
		public abstract int selectChange(int index);
		public abstract void dispManual();
	}
}
