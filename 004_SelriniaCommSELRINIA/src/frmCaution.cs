/*
 * Shows a caution screen at startup. The constructor loads system parameters into the shared
 * application context before the controls are built. On Load, the labels are filled with resource
 * strings in the configured language and the consent form is hidden. OK opens a home form that
 * keeps a reference back to this one, and Cancel exits the application. Closing this form also
 * closes the consent form, so frmConsent_ must be set before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using SystemParameter = Selrinia.Comm.SFCabst.SystemParameter;


namespace Selrinia.Comm.SELRINIA {
	/// <summary>
	/// frmCaution の概要の説明です。
	/// </summary>
	public class frmCaution : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblCaution1;
		private System.Windows.Forms.Label lblCaution2;
		private System.Windows.Forms.Label lblCaution3;
		private System.Windows.Forms.Label lblCaution4;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label lblUser;
		/// <summary>
		/// Assigned by the caller; Load hides it and Closed closes it, so it must not be null by
		/// then.
		/// </summary>
		public frmConsent frmConsent_;

        private bool flg = false;

		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();

		public frmCaution() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			SystemParameter prm = SystemParameter.GetInstance();
			// Parameters must be loaded before they are published; Load later reads the
			// APPLICATION_SYSPRM entry back as a Hashtable.
			prm.Load();
			app_.setAttribute(Constant.APPLICATION_CARD, prm.CFCards);
			app_.setAttribute(Constant.APPLICATION_DEVICE, prm.Devices);
			app_.setAttribute(Constant.APPLICATION_SYSPRM, prm.Parameters);
			InitializeComponent();
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( frmCaution ) );
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblProduct = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblCaution1 = new System.Windows.Forms.Label();
			this.lblCaution2 = new System.Windows.Forms.Label();
			this.lblCaution3 = new System.Windows.Forms.Label();
			this.lblCaution4 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.DodgerBlue;
			this.panel1.Controls.Add( this.lblTitle );
			this.panel1.Controls.Add( this.lblUser );
			this.panel1.Size = new System.Drawing.Size( 240, 26 );
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.lblTitle.Location = new System.Drawing.Point( 0, 8 );
			this.lblTitle.Size = new System.Drawing.Size( 136, 16 );
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.lblUser.Location = new System.Drawing.Point( 136, 8 );
			this.lblUser.Size = new System.Drawing.Size( 96, 16 );
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureBox1.Image" ) ) );
			this.pictureBox1.Location = new System.Drawing.Point( 8, 232 );
			this.pictureBox1.Size = new System.Drawing.Size( 224, 24 );
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// lblCopyright
			// 
			this.lblCopyright.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.lblCopyright.Location = new System.Drawing.Point( 0, 264 );
			this.lblCopyright.Size = new System.Drawing.Size( 232, 16 );
			this.lblCopyright.Text = "（C) 2005 Britevex Corporation";
			this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.lblProduct.Location = new System.Drawing.Point( 16, 208 );
			this.lblProduct.Size = new System.Drawing.Size( 216, 16 );
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.btnOK.Location = new System.Drawing.Point( 64, 130 );
			this.btnOK.Size = new System.Drawing.Size( 112, 24 );
			this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.btnCancel.Location = new System.Drawing.Point( 64, 162 );
			this.btnCancel.Size = new System.Drawing.Size( 112, 24 );
			this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
			// 
			// lblCaution1
			// 
			this.lblCaution1.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.lblCaution1.Location = new System.Drawing.Point( 0, 34 );
			this.lblCaution1.Size = new System.Drawing.Size( 240, 16 );
			// 
			// lblCaution2
			// 
			this.lblCaution2.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.lblCaution2.Location = new System.Drawing.Point( 0, 58 );
			this.lblCaution2.Size = new System.Drawing.Size( 240, 16 );
			// 
			// lblCaution3
			// 
			this.lblCaution3.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.lblCaution3.Location = new System.Drawing.Point( -3, 82 );
			this.lblCaution3.Size = new System.Drawing.Size( 240, 16 );
			// 
			// lblCaution4
			// 
			this.lblCaution4.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular );
			this.lblCaution4.Location = new System.Drawing.Point( -3, 106 );
			this.lblCaution4.Size = new System.Drawing.Size( 240, 16 );
			// 
			// frmCaution
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size( 240, 319 );
			this.ControlBox = false;
			this.Controls.Add( this.lblCaution4 );
			this.Controls.Add( this.lblCaution3 );
			this.Controls.Add( this.lblCaution2 );
			this.Controls.Add( this.lblCaution1 );
			this.Controls.Add( this.btnOK );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.pictureBox1 );
			this.Controls.Add( this.lblCopyright );
			this.Controls.Add( this.lblProduct );
			this.Controls.Add( this.panel1 );
			this.Menu = this.mainMenu1;
			this.Text = "frmCaution";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler( this.frmCaution_Load );
			this.Closed += new System.EventHandler( this.frmCaution_Closed );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.frmCaution_Paint );

		}
		#endregion

		private void frmCaution_Load( object sender, System.EventArgs e ) {
			// Places the window at the origin with a size of 240 by 320.
			SFCabst.form.OperateWindow.InitWindow( 0, 0, 240, 320 );

			System.Reflection.Assembly myAssembly;
			System.Resources.ResourceManager myResourceManager;
			string language;

			//変数の初期化
			myAssembly = this.GetType().Assembly;

			myResourceManager = new System.Resources.ResourceManager( SELRINIAResourceInfo.getResourceName(), myAssembly );
			// Japanese is used when no parameter table exists; a table that exists replaces this
			// default outright, so it must hold SYSPRM_LANG for the comparison below.
			language = Constant.PRM_LANG_JP;

			//Prameter
			Hashtable hsysprm = (Hashtable)app_.getAttribute( Constant.APPLICATION_SYSPRM );
			if ( hsysprm != null ) {
				language = (string)hsysprm[Constant.SYSPRM_LANG];
			}

			// Only the four caution labels switch to the smaller font for English; the other
			// controls keep the designer font.
			if ( language.Equals( Constant.PRM_LANG_US ) ) {
				lblCaution1.Font = new Font( "MS UI Gothic", 8.75f, FontStyle.Regular );
				lblCaution2.Font = new Font( "MS UI Gothic", 8.75f, FontStyle.Regular );
				lblCaution3.Font = new Font( "MS UI Gothic", 8.75f, FontStyle.Regular );
				lblCaution4.Font = new Font( "MS UI Gothic", 8.75f, FontStyle.Regular );
			}

			//ラベル、ボタンのテキスト設定
			lblTitle.Text = myResourceManager.GetString( "00244" );					//注意画面
			btnOK.Text = myResourceManager.GetString( "00004" );							//OK
			btnCancel.Text = myResourceManager.GetString( "00005" );					//キャンセル
			lblCopyright.Text = myResourceManager.GetString( "00024" );					//コピーライト
			// Joins three resource strings with single spaces into one product line.
			lblProduct.Text = myResourceManager.GetString( "00026" ) + " "
					+ myResourceManager.GetString( "00106" ) + " "
					+ myResourceManager.GetString( "00158" );										//プロダクト
			lblCaution1.Text = myResourceManager.GetString( "00245" );					//但書き１
			lblCaution2.Text = myResourceManager.GetString( "00246" );					//但書き２
			lblCaution3.Text = myResourceManager.GetString( "00247" );					//但書き３
			lblCaution4.Text = myResourceManager.GetString( "00248" );					//但書き４

			// The consent form is hidden only once this screen has loaded.
			frmConsent_.Hide();

			this.Update();
			this.Focus();
		}

		private void frmCaution_GotFocus( object sender, System.EventArgs e ) {
			// Sets the window bounds again and closes this form once CommonCommand.AppExitFlg is
			// set.
			SFCabst.form.OperateWindow.InitWindow( 0, 0, 240, 320 );

			if ( CommonCommand.AppExitFlg ) {
				this.Close();
			}
		}

		private void frmCaution_Paint( object sender, System.Windows.Forms.PaintEventArgs e ) {
			//SIPkey非表示の基盤関数を呼ぶ
			System.Windows.Forms.Application.DoEvents();
			SFCabst.form.SIPControl.setSipButton( false );

            flg = true;
		}

		private void btnOK_Click( object sender, System.EventArgs e ) {
			// Each click creates a new home form and keeps this one open.
			frmHome frmHome_ = new frmHome();
			frmHome_.frmCaution_ = this;
			frmHome_.Show();
		}

		private void btnCancel_Click( object sender, System.EventArgs e ) {
			// Ends the application as a whole, not just this form.
			System.Windows.Forms.Application.Exit();
		}

		private void frmCaution_Closed( object sender, System.EventArgs e ) {
			// Closes the consent form along with this one.
			frmConsent_.Close();
		}
	}
}
