/*
 * Holds the texts for a wizard step that offers two radio buttons, a selected value, left and
 * right buttons, and a list of forms, and exposes each through a read-write property.
 */
using Selrinia.Comm.SFCabst;
using System.Collections;

namespace Selrinia.SLX
{
	/// <summary>
	/// WizardCombo(ラジオボタン付き)オブジェクト
	/// </summary>
	public class WizardComboRadio
	{
		#region field
		private string title;
		private string rad1Text;
		private string rad2Text;
		private string selectedValue;
		private string rightButtonText;
		private string leftButtonText;
		private ArrayList formlist;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// Leaves every field null until its property is set.
		/// </summary>
		public WizardComboRadio()
		{

		}

		public WizardComboRadio(string title, string rad1Text,
			string rad2Text, string selectedValue,
			string rightButtonText, string leftButtonText, ArrayList list)
		{
			this.title = title;
			this.rad1Text = rad1Text;
			this.rad2Text = rad2Text;
			this.selectedValue = selectedValue;
			this.rightButtonText = rightButtonText;
			this.leftButtonText = leftButtonText;
			// The caller's ArrayList reference is stored as it is, so later changes to that list
			// are visible through formList.
			this.formlist = list;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// title 取得
		/// </summary>
		public string Title
		{
			get{ return title; }
			set{ title = value; }
		}
		/// <summary>
		/// rad1Text 取得
		/// </summary>
		public string Rad1Text
		{
			get{ return rad1Text; }
			set{ rad1Text = value; }
		}
		/// <summary>
		/// rad2Text 取得
		/// </summary>
		public string Rad2Text
		{
			get{ return rad2Text; }
			set{ rad2Text = value; }
		}
		/// <summary>
		/// selectedValue 取得
		/// </summary>
		public string SelectedValue
		{
			get{ return selectedValue; }
			set{ selectedValue = value; }
		}
		/// <summary>
		/// rightButtonText 取得
		/// </summary>
		public string RightButtonText
		{
			get{ return rightButtonText; }
			set{ rightButtonText = value; }
		}
		/// <summary>
		/// leftButtonText 取得
		/// </summary>
		public string LeftButtonText
		{
			get{ return leftButtonText; }
			set{ leftButtonText = value; }
		}
		/// <summary>
		/// formList 取得
		/// </summary>
		public ArrayList formList
		{
			// The getter returns the stored list itself, so callers can modify the list held by
			// this object.
			get{ return formlist; }
			set{ formlist = value; }
		}
		#endregion
	}
}
