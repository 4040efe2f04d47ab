/*
 * Wraps a native evteno.LogicalSessionRead for managed callers. GetNative exposes it as the shared
 * ILogicalSession pointer, and both the dispose and finalize paths go through FreeNativeResources
 * before the base class cleans up with the same flag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using evteno;

namespace ConnectWrapper
{
    public partial class LogicalSessionRead : ILogicalSession
    {
        private unsafe void ReleaseOnFinalize() { this.FreeNativeResources(); }

        private unsafe evteno.LogicalSessionRead* nativeObject;

        #region ILogicalSession interface implementation

        /// <summary>
        /// A plain C# pointer cast, so the address is handed over unchanged, with no offset
        /// adjustment.
        /// </summary>
        public override unsafe evteno.ILogicalSession* GetNative()
        {
            return (evteno.ILogicalSession*)nativeObject;
        }

        #endregion

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The return skips the second block so resources are freed once, and the
                    // finally still runs base.Dispose(true) if freeing throws.
                    FreeNativeResources();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                FreeNativeResources();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        private unsafe void ReleaseOnDispose() { this.FreeNativeResources(); }
    }
}
