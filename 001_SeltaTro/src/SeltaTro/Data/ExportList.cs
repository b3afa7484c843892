/*
 * Property attribute that names the display member, value member and an optional display format
 * for an export. The two-argument constructor leaves DisplayFormat null. All three values stay
 * settable after construction.
 */
using System;

namespace SeltaTro.Data
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ExportList : Attribute
    {
        protected ExportList()
        {
        }

        public ExportList(string DisplayMember, string ValueMember, string DisplayFormat)
        {
            _DisplayFormat = DisplayFormat;
            _DisplayMember = DisplayMember;
            _ValueMember = ValueMember;
        }

        public ExportList(string DisplayMember, string ValueMember)
        {
            _DisplayMember = DisplayMember;
            _ValueMember = ValueMember;
        }

        private string _DisplayFormat;

        public string DisplayFormat
        {
            get { return _DisplayFormat; }
            set { _DisplayFormat = value; }
        }

        private string _DisplayMember;

        public string DisplayMember
        {
            get { return _DisplayMember; }
            set { _DisplayMember = value; }
        }

        private string _ValueMember;

        public string ValueMember
        {
            get { return _ValueMember; }
            set { _ValueMember = value; }
        }
    }
}
