/*
 * Finds a pressure unit on a serial port, streams its readings, converts them to pressure, plots
 * them and logs threshold events in a Windows Forms window. The constructor opens the first port
 * whose reply starts with MPPU and reads its serial number and, for newer units, calibration
 * values. It then sends the sampling-interval and start commands and starts two UI timers. The 10
 * ms poll timer builds three-byte frames and converts each through a serial- or range-specific
 * formula. It applies the zero offset and statistics in TL[Channel], and passes the value, divided
 * back by UnitK to mmHg, to the adult or neonatal event checker. The 200 ms refresh timer copies
 * current and peak values and any pending event text to the screen and sends SWDT_Reset; both
 * timers share these fields on the UI thread.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using Label = System.Windows.Forms.Label;


namespace PrecTempNS
{
    public class PrecTempMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The pressure graph, created in SetUpMainGraph; every plotting method works through its
        /// first curve, CurveList[0].
        /// </summary>
        private ZedGraph.ZedGraphControl Z;
        /// <summary>
        /// Stays 2000000 when no unit answers or its reply is 11 characters or shorter; that value
        /// is not above 2014000 and matches none of the per-serial checks, so ConvertToPressure
        /// then returns the frame value divided by 40.
        /// </summary>
        int SerialNo = 2000000;

        /// <summary>
        /// Per-channel calibration for the two-range unit, filled by HandleDoubleChannel from the
        /// replies to commands 110 and 111 and read only by HandleDoubleChannelPressure.
        /// </summary>
        private double K0Ch1;
        private double K0Ch2;
        private double K1Ch1;
        private double K1Ch2;
        private double K2Ch1;
        private double K2Ch2;
        private double K3Ch1;
        private double K3Ch2;

        private System.IO.Ports.SerialPort USBModule;
        private TextBox EventLog;
        private RadioButton Sample50Hz;
        private RadioButton Sample60Hz;
        private Button ResetStoredData;
        private NumericUpDown GraphScaleTime;

        /// <summary>
        /// Ticks every 10 ms on the UI thread and drains the serial buffer; see
        /// StartADCMeasurement.
        /// </summary>
        System.Windows.Forms.Timer USBPollTimer =  new System.Windows.Forms.Timer();
        /// <summary>
        /// Ticks every 200 ms to push values and pending events to the controls.
        /// </summary>
        System.Windows.Forms.Timer ScreenRefresh =  new System.Windows.Forms.Timer();

        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private NumericUpDown GraphMax;
        private Label label19;
        private Label label20;
        private NumericUpDown GraphMin;
        private Button ResetGraph;
        private Button ZeroP;
        private NumericUpDown WaterTemp;
        private Label label1;
        private NumericUpDown WaterHeight;
        private Label label2;
        private Label label3;
        private Label label4;
        private NumericUpDown WaterPressure;
        private Label label5;
        private TextBox PressureCurrent;
        private Label label6;
        private Label label7;
        private Label label8;
        private TextBox PressurePeak;
        private Label label9;
        private TextBox PressureEventLog;
        private RadioButton Adult;
        private GroupBox CriteriaGroup;
        private RadioButton Neonatal;
        private GroupBox groupBox1;
        /// <summary>
        /// Only index 2 is written by sample processing, because Channel is fixed at 2. Display,
        /// zeroing and unit rescaling read TL[Channel]; the loops over indices 0 to 7 touch
        /// entries that otherwise stay unused.
        /// </summary>
        private ChannelLog [] TL = new ChannelLog [10];

        /// <summary>
        /// Event timers in seconds, each advanced by SampleTime per frame: time above the lower
        /// threshold in this episode, time above it without a 30 s break, time above the middle
        /// threshold and time above the upper threshold.
        /// </summary>
        private double PressureOnTimeS = 0;
        private double PressureLongTerm = 0;
        private double PressureOverNormalS = 0;
        private double PressureOverSFCS = 0;
        /// <summary>
        /// Current and previous band set by the event checkers; a difference between them is what
        /// queues an event line.
        /// </summary>
        private int Status = 0;
        private int StatusOld = 0;
        /// <summary>
        /// Band codes in rising pressure order: below the lower threshold, above it, above the
        /// middle threshold and above the upper threshold.
        /// </summary>
        private int StatusOff = 0;
        private int StatusOn = 1;
        private int StatusOverNormal = 2;
        private int StatusOverSFC = 3;
        private string EventType = "";
        private string EventTypeForDisplay = "";
        /// <summary>
        /// Starts at 10000 s, above the 9999 limit in the checkers, so the first rise after start
        /// or graph reset is not reported as the end of a break.
        /// </summary>
        private double PressureBreakTimeS = 10e3;
        /// <summary>
        /// Set when EventTypeForDisplay holds text not yet written; ScreenRefresh_Tick clears it
        /// after writing.
        /// </summary>
        private bool EventDisplayRequired = false;
        private double PressureMax = 0;
        /// <summary>
        /// Last peak written to the log; starting at 1 means a peak must exceed 1.05 before it is
        /// reported.
        /// </summary>
        private double PressureMaxLogged = 1;
        private bool PressureMaxDisplayRequired = false;
        /// <summary>
        /// Byte position, 0 to 2, inside the frame being assembled; it and USBData persist across
        /// poll ticks, so a frame split between ticks still completes.
        /// </summary>
        private int USBDataCounter = 0;
        private int USBData = 0;

        /// <summary>
        /// Index into TL used by all sample processing and display; nothing in this class changes
        /// it.
        /// </summary>
        private int Channel = 2;
        private double GraphTime = 0;
        /// <summary>
        /// Seconds per frame, set by SetSamplingFreq; GraphTime and every event timer advance by it
        /// once per frame.
        /// </summary>
        private double SampleTime = 0;
        /// <summary>
        /// Frames still to be forced to zero after a range change; Ch1Selected_CheckedChanged sets
        /// it to 2.
        /// </summary>
        private double RangeSwitchCounter = 0;
        private double RangeSwitchPressure = 0;

        /// <summary>
        /// Zero offset subtracted in UpdateChannel, held in the current display unit and rescaled
        /// by UpdateGraphPoints when the unit changes.
        /// </summary>
        private double POffset = 0;
        /// <summary>
        /// Display unit factor applied inside the conversions: 1 for mmHg, 1/7.5 for kPa.
        /// </summary>
        private double UnitK = 1;
        private NumericUpDown SensorTemp;
        private Label label10;
        private Label label11;
        private NumericUpDown ThermistorResistance;
        private Label label12;
        private TextBox ThermistorTemp;
        private Label label13;
        private GroupBox groupBox2;
        private RadioButton UnitsmmHg;
        private RadioButton UnitskPa;
        private RadioButton NoThreshold;

        private GroupBox DoubleChannelGroupBox;
        private RadioButton Ch1Selected;
        private RadioButton Ch2Selected;

        /// <summary>
        /// Command bytes written to the unit through USBWrite.
        /// </summary>
        private byte ADCStart = 100;
        private byte UpdateTimerInterval = 101;
        private byte PC_Hello = 103;
        private byte SWDT_Reset = 104;

        /// <summary>
        /// Range and polynomial coefficients for units above serial 2014000, read from the reply to
        /// command 105; the defaults, K1 = 1 and the rest 0, leave the polynomial step unchanged.
        /// </summary>
        private double Range = 400;
        private double K3 = 0;
        private double K2 = 0;
        private double K1 = 1;
        private double K0 = 0;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        //=============================================================================
        public PrecTempMainForm()
        {

            // Must run first, because every later step reads or writes designer controls.
            InitializeComponent();

            //--- Do not check thread errors generated from debugger
            Control.CheckForIllegalCrossThreadCalls = false;
            //---
            SetUpTempLogArray();
            // The graph is built before connecting because ConnectToUSBModule may set
            // GraphMax.Value, whose handler writes to Z's axes.
            SetUpMainGraph();
            ConnectToUSBModule();
            // Runs after the port is open so the interval command reaches the unit, and sets
            // SampleTime before the first frame arrives.
            SetSamplingFreq(this,null);
            StartADCMeasurement();
            SetUpTimerForScreenRefresh();

            //--- Add SW version to look into form title
            try
            {
                // CurrentDeployment throws when the application was not network-deployed, which
                // sends the title to the catch branch.
                Version V = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion;
                string ST = V.Major.ToString() + "." + V.Minor.ToString() + "." + V.Build.ToString() + "." + V.Revision.ToString();
                Text = Text + ST;
            }
            catch
            {
                Text = Text + "   Debug version only";
            }
            //---
        }
//=============================================================================



//=============================================================================
        private void SetUpTempLogArray()
        {
            // Fills all ten slots so TL[Channel] and the index loops over 0 to 7 never meet a null
            // entry.
            for (int i=0; i<TL.Length; i++)
                TL [i] = new ChannelLog();
        }
//=============================================================================

//=============================================================================
        private void SetUpTimerForScreenRefresh()
        {
            // This interval sets how often values, events and SWDT_Reset go out.
            ScreenRefresh.Interval = 200;
            ScreenRefresh.Tick += new System.EventHandler(ScreenRefresh_Tick);
            ScreenRefresh.Enabled = true;
        }
//=============================================================================





        private void SetSamplingFreq(object sender, EventArgs e)
        {
            // Wired to Sample50Hz.CheckedChanged only; unchecking 50 Hz checks 60 Hz, so this also
            // runs then and sends the 60 Hz setting.
            int Freq = 0;
            if (Sample50Hz.Checked) Freq = 1000;
            if (Sample60Hz.Checked) Freq = 1200;
            // Reload value sent as two bytes, high first. At 60 Hz: 6000000 / 1200 = 5000, 65536 -
            // 5000 + 10 = 60546, sent as 236 and 130. At 50 Hz: 59546, sent as 232 and 154.
            int Pre = (65536 - 6000000 / Freq) + 10;
            byte B0 = (byte) (Pre/256);
            byte B1 = (byte) (Pre%256);
            USBWrite(UpdateTimerInterval, B0, B1);
            // A frame is taken as 40 periods of Freq: 40 / 1200 ≈ 0.0333 s at 60 Hz, 40 / 1000 =
            // 0.04 s at 50 Hz.
            SampleTime = (1.0 / Freq) * 40.0;
        }

        private void SetUpMainGraph()
        {

            // Created in code and added to Controls so it lays out with the rest of the form.
            Z = new ZedGraphControl();
            Controls.Add(Z);

            Z.Location = new Point(10, 10);
            Z.Size = new Size(900, 350);
            Z.ScrollGrace = 0;
            Z.ScrollMaxX = 0;
            Z.ScrollMaxY = 0;
            Z.ScrollMaxY2 = 0;
            Z.ScrollMinX = 0;
            Z.ScrollMinY = 0;
            Z.ScrollMinY2 = 0;



            GraphPane GP = Z.GraphPane;
            // The single curve: UpdateChannel appends to it, ResetGraph_Click clears it and
            // UpdateGraphPoints rescales it.
            GP.AddCurve("", new PointPairList(), Color.DarkViolet, SymbolType.XCross);

            // Set the titles and axis labels

            GP.Title.Text = "Pressure";
            GP.YAxis.Title.Text  = "mmHg";
            GP.XAxis.Title.Text = "Time (s)";

            // Make both axis visible, with major and minor grids

            double TimeSpan = 10;
            // Max and MajorStep set here are replaced at the end by GraphScaleTime_ValueChanged,
            // which reads the control.
            Axis xAxis = Z.GraphPane.XAxis;
            xAxis.Scale.Max = TimeSpan;
            xAxis.Scale.FormatAuto = false;
            xAxis.Scale.Format = "0";
            xAxis.Scale.MajorStep = 20;
            xAxis.Scale.MinorStep = 10;
            xAxis.Scale.MajorStepAuto = true;
            xAxis.MinorGrid.IsVisible = false;
            xAxis.MajorGrid.IsVisible = true;
            xAxis.MajorGrid.DashOff = 0;
            xAxis.MajorGrid.DashOn  = 10;
            xAxis.MajorGrid.Color = Color.Pink;

            Axis yAxis = Z.GraphPane.YAxis;
            // These Y limits are replaced below by GraphMax_ValueChanged, which reads GraphMax and
            // GraphMin.
            yAxis.Scale.Max = 45;
            yAxis.Scale.Min = 25;
            yAxis.Scale.MajorStep = 10;
            yAxis.Scale.MinorStep = 10;
            yAxis.MinorGrid.IsVisible = false;
            yAxis.MajorGrid.IsVisible = true;
            yAxis.MajorGrid.Color = Color.Pink;
            yAxis.IsAxisSegmentVisible = false;
            yAxis.MajorGrid.DashOff = 0;
            yAxis.MajorGrid.DashOn  = 10;

            GraphMax_ValueChanged(this,null);
            GraphScaleTime_ValueChanged(this,null);


            // The log header with date and time is written here and again on each graph reset.
            PressureEventLog.AppendText("  --- New Event Log Started " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " ---");
            PressureEventLog.AppendText("\r\n");

        }

//=============================================================================
        private void ConnectToUSBModule()
        {
            // Probes ports in the order GetPortNames returns them and stops at the first that
            // identifies itself.
            string [] PortNames = SerialPort.GetPortNames();
            foreach (string PN in PortNames)
            {
                USBModule.PortName = PN;
                try
                {
                    USBModule.Open();
                    // Sends PC_Hello and busy-waits 5 ms before reading whatever the unit has sent
                    // back.
                    USBWrite(PC_Hello);
                    long T0 = DateTime.Now.Ticks;
                    while (DateTime.Now.Ticks < T0+(long) (0.005*TimeSpan.TicksPerSecond)) ; // Wait 5ms
                    string FW = USBModule.ReadExisting();
                    // A reply longer than 4 characters starting with MPPU is accepted; anything
                    // else closes the port and the loop moves on.
                    if (FW != null && FW.Length > 4 && FW.Substring(0,4) == "MPPU")
                    {
                        // The serial number is the 7 characters after the prefix, read only when
                        // the reply exceeds 11 characters; for the reply MPPU2015007X it is
                        // 2015007.
                        if (FW.Length > 11) SerialNo = Convert.ToInt32(FW.Substring(4,7));
                        EventLog.AppendText("DORVORIX Precision Press s/n " + SerialNo.ToString() + " detected.");

                        // Checking UnitskPa unchecks UnitsmmHg, which runs
                        // UnitsmmHg_CheckedChanged and switches UnitK to kPa.
                        if (SerialNo == 2012001 || SerialNo == 2013001 || SerialNo == 2013103)
                        {
                            UnitskPa.Checked = true;
                            NoThreshold.Checked = true;
                            GraphMax.Value = 250;
                        }

                        if (SerialNo > 2014000)
                        {
                            // Command 105 asks for calibration; the reply is read after a fixed
                            // 300 ms wait.
                            USBWrite(105);
                            Thread.Sleep(300);
                            string S = USBModule.ReadExisting();
                            // A two-range unit answers with exactly this text, trailing null
                            // included, and is set up by HandleDoubleChannel instead.
                            if (S == "DoubleChanV\0")
                            {
                                // Any exception inside HandleDoubleChannel reaches the catch
                                // below, which closes the port and tries the next one.
                                HandleDoubleChannel();
                                return;
                            }
                            // The reply holds five numbers split on 'R': range, K3, K2, K1, K0;
                            // 400R0R0R1R0 gives Range 400 and the identity polynomial. A short or
                            // unparsable reply throws, the port is closed and the next port is
                            // tried.
                            string [] Split = S.Split('R');
                            Range = Convert.ToDouble(Split [0]);
                            K3    = Convert.ToDouble(Split [1]);
                            K2    = Convert.ToDouble(Split [2]);
                            K1    = Convert.ToDouble(Split [3]);
                            K0    = Convert.ToDouble(Split [4]);
                        }



                        // Returning here leaves the port open for the session.
                        return;
                    }
                    else
                    {
                        if (USBModule.IsOpen) USBModule.Close();
                    }
                }
                catch { if (USBModule.IsOpen) USBModule.Close(); }
            }
            // Reached when no port answered as the unit, or its reply could not be read. The form
            // still runs, and USBWrite does nothing because no port is open.
            MessageBox.Show
            (
                 "Unable to find DORVORIX's Precision Pressure Unit \n" +
                 $" \n" +
                 $"   Software will now run simulation mode \n" +
                 $" \n" +
                 $"   If the Unit is connected to a USB port: \n" +
                 $"   - close DORVORIX software\n" +
                 $"   - disconnect the Unit from the USB port\n" +
                 $"   - reconnect the Unit to the USB port\n" +
                 $"     (if it is a new USB port, allow the PC time to recognize)\n" +
                 $"   - then restart DORVORIX software \n" +
                 $" \n" +
                 $"If the problem remains please email support@dorvorix.example",
                 "Warning"
                 );
        }

        /// <summary>
        /// Reads one calibration reply per channel, each in the five-field R format of command 105.
        /// Range is overwritten by the second reply, so HandleDoubleChannelPressure later picks its
        /// formulas from the channel 2 range.
        /// </summary>
        private void HandleDoubleChannel()
        {
            DoubleChannelGroupBox.Visible = true;

            USBWrite(110);
            Thread.Sleep(300);
            string S = USBModule.ReadExisting();
            string [] Split = S.Split('R');
            Range = Convert.ToDouble(Split [0]);
            K3Ch1 = Convert.ToDouble(Split [1]);
            K2Ch1 = Convert.ToDouble(Split [2]);
            K1Ch1 = Convert.ToDouble(Split [3]);
            K0Ch1 = Convert.ToDouble(Split [4]);
            // Labels follow the range values; a value not listed keeps the designer text.
            if (Range == 400) Ch1Selected.Text = "-50 to +400mmHg";

            USBWrite(111);
            Thread.Sleep(300);
            S = USBModule.ReadExisting();
            Split = S.Split('R');
            Range = Convert.ToDouble(Split [0]);
            K3Ch2 = Convert.ToDouble(Split [1]);
            K2Ch2 = Convert.ToDouble(Split [2]);
            K1Ch2 = Convert.ToDouble(Split [3]);
            K0Ch2 = Convert.ToDouble(Split [4]);
            if (Range == 700)
            {
                Ch2Selected.Text = "-300 to +400mmHg";
                // Lowers the GraphMin limit so the axis can reach the negative part of channel 2's
                // span.
                GraphMin.Minimum = -300;
            }
            if (Range == 1500)
            {
                Ch2Selected.Text = "-50 to +200kPa";
                GraphMin.Minimum = -100;}

            // Sends the channel 1 select command, picks mmHg and blanks the next two frames, as a
            // manual channel change would.
            Ch1Selected_CheckedChanged(this,null);//---Init channel selection to 1
        }
//=============================================================================

//=============================================================================
        private void StartADCMeasurement()
        {
            // Frames that arrive between ticks wait in the port's buffer.
            USBPollTimer.Interval = 10;
            USBPollTimer.Tick += new EventHandler(PollUSBModuleBuffer);
            USBPollTimer.Enabled = true;
            // ADCStart goes out only after the tick handler is attached.
            USBWrite(ADCStart);
        }
//=============================================================================

//=============================================================================
        private void PollUSBModuleBuffer(object sender, EventArgs e)
        {
            try
            {
                // Drains every waiting byte in this tick; each frame is processed as soon as its
                // third byte is read.
                while (USBModule.BytesToRead > 0)
                {
                    if (ExtractChannelAndData_ReturnTrueIfReady())
                    {
						// The result is already in the display unit, since the conversions
						// multiply by UnitK.
						double T = ConvertToPressure();



                        //--- Zero sensor after range switch to deal with roll off while dodging SPI slv issue
                        if (RangeSwitchCounter > 0)
                        {
                            T = 0;
                            RangeSwitchCounter--;
                        }
                        //---

                        T = UpdateChannel(T,Channel);
//---
                        if (GraphTime > 0.1)
                        {
                            // Checks start once GraphTime passes 0.1 s, skipping the first few
                            // frames. Dividing by UnitK gives mmHg again so thresholds hold in
                            // either unit: 40 kPa becomes 40 / (1/7.5) = 300. With NoThreshold
                            // checked neither checker runs and Status keeps its last value.
                            if (Adult.Checked) CheckEventsAdult(T / UnitK);
                            if (Neonatal.Checked) CheckEventsNeonatal(T / UnitK);

                            // On a change into the off band, a peak more than 0.05 above the last
                            // logged one is marked for logging with the next event line.
                            if (Status != StatusOld)
                            if (Status == StatusOff)
                            if (PressureMax > PressureMaxLogged+0.05)
                            {
                                PressureMaxLogged = PressureMax;
                                PressureMaxDisplayRequired = true;
                            }

                            IfStatusChangedAddEvent();
                        }
                        // Advances once per frame whether or not events were checked, so GraphTime
                        // counts frames times SampleTime rather than wall time.
                        GraphTime += SampleTime;
//---

                        RangeSwitchPressure = T;

                    }
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Sorts P, in mmHg, into four bands at 15, 300 and 330 and updates the band timers. The
        /// four ifs run in order and later ones override, so P = 320 ends as StatusOverNormal with
        /// "&gt;300mmHg". P exactly 15 matches none and keeps the previous Status and EventType.
        /// EventType is rewritten every frame, but only a band change queues it.
        /// </summary>
        private void CheckEventsAdult(double P)
        {
            StatusOld = Status;

            if (P <  15) {Status = StatusOff;        EventType = "< 15mmHg";}
            if (P >  15) {Status = StatusOn;         EventType = "> 15mmHg";}
            if (P > 300) {Status = StatusOverNormal; EventType = ">300mmHg";}
            if (P > 330) {Status = StatusOverSFC;    EventType = ">330mmHg";}

            if (Status == StatusOff)
            {
                // Leaving the on bands reports the episode length when it exceeded 0.5 s.
                if (PressureOnTimeS > 0.5)  EventType = "> 15mmHg (Time over  15mmHg = " + PressureOnTimeS.ToString("0.0") + "s)";
                PressureOnTimeS = 0;

                // While off, PressureLongTerm keeps growing with the break; once the break passes
                // 30 s those 30 s are removed and the rest is judged. Example: 60 s on then 30.03
                // s off gives 90.03 - 30 = 60.03, reported as 60.0s since it exceeds 45; over 180
                // adds [FAIL]. Zeroing it afterwards makes this report happen once.
                PressureBreakTimeS = PressureBreakTimeS + SampleTime;
                if (PressureLongTerm > 0)
                {
                    PressureLongTerm = PressureLongTerm + SampleTime;
                    if (PressureBreakTimeS > 30)
                    {
                        PressureLongTerm = PressureLongTerm - 30;
                        if (PressureLongTerm > 45)
                        {
                            EventDisplayRequired = true;
                            EventTypeForDisplay = "Time over 15mmHg (without 30s break): " + PressureLongTerm.ToString("0.0") + "s";
                            if (PressureLongTerm >180 ) EventTypeForDisplay = EventTypeForDisplay + " [FAIL]";
                        }
                        PressureLongTerm = 0;

                     }
                }
            }
            else
            {
                // A break between 0.1 and 9999 s is reported on the rise that ends it and marked
                // failing below 2 s; the 10000 s start value skips the first rise.
                if (PressureBreakTimeS  > 0.1 && PressureBreakTimeS < 9999)
                {
                      EventType = "< 15mmHg (Time under 15mmHg = " + PressureBreakTimeS.ToString("0.0") + "s)";
                      if(PressureBreakTimeS  < 2) EventType = EventType + " [FAIL, STAM]";
                }
                PressureBreakTimeS = 0;
            }

            if (Status == StatusOn)
            {

                PressureLongTerm = PressureLongTerm + SampleTime;
                PressureOnTimeS = PressureOnTimeS + SampleTime;
                // Falling back from above 300 reports the time spent above 300 when over 0.02 s,
                // failing above 15 s.
                if (PressureOverNormalS > 0.02)
                {
                    EventType = "<300mmHg (Time over 300mmHg = " + PressureOverNormalS.ToString("0.0") + "s)";
                    if (PressureOverNormalS > 15) EventType = EventType + " [FAIL]";
                }
                PressureOverNormalS = 0;
            }

            if (Status == StatusOverNormal)
            {
                PressureOnTimeS = PressureOnTimeS + SampleTime;
                PressureLongTerm = PressureLongTerm + SampleTime;
                PressureOverNormalS = PressureOverNormalS + SampleTime;

                // Falling back from above 330 reports the time above 330; the [FAIL] test needs no
                // guard since over 3 s is also over 0.02 s.
                if (PressureOverSFCS > 0.02) EventType = "<330mmHg (Time over 330mmHg = " + PressureOverSFCS.ToString("0.0") + "s)";
                if (PressureOverSFCS > 3) EventType = EventType + " [FAIL]";
                PressureOverSFCS = 0;


            }

            // Above 330 every timer runs, so time above 330 also counts toward time above 300.
            if (Status == StatusOverSFC)
            {
                PressureOnTimeS = PressureOnTimeS + SampleTime;
                PressureLongTerm = PressureLongTerm + SampleTime;
                PressureOverNormalS = PressureOverNormalS + SampleTime;
                PressureOverSFCS = PressureOverSFCS + SampleTime;
            }
        }

        /// <summary>
        /// Same band logic and timing as CheckEventsAdult, with thresholds 5, 150 and 165 mmHg; the
        /// only other difference is the long-term [FAIL] limit of 90 s instead of 180 s.
        /// </summary>
        private void CheckEventsNeonatal(double P)
        {
            StatusOld = Status;

            if (P <   5) {Status = StatusOff;        EventType = "<  5mmHg";}
            if (P >   5) {Status = StatusOn;         EventType = ">  5mmHg";}
            if (P > 150) {Status = StatusOverNormal; EventType = ">150mmHg";}
            if (P > 165) {Status = StatusOverSFC;    EventType = ">165mmHg";}

            if (Status == StatusOff)
            {
                if (PressureOnTimeS > 0.5)  EventType = ">  5mmHg (Time over   5mmHg = " + PressureOnTimeS.ToString("0.0") + "s)";
                PressureOnTimeS = 0;

                PressureBreakTimeS = PressureBreakTimeS + SampleTime;
                if (PressureLongTerm > 0)
                {
                    PressureLongTerm = PressureLongTerm + SampleTime;
                    if (PressureBreakTimeS > 30)
                    {
                        PressureLongTerm = PressureLongTerm - 30;
                        if (PressureLongTerm > 45)
                        {
                            EventDisplayRequired = true;
                            EventTypeForDisplay = "Time over  5mmHg (without 30s break): " + PressureLongTerm.ToString("0.0") + "s";
                            if (PressureLongTerm > 90) EventTypeForDisplay = EventTypeForDisplay + " [FAIL]";
                        }
                        PressureLongTerm = 0;

                     }
                }
            }
            else
            {
                if (PressureBreakTimeS  > 0.1 && PressureBreakTimeS < 9999)
                {
                      EventType = "<  5mmHg (Time under  5mmHg = " + PressureBreakTimeS.ToString("0.0") + "s)";
                      if(PressureBreakTimeS  < 2) EventType = EventType + " [FAIL, STAM]";
                }
                PressureBreakTimeS = 0;
            }

            if (Status == StatusOn)
            {

                PressureLongTerm = PressureLongTerm + SampleTime;
                PressureOnTimeS = PressureOnTimeS + SampleTime;
                if (PressureOverNormalS > 0.02)
                {
                    EventType = "<150mmHg (Time over 150mmHg = " + PressureOverNormalS.ToString("0.0") + "s)";
                    if (PressureOverNormalS > 15) EventType = EventType + " [FAIL]";
                }
                PressureOverNormalS = 0;
            }

            if (Status == StatusOverNormal)
            {
                PressureOnTimeS = PressureOnTimeS + SampleTime;
                PressureLongTerm = PressureLongTerm + SampleTime;
                PressureOverNormalS = PressureOverNormalS + SampleTime;

                if (PressureOverSFCS > 0.02) EventType = "<165mmHg (Time over 165mmHg = " + PressureOverSFCS.ToString("0.0") + "s)";
                if (PressureOverSFCS > 3) EventType = EventType + " [FAIL]";
                PressureOverSFCS = 0;


            }

            if (Status == StatusOverSFC)
            {
                PressureOnTimeS = PressureOnTimeS + SampleTime;
                PressureLongTerm = PressureLongTerm + SampleTime;
                PressureOverNormalS = PressureOverNormalS + SampleTime;
                PressureOverSFCS = PressureOverSFCS + SampleTime;
            }
        }


        /// <summary>
        /// At most one event text waits for the refresh tick; a band change seen while one is
        /// pending, including a long-term message, is not queued. Text is prefixed with GraphTime
        /// padded to five characters, so 7.4 s gives "007.4s: ".
        /// </summary>
        private void IfStatusChangedAddEvent()
        {
            if (Status != StatusOld)
            if (!EventDisplayRequired)
            {
                EventTypeForDisplay = GraphTime.ToString("0.0").PadLeft(5,'0') + "s: " + EventType;
                EventDisplayRequired = true;
            }
        }

        /// <summary>
        /// Stores the raw value, subtracts POffset, updates the slot's current value, extremes and
        /// running mean, and plots the point. Returns the offset-corrected value, which the poller
        /// passes to the event checks.
        /// </summary>
        private double UpdateChannel(double T, int Channel)
        {

            ChannelLog C = TL [Channel];
            C.Raw1 = T;
            T = T - POffset;
            //---
            if (C.SampleCount == 0)
            {
                // The first sample after start or Reset Peak seeds the statistics; a point at time
                // 0 is plotted only while GraphTime is still 0.
                C.Current = T;
                C.Max = T;
                C.Min = T;
                C.SampleCount = 1;
                if (GraphTime==0) Z.GraphPane.CurveList[0].AddPoint(0, T);
            }
            else
            {
                C.SampleCount++;
                //--
                    C.Current = T;
                    if (C.Current > C.Max)
                    {
                        C.Max = C.Current;
                        // PressureMax is set here, before the early-sample reset below, so it also
                        // takes peaks from samples 2 to 9.
                        PressureMax = C.Max;
                    }
                    if (C.Current < C.Min) C.Min = C.Current;
                //--
                    double N = C.SampleCount;
                    // Running mean: with N = 4, Ave = 0.75 × old Ave + Current / 4.
                    C.Ave = ((N-1)/N) * C.Ave  +  (C.Current/N);
                //--
                    // Reset max min and ave when starting ADC sampling after graph reset
                    if (N < 10)
                    {
                        // For samples 2 to 9 the statistics just follow the current value;
                        // accumulation starts from sample 10.
                        C.Max = C.Current;
                        C.Min = C.Current;
                        C.Ave = C.Current;
                    }
                //--
                    if (GraphTime < ((double) GraphScaleTime.Value)*2)
                    Z.GraphPane.CurveList[0].AddPoint(GraphTime, C.Current);   // Limit plotting not to avoid memory ***Stack overflow***
                //--
            }
            return T;
        }

        /// <summary>
        /// Builds a 24-bit value from three bytes, first byte highest: bytes 1, 2, 3 give 65536 +
        /// 512 + 3 = 66051. Returns true after the third byte and resets the position for the next
        /// frame.
        /// </summary>
        private bool ExtractChannelAndData_ReturnTrueIfReady()
        {
               //--- Chanel 0
                    if (USBDataCounter == 0)
                    {
                        USBData = USBModule.ReadByte() << 16;
                    }
               //--- Data 0
                    if (USBDataCounter == 1)
                    {
                        USBData = USBData + (USBModule.ReadByte() << 8);
                    }
               //--- Data 1
                    if (USBDataCounter == 2) USBData = USBData + USBModule.ReadByte();
               //---
                    USBDataCounter++;
               //---
                    if (USBDataCounter == 3)
                    {
                        USBDataCounter = 0;
                        return true;
                    }
                    else return false;
               //---
        }

        /// <summary>
        /// Divides the frame value by 40, then takes one path: the two-range formulas when the
        /// range box is shown, the command 105 coefficients for serials above 2014000, or else the
        /// per-serial chain.
        /// </summary>
        private double ConvertToPressure()
        {
            double P = USBData;
            P = P / 40;

            if (DoubleChannelGroupBox.Visible == true)
            {
                return HandleDoubleChannelPressure(P);
            }
            else if (SerialNo > 2014000)
            {
                         // Scale, shift, add K0, apply K3·P³ + K2·P² + K1·P, then scale to the
                         // display unit; with default coefficients this is (P / 8.55335 - 66.5) ×
                         // UnitK.
                         P = P / 8.55335;
                         P = P - 66.5;
                         P = P + K0;
                         P = K3*P*P*P + K2*P*P + K1*P;
                         P = P * UnitK;
            }
            else
            {
                         // Each call changes P only when SerialNo equals its own number, so at
                         // most one acts; with no match P stays the frame value over 40, without
                         // unit scaling.
                         P = SN2011003 (P);
                         P = SN2011002 (P);
                         P = SN2012001 (P);
                         P = SN2012003 (P);
                         P = SN2013001 (P);
                         P = SN2013002 (P);
                         P = SN2013003 (P);
                         P = SN2013103 (P);
                         P = SN2013104 (P);
                         P = SN2013105 (P);
            }
            return P;
        }

        /// <summary>
        /// Chooses formulas by Range and the checked channel button; each runs the same scale,
        /// shift, K0, cubic and UnitK steps with that channel's coefficients. For any other Range,
        /// or with neither button checked, P comes back as passed in, the frame value over 40.
        /// </summary>
        private double HandleDoubleChannelPressure(double P)
        {
            if (Range == 1500)
            {
                if (Ch1Selected.Checked)
                {
                         P = P / 6.144;
                         P = P - 92.59;
                         P = P + K0Ch1;
                         P = K3Ch1*P*P*P + K2Ch1*P*P + K1Ch1*P;
                         P = P * UnitK;
                         return P;
                }
                else if (Ch2Selected.Checked)
                {
                         P = P / 2.08271;
                         P = P - 386.65;
                         P = P + K0Ch2;
                         P = K3Ch2*P*P*P + K2Ch2*P*P + K1Ch2*P;
                         P = P * UnitK;
                         return P;
                }
            }
            if (Range == 700)
            {
                if (Ch1Selected.Checked)
                {
                         P = P / 8.55335;
                         P = P - 66.2;
                         P = P + K0Ch1;
                         P = K3Ch1*P*P*P + K2Ch1*P*P + K1Ch1*P;
                         P = P * UnitK;
                         return P;
                }
                else if (Ch2Selected.Checked)
                {
                         P = P / 5.64109704463532;
                         P = P - 314.6;
                         P = P + K0Ch2;
                         P = K3Ch2*P*P*P + K2Ch2*P*P + K1Ch2*P;
                         P = P * UnitK;
                         return P;
                }
            }
            return P;
        }

        /// <summary>
        /// Fixed calibration for one serial number; any other serial passes through unchanged, as
        /// in each of these per-serial methods.
        /// </summary>
        private double SN2013105 (double P)
        {
            if (SerialNo == 2013105)
            {
                         P = P / 8.55335;
                         P = P - 66.5;
                         P = P - 5.05;
                         P = 3.89e-08*P*P*P + 2.44102e-05*P*P + 1.0000914015*P;
                         P = P * UnitK;
            }
            return P;
        }


        private double SN2013104 (double P)
        {
            if (SerialNo == 2013104)
            {
                         P = P / 8.55335;
                         P = P - 66.5;
                         P = P - 5.05;
                         P = 3.89e-08*P*P*P + 2.44102e-05*P*P + 1.0000914015*P;
                         P = P * UnitK;
            }
            return P;
        }


        private double SN2013103 (double P)
        {
            if (SerialNo == 2013103)
            {
                         // Works on the value divided by 7.5 and multiplies by 7.5 again at the
                         // end, before UnitK.
                         P = (P*0.620611674866749)/7.5;
                         P = P - 69.17;
                         P = P - 0.67;
                         P = 8.19e-07*P*P*P + 0.000218045*P*P + 0.972784803*P;
                         P = P * 7.5 * UnitK;
            }
            return P;
        }

        private double SN2013001 (double P)
        {
            if (SerialNo == 2013001)
            {
                         P = (P*0.620611674866749)/7.5;
                         P = P - 69.17;
                         P = P - 0.17;
                         P = 1.06e-06*P*P*P + 0.00025833*P*P + 0.97576851*P;
                         P = P * 7.5 * UnitK;
            }
            return P;
        }

        private double SN2013002 (double P)
        {
            if (SerialNo == 2013002)
            {
                P = P / 8.55335;
                P = P - 66.5;
                P = P - 8.8;
                P = -1.03e-08*P*P*P + 4.9565e-05*P*P + 0.99600952*P;
                P = P * UnitK;
            }
            return P;
        }

        private double SN2013003 (double P)
        {
            if (SerialNo == 2013003)
            {
                P = P / 8.55335;
                P = P - 66.5;
                P = P - 3.5;
                P = 1.66e-08*P*P*P + 3.86409e-05*P*P + 0.9975881065*P;
                P = P * UnitK;
            }
            return P;
        }

        private double SN2012003(double P)
        {
            if (SerialNo == 2012003)
            {
                // A quadratic fit, with no cubic term.
                P = P / 9.10038;
                P = P - 22.3;
                P = P - 4.4;
                P = P / 151.1 * 150;
                P = 3.0056e-05*P*P + 0.99639332*P;
                P = P * UnitK;
            }
            return P;
        }

        private double SN2012001 (double P)
        {
            if (SerialNo == 2012001)
            {
                P = (P*0.620611674866749)/7.5;
                P = P - 69.17;
                P = P - 0.68;
                // Unlike the other fits, this one has a constant term.
                P = 1.07e-06*P*P*P + 0.0002342*P*P + 0.9809196*P - 0.0145814;
                P = P * 7.5 * UnitK;
            }
            return P;
        }

        private double SN2011002 (double P)
        {
            if (SerialNo == 2011002)
            {
                P = P / 8.55335;
                P = P - 66.5;
                P = P - 6.08;
                P = 2.17e-08*P*P*P + 2.74992e-05*P*P + 0.9926207781*P;
                P = P * UnitK;
            }
            return P;
        }

        private double SN2011003 (double P)
        {
            if (SerialNo == 2011003)
            {
                P = P / 9.10038;
                P = P - 75.35;
                P = P * 120 / 121;
                P = 3.0056e-05*P*P + 0.99639332*P;
                P = P * UnitK;
            }
            return P;
        }

//=============================================================================
        private void ScreenRefresh_Tick(object sender, EventArgs e)
        {
            // Reads the slot that the poll tick writes; both handlers run on the UI thread.
            ChannelLog C = TL [Channel];
            // Two decimals when K3 equals K2, as with the defaults of 0; otherwise one.
            if (K3 == K2) PressureCurrent.Text = C.Current.ToString("0.00");
                     else PressureCurrent.Text = C.Current.ToString("0.0");

            PressurePeak.Text = C.Max.ToString("0.0");

            if (EventDisplayRequired)
            {
                PressureEventLog.AppendText(EventTypeForDisplay);
                PressureEventLog.AppendText("\r\n");
                // The peak line is written only together with an event line, so a flagged peak
                // waits for the next event.
                if (PressureMaxDisplayRequired)
                {
                    PressureEventLog.AppendText("New Peak Pressure found = " + PressureMaxLogged.ToString("0.0") + (UnitskPa.Checked ? "kPa" : "mmHg"));
                    PressureEventLog.AppendText("\r\n");
                    PressureMaxDisplayRequired = false;
                }
                EventDisplayRequired = false;
            }
            
            // SWDT_Reset goes out every 200 ms, even when nothing changed.
            USBWrite(SWDT_Reset);            
            // Redraws the graph with the points added since the last tick.
            Z.Invalidate();
        }
//=============================================================================

        private void SampleButtonClick(object sender, EventArgs e)
        {
            // Writes the Current value of TL slots 0 to 7 into EventLog, one per line with three
            // decimals.
            EventLog.Clear();
            for (int i=0; i<8; i++)
            {
                EventLog.AppendText(TL [i].Current.ToString("0.000") + "\n");
            }
        }

        /// <summary>
        /// Zeroing SampleCount makes the next sample reseed current, peak and mean, and the poll
        /// timer is held off meanwhile; peak logging restarts from 1, as at startup.
        /// </summary>
        private void ResetStoredData_Click(object sender, EventArgs e)
        {
            // prevent enter of ADC data while resetting arrays

            USBPollTimer.Enabled = false;

            // Reset Temperature log array
            for (int i=0; i < 8; i++) TL[i].SampleCount = 0;

            // re-enable ADC data entry
            USBPollTimer.Enabled = true;

            // reset peak logging
            PressureMax = 0;
            PressureMaxLogged  = 1;
            PressureMaxDisplayRequired = false;
        }

        /// <summary>
        /// Sets the X span from the control and picks a major step: under 5 s gives 0.5, under 11
        /// gives 1, under 60 gives 5, else 10; the default 120 s gives steps of 10.
        /// </summary>
        private void GraphScaleTime_ValueChanged(object sender, EventArgs e)
        {
            var Max = (double) GraphScaleTime.Value;
            Z.GraphPane.XAxis.Scale.Max = Max;
            double M = 10;
            if (Max < 5)  M = 0.5;
            else if (Max < 11) M = 1;
            else if (Max < 60) M = 5;
            Z.GraphPane.XAxis.Scale.MajorStep = M;
        }

        /// <summary>
        /// Applies GraphMax and GraphMin to the Y axis, keeping them at least 1 apart. Setting
        /// GraphMin.Value raises GraphMin_ValueChanged, which calls this method again with the
        /// corrected pair. Step follows the span: 400 gives 20, 100 gives 10, 50 gives 5, 15 gives
        /// 2, 5 gives 1, under 2 gives 0.2.
        /// </summary>
        private void GraphMax_ValueChanged(object sender, EventArgs e)
        {
            var YMax = (double) GraphMax.Value;
            var YMin = (double) GraphMin.Value;
            var Range = YMax - YMin;
            if (Range < 1)
            {
                YMin = YMax - 1;
                GraphMin.Value = (decimal) YMin;
            }

            Z.GraphPane.YAxis.Scale.Max = YMax;
            Z.GraphPane.YAxis.Scale.Min = YMin;

            double M = 20;
            if (Range < 151) M = 10;
            if (Range < 81) M = 5;
            if (Range < 21) M = 2;
            if (Range < 10) M = 1;
            if (Range < 2)  M = 0.2;
            Z.GraphPane.YAxis.Scale.MajorStep = M;

        }

        private void GraphMin_ValueChanged(object sender, EventArgs e)
        {
            // Either limit change recomputes the axis through the same method.
            GraphMax_ValueChanged(this,null);
        }

        /// <summary>
        /// Restarts the time axis and event timers and writes a new log header; TL statistics and
        /// Status are kept, and Reset Peak clears the statistics separately.
        /// </summary>
        private void ResetGraph_Click(object sender, EventArgs e)
        {
            Z.GraphPane.CurveList[0].Clear();
            GraphTime = 0;
            PressureOnTimeS = 0;
            PressureLongTerm = 0;
            PressureOverNormalS = 0;
            PressureOverSFCS = 0;
            // The 10000 s start value again keeps the first rise from being logged as a break.
            PressureBreakTimeS = 10e3;


            PressureEventLog.AppendText("  --- New Event Log Started " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " ---");
            PressureEventLog.AppendText("\r\n");
            Z.Invalidate();
        }

        /// <summary>
        /// Two calculations on hidden controls. Water column: at 23 °C the density is about 997.54
        /// and P about 13.64, so 1000 mm of water shows about 73.3 in WaterPressure. Thermistor:
        /// the entered value is combined in parallel with 10, then a cubic gives the temperature;
        /// 10 becomes 5 and shows 24.99.
        /// </summary>
        private void Water_Recalculate(object sender, EventArgs e)
        {
            double T = (double) WaterTemp.Value;
            double Density = 999.972 - ((T-3.9849)*(T-3.9849)/506.60312)*(T+286.4601)/(T+67.7601); //  Standard formula for density of fresh water
            double P = (1/Density)/9.79688*1e6/7.50062;
            double V = (double) WaterHeight.Value / P;
            WaterPressure.Value = (decimal) V;

            double R = (double) ThermistorResistance.Value;
            R = 1 / ((1/R) + 0.1);
            ThermistorTemp.Text = (-0.160482*R*R*R + 2.750384*R*R - 26.059719*R + 106.592606).ToString("0.00");
        }


        private void USBWrite(byte [] B)
        {
            // Every send passes through here; with the port closed, as when no unit was found,
            // commands are dropped.
            if (USBModule.IsOpen)
            {
                try
                {
                    // Synchronous write, so each command reaches the unit at once and in order.
                    // Errors are ignored.
                    USBModule.Write(B,0,B.Length);
                }
                catch {}
            }
        }

        private void USBWrite(byte B)
        {
            byte [] A = new byte [1];
            A [0] = B;
            USBWrite(A);
        }

        /// <summary>
        /// Keeps only the low byte of the character.
        /// </summary>
        private void USBWrite(char C)
        {
            byte [] A = new byte [1];
            A [0] = (byte) C;
            USBWrite(A);
        }

        /// <summary>
        /// Sends the three bytes in order in one write, as for the interval command and its two
        /// value bytes.
        /// </summary>
        private void USBWrite(byte B0, byte B1, byte B2)
        {
            byte [] A = new byte [3];
            A [0] = B0;
            A [1] = B1;
            A [2] = B2;
            USBWrite(A);
        }

        private void ZeroP_Click(object sender, EventArgs e)
        {
            // Takes the last raw reading of the active slot as the new zero; from the next frame
            // UpdateChannel subtracts it, so a steady input reads 0.
            POffset = TL [Channel].Raw1;
        }

        /// <summary>
        /// Wired only to UnitsmmHg, but checking kPa unchecks it and raises the same event, so both
        /// directions run here. The old factor is kept for UpdateGraphPoints: 75 mmHg becomes 75 ×
        /// (1/7.5) / 1 = 10 kPa.
        /// </summary>
        private void UnitsmmHg_CheckedChanged(object sender, EventArgs e)
        {
            double OldUnitK = UnitK;
            if (UnitsmmHg.Checked)
            {
                UpdateUnitLabels("mmHg");
                UnitK = 1;
                UpdateGraphPoints(OldUnitK);
                Z.GraphPane.YAxis.Title.Text = "mmHg";
            }
            if (UnitskPa.Checked)
            {
                UpdateUnitLabels("kPa");
                UnitK = 1 / 7.5;
                UpdateGraphPoints(OldUnitK);
                Z.GraphPane.YAxis.Title.Text = "kPa";
            }
        }

        private void UpdateGraphPoints(double OldUnitK)
        {
            // Rescales every plotted point, the logged and current peaks, the active slot's Max
            // and the zero offset by the ratio of new to old factor.
            for (int i=0; i<Z.GraphPane.CurveList[0].NPts; i++) Z.GraphPane.CurveList[0][i].Y = Z.GraphPane.CurveList[0][i].Y * UnitK / OldUnitK;
            PressureMaxLogged = PressureMaxLogged * UnitK / OldUnitK;
            PressureMax = PressureMax * UnitK / OldUnitK; // Needed in cases when the Peak value is the one logged, i.e. PressureMax is not zero.
            // Sends the peak line out, in the new unit, with the next event.
            PressureMaxDisplayRequired = true;
            TL[Channel].Max = TL[Channel].Max * UnitK / OldUnitK;
            POffset = POffset * UnitK / OldUnitK;
        }


        private void UpdateUnitLabels(string Units)
        {
            label6.Text = Units;
            label9.Text = Units;
            label18.Text = Units;
            label20.Text = Units;
        }

        /// <summary>
        /// Wired to both channel buttons; sends 108 or 109 for the checked one, switches to the
        /// unit that channel is shown in, and blanks the next two frames.
        /// </summary>
        private void Ch1Selected_CheckedChanged(object sender, EventArgs e)
        {
            if (Ch1Selected.Checked)
            {
                USBWrite(108);
                // A real unit change here also rescales stored values through
                // UnitsmmHg_CheckedChanged.
                UnitsmmHg.Checked = true;
                RangeSwitchCounter = 2;
            }

            if (Ch2Selected.Checked)
            {
                USBWrite(109);
                UnitskPa.Checked = true;
                RangeSwitchCounter = 2;
            }
        }
//=============================================================================
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {

                try
                {
                    // Errors in this send or the close are swallowed so the rest of disposal still
                    // runs.
                    USBWrite(67); // Stop ADC
                    USBModule.Close();
                }
                catch{}

                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );

        }


//=============================================================================

        private class ChannelLog
        {
            /// <summary>
            /// Per-slot record. Raw1 holds the last reading before POffset; Current, Max, Min and
            /// Ave hold offset-corrected values, and SampleCount 0 means the next reading reseeds
            /// them.
            /// </summary>
            public double Ref1 = 0;
            public double Raw1 = 0;
            public double Ref2 = 0;
            public double Raw2 = 0;

            public double Current;
            public double Max;
            public double Min;
            public double Ave;

            public int SampleCount = 0;

        }
//=============================================================================


//=============================================================================
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrecTempMainForm));
            this.USBModule = new System.IO.Ports.SerialPort(this.components);
            this.EventLog = new System.Windows.Forms.TextBox();
            this.Sample50Hz = new System.Windows.Forms.RadioButton();
            this.Sample60Hz = new System.Windows.Forms.RadioButton();
            this.ResetStoredData = new System.Windows.Forms.Button();
            this.GraphScaleTime = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.GraphMax = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.GraphMin = new System.Windows.Forms.NumericUpDown();
            this.ResetGraph = new System.Windows.Forms.Button();
            this.ZeroP = new System.Windows.Forms.Button();
            this.WaterTemp = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.WaterHeight = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.WaterPressure = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.PressureCurrent = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.PressurePeak = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.PressureEventLog = new System.Windows.Forms.TextBox();
            this.Adult = new System.Windows.Forms.RadioButton();
            this.CriteriaGroup = new System.Windows.Forms.GroupBox();
            this.NoThreshold = new System.Windows.Forms.RadioButton();
            this.Neonatal = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SensorTemp = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.ThermistorResistance = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.ThermistorTemp = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.UnitskPa = new System.Windows.Forms.RadioButton();
            this.UnitsmmHg = new System.Windows.Forms.RadioButton();
            this.DoubleChannelGroupBox = new System.Windows.Forms.GroupBox();
            this.Ch2Selected = new System.Windows.Forms.RadioButton();
            this.Ch1Selected = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.GraphScaleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaterTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaterHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaterPressure)).BeginInit();
            this.CriteriaGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SensorTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThermistorResistance)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.DoubleChannelGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // EventLog
            // 
            this.EventLog.AcceptsReturn = true;
            this.EventLog.AcceptsTab = true;
            this.EventLog.Location = new System.Drawing.Point(300, 229);
            this.EventLog.Multiline = true;
            this.EventLog.Name = "EventLog";
            this.EventLog.Size = new System.Drawing.Size(136, 79);
            this.EventLog.TabIndex = 0;
            this.EventLog.Visible = false;
            // 
            // Sample50Hz
            // 
            this.Sample50Hz.AutoSize = true;
            this.Sample50Hz.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Sample50Hz.Location = new System.Drawing.Point(16, 19);
            this.Sample50Hz.Name = "Sample50Hz";
            this.Sample50Hz.Size = new System.Drawing.Size(50, 18);
            this.Sample50Hz.TabIndex = 1;
            this.Sample50Hz.Text = "50Hz";
            this.Sample50Hz.UseVisualStyleBackColor = true;
            this.Sample50Hz.CheckedChanged += new System.EventHandler(this.SetSamplingFreq);
            // 
            // Sample60Hz
            // 
            this.Sample60Hz.AutoSize = true;
            this.Sample60Hz.Checked = true;
            this.Sample60Hz.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Sample60Hz.Location = new System.Drawing.Point(77, 19);
            this.Sample60Hz.Name = "Sample60Hz";
            this.Sample60Hz.Size = new System.Drawing.Size(50, 18);
            this.Sample60Hz.TabIndex = 1;
            this.Sample60Hz.TabStop = true;
            this.Sample60Hz.Text = "60Hz";
            this.Sample60Hz.UseVisualStyleBackColor = true;
            // 
            // ResetStoredData
            // 
            this.ResetStoredData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetStoredData.Location = new System.Drawing.Point(361, 421);
            this.ResetStoredData.Name = "ResetStoredData";
            this.ResetStoredData.Size = new System.Drawing.Size(75, 23);
            this.ResetStoredData.TabIndex = 8;
            this.ResetStoredData.Text = "Reset Peak";
            this.ResetStoredData.UseVisualStyleBackColor = true;
            this.ResetStoredData.Click += new System.EventHandler(this.ResetStoredData_Click);
            // 
            // GraphScaleTime
            // 
            this.GraphScaleTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GraphScaleTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.GraphScaleTime.Location = new System.Drawing.Point(650, 383);
            this.GraphScaleTime.Maximum = new decimal(new int[] {
            2400,
            0,
            0,
            0});
            this.GraphScaleTime.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.GraphScaleTime.Name = "GraphScaleTime";
            this.GraphScaleTime.Size = new System.Drawing.Size(84, 29);
            this.GraphScaleTime.TabIndex = 9;
            this.GraphScaleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.GraphScaleTime.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.GraphScaleTime.ValueChanged += new System.EventHandler(this.GraphScaleTime_ValueChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(740, 385);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 24);
            this.label15.TabIndex = 6;
            this.label15.Text = "sec";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(600, 383);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 28);
            this.label16.TabIndex = 6;
            this.label16.Text = "Graph \r\nDuration";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(600, 418);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(51, 28);
            this.label17.TabIndex = 6;
            this.label17.Text = "Graph \r\nMaximum";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(740, 420);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(67, 24);
            this.label18.TabIndex = 6;
            this.label18.Text = "mmHg";
            // 
            // GraphMax
            // 
            this.GraphMax.DecimalPlaces = 1;
            this.GraphMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GraphMax.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.GraphMax.Location = new System.Drawing.Point(650, 417);
            this.GraphMax.Maximum = new decimal(new int[] {
            401,
            0,
            0,
            0});
            this.GraphMax.Minimum = new decimal(new int[] {
            49,
            0,
            0,
            -2147483648});
            this.GraphMax.Name = "GraphMax";
            this.GraphMax.Size = new System.Drawing.Size(84, 29);
            this.GraphMax.TabIndex = 9;
            this.GraphMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.GraphMax.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.GraphMax.ValueChanged += new System.EventHandler(this.GraphMax_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(600, 453);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(47, 28);
            this.label19.TabIndex = 6;
            this.label19.Text = "Graph \r\nMinimum";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(740, 455);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(67, 24);
            this.label20.TabIndex = 6;
            this.label20.Text = "mmHg";
            // 
            // GraphMin
            // 
            this.GraphMin.DecimalPlaces = 1;
            this.GraphMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GraphMin.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.GraphMin.Location = new System.Drawing.Point(650, 452);
            this.GraphMin.Maximum = new decimal(new int[] {
            399,
            0,
            0,
            0});
            this.GraphMin.Minimum = new decimal(new int[] {
            51,
            0,
            0,
            -2147483648});
            this.GraphMin.Name = "GraphMin";
            this.GraphMin.Size = new System.Drawing.Size(84, 29);
            this.GraphMin.TabIndex = 9;
            this.GraphMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.GraphMin.ValueChanged += new System.EventHandler(this.GraphMin_ValueChanged);
            // 
            // ResetGraph
            // 
            this.ResetGraph.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetGraph.Location = new System.Drawing.Point(472, 421);
            this.ResetGraph.Name = "ResetGraph";
            this.ResetGraph.Size = new System.Drawing.Size(90, 23);
            this.ResetGraph.TabIndex = 11;
            this.ResetGraph.Text = "Reset Graph";
            this.ResetGraph.UseVisualStyleBackColor = true;
            this.ResetGraph.Click += new System.EventHandler(this.ResetGraph_Click);
            // 
            // ZeroP
            // 
            this.ZeroP.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ZeroP.Location = new System.Drawing.Point(361, 386);
            this.ZeroP.Name = "ZeroP";
            this.ZeroP.Size = new System.Drawing.Size(75, 23);
            this.ZeroP.TabIndex = 12;
            this.ZeroP.Text = "Zero Sensor";
            this.ZeroP.UseVisualStyleBackColor = true;
            this.ZeroP.Click += new System.EventHandler(this.ZeroP_Click);
            // 
            // WaterTemp
            // 
            this.WaterTemp.DecimalPlaces = 1;
            this.WaterTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WaterTemp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.WaterTemp.Location = new System.Drawing.Point(664, 35);
            this.WaterTemp.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.WaterTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.WaterTemp.Name = "WaterTemp";
            this.WaterTemp.Size = new System.Drawing.Size(75, 29);
            this.WaterTemp.TabIndex = 9;
            this.WaterTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.WaterTemp.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.WaterTemp.Visible = false;
            this.WaterTemp.ValueChanged += new System.EventHandler(this.Water_Recalculate);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(619, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 28);
            this.label1.TabIndex = 6;
            this.label1.Text = "Water \r\nTemp";
            this.label1.Visible = false;
            // 
            // WaterHeight
            // 
            this.WaterHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WaterHeight.Location = new System.Drawing.Point(664, 67);
            this.WaterHeight.Maximum = new decimal(new int[] {
            4500,
            0,
            0,
            0});
            this.WaterHeight.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.WaterHeight.Name = "WaterHeight";
            this.WaterHeight.Size = new System.Drawing.Size(75, 29);
            this.WaterHeight.TabIndex = 9;
            this.WaterHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.WaterHeight.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.WaterHeight.Visible = false;
            this.WaterHeight.ValueChanged += new System.EventHandler(this.Water_Recalculate);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(620, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 28);
            this.label2.TabIndex = 6;
            this.label2.Text = "mmH20\r\n(water)";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(745, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 24);
            this.label3.TabIndex = 6;
            this.label3.Text = "°C";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(745, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 24);
            this.label4.TabIndex = 6;
            this.label4.Text = "mm";
            this.label4.Visible = false;
            // 
            // WaterPressure
            // 
            this.WaterPressure.DecimalPlaces = 2;
            this.WaterPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WaterPressure.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.WaterPressure.Location = new System.Drawing.Point(664, 97);
            this.WaterPressure.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.WaterPressure.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.WaterPressure.Name = "WaterPressure";
            this.WaterPressure.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.WaterPressure.Size = new System.Drawing.Size(75, 29);
            this.WaterPressure.TabIndex = 9;
            this.WaterPressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.WaterPressure.Visible = false;
            this.WaterPressure.Click += new System.EventHandler(this.Water_Recalculate);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(745, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 24);
            this.label5.TabIndex = 6;
            this.label5.Text = "mmHg";
            this.label5.Visible = false;
            // 
            // PressureCurrent
            // 
            this.PressureCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PressureCurrent.Location = new System.Drawing.Point(190, 383);
            this.PressureCurrent.Name = "PressureCurrent";
            this.PressureCurrent.Size = new System.Drawing.Size(81, 29);
            this.PressureCurrent.TabIndex = 13;
            this.PressureCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(277, 386);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 24);
            this.label6.TabIndex = 6;
            this.label6.Text = "mmHg";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(22, 383);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 24);
            this.label7.TabIndex = 6;
            this.label7.Text = "Current Pressure";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(22, 417);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(132, 24);
            this.label8.TabIndex = 6;
            this.label8.Text = "Peak Pressure";
            // 
            // PressurePeak
            // 
            this.PressurePeak.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PressurePeak.Location = new System.Drawing.Point(190, 417);
            this.PressurePeak.Name = "PressurePeak";
            this.PressurePeak.Size = new System.Drawing.Size(81, 29);
            this.PressurePeak.TabIndex = 13;
            this.PressurePeak.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(277, 420);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 24);
            this.label9.TabIndex = 6;
            this.label9.Text = "mmHg";
            // 
            // PressureEventLog
            // 
            this.PressureEventLog.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PressureEventLog.Location = new System.Drawing.Point(26, 452);
            this.PressureEventLog.Multiline = true;
            this.PressureEventLog.Name = "PressureEventLog";
            this.PressureEventLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.PressureEventLog.Size = new System.Drawing.Size(536, 209);
            this.PressureEventLog.TabIndex = 14;
            // 
            // Adult
            // 
            this.Adult.AutoSize = true;
            this.Adult.Checked = true;
            this.Adult.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Adult.Location = new System.Drawing.Point(16, 19);
            this.Adult.Name = "Adult";
            this.Adult.Size = new System.Drawing.Size(174, 18);
            this.Adult.TabIndex = 15;
            this.Adult.TabStop = true;
            this.Adult.Text = "Adult      (15 / 300 / 330 mmHg)";
            this.Adult.UseVisualStyleBackColor = true;
            // 
            // CriteriaGroup
            // 
            this.CriteriaGroup.Controls.Add(this.NoThreshold);
            this.CriteriaGroup.Controls.Add(this.Neonatal);
            this.CriteriaGroup.Controls.Add(this.Adult);
            this.CriteriaGroup.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CriteriaGroup.Location = new System.Drawing.Point(587, 487);
            this.CriteriaGroup.Name = "CriteriaGroup";
            this.CriteriaGroup.Size = new System.Drawing.Size(209, 93);
            this.CriteriaGroup.TabIndex = 16;
            this.CriteriaGroup.TabStop = false;
            this.CriteriaGroup.Text = "Thresholds";
            // 
            // NoThreshold
            // 
            this.NoThreshold.AutoSize = true;
            this.NoThreshold.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoThreshold.Location = new System.Drawing.Point(17, 59);
            this.NoThreshold.Name = "NoThreshold";
            this.NoThreshold.Size = new System.Drawing.Size(50, 18);
            this.NoThreshold.TabIndex = 15;
            this.NoThreshold.Text = "None";
            this.NoThreshold.UseVisualStyleBackColor = true;
            // 
            // Neonatal
            // 
            this.Neonatal.AutoSize = true;
            this.Neonatal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Neonatal.Location = new System.Drawing.Point(16, 39);
            this.Neonatal.Name = "Neonatal";
            this.Neonatal.Size = new System.Drawing.Size(173, 18);
            this.Neonatal.TabIndex = 15;
            this.Neonatal.Text = "Neonatal (5 / 150 / 165 mmHg )";
            this.Neonatal.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Sample60Hz);
            this.groupBox1.Controls.Add(this.Sample50Hz);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(587, 599);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(136, 56);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mains Noise Filtering";
            // 
            // SensorTemp
            // 
            this.SensorTemp.DecimalPlaces = 1;
            this.SensorTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SensorTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.SensorTemp.Location = new System.Drawing.Point(580, 276);
            this.SensorTemp.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.SensorTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.SensorTemp.Name = "SensorTemp";
            this.SensorTemp.Size = new System.Drawing.Size(65, 29);
            this.SensorTemp.TabIndex = 9;
            this.SensorTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SensorTemp.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.SensorTemp.Visible = false;
            this.SensorTemp.Click += new System.EventHandler(this.Water_Recalculate);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(651, 278);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 24);
            this.label10.TabIndex = 6;
            this.label10.Text = "°C";
            this.label10.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(579, 245);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 28);
            this.label11.TabIndex = 6;
            this.label11.Text = "Sensor \r\nTemperature";
            this.label11.Visible = false;
            // 
            // ThermistorResistance
            // 
            this.ThermistorResistance.DecimalPlaces = 3;
            this.ThermistorResistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ThermistorResistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.ThermistorResistance.Location = new System.Drawing.Point(658, 163);
            this.ThermistorResistance.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.ThermistorResistance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ThermistorResistance.Name = "ThermistorResistance";
            this.ThermistorResistance.Size = new System.Drawing.Size(92, 29);
            this.ThermistorResistance.TabIndex = 9;
            this.ThermistorResistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ThermistorResistance.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ThermistorResistance.Visible = false;
            this.ThermistorResistance.ValueChanged += new System.EventHandler(this.Water_Recalculate);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(745, 202);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 24);
            this.label12.TabIndex = 6;
            this.label12.Text = "°C";
            this.label12.Visible = false;
            // 
            // ThermistorTemp
            // 
            this.ThermistorTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ThermistorTemp.Location = new System.Drawing.Point(658, 198);
            this.ThermistorTemp.Name = "ThermistorTemp";
            this.ThermistorTemp.Size = new System.Drawing.Size(81, 29);
            this.ThermistorTemp.TabIndex = 13;
            this.ThermistorTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ThermistorTemp.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(756, 165);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(61, 24);
            this.label13.TabIndex = 6;
            this.label13.Text = "kOhm";
            this.label13.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.UnitskPa);
            this.groupBox2.Controls.Add(this.UnitsmmHg);
            this.groupBox2.Location = new System.Drawing.Point(454, 376);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(124, 35);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Units";
            // 
            // UnitskPa
            // 
            this.UnitskPa.AutoSize = true;
            this.UnitskPa.Location = new System.Drawing.Point(74, 12);
            this.UnitskPa.Name = "UnitskPa";
            this.UnitskPa.Size = new System.Drawing.Size(42, 18);
            this.UnitskPa.TabIndex = 0;
            this.UnitskPa.Text = "kPa";
            this.UnitskPa.UseVisualStyleBackColor = true;
            // 
            // UnitsmmHg
            // 
            this.UnitsmmHg.AutoSize = true;
            this.UnitsmmHg.Checked = true;
            this.UnitsmmHg.Location = new System.Drawing.Point(6, 12);
            this.UnitsmmHg.Name = "UnitsmmHg";
            this.UnitsmmHg.Size = new System.Drawing.Size(54, 18);
            this.UnitsmmHg.TabIndex = 0;
            this.UnitsmmHg.TabStop = true;
            this.UnitsmmHg.Text = "mmHg";
            this.UnitsmmHg.UseVisualStyleBackColor = true;
            this.UnitsmmHg.CheckedChanged += new System.EventHandler(this.UnitsmmHg_CheckedChanged);
            // 
            // DoubleChannelGroupBox
            // 
            this.DoubleChannelGroupBox.Controls.Add(this.Ch2Selected);
            this.DoubleChannelGroupBox.Controls.Add(this.Ch1Selected);
            this.DoubleChannelGroupBox.Location = new System.Drawing.Point(760, 586);
            this.DoubleChannelGroupBox.Name = "DoubleChannelGroupBox";
            this.DoubleChannelGroupBox.Size = new System.Drawing.Size(135, 75);
            this.DoubleChannelGroupBox.TabIndex = 19;
            this.DoubleChannelGroupBox.TabStop = false;
            this.DoubleChannelGroupBox.Text = "Range Setting";
            this.DoubleChannelGroupBox.Visible = false;
            // 
            // Ch2Selected
            // 
            this.Ch2Selected.AutoSize = true;
            this.Ch2Selected.Location = new System.Drawing.Point(6, 43);
            this.Ch2Selected.Name = "Ch2Selected";
            this.Ch2Selected.Size = new System.Drawing.Size(46, 18);
            this.Ch2Selected.TabIndex = 0;
            this.Ch2Selected.Text = "XXX";
            this.Ch2Selected.UseVisualStyleBackColor = true;
            this.Ch2Selected.CheckedChanged += new System.EventHandler(this.Ch1Selected_CheckedChanged);
            // 
            // Ch1Selected
            // 
            this.Ch1Selected.AutoSize = true;
            this.Ch1Selected.Checked = true;
            this.Ch1Selected.Location = new System.Drawing.Point(6, 19);
            this.Ch1Selected.Name = "Ch1Selected";
            this.Ch1Selected.Size = new System.Drawing.Size(46, 18);
            this.Ch1Selected.TabIndex = 0;
            this.Ch1Selected.TabStop = true;
            this.Ch1Selected.Text = "XXX";
            this.Ch1Selected.UseVisualStyleBackColor = true;
            this.Ch1Selected.CheckedChanged += new System.EventHandler(this.Ch1Selected_CheckedChanged);
            // 
            // PrecTempMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(924, 673);
            this.Controls.Add(this.DoubleChannelGroupBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CriteriaGroup);
            this.Controls.Add(this.PressureEventLog);
            this.Controls.Add(this.PressurePeak);
            this.Controls.Add(this.ThermistorTemp);
            this.Controls.Add(this.PressureCurrent);
            this.Controls.Add(this.ZeroP);
            this.Controls.Add(this.ResetGraph);
            this.Controls.Add(this.GraphMin);
            this.Controls.Add(this.WaterHeight);
            this.Controls.Add(this.SensorTemp);
            this.Controls.Add(this.ThermistorResistance);
            this.Controls.Add(this.WaterTemp);
            this.Controls.Add(this.GraphMax);
            this.Controls.Add(this.WaterPressure);
            this.Controls.Add(this.GraphScaleTime);
            this.Controls.Add(this.ResetStoredData);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.EventLog);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrecTempMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DORVORIX Precision Pressure System PPS 4.0      Software Revision ";
            ((System.ComponentModel.ISupportInitialize)(this.GraphScaleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaterTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaterHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaterPressure)).EndInit();
            this.CriteriaGroup.ResumeLayout(false);
            this.CriteriaGroup.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SensorTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThermistorResistance)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.DoubleChannelGroupBox.ResumeLayout(false);
            this.DoubleChannelGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
//=============================================================================

}
