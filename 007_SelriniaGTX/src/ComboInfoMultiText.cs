/*
 * Extends the combo box entry with a list of description texts. The list is created with the
 * object and has no setter, so callers fill that same list in place.
 */
using System.Collections;

namespace Selrinia.GTX
{
    /// <summary>
    /// 説明テキストを複数持つコンボボックスクラス
    /// </summary>
    public class ComboInfoMultiText : ComboInfo
    {
        private ArrayList textList_ = new ArrayList();

        /// <summary>
        /// テキスト一覧
        /// </summary>
        public ArrayList TextList
        {
            get { return textList_; }
        }
    }
}
