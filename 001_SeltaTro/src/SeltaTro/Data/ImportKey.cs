/*
 * Class attribute listing key names. A string is split on ';', so "A;B" yields two keys, with
 * spaces kept.
 */
using System;

namespace SeltaTro.Data
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ImportKey : Attribute
    {
		protected ImportKey()
		{
		}


		public ImportKey(string Keys)
		{
			_Keys = Keys.Split(new[] { ';' });
		}

		public ImportKey(string[] Keys)
		{
			_Keys = Keys;
		}

		private string[] _Keys;

		public string[] Keys
		{
			get { return _Keys; }
		}
    }
}
