/*
 * Keeps column headers in an untyped list, and adds a shortcut that builds a header from text and
 * width, appends it and returns it.
 */
using System.Windows.Forms;
using System.Collections;

namespace Selrinia.Comm.SELRINIA
{
    /// <summary>
    /// ColumnHeaderCollectionEx の概要の説明です。
    /// </summary>
    public class ColumnHeaderCollectionEx : ArrayList
    {

        public ColumnHeader Add(string text, int width)
        {
            ColumnHeader column = new ColumnHeader();
            column.Text = text;
            column.Width = width;
            this.Add(column);
            return column;
        }
    }
}
