/*
 * Property attribute that holds an integer seed and step for an auto-increment value. Both are 1
 * unless the two-argument constructor or the setters change them.
 */
using System;

namespace SeltaTro.Data
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AutoIncrement : Attribute
    {
        int _Seed = 1;
        int _Step = 1;

        public AutoIncrement()
        {
        }

        public AutoIncrement(int seed, int step)
        {
            _Seed = seed;
            _Step = step;
        }

        public int Seed
        {
            get { return _Seed; }
            set { _Seed = value; }
        }

        public int Step
        {
            get { return _Step; }
            set { _Step = value; }
        }
    }
}
