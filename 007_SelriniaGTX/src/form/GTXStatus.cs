namespace Selrinia.GTX.form
{
	using System.IO;
	using System.Collections;
	using System.Reflection;
	using System.Resources;
	using System.Windows.Forms;
	using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.com;
    using Selrinia.Comm.SFCabst.form;

	/// <summary>
	///This class is a class of the status screen of the GTX. 
	///This class is a type of <see cref="Selrinia.Comm.SFCabst.form.StatusForm"/>.
	/// </summary>
	/// <seealso cref="Selrinia.Comm.SFCabst.form.StatusForm"/>
	public class GTXStatus : StatusForm
	{
		private	string					appDir = "";

		/// <summary>The constructor</summary>
		public GTXStatus()
		{
			// Resolves the folder of the running module once, at construction.
			appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
		}

		/// <summary>is empty</summary>
		public override bool	show()
		{
			// Returning false here leaves all drawing of the status items to the base class. It
			// gets them through getStatus.
			return false;
		}

		/// <summary>communication process of the class</summary>
		public override bool	collectdata()
		{
			bool	retValue = false;

			//read status from field device
			retValue = readStatus();

			return retValue;
		}

		/// <summary>gets the db status</summary>
		/// <returns>The status/alarm items set in the status screen are acquired about devices.</returns>
		public override ArrayList	getStatus()
		{
			GTXDatabase		gtx = ((GTXDatabase)ComStack.db);
			// The status items come from whatever the last readStatus left in the device database.
			return (gtx.getStatus(this));
		}

		/// <summary>The function to display the manual.</summary>
		public override void	dispManual()
		{
			string	filepath;

			filepath = getFilePath(Constant.DEVICE_GTX);

			manualShow(filepath, Constant.MANUAL_STATUS);
		}

		/// <summary>The function to read the status from device.</summary>
		/// <returns></returns>
		private bool	readStatus()
		{
			bool	retValue = false;
			ulong	status;

			comStack_.showProgress(1);

			//read status
			if (comStack_.readStatus(true, 1, out status))
			{
				retValue = true;
			}

			comStack_.closeProgress();

			return retValue;
		}
	}
}
