using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PrecTempNS;
using Xunit;
using ZedGraph;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrecTempTests
{
    /// <summary>
    /// Sets up the unit stand-in (stubs/unit.py, started by stubs/run.sh) and runs the form against it.
    /// </summary>
    static class Unit
    {
        static readonly string Settings = Environment.GetEnvironmentVariable("UNIT_SETTINGS");
        public const double SampleTime = (1.0 / 1200) * 40.0;

        /// <summary>
        /// Writes the stand-in's settings; the samples are raw counts, one a sample. A serial at or
        /// below 2014000 that no SN formula names reads raw / 40, so a count of 40 * P reads P.
        /// </summary>
        public static void Set(IEnumerable<int> Samples, string Serial = "2013500", string More = "", double Pace = 1, string Model = "MPPU")
        {
            Write("samples.txt", Samples);
            File.WriteAllText(Settings, "model=" + Model + "\nserial=" + Serial + "\nsamples=samples.txt\npace=" + Pace + "\n" + More);
        }

        /// <summary>
        /// Samples that read P1 for n1 samples, then P2 for n2 and so on, on a serial that no
        /// formula names (30 samples a second at 60 Hz).
        /// </summary>
        public static IEnumerable<int> Hold(params double[] PN)
        {
            for (int i = 0; i < PN.Length; i += 2)
                for (int n = 0; n < PN[i + 1]; n++) yield return (int) Math.Round(PN[i] * 40);
        }

        public static void Write(string Name, IEnumerable<int> Counts)
        {
            File.WriteAllLines(Path.Combine(Path.GetDirectoryName(Settings), Name), Counts.Select(C => C.ToString()));
        }

        public static int[] Log()
        {
            return File.ReadAllLines(Path.ChangeExtension(Settings, ".log")).Select(int.Parse).ToArray();
        }

        /// <summary>
        /// Creates and shows the form as Program does. The pty answers later than the 5 ms that
        /// the form waits for the hello reply now and then; the form is then created again, up
        /// to three times.
        /// </summary>
        public static PrecTempMainForm Start()
        {
            for (int Try = 1; ; Try++)
            {
                bool Missed = false;
                var Close = CloseWarnings(() => Missed = true);
                var F = new PrecTempMainForm();
                Close.Dispose();
                if (!Missed || Try == 3)
                {
                    F.Show();
                    return F;
                }
                F.Dispose();
            }
        }

        /// <summary>
        /// Closes each "Warning" box, the one the form shows when no port answers, and tells.
        /// </summary>
        public static Timer CloseWarnings(Action Closed)
        {
            var Close = new Timer { Interval = 100 };
            Close.Tick += (s, e) =>
            {
                foreach (var W in Application.OpenForms.Cast<Form>().Where(B => B.Text == "Warning").ToList())
                {
                    W.Close();
                    Closed();
                }
            };
            Close.Start();
            return Close;
        }

        /// <summary>
        /// Pumps the form's messages and timers until Done holds, or fails after Seconds.
        /// </summary>
        public static void Until(Func<bool> Done, double Seconds = 10)
        {
            var End = DateTime.Now.AddSeconds(Seconds);
            while (!Done())
            {
                Assert.True(DateTime.Now < End, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(2);
            }
        }

        public static void Pump(double Seconds)
        {
            var End = DateTime.Now.AddSeconds(Seconds);
            Until(() => DateTime.Now > End, Seconds + 1);
        }

        public static T Get<T>(this Form F, string Name) where T : Control
        {
            return (T) F.Controls.Find(Name, true)[0];
        }

        public static GraphPane Pane(this Form F)
        {
            return F.Controls.OfType<ZedGraphControl>().Single().GraphPane;
        }

        public static IPointList Curve(this Form F)
        {
            return F.Pane().CurveList[0].Points;
        }

        public static string Events(this Form F)
        {
            return F.Get<TextBox>("PressureEventLog").Text;
        }

        /// <summary>
        /// The event log's lines below its headers, without their time stamps.
        /// </summary>
        public static string[] Lines(this Form F)
        {
            return F.Events().Split(new[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries)
                .Where(L => !L.Contains("--- New Event Log Started")).Select(L => Regex.Replace(L, @"^\d+\.\ds: ", "")).ToArray();
        }

        /// <summary>
        /// Runs the samples against a new form and returns its event lines once Count of them
        /// have been shown, and half a second later.
        /// </summary>
        public static string[] EventsOf(IEnumerable<int> Samples, int Count, double Pace, Action<Form> Setup = null)
        {
            Set(Samples, Pace: Pace);
            using (var F = Start())
            {
                if (Setup != null) Setup(F);
                Until(() => F.Lines().Length >= Count, 40);
                Pump(0.5);
                return F.Lines();
            }
        }
    }
}
