using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.ALTJ
{
	/// <summary>
	/// ALTJの通信スタック。
	/// The commands this model's screens send (range, output, input, status, second variable,
	/// scratch pads) are the basic commands of SfnBasic.
	/// </summary>
	public class ALTJCommunication : SfnBasic
	{
		/// <param name="db" >          <para>データベース情報</para>
		/// </param>
		public ALTJCommunication(SfnDatabase db) : base(db)
		{
		}
	}
}
