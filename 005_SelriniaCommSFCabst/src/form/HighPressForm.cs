/*
 * Abstract base for a screen that keeps block states as three two-element ColControl arrays: top
 * buttons, labels and radio buttons. The constructor presets each element with empty caption and
 * value, align 1, hidden and unchecked. Callers read or replace the arrays through properties, and
 * subclasses implement the menu-button and radio-change handlers and the manual display.
 */
using System.Resources;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// HighPressForm の概要の説明です。
	/// </summary>
	public abstract class HighPressForm : FormBase
	{
		/// <summary>
		/// ﾌﾞﾛｯｸ状態を保持するｸﾗｽです。
		/// </summary>
		public class ColControl
		{
			private string caption_;
			private int    align_;
			private string value_;
			private bool   visible_;
			private bool   check_;

			/// <summary>
			/// The argument order differs from the field order: the value is second and the align
			/// is third.
			/// </summary>
			public ColControl(string caption , string val , int align , bool visible , bool check )
			{
				caption_    = caption ;
				align_      = align ;
				value_      = val ;
				visible_    = visible ;
				check_      = check ;
			}

			//ﾌﾟﾛﾊﾟﾃｨｱｸｾｻ

			/// <summary>
			/// Captionプロパティです。
			/// </summary>
			public string Caption
			{
				get{return caption_;}
				set{caption_ = value;}
			}
			
			/// <summary>
			/// Valueプロパティです。
			/// </summary>
			public string Value
			{
				get{return value_;}
				set{value_ = value;}
			}
			
			/// <summary>
			/// Alignプロパティです。
			/// </summary>
			public int Align
			{
				get{return align_;}
				set{align_ = value;}
			}

			/// <summary>
			/// Visibleプロパティです。
			/// </summary>
			public bool Visible
			{
				get{return visible_;}
				set{visible_ = value;}
			}
			/// <summary>
			/// Checkプロパティです。
			/// </summary>
			public bool Check
			{
				get{return check_;}
				set{check_ = value;}
			}

		} //~ColControl

		/// <summary>
		/// The properties return the stored arrays themselves, so changing an element through a
		/// property changes this form's state.
		/// </summary>
		protected HighPressForm.ColControl[] topButton_;

		protected HighPressForm.ColControl[] label_;

		protected HighPressForm.ColControl[] radioButton_;

		/// <summary>
		/// topButtonプロパティです。
		/// </summary>
		public HighPressForm.ColControl[] topButton
		{
			get{return topButton_;}
			set{topButton_ = value;}
		}

		/// <summary>
		/// labelプロパティです。
		/// </summary>
		public HighPressForm.ColControl[] label
		{
			get{return label_;}
			set{label_ = value;}
		}
			
		/// <summary>
		/// radioButtonプロパティです。
		/// </summary>
		public HighPressForm.ColControl[] radioButton
		{
			get{return radioButton_;}
			set{radioButton_ = value;}
		}
			

		/// <summary>
		/// constructor(設定・処理開始ボタン、現在値表示)
		/// </summary>
		public HighPressForm()
		{
			// 設定ボタン初期値
            HighPressForm.ColControl[] lst = new HighPressForm.ColControl[2];
			// Each slot gets its own instance, so changing one block's state leaves the others
			// unchanged.
			lst[0] = new HighPressForm.ColControl( "" , "" , 1 , false , false );
			lst[1] = new HighPressForm.ColControl( "" , "" , 1 , false , false );
            // All three arrays are set through their properties, so every array has exactly two
            // elements before any subclass code runs.
            topButton = lst;
			// 設定ボタン/現在値表示
			lst = new HighPressForm.ColControl[2];
			lst[0] = new HighPressForm.ColControl( "" , "" , 1 , false , false );
			lst[1] = new HighPressForm.ColControl( "" , "" , 1 , false , false );
            label = lst;
        	// 現在値表示/筆記値表示
			lst = new HighPressForm.ColControl[2];
			lst[0] = new HighPressForm.ColControl( "" , "" , 1 , false , false );
			lst[1] = new HighPressForm.ColControl( "" , "" , 1 , false , false );
            radioButton = lst;
		} //New

		/// <summary>
		/// 画面No10のボタン動作のスレッド化
		/// </summary>
		/// <param name="index">イベントボタンIndex</param>
		/// <returns></returns>
		public abstract int btnMenu_Click(int index);

		/// <summary>
		/// 画面No10の設定ボタン動作のスレッド化
		/// </summary>
		/// <param name="index">イベントボタンIndex</param>
		/// <returns></returns>
		public abstract int rdoTankPos_CheckedChanged(int index);

		/// <summary>
		/// マニュアル表示メソッドです。
		/// </summary>
		public abstract void dispManual();
	}
}
