namespace Selrinia.GTX
{
    /// <summary>
    /// 機能メニューの項目を有効にする機器の条件
    /// GTX の SW版数は 0xDF で、すべての項目を持つ
    /// </summary>
    public class CheckDEVICE
    {
        /// <summary>インディケータ搭載 SW版数</summary>
        public const int RRSensor = 0xDF;
        /// <summary>出力リミット搭載 SW版数</summary>
        public const int LnRZero = 0xDF;
        /// <summary>タイトルメモ・伝送出力搭載 SW版数</summary>
        public const int SWVer15_4_0 = 0xDF;
        /// <summary>更新履歴搭載 SW版数 最初</summary>
        public const int SWVer15_16_1 = 0xDF;
        /// <summary>更新履歴搭載 SW版数 最後</summary>
        public const int SWVer15_16_10 = 0xDF;
        /// <summary>DEモード（getDEMode）</summary>
        public const int DEMode_H = 1;
        /// <summary>計測下限が0%以下（getMt_NB）</summary>
        public const int MtNb_Y = 1;
    }
}
