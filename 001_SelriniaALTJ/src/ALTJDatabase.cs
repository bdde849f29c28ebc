using System;
using System.Collections;

using Selrinia.Comm.Datalink.SFNComm;		// SfnDatabase, FLP
using Selrinia.Comm.SFCabst;					// Constant, Unit, UnitTemp
using Selrinia.Comm.SFCabst.form;			// FormBase
using Selrinia.PTG;							// PTGDatabase

namespace Selrinia.ALTJ
{
	/// <summary>
	/// SFNデータベースクラス(ALTJ)
	/// </summary>
	public class ALTJDatabase : SfnDatabase
	{
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		/// <summary>
		/// Unit (index in APPLICATION_UNITS)
		/// </summary>
		public int Unit
		{
			get{ return unit_; }
			set{ unit_ = value;}
		}

		private int unit_ = 0;

		/// <summary>
		/// 長さUnit (index in APPLICATION_LEN_UNIT); -1 until a length unit is chosen.
		/// </summary>
		public int UnitLen
		{
			get{ return unitLen_; }
			set{ unitLen_ = value;}
		}

		private int unitLen_ = -1;

		/// <summary>
		/// 指定したUnitから取得した換算値を返す。
		/// </summary>
		/// <returns>換算値</returns>
		public double getCoefficient(int unit)
		{
			ArrayList list = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			return ((Unit)list[unit]).selriniaMultiplier;
		}

		/// <summary>
		/// 指定した長さUnitから取得した換算値を返す。
		/// </summary>
		/// <returns>換算値</returns>
		public double getLenCoefficient(int unit)
		{
			ArrayList list = (ArrayList)app_.getAttribute(Constant.APPLICATION_LEN_UNIT);
			return ((Unit)list[unit]).selriniaMultiplier;
		}

		/// <summary>
		/// 指定したUnitリスト(アプリケーション属性名)から単位名を返す。
		/// </summary>
		/// <returns>単位名</returns>
		public string getUnitName(int unit, string listName)
		{
			ArrayList list = (ArrayList)app_.getAttribute(listName);
			return ((Unit)list[unit]).selriniaName;
		}

		/// <summary>
		/// 出力値(割合)を%表示の文字型で返す。
		/// </summary>
		/// <returns></returns>
		public string getOutput(float ot)
		{
			double digit = System.Math.Pow(10, 2);
			double ans = ot * 100;
			// Rounds half away from zero to two decimals, for example 0.123456 gives "12.35".
			ans = ans > 0 ? System.Math.Floor(ans * digit + 0.5) / digit : System.Math.Ceiling(ans * digit - 0.5) / digit;
			return ans.ToString("F2");
		}

		/// <summary>
		/// 指定したUnitの情報から、そこから取得した換算値を掛けて入力値を送信形式で返す。
		/// </summary>
		/// <returns></returns>
		public string getInput(int unit, float inp)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(inp * url.FLP2Double() * getCoefficient(unit));
		}

		/// <summary>
		/// 温度Unit、補正の情報から温度を表示出来る文字型を返す。
		/// </summary>
		/// <returns></returns>
		public string getTemp(int unit, float tmp)
		{
			ArrayList list = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			double mul  = System.Math.Pow(10, 1);
			// Scale then offset, rounded half away from zero to one decimal: 25.0 with 1.8 and 32
			// gives "77.0".
			double work = tmp * ((UnitTemp)list[unit]).selriniaCoefficient + ((UnitTemp)list[unit]).selriniaRevision;
			work = work > 0 ? System.Math.Floor(work * mul + 0.5) / mul : System.Math.Ceiling(work * mul - 0.5) / mul;
			return work.ToString("F1");
		}

		//-------------------------------------------------------------
		// LRV
		//-------------------------------------------------------------

		/// <summary>
		/// 指定したUnitの換算値を掛けてLRVを返す(LRVはURLに対する割合)。
		/// </summary>
		/// <returns></returns>
		public string getLRV(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(getLRVDouble(unit));
		}

		/// <summary>
		/// 指定したUnitの換算値を掛けてLRVを返す。
		/// </summary>
		/// <returns></returns>
		public double getLRVDouble(int unit)
		{
			return this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient(unit);
		}

		/// <summary>
		/// 指定したUnitの入力値をURLに対する割合にして返す。
		/// </summary>
		/// <returns></returns>
		public double getValue_LRV(int unit, double dt)
		{
			return dt / (this.url.FLP2Double() * getCoefficient(unit));
		}

		//-------------------------------------------------------------
		// URV
		//-------------------------------------------------------------

		/// <summary>
		/// 指定したUnitの換算値を掛けてURV(LRV+SPAN)を返す。
		/// </summary>
		/// <returns></returns>
		public string getURV(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(getURVDouble(unit));
		}

		/// <summary>
		/// 指定したUnitの換算値を掛けてURVを返す。
		/// </summary>
		/// <returns></returns>
		public double getURVDouble(int unit)
		{
			return (this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unit);
		}

		//-------------------------------------------------------------
		// SPAN
		//-------------------------------------------------------------

		/// <summary>
		/// 指定したUnitのURVとLRVからSPAN(URLに対する割合)を返す。
		/// </summary>
		/// <returns></returns>
		public double getValue_SPAN(int unit, double dt, double lrv)
		{
			// Span fraction = URV fraction - LRV fraction.
			return dt / (this.url.FLP2Double() * getCoefficient(unit)) - lrv / (this.url.FLP2Double() * getCoefficient(unit));
		}

		/// <summary>
		/// 指定したUnitの換算値を掛けてSPANを返す。
		/// </summary>
		/// <returns></returns>
		public string getSPAN(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.span.FLP2Double() * this.url.FLP2Double() * getCoefficient(unit));
		}

		//-------------------------------------------------------------
		// URL
		//-------------------------------------------------------------

		/// <summary>
		/// 指定したUnitの換算値を掛けてURLを返す。
		/// </summary>
		/// <returns></returns>
		public string getURL(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(getURLDouble(unit));
		}

		/// <summary>
		/// 指定したUnitの換算値を掛けてURLを返す。
		/// </summary>
		/// <returns></returns>
		public double getURLDouble(int unit)
		{
			return this.url.FLP2Double() * getCoefficient(unit);
		}

		/// <summary>
		/// 型名 (type_rangeのbit7..6: 0 DP, 1 GP, 2 AP)
		/// </summary>
		/// <returns></returns>
		public string getTypeName()
		{
			string typeName;
			int mt = (int)((this.type_range & 0xC0) >> 6);
			switch (mt)
			{
				case 0:
					typeName = "DP";
					break;
				case 1:
					typeName = "GP";
					break;
				case 2:
					typeName = "AP";
					break;
				default:
					typeName = "";
					break;
			}
			return typeName;
		}

		/// <summary>
		/// デフォルト単位 (詳細環境設定 1:JIS kPa, 2:SIA inH20; 日本語はkPa)
		/// </summary>
		/// <returns></returns>
		public string getDefaultUnit()
		{
			string rtn = "kPa";
			Hashtable sys = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			if (sys != null && Constant.PRM_LANG_US.Equals((string)sys[Constant.SYSPRM_LANG]))
			{
				if ("2".Equals((string)sys[ALTJConstant.SYSPRM_UNIT_ALTJ]))
				{
					rtn = "inH20";
				}
			}
			return rtn;
		}

		/// <summary>
		/// デフォルト長さ単位 (長さ単位リストの先頭)
		/// </summary>
		/// <returns></returns>
		public string getDefaultLenUnit()
		{
			ArrayList list = (ArrayList)app_.getAttribute(Constant.APPLICATION_LEN_UNIT);
			return ((Unit)list[0]).selriniaName;
		}

		/// <summary>
		/// スクラッチパッドエリア１を文字列で
		/// </summary>
		/// <returns></returns>
		public string getScratch1()
		{
			return System.Text.Encoding.ASCII.GetString(this.scratch1, 0, this.scratch1.Length);
		}

		/// <summary>
		/// スクラッチパッドエリア２を文字列で
		/// </summary>
		/// <returns></returns>
		public string getScratch2()
		{
			return System.Text.Encoding.ASCII.GetString(this.scratch2, 0, this.scratch2.Length);
		}

		/// <summary>
		/// スクラッチパッドエリア３を文字列で
		/// </summary>
		/// <returns></returns>
		public string getScratch3()
		{
			return System.Text.Encoding.ASCII.GetString(this.scratch3, 0, this.scratch3.Length);
		}

		/// <summary>
		/// スクラッチパッドエリア４を文字列で
		/// </summary>
		/// <returns></returns>
		public string getScratch4()
		{
			return System.Text.Encoding.ASCII.GetString(this.scratch4, 0, this.scratch4.Length);
		}

		/// <summary>
		/// 状態の表示文字列。ステータスビットと文言は PTG と同じ (出力モードは status[1] の 0x08、
		/// ALTJRange と同じ) なので、gs と status を PTG のデータベースに写してその組み立てを使う。
		/// </summary>
		/// <returns>状態文字列のリスト</returns>
		public ArrayList getStatus(FormBase frm)
		{
			PTGDatabase ptg = new PTGDatabase();
			ptg.gs = this.gs;
			ptg.status = this.status;
			return ptg.getStatus(frm);
		}

		/// <summary>
		/// UNITの情報を取得 (AP型はサブ単位名で照合)
		/// </summary>
		/// <returns>一致しない場合は空のUnit</returns>
		public Unit getUnitInfo(string unitName)
		{
			Unit unit = new Unit();
			ArrayList list = (ArrayList)this.app_.getAttribute(Constant.APPLICATION_UNITS);
			int index = getIndex(list, unitName, "AP".Equals(getTypeName()));
			if (index >= 0)
			{
				unit = (Unit)list[index];
			}
			return unit;
		}

		/// <summary>
		/// UNITのインデックスを取得 (一致しない場合は0)
		/// </summary>
		/// <returns></returns>
		public int getUnitIndex(string unitName)
		{
			ArrayList list = (ArrayList)this.app_.getAttribute(Constant.APPLICATION_UNITS);
			return System.Math.Max(getIndex(list, unitName, "AP".Equals(getTypeName())), 0);
		}

		/// <summary>
		/// 長さUNITのインデックスを取得 (一致しない場合は0)
		/// </summary>
		/// <returns></returns>
		public int getLenUnitIndex(string unitName)
		{
			ArrayList list = (ArrayList)this.app_.getAttribute(Constant.APPLICATION_LEN_UNIT);
			return System.Math.Max(getIndex(list, unitName, false), 0);
		}

		/// <summary>
		/// 単位リストから名前の一致する位置を返す。一致しない場合は-1。
		/// </summary>
		private int getIndex(ArrayList list, string unitName, bool bySubname)
		{
			for (int i = 0; i < list.Count; i++)
			{
				string name = bySubname ? ((Unit)list[i]).selriniaSubname : ((Unit)list[i]).selriniaName;
				if (name == unitName)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
