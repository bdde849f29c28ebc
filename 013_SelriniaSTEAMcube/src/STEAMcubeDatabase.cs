/*
 * Turns the raw register values of a STEAMcube transmitter, held by the SfnDatabase base class as
 * relative FLP numbers and status bytes, into display strings in engineering units, and turns
 * entered values back into the relative numbers the device stores. Unit tables are ArrayLists kept
 * as attributes of the shared ApplicationContext. The three Unit_* indices pick the current DP,
 * process-pressure and temperature entries, so they must be set before any parameterless getter
 * that uses them. Status bytes are expanded into text lines from a language CSV, and the flow
 * settings combine detector coefficients with STEAMcubeFlowCalc. Several process-pressure and
 * temperature methods read pp_url or pt_url from the database of the form stored in the current
 * session, not from this instance.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Reflection;

using Selrinia.Comm;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.util;

namespace Selrinia.STEAMcube
{
	/// <summary>
	/// STEAMcubeリモートアクセス用プロトコルスタッククラスDB
	/// </summary>
	public class STEAMcubeDatabase : SfnDatabase
	{

		#region 表示言語設定ファイルの定義
		/// <summary>
		/// 表示言語設定ファイル（日本語版のみ）
		/// </summary>
		private const string fileJp = @"\STATUS\STEAMcube\status_jp.csv";

		/// <summary>
		/// 表示言語設定ファイル（英語版のみ）
		/// </summary>
		private const string fileUs = @"\STATUS\STEAMcube\status_us.csv";

		#endregion
	
		/// <summary>
		/// アプリケーションコンテキスト
		/// </summary>
		private ApplicationContext app_ = ApplicationContext.GetInstance(); 	
		
		#region 変数定義
		/// <summary>
		/// 工学単位コード(DP)
		/// </summary>
		private int unit_DP_ = -1;

		/// <summary>
		/// 工学単位コード(PP)
		/// </summary>
		private int unit_PP_ = -1;

		/// <summary>
		/// 工学単位コード(Temp)
		/// </summary>
		private int unit_Temp_ = -1;
		#endregion

		/// <summary>
		/// The three unit indices start at -1, meaning no unit is chosen yet. They are positions in
		/// the DP, PP and temperature unit lists, and a parameterless method that indexes a list
		/// with one of them throws ArgumentOutOfRangeException until a setter stores a valid
		/// position. The setters do no range check.
		/// </summary>
		public int Unit_DP 
		{
			set{unit_DP_ = value;}
			get{return unit_DP_;}
		}
		/// <summary>
		/// Unit_PP also picks the absolute or gage formula in the methods that test it: below 2
		/// uses the absolute branch, and 2 or more subtracts STEAMcubeConstant.GAGE_VALUE in the
		/// base unit.
		/// </summary>
		public int Unit_PP 
		{
			set{unit_PP_ = value;}
			get{return unit_PP_;}
		}
		/// <summary>
		/// Unit_Temp indexes the temperature list, whose UnitTemp entries supply both a coefficient
		/// and an additive revision.
		/// </summary>
		public int Unit_Temp 
		{
			set{unit_Temp_ = value;}
			get{return unit_Temp_;}
		}

		/// <summary>
		/// 工学単位から係数を返します。
		/// </summary>
		/// <returns>工学単位からの係数</returns>
		public double getCoefficient() 
		{	
			// Uses the stored DP unit, so Unit_DP must already hold a valid list position.
			return getCoefficient(unit_DP_);
		}
		/// <summary>
		/// 工学単位から係数を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <returns>工学単位からの係数</returns>
		public double getCoefficient(int unit) 
		{
			// The DP unit list is fetched from the application context on every call, and the cast
			// expects the attribute to be an ArrayList of UnitInfo.
			ArrayList units = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_UNITS_DP);
			// unit is a list position, not a unit code; getUnitInfo(arrayName, int) searches by
			// code instead. A position outside the list throws ArgumentOutOfRangeException.
			return ((UnitInfo)units[unit]).coefficient;
		}
		/// <summary>
		/// Looks a coefficient up by display name rather than by position; getFiveValueDirect uses
		/// it with "kPa" to show differential pressure in a fixed unit.
		/// </summary>
		public double getCoefficient(String unitName)
		{
			double coef = 0;
			ArrayList units = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_UNITS_DP);
			// The loop has no break, so if two entries share the name, the later one's coefficient
			// wins. With no match the result stays 0, and every value multiplied by it becomes 0.
			foreach (UnitInfo unit in units)
			{
				if (unit.name == unitName)
					coef = unit.coefficient;
			}
			return coef;
		}
		/// <summary>
		/// PP工学単位から係数を返します。
		/// </summary>
		/// <returns>PP工学単位からの係数</returns>
		public double getPPCoefficient() 
		{	
			return getPPCoefficient(unit_PP_);
		}
		/// <summary>
		/// PP工学単位から係数を返します。
		/// </summary>
		/// <param name="unit">PP工学単位番号</param>
		/// <returns>PP工学単位からの係数</returns>
		public double getPPCoefficient(int unit) 
		{
			// Same position lookup as getCoefficient(int), but in the process-pressure list.
			ArrayList units = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_UNITS_PP);
			return ((UnitInfo)units[unit]).coefficient;
		}
		/// <summary>
		///  点火温度ユニットの係数取得
		/// </summary>
		/// <param name="unit">点火温度ユニット</param>
		/// <returns>係数</returns>
		public double getTempCoefficient(int unit)
		{
			ArrayList units = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_UNITS_TEMP); 
			// Temperature entries are UnitTemp objects, not UnitInfo, so the coefficient comes
			// from their selriniaCoefficient field.
			return ((Selrinia.Comm.SFCabst.UnitTemp)units[unit]).selriniaCoefficient;
		}
		/// <summary>
		/// 点火温度ユニットの係数取得(Int)
		/// </summary>
		/// <returns>係数</returns>
		public double getTempCoefficient()
		{
			return getTempCoefficient(unit_Temp_);
		}
		/// <summary>
		/// 点火温度ユニットの補正値取得
		/// </summary>
		/// <returns>補正値</returns>
		public double getTempRevision()
		{
			ArrayList units = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_UNITS_TEMP); 
			// Uses the stored Unit_Temp position. Together with getTempCoefficient this forms the
			// linear map value × coefficient + revision used by getTemp and the temperature
			// LRV/URV methods.
			return ((Selrinia.Comm.SFCabst.UnitTemp)units[unit_Temp_]).selriniaRevision;
		}
		/// <summary>
		/// 点火温度ユニットの補正値取得
		/// </summary>
		/// <param name="unit">温度ユニット</param>
		/// <returns>補正値</returns>
		public double getTempRevision(int unit)
		{
			ArrayList units = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_UNITS_TEMP); 
			// Revision for an explicit temperature position; callers add it after multiplying by
			// the coefficient.
			return ((Selrinia.Comm.SFCabst.UnitTemp)units[unit]).selriniaRevision;
		}
		/// <summary>
		/// 出力値を返します。
		/// </summary>
		/// <param name="ot">出力測定値</param>
		/// <returns>出力値</returns>
		public string getOutput(float ot)
		{
			// Scales the fraction to percent, then rounds to two decimals half away from zero. For
			// example ot = 0.12345f gives 12.345, then 1234.5 + 0.5 floors to 1235, shown as
			// "12.35".
			double base_d10 = Math.Pow(10, 2);
			double output_data = ot * 100;
			
			// Negative values take the Ceiling branch with −0.5, so rounding is symmetric about
			// zero; getTemp and ToHalfAdjust use the same pattern.
			return ((output_data > 0) ? Math.Floor(output_data * base_d10 + 0.5) / base_d10 : Math.Ceiling(output_data * base_d10 - 0.5) / base_d10).ToString("F2");
		}

		/// <summary>
		/// 入力値を返します。
		/// </summary>
		/// <param name="inp">入力測定値</param>
		/// <returns>入力値</returns>
		public string getInput(float inp)
		{
			FLP flp = new FLP();
			// inp is relative to the upper range limit: multiplying by url restores the base-unit
			// value, and the coefficient of the stored DP unit converts it. For example inp 0.5,
			// url 100 and coefficient 10 give 500, formatted by FLP.Convert2SFNString.
			return flp.Convert2SFNString(inp * this.url.FLP2Double() * getCoefficient());
		}
		/// <summary>
		/// 入力値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <param name="inp">入力測定値</param>
		/// <returns>入力値</returns>
		public string getInput(int unit, float inp)
		{
			FLP flp = new FLP();
			// Same conversion, with the unit position supplied by the caller instead of Unit_DP.
			return flp.Convert2SFNString(inp * this.url.FLP2Double() * getCoefficient(unit));
		}
		/// <summary>
		/// DPUSR値を返します。
		/// </summary>
		/// <param name="inp">入力測定値(kPa)</param>
		/// <returns>DPUSR値</returns>
		public string getInput_DP(float inp)
		{
			FLP flp = new FLP();
			// Uses the fixed factor 0.24908891 instead of a unit-list coefficient; getValueInputDP
			// divides by the same factor, so the two methods are inverses.
			return flp.Convert2SFNString(inp * this.url.FLP2Double() * 0.24908891);
		}
		/// <summary>
		/// プロセス圧入力値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <param name="pp_inp">プロセス圧入力測定値</param>
		/// <returns>入力値</returns>
		public string getInput_PP(int unit, double pp_inp)
		{
			string value = "";

			// pp_url is read from the database attached to the form stored under SESSION_ACTION,
			// which can be another instance than this one. The call needs a current session whose
			// action form's stack database is a STEAMcubeDatabase, or the casts fail.
			SessionContext session = app_.getSession();
			FormBase frm = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			STEAMcubeDatabase db = (STEAMcubeDatabase)frm.ComStack.db;

			FLP flp = new FLP();

			// The absolute or gage branch follows the stored Unit_PP, while the coefficient
			// follows the unit argument.
			if(Unit_PP < 2)
			{
				value = flp.Convert2SFNString(pp_inp * db.pp_url.FLP2Double() * getPPCoefficient(unit));
			}
			else
			{
				// Gage branch: GAGE_VALUE is subtracted in the base unit before the coefficient is
				// applied; getValueInputPP adds it back when converting the other way.
				value = flp.Convert2SFNString((pp_inp * db.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE) * getPPCoefficient(unit));
			}

			return value;
		}


		/// <summary>
		/// 温度入力値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <param name="pt_inp">温度入力測定値</param>
		/// <returns>入力値</returns>
		public string getInput_Temp(int unit, double pt_inp)
		{
			string value = "";
			SessionContext session = app_.getSession();
			FormBase frm = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			STEAMcubeDatabase db = (STEAMcubeDatabase)frm.ComStack.db;

			// Linear map value × pt_url × coefficient + revision, then 273.15 is subtracted before
			// getDisplayPT formats or rejects the result. For example pt_inp 0.5, pt_url 600,
			// coefficient 1 and revision 0.05 give 300.05 − 273.15 = 26.9.
			double wTemp = ((pt_inp * db.pt_url.FLP2Double())*getTempCoefficient(unit)+getTempRevision(unit) - 273.15);
			value = this.getDisplayPT(wTemp);
			return value;
		}

		/// <summary>
		/// 温度値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <param name="tmp">温度測定値</param>
		/// <returns>温度値</returns>
		public string getTemp(int unit, float tmp)
		{
			double temp = 0;
			double base_d10 = Math.Pow(10, 1);
			FLP flp = new FLP();
			// Unlike getInput_Temp, no pt_url scaling and no 273.15 offset are applied. The result
			// is rounded to one decimal half away from zero: tmp 20.25 with coefficient 1 and
			// revision 0 gives 202.5 + 0.5 → 203 → "20.3".
			temp = tmp * getTempCoefficient(unit) + getTempRevision(unit);

			return ((temp > 0) ? Math.Floor(temp * base_d10 + 0.5) / base_d10 : Math.Ceiling(temp * base_d10 - 0.5) / base_d10).ToString("F1");		}

		/// <summary>
		/// LRV値を返します。
		/// </summary>
		/// <returns>LRV値</returns>
		public string getLRV() { 
			FLP flp = new FLP();
			// LRV is stored relative to url, so lrv × url gives the base-unit value before the
			// coefficient. With lrv 0.1, url 100 and coefficient 10 the result is 100; the URV and
			// SPAN getters then give 600 and 500 for span 0.5.
			return flp.Convert2SFNString((this.lrv.FLP2Double()) * this.url.FLP2Double() * getCoefficient());
		}
		/// <summary>
		/// LRV値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <returns>LRV値</returns>
		public string getLRV(int unit) {
			FLP flp = new FLP();
			return flp.Convert2SFNString((this.lrv.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unit));
		}
		public string getLRV(string unitName)
		{
			FLP flp = new FLP();
			// The coefficient is found by name through getCoefficient(string), so an unknown name
			// yields 0.
			return flp.Convert2SFNString((this.lrv.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unitName));
		}
		/// <summary>
		/// LRV値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <returns>LRV値(double)</returns>
		public double getLRVDouble(int unit) {
			// Numeric form of getLRV(int), for range checks and arithmetic without parsing a
			// string.
			return (this.lrv.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unit);
		}
		/// <summary>
		/// LRV値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <param name="dt">入力値</param>
		/// <returns>LRV値</returns>
		public double getValue_LRV(int unit, double dt) {
			// Inverse of getLRV(int): an engineering value is divided by url × coefficient to get
			// the relative LRV. For example 100 with url 100 and coefficient 10 gives 0.1; a zero
			// url or coefficient gives infinity or NaN under double arithmetic.
			return dt / (this.url.FLP2Double() * getCoefficient(unit));
		}
		/// <summary>
		/// URV値を返します。
		/// </summary>
		/// <returns>URV値</returns>
		public string getURV() {  
			FLP flp = new FLP();
			// URV is not stored; it is lrv + span, scaled the same way as the LRV.
			double value = (this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient();
			return flp.Convert2SFNString(value);
		}
		/// <summary>
		/// URV値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <returns>URV値</returns>
		public string getURV(int unit) {  
			FLP flp = new FLP();
			double value = (this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unit);
			return flp.Convert2SFNString(value);
		}
		public string getURV(string unitName)
		{  
			FLP flp = new FLP();
			double value = (this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unitName);
			return flp.Convert2SFNString(value);
		}
		/// <summary>
		/// URV値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <returns>URV値(double)</returns>
		public double getURVDouble(int unit) { 
			return (this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unit);
		}
		/// <summary>
		/// SPAN値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <param name="dt">入力値</param>
		/// <param name="lrv">LRV値</param>
		/// <returns>SPAN値</returns>
		public double getValue_SPAN(int unit, double dt, double lrv) {
			
			// Both the entered URV (dt) and the entered LRV are in engineering units, so each is
			// divided back to the relative scale, and their difference is the span to write.
			// Example: dt 600, lrv 100, url 100 and coefficient 10 give 0.6 − 0.1 = 0.5.
			double val = lrv / (this.url.FLP2Double() * getCoefficient(unit));
			return dt / (this.url.FLP2Double() * getCoefficient(unit)) - val;
		}
		/// <summary>
		/// SPAN値を返します。
		/// </summary>
		/// <returns>SPAN値</returns>
		public string getSPAN() {
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.span.FLP2Double() * this.url.FLP2Double() * getCoefficient());
		}
		/// <summary>
		/// SPAN値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <returns>SPAN値</returns>
		public string getSPAN(int unit) {
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.span.FLP2Double() * this.url.FLP2Double() * getCoefficient(unit));
		}
		/// <summary>
		/// URL値を返します。
		/// </summary>
		/// <returns>URL値</returns>
		public string getURL() {
			FLP flp = new FLP();
			// URL is the upper range limit itself, so only the coefficient is applied.
			return flp.Convert2SFNString(this.url.FLP2Double() * getCoefficient());
		}
		/// <summary>
		/// URL値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <returns>URL値</returns>
		public string getURL(int unit)
		{ 
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.url.FLP2Double() * getCoefficient(unit));
		}
		/// <summary>
		/// URL値を返します。
		/// </summary>
		/// <param name="unit">工学単位番号</param>
		/// <returns>URL値(double)</returns>
		public double getURLDouble(int unit) { 
			return this.url.FLP2Double() * getCoefficient(unit);
		}
		/// <summary>
		/// ID番号を返します。
		/// </summary>
		/// <returns>ID番号</returns>
		public string getID() {
			return this.id;
		}
		/// <summary>
		/// 発信器の種類を返します。
		/// </summary>
		/// <returns>発信器の種類文字列</returns>
		public string getTypeName()
		{	
			return "";
		}
		/// <summary>
		/// DE表示出刃力切換え機能（analog or FS）の有無を返します。
		/// </summary>
		/// <returns>DE表示出刃力切換え機能有無（1=有</returns>
		public int getDEMode() {
			// Reads bit 2 of de_conf1 as 0 or 1. changeDE_ANA toggles this bit, and getDEConf1
			// writes it back from this getter.
			int ret = 0;
			// This Header's DE_CONF1 [2]
			ret = (this.de_conf1 & 0x4/*100*/) >> 2; 
			return ret;
		}
		/// <summary>
		/// フェイルセーフ設定文字列を返します。
		/// </summary>
		/// <returns>フェイルセーフ設定文字列</returns>
		public String getStrFSMode() {
			int ret = 0;
			String fs = "";
			// This Header's DE_CONF1 [5-7]
			ret = (this.de_conf1 & 0xE0/*11100000*/) >> 5;
			// These getters read de_conf1 as bits 5-7 fail-safe mode, bit 4 display format, bit 2
			// DE mode and bits 0-1 PV type. For example 0xA5 gives mode 5 ("FSO,LKG"), format 0,
			// DE mode 1 and PV type 1 ("PVw"). Modes 6 and 7 have no case and return the empty
			// string.
			switch (ret) {
				case 0 : fs = "B/O lo"; break;
				case 1 : fs = "B/O hi"; break;
				case 2 : fs = "LKG"; break;
				case 3 : fs = "FSO,B/O lo"; break;
				case 4 : fs = "FSO,B/O hi"; break;
				case 5 : fs = "FSO,LKG"; break;
			}
			return fs;
		}
		/// <summary>
		/// フェイルセーフ設定を返します。
		/// </summary>
		/// <returns>フェイルセーフ設定値</returns>
		public int getFSMode() {
			int ret = 0;
			// This Header's DE_CONF1 [5-7]
			ret = (this.de_conf1 & 0xE0/*11100000*/) >> 5;
			return ret;
		}
		/// <summary>
		/// DE表示機能（発信器正方向フロー時のdisplay表示方向）の有無を返します。
		/// </summary>
		/// <returns>DE表示機能有無（0：正方向フロー時正方向 1：正方向フロー時逆方向）</returns>
		public int getDEFormat() {
			int ret = 0;
			// This Header's DE_CONF1 [4]
			ret = (this.de_conf1 & 0x10/*10000*/) >> 4;
			// The switch maps 0 to 0 and 1 to 1, so the return value is the raw bit.
			switch (ret) {
				case 0 : ret = 0; break;
				case 1 : ret = 1; break;
			}
			return ret;
		}
		/// <summary>
		/// PVタイプ文字列を返します。(DPのみ)
		/// </summary>
		/// <returns>PVタイプ文字列</returns>
		public String getStrPVType() {
			int ret = 0;
			String typ = "";
			// This Header's DE_CONF1 [0-1]
			ret = (this.de_conf1 & 0x3/*00000011*/);
			// All four values of the two-bit field have a case, so this never returns the empty
			// string.
			switch (ret) {
				case 0 : typ = "PVt"; break;
				case 1 : typ = "PVw"; break;
				case 2 : typ = "PVw/SV"; break;
				case 3 : typ = "undefined"; break;
			}
			return typ;
		}
		/// <summary>
		/// Numeric counterpart of getStrPVType, returning 0 to 3.
		/// </summary>
		public int getPVType()
		{
			int ret = 0;
			// This Header's DE_CONF1 [0-1]
			ret = (this.de_conf1 & 0x3/*00000011*/);
			return ret;
		}
		/// <summary>
		/// 発信器Meditのトランスミッタの有無を返します。
		/// </summary>
		/// <returns>発信器Meditのトランスミッタの有無（0＝無、1＝有）</returns>
		public int getMt_NB() {
			// Takes bits 6-7 of mt, so the result ranges from 0 to 3; getFSDirIndex maps 0 and 1
			// and returns -1 for the others.
			int ret = 0;
			// This Header's MT [6-7]
			ret = (this.mt & 0xC0/*11000000*/) >> 6;
			return ret;
		}
		/// <summary>
		/// レンジジャンパー値を返します。
		/// </summary>
		/// <returns>レンジジャンパー値</returns>
		public int getTypeRange_FS() {
			// Reads only bit 4 of type_range; getPromNo reads bits 6-7 and 0-2 of the same byte.
			int ret = 0;
			// This Header's TYPE_RANGE [4]
			ret = (this.type_range & 0x10/*00010000*/) >> 4;
			return ret;
		}
		/// <summary>
		/// 出力100％からLRVを計算して返します。
		/// </summary>
		/// <param name="newoutput">LRVを計算する為の変更後の出力値</param>
		/// <param name="nowoutput">現在の出力値</param>
		/// <returns>計算値LRV値(kPa)</returns>
		public double getLRVforSetOutput(double newoutput, float nowoutput) {
			// Moves the LRV by (now − new) spans, so the current output maps to the new one. It
			// works on the raw stored scale, with no url or coefficient: now 0.5, new 0.4, span
			// 100 and lrv 0 give 10.
			double lrv = 0;
			lrv = ( nowoutput - newoutput )  * this.span.FLP2Double() + this.lrv.FLP2Double();
			return lrv;
		}
		/// <summary>
		/// 発信器固有の標準工学単位（文字列）を返します。
		/// </summary>
		/// <returns>標準工学単位文字列</returns>
		public String getDefaultUnit() {
			String ret = "";
			String tmpUnitName = "";
			String pType = "";
			// The five tables are parallel, so unitindex picks the same column in each and the
			// transmitter type picks the table.
			String[] unitDP = new String[]       { "kPa", "mmH20", "inH20" };
			String[] unitDPEx = new String[]     { "MPa", "kgf/cm2", "PSI" };
			String[] unitAP = new String[]       { "kPa abs", "mmH20 abs", "inH20 abs" };
			String[] unitAPEx = new String[]     { "MPa abs", "kgf/cm2 abs", "PSI abs" };
			String[] unitGP = new String[]       { "MPa", "kgf/cm2", "PSI" };
		
			int unitindex = 0;
			// With no system parameters the index stays 0. Japanese forces index 0. Any other
			// language reads SYSPRM_UNIT_STEAMcube, where a number outside 0-2 falls back to 0 and
			// a non-numeric string makes Convert.ToInt32 throw FormatException.
			Hashtable sysprm = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if(sysprm != null)
			{
				ret = (String)sysprm[Constant.SYSPRM_LANG];
				if (ret.Equals(Constant.PRM_LANG_JP)) {
					unitindex = 0;
				}
				else {
					tmpUnitName = (String)sysprm[Constant.SYSPRM_UNIT_STEAMcube];
					if (tmpUnitName != null && !tmpUnitName.Equals("") ) {
						unitindex = Convert.ToInt32(tmpUnitName);
						if (unitindex < 0 || unitindex > 2 )	unitindex = 0;
					}
				}
			}

			pType = getTypeName();
			// The type name picks the table. For DP and AP, url compared with 600 in the base unit
			// picks the normal or extended table. Example: setting "2", type DP and url 1000 give
			// "PSI". Any type name other than DP, AP or GP gives the empty string.
			switch (pType){
			case "DP":
				//0.6MPa以下
				if (this.url.FLP2Double() <= 600.0) {
					ret = unitDP[unitindex];
				}
				else {
					
					ret = unitDPEx[unitindex];
				}
				break;
			case "AP":
				//0.6MPa以下
				if (this.url.FLP2Double() <= 600.0) {
					ret = unitAP[unitindex];
				}
				else {
					ret = unitAPEx[unitindex];
				}
				break;
			case "GP":
				ret = unitGP[unitindex];
				break;
			default:
				ret = "";
				break;
			}
			return ret;
		}

		/// <summary>
		/// Get DE_CONF1
		/// </summary>
		/// <returns>DE_CONF1 </returns>
		public byte getDEConf1(int fsmode, int format, int pvtype )
		{
			// Rebuilds de_conf1 from its fields. The DE bit is taken from the current value, so
			// only fail-safe, format and PV type change, and bit 3 always comes out 0. Fields are
			// added, not masked to their widths, so fsmode above 7 pushes the sum past 255 and
			// Convert.ToByte throws OverflowException. Example: 5, 0 and 1 with the DE bit set
			// give 160 + 4 + 1 = 165 (0xA5).
			byte ret = System.Convert.ToByte(((fsmode & 0xFF) << 5 )+ ((format & 0xFF) << 4) + ((getDEMode() & 0xFF) << 2) + (pvtype & 0xFF));
			return ret;
			
		}
		/// <summary>
		/// VERSION[3]バイト目を取得
		/// </summary>
		/// <param name="ver"></param>
		/// <returns></returns>
		public string getVersion(byte ver)
		{
			// Formats the byte as hexadecimal with a dot between its two digits: 0x12 gives "1.2".
			// A value below 0x10 has one digit and gets a leading "0.", so 0x0A gives "0.A".
			string ret = ((int)ver).ToString("X");	
			if (ret.Length < 2)
			{
				ret = "0" + "." + ret.Substring(0,1);
			}
			else
			{
				ret = ret.Substring(0,1) + "." + ret.Substring(1,1);
			}
			return ret;
		}
		/// <summary>
		/// アナログ出力上限値を取得
		/// </summary>
		/// <returns></returns>
		public string getOutputLimitHi(float hi)
		{
			FLP flp = new FLP();
			// Scales the stored fraction to percent before formatting, so 0.5 becomes 50.
			return flp.Convert2SFNString(hi * 100);
		}
		/// <summary>
		/// アナログ出力下限値を取得
		/// </summary>
		/// <returns></returns>
		public string getOutputLimitLo(float lo)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(lo * 100);
		}
		/// <summary>
		/// アナログ出力下限値を取得
		/// </summary>
		/// <returns></returns>
		public float getOutputLimitLo()
		{
			// Returns the raw stored limit, without the ×100 scaling used by the string overloads.
			return (float)output_limit_lo.FLP2Double();
		}
		/// <summary>
		/// アナログ出力上限値を取得
		/// </summary>
		/// <returns></returns>
		public float getOutputLimitHi()
		{
			return (float)output_limit_hi.FLP2Double();
		}
		public string getScratch1()
		{
			// Decodes every byte of the array as ASCII, so padding bytes such as zeros stay in the
			// returned string, and bytes above 127 become '?'.
			string ret = System.Text.Encoding.ASCII.GetString(scratch1, 0, this.scratch1.Length);
			return ret;
		}
		public string getScratch2()
		{
			string ret = System.Text.Encoding.ASCII.GetString(scratch2, 0, this.scratch2.Length);
			return ret;
		}
		public string getScratch3()
		{
			string ret = System.Text.Encoding.ASCII.GetString(scratch3, 0, this.scratch3.Length);
			return ret;
		}
		public string getScratch4()
		{
			string ret = System.Text.Encoding.ASCII.GetString(scratch4, 0, this.scratch4.Length);
			return ret;
		}
		public string getEuLo()
		{
			return this.eulo.FLP2SFNString();
		}
		public string getEuHi()
		{
			return this.eyhi.FLP2SFNString();
		}
		public void changeDE_ANA()
		{
			// XOR toggles bit 2 of de_conf1, the bit getDEMode reads, and leaves the other bits
			// unchanged; calling it twice restores the original value.
			this.de_conf1 = (byte)(this.de_conf1 ^ 0x4);
		}
		/// <summary>
		/// ダンピング確立を取得
		/// 先頭ビットは読み捨て
		/// </summary>
		/// <returns></returns>
		public string getDamping()
		{
			string result;
			// Bit 7 is masked off before matching, so 0x8F and 0x0F both give "2"; codes other
			// than the six listed give "-".
			switch (this.conf_damp & ~(0x80))
			{
				case 0: result = "0"; break;
				case 15: result = "2"; break;
				case 18: result = "4"; break;
				case 21: result = "8"; break;
				case 24: result = "16"; break;
				case 27: result = "32"; break;
				default: result = "-"; break;
			}
			return result;
		}

		/// <summary>
		/// ステータスを取得（Normal時）
		/// </summary>
		/// <param name="frm">フォーム</param>
		/// <returns>ステータスコンテナ</returns>
		public ArrayList getStatus(FormBase frm)
		{
			// Builds the status lines for normal operation. An optional line comes from the gs
			// flag, then a first group from status[0] and status3[0], then a second group from the
			// other status bytes; each group is led by a CSV heading. A single "ff" line is added
			// when nothing else was.
			string wCsvFile = "";

			// The CSV path is the folder of the executing assembly's first module plus the
			// relative constant, so the STATUS folder must sit beside that module.
			string dir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

			Hashtable htSysprm = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (htSysprm != null)
			{
				string wLang = (string)htSysprm[Constant.SYSPRM_LANG];

				// Japanese or US selects the matching CSV. If system parameters hold another
				// language, wCsvFile stays empty; without system parameters the Japanese file is
				// used.
				if (wLang.Equals(Constant.PRM_LANG_JP))
				{
					wCsvFile = dir+fileJp;
				}
				else if (wLang.Equals(Constant.PRM_LANG_US))
				{
					wCsvFile = dir+fileUs;
				}
			}
			else
			{
				wCsvFile = dir+fileJp;
			}

			//コンポーネントのAssemblyInfo
			Assembly assm = this.GetType().Assembly;

			//リソースマネージャを作成
			System.Resources.ResourceManager resName = 
				new System.Resources.ResourceManager(ResourceInfo.getResourceName(), assm);


			ArrayList statusInfo = new ArrayList();

			//起動時の言語で表示言語ファイル読み込み
			Hashtable wTable =  frm.getCsvMessage( wCsvFile );

			// Each byte's bits are tested from low to high against the masks in sv (1, 2, 4 …
			// 128).
			byte[] sts = this.status;
			byte[] sts2 = this.status2;
			byte[] sts3 = this.status3;
			byte[] sv = {Convert.ToByte((1 << (byte)(0)))
						 ,Convert.ToByte((1 << (byte)(1)))
						 ,Convert.ToByte((1 << (byte)(2)))
						 ,Convert.ToByte((1 << (byte)(3)))
						 ,Convert.ToByte((1 << (byte)(4)))
						 ,Convert.ToByte((1 << (byte)(5)))
						 ,Convert.ToByte((1 << (byte)(6)))
						 ,Convert.ToByte((1 << (byte)(7)))};

			bool isstatus = false;

			//gsをチェック
			int sssi_gs = (int)this.gs & 0x04;
			// Bit 2 of gs adds the CSV "id" line first. It counts as output for the final "ff"
			// check but does not open either heading group.
			if(sssi_gs == 0x04)
			{
				statusInfo.Add(wTable["id"]);
				isstatus = true;
			}

			//表示するステータスがあるかを判定
			bool isStatusExist = false;

			//SF6伝送暗号パテ詰手引き書き参照
			int idx = 0;
			// Each set bit n of status[0] looks up key "b1-n". The first bit with a key adds
			// heading "b1-9" before its line, and later lines follow with no new heading. Bits
			// without a key are skipped and do not open the heading. Example: 0x05 with keys b1-0
			// and b1-2 present gives the heading, then two lines each made of two spaces plus the
			// CSV text.
			if(sts.Length > 0)
			{
				//b1ステータスｘ0 - 7
				int wsts = (int) sts[0];
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b1-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(!isStatusExist)
						{
							if(wTable.ContainsKey(key))
							{
								//先頭に見出しを追加
								statusInfo.Add(wTable["b1-9"]);
								isStatusExist = true;

								//見出しの次にステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
						else
						{
							//表示言語ファイルに記述があるかチェック
							if(wTable.ContainsKey(key))
							{
								//ステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
					}
				}
			}

			//表示言語ファイルに記述があるかチェック
			if(sts3.Length > 0)
			{
				//b7ステータスｘ0 - 7
				int wsts = (int) sts3[0];
				// status3[0] shares isStatusExist with status[0], so b7 lines join the b1 group
				// when b1 already added lines. Only if b1 added nothing does the first b7 match
				// add heading "b7-9".
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b7-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(!isStatusExist)
						{
							if(wTable.ContainsKey(key))
							{
								//先頭に見出しを追加
								statusInfo.Add(wTable["b7-9"]);
								isStatusExist = true;

								//見出しの次にステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
						else
						{
							//表示言語ファイルに記述があるかチェック
							if(wTable.ContainsKey(key))
							{
								//ステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
					}
				}
			}

			// The second group spans status[1], status[2], status2[0], status3[1], status3[2],
			// status2[1] and status2[2], in that order, under keys b2, b3, b4, b8, b9, b5 and b6.
			// One heading, from the byte that produces the first matched key, leads all of them.
			bool iswarning = false;

			//b2ステータスｘ0 - 7
			if(sts.Length > 1)
			{
				int wsts = (int) sts[1];
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b2-" + idx.ToString();
						string val = "  ";

						if(!iswarning)
						{
							if(wTable.ContainsKey(key))
							{
								//先頭に見出しを追加
								statusInfo.Add(wTable["b2-9"]);
								iswarning = true;

								//見出しの次にステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
						else
						{
							//表示言語ファイルに記述があるかチェック
							if(wTable.ContainsKey(key))
							{
							//ステートメントを表示
							val += (string)wTable[key];
							statusInfo.Add(val);
							}	
						}
					}
				}
			}

			//b3ステータスｘ0 - 7
			if(sts.Length > 2)
			{
				// Same pattern for status[2] under the b3 keys; the length test guards arrays
				// shorter than three bytes.
				int wsts = (int) sts[2];
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b3-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(!iswarning)
						{
							if(wTable.ContainsKey(key))
							{
								//先頭に見出しを追加
								statusInfo.Add(wTable["b3-9"]);
								iswarning = true;

								//見出しの次にステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
						else
						{
							//表示言語ファイルに記述があるかチェック
							if(wTable.ContainsKey(key))
							{
								//ステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
					}
				}
			}

			//表示言語ファイルに記述があるかチェック
			if(sts2.Length > 0)
			{
				//b4ステータスｘ0 - 7
				int wsts = (int) sts2[0];
				// status2[0] maps to the b4 keys, so the key prefix follows display order, not the
				// array it comes from.
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b4-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(!iswarning)
						{
							if(wTable.ContainsKey(key))
							{
								//先頭に見出しを追加
								statusInfo.Add(wTable["b4-9"]);
								iswarning = true;

								//見出しの次にステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
						else
						{
							//表示言語ファイルに記述があるかチェック
							if(wTable.ContainsKey(key))
							{
							//ステートメントを表示
							val += (string)wTable[key];
							statusInfo.Add(val);
							}
						}
					}
				}
			}


			//b8ステータスｘ0 - 7
			if(sts3.Length > 1)
			{
				// status3[1] and status3[2] are handled before status2[1] and status2[2], so b8
				// and b9 lines appear before b5 and b6 lines.
				int wsts = (int) sts3[1];
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b8-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(!iswarning)
						{
							if(wTable.ContainsKey(key))
							{
								//先頭に見出しを追加
								statusInfo.Add(wTable["b8-9"]);
								iswarning = true;

								//見出しの次にステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
						else
						{
							//表示言語ファイルに記述があるかチェック
							if(wTable.ContainsKey(key))
							{
								//ステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
					}
				}
			}

			//b9ステータスｘ0 - 7
			if(sts3.Length > 2)
			{
				int wsts = (int) sts3[2];
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b9-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(!iswarning)
						{
							if(wTable.ContainsKey(key))
							{
								//先頭に見出しを追加
								statusInfo.Add(wTable["b9-9"]);
								iswarning = true;

								//見出しの次にステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
						else
						{
							//表示言語ファイルに記述があるかチェック
							if(wTable.ContainsKey(key))
							{
								//ステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
					}
				}
			}

			//表示言語ファイルに記述があるかチェック
			if(sts2.Length > 1)
			{
				//b5ステータスｘ0 - 7
				int wsts = (int) sts2[1];
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b5-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(!iswarning)
						{
							if(wTable.ContainsKey(key))
							{
								//先頭に見出しを追加
								statusInfo.Add(wTable["b5-9"]);
								iswarning = true;

								//見出しの次にステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
						else
						{
							//表示言語ファイルに記述があるかチェック
							if(wTable.ContainsKey(key))
							{
								//ステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
					}
				}
			}

			//表示言語ファイルに記述があるかチェック
			if(sts2.Length > 2)
			{
				//b6ステータスｘ0 - 7
				int wsts = (int) sts2[2];
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b6-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(!iswarning)
						{
							if(wTable.ContainsKey(key))
							{
								//先頭に見出しを追加
								statusInfo.Add(wTable["b6-9"]);
								iswarning = true;

								//見出しの次にステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
						else
						{
							//表示言語ファイルに記述があるかチェック
							if(wTable.ContainsKey(key))
							{
								//ステートメントを表示
								val += (string)wTable[key];
								statusInfo.Add(val);
							}
						}
					}
				}
			}

			//表示言語ファイルに記述があるかチェック	
			if(!isstatus && !isStatusExist && !iswarning)
			{
				// Reached only when neither the gs line nor any line from either group was added,
				// so the "ff" text stands alone.
				statusInfo.Add(wTable["ff"]);
			}
			// The list can hold null entries when a heading key such as "b1-9" or "id" is missing
			// from the CSV, because the Hashtable indexer returns null for absent keys.
			return(statusInfo);
		}

		/// <summary>
		/// 品番情報を取得（ERR2_9レジスタ_発信器品番）
		/// 文字列は"GH891012984-3378S1222"の先頭のアルファベット、または数値を利用して返す
		/// </summary>
		/// <returns>品番文字列</returns>
		public string getPromNo()
		{
			//品番（MX、シリアルNo、TYPE_RANGEの情報を表す数値）
			string strPromNo = "";
			// Concatenates decimal numbers and substrings: the two nibbles of mx, the first six
			// characters of serial_no taken in pairs from last to first, then bits 6-7 and bits
			// 0-2 of type_range. Example: mx 0x12, serial_no "ABCDEF" and type_range 0xC3 give
			// "12EFCDAB33".
			int wParam = 0;

			//MX取得
			wParam = (this.mx & 0xF0) >> 4;//mxは1バイト目の上位4ビット
			strPromNo = wParam.ToString();
			// A nibble from 10 to 15 prints as two digits, so the length of the result is not
			// fixed.
			wParam = (this.mx & 0x0F);
			strPromNo += wParam.ToString();
			
			//シリアルNo取得
			strPromNo += this.serial_no.Substring(4,2);
			// serial_no must have at least six characters, or Substring throws
			// ArgumentOutOfRangeException.
			strPromNo += this.serial_no.Substring(2,2);
			strPromNo += this.serial_no.Substring(0,2);
			
			//TYPE_RANGE値取得
			wParam = (this.type_range & 0xC0) >> 6;//上位2ビットを取得
			strPromNo += wParam.ToString();
			wParam = this.type_range & 0x07;
			strPromNo += wParam.ToString();
			
			return strPromNo;
		}

		/// <summary>
		/// ステータスを取得（履歴）
		/// </summary>
		/// <param name="frm">フォーム</param>
		/// <param name="bStatus">ステータス</param>
		/// <returns>ステータスコンテナ</returns>
		public ArrayList getHistoryStatus(FormBase frm, byte[] bStatus)
		{
			// Builds status lines for a history record in two fixed sections, each opened by a
			// resource heading. The sensor section reads bStatus[0] and bStatus[3], and the
			// process section reads bStatus[1] and bStatus[2]. Each section ends with the "10368"
			// resource line if it produced no text.
			string wCsvFile = "";

			string dir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

			Hashtable htSysprm = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (htSysprm != null)
			{
				string wLang = (string)htSysprm[Constant.SYSPRM_LANG];

				if (wLang.Equals(Constant.PRM_LANG_JP))
				{
					wCsvFile = dir+fileJp;
				}
				else if (wLang.Equals(Constant.PRM_LANG_US))
				{
					wCsvFile = dir+fileUs;
				}
			}
			else
			{
				wCsvFile = dir+fileJp;
			}

			//コンポーネントのAssemblyInfo
			Assembly assm = this.GetType().Assembly;

			//リソースマネージャを作成
			ResourceManager resName = 
				new System.Resources.ResourceManager(ResourceInfo.getResourceName(), assm);

			ArrayList statusInfo = new ArrayList();

			//起動時の言語で表示言語ファイル読み込み
			Hashtable wTable =  frm.getCsvMessage( wCsvFile );

			//No.2-11 センサ
			string wKey1 = resName.GetString("10366");//Sensor
			byte[] sv = {Convert.ToByte((1 << (byte)(0)))
							 ,Convert.ToByte((1 << (byte)(1)))
							 ,Convert.ToByte((1 << (byte)(2)))
							 ,Convert.ToByte((1 << (byte)(3)))
							 ,Convert.ToByte((1 << (byte)(4)))
							 ,Convert.ToByte((1 << (byte)(5)))
							 ,Convert.ToByte((1 << (byte)(6)))
							 ,Convert.ToByte((1 << (byte)(7)))};

			bool isstatus = false;
			// Unlike getStatus, headings come from the resource manager rather than the CSV and
			// are added before any bit is tested.
			statusInfo.Add(wKey1);
			//SF6伝送暗号パテ詰手引き書き参照
			int idx = 0;
			if(bStatus.Length > 0)
			{
				//b1ステータスｘ0 - 7
				int wsts = (int) bStatus[0];
				// Each set bit n adds the CSV text for "b1-n" after two spaces. Bits without a key
				// are skipped and do not count toward isstatus.
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b1-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(wTable.ContainsKey(key))
						{
							//ステートメントを表示
							val += (string)wTable[key];
							statusInfo.Add(val);
							isstatus = true;
						}
					}
				}
			}
			//b4ステートメント
			if(bStatus.Length > 3)
			{
				// bStatus[3] is read under the b4 keys, a different byte from the one getStatus
				// uses for b4, and bit 7 is always skipped.
				int wsts = (int) bStatus[3];
				for(idx = 0;idx < sv.Length;idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if (wsv == sv[idx] && idx != 7/*<-4MA correction実施中*/)
					{
						string key = "b4-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(wTable.ContainsKey(key))
						{
							//ステートメントを表示
							val += (string)wTable[key];
							statusInfo.Add(val);
							isstatus = true;
						}
					}
				}
			}
			// Adds the resource line only when no sensor bit produced text; the process section
			// keeps its own isprocess flag.
			if(!isstatus)
			{
				statusInfo.Add(resName.GetString("10368"));//No Failure
			}


			//No.7-18 プロセス
			bool isprocess = false;
			string wKey2 = resName.GetString("10367");//Process
			statusInfo.Add(wKey2);

			//b2ステータスｘ0 - 7
			if(bStatus.Length > 1)
			{
				int wsts = (int) bStatus[1];
				for(idx = 0; idx < sv.Length; idx++)
				{
					int wsv = wsts & (int)sv[idx];
					// Bit 3 of bStatus[1] is always skipped.
					if(wsv == sv[idx] && idx != 3)
					{
						string key = "b2-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(wTable.ContainsKey(key))
						{
							//ステートメントを表示
							val += (string)wTable[key];
							statusInfo.Add(val);
							isprocess = true;
						}
					}
				}
			}

			//b3ステータスｘ0 - 7
			if(bStatus.Length > 2)
			{
				int wsts = (int) bStatus[2];
				for(idx = 0; idx < sv.Length; idx++)
				{
					int wsv = wsts & (int)sv[idx];
					if(wsv == sv[idx])
					{
						string key = "b3-" + idx.ToString();
						string val = "  ";

						//表示言語ファイルに記述があるかチェック
						if(wTable.ContainsKey(key))
						{
							//ステートメントを表示
							val += (string)wTable[key];
							statusInfo.Add(val);
							isprocess = true;
						}
					}
				}
			}
			if(!isprocess)
			{
				statusInfo.Add(resName.GetString("10368"));//No Failure
			}

			return(statusInfo);
		}
		/// <summary>
		/// ToHalfAdjust
		/// 四捨五入（小数点以下指定桁数）
		/// </summary>
		/// <returns></returns>
		public string ToHalfAdjust(double dValue, int iDigits)
		{
			// Rounds half away from zero: positive values add 0.5 and floor, negative values
			// subtract 0.5 and take the ceiling. With 1 digit, 1.25 gives 12.5 + 0.5 = 13 → "1.3"
			// and −1.25 gives −13 → "−1.3". Values whose scaled form is not exact in binary can
			// land on either side.
			double dCoefficient = Math.Pow(10, iDigits);
			//Math.ToDoubleが四捨五入のみなので、それではいけないため独自に処理させる
			double wValue = (dValue > 0) ? Math.Floor(dValue * dCoefficient + 0.5) / dCoefficient :
				Math.Ceiling(dValue * dCoefficient - 0.5) / dCoefficient;
			// The format uses the same digit count, so trailing zeros are kept: 2 with 2 digits is
			// "2.00".
			string dformat = "F" + iDigits.ToString();

			return wValue.ToString(dformat);
		}
		/// <summary>
		/// 切り上げ（小数点以下指定桁数）
		/// </summary>
		/// <returns></returns>
		public string RoundUp(double dValue, int iDigits)
		{
			// Rounds away from zero at the given digit: 1.21 with 1 digit becomes ceiling(12.1) =
			// 13 → "1.3", and −1.21 becomes floor(−12.1) = −13 → "−1.3". getDPCutoffPoint uses it,
			// so a positive percentage is never shown below its computed value.
			double dCoefficient = Math.Pow(10, iDigits);
			//独自に切り上げ処理
			double wValue = (dValue > 0) ? Math.Ceiling(dValue * dCoefficient) / dCoefficient :
				Math.Floor(dValue * dCoefficient) / dCoefficient;
			string dformat = "F" + iDigits.ToString();

			return wValue.ToString(dformat);
		}
		/// <summary>
		/// Dan2Dan非対応呼び出し
		/// </summary>
		/// <param name="unitName"></param>
		/// <returns></returns>
		public Selrinia.Comm.SFCabst.Unit getUnitInfo(string unitName)
		{
			// Starts from a new Unit, so when no entry matches the caller gets a default object
			// rather than null.
			Selrinia.Comm.SFCabst.Unit unit = new Selrinia.Comm.SFCabst.Unit();
			string selriniaSubName = "";
			ArrayList units = (ArrayList)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_UNITS);
			for (int idx = 0; idx < units.Count; idx++)
			{
				// When the type name is "AP" the search compares selriniaSubname, otherwise
				// selriniaName; the first match ends the loop.
				if ("AP".Equals(this.getTypeName()))
				{
					selriniaSubName = ((Selrinia.Comm.SFCabst.Unit)(units[idx])).selriniaSubname;
				}
				else
				{
					selriniaSubName = ((Selrinia.Comm.SFCabst.Unit)(units[idx])).selriniaName;
				}

				if (selriniaSubName == unitName)
				{
					unit = (Selrinia.Comm.SFCabst.Unit)units[idx];
					break;
				}
			}
			return unit;
		}
		public int getUnitIndex(string unitName)
		{
			// Returns 0 when no entry matches, which cannot be told apart from a match at position
			// 0.
			int resultIndex = 0;
			string selriniaSubName = "";
			ArrayList units = (ArrayList)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_UNITS);
			for (int idx = 0; idx < units.Count; idx++)
			{
				if ("AP".Equals(this.getTypeName()))
				{
					selriniaSubName = ((Selrinia.Comm.SFCabst.Unit)(units[idx])).selriniaSubname;
				}
				else
				{
					selriniaSubName = ((Selrinia.Comm.SFCabst.Unit)(units[idx])).selriniaName;
				}

				if (selriniaSubName == unitName)
				{
					resultIndex = idx;
					break;
				}
			}
			return resultIndex;
		}
		/// <summary>
		/// コンボ単位情報を取得(code検索)
		/// </summary>
		/// <param name="arrayName">配列名称</param>
		/// <param name="unitCode">コード</param>
		/// <returns>コンボ単位情報クラス</returns>
		public UnitInfo getUnitInfo(string arrayName, int unitCode) 
		{
			ArrayList unitInfoes = (ArrayList)app_.getAttribute(arrayName);
			UnitInfo unitInfo = null;
			for (int idx = 0; idx < unitInfoes.Count; idx++)
			{
				UnitInfo wkUnitInfo = (UnitInfo)unitInfoes[idx];
				if (wkUnitInfo.code == unitCode)
				{
					// Returns the result of Clone on the first entry with that code, or null when
					// no entry has it.
					unitInfo = (UnitInfo)(wkUnitInfo.Clone());
					break;
				}
			}
			return unitInfo;
		}
		/// <summary>
		/// DP単位情報を取得
		/// </summary>
		/// <param name="arrayName">配列名称</param>
		/// <param name="unitName">名称（コンボボックス表示名）</param>
		/// <returns>DP単位情報クラス</returns>
		public UnitInfo getUnitInfo(string arrayName, string unitName) 
		{
			ArrayList unitInfoes = (ArrayList)app_.getAttribute(arrayName);
			UnitInfo unitInfo = null;
			for (int idx = 0; idx < unitInfoes.Count; idx++)
			{
				UnitInfo wkUnitInfo = (UnitInfo)unitInfoes[idx];
				if (wkUnitInfo.name == unitName)
				{
					// Names are compared with string ==, an ordinal comparison, so case and
					// spacing must match exactly.
					unitInfo = (UnitInfo)(wkUnitInfo.Clone());
					break;
				}
			}
			return unitInfo;
		}
		
		/// <summary>
		/// 工学単位配列から単位名称を取得
		/// </summary>
		/// <param name="arrayName">単位の配列名</param>
		/// <param name="unitCode">単位コード</param>
		/// <returns>単位名</returns>
		private string getUnitName(string arrayName, int unitCode) {
			// Falls back to the empty string when the code is not in the list.
			string unitName = "";
			UnitInfo unitInfo = getUnitInfo(arrayName, unitCode);
			if (unitInfo != null) 
			{
				unitName = unitInfo.name;
			}
			return unitName;
		}

		/// <summary>
		/// 圧力測定値(DP)を取得
		/// </summary>
		/// <returns>圧力測定値(DP)</returns>
		public string getUnitName_DP() 
		{
			// Unit_DP is passed as a code here, while getCoefficient treats the same field as a
			// list position; the two agree only where each entry's code equals its position.
			return getUnitName_DP(this.unit_DP_);
		}
		/// <summary>
		/// 圧力測定値(DP)を取得
		/// </summary>
		/// <param name="unitCode">圧力測定値(DP)単位コード</param>
		/// <returns>圧力測定値(DP)</returns>
		public string getUnitName_DP(int unitCode) 
		{
			return getUnitName(STEAMcubeConstant.APPLICATION_UNITS_DP, unitCode);
		}
		/// <summary>
		/// プロセス圧測定値(PP)を取得
		/// </summary>
		/// <returns>プロセス圧測定値(PP)</returns>
		public string getUnitName_PP() 
		{
			return getUnitName_PP(this.unit_PP_);
		}
		/// <summary>
		/// プロセス圧測定値(PP)を取得
		/// </summary>
		/// <param name="unitCode">プロセス圧測定値(PP)単位コード</param>
		/// <returns>プロセス圧測定値(PP)</returns>
		public string getUnitName_PP(int unitCode) 
		{
			return getUnitName(STEAMcubeConstant.APPLICATION_UNITS_PP, unitCode);
		}
		/// <summary>
		/// 点火温度測定値を取得
		/// </summary>
		/// <returns>点火温度測定値</returns>
		public string getUnitName_Temp() 
		{
			// Starts with "-", so an unset or out-of-range Unit_Temp, including the initial -1,
			// shows a dash instead of throwing.
			string result = "-";
			ArrayList unitInfoes = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_UNITS_TEMP); 
			for (int idx = 0; idx < unitInfoes.Count; idx++)
			{
				if (idx == this.Unit_Temp)
				{
					result = ((Selrinia.Comm.SFCabst.UnitTemp)(unitInfoes[idx])).selriniaName;
					break;
				}
			}
			return  result;
		}
		/// <summary>
		/// パルス幅単位を取得
		/// </summary>
		/// <returns></returns>
		public string getUnitName_Pulse()
		{
			// peu_ is cast to int and looked up as a code in the pulse unit list.
			return getUnitName_Pulse((int)peu_);
		}
		/// <summary>
		/// パルス幅単位を取得
		/// </summary>
		/// <param name="unitCode">パルス幅単位コード</param>
		/// <returns></returns>
		public string getUnitName_Pulse(int unitCode)
		{	
			return getUnitName(STEAMcubeConstant.APPLICATION_UNITS_PULSE, unitCode);
		}
		/// <summary>
		/// 流量 積算値単位を取得
		/// </summary>
		/// <returns>単位名称</returns>
		public string getUnitName_FlowTotal()
		{	
			return getUnitName_FlowTotal((int)flow_total_unit_);
		}
		/// <summary>
		/// 流量 積算値単位を取得
		/// </summary>
		/// <param name="unitCode">単位コード</param>
		/// <returns>単位名称</returns>
		public string getUnitName_FlowTotal(int unitCode)
		{	
			return getUnitName(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, unitCode);
		}
		/// <summary>
		/// 流量瞬時値単位を取得
		/// </summary>
		/// <returns>単位名称</returns>
		public string getUnitName_FlowValue()
		{	
			return getUnitName_FlowValue((int)flow_value_unit_);
		}
		/// <summary>
		/// 流量瞬時値単位を取得
		/// </summary>
		/// <param name="unitCode">単位コード</param>
		/// <returns>単位名称</returns>
		public string getUnitName_FlowValue(int unitCode)
		{	
			return getUnitName(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE, unitCode);
		}
		/// <summary>
		/// 点火温度測定値を取得
		/// </summary>
		/// <param name="unitCode">点火温度単位コード</param>
		/// <returns>点火温度測定値</returns>
		public string getUnitName_Temp(int unitCode) 
		{
			// Same lookup as the parameterless overload, but returns the empty string rather than
			// "-" when unitCode is outside the list.
			string result = "";
			ArrayList unitInfoes = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_UNITS_TEMP); 
			for (int idx = 0; idx < unitInfoes.Count; idx++)
			{
				UnitTemp wkUnitTemp = (UnitTemp)unitInfoes[idx];
				if (idx == unitCode)
				{
					result = wkUnitTemp.selriniaName;
					break;
				}
			}
			return  result;
		}

		/// <summary>
		/// APのsfcSubnameリストを取得
		/// </summary>
		/// <param name="name">配列名</param>
		/// <returns>工学単位系リストsfcSubname</returns>
		public string[] getSessionComboList(string name) 
		{
			// Lists the display names of all entries in order, so list positions match combo-box
			// indices; getComboIndex and getComboCode convert between those positions and codes.
			ArrayList units = (ArrayList)app_.getAttribute(name);
			string[] unitList = new String[units.Count];
			for (int idx = 0; idx < units.Count; idx++) {
				unitList[idx] = ((ComboInfo)units[idx]).name;
			}
			return unitList;
		}
		/// <summary>
		/// multiplier項目による単位リスト取得
		/// </summary>
		/// <param name="name">配列名</param>
		/// <param name="type">multiplier</param>
		/// <returns>名称リスト</returns>
		/// <history>2008/07/06 ADD</history>
		public string[] getSessionComboList(string name, int type)
		{
			ArrayList units = (ArrayList)app_.getAttribute(name);
			ArrayList wklist = new ArrayList();
			string[] unitlist = null;
			for (int idx = 0; idx < units.Count; idx++) 
			{
				ComboInfo tmpComboInfo = (ComboInfo)units[idx];
				// Keeps only entries whose multiplier, cast to int, equals type. When none match,
				// the method returns null rather than an empty array, so callers must check for
				// null.
				if((int)tmpComboInfo.multiplier == type)
				{
					wklist.Add(((ComboInfo)units[idx]).name);
				}
			}

			if(wklist.Count != 0)
			{
				unitlist = new string[wklist.Count];
				unitlist = (string[])wklist.ToArray(typeof(string));//string変換
			}
			return unitlist;
		}
		/// <summary>
		/// 点火温度ユニットのsfcNameリストを取得
		/// </summary>
		/// <returns>工学単位系リストsfcName</returns>
		public string[] getSessionTempUnitList()
		{
			ArrayList units = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_UNITS_TEMP); 
			string[] unitList = new String[units.Count];
			for (int idx = 0; idx < units.Count; idx++) 
			{
				// Uses selriniaName, the same field getUnitName_Temp returns, so positions line up
				// with Unit_Temp.
				unitList[idx] = ((Selrinia.Comm.SFCabst.UnitTemp)units[idx]).selriniaName;
			}

			return unitList;
		}

		/// <summary>
		/// 名称リストから配列index取得
		/// </summary>
		/// <param name="name">配列名称</param>
		/// <param name="code">コード</param>
		/// <returns>index</returns>
		public int getComboIndex(string name, int code) {

			// Returns the position of the first entry with the given code, or -1 when none has it.
			int index = -1;
			ArrayList units = (ArrayList)app_.getAttribute(name);

			//名称リストからコードのindexを返す
			for (int i = 0; i < units.Count; i++)
			{
				if (code == ((ComboInfo)units[i]).code)
				{
					index = i;
					break;
				}
			}
			return index;
		}
		/// <summary>
		/// 名称リストからコードを取得
		/// </summary>
		/// <param name="name">配列名称</param>
		/// <param name="index">index</param>
		/// <returns>code</returns>
		public byte getComboCode(string name, int index) {

			// Returns the code at position index cast to byte, or 0 when index is outside the
			// list.
			byte unitcode = 0;
			ArrayList units = (ArrayList)app_.getAttribute(name);
			string[] unitList = new String[units.Count];
			//名称リストからコードのindexを返す
			for (int i = 0; i < units.Count; i++)
			{
				if (index == i)
				{
					unitcode =(byte)((ComboInfo)units[i]).code;
				}
			}
			return unitcode;
		}
		/// <summary>
		/// ステータスモードを取得
		/// </summary>
		/// <param name="status2">CONF_MODES（顧客設定モード）</param>
		/// <returns></returns>
		public static string getStatusMode(byte[] status2)
		{
			// Needs status2 to have at least three bytes. The checks run in a fixed priority and
			// the first true one wins: bit 0, bit 1, then bit 4 or 5 of byte 1, then bit 4 and bit
			// 7 of byte 2; if none is set the result is empty. Example: byte 1 = 0x03 returns the
			// "10409" string even though bit 1 is also set.
			string _statusMode = "";
			byte _byte12 = status2[1];
			byte _byte14 = status2[2];
			
			ApplicationContext app = ApplicationContext.GetInstance();
			ResourceManager rm = 
				(ResourceManager)app.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);

			if ((_byte12 & 0x1) == 1) {
				_statusMode = rm.GetString("10409");//System Mode
			}
			else if (((_byte12 & 0x2) >> 1) == 1) {
				_statusMode = rm.GetString("10410");//Test Mode					
			}
			else if (((_byte12 & 0x10) >> 4) == 1 || ((_byte12 & 0x20) >> 5) == 1) {
				_statusMode = rm.GetString("10412");//Parameter Setting Mode
			}
			else if (((_byte14 & 0x10) >> 4) == 1) {
				_statusMode = rm.GetString("10413");//Setting Change Mode
			}
			else if (((_byte14 & 0x80) >> 7) == 1) {
				_statusMode = rm.GetString("10614");//単点校正モード
			}
			return _statusMode;
		}

		/// <summary>
		/// 拡張伝送タイプを返します
		/// </summary>
		/// <returns>拡張伝送タイプ コード</returns>
		public byte getExpTrnType()
		{
			//1byte目取得
			return steamcube_exp_trn_type_[0];
		}
		/// <summary>
		/// ディテクター型式L（文字列）を返します
		/// </summary>
		public byte getPvxUnit()
		{
			// Byte 3 of the same extended-type array whose byte 0 getExpTrnType returns.
			return steamcube_exp_trn_type_[3];
		}

		/// <summary>
		/// ディテクタ型式d（文字列）を返します
		/// </summary>
		public double getFlowcoef_d()
		{	FLP wFLP = new FLP();
			// steamcube_detector_ holds four three-byte FLP numbers at offsets 0, 3, 6 and 9, each
			// stored as an exponent and then two mantissa bytes; each of these getters assembles
			// one of them.
			wFLP.exp = steamcube_detector_[0];
			wFLP.mant[0] = steamcube_detector_[1];
			wFLP.mant[1] = steamcube_detector_[2];
			return wFLP.FLP2Double();
		}
		/// <summary>
		/// ディテクタ型式D（文字列）を返します
		/// </summary>
		public double getFlowcoef_D()
		{	FLP wFLP = new FLP();
			wFLP.exp = steamcube_detector_[3];
			wFLP.mant[0] = steamcube_detector_[4];
			wFLP.mant[1] = steamcube_detector_[5];
			return wFLP.FLP2Double();
		}
		/// <summary>
		/// オリフィス上流側の内径/配管内径 を返します
		/// </summary>
		public double getFlowcoef_url()
		{	FLP wFLP = new FLP();
			wFLP.exp = steamcube_detector_[6];
			wFLP.mant[0] = steamcube_detector_[7];
			wFLP.mant[1] = steamcube_detector_[8];
			return wFLP.FLP2Double();
		}
		/// <summary>
		/// 流量係数C を返します
		/// </summary>
		public double getCfactor()
		{	FLP wFLP = new FLP();
			wFLP.exp = steamcube_detector_[9];
			wFLP.mant[0] = steamcube_detector_[10];
			wFLP.mant[1] = steamcube_detector_[11];
			return wFLP.FLP2Double();
		}
		/// <summary>
		/// 差圧流量カットオフ値ONOFFを返します
		/// </summary>
		public byte getDpCutFlag()
		{
			// dp_cut_ holds the on/off flag in byte 0 and an FLP value in bytes 1-3; makeDPCut
			// writes the same layout.
			return dp_cut_[0];
		}
		/// <summary>
		/// 差圧流量カットオフ値を返します
		/// </summary>
		public string getDpCutValue()
		{
			FLP wFLP = new FLP();
			wFLP.exp = dp_cut_[1];
			wFLP.mant[0] = dp_cut_[2];
			wFLP.mant[1] = dp_cut_[3];

			// The stored value is relative to url, so it is scaled by url and the DP unit
			// coefficient; makeDPCut divides by the same product.
			double value = wFLP.FLP2Double()*this.url.FLP2Double()*getCoefficient();

			return getSelriniaDigString(value); 
		}
		/// <summary>
		/// オリフィス高さを返します 
		/// </summary>
		public double getHeight()
		{
			return steamcube_height_.FLP2Double();
		}
		/// <summary>
		/// オリフィス高さを返します 
		/// </summary>
		public string getHeightString()
		{
			return steamcube_height_.Convert2SFNString();
		}

		/// <summary>
		/// 表示選択を返します
		/// </summary>
		public byte getDispLcdMain()
		{
			return this.disp_lcd[0];
		}
		/// <summary>
		/// 表示選択を返します
		/// </summary>
		public byte getDispLcdSub()
		{
			return this.disp_lcd[1];
		}
		/// <summary>
		/// 微小流量キャンセルフラグを返します
		/// </summary>
		public byte getLowflowCutFlg()
		{
			return this.lowflow_cut_[1];
		}
		/// <summary>
		/// 微小流量キャンセル値を温度補正係数を返します
		/// </summary>
		public byte getLowflowCutValue()
		{
			return this.lowflow_cut_[3];
		}

		/// <summary>
		/// 微小流量キャンセル設定値を返します
		/// </summary>
		public string getLfcv()
		{
			// Builds an FLP from bytes 1-3 and shows it ×100 rounded to a whole number.
			// makeLowFlow divides by 100 when it writes bytes 1-3.
			FLP flpLfcv = new FLP();
			flpLfcv.exp = this.lowflow_cut[1];
			flpLfcv.mant[0] = this.lowflow_cut[2];
			flpLfcv.mant[1] = this.lowflow_cut[3];

			return ToHalfAdjust(flpLfcv.FLP2Double() * 100,0);
		}

		#region フロー固有メソッド
		/// <summary>
		/// オブジェクト値を発信器用表示型式で返します
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		private string getSelriniaDigString(Object obj)
		{
			string value = "";
			if (obj.GetType().Equals(typeof(FLP)))
			{
				//フロー発信器型値の場合
				value = ((FLP)obj).Convert2SFNString();
			}
			else
			{
				try
				{
					double dblVal = System.Convert.ToDouble(obj);
					FLP flp = new FLP();
					value = flp.Convert2SFNString(dblVal);
				}
				catch
				{
				//何もしない
				}
			}
			return value;
		}
		/// <summary>
		/// アナログ出力選択の文字列を返します
		/// </summary>
		/// <returns></returns>
		public string getAnalogOutputString()
		{
			ApplicationContext appContext = ApplicationContext.GetInstance();
			ResourceManager rm = 
				(ResourceManager)appContext.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
			
			string analogOutput;
			// Only 0, 2 and 3 have their own resource strings; 1 and every other value show the
			// "10212" string.
			switch (analog_output_)
			{
				case 0:
					analogOutput=rm.GetString("10420");//fixed
					break;
				case 2:
					analogOutput=rm.GetString("10422");//Input2
					break;
				case 3:
					analogOutput=rm.GetString("10423");//Tamp Corr
					break;
				default:
					analogOutput=rm.GetString("10212");//invalid
					break;
			}
			return analogOutput;
		}
		public string getFlowValueString(double flowValue)
		{
			// Formats a plain double the same way as device FLP values.
			return getSelriniaDigString(flowValue);	
		}
		/// <summary>
		/// 微小流量入力値上限Feuloを文字列表記で返します
		/// </summary>
		/// <returns></returns>
		public string getFeuloString()
		{
			return getSelriniaDigString(feulo_);
		}
		/// <summary>
		/// 微小流量入力値上限Feuhiを文字列表記で返します
		/// </summary>
		/// <returns></returns>
		public string getFeuhiString()
		{
			return getSelriniaDigString(feuhi_);
		}
		/// <summary>
		/// 温度補正値を文字列表記で返します
		/// </summary>
		public string getTempCorrectValue()
		{
			return getSelriniaDigString(temp_correct_value);
		}
		/// <summary>
		/// パルス重み幅k(Pulse weight width)を文字列表記で返します
		/// </summary>
		public string getPulseWeightWidth()
		{
			return getSelriniaDigString(pulse_weight_);
		}

		public string getValueString(double val)
		{
			return getSelriniaDigString(val);
		}
		/// <summary>
		/// パルス出力セットアップの出力ユニットから時間幅を秒で返します
		/// </summary>
		/// <param name="flow_value_unit"></param>
		/// <returns></returns>
		public int getPulseTimeSpan(byte flow_value_unit)
		{
			int t = 0;
			// Groups unit codes by the number of seconds their rate refers to: 1, 60, 3600 or
			// 86400. Unknown codes default to 1 without any error.
			switch (flow_value_unit)
			{
				case 24:
				case 28:
				case 70:
				case 73:
					t=1;
					break;
				case 17:
				case 71:
				case 74:
				case 77:
				case 131:
					t=60;
					break;
				case 19:
				case 72:
				case 75:
				case 78:
				case 138:
					t=3600;
					break;
				case 29:
				case 76:
				case 79:
					t=86400;
					break;
				default:
					t=1;
					break;
					
			}
		
			return t;
		}
		/// <summary>
		/// パルス出力セットアップの出力ユニットから時間幅を秒で返します
		/// </summary>
		/// <returns></returns>
		public int getPulseTimeSpan()
		{
			return getPulseTimeSpan(flow_value_unit_);
		}
		/// <summary>
		/// PEuとどのラメータのペアをチェックする
		/// </summary>
		/// <param name="peu"></param>
		/// <param name="flow_value_unit"></param>
		/// <returns></returns>
		public bool checkPeuAndUnit(byte peu, byte flow_value_unit)
		{
			bool flg = false;
			// Accepts only the listed peu and unit pairs; any other peu, or a listed peu with an
			// unlisted unit, gives false. Each peu accepts at most one unit from each time-span
			// group of getPulseTimeSpan.
			if (peu == 41)
			{
				switch (flow_value_unit)
				{
					case 24:
					case 17:
					case 138:
						flg = true;
						break;
				}
			}
			else if (peu == 43)
			{
				switch (flow_value_unit)
				{
					case 28:
					case 131:
					case 19:
					case 29:
						flg = true;
						break;
				}
			}
			else if (peu == 60)
			{
				switch (flow_value_unit)
				{
					case 70:
					case 71:
					case 72:
						flg = true;
						break;
				}
			}
			else if (peu == 61)
			{
				switch (flow_value_unit)
				{
					case 73:
					case 74:
					case 75:
					case 76:
						flg = true;
						break;
				}
			}
			else if (peu == 62)
			{
				switch (flow_value_unit)
				{
					case 77:
					case 78:
					case 79:
						flg = true;
						break;
				}
			}
			return flg;
		}
		/// <summary>
		/// PEuとどのラメータのペアをチェックする
		/// </summary>
		/// <returns></returns>
		public bool checkPeuAndUnit()
		{
			return checkPeuAndUnit(peu_, flow_value_unit_);
		}
		/// <summary>
		/// パルス幅
		/// </summary>
		public string getPulseWidth()
		{
			// Scales the stored width by 1000 and rounds to a whole number, so a stored 0.05 shows
			// as "50".
			double width = pulse_width_.FLP2Double();
			return ToHalfAdjust(width*1000,0);
		}
		/// <summary>
		/// パルス下限値
		/// </summary>
		public string getPulseWeightLower()
		{
			// Lower limit of the pulse weight: 0.001 × (feuhi − feulo) × 2, divided by the time
			// span of the flow unit. Example: feuhi 3600, feulo 0 and a 3600-second span give
			// 0.001 × 7200 / 3600 = 0.002.
			double parse_weight_l = 0.001f * (feuhi_.FLP2Double()-feulo_.FLP2Double())*2 / getPulseTimeSpan();
			return getSelriniaDigString(parse_weight_l);
		}

		public decimal getAppropriatedPulseWidth(double pulse_wieght)
		{
			// Uses the stored feuhi_ and feulo_; in both overloads the time span comes from
			// flow_value_unit_.
			return getAppropriatedPulseWidth(pulse_wieght,feuhi_.FLP2Double(),feulo_.FLP2Double());
		}
			
		/// <summary>
		/// Computes weight × time span / (range × 2) and snaps it down to the largest of 0.1, 0.03,
		/// 0.01 or 0.001 that it strictly exceeds, or 0 when it does not exceed 0.001. Example:
		/// weight 0.002, span 3600 and range 100 give 7.2 / 200 = 0.036, so 0.03. Equal feuhi and
		/// feulo give infinity for a positive weight (0.1) or NaN for zero (0).
		/// </summary>
		public decimal getAppropriatedPulseWidth(double pulse_wieght, double feuhi, double feulo)
		{
			decimal result = 0;//適正パルス幅
			double work;
			//パルス重み幅*1単位時間当りの最大出力パルス数(2Hz)=適正パルス幅(sec)			
			//1単位時間当たり考慮 = パルス重み幅k単位/ 1Sec or 60Sec or 3600Sec or  86400Sec
			//sec単位にする→ パルス重み幅k単位 * 1Sec or 60Sec or 3600Sec or  86400Sec
			work = pulse_wieght * getPulseTimeSpan() / ((feuhi - feulo)* 2);

			if (work > 0.1)
			{
				result = (decimal)0.1;
			}
			else if (work > 0.03)
			{
				result = (decimal)0.03;
			}
			else if (work > 0.01)
			{
				result = (decimal)0.01;
			}
			else if (work > 0.001)
			{
				result = (decimal)0.001;
			}
			return result;
		}
		/// <summary>
		/// Decodes a reading frame of at least 16 bytes, each value stored as an exponent then two
		/// mantissa bytes: flow in bytes 1-3, differential pressure in 4-6, process pressure in
		/// 7-9, sensor temperature in 10-12 and flow temperature in 13-15. Byte 0 is not read.
		/// </summary>
		public bool getFiveValueDirect(byte[] data, out string flow_value, out string process_press,out string diff_press, out string flow_temp, out string sensor_temp)
		{
			bool ret = false;

			// All outputs are set to empty strings first, so a false return leaves them empty
			// rather than unassigned.
			flow_value = "";
			process_press = "";
			diff_press = "";
			flow_temp = "";
			sensor_temp = "";
			
			if (data == null)
			{
				return ret;
			}
			if (data.Length < 16)
			{
				return ret;
			}
			//フロー値
			Selrinia.Comm.Datalink.SFNComm.FLP flpFlow = new Selrinia.Comm.Datalink.SFNComm.FLP();
			flpFlow.exp = data[1];
			flpFlow.mant[0] = data[2];
			flpFlow.mant[1] = data[3];
			flow_value = getSelriniaDigString(flpFlow);

			//プロセス圧
			Selrinia.Comm.Datalink.SFNComm.FLP flpPV = new Selrinia.Comm.Datalink.SFNComm.FLP();
			flpPV.exp = data[7];
			flpPV.mant[0] = data[8];
			flpPV.mant[1] = data[9];
			// Process pressure is converted with the stored Unit_PP through getLRV_PP, which
			// handles the absolute and gage cases.
			process_press = getLRV_PP(flpPV.FLP2Double(), unit_PP_);
			//差圧
			Selrinia.Comm.Datalink.SFNComm.FLP flpDP = new Selrinia.Comm.Datalink.SFNComm.FLP();
			flpDP.exp = data[4];
			flpDP.mant[0] = data[5];
			flpDP.mant[1] = data[6];
			// Differential pressure always uses the coefficient of the unit named "kPa", whatever
			// Unit_DP holds.
			double doubleDP = flpDP.FLP2Double() * url_.FLP2Double() * getCoefficient("kPa");
			diff_press = getSelriniaDigString(doubleDP);

			//フロー温度
			Selrinia.Comm.Datalink.SFNComm.FLP flpFTemp = new Selrinia.Comm.Datalink.SFNComm.FLP();
			flpFTemp.exp = data[13];
			flpFTemp.mant[0] = data[14];
			flpFTemp.mant[1] = data[15];
			// Both temperatures go through getTemp with Unit_Temp, so Unit_Temp must be a valid
			// position or the list lookup throws. No pt_url scaling or 273.15 offset is applied
			// here.
			flow_temp = getTemp(unit_Temp_, System.Convert.ToSingle(flpFTemp.FLP2Double()));
			//センサー温度
			Selrinia.Comm.Datalink.SFNComm.FLP flpSTemp = new Selrinia.Comm.Datalink.SFNComm.FLP();
			flpSTemp.exp = data[10];
			flpSTemp.mant[0] = data[11];
			flpSTemp.mant[1] = data[12];
			sensor_temp = getTemp(unit_Temp_, System.Convert.ToSingle(flpSTemp.FLP2Double()));

			return true;
		}

		#endregion

		#region 点火温度メソッド
		/// <summary>
		/// 点火温度（-1999.9～1999.9）で表示可能な表記に変換
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public string getDisplayPT(double val)
		{
			string result = "";
			//表示値の計算
			double dblDispVal = Util.toHalfAdjust(val,1);
			// After rounding to one decimal, values outside ±1999.9 are replaced by
			// STEAMcubeConstant.OVER_FLOW. Non-negative values get a leading space, so " 25.0" and
			// "-25.0" have the same width.
			if(-1999.9 <= dblDispVal && 1999.9 >= dblDispVal)
			{
				result = dblDispVal.ToString("F1");
				//プラスなら先頭スペース
				if(dblDispVal >= 0)
				{
					result = " " + result;
				}
			}
			else
			{
				result = STEAMcubeConstant.OVER_FLOW;
			}
			return result;
		}
		#endregion

		#region DPカットオフフロー設定フローメソッド
		/// <summary>
		/// 差圧流量カットオフ値をbyte配列で返します
		/// </summary>
		/// <returns></returns>
		public byte[] makeDPCut(int DPflg,double DPvalue)
		{
			// Starts from a copy of the first four bytes of dp_cut_, so dp_cut_ must hold at least
			// four bytes or BlockCopy throws ArgumentException; all four are then overwritten.
			byte[] result =new byte[4];
			//配列にコピー
			System.Buffer.BlockCopy(dp_cut_, 0, result, 0, 4);

			//差圧オフ
			if (DPflg == 0)
			{
				// DPflg 0 stores flag 0 and any other value stores 1; the value bytes are written
				// the same way in both branches.
				result[0] = 0;				
				
				
				FLP fpm = new FLP();

				// The entered value is divided by url × DP coefficient to get the relative value
				// the device stores. getDpCutValue multiplies by the same product, so 50 with url
				// 100 and coefficient 1 is stored as 0.5 and read back as 50.
				double wVal = DPvalue / (this.url.FLP2Double()*getCoefficient());
				fpm.Double2FLP(wVal);
				result[1] = fpm.exp;
				result[2] = fpm.mant[0];
				result[3] = fpm.mant[1];
			}
			else
			{
				result[0] = 1;
				FLP fpm = new FLP();

				double wVal =DPvalue / (this.url.FLP2Double()*getCoefficient());
				fpm.Double2FLP(wVal);
				result[1] = fpm.exp;
				result[2] = fpm.mant[0];
				result[3] = fpm.mant[1];
			}
			return result;
		}
		/// <summary>
		/// 微小流量カットキャンセルbyte配列で返します
		/// </summary>
		/// <returns></returns>
		public byte[] makeLowFlow(double LFvalue)
		{
			// Copies all eight bytes of lowflow_cut_ and replaces only bytes 1-3, so the other
			// bytes go back as they were read. The value is divided by 100 before encoding, so 5
			// becomes 0.05.
			byte[] result =new byte[8];
			//配列にコピー
			System.Buffer.BlockCopy(lowflow_cut_, 0, result, 0, 8);

			FLP fpm = new FLP();

			double wVal = LFvalue / 100;
			fpm.Double2FLP(wVal);
			result[1] = fpm.exp;
			result[2] = fpm.mant[0];
			result[3] = fpm.mant[1];
			
			return result;
		}

		/// <summary>
		/// FS_DIRのComboBoxIndex位置を取得
		/// </summary>
		/// <returns></returns>
		public int getFSDirIndex()
		{
			// Maps the mt bits and the type_range bit to a combo position. mt 1 gives 0, and mt 0
			// gives 1 when the range bit is 0 and 2 when it is 1. mt 2 or 3 gives -1.
			int idx = -1;
			int val1 = this.getMt_NB();
			int val2 = this.getTypeRange_FS();
			if (val1 == 0)
			{
				//Meditトランスミッター
				if (val2 == 0)
				{
					//DANユニット
					idx = 1;
				}
				else if (val2 == 1)
				{
					//FSユニット
					idx = 2;
				}
			}
			else if (val1 == 1)
			{
				//アナログトランスミッター
				idx = 0;
			}
			return idx;
		}

		

		/// <summary>
		/// 最大流量URL（積算単位）
		/// </summary>
		/// <returns></returns>
		public int getFlowRateURL(double ppInput)
		{
			
			int valResult= 0;//戻り値変数
			double flowRateURL = 0.0;//流量URL値
			double denominator = 0.0;//分母
			// Looks up the total and rate unit entries by code; if either code is missing from its
			// list, the calculation is skipped and the method returns 0.
			UnitInfo totalItem = getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL,(int)this.flow_total_unit);
			UnitInfo valueItem = getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE,(int)this.flow_value_unit);
			

			if (totalItem != null && valueItem != null)
			{
				valResult = (int)totalItem.multiplier;
					denominator = valueItem.coefficient;
				

				// STEAMcubeFlowCalc receives the detector coefficients, the DP url, the PP url and
				// the entered process pressure, converted to the relative scale with the stored
				// Unit_PP.
				STEAMcubeFlowCalc stFlowCalc = new STEAMcubeFlowCalc(
					getFlowcoef_D(),
					getFlowcoef_d(),
					getCfactor(),
					this.url.FLP2Double(),
					this.pp_url.FLP2Double(),
					getValueInputPP(ppInput,Unit_PP));				

				// The total unit's multiplier is passed to the calculation, and the flow at 100 is
				// scaled by the rate unit's coefficient; the result is then raised by 6% and
				// rounded to a whole number.
				flowRateURL = stFlowCalc.getFlowRateURL(valResult,100) *denominator;
				//1.06掛ける
				flowRateURL = flowRateURL * 1.06;
			}

			// ToHalfAdjust formats with no decimals, so int.Parse gets a whole-number string. A
			// result beyond the int range makes int.Parse throw OverflowException.
			return int.Parse(ToHalfAdjust(flowRateURL,0));
		}

		/// <summary>
		/// Dpカットオフポイントを計算(%)を返す
		/// </summary>
		/// <param name="ppInput">プロセス圧</param>
		/// <param name="dpCutoff">Dp値</param>
		/// <returns>計算結果</returns>
		public string getDPCutoffPoint(double ppInput, double dpCutoff)
		{
			
			int valResult= 0;//戻り値変数
			double flowRateURL = 0.0;//流量URL値
			double cutoff = 0.0;//流量URL値
			double result = 0.0;//割り算の結果
			double denominator = 0.0;//分母
			UnitInfo totalItem = getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL,(int)this.flow_total_unit);
			UnitInfo valueItem = getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE,(int)this.flow_value_unit);

			if (totalItem != null && valueItem != null)
			{
				valResult = (int)totalItem.multiplier;
				denominator = valueItem.coefficient;
				
				STEAMcubeFlowCalc stFlowCalc = new STEAMcubeFlowCalc(
					getFlowcoef_D(),
					getFlowcoef_d(),
					getCfactor(),
					this.url.FLP2Double(),
					this.pp_url.FLP2Double(),
					getValueInputPP(ppInput,Unit_PP));

				flowRateURL = stFlowCalc.getFlowRateURL(valResult,100) *denominator;

				cutoff = stFlowCalc.getFlowRateURL(valResult,dpCutoff) *denominator;

				// Unless flowRateURL is 0 (which gives NaN), its two factors cancel, so the result
				// is the cutoff flow divided by (feuhi − feulo), as a percentage rounded up by
				// RoundUp. If a unit code is missing, result stays 0 and "0" is returned.
				result = ((cutoff / flowRateURL) * (flowRateURL / (feuhi_.FLP2Double()-feulo_.FLP2Double()))) * 100;
			}
			return RoundUp(result,0);
		}

		#endregion

		#region SteamTempフローメソッド 
		/// <summary>
		/// データからステータスを取得する
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public float getSteamTemp(byte[] data)
		{
			FLP flp = new FLP();
			// Reads the same bytes 13-15 that getFiveValueDirect uses for flow temperature and
			// returns the raw value with no unit conversion. data must hold at least 16 bytes or
			// the index throws.
			flp.exp = data[13];
			flp.mant[0] = data[14];
			flp.mant[1] = data[15];
			
			return (float)flp.FLP2Double();
		}
		/// <summary>
		/// 差圧測定値DUSR_DISPLAYをプロトコル用構造体に変換
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public double getValueInputDP(double dt) {
			// Inverse of getInput_DP: divides by url and the same fixed factor, so 24.908891 with
			// url 100 gives 1.
			return dt / (this.url.FLP2Double() * 0.24908891);
		}

		/// <summary>
		/// プロセス圧測定値 PPを複数単位対応に変換して返す
		/// </summary>
		/// <param name="dt">プロセス圧測定値（発信器用値）</param>
		/// <param name="unit">単位</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public double getValueInputPP(double dt, int unit)
		{
			// Converts an engineering value back to the relative scale. Absolute units use dt /
			// (pp_url × coefficient), and gage units use (dt / coefficient + GAGE_VALUE) / pp_url.
			// Example (absolute): 500 with pp_url 1000 and coefficient 1 gives 0.5, which
			// getLRV_PP(0.5, 0) turns back into 500. The branch follows the unit argument, and
			// pp_url comes from the session form's database.
			double result =0;

			SessionContext session = app_.getSession();
			FormBase frm = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			STEAMcubeDatabase db = (STEAMcubeDatabase)frm.ComStack.db;

			FLP flp = new FLP();

			//単位がkPa,bara,kgf/cm2以外はgageで判定
			if(unit < 2)
			{
				//ABS単位
				result = (dt) / (db.pp_url.FLP2Double() * getPPCoefficient(unit));
			}
			else
			{
				//GAGE単位
				result = ( dt / getPPCoefficient(unit) + STEAMcubeConstant.GAGE_VALUE) / db.pp_url.FLP2Double();
			}

			return result;
		}
		/// <summary>
		/// 点火温度測定値PTを複数単位対応に変換して返す
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="unit"></param>
		/// <returns></returns>
		public double getValueInputTemp(double dt, int unit)
		{
			// Uses this instance's pt_url_ and no 273.15 term. getValue_LRVTemp, by contrast, adds
			// 273.15 and reads pt_url from the session form's database.
			return (dt - getTempRevision(unit)) / getTempCoefficient(unit) / this.pt_url_.FLP2Double();
		}
		/// <summary>
		/// プロセス圧測定値 LRVを複数単位対応に変換して返す
		/// </summary>
		/// <param name="unit">単位</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public string getLRV_PP(int unit)
		{
			string result = "";
			FLP flp = new FLP();
			// The absolute branch scales the relative LRV by pp_url and the coefficient; the gage
			// branch subtracts GAGE_VALUE in the base unit first. The branch follows the unit
			// argument.
			if(unit < 2)
			{
				//ABS単位
				result = flp.Convert2SFNString((this.pp_lrv.FLP2Double()) * this.pp_url.FLP2Double() * getPPCoefficient(unit));
			}
			else
			{
				//GAGE単位
				result = flp.Convert2SFNString((this.pp_lrv.FLP2Double() * this.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE ) * getPPCoefficient(unit));
			}
			return result;
		}
		/// <summary>
		/// プロセス圧測定値　LRV（指定値）を複数単位対応に変換して返す
		/// </summary>
		/// <param name="unit">単位（引数で受け取る）</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public string getLRV_PP(double lrv, int unit)
		{
			string result = "";
			FLP flp = new FLP();
			// Same as getLRV_PP(int) with a relative value supplied by the caller;
			// getFiveValueDirect uses it to show a live process pressure.
			if(unit < 2)
			{
				//ABS単位
				result = flp.Convert2SFNString(lrv * this.pp_url.FLP2Double() * getPPCoefficient(unit));
			}
			else
			{
				//GAGE単位
				result = flp.Convert2SFNString((lrv * this.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE ) * getPPCoefficient(unit));
			}
			return result;
		}
		/// <summary>
		/// プロセス圧測定値 URVを複数単位対応に変換して返す
		/// </summary>
		/// <param name="unit">単位</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public string getURV_PP(int unit)
		{
			string result = "";
			FLP flp = new FLP();
			// The URV is pp_lrv + pp_span, scaled the same way as the LRV.
			if(unit < 2)
			{
				//ABS単位
				result = flp.Convert2SFNString((this.pp_lrv.FLP2Double() + this.pp_span.FLP2Double()) * this.pp_url.FLP2Double() * getPPCoefficient(unit));
			}
			else
			{
				//GAGE単位
				result = flp.Convert2SFNString(((this.pp_lrv.FLP2Double() + this.pp_span.FLP2Double()) * this.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE) * getPPCoefficient(unit));
			}
			return result;
		}
		/// <summary>
		/// プロセス圧測定値 URVを複数単位対応に変換して返す
		/// </summary>
		/// <param name="unit">単位（引数で受け取る）</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public string getURV_PP(double lrv, int unit)
		{
			string result = "";
			FLP flp = new FLP();
			// The caller supplies a relative LRV, so a URV can be shown for an LRV that has not
			// been written yet; the span is still the stored pp_span.
			if(unit < 2)
			{
				//ABS単位
				result = flp.Convert2SFNString((lrv + this.pp_span.FLP2Double()) * this.pp_url.FLP2Double() * getPPCoefficient(unit));
			}
			else
			{
				//GAGE単位
				result = flp.Convert2SFNString(((lrv + this.pp_span.FLP2Double()) * this.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE) * getPPCoefficient(unit));
			}
			return result;
		}
		/// <summary>
		/// プロセス圧測定値LRVを複数単位対応に変換して返す
		/// </summary>
		/// <param name="dt">入力値</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public double getValue_LRVPP(int unit, double dt)
		{
			double result = 0;

			// Inverse of getLRV_PP for the same unit. Absolute units divide by pp_url ×
			// coefficient; gage units divide by the coefficient, add GAGE_VALUE, then divide by
			// pp_url.
			if(unit < 2)
			{
				//ABS単位
				result = dt / (this.pp_url.FLP2Double() * getPPCoefficient(unit));
			}
			else
			{
				//GAGE単位
				result = (dt / getPPCoefficient(unit) + STEAMcubeConstant.GAGE_VALUE) / this.pp_url.FLP2Double();
			}

			return result;
		}

		/// <summary>
		/// プロセス圧測定値SPANを複数単位対応に変換して返す
		/// </summary>
		/// <param name="unit">単位</param>
		/// <param name="dt">入力値</param>
		/// <param name="wlrv">PP LRV値</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public double getValue_SPANPP(int unit, double dt, double wlrv)
		{
			double result = 0;
			// dt is the entered URV in engineering units, while wlrv is already relative, so only
			// dt is converted before the subtraction. Example (absolute): dt 800, pp_url 1000,
			// coefficient 1 and wlrv 0.2 give 0.8 − 0.2 = 0.6.
			if(unit < 2)
			{
				//ABS単位
				result = dt / (this.pp_url.FLP2Double() * getPPCoefficient(unit)) - wlrv;
			}
			else
			{
				//GAGE単位
				result = (dt / getPPCoefficient(unit) + STEAMcubeConstant.GAGE_VALUE) / this.pp_url.FLP2Double() - wlrv;
			}

			return result;
		}

		/// <summary>
		/// プロセス圧測定値 LRVを複数単位対応に変換して返す
		/// </summary>
		/// <param name="unit">単位</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public double getLRVPPDoulbe(int unit)
		{
			double result = 0;
			// The absolute or gage branch follows the stored Unit_PP, while the coefficient uses
			// the unit argument.
			if(Unit_PP < 2)
			{
				//ABS単位
				result = (this.pp_lrv.FLP2Double()) * this.pp_url.FLP2Double() * getPPCoefficient(unit);
			}
			else
			{
				//GAGE単位
				result = (this.pp_lrv.FLP2Double() * this.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE ) * getPPCoefficient(unit);
			}
			return result;
		}
		/// <summary>
		/// プロセス圧測定値 URVを複数単位対応に変換して返す
		/// </summary>
		/// <param name="unit">単位</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public double getURVPPDouble(int unit)
		{
			double result = 0;
			if(Unit_PP < 2)
			{
				//ABS単位
				result = ((this.pp_lrv.FLP2Double() + this.pp_span.FLP2Double()) * this.pp_url.FLP2Double()) * getPPCoefficient(unit);
			}
			else
			{
				//GAGE単位
				result = ((this.pp_lrv.FLP2Double() + this.pp_span.FLP2Double()) * this.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE) * getPPCoefficient(unit);
			}
			return result;
		}
		/// <summary>
		/// プロセス圧測定値 URLを複数単位対応に変換して返す
		/// </summary>
		/// <param name="unit">単位</param>
		/// <returns>プロセス圧測定値（複数単位対応値）</returns>
		public double getURLPPDoule(int unit)
		{
			double result = 0;
			// Upper range limit in engineering units; for gage units GAGE_VALUE is subtracted from
			// pp_url first.
			if(Unit_PP < 2)
			{
				//ABS単位
				result = (this.pp_url.FLP2Double()) * getPPCoefficient(unit);
			}
			else
			{
				//GAGE単位
				result = (this.pp_url.FLP2Double()  - STEAMcubeConstant.GAGE_VALUE) * getPPCoefficient(unit);
			}
			return result;
		}
		/// <summary>
		/// 点火温度測定値 LRVを定値出力に変換して返す
		/// </summary>
		/// <returns>点火温度測定値（定値）</returns>
		public string getLRV_Temp(int unit)
		{
			//点火温度はTemp_unitをETU準拠関数により工学単位に変換
			//温度は表示に負数対応させるため-273.15＝0下限を撥ね除けて表示
			string result = "";

			// pt_url is read from the session form's database, while pt_lrv comes from this
			// instance.
			SessionContext session = app_.getSession();
			FormBase frm = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			STEAMcubeDatabase db = (STEAMcubeDatabase)frm.ComStack.db;

			// Same temperature map as getInput_Temp, applied to the stored relative LRV;
			// getDisplayPT replaces out-of-range results with the overflow marker.
			double wTemp = ((this.pt_lrv.FLP2Double()) * db.pt_url.FLP2Double() * getTempCoefficient(unit) + getTempRevision(unit) - 273.15);
			result = getDisplayPT(wTemp);

			return result;
		}


		/// <summary>
		/// 点火温度測定値 LRVを定値出力に変換して返す（LRVを直接指定）
		/// </summary>
		/// <returns>点火温度測定値（定値）</returns>
		public string getLRV_Temp(double pt_lrv, int unit)
		{	//点火温度はTemp_unitをETU準拠関数により工学単位に変換
			//温度は表示に負数対応させるため-273.15＝0下限を撥ね除けて表示
			string result = "";

			SessionContext session = app_.getSession();
			FormBase frm = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			STEAMcubeDatabase db = (STEAMcubeDatabase)frm.ComStack.db;

			// Same as getLRV_Temp(int) with a relative LRV supplied by the caller.
			double wTemp = ((pt_lrv) * db.pt_url.FLP2Double() * getTempCoefficient(unit) + getTempRevision(unit) - 273.15);
			result = getDisplayPT(wTemp);

			return result;
		}

		/// <summary>
		/// 点火温度測定値 URVを定値出力に変換して返す
		/// </summary>
		/// <returns>点火温度測定値（定値）</returns>
		public string getURV_Temp(int unit)
		{	//点火温度はTemp_unitをETU準拠関数により工学単位に変換
			//温度は表示に負数対応させるため-273.15＝0下限を撥ね除けて表示
			string result = "";

			SessionContext session = app_.getSession();
			FormBase frm = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			STEAMcubeDatabase db = (STEAMcubeDatabase)frm.ComStack.db;

			// The URV uses pt_lrv + pt_span before the same temperature map.
			double wTemp = ((this.pt_lrv.FLP2Double() + this.pt_span.FLP2Double()) * db.pt_url.FLP2Double() * getTempCoefficient(unit) + getTempRevision(unit) - 273.15);
			result = getDisplayPT(wTemp);

			return result;		
		}
		/// <summary>
		/// 点火温度測定値 URVを定値出力に変換して返す（LRVを直接指定）
		/// </summary>
		/// <returns>点火温度測定値（定値）</returns>
		public string getURV_Temp(double pt_lrv, int unit)
		{	//点火温度はTemp_unitをETU準拠関数により工学単位に変換
			//温度は表示に負数対応させるため-273.15＝0下限を撥ね除けて表示
			string result = "";

			SessionContext session = app_.getSession();
			FormBase frm = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			STEAMcubeDatabase db = (STEAMcubeDatabase)frm.ComStack.db;

			double wTemp = ((pt_lrv + this.pt_span.FLP2Double()) * db.pt_url.FLP2Double() * getTempCoefficient(unit) + getTempRevision(unit) - 273.15);
			result = getDisplayPT(wTemp);

			return result;
		}

		/// <summary>
		/// 点火温度測定値 LRVを定値出力に変換して返す
		/// </summary>
		/// <returns>点火温度測定値（定値）</returns>
		public double getValue_LRVTemp(int unit, double dt)
		{
			SessionContext session = app_.getSession();
			FormBase frm = (FormBase)session.getAttribute(Constant.SESSION_ACTION);
			STEAMcubeDatabase db = (STEAMcubeDatabase)frm.ComStack.db;
			
			double result = 0;

			// Inverse of the display map: adds 273.15 back, removes the revision, then divides by
			// the coefficient and pt_url. Example: 26.9 with revision 0.05, coefficient 1 and
			// pt_url 600 gives (26.9 − 0.05 + 273.15) / 600 = 0.5.
			result = ( dt - getTempRevision(unit) + 273.15) / getTempCoefficient(unit) / db.pt_url.FLP2Double();

			return result;
		}
		/// <summary>
		/// 点火温度測定値 SPANを定値出力に変換して返す
		/// </summary>
		public double getValue_SPANTemp(int unit, double urv, double lrv)
		{
			// The revision and the 273.15 offset cancel in urv − lrv, so only the coefficient and
			// pt_url divide the difference: 300 − 0 with coefficient 1 and pt_url 600 gives 0.5.
			return ((urv - lrv) / (getTempCoefficient(unit) * this.pt_url.FLP2Double()));
		}
		/// <summary>
		/// 点火温度測定値（定値）LRVを返す
		/// </summary>
		/// <returns>点火温度測定値（定値）</returns>
		public double getLRVTempDouble(int unit)
		{
			double result = 0;
			 // Numeric form of getLRV_Temp(int), except that pt_url comes from this instance and
			 // the value is neither rounded nor range-checked.
			 result =  this.pt_lrv.FLP2Double() * this.pt_url.FLP2Double() * getTempCoefficient(unit) + getTempRevision(unit) - 273.15;
			return result;
		}
		
		/// <summary>
		/// 点火温度測定値（定値）URVを返す
		/// </summary>
		/// <returns>点火温度測定値（定値）</returns>
		public double getURVTempDouble(int unit)
		{
			double result = 0;
			result = (this.pt_lrv.FLP2Double() + this.pt_span.FLP2Double()) * this.pt_url.FLP2Double() * getTempCoefficient(unit) + getTempRevision(unit) - 273.15;
			return result;
		}

		/// <summary>
		/// 1.5倍したLRVを返す
		/// </summary>
		/// <returns></returns>
		public string getUpperPP_LRV()
		{
			// Gives 1.5 times the process-pressure URL in the stored unit. Absolute units use
			// pp_url × 1.5 × coefficient, and gage units use (pp_url × 1.5 − GAGE_VALUE) ×
			// coefficient. Example (absolute): pp_url 1000 and coefficient 1 give 1500.
			double lrv = 0;
			int unit = Unit_PP;
			if(unit < 2)
			{
				//ABS単位
				lrv = this.pp_url.FLP2Double() * getPPCoefficient(unit) * 1.5;
			}
			else
			{
				//GAGE単位
				lrv = (this.pp_url.FLP2Double() * 1.5 - STEAMcubeConstant.GAGE_VALUE) * getPPCoefficient(unit);
			}
			return getValueString(lrv);
		}
		/// <summary>
		/// LRVに1.5を足し算したURVを返す
		/// </summary>
		/// <param name="pp_lrv"></param>
		/// <returns></returns>
		public string getUpperPP_URV(double pp_lrv)
		{
			int unit = Unit_PP;
			double gage = 0;
			double urv = 0;
			if(unit >= 2)
			{
				//GAGE単位
				gage = STEAMcubeConstant.GAGE_VALUE;
			}

			// pp_lrv is relative, so pp_url × (pp_lrv + 1.5) is the base-unit value 1.5 URLs above
			// the LRV; gage units subtract GAGE_VALUE before the coefficient. Example (absolute):
			// pp_url 1000, pp_lrv 0.2 and coefficient 1 give 1700.
			urv = (this.pp_url.FLP2Double() * (pp_lrv + 1.5) - gage ) * getPPCoefficient(unit);

			return getValueString(urv);
		}
		#endregion
	}
}
