/*
 * Holds one combo box entry: a number and a short name as strings, a function code and a
 * multiplier. Each value sits in a private field behind a plain get/set property with no checks,
 * so the strings stay null and the numbers stay zero until they are set.
 */
namespace Selrinia.GTX
{
    /// <summary>
    /// コンボボックスクラス
    /// </summary>
    public class ComboInfo
    {
        private string no_;
        private string name_;
        private int code_;
        private double multiplier_;

        /// <summary>
        /// No
        /// </summary>
        public string no
        {
            set { no_ = value; }
            get { return no_; }
        }

        /// <summary>
        /// 略号
        /// </summary>
        public string name
        {
            set { name_ = value; }
            get { return name_; }
        }

        /// <summary>
        /// 機能コード
        /// </summary>
        public int code
        {
            set { code_ = value; }
            get { return code_; }
        }

        /// <summary>
        /// 倍率
        /// </summary>
        public double multiplier
        {
            set { multiplier_ = value; }
            get { return multiplier_; }
        }
    }
}
