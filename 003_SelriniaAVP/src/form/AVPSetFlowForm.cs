/*
 * Serves as the abstract base for set/flow forms. It keeps input_ and output_ behind the Input and
 * Output properties and builds a default ScreenControl in GetInstance. That method fills the
 * button, command button, label and text box lists with blank controls whose first argument is
 * false, so a subclass gets every slot it may index and replaces only the ones it shows.
 * Subclasses must also implement the four home, summary, setting and view click handlers declared
 * at the end.
 */
namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPセット/フロークラス
	/// </summary>
	public abstract class AVPSetFlowForm : AVPForm
	{
		/// <summary>
		/// 入力値
		/// </summary>
		protected float input_;
		/// <summary>
		/// 出力値
		/// </summary>
		protected float output_;

		/// <summary>
		/// AVPセット/フロークラスのコンストラクト
		/// </summary>
		public AVPSetFlowForm(){}
		
		/// <summary>
		/// デフォルトのプロパティで、Input
		/// </summary>
		public float Input
		{
			// Input and Output pass values straight through with no check, so any float is stored
			// as given.
			get
			{
				return input_;
			}
			set
			{
				input_ = value;
			}
		}

		   
		/// <summary>
		/// デフォルトのプロパティで、Output
		/// </summary>
		public float Output
		{
			get
			{
				return output_;
			}
			set
			{
				output_ = value;
			}
		}

		/// <summary>
		/// AVPセット/フロークラスのコントロールプロパティのインスタンスを作成する。
		/// </summary>
		/// <returns>AVPセット/フロークラスのスクリーンコントロール</returns>
		public ScreenControl GetInstance()
		{
			// Each call returns a new ScreenControl with new arrays: three buttons, four command
			// buttons, and longer label and text box lists, all built with identical arguments.
			// The arrays have fixed length, so a subclass writing past the last slot of any list
			// gets an IndexOutOfRangeException.
			ScreenControl sc = new ScreenControl();

			//--(Start)ボタンコントロール設定--
			sc.ButtonList = new ColControl[]{
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
				};
			//--(EOE)ボタンコントロール設定--
			

			//--(Start)コマンドボタンコントロール設定--
			sc.CmdButtonList = new ColControl[]{
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
				};
			//--(EOE)コマンドボタンコントロール設定--
			

			//--(Start)ラベルコントロール設定--
			sc.LabelList = new ColControl[]{
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
				};
			//--(EOE)ラベルコントロール設定--
			

			//--(Start)テキストボックスコントロール設定--
			sc.TextBoxList = new ColControl[]{
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),						
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),		
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),		
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
				};
			//--(EOE)テキストボックスコントロール設定--
			return sc;			
		}

		/// <summary>
		/// 【ホーム】ボタン押下時のアクション。
		/// </summary>
		/// <param name="index">ボタンのインクリメント番号</param>
		/// <returns>次の画面の方向</returns>
		public abstract int btnHome_Click(int index);

		/// <summary>
		/// 【サマリ】ボタン押下時のアクション。
		/// </summary>
		/// <param name="index">ボタンのインクリメント番号</param>
		/// <returns>次の画面の方向</returns>
		public abstract int btnSummary_Click(int index);

		/// <summary>
		/// 【セッティング】ボタン押下時のアクション。
		/// </summary>
		/// <param name="index">ボタンのインクリメント番号</param>
		/// <returns>次の画面の方向</returns>
		public abstract int btnSetting_Click(int index);

		/// <summary>
		/// 【ビュー】ボタン押下時のアクション。
		/// </summary>
		/// <param name="index">ボタンのインクリメント番号</param>
		/// <returns>次の画面の方向</returns>
		public abstract int btnView_Click(int index);

	}
}
