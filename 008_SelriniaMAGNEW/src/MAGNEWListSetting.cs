/*
 * Reads an XML definition file from the application's current directory into lists of unit and
 * combo box entries, and publishes those lists as attributes of the shared ApplicationContext.
 * Load parses the file and sends each top-level section, by element name, to setUnitList or
 * setComboList. Those build UnitInfo or ComboInfo items from child attributes through
 * getAttribute. Load then stores the Japanese or the English variant of each language-specific
 * list under one shared key, plus the language-neutral lists. The class is a singleton whose
 * constructor registers itself in a static field, and ResourceInfo picks a resource base name from
 * the same language setting.
 */
using System;
using System.Collections;
using System.Xml;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.MAGNEW
{
	#region Class MAGNEWListSetting

	/// <summary>
	/// 定義ファイルの読込を行うクラス
	/// Application Contextに読込内容を格納する
	/// </summary>
	public class MAGNEWListSetting
	{

		/// <summary>
		/// Shared by all callers; set by the constructor, so the first construction, direct or
		/// through GetInstance, becomes the only instance.
		/// </summary>
		private static MAGNEWListSetting instance_ = null;

		/// <summary>
		/// It is the file name of the definition file.
		/// </summary>
		private const string XML_FILE_NAME = @"\MAGNEWList.xml";

		/// <summary>
		///　It is the file path of a definition file.
		/// </summary>
		private string path_;

		/// <summary>
		/// Application Context
		/// </summary>
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// インスタンスが既に存在する状態で、再度生成しようとした時に発生します。
		/// </exception>
		public MAGNEWListSetting()
		{
			// A second direct construction throws, so callers other than the first must use
			// GetInstance.
			if (instance_ != null)
			{
				throw new System.InvalidOperationException("インスタンスは既に生成されています。");
			}
			instance_ = this;
			path_ = OperateWindow.getCuurentDirectory();
			path_ += XML_FILE_NAME;
		}

		/// <summary>
		/// 唯一のインスタンスを返す
		/// </summary>
		public static MAGNEWListSetting GetInstance()
		{
			if (instance_ == null)
			{
				// Activator runs the public constructor, which already stores itself in instance_;
				// the assignment stores that same object again.
				instance_ = (MAGNEWListSetting)System.Activator.CreateInstance(typeof(MAGNEWListSetting));
			}
			return instance_;
		}

		/// <summary>
		/// 定義ファイルの読込を行う
		/// 読込内容をApplication Contextに格納する
		/// </summary>
		public bool Load()
		{
			string language = Constant.PRM_LANG_JP;
			Hashtable tableSys = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (tableSys != null)
			{
				language = (string)tableSys[Constant.SYSPRM_LANG];
			}
			// Every list starts empty, so a section absent from the file still publishes an empty
			// list under its key rather than leaving the key unset.
			ArrayList unitsPEU = new ArrayList();
			ArrayList unitsPEUUs = new ArrayList();
			ArrayList unitsPulse = new ArrayList();
			ArrayList unitsPulseUs = new ArrayList();
			ArrayList diameter = new ArrayList();
			ArrayList type = new ArrayList();
			ArrayList currentOutputMode = new ArrayList();
			ArrayList openColl = new ArrayList();
			ArrayList openCollUs = new ArrayList();
			ArrayList analogOut = new ArrayList();
			ArrayList pulseOut = new ArrayList();
			ArrayList pulseOut2 = new ArrayList();
			ArrayList contact1 = new ArrayList();
			ArrayList contact1Us = new ArrayList();
			ArrayList contact2 = new ArrayList();
			ArrayList contact2Us = new ArrayList();
			ArrayList hysteresis = new ArrayList();
			ArrayList flowDirection = new ArrayList();
			ArrayList flowDirectionUs = new ArrayList();
			ArrayList lfc = new ArrayList();
			ArrayList dropout = new ArrayList();
			ArrayList pulseWidthType = new ArrayList();
			ArrayList pulseWidthTypeUs = new ArrayList();
			ArrayList range = new ArrayList();
			ArrayList funcRange = new ArrayList();
			ArrayList funcRangeUs = new ArrayList();
			ArrayList funcBuiltIn = new ArrayList();
			ArrayList funcBuiltInUs = new ArrayList();
			ArrayList funcInput = new ArrayList();
			ArrayList funcInputUs = new ArrayList();
			ArrayList funcOutput = new ArrayList();
			ArrayList funcOutputUs = new ArrayList();
			ArrayList average = new ArrayList();
			ArrayList spikeCut = new ArrayList();
			ArrayList pulseWidth = new ArrayList();
			ArrayList empty = new ArrayList();
			ArrayList display = new ArrayList();
			ArrayList displayUs = new ArrayList();
			ArrayList decimalPlace = new ArrayList();

			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, DTDs and external entities referenced by the file are not fetched
			// while loading.
			xmlDoc.XmlResolver = null;
			try
			{
				xmlDoc.Load(path_);
			}
			catch
			{
				// A missing file or malformed XML ends here with nothing written to the context,
				// leaving any earlier lists in place.
				return false;
			}

			XmlElement root = xmlDoc.DocumentElement;
			// Only element children are visited, so a comment or text node directly under the root
			// is skipped. A section name that appears twice keeps only its last occurrence.
			foreach (XmlElement elm in root.SelectNodes("*"))
			{
				if (elm.LocalName.Equals(MAGNEWConstant.UNITLIST_PEU_JP))
				{
					// Unit sections use setUnitList because their entries also carry a
					// coefficient; every other recognised section goes through setComboList, and
					// unrecognised names are ignored.
					unitsPEU = setUnitList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.UNITLIST_PEU_US))
				{
					unitsPEUUs = setUnitList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.UNITLIST_PULSE_JP))
				{
					unitsPulse = setUnitList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.UNITLIST_PULSE_US))
				{
					unitsPulseUs = setUnitList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_DIAMETER))
				{
					diameter = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_TYPE))
				{
					type = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_CURRENT_OUTPUT_MODE))
				{
					currentOutputMode = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_OPEN_COLL_JP))
				{
					openColl = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_OPEN_COLL_US))
				{
					openCollUs = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_ANA_OUT))
				{
					analogOut = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_PULSE_OUT))
				{
					pulseOut = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_PULSE_OUT2))
				{
					pulseOut2 = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_CONTACT1_JP))
				{
					contact1 = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_CONTACT1_US))
				{
					contact1Us = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_CONTACT2_JP))
				{
					contact2 = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_CONTACT2_US))
				{
					contact2Us = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_HYSTERESIS))
				{
					hysteresis = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_FLOW_DIRECTION_JP))
				{
					flowDirection = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_FLOW_DIRECTION_US))
				{
					flowDirectionUs = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_LFC))
				{
					lfc = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_DROPOUT))
				{
					dropout = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_PULSE_WIDTH_TYPE_JP))
				{
					pulseWidthType = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_PULSE_WIDTH_TYPE_US))
				{
					pulseWidthTypeUs = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_RANGE))
				{
					range = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_FUNC_RANGE_JP))
				{
					funcRange = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_FUNC_RANGE_US))
				{
					funcRangeUs = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_BUILTIN_JP))
				{
					funcBuiltIn = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_BUILTIN_US))
				{
					funcBuiltInUs = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_FUNC_INPUT_JP))
				{
					funcInput = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_FUNC_INPUT_US))
				{
					funcInputUs = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_FUNC_OUTPUT_JP))
				{
					funcOutput = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_FUNC_OUTPUT_US))
				{
					funcOutputUs = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_AVERAGE))
				{
					average = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_SPIKE_CUT))
				{
					spikeCut = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.VALUELIST_PULSE_WIDTH))
				{
					pulseWidth = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_EMPTY))
				{
					empty = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_DISPLAY_JP))
				{
					display = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_DISPLAY_US))
				{
					displayUs = setComboList(elm);
				}
				else if (elm.LocalName.Equals(MAGNEWConstant.CMBLIST_DECIMAL_PLACE))
				{
					decimalPlace = setComboList(elm);
				}
			}

			// The language is read again from the system parameter table, replacing the value
			// chosen above; it decides which member of each Japanese/English pair reaches the
			// context.
			language = (string)tableSys[Constant.SYSPRM_LANG];
			if (language.Equals(Constant.PRM_LANG_JP))
			{
				// Japanese variants are stored under the same keys the English branch uses, so
				// consumers read one key whatever the language.
				app_.setAttribute(MAGNEWConstant.APPLICATION_UNITS_PEU, unitsPEU);
				app_.setAttribute(MAGNEWConstant.APPLICATION_UNITS_PULSE, unitsPulse);
				app_.setAttribute(MAGNEWConstant.APPLICATION_OPEN_COLLECTOR, openColl);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FLOW_DIRECTION, flowDirection);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FUNC_RANGE, funcRange);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FUNC_BUILTIN, funcBuiltIn);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FUNC_INPUT, funcInput);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FUNC_OUTPUT, funcOutput);
				app_.setAttribute(MAGNEWConstant.APPLICATION_DISPLAY, display);

				app_.setAttribute(MAGNEWConstant.APPLICATION_FAIL_STATUS1, contact1);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FAIL_STATUS2, contact2);
				app_.setAttribute(MAGNEWConstant.APPLICATION_PULSE_WIDTH_TYPE, pulseWidthType);
			}
			else if (language.Equals(Constant.PRM_LANG_US))
			{
				// English variants go under the same keys; a language value matching neither
				// constant leaves all these keys as they were before the call.
				app_.setAttribute(MAGNEWConstant.APPLICATION_UNITS_PEU, unitsPEUUs);
				app_.setAttribute(MAGNEWConstant.APPLICATION_UNITS_PULSE, unitsPulseUs);
				app_.setAttribute(MAGNEWConstant.APPLICATION_OPEN_COLLECTOR, openCollUs);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FLOW_DIRECTION, flowDirectionUs);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FUNC_RANGE, funcRangeUs);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FUNC_BUILTIN, funcBuiltInUs);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FUNC_INPUT, funcInputUs);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FUNC_OUTPUT, funcOutputUs);
				app_.setAttribute(MAGNEWConstant.APPLICATION_DISPLAY, displayUs);

				app_.setAttribute(MAGNEWConstant.APPLICATION_FAIL_STATUS1, contact1Us);
				app_.setAttribute(MAGNEWConstant.APPLICATION_FAIL_STATUS2, contact2Us);
				app_.setAttribute(MAGNEWConstant.APPLICATION_PULSE_WIDTH_TYPE, pulseWidthTypeUs);
			}

			// These lists have no language variants and are stored whatever the language.
			app_.setAttribute(MAGNEWConstant.APPLICATION_DIAMETER, diameter);
			app_.setAttribute(MAGNEWConstant.APPLICATION_TYPE, type);
			app_.setAttribute(MAGNEWConstant.APPLICATION_CURRENT_OUTPUT_MODE, currentOutputMode);
			app_.setAttribute(MAGNEWConstant.APPLICATION_FAIL_ANALOG, analogOut);
			app_.setAttribute(MAGNEWConstant.APPLICATION_FAIL_PULSE, pulseOut);
			app_.setAttribute(MAGNEWConstant.APPLICATION_FAIL_PULSE2, pulseOut2);
			app_.setAttribute(MAGNEWConstant.APPLICATION_HYSTERESIS, hysteresis);
			app_.setAttribute(MAGNEWConstant.APPLICATION_LFC, lfc);
			app_.setAttribute(MAGNEWConstant.APPLICATION_DROPOUT, dropout);

			app_.setAttribute(MAGNEWConstant.APPLICATION_RANGE, range);

			app_.setAttribute(MAGNEWConstant.APPLICATION_AVERAGE, average);
			app_.setAttribute(MAGNEWConstant.APPLICATION_SPIKE_CUT, spikeCut);
			app_.setAttribute(MAGNEWConstant.APPLICATION_PULSE_WIDTH, pulseWidth);

			app_.setAttribute(MAGNEWConstant.APPLICATION_EMPTY, empty);

			app_.setAttribute(MAGNEWConstant.APPLICATION_DECIMAL_PLACE, decimalPlace);

			// Reached only when every section parsed; a parse exception in a helper escapes Load
			// before any setAttribute call, because only the file load is guarded.
			return true;
		}

		/// <summary>
		/// 単位一覧:要素をリストに格納して返す
		/// </summary>
		/// <param name="element">読み込んだ定義ファイルの要素</param>
		private ArrayList setUnitList(XmlElement element)
		{
			// Each child element of the section becomes one UnitInfo, in document order.
			ArrayList ret = new ArrayList();
			UnitInfo info = null;
			XmlAttributeCollection attrs = null;
			string name = null;
			foreach (XmlElement elm in element.SelectNodes("*"))
			{
				attrs = elm.Attributes;
				name = getAttribute(attrs, "name");
				// Rows whose name attribute is missing or empty are skipped; a named row with a
				// missing no attribute still gets an empty no.
				if (name != null && name.Length != 0)
				{
					info = new UnitInfo();
					info.no = getAttribute(attrs, "no");
					info.name = getAttribute(attrs, "name");
					// Numeric attributes use the current culture; for example coefficient="1.5"
					// gives 1.5, while a missing coefficient arrives as an empty string and
					// double.Parse throws FormatException.
					info.coefficient = double.Parse(getAttribute(attrs, "coefficient"));
					info.code = Int32.Parse(getAttribute(attrs, "code"));
					info.multiplier = double.Parse(getAttribute(attrs, "multiplier"));
					ret.Add(info);
				}
			}
			return ret;
		}

		/// <summary>
		/// コンボボックスの情報：要素をリストに格納して返す
		/// </summary>
		/// <param name="element">読み込んだ定義ファイルの要素</param>
		private ArrayList setComboList(XmlElement element)
		{
			// Builds ComboInfo items the same way as setUnitList, but without a coefficient.
			ArrayList ret = new ArrayList();
			ComboInfo info = null;
			XmlAttributeCollection attrs = null;
			string name = null;
			foreach (XmlElement elm in element.SelectNodes("*"))
			{
				attrs = elm.Attributes;
				name = getAttribute(attrs, "name");
				if (name != null && name.Length != 0)
				{
					info = new ComboInfo();
					info.no = getAttribute(attrs, "no");
					info.name = getAttribute(attrs, "name");
					// A missing code or multiplier gives an empty string here, and the parse
					// throws out of Load.
					info.code = Int32.Parse(getAttribute(attrs, "code"));
					info.multiplier = double.Parse(getAttribute(attrs, "multiplier"));
					ret.Add(info);
				}
			}
			return ret;
		}

		/// <summary>
		/// 属性値を取得する
		/// </summary>
		/// <param name="attrs">属性一覧</param>
		/// <param name="key">属性名</param>
		private string getAttribute(XmlAttributeCollection attrs, string key)
		{
			// A missing attribute and an empty attribute both yield an empty string, so callers
			// cannot tell them apart.
			string ret = "";
			try
			{
				// GetNamedItem returns null for an absent attribute, and reading Value then
				// throws; the catch turns that into the empty default.
				ret = attrs.GetNamedItem(key).Value;
			}
			catch (Exception)
			{
			}
			return ret;
		}

	}
	#endregion

	#region Class ResourceInfo

	/// <summary>
	/// リソースファイルのﾘｿｰｽ名を返すクラス
	/// </summary>
	public class ResourceInfo
	{

		/// <summary>
		/// リソース名を返す
		/// </summary>
		public static string getResourceName()
		{
			// Chooses the resource base name from the stored language; any language other than the
			// two constants yields an empty string.
			string ret = "";
			string language = "";
			Hashtable tableSys = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			// Reads the system parameter table straight from the context, so that table must be
			// stored before this is called.
			language = (string)tableSys[Constant.SYSPRM_LANG];
			if (language.Equals(Constant.PRM_LANG_JP))
			{
				ret = "Selrinia.MAGNEW.MAGNEWResJpn";
			}
			else if (language.Equals(Constant.PRM_LANG_US))
			{
				ret = "Selrinia.MAGNEW.MAGNEWResEng";
			}
			return ret;
		}

	}
	#endregion

}
