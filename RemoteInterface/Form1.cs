/*
 * Drives a remote device over one TCP connection from a Windows Forms window: a valid address in
 * the IP box enables Connect, Connect opens the socket on port 15080 and unlocks the tabs, and
 * each control then sends its request through sendAndReceiveSocket. That method holds socketLock
 * across one send and one receive and drops the first two reply bytes, so the byte left at index 0
 * is a status code. GetStatusFunc, GetErrorsFunc, GetInitFunc, SetForceProfile and readPosition
 * switch on that status before parsing fixed-size records from the rest. Position reading runs on
 * its own thread, which polls with readPosBytes until _isRunning goes false. The tables filled by
 * fillDicts turn ids and codes from replies into text and turn axis names into mask bits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace RemoteInterface
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Maps a device id to its name; the status, error and position parsers skip any record
        /// whose id is not a key here.
        /// </summary>
        private Dictionary<int, string> DevNames = new Dictionary<int, string>();
        /// <summary>
        /// Maps the state value of a status record to its text; a status record is shown only if
        /// both its id and its state are keys.
        /// </summary>
        private Dictionary<int, string> DevState = new Dictionary<int, string>();
        /// <summary>
        /// Maps the code in an error record to its text; records whose code is not listed here are
        /// left out of the output.
        /// </summary>
        private Dictionary<int, string> ErrorCodes = new Dictionary<int, string>();
        /// <summary>
        /// Maps an axis name to a one-bit mask. The Trim and Autopilot drop-downs are filled from
        /// these keys, and their handlers look the selected item up here, so items and keys must
        /// match exactly.
        /// </summary>
        private Dictionary<string, int> AxisCodes = new Dictionary<string, int>();

        /// <summary>
        /// Created anew on each Connect and closed on Disconnect or on a failed connect; every
        /// request in this form goes through sendAndReceiveSocket on this socket.
        /// </summary>
        private Socket connection;
        /// <summary>
        /// Held from a request's send to its reply, so the UI handlers and the polling thread each
        /// get their own reply.
        /// </summary>
        private readonly object socketLock = new object();
        private Regex regex = new Regex(@"^((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(\.|$)){4}$");

        /// <summary>
        /// The position polling thread; it is null before polling starts and after the stop path or
        /// the close handler clears it.
        /// </summary>
        private Thread posThread;
        /// <summary>
        /// Loop flag for the polling thread. It is volatile because the UI thread, readPosition and
        /// the thread's own catch block all write it while the loop reads it.
        /// </summary>
        private volatile Boolean _isRunning;

        /// <summary>
        /// The request sent on each poll. getSendBytes sets it when the axis drop-down changes, and
        /// it stays fixed while polling because the drop-down is disabled for that time.
        /// </summary>
        private byte[] readPosBytes;

        /// <summary>
        /// Each member is a single bit, so members can be ORed; the bits are the same ones
        /// AxisCodes gives to its first three names.
        /// </summary>
        [Flags]
        public enum AxisBitmask : int
        {
            Elevator = 0x0000_0001,
            Aileron = 0x0000_0002,
            Rudder = 0x0000_0004,
        };

        /// <summary>
        /// These values are sent as the third 4-byte field of the settings requests that the Trim
        /// and Autopilot handlers build.
        /// </summary>
        public enum SettingId : int
        {
            ForceProfile = 0x10,
            ForceScaleFactor = 0x20,
            ProfileMode = 0x30,
            MoveBack = 0x40,
            APForce = 0x50,
            APSpeed = 0x60,
            APActive = 0x70,
            APPos = 0x80,
            TrimPos = 0x90,
        };

        /// <summary>
        /// These values are sent as the third 4-byte field of the override requests, after the
        /// all-axes mask.
        /// </summary>
        public enum OverrideId : int
        {
            ScaleFactor = 1,
            TrimPosition = 2,
            AutopilotEnable = 3,
            AutopilotPosition = 4
        };

        /// <summary>
        /// Order matters here. fillDicts must run before the loop, which replaces the designer's
        /// drop-down items with the AxisCodes keys, and selecting index 0 afterwards means the Trim
        /// and Autopilot handlers start with an item selected.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            fillDicts();
            this.comboBoxTrimAxis.Items.Clear();
            this.comboBoxAPAxis.Items.Clear();
            foreach (string name in AxisCodes.Keys)
            {
                this.comboBoxTrimAxis.Items.Add(name);
                this.comboBoxAPAxis.Items.Add(name);
            }
            this.comboBoxTrimAxis.SelectedIndex = 0;
            this.comboBoxAPAxis.SelectedIndex = 0;
        }

        /// <summary>
        /// Sends a fixed 12-byte request and shows the parsed reply in OutputText. The tab holding
        /// this button stays disabled until Connect succeeds, so a socket exists whenever it is
        /// clicked.
        /// </summary>
        private void GetStatus_Click(object sender, EventArgs e)
        {
            byte[] getStatusBytes = { 205, 0, 0, 0, 255, 255, 255, 255, 0, 0, 0, 0 };
            byte[] returns = sendAndReceiveSocket(getStatusBytes);
            GetStatusFunc(returns);
        }

        /// <summary>
        /// Re-checked on every text change, so Connect is enabled only while the whole text is a
        /// valid address.
        /// </summary>
        private void ipAdrBox_TextChanged(object sender, EventArgs e)
        {
            if (regex.IsMatch(ipAdrBox.Text))
            {
                button1.Enabled = true;
            }
            else
            {
                button1.Enabled = false;
            }
        }

        /// <summary>
        /// Sends a fixed request and lets GetErrorsFunc render the reply into OutputText.
        /// </summary>
        private void GetErrors_Click(object sender, EventArgs e)
        {
            byte[] getErrorBytes = { 205, 0, 0, 0, 255, 255, 255, 255, 4, 0, 0, 0 };
            byte[] returns = sendAndReceiveSocket(getErrorBytes);
            GetErrorsFunc(returns);
        }

        /// <summary>
        /// Sends a fixed request and lets GetInitFunc report the outcome in OutputText.
        /// </summary>
        private void Init_Click(object sender, EventArgs e)
        {
            byte[] initBytes = { 205, 0, 0, 0, 255, 255, 255, 255, 1, 0, 0, 0 };
            byte[] returns = sendAndReceiveSocket(initBytes);
            GetInitFunc(returns);
        }

        /// <summary>
        /// The button's own text holds the connection state: "Connect" opens a fresh socket, and
        /// "Disconnect" shuts the current one down.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (button1.Text == "Connect")
            {
                connection = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPAddress ipAdd = IPAddress.Parse(ipAdrBox.Text);
                // connect catches its own failures and closes the socket, so Connected is false
                // afterwards and the UI stays in its disconnected state.
                connect(ipAdd);

                if (connection.Connected == true)
                {
                    button1.Text = "Disconnect";
                    tabControl1.Enabled = true;
                    ipAdrBox.Enabled = false;
                }
            }
            else
            {
                // The tabs are disabled again right after closing, so no handler can reach the
                // closed socket before the next Connect.
                connection.Disconnect(true);
                connection.Close();
                button1.Text = "Connect";
                tabControl1.Enabled = false;
                ipAdrBox.Enabled = true;
            }
        }

        /// <summary>
        /// Sends a fixed request that carries the profile data inline, then reports the outcome in
        /// outputBox2 through SetForceProfile.
        /// </summary>
        private void SetForceProfil_Click(object sender, EventArgs e)
        {
            byte[] setFP = {206, 0, 0, 0, 0, 0, 0, 3, 16, 0x00, 0x00, 0x00,   0x00, 0x32,
                                                                              0x00, 0x64,
                                                                              0x00, 0x94,
                                                                              0x00, 0xC8,
                                                                              0x00, 0xFA,
                                                                              0x01, 0x2C,
                                                                              0x01, 0x5E,
                                                                              0x01, 0x90,
                                                                              0x01, 0xC2 };
            byte[] returns = sendAndReceiveSocket(setFP);
            SetForceProfile(returns);
        }

        /// <summary>
        /// Binds to any local address on a port the system picks, then connects to port 15080 at
        /// the given address.
        /// </summary>
        private void connect(IPAddress ipAdd)
        {
            try
            {
                connection.Bind(new IPEndPoint(IPAddress.Any, 0));
                connection.Connect(ipAdd, 15080);
            }
            catch (Exception ex)
            {
                // Any failure, such as a refused connection, shows a message box, logs the error
                // and closes the socket.
                MessageBox.Show("Check if your CLS2Sim is connected.");
                Console.WriteLine(ex.Message);
                connection.Close();
            }
        }

        /// <summary>
        /// The button text tells which state polling is in. Starting sets the flag before the
        /// thread starts, so the loop runs at least once, and it locks the axis drop-down so
        /// readPosBytes cannot change mid-run.
        /// </summary>
        private void ReadPos_Click(object sender, EventArgs e)
        {
            if (ReadPos.Text == "Start reading position")
            {
                this._isRunning = true;
                this.posThread = new Thread(doSocketThread);
                this.posThread.Start();
                ReadPos.Text = "Stop reading position";
                this.axisDropDown.Enabled = false;
            }
            else
            {
                // Clearing the flag lets the loop end after its current request. If the thread has
                // not ended within 500 ms it is aborted, and the resulting ThreadAbortException is
                // caught in doSocketThread.
                this._isRunning = false;
                if (!this.posThread.Join(500))
                {
                    this.posThread.Abort();
                }
                this.posThread = null;

                ReadPos.Text = "Start reading position";
                this.axisDropDown.Enabled = true;
                // An aborted thread may leave a GuiChanger update queued: run it before the reset.
                Application.DoEvents();
                this.aileronView.SetValue(0);
            }

        }

        /// <summary>
        /// Keeps readPosBytes in step with the selection. With nothing selected the default request
        /// is stored and ReadPos is disabled, so polling cannot start.
        /// </summary>
        private void axisDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (axisDropDown.SelectedIndex < 0)
            {
                this.ReadPos.Enabled = false;
                getSendBytes("");
                return;
            }

            this.ReadPos.Enabled = true;
            getSendBytes(axisDropDown.SelectedItem.ToString());
            
        }

        /// <summary>
        /// Disconnects first, then clears the flag and waits up to 100 ms for the polling thread.
        /// If the thread is still running, the second block aborts it. Errors in either step are
        /// only logged or ignored, so the form still closes.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.connection != null && this.connection.Connected)
                {
                    this.connection.Disconnect(false);
                }
                if (this.posThread != null)
                {
                    this._isRunning = false;
                    var joined = this.posThread.Join(100);
                    if (joined)
                    {
                        this.posThread = null;
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(ex1.Message);
            }

            try
            {
                if (this.posThread != null)
                {
                    this.posThread.Abort();
                }
            }
            catch (Exception) { }
            this.posThread = null;
        }

        /// <summary>
        /// Setting index 0 fires axisDropDown_SelectedIndexChanged, which stores readPosBytes;
        /// polling relies on this having run before ReadPos is first clicked.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.axisDropDown.SelectedIndex = 0;
        }

        /// <summary>
        /// Must run only once: Dictionary.Add throws on a duplicate key, so a second call would
        /// fail on the first entry.
        /// </summary>
        private void fillDicts()
        {
            this.DevNames.Add(0x01, "Aileron Pilot");
            this.DevNames.Add(0x02, "Elevator Pilot");
            this.DevNames.Add(0x03, "Aileron Co-Pilot");
            this.DevNames.Add(0x04, "Elevator Co-Pilot");
            this.DevNames.Add(0x05, "Rudder Pilot");
            this.DevNames.Add(0x06, "Rudder Co-Pilot");
            this.DevNames.Add(0x07, "Collective Pilot");
            this.DevNames.Add(0x08, "Collective Co-Pilot");
            this.DevNames.Add(0x65, "Brakes Left Pilot");
            this.DevNames.Add(0x67, "Brakes Left Co-Pilot");
            this.DevNames.Add(0x66, "Brakes Right Pilot");
            this.DevNames.Add(0x68, "Brakes Right Co-Pilot");
            this.DevNames.Add(0x69, "Trim Elevator Pilot");
            this.DevNames.Add(0x6a, "Trim Elevator Co-Pilot");
            this.DevNames.Add(0x6b, "Trim Aileron Pilot");
            this.DevNames.Add(0x6c, "Trim Aileron Co-Pilot");
            this.DevNames.Add(0x6d, "Trim Rudder Pilot");
            this.DevNames.Add(0x6e, "Trim Rudder Co-Pilot");
            this.DevNames.Add(0x6f, "Throttle 1");
            this.DevNames.Add(0x70, "Throttle 2");
            this.DevNames.Add(0x71, "Throttle 3");
            this.DevNames.Add(0x72, "Throttle 4");
            this.DevNames.Add(0x73, "Speed Brake");
            this.DevNames.Add(0x74, "Nose Wheel");
            this.DevNames.Add(0x75, "Nose Wheel Autopilot");

            this.DevState.Add(0x00, "Not Connected");
            this.DevState.Add(0x01, "Operational");
            this.DevState.Add(0x02, "Not Initialized");
            this.DevState.Add(0x03, "Error In Drive");

            this.ErrorCodes.Add(0x0000, "No Error");
            this.ErrorCodes.Add(0x1000, "General Error");
            this.ErrorCodes.Add(0x1001, "Emergency Stop");
            this.ErrorCodes.Add(0x2311, "Error Continous Over Current");
            this.ErrorCodes.Add(0x2320, "Error Over Current");
            this.ErrorCodes.Add(0x3210, "Error Overvoltage DC Link");
            this.ErrorCodes.Add(0x3220, "Error Undervoltage DC Link");
            this.ErrorCodes.Add(0x4210, "Error Overtemperature Motor");
            this.ErrorCodes.Add(0x4310, "Error Overtemperature Drive");
            this.ErrorCodes.Add(0x5113, "Error Undervoltage internal 5V Supply");
            this.ErrorCodes.Add(0x5114, "Error Feedback");
            this.ErrorCodes.Add(0x5115, "Error Overspeed");
            this.ErrorCodes.Add(0x8611, "Error Following Window");
            this.ErrorCodes.Add(0x8620, "Error Negative Limit Switch");
            this.ErrorCodes.Add(0x8621, "Error Positive Limit Switch");
            this.ErrorCodes.Add(0x8622, "Error Soft Limit Switch");
            this.ErrorCodes.Add(0xFF01, "Error Force Sensor");
            this.ErrorCodes.Add(0xFF02, "Error Sync IP Mode");
            this.ErrorCodes.Add(0xFF03, "Error Safety IN1");

            // Each axis gets its own bit, doubling from 0x1 to 0x4000 across the 15 names.
            this.AxisCodes.Add("Elevator", 0x00000001);
            this.AxisCodes.Add("Aileron", 0x00000002);
            this.AxisCodes.Add("Rudder", 0x00000004);
            this.AxisCodes.Add("Collective", 0x00000008);
            this.AxisCodes.Add("Brakes left", 0x00000010);
            this.AxisCodes.Add("Brakes right", 0x00000020);
            this.AxisCodes.Add("Elevator trim wheel", 0x00000040);
            this.AxisCodes.Add("Aileron trim wheel", 0x00000080);
            this.AxisCodes.Add("Rudder trim wheel", 0x00000100);
            this.AxisCodes.Add("Throttle 1", 0x00000200);
            this.AxisCodes.Add("Throttle 2", 0x00000400);
            this.AxisCodes.Add("Throttle 3", 0x00000800);
            this.AxisCodes.Add("Throttle 4", 0x00001000);
            this.AxisCodes.Add("Speed brake", 0x00002000);
            this.AxisCodes.Add("Nose wheel", 0x00004000);
        }

        /// <summary>
        /// Sends one request and blocks for one reply on the shared socket. The UI handlers and the
        /// polling thread both call it, one at a time.
        /// </summary>
        private byte[] sendAndReceiveSocket(byte[] bytes)
        {
            // One Receive call reads at most 1024 bytes, and output holds how many bytes arrived.
            byte[] receiveBytes = new byte[1024];
            int output;
            SocketError errorCode;
            lock (socketLock)
            {
                connection.Send(bytes);
                output = connection.Receive(receiveBytes, 0, receiveBytes.Length, SocketFlags.None, out errorCode);
            }
            // These two passes drop the first two bytes: first index 1 is removed, then index 0 of
            // what is left, which is the original first byte. Example: a reply 9,9,0,5 with output
            // 4 yields data {0,5}, so returns[0] in the parsers is the byte after the dropped
            // pair.
            receiveBytes = receiveBytes.Where((val, idx) => idx != 1).ToArray();
            receiveBytes = receiveBytes.Where((val, idx) => idx != 0).ToArray();

            // data keeps only the output-2 bytes received after the dropped pair. A reply shorter
            // than two bytes gives a negative size, and the resulting exception reaches the
            // caller.
            var data = new byte[output-2];

            Array.ConstrainedCopy(receiveBytes, 0, data, 0, output-2);

            return data;
        }

        /// <summary>
        /// returns[0] is the status. On 0x00 the rest is a series of 6-byte records, each read as
        /// three UInt16 values in machine byte order: id, state and temperature.
        /// </summary>
        private void GetStatusFunc(byte[] returns)
        {
            int readIndex = 0 + 1;
            byte binErrorCode = returns[0];
            switch (binErrorCode)
            {
                case 0x00:
                    {
                        OutputText.Text = "Get Status Success:";
                        // Example: 13 bytes give records at indices 1 and 7 and leave readIndex at
                        // 13, equal to the length. With 15 bytes readIndex also stops at 13, so
                        // "Data Loss" is thrown after the text is cleared.
                        while (readIndex + 6 <= returns.Length)
                        {
                            int curId = BitConverter.ToUInt16(returns, readIndex + 0);
                            int devState = BitConverter.ToUInt16(returns, readIndex + 2);
                            int temperature = BitConverter.ToUInt16(returns, readIndex + 4);
                            // Records with an unknown id or state are skipped without a message
                            // but still advance readIndex.
                            if (DevNames.ContainsKey(curId) && DevState.ContainsKey(devState))
                            {
                                OutputText.Text += Environment.NewLine + "Device: " + this.DevNames[curId] + ", Device State: " +
                                    this.DevState[devState] + ", Device Tempereature: " + temperature.ToString() + " °C";
                            }
                            readIndex += 6;
                        }
                        if (readIndex != returns.Length)
                        {
                            OutputText.Text = "";
                            throw new Exception("Data Loss");
                        }
                        break;
                    }
                case 0x01:
                    {
                        OutputText.Text = "Unkown Error";
                        break;
                    }
                // Shows the three 4-byte words at indices 1, 5 and 9 as hex, so this case needs at
                // least 13 bytes.
                case 0x02:
                    {
                        OutputText.Text = "Bad ID or Command:" + Environment.NewLine;
                        String word1 = BitConverter.ToString(returns, readIndex + 0, 4).Replace("-", string.Empty);
                        String word2 = BitConverter.ToString(returns, readIndex + 4, 4).Replace("-", string.Empty);
                        String word3 = BitConverter.ToString(returns, readIndex + 8, 4).Replace("-", string.Empty);
                        OutputText.Text += "Command: 0x" + word1 + ", 0x" + word2 + ", 0x" + word3;
                        break;
                    }
                // Status 0x03 and any unlisted status leave OutputText as it was.
                case 0x03:
                    {
                        break;
                    }
                // Both lengths come from single bytes, returns[1] and returns[2], so each can show
                // at most 255.
                case 0x04:
                    {
                        OutputText.Text = "Bad Length:" + Environment.NewLine;
                        OutputText.Text += "Actual length: " + returns[1].ToString() + ", Required length: " + returns[2].ToString();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles statuses the same way as GetStatusFunc. On success each record is 8 bytes: a
        /// UInt16 id, a UInt16 error code and a UInt32 timestamp.
        /// </summary>
        private void GetErrorsFunc(byte[] returns)
        {
            int readIndex = 0 + 1;
            byte binErrorCode = returns[0];
            switch (binErrorCode)
            {
                case 0x00:
                    {
                        OutputText.Text = "Get Errors Success:";
                        // A reply holding only the status byte means the device reported no error
                        // records.
                        if (returns.Length > 1)
                        {
                            while (readIndex + 8 <= returns.Length)
                            {
                                int curId = BitConverter.ToUInt16(returns, readIndex + 0);
                                int errorState = BitConverter.ToUInt16(returns, readIndex + 2);
                                // The timestamp counts seconds from the Unix epoch in UTC and is
                                // converted to local time; for example, 3600 is one hour past the
                                // epoch before conversion.
                                uint timeStamp = BitConverter.ToUInt32(returns, readIndex + 4);
                                System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
                                dt = dt.AddSeconds(timeStamp).ToLocalTime();
                                if (DevNames.ContainsKey(curId) && ErrorCodes.ContainsKey(errorState))
                                {
                                    OutputText.Text += Environment.NewLine + "Device: " + this.DevNames[curId] + ", Errorcode: " +
                                        this.ErrorCodes[errorState] + ", Timestamp: " + dt.TimeOfDay.ToString() + " " + dt.Date.ToString();
                                }
                                readIndex += 8;
                            }
                            // A trailing part shorter than 8 bytes ends the loop with readIndex
                            // short of the length, and "Data Loss" is thrown.
                            if (readIndex != returns.Length)
                            {
                                OutputText.Text = "";
                                throw new Exception("Data Loss");
                            }
                        }
                        else
                        {
                            OutputText.Text += Environment.NewLine + "There are no Errors";
                        }
                        break;
                    }
                case 0x01:
                    {
                        OutputText.Text = "Unkown Error";
                        break;
                    }
                case 0x02:
                    {
                        OutputText.Text = "Bad ID or Command:" + Environment.NewLine;
                        String word1 = BitConverter.ToString(returns, readIndex + 0, 4).Replace("-", string.Empty);
                        String word2 = BitConverter.ToString(returns, readIndex + 4, 4).Replace("-", string.Empty);
                        String word3 = BitConverter.ToString(returns, readIndex + 8, 4).Replace("-", string.Empty);
                        OutputText.Text += "Command: 0x" + word1 + ", 0x" + word2 + ", 0x" + word3;
                        break;
                    }
                case 0x03:
                    {
                        break;
                    }
                case 0x04:
                    {
                        OutputText.Text = "Bad Length:" + Environment.NewLine;
                        OutputText.Text += "Actual length: " + returns[1].ToString() + ", Required length: " + returns[2].ToString();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// On success the init reply carries nothing beyond the status in returns[0].
        /// </summary>
        private void GetInitFunc(byte[] returns)
        {
            int readIndex = 0 + 1;
            byte binErrorCode = returns[0];
            switch (binErrorCode)
            {
                case 0x00:
                    {
                        OutputText.Text = "Device Initialized";
                        break;
                    }
                case 0x01:
                    {
                        OutputText.Text = "Unkown Error";
                        break;
                    }
                case 0x02:
                    {
                        OutputText.Text = "Bad ID or Command:" + Environment.NewLine;
                        String word1 = BitConverter.ToString(returns, readIndex + 0, 4).Replace("-", string.Empty);
                        String word2 = BitConverter.ToString(returns, readIndex + 4, 4).Replace("-", string.Empty);
                        String word3 = BitConverter.ToString(returns, readIndex + 8, 4).Replace("-", string.Empty);
                        OutputText.Text += "Command: 0x" + word1 + ", 0x" + word2 + ", 0x" + word3;
                        break;
                    }
                case 0x03:
                    {
                        break;
                    }
                case 0x04:
                    {
                        OutputText.Text = "Bad Length:" + Environment.NewLine;
                        OutputText.Text += "Actual length: " + returns[1].ToString() + ", Required length: " + returns[2].ToString();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Unlike the other parsers, status 0x03 here reports an argument length from returns[1]
        /// and returns[2]; all output goes to outputBox2.
        /// </summary>
        private void SetForceProfile(byte[] returns)
        {
            int readIndex = 0 + 1;
            byte binErrorCode = returns[0];
            switch (binErrorCode)
            {
                case 0x00:
                    {
                        this.outputBox2.Text = "Force Profile set";
                        break;
                    }
                case 0x01:
                    {
                        this.outputBox2.Text = "Unkown Error";
                        break;
                    }
                case 0x02:
                    {
                        this.outputBox2.Text = "Bad ID or Command:" + Environment.NewLine;
                        String word1 = BitConverter.ToString(returns, readIndex + 0, 4).Replace("-", string.Empty);
                        String word2 = BitConverter.ToString(returns, readIndex + 4, 4).Replace("-", string.Empty);
                        String word3 = BitConverter.ToString(returns, readIndex + 8, 4).Replace("-", string.Empty);
                        this.outputBox2.Text += "Command: 0x" + word1 + ", 0x" + word2 + ", 0x" + word3;
                        break;
                    }
                case 0x03:
                    {
                        this.outputBox2.Text = "Bad Argument Length:" + Environment.NewLine;
                        this.outputBox2.Text += "Actual length: " + returns[1].ToString() + ", Required length: " + returns[2].ToString();
                        break;
                    }
                case 0x04:
                    {
                        this.outputBox2.Text = "Bad Length:" + Environment.NewLine;
                        this.outputBox2.Text += "Actual length: " + returns[1].ToString() + ", Required length: " + returns[2].ToString();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs on the polling thread, so every control change goes through GuiChanger. On success
        /// each 4-byte record is a UInt16 id followed by a UInt16 raw value.
        /// </summary>
        private void readPosition(byte[] returns)
        {
            int readIndex = 0 + 1;
            byte binErrorCode = returns[0];
            switch (binErrorCode)
            {
                case 0x00:
                    {
                        // outputBox3 is cleared on every successful poll, so any earlier message
                        // disappears once readings arrive.
                        GuiChanger.ChangeTextBox(this, this.outputBox3, "");
                        if (returns.Length > 1)
                        {
                            while (readIndex + 4 <= returns.Length)
                            {
                                int curId = BitConverter.ToUInt16(returns, readIndex + 0);
                                int curValue = BitConverter.ToUInt16(returns, readIndex + 2);
                                // Only known ids update the view. Each one overwrites aileronView,
                                // so when a reply holds several records the last one is what
                                // remains shown.
                                if (DevNames.ContainsKey(curId))
                                {
                                    // Centres the raw value on 32767: 0 gives -1.0, 32767 gives
                                    // 0.0, and 65535 gives about 1.00003.
                                    float scaledVal = (curValue - 32767) / 32767.0f;
                                    GuiChanger.ChangeAxisValueControl(this, this.aileronView, scaledVal);
                                }
                                readIndex += 4;
                            }
                            // The exception reaches the general catch in doSocketThread, which
                            // stops polling and restores the controls.
                            if (readIndex != returns.Length)
                            {
                                GuiChanger.ChangeTextBox(this, this.OutputText, "");
                                throw new Exception("Data Loss");
                            }
                        }
                        else
                        {
                            // A reply with only the status byte ends polling: the cleared flag
                            // stops the loop once this call returns, and the drop-down and button
                            // return to their idle state.
                            GuiChanger.ChangeTextBox(this, this.outputBox3, "This axis is not connected or valid.");
                            this._isRunning = false;
                            GuiChanger.ChangeIsEnabledState(this, this.axisDropDown, true);
                            GuiChanger.ChangeButtonText(this, this.ReadPos, "Start reading position");
                        }
                        break;
                    }
                case 0x01:
                    {
                        GuiChanger.ChangeTextBox(this, this.outputBox3, "Unkown Error");
                        break;
                    }
                case 0x02:
                    {
                        GuiChanger.ChangeTextBox(this, this.outputBox3, "Bad ID or Command:" + Environment.NewLine);
                        String word1 = BitConverter.ToString(returns, readIndex + 0, 4).Replace("-", string.Empty);
                        String word2 = BitConverter.ToString(returns, readIndex + 4, 4).Replace("-", string.Empty);
                        String word3 = BitConverter.ToString(returns, readIndex + 8, 4).Replace("-", string.Empty);
                        GuiChanger.ChangeTextBox(this, this.outputBox3, "Command: 0x" + word1 + ", 0x" + word2 + ", 0x" + word3);
                        break;
                    }
                // Status 0x03 and unlisted statuses leave the display unchanged, and polling
                // continues.
                case 0x03:
                    {
                        break;
                    }
                case 0x04:
                    {
                        GuiChanger.ChangeTextBox(this, this.outputBox3, "Bad Length:" + Environment.NewLine);
                        GuiChanger.ChangeTextBox(this, this.outputBox3, "Actual length: " + returns[1].ToString() + ", Required length: " + returns[2].ToString());
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Polls continuously with no delay between requests. ThreadAbortException is raised by the
        /// stop path; any other error stops the polling as the stop button does.
        /// </summary>
        private void doSocketThread()
        {
            try
            {
                while (this._isRunning)
                {
                    // Each pass holds socketLock for only one request, so UI handlers can fit
                    // their own requests in between polls.
                    byte[] result = this.sendAndReceiveSocket(this.readPosBytes);
                    readPosition(result);
                }
            }
            catch (ThreadAbortException ex)
            {
                // An abort from the stop or close path lands here; only the message is logged, and
                // the code that stopped the thread resets the UI.
                Console.WriteLine(ex.Message);
            }
            catch (Exception ex)
            {
                // A broken reply or a lost connection ends the polling, not the program.
                Console.WriteLine(ex.Message);
                // Mirrors the stop branch of ReadPos_Click without the join, so posThread stays
                // set; starting again replaces it with a new thread.
                this._isRunning = false;
                GuiChanger.ChangeIsEnabledState(this, this.axisDropDown, true);
                GuiChanger.ChangeButtonText(this, this.ReadPos, "Start reading position");
            }
        }

        /// <summary>
        /// Stores the position request for the named axis. Only bytes 4 and 5 vary between cases;
        /// read as a little-endian 32-bit value they hold a single bit. For example, "TrimRudder"
        /// puts 1 in byte 5, which gives 0x100, the value AxisCodes has for "Rudder trim wheel".
        /// Names must match the axisDropDown items exactly, and any other name takes the default
        /// case.
        /// </summary>
        private void getSendBytes(string elementName)
        {
            switch (elementName)
            {
                case "Elevator":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 1, 0, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "Aileron":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 2, 0, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "Rudder":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 4, 0, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "Collective":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 8, 0, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "Breakes left":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 16, 0, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "Breakes right":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 32, 0, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "TrimElevator":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 64, 0, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "TrimAileron":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 128, 0, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "TrimRudder":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 0, 1, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "Throttle1":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 0, 2, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "Throttle2":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 0, 4, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "Throttle3":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 0, 8, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "Throttle4":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 0, 16, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "SpeedBrake":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 0, 32, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                case "NoseWheel":
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 0, 64, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
                default:
                    {
                        this.readPosBytes = new byte[] { 208, 0, 0, 0, 0, 0, 0, 0, 16, 0x00, 0x00, 0x00 };
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds 16 bytes with BitConverter in machine byte order: 206, the selected axis mask,
        /// SettingId.TrimPos and the position as a float. The slider runs from -10 to the TrackBar
        /// default maximum of 10, so dividing by 10 sends -1.0 to 1.0; a value of -3 sends -0.3.
        /// The reply is received but discarded.
        /// </summary>
        private void trackBarTrim_Scroll(object sender, EventArgs e)
        {
            if(this.comboBoxTrimAxis.SelectedIndex != -1)
            {
                var bits = (uint)this.AxisCodes[(string)this.comboBoxTrimAxis.SelectedItem];
                float trimPos = this.trackBarTrim.Value / 10.0f;
                List<byte> bytes = new List<byte>();
                bytes.AddRange(BitConverter.GetBytes(206u));
                bytes.AddRange(BitConverter.GetBytes(bits));
                bytes.AddRange(BitConverter.GetBytes((uint)SettingId.TrimPos));
                bytes.AddRange(BitConverter.GetBytes(trimPos));
                this.sendAndReceiveSocket(bytes.ToArray());
            }
        }

        /// <summary>
        /// Same layout as the trim request, but the value is a 2-byte ushort, which makes 14 bytes.
        /// The designer limits the control to 200 through 1000, so the value fits a ushort.
        /// </summary>
        private void numericUpDownAPForce_ValueChanged(object sender, EventArgs e)
        {
            if (this.comboBoxAPAxis.SelectedIndex != -1)
            {
                var bits = (uint)this.AxisCodes[(string)this.comboBoxAPAxis.SelectedItem];
                ushort force = (ushort)this.numericUpDownAPForce.Value;
                List<byte> bytes = new List<byte>();
                bytes.AddRange(BitConverter.GetBytes(206u));
                bytes.AddRange(BitConverter.GetBytes(bits));
                bytes.AddRange(BitConverter.GetBytes((uint)SettingId.APForce));
                bytes.AddRange(BitConverter.GetBytes(force));
                this.sendAndReceiveSocket(bytes.ToArray());
            }
        }

        /// <summary>
        /// Same layout as the trim request, with SettingId.APPos and trackBarAPPos; a slider value
        /// of 7 sends 0.7.
        /// </summary>
        private void trackBarAPPos_Scroll(object sender, EventArgs e)
        {
            if (this.comboBoxAPAxis.SelectedIndex != -1)
            {
                var bits = (uint)this.AxisCodes[(string)this.comboBoxAPAxis.SelectedItem];
                float apPos = this.trackBarAPPos.Value / 10.0f;
                List<byte> bytes = new List<byte>();
                bytes.AddRange(BitConverter.GetBytes(206u));
                bytes.AddRange(BitConverter.GetBytes(bits));
                bytes.AddRange(BitConverter.GetBytes((uint)SettingId.APPos));
                bytes.AddRange(BitConverter.GetBytes(apPos));
                this.sendAndReceiveSocket(bytes.ToArray());
            }
        }

        /// <summary>
        /// The value is a single byte, 1 when checked and 0 otherwise, so the request is 13 bytes.
        /// Each toggle sends one request.
        /// </summary>
        private void checkBoxAPActive_CheckedChanged(object sender, EventArgs e)
        {
            if (this.comboBoxAPAxis.SelectedIndex != -1)
            {
                var bits = (uint)this.AxisCodes[(string)this.comboBoxAPAxis.SelectedItem];
                byte APActivationState = checkBoxAPActive.Checked ? (byte)1 : (byte)0;
                List<byte> bytes = new List<byte>();
                bytes.AddRange(BitConverter.GetBytes(206u));
                bytes.AddRange(BitConverter.GetBytes(bits));
                bytes.AddRange(BitConverter.GetBytes((uint)SettingId.APActive));
                bytes.Add(APActivationState);
                this.sendAndReceiveSocket(bytes.ToArray());
            }
        }

        /// <summary>
        /// Sends 12 bytes: 209, a mask with every bit set and OverrideId.AutopilotEnable. The reply
        /// is received but discarded.
        /// </summary>
        private void buttonEnableOverrideAP_Click(object sender, EventArgs e)
        {
            List<byte> bytes = new List<byte>();
            bytes.AddRange(BitConverter.GetBytes(209u));
            bytes.AddRange(BitConverter.GetBytes(0xffffffff)); //Mask for all axes
            bytes.AddRange(BitConverter.GetBytes((uint)OverrideId.AutopilotEnable));
            this.sendAndReceiveSocket(bytes.ToArray());
        }

        /// <summary>
        /// Same 12-byte request as the button above, but with OverrideId.AutopilotPosition.
        /// </summary>
        private void buttonEnableOverrideAPPos_Click(object sender, EventArgs e)
        {
            List<byte> bytes = new List<byte>();
            bytes.AddRange(BitConverter.GetBytes(209u));
            bytes.AddRange(BitConverter.GetBytes(0xffffffff)); //Mask for all axes
            bytes.AddRange(BitConverter.GetBytes((uint)OverrideId.AutopilotPosition));
            this.sendAndReceiveSocket(bytes.ToArray());
        }
    }
}
