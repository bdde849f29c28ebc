/*
 * Shows a consent screen for a safety-feature explanation at startup, or skips straight to
 * frmCaution once consent has been recorded. The constructor loads SystemParameter and stores its
 * cards, devices and parameters in the shared ApplicationContext, and Load then reads the agree
 * flag from those parameters. When the flag is not "1", init fills the text box from a
 * per-language CSV file beside the executable and fills the labels from resources. The user must
 * choose agree before Next writes the flag and opens frmCaution. Cancel exits the application, and
 * GotFocus closes the form once CommonCommand.AppExitFlg is set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Reflection;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;
using SystemParameter = Selrinia.Comm.SFCabst.SystemParameter;

namespace Selrinia.Comm.SELRINIA
{
    public class frmConsent : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblCaution1;
        private System.Windows.Forms.Label lblCaution2;
        private System.Windows.Forms.Label lblCaution3;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.RadioButton rdoAgree;
        private System.Windows.Forms.RadioButton rdoNotAgree;
        private System.Windows.Forms.TextBox txtMsg;

        /// <summary>
        /// Singleton context shared with other forms; the constructor fills it and Load reads from
        /// it.
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();

        private bool flg = false;

        // 安全機能説明文
        private string consentMsg = "";

        /// <summary>
        /// The context attributes are set here, before InitializeComponent and Load, because Load
        /// reads APPLICATION_SYSPRM to decide which screen to show.
        /// </summary>
        public frmConsent()
        {
            //SystemParameterクラスのインスタンスを取得
            SystemParameter prm = SystemParameter.GetInstance();
            //SystemParameter.csクラスで指定したload処理
            prm.Load();
            //コンテキストの登録情報を取得
            app_.setAttribute(Constant.APPLICATION_CARD, prm.CFCards);
            app_.setAttribute(Constant.APPLICATION_DEVICE, prm.Devices);
            // Load looks up the agree flag in this Hashtable.
            app_.setAttribute(Constant.APPLICATION_SYSPRM, prm.Parameters);

            InitializeComponent();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windowのデザイン
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCaution1 = new System.Windows.Forms.Label();
            this.lblCaution2 = new System.Windows.Forms.Label();
            this.lblCaution3 = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btnNext = new System.Windows.Forms.Button();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.rdoAgree = new System.Windows.Forms.RadioButton();
            this.rdoNotAgree = new System.Windows.Forms.RadioButton();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Size = new System.Drawing.Size(240, 26);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblTitle.Location = new System.Drawing.Point(0, 8);
            this.lblTitle.Size = new System.Drawing.Size(224, 16);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCancel.Location = new System.Drawing.Point(8, 266);
            this.btnCancel.Size = new System.Drawing.Size(112, 24);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblCaution1
            // 
            this.lblCaution1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCaution1.Location = new System.Drawing.Point(8, 34);
            this.lblCaution1.Size = new System.Drawing.Size(229, 16);
            // 
            // lblCaution2
            // 
            this.lblCaution2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCaution2.Location = new System.Drawing.Point(8, 58);
            this.lblCaution2.Size = new System.Drawing.Size(229, 16);
            // 
            // lblCaution3
            // 
            this.lblCaution3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCaution3.Location = new System.Drawing.Point(8, 82);
            this.lblCaution3.Size = new System.Drawing.Size(229, 16);

            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnNext.Location = new System.Drawing.Point(120, 266);
            this.btnNext.Size = new System.Drawing.Size(112, 24);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // txtMsg
            // 
            this.txtMsg.BackColor = System.Drawing.Color.White;
            this.txtMsg.Location = new System.Drawing.Point(8, 112);
            this.txtMsg.Multiline = true;
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMsg.Size = new System.Drawing.Size(228, 96);
            this.txtMsg.Text = "";
            this.txtMsg.TextChanged += new System.EventHandler(this.txtMsg_TextChanged);
            // 
            // rdoAgree
            // 
            this.rdoAgree.Location = new System.Drawing.Point(12, 218);
            this.rdoAgree.Size = new System.Drawing.Size(104, 16);
            this.rdoAgree.Text = "radioButton1";
            this.rdoAgree.CheckedChanged += new System.EventHandler(this.rdoAgree_CheckedChanged);
            // 
            // rdoNotAgree
            // 
            this.rdoNotAgree.Location = new System.Drawing.Point(12, 242);
            this.rdoNotAgree.Size = new System.Drawing.Size(104, 16);
            this.rdoNotAgree.Text = "radioButton1";
            this.rdoNotAgree.CheckedChanged += new System.EventHandler(this.rdoNotAgree_CheckedChanged);
            // 
            // frmConsent
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ClientSize = new System.Drawing.Size(240, 319);
            this.ControlBox = false;
            this.Controls.Add(this.rdoNotAgree);
            this.Controls.Add(this.rdoAgree);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lblCaution3);
            this.Controls.Add(this.lblCaution2);
            this.Controls.Add(this.lblCaution1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.Text = "frmCaution";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.GotFocus += new System.EventHandler(this.frmConsent_GotFocus);
            this.Load += new System.EventHandler(this.frmConsent_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(frmConsent_Paint);
        }

        static void Main()
        {
            // Entry point: this form is the main form, so the message loop lives as long as it
            // does.
            Application.Run(new frmConsent());
        }

        /// <summary>
        /// 初期処理を行う
        /// </summary>
        private void frmConsent_Load(object sender, System.EventArgs e)
        {
            bool chkFlg = false;

            // Places the window at the origin at 240x320; GotFocus repeats this.
            OperateWindow.InitWindow(0, 0, 240, 320);

            // Stays hidden until the agree flag has been checked; init sets Visible back to true
            // only on the consent path.
            this.Visible = false;

            // 同意確認されたかをチェック
            Hashtable syspraam = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            if (syspraam != null)
            {
                // A missing key gives null, and "1".Equals(null) is false, so the consent page is
                // shown.
                String agreeFlg = (String)syspraam[Constant.SYSPRM_AGREE_FLG];

                if ("1".Equals(agreeFlg))
                {
                    chkFlg = true;
                }
            }

            // 同意確認されていない場合
            if (!chkFlg)
            {
                // 本ページを初期処理
                init();
            }
            else
            {
                // CommPadトップページを初期処理
                frmCaution frmCaution_ = new frmCaution();

                // Gives frmCaution a reference back to this form; this form is hidden, not closed,
                // so it stays alive.
                frmCaution_.frmConsent_ = this;
                frmCaution_.Show();
                // Show makes this form visible again once Load returns, so the hide is queued
                // behind it.
                this.BeginInvoke(new MethodInvoker(this.Hide));
            }
        }

        /// <summary>
        /// 初期処理を行う
        /// </summary>
        private void init()
        {
            Assembly assembly = this.GetType().Assembly;
            // All label and button texts are looked up in this resource set by key.
            ResourceManager manager = new ResourceManager(SELRINIAResourceInfo.getResourceName(), assembly);

            // 安全機能説明文の読込み
            String fileName = "";
            // Directory of the running module; the message file is expected there as ConsentMsg_
            // plus the language code plus .csv.
            String path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            String lang = StringUtil.GetOsLanguage();
            if (lang.Equals(Constant.PRM_LANG_US))
            {
                // 英語
                fileName = path + "\\ConsentMsg_" + Constant.PRM_LANG_US + ".csv";
            }
            else
            {
                // 英語以外の場合日本語
                fileName = path + "\\ConsentMsg_" + Constant.PRM_LANG_JP + ".csv";
            }

            // An empty string comes back when the file is missing or cannot be opened, so the box
            // is then blank.
            consentMsg = getConsentMsg(fileName);
            this.txtMsg.Text = consentMsg;

            this.lblTitle.Text = manager.GetString("00249");
            this.lblCaution1.Text = manager.GetString("00250");
            this.lblCaution2.Text = manager.GetString("00251");
            this.lblCaution3.Text = manager.GetString("00252");
            this.rdoAgree.Text = manager.GetString("00253");
            this.rdoNotAgree.Text = manager.GetString("00254");
            // Starts with not agree checked and Next disabled, so the user must actively choose
            // agree.
            this.rdoNotAgree.Checked = true;
            this.btnCancel.Text = manager.GetString("00255");
            this.btnNext.Text = manager.GetString("00256");
            this.btnNext.Enabled = false;

            // Shown only now that all texts are set.
            this.Visible = true;

            this.Update();
            Focus();
        }

        /// <summary>
        /// 安全機能説明文メッセージを返却する
        /// </summary>
        /// <param name="filePath">安全機能説明文ファイル名</param>
        /// <returns>安全機能メッセージ</returns>
        public string getConsentMsg(string filePath)
        {
            string ret = "";

            ArrayList list = OpenFileLine(filePath);

            // Each pass overwrites ret, so only the last line of the file is used; for lines "a"
            // and "b", ret is "b".
            for (int i = 0; i < list.Count; i++)
            {
                ret = (string)list[i];
            }
            // 改行コードを追加する
            ret = convertKaigyo(ret);
            // Replaces any {0} placeholder with an empty string; any literal brace in the text
            // must be written doubled, or Format throws.
            ret = string.Format(ret, "");

            // 改行コードを登録
            ret = ret.Replace("\n", "\r\n");

            return ret;
        }

        /// <summary>
        /// 指定したパスに存在するファイルの文字列配列を返却する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>ファイル内のデータ</returns>
        public ArrayList OpenFileLine(String fileName)
        {
            ArrayList arrayList = new ArrayList();

            // Returns an empty list, not null, when the file is missing or cannot be opened, so
            // callers can loop without checks.
            if (!File.Exists(fileName))
            {
                return arrayList;
            }

            FileStream file;
            try
            {
                file = File.Open(fileName, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                return arrayList;
            }

            // Text is decoded with the encoding from StringUtil.encode().
            StreamReader reader = new StreamReader(file, StringUtil.encode());

            String data = reader.ReadLine();
            while (data != null)
            {
                arrayList.Add(data);
                data = reader.ReadLine();
            }

            reader.Close();
            file.Close();

            return arrayList;
        }

        /// <summary>
        /// 安全機能説明文の改行コードを追加する
        /// </summary>
        /// <param name="message">安全機能説明文</param>
        /// <returns>安全機能説明文（改行コードを追加済み）</returns>
        public string convertKaigyo(string message)
        {
            // This is the two characters backslash and n as written in the file, not a newline
            // character.
            string kaigyo = "\\n";
            string retMessage = "";
            bool isSeach = true;
            while (isSeach)
            {
                int index = message.IndexOf(kaigyo);
                if (index != -1)
                {
                    // Example: "A\nB" with a literal backslash-n gives "A" plus a newline; index +
                    // 2 skips both escape characters, leaving "B".
                    retMessage = retMessage + message.Substring(0, index) + "\n";
                    isSeach = true;
                    message = message.Substring(index + 2);
                }
                else
                {
                    // No escape is left, so the rest of the text is added unchanged and the loop
                    // ends.
                    retMessage += message.Substring(0);
                    isSeach = false;
                }
            }

            return retMessage;
        }

        /// <summary>
        /// 「同意」ラジオボタンの押下時処理
        /// </summary>
        private void rdoAgree_CheckedChanged(object sender, System.EventArgs e)
        {
            // Next is enabled only through this handler, after agree has been chosen.
            btnNext.Enabled = true;
        }

        /// <summary>
        /// 「同意しない」ラジオボタンの押下時処理
        /// </summary>
        private void rdoNotAgree_CheckedChanged(object sender, System.EventArgs e)
        {
            btnNext.Enabled = false;
        }

        /// <summary>
        /// 「終了」ボタンの押下時処理
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e) //終了ボタンをクリックしたらアプリケーションを終了
        {
            Application.Exit();
        }

        /// <summary>
        /// 「次へ」ボタンの押下時処理
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // 安全機能説明文書を同意確認した
            SystemParameter prm = SystemParameter.GetInstance();
            // Stores the flag so that the next Load goes straight to frmCaution.
            prm.writeProperty(Constant.SYSPRM_AGREE_FLG, "1");

            // CommPadトップページを起動
            frmCaution frmCaution_ = new frmCaution();

            frmCaution_.frmConsent_ = this;
            // This form stays shown behind frmCaution; it is not hidden here.
            frmCaution_.Show();
        }

        /// <summary>
        /// 「安全機能説明文」テキストボックスの変更時処理
        /// </summary>
        private void txtMsg_TextChanged(object sender, System.EventArgs e)
        {
            // Puts the loaded text back on every change, so anything typed into the box does not
            // stay.
            this.txtMsg.Text = consentMsg;
        }

        private void frmConsent_Paint(object sender, PaintEventArgs e)
        {
            // Processes pending messages before the soft-key state is changed on every repaint.
            Application.DoEvents();

            // ソフトキーを制御する
            SIPControl.setSipButton(false);
            flg = true;
        }

        private void frmConsent_GotFocus(object sender, System.EventArgs e)
        {
            // Restores the 240x320 window bounds each time the form regains focus.
            OperateWindow.InitWindow(0, 0, 240, 320);

            if (CommonCommand.AppExitFlg)
            {
                // Once the exit flag has been set elsewhere, the form closes as soon as it is
                // focused again.
                base.Close();
            }
        }
    }
}
