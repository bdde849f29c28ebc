/*
 * Turns the raw register values of a device record inherited from SfnDatabase into display strings
 * and back: scaled range values such as LRV, URV, span and limits, decoded bit fields, a status
 * message list and the choice of engineering units. Scaling reads unit tables kept as
 * ApplicationContext attributes. The ATT methods index the current filtered list stored under
 * APPLICATION_TEMP_ATT_UNIT, and the SV methods index the full list under
 * APPLICATION_ALL_TEMP_ATT_UNIT. getDefaultTempUnit(out) rebuilds that filtered list from the
 * sensor code and resets the selected index unit_, so the unit-indexed formatters only match the
 * device after it has run. The current unit selections also live in the session, where the unit
 * info methods read and write them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Collections;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ATT
{
	/// <summary>
	/// ATTDatabase の概要の説明です。
	/// </summary>
	public class ATTDatabase : SfnDatabase
	{
		#region フィールド
		/// <summary>
		/// Relative paths of the status message CSVs. getStatus appends one of them to the
		/// directory of the executing assembly's first module, choosing it by the language system
		/// parameter.
		/// </summary>
		private const string fileJp = @"\STATUS\ATT\status_jp.csv";
		private const string fileUs = @"\STATUS\ATT\status_us.csv";
		/// <summary>
		/// Reassigned from the application context each time a default-unit method runs, so it
		/// holds the device resource manager fetched most recently rather than one set at
		/// construction.
		/// </summary>
		private ResourceManager rm;
		/// <summary>
		/// Shared singleton context. Every unit table, system parameter and session value in this
		/// class is read from or written to it.
		/// </summary>
		private ApplicationContext app_ = ApplicationContext.GetInstance();
		/// <summary>
		/// Index of the selected unit in the filtered list under APPLICATION_TEMP_ATT_UNIT, and in
		/// APPLICATION_UNITS for getCoefficient(). The parameterless formatters use it, and
		/// getDefaultTempUnit(out) resets it whenever it rebuilds the list.
		/// </summary>
		private int unit_ = 0;
		/// <summary>
		/// Index into the full list under APPLICATION_ALL_TEMP_ATT_UNIT. The value -1 marks that
		/// none has been picked, which makes getUnitSVInfo fall back to the default display unit.
		/// </summary>
		private int unitSv_ = -1;
		#endregion

		#region プロパティ
		/// <summary>
		/// getDefaultTempUnit(out) sets the index through this property when it keeps the session's
		/// current unit, so callers see the position in the newly stored list.
		/// </summary>
		public int Unit {
			get
			{
				return unit_;
			}
			set
			{
				unit_ = value;
			}
		}
		/// <summary>
		/// getUnitSVInfo reads this only when the session holds no display unit, and then uses it
		/// directly as an index into the full list.
		/// </summary>
		public int UnitSV {
			get
			{
				return unitSv_;
			}
			set
			{
				unitSv_ = value;
			}
		}
		#endregion

		#region メソッド
		/// <summary>
		/// Reads the multiplier from the APPLICATION_UNITS list, a different table from the
		/// temperature lists. getSPAN() and getURL() scale with it at position unit_.
		/// </summary>
		public double getCoefficient()
		{
			double cf = 0.0;
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			Unit unit = (Unit)units[unit_];
			cf = unit.selriniaMultiplier;
			return cf;
		}

		/// <summary>
		/// Same lookup with an explicit index. An index outside the list makes ArrayList throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public double getCoefficient(int unit)
		{
			double cf = 0.0;
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			Unit unit_t = (Unit)units[unit];
			cf = unit_t.selriniaMultiplier;
			return cf;
		}

		/// <summary>
		/// Coefficient and revision here come from APPLICATION_TEMP_UNIT, a third table. The ATT
		/// formatters below use the getAttTemp variants instead.
		/// </summary>
		public double getTempCoefficient(int unit)
		{
			double tmc = 0.0;
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			UnitTemp unit_t = (UnitTemp)units[unit];
			tmc = unit_t.selriniaCoefficient;
			return tmc;
		}

		/// <summary>
		/// Pairs with getTempCoefficient in the form raw × coefficient + revision that the
		/// formatters in this class apply.
		/// </summary>
		public double getTempRevision(int unit)
		{
			double tmrev = 0.0;
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			UnitTemp unit_t = (UnitTemp)units[unit];
			tmrev = unit_t.selriniaRevision;
			return tmrev;
		}

		/// <summary>
		/// Coefficient from the filtered list that getDefaultTempUnit(out) stores, so index 0 means
		/// the first unit offered for the current sensor, not the first unit overall.
		/// </summary>
		public double getAttTempCoefficient(int unit)
		{
			double tmc = 0.0;
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_ATT_UNIT);
			UnitTemp unit_t = (UnitTemp)units[unit];
			tmc = unit_t.selriniaCoefficient;
			return tmc;
		}

		/// <summary>
		/// Same field from the full list. getTemp and getBaseTemp use this pair with a position
		/// they find by name in that list.
		/// </summary>
		public double getAttTempCoefficientSV(int unit)
		{
			double tmc = 0.0;
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
			UnitTemp unit_t = (UnitTemp)units[unit];
			tmc = unit_t.selriniaCoefficient;
			return tmc;
		}

		/// <summary>
		/// Revision is the offset added after multiplying. With coefficient 1 and revision 0, the
		/// scaled value equals the raw one.
		/// </summary>
		public double getAttTempRevision(int unit)
		{
			double tmrev = 0.0;
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_ATT_UNIT);
			UnitTemp unit_t = (UnitTemp)units[unit];
			tmrev = unit_t.selriniaRevision;
			return tmrev;
		}

		/// <summary>
		/// Display-unit counterpart of the revision lookup, indexed into the full list.
		/// </summary>
		public double getAttTempRevisionSV(int unit)
		{
			double tmrev = 0.0;
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
			UnitTemp unit_t = (UnitTemp)units[unit];
			tmrev = unit_t.selriniaRevision;
			return tmrev;
		}


		/// <summary>
		/// OUTPUTの値のsfc文字列を取得する
		/// </summary>
		/// <returns>OUTPUTの値のsfc文字列</returns>
		public string getOutput(float ot)
		{
			string rt = "";
			double round_Int = Math.Pow(10, 1);
			// The output arrives as a fraction and is shown as a percent, so ot = 0.5 gives 50.
			double temp = ot * 100;
			// Rounds half away from zero to one decimal by scaling with round_Int = 10. For
			// example, 12.34 → floor(123.9)/10 = 12.3, and −12.36 → ceiling(−124.1)/10 = −12.4.
			// The same expression recurs throughout this class.
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			// Only values within ±199.97 percent are formatted. ot = 2.5 gives 250 and returns
			// Constant.OVER_FLOW instead.
			if(-199.97 <= tempRound && 199.97 >= tempRound){
				rt = tempRound.ToString("F1");
			}
			else
			{
				rt = Constant.OVER_FLOW;
			}
			return rt;
		}

		/// <summary>
		/// OUTPUTの値のsfc文字列を取得する(小数点第2位)
		/// </summary>
		/// <returns>OUTPUTの値のsfc文字列</returns>
		public string getOutput2(float ot)
		{
			string rt = "";
			// Works like getOutput but rounds with round_Int = 100 and prints two decimals, so ot
			// = 0.5 gives "50.00". The range check is unchanged.
			double round_Int = Math.Pow(10, 2);
			double temp = ot * 100;
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			if(-199.97 <= tempRound && 199.97 >= tempRound)
			{
				rt = tempRound.ToString("F2");
			}
			else
			{
				rt = Constant.OVER_FLOW;
			}
			return rt;
		}

		/// <summary>
		/// INPUTの値のsfc文字列を取得する
		/// </summary>
		/// <param name="inp">出力値</param>
		/// <returns>INPUTの値のsfc文字列</returns>
		public string getInput(float inp)
		{
			string rt = "";
			double round_Int = Math.Pow(10, 1);
			double url = this.url.FLP2Double();
			// The raw input is a fraction of the upper range limit: inp × url, then scaled by the
			// filtered unit at unit_. With url 100, coefficient 1 and revision 0, inp 0.5 gives
			// 50.
			double temp =inp * url *this.getAttTempCoefficient(this.unit_) + this.getAttTempRevision(this.unit_);
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string name = getAttTempsfcName(unit_);

			// Voltage units keep full precision through FLP and overflow only when the scaled
			// value exceeds the raw url. Every other unit is rounded to one decimal.
			if(name.Equals("mV") || name.Equals("V"))
			{
				if(url < temp)
				{
					rt = Constant.OVER_FLOW;
				}
				else
				{
					FLP flp = new FLP();
					rt = flp.Convert2SFNString(temp);
				}
			}
			else
			{
				// The one-decimal text is parsed back so the ±19999 check sees the rounded value.
				// For example, 19999.96 rounds to "20000.0" and becomes OVER_FLOW.
				rt = tempRound.ToString("F1");
				double _temp = Double.Parse(rt);
				if(-19999 > _temp || 19999 < _temp)
				{
					rt = Constant.OVER_FLOW;
				}
			}

			return rt;
		}

		/// <summary>
		/// INPUTの値のsfc文字列を取得する
		/// </summary>
		/// <param name="inp">出力値</param>
		/// <returns>INPUTの値のsfc文字列</returns>
		public string getInput(int unit, float inp)
		{
			// Same as getInput(float), except that the unit index is passed in instead of taken
			// from unit_, so a caller can format for a unit other than the selected one.
			string rt = "";
			double round_Int = Math.Pow(10, 1);
			double url = this.url.FLP2Double();
			double temp = inp * url * this.getAttTempCoefficient(unit) + this.getAttTempRevision(unit);
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string name = getAttTempsfcName(unit);

			if(name.Equals("mV") || name.Equals("V"))
			{
				if(url < temp)
				{
					rt = Constant.OVER_FLOW;
				}
				else
				{
					FLP flp = new FLP();
					rt = flp.Convert2SFNString(temp);
				}
			}
			else
			{
				rt = tempRound.ToString("F1");
				double _temp = Double.Parse(rt);
				if(-19999 > _temp || 19999 < _temp)
				{
					rt = Constant.OVER_FLOW;
				}
			}

			return rt;
		}

		/// <summary>
		/// 温度値のsfc文字列を取得する
		/// </summary>
		/// <param name="tmp">温度値</param>
		/// <returns>温度値のsfc文字列</returns>
		public string getTemp(string unit_name, float tmp)
		{
			double temp = 0;
			double round_Int = Math.Pow(10, 1);
			int index = 0;
			// The unit is found by name in the full list. If no name matches, index stays 0 and
			// the first unit's scaling is used.
			ArrayList unitAll = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
			for(int i=0; i<unitAll.Count; i++)
			{
				UnitTemp unit_ = (UnitTemp)unitAll[i];
				if(unit_.selriniaName.Equals(unit_name))
				{
					index = i;
					break;
				}

			}
			// With coefficient 2 and revision 5, tmp 10 gives 25, which is printed as " 25.0".
			temp = tmp * this.getAttTempCoefficientSV(index) + this.getAttTempRevisionSV(index);
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string ret = tempRound.ToString("F1");
			// Non-negative results get a leading space, so positive and negative values line up
			// with the minus sign.
			if(0 <= tempRound)
			{
				ret = " " + ret;
			}

			return ret;
		}
		/// <summary>
		/// 温度値のsfc文字列を取得する
		/// </summary>
		/// <param name="tmp">温度値</param>
		/// <returns>温度値のsfc文字列</returns>
		public string getTemp(string unit_name, double tmp)
		{
			// Double overload of getTemp with the same lookup, scaling and padding.
			double temp = 0;
			double round_Int = Math.Pow(10, 1);
			int index = 0;
			ArrayList unitAll = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
			for(int i=0; i<unitAll.Count; i++)
			{
				UnitTemp unit_ = (UnitTemp)unitAll[i];
				if(unit_.selriniaName.Equals(unit_name))
				{
					index = i;
					break;
				}

			}
			temp = tmp * this.getAttTempCoefficientSV(index) + this.getAttTempRevisionSV(index);
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string ret = tempRound.ToString("F1");
			if(0 <= tempRound)
			{
				ret = " " + ret;
			}
			return ret;
		}
		/// <summary>
		/// Inverse of getTemp: (tmp − revision) ÷ coefficient, so 25 with coefficient 2 and
		/// revision 5 gives back 10. The result is not rounded, and a zero coefficient gives
		/// infinity or NaN instead of an exception.
		/// </summary>
		public float getBaseTemp(string unit_name, double tmp)
		{
			double temp = 0;
			int index = 0;
			ArrayList unitAll = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
			for(int i=0; i<unitAll.Count; i++)
			{
				UnitTemp unit_ = (UnitTemp)unitAll[i];
				if(unit_.selriniaName.Equals(unit_name))
				{
					index = i;
					break;
				}

			}

			temp = (tmp - this.getAttTempRevisionSV(index)) / this.getAttTempCoefficientSV(index);

			return (float)temp;
		}
		/// <summary>
		/// LRVの値のsfc文字列を取得する
		/// </summary>
		/// <returns>LRVの値のsfc文字列</returns>
		public string getLRV()
		{
			double round_Int = Math.Pow(10, 1);
			double lrv = this.lrv.FLP2Double();
			double url = this.url.FLP2Double();
			// Uses the selected index unit_ and, unlike getLRV(int), always prints one decimal,
			// with no voltage branch and no leading space.
			double temp = lrv * url * this.getAttTempCoefficient(this.unit_) + this.getAttTempRevision(unit_);
			double temptRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			return (temptRound.ToString("F1"));
		}

		/// <summary>
		/// LRVの値のsfc文字列を取得する
		/// </summary>
		/// <returns>LRVの値のsfc文字列</returns>
		public string getLRV(int unit)
		{
			double round_Int = Math.Pow(10, 1);
			double lrv = this.lrv.FLP2Double();
			double url = this.url.FLP2Double();
			// The LRV is a fraction of url. With lrv 0.2, url 100, coefficient 1 and revision 0
			// the result is 20, printed as " 20.0" for non-voltage units.
			double temp = lrv * url * this.getAttTempCoefficient(unit) + this.getAttTempRevision(unit);
			double temptRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string name = getAttTempsfcName(unit);

			if(name.Equals("mV") || name.Equals("V"))
			{
				FLP flp = new FLP();
				return flp.Convert2SFNString(temp);
			}
			else{
				string rt = temptRound.ToString("F1");
				if(0 <= temptRound)
				{
					rt = " " + rt;
				}
				return rt;
			}

		}

		/// <summary>
		/// 入力値からLRVの値を算出する
		/// </summary>
		/// <returns>LRVの値</returns>
		public double getValue_LRV(int unit, double dt)
		{
			// Divides by url × coefficient without subtracting the revision. With url 100 and
			// coefficient 1, dt 20 gives 0.2, and a zero url or coefficient yields infinity or
			// NaN.
			double url = this.url.FLP2Double();

			double temp =   dt / (url *  this.getAttTempCoefficient(unit));
			return temp;
		}

		/// <summary>
		/// URVの値のsfc文字列を取得する
		/// </summary>
		/// <returns>URVの値のsfc文字列</returns>
		public string getURV()
		{
			double round_Int = Math.Pow(10, 1);
			double lrv = this.lrv.FLP2Double();
			double span = this.span.FLP2Double();
			double url = this.url.FLP2Double();
			// The URV is lrv + span, both as fractions of url. With lrv 0.2, span 0.6, url 100 and
			// coefficient 1 the result is 80.0.
			double temp = (lrv + span) * url * this.getAttTempCoefficient(unit_) + this.getAttTempRevision(unit_);
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			return (tempRound.ToString("F1"));
		}

		/// <summary>
		/// URVの値のsfc文字列を取得する
		/// </summary>
		/// <returns>URVの値のsfc文字列</returns>
		public string getURV(int unit)
		{
			double round_Int = Math.Pow(10, 1);
			double lrv = this.lrv.FLP2Double();
			double span = this.span.FLP2Double();
			double url = this.url.FLP2Double();
			// Same scaling with an explicit unit. Voltage units go through FLP, and other units
			// get a leading space when non-negative, as in getLRV(int).
			double temp = (lrv + span) * url * this.getAttTempCoefficient(unit) + this.getAttTempRevision(unit);
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string name = getAttTempsfcName(unit);

			if(name.Equals("mV") || name.Equals("V"))
			{
				FLP flp = new FLP();
				return flp.Convert2SFNString(temp);
			}
			else{
				string rt = tempRound.ToString("F1");
				if(0 <= tempRound)
				{
					rt = " " + rt;
				}
				return rt;
			}

		}

		/// <summary>
		/// 入力値からSPANの値を算出する
		/// </summary>
		/// <returns>SPANの値</returns>
		public double getValue_SPAN(int unit, double dt, double lrv)
		{
			double url = this.url.FLP2Double();

			// Both values are brought back to fractions of url and subtracted. With url 100,
			// coefficient 1, lrv 20 and dt 80 the result is 0.8 − 0.2 = 0.6, and any offset
			// present in both inputs cancels in the difference.
			double temp_lrv = lrv / (url *  this.getAttTempCoefficient(unit));
			double temp = dt / (url * this.getAttTempCoefficient(unit));;
			double ret = temp - temp_lrv;
			return ret;
		}

		/// <summary>
		/// SPANの値のsfc文字列を取得する
		/// </summary>
		/// <returns>SPANの値のsfc文字列</returns>
		public string getSPAN()
		{
			FLP flp = new FLP();
			// Scales with getCoefficient(), the APPLICATION_UNITS multiplier at unit_, and returns
			// the FLP string without rounding.
			double span = this.span.FLP2Double();
			double url = this.url.FLP2Double();
			return flp.Convert2SFNString(span * url *this.getCoefficient());
		}

		/// <summary>
		/// SPANの値のsfc文字列を取得する
		/// </summary>
		/// <returns>SPANの値のsfc文字列</returns>
		public string getSPAN(int unit)
		{
			double round_Int = Math.Pow(10, 1);
			double span = this.span.FLP2Double();
			double url = this.url.FLP2Double();
			// A span is a difference, so only the coefficient is applied and no revision is added.
			// Span 0.6 with url 100 and coefficient 1 gives 60.0.
			double temp = span * url * this.getAttTempCoefficient(unit);
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string name = getAttTempsfcName(unit);

			if(name.Equals("mV") || name.Equals("V"))
			{
				FLP flp = new FLP();
				return flp.Convert2SFNString(temp);
			}
			else{
				// No leading space is added here, unlike in getLRV(int) and getURV(int).
				return (tempRound.ToString("F1"));
			}

		}

		/// <summary>
		/// getURL
		/// </summary>
		/// <returns>getURL</returns>
		public string getURL()
		{
			FLP flp = new FLP();
			// url is itself the full-scale value, so it is multiplied only by the
			// APPLICATION_UNITS coefficient and is not rounded.
			double url = this.url.FLP2Double();
			return flp.Convert2SFNString(url*this.getCoefficient());
		}

		/// <summary>
		/// getURL
		/// </summary>
		/// <returns>getURL</returns>
		public string getURL(int unit)
		{
			double round_Int = Math.Pow(10, 1);
			double url = this.url.FLP2Double();
			// Unlike getURL(), this adds the revision and uses the filtered temperature list, so
			// the limit is shown in the same scale as LRV and URV.
			double temp = url * this.getAttTempCoefficient(unit) + this.getAttTempRevision(unit);
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string name = getAttTempsfcName(unit);

			if(name.Equals("mV") || name.Equals("V"))
			{
				FLP flp = new FLP();
				return flp.Convert2SFNString(temp);
			}
			else
			{
				return tempRound.ToString("F1");
			}
		}

		/// <summary>
		/// getLRL
		/// </summary>
		/// <returns>getLRL</returns>
		public string getLRL(int unit)
		{
			double round_Int = Math.Pow(10, 1);
			// aux2 is treated as a fraction of url and scaled the same way as lrv.
			double aux2 = this.aux2.FLP2Double();
			double url = this.url.FLP2Double();
			double temp = aux2 * url * this.getAttTempCoefficient(unit) + this.getAttTempRevision(unit);
			double tempRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string name = getAttTempsfcName(unit);

			if(name.Equals("mV") || name.Equals("V"))
			{
				FLP flp = new FLP();
				return flp.Convert2SFNString(temp);
			}
			else
			{
				return tempRound.ToString("F1");
			}
		}

		/// <summary>
		/// ID
		/// </summary>
		/// <returns>ID</returns>
		public string getID()
		{
			return this.id;
		}

		/// <summary>
		/// TYPE名を取得する
		/// </summary>
		/// <returns>TYPE名称</returns>
		public string getTypeName()
		{
			string rt;
			// Bits 7–6 of type_range pick the type. For example, 0x40 & 0xC0 = 0x40, shifted right
			// by 6 gives 1, so "GP". The value 3 falls to the default and yields an empty string.
			int typ = ( this.type_range & 0xC0 ) >> 6;
			switch( typ )
			{
				case 0:
					rt = "DP";	//差圧
					break;
				case 1:
					rt = "GP";	//ゲージ
					break;
				case 2:
					rt = "AP";	//絶対
					break;
				default:
					rt = "";	//空白文字を返却する
					break;
			}
			return rt;
		}

		/// <summary>
		/// DEMODEを取得する
		/// </summary>
		/// <returns>DEMODE</returns>
		public int getDEMode()
		{
			int mode = 0;
			// Reads bit 2 of de_conf1. changeDE_ANA flips this same bit, and getDEConf1 copies it
			// back into the packed byte.
			mode = ( this.de_conf1 & 0x04 ) >> 2;

			return mode;
		}

		/// <summary>
		/// FLセルフチェックモードを文字列で取得する
		/// </summary>
		/// <returns>FLセルフチェックモード</returns>
		public string getStrFSMode()
		{
			int mode = 0;
			string rt = "";	//戻す文字列

			// Bits 7–5 of de_conf1 give a value from 0 to 7. For example, 0xA0 → 5 → "FSO,LKG".
			// Codes 6 and 7 match no case and return the empty string.
			mode = ( this.de_conf1 & 0xE0 ) >> 5;
			switch( mode )
			{
				case 0:
					rt = "B/O lo";
					break;

				case 1:
					rt = "B/O hi";
					break;

				case 2:
					rt = "LKG";
					break;

				case 3:
					rt = "FSO,B/O lo";
					break;

				case 4:
					rt = "FSO,B/O hi";
					break;

				case 5:
					rt = "FSO,LKG";
					break;
			}
			return rt;
		}

		/// <summary>
		/// FLセルフチェックモードを取得する
		/// </summary>
		/// <returns>FLセルフチェックモード</returns>
		public int getFSMode()
		{
			int mode = 0;

			// Numeric form of the same bits 7–5, so it returns 6 or 7 where getStrFSMode returns
			// an empty string.
			mode = ( this.de_conf1 & 0xE0 ) >> 5;

			return mode;
		}

		/// <summary>
		/// DEFormatを取得する
		/// </summary>
		/// <returns>DEFormat</returns>
		public int getDEFormat()
		{
			int format = 0;
			// Bit 4 of de_conf1. The switch maps 0 to 0 and 1 to 1, so the result is simply that
			// bit.
			format = ( this.de_conf1 & 0x10 ) >> 4;
			switch( format )
			{
				case 0:
					format = 0;	//アナログ
					break;

				case 1:
					format = 1;	//ディジタル
					break;
			}

			return format;
		}

		/// <summary>
		/// PVタイプを文字列で取得する
		/// </summary>
		/// <returns>PVタイプ文字列</returns>
		public string getStrPVType()
		{
			int type = 0;
			string rt = "";

			// Bits 1–0 give a value from 0 to 3, and every value has a case, so the string is
			// never left at its initial value.
			type = this.de_conf1 & 0x03;

			switch( type )
			{
				case 0 :
					rt = "PVt";
					break;

				case 1 :
					rt = "PVw";
					break;

				case 2 :
					rt = "PVw/SV";
					break;

				case 3 :
					rt = "undefined";
					break;
			}

			return rt;
		}

		/// <summary>
		/// PVタイプを取得する
		/// </summary>
		/// <returns>PVタイプ</returns>
		public int getPVType()
		{
			int type = 0;
			// Same two bits as getStrPVType, returned as the number that getDEConf1 expects for
			// pvtype.
			type = this.de_conf1 & 0x03;

			return type;
		}

		/// <summary>
		/// mtのNBを取得する
		/// </summary>
		/// <returns>mtのNBを取得する</returns>
		public int getMt_NB()
		{
			int nb = 0;
			// Bits 7–6 of mt, shifted down to the range 0–3.
			nb = (this.mt & 0xC0) >> 6;

			return nb;
		}

		/// <summary>
		/// TypeRangeのFSを取得する
		/// </summary>
		/// <returns>TypeRangeのFSを取得する</returns>
		public int getTypeRange_FS()
		{
			int fs = 0;
			// Bit 4 of type_range, just below the two type bits that getTypeName reads.
			fs = (this.type_range & 0x10) >> 4;

			return fs;
		}

		/// <summary>
		/// 入力値からLRVの値を逆算する
		/// </summary>
		/// <returns>LRVの値</returns>
		public double getLRVforSetOutput(double newoutput, float nowoutput)
		{
			double lrv = 0;
			// Moves LRV so that the current output becomes the new one while the span stays the
			// same. With now 0.5, new 0.4, span 100 and lrv 0, the result is about (0.5 − 0.4) ×
			// 100 + 0 = 10. Both outputs are fractions, as in getOutput.
			lrv = (nowoutput - newoutput) * this.span.FLP2Double() + this.lrv.FLP2Double();

			return lrv;
		}

		/// <summary>
		/// デフォルトの単位を取得する
		/// </summary>
		public string getDefaultUnit()
		{
			string unit = "";
			string tLang = "";
			string tUnitPrm = "";
			string tType = "";
			int index = 0;

			/*単位文字列定義 */
			string[] gp = new string[3]{"kPa", "mmH20", "inH20"};			/*ゲージ圧の配列定義 */
			// This array is the one chosen when url exceeds 600, by the branches below.
			string[] gpUnder600 = new string[3]{"MPa", "kgf/cm2", "PSI"};	/*ゲージ圧の配列定義（600数値のところ） */
			string[] ap = new string[3]{"kPa abs", "mmH20 abs", "inH20 abs"};				/*絶対圧の配列定義 */
			string[] apUnder600 = new string[3]{"MPa abs", "kgf/cm2 abs", "PSI abs"};		/*絶対圧の配列定義（600数値のところ） */
			string[] gpType = new string[3]{"MPa", "kgf/cm2", "PSI"};		/*GPの配列定義 */


			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			// When the system parameters are missing, index stays 0. The Japanese language forces
			// index 0 whatever the unit parameter says.
			if(sysprm != null)
			{
				tLang = (string)sysprm[Constant.SYSPRM_LANG];
				if(tLang.Equals(Constant.PRM_LANG_JP))
				{
					index = 0;
				}
				else
				{
					tUnitPrm = (string)sysprm[Constant.SYSPRM_UNIT_ATT];
					if(tUnitPrm != null && !"".Equals(tUnitPrm) )
					{
						// The unit parameter selects column 0–2 in every array, and values outside
						// that range fall back to 0. Non-numeric text makes Convert.ToInt32 throw
						// FormatException.
						index = Convert.ToInt32(tUnitPrm);
						if(index < 0 || 2 < index)
						{
							index = 0;
						}
					}
				}
			}

			tType = this.getTypeName();

			// The type from getTypeName picks the table, and url picks the array. DP with url 1000
			// and index 2 gives "PSI", while DP with url 600 uses gp[index]. GP ignores url, and
			// an unrecognised type returns an empty string.
			switch( tType )
			{
				case "DP":
					//差圧でurlの値が600以下の場合、それ以上の場合で分ける
					if(this.url.FLP2Double() <= 600)
					{
						unit = gp[index];
					}else{
						unit = gpUnder600[index];
					}
					break;

				case "AP":
					//絶対圧でurlの値が600以下の場合、それ以上の場合で分ける
					if(this.url.FLP2Double() <= 600)
					{
						unit = ap[index];
					}else{
						unit = apUnder600[index];
					}
					break;

				case "GP":
					//GPは、無条件で以下
					unit = gpType[index];
					break;

				default:
					unit = "";
					break;
			}

			return unit;
		}

		/*
		 * DE Configレジスタ1をbyte分けして1Byteとして返却 
		 * 引数 fsmode:it_mainapのFLモードの値、 format:it_mainapのDEFormat、 pvtype:it_mainapのPVタイプ
		 * 戻り値 byte形式のDEConfig
		 */
		/// <summary>
		/// DeConfigレジスタの値を取得する
		/// </summary>
		/// <param name="fsmode">FLモード</param>
		/// <param name="format">フォーマット</param>
		/// <param name="pvtype">PVタイプ</param>
		/// <returns>DeConfigレジスタの値</returns>
		public byte getDEConf1(int fsmode, int format, int pvtype)
		{
			// Packs the four fields back into the de_conf1 layout, taking the DE mode from the
			// current byte. fsmode 3, format 1, mode 1 and pvtype 2 give 0x60 + 0x10 + 0x04 + 0x02
			// = 0x76. Fields are masked only to 8 bits, so a sum above 255 (for example fsmode 8)
			// makes Convert.ToByte throw OverflowException.
			return Convert.ToByte(((fsmode & 0xFF) << 5) + ((format & 0xFF) << 4) + ((this.getDEMode() & 0XFF) << 2) + (pvtype & 0xFF));
		}

		/// <summary>
		/// バージョン文字の戻す
		/// </summary>
		/// <param name="ver">バージョン情報</param>
		/// <returns>バージョン文字</returns>
		public string getVersion(byte ver)
		{
			// The byte's hex digits become major.minor: 0x12 → "12" → "1.2". A single digit such
			// as 0x5 → "5" becomes "0.5". A byte never gives more than two hex digits.
			string rt = ver.ToString("X");
			if(rt.Length < 2)
			{
				rt = "0." + rt.Substring(0,1);
			}
			else
			{
				rt = rt.Substring(0,1) + "." + rt.Substring(1,1);
			}
			return rt;
		}

		/// <summary>
		/// Output_hiのsfc文字列を取得する
		/// </summary>
		/// <param name="hi">上限値</param>
		/// <returns>Output_hiのsfc文字列</returns>
		public string getOutputLimitHi(float hi)
		{
			FLP flp = new FLP();
			// The limit is a fraction shown as a percent, so 1.05 gives 105. FLP formats it
			// without the ±199.97 check that getOutput applies.
			return flp.Convert2SFNString(hi * 100);
		}

		/// <summary>
		/// Output_LOのsfc文字列を取得する
		/// </summary>
		/// <param name="lo">下限値</param>
		/// <returns>Output_LOのsfc文字列</returns>
		public string getOutputLimitLo(float lo)
		{
			FLP flp = new FLP();
			// Same percent conversion as getOutputLimitHi, for the lower limit.
			return flp.Convert2SFNString(lo * 100);
		}

		/// <summary>
		/// Scratch1を取得し、文字化する
		/// </summary>
		public string getScratch1()
		{
			// Decodes the whole buffer, so any padding bytes stay in the string. Bytes above 0x7F
			// come out as '?'.
			string temp = Encoding.ASCII.GetString(scratch1, 0, scratch1.Length);
			return temp;
		}

		/// <summary>
		/// Scratch2を取得し、文字化する
		/// </summary>
		public string getScratch2()
		{
			// Same decoding as getScratch1, applied to the second buffer.
			string temp = Encoding.ASCII.GetString(scratch2, 0, scratch2.Length);
			return temp;
		}

		/// <summary>
		/// Scratch3を取得し、文字化する
		/// </summary>
		public string getScratch3()
		{
			string temp = Encoding.ASCII.GetString(scratch3, 0, scratch3.Length);
			return temp;
		}

		/// <summary>
		/// Scratch4を取得し、文字化する
		/// </summary>
		public string getScratch4()
		{
			string temp = Encoding.ASCII.GetString(scratch4, 0, scratch4.Length);
			return temp;
		}

		/// <summary>
		/// EuLo sfc文字列を取得する
		/// </summary>
		/// <returns>EuLo sfc文字列</returns>
		public string getEuLo()
		{
			return eulo.FLP2SFNString();
		}

		/// <summary>
		/// EuHi sfc文字列を取得する
		/// </summary>
		/// <returns>EuHi sfc文字列</returns>
		public string getEuHi()
		{
			return eyhi.FLP2SFNString();
		}

		/// <summary>
		/// ANA/DIG変更する
		/// </summary>
		public void changeDE_ANA()
		{
			//ANA/DIGを反転
			de_conf1 = (byte)((int)de_conf1 ^ 0x04);
		}

		/// <summary>
		/// Damped時間を文字で取得する
		/// </summary>
		/// <returns>Damped時間</returns>
		public string getDamping(){
			// Only the low 7 bits select the time, so bit 7 is ignored: 0x86 → 0x06 → "0.7". Codes
			// go in steps of 3 from 0x00 to 0x1B, and any other value returns "-".
			string rt;
			switch( this.conf_damp & 0x7F ){
				case 0x00:
					rt = "0" ;
					break;

				case 0x03:
					rt = "0.3" ;
					break;

				case 0x06:
					rt = "0.7";
					break;

				case 0x09:
					rt = "1.5";
					break;

				case 0x0C:
					rt = "3.1" ;
					break;

				case 0x0F:
					rt = "6.3" ;
					break;

				case 0x12:
					rt = "12.7" ;
					break;

				case 0x15:
					rt = "25.5" ;
					break;

				case 0x18:
					rt = "51.1" ;
					break;

				case 0x1B:
					rt = "102.3" ;
					break;

				default:
					rt = "-";
					break;

			}
			return rt;
		}

		/// <summary>
		/// SNの平方根フラグを取得する
		/// </summary>
		/// <returns>SNの平方根フラグ</returns>
		public int getSN_F()
		{
			int sn_f = 0;
			// Bit 6 of sn, the bit that makeSn rewrites.
			sn_f = (this.sn & 0x40) >> 6;

			return sn_f;
		}

		/// <summary>
		/// SN_Fの値でメッセージ情報を作る
		/// </summary>
		/// <param name="sn_f">選択値</param>
		/// <returns>メッセージ情報</returns>
		public byte makeSn(int sn_f)
		{
			byte sn_temp = this.sn;
			// Replaces only bit 6, keeping bit 7 and bits 5–0. sn 0xA5 with sn_f 1 gives 0x80 +
			// 0x40 + 0x25 = 0xE5. Only the low bit of sn_f is used.
			return Convert.ToByte((sn_temp & 0x80) + ((sn_f & 0x01)<<6) + (sn_temp & 0x3F));
		}

		/// <summary>
		/// SNの名称を取得する
		/// </summary>
		/// <returns>SNの名</returns>
		public string getSnName()
		{
			byte sn_temp = this.sn;
			byte sn_mask = 0x1F;
			string sn_name;
			// Bits 4–0 choose the name. Bit 5, which getDefaultTempUnit reads as LIN/UNLIN, and
			// bits 7–6 do not affect it, so 0x2B → 0x0B → "JPt100".
			int sn_num = (int)(sn_temp & sn_mask);
			switch( sn_num )
			{
				case 0x00:	//00000
					sn_name = "T/C-J";
					break;

				case 0x01:	//00001
					sn_name = "T/C-K";
					break;

				case 0x02:	//00010
					sn_name = "T/C-T";
					break;

				case 0x03:	//00011
					sn_name = "T/C-S";
					break;

				case 0x04:	//00100
					sn_name = "T/C-R";
					break;

				case 0x05:	//00101
					sn_name = "T/C-E";
					break;

				case 0x06:	//00110
					sn_name = "T/C-B";
					break;

				case 0x07:	//00111
					sn_name = "T/C-N";
					break;

				case 0x0b:	//01011
					sn_name = "JPt100";
					break;

				case 0x11:	//10001
					sn_name = "Pt100";
					break;

				case 0x0d:	//01101
					sn_name = "mV";
					break;
				default :
					sn_name = "Undifined";
					break;
			}

			return sn_name;
		}

		/// <summary>
		/// SNの初回値を取得する
		/// </summary>
		/// <returns>SNの初回値</returns>
		public string getDefaultTempUnit()
		{
			// The device resource manager is fetched on each call. It supplies the strings for
			// keys 10305 and 10306 used below.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			string unit = "";
			string temp_str = "";
			string unit_att = "";
			string sv_unitshaflg = "";
			//ユーザ設定の単位（ｸﾗｲｱﾝﾄの種類）
			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if(sysprm != null)
			{
				// A missing or empty unit parameter counts as "0". If the whole system parameter
				// table is missing, unit_att keeps its initial value, which matches neither "0"
				// nor "1", so no LIN branch below applies.
				unit_att = (string)sysprm[Constant.SYSPRM_UNIT_ATT];
				if(unit_att == null || "".Equals(unit_att))
				{
					unit_att = "0";
				}
			}

			//SV内の左右
			byte sn = this.sn;
			byte sn_mask = 0x20;
			// Bit 5 of sn gives LIN when clear and UNLIN when set. In the sensor cases that check
			// it, UNLIN overrides the unit parameter.
			int sn_num = sn & sn_mask;
			if(sn_num == 0)
			{
				sv_unitshaflg = "LIN";
			}else
			{
				sv_unitshaflg = "UNLIN";
			}

			//入力レンジ(左右)
			temp_str = getSnName();

			// For LIN, resource 10305 is used for unit parameter "0" and 10306 for "1", and any
			// other value leaves the result empty. UNLIN gives "mV" for the T/C types and "ohms"
			// for JPt100 and Pt100. Names reported as "Undifined" return an empty string.
			switch(temp_str)
			{
				case "T/C-J":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
					}

					break;

				case "T/C-K":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
					}

					break;

				case "T/C-T":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
					}

					break;

				case "T/C-S":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
					}

					break;

				case "T/C-R":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
					}

					break;

				case "T/C-E":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
					}

					break;

				case "T/C-B":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
					}

					break;

				case "T/C-N":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
					}

					break;

				case "JPt100":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "ohms";
					}

					break;

				case "Pt100":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "ohms";
					}
					break;

				// The mV range returns "mV" whatever the bit-5 flag or the unit parameter is.
				case "mV":
				/*JP/KR/TW、US	共通 */
						unit = "mV";
					break;

				case "SV":
					if(unit_att.Equals("0"))
					{
						unit = rm.GetString("10305");
					}

					if(unit_att.Equals("1"))
					{
						unit = rm.GetString("10306");
					}
					break;

				default:
					unit = "";
					break;
			}
			return unit;
		}

		/// <summary>
		/// SNの初回値（出力単位変換）を取得する
		/// </summary>
		/// <returns>SNの初回値</returns>
		public string getDefaultTempUnitSV()
		{
		// Returns only the display-unit default: resource 10305 for parameter "0" or a missing
		// parameter, 10306 for "1", and an empty string for other values or when the system
		// parameters are absent.
		rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		string unit="";
		string unit_att = "";
		//ユーザ設定の単位（ｸﾗｲｱﾝﾄの種類）
		Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
		if(sysprm != null)
		{
			unit_att = (string)sysprm[Constant.SYSPRM_UNIT_ATT];
			if(unit_att == null || "".Equals(unit_att))
			{
				unit_att = "0";
			}
		}

		if(unit_att.Equals("0"))
		{
			unit = rm.GetString("10305");
		}
		if(unit_att.Equals("1"))
		{
			unit = rm.GetString("10306");
		}

			return unit;
		}

		/// <summary>
		/// R20/PVhighestのsfc文字列を取得する
		/// </summary>
		/// <returns>PVhighestの値のsfc文字列</returns>
		public string getPVHighest(int unit)
		{
			double round_Int = Math.Pow(10, 1);
			double pv_highest = this.pv_highest.FLP2Double();
			double url = this.url.FLP2Double();
			// Peak values share the LRV scaling: a fraction of url times the filtered unit's
			// coefficient plus its revision. Non-voltage units print with one decimal and no
			// padding.
			double temp = pv_highest * url * this.getAttTempCoefficient(unit) + this.getAttTempRevision(unit);
			double temptRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string name = getAttTempsfcName(unit);

			if(name.Equals("mV") || name.Equals("V"))
			{
				FLP flp = new FLP();
				return flp.Convert2SFNString(temp);
			}
			else
			{
				return (temptRound.ToString("F1"));
			}
		}

		/// <summary>
		/// R20/getPVLowestのsfc文字列を取得する
		/// </summary>
		/// <returns>getPVLowestの値のsfc文字列</returns>
		public string getPVLowest(int unit)
		{
			double round_Int = Math.Pow(10, 1);
			double pv_lowest= this.pv_lowest.FLP2Double();
			double url = this.url.FLP2Double();
			// Same scaling as getPVHighest, applied to pv_lowest.
			double temp = pv_lowest * url * this.getAttTempCoefficient(unit) + this.getAttTempRevision(unit);
			double temptRound = temp > 0 ? (Math.Floor(temp * round_Int + 0.5) / round_Int) : (Math.Ceiling(temp * round_Int - 0.5) / round_Int);
			string name = getAttTempsfcName(unit);

			if(name.Equals("mV") || name.Equals("V"))
			{
				FLP flp = new FLP();
				return flp.Convert2SFNString(temp);
			}
			else
			{
				return (temptRound.ToString("F1"));
			}
		}

		/// <summary>
		/// IMの値を文字列で取得する
		/// </summary>
		/// <returns>IM文字列リスト</returns>
		public ArrayList getStatus(FormBase frm)
		{
			string file = "";
			// The CSV path is built next to the executing assembly. Japanese is also used when the
			// system parameters are missing.
			string stPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

			Hashtable sysPrm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if(sysPrm != null)
			{
				string lang = (string)sysPrm[Constant.SYSPRM_LANG];
				if(lang.Equals(Constant.PRM_LANG_JP))
				{
					file = stPath + fileJp;
				}
				else if(lang.Equals(Constant.PRM_LANG_US))
				{
					file = stPath + fileUs;
				}
			}else{
				file = stPath + fileJp;
			}

			Assembly SFCabstAssem = this.GetType().Assembly;
			ResourceManager SFCabstManager = new ResourceManager(ResourceInfo.getResourceName(),SFCabstAssem);

			ArrayList stList = new ArrayList();

			// The CSV table maps codes to text: "id" for the identification line, "b1-0" to "b1-7"
			// and the "b2-" and "b3-" codes for status bits, "b1-9" and "b2-9" for section
			// headings, and "ff" for the case where nothing applies.
			Hashtable reason = frm.getCsvMessage(file);

			byte[] status = this.status;
			//ビットマスク用の配列を作成
			byte[] bitmasks = new byte[8] { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

			bool findSt = false;

			//運用時またはﾌｨｰﾙﾄﾞｿｰｽ作成中はIDを表示する
			int gs = 0;
			// Bit 2 of gs adds the "id" line first. That line on its own is enough to suppress the
			// "ff" line at the end.
			gs = (this.gs & 0x04);
			if(gs == 0x04)
			{
				stList.Add(reason["id"]);
				findSt = true;
			}

			//第一章の表示 小見出しの表示用フラグ
			bool isHeader1 = false;
			//機器ステータス情報がある場合
			if (0 < status.Length)
			{
				//機器ステータス情報をint型へ代入
				int st = (int)status[0];
				//機器ステータス情報とビットマスクを論理積演算
				//結果が0じゃないなら該当エラーコードあり
				for (int m = 0; m < bitmasks.Length; m++)
				{
					// Each of the eight bits of status[0] is tested, and a set bit m looks up
					// "b1-m". For example, status[0] = 0x05 sets bits 0 and 2, which gives the
					// "b1-9" heading, then "  " plus the text for b1-0, then the same for b1-2.
					int st2 = st & bitmasks[m];
					//ビットがたってたら
					if ( st2 == bitmasks[m])
					{
						//エラーコード作成
						string errCode = "b1-" + m.ToString();
						//メッセージ格納用
						string msg = "  ";

						// The heading is added just before the first set bit whose code has a
						// text. Set bits with no CSV entry never produce a heading or a line.
						if (isHeader1 == false)
						{
							//最初にエラーコード発見
							if (reason.ContainsKey(errCode))
							{
								stList.Add(reason["b1-9"]);
								isHeader1 = true;
								msg += (string)reason[errCode];
								stList.Add(msg);
							}
						}
						else
						{
							//すでにエラーコード発見済み
							//エラーコードから下へ続けて記載する場合
							if (reason.ContainsKey(errCode))
							{
								msg += (string)reason[errCode];
								stList.Add(msg);
							}
						}
					}
				}
			}

			//第二章の表示 小見出しの表示用フラグ
			bool isHeader2 = false;
			//機器ステータス情報がある場合
			if (1 < status.Length)
			{
				//機器ステータス情報をint型へ代入
				int st = (int)status[1];
				//機器ステータス情報とビットマスクを論理積演算
				//結果が0じゃないなら該当エラーコードあり
				for (int m = 0; m < bitmasks.Length; m++)
				{
					// The second byte uses codes "b2-m" under the heading "b2-9". The third byte
					// below shares this heading flag, so at most one "b2-9" line appears across
					// both bytes.
					int st2 = st & bitmasks[m];
					//ビットがたってたら
					if (st2 == bitmasks[m])
					{
						//エラーコード作成
						string errCode = "b2-" + m.ToString();
						//メッセージ格納用
						string msg = "  ";

						if (isHeader2 == false)
						{
							//最初にエラーコード発見
							if (reason.ContainsKey(errCode))
							{
								stList.Add(reason["b2-9"]);
								isHeader2 = true;
								msg += (string)reason[errCode];
								stList.Add(msg);
							}
						}
						else
						{
							//すでにエラーコード発見済み
							//エラーコードから下へ続けて記載する場合
							if (reason.ContainsKey(errCode))
							{
								msg += (string)reason[errCode];
								stList.Add(msg);
							}
						}
					}
				}
			}

			//第三章の表示（第二章の小見出しを共用）
			if (2 < status.Length)
			{
				// The third status byte is read only when it is present, and it uses codes "b3-m".
				int st = (int)status[2];
				for (int m = 0; m < bitmasks.Length; m++)
				{
					int st2 = st & bitmasks[m];
					//ビットがたってたら
					if (st2 == bitmasks[m])
					{
						//エラーコード作成
						string errCode = "b3-" + m.ToString();
						//メッセージ格納用
						string msg = "  ";

						if (isHeader2 == false)
						{
							//最初にエラーコード発見
							if (reason.ContainsKey(errCode))
							{
								stList.Add(reason["b2-9"]);
								isHeader2 = true;
								msg += (string)reason[errCode];
								stList.Add(msg);
							}
						}
						else
						{
							//すでにエラーコード発見済み
							//エラーコードから下へ続けて記載する場合
							if (reason.ContainsKey(errCode))
							{
								msg += (string)reason[errCode];
								stList.Add(msg);
							}
						}
					}
				}
			}

			//なにも見つからなかった場合
			if (false == findSt && false == isHeader1 && false == isHeader2)
			{
				// Runs only when neither an ID line nor any heading was added, that is, when no
				// set bit had a text and gs bit 2 was clear.
				stList.Add(reason["ff"]);
			}
			return stList;
		}

		/// <summary>
		/// SNの初回値を取得する
		/// </summary>
		/// <returns>SNの初回値</returns>
		public string getDefaultTempUnit(out ArrayList unitList)
		{
			// Besides returning the default unit name, this builds the list of units offered for
			// the sensor. That list becomes the filtered list used by every index-based ATT
			// method.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			ArrayList unitTempAtt = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
			SessionContext sess = app_.getSession();
			// The session's current unit is read before the list is rebuilt, so it can be kept if
			// the new list still offers it.
			UnitTemp curUnit = (UnitTemp)sess.getAttribute(Constant.SESSION_CURRENT_UNIT_TEMP);

			string unit = "";
			string temp_str = "";
			string unit_att = "";
			string sv_unitshaflg = "";


			string[] arUnit;

			unitList = new ArrayList();
			//ユーザ設定の単位（ｸﾗｲｱﾝﾄの種類）
			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			string lang = "";
			if(sysprm != null)
			{
				lang = (string)sysprm[Constant.SYSPRM_LANG];
			}

			if(sysprm != null)
			{
				unit_att = (string)sysprm[Constant.SYSPRM_UNIT_ATT];
				if(unit_att == null || "".Equals(unit_att))
				{
					unit_att = "0";
				}
			}

			//SV内の左右
			byte sn = this.sn;
			byte sn_mask = 0x20;
			int sn_num = sn & sn_mask;
			if(sn_num == 0)
			{
				sv_unitshaflg = "LIN";
			}else
			{
				sv_unitshaflg = "UNLIN";
			}

			//入力レンジ(左右)
			temp_str = getSnName();

			switch(temp_str)
			{
				case "T/C-J":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						// Parameter "0" offers resource 10305 and "K". Parameter "1" offers 10305,
						// 10306, "K" and 10314, with 10306 as the default. UNLIN offers "mV" and
						// "V". The order of arUnit fixes the order, and so the indexes, of the
						// stored list.
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
						arUnit = new string[2]{"mV", "V"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}
					break;

				case "T/C-K":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);

					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
						arUnit = new string[2]{"mV", "V"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					break;

				case "T/C-T":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
						arUnit = new string[2]{"mV", "V"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					break;

				case "T/C-S":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
						arUnit = new string[2]{"mV", "V"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					break;

				case "T/C-R":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
						arUnit = new string[2]{"mV", "V"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					break;

				case "T/C-E":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
						arUnit = new string[2]{"mV", "V"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					break;

				case "T/C-B":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
						arUnit = new string[2]{"mV", "V"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					break;

				case "T/C-N":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "mV";
						arUnit = new string[2]{"mV", "V"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}
					break;

				case "JPt100":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						// For JPt100 and Pt100, the UNLIN list holds "ohms" only.
						unit = "ohms";
						arUnit = new string[1]{"ohms"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					break;

				case "Pt100":
				/*JP/KR/TW	ユーザ：deg C		→	° C
				 *			ユーザ：deg F		→	° F */
					if(unit_att.Equals("0") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10305");
						arUnit = new string[2]{rm.GetString("10305"), "K"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US	ユーザ：deg C		→	° C
					 *	ユーザ：deg F		→	° F */
					if(unit_att.Equals("1") && sv_unitshaflg.Equals("LIN"))
					{
						unit = rm.GetString("10306");
						arUnit = new string[4]{rm.GetString("10305"), rm.GetString("10306"), "K", rm.GetString("10314")};
						unitList = getUnitList(unitTempAtt, arUnit);
					}

					/*US・JP/KR/TW共通*/
					if(sv_unitshaflg.Equals("UNLIN"))
					{
						unit = "ohms";
						arUnit = new string[1]{"ohms"};
						unitList = getUnitList(unitTempAtt, arUnit);
					}
					break;

				case "mV":
				/*JP/KR/TW、US	共通 */
					unit = "mV";
					arUnit = new string[2]{"mV", "V"};
					unitList = getUnitList(unitTempAtt, arUnit);
					break;

				default:
					// An unrecognised sensor code leaves both unitList and unit empty, and the
					// empty list is still stored below.
					unit = "";
					break;
			}

			//当前選択工学值是否符合Input Range单位
			//符合，Select Eng.Unit设为当前工学值
			//不符合，Select Eng.Unit设为Input Range初始设置的单位
			bool EqualNowEu = false;
			// If the session's unit is in the new list, that list's entry replaces it in the
			// session and the Unit index points at it. Names are compared, so the object from the
			// new list is the one stored.
			for(int i = 0;i < unitList.Count;i++){
				UnitTemp tempUnit = (UnitTemp)unitList[i];
				if(curUnit != null && tempUnit.selriniaName.Equals(curUnit.selriniaName)){
					sess.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP,tempUnit);
					Unit = i;
					EqualNowEu = true;
					break;
				}
			}

			// Otherwise the default unit name is looked up. If it is missing too, neither unit_
			// nor the session changes.
			if(!EqualNowEu){
				for(int i = 0;i < unitList.Count;i++){
					UnitTemp tempUnit = (UnitTemp)unitList[i];
					if(unit.Equals(tempUnit.selriniaName)){
						sess.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP,tempUnit);
						unit_ = i;
						break;
					}
				}
			}

			// Stored after the index is chosen, so unit_ and the list agree once this returns.
			app_.setAttribute(Constant.APPLICATION_TEMP_ATT_UNIT, unitList);
			return unit;
		}

		/// <summary>
		/// Builds the list in the order of unitName, not of allTempUnit. Names {"mV","V"} against a
		/// full list holding V before mV give [mV, V]. Names not found add nothing, and every
		/// full-list entry whose name matches is added.
		/// </summary>
		private ArrayList getUnitList(ArrayList allTempUnit, string[]  unitName)
		{
			ArrayList list = new ArrayList();

			for(int i = 0; i < unitName.Length; i++)
			{
				string selectUnitName = unitName[i];
				for(int j = 0; j < allTempUnit.Count; j++)
				{
					UnitTemp unitTemp = (UnitTemp)allTempUnit[j];
					if(unitTemp.selriniaName.Equals(selectUnitName))
						list.Add(unitTemp);
				}
			}

			return list;

		}

		/// <summary>
		/// 単位名を取得する（温度単位）
		/// </summary>
		/// <param name="unit">単位のインデックス</param>
		/// <returns>単位名</returns>
		public string getAttTempsfcName(int unit)
		{
			string str = "";
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_ATT_UNIT);
			// The index is into the current filtered list, so the name changes whenever
			// getDefaultTempUnit(out) replaces that list. The formatters compare this name with
			// "mV" and "V".
			UnitTemp unit_t = (UnitTemp)units[unit];
			str = unit_t.selriniaName;
			return str;
		}

		/// <summary>
		/// 取得单位信息
		/// </summary>
		public void getUnitTempInfo(out string[] unitTemp, out UnitTemp curUnit)
		{
			string unit = "";
			ArrayList unitTempAtt = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
			ArrayList unitList = new ArrayList();
			// This call rebuilds the filtered list and may update both the session's unit and
			// unit_ before the session is read below.
			unit = getDefaultTempUnit(out unitList);

			//可选的工学单位
			unitTemp = new string[unitList.Count];
			// The option names follow the filtered list order, so an index into unitTemp matches
			// the same index into that list.
			for(int i = 0;i < unitList.Count;i++){
				unitTemp[i] = ((UnitTemp)unitList[i]).selriniaName;
			}

			//取得当前选中工学单位情报
			SessionContext sess = app_.getSession();
			UnitTemp curUnitTemp = (UnitTemp)sess.getAttribute(Constant.SESSION_CURRENT_UNIT_TEMP);
			if(curUnitTemp == null || curUnitTemp.selriniaName == null || "".Equals(curUnitTemp.selriniaName))
			{
				// With no usable current unit, the default is looked up in the filtered list.
				// getSelectUnit returns a newly created UnitTemp when the name is absent.
				curUnit = getSelectUnit(unit);
				return;
			}

			//如果当前选中的不在可选项中
			//选中初始化时设定的
			if(getSelectIndex(curUnitTemp.selriniaName, unitTemp) == -1)
			{
				// A current unit that the new options do not offer is replaced by the default
				// unit.
				curUnit = getSelectUnit(unit);
				return;
			}
			else
			{
				curUnit = curUnitTemp;
			}

		}

		/// <summary>
		/// 取得表示单位信息
		/// </summary>
		public void getUnitSVInfo(out string[] unitSV, out UnitTemp curUnitSV)
		{
			// These defaults cover missing system parameters: language "jp" and unit parameter
			// "0".
			string unit_att = "0";
			string lang = "jp";
			string unit = "";
			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if(sysprm != null)
			{
				unit_att = (string)sysprm[Constant.SYSPRM_UNIT_ATT];
				lang=(string)sysprm[Constant.SYSPRM_LANG];
			}
			ArrayList unitAll = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
			// The options come from fixed positions in the full list. Japanese takes entries 0 and
			// 1, parameter "0" takes 0 and 2, and anything else takes 0 to 3, so the last case
			// needs at least four entries in the full list.
			if(lang.Equals(Constant.PRM_LANG_JP))
			{
				unitSV = new string[2];
				unitSV[0] = ((UnitTemp)unitAll[0]).selriniaName;
				unitSV[1] = ((UnitTemp)unitAll[1]).selriniaName;
			}else if(unit_att.Equals("0"))
			{
				unitSV = new string[2];
				unitSV[0] = ((UnitTemp)unitAll[0]).selriniaName;
				unitSV[1] = ((UnitTemp)unitAll[2]).selriniaName;
			}
			else
			{
				unitSV = new string[4];
				unitSV[0] = ((UnitTemp)unitAll[0]).selriniaName;
				unitSV[1] = ((UnitTemp)unitAll[1]).selriniaName;
				unitSV[2] = ((UnitTemp)unitAll[2]).selriniaName;
				unitSV[3] = ((UnitTemp)unitAll[3]).selriniaName;
			}

			//取得当前选中单位情报
			SessionContext sess = app_.getSession();
			UnitTemp curUnit = (UnitTemp)sess.getAttribute(Constant.SESSION_CURRENT_UNIT_TEMP_SV);
			if(curUnit == null || curUnit.selriniaName == null || "".Equals(curUnit.selriniaName))
			{
				// UnitSV −1 means no display unit has been chosen, so the default from
				// getDefaultTempUnitSV is looked up by name. Otherwise UnitSV is used directly as
				// an index into the full list, not into unitSV.
				if(UnitSV == -1)
				{
					unit = getDefaultTempUnitSV();
					curUnitSV = getSelectUnitSV(unit);
				}
				else
				{
					curUnitSV = (UnitTemp)unitAll[UnitSV];
				}

				return;
			}

			//如果当前选中的不在可选项中
			//选中初始化时设定的
			if(getSelectIndexSV(curUnit.selriniaName, unitSV) == -1)
			{
				// A session display unit that is no longer offered is replaced by the default.
				unit = getDefaultTempUnitSV();
				curUnitSV = getSelectUnitSV(unit);
				return;
			}
			else
			{
				curUnitSV = curUnit;
			}
		}

		/// <summary>
		/// Linear search that returns the first position whose name equals slctName, or −1 when
		/// none does or the array is empty.
		/// </summary>
		public int getSelectIndex(string slctName,string[] unitName)
		{
			int index = -1;
			for (int i = 0; i < unitName.Length; i++)
			{
				if (unitName[i].Equals(slctName))
				{
					index = i;
					break;
				}
			}
			return index;
		}

		/// <summary>
		/// Same search as getSelectIndex, used for the display-unit options.
		/// </summary>
		public int getSelectIndexSV(string slctName,string[] unitName)
		{
			int index = -1;
			for (int i = 0; i < unitName.Length; i++)
			{
				if (unitName[i].Equals(slctName))
				{
					index = i;
					break;
				}
			}
			return index;
		}

		/// <summary>
		/// Looks up the name in the filtered list. When nothing matches, the result is a newly
		/// created UnitTemp rather than null.
		/// </summary>
		public UnitTemp getSelectUnit(string slctName)
		{
			UnitTemp unit = new UnitTemp();
			ArrayList unitTempList = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_ATT_UNIT);
			for(int i = 0; i < unitTempList.Count; i++)
			{
				if(((UnitTemp)unitTempList[i]).selriniaName == slctName)
				{
					unit = ((UnitTemp)unitTempList[i]);
					break;
				}
			}
			return unit;
		}

		/// <summary>
		/// Same lookup in the full list, used for display units, with the same newly created
		/// fallback object.
		/// </summary>
		public UnitTemp getSelectUnitSV(string slctName)
		{
			UnitTemp unit = new UnitTemp();
			ArrayList unitTempList = (ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
			for(int i = 0; i < unitTempList.Count; i++)
			{
				if(((UnitTemp)unitTempList[i]).selriniaName == slctName)
				{
					unit = ((UnitTemp)unitTempList[i]);
					break;
				}
			}
			return unit;
		}
		#endregion
	}
}
