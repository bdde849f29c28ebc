/*
 * Describes one row or cell for CustomListView: its text, its background and text colours, and a
 * list of subitems that the drawer casts back to ListViewItemEx and shows in the columns after the
 * first.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace Selrinia.Comm.SELRINIA
{
    /// <summary>
    /// ListViewItemEx の概要の説明です。
    /// </summary>
    public class ListViewItemEx
    {
        private string text = "";
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
        /// <summary>
        /// Rows default to white behind black text unless a caller sets the colours.
        /// </summary>
        private Color backColor = Color.White;
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }
        private Color foreColor = Color.Black;
        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
            }
        }
        /// <summary>
        /// The property gives out the same list it holds, so callers fill it in place; its order
        /// decides which column each subitem lands in.
        /// </summary>
        private ArrayList subItems = new ArrayList();
        public ArrayList SubItems
        {
            get
            {
                return subItems;
            }
        }
    }
}
