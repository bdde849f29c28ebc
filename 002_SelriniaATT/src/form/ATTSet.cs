/*
 * Range setting screen for the ATT device. designDisplay loads the temperature unit list, resolves
 * db.Unit from it and stores the current unit in the session; show and selectChange keep
 * pull-down, db.Unit and session unit in step. collectdata reads the output and, when the status
 * shows it pinned, offers to release it; failing or declining returns to the previous menu. The
 * three top buttons run setValue to set the LRV, the span, or an LRV giving a wanted output; each
 * asks first and may reread with readData. btnHome_Click also offers to release a pinned output.
 */
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT.form
{
	/// <summary>
	/// 設定画面（実入力によるLRV／URV設定、出力値による設定）
	/// </summary>
	public class ATTSet : CorrectForm
	{
		private ResourceManager rm;
		private LogOut log;
		/// <summary>
		/// Unit names from getUnitTempInfo: they are the pull-down items, and getSelectIndex maps a
		/// unit name to its position here.
		/// </summary>
		private string[] unitTemp;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ATTSet()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		/// <summary>
		/// 表示
		/// </summary>
		public override bool show()
		{
			ATTDatabase db = (ATTDatabase)comStack_.db;
			// Listindex follows db.Unit, which designDisplay or selectChange last set.
			pullDown[1].Listindex = db.Unit;
			pullDown[1].RecycleFlg = true;
			DataSet(Output, db.Unit);
			return false;
		}

		/// <summary>
		/// 画面情報の設定
		/// </summary>
		public override bool designDisplay()
		{
			UnitTemp ut = new UnitTemp();
			ATTDatabase db = (ATTDatabase)comStack_.db;
			SessionContext session = app_.getSession();
			db.getUnitTempInfo(out unitTemp, out ut);
			// The session unit's name is mapped to its position in unitTemp and kept as db.Unit;
			// the pull-down below starts at that index.
			db.Unit = db.getSelectIndex(ut.selriniaName, unitTemp);
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, ut);

			title_ = rm.GetString("10064");
			topButton[0] = new ColControl(rm.GetString("10127"), "", 1, true, 0, null);
			topButton[1] = new ColControl(rm.GetString("10128"), "", 1, true, 0, null);
			// 10129 のキャプションで本体が入力パッドを開き、値を label[5] に入れる
			topButton[2] = new ColControl(rm.GetString("10129"), "", 1, true, 0, null);
			// Fourteen entries, all enabled.
			ButtonEnabled = new bool[] { true, true, true, true, true, true, true, true, true, true, true, true, true, true };

			commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
			commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
			commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

			label[0] = new ColControl(rm.GetString("10008"), "", 0, true, 0, null);
			label[1] = new ColControl("", "", 2, true, 0, null);
			label[2] = new ColControl(rm.GetString("10201"), "", 0, true, 0, null);
			label[3] = new ColControl(rm.GetString("10006"), "", 0, true, 0, null);
			label[4] = new ColControl("", "", 2, true, 0, null);
			label[6] = new ColControl(rm.GetString("10010"), "", 0, true, 0, null);
			label[7] = new ColControl("", "", 2, true, 0, null);
			pullDown[1] = new ColControl("", "", 0, true, db.Unit, unitTemp);
			return false;
		}

		/// <summary>
		/// データ収集（出力確保中なら解除を確認する）
		/// </summary>
		public override bool collectdata()
		{
			ATTDatabase db = (ATTDatabase)comStack_.db;
			bool ret = false;
			bool change = false;
			ulong code;
			float val;

			comStack_.showProgress(3);
			if (comStack_.readOutput(1, out code, out val))
			{
				ret = true;
				// The status read and the release prompt happen only when bit 0 of gs is set;
				// otherwise the output read alone decides ret.
				if ((db.gs & 0x01) == 1)
				{
					ret = comStack_.readStatus(true, 1, out code);
					// Bit 0x40 of status[1] triggers the prompt. A release is followed by a fresh
					// output read, so val holds the output after release.
					if (ret && (db.status[1] & 0x40) == 0x40)
					{
						if (CommonCommand.QuestionMessage(rm.GetString("10324"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							log.write_log(title_, rm.GetString("10324") + ", " + rm.GetString("10079"));
							ret = comStack_.clr_output_mode(1, out code) && comStack_.readOutput(1, out code, out val);
							change = ret;
						}
						else
						{
							log.write_log(title_, rm.GetString("10324") + ", " + rm.GetString("10080"));
							// Declining counts as failure, so the screen goes back below.
							ret = false;
						}
					}
				}
			}
			comStack_.closeProgress();

			// The release is logged after the progress closes, and only if both the release and
			// the reread succeeded.
			if (change)
			{
				log.write_log(Title, rm.GetString("10227"));
			}
			if (ret)
			{
				Output = val;
				DataSet(val, pullDown[1].Listindex);
			}
			else
			{
				// Any failure runs the back-button handler, which leaves this screen.
				btnCommand_Click(1);
			}
			return ret;
		}

		/// <summary>
		/// 設定後の再読込（出力値とLRV／スパン）
		/// </summary>
		private bool readData()
		{
			bool ret = false;
			ulong code;
			float val;

			comStack_.showProgress(2);
			if (comStack_.readOutput(1, out code, out val))
			{
				// Mode 1 rereads only LRV and span; other modes reread the whole basic database.
				if (comStack_.Mode == 1 ? comStack_.readLRVSpan(true, 1, out code) : comStack_.readBasicDatabase(true, 1, out code))
				{
					Output = val;
					ret = true;
				}
			}
			comStack_.closeProgress();

			if (ret)
			{
				// LRV and URV are formatted in the unit chosen in the pull-down.
				DataSet(Output, pullDown[1].Listindex);
			}
			return ret;
		}

		/// <summary>
		/// 出力値・LRV・URVを画面に設定する
		/// </summary>
		private void DataSet(float ot, int selectIndex)
		{
			ATTDatabase db = (ATTDatabase)comStack_.db;
			label[1].Caption = db.getOutput(ot);
			label[4].Caption = db.getLRV(selectIndex);
			label[7].Caption = db.getURV(selectIndex);
			// The unit name in the log line is the pull-down's current item.
			log.write_log(Title, label[0].Caption + " " + label[1].Caption + " " + label[2].Caption + ", "
				+ label[3].Caption + " " + label[4].Caption + ", " + label[6].Caption + " " + label[7].Caption + " "
				+ pullDown[1].ListItem[pullDown[1].Listindex]);
		}

		/// <summary>
		/// 確認のうえ設定を実行し、成功したら再読込を確認する
		/// </summary>
		private void setValue(string question, string done, int kind)
		{
			// Declining logs the answer and sends nothing.
			if (CommonCommand.QuestionMessage(rm.GetString(question), "", MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				log.write_log(Title, rm.GetString(question) + ", " + rm.GetString("10080"));
				return;
			}
			log.write_log(Title, rm.GetString(question) + ", " + rm.GetString("10079"));

			ATTDatabase db = (ATTDatabase)comStack_.db;
			ulong code;
			float now;
			bool ret = false;
			comStack_.showProgress(2);
			// Kinds 1 and 2 send set_lrv and set_span with no value; kind 3 computes an LRV first.
			switch (kind)
			{
				case 1:
					ret = comStack_.set_lrv(1, out code);
					break;
				case 2:
					ret = comStack_.set_span(1, out code);
					break;
				case 3:
					// 現在出力が入力値（%）になるようにLRVをずらす
					if (comStack_.readOutput(1, out code, out now))
					{
						// label[5] holds a percent, e.g. "25" becomes 0.25. getLRVforSetOutput
						// combines it with the current output to give the LRV, and the span is
						// resent unchanged from db.span.
						double lrv = db.getLRVforSetOutput(double.Parse(label[5].Caption) / 100, now);
						ret = comStack_.writeLRVSpan(1, lrv, db.span.FLP2Double(), out code);
					}
					break;
			}
			comStack_.closeProgress();

			if (ret)
			{
				log.write_log(Title, rm.GetString(done));
				// The reread is offered only after a successful setting; declining leaves the old
				// values on screen.
				if (CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					log.write_log(Title, rm.GetString("10121") + ", " + rm.GetString("10079"));
					readData();
				}
				else
				{
					log.write_log(Title, rm.GetString("10121") + ", " + rm.GetString("10080"));
				}
			}
		}

		/// <summary>
		/// 上部ボタン押下時の処理
		/// </summary>
		public override int btnMenu_Click(int index)
		{
			switch (index)
			{
				case 1:
					setValue("10130", "10134", 1);
					break;
				case 2:
					setValue("10131", "10135", 2);
					break;
				case 3:
					setValue("10132", "10136", 3);
					// The third button returns 3; the others return 0.
					return 3;
			}
			return 0;
		}

		/// <summary>
		/// コマンドボタン押下時の処理
		/// </summary>
		public override int btnCommand_Click(int index)
		{
			switch (index)
			{
				case 1:
					prevMenu();
					return 1;
				case 2:
					readData();
					break;
				// Index 4 is the button created at commandButton[3]; no button is created for
				// index 3.
				case 4:
					nonVol();
					break;
			}
			return 0;
		}

		/// <summary>
		/// 単位変更時の処理
		/// </summary>
		public override int selectChange()
		{
			ATTDatabase db = (ATTDatabase)comStack_.db;
			string selriniaName = pullDown[1].ListItem[pullDown[1].Listindex];
			// The session unit and db.Unit are both set from the same pull-down entry before
			// redisplaying.
			app_.getSession().setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, db.getSelectUnit(selriniaName));
			db.Unit = pullDown[1].Listindex;
			DataSet(Output, pullDown[1].Listindex);
			return 0;
		}

		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// マニュアルを表示
		/// </summary>
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_ATT);
			manualShow(path, Constant.MANUAL_SET);
		}

		/// <summary>
		/// 戻る時に出力確保中なら解除を確認する
		/// </summary>
		public override int btnHome_Click(int index)
		{
			ATTDatabase db = (ATTDatabase)comStack_.db;
			ulong code;
			// Uses the status bytes left in db by the last readStatus; nothing is read here, and
			// any index other than 9 does nothing.
			if (index == 9 && (db.status[1] & 0x40) == 0x40)
			{
				if (CommonCommand.QuestionMessage(rm.GetString("10323"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					log.write_log(title_, rm.GetString("10323") + ", " + rm.GetString("10079"));
					comStack_.showProgress(1);
					// The release is logged only when it succeeds; 0 is returned either way.
					bool ret = comStack_.clr_output_mode(1, out code);
					comStack_.closeProgress();
					if (ret)
					{
						log.write_log(Title, rm.GetString("10227"));
					}
				}
				else
				{
					log.write_log(title_, rm.GetString("10323") + ", " + rm.GetString("10080"));
				}
			}
			return 0;
		}

		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		public override int btnView_Click(int index)
		{
			return 0;
		}
	}
}
