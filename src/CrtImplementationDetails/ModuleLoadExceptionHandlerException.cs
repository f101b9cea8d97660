/*
 * Extends ModuleLoadException with a second exception kept beside InnerException. The
 * serialization constructor and GetObjectData use the same "NestedException" key, so a serialized
 * instance keeps its nested exception. ToString prints the message, the inner exception and the
 * nested exception in separately marked blocks.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		// Methods
		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Reads back the value GetObjectData stored. Changing the key on only one side makes
			// this lookup fail during deserialization.
			nested_exception = (System.Exception)info.GetValue("NestedException", typeof (System.Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}

		public override string ToString()
		{
			// Each null part becomes an empty string. With a null NestedException, the nested
			// block is still printed, with nothing between its start and end markers.
			string message = Message != null ? Message : string.Empty;
			string inner = InnerException != null ? InnerException.ToString() : string.Empty;
			string nested = NestedException != null ? NestedException.ToString() : string.Empty;
			// {0} is the runtime type, so a subclass prints its own name rather than this class's
			// name.
			return string.Format(formatString, base.GetType(), message, inner, nested);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The declared type is System.Exception, matching the type the serialization
			// constructor asks for when it reads the value back.
			info.AddValue("NestedException", NestedException, typeof (System.Exception));
		}

		// Properties
		public System.Exception NestedException
		{
			get
			{
				return nested_exception;
			}
			set
			{
				nested_exception = value;
			}
		}

		// Fields
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
		private System.Exception nested_exception;
	}
}
