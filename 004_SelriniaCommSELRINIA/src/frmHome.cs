/*
 * Home screen and program entry point. Main runs this form. The constructor loads system
 * parameters into the shared application context and registers the hardware keys. The Load handler
 * builds the pressure and temperature unit tables for the configured language, opens the device
 * port, matches the card ID it reads against the stored card list, and starts a session. The start
 * button runs a card check, user name entry, two confirmations and an optional unit choice, then
 * fills the session with factory, user, unit and log objects and shows the frmIndividual form
 * created in Load. Card lookup reads the list stored by the constructor, and Start and Terminate
 * read the resource manager stored by Load.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using SystemParameter = Selrinia.Comm.SFCabst.SystemParameter;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// Owns the device port for the form's lifetime: Load opens it and the Closed handler closes
	/// it.
	/// </summary>
	public class frmHome : Form
	{
		private Panel panel1;
		private Label lblUser;
		private Label lblTitle;
		private Label lblType1;
		private Label lblType2;
		private Button btnStart;
		private Button btnEnd;
		private PictureBox pictureBox1;
		private MainMenu mainMenu1;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private MenuItem menuItem4;
		private MenuItem menuItem6;
		private MenuItem menuItem7;
		private Label lblProduct;
		private Label lblCopyright;
		private MenuItem menuItem8;
		private MenuItem menuItem9;
		private MenuItem menuItem5;
		private MenuItem menuItem10;
		private MenuItem menuItem11;
		private MenuItem menuItem12;
		private MenuItem menuItem13;
		/// <summary>
		/// Session fetched from app_; Load, Start and the card-information menu each re-read it and
		/// start a new one when none exists.
		/// </summary>
		private SessionContext    session_;
		/// <summary>
		/// Supplies the window handle passed to RegisterHKeys in the constructor, so the field must
		/// live as long as the form.
		/// </summary>
		private selriniaMessageWindow  messageWindow;
		/// <summary>
		/// Created once in Load and reused by every Start; the Closed handler closes it along with
		/// this form.
		/// </summary>
		private frmIndividual     frm_;
		private MenuItem menuItem14;
		/// <summary>
		/// Public and never assigned in this class, yet Load, Terminate, GotFocus and Closed all
		/// call methods on it, so it must be set before the form loads.
		/// </summary>
		public frmCaution    frmCaution_;
		/// <summary>
		/// Process-wide attribute store shared by this class and the other screens; attributes
		/// written here are read back by key elsewhere.
		/// </summary>
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
		/// <summary>
		/// Last name confirmed in the user dialog; it prefills the change-user dialog and goes into
		/// the session and log on Start.
		/// </summary>
		private string         userName_ = "";
		private bool           flg  = false;
        /// <summary>
        /// Shared guard for Start and End: set on entry and cleared on each exit path, so a
        /// repeated click is ignored while a run is in progress.
        /// </summary>
        private bool           InOperationFlg_ = false;

		/// <summary>
		/// フォームの初期化
		/// </summary>
		public frmHome()
		{
			//compact flash cardから依頼情報をロードする
			SystemParameter syspram = SystemParameter.GetInstance();
			// The card list, device list and parameter table are put into app_ before
			// InitializeComponent and Load run; Load and getCardType read them back by key.
			syspram.Load();
			app_.setAttribute(Constant.APPLICATION_CARD    ,syspram.CFCards);
			app_.setAttribute(Constant.APPLICATION_DEVICE  ,syspram.Devices);
			app_.setAttribute(Constant.APPLICATION_SYSPRM  ,syspram.Parameters);
			InitializeComponent();

			//ハードキーのウィンドウ設定
			app_.setAttribute(Constant.APPLICATION_HOME ,this);
			//マルチキーを使用する為のウィンドウハンドル取得
			messageWindow = new selriniaMessageWindow(this);
			// The key codes handled by ButtonPressed arrive through this registered window handle.
			RegisterHKeys.RegisterRecordKey(messageWindow.Hwnd);
		}

		/// <summary>
		/// ハードキーイベント
		/// </summary>
		/// <param name="button">ボタン番号</param>
		public void ButtonPressed(int button)
		{
			// Every branch, including default, only breaks, so no key code changes state here.
			switch (button)
			{
				case 193:	//F1
					break;
				case 194:	//F2
					break;
				case 195:	//F3
					break;
				case 196:	//Record
					break;
				case 197:	//予備1
					break;
				case 198:	//予備2
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only delegates to the base class; the port and child forms are released in the
			// Closed handler, not here.
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHome));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblType1 = new System.Windows.Forms.Label();
			this.lblType2 = new System.Windows.Forms.Label();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnEnd = new System.Windows.Forms.Button();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			//
			// panel1
			//
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			//
			// lblTitle
			//
			this.lblTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTitle.Location = new System.Drawing.Point(0, 8);
			this.lblTitle.Size = new System.Drawing.Size(136, 16);
			//
			// lblUser
			//
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// lblType1
			//
			this.lblType1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblType1.Location = new System.Drawing.Point(0, 32);
			this.lblType1.Size = new System.Drawing.Size(240, 16);
			//
			// lblType2
			//
			this.lblType2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblType2.Location = new System.Drawing.Point(0, 56);
			this.lblType2.Size = new System.Drawing.Size(240, 16);
			//
			// btnStart
			//
			this.btnStart.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnStart.Location = new System.Drawing.Point(48, 88);
			this.btnStart.Size = new System.Drawing.Size(152, 24);
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			//
			// btnEnd
			//
			this.btnEnd.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnEnd.Location = new System.Drawing.Point(48, 120);
			this.btnEnd.Size = new System.Drawing.Size(152, 24);
			this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			//
			// lblProduct
			//
			this.lblProduct.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblProduct.Location = new System.Drawing.Point(16, 208);
			this.lblProduct.Size = new System.Drawing.Size(216, 16);
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// lblCopyright
			//
			this.lblCopyright.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCopyright.Location = new System.Drawing.Point(0, 264);
			this.lblCopyright.Size = new System.Drawing.Size(232, 16);
			this.lblCopyright.Text = "（C) 2005 Britevex Corporation";
			this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// pictureBox1
			//
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 232);
			this.pictureBox1.Size = new System.Drawing.Size(224, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			//
			// mainMenu1
			//
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem3);
			this.mainMenu1.MenuItems.Add(this.menuItem4);
			this.mainMenu1.MenuItems.Add(this.menuItem10);
			this.mainMenu1.MenuItems.Add(this.menuItem13);
			//
			// menuItem1
			//
			this.menuItem1.MenuItems.Add(this.menuItem2);
			this.menuItem1.Text = "";
			//
			// menuItem2
			//
			this.menuItem2.Text = "";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			//
			// menuItem3
			//
			this.menuItem3.MenuItems.Add(this.menuItem9);
			this.menuItem3.MenuItems.Add(this.menuItem8);
			this.menuItem3.MenuItems.Add(this.menuItem12);
			this.menuItem3.Text = "";
			//
			// menuItem9
			//
			this.menuItem9.Text = "";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			//
			// menuItem8
			//
			this.menuItem8.Text = "";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			//
			// menuItem12
			//
			this.menuItem12.Text = "";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			//
			// menuItem4
			//
			this.menuItem4.MenuItems.Add(this.menuItem5);
			this.menuItem4.MenuItems.Add(this.menuItem6);
			this.menuItem4.MenuItems.Add(this.menuItem7);
			this.menuItem4.MenuItems.Add(this.menuItem14);
			this.menuItem4.Text = "";
			//
			// menuItem5
			//
			this.menuItem5.Text = "";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			//
			// menuItem6
			//
			this.menuItem6.Text = "";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			//
			// menuItem7
			//
			this.menuItem7.Text = "";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			//
			// menuItem14
			//
			this.menuItem14.Text = "";
			this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click);
			//
			// menuItem10
			//
			this.menuItem10.Enabled = false;
			this.menuItem10.MenuItems.Add(this.menuItem11);
			this.menuItem10.Text = "";
			//
			// menuItem11
			//
			this.menuItem11.Text = "";
			//
			// menuItem13
			//
			this.menuItem13.Text = "";
			this.menuItem13.Click += new System.EventHandler(this.btnChangeUSer_Click);
			//
			// frmHome
			//
			this.ClientSize = new System.Drawing.Size(240, 296);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.btnEnd);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.lblType2);
			this.Controls.Add(this.lblType1);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.Menu = this.mainMenu1;
			this.Text = "frmHome";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.GotFocus += new System.EventHandler(this.frmHome_GotFocus);
			this.Load += new System.EventHandler(this.frmHome_Load);
			this.Closed += new System.EventHandler(this.frmHome_Closed);
			this.Paint +=new PaintEventHandler(frmHome_Paint);
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		private void Terminate()
		{
			//リソース取得（処理するたびに該当資源を取得）
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			//ログアウト警告メッセージ
			if(CommonCommand.QuestionMessage(rm.GetString("00028"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
                //ホーム画面を閉じる処理
                this.Close();

                //注意画面を閉じる処理
                frmCaution_.Close();
			}
		}

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the home form closes, so closing it ends the program.
			Application.Run(new frmHome());
		}

		#region onLoaded
		/// <summary>
		/// 画面におけるリソースの描画　コントロールのロード
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmHome_Load(object sender, EventArgs e)
		{
			//ホーム画面を表示できないようにする
			this.Enabled = false;
			//マウスカーソルを砂時計にする
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			//
			Unit[] chkUnitDesc     = null;
			// Each table stays null unless the language is one of the two handled below.
			UnitTemp[] chkTempDesc = null;
			UnitTemp[] chkAllTempDesc = null;
			Unit[] chkUnitDescTmp;
			UnitTemp[] chkTempDescTmp;
			UnitTemp[] chkAllTempDescTmp;

			//リソースデータブック初期化
			System.Reflection.Assembly executingAsm = this.GetType().Assembly;
			// Built from this assembly and stored in app_ at the end of Load, where Terminate and
			// Start read it back.
			ResourceManager rm = new ResourceManager(SELRINIAResourceInfo.getResourceName(), executingAsm);
			// Japanese is the default and is replaced only when a parameter table exists; the
			// value comes from the language entry in that table.
			string lang = Constant.PRM_LANG_JP;
			Hashtable sysprmLang = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			if (sysprmLang != null)
			{
				lang = (string)sysprmLang[Constant.SYSPRM_LANG];
			}
			//日本語
			if (lang.Equals(Constant.PRM_LANG_JP))
			{
				// Japanese gets four pressure units, one temperature unit for the temperature list
				// and five for the full list; the four pressure entries match the first four US
				// entries in ID, factor and label.
				chkUnitDescTmp = new Unit[4];
				chkUnitDescTmp[0] = new Unit("1", "kPa",  0.24908891,  "kPa abs");	
				chkUnitDescTmp[1] = new Unit("2", "Pa",   249.08891,   "Pa abs");
				chkUnitDescTmp[2] = new Unit("3", "hPa",  2.4908891,   "hPa abs");
				chkUnitDescTmp[3] = new Unit("4", "MPa",  0.000249089, "MPa abs");
				chkUnitDesc = chkUnitDescTmp;
				chkTempDescTmp = new UnitTemp[1];
				chkTempDescTmp[0] = new UnitTemp("1", "℃",	1.0, 0.0);	
				chkTempDesc = chkTempDescTmp;
				chkAllTempDescTmp = new UnitTemp[5];
				chkAllTempDescTmp[0] = new UnitTemp("1", "℃",	1.0,	0.0);	
				chkAllTempDescTmp[1] = new UnitTemp("2", "K",	1.0,	273.15);	
				chkAllTempDescTmp[2] = new UnitTemp("3", "mV",  1.0,	0.0);	
				chkAllTempDescTmp[3] = new UnitTemp("4", "V",	0.001, 	0.0);	
				chkAllTempDescTmp[4] = new UnitTemp("5", "ohms",1.0,	0.0);	
				chkAllTempDesc = chkAllTempDescTmp;
			}
			//しかしたら英語
			else if (lang.Equals(Constant.PRM_LANG_US))
			{
				// The US list keeps the same first four pressure entries as Japanese, so IDs 1 to
				// 4 mean the same unit in both languages, and adds ten more with IDs up to 14.
				chkUnitDescTmp = new Unit[14];
				chkUnitDescTmp[0] = new Unit( "1", "kPa",   0.24908891,  "kPa abs"  );	
				chkUnitDescTmp[1] = new Unit( "2", "Pa",    249.08891,   "Pa abs"   );	
				chkUnitDescTmp[2] = new Unit( "3", "hPa",   2.4908891,   "hPa abs"  );	
				chkUnitDescTmp[3] = new Unit( "4", "MPa",   0.000249089, "MPa abs"  );	
				chkUnitDescTmp[4] = new Unit( "5", "inH20", 1.0,         "inH20 abs");	
				chkUnitDescTmp[5] = new Unit( "6", "inHg",  0.073555907, "inHg abs" );	
				chkUnitDescTmp[6] = new Unit( "7", "mmHg",  1.868320027, "mmHg abs" );	
				chkUnitDescTmp[7] = new Unit( "8", "PSI" ,  0.036127294, "PSI abs"  );
				chkUnitDescTmp[8] = new Unit( "9", "mBAR",  2.4908891,   "mBAR abs" );
				chkUnitDescTmp[9] = new Unit( "10","BAR",   0.002490889, "BAR abs"  );
				chkUnitDescTmp[10]= new Unit( "11","gf/cm2",2.54,        "gf/cm2 abs");
				chkUnitDescTmp[11]= new Unit( "12","kgf/cm2",0.00254,    "kgf/cm2 abs");
				chkUnitDescTmp[12]= new Unit( "13","mmH20", 25.4,        "mmH20 abs" );
				chkUnitDescTmp[13]= new Unit( "14","mH20",  0.0254,      "mH20 abs"  );
				chkUnitDesc = chkUnitDescTmp;
				chkTempDescTmp = new UnitTemp[2];
				// Unlike the Japanese table, the US temperature names come from the resource file,
				// so they change with the resources.
				chkTempDescTmp[0] =	new UnitTemp( "1", rm.GetString("00149"), 1.0, 0.0);	
				chkTempDescTmp[1] =	new UnitTemp( "2", rm.GetString("00150") , 1.8, 32.0);	
				chkTempDesc = chkTempDescTmp;
				chkAllTempDescTmp = new UnitTemp[7];
				chkAllTempDescTmp[0] = new UnitTemp( "1", rm.GetString("00149"),	1.0,	0.0    );	
				chkAllTempDescTmp[1] = new UnitTemp( "2", rm.GetString("00150"),	1.8,	32.0   );	
				chkAllTempDescTmp[2] = new UnitTemp( "3", "K",						1.0,	273.15 );	
				chkAllTempDescTmp[3] = new UnitTemp( "4", rm.GetString("00151"),	1.8,	491.67 );	
				chkAllTempDescTmp[4] = new UnitTemp( "5", "mV",  1.0,	0.0	);	
				chkAllTempDescTmp[5] = new UnitTemp( "6", "V",	0.001, 	0.0 );	
				chkAllTempDescTmp[6] = new UnitTemp( "7", "ohms",1.0,	0.0 );	
				chkAllTempDesc = chkAllTempDescTmp;
			}

			//ホーム画面の設定変更
			lblTitle.Text			= rm.GetString("00079");
			
			//釦の表示名称設定
			setCaption(rm);
			
			//再表示
			Update();

			//ロード画面生成
			frm_ = new frmIndividual();

			//--------
			//--デバイスオープン(FEP自装置オープン)
			//--------
			SELRINIAFactory.openPort();
			//通信状態
			bool flg = true;
			//SFNの開封
			CFCard cardInfo = null;
			// GetCFCardID reports a read failure as the string "Failure" rather than by throwing,
			// which is why each caller compares against that literal.
			SfnComm sfnCtl  = new SfnComm();
			//CFカードIDを取得する
			string cfCardID = sfnCtl.GetCFCardID();
			// Putting the literal first keeps the comparison from throwing if the returned ID is
			// null.
			if ("Failure".Equals(cfCardID))
			{
				// This local hides the field of the same name; clearing it here skips reading the
				// card version below.
				flg = false;
				lblUser.Text = "";
				lblType2.Text = rm.GetString("00010");
				//It cannot communicate with this application and the target equipment
				MessageBox.Show(rm.GetString("00152"), rm.GetString("00026"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
			else
			{
				// getCardType matches by prefix, so any ID beginning with a stored card name
				// selects that record.
				cardInfo = getCardType(cfCardID);
				//通信できないのメッセージ
				if (cardInfo == null || !"BRITEVEX-CFN100-1S".Equals(cardInfo.selriniaName))
				{
					// Both an unrecognised card and a recognised card with another name block the
					// version read, but only the second still shows its description in lblType2
					// below.
					flg = false;
					//It cannot communicate with this application and the target equipment
					MessageBox.Show(rm.GetString("00152"), rm.GetString("00026"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
					// Runs on every path through this branch, clearing the user label whether or
					// not the card is usable.
					lblUser.Text = "";
				//CFCard名称の表示
				if(cardInfo == null)
				{
					lblType2.Text = rm.GetString("00010");
				}
				else
				{
					// The card description is followed by a resource suffix.
					lblType2.Text = cardInfo.selriniaDescription + rm.GetString("00112");
				}
			}

			//セッション開始
			app_.startSession();
			session_ = app_.getSession();
			//CF情報格納
			if(cardInfo != null)
			{
				// When no card matched, the session card name stays unset; Start later sees it as
				// null and fills it from the card it reads.
				session_.setAttribute(Constant.SESSION_CARD_NAME,cardInfo.selriniaName);
			}
			//FEPのバージョン取得
			if (flg)
			{
				// The version is requested only when the card check passed, so
				// SESSION_CARD_VERSION is absent otherwise.
				string version = SELRINIAFactory.getCardVersion();
				session_.setAttribute(Constant.SESSION_CARD_VERSION,version);
			}

			//OperateWindow
			OperateWindow.InitWindow(0, 0, 240, 320);

            //流量単位（流量）情報の格納
            ArrayList chkUnitDescTmp2 = new ArrayList();
            // The fixed arrays are copied into ArrayLists, and those lists are what app_ stores.
            for (int i = 0; i < chkUnitDesc.Length; i++)
            {
                chkUnitDescTmp2.Add(chkUnitDesc[i]);
            }
            //流量単位（温度）情報の格納
            ArrayList chkTempDescTmp2 = new ArrayList();
            for (int i = 0; i < chkTempDesc.Length; i++)
            {
                chkTempDescTmp2.Add(chkTempDesc[i]);
            }
            //流量単位（温度）情報の格納
            ArrayList chkAllTempDescTmp2 = new ArrayList();
            for (int i = 0; i < chkAllTempDesc.Length; i++)
            {
                chkAllTempDescTmp2.Add(chkAllTempDesc[i]);
            }
			app_.setAttribute(Constant.APPLICATION_UNITS        ,chkUnitDescTmp2);
			app_.setAttribute(Constant.APPLICATION_TEMP_UNIT    ,chkTempDescTmp2);
			// From here on, the resource manager under this key is the one Terminate and Start use
			// for their messages.
			app_.setAttribute(Constant.APPLICATION_SELRINIA_RESMNG   ,rm);
			app_.setAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT,chkAllTempDescTmp2);

			//画面高さ設定用ウィンドウを格納
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

			//マウスカーソルを戻す
			Cursor.Current = System.Windows.Forms.Cursors.Default;
			//ホーム画面を表示できるようにする
			this.Enabled = true;
			// The form is re-enabled only after every attribute above is stored, so no button runs
			// against a half-built context.
			this.Update();
			//Cautionを隠す
			frmCaution_.Hide();
			//こちらのフォームにフォーカスを当てる
			Focus();
		}

		#endregion

		#region menuイベント
		private void menuItem2_Click(object sender, EventArgs e)
		{
			// Terminate asks a yes/no question with No as the default; only Yes closes this form,
			// which raises Closed, and then closes the caution form.
			Terminate();
		}


		private void btnEnd_Click(object sender, EventArgs e)
		{
            // The flag is cleared straight after Terminate returns, so after a No answer End can
            // be pressed again.
            if (InOperationFlg_ == false)
            {
                InOperationFlg_ = true;
			    //終了処理
			    Terminate();
                InOperationFlg_ = false;
            }
		}


		private void menuItem8_Click(object sender, EventArgs e)
		{
			frmLog logfrm = new frmLog();
			// The log dialog appears only when openFile succeeds, and the form is disposed in
			// either case.
			if (logfrm.openFile())
			{
				logfrm.ShowDialog();
			}
			logfrm.Dispose();
		}

		private void menuItem5_Click(object sender, EventArgs e)
		{
			CommonCommand.openManual();
		}

		private void menuItem6_Click(object sender, EventArgs e)
		{
			CommonCommand.version();
		}

		private void menuItem7_Click(object sender, EventArgs e)
		{
			CommonCommand.supportModel();
		}

		/// <summary>
		/// When a session already exists, the stored card name and version are shown unchanged.
		/// </summary>
		private void menuItem14_Click(object sender, EventArgs e)
		{
			string cardType = "";
			string cardVersion = "";
			session_ = app_.getSession();
			if(session_ == null)
			{
				//マウスカーソルを砂時計にする
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				//セッション開始
				app_.startSession();
				session_ = app_.getSession();
				//SFNの開封
				SfnComm sfnCtl  = new SfnComm();
				string cfCardID = sfnCtl.GetCFCardID();
				// If the read fails or no record matches, empty strings are stored. Load instead
				// leaves the attributes unset in that case.
				if(!"Failure".Equals(cfCardID))
				{
					CFCard cardInfo = getCardType(cfCardID);
					if(cardInfo != null)
					{
						cardType = cardInfo.selriniaName;
						// The version is read only for the one expected card name, the same rule
						// Load and Start use.
						if("BRITEVEX-CFN100-1S".Equals(cardInfo.selriniaName))
						{
							cardVersion = SELRINIAFactory.getCardVersion();
						}
					}
				}
				//CF情報格納
				session_.setAttribute(Constant.SESSION_CARD_NAME,cardType);
				session_.setAttribute(Constant.SESSION_CARD_VERSION,cardVersion);
				//マウスカーソルを戻す
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			// Runs on both paths, after any session set-up above.
			CommonCommand.cardInfomation();
		}
		#endregion

		#region 各イベント

		private void btnChangeUSer_Click(object sender, EventArgs e)
		{
			frmUser frm_user = new frmUser();
			// Prefilled with the current name; the label and field change only when the dialog
			// returns OK.
			frm_user.userName = this.userName_;
            if (frm_user.ShowDialog() == DialogResult.OK)
            {
                this.userName_ = frm_user.userName;
                lblUser.Text = this.userName_;
            }
			frm_user.Dispose();
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
            if (InOperationFlg_ == false)
            {
                InOperationFlg_ = true;

			    //リソース取得（処理するたびに該当資源を取得）
			    ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			    //現在ウィンドウをアクティブ	
			    app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);
			    
			    //接続できるか
			    SfnComm sfnCtl  = new SfnComm();
			    string cfCardID = sfnCtl.GetCFCardID();
			    // Each early return below clears InOperationFlg_ first, because the guard is
			    // otherwise cleared only at the end of the method.
			    if ("Failure".Equals(cfCardID))
			    {
				    //It cannot communicate with this application and the target equipment
				    CommonCommand.ErrorMessage(rm.GetString("00152"), "");
                    InOperationFlg_ = false;
				    return;
			    }
			    //CFCard情報を取得
			    CFCard cardInfo = getCardType(cfCardID);
			    // Checked before any session work, so an unknown card leaves the session
			    // unchanged.
			    if(cardInfo == null)
			    {
				    CommonCommand.ErrorMessage(rm.GetString("00066"), "");
                    InOperationFlg_ = false;
				    return;
			    }
			    //セッション情報存在しない場合
			    session_ = app_.getSession();
			    if(session_ == null)
			    {
				    //セッション開始
				    app_.startSession();
				    session_ = app_.getSession();
			    }
			    string cardType = (string)session_.getAttribute(Constant.SESSION_CARD_NAME);
			    // A name that is null, empty or only whitespace counts as missing and is replaced
			    // by the card just read.
			    if(cardType == null || cardType.Trim().Length <= 0)
			    {
				    //マウスカーソルを砂時計にする
				    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				    //CF情報格納
				    session_.setAttribute(Constant.SESSION_CARD_NAME, cardInfo.selriniaName);
				    //FEP取得
				    if ("BRITEVEX-CFN100-1S".Equals(cardInfo.selriniaName))
				    {
					    string version = SELRINIAFactory.getCardVersion();
					    session_.setAttribute(Constant.SESSION_CARD_VERSION,version);
				    }
				    //マウスカーソルを戻す
				    Cursor.Current = System.Windows.Forms.Cursors.Default;
			    }
			    //ログイン名ダイアログを表示する
			    frmUser frm_user = new frmUser();
			    //初期設定の作業者がいる場合、作業者名に設定する。
			    Hashtable sysprm = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			    // A configured default worker overrides the last user name as the dialog's
			    // starting text.
			    if (sysprm.ContainsKey(Constant.SYSPRM_WORKER))
			    {
				    frm_user.userName = (string)sysprm[Constant.SYSPRM_WORKER];
			    }
			    // The dialog is disposed on both branches; Cancel ends the run here.
			    if (frm_user.ShowDialog() == DialogResult.OK)
			    {
				    userName_ = frm_user.userName;
				    lblUser.Text = userName_;
				    frm_user.Dispose();
			    }
			    else
			    {
				    frm_user.Dispose();
                    InOperationFlg_ = false;
				    return;
			    }
			    //センサー機器やエンクロージャー類を交換しているか等を確認するメッセージ
			    if (CommonCommand.QuestionMessage(rm.GetString("00011"), "", MessageBoxDefaultButton.Button2) == DialogResult.No)
			    {
                    InOperationFlg_ = false;
				    return;
			    }
			    //電源編成はオフかチェック
			    if (CommonCommand.QuestionMessage(rm.GetString("00019"), "", MessageBoxDefaultButton.Button2) == DialogResult.No)
			    {
                    InOperationFlg_ = false;
				    return;
			    }
			    //画面を再描画する
			    this.Refresh();

			    //各製品毎の処理
			    //この画面はアプリケーション開始画面での各製品用のオブジェクトを取得するのではなく、モニタモードで初めて起動
			    session_.setAttribute(Constant.SESSION_OPE_MODE,Constant.OPE_MONITOR_MODE);
			    // With no factory, nothing below runs and control goes straight to clearing the
			    // guard.
			    SELRINIAFactory selriniaFactory = SELRINIAFactory.getFactory();
			    if(selriniaFactory != null)
			    {
				    ChooseUnit chkunit = selriniaFactory.getChooseUint();
				    // The unit chooser is shown only when the factory offers one and nothing is
				    // chosen yet. If it closes without a choice, the test below fails and
				    // monitoring does not start.
				    if(chkunit.HasChooseUnit())
				    {
					    if(chkunit.IsChoosed() == false)
					    {
						    chkunit.ShowDialog();
						    chkunit.Dispose();
					    }
				    }
				    if(chkunit.HasChooseUnit() == false || chkunit.IsChoosed())
				    {
					    //オブジェクト格納
					    FormBase selriniaProduct = selriniaFactory.createProduct();	//ユニーク
					    // The factory, next screen, user name, start flag and empty current-unit
					    // objects are stored before the log is opened and before frm_ is shown.
					    session_.setAttribute(Constant.SESSION_FACTORY, selriniaFactory);
					    //ホーム画面からのモニター開始である画面遷移先
					    session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary);
					    //ログアウトで使うのでセッションに保持
					    session_.setAttribute(Constant.SESSION_USERNAME, userName_);				
					    //COM動いているか判定
					    session_.setAttribute(Constant.SESSION_START_COM,true);
					    //現在の単位情報を格納する
					    Unit currentUnit = new Unit();
					    session_.setAttribute(Constant.SESSION_CURRENT_UNIT, currentUnit);
					    //現在の温度単位（温度計測時）を格納する
					    UnitTemp currentTemp = new UnitTemp();
					    session_.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, currentTemp);

					    //Log開始
					    LogOut log = LogOut.GetInstance();
					    log.User = userName_;
					    log.Open(System.DateTime.Now);
					    //マグネW用のログ出力は、モデルがマグネW、デバイス未入力
					    string model = (string)session_.getAttribute(Constant.SESSION_MODEL);
					    // For model "1" a fixed device name is stored before the log header is
					    // written.
					    if ("1".Equals(model))
					    {
						    session_.setAttribute(Constant.SESSION_DEVICE,"MagneW");
					    }
					    log.write_log_login(0);
					    // The header takes its mode and trimmed ID from the product just created,
					    // so createProduct must come before this line.
					    log.write_log_header(selriniaProduct.ComStack.Mode, selriniaProduct.ComStack.db.id.Trim());
					    session_.setAttribute(Constant.SESSION_LOG_OBJECT, log);

					    //サマリを表示後、モニター画面
					    session_.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY1, true);
					    // Both flags start true so that the summary screens appear before
					    // monitoring.
					    session_.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY2, true);
					    //フォーム生成
					    frm_.createMenuBase();
					    //表示生成
					    frm_.init_baseDisplay();
					    //表示
					    frm_.Show();
					    //ロード終了処理
					    frm_.init_initialize();
				    }
			    }
                // Also reached when the factory is null or no unit was chosen, so the guard is
                // cleared on those paths too.
                InOperationFlg_ = false;
            }
		}
		#endregion

		/// <summary>
		/// 名称を取得し、CFCardオブジェクトを返却する
		/// これで返ってくるCFCardオブジェクトが取得できないと通信不能
		/// </summary>
		/// <param name="name">センサー情報</param>
		/// <returns>名称に該当するCFCardオブジェクト</returns>
		private CFCard getCardType(string name)
		{
			CFCard card = null;
			// The list is the card list stored by the constructor, searched in its stored order.
			ArrayList cards = (ArrayList)app_.getAttribute(Constant.APPLICATION_CARD);
            foreach (CFCard rec in cards)
			{
                // Prefix match: a card record matches when the ID starts with its selriniaName, and the
                // first match in list order wins. A record longer than the ID is skipped.
                if (name.Length >= (rec.selriniaName).Length && rec.selriniaName.Equals(name.Substring(0, (rec.selriniaName).Length)))
				{
					card = rec;
					break;
				}
			}
			return card;
		}

		/// <summary>
		/// アプリケーション再表示時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmHome_GotFocus(object sender, System.EventArgs e)
		{
			//キーボード領域の最小化用にドットの位置を指定する
			OperateWindow.InitWindow(0, 0, 240, 320);
			// A set AppExitFlg makes the next focus return close both this form and the caution
			// form.
			if (CommonCommand.AppExitFlg)
			{
				this.Close();
				this.frmCaution_.Close();
			}
		}

		#region 文言表示
		/// <summary>
		/// 各文言を表示するだけ
		/// </summary>
		/// <param name="rm"></param>
		private void setCaption(ResourceManager rm)
		{
			// setCaption runs once, from Load, and all labels and menu texts come from the
			// resource manager passed in.
			lblType1.Text			= rm.GetString("00012");
			btnStart.Text			= rm.GetString("00018");
			btnEnd.Text				= rm.GetString("00006");
			// The product label is three resource strings joined by single spaces.
			lblProduct.Text			= rm.GetString("00026") + " " + rm.GetString("00106") + " " + rm.GetString("00158");
			lblCopyright.Text		= rm.GetString("00024");

			// The logout menu, its parent and btnEnd all share one resource string.
			menuItem1.Text			= rm.GetString("00006");
			menuItem2.Text			= rm.GetString("00006");
			menuItem3.Text			= rm.GetString("00007");
			menuItem9.Text			= rm.GetString("00062");
			// The current-log menu is disabled here, so its Click handler cannot be reached from
			// the menu.
			menuItem9.Enabled		= false;
			menuItem8.Text			= rm.GetString("00063");
			menuItem12.Text			= rm.GetString("00064");
			menuItem4.Text			= rm.GetString("00008");
			menuItem5.Text			= rm.GetString("00020");
			menuItem6.Text			= rm.GetString("00021");
			menuItem7.Text			= rm.GetString("00022");
			menuItem14.Text			= rm.GetString("00258");
			menuItem13.Text			= rm.GetString("00277");
		}
		#endregion

		#region ログイベント
		/// <summary>
		///ログの閲覧
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			//現在の計測ログファイルを表示
			frmLog frmLogNew = new frmLog();
			// nowLog loads the current log before the dialog opens.
			frmLogNew.nowLog();
			frmLogNew.ShowDialog();
			frmLogNew.Dispose();
		}

		/// <summary>
		/// ログ消去
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			//全てのログファイルを削除する
			frmLog frmLogNew = new frmLog();
			frmLogNew.deleteFile();
			frmLogNew.Dispose();
		}
		#endregion

		private void frmHome_Paint(object sender, PaintEventArgs e)
		{
			// Messages are processed before the input-panel button is hidden, on every repaint.
			Application.DoEvents();
			SIPControl.setSipButton(false);
			this.flg = true;
		}

		private void frmHome_Closed(object sender, EventArgs e)
		{
			//デバイスクローズ(自装置クローズ)
			SELRINIAFactory.closePort();
			frm_.Close();
			frmCaution_.Close();
		}
	}
}
