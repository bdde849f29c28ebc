/*
 * Shows a full-screen status list for the parent StatusForm. On load it sets the captions from the
 * resource manager and the session user name, and records the previous active window so the Closed
 * handler can restore it. It then asks the parent to collect data: on success it lists the
 * non-null status strings and logs all of them, and on failure it starts a timer whose tick closes
 * the form. getStatusMsg builds a status list from a comma-separated file by chaining
 * OpenFileLine, getMessage and stringTokenizer. The Help button delegates to the parent form, and
 * menuBase_ adds the shared menu bar.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Resources;

namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// Status を表示するフォームです。
	/// </summary>
	public class frmStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label lblUser;

		private Selrinia.Comm.SFCabst.SessionContext session_;

        /// <summary>
        /// Source of the status data (collectdata, getStatus) and of the manual display used by the
        /// Help button.
        /// </summary>
        private Selrinia.Comm.SFCabst.form.StatusForm form; // 親フォーム

        private ResourceManager rm;  // リソースマネージャ
        private bool iniFlag_ = false;

        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Active window that was registered before this form; frmStatus_Closed puts it back.
        /// </summary>
        private System.Windows.Forms.Form prev_;
        private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
        /// <summary>
        /// Created with this form, so its constructor needs the application's session and factory
        /// to exist already.
        /// </summary>
        private Selrinia.Comm.SFCabst.form.menuBase menuBase_ = new Selrinia.Comm.SFCabst.form.menuBase();

		/// <summary>
		/// frmStatus クラスのコンストラクタです。
		/// </summary>
		public frmStatus(Selrinia.Comm.SFCabst.form.StatusForm _form)
		{
			// Fetched before InitializeComponent because setCaption, run from Load, reads every
			// caption through rm.
			rm = (ResourceManager) app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG);  //リソース
            this.form = _form;
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            // Runs after this form's own InitializeComponent; it attaches the shared menu bar to
            // this form and fills in its captions.
            this.menuBase_.InitializeComponent(this);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.timer1 = new System.Windows.Forms.Timer();
            this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.lblUser);
            this.panel1.Size = new System.Drawing.Size(240, 24);
            this.lblTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblTitle.Location = new System.Drawing.Point(0, 8);
            this.lblTitle.Size = new System.Drawing.Size(136, 16);
            this.lblTitle.Text = "lblTitle";
            this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(140, 8);
            this.lblUser.Size = new System.Drawing.Size(100, 16);
            this.lblUser.Text = "lblUser";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnBack.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnBack.Location = new System.Drawing.Point(0, 240);
            this.btnBack.Size = new System.Drawing.Size(48, 24);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnHelp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnHelp.Location = new System.Drawing.Point(214, 27);
            this.btnHelp.Size = new System.Drawing.Size(16, 24);
            this.btnHelp.Text = "？";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.listBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.listBox1.Location = new System.Drawing.Point(0, 56);
            this.listBox1.Size = new System.Drawing.Size(240, 171);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.Text = "frmStatus";
            this.GotFocus += new System.EventHandler(this.frmStatus_GotFocus);
            this.Load += new System.EventHandler(this.frmStatus_Load);
            this.Closed += new System.EventHandler(this.frmStatus_Closed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmStatus_Paint);

		}
		#endregion

		/// <summary>
		/// Loadイベント
		/// </summary>
		private void frmStatus_Load(object sender, System.EventArgs e)
		{
			//Caption設定
			setCaption();
			// Moves the current foreground window to the origin at 240 by 320.
			Selrinia.Comm.SFCabst.form.OperateWindow.InitWindow2(0,0,240,320);
            
            // Window状態変更前に接続されているWindowをバックアップしておく。
            prev_ = (System.Windows.Forms.Form)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_ACTIVEWINDOW);
            // Registers this form as the active window, replacing prev_ until the form closes.
            app_.setAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_ACTIVEWINDOW, this);

			// status画面情報を取得する
			if (form.collectdata())
			{
                ArrayList  msgdat = form.getStatus();

                // getStatus may return null; the form then shows an empty list, and writeLog logs
                // an empty string.
                if (msgdat != null)
                {
                    for (int p = 0; p < msgdat.Count ; p++)
                    {
                        // Null entries are skipped in the list but still reach writeLog, where
                        // they add nothing between the separators.
                        if (msgdat[p] != null)
                            listBox1.Items.Add((String)msgdat[p]);
                    }
                }
                //Log書き込み
                writeLog(msgdat);
            }
            else
            {
                // When collection fails, the form stays only until the first timer tick, which
                // closes it.
                timer1.Enabled = true;
               
            }
			// Taking focus raises GotFocus, which reapplies the full-screen layout.
			this.Focus();
		}

		/// <summary>
		/// btnBackClickイベント
		/// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
		{
			// Cancel tells a caller that used ShowDialog that the user went back.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();	
		}
		
	
		/// <summary>
		/// Captionを設定するメソッドです。
		/// </summary>
		private void setCaption()
		{
            this.lblTitle.Text = rm.GetString("00067");		// ｽﾃｰﾀｽ情報

            this.btnHelp.Text = rm.GetString("00115");			// ﾍﾙﾌﾟ
            this.btnBack.Text = rm.GetString("00065");			// 戻る

			// 操作者名・サイト名を設定します。
			session_ = app_.getSession();

			// With no session, lblUser keeps its designer text.
			if (session_ != null)
			{				
				this.lblUser.Text = (String)session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_USERNAME);
			}

		}

		/// <summary>
		/// status情報をファイルより取得する
		/// </summary>
		public ArrayList getStatusMsg( String filePath )
		{
			ArrayList  lstStatus = new ArrayList();

			// 渡されてきたファイル名の行データを取得する
			ArrayList  alStatus = OpenFileLine(filePath);

			// 行データのメッセージをHashtableに格納する
			Hashtable htMessage = getMessage(alStatus);

			//--- ERROR情報1取得(I6A-4R【I6A U0 R12上-6】高圧ポンプ連続設定回数超過、過吸込み)
			byte[] lst = new byte[] {100,200,222};
			// False until the first key of block 1 is found, so the "10092" heading is added once,
			// just before the first matching message.
			bool flg = false;

			// Each entry's decimal text must have at least three digits, because the three blocks
			// take characters at positions 0, 1 and 2.
			foreach(Byte work in lst)
			{
				String strWork = work.ToString();
				// The first digit becomes the key suffix; entries that share a digit look up the
				// same key, so its message is added once for each of them.
				String strData = strWork.Substring(0, 1);
				String key = "b1-" + strData;

				if( ! flg )
				{
					if( htMessage.ContainsKey(key) ) 
					{
						//ERROR
						lstStatus.Add(rm.GetString("10092"));
						//ﾒｯｾｰｼﾞ
						String strWrk = "　" + (String)htMessage[key];
						lstStatus.Add(strWrk);

						flg = true;
					}
				}
				else
				{
					// ３つ以内の場合、メッセージを設定
					if( htMessage.ContainsKey(key) ) 
					{
						//ﾒｯｾｰｼﾞ
						String strWrk = "　" + (String)htMessage[key];
						lstStatus.Add(strWrk);
					}
				}
			}//foreach


			//--- ERROR情報2取得(IE1-7A【IE1 U0 R1下-7】高圧ﾀﾝｸ液面低（適量以下）)
			flg = true;
			// flg was just set true, so this block never adds the "10093" heading; each key found
			// adds only its indented message.
			foreach(Byte work in lst)
			{
				String strWork = work.ToString();
				String strData = strWork.Substring(1, 1);
				String key = "b2-" + strData;

				if( ! flg )
				{
					if( htMessage.ContainsKey(key) ) 
					{
						//ERROR
						lstStatus.Add(rm.GetString("10093"));
						//ﾒｯｾｰｼﾞ
						String strWrk = "　" + (String)htMessage[key];
						lstStatus.Add(strWrk);

						flg = true;
					}
				}
				else
				{
					// ３つ以内の場合、メッセージを設定
					if( htMessage.ContainsKey(key) ) 
					{
						//ﾒｯｾｰｼﾞ
						String strWrk = "　" + (String)htMessage[key];
						lstStatus.Add(strWrk);
					}
				}
			}//foreach


			//--- ERROR情報3取得(IE1-1A【IE1 U0 R1下-1】高圧ﾀﾝｸ液面低（液面計が全て点灯していない）
			foreach(Byte work in lst)
			{
				// flg is still true from block 2, so block 3 also adds only messages, keyed by
				// each entry's third digit.
				String strWork = work.ToString();
				String strData = strWork.Substring(2, 1);
				String key = "b3-" + strData;

				if( ! flg )
				{
					if( htMessage.ContainsKey(key) ) 
					{
						//ERROR
						lstStatus.Add(rm.GetString("10093"));
						//ﾒｯｾｰｼﾞ
						String strWrk = "　" + (String)htMessage[key];
						lstStatus.Add(strWrk);

						flg = true;
					}
				}
				else
				{
					// ３つ以内の場合、メッセージを設定
					if( htMessage.ContainsKey(key) ) 
					{
						//ﾒｯｾｰｼﾞ
						String strWrk = "　" + (String)htMessage[key];
						lstStatus.Add(strWrk);
					}
				}
			}//foreach

			// A missing or unreadable file gives an empty table, so the result is an empty list.
			return lstStatus;
		}

		/// <summary>
		/// ファイルを読み込む
		/// </summary>
		/// <param name="fileName">設定ファイル名</param>
		/// <returns>設定ファイルの内容</returns>
		public ArrayList  OpenFileLine(string fileName)
		{
			// 引数で渡されたファイル名のデータを取得する
			ArrayList alResult = new ArrayList();

			// A missing file yields an empty list rather than an exception.
			if( ! File.Exists(fileName) )
			{
				return alResult;
			}

			FileStream fs;
			try
			{
				// An open failure (locked, no access) is also reported as an empty list.
				fs = File.Open(fileName, FileMode.Open);
			}
			catch
			{
				//存在しない場合
				return alResult;
			}
			// Lines are decoded with code page 932.
			StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding(932));

			string line; // 1行読み込んだ結果
			while ((line = sr.ReadLine()) != null) 
			{
				alResult.Add(line);
			}

			sr.Close();
			fs.Close();

			return alResult;
		}

		/// <summary>
		/// 行データを「番号,説明」に分割してHashtableに格納する
		/// </summary>
		public Hashtable getMessage(ArrayList alLine)
		{
			Hashtable htLine = new Hashtable();
			for( int p = 0 ; p < alLine.Count ; p++)
			{
				String strMessNO = "";
				String strExlain = "";
	
				String wrkstring = (String)alLine[p];
				// Splits on every comma; only the first two fields are used, so "k,text,extra"
				// stores key "k" with value "text".
				ArrayList st = this.stringTokenizer(wrkstring, ",");

                // Lines with no comma give one field and are skipped.
                if (st.Count > 1)
                {
                    strMessNO = (String)st[0];
                    strExlain = (String)st[1];
                   
                    // Hashtable.Add throws ArgumentException if a key repeats in the file.
                    htLine.Add(strMessNO,strExlain);
                }
			}
			return htLine;
		}

		/// <summary>
		/// Splits str at every delimiter and keeps empty fields: "a,,b" gives "a", "", "b", a
		/// trailing comma gives an empty last field, and a string with no delimiter gives a single
		/// element.
		/// </summary>
		private ArrayList stringTokenizer(String str , String delimiter )
		{
				int fromIndex , index ; 
				ArrayList l = new ArrayList();
				fromIndex = 0 ; 
				while( ( index = str.IndexOf( delimiter , fromIndex ) ) != -1 ) {
					l.Add( str.Substring( fromIndex , index - fromIndex ) ) ;
					fromIndex = index + delimiter.Length ; 
				}
				l.Add( str.Substring( fromIndex ) ) ; 
				return l ; 
			}


		/// <summary>
		/// マニュアル表示メソッドです。
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
            form.dispManual();
		}

        /// <summary>
        /// Log書き込み
        /// </summary>
        private void writeLog(ArrayList  al)
        {
            string   str        = "";

            Selrinia.Comm.SFCabst.LogOut log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            // Entries are joined with ", "; a null or empty list logs an empty message under the
            // title.
            if ( al != null && al.Count > 0)
            {
                str += (String)al[0];
                for (int i=1 ;  i < al.Count;i++)
                {
                   str = str + ", " + (String)al[i];
                }
            }
            log.write_log( lblTitle.Text , str ) ;

        }

        private void frmStatus_GotFocus(object sender, System.EventArgs e)
        {
            // Reapplies full screen at 240 by 320 every time the form regains focus.
            Selrinia.Comm.SFCabst.form.OperateWindow.InitWindow(0, 0, 240, 320);
        }

        private void frmStatus_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // SIPボタンを措置する
            System.Windows.Forms.Application.DoEvents();
            Selrinia.Comm.SFCabst.form.SIPControl.setSipButton(false);
            iniFlag_ = true;
        }

        private void frmStatus_Closed(object sender, System.EventArgs e)
        {
            app_.setAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_ACTIVEWINDOW, prev_);
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The timer is stopped before Close so that it cannot tick again during the close.
            timer1.Enabled = false;
            this.Close();
        }


    }
}
