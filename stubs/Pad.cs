// Stand-in for the pad hardware and its pen, shared by the pad control and the vision pad SDK:
// the pads listed in the file named by PAD_HARDWARE, and the pen samples of the file named by
// PAD_PEN (formats in README.md). With a variable unset there is no pad, or no pen.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Stubs
{
    internal class Pad
    {
        public const string Vision = "vision";

        public string Id;
        public int Devices;
        public int MaxX;
        public int MaxY;
        public double WidthInches;
        public double HeightInches;
        public string Description;

        /// <summary>
        /// Reads the file anew on every call, so that editing it between two steps unplugs a pad.
        /// </summary>
        public static List<Pad> ReadAll()
        {
            List<Pad> pads = new List<Pad>();
            foreach (string[] f in ReadFields("PAD_HARDWARE", 7))
            {
                pads.Add(new Pad
                {
                    Id = f[0],
                    Devices = int.Parse(f[1]),
                    MaxX = int.Parse(f[2]),
                    MaxY = int.Parse(f[3]),
                    WidthInches = double.Parse(f[4], CultureInfo.InvariantCulture),
                    HeightInches = double.Parse(f[5], CultureInfo.InvariantCulture),
                    Description = f.Length > 6 ? f[6].Trim() : ""
                });
            }
            return pads;
        }

        /// <summary>
        /// The fields of each line of the file that the variable names, but blank and # lines.
        /// </summary>
        public static IEnumerable<string[]> ReadFields(string variable, int count)
        {
            string path = Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(path))
                yield break;
            foreach (string line in File.ReadAllLines(path))
            {
                string text = line.Trim();
                if (text.Length > 0 && !text.StartsWith("#"))
                    yield return text.Split(new[] { ' ', '\t' }, count, StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }

    /// <summary>
    /// Sends one pen sample (x, y, pressure, milliseconds since the open, sequence number) per
    /// timer tick, until the pen file ends or Stop is called.
    /// </summary>
    internal class PenFeed
    {
        private readonly Timer timer = new Timer { Interval = 10 };
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly List<int[]> samples = new List<int[]>();
        private int next;

        public PenFeed(Action<int, int, int, int, int> send)
        {
            foreach (string[] f in Pad.ReadFields("PAD_PEN", 3))
                samples.Add(Array.ConvertAll(f, int.Parse));
            timer.Tick += delegate
            {
                if (next >= samples.Count)
                {
                    Stop();
                    return;
                }
                int[] sample = samples[next];
                send(sample[0], sample[1], sample[2], (int)clock.ElapsedMilliseconds, next++);
            };
            timer.Start();
        }

        public void Stop()
        {
            timer.Dispose();
        }
    }
}
