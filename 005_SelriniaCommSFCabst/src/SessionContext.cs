/*
 * Stores named session values in a hashtable; getAttribute returns null for an unknown name, and
 * setAttribute adds or overwrites a value while holding a lock on this instance.
 */
using System.Collections;


namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// SessionContext の概要の説明です。
	/// </summary>
	public class SessionContext
	{
		public SessionContext(){}

		private Hashtable attribute_ = new Hashtable();

		public object  getAttribute(string name)
		{
			return attribute_[name];
		}

		//
		// 要素を追加する
		//
		public void setAttribute(string name, object val)
		{
			lock(this)
			{
				if (attribute_.ContainsKey(name))
				{
					attribute_[name] = val;
				}
				else
				{
					attribute_.Add(name, val);
				}
			}
		}
	}
}
