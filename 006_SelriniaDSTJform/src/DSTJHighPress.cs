using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SELRINIA;

namespace Selrinia.DSTJ.form
{
	/// <summary>
	/// リモートシール プロセス温度補正のフォーム
	/// </summary>
	public class DSTJHighPress : HighPressForm
	{
		/// <summary>
		/// The resource manager is loaded once in the constructor, so the device resources must
		/// already be registered in the application.
		/// </summary>
		private ResourceManager rm;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DSTJHighPress()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		}

		/// <summary>
		/// 共通フォーム データ初期化＆表示(エンジニアリングモード専用)
		/// </summary>
		/// <returns>
		/// false = OK　：　正常設定
		/// </returns>
		public override bool show()
		{
			// Engineering-mode display is not used here.
			return false;
		}

		/// <summary>
		/// 共通フォーム データ収集(エンジニアリングモード専用)
		/// </summary>
		/// <returns>
		/// true = OK　：　正常設定
		/// false = OK　：　データ取得失敗</returns>
		public override bool collectdata()
		{
			// Collection always reports success.
			return true;
		}

		/// <summary>
		/// 取扱説明書表示
		/// </summary>
		public override void dispManual()
		{
			String Path = this.getFilePath(Constant.DEVICE_DSTJ);
			this.manualShow(Path, Constant.MANUAL_REMOTE);
		}

		/// <summary>
		/// 画面情報の表示を行う処理
		/// ・設定行と入力行の表示をコントロールに反映する
		/// </summary>
		/// <returns>
		/// true = OK　：　正常終了
		/// false = NG　：　内部エラー</returns>
		public override bool designDisplay()
		{
			SessionContext session = app_.getSession();

			// タイトル
			title_ = rm.GetString("10169");

			// ボタンの表示設定
			topButton[0] = new ColControl(rm.GetString("10175"), "", 1, true, false);
			topButton[1] = new ColControl(rm.GetString("10172"), "", 1, true, false);

			bool bRDO1 = false;
			bool bRDO2 = false;

			// The pressure position must already be in the session, because a missing value would
			// throw on unboxing. A value of 0 checks the first radio button and any other value
			// checks the second.
			int iSELECT_NUM = (int)(session.getAttribute(Constant.SESSION_PRESSURE_POS));
			if (iSELECT_NUM == 0) bRDO1 = true;
			else bRDO2 = true;

			// ラジオボタンの表示設定
			radioButton[0] = new ColControl(rm.GetString("10374"), "", 1, true, bRDO1);
			radioButton[1] = new ColControl(rm.GetString("10375"), "", 1, true, bRDO2);

			// ラベルの表示設定
			label[0] = new ColControl( rm.GetString("10255"), "", 0, true, false );
			label[1] = new ColControl( rm.GetString("10376"), "", 0, true, false );

			return true;
		}

		/// <summary>
		/// 各メニューへのリンク処理
		/// </summary>
		/// <param name="index">選択ボタンのインデックス(0:「リモートシール」，1:「圧縮率・レンジ設定」)</param>
		/// <returns>
		/// 0 = OK　：　正常終了
		/// 1 = OK　：　亜種ポップアップ促し
		/// 2 = OK　：　HOMEポップアップ促し
		/// 3 = OK　：　帳票作成促し
		/// -1 = ERROR：　内部エラー</returns>
		public override int btnMenu_Click(int index)
		{
			int iRetCode = 0;
			int iSELECT_NUM = 0;

			// This stays true unless the user declines both confirmations.
			bool bFlag = true;

			SessionContext session = app_.getSession();

			switch(index)
			{
					// ボタン押下（リモートシール）
				case 0:
				{
					// リモートシールへ遷移する
					displayRemoteSeal();
					// Returning 1 asks the caller to act on the next-display value set in the
					// session.
					iRetCode = 1;
				}
					break;
					// ボタン押下（圧力スパン設定／リセット選択）
				case 1:
				{
					// Only the second radio button asks for confirmation. Both questions default
					// to No, and a Yes to either one lets the screen continue. Each answer is
					// logged.
					if (radioButton[1].Check == true)
					{
						iSELECT_NUM = 1;

						if(CommonCommand.QuestionMessage(rm.GetString("10377"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							write_log(rm.GetString("10396") + ", " + rm.GetString("10079"));
						}
						else
						{
							write_log(rm.GetString("10396") + ", " + rm.GetString("10080"));
							if (CommonCommand.QuestionMessage(rm.GetString("10378"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
							{
								write_log(rm.GetString("10395") + ", " + rm.GetString("10079"));
							}
							else
							{
								// Declining both questions stores no position and returns to the
								// remote-seal screen.
								bFlag = false;
								write_log(rm.GetString("10395") + ", " + rm.GetString("10080"));
							}
						}
					}

					if (bFlag)
					{
						// The position is saved only on the path that continues, so a cancelled
						// reset leaves the earlier value in the session.
						session.setAttribute(Constant.SESSION_PRESSURE_POS, iSELECT_NUM);
						// レンジ設定へ遷移する
						displayCompensate();
					}
					else
					{
						displayRemoteSeal();
					}
					iRetCode = 1;
					break;
				}
			}

			return iRetCode;

		}

		/// <summary>
		/// リモートシール画面へ遷移する
		/// </summary>
		private void displayRemoteSeal()
		{
			SessionContext session = app_.getSession(); 
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRemoteSeal);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// プロセス温度補正画面へ遷移する
		/// </summary>
		private void displayCompensate()
		{
			SessionContext session = app_.getSession(); 
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCompensate);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// 補正ラジオ変更時
		/// </summary>
		/// <param name="index">選択ボタンのインデックス</param>
		/// <returns>
		/// 0 = OK　：　正常終了
		/// 1 = OK　：　亜種ポップアップ促し
		/// 2 = OK　：　HOMEポップアップ促し
		/// 3 = OK　：　帳票作成促し
		/// -1 = ERROR：　内部エラー</returns>
		public override int rdoTankPos_CheckedChanged(int index)
		{
			// Both buttons are cleared first so that exactly one stays checked. Any index other
			// than 0 selects the second.
			radioButton[0].Check = false;
			radioButton[1].Check = false;

			// ラジオボタンに値を格納
			if (index == 0) radioButton[0].Check = true;
			else radioButton[1].Check = true;

			return 0;
		}

		/// <summary>
		/// ログを出力する。
		/// </summary>
		/// <param name="str">文字列</param>
		private void write_log(string str)
		{
			// ログアウトクラスのインスタンスを取得
			LogOut logOut = LogOut.GetInstance();

			// ログを出力
			logOut.write_log(this.Title, str);
		}
	}
}
