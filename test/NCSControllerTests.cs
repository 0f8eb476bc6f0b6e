/*
 * NUnit tests for NCSController sharing one form: repeated Start and Stop, a second start failing
 * while another controller runs, bytes looping back through the data callback, and the module
 * check on an absent file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using NUnit.Framework;
using Torrimex.InteropCommon;
using Torrimex.NCS;
using Torrimex.RemotingCommon;

[TestFixture]
public class NCSControllerTests
{
	private Form _Form = new Form();

	[Test]
	public void StartAndStopTwice()
	{
		using (NCSController controller = new NCSController(_Form))
		{
			controller.Start();
			controller.Start();
			Assert.IsTrue(controller.IsRunning);
			controller.Stop();
			controller.Stop();
			Assert.IsFalse(controller.IsRunning);
		}
	}

	[Test]
	public void FailedStart()
	{
		using (NCSController first = new NCSController(_Form))
		using (NCSController second = new NCSController(_Form))
		{
			first.Start();
			MemoryStream stream = new MemoryStream();
			// Round-trips the thrown exception through BinaryFormatter to show its message
			// survives serialization.
			new BinaryFormatter().Serialize(stream, Assert.Throws<SerializableException>(second.Start));
			stream.Position = 0;
			StringAssert.Contains("Cannot start NCSController.", ((Exception)new BinaryFormatter().Deserialize(stream)).Message);
			Assert.IsFalse(second.IsRunning);
			// Disposing the first controller lets the second start; the using block disposes the
			// first again afterwards.
			first.Dispose();
			second.Start();
		}
	}

	[Test]
	public void DataLoopsBack()
	{
		using (NCSController controller = new NCSController(_Form))
		{
			controller.Start();
			byte[] received = null;
			NCS.DataCallbackProc callback = delegate(IntPtr data, int length)
			{
				received = new byte[length];
				Marshal.Copy(data, received, 0, length);
			};
			NCS.RegisterDataCallback(callback);
			NCS.DataIn(new byte[] { 1, 2, 3 }, 3);
			// The assertion right after DataIn expects the callback to have run before DataIn
			// returned.
			GC.KeepAlive(callback);
			Assert.AreEqual(new byte[] { 1, 2, 3 }, received);
		}
	}

	[Test]
	public void ModuleMissing()
	{
		Assert.IsFalse(ModuleChecker.Exists("missing.dll"));
	}
}
