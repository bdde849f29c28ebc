using System.Resources;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// 開発者メニュー
	/// </summary>
	public abstract class DeviceForm : FormBase
	{
		/// <summary>
		/// コンストラクタ
		/// タイトルを設定する
		/// </summary>
		public DeviceForm()
		{
            // app_ is assigned by the FormBase field initializer before this body runs; the SELRINIA
            // resource manager must already be registered, or GetString is called on null.
            ResourceManager resman = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			title_ = resman.GetString("00271");
		}

		/// <summary>
		/// ボタン押下時のメソッド
		/// 押下ボタンを記録し、次にファンクションメニューを表示する
		/// </summary>
		/// <param name="index">ボタン番号</param>
		/// <returns>常にtrue</returns>
		public bool button_Click(int index)
		{
			// セッションを取得
			SessionContext sessionContext = app_.getSession();
			// セッションからファクトリを取得
			SELRINIAFactory factory = (SELRINIAFactory)sessionContext.getAttribute(Constant.SESSION_FACTORY);
			// ファンクションメニューを取得
			FunctionMenu functionMenu = factory.getFunctionMenu();
			// タイプ選択ボタンを押下セッションに指定ボタン(index)を記録
			sessionContext.setAttribute(Constant.SESSION_TYPE_MENU, index);
			// 次に表示する画面を指定
			sessionContext.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextFunctionMenu);
            // The button index is stored before the next display is requested, and the result is
            // always true.
            return true;

		}

		/// <summary>
		/// device基本マニュアル呼び出し
		/// </summary>
		public abstract void dispManual();
	}
}
