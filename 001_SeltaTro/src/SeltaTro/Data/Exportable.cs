/*
 * Class attribute giving an export type name. The single-name constructor sets IsExportable to
 * true, while the two-argument form lets it be false.
 */
using System;

namespace SeltaTro.Data
{
    [AttributeUsage(AttributeTargets.Class)]
    public class Exportable : Attribute 
    {
        public bool IsExportable { get; set; }

        public string TypeName { get; set; }

        protected Exportable()
        {
        }

        public Exportable(string Name)
        {
            IsExportable = true;
            TypeName = Name;
        }

        public Exportable(bool IsExportable, string Name)
        {
            this.IsExportable = IsExportable;
            TypeName = Name;
        }
    }

    
}
