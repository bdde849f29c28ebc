/*
 * Drives a valve positioner over the SFN datalink by building SfnComm.SFNTXCMD byte commands,
 * sending them through the inherited comm_exec and, on success, parsing the reply text in
 * rxmsg.RxMsg at fixed character offsets into the AVPDatabase held in db_. Reads begin with 0xB0
 * and writes with 0xB1, followed by an option byte that picks the item; other lead bytes (0x4E,
 * 0x95, 0xEE, 0xB4 to 0xB7) start one-shot operations. Numeric items travel as FLP values: one
 * exponent byte and two mantissa bytes on send, six characters in a reply. Read flags in the
 * database mark cached items: successful reads and several writes set them, travel zero/span and
 * correction commands clear them, and the find_* methods send a read only when a flag is clear.
 */
using System;
using Selrinia.Comm.Datalink;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.AVP
{
	//---------------------------------------------------------------------------
	// Avp通信データクラス
	//---------------------------------------------------------------------------
	public class AVPCommunication : SfnBasic
	{
		#region //項目サイズ、プロパティ等
		/// <summary>
		/// Field widths in characters of the reply text. An FLP takes SIZE_FLPEXP + SIZE_FLPMANT =
		/// 6 characters, so back-to-back FLP offsets differ by 6 (RUFD cnv_in at 18, cnv_out at 24,
		/// checksum at 30), and the mantissa always starts 2 characters after its exponent.
		/// </summary>
		private const int		SIZE_FT = 2;
		private const int		SIZE_UT = 2;
		private const int		SIZE_SN = 2;
		private const int		SIZE_MT = 2;
		private const int		SIZE_FLPEXP = 2;
		private const int		SIZE_FLPMANT = 4;
		private const int		SIZE_BYTEDATA = 2;

		/// <summary>
		/// Radix arguments for Convert.ToByte; with 16 a two-character field such as "3F" parses to
		/// 63.
		/// </summary>
		private const int		BASE_IS_HEX = 16;
		private const int		BASE_IS_DEC = 10;

		//RAD 項目Indexｍ
		private const int		RAD_IDX_GS		=   16;
		/// <summary>
		/// Character offsets into the reply to the 0xB0 0x02 read. Every reply parsed in this class
		/// has gs at offset 16, and item data starts at 18; the checksum field follows the last
		/// item, here at 50 after the single-byte SN and MT fields at 40 and 42.
		/// </summary>
		private const int		RAD_IDX_FT		=   18;
		private const int		RAD_IDX_UT		=   20;
		private const int		RAD_IDX_URL		=   22;
		private const int		RAD_IDX_AUX1	=   28;
		private const int		RAD_IDX_LRL		=   34;
		private const int		RAD_IDX_SN		=   40;
		private const int		RAD_IDX_MT		=   42;
		private const int		RAD_IDX_PV1		=   44;
		private const int		RAD_IDX_CS		=   50;

		//RGPID 項目Index
		private const int		RGPID_IDX_GS		=   16;
		/// <summary>
		/// A GPID reply holds a single FLP at 18 to 23, so the checksum lands at 24.
		/// </summary>
		private const int		RGPID_IDX_GPID		=   18;
		private const int		RGPID_IDX_CS		=   24;
		/// <summary>
		/// Option bytes naming the seven gains; the same byte follows 0xB0 in read_gpid and 0xB1 in
		/// write_gpid, so read and write of one gain always address the same item.
		/// </summary>
		private const byte		RWGPID_OPTCMD_KP	=	0x40;
		private const byte		RWGPID_OPTCMD_TI	=	0x41;
		private const byte		RWGPID_OPTCMD_KD	=	0x42;
		private const byte		RWGPID_OPTCMD_GPE	=	0x43;
		private const byte		RWGPID_OPTCMD_GKP	=	0x44;
		private const byte		RWGPID_OPTCMD_GTI	=	0x45;
		private const byte		RWGPID_OPTCMD_GKD	=	0x46;

		//RSTCO 項目Index
		private const int		RSTCO_IDX_GS		=   16;
		/// <summary>
		/// Lower and upper cutoff FLPs sit back to back at 18 and 24, checksum at 30.
		/// </summary>
		private const int		RSTCO_IDX_SHUTLO	=   18;
		private const int		RSTCO_IDX_SHUTHI	=   24;
		private const int		RSTCO_IDX_CS		=   30;

		//RVTDZS 項目Index
		private const int		RVTDZS_IDX_GS		=   16;
		/// <summary>
		/// Travel zero and span FLPs at 18 and 24, checksum at 30.
		/// </summary>
		private const int		RVTDZS_IDX_VTDZ		=   18;
		private const int		RVTDZS_IDX_VTDS		=   24;
		private const int		RVTDZS_IDX_CS		=   30;

		//RPC 項目Index
		private const int		RPC_IDX_GS		=   16;
		/// <summary>
		/// Four single-byte settings, each two hex characters, at 18, 20, 22 and 24.
		/// </summary>
		private const int		RPC_IDX_ACT		=   18;
		private const int		RPC_IDX_FLOW	=   20;
		private const int		RPC_IDX_VALVE	=   22;
		private const int		RPC_IDX_CONTROL	=   24;
		private const int		RPC_IDX_CS		=   28;

		//RIP 項目Index
		private const int		RIP_IDX_GS			=   16;
		/// <summary>
		/// One FLP at 18 to 23, checksum at 24; RDS, RTVL and RST below share this layout.
		/// </summary>
		private const int		RIP_IDX_INPUT_PERCENT	=   18;
		private const int		RIP_IDX_CS			=   24;

		//RDS 項目Index
		private const int		RDS_IDX_GS			=   16;
		private const int		RDS_IDX_DRIVE_SIGNAL	=   18;
		private const int		RDS_IDX_CS			=   24;

		//RTVL 項目Index
		private const int		RTVL_IDX_GS			=   16;
		private const int		RTVL_IDX_TRAVEL		=   18;
		private const int		RTVL_IDX_CS			=   24;

		//RUFD 項目Index
		private const int		RUFD_IDX_GS			=   16;
		/// <summary>
		/// Input and output conversion FLPs for one user flow table entry, at 18 and 24.
		/// </summary>
		private const int		RUFD_IDX_CNV_IN		=   18;
		private const int		RUFD_IDX_CNV_OUT	=   24;
		private const int		RUFD_IDX_CS			=   30;
		/// <summary>
		/// The low nibble of each option byte is the table slot: 0xC0 gives 0 and 0xCF gives 15,
		/// which read_user_flow_data and write_user_flow_data use to index cnv_in and cnv_out.
		/// </summary>
		private const byte		RWUFD_OPTCMD_UFD0	=	0xC0;
		private const byte		RWUFD_OPTCMD_UFD1	=	0xC1;
		private const byte		RWUFD_OPTCMD_UFD2	=	0xC2;
		private const byte		RWUFD_OPTCMD_UFD3	=	0xC3;
		private const byte		RWUFD_OPTCMD_UFD4	=	0xC4;
		private const byte		RWUFD_OPTCMD_UFD5	=	0xC5;
		private const byte		RWUFD_OPTCMD_UFD6	=	0xC6;
		private const byte		RWUFD_OPTCMD_UFD7	=	0xC7;
		private const byte		RWUFD_OPTCMD_UFD8	=	0xC8;
		private const byte		RWUFD_OPTCMD_UFD9	=	0xC9;
		private const byte		RWUFD_OPTCMD_UFD10	=	0xCA;
		private const byte		RWUFD_OPTCMD_UFD11	=	0xCB;
		private const byte		RWUFD_OPTCMD_UFD12	=	0xCC;
		private const byte		RWUFD_OPTCMD_UFD13	=	0xCD;
		private const byte		RWUFD_OPTCMD_UFD14	=	0xCE;
		private const byte		RWUFD_OPTCMD_UFD15	=	0xCF;

		//RST 項目Index
		private const int		RST_IDX_GS		=   16;
		private const int		RST_IDX_STATUS	=   18;
		private const int		RST_IDX_CS		=   24;

		/// <summary>
		/// Typed view of db_; it returns whatever the constructor stored, so it is null after the
		/// parameterless constructor.
		/// </summary>
		public		AVPDatabase	db { get { return (AVPDatabase)this.db_; } }
		/// <summary>
		/// The database every command method reads results into and that the find_* methods consult
		/// for cached values and read flags.
		/// </summary>
		protected	AVPDatabase	db_ = null;
        #endregion

		#region イニシャライズ
		/// <summary>
		/// Leaves db_ null; every command method writes into db_, so callers must use the other
		/// constructor before sending anything.
		/// </summary>
		public AVPCommunication()
		{
		}

		/// <summary>
		/// The same database goes to SfnBasic and into db_, so base-class code and this class share
		/// one object.
		/// </summary>
		public AVPCommunication(AVPDatabase db) : base(db)
		{
			this.db_ = db;
		}
		#endregion

		#region プロテクトメソッド、プロパティ
		/// <summary>
		/// Sends 0xB0 with a gain option byte and decodes the six-character FLP at offset 18 into
		/// gpid; the public read_gpid_* wrappers store that result and set their read flag only
		/// when the exchange succeeded.
		/// </summary>
		private bool read_gpid(int pv, byte optcmd, out UInt64 status, out FLP gpid)
		{
			SfnComm.SFNTXCMD	txcmd = new SfnComm.SFNTXCMD();
			FLP					db_gpid = new FLP();

			// 0xB0 plus the option byte forms a two-byte read request.
			txcmd.cmd[0] = 0xB0;
			txcmd.cmd[1] = optcmd;
			txcmd.length = 2;

			// コマンド受信
			bool ret = this.comm_exec(txcmd, out status);
			// gs and cs are updated only on success, so a failed exchange keeps the values from
			// the last good reply.
			if (ret) {
				db_.gs		= Convert.ToByte(this.rxmsg.RxMsg.ToString(RGPID_IDX_GS, 2), BASE_IS_HEX);
				db_.cs		= Convert.ToByte(this.rxmsg.RxMsg.ToString(RGPID_IDX_CS, 2), BASE_IS_HEX);
			}

			// 結果格納
			db_gpid.exp	= sfncomm.ConvertStrToBytesNum(this.rxmsg.RxMsg.ToString(RGPID_IDX_GPID, SIZE_FLPEXP));
			db_gpid.mant = sfncomm.ConvertStrToBytesNums(this.rxmsg.RxMsg.ToString(RGPID_IDX_GPID+2, SIZE_FLPMANT));
			gpid = db_gpid;
			return ret;
		}

		/// <summary>
		/// Converts the double to an FLP, sends 0xB1, the option byte and that FLP, and hands the
		/// converted FLP back so the caller caches exactly what the device received rather than the
		/// original double.
		/// </summary>
		private bool write_gpid(int pv, byte optcmd, double gpid, out UInt64 status, out FLP db_gpid)
		{
			SfnComm.SFNTXCMD	txcmd = new SfnComm.SFNTXCMD();
			FLP	db_input_cnv =	new FLP();

			// Double2FLP fills exp and mant on this instance; only exp, mant[0] and mant[1] are
			// sent, so any rounding by the conversion is what the device stores.
			db_input_cnv.Double2FLP(gpid);
			txcmd.cmd[0] = 0xB1;
			txcmd.cmd[1] = optcmd;
			txcmd.cmd[2] = db_input_cnv.exp;
			txcmd.cmd[3] = db_input_cnv.mant[0];
			txcmd.cmd[4] = db_input_cnv.mant[1];
			// Zero byte pads the command to six bytes, matching the length set next.
			txcmd.cmd[5] = 0;
			txcmd.length = 6;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				// Write replies carry gs at 16 and the checksum straight after it at 18, unlike
				// read replies whose checksum follows the data fields.
				db_.gs = Convert.ToByte(this.rxmsg.RxMsg.ToString(16, 2), 16);
				db_.cs = Convert.ToByte(this.rxmsg.RxMsg.ToString(18, 2), 16);
			}

			// 結果書込み
			db_gpid = db_input_cnv;
			return ret;
		}

		/// <summary>
		/// Reads one user flow table entry selected by the option byte and, on success, decodes the
		/// input FLP at 18 and output FLP at 24 into slot optcmd &amp; 0x0F of cnv_in and cnv_out.
		/// </summary>
		private bool read_user_flow_data(int pv, byte optcmd, out UInt64 status)
		{
			SfnComm.SFNTXCMD	txcmd = new SfnComm.SFNTXCMD();
			// Slot number from the low nibble: 0xCA & 0x0F = 10, so UFD10 lands in cnv_in[10] and
			// cnv_out[10].
			int idx = optcmd & 0x0f;

			txcmd.cmd[0] = 0xB0;
			txcmd.cmd[1] = optcmd;
			txcmd.length = 2;

			// コマンド受信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(this.rxmsg.RxMsg.ToString(16, 2), 16);
				db_.cnv_in[idx].exp	= sfncomm.ConvertStrToBytesNum(this.rxmsg.RxMsg.ToString(RUFD_IDX_CNV_IN, SIZE_FLPEXP));
				db_.cnv_in[idx].mant	= sfncomm.ConvertStrToBytesNums(this.rxmsg.RxMsg.ToString(RUFD_IDX_CNV_IN+2, SIZE_FLPMANT));
				db_.cnv_out[idx].exp	= sfncomm.ConvertStrToBytesNum(this.rxmsg.RxMsg.ToString(RUFD_IDX_CNV_OUT, SIZE_FLPEXP));
				db_.cnv_out[idx].mant	= sfncomm.ConvertStrToBytesNums(this.rxmsg.RxMsg.ToString(RUFD_IDX_CNV_OUT+2, SIZE_FLPMANT));
				db_.cs	= Convert.ToByte(this.rxmsg.RxMsg.ToString(RUFD_IDX_CS, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// Writes one user flow table entry: 0xB1, the option byte, then the input FLP and output
		/// FLP as three bytes each, eight bytes in all.
		/// </summary>
		private bool write_user_flow_data(int pv, byte optcmd, double cnv_in, double cnv_out, out UInt64 status)
		{
			SfnComm.SFNTXCMD	txcmd = new SfnComm.SFNTXCMD();
			FLP	db_cnv_in =	new FLP();
			FLP	db_cnv_out =	new FLP();
			int idx = optcmd & 0x0f;

			// 送信パケット生成
			txcmd.cmd[0] = 0xB1;
			txcmd.cmd[1] = optcmd;
			db_cnv_in.Double2FLP(cnv_in);
			txcmd.cmd[2] = db_cnv_in.exp;
			txcmd.cmd[3] = db_cnv_in.mant[0];
			txcmd.cmd[4] = db_cnv_in.mant[1];
			db_cnv_out.Double2FLP(cnv_out);
			txcmd.cmd[5] = db_cnv_out.exp;
			txcmd.cmd[6] = db_cnv_out.mant[0];
			txcmd.cmd[7] = db_cnv_out.mant[1];
			txcmd.length = 8;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			// The cached entry is replaced with the sent FLPs only after the device accepted the
			// command, keeping the cache equal to the device.
			if (ret) {
				db_.gs = Convert.ToByte(this.rxmsg.RxMsg.ToString(16, 2), 16);
				db_.cnv_in[idx] =	db_cnv_in;
				db_.cnv_out[idx] =	db_cnv_out;
				db_.cs = Convert.ToByte(this.rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}
		#endregion

		#region Deviceコマンドプロパティ
        /// <summary>
        /// リード：alt1db データベース読出し
        /// </summary>
        /// <returns></returns>
		public bool readAltDatabase1(bool forced, int pv, out UInt64 status)
		{
			// Requests the 0xB0 0x02 block and fills several database items from it;
			// find_input_zero_span calls this when the input zero/span flag is clear.
			SfnComm.SFNTXCMD	txcmd = new SfnComm.SFNTXCMD();
			txcmd.cmd[0] = 0xB0;
			txcmd.cmd[1] = 0x02;
			txcmd.length = 2;

			// コマンド受信
			bool ret = base.comm_exec(txcmd, out status);
			if (ret) {
				// With XMode 1 the reply is not parsed here; the whole database is replaced from
				// DEdb instead, and input_zerospan_readflg is left unchanged on this path.
				if( this.rxmsg.XMode == 1 ) {
					this.db_.setDatabase( this.DEdb );
				}
				else {
					db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
					// ut_readflg is set once ut is parsed so code relying on ut can tell it came
					// from the device.
					db_.ut = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_UT, SIZE_UT), BASE_IS_HEX);
					db_.ut_readflg = true;
					// When getTypeRangeOfURL returns "1F" the URL FLP is taken from the reply at
					// 22; otherwise the reply field is ignored and url is rebuilt from get_URL
					// through Double2FLP.
					if ("1F".Equals(db_.getTypeRangeOfURL())) {
						db_.url.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RAD_IDX_URL, SIZE_FLPEXP));
						db_.url.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RAD_IDX_URL + 2, SIZE_FLPMANT));
					}
					else {
						FLP flpurl = new FLP();
						db_.url = flpurl.Double2FLP(db_.get_URL());
					}
					// input_zero is decoded from the field at offset 28 and input_span from the
					// field at offset 34.
					db_.input_zero.exp = sfncomm.ConvertStrToBytesNum(this.rxmsg.RxMsg.ToString(RAD_IDX_AUX1, SIZE_FLPEXP));
					db_.input_zero.mant = sfncomm.ConvertStrToBytesNums(this.rxmsg.RxMsg.ToString(RAD_IDX_AUX1 + 2, SIZE_FLPMANT));
					db_.input_span.exp = sfncomm.ConvertStrToBytesNum(this.rxmsg.RxMsg.ToString(RAD_IDX_LRL, SIZE_FLPEXP));
					db_.input_span.mant = sfncomm.ConvertStrToBytesNums(this.rxmsg.RxMsg.ToString(RAD_IDX_LRL + 2, SIZE_FLPMANT));
					db_.sn = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_SN, 2), 16);
					db_.mt = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_MT, 2), 16);
					db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_CS, 2), 16);
					// Marks input zero and span as cached so find_input_zero_span skips further
					// reads.
					db_.input_zerospan_readflg = true;
				}
			}
			else {
				// A failed exchange clears the flag, so the next find_input_zero_span tries the
				// read again.
				db_.input_zerospan_readflg = false;
			}
			return ret;
		}

		/// <summary>
		/// リード：GPid Kp データベース読み出し
		/// </summary>
		/// <returns></returns>
		public bool read_gpid_kp(bool forced, int pv, out UInt64 status)
		{
			// Each read_gpid_* method follows this pattern: read_gpid with its own option byte,
			// then on success store the FLP and set that gain's read flag; on failure the cached
			// gain and flag are untouched.
			FLP gpid = new FLP();						// コマンド結果 FLPデータの取得
			bool ret = this.read_gpid(pv, RWGPID_OPTCMD_KP, out status, out gpid);
			if (ret) {
				db_.gpid_kp	= gpid;
				db_.gpid_kp_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// リード：GPid Ti データベース読み出し
		/// </summary>
		/// <returns></returns>
		public bool read_gpid_ti(bool forced, int pv, out UInt64 status)
		{
			FLP gpid = new FLP();						// コマンド結果 FLPデータの取得
			bool ret = this.read_gpid(pv, RWGPID_OPTCMD_TI, out status, out gpid);
			if (ret) {
				db_.gpid_ti	= gpid;
				db_.gpid_ti_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// リード：GPid Kd データベース読み出し
		/// </summary>
		/// <returns></returns>
		public bool read_gpid_kd(bool forced, int pv, out UInt64 status)
		{
			FLP gpid = new FLP();						// コマンド結果 FLPデータの取得
			bool ret = this.read_gpid(pv, RWGPID_OPTCMD_KD, out status, out gpid);
			if (ret) {
				db_.gpid_kd	= gpid;
				db_.gpid_kd_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// リード：GPid gpe データベース読み出し
		/// </summary>
		/// <returns></returns>
		public bool read_gpid_gpe(bool forced, int pv, out UInt64 status)
		{
			FLP gpid = new FLP();						// コマンド結果 FLPデータの取得
			bool ret = this.read_gpid(pv, RWGPID_OPTCMD_GPE, out status, out gpid);
			if (ret) {
				db_.gpid_gpe	= gpid;
				db_.gpid_gpe_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// リード：GPid gkp データベース読み出し
		/// </summary>
		/// <returns></returns>
		public bool read_gpid_gkp(bool forced, int pv, out UInt64 status)
		{
			FLP gpid = new FLP();						// コマンド結果 FLPデータの取得
			bool ret = this.read_gpid(pv, RWGPID_OPTCMD_GKP, out status, out gpid);
			if (ret) {
				db_.gpid_gkp	= gpid;
				db_.gpid_gkp_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// リード：GPid gti データベース読み出し
		/// </summary>
		/// <returns></returns>
		public bool read_gpid_gti(bool forced, int pv, out UInt64 status)
		{
			// Status passes through a local and is copied out after the result is stored; the
			// caller sees the same value read_gpid produced.
			UInt64 risk;
			
			FLP gpid = new FLP();						// コマンド結果 FLPデータの取得
			bool ret = this.read_gpid(pv, RWGPID_OPTCMD_GTI, out risk, out gpid);
			if (ret) {
				db_.gpid_gti	= gpid;
				db_.gpid_gti_readflg = true;
			}
			status = risk;
			return ret;
		}

		/// <summary>
		/// リード：GPid gkd データベース読み出し
		/// </summary>
		/// <returns></returns>
		public bool read_gpid_gkd(bool forced, int pv, out UInt64 status)
		{
			FLP gpid = new FLP();						// コマンド結果 FLPデータの取得
			bool ret = this.read_gpid(pv, RWGPID_OPTCMD_GKD, out status, out gpid);
			if (ret) {
				db_.gpid_gkd	= gpid;
				db_.gpid_gkd_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// リード：切換位置範囲計測・設定を読み出し
		///    現在の切換位置範囲を読み出す。
		/// </summary>
		/// <returns></returns>
		public bool read_travel_cut_off(bool forced, int pv, out UInt64 status)
		{
			// 0xB0 0x47 reads the lower and upper cutoff FLPs at 18 and 24; write_travel_cut_off
			// uses the same option byte with 0xB1.
			SfnComm.SFNTXCMD	txcmd = new SfnComm.SFNTXCMD();
			txcmd.cmd[0] = 0xB0;
			txcmd.cmd[1] = 0x47;
			txcmd.length = 2;

			// コマンド受信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.shut_lo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RSTCO_IDX_SHUTLO, SIZE_FLPEXP));
				db_.shut_lo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RSTCO_IDX_SHUTLO+2, SIZE_FLPMANT));
				db_.shut_hi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RSTCO_IDX_SHUTHI, SIZE_FLPEXP));
				db_.shut_hi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RSTCO_IDX_SHUTHI+2, SIZE_FLPMANT));
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSTCO_IDX_CS, 2), 16);
				// Set only on success; find_travel_cut_off relies on this to skip the read next
				// time.
				db_.shut_lohi_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// リード：切換位置ゼロスパン計測・設定を読み出し
		///   現在の切換位置ゼロスパンを読み出す。
		/// </summary>
		/// <returns></returns>
		public bool read_travel_zero_span(bool forced, int pv, out UInt64 status)
		{
			// 0xB0 0x48 reads travel zero and span; write_travel_zero_span uses 0x48 with 0xB1.
			SfnComm.SFNTXCMD	txcmd = new SfnComm.SFNTXCMD();
			txcmd.cmd[0] = 0xB0;
			txcmd.cmd[1] = 0x48;
			txcmd.length = 2;

			// コマンド受信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.vtd_zero.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RVTDZS_IDX_VTDZ, SIZE_FLPEXP));
				db_.vtd_zero.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RVTDZS_IDX_VTDZ+2, SIZE_FLPMANT));
				db_.vtd_span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RVTDZS_IDX_VTDS, SIZE_FLPEXP));
				db_.vtd_span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RVTDZS_IDX_VTDS+2, SIZE_FLPMANT));
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RVTDZS_IDX_CS, 2), 16);
				// Cached until set_travel_zero, set_travel_span or a correct_travel_* command
				// clears the flag.
				db_.vtd_zerospan_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// リード：ポジショナ構成・設定を読み出し
		///   現在の取付条件( PV値, 項目 3 ), 弁特性( PV値, 項目 4 ), 制御構成( PV値, 項目 5 )を読み出す。
		/// </summary>
		/// <returns></returns>
		public bool read_positioner_conf(bool forced, int pv, out UInt64 status)
		{
			// 0xB0 0x49 reads four one-byte settings; the control byte is then normalized before
			// caching.
			SfnComm.SFNTXCMD	txcmd = new SfnComm.SFNTXCMD();
			txcmd.cmd[0] = 0xB0;
			txcmd.cmd[1] = 0x49;
			txcmd.length = 2;

			// コマンド受信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.p_a_action = Convert.ToByte(rxmsg.RxMsg.ToString(RPC_IDX_ACT, SIZE_BYTEDATA), BASE_IS_HEX);
				db_.flow_chara = Convert.ToByte(rxmsg.RxMsg.ToString(RPC_IDX_FLOW, SIZE_BYTEDATA), BASE_IS_HEX);
				db_.valve_chara = Convert.ToByte(rxmsg.RxMsg.ToString(RPC_IDX_VALVE, SIZE_BYTEDATA), BASE_IS_HEX);
				db_.control_conf = Convert.ToByte(rxmsg.RxMsg.ToString(RPC_IDX_CONTROL, SIZE_BYTEDATA), BASE_IS_HEX);

				// 制御構成確認／自動設定
				byte controlconf = (byte)(db_.control_conf & 0xf8);
				controlconf = (byte)(controlconf>>0x03);
				byte plconf = (byte)(db_.control_conf & 0x07);
				// When the upper field is not 1 and the lower field exceeds 2, the lower field is
				// forced to 0. Example: 0x13 gives upper 2, lower 3, so control_conf becomes 2 <<
				// 3 = 0x10; 0x0B gives upper 1, lower 3 and is kept.
				if( (controlconf != 0x01) && (plconf > 0x02) ) {
					controlconf = (byte)(controlconf<<0x03);
					plconf = 0x00;
					db_.control_conf = (byte)(controlconf + plconf);
				}
				
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPC_IDX_CS, 2), 16);
				db_.pg_conf_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// リード：入力四値　読み出し
		/// </summary>
		/// <param name="input">読み出した四値</param>
		/// <returns></returns>
		public bool read_input_percent(int pv, out UInt64 status, out float input)
		{
			// Returns the value directly instead of caching it; input starts at 0 so a failed
			// exchange yields 0f.
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			FLP input_flp = new FLP();
			input = 0f;
			
			txcmd.cmd[0] = 0xB0;
			txcmd.cmd[1] = 0x86;
			txcmd.length = 2;

			// コマンド受信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RIP_IDX_GS, 2), BASE_IS_HEX);
				input_flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RIP_IDX_INPUT_PERCENT, SIZE_FLPEXP));
				input_flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RIP_IDX_INPUT_PERCENT + 2, SIZE_FLPMANT));
				// The FLP is converted to double and narrowed to float for the out parameter.
				input = (float)(input_flp.FLP2Double());
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RIP_IDX_CS, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// リード：駆動信号　読み出し
		/// </summary>
		/// <param name="signal">読み出した駆動信号</param>
		/// <returns></returns>
		public bool read_drive_signal(int pv, out UInt64 status, out float signal)
		{
			// Same flow as read_input_percent with option byte 0x87; signal is 0f on failure.
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			FLP signal_flp = new FLP();
			signal = 0f;
			
			txcmd.cmd[0] = 0xB0;
			txcmd.cmd[1] = 0x87;
			txcmd.length = 2;

			// コマンド受信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDS_IDX_GS, 2), BASE_IS_HEX);
				signal_flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDS_IDX_DRIVE_SIGNAL, SIZE_FLPEXP));
				signal_flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDS_IDX_DRIVE_SIGNAL + 2, SIZE_FLPMANT));
				signal = (float)(signal_flp.FLP2Double());
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RDS_IDX_CS, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// リード：シャフト作動量　読み出し
		/// </summary>
		/// <param name="travel">読み出したシャフト作動量</param>
		/// <returns></returns>
		public bool read_travel(int pv, out UInt64 status, out float travel)
		{
			// Same flow with option byte 0x88; travel is 0f on failure.
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			FLP travel_flp = new FLP();
			travel = 0f;
			
			txcmd.cmd[0] = 0xB0;
			txcmd.cmd[1] = 0x88;
			txcmd.length = 2;

			// コマンド受信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RTVL_IDX_GS, 2), BASE_IS_HEX);
				travel_flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RTVL_IDX_TRAVEL, SIZE_FLPEXP));
				travel_flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RTVL_IDX_TRAVEL + 2, SIZE_FLPMANT));
				travel = (float)(travel_flp.FLP2Double());
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RTVL_IDX_CS, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// リード：ユーザ流量データ( UFD0 ～ UFD15 )を読み出し
		/// </summary>
		/// <returns></returns>
		public bool read_user_flow_data0(bool forced, int pv, out UInt64 status)
		{
			// Each read_user_flow_dataN passes its own option byte 0xC0 + N, so the slot index
			// follows from the method called; forced is not passed on.
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD0, out status);
		}
		public bool read_user_flow_data1(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD1, out status);
		}
		public bool read_user_flow_data2(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD2, out status);
		}
		public bool read_user_flow_data3(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD3, out status);
		}
		public bool read_user_flow_data4(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD4, out status);
		}
		public bool read_user_flow_data5(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD5, out status);
		}
		public bool read_user_flow_data6(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD6, out status);
		}
		public bool read_user_flow_data7(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD7, out status);
		}
		public bool read_user_flow_data8(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD8, out status);
		}
		public bool read_user_flow_data9(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD9, out status);
		}
		public bool read_user_flow_data10(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD10, out status);
		}
		public bool read_user_flow_data11(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD11, out status);
		}
		public bool read_user_flow_data12(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD12, out status);
		}
		public bool read_user_flow_data13(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD13, out status);
		}
		public bool read_user_flow_data14(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD14, out status);
		}
		public bool read_user_flow_data15(bool forced, int pv, out UInt64 status)
		{
			return this.read_user_flow_data(pv, RWUFD_OPTCMD_UFD15, out status);
		}

		/// <summary>
		/// ライト：GPid Kp データベース書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_gpid_kp(int pv, double gpid, out UInt64 status)
		{
			// Each write_gpid_* method writes through write_gpid and, on success, caches the
			// converted FLP and sets the gain's read flag, so a later read is not needed to know
			// the device value.
			FLP db_gpid =	new FLP();
			bool ret = this.write_gpid(pv, RWGPID_OPTCMD_KP, gpid, out status, out db_gpid);
			if (ret) {
				db_.gpid_kp	= db_gpid;
				db_.gpid_kp_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// ライト：GPid Ti データベース書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_gpid_ti(int pv, double gpid, out UInt64 status)
		{
			FLP db_gpid =	new FLP();
			bool ret = this.write_gpid(pv, RWGPID_OPTCMD_TI, gpid, out status, out db_gpid);
			if (ret) {
				db_.gpid_ti	= db_gpid;
				db_.gpid_ti_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// ライト：GPid Kd データベース書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_gpid_kd(int pv, double gpid, out UInt64 status)
		{
			FLP db_gpid =	new FLP();
			bool ret = this.write_gpid(pv, RWGPID_OPTCMD_KD, gpid, out status, out db_gpid);
			if (ret) {
				db_.gpid_kd	= db_gpid;
				db_.gpid_kd_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// ライト：GPid Gpe データベース書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_gpid_gpe(int pv, double gpid, out UInt64 status)
		{
			FLP db_gpid =	new FLP();
			bool ret = this.write_gpid(pv, RWGPID_OPTCMD_GPE, gpid, out status, out db_gpid);
			if (ret) {
				db_.gpid_gpe	= db_gpid;
				db_.gpid_gpe_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// ライト：GPid Gkp データベース書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_gpid_gkp(int pv, double gpid, out UInt64 status)
		{
			FLP db_gpid =	new FLP();
			bool ret = this.write_gpid(pv, RWGPID_OPTCMD_GKP, gpid, out status, out db_gpid);
			if (ret) {
				db_.gpid_gkp	= db_gpid;
				db_.gpid_gkp_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// ライト：GPid Gti データベース書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_gpid_gti(int pv, double gpid, out UInt64 status)
		{
			FLP db_gpid =	new FLP();
			bool ret = this.write_gpid(pv, RWGPID_OPTCMD_GTI, gpid, out status, out db_gpid);
			if (ret) {
				db_.gpid_gti	= db_gpid;
				db_.gpid_gti_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// ライト：GPid Gkd データベース書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_gpid_gkd(int pv, double gpid, out UInt64 status)
		{
			FLP db_gpid =	new FLP();
			bool ret = this.write_gpid(pv, RWGPID_OPTCMD_GKD, gpid, out status, out db_gpid);
			if (ret) {
				db_.gpid_gkd	= db_gpid;
				db_.gpid_gkd_readflg = true;
			}
			return ret;
		}

		/// <summary>
		/// ライト：切換位置範囲計測・設定　書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_travel_cut_off(int pv, double shut_lo, double shut_hi, out UInt64 status)
		{
			// 0xB1 0x47 sends lower then upper cutoff as FLPs; on success the cache takes the
			// converted values.
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			FLP shut_Lo =	new FLP();
			FLP shut_Hi =	new FLP();

			shut_Lo.Double2FLP(shut_lo);
			shut_Hi.Double2FLP(shut_hi);
			// 送信パケット生成
			txcmd.cmd[0] = 0xB1;
			txcmd.cmd[1] = 0x47;
			txcmd.cmd[2] = shut_Lo.exp;
			txcmd.cmd[3] = shut_Lo.mant[0];
			txcmd.cmd[4] = shut_Lo.mant[1];
			txcmd.cmd[5] = shut_Hi.exp;
			txcmd.cmd[6] = shut_Hi.mant[0];
			txcmd.cmd[7] = shut_Hi.mant[1];
			txcmd.length = 8;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.shut_lo = shut_Lo;
				db_.shut_hi = shut_Hi;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// ライト：切換位置ゼロスパン計測・設定　書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_travel_zero_span(int pv, double zero, double span, out UInt64 status)
		{
			// 0xB1 0x48 sends travel zero then span; on success the cache takes the converted
			// values and the read flag is set.
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			FLP db_zero =	new FLP();
			FLP db_span =	new FLP();
			db_zero.Double2FLP(zero);
			db_span.Double2FLP(span);
			// 送信パケット生成
			txcmd.cmd[0] = 0xB1;
			txcmd.cmd[1] = 0x48;
			txcmd.cmd[2] = db_zero.exp;
			txcmd.cmd[3] = db_zero.mant[0];
			txcmd.cmd[4] = db_zero.mant[1];
			txcmd.cmd[5] = db_span.exp;
			txcmd.cmd[6] = db_span.mant[0];
			txcmd.cmd[7] = db_span.mant[1];
			txcmd.length = 8;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.vtd_zero = db_zero;
				db_.vtd_span = db_span;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
				db_.vtd_zerospan_readflg = true;	// 初期化完了！
			}
			return ret;
		}

		/// <summary>
		/// ライト：ポジショナ構成・設定　書き込み
		/// </summary>
		/// <returns></returns>
		public bool write_positioner_conf(int pv, byte act, byte flow, byte valve, byte control, out UInt64 status)
		{
			// Bytes are sent exactly as given, but the cached control_conf goes through the same
			// normalization as read_positioner_conf, so the cache can differ from the byte that
			// was sent.
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			txcmd.cmd[0] = 0xB1;
			txcmd.cmd[1] = 0x49;
			txcmd.cmd[2] = act;
			txcmd.cmd[3] = flow;
			txcmd.cmd[4] = valve;
			txcmd.cmd[5] = control;
			txcmd.length = 6;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.p_a_action = act;
				db_.flow_chara = flow;
				db_.valve_chara = valve;
				db_.control_conf = control;

				// 制御構成確認／自動設定
				byte controlconf = (byte)(db_.control_conf & 0xf8);
				controlconf = (byte)(controlconf>>0x03);
				byte plconf = (byte)(db_.control_conf & 0x07);
				// Same rule as on read: upper field not 1 and lower field above 2 resets the lower
				// field to 0.
				if( (controlconf != 0x01) && (plconf > 0x02) ) {
					controlconf = (byte)(controlconf<<0x03);
					plconf = 0x00;
					db_.control_conf = (byte)(controlconf + plconf);
				}
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// ライト：入力ゼロスパン設定
		///    現在の入力ゼロスパンを設定する。
		/// </summary>
		/// <param name="zero">入力ゼロを指定する。</param>
		/// <param name="span">入力スパンを指定する。</param>
		/// <returns></returns>
		public bool write_input_zero_span(int pv, double zero, double span, out UInt64 status)
		{
			// 0xB1 0x4A sends input zero then span; on success input_zero and input_span take the
			// converted FLPs.
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			FLP db_zero =	new FLP();
			FLP db_span =	new FLP();
			db_zero.Double2FLP(zero);
			db_span.Double2FLP(span);
			// 送信パケット生成
			txcmd.cmd[0] = 0xB1;
			txcmd.cmd[1] = 0x4A;
			txcmd.cmd[2] = db_zero.exp;
			txcmd.cmd[3] = db_zero.mant[0];
			txcmd.cmd[4] = db_zero.mant[1];
			txcmd.cmd[5] = db_span.exp;
			txcmd.cmd[6] = db_span.mant[0];
			txcmd.cmd[7] = db_span.mant[1];
			txcmd.length = 8;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.input_zero = db_zero;
				db_.input_span = db_span;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// ライト：ユーザ流量データ( UFD0 ～ UFD15 )を書き込み
		/// </summary>
		/// <param name="cnv_in">変換元流量を指定する</param>
		/// <param name="cnv_out">変換先流量を指定する</param>
		/// <returns></returns>
		public bool write_user_flow_data0(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			// Each write_user_flow_dataN passes option byte 0xC0 + N, which write_user_flow_data
			// masks to slot N.
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD0, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data1(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD1, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data2(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD2, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data3(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD3, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data4(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD4, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data5(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD5, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data6(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD6, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data7(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD7, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data8(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD8, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data9(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD9, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data10(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD10, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data11(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD11, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data12(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD12, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data13(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD13, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data14(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD14, cnv_in, cnv_out, out status);
		}
		public bool write_user_flow_data15(int pv, double cnv_in, double cnv_out, out UInt64 status)
		{
			return this.write_user_flow_data(pv,RWUFD_OPTCMD_UFD15, cnv_in, cnv_out, out status);
		}
		#endregion

		#region 特殊コマンドプロパティ
		/// <summary>
		/// 自動設定：
		///    自動設定を実行した結果を EEPROM に書下げ設定する。
		/// </summary>
		/// <returns></returns>
		public bool auto_setup(int pv, out UInt64 status)
		{
			// A one-byte command 0x4E with no option byte; only gs and cs are updated from the
			// reply.
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			txcmd.cmd[0] = 0x4E;
			txcmd.length = 1;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// 初期化回復
		///  ポジショナ初期化回復を実行する。
		/// </summary>
		/// <returns></returns>
		public bool initial_data_recovery(int pv, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			// One-byte command 0x95; only gs and cs are taken from the reply, and no read flag is
			// changed.
			txcmd.cmd[0] = 0x95;
			txcmd.length = 1;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
		   }
			return ret;
		}

		/// <summary>
		/// ユーザデータ保存
		/// </summary>
		/// <returns></returns>
		public bool user_data_save(int pv, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			// 0xB1 with option 0x30; the reply carries only gs and cs.
			txcmd.cmd[0] = 0xB1;
			txcmd.cmd[1] = 0x30;
			txcmd.length = 2;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// ダミー入力四値設定
		/// </summary>
		/// <param name="input">ダミー入力値を指定する。</param>
		/// <returns></returns>
		public bool set_dummy_input_percent(int pv, double input, out UInt64 status)
		{
			// 0xB6 with option 0x86, the same item byte read_input_percent uses, followed by the
			// FLP and a zero pad byte to length 6; clr_dummy_input_percent sends 0xB7 with the
			// same option byte.
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			FLP input_flp = new FLP();
			
			input_flp.Double2FLP(input);
			txcmd.cmd[0] = 0xB6;
			txcmd.cmd[1] = 0x86;
			txcmd.cmd[2] = input_flp.exp;
			txcmd.cmd[3] = input_flp.mant[0];
			txcmd.cmd[4] = input_flp.mant[1];
			txcmd.cmd[5] = 0;
			txcmd.length = 6;
			
			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// ダミー入力四値クリア
		/// </summary>
		/// <returns></returns>
		public bool clr_dummy_input_percent(int pv, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			
			// Two-byte 0xB7 0x86 with no value.
			txcmd.cmd[0] = 0xB7;
			txcmd.cmd[1] = 0x86;
			txcmd.length = 2;
			
			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// ダミー駆動信号設定
		/// </summary>
		/// <param name="signal">ダミー駆動信号を指定する。</param>
		/// <returns></returns>
		public bool set_dummy_drive_signal(int pv, double signal, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			FLP signal_flp = new FLP();
			
			// 0xB6 with the drive signal option byte 0x87, FLP value and pad byte.
			signal_flp.Double2FLP(signal);
			txcmd.cmd[0] = 0xB6;
			txcmd.cmd[1] = 0x87;
			txcmd.cmd[2] = signal_flp.exp;
			txcmd.cmd[3] = signal_flp.mant[0];
			txcmd.cmd[4] = signal_flp.mant[1];
			txcmd.cmd[5] = 0;
			txcmd.length = 6;
			
			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// ダミー駆動信号クリア
		/// </summary>
		/// <returns></returns>
		public bool clr_dummy_drive_signal(int pv, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			
			// 0xB7 0x87 with no value.
			txcmd.cmd[0] = 0xB7;
			txcmd.cmd[1] = 0x87;
			txcmd.length = 2;
			
			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// シャフト作動量ゼロ設定
		/// </summary>
		/// <returns></returns>
		public bool set_travel_zero(int pv, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			
			// Two-byte 0xB4 0x82; on success the travel zero/span and cutoff flags are cleared.
			txcmd.cmd[0] = 0xB4;
			txcmd.cmd[1] = 0x82;
			txcmd.length = 2;
			
			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
				// Clearing both flags makes find_travel_zero_span and find_travel_cut_off read
				// fresh values from the device on their next call.
				db_.vtd_zerospan_readflg = false;
				db_.shut_lohi_readflg = false;
			}
			return ret;
		}

		/// <summary>
		/// シャフト作動量スパン設定
		/// </summary>
		/// <returns></returns>
		public bool set_travel_span(int pv, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			
			// 0xB4 0x83; clears the same two flags as set_travel_zero on success.
			txcmd.cmd[0] = 0xB4;
			txcmd.cmd[1] = 0x83;
			txcmd.length = 2;
			
			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
				db_.vtd_zerospan_readflg = false;
				db_.shut_lohi_readflg = false;
			}
			return ret;
		}

		/// <summary>
		/// correct_input_4mA
		/// </summary>
		/// <returns></returns>
		public bool correct_input_4mA(int pv, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			
			// Two-byte 0xB5 0x80 with no value; only gs and cs are updated.
			txcmd.cmd[0] = 0xB5;
			txcmd.cmd[1] = 0x80;
			txcmd.length = 2;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// correct_input_20mA
		/// </summary>
		/// <returns></returns>
		public bool correct_input_20mA(int pv, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			// 0xB5 0x81, handled the same way as correct_input_4mA.
			txcmd.cmd[0] = 0xB5;
			txcmd.cmd[1] = 0x81;
			txcmd.length = 2;
			
			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
			}
			return ret;
		}

		/// <summary>
		/// 切換点調整( 切替バルブ閉 ) 
		/// </summary>
		/// <returns></returns>
		public bool correct_travel_zero(int pv, byte degree, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			// 0xB5 0x82 with the degree byte and a zero pad byte, four bytes in all; on success
			// the travel flags are cleared.
			txcmd.cmd[0] = 0xB5;
			txcmd.cmd[1] = 0x82;
			txcmd.cmd[2] = degree;
			txcmd.cmd[3] = 0;
			txcmd.length = 4;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
				// Forces the cached travel zero/span and cutoff values to be read again.
				db_.vtd_zerospan_readflg = false;
				db_.shut_lohi_readflg = false;
			}
			return ret;
		}

		/// <summary>
		/// 切換点調整( 切替バルブ開 )
		/// </summary>
		/// <returns></returns>
		public bool correct_travel_span(int pv, byte degree, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			// 0xB5 0x83 with degree and pad byte; clears the same flags on success.
			txcmd.cmd[0] = 0xB5;
			txcmd.cmd[1] = 0x83;
			txcmd.cmd[2] = degree;
			txcmd.cmd[3] = 0;
			txcmd.length = 4;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
				db_.vtd_zerospan_readflg = false;
				db_.shut_lohi_readflg = false;
			}
			return ret;
		}

		/// <summary>
		/// 全初期化回復
		///  ポジショナ全初期化回復を実行する。
		/// </summary>
		/// <returns></returns>
		public bool initial_data_recovery_f(int pv, out UInt64 status)
		{
			SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
			// One-byte command 0xEE; like initial_data_recovery it only updates gs and cs.
			txcmd.cmd[0] = 0xEE;
			txcmd.length = 1;

			// コマンド送信
			bool ret = this.comm_exec(txcmd, out status);
			if (ret) {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, 2), BASE_IS_HEX);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
		   }
			return ret;
		}
		#endregion

		#region データベースチェック処理
		/// <summary>
		/// 入力ゼロスパンデータベースを読み出し
		/// </summary>
		/// <returns></returns>
		public bool find_input_zero_span(int pv, out UInt64 status)
		{
			// Returns true without contacting the device when the cache is valid; ret stays true
			// unless a read runs and fails.
			bool ret = true;
			// A null input_zero, or one whose FLP2SFNString is "", is replaced with a new FLP
			// before the flag check, so later code has an object to work with.
			if (db_.input_zero == null || "".Equals(db_.input_zero.FLP2SFNString())) {
				db_.input_zero = new FLP();
			}
			// Reads the 0xB0 0x02 block only when the flag is clear; that read sets the flag on a
			// parsed reply and clears it on failure.
			if (!db_.input_zerospan_readflg) {
				ret = readAltDatabase1( true, pv, out status );
			}
			else {
				// Status must be assigned on every path because it is an out parameter; the cached
				// path reports 0.
				status = 0x0000000000000000;
			}
			return ret;
		}

		/// <summary>
		/// 切換位置ゼロスパンデータベースを読み出し
		/// </summary>
		/// <returns></returns>
		public bool find_travel_zero_span(int pv, out UInt64 status)
		{
			bool ret = true;
			// Replaces null or empty zero and span FLPs before deciding whether a device read is
			// needed.
			if (db_.vtd_zero == null || "".Equals(db_.vtd_zero.FLP2SFNString())) {
				db_.vtd_zero = new FLP();
			}
			if (db_.vtd_span == null || "".Equals(db_.vtd_span.FLP2SFNString())) {
				db_.vtd_span = new FLP();
			}
			// A clear flag sends read_travel_zero_span, which sets the flag only on success, so a
			// failure leads to another attempt next call.
			if (!db_.vtd_zerospan_readflg) {
				ret = this.read_travel_zero_span( true, 1, out status );
			}
			else {
				status = 0x0000000000000000;
			}
			return ret;
		}

		/// <summary>
		/// 切換位置範囲データベースを読み出し
		/// </summary>
		/// <returns></returns>
		public bool find_travel_cut_off(int pv, out UInt64 status)
		{
			bool ret = true;
			// Same preparation for the lower and upper cutoff FLPs.
			if (db_.shut_lo == null || "".Equals(db_.shut_lo.FLP2SFNString())) {
				db_.shut_lo = new FLP();
			}
			if (db_.shut_hi == null || "".Equals(db_.shut_hi.FLP2SFNString())) {
				db_.shut_hi = new FLP();
			}
			// A clear flag triggers read_travel_cut_off; otherwise the cached values stand and
			// status is 0.
			if (!db_.shut_lohi_readflg) {
				ret = this.read_travel_cut_off( true, 1, out status );
			}
			else {
				status = 0x0000000000000000;
			}
			return ret;
		}
		#endregion
		
	}
}
