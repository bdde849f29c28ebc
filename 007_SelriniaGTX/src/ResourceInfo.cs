/*
 * Maps the system-parameter language to the base name of the embedded GTX resources: Japanese
 * resources for JP and English resources for US.
 */
using Selrinia.Comm.SFCabst;
using System.Collections;
using System.Resources;

namespace Selrinia.GTX
{
    /// <summary>
    /// リソースの情報を返す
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
        /// リソースの名前を返す
        /// </summary>
        public static string getResourceName()
        {
            string resourceName="";
            string language = "";
            Hashtable sysprm =(Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            language = (string)sysprm[Constant.SYSPRM_LANG];            
            // Any other language leaves the name at its initial value.
            if(language.Equals(Constant.PRM_LANG_JP))
            {
                resourceName = "Selrinia.GTX.GTXResJpn";
            }
            else if (language.Equals(Constant.PRM_LANG_US))
            {
                resourceName = "Selrinia.GTX.GTXResEng";
            }
            
            return resourceName;
        }
    }
}
