/*
 * Abstract base for a form whose layout is kept as plain data. That data is arrays of ColControl
 * records for top buttons, labels, text boxes, pull-downs and command buttons, plus caption
 * strings, enable flags, seven pull-down strings and a few numeric slots. The constructor fills
 * the five control arrays with hidden, empty entries. A derived class or its caller then edits
 * those records through the array properties and the caption fields. User actions come in through
 * the abstract click, select-change, manual and F2 to F5 methods, each declared to return an int
 * form index for the next screen. prevMenu lets a derived class send the session back to the
 * function menu.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// CorrectForm の概要の説明です。
	/// </summary>
    /// <remarks>
    /// 機種一覧画面
    /// </remarks>        
	public abstract class CorrectForm : FormBase
	{

		/// <summary>
		/// Only the five ColControl arrays are built here. ButtonCaption, labelCaption,
		/// txtCommandButton, ButtonEnabled and the seven selectPullDown strings stay null until
		/// someone assigns them. Indexing one of those arrays on a fresh instance therefore throws
		/// NullReferenceException.
		/// </summary>
		public CorrectForm()
		{
            // Fourteen top-button slots, indexes 0 to 13. Each has an empty caption and value,
            // Align 1 (DSP_BUTTON), is hidden, and has list index 0 and no list items. The array
            // is stored through the topButton property setter, so the getter hands back these same
            // fourteen objects.
            topButton= new CorrectForm.ColControl
                []{new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)};

            // Four command-button slots, built like the top buttons with Align 1 and hidden; valid
            // indexes run from 0 to 3.
            commandButton = new CorrectForm.ColControl
                []{new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)
                        ,new CorrectForm.ColControl("","",1,false,0,null)};

            // Twenty-seven label slots, indexes 0 to 26, all with Align 0 (DSP_LBL), hidden and
            // empty.
            label= new CorrectForm.ColControl
                []{new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)};

            // Seven text-box slots, indexes 0 to 6, with Align 0, hidden and empty.
            textBox= new CorrectForm.ColControl
                []{new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)};

            // Fifteen pull-down slots, indexes 0 to 14, with Align 0 and list index 0. ListItem is
            // left null, so code that reads a slot's choices must first give it an item array.
            pullDown= new CorrectForm.ColControl
                []{new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)
                        ,new CorrectForm.ColControl("","",0,false,0,null)};





		}

        #region プロパティ
		/// <summary>ボタン文字配列</summary>
		public string[] ButtonCaption
		{
			// The getter returns the stored array itself, so changing an element through it
			// changes the captions this form holds.
			get{return txtButtonCaption_;}
			set{txtButtonCaption_=value;}
		}

		/// <summary>ライベル文字配列</summary>
		public string[] labelCaption
		{
			// Shares its array by reference, like ButtonCaption, and is null until assigned.
			get{return labelCaption_;}
			set{labelCaption_=value;}
		}
	
		/// <summary>コンポーネント・ライベル</summary>
		public string selectPullDown1
		{
			// The seven selectPullDown properties are independent string slots, each starting
			// null. This class ties them neither to each other nor to the fifteen-entry pullDown
			// array.
			set{selectPullDown1_=value;}
			get{return selectPullDown1_;}
		}
		/// <summary>コンポーネント・ライベル</summary>
		public string selectPullDown2
		{
			set{selectPullDown2_=value;}
			get{return selectPullDown2_;}
		}
		/// <summary>コンポーネント・ライベル</summary>
		public string selectPullDown3
		{
			set{selectPullDown3_=value;}
			get{return selectPullDown3_;}
		}
		/// <summary>コンポーネント・ライベル</summary>
		public string selectPullDown4
		{
			set{selectPullDown4_=value;}
			get{return selectPullDown4_;}
		}
		/// <summary>コンポーネント・ライベル</summary>
		public string selectPullDown5
		{
			set{selectPullDown5_=value;}
			get{return selectPullDown5_;}
		}
		/// <summary>コンポーネント・ライベル</summary>
		public string selectPullDown6
		{
			set{selectPullDown6_=value;}
			get{return selectPullDown6_;}
		}
		/// <summary>コンポーネント・ライベル</summary>
		public string selectPullDown7
		{
			set{selectPullDown7_=value;}
			get{return selectPullDown7_;}
		}
		/// <summary>テキストボタンのキャプション文字配列</summary>
		public string[] txtCommandButton
		{
			// Null until assigned. Its length is not tied by this class to the four commandButton
			// slots.
			set{txtCommandButton_=value;}
			get{return txtCommandButton_;}
		}
		/// <summary>上部ボタン</summary>
		public CorrectForm.ColControl[] topButton
		{
			// Assigning a new array replaces the fourteen constructor-built entries. The
			// replacement may have any length, so indexes that were valid before may not be valid
			// afterwards.
			get{return topButton_;}
            set{topButton_ = value;}
		}
		/// <summary>ラベル</summary>
		public CorrectForm.ColControl[] label
		{
			get{return label_;}
            set{label_ = value;}
		}
		/// <summary>テキストボックス</summary>
		public CorrectForm.ColControl[] textBox
		{
			get{return textBox_;}
            set{textBox_ = value;}
		}
		/// <summary>プルダウン</summary>
		public CorrectForm.ColControl[] pullDown
		{
			get{return pullDown_;}
            set{pullDown_ = value;}
		}
		/// <summary>コマンドボタン</summary>
		public CorrectForm.ColControl[] commandButton
		{
			get{return commandButton_;}
			set{commandButton_ = value;}
		}
		/// <summary>Input</summary>
		public float Input
		{
			// Input, Output, BaseIndex and BaseValue are plain storage with no range checks, and
			// all start at zero.
			get{return input_;}
			set{input_=value;}
		}
		/// <summary>Output</summary>
		public float Output
		{
			get{return output_;}
			set{output_=value;}
		}
		/// <summary>BaseIndex</summary>
		public int BaseIndex
		{
			// Any int is accepted, including negatives; nothing here uses it as an index.
			get{return baseIndex_;}
			set{baseIndex_=value;}
		}
		/// <summary>BaseValue</summary>
		public float BaseValue
		{
			get{return baseValue_;}
			set{baseValue_=value;}
		}

        /// <summary>テンキー最小値</summary>
        public double InputPad_min
        {
            // Both bounds default to 0.0, and nothing here checks that the minimum lies below the
            // maximum.
            get { return inputPad_min_; }
            set { inputPad_min_ = value; }
        }
        /// <summary>テンキー最大値</summary>
        public double InputPad_max
        {
            get { return inputPad_max_; }
            set { inputPad_max_ = value; }
        }
		/// <summary>テキストボタンのキャプション有効無効ユニットの状態</summary>
		public bool[] ButtonEnabled
		{
			// Null until assigned. Its length is not tied by this class to ButtonCaption or
			// topButton.
			get{return txtButtonEnabled_;}
			set{txtButtonEnabled_=value;}
		}
        #endregion プロパティ


	    #region 変数定義
		/// <summary>テキストボタンキャプション文字配列</summary>
		protected string[] txtButtonCaption_;
		// ラベル（label1～labelj）
		/// <summary>ラベルキャプション文字列配列</summary>
		protected string[] labelCaption_;
		// プルダウン番号１
		/// <summary>プルダウン文字列</summary>
		protected string selectPullDown1_;
		// プルダウン番号２
		/// <summary>プルダウン文字列</summary>
		protected string selectPullDown2_;
		// プルダウン番号３
		/// <summary>プルダウン文字列</summary>
		protected string selectPullDown3_;
		// プルダウン番号４
		/// <summary>プルダウン文字列</summary>
		protected string selectPullDown4_;
		// プルダウン番号５
		/// <summary>プルダウン文字列</summary>
		protected string selectPullDown5_;
		// プルダウン番号６
		/// <summary>プルダウン文字列</summary>
		protected string selectPullDown6_;
		// プルダウン番号７
		/// <summary>プルダウン文字列</summary>
		protected string selectPullDown7_;
		// テキストボタンのキャプション
		/// <summary>テキストボタンキャプション文字列</summary>
		protected string[] txtCommandButton_;
		//----------- 上部ボタン ----------------
        /// <summary>上部ボタンコントロール配列</summary>
        protected CorrectForm.ColControl[] topButton_;
		//-------------------------------------------
		//------------- ラベル ----------------------
        /// <summary>ラベルコントロール配列</summary>
        protected CorrectForm.ColControl[] label_;
		//-------------------------------------------
		//------------- テキストボックス --------------
        /// <summary>テキストボックスコントロール配列</summary>
        protected CorrectForm.ColControl[] textBox_;
		//-------------------------------------------
		//------------- プルダウン -------------------
        /// <summary>プルダウンコントロール配列</summary>
        protected CorrectForm.ColControl[] pullDown_;
		//-------------------------------------------
		//------------- コマンドボタン -----------------
        /// <summary>コマンドボタンコントロール配列</summary>
		protected CorrectForm.ColControl[] commandButton_;
		//-------------------------------------------
		/// <summary>Input</summary>
		protected float input_;
		/// <summary>Output</summary>
		protected float output_;
		/// <summary>BaseIndex</summary>
		protected int baseIndex_;
		/// <summary>BaseValue</summary>
		protected float baseValue_;

        /// <summary>テンキー最小値</summary>
        protected double inputPad_min_ = 0.0;
        /// <summary>テンキー最大値</summary>
        protected double inputPad_max_ = 0.0;
        /// <summary>テキストボタンのキャプション有効無効</summary>
        protected bool[] txtButtonEnabled_;
        #endregion 変数定義

		#region abstractメソッド
		// 戻るボタンクリック
		// 各派生クラスでオーバーライドする
		/// <summary>戻るボタンクリック時の処理</summary>
		/// <param name="index">ボタン番号</param>
		/// <returns>フォーム転換先</returns>
		abstract public int btnMenu_Click(int index);
		// コマンドボタンクリック
		// 各派生クラスでオーバーライドする
		/// <summary>コマンドボタンクリック時の処理</summary>
		/// <param name="index">ボタン番号</param>
		/// <returns>フォーム転換先</returns>
		abstract public int btnCommand_Click(int index);
		// SelectChange呼出し
		// 各派生クラスでオーバーライドする
		/// <summary>プルダウンの切り替え時の処理</summary>
		/// <returns>フォーム転換先</returns>
		abstract public int selectChange();
        /// <summary>プルダウンの切り替え時の処理</summary>
        /// <param name="index">プルダウンのIndex番号</param>
        /// <returns>フォーム転換先</returns>
        abstract public int selectChange(int index);
		// マニュアル表示
		// 各派生クラスでオーバーライドする
		/// <summary>兼用キー操作が必要な画面のマニュアル表示 ：　Ｆ１</summary>
		abstract public void dispManual();
        /// <summary>兼用キー操作が必要な画面のHOMEボタン：　Ｆ２</summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>フォーム転換先  常にFormIndex.none</returns>
        abstract public int btnHome_Click(int index);
        /// <summary>兼用キー操作が必要な画面のサマリボタン：　Ｆ３</summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>フォーム転換先  常にFormIndex.summary</returns>
        abstract public int btnSummary_Click(int index);
        /// <summary>兼用キー操作が必要な画面の設定ボタン：　Ｆ４</summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>フォーム転換先　常にFormIndex.setting</returns>
        abstract public int btnSetting_Click(int index);
        /// <summary>兼用キー操作が必要な画面の監視ボタン：　Ｆ５</summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>フォーム転換先  常にFormIndex.view</returns>
        abstract public int btnView_Click(int index);
        #endregion abstractメソッド


        /// <summary>
        /// コントロール表示設定クラス
        /// </summary>
        public class ColControl
		{
			/// <summary>
			/// Each field is set by the constructor and afterwards changed only through its
			/// matching property, with no validation on any write.
			/// </summary>
			private string caption_;	// キャプション
			private int align_;			// テキスト位置
			private String value_;		// 値
			private bool visible_;		// 表示フラグ
			private int listindex_;		// リストのインデックス
			/// <summary>
			/// May be null. The constructor and ListItem store and return the very array they are
			/// given.
			/// </summary>
			private String[] listItem_;	// プルダウンリストの表示する選択肢
			/// <summary>
			/// Not a constructor parameter: every new ColControl starts with this flag cleared, and
			/// only a caller can set it through RecycleFlg.
			/// </summary>
			private bool recycleFlg_;	// 再生フラグ
	        /// <summary>コンストラクタ</summary>
            /// <param name="caption">キャプション</param>
	        /// <param name="val">コントロール値</param>
	        /// <param name="align">コントロール表示位置</param>
	        /// <param name="visible">コントロールの表示非表示</param>
	        /// <param name="listindex">プルダウンの場合はプルダウンの切り替え情報：　通常は0</param>
	        /// <param name="items">プルダウンのアイテム配列</param>
			/// <summary>表示位置：ラベル</summary>
			public const int DSP_LBL = 0;
			/// <summary>表示位置：ボタン</summary>
			public const int DSP_BUTTON = 1;
			/// <summary>表示位置：ボタン（右寄せ）</summary>
			public const int DSP_BUTTON2 = 2;
			/// <summary>表示位置：入力欄</summary>
			public const int TXTBOX = 2;
			/// <summary>表示位置：ラベル（NORMAL）／ボタン・プルダウン（PULLDOWN）</summary>
			public const int NORMAL = 0;
			/// <summary>
			/// The constants overlap. NORMAL and DSP_LBL are both 0, PULLDOWN and DSP_BUTTON are
			/// both 1, and TXTBOX and DSP_BUTTON2 are both 2. An Align value alone therefore does
			/// not reveal which name set it.
			/// </summary>
			public const int PULLDOWN = 1;
			/// <summary>表示する</summary>
			public const bool VISIBLE = true;
			/// <summary>プルダウンの初期位置：先頭</summary>
			public const int LEFT = 0;
			/// <summary>
			/// Stores every argument as given. It does not check that align is one of the
			/// constants, that items is non-null, or that listindex lies within items. For example,
			/// ColControl("", "", 1, false, 0, null), as used by the outer constructor, gives a
			/// hidden slot with Align 1, list index 0 and no list items.
			/// </summary>
			public ColControl(string caption, string val, int align, bool visible, int listindex,string[] items)
			{
				this.caption_ = caption;
				this.align_ = align;
				this.value_ = val;
				this.visible_ = visible;
				this.listindex_ = listindex;
				this.listItem_ = items;
				// Reset on every construction, so a record built again from the same arguments
				// never keeps an earlier flag.
				this.recycleFlg_ = false;
			}
            #region プロパティ
			/// <summary>キャプション</summary>
			public string Caption
			{
				get{return caption_;}
				set{caption_ = value;}
			}
			/// <summary>値</summary>
			public string Value
			{
				get{return value_;}
				set{value_ = value;}
			}
			/// <summary>表示位置</summary>
			public int Align
			{
				get{return align_;}
				set{align_ = value;}
			}
			/// <summary>表示非表示</summary>
			public bool Visible
			{
				get{return visible_;}
				set{visible_ = value;}
			}
			/// <summary>プルダウンインデックス</summary>
			public int Listindex
			{
				get{return listindex_;}
				// Plain integer with no link to ListItem's length. A reader that indexes
				// ListItem[Listindex] has to check both the null case and the bounds.
				set{listindex_ = value;}
			}

			/// <summary>プルダウンアイテム</summary>
			public string[] ListItem
			{
				get{return listItem_;}
				set{listItem_ = value;}
			}

			/// <summary>プルダウンリストボックスの「再生」フラグ</summary>
			/// <remarks>再生項目に変更できたら、フォームを更新する。</remarks>
			public bool RecycleFlg
			{
				// Plain flag storage; setting it triggers nothing inside this class.
				get{return recycleFlg_;}
				set{recycleFlg_ = value;}
			}
            #endregion プロパティ
		}


		/// <summary>
		/// 次に表示する画面としてファンクションメニューを指定する
		/// </summary>
		protected void prevMenu()
		{
			// Writes the function-menu value into the session's next-display entry, the same value
			// DeviceForm.button_Click stores. This method itself shows no screen and returns
			// nothing.
			SessionContext sessionContext = app_.getSession();
			FunctionMenu functionMenu = (FunctionMenu)sessionContext.getAttribute(Constant.SESSION_PREV_MENU);
			sessionContext.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextFunctionMenu);

		}

	}
}
