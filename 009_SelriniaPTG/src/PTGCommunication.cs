/*
 * Drives a device over the SFN datalink by building short command frames, sending them through the
 * inherited comm_exec, and decoding the fixed-position reply text into the shared database object
 * db_. Each override follows one path: fill an SFNTXCMD with a command byte (for the 0xB0/0xB1
 * families, a selector byte plus any payload), set its length, call comm_exec, and read fields out
 * of rxmsg.RxMsg only when that returns true. Reply bytes are parsed from two hex characters each,
 * so every offset constant is a character index. Numeric values travel as FLP objects (an exponent
 * byte plus mantissa bytes), built with Double2FLP for writes and turned back with FLP2Double for
 * reads.
 */
namespace Selrinia.PTG
{
	using System;
	using System.Text;

	using Selrinia.Comm.Datalink.SFNComm;
	using Selrinia.Comm.SFCabst;
	using Selrinia.Comm.SFCabst.com;
	using SFNComm = Selrinia.Comm.Datalink.SFNComm;

	/// <summary>
	/// Every reply parsed here starts with the general status byte at character 16 and ends with a
	/// checksum byte whose position depends on the command; both are copied to db_.gs and db_.cs on
	/// success. A failed exchange leaves db_ holding what the last successful call stored. The pv,
	/// pb and forced arguments only match the overridden signatures; no method here reads them, so
	/// the frame sent is the same whatever they hold.
	/// </summary>
	public class PTGCommunication : SfnBasic
	{
		// Size Define
		private const int SIZE_LRV      = 6;
		/// <summary>
		/// Field widths in reply characters: a single byte takes 2, and a numeric value takes 6,
		/// which is a 2-character exponent plus a 4-character mantissa. SIZE_LFC_AUX_VALUE is 8
		/// because the auxiliary value is four bytes.
		/// </summary>
		private const int SIZE_SPAN     = 6;
		private const int SIZE_CONF_DAMP= 2;
		private const int SIZE_SW_VER   = 2;
		private const int SIZE_MANU_LOCATION = 2;		
		private const int SIZE_SERIAL_NO= 6;
		private const int SIZE_TYPE_RANGE = 2;
		private const int SIZE_EU	     = 2;
		private const int SIZE_EULO	     = 6;
		private const int SIZE_EUHI	     = 6;
		private const int SIZE_EXP_TRN_TYPE     = 2;
		private const int SIZE_URL	     = 6;
		private const int SIZE_AUX1	     = 6;
		private const int SIZE_AUX2	     = 6;
		private const int SIZE_HEIGHT	     = 6;
		
		private const int SIZE_LFCM	     = 2;
		private const int SIZE_LFCV	     = 6;
		private const int SIZE_LFC_AUX_VALUE	     = 8;

		private const int SIZE_PV1DAMPING	     = 6;
		private const int SIZE_PV2_SPN2	     = 6;
		private const int SIZE_SECOND_VARIABLE    = 6;

		private const int SIZE_MX	     = 2;

		//====================
		//コマンドオフセット
		//====================

		//commadRSV
		private const int RSV_IDX_GS		= 16;	
		/// <summary>
		/// Reply to the selector 0x00 read in readExtSecondVal: status at 16, the value from 18 to
		/// 23, checksum at 24, since 18 + 6 = 24.
		/// </summary>
		private const int RSV_IDX_SECOND_VARIABLE	= 18;
		private const int RSV_IDX_CS		= 24;	

		//commadRLF
		private const int RLF_IDX_GS	= 16;	
		/// <summary>
		/// Low-flow-cutoff reply: the mode byte at 18, the value at 20 to 25, four auxiliary bytes
		/// at 26 to 33, and the checksum at 34. Each offset is the previous one plus that field's
		/// width, for example 26 + 8 = 34.
		/// </summary>
		private const int RLF_IDX_LFCM	= 18;
		private const int RLF_IDX_LFCV	= 20;
		private const int RLF_IDX_LFC_AUX_VALUE	= 26;
		private const int RLF_IDX_CS	= 34;	

		//commandWLF
		private const int WLF_IDX_LFCM = 3;
		private const int WLF_IDX_LFCV = 4;
		private const int WLF_IDX_LFC_AUX_VALUE = 7;

		//commandWLS
		private const int WLS_IDX_LRV     = 2;
		private const int WLS_IDX_SPAN	  = 5;
	
		//========HRC-PTG===========
		//commandSLRV
		private const int SLRV_IDX_ANA_GS		= 16;
		/// <summary>
		/// Full reply to set_lrv and set_span when Mode is 0. The offsets chain by field width:
		/// serial number 20 + 6 = LRV at 26, 26 + 6 = span at 32, 32 + 6 = damping at 38, 38 + 2 =
		/// tag at 40. The tag holds 8 bytes, or 16 characters, so 40 + 16 = software version at 56,
		/// then 58, and the checksum at 60.
		/// </summary>
		private const int SLRV_IDX_ANA_TYPE_RANGE	= 18;
		private const int SLRV_IDX_ANA_SERIAL_NO	= 20;
		private const int SLRV_IDX_ANA_LRV		= 26;
		private const int SLRV_IDX_ANA_SPAN		= 32;
		private const int SLRV_IDX_ANA_CONF_DAMP	= 38;
		private const int SLRV_IDX_ANA_TAG		= 40;
		private const int SLRV_IDX_ANA_SW_VER	= 56;
		private const int SLRV_IDX_ANA_MX		= 58; 

		private const int SLRV_IDX_ANA_CS		= 60;	

		//commandSLRV
		private const int SLRV_IDX_DE_GS	= 16;	
		/// <summary>
		/// Short reply when Mode is not 0: only LRV at 18 to 23 and span at 24 to 29, with the
		/// checksum at 30.
		/// </summary>
		private const int SLRV_IDX_DE_LRV	= 18;	
		private const int SLRV_IDX_DE_SPAN	= 24;	

		private const int SLRV_IDX_DE_CS	= 30;	

		//commandCOR
		private const int COR_IDX_GS		= 16;
		/// <summary>
		/// Reply carrying no data: the checksum follows the status directly at 18. The correct_*,
		/// write_height and clear commands read replies of this form.
		/// </summary>
		private const int COR_IDX_CS		= 18;

		//commandRCD
		private const int RCD_IDX_GS		= 16;
		/// <summary>
		/// Damping reply: one byte at 18, checksum at 20. read_conf_damp takes its status from
		/// RZCD_IDX_GS, which is the same offset, 16.
		/// </summary>
		private const int RCD_IDX_CONF_DAMP	= 18;
		private const int RCD_IDX_CS		= 20;

		//commandRDU
		private const int RDU_IDX_GS		= 16;
		/// <summary>
		/// Engineering-unit layout: unit byte at 18, low value at 20 to 25, high value at 26 to 31,
		/// checksum at 32. read_eu reaches the same positions as RSTR_IDX_ST plus 0, 2 and 8.
		/// </summary>
		private const int RDU_IDX_EU		= 18;
		private const int RDU_IDX_EULO		= 20;
		private const int RDU_IDX_EUHI		= 26;
		private const int RDU_IDX_CS		= 32;

		//commandWEU
		private const int WEU_IDX_GS		= 16;
		private const int WEU_IDX_EU		= 18;
		private const int WEU_IDX_EULO		= 20;
		private const int WEU_IDX_EUHI		= 26;
		private const int WEU_IDX_CS		= 32;

		//commandRBD
		private const int RBD_IDX_GS		= 16;
		/// <summary>
		/// Same positions as the Mode 0 set reply, ending with the checksum at 60.
		/// </summary>
		private const int RBD_IDX_TYPE_RANGE	= 18;
		private const int RBD_IDX_SERIAL_NO	= 20;
		private const int RBD_IDX_LRV		= 26;
		private const int RBD_IDX_SPAN		= 32;
		private const int RBD_IDX_CONF_DAMP	= 38;
		private const int RBD_IDX_TAG		= 40;
		private const int RBD_IDX_SW_VER	= 56;
		private const int RBD_IDX_MS 		= 58;
		private const int RBD_IDX_CS		= 60;

		//commandROL
		private const int ROL_IDX_GS		= 16;	
		/// <summary>
		/// Output-limit reply: low value at 18 to 23, high value at 24 to 29, checksum at 30.
		/// read_output_limit reaches the high value as RSTR_IDX_ST + 6 = 24.
		/// </summary>
		private const int ROL_IDX_LO		= 18;	
		private const int ROL_IDX_HI		= 24;	
		private const int ROL_IDX_CS		= 30;	

		//commandRHT
		private const int RHT_IDX_GS		= 16;	
		/// <summary>
		/// Height reply: one value at 18 to 23, checksum at 24.
		/// </summary>
		private const int RHT_IDX_HE		= 18;	
		private const int RHT_IDX_CS		= 24;	


		//commandRZCD
		private const int RZCD_IDX_GS		= 16;
		/// <summary>
		/// Correction-block reply for selector 208. Five values run in descending order, P5 at 18
		/// through P1 at 42, each 6 characters apart. The current zero follows at 48, the one-byte
		/// count at 54, and the checksum at 56.
		/// </summary>
		private const int RZCD_IDX_P5		= 18;
		private const int RZCD_IDX_P4		= 24;
		private const int RZCD_IDX_P3		= 30;
		private const int RZCD_IDX_P2		= 36;
		private const int RZCD_IDX_P1		= 42;
		private const int RZCD_IDX_CZE		= 48;
		private const int RZCD_IDX_ZCC		= 54;
		private const int RZCD_IDX_CS		= 56;

		//commandRSTR
		private const int RSTR_IDX_GS		= 16;	
		/// <summary>
		/// General layout that many reads use as a base: data starts at 18. For read_status_record,
		/// 8 data characters end just before the checksum at 26.
		/// </summary>
		private const int RSTR_IDX_ST		= 18;	
		private const int RSTR_IDX_CS		= 26;	

		//commandCSTR
		private const int CSTR_IDX_GS		= 16;
		private const int CSTR_IDX_CS		= 18;

		//commandRR
		private const int RR_IDX_GS		= 16;	
		private const int RR_IDX_CS		= 18;	

		//commandE0
		private const int RE0_IDX_GS		= 16;	
		/// <summary>
		/// Single-value reply: value at 18 to 23, checksum at 24. read_correct_data_1 to _5 reuse
		/// RE0_IDX_CS because their replies share this shape.
		/// </summary>
		private const int RE0_IDX_ZE		= 18;	
		private const int RE0_IDX_CS		= 24;	

		//commandD0
		private const int RED_IDX_GS		= 16;	
		private const int RED_IDX_ZE		= 18;	
		private const int RED_IDX_CS		= 24;

		public PTGCommunication() : base() { }

		//--------------------------------------------
		// SfnComの生成
		//--------------------------------------------
		public PTGCommunication(SFNComm.SfnDatabase db) : base(db) { }

		//--------------------------------------------
		// Read Second Variable
		//--------------------------------------------
		public override bool readExtSecondVal(int pv, out ulong status, out float output)
		{
			// Selector frame: 0xB0 followed by one selector byte. length is set to the number of
			// bytes filled in cmd.cmd.
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			FLP val = new FLP();
			
			// Out parameters must be assigned on every path, so output is 0 whenever comm_exec
			// returns false.
			output = 0.0F;	
			
            cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 0x00;
			cmd.length = 2;
			bool status_flag = comm_exec(cmd, out status);
			if( status_flag == true ){
				db_.gs	    = Convert.ToByte( rxmsg.RxMsg.ToString(RSV_IDX_GS, 2), 16 );
				// The exponent comes from characters 18 to 19 and the mantissa from 20 to 23, so
				// the value spans 18 to 23 and the checksum follows at 24. The float is returned
				// to the caller only; it is not stored in db_.
				val.exp     = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RLF_IDX_LFCM, 2) );
				val.mant    = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RLF_IDX_LFCV, 4) );
				output	    = (float)val.FLP2Double();
				db_.cs	    = Convert.ToByte( rxmsg.RxMsg.ToString(RSV_IDX_CS, 2), 16 );
			}
			return status_flag;
		}
		//-----------------------------------------------------------
		// Read Low flow Cutoff
		//-----------------------------------------------------------
		public override bool readLowflowCutoff(bool forced, int pv, out ulong status)
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			
			// Selector 0x0C under 0xB0 reads the cutoff; writeLowflowCutoff sends the same
			// selector under 0xB1.
			cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 0x0C;
			cmd.length = 2;
			bool status_flag = comm_exec(cmd, out status);
			if( status_flag == true ){
				db_.gs		    = Convert.ToByte( rxmsg.RxMsg.ToString(RLF_IDX_GS, 2), 16 );
				db_.lfcm	    = Convert.ToByte( rxmsg.RxMsg.ToString(RLF_IDX_LFCM, 2), 16 );
				// lfcm_readflg is set only here and in writeLowflowCutoff, and only after a
				// successful exchange.
				db_.lfcm_readflg    = true;
				// The exponent is at 20 to 21 and the mantissa at 22 to 25, hence RLF_IDX_LFCV +
				// 2.
				db_.lfcv.exp        = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RLF_IDX_LFCV, 2) );
				db_.lfcv.mant       = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RLF_IDX_LFCV + 2, 4) );
				// The auxiliary value is kept as the conversion of all 8 characters, 26 to 33,
				// rather than as a number.
				db_.lfc_aux_value   = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RLF_IDX_LFC_AUX_VALUE, 8) );
				db_.cs		    = Convert.ToByte( rxmsg.RxMsg.ToString(RLF_IDX_CS    , 2), 16 );
			}
			return status_flag;
		}
		//--------------------------------------
		// Correct input
		//--------------------------------------
		public override bool correct_input(int pb ,out ulong status)
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			FLP work_flp = new FLP();

            // Single-byte command 0x75 with no payload. The reply has only status and checksum,
            // read at the literal offsets 16 and 18, which equal COR_IDX_GS and COR_IDX_CS.
            cmd.cmd[0] = 0x75;
			cmd.length = 1;
			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs	= Convert.ToByte( rxmsg.RxMsg.ToString(16, 2), 16 );
				db_.cs	= Convert.ToByte( rxmsg.RxMsg.ToString(18, 2), 16 );
			}
			return status_flag;
		}

		//--------------------------------------
		// Correct LRV
		//--------------------------------------
		public override bool correct_lrv(int pb ,out ulong status)
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			FLP work_flp = new FLP();

            // Command 0x15, with the same status-only reply handling as correct_input.
            cmd.cmd[0] = 0x15;
			cmd.length = 1;
			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true){
				db_.gs	= Convert.ToByte( rxmsg.RxMsg.ToString(16, 2), 16 );
				db_.cs	= Convert.ToByte( rxmsg.RxMsg.ToString(18, 2), 16 );
			}
			return status_flag;
		}

		//--------------------------------------
		// Correct Span
		//--------------------------------------
		public override bool correct_span(int pb ,out ulong status)
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			FLP work_flp = new FLP();

            // Command 0x25, with the same status-only reply handling as correct_input.
            cmd.cmd[0] = 0x25;
			cmd.length = 1;
			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true){
				db_.gs	= Convert.ToByte( rxmsg.RxMsg.ToString(16, 2), 16 );
				db_.cs	= Convert.ToByte( rxmsg.RxMsg.ToString(18, 2), 16 );
			}
			return status_flag;
		}

		//--------------------------------------
		// Set LRV
		//--------------------------------------
		public override bool set_lrv(int pb, out ulong status)
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

            // Command 0x14. Mode selects how the reply is cut: 0 means the full record (range
            // type, serial number, LRV, span, damping, tag, version), and any other value means
            // only LRV and span.
            cmd.cmd[0] = 0x14;
			cmd.length = 1;
			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true){
				if( Mode == 0 ){
					db_.gs		   = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_GS, 2), 16 );
					db_.type_range       = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_TYPE_RANGE, 2), 16 );
					// The serial number is kept as its six raw reply characters and is not
					// hex-converted.
					db_.serial_no	    = rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SERIAL_NO, 6);
					db_.lrv.exp	    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_LRV, 2) );
					// Each value is split into a 2-character exponent and the 4 characters after
					// it, so LRV uses 26 to 27 and 28 to 31.
					db_.lrv.mant	    = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_LRV + 2, 4) );

					db_.span.exp	    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SPAN, 2) );
					db_.span.mant	    = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SPAN + 2, 4));
					db_.conf_damp	    = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_CONF_DAMP, 2    ), 16 );

					// The tag is eight bytes at 40, 42, and so on up to 54, each parsed from hex
					// and cast to a char. For example, the characters 41 at offset 40 become 'A'.
					StringBuilder sb = new StringBuilder();
					for(int i = 0;i < 8;i ++){
						sb.Append( (char)Convert.ToByte( rxmsg.RxMsg.ToString( SLRV_IDX_ANA_TAG + (i * 2), 2 ), 16 ) );
					}
					db_.id		= sb.ToString();
			
					db_.sw_ver	= Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SW_VER, 2  ), 16 );
					db_.mx		    = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_MX    , 2  ), 16 );

					db_.cs		   = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_CS   , 2     ), 16 );
				}else{
					// In the short form, only lrv and span are refreshed; type_range, serial_no,
					// id and the other db_ fields keep their earlier values.
					db_.gs	= Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_DE_GS, 2), 16 );
					db_.lrv.exp	= sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV, 2) );
					db_.lrv.mant	= sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV + 2, 4) );
					db_.span.exp	= sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN, 2) );
					db_.span.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN + 2, 4));

					db_.cs		= Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_DE_CS   , 2     ), 16 );
				}
			}
			return status_flag;
		}

		//--------------------------------------
		// Set Span
		//--------------------------------------	
		public override bool set_span(int pb, out ulong status)
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

            // This mirrors set_lrv with command 0x24. Both decode the identical reply, so db_.lrv
            // and db_.span are refreshed together whichever point was set.
            cmd.cmd[0] = 0x24;
			cmd.length = 1;
			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true){
				if( Mode == 0 ){
					db_.gs		   = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_GS, 2), 16 );
					db_.type_range       = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_TYPE_RANGE, 2), 16 );
					// The serial number is stored as raw text, not converted.
					db_.serial_no	    = rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SERIAL_NO, 6);
					db_.lrv.exp	    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_LRV, 2) );
					db_.lrv.mant	    = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_LRV + 2, 4) );

					db_.span.exp	    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SPAN, 2) );
					db_.span.mant	    = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SPAN + 2, 4));
					db_.conf_damp	    = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_CONF_DAMP, 2    ), 16 );

					StringBuilder sb = new StringBuilder();
					for(int i = 0;i < 8;i ++){
						// The eight tag bytes are converted to characters one by one, as in
						// set_lrv.
						sb.Append( (char)Convert.ToByte( rxmsg.RxMsg.ToString( SLRV_IDX_ANA_TAG + (i * 2), 2 ), 16 ) );
					}
					db_.id		= sb.ToString();
			
					db_.sw_ver	= Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_SW_VER, 2  ), 16 );
					db_.mx		    = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_MX    , 2  ), 16 );

					db_.cs		   = Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_ANA_CS   , 2     ), 16 );
				}else{
					// The Mode-not-0 reply holds only LRV, span and checksum.
					db_.gs	= Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_DE_GS, 2), 16 );
					db_.lrv.exp	= sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV, 2) );
					db_.lrv.mant	= sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV + 2, 4) );
					db_.span.exp	= sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN, 2) );
					db_.span.mant	= sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN + 2, 4));

					db_.cs		= Convert.ToByte( rxmsg.RxMsg.ToString(SLRV_IDX_DE_CS, 2     ), 16 );
				}
			}
			return status_flag;
		}
		
		//---------------------------------------------------
		// Conf Damping Read
		// Command 48
		//---------------------------------------------------
		public override bool read_conf_damp( bool forced, int pv, out ulong status )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			// Single-byte command 0x30 with no selector.
			cmd.cmd[0] = 0x30;
			cmd.length = 1;
			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true){
				db_.gs		= Convert.ToByte( rxmsg.RxMsg.ToString(RZCD_IDX_GS, 2), 16 );
				db_.conf_damp	= Convert.ToByte( rxmsg.RxMsg.ToString(RCD_IDX_CONF_DAMP, 2), 16 );
				db_.cs		= Convert.ToByte( rxmsg.RxMsg.ToString(RCD_IDX_CS, 2), 16 );
			}
			// status is overwritten with 0 after the exchange, so callers get the bool result but
			// never a status code from this method.
			status = 0;
			return status_flag;
		}

		//-----------------------------------------------------------
		// Read Engineering Unit
		//-----------------------------------------------------------
		public override bool read_eu( bool forced, int pv, out ulong status )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			
			cmd.cmd[0] = 0xb0;
			// Selector 78 under 0xB0 reads the unit and its limits; write_eu sends the same
			// selector under 0xB1.
			cmd.cmd[1] = 78;
			cmd.length = 2;
			
			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true){
				db_.gs		= Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2), 16 );
				db_.eu		= Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 2), 16 );
				db_.eu_readflg	= true;
				// The low value is at 20 to 25 (exponent RSTR_IDX_ST + 2, mantissa + 4) and the
				// high value is at 26 to 31 (+ 8 and + 10). The high value is stored in db_.eyhi.
				db_.eulo.exp	= sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 2, 2) );
				db_.eulo.mant	= sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 4, 4) );
				db_.eyhi.exp	= sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 8, 2) );
				db_.eyhi.mant	= sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 10, 4) );
				db_.cs		= Convert.ToByte( rxmsg.RxMsg.ToString(RDU_IDX_CS, 2), 16 );
			}
			// As in read_conf_damp, status is reset to 0 regardless of the comm result.
			status = 0;
			return status_flag;
		}

		//-----------------------------------------------------------
		// Write Low flow Cutoff
		//-----------------------------------------------------------
		public override bool writeLowflowCutoff(int pv, byte lfcm, double lfcv, byte[] lfc_aux_value, out ulong status)
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			FLP   tff = new FLP();

			// The cutoff value is encoded once; the same FLP feeds the frame and, on success, db_.
			tff.Double2FLP(lfcv);
						
			// Frame: 0xB1, 0x0C, mode, exponent, two mantissa bytes at 4 to 5, then four auxiliary
			// bytes at 6 to 9, for a length of 10.
			cmd.cmd[0] = 0xB1;
			cmd.cmd[1] = 0x0C; 
			cmd.cmd[2] = lfcm;
			cmd.cmd[3] = tff.exp;

			for(int i = 0;i < 2;i ++){
				cmd.cmd[i + 4] = tff.mant[i];
			}
					
			// lfc_aux_value needs at least four elements; a shorter array throws here, before
			// comm_exec is reached.
			cmd.cmd[6] = lfc_aux_value[0];
			cmd.cmd[7] = lfc_aux_value[1];
			cmd.cmd[8] = lfc_aux_value[2];
			cmd.cmd[9] = lfc_aux_value[3];
			
			cmd.length = 10;			

			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true)
			{
				db_.gs = Convert.ToByte( rxmsg.RxMsg.ToString(RSV_IDX_GS, 2), 16 );
				db_.cs = Convert.ToByte( rxmsg.RxMsg.ToString(COR_IDX_CS, 2), 16 );
				
				// db_ is updated from the values just sent, not read back. tff is an object
				// reference, so db_.lfcv shares it.
				db_.lfcm      = lfcm;
				db_.lfcm_readflg = true;
				db_.lfcv      = tff;
			}

			return status_flag;
		}
	
		//-----------------------------------------------------------
		// Write EU
		//-----------------------------------------------------------
		public override bool  write_eu( int pv, byte eu, double eulo, double euhi, out ulong status )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			// Both limits are encoded before the frame is built, and on success the same objects
			// are stored in db_.
			FLP  lo_flp = new FLP();
			FLP  hi_flp = new FLP();
			lo_flp.Double2FLP(eulo);
			hi_flp.Double2FLP(euhi);

			// Frame: 0xB1, 78, unit, low exponent at 3, low mantissa at 4 to 5, high exponent at
			// 6, high mantissa at 7 to 8, for a length of 9.
			cmd.cmd[0] = 0xB1;
			cmd.cmd[1] = 78;
			cmd.cmd[2] = eu;

			cmd.cmd[3] = lo_flp.exp;
			for(int i = 0;i < 2;i ++){
				cmd.cmd[(i + 4)] = lo_flp.mant[i];
			}
			cmd.cmd[6] = hi_flp.exp;
			for(int i = 0;i < 2;i ++){
				cmd.cmd[i + 7] = hi_flp.mant[i];
			}
			cmd.length = 9;			

			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true)
			{
				db_.gs       = Convert.ToByte( rxmsg.RxMsg.ToString(WEU_IDX_GS, 2), 16 );
				db_.cs       = Convert.ToByte( rxmsg.RxMsg.ToString(COR_IDX_CS, 2), 16 );

				// As with the cutoff write, the cached unit and limits come from the arguments,
				// and eu_readflg is set to true.
				db_.eu       = eu;
				db_.eu_readflg = true;
				db_.eulo     = lo_flp;
				db_.eyhi     = hi_flp;
			}

		    return status_flag;
		}

		//-----------------------------------------------------------
		// Read Output Limit 
		//-----------------------------------------------------------
		public override bool read_output_limit( bool forced, int pv, out ulong status, out float lo, out float hi )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			FLP  val = new FLP();

		    // Selector 14 under 0xB0 reads both output limits.
		    cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 14;
			cmd.length = 2;
			
			// Both limits default to 0 so they are assigned when the exchange fails.
			lo	    = 0.0F;
			hi	    = 0.0F;

			bool status_flag = comm_exec(cmd, out status);
			if( status_flag == true)
			{
				db_.gs              = Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2), 16 );
				// Each limit is decoded twice from the same characters: once into val to produce
				// the returned float, and once into db_. val is reused for the high limit, so db_
				// must not take val itself.
				val.exp             = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 2) );
				val.mant            = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 2, 4) );
				lo		    = (float)val.FLP2Double();
				db_.output_limit_lo.exp  = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 2) );
				db_.output_limit_lo.mant = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 2, 4) );


				// The high limit starts 6 characters after the low one, at 24, with its mantissa
				// at 26 to 29.
				val.exp	            = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 6, 2) );
				val.mant	    = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RSTR_IDX_ST + 8, 4));
				hi		    = (float)val.FLP2Double();
				db_.output_limit_hi.exp  = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 6 , 2) );
				db_.output_limit_hi.mant = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 8, 4) );

				db_.cs		    = Convert.ToByte( rxmsg.RxMsg.ToString(ROL_IDX_CS, 2), 16 );
				// output_limit_readflg is set only after both limits are stored.
				db_.output_limit_readflg = true;
			}
			return status_flag;
		}
		//-----------------------------------------------------------
		// Write Output Limit 
		//-----------------------------------------------------------
		public override bool  write_output_limit(int pv, double lo, double hi, out ulong status)
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			FLP  lo_flp = new FLP();
			FLP  hi_flp = new FLP();
			lo_flp.Double2FLP(lo);
			hi_flp.Double2FLP(hi);

			// Frame: 0xB1, 14, low exponent at 2, mantissa at 3 to 4, high exponent at 5, mantissa
			// at 6 to 7, for a length of 8. There is no unit byte, so each position is one lower
			// than in write_eu.
			cmd.cmd[0] = 0xB1;
			cmd.cmd[1] = 14;
			cmd.cmd[2] = lo_flp.exp;
			for(int i = 0;i < 2;i ++){
				cmd.cmd[i + 3] = lo_flp.mant[i];
			}
			cmd.cmd[5] = hi_flp.exp;
			for(int i = 0;i < 2;i ++){
				cmd.cmd[i + 6] = hi_flp.mant[i];
			}

			cmd.length = 8;			

			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true)
			{
				db_.gs = Convert.ToByte( rxmsg.RxMsg.ToString( WEU_IDX_GS, 2 ), 16 );
				db_.cs        = Convert.ToByte( rxmsg.RxMsg.ToString( COR_IDX_CS, 2 ), 16 );

				// Cached limits come from the encoded arguments rather than from the reply.
				db_.output_limit_lo=lo_flp;
				db_.output_limit_hi = hi_flp;
				db_.output_limit_readflg = true;
			}

		    return status_flag;
		}

		//-----------------------------------------------------------
		// Read Height
		//-----------------------------------------------------------
		public override bool read_height( bool forced, int pv, bool showErr, out ulong status )
		{
			// The session object is fetched first so its SESSION_COM_ERR attribute can be set
			// around the exchange.
			ApplicationContext appContext = ApplicationContext.GetInstance();
			SessionContext     sCtx = appContext.getSession();
			
			// The attribute is set to false only when showErr is false, and before comm_exec, so
			// it is present for the duration of the exchange.
			if(showErr == false)
				sCtx.setAttribute( Constant.SESSION_COM_ERR, showErr );
			

			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			// Single-byte command 0xE8 reads the height; write_height uses 0xE9.
			cmd.cmd[0] = 0xE8;
			cmd.length = 1;
			bool status_flag = comm_exec(cmd, out status);
			if( status_flag == true ){
				db_.gs	        = Convert.ToByte( rxmsg.RxMsg.ToString(RHT_IDX_GS, 2), 16 );
				db_.height.exp	= sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RHT_IDX_HE, 2) );
				db_.height.mant	= sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RHT_IDX_HE + 2, 4) );
				db_.cs	        = Convert.ToByte( rxmsg.RxMsg.ToString(RHT_IDX_CS, 2), 16 );
			}
			
			// Any value left in the attribute is cleared afterwards, whether the exchange
			// succeeded or not.
			if(sCtx.getAttribute(Constant.SESSION_COM_ERR) != null)
				sCtx.setAttribute( Constant.SESSION_COM_ERR, null);

			return status_flag;
		}

		//--------------------------------------
		// Write Height
		//--------------------------------------
		public override bool write_height( int pv, double he, out ulong status )
		{
			FLP tflp = new FLP();

			// The height is encoded before the frame is built, and on success that FLP is stored
			// as db_.height.
			tflp.Double2FLP(he);

			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			// Frame: 0xE9, exponent, two mantissa bytes, for a length of 4. The reply is
			// status-only.
			cmd.cmd[0] = 0xE9;
			cmd.cmd[1] = tflp.exp;
			for(int i = 0;i < 2;i ++){
				cmd.cmd[i + 2] = tflp.mant[i];
			}

			cmd.length = 4;
			bool status_flag = comm_exec(cmd, out status);

			if(status_flag == true){
				db_.gs		= Convert.ToByte( rxmsg.RxMsg.ToString(COR_IDX_GS, 2), 16 );
				db_.cs		= Convert.ToByte( rxmsg.RxMsg.ToString(COR_IDX_CS, 2), 16 );
				db_.height	= tflp;
			}
			return status_flag;
		}
		
		//---------------------------------------------------
		// Read PTG Correct
		// Command 208
		//---------------------------------------------------
		public override bool read_correct_data( bool forced, int pv, out ulong status, 
				     out FLP p1, out FLP p2, out FLP p3, out FLP p4, out FLP p5,
				     out float curZero, out int zeroCnt )
		{
			// All outputs get defaults first, so a failed exchange returns null coefficients and
			// zero values.
			p1=null;
			p2=null;
			p3=null;
			p4=null;
			p5=null;
			curZero=0.0F;
			zeroCnt=0;

			FLP   t_p1 = new FLP();
			FLP   t_p2 = new FLP();
			FLP   t_p3 = new FLP();
			FLP   t_p4 = new FLP();
			FLP   t_p5 = new FLP();
			FLP   work_flp = new FLP();

			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			// Selector 208 is 0xD0, the same selector that clear_correct_data sends under 0xB1.
			cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 208;
			cmd.length = 2;

			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs	    = Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2), 16 );
				// P5 comes first in the reply, at 18, and P4 at 24, reached through the RSTR
				// offsets. These equal RZCD_IDX_P5 and RZCD_IDX_P4.
				t_p5.exp    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 2) );
				t_p5.mant   = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 2, 4) );
				p5          = t_p5;
				t_p4.exp    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 6, 2) );
				t_p4.mant   = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 8, 4) );
				p4          = t_p4;
				t_p3.exp    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RZCD_IDX_P3, 2) );
				t_p3.mant   = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RZCD_IDX_P3 + 2, 4) );
				p3          = t_p3;
				t_p2.exp    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RZCD_IDX_P2, 2) );
				t_p2.mant   = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RZCD_IDX_P2 + 2, 4) );
				p2          = t_p2;
				t_p1.exp    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RZCD_IDX_P1, 2) );
				t_p1.mant   = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RZCD_IDX_P1 + 2, 4) );
				p1          = t_p1;
				// The current zero is at 48 to 53 and is returned as a float. Like the
				// coefficients, it is not stored in db_.
				work_flp.exp  = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RZCD_IDX_CZE, 2) );
				work_flp.mant = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RZCD_IDX_CZE + 2, 4) );
				curZero       = (float)work_flp.FLP2Double();
				// The count is one hex byte, so zeroCnt is in the range 0 to 255.
				zeroCnt       = Convert.ToInt32( rxmsg.RxMsg.ToString(RZCD_IDX_ZCC, 2), 16 );
				db_.cs	    = Convert.ToByte( rxmsg.RxMsg.ToString(RZCD_IDX_CS, 2), 16 );
			}
			return status_flag;
		}

		//---------------------------------------------------
		// Read STS Record 
		// Command 96
		//---------------------------------------------------
		public override bool read_status_record( bool forced, int pv, out ulong status, out byte[] record )
		{
			// record stays null when the exchange fails.
			record = null;			
	
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			cmd.cmd[0] = 0xb0;
			// Selector 96 under 0xB0 reads the record; clear_status_record sends the same selector
			// under 0xB1.
			cmd.cmd[1] = 96; 
			cmd.length = 2;

			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs				= Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2)  , 16 );
				// All 8 characters from 18 to 25 are converted in one call, before the checksum at
				// 26.
				record                              = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 8) );
				db_.cs				= Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_CS, 2)  , 16 );
			}
			return status_flag;
		}
		//---------------------------------------------------
		// Clear STS Record 
		// Command 96 
		//---------------------------------------------------
		public override bool clear_status_record( bool forced, int pv, out ulong status )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			// The 0xB1 form of selector 96 clears the record and returns only status and checksum.
			cmd.cmd[0] = 0xb1;
			cmd.cmd[1] = 96; 
			cmd.length = 2;

			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs				= Convert.ToByte( rxmsg.RxMsg.ToString(CSTR_IDX_GS, 2), 16 );
				db_.cs				= Convert.ToByte( rxmsg.RxMsg.ToString(CSTR_IDX_CS, 2), 16 );
			}
			return status_flag;
		}
		//---------------------------------------------------
		// Reset Recovery Info 
		// Command 48 
		//---------------------------------------------------
		public override bool recovery_reset( bool forced, int pv, out ulong status )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			// Sends 0xB0 with selector 0x30 (48) and reads back only status and checksum at 16 and
			// 18.
			cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 0x30; 
			cmd.length = 2;

			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs				= Convert.ToByte( rxmsg.RxMsg.ToString(RR_IDX_GS, 2), 16 );
				db_.cs				= Convert.ToByte( rxmsg.RxMsg.ToString(RR_IDX_CS, 2), 16 );
			}
			return status_flag;
		}
		 
		//---------------------------------------------------
		// Clear PTG Correct
		// Command 208
		//---------------------------------------------------
		public override bool clear_correct_data( out ulong status )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			// 0xd0 is 208, so this clears the block that read_correct_data fetches.
			cmd.cmd[0] = 0xb1;
			cmd.cmd[1] = 0xd0;
			cmd.length = 2;

			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs    = Convert.ToByte( rxmsg.RxMsg.ToString(CSTR_IDX_GS, 2), 16 );
				db_.cs    = Convert.ToByte( rxmsg.RxMsg.ToString(CSTR_IDX_CS, 2), 16 );
			}

			return status_flag;
		}
		//---------------------------------------------------
		//  Read Error at Zero 
		// Command 224
		//---------------------------------------------------
		public override bool read_errat0_data( bool forced, int pv, out ulong status, out float curZero )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();
			cmd.cmd[0] = 0xb0;
			// Selector 224 is 0xE0. The reply is one value at 18 to 23 and the checksum at 24.
			cmd.cmd[1] = 224;
			cmd.length = 2;

			// curZero defaults to 0 when comm_exec fails.
			curZero=0.0F;
			FLP   work_flp = new FLP();

			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs	        = Convert.ToByte( rxmsg.RxMsg.ToString(RE0_IDX_GS, 2), 16 );
				work_flp.exp    = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RE0_IDX_ZE, 2) );
				work_flp.mant   = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RE0_IDX_ZE + 2, 4) );
				curZero         = (float)work_flp.FLP2Double();
				db_.cs	        = Convert.ToByte( rxmsg.RxMsg.ToString(RE0_IDX_CS, 2), 16 );
			}
			return status_flag;
		}

		/// <summary>
		/// Selectors 209 to 213 each fetch a single coefficient, p1 to p5, as smaller counterparts
		/// of the selector 208 block read. Each decodes one value at 18 to 23 and the checksum at
		/// 24.
		/// </summary>
		public override bool read_correct_data_1( bool forced, int pv, out ulong status, out FLP p1 )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 209;
			cmd.length = 2;
			// p1 stays null unless the exchange succeeds.
			p1=null;
			FLP   work_flp = new FLP();
			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2), 16 );
				work_flp.exp     = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 2) );
				work_flp.mant    = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 2, 4) );
				p1     = work_flp;
				db_.cs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RE0_IDX_CS, 2), 16 );
			}
			return status_flag;
		}

		/// <summary>
		/// Selector 210 returns p2 alone; p2 stays null when the exchange fails.
		/// </summary>
		public override bool read_correct_data_2( bool forced, int pv, out ulong status, out FLP p2 )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 210;
			cmd.length = 2;
			p2=null;
			FLP   work_flp    = new FLP();
			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2), 16 );
				work_flp.exp     = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 2) );
				work_flp.mant    = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 2, 4) );
				p2     = work_flp;
				db_.cs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RE0_IDX_CS, 2), 16 );
			}
			return status_flag;
		}

		/// <summary>
		/// Selector 211 returns p3 alone, with the same single-value reply layout.
		/// </summary>
		public override bool read_correct_data_3( bool forced, int pv, out ulong status, out FLP p3 )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 211;
			cmd.length = 2;
			p3=null;
			FLP   work_flp    = new FLP();
			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2), 16 );
				work_flp.exp     = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 2) );
				work_flp.mant    = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 2, 4) );
				p3     = work_flp;
				db_.cs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RE0_IDX_CS, 2), 16 );
			}
			return status_flag;
		}

		/// <summary>
		/// Selector 212 returns p4 alone, with the same single-value reply layout.
		/// </summary>
		public override bool read_correct_data_4( bool forced, int pv, out ulong status, out FLP p4 )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 212;
			cmd.length = 2;
			p4=null;
			FLP   work_flp    = new FLP();
			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2), 16 );
				work_flp.exp     = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 2) );
				work_flp.mant    = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 2, 4) );
				p4     = work_flp;
				db_.cs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RE0_IDX_CS, 2), 16 );
			}
			return status_flag;
		}

		/// <summary>
		/// Selector 213 returns p5 alone. None of the single reads touch db_ beyond status and
		/// checksum.
		/// </summary>
		public override bool read_correct_data_5( bool forced, int pv, out ulong status, out FLP p5 )
		{
			SFNComm.SfnComm.SFNTXCMD cmd = new SFNComm.SfnComm.SFNTXCMD();

			cmd.cmd[0] = 0xb0;
			cmd.cmd[1] = 213;
			cmd.length = 2;
			p5=null;
			FLP   work_flp    = new FLP();
			bool status_flag = comm_exec(cmd, out status);
			if(status_flag == true){
				db_.gs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2), 16 );
				work_flp.exp     = sfncomm.ConvertStrToBytesNum( rxmsg.RxMsg.ToString(RSTR_IDX_ST, 2) );
				work_flp.mant    = sfncomm.ConvertStrToBytesNums( rxmsg.RxMsg.ToString(RSTR_IDX_ST + 2, 4) );
				p5     = work_flp;
				db_.cs	  = Convert.ToByte( rxmsg.RxMsg.ToString(RE0_IDX_CS, 2), 16 );
			}
			return status_flag;
		}
	}
}
