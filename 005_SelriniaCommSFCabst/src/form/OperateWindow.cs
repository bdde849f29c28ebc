using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	///  ウィンドウハンドルを操作するクラスです。
	/// </summary>
	public class OperateWindow
	{
        /// <summary>
        /// SetWindowPos takes -1 as HWND_TOPMOST. With SWP_NOSIZE and SWP_NOMOVE it changes only
        /// the Z order.
        /// </summary>
        private const int HWND_TOPMOST = -1;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;

        /// <summary>
        /// FindWindow：指定のクラスに属するトップレベルウィンドウのリストを検索します。次に、リスト中で、その子ウィンドウ名が与えられたストリングに一致する最初の
        /// ウィンドウのハンドルを返します。
        /// </summary>
        [DllImport("Coredll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// SHFullScreen ： コールしているプロセスに対してフルスクリーンモードに移行する
        /// </summary>
        [DllImport("aygshell")]
        private static extern bool SHFullScreen(IntPtr hRequester, uint dwState);

        /// <summary>
        /// MoveWindow ： ウィンドウの位置とサイズを変更する
        /// </summary>
        [DllImport("Coredll")]
        private static extern bool MoveWindow(IntPtr hWnd,  int X,  int Y,
           int nWidth,  int nHeight,
           bool bRepaint);

        /// <summary>
        /// ShowWindow ： 指定したウィンドウの表示状態を変更する
        /// </summary>
        [DllImport("Coredll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// GetForegroundWindow ： フォアグランドウィンドウを取得する
        /// </summary>
        [DllImport("Coredll")]
        private static extern IntPtr GetForegroundWindow();


        /// <summary>
        /// SetWindowPos ： ウィンドウのサイズ、位置、Ｚオーダーを変更する
        /// </summary>
        [DllImport("Coredll")]
        private static extern bool SetWindowPos(IntPtr  hWnd,               // handle of window
           int hWndInsertAfter,        // placement-order handle
           int x,                      // horizontal position
           int y,                      // vertical position
           int cx,                     // width
           int cy,                     // height
           uint uFlags);

        /// <summary>
        /// EnableWindow ： ウィンドウでの入力を使用可能/不能に設定
        /// </summary>
        [DllImport("Coredll")]
        private static extern bool EnableWindow(IntPtr hWnd, bool bEnable);


        /// <summary>
        /// GetModuleFileName:
        /// アプリケーションのフルパスを返します。
        /// </summary>
        /// <param name="hModule"></param>
        /// <param name="lpFileName"></param>
        /// <param name="nSize"></param>
        /// <returns></returns>
        [DllImport("Coredll")]
        private static extern int GetModuleFileName(
            int hModule,
            System.Text.StringBuilder lpFileName,
            int nSize
            );

        /// <summary>
        /// SetForegroundWindow
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("Coredll")]
        private static extern IntPtr SetForegroundWindow(IntPtr hWnd);


		/// <summary>
		/// インスタンス化を防ぐprivateなコンストラクタです。
		/// </summary>
		private OperateWindow(){}

		#region ＰＵＢＬＩＣメソッド

		/// <summary>
		/// 全画面モード用のメソッドです。
		/// </summary>
		public static void InitWindow(int top, int left, int width, int height )
		{
            IntPtr wnd = GetForegroundWindow();

            FindWindow("menu_worker", null);
            // The SHFullScreen flags are 0x20, which hides the Start icon, 0x02, which hides the
            // taskbar, and 0x08, which hides the SIP button.
            SHFullScreen(wnd, 0x20);
            SHFullScreen(wnd, 0x02);
            SHFullScreen(wnd, 0x08);
            // The window is moved last, after the bars are hidden, so it can take the freed screen
            // area.
            MoveWindow(wnd, left, top, width, height, true);
			return;

		} //~InitWindow

        /// <summary>
        ///  ウィンドウのシステムバー等を除き、
        ///  位置とサイズを修正する
        /// </summary>
        /// <param name="wnd">Windowハンドル</param>
        /// <param name="top">上位置</param>
        /// <param name="left">左位置</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        /// <returns>Windowハンドル</returns>
        public static IntPtr InitWindow(
            IntPtr wnd,
            int top, 
            int left, 
            int width, 
            int height)
        {
            // A zero handle means the foreground window should be used.
            if (wnd.Equals(IntPtr.Zero))
            {
                wnd = GetForegroundWindow();
            }
            // The window is brought to the front before the full-screen calls, which act on it.
            SetForegroundWindow(wnd);
            // システムバー等を除く
            FindWindow("menu_worker", null);
            // Unlike the other overload, this one does not hide the Start icon.
            SHFullScreen(wnd, 0x02);
            SHFullScreen(wnd, 0x08);
            // サイズ変更
            MoveWindow(wnd, left, top, width, height, true);
            return wnd;		

        } //~InitWindow

        /// <summary>
        /// ウィンドウの位置とサイズを修正する
        /// </summary>
        /// <param name="top">上位置</param>
        /// <param name="left">左位置</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        /// <returns>Windowハンドル</returns>
        public static IntPtr InitWindow2(int top, int left, int width, int height)
        {
            IntPtr wnd = GetForegroundWindow();
            MoveWindow(wnd, left, top, width, height, true);
            return wnd;

        } //~InitWindow2

        /// <summary>
        /// フォアグラウンドウィンドウの位置とサイズを修正する
        /// </summary>
        /// <param name="wnd">Windowハンドル（未使用）</param>
        /// <param name="top">上位置</param>
        /// <param name="left">左位置</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        public static void InitWindow2(IntPtr  wnd, int top, int left, int width, int height)
        {
            IntPtr hWnd = GetForegroundWindow();
            MoveWindow(hWnd, left, top, width, height, true);
        } //~InitWindow2

        /// <summary>
        /// 現在フォアグラウンドにあるウィンドウを最前面に持ってくる
        /// </summary>
        public static void ZOrder()
        {
            IntPtr wnd = GetForegroundWindow();
            SetWindowPos(wnd, HWND_TOPMOST, 0, 0, 0, 0, 
                SWP_NOSIZE | SWP_NOMOVE); 

        }

        /// <summary>
        /// 指定したWindowのEnableを設定する
        /// </summary>
        /// <param name="wnd">Windowハンドル</param>
        /// <param name="enabled">Enable</param>
        /// <returns>対象Windowハンドル</returns>
        public static IntPtr WindowEnable(IntPtr wnd, bool enabled)
        {
            IntPtr hWnd = wnd;
            // A zero handle stands for the foreground window. The handle that was actually used is
            // returned.
            if (wnd == IntPtr.Zero)
            {
                hWnd = OperateWindow.GetForegroundWindow();
            }
            EnableWindow(hWnd, enabled);
            return hWnd;
        } //~WindowEnable()

        /// <summary>
        /// カレントディレクトリを取得します。
        /// </summary>
        /// <returns>カレントディレクトリ</returns>
        public static String getCuurentDirectory()
        {
            // モジュールへのフルパスを取得します。
            StringBuilder sb = new StringBuilder(256);
            GetModuleFileName(0, sb, sb.Capacity);
            String cuurentDirectory = sb.ToString();

            // The file name is cut off at the last backslash. For example, "\Program
            // Files\App\app.exe" gives "\Program Files\App". A path without a backslash makes
            // Substring throw.
            return cuurentDirectory.Substring(0, cuurentDirectory.LastIndexOf("\\"));
        }

		#endregion

    }
}
