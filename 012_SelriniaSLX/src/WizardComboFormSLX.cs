/*
 * Adds a visibility flag to WizardComboForm: the five-argument constructor passes the four labels
 * to the base and stores the flag, while the parameterless constructor leaves it false.
 */
using Selrinia.Comm.SFCabst;

namespace Selrinia.SLX
{
	/// <summary>
	/// Indicator補正用WizardComboFormオブジェクト
	/// </summary>
	public class WizardComboFormSLX : WizardComboForm
	{
		#region field
		private bool	visible_;														// Visible State
		#endregion

		#region コンストラクタ
		public WizardComboFormSLX() : base()
		{
		}
		
		public WizardComboFormSLX(string lbltitle, string lblitem, string lblvalue, string lblunit, bool visible)
			: base(lbltitle, lblitem, lblvalue, lblunit)
		{
			this.visible_ = visible;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// visible_ 取得
		/// </summary>
		public bool Visible
		{
			get{ return visible_; }
			set{ visible_ = value; }
		}
		#endregion
	}
}
