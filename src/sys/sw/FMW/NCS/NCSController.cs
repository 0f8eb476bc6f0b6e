/*
 * Wraps the native module's start and stop calls in a remotable controller that tracks whether the
 * module is running. Start, Stop and IsRunning share one lock, so start-up and shutdown cannot
 * overlap. Disposal, explicit or through the finalizer, funnels into Stop and logs its failures
 * instead of rethrowing them.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Torrimex.Cip.RemotingInterfaces;
using Torrimex.InteropCommon;
using Torrimex.LoggingUtils;
using Torrimex.RemotingCommon;
using TraceFilter = Torrimex.LoggingUtils.TraceFilter;

namespace Torrimex.NCS
{
	public class NCSController : LiveForeverMarshalByRefObject, IController, IDisposable
	{
		private const string ModuleName = "NCSController";
		internal static TraceFilter TraceFilter = new TraceFilter(ModuleName, "");
		/// <summary>
		/// Set only after NCS.Start succeeds and cleared only after NCS.Stop returns, which makes
		/// repeated Start or Stop calls no-ops.
		/// </summary>
		private bool _IsRunning = false;
		private object _StartupLock = new object();

		public NCSController(Form marshallingForm)
		{
			TraceFilter.WriteLine(TraceLevel.Info, "Instantiating NCSController.");
		}

		// IController members
		public void Start()
		{
			try
			{
				lock (_StartupLock)
				{
					if (_IsRunning)
					{
						return;
					}

					TraceFilter.WriteLine(TraceLevel.Info, "Starting NCSController.");


					try
					{
						// A missing module is not an error: Start returns normally, _IsRunning
						// stays false, and a later Start checks again.
						if (!ModuleChecker.Exists(NCS.ModuleFileName))
						{
							TraceFilter.WriteLine(TraceLevel.Info, String.Format("{0} was not found", NCS.ModuleFileName));

							return;
						}

						if (!NCS.Start())
						{
							throw new Exception("Cannot start NCSController.");
						}
					}
					catch (Exception)
					{
						TraceFilter.WriteLine(TraceLevel.Info, "Failed to start NCSController.");
						// Rethrown so the outer handler converts it, with _IsRunning still false.
						throw;
					}

					TraceFilter.WriteLine(TraceLevel.Info, "Started NCSController.");

					_IsRunning = true;
				}
			}
			catch (Exception e)
			{
				// Since we are remoting, we need to convert all exceptions to a SerializableException to ensure
				// they are formatted nicely on the server end.
				throw SerializableException.ConvertException(e);
			}
		}

		public void Stop()
		{
			try
			{
				lock (_StartupLock)
				{
					if (!_IsRunning)
					{
						return;
					}

					TraceFilter.WriteLine(TraceLevel.Info, "Stopping NCSController.");

					// If NCS.Stop throws, _IsRunning remains true, so Stop can be tried again.
					NCS.Stop();

					TraceFilter.WriteLine(TraceLevel.Info, "Stopped NCSController.");

					_IsRunning = false;
				}
			}
			catch (Exception e)
			{
				// Since we are remoting, we need to convert all exceptions to a SerializableException to ensure
				// they are formatted nicely on the server end.
				throw SerializableException.ConvertException(e);
			}
		}

		public bool IsRunning
		{
			get
			{
				lock (_StartupLock)
				{
					return (_IsRunning);
				}
			}
		}

		#region IDisposable
		private bool disposed = false;

		~NCSController()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private void Dispose(bool explicitDisposing)
		{
			if(!disposed)
			{
				// Marked first so that later Dispose calls never reach Stop again, even when this
				// one fails.
				disposed = true;
				try
				{
					Stop ();				
				}
				catch(Exception e)
				{
					// Logging instead of rethrowing keeps a failing Stop from escaping Dispose,
					// including when it is called from the finalizer.
					ExceptionLogger.HandleException(NCSController.TraceFilter, NCSController.ModuleName, MethodInfo.GetCurrentMethod(), e);
				}
			}

		}
		#endregion
	}
}
