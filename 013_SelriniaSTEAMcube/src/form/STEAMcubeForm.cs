/*
 * Defines the abstract base that STEAMcube forms derive from, together with two data classes that
 * describe a screen. ColControl holds the display settings of one element: visibility, enabled
 * state, alignment, value, pull-down items, input-pad settings, font and over-range flags.
 * ScreenControl groups ColControl arrays by element kind. A form keeps a list of ScreenControl
 * pages in alScreenObject, the current page index in page and the current page in screenControl.
 * Subclasses such as STEAMcubeCorrect fill the list in designDisplay and point screenControl at
 * alScreenObject[page]. The abstract members are the event handlers and mode setters every
 * concrete form must supply.
 */
using System;
using System.Collections;
using System.Resources;
using System.Drawing;
using Selrinia.Comm.SFCabst;

namespace Selrinia.STEAMcube.form
{
    public abstract class STEAMcubeForm : Selrinia.Comm.SFCabst.form.FormBase
    {
        #region フィールド
        /// <summary>
        /// 画面情報の保持
        /// </summary>
        protected ArrayList alScreenObject_;
        /// <summary>
        /// ページ
        /// </summary>
        protected int page_;
        /// <summary>
        /// 画面コントロール
        /// </summary>
        protected ScreenControl screenControl_;
        /// <summary>
        /// 設定値変更区別用
        /// </summary>
        protected bool privateEvent_;
        #endregion

        #region 構造体(画面コントロール)
        /// <summary>
        /// 構造体（画面コントロール）
        /// </summary>
        public class ColControl
        {
            /// <summary>
            /// Numbering starts at 1, so the initial value 0 of type_ matches no named member until
            /// Type is set.
            /// </summary>
            public enum DataType
            {
                longButton = 1,
                longPullDown = 2,
                longMidPullDown = 3,
                rightFixedPullDown = 4,
                longMidLabel = 5,
                defaultMidButton = 6
            }

            private bool visible_;                  // 表示
            public bool Visible
            {
                get { return visible_; }
                set { visible_ = value; }
            }
            private bool enabled_;                  // 操作可否
            public bool Enabled
            {
                get { return enabled_; }
                set { enabled_ = value; }
            }
            /// <summary>
            /// This class does not interpret the value; GetInstance uses 0 (2 for text boxes), and
            /// STEAMcubeCorrect uses 1 for the buttons it shows.
            /// </summary>
            private int align_;                     // 文字列配置
            public int Align
            {
                get { return align_; }
                set { align_ = value; }
            }
            private string value_;                  // 設定値
            public string Value
            {
                get { return value_; }
                set { value_ = value; }
            }
            private int listindex_;                 // プルダウン選択値
            public int Listindex
            {
                get { return listindex_; }
                set { listindex_ = value; }
            }
            /// <summary>
            /// May be null; every entry created by GetInstance and by STEAMcubeCorrect passes null.
            /// </summary>
            private string[] listItem_;             // プルダウンの選択肢
            public string[] ListItem
            {
                get { return listItem_; }
                set { listItem_ = value; }
            }
            private bool inputVisible_;             // 入力パッドに表示するか
            public bool InputVisible
            {
                get { return inputVisible_; }
                set { inputVisible_ = value; }
            }
            /// <summary>
            /// Kept as a string; GetInstance defaults use "1" and STEAMcubeCorrect's buttons use
            /// "0".
            /// </summary>
            private string inputMode_;              // 入力パッドの入力モード
            public string InputPadMode
            {
                get { return inputMode_; }
                set { inputMode_ = value; }
            }
            private int inputDigit_;
            public int InputDigit
            {
                get { return inputDigit_; }
                set { inputDigit_ = value; }
            }
            private string inputPadTitle_;          // 入力パッドに表示するタイトル
            public string InputPadTitle
            {
                get { return inputPadTitle_; }
                set { inputPadTitle_ = value; }
            }
            private string inputPadMax_;            // 入力パッドの入力最大値
            public string InputPadMax
            {
                get { return inputPadMax_; }
                set { inputPadMax_ = value; }
            }
            private string inputPadMin_;            // 入力パッドの入力最小値
            public string InputPadMin
            {
                get { return inputPadMin_; }
                set { inputPadMin_ = value; }
            }
            private string fontName_;               // フォント名称
            public string FontName
            {
                get { return fontName_; }
                set { fontName_ = value; }
            }
            private float fontSize_;                // フォントサイズ
            public float FontSize
            {
                get { return fontSize_; }
                set { fontSize_ = value; }
            }

            /// <summary>
            /// InputDigit, Bold, FontColor, Adjustment, Type and the two over-range flags are not
            /// constructor parameters. They keep their initial values (0, false, Black, empty
            /// string, 0, false) until set through their properties.
            /// </summary>
            private bool bold_ = false;             // ボールド指定する場合true
            public bool Bold
            {
                get { return bold_; }
                set { bold_ = value; }
            }

            private Color fontColor_ = Color.Black;
            public Color FontColor
            {
                get { return fontColor_; }
                set { fontColor_ = value; }
            }

            private string adjustment_ = "";        // 単位返還/表示単位指定
            public string Adjustment
            {
                get { return adjustment_; }
                set { adjustment_ = value; }
            }

            DataType type_ = 0;
            public DataType Type
            {
                get { return type_; }
                set { type_ = value; }
            }

            /// <summary>
            /// すべての項目を指定して初期化します。
            /// </summary>
            /// <param name="visible">表示/非表示</param>
            /// <param name="enabled">有効/無効</param>
            /// <param name="align">文字位置</param>
            /// <param name="val">設定値</param>
            /// <param name="listindex">プルダウン選択値</param>
            /// <param name="items">プルダウン選択値一覧</param>
            /// <param name="inputVisible">入力パッドに表示するか</param>
            /// <param name="inputMode">入力パッド入力モードNumber/text/freenCharacters</param>
            /// <param name="inputPadTitle">入力パッドタイトル</param>
            /// <param name="inputPadMin">入力パッド入力最小値</param>
            /// <param name="inputPadMax">入力パッド入力最大値</param>
            /// <param name="fontName">フォント名称</param>
            /// <param name="fontSize">フォントサイズ</param>
            public ColControl(bool visible, bool enabled,
                            int align, string val = "",
                            int listindex = 0, string[] items = null,
                            bool inputVisible = false, string inputMode = "1", string inputPadTitle = "",
                            string inputPadMin = "", string inputPadMax = "",
                            string fontName = "", float fontSize = 0f)
            {
                // Copies each parameter into its field. inputPadMin comes before inputPadMax in
                // the parameter list, so positional callers must pass the minimum first; the calls
                // in GetInstance and STEAMcubeCorrect pass empty strings for both.
                visible_ = visible;
                enabled_ = enabled;
                align_ = align;
                value_ = val;
                listindex_ = listindex;
                listItem_ = items;
                inputVisible_ = inputVisible;
                inputMode_ = inputMode;
                inputPadTitle_ = inputPadTitle;
                inputPadMax_ = inputPadMax;
                inputPadMin_ = inputPadMin;
                fontName_ = fontName;
                fontSize_ = fontSize;
            }

            /// <summary>
            /// 単位換算モード
            /// </summary>
            private bool overRangMax_ = false;      // Max側ｵｰﾊﾞｰﾚﾝｼﾞ
            public bool OverRangMax
            {
                get { return overRangMax_; }
                set { overRangMax_ = value; }
            }

            private bool overRangMin_ = false;      // Min側ｵｰﾊﾞｰﾚﾝｼﾞ
            public bool OverRangMin
            {
                get { return overRangMin_; }
                set { overRangMin_ = value; }
            }
        }
        #endregion
        
        #region 構造体(画面情報)
        /// <summary>
        /// 構造体（画面情報）
        /// </summary>
        public class ScreenControl
        {
            /// <summary>
            /// Each array is null until assigned. GetInstance fills seven of the eight kinds and
            /// leaves RadioButtonList null, so code reading that list has to allow for null.
            /// </summary>
            private ColControl[] button_;       // ボタン
            public ColControl[] ButtonList
            {
                get { return button_; }
                set { button_ = value; }
            }
            private ColControl[] label_;        // ラベル
            public ColControl[] LabelList
            {
                get { return label_; }
                set { label_ = value; }
            }
            private ColControl[] textBox_;      // テキストボックス
            public ColControl[] TextBoxList
            {
                get { return textBox_; }
                set { textBox_ = value; }
            }
            private ColControl[] pullDown_;     // プルダウン
            public ColControl[] PullDownList
            {
                get { return pullDown_; }
                set { pullDown_ = value; }
            }
            private ColControl[] cmdButton_;    // コマンドボタン
            public ColControl[] CmdButtonList
            {
                get { return cmdButton_; }
                set { cmdButton_ = value; }
            }
            private ColControl[] radioButton_;  // ラジオボタン
            public ColControl[] RadioButtonList
            {
                get { return radioButton_; }
                set { radioButton_ = value; }
            }
            private ColControl[] panel_;        // パネル
            public ColControl[] PanelList
            {
                get { return panel_; }
                set { panel_ = value; }
            }
            private ColControl[] picture_;      // ピクチャ
            public ColControl[] PictureList
            {
                get { return picture_; }
                set { picture_ = value; }
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 画面情報の取得/設定
        /// </summary>
        public ArrayList alScreenObject
        {
            get { return alScreenObject_; }
            set { alScreenObject_ = value; }
        }
        /// <summary>
        /// ページの取得/設定
        /// </summary>
        public int page
        {
            get { return page_; }
            set { page_ = value; }
        }
        /// <summary>
        /// 画面コントロールの取得/設定
        /// </summary>
        public ScreenControl screenControl
        {
            get { return screenControl_; }
            set { screenControl_ = value; }
        }
        /// <summary>
        /// 設定値変更区別用
        /// </summary>
        public bool privateEvent
        {
            get { return privateEvent_; }
            set { privateEvent_ = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STEAMcubeForm()
        {

            // Creating the object here means screenControl is not null before designDisplay runs,
            // although all of its arrays are still null.
            screenControl_ = new ScreenControl();

            privateEvent_ = false;
        }
        #endregion

        /// <summary>
        /// In STEAMcubeCorrect these handlers return 0 by default, 1 once the next form has been
        /// stored in the session, and 2 for command button 0.
        /// </summary>
        public abstract int btnMenu_Click(int index);
        public abstract int btnCommand_Click(int index);
        public abstract int selectChange(int index);
        public abstract void dispManual();
        public abstract int btnHome_Click(int index);
        public abstract int btnSummary_Click(int index);
        public abstract int btnSetting_Click(int index);
        public abstract int btnView_Click(int index);
        public abstract void setInputPadInfo(int index);

        public abstract int checkBack();

        public abstract bool setDPInputMode(double input);
        public abstract bool setPPInputMode(double input);
        public abstract int clearCalibMode();
    }
}
