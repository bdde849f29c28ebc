/*
 * Builds the unit lists and combo-box option lists from an XML file in the current directory, then
 * stores the set for the configured language in the shared application context. GetInstance keeps
 * one instance, and its constructor fixes the file path. Load reads the file and sends each
 * top-level element, by its local name, to one of three list builders. It then stores thirteen
 * lists under fixed attribute keys. The builders share getAttribute, which turns a missing
 * attribute into an empty string. A later Load builds and stores the lists again.
 */
using System;
using System.Collections;
using System.Xml;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.STEAMcube
{
    /// <summary>
    /// <p>タイトル: STEAMcubeUnitListSetting クラス</p>
    /// <p>説明: STEAMcubeで使用する単位リストの設定を行う</p>
    /// </summary>
    public class STEAMcubeUnitListSetting
    {
        /// <summary>
        /// The constructor sets this itself, so an instance made with new also becomes the one that
        /// GetInstance returns.
        /// </summary>
        private static STEAMcubeUnitListSetting instance_ = null;
        /// <summary>
        /// The leading backslash is needed because the name is appended straight onto the directory
        /// string and no separator is added.
        /// </summary>
        private const string XML_FILE_NAME = "\\STEAMcubeUnitList.xml";
	
        /// <summary>
        /// The full file path is computed once, in the constructor, from whatever
        /// getCuurentDirectory returned at that moment, and Load reuses it on every call.
        /// </summary>
        private string path_;
        /// <summary>
        /// This is captured at construction and is where Load writes the selected lists; the
        /// language, however, is read through a separate GetInstance call inside Load.
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();

        public STEAMcubeUnitListSetting()
        {
            // A second construction throws InvalidOperationException, even a direct new after
            // GetInstance has run. This keeps a single path and a single target context.
            if (instance_ != null)
            {
                throw new InvalidOperationException("インスタンスは既に生成されています。");
            }
            instance_ = this;

            // For example, a directory of C:\app gives the path C:\app\STEAMcubeUnitList.xml.
            path_ = OperateWindow.getCuurentDirectory();
            path_ +=  XML_FILE_NAME;

        }

        /// <summary>
        /// STEAMcubeUnitListSettingクラスのインスタンスを返す。
        /// </summary>
        /// <returns>STEAMcubeUnitListSettingクラスのインスタンス</returns>
        public static STEAMcubeUnitListSetting GetInstance()
        {
            // The instance is created lazily on the first call, and the constructor registers it,
            // so every later call returns that same object.
            if (instance_ == null)
            {
                instance_ = new STEAMcubeUnitListSetting();
            }
            return instance_;
        }

        /// <summary>
        /// <p>各リストを作成して展開する</p>
        /// </summary>
        /// <returns>true:リストXMLが見つからない場合はfalse</returns>
        public bool Load()
        {
            // JP is the default used when the application context holds no system parameter table.
            String sysprm_lang = Constant.PRM_LANG_JP;
            Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);

            if (sysprm != null)
            {
                // This can become null when the table lacks a language entry. The value is read
                // again after parsing, so this assignment does not decide which lists are stored.
                sysprm_lang = (string)sysprm[Constant.SYSPRM_LANG];
            }

            // All 26 lists start empty, so a list kind that is absent from the XML is still stored
            // as an empty ArrayList rather than null.
            ArrayList units_pp_jp = new ArrayList();
            ArrayList units_pp_us = new ArrayList();
            ArrayList units_dp_jp = new ArrayList();
            ArrayList units_dp_us = new ArrayList();
            ArrayList units_temp_jp = new ArrayList();
            ArrayList units_temp_us = new ArrayList();
            ArrayList units_pulse_jp = new ArrayList();
            ArrayList units_pulse_us = new ArrayList();
            ArrayList units_flow_total_jp = new ArrayList();
            ArrayList units_flow_total_us = new ArrayList();
            ArrayList units_flow_value_jp = new ArrayList();
            ArrayList units_flow_value_us = new ArrayList();
            ArrayList cmb_flow_comb_jp = new ArrayList();
            ArrayList cmb_flow_comb_us = new ArrayList();
            ArrayList cmb_pulse_comb_jp = new ArrayList();
            ArrayList cmb_pulse_comb_us = new ArrayList();
            ArrayList cmb_range_comb_jp = new ArrayList();
            ArrayList cmb_range_comb_us = new ArrayList();
            ArrayList cmb_disp_main_comb_jp = new ArrayList();
            ArrayList cmb_disp_main_comb_us = new ArrayList();
            ArrayList cmb_disp_sub_comb_jp = new ArrayList();
            ArrayList cmb_disp_sub_comb_us = new ArrayList();
            ArrayList cmb_density_comb_jp = new ArrayList();
            ArrayList cmb_density_comb_us = new ArrayList();
            ArrayList cmb_lowflow_comb_jp = new ArrayList();
            ArrayList cmb_lowflow_comb_us = new ArrayList();

            //X M L の 読 み 込 み
            XmlDocument doc = new XmlDocument();
            // Any load failure, such as a missing file or malformed XML, returns false before
            // anything is written, so attributes stored by an earlier Load stay as they were.
            try
            {
                doc.Load(path_);
            }
            catch
            {
                return false;
            }
            //ドキュメントの要素（ノードのリスト）
            XmlElement root = doc.DocumentElement;

            //ドキュメントの要素を順次取得
            foreach (XmlElement element in root.SelectNodes("*"))
            {
                // Each direct child of the root is matched by local name, so a namespace prefix is
                // ignored. Unmatched names are skipped. If the same name appears twice, the later
                // element's list replaces the earlier one.
                if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_DP_JP))
                {
                    units_dp_jp = setUnitList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_DP_US))
                {
                    units_dp_us = setUnitList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_PP_JP))
                {
                    units_pp_jp = setUnitList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_PP_US))
                {
                    units_pp_us = setUnitList(element);
                }

                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_TEMP_JP))
                {
                    // Temperature lists go through a separate builder that produces UnitTemp
                    // entries from different attribute names.
                    units_temp_jp = setUnitTempList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_TEMP_US))
                {
                    units_temp_us = setUnitTempList(element);
                }

                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_PULSE_JP))
                {
                    units_pulse_jp = setUnitList(element);
                }
                
                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_PULSE_US))
                {
                    units_pulse_us = setUnitList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_FLOW_TOTAL_JP))
                {
                    units_flow_total_jp = setUnitList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_FLOW_TOTAL_US))
                {
                    units_flow_total_us = setUnitList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_FLOW_VALUE_JP))
                {
                    units_flow_value_jp = setUnitList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.UNITLIST_FLOW_VALUE_US))
                {
                    units_flow_value_us = setUnitList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_FLOW_COMB_JP))
                {
                    // Combo lists carry no coefficient, so they use setComboList instead of
                    // setUnitList.
                    cmb_flow_comb_jp = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_FLOW_COMB_US))
                {
                    cmb_flow_comb_us = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_PULSE_COMB_JP))
                {
                    cmb_pulse_comb_jp = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_PULSE_COMB_US))
                {
                    cmb_pulse_comb_us = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_RANGE_COMB_JP))
                {
                    cmb_range_comb_jp = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_RANGE_COMB_US))
                {
                    cmb_range_comb_us = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_DISP_MAIN_COMB_JP))
                {
                    cmb_disp_main_comb_jp = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_DISP_MAIN_COMB_US))
                {
                    cmb_disp_main_comb_us = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_DISP_SUB_COMB_JP))
                {
                    cmb_disp_sub_comb_jp = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_DISP_SUB_COMB_US))
                {
                    cmb_disp_sub_comb_us = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_DENS_COMB_JP))
                {
                    cmb_density_comb_jp = setComboList(element);
                }
                else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_DENS_COMB_US))
                {
                    cmb_density_comb_us = setComboList(element);
                }

				else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_LOWFLOW_COMB_JP))
				{
					cmb_lowflow_comb_jp = setComboList(element);
				}
				else if (element.LocalName.Equals(STEAMcubeConstant.CMBLIST_LOWFLOW_COMB_US))
				{
					cmb_lowflow_comb_us = setComboList(element);
				}
            }
            // The language is read again here, falling back to JP when the system parameter table
            // or its language entry is missing. If the language matches neither JP nor US, no
            // lists are stored at all and the method still returns true.
            sysprm_lang = (sysprm != null ? (string)sysprm[Constant.SYSPRM_LANG] : null) ?? Constant.PRM_LANG_JP;
            // string.Equals here is ordinal and case-sensitive, so the language value must match
            // the constant exactly. Any other value stores nothing.
            if (sysprm_lang.Equals(Constant.PRM_LANG_JP))
            {
                // Only the JP set is published; the US lists built above are discarded.
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_DP, units_dp_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_PP, units_pp_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_TEMP, units_temp_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_PULSE, units_pulse_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, units_flow_total_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE, units_flow_value_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_FLOW, cmb_flow_comb_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_PULSE, cmb_pulse_comb_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_RANGE, cmb_range_comb_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_DISP_MAIN, cmb_disp_main_comb_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_DISP_SUB, cmb_disp_sub_comb_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_DENSITY, cmb_density_comb_jp);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW, cmb_lowflow_comb_jp);
            }
            else if (sysprm_lang.Equals(Constant.PRM_LANG_US))
            {
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_DP, units_dp_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_PP, units_pp_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_TEMP, units_temp_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_PULSE, units_pulse_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, units_flow_total_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE, units_flow_value_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_FLOW, cmb_flow_comb_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_PULSE, cmb_pulse_comb_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_RANGE, cmb_range_comb_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_DISP_MAIN, cmb_disp_main_comb_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_DISP_SUB, cmb_disp_sub_comb_us);
                app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_DENSITY, cmb_density_comb_us);
				app_.setAttribute(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW, cmb_lowflow_comb_us);
            }
            // This returns true even when every list is empty or when no list was stored because
            // the language matched neither constant.
            return true;
        }

        /// <summary>
        /// <p>単位リストを作成する</p>
        /// </summary>
        /// <param name="element">XML リストの要素</param>
        /// <returns>単位リスト</returns>
        private ArrayList setUnitList(XmlElement element)
        {
            // For each child with a non-empty name attribute, one UnitInfo is built. For example,
            // no="1" name="A" coefficient="2" code="3" multiplier="0.5" yields a UnitInfo with
            // coefficient 2.0, code 3 and multiplier 0.5.
            ArrayList unitList = new ArrayList();
            UnitInfo unitInfo = null;

            foreach (XmlElement element_tmp in element.SelectNodes("*"))
            {
                XmlAttributeCollection attrs = element_tmp.Attributes;
                String dispName = getAttribute(attrs, "name");
                // An entry whose name attribute is missing or empty is skipped silently, even if
                // its other attributes are present.
                if (null != dispName && dispName.Length != 0)
                {
                    unitInfo = new UnitInfo();
                    unitInfo.no = getAttribute(attrs, "no");
                    unitInfo.name = getAttribute(attrs, "name");
                    // A missing numeric attribute arrives as an empty string, and Parse then
                    // throws FormatException. Nothing catches it in Load, and since this runs
                    // before any setAttribute, nothing is stored. Parsing uses the current
                    // culture's number format.
                    unitInfo.coefficient = Double.Parse(getAttribute(attrs, "coefficient"));
                    unitInfo.code = int.Parse(getAttribute(attrs, "code"));
                    unitInfo.multiplier = Double.Parse(getAttribute(attrs, "multiplier"));
                    unitList.Add(unitInfo);
                }
            }
            return unitList;
        }

        /// <summary>
        /// <p>温度単位リストを作成する</p>
        /// </summary>
        /// <param name="element">XML リストの要素</param>
        /// <returns>単位リスト</returns>
        private ArrayList setUnitTempList(XmlElement element)
        {
            // This mirrors setUnitList but builds UnitTemp entries, which hold a coefficient and a
            // revision and have no code or multiplier.
            ArrayList unitList = new ArrayList();
            UnitTemp unitInfo = null;

            foreach (XmlElement element_tmp in element.SelectNodes("*"))
            {
                XmlAttributeCollection attrs = element_tmp.Attributes;
                String dispName = getAttribute(attrs, "name");
                if (null != dispName && dispName.Length != 0)
                {
                    unitInfo = new UnitTemp();
                    unitInfo.selriniaNo = getAttribute(attrs, "no");
                    unitInfo.selriniaName = getAttribute(attrs, "name");
                    // XML attribute names are case-sensitive, so these entries must spell
                    // COEFFICIENT and REVISION in upper case. A lower-case spelling reads as
                    // missing, and Parse then throws.
                    unitInfo.selriniaCoefficient = Double.Parse(getAttribute(attrs, "COEFFICIENT"));
                    unitInfo.selriniaRevision = Double.Parse(getAttribute(attrs, "REVISION"));
                    unitList.Add(unitInfo);
                }
            }
            return unitList;
        }

        /// <summary>
        /// <p>属性値を取得する</p>
        /// </summary>
        /// <returns>属性値（取得できない場合は空文字）</returns>
        private String getAttribute(XmlAttributeCollection attrs, String key)
        {
            // Both an absent attribute and an attribute present with an empty value come back as
            // an empty string, so callers cannot tell the two apart.
            string ret = "";
            try
            {
                // GetNamedItem returns null when the attribute is absent, so reading Value throws
                // NullReferenceException. The catch below turns that into the empty-string result.
                ret = attrs.GetNamedItem(key).Value;
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// <p>コンボリストを作成する</p>
        /// </summary>
        /// <param name="element">XMLリストの要素</param>
        /// <returns>コンボリスト</returns>
        private ArrayList setComboList(XmlElement element)
        {
            // This builds ComboInfo entries with number, name, code and multiplier. For example,
            // name="B" code="7" multiplier="10" gives code 7 and multiplier 10.0, and an empty
            // name is skipped.
            ArrayList unitList = new ArrayList();
            ComboInfo comboInfo = null;

            foreach (XmlElement element_tmp in element.SelectNodes("*"))
            {
                XmlAttributeCollection attrs = element_tmp.Attributes;
                String dispName = getAttribute(attrs, "name");
                if (null != dispName && dispName.Length != 0)
                {
                    comboInfo = new ComboInfo();
                    comboInfo.no = getAttribute(attrs, "no");
                    comboInfo.name = getAttribute(attrs, "name");
                    comboInfo.code = int.Parse(getAttribute(attrs, "code"));
                    comboInfo.multiplier = Double.Parse(getAttribute(attrs, "multiplier"));
                    unitList.Add(comboInfo);
                }
            }
            return unitList;
        }

    }
}
