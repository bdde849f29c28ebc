using System;
using System.Linq;
using Selrinia.Comm.SFCabst.com;

using Selrinia.Comm.Datalink.SFNComm;
using SFNTXCMD = Selrinia.Comm.Datalink.SFNComm.SfnComm.SFNTXCMD;

namespace Selrinia.MAGNEW {
    /// <summary>
    /// Driver for one flowmeter model on top of SfnBasic. Each public method builds one request in
    /// an SFNTXCMD, sends it with comm_exec and, only when that returns true, parses the reply in
    /// rxmsg.RxMsg and updates the shared database. The reply is a hex text string with two
    /// characters per byte. The GS byte is always at character 16 and payload bytes start at 18, so
    /// the CS byte sits right after the payload.
    /// </summary>
    public class MAGNEWCommunication : SfnBasic {

        // データサイズ
        const int DATA_SIZE_2 = 2;
        /// <summary>
        /// Sizes are counted in hex characters, not bytes. DATA_SIZE_10 covers 5 payload bytes.
        /// </summary>
        const int DATA_SIZE_4 = 4;
        const int DATA_SIZE_6 = 6;
        const int DATA_SIZE_8 = 8;
        const int DATA_SIZE_10 = 10;
        const int DATA_SIZE_12 = 12;
        const int DATA_SIZE_16 = 16;
        const int DATA_SIZE_22 = 22;

        // データ格納位置
        const int DATA_INDEX_16 = 16;
        /// <summary>
        /// Character offsets into the reply text. 18 is the first payload character, and the rest
        /// follow from adding payload lengths to it.
        /// </summary>
        const int DATA_INDEX_18 = 18;
        const int DATA_INDEX_20 = 20;
        const int DATA_INDEX_22 = 22;
        const int DATA_INDEX_24 = 24;
        const int DATA_INDEX_26 = 26;
        const int DATA_INDEX_28 = 28;
        const int DATA_INDEX_30 = 30;
        const int DATA_INDEX_32 = 32;
        const int DATA_INDEX_34 = 34;
        const int DATA_INDEX_36 = 36;
        const int DATA_INDEX_40 = 40;

        /// <summary>
        /// 通信の対象（計器番号）
        /// </summary>
        public enum FC_SCAN {
            /// <summary>通常の計器</summary>
            NORMAL = 1
        }

        public MAGNEWCommunication() : base() { }

        public MAGNEWCommunication(SfnDatabase db) : base(db) { }

        // ---------- Overrided base methods start ----------
        #region Overrided base methods

        /// <summary>
        /// readExtSecondVal
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <param name="output">Output terminal2 value</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool readExtSecondVal(int pv, out UInt64 status, out float output) {
            status = 0;
            output = 0;
            return false;
        }

        /// <summary>
        /// readLowflowCutoff
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool readLowflowCutoff(bool forced, int pv, out UInt64 status) {
            status = 0;
            return false;
        }

        /// <summary>
        /// read_conf_damp
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool read_conf_damp(bool forced, int pv, out UInt64 status) {
            status = 0;
            return false;
        }

        /// <summary>
        /// read_eu
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool read_eu(bool forced, int pv, out UInt64 status) {
            status = 0;
            return false;
        }
        
        #endregion

        /// <summary>
        /// writeLowflowCutoff
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="lfcm">Cutoff mode</param>
        /// <param name="lfcv">Cutoff value</param>
        /// <param name="lfc_aux_value">lfc aux value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
         public override bool writeLowflowCutoff(int pv, byte lfcm, double lfcv, byte[] lfc_aux_value, out UInt64 status) {
            status = 0;
            return false;
        }

        /// <summary>
        /// write_empty_sensitivity
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="empty_sensitivity">Empty pipe condition detection hysteresis level</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_empty_sensitivity(int pv, byte empty_sensitivity, out UInt64 status) {

            // Request layout: two command bytes, the sensitivity byte and one zero byte, so the
            // length is 4.
            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x41;

            //フロー関係 Filed
            tx.cmd[2] = empty_sensitivity;

            //補助データ
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 4;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(16, 2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, 2), 16);

                // データ格納
                db_.sensitivity = empty_sensitivity;
                db_.sensitivity_readflg = true;
            }

            return result;
        }

        /// <summary>
        /// write_eu
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="eu">Engineering unit code (SELRINIA5700-0-521)</param>
        /// <param name="eulo">Engineering unit low limit</param>
        /// <param name="euhi">Engineering unit hi limit</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool write_eu(int pv, byte eu, double eulo, double euhi, out UInt64 status) {
           status = 0;
           return false;
         }
        
        /// <summary>
        /// correct_input
        ///  Correct input range & sensor temperature
        ///  Normal gain correct function.
        /// </summary>
        /// <param name="pb">SELRINIA5500 number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool correct_input(int pb, out UInt64 status) {
            status = 0;
            return false;
        }

        /// <summary>
        /// correct_lrv
        ///  Correct LRV-value
        /// </summary>
        /// <param name="pb">SELRINIA5500 number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool correct_lrv(int pb, out UInt64 status) {
            status = 0;
            return false;
        }

        /// <summary>
        /// correct_span
        ///  Correct URV-value
        ///  Zero position correction function
        /// </summary>
        /// <param name="pb">SELRINIA5500 number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool correct_span(int pb, out UInt64 status) {
            status = 0;
            return false;
        }

        /// <summary>
        /// set_lrv
        ///  Set LRV-value
        /// </summary>
        /// <param name="pb">SELRINIA5500 number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool set_lrv(int pb, out UInt64 status) {
            status = 0;
            return false;
        }

        /// <summary>
        /// set_span
        ///  Set URV-value
        /// </summary>
        /// <param name="pb">SELRINIA5500 number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public override bool set_span(int pb, out UInt64 status) {
            status = 0;
            return false;
        }
        
        /// <summary>
        ///  Read 10-digit totalizer value.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_10digits_totalizer_value(bool forced, int pv, out ulong status) {

            // Reply: GS, a 2-byte value at 18, a 3-byte value at 22, and CS at 28 (22 + 6).
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x31;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                // Both fields are cached together. A caller that reads only one of the flags still
                // gets both values refreshed.
                db_.ex_totalizer = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_4));
                db_.ex_totalizer_readflg = true;
                
                db_.totalizer2 = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_22, DATA_SIZE_6));
                db_.totalizer2_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_28, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read 10-digit totalizer restart value.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_10digits_totalizer_restart_value(bool forced, int pv, out ulong status) {

            // Reply payload is 5 bytes (10 hex characters) from offset 18, so CS lands at 28.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x32;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.total_restart = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_10));
                db_.total_restart_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_28, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Lower alarm/warning/upper alarm/warning value.
        ///  データ数１０バイト（オーバーフロー警報状態を除く）
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_alarm_conf(bool forced, int pv, out ulong status) {

            // Reply payload is 5 bytes, so CS lands at 28, the same layout as the restart value.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x26;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.alarm_conf = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_10));
                db_.alarm_conf_readflg = true;
                
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_28, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Automatic Spike Cut parameters.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_auto_spike_cut(int pv, out ulong status) {

            // Reply payload is 6 bytes (12 characters), so CS lands at 30.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x3F;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                // Stored through base.db, while gs and cs go through db_. Both must refer to the
                // same database for the cache and status to stay in step.
                base.db.spike_cut = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_12));
                base.db.spike_cut_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_30, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Averaging time constant of Analog/pulse output.
        ///  ステップ時間　0～60秒　 0は変更前の値を超える変更時に、100％まで過渡応答速度が補正にて変わる　永続化
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_average(int pv, out ulong status) {

            // Reply payload is 3 bytes, so CS lands at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x3E;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                base.db.average = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_6));
                base.db.average_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Setting of Cal-coefficient.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_coefficient(bool forced, int pv, out ulong status) {

            // The reply holds a float in the FLP form: one exponent byte at 18, then two mantissa
            // bytes at 20, with CS at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x28;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.coef.exp = sfncomm.ConvertStrToBytesNum(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2));
                db_.coef.mant = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_4));
                db_.coef_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Converter product data.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_converter_product_data(int pv, out ulong status) {

            // Reply payload is 11 bytes (22 characters), so CS lands at 40.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x5E;
            tx.cmd[1] = 0x20;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.converter_product = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_22));
                db_.converter_product_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_40, DATA_SIZE_2), 16);

            }

            return result;
        }

        /// <summary>
        ///  Read Shipment date info from converter MPU.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_converter_time_data(int pv, out ulong status) {

            // Reply payload is 6 bytes, so CS lands at 30.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x5E;
            tx.cmd[1] = 0x10;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.converter_time = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_12));
                db_.converter_time_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_30, DATA_SIZE_2), 16);

            }

            return result;
        }

        /// <summary>
        ///  Read Current output mode value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_current_output_mode(int pv, out ulong status) {

            // A single-byte reply: value at 18, CS at 20.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x33;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.cur_output_mode = Convert.ToByte(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
                db_.cur_output_mode_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read the Display decimal places according to the engineering unit.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_decimal_place(int pv, out ulong status) {

            // Reply payload is 2 bytes, so CS lands at 22.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x5E;
            tx.cmd[1] = 0x70;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                base.db.decimal_point = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_4));
                base.db.decimal_point_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_22, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Detector settings.
        ///  バス信号　＊１検出器ユニットが歪んでいると、電流波形もゆがみが出る可能性がある。
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_detector_conf(bool forced, int pv, out ulong status) {

            // Reply: FLP exponent at 18, two mantissa bytes at 20, then a 5-byte detector block at
            // 24, with CS at 34 (24 + 10).
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x25;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.url.exp = sfncomm.ConvertStrToBytesNum(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2));
                db_.url.mant = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_4));
                db_.detector = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_10));
                db_.detector_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_34, DATA_SIZE_2), 16);

                //短絡プロテクトチェック処理で使用するため
                base.db.mt = db_.detector[4];
            }

            return result;
        }

        /// <summary>
        ///  Read Detector product data.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_detector_product_data(int pv, out ulong status) {

            // Reply payload is 11 bytes, so CS lands at 40.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x5E;
            tx.cmd[1] = 0x40;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.detector_product = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_22));
                db_.detector_product_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_40, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Shipment date info from detector MPU.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_detector_time_data(int pv, out ulong status) {

            // Reply payload is 6 bytes, so CS lands at 30.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x5E;
            tx.cmd[1] = 0x30;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.detector_time = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_12));
                db_.detector_time_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_30, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read DIO status.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_dio_status(bool forced, int pv, out ulong status) {

            // A single-byte reply: value at 18, CS at 20.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x21;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.dio_status = Convert.ToByte(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
                db_.dio_status_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Empty Sensitivity value
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_empty_sensitivity(bool forced, int pv, out ulong status) {

            // A single-byte reply. It uses the same subcommand as write_empty_sensitivity, and the
            // two differ only in the first command byte and the length.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x41;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.sensitivity = Convert.ToByte(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
                db_.sensitivity_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Error History.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_error_history(bool forced, int pv, out ulong status) {

            // Reply payload is 8 bytes (16 characters), so CS lands at 34.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x39;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.err_hist = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_16));
                db_.err_hist_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_34, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Extended DIO functions.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_extended_dio_func(int pv, out ulong status) {

            // A single-byte reply: value at 18, CS at 20.
            SFNTXCMD tx = new SFNTXCMD();
         
            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x3C;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.dio_func = Convert.ToByte(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
                db_.dio_func_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read external calibration value
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_ex_calib_value(int pv, out ulong status) {

            // Reply payload is 3 bytes, so CS lands at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x40;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                base.db.ex_calib_val = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_6));
                base.db.ex_calib_val_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Function setting
        ///  Whether fault state is determined by Span setting value and operation mode(Forward, Reverse, Bi-direction).
        /// </summary>
        /// <param name="farced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_fail_safe_direction(bool farced, int pv, out ulong status) {

            // A single-byte reply: value at 18, CS at 20.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x27;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                base.db.fs_dir = Convert.ToByte(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
                base.db.fs_dir_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_2), 16);
            }

            return result;
        }
               
        /// <summary>
        ///  Read Function setting
        ///  Selects whether the AD-converted value that is displayed on the screen passes through the
        ///  spike cut filter, and whether automatic zero-adjustment is used.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_function_set(bool forced, int pv, out ulong status) {

            // Reply payload is 3 bytes, so CS lands at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x23;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.func_set = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_6));
                db_.func_set_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);
            }

            return result;
        }
    
        /// <summary>
        ///  Read HH/HL alarm.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_hhll_alarm_conf(int pv, out ulong status) {

            // Reply payload is 4 bytes (8 characters), so CS lands at 26.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x3A;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.hhll_alarm = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_8));
                db_.hhll_alarm_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_26, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read HW configuration.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_hw_conf(bool forced, int pv, out ulong status) {

            // A single-byte reply: value at 18, CS at 20.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x3B;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.hw_conf = Convert.ToByte(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
                db_.hw_conf_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_2), 16);
            }

            return result;
        }
       
        /// <summary>
        ///  Read MGG-specific mode 2
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_mgg_spclmode_data2(int pv, out ulong status) {

            // Reply payload is 4 bytes, so CS lands at 26.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x5E;
            tx.cmd[1] = 0x00;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.spclmode = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_8));
                db_.spclmode_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_26, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Preset Value
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_preset_value(int pv, out ulong status) {

            // Reply payload is 5 bytes, so CS lands at 28.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x35;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.preset_val = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_10));
                db_.preset_val_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_28, DATA_SIZE_2), 16);
            }

            return result;
        }
        
        /// <summary>
        ///  Read Pulse output configuration.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_pulse_conf(bool forced, int pv, out ulong status) {

            // Reply payload is 6 bytes, so CS lands at 30.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x24;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.pulse_conf = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_12));
                db_.pulse_conf_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_30, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Pulse Output Setting Status
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_pulse_output(bool forced, int pv, out ulong status) {

            // Reply payload is 4 bytes, so CS lands at 26.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x2D;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.pulse_output = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_8));
                db_.pulse_output_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_26, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Pulse output weight setting.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_pulse_weight_unit(bool forced, int pv, out ulong status) {

            // A single-byte reply: value at 18, CS at 20.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0xD0;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.pulse_weight_unit = Convert.ToByte(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
                db_.pulse_weight_unit_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Pulse weight output cumulative value.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_pulse_weight_value(bool forced, int pv, out ulong status) {

            // Reply payload is 3 bytes, so CS lands at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0xB0;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.pulse_weight_value = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_6));

                //測定レンジなしの場合でもエラーとしないためのチェック
                if (db_.pulse_weight_value[0] == 0xA0 &&
                        db_.pulse_weight_value[1] == 0 && db_.pulse_weight_value[2] == 0) {
                    db_.pulse_weight_value[2] = 1;
                }

                db_.pulse_weight_value_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Pressure unit.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_p_eu(bool forced, int pv, out ulong status) {

            // A single-byte reply: value at 18, CS at 20.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x18;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.p_eu =  Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
                db_.p_eu_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Real Time Damping value.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_real_damping(bool forced, int pv, out ulong status) {

            // The reply holds an FLP: exponent at 18, mantissa at 20, CS at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xF0;
            tx.cmd[1] = 0x6C;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.real_damp.exp = sfncomm.ConvertStrToBytesNum(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2));
                db_.real_damp.mant = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_4));
                db_.real_damp_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Real Time Pulse width value.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_real_pulse_width(bool forced, int pv, out ulong status) {

            // The reply holds an FLP: exponent at 18, mantissa at 20, CS at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x34;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.real_pulse_width.exp = sfncomm.ConvertStrToBytesNum(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18,DATA_SIZE_2));
                db_.real_pulse_width.mant = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_20,DATA_SIZE_4));
                db_.real_pulse_width_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Span Unit.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_span_unit(bool forced, int pv, out ulong status) {

            // A single-byte reply: value at 18, CS at 20.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0xC0;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.range_unit = Convert.ToByte(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
                db_.range_unit_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Span first value.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_span1_value(bool forced, int pv, out ulong status) {

            // Reply payload is 3 bytes, so CS lands at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0x90;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.range1 = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_6));
                db_.range1_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Span second value.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_span2_value(bool forced, int pv, out ulong status) {

            // Reply payload is 3 bytes, so CS lands at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0xA0;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.range2 = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_6));
                db_.range2_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Read Specific gravity setting value.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_specific_gravity(bool forced, int pv, out ulong status) {

            // The reply holds an FLP: exponent at 18, mantissa at 20, CS at 24.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x2F;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                db_.sg.exp = sfncomm.ConvertStrToBytesNum(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2));
                db_.sg.mant = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_4));
                db_.sg_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);

            }

            return result;
        }

        /// <summary>
        ///  Read Unit/Span1/Span2.
        /// </summary>
        /// <param name="forced">Whether read from device</param>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="unit">Unit value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool read_unit_span1_span2(
                bool forced, int pv, out byte unit, out ulong status) {

            // Set before the exchange so that callers see 0 when communication fails.
            unit = 0;

            // Reply: unit byte at 18, then span as an FLP at 20, then span2 as an FLP at 26, with
            // CS at 32 (18 + 2 + 6 + 6).
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB0;
            tx.cmd[1] = 0x22;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            bool result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                // The unit is only handed back to the caller and is not cached.
                unit = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                db_.span.exp = sfncomm.ConvertStrToBytesNum(
                        rxmsg.RxMsg.ToString(DATA_INDEX_20,DATA_SIZE_2));
                db_.span.mant = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_22,DATA_SIZE_4));

                db_.span2.exp = sfncomm.ConvertStrToBytesNum(
                        rxmsg.RxMsg.ToString(DATA_INDEX_26,DATA_SIZE_2));
                db_.span2.mant = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_28,DATA_SIZE_4));
                // One flag covers both span and span2.
                db_.span2_readflg = true;

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_32, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Write 10-digit totalizer restart value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="total_restart">Total restart value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_10digits_totalizer_restart_value(
                int pv, byte[] total_restart, out ulong status) {

            bool result = false;
            // Request: two command bytes plus five value bytes, length 7. total_restart must hold
            // at least 5 bytes, or the loop throws IndexOutOfRangeException.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x32;

            for(int i=0; i<5; i++) {
                tx.cmd[2+i] = total_restart[i];
            }

            //送信データ長
            tx.length = 0x07;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.total_restart = total_restart;
                db_.total_restart_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Lower alarm/warning/upper alarm/warning value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="alarm_conf">Alarm config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_alarm_conf(int pv, byte[] alarm_conf, out ulong status) {

            bool result = false;
            // Request: two command bytes plus five bytes, length 7, with no trailing zero byte.
            // alarm_conf needs at least 5 entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x26;

            for(int i=0; i<5; i++) {
                tx.cmd[2+i] = alarm_conf[i];
            }

            //送信データ長
            tx.length = 0x07;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.alarm_conf = alarm_conf;
                db_.alarm_conf_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Automatic Spike Cut parameters.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="spikeValue">Spike cut config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_auto_spike_cut(int pv, byte[] spikeValue, out ulong status) {

            bool result = false;
            // Request: two command bytes, six value bytes and a zero byte at index 8, so the
            // length is 9. spikeValue needs at least 6 entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x3F;

            for(int i=0; i<6; i++) {
                tx.cmd[2+i] = spikeValue[i];
            }

            tx.cmd[8] = 0x00;

            //送信データ長
            tx.length = 0x09;

            // 送受信
            result = base.comm_exec(tx, out status);
            // The cache is not updated here, so spike_cut keeps its earlier value until the next
            // read.
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Write Averaging time constant of Analog/pulse output.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="averageValue">Average config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_average(int pv, byte[] averageValue, out ulong status) {

            bool result = false;
            // Request: two command bytes, three value bytes and a zero at index 5, so the length
            // is 6. averageValue needs at least 3 entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x3E;

            for(int i=0; i<3; i++) {
                tx.cmd[2+i] = averageValue[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            // average is not cached on write and only changes on the next read_average.
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Write Setting of Cal-coefficient.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="coef">Calibration value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_coefficient(int pv, double coef, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();
            FLP flpdata = new FLP();

            //単位変換
            flpdata.Double2FLP(coef);
            //単位変換時の丸め誤差対策
            if (coef == 0.1) {
                flpdata.mant[1] = 0xCD;
            }

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x28;

            // This loop runs once and places the exponent at index 2. The mantissa follows at
            // indexes 3 and 4.
            for(int i=0; i<1; i++) {
                tx.cmd[2 + i] = flpdata.exp;
            }
            for(int i=0; i<2; i++) {
                tx.cmd[3+i] = flpdata.mant[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.coef = flpdata;
                db_.coef_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Display decimal place.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="decimalValue">Display decimal point config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_decimal_place(int pv, byte[] decimalValue, out ulong status) {

            bool result = false;
            // Request: two command bytes plus two bytes, length 4. decimalValue needs at least 2
            // entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x5E;
            tx.cmd[1] = 0x71;

            tx.cmd[2] = decimalValue[0];
            tx.cmd[3] = decimalValue[1];

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                base.db.decimal_point = decimalValue;
                base.db.decimal_point_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Detector settings.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="detecterValue">Detecter config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_detector_conf(int pv, byte[] detecterValue, out ulong status) {

            bool result = false;
            // Request: two command bytes plus five bytes, length 7. detecterValue needs at least 5
            // entries, and index 4 feeds mt below.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x25;

            for(int i=0; i<5; i++) {
                tx.cmd[2+i] = detecterValue[i];
            }

            //送信データ長
            tx.length = 0x07;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);

                // Unlike most writes, this reply carries a payload: the url FLP at 18, which
                // pushes CS out to 24.
                db_.url.exp = sfncomm.ConvertStrToBytesNum(
                        rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2));
                db_.url.mant = sfncomm.ConvertStrToBytesNums(
                        rxmsg.RxMsg.ToString(DATA_INDEX_20, DATA_SIZE_4));

                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_24, DATA_SIZE_2), 16);

                // データ格納
                db_.detector = detecterValue;
                db_.detector_readflg = true;

                //短絡プロテクトチェック処理で使用するため
                base.db.mt = db_.detector[4];
            }

            return result;
        }

        /// <summary>
        ///  Write Extended DIO function
        ///    00  Indeterminate
        ///    01  Do not use extended DIO
        ///    02  Coincidence output
        ///    03  Zero-point protection by DIO
        ///    04   DO SCC total output
        ///    05–FF  Prohibited
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="dodoStatus">Function</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_extended_dio_func(
                int pv, byte dodoStatus, out ulong status) {

            bool result = false;
            // Request: two command bytes, the function byte and a zero byte, length 4. The value
            // is sent without a range check.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x3C;

            tx.cmd[2] = dodoStatus;
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.dio_func = dodoStatus;
            }

            return result;
        }

        /// <summary>
        ///  Write external calibration value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="ex_calibValue">Calibration config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_ex_calib_value(int pv, byte[] ex_calibValue, out ulong status) {

            bool result = false;
            // Request: two command bytes, three bytes and a zero pad at index 5, length 6.
            // ex_calibValue needs at least 3 entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x40;

            for(int i=0; i<3; i++) {
                tx.cmd[2+i] = ex_calibValue[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.ex_calib_val = ex_calibValue;
                db_.ex_calib_val_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write failsafe direction.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="ed">Function selete</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_fail_safe_direction(int pv, byte ed, out ulong status) {

            bool result = false;
            // Request: two command bytes plus one byte, length 3, with no trailing zero byte.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x27;

            tx.cmd[2] = ed;

            //送信データ長
            tx.length = 0x03;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.fs_dir = ed;
                db_.fs_dir_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write function setting.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="func_set">Function Select</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_func_set(int pv, byte[] func_set, out ulong status) {

            bool result = false;
            // Request: two command bytes, three bytes and a zero pad, length 6. func_set needs at
            // least 3 entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x23;

            for(int i=0; i<3; i++) {
                tx.cmd[2+i] = func_set[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.func_set = func_set;
                db_.func_set_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write HH/HL alarm chamber configration.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="hhll_alarm">HH/HL config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_hhll_alarm_conf(int pv, byte[] hhll_alarm, out ulong status) {

            bool result = false;
            // Request: two command bytes plus four bytes, length 6. hhll_alarm needs at least 4
            // entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x3A;

            for(int i=0; i<4; i++) {
                tx.cmd[2+i] = hhll_alarm[i];
            }

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.hhll_alarm = hhll_alarm;
                db_.hhll_alarm_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Current output mode value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="modeValue">Mode config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_current_output_mode(int pv, byte modeValue, out ulong status) {

            bool result = false;
            // Request: two command bytes, the mode byte and a zero byte, length 4.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x33;

            tx.cmd[2] = modeValue;
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.cur_output_mode = modeValue;
                db_.cur_output_mode_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write manual zero calibration value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="kind">Zero calib config value</param>
        /// <param name="mode">If zero calib value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_manualzero(int pv ,int kind, int mode, out ulong status) {

            byte pdata = (byte)0x00;
            // mode fills the upper nibble. With mode 2 and kind 1 the result is 0x21. A mode of 16
            // or more spills past the byte and is cut off by the cast, so 16 yields 0.
            byte cfg = (byte)(mode << 4);
            byte kind_ = (byte)0x00;

            // A kind other than 1, 2 or 3 leaves kind_ at 0, so only the mode nibble is sent.
            if (kind == 1) {

                // コマンド・サブコマンドの設定
                kind_ = (byte)0x01;
            } else if (kind == 2) {

                // コマンド・サブコマンドの設定
                kind_ = (byte)0x0E;
            } else if (kind == 3) {

                // コマンド・サブコマンドの設定
                cfg = (byte)0x00;
                kind_ = (byte)0xFF;
            }

            // The addition cannot carry into the upper nibble, because kind_ is at most 0x0E
            // whenever cfg is non-zero. For example, mode 1 with kind 2 gives 0x1E.
            pdata = (byte)(cfg + kind_);

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x5E;
            tx.cmd[1] = 0x81;

            //contents
            tx.cmd[2] = pdata;

            //reserved
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Write MGG-specific mode 2.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="mmgValue">MGG specific mode values</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_mgg_spclmode_data2(int pv, byte[] mmgValue, out ulong status) {

            bool result = false;
            // Request: two command bytes plus four bytes, length 6. mmgValue needs at least 4
            // entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x5E;
            tx.cmd[1] = 0x01;

            for(int i=0; i<4; i++) {
                tx.cmd[2+i] = mmgValue[i];
            }

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.spclmode = mmgValue;
            }

            return result;
        }

        /// <summary>
        ///  Write Preset value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="presetValue">Preset config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_preset_value(int pv, byte[] presetValue, out ulong status) {

            bool result = false;
            // Request: two command bytes plus five bytes, length 7. presetValue needs at least 5
            // entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x35;

            for(int i=0; i<5; i++) {
                tx.cmd[2+i] = presetValue[i];
            }

            //送信データ長
            tx.length = 0x07;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.preset_val = presetValue;
                db_.preset_val_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Pulse output configuration.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="pulse_conf">Pulse config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_pulse_conf(int pv, byte[] pulse_conf, out ulong status) {

            bool result = false;
            // Request: two command bytes plus six bytes, length 8, with no zero pad. pulse_conf
            // needs at least 6 entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x24;

            for(int i=0; i<6; i++) {
                tx.cmd[2+i] = pulse_conf[i];
            }

            //送信データ長
            tx.length = 0x08;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.pulse_conf = pulse_conf;
                db_.pulse_conf_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Pulse output weight setting.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="unit">Unit config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_pulse_weight_unit(int pv, byte unit, out ulong status) {

            bool result = false;
            // Request: two command bytes, the unit and a zero byte, length 4.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0xD1;

            tx.cmd[2] = unit;
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.pulse_weight_unit = unit;
                db_.pulse_weight_unit_readflg = true;
            }

            return result;
        }
        
        /// <summary>
        ///  Write Pulse output weight cumulative value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="pulse_weight">Pulse weight config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_pulse_weight_value(int pv, byte[] pulse_weight, out ulong status) {

            bool result = false;
            // Request: two command bytes, three bytes and a zero pad, length 6. pulse_weight needs
            // at least 3 entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0xB1;

            for(int i=0; i<3; i++) {
                tx.cmd[2+i] = pulse_weight[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.pulse_weight_value = pulse_weight;
                db_.pulse_weight_value_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Pressure unit.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="p_eu">Pressure unit config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_p_eu(int pv, byte p_eu, out ulong status) {

            bool result = false;
            // Request: two command bytes, the unit and a zero byte, length 4.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x18;

            tx.cmd[2] = p_eu;
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.p_eu = p_eu;
                db_.p_eu_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Real Time Damping value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="real_damp">Real damping config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_real_damping(int pv, double real_damp, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();
            FLP flpdata = new FLP();

            //単位変換
            flpdata.Double2FLP(real_damp);
            //単位変換時の丸め誤差対策
            if (real_damp == 0.1) {
                flpdata.mant[1] = 0xCD;
            }

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xF1;
            tx.cmd[1] = 0x6C;

            tx.cmd[2] = flpdata.exp;
            for (int i = 0; i < 2; i++) {
                tx.cmd[3 + i] = flpdata.mant[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.real_damp = flpdata;
                db_.real_damp_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Real Time Pulse width value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="real_pulse_width">Pulse width config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_real_pulse_width(
                int pv, double real_pulse_width, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();
            FLP flpdata = new FLP();

            //単位変換
            flpdata.Double2FLP(real_pulse_width);
            //単位変換時の丸め誤差対策
            if (real_pulse_width == 0.1) {
                flpdata.mant[1] = 0xCD;
            }

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x34;

            tx.cmd[2] = flpdata.exp;
            for (int i = 0; i < 2; i++) {
                tx.cmd[3 + i] = flpdata.mant[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.real_pulse_width = flpdata;
                db_.real_pulse_width_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Span Unit.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="unit">Span unit config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_span_unit(int pv, byte unit, out ulong status) {

            bool result = false;
            // Request: two command bytes, the unit and a zero byte, length 4.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0xC1;

            tx.cmd[2] = unit;
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.range_unit = unit;
                db_.range_unit_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Span first value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="range1">Range 1 config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_span1_value(int pv, byte[] range1, out ulong status) {

            bool result = false;
            // Request: two command bytes, three bytes and a zero pad, length 6. range1 needs at
            // least 3 entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0x91;

            for(int i=0; i<3; i++) {
                tx.cmd[2+i] = range1[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.range1 = range1;
                db_.range1_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Span second value.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="range2">Range 2 config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_span2_value(int pv, byte[] range2, out ulong status) {

            bool result = false;
            // Request: two command bytes, three bytes and a zero pad, length 6. range2 needs at
            // least 3 entries.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0xA1;

            for(int i=0; i<3; i++) {
                tx.cmd[2+i] = range2[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.range2 = range2;
                db_.range2_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Specific gravity setting value,
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="sg">Specific gravity value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_specific_gravity(int pv, double sg, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();
            FLP flpdata = new FLP();

            //単位変換
            flpdata.Double2FLP(sg);

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x2F;

            tx.cmd[2] = flpdata.exp;
            for (int i = 0; i < 2; i++) {
                tx.cmd[3 + i] = flpdata.mant[i];
            }

            tx.cmd[5] = 0x00;

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.sg = flpdata;
                db_.sg_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Write Unit/Span1/Span2.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="unit">Unit selete</param>
        /// <param name="span">Range config 1</param>
        /// <param name="span2">Range config 2</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool write_unit_span1_span2(
                int pv, byte unit, double span, double span2, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();
            FLP flpdata_span = new FLP();
            FLP flpdata_span2 = new FLP();
    
            //単位変換
            flpdata_span.Double2FLP(span);
            flpdata_span2.Double2FLP(span2);

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB1;
            tx.cmd[1] = 0x22;

            // Request: command, unit at 2, span FLP at 3 to 5, span2 FLP at 6 to 8, length 9. This
            // mirrors the reply layout of read_unit_span1_span2.
            tx.cmd[2] = unit;

            tx.cmd[3] = flpdata_span.exp;
            for (int i = 0; i < 2; i++) {
                tx.cmd[4 + i] = flpdata_span.mant[i];
            }

            tx.cmd[6] = flpdata_span2.exp;
            for (int i = 0; i < 2; i++) {
                tx.cmd[7 + i] = flpdata_span2.mant[i];
            }

            //送信データ長
            tx.length = 0x09;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);

                // データ格納
                db_.span = flpdata_span;
                db_.span2 = flpdata_span2;
                db_.span2_readflg = true;
            }

            return result;
        }

        /// <summary>
        ///  Clear DIO output mode.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool clr_dio_output_mode(int pv, out ulong status) {

            bool result = false;
            // These clear, execute and set commands reply with GS and CS only, so CS is at 18 and
            // nothing is cached.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB7;
            tx.cmd[1] = 0x21;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Clear error History.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool clr_error_history(int pv, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x4E;
            tx.cmd[1] = 0x67;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Clear Ex check mode.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool clr_ex_check_mode(int pv, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB7;
            tx.cmd[1] = 0x2E;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Clear Gain correct mode.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool clr_gain_correct_mode(int pv, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB7;
            tx.cmd[1] = 0x28;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Clear pulse output mode.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool clr_pulse_output_mode(int pv, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB7;
            tx.cmd[1] = 0x2D;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        /// execute_autozero
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool execute_autozero(int pv, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0x75;

            //送信データ長
            tx.length = 0x01;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Execute 10-digit totalizer reset.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool execute_10digits_totalizer_reset(int pv, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB5;
            tx.cmd[1] = 0x31;

            //送信データ長
            tx.length = 0x02;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }
        
        /// <summary>
        ///  Set DIO output mode
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="outputValue">Mode config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool set_dio_output_mode(int pv, byte outputValue, out ulong status) {

            bool result = false;
            // Request: two command bytes, the output value and a zero byte, length 4. The value is
            // not cached.
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB6;
            tx.cmd[1] = 0x21;

            tx.cmd[2] = outputValue;
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Run Ex check mode
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="mode">Mode config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool set_ex_check_mode(int pv ,int mode ,out ulong status) {

            byte pdata = (byte)0x00;

            // Any mode other than 0, 1 or 2 sends 0x00.
            if (mode == 0) {

                // 外部チェック
                pdata = 0x58;
            } else if (mode == 1) {

                // バイパス
                pdata = 0x59;
            } else if (mode == 2) {

                // クリア
                pdata = 0x46;
            }

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB6;
            tx.cmd[1] = 0x2E;

            // コマンド内容
            tx.cmd[2] = pdata;

            // reserved
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Run gain correct mode.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="mode">Mode config value</param>
        /// <param name="wmode">Write type config value</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool set_gain_correct_mode(int pv, int mode, int wmode, out ulong status) {
          
           byte pdata = (byte)0x00;

            // Any mode other than 0, 1 or 2 sends 0x00, the same as mode 0. wmode is used only
            // when mode is 1, and any non-zero wmode selects 0x01.
            if (mode == 0) {
                // 通常
                pdata = 0x00;
            } else if (mode == 1) {

                if (wmode == 0) {

                    // 書き込み(レンジ ゼロ)
                    pdata = 0x02;
                } else {

                    // 書き込み(レンジ １)
                    pdata = 0x01;
                }
            } else if (mode == 2) {

                // クリア
                pdata = 0x04;
            }

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB6;
            tx.cmd[1] = 0x28;

            // コマンド内容
            tx.cmd[2] = pdata;

            // reserved
            tx.cmd[3] = 0x00;

            //送信データ長
            tx.length = 0x04;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Run pulse output mode.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="range">Range config 1</param>
        /// <param name="output">Range config 2</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool set_pulse_output_mode(
                int pv, byte range, double output, out ulong status) {

            // Request: two command bytes, the range byte, the FLP exponent and two mantissa bytes,
            // length 6, with no pad. There is no 0.1 adjustment here.
            FLP flpdata = new FLP();

            //単位変換
            flpdata.Double2FLP(output);

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xB6;
            tx.cmd[1] = 0x2D;

            tx.cmd[2] = range;
            tx.cmd[3] = flpdata.exp;

            for (int i = 0; i < 2; i++) {
                tx.cmd[4 + i] = flpdata.mant[i];
            }

            //送信データ長
            tx.length = 0x06;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }

        /// <summary>
        ///  Perform shipping data recovery.
        /// </summary>
        /// <param name="pv">Pressure IC number</param>
        /// <param name="status">Packet Status*</param>
        /// <returns>Result of communication,if fault return false</returns>
        public bool shipping_data_recovery(int pv, out ulong status) {

            bool result = false;
            SFNTXCMD tx = new SFNTXCMD();

            // コマンド・サブコマンドの設定
            tx.cmd[0] = 0xE5;

            //送信データ長
            tx.length = 0x01;

            // 送受信
            result = base.comm_exec(tx, out status);
            if (result) {
                // GSとCSを更新
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_16, DATA_SIZE_2), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(DATA_INDEX_18, DATA_SIZE_2), 16);
            }

            return result;
        }  

    }

}
