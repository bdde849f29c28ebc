/*
 * Status screen that reads three status blocks from the device in collectdata, then leaves their
 * interpretation to the database's getStatus, which receives this form.
 */
using System.IO;
using System.Reflection;
using System.Collections;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.SCT.form
{
	public class SCTStatus : StatusForm
	{
        /// <summary>
        /// Directory of the executing assembly's first module, set in the constructor.
        /// </summary>
        private string appDir = "";

      public SCTStatus()
      {
          appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
      }

      public override bool show()
      {
          return false;
      }

      public override bool collectdata()
      {
          bool isCommOk = false;

          isCommOk = readStatus();

          return isCommOk;
      }

      public override ArrayList getStatus()
      {
          SCTDatabase db = (SCTDatabase)ComStack.db;
          return db.getStatus(this);

      }

      public override void dispManual()
      {
          string path = base.getFilePath(SCTConstant.DEVICE_SCT);
          base.manualShow(path, SCTConstant.MANUAL_STATUS);
      }

      /// <summary>
      /// The three reads run in order and stop at the first failure, so success needs all three.
      /// showProgress gets 3, the number of reads, and the progress dialog is closed whatever the
      /// result.
      /// </summary>
      private bool readStatus()
      {
          bool isCommOk = false;
          ulong address;
          SCTCommunication comDp = (SCTCommunication)comStack_;
          comStack_.showProgress(3);
          if (((CommunicationStack)comDp).readStatus(true, 1, out address)
              && comDp.read_second_status(true, 1, out address)
              && comDp.read_third_status(true, 1, out address))
          {
              isCommOk = true;
          }
          comStack_.closeProgress();
          return isCommOk;
      }
    }
}
