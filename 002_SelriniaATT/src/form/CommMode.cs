namespace Selrinia.ATT.form
{
	/// <summary>
	/// 通信モード（CommunicationStack.Mode の値）
	/// </summary>
	public enum CommMode
	{
		/// <summary>通常（アナログ）通信</summary>
		IFMode = 0,
		/// <summary>DE通信</summary>
		FieldMode = 1
	}
}
