using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxGIIEPADLib
{
    /// <summary>
    /// Hosts the ActiveX control whose CLSID is given in the Clsid attribute, and exposes its
    /// methods and its PadData event to Windows Forms code. Each public method forwards to the
    /// control's _DGIIEPad interface, and events come back through AxGIIEPadEventMulticaster.
    /// </summary>
    [DefaultEvent("PadData")]
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{30778fc6-eaba-43a7-ba39-6875a3b16057}")]
    public class AxGIIEPad : AxHost
    {
        /// <summary>
        /// Set only in AttachInterfaces. It stays null until the control is created, or if the cast
        /// there fails, so every forwarding method checks it first.
        /// </summary>
        private GIIEPADLib._DGIIEPad ocx;
        /// <summary>
        /// Sink object handed to the connection point in CreateSink. It turns the control's
        /// callbacks into calls on RaiseOnPadData.
        /// </summary>
        private AxGIIEPadEventMulticaster eventMulticaster;
        /// <summary>
        /// Holds the event connection made in CreateSink so that DetachSink can disconnect it
        /// later.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// The GUID string passed to the base constructor is the same CLSID as in the Clsid
        /// attribute, so the host creates the control that the attribute names.
        /// </summary>
        public AxGIIEPad() : base("30778fc6-eaba-43a7-ba39-6875a3b16057") { }


        /// <summary>
        /// Subscribers get one call per PadData callback from the control, with this host as the
        /// sender.
        /// </summary>
        public event _DGIIEPadEvents_PadDataEventHandler PadData;

        public virtual void CloseConnection()
        {
            // Every forwarding method uses this guard. Calling it before the control is attached
            // throws InvalidActiveXStateException, naming the method, instead of a
            // NullReferenceException.
            if (ocx == null)
                throw new InvalidActiveXStateException("CloseConnection", ActiveXInvokeKind.MethodInvoke);
            ocx.CloseConnection();
        }

        /// <summary>
        /// The return value is passed back unchanged from the control, and no check on iDevNum is
        /// made here.
        /// </summary>
        public virtual bool OpenConnection(Int16 iDevNum)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("OpenConnection", ActiveXInvokeKind.MethodInvoke);
            return ocx.OpenConnection(iDevNum);
        }

        public virtual Int16 GetNumProviders()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("GetNumProviders", ActiveXInvokeKind.MethodInvoke);
            return ocx.GetNumProviders();
        }

        public virtual string GetProviderClassID(Int16 iIndex)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("GetProviderClassID", ActiveXInvokeKind.MethodInvoke);
            return ocx.GetProviderClassID(iIndex);
        }

        public virtual string GetProviderDescription(ref string pClassID)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("GetProviderDescription", ActiveXInvokeKind.MethodInvoke);
            // Because the class ID is passed by ref, any change the control makes to it reaches
            // the caller's variable.
            return ocx.GetProviderDescription(ref pClassID);
        }

        public virtual void SetProviderDescription(ref string pClassID, ref string pDescription)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("SetProviderDescription", ActiveXInvokeKind.MethodInvoke);
            // Both strings go by ref, so the caller's variables may come back altered by the
            // control.
            ocx.SetProviderDescription(ref pClassID, ref pDescription);
        }

        public virtual bool OpenProvider(ref string pClassID)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("OpenProvider", ActiveXInvokeKind.MethodInvoke);
            return ocx.OpenProvider(ref pClassID);
        }

        public virtual void CloseProvider()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("CloseProvider", ActiveXInvokeKind.MethodInvoke);
            ocx.CloseProvider();
        }

        /// <summary>
        /// Key and value are forwarded by ref, and the control's Int32 result is returned as is.
        /// </summary>
        public virtual Int32 SetDebugParam(ref string pKey, ref string pValue) {
            if (ocx == null)
                throw new InvalidActiveXStateException("SetDebugParam", ActiveXInvokeKind.MethodInvoke);
            return ocx.SetDebugParam(ref pKey, ref pValue);
        }

        public virtual string GetDebugParam(ref string pKey)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("GetDebugParam", ActiveXInvokeKind.MethodInvoke);
            return ocx.GetDebugParam(ref pKey);
        }

        public virtual Int16 GetNumDevices()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("GetNumDevices", ActiveXInvokeKind.MethodInvoke);
            return ocx.GetNumDevices();
        }

        public virtual string ConnGetSerialNumber()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetSerialNumber", ActiveXInvokeKind.MethodInvoke);
            return ocx.ConnGetSerialNumber();
        }

        public virtual Int32 ConnGetDataRangeMinX() {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetDataRangeMinX", ActiveXInvokeKind.MethodInvoke);
            // This and the five other range getters pass the control's values straight through,
            // with no clamping or check that the minimum is below the maximum.
            return ocx.ConnGetDataRangeMinX();
        }

        public virtual Int32 ConnGetDataRangeMinY()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetDataRangeMinY", ActiveXInvokeKind.MethodInvoke);
            return ocx.ConnGetDataRangeMinY();
        }

        public virtual Int32 ConnGetDataRangeMinZ()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetDataRangeMinZ", ActiveXInvokeKind.MethodInvoke);
            return ocx.ConnGetDataRangeMinZ();
        }

        public virtual Int32 ConnGetDataRangeMaxX()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetDataRangeMaxX", ActiveXInvokeKind.MethodInvoke);
            return ocx.ConnGetDataRangeMaxX();
        }

        public virtual Int32 ConnGetDataRangeMaxY()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetDataRangeMaxY", ActiveXInvokeKind.MethodInvoke);
            return ocx.ConnGetDataRangeMaxY();
        }

        public virtual Int32 ConnGetDataRangeMaxZ() {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetDataRangeMaxZ", ActiveXInvokeKind.MethodInvoke);
            return ocx.ConnGetDataRangeMaxZ();
        }

        public virtual Int16 ConnGetNumButtons()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetNumButtons", ActiveXInvokeKind.MethodInvoke);
            return ocx.ConnGetNumButtons();
        }

        /// <summary>
        /// The physical width comes straight from the control.
        /// </summary>
        public virtual Double ConnGetPhysicalX()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetPhysicalX", ActiveXInvokeKind.MethodInvoke);
            return ocx.ConnGetPhysicalX();
        }

        /// <summary>
        /// Returns the control's Double unchanged, like ConnGetPhysicalX.
        /// </summary>
        public virtual Double ConnGetPhysicalY()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ConnGetPhysicalY", ActiveXInvokeKind.MethodInvoke);
            return ocx.ConnGetPhysicalY();
        }

        public virtual string EnumSerialNumberHistory(Int16 iDevNum)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("EnumSerialNumberHistory", ActiveXInvokeKind.MethodInvoke);
            return ocx.EnumSerialNumberHistory(iDevNum);
        }


        /// <summary>
        /// Builds the sink and ties it to the control's _DGIIEPadEvents connection point. Any
        /// exception is swallowed, and then cookie stays unset and PadData is never raised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxGIIEPadEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(GIIEPADLib._DGIIEPadEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null here and the resulting exception is
                // absorbed by the empty catch.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // If GetOcx does not return a _DGIIEPad, the exception is swallowed and ocx stays
                // null, so later calls throw InvalidActiveXStateException.
                ocx = (GIIEPADLib._DGIIEPad)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by the multicaster on each control callback. The null check makes a callback with
        /// no subscribers a no-op.
        /// </summary>
        internal void RaiseOnPadData(object sender, _DGIIEPadEvents_PadDataEvent e)
        {
            if (PadData != null)
                PadData(sender, e);
        }
    }

    /// <summary>
    /// Carries the eight values of one PadData callback unchanged as public fields. For example, a
    /// callback with abs_x 120 and fTouch true yields an object whose abs_x is 120 and whose fTouch
    /// is true.
    /// </summary>
    public class _DGIIEPadEvents_PadDataEvent
    {
        public int abs_x;
        public int abs_y;
        public int abs_z;
        public bool fTouch;
        public bool fTap;
        /// <summary>
        /// Kept as the short that the control passes in, with no decoding into separate buttons.
        /// </summary>
        public short bmButtonState;
        public int dwTimeStamp;
        public int dwSequenceNum;

        public _DGIIEPadEvents_PadDataEvent(int abs_x, int abs_y, int abs_z, bool fTouch, bool fTap, short bmButtonState, int dwTimeStamp, int dwSequenceNum)
        {
            this.abs_x = abs_x;
            this.abs_y = abs_y;
            this.abs_z = abs_z;
            this.fTouch = fTouch;
            this.fTap = fTap;
            this.bmButtonState = bmButtonState;
            this.dwTimeStamp = dwTimeStamp;
            this.dwSequenceNum = dwSequenceNum;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None means COM sees only the _DGIIEPadEvents interface this class
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxGIIEPadEventMulticaster : GIIEPADLib._DGIIEPadEvents
    {
        /// <summary>
        /// The host whose RaiseOnPadData is called for each event.
        /// </summary>
        private AxGIIEPad parent;

        public AxGIIEPadEventMulticaster(AxGIIEPad parent)
        {
            this.parent = parent;
        }


        /// <summary>
        /// Invoked by the control through the connection point. It packs the arguments into an
        /// event object and forwards it, with the parent host as the sender.
        /// </summary>
        public virtual void PadData(int abs_x, int abs_y, int abs_z, bool fTouch, bool fTap, short bmButtonState, int dwTimeStamp, int dwSequenceNum)
        {
            _DGIIEPadEvents_PadDataEvent e = new _DGIIEPadEvents_PadDataEvent(abs_x, abs_y, abs_z, fTouch, fTap, bmButtonState, dwTimeStamp, dwSequenceNum);

            parent.RaiseOnPadData(parent, e);
        }

    } 

	/// <summary>
	/// Signature used by the PadData event on AxGIIEPad.
	/// </summary>
	public delegate void _DGIIEPadEvents_PadDataEventHandler(object sender, _DGIIEPadEvents_PadDataEvent e);
}
