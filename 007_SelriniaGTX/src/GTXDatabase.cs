/*
 * Converts the raw configuration values of an SfnDatabase record into display strings and numbers,
 * and back again. Range values are built from lrv, span and url, scaled by a pressure-unit
 * multiplier, and formatted with FLP.Convert2SFNString. The multiplier comes from the ComboInfo
 * list stored under APPLICATION_ACTUAL_PRESS_UNIT, and the getValue_ methods divide by the same
 * factor to reverse the conversion. Packed bytes such as type_range, de_conf1, conf_damp, con_alm
 * and the status bytes are split into bit fields and mapped to labels, some taken from a
 * language-specific CSV file or from resource strings. All unit, temperature and combo lists are
 * read from the shared ApplicationContext and must be registered there before any lookup runs;
 * getDefaultUnit also writes the chosen index into the session.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.GTX
{
	public class GTXDatabase : SfnDatabase
	{
		/// <summary>アプリケーションコンテキスト</summary>
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		/// <summary>単位</summary>
		private int unit_ = 0;

		/// <summary>
		/// Read and written only through the Eulo property. getEuLo formats eulo instead, so
		/// setting Eulo does not change what getEuLo returns.
		/// </summary>
		private string eulo_ = "";

		private string euhi_ = "";

		private string display_ = "";

		private string exponent_ = "";

		private string dispUnit_ = "";

		private bool userDefUnitStr_ = false;


		/// <summary>
		/// Each path is appended to the directory of the executing assembly's first module.
		/// GetDirectoryName returns that directory without a trailing separator, which is why these
		/// paths start with a backslash.
		/// </summary>
		private const string fileJp = @"\STATUS\GTX\status_jp.csv";
		private const string fileUs = @"\STATUS\GTX\status_us.csv";


		/// <summary>
		/// コンストラクター
		/// </summary>
		public GTXDatabase()
		{
		}

		#region "プロパティ"

		/// <summary>
		/// 単位
		/// </summary>
		public int Unit
		{
			get
			{
				return unit_;
			}
			set
			{
				unit_ = value;
			}
		}

		public string Eulo
		{
			get
			{
				return eulo_;
			}
			set
			{
				eulo_ = value;
			}
		}

		public string Euhi
		{
			get
			{
				return euhi_;
			}
			set
			{
				euhi_ = value;
			}
		}

		public string Display
		{
			get
			{
				return display_;
			}
			set
			{
				display_ = value;
			}
		}

		public string Exponent
		{
			get
			{
				return exponent_;
			}
			set
			{
				exponent_ = value;
			}
		}

		public string DispUnit
		{
			get
			{
				return dispUnit_;
			}
			set
			{
				dispUnit_ = value;
			}
		}

		public bool UserDefUnitStr
		{
			get
			{
				return userDefUnitStr_;
			}
			set
			{
				userDefUnitStr_ = value;
			}
		}

		#endregion

		#region "単位係数の取得"

		/// <summary>
		/// 単位係数の取得
		/// </summary>
		/// <returns>単位係数</returns>
		public double getCoefficient()
		{
			double rtn = 0;
			ArrayList organizeInfo = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			// Indexes the unit list directly. An index outside the list makes the ArrayList
			// indexer throw ArgumentOutOfRangeException, and a missing list attribute throws
			// NullReferenceException here.
			rtn = ((Unit)organizeInfo[unit_]).selriniaMultiplier;
			return rtn;
		}

		/// <summary>
		/// 単位係数の取得
		/// </summary>
		/// <returns>単位係数</returns>
		public double getCoefficient(int unit)
		{
			double rtn = 0;
			ArrayList organizeInfo = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			// Works the same way as the parameterless overload, but takes the index from the
			// caller instead of from unit_.
			rtn = ((Unit)organizeInfo[unit]).selriniaMultiplier;
			return rtn;
		}

		/// <summary>
		/// 温度係数取得
		/// </summary>
		/// <param name="unit">温度単位</param>
		/// <returns>温度係数</returns>
		public double getTempCoefficient(int unit)
		{
			double rtn = 0;
			ArrayList uniTempInfo = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			// The temperature-unit list is indexed by the same unit number that getTempRevision
			// uses, so a coefficient and its offset always come from the same entry.
			rtn = ((UnitTemp)uniTempInfo[unit]).selriniaCoefficient;
			return rtn;
		}

		#endregion

		#region

		/// <summary>
		/// 温度補正値取得
		/// </summary>
		/// <param name="unit">温度単位</param>
		/// <returns>温度補正値</returns>
		public double getTempRevision(int unit)
		{
			double rtn = 0;
			ArrayList uniTempInfo = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			rtn = ((UnitTemp)uniTempInfo[unit]).selriniaRevision;
			return rtn;
		}

		#endregion

		/// <summary>
		/// 出力値の四捨五入(float→string)
		/// </summary>
		/// <param name="ot">出力値</param>
		/// <returns>0.00形式の出力値(string)</returns>
		public string getOutput( float ot )
		{
			// Multiplies by 100 first, then rounds to two decimals with halves going away from
			// zero. Example: ot 0.123456 gives 12.3456, then 1234.56 + 0.5 floored to 1235,
			// divided by 100 to give "12.35". Negative values use Ceiling with -0.5, so -0.05
			// gives -5.00.
			double d = Math.Pow(10 , 2);
			double dou = ot * 100f;
			return ( dou > 0 ? Math.Floor(dou * d + 0.5) / d : Math.Ceiling(dou * d - 0.5) / d).ToString( "F2" );
		}

		/// <summary>
		/// 設定値の乗算＆QN→SFN変換(string)
		/// </summary>
		/// <param name="inp">入力値</param>
		/// <returns>設定値(string)</returns>
		public string getInput( float inp )
		{
			FLP fp = new FLP();

			// Scales the input by url and by the multiplier of the code held in meter_realunit. If
			// no combo entry has that code, getMultiplier returns 0 and the result is zero.
			return fp.Convert2SFNString( (double)inp * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, meter_realunit ));
		}

		/// <summary>
		/// 設定値の乗算＆QN→SFN変換(string)
		/// </summary>
		/// <param name="unit">入力値の単位</param>
		/// <param name="inp">入力値</param>
		/// <returns>設定値(string)</returns>
		public string getInput( int unit , float inp )
		{
			FLP fp = new FLP();
			// Here the unit argument is a combo position, not a code; getComboCode maps it to the
			// code first. A position past the end maps to code 0.
			byte unit2 = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			
			return fp.Convert2SFNString( (double)inp * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit2 ));
		}
		

		/// <summary>
		/// 温度の四捨五入(double→string)
		/// </summary>
		/// <param name="unit">温度単位</param>
		/// <param name="tmp">温度</param>
		/// <returns>温度(string)</returns>
		public string getTemp( int unit , float tmp )
		{
			double dou = 0;
			double d = Math.Pow(10 , 1);
			FLP fp = new FLP();

			// Applies a linear map, value × coefficient + revision, then rounds to one decimal
			// with halves going away from zero, in the same way as getOutput.
			dou = (double)tmp * getTempCoefficient( unit ) + getTempRevision( unit );

			return ( dou > 0 ? Math.Floor(dou * d + 0.5) / d : Math.Ceiling(dou * d - 0.5) / d).ToString( "F1" );
		}


		/// <summary>
		/// 温度の四捨五入(double→string)
		/// </summary>
		/// <param name="unit">温度単位</param>
		/// <param name="tmp">温度</param>
		/// <returns>温度(string)</returns>
		public string getTempFromF( int unit , float tmp )
		{
			double dou = 0;
			double d = Math.Pow( 10 , 1 );
			FLP fp = new FLP();

			// Selects the other of the first two temperature entries: 0 becomes 1, and 1 or any
			// other value becomes 0. The linear map is then undone using that entry.
			if( unit == 0 )
			{
				unit = 1;
			}
			else
			{
				unit = 0;
			}

			// Inverse of getTemp's formula. For example, with coefficient 2 and revision 10, tmp
			// 50 gives (50 − 10) / 2 = 20.0. A coefficient of 0 yields infinity or NaN rather than
			// an exception, because this is double division.
			dou = ( (double)tmp - getTempRevision( unit ) ) / getTempCoefficient(unit);

			return ( dou > 0 ? Math.Floor( dou * d + 0.5 ) / d : Math.Ceiling( dou * d - 0.5 ) / d).ToString( "F1" );
		}
      

		/// <summary>
		/// LRVの乗算＆QN→SFN変換
		/// </summary>
		/// <returns>LRV(string)</returns>
		public string getLRV()
		{
			FLP fp = new FLP();

			// lrv is scaled by url and the unit multiplier, so it reads as a fraction of url. With
			// lrv 0.2, url 10 and multiplier 1, the result is 2.
			return fp.Convert2SFNString( lrv.FLP2Double() * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, meter_realunit ));
		}

		/// <summary>
		/// LRVの乗算＆QN→SFN変換
		/// </summary>
		/// <returns>LRV(string)</returns>
		public string getLRV( int unit )
		{
			FLP fp = new FLP();
			byte tmp_unit = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			
			return fp.Convert2SFNString( lrv.FLP2Double() * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit ));
		}
		
		/// <summary>
		/// LRVの乗算
		/// </summary>
		/// <returns>LRV(double)</returns>
		public double getLRVDouble( int unit )
		{
			byte tmp_unit = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			
			// Same product as getLRV(int), returned as a double without string formatting;
			// getValue_LRV reverses it.
			return lrv.FLP2Double() * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit );
		}


		/// <summary>
		/// LRV用計算
		/// </summary>
		/// <param name="unit">圧力単位</param>
		/// <param name="dt">LRV</param>
		/// <returns>LRV(double)</returns>
		public double getValue_LRV(int unit ,double dt )
		{
			byte tmp_unit = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			
			// Divides by url × multiplier to undo getLRVDouble. With url 10 and multiplier 1, dt
			// 2.5 gives 0.25. A zero multiplier, which happens for an unknown code, gives infinity
			// or NaN.
			return dt / ( url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit ));
		}

		/// <summary>
		/// URVの乗算＆QN→SFN変換
		/// </summary>
		/// <returns>URV(string)</returns>
		public string getURV()
		{
			FLP fp = new FLP();

			// The upper range value is lrv + span in the same scaled units. With lrv 0.2, span
			// 0.5, url 10 and multiplier 1, the result is 7.
			return fp.Convert2SFNString( ( lrv.FLP2Double() + span.FLP2Double() ) * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, meter_realunit ));
		}

		/// <summary>
		/// URVの乗算＆QN→SFN変換
		/// </summary>
		/// <returns>URV(string)</returns>
		public string getURV( int unit )
		{
			FLP fp = new FLP();
			byte tmp_unit = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			
			return fp.Convert2SFNString( ( lrv.FLP2Double() + span.FLP2Double() ) * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit ));
		}

		/// <summary>
		/// URVの乗算
		/// </summary>
		/// <returns>URV(double)</returns>
		public double getURVDouble( int unit )
		{
			byte tmp_unit = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			
			// The double counterpart of getURV(int), with the same unit-position mapping.
			return ( lrv.FLP2Double() + span.FLP2Double() ) * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit );
		}

		/// <summary>
		/// SPAN用計算
		/// </summary>
		/// <param name="unit">圧力単位</param>
		/// <param name="dt">圧力</param>
		/// <param name="lrv">LRV</param>
		/// <returns>SPAN(double)</returns>
		public double getValue_SPAN(int unit, double dt, double lrv )
		{
			
			byte tmp_unit = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			// Both the pressure and the lower value are brought back to url fractions before
			// subtracting. With url 10, multiplier 1, dt 8 and lrv 2, the result is 0.8 − 0.2 =
			// 0.6.
			double lrv_edit = lrv / ( url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit ) );
			
			return ( dt  / ( url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit ) ) ) - lrv_edit;
		}
		
		/// <summary>
		/// SPANの乗算＆QN→SFN変換
		/// </summary>
		/// <returns>SPAN(string)</returns>
		public string getSPAN()
		{
			FLP fp = new FLP();

			// Scales only span, without adding lrv, so this is the width of the range rather than
			// its upper end.
			return fp.Convert2SFNString( span.FLP2Double() * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, meter_realunit ));
		}

		/// <summary>
		/// SPANの乗算＆QN→SFN変換
		/// </summary>
		/// <returns>SPAN(string)</returns>
		public string getSPAN( int unit )
		{
			FLP fp = new FLP();
			byte tmp_unit = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			
			return fp.Convert2SFNString( span.FLP2Double() * url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit ));
		}
		
		/// <summary>
		/// URLの乗算＆QN→SFN変換
		/// </summary>
		/// <returns>URL(string)</returns>
		public string getURL()
		{
			FLP fp = new FLP();

			// url times the multiplier of meter_realunit; the int overload uses a combo position
			// instead.
			return fp.Convert2SFNString( url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, meter_realunit ));
		}

		/// <summary>
		/// URLの乗算＆QN→SFN変換
		/// </summary>
		/// <param name="unit">圧力単位</param>
		/// <returns>URL(string)</returns>
		public string getURL( int unit )
		{
			FLP fp = new FLP();
			byte tmp_unit = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			
			return fp.Convert2SFNString( url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit ) );
		}

		/// <summary>
		/// URLの乗算
		/// </summary>
		/// <param name="unit">圧力単位</param>
		/// <returns>URL(double)</returns>
		public double getURLDouble( int unit )
		{
			byte tmp_unit = getComboCode( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , unit );
			
			// Returns the raw double, so callers can compare or compute without parsing the SFN
			// string.
			return url.FLP2Double() * getMultiplier( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, tmp_unit );
		}
		
		/// <summary>
		/// ID NO.の取得
		/// </summary>
		/// <returns>ID NO.</returns>
		public string getID()
		{
			// Returns id unchanged.
			return id;
		}

		/// <summary>
		/// 圧力タイプの取得
		/// </summary>
		/// <returns>圧力タイプ</returns>
		public string getTypeName()
		{
			string rtn;
			// The top two bits of type_range hold the pressure type; a value of 3 gives an empty
			// name, and the unit-name lookups below then use selriniaName.
			int tn = ( type_range & 0xC0 ) >> 6;
			// For example, type_range 0x47 gives (0x40 >> 6) = 1, which is "GP".
			switch( tn )
			{
				case 0:
					rtn = "DP";
					break;
				case 1:
					rtn = "GP";
					break;
				case 2:
					rtn = "AP";
					break;
				default:
					rtn = "";
					break;
			}
			
			return rtn;
		}

		/// <summary>
		/// ディスプレイモードの取得
		/// </summary>
		/// <returns>ディスプレイモード</returns>
		public int getDEMode()
		{
			int dm;
			// Bit 2 of de_conf1, so the result is 0 or 1. changeDE_ANA toggles this same bit, and
			// getDEConf1 copies it into the byte it builds.
			dm = ( de_conf1 & 0x04 ) >> 2;

			return dm;
		}

		/// <summary>
		/// ディスプレイフェールセーフモードの取得
		/// </summary>
		/// <returns>ディスプレイフェールセーフモード</returns>
		public string getStrFSMode()
		{
			int tn;
			string rn = "";
			// Bits 5–7 of de_conf1. Codes 0–5 have labels, while 6 and 7 fall through and return
			// an empty string.
			tn = ( de_conf1 & 0xE0 ) >> 5;
			switch( tn )
			{
				case 0:
					rn = "B/O lo";
					break;
				case 1:
					rn = "B/O hi";
					break;
				case 2:
					rn = "LKG";
					break;
				case 3:
					rn = "FSO,B/O lo";
					break;
				case 4:
					rn = "FSO,B/O hi";
					break;
				case 5:
					rn = "FSO,LKG";
					break;
				default:
					break;
			}

			return rn;
		}

		/// <summary>
		/// ディスプレイフェールセーフモードの取得
		/// </summary>
		/// <returns>ディスプレイフェールセーフモード</returns>
		public int getFSMode()
		{
			int tn;
			tn = ( de_conf1 & 0xE0 ) >> 5;

			return tn;
		}

		/// <summary>
		/// ディスプレイフォーマットフラグの取得
		/// </summary>
		/// <returns>ディスプレイフォーマットフラグ</returns>
		public int getDEFormat()
		{
			int tn;
			// Bit 4 of de_conf1; the switch leaves the value unchanged, so the result is always 0
			// or 1.
			tn = ( de_conf1 & 0x10 ) >> 4;

			switch( tn )
			{
				case 0:
					tn = 0;
					break;
				case 1:
					tn = 1;
					break;
				default:
					break;
			}
			return tn;
		}

		/// <summary>
		/// ディスプレイピーヴィータイプの取得
		/// </summary>
		/// <returns>ディスプレイピーヴィータイプ</returns>
		public string getStrPVType()
		{
			int tn;
			string rn = "";
			// Bits 0–1 of de_conf1. All four possible values have a label, so the default branch
			// is never reached.
			tn = de_conf1 & 0x03;
			switch( tn )
			{
				case 0:
					rn = "PVt";
					break;
				case 1:
					rn = "PVw";
					break;
				case 2:
					rn = "PVw/SV";
					break;
				case 3:
					rn = "undefined";
					break;
				default:
					break;
			}
			return rn;
		}

		/// <summary>
		/// ディスプレイピーヴィータイプの取得
		/// </summary>
		/// <returns>ディスプレイピーヴィータイプ</returns>
		public int getPVType()
		{
			int tn;
			// The raw 0–3 code behind getStrPVType, in the form getDEConf1 expects for its pvtype
			// argument.
			tn = de_conf1 & 0x03;
			return tn;
		}

		/// <summary>
		/// カンマと小数点の取得
		/// </summary>
		/// <returns>カンマと小数点</returns>
		public int getMt_NB()
		{
			int mn;
			// Top two bits of mt, giving a value from 0 to 3.
			mn = ( mt & 0xC0 ) >> 6;

			return mn;
		}

		/// <summary>
		/// DPレンジスパンの取得
		/// </summary>
		/// <returns>DPレンジスパン</returns>
		public int getTypeRange_FS()
		{
			int tr;
			// Bit 4 of type_range, giving 0 or 1.
			tr = ( type_range & 0x10 ) >> 4;
			return tr;
		}

		/// <summary>
		/// LRVの取得
		/// </summary>
		/// <param name="newoutput">LRV</param>
		/// <param name="nowoutput">ZEROの出力値</param>
		/// <returns>LRV</returns>
		public double getLRVforSetOutput(double newoutput,float nowoutput)
		{
			double dou;

			// Moves lrv by the output difference scaled by span. Example: now 0.1, new 0.0, span
			// 0.5 and lrv 0.2 give 0.1 × 0.5 + 0.2 = 0.25.
			dou = ( nowoutput - newoutput ) * span.FLP2Double() + lrv.FLP2Double();
			return dou;
		}

		/// <summary>
		/// デフォルトの単位情報取得
		/// </summary>
		/// <returns>デフォルトの単位情報</returns>
		public string getDefaultUnit()
		{
			string lang = "";
			string data = "";
			string unit = "";
			int selectNo = 0;

			ResourceManager rm = (ResourceManager)app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG );
			// Only two choices exist, so any index outside 0–1 is reset to 0 below.
			string[] widthNames1 = new string[] { rm.GetString( "00149" ), rm.GetString( "00150" ) };

			Hashtable htparam = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if ( htparam != null )
			{
				lang = (string)htparam[ Constant.SYSPRM_LANG ];

				// Japanese always uses entry 0. Other languages read SYSPRM_UNIT_GTX, where a null
				// or empty value also leaves 0. A non-numeric value makes Convert.ToInt32 throw
				// FormatException, and a null language throws on Equals.
				if ( lang.Equals( Constant.PRM_LANG_JP ))
				{
					selectNo = 0;
				}
				else
				{
					data = (string)htparam[Constant.SYSPRM_UNIT_GTX];
					if( data != null && !"".Equals( data ) )
					{
						selectNo = Convert.ToInt32( data );

						// For example, "1" selects the second entry, while "5" or "-1" fall back
						// to 0.
						if( selectNo < 0 || widthNames1.Length - 1 < selectNo )
						{
							selectNo = 0;
						}
					}
				}
			}

			unit = widthNames1[ selectNo ];

			//カレント温度単位選択情報を保存
			SessionContext session = app_.getSession();
			// The index is stored as a string, so readers of SESSION_CURRENT_TEMP_INDEX must parse
			// it back.
			session.setAttribute( Constant.SESSION_CURRENT_TEMP_INDEX , selectNo.ToString() );

			return unit;
		}



		#region 前F8ファイル操作用
		/// <summary>
		/// ディスプレイモニターコンフィグ１の取得
		/// </summary>
		/// <param name="fsmode">FSモード</param>
		/// <param name="format">フォーマット</param>
		/// <param name="pvtype">ピーヴーイー</param>
		/// <returns>ディスプレイモニターコンフィグ１</returns>
		public byte getDEConf1( int fsmode ,int format , int pvtype )
		{
			// Rebuilds de_conf1 from its fields: fsmode in bits 5–7, format in bit 4, the current
			// DE mode in bit 2 and pvtype in bits 0–1. Example: 2, 1, mode 1, 1 gives 64 + 16 + 4
			// + 1 = 0x55. With inputs in range, bit 3 comes out zero. A sum above 255 makes
			// Convert.ToByte throw OverflowException.
			byte de_conf = Convert.ToByte(( ( fsmode & 0xFF ) << 5 ) + ( ( format & 0xFF) << 4 ) + ( ( getDEMode() & 0xFF ) << 2 ) + ( pvtype & 0xFF ));
			return de_conf;
		}

		/// <summary>
		/// バージョンの取得
		/// </summary>
		/// <param name="ver">バージョン</param>
		/// <returns>バージョン</returns>
		public string getVersion( byte ver )
		{
			// Reads the two hex digits as major.minor: 0x12 gives "1.2" and 0xAB gives "A.B". A
			// byte below 0x10 has a single digit, so 0x05 gives "0.5".
			string ret2 = ver.ToString( "X" );
			
			if ( ret2.Length < 2 )
			{ 
				ret2 = "0." + ret2.Substring ( 0 , 1 );
			} 
			else
			{ 
				ret2 = ret2.Substring ( 0 , 1 ) + "." + ret2.Substring ( 1 , 1 );
			} 

			return ret2;
		}

		/// <summary>
		/// 出力制限上限の取得
		/// </summary>
		/// <param name="hi">出力制限上限</param>
		/// <returns>出力制限上限</returns>
		public string getOutputLimitHi( float hi )
		{
			FLP fp = new FLP();
	
			// The multiplication happens in float before widening to double, on the same ×100
			// scale that getOutput uses.
			return fp.Convert2SFNString( (double)( hi * 100f ) );
		}

		/// <summary>
		/// 出力制限下限の取得
		/// </summary>
		/// <param name="lo">出力制限下限</param>
		/// <returns>出力制限下限</returns>
		public string getOutputLimitLo( float lo )
		{
			FLP fp = new FLP();
	
			return fp.Convert2SFNString( (double)( lo * 100f ) );
		}

		
		/// <summary>
		/// 出力制限下限の取得
		/// </summary>
		/// <returns>出力制限下限</returns>
		public float getOutputLimitLo()
		{
			// Returns the stored limit without the ×100 scaling that the float overloads apply.
			return (float)output_limit_lo.FLP2Double();
		}

		/// <summary>
		/// 出力制限上限の取得
		/// </summary>
		/// <returns>出力制限上限</returns>
		public float getOutputLimitHi()
		{
			return (float)output_limit_hi.FLP2Double();
		}

		/// <summary>
		/// スクラッチの取得
		/// </summary>
		/// <returns>スクラッチ</returns>
		public string getScratch1()
		{
			// Decodes the whole array. Zero bytes become NUL characters in the string, and bytes
			// above 0x7F become '?' under the ASCII encoding.
			string ret = System.Text.Encoding.ASCII.GetString( scratch1 ,0 , scratch1.Length );

			return ret ;
		}	
		/// <summary>
		/// スクラッチの取得
		/// </summary>
		/// <returns>スクラッチ</returns>
		public string getScratch2()
		{
			string ret = System.Text.Encoding.ASCII.GetString( scratch2 ,0 , scratch2.Length );

			return ret ;
		}	
		/// <summary>
		/// スクラッチの取得
		/// </summary>
		/// <returns>スクラッチ</returns>
		public string getScratch3()
		{
			string ret = System.Text.Encoding.ASCII.GetString( scratch3 ,0 , scratch3.Length );

			return ret ;
		}	
		/// <summary>
		/// スクラッチの取得
		/// </summary>
		/// <returns>スクラッチ</returns>
		public string getScratch4()
		{
			string ret = System.Text.Encoding.ASCII.GetString( scratch4 ,0 , scratch4.Length );

			return ret ;
		}


		/// <summary>
		/// 単位下限の取得
		/// </summary>
		/// <returns>単位下限</returns>
		public string getEuLo()
		{
			// Formats eulo, not the eulo_ field behind the Eulo property.
			return eulo.FLP2SFNString();
		}

		/// <summary>
		/// 単位上限の取得
		/// </summary>
		/// <returns>単位上限</returns>
		public string getEuHi()
		{
			// Formats eyhi, which is separate from the euhi_ field behind the Euhi property.
			return eyhi.FLP2SFNString();
		}

		/// <summary>
		/// DE_ANA機能の切替
		/// </summary>
		public void changeDE_ANA()
		{
			// XOR flips only bit 2, so two calls restore the original byte and getDEMode
			// alternates between 0 and 1.
			de_conf1 ^= 0x04;
		}
	
		/// <summary>
		/// ダンピング定数の取得
		/// </summary>
		/// <returns>ダンピング定数</returns>
		public string getDamping()
		{
			string rt;
			// Bit 7 is masked off. Only multiples of 3 from 0 to 27 have a value, and any other
			// code shows "-".
			switch( conf_damp & 0x7F )
			{
				case  0 : rt = "0";
					break;
				case  3 : rt = "0.16";
					break;
				case  6 : rt= "0.32";
					break;
				case  9 : rt= "0.48";
					break;
				case  12 : rt= "1";
					break;
				case  15 : rt= "2";
					break;
				case  18 : rt= "4";
					break;
				case  21 : rt= "8";
					break;
				case  24 : rt= "16";
					break;
				case  27 : rt= "32";
					break;
				default : rt= "-";
					break;
			}
			return rt;
		}

		/// <summary>
		/// ステータスの取得
		/// </summary>
		/// <returns>ステータス</returns>
		public ArrayList getStatus( FormBase frm )
		{
			string filename = "";
			// Chooses the CSV by language: the Japanese file when it is set or when no system
			// parameters exist, and the US file for US. For any other language, filename stays
			// empty.
			string path = System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName );

			Hashtable htparam = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (htparam != null)
			{
				string lang = (string)htparam[Constant.SYSPRM_LANG];
				if ( lang.Equals( Constant.PRM_LANG_JP ) )
				{
					filename = path + fileJp;
				}
				else if ( lang.Equals( Constant.PRM_LANG_US ) )
				{
					filename = path + fileUs;
				}
				
			}
			else
			{
				filename = path + fileJp;
			}

			Assembly am = GetType().Assembly;
			ResourceManager rm = new ResourceManager( ResourceInfo.getResourceName(), am);

			ArrayList status_data = new ArrayList();
			Hashtable htStatus = frm.getCsvMessage( filename );
			byte[] b_status = status;			//ステータス

			// Mask for bit j of a status byte; the loops below build CSV keys of the form "bN-j"
			// from it.
			byte[] bit_list = new byte[8] { 0x01,0x02,0x04,0x08,
											0x10,0x20,0x40,0x80 };

			bool id_f = false;
			// When bit 2 of gs is set, the "id" message comes first and counts as content, so "ff"
			// is not added at the end.
			int gsid = gs & 0x04;
			if( gsid == 0x04 )  
			{
				status_data.Add(htStatus["id"]);
				id_f = true;
			}


			bool bool1 = false;
			// For each set bit of byte 0 that has a CSV key, a two-space-indented message is
			// added. The "b1-9" header goes in once, before the first such message. Example: 0x05
			// gives the header, then the messages for bits 0 and 2. Bits without a key add nothing
			// and do not trigger the header.
			if( b_status.Length > 0 )  
			{
				int bit1 = b_status[0];
				for( int j = 0; j < bit_list.Length; j++ )
				{
					int tmp = bit1 & bit_list[j];
					if( tmp == bit_list[j] )
					{
						string strkey = "b1-" + j.ToString();
						string _str = "  ";
						if(bool1 == false)
						{
							if( htStatus.ContainsKey( strkey) == true)
							{
								// If "b1-9" is absent, the Hashtable indexer returns null and null
								// is added to the list.
								status_data.Add( htStatus["b1-9"]  );
								bool1 = true;
								_str += (string)htStatus[ strkey ];
								status_data.Add( _str);
							}
						}
						else
						{
							if( htStatus.ContainsKey( strkey) == true)
							{								
								_str += (string)htStatus[ strkey ];
								status_data.Add( _str);
							}
						}
					}
				}
			}			

			// bool2 is shared by bytes 1 and 2, so the "b2-9" header appears at most once for both
			// bytes together.
			bool bool2 = false;
			if( b_status.Length > 1 )
			{
				int bit2 = b_status[1];
				for( int j = 0; j < bit_list.Length; j++ )
				{
					int tmp = bit2 & bit_list[j];
					if( tmp == bit_list[j] )
					{
						string strkey = "b2-" + j.ToString();
						string _str = "  ";
						if(bool2 == false)
						{
							if( htStatus.ContainsKey( strkey) == true)
							{
								status_data.Add( htStatus["b2-9"]  );
								bool2 = true;
								_str += (string)htStatus[ strkey ];
								status_data.Add( _str);
							}
						}
						else
						{
							if( htStatus.ContainsKey( strkey) == true)
							{								
								_str += (string)htStatus[ strkey ];
								status_data.Add( _str);
							}
						}
					}
				}
			}
			
			// Uses "b3-" keys but the "b2-9" header, continuing the group started by byte 1.
			if( b_status.Length > 2 )
			{
				int bit2 = b_status[2];
				for( int j = 0; j < bit_list.Length; j++ )
				{
					int tmp = bit2 & bit_list[j];
					if( tmp == bit_list[j] )
					{
						string strkey = "b3-" + j.ToString();
						string _str = "  ";
						if(bool2 == false)
						{
							if( htStatus.ContainsKey( strkey) == true)
							{
								status_data.Add( htStatus["b2-9"]  );
								bool2 = true;
								_str += (string)htStatus[ strkey ];
								status_data.Add( _str);
							}
						}
						else
						{
							if( htStatus.ContainsKey( strkey) == true)
							{								
								_str += (string)htStatus[ strkey ];
								status_data.Add( _str);
							}
						}
					}
				}
			}
			
			// "ff" is added only when nothing at all was listed above.
			if ((id_f == false) && (bool1 == false) && (bool2 == false))
			{
				status_data.Add(htStatus["ff"]);
			}

			return status_data;
		}

		/// <summary>
		/// PROM NO.の編集
		/// </summary>
		/// <returns>PROM NO.</returns>
		public string getPromNo()
		{			
			string ret = "";

			int temp = 0;

			// Each nibble of mx is written as a decimal number, so a nibble of 10 or more adds two
			// digits and lengthens the result.
			temp = ( mx & 0xF0 ) >> 4 ;
			ret = temp.ToString();
			temp = mx & 0x0F;
			ret += temp.ToString();

			// Takes serial_no in two-character pairs in reverse order: "123456" becomes "563412".
			// A serial shorter than 6 characters makes Substring throw
			// ArgumentOutOfRangeException.
			ret += serial_no.Substring(4, 2);
			ret += serial_no.Substring(2, 2);
			ret += serial_no.Substring(0, 2);

			// Appends the pressure-type bits 6–7, then bits 0–2 of type_range. For example, 0x43
			// adds "1" then "3".
			temp = ( type_range & 0xC0 ) >> 6 ;
			ret += temp.ToString();
			temp = type_range & 0x07;
			ret += temp.ToString();

			return ret;
		}

		/// <summary>
		/// ステータスの取得
		/// </summary>
		/// <returns>ステータス</returns>
		public ArrayList getHistoryStatus( FormBase frm , byte[] bStatus )
		{
			string filename = "";
			string path = System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName );

			Hashtable htparam = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (htparam != null)
			{
				string lang = (string)htparam[Constant.SYSPRM_LANG];
				if ( lang.Equals( Constant.PRM_LANG_JP ) )
				{
					filename = path + fileJp;
				}
				else if ( lang.Equals( Constant.PRM_LANG_US ) )
				{
					filename = path + fileUs;
				}
				
			}
			else
			{
				filename = path + fileJp;
			}

			Assembly am = typeof(GTXDatabase).Assembly;
			ResourceManager rm = new ResourceManager( ResourceInfo.getResourceName(), am);

			ArrayList status_data = new ArrayList();
			Hashtable htStatus = frm.getCsvMessage( filename );
			// Works like getStatus but on caller-supplied bytes and with a fixed layout: two
			// groups, each always preceded by a resource header, and with no id or "ff" entries.
			byte[] b_status = bStatus;	// ステータス

			byte[] bit_list = new byte[8] { 0x01,0x02,0x04,0x08,
											0x10,0x20,0x40,0x80 };

			bool bool1 = false;
			// The first group's header is always added, even when no bits are set.
			status_data.Add(rm.GetString( "10366" ) );
			if( b_status.Length > 0 )  
			{
				int bit1 = b_status[0];
				for( int j = 0; j < bit_list.Length; j++ )
				{
					int tmp = bit1 & bit_list[j];
					if( tmp == bit_list[j] )
					{
						string strkey = "b1-" + j.ToString();
						string _str = "  ";
						if( htStatus.ContainsKey( strkey) == true)
						{								
							_str += (string)htStatus[ strkey ];
							status_data.Add( _str);
							bool1 = true;
						}
					}
				}
			}			
			// Byte 3 feeds the first group with "b4-" keys, together with byte 0.
			if( b_status.Length > 3 )  
			{
				int bit1 = b_status[3];
				for( int j = 0; j < bit_list.Length; j++ )
				{
					int tmp = bit1 & bit_list[j];
					if( tmp == bit_list[j] )
					{
						string strkey = "b4-" + j.ToString();
						string _str = "  ";
						if( htStatus.ContainsKey( strkey) == true)
						{								
							_str += (string)htStatus[ strkey ];
							status_data.Add( _str);
							bool1 = true;
						}
					}
				}
			}	
			// When neither byte 0 nor byte 3 produced a message, the same placeholder resource is
			// added under the header.
			if( !bool1 )
			{
				status_data.Add( rm.GetString( "10368" ) );
			}


			bool bool2 = false;
			// The second group covers bytes 1 and 2.
			status_data.Add(rm.GetString( "10367" ) );
			if( b_status.Length > 1 )
			{
				int bit2 = b_status[1];
				for( int j = 0; j < bit_list.Length; j++ )
				{
					int tmp = bit2 & bit_list[j];
					// Bit 3 of byte 1 is never listed here, even when it is set and has a key.
					if( tmp == bit_list[j] && j != 3 )
					{
						string strkey = "b2-" + j.ToString();
						string _str = "  ";
						if( htStatus.ContainsKey( strkey) == true)
						{								
							_str += (string)htStatus[ strkey ];
							status_data.Add( _str);
							bool2 = true;
						}
					}
				}
			}
			
			if( b_status.Length > 2 )
			{
				int bit2 = b_status[2];
				for( int j = 0; j < bit_list.Length; j++ )
				{
					int tmp = bit2 & bit_list[j];
					// Bit 5 of byte 2 is excluded in the same way.
					if( tmp == bit_list[j] && j != 5 )
					{
						string strkey = "b3-" + j.ToString();
						string _str = "  ";
						if( htStatus.ContainsKey( strkey) == true)
						{								
							_str += (string)htStatus[ strkey ];
							status_data.Add( _str);
							bool2 = true;
						}
					}
				}
			}
			
			if( !bool2 )
			{
				status_data.Add( rm.GetString( "10368" ) );
			}

			return status_data;
		}

		public string ToHalfAdjust( double dValue, int iDigits )
		{
			// The general form of the rounding used by getOutput and getTemp. Example: 1.25 with 1
			// digit gives Floor(12.5 + 0.5) = 13, then 1.3, shown as "1.3"; −1.25 gives −1.3.
			double dCoef = System.Math.Pow(10 , iDigits);

			double dTmp = (dValue > 0) ? 
				System.Math.Floor( dValue * dCoef + 0.5 ) / dCoef :
				System.Math.Ceiling( dValue * dCoef - 0.5 ) / dCoef;

			string sPattern = "F" + iDigits.ToString();
			return dTmp.ToString( sPattern );
		}
		#endregion

		/// <summary>
		/// 単位情報取得
		/// </summary>
		/// <param name="unitName">単位</param>
		/// <returns>単位</returns>
		public Unit getUnitInfo( string unitName )
		{
			Unit ui = new Unit();
			string strunit = "";
			ArrayList alUnit = (ArrayList)app_.getAttribute( Constant.APPLICATION_UNITS );

			for( int i = 0;i < alUnit.Count;i++ )
			{
				// AP types match on selriniaSubname, all other types on selriniaName. The first
				// match wins, and if nothing matches a new default Unit is returned.
				if( "AP".Equals( getTypeName() ) )
				{

					strunit = ((Unit)alUnit[i]).selriniaSubname;
				}
				else
				{
					strunit = ((Unit)alUnit[i]).selriniaName;
				}

				if(  strunit == unitName )
				{
					ui = (Unit)alUnit[i];
					break;
				}
			}
			return ui;
		}

		/// <summary>
		/// 単位情報取得
		/// </summary>
		/// <param name="unitName">単位</param>
		/// <returns>単位</returns>
		public int getUnitIndex( string unitName )
		{
			// Returns 0 when nothing matches, which cannot be told apart from a match on the first
			// entry.
			int ii = 0;
			string strunit = "";
			ArrayList alUnit = (ArrayList)app_.getAttribute( Constant.APPLICATION_UNITS );

			for( int i = 0;i < alUnit.Count;i++ )
			{
				if( "AP".Equals( getTypeName() ) )
				{

					strunit = ((Unit)alUnit[i]).selriniaSubname;
				}
				else
				{
					strunit = ((Unit)alUnit[i]).selriniaName;
				}

				if(  strunit == unitName )
				{
					ii = i;
					break;
				}
			}
			return ii;
		}

		/// <summary>
		/// 単位名称取得
		/// </summary>
		/// <param name="index">単位コード</param>
		/// <returns>単位名称</returns>
		public string getUnitName( int index )
		{
			string strunit = "";
			ArrayList alUnit = (ArrayList)app_.getAttribute( Constant.APPLICATION_UNITS );

			// The loop acts as a bounds check: an index outside the list returns an empty string
			// instead of throwing.
			for( int i = 0;i < alUnit.Count;i++ )
			{
				if( i == index )
				{
					if( "AP".Equals( getTypeName() ) )
					{

						strunit = ((Unit)alUnit[i]).selriniaSubname;
					}
					else
					{
						strunit = ((Unit)alUnit[i]).selriniaName;
					}
					break;
				}
			}
			return strunit;
		}

		/// <summary>
		/// メーターボディ下限値の取得
		/// </summary>
		/// <returns>メーターボディ下限値</returns>
		public string getMeterEulo()
		{
			return meter_eulo.FLP2SFNString();
		}

		/// <summary>
		/// メーターボディ上限値の取得
		/// </summary>
		/// <returns>メーターボディ上限値</returns>
		public string getMeterEuhi()
		{
			return meter_euhi.FLP2SFNString();
		}

		/// <summary>
		/// セッションに登録したコンボボックスの中身取得
		/// </summary>
		/// <param name="name">名称</param>
		/// <returns>名称</returns>
		public string[] getSessionComboList( string name )
		{
			ArrayList organizeInfo = (ArrayList)app_.getAttribute( name );

			// The array keeps the list order, so position i lines up with the index that
			// getComboCode(name, int) takes.
			string[] rtsArray = new string[organizeInfo.Count];

			for( int i = 0; i < organizeInfo.Count; i++ ) 
			{
				rtsArray[i] = ((ComboInfo)organizeInfo[i]).name;
			}

			return rtsArray;
		}

		/// <summary>
		/// コンボインデックス取得
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="val">値</param>
		/// <returns>コンボのインデックス</returns>
		public int getComboIndex( string name,string val )
		{
			// Returns the first entry whose name equals val, or 0 when none does.
			int index = 0;
			ArrayList organizeInfo = (ArrayList)app_.getAttribute(name);
			for( int i = 0; i < organizeInfo.Count; i++ ) 
			{
				if( ((ComboInfo)organizeInfo[i]).name.Equals( val ) )
				{
					index = i;
					break;
				}
			}

			return index;
		}

		/// <summary>
		/// コンボインデックス取得
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="code">コード</param>
		/// <returns>コンボのインデックス</returns>
		public int getComboIndex( string name,int code )
		{
			// Returns the first entry with a matching code, or 0 when none does.
			int index = 0;
			ArrayList organizeInfo = (ArrayList)app_.getAttribute(name);
			for( int i = 0; i < organizeInfo.Count; i++ ) 
			{
				if( code == ((ComboInfo)organizeInfo[i]).code )
				{
					index = i;
					break;
				}
			}

			return index;
		}

		/// <summary>
		/// コンボインデックス取得
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="code">コード</param>
		/// <returns>コンボのインデックス</returns>
		public int getComboIndex2( string name,int code )
		{
			// Same search as getComboIndex(string, int), but returns -1 when nothing matches, so
			// callers can detect a missing code.
			int index = -1;
			ArrayList organizeInfo = (ArrayList)app_.getAttribute(name);
			for( int i = 0; i < organizeInfo.Count; i++ ) 
			{
				if( code == ((ComboInfo)organizeInfo[i]).code )
				{
					index = i;
					break;
				}
			}

			return index;
		}

		/// <summary>
		/// コンボ値取得
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="index">インデックス</param>
		/// <returns>コード</returns>
		public byte getComboCode( string name,int index )
		{
			int ii = 0;
 			ArrayList organizeInfo = (ArrayList)app_.getAttribute(name);
			string[] rtsArray = new string[organizeInfo.Count];

			// Picks the code at the given position. An index outside the list leaves 0.
			for( int i = 0; i < organizeInfo.Count; i++ ) 
			{
				if( index == i )
				{
					ii = ((ComboInfo)organizeInfo[i]).code;
				}
			}

			// Codes above 255 keep only their low 8 bits when cast in an unchecked context.
			return (byte)ii;
		}

		/// <summary>
		/// コンボ値取得
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="val">値</param>
		/// <returns>コード</returns>
		public byte getComboCode( string name,string val )
		{
			int ii = 0;
			ArrayList organizeInfo = (ArrayList)app_.getAttribute(name);
			// The first entry with a matching name supplies the code; an unknown name gives 0.
			for( int i = 0; i < organizeInfo.Count; i++ ) 
			{
				if( ((ComboInfo)organizeInfo[i]).name.Equals( val ) )
				{
					ii = ((ComboInfo)organizeInfo[i]).code;
					break;
				}
			}

			return (byte)ii;
		}

		/// <summary>
		/// コンボ名称取得
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="code">コード</param>
		/// <returns>名称</returns>
		public string getComboName( string name,int code )
		{
			string val = "";
			ArrayList organizeInfo = (ArrayList)app_.getAttribute(name);
			// Returns an empty string when no entry has the code.
			for( int i = 0; i < organizeInfo.Count; i++ ) 
			{
				if( code == ((ComboInfo)organizeInfo[i]).code )
				{
					val = ((ComboInfo)organizeInfo[i]).name;
					break;
				}
			}

			return val;
		}

		/// <summary>
		/// 乗数取得
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="code">コード</param>
		/// <returns>乗数</returns>
		public double getMultiplier( string name,int code )
		{
			double val = 0;
			ArrayList organizeInfo = (ArrayList)app_.getAttribute(name);
			// The loop does not stop at a match, so with duplicate codes the last entry wins. An
			// unknown code gives 0, which zeroes the range products and makes the getValue_
			// divisions return infinity or NaN.
			for( int i = 0; i < organizeInfo.Count; i++ ) 
			{
				if( code == ((ComboInfo)organizeInfo[i]).code )
				{
					val = ((ComboInfo)organizeInfo[i]).multiplier;
				}
			}

			return val;
		}

		/// <summary>
		/// 接点アラーム設定取得
		/// </summary>
		/// <returns>接点アラーム設定</returns>
		public int getContactAlarmIndex()
		{
			int index = 0;
			// Bits 0–1 form the first contact and bits 2–3 the second.
			int con1_1 = con_alm & 0x01;
			int con1_2 = (con_alm & 0x02) >> 1;
			int con2_1 = (con_alm & 0x04) >> 2;
			int con2_2 = (con_alm & 0x08) >> 3;

			if( (con1_1 == 0x01)||(con1_2 == 0x01) )
			{
				index = 1;
			}

			if( (con2_1 == 0x01)||(con2_2 == 0x01) )
			{
				index = 2;
			}

			// The result is 0 when neither contact is set, 1 for the first only, 2 for the second
			// only and 3 for both. Example: con_alm 0x06 has bits 1 and 2 set, giving 3.
			if( ((con1_1 == 0x01)||(con1_2 == 0x01))&&((con2_1 == 0x01)||(con2_2 == 0x01)) )
			{
				index = 3;
			}

			return index;
		}

		/// <summary>
		/// 接点アラーム設定値
		/// </summary>
		/// <returns>接点アラーム設定値</returns>
		public string getContactAlarmName()
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG );
			string conAlarmName = "";
			int conIndex = getContactAlarmIndex();
			// getContactAlarmIndex only returns values 0–3, so each one maps to a resource string
			// and the default branch is never reached.
			switch( conIndex )
			{
				case 0:
					conAlarmName = rm.GetString( "10444" );
					break;
				case 1:
					conAlarmName = rm.GetString( "10445" );
					break;
				case 2:
					conAlarmName = rm.GetString( "10446" );
					break;
				case 3:
					conAlarmName = rm.GetString( "10447" );
					break;
				default:
					break;
			}
			return conAlarmName;
		}

		/// <summary>
		/// ソフトウェア書込み端子取得
		/// </summary>
		/// <returns>ソフトウェア書込み端子取得</returns>
		public int getSoftWP()
		{
			int ret  = 0;
			// Bit 0 of wp_, giving 0 or 1.
			ret = wp_ & 0x01;
			return ret;
		}

		/// <summary>
		/// ハードウェア書込み端子取得
		/// </summary>
		/// <returns>ハードウェア書込み端子取得</returns>
		public int getHardWP()
		{
		
			int ret  = 0;
			// Bit 4 of wp_, shifted down to 0 or 1.
			ret =( wp_ & 0x10 ) >> 4;
			return ret;
		}

		/// <summary>
		/// NAMUR準拠アラーム動作取得
		/// </summary>
		/// <returns>NAMUR準拠アラーム動作取得</returns>
		public bool IsNamur()
		{
			// Tests bit 0 of the third byte. namur_ needs at least three elements, or indexing
			// throws IndexOutOfRangeException.
			return (namur_[2] & 0x01) == 0x01 ? true : false;
		}
	
	}
}
