/*
 * Resolves expression variables and functions against a Station. A variable is a sequence step,
 * matched by FieldName without regard to case. Its Entry string is converted according to
 * FieldType when read, and written back as a string when assigned. Functions are also matched by
 * name without regard to case, and unknown variables or functions throw InvalidDataException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Unattended;
using Unattended.Database;

namespace SimpleExpressionEngine
{
	class UnattendedContext : IContext
	{
		private Station _Station;

		public UnattendedContext(Station Station)
		{
			_Station = Station;
		}

		public object ResolveVariable(string name)
		{
			if (_Station == null)
				throw new Exception("Station cannot be blank");
			if (_Station.Sequence == null)
				throw new Exception("Sequence is null");

			// The first step with a matching name wins. Steps with an empty name or Entry are
			// skipped, so an empty entry gives "Unknown variable" rather than null.
			string sname = name.ToUpper();

			foreach(SequenceStep step in _Station.Sequence.Steps)
			{
				if (String.IsNullOrEmpty(step.FieldName) || String.IsNullOrEmpty(step.Entry))
					continue;

				if (step.FieldName.ToUpper() == sname)
				{
					if (String.IsNullOrEmpty(step.Entry))
						return null;

					if (step.FieldType == FieldDataType.Double)
					{
						Trace.WriteLine($"{step.FieldName}={step.Entry}");
						return Convert.ToDouble(step.Entry);
					}
					else if (step.FieldType == FieldDataType.DateTime)
						return DateTime.Parse(step.Entry);
					else if (step.FieldType == FieldDataType.Boolean)
					{
						// "true" or "false" in any case is accepted, or else an integer, where "2"
						// gives true and "abc" throws FormatException.
						if (step.Entry.ToUpper() == "FALSE")
							return false;
						else if (step.Entry.ToUpper() == "TRUE")
							return true;
						else
							return Convert.ToInt32(step.Entry) != 0;
					}
					else if (step.FieldType == FieldDataType.Integer)
						return Convert.ToInt32(step.Entry);
					else
						return step.Entry;
				}
			}

			throw new InvalidDataException($"Unknown variable: '{name}'");
		}

		/// <summary>
		/// Every matching step is updated, not only the first. A null value becomes an empty Entry,
		/// which ResolveVariable then skips.
		/// </summary>
		public void AssignVariable(string name, object value)
		{
			bool found = false;
			foreach (SequenceStep step in _Station.Sequence.Steps)
			{
				if (step.FieldName != null && step.FieldName.ToUpper() == name.ToUpper())
				{
					if (value == null)
						step.Entry = String.Empty;
					else
						step.Entry = value.ToString();
					found = true;
				}
			}
			if (!found)
				throw new InvalidDataException($"Unknown variable: '{name}'");
		}

		public object CallFunction(string name, object[] arguments)
		{
			string sname = name.ToUpper();
			if (sname == "NOW")
				return DateTime.Now;
			else if (sname == "ADDDAYS")
			{
				// Both casts unbox, so they need a boxed DateTime and a boxed double exactly; a
				// boxed int as the day count throws InvalidCastException.
				DateTime d1 = (DateTime)arguments[0];
				double  days = (double)arguments[1];
				return d1.AddDays(days);
			}
			else if (sname == "TAG")
			{
				// With no arguments, index 0 is used. For example, TAG(1) with three tags returns
				// Tags[1].Number, and TAG(5) returns 0.
				if (_Station.Tags == null)
					return 0;

				int index = 0;
				if ((arguments != null) && (arguments.Length > 0))
				{
					index = Convert.ToInt32(arguments[0]);
				}

				if ((index < 0) || (index >= _Station.Tags.Count))
					return 0;

				return _Station.Tags[index].Number;
			}
			else if (sname == "TRUNC")
			{
				double d = Convert.ToDouble(arguments[0]);
				// The cast truncates toward zero, so -2.7 becomes -2, and the result is an int.
				return (int)d;
			}
			else if (sname == "ABS")
			{
				return Math.Abs(Convert.ToDouble(arguments[0]));
			}
			else if (sname == "ASSIGN")
			{
				// ASSIGN("TARE", 5) stores "5" in the TARE step and returns 5.0.
				double d = Convert.ToDouble(arguments[1]);
				AssignVariable(arguments[0].ToString(), d);
				return d;
			}
			else if (sname == "MIN")
			{
				// With no arguments the result is 0. Otherwise every argument is converted to
				// double and compared.
				if ((arguments == null) || (arguments.Length < 1))
					return 0;
				double min = Convert.ToDouble(arguments[0]);
				for(int i = 0; i < arguments.Length; i++)
				{
					double arg = Convert.ToDouble(arguments[i]);
					if (arg < min)
						min = arg;
				}
				return min;
			}
			else if (sname == "MAX")
			{
				if ((arguments == null) || (arguments.Length < 1))
					return 0;
				double max = Convert.ToDouble(arguments[0]);
				for (int i = 0; i < arguments.Length; i++)
				{
					double arg = Convert.ToDouble(arguments[i]);
					if (arg > max)
						max = arg;
				}
				return max;
			}
			else if (sname == "GROSS")
			{
				// Returns 0 when there is no argument. Otherwise the first argument becomes the
				// int passed to GetScaleWeight.
				if ((arguments == null) || (arguments.Length < 1) || (StationManager.Instance == null))
					return 0;
				return ScaleServerService.ScaleManager.Instance.GetScaleWeight(Convert.ToInt32(arguments[0]));
			}

			throw new InvalidDataException($"Unknown function: '{name}'");
		}
	}
}
