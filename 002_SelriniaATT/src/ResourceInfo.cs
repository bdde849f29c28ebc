/*
 * Chooses the ATT string-resource base name from the language in the application's system
 * parameters: Japanese gives ATTResJpn, US gives ATTResEng, and any other value gives an empty
 * name.
 */
using System;
using System.Collections;
using System.Resources;
using Selrinia.Comm;
using Selrinia.Comm.SFCabst;

namespace Selrinia.ATT
{
	public class ResourceInfo
	{
		public ResourceInfo()
		{
		}
		public static string getResourceName()
		{
			string resourceName = "";
			string SrLanguage = "";
			Hashtable syshash = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			SrLanguage = (string)syshash[Constant.SYSPRM_LANG];
			if (SrLanguage.Equals(Constant.PRM_LANG_JP)) 
			{
				resourceName = "Selrinia.ATT.ATTResJpn";
			}
			else if (SrLanguage.Equals(Constant.PRM_LANG_US))
			{
				resourceName = "Selrinia.ATT.ATTResEng";
			}
			return resourceName;
		}
	}
}
