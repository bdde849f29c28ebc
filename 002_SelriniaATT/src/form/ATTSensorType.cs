/*
 * Sensor-type screen built on the burn-out detection screen. It adds a pull-down of sensor names
 * and preselects the one matching the device's current SN. makeSn then supplies the byte that the
 * inherited send writes.
 */
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT.form
{
	/// <summary>
	/// センサタイプ設定画面。SN の下位5ビット（ATTDatabase.getSnName の区分）を選んで送信する。
	/// 読込・送信・未送信確認はバーンアウト検出画面と同じ（どちらも SN を伝送器構成として書く）。
	/// </summary>
	public class ATTSensorType : ATTBurnOutDetect
	{
		/// <summary>選択肢の名称（ATTDatabase.getSnName と同じ）</summary>
		private static readonly string[] names = { "T/C-J", "T/C-K", "T/C-T", "T/C-S", "T/C-R", "T/C-E", "T/C-B", "T/C-N", "JPt100", "Pt100", "mV" };
		/// <summary>選択肢の SN 下位5ビット</summary>
		private static readonly byte[] codes = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x0b, 0x11, 0x0d };

		private System.Resources.ResourceManager rm_;

		public ATTSensorType()
		{
			rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		}

		public override bool designDisplay()
		{
			// The base builds the shared controls first; the title and controls 10 and 11 are then
			// set on top.
			base.designDisplay();
			Title = rm_.GetString("10268");

			label[10] = new ColControl(rm_.GetString("10268"), "", 0, true, 0, null);
			pullDown[11] = new ColControl("", "", 1, true, getIndex(), names);
			return true;
		}

		/// <summary>
		/// 伝送器の SN に当たる選択肢の位置（該当なしは0）
		/// </summary>
		protected override int getIndex()
		{
			ATTDatabase db = (ATTDatabase)comStack_.db;
			// An SN whose name is not in names selects index 0.
			int index = System.Array.IndexOf(names, db.getSnName());
			return index < 0 ? 0 : index;
		}

		/// <summary>
		/// 選んだセンサタイプの SN（上位3ビットはそのまま）
		/// </summary>
		protected override byte makeSn()
		{
			// Keeps the top 3 bits of the current SN and replaces the low 5 with the chosen code,
			// e.g. sn 0xA3 with JPt100 (0x0b) gives 0xAB. names and codes are parallel, so one
			// pull-down index addresses both.
			return (byte)((comStack_.db.sn & 0xE0) | codes[pullDown[11].Listindex]);
		}

		public override void dispManual()
		{
			string filePath = getFilePath(Constant.DEVICE_ATT);
			manualShow(filePath, Constant.MANUAL_SET);
		}
	}
}
