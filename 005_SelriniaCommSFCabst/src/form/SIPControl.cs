/*
 * Static wrappers around Windows CE platform calls for the software input panel. They show or hide
 * the panel, show or hide its button on the foreground window, move the panel vertically, and set
 * the foreground window's IME conversion mode. Each method makes its native calls directly and
 * ignores their bool results.
 */
using System;
using System.Runtime.InteropServices;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// ソフトウェア入力パネル（SIP）を操作するクラスです。
	/// </summary>
	public class SIPControl
	{
		/// <summary>SHFullScreen：SIPボタンを表示する</summary>
		private const uint SHFS_SHOWSIPBUTTON = 0x0004;
		/// <summary>SHFullScreen：SIPボタンを隠す</summary>
		private const uint SHFS_HIDESIPBUTTON = 0x0008;
		/// <summary>SetWindowPos：サイズとＺオーダーを変えない</summary>
		private const uint SWP_NOSIZE_NOZORDER = 0x0005;

		/// <summary>SipShowIM：SIPの表示(1)／非表示(0)</summary>
		[DllImport("Coredll")]
		private static extern bool SipShowIM(int dwFlag);

		[DllImport("aygshell")]
		private static extern bool SHFullScreen(IntPtr hRequester, uint dwState);

		[DllImport("Coredll")]
		private static extern IntPtr GetForegroundWindow();

		[DllImport("Coredll")]
		private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		[DllImport("Coredll")]
		private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);

		[DllImport("Coredll")]
		private static extern IntPtr ImmGetContext(IntPtr hWnd);

		[DllImport("Coredll")]
		private static extern bool ImmSetConversionStatus(IntPtr hIMC, int fdwConversion, int fdwSentence);

		[DllImport("Coredll")]
		private static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

		/// <summary>IME_MODEごとの変換モード（IME_CMODE_NATIVE=1, KATAKANA=2, FULLSHAPE=8, ROMAN=0x10, NOCONVERSION=0x100）</summary>
		private static readonly int[] conversion_ = new int[]{0x00, 0x09, 0x0B, 0x03, 0x08, 0x00, 0x11, 0x100};

		/// <summary>
		/// インスタンス化を防ぐprivateなコンストラクタです。
		/// </summary>
		private SIPControl(){}

		/// <summary>
		/// SIPを表示／非表示にします。
		/// </summary>
		/// <param name="flg">1:表示　0:非表示</param>
		public static void visible(int flg)
		{
			SipShowIM(flg);
		}

		/// <summary>
		/// SIPボタンを表示／非表示にします。
		/// </summary>
		/// <param name="flag">true:表示　false:非表示</param>
		public static void setSipButton(bool flag)
		{
			// The flag goes to whatever window is in the foreground, not to a given form, so this
			// must be called while the intended form is active.
			SHFullScreen(GetForegroundWindow(), flag ? SHFS_SHOWSIPBUTTON : SHFS_HIDESIPBUTTON);
		}

		/// <summary>
		/// SIPの上端を指定の画面Ｙ座標に移動します。
		/// </summary>
		/// <param name="y">画面Ｙ座標</param>
		public static void setPos(int y)
		{
			// SWP_NOSIZE_NOZORDER is SWP_NOSIZE plus SWP_NOZORDER, so the size and insert-after
			// arguments are ignored and only the position changes, with x fixed at 0.
			SetWindowPos(FindWindow("SipWndClass", null), 0, 0, y, 0, 0, SWP_NOSIZE_NOZORDER);
		}

		/// <summary>
		/// フォアグラウンドウィンドウの入力モードを設定します。
		/// </summary>
		/// <param name="mode">入力モード</param>
		public static void setIMEMode(IME_MODE mode)
		{
			IntPtr wnd = GetForegroundWindow();
			IntPtr imc = ImmGetContext(wnd);
			// conversion_ is indexed by the IME_MODE value, so its entries must stay in the enum's
			// order; a value outside 0 to 7 throws IndexOutOfRangeException. The sentence mode is
			// always set to 0.
			ImmSetConversionStatus(imc, conversion_[(int)mode], 0);
			// The context from ImmGetContext is released on the same window once the mode is set.
			ImmReleaseContext(wnd, imc);
		}
	}
}
