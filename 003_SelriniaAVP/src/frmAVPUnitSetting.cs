/*
 * Shows a dialog for choosing one of two temperature units with radio buttons and saves the
 * choice. On Load it shows the session user name, sets captions from the application's resource
 * manager, and preselects the second unit only when the system parameter table holds "1". OK turns
 * the selection into "0" or "1", writes it through writeUnitProperty to the parameter XML file,
 * copies it into the in-memory parameter table, re-shows the form stored as the session action and
 * closes with DialogResult.OK. The menu handlers pass work to shared commands and the log form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Xml;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;
using SystemParameter = Selrinia.Comm.SFCabst.SystemParameter;

namespace Selrinia.AVP
{
	/// <summary>
	/// 温度単位設定画面です。
	/// </summary>
	public class frmAVPUnitSetting : System.Windows.Forms.Form 
	{

		//変数
		private bool iniFlag_ = false;

		//現在のsession情報を保持する
		private SessionContext session_; 
		//Applicationを保持する
		private ApplicationContext app_ = ApplicationContext.GetInstance();


		//画面項目
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.MenuItem mnEnd;
		private System.Windows.Forms.MenuItem mnPastLog;
		private System.Windows.Forms.MenuItem mnManual;
		private System.Windows.Forms.MenuItem mnSupport;
		private System.Windows.Forms.MenuItem mnAbount;
		private System.Windows.Forms.MenuItem mnMainEnd;
		private System.Windows.Forms.MenuItem mnMainLog;
		private System.Windows.Forms.MenuItem mnMainHelp;
		private System.Windows.Forms.MenuItem mnNewLog;
		private System.Windows.Forms.MenuItem mnDeleteLog;
		private System.Windows.Forms.MenuItem mnCardInfo;
		#region 単位選択ボタン
		/// <summary>
		/// The first button stands for unit "0" and the second for "1", both in Load and in
		/// btnOk_Click.
		/// </summary>
		private System.Windows.Forms.RadioButton radioBtnUnit1;
		private System.Windows.Forms.RadioButton radioBtnUnit2;
		#endregion

		public frmAVPUnitSetting()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the base cleanup runs; each log form opened from the menus is disposed by its
			// own handler.
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.radioBtnUnit1 = new System.Windows.Forms.RadioButton();
            this.radioBtnUnit2 = new System.Windows.Forms.RadioButton();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(8, 32);
            this.label1.Size = new System.Drawing.Size(152, 20);
            this.label1.Text = "Select unit mode";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCancel.Location = new System.Drawing.Point(16, 144);
            this.btnCancel.Size = new System.Drawing.Size(96, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnOk.Location = new System.Drawing.Point(136, 144);
            this.btnOk.Size = new System.Drawing.Size(80, 24);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnMainEnd);
            this.mainMenu1.MenuItems.Add(this.mnMainLog);
            this.mainMenu1.MenuItems.Add(this.mnMainHelp);
            // 
            // mnMainEnd
            // 
            this.mnMainEnd.MenuItems.Add(this.mnEnd);
            this.mnMainEnd.Text = "Exit";
            // 
            // mnEnd
            // 
            this.mnEnd.Text = "Exit";
            this.mnEnd.Click += new System.EventHandler(this.mnEnd_Click);
            // 
            // mnMainLog
            // 
            this.mnMainLog.MenuItems.Add(this.mnNewLog);
            this.mnMainLog.MenuItems.Add(this.mnPastLog);
            this.mnMainLog.MenuItems.Add(this.mnDeleteLog);
            this.mnMainLog.Text = "Log";
            // 
            // mnNewLog
            // 
            this.mnNewLog.Text = "Current";
            this.mnNewLog.Click += new System.EventHandler(this.mnNewLog_Click);
            // 
            // mnPastLog
            // 
            this.mnPastLog.Text = "Saved";
            this.mnPastLog.Click += new System.EventHandler(this.mnPastLog_Click);
            // 
            // mnDeleteLog
            // 
            this.mnDeleteLog.Text = "";
            this.mnDeleteLog.Click += new System.EventHandler(this.mnDeleteLog_Click);
            // 
            // mnMainHelp
            // 
            this.mnMainHelp.MenuItems.Add(this.mnManual);
            this.mnMainHelp.MenuItems.Add(this.mnAbount);
            this.mnMainHelp.MenuItems.Add(this.mnSupport);
            this.mnMainHelp.MenuItems.Add(this.mnCardInfo);
            this.mnMainHelp.Text = "Help";
            // 
            // mnManual
            // 
            this.mnManual.Text = "Manual";
            this.mnManual.Click += new System.EventHandler(this.mnManual_Click);
            // 
            // mnAbount
            // 
            this.mnAbount.Text = "Version";
            this.mnAbount.Click += new System.EventHandler(this.mnAbount_Click);
            // 
            // mnSupport
            // 
            this.mnSupport.Text = "Supported";
            this.mnSupport.Click += new System.EventHandler(this.mnSupport_Click);
            // 
            // mnCardInfo
            // 
            this.mnCardInfo.Text = "Communication Card Information";
            this.mnCardInfo.Click += new System.EventHandler(this.mnCardInfo_Click);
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
            this.lblTitle.Text = "lblTitle";
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(140, 8);
            this.lblUser.Size = new System.Drawing.Size(100, 16);
            this.lblUser.Text = "lblUser";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // radioBtnUnit1
            // 
            this.radioBtnUnit1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.radioBtnUnit1.Location = new System.Drawing.Point(32, 64);
            this.radioBtnUnit1.Size = new System.Drawing.Size(48, 20);
            this.radioBtnUnit1.Text = "℃";
            // 
            // radioBtnUnit2
            // 
            this.radioBtnUnit2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.radioBtnUnit2.Location = new System.Drawing.Point(32, 88);
            this.radioBtnUnit2.Size = new System.Drawing.Size(48, 20);
            this.radioBtnUnit2.Text = "F";
            // 
            // frmUnitSetting
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Controls.Add(this.radioBtnUnit2);
            this.Controls.Add(this.radioBtnUnit1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Text = "frmATTUnitSetting";
            this.GotFocus += new System.EventHandler(this.frmAVPUnitSetting_GotFocus);
            this.Load += new System.EventHandler(this.frmAVPUnitSetting_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmAVPUnitSetting_Paint);

        }
		#endregion

		#region ロード処理
		/// <summary>
		/// ロード処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmAVPUnitSetting_Load(object sender, System.EventArgs e)
		{
			//Sessionの取得
			this.session_ = app_.getSession();
			//取得できた場合情報を表示する
			if(this.session_ != null)
			{
				// The user name is shown right-aligned in the title panel. With no session, the
				// label keeps its designer text.
				this.lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
			}

			//画面の初期化
			setCaption();
			LogOut logOut = LogOut.GetInstance();
			// The current-log item can be used only while the log writer reports that it is open.
			mnNewLog.Enabled = logOut.IsOpen;

			//温度単位の設定
			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			string unit = "0";
			// The first unit is the default and stays selected unless the table holds exactly "1".
			radioBtnUnit1.Checked = true;
			if (sysprm != null)
			{
				// Any other value keeps the first unit selected. For example "0", "2", null or ""
				// all leave the first button checked.
				unit = (string)sysprm[AVPConstant.SYSPRM_UNIT_AVP];

				if (unit != null && !"".Equals(unit))
				{
					if( "1".Equals(unit) )
					{
						radioBtnUnit2.Checked = true;
					}
				}
			}
			//ウィンドウ位置位置調整
            OperateWindow.InitWindow2(0, 0, 240, 320);
            this.Focus();
        }

		#endregion
		#region ボタン等押下イベント
		/// <summary>
		/// Cancelボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			//Close
			this.DialogResult = DialogResult.Cancel;
			// Cancel writes neither the file nor the table and does not re-show the stored action
			// form.
			this.Close();
		}

		/// <summary>
		/// Okボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			string unit = "0";


			// Both radio buttons share the form as parent, so at most one is checked. If neither
			// is checked, unit stays "0".
			if ( radioBtnUnit1.Checked )
			{
				unit = "0";
			}
			else if ( radioBtnUnit2.Checked)
			{			
				unit = "1";
			}

			// Type 3 picks the unitAVP entry in writeUnitProperty. The returned flag is not
			// checked, so the table below is updated however the write turns out.
			writeUnitProperty( unit, 3 );

			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (sysprm != null)
			{
				// This keeps the in-memory table in step with the file, so the next Load of this
				// form preselects the same unit without rereading the file.
				sysprm[AVPConstant.SYSPRM_UNIT_AVP] = unit;
			}

			//前に呼び出した画面を表示
			SessionContext session = app_.getSession();
			// The form stored under the session action key is brought back before this one closes.
			// When none is stored, nothing is shown.
			FormBase action = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			if( action != null)
			{
				action.show();
			}

			//Close
			this.DialogResult = DialogResult.OK;
			// DialogResult is set before Close so a caller using ShowDialog gets OK.
			this.Close();
		}
        #endregion
        #region xmlにunitモードを書く
        /// <summary>
        ///    指定した種別のunitモードをxmlに書き込む。
        /// </summary>
        /// <param name="mode">unitモード</param>
        /// <param name="type">種別</param>
        /// <returns>xmlの読込に成功した場合true</returns>
        public bool writeUnitProperty(string mode, int type)
        {
            //XmlDocの取得
            SystemParameter systemParameter = SystemParameter.GetInstance();

            bool result = true;
            
            //XmlDocの取得に失敗している場合
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, no external resources such as DTDs or entities are fetched while
            // the file loads.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(systemParameter.DocPath);
            }
            catch (System.Exception ex)
            {
                result = false;
            }

            // When the document has no root element, nothing is written and result is returned. It
            // is false if Load threw and true otherwise.
            XmlElement root = xmlDoc.DocumentElement;
            if (root == null)
            {
                return result;
            }


            // Only children of the root named ParameterList are searched. Each of their child
            // elements is matched by its name attribute.
            foreach (XmlElement child in root.ChildNodes)
            {
                if (child.LocalName.Equals( "ParameterList" ))
                {
                    foreach (XmlElement param in child.ChildNodes)
                    {
                        XmlAttributeCollection attributes = param.Attributes;
                        string name = attributes.GetNamedItem("name").Value;
                        if (name != null && name.Length != 0)
                        // nameのチェック
                        {
                            // The type picks the key: 1 is unitDSTJ, 2 is unitATT and 3 is
                            // unitAVP. Any other type matches nothing, and the file is saved with
                            // no change. For example, mode "1" with type 3 sets the value
                            // attribute of the unitAVP entry to "1".
                            if( type == 1 && "unitDSTJ".Equals( name ) )
                            {
                                attributes.GetNamedItem("value").Value = mode;
                                // break ends the scan of this ParameterList only. Any later
                                // ParameterList elements are still searched and updated.
                                break;
                            }
                            else if( type == 2 && "unitATT".Equals( name ) )
                            {
                                attributes.GetNamedItem("value").Value = mode;
                                break;
                            }
                            else if( type == 3 && "unitAVP".Equals( name ) )
                            {
                                attributes.GetNamedItem("value").Value = mode;
                                break;
                            }
                            
                        }
                    }
                }
            }


            // The whole document is written back, even when no entry matched.
            xmlDoc.Save(systemParameter.DocPath);

            return result;
        }
        #endregion
        #region ログオプション関連
        private void mnEnd_Click(object sender, System.EventArgs e)
        {
            // Exit passes this form's Text and the form itself to the shared exit command.
            CommonCommand.programExit(this.Text, this);
        }
        #region ログオプション関連
        /// <summary>
        ///ログオプションメニュー：ログ表示(現状態)選択時アクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnNewLog_Click(object sender, System.EventArgs e)
        {
            Selrinia.Comm.SFCabst.form.frmLog frmLog = new Selrinia.Comm.SFCabst.form.frmLog();
            // nowLog fills the log form before it is shown modally.
            frmLog.nowLog();
            frmLog.ShowDialog();
            // ShowDialog does not dispose a form when it closes, so it is disposed here once the
            // dialog returns.
            frmLog.Dispose();
        }

        /// <summary>
        ///ログオプションメニュー：保存済みログ表示選択時アクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnPastLog_Click(object sender, System.EventArgs e)
        {
            Selrinia.Comm.SFCabst.form.frmLog frmLog = new Selrinia.Comm.SFCabst.form.frmLog();
            // The saved log is shown only when openFile returns true. The form is disposed either
            // way.
            if (frmLog.openFile())
            {
                frmLog.ShowDialog();
            }
            frmLog.Dispose();

        }

        #endregion

        #region Helpオプション関連
        /// <summary>
        ///Helpオプションメニュー：マニュアル選択時アクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnManual_Click(object sender, System.EventArgs e)
        {
            Selrinia.Comm.SFCabst.CommonCommand.openManual();
        }

        /// <summary>
        ///Helpオプションメニュー：バージョン情報選択時アクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnAbount_Click(object sender, System.EventArgs e)
        {
            Selrinia.Comm.SFCabst.CommonCommand.version();
        }

        /// <summary>
        ///Helpオプションメニュー：対応機種一覧選択時アクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnSupport_Click(object sender, System.EventArgs e)
        {
            Selrinia.Comm.SFCabst.CommonCommand.supportModel();
        }
        /// <summary>
        ///Helpオプションメニュー：通信カード情報選択時アクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnCardInfo_Click(object sender, System.EventArgs e)
        {
            Selrinia.Comm.SFCabst.CommonCommand.cardInfomation();
        }

        #endregion
        #endregion
        #region 画面の初期化
        /// <summary>
        ///ValueObjectの値をもとに画面項目表示
        /// </summary>
        private void setCaption()
        {
            //ローカルリソースよりキャッシュを取得
            System.Resources.ResourceManager rm = (System.Resources.ResourceManager)this.app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

            //タイトル表示
            lblTitle.Text = "Unit Selection";

            //ｱｲDｹｰﾀｲﾄﾙ表示
            this.label1.Text = "Select temperature unit.";

            //単位切替表示
            this.radioBtnUnit1.Text = rm.GetString("00149");
            // The radio captions replace the designer symbols with resource strings, so the
            // designer texts show only until setCaption runs.
            radioBtnUnit2.Text = rm.GetString("00150");

            //ｷｬﾝｾﾙﾎﾞﾀﾝ表示
            //開発指示２番26項⇒キャンセルボタンを追加する。
            this.btnCancel.Text = rm.GetString("00005");

            //OKﾎﾞﾀﾝ
            this.btnOk.Text = rm.GetString("00004");

            //終了表示
            this.mnMainEnd.Text = rm.GetString("00006");
            //メニューの日本語制御
            this.mnEnd.Text = rm.GetString("00006");

            //ログ表示
            this.mnMainLog.Text = rm.GetString("00007");
            this.mnNewLog.Text = rm.GetString("00062");
            // The designer leaves the delete-log caption empty. Its text comes only from this
            // resource lookup.
            this.mnDeleteLog.Text = rm.GetString("00064");
            this.mnPastLog.Text = rm.GetString("00063");

            //ヘルプ表示
            this.mnMainHelp.Text = rm.GetString("00008");
            //ﾏﾆｭｱﾙ表示
            this.mnManual.Text = rm.GetString("00020");
            //ﾊﾞｰｼﾞｮﾝ表示
            this.mnAbount.Text = rm.GetString("00021");
            this.mnSupport.Text = rm.GetString("00022");
            //Communication Card Informationﾒﾆｭｰ
            this.mnCardInfo.Text = rm.GetString("00258");
        }

        #endregion
        #region ﾛｸﾞ全削除
        //---------------------------------------------------------------------------------------------------
        /// <summary>
        ///ログオプションメニュー：ログ全削除選択時アクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        //---------------------------------------------------------------------------------------------------
        private void mnDeleteLog_Click(object sender, System.EventArgs e)
        {
            Selrinia.Comm.SFCabst.form.frmLog frmlog = new Selrinia.Comm.SFCabst.form.frmLog();
            // deleteFile runs on a log form that is never shown, and the form is disposed right
            // away.
            frmlog.deleteFile();
            frmlog.Dispose();

        }
        #endregion

        #region ウインドウがアクティブになった場合に呼ばれるイベント
        private void frmAVPUnitSetting_GotFocus(object sender, EventArgs e)
        {
            // Each time the form gets focus, the window is set to the same 240 by 320 area at the
            // origin that Load sets with InitWindow2.
            OperateWindow.InitWindow(0, 0, 240, 320);

        }
        #endregion

        #region ウインドウ再描画
        private void frmAVPUnitSetting_Paint(object sender, PaintEventArgs e)
        {
            // Pending window messages are handled first, then SIPControl.setSipButton is called
            // with false on every repaint.
            Application.DoEvents();
            SIPControl.setSipButton(false);
            // iniFlag_ starts false and becomes true once the form has painted at least once.
            iniFlag_ = true;
        }

        #endregion
    }
}
