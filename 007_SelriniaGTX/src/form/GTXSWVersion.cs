namespace Selrinia.GTX.form
{
	using System.Resources;
	using System.Windows.Forms;
	using Selrinia.Comm.SFCabst;
	using Selrinia.Comm.SFCabst.form;
	using Selrinia.Comm.SFCabst.com;

	/// <summary>
	/// Summary description for GTXSWVersion.
	/// This class is a type of <see cref="Selrinia.Comm.SFCabst.form.SeparateSetting"/>.
	/// </summary>
	/// <seealso cref="Selrinia.Comm.SFCabst.form.SeparateSetting"/>
	public class GTXSWVersion : SeparateSetting
	{
		private const	string	SFCⅢ_COMMON		= "0.30";
		private const	string	SFCⅢ_GTX			= "0.30";

		private ResourceManager rm;
		private ResourceManager rms;

		/// <summary>The constructor</summary>
		public GTXSWVersion()
		{
			rm	= (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			rms	= (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
		}

		/// <summary>is empty</summary>
		public override bool	show()
		{
			return false;
		}

		/// <summary>The function to display the menu.</summary>
		/// <returns></returns>
		/// <param name="index">Button paramiter.The value of 0 is back.</param>
		public override int	cmdButton_Click(int index)
		{
			int retValue = (int)TRI_FORM_RETURN.RET_EXT_OTHER;

			switch (index)
			{
				case 0:
					//parent menu
					prevMenu();
					// Back returns 1 after calling prevMenu. Other indexes return RET_EXT_OTHER.
					retValue = 1; 
					break;
			}

			return retValue;
		}

		/// <summary>is empty</summary>
		public override int	midButton_Click(int index)
		{
			return (int)TRI_FORM_RETURN.RET_EXT_OTHER;
		}

		/// <summary>is empty</summary>
		public override int	midCombobox_Change(int index)
		{
			return (int)TRI_FORM_RETURN.RET_EXT_OTHER;
		}

		/// <summary>is empty</summary>
		public override int	rightButton_Click(int index)
		{
			return  (int)TRI_FORM_RETURN.RET_EXT_OTHER;
		}

		/// <summary>is empty</summary>
		public override int	rightCombobox_Change(int index)
		{
			return (int)TRI_FORM_RETURN.RET_EXT_OTHER;
		}

		/// <summary>communication process of the class</summary>
		/// <returns>true:success,false:fail</returns>
		public override bool	collectdata()
		{
			return collectdata1();
		}

		/// <summary>
		/// communication process of the class:communicate with field device
		/// Description:This function is a function to display a progress bar.
		/// The value of progress bar variable is set with getProgressCount.
		/// </summary>
		/// <returns>true:success,false:fail</returns>
		private bool	collectdata1()
		{
			bool	retValue	= true;
			bool[]	bArry;
			int	intCount;
			GTXDatabase	db	= (GTXDatabase)comStack_.db;
			GTXCommunication	com	= (GTXCommunication)comStack_;

			bArry = new bool[]{db.sw_revision_readflg};

			// The device is queried only when getProgressCount reports outstanding reads. With
			// zero, the cached revision is shown and no progress bar appears.
			if ((intCount = comStack_.getProgressCount(bArry)) > 0 )
			{
				//stack
				comStack_.showProgress(intCount);

				//sw_revision read
				if (!com.read_sw_revision(true, 1, out ulong status))
				{
					retValue = false;
				}

				//stop progress bar
				  comStack_.closeProgress();
			}

			if( retValue )
			{
				DataSet();
				writeLog();
			}
			else
			{
				// A failed read goes back to the parent menu instead of showing stale data.
				prevMenu();
			}

			return retValue;
		}

		/// <summary>The function to display the data from device.</summary>
		private void DataSet()
		{
			GTXDatabase gtx = ((GTXDatabase)comStack_.db);

			setMidLabelCaption(0, gtx.getVersion(gtx.sw_rev) );
			setMidAlign(0, (int)MID.LEFT);
		}

		/// <summary>The function to display the screen.</summary>
		/// <returns>false</returns>
		public override bool	designDisplay()
		{
			//タイトル設定
			title_			= rm.GetString("10069");

			setTitle(0, rm.GetString("10162"));	//DevCommSW
			setMidLabelCaption(0, "");
			setTitle(1, rm.GetString("10163"));	//CommonSW
			// The common software version comes from the shared resource strings, not from the
			// device. The log line reads the same string again rather than the caption.
			setMidLabelCaption(1, rms.GetString("00158"));
			setMidAlign(1, (int)MID.LEFT);
			this.cmdButton_	= new string[]{ rm.GetString("10038"), "", "", "" };

			return false;
		}

		/// <summary>The function to display the manual.</summary>
		public override void	dispManual()
		{
			string	filepath;

			filepath = getFilePath(Constant.DEVICE_GTX);

			manualShow(filepath, Constant.MANUAL_SWVERSION);
		}

		public override int	btnHome_Click(int index)
		{
			return (int)OTHER_FORM_RETURN.RET_EXT;
		}
		public override int	btnSetting_Click(int index)
		{
			return (int)OTHER_FORM_RETURN.RET_EXT;
		}
		public override int	btnSummary_Click(int index)
		{
			return (int)OTHER_FORM_RETURN.RET_EXT;
		}
		public override int	btnView_Click(int index)
		{
			return (int)OTHER_FORM_RETURN.RET_EXT;
		}

		/// <summary>Write it with a log.</summary>
		private void writeLog()
		{
			SessionContext	session	= app_.getSession();
			LogOut			log		= (LogOut)session.getAttribute( Constant.SESSION_LOG_OBJECT );

			string	str;
			str = getTitle(0) + " " + getMidLabelCaption(0) + ", ";
			str = str + getTitle(1) + " " + rms.GetString("00158");

			log.Tag = comStack_.db.id;
			log.write_log(this.Title, str);
		}

		/// <summary>is empty</summary>
		public override void	timerRenew()
		{
		}
	}
}
