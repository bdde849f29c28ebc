/*
 * Loads unit-selection candidates from AVPUnitList.xml in the current directory and publishes the
 * lists for the configured language in the application context. A single instance is kept in the
 * static instance_: GetInstance creates it on first use, and the public constructor throws
 * InvalidOperationException once an instance exists. Load parses four list elements under the XML
 * root into Unit and UnitTemp lists for JP and US. It then stores the JP or US pair under
 * APPLICATION_UNITS and APPLICATION_TEMP_UNIT according to the SYSPRM_LANG system parameter.
 */
using System;
using System.Collections;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Xml;

namespace Selrinia.AVP
{
	
	//<summary>
	// SELRINIA4000用 XMLを読み取り、単位切換え候補のリストを作成する。
	//</summary>
	public class AVPUnitListSetting
	{

		//XMLファイル名
		private const string XML_FILE_NAME = "\\AVPUnitList.xml";

		//フルパスを保持する。
		private string path_;

		//ApplicationContext
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		//コンストラクタ
		public AVPUnitListSetting() 
		{
			//唯一のインスタンス格納用変数の値を調べる
			if (instance_!=null)
				throw new InvalidOperationException("インスタンスは既に生成されています。");
			//インスタンスを作成する
			instance_=this;

			//フルパスを保持する。
			path_ = OperateWindow.getCuurentDirectory();
			// XML_FILE_NAME begins with a backslash, so it is appended straight to the directory
			// path without adding another separator.
			path_ += XML_FILE_NAME;
		}

		/// <summary>
		/// インスタンスを返す
		/// </summary>
		/// <returns></returns>
		public static AVPUnitListSetting GetInstance() {

			if (instance_ == null) {
				// Activator.CreateInstance runs the public constructor, which already sets
				// instance_, so this assignment stores the same object again.
				instance_ = (AVPUnitListSetting)Activator.CreateInstance(typeof(AVPUnitListSetting));
			}

			return instance_;
		}

		//XMLファイル読み込み
		public bool Load() {
			
			//アプリケーションパラメータより言語を取得
			string lang = Constant.PRM_LANG_JP;

			// ht may be null or may lack SYSPRM_LANG; in either case lang stays PRM_LANG_JP.
			Hashtable ht = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
 
			if(ht != null && ht[Constant.SYSPRM_LANG] != null)
			{
				lang = (string)ht[Constant.SYSPRM_LANG];
			}

			// Every list starts empty, so a file without, say, a UnitListUS element still
			// publishes an empty list for US.
			ArrayList unitListJP = new ArrayList();
			ArrayList unitListUS = new ArrayList();
			ArrayList unitTempListJP = new ArrayList();
			ArrayList unitTempListUS = new ArrayList();

			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			// A missing or malformed file makes Load return false before any application attribute
			// is changed.
			try{
				xDoc.Load(this.path_);
			}catch{
				return false;
			}

			XmlElement topElement = xDoc.DocumentElement;

			// 「UnitList」を取得
			foreach(XmlElement element in topElement.SelectNodes("*")){

				// Only element children are visited, so comment or text nodes directly under the
				// root are ignored.
				if(element.LocalName.Equals("UnitListJP")){
					unitListJP = setUnitList(element);
				}else if(element.LocalName.Equals("UnitListUS")){
					unitListUS = setUnitList(element);
				}else if(element.LocalName.Equals("UnitTempListJP")){
					unitTempListJP = setUnitTempList(element);
				}else if(element.LocalName.Equals("UnitTempListUS")){
					unitTempListUS = setUnitTempList(element);
				}
			}

			// lang is read again here with the same check as above, so a missing system-parameter
			// table or language key keeps the default.
			if(ht != null && ht[Constant.SYSPRM_LANG] != null)
				lang = (string)ht[Constant.SYSPRM_LANG];
			// A language other than JP or US publishes nothing, yet Load still returns true.
			if(lang.Equals(Constant.PRM_LANG_JP)){
				app_.setAttribute(Constant.APPLICATION_UNITS, unitListJP);
				app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, unitTempListJP);
			}else if(lang.Equals(Constant.PRM_LANG_US)){
				app_.setAttribute(Constant.APPLICATION_UNITS, unitListUS);
				app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, unitTempListUS);
			}

			return true;
		}

		//<summary>
		//引数のxmlElement要素から、インスタンスを作成しリストを返す。
		//</summary>
		//<param name="element"></param>
		//<returns></returns>
		private ArrayList setUnitList(XmlElement element) {
			ArrayList list = new ArrayList();	

			Unit unit = null;

			//ユニットのリストを作成する
			foreach(XmlElement element1 in element.SelectNodes("*")){

				//attributes
				XmlAttributeCollection attrs = element1.Attributes;

				string name = getAttribute(attrs, "name");

				// Entries without a name attribute are skipped, because getAttribute gives an
				// empty string for a missing attribute.
				if(name==null || name.Length == 0)
					continue;

				//UNITオブジェクトを作成する。
				unit = new Unit();

				unit.selriniaNo = getAttribute(attrs, "no");
				unit.selriniaName = getAttribute(attrs,"name");
				// MULTIPLIER must be numeric: a missing or non-numeric value makes Double.Parse
				// throw, and neither this method nor Load catches the exception.
				unit.selriniaMultiplier = Double.Parse(getAttribute(attrs, "MULTIPLIER"));
				unit.selriniaSubname = getAttribute(attrs, "subname");

				list.Add(unit);
			}
			return list;
		}

		private ArrayList setUnitTempList(XmlElement element) {
			ArrayList list = new ArrayList();	

			UnitTemp unitTemp = null;

			//ユニットのリストを作成する
			foreach(XmlElement element1 in element.SelectNodes("*")){

				//attributes
				XmlAttributeCollection attrs = element1.Attributes;

				string name = getAttribute(attrs, "name");

				if(name==null || name.Length == 0)
					continue;

				//UnitTempオブジェクトを作成する。
				unitTemp = new UnitTemp();

				unitTemp.selriniaNo = getAttribute(attrs, "no");
				unitTemp.selriniaName = getAttribute(attrs,"name");
				// COEFFICIENT and REVISION are parsed the same way, so both are required on every
				// named temperature entry.
				unitTemp.selriniaCoefficient = Double.Parse(getAttribute(attrs, "COEFFICIENT"));
				unitTemp.selriniaRevision = Double.Parse(getAttribute(attrs, "REVISION"));

				list.Add(unitTemp);
			}
			return list;
		}

		private string getAttribute(XmlAttributeCollection attrs, string key) {

			string buf = "";
			// GetNamedItem returns null for an absent attribute, so reading Value throws. The
			// exception is swallowed and the empty default is returned.
			try {
				//属性取得
				buf = attrs.GetNamedItem(key).Value;

			} catch (Exception e) {

			}
			return buf;
		}

		//オブジェクトを唯一に保つための格納用変数
		private static AVPUnitListSetting instance_=null;
	}
}
