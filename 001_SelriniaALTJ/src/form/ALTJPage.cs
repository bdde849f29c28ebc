/*
 * Holds two steps the ALTJ setting screens share. One is a yes/no write confirmation whose answer
 * is logged under the caller's title. The other is a reread of the basic database shown with a
 * one-step progress display.
 */
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// 設定画面共通の処理 (書込み確認、ベーシックデータ再読込)。
	/// </summary>
	internal class ALTJPage
	{
		/// <summary>
		/// 書込み確認 (10078) をしてその回答をログに残す。ALTJMemo/ALTJRange と同じ手順。
		/// </summary>
		/// <returns>true: はい</returns>
		public static bool confirm(string title)
		{
			ResourceManager rm = (ResourceManager)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			LogOut log = LogOut.GetInstance();
			// Button2 is passed as the default button of the question.
			if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// Either way the prompt text and the answer are logged: 10079 for yes, 10080 for
				// no.
				log.write_log(title, rm.GetString("10078") + ", " + rm.GetString("10079"));
				return true;
			}
			log.write_log(title, rm.GetString("10078") + ", " + rm.GetString("10080"));
			return false;
		}

		/// <summary>
		/// ベーシックデータベース (タグ、ダンピング、タイプ、SWバージョン) を読み直す。
		/// </summary>
		public static bool readBasic(CommunicationStack com)
		{
			ulong status;
			com.showProgress(1);
			bool ret = com.readBasicDatabase(true, 1, out status);
			com.closeProgress();
			return ret;
		}
	}
}
