/*
 * Abstract base for the AVP screens, built on FormBase. Each screen is described as data:
 * ScreenControl holds one array of ColControl per kind of control. Each ColControl carries one
 * control's visibility, enabled state, alignment, text, list items, input pad settings and font.
 * Subclasses put one or more ScreenControl pages into alScreenObject, choose one with page, expose
 * it as screenControl, and implement the four abstract handlers for menu buttons, command buttons,
 * combo box changes and the manual. privateEvent starts false and is only stored here.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form
{
    /// <summary>
    /// Title:AVPForm
    /// Description:AVPForm
    /// </summary>
    public abstract class AVPForm : FormBase
    {
        /**********************************************************/
        /* 変数定義                                               */
        /**********************************************************/
        /// <summary>SCREEN FORMへのオブジェクトのArrayList</summary>
        protected ArrayList alScreenObject_;
        /// <summary>表示されているページ番号</summary>
        protected int page_;

        /// <summary>画面の状態格納用公開プロパティ</summary>
        protected ScreenControl screenControl_;

        /// <summary>画面表示中に画面に対してイベント発生する設定を行うかどうか</summary>
        protected bool privateEvent_;

        /**********************************************************/
        /* 抽象メソッド                                           */
        /**********************************************************/

        /// <summary>
        /// ButtonMenu_Click
        /// </summary>
        /// <param index="index">MenuID</param>
        /// <returns>遷移 true,遷移しない false</returns>
        public abstract int btnMenu_Click(int index);

        /// <summary>
        /// CommandButton_Click
        /// </summary>
        /// <param index="index">CommandButtonID</param>
        /// <returns>遷移 true,遷移しない false</returns>
        public abstract int btnCommand_Click(int index);

        /// <summary>
        /// コンボボックスの項目が変更された場合のリズナー処理
        /// </summary>
        /// <param index="index">アイテムインデックス</param>
        /// <returns>遷移 true,遷移しない false</returns>
        public abstract int selectChange(int index);
        /// <summary>
        /// マニュアル表示
        /// </summary>
        public abstract void dispManual();
        /**********************************************************/
        /* コンストラクタ                                         */
        /**********************************************************/
        public AVPForm()
        {
           // Each form starts with an empty ScreenControl whose lists are all null, so
           // screenControl is not null before a subclass assigns its own.
           screenControl = new ScreenControl();

           // デフォルト、シスメンタルイベント処理はしない。
           privateEvent_ = false;
        }
        /**********************************************************/
        /* プロパティ定義                                         */
        /**********************************************************/

        // <summary>
        /// alScreenObjectのプロパティ定義
        /// </summary>
        /// <returns>ArrayList</returns>
        public ArrayList alScreenObject
        {
            // The subclasses cast alScreenObject[page] back to ScreenControl, so only
            // ScreenControl objects should be added to this list.
            get { return this.alScreenObject_; }
            set { this.alScreenObject_ = value; }
        }

        /// <summary>
        /// px画面の状態格納用プロパティ定義
        /// </summary>
        public ScreenControl screenControl
        {
            // Not kept in step with page automatically; the subclasses assign it after setting
            // page.
            get { return screenControl_; }
            set { screenControl_ = value; }
        }

        /// <summary>
        /// pageのプロパティ
        /// </summary>
        /// <returns>ページ番号</returns>
        public int page
        {
            // No range check here; an index outside alScreenObject fails only when a subclass
            // indexes the list with it.
            get { return this.page_; }
            set { this.page_ = value; }
        }

        /// <summary>
        /// 画面表示中に画面に対してイベント処理を行うかどうか(true:行う false:行わない)
        /// </summary>
        /// <returns></returns>
        public bool privateEvent
        {
            // Only stored here; the constructor sets it to false.
            set { this.privateEvent_ = value; }
            get { return this.privateEvent_; }
        }

        /**********************************************************/
        /* サブクラス                                             */
        /**********************************************************/
        /// <summary>
        /// Controlの各モデル値を格納するサブクラス
        /// </summary>
        public class ColControl
        {
            /// <summary>項目の種類</summary>
            public enum DataType { NUMERIC, STRING }

            /// <summary>有効FLAG(true、false)</summary>
            private bool visible_;

            /// <summary>操作可能FLAG(true、false)</summary>
            private bool enabled_;

            /// <summary>文字の配置</summary>
            private int align_;

            /// <summary>表示文字列</summary>
            private string value_;

            /// <summary>アイテムのインデックス</summary>
            private int listindex_;

            /// <summary>コンボボックスのアイテム</summary>
            private string[] listItem_;

            /// <summary>入力パッド使用FALG(true,false)</summary>
            private bool inputVisible_;

            /// <summary>入力パッドのモード、(0：設定値、1：2点設定)</summary>
            private string inputMode_;

            /// <summary>入力パッドのタイトル名</summary>
            private string inputPadTitle_;

            /// <summary>入力パッドの入力最大値</summary>
            private string inputPadMax_;

            /// <summary>入力パッドの入力最小値</summary>
            private string inputPadMin_;

            /// <summary>フォント名</summary>
            private string fontName_;

            /// <summary>太字</summary>
            private bool bold_ = false;

            /// <summary>フォントの大きさ</summary>
            private float fontSize_;

            /// <summary>フォントの色</summary>
            private Color fontColor_ = Color.Black;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="visible">有効FLAG(true、false)</param>
            /// <param name="enabled">操作可能FLAG(true、false)</param>
            /// <param name="align">文字の配置</param>
            /// <param name="val">表示文字列</param>
            /// <param name="listindex">アイテムのインデックス</param>
            /// <param name="items">コンボボックスのアイテム</param>
            /// <param name="inputVisible">入力パッド使用FALG(true,false)</param>
            /// <param name="inputMode">入力パッドのモード、(0：設定値、1：2点設定)</param>
            /// <param name="inputPadTitle">入力パッドのタイトル名</param>
            /// <param name="inputPadMax">入力パッドの入力最大値</param>
            /// <param name="inputPadMin">入力パッドの入力最小値</param>
            /// <param name="fontName">フォント名</param>
            /// <param name="fontSize">フォントの大きさ</param>
            public ColControl(bool visible, bool enabled, int align, string val, int listindex = 0, string[] items = null,
                                    bool inputVisible = false, string inputMode = "0", string inputPadTitle = "", string inputPadMin = "", string inputPadMax = "",
                                    string fontName = "", float fontSize = 0)
            {
                // bold_ and fontColor_ are not parameters; they start as false and Color.Black
                // from their initializers and change only through Bold and FontColor.
                this.visible_ = visible;
                this.enabled_ = enabled;
                this.align_ = align;
                // val may be empty; the subclasses pass "" for slots that are filled later, such
                // as the value labels of the result screen.
                this.value_ = val;
                this.listindex_ = listindex;
                // The items array is stored by reference, so later changes to the caller's array
                // are visible through ListItem.
                this.listItem_ = items;
                this.inputVisible_ = inputVisible;
                this.inputMode_ = inputMode;
                this.inputPadTitle_ = inputPadTitle;
                // inputPadMin comes before inputPadMax in the parameter list, so positional calls
                // must pass the minimum first.
                this.inputPadMax_ = inputPadMax;
                this.inputPadMin_ = inputPadMin;
                this.fontName_ = fontName;
                this.fontSize_ = fontSize;
            }

            /// <summary>
            /// 有効又は無効アクセサ
            /// </summary>
            public bool Visible
            {
                // This accessor and the ones below are plain field access, with no validation and
                // no change notification.
                set { this.visible_ = value; }
                get { return this.visible_; }
            }

            /// <summary>
            /// 操作可能FLAG(true、false)アクセサ
            /// </summary>
            public bool Enabled
            {
                set { this.enabled_ = value; }
                get { return this.enabled_; }
            }

            /// <summary>
            /// 文字の配置(0：左寄せ、1：中央揃え、2：右寄せ)アクセサ
            /// </summary>
            public int Align
            {
                set { this.align_ = value; }
                get { return this.align_; }
            }
            /// <summary>
            /// 表示文字列アクセサ
            /// </summary>
            public String Value
            {
                // The result screen writes database values into Value and reads the captions back
                // out for its log line.
                set { this.value_ = value; }
                get { return this.value_; }
            }

            /// <summary>
            /// 項目アイテムのIndex番号アクセサ
            /// </summary>
            public int Listindex
            {
                // Defaults to 0 and is not checked against the length of ListItem.
                set { this.listindex_ = value; }
                get { return this.listindex_; }
            }

            /// <summary>
            /// コンボボックスのアイテム値設定アクセサ
            /// </summary>
            public String[] ListItem
            {
                // Returns the stored array itself, not a copy.
                set { this.listItem_ = value; }
                get { return this.listItem_; }
            }

            /// <summary>
            /// 入力パッド使用(true:使用,false:未使用)アクセサ
            /// </summary>
            public bool InputVisible
            {
                // Every shown constructor call passes false here, so no input pad is requested on
                // these screens.
                set { this.inputVisible_ = value; }
                get { return this.inputVisible_; }
            }

            /// <summary>
            /// 入力パッドのモード(0：設定値、1：2点設定)アクセサ
            /// </summary>
            public String InputPadMode
            {
                // Kept as a string, not a number; the shown subclass entries pass "0", while the
                // GetInstance defaults use "1".
                set { this.inputMode_ = value; }
                get { return this.inputMode_; }
            }

            /// <summary>
            /// 入力パッドのタイトル名アクセサ
            /// </summary>
            public String InputPadTitle
            {
                set { this.inputPadTitle_ = value; }
                get { return this.inputPadTitle_; }
            }

            /// <summary>
            /// 入力パッドの入力最大値アクセサ
            /// </summary>
            public String InputPadMax
            {
                // The limits are kept as strings; nothing here parses them or compares min with
                // max.
                set { this.inputPadMax_ = value; }
                get { return this.inputPadMax_; }
            }

            /// <summary>
            /// 入力パッドの入力最小値アクセサ
            /// </summary>
            public String InputPadMin
            {
                set { this.inputPadMin_ = value; }
                get { return this.inputPadMin_; }
            }

            /// <summary>
            /// フォント名アクセサ
            /// </summary>
            public String FontName
            {
                set { this.fontName_ = value; }
                get { return this.fontName_; }
            }

            /// <summary>
            /// フォントの大きさアクセサ
            /// </summary>
            public float FontSize
            {
                // Every shown constructor call passes "" and 0 for the font name and size.
                set { this.fontSize_ = value; }
                get { return this.fontSize_; }
            }

            /// <summary>
            /// 太字(true:太字,false:通常)アクセサ
            /// </summary>
            public bool Bold
            {
                set { this.bold_ = value; }
                get { return this.bold_; }
            }

            /// <summary>
            /// フォントの色アクセサ
            /// </summary>
            public Color FontColor
            {
                set { this.fontColor_ = value; }
                get { return this.fontColor_; }
            }
        }

        /// <summary>
        /// 画面の状態格納するサブクラス
        /// </summary>
        public class ScreenControl
        {
            /// <summary>ボタン</summary>
            private ColControl[] button_;
            /// <summary>ラベル</summary>
            private ColControl[] label_;
            /// <summary>テキストボックス</summary>
            private ColControl[] textBox_;
            /// <summary>プルダウン</summary>
            private ColControl[] pullDown_;
            /// <summary>コマンドボタン</summary>
            private ColControl[] cmdButton_;
            /// <summary>ラジオボタン</summary>
            private ColControl[] radioButton_;
            /// <summary>パネル</summary>
            private ColControl[] panel_;

            /// <summary>ボタンプロパティ</summary>
            public ColControl[] ButtonList
            {
                // Each list starts null; only the lists that a subclass's GetInstance assigns
                // exist, so an unassigned one such as TextBoxList on the auto-setup screens
                // returns null.
                set { this.button_ = value; }
                get { return this.button_; }
            }
            /// <summary>ラベルプロパティ</summary>
            public ColControl[] LabelList
            {
                // The array is handed out by reference, so writing an element through LabelList,
                // as designDisplay does, changes this ScreenControl directly.
                set { this.label_ = value; }
                get { return this.label_; }
            }
            /// <summary>テキストボックスプロパティ</summary>
            public ColControl[] TextBoxList
            {
                set { this.textBox_ = value; }
                get { return this.textBox_; }
            }
            /// <summary>プルダウンプロパティ</summary>
            public ColControl[] PullDownList
            {
                set { this.pullDown_ = value; }
                get { return this.pullDown_; }
            }
            /// <summary>コマンドボタンプロパティ</summary>
            public ColControl[] CmdButtonList
            {
                // Both auto-setup base classes size this list at four entries.
                set { this.cmdButton_ = value; }
                get { return this.cmdButton_; }
            }
            /// <summary>ラジオボタンプロパティ</summary>
            public ColControl[] RadioButtonList
            {
                // The auto-setup screens leave this list null.
                set { this.radioButton_ = value; }
                get { return this.radioButton_; }
            }
	        /// <summary>パネルプロパティ</summary>
            public ColControl[] PanelList
            {
                set { this.panel_ = value; }
                get { return this.panel_; }
            }
        }
    }
}
