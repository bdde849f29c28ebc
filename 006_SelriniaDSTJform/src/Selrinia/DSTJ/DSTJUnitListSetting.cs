/*
 * Loads the DSTJ unit lists from an XML file in the current directory into the application
 * context. Load reads the JP and US lists of units and temperature units, then publishes the pair
 * that matches the system language parameter under APPLICATION_UNITS and APPLICATION_TEMP_UNIT.
 * Only one instance may exist, reached through GetInstance.
 */
using System.Collections;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Xml;

namespace Selrinia.DSTJ
{
    public class DSTJUnitListSetting
    {
        /// <summary>
        /// xmlファイル名
        /// </summary>
        private const string XML_FILE_NAME = @"\DSTJUnitList.xml";

        /// <summary>
        /// xmlファイルパス
        /// </summary>
        private string path_ = null;

		private static DSTJUnitListSetting instance_ = null;
        private ApplicationContext app_ = ApplicationContext.GetInstance();

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DSTJUnitListSetting()
        {
            // A second construction throws InvalidOperationException, so callers must go through
            // GetInstance.
            if (instance_ != null) {
                throw new System.InvalidOperationException("インスタンスは既に生成されています。");
            }
            instance_ = this;
            path_ = OperateWindow.getCuurentDirectory();
            path_ += XML_FILE_NAME;
        }

        /// <summary>
        /// シングルトンパターン
        /// </summary>
        /// <returns></returns>
        public static DSTJUnitListSetting GetInstance() {
            if( instance_ == null ) {
                // CreateInstance runs the public constructor, which itself stores the new object
                // in instance_.
                instance_ = (DSTJUnitListSetting)System.Activator.CreateInstance(typeof(DSTJUnitListSetting));
            }
            return instance_;
        }

        /// <summary>
        /// 単位リストの読み込み
        /// </summary>
        public bool Load()
        {
            // 言語情報読込み
            string lang = Constant.PRM_LANG_JP;
            // The language defaults to PRM_LANG_JP when no system parameter table is stored.
            Hashtable sysPrm =
                (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            if(sysPrm != null)
            {
                lang = (string)sysPrm[Constant.SYSPRM_LANG];
            }

            // Lists start empty, so a section missing from the file publishes an empty list.
            ArrayList jpUnitList = new ArrayList();
            ArrayList usUnitList = new ArrayList();
            ArrayList jpTempList = new ArrayList();
            ArrayList usTempList = new ArrayList();

            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external resources referenced by the document are not fetched.
            xmldoc.XmlResolver = null;
            try
            {
                // Any load or parse failure returns false, and the application context is left
                // unchanged.
                xmldoc.Load(path_);
            }
            catch
            {
                return false;
            }
            XmlElement rootEl = xmldoc.DocumentElement;
            // Only direct child elements are examined and unknown names are ignored. A repeated
            // section replaces the earlier one.
            foreach (XmlElement childNode in rootEl.SelectNodes("*")) {
                if(childNode.LocalName.Equals("UnitListJP"))
                {
                    jpUnitList = setUnitList(childNode);
                }
                else if(childNode.LocalName.Equals("UnitListUS"))
                {
                    usUnitList = setUnitList(childNode);
                }
                else if(childNode.LocalName.Equals("UnitTempListJP"))
                {
                    jpTempList = setUnitTempList(childNode);
                }
                else if(childNode.LocalName.Equals("UnitTempListUS"))
                {
                    usTempList = setUnitTempList(childNode);
                }
			}

            //言語情報読込み
            if(sysPrm != null)
            {
                lang = (string)sysPrm[Constant.SYSPRM_LANG];
            }
            // A language other than JP or US publishes nothing, yet Load still returns true.
            if(lang.Equals(Constant.PRM_LANG_JP))
            {
                app_.setAttribute(Constant.APPLICATION_UNITS, jpUnitList);
                app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, jpTempList);
            }
            else if(lang.Equals(Constant.PRM_LANG_US))
            {
                app_.setAttribute(Constant.APPLICATION_UNITS, usUnitList);
                app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, usTempList);
            }

            return true;
        }


        /// <summary>
        /// 単位情報取得
        /// </summary>
        /// <param name="element">エレメント</param>
        /// <returns>単位情報取得</returns>
        private ArrayList setUnitList(XmlElement element)
        {
            ArrayList unitList = new ArrayList();
            Unit unit = null;

            foreach (XmlElement childNode in element.SelectNodes("*")) {
                 XmlAttributeCollection attrColl = (XmlAttributeCollection) childNode.Attributes;

                // Elements whose name attribute is absent or empty are skipped.
                string cName = getAttribute(attrColl, "name");
                //値がない項目は、セットしない
                if (cName != null && cName.Length != 0) {
                    unit = new Unit();
                    unit.selriniaNo = getAttribute(attrColl, "no");
                    unit.selriniaName = getAttribute(attrColl, "name");
                    // MULTIPLIER must be present and parse with the current culture, or
                    // double.Parse throws a FormatException that escapes Load.
                    unit.selriniaMultiplier = double.Parse(getAttribute(attrColl, "MULTIPLIER"));
                    unit.selriniaSubname = getAttribute(attrColl, "subname");
                    unitList.Add(unit);
                }
			}
            return unitList;
        }


        /// <summary>
        /// 温度単位情報取得
        /// </summary>
        /// <param name="element">エレメント</param>
        /// <returns>温度単位情報</returns>
        private ArrayList setUnitTempList(XmlElement element)
        {
            ArrayList unitList = new ArrayList();
            UnitTemp  unit = null;

            foreach (XmlElement childNode in element.SelectNodes("*")) {
                 XmlAttributeCollection attrColl = (XmlAttributeCollection) childNode.Attributes;
                
                string cName = getAttribute(attrColl, "name");
                //値がない項目は、セットしない
                if (cName != null && cName.Length != 0) {
                    unit = new UnitTemp();
                    unit.selriniaNo = getAttribute(attrColl, "no");
                    unit.selriniaName = getAttribute(attrColl, "name");
                    // COEFFICIENT and REVISION must both parse as doubles, under the same rule as
                    // MULTIPLIER.
                    unit.selriniaCoefficient = double.Parse(getAttribute(attrColl, "COEFFICIENT"));
                    unit.selriniaRevision    = double.Parse(getAttribute(attrColl, "REVISION"));
                    unitList.Add(unit);
                }
			}
            return unitList;
        }


        /// <summary>
        /// Returns the attribute's value, or an empty string when GetNamedItem finds nothing and
        /// reading its Value throws.
        /// </summary>
        private string getAttribute(XmlAttributeCollection attrs, string key)
        {
            string ret = "";
            try {
                ret = attrs.GetNamedItem(key).Value;
            }catch ( System.Exception  ) {
				}
            return ret;
        }
	}
}
