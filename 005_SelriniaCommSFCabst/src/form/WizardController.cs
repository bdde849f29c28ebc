/*
 * Abstract base for wizard screens built on FormBase. A derived form implements the Cancel, Next,
 * Send, Menu, combo-change and manual handlers, each taking a controller array index and returning
 * an int result. This class only stores the screen state those handlers work with: caption, radio
 * and picture numbers kept as strings, the unit with the Lrv and Urv values, an untyped device
 * object, a per-page control list with the current page, the Input and Output floats, and a
 * ScreenControl. ScreenControl holds fixed arrays of ColControl records for buttons, labels, text
 * boxes, pull-downs, radio buttons and the picture box, each holding visibility, value, list items
 * and input-pad settings. The constructor creates the ScreenControl, so every instance starts with
 * all slots present and hidden.
 */
using System.Collections;

namespace Selrinia.Comm.SFCabst.form
{
	/// <sumary>
	/// ウィザード用コントローラー抽象クラス
	/// </sumary>
	public abstract class WizardController : Selrinia.Comm.SFCabst.form.FormBase
	{
#region フィールド
		/// <summary>
		/// Caption numbers are stored as strings and stay null until set; this class never reads
		/// them, so their format is up to the code that sets and uses them.
		/// </summary>
		private string midLabelCaption1 = null;							//	真ん中ラベル番号
		private string midLabelCaption2 = null;							//	真ん中ラベル番号
		private string midLabelCaption3 = null;							//	真ん中ラベル番号
		private string midLabelCaption4 = null;							//	真ん中ラベル番号
		/// <summary>
		/// Left-column counterparts of the four middle caption numbers, also null until set.
		/// </summary>
		private string leftLabelCaption1 = null;							//	左ラベル番号
		private string leftLabelCaption2 = null;							//	左ラベル番号
		private string leftLabelCaption3 = null;							//	左ラベル番号
		private string leftLabelCaption4 = null;							//	左ラベル番号
		/// <summary>
		/// Five separate middle caption numbers, one more than the middle and left groups.
		/// </summary>
		private string separateMidCaption1 = null;							//	真中部分別途ラベル番号
		private string separateMidCaption2 = null;							//	真中部分別途ラベル番号
		private string separateMidCaption3 = null;							//	真中部分別途ラベル番号
		private string separateMidCaption4 = null;							//	真中部分別途ラベル番号
		private string separateMidCaption5 = null;							//	真中部分別途ラベル番号
		/// <summary>
		/// SelectedRadio is stored apart from Radio1 and Radio2, and nothing here checks that it
		/// matches either of them.
		/// </summary>
		private string selectedRadio = null;								//	選択ラジオ番号
		private string radio1 = null;										//	ラジオ１番号
		private string radio2 = null;										//	ラジオ２番号
		private string picture = null;										//	ピクチャー番号
		/// <summary>
		/// Version byte of the script creation tool; it stays 0x00 until a caller sets
		/// Wizard_sw_ver.
		/// </summary>
		private byte wizard_sw_ver = 0x00;									//	スクリプト作成ツールのバージョン

		private string unit = null;												//	単位
		/// <summary>
		/// Lrv and Urv both start at 0 and are plain doubles with no ordering check, so an Lrv
		/// greater than Urv is accepted.
		/// </summary>
		private double lrv = 0;													//	LRV値
		private double urv = 0;													//	URV値
		/// <summary>
		/// Untyped device object; readers must cast it back to whatever type was stored.
		/// </summary>
		private object wizardObject = null;										//	機器オブジェクト
		/// <summary>
		/// Not created here, so it stays null until assigned and readers must handle null.
		/// </summary>
		private ArrayList wizardPadList = null;									//	インプットパッド用のプロパティサポートクラスをセット

		/// <summary>
		/// Protected, so derived forms use it directly; it is also exposed through alScreenObject
		/// and is null until assigned.
		/// </summary>
		protected ArrayList alScreenObject_ = null;							//	各画面の表示するコンポーネント
		/// <summary>
		/// Current page, starting at 0; it is not range-checked against the length of
		/// alScreenObject_.
		/// </summary>
		protected int page_ = 0;											//	現在選択されているページ

		/// <summary>
		/// The constructor assigns a new ScreenControl, so this is non-null unless a caller later
		/// assigns null.
		/// </summary>
		protected ScreenControl	screenControl_ = null;						//	制御クラスラッパー

		// PADに入力された値を返答する時に使用
		protected float input_ = 0;
		/// <summary>
		/// Kept as float, unlike the double Lrv and Urv, so assigning a double here needs an
		/// explicit cast.
		/// </summary>
		protected float output_ = 0;
#endregion

#region ボタン押下時処理
		/// <sumary>
		/// 「Cancel」押下時処理		<BR>
		///　キャンセルボタンを押した時の動作
		///  スクリプトを実行中.cfに送らずに終了する。
		/// 実質フォームを閉じて終了となる。
		/// 「modeRunのprocessForSend」メソッドでnullエラーになるので
		/// Modeクラスの「stopFormで」スクリプトを止める処理を行う。
		///("btnModeScreenCancel_Click")
		/// </sumary>
		/// <param name="index">コントローラ配列インデックス</param>
		/// <returns>処理結果</returns>
		public abstract int btnCancel_Click( int index );

		/// <sumary>
		/// 「Next」押下時処理
		///  Nextボタンを押した時の動作
		/// スクリプト、ハンドそれぞれ、処理を行っていき、
		/// スクリプトの処理を次に進める。
		///(btnModeScreenNext.Click(...)
		/// </sumary>
		/// <param name="index">コントローラ配列インデックス</param>
		/// <returns>処理結果</returns>
		public abstract int btnNext_Click( int index );

		/// <sumary>
		/// 「Send」押下時処理
		///  Sendボタンを押した時の動作
		/// 画面の入力値を受付、スクリプトを実行し、画面を更新する。
		/// スクリプトの処理を繰り返す。
		///(btnModeScreenSend_Click(...))
		/// </sumary>
		/// <param name="index">コントローラ配列インデックス</param>
		/// <returns>処理結果</returns>
		public abstract int btnSend_Click( int index );

		/// <sumary>
		/// 「Menu」押下時処理
		///  Menu(メニュー)ボタンを押した時の動作
		///  ボタンのとおり、メインメニュー画面へ画面遷移する
		///("btnMenu_Click")
		/// </sumary>
		/// <param name="index">コントローラ配列インデックス</param>
		/// <returns>処理結果</returns>
		public abstract int btnMenu_Click( int index );

		/// <sumary>
		///  コンボボックス選択変更時の処理
		///  コンボボックスの選択値を変更した時の動作
		///  該当のスクリプト変数をコンボボックス値で更新
		///  する。
		///("onSelectChange(...)")
		/// </sumary>
		/// <param name="index">コントローラ配列インデックス</param>
		/// <returns>処理結果</returns>
		public abstract int selectChange( int index );
		/// <sumary>
		///  pic配下のコンテンツに無い画像を表示する為の画面
		/// </sumary>
		public abstract void dispManual();

#endregion

#region プロパティ
		/// <summary>真ん中ラベル番号プロパティ</summary>
		public string MidLabelCaption1
		{
			get{return midLabelCaption1;}
			set{midLabelCaption1 = value;}
		}

		/// <summary>真ん中ラベル番号プロパティ</summary>
		public string MidLabelCaption2
		{
			get{return midLabelCaption2;}
			set{midLabelCaption2 = value;}
		}

		/// <summary>真ん中ラベル番号プロパティ</summary>
		public string MidLabelCaption3
		{
			get{return midLabelCaption3;}
			set{midLabelCaption3 = value;}
		}

		/// <summary>真ん中ラベル番号プロパティ</summary>
		public string MidLabelCaption4
		{
			get{return midLabelCaption4;}
			set{midLabelCaption4 = value;}
		}

		/// <summary>左ラベル番号プロパティ</summary>
		public string LeftLabelCaption1
		{
			get{return leftLabelCaption1;}
			set{leftLabelCaption1 = value;}
		}

		/// <summary>左ラベル番号プロパティ</summary>
		public string LeftLabelCaption2
		{
			get{return leftLabelCaption2;}
			set{leftLabelCaption2 = value;}
		}

		/// <summary>左ラベル番号プロパティ</summary>
		public string LeftLabelCaption3
		{
			get{return leftLabelCaption3;}
			set{leftLabelCaption3 = value;}
		}

		/// <summary>左ラベル番号プロパティ</summary>
		public string LeftLabelCaption4
		{
			get{return leftLabelCaption4;}
			set{leftLabelCaption4 = value;}
		}

		/// <summary>真中部分別途ラベル番号プロパティ</summary>
		public string SeparateMidCaption1
		{
			get{return separateMidCaption1;}
			set{separateMidCaption1 = value;}
		}

		/// <summary>真中部分別途ラベル番号プロパティ</summary>
		public string SeparateMidCaption2
		{
			get{return separateMidCaption2;}
			set{separateMidCaption2 = value;}
		}

		/// <summary>真中部分別途ラベル番号プロパティ</summary>
		public string SeparateMidCaption3
		{
			get{return separateMidCaption3;}
			set{separateMidCaption3 = value;}
		}

		/// <summary>真中部分別途ラベル番号プロパティ</summary>
		public string SeparateMidCaption4
		{
			get{return separateMidCaption4;}
			set{separateMidCaption4 = value;}
		}

		/// <summary>真中部分別途ラベル番号プロパティ</summary>
		public string SeparateMidCaption5
		{
			get{return separateMidCaption5;}
			set{separateMidCaption5 = value;}
		}

		/// <summary>選択ラジオ番号プロパティ</summary>
		public string SelectedRadio
		{
			get{return selectedRadio;}
			set{selectedRadio = value;}
		}

		/// <summary>ラジオ１番号プロパティ</summary>
		public string Radio1
		{
			get{return radio1;}
			set{radio1 = value;}
		}

		/// <summary>ラジオ２番号プロパティ</summary>
		public string Radio2
		{
			get{return radio2;}
			set{radio2 = value;}
		}

		/// <summary>ピクチャー番号プロパティ</summary>
		public string Picture
		{
			get{return picture;}
			set{picture = value;}
		}
		/// <summary>スクリプト作成ツールのバージョンプロパティ</summary>
		public byte Wizard_sw_ver
		{
			// A byte, so the stored version runs from 0 to 255.
			get{return wizard_sw_ver;}
			set{wizard_sw_ver = value;}
		}

		/// <summary>単位　プロパティ</summary>
		public string Unit
		{
			get{return unit;}
			set{unit = value;}
		}

		/// <summary>LRV値　プロパティ</summary>
		public double Lrv
		{
			get{return lrv;}
			set{lrv = value;}
		}

		/// <summary>URV値　プロパティ</summary>
		public double Urv
		{
			get{return urv;}
			set{urv = value;}
		}
		/// <summary>機器オブジェクト　プロパティ</summary>
		public object WizardObject
		{
			get{return wizardObject;}
			set{wizardObject = value;}
		}
		/// <summary>プロパティサポートクラスリスト　プロパティ</summary>
		public ArrayList WizardPadList
		{
			get{return wizardPadList;}
			set{wizardPadList = value;}
		}
		/// <summary>ページ毎のコントロールリスト　プロパティ</summary>
		public ArrayList	alScreenObject
		{
			get{return alScreenObject_;}
			set{alScreenObject_ = value;}
		}

		/// <summary>現在のページ数　プロパティ</summary>
		public int page
		{
			// Plain field access; changing page does not redraw or refresh any control by itself.
			get{return page_;}
			set{page_ = value;}
		}

		/// <summary>制御オブジェクト　プロパティ</summary>
		public Selrinia.Comm.SFCabst.form.WizardController.ScreenControl screenControl
		{
			// The setter accepts any ScreenControl, including null, and simply replaces the
			// instance the constructor created.
			get{return screenControl_;}
			set{screenControl_ = value;}
		}

		/// <summary>
		/// 入力値を返すためのプロパティ
		/// </summary>
		public float Input
		{
			get{return input_;}
			set{input_ = value;}
		}

		/// <summary>
		/// 出力値を返すプロパティ
		/// </summary>
		public float Output
		{
			get{return output_;}
			set{output_ = value;}
		}
#endregion

		/// <summary>
		/// Unit-change flag, false by default; this class only stores it.
		/// </summary>
		private bool chgUnitFlg_ = false;
		/// <summary>
		/// The input pad is shown inside the wizard by default (true).
		/// </summary>
		private bool inputPadShowInWizard_ = true;

		/// <summary>
		/// Base constructors run first, so the ScreenControl exists before any derived constructor
		/// body runs.
		/// </summary>
		public WizardController()
		{
			// Assigned through the property; both routes end in screenControl_.
			this.screenControl = new ScreenControl();
		}

		/// <summary>
		/// 単位変更フラグのプロパティ
		/// </summary>
		public bool ChgUnitFlg
		{
			get{return chgUnitFlg_;}
			set{chgUnitFlg_ = value;}
		}

		/// <summary>
		/// ウィザード内でインプットパッドを表示するかのプロパティ
		/// </summary>
		public bool InputPadShowInWizard
		{
			get{return inputPadShowInWizard_;}
			set{inputPadShowInWizard_ = value;}
		}

		/// <summary>コントロールのプロパティクラス</summary>
		public class ColControl
		{
			private		bool			visible_;			// 表示非表示(画面オープン時)
			/// <summary>
			/// Align is a plain int, and this class gives no meaning to particular values.
			/// </summary>
			private		int				align_;				// 文章位置(ボタン・テキストボックス。ラベルの場合は画面で値を変更出来る)
			private		string			value_;				// 値
			/// <summary>
			/// Not checked against the length of listItem_; the ScreenControl defaults pair index 0
			/// with a null list.
			/// </summary>
			private		int				listindex_;			// 表示する値(コンボ・ラジオの場合 プロパティ未設定でもデフォルト値をListIndexに登録)
			private		string[]		listItem_;			// コンボの一覧(or ラジオの選択肢）
			private		string			inputMode_;			// インプットパッドのモード
			private		string			inputPadTitle_;		// インプットパッドのタイトル
			/// <summary>
			/// Pad limits are kept as strings, so whoever applies them must parse them; the
			/// defaults are empty strings.
			/// </summary>
			private		string			inputPadMax_;		// インプットパッドの最大値
			private		string			inputPadMin_;		// インプットパッドの最小値
			/// <summary>
			/// chgwidthflg_ and width_ are not constructor parameters, so every instance starts
			/// with false and 0.
			/// </summary>
			private		bool			chgwidthflg_;		// コントロールの幅変更フラグ
			private		int				width_;				// コントロールの幅
			private		bool			check_;				// チェック
			/// <summary>
			/// Every instance starts with Enabled true and check_ false, whatever the constructor
			/// arguments are.
			/// </summary>
			private		bool			enabled_;			// 入力可能か



			/// <summary>
			/// メンバの初期化を行うコンストラクタ
			/// </summary>
			/// <param name="visible">表示非表示(画面オープン時)</param>
			/// <param name="align">文章位置(ボタン・テキストボックス。ラベルの場合は画面で値を変更出来る)</param>
			/// <param name="val">値</param>
			/// <param name="listindex">表示する値</param>
			/// <param name="items">コンボの一覧</param>
			/// <param name="inputMode">インプットパッドのモード</param>
			/// <param name="inputPadTitle">インプットパッドのタイトル</param>
			/// <param name="inputPadMax">インプットパッドの最大値</param>
			/// <param name="inputPadMin">インプットパッドの最小値</param>
			public ColControl( bool visible, int align, string val, int listindex, string[] items, string inputMode, string inputPadTitle, string inputPadMin, string inputPadMax )
			{
				// The signature takes inputPadMin before inputPadMax, the reverse of the
				// documented parameter order; each value is still stored in its matching field.
				this.visible_ = visible;
				this.align_ = align;
				this.value_ = val;
				this.listindex_ = listindex;
				this.listItem_ = items;
				this.inputMode_ = inputMode;
				this.inputPadTitle_ = inputPadTitle;
				this.inputPadMax_ = inputPadMax;
				this.inputPadMin_ = inputPadMin;
				this.chgwidthflg_ = false;
				this.width_ = 0;
				this.check_ = false;
				this.enabled_ = true;
			}

#region パブリックプロパティ
			/// <summary>表示非表示(画面オープン時)プロパティ</summary>
			public bool Visible
			{
				get{return this.visible_;}
				set{this.visible_ = value;}
			}

			/// <summary>文章位置プロパティ</summary>
			public int Align
			{
				get{return this.align_;}
				set{this.align_ = value;}
			}

			/// <summary>
			/// 値プロパティ<br />
			/// selriniaToolの場合はコメント内容、コンボ内容(内容+CNS名)が格納される。
			/// </summary>
			public string Value
			{
				get{return this.value_;}
				set{this.value_ = value;}
			}

			/// <summary>有効プロパティ</summary>
			public bool Enabled
			{
				get{return this.enabled_;}
				set{this.enabled_ = value;}
			}

			/// <summary>
			/// 表示する値プロパティ<BR />
			/// ListValue形式でセットされていた場合はここに初期表示値（初期表示＝単位変更時の初期表示も）が格納される。
			/// </summary>
			public int Listindex
			{
				get{return this.listindex_;}
				set{this.listindex_ = value;}
			}

			/// <summary>
			/// コンボの一覧プロパティ<BR />
			/// ListValue形式でセットされていた場合はラベル情報が格納される。
			/// </summary>
			public string[] ListItem
			{
				// Returns the array itself, so editing its elements changes this control's list.
				get{return this.listItem_;}
				set{this.listItem_ = value;}
			}

			/// <summary>インプットパッドのモードプロパティ</summary>
			public string InputPadMode
			{
				get{return this.inputMode_;}
				set{this.inputMode_ = value;}
			}

			/// <summary>インプットパッドのタイトルプロパティ</summary>
			public string InputPadTitle
			{
				get{return this.inputPadTitle_;}
				set{this.inputPadTitle_ = value;}
			}

			/// <summary>インプットパッドの最大値プロパティ</summary>
			public string InputPadMax
			{
				get{return this.inputPadMax_;}
				set{this.inputPadMax_ = value;}
			}

			/// <summary>インプットパッドの最小値プロパティ</summary>
			public string InputPadMin
			{
				get{return this.inputPadMin_;}
				set{this.inputPadMin_ = value;}
			}

			/// <summary>コントロールの幅を変更する場合にT プロパティ</summary>
			public bool ChgWidthFlg
			{
				get{return this.chgwidthflg_;}
				set{this.chgwidthflg_ = value;}
			}

			/// <summary>コントロールの幅 プロパティ</summary>
			public int Width
			{
				get{return this.width_;}
				set{this.width_ = value;}
			}

			/// <summary>チェック プロパティ</summary>
			public bool Check
			{
				get{return this.check_;}
				set{this.check_ = value;}
			}
#endregion

		}

		/// <summary>制御オブジェクトフィールド</summary>
		public class ScreenControl
		{
			/// <summary>
			/// Each array is sized once in the constructor, but the list properties can replace it
			/// with an array of any length, or null.
			/// </summary>
			private ColControl[] button_;			// ボタン設定情報
			private ColControl[] label_;			// ラベル設定情報
			private ColControl[] textBox_;			// テキストボックス設定情報
			private ColControl[] pullDown_;			// プルダウン設定情報
			private ColControl[] radioButton_;		// ラジオボタン設定情報
			private ColControl[] pictureBox_;		// ピクチャーボックス設定情報

			/// <summary>
			/// Every slot gets its own ColControl, so changing one slot never affects another.
			/// Defaults are hidden, align 0, empty value, index 0, no list items, pad mode "0" and
			/// empty pad title, min and max. There are 8 buttons, 32 labels, 2 text boxes, 2
			/// pull-downs, 2 radio buttons and 1 picture box, and any index past these throws
			/// IndexOutOfRangeException.
			/// </summary>
			public ScreenControl()
			{

				//コントロールデフォルト値
				this.button_= new ColControl[8]{new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")};

				// 32 label slots, the largest group; valid indexes run from 0 to 31.
				this.label_= new ColControl[32]{new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")};

				// Text boxes, pull-downs and radio buttons get two slots each, at indexes 0 and 1.
				this.textBox_= new ColControl[2]{new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")};

				this.pullDown_= new ColControl[2]{new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")};

				this.radioButton_= new ColControl[2]{new ColControl(false,0,"",0,null,"0","","","")
					,new ColControl(false,0,"",0,null,"0","","","")};

				// A single picture slot, so only index 0 is valid.
				this.pictureBox_= new ColControl[1]{new ColControl(false,0,"",0,null,"0","","","")};
			}

#region パブリックプロパティ
			/// <summary>ボタン設定情報プロパティ</summary>
			public ColControl[] ButtonList
			{
				// Returns the live array, not a copy, so callers edit the slots in place.
				get { return this.button_; }
				set { this.button_ = value; }
			}

			/// <summary>ラベル設定情報プロパティ</summary>
			public ColControl[] LabelList
			{
				get { return this.label_; }
				set { this.label_ = value; }
			}

			/// <summary>テキストボックス設定情報プロパティ</summary>
			public ColControl[] TextBoxList
			{
				get { return this.textBox_; }
				set { this.textBox_ = value; }
			}

			/// <summary>プルダウン設定情報プロパティ</summary>
			public ColControl[] PullDownList
			{
				get { return this.pullDown_; }
				set { this.pullDown_ = value; }
			}

			/// <summary>ラジオボタン設定情報プロパティ</summary>
			public ColControl[] RadioButtonList
			{
				get { return this.radioButton_; }
				set { this.radioButton_ = value; }
			}

			/// <summary>ピクチャーボックス設定情報プロパティ</summary>
			public ColControl[] PictureBoxList
			{
				get { return this.pictureBox_; }
				set { this.pictureBox_ = value; }
			}
#endregion
		}
	}
}
