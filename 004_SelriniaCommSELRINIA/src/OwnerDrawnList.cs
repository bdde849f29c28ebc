/*
 * Draws a list by raising DrawItem once for each visible row; the DrawItem handler does all item
 * drawing, and Items is a plain ArrayList that the caller fills. OnPaint works out how many rows
 * fit, shows the vertical scroll bar only when ShowScrollbar is set and the items overflow, and
 * starts drawing at the scroll bar's Value. Setting ItemHeight or ShowScrollbar, resizing and
 * scrolling each invalidate the control, so the next paint recomputes the layout. Changing Items
 * does not invalidate it.
 */
namespace Selrinia.Comm.SELRINIA
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// <para>項目の描画を派生クラスに任せるリストです。</para>
	/// </summary>
	/// <remarks>
	///		項目ごとに OnDrawItem を呼び出します。項目が表示領域に収まらない場合、ShowScrollbar が true ならスクロールバーを表示します。
	/// </remarks>
	public class OwnerDrawnList : Control
	{
		private ArrayList items = new ArrayList();
		private int itemHeight = 10;
		private bool showScrollbar = false;
		private VScrollBar vScroll = new VScrollBar();

		/// <summary>
		///		項目が描画されるときに発生します。
		/// </summary>
		public event DrawItemEventHandler DrawItem;

		public OwnerDrawnList()
		{
			vScroll.Visible = false;
			vScroll.ValueChanged += new EventHandler(this.vScroll_ValueChanged);
			this.Controls.Add(vScroll);
		}

		/// <summary>
		///		リストの項目。
		/// </summary>
		public ArrayList Items
		{
			get
			{
				return items;
			}
		}

		/// <summary>
		///		項目1行の高さ（ピクセル）。
		/// </summary>
		public int ItemHeight
		{
			get
			{
				return itemHeight;
			}
			set
			{
				itemHeight = value;
				this.Invalidate();
			}
		}

		/// <summary>
		///		項目が表示領域に収まらないときにスクロールバーを表示するかどうか。
		/// </summary>
		public bool ShowScrollbar
		{
			get
			{
				return showScrollbar;
			}
			set
			{
				showScrollbar = value;
				this.Invalidate();
			}
		}

		/// <summary>
		///		項目を描画します。DrawItem イベントを発生させます。
		/// </summary>
		protected virtual void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			if (DrawItem != null)
			{
				DrawItem(sender, e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// 表示できる行数を超える場合だけスクロールバーを出す
			int visibleCount = Math.Max(this.ClientSize.Height / itemHeight, 1);
			bool scroll = showScrollbar && items.Count > visibleCount;
			vScroll.Bounds = new Rectangle(this.ClientSize.Width - vScroll.Width, 0, vScroll.Width, this.ClientSize.Height);
			// With LargeChange equal to the visible count, Value can reach at most Maximum -
			// LargeChange + 1. For example, 25 items with 10 visible give Maximum 24 and a top row
			// of at most 15, which shows items 15 to 24.
			vScroll.Maximum = Math.Max(items.Count - 1, 0);
			vScroll.LargeChange = visibleCount;
			vScroll.Visible = scroll;
			// Without the scroll bar, drawing starts at item 0 even if Value was left non-zero.
			int top = scroll ? vScroll.Value : 0;
			int width = scroll ? this.ClientSize.Width - vScroll.Width : this.ClientSize.Width;

			e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
			// Stops at the last item or the bottom edge, whichever comes first; a partly visible
			// last row is still drawn.
			for (int index = top; index < items.Count && (index - top) * itemHeight < this.ClientSize.Height; index++)
			{
				Rectangle rect = new Rectangle(0, (index - top) * itemHeight, width, itemHeight);
				// The index is the item's absolute position in Items, and the state is always
				// None.
				OnDrawItem(this, new DrawItemEventArgs(e.Graphics, this.Font, rect, index, DrawItemState.None, this.ForeColor, this.BackColor));
			}
			base.OnPaint(e);
		}

		protected override void OnResize(EventArgs e)
		{
			this.Invalidate();
			base.OnResize(e);
		}

		private void vScroll_ValueChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}
	}
}
