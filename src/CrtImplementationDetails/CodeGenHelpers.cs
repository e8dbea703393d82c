/*
 * Keeps one shared stack of shutdown callbacks that runs when the AppDomain unloads or the process
 * exits. AddHandler and the unload handler take the same lock, so registering a callback and
 * running the callbacks never overlap. The file also declares a serializable exception type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Permissions;

namespace CrtImplementationDetails {
	// Helper class to support construction of global instances that run
	// at shutdown
	class ModuleUninitializer: System.Collections.Stack {
		// Synchronization object
		private static readonly object _lock = new object();

		// Singleton module uninitializer instance
		[SecurityCritical]
		internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		[SecuritySafeCritical]
		private ModuleUninitializer() {
			EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler) {
			lock (_lock) {
				// Prepares the delegate for a constrained execution region now, so it does not
				// need that preparation during shutdown.
				System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
		}

		[System.Runtime.ConstrainedExecution.PrePrepareMethod][SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments) {
			lock (_lock) {
				// Stack enumeration runs the most recently pushed handler first. An exception from
				// any handler ends the loop, and the handlers after it are skipped.
				foreach (EventHandler handler in this)
					handler(source, arguments);
			}
		}
	}

	[Serializable]
	class OpenMPWithMultipleAppdomainsException: Exception {
		/// <summary>
		/// This constructor lets the exception be rebuilt from serialized data.
		/// </summary>
		protected OpenMPWithMultipleAppdomainsException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context) { }
		public OpenMPWithMultipleAppdomainsException() : base() { }
	}	
}
