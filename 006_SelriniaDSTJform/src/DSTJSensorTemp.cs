using Selrinia.Comm.SFCabst;
using Selrinia.GTX.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// センサ温度画面（姉妹機種 GTX の画面を使い、単位系の設定と説明書は DSTJ のもの）
    /// </summary>
    public class DSTJSensorTemp : GTXSensorTemp
    {
        public DSTJSensorTemp()
        {
            unitParam_ = Constant.SYSPRM_UNIT_DSTJ;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            manualShow(getFilePath(Constant.DEVICE_DSTJ), Constant.MANUAL_SENSOR);
        }
    }
}
