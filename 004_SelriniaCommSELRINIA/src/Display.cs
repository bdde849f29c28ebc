/*
 * Holds five display settings as strings behind plain get/set properties. The constructor starts
 * each at an empty string, so none reads null until a caller assigns null.
 */
namespace Selrinia.Comm.SELRINIA
{
    /// <summary>
    /// Display の概要の説明です。
    /// </summary>
    public class Display
    {
        private string dipconformmity;
        private string dipdisplay;		
        private string dipunitmode;
        private string dipeulo;
        private string dipeuhi;

        public string dipConformmity
        {
		    get{return this.dipconformmity;}
		    set{this.dipconformmity = value;}
	    }
        public string dipDisplay
        {
		    get{return this.dipdisplay;}
		    set{this.dipdisplay = value;}
	    }
        public string dipUnitmode
        {
		    get{return this.dipunitmode;}
		    set{this.dipunitmode = value;}
	    }
        public string dipEulo
        {
		    get{return this.dipeulo;}
		    set{this.dipeulo = value;}
	    }

        public string dipEuhi
        {
		    get{return this.dipeuhi;}
		    set{this.dipeuhi = value;}
	    }
    
        public Display()
        {
            this.dipconformmity = "";
            this.dipdisplay = "";
            this.dipunitmode = "";
            this.dipeulo = "";
            this.dipeuhi = "";

        }

    }
}
