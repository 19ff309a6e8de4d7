/*
 * Declares managed bindings for a COM control identified by the GUIDs below. GIIEPadClass is a
 * COM-imported class whose extern members have no managed body; the runtime dispatches them to the
 * control's IDispatch interface _DGIIEPad by DispId. _DGIIEPadEvents is the control's outgoing
 * interface, with a single PadData callback. Subscribing to PadData through _DGIIEPadEvents_Event
 * reaches _DGIIEPadEvents_EventProvider, which finds the control's connection point for that
 * interface and advises a new _DGIIEPadEvents_SinkHelper for each handler; the sink passes the
 * eight callback values to its delegate. The provider's sink list and connection point are shared
 * state, guarded by a monitor on the provider.
 */
namespace GIIEPADLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM. Its parameters match
    /// _DGIIEPadEvents.PadData one for one, so the sink can pass the callback's arguments through
    /// unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DGIIEPadEvents_PadDataEventHandler(int abs_x, int abs_y, int abs_z, bool fTouch, bool fTap, short bmButtonState, int dwTimeStamp, int dwSequenceNum);

    /// <summary>
    /// Sink object handed to the connection point by Advise; COM calls its PadData.
    /// ClassInterfaceType.None exposes only the _DGIIEPadEvents implementation. The provider
    /// creates one sink per subscribed delegate.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DGIIEPadEvents_SinkHelper : _DGIIEPadEvents
    {
        /// <summary>
        /// Set by the provider's add accessor only after Advise succeeds; it stays null until then.
        /// </summary>
        public _DGIIEPadEvents_PadDataEventHandler m_PadDataDelegate;
        /// <summary>
        /// Cookie returned by Advise; the provider passes it back to Unadvise to detach exactly
        /// this sink. It stays 0 until the sink is advised.
        /// </summary>
        public int m_dwCookie;
        public void PadData(int abs_x, int abs_y, int abs_z, bool fTouch, bool fTap, short bmButtonState, int dwTimeStamp, int dwSequenceNum)
        {
            // Callbacks that arrive between Advise and the delegate assignment in add find null
            // here and are dropped instead of throwing.
            if ((this.m_PadDataDelegate != null))
            {
                this.m_PadDataDelegate(abs_x, abs_y, abs_z, fTouch, fTap, bmButtonState, dwTimeStamp, dwSequenceNum);
                return;
            }
        }
        /// <summary>
        /// Internal, so only code in this assembly, in practice the provider, creates sinks; both
        /// fields start empty and are filled by add.
        /// </summary>
        internal _DGIIEPadEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_PadDataDelegate = null;
        }
    }
    
    /// <summary>
    /// Turns managed subscriptions to PadData into COM Advise and Unadvise calls on the control's
    /// connection point. It is named in the ComEventInterface attribute, so the runtime constructs
    /// it with the control object as the container.
    /// </summary>
    internal sealed class _DGIIEPadEvents_EventProvider : _DGIIEPadEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; only Init uses it, to look up the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink per add, in subscription order. It is null before the first add, and again
        /// after the last handler is removed or after Cleanup.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Found lazily; null means the next add must run Init first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point by the GUID of _DGIIEPadEvents. If FindConnectionPoint
        /// fails, the COM error surfaces as an exception out of add, both fields stay null, and the
        /// next add retries.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            System.Guid eventsGuid = typeof(_DGIIEPadEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            // A fresh list here pairs with the null reset in remove and Cleanup, so subscribing
            // again after every handler is gone starts from an empty list.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public event _DGIIEPadEvents_PadDataEventHandler PadData
        {
            add
            {
                // Locks the provider itself, so add, remove and Cleanup, including Cleanup run by
                // the finalizer, never interleave on the list or the connection point.
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Reached on the first add, and on the first add after the last handler
                        // was removed or Cleanup ran.
                        this.Init();
                    }
                    // Each add makes its own sink, even for a delegate that is already subscribed.
                    // Adding the same delegate twice advises twice, so it is invoked twice per
                    // callback.
                    _DGIIEPadEvents_SinkHelper sinkHelper = new _DGIIEPadEvents_SinkHelper();
                    int cookie = 0;
                    // If Advise throws, the sink has not been listed yet, so there is nothing to
                    // undo.
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_PadDataDelegate = value;
                    // Keeping the sink in the list keeps its cookie available for Unadvise in
                    // remove and Cleanup.
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Linear search that removes only the first sink whose delegate equals value. For
            // example, with the list [A, B, A], removing A drops index 0 and unadvises its cookie,
            // while the sink at the old index 2 stays advised.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // A null list means nothing is subscribed, so removing any handler is a no-op.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        // count is read before any removal. The loop breaks right after RemoveAt,
                        // so the stale count is never used to index.
                        if ((0 < count))
                        {
                            do
                            {
                                _DGIIEPadEvents_SinkHelper sinkHelper = ((_DGIIEPadEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                                // Delegate equality compares target and method, so a new delegate
                                // built from the same method on the same object still matches.
                                if (((null != sinkHelper.m_PadDataDelegate) 
                                            && sinkHelper.m_PadDataDelegate.Equals(value)))
                                {
                                    // The sink leaves the list before Unadvise. If Unadvise
                                    // throws, the sink is already unlisted and the exception
                                    // escapes after the lock is released.
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // count == 1 means this sink was the only one. The connection
                                    // point is then released and both fields are nulled, so the
                                    // next add runs Init again. While other sinks remain, the
                                    // connection point is kept.
                                    if ((count == 1))
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < count));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException if the object is not an IConnectionPointContainer.
        /// No COM call is made until the first add.
        /// </summary>
        public _DGIIEPadEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Unadvises every sink still in the list and releases the connection point, under the
        /// same lock as add and remove; what Unadvise or the release throws is swallowed.
        /// </summary>
        private void Cleanup()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                try
                {
                    // A null list means there is nothing to unadvise. The connection point is null
                    // then too, since both fields are set and cleared together.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        foreach (_DGIIEPadEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                }
                catch (System.Exception)
                {
                }
                // The fields are cleared outside the inner try, so they are reset even after a
                // swallowed failure. A second Cleanup call therefore finds a null list and does
                // nothing.
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs Cleanup on the finalizer thread when Dispose was never called; it takes the same
        /// lock as add and remove.
        /// </summary>
        ~_DGIIEPadEvents_EventProvider()
        {
            this.Cleanup();
        }

        public void Dispose()
        {
            this.Cleanup();
            // Cleanup has already run, so the finalizer is suppressed to keep it from running
            // Cleanup a second time.
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Because the class is ComImport, constructing it creates the COM object registered under this
    /// class GUID. ComSourceInterfaces names _DGIIEPadEvents as its event source, and the runtime
    /// wires PadData subscriptions through _DGIIEPadEvents_Event and its provider.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.GuidAttribute("30778FC6-EABA-43A7-BA39-6875A3B16057")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("GIIEPADLib._DGIIEPadEvents\0\0")]
    public class GIIEPadClass : _DGIIEPad, GIIEPad, _DGIIEPadEvents_Event
    {
        /// <summary>
        /// Each DispId must match the one on the same member of _DGIIEPad, because calls are
        /// dispatched by id rather than by name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseConnection();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenConnection(short iDevNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short GetNumProviders();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetProviderClassID(short iIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetProviderDescription([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pClassID);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetProviderDescription([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pClassID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pDescription);
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenProvider([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pClassID);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseProvider();
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetDebugParam([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pKey, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDebugParam([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pKey);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short GetNumDevices();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ConnGetSerialNumber();
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ConnGetDataRangeMinX();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ConnGetDataRangeMinY();
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ConnGetDataRangeMinZ();
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ConnGetDataRangeMaxX();
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ConnGetDataRangeMaxY();
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ConnGetDataRangeMaxZ();
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short ConnGetNumButtons();
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double ConnGetPhysicalX();
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double ConnGetPhysicalY();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string EnumSerialNumberHistory(short iDevNum);

        /// <summary>
        /// Declared extern with no accessor bodies; the runtime routes add and remove through
        /// _DGIIEPadEvents_Event to the event provider.
        /// </summary>
        public virtual extern event _DGIIEPadEvents_PadDataEventHandler PadData;
    }

    /// <summary>
    /// Coclass interface of the control: the dispatch interface joined with its events.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("514F0648-839E-4941-91E3-A3B8137DD019")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(GIIEPadClass))]
    public interface GIIEPad : _DGIIEPad, _DGIIEPadEvents_Event
    {
    }

    /// <summary>
    /// Event interface of the control; the runtime serves it through _DGIIEPadEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_DGIIEPadEvents), typeof(_DGIIEPadEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _DGIIEPadEvents_Event
    {
        /// <summary>
        /// Declared here so that subscribing on a GIIEPad reference reaches the provider's add and
        /// remove accessors.
        /// </summary>
        event _DGIIEPadEvents_PadDataEventHandler PadData;
    }

    /// <summary>
    /// IDispatch-only interface, so every call goes through IDispatch with the DispIds below, and
    /// member order does not matter. It shares its GUID with GIIEPad, whose CoClass attribute maps
    /// it to GIIEPadClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("514F0648-839E-4941-91E3-A3B8137DD019")]
    public interface _DGIIEPad
    {
        /// <summary>
        /// DispIds 1 to 22 here are the ids GIIEPadClass repeats on its extern members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseConnection();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OpenConnection(short iDevNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetNumProviders();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProviderClassID(short iIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProviderDescription([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pClassID);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetProviderDescription([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pClassID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pDescription);
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OpenProvider([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pClassID);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseProvider();
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetDebugParam([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pKey, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDebugParam([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pKey);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetNumDevices();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ConnGetSerialNumber();
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ConnGetDataRangeMinX();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ConnGetDataRangeMinY();
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ConnGetDataRangeMinZ();
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ConnGetDataRangeMaxX();
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ConnGetDataRangeMaxY();
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ConnGetDataRangeMaxZ();
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short ConnGetNumButtons();
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double ConnGetPhysicalX();
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double ConnGetPhysicalY();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string EnumSerialNumberHistory(short iDevNum);
    }

    /// <summary>
    /// The outgoing interface that each sink implements. Its GUID is the key Init passes to
    /// FindConnectionPoint.
    /// </summary>
    [ComImport]
    [Guid("9034793D-3418-42C6-B56A-911E21B5D057")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DGIIEPadEvents
    {
        /// <summary>
        /// The connection point invokes the sink by DispId 1, so this id must stay in step with the
        /// control's event definition.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PadData(int abs_x, int abs_y, int abs_z, bool fTouch, bool fTap, short bmButtonState, int dwTimeStamp, int dwSequenceNum);
    }

}
