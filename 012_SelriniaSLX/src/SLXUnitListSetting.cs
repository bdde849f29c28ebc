/*
 * Reads the unit, temperature-unit, weight-unit and external-switch lists from SLXUnitList.xml in
 * the application's current directory. It then publishes the lists for the configured language in
 * the application context. The class is a lazily created singleton: GetInstance builds the one
 * instance through the public constructor, which records itself in instance_ and throws
 * InvalidOperationException on any later construction. Load parses the file and hands each
 * recognised section to setUnitList, setUnitTempList or setComboList. These turn child elements
 * into Unit, UnitTemp or ComboInfo objects through getAttribute, and Load then stores either the
 * Japanese or the US set.
 */
using System;
using System.Collections;

using System.Xml;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SLX
{
	/// <summary>
	/// 単位変換処理XML読込クラス
	/// </summary>
	public class SLXUnitListSetting
	{
		/// <summary>
		/// The name carries its own leading backslash because it is appended directly to the
		/// directory string.
		/// </summary>
		private const string XML_FILE_NAME = @"\SLXUnitList.xml";

		private static SLXUnitListSetting instance_ = null ;
		private string path_;
		private ApplicationContext app_ = ApplicationContext.GetInstance();
		
		#region Constructor
		public SLXUnitListSetting()
		{
			// Any direct construction after the first throws, so callers obtain the object through
			// GetInstance.
			if( instance_ != null )
			{
				throw new System.InvalidOperationException( "インスタンスは既に生成されています。" ) ;
			}
			instance_ = this ;

			// XMLファイルへのパス
			path_ = OperateWindow.getCuurentDirectory();
			path_ += XML_FILE_NAME;
		}
		
		/// <summary>
		/// 唯一のインスタンスを取得する
		/// </summary>
		/// <returns></returns>
		public static SLXUnitListSetting GetInstance() 
		{ 
			if( instance_ == null )
			{
				// Activator.CreateInstance runs the public constructor, which already assigns
				// instance_; this line stores that same object again.
				instance_ = (SLXUnitListSetting)Activator.CreateInstance(typeof(SLXUnitListSetting));
			}
			return instance_ ; 
		}

		#endregion

		#region Method
		/// <summary>
		/// XML読込処理
		/// </summary>
		/// <returns></returns>
		public bool Load()
		{
			// Japanese is the default when the application context holds no system parameter
			// table.
			string karaList = Constant.PRM_LANG_JP;
			Hashtable attr = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			//システムパラメータがｱｯﾌﾟﾘｹｰｼｮﾝｺﾝﾃｷｽﾄにない場合は日本語とする
			if (attr != null)
			{
				karaList = (string)attr[Constant.SYSPRM_LANG];
			}

			// 単位変換のリスト
			ArrayList unitListJP = new ArrayList();
			ArrayList unitListUS = new ArrayList();

			// 温度単位変換のリスト
			ArrayList tempUnitListJP = new ArrayList();
			ArrayList tempUnitListUS = new ArrayList();

			// 重量単位のリスト
			ArrayList weightUnitListJP = new ArrayList();
			ArrayList weightUnitListUS = new ArrayList();

			// 外部切換設定レリース値スレショルド値のリスト
			ArrayList exSwitchListJP = new ArrayList();
			ArrayList exSwitchListUS = new ArrayList();

			// XMLファイルからデータ読み込み
			XmlDocument xmldom = new XmlDocument();
			try
			{
				xmldom.Load(path_);
			}
			catch
			{
				// Any failure in loading, such as a missing file or malformed XML, returns false
				// before any context attribute is written, so lists stored earlier stay in place.
				return false;
			}

			// <UnitList></UnitList>エレメント取得
			XmlElement root = xmldom.DocumentElement;

			// 日本語モードと英語モードを読み込む
			foreach(XmlElement child in root.SelectNodes("*"))
			{
				// Child elements are matched by local name, and unrecognised names are ignored. A
				// section that is absent leaves its list empty, and that empty list is what gets
				// stored. If a section repeats, the later one replaces the earlier.
				if(child.LocalName.Equals("UnitListJP"))
				{
					//日本語モードのデータ読込
					unitListJP = setUnitList(child);
				}			
				else if(child.LocalName.Equals("UnitListUS"))
				{
					//英語モードのデータ読込
					unitListUS = setUnitList(child);
				}
				else if(child.LocalName.Equals("UnitTempListJP"))
				{
					//日本語モードのデータ読込
					tempUnitListJP = setUnitTempList(child);
				}			
				else if(child.LocalName.Equals("UnitTempListUS"))
				{
					//英語モードのデータ読込
					tempUnitListUS = setUnitTempList(child);
				}
                else if (child.LocalName.Equals(SLXConstant.CMBLIST_WEIGHT_UNIT_JP))
                {
                    //日本語モードのデータ読込
                    weightUnitListJP = setUnitList(child);
                }
                else if (child.LocalName.Equals(SLXConstant.CMBLIST_WEIGHT_UNIT_US))
                {
                    //英語モードのデータ読込
                    weightUnitListUS = setUnitList(child);
                }
                else if (child.LocalName.Equals(SLXConstant.CMBLIST_EX_SWITCH_JP))
                {
                    //日本語モードのデータ読込
                    exSwitchListJP = setComboList(child);
                }
                else if (child.LocalName.Equals(SLXConstant.CMBLIST_EX_SWITCH_US))
                {
                    //英語モードのデータ読込
                    exSwitchListUS = setComboList(child);
                }
            }

            if (attr != null)
            {
                karaList = (string)attr[Constant.SYSPRM_LANG];
            }
            // Only the JP and US values store lists; any other language value leaves the context
            // unchanged, and Load still returns true.
            if (karaList.Equals(Constant.PRM_LANG_JP))
			{
				//単位変換アプリケーションコンテキストに格納
				app_.setAttribute(Constant.APPLICATION_UNITS, unitListJP);
				app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, tempUnitListJP);
				app_.setAttribute(SLXConstant.APPLICATION_WEIGHT_UNITS, weightUnitListJP);
				app_.setAttribute(SLXConstant.APPLICATION_EX_SWITCH, exSwitchListJP);
				
			}
			else if (karaList.Equals(Constant.PRM_LANG_US))
			{
				//単位変換アプリケーションコンテキストに格納
				app_.setAttribute(Constant.APPLICATION_UNITS, unitListUS);
				app_.setAttribute(Constant.APPLICATION_TEMP_UNIT, tempUnitListUS);
				app_.setAttribute(SLXConstant.APPLICATION_WEIGHT_UNITS, weightUnitListUS);
				app_.setAttribute(SLXConstant.APPLICATION_EX_SWITCH, exSwitchListUS);
				
			}
			return true;

		}

        /// <summary>
		/// 単位リストを作成
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		private ArrayList setUnitList(XmlElement element)
		{
			ArrayList unitList = new ArrayList();
			Unit unit = null;

			// <UnitList langj=“”></UnitList>エレメント取得
			foreach(XmlElement child in element.SelectNodes("*"))
			{
				XmlAttributeCollection attrs = child.Attributes;
				//コード、名称取得
				string unitName = getAttribute( attrs, "name" );
				// Entries whose name attribute is absent or empty are skipped. For example, no="1"
				// name="a" MULTIPLIER="0.5" subname="b" yields a Unit with multiplier 0.5.
				if(unitName != null && unitName.Length != 0)
				{
					unit = new Unit();					
					unit.selriniaNo = getAttribute( attrs, "no" );
					unit.selriniaName = getAttribute( attrs, "name" );
					// Double.Parse uses the current culture and throws on the empty string
					// returned for a missing attribute, and neither this method nor Load catches
					// it. Every named entry therefore needs a numeric MULTIPLIER.
					unit.selriniaMultiplier = Double.Parse(getAttribute( attrs, "MULTIPLIER" ));
					unit.selriniaSubname = getAttribute( attrs, "subname" );

					//単位リストに格納
					unitList.Add(unit);
				}
			}
			return unitList;
		}
		
        /// <summary>
        /// 単位リスト(温度)を作成
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private ArrayList setUnitTempList(XmlElement element)
		{
			ArrayList unitList = new ArrayList();
			UnitTemp unit = null;

			// <UnitList langj=“”></UnitList>エレメント取得
			foreach(XmlElement child in element.SelectNodes("*"))
			{
				XmlAttributeCollection attrs = child.Attributes;
				//コード、名称取得
				string unitName = getAttribute( attrs, "name" );
				if(unitName != null && unitName.Length != 0)
				{
					unit = new UnitTemp();
					unit.selriniaNo = getAttribute( attrs, "no" );
					unit.selriniaName = getAttribute( attrs, "name" );
					// As with MULTIPLIER, named temperature entries need numeric COEFFICIENT and
					// REVISION attributes.
					unit.selriniaCoefficient = Double.Parse(getAttribute( attrs, "COEFFICIENT" ));
					unit.selriniaRevision = Double.Parse(getAttribute( attrs, "REVISION" ));

					//単位リストに格納
					unitList.Add(unit);
				}
			}
			return unitList;
		}

		/// <summary>
		/// XMLから属性値を取得する
		/// </summary>
		/// <param name="attrs">属性</param>
		/// <param name="key">属性</param>
		/// <returns></returns>
		private string getAttribute(XmlAttributeCollection attrs, string key) 
		{
			string str = "";
			try
			{
				// GetNamedItem returns null for an absent attribute, so reading Value throws; the
				// catch turns that case into the empty string.
				str = attrs.GetNamedItem(key).Value;
			}
			catch (Exception)
			{
				// 該当属性なしエラーは無視する
			}
			return str;
		}


        /// <summary>
        /// コンボボックスリストを作成
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private ArrayList setComboList(XmlElement element)
        {
            ArrayList comboList = new ArrayList();
            ComboInfo comboInfo = null;

            // <ComboList langj=“”></ComboList>エレメント取得
            foreach (XmlElement child in element.SelectNodes("*"))
            {
                XmlAttributeCollection attrs = child.Attributes;
                //コード、名称取得
                string comboName = getAttribute(attrs, "name");
                if (comboName != null && comboName.Length != 0)
                {
					comboInfo = new ComboInfo();
                    comboInfo.no = getAttribute(attrs, "no");
                    comboInfo.name = getAttribute(attrs, "name");
                    // code must parse as an Int32, which also rules out values beyond its range,
                    // and multiplier must parse as a double.
                    comboInfo.code = Int32.Parse(getAttribute(attrs, "code"));
                    comboInfo.multiplier = Double.Parse(getAttribute(attrs, "multiplier"));
                
					//リストに格納
                    comboList.Add(comboInfo);
                }
            }
            return comboList;
        }

		#endregion

	}
}
