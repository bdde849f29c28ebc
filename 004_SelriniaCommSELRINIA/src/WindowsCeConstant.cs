namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// 個別画面が画面処理の戻り値と機種番号の判定に使う定数
	/// </summary>
	public class WindowsCeConstant
	{
		/// <summary>画面処理の戻り値：処理をやめて画面をそのままにする（「変更を続行しますか」に「いいえ」）</summary>
		public const int RET_ERR = 1;

		/// <summary>画面処理の戻り値：ホーム画面に戻る</summary>
		public const int RET_HOME = 3;

		/// <summary>機種番号（Util.getModel）：THIN。この製品の機種表（0～9）にないため、どの機種とも一致しない</summary>
		public const int THIN = 10;

		/// <summary>機種番号（Util.getModel）：THICK。この製品の機種表（0～9）にないため、どの機種とも一致しない</summary>
		public const int THICK = 11;
	}
}
