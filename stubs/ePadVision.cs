// Stand-in for the vision pad SDK, which these machines lack: just what frmMain uses. Its pad is
// the "vision" line of the hardware file; its pen sends SignatureDataEvent.
using System;
using Interlink.ePad.ePadCore;
using Stubs;

namespace Interlink.ePad.ePadCore
{
    public delegate void SignatureDataDelegate(int xAxis, int yAxis, int pressure, int timeStamp);

    public class ePadException : Exception
    {
        public ePadException(string message) : base(message) { }
    }

    public class AxisRange
    {
        public int Min;
        public int Max;
    }

    public class SignatureDataRange
    {
        public AxisRange XRange;
        public AxisRange YRange;
    }

    public class PadInfo
    {
        public double SignAreaWidthInInch;
        public double signAreaHeightInInch;
    }
}

namespace Interlink.ePad.ePadVision
{
    public class ePadVision
    {
        private PenFeed pen;

        public event SignatureDataDelegate SignatureDataEvent;

        public SignatureDataRange SignatureDataRange { get; private set; }

        public PadInfo PadInfo { get; private set; }

        private static Pad VisionPad()
        {
            return Pad.ReadAll().Find(p => p.Id == Pad.Vision);
        }

        public string ProviderDescription
        {
            get { Pad pad = VisionPad(); return pad == null ? "" : pad.Description; }
        }

        public int DeviceCount
        {
            get { Pad pad = VisionPad(); return pad == null ? 0 : pad.Devices; }
        }

        public void Open(int device)
        {
            Pad pad = VisionPad();
            if (pad == null || device < 0 || device >= pad.Devices)
                throw new ePadException("No vision pad device " + device);
            Close();
            SignatureDataRange = new SignatureDataRange
            {
                XRange = new AxisRange { Min = 0, Max = pad.MaxX },
                YRange = new AxisRange { Min = 0, Max = pad.MaxY }
            };
            PadInfo = new PadInfo { SignAreaWidthInInch = pad.WidthInches, signAreaHeightInInch = pad.HeightInches };
            pen = new PenFeed((x, y, pressure, ms, seq) =>
            {
                if (SignatureDataEvent != null)
                    SignatureDataEvent(x, y, pressure, ms);
            });
        }

        public void Close()
        {
            if (pen != null)
                pen.Stop();
            pen = null;
        }
    }
}
