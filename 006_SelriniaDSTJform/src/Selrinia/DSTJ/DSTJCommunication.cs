using System;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.DSTJ
{
    /// <summary>
    /// DSTJ の機種別コマンド。SfnBasic で未実装のコマンドを送り、応答を db_ に取り込む。
    /// 応答は16進文字列で、1バイトが2文字、総合ステータスは16文字目から始まる。
    /// </summary>
    public class DSTJCommunication : SfnBasic
    {
        public DSTJCommunication(SfnDatabase db)
            : base(db)
        { }

        /// <summary>
        /// Reads the low-flow cutoff mode, the value and a 4-byte auxiliary block in a single
        /// reply. The forced and pv parameters are not used here.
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
                // This marks the cached lfcm as valid, so callers can tell a real value from the
                // default.
                this.db_.lfcm_readflg = true;
                this.db_.lfcv.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20, 2));
                this.db_.lfcv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(22, 4));
                // Eight hex characters decode to the 4 auxiliary bytes, which are stored as a raw
                // array.
                this.db_.lfc_aux_value = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 8));
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(34, 2), 16);
            }

            return ret;
        }

        /// <summary>
        /// Correct-input command (0x75). The reply carries only gs and cs, and nothing in db_
        /// changes apart from those two.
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
        /// Single-byte correct-LRV command. The reply is status only.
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
        /// Single-byte correct-span command. The reply is status only.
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
        /// Sets the LRV from the device's current input. The layout of the reply depends on
        /// base.Mode. In mode 0 it is the full basic data block (the RBD_ layout). In any other
        /// mode it holds only LRV and span (the SLRV_IDX_DE_ layout).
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
                if (base.Mode == 0)
                {
                    this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);

                    this.db_.type_range = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                    // The serial number stays as its six hex characters, so it is not converted to
                    // bytes.
                    this.db_.serial_no = rxmsg.RxMsg.ToString(20, 6);
                    this.db_.lrv.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26, 2));
                    this.db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28, 4));
                    this.db_.span.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(32, 2));
                    this.db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(34, 4));
                    this.db_.conf_damp = Convert.ToByte(rxmsg.RxMsg.ToString(38, 2), 16);
                    // The tag is 8 bytes at 40-55, and each byte is mapped directly to a char. For
                    // example, "41" becomes 'A'.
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
                    this.db_.lrv.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                    this.db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                    this.db_.span.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                    this.db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                    this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(30, 2), 16);
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the span from the current input (0x24). The reply is parsed exactly as in set_lrv,
        /// including the base.Mode split, so any layout change must go into both methods.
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
                if (base.Mode == 0)
                {
                    this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                    this.db_.type_range = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);
                    this.db_.serial_no = rxmsg.RxMsg.ToString(20, 6);
                    this.db_.lrv.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26, 2));
                    this.db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28, 4));
                    this.db_.span.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(32, 2));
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
                    this.db_.lrv.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                    this.db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                    this.db_.span.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                    this.db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                    this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(30, 2), 16);
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads configuration damping (0x30) as one byte at 18.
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
            // status is forced to 0 even after comm_exec has filled it, so callers cannot see a
            // communication error code through this method. They have to rely on the return value.
            status = 0;
            return ret;
        }

        /// <summary>
        /// Reads the engineering unit code and the EU low and high limits (B0 4E). Each limit is a
        /// 1-byte exponent followed by a 2-byte mantissa.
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
                this.db_.eulo.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(20, 2));
                this.db_.eulo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(22, 4));
                // The high limit is stored in the field named eyhi, and write_eu writes the same
                // field.
                this.db_.eyhi.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(26, 2));
                this.db_.eyhi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(28, 4));
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(32, 2), 16);
            }
            // status is overwritten with 0 here as well, so only ret reports failure.
            status = 0;
            return ret;
        }

        /// <summary>
        /// Writes the low-flow cutoff (B1 0C). The frame is: 2 command bytes, mode at 2, FLP
        /// exponent at 3, mantissa at 4-5, and auxiliary bytes at 6-9, for 10 bytes in total.
        /// lfc_aux_value must hold at least 4 bytes, or an IndexOutOfRangeException is thrown
        /// before anything is sent.
        /// </summary>
        public override bool writeLowflowCutoff(int pv, byte lfcm, double lfcv, byte[] lfc_aux_value, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            // The double is encoded into the device's exponent and mantissa form before the frame
            // is built.
            flp.Double2FLP(lfcv);

            cmd.cmd[0] = 0xB1;
            cmd.cmd[1] = 0x0C;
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

                // The sent values go into the cache only after the device acknowledges them. The
                // auxiliary bytes are not stored in the cache.
                this.db_.lfcm = lfcm;
                this.db_.lfcm_readflg = true;
                // db_ keeps a reference to the flp object itself.
                this.db_.lfcv = flp;
            }
            return ret;
        }

        /// <summary>
        /// Writes the EU code and its limits (B1 4E). The frame is: code at 2, low limit at 3-5,
        /// high limit at 6-8, for 9 bytes in total.
        /// </summary>
        public override bool write_eu(int pv, byte eu, double eulo, double euhi, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flpLO = new FLP();
            FLP flpHI = new FLP();
            flpLO.Double2FLP(eulo);
            flpHI.Double2FLP(euhi);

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

                this.db_.eu = eu;
                this.db_.eu_readflg = true;
                this.db_.eulo = flpLO;
                this.db_.eyhi = flpHI;
            }
            return ret;
        }

        /// <summary>
        /// Reads the output limits (B0 0E). Each limit is decoded twice, once into a float for the
        /// out parameter and once into db_ as raw exponent and mantissa. Both must use the same
        /// offsets: low at 18-23, high at 24-29.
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
                flp.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                lo = (float)flp.FLP2Double();
                this.db_.output_limit_lo.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                this.db_.output_limit_lo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                // The same flp object is reused for the high limit. This is fine because lo has
                // already been converted to a float.
                flp.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                hi = (float)flp.FLP2Double();
                this.db_.output_limit_hi.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                this.db_.output_limit_hi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(30, 2), 16);
                this.db_.output_limit_readflg = true;
            }
            return ret;
        }

        /// <summary>
        /// Writes the output limits (B1 0E). The frame is: low at 2-4, high at 5-7, for 8 bytes in
        /// total. The cache is updated only after the device acknowledges.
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

                this.db_.output_limit_lo = flpLO;
                this.db_.output_limit_hi = flpHI;
                this.db_.output_limit_readflg = true;
            }
            return ret;
        }

        /// <summary>
        /// Reads the height (0xE8). When showErr is false, a session flag is set for the duration
        /// of the exchange. The flag is cleared again afterwards, whatever the result.
        /// </summary>
        public override bool read_height(bool forced, int pv, bool showErr, out ulong status)
        {
            ApplicationContext aplCtx = ApplicationContext.GetInstance();
            SessionContext sessCtx = (SessionContext)aplCtx.getSession();

            // The flag is only set when errors are to be suppressed, so its presence is what
            // signals suppression during comm_exec.
            if (!showErr)
                sessCtx.setAttribute(Constant.SESSION_COM_ERR, showErr);

            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();
            cmd.cmd[0] = 0xE8;	//read height
            cmd.length = 1;

            bool ret = base.comm_exec(cmd, out status);
            if (ret)
            {
                this.db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                this.db_.height.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                this.db_.height.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }

            // The flag is reset to null after every call so that suppression does not leak into
            // later commands.
            if (sessCtx.getAttribute(Constant.SESSION_COM_ERR) != null)
                sessCtx.setAttribute(Constant.SESSION_COM_ERR, null);

            return ret;
        }

        /// <summary>
        /// Writes the height (0xE9). The frame is: exponent at 1, mantissa at 2-3, for 4 bytes in
        /// total.
        /// </summary>
        public override bool write_height(int pv, double he, out ulong status)
        {
            SfnComm.SFNTXCMD cmd = new SfnComm.SFNTXCMD();

            FLP flp = new FLP();
            flp.Double2FLP(he);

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
        /// Reads all correction points at once (B0 D0). The points come in reverse order: P5 at 18,
        /// P4 at 24, P3 at 30, P2 at 36, P1 at 42. They are followed by the current zero at 48 and
        /// a 1-byte zero count at 54. On failure the FLP out values are null and the numbers are 0,
        /// so callers must check for null.
        /// </summary>
        public override bool read_correct_data(bool forced, int pv, out ulong status, out FLP p1, out FLP p2, out FLP p3, out FLP p4, out FLP p5, out float curZero, out int zeroCnt)
        {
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
                flpP5.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flpP5.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                p5 = flpP5;
                flpP4.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));
                flpP4.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));
                p4 = flpP4;
                flpP3.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(30, 2));
                flpP3.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(32, 4));
                p3 = flpP3;
                flpP2.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(36, 2));
                flpP2.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(38, 4));
                p2 = flpP2;
                flpP1.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(42, 2));
                flpP1.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(44, 4));
                p1 = flpP1;
                flpZero.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(48, 2));
                flpZero.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(50, 4));
                curZero = (float)flpZero.FLP2Double();
                // The zero count is a single byte, so it ranges from 0 to 255.
                zeroCnt = Convert.ToInt32(rxmsg.RxMsg.ToString(54, 2), 16);
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(56, 2), 16);
            }
            return ret;
        }

        /// <summary>
        /// Reads the status record (B0 60). It is returned as 4 raw bytes taken from characters
        /// 18-25, and it is not cached. The record is null on failure.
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
        /// Clears the status record (B1 60). The reply is status only.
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
        /// Recovery reset (B0 30). The reply is status only.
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
        /// Reads the error at zero (B0 E0). The result is returned as a float and is 0 on failure.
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
                flp.exp = (Byte)sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));
                flp.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));
                curZero = (float)flp.FLP2Double();
                this.db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);
            }
            return ret;
        }
    }
}
