/*
 * Base for screens that describe their controls as data. Each page is a ScreenControl holding
 * arrays of ColControl entries, alScreenObject keeps the pages, and screenControl points to the
 * current one. Subclasses fill these in designDisplay and later read Listindex and Value back from
 * them. It also declares the command, menu, selection, manual and input-pad handlers every
 * concrete screen must supply. The properties are plain get/set wrappers with no checks, so
 * subclasses set page and screenControl together.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Collections;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXForm の概要の説明です。
	/// </summary>
	public abstract class SLXForm : FormBase
	{
		// スクリーンオブジェクトリスト
		protected ArrayList alScreenObject_;
		// ページ番号
		protected int page_;
		// スクリーンコントロール
		protected ScreenControl screenControl_;

		// イベントフラグ
		protected bool privateEvent_;

        public ArrayList alScreenObject
        {
            get { return alScreenObject_; }
            set { alScreenObject_ = value; }
        }
        public int page
        {
            get { return page_; }
            set { page_ = value; }
        }
        /// <summary>
        /// Not derived from page, so changing page alone leaves this pointing at the old
        /// ScreenControl.
        /// </summary>
        public ScreenControl screenControl
        {
            get { return screenControl_; }
            set { screenControl_ = value; }
        }
        /// <summary>
        /// Set to false by the constructor.
        /// </summary>
        public bool privateEvent
        {
            get { return privateEvent_; }
            set { privateEvent_ = value; }
        }

		/// <summary>
		/// コントロールパラメータ
		/// </summary>
		public class ColControl
		{
			// パラメータ
			private bool visible_;					// 画面表示
			private bool enabled_;					// Enabled
			private int align_;						// テキストの横揃え
			private string value_;					// テキスト
			private int listindex_;					// プルダウンリスト選択
			private string[] listItem_;				// プルダウンリスト
			private bool inputVisible_;				// 入力表示
			private string inputMode_;				// 入力モード
			/// <summary>
			/// Not a constructor argument, so it stays 0 until InputDigit is set.
			/// </summary>
			private int inputDigit_;				// 入力桁数
			private string inputPadTitle_;			// 入力タイトル
			private string inputPadMax_;			// 入力最大値
			private string inputPadMin_;			// 入力最小値

			private string fontName_;				// フォント名
			private float fontSize_;				// フォントサイズ
			/// <summary>
			/// Bold, colour, adjustment, type and the two range flags are set only through
			/// properties, and these initializers are their defaults.
			/// </summary>
			private bool bold_ = false;				// 太字
			private Color fontColor_ = Color.Black;	// フォント色
			private string adjustment_ = "";		// 10進数調整文字(単位)
			public enum DataType
			{
				longButton=	1,			// ボタン
				longPullDown= 2,		// プルダウン
				longMidPullDown= 3,		// プルダウン
				rightFixedPullDown= 4,	// プルダウン
				longMidLabel= 5,		// テキスト
			};
			/// <summary>
			/// The DataType values start at 1, so type_ holds 0, which is no named member, until
			/// Type is set.
			/// </summary>
			private DataType type_ = 0;			// 幅指定用

			private bool overRangMin_ = false;
			private bool overRangMax_ = false;
			/// <summary>
			/// 
			/// </summary>
			/// <param name="visible">画面表示要素</param>
			/// <param name="enabled">Enabled</param>
			/// <param name="align">テキストの横揃え</param>
			/// <param name="val">テキスト文字列</param>
			/// <param name="listindex">コンボボックスのリストでの初期位置</param>
			/// <param name="items">プルダウンリスト</param>
			public ColControl(bool visible, bool enabled, int align, string val, 
				int listindex, string[] items, bool inputVisible, string inputMode, string inputPadTitle, string inputPadMin, string inputPadMax
				, string fontName, float fontSize
				)
			{
				// 値を入れる
				visible_ = visible;
				enabled_ = enabled;
				align_ = align;
				value_ = val;
				// Stored without being checked against items, which may be null.
				listindex_ = listindex;
				listItem_ = items;
				inputVisible_ = inputVisible;
				inputMode_ = inputMode;
				inputPadTitle_ = inputPadTitle;
				// The parameter list takes min before max. Callers pass min as the 10th argument
				// and max as the 11th.
				inputPadMax_ = inputPadMax;
				inputPadMin_ = inputPadMin;
				fontName_ = fontName;
				fontSize_ = fontSize;
			}


			//	値を取り出すためのプロパティー
			public bool Visible			// 画面表示
			{
				get{ return visible_; }
				set{ visible_ = value; }
			}
			public bool Enabled			// Enabled
			{
				get{ return enabled_; }
				set{ enabled_ = value; }
			}
			public int Align			//テキスト水平方向位置
			{
				get{ return align_; }
				set{ align_ = value; }
			}
			public string Value			// テキスト文字列
			{
				get{ return value_; }
				set{ value_ = value; }
			}
			/// <summary>
			/// No bounds check against ListItem. Subclass writeLog methods index ListItem with this
			/// value directly.
			/// </summary>
			public int Listindex		// プルダウン選択位置
			{
				get{ return listindex_; }
				set{ listindex_ = value; }
			}
			public string[] ListItem	// プルダウンリスト
			{
				get{ return listItem_; }
				set{ listItem_ = value; }
			}
			public bool InputVisible	// 入力画面表示
			{
				get{ return inputVisible_; }
				set{ inputVisible_ = value; }
			}
			public string InputPadMode	// 入力モード
			{
				get{ return inputMode_; }
				set{ inputMode_ = value; }
			}
			public int InputDigit	// 入力桁数
			{
				get{ return inputDigit_; }
				set{ inputDigit_ = value; }
			}
			public string InputPadTitle	// 入力タイトル
			{
				get{ return inputPadTitle_; }
				set{ inputPadTitle_ = value; }
			}
			public string InputPadMax	// 入力最大値
			{
				get{ return inputPadMax_; }
				set{ inputPadMax_ = value; }
			}
			public string InputPadMin	// 入力最小値
			{
				get{ return inputPadMin_; }
				set{ inputPadMin_ = value; }
			}
			public string FontName	// フォント名
			{
				get{ return fontName_; }
				set{ fontName_ = value; }
			}
			public float FontSize	// フォントサイズ
			{
				get{ return fontSize_; }
				set{ fontSize_ = value; }
			}
			public bool Bold	// 太字
			{
				get{ return bold_; }
				set{ bold_ = value; }
			}
			public Color FontColor	// フォント色
			{
				get{ return fontColor_; }
				set{ fontColor_ = value; }
			}

			public string Adjustment	// 調整文字(単位)
			{
				get{ return adjustment_; }
				set{ adjustment_ = value; }
			}
			public DataType Type		// 幅指定用
			{
				get{ return type_; }
				set{ type_ = value; }
			}
			public bool OverRangMax	// 範囲超え最大
			{
				get{ return overRangMax_; }
				set{ overRangMax_ = value; }
			}

			public bool OverRangMin	// 範囲超え最小
			{
				get{ return overRangMin_; }
				set{ overRangMin_ = value; }
			}

		}

		/// <summary>
		/// スクリーンコントロール
		/// </summary>
		public class ScreenControl
		{
			// ボタン
			private ColControl[] button_;
			// テキスト
			private ColControl[] label_;
			// 入力項目
			private ColControl[] textBox_;
			// コンボボックス
			private ColControl[] pullDown_;
			// コマンドボタン
			private ColControl[] cmdButton_;
			// ラジオボタン
			private ColControl[] radioButton_;
			// パネル
			private ColControl[] panel_;
			// ピクチャボックス
			private ColControl[] picture_;

			// プロパティー
			public ColControl[] ButtonList				// ボタン
			{
				// All eight arrays start null, and a screen allocates only the lists it uses.
				get{ return button_; }
				set{ button_ = value; }
			}
			public ColControl[] LabelList				// テキスト
			{
				get{ return label_; }
				set{ label_ = value; }
			}
			public ColControl[] TextBoxList				// 入力項目
			{
				get{ return textBox_; }
				set{ textBox_ = value; }
			}
			public ColControl[] PullDownList			// コンボボックス
			{
				get{ return pullDown_; }
				set{ pullDown_ = value; }
			}
			public ColControl[] CmdButtonList			// コマンドボタン
			{
				get{ return cmdButton_; }
				set{ cmdButton_ = value; }
			}
			public ColControl[] RadioButtonList			// ラジオボタン
			{
				get{ return radioButton_; }
				set{ radioButton_ = value; }
			}
			public ColControl[] PanelList				// パネル
			{
				get{ return panel_; }
				set{ panel_ = value; }
			}
			public ColControl[] PictureList				// ピクチャボックス
			{
				get{ return picture_; }
				set{ picture_ = value; }
			}
		}

		/// <summary>
		/// Numbered 0 to 3 in order, matching the back, read and send command indices that
		/// SLXExternalSwitch and SLXFailSafeDir switch on.
		/// </summary>
		public enum buttunType
		{
			buttonBack = 0,	// 前画面
			buttonRead,		// データ読込
			buttonSend,		// データ送信
			buttonSave,
		};

		public SLXForm()
		{
			// screenControl is non-null before designDisplay replaces it, although its lists are
			// still null.
			screenControl = new SLXForm.ScreenControl();
			privateEvent_ = false;
		}

		// メンバ関数の定義を行います。
		public abstract int btnMenu_Click(int index);
		public abstract int btnCommand_Click(int index);
		public abstract int selectChange(int index);
		public abstract void dispManual();

		// Screen外ダイアログ
		public abstract void setInputPadInfo(int index);

		#region 抽象メソッド
		/// <summary>
		/// In the subclasses shown, these menu handlers return 0 to proceed and 1 when the user
		/// declines, through preCheck.
		/// </summary>
		public abstract int btnHome_Click(int index);

		public abstract int btnSummary_Click(int index);

		public abstract int btnSetting_Click(int index);

		public abstract int btnView_Click(int index);

		public abstract int checkBack();

		#endregion

	}
}
