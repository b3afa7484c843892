/*
 * Marker attribute for properties, carrying no data of its own.
 */
using System;

namespace SeltaTro.Data
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKey : System.Attribute
    {
        public PrimaryKey()
        {
        }
    }
}
