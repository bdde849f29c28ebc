/*
 * Maps the language stored in the application's system-parameter table to the base name of a
 * resource set, so callers can build a resource manager for that language.
 */
using System;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Collections;
using System.Windows.Forms;


namespace Selrinia.SCT
{
	/// <summary>
	/// 言語に応じたリソース名を提供します。
	/// </summary>
	public class ResourceInfo
	{
		public ResourceInfo(){}

		// **********************************************************************
		// メソッド名称	：リソース名を取得する
		// 処理概要		：リソース名を返す
		// **********************************************************************
		public static string getResourceName()
		{
			string resName = "";

			//---------------------------------
			// 言語の取得
			//---------------------------------
			string lang = "";
			Selrinia.Comm.SFCabst.ApplicationContext acontext = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
			Hashtable prm = (Hashtable)acontext.getAttribute(Constant.APPLICATION_SYSPRM);
			lang = (string)prm[Constant.SYSPRM_LANG];
			if(lang.Equals(Constant.PRM_LANG_JP))
			{
				// These are fully qualified resource base names in the Selrinia.SCT namespace.
				resName = "Selrinia.SCT.SCTResJpn";
			}
			else if(lang.Equals(Constant.PRM_LANG_US))
			{
				resName = "Selrinia.SCT.SCTResEng";
			}
			// When the language matches neither the Japanese nor the US constant, resName stays
			// empty and the empty string is returned.
			return resName;
		}
	}
}
