/*
 * Marker attribute for properties, carrying no data of its own.
 */
using System;

namespace SeltaTro.Data
{
    [AttributeUsage(AttributeTargets.Property)]
    public class NonPersistent : Attribute
    {
        public NonPersistent()
        {
        }
    }
}
