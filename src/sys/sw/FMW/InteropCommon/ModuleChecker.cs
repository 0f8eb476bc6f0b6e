/*
 * Tells whether a file of that name exists in the application's base directory.
 */
using System;
using System.IO;

namespace Torrimex.InteropCommon
{
	public class ModuleChecker
	{
		public static bool Exists(string moduleFileName)
		{
			return File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, moduleFileName));
		}
	}
}
