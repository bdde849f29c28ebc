/*
 * Drives a device over the SFN link by building command frames, sending them through the inherited
 * comm_exec and decoding the hex-text reply into the shared db_ object. Each method fills an
 * SFNTXCMD with a command byte, an output-mode byte that picks the parameter, any payload, and a
 * length. The command byte is 0xb0 for most reads, 0xb1 for the matching writes, or a code of its
 * own. Only when comm_exec returns true is rxmsg.RxMsg sliced at fixed character offsets: the
 * status byte at 16, data from 18, then the checksum byte, with every byte written as two hex
 * characters. Floating values travel as an FLP of one exponent byte plus two mantissa bytes,
 * encoded with Double2FLP for writes and decoded with FLP2Double where a number is returned. Most
 * successful writes mirror the sent value and its read flag into db_, so db_ reflects the device
 * without a re-read.
 */
using System;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;

namespace Selrinia.SLX
{
    /// <summary>
    /// 通信処理（SLX専用）
    /// </summary>
    public class SLXCommunication : Selrinia.Comm.SFCabst.com.SfnBasic
    {
        #region "定数宣言"

        #region "レスポンスサイズ"
        /// <summary>
        /// Field widths counted in hex characters of the reply text, two per byte; a floating value
        /// is 6 because it is 2 exponent characters plus 4 mantissa characters, and a single byte
        /// is 2.
        /// </summary>
        private const int SIZE_LRV = 6;
        private const int SIZE_SPAN = 6;
        private const int SIZE_CONF_DAMP = 2;
        private const int SIZE_SW_VER = 2;
        private const int SIZE_MANU_LOCATION = 2;
        private const int SIZE_SERIAL_NO = 6;
        private const int SIZE_TYPE_RANGE = 2;
        private const int SIZE_EU = 2;
        private const int SIZE_EULO = 6;
        private const int SIZE_EUHI = 6;
        private const int SIZE_EXP_TRN_TYPE = 2;
        private const int SIZE_URL = 6;
        private const int SIZE_AUX1 = 6;
        private const int SIZE_AUX2 = 6;
        private const int SIZE_HEIGHT = 6;
        private const int SIZE_LFCM = 2;
        private const int SIZE_LFCV = 6;
        private const int SIZE_LFC_AUX_VALUE = 8;
        private const int SIZE_PV1DAMPING = 6;
        private const int SIZE_PV2_SPN2 = 6;
        private const int SIZE_SECOND_VARIABLE = 6;
        private const int SIZE_MX = 2;
        private const int SIZE_DISPLAY_TYPE = 2;
        private const int SIZE_FS_DIR = 2;
        private const int SIZE_SLX_MODE = 2;
        #endregion

        #region "レスポンスインデックス"
        /// <summary>
        /// Character offsets into the reply text, grouped per command. In every group the status
        /// byte sits at 16 and data starts at 18, so the checksum offset equals 18 plus the data
        /// width; here 18 + 6 for one floating value gives 24.
        /// </summary>
        private const int RSV_IDX_GS = 16;
        private const int RSV_IDX_SECOND_VARIABLE = 18;
        private const int RSV_IDX_CS = 24;

        /// <summary>
        /// Low-flow cutoff reply layout: mode byte at 18 (2 chars), cutoff value at 20 (6 chars),
        /// auxiliary value at 26 (8 chars, four bytes), checksum at 18 + 2 + 6 + 8 = 34.
        /// </summary>
        private const int RLF_IDX_GS = 16;
        private const int RLF_IDX_LFCM = 18;
        private const int RLF_IDX_LFCV = 20;
        private const int RLF_IDX_LFC_AUX_VALUE = 26;
        private const int RLF_IDX_CS = 34;

        private const int WLF_IDX_LFCM = 3;
        private const int WLF_IDX_LFCV = 4;
        private const int WLF_IDX_LFC_AUX_VALUE = 7;

        private const int WLS_IDX_LRV = 2;
        private const int WLS_IDX_SPAN = 5;

        /// <summary>
        /// Reply layout of a long basic-data block: type/range at 18, serial number at 20 (6
        /// chars), LRV at 26 and SPAN at 32 (6 chars each), conf+damp at 38, tag at 40 spanning 16
        /// characters, software version at 56, one more byte at 58, checksum at 60.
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
        /// Layout returned by set_lrv and set_span: LRV at 18, SPAN at 24, each 6 characters,
        /// checksum at 30. Those two methods parse with the same numbers written as literals.
        /// </summary>
        private const int SLRV_IDX_DE_GS = 16;
        private const int SLRV_IDX_DE_LRV = 18;
        private const int SLRV_IDX_DE_SPAN = 24;
        private const int SLRV_IDX_DE_CS = 30;


        /// <summary>
        /// Reply with no data: the checksum follows the status byte directly at 18. correct_input
        /// and clear_correct_data read their replies with these.
        /// </summary>
        private const int COR_IDX_GS = 16;
        private const int COR_IDX_CS = 18;

        private const int RCD_IDX_GS = 16;
        private const int RCD_IDX_CONF_DAMP = 18;
        private const int RCD_IDX_CS = 20;


        /// <summary>
        /// Eu reply: unit code byte at 18, zero value at 20 and full-scale value at 26 as
        /// 6-character floating fields, checksum at 32.
        /// </summary>
        private const int RDU_IDX_GS = 16;
        private const int RDU_IDX_EU = 18;
        private const int RDU_IDX_EULO = 20;
        private const int RDU_IDX_EUHI = 26;
        private const int RDU_IDX_CS = 32;

        private const int WEU_IDX_GS = 16;
        private const int WEU_IDX_EU = 18;
        private const int WEU_IDX_EULO = 20;
        private const int WEU_IDX_EUHI = 26;
        private const int WEU_IDX_CS = 32;


        /// <summary>
        /// Same character layout as the basic-data block above: 16 tag characters at 40 push the
        /// software version to 56 and the checksum to 60.
        /// </summary>
        private const int RBD_IDX_GS = 16;
        private const int RBD_IDX_TYPE_RANGE = 18;
        private const int RBD_IDX_SERIAL_NO = 20;
        private const int RBD_IDX_LRV = 26;
        private const int RBD_IDX_SPAN = 32;
        private const int RBD_IDX_CONF_DAMP = 38;
        private const int RBD_IDX_TAG = 40;
        private const int RBD_IDX_SW_VER = 56;
        private const int RBD_IDX_MS = 58;
        private const int RBD_IDX_CS = 60;

        /// <summary>
        /// Output limit reply: low limit at 18 and high limit at 24, each 6 characters, checksum at
        /// 30.
        /// </summary>
        private const int ROL_IDX_GS = 16;
        private const int ROL_IDX_LO = 18;
        private const int ROL_IDX_HI = 24;
        private const int ROL_IDX_CS = 30;

        private const int RHT_IDX_GS = 16;
        private const int RHT_IDX_HE = 18;
        private const int RHT_IDX_CS = 24;
        /// <summary>
        /// Correction-data reply holding five 6-character points, listed from point 5 down to point
        /// 1 starting at 18. The current zero is at 48, a one-byte count at 54 and the checksum at
        /// 56.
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
        /// Status record reply: 8 characters (four bytes) at 18, checksum at 26.
        /// </summary>
        private const int RSTR_IDX_GS = 16;
        private const int RSTR_IDX_ST = 18;
        private const int RSTR_IDX_CS = 26;

        private const int CSTR_IDX_GS = 16;
        private const int CSTR_IDX_CS = 18;

        private const int RR_IDX_GS = 16;
        private const int RR_IDX_CS = 18;

        /// <summary>
        /// Every group from here on has one data field at 18. Groups with checksum at 24 carry a
        /// 6-character floating value; groups with checksum at 20 carry a single byte.
        /// </summary>
        private const int RE0_IDX_GS = 16;
        private const int RE0_IDX_ZE = 18;
        private const int RE0_IDX_CS = 24;

        private const int RED_IDX_GS = 16;
        private const int RED_IDX_ZE = 18;
        private const int RED_IDX_CS = 24;

        private const int RCM_IDX_GS = 16;
        private const int RCM_IDX_DT = 18;
        private const int RCM_IDX_CS = 24;

        private const int RCT_IDX_GS = 16;
        private const int RCT_IDX_DT = 18;
        private const int RCT_IDX_CS = 24;

        private const int RDT_IDX_GS = 16;
        private const int RDT_IDX_DT = 18;
        private const int RDT_IDX_CS = 20;

        private const int REULO_IDX_GS = 16;
        private const int REULO_IDX_DT = 18;
        private const int REULO_IDX_CS = 24;

        private const int REUHI_IDX_GS = 16;
        private const int REUHI_IDX_DT = 18;
        private const int REUHI_IDX_CS = 24;

        private const int RFD_IDX_GS = 16;
        private const int RFD_IDX_DT = 18;
        private const int RFD_IDX_CS = 20;

        private const int RGR_IDX_GS = 16;
        private const int RGR_IDX_DT = 18;
        private const int RGR_IDX_CS = 24;

        private const int ROF_IDX_GS = 16;
        private const int ROF_IDX_DT = 18;
        private const int ROF_IDX_CS = 24;

        private const int RSL_IDX_GS = 16;
        private const int RSL_IDX_DT = 18;
        private const int RSL_IDX_CS = 24;

        private const int RSP_IDX_GS = 16;
        private const int RSP_IDX_DT = 18;
        private const int RSP_IDX_CS = 24;

        private const int RSM_IDX_GS = 16;
        private const int RSM_IDX_DT = 18;
        private const int RSM_IDX_CS = 20;

        private const int RURL_IDX_GS = 16;
        private const int RURL_IDX_DT = 18;
        private const int RURL_IDX_CS = 24;

        private const int RAST_IDX_GS = 16;
        private const int RAST_IDX_DT = 18;
        private const int RAST_IDX_CS = 24;

        private const int RTQ_IDX_GS = 16;
        private const int RTQ_IDX_DT = 18;
        private const int RTQ_IDX_CS = 24;

        private const int RIA_IDX_GS = 16;
        private const int RIA_IDX_DT = 18;
        private const int RIA_IDX_CS = 24;
        #endregion

        #endregion

        /// <summary>
        /// デフォルトコントラクタ
        /// </summary>
        public SLXCommunication()
            : base()
        {
        }

        /// <summary>
        /// 引数有りコントラクタ
        /// </summary>
        /// <param name="db">データベースオブジェクト</param>
        public SLXCommunication(SfnDatabase db)
            : base(db)
        {
        }

        /// <summary>
        /// 第二変数値の読み込み
        /// </summary>
        /// <param name="pv">PV(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <param name="output">第二変数値</param>
        public override bool readExtSecondVal(int pv, out UInt64 status, out float output)
        {
            //SFNの送信コマンド作成
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
            // Zero is what the caller receives when the exchange fails, since the out value is
            // only overwritten on success.
            output = 0.0f;					//第二変数値

            // 0xb0 is the shared read command; mode 0 in the next byte selects the second
            // variable.
            txcmd.cmd[0] = 0xb0;	//Read Extended Second Variable
            txcmd.cmd[1] = 0x00;			//出力モード(=0)
            // length always equals the number of cmd bytes filled in; here command plus mode.
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            FLP f = new FLP();
            // comm_exec reports success and sets status; rxmsg is only parsed when it returns
            // true, so a failed exchange leaves db_ untouched.
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSV_IDX_GS, 2), 16);		//通信状態取得
                // The 6-character field at 18 splits into 2 exponent characters converted to one
                // byte and 4 mantissa characters converted to a two-byte array.
                f.exp = sfncomm.ConvertStrToBytesNum(
                    rxmsg.RxMsg.ToString(RSV_IDX_SECOND_VARIABLE, 2));	//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(
                    rxmsg.RxMsg.ToString(RSV_IDX_SECOND_VARIABLE + 2,4));//出力フルスケール値（仮数部）取得

                // FLP2Double combines exponent and mantissa; the double is narrowed to float for
                // the out parameter.
                output = (float)f.FLP2Double();

                // The checksum byte is stored in db_ as received; this method does not compare it
                // with anything.
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSV_IDX_CS, 2), 16);	//CS取得
            }

            return ret;
        }

       

        /// <summary>
        /// Read LowflowCutoff2 のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <returns>実行結果</returns>
        public override bool readLowflowCutoff(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // Mode 0x0c is the same selector writeLowflowCutoff sends with 0xb1, so this read
            // returns what that write sets.
            txcmd.cmd[0] = 0xb0;	//Read LowflowCutoff
            txcmd.cmd[1] = 0x0c;	                            //出力モード(=12)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RLF_IDX_GS, 2), 16);		//通信状態取得
                // The mode is one byte at 18, parsed from two hex characters; the read flag is
                // raised only after a successful parse.
                db_.lfcm = Convert.ToByte(rxmsg.RxMsg.ToString(RLF_IDX_LFCM, 2), 16);		//LFCM取得
                db_.lfcm_readflg = true;

                // The cutoff value fields are written into the FLP already held by db_.lfcv rather
                // than a new object.
                db_.lfcv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RLF_IDX_LFCV, 2));	//LFCV（指数部）取得
                db_.lfcv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RLF_IDX_LFCV + 2, 4));//LFCV（仮数部）取得

                // The auxiliary value is 8 hex characters, giving the four-byte array that
                // writeLowflowCutoff sends back unchanged in cmd[6] to cmd[9].
                db_.lfc_aux_value = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RLF_IDX_LFC_AUX_VALUE, 8));

                // Checksum at 34 = 18 + 2 (mode) + 6 (value) + 8 (aux).
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RLF_IDX_CS, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// 入力校正</summary>
        /// <remarks>PBを引いて00に補正</remarks>
        /// <param name="pb">本器から読出したPB値</param>
        /// <param name="status">終了コード</param>
        public override bool correct_input(int pb, out UInt64 status)
        {
            // Correct Input is a bare one-byte command with no mode byte, hence length 1; the pb
            // argument is not sent.
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0x75;					//Correct Input
            txcmd.length = 1;									        //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_GS, 2), 16);		//通信状態取得
                // With no data in the reply the checksum sits directly after the status byte at
                // 18.
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_CS, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>LRV校正</summary>
        /// <param name="pb">本器から読出したPB値</param>
        /// <param name="status">終了コード</param>
        /// <returns>true:正常終了, false:異常終了<returns>
        public override bool correct_lrv(int pb, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // 0x15 is a one-byte command; its reply has no data, so the checksum is read at 18,
            // right after the status byte at 16.
            txcmd.cmd[0] = 0x15;					//Correct Low Range Value
            txcmd.length = 1;									        //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                // Same two-field reply layout as correct_input, written here as literal offsets.
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>スケール校正</summary>
        /// <remarks>Span PVを現在の出力圧力から算出されるPVに補正</remarks>
        /// <param name="pb">本器から読出したPB値</param>
        /// <param name="status">終了コード</param>
        /// <returns>true:正常終了, false:異常終了<returns>
        public override bool correct_span(int pb, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // 0x25 pairs with 0x15 above: both are one-byte correction commands whose reply holds
            // only status and checksum.
            txcmd.cmd[0] = 0x25;					//Correct Span
            txcmd.length = 1;									        //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>LRV・SPAN書込み
        /// <remarks>LRV・SPAN書込み</remarks>
        /// <param name="pb">本器から読出したPB値</param>
        /// <param name="status">終了コード</param>
        /// <returns>true:正常終了, false:異常終了<returns>
        public override bool set_lrv(int pb, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // 0x14 is a one-byte command; unlike the correction commands its reply carries both
            // LRV and SPAN, which are stored in db_.
            txcmd.cmd[0] = 0x14;					//Set Low Range Value
            txcmd.length = 1;									        //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                // Reply layout matches the SLRV_IDX_DE constants: LRV at 18 (exponent 2 chars,
                // mantissa 4), SPAN at 24, checksum at 30.
                db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));	//LRV（指数部）取得
                db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));//LRV（仮数部）取得
                db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));	//SPAN（指数部）取得
                db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));//SPAN（仮数部）取得

                // Checksum offset 30 = 18 + 6 (LRV) + 6 (SPAN).
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(30, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>LRV・SPAN書込み
        /// <remarks>LRV・SPAN書込み</remarks>
        /// <param name="pb">本器から読出したPB値</param>
        /// <param name="status">終了コード</param>
        /// <returns>true:正常終了, false:異常終了<returns>
        public override bool set_span(int pb, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // 0x24 is the span counterpart of 0x14; the reply parsing below is identical to
            // set_lrv, so both calls refresh LRV and SPAN together.
            txcmd.cmd[0] = 0x24;					//Set Span
            txcmd.length = 1;									        //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                // Both LRV and SPAN are overwritten in the FLP objects already held by db_, not
                // just the span.
                db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(18, 2));	//LRV（指数部）取得
                db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(20, 4));//LRV（仮数部）取得
                db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(24, 2));	//SPAN（指数部）取得
                db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(26, 4));//SPAN（仮数部）取得

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(30, 2), 16);	//CS取得
            }

            return ret;
        }

       



        
        /// <summary>
        /// Read Conf+Damp2 のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <returns>実行結果</returns>
        public override bool read_conf_damp(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // 0x30 is a one-byte read with no mode byte; the reply carries one data byte.
            txcmd.cmd[0] = 0x30;	//Read Conf+Damp
            txcmd.length = 1;						//データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RCD_IDX_GS, 2), 16);		//通信状態取得
                // Conf+Damp is a single byte at 18 parsed from two hex characters, so the checksum
                // follows at 20.
                db_.conf_damp = Convert.ToByte(rxmsg.RxMsg.ToString(RCD_IDX_CONF_DAMP, 2), 16);		//Conf+Damp取得

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RCD_IDX_CS, 2), 16);	//CS取得
            }

            // status is forced to 0 after the exchange whatever comm_exec reported, so callers
            // must rely on the returned bool to detect failure.
            status = 0;     //コマンド１２７対応

            return ret;
        }

        /// <summary>
        /// Read Eu のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <returns>実行結果</returns>
        public override bool read_eu(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // Mode 0x4e (78) is shared with write_eu, so the unit code and both range values read
            // here are the ones that write sets.
            txcmd.cmd[0] = 0xb0;	//Read Eu
            txcmd.cmd[1] = 0x4e;			//出力モード(=78)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDU_IDX_GS, 2), 16);		//通信状態取得

                // Unit code is one byte at 18; the read flag is set right after it so db_ marks
                // the unit as known.
                db_.eu = Convert.ToByte(rxmsg.RxMsg.ToString(RDU_IDX_EU, 2), 16);
                db_.eu_readflg = true;

                // Zero value spans characters 20 to 25 (exponent then mantissa), full scale spans
                // 26 to 31, and the checksum follows at 32.
                db_.eulo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDU_IDX_EULO, 2));	//出力レンジ（指数部）取得
                db_.eulo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDU_IDX_EULO + 2, 4));//出力
                // The full-scale value goes into db_.eyhi, the field write_eu also fills.
                db_.eyhi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDU_IDX_EUHI, 2));	//出力レンジ（指数部）取得
                db_.eyhi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDU_IDX_EUHI + 2, 4));//出力

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RDU_IDX_CS, 2), 16);	//CS取得
            }

            // As in read_conf_damp, status is reset to 0 after the exchange, leaving the bool
            // return as the only failure signal.
            status = 0;     //コマンド１２８対応

            return ret;
        }

        /// <summary>
        /// LowFlowSetを実行します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="lfcm">LowCutoff Mode</param>
        /// <param name="lfcv">LowCutoff Value</param>
        /// <param name="lfc_aux_value">LowCutoff 補助値</param>
        /// <param name="status">エラーステータス</param>
        /// <returns></returns>
        public override bool writeLowflowCutoff(int pv, byte lfcm, double lfcv, byte[] lfc_aux_value, out System.UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            FLP f = new FLP();
            // The cutoff value is converted to the device format first so its exponent and
            // mantissa bytes can be placed in the frame.
            f.Double2FLP(lfcv);

            txcmd.cmd[0] = 0xb1;	//Write LowflowCutoff
            txcmd.cmd[1] = 0x0c;		//出力モード(=12)
            // Frame layout: 0 command, 1 mode, 2 cutoff mode, 3 exponent, 4-5 mantissa, 6-9
            // auxiliary bytes.
            txcmd.cmd[2] = lfcm;			                    //LowCutoff Mode
            txcmd.cmd[3] = f.exp;						        //Exponent
            // Mantissa elements 0 and 1 of the FLP are copied in order to cmd[4] and cmd[5].
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[4 + i] = f.mant[i];				//Mantissa
            }
            // lfc_aux_value must hold at least four elements; a shorter or null array throws here
            // before anything is sent.
            txcmd.cmd[6] = lfc_aux_value[0];
            txcmd.cmd[7] = lfc_aux_value[1];
            txcmd.cmd[8] = lfc_aux_value[2];
            txcmd.cmd[9] = lfc_aux_value[3];

            // Ten bytes filled, indices 0 through 9.
            txcmd.length = 10;						//データ長(CMD＋ILE(データ)＋CS)

            // The write reply carries no data, so only status at 16 and checksum at 18 are parsed.
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);	//CS取得

                // On success db_ is updated from the arguments instead of re-reading, and the read
                // flag is raised as if a read had occurred; db_.lfcv is given the same FLP object
                // that was encoded for the frame.
                db_.lfcm = lfcm;			                    //LFCM
                db_.lfcm_readflg = true;		                    //LFCM
                // db_.lfc_aux_value is not updated here, only the mode and cutoff value.
                db_.lfcv = f;
            }
            return ret;
        }

        /// <summary>
        /// Write Eu のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="eu">Eu</param>
        /// <param name="eulo">ゼロ値</param>
        /// <param name="euhi">フルスケール値</param>
        /// <param name="status">エラーステータス</param>
        /// <returns></returns>
        public override bool write_eu(int pv, byte eu, double eulo, double euhi, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            FLP f0 = new FLP();
            FLP f1 = new FLP();
            // Both range ends are encoded before the frame is filled; f0 carries the zero value
            // and f1 the full scale.
            f0.Double2FLP(eulo);
            f1.Double2FLP(euhi);

            txcmd.cmd[0] = 0xb1;	//Write Eu
            txcmd.cmd[1] = 0x4e;		            //出力モード(=78)

            // Frame layout: 0 command, 1 mode 0x4e, 2 unit code, 3 zero exponent, 4-5 zero
            // mantissa, 6 full-scale exponent, 7-8 full-scale mantissa.
            txcmd.cmd[2] = eu;			                    //Unit code
            txcmd.cmd[3] = f0.exp;						        //Exponent
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[4 + i] = f0.mant[i];				//Mantissa
            }
            // The full-scale block starts at 6 because the zero value took bytes 3 to 5.
            txcmd.cmd[6] = f1.exp;						        //Exponent
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[7 + i] = f1.mant[i];				//Mantissa
            }

            // Nine bytes filled, indices 0 through 8.
            txcmd.length = 9;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);	//CS取得

                // db_ takes the sent unit code and the two FLP objects directly, the same fields
                // read_eu fills.
                db_.eu = eu;			                    //EU
                db_.eu_readflg = true;		                    //EU
                db_.eulo = f0;
                db_.eyhi = f1;
            }

            return ret;
        }

        /// <summary>
        /// Read Output Limit のINES通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <param name="lo">低リミット</param>
        /// <param name="hi">高リミット</param>
        /// <returns>実行結果</returns>
        public override bool read_output_limit(bool forced, int pv, out UInt64 status, out float lo, out float hi)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();


            // Mode 0x0e is the selector write_output_limit sends with 0xb1.
            txcmd.cmd[0] = 0xb0;	//Read Output Limit
            txcmd.cmd[1] = 0x0e;					                    //Output Mode(=14)
            txcmd.length = 2;						                    //データ長(CMD＋ILE(データ)＋CS)

            // Both limits default to 0 so a failed exchange still gives defined out values.
            lo = 0;
            hi = 0;

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(ROL_IDX_GS, 2), 16);		//通信状態取得

                //出力レンジの下側リミット値
                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(ROL_IDX_LO, 2));		//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(ROL_IDX_LO + 2, 4));	//出力フルスケール値（仮数部）取得
                // The scratch FLP f is reused for both limits, so lo must be converted here before
                // f is overwritten with the high limit.
                lo = (float)f.FLP2Double();

                // db_ gets its own copy parsed again from the same characters, so the reused
                // scratch object never ends up in db_.
                db_.output_limit_lo.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(ROL_IDX_LO, 2));		//出力レンジ（指数部）取得
                db_.output_limit_lo.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(ROL_IDX_LO + 2, 4));	//出力フルスケール値（仮数部）取得

                //出力レンジの上側リミット値
                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(ROL_IDX_HI, 2));		//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(ROL_IDX_HI + 2, 4));	//出力フルスケール値（仮数部）取得
                // High limit occupies characters 24 to 29; the checksum follows at 30.
                hi = (float)f.FLP2Double();

                db_.output_limit_hi.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(ROL_IDX_HI, 2));		//出力レンジ（指数部）取得
                db_.output_limit_hi.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(ROL_IDX_HI + 2, 4));	//出力フルスケール値（仮数部）取得

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(ROL_IDX_CS, 2), 16);					//CS取得

                // The flag is raised only after both limits and the checksum are parsed.
                db_.output_limit_readflg = true;		        //リミット値読み込みフラグ
            }

            return ret;
        }

        /// <summary>
        /// Write Output Limit SLX通信クラスを返します
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="lo">下側出力リミット</param>
        /// <param name="hi">上側出力リミット</param>
        /// <param name="status">エラーステータス</param>
        /// <returns></returns>
        public override bool write_output_limit(int pv, double lo, double hi, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            FLP f0 = new FLP();
            FLP f1 = new FLP();
            // Low and high limits are encoded separately before being placed in the frame.
            f0.Double2FLP(lo);
            f1.Double2FLP(hi);

            txcmd.cmd[0] = 0xb1;	//Write Output Limit
            txcmd.cmd[1] = 0x0e;					        //Output Mode(=14)

            //出力レンジの下側リミット値
            txcmd.cmd[2] = f0.exp;						            //Exponent
            // Frame layout: 0 command, 1 mode, 2 low exponent, 3-4 low mantissa, 5 high exponent,
            // 6-7 high mantissa.
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[3 + i] = f0.mant[i];			//Mantissa
            }

            //出力レンジの上側リミット値
            txcmd.cmd[5] = f1.exp;						//Exponent
            // High mantissa starts at 6, right after the high exponent at 5.
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[6 + i] = f1.mant[i];			//Mantissa
            }

            // Eight bytes filled, indices 0 through 7.
            txcmd.length = 8;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);	    //CS取得

                // db_ holds the two FLP objects that were encoded for the frame.
                db_.output_limit_lo = f0;
                db_.output_limit_hi = f1;
                db_.output_limit_readflg = true;		                    //リミット値読み込みフラグ
            }

            return ret;
        }

        /// <summary>
        /// Read Height のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <returns>実行結果</returns>
        public override bool read_height(bool forced, int pv, bool showErr, out UInt64 status)
        {
            #region "２重メッセージ回避のため、showErrを追加"
            // Session state is fetched so the session error attribute can be set around the
            // exchange.
            ApplicationContext ac = ApplicationContext.GetInstance();
            SessionContext sc = ac.getSession();
            // When showErr is false the session attribute SESSION_COM_ERR is set to false before
            // the exchange; when true the attribute is left as it is.
            if (!showErr)
            { sc.setAttribute(Constant.SESSION_COM_ERR, showErr); }
            #endregion

            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // 0xe8 is a one-byte read command with no mode; write_height uses 0xe9.
            txcmd.cmd[0] = 0xe8;	//Read Height
            txcmd.length = 1;						//データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RHT_IDX_GS, 2), 16);		//通信状態取得

                // Height is one 6-character floating value at 18, written into the FLP already
                // held by db_.height; the checksum follows at 24.
                db_.height.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RHT_IDX_HE, 2));	//出力レンジ（指数部）取得
                db_.height.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RHT_IDX_HE + 2, 4));//出力

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RHT_IDX_CS, 2), 16);	//CS取得
            }

            #region "２重メッセージ回避のため、showErrを追加"
            // The attribute is removed after the exchange whenever it is present, whether or not
            // this call set it, so the setting does not carry into later calls.
            if (sc.getAttribute(Constant.SESSION_COM_ERR) != null)
            { sc.setAttribute(Constant.SESSION_COM_ERR, null); }
            #endregion

            return ret;
        }

        /// <summary>
        /// Write Height のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="he">height</param>
        /// <param name="status">エラーステータス</param>
        /// <returns></returns>
        public override bool write_height(int pv, double he, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            FLP f = new FLP();
            // The height is encoded to exponent and mantissa before building the frame.
            f.Double2FLP(he);

            // Frame layout: 0 command, 1 exponent, 2-3 mantissa; there is no mode byte, so the
            // value starts one byte earlier than in the 0xb1 writes.
            txcmd.cmd[0] = 0xe9;	//Write Height
            txcmd.cmd[1] = f.exp;						        //Exponent
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[2 + i] = f.mant[i];				//Mantissa
            }
            // Four bytes filled, indices 0 through 3.
            txcmd.length = 4;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);	//CS取得

                // db_.height becomes the encoded FLP; there is no read flag for height.
                db_.height = f;
            }
            return ret;
        }

        /// <summary>
        /// Read Correction Code Data のINES通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <param name="curZero">現在のゼロ値</param>
        /// <param name="zeroCnt">ゼロ回数</param>
        /// <returns>実行結果</returns>
        public override bool read_correct_data(bool forced, int pv, out UInt64 status, out FLP p1, out FLP p2, out FLP p3, out FLP p4, out FLP p5, out float curZero, out int zeroCnt)
        {
            // All out values start as null or zero, and stay that way unless the exchange
            // succeeds.
            p1 = null;
            p2 = null;
            p3 = null;
            p4 = null;
            p5 = null;
            curZero = 0;
            zeroCnt = 0;

            // One FLP per point, because each is handed out by reference; reusing a single object
            // would make all five outputs the same value.
            FLP f_pv0 = new FLP();
            FLP f_pv1 = new FLP();
            FLP f_pv2 = new FLP();
            FLP f_pv3 = new FLP();
            FLP f_pv4 = new FLP();
            FLP f_curZero = new FLP();

            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // Mode 0xd0 (208) returns all five points at once; modes 0xd1 to 0xd5 in
            // read_correct_data_1 to _5 each return a single point.
            txcmd.cmd[0] = 0xb0;	//Read Correction Code Data
            txcmd.cmd[1] = 0xd0;					//Output Mode(=208)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RZCD_IDX_GS, 2), 16);		//通信状態取得

                //ゼロクロス点５
                f_pv0.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P5, 2));		//出力レンジ（指数部）取得
                // The reply lists points from 5 down to 1, so the first field at 18 becomes p5.
                f_pv0.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P5 + 2, 4));	//出力フルスケール値（仮数部）取得
                p5 = f_pv0;

                //ゼロクロス点４
                f_pv1.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P4, 2));		//出力レンジ（指数部）取得
                f_pv1.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P4 + 2, 4));	//出力フルスケール値（仮数部）取得
                p4 = f_pv1;

                //ゼロクロス点３
                f_pv2.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P3, 2));		//出力レンジ（指数部）取得
                f_pv2.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P3 + 2, 4));	//出力フルスケール値（仮数部）取得
                p3 = f_pv2;

                //ゼロクロス点２
                f_pv3.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P2, 2));		//出力レンジ（指数部）取得
                f_pv3.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P2 + 2, 4));	//出力フルスケール値（仮数部）取得
                p2 = f_pv3;

                //ゼロクロス点１
                f_pv4.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_P1, 2));		//出力レンジ（指数部）取得
                f_pv4.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_P1 + 2, 4));	//出力フルスケール値（仮数部）取得
                // Point 1 is the last of the five, at characters 42 to 47.
                p1 = f_pv4;


                //現在のゼロ値
                f_curZero.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RZCD_IDX_CZE, 2));		//出力レンジ（指数部）取得
                // Current zero is a floating value at 48, converted to float for the caller.
                f_curZero.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RZCD_IDX_CZE + 2, 4));//出力上限値（仮数部）取得
                curZero = (float)f_curZero.FLP2Double();

                // The count is one byte at 54 parsed as hex, so it ranges 0 to 255; for example
                // "0A" gives 10.
                zeroCnt = Convert.ToInt32(rxmsg.RxMsg.ToString(RZCD_IDX_ZCC, 2), 16);

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RZCD_IDX_CS, 2), 16);	//CS取得
            }

            return ret;
        }


        /// <summary>
        /// Read Status Record　のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <returns>実行結果</returns>
        public override bool read_status_record(bool forced, int pv, out UInt64 status, out byte[] record)
        {
            // record stays null unless the exchange succeeds.
            record = null;

            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // Mode 0x60 (96) with 0xb0 reads the record; clear_status_record sends the same mode
            // with 0xb1.
            txcmd.cmd[0] = 0xb0;	//Read Status Record
            txcmd.cmd[1] = 0x60;					//Output Mode(=96)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSTR_IDX_GS, 2), 16);		//通信状態取得
                // The record is 8 hex characters at 18, giving four bytes; the checksum follows at
                // 26.
                record = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RSTR_IDX_ST, 8));
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSTR_IDX_CS, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Clear Status Record　のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <returns>実行結果</returns>
        public override bool clear_status_record(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // Same mode 0x60 as read_status_record but with the write command 0xb1, which clears
            // the record; the reply holds only status and checksum.
            txcmd.cmd[0] = 0xb1;	//Clear Status Record
            txcmd.cmd[1] = 0x60;					//Output Mode(=96)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(CSTR_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(CSTR_IDX_CS, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Recovery Reset　のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <returns>実行結果</returns>
        public override bool recovery_reset(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // Recovery Reset is sent as a read (0xb0) with mode 0x30; the reply holds only status
            // and checksum.
            txcmd.cmd[0] = 0xb0;	//Recovery Reset
            txcmd.cmd[1] = 0x30;					//Output Mode(=48)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RR_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RR_IDX_CS, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Clear Correction Code Data　のSLX通信クラスを返します。
        /// </summary>
        /// <param name="status">終了コード</param>
        /// <returns>実行結果</returns>
        public override bool clear_correct_data(out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            // Write command with mode 0xd0, the same selector read_correct_data reads all five
            // points with; the reply carries no data.
            txcmd.cmd[0] = 0xb1;	//Clear Correction Code Data
            txcmd.cmd[1] = 0xd0;					//Output Mode(=208)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                //DBに送信して欲しい変数に対して格納
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_GS, 2), 16);		//通信状態取得
                // Reuses the no-data offsets of correct_input: checksum at 18.
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(COR_IDX_CS, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>Read AutoZero data</summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <param name="curZero">現在のゼロ値</param>
        public override bool read_errat0_data(bool forced, int pv, out UInt64 status, out float curZero)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read AutoZero data
            // Mode written in decimal; 224 equals 0xE0.
            txcmd.cmd[1] = 224;		                //0xE0
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            // curZero stays 0 if the exchange fails.
            curZero = 0;

            FLP f_curZero = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RE0_IDX_GS, 2), 16);		//通信状態取得

                //現在のゼロ値
                f_curZero.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RE0_IDX_ZE, 2));		//出力レンジ（指数部）取得
                // Zero value spans characters 18 to 23, so the literal checksum offset 24 below
                // matches RE0_IDX_CS.
                f_curZero.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RE0_IDX_ZE + 2, 4));//出力上限値（仮数部）取得
                curZero = (float)f_curZero.FLP2Double();

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);	            //CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read DTM0 のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <param name="p1">ゼロクロス点１</param>
        /// <returns>実行結果</returns>
        public override bool read_correct_data_1(bool forced, int pv, out UInt64 status, out FLP p1)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Correction Data
            // Mode 0xd1 reads one point; modes 0xd1 to 0xd5 map to p1 to p5 in order.
            txcmd.cmd[1] = 0xd1;					//Output Mode(=209)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            // p1 stays null if the exchange fails.
            p1 = null;

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDT_IDX_GS, 2), 16);		//通信状態取得

                // A new FLP per call is assigned to p1, so the caller keeps its own object.
                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDT_IDX_DT, 2));		//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDT_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得
                p1 = f;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read DTM1 のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <param name="p2">ゼロクロス点２</param>
        /// <returns>実行結果</returns>
        public override bool read_correct_data_2(bool forced, int pv, out UInt64 status, out FLP p2)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Correction Data
            // Mode 0xd2 selects point 2; parsing is identical to read_correct_data_1.
            txcmd.cmd[1] = 0xd2;					//Output Mode(=210)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            p2 = null;

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDT_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDT_IDX_DT, 2));		//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDT_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得
                p2 = f;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read DTM2 のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <param name="p3">ゼロクロス点３</param>
        /// <returns>実行結果</returns>
        public override bool read_correct_data_3(bool forced, int pv, out UInt64 status, out FLP p3)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Correction Data
            // Mode 0xd3 selects point 3; same single-value reply layout as the other per-point
            // reads.
            txcmd.cmd[1] = 0xd3;					//Output Mode(=211)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            p3 = null;

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDT_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDT_IDX_DT, 2));		//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDT_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得
                p3 = f;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read DTM3 のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <param name="p4">ゼロクロス点４</param>
        /// <returns>実行結果</returns>
        public override bool read_correct_data_4(bool forced, int pv, out UInt64 status, out FLP p4)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Correction Data
            // Mode 0xd4 selects point 4.
            txcmd.cmd[1] = 0xd4;					//Output Mode(=212)
            txcmd.length = 2;						//データ長(CMD＋ILE(データ)＋CS)

            p4 = null;

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDT_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDT_IDX_DT, 2));		//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDT_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得
                p4 = f;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read DTM4 のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">終了コード</param>
        /// <param name="p5">ゼロクロス点５</param>
        /// <returns>実行結果</returns>
        public override bool read_correct_data_5(bool forced, int pv, out UInt64 status, out FLP p5)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();
            // Read command with mode 0xd5 for point 5, the last of the per-point modes.
            txcmd.cmd[0] = 0xb0;
            txcmd.cmd[1] = 0xd5;
            txcmd.length = 2;

            p5 = null;

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RDT_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RDT_IDX_DT, 2));		//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RDT_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得
                p5 = f;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read COEF M･T のINES通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_coef_mt(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;		//Read COEF M･T
            // Mode 0x8e is the same selector write_coef_mt sends with 0xb1.
            txcmd.cmd[1] = 0x8e;				            //Output Mode(=142)
            txcmd.length = 2;						        //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RCM_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RCM_IDX_DT, 2));	//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RCM_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得

                // db_.coef_mt takes the freshly parsed FLP and the read flag is raised with it.
                db_.coef_mt = f;
                db_.coef_mt_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RCM_IDX_CS, 2), 16);					//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read COEF T･Q のINES通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_coef_tq(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;		//Read COEF T･Q
            // Mode 0x93 pairs with write_coef_tq.
            txcmd.cmd[1] = 0x93;				//Output Mode(147)
            txcmd.length = 2;						        //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RCT_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RCT_IDX_DT, 2));	//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RCT_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得

                db_.coef_tq = f;
                db_.coef_tq_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RCT_IDX_CS, 2), 16);					//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read Display type のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_display_type(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;//Read Display type
            // Mode 0x98 pairs with write_display_type.
            txcmd.cmd[1] = 0x98;                    //Output Mode(=152)
            txcmd.length = 2;

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_GS, 2), 16);		//通信状態取得

                // Display type is one byte at 18 parsed from two hex characters; the RFD offsets
                // put the checksum at 20.
                db_.disp_type = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_DT, 2), 16);
                db_.disp_type_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_CS, 2), 16);					//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read Eulo のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_eulo(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Eulo
            // Mode 0x95 pairs with write_eulo; the result goes to db_.disp_eulo, separate from
            // db_.eulo filled by read_eu.
            txcmd.cmd[1] = 0x95;		                //Output Mode(=149)
            txcmd.length = 2;

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(REULO_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(REULO_IDX_DT, 2));	//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(REULO_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得

                // New FLP assigned to db_ together with its read flag.
                db_.disp_eulo = f;
                db_.disp_eulo_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(REULO_IDX_CS, 2), 16);					//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read Euhi のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_euhi(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Euhi
            // Mode 0x96 pairs with write_euhi; the result goes to db_.disp_euhi.
            txcmd.cmd[1] = 0x96;				        //Output Mode(=150)
            txcmd.length = 2;						     //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(REUHI_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(REUHI_IDX_DT, 2));	//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(REUHI_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得

                db_.disp_euhi = f;
                db_.disp_euhi_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(REUHI_IDX_CS, 2), 16);					//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read FS DIR のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_fs_dir(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;//Read FSDIR
            // Mode 0x97 pairs with write_fs_dir.
            txcmd.cmd[1] = 0x97;                   //Output Mode(=151)
            txcmd.length = 2;					   //データ長(CMD＋ILE(データ)＋CS)

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_GS, 2), 16);		//通信状態取得

                // Stores the raw byte; write_fs_dir stores one of 0x05, 0x00 or 0x15 here after
                // writing.
                db_.fs_dir_slx = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_DT, 2), 16);
                db_.fs_dir_slx_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_CS, 2), 16);	//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read Gravity のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_gravity(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Gravity
            // Mode 0x94 pairs with write_gravity.
            txcmd.cmd[1] = 0x94;			            //Output Mode(=148)
            txcmd.length = 2;						    //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RGR_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RGR_IDX_DT, 2));	    //出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RGR_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得

                db_.gravity = f;
                db_.gravity_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RGR_IDX_CS, 2), 16);					    //CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read Offset のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_offset(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Offset
            // Mode 0x92 pairs with write_offset.
            txcmd.cmd[1] = 0x92;			            //Output Mode(=146)
            txcmd.length = 2;						    //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(ROF_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(ROF_IDX_DT, 2));	    //出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(ROF_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得

                db_.offset = f;
                db_.offset_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(ROF_IDX_CS, 2), 16);					    //CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read 0% Sensor Limit のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_sens_lo(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Sens Lo
            // Mode 0x8f pairs with write_sens_lo.
            txcmd.cmd[1] = 0x8f;				        //Output Mode(=143)
            txcmd.length = 2;					        //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);

            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSL_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RSL_IDX_DT, 2));	    //出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RSL_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得

                db_.sens_lo = f;
                db_.sens_lo_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSL_IDX_CS, 2), 16);					    //CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read Span のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_sens_sp(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read Sens SP
            // Mode 0x90 pairs with write_sens_sp.
            txcmd.cmd[1] = 0x90;				        //Output Mode(=144)
            txcmd.length = 2;						    //データ長(CMD＋ILE(データ)＋CS)


            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RSP_IDX_DT, 2));	    //出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RSP_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得

                db_.sens_sp = f;
                db_.sens_sp_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP_IDX_CS, 2), 16);					    //CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read SLX Mode のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_slx_mode(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;//Read SLX Mode
            // Mode 0xe1 pairs with write_slx_mode, which builds its value from the db_.slx_mode
            // stored here.
            txcmd.cmd[1] = 0xe1;                    //Output Mode(=225)
            txcmd.length = 2;

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_GS, 2), 16);		//通信状態取得

                // One byte at 18; write_slx_mode reads this cached value and changes only one bit
                // of it.
                db_.slx_mode = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_DT, 2), 16);
                db_.slx_mode_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_CS, 2), 16);					//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read URL のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_url(bool forced, int pv, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;	//Read URL
            // Mode 0x91 pairs with write_url.
            txcmd.cmd[1] = 0x91;				    //Output Mode(=145)
            txcmd.length = 2;					    //データ長(CMD＋ILE(データ)＋CS)

            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);

            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RURL_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RURL_IDX_DT, 2));	    //出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RURL_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得

                // Unlike the other floating reads, no read flag is set for this value.
                db_.url = f;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RURL_IDX_CS, 2), 16);					    //CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read Angle Sensor Temp のSLX通信クラスを返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_angle_sensor_temp(bool forced, int pv, out double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;		//Read Angle Sensor Temp
            // Mode 0x9b; the value is returned to the caller and not kept in db_.
            txcmd.cmd[1] = 0x9b;				            //Output Mode(=155)
            txcmd.length = 2;						        //データ長(CMD＋ILE(データ)＋CS)

            // data stays 0 if the exchange fails.
            data = 0;
            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAST_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RAST_IDX_DT, 2));	//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RAST_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得
                // Returned as a double, without the float narrowing some other reads apply.
                data = f.FLP2Double();

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RAST_IDX_CS, 2), 16);					//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read TQ の値を返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_tq_temp(bool forced, int pv, out double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;		//Read TQ
            // Mode 0x9c; same single-value layout as the other floating reads, result returned
            // only through data.
            txcmd.cmd[1] = 0x9c;				            //Output Mode(=156)
            txcmd.length = 2;						        //データ長(CMD＋ILE(データ)＋CS)

            data = 0;
            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RTQ_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RTQ_IDX_DT, 2));	//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RTQ_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得
                // Decoded value handed to the caller; db_ keeps only status and checksum from this
                // reply.
                data = f.FLP2Double();

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RTQ_IDX_CS, 2), 16);					//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Read Input Angle の値を返します。
        /// </summary>
        /// <param name="forced">強制モード有効／無効</param>
        /// <param name="pv">ﾃﾞｨｽﾌﾟﾚｲからの指令ｺｰﾄﾞ(使用しない。)</param>
        /// <param name="status">エラーステータス</param>
        /// <returns>実行結果</returns>
        public bool read_input_angle(bool forced, int pv, out double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb0;		                //Read Input Angle
            // Mode 0x9e; the decoded angle is returned through data and not stored in db_.
            txcmd.cmd[1] = 0x9e;				                               //Output Mode(=158)
            txcmd.length = 2;						                           //データ長(CMD＋ILE(データ)＋CS)

            data = 0;
            FLP f = new FLP();

            //読み込み処理
            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RIA_IDX_GS, 2), 16);		//通信状態取得

                f.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RIA_IDX_DT, 2));	//出力レンジ（指数部）取得
                f.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RIA_IDX_DT + 2, 4));	//出力フルスケール値（仮数部）取得
                data = f.FLP2Double();

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RIA_IDX_CS, 2), 16);					//CS取得
            }

            return ret;
        }

        /// <summary>
        /// Write COEF M･T のINES通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_coef_mt(int pv, double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;		              //Write Coef Mt
            // Same mode 0x8e as read_coef_mt, sent with the write command.
            txcmd.cmd[1] = 0x8e;				                                 //Output Mode(=142)

            FLP f = new FLP();
            // The value is encoded before its bytes are copied into the frame.
            f.Double2FLP(data);

            txcmd.cmd[2] = f.exp;						                         //Exponent
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[3 + i] = f.mant[i];				                   //Mantissa
            }
            // Frame layout: 0 command, 1 mode, 2 exponent, 3-4 mantissa, five bytes in all; the
            // other single-value floating writes below use the same layout.
            txcmd.length = 5;						                           //データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);	//CS取得

                // On success db_ holds the encoded FLP with its read flag, so a later read is not
                // needed to know the value.
                db_.coef_mt = f;
                db_.coef_mt_readflg = true;
            }

            return ret;
        }

        /// <summary>
        /// Write COEF T･Q のINES通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_coef_tq(int pv, double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;		              //Write Coef TQ
            // Same mode 0x93 as read_coef_tq, sent with the write command.
            txcmd.cmd[1] = 0x93;				                    //Output Mode(=147)

            FLP f = new FLP();
            f.Double2FLP(data);

            txcmd.cmd[2] = f.exp;						                         //Exponent
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[3 + i] = f.mant[i];				                   //Mantissa
            }
            txcmd.length = 5;						                           //データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(18, 2), 16);	//CS取得

                db_.coef_tq = f;
                db_.coef_tq_readflg = true;
            }

            return ret;
        }

        /// <summary>
        /// Write Display type のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_display_type(int pv, int data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;     //Write Display Type
            txcmd.cmd[1] = 0x98;                                //Output Mode(=152)

            // Any data other than 1 sends 0x00; data 1 sends 0x05. For example data 0 and data 7
            // both send 0x00.
            byte ret_cd = 0x00;
            if (data == 1)
                ret_cd = 0x05;

            // The code byte follows the mode at index 2, giving a three-byte frame.
            txcmd.cmd[2] = ret_cd;
            txcmd.length = 3;						            //データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);	//CS取得

                // db_ stores the device code sent (0x05 or 0x00), not the caller's data value.
                db_.disp_type = ret_cd;
                db_.disp_type_readflg = true;
            }

            return ret;
        }

        /// <summary>
        /// Write Euhi のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_euhi(int pv, double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;	//Write Euhi
            txcmd.cmd[1] = 0x96;				        //Output Mode(=150)

            FLP f = new FLP();
            // Encoded value goes into bytes 2 to 4, after command and mode.
            f.Double2FLP(data);

            txcmd.cmd[2] = f.exp;						//Exponent
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[3 + i] = f.mant[i];			//Mantissa
            }
            txcmd.length = 5;						    //データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                // Status and checksum are read with the REUHI offsets.
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(REUHI_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(REUHI_IDX_CS, 2), 16);	//CS取得

                db_.disp_euhi = f;
                db_.disp_euhi_readflg = true;
            }

            return ret;
        }

        /// <summary>
        /// Write Eulo のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_eulo(int pv, double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;//Write Eulo
            // Same mode 0x95 as read_eulo, with the write command.
            txcmd.cmd[1] = 0x95;                        //Output Mode(=149)

            FLP f = new FLP();
            f.Double2FLP(data);

            txcmd.cmd[2] = f.exp;						                         //Exponent
            for (int i = 0; i < 2; i++)
            {
                txcmd.cmd[3 + i] = f.mant[i];				                   //Mantissa
            }
            txcmd.length = 5;						                           //データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(REULO_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(REULO_IDX_CS, 2), 16);	//CS取得

                db_.disp_eulo = f;
                db_.disp_eulo_readflg = true;
            }

            return ret;
        }

        /// <summary>
        /// Write FS DIR のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_fs_dir(int pv, int data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;//Write FSDIR
            txcmd.cmd[1] = 0x97;                    //Output Mode(=151)

            // Code mapping: data 1 sends 0x05, data 2 sends 0x00, and any other value, including
            // 0, sends the default 0x15.
            byte ret_cd = 0x15;
            if (data == 1)
                ret_cd = 0x05;
            else if (data == 2)
                ret_cd = 0x00;

            txcmd.cmd[2] = ret_cd;
            txcmd.length = 3;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);	//CS取得

                // db_ stores the sent code, matching the raw byte that read_fs_dir would return.
                db_.fs_dir_slx = ret_cd;
                db_.fs_dir_slx_readflg = true;
            }

            return ret;
        }

        /// <summary>
        /// Write Gravity のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_gravity(int pv, double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;	//Write Gravity
            txcmd.cmd[1] = 0x94;				        //Output Mode(=148)

            FLP f = new FLP();
            // Same five-byte layout as the other single-value floating writes, with mode 0x94.
            f.Double2FLP(data);

            txcmd.cmd[2] = f.exp;                                                //Exponent
            for (int i = 0; i < 2; i++)
            {                                                                    //Mantissa 
                txcmd.cmd[3 + i] = f.mant[i];
            }
            txcmd.length = 5;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RGR_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RGR_IDX_CS, 2), 16);	//CS取得

                db_.gravity = f;
                db_.gravity_readflg = true;
            }

            return ret;
        }

        /// <summary>
        /// Write Offset　のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_offset(int pv, double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;	//Write Offset
            txcmd.cmd[1] = 0x92;				        //Output Mode(=146)

            FLP f = new FLP();
            // Same five-byte layout with mode 0x92.
            f.Double2FLP(data);

            txcmd.cmd[2] = f.exp;                                                //Exponent
            for (int i = 0; i < 2; i++)
            {                                                                    //Mantissa 
                txcmd.cmd[3 + i] = f.mant[i];
            }
            txcmd.length = 5;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(ROF_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(ROF_IDX_CS, 2), 16);	//CS取得

                db_.offset = f;
                db_.offset_readflg = true;
            }

            return ret;
        }

        /// <summary>
        /// Write SLX Mode のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_slx_mode(int pv, int data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;     //Write SLX Mode
            txcmd.cmd[1] = 0xe1;                    //Output Mode(=225)

            // The new mode byte starts from the value cached in db_, so read_slx_mode should have
            // filled it first; otherwise whatever db_ currently holds is sent with one bit
            // changed.
            byte ret_cd = db_.slx_mode;

            if (data == 0)
            {
                // data 0 clears bit 2 and keeps the others: cached 0x07 & 0xFB gives 0x03.
                ret_cd = (byte)(ret_cd & 0xFB);
            }
            else
            {
                // Any non-zero data sets bit 2: cached 0x01 | 0x04 gives 0x05, and a byte that
                // already has the bit is sent unchanged.
                ret_cd = (byte)(ret_cd | 0x04);
            }

            txcmd.cmd[2] = ret_cd;
            txcmd.length = 3;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RFD_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(24, 2), 16);	//CS取得

                // The cache is updated to the byte actually sent, so the next call builds on it.
                db_.slx_mode = ret_cd;
                db_.slx_mode_readflg = true;
            }

            return ret;
        }
        /// <summary>
        /// Write URL のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_url(int pv, double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;	//Write URL
            txcmd.cmd[1] = 0x91;				    //Output Mode(=145)

            FLP f = new FLP();
            // Same five-byte layout with mode 0x91.
            f.Double2FLP(data);

            txcmd.cmd[2] = f.exp;                                                //Exponent
            for (int i = 0; i < 2; i++)
            {                                                                    //Mantissa 
                txcmd.cmd[3 + i] = f.mant[i];
            }
            txcmd.length = 5;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);
            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RURL_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RURL_IDX_CS, 2), 16);	//CS取得

                db_.url = f;
            }

            return ret;
        }

        /// <summary>
        /// Write 0% Sensor Limit のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_sens_lo(int pv, double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;	//Write Sens Lo
            txcmd.cmd[1] = 0x8f;				        //Output Mode(=143)

            FLP f = new FLP();
            // Same five-byte layout with mode 0x8f.
            f.Double2FLP(data);

            txcmd.cmd[2] = f.exp;                                               //Exponent
            for (int i = 0; i < 2; i++)
            {                                                                   //Mantissa 
                txcmd.cmd[3 + i] = f.mant[i];
            }
            txcmd.length = 5;						//データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);

            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSL_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSL_IDX_CS, 2), 16);	//CS取得

            }

            return ret;
        }

        /// <summary>
        /// Write Span のSLX通信クラスを返します。
        /// </summary>
        /// <param name="pv">PV値</param>
        /// <param name="data">設定値</param>
        /// <param name="status">終了コード</param>
        /// <returns></returns>
        public bool write_sens_sp(int pv, double data, out UInt64 status)
        {
            SfnComm.SFNTXCMD txcmd = new SfnComm.SFNTXCMD();

            txcmd.cmd[0] = 0xb1;	//Write Sens SP
            txcmd.cmd[1] = 0x90;				        //Output Mode(=144)

            FLP f = new FLP();
            // Same five-byte layout with mode 0x90.
            f.Double2FLP(data);

            txcmd.cmd[2] = f.exp;                                               //Exponent
            for (int i = 0; i < 2; i++)
            {                                                                   //Mantissa 
                txcmd.cmd[3 + i] = f.mant[i];
            }
            txcmd.length = 5;						                            //データ長(CMD＋ILE(データ)＋CS)

            bool ret = base.comm_exec(txcmd, out status);

            if (ret)
            {
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP_IDX_GS, 2), 16);		//通信状態取得
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RSP_IDX_CS, 2), 16);	    //CS取得

            }

            return ret;
        }

    }//SLXクラス
}
