/*
 * Implements a device's command set on top of CommunicationStack. Each working method fills an
 * SfnComm.SFNTXCMD with a command byte, and for the 0xB0/0xB1 group also a sub-code byte and
 * payload, sets its length and passes it to the inherited comm_exec. When comm_exec returns true,
 * the reply text in rxmsg.RxMsg is cut at fixed character offsets, two hex characters per byte,
 * and parsed into the shared db_ record, with GS at offset 16 and CS after the payload. Write
 * commands copy the values they sent into db_ only after a successful exchange. write_de_conf
 * resends de_conf2 to de_conf5 from db_, so read_de_conf has to fill them first. Many overrides
 * send nothing and report success with status 0 and zero or null outputs.
 */
using System;
using System.Text;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst.com;
using System.Resources;

namespace Selrinia.Comm.SFCabst.com
{
    /**
     * このforkではBasicコマンドのうちPVのPCが必要となるコマンドを
     * BasicdodateとCommandに分離し、それらを元にCommandのみを為すクラスとした
     * 旧：SfnBasic⇒新：SfnBasic(イケてない)
     */

    public class SfnBasic : CommunicationStack
    {
        //添付文書は、こちらを参照。
        //ソフトウェアリビジョン：2－1汎用コマンド仕様書
        //cmd_no1：16(10)
        //添付文書のページ
        //cmd_no2：「19．機器共通 h0」

        #region > SIZE <

        protected const int SIZE_GS = 2;
        /// <summary>
        /// Widths are counted in characters of the hex reply text, two per byte. SIZE_CS 2 is one
        /// byte, SIZE_STATUS 6 is three bytes, and each SIZE_SCRATCH 16 is eight bytes. The read
        /// loops halve these values to get byte counts.
        /// </summary>
        protected const int SIZE_CS = 2;
        protected const int SIZE_DECONF1 = 2;
        protected const int SIZE_DECONF2 = 2;
        protected const int SIZE_DECONF3 = 2;
        protected const int SIZE_DECONF4 = 2;
        protected const int SIZE_DECONF5 = 2;
        /// <summary>
        /// readId halves this width to decode eight tag bytes. writeId and the scratch-pad writers
        /// loop over all 16 positions when filling the command array, but cmd.length limits the
        /// frame to eight data bytes.
        /// </summary>
        protected const int SIZE_TAG = 16;
        protected const int SIZE_STATUS = 6;
        protected const int SIZE_SCRATCH1 = 16;
        protected const int SIZE_SCRATCH2 = 16;
        protected const int SIZE_SCRATCH3 = 16;
        protected const int SIZE_SCRATCH4 = 16;
        /// <summary>
        /// The write-NVM reply carries its status as one byte (two hex characters) between GS and
        /// CS.
        /// </summary>
        protected const int SIZE_NVM_STATUS = 2;

        #endregion

        #region   RLS   認識

        /// <summary>
        /// Read LRV/span reply layout in characters: GS at 16-17, LRV exponent at 18-19 and
        /// mantissa at 20-23, span exponent at 24-25 and mantissa at 26-29, then CS at 30-31. Each
        /// FLP value takes six characters, which is why SPAN starts six after LRV.
        /// </summary>
        private const int RLS_IDX_GS = 16;
        private const int RLS_IDX_LRV = 18;
        private const int RLS_IDX_SPAN = 24;
        private const int RLS_IDX_CS = 30;

        #endregion

        #region   RDC   認識

        /// <summary>
        /// Five one-byte configuration fields sit back to back from 18 to 27, so CS follows at 28.
        /// </summary>
        private const int RDC_IDX_GS = 16;
        private const int RDC_IDX_DE_CONF1 = 18;
        private const int RDC_IDX_DE_CONF2 = 20;
        private const int RDC_IDX_DE_CONF3 = 22;
        private const int RDC_IDX_DE_CONF4 = 24;
        private const int RDC_IDX_DE_CONF5 = 26;
        private const int RDC_IDX_CS = 28;

        #endregion

        #region   RID   認識

        /// <summary>
        /// The tag occupies 16 characters (eight bytes) from 18, which puts CS at 18 + 16 = 34.
        /// </summary>
        private const int RID_IDX_GS = 16;
        private const int RID_IDX_TAG = 18;
        private const int RID_IDX_CS = 34;

        #endregion

        #region   RST   認識

        /// <summary>
        /// Three status bytes (six characters) start at 18, so CS falls at 24.
        /// </summary>
        private const int RST_IDX_GS = 16;
        private const int RST_IDX_STATUS = 18;
        private const int RST_IDX_CS = 24;

        #endregion

        #region   RSP1   認識

        /// <summary>
        /// All four scratch-pad replies share this shape: eight bytes from 18 to 33, then CS at 34.
        /// They differ only in the sub-code that requests them.
        /// </summary>
        private const int RSP1_IDX_GS = 16;
        private const int RSP1_IDX_SCRATCH = 18;
        private const int RSP1_IDX_CS = 34;

        #endregion

        #region   RSP2   認識

        /// <summary>
        /// Same layout as RSP1, used for sub-code 0x07.
        /// </summary>
        private const int RSP2_IDX_GS = 16;
        private const int RSP2_IDX_SCRATCH = 18;
        private const int RSP2_IDX_CS = 34;

        #endregion

        #region   RSP3   認識

        /// <summary>
        /// Same layout as RSP1, used for sub-code 0x08.
        /// </summary>
        private const int RSP3_IDX_GS = 16;
        private const int RSP3_IDX_SCRATCH = 18;
        private const int RSP3_IDX_CS = 34;

        #endregion

        #region   RSP4   認識

        /// <summary>
        /// Same layout as RSP1, used for sub-code 0x09.
        /// </summary>
        private const int RSP4_IDX_GS = 16;
        private const int RSP4_IDX_SCRATCH = 18;
        private const int RSP4_IDX_CS = 34;

        #endregion

        #region   ROT   認識

        /// <summary>
        /// One FLP value (an exponent byte plus two mantissa bytes, six characters) starts at 18,
        /// with CS at 24. RIN and RSE below share this layout.
        /// </summary>
        private const int ROT_IDX_GS = 16;
        private const int ROT_IDX_OUTPUT = 18;
        private const int ROT_IDX_CS = 24;

        #endregion

        #region   RIN   認識

        /// <summary>
        /// Layout for the 0x70 input read, the same as ROT.
        /// </summary>
        private const int RIN_IDX_GS = 16;
        private const int RIN_IDX_INPUT = 18;
        private const int RIN_IDX_CS = 24;

        #endregion

        #region   RSE   認識

        /// <summary>
        /// Layout for the 0xB0 0x00 read, the same as ROT.
        /// </summary>
        private const int RSE_IDX_GS = 16;
        private const int RSE_IDX_VALUE = 18;
        private const int RSE_IDX_CS = 24;

        #endregion

        #region   INC_DAC_ZERO
        // INCREASE DAC ZERO
        protected const int RES_IDX_GS = 16;
        /// <summary>
        /// Write-type replies carry only GS followed by CS, so CS sits right after GS at 18. Many
        /// write and correction methods take GS through another region's constant and CS through
        /// this one. That gives the same result because every GS constant here is 16.
        /// </summary>
        protected const int RES_IDX_CS = 18;
        #endregion

        #region   WNVM   認識

        /// <summary>
        /// GS at 16, the NVM status byte at 18-19, CS at 20.
        /// </summary>
        private const int WNVM_IDX_GS = 16;
        private const int WNVM_IDX_STATUS = 18;
        private const int WNVM_IDX_CS = 20;

        #endregion


        #region  Constructors

        public SfnBasic()
        {
        }

        /// <param name="db" >          <para>データベース情報</para>
        /// </param>
        public SfnBasic(SfnDatabase db) : base(db)
        {
        }

        #endregion
        //↑★pace

        #region   READ_LRV_SPAN

        public override bool readLRVSpan(bool forced, int pv, out ulong status)
        {
            // Sends the single-byte read command 0x10. On success it fills db_.gs, db_.lrv,
            // db_.span and db_.cs from the reply. The forced and pv parameters are not used.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            bool ret;

            cmd.cmd[0] = 0x10;
            cmd.length = 1;

            ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RLS_IDX_GS, SIZE_GS), 16);
                // Each FLP is rebuilt in two parts: a one-byte exponent from two characters, then
                // the mantissa from the four characters that follow it.
                db_.lrv.exp = sfncomm.ConvertStrToBytesNum(
                    rxmsg.RxMsg.ToString(RLS_IDX_LRV, 2));
                db_.lrv.mant = sfncomm.ConvertStrToBytesNums(
                    rxmsg.RxMsg.ToString(RLS_IDX_LRV + 2, 4));
                db_.span.exp = sfncomm.ConvertStrToBytesNum(
                    rxmsg.RxMsg.ToString(RLS_IDX_SPAN, 2));
                db_.span.mant = sfncomm.ConvertStrToBytesNums(
                    rxmsg.RxMsg.ToString(RLS_IDX_SPAN + 2, 4));
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RLS_IDX_CS, SIZE_CS), 16);
            }
            // Whatever comm_exec put in status is replaced here, so callers of this method see a
            // failure only through the returned bool.
            status = 0;         // CS異常は無しに変更
            return ret;
        }

        #endregion
        //↑★pace

        #region   READ_ID

        public override bool readId(bool forced, int pv, out ulong status)
        {
            // Sends 0x40 and decodes the tag into db_.id. If comm_exec fails, none of the db_
            // fields are touched.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            bool ret;

            cmd.cmd[0] = 0x40;
            cmd.length = 1;

            ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RID_IDX_GS, SIZE_GS), 16);

                StringBuilder sb = new StringBuilder();

                // SIZE_TAG / 2 = 8 iterations. Iteration i parses characters 18 + 2i and 19 + 2i
                // as one hex byte and appends it as a char, so "41" becomes 'A'.
                for (int i = 0; i < SIZE_TAG / 2; i++)
                {
                    sb.Append((char)Convert.ToByte(rxmsg.RxMsg.ToString(RID_IDX_TAG + i * 2, 2), 16));
                }
                // Trailing spaces are trimmed, matching writeId, which pads short tags with 0x20.
                db_.id = sb.ToString().TrimEnd();

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RID_IDX_CS, SIZE_CS), 16);
            }
            return ret;
        }

        #endregion
        //↑★pace

        #region   READ_STATUS

        public override bool readStatus(bool forced, int pv, out ulong status)
        {
            // Sends 0x60 and on success stores the three status bytes in db_.status. Unlike
            // readLRVSpan, it passes comm_exec's status back unchanged.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            bool ret;

            cmd.cmd[0] = 0x60;
            cmd.length = 1;

            ret = comm_exec(cmd, out status);
            if (ret) 
            { 
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RST_IDX_GS, SIZE_GS), 16);
                db_.status = sfncomm.ConvertStrToBytesNums(
                    rxmsg.RxMsg.ToString(RST_IDX_STATUS, SIZE_STATUS));
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RST_IDX_CS, SIZE_CS), 16);
            }
            return ret;
        }

        #endregion
        //↑★pace

        #region   READ_OUTPUT

        public override bool readOutput(int pv, out ulong status, out float output)
        {
            // output is preset to 0 so that a failed exchange returns 0 rather than an unassigned
            // value, as the out parameter requires.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            output = 0;
            cmd.cmd[0] = 0x80;
            cmd.length = 1;

            // The value is decoded into a local FLP rather than into db_, and only its float
            // conversion is returned. db_ receives just GS and CS.
            FLP flp = new FLP();
            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(ROT_IDX_GS, SIZE_GS), 16);
                flp.exp = sfncomm.ConvertStrToBytesNum(
                    rxmsg.RxMsg.ToString(ROT_IDX_OUTPUT, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(
                    rxmsg.RxMsg.ToString(ROT_IDX_OUTPUT + 2, 4));
                // FLP2Double yields a double that is narrowed to float here, so any precision
                // beyond float is lost.
                output = (float)flp.FLP2Double();
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(ROT_IDX_CS, SIZE_CS), 16);
            }

            return ret;
        }

        #endregion
        //↑★pace

        #region   READ_INPUT

        public override bool readInput(int pb, out ulong status, out float input)
        {
            // Same flow as readOutput, but with command 0x70 and the RIN offsets. The pb parameter
            // is not used.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            input = 0;
            cmd.cmd[0] = 0x70;
            cmd.length = 1;

            FLP flp = new FLP();
            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RIN_IDX_GS, SIZE_GS), 16);
                flp.exp = sfncomm.ConvertStrToBytesNum(
                    rxmsg.RxMsg.ToString(RIN_IDX_INPUT, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(
                    rxmsg.RxMsg.ToString(RIN_IDX_INPUT + 2, 4));
                input = (float)flp.FLP2Double();
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RIN_IDX_CS, SIZE_CS), 16);
            }
            return ret;
        }

        #endregion
        //★pace

        #region   READ_SECOND_VARIABLE
        //******************************
        // Read Second Variable
        // 仮想関数a
        public override bool readSecondVariable(int pb, out ulong status, out float input)
        {
              // Nothing is sent: the method reports success with status 0 and input 0.0. The 0xB0
              // 0x00 device read is done by read_second_variable further down.
              status = 0;
              input = 0.0f;

             return (true);
        }
        #endregion
        //↑★pace

        #region   READ_EXT_SECOND_VAL
        //***********************************
        // extended second value
        public override bool readExtSecondVal(int pv, out ulong status, out float output)
        {
              // No command is sent. The method returns true with status 0 and output 0.0, whatever
              // pv is.
              status = 0;
              output = 0.0f;

             return (true);
        }
        #endregion
        //↑★pace

        #region   READ_LOWFLOW_CUTOFF
        //******************************
        // Read Low flow cutoff
        public override bool readLowflowCutoff(bool forced, int pv, out ulong status)
        {
            // No device exchange takes place and db_ is not refreshed. Status is 0 and the result
            // is success.
            status = 0;

            return (true);
        }
        #endregion
        //↑★pace

        #region   WRITE_LOWFLOW_CUTOFF
        //******************************
        // Write Low flow cutoff
        public override bool writeLowflowCutoff(int pv, byte lfcm, double lfcv, byte[] lfc_aux_value, out ulong status)
        {
            // All arguments are ignored and nothing is sent or cached. The caller always receives
            // true with status 0.
            status = 0;

            return (true);
        }
        #endregion
        //↑★pace

        #region   WRITE_LRV_SPAN

        public override bool writeLRVSpan(int pv, double lrv, double span, out ulong status)
        {
            // Encodes both values as FLP and sends them after 0x11 in one frame: [0x11, lrvExp,
            // lrvMant0, lrvMant1, spanExp, spanMant0, spanMant1].
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP lrv_flp = new FLP();
            FLP span_flp = new FLP();

            // Double2FLP fills exp and mant on each FLP. The copy loops below read mant[0] and
            // mant[1], so mant must hold at least two bytes.
            lrv_flp.Double2FLP(lrv);
            span_flp.Double2FLP(span);

            cmd.cmd[0] = 0x11;          // cmd_no1

            cmd.cmd[1] = lrv_flp.exp;
            for (int i = 0; i < 2; i++)
            {
                cmd.cmd[i + 2] = lrv_flp.mant[i];
            }

            cmd.cmd[4] = span_flp.exp;
            for (int i = 0; i < 2; i++)
            {
                cmd.cmd[i + 5] = span_flp.mant[i];
            }

            // 7 = one command byte + 2 values × 3 bytes (exponent plus two mantissa bytes).
            cmd.length = 7;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                // The reply has no data field, so GS is read at 16 and CS at RES_IDX_CS (18), not
                // at RLS_IDX_CS.
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RLS_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
                // db_ takes the FLP objects built here only after success, so a failed write
                // leaves the cached LRV and span as they were.
                db_.lrv = lrv_flp;
                db_.span = span_flp;
            }
            return ret;
        }
        #endregion
        //↑★pace

        #region   WRITE_ID

        public override bool writeId(int pv, string id, out ulong status)
        {
            // Sends 0x41 followed by the tag bytes. On success db_.id is set from the argument;
            // the tag is not read back from the device.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0x41;

            // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET
            // Core and later, so a non-ASCII character may take more than one byte.
            byte[] bs = Encoding.Default.GetBytes(id);

            int j;
            // Positions past the end of the encoded text get 0x20. For example, "AB" yields 41 42
            // 20 20 … from cmd.cmd[1] onward, across 16 positions.
            for (j = 0; j < SIZE_TAG; j++)
            {
                if (bs.Length > j)
                {
                    cmd.cmd[j + 1] = (byte)(bs[j] & 0xff);
                }
                else
                {
                    cmd.cmd[j + 1] = (byte)(0x20 & 0xff);
                }
            }
            // cmd.length is 9: the command byte plus eight tag bytes.
            cmd.length = 9;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RID_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
                db_.id = id.TrimEnd();
            }
            return ret;
        }

        #endregion
        //↑★pace
        // 10/05/29 Upd  status →  statusに渡すように修正

        #region   WRITE_NVM
        //******************************
        // Write NVM
        public override bool writeNVM(int pv, out ulong status, out ulong NVMstatus)
        {
            // Sends 0x91. NVMstatus stays 0 when the exchange fails; otherwise it holds the status
            // byte from characters 18-19.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            NVMstatus = 0;

            cmd.cmd[0] = 0x91;
            cmd.length = 1;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(WNVM_IDX_GS, SIZE_GS), 16);
                // Convert.ToByte yields a byte that is widened to ulong, so NVMstatus ranges from
                // 0 to 0xFF.
                NVMstatus = Convert.ToByte(rxmsg.RxMsg.ToString(WNVM_IDX_STATUS, SIZE_NVM_STATUS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(WNVM_IDX_CS, SIZE_CS), 16);
            }

            return ret;
        }

        #endregion


        #region   CORRECT_INPUT
        //******************************
        // Correct input
        public override bool correct_input(int pb, out ulong status)
        {
           // No correction command is sent. The method returns success with status 0.
           status = 0;

           return (true);
        }
        #endregion
        //↑★pace

        #region   CORRECT_LRV
        //******************************
        // Correct LRV
        public override bool correct_lrv(int pb, out ulong status)
        {
           // Nothing is sent to the device. Status 0, success.
           status = 0;

           return (true);
        }
        #endregion
        //↑★pace

        #region   CORRECT_SPAN
        //******************************
        // Correct SPAN
        public override bool correct_span(int pb, out ulong status)
        {
            // Nothing is sent to the device. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion
        //↑★pace

        #region   CORRECT_RESET
        //******************************
        // Correct Mode Reset Command
        public override bool correct_reset(int pb, out ulong status)
        {
            // Sends the one-byte command 0xE5 and keeps only GS and CS from the reply. Unlike the
            // DAC correction methods, it returns comm_exec's status unchanged.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xE5;
            cmd.length = 1;

            FLP flp = new FLP();
            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RST_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
            }
            return ret;
        }
        #endregion
        //★pace

        #region   SET_LRV
        //******************************
        // Set LRV
        public override bool set_lrv(int pb, out ulong status)
        {
            // Nothing is sent to the device. Status 0, success.
            status = 0;
            return (true);
        }
        #endregion
        //↑★pace

        #region   SET_SPAN
        //******************************
        // Set SPAN
        public override bool set_span(int pb, out ulong status)
        {
            // Nothing is sent to the device. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion
        //↑★pace

        #region   WRITE_CONF_DAMPING
        //******************************
        // Write Configuration Damping
        public override bool write_conf_damping(int pv, byte conf_damp, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            // Two-byte frame: command 0x31 followed by the damping byte exactly as passed, with no
            // range check here. db_.conf_damp changes only after a successful exchange.
            cmd.cmd[0] = 0x31;
            cmd.cmd[1]    = conf_damp;
            cmd.length = 2;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RIN_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
                db_.conf_damp = conf_damp;
            }
            return ret;
        }

        #endregion
        //★pace
        // VJ側から引用

        #region   WRITE_ENG_UNITS
        //******************************
        // Write Engineering Units
        public override bool write_eu(int pv, byte eu, double eulo, double euhi, out ulong status)
        {
            // All arguments are ignored and no engineering units are sent. The method returns true
            // with status 0.
            status = 0;

            return (true);
        }
        #endregion
        //↑★pace

        #region   READ_CONF_DAMP
        //******************************
        // read Configuration Damping
        public override bool read_conf_damp(bool forced, int pv, out ulong status)
        {
            // Nothing is read, so db_.conf_damp keeps whatever a previous write_conf_damping
            // stored.
            status = 0;

            return (true);
        }
        #endregion
        //↑★pace


        #region   READ_ENG_UNITS
        //******************************
        // read Engineering Units
        public override bool read_eu(bool forced, int pv, out ulong status)
        {
            // Nothing is read from the device. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion
        //↑★pace

        #region   INC_DAC_ZERO_CORR
        //******************************
        // Increase DAC Zero Corr
        public override bool inc_dac_zero_corr(int pv, out ulong status)
        {
            // One-byte command 0xC2. The four DAC adjusters use 0xC2/0xC3 for zero and 0xD2/0xD3
            // for span, and all share the GS+CS reply layout and the cleared status.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xC2;
            cmd.length = 1;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
            }
            status = 0;         // CS異常は無しに変更
            return ret;
        }
        #endregion
        //↑★pace

        #region   INC_DAC_SPAN_CORR
        //******************************
        // Increase DAC Span Corr
        public override bool inc_dac_span_corr(int pv, out ulong status)
        {
            // Same exchange as inc_dac_zero_corr, with command 0xD2.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xD2;
            cmd.length = 1;
            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
            }
            status = 0;         // CS異常は無しに変更
            return ret;
        }
        #endregion
        //↑★pace

        #region   DEC_DAC_ZERO_CORR
        //******************************
        // Decrease DAC Zero Corr
        public override bool decr_dac_zero_corr(int pv, out ulong status)
        {
            // Same exchange as inc_dac_zero_corr, with command 0xC3.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xC3;
            cmd.length = 1;
            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
            }
            status = 0;         // CS異常は無しに変更
            return ret;
        }
        #endregion
        //↑★pace

        #region   DEC_DAC_SPAN_CORR
        //******************************
        // Decrease DAC Span Corr
        public override bool decr_dac_span_corr(int pv, out ulong status)
        {
            // Same exchange as inc_dac_zero_corr, with command 0xD3.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xD3;
            cmd.length = 1;
            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
            }
            status = 0;         // CS異常は無しに変更
            return ret;
        }
        #endregion
        //↑★pace

        #region   SET_OUTPUT_MODE
        //******************************
        // Set Output Mode
        public override bool set_output_mode(int pv, double output, out ulong status)
        {
            // The frame is [0x86, exp, mant0, mant1]: the requested output value converted to FLP.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0x86;

            FLP flp = new FLP();
            flp.Double2FLP(output);

            cmd.cmd[1] = flp.exp;
            for (int i = 0; i < 2; i++)
            {
                cmd.cmd[i + 2] = flp.mant[i];
            }

            // 4 = command byte + exponent + two mantissa bytes.
            cmd.length = 4;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RIN_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
            }
            status = 0;         // CS異常は無しに変更
            return ret;
        }
        #endregion
        //★pace

        #region   CLEAR_OUTPUT_MODE
        //******************************
        // Clear Output Mode
        public override bool clr_output_mode(int pv, out ulong status)
        {
            // One-byte command 0x87 with the GS+CS reply. As in set_output_mode, status is cleared
            // before the method returns.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0x87;
            cmd.length = 1;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RIN_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
            }
            status = 0;         // CS異常は無しに変更
            return ret;
        }
        #endregion
        //★pace

        #region   READ_SECOND_VARIABLE
        //******************************
        // Read Second Variable
        public override bool read_second_variable(int pv, out ulong status, out float val)
        {
            // Uses the 0xB0 read group with sub-code 0x00 and decodes one FLP at offset 18 (RSE
            // layout) into val. val stays 0 if the exchange fails.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            val = 0;

            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x00;
            cmd.length = 2;

            FLP flp = new FLP();
            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSE_IDX_GS, SIZE_GS), 16);
                flp.exp = sfncomm.ConvertStrToBytesNum(
                    rxmsg.RxMsg.ToString(RSE_IDX_VALUE, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(
                    rxmsg.RxMsg.ToString(RSE_IDX_VALUE + 2, 4));
                val = (float)flp.FLP2Double();
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSE_IDX_CS, SIZE_CS), 16);
            }
            return ret;
        }
        #endregion
        //★pace

        #region   READ_DE_CONF
        //******************************
        // Read DE Conf
        public override bool read_de_conf(bool forced, int pv, out ulong status)
        {
            // Sub-code 0x04 of the 0xB0 read group. The five bytes are cached in db_ and
            // de_conf_readflg is set; write_de_conf takes bytes 2 to 5 from this cache.
            bool ret = false;

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x04;
            cmd.length = 2;
            ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDC_IDX_GS, SIZE_GS), 16);
                db_.de_conf1 = Convert.ToByte(rxmsg.RxMsg.ToString(RDC_IDX_DE_CONF1, SIZE_DECONF1), 16);
                db_.de_conf2 = Convert.ToByte(rxmsg.RxMsg.ToString(RDC_IDX_DE_CONF2, SIZE_DECONF2), 16);
                db_.de_conf3 = Convert.ToByte(rxmsg.RxMsg.ToString(RDC_IDX_DE_CONF3, SIZE_DECONF3), 16);
                db_.de_conf4 = Convert.ToByte(rxmsg.RxMsg.ToString(RDC_IDX_DE_CONF4, SIZE_DECONF4), 16);
                db_.de_conf5 = Convert.ToByte(rxmsg.RxMsg.ToString(RDC_IDX_DE_CONF5, SIZE_DECONF5), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RDC_IDX_CS, SIZE_CS), 16);
                // The flag is set only on success, so it marks that the cached configuration bytes
                // came from the device.
                db_.de_conf_readflg = true;
            }
            return ret;
        }
        #endregion
        //★pace

        #region   WRITE_DE_CONF
        //******************************
        // Write DE Conf
        public override bool write_de_conf(int pv, byte conf1, out ulong status)
        {
            //cmd:B1 4
            bool ret = false;

            // Only the first configuration byte comes from the caller. Bytes 2 to 5 are copied
            // from db_, so they carry whatever the last read_de_conf (or the db_ defaults) left
            // there.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x04;
            cmd.cmd[2] = conf1;
            cmd.cmd[3] = db_.de_conf2;
            cmd.cmd[4] = db_.de_conf3;
            cmd.cmd[5] = db_.de_conf4;
            cmd.cmd[6] = db_.de_conf5;
            // 7 = command 0xB1, sub-code 0x04 and five configuration bytes.
            cmd.length = 7;

            ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDC_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
                // Only de_conf1 is updated in db_, because the other four were sent as already
                // cached.
                db_.de_conf1 = conf1;
            }
            return ret;
        }
        #endregion
        //★pace

        #region   WRITE_SWITCH_MODE

        public override bool write_switch_mode(int pv, out ulong status)
        {
            // Sends 0xB1 0x0B with reply checking switched off. It then decides success from the
            // combination of ret and status instead of taking comm_exec's result as is.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            cmd.cmd[0] = 0xB1;                      // cmd_no1
            cmd.cmd[1] = 0x0B;                      // cmd_no2
            cmd.length = 2;
            
            ApplicationContext appctx = ApplicationContext.GetInstance();
            SessionContext sescxt = appctx.getSession();

            // SESSION_COM_ERR is set to false before the exchange and reset to null after it if
            // set, so nothing this call leaves in that attribute stays in the session.
            sescxt.setAttribute(Constant.SESSION_COM_ERR, false);
            LogOut log = LogOut.GetInstance();

            // リソースマネージャを取得
            ResourceManager rm = (ResourceManager)appctx.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);


            // 47: Switch Device To Failsafe Mode レスポンスチェックをしない ON
            NoResponseNoErrFlg = true;
            // NoResponseNoErrFlg stays true only for this one comm_exec call and is switched back
            // off right after.
            bool ret = comm_exec(cmd, out status);

            // 47: Switch Device To Failsafe Mode レスポンスチェックをしない OFF
            NoResponseNoErrFlg = false;
            if (sescxt.getAttribute(Constant.SESSION_COM_ERR) != null)
                sescxt.setAttribute(Constant.SESSION_COM_ERR, null);
            // Cases: ret false with bit 0x10000 (65536) set in status, such as status 0x10000,
            // counts as success. ret true with status 0 is success. Any other case shows and logs
            // message 00198 and returns false, for example ret true with status 0x10000 or ret
            // false with status 0.
            if (ret == false && ((status & 65536) != 0))
            {
                ret = true; 
            }
            else if (ret && status == 0)
            { 
                ret = true;
            }
            else
            {
                //00198    応答が確認されませんでしたので、装置の切替に失敗しました。
                CommonCommand.ErrorMessage(rm.GetString("00198"), "");
                // The same resource text goes both to the on-screen error and to the log.
                log.write_log("", rm.GetString("00198"));
                ret = false;
            }
            return (ret);
        }
        #endregion
        //★pace
        //添付文書に記載なし→やらない

        #region   READ_OUTPUT_LIMIT
        //******************************
        // Read Output Limit
        public override bool read_output_limit(bool forced, int pv, out ulong status, out float lo, out float hi)
        {
            // デフォルト出力上下限取得
            // 添付文書「20．汎用PV値 h30」で取得できない？

            status = 0;
            // No command is sent. lo and hi both come back as 0.0 with success and status 0.
            lo = 0.0f;
            hi = 0.0f;

            return (true);
        }
        #endregion
        //添付文書に記載なし→やらない

        #region   WRITE_OUTPUT_LIMIT
        //******************************
        // Write Output Limit
        public override bool write_output_limit(int pv, double lo, double hi, out ulong status)
        {
            // Nothing is sent. lo and hi are ignored, and the result is success with status 0.
            status = 0;

            return (true);
        }

        #endregion
        //添付文書に記載なし→やらない

        #region   READ_HEIGHT
        //******************************
        // Read Height
        public override bool read_height(bool forced, int pv, bool showErr, out ulong status)
        {
            // Nothing is read, and showErr has no effect. Status 0, success.
            status = 0;

            return (true);
        }

        #endregion
        //添付文書に記載なし→やらない

        #region   WRITE_HEIGHT
        //******************************
        // Write Height
        public override bool write_height(int pv, double he, out ulong status)
        {
            // The height value is ignored and nothing is sent. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion
        //↑★pace

        #region   READ_SCR_PAD1
        //******************************
        // Read SCR_PAD1
        public override bool read_scr_pad1(bool forced, int pv, out ulong status)
        {
            // Sub-code 0x06 of the 0xB0 read group. The eight bytes are stored raw in
            // db_.scratch1, not as a string, and scratch1_readflg is set.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x06;
            cmd.length = 2;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP1_IDX_GS, SIZE_GS), 16);
                // SIZE_SCRATCH1 / 2 = 8 bytes, with byte i taken from characters 18 + 2i and 19 +
                // 2i. db_.scratch1 must have at least eight elements.
                for (int i = 0; i < SIZE_SCRATCH1 / 2; i++)
                {
                    db_.scratch1[i] =
                        Convert.ToByte(rxmsg.RxMsg.ToString(RSP1_IDX_SCRATCH + i * 2, 2), 16);
                }
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP1_IDX_CS, SIZE_CS), 16);
                db_.scratch1_readflg = true;
            }
            return ret;
        }
        #endregion
        //★pace
 
        #region   READ_SCR_PAD2
        //******************************
        // Read SCR_PAD2
        public override bool read_scr_pad2(bool forced, int pv, out ulong status)
        {
            // Same as read_scr_pad1, with sub-code 0x07, filling db_.scratch2 and its read flag.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x07;
            cmd.length = 2;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP2_IDX_GS, SIZE_GS), 16);
                for (int i = 0; i < SIZE_SCRATCH2 / 2; i++)
                {
                    db_.scratch2[i] =
                        Convert.ToByte(rxmsg.RxMsg.ToString(RSP2_IDX_SCRATCH + i * 2, 2), 16);
                }
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP2_IDX_CS, SIZE_CS), 16);
                db_.scratch2_readflg = true;
            }
            return ret;
        }
        #endregion
        //★pace

        #region   READ_SCR_PAD3
        //******************************
        //  Read SCR_PAD3
        public override bool read_scr_pad3(bool forced, int pv, out ulong status)
        {
            // Same as read_scr_pad1, with sub-code 0x08, filling db_.scratch3 and its read flag.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x08;
            cmd.length = 2;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP3_IDX_GS, SIZE_GS), 16);
                for (int i = 0; i < SIZE_SCRATCH3 / 2; i++)
                {
                    db_.scratch3[i] =
                        Convert.ToByte(rxmsg.RxMsg.ToString(RSP3_IDX_SCRATCH + i * 2, 2), 16);
                }
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP3_IDX_CS, SIZE_CS), 16);
                db_.scratch3_readflg = true;
            }
            return ret;
        }
        #endregion
        //★pace

        #region   READ_SCR_PAD4
        //******************************
        // Read SCR_PAD4
        public override bool read_scr_pad4(bool forced, int pv, out ulong status)
        {
            // Same as read_scr_pad1, with sub-code 0x09, filling db_.scratch4 and its read flag.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB0;
            cmd.cmd[1] = 0x09;
            cmd.length = 2;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP4_IDX_GS, SIZE_GS), 16);
                for (int i = 0; i < SIZE_SCRATCH4 / 2; i++)
                {
                    db_.scratch4[i] =
                        Convert.ToByte(rxmsg.RxMsg.ToString(RSP4_IDX_SCRATCH + i * 2, 2), 16);
                }
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP4_IDX_CS, SIZE_CS), 16);
                db_.scratch4_readflg = true;
            }
            return ret;
        }
        #endregion
        //★pace

        #region   WRITE_SCR_PAD1
        //******************************
        // Write SCR_PAD1
        public override bool write_scr_pad1(int pv, string memo, out ulong status)
        {
            // Sends 0xB1 0x06 followed by the memo encoded as ASCII. Encoding.ASCII turns every
            // non-ASCII character into '?'.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x06;

            byte[] bs = Encoding.ASCII.GetBytes(memo);

            int j;
            // Fills 16 positions from cmd.cmd[2], padding with 0x20 past the end of the memo. For
            // example, memo "OK" gives 4F 4B 20 20 ….
            for (j = 0; j < SIZE_SCRATCH1; j++)
            {
                if (bs.Length > j)
                {
                    cmd.cmd[j + 2] = (byte)(bs[j] & 0xff);
                }
                else
                {
                    cmd.cmd[j + 2] = (byte)(0x20 & 0xff);
                }
            }
            // 2 + 16 / 2 = 10: the command, the sub-code and eight memo bytes.
            cmd.length = 2 + SIZE_SCRATCH1 / 2;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP1_IDX_GS, SIZE_GS), 16);
                for (int i = 0; i < SIZE_SCRATCH1 / 2; i++)
                {
                    // On success db_.scratch1 is copied from cmd.cmd[2] to cmd.cmd[9], the bytes
                    // inside the frame length. A memo of more than eight characters is therefore
                    // cached as its first eight, and a shorter one is space-padded.
                    db_.scratch1[i] = cmd.cmd[i + 2];
                }
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
                // The read flag is set here as well, so the cached bytes count as current without
                // a follow-up read_scr_pad1.
                db_.scratch1_readflg = true;
            }
            return ret;
        }
        #endregion
        //★pace

        #region   WRITE_SCR_PAD2
        //******************************
        // Write SCR_PAD2
        public override bool write_scr_pad2(int pv, string memo, out ulong status)
        {
            // Same as write_scr_pad1, with sub-code 0x07, caching into db_.scratch2.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x07;

            byte[] bs = Encoding.ASCII.GetBytes(memo);

            int j;
            for (j = 0; j < SIZE_SCRATCH2; j++)
            {
                if (bs.Length > j)
                {
                    cmd.cmd[j + 2] = (byte)(bs[j] & 0xff);
                }
                else
                {
                    cmd.cmd[j + 2] = (byte)(0x20 & 0xff);
                }
            }
            cmd.length = 2 + SIZE_SCRATCH2 / 2;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP2_IDX_GS, SIZE_GS), 16);
                for (int i = 0; i < SIZE_SCRATCH2 / 2; i++)
                {
                    db_.scratch2[i] = cmd.cmd[i + 2];
                }
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
                db_.scratch2_readflg = true;
            }
            return ret;
        }
        #endregion
        //★pace

        #region   WRITE_SCR_PAD3
        //******************************
        // Write SCR_PAD3
        public override bool write_scr_pad3(int pv, string memo, out ulong status)
        {
            // Same as write_scr_pad1, with sub-code 0x08, caching into db_.scratch3.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x08;

            byte[] bs = Encoding.ASCII.GetBytes(memo);

            int j;
            for (j = 0; j < SIZE_SCRATCH3; j++)
            {
                if (bs.Length > j)
                {
                    cmd.cmd[j + 2] = (byte)(bs[j] & 0xff);
                }
                else
                {
                    cmd.cmd[j + 2] = (byte)(0x20 & 0xff);
                }
            }
            cmd.length = 2 + SIZE_SCRATCH3 / 2;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP3_IDX_GS, SIZE_GS), 16);
                for (int i = 0; i < SIZE_SCRATCH3 / 2; i++)
                {
                    db_.scratch3[i] = cmd.cmd[i + 2];
                }
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
                db_.scratch3_readflg = true;
            }
            return ret;
        }
        #endregion
        //★pace

        #region   WRITE_SCR_PAD4
        //******************************
        // Write SCR_PAD4
        public override bool write_scr_pad4(int pv, string memo, out ulong status)
        {
            // Same as write_scr_pad1, with sub-code 0x09, caching into db_.scratch4.
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x09;

            byte[] bs = Encoding.ASCII.GetBytes(memo);

            int j;
            for (j = 0; j < SIZE_SCRATCH2; j++)
            {
                if (bs.Length > j)
                {
                    cmd.cmd[j + 2] = (byte)(bs[j] & 0xff);
                }
                else
                {
                    cmd.cmd[j + 2] = (byte)(0x20 & 0xff);
                }
            }
            cmd.length = 2 + SIZE_SCRATCH4 / 2;

            bool ret = comm_exec(cmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP4_IDX_GS, SIZE_GS), 16);
                for (int i = 0; i < SIZE_SCRATCH4 / 2; i++)
                {
                    db_.scratch4[i] = cmd.cmd[i + 2];
                }
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RES_IDX_CS, SIZE_CS), 16);
                db_.scratch4_readflg = true;
            }
            return ret;
        }
        #endregion
        //★pace
        // VJ側から引用 ただし、VJ側では実装されていない

        #region   STT_CONFIGURATION
        //******************************
        // 0710
        public override bool write_stt_config(int pv, byte ft, byte sn, out ulong status)
        {
            // ft and sn are ignored and nothing is sent. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion

        #region   READ_HIGHEST_LOWEST
        //******************************
        //////// read highest lowest
        //0720
        public override bool read_highest_lowest(bool forced, int pv, out ulong status)
        {
            // Nothing is read from the device. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion
        //★pace
        //VJから引用

        #region   WRITE_ECJT
        //******************************
        //////// WRITE ECJT
        public override bool write_ecjt(int pv, out ulong status)
        {
            // No command is sent. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion
        #region READ_CORRECT_DATA

        //******************************
        //////// read correct data
        public override bool read_correct_data(
            bool forced,
            int pv,
            out ulong status,
            out FLP p1,
            out FLP p2,
            out FLP p3,
            out FLP p4,
            out FLP p5,
            out float curZero,
            out int zeroCnt)
        {
            // No data is read: all five FLP outputs are null, so callers must check for null
            // before use. curZero and zeroCnt are 0.
            status = 0;
            p1 =  null ;
            p2 = null;
            p3 = null;
            p4 = null;
            p5 = null;
            curZero = 0;
            zeroCnt = 0;

            return (true);
        }
        #endregion

        #region   READ_STATUS_RECORD
        //******************************
        //////// read Status Record
        public override bool read_status_record(bool forced, int pv, out ulong status, out byte[] record)
        {
            // record is returned as null, not an empty array, while the result still reports
            // success.
            status = 0;
            record = null;

            return (true);
        }
        #endregion
        //★pace
        // VJから引用
        #region   CLEAR_STATUS_RECORD
        //******************************
        //////// Clear Status Record
        public override bool clear_status_record(bool forced, int pv, out ulong status)
        {
            // Nothing is sent. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion
        //4. 機器件名 1800 終了
        #region   RECOVERY_RESET
        public override bool recovery_reset(bool forced, int pv, out ulong status)
        {
            // Nothing is sent. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion
        //★pace
        // VJから引用
        #region   CLEAR_CORRECT_DATA
        //******************************
        //////// Clear Correct Data 
        public override bool clear_correct_data(out ulong status)
        {
            // Nothing is sent, and the method takes no pv. Status 0, success.
            status = 0;

            return (true);
        }
        #endregion
        // VJから引用
        #region   READ_ERRAT0_DATA


        public override bool read_errat0_data(bool forced, int pv, out ulong status, out float curZero)
        {
            // curZero comes back as 0 with success, and no device value is read.
            status = 0;
            curZero = 0;

            return (true);
        }
        #endregion
        // VJから引用
        #region READ_CORRECT_DATA_1

        //******************************
        //////// read correct data 1
        public override bool read_correct_data_1(
            bool forced,
            int pv,
            out ulong status,
            out FLP p1)
        {
            // p1 is null on a successful return, so callers must check it for null.
            status = 0;
            p1 =  null ;


            return (true);
        }
        #endregion

        // VJから引用
        #region READ_CORRECT_DATA_2

        //******************************
        //////// read correct data 2
        public override bool read_correct_data_2(
            bool forced,
            int pv,
            out ulong status,
            out FLP p2)
        {
            // p2 is null on a successful return, so callers must check it for null.
            status = 0;
            p2 =  null;


            return (true);
        }
        #endregion

        // VJから引用
        #region READ_CORRECT_DATA_3

        //******************************
        //////// read correct data 3
        public override bool read_correct_data_3(
            bool forced,
            int pv,
            out ulong status,
            out FLP p3)
        {
            // p3 is null on a successful return, so callers must check it for null.
            status = 0;
            p3 =  null ;

            return (true);
        }
        #endregion

        // VJから引用
        #region READ_CORRECT_DATA_4

        //******************************
        //////// read correct data 4
        public override bool read_correct_data_4(
            bool forced,
            int pv,
            out ulong status,
            out FLP p4)
        {
            // p4 is null on a successful return, so callers must check it for null.
            status = 0;
            p4 = null;

            return (true);
        }
        #endregion

        // VJから引用
        #region READ_CORRECT_DATA_5

        //******************************
        //////// read correct data 5
        public override bool read_correct_data_5(
            bool forced,
            int pv,
            out ulong status,
            out FLP p5)
        {
            // p5 is null on a successful return, so callers must check it for null.
            status = 0;
            p5 =  null ;


            return (true);
        }
        #endregion
    }
}
