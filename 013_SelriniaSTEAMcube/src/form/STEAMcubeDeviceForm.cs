using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.Datalink;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// STEAMcube デバイスフォームクラス。
    /// </summary>
    public class STEAMcubeDeviceForm : DeviceForm
    {
    	/// <summary>
    	/// STEAMcube　デバイスフォームコンストラクタ。
    	/// </summary>
    	public STEAMcubeDeviceForm()
    	{
    	}

        /// <summary>
        /// 表示クラス.
        /// <pre>
        /// STEAMcube用に実装して下さい。
        /// 
        /// 処理方式：
        /// null
        /// </pre>
        /// </summary>
        /// <returns>bool</returns>
        public override bool show()
        {
            // Reports true without displaying anything of its own.
            return true; //		ダミー
        }

        /// <summary>
        /// データ読込ダミー
        /// <pre>
        /// 設定キー不揮発情報受信処理
        /// </pre>
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            // Reads nothing from the device and reports false.
            return false;
        }

        /// <summary>
        /// 不揮発情報表示のデザイン
        /// <pre>
        /// 設定キー不揮発情報表示のデザイン
        /// 処理方式：
        /// 機種固有に実装して下さい。
        /// 表示コントロールコレクションを作成し、印字情報文字配列にセットする。
        /// </pre>
        /// </summary>
        /// <returns>bool</returns>
        public override bool designDisplay()
        {
            // Builds no display controls and reports false.
            return false; //		ダミー
        }
        
        /// <summary>
        /// マニュアル表示.
        /// <pre>
        /// マニュアル表示処理
        /// 
        /// 処理方式：
        /// 設定キーのマニュアル画像を参照する
        /// </pre>
        /// </summary>
        public override void dispManual()
        {
            // 機器に応じたマニュアルを表示する
            string fileName = base.getFilePath(Constant.DEVICE_STEAMcube);
            // Opens the general configuration manual page, not a screen-specific one, because this
            // form stands for the device as a whole.
            base.manualShow(fileName, Constant.MANUAL_CONF);
        }

    }
}
