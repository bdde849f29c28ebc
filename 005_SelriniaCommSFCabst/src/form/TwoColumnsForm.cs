/*
 * Abstract base for the two-column output-mode screens. It holds the screen's display state as
 * arrays of ColControl entries and declares the click and function-key handlers that subclasses
 * must implement. The constructor fills every array slot with an empty, hidden entry, so code can
 * index 10 top buttons, 4 command buttons and 4 labels without null checks. prevMenu lets a
 * subclass set the function menu as the next screen in the session.
 */
using System;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// TwoColumnsForm の概要の説明です。
	/// </summary>
	/// <remarks>
	/// ２列表示画面（出力モード）
	/// </remarks>
	public abstract class TwoColumnsForm : FormBase
	{
		/// <summary>
		/// コントロール種別（ColControlの表示位置）
		/// </summary>
		public class constType
		{
			/// <summary>ラベル</summary>
			public const int ctLabel = 0;
			/// <summary>ボタン</summary>
			public const int ctButton = 1;
			/// <summary>値（右寄せ）</summary>
			public const int ctValue = 2;
		}

		public TwoColumnsForm()
		{
			// 10 top buttons, 4 command buttons and 4 labels (label 3 holds the typed value);
			// each starts hidden with an empty caption.
			topButton = new TwoColumnsForm.ColControl[10];
			for (int i = 0; i < topButton.Length; i++)
			{
				// The third argument is stored as Align; here it carries a constType value (button
				// or label), not a text alignment.
				topButton[i] = new TwoColumnsForm.ColControl("", "", constType.ctButton, false, 0, null);
			}
			commandButton = new TwoColumnsForm.ColControl[4];
			for (int i = 0; i < commandButton.Length; i++)
			{
				commandButton[i] = new TwoColumnsForm.ColControl("", "", constType.ctButton, false, 0, null);
			}
			label = new TwoColumnsForm.ColControl[4];
			for (int i = 0; i < label.Length; i++)
			{
				label[i] = new TwoColumnsForm.ColControl("", "", constType.ctLabel, false, 0, null);
			}
		}

		#region プロパティ
		/// <summary>テキストボタンのキャプション文字配列</summary>
		public string[] txtCommandButton
		{
			// The array is stored as given, not copied; txtCommandButton_ stays null until
			// something sets it.
			set{txtCommandButton_=value;}
			get{return txtCommandButton_;}
		}
		/// <summary>上部ボタン</summary>
		public TwoColumnsForm.ColControl[] topButton
		{
			get{return topButton_;}
			// Replacing an array discards the constructor's prefilled entries; nothing here fills
			// null slots in a new array.
			set{topButton_ = value;}
		}
		/// <summary>ラベル</summary>
		public TwoColumnsForm.ColControl[] label
		{
			get{return label_;}
			set{label_ = value;}
		}
		/// <summary>コマンドボタン</summary>
		public TwoColumnsForm.ColControl[] commandButton
		{
			get{return commandButton_;}
			set{commandButton_ = value;}
		}
		#endregion プロパティ

		#region 変数定義
		/// <summary>テキストボタンキャプション文字列</summary>
		protected string[] txtCommandButton_;
		/// <summary>上部ボタンコントロール配列</summary>
		protected TwoColumnsForm.ColControl[] topButton_;
		/// <summary>ラベルコントロール配列</summary>
		protected TwoColumnsForm.ColControl[] label_;
		/// <summary>コマンドボタンコントロール配列</summary>
		protected TwoColumnsForm.ColControl[] commandButton_;
		#endregion 変数定義

		#region abstractメソッド
		/// <summary>上部ボタンクリック時の処理</summary>
		abstract public int btnMenu_Click(int index);
		/// <summary>コマンドボタンクリック時の処理</summary>
		abstract public int btnCommand_Click(int index);
		/// <summary>マニュアル表示 ：　Ｆ１</summary>
		abstract public void dispManual();
		/// <summary>HOMEボタン：　Ｆ２</summary>
		abstract public int btnHome_Click(int index);
		/// <summary>サマリボタン：　Ｆ３</summary>
		abstract public int btnSummary_Click(int index);
		/// <summary>設定ボタン：　Ｆ４</summary>
		abstract public int btnSetting_Click(int index);
		/// <summary>監視ボタン：　Ｆ５</summary>
		abstract public int btnView_Click(int index);
		#endregion abstractメソッド

		/// <summary>
		/// コントロール表示設定クラス
		/// </summary>
		public class ColControl
		{
			/// <summary>表示位置（STRING：ラベル、LABEL1：ボタン、LABEL2：値）</summary>
			public class TYPES
			{
				/// <summary>
				/// These values equal constType's: STRING matches ctLabel, LABEL1 ctButton and
				/// LABEL2 ctValue.
				/// </summary>
				public const int STRING = 0;
				public const int LABEL1 = 1;
				public const int LABEL2 = 2;
			}
			/// <summary>ボタン種別</summary>
			public enum ButtonType
			{
				BUTTON_NORMAL = 0,
				BUTTON_INFO = 1,
				BUTTON_COMMAND = 2,
			}
			/// <summary>ラベル種別（表示位置）</summary>
			public enum LampType
			{
				LAMP_NORMAL = 0,
				/// <summary>
				/// There is no lamp value 1; LAMP_INFO is 2.
				/// </summary>
				LAMP_INFO = 2,
			}

			private string caption_;	// キャプション
			private int align_;			// テキスト位置
			private String value_;		// 値
			private bool visible_;		// 表示フラグ
			private int listindex_;		// リストのインデックス
			private String[] listItem_;	// リストの選択肢
			/// <summary>コンストラクタ</summary>
			/// <param name="caption">キャプション</param>
			/// <param name="val">コントロール値</param>
			/// <param name="align">コントロール表示位置</param>
			/// <param name="visible">コントロールの表示非表示</param>
			/// <param name="listindex">リストのインデックス：　通常は0</param>
			/// <param name="items">リストのアイテム配列</param>
			public ColControl(string caption, string val, int align, bool visible = true, int listindex = 0, string[] items = null)
			{
				// The defaults are visible true, listindex 0 and items null; listindex_ and
				// listItem_ have no property on this class.
				this.caption_ = caption;
				this.align_ = align;
				this.value_ = val;
				this.visible_ = visible;
				this.listindex_ = listindex;
				this.listItem_ = items;
			}
			#region プロパティ
			/// <summary>キャプション</summary>
			public string Caption
			{
				get{return caption_;}
				set{caption_ = value;}
			}
			/// <summary>値</summary>
			public string Value
			{
				get{return value_;}
				// Value may be null; nothing here substitutes a default.
				set{value_ = value;}
			}
			/// <summary>表示位置</summary>
			public int Align
			{
				get{return align_;}
				set{align_ = value;}
			}
			/// <summary>表示非表示</summary>
			public bool Visible
			{
				get{return visible_;}
				set{visible_ = value;}
			}
			#endregion プロパティ
		}

		/// <summary>
		/// 次に表示する画面としてファンクションメニューを指定する
		/// </summary>
		protected void prevMenu()
		{
			// Only sets SESSION_NEXT_DISPLAY to the function menu in the current session; this
			// method closes nothing.
			SessionContext sessionContext = app_.getSession();
			sessionContext.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextFunctionMenu);
		}
	}
}
