/*
 * Displays readings from the device: the output value, the input value with range values from
 * getLRV and getURV, a second variable, and the getSnName text. The input and the second variable
 * each have their own unit choice. readData performs one-off reads and readData2 serves timer
 * polling. Both read output, input and second variable in that order and keep the last complete
 * set in ot_, inp_ and val_. DataSet, DataSet2 and DataSet3 format those values using the
 * database's Unit and UnitSV indexes, so a unit change redraws from stored values without reading
 * again. The row 6 button toggles polling through comFlg and abortFlg, and the command buttons are
 * disabled while polling is on.
 */
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;


namespace Selrinia.ATT.form
{
	/// <summary>
	///  モニタフォーム
	/// </summary>
	public class ATTMonitor : SeparateSetting
	{

		#region フィールド
		/// <summary>
		/// Unit names for the row 1 combo. db.Unit is set by looking a selected name up in this
		/// array.
		/// </summary>
		private string[] unitTemp;
		/// <summary>
		/// Unit names for the row 4 combo. DataSet3 indexes this array with db.UnitSV, so that
		/// index must stay within its length.
		/// </summary>
		private string[] unitSV;
		private ResourceManager rm;
		/// <summary>
		/// The last complete set of output, input and second variable values. The set is replaced
		/// only when all three reads succeed, and it is reused to redraw rows after a unit change.
		/// </summary>
		protected float  ot_ = 0;
		protected float  inp_ = 0;
		protected float  val_ = 0;
		/// <summary>
		/// True while a read inside readData2 is running; a read is started only while this is
		/// false.
		/// </summary>
		private bool collectFlg = false;
		/// <summary>
		/// Set when polling is stopped or a poll fails. readData2 checks it before each of its
		/// three reads.
		/// </summary>
		private bool abortFlg = false;
		/// <summary>
		/// Set by show so the combo changes raised while filling the lists do not write a log
		/// line.
		/// </summary>
		private bool unitChgFlg = false;
		#endregion


		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		///  各リソースを引く。
		/// </summary>
		public ATTMonitor()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

		}
		#endregion

		#region オーバーライドメソッド
		#region 即メインメニューに戻る
		/// <summary>
		/// ミドルボタンが押下されたとき
		/// </summary>
		/// <param name="index">ミドルボタンのボタンインデックス</param>
		/// <returns>常に０</returns>
		public override int midButton_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// ミドルコンボボックスが変更されたとき
		/// </summary>
		/// <param name="index"></param>
		/// <returns>常に０</returns>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}
		#endregion
		#region セットアップ関連
		/// <summary>
		/// Homeタブ処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns>常に０</returns>
		public  override int btnHome_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// Settingタブ処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns>常に０</returns>
		public  override int btnSetting_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// Summaryタブ処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns>常に０</returns>
		public  override int btnSummary_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// Viewタブ処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns>常に０</returns>
		public  override int btnView_Click(int index)
		{
			return 0;
		}
		#endregion
		#endregion

		#region 表示
		/// <summary>
		/// 表示
		/// </summary>
		/// <returns>常にfalse</returns>
		public override bool show()
		{
			// Reloads the unit lists and current selections from the database every time the
			// screen is shown. It stores the selected units in the session, refills combos 1 and
			// 4, and redraws rows from the stored values without reading the device.
			UnitTemp unitTemp_ = new UnitTemp();
			UnitTemp unitSV_ = new UnitTemp();
			SessionContext session = app_.getSession();
			ATTDatabase db = (ATTDatabase)comStack_.db;
			// 単位、温度単位取得
			db.getUnitTempInfo(out unitTemp, out unitTemp_);
			db.getUnitSVInfo(out unitSV, out unitSV_);
			db.Unit = db.getSelectIndex(unitTemp_.selriniaName, unitTemp);
			db.UnitSV = db.getSelectIndexSV(unitSV_.selriniaName, unitSV);
			// セッションに単位、温度単位設定
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, unitTemp_);
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP_SV, unitSV_);

			base.setListItem(1, unitTemp);
			base.setRecycleFlg(1, true);
			base.setRightValue(1, unitTemp_.selriniaName);
			base.setRightLabelCaption(2, unitTemp_.selriniaName);
			base.setRightLabelCaption(3, unitTemp_.selriniaName);

			base.setListItem(4, unitSV);
			base.setRecycleFlg(4, true);
			base.setRightValue(4, unitSV_.selriniaName);

			DataSet2(inp_);
			DataSet3(val_);
			// Set last, after both combos are refilled. rightCombobox_Change clears it when row 4
			// changes.
			unitChgFlg = true;

			return false;
		}
		#endregion

		#region 基本アクション関連
		#region コマンドボタン押下
		/// <summary>
		/// コマンドボタンが押下されたとき
		/// </summary>
		/// <param name="index">コマンドボタンのボタンインデックス</param>
		/// <returns>0（成功）、1(失敗)</returns>
		public override int cmdButton_Click(int index)
		{
			// Index 0 leaves the screen and returns 1; every other index returns 0.
			bool ret;

			switch (index)
			{
				case 0:	// メインメニューに戻る
					prevMenu();
					return 1;
				case 1:	// 再読込ボタン
					// A log line is written only after a complete read. A failed read leaves the
					// rows unchanged and the user stays on this screen.
					ret = readData();
					if (ret)
					{
						writeLog();
					}
					break;
				default:
					break;
			}
			return 0;
		}
		#endregion

		#region ボタン押下
		/// <summary>
		/// 右側のボタンが押下されたとき
		/// </summary>
		/// <param name="index">ボタンの行インデックス</param>
		/// <returns>0（成功）、3（通信開始／中止の切り替え）</returns>
		public override int rightButton_Click(int index)
		{
			// Index 3 performs the same single read and log as command button 1.
			if (index == 3)
			{

				bool ret = readData();
				if (ret)
				{
					writeLog();
				}

			}
			else if ( index == 6 )
			{
				// The interval of 2000 and BtnKind 2 are set on every toggle, before comFlg is
				// flipped.
				base.TimerInterval = 2000;
				base.BtnKind = 2;
				// Starting clears abortFlg so readData2 reads again, and it disables the command
				// buttons. Stopping sets abortFlg so readData2 skips any reads not yet started,
				// and it re-enables the buttons.
				if (comFlg == false)
				{
					abortFlg = false;
					base.setRightValue(6, rm.GetString("10015"));	// 通信中止
					comFlg = true;
					setCmdBtnEnabled(false);

				}
				else
				{
					abortFlg = true;
					comFlg = false;
					base.setRightValue(6, rm.GetString("10014"));	// 通信開始
					setCmdBtnEnabled(true);
				}
				// A return of 3 tells the caller that communication was switched between start and
				// stop.
				return 3;
			}
			return 0;
		}
		#endregion

		#region セレクトインデックス変更(ALLVALUE受け取り)
		/// <summary>
		///  セレクトインデックス変更(ALLVALUE受け取り)
		/// </summary>
		/// <param name="index">コンボボックスの行インデックス</param>
		/// <returns>常に０</returns>
		public override int rightCombobox_Change(int index)
		{
			// A unit change only redraws from the stored inp_ or val_; the device is not read
			// again. Example: choosing another unit on row 1 stores that unit in the session and
			// sets db.Unit to its index in unitTemp. DataSet2 then reformats the input and both
			// range values in that unit.
			if (index == 1)
			{
				ATTDatabase db = (ATTDatabase)comStack_.db;
				SessionContext session = app_.getSession();

				string tmp = base.getRightlValue(1);
				UnitTemp unitTemp_ = db.getSelectUnit(tmp);
				session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, unitTemp_);
				db.Unit = db.getSelectIndex(tmp, unitTemp);
				DataSet2(inp_);
			}

			if (index == 4)
			{
				ATTDatabase db = (ATTDatabase)comStack_.db;
				SessionContext session = app_.getSession();

				string tmp = base.getRightlValue(4);
				UnitTemp unitSV_ = db.getSelectUnitSV(tmp);
				session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP_SV, unitSV_);
				db.UnitSV = db.getSelectIndexSV(tmp, unitSV);
				DataSet3(val_);
			}
			if (!unitChgFlg)
			{
				// A log line is written only for a change made by the user. show refills row 1
				// and then row 4, so the flag is cleared only by row 4's change.
				writeLog();
			}
			if (index == 4)
			{
				unitChgFlg = false;
			}
			return 0;
		}
		#endregion
		#endregion	


		#region 表示設定
		/// <summary>
		/// 表示の設定
		/// </summary>
		/// <returns>常にfalse</returns>
		public override bool designDisplay()
		{
			// Sets up the row layout the other methods rely on: 0 is output, 1 the input with its
			// unit combo, 2 and 3 the range values, 4 the second-variable unit combo, 5 the
			// getSnName text and 6 the start/stop button. The unit lists and selections are loaded
			// first because createRows needs them.
			UnitTemp unitTemp_ = new UnitTemp();
			UnitTemp unitSV_ = new UnitTemp();
			ATTDatabase db = (ATTDatabase)comStack_.db;
			SessionContext session = app_.getSession();
			// 単位、温度単位取得
			db.getUnitTempInfo(out unitTemp, out unitTemp_);
			db.getUnitSVInfo(out unitSV, out unitSV_);
			db.Unit = db.getSelectIndex(unitTemp_.selriniaName, unitTemp);
			db.UnitSV = db.getSelectIndexSV(unitSV_.selriniaName, unitSV);
			// セッションに単位、温度単位設定
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, unitTemp_);
			session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP_SV, unitSV_);

			title_ = rm.GetString("10063");	// モニタ
		
			setTitle(0, rm.GetString("10008"));
			setRightLabelCaption(0, rm.GetString("10013"));
			createRows(
				1,
				rm.GetString("10009"),
				RowSetting.ColControl.DataType.label,
				RowSetting.ColControl.DataType.combobox,
				this.unitTemp
				);
			// 単位をセットする
			setRightValue(1, unitTemp_.selriniaName);

			setTitle(2, rm.GetString("10006"));
			setRightLabelCaption(2, unitTemp_.selriniaName);
			setTitle(3, rm.GetString("10010"));
			setRightLabelCaption(3, unitTemp_.selriniaName);

			createRows(
				4,
				rm.GetString("10269"),
				RowSetting.ColControl.DataType.label,
				RowSetting.ColControl.DataType.combobox,
				this.unitSV
				);
			// 単位をセットする
			setRightValue(4, unitSV_.selriniaName);

			setTitle(5, rm.GetString("10268"));

			createRows(
				6,
				"",
				RowSetting.ColControl.DataType.label,
				RowSetting.ColControl.DataType.button
				);
			setRightValue(6, rm.GetString("10014"));	// 通信開始

			// Only the first of the four command buttons has a caption, yet setCmdBtnEnabled still
			// switches all four.
			this.cmdButton_ = new string[]
				{
					rm.GetString("10038"),	// メインメニューに戻る
					"",
					"",
					""
				}
				;

			return false;
		}
		#endregion

		#region マニュアル
		/// <summary>
		/// マニュアルの表示
		/// </summary>
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_ATT);
			manualShow(path, Constant.MANUAL_MONITOR);
		}
		#endregion
		
		#region その他の処理
		
		#region リアルタイムリフレッシュメソッド
		/// <summary>
		/// リアルタイムリフレッシュメソッド
		/// </summary>	
		public override void timerRenew()
		{
			// Each timer tick runs one readData2. On failure, polling is marked stopped and row 6
			// shows the start caption again; readData2 has already re-enabled the command buttons.
			bool ret = readData2();
			if (ret)
			{
				writeLog2();
			}
			else
			{
				abortFlg = true;
				comFlg = false;
				setRightValue(6, rm.GetString("10014"));	// 通信開始
			}
		}
		#endregion

		#region コレクト(コマンド3)関連
		#region 入力値を取得
		/// <summary>
		/// 入力値を取得
		/// </summary>
		/// <returns>成功（true）、失敗（false）</returns>
		public override bool collectdata()
		{
			// If the first read fails, the user is sent back to the previous menu.
			bool ret = false;
			ret = readData();
			if (ret)
			{
				writeLog();
			}
			else
			{
				prevMenu();
			}
			return ret;
		}
		#endregion

		#region 開閉弁状態の取得
		/// <summary>
		///  開閉弁状態の取得
		/// </summary>
		/// <returns>成功（true）、失敗（false）</returns>
		private bool readData()
		{
			// The three reads run in order and && stops at the first failure. The stored values
			// change only when all three succeed, so a partial read keeps the previous set on
			// screen.
			bool ret = false;

			//プログレスバーオン
			comStack_.showProgress(3);

			ulong cmdState;

			float ot = 0;
			float inp = 0;
			float val = 0;

			if (comStack_.readOutput(1, out cmdState, out ot)
				&& comStack_.readInput(1, out cmdState, out inp)
				&& comStack_.read_second_variable(1, out cmdState, out val))
			{
				ot_ = ot;
				inp_ = inp;
				val_ = val;
				ret = true;
			}

			//プログレスバーオフ
			comStack_.closeProgress();

			if (ret)
			{
				DataSet(ot_, inp_, val_);
			}
			return ret;
		}
		#endregion
		#endregion			

		#region 開閉弁状態の取得
		/// <summary>
		///  リアルタイム用開閉弁状態の取得
		/// </summary>
		/// <returns>成功（true）、失敗（false）</returns>
		private bool readData2()
		{
			bool ret = false;

			//プログレスバーオン
			comStack_.showProgress(3, false);

			ulong cmdState;

			float ot = 0;
			float inp = 0;
			float val = 0;

			// Performs the same three reads as readData. Before each read it checks abortFlg, so a
			// stop between reads skips the rest, and collectFlg is true only while a read call
			// runs.
			if (!abortFlg)
			{
				if (!collectFlg)
				{
					collectFlg = true;
					if (!comStack_.readOutput(1, out cmdState, out ot))
					{
						collectFlg = false;
					}
					else
					{
						collectFlg = false;

						if (!abortFlg)
						{
							if (!collectFlg)
							{
								collectFlg = true;
								if (!comStack_.readInput(1, out cmdState, out inp))
								{
									collectFlg = false;
								}
								else
								{
									collectFlg = false;

									if (!abortFlg)
									{
										if (!collectFlg)
										{
											collectFlg = true;
											if (!comStack_.read_second_variable(1, out cmdState, out val))
											{
												collectFlg = false;
											}
											else
											{
												collectFlg = false;
												ot_ = ot;
												inp_ = inp;
												val_ = val;
												ret = true;
											}
										}
									}
								}
							}
						}
					}
				}
			}

			//プログレスバーオフ
			comStack_.closeProgress();
			// Any failure, including an abort, re-enables the command buttons, and the rows keep
			// their last complete values.
			if (ret)
			{
				DataSet(ot_, inp_, val_);
			}
			else
			{
				setCmdBtnEnabled(true);
			}
			return ret;
		}
		#endregion

	#region テキストの取得
		/// <summary>
		/// テキストの取得
		/// </summary>
		/// <param name="ot">出力値</param>
		/// <param name="inp">入力値</param>
		/// <param name="val">第2変数値</param>
		private void DataSet(float ot, float inp, float val)
		{
			// Row 0 gets the output text; DataSet2 and DataSet3 fill rows 1 to 5.
			ATTDatabase db = (ATTDatabase)comStack_.db;
			base.setMidLabelCaption(0,  db.getOutput(ot));
			DataSet2(inp);
			DataSet3(val);
		}
		private void DataSet2(float inp)
		{
			string txtlen = "";
			ATTDatabase db = (ATTDatabase)comStack_.db;
			// The input and both range values are formatted in the unit at db.Unit.
			base.setMidLabelCaption(1, db.getInput(db.Unit, inp));
			base.setMidLabelCaption(2, db.getLRV(db.Unit));
			base.setMidLabelCaption(3, db.getURV(db.Unit));
			string sn = db.getSnName();
			base.setMidLabelCaption(5,  sn);
			// The unit captions of rows 2 and 3 follow the text chosen in the row 1 combo. An
			// empty choice leaves the captions as they were.
			txtlen = base.getRightlValue(1);
			if (txtlen != "")
			{
				base.setRightLabelCaption(2, txtlen);
				base.setRightLabelCaption(3, txtlen);
			}
		}
		private void DataSet3(float val)
		{
			string txtlen = "";
			ATTDatabase db = (ATTDatabase)comStack_.db;
			// The second variable is formatted with the unit name at unitSV[db.UnitSV]. That index
			// must be valid for the array loaded in show or designDisplay.
			base.setMidLabelCaption(4,  db.getTemp(unitSV[db.UnitSV], val));
			txtlen = base.getRightlValue(4);
			if (txtlen != "")
			{
				base.setRightLabelCaption(4, txtlen);
			}
		}
		#endregion

		#region ログ出力
		/// <summary>
		/// ログの出力
		/// </summary>
		private void writeLog()
		{
			// Writes rows 0 to 5 as title, value and unit, tagged with the database id. Row 1
			// takes its unit from the combo value rather than from a label caption.
			SessionContext session = app_.getSession();
			LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			log.Tag = this.comStack_.db.id;
			log.write_log(base.Title,
				base.getTitle(0) + " " + base.getMidLabelCaption(0) + " " + base.getRightLabelCaption(0)
				+ ", " + base.getTitle(1) + " " + base.getMidLabelCaption(1) + " " + base.getRightlValue(1)
				+ ", " + base.getTitle(2) + " " + base.getMidLabelCaption(2) + " " + base.getRightLabelCaption(2)
				+ ", " + base.getTitle(3) + " " + base.getMidLabelCaption(3) + " " + base.getRightLabelCaption(3)
				+ ", " + base.getTitle(4) + " " + base.getMidLabelCaption(4) + " " + base.getRightLabelCaption(4)
				+ ", " + base.getTitle(5) + " " + base.getMidLabelCaption(5) + " " + base.getRightLabelCaption(5)
				);

		}

		private void writeLog2()
		{
			// A shorter line written on each timer tick. It covers rows 0, 1 and 4 only, with
			// units taken from the combos for rows 1 and 4.
			SessionContext session = app_.getSession();
			LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			log.Tag = this.comStack_.db.id;
			log.write_log(base.Title,
				base.getTitle(0) + " " + base.getMidLabelCaption(0) + " " + base.getRightLabelCaption(0)
				+ ", " + base.getTitle(1) + " " + base.getMidLabelCaption(1) + " " + base.getRightlValue(1)
				+ ", " + base.getTitle(4) + " " + base.getMidLabelCaption(4) + " " + base.getRightlValue(4)

				);

		}
		#endregion
		private void setCmdBtnEnabled(bool flg)
		{
			// Four entries, one per command button in cmdButton_.
			for (int i = 0; i < 4; i++)
			{
				cmdBtnEnabled_[i] = flg;
			}
		}
		#endregion
	}
}
