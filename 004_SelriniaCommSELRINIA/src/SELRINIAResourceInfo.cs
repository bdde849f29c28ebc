/*
 * Chooses the resource base name for the language stored in the application-wide system parameter
 * table, and falls back to the Japanese resources when that table is absent.
 */
using System;
using System.Resources;
using Selrinia.Comm.SFCabst;

namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// CommPadリソース情報定数
	/// </summary>
	public class SELRINIAResourceInfo {

		/// <summary>
		/// リソース名を取得する。
		/// </summary>
		/// <returns>リソース名</returns>
		public static String getResourceName() {
			// Stays empty if a language is present but equals neither the Japanese nor the US
			// constant, so callers get an empty name in that case.
			String resource ="";

			String language = "";

			//getAttributeメソッドを使用し、システムパラメータを取得
			System.Collections.Hashtable applicationSysPrmCollection = (System.Collections.Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);

			// システムパラメータが存在する場合
			if(applicationSysPrmCollection != null)
			{
				// 言語が日本語の場合、日本語リソース名を取得
				language = (String)applicationSysPrmCollection[Constant.SYSPRM_LANG];
				
				// 日本語
				if (language.Equals(Constant.PRM_LANG_JP)) {
					resource = "Selrinia.Comm.SELRINIA.SELRINIAResJpn";
				// 英語
				} else if(language.Equals(Constant.PRM_LANG_US)){
					resource = "Selrinia.Comm.SELRINIA.SELRINIAResEng";
				}
			}
			// パラメータが存在しない場合、起動時引数が存在しない場合
			else
			{
				// 日本語
				resource = "Selrinia.Comm.SELRINIA.SELRINIAResJpn";
			}	
			
			return resource;
		}
	}
}
