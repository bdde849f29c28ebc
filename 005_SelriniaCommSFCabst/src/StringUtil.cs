/*
 * Text helpers whose encoding depends on the language system parameter: Shift_JIS (code page 932)
 * when it equals the Japanese code, UTF-8 (65001) otherwise. encode and GetByteCount give the byte
 * lengths that the log viewer uses for its 35-byte wrapping. GetSelectByteString shortens text to
 * fit a byte limit, and the two tokenizers split text into width-limited pieces. formatString and
 * checkOverFlow prepare numbers for display. Without the system parameter table, encode returns
 * null and GetByteCount returns 0.
 */
using System;
using System.Collections;
using System.Text;

namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// SctringUtil の概要の説明です。
	/// </summary>
	public class StringUtil
	{
		public StringUtil() {}

		/// <summary>
		/// リソース設定の言語に対応したエンコードを取得します。
		/// </summary>
		/// <returns>Encoding</returns>
		static public Encoding encode()
		{
			// Stays null when the application has no system parameter table.
			Encoding enc = null;
			string Language = "";

			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (sysprm != null)
			{
				Language = (string)sysprm[Constant.SYSPRM_LANG];
				if (Language.Equals(Constant.PRM_LANG_JP))
				{
					enc = Encoding.GetEncoding(932);
				}
				else 
				{
					enc = Encoding.GetEncoding(65001);
				}
			}
			
			return enc;
		}

		/// <summary>
		/// リソース設定の言語に対応したエンコードによる文字列のバイト数を取得します。
		/// </summary>
		/// <returns>文字列のバイト数</returns>
		static public int GetByteCount(string str)
		{
			// Stays 0 when the system parameter table is missing.
			int retVal = 0;
			string Language = "";

			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (sysprm != null)
			{
				Language = (string)sysprm[Constant.SYSPRM_LANG];
				if (Language.Equals(Constant.PRM_LANG_JP))
				{
					retVal =  Encoding.GetEncoding(932).GetByteCount(str);
				}
				else
				{
					retVal = Encoding.GetEncoding(65001).GetByteCount(str);
				}
			}

			return retVal;
		}

		/// <summary>
		/// 現在選択している言語で文字列を指定バイト数で切り取ったStringを返す
		/// </summary>
		/// <param name="str">代入したい文字列</param>
		/// <param name="max">最大バイト数</param>
		/// <returns>切り取った文字列</returns>
		static public string GetSelectByteString(string str, int max)
		{
			string returnStr = "";
			string Language = "";
			int tmpMax = 0;
			int tmpVal = 0;
			// システム言語設定によってエンコードを変える
			Encoding encoding = null;

			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (sysprm != null)
			{
				Language = (string)sysprm[Constant.SYSPRM_LANG];
				if (Language.Equals(Constant.PRM_LANG_JP))
				{
					encoding = Encoding.GetEncoding(932);
				}
				else
				{
					encoding = Encoding.GetEncoding(65001);
				}
			}

			// byteを調べる
			for(int i = 0; i < str.Length; i++)
			{
				tmpMax = encoding.GetByteCount(str.Substring(i, 1));
				tmpVal = encoding.GetByteCount(returnStr);

				if(tmpVal + tmpMax > max)
				{
					break;
				}
				returnStr += str.Substring(i, 1);
			}

			return returnStr;
		}

		/// <summary>
		/// OSの言語設定を取得します。
		/// </summary>
		/// <returns>OSの言語設定</returns>
		static public string GetOsLanguage()
		{
			string Language = "";
			// Reads the application's language parameter, not any OS setting; "jp" is returned
			// only when that parameter says so, and "us" in every other case, including a missing
			// table.
			string retVal = Constant.PRM_LANG_US;

			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			if (sysprm != null)
			{
				Language = (string)sysprm[Constant.SYSPRM_LANG];
				if (Language.Equals(Constant.PRM_LANG_JP))
				{
					retVal = Constant.PRM_LANG_JP;
				}

			}
			return retVal;
		}

		/// <summary>
		/// 指定したバイト数でトークナイズする。
		/// </summary>
		/// <param name="str"></param>
		/// <param name="widthByte"></param>
		/// <returns></returns>
		static public ArrayList StringTokenizerWidth( string str, int widthByte )
		{
			ArrayList nstr = new ArrayList();
			char[] chrs = str.ToCharArray();
			string wstr = "";
			// A piece is cut only once it goes past widthByte, so with width 3 "abcdefg" gives
			// "abcd" and "efg".
			for( int i = 0; i < chrs.Length; i++)
			{
				wstr += chrs[i].ToString();
				if(encode().GetByteCount(wstr) > widthByte ) 
				{
					nstr.Add(wstr);
					wstr = "";
				}
			}
			if(!"".Equals(wstr))
			{
				nstr.Add(wstr);	
			}
			return nstr;
		}

		/// <summary>
		/// 英語対応
		/// 半角スペースで分割し、B以上行かなかったら分割され先頭に先ほどの空白を挿入する
		/// 日本語の場合は、1文字ずつ分割する。(半角と全角は考慮しない)
		/// </summary>
		/// <param name="str"></param>
		/// <param name="widthByte"></param>
		/// <returns></returns>
		static public ArrayList StringTokenizerWidthView( string str, int widthByte )
		{
			Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			ArrayList nstr = new ArrayList();
			string lang = "";
			string wstr = "";
			string ustr = "";
			if(sysprm != null)
			{
				lang = (string)sysprm[Constant.SYSPRM_LANG];
			}
			// Word wrapping is used only for an exact "us"; without a table lang stays empty and
			// the per-character branch runs.
			if(lang.Equals(Constant.PRM_LANG_US))
			{
				string[] chrs = str.Split(' ');

				int nLen = 0;
				for(int i = 0; i < chrs.Length; i++)
				{
					ustr += chrs[i].ToString();
					if(encode().GetByteCount(ustr) > widthByte)
					{
						// With width 10, "aaaa bbbb cccc" reaches 14 bytes at the third word, cuts
						// at the last space to give "aaaa bbbb", and carries "cccc " on; the loop
						// end adds "cccc" trimmed.
						int nDeli = ustr.LastIndexOf(" ");
						if(nDeli > 0)
						{
							nstr.Add(ustr.Substring(0, nDeli));
							ustr = ustr.Substring(nDeli + 1, ustr.Length - nDeli - 1) + " ";
						}
						else
						{
							// With no space to cut at, the text is split into chunks of widthByte
							// characters: width 10 and "abcdefghijkl" give "abcdefghij" and "kl".
							int nStart = 0;
							int nCount = ustr.Length / widthByte;
							int nNokori = ustr.Length % widthByte;
							if(nNokori > 0)
							{
								nCount = nCount + 1;
							}
							for(nLen = 0; nLen < nCount; nLen++)
							{
								if(nLen < (nCount - 1) || nNokori == 0)
								{
									nStart = widthByte;
								}
								else
								{
									nStart = nNokori;
								}
								nstr.Add(ustr.Substring(nLen * widthByte, nStart));
							}
							ustr = "";
						}
					}
					else
					{

						ustr += " ";
					}

				}
				if(!"".Equals(ustr))
				{
					nstr.Add(ustr.Trim());
				}
			}
			else
			{
				char[] chrs = str.ToCharArray();
				for( int i = 0; i < chrs.Length; i++)
				{
					wstr += chrs[i].ToString();
					// Here a piece is cut when it reaches widthByte, not only after going past it
					// as in StringTokenizerWidth, so 35 ASCII characters make a piece of exactly
					// 35.
					if(encode().GetByteCount(wstr) >= widthByte ) 
					{
						nstr.Add(wstr);
						wstr = "";
					}
				}
				if(!"".Equals(wstr))
				{
					nstr.Add(wstr);	
				}
			}

			return nstr;
		}

		/// <summary>
		/// 正なら半角分スペースを入れて文字を返す
		/// </summary>
		/// <param name="str">文字</param>
		/// <returns>先頭に一つスペースを入れた文字</returns>
		static public string formatString(string str)
		{
			string retVal = str;

			// A numeric string of zero or more gets one leading space: "12.5" becomes " 12.5",
			// while "-3" and non-numeric text come back unchanged.
			if (Check.checkIsNumeric(str))
			{
				double val = Double.Parse(str);

				if (val >= 0)
				{
					retVal = " " + str;
				}
			}
			return retVal;
		}

		/// <summary>
		/// 指定の値と下限、上限を比較しオーバ表示になる場合は固定戻り値とする
		/// </summary>
		/// <param name="val">指定の値</param>
		/// <param name="lower">下限</param>
		/// <param name="upper">上限</param>
		/// <returns>
		/// オーバフローの場合は定数に指定されたOverFlow文字列を返す。
		/// それ以外は指定されたフォーマットで文字列を返す。
		/// </returns>
		static public string checkOverFlow(double val, double lower, double upper, string format)
		{
			string retVal = "";
			// Both bounds are inclusive: with 0 and 100, a value of 100 is formatted but 105 gives
			// the overflow text, and NaN also gives the overflow text because both comparisons are
			// false.
			if (lower <= val && val <= upper)
			{
				retVal = val.ToString(format);
			}
			else
			{
				retVal = Constant.OVER_FLOW;
			}
			return retVal;
		}
	}
}
