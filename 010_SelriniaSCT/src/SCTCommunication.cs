/*
 * Builds request frames for the device link, sends each one through the inherited comm_exec, and
 * copies fields from the reply's hex text into the shared db_ cache. Each request method follows
 * the same order: fill cmd.cmd with one or two command bytes plus any payload, set cmd.length,
 * call comm_exec, and read rxmsg.RxMsg only when that call returns true. Reads decode fixed-offset
 * fields, including three-byte FLP values, and set the matching readflg flags. Writes instead copy
 * their own arguments into db_ once the exchange succeeds. Each method reads rxmsg straight after
 * its own comm_exec call, so its offsets must match that command's reply layout.
 */
using System;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.SCT
{
    /// <summary>
    /// SCT通信用コマンドクラス
    /// </summary>
    /// <remarks>
    /// SCT通信用コマンドを定義しています
    /// </remarks>
    public class SCTCommunication : SfnBasic
    {

        #region 定数
		
		/// <summary>
		/// Lengths passed to RxMsg.ToString count hex characters, two per byte. So SIZE_2 is one
		/// byte, SIZE_4 two bytes (the mant part of an FLP), SIZE_6 three bytes (a full FLP value:
		/// exp plus two mant bytes, or a six-character serial), and SIZE_8 four bytes. SIZE_2 also
		/// appears as a byte count for cmd.length and as a loop bound of 2.
		/// </summary>
		private const int SIZE_2 = 2;
		private const int SIZE_4 = 4;
		private const int SIZE_6 = 6;
		private const int SIZE_8 = 8;
		
		/// <summary>
		/// Character offsets into the reply text for readExtSecondVal. Every layout in this class
		/// starts its first field at offset 16, which is the ninth byte. An FLP value fills 6
		/// characters, so here the value covers 18 to 23 and the cs byte follows at 24.
		/// </summary>
		private const int RSV_IDX_GS = 16;
		private const int RSV_IDX_SECOND_VARIABLE = 18;
		private const int RSV_IDX_CS = 24;
		
		/// <summary>
		/// Offsets used by readLowflowCutoff: lfcm is one byte at 18, lfcv an FLP at 20 to 25, and
		/// the auxiliary value 8 characters (four bytes) at 26 to 33, so cs lands at 34.
		/// writeLowflowCutoff reuses only RLF_IDX_GS.
		/// </summary>
		private const int RLF_IDX_GS = 16;
		private const int RLF_IDX_LFCM = 18;
		private const int RLF_IDX_LFCV = 20;
		private const int RLF_IDX_LFC_AUX_VALUE = 26;
		private const int RLF_IDX_CS = 34;
		
		/// <summary>
		/// Layout for read_conf_damp: a single byte at 18, then cs at 20.
		/// </summary>
		private const int RCD_IDX_GS = 16;
		private const int RCD_IDX_CONF_DAMP = 18;
		private const int RCD_IDX_CS = 20;
		
		/// <summary>
		/// Layout for read_eu: eu is one byte at 18, then two FLP values 6 characters apart (20 and
		/// 26), so cs falls at 32.
		/// </summary>
		private const int RDU_IDX_GS = 16;
		private const int RDU_IDX_EU = 18;
		private const int RDU_IDX_EULO = 20;
		private const int RDU_IDX_EUHI = 26;
		private const int RDU_IDX_CS = 32;
		
		/// <summary>
		/// Same numbers as the RDU group. The write and calibrate methods that get no payload back
		/// read only WEU_IDX_GS and the two characters after it. In their replies cs is therefore
		/// taken at 18, not at WEU_IDX_CS.
		/// </summary>
		private const int WEU_IDX_GS = 16;
		private const int WEU_IDX_EU = 18;
		private const int WEU_IDX_EULO = 20;
		private const int WEU_IDX_EUHI = 26;
		private const int WEU_IDX_CS = 32;
		
		/// <summary>
		/// Layout for correct_input, correct_lrv and correct_span: just gs at 16 and cs at 18, with
		/// no payload between them.
		/// </summary>
		private const int COR_IDX_GS = 16;
		private const int COR_IDX_CS = 18;
		
		/// <summary>
		/// Layout parsed by set_lrv and set_span when Mode equals DP_MODE_ANALOG. The serial is 6
		/// characters at 20, lrv and span are FLPs at 26 and 32, and the tag runs 16 characters (8
		/// bytes) from 40 to 55. sw_ver, mx and cs then follow at 56, 58 and 60.
		/// </summary>
		private const int SLRV_IDX_ANA_GS = 16;
		private const int SLRV_IDX_ANA_TYPE_RANGE = 18;
		private const int SLRV_IDX_ANA_SERIAL_NO = 20;
		private const int SLRV_IDX_ANA_LRV = 26;
		private const int SLRV_IDX_ANA_SPAN = 32;
		private const int SLRV_IDX_ANA_CONF_DAMP = 38;
		private const int SLRV_IDX_ANA_TAG = 40;
		private const int SLRV_IDX_ANA_SW_VER = 56;
		private const int SLRV_IDX_ANA_MX = 58;
		private const int SLRV_IDX_ANA_CS = 60;
		
		/// <summary>
		/// Shorter layout for set_lrv and set_span in any other Mode: lrv and span FLPs at 18 and
		/// 24, then cs at 30.
		/// </summary>
		private const int SLRV_IDX_DE_GS = 16;
		private const int SLRV_IDX_DE_LRV = 18;
		private const int SLRV_IDX_DE_SPAN = 24;
		private const int SLRV_IDX_DE_CS = 30;
		
		/// <summary>
		/// Layout for read_pp_basic_database: tr is one byte at 18, six FLP values sit 6 characters
		/// apart from 20 through 50, and mode is 4 characters (two bytes) at 56 to 59, so cs is at
		/// 60.
		/// </summary>
		private const int RPPB_IDX_GS = 16;
		private const int RPPB_IDX_TR = 18;
		private const int RPPB_IDX_URL = 20;
		private const int RPPB_IDX_SRL = 26;
		private const int RPPB_IDX_LRV = 32;
		private const int RPPB_IDX_SPAN = 38;
		private const int RPPB_IDX_REF = 44;
		private const int RPPB_IDX_ELV = 50;
		private const int RPPB_IDX_MODE = 56;
		private const int RPPB_IDX_CS = 60;
		
		
		/// <summary>
		/// Layout for read_pp_lrvspan: two FLPs at 18 and 24, then cs at 30.
		/// </summary>
		private const int RPLS_IDX_GS = 16;
		private const int RPLS_IDX_LRV = 18;
		private const int RPLS_IDX_SPAN = 24;
		private const int RPLS_IDX_CS = 30;
		
		/// <summary>
		/// Layout for read_second_status: a 6-character (three-byte) status at 18, then cs at 24.
		/// </summary>
		private const int RSS_IDX_GS = 16;
		private const int RSS_IDX_STATUS = 18;
		private const int RSS_IDX_CS = 24;
		
		/// <summary>
		/// Layout for read_pp_input: one FLP at 18, then cs at 24.
		/// </summary>
		private const int RPPI_IDX_GS = 16;
		private const int RPPI_IDX_INPUT = 18;
		private const int RPPI_IDX_CS = 24;
		
		/// <summary>
		/// Layout for read_pp_reference: one FLP at 18, then cs at 24.
		/// </summary>
		private const int RPPR_IDX_GS = 16;
		private const int RPPR_IDX_REF = 18;
		private const int RPPR_IDX_CS = 24;
		
		/// <summary>
		/// Layout for read_pp_elevation: one FLP at 18, then cs at 24.
		/// </summary>
		private const int RPPE_IDX_GS = 16;
		private const int RPPE_IDX_ELV = 18;
		private const int RPPE_IDX_CS = 24;
		
		/// <summary>
		/// Layout for read_pt_basic_database: tr at 18, serial as an FLP at 20, single bytes sv,
		/// ms, un and sn at 26 to 33, and FLPs every 6 characters from 34, with cs at 76.
		/// RPTB_IDX_ELV (64, 0x40) and RPTB_IDX_CJT (70, 0x46) are also used as the second command
		/// byte in read_pp_basic_database and read_second_status. Changing either value therefore
		/// changes those requests too.
		/// </summary>
		private const int RPTB_IDX_GS = 16;
		private const int RPTB_IDX_TR = 18;
		private const int RPTB_IDX_SERIAL = 20;
		private const int RPTB_IDX_SV = 26;
		private const int RPTB_IDX_MS = 28;
		private const int RPTB_IDX_UN = 30;
		private const int RPTB_IDX_SN = 32;
		private const int RPTB_IDX_URL = 34;
		private const int RPTB_IDX_LRL = 40;
		private const int RPTB_IDX_LRV = 46;
		private const int RPTB_IDX_SPAN = 52;
		private const int RPTB_IDX_REF = 58;
		private const int RPTB_IDX_ELV = 64;
		private const int RPTB_IDX_CJT = 70;
		private const int RPTB_IDX_CS = 76;
		
		
		/// <summary>
		/// Layout for read_pt_lrvspan: two FLPs at 18 and 24, then cs at 30.
		/// </summary>
		private const int RPTLS_IDX_GS = 16;
		private const int RPTLS_IDX_LRV = 18;
		private const int RPTLS_IDX_SPAN = 24;
		private const int RPTLS_IDX_CS = 30;
		
		/// <summary>
		/// Layout for read_third_status: a three-byte status at 18, then cs at 24.
		/// </summary>
		private const int RTS_IDX_GS = 16;
		private const int RTS_IDX_STATUS = 18;
		private const int RTS_IDX_CS = 24;
		
		/// <summary>
		/// Layout for read_pt_input: one FLP at 18, then cs at 24.
		/// </summary>
		private const int RPTI_IDX_GS = 16;
		private const int RPTI_IDX_INPUT = 18;
		private const int RPTI_IDX_CS = 24;
		
		/// <summary>
		/// Layout for read_pt_reference: one FLP at 18, then cs at 24.
		/// </summary>
		private const int RPTR_IDX_GS = 16;
		private const int RPTR_IDX_REF = 18;
		private const int RPTR_IDX_CS = 24;
		
		/// <summary>
		/// Layout for read_pt_sensor_type. It matches the start of the RPTB group up to sn at 32,
		/// but the reply ends there, so cs is at 34.
		/// </summary>
		private const int RPTS_IDX_GS = 16;
		private const int RPTS_IDX_TR = 18;
		private const int RPTS_IDX_SERIAL = 20;
		private const int RPTS_IDX_SV = 26;
		private const int RPTS_IDX_MS = 28;
		private const int RPTS_IDX_UN = 30;
		private const int RPTS_IDX_SN = 32;
		private const int RPTS_IDX_CS = 34;
		
		/// <summary>
		/// Layout for read_volmass_status: one byte at 18, then cs at 20.
		/// </summary>
		private const int RVS_IDX_GS = 16;
		private const int RVS_IDX_VS = 18;
		private const int RVS_IDX_CS = 20;
		
		/// <summary>
		/// Layout for read_volmass_status2. The value sits at 24, three bytes after gs, and cs
		/// comes much later at 50; the characters in between are not parsed.
		/// </summary>
		private const int RVS2_IDX_GS = 16;
		private const int RVS2_IDX_VS = 24;
		private const int RVS2_IDX_CS = 50;
		
		/// <summary>
		/// Layout for read_d_meter_status: one byte at 18, then cs at 20.
		/// </summary>
		private const int RDMS_IDX_GS = 16;
		private const int RDMS_IDX_STAT = 18;
		private const int RDMS_IDX_CS = 20;
		
		/// <summary>
		/// Layout shared by set_pp_lrv, set_pp_span, set_pt_lrv and set_pt_span. All four replies
		/// carry lrv at 18 and span at 24 as FLPs, then cs at 30.
		/// </summary>
		private const int SPL_IDX_GS = 16;
		private const int SPL_IDX_LRV = 18;
		private const int SPL_IDX_SPAN = 24;
		private const int SPL_IDX_CS = 30;
		
		/// <summary>
		/// The SIM, SCM and CIM groups describe replies with no payload: gs at 16 and cs at 18.
		/// </summary>
		private const int SIM_IDX_GS = 16;
		private const int SIM_IDX_CS = 18;
		
		private const int SCM_IDX_GS = 16;
		private const int SCM_IDX_CS = 18;
		
		private const int CIM_IDX_GS = 16;
		private const int CIM_IDX_CS = 18;
		
		
		/// <summary>
		/// Layout for read_comp_coef: one FLP at 18, then cs at 24.
		/// </summary>
		private const int RCC_IDX_GS = 16;
		private const int RCC_IDX_COMP = 18;
		private const int RCC_IDX_CS = 24;
		
		/// <summary>
		/// Layout for read_elec_temp: one FLP at 18, then cs at 24.
		/// </summary>
		private const int RET_IDX_GS = 16;
		private const int RET_IDX_TEMP = 18;
		private const int RET_IDX_CS = 24;
		
		/// <summary>
		/// Layout for read_pp_output and read_pt_output: one FLP at 18, then cs at 24. The set and
		/// clr output-mode methods read only RPO_IDX_GS and the two characters after it.
		/// </summary>
		private const int RPO_IDX_GS = 16;
		private const int RPO_IDX_OUTPUT = 18;
		private const int RPO_IDX_CS = 24;
		
		/// <summary>
		/// Layout for the unit reads: a one-byte unit at 18, then cs at 20. The unit writes use
		/// only RUNIT_IDX_GS and the following two characters.
		/// </summary>
		private const int RUNIT_IDX_GS = 16;
		private const int RUNIT_IDX_UNIT = 18;
		private const int RUNIT_IDX_CS = 20;

		/// <summary>
		/// 通信モード（Mode）の値: 0 はアナログ
		/// </summary>
		private enum DP_MODE { DP_MODE_ANALOG = 0 }


        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SCTCommunication()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SCTCommunication(SfnDatabase db) : base(db)
        {

        }
        #endregion

        #region Data Extraction
        
        /// <summary>
        /// Sends the two-byte request B0 00 and, on success, decodes the FLP at offset 18 into
        /// output. db_.gs and db_.cs are refreshed, but the decoded value is returned to the caller
        /// and not stored in db_.
        /// </summary>
        public override bool readExtSecondVal(int pv, out ulong status, out float output)
        {
			SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();    
            FLP flp = new FLP();
			// Format command
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x00;
			// cmd.length is set to the number of cmd bytes filled in, here the two command bytes.
			cmd.length = SIZE_2;
			bool rt = comm_exec(cmd, out status);
			// DBset 
			output = 0;
			if (rt == true)
			{
				// Two hex characters become one byte, for example "4A" gives 74. Convert.ToByte
				// throws FormatException on non-hex text, and nothing in this method catches it.
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSV_IDX_GS, SIZE_2), 16);
                // The exp byte comes from characters 18 to 19 and the two mant bytes from 20 to
                // 23, through the sfncomm helpers. FLP2Double combines them, and the cast to float
                // can drop precision held in the double.
                flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RSV_IDX_SECOND_VARIABLE, SIZE_2));
                flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RSV_IDX_SECOND_VARIABLE+SIZE_2, SIZE_4));
                output = (float)flp.FLP2Double(); 
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSV_IDX_CS, SIZE_2), 16);
			}
			return rt;            
        }
        /// <summary>
        /// 低流量カットオフ読込み
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// 低流量カットオフをアプリケーションの送受信バッファに読込み
        /// </remarks>
        public override bool readLowflowCutoff(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

			//Format command
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x0C;
			cmd.length = SIZE_2;
            bool rt = comm_exec(cmd, out status);
			//DBset
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RLF_IDX_GS, SIZE_2), 16);
				db_.lfcm = Convert.ToByte(rxmsg.RxMsg.ToString(RLF_IDX_LFCM, SIZE_2), 16);
				// The flag is set only after a successful parse. On failure it and the cached
				// values keep whatever they held before.
				db_.lfcm_readflg = true;
				db_.lfcv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RLF_IDX_LFCV, SIZE_2));
				db_.lfcv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RLF_IDX_LFCV+SIZE_2, SIZE_4));
				// Eight characters give four bytes, the same count writeLowflowCutoff later reads
				// from its lfc_aux_value argument.
				db_.lfc_aux_value = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RLF_IDX_LFC_AUX_VALUE, SIZE_8));
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RLF_IDX_CS, SIZE_2), 16);

			}
			return (rt);
        }
        
        /// <summary>
        /// センサ限界内コンフィギュレーションダンピング読込み
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// センサ限界内コンフィギュレーションダンピングをアプリケーションの送受信バッファへ読込み
        /// </remarks>
        public override bool read_conf_damp(bool forced, int pv, out ulong status)
        {
            // Sends the single byte 0x30 with length 1 and reads conf_damp, a one-byte field, at
            // offset 18.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

			//Format command
			cmd.cmd[0] = 0x30;
			cmd.length = 1;
            bool rt = comm_exec(cmd, out status);
			//DBset
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RCD_IDX_GS, SIZE_2), 16);
				db_.conf_damp = Convert.ToByte(rxmsg.RxMsg.ToString(RCD_IDX_CONF_DAMP, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RCD_IDX_CS, SIZE_2), 16);

			}
			// status is overwritten with 0 after the exchange on both paths. Whatever comm_exec
			// reported there is discarded, and only the return value tells the caller whether the
			// read worked.
			status = 0x00;
			return (rt);
        }

        
        /// <summary>
        /// プロセス変数に対する単位読込み
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// プロセス変数に対する単位をアプリケーションの送受信バッファへ読込み
        /// </remarks>
        public override bool read_eu(bool forced, int pv, out ulong status)
        {
            // Sends B0 4E and, on success, caches eu plus two FLP values: the EULO field in
            // db_.eulo and the EUHI field in db_.eyhi. write_eu pairs with this read through the
            // same second byte 0x4E.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            // Format command
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x4E;
			cmd.length = SIZE_2;
            bool rt = comm_exec(cmd, out status);
			// DB set
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDU_IDX_GS, SIZE_2), 16);
				db_.eu = Convert.ToByte(rxmsg.RxMsg.ToString(RDU_IDX_EU, SIZE_2), 16);
				// Set only on the success path, so a failed read leaves the flag as it was.
				db_.eu_readflg = true;
				db_.eulo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDU_IDX_EULO, SIZE_2));
				db_.eulo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDU_IDX_EULO+SIZE_2, SIZE_4));
				// The EUHI field (characters 26 to 31) goes into the field named eyhi; write_eu
				// stores its euhi argument into that same field.
				db_.eyhi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDU_IDX_EUHI, SIZE_2));
				db_.eyhi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDU_IDX_EUHI+SIZE_2, SIZE_4));
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RDU_IDX_CS, SIZE_2), 16);

			}
			// As in read_conf_damp, status is reset to 0 whatever comm_exec returned, so the bool
			// result is the only outcome signal.
			status=0x00;
            return (rt);
        }
        #endregion

        #region Data Submission
        /// <summary>
        /// 低流量カットオフ書込み
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="lfcm">
        /// 低流量カットオフ表示内容コード
        /// 0・・・・もともと0
        /// 1・・・・％
        /// 2・・・・mm/sec
        /// 3・・・・cm/sec
        /// 4・・・・m/sec
        /// 5・・・・in/sec
        /// 6・・・・ft/sec
        /// 7・・・・gpm
        /// 8・・・・lpm
        /// 9・・・・m3/hr
        /// </param>
        /// <param name="lfcv">
        /// 低流量カットオフ値
        /// </param>
        /// <param name="lfc_aux_value">
        /// 低流量カットオフ補助値
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// アプリケーションの送受信バッファから低流量カットオフを書込みを行う
        /// </remarks>
        public override bool writeLowflowCutoff(int pv, byte lfcm, double lfcv, byte[] lfc_aux_value, out ulong status)
        {
            // Converts lfcv to FLP form, builds a 10-byte request (B1 0C, lfcm, exp, two mant
            // bytes, four auxiliary bytes), and on success caches the arguments rather than
            // re-reading the device. lfc_aux_value needs at least four elements. A shorter array
            // throws IndexOutOfRangeException before anything is sent, and a null one throws
            // NullReferenceException.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            FLP flp_lfcv = new FLP();
            
            int i;
            // Double2FLP fills flp_lfcv.exp and flp_lfcv.mant, which are copied into bytes 3 to 5
            // of the request.
            flp_lfcv.Double2FLP(lfcv);
			// Format Command 
			cmd.cmd[0] = 0xB1;
			cmd.cmd[1] = 0x0C;
			cmd.cmd[2] = lfcm;
			cmd.cmd[3] = flp_lfcv.exp;
			// Copies the two mant bytes into positions 4 and 5, directly after the exp byte at 3.
			for (i=0; i<2; i++)
				cmd.cmd[i+4] = flp_lfcv.mant[i];
			// The first four auxiliary bytes go into positions 6 to 9; any further elements are
			// ignored.
			cmd.cmd[6] = lfc_aux_value[0];
			cmd.cmd[7] = lfc_aux_value[1];
			cmd.cmd[8] = lfc_aux_value[2];
			cmd.cmd[9] = lfc_aux_value[3];
			// 10 bytes: two command bytes, lfcm, three FLP bytes and four auxiliary bytes.
			cmd.length = 10;
            bool rt = comm_exec(cmd, out status);
			// DB set
			if (rt == true)
			{
				// The write reply carries only gs and cs, so cs is read at RLF_IDX_GS + SIZE_2 =
				// 18 and not at RLF_IDX_CS (34).
				db_.gs = (Convert.ToByte(rxmsg.RxMsg.ToString(RLF_IDX_GS, SIZE_2), 16));
				db_.cs = (Convert.ToByte(rxmsg.RxMsg.ToString(RLF_IDX_GS+SIZE_2, SIZE_2), 16));
				// The cache is updated from the arguments: db_.lfcv now refers to flp_lfcv, while
				// the auxiliary bytes are sent but not stored.
				db_.lfcm = lfcm;
				db_.lfcm_readflg = true;
				db_.lfcv = flp_lfcv;
			}
			return (rt);
        }

        /// <summary>
        /// プロセス変数に対する単位書込み
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="eu">
        /// プロセス変数に対する単位
        /// 6・・・mA
        /// </param>
        /// <param name="eulo">
        /// プロセス変数に対する下限値
        /// </param>
        /// <param name="euhi">
        /// プロセス変数に対する上限値
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// アプリケーションの送受信バッファからプロセス変数単位書込みを行う
        /// </remarks> 
        public override bool write_eu(int pv, byte eu, double eulo, double euhi, out ulong status)
        {
            // Sends a 9-byte request: B1 4E, the eu byte, then eulo and euhi each as exp plus two
            // mant bytes. On success it caches the arguments.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp_eulo = new FLP();
            FLP flp_euhi = new FLP();
            
            int i;
			// Both bounds are converted before any byte is placed, so the request is assembled
			// from complete FLP values.
			flp_eulo.Double2FLP(eulo);
		    flp_euhi.Double2FLP(euhi);
            
            // Format Command
			cmd.cmd[0] = 0xB1;
			cmd.cmd[1] = 0x4E;
			cmd.cmd[2] = eu;
			// eulo occupies bytes 3 to 5 (exp at 3, mant at 4 and 5).
			cmd.cmd[3] = flp_eulo.exp;
			for (i=0; i<2; i++)
				cmd.cmd[i+4] = flp_eulo.mant[i];
			// euhi follows directly at bytes 6 to 8, so the request ends at 9 bytes.
			cmd.cmd[6] = flp_euhi.exp;
			for (i=0; i<2; i++)
				cmd.cmd[i+7] = flp_euhi.mant[i];
			cmd.length = 9;

			bool rt = comm_exec(cmd, out status);
			
			// DB set
			if (rt == true)
			{
				// The reply has only gs and cs; cs is read at WEU_IDX_GS + SIZE_2 = 18.
				db_.gs = (Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16));
				db_.cs = (Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16));
				// db_ takes the sent values, not values read back. eulo and eyhi are replaced by
				// the FLP objects built above.
				db_.eu = eu;
				db_.eu_readflg = true;
				db_.eulo = flp_eulo;
				db_.eyhi = flp_euhi;
			} 
			return (rt);
        }
        #endregion

        #region specific calibration
        /// <summary>
        /// 入力補正
        /// </summary>
        /// <param name="pb">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// アプリケーションの送受信バッファから入力補正を行う
        /// </remarks>
        public override bool correct_input(int pb, out ulong status)
        {
            // Sends the single byte 0x75. The reply only refreshes gs and cs at the COR offsets,
            // and no calibration values are read back.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

			//Format Command
			cmd.cmd[0] = 0x75;
			cmd.length = 1;
            bool rt = comm_exec(cmd, out status);
			//DBset
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }
                
        /// <summary>
        /// 下限値補正
        /// </summary>
        /// <param name="pb">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// アプリケーションの送受信バッファから下限値補正を行う
        /// </remarks>
        public override bool correct_lrv(int pb, out ulong status)
        {
            // Sends the single byte 0x15; only gs and cs are read from the reply, using the same
            // COR offsets as correct_input.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

			//Format Command
			cmd.cmd[0] = 0x15;
			cmd.length = 1;
            bool rt = comm_exec(cmd, out status);
			//DBset
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// スパン補正
        /// </summary>
        /// <param name="pb">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// アプリケーションの送受信バッファからスパン補正を行う
        /// </remarks>
        public override bool correct_span(int pb, out ulong status)
        {
            // Sends the single byte 0x25 and, like correct_input and correct_lrv, reads back only
            // gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            //Format Command
			cmd.cmd[0] = 0x25;
			cmd.length = 1;
            bool rt = comm_exec(cmd, out status);
			//DBset
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_CS, SIZE_2), 16);
			}
			return (rt);

        }

        /// <summary>
        /// 下限値設定
        /// </summary>
        /// <param name="pb">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// アプリケーションの送受信バッファから下限値設定を行う
        /// </remarks>
        public override bool set_lrv(int pb, out ulong status)
        {
            // Sends the single byte 0x14. On success it parses one of two reply layouts, chosen by
            // the inherited Mode value: the long SLRV_IDX_ANA layout or the short SLRV_IDX_DE
            // layout.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			
			SCTDatabase db = (SCTDatabase)base.db;
			//Format Command
			cmd.cmd[0] = 0x14;
			cmd.length = 1;
            bool rt = comm_exec(cmd, out status);
			//DBset
			if (rt == true)
			{
                // Only a Mode of exactly 0 (DP_MODE_ANALOG) takes the long layout; every other
                // value, known or not, falls to the short one.
                if (Mode == (int)DP_MODE.DP_MODE_ANALOG)
                {
					db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_GS, SIZE_2), 16);                
					db_.type_range = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_TYPE_RANGE, SIZE_2), 16);
					// The six serial characters are stored as raw hex text, not converted to
					// bytes.
					db_.serial_no = rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SERIAL_NO, SIZE_6);
					db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_LRV, SIZE_2));
					db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_LRV+SIZE_2, SIZE_4));
					db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SPAN, SIZE_2));
					db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SPAN+SIZE_2, SIZE_4));
					db_.conf_damp = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_CONF_DAMP, SIZE_2), 16);
					// Builds the 8-character id from tag bytes at offsets 40, 42, up to 54. Each
					// hex pair becomes a byte and then a char, for example "41" gives 65 and then
					// 'A'. The id always has 8 characters, including any zero or non-printable
					// bytes.
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					for (int i=0; i<8; i++)
					{
						sb.Append((char)Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_TAG+i*2, SIZE_2), 16));
					}   
					db_.id = sb.ToString(); 					
					db_.sw_ver = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SW_VER, SIZE_2), 16);
					db_.mx = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_MX, SIZE_2), 16);
					db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_CS, SIZE_2), 16);
			    }
                else
                {
					// In the short layout only lrv and span are refreshed; type_range, serial_no,
					// conf_damp, id, sw_ver and mx keep their earlier values.
					db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_DE_GS, SIZE_2), 16);
					db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV, SIZE_2));
					db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV+SIZE_2, SIZE_4));
					db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN, SIZE_2));
					db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN+SIZE_2, SIZE_4));
					db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_DE_CS, SIZE_2), 16);
                }
			}
            return (rt);
        }

        /// <summary>
        /// スパン設定
        /// </summary>
        /// <param name="pb">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <remarks>
        /// アプリケーションの送受信バッファからスパン設定を行う
        /// </remarks>
        public override bool set_span(int pb, out ulong status)
        {
            // Sends the single byte 0x24 and parses the reply exactly as set_lrv does. A layout
            // change must therefore be made in both methods.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			
			SCTDatabase db = (SCTDatabase)base.db;
			//Format Command
			cmd.cmd[0] = 0x24;
			cmd.length = 1;
            bool rt = comm_exec(cmd, out status);
			
			//DBset
			if (rt == true)
			{
                // As in set_lrv, only a Mode of 0 selects the long layout.
                if (Mode == (int)DP_MODE.DP_MODE_ANALOG)
                {
					db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_GS, SIZE_2), 16);                
					db_.type_range = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_TYPE_RANGE, SIZE_2), 16);
					db_.serial_no = rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SERIAL_NO, SIZE_6);
					db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_LRV, SIZE_2));
					db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_LRV+SIZE_2, SIZE_4));
					db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SPAN, SIZE_2));
					db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SPAN+SIZE_2, SIZE_4));
					db_.conf_damp = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_CONF_DAMP, SIZE_2), 16);
					// The id is rebuilt from 8 hex pairs starting at offset 40, as in set_lrv.
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					for (int i=0; i<8; i++)
					{
						sb.Append((char)Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_TAG+i*2, SIZE_2), 16));
					}   
					db_.id = sb.ToString(); 					
					db_.sw_ver = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SW_VER, SIZE_2), 16);
					db_.mx = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_MX, SIZE_2), 16);
					db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_CS, SIZE_2), 16);
			    }
                else
                {
					// Short-layout branch: lrv at 18, span at 24 and cs at 30.
					db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_DE_GS, SIZE_2), 16);
					db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV, SIZE_2));
					db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV+SIZE_2, SIZE_4));
					db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN, SIZE_2));
					db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN+SIZE_2, SIZE_4));
					db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(SLRV_IDX_DE_CS, SIZE_2), 16);
                }
			}
            return (rt);
        }
        #endregion

        #region SCT3000
     
        
        /// <summary>
        /// 基本データベースの読込み(RPP用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        ///アプリケーションの送受信バッファへ読込み
        /// </remarks> 
        public bool read_pp_basic_database(bool forced, int pv, out ulong status, out byte[] mode)
        {
            // Sends B0 followed by RPTB_IDX_ELV (0x40) and, on success, caches tr plus six FLP
            // values with their readflg flags. The two mode bytes go back through the out
            // parameter, and mode is not stored in db_.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            // mode is assigned first because it is an out parameter; a failed exchange returns
            // these two zero bytes.
            mode = new byte[SIZE_2];
   
			//Format Command

			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = RPTB_IDX_ELV;
			cmd.length = SIZE_2;
			
            //DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPPB_IDX_GS, SIZE_2), 16);
				// Each field is paired with its own readflg, so callers can tell which values came
				// from this reply.
				db_.pp_tr = Convert.ToByte(rxmsg.RxMsg.ToString(RPPB_IDX_TR, SIZE_2), 16);	
				db_.pp_tr_readflg = true;
				db_.pp_url.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPB_IDX_URL, SIZE_2));
				db_.pp_url.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPB_IDX_URL+SIZE_2, SIZE_4));
				db_.pp_url_readflg = true;
				db_.pp_srl.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPB_IDX_SRL, SIZE_2));
				db_.pp_srl.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPB_IDX_SRL+SIZE_2, SIZE_4));
				db_.pp_srl_readflg = true;
				db_.pp_lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPB_IDX_LRV, SIZE_2));
				db_.pp_lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPB_IDX_LRV+SIZE_2, SIZE_4));
				db_.pp_lrv_readflg = true;
				db_.pp_span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPB_IDX_SPAN, SIZE_2));
				db_.pp_span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPB_IDX_SPAN+SIZE_2, SIZE_4));
				db_.pp_span_readflg = true;
				db_.pp_ref.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPB_IDX_REF, SIZE_2));
				db_.pp_ref.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPB_IDX_REF+SIZE_2, SIZE_4));
				db_.pp_ref_readflg = true;
				db_.pp_elv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPB_IDX_ELV, SIZE_2));
				db_.pp_elv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPB_IDX_ELV+SIZE_2, SIZE_4));
				db_.pp_elv_readflg = true;
				// The 4 characters at 56 are converted by ConvertStrToBytesNums, and its result
				// replaces the preallocated array.
				mode = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPB_IDX_MODE, SIZE_4));
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPPB_IDX_CS, SIZE_2), 16);
			}
            return (rt);
        }

        /// <summary>
        /// 下限値とスパンの読込み(RPP用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks> 
        public bool read_pp_lrvspan(bool forced, int pv, out ulong status)
        {
            // Sends B0 41 and caches pp_lrv and pp_span. The same second byte 0x41 appears in
            // write_pp_lrvspan (B1), set_pp_lrv (B4) and correct_pp_lrv (B5).
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

			// Format Command
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x41;
			cmd.length = SIZE_2;
			
			// DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				// Only lrv and span are refreshed; the other pp_ fields keep their earlier values.
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPLS_IDX_GS, SIZE_2), 16);
				db_.pp_lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPLS_IDX_LRV, SIZE_2));
				db_.pp_lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPLS_IDX_LRV+SIZE_2, SIZE_4));
				db_.pp_lrv_readflg = true;
				db_.pp_span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPLS_IDX_SPAN, SIZE_2));
				db_.pp_span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPLS_IDX_SPAN+SIZE_2, SIZE_4));
				db_.pp_span_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPLS_IDX_CS, SIZE_2), 16);
			}
			return (rt);

        }

        /// <summary>
        /// 第2ステータスの読込み(RPP用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_second_status(bool forced, int pv, out ulong status)
        {
            // Sends B0 followed by RPTB_IDX_CJT (0x46) and stores the three status bytes in
            // db_.status2.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

			//Format Command

			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = RPTB_IDX_CJT;
			cmd.length = SIZE_2;
			
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true) 
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSS_IDX_GS, SIZE_2), 16);
				// Six characters give three bytes through ConvertStrToBytesNums.
				db_.status2 = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RSS_IDX_STATUS, SIZE_6));
				db_.status2_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSS_IDX_CS, SIZE_2),16);

			}
			return (rt);

        }

        /// <summary>
        /// プロセス変数に対する入力値の読込み(RPP用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <param name="input">
        /// 入力値
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pp_input(bool forced, int pv, out ulong status, out float input)
        {
            // Sends B0 47 and returns the decoded FLP through input without caching it. input
            // starts at 0 so a failure returns 0. The second byte 0x47 is also used by
            // set_pp_input_mode, clr_pp_input_mode and correct_pp_input_zero.
            input = 0;
            FLP flp = new FLP();
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x47;
            cmd.length = SIZE_2;
            
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPPI_IDX_GS, SIZE_2), 16);
				flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPI_IDX_INPUT, SIZE_2));
				flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPI_IDX_INPUT+SIZE_2, SIZE_4));
				// Only gs and cs reach db_; the value itself goes only to the caller.
				input = (float)flp.FLP2Double();
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPPI_IDX_CS, SIZE_2), 16);
            }
            return (rt);            
        }

        /// <summary>
        /// 基準値の読込み(RPP用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pp_reference(bool forced, int pv, out ulong status)
        {
            // Sends B0 43 and caches pp_ref. write_pp_reference sends B1 43 for the same item.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			// Format Command
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x43;
			cmd.length = SIZE_2;
			// DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPPR_IDX_GS, SIZE_2), 16);
				// The FLP is split as in the other reads: exp from two characters, mant from the
				// next four.
				db_.pp_ref.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPR_IDX_REF, SIZE_2));
				db_.pp_ref.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPR_IDX_REF + SIZE_2, SIZE_4));
				db_.pp_ref_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPPR_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// 標高の読込み(RPP用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pp_elevation(bool forced, int pv, out ulong status)
        {
            // Sends B0 44 and caches pp_elv; write_pp_elevation uses B1 44.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

			// Format Command
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x44;
			cmd.length = SIZE_2;
			// DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPPE_IDX_GS, SIZE_2), 16);
				db_.pp_elv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPE_IDX_ELV, SIZE_2));
				db_.pp_elv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPE_IDX_ELV + SIZE_2, SIZE_4));
				db_.pp_elv_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPPE_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }


        /// <summary>
        /// 基本データベースの読込み(RPT用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>        
        public bool read_pt_basic_database(bool forced, int pv, out ulong status)
        {
            // Sends B0 80 and, on success, caches every field in the RPTB layout except the one at
            // RPTB_IDX_CJT, setting each readflg.
            byte[] mode = new byte[SIZE_2];
                        
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

			//Format Command
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x80;
			cmd.length = SIZE_2;
			
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTB_IDX_GS, SIZE_2), 16);
				db_.pt_tr = Convert.ToByte(rxmsg.RxMsg.ToString(RPTB_IDX_TR, SIZE_2), 16);	
				db_.pt_tr_readflg = true;
				// Unlike serial_no in set_lrv, pt_serial is decoded as an FLP (exp plus mant), not
				// kept as text.
				db_.pt_serial.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTB_IDX_SERIAL, SIZE_2));
				db_.pt_serial.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTB_IDX_SERIAL+SIZE_2, SIZE_4));
				db_.pt_serial_readflg = true;
				// sv, ms, unit and sn are single bytes at 26, 28, 30 and 32, each with its own
				// flag.
				db_.pt_sv = Convert.ToByte(rxmsg.RxMsg.ToString(RPTB_IDX_SV, SIZE_2), 16);
				db_.pt_sv_readflg = true;
				db_.pt_ms = Convert.ToByte(rxmsg.RxMsg.ToString(RPTB_IDX_MS, SIZE_2), 16);
				db_.pt_ms_readflg = true;
				db_.pt_unit = Convert.ToByte(rxmsg.RxMsg.ToString(RPTB_IDX_UN, SIZE_2), 16);
				db_.pt_unit_readflg = true;
				db_.pt_sn = Convert.ToByte(rxmsg.RxMsg.ToString(RPTB_IDX_SN, SIZE_2), 16);
				db_.pt_sn_readflg = true;
				// Six FLP values follow, 6 characters apart, from 34 to 69.
				db_.pt_url.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTB_IDX_URL, SIZE_2));
				db_.pt_url.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTB_IDX_URL+SIZE_2, SIZE_4));
				db_.pt_url_readflg = true;
				db_.pt_lrl.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTB_IDX_LRL, SIZE_2));
				db_.pt_lrl.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTB_IDX_LRL+SIZE_2, SIZE_4));
				db_.pt_lrl_readflg = true;
				db_.pt_lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTB_IDX_LRV, SIZE_2));
				db_.pt_lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTB_IDX_LRV+SIZE_2, SIZE_4));
				db_.pt_lrv_readflg = true;
				db_.pt_span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTB_IDX_SPAN, SIZE_2));
				db_.pt_span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTB_IDX_SPAN+SIZE_2, SIZE_4));
				db_.pt_span_readflg = true;
				db_.pt_ref.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTB_IDX_REF, SIZE_2));
				db_.pt_ref.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTB_IDX_REF+SIZE_2, SIZE_4));
				db_.pt_ref_readflg = true;
				db_.pt_elv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTB_IDX_ELV, SIZE_2));
				db_.pt_elv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTB_IDX_ELV + SIZE_2, SIZE_4));
				db_.pt_elv_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTB_IDX_CS, SIZE_2), 16);
			}
            return (rt);
        }

        /// <summary>
        /// 下限値とスパンの読込み(RPT用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pt_lrvspan(bool forced, int pv, out ulong status)
        {
            // Sends B0 81 and caches pt_lrv and pt_span. The second byte 0x81 is shared with
            // write_pt_lrvspan (B1), set_pt_lrv (B4) and correct_pt_lrv (B5).
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

			// Format Command
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x81;
			cmd.length = SIZE_2;
			
			// DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTLS_IDX_GS, SIZE_2), 16);
				db_.pt_lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTLS_IDX_LRV, SIZE_2));
				db_.pt_lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTLS_IDX_LRV+SIZE_2, SIZE_4));
				db_.pt_lrv_readflg = true;
				db_.pt_span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTLS_IDX_SPAN, SIZE_2));
				db_.pt_span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTLS_IDX_SPAN+SIZE_2, SIZE_4));
				db_.pt_span_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTLS_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// 第3ステータスの読込み(RPT用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_third_status(bool forced, int pv, out ulong status)
        {
            // Sends B0 86 and stores the three status bytes in db_.status3.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

			//Format Command

			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x86;
			cmd.length = SIZE_2;
			
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RTS_IDX_GS, SIZE_2), 16);
				// Six characters give three bytes, the same shape as status2 in
				// read_second_status.
				db_.status3 = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RTS_IDX_STATUS, SIZE_6));
				db_.status3_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RTS_IDX_CS,SIZE_2),16);
				
			}
			return (rt);

        }

        /// <summary>
        /// プロセス変数に対する入力値の読込み(RPT用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <param name="input">
        /// 入力値
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pt_input(bool forced, int pv, out ulong status, out float input)
        {
            // Sends B0 87 and returns the FLP at 18 through input. It is not cached, and input is
            // 0 on failure. set_pt_input_mode and clr_pt_input_mode use the same second byte 0x87.
            input = 0;
            FLP flp = new FLP();
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x87;
            cmd.length = SIZE_2;
            
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTI_IDX_GS, SIZE_2), 16);
				flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTI_IDX_INPUT, SIZE_2));
				flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTI_IDX_INPUT+SIZE_2, SIZE_4));
				input = (float)flp.FLP2Double();
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTI_IDX_CS, SIZE_2), 16);
            }
            
            return (rt);            
        }

        /// <summary>
        /// 基準値の読込み(RPT用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pt_reference(bool forced, int pv, out ulong status)
        {
            // Sends B0 83 and caches pt_ref; write_pt_reference uses B1 83.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			// Format Command

			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x83;
			cmd.length = SIZE_2;
			// DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTR_IDX_GS, SIZE_2), 16);
				db_.pt_ref.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTR_IDX_REF, SIZE_2));
				db_.pt_ref.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTR_IDX_REF + SIZE_2, SIZE_4));
				db_.pt_ref_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTR_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// キャピラリーキットのタイプの読込み(RPT用SCT3000)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        ///アプリケーションの送受信バッファへ読込み
        /// </remarks> 
        public bool read_pt_sensor_type(bool forced, int pv, out ulong status)
        {
            
            // Sends B0 8B and refreshes the fields from tr through sn, the same fields that open
            // the RPTB layout, but from the shorter RPTS layout with cs at 34.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format Command
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x8B;
			cmd.length = SIZE_2;
			
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTS_IDX_GS, SIZE_2), 16);
				db_.pt_tr = Convert.ToByte(rxmsg.RxMsg.ToString(RPTS_IDX_TR, SIZE_2), 16);	
				db_.pt_tr_readflg = true;
				db_.pt_serial.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPTS_IDX_SERIAL, SIZE_2));
				db_.pt_serial.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPTS_IDX_SERIAL+SIZE_2, SIZE_4));
				db_.pt_serial_readflg = true;
				db_.pt_sv = Convert.ToByte(rxmsg.RxMsg.ToString(RPTS_IDX_SV, SIZE_2), 16);
				db_.pt_sv_readflg = true;
				db_.pt_ms = Convert.ToByte(rxmsg.RxMsg.ToString(RPTS_IDX_MS, SIZE_2), 16);
				db_.pt_ms_readflg = true;
				db_.pt_unit = Convert.ToByte(rxmsg.RxMsg.ToString(RPTS_IDX_UN, SIZE_2), 16);
				db_.pt_unit_readflg = true;
				// write_pt_sensor_type sends both un and sn but caches only sn, so this read
				// refreshes pt_unit.
				db_.pt_sn = Convert.ToByte(rxmsg.RxMsg.ToString(RPTS_IDX_SN, SIZE_2), 16);
				db_.pt_sn_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPTS_IDX_CS, SIZE_2), 16);
			}
			return (rt);
	        
        }

        /// <summary>
        /// 体積から質量を読込む(SCT3000専用)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_volmass_status(bool forced, int pv, out ulong status)
        {
            // Sends 9E F0 and caches the single volmass byte. write_volmass_status uses 9E F1.
            byte[] mode = new byte[SIZE_2];

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            //Format Command
			cmd.cmd[0] = 0x9E;
			cmd.cmd[1] = 0xf0;
			cmd.length = SIZE_2;

            bool rt = comm_exec(cmd, out status);
            if(rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RVS_IDX_GS, SIZE_2), 16);
				// write_pp_reference later rewrites bit 0 of this cached byte.
				db_.volmass = Convert.ToByte(rxmsg.RxMsg.ToString(RVS_IDX_VS, SIZE_2), 16);
				db_.volmass_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RVS_IDX_CS, SIZE_2), 16);
            }
            return (rt);
        }

        /// <summary>
        /// 体積から質量を読込む(SCT3000専用)ダンピング値
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_volmass_status2(bool forced, int pv, out ulong status)
        {
            // Sends the three bytes 1E 04 C0 and reads volmass at offset 24. Both volmass reads
            // write the same db_.volmass field, so whichever runs last wins.
            byte[] mode = new byte[SIZE_2];

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            //Format Command
			cmd.cmd[0] = 0x1E;
			cmd.cmd[1] = 0x04;
			cmd.cmd[2] = 0xc0;
			cmd.length = 3;

            bool rt = comm_exec(cmd, out status);
            if (rt == true)
            {
				// gs is still at 16, but the value sits three bytes later at 24, and cs is far out
				// at 50.
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RVS2_IDX_GS, SIZE_2), 16);
				db_.volmass = Convert.ToByte(rxmsg.RxMsg.ToString(RVS2_IDX_VS, SIZE_2), 16);
				db_.volmass_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RVS2_IDX_CS, SIZE_2), 16);
            }
            return (rt);            
        }

        /// <summary>
        /// 720の「出力ロックステータス」を読込む(SCT3000専用)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_d_meter_status(bool forced, int pv, out ulong status)
        {
            // Sends F0 A0 and caches the single status byte in m720stat; write_d_meter_status uses
            // F1 A0.
            byte[] mode = new byte[SIZE_2];

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            //Format Command
			cmd.cmd[0] = 0xf0;
			cmd.cmd[1] = 0xa0;
			cmd.length = SIZE_2;

            bool rt = comm_exec(cmd, out status);
            if(rt == true)
            {
			// DB Set
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDMS_IDX_GS, SIZE_2), 16);
				db_.m720stat = Convert.ToByte(rxmsg.RxMsg.ToString(RDMS_IDX_STAT, SIZE_2), 16);
				db_.m720stat_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RDMS_IDX_CS, SIZE_2), 16);
            }
			return (rt);
        }
        
        
        /// <summary>
        /// 下限値とスパンの書込み(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="lrv">
        /// 下限値
        /// </param>
        /// <param name="span">
        /// スパン値
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>        
        public bool write_pp_lrvspan(int pv, double lrv, double span, out ulong status)
        {
            // Builds an 8-byte request: B1 41, then lrv and span each as exp plus two mant bytes.
            // On success it caches both arguments with their flags.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp_lrv = new FLP();
            FLP flp_span = new FLP();

            int i;
			flp_lrv.Double2FLP(lrv);
			flp_span.Double2FLP(span);

			//Format Command
			cmd.cmd[0] = 0xB1;
			cmd.cmd[1] = 0x41;
			// lrv fills bytes 2 to 4 and span bytes 5 to 7, without the padding byte used by the
			// single-value writes.
			cmd.cmd[2] = flp_lrv.exp;
			// SIZE_2 serves here as the count of mant bytes, 2.
			for (i = 0; i < SIZE_2; i++)
			{
				cmd.cmd[i + 3] = flp_lrv.mant[i];
			}
			cmd.cmd[5] = flp_span.exp;
			for (i = 0; i < SIZE_2; i++)
			{
				cmd.cmd[i + 6] = flp_span.mant[i];
			}
			cmd.length = 8;
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				// The reply has only gs and cs, so cs is read at offset 18.
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				// The cache is updated from the sent FLP objects, not from a readback.
				db_.pp_lrv = flp_lrv;
				db_.pp_lrv_readflg = true;
				db_.pp_span = flp_span;
				db_.pp_span_readflg = true;
			}
			return (rt);
        }
        
        
        /// <summary>
        /// スパンの書込み(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="span">
        /// スパン
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>        
        public bool write_pp_span(int pv, double span, out ulong status)
        {
            // Sends B1 42 with span as exp and two mant bytes, plus a trailing 0x00 that makes 6
            // bytes. Only pp_span is cached, and pp_lrv is left as it was.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            
            int i;
			flp.Double2FLP(span);
			// Format Command
			cmd.cmd[0] = 0xb1;
			cmd.cmd[1] = 0x42;
			cmd.cmd[2] = flp.exp;
			for (i = 0; i < 2; i++)
			{
				cmd.cmd[i + 3] = flp.mant[i];
			}
			// Single-value writes in this group end with a 0x00 byte at position 5.
			cmd.cmd[5] = 0x00;
			cmd.length = 6;
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.pp_span = flp;
				db_.pp_span_readflg = true;
			}
			return (rt);

        }
        
        
        
        /// <summary>
        /// 基準値の書込み(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="ppRef">
        /// 基準値
        /// </param>
        /// <param name="form">
        /// 基準値表示の数値形態
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>        
        public bool write_pp_reference(int pv, double ppRef, int form, out ulong status)
        {
            

            // Converts ppRef to FLP and, when form is 0, forces bit 7 of exp on before sending B1
            // 43 with exp, mant and a trailing 0x00. On success it caches the sent FLP and
            // rewrites bit 0 of db_.volmass to match form.
            byte num = 0;
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            flp.Double2FLP(ppRef);
			
			// Example: exp 0x05 becomes 0x80 + 0x05 = 0x85, and an exp already 0x85 stays 0x85.
			// For any other form the exp goes out as Double2FLP produced it.
			if (form == 0)
			{
				num = 0x80;
				flp.exp = ((byte)(num + (flp.exp & 0x7f)));
			}
			// Format command
			cmd.cmd[0] = 0xb1;
			cmd.cmd[1] = 0x43;
			cmd.cmd[2] = flp.exp;
			for (int i = 0; i < 2; i++)
			{
				cmd.cmd[i + 3] = flp.mant[i];
			}
			cmd.cmd[5] = 0x00;
			cmd.length = 6;
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				// db_.pp_ref holds the FLP with the possibly altered exp, which matches what was
				// sent.
				db_.pp_ref = flp;
				db_.pp_ref_readflg = true;
				// Clears bit 0 of the cached volmass and adds 1 only for form 0. For example, 0x06
				// with form 0 becomes 0x07, and 0x07 with form 1 becomes 0x06; the other bits are
				// kept.
				byte bkvolmass = (byte)(db_.volmass & 0xfe);
				byte num2 = 0x00;
				if (form == 0)
				{
					num2 = 0x01;
				}
				db_.volmass = ((byte)(bkvolmass + num2));
			} 
			return (rt);
        }
        
        
        /// <summary>
        /// 標高の書込み(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="ppElv">
        /// 標高
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>        
        public bool write_pp_elevation(int pv, double ppElv, out ulong status)
        {
            
            // Sends B1 44 with ppElv as exp and two mant bytes plus 0x00, then caches pp_elv and
            // its flag on success.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            int i;
			flp.Double2FLP(ppElv);
			
			//Format Command
			cmd.cmd[0] = 0xb1;
			cmd.cmd[1] = 0x44;
			cmd.cmd[2] = flp.exp;
			for (i = 0; i < 2; i++)
			{
				cmd.cmd[i + 3] = flp.mant[i];
			}
			cmd.cmd[5] = 0x00;
			cmd.length = 6;
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.pp_elv = flp;
				db_.pp_elv_readflg = true;

			}
			return (rt);

        }
        

        /// <summary>
        /// 下限値とスパンの書込み(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="lrv">
        /// 下限値
        /// </param>
        /// <param name="span">
        /// スパン値
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>        
        public bool write_pt_lrvspan(int pv, double lrv, double span, out ulong status)
        {
            // Same frame shape as write_pp_lrvspan but with second byte 0x81: lrv at bytes 2 to 4,
            // span at 5 to 7, length 8. On success it caches pt_lrv and pt_span.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp_lrv = new FLP();
            FLP flp_span = new FLP();

            int i;
			flp_lrv.Double2FLP(lrv);
			flp_span.Double2FLP(span);

			// Format Command
			cmd.cmd[0] = 0xB1;
			cmd.cmd[1] = 0x81;
			cmd.cmd[2] = flp_lrv.exp;
			for (i = 0; i < 2; i++)
			{
				cmd.cmd[i + 3] = flp_lrv.mant[i];
			}
			cmd.cmd[5] = flp_span.exp;
			for (i = 0; i < 2; i++)
			{
				cmd.cmd[i + 6] = flp_span.mant[i];
			}
			
			cmd.length = 8;
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				// Only gs and cs come back, with cs at offset 18.
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.pt_lrv = flp_lrv;
				db_.pt_lrv_readflg = true;
				db_.pt_span = flp_span;
				db_.pt_span_readflg = true;
			} 
			return (rt);

        }
        

        /// <summary>
        /// スパンの書込み(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="span">
        /// スパン
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>        
        public bool write_pt_span(int pv, double span, out ulong status)
        {
            // Sends B1 82 with span as exp, two mant bytes and a trailing 0x00; only pt_span is
            // cached, and pt_lrv is untouched.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            
            int i;
			flp.Double2FLP(span);
			// Format command
			cmd.cmd[0] = 0xb1;
			cmd.cmd[1] = 0x82;
			cmd.cmd[2] = flp.exp;
			for (i = 0; i < 2; i++)
			{
				cmd.cmd[i + 3] = flp.mant[i];
			}
			cmd.cmd[5] = 0x00;
			cmd.length = 6;
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.pt_span = flp;
				db_.pt_span_readflg = true;
			}
			return (rt);

        }
        
        
        /// <summary>
        /// 基準値の書込み(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="ptRef">
        /// 基準値
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>        
        public bool write_pt_reference(int pv, double ptRef, out ulong status)
        {
            // Sends B1 83 with ptRef as exp, two mant bytes and 0x00. Unlike write_pp_reference
            // there is no form argument, so exp is sent unchanged.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            
            int i;
			flp.Double2FLP(ptRef);

			//Format command
			cmd.cmd[0] = 0xb1;
			cmd.cmd[1] = 0x83;
			cmd.cmd[2] = flp.exp;
			for (i = 0; i < 2; i++)
			{
				cmd.cmd[i + 3] = flp.mant[i];
			}
			cmd.cmd[5] = 0x00;
			cmd.length = 6;
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.pt_ref = flp;
				db_.pt_ref_readflg = true;
			}
			return (rt);

        }

        /// <summary>
        /// キャピラリーキットのタイプの書込み(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="un">
        /// 単位
        /// </param>
        /// <param name="sn">
        /// シリアルナンバー
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>        
        public bool write_pt_sensor_type(int pv, byte un, byte sn, out ulong status)
        {
            // Sends B1 8B followed by un and sn as raw bytes, 4 bytes in all.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
                       
			//Format Command
			cmd.cmd[0] = 0xb1;
			cmd.cmd[1] = 0x8b;
			cmd.cmd[2] = un;
			cmd.cmd[3] = sn;
			cmd.length = 4;

			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				// Only sn is cached. The un value is sent but pt_unit is not updated, so it
				// reflects the last read.
				db_.pt_sn = sn;
				db_.pt_sn_readflg = true;
			}
			return (rt);

        }

        /// <summary>
        /// volmass書込み
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="volmass">
        /// 体積から質量
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>  
        public bool write_volmass_status(int pv, byte volmass, out ulong status)
        {
            // Sends 9E F1 with the volmass byte and caches it on success, replacing whatever
            // either volmass read stored.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            //Format Command
			cmd.cmd[0] = 0x9e;
			cmd.cmd[1] = 0xf1;
			cmd.cmd[2] = volmass;
			cmd.length = 3;
            
            //DBset
            bool rt = comm_exec( cmd, out status);
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.volmass = volmass;
				db_.volmass_readflg = true;
            }
            return (rt);
        }

        /// <summary>
        /// 720の「出力ロックステータス」書込み(SCT3000専用)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="stat">
        /// 出力ロックステータス
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>
        public bool write_d_meter_status(int pv, byte stat, out ulong status)
        {
            
            // Sends F1 A0 with the status byte and caches it in m720stat on success.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            // Format Command
			cmd.cmd[0] = 0xf1;
			cmd.cmd[1] = 0xa0;
			cmd.cmd[2] = stat;
			cmd.length = 3;
            // DB Set
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.m720stat = stat;
				db_.m720stat_readflg = true;
            }
			return (rt);
        }

        /// <summary>
        /// 積算出力の設定書込み(SCT3000専用)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ書込み
        /// </remarks>
        public bool write_de_conf(int pv, byte[] conf, out ulong status)
        {
            // Sends B1 04 with five configuration bytes. The first two come from conf, and the
            // last three are echoed from db_.de_conf3 to de_conf5 as currently cached, so those
            // keep their device values only if they were loaded earlier. conf must hold at least
            // two elements.
            bool rt = false;
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            // Format command

			cmd.cmd[0] = 0xB1;
			cmd.cmd[1] = 0x04;
			cmd.cmd[2] = conf[0];
			cmd.cmd[3] = conf[1];
			cmd.cmd[4] = db_.de_conf3;
			cmd.cmd[5] = db_.de_conf4;
			cmd.cmd[6] = db_.de_conf5;
			cmd.length = 7;
			rt = comm_exec(cmd, out status);
            // DB Set
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
				// Only de_conf1 and de_conf2 change in the cache, since the other three were sent
				// as they already stood.
				db_.de_conf1 = conf[0];
				db_.de_conf2 = conf[1];
            }
            return (rt);
        }
        #endregion

        #region specific calibrate
        /// <summary>
        /// 下限値とスパンの設定(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから下限値とスパンの設定を行う
        /// </remarks>
        public bool set_pp_lrv(int pv, out ulong status)
        {
            // Sends B4 41. The reply carries both lrv and span (SPL layout), so both are cached
            // with their flags even though the request names only one item.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format Command
			cmd.cmd[0] = 0xB4;
			cmd.cmd[1] = 0x41;
			cmd.length = SIZE_2;
			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(SPL_IDX_GS, SIZE_2), 16);
				db_.pp_lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SPL_IDX_LRV, SIZE_2));
				db_.pp_lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SPL_IDX_LRV+SIZE_2, SIZE_4));
				db_.pp_lrv_readflg = true;
				db_.pp_span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SPL_IDX_SPAN, SIZE_2));
				db_.pp_span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SPL_IDX_SPAN+SIZE_2, SIZE_4));
				db_.pp_span_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(SPL_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }
        
        /// <summary>
        /// スパンの設定(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファからスパンの設定を行う
        /// </remarks> 
        public bool set_pp_span(int pv, out ulong status)
        {
            // Sends B4 42 and parses the same SPL layout as set_pp_lrv, refreshing both pp_lrv and
            // pp_span.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            //Format Command
			cmd.cmd[0] = 0xB4;
			cmd.cmd[1] = 0x42;
			cmd.length = SIZE_2;

			//DBset
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(SPL_IDX_GS, SIZE_2), 16);
				db_.pp_lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SPL_IDX_LRV, SIZE_2));
				db_.pp_lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SPL_IDX_LRV+SIZE_2, SIZE_4));
				db_.pp_lrv_readflg = true;
				db_.pp_span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SPL_IDX_SPAN, SIZE_2));
				db_.pp_span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SPL_IDX_SPAN+SIZE_2, SIZE_4));
				db_.pp_span_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(SPL_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }
        
        /// <summary>
        /// 模擬入力値の設定
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="input">
        /// 模擬入力値
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから模擬入力値を設定する
        /// </remarks>
        public bool set_dp_input_mode(int pv, double input, out ulong status)
        {
            // Sends a 4-byte request: 0x76, then input as exp and two mant bytes, with no trailing
            // pad byte. Only gs and cs are read back; clr_dp_input_mode sends 0x77.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            int i;
            // Format Command
			flp.Double2FLP(input);
			cmd.cmd[0] = 0x76;
			cmd.cmd[1] = flp.exp;
			for (i = 0; i < 2; i++)
			{
				cmd.cmd[i + 2] = flp.mant[i];
			}
			cmd.length = 4;
			//DBset
            bool rt = comm_exec( cmd, out status);
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS+SIZE_2, SIZE_2), 16);
            }
            return (rt);

        }
  
            
        /// <summary>
        /// 模擬入力値を設定(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="input">
        /// 模擬入力値
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ模擬ステータスを設定する
        /// </remarks>     
        public bool set_pp_input_mode(int pv, double input, out ulong status)
        {


            // Sends B6 47 with input as exp, two mant bytes and 0x00 (6 bytes); only gs and cs are
            // refreshed. clr_pp_input_mode sends B7 47.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format Command
            flp.Double2FLP(input);
            int i;

			cmd.cmd[0] = 0xb6;
			cmd.cmd[1] = 0x47;
			cmd.cmd[2] = flp.exp;
			for (i = 0; i < 2; i++)
			{
				cmd.cmd[i + 3] = flp.mant[i];
			}
			cmd.cmd[5] = 0x00;
			cmd.length = 6;
            bool rt = comm_exec( cmd, out status);
            // DB set
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
            }
			return (rt);
        }

        /// <summary>
        /// キャリブレーションモードに設定
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="mode">
        /// キャリブレーションモード
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファからキャリブレーションモードを設定する
        /// </remarks>    
        public bool set_calibration_mode(int pv, int mode, out ulong status)
        {
            // Maps mode to the byte sent after B6 48. The values 1, 2 and 3 pass through, and
            // anything else becomes 0. For example, mode 5 or -1 sends 0.
            byte num = 0;
   
            if (mode == 1)
            {
                 num = 1;
            }
            
            if (mode == 2)
            {
                 num = 2;
            }

            if (mode == 3)
            {
                 num = 3;
            }

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            //Format commmand
            cmd.cmd[0] = 0xb6;
            // The request is B6 48, the mode byte and 0x00; clr_calibration_mode uses B7 48 with
            // the same mode mapping.
            cmd.cmd[1] = 0x48;
            cmd.cmd[2] = num;
            cmd.cmd[3] = 0x00;
            cmd.length = 4;
            //DBset

            bool rt = comm_exec( cmd, out status);
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
            }
			return (rt);
        }
        
        /// <summary>
        /// 模擬入力の解除
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから模擬入力値を解除する
        /// </remarks>    
        public bool clr_dp_input_mode(int pv, out ulong status)
        {
            // Sends the single byte 0x77, the counterpart of the 0x76 request in
            // set_dp_input_mode; only gs and cs are read back.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            //Format Command
            cmd.cmd[0] = 0x77;
			cmd.length = 1;
			//DBset
                        
            bool rt = comm_exec(cmd, out status);
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
            }
			return (rt);

        }

        /// <summary>
        /// 模擬入力の解除(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから模擬値を解除する
        /// </remarks>    
        public bool clr_pp_input_mode(int pv, out ulong status)
        {
            // Sends B7 47, two bytes, and reads back only gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            //Format Command
            cmd.cmd[0] = 0xb7;
            cmd.cmd[1] = 0x47;
            cmd.length = 2;

            bool rt = comm_exec( cmd, out status);
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
            }
			return (rt);
        }

        /// <summary>
        /// キャリブレーションモードの解除
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="mode">
        /// キャリブレーションモード
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファからキャリブレーションモードを解除する
        /// </remarks>    
        public bool clr_calibration_mode(int pv, int mode, out ulong status)
        {
            // Same mapping as set_calibration_mode: 1, 2 and 3 pass through, and any other mode
            // sends 0.
            byte num = 0;

            if (mode == 1)
            {
                num = 1;
            }

            if (mode == 2)
            {
                num = 2;
            }

            if (mode == 3)
            {
                num = 3;
            }

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            //Format Command
            cmd.cmd[0] = 0xb7;
            cmd.cmd[1] = 0x48;
            cmd.cmd[2] = num;
            cmd.cmd[3] = 0x00;
            cmd.length = 4;

            bool rt = comm_exec( cmd, out status);
            if (rt == true)
            {
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS+SIZE_2, SIZE_2), 16);
            }
			return (rt);
            
        }
            
            

        /// <summary>
        /// 下限値補正(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから下限値補正を行う
        /// </remarks>        
        public bool correct_pp_lrv(int pv, out ulong status)
        {
            // Sends B5 41 and reads back only gs and cs; no lrv value is refreshed in the cache.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            //Format Command
			cmd.cmd[0] = 0xb5;
			cmd.cmd[1] = 0x41;
			cmd.length = SIZE_2;
            bool rt = comm_exec( cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS+SIZE_2, SIZE_2), 16);
            }
			return (rt);
            
        }

        /// <summary>
        /// スパン補正(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファからスパン補正を行う
        /// </remarks>        
        public bool correct_pp_span(int pv, out ulong status)
        {
            // Sends B5 42 and reads back only gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            //Format command
			cmd.cmd[0] = 0xb5;
			cmd.cmd[1] = 0x42;
			cmd.length = SIZE_2;

			bool rt = comm_exec( cmd, out status);
            if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS+SIZE_2, SIZE_2), 16);
            }		
			return (rt);
        }

        /// <summary>
        /// 入力値ゼロ補正(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから入力値ゼロ補正を行う
        /// </remarks>
        public bool correct_pp_input_zero(int pv, out ulong status)
        {
            // Sends B5 47 and reads back only gs and cs; the value from read_pp_input is not
            // re-read here.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format Command
			cmd.cmd[0] = 0xb5;
			cmd.cmd[1] = 0x47;
			cmd.length = SIZE_2;
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }                
        
        /// <summary>
        /// 入力値ゼロ補正を解除(RPP用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから入力値ゼロ補正を解除する
        /// </remarks>        
        public bool correct_pp_reset(int pv, out ulong status)
        {
            // Sends B5 4E, length 2, and reads back only gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format Command
			cmd.cmd[0] = 0xb5;
			cmd.cmd[1] = 0x4e;
			cmd.length = 2;
			//DBset
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }
             
        /// <summary>
        /// 下限値とスパンの設定(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから下限値とスパンの設定を行う
        /// </remarks>
        public bool set_pt_lrv(int pv, out ulong status)
        {
            // Sends B4 81. The reply uses the SPL layout, so pt_lrv and pt_span are both cached.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format command
			cmd.cmd[0] = 0xb4;
			cmd.cmd[1] = 0x81;
			cmd.length = SIZE_2;
			//DBset
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(SPL_IDX_GS, SIZE_2), 16);
				db_.pt_lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SPL_IDX_LRV, SIZE_2));
				db_.pt_lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SPL_IDX_LRV+SIZE_2, SIZE_4));
				db_.pt_lrv_readflg = true;
				db_.pt_span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SPL_IDX_SPAN, SIZE_2));
				db_.pt_span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SPL_IDX_SPAN+SIZE_2, SIZE_4));
				db_.pt_span_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(SPL_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }
        
        /// <summary>
        /// スパンの設定(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファからスパンの設定を行う
        /// </remarks> 
        public bool set_pt_span(int pv, out ulong status)
        {
            // Sends B4 82 and parses the same SPL layout as set_pt_lrv, refreshing both pt values.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format command
			cmd.cmd[0] = 0xb4;
			cmd.cmd[1] = 0x82;
			cmd.length = SIZE_2;

			//DBset
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(SPL_IDX_GS, SIZE_2), 16);
				db_.pt_lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SPL_IDX_LRV, SIZE_2));
				db_.pt_lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SPL_IDX_LRV+SIZE_2, SIZE_4));
				db_.pt_lrv_readflg = true;
				db_.pt_span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(SPL_IDX_SPAN, SIZE_2));
				db_.pt_span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SPL_IDX_SPAN+SIZE_2, SIZE_4));
				db_.pt_span_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(SPL_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }
        
        /// <summary>
        /// 模擬入力値を設定(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから模擬入力値を設定する
        /// </remarks>        
        public bool set_pt_input_mode(int pv, double input, out ulong status)
        {
            // Sends B6 87 with input as exp, two mant bytes and 0x00; only gs and cs are
            // refreshed. clr_pt_input_mode sends B7 87.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            int i;
			// Format Command
			flp.Double2FLP(input);
			cmd.cmd[0] = 0xb6;
			cmd.cmd[1] = 0x87;
			cmd.cmd[2] = flp.exp;
			for (i = 0; i < 2; i++)
			{
				cmd.cmd[i + 3] = flp.mant[i];
			}
			cmd.cmd[5] = 0x00;
			cmd.length = 6;
			//DBset
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// 模擬入力の解除(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから模擬入力値を解除する
        /// </remarks>        
        public bool clr_pt_input_mode(int pv, out ulong status)
        {
            // Sends B7 87 and reads back only gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format Command
			cmd.cmd[0] = 0xb7;
			cmd.cmd[1] = 0x87;
			cmd.length = SIZE_2;
			//DBset
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);

        }
        
        /// <summary>
        /// 下限値補正(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファから下限値補正を行う
        /// </remarks>        
        public bool correct_pt_lrv(int pv, out ulong status)
        {
            // Sends B5 81 and reads back only gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format Command
			cmd.cmd[0] = 0xb5;
			cmd.cmd[1] = 0x81;
			cmd.length = SIZE_2;
			//DBset
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// スパン補正(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファからスパン補正を行う
        /// </remarks>        
        public bool correct_pt_span(int pv, out ulong status)
        {
            // Sends B5 82 and reads back only gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			
			//Format Command
			cmd.cmd[0] = 0xb5;
			cmd.cmd[1] = 0x82;
			cmd.length = SIZE_2;
			bool rt = comm_exec(cmd, out status);
			//DBset
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// ゼロ補正(RPT用SCT3000)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファからゼロ補正を行う
        /// </remarks>
        public bool correct_pt_reset(int pv, out ulong status)
        {
            // Sends B5 8E and reads back only gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

			//Format Command
			cmd.cmd[0] = 0xb5;
			cmd.cmd[1] = 0x8e;
			cmd.length = SIZE_2;
			//DBset
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WEU_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }



        /// <summary>
        /// 圧縮係数の値読込み(SCT3000専用)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <param name="comp_coef">
        /// 圧縮係数
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_comp_coef(bool forced, int pv, out ulong status, out float comp_coef)
        {
            // Sends F0 51 and returns the FLP at 18 as a float through comp_coef, which is 0 on
            // failure. The value is not cached.
            comp_coef = 0;
            FLP flp = new FLP();
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xF0;
            cmd.cmd[1] = 0x51;
            cmd.length = 2;
			 
			bool rt = comm_exec( cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RCC_IDX_GS, SIZE_2), 16);
				flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RCC_IDX_COMP, SIZE_2));
				flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RCC_IDX_COMP+SIZE_2, SIZE_4));
				comp_coef = (float)flp.FLP2Double();
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RCC_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }                
        
        /// <summary>
        /// 電子部温度の値読込み(SCT3000専用)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <param name="temp">
        /// 温度
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_elec_temp(bool forced, int pv, out ulong status, out float temp)
        {
            // Sends F0 52 and returns the FLP at 18 through temp, which is 0 on failure. Like
            // read_comp_coef, it caches only gs and cs.
            temp = 0;
            FLP flp = new FLP();
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xF0;
            cmd.cmd[1] = 0x52;
            cmd.length = 2;
			 
			bool rt = comm_exec( cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RET_IDX_GS, SIZE_2), 16);
				flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RET_IDX_TEMP, SIZE_2));
				flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RET_IDX_TEMP+SIZE_2, SIZE_4));
				temp = (float)flp.FLP2Double();
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RET_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }
        
        /// <summary>
        /// RPP用SCT3000のコマンド
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <param name="output">
        /// 出力
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pp_output(bool forced, int pv, out ulong status, out float output)
        {
            // Sends F0 21 and returns the FLP at 18 through output, 0 on failure.
            // set_pp_output_mode (F6 21) and clr_pp_output_mode (F7 21) use the same second byte.
            output = 0;
            FLP flp = new FLP();
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xF0;
            cmd.cmd[1] = 0x21;
            cmd.length = 2;
			 
			bool rt = comm_exec( cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS, SIZE_2), 16);
				flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPO_IDX_OUTPUT, SIZE_2));
				flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPO_IDX_OUTPUT+SIZE_2, SIZE_4));
				output = (float)flp.FLP2Double();
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }        
        
        /// <summary>
        /// RPT用SCT3000のコマンド
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <param name="output">
        /// 出力
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pt_output(bool forced, int pv, out ulong status, out float output)
        {
            // Sends F0 22 and decodes the reply with the same RPO offsets as read_pp_output.
            // output is 0 on failure, and the value is not cached.
            output = 0;
            FLP flp = new FLP();
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xF0;
            cmd.cmd[1] = 0x22;
            cmd.length = 2;
			 
			bool rt = comm_exec( cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS, SIZE_2), 16);
    			flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPO_IDX_OUTPUT, SIZE_2));
				flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPO_IDX_OUTPUT+SIZE_2, SIZE_4));
				output = (float)flp.FLP2Double();
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }
        
        /// <summary>
        /// RPP用SCT3000のコマンド
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="output">
        /// 出力
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool set_pp_output_mode(int pv, double output, out ulong status)
        {
            // Sends a 5-byte request: F6 21, then output as exp and two mant bytes, with no
            // trailing 0x00. Only gs and cs are read back.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            int i;

            //Format command
			flp.Double2FLP(output);
			cmd.cmd[0] = 0xF6;
			cmd.cmd[1] = 0x21;
			cmd.cmd[2] = flp.exp;
			for (i=0; i<2; i++) cmd.cmd[i+3] = flp.mant[i];
			cmd.length = 5;
			bool rt = comm_exec( cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS, SIZE_2), 16);
				// cs is taken right after gs at offset 18, not at RPO_IDX_CS.
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }
        
        /// <summary>
        /// RPT用SCT3000のコマンド
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="output">
        /// 出力
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool set_pt_output_mode(int pv, double output, out ulong status)
        {
            // Same frame as set_pp_output_mode with second byte 0x22: 5 bytes, no pad, and only gs
            // and cs read back.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();

            int i;
			flp.Double2FLP(output);
			cmd.cmd[0] = 0xF6;
			cmd.cmd[1] = 0x22;
			cmd.cmd[2] = flp.exp;
			for (i=0; i<2; i++) cmd.cmd[i+3] = flp.mant[i];
			cmd.length = 5;
			bool rt = comm_exec( cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }
                
        /// <summary>
        /// RPP用SCT3000のコマンド
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool clr_pp_output_mode(int pv, out ulong status)
        {
            // Sends F7 21, two bytes, and reads back only gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			cmd.cmd[0] = 0xF7;
			cmd.cmd[1] = 0x21;
			cmd.length = SIZE_2;
			bool rt = comm_exec( cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }
        
        /// <summary>
        /// RPT用SCT3000のコマンド
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool clr_pt_output_mode(int pv, out ulong status)
        {
            // Sends F7 22, two bytes, and reads back only gs and cs.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			cmd.cmd[0] = 0xF7;
			cmd.cmd[1] = 0x22;
			cmd.length = SIZE_2;
			bool rt = comm_exec( cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RPO_IDX_GS + SIZE_2, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// RPT用単位読込み(DPのみ)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_dp_unit(bool forced, int pv, out ulong status)
        {
            // Sends B0 18 and caches the one-byte unit at 18 in dp_unit; write_dp_unit sends B1
            // 18.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			
			cmd.cmd[0] = 0xB0;
			cmd.cmd[1] = 0x18;
			cmd.length = SIZE_2;
			
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_GS, SIZE_2), 16);
				db_.dp_unit = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_UNIT, SIZE_2), 16);
				db_.dp_unit_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }
        
        /// <summary>
        /// RPT用単位読込み(RPPのみ)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pp_unit(bool forced, int pv, out ulong status)
        {
            // Sends F0 4D and caches the unit byte in pp_unit. The first byte here is F0, unlike
            // the B0 used by read_dp_unit.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format Command
			cmd.cmd[0] = 0xF0;
			cmd.cmd[1] = 0x4D;
			cmd.length = SIZE_2;

			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_GS, SIZE_2), 16);
				db_.pp_unit = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_UNIT, SIZE_2), 16);
				db_.pp_unit_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// RPT用単位読込み(RPTのみ)
        /// </summary>
        /// <param name="forced">
        /// 強制読込み
        /// true・・・・・強制読込み
        /// false・・・・要求に従う
        /// </param>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>
        public bool read_pt_unit(bool forced, int pv, out ulong status)
        {
            // Sends F0 4E and caches the unit byte in pt_unit. read_eu uses the same second byte
            // 0x4E but with first byte B0, so the two requests differ only in that first byte.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			//Format Command
			cmd.cmd[0] = 0xF0;
			cmd.cmd[1] = 0x4E;
			cmd.length = SIZE_2;
			
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_GS, SIZE_2), 16);
				db_.pt_unit = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_UNIT, SIZE_2), 16);
				db_.pt_unit_readflg = true;
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_CS, SIZE_2), 16);
			}
			return (rt);
        }

        /// <summary>
        /// RPT用単位書込み(DPのみ)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>        
        public bool write_dp_unit(int pv, byte unit, out ulong status)
        {
            // Sends B1 18, the unit byte and 0x00, and on success caches the argument in dp_unit.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			
			cmd.cmd[0] = 0xB1;
			cmd.cmd[1] = 0x18;
			cmd.cmd[2] = unit;
			cmd.cmd[3] = 0x00;
			cmd.length = 4;
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_GS, SIZE_2), 16);
				// Only gs and cs come back, so cs is read at offset 18 rather than RUNIT_IDX_CS.
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.dp_unit = unit;
				db_.dp_unit_readflg = true;
			}
			return (rt);
        }

        /// <summary>
        /// RPT用単位書込み(RPPのみ)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>        
        public bool write_pp_unit(int pv, byte unit, out ulong status)
        {
            // Sends F1 4D, the unit byte and 0x00, and caches the argument in pp_unit on success.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			cmd.cmd[0] = 0xF1;
			cmd.cmd[1] = 0x4D;
			cmd.cmd[2] = unit;
			cmd.cmd[3] = 0x00;
			cmd.length = 4;
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.pp_unit = unit;
				db_.pp_unit_readflg = true;
			}
			return (rt);
        }
        
        /// <summary>
        /// RPT用単位書込み(RPTのみ)
        /// </summary>
        /// <param name="pv">
        /// 送受信バッファ番号
        /// </param>
        /// <param name="status">
        /// 通信結果のステータス
        /// </param>
        /// <returns>
        /// 通信結果
        /// true・・・・・成功
        /// false・・・・・以外
        /// </returns>
        /// <remarks>
        /// アプリケーションの送受信バッファへ読込み
        /// </remarks>        
        public bool write_pt_unit(int pv, byte unit, out ulong status)
        {
            // Sends F1 4E, the unit byte and 0x00, and caches the argument in pt_unit on success.
            // This also refreshes the field that write_pt_sensor_type leaves untouched.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
			
			cmd.cmd[0] = 0xF1;
			cmd.cmd[1] = 0x4E;
			cmd.cmd[2] = unit;
			cmd.cmd[3] = 0x00;
			cmd.length = 4;
			bool rt = comm_exec(cmd, out status);
			if (rt == true)
			{
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_GS, SIZE_2), 16);
				db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RUNIT_IDX_GS + SIZE_2, SIZE_2), 16);
				db_.pt_unit = unit;
				db_.pt_unit_readflg = true;
			}
			return (rt);

        }
        #endregion
    }
}
