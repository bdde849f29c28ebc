namespace Selrinia.Comm.SELRINIA
{
	using System;
	using System.Reflection;

	/// <summary>
	/// バージョン情報表示クラス
	/// </summary>
	public class VersionInfo {
		
		
		///////////////////////
		// コンストラクタ    //
		///////////////////////
		private VersionInfo(){			
		}

		///////////////////////
		// getVersion        //
		///////////////////////

		/// <summary>
		/// バージョン情報を取得する
		/// </summary>
		/// <remarks>
		/// バージョン情報を取得する
		/// </remarks>
		/// <returns>バージョン文字列</returns>
		public static String getVersion () {
			Assembly asm;
			Version version;

			// The version is read from the assembly running this code.
			asm     = Assembly.GetExecutingAssembly();
			version = asm.GetName().Version; 
			return String.Format("{0:#0}.{1:#0}", version.Major, version.Minor);
        }
		
		/////////////////////////////
		// 法人名						//
		/////////////////////////////
		/// <summary>
		/// 法人名を取得する
		/// </summary>
		/// <remarks>
		/// 法人名を取得する
		/// </remarks>
		/// <returns>ブランクを返す</returns>
		public static String getCorporation () {
			// Always returns an empty string.
			return "";
        }
		
		/////////////////////////////
		// 著作権					//
		/////////////////////////////
		/// <summary>
		/// 著作権を取得する
		/// </summary>
		/// <remarks>
		/// 著作権を取得する
		/// </remarks>
		/// <returns>ブランクを返す</returns>
		public static String getCopyright () {
			// Always returns an empty string.
			return "";
        }
		
		/////////////////////////////
		// プロダクト名				 //
		/////////////////////////////
		/// <summary>
		/// プロダクト名を取得する
		/// </summary>
		/// <remarks>
		/// プロダクト名を取得する
		/// </remarks>
		/// <returns>ブランクを返す</returns>
		public static String getProductName () {
			// Always returns an empty string.
			return "";
		        }
		    }

}
