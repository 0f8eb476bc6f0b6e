/*
 * Contract for a component that is started, stopped and asked whether it runs.
 */
namespace Torrimex.Cip.RemotingInterfaces
{
	public interface IController
	{
		void Start();
		void Stop();
		bool IsRunning { get; }
	}
}
