/*
 * Abstract base for an output-settings screen. It provides a ScreenControl template sized for that
 * screen and declares the navigation handlers and setInputPadInfo that a concrete form must
 * implement. The template holds fourteen buttons, twenty-three labels, seven text boxes, seven
 * pull-down lists and three command buttons, each starting hidden and enabled. A derived form that
 * edits entries by index depends on this index layout. The class keeps no state of its own, and
 * each GetInstance call returns a new object.
 */
using System.Resources;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// 抽象クラス：基本情報共通フォーム
	/// </summary>
	public abstract class MAGNEWPnlOutputForm : MAGNEWForm
	{
		/// <summary>
		/// Empty constructor; MAGNEWForm's constructor still runs first, setting a default empty
		/// ScreenControl and privateEvent_ to false.
		/// </summary>
		public MAGNEWPnlOutputForm()
		{
		}

		/// <summary>
		/// Builds a new ScreenControl on every call, so two templates never share ColControl
		/// objects and editing one leaves the other unchanged. The array lengths are fixed here:
		/// writing ButtonList[14] or LabelList[23] throws IndexOutOfRangeException, so adding a
		/// control means adding an entry in this method. Each entry gets an empty caption, no list
		/// items, a hidden input pad, input mode "1", an empty pad title, min, max and font name,
		/// and font size 0.
		/// </summary>
		public MAGNEWForm.ScreenControl GetInstance()
		{
			// Buttons, labels, pull-downs and command buttons use align 0 (LEFT/LABEL), while
			// every text box uses align 2 (RIGHT/TEXTBOX), so text boxes are right-aligned without
			// the derived form setting Align. Some index descriptions repeat, such as "非送信に設定" at
			// buttons 1 and 10; these are separate entries, and a form must address each by its
			// own index. The label array is longer than the button array, so labels 14 to 22 have
			// no button at the same index.
			MAGNEWForm.ScreenControl wk = new ScreenControl();

            //●ボタンタイトル名設定
            wk.ButtonList = new
            MAGNEWForm.ColControl[]{
										   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ), //0:カスタム出力選択
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //1:非送信に設定
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //2:出力結果を反映する
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //3:前値ホールド
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //4:１つ前の値
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //5:多段フィルタ
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //6:３つの平均値
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //7:４つの平均値
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //8:選択設定１
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //9:選択設定２
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //10:非送信に設定
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //11:出力結果を反映する
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //12:前値ホールド
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0) //13:１つ前の値
					};
            //●ラベルタイトル名設定
            wk.LabelList = new
            MAGNEWForm.ColControl[]{
										   new MAGNEWForm.ColControl(false, true,0 , "",0,null, false,"1","","","","",0 ), //0:カスタム出力選択
                                           new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ), //1:非送信に設定
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //2:出力結果を反映する
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //3:前値ホールド
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //4:１つ前の値
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //5:多段フィルタ
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //6:３つの平均値
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //7:４つの平均値
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //8:選択設定１
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //9:選択設定２
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //10:非送信に設定
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //11:出力結果を反映する
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //12:前値ホールド
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //13:１つ前の値
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //14:多段フィルタ
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //15:３つの平均値
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //16:４つの平均値
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //17:選択設定１
                                           new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), //18:選択設定２
                                           new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ), //19:出力結果を反映する
                                           new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ), //20:前値ホールド
                                           new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ), //21:１つ前の値
                                           new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ) //22:多段フィルタ
                                       };

            //●テキストボックスタイトル名設定
            wk.TextBoxList = new
			MAGNEWForm.ColControl[]{
									   new MAGNEWForm.ColControl(false, true, 2, "",0,null, false,"1","","","","",0 ), //0:カスタム出力選択
                                       new MAGNEWForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0), //1:非送信に設定した場合出力する値
                                       new MAGNEWForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0), //2:出力結果を反映する
                                       new MAGNEWForm.ColControl(false, true, 2, "",0,null, false,"1","","","","",0 ), //3:前値ホールド
                                       new MAGNEWForm.ColControl(false, true, 2, "",0,null, false,"1","","","","",0 ), //4:１つ前の値
                                       new MAGNEWForm.ColControl(false, true, 2, "",0,null, false,"1","","","","",0 ), //5:すべてのフィルタ
                                       new MAGNEWForm.ColControl(false, true, 2, "",0,null, false,"1","","","","",0 ) //6:３つの平均値
								   };			


			//●ドロップダウンリストタイトル名設定
			wk.PullDownList = new
			MAGNEWForm.ColControl[]{
									   new MAGNEWForm.ColControl(false, true, 0,"",0,null, false,"1","","","","",0 ), //0:カスタム出力選択
                                       new MAGNEWForm.ColControl(false, true,0,"",0,null, false,"1","","","","",0 ), //1:PV出力値名称選択
                                       new MAGNEWForm.ColControl(false, true,0,"",0,null, false,"1","","","","",0 ), //2:SV出力値名称選択
                                       new MAGNEWForm.ColControl(false, true,0,"",0,null, false,"1","","","","",0 ), //3:TV出力値名称選択
                                       new MAGNEWForm.ColControl(false, true,0,"",0,null, false,"1","","","","",0 ), //4:QV出力値名称選択
                                       new MAGNEWForm.ColControl(false, true,0,"",0,null, false,"1","","","","",0 ), //5:１次ライン近似時PV出力値名称選択
                                       new MAGNEWForm.ColControl(false, true,0,"",0,null, false,"1","","","","",0 ) //6:２次ライン近似時PV出力値名称選択
					};			

			//●コマンドボタンタイトル名設定
			wk.CmdButtonList = new
			MAGNEWForm.ColControl[]{
									   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ), //0:←戻るボタン
                                       new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ), //1:→次へボタン
                                       new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ) //2:終了ボタン
								   };

			// The returned object is not kept by this class. The calling form owns it and assigns
			// alScreenObject, page and screenControl itself. The abstract handlers that follow,
			// including setInputPadInfo, have no default behaviour here, so a concrete form must
			// supply all five.
			return wk;
		}

		/// <summary>
		/// btnHome_Click
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public abstract int btnHome_Click(int index);

		/// <summary>
		/// btnSummary_Click
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public abstract int btnSummary_Click(int index);

		/// <summary>
		/// btnSetting_Click
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public abstract int btnSetting_Click(int index);	
		
		/// <summary>
		/// btnView_Click
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public abstract int btnView_Click(int index);


		/// <summary>
		/// InputPad表示のための下データ設定
		/// </summary>
		/// <param name="index"></param>
		public abstract void setInputPadInfo(int index);
	}
}
