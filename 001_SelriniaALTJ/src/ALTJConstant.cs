namespace Selrinia.ALTJ
{
    /// <summary>
    /// Class <c>ALTJConstant</c>
    /// This is Class for Display Name and definition const value in Project.
    /// </summary>
    public class ALTJConstant
    {
        //===============================================================================
        // common
        //===============================================================================
        /// <summary>
        /// Item Name For unit in Init file (詳細環境設定 1:JIS, 2:SIA)
        /// </summary>
        public static readonly string SYSPRM_UNIT_ALTJ = "unitALTJ";

        //===============================================================================
        // Device
        //===============================================================================
        /// <summary>
        /// Device Name for ALTJ
        /// </summary>
        public static readonly string DEVICE_ALTJ = "altj";

        //===============================================================================
        // Manual
        //===============================================================================
        /// <summary>
        /// Manual page of the range wizard (図解)
        /// </summary>
        public static readonly string MANUAL_RANGE2 = "018";

        //===============================================================================
        // Monitor
        //===============================================================================
        /// <summary>
        /// Over Flow display string
        /// </summary>
        public static readonly string OVER_FLOW = "Over Flow";     // Over Flow

    }
}
