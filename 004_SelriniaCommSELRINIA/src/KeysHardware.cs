namespace Selrinia.Comm.SELRINIA
{
	using System.Windows.Forms;

	/// <summary>
	/// ハードウェアキー（16進数値）
	/// </summary>
	public enum KeysHardware {
		/// <summary>ハードウェアキー1(16進数は0x0C1)</summary>
		Hardware1 = 193,
		/// <summary>ハードウェアキー2(16進数は0x0C2)</summary>
		Hardware2 = 194,
		/// <summary>ハードウェアキー3(16進数は0x0C3)</summary>
		Hardware3 = 195,
		/// <summary>ハードウェアキー4(16進数は0x0C4)</summary>
		Hardware4 = 196,
		/// <summary>ハードウェアキー5(16進数は0x0C5)</summary>
		Hardware5 = 197,
		/// <summary>ハードウェアキー6(16進数は0x0C6)</summary>
		Hardware6 = 198,
	}

}
