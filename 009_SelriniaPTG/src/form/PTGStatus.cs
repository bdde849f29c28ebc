/*
 * Device status screen: collectdata asks the device for its current status through comStack_, and
 * getStatus passes the form to PTGDatabase.getStatus, which builds the status list from the data
 * held in the database.
 */
using System.IO;
using System.Collections;
using System.Reflection;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    public class PTGStatus : StatusForm
    {
        private string appDir = "";

        public PTGStatus()
        {
            // Stores the folder of the running assembly's first module.
            appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
        }

        /// <summary>
        /// 表示処理
        /// </summary>
        /// <returns></returns>
        public override bool show()
        { return false; }

        /// <summary>
        /// データ収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            bool result = false;

            result = readStatus();

            return result;
        }

        /// <summary>
        /// 現在状態取得
        /// </summary>
        /// <returns>現在状態</returns>
        public override ArrayList getStatus()
        {
            PTGDatabase db = (PTGDatabase)this.ComStack.db;
            // The form itself is passed to the database method.
            return db.getStatus(this);
        }

        /// <summary>
        /// マニュアルを表示
        /// </summary>
        public override void dispManual()
        {
            string path = getFilePath(PTGConstant.DEVICE_PTG);
            manualShow(path, Constant.MANUAL_STATUS);
        }

        /// <summary>
        /// データ読込
        /// </summary>
        private bool readStatus()
        {
            ulong code;
            bool result = false;

            comStack_.showProgress(1);
            // A one-step progress display wraps the read; result is true only when the device
            // answered, and the display closes either way.
            if (comStack_.readStatus(true, 1, out code))
            {
                result = true;
            }
            comStack_.closeProgress();

            return result;
        }
    }
}
