/*
 * Sends short command frames through the inherited comm_exec and turns the replies into values
 * cached in db_ or returned through out parameters. Each method fills an SfnComm.SFNTXCMD with one
 * or two command bytes, an optional payload and a byte count, then calls comm_exec. Only when that
 * call returns true does it slice rxmsg.RxMsg, which holds two hex characters per byte, at fixed
 * character offsets. Every reply's data starts at character 16 with db_.gs, then come the fields,
 * then db_.cs, and the index constants below add each field's width onto the previous offset. Many
 * two-byte commands pair a first byte (0xB0 read, 0xB1 write, 0xB5, 0xB6, 0xB7) with a second byte
 * shared by related methods, such as 0x47 for the pp input.
 */
using System;
using System.Text;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.util;

namespace Selrinia.STEAMcube {
	/// <summary>
	/// Overrides SfnBasic's protocol methods and adds its own. Every method returns the Boolean
	/// from comm_exec unchanged. When that is false, db_ is not touched and out parameters keep the
	/// defaults set before the call. When it is true, db_.gs and db_.cs are overwritten from the
	/// reply, along with whatever fields that command carries. Writes cache the values the caller
	/// sent, not values read back from the reply.
	/// </summary>
	public class STEAMcubeCommunication : SfnBasic { 
		/// <summary>
		/// Widths are counted in reply characters, not bytes, because each byte arrives as two hex
		/// characters. A one-byte field is therefore 2 wide and an FLP value (one exponent byte
		/// plus two mantissa bytes) is 6 wide. SIZE_LFC_AUX_VALUE, at 8, covers four bytes. In the
		/// request frames, which are raw bytes, the same FLP takes only three positions.
		/// </summary>
		const Int32 SIZE_2 = 2;
		const Int32 SIZE_4 = 4;
		const Int32 SIZE_6 = 6;
		const Int32 SIZE_LRV	  = 6;
		const Int32 SIZE_SPAN	  = 6;
		const Int32 SIZE_CONF_DAMP = 2;
		const Int32 SIZE_SW_VER	  = 2;
		const Int32 SIZE_MANU_LOCATION = 2;
		const Int32 SIZE_SERIAL_NO = 6;
		const Int32 SIZE_TYPE_RANGE = 2;
		const Int32 SIZE_EU	= 2;
		const Int32 SIZE_EULO = 6;
		const Int32 SIZE_EUHI = 6;
		const Int32 SIZE_EXP_TRN_TYPE		= 2;
		const Int32 SIZE_URL				= 6;
		const Int32 SIZE_AUX1				= 6;
		const Int32 SIZE_AUX2				= 6;
		const Int32 SIZE_HEIGHT				= 6;
		const Int32 SIZE_LFCM				= 2;
		const Int32 SIZE_LFCV				= 6;
		const Int32 SIZE_LFC_AUX_VALUE		= 8;
		const Int32 SIZE_PV1DAMPING			= 6; 
		const Int32 SIZE_PV2_SPN2			= 6; 
		const Int32 SIZE_SECOND_VARIABLE	= 6; 
		const Int32 SIZE_MX					= 2; 
		//--- response index
		const Int32 RSV_IDX_GS			  = 16;
		/// <summary>
		/// Reply of readExtSecondVal: db_.gs at 16, the FLP value at 18 to 23, db_.cs at 24. Each
		/// *_IDX_CS in this block is the start offset plus the data widths; here that is 16 + 2 + 6
		/// = 24. Changing one width moves every later offset in its chain.
		/// </summary>
		const Int32 RSV_IDX_SECOND_VARIABLE = (RSV_IDX_GS + SIZE_2); 
		const Int32 RSV_IDX_CS  = (RSV_IDX_SECOND_VARIABLE + SIZE_SECOND_VARIABLE);
		const Int32 RLF_IDX_GS	= 16;
		/// <summary>
		/// Reply shared by readLowflowCutoff and read_lowflow_cutoff, which both send 0xB0 0x0C.
		/// The mode byte sits at 18, the FLP value at 20, four aux bytes (8 characters) at 26 and
		/// db_.cs at 34, so 16 + 2 + 2 + 6 + 8 = 34.
		/// </summary>
		const Int32 RLF_IDX_LFCM = (RLF_IDX_GS + SIZE_2);
		const Int32 RLF_IDX_LFCV = (RLF_IDX_LFCM + SIZE_2);
		const Int32 RLF_IDX_LFC_AUX_VALUE = (RLF_IDX_LFCV + SIZE_LFCV);
		const Int32 RLF_IDX_CS = (RLF_IDX_LFC_AUX_VALUE + SIZE_LFC_AUX_VALUE);
		//--- request base index
		const Int32 WLF_IDX_LFCM	= 3;
		const Int32 WLF_IDX_LFCV	= 4;
		const Int32 WLF_IDX_LFC_AUX_VALUE 	= 7;
		const Int32 WLS_IDX_LRV = 2;
		const Int32 WLS_IDX_SPAN= 5;
		//--- request index
		const Int32 SLRV_IDX_ANA_GS = 16;
		/// <summary>
		/// Long reply of set_lrv and set_span when Mode is 0. Type range is at 18, the
		/// six-character serial number at 20, LRV at 26, span at 32 and damping at 38. A
		/// 16-character tag follows at 40, then the software version at 56, the mx byte at 58 and
		/// db_.cs at 60. The methods spell these offsets as literals, so the literals and the
		/// constants must change together.
		/// </summary>
		const Int32 SLRV_IDX_ANA_TYPE_RANGE = (SLRV_IDX_ANA_GS + SIZE_2);
		const Int32 SLRV_IDX_ANA_SERIAL_NO = (SLRV_IDX_ANA_TYPE_RANGE + SIZE_TYPE_RANGE);
		const Int32 SLRV_IDX_ANA_LRV = (SLRV_IDX_ANA_SERIAL_NO + SIZE_SERIAL_NO);
		const Int32 SLRV_IDX_ANA_SPAN = (SLRV_IDX_ANA_LRV + SIZE_LRV);
		const Int32 SLRV_IDX_ANA_CONF_DAMP = (SLRV_IDX_ANA_SPAN + SIZE_SPAN);
		const Int32 SLRV_IDX_ANA_TAG = (SLRV_IDX_ANA_CONF_DAMP + SIZE_CONF_DAMP);
		const Int32 SLRV_IDX_ANA_SW_VER = (SLRV_IDX_ANA_TAG + 16);
		const Int32 SLRV_IDX_ANA_MX = (SLRV_IDX_ANA_SW_VER + SIZE_SW_VER);		
		const Int32 SLRV_IDX_ANA_CS = (SLRV_IDX_ANA_MX + SIZE_MX);		
		const Int32 SLRV_IDX_DE_GS  = 16;
		/// <summary>
		/// Short reply of the same two commands in any other Mode: LRV at 18, span at 24, db_.cs at
		/// 30.
		/// </summary>
		const Int32 SLRV_IDX_DE_LRV = (SLRV_IDX_DE_GS + SIZE_2);
		const Int32 SLRV_IDX_DE_SPAN= (SLRV_IDX_DE_LRV + SIZE_LRV);
		const Int32 SLRV_IDX_DE_CS  = (SLRV_IDX_DE_SPAN + SIZE_SPAN);
		const Int32 COR_IDX_GS = 16;
		const Int32 COR_IDX_CS = (COR_IDX_GS + SIZE_2);
		const Int32 RCD_IDX_GS = 16;
		const Int32 RCD_IDX_CONF_DAMP = (RCD_IDX_GS + SIZE_2); 
		const Int32 RCD_IDX_CS = (RCD_IDX_CONF_DAMP + SIZE_CONF_DAMP); 
		const Int32 RDU_IDX_GS = 16;
		const Int32 RDU_IDX_EU = (RDU_IDX_GS + SIZE_2); 
		const Int32 RDU_IDX_EULO = (RDU_IDX_EU + SIZE_EU); 
		const Int32 RDU_IDX_EUHI = (RDU_IDX_EULO + SIZE_EULO); 
		const Int32 RDU_IDX_CS = (RDU_IDX_EUHI + SIZE_EUHI); 
		const Int32 WEU_IDX_GS = 16;
		const Int32 WEU_IDX_EU = (WEU_IDX_GS + SIZE_2); 
		const Int32 WEU_IDX_EULO = (WEU_IDX_EU + SIZE_EU); 
		const Int32 WEU_IDX_EUHI = (WEU_IDX_EULO + SIZE_EULO); 
		const Int32 WEU_IDX_CS = (WEU_IDX_EUHI + SIZE_EUHI); 
		const Int32 RBD_IDX_GS  = 16;
		const Int32 RBD_IDX_TYPE_RANGE = (RBD_IDX_GS + SIZE_2);
		const Int32 RBD_IDX_SERIAL_NO= (RBD_IDX_TYPE_RANGE + SIZE_TYPE_RANGE);
		const Int32 RBD_IDX_LRV = (RBD_IDX_SERIAL_NO + SIZE_SERIAL_NO);
		const Int32 RBD_IDX_SPAN  = (RBD_IDX_LRV + SIZE_LRV);
		const Int32 RBD_IDX_CONF_DAMP = (RBD_IDX_SPAN + SIZE_SPAN);
		const Int32 RBD_IDX_TAG = (RBD_IDX_CONF_DAMP + SIZE_CONF_DAMP);
		const Int32 RBD_IDX_SW_VER = (RBD_IDX_TAG + 16);
		const Int32 RBD_IDX_MS = (RBD_IDX_SW_VER + SIZE_SW_VER);		
		const Int32 RBD_IDX_CS = (RBD_IDX_MS + SIZE_MANU_LOCATION);		
		const Int32 ROL_IDX_GS = 16;
		const Int32 ROL_IDX_LO = (ROL_IDX_GS + SIZE_2); 
		const Int32 ROL_IDX_HI = (ROL_IDX_LO + SIZE_LRV); 
		const Int32 ROL_IDX_CS = (ROL_IDX_HI + SIZE_LRV); 
		const Int32 RHT_IDX_GS = 16;
		const Int32 RHT_IDX_HE = (RHT_IDX_GS + SIZE_2); 
		const Int32 RHT_IDX_CS = (RHT_IDX_HE + SIZE_HEIGHT); 
		const Int32 RZCD_IDX_GS  = 16;
		/// <summary>
		/// Reply of read_correct_data: the five points arrive in reverse order, P5 first at 18 and
		/// P1 last at 42. The current zero follows at 48, then a one-byte count at 54 and db_.cs at
		/// 56.
		/// </summary>
		const Int32 RZCD_IDX_P5  = (RZCD_IDX_GS + SIZE_2);
		const Int32 RZCD_IDX_P4  = (RZCD_IDX_P5 + SIZE_6);
		const Int32 RZCD_IDX_P3  = (RZCD_IDX_P4 + SIZE_6);
		const Int32 RZCD_IDX_P2  = (RZCD_IDX_P3 + SIZE_6);
		const Int32 RZCD_IDX_P1  = (RZCD_IDX_P2 + SIZE_6);
		const Int32 RZCD_IDX_CZE = (RZCD_IDX_P1 + SIZE_6);
		const Int32 RZCD_IDX_ZCC = (RZCD_IDX_CZE + SIZE_6);
		const Int32 RZCD_IDX_CS	 = (RZCD_IDX_ZCC + SIZE_2);
		const Int32 RSTR_IDX_GS = 16;
		const Int32 RSTR_IDX_ST = (RSTR_IDX_GS + SIZE_2); 
		const Int32 RSTR_IDX_CS = (RSTR_IDX_ST + (SIZE_4*2)); 
		const Int32 CSTR_IDX_GS = 16;
		const Int32 CSTR_IDX_CS = (CSTR_IDX_GS + SIZE_2); 
		const Int32 RR_IDX_GS = 16;
		const Int32 RR_IDX_CS = (RR_IDX_GS + SIZE_2); 
		const Int32 RE0_IDX_GS = 16;
		const Int32 RE0_IDX_ZE = (RE0_IDX_GS + SIZE_2);
		const Int32 RE0_IDX_CS = (RE0_IDX_ZE + SIZE_6);
		const Int32 RED_IDX_GS = 16;
		const Int32 RED_IDX_ZE = (RED_IDX_GS + SIZE_2);
		const Int32 RED_IDX_CS = (RED_IDX_ZE + SIZE_6); 
		const Int32 R5V_IDX_GS = 16;
		const Int32 R5V_IDX_VL = (R5V_IDX_GS + SIZE_2);
		const Int32 R5V_IDX_CS = (R5V_IDX_VL + (SIZE_4 * 8));
		const Int32 RAO_IDX_GS = 16;
		const Int32 RAO_IDX_AN = (RAO_IDX_GS + SIZE_2); 
		const Int32 RAO_IDX_CS = (RAO_IDX_AN + SIZE_2); 
		const Int32 RDE_IDX_GS = 16;
		const Int32 RDE_IDX_DT = (RDE_IDX_GS + SIZE_2); 
		const Int32 RDE_IDX_CS = (RDE_IDX_DT + (SIZE_6*4)); 
		const Int32 RDT_IDX_GS = 16;
		const Int32 RDT_IDX_DP = (RDT_IDX_GS + SIZE_2); 
		const Int32 RDT_IDX_CS = (RDT_IDX_DP + (SIZE_2*2)); 
		const Int32 RET_IDX_GS = 16;
		const Int32 RET_IDX_TY = (RET_IDX_GS + SIZE_2); 
		const Int32 RET_IDX_CS = (RET_IDX_TY + (SIZE_2*5)); 
		const Int32 REH_IDX_GS = 16;
		const Int32 REH_IDX_HI = (REH_IDX_GS + SIZE_2); 
		const Int32 REH_IDX_CS = (REH_IDX_HI + SIZE_6); 
		const Int32 RFR_IDX_GS = 16;
		const Int32 RFR_IDX_FU = (RFR_IDX_GS + SIZE_2);
		const Int32 RFR_IDX_LO = (RFR_IDX_FU + SIZE_2);
		const Int32 RFR_IDX_HI = (RFR_IDX_LO + SIZE_6);
		const Int32 RFR_IDX_CS = (RFR_IDX_HI + SIZE_6);
		const Int32 RFT_IDX_GS = 16;
		const Int32 RFT_IDX_FU = (RFT_IDX_GS + SIZE_2);
		const Int32 RFT_IDX_FT = (RFT_IDX_FU + SIZE_2);
		const Int32 RFT_IDX_CS = (RFT_IDX_FT + (SIZE_4*2));
		const Int32 RFV_IDX_GS = 16;
		const Int32 RFV_IDX_FU = (RFV_IDX_GS + SIZE_2);
		const Int32 RFV_IDX_FV = (RFV_IDX_FU + SIZE_2);
		const Int32 RFV_IDX_CS = (RFV_IDX_FV + SIZE_6);
		const Int32 RFU_IDX_GS = 16;
		const Int32 RFU_IDX_FTU = (RFU_IDX_GS + SIZE_2);
		const Int32 RFU_IDX_FVU = (RFU_IDX_FTU + SIZE_2);
		const Int32 RFU_IDX_CS = (RFU_IDX_FVU + SIZE_2);
		const Int32 RLV_IDX_GS = 16;
		const Int32 RLV_IDX_DL = (RLV_IDX_GS + SIZE_2);
		const Int32 RLV_IDX_CS = (RLV_IDX_DL + SIZE_4);
		const Int32 RPE_IDX_GS = 16;
		const Int32 RPE_IDX_PE1 = (RPE_IDX_GS + SIZE_2);
		const Int32 RPE_IDX_PE2 = (RPE_IDX_PE1 + SIZE_6);
		const Int32 RPE_IDX_PE3 = (RPE_IDX_PE2 + SIZE_6);
		const Int32 RPE_IDX_PE4 = (RPE_IDX_PE3 + SIZE_6);
		const Int32 RPE_IDX_CS = (RPE_IDX_PE4 + SIZE_6);
		const Int32 RPPB_IDX_GS = 16;
		/// <summary>
		/// Reply of read_pp_basic_database. A tr byte sits at 18, followed by six FLP fields: url
		/// at 20, srl at 26, lrv at 32, span at 38, ref at 44 and elv at 50. A two-byte mode comes
		/// at 56 and db_.cs at 60. read_steam_database also uses RPPB_IDX_RF (44) as a plain
		/// character offset.
		/// </summary>
		const Int32 RPPB_IDX_TR = (RPPB_IDX_GS + SIZE_2);
		const Int32 RPPB_IDX_UR = (RPPB_IDX_TR + (SIZE_2));
		const Int32 RPPB_IDX_SR = (RPPB_IDX_UR + (SIZE_6));
		const Int32 RPPB_IDX_LR = (RPPB_IDX_SR + (SIZE_6));
		const Int32 RPPB_IDX_SP = (RPPB_IDX_LR + (SIZE_6));
		const Int32 RPPB_IDX_RF = (RPPB_IDX_SP + (SIZE_6));
		const Int32 RPPB_IDX_EL = (RPPB_IDX_RF + (SIZE_6));
		const Int32 RPPB_IDX_MO = (RPPB_IDX_EL + (SIZE_6));
		const Int32 RPPB_IDX_CS = (RPPB_IDX_MO + (SIZE_4));
		const Int32 RPPI_IDX_GS = 16;
		const Int32 RPPI_IDX_IN = (RPPI_IDX_GS + SIZE_2);
		const Int32 RPPI_IDX_CS = (RPPI_IDX_IN + SIZE_6);
		const Int32 RPPO_IDX_GS = 16;
		const Int32 RPPO_IDX_OU = (RPPO_IDX_GS + SIZE_2);
		const Int32 RPPO_IDX_CS = (RPPO_IDX_OU + SIZE_6);
		const Int32 RPPT_IDX_GS = 16;
		/// <summary>
		/// Reply of read_pt_basic_database. The chain gives LRV 46, SP 52, RF 58, ELV 64, CJT 70
		/// and CS 76. Some of these constants also serve elsewhere as plain numbers. RPPT_IDX_GS
		/// serves as offset 16, and RPPT_IDX_LRV (46, 0x2E) as the first command byte of many
		/// requests. RPPT_IDX_ELV (64, 0x40) and RPPT_IDX_CJT (70, 0x46) serve as second command
		/// bytes. Editing them therefore changes those frames too.
		/// </summary>
		const Int32 RPPT_IDX_TR = (RPPT_IDX_GS + SIZE_2);
		const Int32 RPPT_IDX_SE = (RPPT_IDX_TR + (SIZE_2));
		const Int32 RPPT_IDX_SV = (RPPT_IDX_SE + (SIZE_6));
		const Int32 RPPT_IDX_MS = (RPPT_IDX_SV + (SIZE_2));
		const Int32 RPPT_IDX_UN = (RPPT_IDX_MS + (SIZE_2));
		const Int32 RPPT_IDX_SN = (RPPT_IDX_UN + (SIZE_2));
		const Int32 RPPT_IDX_UR = (RPPT_IDX_SN + (SIZE_2));
		const Int32 RPPT_IDX_LRL= (RPPT_IDX_UR + (SIZE_6));
		const Int32 RPPT_IDX_LRV= (RPPT_IDX_LRL+ (SIZE_6));
		const Int32 RPPT_IDX_SP = (RPPT_IDX_LRV+ (SIZE_6));
		const Int32 RPPT_IDX_RF = (RPPT_IDX_SP + (SIZE_6));
		const Int32 RPPT_IDX_ELV= (RPPT_IDX_RF + (SIZE_6));
		const Int32 RPPT_IDX_CJT= (RPPT_IDX_ELV+ (SIZE_6));
		const Int32 RPPT_IDX_CS = (RPPT_IDX_CJT+ (SIZE_4+ SIZE_2));
		const Int32 RPB_IDX_GS = 16;
		const Int32 RPB_IDX_PB = (RPB_IDX_GS + SIZE_2);
		const Int32 RPB_IDX_CS = (RPB_IDX_PB + SIZE_2);
		const Int32 RPW_IDX_GS = 16;
		const Int32 RPW_IDX_PUE = (RPW_IDX_GS + SIZE_2);
		const Int32 RPW_IDX_PWE = (RPW_IDX_PUE + SIZE_2);
		const Int32 RPW_IDX_PWI = (RPW_IDX_PWE + SIZE_6);
		const Int32 RPW_IDX_CS  = (RPW_IDX_PWI + SIZE_6);
		const Int32 RPI_IDX_GS = 16;
		const Int32 RPI_IDX_IN = (RPI_IDX_GS + SIZE_2);
		const Int32 RPI_IDX_CS = (RPI_IDX_IN + SIZE_6);
		const Int32 RLC_IDX_GS = 16;
		const Int32 RLC_IDX_CU = (RLC_IDX_GS + SIZE_2);
		const Int32 RLC_IDX_CS = (RLC_IDX_CU + (SIZE_4*4));
		const Int32 RS2_IDX_GS = 16;
		const Int32 RS2_IDX_ST = (RS2_IDX_GS + SIZE_2); 
		const Int32 RS2_IDX_CS = (RS2_IDX_ST + SIZE_6); 
		const Int32 RS3_IDX_GS = 16;
		const Int32 RS3_IDX_ST = (RS3_IDX_GS + SIZE_2); 
		const Int32 RS3_IDX_CS = (RS3_IDX_ST + (SIZE_4*4)); 
		const Int32 RSD_IDX_GS = 16;
		const Int32 RSD_IDX_TU = (RSD_IDX_GS + SIZE_2);
		const Int32 RSD_IDX_VU = (RSD_IDX_TU + SIZE_2);
		const Int32 RSD_IDX_LO = (RSD_IDX_VU + SIZE_2);
		const Int32 RSD_IDX_HI = (RSD_IDX_LO + SIZE_6);
		const Int32 RSD_IDX_PEU= (RSD_IDX_HI + SIZE_6);
		const Int32 RSD_IDX_PWE= (RSD_IDX_PEU + SIZE_2);
		const Int32 RSD_IDX_PWI= (RSD_IDX_PWE + SIZE_6);
		const Int32 RSD_IDX_TC = (RSD_IDX_PWI + SIZE_6);
		const Int32 RSD_IDX_CS = (RSD_IDX_TC + SIZE_2);
		const Int32 RTC_IDX_GS = 16;
		const Int32 RTC_IDX_TC = (RTC_IDX_GS + SIZE_2);
		const Int32 RTC_IDX_TCV= (RTC_IDX_TC + SIZE_2);
		const Int32 RTC_IDX_CS = (RTC_IDX_TCV + SIZE_6);
		const Int32 RAT_IDX_GS = 16;
		const Int32 RAT_IDX_UN = (RAT_IDX_GS + SIZE_2);
		const Int32 RAT_IDX_LO = (RAT_IDX_UN + SIZE_2);
		const Int32 RAT_IDX_HI = (RAT_IDX_LO + SIZE_6);
		const Int32 RAT_IDX_CS = (RAT_IDX_HI + SIZE_6);

		public STEAMcubeCommunication()
			:base(){
		}

		public STEAMcubeCommunication(SfnDatabase db)
			:base(db){
		}

		/// <summary>
		/// Sends 0xB0 0x00 and returns the FLP at characters 18 to 23 as a float in output. output
		/// is zeroed before the exchange, so on failure the caller gets 0 and db_ keeps its
		/// previous gs and cs.
		/// </summary>
		public override bool readExtSecondVal(Int32 pv, out UInt64 status, out float output) { 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			output	=0;
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x00;
			tx.length=2;

			FLP flp = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				// Convert.ToByte with base 16 parses two hex characters; for example "3F" gives
				// 63. A non-hex character throws FormatException. No try block surrounds these
				// steps, so fields already assigned to db_ stay changed and the exception leaves
				// the method.
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RSV_IDX_GS,SIZE_2), 16);
				flp.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RSV_IDX_SECOND_VARIABLE,SIZE_2));
				// The mantissa sits right after the exponent, so its offset is
				// RSV_IDX_SECOND_VARIABLE + 2 = 20 and it takes 4 characters, ending just before
				// db_.cs at 24.
				flp.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RSV_IDX_SECOND_VARIABLE+SIZE_2,SIZE_4));
				output  = (float)flp.FLP2Double();
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (RSV_IDX_CS,SIZE_2),16);	
			}
			return ret;
		}
		/// <summary>
		/// Parses the 0xB0 0x0C reply into separate db_ fields (mode byte, FLP value, four aux
		/// bytes) and sets db_.lfcm_readflg. read_lowflow_cutoff sends the same frame but keeps all
		/// eight data bytes as one raw array in db_.lowflow_cut.
		/// </summary>
		public override bool readLowflowCutoff(bool forced,Int32 pv, out UInt64  status) { 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x0C;
			tx.length=2;

			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RLF_IDX_GS,2), 16);
				db_.lfcm = Convert.ToByte (rxmsg.RxMsg.ToString (RLF_IDX_LFCM,2), 16);
				db_.lfcm_readflg=true;
				db_.lfcv.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RLF_IDX_LFCV,2));
				db_.lfcv.mant	=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RLF_IDX_LFCV+2,4));
				db_.lfc_aux_value= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RLF_IDX_LFC_AUX_VALUE,8));
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (RLF_IDX_CS,2),16);	
			}				
			return ret;
		}
		/// <summary>
		/// Sends the single byte 0x75 with no payload. The reply carries only db_.gs at 16 and
		/// db_.cs at 18. correct_lrv and correct_span below follow the same pattern with 0x15 and
		/// 0x25.
		/// </summary>
		public override bool correct_input(Int32 pb, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0x75;
			tx.length=1;
			FLP flp = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);	
			}	
			return ret;
		}
		/// <summary>
		/// Single-byte command 0x15; the reply holds only db_.gs and db_.cs. set_lrv sends 0x14.
		/// </summary>
		public override bool correct_lrv(Int32 pb, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0x15;
			tx.length=1;
			FLP flp = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);	
			}	
			return ret;
		}
		/// <summary>
		/// Single-byte command 0x25; the reply holds only db_.gs and db_.cs. set_span sends 0x24.
		/// </summary>
		public override bool correct_span(Int32 pb, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0x25;
			tx.length=1; 
			FLP flp = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);	
			}	
			return ret;
		}
		/// <summary>
		/// Sends 0x14 and parses a reply whose shape depends on this.Mode. Mode 0 uses the long
		/// layout matching the SLRV_IDX_ANA constants; any other value uses the short SLRV_IDX_DE
		/// layout. If the device answers in the other shape, every field after db_.gs lands in the
		/// wrong member.
		/// </summary>
		public override bool set_lrv(Int32 pb, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0x14;
			tx.length=1; 
			FLP flp = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				STEAMcubeDatabase db = (STEAMcubeDatabase)this.db;
				if (this.Mode == 0){
					db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
					db_.type_range=Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
					db_.serial_no =rxmsg.RxMsg.ToString (20,6);
					db_.lrv.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26,2));
					db_.lrv.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28,4));
					db_.span.exp=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(32,2));
					db_.span.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(34,4));
					db_.conf_damp=	Convert.ToByte (rxmsg.RxMsg.ToString(38,2), 16);
					StringBuilder sb=new StringBuilder();
					// The tag takes eight bytes at 40 to 55. Each pair of hex characters becomes
					// one char, for example "41" becomes 'A', so db_.id always ends up eight
					// characters long.
					for (int i=0;i<8;i++){
						sb.Append(((char)Convert.ToByte (rxmsg.RxMsg.ToString((40+i*2),2), 16)).ToString());
					}
					db_.id = sb.ToString();
					db_.sw_ver=Convert.ToByte (rxmsg.RxMsg.ToString(56,2), 16);
					db_.mx=Convert.ToByte (rxmsg.RxMsg.ToString(58,2), 16); ;
					db_.cs=	Convert.ToByte (rxmsg.RxMsg.ToString(60,2), 16);
				}else{
					db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
					db_.lrv.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
					db_.lrv.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
					db_.span.exp=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24,2));
					db_.span.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26,4));
					db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (30,2), 16);
				}	
			}	
			return ret;
		}
		/// <summary>
		/// Sends 0x24 and handles the reply exactly as set_lrv does. The two bodies are duplicates,
		/// so a layout change has to be made in both.
		/// </summary>
		public override bool set_span(Int32 pb, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]= (byte)0x24;
			tx.length=1; 
			FLP flp = new FLP();
			Boolean ret = comm_exec (tx, out status);

			if (ret){
				STEAMcubeDatabase db = (STEAMcubeDatabase)this.db;
				if (this.Mode == 0){
					db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
					db_.type_range=Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
					db_.serial_no =rxmsg.RxMsg.ToString (20,6);
					db_.lrv.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26,2));
					db_.lrv.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28,4));
					db_.span.exp=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(32,2));
					db_.span.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(34,4));
					db_.conf_damp=	Convert.ToByte (rxmsg.RxMsg.ToString(38,2), 16);
					StringBuilder sb=new StringBuilder();
					for (int i=0;i<8;i++){
						sb.Append(((char)Convert.ToByte (rxmsg.RxMsg.ToString((40+i*2),2), 16)).ToString());
					}
					db_.id = sb.ToString();
					db_.sw_ver=Convert.ToByte (rxmsg.RxMsg.ToString(56,2), 16);
					db_.mx=Convert.ToByte (rxmsg.RxMsg.ToString(58,2), 16); ;
					db_.cs=	Convert.ToByte (rxmsg.RxMsg.ToString(60,2), 16);
				}else{
					db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
					db_.lrv.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
					db_.lrv.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
					db_.span.exp=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24,2));
					db_.span.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26,4));
					db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (30,2), 16);
				}	
			}	
			return ret;
		}
		/// <summary>
		/// Sends 0x30 and reads one damping byte at 18 into db_.conf_damp, with db_.cs at 20.
		/// </summary>
		public override bool read_conf_damp(bool forced,Int32 pv, out UInt64  status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0x30;
			tx.length=1;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.conf_damp =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (20,2), 16);	
			}
			// Replaces the status from comm_exec with 0 on both success and failure, so callers of
			// this method learn of a failed exchange only from the return value.
			status=0;
			return ret;
		}
		/// <summary>
		/// 0xB0 0x4E reply: unit byte at 18, low FLP at 20 to 25, high FLP at 26 to 31, db_.cs at
		/// 32. The high value is kept in db_.eyhi. As in read_conf_damp, status is forced to 0 at
		/// the end.
		/// </summary>
		public override bool read_eu(bool forced,Int32 pv, out  UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x4E;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);	
			if (ret){
				db_.gs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.eu   =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.eu_readflg=true;
				db_.eulo.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20,2));
				db_.eulo.mant	=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(22,4));
				db_.eyhi.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26,2));
				db_.eyhi.mant	=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28,4));
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (32,2), 16);
			}
			status=0;
			return ret;
		} 
		/// <summary>
		/// Builds the ten-byte frame 0xB1 0x0C, then the mode, the FLP exponent, two mantissa bytes
		/// and four aux bytes. lfc_aux_value needs at least four elements, or
		/// IndexOutOfRangeException is thrown before anything is sent. On success db_ takes the
		/// arguments rather than reply data, and db_.lfcv holds this very FLP object.
		/// </summary>
		public override bool writeLowflowCutoff( Int32 pv, Byte lfcm, Double lfcv, Byte[] lfc_aux_value, out UInt64  status) { 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			FLP flp = new FLP();
			// Double2FLP fills exp and mant from lfcv; the frame uses exp plus only mant[0] and
			// mant[1], three bytes in all.
			flp.Double2FLP (lfcv);
			tx.cmd[0]=(byte)0xB1;
			tx.cmd[1]=(byte)0x0C;
			tx.cmd[2]=lfcm;
			tx.cmd[3]=flp.exp;
			for (int i=0;i<2;i++){
				tx.cmd[4+i] = flp.mant[i];
			}
			tx.cmd[6]=lfc_aux_value[0];
			tx.cmd[7]=lfc_aux_value[1];
			tx.cmd[8]=lfc_aux_value[2];
			tx.cmd[9]=lfc_aux_value[3];
			tx.length=10;

			Boolean ret = comm_exec (tx, out status);
			if (ret){
				// RPPT_IDX_GS is 16, the same db_.gs position the other methods write as a
				// literal.
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_GS,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2),16);
				db_.lfcm = lfcm;
				db_.lfcm_readflg = true;
				db_.lfcv = flp;
			}				
			return ret;
		}
		/// <summary>
		/// Nine-byte frame: 0xB1 0x4E, the unit, the low FLP in bytes 3 to 5 and the high FLP in
		/// bytes 6 to 8. On success the cache gets the same members read_eu fills (eu, eu_readflg,
		/// eulo, eyhi), taken from the arguments.
		/// </summary>
		public override bool write_eu(Int32 pv, Byte eu, Double eulo, Double euhi, out  UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			FLP flp = new FLP();
			FLP flp2 = new FLP();
			flp.Double2FLP (eulo);
			flp2.Double2FLP (euhi);
			tx.cmd[0]=(byte)0xB1;
			tx.cmd[1]=(byte)0x4E;
			tx.cmd[2]=eu;
			tx.cmd[3]=flp.exp;
			for (int i=0;i<2;i++){
				tx.cmd[4+i] = flp.mant[i];
			}
			tx.cmd[6]=flp2.exp;
			for (int i=0;i<2;i++){
				tx.cmd[7+i] = flp2.mant[i];
			}
			tx.length=9;

			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_GS,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2),16);
				db_.eu=eu;
				db_.eu_readflg=true;
				db_.eulo = flp;
				db_.eyhi = flp2;
			}
			return ret;
		} 
		/// <summary>
		/// 0xB0 0x0E reply: low FLP at 18, high FLP at 24, db_.cs at 30. Each slice is parsed
		/// twice. One pass goes into the local flp to produce the float out value, the other into
		/// db_.output_limit_lo or db_.output_limit_hi. lo and hi are 0 when the exchange fails.
		/// </summary>
		public override bool read_output_limit(bool forced,Int32 pv, out UInt64 status, out float lo, out float hi){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x0E;
			tx.length=2;
			FLP flp = new FLP();
			
			lo=0;hi=0;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				flp.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				flp.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
				lo  = (float)flp.FLP2Double();
				db_.output_limit_lo.exp=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				db_.output_limit_lo.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
				// flp is reused for the high limit. lo must therefore be converted before these
				// assignments, or lo would come out equal to hi.
				flp.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24,2));
				flp.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26,4));
				hi  = (float)flp.FLP2Double();
				db_.output_limit_hi.exp=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24,2));
				db_.output_limit_hi.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26,4));
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (30,2), 16);
				db_.output_limit_readflg=true;
			}
			return ret;
		}
		/// <summary>
		/// Eight-byte frame: 0xB1 0x0E, the low FLP at bytes 2 to 4 and the high FLP at 5 to 7.
		/// Unlike write_eu there is no unit byte. On success both FLP objects are cached and
		/// output_limit_readflg is set.
		/// </summary>
		public override bool write_output_limit(Int32 pv, Double lo, Double hi, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			FLP flp = new FLP();
			FLP flp2 = new FLP();
			flp.Double2FLP (lo);
			flp2.Double2FLP (hi);
			tx.cmd[0]=(byte)0xB1;
			tx.cmd[1]=(byte)0x0E;
			tx.cmd[2]=flp.exp;
			for (int i=0;i<2;i++){
				tx.cmd[3+i] = flp.mant[i];
			}
			tx.cmd[5]=flp2.exp;
			for (int i=0;i<2;i++){
				tx.cmd[6+i] = flp2.mant[i];
			}
			tx.length=8;

			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_GS,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2),16);
				db_.output_limit_lo=flp;
				db_.output_limit_hi=flp2;
				db_.output_limit_readflg=true;
			}
			return ret;
		}
		/// <summary>
		/// Sends 0xE8 and parses one FLP at 18 into db_.height, with db_.cs at 24. When showErr is
		/// false, it stores false under Constant.SESSION_COM_ERR before the exchange. Afterwards
		/// any non-null value under that key is cleared, whether or not the exchange succeeded and
		/// whatever set it.
		/// </summary>
		public override bool read_height(bool forced,Int32 pv, bool showErr, out UInt64 status){ 
			ApplicationContext ctx= ApplicationContext.GetInstance();
			SessionContext ssn= ctx.getSession();

			if( showErr == false ) {
				ssn.setAttribute( Constant.SESSION_COM_ERR, showErr );
			}

			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xE8;
			tx.length=1;
			Boolean ret = comm_exec (tx, out status);

			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.height.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				db_.height.mant	=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (24,2),16);
			}
			if( ssn.getAttribute( Constant.SESSION_COM_ERR ) != null ) {
				ssn.setAttribute( Constant.SESSION_COM_ERR, null );
			}

			return ret;
		}
		/// <summary>
		/// Four-byte frame: 0xE9, the exponent, then two mantissa bytes. The reply carries only
		/// db_.gs and db_.cs, and on success db_.height holds the sent FLP.
		/// </summary>
		public override bool write_height(Int32 pv, Double he, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			FLP flp = new FLP();
			flp.Double2FLP (he);
			tx.cmd[0]=(byte)0xE9;
			tx.cmd[1]=flp.exp;
			for (int i=0;i<2;i++){
				tx.cmd[2+i] = flp.mant[i];
			}
			tx.length=4;

			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_GS,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2),16);
				db_.height=flp;
			}
				return ret;
		}
		/// <summary>
		/// Sends 0xB0 0xD0 and fills all five points plus the current zero from one reply.
		/// read_correct_data_1 to _5 fetch single points with 0xD1 to 0xD5, and clear_correct_data
		/// sends 0xB1 0xD0. On failure every FLP out parameter stays null and the numbers stay 0,
		/// so callers must check the return value before using p1 to p5.
		/// </summary>
		public override bool read_correct_data(bool forced,Int32 pv, out UInt64 status, out FLP p1,out FLP p2,out FLP p3,out FLP p4,out FLP p5,out float curZero,out Int32 zeroCnt){
			p1=p2=p3=p4=p5=null;
			curZero=0;
			zeroCnt=0;
			FLP zero = new FLP();
			FLP pr1 = new FLP();
			FLP pr2 = new FLP();
			FLP pr3 = new FLP();
			FLP pr4 = new FLP();
			FLP pr5 = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0xD0;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_GS,2), 16);
				// Points are read in reply order, P5 down to P1, each as an exponent at the
				// point's offset and a mantissa two characters later.
				pr5.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P5,2));
				pr5.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P5+2,SIZE_4));
				p5=pr5;
				pr4.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P4,2));
				pr4.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P4+2,SIZE_4));
				p4=pr4;
				pr3.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P3,2));
				pr3.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P3+2,SIZE_4));
				p3=pr3;
				pr2.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P2,2));
				pr2.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P2+2,SIZE_4));
				p2=pr2;
				pr1.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P1,2));
				pr1.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P1+2,SIZE_4));
				p1=pr1;
				zero.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_CZE,2));
				zero.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_CZE+2,SIZE_4));
				curZero=(float)zero.FLP2Double();
				// The count is a single byte read as Int32; for example "0C" gives 12.
				zeroCnt	  = Convert.ToInt32 (rxmsg.RxMsg.ToString (RZCD_IDX_ZCC,2),16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (RZCD_IDX_ZCC+SIZE_2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0xB0 0x60 reply: eight characters at 18 give a four-byte record, and db_.cs sits at 16 +
		/// 2 + 8 = 26. record is null on failure; clear_status_record sends 0xB1 0x60.
		/// </summary>
		public override bool read_status_record(bool forced,Int32 pv, out UInt64 status,out byte[] record){
			record=null;
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x60;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				record  =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18,2*4));
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2+8,2), 16);
			}
			return ret;
		}
		public override bool clear_status_record(bool forced,Int32 pv, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB1;
			tx.cmd[1]=(byte)0x60;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Sends 0xB0 0x30 and expects only db_.gs and db_.cs back.
		/// </summary>
		public override bool recovery_reset(bool forced,Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x30;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
			}
			return ret;
		}
		// ｶﾛｰﾘﾃﾞｰﾀ消去要求（M3）
		public override bool clear_correct_data(out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB1;
			tx.cmd[1]=(byte)0xD0;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
			}
			return ret; 
		}

		/// <summary>
		/// 0xB0 0xE0 reply: one FLP at 18 to 23 returned as a float, db_.cs at 24. curZero is 0 on
		/// failure.
		/// </summary>
		public override bool read_errat0_data(bool forced,Int32 pv, out UInt64 status, out Single curZero){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0xE0;
			tx.length=2;
			curZero=0;
			FLP flp = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				flp.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				flp.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18+2,SIZE_4));
				curZero=(float)flp.FLP2Double();
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18+2+4,2), 16);
			}
			return ret;
		} 
		/// <summary>
		/// Point 1 with 0xB0 0xD1: a single FLP at 18 to 23 and db_.cs at 24. The out point is a
		/// new FLP on success and null on failure. The other single-point reads differ only in the
		/// second command byte.
		/// </summary>
		public override bool read_correct_data_1(bool forced,Int32 pv, out UInt64 status, out FLP p1){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0xD1;
			tx.length=2;
			p1=null;
			FLP pr = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				pr.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				pr.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18+2,SIZE_4));
				p1=pr;
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18+2+4,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Point 2 with second byte 0xD2; same reply layout as read_correct_data_1.
		/// </summary>
		public override bool read_correct_data_2(bool forced,Int32 pv, out UInt64 status, out FLP p2){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0xD2;
			tx.length=2;
			p2=null;
			FLP pr = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				pr.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				pr.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18+2,SIZE_4));
				p2=pr;
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18+2+4,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Point 3 with second byte 0xD3; same reply layout as read_correct_data_1.
		/// </summary>
		public override bool read_correct_data_3(bool forced,Int32 pv, out UInt64 status, out FLP p3){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0xD3;
			tx.length=2;
			p3=null;
			FLP pr = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				pr.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				pr.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18+2,SIZE_4));
				p3=pr;
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18+2+4,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Point 4 with second byte 0xD4; same reply layout as read_correct_data_1.
		/// </summary>
		public override bool read_correct_data_4(bool forced,Int32 pv, out UInt64 status, out FLP p4){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0xD4;
			tx.length=2;
			p4=null;
			FLP pr = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				pr.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				pr.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18+2,SIZE_4));
				p4=pr;
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18+2+4,2), 16);
			}
			return ret;
		}

		/// <summary>
		/// Point 5 with second byte 0xD5; same reply layout as read_correct_data_1.
		/// </summary>
		public override bool read_correct_data_5(bool forced,Int32 pv, out UInt64 status, out FLP p5){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0xD5;
			tx.length=2;
			p5=null;
			FLP pr = new FLP();
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				pr.exp  =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				pr.mant =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18+2,SIZE_4));
				p5=pr;
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18+2+4,2), 16);				
			}
			return ret;
		}
		/// <summary>
		/// The first command byte is RPPT_IDX_LRV, that is 46 (0x2E), and the second is 0x72.
		/// Sixteen data bytes arrive as 32 characters at 18 to 49, with db_.cs at 50. The first
		/// data byte is also cached as db_.flow_value_unit. On failure data is a zero-filled
		/// 16-byte array, not null.
		/// </summary>
		public Boolean read_5_values_direct(bool forced,Int32 pv, out UInt64 status, out byte[] data){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x72;
			tx.length=2;
			data = new byte[16];
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				data = sfncomm.ConvertStrToBytesNums (rxmsg.RxMsg.ToString (18,32));
				db_.flow_value_unit = data [0];
				db_.flow_value_unit_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (50,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x09 reply: one byte at 18, db_.cs at 20. write_analog_output sets the same value
		/// with 0x29.
		/// </summary>
		public Boolean read_analog_output(bool forced,Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x09;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.analog_output = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.analog_output_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (20,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x04 reply: 24 characters at 18 give twelve bytes in db_.steamcube_detector, with
		/// db_.cs at 42. write_detector sends twelve bytes back with 0x24.
		/// </summary>
		public Boolean read_detector(bool forced,Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x04;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.steamcube_detector = sfncomm.ConvertStrToBytesNums (rxmsg.RxMsg.ToString (18,24));
				db_.steamcube_detector_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (42,2), 16);
			}
			return ret;
		} 
		/// <summary>
		/// 0x2E 0x03 reply: eight characters at 18 become four bytes in db_.dp_cut. write_dpcut
		/// sends four bytes with 0x23.
		/// </summary>
		public Boolean read_dpcut(bool forced,Int32 pv, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x03;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.dp_cut = sfncomm.ConvertStrToBytesNums (rxmsg.RxMsg.ToString (18,2*4));
				db_.dp_cut_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (18+4,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0xB0 0xE5 reply: ten characters at 18 give five bytes, db_.cs at 28.
		/// </summary>
		public Boolean read_expanded_trn_type(bool forced,Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0xE5;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_GS,2), 16);
				db_.steamcube_exp_trn_type = sfncomm.ConvertStrToBytesNums (rxmsg.RxMsg.ToString (18,10));
				db_.steamcube_exp_trn_type_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (18+10,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0xB0 0x0D reply: FLP at 18 to 23, db_.cs at 24. A new FLP object replaces
		/// db_.steamcube_height, so references taken from the old one are not changed.
		/// write_extspt_height uses 0xB1 0x0D.
		/// </summary>
		public Boolean read_extspt_height(bool forced,Int32 pv, out UInt64 status){
			FLP height=new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x0D;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				height.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				height.mant	=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
				db_.steamcube_height = height;
				db_.steamcube_height_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (18+2+4,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x01 reply: unit byte at 18, low FLP at 20 to 25, high FLP at 26 to 31, db_.cs at
		/// 32. auto_range reads the same layout. The unit is stored here without setting
		/// db_.flow_value_unit_reading.
		/// </summary>
		public Boolean read_flow_range(bool forced,Int32 pv, out UInt64 status){
			FLP feulo = new FLP();
			FLP feuhi = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x01;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.flow_value_unit = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				feulo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20,2));
				feulo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(22,4));
				db_.feulo = feulo;
				db_.feulo_reading = true;
				feuhi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26,2));
				feuhi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28,4));
				db_.feuhi = feuhi;
				db_.feuhi_reading = true;
				db_.cs= Convert.ToByte (rxmsg.RxMsg.ToString (30+2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x70 reply: a unit byte at 18 (written as RSV_IDX_GS + 2), then a four-byte total
		/// as eight characters at 20, and db_.cs at 28. flow_total is 0 on failure.
		/// </summary>
		public Boolean read_flow_total_direct(bool forced,Int32 pv, out UInt64 status, out Int32 flow_total){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x70;
			tx.length=2;
			flow_total = 0;
			Byte[] flow_total_bytes_org = new byte[4];
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.flow_total_unit = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RSV_IDX_GS+2,2));
				db_.flow_total_unit_reading = true;
				Byte[] tmp = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18+2,8));
				// Only the first four converted bytes are kept. If the conversion yields fewer
				// than four, BlockCopy throws ArgumentException.
				Buffer.BlockCopy (tmp, 0, flow_total_bytes_org, 0, 4);
				Byte[] flow_total_bytes = new byte[4];
				// The bytes arrive most significant first and are reversed for BitConverter, which
				// reads in host order; the result is right on a little-endian host. For example,
				// "0000012C" gives 00 00 01 2C, reversed to 2C 01 00 00, which ToInt32 reads as
				// 300.
				for (int i=0;i<flow_total_bytes_org.Length;i++){
					flow_total_bytes[flow_total_bytes_org.Length-1-i]=flow_total_bytes_org[i];
				}
				flow_total=BitConverter.ToInt32 (flow_total_bytes, 0);
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (18+2+8,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x71 reply: a unit byte at 18 stored in db_.flow_value_unit, then an FLP at 20
		/// returned as a Single. flow_value is 0 on failure, and unlike read_flow_units no reading
		/// flag is set.
		/// </summary>
		public Boolean read_flow_value_direct(bool forced,Int32 pv, out UInt64 status, out Single flow_value){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			FLP flp = new FLP();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x71;
			tx.length=2;
			flow_value = 0;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.flow_value_unit = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20,2));
				flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(22,4));
				flow_value = Convert.ToSingle (flp.FLP2Double ());
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (18+2+4,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x07 reply: total unit at 18, value unit at 20, db_.cs at 22, with both reading
		/// flags set. write_flow_units sends the pair in the same order with 0x27.
		/// </summary>
		public Boolean read_flow_units(bool forced,Int32 pv, out UInt64 status){ 
			FLP flow_value = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=0x07;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.flow_total_unit = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				db_.flow_total_unit_reading = true;
				db_.flow_value_unit = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18+2,2));
				db_.flow_value_unit_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (18+4,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x02 reply: four characters at 18 become two bytes in db_.disp_lcd, db_.cs at 22.
		/// write_lcd_value sends two bytes with 0x22.
		/// </summary>
		public Boolean read_lcd_value(bool forced,Int32 pv, out UInt64 status){ 
			FLP flow_value = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=0x02;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.disp_lcd = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18,2*2));
				db_.disp_lcd_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (18+4,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x73 reply: four FLPs back to back at 18, 24, 30 and 36 for the flow, dp, pp and pt
		/// peaks, then db_.cs at 42. The values go only to the out parameters, not to db_, and are
		/// 0 on failure. reset_flow_peak sends 0x2E 0x41.
		/// </summary>
		public Boolean read_peak(bool forced,Int32 pv, out UInt64 status, out Double flow_peak, out Double dp_peak, out Double pp_peak, out Double pt_peak){
			FLP flow_peak_flp = new FLP();
			FLP dp_peak_flp = new FLP();
			FLP pp_peak_flp = new FLP();
			FLP pt_peak_flp = new FLP();
			flow_peak=0;
			dp_peak=0;
			pp_peak=0;
			pt_peak=0;
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=0x73;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				flow_peak_flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				flow_peak_flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
				flow_peak = flow_peak_flp.FLP2Double ();
				dp_peak_flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24,2));
				dp_peak_flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26,4));
				dp_peak = dp_peak_flp.FLP2Double ();
				pp_peak_flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(30,2));
				pp_peak_flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(32,4));
				pp_peak = pp_peak_flp.FLP2Double ();
				pt_peak_flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(36,2));
				pt_peak_flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(38,4));
				pt_peak = pt_peak_flp.FLP2Double ();
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (42,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// The second command byte is RPPT_IDX_ELV, that is 64 (0x40). Offsets follow the RPPB
		/// layout, some written as literals and some taken from constants with matching values. For
		/// example, the ref mantissa uses RPPT_IDX_LRV (46), which is RPPB_IDX_RF + 2. mode
		/// receives two bytes from 56; on failure it is a zero-filled two-byte array.
		/// </summary>
		public Boolean read_pp_basic_database(bool forced,Int32 pv, out UInt64 status, out Byte[] mode){ 
			mode = new Byte[SIZE_2];
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=RPPT_IDX_ELV;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.pp_tr =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.pp_tr_readflg=true;
				db_.pp_url.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20,2));
				db_.pp_url.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20+2,4));
				db_.pp_url_readflg = true;
				db_.pp_srl.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26,2));
				db_.pp_srl.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28,4));
				db_.pp_srl_readflg = true;
				db_.pp_lrv.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(32,2));
				db_.pp_lrv.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(34,4));
				db_.pp_lrv_readflg	= true;
				db_.pp_span.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(38,2));
				db_.pp_span.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(40,4));
				db_.pp_span_readflg = true;
				db_.pp_ref.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPB_IDX_RF,2));
				db_.pp_ref.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPT_IDX_LRV,4));
				db_.pp_ref_readflg = true;
				db_.pp_elv.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(50,2));
				db_.pp_elv.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPT_IDX_SP,4));
				db_.pp_elv_readflg = true;
				mode =  sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(56,4));
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (60,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0xB0 0x47 reply: FLP at 18 to 23 returned as a Double, db_.cs at 24, and 0 on failure.
		/// correct_pp_input_zero, set_pp_input_mode and clr_pp_input_mode use the same 0x47 after
		/// 0xB5, 0xB6 and 0xB7.
		/// </summary>
		public Boolean read_pp_input(bool forced,Int32 pv, out UInt64 status, out Double input){ 
			input=0;
			FLP flp = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x47;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				flp.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				flp.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
				input = flp.FLP2Double();
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (24,2), 16);
			}
			return ret;
		} 
		/// <summary>
		/// Same reply layout as read_pp_input, but the request is 0xF0 0x21 and nothing is cached
		/// beyond db_.gs and db_.cs.
		/// </summary>
		public Boolean read_pp_output(bool forced,Int32 pv, out UInt64 status, out Double output){ 
			output=0;
			FLP flp = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xF0;
			tx.cmd[1]=(byte)0x21;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				flp.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				flp.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
				output = flp.FLP2Double();
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (24,2), 16);
			}
			return ret;
		} 
		/// <summary>
		/// 0xB0 0x80 reply, laid out as the RPPT constants give. tr is at 18 and a serial FLP at
		/// 20. One-byte sv, ms, unit and sn follow at 26, 28, 30 and 32. Then come FLPs: url at 34,
		/// lrl at 40, lrv at 46, span at 52, ref at 58 and elv at 64, with db_.cs at 76. The span
		/// mantissa index RZCD_IDX_ZCC equals 54, which is 52 + 2.
		/// </summary>
		public Boolean read_pt_basic_database(bool forced,Int32 pv, out UInt64 status){ 
			Byte[] mode = new Byte[SIZE_2];
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x80;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.pt_tr =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.pt_tr_readflg=true;
				db_.pt_serial.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20,2));
				db_.pt_serial.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20+2,4));
				db_.pt_serial_readflg = true;
				db_.pt_sv			= Convert.ToByte (rxmsg.RxMsg.ToString (26,2), 16);
				db_.pt_sv_readflg	= true;
				db_.pt_ms			= Convert.ToByte (rxmsg.RxMsg.ToString (28,2), 16);
				db_.pt_ms_readflg	= true;
				db_.pt_unit			= Convert.ToByte (rxmsg.RxMsg.ToString (30,2), 16);
				db_.pt_unit_readflg = true;
				db_.pt_sn			= Convert.ToByte (rxmsg.RxMsg.ToString (32,2), 16);
				db_.pt_sn_readflg	= true;
				db_.pt_url.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(40-6,2));
				db_.pt_url.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(40-6+2,4));
				db_.pt_url_readflg = true;
				db_.pt_lrl.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(40,2));
				db_.pt_lrl.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(40+2,4));
				db_.pt_lrl_readflg = true;
				db_.pt_lrv.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPT_IDX_LRV,2));
				db_.pt_lrv.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPT_IDX_LRV+2,4));
				db_.pt_lrv_readflg = true;
				db_.pt_span.exp	= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPT_IDX_SP,2));
				db_.pt_span.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_ZCC,4));
				db_.pt_span_readflg = true;
				db_.pt_ref.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPT_IDX_RF,2));
				db_.pt_ref.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPT_IDX_RF+2,4));
				db_.pt_ref_readflg= true;
				db_.pt_elv.exp		= sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RPPT_IDX_ELV,2));
				db_.pt_elv.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPT_IDX_ELV+2,4));
				db_.pt_elv_readflg = true;
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_CS,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x0A reply: one byte at 18, db_.cs at 20. write_pulse_bo sends it with 0x2A.
		/// </summary>
		public Boolean read_pulse_bo(bool forced,Int32 pv, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x0A;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.pulse_bo = sfncomm.ConvertStrToBytesNum (rxmsg.RxMsg.ToString (18,2));
				db_.pulse_bo_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (18+2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x08 reply: a unit byte at 18 into db_.peu, the weight FLP at 20 to 25, the width
		/// FLP at 26 to 31 and db_.cs at 32. write_pulse_weight_width uses 0x28 and the same field
		/// order.
		/// </summary>
		public Boolean read_pulse_weight_width(bool forced,Int32 pv, out UInt64 status){
			FLP pulse_weight = new FLP();
			FLP pulse_width = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x08;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.peu = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				db_.peu_reading = true;
				pulse_weight.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20,2));
				pulse_weight.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20+2,4));
				db_.pulse_weight = pulse_weight;
				db_.pulse_weight_reading = true;
				pulse_width.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26,2));
				pulse_width.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28,4));
				db_.pulse_width = pulse_width;
				db_.pulse_width_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (32,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0xB0 0x87 reply, laid out like read_pp_input; input is 0 on failure. clr_pt_input_mode
		/// uses 0xB7 0x87.
		/// </summary>
		public Boolean read_pt_input(bool forced,Int32 pv, out UInt64 status, out Double input){ 
			input=0;
			FLP flp = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x87;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				flp.exp	=	sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				flp.mant=	sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20,4));
				input = flp.FLP2Double();
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (24,2), 16);
			}
			return ret;
		} 
		/// <summary>
		/// Same 0xB0 0x0C request as readLowflowCutoff, but the eight data bytes (16 characters at
		/// 18) are kept whole in db_.lowflow_cut, with db_.cs at 34. write_lowflow_cutoff sends
		/// such an array back.
		/// </summary>
		public Boolean read_lowflow_cutoff(bool forced,Int32 pv, out UInt64 status){ 
			FLP lowflow_cut = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x0C;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.lowflow_cut = sfncomm.ConvertStrToBytesNums (rxmsg.RxMsg.ToString (18,2*8));
				db_.lowflow_cut_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (34,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// The second command byte is RPPT_IDX_CJT, that is 70 (0x46). Six characters at 18 give
		/// three bytes, with db_.cs at 24.
		/// </summary>
		public Boolean read_status2(bool forced,Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=RPPT_IDX_CJT;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.status2 = sfncomm.ConvertStrToBytesNums (rxmsg.RxMsg.ToString (18,6));
				db_.status2_readflg = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (24,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Sends 0xB0 0x86 and caches eight status bytes.
		/// </summary>
		public Boolean read_status3(bool forced,Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB0;
			tx.cmd[1]=(byte)0x86;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				// Reads 8 bytes (16 characters) and takes the checksum from 34, unlike
				// read_status2, which uses 24.
				db_.status3 = sfncomm.ConvertStrToBytesNums (rxmsg.RxMsg.ToString (18,2*8));
				db_.status3_readflg = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (34,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Sends 0x2E 0x00 and gets in one reply what several other reads fetch separately. Total
		/// unit is at 18, value unit at 20, low at 22, high at 28, peu at 34, weight at 36 and
		/// width at 42, whose mantissa is at RPPB_IDX_RF, 44. The temperature byte follows at 48
		/// and db_.cs at 50. Each field lands in the same db_ member that read_flow_units,
		/// read_flow_range, read_pulse_weight_width and read_temp_correct fill.
		/// </summary>
		public Boolean read_steam_database(bool forced,Int32 pv, out UInt64 status){
			FLP feulo = new FLP();
			FLP feuhi = new FLP();
			FLP pulse_weight = new FLP();
			FLP pulse_width = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x00;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.flow_total_unit = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				db_.flow_total_unit_reading = true;
				db_.flow_value_unit =  sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20,2));
				db_.flow_value_unit_reading = true;
				feulo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(22,2));
				feulo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(24,4));
				db_.feulo = feulo;
				db_.feulo_reading = true;
				feuhi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(28,2));
				feuhi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(30,4));
				db_.feuhi = feuhi;
				db_.feuhi_reading = true;
				db_.peu = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(34,2));
				db_.peu_reading = true;
				pulse_weight.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(36,2));
				pulse_weight.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(38,4));
				db_.pulse_weight = pulse_weight;
				db_.pulse_weight_reading = true;
				pulse_width.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(42,2));
				pulse_width.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RPPB_IDX_RF,4));
				db_.pulse_width = pulse_width;
				db_.pulse_width_reading = true;
				db_.temp_correct = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(48,2));
				db_.temp_correct_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (50,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// 0x2E 0x05 reply: flag byte at 18, FLP at 20 to 25, db_.cs at 26. write_temp_correct
		/// sends both with 0x25.
		/// </summary>
		public Boolean read_temp_correct(bool forced,Int32 pv, out UInt64 status){
			FLP temp_correct_value = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x05;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.temp_correct = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18,2));
				db_.temp_correct_reading = true;
				temp_correct_value.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20,2));
				temp_correct_value.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20+2,4));
				db_.temp_correct_value = temp_correct_value;
				db_.temp_correct_value_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (20+2+4,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Three-byte frame 0x2E 0x29 followed by the value. On success the cache holds the byte
		/// that was sent, not one read back.
		/// </summary>
		public Boolean write_analog_output(Int32 pv, Byte analog_output, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x29;
			tx.cmd[2]=analog_output;
			tx.length=3;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.analog_output = analog_output;
				db_.analog_output_reading = true;
			}
			return ret;
		}
		/// <summary>
		/// Sends detector[0] to detector[11] after 0x2E 0x24, fourteen bytes in all, so detector
		/// needs at least twelve elements. db_ keeps the caller's array itself, so later changes
		/// the caller makes to it show up in the cache.
		/// </summary>
		public Boolean write_detector(Int32 pv, Byte[] detector, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x24;
			for (int i = 0; i < 6 * 2; i++) {
				tx.cmd [i + 2] = detector [i];
			}
			tx.length=(6 * 2) + 2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.steamcube_detector = detector;
				db_.steamcube_detector_reading = true;
			}
			return ret;
		}
		/// <summary>
		/// Sends dp_cut[0] to dp_cut[3] (8 / 2 = 4) after 0x2E 0x23, six bytes in all. The array
		/// reference is cached as given.
		/// </summary>
		public Boolean write_dpcut(Int32 pv, Byte[] dp_cut, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x23;
			for (int i = 0; i < 8/2; i++) {
				tx.cmd [i + 2] = dp_cut [i];
			}
			tx.length=4+2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.dp_cut = dp_cut;
				db_.dp_cut_reading = true;
			}
			return ret;
		}
		/// <summary>
		/// Frame: 0xB1 0x0D, the exponent, then two mantissa bytes, SIZE_4 + 1 = 5 bytes. On
		/// success the FLP object is cached and flagged.
		/// </summary>
		public Boolean write_extspt_height(Int32 pv, Double height, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB1;
			tx.cmd[1]=(byte)0x0D;
			FLP flp = new FLP();
			flp.Double2FLP (height);
			tx.cmd[2]=flp.exp;
			for (int i=0;i<2;i++) tx.cmd[3+i] = flp.mant[i];
			tx.length=SIZE_4+1;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.steamcube_height = flp;
				db_.steamcube_height_reading = true;
			}
			return ret;
		}
		/// <summary>
		/// Nine-byte frame: 0x2E 0x21, the unit, the low FLP and the high FLP, the same order the
		/// read_flow_range reply uses.
		/// </summary>
		public Boolean write_flow_range(Int32 pv, Byte flow_value_unit, Double feulo, Double feuhi, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x21;
			tx.cmd[2]=flow_value_unit;
			FLP flp = new FLP();
			FLP flp2 = new FLP();
			flp.Double2FLP (feulo);
			flp2.Double2FLP (feuhi);
			tx.cmd[3]=flp.exp;
			for (int i=0;i<2;i++) tx.cmd[4+i] = flp.mant[i];
			tx.cmd[6]=flp2.exp;
			for (int i=0;i<2;i++) tx.cmd[7+i] = flp2.mant[i];
			tx.length=9;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.flow_value_unit = flow_value_unit;
				db_.flow_value_unit_reading = true;
				db_.feulo = flp;
				db_.feulo_reading = true;
				db_.feuhi = flp2;
				db_.feuhi_reading = true;
			}
			return ret;
		}
		/// <summary>
		/// Four-byte frame: 0x2E 0x27, the total unit, then the value unit.
		/// </summary>
		public Boolean write_flow_units(Int32 pv, Byte flow_total_unit, Byte flow_value_unit, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=0x27;
			tx.cmd[2]=flow_total_unit;
			tx.cmd[3]=flow_value_unit;
			tx.length=2+2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.flow_total_unit = flow_total_unit;
				db_.flow_total_unit_reading = true;
				db_.flow_value_unit = flow_value_unit;
				db_.flow_value_unit_reading = true;
				// After a unit change the range flags are set to false, not true. They stay false
				// until read_flow_range, auto_range, read_steam_database or write_flow_range fills
				// feulo and feuhi again.
				db_.feuhi_reading = false;
				db_.feulo_reading = false;
			}
			return ret;
		}
		/// <summary>
		/// Sends disp_lcd[0] and disp_lcd[1] after 0x2E 0x22, so the array needs two elements. It
		/// is cached by reference.
		/// </summary>
		public Boolean write_lcd_value(Int32 pv, Byte[] disp_lcd, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=0x22;
			for (int i = 0; i < 2; i++) {
				tx.cmd [2 + i] = disp_lcd [i];
			}
			tx.length=4;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.disp_lcd = disp_lcd;
				db_.disp_lcd_reading = true;
			}
			return ret;
		}
		/// <summary>
		/// Eight-byte frame: 0xB1 0x41, the LRV FLP at bytes 2 to 4 and the span FLP at 5 to 7.
		/// correct_pp_lrv uses 0xB5 0x41.
		/// </summary>
		public Boolean write_pp_lrvspan(Int32 pv, Double pp_lrv, Double pp_span, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB1;
			tx.cmd[1]=(byte)0x41;
			FLP flp = new FLP();
			FLP flp2 = new FLP();
			flp.Double2FLP (pp_lrv);
			flp2.Double2FLP (pp_span);
			tx.cmd[2]=flp.exp;
			for (int i=0;i<2;i++){
				tx.cmd[3+i] = flp.mant[i];
			}
			tx.cmd[5]=flp2.exp;
			for (int i=0;i<2;i++){
				tx.cmd[6+i] = flp2.mant[i];
			}
			tx.length=8;

			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_GS,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2),16);
				db_.pp_lrv=flp;
				db_.pp_lrv_readflg=true;
				db_.pp_span = flp2;
				db_.pp_span_readflg=true;
			}
			return ret;
		}
		/// <summary>
		/// Same frame shape as write_pp_lrvspan with 0xB1 0x81; on success pt_lrv and pt_span are
		/// cached and flagged.
		/// </summary>
		public Boolean write_pt_lrvspan(Int32 pv, Double pt_lrv, Double pt_span, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB1;
			tx.cmd[1]=(byte)0x81;
			FLP flp = new FLP();
			FLP flp2 = new FLP();
			flp.Double2FLP (pt_lrv);
			flp2.Double2FLP (pt_span);
			tx.cmd[2]=flp.exp;
			for (int i=0;i<2;i++){
				tx.cmd[3+i] = flp.mant[i];
			}
			tx.cmd[5]=flp2.exp;
			for (int i=0;i<2;i++){
				tx.cmd[6+i] = flp2.mant[i];
			}
			tx.length=8;


			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_GS,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2),16);
				db_.pt_lrv=flp;
				db_.pt_lrv_readflg=true;
				db_.pt_span = flp2;
				db_.pt_span_readflg=true;
			}
			return ret;
		}
		/// <summary>
		/// Frame: 0x2E 0x2A, the value, then a fixed 0x00, four bytes.
		/// </summary>
		public Boolean write_pulse_bo(Int32 pv, Byte pulse_bo, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x2A;
			tx.cmd[2]=pulse_bo;
			tx.cmd[3]=(byte)0x00;
			tx.length=4;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.pulse_bo = pulse_bo;
				db_.pulse_bo_reading = true;
			}
			return ret;
		}
		/// <summary>
		/// Nine-byte frame: 0x2E 0x28, the peu unit, the weight FLP, then the width FLP. The same
		/// order comes back from read_pulse_weight_width.
		/// </summary>
		public Boolean write_pulse_weight_width(Int32 pv, Byte peu, Double pulse_weight, Double pulse_width, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x28;
			tx.cmd[2]=(byte)peu;
			FLP flp = new FLP();
			FLP flp2 = new FLP();
			flp.Double2FLP (pulse_weight);
			flp2.Double2FLP (pulse_width);
			tx.cmd[3]=flp.exp;
			for (int i=0;i<2;i++) tx.cmd[4+i] = flp.mant[i];
			tx.cmd[6]=flp2.exp;
			for (int i=0;i<2;i++) tx.cmd[7+i] = flp2.mant[i];
			tx.length=9;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.peu=peu;
				db_.peu_reading = true;
				db_.pulse_weight = flp;
				db_.pulse_weight_unit_readflg = true;
				db_.pulse_width = flp2;
				db_.pulse_width_reading = true;
			}
			return ret;
		}
		/// <summary>
		/// Sends eight raw bytes after 0xB1 0x0C, the same ten-byte frame writeLowflowCutoff builds
		/// from mode, FLP and aux bytes. lowflow_cut needs eight elements and is cached by
		/// reference.
		/// </summary>
		public Boolean write_lowflow_cutoff(Int32 pv, Byte[] lowflow_cut, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB1;
			tx.cmd[1]=(byte)0x0C;
			for (int i = 0; i < 8; i++) {
				tx.cmd [2 + i] = lowflow_cut [i];
			}
			tx.length=10;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (RPPT_IDX_GS,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2),16);
				db_.lowflow_cut=lowflow_cut;
				db_.lowflow_cut_reading=true;
			}			
			return ret;
		}
		/// <summary>
		/// Frame: 0x2E 0x25, the flag, the exponent and two mantissa bytes, 5 + 1 = 6 bytes.
		/// </summary>
		public Boolean write_temp_correct(Int32 pv, Byte temp_correct, Double temp_correct_value, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x25;
			tx.cmd[2]=temp_correct;
			FLP flp = new FLP();
			flp.Double2FLP (temp_correct_value);
			tx.cmd[3]=flp.exp;
			for (int i=0;i<2;i++) tx.cmd[4+i] = flp.mant[i];
			tx.length=5+1;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
				db_.temp_correct = temp_correct;
				db_.temp_correct_reading = true;
				db_.temp_correct_value = flp;
				db_.temp_correct_value_reading = true;
			}
			return ret;
		}
		/// <summary>
		/// Sends 0x2E 0x42 and reads back a range with read_flow_range's layout. The unit is at 18,
		/// low at 20 to 25, high at 26 to 31 (written 24 + 2 and 24 + 4), and db_.cs at 32. New FLP
		/// objects replace the cached feulo and feuhi.
		/// </summary>
		public Boolean auto_range(Int32 pv, out UInt64 status){ 
			FLP flow_valueLO = new FLP();
			FLP flow_valueHI = new FLP();
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=(byte)0x42;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
				db_.flow_value_unit = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
				flow_valueLO.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20,2));
				flow_valueLO.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20+2,4));
				db_.feulo = flow_valueLO;
				db_.feulo_reading = true;
				flow_valueHI.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24+2,2));
				flow_valueHI.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(24+4,4));
				db_.feuhi = flow_valueHI;
				db_.feuhi_reading = true;
				db_.cs = Convert.ToByte (rxmsg.RxMsg.ToString (24+8,2), 16);
			}
			return ret; 
		}
		/// <summary>
		/// A mode of 1, 2 or 3 is sent as that byte; any other value, for example 0 or 5, sends 0.
		/// The frame is 0xB7 0x48, the flag, 0x00. set_calibration_mode uses 0xB6 with the same
		/// mapping.
		/// </summary>
		public Boolean clr_calibration_mode(Int32 pv, int mode, out UInt64 status){ 
			Byte cal_flg = 0;
			if (mode == 1) {
				cal_flg = 1;
			}
			if (mode == 2) {
				cal_flg = 2;
			}
			if (mode == 3) {
				cal_flg = 3;
			}

			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB7;
			tx.cmd[1]=(byte)0x48;
			tx.cmd[2]=cal_flg;
			tx.cmd[3]=(byte)0x00;
			tx.length=4;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Single byte 0x77; set_dp_input_mode uses 0x76.
		/// </summary>
		public Boolean clr_dp_input_mode(Int32 pv,out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0x77;
			tx.length=1;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Frame 0xB7 0x47; read_pp_input, set_pp_input_mode and correct_pp_input_zero share the
		/// 0x47.
		/// </summary>
		public Boolean clr_pp_input_mode(Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB7;
			tx.cmd[1]=(byte)0x47;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Frame 0xB7 0x87, paired with read_pt_input's 0xB0 0x87.
		/// </summary>
		public Boolean clr_pt_input_mode(Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB7;
			tx.cmd[1]=(byte)0x87;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);	
			}
			return ret;
		}
		/// <summary>
		/// Frame 0xB7 0x2D; set_pulse_output_direct uses 0xB6 0x2D.
		/// </summary>
		public Boolean clr_pulse_output(Int32 pv, out UInt64 status){
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB7;
			tx.cmd[1]=0x2D;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Frame 0xB5 0x47; the reply holds only db_.gs and db_.cs.
		/// </summary>
		public Boolean correct_pp_input_zero(Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB5;
			tx.cmd[1]=(byte)0x47;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);	
			}
			return ret;
		}
		/// <summary>
		/// Frame 0xB5 0x41, sharing the second byte with write_pp_lrvspan.
		/// </summary>
		public Boolean correct_pp_lrv(Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB5;
			tx.cmd[1]=(byte)0x41;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);		
			}
			return ret;
		}
		/// <summary>
		/// Frame 0xB5 0x42; the reply holds only db_.gs and db_.cs.
		/// </summary>
		public Boolean correct_pp_span(Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB5;
			tx.cmd[1]=(byte)0x42;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);	
			}
			return ret;
		}
		/// <summary>
		/// Frame 0xB5 0x4E, sharing the second byte with read_eu and write_eu.
		/// </summary>
		public Boolean correct_pp_reset(Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB5;
			tx.cmd[1]=(byte)0x4E;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);	
			}
			return ret;
		}
		/// <summary>
		/// Frame 0x2E 0x41; read_peak fetches the peaks with 0x73.
		/// </summary>
		public Boolean reset_flow_peak(Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=0x41;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// The second command byte is RPPT_IDX_ELV, that is 64 (0x40), so the frame is 0x2E 0x40.
		/// </summary>
		public Boolean reset_flow_total(Int32 pv, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=RPPT_IDX_LRV;
			tx.cmd[1]=RPPT_IDX_ELV;
			tx.length=2;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   = Convert.ToByte (rxmsg.RxMsg.ToString (18,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// A mode of 1, 2 or 3 maps to 176, 177 or 178, and anything else to 0. The three-byte
		/// frame is 0x9E, that value, 0x00.
		/// </summary>
		public Boolean set_analog_bo(Int32 pv, int mode, out UInt64 status){ 
			byte set_bo = 0;
			if (mode == 1) {
				set_bo = 176;
			} else if (mode == 2) {
				set_bo = 177;
			} else if (mode == 3) {
				set_bo = 178;
			}
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=0x9E;
			tx.cmd[1]=set_bo;
			tx.cmd[2]=0x00;
			tx.length=3;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Same mode mapping as clr_calibration_mode; the frame is 0xB6 0x48, the flag, 0x00.
		/// </summary>
		public Boolean set_calibration_mode(Int32 pv, int mode, out UInt64 status){ 
			byte cal_flg = 0;
			if (mode == 1) {
				cal_flg = 1;
			}
			if (mode == 2) {
				cal_flg = 2;
			}
			if (mode == 3) {
				cal_flg = 3;
			}
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB6;
			tx.cmd[1]=(byte)0x48;
			tx.cmd[2]=cal_flg;
			tx.cmd[3]=(byte)0x00;
			tx.length=4;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// output is widened from Single to Double for Double2FLP. Widening keeps the float's exact
		/// value, so 0.1f goes in as about 0.100000001490116. The frame is 0xB6 0x2D 0x00 followed
		/// by the FLP, six bytes.
		/// </summary>
		public Boolean set_pulse_output_direct(Int32 pv, Single output, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			tx.cmd[0]=(byte)0xB6;
			tx.cmd[1]=(byte)0x2D;
			tx.cmd[2]=(byte)0x00;
			FLP flp = new FLP();
			flp.Double2FLP(output);
			tx.cmd[3]=flp.exp;
			for (int i=0;i<2;i++) tx.cmd[4+i] = flp.mant[i];
			tx.length=6;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);
			}
			return ret;
		}
		/// <summary>
		/// Four-byte frame: 0x76, the exponent at position 1, and the mantissa at SIZE_2 + i, that
		/// is positions 2 and 3.
		/// </summary>
		public Boolean set_dp_input_mode(Int32 pv, Double dum_dp_input, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			FLP flp = new FLP();
			flp.Double2FLP(dum_dp_input);
			tx.cmd[0]=(byte)0x76;
			tx.cmd[1]=flp.exp;
			for (int i=0;i<2;i++) tx.cmd[SIZE_2+i] = flp.mant[i];
			tx.length=4;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);
			}
			return ret;
		}		
		/// <summary>
		/// Frame: 0xB6 0x47, the FLP at positions 2 to 4, then a trailing 0x00, six bytes.
		/// </summary>
		public Boolean set_pp_input_mode(Int32 pv, Double dum_pp_input, out UInt64 status){ 
			SfnComm.SFNTXCMD tx = new SfnComm.SFNTXCMD();
			FLP flp = new FLP();
			flp.Double2FLP(dum_pp_input);
			tx.cmd[0]=(byte)0xB6;
			tx.cmd[1]=(byte)0x47;
			tx.cmd[2]=flp.exp;
			for (int i=0;i<2;i++) tx.cmd[3+i] = flp.mant[i];
			tx.cmd[5]=(byte)0x00;
			tx.length=6;
			Boolean ret = comm_exec (tx, out status);
			if (ret){
				db_.gs   = Convert.ToByte (rxmsg.RxMsg.ToString (16,2), 16);
				db_.cs   =  Convert.ToByte (rxmsg.RxMsg.ToString (16+2,2), 16);
			}
			return ret;
		}
	}
}
