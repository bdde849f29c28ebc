/*
 * Holds one combination entry as four read/write values: two strings, an integer code and a double
 * multiplier, each property reading or writing its private backing field. The parameterless
 * constructor leaves the strings null and the numbers zero, while the four-argument constructor
 * fills every field in one step.
 */
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.MAGNEW
{
    /// <summary>
    /// The is order combination when output.
    /// </summary>
    public class ComboInfo
    {
        private string no_;

        public string no
        {
            get { return no_; }
            set { no_ = value; }
        }

        private string name_;

        public string name
        {
            get { return name_; }
            set { name_ = value; }
        }

        private int code_;

        public int code
        {
            get { return code_; }
            set { code_ = value; }
        }

        private double multiplier_;

        public double multiplier
        {
            get { return multiplier_; }
            set { multiplier_ = value; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public ComboInfo()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name='no'>combination No.</param>
        /// <param name='name'>combination name</param>
        /// <param name='code'>combination code</param>
        public ComboInfo(string no, string name, int code, double multiplier)
        {
            // Values are stored as passed, with no null or range checks, so a null no or name
            // stays null.
            no_ = no;
            name_ = name;
            code_ = code;
            multiplier_ = multiplier;
        }
    }
}
