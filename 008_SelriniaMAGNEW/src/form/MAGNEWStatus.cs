/*
 * Status screen. collectdata reads device status through the communication stack inside a one-step
 * progress display. getStatus returns the list that the stack's database object builds for this
 * form.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// MAGNEWStatus の概要の説明です。
	/// </summary>
	public class MAGNEWStatus : StatusForm
	{
		private string appDir  = "";

		/// <summary>
		/// MAGNEWStatus クラスのデフォルトコンストラクタです。
		/// </summary>
		public MAGNEWStatus()
		{
			appDir = Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
		}

		public override bool show()
		{
			return false;
		}

		public override bool collectdata()
		{
			return(readStatus());
		}

		public override System.Collections.ArrayList getStatus()
		{
			// The database is taken from ComStack on every call, and the cast assumes it is a
			// MAGNEWDatabase.
			MAGNEWDatabase db = (MAGNEWDatabase)this.ComStack.db;
			return db.getStatus(this);
		}

		public override void dispManual()
		{
			string path = this.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			manualShow(path, Selrinia.Comm.SFCabst.Constant.MANUAL_STATUS);
		}

		private bool readStatus()
		{
			bool ret = true;

			comStack_.showProgress(1);	// プログレス開始
			ulong uerr = 0;
			// A failed read makes collectdata return false. The error code uerr is not examined.
			if (!comStack_.readStatus(true, 1, out uerr))
			{
				ret = false;
			}

			comStack_.closeProgress();	// プログレス終了

			return(ret);
		}
	}
}
