/*
 * Static helpers shared by the screens. They show message boxes titled with resource string 00026,
 * build the version, supported-model and card-information dialogs from resource strings, start the
 * help viewer as a separate process through coredll's CreateProcess, and run the confirm-and-exit
 * sequence. Most helpers read the resource manager, and some also read the system-parameter table
 * or the session, from the single ApplicationContext captured in app_. Those attributes, and the
 * session, must therefore be set before the helpers are called. programExit records the user's
 * exit decision in the static AppExitFlg, which any caller can read or reset.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;

namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// 共通コマンドクラス
	/// </summary>
	public class CommonCommand
	{
		/// <summary>
		/// Native CreateProcess from coredll, the Windows CE system library. ProcessInfo is a
		/// class, so it is marshaled by reference and the native side can fill in its handles and
		/// IDs.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CoreDll.DLL", SetLastError = true)]
		private static extern int CreateProcess(
			string imageName, 
			string cmdLine, 
			IntPtr lpProcessAttributes, 
			IntPtr lpThreadAttributes,
			int boolInheritHandles, 
			int dwCreationFlags,
			IntPtr lpEnvironment,
			IntPtr lpszCurrentDir,
			IntPtr si,
			ProcessInfo pi);
		/// <summary>
		/// Reads the calling thread's last native error code straight from coredll.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CoreDll.dll")]
		static extern int GetLastError();

		/// <summary>
		/// Waits on a native handle, such as the hProcess that CreateProcess stores in ProcessInfo,
		/// for up to Wait milliseconds.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CoreDll.dll")]
		private static extern int WaitForSingleObject(IntPtr Handle, int Wait);
		
		/// <summary>アプリケーションコンテキスト情報</summary>
		private static ApplicationContext app_ = ApplicationContext.GetInstance();

		/// <summary>
		/// アプリケーションの終了有無フラグ
		///  true  :アプリケーションを終了
		///  false :アプリケーションを終了しない
		/// </summary>
		private static bool appExitFlg_ = false;

		/// <summary>
		/// アプリケーションの終了有無フラグのプロパティ
		/// </summary>
		public static bool AppExitFlg
		{
			// The flag is static, so every caller shares it; programExit sets it to true just
			// before Application.Exit.
			get{return appExitFlg_;}
			set{appExitFlg_ = value;}
		}

		/// <summary>プロセス情報構造体</summary>
		[StructLayout(LayoutKind.Sequential)]
		public class ProcessInfo
		{
			/// <summary>プロセスハンドル</summary>
			public IntPtr hProcess=new IntPtr(0);
			/// <summary>プロセススレッドハンドル</summary>
			public IntPtr hThread=new IntPtr(0);
			/// <summary>プロセスID</summary>
			public int ProcessId=0;
			/// <summary>スレッドID</summary>
			public int ThreadId=0;
		}

		/// <summary>コンストラクタ</summary>
		public CommonCommand()
		{
		}

		/// <summary>
		/// ヘルプの起動
		/// </summary>
		public static void openManual(){
			string langFlg = "";
			//ヘルプファイルを呼び出す。
			string pathStr = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			// The English page is the default and is replaced only when the stored language equals
			// PRM_LANG_JP. The path sits beside the executing assembly's first module, e.g. a
			// module in \App gives \App\help\CPad_en.htm.
			string helpFilePath = pathStr + @"\help\CPad_en.htm";

			// 言語情報の取得
			Hashtable htSysprm = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			// If the APPLICATION_SYSPRM attribute was never set, the language check is skipped and
			// the English page is opened.
			if( htSysprm != null )
			{
				// When the table exists it must hold a string under SYSPRM_LANG; a missing entry
				// leaves langFlg null, and the Equals call then throws NullReferenceException.
				langFlg = (string)htSysprm[Constant.SYSPRM_LANG];

				if ( langFlg.Equals( Constant.PRM_LANG_JP ))
				{
					helpFilePath = pathStr + @"\help\CPad_jp.htm";
				}
			}
			// Starts peghelp.exe with the help file path as its command line and returns without
			// waiting for the viewer to close.
			CreateProcessCE(@"peghelp.exe", helpFilePath, null);
		}
		/// <summary>
		///バージョン情報を取得します。
		/// </summary>
		public static void version( ){

			// APPLICATION_SELRINIA_RESMNG must hold a ResourceManager; if it was never set, the
			// cast yields null and the first GetString call throws.
			string  str = "";

			//リソースマネージャの取得
			ResourceManager  cControls_rm =(ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 
			// アプリケーション名取得
			str = cControls_rm.GetString("00026") + " " + cControls_rm.GetString("00106") + " "
				+ cControls_rm.GetString("00158")     + "\n";
			// The first line joins 00026, 00106 and 00158 with spaces; 00023 and 00024 then
			// follow, each on its own line.
			str = str + cControls_rm.GetString("00023") + "\n" +
				cControls_rm.GetString("00024");
			// バージョン情報を表示する
			CommonCommand.DialogBox( str , "");
		}

		/// <summary>
		/// 対応機種情報を取得します。
		/// </summary>
		public static void supportModel( )
		{
			string  str = "";
			//リソースマネージャの取得
			ResourceManager  cControls_rm =(ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 
			// 対応機種情報取得
			str = cControls_rm.GetString( "00022" );

			// This is the same singleton as app_. The table must exist, because its SYSPRM_LANG
			// entry is passed on without a null check.
			Hashtable htSysprm
				= (Hashtable)ApplicationContext.GetInstance().getAttribute( Constant.APPLICATION_SYSPRM );

			// The foreach casts each element of the returned ArrayList to string, so a non-string
			// element throws InvalidCastException.
			ArrayList deviceList
				= DeviceList.getDeviceList( (String)htSysprm[Constant.SYSPRM_LANG] );

			foreach( string strBuff in deviceList )
			{
				// Empty entries are skipped, so they leave no blank lines.
				if( !strBuff.Equals("") )
				{
					// Each model goes on its own line, indented by five spaces: header 00022, then
					// "\n     X" for a device X.
					str = str + "\n     " + strBuff;
				}
			}
			// 対応機種情報を表示する
			CommonCommand.DialogBox( str , "");
		}

		/// <summary>
		/// ファームバージョン情報を取得します。
		/// </summary>
		public static void cardInfomation( )
		{
			string  str = "";
			string  selriniaName = "";
			string  selriniaVer = "";

			//リソースマネージャの取得
			ResourceManager  cControls_rm =(ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 
			// Needs an active session from ApplicationContext.startSession; after
			// terminateSession, getSession returns null and the next line throws.
			SessionContext session = app_.getSession();
			// ファーム情報を取得する場合
			selriniaName = (String)session.getAttribute( Constant.SESSION_CARD_NAME );
			// Either attribute may be absent; a null string concatenates as empty, so its label
			// line then shows no value.
			selriniaVer = (String)session.getAttribute( Constant.SESSION_CARD_VERSION );

			//ファーム情報を作成する
			str = cControls_rm.GetString( "00258" ) + "\n";
			str = str + cControls_rm.GetString( "00259" ) + selriniaName + "\n";
			str = str + cControls_rm.GetString( "00260" ) + selriniaVer;

			// ファームバージョンを表示する
			CommonCommand.DialogBox( str , "");
		}


		/// <summary>
		/// 指定されたプログラムをプロセスとして起動する
		/// </summary>
		private static bool CreateProcessCE(string ExeName, string CmdLine, ProcessInfo pi)
		{
			// Callers may pass null when they do not need the process and thread handles; a new
			// ProcessInfo then receives them and is dropped on return.
			if (pi == null)
				pi = new ProcessInfo();
			byte[] buf = new byte[128];
			// Only the image name and command line are supplied; handle inheritance is off (0),
			// the creation flags are 0, and the remaining pointers are null.
			CreateProcess(ExeName, CmdLine, IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, pi);
			return true;
		}

		/// <summary>
		/// 確認メッセージを表示する。
		/// テキストメッセージリソースを使用しない場合
		/// </summary>
		/// <param name="text">メッセージ文字列</param>
		/// <param name="subtext">メッセージ挿入文字列</param>
		public static DialogResult QuestionMessage( String text, String subtext, MessageBoxDefaultButton defaultButton)
		{
			SessionContext session = app_.getSession();
			//リソースマネージャの取得
			ResourceManager  cControls_rm =(ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 

			String  msgStr;

			msgStr = text;
			// Formatting happens only with a non-empty subtext, which fills {0} in text: "Delete
			// {0}?" with "A" gives "Delete A?". With an empty subtext the text is shown as is,
			// braces included, and a null subtext throws on Length.
			if( subtext.Length > 0)
			{
				msgStr = String.Format( msgStr, subtext );
			}

			// 画面にメッセージを表示する
			Selrinia.Comm.SELRINIA.frmInputPad.leaveTappedBox();
			// Only this overload calls frmInputPad.leaveTappedBox before showing the box. Every
			// message box in this class uses resource 00026 as its title.
			DialogResult res = MessageBox.Show( msgStr,
				cControls_rm.GetString("00026"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				defaultButton);
			return res;
		}

		/// <summary>
		/// 確認メッセージを表示する。
		/// テキストメッセージリソースを使用しない場合
		/// </summary>
		/// <param name="text">メッセージ文字列</param>
		/// <param name="subtext">メッセージ挿入文字列</param>
		public static DialogResult QuestionMessage( String text, String subtext,
			MessageBoxButtons boxButtons, MessageBoxIcon boxIcon, MessageBoxDefaultButton defaultButton)
		{
			SessionContext session = app_.getSession();
			//リソースマネージャの取得
			ResourceManager  cControls_rm =(ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 

			String  msgStr;

			msgStr = text;
			// Same {0} substitution rule as the first overload.
			if( subtext.Length > 0)
			{
				msgStr = String.Format( msgStr, subtext );
			}

			// 画面にメッセージを表示する
			DialogResult res = MessageBox.Show( msgStr,
				cControls_rm.GetString("00026"),
				boxButtons,
				boxIcon,
				defaultButton);
			// The result is whatever the chosen boxButtons allow, e.g. OK or Cancel for OKCancel.
			return res;
		}

		/// <summary>
		/// エラーメッセージを表示する。
		/// テキストメッセージリソースを使用しない場合
		/// </summary>
		/// <param name="text">メッセージ文字列</param>
		/// <param name="subtext">メッセージ挿入文字列</param>
		public static void ErrorMessage( String text, String subtext)
		{
			SessionContext session = app_.getSession();
			//リソースマネージャの取得
			ResourceManager  cControls_rm =(ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 

			String  msgStr;

			msgStr = text;
			// Same {0} substitution rule as QuestionMessage.
			if( subtext.Length > 0)
			{
				msgStr = String.Format( msgStr, subtext );
			}

			// 画面にメッセージを表示する
			MessageBox.Show( msgStr,
				cControls_rm.GetString("00026"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation,
				MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// 情報メッセージを表示（ＯＫボタンのみ）する。
		/// テキストメッセージリソースを使用しない場合
		/// </summary>
		/// <param name="text">メッセージ文字列</param>
		/// <param name="subtext">メッセージ挿入文字列</param>
		public static void InformationMessage( String text, String subtext ){
			SessionContext session = app_.getSession();
			//リソースマネージャの取得
			ResourceManager cControls_rm = (ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 

			String  msgStr;

			msgStr = text;
			if( subtext.Length > 0)
			{
				// Same {0} substitution rule as QuestionMessage.
				msgStr = String.Format( msgStr, subtext );
			}

			// 画面にメッセージを表示する
			MessageBox.Show( msgStr,
				cControls_rm.GetString("00026"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Information,
				MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// ダイアログを表示する。（ＯＫボタンのみ）
		/// テキストメッセージリソースを使用しない場合
		/// </summary>
		/// <param name="text">メッセージ文字列</param>
		/// <param name="subtext">メッセージ挿入文字列</param>
		public static void DialogBox( String text, String subtext )
		{
			SessionContext session = app_.getSession();
			//リソースマネージャの取得
			ResourceManager cControls_rm = (ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 

			String  msgStr;

			msgStr = text;
			// Same substitution rule; the box below uses the two-argument MessageBox.Show, so it
			// has an OK button and no icon.
			if( subtext.Length > 0)
			{
				msgStr = String.Format( msgStr, subtext );
			}

			// 画面にメッセージを表示する
			MessageBox.Show( msgStr,
				cControls_rm.GetString("00026") );
		}

		/// <summary>
		/// ヘルプダイアログを表示する。
		/// テキストメッセージリソースを使用しない場合
		/// </summary>
		/// <param name="text">メッセージ文字列</param>
		/// <param name="subtext">メッセージ挿入文字列</param>
		public static void DialogHelpBox( String text, String subtext )
		{
			SessionContext session = app_.getSession();
			//リソースマネージャの取得
			ResourceManager cControls_rm = (ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 

			String  msgStr;

			msgStr = text;
			if( subtext.Length > 0)
			{
				msgStr = String.Format( msgStr, subtext );
			}

			// ヘルプ画面へ遷移する。
			form.frmHelp dialog = new form.frmHelp();
			// The formatted text goes to a new frmHelp instead of a message box.
			dialog.displayHelp( msgStr );
			// ShowDialog blocks until the help form closes, and Dispose then releases the form on
			// every call.
			dialog.ShowDialog();
			dialog.Dispose();
		}

		/// <summary>アプリケーションを終了する。</summary>
		/// <param name="title">タイトル</param>
		/// <param name="form">Form</param>
		public static void programExit( string title, Form form)
		{
			SessionContext session = app_.getSession();
			//リソースマネージャの取得
			ResourceManager  cControls_rm =(ResourceManager) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG ); 
			// Both branches write one log entry under title: resource 00028 joined by ", " to
			// 00002 for Yes or to 00003 for No. The question defaults to Button2, so accepting the
			// default does not exit.
			LogOut log = LogOut.GetInstance();

			// ダイアログを表示
			if( QuestionMessage( cControls_rm.GetString("00028"),
				"", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
			{
				log.write_log( title, cControls_rm.GetString("00028") + ", " + cControls_rm.GetString("00002") );
				// アプリケーションを終了する
				form.Close();

				// Set before Application.Exit, so anything that reads AppExitFlg during shutdown
				// sees true.
				appExitFlg_ = true;
				Application.Exit();
			}
			else
			{
				// On No nothing else changes: the form stays open and AppExitFlg keeps its value.
				log.write_log( title, cControls_rm.GetString("00028") + ", " + cControls_rm.GetString("00003") );
			}
		}
	}

}
