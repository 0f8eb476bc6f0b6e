/*
 * Remoted objects deriving from this never expire, because a null lifetime service means no lease.
 */
using System;

namespace Torrimex.RemotingCommon
{
	public class LiveForeverMarshalByRefObject : MarshalByRefObject
	{
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
