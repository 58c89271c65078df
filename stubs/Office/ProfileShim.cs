// Stand-in for PTNProfileShim, the COM interop of the TorveRio desktop program that opens a
// client's or policy's window. Each ShowClient request is recorded in CProfileShimClass.Requests.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PTNProfileShim
{
    /// <summary>What the desktop program should open. The add-in casts its own DocTypes values to it.</summary>
    public enum enumInitID { FSW2 = 100 }

    [ComImport, Guid("6B0F7F7E-5A61-4C1B-9A43-3C5E1D2B7A10"), CoClass(typeof(CProfileShimClass))]
    public interface CProfileShim
    {
        void ShowClient(ref int lProfileID, ref enumInitID eInitID, ref int lOwnerID);
    }

    public class CProfileShimClass : CProfileShim
    {
        /// <summary>Every ShowClient call, in order (for tests and the host).</summary>
        public static readonly List<(int ProfileID, enumInitID InitID, int OwnerID)> Requests = new List<(int, enumInitID, int)>();

        public void ShowClient(ref int lProfileID, ref enumInitID eInitID, ref int lOwnerID)
        {
            lock (Requests) Requests.Add((lProfileID, eInitID, lOwnerID));
        }
    }
}
