/*
 * Exercises PrecTempMainForm end to end through the Unit helpers. Unit.Set writes the sample
 * counts and settings the unit serves, Unit.Start builds and shows the form, and Unit.Until or
 * Unit.Pump run its message loop until a condition holds. Assertions then read the form's
 * controls, its single ZedGraph curve and the bytes the unit logged. Set must come before Start,
 * because the form talks to the unit while it is constructed. The byte log is read after the using
 * block so that bytes sent on disposal are in it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PrecTempNS;
using Xunit;
using ZedGraph;

namespace PrecTempTests
{
    /// <summary>
    /// One test for each job of the form, through the form as Program creates it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Calls the program's real entry point, which blocks in Application.Run until the form
        /// closes. All checks therefore run from timers on that same message loop.
        /// </summary>
        [Fact]
        public void StartOpensMainWindow()
        {
            // Hold(0, 1) yields a single count of 0, so the only reading is zero.
            Unit.Set(Unit.Hold(0, 1));
            string Title = null, Log = null, Current = null;
            bool Graph = false;
            // A no-op CloseWarnings timer keeps any "Warning" box from blocking the run; it is
            // stopped once the form is found.
            var Close = Unit.CloseWarnings(() => {});
            var Check = new Timer { Interval = 1000 };
            // Polls once a second because the form is not in Application.OpenForms until Run shows
            // it. Values are copied into locals before F.Close ends Run.
            Check.Tick += (s, e) =>
            {
                var F = Application.OpenForms.OfType<PrecTempMainForm>().SingleOrDefault();
                if (F == null) return;
                Check.Stop();
                Close.Stop();
                Title = F.Text;
                Log = F.Events();
                Current = F.Get<TextBox>("PressureCurrent").Text;
                Graph = F.Controls.OfType<ZedGraphControl>().Any();
                F.Close();
            };
            Check.Start();
            // Main takes no parameters, so it is invoked with null; the call returns only after
            // the form is closed.
            typeof(PrecTempMainForm).Assembly.EntryPoint.Invoke(null, null);
            Assert.EndsWith("Debug version only", Title);
            Assert.StartsWith("  --- New Event Log Started ", Log);
            Assert.True(Graph);
            Assert.Equal("0.00", Current);
        }

        [Fact]
        public void FindUnitKeepsPortAndReadsSerial()
        {
            // One count of 42 * 40 = 1680, which reads 42 on the default serial 2013500.
            Unit.Set(Unit.Hold(42, 1));
            using (var F = Unit.Start())
            {
                Assert.EndsWith(" s/n 2013500 detected.", F.Get<TextBox>("EventLog").Text);
                Unit.Until(() => F.Get<TextBox>("PressureCurrent").Text == "42.00");
            }
            // Only the first five logged bytes are compared, after disposal, so later periodic
            // bytes do not matter.
            Assert.Equal(new[] {103, 101, 236, 130, 100}, Unit.Log().Take(5));

            // A reply of 11 characters or fewer carries no serial.
            Unit.Set(Unit.Hold(42, 1), "");
            // Set's second argument replaces the serial with an empty string, so the form reports
            // 2000000.
            using (var F = Unit.Start())
                Assert.EndsWith(" s/n 2000000 detected.", F.Get<TextBox>("EventLog").Text);
        }

        [Fact]
        public void CalibrationAppliesCubic()
        {
            // Serial 2014101 lies above 2014000, so calibration is requested; the R-separated
            // values act as cubic 1e-7, square 0.0002, linear 0.98 and offset 1.5.
            Unit.Set(new[] {60000}, "2014101", "calibration=400R1e-7R0.0002R0.98R1.5\n");
            // Traced: 60000 / 40 = 1500, divided by 8.55335, minus 66.5, plus the 1.5 offset, then
            // the cubic with no constant term.
            double P = 60000 / 40.0 / 8.55335 - 66.5 + 1.5;
            P = 1e-7 * P * P * P + 0.0002 * P * P + 0.98 * P;
            using (var F = Unit.Start())
            {
                // One decimal, as K3 and K2 differ.
                Unit.Until(() => F.Get<TextBox>("PressureCurrent").Text == P.ToString("0.0"));
                // The curve keeps full precision, so it is compared to nine decimals, unlike the
                // one-decimal text check.
                Assert.Equal(P, F.Curve()[F.Curve().Count - 1].Y, 9);
            }
            // A calibrated serial logs 105 between the two bytes that open an uncalibrated start.
            Assert.Equal(new[] {103, 105, 101}, Unit.Log().Take(3));
        }

        [Fact]
        public void TwoChannelUnitSwitchesRange()
        {
            // Each channel line carries its own coefficients, and samples2 names the file served
            // for channel 2.
            Unit.Set(new[] {47300}, "2015001", "channel1=400R0R0.001R1R2\nchannel2=1500R1e-6R0R1.01R-1\nsamples2=samples2.txt\n");
            Unit.Write("samples2.txt", new[] {73866});
            // Channel 1: 47300 / 40 = 1182.5, divided by 6.144, minus 92.59, plus offset 2, then
            // square 0.001 and linear 1.
            double P1 = 47300 / 40.0 / 6.144 - 92.59 + 2;
            P1 = 0.001 * P1 * P1 + P1;
            // Channel 2 uses offset -1, cubic 1e-6 and linear 1.01, then is divided by 7.5 because
            // picking it switches to kPa.
            double P2 = 73866 / 40.0 / 2.08271 - 386.65 - 1;
            P2 = (1e-6 * P2 * P2 * P2 + 1.01 * P2) / 7.5;
            using (var F = Unit.Start())
            {
                Assert.True(F.Get<GroupBox>("DoubleChannelGroupBox").Visible);
                Assert.Equal("-50 to +400mmHg", F.Get<RadioButton>("Ch1Selected").Text);
                Assert.Equal("-50 to +200kPa", F.Get<RadioButton>("Ch2Selected").Text);
                Assert.Equal(-100, F.Get<NumericUpDown>("GraphMin").Minimum);
                Unit.Until(() => F.Curve().Count > 3);
                // Index 3 lies past the two zeroed samples that a two-channel start plots, as
                // checked in RuleTests.
                Assert.Equal(P1, F.Curve()[3].Y, 9);

                // Setting Checked raises CheckedChanged synchronously, so the kPa switch is
                // already visible on the next line.
                F.Get<RadioButton>("Ch2Selected").Checked = true;
                Assert.True(F.Get<RadioButton>("UnitskPa").Checked);
                // Waits on the value rather than a point count, since the switch time relative to
                // samples varies.
                Unit.Until(() => Math.Abs(F.Curve()[F.Curve().Count - 1].Y - P2) < 1e-9);
            }
            // The first nine bytes cover the two-channel start; 109 is checked anywhere later in
            // the log.
            Assert.Equal(new[] {103, 105, 110, 111, 108, 101, 236, 130, 100}, Unit.Log().Take(9));
            Assert.Contains(109, Unit.Log());
        }

        [Fact]
        public void LivePressureIsPlottedAndShown()
        {
            // Thirteen values rising to 60 and then dropping to 30, so the current and peak
            // readings differ.
            double[] Values = {5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60, 30};
            Unit.Set(Values.Select(V => (int) (V * 40)), Pace: 4);
            using (var F = Unit.Start())
            {
                F.Get<NumericUpDown>("GraphScaleTime").Value = 2;
                // Ten of the 2.5 s pumped go past the 2 s duration set above.
                Unit.Pump(2.5);
                Assert.Equal("30.00", F.Get<TextBox>("PressureCurrent").Text);
                // The peak is shown with one decimal, the current reading with two.
                Assert.Equal("60.0", F.Get<TextBox>("PressurePeak").Text);
                var Curve = F.Curve();
                for (int i = 0; i < Values.Length; i++)
                {
                    Assert.Equal(Values[i], Curve[i].Y);
                    // Point i sits at i * SampleTime, that is i / 30 s.
                    Assert.Equal(i * Unit.SampleTime, Curve[i].X, 9);
                }
                // Plotting stops once graph time reaches twice the duration.
                int Plotted = 1;
                // Counts the point at 0 plus each SampleTime step below 4 s, about 120 points at
                // 1/30 s.
                for (double T = Unit.SampleTime; T < 4; T += Unit.SampleTime) Plotted++;
                Assert.Equal(Plotted, Curve.Count);
            }
        }

        [Fact]
        public void ThresholdEventsAreLogged()
        {
            // 15 samples at 0 (0.5 s), 45 at 100 (1.5 s), then one at 0; waits for three lines at
            // pace 2.
            var Lines = Unit.EventsOf(Unit.Hold(0, 15, 100, 45, 0, 1), 3, 2);
            // The falling edge reports 45 samples / 30 = 1.5 s over 15 mmHg, followed by the peak
            // line.
            Assert.Equal(new[] {"> 15mmHg", "> 15mmHg (Time over  15mmHg = 1.5s)", "New Peak Pressure found = 100.0mmHg"}, Lines);
        }

        [Fact]
        public void ZeroSensorZeroesReading()
        {
            // A calibrated unit, whose readings follow the unit; 74072 reads 150 mmHg.
            Unit.Set(new[] {74072}, "2014101", "calibration=400R0R0R1R0\n");
            using (var F = Unit.Start())
            {
                Unit.Until(() => F.Get<TextBox>("PressureCurrent").Text == "150.00");
                // The click takes the current 150 as the zero offset.
                F.Get<Button>("ZeroP").PerformClick();
                Unit.Until(() => F.Get<TextBox>("PressureCurrent").Text == "0.00");
                Assert.Equal(0, F.Curve()[F.Curve().Count - 1].Y);
                // The offset follows a change of units.
                F.Get<RadioButton>("UnitskPa").Checked = true;
                Unit.Pump(0.5);
                // After the switch to kPa the zeroed reading still plots as 0 to nine decimals.
                Assert.Equal(0, F.Curve()[F.Curve().Count - 1].Y, 9);
            }
        }

        [Fact]
        public void ResetPeakStartsPeakAgain()
        {
            // Two pulses, 45 samples at 100 and then 45 at 50, separated by 90 zeros (3 s).
            Unit.Set(Unit.Hold(0, 15, 100, 45, 0, 90, 50, 45, 0, 1), Pace: 2);
            using (var F = Unit.Start())
            {
                Unit.Until(() => F.Lines().Length == 3);
                // Clicked during the zero stretch, once the first pulse's three lines are in.
                F.Get<Button>("ResetStoredData").PerformClick();
                Unit.Until(() => F.Lines().Length >= 6);
                // Although 50 is below the first peak of 100, the sixth line is a new peak because
                // the reset cleared the stored peak.
                Assert.Equal("New Peak Pressure found = 50.0mmHg", F.Lines()[5]);
                Assert.Equal("50.0", F.Get<TextBox>("PressurePeak").Text);
            }
        }

        [Fact]
        public void ResetGraphClearsCurveTimersAndLog()
        {
            // A second pulse at 100 follows the 90 zeros, so a fourth line comes after the reset.
            Unit.Set(Unit.Hold(0, 15, 100, 45, 0, 90, 100, 1), Pace: 2);
            using (var F = Unit.Start())
            {
                Unit.Until(() => F.Lines().Length == 3);
                F.Get<Button>("ResetGraph").PerformClick();
                // The click empties the curve at once, with no pumping needed.
                Assert.Equal(0, F.Curve().Count);
                Unit.Until(() => F.Lines().Length == 4);
                // No break time is logged for the first rise after the reset.
                Assert.Equal("> 15mmHg", F.Lines()[3]);
                // Splitting on the header and subtracting one counts the headers: one at start and
                // one from the reset.
                Assert.Equal(2, F.Events().Split(new[] {"--- New Event Log Started"}, StringSplitOptions.None).Length - 1);
                // Graph time restarts from the reset, so the first new point is at 0 and the
                // latest is still under 3 s.
                Assert.Equal(0, F.Curve()[0].X);
                Assert.True(F.Curve()[F.Curve().Count - 1].X < 3);
            }
        }

        [Fact]
        public void UnitsRescaleLabelsPointsAndPeaks()
        {
            // A calibrated unit, whose readings follow the unit; 74072 reads 150 mmHg.
            Unit.Set(Unit.Hold(0, 15, 150, 45, 0, 90, 150, 45, 0, 90, 150, 45, 0, 1).Select(C => C == 0 ? 22752 : 74072), "2014101", "calibration=400R0R0R1R0\n", 2);
            using (var F = Unit.Start())
            {
                Unit.Until(() => F.Lines().Length == 3);
                F.Get<RadioButton>("UnitskPa").Checked = true;
                Assert.Equal("kPa", F.Get<Control>("label6").Text);
                Assert.Equal("kPa", F.Pane().YAxis.Title.Text);
                // Point 30 falls inside the first pulse (indices 15 to 59), and 150 mmHg is
                // rescaled to 150 / 7.5 = 20 kPa.
                Assert.Equal(20, F.Curve()[30].Y, 4);
                Unit.Until(() => F.Get<TextBox>("PressurePeak").Text == "20.0");
                Unit.Until(() => F.Lines().Length == 6);
                F.Get<RadioButton>("UnitsmmHg").Checked = true;
                Assert.Equal("mmHg", F.Get<Control>("label20").Text);
                Unit.Until(() => F.Lines().Length >= 9);
                Unit.Pump(0.5);
                // Substring(26) drops "New Peak Pressure found = ", leaving each peak in the unit
                // selected when it was logged.
                Assert.Equal(new[] {"150.0mmHg", "20.0kPa", "150.0mmHg"}, F.Lines().Where(L => L.StartsWith("New Peak")).Select(L => L.Substring(26)));
            }
        }

        [Fact]
        public void GraphAxesFollowDurationMaximumMinimum()
        {
            Unit.Set(Unit.Hold(0, 1));
            using (var F = Unit.Start())
            {
                var Pane = F.Pane();
                // A 30 s duration gives an X maximum of 30 with step 5, as every duration from 11
                // to 59 does.
                F.Get<NumericUpDown>("GraphScaleTime").Value = 30;
                Assert.Equal(30, Pane.XAxis.Scale.Max);
                Assert.Equal(5, Pane.XAxis.Scale.MajorStep);
                F.Get<NumericUpDown>("GraphMax").Value = 100;
                Assert.Equal(100, Pane.YAxis.Scale.Max);
                Assert.Equal(10, Pane.YAxis.Scale.MajorStep);
                // A fractional minimum of 99.5 ends up as 99, and the axis minimum follows it.
                F.Get<NumericUpDown>("GraphMin").Value = 99.5m;
                Assert.Equal(99, F.Get<NumericUpDown>("GraphMin").Value);
                Assert.Equal(99, Pane.YAxis.Scale.Min);
            }
        }

        [Fact]
        public void MainsFilteringSetsReloadAndSampleTime()
        {
            Unit.Set(Unit.Hold(20, 1), Pace: 4);
            using (var F = Unit.Start())
            {
                Unit.Until(() => F.Curve().Count > 2);
                // Steps are 1/30 s at the default 60 Hz.
                Assert.Equal(Unit.SampleTime, F.Curve()[2].X - F.Curve()[1].X, 9);
                F.Get<RadioButton>("Sample50Hz").Checked = true;
                int From = F.Curve().Count;
                Unit.Until(() => F.Curve().Count > From + 1);
                // At 50 Hz the step becomes 0.04 s, measured between the first two points after
                // the switch.
                Assert.Equal(0.04, F.Curve()[From + 1].X - F.Curve()[From].X, 9);
                F.Get<RadioButton>("Sample60Hz").Checked = true;
            }
            // Bytes keep arriving after disposal, so the test waits for 67, the last byte logged.
            Unit.Until(() => Unit.Log().Last() == 67);
            // The periodic 104 bytes can fall anywhere, so they are removed before the sequences
            // are matched.
            var Log = string.Join(",", Unit.Log()).Replace(",104", "");
            Assert.Contains("100,101,232,154", Log);
            Assert.Contains("232,154,101,236,130", Log);
        }

        [Fact]
        public void WatchdogRunsAndCloseStops()
        {
            Unit.Set(Unit.Hold(0, 1));
            using (var F = Unit.Start())
                Unit.Pump(1.1);
            Unit.Until(() => Unit.Log().Last() == 67);
            var Log = Unit.Log();
            Assert.Equal(new[] {103, 101, 236, 130, 100}, Log.Take(5));
            // About 1.1 s of running yields between three and seven 104 bytes.
            Assert.InRange(Log.Skip(5).Count(B => B == 104), 3, 7);
            // Distinct keeps first-seen order, so after the startup bytes only 104s are sent, then
            // 67.
            Assert.Equal(new[] {104, 67}, Log.Skip(5).Distinct());
        }

        [Fact]
        public void WaterAndThermistorCalculator()
        {
            Unit.Set(Unit.Hold(0, 1));
            using (var F = Unit.Start())
            {
                F.Get<NumericUpDown>("WaterTemp").Value = 20;
                F.Get<NumericUpDown>("WaterHeight").Value = 2000;
                double T = 20;
                // At 20 degrees this gives a density of about 998.20.
                double Density = 999.972 - ((T - 3.9849) * (T - 3.9849) / 506.60312) * (T + 286.4601) / (T + 67.7601);
                // With height 2000 the expected value comes to about 146.7, compared to six
                // decimals.
                Assert.Equal(2000 / ((1 / Density) / 9.79688 * 1e6 / 7.50062), (double) F.Get<NumericUpDown>("WaterPressure").Value, 6);
                F.Get<NumericUpDown>("ThermistorResistance").Value = 10;
                // A resistance of 10 is shown as 24.99.
                Assert.Equal("24.99", F.Get<TextBox>("ThermistorTemp").Text);
            }
        }
    }
}
