using System;

namespace Selrinia.STEAMcube
{
	/// <summary>
	/// 差圧式(オリフィス)蒸気流量の計算を行います。
	/// 質量流量 = C / √(1 - β^4) × π/4 × d^2 × √(2 × 差圧 × 蒸気密度)、β = d / D
	/// </summary>
	public class STEAMcubeFlowCalc
	{
		/// <summary>1inH2O の Pa 値</summary>
		private const double PA_PER_INH2O = 249.08891;

		/// <summary>配管内径D[mm]</summary>
		private double pipeD_;
		/// <summary>オリフィス内径d[mm]</summary>
		private double orificeD_;
		/// <summary>流出係数C</summary>
		private double cFactor_;
		/// <summary>差圧URL[inH2O]</summary>
		private double dpUrl_;
		/// <summary>プロセス圧URL[inH2O abs]</summary>
		private double ppUrl_;
		/// <summary>プロセス圧(URLに対する比率)</summary>
		private double pp_;

		/// <summary>
		/// 検出器寸法、差圧・プロセス圧の値で初期化します。
		/// </summary>
		/// <param name="pipeD">配管内径D[mm]</param>
		/// <param name="orificeD">オリフィス内径d[mm]</param>
		/// <param name="cFactor">流出係数C</param>
		/// <param name="dpUrl">差圧URL[inH2O]</param>
		/// <param name="ppUrl">プロセス圧URL[inH2O abs]</param>
		/// <param name="pp">プロセス圧(URLに対する比率)</param>
		public STEAMcubeFlowCalc(double pipeD, double orificeD, double cFactor, double dpUrl, double ppUrl, double pp)
		{
			pipeD_ = pipeD;
			orificeD_ = orificeD;
			cFactor_ = cFactor;
			dpUrl_ = dpUrl;
			ppUrl_ = ppUrl;
			pp_ = pp;
		}

		/// <summary>
		/// 差圧URLの dpPercent[%] における流量を返します。
		/// </summary>
		/// <param name="flowType">流量の種類(STEAMcubeConstant.flow_type：0 質量流量、1 体積流量)</param>
		/// <param name="dpPercent">差圧[% of URL]</param>
		/// <returns>流量[kg/h](質量流量)または[m3/h](体積流量)</returns>
		public double getFlowRateURL(int flowType, double dpPercent)
		{
			double beta = orificeD_ / pipeD_;
			double area = Math.PI / 4 * Math.Pow(orificeD_ / 1000, 2);
			double dp = dpUrl_ * PA_PER_INH2O * dpPercent / 100;
			double density = getDensity();
			double qm = cFactor_ / Math.Sqrt(1 - Math.Pow(beta, 4)) * area * Math.Sqrt(2 * dp * density) * 3600;

			if (flowType == (int)STEAMcubeConstant.flow_type.volume_flow)
			{
				return qm / density;
			}
			return qm;
		}

		/// <summary>
		/// 飽和蒸気の密度[kg/m3]を返します(0.1～2MPa abs の蒸気表に合わせた近似式 ρ = 5.145 × p^0.9405、p[MPa abs])。
		/// </summary>
		private double getDensity()
		{
			double p = pp_ * ppUrl_ * PA_PER_INH2O / 1000000;
			return 5.145 * Math.Pow(p, 0.9405);
		}
	}
}
