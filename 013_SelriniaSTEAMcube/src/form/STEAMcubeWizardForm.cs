/*
 * Base for multi-page wizard screens: maxPage sets how many pages exist. GetInstance builds a
 * fresh list with one screen control per page, each made by createSc with the same fixed-size,
 * default-filled control arrays.
 */
using System;

using System.Collections;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.STEAMcube.form
{
	public abstract class STEAMcubeWizardForm : STEAMcubeForm
	{
		private int maxPage_;

		/*************************************************************************/
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/*************************************************************************/
		public STEAMcubeWizardForm()
		{
			maxPage_ = 1;
		}

		/// <summary>
		/// ウィザードページの最大ページ番号を設定する。
		/// </summary>
		public int maxPage
		{
			get { return maxPage_; }
			set
			{
				// Zero or negative values are ignored, so the count stays at least 1; for example,
				// setting 0 after 3 leaves 3.
				if (value > 0)
				{
					maxPage_ = value;
				}
			}
		}

		/*************************************************************************/
		/// <summary>
		/// インスタンス作成メソッド
		/// </summary>
		/// <returns>インスタンス</returns>
		/*************************************************************************/
		public ArrayList GetInstance()
		{
			//画面情報格納リストインスタンス
			ArrayList al = new ArrayList();

			//画面情報設定
			for (int i = 0; i < maxPage_; i++)
			{
				//ScreenControlインスタンス生成メソッドをコールしてインスタンス生成
				STEAMcubeForm.ScreenControl sc = createSc();
				al.Add( sc );
			}

			// Each call returns new controls, so lists returned earlier do not follow later
			// maxPage changes.
			return al;
		}

		/*************************************************************************/
		/// <summary>
		/// スクリーンコントロール生成メソッド
		/// </summary>
		/// <returns>ScreenControlインスタンス</returns>
		/*************************************************************************/
		private STEAMcubeForm.ScreenControl createSc()
		{
			//画面情報インスタンス生成
			STEAMcubeForm.ScreenControl sc = new STEAMcubeForm.ScreenControl();
			
			//ラベルリストのサイズ
			int labelColSize = 4;
			//要素数
			sc.LabelList = new STEAMcubeForm.ColControl[(8 * labelColSize)];

			//ラベル値設定
			for (int i = 0; i < sc.LabelList.Length; i++)
			{
				// Eight rows with four labels each give 32 labels; pull-downs use two per row (16)
				// and text boxes one per row (8).
				sc.LabelList[i] = new STEAMcubeForm.ColControl(false, true, 
					0, "", 0, (string[]) null, 
					false, "1", "", "",
					"", "", (float) 0.0);
			}
			
			//コンボボックスリストのサイズ
			int comboColSize = 2;
			//要素数
            sc.PullDownList = new STEAMcubeForm.ColControl[(8 * comboColSize)];

			//コンボボックス値設定
			for (int i = 0; i < sc.PullDownList.Length; i++)
			{
				sc.PullDownList[i] = new STEAMcubeForm.ColControl(false, true,
					0, "", 0, (string[]) null, 
					false, "1", "", "",
					"", "", (float) 0.0);
			}

			//テキストボックスリストのサイズ
			int textColSize = 1;
			//要素数
            sc.TextBoxList = new STEAMcubeForm.ColControl[(8 * textColSize)];

			//テキストボックス値設定
			for (int i = 0; i < sc.TextBoxList.Length; i++)
			{
				// Text boxes differ from the other controls only in the third constructor
				// argument, 2 instead of 0.
				sc.TextBoxList[i] = new STEAMcubeForm.ColControl(false, true,
					2, "", 0, (string[]) null, 
					false, "1", "", "",
					"", "", (float) 0.0);
			}

			//ボタンリストの値設定
			sc.ButtonList = new STEAMcubeForm.ColControl[2];
			//ボタン値設定
			for (int i = 0; i < sc.ButtonList.Length; i++)
			{
				// Each page gets two buttons, independent of the row count.
				sc.ButtonList[i] = new STEAMcubeForm.ColControl(false, true,
					0, "", 0, (string[]) null, 
					false, "1", "", "",
					"", "", (float) 0.0);
			}
			return sc;
		}
	}
}
