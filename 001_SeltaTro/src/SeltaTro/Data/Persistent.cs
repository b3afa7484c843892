/*
 * Attribute for classes or properties that stores a name; the protected constructor leaves it
 * null.
 */
using System;

namespace SeltaTro.Data
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class Persistent : Attribute
    {
		protected Persistent()
		{
		}

		public Persistent(string name)
		{
			_Name = name;
		}

		private string _Name;

		public string Name
		{
			get { return _Name; }
		}
    }


}
