/*
 * Converts the pressure values held as FLP fields into unit values and back. lrv and span are kept
 * as fractions of URL, so a value in a unit is fraction × URL × coefficient, and the getValue_
 * methods divide by URL × coefficient to go back. Overloads without a unit use getCoefficient();
 * those with one use getCoefficient(unit). Every method hides a GTXDatabase member with new, so
 * these versions run only through a reference typed as DSTJDatabase. getDefaultUnit picks a unit
 * name from the language, the stored unit mode, the device type and URL.
 */
using System;
using System.Collections;

using Selrinia.Comm.Datalink.SFNComm;		// FLP
using Selrinia.Comm.SFCabst;					// Constant
using Selrinia.GTX;

namespace Selrinia.DSTJ
{
	/// <summary>
	/// SFNデータベースクラス（姉妹機種 GTX のデータベースに、DSTJ の単位（APPLICATION_UNITS の
	/// Unit 番号）で圧力値を換算するメソッドを加えたもの）
	/// </summary>
	public class DSTJDatabase : GTXDatabase
	{
        /// <summary>
		/// Unitの情報から、そこから取得した換算値を掛けて入力値を送信形式で返す。
		/// </summary>
		/// <returns></returns>
		public new string getInput(float inp)
		{
			// Here inp is a fraction of URL: 0.3 with URL 200 and coefficient 2 gives 0.3 × 200 ×
			// 2 = 120 before conversion to SFN form.
			FLP flp = new FLP();
			return flp.Convert2SFNString(inp * url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnitの情報から、そこから取得した換算値を掛けて入力値を送信形式で返す。
		/// </summary>
		/// <returns></returns>
		public new string getInput(int unit,float inp)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(inp * url.FLP2Double() * getCoefficient(unit));
		}


		//-------------------------------------------------------------
        // LRV
		//-------------------------------------------------------------

		/// <summary>
		/// Unitの情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているLRVを返す。
		/// </summary>
		/// <returns></returns>
		public new string getLRV()
		{
			FLP flp = new FLP();
			// lrv is held as a fraction of URL; with lrv 0.1, URL 200 and coefficient 1 this
			// returns 20.
			return flp.Convert2SFNString(this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnitの情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているLRVを返す。
		/// </summary>
		/// <returns></returns>
		public new string getLRV(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient(unit));
		}

		/// <summary>
		/// 指定したUnitから内部形式の値（Ｆ型浮動小数点）をＦ型浮動小数点に変更して返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		public new double getLRVDouble(int unit)
		{
			return this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient(unit);
		}

		/// <summary>
		/// 指定したUnitから入力値をドキュメントに保持しているＦＬＰ型の値にして返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <param name="dt"></param>
		/// <returns></returns>
		public new double getValue_LRV(int unit,double dt)
		{
			// Inverse of getLRVDouble: 20 with URL 200 and coefficient 1 gives back 0.1.
			return dt / (this.url.FLP2Double() * getCoefficient(unit));
		}
		//-------------------------------------------------------------
        // URV
		//-------------------------------------------------------------

		/// <summary>
		/// Unitの情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているURVを返す。
		/// </summary>
		/// <returns></returns>
		public new string getURV()
		{
			FLP flp = new FLP();
			// URV is the sum of the two fractions scaled together: (0.1 + 0.5) × 200 × 1 gives
			// 120.
			return flp.Convert2SFNString((this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnitの情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているURVを返す。
		/// </summary>
		/// <returns></returns>
		public new string getURV(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString((this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unit));
		}

		/// <summary>
		/// 指定したUnitから値段を表労した内部形式の値（Ｆ形浮動小数点）を返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		public new double getURVDouble(int unit)
		{
			return (this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unit);
		}

		//-------------------------------------------------------------
        // SPAN
		//-------------------------------------------------------------

		/// <summary>
		/// Unit及びLRVがある場合そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているSPANを返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <param name="dt"></param>
		/// <param name="lrv"></param>
		/// <returns></returns>
		public new double getValue_SPAN(int unit,double dt,double lrv)
		{
			// dt is an upper value in units, not a span width: with dt 120, lrv 20, URL 200 and
			// coefficient 1 the result is 120/200 − 20/200 = 0.5, the span fraction.
			double flp = lrv / (this.url.FLP2Double() * getCoefficient(unit));
			return dt / (this.url.FLP2Double() * getCoefficient(unit)) - flp;
		}

		/// <summary>
		/// Unit情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているSPANを返す。
		/// </summary>
		/// <returns></returns>
		public new string getSPAN()
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.span.FLP2Double() * this.url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnit情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているSPANを返す。
		/// </summary>
		/// <returns></returns>
		public new string getSPAN(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.span.FLP2Double() * this.url.FLP2Double() * getCoefficient(unit));
		}

		//-------------------------------------------------------------
        // URL
		//-------------------------------------------------------------

		/// <summary>
		/// Unitから取得した換算値を掛けてインスタンス内のFLPとして保持しているURLを返す。
		/// </summary>
		/// <returns></returns>
		public new string getURL()
		{
			FLP flp = new FLP();
			// URL is multiplied only by the coefficient, unlike lrv and span, which are first
			// scaled by URL.
			return flp.Convert2SFNString(this.url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnitから取得した換算値を掛けてインスタンス内のFLPとして保持しているURLを返す。
		/// </summary>
		/// <returns></returns>
		public new string getURL(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.url.FLP2Double() * getCoefficient(unit));
		}

		/// <summary>
		/// 指定したUnitから値段を表労した内部形式の値（Ｆ形浮動小数点）を換算値を掛け、返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		public new double getURLDouble(int unit)
		{
			return this.url.FLP2Double() * getCoefficient(unit);
		}

		/// <summary>
		/// 現在設定されている単位が設定画面デフォルト単位変更リストにあるか判断
		/// </summary>
		/// <returns></returns>
		public new string getDefaultUnit()
		{
			string rtn = "";
			string unit;
			string type = "";

            string[] standardItems = {
				"kPa",
				"mmH20",
				"inH20"
				};
			string[] largeItems ={
				"MPa",
				"kgf/cm2",
				"PSI"
				};
			string[] absStandardItems ={
				"kPa abs",
				"mmH20 abs",
				"inH20 abs"
				};
			string[] absLargeItems ={
				"MPa abs",
				"kgf/cm2 abs",
				"PSI abs"
				};
			string[] gpItems ={
				"MPa",
				"kgf/cm2",
				"PSI"
				};

			// This is the index into each three-entry list; it stays 0 for Japanese or when no
			// valid mode is configured.
			int index = 0;

			//システム共通情報取得
			Hashtable sys = (Hashtable)ApplicationContext.GetInstance().getAttribute( Constant.APPLICATION_SYSPRM );
			if( sys != null ){

				//日英の設定を取得
				rtn = (string)sys[Constant.SYSPRM_LANG];
				// Japanese always uses the first unit of a list, whatever unit mode is stored.
				if( rtn.Equals(Constant.PRM_LANG_JP) ){
					
					//日本語
					index = 0;
				}else{

					//差圧、絶対圧、ゲージ圧の単位を取得
					unit = (string)sys[Constant.SYSPRM_UNIT_DSTJ];
					if (unit != null &&
					   !"".Equals(unit))
					{
						// A non-numeric string makes Convert.ToInt32 throw FormatException;
						// numbers outside 0 to 2 fall back to 0.
						index = Convert.ToInt32(unit);	//差：0、絶対：1、ゲージ：2
						if (index < 0 || 2 < index)
						{
							index = 0;
						}
					}
				}
			}
			type = getTypeName();
			switch (type)
			{
				case "DP":
						// 600 is compared against the raw URL. Example: English, mode "2", type DP
						// and URL 1000 select largeItems[2], "PSI".
						if (this.url.FLP2Double() <= 600)
						{
							rtn = standardItems[index];
						}
						else
						{
							rtn = largeItems[index];
						}
						break;
				case "AP":
						if (this.url.FLP2Double() <= 600)
						{
							rtn = absStandardItems[index];
						}
						else
						{
							rtn = absLargeItems[index];
						}
						break;
				case "GP":
							rtn = gpItems[index];
						break;
				// Any other type name returns an empty string. Every case overwrites rtn, so the
				// language string read above is never returned.
				default:
						rtn = "";
						break;
			}

			return rtn;
		}
	}
}
