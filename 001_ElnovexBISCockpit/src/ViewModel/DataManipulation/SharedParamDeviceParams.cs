/*
 * Holds one device's settings for XML storage: a parameter byte whose lowest two bits mirror the
 * HMI-read-only and LEDs-off flags, a port mode, four RFID port switches, two reserved bytes and
 * raw input and output buffers. The byte and the two flags stay in step because each setter writes
 * the other's backing field directly, not through the property, so no setter calls back into
 * another. Only the flags are written to XML, so after reading, the byte holds just those two
 * bits. A SynchronizationContext is kept in a static field shared by every instance.
 */
using System;
using System.Threading;
using System.Windows;
using Elnovex.BIS.Enumerations;
using System.Xml.Serialization;


namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    /// <summary>
    /// Inhical stehen bits:
    /// DeviceParam -> Parameterbyte: HMI Read Only, LEDs Off, res., res., res., res., res., res.
    /// PortMode -> Port Mode 0....3
    /// Head1Enabled  1-4
    /// </summary>
    [Serializable()]
    [XmlType("Device")]
    public class SharedParamDeviceParams
    {
        /// <summary>
        /// Static, so a context set through any instance is seen by all of them; the lock guards
        /// reads and writes of that one field.
        /// </summary>
        static object lockContext = new object();
        private static SynchronizationContext _docontext = null;
        /// <summary>
        /// Kontext für die LogView
        /// </summary>
        [XmlIgnore()]
        public System.Threading.SynchronizationContext Context
        {
            get
            {
                lock (lockContext)
                {
                    return SharedParamDeviceParams._docontext;
                }
            }
            set
            {
                lock (lockContext)
                {
                    SharedParamDeviceParams._docontext = value;
                }
            }
        }

        private byte _deviceParam = 0x00;
        [XmlIgnore()]
        public byte DeviceParam
        {
            get { return _deviceParam; }
            set
            {
                if (_deviceParam == value) return;
                _deviceParam = value;

                // Example: 0x05 sets the read-only flag and clears the LEDs-off flag; bit 0x04
                // stays in the byte but has no property of its own.
                _isDisplayLocked_bool = (value & 0x01) == 0x01; // Bit 8
                _isEnergySaving_bool = (value & 0x02) == 0x02; // Bit 7
            }
        }
        private bool _isDisplayLocked_bool = false;
        [XmlElement(ElementName = "HMI_Read_Only")]
        public bool IsDisplayLocked_bool
        {
            get { return _isDisplayLocked_bool; }
            set
            {
                if (_isDisplayLocked_bool == value) return;
                _isDisplayLocked_bool = value;

                // Changes only bit 0x01 and keeps the rest: with the byte at 0x03, clearing the
                // flag gives 0x02.
                _deviceParam = value ? (byte)(_deviceParam | 0x01) : (byte)(_deviceParam & ~0x01);
            }
        }
        private bool _isEnergySaving_bool = false;
        [XmlElement(ElementName = "LEDs_Off")]
        public bool IsEnergySaving_bool
        {
            get { return _isEnergySaving_bool; }
            set
            {
                if (_isEnergySaving_bool == value) return;
                _isEnergySaving_bool = value;

                // Same for bit 0x02: with the byte at 0x01, setting the flag gives 0x03.
                _deviceParam = value ? (byte)(_deviceParam | 0x02) : (byte)(_deviceParam & ~0x02);
            }
        }

            private byte _portMode = 0;
            [XmlElement(ElementName = "Port_Mode")]
            public byte PortMode
            {
                get { return _portMode; }
                // Stored without any range check; any byte value is accepted.
                set { _portMode = value; }
            }

            private bool _head1Enabled = false;
            [XmlElement(ElementName = "RFID_Port_1")]
            public bool Head1Enabled
            {
                get { return _head1Enabled; }
                set { _head1Enabled = value; }
            }

            private bool _head2Enabled = false;
            [XmlElement(ElementName = "RFID_Port_2")]
            public bool Head2Enabled
            {
                get { return _head2Enabled; }
                set { _head2Enabled = value; }
            }

            private bool _head3Enabled = false;
            [XmlElement(ElementName = "RFID_Port_3")]
            public bool Head3Enabled
            {
                get { return _head3Enabled; }
                set { _head3Enabled = value; }
            }

            private bool _head4Enabled = false;
            [XmlElement(ElementName = "RFID_Port_4")]
            public bool Head4Enabled
            {
                get { return _head4Enabled; }
                set { _head4Enabled = value; }
            }

            /// <summary>
            /// XmlIgnore takes effect here, so neither reserved byte is written to or read from XML
            /// despite the element names.
            /// </summary>
            [XmlElement(ElementName = "Reserved_Value1")]
            [XmlIgnore()]
            public byte Reserved1
            {
                get;
                set;
            }

            [XmlElement(ElementName = "Reserved_Value2")]
            [XmlIgnore()]
            public byte Reserved2
            {
                get;
                set;
            }

            /// <summary>
            /// XmlSerializer writes these byte arrays as base64 text.
            /// </summary>
            public byte[] IN_Data_ba = new byte[0x00];

            public byte[] OUT_Data_ba = new byte[0x00];


            public SharedParamDeviceParams()
            {
                // The value equals the field's default, so the setter returns early and the flags
                // keep their false defaults.
                this.DeviceParam = 0x00;
                this.PortMode = 0x00;
                this.Head1Enabled = false;
                this.Head2Enabled = false;
                this.Head3Enabled = false;
                this.Head4Enabled = false;
                this.Reserved1 = 0x00;
                this.Reserved2 = 0x00;
            }

            /// <summary>
            /// Copies the eight settings through the full constructor; IN_Data_ba and OUT_Data_ba
            /// are not carried over, so the copy starts with empty buffers.
            /// </summary>
            public SharedParamDeviceParams(SharedParamDeviceParams newData)
                : this( newData.DeviceParam, 
                        newData.PortMode, 
                        newData.Head1Enabled, 
                        newData.Head2Enabled, 
                        newData.Head3Enabled, 
                        newData.Head4Enabled, 
                        newData.Reserved1, 
                        newData.Reserved2)
            {
            }

            public SharedParamDeviceParams(
                byte _deviceParam, 
                byte _portMode, 
                bool _head1Enabled, 
                bool _head2Enabled, 
                bool _head3Enabled, 
                bool _head4Enabled)
            {
                // DeviceParam is set through its property so the two flags are derived from the
                // given byte.
                this.DeviceParam = _deviceParam;
                this.PortMode = _portMode;
                this.Head1Enabled = _head1Enabled;
                this.Head2Enabled = _head2Enabled;
                this.Head3Enabled = _head3Enabled;
                this.Head4Enabled = _head4Enabled;
            }

            /// <summary>
            /// Sets the six shared settings through the constructor above, then the two reserved
            /// bytes.
            /// </summary>
            public SharedParamDeviceParams(
                byte _deviceParam,
                byte _portMode,
                bool _head1Enabled,
                bool _head2Enabled,
                bool _head3Enabled,
                bool _head4Enabled,
                byte _reserved1,
                byte _reserved2)
                :this(
                    _deviceParam,
                    _portMode,
                    _head1Enabled,
                    _head2Enabled,
                    _head3Enabled,
                    _head4Enabled)
            {
                this.Reserved1 = _reserved1;
                this.Reserved2 = _reserved2;
            }
    }
}
