using System.Windows.Forms;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// SCTConf の概要の説明です。
	/// </summary>
	public class SCTConf : DeviceForm
	{
		/// <summary>
		/// 
		/// </summary>
		public SCTConf() : base() {}
		
		/// <summary>
		/// 画面表示
		/// </summary>
		public override bool show()
		{
			return true;
		}

		/// <summary>
		/// データ収集
		/// </summary>
		public override bool collectdata()
		{
			//データ取得は詳細メニューに移動
			return false;
		}

		/// <summary>
		/// 初期表示
		/// </summary>
		public override bool designDisplay()
		{
			//初期表示は詳細メニューに移動
			return false;
		}

		/// <summary>
		/// マニュアル
		/// </summary>
		public override void dispManual()
		{
			// Only the manual is served here; show returns true while collectdata and
			// designDisplay return false, as their work lives in the detail menu.
			string filePath = getFilePath(SCTConstant.DEVICE_SCT);
			manualShow(filePath, SCTConstant.MANUAL_CONF);
		}

	}
}
