/*
 * Maps the language system parameter to the base name of the SLX resource set for a
 * ResourceManager. The JP constant selects the Japanese set and the US constant the English set;
 * any other value leaves resource at its initial value.
 */
using System;
using System.Collections;
using Selrinia.Comm.SFCabst;

namespace Selrinia.SLX
{
    /// <summary>
    /// リソースの情報を取得するクラス。
    /// </summary>
    public class ResourceInfo
    {
        /// <summary>
        /// リソースで使用するクラス名を取得する
        /// </summary>
        /// <returns>リソースファイル名</returns>
        public static string getResourceName()
        {
            String resource = "";
            Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            // The language entry must be present in the parameter table, because Equals is called
            // on it.
            String lang = (String)sysprm[Constant.SYSPRM_LANG];
            if (lang.Equals(Constant.PRM_LANG_JP))
            {
                resource = "Selrinia.SLX.SLXResJpn";
            }
            else if (lang.Equals(Constant.PRM_LANG_US))
            {
                resource = "Selrinia.SLX.SLXResEng";
            }
            return resource;
        }
    }
}
