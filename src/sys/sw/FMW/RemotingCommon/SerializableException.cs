/*
 * An exception that survives serialization; ConvertException returns one unchanged and wraps any
 * other exception's full text, stack trace included, in a new one.
 */
using System;
using System.Runtime.Serialization;

namespace Torrimex.RemotingCommon
{
	[Serializable]
	public class SerializableException : Exception
	{
		public SerializableException(string message) : base(message)
		{
		}

		/// <summary>
		/// BinaryFormatter calls this constructor to rebuild the exception on deserialization.
		/// </summary>
		protected SerializableException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public static SerializableException ConvertException(Exception e)
		{
			return e as SerializableException ?? new SerializableException(e.ToString());
		}
	}
}
