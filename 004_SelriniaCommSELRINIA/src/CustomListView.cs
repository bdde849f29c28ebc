/*
 * Draws each row of a list with several columns. Widths come from its own header list, and colors
 * from each row's ListViewItemEx. The first column shows the item's text. Each later column shows
 * the matching subitem's text on the subitem's own background, with a vertical separator line at
 * the column's left edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selrinia.Comm.SELRINIA
{
    /// <summary>
    /// CustomListView の概要の説明です。
    /// </summary>
    public class CustomListView : OwnerDrawnList
    {
        /// <summary>
        /// Separate from any header list the base class may have; OnDrawItem reads the count and
        /// widths only from here.
        /// </summary>
        private ColumnHeaderCollectionEx columns;
        public ColumnHeaderCollectionEx Columns
        {
            get
            {
                return columns;
            }
        }

        public CustomListView()
        {
            columns = new ColumnHeaderCollectionEx();
            this.ShowScrollbar = true;
            this.ForeColor = Color.Black;
            Graphics graphics = this.CreateGraphics();
            // Row height is the larger of the measured "A" height (truncated) and the current
            // height, plus 4: a measured 13.6 against 12 gives 17.
            this.ItemHeight = Math.Max((int)graphics.MeasureString("A", this.Font).Height, this.ItemHeight) + 4;
            graphics.Dispose();
        }

        /// <summary>
        /// Clears the columns along with the items, so headers must be added again before any row
        /// draws.
        /// </summary>
        public void Clear()
        {
            this.Items.Clear();
            this.Columns.Clear();
        }

        protected override void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            Brush textBrush;
            Pen linePen = new Pen(Color.Black);
            int x = 0;
            int top = e.Bounds.Y;
            Rectangle rect = e.Bounds;
            ListViewItemEx item = (ListViewItemEx)this.Items[e.Index];
            textBrush = new SolidBrush(item.ForeColor);
            // With no columns the row is left undrawn, not even its background.
            if (columns.Count == 0)
            {
                return;
            }
            ColumnHeader column = (ColumnHeader)columns[0];
            e.DrawBackground(item.BackColor, rect);
            // x is where the second column starts: the first column's width minus 2.
            x = column.Width - 2;
            rect.X += 2;
            rect.Y += 2;
            e.Graphics.DrawString(item.Text, e.Font, textBrush, rect);

            int index;
            string subText;
            ListViewItemEx subItem;
            for (index = 1; index < columns.Count; index++)
            {
                column = (ColumnHeader)columns[index];
                subText = "";
                rect.Y = top;
                // Column n takes SubItems[n-1]. If there are too few subitems, the text is empty,
                // the previous brush is reused and no background is drawn.
                if (item.SubItems.Count >= index)
                {
                    // Each subitem must be a ListViewItemEx, or the cast throws.
                    subItem = (ListViewItemEx)item.SubItems[index - 1];
                    subText = subItem.Text;
                    textBrush = new SolidBrush(subItem.ForeColor);
                    rect.Width = column.Width;
                    rect.X = x;
                    e.DrawBackground(subItem.BackColor, rect);
                }
                rect.Width = column.Width - 2;
                rect.X = x + 2;
                rect.Y += 2;
                e.Graphics.DrawString(subText, e.Font, textBrush, rect);
                e.Graphics.DrawLine(linePen, x, rect.Top - 2, x, rect.Bottom);
                // Advances by the column width minus 2, so widths 60 and 40 put columns 1 and 2 at
                // x = 58 and 96.
                x += rect.Width;
            }
            base.OnDrawItem(sender, e);
            textBrush.Dispose();
            linePen.Dispose();
        }

        /// <summary>
        /// Returns the colour of the top-left pixel of a bitmap copy of the image.
        /// </summary>
        private Color BackgroundImageColor(Image image)
        {
            Bitmap bitmap = new Bitmap(image);
            Color color = bitmap.GetPixel(0, 0);
            return color;
        }
    }
}
