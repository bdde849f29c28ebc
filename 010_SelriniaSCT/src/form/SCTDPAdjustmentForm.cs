/*
 * Serves as an abstract base for adjustment screens. It keeps a float input and output value
 * behind public read/write properties. Subclasses must implement the declared handlers for the
 * home, summary, setting and view buttons, and for clearing calibration mode. GetInstance builds a
 * fixed screen layout and shares no state with the handlers or the two values.
 */
namespace Selrinia.SCT.form
{
	/// <summary>
	/// SCTDPAdjustmentForm の概要の説明です。
	/// </summary>
	public abstract class SCTDPAdjustmentForm : SCTForm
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
		/// Reads and writes input_ directly with no range check or conversion, so any float, NaN
		/// included, is stored as given.
		/// </summary>
		public float Input{			
			get{
				return this.input_;
			}
			set{
				this.input_ = value;
			}
		}

		/// <summary>
		/// Uses the same pass-through pattern as Input, over output_; nothing in this class derives
		/// output_ from input_.
		/// </summary>
		public float Output{			
			get{
				return this.output_;
			}
			set{
				this.output_ = value;
			}
		}
		/// <summary>
		/// ボタン（ホーム）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常、2：ウィザード起動</returns>
		public abstract int btnHome_Click(int index);

		/// <summary>
		/// ボタン（サマリ）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常</returns>
		public abstract int btnSummary_Click(int index);

		/// <summary>
		/// ボタン（セッティング機能選択）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常</returns>
		public abstract int btnSetting_Click(int index);

		/// <summary>
		/// ボタン（表示機能選択）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常</returns>
		public abstract int btnView_Click(int index);

		/// <summary>
		/// キャリブレーションモードを解除
		/// </summary>
		/// <returns></returns>
		public abstract int clearCalibMode();
		/// <summary>
		/// Does nothing, so input_ and output_ start at 0.0f until a caller or subclass sets them.
		/// </summary>
		public SCTDPAdjustmentForm()
		{
		}

		/// <summary>
		/// フォーム情報を取得します。
		/// </summary>
		/// <returns>フォーム情報</returns>
		public SCTForm.ScreenControl GetInstance()
		{
			// Builds a new object on each call, so changing a returned list does not affect later
			// calls.
			SCTForm.ScreenControl screenSetting = new SCTForm.ScreenControl();

			// Every entry in the three arrays is built from identical constructor arguments, so
			// entries differ only by their index.
			screenSetting.ButtonList = new SCTForm.ColControl[]
			{
				new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""	//定型文字列
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
									
			};	
		
			// Holds nine label entries.
			screenSetting.LabelList = new SCTForm.ColControl[]
			{	//マスタボタン横ラベル(必要なし)
				new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""	//定型文字列
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
			};

			// Holds three command-button entries.
			screenSetting.CmdButtonList = new SCTForm.ColControl[]
			{				
				new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
				,new SCTForm.ColControl(false,true,0,"",0,null,false,"1",
				"","","",""
				,0.0f
				)
			};

			return screenSetting;
		}
	}
}
