using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

using System.Diagnostics;

using Elnovex.BIS.Enumerations;

namespace Elnovex.BIS
{
    /// <summary>
    /// The RS232 class provides access to the serial port.
    /// </summary>
    internal class RS232 : ElnovexBIS, Elnovex.BIS.Interfaces.IPort, Elnovex.BIS.Interfaces.ICommunication
    {
        // Delegate declarations for accessing the serial port via external thread
        private delegate Error ReadPortDelegate(uint ByteRequest, out int BytesRead, out string DataBuffer);
        private delegate Error WritePortDelegate(string DataBuffer, uint DataLength, out int BytesWritten);

        private SerialPort oRS232;

        private int _Baudrate;
        private Parity _Parity;
        private int _StopBit;
        private int _DataBits;
        
        #region Properties

        public ErrorList LastError
        {
            get { return _LastError; }
        }

        public int Available
        {
            // These properties use oRS232 directly. It is only created by Open, GetPortStatus or
            // GetPortSettings, so it has to be called on an instance where one of those has run.
            get { return (oRS232.BytesToRead); }
        }

        public int SendTimeout
        {
            get { return (oRS232.WriteTimeout); }
            set { oRS232.WriteTimeout=value; }
        }

        public int ReceiveTimeout
        {
            get { return (oRS232.ReadTimeout); }
            set { oRS232.ReadTimeout=value; }
        }

        public bool IsOpened
        {
            get { return oRS232.IsOpen; }
        }

        #endregion

        #region Constructor/Deconstructor
        /// <summary>
        /// Constructor of the class instance ("handler").
        /// </summary>
        /// <param name="SystemType">Type of BIS reader: <see cref="BISSystem"/></param>
        /// <param name="BaudRate">Speed of the port: <see cref="Baudrates"/></param>
        /// <param name="StopB">Number of stop bits: <see cref="Stopbit"/></param>
        /// <param name="Par">Parity setting: <see cref="ParitySet"/></param>
        /// <param name="DataBit">Number of data bits: <see cref="Databits"/></param>
        /// <param name="Address">Value: 1 - 255.</param>
        /// <param name="Protocol">Elnovex-007, ASCII 3964R. <see cref="ElnovexProtocol"/></param>
        /// <param name="CommandEnding">The varios command ending: <see cref="Termination"/>></param>
        /// <param name="Object_ID">Call ID from client application.</param>
        public RS232(BISSystem SystemType, Baudrates BaudRate, Stopbit StopB, ParitySet Par, Databits DataBit, string Address, ElnovexProtocol Protocol, Termination CommandEnding, int Object_ID)
        {
				TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.RS232", "RS232", "");

            _BISSystem = SystemType;
            _Port = Elnovex.BIS.Enumerations.PortType.RS232;
            _Address = Address;
            _Protocol = Protocol;
            // CommObject is pointed at this instance, which makes this RS232 object the
            // communication object.
            CommObject=this;
            _Termination=CommandEnding;
            _Baudrate = (int)BaudRate;
            _StopBit = (int)StopB;
            // The cast relies on ParitySet having the same numeric values as
            // System.IO.Ports.Parity.
            _Parity = (Parity)Par;
            _DataBits =(int)DataBit;
            _ObjectID = Object_ID;

				TraceClient.TraceMessDateTime(TraceEventType.Information, "Elnovex.BIS.RS232", "RS232", "", "BISSystem: " + _BISSystem.ToString() +
									", Protocol:" + _Protocol.ToString() + ", COM" + _Address.ToString() +
									", Baudrate: " + _Baudrate.ToString() + ", StopBit: " + _StopBit.ToString() +
									", DataBits: " + _DataBits.ToString() + ", Parity: " + _Parity.ToString() + ", Termination: " + 
									_Termination.ToString() );

				TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.RS232", "RS232", "");
        }

 		#endregion
      
        /// <summary>
        /// This method is the access to the serial port.
        /// It loops trough a combination of all possible port settings (baudrate, stopbits, parity,...) to figure out
        /// if it is a valid port and the BIS system is attached.
        /// </summary>
        private bool GetPortSettings(out SerialSettings PortSettings)
        {
            PortSettings = new SerialSettings();
            int OutputSize = 0;          // (21//16) byte sequence Output
            int InputSize = 0;           // (21//16) byte squence Input
            string InputBuffer;
            char[] vcBuf = new char[17]; // Pointer Puffer (Ausgabe00 Eingabemax)
            bool erkannt = false;        // Flag: Test mit Treiber erfolgreich
            int count_Baudrate = 0;      // wird als Zaehler benötigt
            int count_ParityMode = 0;    // wird als Zaehler benötigt
            int count_Stopbit = 0;       // wird als Zaehler benötigt
            RXStatus _rxStatus = RXStatus.RX_Empty;  // Empfangsteil nicht bereit

            int TimeOut;             // tickcount
            int j = 0;               // count of ERROR58
            int[] testBaudrate = {115200, 9600, 19200, 38400, 57600, 4800}; // Test-Baudraten
            char[] BIS_Response = { 'C', '\u0000', '\u0001', '\u0003', '\u0004', '\u0007', '\u0008', '\u000F', '\u0010', '0', '@', 'p', '\u0080', '\u00F0', '\u00FF', 'D', 'A' };
            Parity[] testParity = { Parity.Even, Parity.Odd, Parity.None }; // Test-Paritaet
            StopBits[] testStop =  { StopBits.One, StopBits.Two }; // Test-Stopbit

            // Schleife für die Searchkriterien einer gültigen COM-Adresse
            for (count_Baudrate = 0; count_Baudrate < 6 && erkannt == false; count_Baudrate++)
            {
                for (count_ParityMode = 0; count_ParityMode < 3 && erkannt == false; count_ParityMode++)
                {
                    for (count_Stopbit = 0; count_Stopbit < 2 && erkannt == false; count_Stopbit++)
                    {
                        // Only one SerialPort may hold the COM port, so the previous attempt's
                        // port is closed before a new one is built for the next combination.
                        if (oRS232 != null && oRS232.IsOpen) oRS232.Close();

                        // The probe always uses 8 data bits, whatever _DataBits was set to in the
                        // constructor.
                        oRS232 = new SerialPort("COM" + _Address, testBaudrate[count_Baudrate], testParity[count_ParityMode], 8, testStop[count_Stopbit]);
                        oRS232.Handshake = Handshake.None;
                        // The short 60 ms timeouts keep a wrong combination from stalling the
                        // search. Open uses 15000 ms instead.
                        oRS232.ReadTimeout = 60;             // Timeout in ms
                        oRS232.ReceivedBytesThreshold = 1;   // Minimum Anzahl von Zeichen im Eingangspuffer
                        oRS232.WriteTimeout = 60;            // Timeout in ms

                        try
                        {
                            oRS232.Open();

                            // j starts at 0 and becomes 1 after the first reset that does not
                            // return 83. Until then every attempt resets the unit, and a
                            // combination whose reset returns 83 is skipped without sending.
                            if (j != 1)		// 2 mal vorkommen ohne ERROR58
                            {
                                if (ResetUnit().ErrorNumber == 83)    // LSV127 reset wg. ERROR58
                                {
                                    continue; // aktuelle Schleifeniteration überspringen
                                }
                                else j += 1;
                            } // if

                            if (TransmitData("Jxx", 3, out OutputSize).ErrorNumber == 0)
                            {
                                // The deadline is TickCount plus ReadTimeout (60 ms). For example,
                                // at TickCount 1000 the polling stops at 1060 unless RX_Ready
                                // comes first.
                                TimeOut = Environment.TickCount + oRS232.ReadTimeout;
                                do                           // warten auf dem Telegrammende Zeichen (EoF)
                                {
                                    // This polls for a 21-byte reply. The loop ends on RX_Ready or
                                    // on the deadline, and the read below runs either way.
                                    CheckRXStatus(21, out InputSize, out _rxStatus);		// min>5 muss redundant getestet werden
                                } while ((_rxStatus != RXStatus.RX_Ready) && (TimeOut > Environment.TickCount));

                                // lese im Eingangspuffer
                                if (ReceiveData(21, out InputSize, out InputBuffer).ErrorNumber == 0)
                                {

                                    if (Protocol == Elnovex.BIS.Enumerations.ElnovexProtocol.Elnovex_007)
                                    {
                                        // For Elnovex_007 only an exact 17-char match with
                                        // BIS_Response counts as a detected reader.
                                        if (InputBuffer.Length == 17 && InputBuffer == (new string(BIS_Response)))
                                        {
                                            PortSettings = new SerialSettings(testBaudrate[count_Baudrate], testStop[count_Stopbit], testParity[count_ParityMode]);
                                            erkannt = true;        // Init-Vars setzen; Test auf gültige COM-Adresse abgeschlossen
                                            // The break leaves the stop-bit loop. The outer loops
                                            // then end because their conditions check erkannt.
                                            break;                 // unnötigen Speicher sparen
                                        }
                                    }
                                    else if (Protocol == Elnovex.BIS.Enumerations.ElnovexProtocol.EasyLoop)
                                    {
                                        // EasyLoop rejects a 17-char reply that differs from
                                        // BIS_Response, and a 21-char reply whose first char is
                                        // not 21 or whose last is not 16. A reply of any other
                                        // length is accepted.
                                        if (InputBuffer.Length == 17 && InputBuffer != (new string(BIS_Response)))
                                        {
                                            continue; // aktuelle Schleifeniteration überspringen
                                        }
                                        else if ((InputBuffer.Length == 21 && InputBuffer[0] != Convert.ToChar(21)) || ((InputBuffer.Length == 21 && (InputBuffer[20] != Convert.ToChar(16)))))
                                        {
                                            continue; // aktuelle Schleifeniteration überspringen
                                        }
                                        else
                                        {
                                            PortSettings = new SerialSettings(testBaudrate[count_Baudrate], testStop[count_Stopbit], testParity[count_ParityMode]);
                                            erkannt = true;  // Init-Vars setzen; Test auf gültige COM-Adresse abgeschlossen
                                            break;           // unnötigen Speicher sparen
                                        }
                                    }

                                    else continue; // aktuelle Schleifeniteration überspringen

                                } // if (ReceiveData(...) == OK)
                                else continue; // aktuelle Schleifeniteration überspringen
                            } // if (TransmitData(...) == OK)
                            else continue;  // aktuelle Schleifeniteration überspringen
                        } // try
                        catch (IOException e)     // Ausnahmeereignisse der Komponente abfangen
                        {
                            // Errors are classified by their message text, so this branch depends
                            // on the wording of the exception. An IOException matching none of the
                            // three texts simply moves on to the next combination.
                            if (e.Message.Contains("closed")) // closed
                            {
                                continue;                   // aktuelle Schleifeniteration überspringen
                            }

                            else if (e.Message.Contains("does not exist"))    // com doesn't exist
                            {
                                // A missing or denied port ends the whole search, since no other
                                // setting can help.
                                return false;     // Ausstieg aus der Methode 
                            }

                            else if (e.Message.Contains("denied"))    // com doesn't accessing
                            {
                                return false;     // Ausstieg aus der Methode 
                            } // else if
                        } // Try-Catch
                        catch (UnauthorizedAccessException)    // com doesn't accessing
                        {
                            return false;     // Ausstieg aus der Methode 
                        }

                    } // for 
                } // for
            } // for

            // The port is closed after the search, so the caller must call Open with the settings
            // it found. The search leaves oRS232 pointing at the last port it tried.
            oRS232.Close();
            return erkannt;                         // gab Erfolg oder nicht?
        } // PortSuchen

        /// <summary>
        /// This probe replaces oRS232 with a fresh 115200/None/8/One port, unless oRS232 is already open.
        /// </summary>
        public PortStatus GetPortStatus()
        {
            string COM_Port = "COM" + _Address;
            SerialPort oProbe = new SerialPort(COM_Port, 115200, Parity.None, 8, StopBits.One);
            if (oRS232 == null || !oRS232.IsOpen) oRS232 = oProbe;

            try
            {
                oProbe.Open();          	// Port open
                if (oProbe.IsOpen) oProbe.Close();	// Port close
            }

            catch (UnauthorizedAccessException)
            {
                // If opening is denied, another holder owns the port, so this is reported as
                // Status_Opened.
                return PortStatus.Status_Opened;
            }
            catch (IOException)
            {
                // An IOException here means the COM name cannot be opened, reported as
                // Status_NotExist.
                return PortStatus.Status_NotExist;
            }

            // The port could be opened and closed again, so it is free.
            return PortStatus.Status_Closed;

        }

        /// <summary>
        /// Opens the serial port with the configured settings.
        /// </summary>
        /// <returns>State of the port: <see cref="PortStatus"/></returns>
        public PortStatus Open()
        {
				TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.RS232", "Open", "");

            string COM_Port="COM" + _Address;
            // The stop-bit count is cast straight to StopBits, so the Stopbit enum values must
            // match StopBits values.
            oRS232 = new SerialPort(COM_Port, _Baudrate, _Parity,  _DataBits, (StopBits)_StopBit);
            // ReadPortThread sizes its byte array from ReadBufferSize, so this value bounds one
            // receive.
            oRS232.ReadBufferSize = 8500;            // max size
            oRS232.WriteBufferSize = 8500;           // max size
            oRS232.Handshake = Handshake.None;       // no Handshake
            oRS232.ReadTimeout = 15000;              // Timeout in ms
            try { oRS232.ReceivedBytesThreshold = 1; } // Minimum cAnzahl von Zeichen im Eingangspuffer
            catch (NotImplementedException) { }      // Mono has no setter; 1 is the default anyway
            oRS232.WriteTimeout = 15000;             // Timeout in ms
            // RTS is raised although Handshake is None, so the line is driven rather than used for
            // flow control.
            oRS232.RtsEnable = true;                 // aktivieren RTS 232

				TraceClient.TraceMessDateTime(TraceEventType.Information, "Elnovex.BIS.RS232", "Open", "", "BISSystem: " + _BISSystem.ToString() +
									", Protocol:" + _Protocol.ToString() + ", Port" + COM_Port +
									", Baudrate: " + _Baudrate.ToString() + ", StopBit: " + _StopBit.ToString() +
									", DataBits: " + _DataBits.ToString() + ", Parity: " + _Parity.ToString() + ", Termination: " + 
									_Termination.ToString() );

            // Portzugriff ausführen
            try
            {
                oRS232.Open();        // Port open
                _isOpened = true;

            }
            catch (UnauthorizedAccessException)
            {
                // LastError is cleared first, so after a failed Open it holds only this one error.
                _LastError.Clear();
                _LastError.Add(new Elnovex.BIS.Enumerations.Error(51, ElnovexProtocol.Elnovex_007, ""));

					 TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.RS232", "Open", "", "UnauthorizedAccessException: "+ _LastError.ToString());

					 _isOpened = false;

                return PortStatus.Status_Closed;
            }

            catch (IOException)
            {
                _LastError.Clear();
                _LastError.Add(new Elnovex.BIS.Enumerations.Error(54, ElnovexProtocol.Elnovex_007, ""));

					 TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.RS232", "Open", "", "System.IO.IOException: "+ _LastError.ToString());

					 _isOpened = false;

                return PortStatus.Status_NotExist;

            }
            // This waits 100 ms after opening so the handshake lines can settle before the first
            // transfer.
            System.Threading.Thread.Sleep(100);	// Zeit für Handshake-Leitungen gebrauchen

            _LastError.Clear();
            // On success LastError holds exactly one entry, error 0.
            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));

				TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.RS232", "Open", "");

            return PortStatus.Status_Opened;
        }

        /// <summary>
        /// Closes the serial port and will try to free the resources.
        /// </summary>
        /// <returns>State of the port: <see cref="PortStatus"/></returns>
        public PortStatus Close()
        {
            TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.RS232", "Close", "");

            try
            {
                // Close checks _isOpened, not oRS232.IsOpen. A port opened only by GetPortStatus
                // or GetPortSettings is not closed here.
                if (_isOpened)
                {
						  oRS232.Close();
						  _isOpened = false;
                }
                else
						{
				        TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.RS232", "Close", "", "PortStatus.Status_Closed");

							return PortStatus.Status_Closed;
						}

            }
            catch
            {
                TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.RS232", "Close", "", "PortStatus.Status_Opened");

                return PortStatus.Status_Opened;
            }

				TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.RS232", "Close", "");

            return PortStatus.Status_Closed;
        }

        /// <summary>
        /// This method empty the input and output receiving/sending buffer.
        /// </summary>
        public void FlushBuffers()
        {
            // Pending output is discarded before pending input.
            oRS232.DiscardOutBuffer();
            oRS232.DiscardInBuffer();
        }
        /// <summary>
        /// This method manages the polling of available data in the input buffer.
        /// </summary>
        /// <param name="BytesToRead">Expected bytes to read.</param>
        /// <param name="BytesReceived">Bytes counter to check the expected bytes.</param>
        /// <param name="DataBuffer">The output string contains the data/frame from the receiving buffer.</param>
        /// <returns>Error return: <see cref="Error"/></returns>
        public Error ReceiveData(uint BytesToRead, out int BytesReceived, out string DataBuffer)
        {
            TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.RS232", "ReceiveData", "");

            Error nSerialErrors = new Error(DriverErrors.OK, ElnovexProtocol.Elnovex_007);

            string TempBuffer = "";             // may follow Databuffer
            ReadPortDelegate task = new ReadPortDelegate(ReadPortThread);
            int InBufferSize = 0;

            if (oRS232.IsOpen)
            {
                // EndInvoke follows BeginInvoke at once, so the caller blocks until the worker
                // returns. The wait is bounded by the port's timeouts, not by this call.
                IAsyncResult WaitRxThread = task.BeginInvoke(BytesToRead, out InBufferSize, out TempBuffer, null, null); // asynchron auf external thread waiting
                nSerialErrors = task.EndInvoke(out InBufferSize, out TempBuffer, WaitRxThread); // waiting

                // Frames shorter than 32 chars are traced as both ASCII and hex. Longer ones are
                // traced as hex only.
                if(TempBuffer.Length < 32)
						TraceClient.TraceMessDateTime(TraceEventType.Information, "Elnovex.BIS.RS232", "ReceiveData", "", "ASCII: " + TempBuffer + "|HEX: " + CommonFunctions.ASCII_2_Hexa(TempBuffer));
					 else
						TraceClient.TraceMessDateTime(TraceEventType.Information, "Elnovex.BIS.RS232", "ReceiveData", "", CommonFunctions.ASCII_2_Hexa(TempBuffer));
            }
            else
            {
                // On a closed port both out values are set before the early return, as C#
                // requires.
                BytesReceived = 0; // bytes received
                DataBuffer = "";
                nSerialErrors = new Error(DriverErrors.PORT_CLOSED, ElnovexProtocol.Elnovex_007, "COM" + _Address.ToString() + " ");

					 TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.RS232", "ReceiveData", "", "DriverErrors.PORT_CLOSED: " + nSerialErrors.ToString());

					 return nSerialErrors;
            }

            DataBuffer = TempBuffer;
            BytesReceived = InBufferSize;

				TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.RS232", "ReceiveData", "");

				return nSerialErrors;		// returns error code to application
        }

        /// <summary>
        /// Method to send data or frame.
        /// </summary>
        /// <param name="Databuffer">String with characters or frame given by the upper command layer.</param>
        /// <param name="BytesToWrite">Provides the counted amount of data we try to send.</param>
        /// <param name="BytesWritten">Value is the counter to check whether all data were sent.</param>
        /// <returns>The error code tells whether the driver has succeeded. <see cref="Error"/></returns>
        public Error TransmitData(string Databuffer, uint BytesToWrite, out int BytesWritten)
        {
            TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.RS232", "TransmitData", "");

            Error error_Tx = new Error(DriverErrors.OK, ElnovexProtocol.Elnovex_007);
            WritePortDelegate task = new WritePortDelegate(WritePortThread);

            // BytesWritten stays 0 when the port is closed.
            BytesWritten = 0;

            if (oRS232.IsOpen)
            {
                if(Databuffer.Length < 32)
						TraceClient.TraceMessDateTime(TraceEventType.Information, "Elnovex.BIS.RS232", "TransmitData", "", "ASCII: " + Databuffer + "|HEX: " + CommonFunctions.ASCII_2_Hexa(Databuffer));
					 else
						TraceClient.TraceMessDateTime(TraceEventType.Information, "Elnovex.BIS.RS232", "TransmitData", "", CommonFunctions.ASCII_2_Hexa(Databuffer));

                // This blocks the caller until WritePortThread returns, the same way ReceiveData
                // does.
                IAsyncResult WaitTx = task.BeginInvoke(Databuffer, BytesToWrite, out BytesWritten, null, null); // asynchron auf external thread waiting
                error_Tx = task.EndInvoke(out BytesWritten, WaitTx); // waiting

            }
            else
            {
                error_Tx = new Error(DriverErrors.PORT_CLOSED, ElnovexProtocol.Elnovex_007, "COM" + _Address.ToString() + " ");

					 TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.RS232", "TransmitData", "", "DriverErrors.PORT_CLOSED: " + error_Tx.ToString());

            }

            TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.RS232", "TransmitData", "");

            return error_Tx; 
        }

        /// <summary>
        /// This method is the external thread to read out the serial buffer. It improves the time response.
        /// </summary>
        /// <param name="BytesRequest">Expected bytes to read.</param>
        /// <param name="ByteReceived">Bytes counter to check the expected bytes.</param>
        /// <param name="DataBack">The output string contains the data/frame from the receiving buffer.</param>
        /// <returns>Error return: <see cref="Error"/></returns>
        private Error ReadPortThread(uint BytesRequest, out int ByteReceived, out string DataBack)
        {

            Error nSerialErrors = new Error(DriverErrors.OK, ElnovexProtocol.Elnovex_007);
            int BytestoRead = 0;
            int ByteCount = 0;
            int BufferOffset = 0;
            // InBytes is sized to the port's read buffer (8500 after Open), so all pending bytes
            // fit as long as they stay within that buffer.
            byte[] InBytes = new byte[oRS232.ReadBufferSize];
            int TimeOut = Environment.TickCount + oRS232.ReadTimeout;
            DataBack = "";
            ByteReceived = 0;

            try // to read the port
            {

                // When nothing is waiting, LastError records 74 but the caller gets 65, so the two
                // error values differ for the same empty read.
                if (oRS232.BytesToRead == 0)
                {
                    _LastError.Clear();
                    _LastError.Add(new Elnovex.BIS.Enumerations.Error(74, ElnovexProtocol.Elnovex_007, ""));

						  return new Error(65, ElnovexProtocol.Elnovex_007, "");
                }

                BytestoRead = oRS232.BytesToRead;
                // The loop runs as long as the port reports pending bytes. Each pass appends at
                // BufferOffset, so bytes from several reads end up back to back in InBytes.
                while ((BytesRequest -= (uint)BytestoRead) >= 0 && BytestoRead > 0)
                {
                    oRS232.Read(InBytes, BufferOffset, BytestoRead); // read to Tempbuffer
                    try
                    {
                        string DebugHB = "Rx(h):";
                        for (int i = BufferOffset; i < BufferOffset + BytestoRead; i++)
                            DebugHB += String.Format(" {0:X2}", InBytes[i]);
                        System.Diagnostics.Debug.WriteLine(DebugHB);

                        string DebugASCII = "Rx(A): " + System.Text.Encoding.ASCII.GetString(InBytes, BufferOffset, BytestoRead);
                        System.Diagnostics.Debug.WriteLine(DebugASCII);
                    }
                    catch { }

                    BufferOffset += BytestoRead;  // position of the buffer to store the read data
                    ByteCount += BytestoRead;    // count all bytes read
                    BytestoRead = oRS232.BytesToRead;
                }
                // Anything that arrives after the last read is thrown away, so the next
                // ReceiveData starts with an empty input buffer.
                oRS232.DiscardInBuffer();    // to assure this will be the last code!
            } //try

            catch
            {
                return new Error(48, ElnovexProtocol.Elnovex_007, "");
            }

            // convert the bytes to a string
            for (int byteread = 0; byteread < ByteCount; byteread++) DataBack += Convert.ToChar(InBytes[byteread]).ToString();

            ByteReceived = ByteCount;
            _LastError.Clear();
            _LastError.Add(nSerialErrors);

            return nSerialErrors;

        } // ReadPort

		  /// <summary>
        /// This method is the external thread to send out data. It improves the time response.
        /// </summary>
        /// <param name="DataBuffer">Data to send.</param>
        /// <param name="DataLength">Expected bytes to send.</param>
        /// <param name="BytesWritten">Bytes counter to check the expected bytes.</param>
        /// <returns>Error return: <see cref="Error"/></returns>
        private Error WritePortThread(string DataBuffer, uint DataLength, out int BytesWritten)
        {
            Error error_Tx = new Error(DriverErrors.OK, ElnovexProtocol.Elnovex_007);
            byte[] OutBytes = new byte[DataLength];
            BytesWritten = 0;

            try // to write
            {
                if (oRS232.IsOpen)
                {
                    // Each char must fit in one byte and DataBuffer must hold at least DataLength
                    // chars. The loop reads DataLength chars, not DataBuffer.Length.
                    for (int i = 0; i < DataLength; i++) OutBytes[i] = Convert.ToByte(DataBuffer[i]); // Bytepuffer ueberrtragen
                    oRS232.Write(OutBytes, 0, (int)DataLength);
                    // BytesWritten is set only after Write returns, so on any exception it stays
                    // 0.
                    BytesWritten = (int)DataLength; // Sendedaten sichern

                    try
                    {
                        string DebugHB = "Tx(h):";
                        for (int i = 0; i < DataLength; i++)
                            DebugHB += String.Format(" {0:X2}", OutBytes[i]);
                        System.Diagnostics.Debug.WriteLine(DebugHB);

                        string DebugASCII = "Tx(A): " + System.Text.Encoding.ASCII.GetString(OutBytes, 0, (int)DataLength);
                        System.Diagnostics.Debug.WriteLine(DebugASCII);
                    }
                    catch { }
                }
                else
                {
                    return new Error(DriverErrors.PORT_CLOSED, ElnovexProtocol.Elnovex_007); // Fehlermeldung
                }
            } //try
            catch (UnauthorizedAccessException)
            {
                // After a write failure _isOpened is cleared, so a later Close skips
                // oRS232.Close().
                _isOpened = false;
                error_Tx = new Error(DriverErrors.PORT_CLOSED, ElnovexProtocol.Elnovex_007, "COM" + _Address);
                return error_Tx; // Fehlermeldung
            }
            catch (IOException)
            {
                _isOpened = false;
                error_Tx = new Error(54, ElnovexProtocol.Elnovex_007, "COM" + _Address + " "); // Fehlermeldung
                return error_Tx;
            }

            return error_Tx;

        }//WritePort

        /*
         * ========================================================
         * Serial Events Routines
         * ========================================================
         */
        private void oRS232_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            Console.WriteLine(e.EventType.ToString());
        }

        private void oRS232_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            Console.WriteLine(e.EventType.ToString());
        }

        private void oRS232_Disposed(object sender, EventArgs e)
        {
            Console.WriteLine(e.GetType().ToString());
        }

    }//Class
} //namespace
