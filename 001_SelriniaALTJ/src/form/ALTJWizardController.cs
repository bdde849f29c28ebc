/*
 * Abstract base for wizard forms built on FormBase. It adds get/set properties for five left
 * captions, two mid captions, three right captions, three mid text values and two flags, each
 * backed by a private field that starts as an empty string or false. Subclasses must supply the
 * calculation, cancel and send handlers, which return an int, a selectChange that takes a row
 * index and returns an int, and manual display.
 */
namespace Selrinia.ALTJ.form {
	using Selrinia.Comm.SFCabst.form;

	/// <summary>
	/// ALTJWizard抽象クラス
	/// </summary>
	public abstract class ALTJWizardController : FormBase {

		/// <summary>
		/// 変数leftLabelCaption1_のプロパティ
		/// </summary>
		public string LeftLabelCaption1 {
			// Each property reads and writes its field directly, with no checks, so a null that is
			// set is stored and returned as null.
			get { return leftLabelCaption1_; }
			set { leftLabelCaption1_ = value; }
		}

		/// <summary>
		/// 変数leftLabelCaption2_のプロパティ
		/// </summary>
		public string LeftLabelCaption2 {
			get { return leftLabelCaption2_; }
			set { leftLabelCaption2_ = value; }
		}

		/// <summary>
		/// 変数leftLabelCaption3_のプロパティ
		/// </summary>
		public string LeftLabelCaption3 {
			get { return leftLabelCaption3_; }
			set { leftLabelCaption3_ = value; }
		}

		/// <summary>
		/// 変数leftLabelCaption4_のプロパティ
		/// </summary>
		public string LeftLabelCaption4 {
			get { return leftLabelCaption4_; }
			set { leftLabelCaption4_ = value; }
		}
		/// <summary>
		/// 変数leftLabelCaption5_のプロパティ
		/// </summary>
		public string LeftLabelCaption5 {
			get { return leftLabelCaption5_; }
			set { leftLabelCaption5_ = value; }
		}
		/// <summary>
		/// 変数midLabelCaption1_のプロパティ
		/// </summary>
		public string MidLabelCaption1 {
			get { return midLabelCaption1_; }
			set { midLabelCaption1_ = value; }
		}

		/// <summary>
		/// 変数midLabelCaption2_のプロパティ
		/// </summary>
		public string MidLabelCaption2 {
			get { return midLabelCaption2_; }
			set { midLabelCaption2_ = value; }
		}

		/// <summary>
		/// 変数rightLabelCaption1_のプロパティ
		/// </summary>
		public string RightLabelCaption1 {
			get { return rightLabelCaption1_; }
			set { rightLabelCaption1_ = value; }
		}

		/// <summary>
		/// 変数rightLabelCaption2_のプロパティ
		/// </summary>
		public string RightLabelCaption2 {
			get { return rightLabelCaption2_; }
			set { rightLabelCaption2_ = value; }
		}

		/// <summary>
		/// 変数rightLabelCaption3_のプロパティ
		/// </summary>
		public string RightLabelCaption3 {
			get { return rightLabelCaption3_; }
			set { rightLabelCaption3_ = value; }
		}

		/// <summary>
		/// 変数midtextValue1_のプロパティ
		/// </summary>
		public string MidtextValule1 {
			// The MidtextValule properties map to midtextValue1_ through midtextValue3_ in order.
			get { return midtextValue1_; }
			set { midtextValue1_ = value; }
		}

		/// <summary>
		/// 変数midtextValue2_のプロパティ
		/// </summary>
		public string MidtextValule2 {
			get { return midtextValue2_; }
			set { midtextValue2_ = value; }
		}

		/// <summary>
		/// 変数midtextValue3_のプロパティ
		/// </summary>
		public string MidtextValule3 {
			get { return midtextValue3_; }
			set { midtextValue3_ = value; }
		}

		/// <summary>
		/// 変数chgUnitFlg_のプロパティ
		/// </summary>
		public bool ChgUnitFlg {
			// Both flags start false and change only through these setters.
			get { return chgUnitFlg_; }
			set { chgUnitFlg_ = value; }
		}

		/// <summary>
		/// 変数chgLenUnitFlg_のプロパティ
		/// </summary>
		public bool ChgLenUnitFlg {
			get { return chgLenUnitFlg_; }
			set { chgLenUnitFlg_ = value; }
		}

		/// <summary>左側テキスト行の文字列</summary>
		private string leftLabelCaption1_ = "";
		/// <summary>左側テキスト行の文字列</summary>
		private string leftLabelCaption2_ = "";
		/// <summary>左側テキスト行の文字列</summary>
		private string leftLabelCaption3_ = "";
		/// <summary>左側テキスト行の文字列</summary>
		private string leftLabelCaption4_ = "";
		/// <summary>左側テキスト行の文字列</summary>
		private string leftLabelCaption5_ = "";
		/// <summary>中部ラベル行のラベル名称</summary>
		private string midLabelCaption1_ = "";
		/// <summary>中部ラベル行のラベル名称</summary>
		private string midLabelCaption2_ = "";
		/// <summary>右側ラベル行のラベル名称</summary>
		private string rightLabelCaption1_ = "";
		/// <summary>右側ラベル行のラベル名称</summary>
		private string rightLabelCaption2_ = "";
		/// <summary>右側ラベル行のラベル名称</summary>
		private string rightLabelCaption3_ = "";
		/// <summary>中部値行の文字列</summary>
		private string midtextValue1_ = "";
		/// <summary>中部値行の文字列</summary>
		private string midtextValue2_ = "";
		/// <summary>中部値行の文字列</summary>
		private string midtextValue3_ = "";
		/// <summary>単位変更フラグ</summary>
		private bool chgUnitFlg_ = false;
		/// <summary>長さ単位変更フラグ</summary>
		private bool chgLenUnitFlg_= false;

		/// <summary>
		/// 計算ボタンが押された時の処理。<br>
		/// 入力値をチェックして、あっていたら、ローカルＬＲＶ・Span・Lower　Rangeを得る。
		/// </summary>
		public abstract int btnCalculation_Click();

		/// <summary>計算画面のキャンセルボタンが押されたときの処理</summary>
		public abstract int btnCancel_Click();

		/// <summary>SENDボタン押下時の処理</summary>
		public abstract int btnSend_Click();

		/// <summary>プルダウンで行が選択されたとき</summary>
		/// <param name="index">行番号</param>
		/// <returns>遷移先の画面番号</returns>
		public abstract int selectChange(int index);

		/// <summary>マニュアル表示</summary>
		public abstract void dispManual();
	}
}
