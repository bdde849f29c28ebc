using System;
using System.Text.RegularExpressions;

namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// チェッククラス
	/// </summary>
	public class Check
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Check()
		{
		}

		/// <summary>double型に変換可能かチェックする。</summary>
		/// <param name="str">変換処理される文字列</param>
		/// <param name="dt">double値</param>
		/// <returns>倍精度浮動小数点型に変換された文字列。変換失敗の場合はfalse。</returns>
		public static bool CheckDouble( string str , out double dt )
		{
			// double.Parse uses the current culture, so decimal separators follow the device
			// locale.
			bool flg = false;

			try
			{
				// doubleに変換
				double i = double.Parse( str );
				dt = i;
				flg = true;
			}
			catch( Exception ) 
			{ 
				dt = 0;
			}

			return flg;
		}

		/// <summary>
		/// 半角英数記号、及び記号の除去を行うメソッド
		/// </summary>
		/// <param name="str">引数の文字列</param>
		/// <param name="editStr">英数文字列</param>
		/// <returns>半角英数記号及び記号を抜いた文字列</returns>
		public static bool checkHankakuEisu( string str, out string editStr )
		{
			bool editFlg = true;
			string s_char = "";	// 一文字チェック変数
			string StrBuff = "";

			// 渡された文字が英数のみかチェックする。
			if( str.Length > 0 )
			{
				for( int i = 0; i < str.Length; i++ )
				{
					s_char = str.Substring( i, 1 );

					// チェックする文字列を指定する。
					Regex rex = new Regex( @"[A-Z0-9 ./]" );
					Match m;
					if( ( m = rex.Match( s_char ) ).Success
						|| "-".Equals( s_char ) )
					{
						StrBuff += s_char;
					}
					else
					{
						StrBuff += " ";
						// スペースに変換したフラグ
						editFlg = false;
					}
				}
			}
			// Output length always equals input length, because each rejected character becomes
			// one space.
			editStr = StrBuff;

			return editFlg;
		}

		/// <summary>
		/// 半角数値、及び記号の除去を行うメソッド
		/// </summary>
		/// <param name="str">引数の文字列</param>
		/// <returns>数値及び記号を抜いた文字列</returns>
		public static bool checkIsNumeric( string str)
		{
			bool Flg = true;
			string S_Char = "";	// 一文字チェック変数
			int chkNm = 0;
			
			// 文字列が数値かチェックする。
			if( str.Length > 0 )
			{
				for( int i = 0; i < str.Length; i++ )
				{
					S_Char = str.Substring( i, 1 );

					// チェックする文字列を指定する。
					Regex rex = new Regex(@"[0-9.]");
					Match m;


					// Only digits, dots and hyphens are checked, with no check on their position
					// or count, so "1.2.3" and "1-" pass.
					if( !( m = rex.Match( S_Char ) ).Success
						&& !"-".Equals( S_Char ) )
						// 数値以外 かつ '-'以外 なら False
					{
						Flg = false;
						break;
					}
					else
					{
						if( "-".Equals( S_Char ) )
						{
							chkNm++;
						}
					}
				}
			}
			else
			{
				Flg = false;
			}
			// A string made only of hyphens, such as "--", is rejected. A string made only of
			// dots, such as ".", still passes.
			if( str.Length == chkNm)
			{
				Flg = false;
			}
			return Flg;
		}
		/// <summary>
		/// 数値データの範囲チェックを行うメソッド
		/// </summary>
		/// <param name="val">値</param>
		/// <param name="min">最小値</param>
		/// <param name="max">最大値</param>
		/// <returns></returns>
		public static int checkNumRange(double val, double min, double max)
		{
			int ret;
			// 通常は成功
			ret = 0;
			// Returns -1 below min, 1 above max and 0 inside. The bounds themselves count as
			// inside. With min 0 and max 100, the value 100 returns 0.
			if (val < min)
			{
				ret = -1;
			}
			else if( val > max )
			{
				ret = 1;
			}
			// 返答値
			return ret;
		}
	}
}
