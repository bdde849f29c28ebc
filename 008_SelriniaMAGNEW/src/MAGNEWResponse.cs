namespace Selrinia.MAGNEW
{
	/// <summary>
	/// 変換器の応答コード
	/// </summary>
	public class MAGNEWResponse
	{
		/// <summary>不揮発メモリ書込み：待機応答（書込み中、再要求する）</summary>
		public const ulong RESP_RES_TEST_EXEC_MODE = 1;
	}
}
