/*
 * Reads PTGUnitList.xml from the current directory into lists of Unit and UnitTemp entries. It
 * then publishes the pair that matches the language system parameter in the application context,
 * under APPLICATION_UNITS and APPLICATION_TEMP_UNIT. The class is a singleton: the constructor
 * records itself in the static field, and GetInstance constructs only while that field is empty.
 * Nothing is published until Load runs. setUnitList and setUnitTempList turn each list element's
 * children into entries, reading attributes through getAttribute.
 */
using System;
using System.Collections;
using System.Xml;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG
{
    public class PTGUnitListSetting
    {
        private static PTGUnitListSetting instance_ = null;

        /// <summary>  コンフィグXMLファイル名  </summary>
        private const String XML_FILE_NAME = @"\PTGUnitList.xml";

        /// <summary>  コンフィグファイルのパス  </summary>
        private string path_;

        private ApplicationContext app_ = ApplicationContext.GetInstance();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PTGUnitListSetting()
        {
            // Any construction after the first, whether direct or through Activator, throws
            // InvalidOperationException.
            if (instance_ != null)
            {
                throw new InvalidOperationException("インスタンスは既に生成されています。");
            }
            instance_ = this;

            path_ = OperateWindow.getCuurentDirectory();
            path_ += XML_FILE_NAME;
        }

        /// <summary>
        /// インスタンス確認、作成、新規生成したインスタンスを返す
        /// </summary>
        /// <returns></returns>
        public static PTGUnitListSetting GetInstance()
        {
            if (instance_ == null)
            {
                instance_ = (PTGUnitListSetting)Activator.CreateInstance(typeof(PTGUnitListSetting));
            }
            return instance_;
        }


        public bool Load()
        {
            // Japanese is the default when no system parameter table is stored; if the table
            // exists, its language entry replaces the default.
            String PRM_LANG = Constant.PRM_LANG_JP;
            Hashtable teble = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            if (teble != null)
            {
                PRM_LANG = (String)teble[Constant.SYSPRM_LANG];
            }

            ArrayList unitListJP = new ArrayList();
            ArrayList unitListUS = new ArrayList();
            ArrayList unitTempListJP = new ArrayList();
            ArrayList unitTempListUS = new ArrayList();
            
            //ファイルを開き、データを設定する
            XmlDocument xdCnfFile = new XmlDocument();
            // Any failure to read or parse the file makes Load return false before any application
            // attribute is set.
            try
            {
                xdCnfFile.Load(path_);
            }
            catch
            {
                return false;
            }
            XmlElement xeRoot = xdCnfFile.DocumentElement;

            //設定データを生成
            //Unitの単位データを格納
            foreach (XmlElement xeElement in xeRoot.SelectNodes("*"))
            {
                if (xeElement.LocalName.Equals("UnitListJP"))
                {
                    unitListJP = setUnitList(xeElement);
                }
                else if (xeElement.LocalName.Equals("UnitListUS"))
                {
                    unitListUS = setUnitList(xeElement);
                }
                else if (xeElement.LocalName.Equals("UnitTempListJP"))
                {
                    unitTempListJP = setUnitTempList(xeElement);
                }
                else if (xeElement.LocalName.Equals("UnitTempListUS"))
                {
                    unitTempListUS = setUnitTempList(xeElement);
                }
            }

             if (teble != null)
             {
                 PRM_LANG = (String)teble[Constant.SYSPRM_LANG];
             }
             // Only the JP and US lists are published; for any other language nothing is stored,
             // yet Load still returns true.
             if (PRM_LANG.Equals(Constant.PRM_LANG_JP))
             {
               app_.setAttribute(Constant.APPLICATION_UNITS, unitListJP);
               app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, unitTempListJP);
             }
             else if (PRM_LANG.Equals(Constant.PRM_LANG_US))
             {
                 app_.setAttribute(Constant.APPLICATION_UNITS, unitListUS);
                 app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, unitTempListUS);
             }
             return true;

            }
        /// <summary>
        /// Unit群情報を、設定
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private ArrayList setUnitList(XmlElement element)
        {
            ArrayList retList = new ArrayList();
            Unit unit = null;
            foreach (XmlElement child in element.SelectNodes("*"))
            {
                XmlAttributeCollection attrs = child.Attributes;
                // Children whose name attribute is missing or empty are skipped and produce no
                // entry.
                if (getAttribute(attrs, "name") == null)
                {
                    continue;
                }
                else if (getAttribute(attrs, "name").Length == 0)
                {
                    continue;
                }

                unit = new Unit();
                unit.selriniaNo = getAttribute(attrs, "no");
                unit.selriniaName = getAttribute(attrs, "name");
                // MULTIPLIER is parsed with double.Parse under the current culture; if it is
                // missing, getAttribute gives an empty string, the parse throws FormatException,
                // and Load does not catch it.
                unit.selriniaMultiplier = double.Parse(getAttribute(attrs, "MULTIPLIER"));
                unit.selriniaSubname = getAttribute(attrs, "subname");

                retList.Add(unit);
            }
            return retList;
        }

        /// <summary>
        /// UnitTemp群情報を、設定
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private ArrayList setUnitTempList(XmlElement element)
        {
            ArrayList retList = new ArrayList();
            UnitTemp unitTemp = null;
            foreach (XmlElement child in element.SelectNodes("*"))
            {
                XmlAttributeCollection attrs = child.Attributes;
                if (getAttribute(attrs, "name") == null)
                {
                    continue;
                }
                else if (getAttribute(attrs, "name").Length == 0)
                {
                    continue;
                }

                unitTemp = new UnitTemp();
                unitTemp.selriniaNo = getAttribute(attrs, "no");
                unitTemp.selriniaName = getAttribute(attrs, "name");
                // COEFFICIENT and REVISION are required in the same way; an absent or non-numeric
                // value throws out of Load.
                unitTemp.selriniaCoefficient = double.Parse(getAttribute(attrs, "COEFFICIENT"));
                unitTemp.selriniaRevision = double.Parse(getAttribute(attrs, "REVISION"));

                retList.Add(unitTemp);
            }
            return retList;
        }
        /// <summary>
        /// nodeから属性値を取得
        /// </summary>
        /// <param name="attrs"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private String getAttribute(System.Xml.XmlAttributeCollection attrs, String key)
        {
            // The value starts as an empty string. When the key is missing from the node,
            // GetNamedItem returns null and dereferencing it throws, so the catch leaves the empty
            // string instead of raising an exception.
            String val = "";
            try
            {
                val = (attrs.GetNamedItem(key)).Value;
            }
            catch (Exception) { }
            return val;
        }
    }
}
