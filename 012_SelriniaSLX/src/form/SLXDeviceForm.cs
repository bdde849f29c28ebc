using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;


namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXDeviceForm の概要の説明です。
	/// </summary>
	public class SLXDeviceForm: DeviceForm
	{
		#region コンストラクタ

		/// <summary>
		/// SLXDeviceFormクラス コンストラクタ(引数なし)
		/// </summary>
		public SLXDeviceForm()
		{
		}

		#endregion

		#region DeviceFormオーバーライド

		/// <summary>
		/// SLXが画面に進むときの処理
		/// </summary>
        public override bool show()
        {
            // This base screen can always be shown.
            return true;
        }

		/// <summary>
		/// 制御情報収集
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			// Does no device read itself.
			return false;
		}

		/// <summary>
		/// 画面デザイン
		/// </summary>
		/// <returns>は，設定が正常に行われた場合にはtrueが，失敗した場合にはfalse</returns>
		public override bool designDisplay()
		{
			// Builds no controls.
			return false;
		}

		/// <summary>
		/// 操作説明書ボタンクリック動作
		/// </summary>
		public override void dispManual()
		{
			string filePath = getFilePath( Constant.DEVICE_SLX );
			// Uses the general settings manual, not the manual of a single screen.
			manualShow(filePath, Constant.MANUAL_CONF);
		}

		#endregion
	}
}
