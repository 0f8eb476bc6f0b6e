/*
 * Exposes the native module's Start, Stop, DataIn and RegisterDataCallback entry points to managed
 * code through P/Invoke.
 */
using System.Runtime.InteropServices;

namespace Torrimex.NCS
{
	public class NCS
	{
		public const string ModuleFileName = @"ncsclient.dll";
		/// <summary>
		/// Native code passes a raw pointer plus byte count. A delegate given to
		/// RegisterDataCallback must stay referenced while native code may call it, or the garbage
		/// collector can reclaim it.
		/// </summary>
		public delegate void DataCallbackProc(System.IntPtr data, int length);
	
		[DllImport(ModuleFileName, EntryPoint="Start")]
		public static extern bool Start();
		[DllImport(ModuleFileName, EntryPoint="Stop")]
		public static extern void Stop();
		[DllImport(ModuleFileName, EntryPoint="DataIn")]
		public static extern void DataIn(byte [] data, int length);
		[DllImport(ModuleFileName, EntryPoint="RegisterDataCallback")]
		public static extern void RegisterDataCallback(DataCallbackProc dataCallback);
	}
}
