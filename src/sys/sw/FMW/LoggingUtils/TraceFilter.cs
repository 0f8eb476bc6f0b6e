/*
 * Wraps a named trace switch and writes each message, tagged with the switch name, only when the
 * switch admits its level.
 */
using System.Diagnostics;

namespace Torrimex.LoggingUtils
{
	public class TraceFilter
	{
		private TraceSwitch _Switch;

		public TraceFilter(string moduleName, string description)
		{
			_Switch = new TraceSwitch(moduleName, description);
		}

		public void WriteLine(TraceLevel level, string message)
		{
			// Lower TraceLevel values are more severe, so Error passes at every switch level
			// except Off.
			if (_Switch.Level >= level)
			{
				Trace.WriteLine(message, _Switch.DisplayName);
			}
		}
	}
}
