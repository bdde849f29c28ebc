/*
 * Holds the shared state and event contract for the DSTJ history screens. The abstract form keeps
 * four pieces of state: a list of per-page screen descriptions, the current page index, the active
 * description and a private-event flag. It also declares abstract handlers for menu buttons,
 * command buttons, selection changes and the manual. ColControl is a mutable set of display
 * properties for one control: visibility, enablement, alignment, text, list data, input-pad
 * settings and font. ScreenControl groups ColControl arrays by control kind. A subclass builds a
 * ScreenControl, wraps it in alScreenObject_, sets page_, and then points screenControl_ at the
 * entry for that page; every property here stores or returns the field as given, with no checks.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// 保存履歴画面制御クラスファイル
    /// </summary>
    public abstract class DSTJHistoryForm : FormBase
    {
        #region フィールド値

            /// <summary>子画面リスト</summary>
            protected ArrayList alScreenObject_;

            /// <summary>子画面ページ</summary>
            protected int page_;

            /// <summary>画面オブジェクト</summary>
            protected ScreenControl screenControl_;

            /// <summary>画面イベントチェック</summary>
            protected bool privateEvent_;

        #endregion

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public DSTJHistoryForm()
            {
                // The ScreenControl created here leaves every control list null, so indexing
                // ButtonList or CmdButtonList before a subclass assigns arrays throws a
                // NullReferenceException; the history screens in this document replace this object
                // in designDisplay.
                screenControl = new ScreenControl();

                // 画面イベントチェック初期化
                privateEvent_ = false;
            }

            /// <summary>
            /// メニュー系のボタンをクリックしたときのイベントハンドラ
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値</returns>
            public abstract int btnMenu_Click(int index);

            /// <summary>
            /// コマンドボタンをクリックしたときのイベントハンドラ
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値</returns>
            public abstract int btnCommand_Click(int index);

            /// <summary>
            /// コマンドボタンの値を変更したときのイベントハンドラ
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値</returns>
            public abstract int selectChange(int index);

            /// <summary>
            /// マニュアルを起動する
            /// </summary>
            public abstract void dispManual();

        /// <summary>
        /// 表示用ラベル、入力ボックス、ボタンなどのプロパティクラス
        /// </summary>
        public class ColControl
        {
            #region フィールド値

            /// <summary>表示</summary>
                private bool visible_;

                /// <summary>使用可否</summary>
                private bool enabled_;

                /// <summary>表示位置(0:左 1:センタリング 2:右)</summary>
                private int align_;

                /// <summary>表示データ</summary>
                private string value_;

                /// <summary>リストボタンの元表示データ</summary>
                private int listindex_;

                /// <summary>リストボタン用の表示リストデータ</summary>
                private string[] listItem_;

                /// <summary>入力表示可否</summary>
                private bool inputVisible_;

                /// <summary>入力画面での0~2表示0付き、1付き、3詳細入力 </summary>
                private string inputMode_;

                /// <summary>入力画面でのタイトル</summary>
                private string inputPadTitle_;

                /// <summary>入力画面での最大値</summary>
                private string inputPadMax_;

                /// <summary>入力画面での最小値</summary>
                private string inputPadMin_;

                /// <summary>表示フォントの種類</summary>
                private string fontName_;

                /// <summary>表示フォントの大きさ</summary>
                private float fontSize_;

                /// <summary>表示フォントの太さ</summary>
                private bool bold_ = false;

                /// <summary>表示フォントの色</summary>
                private Color fontColor_ = Color.Black;

            #endregion

                /// <summary>
                /// コンストラクタ
                /// </summary>
                /// <param name="visible">表示可否[true:表示可能 false:表示不可]</param>
                /// <param name="enabled">使用可否[true:使用可能 false:使用不可]</param>
                /// <param name="align">表示位置[0:左表示, 1:中央表示, 2:右表示]</param>
                /// <param name="val">表示データ[入力ボックス，ラベル]</param>
                /// <param name="listindex">リストボタンの元表示データ</param>
                /// <param name="items">リストボタン用の表示リストデータ</param>
                /// <param name="inputVisible">入力可否[true:入力可 false:入力不可]</param>
                /// <param name="inputMode">表示形式[0:0なし, 1:0付き, 2:0付き符号付き]</param>
                /// <param name="inputPadTitle">入力タイトル[入力ボックス]</param>
                /// <param name="inputPadMin">入力最小値[入力ボックス]</param>
                /// <param name="inputPadMax">入力最大値[入力ボックス]</param>
                /// <param name="fontName">使用フォント[入力ボックス，ラベル]</param>
                /// <param name="fontSize">使用フォントサイズ[入力ボックス，ラベル]</param>
                public ColControl(bool visible, bool enabled, int align, string val,int listindex,string[] items,
                                 bool inputVisible, string inputMode, string inputPadTitle = "", string inputPadMin = "", string inputPadMax = "",
                                 string fontName = "", float fontSize = 0)
                {
                    // Each argument is stored exactly as passed, with no range or null checks: an
                    // align outside 0 to 2, a null items array or a listindex past the end of
                    // items are all kept. bold_ and fontColor_ are not parameters and start as
                    // false and black.
                    this.visible_ = visible;
                    this.enabled_ = enabled;
                    this.align_ = align;
                    this.value_ = val;
                    this.listindex_ = listindex;
                    this.listItem_ = items;
                    this.inputVisible_ = inputVisible;
                    this.inputMode_ = inputMode;
                    this.inputPadTitle_ = inputPadTitle;
                    // The parameter order is title, min, max, while the fields are assigned max
                    // before min; positional callers must follow the parameter order, not this
                    // assignment order.
                    this.inputPadMax_ = inputPadMax;
                    this.inputPadMin_ = inputPadMin;
                    // The defaults of an empty font name and size 0 are stored unchanged; nothing
                    // in this class substitutes a real font when they are left at their defaults.
                    this.fontName_ = fontName;
                    this.fontSize_ = fontSize;
                }

                #region プロパティ

                    /// <summary>
                    /// 表示可否
                    /// </summary>
                    /// <param name="value">[true:表示可能 false:表示不可]</param>
                    /// <returns>[true:表示可能 false:表示不可]</returns>
                    public bool Visible
                    {
                      // Plain accessor with no side effects; changing it only affects the control
                      // once the owning screen reads the value again.
                      get{return this.visible_;}
                      set{this.visible_ = value;}
                    }

                    /// <summary>
                    /// 使用可否
                    /// </summary>
                    /// <param name="value">[true:使用可能 false:使用不可]</param>
                    /// <returns>[true:使用可能 false:使用不可]</returns>
                    public bool Enabled
                    {
                        get{return this.enabled_;}
                        set{this.enabled_ = value;}
                    }

                    /// <summary>
                    /// 表示位置
                    /// </summary>
                    /// <param name="value">table[0:左表示, 1:中央表示, 2:右表示]</param>
                    /// <returns>table[0:左表示, 1:中央表示, 2:右表示]</returns>
                    public int Align
                    {
                        // No check keeps the value within the documented 0 to 2 range; any int is
                        // stored.
                        get{return this.align_;}
                        set{this.align_ = value;}
                    }

                    /// <summary>
                    /// 表示データ[入力ボックス，ラベル]
                    /// </summary>
                    /// <param name="value">文字列</param>
                    /// <returns>文字列</returns>
                    public string Value
                    {
                        get{return this.value_;}
                        set{this.value_ = value;}
                    }


                    /// <summary>
                    /// リストボタンの元表示データ
                    /// </summary>
                    /// <param name="value">文字列</param>
                    /// <returns>文字列</returns>
                    public int Listindex
                    {
                        // An integer index that is never compared with the length of ListItem
                        // here, so keeping the two consistent is up to whoever sets them.
                        get{return this.listindex_;}
                        set{this.listindex_ = value;}
                    }

                    /// <summary>
                    /// リストボタン用の表示リストデータ
                    /// </summary>
                    /// <param name="value">文字列リスト</param>
                    /// <returns>文字列リスト</returns>
                    public string[] ListItem
                    {
                        // Returns and stores the array reference itself, so editing an element
                        // through this property changes the list held by the ColControl.
                        get{return this.listItem_;}
                        set{this.listItem_ = value;}
                    }


                    /// <summary>
                    /// 入力モード可否
                    /// </summary>
                    /// <param name="value">[入力ボックスの時]true:入力可能 false:入力不可]</param>
                    /// <returns>[入力ボックスの時]true:入力可能 false:入力不可]</returns>
                    public bool InputVisible
                    {
                        get{return this.inputVisible_;}
                        set{this.inputVisible_ = value;}
                    }

                    /// <summary>
                    /// 表示形式
                    /// </summary>
                    /// <param name="value">[入力ボックスの時]table[0:0なし, 1:0付き, 2:0付き符号付き]</param>
                    /// <returns>[入力ボックスの時]table[0:0なし, 1:0付き, 2:0付き符号付き]</returns>
                    public string InputPadMode
                    {
                        // Exposes inputMode_ under the name InputPadMode. The value is a string
                        // code such as "0" or "1", as passed by the history screens, and is not
                        // parsed into a number here.
                        get{return this.inputMode_;}
                        set{this.inputMode_ = value;}
                    }

                    /// <summary>
                    /// タイトル
                    /// </summary>
                    /// <param name="value">文字列</param>
                    /// <returns>文字列</returns>
                    public string InputPadTitle
                    {
                        get{return this.inputPadTitle_;}
                        set{this.inputPadTitle_ = value;}
                    }

                    /// <summary>
                    /// 最大値
                    /// </summary>
                    /// <param name="value">文字列</param>
                    /// <returns>文字列</returns>
                    public string InputPadMax
                    {
                        get{return this.inputPadMax_;}
                        set{this.inputPadMax_ = value;}
                    }

                    /// <summary>
                    /// 最小値
                    /// </summary>
                    /// <param name="value">文字列</param>
                    /// <returns>文字列</returns>
                    public string InputPadMin
                    {
                        get{return this.inputPadMin_;}
                        set{this.inputPadMin_ = value;}
                    }

                    /// <summary>
                    /// 使用フォント
                    /// </summary>
                    /// <param name="value">文字列</param>
                    /// <returns>文字列</returns>
                    public string FontName
                    {
                        get{return this.fontName_;}
                        set{this.fontName_ = value;}
                    }

                    /// <summary>
                    /// 使用フォントサイズ
                    /// </summary>
                    /// <param name="value">数値</param>
                    /// <returns>数値</returns>
                    public float FontSize
                    {
                        get{return this.fontSize_;}
                        set{this.fontSize_ = value;}
                    }

                    /// <summary>
                    /// 表示フォントの太さ
                    /// </summary>
                    /// <param name="value">[true:表示可能 false:表示不可]</param>
                    /// <returns>[true:表示可能 false:表示不可]</returns>
                    public bool Bold
                    {
                      // Bold can only be changed through this property, because the constructor
                      // does not take it.
                      get{return this.bold_;}
                      set{this.bold_ = value;}
                    }

                    /// <summary>
                    /// 表示フォントの色
                    /// </summary>
                    public Color FontColor
                    {
                        // The colour starts as Color.Black from the field initializer and, like
                        // Bold, is not a constructor argument.
                        get{return this.fontColor_;}
                        set{this.fontColor_ = value;}
                    }

                #endregion
        }

        /// <summary>
        /// 各コントローラの値を格納するクラス（表示仕様がテーブルラウト処理のもの）
        /// </summary>
        public class ScreenControl
        {
            #region フィールド値

            // --------------------------------------------------
            // テーブルレイアウト処理
            // --------------------------------------------------
                /// <summary>ボタン制御</summary>
                private ColControl[] button_;

                /// <summary>ラベル制御</summary>
                private ColControl[] label_;

                /// <summary>テキストボックス制御</summary>
                private ColControl[] textBox_;

                /// <summary>コンボボックス制御</summary>
                private ColControl[] pullDown_;

                /// <summary>コマンドボタン制御</summary>
                private ColControl[] cmdButton_;

                /// <summary>ラジオボタン制御</summary>
                private ColControl[] radioButton_;

                /// <summary>パネル制御</summary>
                private ColControl[] panel_;

            #endregion

            #region プロパティ

                /// <summary>
                /// ButtonList
                /// </summary>
                public ColControl[] ButtonList
                {
                    // The array is stored by reference, so assigning a new ColControl into an
                    // element of the returned array edits this ScreenControl directly. The history
                    // screens rely on this when they replace single slots after GetInstance.
                    get{return this.button_;}
                    set{this.button_ = value;}
                }

                /// <summary>
                /// LabelList
                /// </summary>
                public ColControl[] LabelList
                {
                    get{return this.label_;}
                    set{this.label_ = value;}
                }

                /// <summary>
                /// TextBoxList
                /// </summary>
                public ColControl[] TextBoxList
                {
                    get{return this.textBox_;}
                    set{this.textBox_ = value;}
                }

                /// <summary>
                /// PullDownList
                /// </summary>
                public ColControl[] PullDownList
                {
                    get{return this.pullDown_;}
                    set{this.pullDown_ = value;}
                }

                /// <summary>
                /// CmdButtonList
                /// </summary>
                public ColControl[] CmdButtonList
                {
                    // In the history screens this holds four command-button slots at indexes 0 to
                    // 3, in the order Home, Summary, Setting and View, as laid out by the
                    // GetInstance methods.
                    get{return this.cmdButton_;}
                    set{this.cmdButton_ = value;}
                }

                /// <summary>
                /// RadioButtonList
                /// </summary>
                public ColControl[] RadioButtonList
                {
                    get{return this.radioButton_;}
                    set{this.radioButton_ = value;}
                }

                /// <summary>
                /// PanelList
                /// </summary>
                public ColControl[] PanelList
                {
                    get{return this.panel_;}
                    set{this.panel_ = value;}
                }

            #endregion
        }

        #region プロパティ

            /// <summary>
            /// AlScreenObject
            /// </summary>
            public ArrayList alScreenObject
            {
                // ArrayList elements are typed as object, so readers must cast them back to
                // ScreenControl, as designDisplay does when it selects the current page.
                get{return this.alScreenObject_;}
                set{this.alScreenObject_ = value;}
            }

            /// <summary>
            /// 子画面のページ番号
            /// </summary>
            public int page
            {
                // No bounds check against the count of alScreenObject. Setting page does not
                // update screenControl_, so code that changes the page must also reassign
                // screenControl itself.
                get{return this.page_;}
                set{this.page_ = value;}
            }

            /// <summary>
            /// 画面オブジェクト
            /// </summary>
            public ScreenControl screenControl
            {
                // The constructor sets this through the property to an empty ScreenControl;
                // designDisplay in the subclasses later assigns the backing field directly.
                get{return this.screenControl_;}
                set{this.screenControl_ = value;}
            }

            /// <summary>
            /// 画面イベントチェック
            /// </summary>
            public bool privateEvent
            {
                get{return this.privateEvent_;}
                set{this.privateEvent_ = value;}
            }

        #endregion

    }
}
