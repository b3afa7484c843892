/*
 * Attribute that stores a name, which is an empty string when the protected constructor is used.
 */
using System;

namespace SeltaTro.Data
{
    public class DefaultProperty : Attribute
    {
        private string _Name = string.Empty;

		protected DefaultProperty()
		{
		}

		public DefaultProperty(string Name)
		{
			_Name = Name;
		}

		public string Name
		{
			get { return _Name; }
		}
    }
}
