/*
 * Exchanges single request/reply pairs with a field device over the SFN link. Each public method
 * fills an SfnComm.SFNTXCMD with command bytes and a byte count and calls base.comm_exec. Only
 * when that returns true does it slice the reply text in rxmsg.RxMsg into the shared db_ cache.
 * Reply fields are hex text, two characters per byte, with the gs byte read at offset 16 and the
 * cs byte right after the data. Floating values travel as an FLP of one exponent byte and two
 * mantissa bytes, which is six hex characters in a reply. Most write methods copy the sent values
 * into db_ after a successful exchange and set the matching read flag; set_sw_write_protect_flg
 * builds its request from the write-protect byte that read_write_protect_flg caches.
 */
using System;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.GTX
{
    /// <summary>
    /// Specialises SfnBasic for this device family. The overrides replace base operations with
    /// device-specific command bytes and reply layouts, and the extra public methods cover the
    /// meter, alarm, contact-output and protection settings. Every method performs exactly one
    /// comm_exec call, and on success every method overwrites db_.gs and db_.cs, so those two
    /// fields always describe the most recent exchange.
    /// </summary>
    public class GTXCommunication : SfnBasic
    {
        //size
        private const int SIZE_LRV = 6;
        /// <summary>
        /// Field sizes counted in hex characters of the reply text, so each value is twice the byte
        /// count. A 6 here is one FLP: two characters of exponent plus four of mantissa, which is 3
        /// bytes on the wire.
        /// </summary>
        private const int SIZE_SPAN = 6;
        private const int SIZE_CONF_DAMP = 2;
        private const int SIZE_SW_VER = 2;
        private const int SIZE_MANU_LOCATION = 2;
        private const int SIZE_SERIAL_NO = 6;
        private const int SIZE_TYPE_RANGE = 2;
        private const int SIZE_EU = 2;
        private const int SIZE_EULO_EXP = 2;
        private const int SIZE_EULO_MANT = 4;
        private const int SIZE_EUHI_EXP = 2;
        private const int SIZE_EUHI_MANT = 4;
        private const int SIZE_EXP_TRN_TYPE = 2;
        private const int SIZE_URL = 6;
        private const int SIZE_AUX1 = 6;
        private const int SIZE_AUX2 = 6;
        private const int SIZE_HEIGHT = 6;
        private const int SIZE_LFCM = 2;
        private const int SIZE_LFCV = 6;
        /// <summary>
        /// Eight hex characters, which is the 4 aux bytes that readLowflowCutoff caches and
        /// writeLowflowCutoff sends as cmd[6] to cmd[9].
        /// </summary>
        private const int SIZE_LFC_AUX_VALUE = 8;
        private const int SIZE_PV1DAMPING = 6;
        private const int SIZE_PV2_SPN2 = 6;
        private const int SIZE_SECOND_VARIABLE = 6;
        private const int SIZE_MX = 2;
        private const int SIZE_METER_MOD = 2;
        private const int SIZE_METER_SQR = 2;
        private const int SIZE_METER_EU = 2;
        private const int SIZE_METER_EULO = 6;
        private const int SIZE_METER_EUHI = 6;
        private const int SIZE_METER_IDX = 2;
        /// <summary>
        /// As a text length, 14 characters is 7 bytes, matching the 7 bytes
        /// write_user_define_unit_string sends. read_meter_configuration also sends this value as
        /// its third request byte. write_alarm_configuration uses it as a plain count of 14 data
        /// bytes to copy.
        /// </summary>
        private const int SIZE_METER_USRUNIT = 14;
        private const int SIZE_METER_REALUNIT = 2;
        private const int SIZE_ALM_PCNF = 2;
        private const int SIZE_ALM_PVLO_EXP = 2;
        private const int SIZE_ALM_PVLO_MANT = 4;
        private const int SIZE_ALM_PVHI_EXP = 2;
        private const int SIZE_ALM_PVHI_MANT = 4;
        private const int SIZE_ALM_TCNF = 2;
        private const int SIZE_ALM_TMPLO_EXP = 2;
        private const int SIZE_ALM_TMPLO_MANT = 4;
        private const int SIZE_ALM_TMPHI_EXP = 2;
        private const int SIZE_ALM_TMPHI_MANT = 4;
        private const int SIZE_CON_CO = 2;
        private const int SIZE_CON_ALM = 2;
        private const int SIZE_SPEED_MOD = 2;
        private const int SIZE_SW_REV = 2;
        private const int SIZE_ALM = 2;
        private const int SIZE_CONDITION = 2;
        private const int SIZE_WP = 2;
        /// <summary>
        /// Six hex characters, so read_namur_configuration caches 3 raw bytes.
        /// </summary>
        private const int SIZE_NAMUR = 6;

        //response index
        private const int RSV_IDX_GS = 16;
        /// <summary>
        /// Reply offsets in hex characters. Each layout puts gs at 16 and its first data field at
        /// 18, and the last entry is where the cs byte starts. This group covers the reply parsed
        /// by readExtSecondVal, whose float occupies 18 to 23.
        /// </summary>
        private const int RSV_IDX_SECOND_VARIABLE = 18;
        private const int RSV_IDX_CS = 24;

        /// <summary>
        /// Layout of the readLowflowCutoff reply, which uses these same values as literal offsets:
        /// mode byte at 18, an FLP at 20 to 25, 8 characters of aux bytes at 26 to 33, and cs at
        /// 34.
        /// </summary>
        private const int RLF_IDX_GS = 16;
        private const int RLF_IDX_LFCM = 18;
        private const int RLF_IDX_LFCV = 20;
        private const int RLF_IDX_LFC_AUX_VALUE = 26;
        private const int RLF_IDX_CS = 34;

        //write index
        private const int WLF_IDX_LFCM = 3;
        private const int WLF_IDX_LFCV = 4;
        private const int WLF_IDX_LFC_AUX_VALUE = 7;

        //write index
        private const int WLS_IDX_LRV = 2;
        private const int WLS_IDX_SPAN = 5;

        //response index: LRV, SPAN
        private const int SLRV_IDX_ANA_GS = 16;
        /// <summary>
        /// Two alternative layouts for the reply to set_lrv and set_span. The ANA set is the long
        /// reply parsed when base.Mode is 0. The DE set is the short reply parsed otherwise and
        /// holds only the two FLP values.
        /// </summary>
        private const int SLRV_IDX_ANA_TYPE_RANGE = 18;
        private const int SLRV_IDX_ANA_SERIAL_NO = 20;
        private const int SLRV_IDX_ANA_LRV = 26;
        private const int SLRV_IDX_ANA_SPAN = 32;
        private const int SLRV_IDX_ANA_CONF_DAMP = 38;
        /// <summary>
        /// The tag field runs from 40 to 56, which is 16 hex characters or 8 bytes; set_lrv turns
        /// each byte into one character of db_.id.
        /// </summary>
        private const int SLRV_IDX_ANA_TAG = 40;
        private const int SLRV_IDX_ANA_SW_VER = 56;
        private const int SLRV_IDX_ANA_MX = 58;
        private const int SLRV_IDX_ANA_CS = 60;
        /// <summary>
        /// Short layout: LRV at 18 and SPAN at 24, six characters each, then cs at 30.
        /// </summary>
        private const int SLRV_IDX_DE_GS = 16;
        private const int SLRV_IDX_DE_LRV = 18;
        private const int SLRV_IDX_DE_SPAN = 24;
        private const int SLRV_IDX_DE_CS = 30;
        //response index
        private const int COR_IDX_GS = 16;
        /// <summary>
        /// Layout with no data: cs follows gs directly at 18. The correct_* commands, the clear
        /// commands and every write method parse their replies this way.
        /// </summary>
        private const int COR_IDX_CS = 18;

        //response index: CONF DAMP
        private const int RCD_IDX_GS = 16;
        /// <summary>
        /// Reply to read_conf_damp: one damping byte at 18 and cs at 20.
        /// </summary>
        private const int RCD_IDX_CONF_DAMP = 18;
        private const int RCD_IDX_CS = 20;

        //response index
        private const int RDU_IDX_GS = 16;
        /// <summary>
        /// Reply to read_eu: unit byte at 18, then low and high FLPs of six characters each, so cs
        /// lands at 32.
        /// </summary>
        private const int RDU_IDX_EU = 18;
        private const int RDU_IDX_EULO = 20;
        private const int RDU_IDX_EUHI = 26;
        private const int RDU_IDX_CS = 32;

        //write index
        private const int WEU_IDX_GS = 16;
        private const int WEU_IDX_EU = 18;
        private const int WEU_IDX_EULO = 20;
        private const int WEU_IDX_EUHI = 26;
        private const int WEU_IDX_CS = 32;

        //response index
        private const int RBD_IDX_GS = 16;
        /// <summary>
        /// Same offsets as the long ANA layout above.
        /// </summary>
        private const int RBD_IDX_TYPE_RANGE = 18;
        private const int RBD_IDX_SERIAL_NO = 20;
        private const int RBD_IDX_LRV = 26;
        private const int RBD_IDX_SPAN = 32;
        private const int RBD_IDX_CONF_DAMP = 38;
        private const int RBD_IDX_TAG = 40;
        private const int RBD_IDX_SW_VER = 56;
        private const int RBD_IDX_MS = 58;
        private const int RBD_IDX_CS = 60;

        //response index: output limit
        private const int ROL_IDX_GS = 16;
        /// <summary>
        /// Reply to read_output_limit: low FLP at 18 and high FLP at 24, each spanning six
        /// characters.
        /// </summary>
        private const int ROL_IDX_LO = 18;
        private const int ROL_IDX_HI = 24;
        private const int ROL_IDX_CS = 30;

        //response index: HEIGTH
        private const int RHT_IDX_GS = 16;
        /// <summary>
        /// Reply to read_height: one FLP at 18 and cs at 24.
        /// </summary>
        private const int RHT_IDX_HE = 18;
        private const int RHT_IDX_CS = 24;

        /// <summary>
        /// Reply to read_correct_data. The five points run from P5 down to P1 at six-character
        /// steps (18, 24, 30, 36, 42), followed by an FLP at 48 and a one-byte count at 54.
        /// </summary>
        private const int RZCD_IDX_GS = 16;
        private const int RZCD_IDX_P5 = 18;
        private const int RZCD_IDX_P4 = 24;
        private const int RZCD_IDX_P3 = 30;
        private const int RZCD_IDX_P2 = 36;
        private const int RZCD_IDX_P1 = 42;
        private const int RZCD_IDX_CZE = 48;
        private const int RZCD_IDX_ZCC = 54;
        private const int RZCD_IDX_CS = 56;

        /// <summary>
        /// Reply to read_status_record: the record spans 8 hex characters, which is 4 bytes.
        /// </summary>
        private const int RSTR_IDX_GS = 16;
        private const int RSTR_IDX_ST = 18;
        private const int RSTR_IDX_CS = 26;

        //response index: clear status record
        private const int CSTR_IDX_GS = 16;
        private const int CSTR_IDX_CS = 18;

        //response index: RR
        private const int RR_IDX_GS = 16;
        private const int RR_IDX_CS = 18;

        //response index: RE0
        private const int RE0_IDX_GS = 16;
        /// <summary>
        /// Reply to read_errat0_data: one FLP at 18 and cs at 24.
        /// </summary>
        private const int RE0_IDX_ZE = 18;
        private const int RE0_IDX_CS = 24;

        //response index: RED
        private const int RED_IDX_GS = 16;
        /// <summary>
        /// Same values as RE0.
        /// </summary>
        private const int RED_IDX_ZE = 18;
        private const int RED_IDX_CS = 24;

        //response index: Meter Configuration
        private const int RMC_IDX_GS = 16;
        /// <summary>
        /// Reply to read_meter_configuration: three single bytes at 18, 20 and 22, FLPs at 24 and
        /// 30, an index byte at 36, and cs at 38. The ten data bytes match the ten that
        /// write_meter_configuration sends.
        /// </summary>
        private const int RMC_IDX_MM = 18;
        private const int RMC_IDX_MS = 20;
        private const int RMC_IDX_EU = 22;
        private const int RMC_IDX_LO = 24;
        private const int RMC_IDX_HI = 30;
        private const int RMC_IDX_MI = 36;
        private const int RMC_IDX_CS = 38;

        //response index: user define unit strings
        private const int RUDUS_IDX_GS = 16;
        /// <summary>
        /// Unit text from 18 to 32, which is 14 hex characters or 7 bytes.
        /// </summary>
        private const int RUDUS_IDX_MU = 18;
        private const int RUDUS_IDX_CS = 32;

        //response index: alarm configuration
        private const int RAC_IDX_GS = 16;
        /// <summary>
        /// Reply to read_alarm_configuration: a config byte and two FLPs, then a second config byte
        /// and two FLPs. That is 14 bytes in the same order write_alarm_configuration sends them.
        /// </summary>
        private const int RAC_IDX_PC = 18;
        private const int RAC_IDX_PL = 20;
        private const int RAC_IDX_PH = 26;
        private const int RAC_IDX_TC = 32;
        private const int RAC_IDX_TL = 34;
        private const int RAC_IDX_TH = 40;
        private const int RAC_IDX_CS = 46;

        //response index: contact output configuration
        private const int RCOC_IDX_GS = 16;
        /// <summary>
        /// The CA byte sits at 20 and cs at 24, so the two characters at 22 are left unassigned by
        /// this layout.
        /// </summary>
        private const int RCOC_IDX_CC = 18;
        private const int RCOC_IDX_CA = 20;
        private const int RCOC_IDX_CS = 24;

        //response index: high speed mode configuration
        private const int RHSMC_IDX_GS = 16;
        /// <summary>
        /// Reply to read_high_speed_mode_configuration: one mode byte at 18 and cs at 20.
        /// </summary>
        private const int RHSMC_IDX_SM = 18;
        private const int RHSMC_IDX_CS = 20;

        //response index: alarm state
        private const int RAS_IDX_GS = 16;
        /// <summary>
        /// Reply to read_alarm_state; as with RCOC, the byte at 22 is not read.
        /// </summary>
        private const int RAS_IDX_AL = 18;
        private const int RAS_IDX_CO = 20;
        private const int RAS_IDX_CS = 24;

        //response index: real pressure unit
        private const int RRPU_IDX_GS = 16;
        /// <summary>
        /// RRPU, RSR and RWP share a single-byte layout: the value at 18 and cs at 20.
        /// </summary>
        private const int RRPU_IDX_MR = 18;
        private const int RRPU_IDX_CS = 20;

        //response index: SW revision
        private const int RSR_IDX_GS = 16;
        private const int RSR_IDX_SW = 18;
        private const int RSR_IDX_CS = 20;

        //response index: write protect
        private const int RWP_IDX_GS = 16;
        private const int RWP_IDX_WP = 18;
        private const int RWP_IDX_CS = 20;
        //response index: NAMUR configuration
        private const int RNC_IDX_GS = 16;
        /// <summary>
        /// Reply to read_namur_configuration: 6 characters of raw bytes at 18 and cs at 24.
        /// </summary>
        private const int RNC_IDX_NM = 18;
        private const int RNC_IDX_CS = 24;

        /// <summary>
        /// Builds the object without a database argument; whatever SfnBasic sets up in its default
        /// constructor is what db_ refers to.
        /// </summary>
        public GTXCommunication()
            : base()
        { }

        /// <summary>
        /// Hands db to SfnBasic; the methods below read and write the device cache through db_.
        /// </summary>
        public GTXCommunication(SfnDatabase db)
            : base(db)
        { }

        /// <summary>
        /// Sends the two-byte request B0 00 and returns the device value as a float in output. The
        /// result is not stored in db_; only gs and cs are. pv is not consulted, and Convert.ToByte
        /// throws FormatException if a reply pair is not hex.
        /// </summary>
        public override bool readExtSecondVal(int pv, out ulong status, out float output)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            // output must be assigned on every path, so a failed exchange returns 0.0f.
            output = 0.0f; ;
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x00;
            cmd.length = 2;	//ID + TXCMD

            // create float object
            FLP flp = new FLP();

            // comm_exec fills status and, on success, the reply text; nothing in rxmsg is read
            // unless ret is true.
            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                // Exponent from characters 18 to 19 and mantissa from 20 to 23 form one FLP, which
                // FLP2Double converts before the narrowing cast to float.
                flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                output = (float)flp.FLP2Double();
                // The cs byte follows the six float characters at offset 24.
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }
         
        /// <summary>
        /// Reads the low-flow cutoff settings into db_: the mode byte, the cutoff value as an FLP,
        /// and four aux bytes. lfcm_readflg marks the cache as loaded. forced and pv do not affect
        /// the request.
        /// </summary>
        public override bool readLowflowCutoff(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x0C;
            cmd.length = 2;	//ID + TXCMD

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.lfcm = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.lfcm_readflg = true;
                // Assigns exp and mant on the FLP already held in db_.lfcv instead of creating a
                // new one, so db_.lfcv must be non-null before the first call.
                this.db_.lfcv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20, 2));
                this.db_.lfcv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(22, 4));
                // Eight hex characters are converted to the 4 aux bytes that writeLowflowCutoff
                // later sends back unchanged as cmd[6] to cmd[9].
                this.db_.lfc_aux_value = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 8));
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(34, 2), 16);
            }

            return ret;
        }

        /// <summary>
        /// One-byte command 0x75 whose reply carries only gs and cs. A true result means only that
        /// the exchange completed, and the device outcome is in db_.gs.
        /// </summary>
        public override bool correct_input(int pb, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0x75;	//correct input
            cmd.length = 1;

            // create float object
            FLP flp = new FLP();

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Same single-byte exchange pattern as correct_input, using command 0x15.
        /// </summary>
        public override bool correct_lrv(int pb, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0x15;	//correct lower range value
            cmd.length = 1;

            FLP flp = new FLP();

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Same single-byte exchange pattern as correct_input, using command 0x25.
        /// </summary>
        public override bool correct_span(int pb, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0x25;	//correct span
            cmd.length = 1;

            FLP flp = new FLP();

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Sends 0x14 and refreshes the cached LRV and SPAN from the reply. The reply layout
        /// depends on base.Mode, so the same command is parsed in two different ways.
        /// </summary>
        public override bool set_lrv(int pb, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0x14;	//set lower range value
            cmd.length = 1;
            FLP flp = new FLP();

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                GTXDatabase db = (GTXDatabase)this.db;
                // Mode 0 replies carry the full long record: type/range, serial number, LRV, SPAN,
                // damping, 8-character tag, software version and mx. Any other mode yields only
                // LRV and SPAN, at offsets 18 and 24.
                if (base.Mode == 0)
                {
                    this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);

                    this.db_.type_range = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                    // Kept as the raw six hex characters rather than converted to bytes, so
                    // db_.serial_no is text such as "0A1B2C".
                    this.db_.serial_no = rxmsg.RxMsg.ToString(20, 6);
                    this.db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26, 2));
                    this.db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28, 4));
                    this.db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(32, 2));
                    this.db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(34, 4));
                    this.db_.conf_damp = Convert.ToByte(rxmsg.RxMsg.ToString(38, 2), 16);
                    // Each of the 8 hex pairs from 40 to 55 becomes one char of db_.id. For
                    // example, the pair "41" gives 0x41, which is the character A.
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < 8; i++)
                        sb.Append((char)Convert.ToByte(rxmsg.RxMsg.ToString(40 + (i * 2), 2), 16));
                    this.db_.id = sb.ToString();
                    this.db_.sw_ver = Convert.ToByte(rxmsg.RxMsg.ToString(56, 2), 16);
                    this.db_.mx = Convert.ToByte(rxmsg.RxMsg.ToString(58, 2), 16);
                    this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(60, 2), 16);
                }
                else
                {
                    // Short layout: the FLPs start at 18 instead of 26, and cs moves from 60 to
                    // 30.
                    this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                    this.db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                    this.db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                    this.db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                    this.db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                    this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(30, 2), 16);
                }
            }
            return ret;
        }

        /// <summary>
        /// Identical to set_lrv except for the command byte 0x24. Both the long and short replies
        /// refresh LRV and SPAN together.
        /// </summary>
        public override bool set_span(int pb, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0x24;	
            cmd.length = 1;
            FLP flp = new FLP();

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                GTXDatabase db = (GTXDatabase)this.db;
                if (base.Mode == 0)
                {
                    this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                    this.db_.type_range = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                    this.db_.serial_no = rxmsg.RxMsg.ToString(20, 6);
                    this.db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26, 2));
                    this.db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28, 4));
                    this.db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(32, 2));
                    this.db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(34, 4));
                    this.db_.conf_damp = Convert.ToByte(rxmsg.RxMsg.ToString(38, 2), 16);
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < 8; i++)
                        sb.Append((char)Convert.ToByte(rxmsg.RxMsg.ToString(40 + (i * 2), 2), 16));
                    this.db_.id = sb.ToString();
                    this.db_.sw_ver = Convert.ToByte(rxmsg.RxMsg.ToString(56, 2), 16);
                    this.db_.mx = Convert.ToByte(rxmsg.RxMsg.ToString(58, 2), 16);
                    this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(60, 2), 16);
                }
                else
                {
                    this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                    this.db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                    this.db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                    this.db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                    this.db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                    this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(30, 2), 16);
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends 0x30 and caches the single damping byte from the reply.
        /// </summary>
        public override bool read_conf_damp(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0x30;	//read configuration damping
            cmd.length = 1;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.conf_damp = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(20, 2), 16);
            }
            // status is overwritten with 0 after the exchange, so callers see 0 whatever comm_exec
            // reported; only the bool return tells success from failure.
            status = 0;
            return ret;
        }

        /// <summary>
        /// Reads the engineering unit byte and the low/high range FLPs into db_ and sets
        /// eu_readflg. It is the read half of write_eu, using B0 instead of B1 with the same second
        /// byte, 0x4E.
        /// </summary>
        public override bool read_eu(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read engineering unit
            cmd.cmd[1] = 0x4E;	//read engineering unit
            cmd.length = 2;	//ID + TXCMD

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.eu = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.eu_readflg = true;
                this.db_.eulo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20, 2));
                this.db_.eulo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(22, 4));
                // The high range value lives in db_.eyhi. Like eulo, it is filled in place, so
                // both FLP objects must already exist in db_.
                this.db_.eyhi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26, 2));
                this.db_.eyhi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28, 4));
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(32, 2), 16);
            }
            // As in read_conf_damp, status is forced to 0 regardless of the exchange result.
            status = 0;
            return ret;
        }

        /// <summary>
        /// Sends new low-flow cutoff settings: a mode byte, the value encoded as an FLP, and 4 aux
        /// bytes. lfc_aux_value must hold at least 4 elements, or indexing throws
        /// IndexOutOfRangeException before anything is sent.
        /// </summary>
        public override bool writeLowflowCutoff(int pv, byte lfcm, double lfcv, byte[] lfc_aux_value, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            // Encodes lfcv into one exponent byte and two mantissa bytes, which are copied into
            // the command below.
            flp.Double2FLP(lfcv);

            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x0C;
            // Command layout: B1 0C, then mode at [2], exponent at [3], mantissa at [4] and [5],
            // and aux at [6] to [9], for a length of 10.
            cmd.cmd[2] = lfcm;

            cmd.cmd[3] = flp.exp;
            for (int i = 0; i < 2; i++)
                cmd.cmd[4 + i] = flp.mant[i];

            cmd.cmd[6] = lfc_aux_value[0];
            cmd.cmd[7] = lfc_aux_value[1];
            cmd.cmd[8] = lfc_aux_value[2];
            cmd.cmd[9] = lfc_aux_value[3];

            cmd.length = 10;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);

                // The cache is updated only after the device accepts the write. The aux bytes are
                // not copied into db_ here, so db_.lfc_aux_value keeps whatever readLowflowCutoff
                // last stored.
                this.db_.lfcm = lfcm;
                this.db_.lfcm_readflg = true;
                // Stores the local flp object itself, so db_.lfcv now refers to the FLP built from
                // lfcv.
                this.db_.lfcv = flp;
            }
            return ret;
        }

        /// <summary>
        /// Writes the unit byte and the low/high range values. The request mirrors the read_eu
        /// reply layout, and the cache is updated only when the exchange succeeds.
        /// </summary>
        public override bool write_eu(int pv, byte eu, double eulo, double euhi, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flpLO = new FLP();
            FLP flpHI = new FLP();
            flpLO.Double2FLP(eulo);
            flpHI.Double2FLP(euhi);

            // Command layout: B1 4E, unit at [2], low FLP at [3] to [5], high FLP at [6] to [8],
            // for a total of 9 bytes.
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x4E;
            cmd.cmd[2] = eu;

            cmd.cmd[3] = flpLO.exp;
            for (int i = 0; i < 2; i++)
                cmd.cmd[4 + i] = flpLO.mant[i];

            cmd.cmd[6] = flpHI.exp;
            for (int i = 0; i < 2; i++)
                cmd.cmd[7 + i] = flpHI.mant[i];

            cmd.length = 9;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);

                // Setting eu_readflg means later code treats the written values as read, without
                // querying the device again.
                this.db_.eu = eu;
                this.db_.eu_readflg = true;
                this.db_.eulo = flpLO;
                this.db_.eyhi = flpHI;
            }
            return ret;
        }

        /// <summary>
        /// Reads the output limits, returns them as floats in lo and hi, and caches both FLPs in
        /// db_. lo and hi stay 0 if the exchange fails.
        /// </summary>
        public override bool read_output_limit(bool forced, int pv, out ulong status, out float lo, out float hi)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read output limit
            cmd.cmd[1] = 0x0E;	//read output limit
            cmd.length = 2;	//ID + TXCMD

            // create float object
            FLP flp = new FLP();

            lo = 0.0f;
            hi = 0.0f;

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                // The single flp object is reused for both limits, so lo must be computed before
                // the high limit's bytes overwrite it at 562.
                flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                lo = (float)flp.FLP2Double();
                // The same characters are parsed a second time into the cached FLP, because flp is
                // about to be reused for the high limit.
                this.db_.output_limit_lo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                this.db_.output_limit_lo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                hi = (float)flp.FLP2Double();
                this.db_.output_limit_hi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                this.db_.output_limit_hi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(30, 2), 16);
                // The read flag is set after both limits and cs are stored.
                this.db_.output_limit_readflg = true;
            }
            return ret;
        }

        /// <summary>
        /// Writes the low/high output limits. Unlike write_eu there is no unit byte, so the request
        /// is B1 0E, low FLP at [2] to [4] and high FLP at [5] to [7], for 8 bytes.
        /// </summary>
        public override bool write_output_limit(int pv, double lo, double hi, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flpLO = new FLP();
            FLP flpHI = new FLP();
            flpLO.Double2FLP(lo);
            flpHI.Double2FLP(hi);

            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x0E;

            cmd.cmd[2] = flpLO.exp;
            for (int i = 0; i < 2; i++)
                cmd.cmd[3 + i] = flpLO.mant[i];

            cmd.cmd[5] = flpHI.exp;
            for (int i = 0; i < 2; i++)
                cmd.cmd[6 + i] = flpHI.mant[i];

            cmd.length = 8;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);

                // The cached limits are replaced by the encoded FLPs only after a successful
                // exchange, and the flag marks them as known.
                this.db_.output_limit_lo = flpLO;
                this.db_.output_limit_hi = flpHI;
                this.db_.output_limit_readflg = true;
            }
            return ret;
        }

        /// <summary>
        /// Reads the height FLP with command 0xE8. When showErr is false, the session attribute
        /// SESSION_COM_ERR is set to false around the exchange.
        /// </summary>
        public override bool read_height(bool forced, int pv, bool showErr, out ulong status)
        {
            ApplicationContext aplCtx = ApplicationContext.GetInstance();
            SessionContext sessCtx = (SessionContext)aplCtx.getSession();

            // When showErr is true, nothing is stored here, and any attribute already present is
            // left in place until the clean-up below.
            if (!showErr)
                sessCtx.setAttribute(Constant.SESSION_COM_ERR, showErr);

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xE8;	//read height
            cmd.length = 1;

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.height.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                this.db_.height.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }

            // The attribute is removed after the exchange whether or not it succeeded, so it does
            // not outlive this call.
            if (sessCtx.getAttribute(Constant.SESSION_COM_ERR) != null)
                sessCtx.setAttribute(Constant.SESSION_COM_ERR, null);

            return ret;
        }

        /// <summary>
        /// Writes the height as one FLP with command 0xE9 and caches the same FLP object on
        /// success.
        /// </summary>
        public override bool write_height(int pv, double he, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            flp.Double2FLP(he);

            // Command layout: 0xE9, exponent at [1], mantissa at [2] and [3], for 4 bytes.
            cmd.cmd[0] = 0xE9;

            cmd.cmd[1] = flp.exp;
            for (int i = 0; i < 2; i++)
                cmd.cmd[2 + i] = flp.mant[i];

            cmd.length = 4;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.height = flp;
            }
            return ret;
        }

        /// <summary>
        /// Reads five points, the current zero value and a count in one exchange. Nothing but gs
        /// and cs is cached, and everything is handed back through the out parameters.
        /// </summary>
        public override bool read_correct_data(bool forced, int pv, out ulong status, out FLP p1, out FLP p2, out FLP p3, out FLP p4, out FLP p5, out float curZero, out int zeroCnt)
        {
            // All outs are assigned up front, so a failed exchange returns null FLPs and zeros.
            p1 = null;
            p2 = null;
            p3 = null;
            p4 = null;
            p5 = null;
            curZero = 0f;
            zeroCnt = 0;

            FLP flpZero = new FLP();
            FLP flpP1 = new FLP();
            FLP flpP2 = new FLP();
            FLP flpP3 = new FLP();
            FLP flpP4 = new FLP();
            FLP flpP5 = new FLP();

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0xD0;
            cmd.length = 2;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                // The reply lists P5 first and P1 last, each six characters apart, so the offsets
                // run in reverse of the parameter order.
                flpP5.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flpP5.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                p5 = flpP5;
                flpP4.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                flpP4.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                p4 = flpP4;
                flpP3.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(30, 2));
                flpP3.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(32, 4));
                p3 = flpP3;
                flpP2.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(36, 2));
                flpP2.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(38, 4));
                p2 = flpP2;
                flpP1.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(42, 2));
                flpP1.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(44, 4));
                p1 = flpP1;
                flpZero.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(48, 2));
                flpZero.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(50, 4));
                curZero = (float)flpZero.FLP2Double();
                // Two hex characters give a count from 0 to 255.
                zeroCnt = Convert.ToInt32(rxmsg.RxMsg.ToString(54, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(56, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Returns the status record as raw bytes: 8 hex characters become 4 bytes. record is null
        /// if the exchange fails.
        /// </summary>
        public override bool read_status_record(bool forced, int pv, out ulong status, out byte[] record)
        {
            record = null;

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x60;
            cmd.length = 2;

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                record = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18, 8));
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(26, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Sends B1 60, the write-side counterpart of the B0 60 read in read_status_record; the
        /// reply holds only gs and cs.
        /// </summary>
        public override bool clear_status_record(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x60;

            cmd.length = 2;

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Two-byte request B0 30 whose reply carries only gs and cs.
        /// </summary>
        public override bool recovery_reset(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x30;

            cmd.length = 2;

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Sends B1 D0, paired by its second byte with the B0 D0 read in read_correct_data; nothing
        /// beyond gs and cs is cached.
        /// </summary>
        public override bool clear_correct_data(out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0xD0;

            cmd.length = 2;

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }
        /// <summary>
        /// Returns one FLP value, converted to float, from the B0 E0 reply; curZero stays 0 on
        /// failure.
        /// </summary>
        public override bool read_errat0_data(bool forced, int pv, out ulong status, out float curZero)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0xE0;
            cmd.length = 2;

            curZero = 0;

            // create float object
            FLP flp = new FLP();

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                flp.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                curZero = (float)flp.FLP2Double();
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Reads a single point with B0 D1. The reply uses the same three-byte FLP layout at 18,
        /// and p1 is null on failure.
        /// </summary>
        public override bool read_correct_data_1(bool forced, int pv, out ulong status, out FLP p1)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0xD1;
            cmd.length = 2;

            p1 = null;

            FLP flpP1 = new FLP();

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                flpP1.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flpP1.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                p1 = flpP1;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Same as read_correct_data_1 with second byte D2.
        /// </summary>
        public override bool read_correct_data_2(bool forced, int pv, out ulong status, out FLP p2)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0xD2;
            cmd.length = 2;

            p2 = null;

            FLP flpP2 = new FLP();

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                flpP2.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flpP2.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                p2 = flpP2;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Same as read_correct_data_1 with second byte D3.
        /// </summary>
        public override bool read_correct_data_3(bool forced, int pv, out ulong status, out FLP p3)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0xD3;
            cmd.length = 2;

            p3 = null;

            FLP flpP3 = new FLP();

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                flpP3.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flpP3.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                p3 = flpP3;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Same as read_correct_data_1 with second byte D4.
        /// </summary>
        public override bool read_correct_data_4(bool forced, int pv, out ulong status, out FLP p4)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0xD4;
            cmd.length = 2;

            p4 = null;

            FLP flpP4 = new FLP();

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                flpP4.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flpP4.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                p4 = flpP4;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Same as read_correct_data_1 with second byte D5; together, the five singles cover the
        /// same points that read_correct_data returns at once.
        /// </summary>
        public override bool read_correct_data_5(bool forced, int pv, out ulong status, out FLP p5)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0xD5;
            cmd.length = 2;

            p5 = null;

            FLP flpP5 = new FLP();

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                flpP5.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flpP5.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                p5 = flpP5;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }

        #region GET Meter Configuration/Unit 
        /// <summary>
        /// Caches the meter settings: three single bytes, the low/high FLPs and an index, then sets
        /// meter_config_readflg. The request carries a third byte in addition to the B0 50 pair.
        /// </summary>
        public bool read_meter_configuration(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//meeter configuration
            cmd.cmd[1] = 0x50;	//meeter configuration
            // The third request byte is the constant 14, taken from SIZE_METER_USRUNIT.
            cmd.cmd[2] = SIZE_METER_USRUNIT;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.meter_mod = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.meter_sqr = Convert.ToByte(rxmsg.RxMsg.ToString(20, 2), 16);
                this.db_.meter_eu = Convert.ToByte(rxmsg.RxMsg.ToString(22, 2), 16);
                // Both meter FLPs are filled in place, so meter_eulo and meter_euhi must already
                // exist in db_.
                this.db_.meter_eulo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                this.db_.meter_eulo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                this.db_.meter_euhi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(30, 2));
                this.db_.meter_euhi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(32, 4));
                this.db_.meter_idx = Convert.ToByte(rxmsg.RxMsg.ToString(36, 2), 16);
                this.db_.meter_config_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(38, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Reads the user-defined unit as 14 hex characters, which become 7 bytes in
        /// db_.meter_usrunit, the same count that write_user_define_unit_string sends.
        /// </summary>
        public bool read_user_define_unit_strings(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read user define unit strings
            cmd.cmd[1] = 0x51;	//read user define unit strings
            cmd.cmd[2] = 0xE1;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.meter_usrunit = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18, SIZE_METER_USRUNIT));
                this.db_.user_define_unit_strings_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(32, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Reads the alarm configuration into db_: a config byte with low/high FLPs, then a second
        /// config byte with its own low/high FLPs. It then sets alarm_config_readflg.
        /// </summary>
        public bool read_alarm_configuration(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read alarm configuration
            cmd.cmd[1] = 0x52;	//read alarm configuration
            cmd.cmd[2] = 0xE2;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.alm_pcnf = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                // Each alarm FLP is filled in place, so alm_pvlo, alm_pvhi, alm_tmplo and
                // alm_tmphi must be non-null in db_.
                this.db_.alm_pvlo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20, 2));
                this.db_.alm_pvlo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(22, 4));
                this.db_.alm_pvhi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26, 2));
                this.db_.alm_pvhi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28, 4));
                this.db_.alm_tcnf = Convert.ToByte(rxmsg.RxMsg.ToString(32, 2), 16);
                this.db_.alm_tmplo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(34, 2));
                this.db_.alm_tmplo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(36, 4));
                this.db_.alm_tmphi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(40, 2));
                this.db_.alm_tmphi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(42, 4));
                this.db_.alarm_config_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(46, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Caches two contact-output bytes from offsets 18 and 20 and sets
        /// contact_output_config_readflg.
        /// </summary>
        public bool read_contact_output_configuration(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read contact output configuration
            cmd.cmd[1] = 0x53;	//read contact output configuration
            cmd.cmd[2] = 0xE3;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.con_co = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.con_alm = Convert.ToByte(rxmsg.RxMsg.ToString(20, 2), 16);
                this.db_.contact_output_config_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Caches the single mode byte and sets high_speed_mode_config_readflg.
        /// </summary>
        public bool read_high_speed_mode_configuration(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read high speed mode configuration
            cmd.cmd[1] = 0x55;	//read high speed mode configuration
            cmd.cmd[2] = 0xE5;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.speed_mod = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.high_speed_mode_config_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(20, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Returns the two state bytes through alm and condition instead of caching them. Both stay
        /// 0 if the exchange fails.
        /// </summary>
        public bool read_alarm_state(bool forced, int pv, out byte alm, out byte condition, out ulong status)
        {
            alm = 0;
            condition = 0;
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read alarm state
            cmd.cmd[1] = 0x56;	//read alarm state
            cmd.cmd[2] = 0xE6;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                alm = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                condition = Convert.ToByte(rxmsg.RxMsg.ToString(20, 2), 16);
                // cs is taken at 24, which skips the pair at 22.
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }


        /// <summary>
        /// Caches the single unit byte in meter_realunit and sets its read flag;
        /// write_real_pressure_unit uses B1 with the same 0x57.
        /// </summary>
        public bool read_real_pressure_unit(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read Sensor Range Unit
            cmd.cmd[1] = 0x57;	//read Sensor Range Unit
            cmd.cmd[2] = 0xE0;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.meter_realunit = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.real_pressure_unit_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(20, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Caches the software revision byte and sets sw_revision_readflg.
        /// </summary>
        public bool read_sw_revision(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read SW Revision
            cmd.cmd[1] = 0x59;	//read SW Revision
            cmd.cmd[2] = 0xE9;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.sw_rev = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.sw_revision_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(20, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Caches the write-protect byte. set_sw_write_protect_flg builds its request from this
        /// cached value, so this read should come first.
        /// </summary>
        public bool read_write_protect_flg(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;	//read Write Protect Flg
            cmd.cmd[1] = 0x58;	//read Write Protect Flg
            cmd.cmd[2] = 0xE8;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.wp = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                this.db_.wp_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(20, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Unlike the other reads in this region, it sends the 9E 30 pair and caches 3 raw bytes
        /// from 6 hex characters.
        /// </summary>
        public bool read_namur_configuration(bool forced, int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0x9E;	//read NAMUR Configuration
            cmd.cmd[1] = 0x30;	//read NAMUR Configuration
            cmd.cmd[2] = 0xAE;
            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.namur = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(18, 6));
                this.db_.namur_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }
        #endregion

        #region SET Meter Configuration/Unit 
        /// <summary>
        /// Sends 10 configuration bytes in the order read_meter_configuration parses them: mode,
        /// sqr, eu, low FLP, high FLP, index. data must hold at least 10 elements.
        /// </summary>
        public bool write_meter_configuration(int pv, byte[] data, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x50;

            // data is copied into cmd[2] to cmd[11] after the B1 50 prefix, for a total length of
            // 12.
            for (int i = 0; i < 10; i++)
                cmd.cmd[2 + i] = data[i];

            cmd.length = 12;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);

                // On success the cache is rebuilt from the same bytes that were sent; data[3] to
                // [5] are the low FLP and data[6] to [8] the high FLP.
                this.db_.meter_mod = data[0];
                this.db_.meter_sqr = data[1];
                this.db_.meter_eu = data[2];
                this.db_.meter_eulo.exp = data[3];
                // Mantissa bytes are copied into the existing arrays, so each cached mant must
                // already have at least 2 elements.
                for (int i = 0; i < 2; i++)
                    this.db_.meter_eulo.mant[i] = data[4+i];
                this.db_.meter_euhi.exp = data[6];
                for (int i = 0; i < 2; i++)
                    this.db_.meter_euhi.mant[i] = data[7 + i];
                this.db_.meter_idx = data[9];
                this.db_.meter_config_readflg = true;
            }
            return ret;
        }

        /// <summary>
        /// Sends 7 unit bytes after B1 51, so data must hold at least 7 elements.
        /// </summary>
        public bool write_user_define_unit_string(int pv, byte[] data, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x51;

            for (int i = 0; i < 7; i++)
                cmd.cmd[2 + i] = data[i];

            cmd.length = 9;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);

                // The cache holds the caller's array itself, not a copy, so later changes to data
                // also change db_.meter_usrunit.
                this.db_.meter_usrunit = data;
                this.db_.user_define_unit_strings_readflg = true;
            }
            return ret;
        }

        /// <summary>
        /// Sends 14 alarm bytes after B1 52, for a 16-byte command. data must hold at least 14
        /// elements, laid out as pcnf, pvlo(3), pvhi(3), tcnf, tmplo(3), tmphi(3).
        /// </summary>
        public bool write_alarm_configuration(int pv, byte[] data, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x52;

            // SIZE_METER_USRUNIT is 14, which is exactly the alarm data byte count.
            for (int i = 0; i < SIZE_METER_USRUNIT; i++)
                cmd.cmd[2 + i] = data[i];

            cmd.length = 16;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);

                // The cache is refreshed field by field from the sent bytes, with mantissas copied
                // into the existing 2-byte arrays.
                this.db_.alm_pcnf = data[0];
                this.db_.alm_pvlo.exp = data[1];
                for (int i = 0; i < 2; i++)
                    this.db_.alm_pvlo.mant[i] = data[2 + i];
                this.db_.alm_pvhi.exp = data[4];
                for (int i = 0; i < 2; i++)
                    this.db_.alm_pvhi.mant[i] = data[5 + i];
                this.db_.alm_tcnf = data[7];
                this.db_.alm_tmplo.exp = data[8];
                for (int i = 0; i < 2; i++)
                    this.db_.alm_tmplo.mant[i] = data[9 + i];
                this.db_.alm_tmphi.exp = data[11];
                for (int i = 0; i < 2; i++)
                    this.db_.alm_tmphi.mant[i] = data[12 + i];
            }
            return ret;
        }

        /// <summary>
        /// Sends 2 contact-output bytes after B1 53 and, on success, caches them in con_co and
        /// con_alm.
        /// </summary>
        public bool write_contact_output_configuration(int pv, byte[] data, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x53;

            for (int i = 0; i < 2; i++)
                cmd.cmd[2 + i] = data[i];

            cmd.length = 4;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);

                this.db_.con_co = data[0];
                this.db_.con_alm = data[1];
                this.db_.contact_output_config_readflg = true;
            }
            return ret;
        }

        /// <summary>
        /// Sends one mode byte after B1 55 and caches it on success.
        /// </summary>
        public bool write_high_speed_mode_configuration(int pv, byte data, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x55;

            cmd.cmd[2] = data;

            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);

                this.db_.speed_mod = data;
                this.db_.high_speed_mode_config_readflg = true;
            }
            return ret;
        }

        /// <summary>
        /// Sends one unit byte after B1 57 and caches it on success.
        /// </summary>
        public bool write_real_pressure_unit(int pv, byte data, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x57;

            cmd.cmd[2] = data;

            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);

                this.db_.meter_realunit = data;
                this.db_.real_pressure_unit_readflg = true;
            }
            return ret;
        }

        /// <summary>
        /// Uses the B6 prefix with the contact-output second byte 0x53 and a caller-supplied third
        /// byte; nothing but gs and cs is cached.
        /// </summary>
        public bool set_contact_output_mode(int pv, byte data, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB6;
            cmd.cmd[1] = 0x53;
            cmd.cmd[2] = data;

            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Uses the B7 prefix with the same second byte as set_contact_output_mode and a fixed
        /// third byte 0xE4.
        /// </summary>
        public bool clear_contact_output_mode(int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB7;
            cmd.cmd[1] = 0x53;
            cmd.cmd[2] = 0xE4;

            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Changes only bit 0 of the write-protect byte and keeps the other bits from the cached
        /// db_.wp. For example, a cached 0x06 with data 1 sends 0x07, and a cached 0x07 with data 0
        /// sends 0x06.
        /// </summary>
        public bool set_sw_write_protect_flg(int pv, int data, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x58;

            byte input = (byte)this.db_.wp;
            // Any data value other than 0 or 1 sends the cached byte unchanged.
            if(data == 0)
                input &= 0xFE;
            else if (data == 1)
                input |= 0x01;

            cmd.cmd[2] = input;

            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                // The cache takes the byte that was sent, so repeated calls keep building on the
                // same value without another read.
                this.db_.wp = input;
                this.db_.wp_readflg = true;
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }
        #endregion

        #region SET MISC
        /// <summary>
        /// Sends the fixed three-byte request B6 B0 06; only gs and cs come back.
        /// </summary>
        public bool set_burnout_simulation_mode(int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB6;
            cmd.cmd[1] = 0xB0;
            cmd.cmd[2] = 0x06;

            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Counterpart to set_burnout_simulation_mode, using the B7 prefix and the fixed third byte
        /// 0x07.
        /// </summary>
        public bool clear_burnout_simulation_mode(int pv, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB7;
            cmd.cmd[1] = 0xB0;
            cmd.cmd[2] = 0x07;

            cmd.length = 3;

            bool ret = base.comm_exec(cmd, out status); ;
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }
        #endregion
    }
}
