/*
 * Holds one selectable entry as a number text, a display name, an integer code and a multiplier,
 * each behind a plain get/set property. The SLX view picks one of these from a list by the
 * device's profile index and shows its name.
 */
using System;

namespace Selrinia.SLX
{
	public class ComboInfo
	{
		private string no_;
		public string no
		{
			get
			{
				return no_;
			}
			set
			{
				this.no_ = value;
			}
		}

		private string name_;
		public string name
		{
			get
			{
				return name_;
			}
			set
			{
				name_ = value;
			}
		}

		private int code_;
		public int code
		{
			get
			{
				return code_;
			}
			set
			{
				code_ = value;
			}
		}

		private double multiplier_;
		public double multiplier
		{
			get
			{
				return multiplier_;
			}
			set
			{
				multiplier_ = value;
			}
		}

		public ComboInfo()
		{
		}

		public ComboInfo(String no, String name, int code, double multiplier)
		{
			no_ = no;
			name_ = name;
			code_ = code;
			multiplier_ = multiplier;
		}
	}
}
