/*
 * Runs request and reply exchanges over an Rs232c port with a text protocol. CommInit clears the
 * reply state and writes a request as hex text with an XOR check byte and CR LF. A worker thread
 * started by StartSFN polls the port and joins text split across reads. On a reply ending in CR LF
 * it parses the hex header, picks a result code and raises RxComplete through OnComplete, which
 * then empties the shared reply buffer. The port is opened through the rs232c property, and the
 * timeout check runs only while SendTime is set; StopSFN pauses polling, CloseSFN ends the thread,
 * and StartSFN resumes or recreates it.
 */
using System;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;

namespace Selrinia.Comm.Datalink.SFNComm
{
     public class SfnComm
    {
        #region Constants

        /// <summary>
        /// Size of each read buffer; also passed to Rs232c, where it sets the XON/XOFF limits to 32
        /// and 96.
        /// </summary>
        private const int RxBufferSize = 128;
        /// <summary>
        /// Poll pauses in milliseconds: 10 between reads while enabled, 1000 while paused, which
        /// bounds how long StartSFN or CloseSFN waits to be noticed.
        /// </summary>
        private const int rxSleepTime = 10;
        private const int rxSleepTimeDisabled = 1000;
        /// <summary>
        /// Real CR and LF characters; RxWorker also uses them as a regex pattern, where they match
        /// literally.
        /// </summary>
        private const string delimiter = "\r\n";

        #endregion

        #region Public Structures

        /// <summary>
        /// Codes returned by StartSFN or carried as RxResult; RxWorker sets exactly one SFN_COMM_
        /// value per reply.
        /// </summary>
        public struct SFNConstants
        {
            public const int SFN_CFCARD_SFNDE  = 0x00;
            public const int SFN_CFCARD_HARTBL = 0x01;
            public const int SFN_PORT_SUCCESS             = 0;
            public const int SFN_PORT_FAIL                = 1;
            public const int SFN_PORT_OBJNOTEXIST         = 2;
            public const int SFN_PORT_PORTALREADYOPEN     = 3;
            public const int SFN_COMM_SUCCESS    = 0x0000;      /* コマンドの実行に成功した */
            public const int SFN_COMM_ABORTED    = 0x0100;      /* ABORTコマンドを受けてアボートした */
            public const int SFN_COMM_FAILUER    = 0x0200;      /* コマンドの実行に失敗した */
            public const int SFN_COMM_RETRY      = 0x0400;      /* リトライ回数を超えた */
            public const int SFN_COMM_TIMEOUT    = 0x0800;      /* タイムアウトした */
            public const int SFN_COMM_CARDFAIL   = 0x1000;      /* SFNDE診断診断に異常発生 */
            public const int SFN_COMM_DEERROR    = 0x2000;      /* SFNDE診断コマンド結果異常発生 */
        }

        /// <summary>
        /// Bit flags of the 24-bit status field that RxWorker parses from a reply header.
        /// </summary>
        public struct SFNCOMMSTATUS
	    {
            public const int SFN_CS_RXPER    = 0x00000001;  /* 受信データ ﾊﾟﾘﾃｨｴﾗｰ   */
            public const int SFN_CS_RXFER    = 0x00000002;  /* 受信データ ﾌﾚｰﾐﾝｸﾞｴﾗｰ */
            public const int SFN_CS_RXNOI    = 0x00000004;  /* 受信データ ﾉｲｽﾞﾀｲﾑｵｰﾊﾞ */
            public const int SFN_CS_RXOER    = 0x00000008;  /* 受信データ ｵｰﾊﾞﾗﾝｴﾗｰ  */
            public const int SFN_CS_ENDARO   = 0x00000010;  /* 受信電文認識の終了     */
            public const int SFN_CS_TXFER    = 0x00000020;  /* 送信データ ﾌﾚｰﾐﾝｸﾞｴﾗｰ */
            public const int SFN_CS_TXNOI    = 0x00000040;  /* 送信データ ﾉｲｽﾞﾀｲﾑｵｰﾊﾞ */
            public const int SFN_CS_TXOER    = 0x00000080;  /* 送信データ ｵｰﾊﾞﾗﾝｴﾗｰ  */
            public const int SFN_CS_ILLRSP   = 0x00000100;  /* HART規定外のﾌﾚｰﾑを受信 */
            public const int SFN_CS_NACK     = 0x00000200;  /* NACK 受信１           */
            public const int SFN_CS_INVREQ   = 0x00000400;  /* 誤った送信電文を検出  */
            public const int SFN_CS_LOCAL    = 0x00001000;  /* ﾛｰｶﾙｻｲﾄを検出         */
            public const int SFN_CS_BUSY     = 0x00002000;  /* BUSY 受信             */
            public const int SFN_CS_MEMWRT   = 0x00004000;  /* 機器のﾒﾓﾘ書込中を検出  */
            public const int SFN_CS_NORESP   = 0x00010000;  /* 回答なし              */
            public const int SFN_CS_UNDIG    = 0x00020000;  /* SFNDEｺﾏﾝﾄﾞ軍           */
            public const int SFN_CS_LOOPV    = 0x00040000;  /* ﾙｰﾌﾟﾊﾞｯｸ ﾚﾍﾞﾙ校正    */
            public const int SFN_CS_LOOPZ    = 0x00080000;  /* ﾙｰﾌﾟﾊﾞｯｸ ｾﾛﾚﾍﾞﾙ校正  */
            public const int SFN_CS_RETRY    = 0x00400000;  /* ﾘﾄﾗｲ回数が定数を超えた */
            public const int SFN_CS_ABORT    = 0x00800000;  /* ｱﾎﾞｰﾄコマンド受信      */
        }
        
        #endregion

        #region Private Structures

        /// <summary>
        /// Single control characters sent raw, not hex-encoded, each followed by CR LF.
        /// </summary>
        private struct SfnControlCommand
        {
            public const string AnaDEModeCheck = "\x09";
            public const string Abort = "\x0C";
            public const string CFCardVersion = "\x0B";
        }


        #endregion

        #region Member
        /// <summary>
        /// Joined lines of the reply under way; written by the worker thread and emptied by
        /// CommInit and OnComplete.
        /// </summary>
        private System.Text.StringBuilder m_rxmsg;

        //受信結果
        private int m_rxresult = 0;

        // Xmode
        private int m_xmode = 0;

        //受信ステータスレジスタ
        private ulong m_rxstatus = 0;

        //受信データサイズ
        private int m_rxmsgsize = 0;

        //送信時間
        private System.DateTime m_sendtime = System.DateTime.MinValue;

        //タイムアウト時間　秒
        private int m_timeout = 0;

        //Rs232c
        private Rs232c m_rs232c;
        //受信がAbortされた
        private bool m_rxAborted = false;
        //受信スレッド
        private Thread rxThread = null;

        //スレッドの有効フラグ
        private bool rxThreadEnabled = false;
        /// <summary>
        /// Set by CloseSFN; the worker leaves at the top of its next loop and then clears it.
        /// </summary>
        private bool rxThreadFinished = false;

        private bool m_fileEnabled = false;
        private string m_fileName = "";

        public System.DateTime SendTime
        {
            get
            {
                return this.m_sendtime;
            }
            set
            {
                this.m_sendtime = value;
            }
        }
        public int TimeOut
        {
            get
            {
                return this.m_timeout;
            }
            set
            {
                this.m_timeout = value;
            }
        }
        public Rs232c rs232c
        {
            get
            {
                return this.m_rs232c;
            }
            set
            {
                this.m_rs232c = value;
            }
        }
        public bool fileEnabled
        {
            get
            {
                return this.m_fileEnabled;
            }
            set
            {
                this.m_fileEnabled = value;
            }
        }
        public string fileName
        {
            get
            {
                return this.m_fileName;
            }
            set
            {
                this.m_fileName = value;
            }
        }

         /// <summary>
         /// CommInit sends the first length bytes of cmd, so length may not exceed 256.
         /// </summary>
         public class SFNTXCMD
         {
             public int length;
             public byte[] cmd = new byte[256];
         }

        /// <summary>
        /// RxCompleteイベントの定義
        /// メッセージを受信した時に、イベント発生
        /// </summary>
         public event RxCompleteEventHandler RxComplete;
         #endregion

        #region Constructor



        public SfnComm()
        {
            InitializeComponent();
            // Open later replaces this port name with the card's active port.
            this.rs232c = new Rs232c("COM" + 0, 9600, RxBufferSize);
            m_rxmsg = new System.Text.StringBuilder();
        }
        #endregion
        #region Methods

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// 受信用スレッド
        /// </summary>
        private void RxWorker()
        {
            Assembly assembly = this.GetType().Assembly;

            // 受信用データ（文字列）
            string str = "";

            // 受信用データ（バイト数）
            byte[] bytes = new byte[RxBufferSize];

            // Set when a read leaves the joined text ending in CR LF, and cleared again in the
            // same loop pass.
            bool recvDone = false;

            try
            {
                while(true)
                {
                    if (this.rxThreadFinished)
                    {
                        break;
                    }

                    // 受信スレッドが使用可能か？
                    if (this.rxThreadEnabled)
                    {
                        // A fresh zero-filled buffer each pass, so ChopBytes can cut it back to
                        // the bytes ReadFile filled; a read of nothing but zero bytes gives null
                        // and a 100 ms pause.
                        bytes = new byte[RxBufferSize];

                        if (this.rs232c.ReadBytes(ref bytes) == true)
                        {
                            //文字列に変換
                            bytes = this.ChopBytes(bytes);

                            // メッセージ未受信
                            if (bytes == null)
                            {
                                Thread.Sleep(100);
                                continue;
                            }

                            // Each byte becomes the char with the same code; a line split across
                            // reads joins here until a delimiter arrives.
                            str = str + ConvertBytesToStr(bytes, bytes.Length);

                            // 終端文字？
                            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(str, delimiter);

                            if (m.Success == true)
                            {
                                // Every piece but the last is a full line, appended to m_rxmsg
                                // with no separator. The last piece is empty when the text ended
                                // in CR LF, which completes the reply; otherwise it is a partial
                                // line kept for the next read. Example: "0300\r\n0000" appends
                                // "0300" and keeps "0000".
                                string[] splitted = System.Text.RegularExpressions.Regex.Split(str, delimiter);
                                for(int i = 0; i < splitted.Length; i++)
                                {
                                    // 終端文字で区切られた行
                                    if (i < splitted.Length - 1)
                                    {
                                        this.PrintMessage(splitted[i]); //文字表示
                                        m_rxmsg.Append(splitted[i]);
                                    }
                                    // 終端文字→最終受信
                                    else if(str.EndsWith(delimiter) == true)
                                    {
                                        this.PrintMessage(splitted[i]); //文字表示
                                        str = "";
                                        recvDone = true;
                                    }
                                    else
                                    {
                                        str = splitted[i];
                                    }
                                }
                            }
                        }
                        else if (this.m_sendtime != DateTime.MinValue)
                        {
                            //時間のチェック
                            if ((DateTime.Now - m_sendtime).TotalSeconds >= this.m_timeout)
                            {
                                // Only reads that return nothing reach this check, so with TimeOut
                                // 5 the event fires at the first empty read 5 or more seconds
                                // after SendTime. Clearing SendTime keeps it from firing again,
                                // and the event carries any partial text.
                                this.m_sendtime = System.DateTime.MinValue;
                                this.m_rxresult = Selrinia.Comm.Datalink.SFNComm.SfnComm.SFNConstants.SFN_COMM_TIMEOUT;
                                RxCompleteEventArgs timeoutArgs = new RxCompleteEventArgs(m_rxresult, m_xmode, m_rxstatus, m_rxmsgsize, m_rxmsg);
                                this.OnComplete(timeoutArgs);
                            }
                        }

                        if (recvDone == true)
                        {
                            // Clearing SendTime ends the timeout check for this reply.
                            this.m_sendtime = System.DateTime.MinValue;
                            // Header layout, all hex: 2 chars of mode byte, 6 chars of status, 8
                            // chars of length, then 2 chars per payload byte. A message shorter
                            // than 16 chars skips this parse and fails the size check below.
                            if (m_rxmsg.Length >= 16)
                            {
                                // Example: "03000000000000020A0B" gives xmode 3, status 0 and size
                                // 2. Text that is not hex throws here and ends in the catch below
                                // as a failure. A reply under 16 chars keeps xmode from an earlier
                                // reply, since CommInit resets only status and size.
                                m_xmode = Convert.ToByte(m_rxmsg.ToString(0, 2), 16) & 0x3;
                                m_rxstatus = Convert.ToUInt32(m_rxmsg.ToString(2, 6), 16);
                                m_rxmsgsize = Convert.ToInt32(m_rxmsg.ToString(8, 8), 16);
                            }

                            // CommAbort命令により中断
                            if (this.m_rxAborted)
                            {
                                // An abort sent since the last CommInit outranks whatever the
                                // reply holds.
                                m_rxresult = SFNConstants.SFN_COMM_ABORTED;
                            }
                            else
                            {
                                // 受信サイズの実受信サイズチェック
                                int check_size = 0;
                                bool check_ok = false;
                                if (m_rxmsg != null && m_rxmsg.Length >= 16)
                                {
                                    // Integer division: the example's 20 chars give (20 − 16) / 2
                                    // = 2, matching its size; an odd 21 chars also give 2.
                                    check_size = (m_rxmsg.Length - 16) / 2;
                                    if (check_size == m_rxmsgsize)
                                    {
                                        check_ok = true;
                                    }
                                }
                                // Status 0 is success and exactly SFN_CS_RETRY is a retry; any
                                // other value, including the retry bit with other bits, is a
                                // failure.
                                if (check_ok)
                                {
                                    // 結果、無エラー
                                    if (this.m_rxstatus == 0)
                                    {
                                        this.m_rxresult = SFNConstants.SFN_COMM_SUCCESS;
                                    }
                                    else
                                    // リトライエラー
                                    if (this.m_rxstatus == (uint)SFNCOMMSTATUS.SFN_CS_RETRY)
                                    {
                                        this.m_rxresult = SFNConstants.SFN_COMM_RETRY;
                                    }
                                    else
                                    {

                                        // 結果、エラー
                                        this.m_rxresult = SFNConstants.SFN_COMM_FAILUER;
                                    }
                                }
                                else
                                {
                                    // 結果、受信サイズ異常
                                    this.m_rxresult = SFNConstants.SFN_COMM_CARDFAIL;
                                }
                            }

                            RxCompleteEventArgs arg = new RxCompleteEventArgs(m_rxresult, m_xmode, m_rxstatus, m_rxmsgsize, m_rxmsg);
                            this.OnComplete(arg);

                            recvDone = false;
                        }

                        Thread.Sleep(SfnComm.rxSleepTime);
                    }
                    else
                    {
                        Thread.Sleep(SfnComm.rxSleepTimeDisabled);
                    }
                } // while
            }
            catch (Exception e)
            {
                this.PrintError(e.ToString());
                // The reply under way ends as a failure, so the waiting caller is released.
                this.m_sendtime = System.DateTime.MinValue;
                this.m_rxresult = SFNConstants.SFN_COMM_FAILUER;
                this.OnComplete(new RxCompleteEventArgs(m_rxresult, m_xmode, m_rxstatus, m_rxmsgsize, m_rxmsg));
            }
            finally
            {
                // When the thread ends, an exit by exception starts a new thread through
                // StartSFN, so receiving goes on. A requested close re-arms the finish flag.
                this.rxThread = null;

                if (this.rxThreadFinished == false)
                {
                    this.StartSFN();
                }
                else
                {
                    this.rxThreadFinished = false;
                }
            }
        }
        
        /// <summary>
        /// 表示
        /// </summary>
        /// <param name="formmsg"></param>
        /// <param name="args"></param>
        private void PrintMessage(string formmsg, params object[] args)
        {
            // The formatted text is dropped, so nothing is shown. Received lines pass through here
            // as format strings, so a line with an unmatched brace throws FormatException.
            string msg = String.Format(formmsg, args);
        }

        /// <summary>
        /// エラー表示
        /// </summary>
        /// <param name="formmsg"></param>
        /// <param name="args"></param>
        private void PrintError(string formmsg, params object[] args)
        {
            PrintMessage("Error: " + formmsg, args);
        }

        /// <summary>
        /// バイト配列からnullを削除した結果を返す
        /// </summary>
        /// <param name="bytes">文字列の入ったデータ配列</param>
        /// <returns>null削除後のデータ配列</returns>
        private byte[] ChopBytes(byte[] bytes)
        {
            // Counts zero bytes from the end and returns a copy without them, or null for an
            // all-zero or empty array: {0x41, 0x42, 0, 0} gives {0x41, 0x42}.
            int count = 0;

            for (int i = bytes.Length; i > 0; i--)
            {
                if (bytes[i - 1] != 0)
                {
                    break;
                }
                count++;
            }

            if (count < bytes.Length)
            {
                byte[] newBytes = new byte[bytes.Length - count];
                System.Array.Copy(bytes, 0, newBytes, 0, bytes.Length - count);
                return newBytes;
            }
            return null;
        }

        /// <summary>
        /// 文字列からバイト配列に変換する
        /// </summary>
        /// <param name="str">変換対象の文字列</param>
        /// <returns>変換結果（バイト配列）</returns>
        private byte[] ConvertStrToBytes(String str)
        {
            // Keeps the first byte of each char's two-byte BitConverter form, its low 8 bits on a
            // little-endian host, so "\x0C\r\n" becomes {0x0C, 0x0D, 0x0A}, one byte per char.
            byte[][] bbytes = new byte[str.Length][];

            byte[] cvBytes = new byte[str.Length];
            char[] tmpChars = str.ToCharArray();

            int num = 0;
            for (int j = 0; j < tmpChars.Length; j++)
            {
                bbytes[j] = BitConverter.GetBytes(tmpChars[j]);
    
                for (int i = 0; i < bbytes[j].Length - 1; i++)
                {
                    cvBytes[num + i] = bbytes[j][i];
                }
                num = num + bbytes[j].Length - 1;
            }
            return cvBytes;
        }

        /// <summary>
        /// バイト配列から文字列に変換する
        /// </summary>
        /// <param name="bytes">変換対象のバイト配列</param>
        /// <returns>変換結果（文字列）</returns>
        private string ConvertBytesToStr(byte[] bytes, int length)
        {
            // Maps each byte 0–255 to the char with the same code, undoing ConvertStrToBytes for
            // chars below 256.
            char[] chars = new char[length];
            for (int i = 0; i < length; i++)
            {
                chars[i] = Convert.ToChar(bytes[i]);
            }
            string str = new string(chars);
            return str;
        }

        /// <summary>
        /// 受信用スレッドを開始する
        /// </summary>
        public int StartSFN()
        {
            Assembly assembly = this.GetType().Assembly;

            // Returns SFN_PORT_OBJNOTEXIST with no port object, SFN_COMM_SUCCESS once the worker
            // is running or re-enabled, and 1 if starting the thread throws.
            if (this.rs232c == null)
            {
                return SFNConstants.SFN_PORT_OBJNOTEXIST;
            }
            try
            {
                // A close asked for just before keeps the thread that has not yet ended, so
                // receiving goes on instead of ending with it.
                this.rxThreadFinished = false;
                // rxThreadが生成されていないか?
                if (this.rxThread == null)
                {
                    // Commオブジェクトの初期化完了後に、受信用スレッドを起動する
                    this.rxThreadEnabled = true;
                    this.rxThread = new Thread(new ThreadStart(this.RxWorker));
                    this.rxThread.Priority = ThreadPriority.AboveNormal;
                    this.rxThread.Start();
                }
                else
                {
                    // A worker paused by StopSFN sees this within its one-second sleep; RxWorker
                    // sets rxThread to null when it ends, so the next call starts a new thread.
                    this.rxThreadEnabled = true;
                }

                return SFNConstants.SFN_COMM_SUCCESS;
            }
            catch (Exception e)
            {
                PrintError(e.ToString());
                return (1);
            }
        }

        /// <summary>
        /// Only clears the enabled flag: the worker keeps running, sleeping a second per loop, and
        /// may still be mid-read after the 1 ms pause. The port stays open.
        /// </summary>
        public void StopSFN()
        {
            if (this.rs232c == null)
            {
                return;
            }
            try
            {
                this.rxThreadEnabled = false;
            }
            catch (Exception e)
            {
                this.PrintMessage(e.ToString());
            }
            // 0.001秒待つ
            System.Threading.Thread.Sleep(1);
        }

        /// <summary>
        /// The worker ends at the top of its next loop, which can take up to a second while paused;
        /// the port is not closed here.
        /// </summary>
        public void CloseSFN()
        {
            if (this.rs232c == null)
            {
                return;
            }
            try
            {
                this.rxThreadFinished = true;
            }
            catch (Exception e)
            {
                this.PrintMessage(e.ToString());
            }
        }

        /// <summary>
        /// Example: cmd {0x01, 0x02, 0x03} with length 3 has XOR 0x00 and goes out as the ASCII
        /// text "01020300" and CR LF. SendTime is not set here, and nothing is sent unless the port
        /// is open.
        /// </summary>
        public void CommInit(SFNTXCMD sfntx)
        {
            //初期化設定           
            this.m_rxstatus = 0;
            this.m_rxmsgsize = 0;

            //受信バッファクリア
            m_rxmsg.Remove(0, m_rxmsg.Length);
            this.m_rxAborted = false;

            //送信バッファ作成
            int length = sfntx.length;
            byte[] bytes = new byte[length + 3];
            ulong BCC = 0;
            int i;
            for (i = 0; i < length; i++)
            {
                bytes[i] = sfntx.cmd[i];
                BCC ^= bytes[i];
            }
            // Post-increment puts BCC right after the command bytes and makes length count it;
            // ConvertByteNumToStr reads only that many, so the array's last two slots are never
            // sent.
            bytes[length++] = (byte)(BCC);

            string order = ConvertByteNumToStr(bytes, length);

            // Unescape leaves the delimiter as it is, since it holds real CR LF and no backslash.
            bytes = (ConvertStrToBytes(order + System.Text.RegularExpressions.Regex.Unescape(delimiter)));

            bytes = this.ChopBytes(bytes);

            //送信
            if (this.rs232c != null && this.rs232c.IsOpen == true)
            {
                this.rs232c.WriteBytes(bytes);
            }
            return;
        }
        /// <summary>
        /// The flag is set before sending, so a reply finishing afterwards reports SFN_COMM_ABORTED
        /// until CommInit clears it.
        /// </summary>
        public void CommAbort()
        {
            this.m_rxAborted = true;

            byte[] bytes = ConvertStrToBytes(System.Text.RegularExpressions.Regex.Unescape(SfnControlCommand.Abort) + System.Text.RegularExpressions.Regex.Unescape(delimiter));
            bytes = this.ChopBytes(bytes);

            //送信
            if (this.rs232c != null && this.rs232c.IsOpen == true)
            {
                this.rs232c.WriteBytes(bytes);
            }
        }
        /// <summary>
        /// Sends one raw control character and CR LF without touching the reply state; a reply goes
        /// through the worker like any other.
        /// </summary>
        public void DEMode()
        {
            byte[] bytes = ConvertStrToBytes(System.Text.RegularExpressions.Regex.Unescape(SfnControlCommand.AnaDEModeCheck) + System.Text.RegularExpressions.Regex.Unescape(delimiter));
            bytes = this.ChopBytes(bytes);

            //送信
            if (this.rs232c != null && this.rs232c.IsOpen == true)
            {
                this.rs232c.WriteBytes(bytes);
            }
        }
        /// <summary>
        /// Same framing as DEMode with a different control character.
        /// </summary>
        public void getCardVersion()
        {
            byte[] bytes = ConvertStrToBytes(System.Text.RegularExpressions.Regex.Unescape(SfnControlCommand.CFCardVersion) + System.Text.RegularExpressions.Regex.Unescape(delimiter));
            bytes = this.ChopBytes(bytes);

            //送信
            if (this.rs232c != null && this.rs232c.IsOpen == true)
            {
                this.rs232c.WriteBytes(bytes);
            }
        }
        /// <summary>
        /// CFカードに書き込まれているIDを読み出す
        /// </summary>
        /// <returns>成功: CFカードが持つID.　失敗: "Failure"</returns>
        public string GetCFCardID()
        {
            if (this.rs232c != null)
            {
                // カードからIDを取得する処理
                return (this.rs232c.strCurrentCardName());
            }
            else
            {
                // Rs232cが無い場合はFailureを返す。
                return ("Failure");
            }
        }

        /// <summary>
        /// 機能：文字列からバイト配列に変換する
        /// 引数：str  変換対象の文字列
        /// 戻値：変換結果（先頭バイト）
        /// </summary>
        public byte ConvertStrToBytesNum(string str)
        {
            // Parses two hex digits at a time, spaces around a pair allowed, and returns only the
            // first byte: "0A1B" gives 0x0A. An odd-length string makes the last Substring throw,
            // and an empty one fails on cvBytes[0].
            byte[] cvBytes = new byte[str.Length];
            string strbyte;
            int num = 0;

            for (int j = 0; j < str.Length; j = j + 2)
            {
                strbyte = str.Substring(j, 2);
                cvBytes[num] = byte.Parse(strbyte, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowHexSpecifier);
                num++;
            }
            return cvBytes[0];
        }
        /// <summary>
        /// 機能：文字列からバイト配列に変換する
        /// 引数：str  変換対象の文字列
        /// 戻値：変換結果（バイト配列）
        /// </summary>
        public byte[] ConvertStrToBytesNums(string str)
        {
            // Returns the whole array, str.Length long with only its first half filled: "0A1B"
            // gives {0x0A, 0x1B, 0, 0}.
            byte[] cvBytes = new byte[str.Length];
            string strbyte;
            int num = 0;

            for (int j = 0; j < str.Length; j = j + 2)
            {
                strbyte = str.Substring(j, 2);
                cvBytes[num] = byte.Parse(strbyte, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowHexSpecifier);
                num++;
            }
            return cvBytes;
        }

        /// <summary>
        /// 機能：文字列からバイト配列に変換する
        /// 引数：str  変換対象の文字列
        /// 戻値：変換したバイト数
        /// </summary>
        public int ConvertStrToBytesNum(string str, ref byte data)
        {
            // Returns the pair count and puts the first parsed byte in data.
            byte[] cvBytes = new byte[str.Length];
            string strbyte;
            int num = 0;

            for (int j = 0; j < str.Length; j = j + 2)
            {
                strbyte = str.Substring(j, 2);
                cvBytes[num] = byte.Parse(strbyte, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowHexSpecifier);
                num++;
            }
            data = cvBytes[0];
            return (num);
        }

        /// <summary>
        /// 機能：文字列からバイト配列に変換する
        /// 引数：str  変換対象の文字列
        /// 戻値：変換したバイト数
        /// </summary>
        public int ConvertStrToBytesNum(string str, ref byte[] bytes)
        {
            // Copies the parsed bytes to the front of the caller's array, which must hold at least
            // str.Length / 2 bytes.
            byte[] cvBytes = new byte[str.Length];
            string strbyte;
            int num = 0;

            for (int j = 0; j < str.Length; j = j + 2)
            {
                strbyte = str.Substring(j, 2);
                cvBytes[num] = byte.Parse(strbyte, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowHexSpecifier);
                num++;
            }
            for(int k=0;k<num;k++)
            {
                bytes[k] = cvBytes[k];
            }
            return (num);
        }

        /// <summary>
        /// バイト配列から文字列に変換する
        /// </summary>
        /// <param name="bytes">変換対象のバイト配列</param>
        /// <returns>変換結果（文字列）</returns>
        public string ConvertByteNumToStr(byte[] bytes, int length)
        {
            // Two uppercase hex digits for each of the first length bytes: {0x0A, 0xFF} gives
            // "0AFF".
            string str = "";
            for (int i = 0; i < length; i++)
            {
                str = str + bytes[i].ToString("X2");
            }
            return str;
        }



        /// <summary>
        /// Handlers run on the calling thread, the worker for replies and timeouts. The reply
        /// buffer is emptied only when a handler is attached; with none, the text stays until
        /// CommInit.
        /// </summary>
        protected virtual void OnComplete(RxCompleteEventArgs e)
        {

            if (RxComplete != null)
            {
                // 受信処理設定プロパティのイベントハンドラに処理を設定
                RxComplete(this, e);
                if (m_rxmsg.Length != 0)
                {
                    m_rxmsg.Remove(0, m_rxmsg.Length);
                }
            }
            
        }

        #endregion
    }
}
