namespace Selrinia.PTG
{
    /// <summary>
    /// Class <c>PTGConstantc</c>
    /// This is Class for Display Name and definition const value in Project.
    /// </summary>
    public class PTGConstant
    {
        //===============================================================================
        // common
        //===============================================================================
        /// <summary>
        /// Item Name For unit in Init file
        /// </summary>
        public static readonly string SYSPRM_UNIT_PTG = "unitPTG";

        //===============================================================================
        // Device
        //===============================================================================
        /// <summary>
        /// Device Name for PTG
        /// </summary>
        public static readonly string DEVICE_PTG = "ptg";

        //===============================================================================
        // Monitor
        //===============================================================================
        /// <summary>
        /// Over Flow display string
        /// </summary>
        public static readonly string OVER_FLOW = "Over Flow";     // Over Flow

    }
}
