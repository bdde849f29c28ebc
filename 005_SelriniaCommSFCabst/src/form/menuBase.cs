/*
 * Builds a shared menu bar with End, Log, Help and Aux menus and attaches it to a caller's form.
 * The constructor fetches the resource manager and, through the session's factory, the unit-choice
 * dialog. InitializeComponent then creates the items, wires the click handlers, sets the form's
 * Menu, records the form and fills in the captions. The Aux items are blanked and disabled unless
 * a unit exists. Each click handler returns at once while InTransitionFlg is set, and
 * manuButtonEnable switches the items on or off together.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// 呼出し元フォームにメニューバーを表示するクラス
	/// </summary>
    public class menuBase
    {
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnMainEnd;
		private System.Windows.Forms.MenuItem mnEnd;
		private System.Windows.Forms.MenuItem mnMainLog;
		private System.Windows.Forms.MenuItem mnNewLog;
		private System.Windows.Forms.MenuItem mnPastLog;
		private System.Windows.Forms.MenuItem mnMainHelp;
		private System.Windows.Forms.MenuItem mnManual;
		private System.Windows.Forms.MenuItem mnAbount;
		private System.Windows.Forms.MenuItem mnSupport;
        private System.Windows.Forms.MenuItem mnCardInfo;
		private System.Windows.Forms.MenuItem mnAux;
		private System.Windows.Forms.MenuItem mnUnit;
		private System.Windows.Forms.MenuItem mnDeleteLog;
		private System.Windows.Forms.MenuItem mnDevice;


		private ResourceManager rm;  // リソースマネージャ			
		/// <summary>
		/// Passed to CommonCommand.programExit when End is chosen; set by InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Form form_;                         // 呼出し元フォーム
		/// <summary>
		/// Unit-choice dialog from the factory; its HasChooseUnit decides whether the Aux menu is
		/// usable.
		/// </summary>
		private ChooseUnit       chooseUnit_  ; // ユニット選択フォーム

		/// <summary>
		/// Text passed to programExit; stays null unless a caller sets Caption.
		/// </summary>
		private string caption_;

		// ゲッター
		/// <summary>
		/// Aux追加用インスタンス
		/// </summary>
		public System.Windows.Forms.MenuItem menuAux{get{return mnAux;}}
		public string Caption
		{
			get{return caption_;}
			set{caption_ = value;}
		}

        /// <summary>
        /// 画面遷移中判定フラグ。
        /// </summary>  
        public bool InTransitionFlg
        {
            get { return inTransitionFlg_; }
            set { inTransitionFlg_ = value; }
        }

        private ApplicationContext app_ = ApplicationContext.GetInstance();

        /// <summary>
        /// While true, every menu handler ignores clicks.
        /// </summary>
        private bool inTransitionFlg_ = false;
        
		/// <summary>
		/// menu クラスのコンストラクタです。
		/// </summary>
		public menuBase()
		{
			// Captions in setCaption depend on this resource manager.
			rm = (ResourceManager) app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);  //リソース
			// Needs a session with a factory stored under SESSION_FACTORY; otherwise construction
			// fails.
			SELRINIAFactory factory = (SELRINIAFactory)app_.getSession().getAttribute(Constant.SESSION_FACTORY);
			chooseUnit_= (ChooseUnit)factory.getChooseUint();
		}

        /// <summary>
        /// フォームに対してイニシャライズを呼出して、そのフォームを再表示する。
        /// </summary>
        /// <param name="pform">フォーム</param>
		public void InitializeComponent(Form pform )
		{
			//
			// メニューバーを表示する
			//
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnMainEnd = new System.Windows.Forms.MenuItem();
            this.mnEnd = new System.Windows.Forms.MenuItem();
            this.mnMainLog = new System.Windows.Forms.MenuItem();
            this.mnNewLog = new System.Windows.Forms.MenuItem();
            this.mnPastLog = new System.Windows.Forms.MenuItem();
            this.mnDeleteLog = new System.Windows.Forms.MenuItem();
            this.mnMainHelp = new System.Windows.Forms.MenuItem();
            this.mnManual = new System.Windows.Forms.MenuItem();
            this.mnAbount = new System.Windows.Forms.MenuItem();
            this.mnSupport = new System.Windows.Forms.MenuItem();
            this.mnCardInfo = new System.Windows.Forms.MenuItem();
            this.mnAux = new System.Windows.Forms.MenuItem();
            this.mnUnit = new System.Windows.Forms.MenuItem();
            this.mnDevice = new System.Windows.Forms.MenuItem();
            this.mainMenu1.MenuItems.Add(this.mnMainEnd);
            this.mainMenu1.MenuItems.Add(this.mnMainLog);
            this.mainMenu1.MenuItems.Add(this.mnMainHelp);
            this.mainMenu1.MenuItems.Add(this.mnAux);
            this.mnMainEnd.MenuItems.Add(this.mnEnd);
            this.mnMainEnd.Text = "";
            this.mnEnd.Text = "";
            this.mnEnd.Click += new System.EventHandler(this.mnEnd_Click);
            this.mnMainLog.MenuItems.Add(this.mnNewLog);
            this.mnMainLog.MenuItems.Add(this.mnPastLog);
            this.mnMainLog.MenuItems.Add(this.mnDeleteLog);
            this.mnMainLog.Text = "";
            this.mnNewLog.Text = "";
            this.mnNewLog.Click += new System.EventHandler(this.mnNewLog_Click);
            this.mnPastLog.Text = "";
            this.mnPastLog.Click += new System.EventHandler(this.mnPastLog_Click);
            this.mnDeleteLog.Text = "";
            this.mnDeleteLog.Click += new System.EventHandler(this.mnDeleteLog_Click);
            this.mnMainHelp.MenuItems.Add(this.mnManual);
            this.mnMainHelp.MenuItems.Add(this.mnAbount);
            this.mnMainHelp.MenuItems.Add(this.mnSupport);
            this.mnMainHelp.MenuItems.Add(this.mnCardInfo);
            this.mnMainHelp.Text = "";
            this.mnManual.Text = "";
            this.mnManual.Click += new System.EventHandler(this.mnManual_Click);
            this.mnAbount.Text = "";
            this.mnAbount.Click += new System.EventHandler(this.mnAbount_Click);
            this.mnSupport.Text = "";
            this.mnSupport.Click += new System.EventHandler(this.mnSupport_Click);
            this.mnCardInfo.Text = "";
            this.mnCardInfo.Click += new System.EventHandler(this.mnCardInfo_Click);
            this.mnAux.MenuItems.Add(this.mnDevice);
            this.mnAux.Text = "";
            this.mnDevice.Text = "";
            this.mnDevice.Click += new System.EventHandler(this.mnDevice_Click);
            pform.Menu = mainMenu1;

			form_ = pform;  // 呼出し元フォームを取得

			//Caption設定
			setCaption();
		}


		/// <summary>
		/// mnEnd_Clickイベント：プログラムを終了するメソッドです。
		/// </summary>
		private void mnEnd_Click(object sender, System.EventArgs e)
		{
            // Clicks during a transition are dropped silently.
            if (inTransitionFlg_)
            {
                return;
            }

            // Program exit works on the recorded caller form, so InitializeComponent must run
            // before this menu is used.
            CommonCommand.programExit(caption_, form_);
		}

		/// <summary>
		/// mnNewLog_Click：現在LogをMessageBoxに表示するメソッドです。
		/// </summary>
		private void mnNewLog_Click(object sender, System.EventArgs e)
		{
            if (inTransitionFlg_)
            {
                return;
            }

            // A new log dialog is created, loaded with the current log, shown modally and disposed
            // after it closes.
            frmLog logdat = new frmLog();
			logdat.nowLog();
			logdat.ShowDialog();
			logdat.Dispose();
		}

		/// <summary>
		/// mnPastLog_Click：過去Logファイルを表示するメソッドです。
		/// </summary>
		private void mnPastLog_Click(object sender, System.EventArgs e)
		{
            if (inTransitionFlg_)
            {
                return;
            }

            frmLog logdat = new frmLog();
			// The past-log dialog is shown only if a file is opened; it is disposed in both cases.
			if (logdat.openFile())
			{
				logdat.ShowDialog();
			}
			logdat.Dispose();
		}

		/// <summary>
		/// mnManual_Click：マニュアル表示メソッドです。
		/// </summary>
		private void mnManual_Click(object sender, System.EventArgs e)
		{
            if (inTransitionFlg_)
            {
                return;
            }

            CommonCommand.openManual();
		}

		/// <summary>
		/// mnAbount_Click：バージョン表示メソッドです。
		/// </summary>
		private void mnAbount_Click(object sender, System.EventArgs e)
		{
            if (inTransitionFlg_)
            {
                return;
            }
            
            CommonCommand.version();
		}

		/// <summary>
		/// mnSupport_Click：サポート情報です。
		/// </summary>
		private void mnSupport_Click(object sender, System.EventArgs e)
		{
            if (inTransitionFlg_)
            {
                return;
            }

            CommonCommand.supportModel();
		}

		/// <summary>
		/// mnCardInfo_Click：カード情報です。
		/// </summary>
		private void mnCardInfo_Click(object sender, System.EventArgs e)
		{
            if (inTransitionFlg_)
            {
                return;
            }

            CommonCommand.cardInfomation();
		}
		
		/// <summary>
		/// Captionを設定するメソッドです。
		/// </summary>
		private void setCaption()
		{
            this.mnMainEnd.Text = rm.GetString("00006");		// 終了
            this.mnEnd.Text = rm.GetString("00006");		// 終了
            this.mnMainLog.Text = rm.GetString("00007");		// ログ
            this.mnNewLog.Text = rm.GetString("00062");		// 最新ログ
            this.mnPastLog.Text = rm.GetString("00063");		// 過去ログ表示
            this.mnDeleteLog.Text = rm.GetString("00064");		// 過去ログ削除
            this.mnMainHelp.Text = rm.GetString("00008");		// ヘルプ

            this.mnManual.Text = rm.GetString("00020");		// マニュアル
            this.mnAbount.Text = rm.GetString("00021");		// バージョン情報
            this.mnSupport.Text = rm.GetString("00022");		// サポート情報
            this.mnCardInfo.Text = rm.GetString("00258");        // カード情報

			//ユニットが存在しない場合
			if( ! chooseUnit_.HasChooseUnit() )
			{
				this.mnAux.Text = ""	;				// Aux
				this.mnUnit.Text = ""	;				// ユニットの選択
				this.mnDevice.Text = "";
				this.mnAux.Enabled = false ;
				this.mnUnit.Enabled = false ;
				this.mnDevice.Enabled = false ;
				return;
			}

            // A unit exists, so the Aux menu and its device item get their captions and are
            // enabled.
            this.mnAux.Text = rm.GetString("00009");		// Aux
            this.mnDevice.Text = rm.GetString("00133");
				
			this.mnAux.Enabled = true ;
			this.mnDevice.Enabled = true ;
			this.mnUnit.Enabled = true ;
		}

        /// <summary>
        /// フォーカスが当たったタイミングで呼ばれるイベント
        /// </summary>
        private void frmMenuBase_GotFocus(object sender, System.EventArgs e)
        {
            OperateWindow.InitWindow(0, 0, 240, 320);
        }

		/// <summary>
		/// mnDeleteLog_Click：過去ログ削除メソッドです。
		/// </summary>
		private void mnDeleteLog_Click(object sender, System.EventArgs e)
		{
            if (inTransitionFlg_)
            {
                return;
            }

            // Deleting the log needs no display, so the dialog is disposed straight after
            // deleteFile.
            frmLog logdat = new frmLog();
			logdat.deleteFile();
			logdat.Dispose();

		}

		/// <summary>
		/// mnDevice_Click：デバイス動作確認メニュー画面を起動するメソッドです。
		/// </summary>
		private void mnDevice_Click(object sender, System.EventArgs e)
		{
            if (inTransitionFlg_)
            {
                return;
            }

			// Opens the unit-choice dialog modally, then disposes it.
			chooseUnit_.ShowDialog();//DialogResult=OK
			chooseUnit_.Dispose();
		}

		/// <summary>
		/// メニュー項目の有効/無効を設定するメソッドです。
		/// </summary>
		public void manuButtonEnable( bool enableFlg )
		{
            //MainMenu
            this.mnMainEnd.Enabled = enableFlg;
            // Every fixed item gets the same state, so the whole menu can be locked during
            // processing and unlocked afterwards.
            this.mnEnd.Enabled = enableFlg;
            this.mnMainLog.Enabled = enableFlg;
            this.mnNewLog.Enabled = enableFlg;
            this.mnPastLog.Enabled = enableFlg;
            this.mnDeleteLog.Enabled = enableFlg;
            this.mnMainHelp.Enabled = enableFlg;
            this.mnManual.Enabled = enableFlg;
            this.mnAbount.Enabled = enableFlg;
            this.mnSupport.Enabled = enableFlg;
            this.mnCardInfo.Enabled = enableFlg;

			//ユニットが存在する場合
			if( chooseUnit_.HasChooseUnit() )
			{
				this.mnAux.Enabled = enableFlg ;
				this.mnUnit.Enabled = enableFlg ;
				this.mnDevice.Enabled = enableFlg ;
			}

		}
    }
}
