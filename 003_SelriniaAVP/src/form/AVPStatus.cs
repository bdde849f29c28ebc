using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.IO;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPStatus の概要の説明です。
	/// </summary>
	public class AVPStatus : StatusForm
	{
		string appDir = "";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AVPStatus()
		{
			// The directory of the first module of the executing assembly, kept for resolving
			// files next to the application.
			appDir = Path.GetDirectoryName(
			  Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
		}

		/// <summary>
		/// 基本パラメータ表示
		/// </summary>
		/// <returns>true：正常終了　false：異常終了</returns>
		public override bool show()
		{
			return false;
		}
		
		/// <summary>
		/// ステイタス表示
		/// </summary>
		/// <returns>true：正常終了　false：異常終了</returns>
		public override bool collectdata()
		{
			bool status = false;
			//status情報の取出と文字列作成
			status = readStatus();
			return status;
		}

		/// <summary>
		/// 単体構築の為の定義ファイルを使用したい場合にオーバロードしてください
		/// </summary>
		/// <returns>ステータスの情報を配列で返す</returns>
		public override ArrayList getStatus()
		{
			// The cast assumes the communication stack holds an AVPDatabase; any other database
			// type throws InvalidCastException.
			AVPDatabase db_ = (AVPDatabase) base.ComStack.db;
			return db_.getStatus(this);
		}

		/// <summary>
		/// マニュアルのパスが装置毎にことなる場合にオーバーロードしてください
		/// </summary>
		public override void dispManual()
		{
			string strFileName = this.getFilePath(AVPConstant.DEVICE_AVP);
			manualShow(strFileName, AVPConstant.MANUAL_STATUS);
		}

		/// <summary>
		/// Statusを読み込む。
		/// </summary>
		/// <returns>true:読込成功　false:読込失敗</returns>
		private bool readStatus()
		{
			bool rtn = false;
			//共通
			comStack_.showProgress(1);
			//Status取得
			ulong lstatus;
			// The read value is discarded; success of the read alone makes this screen report
			// true.
			if(comStack_.readStatus(true, 1, out lstatus))
			{
				rtn = true;
			}
			// The progress bar is closed on both success and failure, so it never stays open after
			// a failed read.
			comStack_.closeProgress();
			return rtn;
		}
	}
}
