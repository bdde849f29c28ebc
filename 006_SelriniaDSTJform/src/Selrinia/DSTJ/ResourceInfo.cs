/*
 * Chooses the resource base name from the language in the system parameters: the Japanese or
 * English name, or an empty string for any other language value.
 */
using System.Collections;
using Selrinia.Comm.SFCabst;

namespace Selrinia.DSTJ
{
	/// <summary>
	/// リソースの情報を返す
	/// </summary>
	public class ResourceInfo
	{
		/// <summary>
		/// リソースの名前を返す
		/// </summary>
		public static string getResourceName()
		{
			string resourceName = "";
			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			string language = (string)sysprm[Constant.SYSPRM_LANG];
			if (language.Equals(Constant.PRM_LANG_JP))
			{
				resourceName = "Selrinia.DSTJ.DSTJResJpn";
			}
			else if (language.Equals(Constant.PRM_LANG_US))
			{
				resourceName = "Selrinia.DSTJ.DSTJResEng";
			}
			return resourceName;
		}
	}
}
