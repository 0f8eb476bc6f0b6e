/*
 * Writes an exception at Error level through a trace filter as "module.method: " followed by the
 * exception's full text.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Torrimex.LoggingUtils
{
	public class ExceptionLogger
	{
		public static void HandleException(TraceFilter traceFilter, string moduleName, MethodBase method, Exception e)
		{
			traceFilter.WriteLine(TraceLevel.Error, String.Format("{0}.{1}: {2}", moduleName, method.Name, e));
		}
	}
}
