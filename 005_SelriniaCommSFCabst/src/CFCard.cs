namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// CompactFlashクラス
	/// </summary>
	public class CFCard
	{
		/// <summary>
		/// CompactFlash名称
		/// </summary>
		private string sfcname;
		/// <summary>
		/// CompactFlashプロトコル
		/// </summary>
		private string sfcprotocol;
		/// <summary>
		/// CompactFlash説明
		/// </summary>
		private string sfcdescription;

		/// <summary>
		/// CompactFlash名称のプロパティ
		/// </summary>
		public string selriniaName
		{
			// Plain holders for the card name, protocol and description; all three start null
			// until set.
			get{return sfcname;}
			set{sfcname = value;}
		}

		/// <summary>
		/// CompactFlashプロトコルのプロパティ
		/// </summary>
		public string selriniaProtocol
		{
			get{return sfcprotocol;}
			set{sfcprotocol = value;}
		}

		/// <summary>
		/// CompactFlash説明のプロパティ
		/// </summary>
		public string selriniaDescription
		{
			get{return sfcdescription;}
			set{sfcdescription = value;}
		}
	}
}
