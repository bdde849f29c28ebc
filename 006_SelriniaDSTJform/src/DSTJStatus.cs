/*
 * Reads device status through the communication stack and hands the decoded list to the base
 * status form. collectdata triggers the read, and getStatus asks the DSTJ database to build the
 * status list for this form.
 */
using System.Collections;
using System.Resources;
using System.IO;
using System.Reflection;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.DSTJ.form {
/// <summary>
///	DSTJStatus の概略の説明です。
/// </summary>
public class DSTJStatus : Selrinia.Comm.SFCabst.form.StatusForm
{
	private string appDir = "";

	public DSTJStatus()
	{
		appDir = Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
	}

	/// <summary>
	/// 表示文字列のセット
	/// </summary>
	public override bool show()
	{
		return false;
	}

	/// <summary>
	/// ステータスの取得
	/// </summary>
	public override bool collectdata()
	{
		bool ret = false;

		ret = readStatus();

		return ret;
	}

	public override ArrayList getStatus()
	{
		DSTJDatabase db = (DSTJDatabase)ComStack.db;
		return db.getStatus( this);
	}

	public override void dispManual()
	{
		string path= this.getFilePath(Constant.DEVICE_DSTJ);
	
		manualShow( path, Constant.MANUAL_STATUS);
	}

	/// <summary>
	/// ステータスの取得
	/// </summary>
	private bool readStatus()
	{
		bool ret = false;
		comStack_.showProgress( 1);

		ulong com_stat;
		// Single-step progress; success depends only on readStatus, and the progress is closed
		// either way.
		if( comStack_.readStatus( true, 1, out com_stat) == true){
			ret = true;
		}
		comStack_.closeProgress();

		return ret;

	}


}
}
