/*
 * Builds a sorted list of distinct device descriptions from the device table stored in the
 * application context, using the Japanese text when the language is null or matches the Japanese
 * code ignoring case.
 */
using System;
using Selrinia.Comm;
using System.Collections;

namespace Selrinia.Comm.SFCabst
{
	public class DeviceList
	{
		protected DeviceList(){}

		public static ArrayList getDeviceList(string lang)
		{
			ArrayList retVal = new ArrayList();

			// 重複する名称は省いておきます。
			Hashtable lst = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_DEVICE);
			foreach (string key in lst.Keys)
			{
				string adddev = "";

				if (lang == null || lang.ToUpper().Equals(Constant.PRM_LANG_JP.ToUpper()))
				{
					adddev = ((Device)lst[key]).selriniaDescriptionJp;
				}
				else
				{
					adddev = ((Device)lst[key]).selriniaDescription;
				}

				// Contains compares string values, so devices that share a description appear
				// once.
				if (!retVal.Contains(adddev))
				{
					retVal.Add(adddev);
				}
			}

			retVal.Sort();

			return retVal;
		}
	}
}
