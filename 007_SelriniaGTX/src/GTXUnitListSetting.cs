/*
 * Reads GTXUnitList.xml from the program's current directory and turns each known top-level
 * element into an ArrayList of Unit, UnitTemp, ComboInfo or ComboInfoMultiText entries. It then
 * publishes these lists as application attributes. Five list kinds come in JP and US versions, and
 * only the pair matching the system-parameter language is published. The other lists are published
 * whatever the language. The class is a single instance held in the static instance_, which
 * GetInstance creates on first use. Load returns false without touching any attribute when the
 * file cannot be read.
 */
using System;
using System.Collections;
using System.Xml;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX
{
	/// <summary>
	/// GTXUnitListSetting の概要の説明です。
	/// </summary>
	public class GTXUnitListSetting
	{
        /// <summary>
        /// The name carries its own leading backslash because it is appended directly to the
        /// directory string returned at startup.
        /// </summary>
        private const string XML_FILE_NAME = "\\GTXUnitList.xml";

        /// <summary>
        /// Full file path, fixed in the constructor; Load reads from it on every call.
        /// </summary>
        private string path_ = null;
        private ApplicationContext app_ = ApplicationContext.GetInstance();

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GTXUnitListSetting()
        {
            // インスタンスが既に存在していたら例外送出
            if (GTXUnitListSetting.instance_ != null)
            {
                // A second construction fails with InvalidOperationException, so other code should
                // obtain the object through GetInstance.
                throw new InvalidOperationException("インスタンスは既に生成されています。");
            }

            // staticなデータ領域にインスタンスの先頭アドレスを記録
            GTXUnitListSetting.instance_ = this;

            //実行パスを取得
            this.path_ = OperateWindow.getCuurentDirectory();
            this.path_ += XML_FILE_NAME;
        }


        /// <summary>
		/// インスタンスを返す
		/// </summary>
        public static GTXUnitListSetting GetInstance()
        {
            // まだ生成されていなかったら生成する
            if (GTXUnitListSetting.instance_ == null)
            {
                // Activator.CreateInstance runs the public constructor, which already stores the
                // new object in instance_; this assignment stores the same object again.
                GTXUnitListSetting.instance_ = (GTXUnitListSetting)System.Activator.CreateInstance(typeof(GTXUnitListSetting));
            }

            return GTXUnitListSetting.instance_;
        }
        #endregion

        #region XMLロード
        /// <summary>
        /// XMLロード
        /// </summary>
        public bool Load()
        {
            // Japanese is the default when no system parameters have been stored in the
            // application context.
            string lang = Constant.PRM_LANG_JP;
            Hashtable wkSysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            if (wkSysprm != null)
            {
                lang = (string)wkSysprm[Constant.SYSPRM_LANG];
            }
            // Each list starts empty, so an element missing from the file publishes an empty list
            // under its key instead of keeping an earlier value.
            ArrayList unitSelriniaListJP = new ArrayList();
            ArrayList unitSelriniaListUS = new ArrayList();
            ArrayList unitTempSelriniaListJP = new ArrayList();
            ArrayList unitTempSelriniaListUS = new ArrayList();
            ArrayList exponentSelriniaList = new ArrayList();
            ArrayList actualPressUnitList = new ArrayList();
            ArrayList responseTimeSelriniaListJP = new ArrayList();
            ArrayList responseTimeSelriniaListUS = new ArrayList();
            ArrayList engineeringUnitSelriniaList = new ArrayList();
            ArrayList flowUnitSelriniaList = new ArrayList();
            ArrayList outputAlarmSelriniaListJP = new ArrayList();
            ArrayList outputAlarmSelriniaListUS = new ArrayList();
            ArrayList validForContactOutput = new ArrayList();
            ArrayList contactOutputDirection = new ArrayList();
            ArrayList contactOutputStatus = new ArrayList();
            ArrayList writeProtect = new ArrayList();
            ArrayList writeProtectUS = new ArrayList();
            XmlDocument doc = new XmlDocument();
            try
            {
                // Any failure while loading, such as a missing file or malformed XML, returns
                // false before any attribute is set.
                doc.Load(this.path_);
            }
            catch
            {
                return false;
            }

            XmlElement root = doc.DocumentElement;
            // Only element children are visited, so comments or text nodes are skipped;
            // unknown element names are ignored.
            foreach (XmlElement node in root.SelectNodes("*"))
            {
                //単位　日本
                if (node.LocalName.Equals("UnitListJP"))
                {
                    // If an element name appears twice, the later element's list replaces the
                    // earlier one.
                    unitSelriniaListJP = this.setUnitList(node);
                }
                //単位　英語
                else if (node.LocalName.Equals("UnitListUS"))
                {
                    unitSelriniaListUS = this.setUnitList(node);
                }
                //温度単位　日本
                else if (node.LocalName.Equals("UnitTempListJP"))
                {
                    // Temperature units are parsed with their own reader because their entries
                    // carry COEFFICIENT and REVISION instead of a multiplier.
                    unitTempSelriniaListJP = this.setUnitTempList(node);
                }
                //温度単位単位　英語
                else if (node.LocalName.Equals("UnitTempListUS"))
                {
                    unitTempSelriniaListUS = this.setUnitTempList(node);
                }
                //指数
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_EXPONENT))
                {
                    exponentSelriniaList = this.setComboList(node);
                }
                //Actual Press Unit
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_ACTUAL_PRESS_UNIT))
                {
                    actualPressUnitList = this.setComboList(node);
                }
                //応答時間　日本
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_RESPONSE_TIME_JP))
                {
                    // Response times use the multi-text reader, so each entry can also hold a list
                    // of Text strings.
                    responseTimeSelriniaListJP = this.setComboListMultiText(node);
                }
                //応答時間　英語
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_RESPONSE_TIME_US))
                {
                    responseTimeSelriniaListUS = this.setComboListMultiText(node);
                }
                //Engineering Unit
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_ENGINEERING_UNIT))
                {
                    engineeringUnitSelriniaList = this.setComboList(node);
                }
                //Flow Unit
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_FLOW_UNIT))
                {
                    flowUnitSelriniaList = this.setComboList(node);
                }
                //出力アラーム　日本
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_OUTPUT_ALARM_JP))
                {
                    outputAlarmSelriniaListJP = this.setComboList(node);
                }
                //出力アラーム　英語
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_OUTPUT_ALARM_US))
                {
                    outputAlarmSelriniaListUS = this.setComboList(node);
                }
                //Valid for Contact Output
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_VALID_FOR_CONTACT_OUTPUT))
                {
                    validForContactOutput = this.setComboList(node);
                }
                //Contact Output Direction
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_CONTACT_OUTPUT_DIRECTION))
                {
                    contactOutputDirection = this.setComboList(node);
                }
                //Contact Output Status
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_CONTACT_OUTPUT_STATUS))
                {
                    contactOutputStatus = this.setComboList(node);
                }
                //書込みプロテクト　日本
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_WRTIE_PROTECT_JP))
                {
                    // The Japanese write-protect list is kept in writeProtect and later published
                    // under the same key as writeProtectUS.
                    writeProtect = this.setComboList(node);
                }
                //書込みプロテクト　英語
                else if (node.LocalName.Equals(GTXConstant.CMBLIST_WRTIE_PROTECT_US))
                {
                    writeProtectUS = this.setComboList(node);
                }
            }
            //指定された言語が日本なら日本用を登録
            lang = wkSysprm != null ? (string)wkSysprm[Constant.SYSPRM_LANG] : lang;
            // A language that is neither JP nor US publishes none of the five language-specific
            // lists, while the shared lists below are still published.
            if (lang.Equals(Constant.PRM_LANG_JP))
            {
                app_.setAttribute(Constant.APPLICATION_UNITS, unitSelriniaListJP);
                app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, unitTempSelriniaListJP);
                app_.setAttribute(GTXConstant.APPLICATION_RESPONSE_TIME, responseTimeSelriniaListJP);
                app_.setAttribute(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, outputAlarmSelriniaListJP);
                app_.setAttribute(GTXConstant.APPLICATION_WRITE_PROTECT, writeProtect);
            }
            //そうでなければ英欧語用を登録
            else if (lang.Equals(Constant.PRM_LANG_US))
            {
                app_.setAttribute(Constant.APPLICATION_UNITS, unitSelriniaListUS);
                app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, unitTempSelriniaListUS);
                app_.setAttribute(GTXConstant.APPLICATION_RESPONSE_TIME, responseTimeSelriniaListUS);
                app_.setAttribute(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, outputAlarmSelriniaListUS);
                app_.setAttribute(GTXConstant.APPLICATION_WRITE_PROTECT, writeProtectUS);
            }
            // These lists have no language variants and are published in every case once the file
            // has loaded.
            app_.setAttribute(GTXConstant.APPLICATION_EXPONENT, exponentSelriniaList);
            app_.setAttribute(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, actualPressUnitList);
            app_.setAttribute(GTXConstant.APPLICATION_ENGINEERING_UNIT, engineeringUnitSelriniaList);
            app_.setAttribute(GTXConstant.APPLICATION_FLOW_UNIT, flowUnitSelriniaList);
            app_.setAttribute(GTXConstant.APPLICATION_VALID_FOR_CONTACT_OUTPUT, validForContactOutput);
            app_.setAttribute(GTXConstant.APPLICATION_CONTACT_OUTPUT_DIRECTION, contactOutputDirection);
            app_.setAttribute(GTXConstant.APPLICATION_CONTACT_OUTPUT_STATUS, contactOutputStatus);
            return true;
        }
        #endregion

        #region リストセット
        /// <summary>
        /// Creates one Unit for each child element with a non-empty name attribute; children
        /// without one are skipped.
        /// </summary>
        private ArrayList setUnitList(XmlElement element)
        {
            var result = new ArrayList();
            Unit info = null;
            foreach (XmlElement node in element.SelectNodes("*"))
            {
                var attr = node.Attributes;
                // Only the name attribute decides whether an entry is kept; the variable holds the
                // name despite being called no.
                string no = this.getAttribute(attr, "name");
                if (no != null && no.Length > 0)
                {
                    info = new Unit();
                    info.selriniaNo = this.getAttribute(attr, "no");
                    info.selriniaName = this.getAttribute(attr, "name");
                    // XML attribute names are case-sensitive, so this reader needs MULTIPLIER in
                    // upper case, while the combo readers need multiplier in lower case. A missing
                    // value comes back as an empty string and makes double.Parse throw, which is
                    // not caught inside Load.
                    info.selriniaMultiplier = double.Parse(this.getAttribute(attr, "MULTIPLIER"));
                    info.selriniaSubname = this.getAttribute(attr, "subname");
                    result.Add(info);
                }
            }
            return result;
        }

        private ArrayList setUnitTempList(XmlElement element)
        {
            var result = new ArrayList();
            UnitTemp info = null;
            foreach (XmlElement node in element.SelectNodes("*"))
            {
                var attr = node.Attributes;
                string no = this.getAttribute(attr, "name");
                if (no != null && no.Length > 0)
                {
                    info = new UnitTemp();
                    info.selriniaNo = this.getAttribute(attr, "no");
                    info.selriniaName = this.getAttribute(attr, "name");
                    // Both temperature factors are parsed with double.Parse using the current
                    // culture's number format. For example, "1.8" reads as 1.8 where the decimal
                    // separator is a point.
                    info.selriniaCoefficient = double.Parse(this.getAttribute(attr, "COEFFICIENT"));
                    info.selriniaRevision = double.Parse(this.getAttribute(attr, "REVISION"));
                    result.Add(info);
                }
            }
            return result;
        }

        /// <summary>
        /// Every ComboInfo entry needs an integer code and a numeric multiplier; for example
        /// code="3" and multiplier="0.5" give code 3 and multiplier 0.5.
        /// </summary>
        private ArrayList setComboList(XmlElement element)
        {
            var result = new ArrayList();
            ComboInfo info = null;
            foreach (XmlElement node in element.SelectNodes("*"))
            {
                var attr = node.Attributes;
                string no = this.getAttribute(attr, "name");
                if (no != null && no.Length > 0)
                {
                    info = new ComboInfo();
                    info.no = this.getAttribute(attr, "no");
                    info.name = this.getAttribute(attr, "name");
                    info.code = int.Parse(this.getAttribute(attr, "code"));
                    info.multiplier = double.Parse(this.getAttribute(attr, "multiplier"));
                    result.Add(info);
                }
            }
            return result;
        }

        /// <summary>
        /// Same as setComboList, except that each entry also collects its Text child strings.
        /// </summary>
        private ArrayList setComboListMultiText(XmlElement element)
        {
            var result = new ArrayList();
            ComboInfoMultiText info = null;
            foreach (XmlElement node in element.SelectNodes("*"))
            {
                var attr = node.Attributes;
                string no = this.getAttribute(attr, "name");
                if (no != null && no.Length > 0)
                {
                    info = new ComboInfoMultiText();
                    info.no = this.getAttribute(attr, "no");
                    info.name = this.getAttribute(attr, "name");
                    info.code = int.Parse(this.getAttribute(attr, "code"));
                    info.multiplier = double.Parse(this.getAttribute(attr, "multiplier"));
                    //テキストがあれば追加
                    if (node.HasChildNodes)
                    {
                        // Every child node is visited, including text and comment nodes, but only
                        // nodes whose local name is Text contribute. Their strings are added in
                        // document order.
                        foreach (XmlNode textNode in node)
                        {
                            if (textNode.LocalName.Equals("Text"))
                            {
                                info.TextList.Add(this.getAttribute(textNode.Attributes, "text"));
                            }
                        }
                    }
                    result.Add(info);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one attribute's value. An absent attribute makes GetNamedItem return null, and the
        /// exception that follows is caught, so the initial empty string is returned instead.
        /// </summary>
        private string getAttribute(XmlAttributeCollection attrs, string key)
        {
            string result = "";
            try
            {
                result = attrs.GetNamedItem(key).Value;
            }
            catch (Exception)
            {
                //結果は初期値のまま
            }
            return result;
        }
        #endregion

        /// <summary>インスタンス</summary>
        private static GTXUnitListSetting instance_ = null;
    }
}
