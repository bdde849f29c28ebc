/*
 * Holds one entry of four values (a string no, a string name, an int code and a double
 * multiplier), each exposed through a plain get/set property over a private field with no checks
 * or conversion.
 */
namespace Selrinia.STEAMcube
{
    /// <summary>
    /// コンボボックスクラス
    /// </summary>
    public class ComboInfo
    {
        /// <summary>
        /// With the parameterless constructor, no and name stay null and code and multiplier stay 0
        /// until their setters are called.
        /// </summary>
        private string no_;
        private string name_;
        private int code_;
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
        /// Multiplier value stored as given; nothing in this class scales or checks it.
        /// </summary>
        private double multiplier_;
        public double multiplier
        {
            get { return multiplier_; }
            set { multiplier_ = value; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ComboInfo()
        {
        }
        /// <summary>
        /// パラメータを指定してコンストラクタ
        /// </summary>
        /// <param name="no"></param>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <param name="multiplier"></param>
        public ComboInfo(string no, string name, int code, double multiplier)
        {
            // The constructor writes the backing fields directly, which gives the same result as
            // the setters because they only store the value.
            this.no_ = no;
            this.name_ = name;
            this.code_ = code;
            this.multiplier_ = multiplier;
        }
    }
}
