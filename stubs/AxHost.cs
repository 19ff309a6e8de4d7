// Stand-in for the ActiveX container, System.Windows.Forms.AxHost, whose Mono version throws off
// Windows (shared/NOTES.md). The wrapper in 003 takes this class as its base. As COM would, it
// creates the control from the class of this assembly whose Guid is the CLSID it is given.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace AxGIIEPADLib
{
    public class AxHost : Control, ISupportInitialize
    {
        private readonly Guid clsid;
        private object ocx;

        public AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
        }

        public System.Windows.Forms.AxHost.State OcxState { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        public object GetOcx()
        {
            return ocx;
        }

        protected virtual void AttachInterfaces() { }

        protected virtual void CreateSink() { }

        protected virtual void DetachSink() { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (ocx == null)
                ocx = Activator.CreateInstance(Array.Find(typeof(AxHost).Assembly.GetTypes(), t => t.GUID == clsid));
            AttachInterfaces();
            CreateSink();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            DetachSink();
            base.OnHandleDestroyed(e);
        }

        [AttributeUsage(AttributeTargets.Class)]
        public sealed class ClsidAttribute : Attribute
        {
            public ClsidAttribute(string clsid)
            {
                Value = clsid;
            }

            public string Value { get; }
        }

        public enum ActiveXInvokeKind
        {
            MethodInvoke,
            PropertyGet,
            PropertySet
        }

        public class InvalidActiveXStateException : Exception
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base(kind + " of " + name + " before the ActiveX control is hosted")
            {
            }
        }

        /// <summary>
        /// Advises the sink on the source's connection point for the event interface's GUID.
        /// </summary>
        public class ConnectionPointCookie
        {
            private IConnectionPoint connectionPoint;
            private int cookie;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                Guid iid = eventInterface.GUID;
                ((IConnectionPointContainer)source).FindConnectionPoint(ref iid, out connectionPoint);
                connectionPoint.Advise(sink, out cookie);
            }

            public void Disconnect()
            {
                connectionPoint.Unadvise(cookie);
            }
        }
    }
}
