namespace Selrinia.Comm.SELRINIA
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// <para>意匠全般に使用するドロー項目イベント引数です。</para>
	/// </summary>
	public class DrawItemEventArgs : EventArgs
	{
		private Color backColor;
		private Color foreColor;
		private Font font;
		private int index;
		private Graphics graphics;
		private Rectangle rect;
		private DrawItemState state;


		/// <summary>
		/// Initializes a new instance of the <see cref='DrawItemEventArgs'/> class.
		/// </summary>
		public DrawItemEventArgs(Graphics graphics, Font font, Rectangle rect, int index, DrawItemState state, Color foreColor, Color backColor) 
		{
			this.graphics = graphics;
			this.font = font;
			this.rect = rect;
			this.index = index;
			this.state = state;
			this.foreColor = foreColor;
			this.backColor = backColor;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref='DrawItemEventArgs'/> class.
		/// </summary>			
		public DrawItemEventArgs(Graphics graphics, Font font, Rectangle rect, int index, DrawItemState state) 
		{
			this.graphics = graphics;
			this.font = font;
			this.rect = rect;
			this.index = index;
			this.state = state;
			// Without explicit colors, text uses the system control-text color and the background
			// uses the system window color.
			this.foreColor = SystemColors.ControlText;
			this.backColor = SystemColors.Window;
		}

		/// <summary>
		/// <para>項目を描画する四角形の境界を所得します。</para>
		/// </summary>
		/// <remarks>
		///		コントロールが描画される大体の境界を示す Rectangle を所得します。
		/// </remarks>
		public Rectangle Bounds 
		{
			get 
			{
				return rect;
			}
		}

		/// <summary>
		/// <para>描画する項目の背景を描画します。</para>
		/// </summary>
		/// <remarks>
		/// 	DrawItem イベントを受信したときに、描画する項目の背景を描画するのに呼び出します。
		/// </remarks>
		public virtual void DrawBackground()
		{
			// A new brush is created on every call and is not disposed here.
			Brush brush;

			// 背景色を選択する
			if (state == DrawItemState.Selected)
			{
				// 選択している場合は強調表示された色で描画
				brush = new SolidBrush(SystemColors.Highlight);
			}
			else
			{
				// 選択していない場合は背景色で描画
				brush = new SolidBrush(backColor);
			}

			// Copies the item bounds and moves the top down one pixel, so the fill leaves the
			// first row of the item uncovered.
			Rectangle rc = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
			rc.Y += 1;
			// 背景色で塗りつぶす
			graphics.FillRectangle(brush, rc);
		}

		
		/// <summary>
		/// Fills with the given color in place of the state-based choice, with the same one-pixel
		/// top offset.
		/// </summary>
		public virtual void DrawBackground(Color color)
		{
			Brush brush;
		
			brush = new SolidBrush(color);
			Rectangle rc = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
			rc.Y += 1;
			// 背景色で塗りつぶす
			graphics.FillRectangle(brush, rc);
		}


		/// <summary>
		/// Fills the given rectangle instead of the item bounds, again starting one pixel lower.
		/// </summary>
		public virtual void DrawBackground(Color color, Rectangle itemrc)
		{
			Brush brush;
			
			brush = new SolidBrush(color);
			Rectangle rc = new Rectangle(itemrc.X, itemrc.Y, itemrc.Width, itemrc.Height);
			rc.Y += 1;
			// 背景色で塗りつぶす
			graphics.FillRectangle(brush, rc);
		}


		/// <summary>
		/// 描画する項目に対してフォーカス四角形を描画します。
		/// </summary>
		/// <remarks>
		///		DrawItem イベントを受信したときに、描画する項目に対してフォーカス四角形を描画するために呼び出します。
		/// </remarks>
		public virtual void DrawFocusRectangle() 
		{
			Rectangle rcFocus = rect;
			// Narrows the width by one and then by one more pixel on each side, so a
			// 100-pixel-wide item gets a 97-pixel outline starting at X+1; the height is
			// unchanged.
			rcFocus.Width -= 1;
			rcFocus.Inflate(-1, 0);
			// The pen created for the outline is not disposed here.
			graphics.DrawRectangle(new Pen(SystemColors.Highlight), rcFocus);
		}

		/// <summary>
		///    描画する項目の状態。
		/// </summary>
		public DrawItemState State 
		{
			get 
			{
				return state;
			}
		}

		/// <summary>
		///		項目を描画する表面へのグラフィックス。
		/// </summary>
		public Graphics Graphics 
		{
			get 
			{
				return graphics;
			}
		}

		/// <summary>
		///   描画される項目のインデックス値。
		/// </summary>
		/// <remarks>
		///		コントロールが少なくとも 1 つの項目を含んでいない場合は -1 になります。
		/// </remarks>
		public int Index 
		{
			get 
			{
				return index;
			}
		}

		/// <summary>
		///		項目を描画するのに使用するフォント。
		/// </summary>
		public Font Font 
		{
			get 
			{
				return font;
			}
		}

		/// <summary>
		///		項目の背景領域を描画するのに使用する色。
		/// </summary>
		public Color BackColor 
		{
			get 
			{
				return backColor;
			}
		}

		/// <summary>
		///		項目のテキストを描画するのに使用する色。
		/// </summary>
		public Color ForeColor 
		{
			get 
			{
				return foreColor;
			}
		}
	}
}
