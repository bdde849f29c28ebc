using System;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.ALTJ
{
	/// <summary>
	/// ALTJの通信スタック。
	/// The commands this model's screens send (range, output, input, status, second variable,
	/// scratch pads, tag, damping, output mode, DAC correction) are the basic commands of SfnBasic;
	/// the set and correct commands of the adjustment and calibration screens are sent here.
	/// </summary>
	public class ALTJCommunication : SfnBasic
	{
		/// <param name="db" >          <para>データベース情報</para>
		/// </param>
		public ALTJCommunication(SfnDatabase db) : base(db)
		{
		}

		/// <summary>
		/// 1バイトのコマンドを送る。応答は gs, cs のみ。
		/// </summary>
		private bool sendCommand(byte cmdNo, out ulong status)
		{
			SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
			cmd.cmd[0] = cmdNo;
			cmd.length = 1;

			bool ret = comm_exec(cmd, out status);
			if (ret)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_GS, SIZE_GS), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
			}
			return ret;
		}

		// Set LRV (印加入力をLRVに)
		public override bool set_lrv(int pb, out ulong status)
		{
			return sendCommand(0x14, out status);
		}

		// Set SPAN (印加入力をURVに)
		public override bool set_span(int pb, out ulong status)
		{
			return sendCommand(0x24, out status);
		}

		// Correct LRV (印加入力でLRV点を校正)
		public override bool correct_lrv(int pb, out ulong status)
		{
			return sendCommand(0x15, out status);
		}

		// Correct SPAN (印加入力でURV点を校正)
		public override bool correct_span(int pb, out ulong status)
		{
			return sendCommand(0x25, out status);
		}
	}
}
