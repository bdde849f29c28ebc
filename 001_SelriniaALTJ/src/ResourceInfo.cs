using System;
using System.Collections;
using Selrinia.Comm.SFCabst;

namespace Selrinia.ALTJ
{

    /// <summary>
    /// リソースの情報を取得するクラス。
    /// (言語別、ファームウェア毎に記述)
    /// </summary>
    public class ResourceInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ResourceInfo()
        {

        }

        /// <summary>
        /// リソースで使用するクラス名を取得する
        /// </summary>
        /// <returns>リソースファイル名</returns>
        public static string getResourceName()
        {
            // JP maps to ALTJResJpn, US to ALTJResEng, and any other language to "".
            String resource = "";
            String lang = "";
            Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            lang = (String)sysprm[Constant.SYSPRM_LANG];
            if (lang.Equals(Constant.PRM_LANG_JP))
            {
                resource = "Selrinia.ALTJ.ALTJResJpn";
            }
            else if (lang.Equals(Constant.PRM_LANG_US))
            {
                resource = "Selrinia.ALTJ.ALTJResEng";
            }
            return resource;
        }
    }
}
