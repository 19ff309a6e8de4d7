// Stand-in for the pad's ActiveX control (CLSID below), which these machines lack. Its providers
// are the pads of the hardware file but the vision line, in file order; its pen sends PadData to
// every sink advised on its _DGIIEPadEvents connection point.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using GIIEPADLib;

namespace Stubs
{
    [Guid("30778FC6-EABA-43A7-BA39-6875A3B16057")]
    public class PadControl : _DGIIEPad, IConnectionPointContainer, IConnectionPoint
    {
        private readonly Dictionary<int, _DGIIEPadEvents> sinks = new Dictionary<int, _DGIIEPadEvents>();
        private readonly Dictionary<string, string> descriptions = new Dictionary<string, string>();
        private readonly Dictionary<string, string> debugParams = new Dictionary<string, string>();
        private int lastCookie;
        private Pad provider;
        private Pad connection;
        private short device;
        private PenFeed pen;

        private static List<Pad> Providers()
        {
            return Pad.ReadAll().FindAll(p => p.Id != Pad.Vision);
        }

        /// <summary>
        /// The listed provider that the text begins with, since frmMain passes "class id - description".
        /// </summary>
        private static Pad Find(string text)
        {
            return Providers().Find(p => text.StartsWith(p.Id, StringComparison.Ordinal));
        }

        /// <summary>
        /// The open provider as the hardware file lists it now; null once it is unplugged.
        /// </summary>
        private Pad OpenPad()
        {
            return provider == null ? null : Find(provider.Id);
        }

        public void CloseConnection()
        {
            if (pen != null)
                pen.Stop();
            pen = null;
            connection = null;
        }

        public bool OpenConnection(short iDevNum)
        {
            CloseConnection();
            Pad pad = OpenPad();
            if (pad == null || iDevNum < 0 || iDevNum >= pad.Devices)
                return false;
            connection = pad;
            device = iDevNum;
            pen = new PenFeed((x, y, z, ms, seq) =>
            {
                foreach (_DGIIEPadEvents sink in new List<_DGIIEPadEvents>(sinks.Values))
                    sink.PadData(x, y, z, z > 0, false, 0, ms, seq);
            });
            return true;
        }

        public short GetNumProviders()
        {
            return (short)Providers().Count;
        }

        public string GetProviderClassID(short iIndex)
        {
            return Providers()[iIndex].Id;
        }

        public string GetProviderDescription(ref string pClassID)
        {
            string description;
            if (descriptions.TryGetValue(pClassID, out description))
                return description;
            Pad pad = Find(pClassID);
            return pad == null ? "" : pad.Description;
        }

        public void SetProviderDescription(ref string pClassID, ref string pDescription)
        {
            descriptions[pClassID] = pDescription;
        }

        public bool OpenProvider(ref string pClassID)
        {
            provider = Find(pClassID);
            return provider != null;
        }

        public void CloseProvider()
        {
            CloseConnection();
            provider = null;
        }

        public int SetDebugParam(ref string pKey, ref string pValue)
        {
            debugParams[pKey] = pValue;
            return 0;
        }

        public string GetDebugParam(ref string pKey)
        {
            string value;
            return debugParams.TryGetValue(pKey, out value) ? value : "";
        }

        public short GetNumDevices()
        {
            Pad pad = OpenPad();
            return (short)(pad == null ? 0 : pad.Devices);
        }

        public string ConnGetSerialNumber()
        {
            return EnumSerialNumberHistory(device);
        }

        public int ConnGetDataRangeMinX() { return 0; }

        public int ConnGetDataRangeMinY() { return 0; }

        public int ConnGetDataRangeMinZ() { return 0; }

        public int ConnGetDataRangeMaxX() { return connection.MaxX; }

        public int ConnGetDataRangeMaxY() { return connection.MaxY; }

        public int ConnGetDataRangeMaxZ() { return 0; }

        public short ConnGetNumButtons() { return 0; }

        public double ConnGetPhysicalX() { return connection.WidthInches; }

        public double ConnGetPhysicalY() { return connection.HeightInches; }

        public string EnumSerialNumberHistory(short iDevNum)
        {
            return provider.Id + "-" + iDevNum;
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DGIIEPadEvents).GUID)
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            ppCP = this;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_DGIIEPadEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            // A sink lacking _DGIIEPadEvents fails here with an InvalidCastException, whereas a
            // standard COM connection point returns CONNECT_E_CANNOTCONNECT.
            sinks.Add(pdwCookie, (_DGIIEPadEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // An unknown cookie is ignored in this stub, whereas a standard COM connection point
            // returns CONNECT_E_NOCONNECTION.
            sinks.Remove(dwCookie);
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }
    }
}
