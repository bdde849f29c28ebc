using System;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ATT
{
	/// <summary>
	/// ATTCommunication deals with only communicating with the Smart Field Instruments.
	/// </summary>
	public class ATTCommunication : Selrinia.Comm.SFCabst.com.SfnBasic
    {
        #region define
		/// <summary>Lower Range Value data size.</summary>
		private const int SIZE_LRV = 6 ;
		/// <summary>Span data size.</summary>
		private const int SIZE_SPAN = 6 ;
		/// <summary>Configuration Damping Value data size.</summary>
		private const int SIZE_CONF_DAMP = 2 ;
		/// <summary>Software Version data size.</summary>
		private const int SIZE_SW_VER = 2 ;
		/// <summary>Place of manufacture data size.</summary>
		private const int SIZE_MANU_LOCATION = 2 ;
		/// <summary>Serial number data size.</summary>
		private const int SIZE_SERIAL_NO = 6 ;
		/// <summary>Transmitter Type/Range data size.</summary>
		private const int SIZE_TYPE_RANGE = 2 ;
		/// <summary>EU number data size.</summary>
		private const int SIZE_EU = 2 ;
		/// <summary>EU Lo value data size.</summary>
		private const int SIZE_EULO = 6 ;
		/// <summary>EU Hi value data size.</summary>
		private const int SIZE_EUHI = 6 ;
		/// <summary>BackPlane Type data size.</summary>
		private const int SIZE_EXP_TRN_TYPE = 2 ;
		/// <summary>Upper transmission limit data size.</summary>
		private const int SIZE_URL = 6 ;
		/// <summary>Auxiliary gauge pressure data size.</summary>
		private const int SIZE_AUX1 = 6 ;
		/// <summary>Auxiliary absolute pressure 2 data size.</summary>
		private const int SIZE_AUX2 = 6 ;
		/// <summary>Height data size.</summary>
		private const int SIZE_HEIGHT = 6 ;
		/// <summary>Loop Fault Condition Mode data size.</summary>
		private const int SIZE_LFCM = 2 ;
		/// <summary>Loop Fault Condition Value data size.</summary>
		private const int SIZE_LFCV = 6 ;
		/// <summary>Loop Fault Condition auxiliary value data size.</summary>
		private const int SIZE_LFC_AUX_VALUE = 8 ;
		/// <summary>PV1 Damping data size.</summary>
		private const int SIZE_PV1DAMPING = 6 ;
		/// <summary>PV2/SPN2 ratio data size.</summary>
		private const int SIZE_PV2_SPN2 = 6 ;
		/// <summary>PV2/Secondary Variable data size.</summary>
		private const int SIZE_SECOND_VARIABLE = 6 ;
		/// <summary>Message data size.</summary>
		private const int SIZE_MX = 2 ;
		/// <summary>Upper range value of PV data size.</summary>
		private const int SIZE_PV_HIGHEST = 6 ;
		/// <summary>Lower range value of PV data size.</summary>
		private const int SIZE_PV_LOWEST = 6 ;
        /// <summary>Response index of General Status for Read External Second variable.</summary>
        private const int RST_IDX_GS = 16;
        /// <summary>Response index of External Second variable for Read External Second variable.</summary>
        private const int RST_IDX_STATUS = 18;
        /// <summary>Response index of Checksum for Read External Second variable.</summary>
        private const int RST_IDX_CS = 24;
		/// <summary>Response index of General Status for Read PV2/SPN2 ratio(Write Secondary variable).</summary>
        private const int RSV_IDX_GS = 16;
		/// <summary>Response index of PV2/SPN2 ratio(Write Secondary variable) for Read PV2/SPN2 ratio(Write Secondary variable).</summary>
        private const int RSV_IDX_SECOND_VARIABLE = 18;
		/// <summary>Response index of Checksum for Read PV2/SPN2 ratio(Write Secondary variable).</summary>
        private const int RSV_IDX_CS = 24;
		/// <summary>Response index of General Status for Read Loop Fault Condition.</summary>
        private const int RLF_IDX_GS = 16;
		/// <summary>Response index of LFCM for Read Loop Fault Condition.</summary>
        private const int RLF_IDX_LFCM = 18;
		/// <summary>Response index of LFCV for Read Loop Fault Condition.</summary>
        private const int RLF_IDX_LFCV = 20;
		/// <summary>Response index of LFC Auxiliary Value for Read Loop Fault Condition.</summary>
        private const int RLF_IDX_LFC_AUX_VALUE = 26;
		/// <summary>Response index of Checksum for Read Loop Fault Condition.</summary>
        private const int RLF_IDX_CS = 34;
		/// <summary>Index of LFCM for Write Loop Fault Condition.</summary>
        private const int WLF_IDX_LFCM = 3;
		/// <summary>Index of LFCV for Write Loop Fault Condition.</summary>
        private const int WLF_IDX_LFCV = 4;
		/// <summary>Index of LFC Auxiliary Value for Write Loop Fault Condition.</summary>
        private const int WLF_IDX_LFC_AUX_VALUE = 7;
		/// <summary>Index of LRV for Write LRV/Span.</summary>
        private const int WLS_IDX_LRV = 2;
		/// <summary>Index of Span for Write LRV/Span.</summary>
        private const int WLS_IDX_SPAN = 5;
		/// <summary>Response index of General Status for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_GS = 16;
		/// <summary>Response index of Transmitter Type/Range for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_TYPE_RANGE = 18;
		/// <summary>Response index of Serial Number for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_SERIAL_NO = 20;
		/// <summary>Response index of LRV for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_LRV = 26;
		/// <summary>Response index of Span for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_SPAN = 32;
		/// <summary>Response index of Configuration Damping for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_CONF_DAMP = 38;
		/// <summary>Response index of Tag for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_TAG = 40;
		/// <summary>Response index of Software Version for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_SW_VER = 56;
		/// <summary>Response index of Message for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_MX = 58;
		/// <summary>Response index of Checksum for Read Span/LRV.</summary>
        private const int SLRV_IDX_ANA_CS = 60;
		/// <summary>Response index of General Status for Read Span/LRV.</summary>
        private const int SLRV_IDX_DE_GS = 16;
		/// <summary>Response index of LRV for Read Span/LRV.</summary>
        private const int SLRV_IDX_DE_LRV = 18;
		/// <summary>Response index of Span for Read Span/LRV.</summary>
        private const int SLRV_IDX_DE_SPAN = 24;
		/// <summary>Response index of Checksum for Read Span/LRV.</summary>
        private const int SLRV_IDX_DE_CS = 30;
		/// <summary>Response index of General Status for Correct Input.</summary>
        private const int COR_IDX_GS = 16;
		/// <summary>Response index of Checksum for Correct Input.</summary>
        private const int COR_IDX_CS = 18;
		/// <summary>Response index of General Status for Read Configuration Damping.</summary>
        private const int RCD_IDX_GS = 16;
		/// <summary>Response index of Configuration Damping for Read Configuration Damping.</summary>
        private const int RCD_IDX_CONF_DAMP = 18;
		/// <summary>Response index of Checksum for Read Configuration Damping.</summary>
        private const int RCD_IDX_CS = 20;
		/// <summary>Response index of General Status for Read Device Unit.</summary>
        private const int RDU_IDX_GS = 16;
		/// <summary>Response index of EU for Read Device Unit.</summary>
        private const int RDU_IDX_EU = 18;
		/// <summary>Response index of EU LO for Read Device Unit.</summary>
        private const int RDU_IDX_EULO = 20;
		/// <summary>Response index of EU HI for Read Device Unit.</summary>
        private const int RDU_IDX_EUHI = 26;
		/// <summary>Response index of Checksum for Read Device Unit.</summary>
        private const int RDU_IDX_CS = 32;
		/// <summary>Index of General Status for Write Engineering Unit.</summary>
        private const int WEU_IDX_GS = 16;
		/// <summary>Index of EU for Write Engineering Unit.</summary>
        private const int WEU_IDX_EU = 18;
		/// <summary>Index of EU LO for Write Engineering Unit.</summary>
        private const int WEU_IDX_EULO = 20;
		/// <summary>Index of EU HI for Write Engineering Unit.</summary>
        private const int WEU_IDX_EUHI = 26;
		/// <summary>Index of Checksum for Write Engineering Unit.</summary>
        private const int WEU_IDX_CS = 32;
		/// <summary>Response index of General Status for Read Basic Device Data.</summary>
        private const int RBD_IDX_GS = 16;
		/// <summary>Response index of Transmitter_Type/Range for Read Basic Device Data.</summary>
        private const int RBD_IDX_TYPE_RANGE = 18;
		/// <summary>Response index of Serial_Number for Read Basic Device Data.</summary>
        private const int RBD_IDX_SERIAL_NO = 20;
		/// <summary>Response index of LRV for Read Basic Device Data.</summary>
        private const int RBD_IDX_LRV = 26;
		/// <summary>Response index of Span for Read Basic Device Data.</summary>
        private const int RBD_IDX_SPAN = 32;
		/// <summary>Response index of CONFIG_DAMPING for Read Basic Device Data.</summary>
        private const int RBD_IDX_CONF_DAMP = 38;
		/// <summary>Response index of TAG for Read Basic Device Data.</summary>
        private const int RBD_IDX_TAG = 40;
		/// <summary>Response index of SW_VER for Read Basic Device Data.</summary>
        private const int RBD_IDX_SW_VER = 56;
		/// <summary>Response index of MANU_LOCATION for Read Basic Device Data.</summary>
        private const int RBD_IDX_MS = 58;
		/// <summary>Response index of Checksum for Read Basic Device Data.</summary>
        private const int RBD_IDX_CS = 60;
		/// <summary>Response index of General Status for Read Output Limit.</summary>
        private const int ROL_IDX_GS = 16;
		/// <summary>Response index of Output Limit Lo for Read Output Limit.</summary>
        private const int ROL_IDX_LO = 18;
		/// <summary>Response index of Output Limit Hi for Read Output Limit.</summary>
        private const int ROL_IDX_HI = 24;
		/// <summary>Response index of Checksum for Read Output Limit.</summary>
        private const int ROL_IDX_CS = 30;
		/// <summary>Response index of General Status for Read Height.</summary>
        private const int RHT_IDX_GS = 16;
		/// <summary>Response index of Height for Read Height.</summary>
        private const int RHT_IDX_HE = 18;
		/// <summary>Response index of Checksum for Read Height.</summary>
        private const int RHT_IDX_CS = 24;
		/// <summary>Response index of General Status for Read Highest/Lowest.</summary>
        private const int RHL_IDX_GS = 16;
		/// <summary>Response index of Upper Range Value of PV for Read Highest/Lowest.</summary>
        private const int RHL_IDX_PV_HIGHEST = 18;
		/// <summary>Response index of Lower Range Value of PV for Read Highest/Lowest.</summary>
        private const int RHL_IDX_PV_LOWEST = 24;
		/// <summary>Response index of Checksum for Read Highest/Lowest.</summary>
        private const int RHL_IDX_CS = 30;
        #endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ATTCommunication"/> class.
		/// </summary>
		public ATTCommunication()
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="ATTCommunication"/> class.
		/// </summary>
		/// <param name="db">The SfnDatabase to set.</param>
		public ATTCommunication(SfnDatabase db) : base(db)
        {
        }

		#region method

		#region Read External Second variable
		/// <summary>
		/// Reads the external second variable.
		/// </summary>
		/// <param name="pv">The PV number.</param>
		/// <param name="status">The status of the communication.</param>
		/// <param name="output">The target data.</param>
		/// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
		public override bool readExtSecondVal(int pv, out ulong status, out float output)
		{
			// The external second variable is read with the two-byte command 0xb0 0x00; the reply
			// carries one value in the exponent-plus-two-byte-mantissa form that every float in
			// this class uses.
			SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            // The out value is zeroed before the exchange so that a failed exchange returns 0
            // instead of leaving it unassigned.
            output = 0;
			_txcmd.cmd[0] = 0xb0;
			_txcmd.cmd[1] = 0x00;
			_txcmd.length = 2;

            Selrinia.Comm.Datalink.SFNComm.FLP flp = new Selrinia.Comm.Datalink.SFNComm.FLP();

			// Every field below is parsed only when comm_exec reports success; on failure the
			// device record keeps its previous gs and cs.
			bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                // The reply is a hex text string with two characters per byte, and data starts at
                // character 16. General status takes two characters, so it sits at 16 and 17.
                // Convert.ToByte with base 16 throws FormatException if these characters are not
                // hex.
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(RST_IDX_GS, 2), 16);
                // The value takes 6 characters (SIZE_SECOND_VARIABLE): a 2-character exponent
                // followed by a 4-character, two-byte mantissa. The exponent is read first, at
                // RST_IDX_STATUS.
                flp.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(RST_IDX_STATUS, 2));
                // The mantissa follows the exponent directly, so it starts at RST_IDX_STATUS + 2
                // and ends before RST_IDX_CS. For example, 18 + 6 = 24.
                flp.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(RST_IDX_STATUS + 2, 4));
                // Both exp and mant are set before the conversion, because FLP2Double reads both
                // parts.
                output = (float)flp.FLP2Double();
                // The checksum comes right after the last data field. Moving a data index without
                // moving this one makes the checksum read from the wrong characters.
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(RST_IDX_CS, 2), 16);
            }
            return ret;
        }
        #endregion

        #region Correct Input
        /// <summary>
        /// Corrects the input.
        /// </summary>
        /// <param name="pb">The PB number.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool correct_input(int pb, out ulong status)
		{
			// This command is a single byte and sends no data. The reply carries only general
			// status and checksum.
			SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0x75;
			_txcmd.length = 1;

            Selrinia.Comm.Datalink.SFNComm.FLP flp = new Selrinia.Comm.Datalink.SFNComm.FLP();

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                // A status-only reply puts gs at 16 and cs at 18, with no data between them.
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(COR_IDX_GS, 2), 16);
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(COR_IDX_CS, 2), 16);
            }
            return ret;
        }
        #endregion

        #region Corrtct LRV
        /// <summary>
        /// Corrects the lrv.
        /// </summary>
        /// <param name="pb">The PB number.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool correct_lrv(int pb, out ulong status)
		{
			// This command is a single byte, like correct_input, and its reply has the same
			// status-only layout, so it reuses the COR_ indices.
			SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0x15;
			_txcmd.length = 1;

            Selrinia.Comm.Datalink.SFNComm.FLP flp = new Selrinia.Comm.Datalink.SFNComm.FLP();

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                // A status-only reply puts gs at 16 and cs at 18. The COR_ indices are shared with
                // correct_input and correct_span, so changing them changes all three methods.
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(COR_IDX_GS, 2), 16);
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(COR_IDX_CS, 2), 16);
            }
            return ret;
        }
        #endregion

        #region Correct Span
        /// <summary>
        /// Corrects the span.
        /// </summary>
        /// <param name="pb">The PB number.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool correct_span(int pb, out ulong status)
		{
			// This command is a single byte, and its reply has the same status-only layout as
			// correct_input and correct_lrv.
			SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0x25;
			_txcmd.length = 1;

            Selrinia.Comm.Datalink.SFNComm.FLP flp = new Selrinia.Comm.Datalink.SFNComm.FLP();

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                // The reply carries status and checksum only, so the stored LRV and span are not
                // refreshed here.
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(COR_IDX_GS, 2), 16);
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(COR_IDX_CS, 2), 16);
            }
            return ret;
        }
        #endregion

        #region Set LRV
        /// <summary>
        /// Sets the lrv.
        /// </summary>
        /// <param name="pb">The PB number.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool set_lrv(int pb, out ulong status)
		{
			// Setting the LRV returns both LRV and span, so both are refreshed in the device
			// record from one reply.
			SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0x14;
			_txcmd.length = 1;

            Selrinia.Comm.Datalink.SFNComm.FLP flp = new Selrinia.Comm.Datalink.SFNComm.FLP();

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                ATTDatabase _db = (ATTDatabase)base.db;
                // The reply layout is gs at 16, LRV at 18 to 23, span at 24 to 29, and cs at 30.
                // Each float is 6 characters: a 2-character exponent and a 4-character mantissa.
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_GS, 2), 16);
                db_.lrv.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV, 2));
                db_.lrv.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV + 2, 4));
                db_.span.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN, 2));
                db_.span.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN + 2, 4));
                // The checksum index is the span index plus the span size: 24 + 6 = 30.
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_CS, 2), 16);
            }
            return ret;
        }
        #endregion

        #region Set Span
        /// <summary>
        /// Sets the span.
        /// </summary>
        /// <param name="pb">The PB number.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool set_span(int pb, out ulong status)
		{
			// This command gets the same reply layout as set_lrv, so the SLRV_IDX_DE_ indices are
			// shared between the two methods.
			SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0x24;
			_txcmd.length = 1;

            Selrinia.Comm.Datalink.SFNComm.FLP flp = new Selrinia.Comm.Datalink.SFNComm.FLP();

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                ATTDatabase _db = (ATTDatabase)base.db;
                // Both LRV and span are refreshed, even though only the span was set, because the
                // device returns both values.
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_GS, 2), 16);
                db_.lrv.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV, 2));
                db_.lrv.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_LRV + 2, 4));
                db_.span.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN, 2));
                db_.span.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_SPAN + 2, 4));
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(SLRV_IDX_DE_CS, 2), 16);
            }
            return ret;
        }
        #endregion

        #region Read Configuration Damping
        /// <summary>
        /// Reads configuration damping.
        /// </summary>
        /// <param name="forced">if set to <c>true</c> [forced].</param>
        /// <param name="pv">The PV number.</param>
		/// <param name="status">The status of the communication.</param>
		/// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
		public override bool read_conf_damp(bool forced, int pv, out ulong status)
		{
			// The configuration damping value is held as a single byte and not in the float form
			// used elsewhere.
			SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0x30;
            _txcmd.length = 1;

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(RCD_IDX_GS, 2), 16);
                // The damping value takes 2 characters (SIZE_CONF_DAMP), which is one byte parsed
                // as hex, so it fits a byte with no conversion.
                db_.conf_damp = Convert.ToByte(base.rxmsg.RxMsg.ToString(RCD_IDX_CONF_DAMP, ATTCommunication.SIZE_CONF_DAMP), 16);
                // The checksum index is the damping index plus the damping size: 18 + 2 = 20.
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(RCD_IDX_CS, 2), 16);
            }
            status = 0;
            return ret;
        }
        #endregion

        #region Write STT Config
        /// <summary>
        /// Writes the STT config.
        /// </summary>
        /// <param name="pv">The PV number.</param>
        /// <param name="ft">The function type.</param>
        /// <param name="sn">The serial number.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool write_stt_config(int pv, byte ft, byte sn, out ulong status)
        {
            // The command is seven bytes: 0xb1 0x05, the function type, the serial number, and
            // three trailing bytes that are always 0xff.
            bool ret = false;
            SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0xb1;
            _txcmd.cmd[1] = 0x05;
            _txcmd.cmd[2] = ft;
            _txcmd.cmd[3] = sn;
            _txcmd.cmd[4] = 0xff;
            _txcmd.cmd[5] = 0xff;
            _txcmd.cmd[6] = 0xff;
            _txcmd.length = 7;

            // The reply holds only status and checksum, so fixed offsets 16 and 18 are used
            // without named constants.
            ret = base.comm_exec(_txcmd, out status);

            if (ret)
            {
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(16, 2), 16);
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(18, 2), 16);
                // The serial number and function type are written to the device record only after
                // a successful exchange, so a failed write leaves the earlier values in place.
                db_.sn = sn;
                db_.ft = ft;
            }

            return ret;
        }
        #endregion

        #region Read output limit
        /// <summary>
        /// Reads the output limit.
        /// </summary>
        /// <param name="forced">if set to <c>true</c> [forced].</param>
        /// <param name="pv">The PV number.</param>
        /// <param name="status">The status of the communication.</param>
        /// <param name="lo">The output limit lo value.</param>
        /// <param name="hi">The output limit hi value.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool read_output_limit(bool forced, int pv, out ulong status, out float lo, out float hi)
        {
            // The read uses 0xb0 0x0e and write_output_limit uses 0xb1 0x0e. The read and write
            // commands share the second byte.
            SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0xb0;
            _txcmd.cmd[1] = 0x0e;
            _txcmd.length = 2;

            Selrinia.Comm.Datalink.SFNComm.FLP flp = new Selrinia.Comm.Datalink.SFNComm.FLP();

            // Both limits are zeroed first, so they come back as 0 when the exchange fails.
            lo = 0;
            hi = 0;

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(ROL_IDX_GS, 2), 16);
                // The low limit occupies characters 18 to 23 and the high limit 24 to 29, and each
                // is decoded into the same FLP object. FLP2Double must run before the next exp and
                // mant are assigned, or the low value is lost.
                flp.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(ROL_IDX_LO, 2));
                flp.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(ROL_IDX_LO + 2, 4));
                lo = (float)flp.FLP2Double();
                // flp is reused for the high limit. This order is safe only because lo has already
                // been converted to a float.
                flp.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(ROL_IDX_HI, 2));
                flp.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(ROL_IDX_HI + 2, 4));
                hi = (float)flp.FLP2Double();
                // The checksum comes after the two 6-character limits: 18 + 6 + 6 = 30.
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(ROL_IDX_CS, 2), 16);
            }
            return ret;
        }
        #endregion

        #region Write output limit
        /// <summary>
        /// Writes the output limit.
        /// </summary>
        /// <param name="pv">The PV number.</param>
        /// <param name="lo">The output limit lo value.</param>
        /// <param name="hi">The output limit hi value.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool write_output_limit(int pv, double lo, double hi, out ulong status)
        {
            SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            Selrinia.Comm.Datalink.SFNComm.FLP flp_lo = new Selrinia.Comm.Datalink.SFNComm.FLP();
            Selrinia.Comm.Datalink.SFNComm.FLP flp_hi = new Selrinia.Comm.Datalink.SFNComm.FLP();

            // Each double is converted into one exponent byte and two mantissa bytes before it is
            // placed in the command.
            flp_lo.Double2FLP(lo);
            flp_hi.Double2FLP(hi);

            // The bytes are laid out as 0xb1 0x0e, then lo exp at 2, lo mantissa at 3 and 4, hi
            // exp at 5, and hi mantissa at 6 and 7.
            _txcmd.cmd[0] = 0xb1;
            _txcmd.cmd[1] = 0x0e;
            _txcmd.cmd[2] = flp_lo.exp;
            for (int mantCnt = 0; mantCnt < 2; mantCnt++) 
            {
                // Only the first two mantissa bytes are copied, which matches the two-byte
                // mantissa used in every reply.
                _txcmd.cmd[mantCnt + 3] = flp_lo.mant[mantCnt];
            }

            // The high limit starts at byte 5, directly after the low limit's three bytes (2, 3
            // and 4).
            _txcmd.cmd[5] = flp_hi.exp;
            for (int mantCnt = 0; mantCnt < 2; mantCnt++)
            {
                _txcmd.cmd[mantCnt + 6] = flp_hi.mant[mantCnt];
            }

            // The length is 2 command bytes plus 3 bytes for each limit: 2 + 3 + 3 = 8.
            _txcmd.length = 8;

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                // The reply carries only status and checksum, and the written limits are not
                // stored in the device record.
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(16, 2), 16);
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }
        #endregion

        #region Read height
        /// <summary>
        /// Reads the height.
        /// </summary>
        /// <param name="forced">if set to <c>true</c> [forced].</param>
        /// <param name="pv">The PV number.</param>
        /// <param name="showErr">if set to <c>true</c> [show error].</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool read_height(bool forced, int pv, bool showErr, out ulong status)
        {
            // The session flag SESSION_COM_ERR is used to control error reporting during this
            // exchange.
            Selrinia.Comm.SFCabst.ApplicationContext ap = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
            Selrinia.Comm.SFCabst.SessionContext session = ap.getSession();
            // The flag is set only when errors are to be suppressed. When showErr is true, the
            // session is left as it is before the exchange.
            if (!showErr)
            {
                session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_COM_ERR, showErr);
            }

            SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0xe8;
            _txcmd.length = 1;

            // This read is a single byte, 0xe8. The matching write, 0xe9, sends the value.
            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(RHT_IDX_GS, 2), 16);
                // The height is stored in the device record in its raw exponent and mantissa form,
                // not converted to a double.
                db_.height.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(RHT_IDX_HE, 2));
                db_.height.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(RHT_IDX_HE + 2, 4));
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(RHT_IDX_CS, 2), 16);
            }

            // The flag is cleared after every call, whether or not the exchange succeeded, so the
            // suppression lasts for this one exchange only. This also clears a flag that was set
            // before the call.
            if (session.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_COM_ERR) != null)
            {
                session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_COM_ERR, null);
            }
            return ret;
        }
        #endregion

        #region  Write Height
        /// <summary>
        /// Writes the height.
        /// </summary>
        /// <param name="pv">The PV number.</param>
        /// <param name="he">The height value.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool write_height(int pv, double he, out ulong status)
        {
            SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            Selrinia.Comm.Datalink.SFNComm.FLP flp = new Selrinia.Comm.Datalink.SFNComm.FLP();
            // The height is converted once, and the same FLP object is both sent and stored.
            flp.Double2FLP(he);

            _txcmd.cmd[0] = 0xe9;
            // The command is 0xe9, then the exponent, then two mantissa bytes, for a length of 4.
            _txcmd.cmd[1] = flp.exp;
            for (int mantCnt = 0; mantCnt < 2; mantCnt++)
            {
                _txcmd.cmd[mantCnt + 2] = flp.mant[mantCnt];
            }

            _txcmd.length = 4;

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(16, 2), 16);
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(18, 2), 16);
                // The record keeps the converted FLP object itself, and only after a successful
                // write, so a failure leaves the previous height.
                db_.height = flp;
            }
            return ret;
        }
        #endregion

        #region Read highest/lowest
        /// <summary>
        /// Reads the highest lowest.
        /// </summary>
        /// <param name="forced">if set to <c>true</c> [forced].</param>
        /// <param name="pv">The PV number.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool read_highest_lowest(bool forced, int pv, out ulong status)
        {
            // The command 0xb0 0x0a returns the highest and lowest PV values. Each value comes
            // back as a 6-character float.
            SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();

            _txcmd.cmd[0] = 0xb0;
            _txcmd.cmd[1] = 0x0a;
            _txcmd.length = 2;

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(RHL_IDX_GS, 2), 16);
                // The highest value is at 18 to 23 and the lowest at 24 to 29. Both are kept in
                // raw FLP form in the device record.
                db_.pv_highest.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(RHL_IDX_PV_HIGHEST, 2));
                db_.pv_highest.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(RHL_IDX_PV_HIGHEST + 2, 4));
                db_.pv_lowest.exp = base.sfncomm.ConvertStrToBytesNum(base.rxmsg.RxMsg.ToString(RHL_IDX_PV_LOWEST, 2));
                db_.pv_lowest.mant = base.sfncomm.ConvertStrToBytesNums(base.rxmsg.RxMsg.ToString(RHL_IDX_PV_LOWEST + 2, 4));
                // The checksum index is 18 + 6 + 6 = 30.
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(RHL_IDX_CS, 2), 16);
            }
            return ret;
        }
        #endregion

        #region Write ECJT
        /// <summary>
        /// Writes ECJT.
        /// </summary>
        /// <param name="pv">The PV number.</param>
        /// <param name="status">The status of the communication.</param>
        /// <returns><c>true</c> if communication is successful; otherwise, <c>false</c>.</returns>
        public override bool write_ecjt(int pv, out ulong status)
        {
            // The value sent is whatever db_.ecjt holds when this method is called, so the caller
            // must set db_.ecjt before calling it.
            SfnComm.SFNTXCMD _txcmd = new SfnComm.SFNTXCMD();
            _txcmd.cmd[0] = 0xb1;
            // This command shares the second byte, 0x00, with readExtSecondVal, which reads with
            // 0xb0 0x00.
            _txcmd.cmd[1] = 0x00;
            _txcmd.cmd[2] = db_.ecjt.exp;
            for (int mantCnt = 0; mantCnt < 2; mantCnt++)
            {
                _txcmd.cmd[mantCnt + 3] = db_.ecjt.mant[mantCnt];
            }

            // The length is 2 command bytes plus 1 exponent byte plus 2 mantissa bytes: 2 + 1 + 2
            // = 5.
            _txcmd.length = 5;

            bool ret = base.comm_exec(_txcmd, out status);
            if (ret)
            {
                // The reply carries only status and checksum, so db_.ecjt is not changed here.
                db_.gs = Convert.ToByte(base.rxmsg.RxMsg.ToString(16, 2), 16);
                db_.cs = Convert.ToByte(base.rxmsg.RxMsg.ToString(18, 2), 16);
            }
            return ret;
        }
        #endregion
        #endregion
    }
}
