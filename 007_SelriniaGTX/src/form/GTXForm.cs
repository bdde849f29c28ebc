/*
 * Provides the shared base for GTX screens: an abstract form that each concrete screen derives
 * from, plus nested data holders that describe every on-screen control. A derived form must
 * implement the menu, command, summary, setting, view, home, combo-box, manual, input-pad and
 * back-check handlers, and all the int-returning ones take the index of the triggering control.
 * Screen state sits in four fields behind plain get/set properties: a page number, a flag, an
 * ArrayList and a ScreenControl whose eight arrays each hold one ColControl per control of that
 * kind. No member here checks, copies or converts what it stores, so callers and derived forms
 * share the same objects.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Selrinia.GTX.form{
    /// <summary>
    /// GTXのフォーム用のクラスで、各フォームで使われているコントロールや、フォーム間のやり取り領域を定義している
    /// </summary>
    public abstract class GTXForm : Selrinia.Comm.SFCabst.form.FormBase
    {
        ///<summary>
        ///定義しているColControlのArrayList
        ///</summary>
        protected ArrayList alScreenObject_ = null;

        ///<summary>
        ///ページ番号
        ///</summary>
        protected int page_;

        ///<summary>
        ///このアプリで使用するコントロール定義
        ///</summary>
        protected ScreenControl screenControl_;

        ///<summary>
        /// 運転中制御をするフォーム
        ///</summary>
        protected bool privateEvent_ = false;

        /// <summary>
        /// Runs the base form constructor first, then gives every screen its own ScreenControl, so
        /// screenControl is never null right after construction even though alScreenObject_ still
        /// is.
        /// </summary>
        public GTXForm() : base()
        {
            // Assigns through the property rather than the field. The new ScreenControl starts
            // with all eight arrays null, so a derived form must fill the ones it uses before
            // reading them.
            screenControl = new ScreenControl();
        }

        /// <summary>
        /// 変換用フォームの表示等の初期化を行い、画面移行用のメニューバーになっているボタンが押下された時に行う処理
        /// </summary>
        /// <param name="index">画面遷移用のボタンのインデックス</param>
        /// <returns>FuncReturn.NONE</returns>
        public abstract int btnMenu_Click(int index);

        /// <summary>
        /// 変更用フォームの表示等の初期化を行い、変更用制御モジュールを起動した時に行う処理
        /// </summary>
        /// <param name="index">変更用制御モジュールを起動するボタンのインデックス</param>
        /// <returns>FuncReturn.NONE</returns>
        public abstract int btnCommand_Click(int index);

        /// <summary>
        /// 変更用フォームの表示等の初期化を行い、画面表示するコンボボックスが選択された時に行う処理
        /// </summary>
        /// <param name="index">コンボボックスのインデックス</param>
        /// <returns>FuncReturn.NONE</returns>
        public abstract int selectChange(int index);

        /// <summary>
        /// メニューのマニュアル画面を表示する
        /// </summary>
        public abstract void dispManual();

        /// <summary>
        /// index番目のフォームのxmlで入力パットを使用する設定を定義していた場合、該当フォームが、入力パットに渡す値を設定して起動する
        /// </summary>
        /// <param name="index">フォーム番号</param>
        public abstract void setInputPadInfo(int index);

        /// <summary>
        /// 「メニューへ戻る」ボタンを押した時の処理
        /// </summary>
        /// <param name="index">画面遷移用のボタンのインデックス</param>
        /// <returns>FuncReturn.NONE</returns>
        public abstract int btnHome_Click(int index);

        /// <summary>
        /// 変換用フォームの表示等の初期化を行い、フォームに検索結果を表示するモジュールを起動した時に行う処理
        /// </summary>
        /// <param name="index">フォームに検索結果を表示するモジュールを起動するボタンのインデックス</param>
        /// <returns>FuncReturn.NONE</returns>
        public abstract int btnSummary_Click(int index);

        /// <summary>
        /// 変更用フォームの表示等の初期化を行い、変更用制御モジュールを起動した時に行う処理
        /// </summary>
        /// <param name="index">変更用制御モジュールを起動するボタンのインデックス</param>
        /// <returns></returns>
        public abstract int btnSetting_Click(int index);

        /// <summary>
        /// 変更用フォームの表示等の初期化を行い、変更用制御モジュールを起動した時に行う処理
        /// </summary>
        /// <param name="index">この関数はsetting画面固有の関数となっています</param>
        /// <returns>FuncReturn.NONE</returns>
        public abstract int btnView_Click(int index);

        /// <summary>
        /// 登録版等の現在値が変換用フォームから引き継いだ値と違ったら次の画面へ進むか確認メッセージを表示する。
        /// </summary>
        /// <returns></returns>
        public abstract int checkBack();
        #region プロパティ
        /// <summary>
        /// Returns and stores the list by reference, so items added through the getter change the
        /// form's own list. It stays null until someone sets it.
        /// </summary>
        public System.Collections.ArrayList alScreenObject
        {
            get { return alScreenObject_; }
            set { alScreenObject_ = value; }
        }

        /// <summary>
        /// Plain integer with no range check. Any value, including negatives, is kept as given.
        /// </summary>
        public int page
        {
            get { return page_; }
            set { page_ = value; }
        }

        /// <summary>
        /// The setter can replace or null out the ScreenControl created in the constructor, after
        /// which readers of its lists get a NullReferenceException.
        /// </summary>
        public ScreenControl screenControl
        {
            get { return screenControl_; }
            set { screenControl_ = value; }
        }

        /// <summary>
        /// Only stores the flag. This class never reads it, so its effect depends entirely on
        /// derived forms.
        /// </summary>
        public bool privateEvent
        {
            get { return privateEvent_; }
            set { privateEvent_ = value; }
        }
        #endregion

        /// <summary>
        /// GTX用のコントロールの内容を定義したクラス
        /// </summary>
        public class ColControl
        {
            /// <summary>
            /// The fields below mirror the constructor parameters one to one, except inputDigit_,
            /// bold_, fontColor_, adjustment_, type_ and the two range flags, which the constructor
            /// leaves at their initial values.
            /// </summary>
            private bool visible_;
            private bool enabled_;
            private int align_;
            private string value_;
            private int listindex_;
            private string[] listItem_;
            private bool inputVisible_;
            private string inputMode_;
            /// <summary>
            /// Not set by the constructor, so it stays 0 until the InputDigit setter is called.
            /// </summary>
            private int inputDigit_;
            private string inputPadTitle_;
            private string inputPadMax_;
            private string inputPadMin_;
            private string fontName_;
            private float fontSize_;
            // Interfaceをいれかえたことによって、不具合が出ないように
            // 新たに追加した変数。
            // BEGIN
            private bool bold_ = false;
            /// <summary>
            /// Starts as black, since the constructor has no colour parameter. Color is a struct,
            /// so the getter hands back a copy and changing that copy leaves this field untouched.
            /// </summary>
            private Color fontColor_ = Color.Black;
            /// <summary>
            /// Starts as the empty string rather than null, so string calls on Adjustment succeed
            /// before anything sets it.
            /// </summary>
            private string adjustment_ = "";//調整必要フラグ
            // END

            //コントロールの型（どんなコントロールか）
            public enum DataType
            {
                longButton = 1,//ラベル有ボタンコントロール
                longPullDown,//ラベル有プルダウンコントロール
                longMidPullDown,//ラベル無プルダウンコントロール
                rightFixedPullDown,//右寄せのプルダウンコントロール
                longMidLabel//ラベル無ラベルコントロール
            }
            /// <summary>
            /// The numbering starts at 1: longButton = 1, longPullDown = 2, longMidPullDown = 3,
            /// rightFixedPullDown = 4, longMidLabel = 5. A fresh instance holds 0, which equals
            /// none of these, so a comparison against any named member is false until Type is set.
            /// </summary>
            private DataType type_ = 0;

            //しきい値チェック（最小・最大）
            private bool overRangMin_ = false;
            /// <summary>
            /// Both range flags start false and are only changed through their setters. Nothing in
            /// this class compares Value against InputPadMin or InputPadMax.
            /// </summary>
            private bool overRangMax_ = false;

            /// <summary>
            /// Only the first four arguments are required. For example, new ColControl(true, true,
            /// 0, "10") gives listindex 0, a null item list, no input pad, inputMode "0", empty pad
            /// title, min and max, an empty font name and font size 0.
            /// </summary>
            public ColControl(bool visible, bool enabled, int align, string val,
                              int listindex = 0, string[] items = null, bool inputVisible = false,
                              string inputMode = "0", string inputPadTitle = "",
                              string inputPadMin = "", string inputPadMax = "",
                              string fontName = "", float fontSize = 0)
            {
                visible_ = visible;
                enabled_ = enabled;
                align_ = align;
                value_ = val;
                listindex_ = listindex;
                // Stores the caller's array itself, not a copy, so later edits to that array show
                // up in ListItem.
                listItem_ = items;
                inputVisible_ = inputVisible;
                // The mode is kept as a string, "0" by default, and never parsed here.
                inputMode_ = inputMode;
                inputPadTitle_ = inputPadTitle;
                inputPadMax_ = inputPadMax;
                // The min and max bounds stay strings. Any numeric meaning is up to the code that
                // reads them.
                inputPadMin_ = inputPadMin;
                fontName_ = fontName;
                fontSize_ = fontSize;
            }

            public bool Visible
            {
                get { return visible_; }
                set { visible_ = value; }
            }

            public bool Enabled
            {
                get { return enabled_; }
                set { enabled_ = value; }
            }

            public int Align
            {
                get { return align_; }
                set { align_ = value; }
            }

            public string Value
            {
                get { return value_; }
                set { value_ = value; }
            }

            /// <summary>
            /// Not checked against ListItem, so the index may point outside the item array or be
            /// set while ListItem is null.
            /// </summary>
            public int Listindex
            {
                get { return listindex_; }
                set { listindex_ = value; }
            }

            /// <summary>
            /// Returns the stored array itself, so writing to an element through this getter
            /// changes the control's item list directly.
            /// </summary>
            public string[] ListItem
            {
                get { return listItem_; }
                set { listItem_ = value; }
            }

            public bool InputVisible
            {
                get { return inputVisible_; }
                set { inputVisible_ = value; }
            }

            public string InputPadMode
            {
                get { return inputMode_; }
                set { inputMode_ = value; }
            }

            /// <summary>
            /// Plain integer with no relation enforced to Value's length.
            /// </summary>
            public int InputDigit
            {
                get { return inputDigit_; }
                set { inputDigit_ = value; }
            }

            public string InputPadTitle
            {
                get { return inputPadTitle_; }
                set { inputPadTitle_ = value; }
            }

            public string InputPadMax
            {
                get { return inputPadMax_; }
                set { inputPadMax_ = value; }
            }

            public string InputPadMin
            {
                get { return inputPadMin_; }
                set { inputPadMin_ = value; }
            }

            public string FontName
            {
                get { return fontName_; }
                set { fontName_ = value; }
            }

            public float FontSize
            {
                get { return fontSize_; }
                set { fontSize_ = value; }
            }

            // Interfaceをいれかえたことによって、不具合が出ないように
            // 新たに追加した変数。
            // BEGIN
            public bool Bold
            {
                get { return bold_; }
                set { bold_ = value; }
            }

            /// <summary>
            /// Setting a new Color replaces the whole stored value, because Color is a struct.
            /// </summary>
            public Color FontColor
            {
                get { return fontColor_; }
                set { fontColor_ = value; }
            }

            public string Adjustment
            {
                get { return adjustment_; }
                set { adjustment_ = value; }
            }

            /// <summary>
            /// Both get and set pass the enum through unchecked, so a cast integer outside 1 to 5
            /// is stored as is.
            /// </summary>
            public DataType Type
            {
                get { return type_; }
                set { type_ = value; }
            }
            // END

            public bool OverRangMax
            {
                // A plain flag. Setting it true does not reset OverRangMin, so both flags can be
                // true at once.
                get { return overRangMax_; }
                set { overRangMax_ = value; }
            }

            public bool OverRangMin
            {
                get { return overRangMin_; }
                set { overRangMin_ = value; }
            }

        }

        /// <summary>
        /// GTXで使用する画面に表示するコントロールの内容を定義したクラス
        /// </summary>
        public class ScreenControl
        {
            /// <summary>
            /// Groups the ColControl arrays by control kind. The arrays start null and each index
            /// is expected to match the position of the matching control on the screen.
            /// </summary>
            private ColControl[] button_;
            private ColControl[] label_;
            private ColControl[] textBox_;
            private ColControl[] pullDown_;
            private ColControl[] cmdButton_;
            private ColControl[] radioButton_;
            private ColControl[] panel_;
            private ColControl[] picture_;

            /// <summary>
            /// Each list property hands out and takes the array reference unchanged, so replacing
            /// an element through the getter changes the shared screen definition.
            /// </summary>
            public ColControl[] ButtonList
            {
                get { return button_; }
                set { button_ = value; }
            }

            public ColControl[] LabelList
            {
                get { return label_; }
                set { label_ = value; }
            }

            public ColControl[] TextBoxList
            {
                get { return textBox_; }
                set { textBox_ = value; }
            }

            public ColControl[] PullDownList
            {
                get { return pullDown_; }
                set { pullDown_ = value; }
            }

            public ColControl[] CmdButtonList
            {
                get { return cmdButton_; }
                set { cmdButton_ = value; }
            }

            public ColControl[] RadioButtonList
            {
                get { return radioButton_; }
                set { radioButton_ = value; }
            }

            public ColControl[] PanelList
            {
                get { return panel_; }
                set { panel_ = value; }
            }

            public ColControl[] PictureList
            {
                get { return picture_; }
                set { picture_ = value; }
            }
        }

        /// <summary>
        /// ボタンの型（どんなボタンか）
        /// </summary>
        public enum buttunType
        {
            /// <summary>
            /// Values run from 0: buttonBack = 0, buttonRead = 1, buttonSend = 2, buttonSave = 3,
            /// so a default-initialised variable of this type equals buttonBack.
            /// </summary>
            buttonBack = 0,//バックボタン
            buttonRead,//読込ボタン
            buttonSend,//送信ボタン
            buttonSave,//保存ボタン
        }
    }
}
