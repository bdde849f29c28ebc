/*
 * Holds one parameter's name, value and description as three separate strings behind plain get/set
 * properties, with nothing validating or linking them.
 */
using System.Windows.Forms;

namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// SFCパラメータ情報
	/// </summary>
    public class Parameter
    {

	    //SELRINIAParameterアクセッサ用member
	    private string sfcname;
	    /// <summary>
	    /// Backs selriniaValue and stays null until its setter is called, since no constructor
	    /// assigns it; the same holds for the name and description fields.
	    /// </summary>
	    private string sfcvalue;
	    private string sfcdescription;

	

	    //********************************
	    //SFCパラメータ名称
	    //********************************
	    public string selriniaName 
	    {
		    get 
			{
			    return sfcname;
		    }
		    set 
			{
			    sfcname = value;
		    }
	    }
	

	
	    //********************************
	    //SFCパラメータ値
	    //********************************
	    public string selriniaValue 
	    {
		    get 
			{
			    return sfcvalue;
		    }
		    set 
			{
			    sfcvalue = value;
		    }
	    }

	
	

	    //********************************
	    //SFCパラメータ説明
	    //********************************
	    public string selriniaDescription 
	    {
		    get 
			{
			    return sfcdescription;
		    }
		    set 
			{
			    sfcdescription = value;
		    }
	    }

	
    }
}
