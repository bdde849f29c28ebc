/*
 * Builds the string choice lists for the function settings screen, keyed by a hardware code given
 * at construction and by resource strings. Each public getter dispatches on code_ 0, 2 or 1 to a
 * private table and returns null for any other code. The lists cascade: the chosen range feeds
 * getBuitinCombData, range and builtin feed the status input list, and all three are passed to the
 * status output list. Matching uses exact equality with the resource text, so callers must pass
 * items taken from the earlier lists.
 */
using System;
using System.Resources;

namespace Selrinia.MAGNEW.form
{
	public class MAGNEWFunctionConfData
	{
		private ResourceManager rm_ = null;			//リソースマネージャ
		/// <summary>
		/// code_ selects the table set for every getter; any value other than 0, 1 or 2 makes every
		/// public getter return null.
		/// </summary>
		private int code_ = 0;
		/// <summary>
		/// This constructor leaves rm_ null, and every getter calls rm_.GetString, so the getters
		/// need the two-argument constructor.
		/// </summary>
		public MAGNEWFunctionConfData()
		{
		}
		public MAGNEWFunctionConfData(ResourceManager rm,int code)
		{
			rm_ = rm;
			code_ = code;
		}

		/// <summary>
		/// Code 0 gives five ranges, keys 30040 to 30044. Code 2 gives the subset 30040, 30042 and
		/// 30044, and code 1 gives the subset 30040, 30041 and 30043.
		/// </summary>
		public string[] getRangeCombData()
		{
			string[] ret = null;
			if(code_ == 0) {
				ret = new string[]{
					rm_.GetString("30040"),
					rm_.GetString("30041"),
					rm_.GetString("30042"),
					rm_.GetString("30043"),
					rm_.GetString("30044")};
			}else if(code_ == 2) {
				ret = new string[]{
					rm_.GetString("30040"),
					rm_.GetString("30042"),
					rm_.GetString("30044")};
			}else if(code_ == 1) {
				ret = new string[]{
					rm_.GetString("30040"),
					rm_.GetString("30041"),
					rm_.GetString("30043")};
			}

			return ret;
		}

		/// <summary>
		/// Each private table covers exactly the ranges that its code offers in getRangeCombData; a
		/// range outside them yields null.
		/// </summary>
		public string[] getBuitinCombData(string range)
		{
			string[] ret = null;
			if(code_ == 0) {
				ret = getDiDoBuitinData(range);
			}else if(code_ == 2) {
				ret = getDiDiBuitinData(range);
			}else if(code_ == 1) {
				ret = getDoDoBuitinData(range);
			}
			return ret;
		}
		/// <summary>
		/// For code 0, every range offers 30229. 30230 is also offered under 30040, 30042 and
		/// 30044, and 30231 under 30043 and 30044.
		/// </summary>
		private string[] getDiDoBuitinData(string range)
		{
			string[] ret = null;
			if(range.Equals(rm_.GetString("30040"))) {
				ret = new string[]{
					rm_.GetString("30229"),
					rm_.GetString("30230")};
			}else if(range.Equals(rm_.GetString("30041"))) {
				ret = new string[]{
					rm_.GetString("30229")};
			}else if(range.Equals(rm_.GetString("30042"))) {
				ret = new string[]{
					rm_.GetString("30229"),
					rm_.GetString("30230")};
			}else if(range.Equals(rm_.GetString("30043"))) {
				ret = new string[]{
					rm_.GetString("30229"),
					rm_.GetString("30231")};
			}else if(range.Equals(rm_.GetString("30044"))) {
				ret = new string[]{
					rm_.GetString("30229"),					
					rm_.GetString("30230"),
					rm_.GetString("30231")};
			}
			return ret;
		}
		/// <summary>
		/// For code 2, every range offers only 30229, with 30231 added under range 30044.
		/// </summary>
		private string[] getDiDiBuitinData(string range)
		{
			string[] ret = null;
			if(range.Equals(rm_.GetString("30040"))) {
				ret = new string[]{
					rm_.GetString("30229")};
			}else if(range.Equals(rm_.GetString("30042"))) {
				ret = new string[]{
					rm_.GetString("30229")};
			}else if(range.Equals(rm_.GetString("30044"))) {
				ret = new string[]{
					rm_.GetString("30229"),
					rm_.GetString("30231")};
			}
			return ret;
		}
		/// <summary>
		/// For code 1, every range offers 30229 and 30230, with 30231 added under range 30043.
		/// </summary>
		private string[] getDoDoBuitinData(string range)
		{
			string[] ret = null;
			if(range.Equals(rm_.GetString("30040"))) {
				ret = new string[]{
					rm_.GetString("30229"),
					rm_.GetString("30230")};
			}else if(range.Equals(rm_.GetString("30041"))) {
				ret = new string[]{
					rm_.GetString("30229"),					
					rm_.GetString("30230")};
			}else if(range.Equals(rm_.GetString("30043"))) {
				ret = new string[]{
					rm_.GetString("30229"),					
					rm_.GetString("30230"),
					rm_.GetString("30231")};
			}
			return ret;
		}

		/// <summary>
		/// Input choices depend on the range; only the code 0 table also checks the builtin, and
		/// only under range 30040.
		/// </summary>
		public string[] getStatusInputCombData(string range,string buitin)
		{
			string[] ret = null;
			if(code_ == 0) {
				ret = getDiDoStatusInputData(range,buitin);
			}else if(code_ == 2) {
				ret = getDiDiStatusInputData(range,buitin);
			}else if(code_ == 1) {
				ret = getDoDoStatusInputData(range,buitin);
			}
			return ret;
		}

		private string[] getDiDoStatusInputData(string range,string buitin)
		{
			string[] ret = null;
			// Under range 30040, builtin 30230 removes 30236 from the four inputs that are offered
			// otherwise.
			if(range.Equals(rm_.GetString("30040"))) {
				if(buitin.Equals(rm_.GetString("30230"))) {		//Remote I/O
					ret = new string[]{
						rm_.GetString("30232"),
						rm_.GetString("30233"),
						rm_.GetString("30234")};
				}else{												//Remote I/O Off
					ret = new string[]{
						rm_.GetString("30232"),
						rm_.GetString("30233"),
						rm_.GetString("30234"),
						rm_.GetString("30236")};
				}
			}else if(range.Equals(rm_.GetString("30041"))) {
				ret = new string[]{
					rm_.GetString("30232"),
					rm_.GetString("30233"),
					rm_.GetString("30234"),
					rm_.GetString("30236")};
			}else if(range.Equals(rm_.GetString("30042"))) {
				// Ranges 30042 and 30044 offer the single input 30235 whatever the builtin is.
				ret = new string[]{
					rm_.GetString("30235")};
			}else if(range.Equals(rm_.GetString("30043"))) {
				ret = new string[]{
					rm_.GetString("30232"),
					rm_.GetString("30233"),
					rm_.GetString("30234"),
					rm_.GetString("30236")};
			}else if(range.Equals(rm_.GetString("30044"))) {
				ret = new string[]{
					rm_.GetString("30235")};
			}
			return ret;
		}
		/// <summary>
		/// The code 2 table ignores the builtin. Range 30040 offers seven inputs, and ranges 30042
		/// and 30044 offer the same four.
		/// </summary>
		private string[] getDiDiStatusInputData(string range,string buitin)
		{
			string[] ret = null;
			if(range.Equals(rm_.GetString("30040"))) {
				ret = new string[]{
					rm_.GetString("30232"),
					rm_.GetString("30233"),
					rm_.GetString("30234"),
					rm_.GetString("30236"),
					rm_.GetString("30237"),
					rm_.GetString("30239"),
					rm_.GetString("30241")};
			}else if(range.Equals(rm_.GetString("30042"))) {
				ret = new string[]{
					rm_.GetString("30235"),					
					rm_.GetString("30238"),
					rm_.GetString("30240"),
					rm_.GetString("30242")};
			}else if(range.Equals(rm_.GetString("30044"))) {
				ret = new string[]{
					rm_.GetString("30235"),
					rm_.GetString("30238"),
					rm_.GetString("30240"),
					rm_.GetString("30242")};
			}
			return ret;
		}
		/// <summary>
		/// Code 1 always offers the single input 30232, whatever the range and builtin.
		/// </summary>
		private string[] getDoDoStatusInputData(string range,string buitin)
		{
			string[] ret = new string[]{
				rm_.GetString("30232")};
			return ret;
		}

		/// <summary>
		/// The input argument is passed to every table, but none of them reads it, so output
		/// choices depend only on the range and the builtin.
		/// </summary>
		public string[] getStatusOutputCombData(string range,string buitin,string input)
		{
			string[] ret = null;
			if(code_ == 0) {
				ret = getDiDoStatusOutputData(range,buitin,input);
			}else if(code_ == 2) {
				ret = getDiDiStatusOutputData(range,buitin,input);
			}else if(code_ == 1) {
				ret = getDoDoStatusOutputData(range,buitin,input);
			}
			return ret;
		}
		private string[] getDiDoStatusOutputData(string range,string buitin,string input)
		{
			string[] ret = null;
			// Under ranges 30040, 30042 and 30044, builtin 30230 restricts the output to the
			// single item 30246. Ranges 30041 and 30043 always give 30245.
			if(range.Equals(rm_.GetString("30040"))) {
				if(buitin.Equals(rm_.GetString("30230"))) {		//Remote I/O
					ret = new string[]{rm_.GetString("30246")};
				}else{												//Remote I/O Off
					ret = new string[]{
						rm_.GetString("30243"),
						rm_.GetString("30244"),						
						rm_.GetString("30247"),
						rm_.GetString("30248"),
						rm_.GetString("30249")};
				}
			}else if(range.Equals(rm_.GetString("30041"))) {
				ret = new string[]{rm_.GetString("30245")};
			}else if(range.Equals(rm_.GetString("30042"))) {
				if(buitin.Equals(rm_.GetString("30230"))) {		//Remote I/O
					ret = new string[]{rm_.GetString("30246")};
				}else{												//Remote I/O Off
					ret = new string[]{
						rm_.GetString("30243"),
						rm_.GetString("30244"),
						rm_.GetString("30245"),
						rm_.GetString("30247"),
						rm_.GetString("30248"),
						rm_.GetString("30249")};
				}
			}else if(range.Equals(rm_.GetString("30043"))) {
				ret = new string[]{rm_.GetString("30245")};
			}else if(range.Equals(rm_.GetString("30044"))) {
				// Under range 30044, a builtin other than keys 30229, 30230 and 30231 leaves ret
				// null.
				if(buitin.Equals(rm_.GetString("30229"))) {	//NONE
					ret = new string[]{
						rm_.GetString("30243"),
						rm_.GetString("30244"),
						rm_.GetString("30245"),
						rm_.GetString("30247"),
						rm_.GetString("30248"),
						rm_.GetString("30249")};
				}else if(buitin.Equals(rm_.GetString("30230"))) {		//Remote I/O
					ret = new string[]{rm_.GetString("30246")};
				}else if(buitin.Equals(rm_.GetString("30231"))) {	//Remote I/O 3:1
					ret = new string[]{
						rm_.GetString("30243"),
						rm_.GetString("30244"),
						rm_.GetString("30245"),
						rm_.GetString("30247"),
						rm_.GetString("30248"),
						rm_.GetString("30249")};
				}
			}
			return ret;
		}
		/// <summary>
		/// Code 2 offers the single output 30243, whatever the range, builtin and input.
		/// </summary>
		private string[] getDiDiStatusOutputData(string range,string buitin,string input)
		{
			string[] ret = new string[]{
				rm_.GetString("30243")
			};
			return ret;
		}
		private string[] getDoDoStatusOutputData(string range,string buitin,string input)
		{
			string[] ret = null;
			// For code 1, builtin 30230 gets its own short list under each range. Any other
			// builtin gets the longer list: nine items under 30040, and six under 30041 and 30043.
			if(range.Equals(rm_.GetString("30040"))) {
				if(buitin.Equals(rm_.GetString("30230"))) {		//Remote I/O
					ret = new string[]{
						rm_.GetString("30246"),
						rm_.GetString("30256"),
						rm_.GetString("30258"),
						rm_.GetString("30259"),
						rm_.GetString("30260")};
				}else{
					ret = new string[]{
						rm_.GetString("30243"),
						rm_.GetString("30244"),
						rm_.GetString("30247"),
						rm_.GetString("30248"),
						rm_.GetString("30249"),
						rm_.GetString("30257"),
						rm_.GetString("30261"),
						rm_.GetString("30262"),
						rm_.GetString("30263")};
				}
			}else if(range.Equals(rm_.GetString("30041"))) {
				if(buitin.Equals(rm_.GetString("30230"))) {		//Remote I/O
					ret = new string[]{
						rm_.GetString("30254")};
				}else{
					ret = new string[]{
						rm_.GetString("30245"),
						rm_.GetString("30250"),
						rm_.GetString("30251"),
						rm_.GetString("30252"),
						rm_.GetString("30253"),
						rm_.GetString("30255")};
				}
			}else if(range.Equals(rm_.GetString("30043"))) {
				if(buitin.Equals(rm_.GetString("30230"))) {		//Remote I/O
					ret = new string[]{
						rm_.GetString("30254")};
				}else{
					ret = new string[]{
						rm_.GetString("30245"),
						rm_.GetString("30250"),
						rm_.GetString("30251"),
						rm_.GetString("30252"),
						rm_.GetString("30253"),
						rm_.GetString("30255")};
				}
			}
			return ret;
		}
	}
}
