using System.Collections;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT.form
{
	/// <summary>
	/// ステータス表示画面
	/// </summary>
	public class ATTStatus : StatusForm
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ATTStatus()
		{
		}

		/// <summary>
		/// 表示処理
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// データ収集
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			return readStatus();
		}

		/// <summary>
		/// 現在状態取得
		/// </summary>
		/// <returns>現在状態</returns>
		public override ArrayList getStatus()
		{
			ATTDatabase db = (ATTDatabase)comStack_.db;
			return db.getStatus(this);
		}

		/// <summary>
		/// マニュアルを表示
		/// </summary>
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_ATT);
			manualShow(path, Constant.MANUAL_STATUS);
		}

		/// <summary>
		/// データ読込
		/// </summary>
		private bool readStatus()
		{
			ulong code;
			bool result = false;

			comStack_.showProgress(1);
			if (comStack_.readStatus(true, 1, out code))
			{
				result = true;
			}
			comStack_.closeProgress();

			return result;
		}
	}
}
