/*
 * Shows log text files in a list box and lets the user open a chosen log, show the current log, or
 * delete log files through native file dialogs from the gsgetfile library. Captions and the user
 * name come from the shared ApplicationContext: the resource manager fills the captions when the
 * form is constructed, and the session supplies the user name. The LogOut singleton is shared
 * state. Its Path (the current log) and OpenFileName (the file on display) keep those files from
 * being opened here or deleted. The close button clears OpenFileName, and deletion runs on a
 * second, never-shown frmLog instance.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// Log画面の概要の説明です。
	/// </summary>
	public class frmLog : Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem mnDeleteLog;
		private System.Windows.Forms.MenuItem menuItem12;
		// 初期化処理判定フラグ
		private bool iniFlag_ = false;
		// GsGetFileDll参照用プロパティ
		private const uint OFN_ALLOWMULISELECT = 0x00000200;
		/// <summary>
		/// Passed as Flags to both native dialogs; deleteFile adds OFN_ALLOWMULISELECT so that a
		/// multi-selection comes back as the directory followed by null-separated file names.
		/// </summary>
		private const uint OFN_EXPLORER	= 0x00080000; // new look commdlg 
		/// <summary>
		/// Initial folder for both dialogs; deleteFile also compares the returned string with it to
		/// tell a multi-selection from a single full path.
		/// </summary>
		private const string STR_CURRENTDIR = @"\My Documents\CPadLog";
		private ApplicationContext app_ = ApplicationContext.GetInstance();
		/// <summary>
		/// Owner handle for the native dialogs, taken from GetForegroundWindow just before each
		/// dialog opens.
		/// </summary>
		private IntPtr hWnd_ = IntPtr.Zero;

		/// <summary>
		/// ファイルを取り込む
		/// </summary>
		[DllImport( "gsgetfile" ) ]
		private static extern bool gsGetOpenFileName( 
			IntPtr hwndOwner, 
			string lpstrFilter,
			StringBuilder lpstrFile,
			uint nMaxFile,
			StringBuilder lpstrFileTitle,
			uint nMaxFileTile,
			string lpstrInitialDir,
			string lpstrTitle,
			uint Flags);

		/// <summary>
		/// ファイルを操作する
		/// </summary>
        [DllImport("gsgetfile")]
        private static extern bool gsGetDeleteFileName(
            IntPtr hwndOwner,
            string lpstrFilter,
            StringBuilder lpstrFile,
            uint nMaxFile,
            StringBuilder lpstrFileTitle,
            uint nMaxFileTile,
            string lpstrInitialDir,
            string lpstrTitle,
            uint Flags);

		[DllImport("Coredll")] 
		private static extern IntPtr GetForegroundWindow();

		/// <summary>
		/// The designer leaves every caption empty, so the resource manager must already be
		/// registered in ApplicationContext under this key before the form is built.
		/// </summary>
		public frmLog()
		{
			//
			// Windows Form デザイナ サポートに必要です
			//
			InitializeComponent();

			// Resource切り替え
			ApplicationContext appCtx = ApplicationContext.GetInstance();
			ResourceManager resMng = (ResourceManager)appCtx.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			setCaption(resMng);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnDeleteLog = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.button1.Location = new System.Drawing.Point(0, 240);
			this.button1.Size = new System.Drawing.Size(72, 24);
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			this.mainMenu1.MenuItems.Add(this.menuItem3);
			this.mainMenu1.MenuItems.Add(this.menuItem10);
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.menuItem6);
			this.menuItem1.Text = "";
			// 
			// menuItem6
			// 
			this.menuItem6.Text = "";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.MenuItems.Add(this.menuItem4);
			this.menuItem2.MenuItems.Add(this.menuItem5);
			this.menuItem2.MenuItems.Add(this.mnDeleteLog);
			this.menuItem2.Text = "";
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = false;
			this.menuItem5.Text = "";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// mnDeleteLog
			// 
			this.mnDeleteLog.Enabled = false;
			this.mnDeleteLog.Text = "";
			this.mnDeleteLog.Click += new System.EventHandler(this.mnDeleteLog_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.MenuItems.Add(this.menuItem7);
			this.menuItem3.MenuItems.Add(this.menuItem8);
			this.menuItem3.MenuItems.Add(this.menuItem9);
			this.menuItem3.MenuItems.Add(this.menuItem12);
			this.menuItem3.Text = "";
			// 
			// menuItem7
			// 
			this.menuItem7.Text = "";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Text = "";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Text = "";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Text = "";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Enabled = false;
			this.menuItem10.Text = "";
			// 
			// listBox1
			// 
			this.listBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular);
			this.listBox1.Location = new System.Drawing.Point(0, 32);
			this.listBox1.Size = new System.Drawing.Size(240, 182);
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
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmLog
			// 
			this.ClientSize = new System.Drawing.Size(240, 296);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button1);
			this.Menu = this.mainMenu1;
			this.GotFocus += new System.EventHandler(this.frmLog_GotFocus);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmLog_Paint);

		}
		#endregion


		/// <summary>
		/// ログファイル読込
		/// </summary>
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			openFile();
		}

		/// <summary>
		/// ログファイル読込
		/// </summary>
		public bool openFile()
		{
			// Ends true only when the user picks a file other than the current log and OpenLogFile
			// reports success; cancelling or picking the current log gives false.
			bool flag = true;

			// Resource取得
			ApplicationContext appCtx = ApplicationContext.GetInstance();
			ResourceManager resMng = (ResourceManager)appCtx.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			StringBuilder lpstrFile = new StringBuilder(256);
			StringBuilder lpstrFileTitle = new StringBuilder(256);

			string strInitialDir = STR_CURRENTDIR + @"\";

			hWnd_ = GetForegroundWindow();
			IntPtr hWnd = hWnd_;
			// The single null makes the buffer start as an empty string, so the dialog opens with
			// no file name filled in.
			lpstrFile.Append("\0");
			lpstrFileTitle.Append("\0");
			// The filter uses the Win32 format of null-separated description and pattern pairs,
			// ended by a double null.
			if(gsGetOpenFileName(hWnd,		
				"text File (*.txt)\0*.txt\0\0",
				lpstrFile,
				(uint)lpstrFile.Capacity,
				lpstrFileTitle,
				(uint)lpstrFileTitle.Capacity,
				strInitialDir,
				resMng.GetString("00100"),
				OFN_EXPLORER ))
			{
				// Get open file name
				string filename = lpstrFile.ToString();
				LogOut log = LogOut.GetInstance();
				string path = log.Path;
				// string.Equals is an exact, case-sensitive comparison, so the same path written
				// in another case is not treated as the current log.
				if (filename.Equals(path))
				{
					// 現行ログは表示しない
					CommonCommand.ErrorMessage(resMng.GetString("00207"), "");
					flag = false;
				}
				else
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					// OpenFileName is set before loading so that deleteFile will refuse to delete
					// the file that is on display.
					log.OpenFileName = filename;
					flag = log.OpenLogFile(filename, listBox1);
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}

				// menuItem4 follows log.IsOpen; when no log is open, the whole menuItem2 menu is
				// disabled too.
				menuItem4.Enabled = log.IsOpen;
				if (menuItem4.Enabled == false)
				{
					menuItem2.Enabled = false;
				}
			}
			else
			{
				// キャンセル
				System.Diagnostics.Debug.WriteLine("FileName Error");
				flag =  false;
			}
			return flag;
		}

		/// <summary>
		/// ログファイル削除
		/// </summary>
		public void deleteFile()
		{
			// Resource切り替え
			ApplicationContext appCtx = ApplicationContext.GetInstance();
			ResourceManager resMng = (ResourceManager)appCtx.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			// ファイルオープンダイアログの設定
			openFileDialog1.InitialDirectory = "\\My Documents\\log\\";

			openFileDialog1.Filter = "Log File (*.log)|*.log";


			// The buffers are larger than in openFile because a multi-selection returns the
			// directory plus every chosen name.
			StringBuilder lpstrFile = new StringBuilder(1024);
			StringBuilder lpstrFileTitle = new StringBuilder(1024);
			string filename;
			string strInitialDir = STR_CURRENTDIR;
			string msg = "";

			hWnd_ = GetForegroundWindow();
			IntPtr hWnd = hWnd_;
			lpstrFile.Append("\0");
			lpstrFileTitle.Append("\0");

			bool end = false;

			// The dialog reopens until files are deleted after a Yes or the user cancels; a
			// refusal or a No shows the dialog again.
			while (!end)
			{
				if(gsGetDeleteFileName(		
					hWnd,		
					"text File (*.txt)\0*.txt\0\0",		
					lpstrFile,	
					(uint)lpstrFile.Capacity,		
					lpstrFileTitle,
					(uint)lpstrFileTitle.Capacity,		
					strInitialDir + @"\",
					resMng.GetString("00200"),
					OFN_EXPLORER |
					OFN_ALLOWMULISELECT ))
				{

					ArrayList arrList = new ArrayList();
					string str = lpstrFile.ToString();
					// Padding with nulls before splitting adds trailing empty entries that stop
					// the name loop below. For example, "\My Documents\CPadLog\0a.txt\0b.txt"
					// splits into the directory, "a.txt", "b.txt", "", and so on.
					string f = str.PadRight(1024, '\0');

					string[] p = f.Split('\0');
					// Any string other than the bare directory is taken as one full path, and msg
					// keeps only its file name, the text after the last backslash.
					if ( str != strInitialDir )
					{
                        arrList.Add(lpstrFile.ToString());
						msg = "\n" + str.Substring(str.LastIndexOf(@"\") + 1);
					}
					else
					{
						for (int i = 1; !"".Equals(p[i].ToString()); i++)
						{
							filename = p[i].ToString();
							arrList.Add(str + @"\" + filename);
						}
					}

					LogOut log = LogOut.GetInstance();
					string path = log.Path;
					string openFileName = log.OpenFileName;

					bool delFile    = true;
					bool ret        = false ;
					int  con		= 0;


					// With more than 20 entries, the protection loop is skipped, so the count is
					// still above 20 at the error check below, and nothing is deleted.
					if(arrList.Count > 20)
					{
						delFile = false;
					}
					else
					{
						for(con = 0; con <= (arrList.Count-1); con++)
						{
							//データ発見時
							if( (arrList[con].Equals(path))		||
								(arrList[con].Equals(openFileName)) )
							{
								// Only the matching paths are dropped, so the rest of a
								// multi-selection can still be deleted after confirmation.
								arrList.RemoveRange( (con) , 1 );
								delFile = false;
								// After RemoveRange, the next entry moves into index con; stepping
								// back keeps it from being skipped.
								con--;
							}
						}
					}


					// With one protected file, the list is now empty and only an error naming that
					// file is shown. With a multi-selection, for example three files where one is
					// the current log, a confirmation is asked instead, and Yes deletes the
					// remaining two.
					if ( delFile == false )
					{
						if(arrList.Count > 20)
						{
							CommonCommand.ErrorMessage(resMng.GetString("00268"), ""); 
						}
						else
						{
							if ( str != strInitialDir )
							{
								CommonCommand.ErrorMessage(resMng.GetString("00144") + msg, ""); 
							}
							else
							{
								if (CommonCommand.QuestionMessage(resMng.GetString("00202"),
									"",
									MessageBoxDefaultButton.Button2).Equals(System.Windows.Forms.DialogResult.Yes))
								{
									ret = true;
								}
								else
								{
									ret = false;
								}
							}
						}
					}
					else
					{
						//確認メッセージ表示
						msg = resMng.GetString("00201");
						if (CommonCommand.QuestionMessage(msg, 
							"",
							MessageBoxDefaultButton.Button2).Equals(System.Windows.Forms.DialogResult.Yes))
						{
							ret = true;
						}
						else
						{
							ret = false;
						}
					}

					//OKボタンが押されたら
					if (ret == true)
					{
						//アイテムにあるデータ分
						for(con = 0; con <= (arrList.Count - 1); con++)
						{
							// There is no exception handling here, so an exception from
							// File.Delete leaves deleteFile, and any later files in the list stay
							// in place.
							System.IO.File.Delete(arrList[con].ToString());
						}
						end = true;
					}

				}
				else
				{
					// 選択キャンセル
					end = true;
				}
			}
		}

		/// <summary>
		/// 現行ログ表示
		/// </summary>
		public void nowLog()
		{
			LogOut log = LogOut.GetInstance();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// The current log is loaded without changing OpenFileName, unlike openFile.
			log.OpenLogFile(listBox1);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}


		/// <summary>
		/// アプリケーションの終了
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			CommonCommand.programExit(this.Text, this);
		}

		/// <summary>
		/// マニュアルを開く
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			CommonCommand.openManual();
		}

		/// <summary>
		/// バージョン情報
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			CommonCommand.version();
		}
		
		/// <summary>
		/// 対応機種
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			CommonCommand.supportModel();
		}

        /// <summary>
        /// カード情報確認
        /// </summary>
        private void menuItem12_Click(object sender, System.EventArgs e)
        {
            CommonCommand.cardInfomation();
        }
		
		/// <summary>
		/// 閉じるボタン
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			LogOut log = LogOut.GetInstance();
			// Clearing OpenFileName lets deleteFile delete the file that was on display.
			log.OpenFileName = "";
			this.Close();
		}

		/// <summary>
		/// 画面を表示する際のラベル等の設定を行います。
		/// </summary>
		/// 
		/// <param name="rm"> ResourceManager</param>
		private void setCaption(System.Resources.ResourceManager rm)
		{
			button1.Text = rm.GetString("00065");
			button1.Click += new System.EventHandler(button1_Click);

			menuItem1.Text = rm.GetString("00006");
			menuItem6.Text = rm.GetString("00006");
			menuItem2.Text = rm.GetString("00007");
			menuItem4.Text = rm.GetString("00062");
			menuItem5.Text = rm.GetString("00063");
			mnDeleteLog.Text = rm.GetString("00064");
			menuItem3.Text = rm.GetString("00008");
			menuItem7.Text = rm.GetString("00020");
			menuItem8.Text = rm.GetString("00021");
			menuItem9.Text = rm.GetString("00022");
            menuItem12.Text = rm.GetString("00258");

			lblTitle.Text = rm.GetString("00007");

			this.Text = rm.GetString("00007");

			// If there is no session, lblUser keeps its existing text; if the session has no user
			// name, lblUser is set to empty.
			SessionContext session = (this.app_).getSession();
			if (session != null)
			{
				lblUser.Text =
					(session.getAttribute(Constant.SESSION_USERNAME) == null?"":
					(string)session.getAttribute(Constant.SESSION_USERNAME));
			}
		}

		private void frmLog_GotFocus(object sender, System.EventArgs e)
		{
			// Resets the window to 240 by 320 at the origin each time the form gains focus, which
			// matches the 240-wide layout.
			OperateWindow.InitWindow(  0,   0, 240, 320);
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			nowLog();
		}

		private void mnDeleteLog_Click(object sender, System.EventArgs e)
		{
			// The separate instance runs its own constructor and is never shown; the dialog's
			// owner is whatever window is in the foreground, normally this form.
			frmLog frm = new frmLog();
			frm.deleteFile();
			frm.Dispose();
		}

		private void frmLog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// On every repaint, pending messages are processed first and then
			// SIPControl.setSipButton(false) is called.
			Application.DoEvents();
			SIPControl.setSipButton(false);
		}
	}
}
