/*
 * Defines the abstract base for the device's screens and two nested data holders. ColControl
 * describes one on-screen item: visibility, enabled state, alignment, text, list items, input-pad
 * settings, font and over-range flags. ScreenControl groups arrays of ColControl by control kind.
 * A derived form fills a ScreenControl, puts it in alScreenObject, chooses page and assigns
 * screenControl; the base stores these through plain properties without checking them. Derived
 * forms must implement the menu, command, selection-change and manual handlers.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// 抽象クラス：MAGNEWForm
	/// </summary>
	public abstract class MAGNEWForm : Selrinia.Comm.SFCabst.form.FormBase
	{
		/// <summary>
		/// Holds ScreenControl objects, one per page. It stays null until a derived form assigns
		/// it, so reading it earlier gives null.
		/// </summary>
		protected ArrayList alScreenObject_ ;    //ScreenControlクラスの配列を持つ
		/// <summary>
		/// Not checked against the list length; alScreenObject[page] throws if page is out of
		/// range.
		/// </summary>
		protected int page_;    //配列Indexを設定
		//表示物（文言）格納クラスのプロパティ
		protected ScreenControl screenControl_;

		/// <summary>
		/// Set to false in the constructor; it is only stored here and read or written through
		/// privateEvent.
		/// </summary>
		protected bool							privateEvent_;	//プライベートイベント処理時のスキップ

		/// <summary>
		/// ボタン処理の戻り値：画面をそのままにする（再表示しない）
		/// </summary>
		public const int SKIP_WAIT = 9;

		/// <summary>
		/// 確認メッセージ番号：未確定のまま移行する
		/// </summary>
		protected const int MSG_UNCONFIRM = 0;

		/// <summary>
		/// 確認メッセージ番号：未送信のまま読込む
		/// </summary>
		protected const int MSG_NO_SEND = 1;

		/// <summary>
		/// 読込要求に渡す計器番号（待ちなしの通常読込）
		/// </summary>
		protected const int WAIT_INTERVAL = 1;

		/// <summary>
		/// Handlers return int codes whose meaning each form defines; SKIP_WAIT (9) is one shared
		/// code. For example, MAGNEW4_20mACalib returns 0 from btnMenu_Click for every index.
		/// </summary>
		public abstract int btnMenu_Click(int index);

		public abstract int btnCommand_Click(int index);

		public abstract int selectChange(int index);

		public abstract void dispManual();

		public MAGNEWForm()
		{
			// The default ScreenControl has all its arrays null, so a form must assign arrays or a
			// template before indexing into it.
			screenControl = new ScreenControl();
			//イベント処理スキップ用デフォルトはスキップしない設定
			privateEvent_ = false;
		}

		/// <summary>
		/// alScreenObject
		/// </summary>
		public System.Collections.ArrayList alScreenObject
		{
			get { return this.alScreenObject_; }
			set { this.alScreenObject_ = value; }
		}

		/// <summary>
		/// Index
		/// </summary>
		public int page
		{
			get { return this.page_; }
			set { this.page_ = value; }
		}

		/// <summary>
		/// screenControl
		/// </summary>
		public ScreenControl screenControl
		{
			get { return this.screenControl_; }
			set { this.screenControl_ = value; }
		}

		/// <summary>
		/// privateEvent
		/// </summary>
		public bool privateEvent
		{
			get { return this.privateEvent_; }
			set { this.privateEvent_ = value; }
		}
		
		/// <summary>
		/// 共通のテキスト、ボタンの情報の管理クラス
		/// </summary>
		public class ColControl
		{
			//表示、非表示項目
			private bool visible_;
			//使用可能かどうか
			private bool enabled_;
			//文字配置
			private int align_;
			//表示文言
			private string value_;
			//ドロップダウンリストへの状態値を格納
			private int listindex_;
			//ドロップダウンリストへの文言格納
			private string[] listItem_;
			//数字入力パネル表示項
			private bool inputVisible_;
			//パネル入力可能状態を格納
			private string inputMode_;
			//パネル入力最大桁数
			private int inputDigit_;
			//パネル入力画面表示文言
			private string inputPadTitle_;
			//パネル入力画面表示文言Max値
			private string inputPadMax_;
			//パネル入力画面表示文言Min値
			private string inputPadMin_;
			//表示フォント指定
			private string fontName_;
			//表示フォントサイズ指定
			private float fontSize_;
			//表示フォントブール値指定
			private bool bold_ = false;
			//表示フォント文字色指定
			private Color fontColor_ = System.Drawing.Color.Black;
			//アジャストメント表示有取らずを指定
			private string adjustment_ = "";
			//画面列挙Type
			private MAGNEWForm.ColControl.DataType type_ = 0;
			//オーバーレンジMax判定フラグ
			private bool overRangMax_ = false;
			//オーバーレンジMin判定フラグ
			private bool overRangMin_ = false;

			/// <summary>文字配置：左寄せ</summary>
			public const int LEFT = 0;
			/// <summary>文字配置：中央寄せ</summary>
			public const int CENTER = 1;
			/// <summary>文字配置：右寄せ</summary>
			public const int RIGHT = 2;
			/// <summary>文字配置：ラベル（左寄せ）</summary>
			public const int LABEL = 0;
			/// <summary>文字配置：ボタン（中央寄せ）</summary>
			public const int BUTTON = 1;
			/// <summary>文字配置：テキストボックス（右寄せ）</summary>
			public const int TEXTBOX = 2;

			/// <summary>
			/// 文字配置：入力欄（bottom）とコマンドボタン（top）
			/// </summary>
			public static class LayerType
			{
				/// <summary>入力欄（右寄せ）</summary>
				public const int bottom = 2;
				/// <summary>コマンドボタン（中央寄せ）</summary>
				public const int top = 1;
			}

			/// <summary>
			/// Mode用のデータタイプ列挙型
			/// </summary>
			public enum DataType
			{
				/// <summary>
				/// Values start at 1, so the default 0 held by a new ColControl's Type matches no
				/// member until Type is set.
				/// </summary>
				longButton = 1,	//通常サイズボタン
				longPullDown = 2,	//通常ドロップダウン
				longMidPullDown = 3,	//中央寄せサイズドロップダウン
				rightFixedPullDown = 4,	//右固定ドロップダウン
				longMidLabel = 5,	//通常寄せラベル
			}
			/// <summary>
			/// inputPadMin comes before inputPadMax in the parameter list, though the fields are
			/// declared max then min; each is assigned to its matching field. Fields outside the
			/// parameter list keep their defaults: inputDigit_ 0, bold_ false, fontColor_ black,
			/// adjustment_ empty, type_ 0 and both over-range flags false.
			/// </summary>
			public ColControl(bool visible, bool enabled,
				int align ,string val,
				int listindex,string[] items,
				bool inputVisible,string inputMode,
				string inputPadTitle,
				string inputPadMin,
				string inputPadMax,
				string fontName, float fontSize = 0)
			{
				this.visible_ = visible;
				this.enabled_ = enabled;
				// Stored as given. LEFT/LABEL (0), CENTER/BUTTON (1) and RIGHT/TEXTBOX (2) are
				// aliases, and LayerType.top and bottom reuse 1 and 2.
				this.align_ = align;
				this.value_ = val;
				this.listindex_ = listindex;
				// The array reference is kept, not copied, so later changes to the caller's array
				// show through ListItem.
				this.listItem_ = items;
				this.inputVisible_ = inputVisible;
				this.inputMode_ = inputMode;
				this.inputPadTitle_ = inputPadTitle;
				this.inputPadMax_ = inputPadMax;
				this.inputPadMin_ = inputPadMin;
				this.fontName_ = fontName;
				this.fontSize_ = fontSize;
			}

			/// <summary>
			/// Visible:
			/// </summary>
			public bool Visible
			{
				// Every property is a plain get/set with no validation or notification. A form
				// changes the display by setting properties or by replacing the whole ColControl
				// in its array.
				get { return this.visible_; }
				set { this.visible_ = value; }
			}

			/// <summary>
			/// Enabled
			/// </summary>
			public bool Enabled
			{
				get { return this.enabled_; }
				set { this.enabled_ = value; }
			}

			/// <summary>
			/// Align
			/// </summary>
			public int Align
			{
				get { return this.align_; }
				set { this.align_ = value; }
			}

			/// <summary>
			/// Value
			/// </summary>
			public string Value
			{
				get { return this.value_; }
				set { this.value_ = value; }
			}

			/// <summary>
			/// Listindex
			/// </summary>
			public int Listindex
			{
				get { return this.listindex_; }
				set { this.listindex_ = value; }
			}

			/// <summary>
			/// ListItem
			/// </summary>
			public string[] ListItem
			{
				get { return this.listItem_; }
				set { this.listItem_ = value; }
			}

			/// <summary>
			/// InputVisible
			/// </summary>
			public bool InputVisible
			{
				get { return this.inputVisible_; }
				set { this.inputVisible_ = value; }
			}

			/// <summary>
			/// inputMode_
			/// </summary>
			public string InputPadMode
			{
				get { return this.inputMode_; }
				set { this.inputMode_ = value; }
			}

			/// <summary>
			/// inputDigit_
			/// </summary>
			public int InputDigit
			{
				get { return this.inputDigit_; }
				set { this.inputDigit_ = value; }
			}

			/// <summary>
			/// InputPadTitle
			/// </summary>
			public string InputPadTitle
			{
				get { return this.inputPadTitle_; }
				set { this.inputPadTitle_ = value; }
			}

			/// <summary>
			/// inputPadMax_
			/// </summary>
			public string InputPadMax
			{
				get { return this.inputPadMax_; }
				set { this.inputPadMax_ = value; }
			}

			/// <summary>
			/// inputPadMin_
			/// </summary>
			public string InputPadMin
			{
				get { return this.inputPadMin_; }
				set { this.inputPadMin_ = value; }
			}

			/// <summary>
			/// FontName
			/// </summary>
			public string FontName
			{
				get { return this.fontName_; }
				set { this.fontName_ = value; }
			}

			/// <summary>
			/// FontSize
			/// </summary>
			public float FontSize
			{
				get { return this.fontSize_; }
				set { this.fontSize_ = value; }
			}

			/// <summary>
			/// Bold
			/// </summary>
			public bool Bold
			{
				get { return this.bold_; }
				set { this.bold_ = value; }
			}

			/// <summary>
			/// FontColor
			/// </summary>
			public Color FontColor
			{
				get { return this.fontColor_; }
				set { this.fontColor_ = value; }
			}

			/// <summary>
			/// Adjustment
			/// </summary>
			public string Adjustment
			{
				get { return this.adjustment_; }
				set { this.adjustment_ = value; }
			}

			/// <summary>
			/// Type
			/// </summary>
			public MAGNEWForm.ColControl.DataType Type
			{
				get { return this.type_; }
				set { this.type_ = value; }
			}

			/// <summary>
			/// OverRangMax
			/// </summary>
			public bool OverRangMax
			{
				get { return this.overRangMax_; }
				set { this.overRangMax_ = value; }
			}

			/// <summary>
			/// OverRangMin
			/// </summary>
			public bool OverRangMin
			{
				get { return this.overRangMin_; }
				set { this.overRangMin_ = value; }
			}
		}
		
		/// <summary>
		/// 表示物（文言）格納クラス
		/// </summary>
		public class ScreenControl
		{
			/// <summary>
			/// Each array is null until assigned. Elements are addressed by position, and the
			/// template that builds the arrays sets what each index means, for example
			/// MAGNEWPnl4_20mACalibForm.GetInstance.
			/// </summary>
			private ColControl[] button_;				//ボタン
			private ColControl[] label_;				//テキスト
			private ColControl[] textBox_;				//テキストボックス
			private ColControl[] pullDown_;			//ドロップダウン
			private ColControl[] cmdButton_;			//コマンドボタン
			private ColControl[] radioButton_;			//ラジオボタン
			private ColControl[] panel_;				//パネル
			private ColControl[] picture_;				//ピクチャ

			public ScreenControl()
			{
			}

			/// <summary>
			/// Button		
			/// </summary>
			public ColControl[] ButtonList
			{
				// The setter swaps the whole array reference. Writing single elements, as
				// MAGNEW4_20mACalib does, keeps the length set by the template, so an index past
				// it throws.
				get { return button_; }
				set { button_ = value; }
			}

			/// <summary>
			/// Label
			/// </summary>
			public ColControl[] LabelList
			{
				get { return label_; }
				set { label_ = value; }
			}

			/// <summary>
			/// TextBox
			/// </summary>
			public ColControl[] TextBoxList
			{
				get { return textBox_; }
				set { textBox_ = value; }
			}

			/// <summary>
			/// PullDown
			/// </summary>
			public ColControl[] PullDownList
			{
				get { return pullDown_; }
				set { pullDown_ = value; }
			}

			/// <summary>
			/// CommandButton
			/// </summary>
			public ColControl[] CmdButtonList
			{
				get { return cmdButton_; }
				set { cmdButton_ = value; }
			}

			/// <summary>
			/// RadioButton
			/// </summary>
			public ColControl[] RadioButtonList
			{
				get { return radioButton_; }
				set { radioButton_ = value; }
			}

			/// <summary>
			/// Panel
			/// </summary>
			public ColControl[] PanelList
			{
				get { return panel_; }
				set { panel_ = value; }
			}

			/// <summary>
			/// Picture
			/// </summary>
			public ColControl[] PictureList
			{
				get { return picture_; }
				set { picture_ = value; }
			}
		}
	}
}
