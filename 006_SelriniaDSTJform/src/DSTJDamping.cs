using Selrinia.Comm.SFCabst;
using Selrinia.GTX.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// ダンピング画面（姉妹機種 GTX の画面を使い、説明書は DSTJ のもの）
    /// </summary>
    public class DSTJDamping : GTXDamping
    {
        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            manualShow(getFilePath(Constant.DEVICE_DSTJ), Constant.MANUAL_DAMPING);
        }
    }
}
