using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ConnectWrapper
{
	public partial class StoreNotAccessibleInfo : IDisposable
	{
		private string lastKnownStoreLocation;

		private string lastKnownStoreName;

		private string lastKnownUserName;

		private string lastKnownComputer;

		public string LastKnownStoreLocation
		{
			get
			{
				return lastKnownStoreLocation;
			}
		}

		public string LastKnownStoreName
		{
			get
			{
				return lastKnownStoreName;
			}
		}

		public string LastKnownUserName
		{
			get
			{
				return lastKnownUserName;
			}
		}

		public string LastKnownComputer
		{
			get
			{
				return lastKnownComputer;
			}
		}

		/// <summary>
		/// Managed resources are released only with disposing true; native ones are released either
		/// way, so explicit Dispose reaches ReleaseNativeResources too.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseManagedResources();
			}
			this.ReleaseNativeResources();
		}

		/// <summary>
		/// Calls Dispose(true), then suppresses finalization so the GC does not run the finalizer
		/// for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
