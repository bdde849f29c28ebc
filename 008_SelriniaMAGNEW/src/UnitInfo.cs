namespace Selrinia.MAGNEW
{
	#region Class UnitInfo

	/// <summary>
	/// 単位一覧クラス
	/// </summary>
	public class UnitInfo
	{
		#region メンバー変数
		/// <summary>
		/// 値
		/// </summary>
		private string no_;

		/// <summary>
		/// 名称
		/// </summary>
		private string name_;

		/// <summary>
		/// 圧力単位の場合の圧力単位係数名
		/// </summary>
		private double coefficient_;

		/// <summary>
		/// 特殊出力用
		/// </summary>
		private int code_;

		/// <summary>
		/// 単位の乗数
		/// </summary>
		private double multiplier_;
		#endregion

		#region プロパティ
		/// <summary>
		/// プロパティ(no)
		/// </summary>
		public string no
		{
			get { return no_; }
			set { no_ = value; }
		}

		/// <summary>
		/// プロパティ(name)
		/// </summary>
		public string name
		{
			get { return name_; }
			set { name_ = value; }
		}

		/// <summary>
		/// プロパティ(coefficient)
		/// </summary>
		public double coefficient
		{
			get { return coefficient_; }
			set { coefficient_ = value; }
		}

		/// <summary>
		/// プロパティ(code)
		/// </summary>
		public int code
		{
			get { return code_; }
			set { code_ = value; }
		}

		/// <summary>
		/// プロパティ(multiplier)
		/// </summary>
		public double multiplier
		{
			get { return multiplier_; }
			set { multiplier_ = value; }
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UnitInfo(string no, string name, double coefficient, int code, double multiplier)
		{
			// The string and multiplier values go through the properties, the others straight to
			// the fields; both routes end in the same fields.
			this.no = no;
			name_ = name;
			coefficient_ = coefficient;
			code_ = code;
			this.multiplier = multiplier;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UnitInfo()
		{
		}
	}
	#endregion
}
