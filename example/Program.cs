/*
 * Runs MNetComClient from a caller's side. It creates two clients and prints their connection
 * state and which one the static GetMNC reports, then disposes both. Last, it builds one record of
 * each stream type and prints its array sizes.
 */
using System;
using MNetCom;

namespace MNetComExample {
    /// <summary>
    /// Does a caller's part with MNetComClient: two clients, their state, disposal, and one record
    /// of each of the six stream types.
    /// </summary>
    class Program
    {
        static void Main()
        {
            MNetComClient first = new MNetComClient();
            Console.WriteLine("AreWeConnected: " + first.AreWeConnected());
            Console.WriteLine("GetMNC returns this client: " + (MNetComClient.GetMNC() == first));
            // The client never connected, so this shows how disconnecting from an idle client
            // reports.
            Console.WriteLine("DisconnectFromServer: " + first.DisconnectFromServer());

            MNetComClient second = new MNetComClient();
            // Since GetMNC is static, this shows whether the newer client replaced the first.
            Console.WriteLine("GetMNC returns the second client: " + (MNetComClient.GetMNC() == second));

            first.Dispose();
            second.Dispose();
            // The repeated call shows that a second Dispose does not free the native client again.
            second.Dispose();
            Console.WriteLine("Disposed both clients, the second one twice");

            MSERec se = new MSERec();
            MSTRec st = new MSTRec();
            MTTRec tt = new MTTRec();
            // GetLength(0) and GetLength(1) print the two dimensions of the rectangular snData
            // array.
            Console.WriteLine("MSERec: snData " + se.snData.GetLength(0) + "x" + se.snData.GetLength(1) + ", dnParams " + se.dnParams.Length);
            Console.WriteLine("MSTRec: snData " + st.snData.GetLength(0) + "x" + st.snData.GetLength(1) + ", dnParams " + st.dnParams.Length);
            Console.WriteLine("MTTRec: snData " + tt.snData.GetLength(0) + "x" + tt.snData.GetLength(1) + ", dnParams " + tt.dnParams.Length);
            Console.WriteLine("MCRRec: snSamples " + new MCRRec().snSamples.Length);
            Console.WriteLine("MEventRec: dnExtra " + new MEventRec().dnExtra.Length);
            MVideoRec vt = new MVideoRec();
            Console.WriteLine("MVideoRec: dwPoints " + vt.dwPoints.Length + ", dntargets " + vt.dntargets.Length);
        }
    }
};
