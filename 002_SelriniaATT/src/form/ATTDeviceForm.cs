using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using SFCabst = Selrinia.Comm.SFCabst;

namespace Selrinia.ATT.form
{
    /// <summary>
    /// デバイス形名フォームクラス
    /// </summary>
    /// <remarks>
    /// デバイス形名画面を表示する。
    /// </remarks>
    public class ATTDeviceForm : DeviceForm
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ATTDeviceForm() : base()
        {
        }


        /// <summary>
        /// 指定されたフォームを表示する。
        /// </summary>
        public override bool show()
        {
            // Returns true and does no display work of its own.
            return true;
        }

        /// <summary>
        /// 既設定データ取得処理
        /// </summary>
        public override bool collectdata()
        {
            // No device read here; the screen shows nothing taken from the device.
            return false;
        }


        /// <summary>
        /// 画面表示項目名称、表示形式をリソースから取得し、初期化する。
        /// </summary>
        /// 
        /// <return>
        /// True   : 取得したリソースにて、初期化を行った場合
        /// False : 取得したリソースにて、初期化を行わなかった場合
        /// </return>
        public override bool designDisplay()
        {
            // Nothing is initialised from resources on this screen.
            return false;
        }


        /// <summary>
        /// ヘルプボタンクリック時の処理
        /// </summary>
        public override void dispManual()
        {
            //マニュアルファイル取得
            string manualPath = getFilePath(SFCabst.Constant.DEVICE_ATT);
            // Opens the general configuration section of the ATT manual.
            manualShow(manualPath, SFCabst.Constant.MANUAL_CONF);
        }
    }
}
