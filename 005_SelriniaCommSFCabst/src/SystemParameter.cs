/*
 * Reads the XML configuration file through a single SystemParameter object and writes single
 * parameter values back to it. Load fills four collections: named parameters, devices keyed by
 * name, CF cards in document order, and named groups of Unit objects. Callers get the object from
 * GetInstance and must call Load before reading the collection properties. They must call Load
 * again after writeProperty or writeUnitProperty, because those methods change only the file. Util
 * maps the session's model code to a DEVICE_KIND number, rounds half away from zero and turns
 * packed-BCD bytes into an int, while the Wizard classes only hold strings for wizard screens.
 */
using System;
using System.Xml;
using System.Collections;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.Comm.SFCabst
{
    /// <summary>
    /// コンフィギュレーションファイルを参照して、システムが利用するパラメータ
    /// 情報を、Fileに保持するクラスです。
    /// Singletonパターンを利用してます。
    /// </summary>
    public class SystemParameter
    {
        /// <summary>
        /// 
        /// </summary>
        private static SystemParameter instance_ = null;

        /// <summary>
        /// 
        /// </summary>
        private const string XML_FILE_NAME = @"\CommPad.xml";
         
        /// <summary>
        /// 
        /// </summary>
        private String path_;


        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public SystemParameter()
        {
            // Only one instance may ever exist: a direct new SystemParameter() after any instance
            // exists throws, so once the first object is created all code must go through
            // GetInstance.
            if (instance_ != null)
            {
                // インスタンスは既に生成されています。
                throw new InvalidOperationException(
                    "インスタンスは既に生成されています。");
            }

            // Storing this in instance_ inside the constructor is what makes a directly
            // constructed object become the one GetInstance later returns.
            instance_ = this;
            // The path is fixed at construction: XML_FILE_NAME, which begins with a backslash, is
            // appended to the string from OperateWindow.getCuurentDirectory(). Load and both write
            // methods all use this one path.
            path_ = OperateWindow.getCuurentDirectory();
            path_ = path_ + XML_FILE_NAME;        
        }

        /// <summary>
        /// メソッドです。
        /// SystemParameterのインスタンスを生成取得します。
        /// </summary>
        public static  SystemParameter GetInstance()
        {
            // Creation is lazy. Activator.CreateInstance runs the public constructor, which
            // already stores the new object in instance_, and the assignment here stores that same
            // object again.
            if (instance_ == null)
            {
                // インスタンスはまだ生成されていない場合、自身を生成する。
                instance_ =
                    (SystemParameter)System.Activator.CreateInstance(
                        typeof(SystemParameter)
                        );
            }

            // The returned object's collections stay null until Load has been called on it.
            return instance_;
        }


        /*====================================*/
        /*  変数		                      */
        /*====================================*/

        /// <summary>
        /// Configファイルのパラメータリスト
        /// </summary>
        private Hashtable ParameterList;

        /// <summary>
        /// 双方向通信装置のリスト
        /// </summary>
        private Hashtable DeviceList;

        /// <summary>
        /// CFカードのリスト
        /// </summary>
        private ArrayList CFCardList;

        /// <summary>
        /// 時間単位（R/I、Dから/C、E/Ctunit、時間単位、体積計測流量単位、重量計測流量単位）
        /// 時間単位のリスト
        /// </summary>
        private Hashtable UnitList;
 

        /// <summary>
        ///  Configファイルのパラメータリスト
        /// </summary>
        public Hashtable Parameters
        {
            // Returns the live Hashtable rather than a copy, so a caller that changes it changes
            // the shared state; the value is null before Load.
            get
            {
                return ParameterList;
            }

        }

        /// <summary>
        /// 双方向通信装置のリスト
        /// </summary>
        public Hashtable Devices
        {
            // Keys are each device's name attribute and values are Device objects built in
            // setDeviceList.
            get
            {
                return DeviceList;
            }
        }

        /// <summary>
        /// CFカードのリスト
        /// </summary>
        public ArrayList CFCards
        {
            // Cards appear in the order of their nodes in the file.
            get
            {
                return CFCardList;
            }
        }

        /// <summary>
        /// 時間単位（R/I、Dから/C、E/Ctunit、時間単位、体積計測流量単位、重量計測流量単位）
        /// 時間単位のリスト
        /// </summary>
        public Hashtable Units
        {
            // Keys are unit group names and each value is an ArrayList of Unit objects in document
            // order.
            get
            {
                return UnitList;
            }
        }

        /// <summary>
        /// Configファイルのパス
        /// </summary>
        public string DocPath
        {
            get
            {
                return path_;
            }
        }


        /// <summary>
        /// メソッドです。
        /// </summary>
        /// <returns>
        /// bool 
        /// </returns>
        public bool Load()
        {
            // Fresh collections are made on every call, so a reload drops earlier contents. A
            // failed file load still leaves the properties as empty collections rather than null.
            ParameterList = new Hashtable();
            DeviceList = new Hashtable();
            CFCardList = new ArrayList();
            UnitList = new Hashtable();

            XmlDocument doc = new XmlDocument();
            // With no resolver the parser does not fetch external resources, such as a DTD, that
            // the file refers to.
            doc.XmlResolver = null;
            try
            {
                // Any failure to read or parse the file ends the method with false, and the
                // collections stay empty.
                doc.Load(path_);
            }
            catch
            {
                return false;
            }

            XmlElement root = doc.DocumentElement;
            // Only the root's direct children are examined, and unknown names are skipped.
            // Matching uses LocalName, so a namespace prefix on a list element does not matter. If
            // a list name appears twice, its entries go into the same collection, where a repeated
            // Hashtable key makes Add throw.
            foreach (XmlElement elm in root.ChildNodes)
            {
                if (elm.LocalName.Equals("ParameterList"))
                {
                    setParameterList(elm);
                }
                else if (elm.LocalName.Equals("DeviceList"))
                {
                    setDeviceList(elm);
                }
                else if (elm.LocalName.Equals("CFCardList"))
                {
                    setCFCardList(elm);
                }
                else if (elm.LocalName.Equals("UnitList"))
                {
                    setUnitList(elm);
                }
            }
            return true;
        }


        /// <summary>
        /// Writes mode into the value attribute of an existing ParameterList entry chosen by type:
        /// 1 selects unitDSTJ and 2 selects unitATT. Any other type changes nothing but still saves
        /// the file. A missing entry is not created, and the Parameters table in memory is not
        /// updated.
        /// </summary>
        public bool writeUnitProperty(string mode, int type)// 0.2p01 v 機種別　2006/4/26
        {
            bool ret = true;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(path_);
            }
            catch
            {
                // A load failure only sets the result to false; the root check below decides
                // whether anything is edited or saved.
                ret = false;
            }

            XmlElement root = doc.DocumentElement;
            // Without a root element there is nothing to edit, so the method returns before Save
            // and the file is left as it was.
            if (root == null)
            {
                return false;
            }
            foreach (XmlElement elm in root.ChildNodes)
            {
                if (elm.LocalName.Equals("ParameterList"))
                {
                    foreach (XmlElement element in elm.ChildNodes)
                    {
                        XmlAttributeCollection attrs = element.Attributes;

                        // This direct lookup requires every child of ParameterList to carry a name
                        // attribute; a child without one throws out of the method before anything
                        // is saved.
                        string paramName = attrs.GetNamedItem("name").Value;
                        if (paramName != null && paramName.Length != 0)
                        {
                            if (type == 1 && "unitDSTJ".Equals(paramName))
                            {
                                attrs.GetNamedItem("value").Value = mode;
                                // The break leaves only the inner loop after the first match, so a
                                // later entry with the same name in that list keeps its old value.
                                break;
                            }
                            else if (type == 2 && "unitATT".Equals(paramName))
                            {
                                attrs.GetNamedItem("value").Value = mode;
                                break;
                            }
                        }
                    }
                }
            }
            // The whole document is rewritten to the same path.
            doc.Save(path_);
            
            return ret;
        }


        /// <summary>
        /// Sets the value of the ParameterList entry whose name equals writeKey, comparing exactly
        /// and case-sensitively. When no entry matches, it appends a new Parameter element and then
        /// saves. For example, with no entry named "x", writeProperty("x", "1") appends
        /// &lt;Parameter name="x" value="1"/&gt; as the last child. As with writeUnitProperty,
        /// Parameters shows the change only after Load.
        /// </summary>
        public bool writeProperty(string writeKey, string writeValue)
        {
            bool ret = true;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(path_);
            }
            catch
            {
                ret = false;
            }

            XmlElement root = doc.DocumentElement;
            if (root == null)
            {
                return false;
            }
            // isSame is set once for the whole loop, so after a match in one ParameterList
            // element, any later ParameterList element gets no appended entry.
            bool isSame = false;
            foreach (XmlElement elm in root.ChildNodes)
            {
                if (elm.LocalName.Equals("ParameterList"))
                {
                    foreach (XmlElement element in elm.ChildNodes)
                    {
                        XmlAttributeCollection attrs = element.Attributes;

                        string paramName = attrs.GetNamedItem("name").Value;
                        if (paramName != null && paramName.Length != 0)
                        {
                            if (writeKey.Equals(paramName))
                            {
                                attrs.GetNamedItem("value").Value = writeValue;
                                isSame = true;
                                break;
                            }
                        }
                    }
                    // The new element is built with exactly two attributes, name and value, the
                    // same shape that setParameterList reads.
                    if (isSame == false)
                    {
                        // ない時は追加



                        // Elementの生成
                        XmlNode elm2 = doc.CreateElement("Parameter");
						// Attributeの生成
						XmlAttribute attr = doc.CreateAttribute("name");
						// Attributeのtext情報の生成
						attr.Value = writeKey;
						// Attributeをelmに追加
						elm2.Attributes.Append(attr);

						// Attributeの生成
						attr = doc.CreateAttribute("value");
						// Attributeのtext情報の生成
						attr.Value = writeValue;
						// Attributeをelmに追加
						elm2.Attributes.Append(attr);

                        // 最後に追加
                        elm.AppendChild(elm2);
                    }
                }
            }
            // Saving happens even when the load failed with a root present; the return value then
            // reports false.
            doc.Save(path_);

            return ret;
        }
        
        /// <summary>
        /// Configファイルのパラメータリストを保持する。
        /// </summary>
        /// <param name="element">
        /// </param>
        private void setParameterList(XmlElement element)
        {
            // Entries with a missing or empty name are skipped, and a missing value becomes an
            // empty string. A repeated name makes Hashtable.Add throw ArgumentException, which
            // escapes from Load.
            foreach (XmlElement elm in element.ChildNodes)
            {
                XmlAttributeCollection attrs = elm.Attributes;

                string name = getAttribute(attrs, "name");
                if (name != null && name.Length != 0)
                {
                    String value = getAttribute(attrs, "value");
                    ParameterList.Add(name, value);
                }
            }
        }

        /// <summary>
        /// 双方向通信装置のリストを保持する。
        /// </summary>
        /// <param name="element">
        /// </param>
        private void setDeviceList(XmlElement element)
        {
            Device dev = null;
            foreach (XmlElement elm in element.ChildNodes)
            {
                dev = new Device();
                XmlAttributeCollection attrs = elm.Attributes;

                dev.selriniaName = getAttribute(attrs, "name");
                dev.selriniaDll = getAttribute(attrs, "dll");
                dev.selriniaDescription = getAttribute(attrs, "description");
                dev.selriniaDescriptionJp = getAttribute(attrs, "descriptionJP");

                // A device with no name attribute is stored under the empty string; a second
                // device with the same name throws from Hashtable.Add.
                this.DeviceList.Add(dev.selriniaName, dev);
            }
        }

        /// <summary>
        /// CFカードのリストを保持する。
        /// </summary>
        /// <param name="element">
        /// </param>
        private void setCFCardList(XmlElement element)
        {
            CFCard card = null;
            // This loop takes every child node, not only elements. A node such as a comment has
            // null Attributes, so each getAttribute call returns an empty string and a card with
            // empty fields is still added.
            foreach (XmlNode elm in element.ChildNodes)
            {
                card = new CFCard();
                XmlAttributeCollection attrs = elm.Attributes;

                card.selriniaName = getAttribute(attrs, "name");
                card.selriniaProtocol = getAttribute(attrs, "protocol");
                card.selriniaDescription = getAttribute(attrs, "description");

                CFCardList.Add(card);
            }
        }

        /// <summary>
        /// 単位のリストを保持する。
        /// </summary>
        private void setUnitList(XmlElement element)
        {
            Unit unit = null;
            XmlAttributeCollection attrs = null;

            foreach (XmlElement elm in element.ChildNodes)
            {
                attrs = elm.Attributes;

                string name = getAttribute(attrs, "name");

                // name is never null here because getAttribute returns "" for a missing attribute.
                // A group with an empty name is skipped together with all its children.
                if (name.Length != 0)
                {
                    ArrayList list = new ArrayList();

                    foreach (XmlElement elm2 in elm.ChildNodes) {
                        unit = new Unit();
                        attrs = elm2.Attributes;

                        unit.selriniaNo = getAttribute(attrs, "No");
                        unit.selriniaName = getAttribute(attrs, "name");
                        // Double.Parse uses the current culture. A missing MULTIPLIER gives "",
                        // which throws FormatException out of Load and stops any lists that come
                        // later in the file.
                        unit.selriniaMultiplier = Double.Parse(getAttribute(attrs, "MULTIPLIER"));
                        unit.selriniaSubname = getAttribute(attrs, "subname");

                        list.Add(unit);
                    }
                    // For example, a group named "flow" with three child elements becomes
                    // UnitList["flow"], holding three Unit objects in document order.
                    UnitList.Add(name, list);
                }
            }
        }

        /// <summary>
        /// プロパティのキー名から値をStringで取得。
        /// </summary>
        /// <param name="key">
        /// キー名
        /// </param>
        /// <returns>
        /// String プロパティの値を返します。
        /// </returns>
        private String getAttribute(XmlAttributeCollection attrs, String key)
        {
            // The empty default is returned when attrs is null or the attribute is absent; both
            // cases make the lookup below throw, and the catch swallows it.
            String value = "";

            try
            {
                value = attrs.GetNamedItem(key).Value;
            }
            catch (Exception)
            {
            }
            return value;
        }
    }

    /// <summary>
    /// 時間測定に対する単位を保持するクラスです。
    /// </summary>
    public class Unit
    {


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Unit()
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Unit(string no, string name, double multiplier, string subname)
        {
            // The number is set through the property and the other values go straight to the
            // fields; both routes store the same values.
            selriniaNo = no;
            sfcname_ = name;
            sfcmultiplier_ = multiplier;
            sfcsubname_ = subname;
        }


        /// <summary>
        /// 単位に対する内部コードを保持するプロパティ
        /// </summary>
        private string sfcno_;
        public string selriniaNo
        {
            get
            {
                return sfcno_;
            }
            set
            {
                sfcno_ = value;
            }
        }


        /// <summary>
        /// 単位名を保持するプロパティ
        /// </summary>
        private string sfcname_;
        public string selriniaName
        {
            get
            {
                return sfcname_;
            }
            set
            {
                sfcname_ = value;
            }
        }

        /// <summary>
        /// 乗数を保持するプロパティ
        /// </summary>
        private double sfcmultiplier_;
        public double selriniaMultiplier
        {
            get
            {
                return sfcmultiplier_;
            }
            set
            {
                sfcmultiplier_ = value;
            }
        }


        /// <summary>
        /// サブ単位名を保持するプロパティ
        /// </summary>
        private string sfcsubname_;
        public string selriniaSubname
        {
            get
            {
                return sfcsubname_;
            }
            set
            {
                sfcsubname_ = value;
            }
        }
    }


    /// <summary>
    /// 流量単位EU値を保持するクラスです。
    /// </summary>
    public class UnitEU
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UnitEU()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UnitEU(string no, string name, double code)
        {
            // Stores the same three values that the public properties expose; there is no
            // validation of code.
            selriniaNo = no;
            sfcname_ = name;
            sfccode_ = code;            
        }


        /// <summary>
        ///  単位に対する内部コードを保持するプロパティ
        /// </summary>
        private string sfcno_;
        public string selriniaNo
        {
            get
            {
                return sfcno_;
            }
            set
            {
                sfcno_ = value;
            }
        }

        /// <summary>
        /// 単位EU値名を保持するプロパティ
        /// </summary>
        private string sfcname_;
        public string selriniaName
        {
            get
            {
                return sfcname_;
            }
            set
            {
                sfcname_ = value;
            }
        }

        /// <summary>
        /// EUコードを保持するプロパティ
        /// </summary>
        private double sfccode_;
        public double selriniaCode
        {
            get
            {
                return sfccode_;
            }
            set
            {
                sfccode_ = value;
            }
        }
    }


    /// <summary>
    /// 温度単位を保持するクラスです。
    /// </summary>
    public class UnitTemp
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UnitTemp()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UnitTemp(string no, string name, double coefficient, double revision)
        {
            // Coefficient and revision are stored as given; this class does no conversion with
            // them.
            selriniaNo = no;
            sfcname_ = name;
            sfccoefficient_ = coefficient;
            sfcrevision_ = revision;            
        }


        /// <summary>
        ///  単位に対する内部コードを保持するプロパティ
        /// </summary>
        private string sfcno_;
        public string selriniaNo
        {
            get
            {
                return sfcno_;
            }
            set
            {
                sfcno_ = value;
            }
        }

        /// <summary>
        /// 温度単位名を保持するプロパティ
        /// </summary>
        private string sfcname_;
        public string selriniaName
        {
            get
            {
                return sfcname_;
            }
            set
            {
                sfcname_ = value;
            }
        }

        /// <summary>
        /// 変換係数を保持するプロパティ
        /// </summary>
        private double sfccoefficient_;
        public double selriniaCoefficient
        {
            get
            {
                return sfccoefficient_;
            }
            set
            {
                sfccoefficient_ = value;
            }
        }

        /// <summary>
        /// 補正値を保持するプロパティ
        /// </summary>
        private double sfcrevision_;
        public double selriniaRevision
        {
            get
            {
                return sfcrevision_;
            }
            set
            {
                sfcrevision_ = value;
            }
        }
    }


    /// <summary>
    /// バックライト、プリンタなどの共通処理を行うクラスです。
    /// </summary>
    public class Util
    {
	    /// <summary>
	    /// 機種種別
	    /// </summary>
	    public enum DEVICE_KIND
	    {
		    /// <summary>
		    /// These integers are what getModel returns; -1 there means no kind matched.
		    /// </summary>
		    DSTJ = 0,               // DSTJ
		    ATT = 1,                // ATT
		    AVP = 2,                // AVP
		    PTG = 3,                // PTG
		    SCT = 4,                // SCT
		    MAGNEW = 5,             // MAGNEW
		    ALTJ = 6,				// ALTJ
		    GTX = 7,				// GTX
		    SLX = 8,                //SLX
            STEAMcube = 9           //STEAMcube
	    };

        /// <summary>
        ///ModelTypeコンストラクタ
        /// </summary>
        public Util()
        {
          
        }
        /// <summary>
        /// 
        /// </summary>
	    /// <returns>
	    /// int 型の機種種別リスト</returns>
        public static int getModel()
        {
            // -1 is returned for any model string that matches no case, including null, since a
            // switch on a null string falls through to default.
            int retModel = -1;

            /* WBDB Attribute取得 */
            SessionContext session = ApplicationContext.GetInstance().getSession();
            // The session attribute must be a string or null; any other type makes this cast throw
            // InvalidCastException.
            string model = (string)session.getAttribute(Constant.SESSION_MODEL);

            switch (model)
            {
                case "F":
                    retModel = (int)DEVICE_KIND.DSTJ;
                    break;
                case "0":
                    retModel = (int)DEVICE_KIND.ATT;
                    break;
                case "5":
                    retModel = (int)DEVICE_KIND.AVP;
                    break;
                case "PTG":
                    retModel = (int)DEVICE_KIND.PTG;
                    break;
                // Two codes share one kind, so the mapping is not one-to-one: a session model of
                // "6" returns 4, the same as "3".
                case "3":
                case "6":
                    retModel = (int)DEVICE_KIND.SCT;
                    break;
                case "1":
                    retModel = (int)DEVICE_KIND.MAGNEW;
                    break;
                case "2":
                    retModel = (int)DEVICE_KIND.ALTJ;
                    break;
                case "GTX":
                    retModel = (int)DEVICE_KIND.GTX;
                    break;
                case "D":
                    retModel = (int)DEVICE_KIND.SLX;
                    break;
                case "E":
                    retModel = (int)DEVICE_KIND.STEAMcube;
                    break;
                default:
                    break;
            }

            return retModel;
        }


        /// <summary>
        /// 小数でdValueをまるめる
        /// </summary>
        /// <param name="dValue">小数</param>
        /// <param name="iDigits">小数点位置</param>
        /// <returns>dValueをまるめた値</returns>
        public static double toHalfAdjust(double dValue, int iDigits)
        {
            // dCoef moves the wanted digit to the units place, and the result is rounded half away
            // from zero. For example, 1.25 with iDigits 1 becomes Floor(12.5 + 0.5) / 10 = 1.3,
            // and -1.25 becomes Ceiling(-12.5 - 0.5) / 10 = -1.3. Zero takes the Ceiling branch
            // and stays 0. Values whose scaled binary form falls just below .5 round down.
            double dCoef = System.Math.Pow(10, iDigits);

            return dValue > 0 ? System.Math.Floor((dValue * dCoef) + 0.5) / dCoef :
                                System.Math.Ceiling((dValue * dCoef) - 0.5) / dCoef;
        }


        /// <summary>
        /// byte配列からint型に変換する 
        /// ex) 0x1234 -> 1234
        /// </summary>
        /// <param name="bArray"></param>
        /// <returns></returns>
        public static int getValueFormByte(byte[] bArray)
        {
            string valueStr = "";
            int value = 0;

            if (bArray == null || bArray.Length == 0)
            {
                return value;
            }

            // Only the high nibble of the first byte is checked. When it is 0xF, valueStr stays
            // empty, the parse below fails and the method returns 0.
            int tmpNum = (bArray[0] & 0xf0) >> 4;
            if (tmpNum == 0x0f)
            {
                //-1
            }
            else
            {
                //0~f
                for (int i = 0; i < bArray.Length; i++)
                {
                    // Each byte gives two decimal strings, high nibble first, so packed BCD {0x12,
                    // 0x34} gives "1234", which becomes 1234. Leading zeros vanish: {0x00, 0x05}
                    // gives 5. A nibble of 10 or more prints as two digits, so 0x1A gives "110".
                    valueStr += (((bArray[i] & 0xf0) >> 4)).ToString();
                    valueStr += ((bArray[i] & 0x0f)).ToString();
                }
            }

            try
            {
                // When the parse fails, the error is caught and value stays 0. This happens for an
                // empty string or for a number above Int32.MaxValue, such as six bytes of 0x99.
                value = Int32.Parse(valueStr);
            }
            catch
            {
                //ignore
            }

            return value;
        }
    }


    /// <summary>
    /// Four label strings for a wizard information screen; the parameterless constructor leaves all
    /// of them null.
    /// </summary>
    public class WizardComboForm
    {
        /// <summary>
        /// wizard共通
        ///　情報表示画面
        /// </summary>
        private string lbltitle;
        private string lblitem;
        private string lblvalue;
        private string lblunit;

        public WizardComboForm()
        {
        }

        public WizardComboForm(string lbltitle, string lblitem, string lblvalue, string lblunit)
        {
            this.lbltitle = lbltitle;
            this.lblitem = lblitem;
            this.lblvalue = lblvalue;
            this.lblunit = lblunit;
        }

        public string lblTitle
        {
            set
            {
                lbltitle = value;
            }
            get
            {
                return lbltitle;
            }
        }

        public string lblItem
        {
            set
            {
                lblitem = value;
            }
            get
            {
                return lblitem;
            }
        }

        public string lblValue
        {
            set
            {
                lblvalue = value;
            }
            get
            {
                return lblvalue;
            }
        }

        public string lblUnit
        {
            set
            {
                lblunit = value;
            }
            get
            {
                return lblunit;
            }
        }
    }

    public class WizardComboFormList
    {
        //wizard共通
        //　情報表示画面配列

        private ArrayList formlist = new ArrayList();
        /// <summary>
        /// The getter returns, and the setter stores, the ArrayList reference itself, so changes
        /// made through either are seen by both. The constructor likewise keeps the list it is
        /// given.
        /// </summary>
        public ArrayList formList
        {
            get
            {
                return formlist;
            }
            set
            {
                formlist = value;
            }
        }

        public WizardComboFormList()
        {
        }

        public WizardComboFormList(ArrayList list)
        {
            formlist = list;
        }
    }

    /// <summary>
    /// A title, two radio option texts and the selected value; nothing ties SelectedValue to either
    /// option text.
    /// </summary>
    public class WizardCombo
    {
        /// <summary>
        /// wizard共通
        ///　ラジオ選択画面
        ///　情報表示画面(図あり)
        /// </summary>
        private string title;
        private string rad1Text;
        private string rad2Text;
        private string selectedValue;

        public WizardCombo()
        {
        }

        public WizardCombo(string title, string rad1Text, string rad2Text, string selectedValue)
        {
            this.title = title;
            this.rad1Text = rad1Text;
            this.rad2Text = rad2Text;
            this.selectedValue = selectedValue;
        }

        public string Title
        {
            set
            {
                title = value;
            }
            get
            {
                return title;
            }
        }

        public string Rad1Text
        {
            set
            {
                rad1Text = value;
            }
            get
            {
                return rad1Text;
            }
        }

        public string Rad2Text
        {
            set
            {
                rad2Text = value;
            }
            get
            {
                return rad2Text;
            }
        }

        public string SelectedValue
        {
            set
            {
                selectedValue = value;
            }
            get
            {
                return selectedValue;
            }
        }
    }

    /// <summary>
    /// The same fields as WizardCombo plus a picture string.
    /// </summary>
    public class WizardComboPicture
    {
        /// <summary>
        /// wizard共通
        ///　情報表示画面(図あり)
        /// </summary>
        private string title;
        private string rad1Text;
        private string rad2Text;
        private string selectedValue;
        private string picture;

        public WizardComboPicture()
        {
        }

        /// <summary>
        /// The parameter order puts picture before selectedValue, unlike the property order.
        /// </summary>
        public WizardComboPicture(string title, string rad1Text, string rad2Text, string picture, string selectedValue)
        {
            this.title = title;
            this.rad1Text = rad1Text;
            this.rad2Text = rad2Text;
            this.picture = picture;
            this.selectedValue = selectedValue;
        }

        public string Title
        {
            set
            {
                title = value;
            }
            get
            {
                return title;
            }
        }

        public string Rad1Text
        {
            set
            {
                rad1Text = value;
            }
            get
            {
                return rad1Text;
            }
        }

        public string Rad2Text
        {
            set
            {
                rad2Text = value;
            }
            get
            {
                return rad2Text;
            }
        }

        public string SelectedValue
        {
            set
            {
                selectedValue = value;
            }
            get
            {
                return selectedValue;
            }
        }

        public string Picture
        {
            set
            {
                picture = value;
            }
            get
            {
                return picture;
            }
        }
    }
    /// <summary>
    /// Values for a numeric input pad, all kept as strings; nothing here parses them or checks
    /// PadCurrent against PadMin and PadMax.
    /// </summary>
    public class WizardPadInfo
    {
        /// <summary>
        ///	wizard共通
        ///　値入力画面で使用する値
        /// </summary>
        private string padTitle;
        private string padMin;
        private string padMax;
        private string padCurrent;
        private string padInput;
        private string padMidashi;
        private string padUser;
        /// <summary>
        /// padmode is "1" after the parameterless and seven-argument constructors; only the
        /// nine-argument constructor or the PadMode setter changes it.
        /// </summary>
        private string padmode = "1";
        /// <summary>
        /// inputDigit_ stays null unless the nine-argument constructor or the InputDigit setter
        /// sets it.
        /// </summary>
        private string inputDigit_;

        public WizardPadInfo()
        {
        }

        /// <summary>
        /// The argument order places padCurrent before padMin and padMax, which differs from the
        /// field order.
        /// </summary>
        public WizardPadInfo(string padTitle, string padCurrent, string padMin, string padMax, string padInput,
         string padMidashi, string padUser)
        {
            this.padTitle = padTitle;
            this.padCurrent = padCurrent;
            this.padMin = padMin;
            this.padMax = padMax;
            this.padInput = padInput;
            this.padMidashi = padMidashi;
            this.padUser = padUser;
            this.padmode = "1";
        }

        public WizardPadInfo(string padTitle, string padCurrent, string padMin, string padMax, string padInput,
         string padMidashi, string padUser, string padMode, string inputDigit)
        {
            this.padTitle = padTitle;
            this.padCurrent = padCurrent;
            this.padMin = padMin;
            this.padMax = padMax;
            this.padInput = padInput;
            this.padMidashi = padMidashi;
            this.padUser = padUser;
            this.padmode = padMode;
            this.inputDigit_ = inputDigit;
        }

        public string PadTitle
        {
            set
            {
                padTitle = value;
            }
            get
            {
                return padTitle;
            }
        }
        public string PadMin
        {
            set
            {
                padMin = value;
            }
            get
            {
                return padMin;
            }
        }
        public string PadMax
        {
            set
            {
                padMax = value;
            }
            get
            {
                return padMax;
            }
        }
        public string PadCurrent
        {
            set
            {
                padCurrent = value;
            }
            get
            {
                return padCurrent;
            }
        }
        public string PadInput
        {
            set
            {
                padInput = value;
            }
            get
            {
                return padInput;
            }
        }
        public string PadMidashi
        {
            set
            {
                padMidashi = value;
            }
            get
            {
                return padMidashi;
            }
        }
        public string PadUser
        {
            set
            {
                padUser = value;
            }
            get
            {
                return padUser;
            }
        }

        public string PadMode
        {
            set
            {
                padmode = value;
            }
            get
            {
                return padmode;
            }
        }
        public string InputDigit
        {
            set
            {
                inputDigit_ = value;
            }
            get
            {
                return inputDigit_;
            }
        }
    }

}
