/*
 * Wraps a native client object from MNetComClient2_x64.dll: the constructor creates it and keeps
 * its pointer, DisconnectFromServer and AreWeConnected pass that pointer to native calls, and
 * Dispose or the finalizer deletes it. The record classes are plain containers whose constructors
 * preallocate fixed-size arrays. Each of the six delegate types takes one record, a count, an
 * object name and a context object. A static field remembers the most recently constructed client
 * so that GetMNC can return it.
 */
using System;
using System.Runtime.InteropServices;

namespace MNetCom {
#region struct MSERec
    public class MSERec
    {
        public MSERec()
        {
            // The second dimension is 1 here, 2 in MSTRec and 4 in MTTRec; all three use 32 rows
            // and eight dnParams entries.
            snData = new short[32, 1];
            dnParams = new int[8];
        }
        public UInt64 qwTimeStamp;
        public UInt32 dwScNumber;
        public UInt32 dwCellNumber;
        public int[] dnParams;
        public short[,] snData;
    } ;
    #endregion

#region struct MSTRec
    public class MSTRec 
    {
        public MSTRec()
        {
            snData = new short[32,2];
            dnParams = new int[8];
        }
        public UInt64 qwTimeStamp;
        public UInt32 dwScNumber;
        public UInt32 dwCellNumber;
        public int[] dnParams;
        public short[,] snData;
    } ;
#endregion

#region struct MTTRec
    public class MTTRec 
    {
        public MTTRec()
        {
            snData = new short[32,4];
            dnParams = new int[8];
        }
        public UInt64 qwTimeStamp;
        public UInt32 dwScNumber;
        public UInt32 dwCellNumber;
        public int[] dnParams;
        public short[,] snData;
    } ;
#endregion

#region struct MCRRec
    public class MCRRec
    {
        public MCRRec()
        {
            // Always allocated with 512 entries, whatever dwNumValidSamples later holds.
            snSamples = new short[512];
        }
        public UInt64 qwTimeStamp;
        public UInt32 dwChannelNum;
        public UInt32 dwSampleFreq;
        public UInt32 dwNumValidSamples;
        public short[] snSamples;
    }
    #endregion

#region struct MEventRec
    public class MEventRec
    {
        public MEventRec()
        {
            dnExtra = new int[8];
        }
        public Int16 nstx;
        public Int16 npkt_id;
        public Int16 npkt_data_size;
        public Int64 qwTimeStamp; //64-bit timestamp of when the event happened
        
        public Int16 nevent_id;
        public Int16 nttl;
        public Int16 ncrc;
        public Int16 ndummy1;
        public Int16 ndummy2;

        public Int32[] dnExtra;	//for various purposes
        public string EventString;
    } ;
    #endregion

#region struct MVideoRec
    public class MVideoRec
    {
        public MVideoRec()
        {
            // Sized to 400 points and 50 targets at construction; nothing here resizes them.
            dwPoints = new UInt32[400];
            dntargets = new int[50];
        }
        public uint[] dwPoints;
        public UInt16 swstx;
        public UInt16 swid;
        public UInt16 swdata_size;
        public UInt64 qwTimeStamp;
        public Int16 sncrc;
        public Int32 dnextracted_x;
        public Int32 dnextracted_y;
        public Int32 dnextracted_angle;
        public Int32[] dntargets;
    } ;

#endregion
    
#region MNetComClient
    public class MNetComClient : IDisposable
    {
        /// <summary>
        /// Each delegate field pairs with the Object field of the same prefix below, whose type
        /// matches the myClassPtr first parameter of that delegate type.
        /// </summary>
        public MNC_SECallback mSECallback;
        public MNC_STCallback mSTCallback;
        public MNC_TTCallback mTTCallback;
        public MNC_CSCCallback mCSCCallback;
        public MNC_EVCallback mEVCallback;
        public MNC_VTCallback mVTCallback;

        public Object mSECallbackObject;
        public Object mSTCallbackObject;
        public Object mTTCallbackObject;
        public Object mCSCCallbackObject;
        public Object mEVCallbackObject;
        public Object mVTCallbackObject;

        /// <summary>
        /// All four entry points take or return the raw native pointer that is kept in pClient.
        /// </summary>
        [DllImport("MNetComClient2_x64.dll")]
        static private unsafe extern NetCom.NetComClient* MSample64_newMNetComClient();
        [DllImport("MNetComClient2_x64.dll")]
        static private unsafe extern void MSample64_deleteMNetComClient(NetCom.NetComClient* pClient);
        /// <summary>
        /// bool results are marshalled as one byte (U1) rather than the default four-byte Win32
        /// BOOL, so the native return value is read as a single byte.
        /// </summary>
        [DllImport("MNetComClient2_x64.dll")]
        [return:MarshalAs(UnmanagedType.U1)]
        static private unsafe extern bool MSample64_DisconnectFromServer(NetCom.NetComClient* pClient);
        [DllImport("MNetComClient2_x64.dll")]
        [return: MarshalAs(UnmanagedType.U1)]
        static private unsafe extern bool MSample64_AreWeConnected(NetCom.NetComClient* pClient);

        /// <summary>
        /// Every constructor call overwrites this field, so with several instances only the latest
        /// one is reachable through GetMNC; Dispose does not clear it.
        /// </summary>
        static MNetComClient mThisPtr;

        /// <summary>
        /// Set to null after cleanup; the null check in both cleanup paths keeps the native delete
        /// from running twice on the same pointer.
        /// </summary>
        unsafe private NetCom.NetComClient* pClient;

        unsafe public MNetComClient()
        {
            pClient = MSample64_newMNetComClient();
            mThisPtr = this;
        }
        
        ~MNetComClient() 
        {
            Dispose(false);
        }

        unsafe private void CleanupUnmgd()
        {
            if (pClient != null)
            {
                MSample64_deleteMNetComClient(pClient);
                pClient = null;
            }
        }
        
        unsafe private void CleanupMgdUnmgd()
        {
            CleanupUnmgd();
        }

        /// <summary>
        /// Passes pClient straight through with no check of its own; the result comes entirely from
        /// the native call.
        /// </summary>
        unsafe public bool DisconnectFromServer()
        {
            return MSample64_DisconnectFromServer(pClient);
        }
        unsafe public bool AreWeConnected()
        {
            return MSample64_AreWeConnected(pClient);
        }

        /// <summary>
        /// Returns null until the first MNetComClient has been constructed.
        /// </summary>
        public static MNetComClient GetMNC()
        {
            return mThisPtr;
        }

        /// <summary>
        /// Both branches end in the same delete-and-null of pClient. true comes from Dispose() and
        /// false from the finalizer, and the null check turns a repeated call into a no-op.
        /// </summary>
        protected virtual unsafe void Dispose(bool fDisposing)
        {
            if (fDisposing)
            {
                if (pClient != null)
                {
                    MSample64_deleteMNetComClient(pClient);
                    pClient = null;
                }
            }
            else {
                CleanupMgdUnmgd();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Once the object has been disposed explicitly, the finalizer is suppressed, because
            // the native object has already been freed.
            GC.SuppressFinalize(this); 
        }
    };

    /// <summary>
    /// In every delegate type, records is a single record object rather than an array, passed
    /// alongside numRecords.
    /// </summary>
    public delegate void MNC_SECallback(Object myClassPtr, MSERec records, int numRecords, String objectName);
    public delegate void MNC_STCallback(Object myClassPtr, MSTRec records, int numRecords, String objectName);
    public delegate void MNC_TTCallback(Object myClassPtr, MTTRec records, int numRecords, String objectName);
    public delegate void MNC_CSCCallback(Object myClassPtr, MCRRec records, int numRecords, String objectName);
    public delegate void MNC_EVCallback(Object myClassPtr, MEventRec records, int numRecords, String objectName);
    public delegate void MNC_VTCallback(Object myClassPtr, MVideoRec records, int numRecords, String objectName);

#endregion
};
