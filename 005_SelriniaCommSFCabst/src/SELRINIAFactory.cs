/*
 * Abstract factory for device-specific screens and forms. openPort creates the shared
 * communication stack and opens its serial port; getFactory then reads the connected device's
 * identity, finds it in the application's device table, loads the library named by that entry and
 * creates the first public concrete class there that derives directly from this one, giving it the
 * same stack. Because com_ is static, every factory and the static helpers share one stack, so
 * openPort must run before getFactory, getCardVersion or closePort. Subclasses provide the form
 * getters.
 */
using System;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;

using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// 本体と共通用メソッド。
	/// </summary>
	public abstract class SELRINIAFactory
	{
		/// <summary>
		/// 本体と共通用のフォーム
		/// </summary>
		private FormBase frm_ = null;
		/// <summary>
		/// 通信スタック。
		/// </summary>
		protected static CommunicationStack com_ = null;

		protected string modelName_ = "";

		/// <summary>
		/// 指定のフォーム情報を取得
		/// </summary>
		public FormBase from
		{
			get{return this.frm_;}
		}

		/// <summary>
		/// 通信スタック。
		/// </summary>
		public CommunicationStack ComStack
		{
			// Setting this on any factory replaces the single static stack for all factories.
			set { com_ = value; }
			get { return com_; }
		}

		/// <summary>
		/// 機種名をセットします。
		/// </summary>
		public string ModelName
		{
			set { modelName_ = value; }
			get { return modelName_; }
		}

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public SELRINIAFactory()
		{
		}

		/// <summary>
		/// デバイス固有のメソッドを取得。
		/// </summary>
		/// <returns></returns>
		abstract public FormBase createProduct();

		abstract public SeparateSetting getSummary();
		abstract public SeparateSetting getSeparateSetting();
		abstract public DeviceForm getDeviceForm();
		abstract public FunctionMenu getFunctionMenu();
		abstract public ViewForm getViewForm();
		abstract public StatusForm getStatusForm();
		abstract public CorrectForm getCorrectForm();
		abstract public TwoColumnsForm getTwoColumnsForm();
		abstract public HighPressForm getHighPressForm();
		abstract public WizardController getWizard();
        abstract public ChooseUnit getChooseUint();

		/// <summary>
		/// Deviceを取得する
		/// </summary>
		/// <returns></returns>
		protected static Device getDevice()
		{
			ResourceManager resmng = (ResourceManager)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			Device device = null;

			// Mode starts at -1 for this read; unless the basic read leaves it at 1, the default
			// branch below runs the second read.
			com_.Mode = -1;			
			com_.showProgress(+2);
			com_.Open();

			bool firstLoadFlg = false;			// 初回読み込み有無
			ulong recieveTimeout = 0;

			// If the basic read fails, no device is found, null is returned, and the progress
			// display and stack are still closed below.
			if (com_.readBasicDatabase(true, 1, out recieveTimeout))
			{

				switch (com_.Mode)
				{
					case 1:
						// In mode 1 the second read runs only when ut_readflg is false; otherwise
						// the progress value is advanced and the device counts as loaded.
						if (!com_.db.ut_readflg)
						{
							if (com_.readAltDatabase1(true, 1, out recieveTimeout))
							{
								firstLoadFlg = true;
							}
						}
						else
						{
							com_.setProgressValue();
							firstLoadFlg = true;
						}
						break;

					default:
						if (com_.readAltDatabase1(true,1, out recieveTimeout))
						{
							firstLoadFlg = true;
						}
						break;
				}
			}

			if (firstLoadFlg)
			{
				Hashtable devices = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE);

				// The key is the low four bits of ut as one uppercase hex digit: ut 0x3A gives
				// "A".
				int uti = com_.db.ut & 0xf;
				string key = uti.ToString("X");
				// UTがFの場合はSWバージョンでPTGかGTXを区別する
				if (key.Equals("F") && com_.db.sw_ver >= 0xE0 && com_.db.sw_ver <= 0xef)
				{
					key = "PTG";
				}
				else if (key.Equals("F") && com_.db.sw_ver == 0xdf)
				{
					key = "GTX";
				}

				// An unknown key shows an error message and leaves the device null, so getFactory
				// returns null.
				if (devices.ContainsKey(string.Format(key)))
				{
					device = (Device)devices[key];

					Hashtable ht = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
					string nowLang = "";
					// Without a system parameter table the Japanese description is used.
					if (ht != null)
					{
						nowLang = (string)ht[Constant.SYSPRM_LANG];
					}
					else
					{
						nowLang = Constant.PRM_LANG_JP;
					}
					string devname;

					if (nowLang.Equals(Constant.PRM_LANG_JP))
					{
						devname = device.selriniaDescriptionJp;
					}
					else
					{
						devname = device.selriniaDescription;
					}
					
					SessionContext session = ApplicationContext.GetInstance().getSession();
					session.setAttribute(Constant.SESSION_DEVICE, devname);
					// The model key is stored as it is, for example "PTG" or "A", next to the
					// localized device name.
					session.setAttribute(Constant.SESSION_MODEL, key);

					if(com_.Mode == 1)
					{
						setDeviceDEdb();
					}
				}
				else
				{
					CommonCommand.ErrorMessage(resmng.GetString("00027"),"");
				}

			}

			// Reached on every path that does not throw, so the progress display and the stack are
			// closed whether or not a device was found.
			com_.closeProgress();
			com_.Close();
			
			return device;
		}

		private static void setDeviceDEdb()
		{
			int hdvType = Util.getModel();
			// Copies the DEdb data into the matching device database; a kind not listed here
			// copies nothing.
			if (hdvType == (int)Util.DEVICE_KIND.MAGNEW)
			{
				com_.db.setMAGNEWDatabase(com_.DEdb);
			}
			else if (hdvType == (int)Util.DEVICE_KIND.SCT)
			{
				com_.db.setSCTDatabase(com_.DEdb);
			}
			else if (hdvType == (int)Util.DEVICE_KIND.AVP)
			{
				com_.db.setAVPDatabase(com_.DEdb);
			}
			else if (hdvType == (int)Util.DEVICE_KIND.DSTJ)
			{
				com_.db.setDSTJDatabase(com_.DEdb);
			}
			else if (hdvType == (int)Util.DEVICE_KIND.ATT)
			{
				com_.db.setATTDatabase(com_.DEdb);
			}
			else if (hdvType == (int)Util.DEVICE_KIND.PTG)
			{
				com_.db.setPTGDatabase(com_.DEdb);
			}
			else if (hdvType == (int)Util.DEVICE_KIND.ALTJ)
			{
				com_.db.setALTJDatabase(com_.DEdb);
			}
		}


		/// <summary>
		/// ファクトリを取得し、DLLファイルのロードを行います。
		/// </summary>
		/// <returns></returns>
		static public SELRINIAFactory getFactory()
		{
			String superName = typeof(SELRINIAFactory).FullName;
			String subName = "";

			SELRINIAFactory factory = null;

			// A newly built SfnDatabase is imported before any device data is read.
			com_.db.import(new SfnDatabase(), -1);
			Device device = getDevice();

			if (device != null)
			{
				Type baseType = typeof(SELRINIAFactory);
				Assembly asm = System.Reflection.Assembly.LoadFrom(device.selriniaDll);

				Type[] types = asm.GetTypes();

				foreach (Type t in types)
				{
					// Only direct subclasses count, and the first match in GetTypes order is used.
					if (t.IsClass && t.IsPublic &&
						!t.IsAbstract && baseType.Equals(t.BaseType))
					{
						subName = t.FullName;
						break;
					}
				}

				// The new factory gets the same shared stack that was used to identify the device.
				factory = (SELRINIAFactory)asm.CreateInstance(subName);
				factory.ComStack = com_;
			}

			return factory;
		}

		/// <summary>
		/// ポートをオープンします。
		/// </summary>
		static public void openPort()
		{
			// Each call replaces the static stack, so every factory now uses the new one.
			com_ = new SfnBasic(new SfnDatabase());

			com_.rs232c.Open();
		}

		/// <summary>
		/// ポートをクローズします。
		/// </summary>
		static public void closePort()
		{
			com_.Close();
			com_.rs232c.Close();
		}

		/// <summary>
		/// カード名称情報を取得する
		/// </summary>
		/// <returns>カード名称情報</returns>
		static public string getCardVersion()
		{
			string cardVersion = "";

			// Opens the serial port only if needed and leaves it open afterwards; only the
			// protocol layer is opened and closed around the read.
			if (!(com_.rs232c.IsOpen))
			{
				com_.rs232c.Open();
			}
			com_.Open();
			com_.readCardVersion(out cardVersion);
			com_.Close();

			return cardVersion;
		}
	}
}
