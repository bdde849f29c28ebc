namespace Selrinia.AVP
{
	/// <summary>
	/// ラベルの文字の配置(ColControl.Align)です。
	/// </summary>
	public class CLabel
	{
		/// <summary>配置の種類(0：左寄せ、1：中央揃え、2：右寄せ)</summary>
		public class ALIGNTYPE
		{
			/// <summary>中央揃え</summary>
			public const int CENTER = 1;
			/// <summary>右寄せ</summary>
			public const int RIGHT = 2;
		}
	}
}
