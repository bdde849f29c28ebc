/*
 * Abstract base for a maintenance screen laid out as eight vertical rows. Each row has a left
 * title label, a middle control and a right control, and the rows are held as plain RowSetting and
 * ColControl data objects rather than as WinForms controls. Subclasses shape each row with
 * createRows and then adjust it through the index-based set and get accessors. They also implement
 * the abstract click, change, timer and display handlers, which receive an index and, apart from
 * the void ones, return an int. Besides the rows, the class keeps four command-button captions
 * with their enabled flags and a set of scratch values exposed as properties. Because createRows
 * swaps in a fresh row, per-cell settings must be applied after it, or they are reset to defaults.
 */
using System;
using System.Windows.Forms;

namespace Selrinia.Comm.SFCabst.form
{
    /// <summary>メンテナンス(セパレート縦型)</summary>
    public abstract class SeparateSetting : FormBase
    {
        #region データ
        /// <summary>行のデータ</summary>
        protected RowSetting[] rows_ = new RowSetting[RowCount];
        #endregion

        /// <summary>
        /// Fixes the number of rows at eight, so every row index passed to the accessors must be 0
        /// to 7. Any other value throws IndexOutOfRangeException from the array access.
        /// </summary>
        public const int RowCount = 8;
        protected string[] titles;
        protected string[] midCaptions;
        protected string[] rightCaption;

        /// <summary>
        /// Backing field for the Sw_ver property; it is zero until a caller sets it.
        /// </summary>
        protected byte sw_ver;

        /// <summary>コマンドボタンのキャプション</summary>
        protected string[] cmdButton_ = new string[4];
        /// <summary>コマンドボタンの有効・無効</summary>
        protected bool[] cmdBtnEnabled_ = new bool[4]{true, true, true, true};
        /// <summary>
        /// Scratch values for subclasses, each exposed through a matching property and zero until
        /// assigned.
        /// </summary>
        protected int beforeUnit = 0;
        protected double work1 = 0;
        protected double work2 = 0;
        protected double work3 = 0;

        /// <summary>
        /// Backing field for TimerInterval; the value is stored only and is not applied to any
        /// timer in this class.
        /// </summary>
        protected int timerInterval;
        /// <summary>
        /// Flag fields with pass-through properties; bool fields start false and btnKind starts at
        /// 0.
        /// </summary>
        protected bool comFlg = false;
        protected int btnKind;
        protected bool inputMidTxt1Flg;
        protected bool inputMidTxt2Flg;

        /// <summary>コンストラクタ</summary>
        public SeparateSetting()
        {
            // Fills all eight slots with blank rows whose middle and right cells are labels with
            // empty caption and value, list index -1 and no list items. This means no accessor
            // meets a null row even if a subclass never calls createRows for that index.
            rows_ = new RowSetting[RowCount];
            rows_[0] = new RowSetting("", new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null), new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null));
            rows_[1] = new RowSetting("", new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null), new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null));
            rows_[2] = new RowSetting("", new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null), new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null));
            rows_[3] = new RowSetting("", new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null), new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null));
            rows_[4] = new RowSetting("", new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null), new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null));
            rows_[5] = new RowSetting("", new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null), new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null));
            rows_[6] = new RowSetting("", new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null), new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null));
            rows_[7] = new RowSetting("", new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null), new RowSetting.ColControl(RowSetting.ColControl.DataType.label, "", "", -1, null));
        }

        /// <summary>行の参照</summary>
        public RowSetting Rows(int index)
        {
            // Returns the live RowSetting object, not a copy, so changes made through it are seen
            // by every get and set accessor for the same index.
            return rows_[index];
        }

        #region メソッド
        /// <summary>ボタン押下時処理</summary>
        /// <param name="index">処理</param>
        public abstract int cmdButton_Click(int index);
        /// <summary>中央ボタン押下時処理</summary>
        /// <param name="index">処理</param>
        public abstract int midButton_Click(int index);
        /// <summary>中央コンボボックスの選択変更処理</summary>
        /// <param name="index">処理</param>
        public abstract int midCombobox_Change(int index);
        /// <summary>右端ボタン押下時処理</summary>
        /// <param name="index">処理</param>
        public abstract int rightButton_Click(int index);
        /// <summary>右端コンボボックスの選択変更処理</summary>
        /// <param name="index">処理</param>
        public abstract int rightCombobox_Change(int index);
        /// <summary>タイマ初期化処理</summary>
        public abstract void timerRenew();

        /// <summary>画面の再描画。再描画したときtrue。</summary>
        public virtual bool rePaint()
        {
            // Default reports that nothing was redrawn; subclasses that repaint override this and
            // return true.
            return false;
        }
        /// <summary>HOMEボタン押下時処理</summary>
        /// <param name="index">処理</param>
        public abstract int btnHome_Click(int index);
        /// <summary>設定概要ボタン押下時処理</summary>
        /// <param name="index">処理</param>
        public abstract int btnSummary_Click(int index);
        /// <summary>ユーザー設定ボタン押下時処理</summary>
        /// <param name="index">処理</param>
        public abstract int btnSetting_Click(int index);
        /// <summary>保守モード表示ボタン押下時処理</summary>
        /// <param name="index">処理</param>
        public abstract int btnView_Click(int index);
        /// <summary>手動操作表示処理</summary>
        public abstract void dispManual();
        #endregion


        /// <summary>
        /// タイトル、ラベル、コントロールの作成
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        public void createRows(int index, string title, RowSetting.ColControl.DataType midType, RowSetting.ColControl.DataType rightType)
        {
            // Replaces the whole row with a new object, so font sizes, enabled flags, alignment,
            // recycle flags, captions and values set earlier for this index go back to their
            // defaults. Both cells start with empty caption and value and list index -1.
            rows_[index] = new RowSetting(title, new RowSetting.ColControl(midType, "", "", -1, null), new RowSetting.ColControl(rightType, "", "", -1, null));
        }

        /// <summary>
        /// タイトル、ラベル、コントロールの作成
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        public void createRows(int index, string title, RowSetting.ColControl.DataType midType, RowSetting.ColControl.DataType rightType , string[] items)
        {
            // Same as the shorter overload, except the items array is attached only to the right
            // cell. The middle cell still gets a null list, so a middle combobox needs no list
            // from here.
            rows_[index] = new RowSetting(title, new RowSetting.ColControl(midType, "", "", -1, null), new RowSetting.ColControl(rightType, "", "", -1, items));
        }

        #region 行データアクセスメソッド
        /// <summary>
        /// タイトルのデータを設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値</param>
        public void setTitle(int index, string val)
        {
            // Sets the text of the left title label of the row.
            rows_[index].Title = val;
        }

        /// <summary>
        /// タイトルのデータを取得
        /// </summary>
        public string getTitle(int index)
        {
            return rows_[index].Title;
        }

        /// <summary>
        /// 中央ラベルのキャプションを設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">キャプション</param>
        public void setMidLabelCaption(int index, string val)
        {
            // Caption and Value are separate strings on the same cell, and setting one leaves the
            // other unchanged.
            rows_[index].Mid.Caption = val;
        }

        /// <summary>
        /// 中央ラベルのキャプションを取得
        /// </summary>
        public string getMidLabelCaption(int index)
        {
            return rows_[index].Mid.Caption;
        }

        /// <summary>
        /// 右端ラベルのキャプションを設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">キャプション</param>
        public void setRightLabelCaption(int index, string val)
        {
            rows_[index].Right.Caption = val;
        }

        /// <summary>
        /// 右端ラベルのキャプションを取得
        /// </summary>
        public string getRightLabelCaption(int index)
        {
            return rows_[index].Right.Caption;
        }

        /// <summary>
        /// 中央ラベルの値やボタンの内容を文字列で指定
        /// </summary>
        /// <param name="val">値</param>
        public void setMidValue(int index, string val)
        {
            // Writes the middle cell's Value, the text shown for a label or button, as opposed to
            // its Caption.
            rows_[index].Mid.Value = val;
        }

        /// <summary>
        /// 中央ラベルの値を取得
        /// </summary>
        public string getMidValue(int index)
        {
            return rows_[index].Mid.Value;
        }

        /// <summary>
        /// 右端ラベルの値やボタンの内容を文字列で指定
        /// </summary>
        /// <param name="val">値</param>
        public void setRightValue(int index, string val)
        {
            // Writes the right cell's Value; the matching getter is getRightlValue.
            rows_[index].Right.Value = val;
        }

        /// <summary>
        /// 右端ラベルやボタンの値を取得
        /// </summary>
        public string getRightlValue(int index)
        {
            return rows_[index].Right.Value;
        }

        /// <summary>
        /// インデックスを設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値</param>
        public void setSelectIndex(int index, int val)
        {
            // Affects only the right cell's list index. The value is not checked against the
            // length of ListItem, so any int, including the initial -1, is stored as given.
            rows_[index].Right.Listindex = val;
        }

        /// <summary>
        /// インデックスを取得
        /// </summary>
        public int getSelectIndex(int index)
        {
            // Returns the right cell's list index, which is -1 until a subclass sets it.
            return rows_[index].Right.Listindex;
        }

        /// <summary>
        /// 選択肢を設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値の配列</param>
        public void setListItem(int index, string[] val)
        {
            // Stores the array reference itself. Later changes made by the caller to the same
            // array therefore show up in getListItem without calling this again.
            rows_[index].Right.ListItem = val;
        }

        /// <summary>
        /// 選択肢を取得
        /// </summary>
        public string[] getListItem(int index)
        {
            // May return null when the row was built without items.
            return rows_[index].Right.ListItem;
        }

        /// <summary>
        /// 右端ラベルのクリアフラグを設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値</param>
        public void setRecycleFlg(int index, bool val)
        {
            // Sets the flag on the right cell only; setMidRecycleFlg sets the separate flag on the
            // middle cell.
            rows_[index].Right.RecycleFlg = val;
        }

        
        /// <summary>
        /// 中央ラベルのクリアフラグを設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値</param>
        public void setMidRecycleFlg(int index, bool val)
        {
            // The middle cell's flag also starts false, because every ColControl constructor sets
            // recycleFlg_ to false.
            rows_[index].Mid.RecycleFlg = val;
        }


        /// <summary>
        /// 右端ラベルのクリアフラグを取得
        /// </summary>
        public bool getRecycleFlg(int index)
        {
            // Reads the right cell's flag only, not the middle one.
            return rows_[index].Right.RecycleFlg;
        }

        /// <summary>
        /// 左端のラベルの有効・無効を設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値</param>
        public void setLeftEnabled(int index, bool val)
        {
            // Left label enable state lives on the RowSetting itself, not on a ColControl, and it
            // starts true.
            rows_[index].LeftLblEnabled = val;
        }

        /// <summary>
        /// 左端のラベルの有効・無効を取得
        /// </summary>
        public bool getLeftEnabled(int index)
        {
            return rows_[index].LeftLblEnabled;
        }

        /// <summary>
        /// 真ん中のコントロールの有効・無効を設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値</param>
        public void setMidEnabled(int index, bool val)
        {
            // Middle and right enable states are stored per cell and both start true.
            rows_[index].Mid.Enabled = val;
        }

        /// <summary>
        /// 真ん中のコントロールの有効・無効を取得
        /// </summary>
        public bool getMidEnabled(int index)
        {
            return rows_[index].Mid.Enabled;
        }

        /// <summary>
        /// 右端のコントロールの有効・無効を設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値</param>
        public void setRightEnabled(int index, bool val)
        {
            rows_[index].Right.Enabled = val;
        }

        /// <summary>
        /// 右端のコントロールの有効・無効を取得
        /// </summary>
        public bool getRightEnabled(int index)
        {
            return rows_[index].Right.Enabled;
        }

        /// <summary>
        /// コマンドボタンキャプションの参照
        /// </summary>
        public string CmdButton(int index)
        {
            // Command-button captions come from a four-slot array whose entries are null until a
            // subclass fills them, so valid indexes are 0 to 3.
            return cmdButton_[index];
        }

        /// <summary>
        /// コマンドボタンの有効・無効を設定
        /// </summary>
        public void setCmdBtnEnabled(int index, bool val)
        {
            // All four command buttons start enabled because the array is initialised to true.
            cmdBtnEnabled_[index] = val;
        }

        /// <summary>
        /// コマンドボタンの有効・無効を取得
        /// </summary>
        public bool getCmdBtnEnabled(int index)
        {
            return cmdBtnEnabled_[index];
        }

        /// <summary>
        /// Takes a raw int for the middle cell's alignment, following the Align enum values 2
        /// (left), 3 (centre) and 4 (right). An enum value must be cast, for example
        /// (int)RowSetting.Align.CENTER gives 3. No range check is done here, and a new cell
        /// defaults to 2.
        /// </summary>
        public void setMidAlign(int index, int val)
        {
            rows_[index].Mid.Align = val;
        }

        /// <summary>
        /// Sets the right cell's own font size field. Left and middle label sizes are stored on
        /// RowSetting instead, so the middle cell has both ColControl.fontsize and MidLblFontSize.
        /// </summary>
        public void setRightFontSize(int index, float fontsize)
        {
             rows_[index].Right.fontsize = fontsize;
        }

        /// <summary>
        /// 左端のラベルの文字サイズを設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値</param>
        public void setLeftLblFontSize(int index, float val)
        {
            // Left label size starts at 9.75, the default set by the RowSetting constructor.
            rows_[index].LeftLblFontSize = val;
        }

        /// <summary>
        /// 左端のラベルの文字サイズを取得
        /// </summary>
        public float getLeftLblFontSize(int index)
        {
            return rows_[index].LeftLblFontSize;
        }

        /// <summary>
        /// 中央のラベルの文字サイズを設定
        /// </summary>
        /// <param name="index">コンボボックスの行</param>
        /// <param name="val">値</param>
        public void setMidLblFontSize(int index, float val)
        {
            // Writes RowSetting.MidLblFontSize, not the middle ColControl's fontsize, so the two
            // middle-size values can differ.
            rows_[index].MidLblFontSize = val;
        }

        /// <summary>
        /// 中央のラベルの文字サイズを取得
        /// </summary>
        public float getMidLblFontSize(int index)
        {
            return rows_[index].MidLblFontSize;
        }
        #endregion

        #region プロパティ
        /// <summary>機器設計情報表示モード取得処理</summary>
        public override bool designDisplay()
        {
            // Every screen derived from this class reports design display mode as true unless it
            // overrides the method again.
            return true;
        }
        #endregion

        #region 画面遷移メソッド
        /// <summary>
        /// 前階層の項目選択画面に戻る
        /// </summary>
        protected void prevMenu()
        {
            // Reads the current session from app_, which is inherited from FormBase.
            SessionContext lSessionContext = app_.getSession();
            // Reads and casts the stored previous function menu. The cast throws
            // InvalidCastException if another type was stored under that key.
            FunctionMenu lFunctionMenu = (FunctionMenu)lSessionContext.getAttribute(Constant.SESSION_PREV_MENU);               // 1つ前の項目選択画面を取得する
            // Navigation happens only by writing the next-display marker into the session; this
            // method does not close or switch any form itself.
            lSessionContext.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu) ;                  // 項目選択画面へ戻る
        }
        #endregion

        /// <summary>
        /// Pass-through property over sw_ver with no validation.
        /// </summary>
        public byte Sw_ver
        {
            get { return sw_ver; }
            set { sw_ver = value; }
        }

        /// <summary>
        /// Pass-through property; setting it stores the number only.
        /// </summary>
        public int TimerInterval
        {
            get { return timerInterval; }
            set { timerInterval = value; }
        }

        /// <summary>
        /// Pass-through property over beforeUnit, zero until assigned.
        /// </summary>
        public int BeforeUnit
        {
            get { return beforeUnit; }
            set { beforeUnit = value; }
        }

        /// <summary>
        /// Work1 to Work3 are plain pass-throughs over their fields and start at 0.0.
        /// </summary>
        public double Work1
        {
            get { return work1; }
            set { work1 = value; }
        }
        public double Work2
        {
            get { return work2; }
            set { work2 = value; }
        }
        public double Work3
        {
            get { return work3; }
            set { work3 = value; }
        }
        /// <summary>
        /// Pass-through property over comFlg, false until assigned.
        /// </summary>
        public bool ComFlg
        {
            get { return comFlg; }
            set { comFlg = value; }
        }
        /// <summary>
        /// Pass-through property over btnKind, zero until assigned.
        /// </summary>
        public int BtnKind
        {
            get { return btnKind; }
            set { btnKind = value; }
        }

        /// <summary>
        /// Input flags for the two middle text fields; both start false.
        /// </summary>
        public bool InputMidTxt1Flg
        {
            get { return inputMidTxt1Flg; }
            set { inputMidTxt1Flg = value; }
        }

        public bool InputMidTxt2Flg
        {
            get { return inputMidTxt2Flg; }
            set { inputMidTxt2Flg = value; }
        }

        /// <summary>行情報</summary>
        public class RowSetting
        {
            #region プロパティ
            /// <summary>タイトル</summary>
            private string title_;
            /// <summary>中央のコントロール</summary>
            private ColControl mid_;
            /// <summary>右端のコントロール</summary>
            private ColControl right_;
            /// <summary>左端ラベルの有効・無効のデータ</summary>
            private bool leftLblEnabled_;
            /// <summary>左端ラベルの文字サイズ</summary>
            private float leftLblFontSize_;
            /// <summary>中央ラベルの文字サイズ</summary>
            private float midLblFontSize_;
            #endregion

            /// <summary>
            /// 行情報のコンストラクタ
            /// </summary>
            /// <param name="title">表題</param>
            /// <param name="mid">中央のコントロール設定</param>
            /// <param name="right">右のコントロール設定</param>
            public RowSetting(string title, ColControl mid, ColControl right)
            {
                // Title and the two cell objects are stored as given, with no null check on the
                // cells. Every set and get accessor on the outer class dereferences Mid or Right,
                // so a null cell there would throw NullReferenceException.
                title_ = title;
                mid_ = mid;
                right_ = right;
                // New rows start with the left label enabled.
                leftLblEnabled_ = true;
                // Left and middle label sizes both default to 9.75, matching the ColControl
                // default font size.
                leftLblFontSize_ = (float)9.75;
                midLblFontSize_ = (float)9.75;
            }

            #region 各パラメータアクセスメソッド
            /// <summary>タイトル</summary>
            public string Title { get { return title_; } set { title_ = value; } }
            /// <summary>中央のコントロール</summary>
            public ColControl Mid { get { return mid_; } set { mid_ = value; } }
            /// <summary>右端のコントロール</summary>
            public ColControl Right { get { return right_; } set { right_ = value; } }
            /// <summary>左端ラベルの有効・無効の値</summary>
            public bool LeftLblEnabled { get { return leftLblEnabled_; } set { leftLblEnabled_ = value; } }
            /// <summary>左端ラベルの文字サイズ</summary>
            public float LeftLblFontSize { get { return leftLblFontSize_; } set { leftLblFontSize_ = value; } }
            /// <summary>中央ラベルの文字サイズ</summary>
            public float MidLblFontSize { get { return midLblFontSize_; } set { midLblFontSize_ = value; } }
            #endregion

            /// <summary>文字列の寄せ（ColControl.Align の値）</summary>
            public enum Align { LEFT = 2, CENTER = 3, RIGHT = 4 };

            /// <summary>コントロール設定</summary>
            public class ColControl
            {
                /// <summary>入力コントロールの種類</summary>
                public enum DataType { label, text, numtext, combobox, button, multi, longButton, bigButton};
                /// <summary>関数の戻り値(Button押下時)</summary>
                public enum funcReturnType { dataRead };

                #region プロパティ
                /// <summary>種類</summary>
                private DataType type_;
                /// <summary>キャプション</summary>
                private string caption_;
                /// <summary>入力値</summary>
                private string value_;
                /// <summary>インデックス</summary>
                private int listindex_;
                /// <summary>コンボボックスの項目値</summary>
                private string[] listItem_;
                /// <summary>再度押す時にラベルをクリアにするフラグ</summary>
                private bool recycleFlg_;
                /// <summary>文字列の左寄せ(2)，中央寄せ(3)，右寄せ(4)を設定する</summary>
                private int align_;
                /// <summary>文字列の表示サイズ</summary>
                private float fontSize_;
                /// <summary>有効・無効を指定する</summary>
                private bool enabled_;
                #endregion

                /// <summary>
                /// コントロール設定のコンストラクタ
                /// </summary>
                /// <param name="type">種類</param>
                /// <param name="caption">キャプション</param>
                /// <param name="val">入力値</param>
                /// <param name="listindex">インデックス</param>
                /// <param name="items">コンボボックスの項目値</param>
                public ColControl(DataType type, string caption, string val, int listindex, string[] items)
                {
                    // The items array is kept by reference, and a null value is allowed.
                    type_ = type;
                    caption_ = caption;
                    value_ = val;
                    listindex_ = listindex;
                    listItem_ = items;
                    // Defaults for a new cell: recycle flag false, alignment 2 (left in the Align
                    // enum), font size 9.75 and enabled true.
                    recycleFlg_ = false;
                    align_ = 2;
                    fontSize_ = (float)9.75;
                    enabled_ = true;
                }

                #region 各パラメータアクセスメソッド
                /// <summary>種類</summary>
                public DataType Type { get { return type_; } set { type_ = value; } }
                /// <summary>キャプション</summary>
                public string Caption { get { return caption_; } set { caption_ = value; } }
                /// <summary>入力値</summary>
                public string Value { get { return value_; } set { value_ = value; } }
                /// <summary>インデックス</summary>
                public int Listindex { get { return listindex_; } set { listindex_ = value; } }
                /// <summary>コンボボックスの項目値</summary>
                public string[] ListItem { get { return listItem_; } set { listItem_ = value; } }
                /// <summary>再度押す時にラベルをクリアにするフラグ</summary>
                public bool RecycleFlg { get { return recycleFlg_; } set { recycleFlg_ = value; } }
                /// <summary>文字列の左寄せ(2)，中央寄せ(3)，右寄せ(4)を設定する</summary>
                public int Align { get { return align_; } set { align_ = value; } }
                /// <summary>文字列のサイズ</summary>
                public float fontsize { get { return fontSize_; } set { fontSize_ = value; } }
                /// <summary>有効・無効を指定する</summary>
                public bool Enabled { get { return enabled_; } set { enabled_ = value; } }
                #endregion
            }

        }
    }
}
