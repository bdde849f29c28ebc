using System;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using System.Resources;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXIndicatorクラスはメータ設定画面を制御するレイヤです。
	/// </summary>
	public class SLXIndicator : Selrinia.Comm.SFCabst.form.SeparateSetting
	{
		/// <summary>
		/// Meter setting screen. Shows the display type and, when the type is 5, the low and high
		/// scale values read from the device.
		/// </summary>
		private System.Resources.ResourceManager rm_;

		// ログアウトプットクラス
		private LogOut log_;

		private SLXDatabase db_;
		private SLXCommunication com_;
		private SessionContext session_;

		#region " コントラクタ "

		/// <summary>
		/// SLXIndicator コンストラクタ
		/// </summary>
		public SLXIndicator()
			:base()
		{
			// ResourceManagerの取得
			this.rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			this.log_ = LogOut.GetInstance();

			this.session_ = app_.getSession();

		}
		#endregion

		#region " オーバーライド "
		#region " メニュー "

		/// <summary>
		/// Indicator情報 画面表示[designDisplay]
		/// </summary>
		/// <returns>処理結果 [0:正常終了、 1:異常終了]</returns>
		public override bool designDisplay()
		{
			this.com_ = (SLXCommunication)comStack_;
			this.db_ = (SLXDatabase)comStack_.db;

			this.title_ = this.rm_.GetString("10057");

			this.setTitle(0, this.rm_.GetString("10147"));
			this.setTitle(1, this.rm_.GetString("10148"));
			this.setTitle(2, this.rm_.GetString("10149"));

			// ColControlの第2引数指定は、setRightValue()の引数をセットしない限りnon access inputになる
			this.createRows(4, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);

			this.setRightValue(4, this.rm_.GetString("10153"));

			this.cmdButton_ = new string[] { this.rm_.GetString("10038"),this.rm_.GetString("10039"),"", "" };

			return false;
		}

		/// <summary>
		/// Indicator情報 再描画
		/// </summary>
		/// <returns>処理結果 [true:正常終了 、 false:異常終了]</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// オンラインヘルプ
		/// </summary>
		public override void dispManual()
		{
			base.manualShow(base.getFilePath(Constant.DEVICE_SLX), Constant.MANUAL_INDICATOR);
		}
		#endregion ここまで メニュー

		#region ボタンイベント

		/// <summary>
		///  この機能は、2秒毎に繰り返し呼び出す。(タイマーでは実現不可なので再描画をする。)  
		/// </summary>
		public override void timerRenew()
		{
		}

		/// <summary>
		/// 設定 セパレート　RightDataの行番号を変更[rightCombobox_Change]

		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int rightCombobox_Change(int index)
		{
			int result = (int)DisplayResult.CONTINUE;
			return result;
		}

		/// <summary>
		/// SLX指示設定読込
		/// </summary>
		/// <returns>処理結果　[ true:正常終了、 false:異常終了]</returns>
		public override bool collectdata()
		{
			bool flag;
			flag = readCommand(false);

			//失敗した場合は一つ前の画面(OperationSettingまたはControl Settig)に戻る
			if (!flag)
			{
				// If the read fails, the screen goes back to the previous menu instead of showing
				// partial data.
				base.prevMenu();
			}
			return flag;
		}

		/// <summary>
		/// セパレートフォーム CD＋コマンドボタンイベント[cmdButton_Click]

		/// </summary>
		/// <param name="index">常に0</param>
		/// <returns>処理結果[2	:再表示が必要 
		///					 1	:再描画なし または 別画面起動
		///					 0	:再描画が必要、（表示内容が書き換えられている、ボタンが消えている、等の時）]</returns>
		public override int cmdButton_Click(int index)
		{
			switch (index)
			{
				//一つ前の画面表示（戻る）
				case 0:

					base.prevMenu();

					return (int)DisplayResult.END;

					//一つ前の画面表示（SLXから読出）
				case 1:

					this.readCommand(true);

					break;

					//ニ次メニュー画面
				case 3:
					base.nonVol();
					break;
			}
			return 0;
		}

		/// <summary>
		/// セパレートフォーム リストボタンイベント[midButton_Click]

		/// </summary>
		/// <param name="index">常に0</param>
		/// <returns>処理結果[2	:再表示が必要 
		///					 1	:再描画なし または 別画面起動
		///					 0	:再描画が必要、（表示内容が書き換えられている、ボタンが消えている、等の時）]</returns>
		public override int midButton_Click(int index)
		{
			return 0;
		}


		/// <summary>
		/// セパレートフォーム リストボックスのプルダウンで選択された時[midCombobox_Change]

		/// </summary>
		/// <param name="index">常に0</param>
		/// <returns>処理結果[2	:再表示が必要 
		///					 1	:再描画なし または 別画面起動
		///					 0	:再描画が必要、（表示内容が書き換えられている、ボタンが消えている、等の時）]</returns>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>
		/// セパレートフォーム Ｒボタンイベント[midButton_Click]
		/// 次のウィザードを項目選択によって決める
		/// </summary>
		/// <param name="index">Ｒボタンの行番号</param>
		/// <returns>処理結果[2	:再表示が必要 
		///					 1	:再描画なし または 別画面起動
		///					 0	:再描画が必要、（表示内容が書き換えられている、ボタンが消えている、等の時）]</returns>
		public override int rightButton_Click(int index)
		{
			int result = 0;

			// Only row 4 opens the indicator wizard.
			if (index == 4)
			{
				session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayIndicatorWizard);
				this.setFirstWizard();
				result = (int)DisplayResult.OTHER_FORM;
			}

			return result;
		}
		#endregion ここまで ボタンイベント

		#region " メニュー処理 "

		/// <summary>
		/// Indicator情報 メニューボタンのホーム[btnHome_Click]
		/// </summary>
		/// <param name="index">メニュー番号</param>
		/// <returns>処理結果[2	:再表示が必要 
		///					 1	:再描画なし または 別画面起動
		///					 0	:再描画が必要、（表示内容が書き換えられている、ボタンが消えている、等の時）]</returns>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// Indicator情報 メニューボタンの設定[btnSetting_Click]
		/// </summary>
		/// <param name="index">メニュー番号</param>
		/// <returns>処理結果[2	:再表示が必要 
		///					 1	:再描画なし または 別画面起動
		///					 0	:再描画が必要、（表示内容が書き換えられている、ボタンが消えている、等の時）]</returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// Indicator情報 メニューボタンのサマリ[btnSummary_Click]
		/// </summary>
		/// <param name="index">メニュー番号</param>
		/// <returns>処理結果[2	:再表示が必要 
		///					 1	:再描画なし または 別画面起動
		///					 0	:再描画が必要、（表示内容が書き換えられている、ボタンが消えている、等の時）]</returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// Indicator情報 メニューボタンの表示[btnView]
		/// </summary>
		/// <param name="index">メニュー番号</param>
		/// <returns>処理結果[2	:再表示が必要 
		///					 1	:再描画なし または 別画面起動
		///					 0	:再描画が必要、（表示内容が書き換えられている、ボタンが消えている、等の時）]</returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}

		#endregion ここまで メニュー処理

		#endregion ここまで オーバーライド

		#region サブルーチン
		//==========================================================
		//
		// 機　　能：ウィザードの場面取得
		//
		//==========================================================
		private void setFirstWizard()
		{
			// テキストからWizardCount変数を作成。この変数を足していくことで次のWizardを指定する
			if (this.getMidLabelCaption(0).Equals(rm_.GetString("10013")))
			{
				session_.setAttribute("SLX_NEXT_WIZARD_COUNT", 1);
			}
			else if (this.getMidLabelCaption(0).Equals(rm_.GetString("10211")))
			{
				session_.setAttribute("SLX_NEXT_WIZARD_COUNT", 2);
			}
		}

		//==========================================================
		//
		// 機　　能：表示処理[]
		// 　　　　　
		// 戻 り 値：なし
		// 引　　数：なし
		//
		//==========================================================
		private void DataSet()
		{
			// ディスプレイタイプの番号で処理を分岐
			if (this.db_.disp_type == 5)
			{
				this.setMidLabelCaption(0, rm_.GetString("10211"));
				this.setMidLabelCaption(1, this.db_.disp_eulo.FLP2SFNString());
				this.setMidLabelCaption(2, this.db_.disp_euhi.FLP2SFNString());
			}
			else
			{
				this.setMidLabelCaption(0, rm_.GetString("10013"));
				this.setMidLabelCaption(1, rm_.GetString("10212"));
				this.setMidLabelCaption(2, rm_.GetString("10212"));
			}

			// ログを出力する
			this.WriteLog();
		}

		//==========================================================
		//
		// 機　　能：SLXからの読出し　[readCommand]
		// 　　　　　
		// 戻 り 値：true:プロセス成功
		//　          false:プロセス失敗
		// 引　　数：bool readFlag(I):読み出しフラグ
		//
		//==========================================================
		private bool readCommand(bool readFlag)
		{
			bool result = true;

			int progressStepCount = 0; // Progress画面表示のためにトータルステップ数が必要になる
			bool[] readorder = null;
			bool[] tmpReadOrder;

			// 読み出しフラグがtrueなら、無条件に３ステップ数確保する
			if (readFlag) // bool readFlag
			{
				tmpReadOrder = new bool[3] { false, false, false };
				readorder = tmpReadOrder;
			}
			else
			{
				// A true readflg means the item is already loaded. The loop reads only the entries
				// that are false. A forced read sets all three to false.
				tmpReadOrder = new bool[3] { this.db_.disp_type_readflg,
											 this.db_.disp_eulo_readflg,
											 this.db_.disp_euhi_readflg };
				readorder = tmpReadOrder;
			}

			// 読み出しの必要な部分に対して、何ステップProgressを転がす必要があるか数える。
			progressStepCount = this.comStack_.getProgressCount(readorder);

			// 順番に({ disp_type, disp_eulo, disp_euhi })読み出しをしないといけない
			if (progressStepCount > 0)
			{
				this.comStack_.showProgress(progressStepCount);

				for (int i = 0; i < readorder.Length; i++)
				{
					// The items must be read in order because the low and high reads depend on
					// disp_type from step 0.
					switch (i)
					{
						// disp_type
						case 0:
							if (readorder[i] == false)
							{
								ulong errorFlag = 0x0;
								result = this.com_.read_display_type(true, 1, out errorFlag);
								// ここでerror分岐しても、プロセス数を満たす為にエラー分岐で正規ルート通さなければいけない。
							}
							break;
						// disp_eulo
						case 1:
							if (readorder[i] == false)
							{
								// ディスプレイタイプが実単位指定なら実単位の値でデータを読む
								if (this.db_.disp_type == 5)
								{
									ulong errorFlag = 0x0;
									result = this.com_.read_eulo(true, 1, out errorFlag);
									// ここでerror分岐しても、プロセス数を満たす為にエラー分岐で正規ルート通さなければいけない。
								}
								else
								{
									this.comStack_.setProgressValue();
								}
							}
							break;
						// disp_euhi
						case 2:
							if (readorder[i] == false)
							{
								// ディスプレイタイプが実単位指定なら実単位の値でデータを読む
								if (this.db_.disp_type == 5)
								{
									ulong errorFlag = 0x0;
									result = this.com_.read_euhi(true, 1, out errorFlag);
									// ここでerror分岐しても、プロセス数を満たす為にエラー分岐で正規ルート通さなければいけない。
								}
								else
								{
									this.comStack_.setProgressValue();
								}
							}
							break;
					}

					// The loop stops at the first failed read. closeProgress still runs, but
					// DataSet is skipped, so the old captions stay on screen.
					if (result == false)
					{
						break;
					}
				}

				this.comStack_.closeProgress();
			}

			if (result == true)
			{
				this.DataSet();
			}

			return result;
		}

		//==========================================================
		//
		// 機　　能：ログを出力する[]
		//
		//==========================================================

		private void WriteLog()
		{
			string log = string.Empty;
			log += this.getTitle(0) + " " + this.getMidLabelCaption(0) + " " + this.getRightLabelCaption(0) + ", ";
			log += this.getTitle(1) + " " + this.getMidLabelCaption(1) + " " + this.getRightLabelCaption(1) + ", ";
			log += this.getTitle(2) + " " + this.getMidLabelCaption(2) + " " + this.getRightLabelCaption(2);
			this.log_.write_log(this.Title, log);
		}
		#endregion
	}
}
