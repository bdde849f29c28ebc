/*
 * Registers six hotkeys, each with the Windows modifier, against a window handle through native
 * coredll.dll calls. Each key is first cleared with UnregisterFunc1 and then registered. The id
 * passed to RegisterHotKey equals the key code, so the WM_HOTKEY handler in selriniaMessageWindow
 * gets that same value in WParam and can tell the keys apart by it.
 */
using System;
using System.Runtime.InteropServices;
 
namespace Selrinia.Comm.SELRINIA
{

  public class RegisterHKeys
  {
      [DllImport("coredll.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
      public static extern bool RegisterHotKey(System.IntPtr hWnd, int id, Selrinia.Comm.SELRINIA.KeyModifiers Modifiers, int key);
      [DllImport("coredll.dll", EntryPoint = "UnregisterFunc1")]
      private static extern bool UnregisterFunc1(Selrinia.Comm.SELRINIA.KeyModifiers modifiers, int keyID);

     
        public static void RegisterRecordKey(System.IntPtr hWnd)
        {
            // Clearing any existing hold on this key first lets the next RegisterHotKey claim it;
            // neither call's result is checked, so a failed registration goes unnoticed.
            UnregisterFunc1(KeyModifiers.Windows, 0x00C1);    // called just in case 
            RegisterHotKey(hWnd, 0x00C1, KeyModifiers.Windows, 0x00C1);

            UnregisterFunc1(KeyModifiers.Windows, 0x00C2);    // called just in case 
            RegisterHotKey(hWnd, 0x00C2, KeyModifiers.Windows, 0x00C2);
           
            UnregisterFunc1(KeyModifiers.Windows, 0x00C3);    // called just in case 
            RegisterHotKey(hWnd, 0x00C3, KeyModifiers.Windows, 0x00C3);
           
            UnregisterFunc1(KeyModifiers.Windows, 0x00C4);    // called just in case 
            RegisterHotKey(hWnd, 0x00C4, KeyModifiers.Windows, 0x00C4);

            UnregisterFunc1(KeyModifiers.Windows, 0x00C5);    // called just in case 
            RegisterHotKey(hWnd, 0x00C5, KeyModifiers.Windows, 0x00C5);

             UnregisterFunc1(KeyModifiers.Windows, 0x00C6);    // called just in case 
            RegisterHotKey(hWnd, 0x00C6, KeyModifiers.Windows, 0x00C6);
        }
   } 
}
