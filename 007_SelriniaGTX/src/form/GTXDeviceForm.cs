/*
 * Device-level form for the GTX device: show() returns true, collectdata and designDisplay do no
 * work and return false, and the manual button opens the configuration page of the manual.
 */
using System;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.GTX.form
{
    public class GTXDeviceForm : DeviceForm
    {
        public GTXDeviceForm()
        {
        }

        #region DeviceForm のメンバ

        /// <summary>
        /// Show: デバイスフォームの表示可否
        /// </summary>
        /// <returns>表示可能な場合 true</returns>
        public override bool show()
        {
            return true;
        }

        /// <summary>
        /// collectdata:データ収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            return false;
        }

        /// <summary>
        /// designDisplay: 初期化設定
        /// </summary>
        /// <returns>true：初期化成功、false：初期化失敗</returns>
        public override bool designDisplay()
        {
            return false;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            // The manual file path is looked up for the GTX device and opened at the MANUAL_CONF
            // entry.
            String path = getFilePath(Constant.DEVICE_GTX);
            manualShow(path, Constant.MANUAL_CONF);
        }

        #endregion
    }
}
