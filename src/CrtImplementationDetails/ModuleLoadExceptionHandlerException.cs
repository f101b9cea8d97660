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
			nested_exception = (System.Exception)info.GetValue("NestedException", typeof (System.Exception));
			GC.KeepAlive(this);
		}

		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}

		public override string ToString()
		{
			object[] args = new object[4];
			Type type = base.GetType();
			args[0] = type;
			string arg;
			bool noBool = Message != null;
			if (noBool)
			{
				arg = Message;
			}
			else
			{
				arg = string.Empty;
			}
			args[1] = arg;
			string arg2;
			bool flag = InnerException != null;
			if (flag)
			{
				arg2 = InnerException.ToString();
			}
			else
			{
				arg2 = string.Empty;
			}
			args[2] = arg2;
			string arg3;
			bool flag2 = NestedException != null;
			if (flag2)
			{
				arg3 = NestedException.ToString();
			}
			else
			{
				arg3 = string.Empty;
			}
			args[3] = arg3;
			string result = string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", args);
			GC.KeepAlive(this);
			return result;
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", NestedException, typeof (System.Exception));
			GC.KeepAlive(this);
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
