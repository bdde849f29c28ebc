/*
 * Shows summary pages 2 to 4 on one picture form. pageNum_ holds the current page, and each page
 * change redraws the graphic index and labels. designDisplay builds one screen control with two
 * labels, a picture and two command buttons, then calls setData. btnCommand_Click moves between
 * pages and hands control back when the page falls to 1. Each page is logged only on its first
 * display after MAGNEWSummary.designDisplay resets the session flags.
 */
using System;
using System.Collections;
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// [フォーム]個別表示
	///		MAGNEW-(f)サマリー２／３／４
	/// </summary>
	/// <remarks>
	///		<p>機　能　説　明：個別表示内サマリー2／3／4を設定、及び表示するフォーム。</p>
	/// </remarks>
	public class MAGNEWSummary2 : MAGNEWPnlPictureForm
	{
		#region メンバ変数

		/// <summary>リソースマネージャ </summary>
		private ResourceManager rm_;

		/// <summary> 制御情報 </summary>
		private MAGNEWForm.ScreenControl sc_;

		/// <summary>セッション</summary>
		private SessionContext session_;

		/// <summary> DB情報 </summary>
		private MAGNEWDatabase db_;

		/// <summary>ページ番号</summary>
		private int pageNum_ = 2;

		/// <summary>デフォルトのフォントサイズ</summary>
		private readonly float DEFAULT_FONTSIZE = 9.75f;

		/// <summary>小さいフォントサイズ</summary>
		private readonly float SMALL_FONTSIZE = 7.75f;

		/// <summary>2Wの画像のインデックス</summary>
		private readonly int GRAPH_INDEX_2W = 15;

		#endregion メンバ変数

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MAGNEWSummary2()
		{
			this.rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			this.sc_ = GetInstance();
			this.session_ = app_.getSession();
		}
		#endregion

		#region メソッド

		#region システムに対して必須のメソッド

		/// <summary>通信処理データ採取</summary>
		public override bool collectdata()
		{
			return true;
		}

		/// <summary>ボタン押下イベント処理</summary>
		public override int btnCommand_Click(int index)
		{
			// 遷移先画面ID
			int retcd = 0;

			// ページ加算減算
			if (index == 0)
			{
				// ページ減算
				this.pageNum_--;
			}
			else
			{
				// ページ加算
				this.pageNum_++;
			}

			// ページによって又はスライドボタンによって遷移先画面を制御する。
			if (pageNum_ == 1)
			{
				// Stepping back from page 2 reaches page 1, which returns code 2 and skips the
				// redraw.
				retcd = 2;
			}
			// Ｐ４→Ｐ３
			else if (this.pageNum_ == 3 && index == 0)
			{
				// Now Bar表示
				sc_.CmdButtonList[1].Visible = true;
			}
			// Ｐ４
			else if (this.pageNum_ == 4)
			{
				// Now Bar非表示
				sc_.CmdButtonList[1].Visible = false;
			}

			// Pページの再描画
			if (retcd == 0)
			{
				// Hiding the second button on page 4 stops further increments, and stepping back
				// to page 3 shows it again.
				this.setData();
			}

			return retcd;
		}

		/// <summary>ボタン押下イベント処理</summary>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>画面設計初期処理</summary>
		public override bool designDisplay()
		{
			this.db_ = (MAGNEWDatabase)comStack_.db;

			ArrayList screenObjects = new ArrayList();
			// フォントサイズ格納用
			float fontsize = DEFAULT_FONTSIZE;

			// タイトル(個別表示)
			this.title_ = rm_.GetString("10001");

			// OSの言語判定(US:小)
			if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
			{
				// Only the first label uses the smaller font for US; the page-number label keeps
				// the default size.
				fontsize = SMALL_FONTSIZE;
			}

			sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", fontsize);
			sc_.LabelList[1] = new MAGNEWForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", DEFAULT_FONTSIZE);

			sc_.PictureList[0] = new MAGNEWForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);

			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10070"), 0, null, false, "0", "", "", "", "", 0);
			sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10071"), 0, null, false, "0", "", "", "", "", 0);

			screenObjects.Add(sc_);
			this.alScreenObject = screenObjects;

			this.page = 0;
			// Only one screen control is registered, so page stays 0 while pageNum_ tracks the
			// summary page.
			this.screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];

			//Ｐの編集
			setData();

			return false;
		}

		/// <summary>ページ変更</summary>
		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// show()メソッド
		/// SKTLXのボタンを表示するかどうかを返却します
		/// </summary>
		/// <returns> true:SKTLXボタン表示 / false:SKTLXボタン非表示 </returns>
		public override bool show()
		{
			return false;
		}
		#endregion システムに対して必須のメソッド

		#region SKTLXに対応するため必須のメソッド

		/// <summary>ホーム押下イベント処理</summary>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>サマリ押下イベント処理</summary>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>GASET押下イベント処理</summary>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>表示押下イベント処理</summary>
		public override int btnView_Click(int index)
		{
			return 0;
		}

		#endregion SKTLXに対応するため必須のメソッド

		#region manual

		/// <summary>[フォーム]個別表示：マニュアル表示</summary>
		public override void dispManual()
		{
			// ファイルパスを取得
			string fPath = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

			// マニュアル名を初期化
			string fileName = "";

			// マニュアル名をページ番によって変更
			if (pageNum_ == 2)
			{
				// Outside pages 2 to 4 the file name stays empty.
				fileName = MAGNEWConstant.MANUAL_SUMMARY2;
			}
			else if (pageNum_ == 3)
			{
				fileName = MAGNEWConstant.MANUAL_SUMMARY3;
			}
			else if (pageNum_ == 4)
			{
				fileName = MAGNEWConstant.MANUAL_SUMMARY4;
			}

			// マニュアルを表示する
			base.manualShow(fPath, fileName);
		}

		#endregion manual

		#endregion メソッド

		#region private関数

		#region slideButton

		/// <summary>
		/// 表示する画像のインデックスを取得する
		/// </summary>
		/// <returns>画像のインデックス</returns>
		private int getGraphIndex()
		{
			int graphIndex = 0;
			// kind is pageNum_ + 1. For example, 2W on page 3 gives 15 + 4 = 19, and 4W with range
			// index 0 on page 2 gives 3. Range 1 or 2 uses the dual base and range 3 or 4 the
			// reverse base, chosen by whether the output mode index is 0. A 4W range index above 4
			// leaves 0.
			int kind = this.pageNum_ + 1;
			// 2Ｗ
			if (db_.DeviceType == 0)
			{
				graphIndex = GRAPH_INDEX_2W + kind;
			}
			else
			{
				int range = db_.getRangeIndex();
				int kanri = db_.getOutputModeIndex();

				if (range == 0)
				{
					graphIndex = kind;
				}
				else if (range == 1 || range == 2)
				{
					if (kanri == 0)
					{
						graphIndex = MAGNEWConstant.GRAPH_INDEX_DUALRange_AUTO + kind;
					}
					else
					{
						graphIndex = MAGNEWConstant.GRAPH_INDEX_DUALRange_WIDE + kind;
					}
				}
				else if (range == 3 || range == 4)
				{
					if (kanri == 0)
					{
						graphIndex = MAGNEWConstant.GRAPH_INDEX_REVRANGE_AUTO + kind;
					}
					else
					{
						graphIndex = MAGNEWConstant.GRAPH_INDEX_REVRANGE_WIDE + kind;
					}
				}
			}

			// OSの言語が英語の場合は英語用のインデックスを加算する
			if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
			{
				// The US offset is added after the base index has been chosen.
				graphIndex += MAGNEWConstant.GRAPH_BASE_INDEX_US;
			}

			return graphIndex;
		}

		/// <summary>
		/// 出力形態を取得する
		/// </summary>
		/// <returns>出力形態</returns>
		private string getOutputKind()
		{
			string outputKind = this.rm_.GetString("30037");
			if (pageNum_ == 3)
			{
				outputKind = this.rm_.GetString("30038");
			}
			else if (pageNum_ == 4)
			{
				outputKind = this.rm_.GetString("30039");
			}

			return outputKind;
		}

		/// <summary>
		/// データの設定
		/// </summary>
		private void setData()
		{
			// グラフィックの設定
			this.imageIndex_ = getGraphIndex();

			// 出力値と流量レンジの設定
			string log = getOutputKind() + db_.getRangeName();

			if (db_.getRangeIndex() != 0)
			{
				// For any range index other than 0, the separator and the output mode name are
				// added. This label text is also the log message.
				log = log + rm_.GetString("10072") + getOutputModeName();
			}

			// ログ情報用
			this.sc_.LabelList[0].Value = log;

			// 番号表示
			this.sc_.LabelList[1].Value = pageNum_ + rm_.GetString("30033");

			// 画面表示と同時にログを流す。
			judgeWriteLog();
		}

		/// <summary>
		/// 出力モードの名前の取得
		/// </summary>
		/// <returns>出力モードの名前</returns>
		private string getOutputModeName()
		{
			string outputModeName = rm_.GetString("30046");

			if (db_.getOutputModeIndex() == 0)
			{
				outputModeName = rm_.GetString("30045");
			}

			return outputModeName;
		}

		/// <summary>
		/// ログを出力するかどうか判定をし、ログを出力する
		/// </summary>
		private void judgeWriteLog()
		{
			// The flag is cleared before writing, so each page logs once until MAGNEWSummary
			// resets the flags. The cast needs those flags to be present in the session.
			if (pageNum_ == 2 && (bool)session_.getAttribute(MAGNEWConstant.SESSION_FIRST_DISP_SUMMARY2))
			{
				session_.setAttribute(MAGNEWConstant.SESSION_FIRST_DISP_SUMMARY2, false);
				this.writeLog();
				return;
			}
			else if (pageNum_ == 3 && (bool)session_.getAttribute(MAGNEWConstant.SESSION_FIRST_DISP_SUMMARY3))
			{
				session_.setAttribute(MAGNEWConstant.SESSION_FIRST_DISP_SUMMARY3, false);
				this.writeLog();
				return;
			}
			else if (pageNum_ == 4 && (bool)session_.getAttribute(MAGNEWConstant.SESSION_FIRST_DISP_SUMMARY4))
			{
				session_.setAttribute(MAGNEWConstant.SESSION_FIRST_DISP_SUMMARY4, false);
				this.writeLog();
				return;
			}
		}

		/// <summary>
		/// ログを書き込み
		/// </summary>
		private void writeLog()
		{
			/* 出力ログを記録する。 */
			LogOut log = LogOut.GetInstance();
			// Only the text of label 0 is logged; the page number is not included.
			log.write_log(this.Title, sc_.LabelList[0].Value);
		}

		#endregion slideButton

		#endregion private関数
	}
}
