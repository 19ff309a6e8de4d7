/*
 * Shows a fresh frmMain on hardware and pen files in a new temporary folder, pointing PAD_HARDWARE
 * and PAD_PEN at them before the form exists. Reads the form's private fields by reflection.
 * Clicks and waits pump the message loop, because the stub pen and the form's handlers run on it.
 * Test parallelization is turned off because the variables are process-wide.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GenericEPadDemo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// frmMain shown as Main shows it, on hardware and pen files written to a temporary folder.
    /// </summary>
    internal sealed class Window : IDisposable
    {
        /// <summary>
        /// The vision line sits last, where the form also lists it, and its 6 by 3 inches differ
        /// from the 4 by 3 of the other lines.
        /// </summary>
        public const string Hardware =
            "{0A3C1F52-0000-4000-8000-000000000001} 2 2000 1500 4 3 Test USB\n" +
            "{0A3C1F52-0000-4000-8000-000000000002} 1 2000 1500 4 3 Test RS232\n" +
            "{0A3C1F52-0000-4000-8000-000000000003} 0 2000 1500 4 3 Test empty\n" +
            "vision 1 2000 1000 6 3 Test vision\n";
        /// <summary>
        /// Indexes in the form's provider list, which shows the control providers in file order and
        /// then the vision pad.
        /// </summary>
        public const int Usb = 0, Rs232 = 1, Empty = 2, Vision = 3;

        public readonly frmMain Form;
        public readonly string HardwareFile;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// The default pen presses at 100, 100 and at 1000, 750 and then lifts, since the stub
        /// control reports touch only for pressure above 0.
        /// </summary>
        public Window(string hardware = Hardware, string pen = "100 100 50\n1000 750 50\n1000 750 0\n")
        {
            Directory.CreateDirectory(folder);
            HardwareFile = Path.Combine(folder, "pads.txt");
            File.WriteAllText(HardwareFile, hardware);
            File.WriteAllText(Path.Combine(folder, "pen.txt"), pen);
            // The stubs read these variables on each call, so they must be set before the form is
            // built, and tests may rewrite HardwareFile later.
            Environment.SetEnvironmentVariable("PAD_HARDWARE", HardwareFile);
            Environment.SetEnvironmentVariable("PAD_PEN", Path.Combine(folder, "pen.txt"));
            Form = new frmMain();
            Form.Show();
            Pump(100);
        }

        public T Get<T>(string field)
        {
            // Throws a NullReferenceException if frmMain has no such private instance field, and
            // an InvalidCastException if T does not match its type.
            return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public AxGIIEPADLib.AxGIIEPad Pad { get { return Get<AxGIIEPADLib.AxGIIEPad>("axGIIEPad1"); } }

        public PictureBox Picture { get { return Get<PictureBox>("picSignature"); } }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Pump(50);
        }

        /// <summary>Chooses the provider, selects it and opens its first device.</summary>
        public void Open(int provider)
        {
            Get<ComboBox>("cmbDeviceList").SelectedIndex = provider;
            Click("cmdOpenDevice");
            Click("cmdOpenDevice");
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                // DoEvents lets form timers, including the stub pen's 10 ms timer, tick while the
                // test waits; without it no samples arrive.
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>Dark pixels on screen inside the part of the picture box that the form shows.</summary>
        public int DarkPixels()
        {
            // Copies from the screen itself, so the form must be shown and not covered by another
            // window.
            Rectangle area = Rectangle.Intersect(Picture.RectangleToScreen(Picture.ClientRectangle), Form.RectangleToScreen(Form.ClientRectangle));
            int dark = 0;
            using (Bitmap shot = new Bitmap(area.Width, area.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                for (int x = 0; x < area.Width; x++)
                    for (int y = 0; y < area.Height; y++)
                        if (shot.GetPixel(x, y).GetBrightness() < 0.5)
                            dark++;
            }
            return dark;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            // Removes both files only after the form is closed and disposed.
            Directory.Delete(folder, true);
        }
    }
}
