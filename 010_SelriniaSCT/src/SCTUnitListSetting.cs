/*
 * Reads unit tables from SCTUnitList.xml in the current directory and publishes the lists for one
 * language in the application context. The class keeps a single instance: GetInstance creates it
 * on first use, and the constructor sets the static reference and the file path. Load parses the
 * file and builds lists of Unit, UnitTemp or UnitEU objects for each section through the three
 * set…List helpers, which read attributes through getAttribute. It then stores the Japanese or US
 * set under the APPLICATION_UNITS_* keys.
 */
using System;
using System.Collections;
using System.Xml;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT
{
  /// <summary>
  /// SCT単位リスト設定用クラス（XMLファイルから単位リスト情報を取得）
  /// </summary>
  public class SCTUnitListSetting
  {
    #region Singleton

    // インスタンスは唯一です。
    private static SCTUnitListSetting	instance_ = null;

    /// <summary>
    /// A second construction, including a direct new after GetInstance, throws
    /// InvalidOperationException, so only the first object becomes instance_.
    /// </summary>
    public SCTUnitListSetting()
    {
      // 複数のインスタンスをつくらないようにする
      if (instance_ != null)
      {
        throw new InvalidOperationException("インスタンスは既に生成されています。");
      }
      instance_ = this;
			
      //XMLファイルのパスを初期設定
      path_ = OperateWindow.getCuurentDirectory();
      // XML_FILE_NAME starts with a backslash, so it is appended straight to the directory
      // returned by getCuurentDirectory.
      path_ += XML_FILE_NAME;
    }

    /// <summary>
    /// このクラスの唯一のインスタンスを返します。
    /// </summary>
    public static SCTUnitListSetting GetInstance()
    {
      // インスタンスが作られていなければ生成します。 
      if (instance_ == null)
      {
        // Activator.CreateInstance runs the public constructor, which itself assigns instance_;
        // the assignment here stores the same object.
        instance_ = (SCTUnitListSetting) Activator.CreateInstance(typeof(SCTUnitListSetting));
      }
				
      return instance_;
    }
    #endregion
		
    /// <summary>
    /// XMLファイルを読み込む
    /// </summary>
    public bool Load() 
    {
      // Japanese is the default when no system parameters are registered; otherwise the
      // SYSPRM_LANG entry overrides it.
      string	lang = Constant.PRM_LANG_JP;

      Hashtable sysValues = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
      if (sysValues != null)
      {
        lang = (string)sysValues[Constant.SYSPRM_LANG];
      }
			
			// Each list starts empty, so a section absent from the file is published as an empty
			// list rather than null.
			ArrayList unit_listDpJp = new ArrayList();
			ArrayList unit_listDpUs = new ArrayList();
			ArrayList unit_listPpJp = new ArrayList();
			ArrayList unit_listPpUs = new ArrayList();
			ArrayList unit_listPtJp = new ArrayList();
			ArrayList unit_listPtUs = new ArrayList();
			ArrayList unit_listSvJp = new ArrayList();
			ArrayList unit_listSvUs = new ArrayList();
			ArrayList unit_listEuJp = new ArrayList();
			ArrayList unit_listEuUs = new ArrayList();

			XmlDocument		xml = new XmlDocument();  
			// With XmlResolver set to null, XmlDocument does not fetch external DTDs or entities
			// referenced by the file.
			xml.XmlResolver = null;
			try
			{
				xml.Load(this.path_);
			}
			catch
			{
				// Any load or parse failure returns false before anything is stored, leaving
				// previously published unit lists in place.
				return false;
			}

			//XMLルート要素へのポインタを取得
			XmlElement	root = xml.DocumentElement;

			//<root>の子要素全てに対するループ
			foreach(XmlElement element in root.SelectNodes("*")) {
				// Sections are matched by local name; unknown elements are ignored, and a repeated
				// section replaces the list built from an earlier one.
				if(element.LocalName.Equals(SCTConstant.UNITLIST_DP_JP)) {
					unit_listDpJp = setUnitList(element);
				} 
				else if(element.LocalName.Equals(SCTConstant.UNITLIST_DP_US)) {
					unit_listDpUs = setUnitList(element);
				} 
				else if(element.LocalName.Equals(SCTConstant.UNITLIST_PP_JP)) {
					unit_listPpJp = setUnitList(element);
				} 
				else if(element.LocalName.Equals(SCTConstant.UNITLIST_PP_US)) {
					unit_listPpUs = setUnitList(element);
				} 
				else if(element.LocalName.Equals(SCTConstant.UNITLIST_PT_JP)) {
					// PT and SV sections share the UnitTemp format with COEFFICIENT and REVISION,
					// while DP and PP use MULTIPLIER and EU uses code.
					unit_listPtJp = setUnitTempList(element);
				} 
				else if(element.LocalName.Equals(SCTConstant.UNITLIST_PT_US)) {
					unit_listPtUs = setUnitTempList(element);
				} 
				else if(element.LocalName.Equals(SCTConstant.UNITLIST_SV_JP)) {
					unit_listSvJp = setUnitTempList(element);
				} 
				else if(element.LocalName.Equals(SCTConstant.UNITLIST_SV_US)) {
					unit_listSvUs = setUnitTempList(element);
				} 
				else if(element.LocalName.Equals(SCTConstant.UNITLIST_EU_JP)) {
					unit_listEuJp = setUnitEUList(element);
				} 
				else if(element.LocalName.Equals(SCTConstant.UNITLIST_EU_US)) {
					unit_listEuUs = setUnitEUList(element);
				} 
			}

			if (sysValues != null) {
				lang = (string)sysValues[Constant.SYSPRM_LANG];
			}
			// Only JP and US publish lists; any other language value stores nothing, yet Load
			// still returns true.
			if(lang.Equals(Constant.PRM_LANG_JP)) { 
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_DP, unit_listDpJp);
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_PP, unit_listPpJp);
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_PT, unit_listPtJp);
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_SV, unit_listSvJp);
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_EU, unit_listEuJp);
			}
			else if(lang.Equals(Constant.PRM_LANG_US)) {
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_DP, unit_listDpUs);
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_PP, unit_listPpUs);
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_PT, unit_listPtUs);
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_SV, unit_listSvUs);
				app_.setAttribute(SCTConstant.APPLICATION_UNITS_EU, unit_listEuUs);
			}

			return true;
    }

		private ArrayList setUnitList(XmlElement element) {
			ArrayList unit_list = new ArrayList ();
			Unit unit = null;

			foreach(XmlElement child_element in element.SelectNodes("*")) {
				XmlAttributeCollection attrs = child_element.Attributes;
				string name = getAttribute(attrs, "name");
				// Entries whose name is missing or empty are skipped. For the rest, a missing
				// MULTIPLIER becomes an empty string and double.Parse throws FormatException,
				// which Load does not catch; parsing follows the current culture, so
				// MULTIPLIER="0.001" gives 0.001 where the decimal separator is a point.
				if(name != null && name.Length != 0) {
					unit = new Unit();
					unit.selriniaNo = getAttribute(attrs, "no");
					unit.selriniaName = getAttribute(attrs, "name");
					unit.selriniaMultiplier = double.Parse(getAttribute(attrs, "MULTIPLIER"));
					unit.selriniaSubname = getAttribute(attrs, "subname");
					unit_list.Add(unit);
				}
			}

			return unit_list;
		}
		
		private ArrayList setUnitTempList(XmlElement element) {
			ArrayList unit_list = new ArrayList ();
			UnitTemp unit = null;

			foreach(XmlElement child_element in element.SelectNodes("*")) {
				XmlAttributeCollection attrs = child_element.Attributes;
				string name = getAttribute(attrs, "name");
				if(name != null && name.Length != 0) {
					unit = new UnitTemp();
					unit.selriniaNo = getAttribute(attrs, "no");
					unit.selriniaName = getAttribute(attrs, "name");
					// Both numbers go through double.Parse, so a missing or non-numeric
					// COEFFICIENT or REVISION throws FormatException out of Load.
					unit.selriniaCoefficient = double.Parse(getAttribute(attrs, "COEFFICIENT"));
					unit.selriniaRevision = double.Parse(getAttribute(attrs, "REVISION"));
					unit_list.Add(unit);
				}
			}

			return unit_list;
		}

		private ArrayList setUnitEUList(XmlElement element) {
			ArrayList unit_list = new ArrayList ();
			UnitEU unit = null;

			foreach(XmlElement child_element in element.SelectNodes("*")) {
				XmlAttributeCollection attrs = child_element.Attributes;
				string name = getAttribute(attrs, "name");
				if(name != null && name.Length != 0) {
					unit = new UnitEU();
					unit.selriniaNo = getAttribute(attrs, "no");
					unit.selriniaName = getAttribute(attrs, "name");
					// The code attribute is stored as a double, so code="12" becomes 12.0.
					unit.selriniaCode = double.Parse(getAttribute(attrs, "code"));
					unit_list.Add(unit);
				}
			}

			return unit_list;
		}

		private string getAttribute(XmlAttributeCollection attrs, string key) {
			string ret = "";
			try {
				// GetNamedItem returns null for an absent attribute, and the resulting
				// NullReferenceException is swallowed, so absent and empty attributes both come
				// back as an empty string.
				ret = attrs.GetNamedItem(key).Value;
			} catch (Exception) {
			}
			return ret;
		}

    /// <summary>XMLファイルの名前です。</summary>
    private const string	XML_FILE_NAME = "\\SCTUnitList.xml";    

    /// <summary>XMLファイルのパスを格納した変数。</summary>
    private string			path_;

		/// <summary>ApplicationContext</summary>
		private ApplicationContext app_	= ApplicationContext.GetInstance();
	}
}
