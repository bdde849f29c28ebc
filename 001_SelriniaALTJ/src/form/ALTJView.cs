/*
 * Builds the ALTJ view list. read stamps current_ with the time and with the device and user from
 * the session. It then reads output, input and status, plus the basic database when the read
 * button asks for it. On success DataSet turns the database and readings into title/value rows, a
 * clone is kept in currentList_, and WriteLog writes the list as one log line. collectdata reads
 * without the basic database; getDatabase supplies an ALTJDatabase to the base view.
 */
using System;
using System.Collections;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// View(ALTJ): PTG の View と同じ組み立てで、この機種のデータベースにある項目 (タグ、レンジ、ダンピング、
	/// フェールセーフ方向、SWバージョン) と計器から読んだ出力、入力、状態を一覧にする。
	/// </summary>
	public class ALTJView : ViewForm
	{
		public ALTJView()
		{
			SaveDirectory = "CPadViewAltj";
		}

		public override bool show() { return false; }

		public override bool collectdata()
		{
			return read(false);
		}

		/// 読み出し機能
		public override int btnCommand_Click(int index)
		{
			if (index == 1)	//読込
			{
				read(true);
			}
			return 0;
		}

		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_VIEW);
		}

		protected override SfnDatabase getDatabase()
		{
			return new ALTJDatabase();
		}

		/// <summary>
		/// 出力、入力、状態を読み (basic: ベーシックデータベースも読み直す)、一覧を作ってログに残す。
		/// </summary>
		private bool read(bool basic)
		{
			ulong status;
			float outp = 0;
			float inp = 0;
			SessionContext session = app_.getSession();
			// Stamped before reading, so a failed read still leaves the new time, device and user
			// in current_.
			current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			current_.loadKishu = (string)session.getAttribute(Constant.SESSION_DEVICE);
			current_.loadUser = (string)session.getAttribute(Constant.SESSION_USERNAME);

			// Progress steps match the reads: four with the basic reread, three without.
			comStack_.showProgress(basic ? 4 : 3);
			// Each read runs only if the previous one succeeded; with basic false the first term
			// is already true and readBasicDatabase is skipped.
			bool ret = (!basic || comStack_.readBasicDatabase(true, 1, out status))
				&& comStack_.readOutput(1, out status, out outp)
				&& comStack_.readInput(1, out status, out inp)
				&& comStack_.readStatus(true, 1, out status);
			comStack_.closeProgress();
			if (ret)
			{
				current_.Out = outp;
				current_.inp = inp;
				current_.loadDb = comStack_.db;
				DataSet(current_);
				currentList_ = (ArrayList)viewList_.Clone();
				hasLoad_ = false;
				WriteLog();
			}
			return ret;
		}

		private void DataSet(ViewData data)
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			ALTJDatabase db = (ALTJDatabase)data.loadDb;
			string unit = " " + db.getUnitName(db.Unit, Constant.APPLICATION_UNITS);
			// Each row pairs a title resource key with its value, and range values get the unit
			// name appended. Damping indexes ALTJDamping.TIMES by the low 7 bits of conf_damp
			// divided by 3, e.g. 0x86 gives 6 / 3 = 2. Bit 0x10 of type_range picks between
			// captions 10261 and 10262; sw_ver 123 shows as "1.23".
			string[,] rows = {
				{ "10081", data.loadDate },		// 読込日時
				{ "10082", data.loadUser },		// 作業者
				{ "10083", data.loadKishu },	// 機種
				{ "10084", db.id.TrimEnd() },	// タグ番号
				{ "10006", db.getLRV(db.Unit).Trim() + unit },
				{ "10010", db.getURV(db.Unit).Trim() + unit },
				{ "10034", db.getURL(db.Unit).Trim() + unit },
				{ "10058", ALTJDamping.TIMES[(db.conf_damp & 0x7f) / 3] + " " + rm.GetString("10238") },
				{ "10060", rm.GetString((db.type_range & 0x10) == 0 ? "10261" : "10262") },
				{ "10069", (db.sw_ver / 100.0).ToString("F2") },
				{ "10008", db.getOutput((float)data.Out) + " " + rm.GetString("10013") },
				{ "10009", db.getInput(db.Unit, (float)data.inp).Trim() + unit },
			};
			viewList.Clear();
			for (int i = 0; i < rows.GetLength(0); i++)
			{
				viewList.Add(new ViewList(rm.GetString(rows[i, 0]), rows[i, 1], "", false));
			}
			// 機器ステータス
			ArrayList st = db.getStatus(this);
			// The first status line carries title 10085 and the rest a single space, which
			// WriteLog treats as no title.
			for (int i = 0; i < st.Count; i++)
			{
				viewList.Add(new ViewList(i == 0 ? rm.GetString("10085") : " ", (string)st[i], "", false));
			}
			ViewFlg = true;
		}

		// ログ出力 (値の "," は "@" にする)
		private void WriteLog()
		{
			string text = "";
			foreach (ViewList v in viewList_)
			{
				// Entries are joined with ", ", so commas inside a value become "@" to keep fields
				// apart. A blank title writes the value alone; e.g. a value "A, B" under a blank
				// title logs as "A@ B".
				text += (text.Length == 0 ? "" : ", ") + (v.Title.Trim().Length == 0 ? "" : v.Title + " ") + v.Data.Replace(",", "@");
			}
			LogOut.GetInstance().write_log(Title, text);
		}
	}
}
