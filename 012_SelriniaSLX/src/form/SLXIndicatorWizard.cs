/*
 * Runs a wizard that chooses how the indicator displays values and, for the user-scale choice,
 * takes two values to send to the device. The constructor reads SLX_NEXT_WIZARD_COUNT from the
 * session, which SLXIndicator sets to 1 or 2 before opening this form, then shows the choice page
 * built by getWizard2. btnNext_Click on page 3 records the choice through setFormInfo and builds
 * the confirmation page with getWizard3; designDisplay then copies the pad inputs and captions
 * into that page. btnSend_Click confirms and calls sendData, which writes the display type and,
 * for user scale, the values in captions 2 and 3.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Resources;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXIndicatorWizardクラスは指示設定画面を制御するレイヤです。
	/// </summary>
	public class SLXIndicatorWizard : WizardController
	{
		private System.Resources.ResourceManager rm_;

		// ログアウトプットクラス
		private LogOut log_;
		/// <summary>
		/// Bound in designDisplay from comStack_; sendData needs com_ to be set there first.
		/// </summary>
		private SLXDatabase db_;
		private SLXCommunication com_;
		private SessionContext session_;

		#region " コントラクタ "

		/// <summary>
		/// SLXIndicatorWizard コンストラクタ
		/// </summary>
		public SLXIndicatorWizard()
			: base()
		{
			// Resource取得
			this.rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// ログクラスのインスタンスを取得
			this.log_ = LogOut.GetInstance();

			this.session_ = app_.getSession();

			this.Title = this.rm_.GetString("10057");

			// ウィザード画面にテキストを渡す
			int count = (int)session_.getAttribute("SLX_NEXT_WIZARD_COUNT");

			if (count == 1) this.MidLabelCaption1 = this.rm_.GetString("10013");
			else this.MidLabelCaption1 = this.rm_.GetString("10211");

			// オブジェクトの構成とかを指定する
			this.getWizard2();
		}

		#endregion

		#region " オーバーライド "

		/// <summary>
		/// 指示設定ウィザード送信ボタン押下 処理[btnSend_Click]
		/// </summary>
		/// <param name="index">送信ボタンの番号</param>
		/// <returns>処理結果 [0:送信成功、 1:ウィザード終了]</returns>
		public override int btnSend_Click(int index)
		{
			// The dialog defaults to its second button; both answers are logged with the prompt
			// and the answer text.
			if (CommonCommand.QuestionMessage(this.rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.log_.write_log(this.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10079"));

				// A successful send keeps the wizard open with CONTINUE; a failed send or a
				// refusal returns END.
				if (this.sendData())
				{
					return (int)DisplayResult.CONTINUE;
				}
				else
				{
					return (int)DisplayResult.END;
				}
			}
			else
			{
				this.log_.write_log(this.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10080"));
				return (int)DisplayResult.END;
			}
		}

		/// <summary>
		/// キャリブレーション情報 再描画[show]
		/// </summary>
		/// <returns>処理結果 [0:正常終了] [1:異常終了]</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// キャリブレーション情報 SLX通信[collectdata]
		/// </summary>
		/// <returns>処理結果 [0:正常終了] [1:異常終了]</returns>
		public override bool collectdata()
		{
			return false;
		}

		/// <summary>
		/// キャリブレーション情報 画面表示[designDisplay]

		/// </summary>
		/// <returns>処理結果 [0:正常終了、 1:異常終了]</returns>
		public override bool designDisplay()
		{
			this.com_ = (SLXCommunication)comStack_;
			this.db_ = (SLXDatabase)comStack_.db;

			// 指示設定ウィザード2行目以降を設定
			if (this.WizardPadList != null && this.WizardPadList.Count > 0)
			{
				WizardPadInfo obj = null;

				// Pad entry 0 fills caption 2 and entry 1 fills caption 3, and further entries are
				// ignored; only getWizard3 sets WizardPadList, and only for the user-scale choice.
				for (int i = 0; i < this.WizardPadList.Count; i++)
				{
					obj = (WizardPadInfo)this.WizardPadList[i];

					if (i == 0)
					{
						// 2行目
						this.MidLabelCaption2 = obj.PadInput;
					}
					else if (i == 1)
					{
						// 3行目
						this.MidLabelCaption3 = obj.PadInput;
					}
				}
			}

			object obj1 = this.WizardObject;
			WizardComboForm tmpHeightObject = null;

			// Wizardの値が入った引数の型を調べる。
			if (obj1.GetType().Equals(typeof(WizardComboFormList)))
			{
				// Only the list page from getWizard3 is updated: its rows receive captions 1 to 3,
				// so the confirmation page shows the chosen type and both values. The WizardCombo
				// choice page is left untouched.
				WizardComboFormList tmp = (WizardComboFormList)obj1;
				System.Collections.ArrayList list = tmp.formList;

				// リストは３つ分だけ確保
				for (int i = 0; i < list.Count; i++)
				{
					if (i == 0)
					{
						tmpHeightObject = (WizardComboForm)list[i];
						tmpHeightObject.lblValue = this.MidLabelCaption1;
					}
					else if (i == 1)
					{
						tmpHeightObject = (WizardComboForm)list[i];
						tmpHeightObject.lblValue = this.MidLabelCaption2;
					}
					else if (i == 2)
					{
						tmpHeightObject = (WizardComboForm)list[i];
						tmpHeightObject.lblValue = this.MidLabelCaption3;
					}
				}
			}

			return false;
		}

		/// <summary>
		///	キャリブレーション情報 Ｃボタン押下時[btnCancel_Click]
		/// </summary>
		/// <param name="index">Ｃボタンの番号</param>
		/// <returns>処理結果[1	:次メニューから表示が開始された旨を通知し再描画なしを指定
		///					 0	:再描画が必要、（表示内容が書き換えられている、ボタンが消えている、等の時）]</returns>
		public override int btnCancel_Click(int index)
		{
			return (int)DisplayResult.CONTINUE;
		}

		/// <summary>
		/// キャリブレーション情報 メニューボタン押下時の処理[btnMenu_Click]
		/// </summary>
		/// <param name="index">メニューボタンの番号</param>
		/// <returns>処理結果 [1:次メニューから表示が開始された旨を通知し再描画なしを指定、 0:再描画が必要]</returns>
		public override int btnMenu_Click(int index)
		{
			return (int)DisplayResult.CONTINUE;
		}

		/// <summary>
		/// オンラインヘルプ
		/// </summary>
		public override void dispManual()
		{
		}

		#endregion

		#region " 追加メソッド "

		/// <summary>
		/// 設定 リストボックスで値を変更された際の処理設定[selectChange]
		/// </summary>
		/// <param name="index">リストボックス番号</param>
		/// <returns>処理結果 [0:問題なし]</returns>
		public override int selectChange(int index)
		{
			return (int)DisplayResult.CONTINUE;
		}

		/// <summary>
		/// セパレートフォーム Ｒボタンイベント[btnNext_Click]
		/// 次のウィザードを項目選択によって決める
		/// </summary>
		/// <param name="index">常に0</param>
		/// <returns></returns>
		public override int btnNext_Click(int index)
		{
			// Only index 3 advances the wizard; any other index returns 0 without changes.
			if (index == 3)
			{
				this.setFormInfo(index);
				this.getWizard3();
			}
			return 0;
		}

		/// <summary>
		/// 表示内容および採用する値を方法を変更しない限り無条件に表示する画面
		/// </summary>
		public void getWizard2()
		{
			// 画面表示テキストの初期化
			WizardCombo form1 = new WizardCombo(rm_.GetString("10242"), rm_.GetString("10013"), rm_.GetString("10243"), "");

			this.WizardObject = form1;
			// Page 3 is the index btnNext_Click checks before moving to the next page.
			this.page = 3;
		}

		/// <summary>
		/// 表示内容および採用する値を方法を変更しない限り無条件に表示する画面
		/// </summary>
		public void getWizard3()
		{
			WizardComboForm tmpForm1 = null;
			WizardComboForm tmpForm2 = null;
			WizardComboForm tmpForm3 = null;

			// The three rows share one heading and use the same row titles as the three rows of
			// SLXIndicator.
			tmpForm1 = new WizardComboForm(this.rm_.GetString("10244"), this.rm_.GetString("10147"), "", "");
			tmpForm2 = new WizardComboForm(this.rm_.GetString("10244"), this.rm_.GetString("10148"), "", "");
			tmpForm3 = new WizardComboForm(this.rm_.GetString("10244"), this.rm_.GetString("10149"), "", "");

			System.Collections.ArrayList tmplist = new System.Collections.ArrayList();
			tmplist.Add(tmpForm1);
			tmplist.Add(tmpForm2);
			tmplist.Add(tmpForm3);

			WizardComboFormList formWizardOBJ = new WizardComboFormList(tmplist);

			this.WizardObject = formWizardOBJ;

			WizardPadInfo obj1 = null;
			WizardPadInfo obj2 = null;

			// Pad entries for the two values are created only for the user-scale choice; they take
			// their starting text from SeparateMidCaption4 and SeparateMidCaption5 and carry the
			// title and the session user name.
			if (this.MidLabelCaption1.Equals(rm_.GetString("10211")))
			{
				// PAD情報の設定
				// session情報取得
				string username = (string)session_.getAttribute(Constant.SESSION_USERNAME);

				ArrayList argobj = new ArrayList();

				obj1 = new WizardPadInfo(rm_.GetString("10148"), this.SeparateMidCaption4, "", "", "", this.Title, username);
				obj2 = new WizardPadInfo(rm_.GetString("10149"), this.SeparateMidCaption5, "", "", "", this.Title, username);

				argobj.Add(obj1);
				argobj.Add(obj2);

				this.WizardPadList = argobj;
			}
		}

		private void setFormInfo(int index)
		{
			object obj = this.WizardObject;

			// 自分ウィザードの場合は、setFormInfo(3)の時だけ
			if (index == 3)
			{
				WizardCombo tmp = (WizardCombo)obj;

				// Choosing the option under key 10243 maps to the user-scale caption; any other
				// choice becomes caption 1 itself, and both value captions become "-".
				if (tmp.SelectedValue.Equals(rm_.GetString("10243")))
				{
					this.MidLabelCaption1 = this.rm_.GetString("10211");
				}
				else
				{
					this.MidLabelCaption1 = tmp.SelectedValue;
					this.MidLabelCaption2 = "-";
					this.MidLabelCaption3 = "-";
				}
			}
		}

		/// <summary>
		/// ディスプレイタイプとユーザスケール指定時の小数点位置指定を送る処理
		/// </summary>
		/// <returns></returns>
		private bool sendData()
		{
			bool flag = false;

			// winifbのステップ数
			int total_step = 1;

			// ディスプレイタイプに従ってわける
			if (this.MidLabelCaption1.Equals(rm_.GetString("10211")))
			{
				// Progress steps are 3 for user scale (the type plus two values) and 1 otherwise.
				total_step = 3;
			}

			this.comStack_.showProgress(total_step);

			// ディスプレイタイプの番号に従ってわける
			int disp_no = 0;
			// The display type number sent is 1 for user scale and 0 otherwise.
			if (this.MidLabelCaption1.Equals(rm_.GetString("10211"))) disp_no = 1;

			ulong error;

			if (this.com_.write_display_type(1, disp_no, out error))
			{
				if (this.MidLabelCaption1.Equals(rm_.GetString("10211")))
				{
					// Captions 2 and 3 are parsed with double.Parse, so non-numeric text throws
					// FormatException; the writes stop at the first failure and flag stays false.
					if (this.com_.write_eulo(1, double.Parse(this.MidLabelCaption2.Trim()), out error))
					{
						if (this.com_.write_euhi(1, double.Parse(this.MidLabelCaption3.Trim()), out error))
						{
							flag = true;
						}
					}
				}
				else
				{
					flag = true;
				}
			}

			// Progressのクローズ
			this.comStack_.closeProgress();

			// closeProgress has run whether the writes succeeded or failed.
			return flag;
		}
		#endregion
	}
}
