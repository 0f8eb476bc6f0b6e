/*
 * Starts a controller tied to a new form and, if it runs, prints each block handed to the
 * registered callback as UTF-8 text, feeds each command-line argument in as UTF-8 bytes, then
 * stops it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Torrimex.NCS;

public class NCSHost
{
	public static void Main(string[] args)
	{
		using (NCSController controller = new NCSController(new Form()))
		{
			controller.Start();
			Console.WriteLine("IsRunning: " + controller.IsRunning);
			if (controller.IsRunning)
			{
				NCS.DataCallbackProc callback = delegate(IntPtr data, int length)
				{
					byte[] block = new byte[length];
					Marshal.Copy(data, block, 0, length);
					Console.WriteLine("Data: " + Encoding.UTF8.GetString(block));
				};
				NCS.RegisterDataCallback(callback);
				foreach (string arg in args)
				{
					byte[] bytes = Encoding.UTF8.GetBytes(arg);
					NCS.DataIn(bytes, bytes.Length);
				}
				controller.Stop();
				// Keeps the callback delegate reachable until after Stop, so it cannot be
				// collected while data may still arrive.
				GC.KeepAlive(callback);
				Console.WriteLine("IsRunning: " + controller.IsRunning);
			}
		}
	}
}
