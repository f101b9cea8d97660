/*
 * Keeps a stack of EventHandler delegates and runs them all when the current AppDomain unloads or
 * the process exits. The static constructor builds the single instance, which subscribes
 * SingletonDomainUnload to both events. AddHandler pushes handlers under a shared lock, and the
 * unload method walks the stack under the same lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
	internal class ModuleUninitializer : Stack
	{
		// Methods
		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(@lock, ref lockTaken);
				// Prepares the handler's code ahead of time, so it is ready to run during unload.
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			// The lock is assigned before the instance is created, so it is already set when
			// AddHandler is called through _ModuleUninitializer.
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler value = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += value;
			AppDomain.CurrentDomain.ProcessExit += value;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			object obj = @lock;
			bool flag = false;
			try
			{
				Monitor.Enter(obj, ref flag);
				IEnumerator enumerator = this.GetEnumerator();
				try
				{
					// Stack enumeration is last-in first-out, so the most recently added handler
					// runs first. A handler that throws ends the loop, and the finally blocks
					// still release the lock.
					while (enumerator.MoveNext())
					{
						EventHandler eventHandler = (EventHandler)enumerator.Current;
						eventHandler.Invoke(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		// Fields
		internal static ModuleUninitializer _ModuleUninitializer;

		private static object @lock;
	}
}
