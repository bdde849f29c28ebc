/*
 * Program entry point: it runs the Windows Forms message loop on a new frmCaution form and returns
 * when that form closes.
 */
namespace Selrinia.Comm.SELRINIA
{
	using System.Reflection.Emit;
	using Selrinia.Comm.SELRINIA;
	using Selrinia.Comm.SFCabst;


	/// <summary>
	/// CommPadメインクラス
	/// </summary>
    public class SFCmain
    {
		
		/// <summary>
		/// CommPadメインメソッド
		/// </summary>
		static void Main()
        {
				System.Windows.Forms.Application.Run(new frmCaution());
        }

    }

}
