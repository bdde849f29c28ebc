/*
 * Holds four strings for one device entry: a name, the library path that
 * SELRINIAFactory.getFactory loads, and English and Japanese descriptions that DeviceList and
 * getDevice read.
 */
namespace Selrinia.Comm.SFCabst
{
	public class Device
	{
		private string sfcname;
		public string selriniaName
		{
			get {return this.sfcname;}
			set {this.sfcname = value;}
		}
		private string sfcdll;
		public string selriniaDll
		{
			get {return this.sfcdll;}
			set {this.sfcdll = value;}
		}
		private string sfcdescription;
		public string selriniaDescription
		{
			get {return this.sfcdescription;}
			set {this.sfcdescription = value;}
		}
		private string sfcdescriptionJp;
		public string selriniaDescriptionJp
		{
			get {return this.sfcdescriptionJp;}
			set {this.sfcdescriptionJp = value;}
		}
	}
}
