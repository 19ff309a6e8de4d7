/*
 * Drives frmMain through a Window and checks its controls and private fields after each user step,
 * on the pads and pen samples that Window writes. Tests pick control providers by Window's index
 * constants and repeat a test on the vision pad where its numbers differ. Expected sizes come from
 * the hardware lines: the USB pad is 2000 by 1500 over 4 by 3 inches, and the vision pad is 2000
 * by 1000 over 6 by 3. Steps that need the pen or a resize pump the message loop first, because
 * the stub pen runs on a form timer.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>One test a job of frmMain, on the control's provider and, where it differs, the vision pad.</summary>
    public class FormTests
    {
        private static string[] Items(ComboBox box)
        {
            return box.Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        [Fact]
        public void Start_ListsProvidersThenVisionAndSelectsFirst()
        {
            using (Window w = new Window())
            {
                ComboBox list = w.Get<ComboBox>("cmbDeviceList");
                // The three control providers come first in file order and the vision pad comes
                // last; each item reads class id, " - ", description.
                Assert.Equal(new[]
                {
                    "{0A3C1F52-0000-4000-8000-000000000001} - Test USB",
                    "{0A3C1F52-0000-4000-8000-000000000002} - Test RS232",
                    "{0A3C1F52-0000-4000-8000-000000000003} - Test empty",
                    "{AC57EF90-C108-417f-A43B-E01613A93BD5} - Test vision"
                }, Items(list));
                Assert.Equal(0, list.SelectedIndex);
            }
        }

        [Fact]
        public void Start_WithOnlyTheVisionPad_SelectsIt()
        {
            // With no control provider listed, the vision pad is the only item and is still
            // selected.
            using (Window w = new Window("vision 1 2000 1000 6 3 Test vision\n"))
            {
                ComboBox list = w.Get<ComboBox>("cmbDeviceList");
                Assert.Equal(new[] { "{AC57EF90-C108-417f-A43B-E01613A93BD5} - Test vision" }, Items(list));
                Assert.Equal(0, list.SelectedIndex);
            }
        }

        [Fact]
        public void ChoosingProvider_HidesExclusiveOpenForRs232AndUnchecks()
        {
            using (Window w = new Window())
            {
                CheckBox exclusive = w.Get<CheckBox>("chkExclusive");
                ComboBox list = w.Get<ComboBox>("cmbDeviceList");
                // Checked is set before each switch, so the asserts show that choosing either
                // provider clears it. Returning to USB makes the box visible and enabled again but
                // leaves it unchecked.
                exclusive.Checked = true;
                list.SelectedIndex = Window.Rs232;
                Assert.False(exclusive.Visible);
                Assert.False(exclusive.Checked);
                exclusive.Checked = true;
                list.SelectedIndex = Window.Usb;
                Assert.True(exclusive.Visible);
                Assert.True(exclusive.Enabled);
                Assert.False(exclusive.Checked);
            }
        }

        /// <summary>
        /// The device count follows the Devices column of the hardware line: 2 for USB and 1 for
        /// vision. After the first click the button offers to open a device and the provider list
        /// is locked.
        /// </summary>
        [Theory]
        [InlineData(Window.Usb, new[] { "Dev -0", "Dev -1" })]
        [InlineData(Window.Vision, new[] { "Dev -0" })]
        public void SelectProvider_ListsItsDevices(int provider, string[] devices)
        {
            using (Window w = new Window())
            {
                w.Get<ComboBox>("cmbDeviceList").SelectedIndex = provider;
                w.Click("cmdOpenDevice");
                Assert.Equal(devices, Items(w.Get<ComboBox>("cmbDeviceNum")));
                Assert.Equal("Open Device", w.Get<Button>("cmdOpenDevice").Text);
                Assert.False(w.Get<ComboBox>("cmbDeviceList").Enabled);
            }
        }

        /// <summary>
        /// The empty provider has 0 devices in its hardware line, so the form stays on provider
        /// selection, keeps the list enabled and makes no connection.
        /// </summary>
        [Fact]
        public void SelectProvider_WithNoDevices_StaysOnSelection()
        {
            using (Window w = new Window())
            {
                w.Get<ComboBox>("cmbDeviceList").SelectedIndex = Window.Empty;
                w.Click("cmdOpenDevice");
                Assert.Empty(w.Get<ComboBox>("cmbDeviceNum").Items);
                Assert.Equal("Select Provider", w.Get<Button>("cmdOpenDevice").Text);
                Assert.True(w.Get<ComboBox>("cmbDeviceList").Enabled);
                Assert.False(w.Get<bool>("g_fConnected"));
            }
        }

        /// <summary>
        /// Height and width are the pad's inches. The picture is half the form wide and keeps the
        /// pad's aspect with integer division; for example, a 300 pixel wide picture is 225 high
        /// for USB and 150 for vision.
        /// </summary>
        [Theory]
        [InlineData(Window.Usb, "Device is 4 inches by 3 inches", 3, 4)]
        [InlineData(Window.Vision, "Device is 6 inches by 3 inches", 3, 6)]
        public void OpenDevice_ShowsSizeAndFitsPicture(int provider, string info, int height, int width)
        {
            using (Window w = new Window())
            {
                w.Open(provider);
                Assert.Equal(info, w.Get<Label>("lblInfo").Text);
                Assert.Equal("---", w.Get<Button>("cmdOpenDevice").Text);
                Assert.Equal(w.Form.Width / 2, w.Picture.Width);
                Assert.Equal(w.Picture.Width * height / width, w.Picture.Height);
                if (provider == Window.Usb)
                {
                    // The stub returns an empty string for a key never set, so this shows that an
                    // unchecked box sends no exclusive open.
                    string key = "exclusiveOpen";
                    Assert.Equal("", w.Pad.GetDebugParam(ref key));
                }
            }
        }

        [Fact]
        public void OpenDevice_WithExclusiveOpen_SendsExclusiveOpen()
        {
            using (Window w = new Window())
            {
                // The first click selects the default USB provider, so the box is checked just
                // before the second click opens the device.
                w.Click("cmdOpenDevice");
                w.Get<CheckBox>("chkExclusive").Checked = true;
                w.Click("cmdOpenDevice");
                string key = "exclusiveOpen";
                Assert.Equal("1", w.Pad.GetDebugParam(ref key));
                Assert.True(w.Get<bool>("g_fOpened"));
            }
        }

        [Fact]
        public void OpenDevice_AfterUnplug_LeavesButtonDisabled()
        {
            using (Window w = new Window())
            {
                w.Click("cmdOpenDevice");
                // Pad.ReadAll rereads the file on each call, so an empty file unplugs the selected
                // provider and the open on the second click fails.
                File.WriteAllText(w.HardwareFile, "");
                w.Click("cmdOpenDevice");
                Assert.False(w.Get<Button>("cmdOpenDevice").Enabled);
                Assert.False(w.Get<bool>("g_fOpened"));
                Assert.Equal("Info area", w.Get<Label>("lblInfo").Text);
            }
        }

        /// <summary>
        /// The last pen sample is at 1000, 750 and every pad spans 2000 in X. So g_lastX is the
        /// picture width times 1000 / 2000, and g_lastY is the height times 750 over the pad's
        /// MaxY; a 400 by 300 USB picture gives 200 and 150. The 300 ms pump leaves room for the
        /// three 10 ms timer ticks.
        /// </summary>
        [Theory]
        [InlineData(Window.Usb, 1500)]
        [InlineData(Window.Vision, 1000)]
        public void Signing_DrawsThePenStrokes(int provider, int maxY)
        {
            using (Window w = new Window())
            {
                int blank = w.DarkPixels();
                w.Open(provider);
                Window.Pump(300);
                Assert.True(w.DarkPixels() > blank + 20);
                Assert.Equal(w.Picture.Width * 1000L / 2000, w.Get<long>("g_lastX"));
                Assert.Equal(w.Picture.Height * 750L / maxY, w.Get<long>("g_lastY"));
            }
        }

        [Fact]
        public void Clear_WipesTheDrawing()
        {
            using (Window w = new Window())
            {
                // The blank count is taken before the pen draws, so equality after Clear means
                // every stroke pixel was wiped.
                int blank = w.DarkPixels();
                w.Open(Window.Usb);
                Window.Pump(300);
                w.Click("cmdClear");
                Assert.Equal(blank, w.DarkPixels());
            }
        }

        /// <summary>
        /// In the stub, GetNumDevices gives 0 only while no provider is open, so its last assert
        /// shows that Reset closed the provider as well as the connection.
        /// </summary>
        [Theory]
        [InlineData(Window.Usb)]
        [InlineData(Window.Vision)]
        public void ResetSelection_ClosesAndReturnsToProviderSelection(int provider)
        {
            using (Window w = new Window())
            {
                w.Open(provider);
                w.Click("cmdReset");
                Assert.Equal("Select Provider", w.Get<Button>("cmdOpenDevice").Text);
                Assert.True(w.Get<ComboBox>("cmbDeviceList").Enabled);
                Assert.Empty(w.Get<ComboBox>("cmbDeviceNum").Items);
                Assert.False(w.Get<Button>("cmdReset").Enabled);
                Assert.Equal("", w.Get<Label>("lblInfo").Text);
                Assert.False(w.Get<bool>("g_fOpened") || w.Get<bool>("g_useVision"));
                Assert.Equal(0, w.Pad.GetNumDevices());
            }
        }

        /// <summary>
        /// Before a device is open, widening the form leaves the picture alone. Once a device is
        /// open, the picture follows half the new form width and the pad's aspect after the resize
        /// is pumped.
        /// </summary>
        [Theory]
        [InlineData(Window.Usb, 3, 4)]
        [InlineData(Window.Vision, 3, 6)]
        public void Resizing_ResizesPictureWhileOpen(int provider, int height, int width)
        {
            using (Window w = new Window())
            {
                int closed = w.Picture.Width;
                w.Form.Width += 100;
                Assert.Equal(closed, w.Picture.Width);
                w.Open(provider);
                w.Form.Width += 200;
                Window.Pump(50);
                Assert.Equal(w.Form.Width / 2, w.Picture.Width);
                Assert.Equal(w.Picture.Width * height / width, w.Picture.Height);
            }
        }

        /// <summary>
        /// GetNumDevices is 0 in the stub only with no provider open, so closing the form must
        /// close the provider and clear the vision flag.
        /// </summary>
        [Theory]
        [InlineData(Window.Usb)]
        [InlineData(Window.Vision)]
        public void Closing_ClosesConnectionAndProvider(int provider)
        {
            using (Window w = new Window())
            {
                w.Open(provider);
                w.Form.Close();
                Assert.False(w.Get<bool>("g_useVision"));
                Assert.Equal(0, w.Pad.GetNumDevices());
            }
        }
    }
}
