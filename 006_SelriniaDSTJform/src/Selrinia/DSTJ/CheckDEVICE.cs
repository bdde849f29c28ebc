namespace Selrinia.DSTJ
{
	/// <summary>
	/// 機能メニューの項目を有効にする機器の条件
	/// </summary>
	public class CheckDEVICE
	{
		/// <summary>インディケータ搭載 SW版数（工業単位の読込と同じ）</summary>
		public const int RRSensor = 176;
		/// <summary>出力リミット搭載 SW版数（出力リミットの読込と同じ）</summary>
		public const int LnRZero = 178;
		/// <summary>タイトルメモ・伝送出力搭載 SW版数（DE伝送の搭載と同じ）</summary>
		public const int SWVer15_4_0 = 48;
		/// <summary>更新履歴搭載 SW版数 最初</summary>
		public const int SWVer15_16_1 = 182;
		/// <summary>更新履歴搭載 SW版数 最後</summary>
		public const int SWVer15_16_10 = 191;
		/// <summary>DEモード（getDEMode ON）</summary>
		public const int DEMode_H = 1;
		/// <summary>計測下限が0%以下（getMt_NB）</summary>
		public const int MtNb_Y = 1;
	}
}
