/*
 * Covers the formulas, ranges, threshold timing and failure paths that PrecTempMainForm applies,
 * using the same Unit helpers as JobTests. Most tests build a sample sequence with Unit.Hold,
 * where 30 samples make one second. They then compare the event lines or curve points with values
 * worked out by hand.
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
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void SerialFormulasAndKpaSerials()
        {
            // At or below 2014000 a serial's own formula applies, with no calibration asked for.
            Unit.Set(new[] {40000}, "2013002");
            // 40000 / 40 = 1000, divided by 8.55335, minus 66.5 and 8.8, then a cubic with no
            // constant.
            double P = 40000 / 40.0 / 8.55335 - 66.5 - 8.8;
            P = -1.03e-08 * P * P * P + 4.9565e-05 * P * P + 0.99600952 * P;
            using (var F = Unit.Start())
                Unit.Until(() => F.Curve().Count > 0 && Math.Abs(F.Curve()[0].Y - P) < 1e-9);
            // 101 follows 103 directly, with none of the calibration bytes a serial above 2014000
            // sends.
            Assert.Equal(new[] {103, 101}, Unit.Log().Take(2));

            // 2012001 starts in kPa with no threshold checking and a 250 graph maximum.
            Unit.Set(Enumerable.Repeat(22000, 30).Concat(new[] {60000}), "2012001");
            // A kPa serial adds a factor of 0.6206... and a division by 7.5 before its offsets.
            P = 60000 / 40.0 * 0.620611674866749 / 7.5 - 69.17 - 0.68;
            // The trailing * 7.5 * (1 / 7.5) can shift the last bits, which matters at nine
            // decimals.
            P = (1.07e-06 * P * P * P + 0.0002342 * P * P + 0.9809196 * P - 0.0145814) * 7.5 * (1 / 7.5);
            using (var F = Unit.Start())
            {
                Assert.True(F.Get<RadioButton>("UnitskPa").Checked);
                Assert.True(F.Get<RadioButton>("NoThreshold").Checked);
                Assert.Equal(250, F.Get<NumericUpDown>("GraphMax").Value);
                Unit.Until(() => F.Curve().Count > 60);
                Unit.Pump(0.5);
                Assert.Equal(P, F.Curve()[F.Curve().Count - 1].Y, 9);
                // With NoThreshold selected, nothing is written below the header.
                Assert.Empty(F.Lines());
            }
        }

        [Fact]
        public void TwoChannelRange700AndSwitchZeroesTwoSamples()
        {
            // Range 700 on channel 2 with linear terms only; the offsets are +0.5 and -0.5.
            Unit.Set(new[] {40000}, "2015002", "channel1=400R0R0R1R0.5\nchannel2=700R0R0R1R-0.5\nsamples2=samples2.txt\n");
            Unit.Write("samples2.txt", new[] {90000});
            double P1 = 40000 / 40.0 / 8.55335 - 66.2 + 0.5;
            // Divided by 7.5 because picking channel 2 switches to kPa.
            double P2 = (90000 / 40.0 / 5.64109704463532 - 314.6 - 0.5) / 7.5;
            using (var F = Unit.Start())
            {
                Assert.Equal("-300 to +400mmHg", F.Get<RadioButton>("Ch2Selected").Text);
                Assert.Equal(-300, F.Get<NumericUpDown>("GraphMin").Minimum);
                Unit.Until(() => F.Curve().Count > 3);
                // The first two points after start plot as 0, and the third carries the reading.
                Assert.Equal(0, F.Curve()[0].Y);
                Assert.Equal(0, F.Curve()[1].Y);
                Assert.Equal(P1, F.Curve()[2].Y, 9);
                int From = F.Curve().Count;
                F.Get<RadioButton>("Ch2Selected").Checked = true;
                Unit.Until(() => Math.Abs(F.Curve()[F.Curve().Count - 1].Y - P2) < 1e-9);
                // A channel switch zeroes the next two points in the same way.
                Assert.Equal(0, F.Curve()[From].Y);
                Assert.Equal(0, F.Curve()[From + 1].Y);
                Assert.NotEqual(0, F.Curve()[From + 2].Y);
            }
        }

        [Fact]
        public void AdultLevelsTimesAndFails()
        {
            // At 30 samples a second: 60 samples = 2 s, 90 = 3 s, 120 = 4 s, 45 = 1.5 s and 360 =
            // 12 s.
            var Lines = Unit.EventsOf(Unit.Hold(0, 15, 100, 60, 0, 90, 340, 60, 310, 120, 100, 60, 15, 60, 0, 45, 340, 120, 310, 360, 100, 1), 11, 3);
            // Traced: 60 samples at 340 give 2 s over 330; adding 120 at 310 gives 6 s over 300.
            // In the second round, 120 at 340 give 4 s, 480 samples give 16 s, and 45 zeros give
            // 1.5 s under; all three fail.
            Assert.Equal(new[]
            {
                "> 15mmHg",
                "> 15mmHg (Time over  15mmHg = 2.0s)",
                "New Peak Pressure found = 100.0mmHg",
                "< 15mmHg (Time under 15mmHg = 3.0s)",
                "<330mmHg (Time over 330mmHg = 2.0s)",
                "<300mmHg (Time over 300mmHg = 6.0s)",
                // 2 s at exactly 15 stay on.
                "> 15mmHg (Time over  15mmHg = 10.0s)",
                "New Peak Pressure found = 340.0mmHg",
                "< 15mmHg (Time under 15mmHg = 1.5s) [FAIL, STAM]",
                "<330mmHg (Time over 330mmHg = 4.0s) [FAIL]",
                "<300mmHg (Time over 300mmHg = 16.0s) [FAIL]",
            }, Lines);
        }

        [Fact]
        public void NeonatalLevelsTimesAndFails()
        {
            // The same timing at the neonatal levels 5, 165 and 150. Here 170 for 120 samples is 4
            // s over 165, and with 360 more samples at 160 it is 16 s over 150.
            var Lines = Unit.EventsOf(Unit.Hold(0, 15, 10, 60, 0, 45, 170, 120, 160, 360, 10, 1), 6, 3, F => F.Get<RadioButton>("Neonatal").Checked = true);
            Assert.Equal(new[]
            {
                ">  5mmHg",
                ">  5mmHg (Time over   5mmHg = 2.0s)",
                "New Peak Pressure found = 10.0mmHg",
                "<  5mmHg (Time under  5mmHg = 1.5s) [FAIL, STAM]",
                "<165mmHg (Time over 165mmHg = 4.0s) [FAIL]",
                "<150mmHg (Time over 150mmHg = 16.0s) [FAIL]",
            }, Lines);
        }

        [Fact]
        public void LongTermReportFailsPastItsLimit()
        {
            // Shortens the duration to 2 s before the long hold runs.
            Action<Form> Short = F => F.Get<NumericUpDown>("GraphScaleTime").Value = 2;
            // 3000 samples / 30 = 100 s passes. 5430 samples give 181 s, and 2730 at neonatal
            // gives 91 s; both fail.
            Assert.Equal("Time over 15mmHg (without 30s break): 100.0s", Unit.EventsOf(Unit.Hold(0, 15, 100, 3000, 0, 1), 4, 60, Short).Last());
            Assert.Equal("Time over 15mmHg (without 30s break): 181.0s [FAIL]", Unit.EventsOf(Unit.Hold(0, 15, 100, 5430, 0, 1), 4, 60, Short).Last());
            Assert.Equal("Time over  5mmHg (without 30s break): 91.0s [FAIL]", Unit.EventsOf(Unit.Hold(0, 15, 10, 2730, 0, 1), 4, 60,
                F => { Short(F); F.Get<RadioButton>("Neonatal").Checked = true; }).Last());
        }

        [Fact]
        public void NewPeakOnlyPastLastLoggedPeak()
        {
            // 100.025 * 40 = 4001 and 100.1 * 40 = 4004. The first rise logs no new peak line; the
            // second does.
            var Lines = Unit.EventsOf(Unit.Hold(0, 15, 100, 45, 0, 45, 100.025, 45, 0, 45, 100.1, 45, 0, 1), 8, 3);
            Assert.Equal(new[] {"New Peak Pressure found = 100.0mmHg", "New Peak Pressure found = 100.1mmHg"}, Lines.Where(L => L.StartsWith("New Peak")));
            // The third pulse's time line comes before its new-peak line, as the seventh and
            // eighth lines.
            Assert.StartsWith("> 15mmHg (Time over", Lines[6]);
        }

        [Fact]
        public void GraphStepsFollowDurationAndSpan()
        {
            Unit.Set(Unit.Hold(0, 1));
            using (var F = Unit.Start())
            {
                var Pane = F.Pane();
                // Each pair is a duration and its expected X step, with boundaries at 5, 11 and
                // 60.
                foreach (var (Time, Step) in new[] {(4m, 0.5), (5m, 1), (10m, 1), (11m, 5), (59m, 5), (60m, 10)})
                {
                    F.Get<NumericUpDown>("GraphScaleTime").Value = Time;
                    Assert.Equal(Step, Pane.XAxis.Scale.MajorStep);
                }
                // The Y step changes between 150.9 and 151, 80.9 and 81, 20.9 and 21, 9.9 and 10,
                // and 1.9 and 2.
                foreach (var (Span, Step) in new[] {(151m, 20), (150.9m, 10), (81m, 10), (80.9m, 5), (21m, 5), (20.9m, 2), (10m, 2), (9.9m, 1), (2m, 1), (1.9m, 0.2)})
                {
                    F.Get<NumericUpDown>("GraphMax").Value = Span;
                    Assert.Equal(Step, Pane.YAxis.Scale.MajorStep);
                }
            }
        }

        [Fact]
        public void NoUnitShowsWarningAndFormRuns()
        {
            // No port answers to model "XXXX", so the constructor shows one warning.
            Unit.Set(Unit.Hold(50, 1), Model: "XXXX");
            int Boxes = 0;
            var Close = Unit.CloseWarnings(() => Boxes++);
            using (var F = new PrecTempMainForm())
            {
                // MessageBox runs a modal loop, so the 100 ms timer closes the box while the
                // constructor is still waiting.
                Close.Dispose();
                F.Show();
                Assert.Equal(1, Boxes);
                Unit.Pump(0.5);
                // The samples read 50, yet the reading stays at 0.00 and the log stays empty.
                Assert.Equal("0.00", F.Get<TextBox>("PressureCurrent").Text);
                Assert.Equal("", F.Get<TextBox>("EventLog").Text);
            }
            Assert.Equal(new[] {103}, Unit.Log());
        }
    }
}
