/*
 * Abstract base for the unit-setting screen. It declares the bottom-bar handlers and timerRenew
 * that a subclass must implement. GetInstance builds a blank ScreenControl with three labels,
 * three pulldowns and four command buttons, all created with the same placeholder arguments.
 * SCTUnitConf relies on these counts, indexing LabelList and PullDownList 0 to 2 and CmdButtonList
 * 0 to 3.
 */
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// 単位設定 [CLASS]
	/// BODY実装
	/// </summary>
	public abstract class SCTUnitConfForm :SCTForm
	{

		#region SFC抽象化クラス継承

		 /// <summary>
		/// [**抽象メソッド（必須実装）**]画面の描画
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index">ボタンのindex</param>
		/// <returns>[State]画面遷移制御</returns>
		/// 
		public abstract int btnHome_Click(int index);

		 /// <summary>
		/// [**抽象メソッド（必須実装）**]画面の描画
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index">ボタンのindex</param>
		/// <returns>[State]画面遷移制御</returns>
		public abstract int btnSummary_Click(int index);

		 /// <summary>
		/// [**抽象メソッド（必須実装）**]画面の描画
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index">ボタンのindex</param>
		/// <returns>[State]画面遷移制御</returns>
		public abstract int btnSetting_Click(int index);

		 /// <summary>
		/// [**抽象メソッド（必須実装）**]画面の描画
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index">ボタンのindex</param>
		/// <returns>[State]画面遷移制御</returns>
		public abstract int btnView_Click(int index);

		/// <summary>
		/// [**抽象メソッド（必須実装）**]画面再描画
		/// 定周期の更新処理
		/// </summary>
		public abstract void timerRenew();
		#endregion
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SCTUnitConfForm()
		{
		}
		#region 独自メソッド
		/// <summary>
		/// 共通部（フレーム部）に表示する内容を取得する
		/// </summary>
		/// <returns>表示内容</returns>
		/// 
		public SCTForm.ScreenControl GetInstance()
		{
			// A new instance on each call, so callers never share control arrays.
			SCTForm.ScreenControl sc = new SCTForm.ScreenControl();

			// ラベル(3つ)
			sc.LabelList = new SCTForm.ColControl[]{
													   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
													   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
													   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
												   };

			// プルダウン(3つ)
			sc.PullDownList = new SCTForm.ColControl[]{
														  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
														  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
														  new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
													  };
			// ボタン(4つ)
			sc.CmdButtonList = new SCTForm.ColControl[]{
														   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
														   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
														   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
														   new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
													   };
			// The caller is expected to replace the placeholder entries with real captions, lists
			// and indices.
			return sc;
		}
		#endregion
	}
}
