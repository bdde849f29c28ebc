/*
 * Loads the ATT unit tables from ATTUnitList.xml in the application's current directory and
 * publishes the temperature-unit list for the configured language. A single instance is kept in a
 * static field. GetInstance creates it through the public constructor, and that constructor
 * refuses a second construction. Load reads the file and walks the top element's children by local
 * name. Each list becomes records through setUnitList or setUnitTempList, with getAttribute
 * supplying the attribute text. Only the JP or the US temperature list is stored in the
 * application context, under APPLICATION_ALL_TEMP_ATT_UNIT.
 */
using System;
using System.Xml;
using System.Collections;
using Selrinia.Comm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT
{
	/// <summary>
	/// ATTUnitListSetting: 
	/// </summary>
	public class ATTUnitListSetting
	{
		/// <summary>
		/// The shared instance is assigned by the constructor itself, so both GetInstance and
		/// direct construction fill it.
		/// </summary>
		static private ATTUnitListSetting instance_ = null;

		/// <summary>
		/// The leading backslash lets the name be appended straight onto the directory path.
		/// </summary>
		private const string XML_FILE_NAME = @"\ATTUnitList.xml";
		private string path_;
		private ApplicationContext app_ = ApplicationContext.GetInstance();


		/// <summary>
		/// </summary>
		/// <returns></returns>
		static public ATTUnitListSetting GetInstance()
		{
			// CreateInstance runs the public constructor, which has already stored itself in
			// instance_; the assignment here writes the same object.
			if(instance_ == null)
				instance_ = (ATTUnitListSetting)System.Activator.CreateInstance(typeof(ATTUnitListSetting));
			return instance_;
		}

		/// <summary>
		/// </summary>
		public ATTUnitListSetting()
		{
			// A second construction throws InvalidOperationException, so any later access must go
			// through GetInstance.
			if(instance_ != null)
				throw new InvalidOperationException("インスタンスは既に生成されています。");
			instance_ = this;
			path_ = OperateWindow.getCuurentDirectory();
			path_ += XML_FILE_NAME;
		}

		/// <summary>
		/// XML 
		/// </summary>
		/// <returns></returns>
		public bool Load()
		{
			// Language defaults to Japanese when no system parameter table is stored in the
			// application context.
			string srLanguage = Constant.PRM_LANG_JP;
			Hashtable syshash = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if(syshash != null)
				srLanguage = (string)syshash[Constant.SYSPRM_LANG];

			ArrayList ALUnit = new ArrayList();
			ArrayList ALUnitTemp = new ArrayList();
			ArrayList unitTempListJP = new ArrayList();
			ArrayList unitTempListUS = new ArrayList();

			XmlDocument document = new XmlDocument();
			// With no resolver, loading does not fetch external resources such as DTDs.
			document.XmlResolver = null;
			try
			{
				// Any load failure, such as a missing file or malformed XML, makes Load return
				// false and publish nothing.
				document.Load(path_);
			}
			catch
			{
				return false;
			}

			XmlElement top = document.DocumentElement;
			// Children are matched by local name and unknown names are skipped; if a temperature
			// list appears twice, the later one replaces the earlier.
			foreach (XmlElement mainElement in top.SelectNodes("*"))
			{
				if (mainElement.LocalName.Equals("UnitListJP"))
				{
					setUnitList(mainElement);
				}
				else if (mainElement.LocalName.Equals("UnitListUS"))
				{
					setUnitList(mainElement);
				}
				else if (mainElement.LocalName.Equals("UnitTempListJP"))
				{
					unitTempListJP = setUnitTempList(mainElement);
				}
				else if (mainElement.LocalName.Equals("UnitTempListUS"))
				{
					unitTempListUS = setUnitTempList(mainElement);
				}
			}

			if(syshash != null)
				srLanguage = (string)syshash[Constant.SYSPRM_LANG];
			// A language other than JP or US publishes no list, although Load still returns true.
			if (srLanguage.Equals(Constant.PRM_LANG_JP)) 
			{
				app_.setAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT, unitTempListJP);
			}
			else if (srLanguage.Equals(Constant.PRM_LANG_US))
			{
				app_.setAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT, unitTempListUS);
			}
			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		private ArrayList setUnitList(XmlElement element)
		{
			ArrayList ALUnit    = new ArrayList();
			Unit      unitrecord = null;
			XmlAttributeCollection attrs;
			string name;
			foreach (XmlElement listElement in element.SelectNodes("*"))
			{
				attrs = listElement.Attributes;
				name = getAttribute(attrs, "name");
				// Entries with a missing or empty name are skipped; getAttribute yields "" rather
				// than null for absent attributes.
				if (name == null || name.Length == 0) continue;
				unitrecord = new Unit();
				unitrecord.selriniaNo = getAttribute(attrs, "no");
				unitrecord.selriniaName = getAttribute(attrs, "name");
				// A missing or non-numeric MULTIPLIER makes double.Parse throw, and nothing in
				// Load catches it; parsing follows the current culture's number format.
				unitrecord.selriniaMultiplier = double.Parse(getAttribute(attrs, "MULTIPLIER"));
				unitrecord.selriniaSubname = getAttribute(attrs, "subname");
				ALUnit.Add(unitrecord);
			}
			return ALUnit;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		private ArrayList setUnitTempList(XmlElement element)
		{
			ArrayList ALUnitTemp  = new ArrayList();
			UnitTemp  unitrecord = null;
			XmlAttributeCollection attrs;
			string name;
			foreach (XmlElement listElement in element.SelectNodes("*"))
			{
				attrs = listElement.Attributes;
				name = getAttribute(attrs, "name");
				if (name == null || name.Length == 0) continue;
				unitrecord = new UnitTemp();
				unitrecord.selriniaNo = getAttribute(attrs, "no");
				unitrecord.selriniaName = getAttribute(attrs, "name");
				// COEFFICIENT and REVISION are parsed the same way, so either one missing or
				// non-numeric throws out of Load.
				unitrecord.selriniaCoefficient = double.Parse(getAttribute(attrs, "COEFFICIENT"));
				unitrecord.selriniaRevision = double.Parse(getAttribute(attrs, "REVISION"));
				ALUnitTemp.Add(unitrecord);
			}
			return ALUnitTemp;
		}

		/// <summary>
		/// </summary>
		/// <param name="attrs"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		private string getAttribute(XmlAttributeCollection attrs, string key)
		{
			string value = "";
			try
			{
				// GetNamedItem gives null for an absent attribute; the exception from reading its
				// Value is swallowed, so the caller gets "".
				value = attrs.GetNamedItem(key).Value;
			}
			catch (Exception)
			{
			}
			return value;
		}
	}
}
