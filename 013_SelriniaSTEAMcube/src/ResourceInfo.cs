/*
 * Maps the language system parameter to the base name of the STEAMcube resource set: the JP
 * constant selects Japanese and the US constant English. STEAMcubeFactory.createProduct passes the
 * result to a ResourceManager over its own assembly.
 */
using System;
using System.Collections;
using Selrinia.Comm.SFCabst;

namespace Selrinia.Comm.SFCabst.util
{
    /// <summary>
    /// リソースの情報を取得するクラス。
    /// (言語別、STEAMcube用)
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
                resource = "Selrinia.STEAMcube.STEAMcubeResJpn";
            }
            else if (lang.Equals(Constant.PRM_LANG_US))
            {
                resource = "Selrinia.STEAMcube.STEAMcubeResEng";
            }
            return resource;
        }
    }
}
