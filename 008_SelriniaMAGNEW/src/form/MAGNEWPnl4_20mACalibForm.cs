/*
 * Abstract base for the 4-20 mA calibration screen. It supplies a ScreenControl template and
 * declares the home, summary, setting and view handlers that the concrete form must implement.
 */
using System.Resources;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// 抽象クラス：基本情報共通フォーム
	/// </summary>
	public abstract class MAGNEWPnl4_20mACalibForm : MAGNEWForm
	{
		public MAGNEWPnl4_20mACalibForm()
		{
		}

		/// <summary>
		/// Each call builds a new, independent ScreenControl. It holds four buttons, one label and
		/// four command buttons, each created hidden but enabled, left-aligned, with empty text and
		/// input mode "1". The concrete form makes entries visible by replacing them at the same
		/// index, so the indexes listed here must match the ones it uses.
		/// </summary>
		public MAGNEWForm.ScreenControl GetInstance()
		{
			MAGNEWForm.ScreenControl wk = new ScreenControl();

			//●ボタンタイトル名設定
			wk.ButtonList = new
			MAGNEWForm.ColControl[]{	
									   //0:４mA 付近の値を調整ボタン
									   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ),
									   //1:２０mA 付近の値を調整ボタン
									   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ),
									   //2:＋ボタン
									   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ),
									   //3:−ボタン
									   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 )
								   };
				//●ラベルタイトル名設定
				wk.LabelList = new
				MAGNEWForm.ColControl[]{
										   //0:出力表示名
										   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 )
									   };

			//●コマンドボタンタイトル名設定
			wk.CmdButtonList = new
			MAGNEWForm.ColControl[]{
									   //0:←戻るボタン
									   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ),
									   //1:→次へボタン
									   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ),
									   //2:終了ボタン
									   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 ),
									   //3:印刷ボタン
									   new MAGNEWForm.ColControl(false, true, 0, "",0,null, false,"1","","","","",0 )
								   };

			// The caller owns the returned object; MAGNEW4_20mACalib keeps it as sc_ for the life
			// of the form.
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
	}
}
