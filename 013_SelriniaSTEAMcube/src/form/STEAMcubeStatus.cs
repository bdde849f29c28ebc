namespace Selrinia.STEAMcube.form{

	using System;
	using System.Collections;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;

	using Selrinia.Comm.SFCabst;
	using Selrinia.Comm.SFCabst.com;
	using Selrinia.Comm.SFCabst.form;
	
	/// <summary>
	/// This class provides STEAMcube code-status form.
	/// <p>You can while,refer to the monitor set-up status.</p>
	/// </summary>
	public class STEAMcubeStatus: StatusForm
	{
		/// <summary>
		/// application directory
		/// </summary>
		private string appDir = "";

		/// <summary>
		/// Constractor of STEAMcubeStatus.
		/// </summary>
		public STEAMcubeStatus():base()
		{
			// The application directory is taken from the first module of the running assembly.
			appDir  = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
		}

		
		/// <summary>
		/// The method to need for FormController.
		/// </summary>
		/// <returns>Although False,when it "False"</returns>
		public override bool show()
		{
			return false;
		}

		
		/// <summary>
		/// Method of acquiring data.
		/// </summary>
		/// <returns>False,when it fails</returns>
		public override bool collectdata()
		{
			bool ret = false;
			ret = readStatus();
			return ret;
		}

		/// <summary>
		/// At the time of the status, the method which creates the data which should be displayed.
		/// </summary>
		/// <returns>result.<BR>used by ArrayList when object is STEAMcubeStatus</returns>
		public override ArrayList getStatus()
		{
			STEAMcubeDatabase db_ = (STEAMcubeDatabase)this.ComStack.db;
			return db_.getStatus(this);
		}
		

		/// <summary>
		/// Method of calling manual
		/// </summary>
		public override void dispManual()
		{
			String resDir = this.getFilePath(Constant.DEVICE_STEAMcube);
			manualShow(resDir, Constant.MANUAL_STATUS);
		}
		#region readStatus
		/// <summary>
		/// read command.
		/// </summary>
		/// <returns>result of communication</returns>
		private bool readStatus()
		{
			bool ret = false;
			ulong err;

			STEAMcubeCommunication com_ = (STEAMcubeCommunication)this.comStack_ ;
			// One progress step for each of the three status blocks read below.
			com_.showProgress(3);// status x 3

			// The reads run in order and stop at the first failure, because && does not evaluate
			// the rest; a partial read returns false.
			if(com_.readStatus(true, 1, out err) && com_.read_status2(true, 1, out err) && com_.read_status3(true, 1, out err))
			{
				ret = true;
			}
			com_.closeProgress();
			return ret;
		}
		#endregion
	}
}
