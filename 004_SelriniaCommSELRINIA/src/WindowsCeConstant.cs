namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// 個別画面が画面処理の戻り値と機種番号の判定に使う定数
	/// </summary>
	public class WindowsCeConstant
	{
		/// <summary>画面処理の戻り値：画面をそのままにする（9 の呼出しで操作者が取り消した）</summary>
		public const int RET_ERR = 2;

		/// <summary>画面処理の戻り値：画面が自分で処理した（1 回目の呼出し）／ホーム画面に戻る（9 の呼出し）／戻るで画面を作り直す（指令ボタン）</summary>
		public const int RET_HOME = 1;

		/// <summary>機種番号（Util.getModel）：THIN。この製品の機種表（0～9）にないため、どの機種とも一致しない</summary>
		public const int THIN = 10;

		/// <summary>機種番号（Util.getModel）：THICK。この製品の機種表（0～9）にないため、どの機種とも一致しない</summary>
		public const int THICK = 11;
	}
}
