using System;

namespace Selrinia.STEAMcube
{
	/// <summary>
	/// <p>タイトル: UnitInfo クラス</p>
	/// <p>説明: 入力補助出力ウィザード/単位用構造体</p>
	/// </summary>
	public class UnitInfo : ComboInfo
	{
		/// <summary>単位係数</summary>
		private double coefficient_; 

		/// <summary>単位係数の取得、設定を行います</summary>
		public double coefficient
		{
			get{ return coefficient_; } 
			set{ coefficient_ = value; } 
		}

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public UnitInfo()
		{
		}
		/// <summary>
		/// 番号、名称、単位係数、コード、乗数の値でUnitInfoオブジェクトを初期化します。
		/// </summary> 
		/// <param name="no">番号</param>
		/// <param name="name">名称</param>
		/// <param name="coefficient">単位係数</param>
		/// <param name="code">コード</param>
		/// <param name="multiplier">乗数</param>
		public UnitInfo(String no, String name, double coefficient, int code, double multiplier)
		{
			// The coefficient is written to its backing field directly, while the other values go
			// through members inherited from ComboInfo.
			this.no					= no;
			this.name					= name;
			this.coefficient_			= coefficient;
			this.code					= code;
			this.multiplier				= multiplier;
		}
		/// <summary>
		/// UnitInfo クラスのオブジェクトを複製する。
		/// </summary>
		/// <returns>複製された UnitInfo。</returns>
		public UnitInfo Clone()
		{
			// This is a shallow copy. String fields are shared, but since strings are immutable
			// the clone behaves independently for every field of this class.
			return (UnitInfo)base.MemberwiseClone();
		}
	}
}
