/*
 * Checks the generated wrapper and event provider against the stub control hosted by Window's
 * form, counting PadData calls from the three default pen samples.
 */
using System;
using AxGIIEPADLib;
using GIIEPADLib;
using Xunit;

namespace Tests
{
    /// <summary>The wrapper (003) and the event provider (002), on the control as the form hosts it.</summary>
    public class InteropTests
    {
        [Fact]
        public void Wrapper_BeforeTheControlIsHosted_Throws()
        {
            // The stub AxHost creates its control only in OnHandleCreated, so a wrapper never
            // shown has none and the call is expected to throw.
            using (AxGIIEPad pad = new AxGIIEPad())
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => pad.GetNumProviders());
        }

        [Fact]
        public void EventProvider_ReportsToEachHandlerUntilRemovedOrDisposed()
        {
            using (Window w = new Window())
            {
                Type type = typeof(_DGIIEPad).Assembly.GetType("GIIEPADLib._DGIIEPadEvents_EventProvider");
                // The provider wraps the hosted control, which the stub AxHost built from the
                // class whose Guid matches the wrapper's CLSID.
                _DGIIEPadEvents_Event provider = (_DGIIEPadEvents_Event)Activator.CreateInstance(type, w.Pad.GetOcx());
                int first = 0, second = 0;
                GIIEPADLib._DGIIEPadEvents_PadDataEventHandler one = (x, y, z, touch, tap, buttons, time, sequence) => first++;
                provider.PadData += one;
                provider.PadData += (x, y, z, touch, tap, buttons, time, sequence) => second++;
                w.Open(Window.Usb);
                Window.Pump(200);
                // Each open feeds the three pen samples once, so both handlers count 3.
                Assert.Equal(new[] { 3, 3 }, new[] { first, second });

                provider.PadData -= one;
                w.Click("cmdReset");
                w.Open(Window.Usb);
                Window.Pump(200);
                // Only the remaining handler grows, from 3 to 6.
                Assert.Equal(new[] { 3, 6 }, new[] { first, second });

                ((IDisposable)provider).Dispose();
                w.Click("cmdReset");
                w.Open(Window.Usb);
                Window.Pump(200);
                // After Dispose the provider is unadvised, so neither count grows.
                Assert.Equal(new[] { 3, 6 }, new[] { first, second });
            }
        }
    }
}
