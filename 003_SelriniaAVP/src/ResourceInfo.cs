/*
 * Chooses the resource base name for the user-interface language, using the language code held in
 * the system parameter table of the shared application context.
 */
namespace Selrinia.AVP
{
	using System;
	using System.Collections;
	using SFCabst = Selrinia.Comm.SFCabst;

	/// <summary>
	/// クラス名：リソース情報                                                                 <br />
	/// クラス概要：リソース情報を管理する                                                     <br />
	/// </summary>
	public class ResourceInfo
	{
		#region Constructor
		/// <summary>
		/// 引数なしのコンストラクタ
		/// </summary>
		public ResourceInfo ()
		{
		}
		#endregion
		
		#region Method
		/// <summary>
		/// リソースファイル名取得処理を行う関数                                                   <br />
		/// 処理概要：言語情報に応じたリソースファイルの名称を返す。                               <br />
		/// 引  数 ：なし                                                                          <br />
		/// 戻り値 ：リソースファイル名                                                            <br />
		/// </summary>
		public static string getResourceName()
		{
			// リソースファイルのファイル名を格納する変数
			string rec_file_name = "";

			//  システムパラメータに保持している言語情報を取得
			Hashtable prmDictionary = (Hashtable)SFCabst.ApplicationContext.GetInstance().getAttribute(SFCabst.Constant.APPLICATION_SYSPRM);
			// The table must hold a string under the language key; if that entry is absent,
			// LangType is null and the Equals call below throws NullReferenceException.
			string LangType = (string)prmDictionary[SFCabst.Constant.SYSPRM_LANG];
			if (LangType.Equals(SFCabst.Constant.PRM_LANG_JP))
			{
				// This is a namespace-qualified base name for a resource set, not a file path.
				rec_file_name = "Selrinia.AVP.AVPResJpn";		//	日本語の場合
			}
			else if (LangType.Equals(SFCabst.Constant.PRM_LANG_US))
			{
				rec_file_name = "Selrinia.AVP.AVPResEng";		//	英語の場合
			}

			// Callers get an empty string when the language code matches neither constant.
			return (rec_file_name);
		}
		#endregion
	}
}
