// Stand-in for the terminal's digital I/O board (a device): outputs hold what was set; inputs read what
// SetInput set, or, at start, the setting IOBOARD_INPUTS (environment: the ids of the inputs that are on, comma separated).
using System;
using System.Collections.Generic;

namespace IOBoard
{
	public static class Board
	{
		static readonly Dictionary<string, bool> inputs = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, bool> outputs = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

		static Board()
		{
			foreach (string id in (Environment.GetEnvironmentVariable("IOBOARD_INPUTS") ?? "").Split(','))
				if (id.Trim().Length > 0)
					inputs[id.Trim()] = true;
		}

		static bool Get(Dictionary<string, bool> lines, string id)
		{
			lock (lines)
			{
				bool state;
				return lines.TryGetValue(id ?? "", out state) && state;
			}
		}

		static void Set(Dictionary<string, bool> lines, string id, bool state)
		{
			lock (lines) lines[id ?? ""] = state;
		}

		public static bool ReadInput(string id) { return Get(inputs, id); }

		public static void SetInput(string id, bool state) { Set(inputs, id, state); }

		public static bool ReadOutput(string id) { return Get(outputs, id); }

		public static void SetOutput(string id, bool state) { Set(outputs, id, state); }
	}
}
