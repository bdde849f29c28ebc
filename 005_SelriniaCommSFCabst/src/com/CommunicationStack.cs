/*
 * Runs request/reply exchanges with a field device over a serial datalink (SfnComm) and keeps a
 * progress window, log and error dialogs in step with them. Device commands are declared abstract
 * for derived classes, and the concrete readers here build an SFNTXCMD and pass it to comm_exec.
 * comm_exec starts the send, pumps the UI while polling sfncomplete, and retries according to the
 * result code. RxComplete receives every reply event and stores it in rxmsg; in DE mode it
 * assembles six-message broadcast batches into dedb and checks their count and XOR checksum before
 * releasing the wait. showProgress has to run before comm_exec because comm_exec advances the
 * progress form, and closeProgress afterwards restores the parent window and may close the port.
 */
using System;
using System.Collections;
using System.Text;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.Comm.SFCabst.com
{
    /// <summary>
    /// 通信スタック情報とAPIの定義をもつ抽象クラスです。
    /// </summary>
    public abstract class CommunicationStack
    {
        /// <summary>読込み1コマンド分のプログレス表示</summary>
        public const int PROGRESS_STATE_SHOW_READ = 1;
        /// <summary>
        /// Field widths in characters of the hex-text reply. Each byte takes two characters, which
        /// is why single-byte fields are 2 wide and are parsed with Convert.ToByte(..., 16). The
        /// 16-character tag therefore yields 8 characters, and an FLP value takes SIZE_FLP_EXP +
        /// SIZE_FLP_MANT = 6 characters.
        /// </summary>
        private const int SIZE_GS = 2;
        private const int SIZE_TYPE_RANGE = 2;
        private const int SIZE_SERIAL_NO = 6;
        private const int SIZE_CONF_DAMP = 2;
        private const int SIZE_TAG = 16;
        private const int SIZE_SW_VER = 2;
        private const int SIZE_MX = 2;
        private const int SIZE_CS = 2;
        private const int SIZE_FT = 2;
        private const int SIZE_UT = 2;
        private const int SIZE_SN = 2;
        private const int SIZE_MT = 2;
        private const int SIZE_FLP_EXP = 2;
        private const int SIZE_FLP_MANT = 4;

        /// <summary>
        /// ベーシックデータベース受信電文のインデックス
        /// </summary>
        private const int RBD_IDX_GS = 16;
        /// <summary>
        /// Offsets follow one another by field width: GS 16 + 2 = 18, type/range 18 + 2 = 20,
        /// serial 20 + 6 = 26, LRV 26 + 6 = 32, SPAN 32 + 6 = 38, damping 38 + 2 = 40, tag 40 + 16
        /// = 56, software version 56 + 2 = 58, then 60 for CS. A reply shorter than 62 characters
        /// makes the StringBuilder.ToString slices in readBasicDatabase throw.
        /// </summary>
        private const int RBD_IDX_TYPE_RANGE = 18;
        private const int RBD_IDX_SERIAL_NO = 20;
        private const int RBD_IDX_LRV = 26;
        private const int RBD_IDX_SPAN = 32;
        private const int RBD_IDX_CONF_DAMP = 38;
        private const int RBD_IDX_TAG = 40;
        private const int RBD_IDX_SW_VER = 56;
        private const int RDB_IDX_MX = 58;
        private const int RBD_IDX_CS = 60;

        /// <summary>
        /// アルタネイティブデータベース受信電文のインデックス
        /// </summary>
        private const int RAD_IDX_GS = 16;
        /// <summary>
        /// Alternate database layout on the same pattern: GS 16, FT 18, UT 20, then three
        /// 6-character FLP values at 22, 28 and 34, SN 40, MT 42, a fourth FLP at 44 and CS at 50,
        /// so a full reply reaches character 52.
        /// </summary>
        private const int RAD_IDX_FT = 18;
        private const int RAD_IDX_UT = 20;
        private const int RAD_IDX_URL = 22;
        private const int RAD_IDX_AUX1 = 28;
        private const int RAD_IDX_LRL = 34;
        private const int RAD_IDX_SN = 40;
        private const int RAD_IDX_MT = 42;
        private const int RAD_IDX_PV1 = 44;
        private const int RAD_IDX_CS = 50;

        /// <summary>
        /// カードバージョン受信電文のインデックス
        /// </summary>
        private const int CARD_VER_IDX_MAJOR = 16;
        /// <summary>
        /// The card version reply carries the major and minor numbers as two hex characters each,
        /// at offsets 16 and 18.
        /// </summary>
        private const int CARD_VER_IDX_MINOR = 18;
        private const int SIZE_CARD_VER = 2;

        /// <summary>
        /// DEブロードキャスト電文の定義
        /// </summary>
        private const int DE_MSG_LENGTH = 28;
        private const int DE_MODE_IDX = 24;
        private const int DE_DATA_IDX = 26;
        private const int DE_DATA_LEN = 2;
        private const int DE_MODE_END = 0xFF;
        private const int DE_BROADCAST_MSG_COUNT = 6;
        private const int DE_BROADCAST_TIMEOUT = 3;

        /// <summary>
        /// 受信結果コード
        /// </summary>
        private const int RX_COMPLETE = 0;
        private const int RX_BUSY = 256;
        private const int RX_DEVICE_STATUS = 512;
        private const int RX_STATUS_ERR = 1024;
        private const int RX_TIMEOUT = 2048;
        private const int RX_COMERR = 4096;
        private const int RX_COMERR_DATA = 8192;

        /// <summary>
        /// 通信モード
        /// </summary>
        private const int COMM_MODE_NORMAL = 0;
        private const int COMM_MODE_DE = 1;

        /// <summary>
        /// 送信完了監視の待ち時間(ms)
        /// </summary>
        private const int WAIT_TIME = 100;
        private const int CHECKUP_WAIT_TIME = 1000;

        /// <summary>
        /// データベース1件分の進捗カウント（255）。
        /// </summary>
        private const int DB_FULLSIZE = 255;

        /// <summary>
        /// プログラム制御画面表部の各種RAM値
        /// </summary>
        private int cmdCount_ = 0;
        /// <summary>
        /// Progress units completed so far. Each successful command adds DB_FULLSIZE, either
        /// through setProgressValue() or at the end of a DE broadcast, and the bar shows
        /// cmdSendCount_ * 100 / cmdCount_.
        /// </summary>
        private int cmdSendCount_ = 0;
        /// <summary>
        /// Exists only between showProgress and closeProgress. The progress setters dereference it
        /// without a check, so comm_exec must not succeed while it is null.
        /// </summary>
        private frmProgress prog_ = null;
        /// <summary>
        /// Bit masks tested in comm_exec on a device status error when judgeErrFlg_ is set. A
        /// status containing every bit of any one mask sets throwErrFlg_ instead of closing the
        /// progress form and showing a dialog.
        /// </summary>
        private long[] throwState_;

        /// <summary>
        /// Target of the parsed read results. closeProgress reads db_.gs, so an instance built with
        /// the parameterless constructor needs a database before progress is closed.
        /// </summary>
        protected SfnDatabase db_ = null;
        /// <summary>
        /// Created with the instance. Both constructors subscribe RxComplete to its event, and that
        /// handler is the only thing that ends the wait loops.
        /// </summary>
        protected SfnComm sfncomm = new SfnComm();
        /// <summary>
        /// Last reply event delivered to RxComplete. It is null until the first reply, which
        /// closeProgress checks before touching the port, and RxComplete may rewrite its RxResult
        /// and RxStatus before comm_exec reads them.
        /// </summary>
        protected RxCompleteEventArgs rxmsg;
        /// <summary>
        /// Communication mode. comm_exec copies it from every reply, and RxComplete uses it to
        /// decide whether a reply ends the wait or belongs to a broadcast.
        /// </summary>
        private int mode_;
        private int deFormat_ = 0;
        /// <summary>
        /// Data chunks still expected in the current broadcast. It is seeded from the index-0 chunk
        /// and decremented for every later chunk, including the end chunk, and a value above zero
        /// at the end marks the batch as a data error.
        /// </summary>
        private int de_dbcnt = 0;
        /// <summary>
        /// Chunk count captured when the broadcast starts. It divides DB_FULLSIZE into equal steps
        /// for the interpolated progress value.
        /// </summary>
        private int de_defcnt = 0;
        /// <summary>
        /// Data chunks handled so far in the current broadcast. It multiplies the per-chunk
        /// progress step.
        /// </summary>
        private int de_proccnt = 0;
        /// <summary>
        /// Running XOR. It is seeded with the count byte of the index-0 chunk and combined with
        /// every later data byte, and it must be zero once the end chunk has arrived.
        /// </summary>
        private byte de_checksum = 0;
        /// <summary>
        /// True from the first broadcast chunk until comm_exec finishes. While it is set,
        /// setProgressValue() adds nothing, because RxComplete has already credited the command,
        /// and a later reply that is not a six-chunk batch counts as a data error.
        /// </summary>
        private bool de_castdataflg = false;
        /// <summary>
        /// Handshake between the waiting loops and RxComplete. A caller clears it before sending
        /// and polls until the handler sets it.
        /// </summary>
        private bool sfncomplete = true;
        /// <summary>
        /// Attempt counter that the retry limits in comm_exec and readCardVersion are compared
        /// against. It is zeroed at the start of each call and incremented after each attempt.
        /// </summary>
        private int sfnreadctr = 0;
        /// <summary>
        /// Window disabled by showProgress(…, true). closeProgress re-enables it only when this is
        /// non-null and then clears it.
        /// </summary>
        private Form parent_ = null;
        /// <summary>
        /// When set, device status errors are matched against throwState_ before any dialog is
        /// shown.
        /// </summary>
        private bool judgeErrFlg_ = false;
        /// <summary>
        /// Cleared at the start of every comm_exec attempt, so after a false return it tells
        /// whether the failure matched a ThrowState mask.
        /// </summary>
        private bool throwErrFlg_ = false;
        /// <summary>
        /// Read by getRetryStatus to stop retrying when status bit 0x00010000 is present.
        /// </summary>
        private bool noResponseNoErrFlg_ = false;
        /// <summary>
        /// Set only when the last comm_exec succeeded. closeProgress writes the status log only in
        /// that case.
        /// </summary>
        private bool communicationResultFlg = false;
        /// <summary>
        /// Broadcast payload keyed by chunk index (boxed int), with the data byte as value.
        /// comm_exec replaces it on every call and RxComplete replaces it at every index-0 chunk,
        /// so it only ever holds the latest command's data.
        /// </summary>
        protected Hashtable dedb;
        /// <summary>
        /// Set by the database readers just before comm_exec and cleared at the end of comm_exec.
        /// In DE mode with this flag false, the first reply ends the wait without any broadcast
        /// handling.
        /// </summary>
        private bool deBroadCastFlg_ = false;

        /// <summary>
        /// Device command API for derived classes. Each method reports success as its return value
        /// and device status through status; the concrete methods at the end of this class follow
        /// the same shape with comm_exec.
        /// </summary>
        public abstract bool readLRVSpan(bool forced, int pv, out ulong status);
        public abstract bool readId(bool forced, int pv, out ulong status);
        public abstract bool readStatus(bool forced, int pv, out ulong status);
        public abstract bool readOutput(int pv, out ulong status, out float output);
        public abstract bool readInput(int pb, out ulong status, out float input);
        public abstract bool readSecondVariable(int pb, out ulong status, out float val);
        public abstract bool readExtSecondVal(int pv, out ulong status, out float output);
        public abstract bool readLowflowCutoff(bool forced, int pv,out ulong status);
        public abstract bool writeLowflowCutoff(int pv, byte lfcm, double lfcv, byte[] lfc_aux_value , out ulong status);
        public abstract bool writeLRVSpan(int pv, double lrv, double span,out ulong status);
        public abstract bool writeId(int pv, String id, out ulong status);
        public abstract bool set_lrv(int pv, out ulong status);
        public abstract bool set_span(int pv, out ulong status);
        public abstract bool correct_input(int pv, out ulong status);
        public abstract bool correct_lrv(int pv, out ulong status);
        public abstract bool correct_span(int pv, out ulong status);
        public abstract bool correct_reset(int pv, out ulong status);
        public abstract bool write_conf_damping(int pv, byte conf_damp, out ulong status);
        public abstract bool write_eu(int pv, byte eu, double eulo, double euhi, out ulong status);
        public abstract bool read_conf_damp(bool forced,int pv, out ulong status);
        public abstract bool read_eu(bool forced,int pv, out ulong status);
        public abstract bool inc_dac_zero_corr(int pv, out ulong status);
        public abstract bool decr_dac_zero_corr(int pv, out ulong status);
        public abstract bool inc_dac_span_corr(int pv, out ulong status);
        public abstract bool decr_dac_span_corr(int pv, out ulong status);
        public abstract bool set_output_mode(int pv, double output, out ulong status);
        public abstract bool clr_output_mode(int pv, out ulong status);
        public abstract bool read_second_variable(int pv, out ulong status, out float val);
        public abstract bool read_de_conf(bool forced, int pv, out ulong status);
        public abstract bool write_de_conf(int pv, byte conf1, out ulong status);
        public abstract bool write_switch_mode(int pv, out ulong status);
        public abstract bool read_output_limit(bool forced, int pv, out ulong status, out float lo, out float hi);
        public abstract bool write_output_limit(int pv, double lo, double hi, out ulong status);
        public abstract bool read_height(bool forced,int pv, bool showErr, out ulong status);
        public abstract bool write_height(int pv, double he, out ulong status);
        public abstract bool read_scr_pad1(bool forced, int pv, out ulong status);
        public abstract bool read_scr_pad2(bool forced, int pv, out ulong status);
        public abstract bool read_scr_pad3(bool forced, int pv, out ulong status);
        public abstract bool read_scr_pad4(bool forced, int pv, out ulong status);
        public abstract bool write_scr_pad1(int pv, String memo, out ulong status);
        public abstract bool write_scr_pad2(int pv, String memo, out ulong status);
        public abstract bool write_scr_pad3(int pv, String memo, out ulong status);
        public abstract bool write_scr_pad4(int pv, String memo, out ulong status);
        public abstract bool write_stt_config(int pv, byte ft, byte sn, out ulong status);
        public abstract bool read_highest_lowest(bool forced, int pv, out ulong status);
        public abstract bool write_ecjt(int pv, out ulong status);
        public abstract bool read_correct_data(bool forced, int pv, out ulong status, out FLP p1, out FLP p2, out FLP p3, out FLP p4, out FLP p5, out float curZero, out int zeroCnt);
        public abstract bool read_status_record(bool forced, int pv, out ulong status, out byte[] record);
        public abstract bool clear_status_record(bool forced, int pv, out ulong status);
        public abstract bool recovery_reset(bool forced, int pv, out ulong status);
        public abstract bool clear_correct_data(out ulong status);
        public abstract bool read_errat0_data(bool forced, int pv, out ulong status, out float curZero);
        public abstract bool read_correct_data_1(bool forced, int pv, out ulong status, out FLP p1);
        public abstract bool read_correct_data_2(bool forced, int pv, out ulong status, out FLP p2);
        public abstract bool read_correct_data_3(bool forced, int pv, out ulong status, out FLP p3);
        public abstract bool read_correct_data_4(bool forced, int pv, out ulong status, out FLP p4);
        public abstract bool read_correct_data_5(bool forced, int pv, out ulong status, out FLP p5);
        public abstract bool writeNVM(int pv, out ulong status, out ulong NVMstatus);

        /// <summary>
        /// プログレスフォームを取得する処理。
        /// </summary>
        /// <value>プログレスフォーム。</value>
        public frmProgress Progress
        {
            // Returns null whenever no progress form is open.
            get
            {
                return prog_;
            }
        }

        /// <summary>
        /// データベースを取得する処理。
        /// </summary>
        /// <value>データベース。</value>
        public SfnDatabase db
        {
            // Returns the database passed to the constructor, or null.
            get
            {
                return db_;
            }
        }

        /// <summary>
        /// RS-232Cポートを取得・設定する処理。
        /// </summary>
        /// <value>RS-232Cポート。</value>
        public Rs232c rs232c
        {
            get
            {
                // Delegates to the datalink's port. showProgress opens it if needed, and
                // closeProgress or the retry paths may close and reopen it.
                return sfncomm.rs232c;
            }
            set
            {
                sfncomm.rs232c = value;
            }
        }

        /// <summary>
        /// 通信モードを取得・設定する。
        /// </summary>
        /// <value>通信モード。</value>
        public int Mode
        {
            // Shares the field that comm_exec overwrites from each reply. Setting it only affects
            // how RxComplete treats the next reply.
            get { return mode_; }
            set { mode_ = value; }
        }

        /// <summary>
        /// DE状態にある機器のフォーマットタイプを取得する処理。
        /// </summary>
        /// <value>DE状態にある機器のフォーマットタイプ。</value>
        public int DEFormat
        {
            // Read-only view of deFormat_.
            get { return deFormat_; }
        }

        /// <summary>
        /// DE状態にある機器から読み込んだデータを取得するメソッド。
        /// </summary>
        /// <value>DE状態にある機器から読み込んだデータ。</value>
        public Hashtable DEdb
        {
            get
            {
                // Returns the table reference itself. It changes whenever another command runs, so
                // a caller that keeps it holds only the result of the last command.
                return dedb;
            }
        }

        /// <summary>
        /// コマンド応答で機器エラーがあった場合の、エラー処理支持フラグを取得・設定するメソッド。
        /// </summary>
        /// <value>機器エラーがあった場合の、エラー処理支持フラグ。</value>
        public bool JudgeErrFlg
        {
            // When true, ThrowState has to be set first, because comm_exec walks
            // throwState_.Length on any device status error.
            get { return judgeErrFlg_; }
            set { judgeErrFlg_ = value; }
        }

        /// <summary>
        /// 処理中断状態を取得・設定するメソッド。
        /// </summary>
        /// <value>処理中断状態。</value>
        public long[] ThrowState
        {
            // Each entry is a bit mask that must be fully contained in the status to count as a
            // match. For example, mask 0x30 matches status 0x31 but not 0x10.
            get { return throwState_; }
            set { throwState_ = value; }
        }

        /// <summary>
        /// 処理中断状態を返すフラグを取得・設定するメソッド。
        /// </summary>
        /// <value>処理中断状態を返すフラグ。</value>
        public bool ThrowErrFlg
        {
            // Cleared by comm_exec on each attempt, so its value is only meaningful right after a
            // comm_exec call returns.
            get { return throwErrFlg_; }
            set { throwErrFlg_ = value; }
        }

        /// <summary>
        /// 機器からの応答がない場合もエラーとしない処理を支持するフラグを取得・設定するメソッド。
        /// </summary>
        /// <value>機器からの応答がない場合もエラーとしない処理を支持するフラグ。</value>
        public bool NoResponseNoErrFlg
        {
            // When true, a status containing bit 0x00010000 is never retried, even if other retry
            // bits are also present.
            get { return noResponseNoErrFlg_; }
            set { noResponseNoErrFlg_ = value; }
        }
        /// <summary>
        /// ブロードキャストフラグを取得・設定するメソッド。
        /// </summary>
        /// <value>ブロードキャストフラグ。</value>
        public bool DeBroadCastFlg
        {
            // Lasts for one command only, since comm_exec clears it before returning.
            get { return deBroadCastFlg_; }
            set { deBroadCastFlg_ = value; }
        }

        /// <summary>
        /// CommunicationStackクラスの新しいインスタンスを初期化します。
        /// </summary>
        public CommunicationStack()
        {
            // Without this subscription sfncomplete would never become true, and every wait loop
            // would spin without end.
            sfncomm.RxComplete += new Datalink.SFNComm.RxCompleteEventHandler(this.RxComplete);
        }

        /// <summary>
        /// CommunicationStackクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="db">データベース</param>
        public CommunicationStack(SfnDatabase db)
        {
            // Same subscription as the other constructor, followed by storing the database the
            // read methods fill.
            sfncomm.RxComplete += new Datalink.SFNComm.RxCompleteEventHandler(this.RxComplete);
            db_ = db;
        }

        /// <summary>
        /// 通信回数を取得するメソッド。
        /// </summary>
        /// <param name="cmdFlag">処理を行うかどうかのフラグ。</param>
        /// <returns>通信回数。</returns>
        public int getProgressCount(Boolean[] cmdFlag)
        {
            // Counts the entries that are false; for example, {true, false, false} gives 2 and an
            // empty array gives 0. The result suits showProgress's cmdCount.
            int cnt = 0;

            for (int i = 0; i < cmdFlag.Length; i++)
            {
                if (cmdFlag[i] == false)
                {
                    cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// プログレスフォームを表示するメソッド。
        /// </summary>
        /// <param name="cmdCount">送信する通信コマンド数。</param>
        public void showProgress(int cmdCount)
        {
            // Total progress units are the command count times DB_FULLSIZE. For example, 4
            // commands give 1020 units, so each successful command moves the bar by 25%.
            ApplicationContext context = ApplicationContext.GetInstance();
            cmdCount_ = cmdCount * DB_FULLSIZE;
            cmdSendCount_ = 0;

            // A new form is created each time. Calling this again without closeProgress leaves the
            // earlier form open.
            prog_ = new frmProgress();
            prog_.comStack = this;
            // The parent is disabled because comm_exec calls Application.DoEvents while waiting,
            // which would otherwise let the user click and type into the window during a transfer.
            // The cast requires the active-window attribute to hold a Form.
            parent_ = (Form)context.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
            parent_.Enabled = false;
            parent_.Update();
            setMenuItemEnabled(parent_, false);
            prog_.Show();
            prog_.Update();

            // Opens the port only when needed, because closeProgress may have closed it after the
            // previous batch.
            if (rs232c.IsOpen == false)
            {
                rs232c.Open();
            }
        }

        /// <summary>
        /// プログレスフォームを表示するメソッド。
        /// </summary>
        /// <param name="cmdCount">送信する通信コマンド数。</param>
        /// <param name="show">表示するかどうか。</param>
        public void showProgress(int cmdCount, bool show)
        {
            // Same setup, but with show false the form is created and stays hidden and parent_ is
            // left unset. The progress setters still work against the hidden form, and
            // closeProgress then has no window to re-enable.
            ApplicationContext context = ApplicationContext.GetInstance();
            cmdCount_ = cmdCount * DB_FULLSIZE;
            cmdSendCount_ = 0;

            prog_ = new frmProgress();
            prog_.comStack = this;
            if (show == true)
            {
                parent_ = (Form)context.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
                parent_.Enabled = false;
                parent_.Update();
                setMenuItemEnabled(parent_, false);
                prog_.Show();
                prog_.Update();
            }

            if (rs232c.IsOpen == false)
            {
                rs232c.Open();
            }
        }

        /// <summary>
        /// プログレスフォームを閉じるメソッド。
        /// </summary>
        public void closeProgress()
        {
            // Logs the current general status byte from db_, but only when the last comm_exec
            // succeeded.
            LogOut log = LogOut.GetInstance();
            log.Status = db_.gs;
            if (communicationResultFlg == true)
            {
                log.write_log_status();
            }
            ApplicationContext context = ApplicationContext.GetInstance();
            // The parent is restored only when showProgress actually displayed the form.
            if (prog_ != null)
            {
                //親フォームを使用可能とする
                if (parent_ != null)
                {
                    parent_.Enabled = true;
                    setMenuItemEnabled(parent_, true);
                    parent_.Refresh();
                    parent_.BringToFront();
                    parent_ = null;
                }

                // The form is hidden, closed and disposed, and the counters are zeroed so that the
                // next showProgress starts from 0%.
                prog_.Visible = false;
                prog_.Close();
                prog_.Dispose();
                cmdCount_ = 0;
                cmdSendCount_ = 0;
                prog_ = null;
            }

            //受信結果がない場合、または機器ステータスエラーの場合、RS-232Cポートをクローズする
            if ((rxmsg == null) || (rxmsg.RxResult == RX_DEVICE_STATUS))
            {
                // Runs when no reply has ever arrived or the last reply was a device status error.
                // After a timeout, busy reply or communication error the port is left open.
                rs232c.Close();
            }
        }

        /// <summary>
        /// メニューバーの活性／非活性を設定するメソッド。
        /// </summary>
        /// <param name="pForm">親フォーム。</param>
        /// <param name="flg">活性／非活性。</param>
        private void setMenuItemEnabled(Form pForm, bool flg)
        {
            // Top-level menu items whose text is blank after trimming are left unchanged. The form
            // must have a main menu, or Menu.MenuItems throws.
            for (int i = 0; i < pForm.Menu.MenuItems.Count; i++)
            {
                if (parent_.Menu.MenuItems[i].Text.Trim().Length > 0)
                {
                    parent_.Menu.MenuItems[i].Enabled = flg;
                }
            }
        }


        /// <summary>
        /// プログレスフォームの通信進捗状況を進めるメソッド。
        /// </summary>
        /// <param name="val">通信の完了上限値。</param>
        public void setProgressValue(int val)
        {
            // The value goes straight to ProgressBar.Value, so it must lie within the bar's
            // minimum and maximum or WinForms throws ArgumentOutOfRangeException.
            prog_.ProgBar.Value = val;

            prog_.Update();
        }

        /// <summary>
        /// プログレスフォームのパーセンテージを進めるメソッド。
        /// </summary>
        public void setProgressValue()
        {
            // Skipped during a DE broadcast because RxComplete has already added DB_FULLSIZE when
            // the batch ended, so the command is not counted twice.
            if (de_castdataflg == false)
            {
                this.cmdSendCount_ += DB_FULLSIZE;
                // Integer arithmetic. With three commands (cmdCount_ 765), the first success gives
                // 255 * 100 / 765 = 33. cmdCount_ must be non-zero, so showProgress has to come
                // first.
                this.prog_.ProgBar.Value = (this.cmdSendCount_ * 100) / this.cmdCount_;

                prog_.Update();
            }
        }

        /// <summary>
        /// バスタイムアウトエラーの場合、プログレスフォームのパーセンテージを巻き戻すメソッド。
        /// </summary>
        public void setAddProgressValue()
        {
            // Takes back exactly one command's worth of progress units. The bar itself is not
            // redrawn until the next setProgressValue.
            this.cmdSendCount_ -= DB_FULLSIZE;
        }

        /// <summary>
        /// 通信を実行するメソッド。
        /// </summary>
        /// <param name="sfntx">通信コマンド。</param>
        /// <param name="status">エラーステータス。</param>
        /// <returns>true:コマンド配信完了、false:コマンド配信失敗。</returns>
        protected bool comm_exec(SfnComm.SFNTXCMD sfntx, out UInt64 status)
        {
            // Sends one command and blocks until RxComplete reports the outcome, retrying per
            // result code. It then either reports the error (dialog, log and closeProgress) or,
            // when the session flag is false, only advances progress. It returns true only when
            // the final result is not one of the error codes, and status carries the device status
            // of the last attempt.
            ApplicationContext context = ApplicationContext.GetInstance();

            // noResetErr defaults to true when the session has no SESSION_COM_ERR attribute.
            bool result = false;
            bool noResetErr = true;
            SessionContext sctx = context.getSession();
            if (sctx.getAttribute(Constant.SESSION_COM_ERR) != null)
            {
                noResetErr = (bool)sctx.getAttribute(Constant.SESSION_COM_ERR);
            }
            ResourceManager rm = (ResourceManager)context.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            LogOut log = LogOut.GetInstance();


            // Timeout text from the system parameters. It falls back to 30 when the parameters are
            // missing, the key is absent (the cast yields null), the text is empty or Int32.Parse
            // fails.
            string to = "30";
            Hashtable sysPrm = (Hashtable)context.getAttribute(Constant.APPLICATION_SYSPRM);
            if (sysPrm != null)
            {
                to = (string)sysPrm[Constant.APPLICATION_COMM_TIMEOUT];
            }
            int timeout;
            if ((to == null) || (to.Equals("")))
            {
                timeout = 30;
            }
            else
            {
                try
                {
                    timeout = System.Int32.Parse(to);
                }
                catch
                {
                    timeout = 30;
                }
            }

            //通信リトライ回数分実行
            sfnreadctr = 0;
            // A fresh table per command keeps broadcast data of an earlier command out of this
            // command's result.
            dedb = new Hashtable();
            bool retryFlg = false;
            // One pass per attempt. retryFlg is set only by the switch below.
            do
            {
                retryFlg = false;

                // 通信部送信時刻を設定する
                //
                this.sfncomm.TimeOut = timeout;
                // The timeout and send time are set anew for every attempt. During a broadcast,
                // RxComplete rewrites both between batches.
                this.sfncomm.SendTime = DateTime.Now;

                // 通信部の送信処理を呼び出す
                //
                sfncomplete = false;
                // Broadcast counters and the per-call flags are cleared on every attempt, so a
                // retried command does not inherit a half-read broadcast or an earlier throw
                // match.
                de_dbcnt = 0;
                de_proccnt = 0;
                de_castdataflg = false;
                this.throwErrFlg_ = false;
                communicationResultFlg = false;
                // Starts the transmission. Its outcome comes back only through the RxComplete
                // event.
                this.sfncomm.CommInit(sfntx);

                // 送信完了の監視を行っている
                //
                do
                {
                    // DoEvents keeps the UI responsive during the wait. The loop ends only once
                    // RxComplete sets sfncomplete, which it does after the final broadcast batch
                    // or immediately for any other reply.
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(WAIT_TIME);
                } while (sfncomplete != true);

                // sfnreadctr is 0 on the first attempt, which bounds the attempts. A timeout is
                // retried once after reopening the port, so at most 2 attempts. A device status is
                // retried up to 3 times (4 attempts) when getRetryStatus accepts it. Communication
                // and data errors are retried twice (3 attempts). Other results end the loop.
                switch (rxmsg.RxResult)
                {
                    case RX_TIMEOUT:  //通信がタイムアウトした場合（1回リトライする）
                        if (sfnreadctr < 1)
                        {
                            rs232c.Close();
                            rs232c.Open();
                            retryFlg = true;
                        }
                        break;

                    case RX_DEVICE_STATUS://機器ステータスエラーの場合（3回リトライする）
                        if (sfnreadctr < 3)
                        {
                            // Assigned here only to feed getRetryStatus; the final value is taken
                            // after the loop.
                            status = rxmsg.RxStatus;
                            if (getRetryStatus((long)status) == true)
                            {
                                retryFlg = true;
                            }
                        }
                        break;

                    case RX_COMERR:   //通信エラーの場合（2回リトライする）
                    case RX_COMERR_DATA:
                        if (sfnreadctr < 2)
                        {
                            retryFlg = true;
                        }
                        break;
                }

                sfnreadctr++;
                sfncomplete = false;
            } while (retryFlg == true);

            // Only that exact value is cleared to 0. A status that also carries other bits is
            // returned unchanged.
            status = rxmsg.RxStatus;
            //(00400000H)が発生しても読み込み可能とする
            if (rxmsg.RxStatus == 0x00400000UL)
            {
                status = 0;
            }
            // Records the mode the device reported, which RxComplete uses on the next reply.
            mode_ = rxmsg.XMode;

            // When the session flag SESSION_COM_ERR is false, errors are not shown to the user.
            // Device status, BUSY, timeout and communication errors then count toward progress and
            // return false, without closing the window.
            if (noResetErr == true)
            {
                //機器ステータスエラーの場合
                if (rxmsg.RxResult == RX_DEVICE_STATUS)
                {
                    // Dialog text built from the status bits, in the "\n\n…\n" format that the
                    // comparison below relies on.
                    String strErrMsg = this.getComErrMsg((long)status, rm);
                    long data = 0;
                    bool throwflg = false;

                    // For example, with throwState_ = {0x30}, status 0x31 matches (0x31 & 0x30 ==
                    // 0x30) and suppresses the dialog, while status 0x10 does not match.
                    if (judgeErrFlg_)
                    {
                        for (int i = 0; i < throwState_.Length; i++)
                        {
                            data = (long)status & throwState_[i];
                            if (data == throwState_[i])
                            {
                                throwflg = true;
                                break;
                            }
                        }
                    }

                    // On a match the progress form stays open and no dialog or log is produced;
                    // the caller sees false with ThrowErrFlg set.
                    if ((judgeErrFlg_ == true) && (throwflg != false))
                    {
                        this.throwErrFlg_ = true;
                    }
                    else
                    {
                        // The progress form is closed before the modal dialog. The equality holds
                        // only when the mask mapped to key 00180 (0x00001000) is the sole reported
                        // bit, and that case gets a short message.
                        closeProgress();
                        if (("\n\n" + rm.GetString("00180") + "\n").Equals(strErrMsg))
                        {
                            log.write_log_communication_error(rm.GetString("00180"));
                            CommonCommand.ErrorMessage(rm.GetString("00180"), "");
                        }
                        else
                        {
                            // The log line uses the comma-separated list from getLogErrMsg and the
                            // ", " form of the detail text. The dialog uses the newline-separated
                            // list and the "\n" form.
                            log.write_log_communication_error(rm.GetString("00125") + " " + this.getLogErrMsg((long)status, rm) + this.getComErrDetailMsg((long)status, rm, 1));
                            CommonCommand.ErrorMessage(rm.GetString("00125") + strErrMsg + this.getComErrDetailMsg((long)status, rm, 0), "");
                        }
                    }
                    result = false;
                }
                else if (rxmsg.RxResult == RX_BUSY)
                {   //BUSYの場合
                    // A busy reply closes the progress form without a log entry or dialog.
                    this.closeProgress();
                    result = false;
                }
                else if (rxmsg.RxResult == RX_TIMEOUT)
                {    //通信がタイムアウトした場合
                    // Timeouts and communication errors share message key 00215, while data errors
                    // use 00216. The log text joins with "\n " and the dialog with "\n\n".
                    this.closeProgress();
                    log.write_log_communication_error(rm.GetString("00125") + "\n " + rm.GetString("00215"));
                    CommonCommand.ErrorMessage(rm.GetString("00125") + "\n\n" + rm.GetString("00215"), "");
                    result = false;
                }
                else if (rxmsg.RxResult == RX_COMERR)
                {   //通信エラー
                    closeProgress();
                    log.write_log_communication_error(rm.GetString("00125") + "\n " + rm.GetString("00215"));
                    CommonCommand.ErrorMessage(rm.GetString("00125") + "\n\n" + rm.GetString("00215"), "");
                    result = false;
                }
                else if (rxmsg.RxResult == RX_COMERR_DATA)
                {   //通信データエラー
                    closeProgress();
                    log.write_log_communication_error(rm.GetString("00125") + "\n " + rm.GetString("00216"));
                    CommonCommand.ErrorMessage(rm.GetString("00125") + "\n\n" + rm.GetString("00216"), "");

                    result = false;
                }
                else
                {
                    // Reached for RX_COMPLETE, RX_STATUS_ERR and any code not listed above.
                    // Setting communicationResultFlg lets closeProgress log the status.
                    setProgressValue();
                    communicationResultFlg = true;
                    result = true;
                }
            }
            else
            {
                // 機器ステータスエラーの場合
                if ((rxmsg.RxResult == RX_DEVICE_STATUS) || (rxmsg.RxResult == RX_BUSY) ||
                    (rxmsg.RxResult == RX_TIMEOUT) || (rxmsg.RxResult == RX_COMERR) ||
                    (rxmsg.RxResult == RX_COMERR_DATA))
                {
                    // communicationResultFlg stays false on these failures, so a later
                    // closeProgress writes no status log.
                    setProgressValue();
                    result = false;
                }
                else
                {
                    setProgressValue();
                    communicationResultFlg = true;
                    result = true;
                }
            }
            // Cleared after every command, so a following command that does not set DeBroadCastFlg
            // is treated as a single reply in DE mode.
            de_castdataflg = false;
            this.DeBroadCastFlg = false;
            return result;
        }

        /// <summary>
        /// 通信完了時の受信処理を行うメソッド。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="e">通信完了時の受信イベント。</param>
        public void RxComplete(object sender, RxCompleteEventArgs e)
        {
            // Handles every reply event from SfnComm. It can rewrite RxResult and RxStatus in
            // place, and it sets sfncomplete on every branch except between broadcast batches.
            ApplicationContext appctx = ApplicationContext.GetInstance();
            LogOut log = LogOut.GetInstance();
            ResourceManager rm = (ResourceManager)appctx.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            SessionContext sctx = appctx.getSession();
            bool noResetErr = true;
            if (sctx.getAttribute(Constant.SESSION_COM_ERR) != null)
            {
                noResetErr = (bool)sctx.getAttribute(Constant.SESSION_COM_ERR);
            }
            // Stored before any checks, so comm_exec always reads the latest event, including any
            // changes made below.
            rxmsg = e;

            int rt = rxmsg.RxResult;
            switch (rt)
            {
                case RX_COMPLETE:
                case RX_STATUS_ERR:

                    // An event reporting success with zero messages is handled in the else branch
                    // at the end.
                    if (rxmsg.NumRxMsg != 0)
                    {
                        // モードをチェックします
                        if (mode_ != COMM_MODE_NORMAL && mode_ != COMM_MODE_DE)
                        {
                            mode_ = rxmsg.XMode;
                        }
                        // The branches are tried in order: normal mode ends the wait; DE mode
                        // without a broadcast request ends it; a DE batch of exactly six messages
                        // is parsed; any other DE reply after a broadcast has started is a data
                        // error; otherwise the reply ends the wait.
                        if (mode_ == COMM_MODE_NORMAL)
                        {       // 通常のデータ
                            this.sfncomplete = true;
                        }
                        else if (mode_ == COMM_MODE_DE && this.DeBroadCastFlg == false)
                        {//ブロードキャスト不要
                            this.sfncomplete = true;
                        }
                        else if (mode_ == COMM_MODE_DE && rxmsg.NumRxMsg == DE_BROADCAST_MSG_COUNT)
                        {//ブロードキャスト受信
                            this.de_castdataflg = true;
                            byte bufval = 0;
                            byte CastDataResult = 0;
                            // Walks RxMsg in 28-character chunks, reading the index and data byte
                            // of each from hex text.
                            for (int i = 0; i < rxmsg.RxMsg.Length; i += DE_MSG_LENGTH)
                            {
                                String RxMsg = rxmsg.RxMsg.ToString(i, DE_MSG_LENGTH);
                                bufval = Convert.ToByte(RxMsg.Substring(DE_MODE_IDX, DE_DATA_LEN), 16);
                                CastDataResult = Convert.ToByte(RxMsg.Substring(DE_DATA_IDX, DE_DATA_LEN), 16);
                                // Index 0 opens a broadcast. For example, a count byte of 3 gives
                                // de_dbcnt 2, de_defcnt 2 and a checksum seed of 3, and it
                                // discards any partly filled table.
                                if (bufval == 0)
                                {//最初の送信
                                    de_dbcnt = CastDataResult - 1;
                                    de_defcnt = de_dbcnt;
                                    de_checksum = CastDataResult;
                                    dedb = new Hashtable();
                                    this.de_proccnt = 0;
                                }
                                else
                                {//途中の送信
                                    // Every non-zero index, including the end marker, counts as
                                    // one data chunk and is stored under its index. A repeated
                                    // index within one broadcast makes Hashtable.Add throw
                                    // ArgumentException.
                                    de_dbcnt--;
                                    de_proccnt++;
                                    dedb.Add((int)bufval, CastDataResult);

                                    //チェックサム計算
                                    de_checksum = (byte)(CastDataResult ^ de_checksum);
                                }
                                // With a count of 3 the sequence is index 0, one further index,
                                // then 0xFF, after which de_dbcnt is 0. sfncomplete reflects the
                                // last chunk of the batch.
                                if (bufval == DE_MODE_END)
                                {//最後の送信
                                    this.sfncomplete = true;
                                }
                                else
                                {//繰返しプログレスバー表示
                                    // Any non-final chunk restarts the wait with the shorter
                                    // broadcast timeout and interpolates progress. For example,
                                    // cmdSendCount_ 0, cmdCount_ 510, de_defcnt 10 and de_proccnt
                                    // 4 give a step of 25.5, then (int)102.0 * 100 / 510 = 20%.
                                    this.sfncomm.SendTime = DateTime.Now;
                                    this.sfncomm.TimeOut = DE_BROADCAST_TIMEOUT;
                                    this.sfncomplete = false;
                                    double SPACE = (double)DB_FULLSIZE / de_defcnt;
                                    int val = (int)(this.cmdSendCount_ + (SPACE * de_proccnt)) * 100 / cmdCount_;
                                    this.setProgressValue(val);
                                }
                            }

                            // Once the end marker has arrived, leftover expected chunks or a
                            // non-zero checksum turn the result into RX_COMERR_DATA, which
                            // comm_exec retries up to twice.
                            if (this.sfncomplete == true)
                            {
                                bool flg = true;
                                if (de_dbcnt > 0)
                                {
                                    rxmsg.RxResult = RX_COMERR_DATA;
                                    flg = false;
                                }
                                else if (de_checksum != 0)
                                {
                                    rxmsg.RxResult = RX_COMERR_DATA;
                                    flg = false;
                                }

                                // A valid broadcast credits one command here. comm_exec's own
                                // setProgressValue() then adds nothing, because de_castdataflg is
                                // still set.
                                if (flg == true)
                                {
                                    this.cmdSendCount_ += DB_FULLSIZE;
                                }
                            }
                        }
                        else if (this.mode_ == COMM_MODE_DE && this.de_castdataflg == true)
                        {//通信チェックで不正ブロードキャスト受信
                            // A reply that is not a six-chunk batch after a broadcast has started
                            // cannot continue it, so the wait ends with a data error.
                            rxmsg.RxResult = RX_COMERR_DATA;
                            sfncomplete = true;
                        }
                        else if (this.mode_ == COMM_MODE_DE && this.de_castdataflg == false)
                        {//通常運用DEモード
                            // DE mode with the broadcast flag requested but not yet started: a
                            // reply of any other size is accepted as an ordinary reply.
                            this.sfncomplete = true;
                        }
                    }
                    else
                    {//NULLデータ対仕様
                        // An empty successful reply is reported as a device status error with
                        // status 0x10, so comm_exec applies the device status retry and error path
                        // to it.
                        rxmsg.RxResult = RX_DEVICE_STATUS;
                        rxmsg.RxStatus = 0x10;
                        this.sfncomplete = true;
                    }
                    break;

                //通信タイムアウト / 通信エラー
                default:
                    // Timeouts, busy replies, device status and communication errors end the wait
                    // at once with their result unchanged.
                    sfncomplete = true;
                    break;
            }
        }

        /// <summary>
        /// 通信エラーメッセージを取得するメソッド。
        /// </summary>
        /// <param name="rxStatus">通信ステータス。</param>
        /// <param name="rm">リソースマネージャー。</param>
        /// <returns>エラーメッセージ。</returns>
        private String getComErrMsg(long rxStatus, ResourceManager rm)
        {
            // Checks all 32 bits from the most significant down. Each mask maps by position to
            // keys 00161..00192, and every matching bit with a non-empty message adds one line.
            // For example, status 0x80000001 yields the texts of 00161 and 00192, and status 0
            // yields just "\n\n".
            StringBuilder strMsg = new StringBuilder("\n\n");
            long[] errStatusList = {
                                    0x80000000L, 0x40000000L, 0x20000000L, 0x10000000L,
                                    0x08000000L, 0x04000000L, 0x02000000L, 0x01000000L,
                                    0x00800000L, 0x00400000L, 0x00200000L, 0x00100000L,
                                    0x00080000L, 0x00040000L, 0x00020000L, 0x00010000L,
                                    0x00008000L, 0x00004000L, 0x00002000L, 0x00001000L,
                                    0x00000800L, 0x00000400L, 0x00000200L, 0x00000100L,
                                    0x00000080L, 0x00000040L, 0x00000020L, 0x00000010L,
                                    0x00000008L, 0x00000004L, 0x00000002L, 0x00000001L };
            String[] strErrMsgList = {
                                    rm.GetString("00161"),
                                    rm.GetString("00162"),
                                    rm.GetString("00163"),
                                    rm.GetString("00164"),
                                    rm.GetString("00165"),
                                    rm.GetString("00166"),
                                    rm.GetString("00167"),
                                    rm.GetString("00168"),
                                    rm.GetString("00169"),
                                    rm.GetString("00170"),
                                    rm.GetString("00171"),
                                    rm.GetString("00172"),
                                    rm.GetString("00173"),
                                    rm.GetString("00174"),
                                    rm.GetString("00175"),
                                    rm.GetString("00176"),
                                    rm.GetString("00177"),
                                    rm.GetString("00178"),
                                    rm.GetString("00179"),
                                    rm.GetString("00180"),
                                    rm.GetString("00181"),
                                    rm.GetString("00182"),
                                    rm.GetString("00183"),
                                    rm.GetString("00184"),
                                    rm.GetString("00185"),
                                    rm.GetString("00186"),
                                    rm.GetString("00187"),
                                    rm.GetString("00188"),
                                    rm.GetString("00189"),
                                    rm.GetString("00190"),
                                    rm.GetString("00191"),
                                    rm.GetString("00192")};
            // A bit whose resource string is null or empty is skipped, so it adds nothing to the
            // message.
            long sndata;
            for (int i = 0; i < errStatusList.Length; i++)
            {
                sndata = rxStatus & errStatusList[i];
                if ((sndata == errStatusList[i]) && (strErrMsgList[i] != null && "".Equals(strErrMsgList[i]) != true))
                {
                    strMsg.Append(strErrMsgList[i] + "\n");
                }
            }

            return strMsg.ToString();
        }

        /// <summary>
        /// 通信リトライエラーか否かを判定するメソッド。
        /// </summary>
        /// <param name="rxStatus">通信ステータス。</param>
        /// <returns>通信リトライエラーを含むならtrue 。</returns>
        private bool getRetryStatus(long rxStatus)
        {
            // Returns true when any of the 15 listed bits is set. For example, 0x00000003 is
            // retried, while a status containing only 0x00100000 is not.
            bool resultFlg = false;
            long[] errStatusList = {
                                    0x00200000L, 0x00080000L, 0x00040000L, 0x00020000L,
                                    0x00010000L, 0x00000200L, 0x00000100L, 0x00000080L,
                                    0x00000040L, 0x00000020L, 0x00000010L, 0x00000008L,
                                    0x00000004L, 0x00000002L, 0x00000001L };
            //応答なしをエラーとしない場合はリトライしない
            if (this.noResponseNoErrFlg_ == true)
            {
                // With NoResponseNoErrFlg set, this bit vetoes the retry even when other retry
                // bits are set. For example, 0x00010001 gives false with the flag and true without
                // it.
                long sndata = rxStatus & 0x00010000L;
                if (sndata == 0x00010000L)
                {
                    return false;
                }
            }

            for (int i = 0; i < errStatusList.Length; i++)
            {
                long sndata = rxStatus & errStatusList[i];
                if (sndata == errStatusList[i])
                {
                    resultFlg = true;
                    break;
                }
            }

            return resultFlg;
        }

        /// <summary>
        /// LOG出力用受信バイト数エラーメッセージを取得するメソッド。
        /// </summary>
        /// <param name="rxStatus">通信ステータス。</param>
        /// <param name="rm">リソースマネージャー。</param>
        /// <returns>LOG出力用受信バイト数エラーメッセージ。</returns>
        private String getLogErrMsg(long rxStatus, ResourceManager rm)
        {
            // Same bit-to-key table as getComErrMsg, but each match is prefixed with ", " and
            // there are no leading newlines. It returns an empty string when nothing matches, and
            // comm_exec appends the result after key 00125 and a space.
            StringBuilder strMsg = new StringBuilder();
            long[] errStatusList = {
                                    0x80000000L, 0x40000000L, 0x20000000L, 0x10000000L,
                                    0x08000000L, 0x04000000L, 0x02000000L, 0x01000000L,
                                    0x00800000L, 0x00400000L, 0x00200000L, 0x00100000L,
                                    0x00080000L, 0x00040000L, 0x00020000L, 0x00010000L,
                                    0x00008000L, 0x00004000L, 0x00002000L, 0x00001000L,
                                    0x00000800L, 0x00000400L, 0x00000200L, 0x00000100L,
                                    0x00000080L, 0x00000040L, 0x00000020L, 0x00000010L,
                                    0x00000008L, 0x00000004L, 0x00000002L, 0x00000001L };
            String[] strErrMsgList = {
                                    rm.GetString("00161"),
                                    rm.GetString("00162"),
                                    rm.GetString("00163"),
                                    rm.GetString("00164"),
                                    rm.GetString("00165"),
                                    rm.GetString("00166"),
                                    rm.GetString("00167"),
                                    rm.GetString("00168"),
                                    rm.GetString("00169"),
                                    rm.GetString("00170"),
                                    rm.GetString("00171"),
                                    rm.GetString("00172"),
                                    rm.GetString("00173"),
                                    rm.GetString("00174"),
                                    rm.GetString("00175"),
                                    rm.GetString("00176"),
                                    rm.GetString("00177"),
                                    rm.GetString("00178"),
                                    rm.GetString("00179"),
                                    rm.GetString("00180"),
                                    rm.GetString("00181"),
                                    rm.GetString("00182"),
                                    rm.GetString("00183"),
                                    rm.GetString("00184"),
                                    rm.GetString("00185"),
                                    rm.GetString("00186"),
                                    rm.GetString("00187"),
                                    rm.GetString("00188"),
                                    rm.GetString("00189"),
                                    rm.GetString("00190"),
                                    rm.GetString("00191"),
                                    rm.GetString("00192")};
            long sndata;
            for (int i = 0; i < errStatusList.Length; i++)
            {
                sndata = rxStatus & errStatusList[i];
                if ((sndata == errStatusList[i]) && (strErrMsgList[i] != null && "".Equals(strErrMsgList[i]) != true))
                {
                    strMsg.Append(", " + strErrMsgList[i]);
                }
            }

            return strMsg.ToString();
        }

        /// <summary>
        /// 通信エラー、再送エラーの詳細メッセージを取得するメソッド。
        /// </summary>
        /// <param name="rxStatus">通信ステータス。</param>
        /// <param name="rm">リソースマネージャー。</param>
        /// <param name="kind">0:画面表示用、それ以外:LOG出力用。</param>
        /// <returns>通信エラー、再送エラーの詳細メッセージ。</returns>
        private String getComErrDetailMsg(long rxStatus, ResourceManager rm, int kind)
        {
            // Every listed bit is also a retry bit in getRetryStatus. The first match returns a
            // separator plus the text of key 00276 once, however many bits match; no match returns
            // an empty string.
            String strMsg = "";

            long[] errStatusList = {
                                    0x00020000L, 0x00000200L, 0x00000100L, 0x00000080L,
                                    0x00000040L, 0x00000020L, 0x00000010L, 0x00000008L,
                                    0x00000004L, 0x00000002L, 0x00000001L };

            for (int i = 0; i < errStatusList.Length; i++)
            {
                long sndata = rxStatus & errStatusList[i];
                if (sndata == errStatusList[i])
                {
                    if (kind == 0)
                    {
                        strMsg = "\n";
                    }
                    else
                    {
                        strMsg = ", ";
                    }

                    strMsg += rm.GetString("00276");
                    break;
                }
            }

            return strMsg;
        }

        /// <summary>
        /// 通信路のポートを開くメソッド。
        /// </summary>
        /// <returns>通信部の開始結果。</returns>
        public int Open()
        {
            // Passes the datalink's start result through unchanged.
            int iResult = sfncomm.StartSFN();

            return iResult;
        }

        /// <summary>
        /// 通信路のポートを閉じるメソッド。
        /// </summary>
        public void Close()
        {
            // Delegates to the datalink, which owns the port.
            sfncomm.CloseSFN();
        }

        /// <summary>
        /// 通信を中止するメソッド。
        /// </summary>
        public void Aborted()
        {
            // Delegates to the datalink. Any reply event it raises still ends the wait loops
            // through RxComplete.
            sfncomm.CommAbort();
        }

        /// <summary>
        /// DEモードを取得する実装メソッド。
        /// </summary>
        /// <param name="mode">DEモード。</param>
        /// <returns>取得成功/失敗を返す。</returns>
        public bool readDEMode(out int mode)
        {
            // Sends the DE mode query once and waits without DoEvents, polling every
            // CHECKUP_WAIT_TIME ms. The timeout and send time are not reset here, so the datalink
            // uses whatever values were set last.
            sfnreadctr = 0;
            bool flg = false;
            do
            {
                flg = false;

                // 通信部の送信処理を呼び出す
                //
                this.sfncomplete = false;
                this.sfncomm.DEMode();

                // 送信完了の監視を行っている
                //
                do
                {
                    System.Threading.Thread.Sleep(CHECKUP_WAIT_TIME);
                } while (this.sfncomplete != true);
                sfnreadctr++;
            }
            while (flg == true);

            // mode is taken from the reply even on failure. Only device status and busy return
            // false, so a timeout or communication error returns true with the mode from that
            // reply.
            mode = this.rxmsg.XMode;
            if ((this.rxmsg.RxResult == RX_DEVICE_STATUS) ||
               (this.rxmsg.RxResult == RX_BUSY))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// カードバージョン情報を読み込む実装メソッド。
        /// </summary>
        /// <param name="version">SFN通信カードバージョン。</param>
        /// <returns>取得成功/失敗を返す。</returns>
        public bool readCardVersion(out String version)
        {
            // Reads the communication card version without a progress form or error dialog.
            sfnreadctr = 0;
            bool flg = false;
            bool result = false;
            byte major = 0;
            byte minor = 0;
            String strMajor = "";
            String strMinor = "";
            version = "";

            //通信リトライ回数分実行
            string to = "30";
            ApplicationContext appCtx = ApplicationContext.GetInstance();
            Hashtable sysPrm = (Hashtable)appCtx.getAttribute(Constant.APPLICATION_SYSPRM);
            if (sysPrm != null)
            {
                to = (string)sysPrm[Constant.APPLICATION_COMM_TIMEOUT];
            }
            int timeout;
            if ((to == null) || (to.Equals("")))
            {
                timeout = 30;
            }
            else
            {
                try
                {
                    timeout = System.Int32.Parse(to);
                }
                catch
                {
                    timeout = 30;
                }
            }

            // Any device status, timeout, communication or data error gets one retry after
            // reopening the port, so there are at most 2 attempts.
            do
            {

                flg = false;

                // 通信部送信時刻を設定する
                //
                this.sfncomm.TimeOut = timeout;
                this.sfncomm.SendTime = DateTime.Now;

                // 通信部の送信処理を呼び出す
                //
                this.sfncomplete = false;
                this.sfncomm.getCardVersion();

                // 送信完了の監視を行っている
                //
                do
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(CHECKUP_WAIT_TIME);
                } while (this.sfncomplete != true);

                switch (rxmsg.RxResult)
                {
                    case RX_DEVICE_STATUS:      // 機器ステータスエラーの場合
                    case RX_TIMEOUT:            // 通信がタイムアウトした場合
                    case RX_COMERR:             // 通信エラーの場合
                    case RX_COMERR_DATA:        // 通信データエラーの場合
                        if (sfnreadctr < 1)
                        {
                            rs232c.Close();
                            rs232c.Open();
                            flg = true;
                        }
                        break;
                }
                sfnreadctr++;
                sfncomplete = false;

            } while (flg == true);

            if ((rxmsg.RxResult == RX_COMPLETE) || (rxmsg.RxResult == RX_STATUS_ERR))
            {
                // For example, characters "01" and "2A" give major 1 and minor 0x2A. Both are
                // formatted as uppercase hex without padding, and only the first digit of the
                // minor is kept, giving "1.2". A minor of 0x05 gives "1.5".
                major = Convert.ToByte(rxmsg.RxMsg.ToString(CARD_VER_IDX_MAJOR, SIZE_CARD_VER), 16);
                minor = Convert.ToByte(rxmsg.RxMsg.ToString(CARD_VER_IDX_MINOR, SIZE_CARD_VER), 16);
                strMajor = major.ToString("X");
                strMinor = minor.ToString("X");
                version = strMajor + "." + strMinor.Substring(0, 1);

                result = true;
            }
            else
            {
                result = false;
            }

            return result;

        }

        /// <summary>
        /// ベーシックデータを読み込む実装メソッド。
        /// </summary>
        /// <param name="forced">強制取得フラグ</param>
        /// <param name="pv">pv番号。</param>
        /// <param name="status">ステータス情報（エラー情報）。</param>
        /// <returns>取得成功/失敗を返す。</returns>
        public bool readBasicDatabase(bool forced, int pv, out ulong status)
        {
            // Requests the broadcast handling in RxComplete, so that in DE mode the database
            // arrives as a series of indexed chunks. The command is the single byte 0x00.
            this.DeBroadCastFlg = true;
            SfnComm.SFNTXCMD sfncomtx = new SfnComm.SFNTXCMD();
            sfncomtx.cmd[0] = 0x00;
            sfncomtx.length = 1;

            bool result = comm_exec(sfncomtx, out status);

            if (result == true)
            {
                    // モードをチェックします
                if (this.rxmsg.XMode == COMM_MODE_DE)
                {
                    // In DE mode the whole broadcast table goes to the database at once. The read
                    // flags below are not set on this path.
                    this.db_.setDatabase(this.dedb);
                }
                else
                {
                    db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RBD_IDX_GS, SIZE_GS), 16);
                    db_.type_range = Convert.ToByte(rxmsg.RxMsg.ToString(RBD_IDX_TYPE_RANGE, SIZE_TYPE_RANGE), 16);
                    // The serial number is kept as its raw six-character text, not converted from
                    // hex.
                    db_.serial_no = rxmsg.RxMsg.ToString(RBD_IDX_SERIAL_NO, SIZE_SERIAL_NO);
                    // Each FLP value is a two-character exponent followed, at offset + 2, by a
                    // four-character mantissa.
                    db_.lrv.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RBD_IDX_LRV, SIZE_FLP_EXP));
                    db_.lrv.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RBD_IDX_LRV + 2, SIZE_FLP_MANT));
                    db_.span.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RBD_IDX_SPAN, SIZE_FLP_EXP));
                    db_.span.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RBD_IDX_SPAN + 2, SIZE_FLP_MANT));
                    db_.conf_damp = Convert.ToByte(rxmsg.RxMsg.ToString(RBD_IDX_CONF_DAMP, SIZE_CONF_DAMP), 16);
                    StringBuilder buf = new StringBuilder();
                    // Eight tag characters, each decoded from two hex digits (for example "41"
                    // gives 'A'). Trailing padding is trimmed.
                    for (int i = 0; i < SIZE_TAG / 2; i++)
                    {
                        buf.Append((char)Convert.ToByte(rxmsg.RxMsg.ToString(RBD_IDX_TAG + (i * 2), 2), 16));
                    }
                    db_.id = buf.ToString().TrimEnd();
                    db_.sw_ver = Convert.ToByte(rxmsg.RxMsg.ToString(RBD_IDX_SW_VER, SIZE_SW_VER), 16);
                    db_.mx = Convert.ToByte(rxmsg.RxMsg.ToString(RDB_IDX_MX, SIZE_MX), 16);
                    db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RBD_IDX_CS, SIZE_CS), 16);

                    // Marks type/range and LRV/SPAN as loaded. The URL branch of readAltDatabase1
                    // depends on type_range.
                    db_.lrv_span_readflg = true;
                    db_.type_range_readflg = true;
                }
            }

            return result;
        }


        /// <summary>
        /// アルタネイティブデータを読み込む実装メソッド。
        /// アルタネイティブデータベースは読み込み領域が２つある為
        /// CP-ADJ接続時には片側読み出し設定される。
        /// </summary>
        /// <param name="forced">強制取得フラグ</param>
        /// <param name="pv">pv番号。</param>
        /// <param name="status">ステータス情報（エラー情報）。</param>
        /// <returns>取得成功/失敗を返す。</returns>
        public bool readAltDatabase1(bool forced, int pv, out ulong status)
        {
            // Command bytes 0xB0 0x02 with the broadcast flag set, so a DE mode device answers
            // with an indexed broadcast like the basic database read.
            this.DeBroadCastFlg = true;
            SfnComm.SFNTXCMD sfncomtx = new SfnComm.SFNTXCMD();
            sfncomtx.cmd[0] = 0xB0;
            sfncomtx.cmd[1] = 0x02;

            sfncomtx.length = 2;

            bool result = comm_exec(sfncomtx, out status);

            if (result == true)
            {
                // モードをチェックします
                if (this.rxmsg.XMode == COMM_MODE_DE)
                {
                    this.db_.setDatabase(this.dedb);
                }
                else
                {
                    db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, SIZE_GS), 16);
                    db_.ft = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_FT, SIZE_FT), 16);
                    db_.ut = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_UT, SIZE_UT), 16);
                    // Marks UT as loaded, but only on the normal (non-DE) path.
                    db_.ut_readflg = true;
                    // URL is taken from the reply only when getTypeRangeOfURL returns "1F".
                    // Otherwise it is rebuilt from db_.get_URL(). That depends on type_range, so the
                    // basic database should be read first.
                    if ("1F".Equals(db_.getTypeRangeOfURL()) == true)
                    {
                        db_.url.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RAD_IDX_URL, SIZE_FLP_EXP));
                        db_.url.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RAD_IDX_URL + 2, SIZE_FLP_MANT));
                    }
                    else
                    {
                        FLP flpconv = new FLP();
                        db_.url = flpconv.Double2FLP(db_.get_URL());
                    }

                    db_.aux1.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RAD_IDX_AUX1, SIZE_FLP_EXP));
                    db_.aux1.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RAD_IDX_AUX1 + 2, SIZE_FLP_MANT));
                    // aux2 is read from the field at RAD_IDX_LRL.
                    db_.aux2.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RAD_IDX_LRL, SIZE_FLP_EXP));
                    db_.aux2.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RAD_IDX_LRL + 2, SIZE_FLP_MANT));

                    db_.sn = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_SN, SIZE_SN), 16);
                    db_.mt = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_MT, SIZE_MT), 16);
                    db_.pv1_spn2.exp = sfncomm.ConvertStrToBytesNum(rxmsg.RxMsg.ToString(RAD_IDX_PV1, SIZE_FLP_EXP));
                    db_.pv1_spn2.mant = sfncomm.ConvertStrToBytesNums(rxmsg.RxMsg.ToString(RAD_IDX_PV1 + 2, SIZE_FLP_MANT));
                    // CS from this reply replaces the value stored by the basic database read.
                    db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_CS, SIZE_CS), 16);
                }
            }

            return result;
        }

        /// <summary>
        /// 出力零点補正を実施する実装メソッド。
        /// </summary>
        /// <param name="pv">pv番号。</param>
        /// <param name="offset">零点補正する際のオフセット値。</param>
        /// <param name="status">ステータス情報（エラー情報）。</param>
        /// <returns>取得成功/失敗を返す。</returns>
        public bool writeOutputZeroCorr(int pv, byte offset, out ulong status)
        {
            // Command 0xC1 followed by the offset byte. No broadcast is requested, so in DE mode
            // the first reply ends the wait.
            SfnComm.SFNTXCMD sfncomtx = new SfnComm.SFNTXCMD();
            sfncomtx.cmd[0] = 0xC1;
            sfncomtx.cmd[1] = offset;

            sfncomtx.length = 2;

            bool result = comm_exec(sfncomtx, out status);

            if (result == true)
            {
                // Only GS and CS are refreshed, taken from the alternate-database offsets 16 and
                // 50, so the reply must reach character 52 or the slice throws.
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_CS, SIZE_CS), 16);
            }

            return result;
        }


        /// <summary>
        /// 出力スパン補正を実施する測定メソッド。
        /// </summary>
        /// <param name="pv">pv番号。</param>
        /// <param name="offset">スパン補正する際のオフセット値。</param>
        /// <param name="status">ステータス情報（エラー情報）。</param>
        /// <returns>取得成功/失敗を返す。</returns>
        public bool writeOutputSpanCorr(int pv, byte offset, out ulong status)
        {
            // Command 0xD1 followed by the offset byte, otherwise identical to
            // writeOutputZeroCorr.
            SfnComm.SFNTXCMD sfncomtx = new SfnComm.SFNTXCMD();
            sfncomtx.cmd[0] = 0xD1;
            sfncomtx.cmd[1] = offset;

            sfncomtx.length = 2;

            bool result = comm_exec(sfncomtx, out status);

            if (result == true)
            {
                // Refreshes only GS and CS, from the same offsets as the zero correction reply.
                db_.gs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_GS, SIZE_GS), 16);
                db_.cs = Convert.ToByte(rxmsg.RxMsg.ToString(RAD_IDX_CS, SIZE_CS), 16);
            }

            return result;
        }
    }
}
