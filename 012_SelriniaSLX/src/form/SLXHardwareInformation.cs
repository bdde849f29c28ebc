/*
 * Drives a hardware-information screen that shows three device values: a length figure derived
 * from db_.url, plus db_.coef_mt and db_.offset. The user can re-read these values or write them
 * back. designDisplay must run first, because it binds com_ and db_ from comStack_ and builds the
 * single ScreenControl page that every other method reads. Values arrive through readStatus or
 * readStatus2, setData renders them, and setLength and selectChange re-scale them for the selected
 * unit; they leave through getData and writeStatus. checkChange compares the screen with db_, so
 * preCheck asks for confirmation only when something was edited.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXHardwareInformationクラスは、ハードウェア情報画面を制御するレイヤです。

	/// </summary>
	public class SLXHardwareInformation : SLXForm
	{
		/// <summary>
		/// Fetched from the application attributes in the constructor; every caption, message and
		/// log suffix on this screen is looked up through it by numeric key.
		/// </summary>
		private System.Resources.ResourceManager rm_;

		/// <summary>
		/// ログアウトプットクラス
		/// </summary>
		private LogOut log_;

		/// <summary>
		/// Left null by the constructor and assigned in designDisplay from comStack_, so any method
		/// that uses db_ or com_ depends on designDisplay having run.
		/// </summary>
		private SLXDatabase db_;
		private SLXCommunication com_;
		/// <summary>
		/// Application session; selectChange publishes the selected Unit object into it.
		/// </summary>
		private SessionContext session_;

		/// <summary>
		/// Set to true by show each time the screen is redrawn; nothing in this class reads or
		/// resets it.
		/// </summary>
		public bool ChgUnitFlg
		{
			get { return chgUnitFlg_; }
			set { chgUnitFlg_ = value; }
		}
		private bool chgUnitFlg_ = false;

		/// <summary>
		/// 現在表示している長さの時の単位番号
		/// </summary>
		private int length_index_ = 0;

		/// <summary>
		/// SLXHardwareInformation コンストラクタ
		/// </summary>
		public SLXHardwareInformation()
			:base()
		{
			// The resource manager and the session both come from app_, which must be ready once
			// the SLXForm base constructor has run.
			this.rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			this.session_ = app_.getSession();

			// ログクラスのインスタンスを取得
			this.log_ = LogOut.GetInstance();
		}

		/// <summary>
		/// ハードウェアインフォメーション画面表示
		/// </summary>
		/// <returns>処理結果 [ true:正常終了 、 false:異常終了]</returns>
		public override bool designDisplay()
		{
			// Bound here rather than in the constructor because comStack_ is read only at display
			// time.
			this.com_ = (SLXCommunication)comStack_;
			this.db_ = (SLXDatabase)comStack_.db;

			//フォームの名称を表示
			this.title_ = rm_.GetString("10399");

			// ユーザ設定画面に表示する内容を格納したインスタンスの取得
			SLXForm.ScreenControl ch = GetInstance();

			//画面表示項目のパラメータ設定
			ArrayList ac = new ArrayList();

			//画面表示項目のパラメータ設定
			ch.LabelList[0] = new ColControl(true, true, 0, this.rm_.GetString("10422"), 0, null, false, "0", "", "", "", "", 0F);
			// Labels 0 to 2 use the same resource keys that text boxes 0 to 2 pass later, so each
			// label pairs with the text box at the same index; the last label is the fixed unit
			// caption used on Japanese systems.
			ch.LabelList[1] = new ColControl(true, true, 0, this.rm_.GetString("10423"), 0, null, false, "0", "", "", "", "", 0F);
			ch.LabelList[2] = new ColControl(true, true, 0, this.rm_.GetString("10424"), 0, null, false, "0", "", "", "", "", 0F);
			ch.LabelList[3] = new ColControl(true, true, 0, this.rm_.GetString("10425"), 0, null, false, "0", "", "", "", "", 0F);
			ch.LabelList[4] = new ColControl(true, true, 0, this.rm_.GetString("10426"), 0, null, false, "0", "", "", "", "", 0F);
			ch.LabelList[5] = new ColControl(true, true, 0, this.rm_.GetString("10468"), 0, null, false, "0", "", "", "", "", 0F);
			ch.LabelList[6] = new ColControl(true, true, 0, this.rm_.GetString("10427"), 0, null, false, "0", "", "", "", "", 0F);

			ch.PullDownList[0] = new ColControl(true, true, 0, "", 0, null, false, "", "", "", "", "", 0F);
			// Pull-down entries follow the order of the application's unit list, so a pull-down
			// index is also an index into that list, which getData and getFloatLength rely on.
			// When the attribute is missing, the loop is skipped and no unit names are added.
			ArrayList unitInfoList = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			if (unitInfoList != null)
			{
				ch.PullDownList[0].ListItem = new string[unitInfoList.Count];
				for (int i = 0; i < unitInfoList.Count; i++)
				{
					ch.PullDownList[0].ListItem[i] = ((Unit)unitInfoList[i]).selriniaName;
				}
			}

			// Text box 0 passes the strings 250.0 and 3500, the same numbers that setInputPad
			// scales by getCoefficient() for the input pad minimum and maximum; box 1 passes
			// 0.0000 and 2.500, and box 2 passes -5.000 and 5.000.
			ch.TextBoxList[0] = new ColControl(true , true, 0, "", 0, null, true, "1", this.rm_.GetString("10422"), "250.0", "3500", "", 0F);
			ch.TextBoxList[1] = new ColControl(true, true, 0, "", 0, null, true, "1", this.rm_.GetString("10423"), "0.0000", "2.500", "", 0F);
			ch.TextBoxList[2] = new ColControl(true, true, 0, "", 0, null, true, "1", this.rm_.GetString("10424"), "-5.000", "5.000", "", 0F);

			ch.CmdButtonList[0] = new ColControl(true, true, 1, this.rm_.GetString("10038"), 0, null, false, "", "", "", "", "", 0F);
			ch.CmdButtonList[1] = new ColControl(true, true, 1, this.rm_.GetString("10039"), 0, null, false, "", "", "", "", "", 0F);
			ch.CmdButtonList[2] = new ColControl(true, true, 1, this.rm_.GetString("10040"), 0, null, false, "", "", "", "", "", 0F);

			// On a Japanese OS the unit pull-down is hidden and the fixed label shows the unit;
			// otherwise the label is hidden and the pull-down is used. writeLog picks its unit
			// text by the same test.
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
			{
				ch.PullDownList[0].Visible = false;
			}
			else
			{
				ch.LabelList[6].Visible = false;
			}

			// Only one page is built, so page 0 is the only valid page and screenControl refers to
			// ch.
			ac.Add(ch);
			this.alScreenObject = ac;

			this.page = 0;
			this.screenControl = (ScreenControl)alScreenObject[this.page];

			// 前回選択された単位番号を保存
			this.length_index_ = this.db_.Unit;

			// 単位管理クラスを利用して数値を画面にセットする。
			setLength();

			return true;
		}

		/// <summary>
		/// SLXから読出し
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			// SLXから「流量単位」に続けて読み出しを行います。
			bool flag = true;

			// 流量単位が未読み出し状態であればHH→SLXのデータ読み出しを行う
			if (!(this.db_.coef_mt_readflg && this.db_.offset_readflg))
			{
				// The device is contacted only when one of the two values has not been read yet;
				// when both flags are set, the cached db_ values are shown without communication.
				flag = readStatus();
			}

			if (flag)
			{
				// ハードウェア情報のセットを行う。
				setData();

				// 単位リストを変更した時のイベント
				this.selectChange(0);

				// Display and logging happen only after a successful read, so a failed read leaves
				// the text boxes as they were and writes no log entry.
				this.writeLog();

			}

			return flag;
		}

		/// <summary>
		/// ハードウェアインフォメーション再描画
		/// </summary>
		/// <returns>処理結果 [ true:正常終了 、 false:異常終了 ]</returns>
		public override bool show()
		{
			// 単位番号に対する書式や表示内容をセットする等、表示状態に変化があった時に行う処理を記述

			// 単位管理クラスを利用して数値を画面にセットする。
			this.setLength();

			// 単位リストを変更した時のイベント
			this.selectChange(0);

			this.ChgUnitFlg = true;

			return true;
		}

		/// <summary>
		/// ハードウェアインフォメーション  Menu+CD
		/// </summary>
		/// <param name="index">押されたメニュー番号</param>
		/// <returns>処理結果 [ 2:再表示が必要(別画面起動を含む)、 3:終了、 0:エラー ]</returns>
		public override int btnMenu_Click(int index)
		{
			return (int)DisplayResult.CONTINUE;
		}

		//==========================================================
		//
		// 機　　能：読込ボタンイベント[btnYomikomi_Click]
		// 　　　　　ユーザ設定画面の読込ボタンを押下した際の処理
		// 戻 り 値：処理結果
		// 　　　　　[2      :再表示が必要(表示内容が書き換えられている、
		// 　　　　　          ボタンが消えている、等の時)]
		// 　　　　　[0      :エラー]
		// 引　　数：なし
		//
		//==========================================================
		public override int btnCommand_Click(int index)
		{
			// Every branch returns CONTINUE except a confirmed Back, so the screen stays open
			// after a read or a write whether it succeeds or fails.
			int result = (int)DisplayResult.CONTINUE;

			// true:プロセス成功
			//false:プロセス失敗
			bool flag = false;

			switch (index)
			{
				case 0:
					// Index 0 is Back: leaving is allowed when nothing was edited, or when the
					// user confirms; prevMenu then names the function menu as the next display.
					if (this.preCheck(0) == 0)
					{
						// 一覧に戻るメニューボタンへ遷移
						this.prevMenu();

						result = (int)DisplayResult.END;
					}
					break;

				case 1:
					// Index 1 re-reads all three values with readStatus2, ignoring the read flags,
					// after confirming if the screen holds edits; a refusal (preCheck returns 1)
					// skips the read.
					if (preCheck(1) == 0)
					{
						// HH→SLXの読み出し
						flag = this.readStatus2();

						if (flag)
						{
							// ハードウェア情報のセットを行う。
							this.setData();

							// 単位リストを変更した時のイベント
							this.selectChange(0);

							this.writeLog();

						}
					}
					break;

				case 2:
					// Index 2 writes the values; it always asks for confirmation, even when
					// nothing was edited, and logs the screen values only after all three writes
					// succeed.
					if (this.CheckMsg(rm_.GetString("10205")) == 0)
					{

						// 設定登録フラグ
						flag = this.writeStatus();

						if (flag)
						{
							this.writeLog();
						}
					}
					break;
			}
			return result;
		}

		/// <summary>
		/// 計量単位リストボックスで値を変更された際の処理
		/// </summary>
		/// <param name="index">常に0</param>
		/// <returns>(int)DisplayResult.CONTINUE</returns>
		public override int selectChange(int index)
		{
			int result = (int)DisplayResult.CONTINUE;

			// Only index 0 is handled; collectdata, show and the read button also call it directly
			// to re-apply the current pull-down selection.
			if (index == 0)
			{
				// 選んだ単位番号を一時保管
				db_.Unit = this.screenControl.PullDownList[0].Listindex;

				// 単位名を取得する。
				string unitName = this.screenControl.PullDownList[0].ListItem[this.screenControl.PullDownList[0].Listindex];
				// The Unit is resolved from the name shown at the selected index, not from the
				// index itself.
				Unit unit = db_.getUnitInfo(unitName);

				// 選んだ単位のクラスをsessionに保管
				session_.setAttribute(Constant.SESSION_CURRENT_UNIT, unit);

				// Runs after the new unit number is stored in db_, because setInputPad scales its
				// limits by db_.getCoefficient().
				this.setInputPad();
			}
			return result;
		}

		/// <summary>
		/// URL変換表を使って長さデータを単位を変更し表示する
		/// </summary>
		private void setLength()
		{
			// Re-expresses text box 0 for the unit now held in db_.Unit: the shown value is first
			// divided back out using the unit it was last displayed in (length_index_), then
			// re-multiplied for display.
			int unitNo = this.db_.Unit;

			// 後から追加した単位は先頭単位表示
			if (unitNo > this.screenControl_.PullDownList[0].ListItem.Length - 1)
			{
				// A stored unit number past the end of the pull-down falls back to the first unit;
				// for example, with three unit names, unit number 5 becomes 0.
				unitNo = 0;
			}

			this.screenControl_.PullDownList[0].Listindex = unitNo;

			string sindata = this.screenControl_.TextBoxList[0].Value.Trim();

			// An empty text box is left as is and length_index_ is not updated, so the next
			// conversion still starts from the older unit.
			if (!"".Equals(sindata))
			{
				// Worked example: text 500, db_.url 2 and a previous-unit multiplier of 1 give 500
				// / (2 × 1) = 250, which setUrlString then shows as 250 × getCoefficient() × 2.
				// Non-numeric text makes double.Parse throw FormatException.
				double floatLength = this.getFloatLength(double.Parse(sindata));

				// U.R.L.を表示する
				this.setUrlString(floatLength);

				// 現在の単位番号を保存
				this.length_index_ = unitNo;
			}
		}

		#region オンラインヘルプの表示

		public override void dispManual()
		{
			// Help file path for the SLX device, opened at the hardware-information section key.
			string filePath = base.getFilePath(Constant.DEVICE_SLX);

			// Manual Show
			base.manualShow(filePath, SLXConstant.MANUAL_HARDWARE_INFO);
		}
		#endregion

		#region インプットパッドの再設定

		/// <summary>
		/// インプットパッドの再設定
		/// </summary>
		/// <param name="index"></param>
		public override void setInputPadInfo(int index)
		{
		}
		#endregion ここまで インプットパッドの再設定

		#region ボタンイベント

		/// <summary>
		/// ハードウェアインフォメーション画面 メニューボタンのホーム[btnHome_Click]
		/// </summary>
		/// <param name="index">メニュー番号</param>
		/// <returns>
		///	[2	 :幹部画面を表示]
		///	[1	 :再描画なし または 別画面起動]
		///	[0	 :再描画が必要（表示内容が書き換えられている、ボタンが消えている、等の時）]
		///	[-1	 :エラー発生時]
		/// </returns>
		public override int btnHome_Click(int index)
		{
			// Each menu button returns preCheck(0) directly: 0 when nothing was edited or the user
			// confirmed leaving, 1 when the user declined.
			return preCheck(0);
		}

		/// <summary>
		/// ハードウェアインフォメーション画面 メニューボタンの簡易設定[btnSummary_Click]
		/// </summary>
		/// <param name="index">メニュー番号</param>
		/// <returns>
		///	[2	 :幹部画面を表示]
		///	[1	 :再描画なし または 別画面起動]
		///	[0	 :再描画が必要（表示内容が書き換えられている、ボタンが消えている、等の時）]
		///	[-1	 :エラー発生時]
		/// </returns>
		public override int btnSummary_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// ハードウェアインフォメーション画面 メニューボタンの初期設定[btnSetting_Click]
		/// </summary>
		/// <param name="index">メニュー番号</param>
		/// <returns>
		///	[2	 :幹部画面を表示]
		///	[1	 :再描画なし または 別画面起動]
		///	[0	 :再描画が必要（表示内容が書き換えられている、ボタンが消えている、等の時）]
		///	[-1	 :エラー発生時]
		/// </returns>
		public override int btnSetting_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// ハードウェアインフォメーション画面 メニューボタンの設定[btnView]
		/// </summary>
		/// <param name="index">メニュー番号</param>
		/// <returns>
		///	[2	 :幹部画面を表示]
		///	[1	 :再描画なし または 別画面起動]
		///	[0	 :再描画が必要（表示内容が書き換えられている、ボタンが消えている、等の時）]
		///	[-1	 :エラー発生時]
		/// </returns>
		public override int btnView_Click(int index)
		{
			return preCheck(0);
		}


		/// <summary>
		/// ハードウェアインフォメーション  「戻る」ボタン[checkBack]
		/// </summary>
		/// <returns>処理結果 [7:戻る処理]、 [0:通常終了]</returns>
		public override int checkBack()
		{
			int result = 0;

			return result;
		}

		#endregion ここまで ボタンイベント
		#region サブルーチン

		//==========================================================
		//
		// 機　　能：場面内の設定情報取得処理[GetInstance]
		// 　　　　　
		// 戻 り 値：なし
		// 引　　数：なし
		//
		//==========================================================
		private SLXForm.ScreenControl GetInstance()
		{
			// The array sizes fix how many controls designDisplay can fill: 7 labels, 1 pull-down,
			// 3 text boxes and 3 command buttons; a higher index there throws
			// IndexOutOfRangeException.
			SLXForm.ScreenControl ch = new ScreenControl();

			// ラベルの数分の設定情報を入れる配列のインスタンス生成
			ch.LabelList = new ColControl[7];

			// プルダウンリストの数分の設定情報を入れる配列のインスタンス生成
			ch.PullDownList = new ColControl[1];

			// テキストの数分の設定情報を入れる配列のインスタンス生成
			ch.TextBoxList = new ColControl[3];

			// コマンドボタンの数分の設定情報を入れる配列のインスタンス生成
			ch.CmdButtonList = new ColControl[3];

			return ch;
		}

		/// <summary>
		/// SLXからUniversalconfigurationVariableハードウェア情報データを読み込む。
		/// </summary>
		/// <returns>処理結果　[ true:正常終了、 false:異常終了]</returns>
		private bool readStatus()
		{
			// The progress dialog is opened for two steps, one per value; a value already read
			// advances the bar with setProgressValue instead of communicating, so the step count
			// still adds up.
			bool result = true;
			ulong errorStatus;

			// シリアル通信1回目＋SFNResponce１回目

			// Progress開始
			this.com_.showProgress(2);

			// Coefのことを調べる
			if (!this.db_.coef_mt_readflg)
			{
				result = this.com_.read_coef_mt(false, 1, out errorStatus);
			}
			else
			{
				this.com_.setProgressValue();
			}

			// Offset値
			if (result)
			{
				if (!this.db_.offset_readflg)
				{
					// The offset step is reached only if the coefficient step succeeded.
					result = this.com_.read_offset(false, 1, out errorStatus);
				}
				else
				{
					this.com_.setProgressValue();
				}
			}

			// Progress閉じる
			this.com_.closeProgress();

			// Returns false if either read fails; closeProgress runs on both outcomes.
			return result;
		}

		/// <summary>
		/// Reads three items in a fixed order (readAltDatabase1, coefficient, offset), regardless
		/// of the read flags; &amp;&amp; stops at the first failure, and the three-step progress is
		/// closed either way.
		/// </summary>
		private bool readStatus2()
		{
			bool result = false;
			ulong errorStatus;

			// Progress開始
			this.com_.showProgress(3);

			if (this.com_.readAltDatabase1(false, 1, out errorStatus) &&
				this.com_.read_coef_mt(false, 1, out errorStatus) &&
				this.com_.read_offset(false, 1, out errorStatus))
			{
				result = true;
			}

			// Progress閉じる
			this.com_.closeProgress();

			return result;
		}

		/// <summary>
		/// SLXにハードウェア情報を書き込む。
		/// </summary>
		/// <returns>
		/// 処理結果　[ true:正常終了、 false:異常終了]
		/// </returns>
		private bool writeStatus()
		{
			bool result = false;
			ulong errorStatus;

			// Progress開始
			this.com_.showProgress(3);

			// Data付き取得
			double url;
			double coef_mt;
			double offset;
			// Converts the screen into device values before any write; getData uses double.Parse,
			// so text that is not a number throws FormatException.
			this.getData(out url, out coef_mt, out offset);

			// (1)U.R.L.を書く
			if (this.com_.write_url(1, url, out errorStatus) &&
				this.com_.write_coef_mt(1, coef_mt, out errorStatus) &&
				this.com_.write_offset(1, offset, out errorStatus))
			{
				// The writes run in the order U.R.L., coefficient, offset, and && skips the
				// remaining ones after the first failure, so an earlier value may already be
				// written when a later one fails.
				result = true;
			}

			// Progress閉じる
			this.com_.closeProgress();

			return result;
		}

		/// <summary>
		/// Write Log
		/// </summary>
		private void writeLog()
		{
			// Builds one line of the form "label0 value0 unit, label1 value1, label2 value2" from
			// the current screen and logs it under the screen title; only the first value carries
			// a unit.
			System.Text.StringBuilder lg = new System.Text.StringBuilder();
			string unitString = "";

			// 単位の文字列を取得
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
			{
				// OSが日本語時は、固定データの単位表示テキストを代入
				unitString = screenControl_.LabelList[6].Value;
			}
			else
			{
				// OSが日本語以外時は、選択された単位用のテキストを代入
				unitString = screenControl_.PullDownList[0].ListItem[screenControl_.PullDownList[0].Listindex];
			}

			// ログ文字列を組み立てる
			lg.Append(this.screenControl_.LabelList[0].Value).Append(" ");
			lg.Append(this.screenControl_.TextBoxList[0].Value).Append(" ").Append(unitString).Append(", ");
			lg.Append(this.screenControl_.LabelList[1].Value).Append(" ");
			lg.Append(this.screenControl_.TextBoxList[1].Value).Append(", ");
			lg.Append(this.screenControl_.LabelList[2].Value).Append(" ");
			lg.Append(this.screenControl_.TextBoxList[2].Value);

			// ログ出力
			log_.write_log(this.Title, lg.ToString());
		}

		/// <summary>
		/// 開始画面へ移る準備をする
		/// [prevMenu]
		/// </summary>
		private void prevMenu()
		{
			// Only records the next display in the session; btnCommand_Click then returns END to
			// leave the screen.
			SessionContext session = app_.getSession();

			// Sessionクラスに遷移先画面を指示
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
		}

		//==========================================================
		//
		// 機　　能：表示処理[setData]
		// 　　　　　
		// 戻 り 値：なし
		// 引　　数：なし
		// 備　　考：mcLabel(1)cfgUpperURUni2 * mcLabel(4)cfgTableURUni * mcLabel(8)cfgTableConvFactMTUni / 256 / 6
		//			読み込んだ値に、url変換表のu.r.l.と、現在表示中の変換表の値をかけた物を表示する
		//
		//==========================================================
		private void setData()
		{
			// Passing 1 makes text box 0 show getCoefficient() × db_.url, the same expression
			// checkChange compares against, so a freshly read screen counts as unchanged.
			this.setUrlString(1);
			// The coefficient and offset are shown as FLP2SFNString formats them, which
			// checkChange also uses for its comparison.
			this.screenControl_.TextBoxList[1].Value = this.db_.coef_mt.FLP2SFNString();
			this.screenControl_.TextBoxList[2].Value = this.db_.offset.FLP2SFNString();
		}

		/// <summary>
		/// URらを表示
		/// </summary>
		/// <param name="data"></param>
		private void setUrlString(double data)
		{
			// Shows data × getCoefficient() × db_.url formatted by Convert2SFNString; for data 1,
			// url 2 and coefficient 0.5, the product is 1.0.
			FLP flp = new FLP();

			// ユーザ用単位で入力された値からHH用の単位での数値にしてディスプレイに表示する
			this.screenControl.TextBoxList[0].Value = flp.Convert2SFNString((double)data * this.db_.getCoefficient() * this.db_.url.FLP2Double());
		}

		/// <summary>
		/// Inverse of the display path for text box 0: the entered value is divided by db_.url
		/// times the multiplier of the unit at db_.Unit, then multiplied by getCoefficient(0) and
		/// db_.url.
		/// </summary>
		private void getData(out double url, out double coef_mt, out double offset)
		{
			// キーボードから入力された値を入手
			string inputValue = screenControl_.TextBoxList[0].Value.Trim();

			// 入力値にURLとユーザ設定値から計算して求めた値
			SLXDatabase sLXDatabase = (SLXDatabase)comStack_.db;

			// 単位管理クラスのアドレスを取得
			ArrayList unitInfoList = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);

			// 単位管理クラスから選択した単位番号に合わせた単位情報を取得
			double tmpMultiplier = ((Unit)unitInfoList[this.db_.Unit]).selriniaMultiplier;

			FLP flp = new FLP();
			// With input 500, url 2 and multiplier 1, floatData is 250 and the U.R.L. becomes 250
			// × getCoefficient(0) × 2; the unit list is indexed by db_.Unit, relying on the
			// pull-down order matching it.
			double floatData = (double)(double.Parse(inputValue) / (sLXDatabase.url.FLP2Double() * tmpMultiplier));

			// CH11値
			url = floatData * this.db_.getCoefficient(0) * db_.url.FLP2Double();

			// 流量
			coef_mt = double.Parse(this.screenControl_.TextBoxList[1].Value.Trim());

			// オフセット
			offset = double.Parse(this.screenControl_.TextBoxList[2].Value.Trim());
		}

		/// <summary>
		/// 画面表示と採用値の値が違うかどうかを確認
		/// </summary>
		/// <returns>changeFlg</returns>
		private bool checkChange()
		{
			// The comparisons are on strings, not numbers, so a value retyped with other digits,
			// such as 1.0 against 1.00, counts as a change.
			bool changeFlg = false;
			FLP flp = new FLP();

			// U.R.L.と計量単位
			if (this.screenControl.TextBoxList[0].Value != flp.Convert2SFNString(this.db_.getCoefficient() * this.db_.url.FLP2Double()))
			{
				changeFlg = true;
			}

			// 流量係数
			if (this.screenControl_.TextBoxList[1].Value != this.db_.coef_mt.FLP2SFNString())
			{
				changeFlg = true;
			}

			// オフセット
			if (this.screenControl_.TextBoxList[2].Value != this.db_.offset.FLP2SFNString())
			{
				changeFlg = true;
			}

			return changeFlg;
		}

		//==========================================================
		//
		// 機　　能：終了前メッセージ表示確認＋画面パラメータチェック（メニュー用）[preCheck]
		// 引　　数：int msgNo(I):メッセージの内容情報保有配列のインデックス番号
		// 戻 り 値：int 0: OK 、1: NG
		//
		//==========================================================
		private int preCheck(int msgNo)
		{
			// Confirmation is asked only when checkChange finds a difference; otherwise 0 is
			// returned without a dialog.
			int result = 0;

			bool chgflg = true;
			chgflg = checkChange();

			// 画面に表示してある値が、状態の値と違う場合チェック
			if (chgflg)
			{
				result = CheckMsg(msgNo);
			}

			return result;
		}

		/// <summary>
		/// 画面パラメータチェック＋エラーメッセージ表示
		/// </summary>
		/// <param name="msg">メッセージ</param>
		/// <returns>
		/// [0:特に問題がなかった時] 
		/// [1:各欄にチェック問題アリ]
		/// </returns>
		private int CheckMsg(string msg)
		{
			int result = 0;

			// The dialog defaults to its second button; Yes returns 0 and any other answer returns
			// 1, and both outcomes are logged with the message and the matching answer text.
			if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10079"));
			}
			else
			{
				result = 1;
				log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10080"));
			}
			return result;
		}

		/// <summary>
		/// 画面パラメータチェック＋エラーメッセージ表示
		/// </summary>
		/// <param name="msgNo">メッセージの内容情報保有配列のインデックス番号</param>
		/// <returns>
		///    int 0: OK 、1: NG
		///  </returns>
		private int CheckMsg(int msgNo)
		{
			// Message number 0 is the back confirmation and 1 the pre-end confirmation; any other
			// number leaves the message empty and still shows the dialog.
			string msg = "";

			// プロパティファイルからエラーメッセージを取得
			switch (msgNo)
			{
				case 0: // 戻る時の確認メッセージ
					msg = this.rm_.GetString("10165");
					break;

				case 1: // 終了前のメッセージ
					msg = this.rm_.GetString("10341");
					break;

			}
			return this.CheckMsg(msg);
		}

		/// <summary>
		/// 長さデータを現在の単位に変更して、小数点以下の不要な部分を削除。								
		/// </summary>
		//==========================================================
		//
		// 機　　能：長さデータを現在の単位に変更して、小数点以下の不要な部分を削除								
		// 　　　　　
		// 戻 り 値：
		// 引　　数：double input(I):単位変換前の値
		//
		//==========================================================
		private double getFloatLength(double input)
		{
			// SLXデータベースを使って長さに関係するパラメータを入手
			SLXDatabase sLXDatabase = (SLXDatabase)comStack_.db;

			// 単位管理オブジェクトのアドレスを取得
			ArrayList unitInfoList = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);

			// 表示単位のhh計量単位換算係数
			double tmpMultiplier = ((Unit)unitInfoList[this.length_index_]).selriniaMultiplier;

			// 単位変換をする前に、デフォルトの長さ単位の情報で桁数制限
			return (double)(input / (sLXDatabase.url.FLP2Double() * tmpMultiplier));
		}

		/// <summary>
		/// インプットパッドの再設定
		/// </summary>
		private void setInputPad()
		{
			// インプットパッド最小値、最大値
			string minDemandFlow;
			// The pad limits are the raw 250 and 3500 scaled by getCoefficient(); with a
			// coefficient of 0.5 they become 125 and 1750.
			string maxDemandFlow;

			FLP flp = new FLP();

			// インプットパッド最小値、最大値計算
			minDemandFlow = flp.Convert2SFNString (250 * this.db_.getCoefficient());
			maxDemandFlow = flp.Convert2SFNString (3500 * this.db_.getCoefficient());

			// インプットパッド最小値設定
			screenControl_.TextBoxList[0].InputPadMin = minDemandFlow;

			// インプットパッド最大値設定
			screenControl_.TextBoxList[0].InputPadMax = maxDemandFlow;
		}

		#endregion
	}
}
