/*
 * Shows the highest and lowest PV values held in the ATTDatabase, in a unit the operator picks.
 * designDisplay and show both load the unit list into unitTemp and store the current unit in the
 * session and in _db.Unit; show then fills the labels from values the database already holds,
 * without logging. collectdata asks for confirmation, reads both values from the device, and
 * displays and logs them; it goes back on refusal or failure. Changing the right combobox updates
 * the session unit and _db.Unit, then redisplays the stored values through DataSet2.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.ATT.form
{
	public class ATTPVHighLow : SeparateSetting
	{
		private System.Resources.ResourceManager _rm = null;

		/// <summary>ログ用</summary>
		private LogOut _log = null;
        /// <summary>
        /// Unit names from getUnitTempInfo. _db.Unit is an index into this array, used for the
        /// combobox items and for the unit caption in every DataSet variant.
        /// </summary>
        private String[] unitTemp;
		#region " コンストラクタ "

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ATTPVHighLow()
		{
			//メッセージファイルの取得
			_rm = (System.Resources.ResourceManager)base.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			_log = LogOut.GetInstance();
		}

		#endregion

		#region " ボタンクリック時イベント "

		/// <summary>
		/// 画面中央のコマンドボタンが押下された際に処理される
		/// </summary>
		/// <param name="index">ボタンインデックス</param>
		/// <returns>フォーム移動フラグ（0=移動なし or 1=次へ or 2=前へ）</returns>
		public override int midButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 画面中央のコンボボックスが変更された際に処理される
		/// </summary>
		/// <param name="index">コンボボックスインデックス</param>
		/// <returns>フォーム移動フラグ（0=移動なし or 1=次へ or 2=前へ）</returns>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>
		/// 画面右のコマンドボタンが押下された際に処理される
		/// </summary>
		/// <param name="index">ボタンインデックス</param>
		/// <returns>フォーム移動フラグ（0=移動なし or 1=次へ or 2=前へ）</returns>
		public override int rightButton_Click(int index)
		{
			return 0;
		}
		#endregion

		
		#region " マウスイベント "

		/// <summary>
		/// タイマーで起動させる
		/// </summary>
		public override void timerRenew()
		{
		}

		#endregion

		
		#region 画面起動時
		public override int btnHome_Click(int index)
		{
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

		/// <summary>
		/// 画面をアクティブにする時に処理される
		/// 現在表示しているデータをUIに表示する処理を記述する
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
            // Reloads the unit list and the current unit each time the screen is activated rather
            // than relying on the copy from designDisplay. getSelectIndex turns the unit name into
            // the position that _db.Unit holds.
            Selrinia.Comm.SFCabst.UnitTemp currentUnitTemp = new Selrinia.Comm.SFCabst.UnitTemp();
			SessionContext session = base.app_.getSession();

			ATTDatabase _db = (ATTDatabase)comStack_.db;
            _db.getUnitTempInfo(out unitTemp, out currentUnitTemp);
			_db.Unit = _db.getSelectIndex(currentUnitTemp.selriniaName, unitTemp);

            session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, currentUnitTemp);

			// コンボボックスの単位を設定する
			base.setListItem(0, unitTemp);

			//常に更新
			setRecycleFlg(0, true);

			// コンボボックスを現在の値に戻す
			setRightValue(0, currentUnitTemp.selriniaName);

			// 小画面に表示('@'がない時用)
			DataSet3();

			return false;
		}

		#endregion


		#region 画面下部のコマンドボタンが押下された際に処理される

		/// <summary>
		/// 画面下部のコマンドボタンが押下された際に処理される
		/// </summary>
		/// <param name="index">押されたボタンのブロック一番【左】のindex番号が取得できる</param>
		/// <returns>フォーム移動フラグ（0=移動なし or 1=次へ or 2=前へ）</returns>
		public override int cmdButton_Click(int index)
		{
			// Only slot 0 (back) acts, returning 1 after prevMenu; collectdata also calls this to
			// leave the screen.
			switch (index)
			{
				case 0:
					base.prevMenu();
					return 1;
			}

			return 0;
		}

		#endregion


		#region　通信

		/// <summary>
		/// 通信
		/// </summary>
		/// <returns>通信結果</returns>
		public override bool collectdata()
		{
			// ret becomes true only after the user confirms and read_highest_lowest succeeds. A
			// declined prompt or a failed read leaves it false, which routes through
			// cmdButton_Click(0) to the previous menu. On success the values are shown from the
			// database, not from the out status.
			bool ret = false;

			// 確認メッセージ
			if(CommonCommand.QuestionMessage(_rm.GetString("10283") + "\n" 
				+ _rm.GetString("10161"), _rm.GetString("10101"),
				MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// ログ出力
				_log.write_log(base.Title, _rm.GetString("20107") + _rm.GetString("10161") + ", "
					+ _rm.GetString("10079"));

				//プログレスバー表示
				comStack_.showProgress(1);

				// 最高値・最低値を読み込む
				UInt64 status;
				if (comStack_.read_highest_lowest(true,1,out status))
				{
					ret = true;
				}

				//プログレスバーを消す
				comStack_.closeProgress();

			}
			else
			{
				// ログ出力
				_log.write_log(base.Title, _rm.GetString("20107") + _rm.GetString("10161") + ", "
					+ _rm.GetString("10080"));

				cmdButton_Click(0);
			}

			if(ret)
			{
				// 表示値を設定
				DataSet();
			}
			else
			{
				cmdButton_Click(0);
			}
			return ret;
		}
		#endregion

		#region 画面描画
		/// <summary>
		/// 画面を表示する際に描画する処理を記述する
		/// </summary>
		public override bool designDisplay()
		{
            // Returns true, unlike show. Row 0 pairs a text label with a combobox of unitTemp
            // preselected at _db.Unit, and only the first of the four command slots gets a
            // caption.
            Selrinia.Comm.SFCabst.UnitTemp currentUnitTemp = new Selrinia.Comm.SFCabst.UnitTemp();
			ATTDatabase _db = (ATTDatabase)comStack_.db;
			SessionContext session = base.app_.getSession();

            _db.getUnitTempInfo(out unitTemp, out currentUnitTemp);
			_db.Unit = _db.getSelectIndex(currentUnitTemp.selriniaName, unitTemp);

            session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, currentUnitTemp);

			title_ = _rm.GetString("10282");

			//テキストボックスを定義
			createRows(0, _rm.GetString("10284"),
				RowSetting.ColControl.DataType.label,
				RowSetting.ColControl.DataType.combobox,
				unitTemp);

			//選択肢の初期値を指定
			setSelectIndex(0, _db.Unit);

			//小画面タイトル
			setTitle(1, _rm.GetString("10285"));

			//コマンドボタン
			cmdButton_ = new string[]{
										 _rm.GetString("10038"),	//戻る
										 "",
										 "",
										 ""};
			return true;
		}
		#endregion

		#region コメント表示
		/// <summary>
		/// ヘルプを表示する
		/// </summary>
		public override void dispManual()
		{
			string filepath = this.getFilePath(Constant.DEVICE_ATT);
			this.manualShow(filepath, Constant.MANUAL_PV_HIGH_LOW);
		}
		#endregion

		// 右コンボが変更された
		public override int rightCombobox_Change(int index)
		{
			if(index == 0)
			{
				Selrinia.Comm.SFCabst.UnitTemp currentUnitTemp;

				SessionContext session = base.app_.getSession();
				ATTDatabase _db = (ATTDatabase)base.ComStack.db;

                // getSelectUnit maps the chosen text back to a unit record. Both the session copy
                // and _db.Unit are updated so later displays agree. DataSet2 runs for every index
                // and redisplays stored values without a new device read.
                currentUnitTemp = _db.getSelectUnit(getRightlValue(0));
				
                session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP, currentUnitTemp);

				_db.Unit = _db.getSelectIndex(currentUnitTemp.selriniaName, unitTemp);
			}

			DataSet2();

			return 0;
		}
		#region 小画面データ取得

		/// <summary>
		/// データの取り込みを行う(Labelにセット)
		/// </summary>
		private void DataSet()
		{
			SessionContext session = base.app_.getSession();

            System.Collections.ArrayList _current_unit_temp_list = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_ATT_UNIT);

			ATTDatabase _db = (ATTDatabase)comStack_.db;
			// 画面に結果を表示する
			base.setMidLabelCaption(0, _db.getPVHighest(_db.Unit));
			// Mid label 0 gets the highest value and mid label 1 the lowest, both for unit index
			// _db.Unit; right label 1 gets that unit's name.
			base.setMidLabelCaption(1, _db.getPVLowest(_db.Unit));
			base.setRightLabelCaption(1, unitTemp[_db.Unit]);

			write_log();
		}

		/// <summary>
		/// データの取り込みを行う(Labelにセット)
		/// </summary>
		private void DataSet2()
		{
			ATTDatabase _db = (ATTDatabase)comStack_.db;
			base.setMidLabelCaption(0, _db.getPVHighest(_db.Unit));
			base.setMidLabelCaption(1, _db.getPVLowest(_db.Unit));
			base.setRightLabelCaption(1, unitTemp[_db.Unit]);

			write_log();
		}

		/// <summary>
		/// データを所得し、画面に貼り付けを行う(小画面)
		/// </summary>
		private void DataSet3()
		{
			// Sets the same captions as DataSet2 but writes no log entry, so activating the screen
			// through show adds nothing to the log.
			ATTDatabase _db = (ATTDatabase)comStack_.db;
			// 画面に結果を表示する
			base.setMidLabelCaption(0, _db.getPVHighest(_db.Unit));
			base.setMidLabelCaption(1, _db.getPVLowest(_db.Unit));
			base.setRightLabelCaption(1, unitTemp[_db.Unit]);
		}
		#endregion

		#region ログ出力

		/// <summary>
		/// ログ出力を行う
		/// </summary>
		private void write_log()
		{
			// Both values are followed by right label 1, the single unit caption, giving "title0
			// high unit, title1 low unit".
			_log.write_log(base.Title, base.getTitle(0) + " "
									+ base.getMidLabelCaption(0) + " "
									+ base.getRightLabelCaption(1) + ", "
									+ base.getTitle(1) + " "
									+ base.getMidLabelCaption(1) + " "
									+ base.getRightLabelCaption(1));
		}
		#endregion
	}
}
