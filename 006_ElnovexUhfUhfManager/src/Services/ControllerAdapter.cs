/*
 * Puts a thin instance wrapper around one driver Controller so that callers can work against
 * IController, and tests can substitute a derived class whose virtual methods are overridden. The
 * controller passed to the constructor is the only state. Each event accessor, property and method
 * hands its arguments unchanged to the matching controller member and returns that member's
 * result, with no checks, caching, retries or translation in between. Because nothing is held
 * between calls, the adapter does not enforce any order among related calls, such as
 * Select/Unselect or the firmware update steps. Disposing the adapter disposes the wrapped
 * controller.
 */
#region using directives

using System;
using System.Collections.Generic;
using Elnovex.Uhf.Driver;
using System.ComponentModel;
using Elnovex.Uhf.Driver.Communication;
using System.IO.Ports;
using Elnovex.Uhf.Driver.Parameters.Normal;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using System.Linq;
using Elnovex.Uhf.Driver.Parameters.Advanced;

#endregion

namespace Elnovex.Uhf.UhfManager.Services
{
    /// <summary>
    /// Wraps the controller object implementation to be mocked by unit testing framework
    /// </summary>
    public class ControllerAdapter : IController , IDisposable
    {

        /// <summary>
        /// Assigned once in the constructor and never replaced. The adapter and any other holder of
        /// the same Controller reference therefore share one set of connection, settings and event
        /// handlers.
        /// </summary>
        private readonly Controller Controller_obj;

        /// <summary>
        /// Controller Adapter constructor.
        /// </summary>
        /// <param name="tmp_obj">The controller to wrap.</param>
        public ControllerAdapter( Controller tmp_obj)
        {
            // Stored as given with no null check. A null argument is accepted here and only fails,
            // with a NullReferenceException, on the first member used. Disposal of this instance
            // passes to the adapter, because Dispose below disposes it.
            Controller_obj = tmp_obj;
        }

        #region Events

        /// <summary>
        /// Occurs when scan is completed for ScanAsync().
        /// </summary>
        public event EventHandler<ScanCompletedEventArgs> ScanCompleted
        {
            // The adapter keeps no handler list of its own. Subscribing attaches the handler
            // directly to the controller's event, so the handler stays there independent of the
            // adapter's lifetime. Removing it through either the adapter or the controller affects
            // the same list.
            add { Controller_obj.ScanCompleted += value; }
            remove { Controller_obj.ScanCompleted -= value; }
        }

        /// <summary>
        /// Occurs when the connection is dropped. If asynchronous scan
        /// was in progress, <see cref="ScanCompleted"/>
        /// will be raised before <see cref="Disconnected"/>.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> Disconnected
        {
            // Works the same way as ScanCompleted. A handler added through the adapter remains on
            // the controller until it is removed, even if the adapter itself is no longer
            // referenced.
            add { Controller_obj.Disconnected += value; }
            remove { Controller_obj.Disconnected -= value; }
        }

        #endregion

        #region IController members

        #region Properties

        /// <summary>
        /// Gets the current TID length.
        /// </summary>
        public int Current_TID_Length
        { 
            // Properties and events here are not virtual, so a derived class cannot replace them.
            // Reading any of them still needs a real Controller behind the adapter.
            get { return Controller_obj.Current_TID_Length; }
        }

        /// <summary>
        /// Physical connection status of device
        /// Returns true if connection is still alive
        /// </summary>
        public bool IsConnectionAlive
        {
            // Read from the controller on every access. The adapter stores no copy, so two reads
            // may differ if the controller's state changes between them.
            get { return Controller_obj.IsConnectionAlive; }
        }

        /// <summary>
        /// Indicates which EPC (conformant or non-conformant, see EPC Class 1
        /// Generation 2) type is currently being configured on the controller.
        /// </summary>
        /// <returns>EPC to be configured.</returns>
        public EpcTypeEnum Current_EPC_type
        {
            // Only a getter is exposed. Of the members in this class, WriteEpcFormat is the one
            // that takes an EpcTypeEnum to send to the controller.
            get { return Controller_obj.Current_EPC_type; }
        }

        /// <summary>
        /// Gets or sets the command response time limit in milliseconds as used in internal methods.
        /// </summary>
        public int Timeout
        {
            // Maps onto the controller's CommandTimeout, which has a different name from this
            // property. There is no range check here, so zero or negative values reach the
            // controller unchanged.
            get { return Controller_obj.CommandTimeout; }
            set { Controller_obj.CommandTimeout = value; }
        }

        #endregion

        /// <summary>
        /// Returns the controller's object directly. The adapter neither wraps nor copies returned
        /// objects, so callers receive the same instance the controller hands back.
        /// </summary>
        public virtual UhfVersionInfo ReadVersion()
        {
            return Controller_obj.ReadVersion();
        }

        public virtual ErrorInfo ReadErrorHistory()
        {
            return Controller_obj.ReadErrorHistory();
        }

        /// <summary>
        /// Reset and ResetSystem further down forward to two different controller methods. The
        /// adapter does not relate one to the other.
        /// </summary>
        public virtual void Reset()
        {
            Controller_obj.Reset();
        }

        /// <summary>
        /// The four Booleans are forwarded in the same order. Swapping two arguments here would
        /// change which kinds of data the scan asks for without any compile error. The returned
        /// Collection is the controller's own instance.
        /// </summary>
        public virtual Collection<TagData> Scan( Boolean scanConformantEpc, 
                                                 Boolean scanNonConformantEpc, 
                                                 Boolean scanTid, 
                                                 Boolean scanUser)
        {
            return Controller_obj.Scan( scanConformantEpc, scanNonConformantEpc, scanTid, scanUser );
        }

        /// <summary>
        /// The adapter adds nothing around the asynchronous scan. Its outcome is reported through
        /// ScanCompleted, whose handlers live on the controller, so a caller that wants the result
        /// subscribes through the adapter before calling.
        /// </summary>
        public virtual void ScanAsync( Boolean scanConformantEpc, 
                                       Boolean scanNonConformantEpc, 
                                       Boolean scanTid, 
                                       Boolean scanUser)
        {
            Controller_obj.ScanAsync( scanConformantEpc, scanNonConformantEpc, scanTid, scanUser );
        }

        /// <summary>
        /// Goes to the same controller instance that started the scan. That only holds because the
        /// wrapped controller can never be swapped after construction.
        /// </summary>
        public virtual void ScanAsyncCancel()
        {
            Controller_obj.ScanAsyncCancel();
        }

        /// <summary>
        /// Read/WriteCarrierFollowUpTime, Get/SetCarrierFollowUpTime and
        /// SYS_Read/Write_FollowUpTime forward to three distinct pairs of controller methods. The
        /// adapter does not keep them in step or convert units between them.
        /// </summary>
        public virtual int ReadCarrierFollowUpTime()
        {
            return Controller_obj.ReadCarrierFollowUpTime();
        }

        public virtual void WriteCarrierFollowUpTime( Int32 followUpTime )
        {
            Controller_obj.WriteCarrierFollowUpTime( followUpTime );
        }

        /// <summary>
        /// Parity and StopBits come from System.IO.Ports, so callers of these serial settings need
        /// that namespace. Values pass through without conversion.
        /// </summary>
        public virtual Int32 ReadBaudRate()
        {
            return Controller_obj.ReadBaudRate();
        }

        /// <summary>
        /// The adapter changes no local port setting. It only forwards the new rate to the
        /// controller.
        /// </summary>
        public virtual void WriteBaudRate( Int32 baudRate )
        {
            Controller_obj.WriteBaudRate( baudRate );
        }

        public virtual Parity ReadParity()
        {
            return Controller_obj.ReadParity();
        }

        public virtual void WriteParity( Parity parity )
        {
            Controller_obj.WriteParity( parity );
        }

        public virtual StopBits ReadStopBits()
        {
            return Controller_obj.ReadStopBits();
        }

        public virtual void WriteStopBits( StopBits stopBits )
        {
            Controller_obj.WriteStopBits( stopBits );
        }

        public virtual MessageTerminatorTypeEnum ReadMessageTerminatorType()
        {
            return Controller_obj.ReadMessageTerminatorType();
        }

        public virtual void WriteMessageTerminatorType( MessageTerminatorTypeEnum type )
        {
            Controller_obj.WriteMessageTerminatorType( type );
        }

        /// <summary>
        /// Start address and length are set by separate calls. The adapter does not check that they
        /// fit together; start 10 and length 20 are sent as two independent values.
        /// </summary>
        public virtual Int32 ReadUserDataStartAddress()
        {
            return Controller_obj.ReadUserDataStartAddress();
        }

        public virtual void WriteUserDataStartAddress( Int32 address )
        {
            Controller_obj.WriteUserDataStartAddress( address );
        }

        public virtual Int32 ReadUserDataLength()
        {
            return Controller_obj.ReadUserDataLength();
        }

        public virtual void WriteUserDataLength( Int32 length )
        {
            Controller_obj.WriteUserDataLength( length );
        }

        /// <summary>
        /// ReadEpcFormat and the Current_EPC_type property reach different controller members.
        /// Nothing here shows whether the two always agree.
        /// </summary>
        public virtual EpcTypeEnum ReadEpcFormat()
        {
            return Controller_obj.ReadEpcFormat();
        }

        public virtual void WriteEpcFormat( EpcTypeEnum epcType )
        {
            Controller_obj.WriteEpcFormat( epcType );
        }

        public virtual Int32 ReadExpectedTagCount()
        {
            return Controller_obj.ReadExpectedTagCount();
        }

        public virtual void WriteExpectedTagCount( Int32 count )
        {
            Controller_obj.WriteExpectedTagCount( count );
        }

        public virtual Int32 ReadEnvironmentalCondition()
        {
            return Controller_obj.ReadEnvironmentalCondition();
        }

        public virtual void WriteEnvironmentalCondition( Int32 level )
        {
            Controller_obj.WriteEnvironmentalCondition( level );
        }

        public virtual AdvancedParameterSetTypeEnum ReadAdvancedParameterSetType()
        {
            return Controller_obj.ReadAdvancedParameterSetType();
        }

        public virtual void WriteAdvancedParameterSetType( AdvancedParameterSetTypeEnum type )
        {
            Controller_obj.WriteAdvancedParameterSetType( type );
        }

        /// <summary>
        /// The flag is forwarded as a plain Boolean. The adapter keeps no record of the current
        /// filtering state.
        /// </summary>
        public virtual Boolean ReadFiltering()
        {
            return Controller_obj.ReadFiltering();
        }

        public virtual void WriteFiltering( Boolean isFilteringOn )
        {
            Controller_obj.WriteFiltering( isFilteringOn );
        }

        /// <summary>
        /// ReadTidLength is a controller method, while Current_TID_Length above is a controller
        /// property. The adapter does not link the two values.
        /// </summary>
        public virtual Int32 ReadTidLength()
        {
            return Controller_obj.ReadTidLength();
        }

        public virtual void WriteTidLength( Int32 length )
        {
            Controller_obj.WriteTidLength( length );
        }

        public virtual EtsiChannels ReadAvailableEtsiChannels()
        {
            return Controller_obj.ReadAvailableEtsiChannels();
        }

        public virtual void WriteAvailableEtsiChannels( EtsiChannels channels )
        {
            Controller_obj.WriteAvailableEtsiChannels( channels );
        }

        /// <summary>
        /// This pair and Write_AutoSetup/Read_AutoSetup further down forward to different
        /// controller methods. The latter pair writes a Boolean but reads back a byte.
        /// </summary>
        public virtual Boolean ReadIsAutoSetupActive()
        {
            return Controller_obj.ReadIsAutoSetupActive();
        }

        public virtual void WriteIsAutoSetupActive( Boolean isactive )
        {
            Controller_obj.WriteIsAutoSetupActive( isactive );
        }

        /// <summary>
        /// portNumber is passed unchanged. Any range validation of port numbers is left to the
        /// controller.
        /// </summary>
        public virtual PortParameters ReadPortParameters( Int32 portNumber )
        {
            return Controller_obj.ReadPortParameters( portNumber );
        }

        /// <summary>
        /// The PortParameters object is passed by reference. The adapter makes no copy, so later
        /// changes the caller makes to that object are not isolated by this class.
        /// </summary>
        public virtual void WritePortParameters( Int32 portNumber, PortParameters port_params )
        {
            Controller_obj.WritePortParameters( portNumber, port_params );
        }

        public virtual AntennaTypeCableTypeAndRange ReadAntennaTypeCableTypeAndRange( Int32 portNumber )
        {
            return Controller_obj.ReadAntennaTypeCableTypeAndRange( portNumber );
        }

        /// <summary>
        /// Two overloads share this name. This one takes numeric antenna and cable type IDs plus a
        /// range; the overload below takes the IDs as strings and no range. The compiler picks
        /// between them by argument types.
        /// </summary>
        public virtual void WriteAntennaTypeCableTypeAndRange( Int32 portNumber, 
                                                               Int32 antennaTypeId, 
                                                               Int32 cableTypeId, 
                                                               Int32 range )
        {
            Controller_obj.WriteAntennaTypeCableTypeAndRange( portNumber, antennaTypeId, cableTypeId, range );
        }

        public virtual void WriteAntennaTypeCableTypeAndRange( Int32 portNumber, 
                                                               String antennaTypeId_str, 
                                                               String cableTypeId_str )
        {
            // The string IDs are forwarded as text; no parsing or trimming happens in the adapter.
            Controller_obj.WriteAntennaTypeCableTypeAndRange( portNumber, antennaTypeId_str, cableTypeId_str );
        }

        public virtual TagData ReadTagConformantEpc( TagId tagId )
        {
            // The TagId goes to the controller exactly as received, and the controller's TagData
            // is returned without inspection.
            return Controller_obj.ReadTagConformantEpc( tagId );
        }

        public virtual TagData ReadTagNonConformantEpc( TagId tagId )
        {
            return Controller_obj.ReadTagNonConformantEpc( tagId );
        }

        public virtual TagData ReadTagTid( TagId tagId )
        {
            return Controller_obj.ReadTagTid( tagId );
        }

        public virtual TagData ReadTagUserData( TagId tagId, Int32 startAddress, Int32 length )
        {
            return Controller_obj.ReadTagUserData( tagId, startAddress, length );
        }

        public virtual void WriteTagConformantEpc( TagId tagId, Byte[] epc )
        {
            // The epc array is passed by reference. The adapter neither copies it nor checks its
            // length, so an empty array is forwarded as well.
            Controller_obj.WriteTagConformantEpc( tagId, epc );
        }

        public virtual void WriteTagNonConformantEpc( TagId tagId, Byte[] epc )
        {
            Controller_obj.WriteTagNonConformantEpc( tagId, epc );
        }

        public virtual void WriteTagUserData( TagId tagId, 
                                              Int32 startAddress, 
                                              Int32 length, 
                                              Byte[] userData )
        {
            // length and userData.Length are not compared here. A length of 4 with an 8-byte array
            // reaches the controller exactly as given.
            Controller_obj.WriteTagUserData( tagId, startAddress, length, userData );
        }

        public virtual InputStates ReadInputStates()
        {
            return Controller_obj.ReadInputStates();
        }

        public virtual OutputStates SetOutputStates( IOStateChangeEnum output1State, 
                                                     IOStateChangeEnum output2State, 
                                                     IOStateChangeEnum output3State, 
                                                     IOStateChangeEnum output4State )
        {
            // Takes all four outputs at once, so a caller must supply a value for each of the four
            // in every call. The resulting OutputStates comes straight from the controller.
            return Controller_obj.SetOutputStates( output1State, output2State, output3State, output4State );
        }

        public virtual StandByModeEnum StandBy( StandByModeEnum mode )
        {
            // The requested mode goes in and the controller's returned mode comes back. The
            // adapter does not compare the two.
            return Controller_obj.StandBy( mode );
        }

        public virtual FunctionModeEnum GetMode()
        {
            return Controller_obj.GetMode();
        }

        public virtual void SetMode( FunctionModeEnum mode )
        {
            Controller_obj.SetMode( mode );
        }

        public virtual CommunicationsStandardEnum GetCommStandard()
        {
            return Controller_obj.GetCommStandard();
        }

        public virtual void SetCommStandard( CommunicationsStandardEnum standard )
        {
            Controller_obj.SetCommStandard( standard );
        }

        public virtual Double GetPortPower( Int32 portNumber )
        {
            // Port power is a Double here, while the TX power members further down use int. These
            // are different controller members, and the adapter converts nothing between them.
            return Controller_obj.GetPortPower( portNumber );
        }

        public virtual void SetPortPower( Int32 portNumber, Double portPower )
        {
            Controller_obj.SetPortPower( portNumber, portPower );
        }

        public virtual Int32 GetCarrierFollowUpTime()
        {
            return Controller_obj.GetCarrierFollowUpTime();
        }

        public virtual void SetCarrierFollowUpTime( Int32 timeInSec )
        {
            Controller_obj.SetCarrierFollowUpTime( timeInSec );
        }

        public virtual AntennaMode GetAntennaMode()
        {
            return Controller_obj.GetAntennaMode();
        }

        public virtual void SetAntennaMode( AntennaModeEnum syncMode, AntennaModeEnum asyncMode )
        {
            // Both modes are sent in one call. GetAntennaMode returns them as one AntennaMode
            // object rather than as two separate values.
            Controller_obj.SetAntennaMode( syncMode, asyncMode );
        }

        public virtual CableLossAndAntennaGain GetCableLossAndAntennaGain( Int32 portNumber )
        {
            return Controller_obj.GetCableLossAndAntennaGain( portNumber );
        }

        public virtual void SetCableLossAndAntennaGain( Int32 portNumber, Double cableLoss, Double antennaGain )
        {
            // Cable loss and antenna gain for a port are passed together in a single call, both as
            // Double.
            Controller_obj.SetCableLossAndAntennaGain( portNumber, cableLoss, antennaGain );
        }

        public virtual Int64 GetParameterById( Int64 parameterId )
        {
            // Generic access by numeric id. Any 64-bit id and value go through unchanged, since
            // the adapter keeps no list of valid ids.
            return Controller_obj.GetParameterById( parameterId );
        }

        public virtual void SetParameterById( Int64 parameterId, Int64 parameterValue )
        {
            Controller_obj.SetParameterById( parameterId, parameterValue );
        }

        public virtual String GetLicenseKey()
        {
            return Controller_obj.GetLicenseKey();
        }

        public virtual DateTime GetTime()
        {
            return Controller_obj.GetTime();
        }

        public virtual void SetTime( DateTime time )
        {
            // The DateTime is forwarded with its Kind untouched; the adapter does no local-to-UTC
            // conversion. SetParam_DateTime_007 further down is a separate controller path.
            Controller_obj.SetTime( time );
        }

        public virtual UInt32 GetUpTime()
        {
            // Returned as an unsigned 32-bit value. A caller casting it to int sees negative
            // numbers for values above Int32.MaxValue in an unchecked context.
            return Controller_obj.GetUpTime();
        }

        public virtual Double GetTemp()
        {
            return Controller_obj.GetTemp();
        }

        public virtual SoftwareVersionInfo GetSWVersion()
        {
            return Controller_obj.GetSWVersion();
        }

        public virtual HardwareVersionInfo GetHWVersion()
        {
            return Controller_obj.GetHWVersion();
        }

        public virtual Boolean GetAutoSelect()
        {
            return Controller_obj.GetAutoSelect();
        }

        public virtual UInt16[] GetLastPC()
        {
            // The array reference comes straight from the controller. The adapter does not guard
            // it against changes made by the caller.
            return Controller_obj.GetLastPC();
        }

        public virtual void LoadFactoryDefaults()
        {
            // Forwarded at once, with no confirmation step or saved copy of earlier settings in
            // the adapter.
            Controller_obj.LoadFactoryDefaults();
        }

        public virtual void FwUpdPrepare()
        {
            // The adapter holds no state across FwUpdPrepare, FwUpdPutData and FwUpdFlash. It
            // neither tracks nor enforces the sequence of these three calls.
            Controller_obj.FwUpdPrepare();
        }

        public virtual void FwUpdPutData( Byte[] firmwareData )
        {
            // firmwareData is passed by reference with no copy and no length check. An empty array
            // is forwarded too.
            Controller_obj.FwUpdPutData( firmwareData );
        }

        public virtual void FwUpdFlash()
        {
            Controller_obj.FwUpdFlash();
        }

        public virtual void ResetSystem()
        {
            Controller_obj.ResetSystem();
        }

        public virtual SelSessionAndTargetInfo GetSelSessionAndTarget()
        {
            return Controller_obj.GetSelSessionAndTarget();
        }

        public virtual void SetSelSessionAndTarget( Int32 querySel, Int32 querySession, TargetEnum queryTarget )
        {
            // Sel, session and target are forwarded together in one call. The adapter does not
            // validate the two integers.
            Controller_obj.SetSelSessionAndTarget( querySel, querySession, queryTarget );
        }

        public virtual int GetMaxAirCommErrors()
        {
            return Controller_obj.GetMaxAirCommErrors();
        }

        public virtual void SetMaxAirCommErrors( int maxAirCommErrors )
        {
            Controller_obj.SetMaxAirCommErrors( maxAirCommErrors );
        }

        public virtual void SetAntenna( int antennaPortNumber )
        {
            // SetAntenna and SetFrequency below take raw integers. No mapping or range check
            // happens here.
            Controller_obj.SetAntenna( antennaPortNumber );
        }

        public virtual void SetFrequency( Int32 frequency )
        {
            Controller_obj.SetFrequency( frequency );
        }

        public virtual int GetNoiseValue()
        {
            return Controller_obj.GetNoiseValue();
        }

        public virtual int GetEtsiLbtReferenceNoiseValue()
        {
            return Controller_obj.GetEtsiLbtReferenceNoiseValue();
        }

        public virtual void CarrierOnOff( Boolean switchOn )
        {
            // The adapter does not track whether the carrier is switched on. Turning it off again
            // is up to the caller through the same method.
            Controller_obj.CarrierOnOff( switchOn );
        }

        public virtual void RandomModulationOnOff( Boolean switchOn )
        {
            Controller_obj.RandomModulationOnOff( switchOn );
        }

        public virtual Single MeasureTxPwr()
        {
            // Measurements come back as Single exactly as the controller reports them, with no
            // averaging or unit change.
            return Controller_obj.MeasureTxPwr();
        }

        public virtual Single MeasureRxPwr()
        {
            return Controller_obj.MeasureRxPwr();
        }

        public virtual Single MeasureVswr()
        {
            return Controller_obj.MeasureVswr();
        }

        public virtual EtsiPortChannelSwitchingModeEnum GetEtsiPortChannelSwitchingMode()
        {
            return Controller_obj.GetEtsiPortChannelSwitchingMode();
        }

        public virtual void SetEtsiPortChannelSwitchingMode( EtsiPortChannelSwitchingModeEnum mode )
        {
            Controller_obj.SetEtsiPortChannelSwitchingMode( mode );
        }

        public virtual Collection<PortData> GetPortMultiplexSequenceAndExposureTime()
        {
            // Returns the controller's collection. The setter below hands the caller's collection
            // over by reference.
            return Controller_obj.GetPortMultiplexSequenceAndExposureTime();
        }

        public virtual void SetPortMultiplexSequenceAndExposureTime( Collection<PortData> ports )
        {
            Controller_obj.SetPortMultiplexSequenceAndExposureTime(ports);            
        }

        public virtual Collection<int> GetETSIPortChannelList( int antennaPort )
        {
            return Controller_obj.GetETSIPortChannelList( antennaPort );
        }

        public virtual void SetETSIPortChannelList( int antennaPort, IEnumerable<int> channels )
        {
            // Channels are accepted as any IEnumerable<int> and forwarded without being enumerated
            // here. A lazy sequence is therefore evaluated only when, and as often as, the
            // controller reads it.
            Controller_obj.SetETSIPortChannelList( antennaPort, channels );
        }

        public virtual Collection<ProfileData> GetProfileList()
        {
            return Controller_obj.GetProfileList();
        }

        public virtual int GetProfile()
        {
            // The profile number is a plain int. The adapter does not check it against the entries
            // returned by GetProfileList.
            return Controller_obj.GetProfile();
        }

        public virtual void SetProfile( int profileNumber )
        {
            Controller_obj.SetProfile( profileNumber );
        }

        public virtual ModulationTypeEnum GetModulationType()
        {
            return Controller_obj.GetModulationType();
        }

        public virtual void SetModulationType( ModulationTypeEnum modulationType )
        {
            Controller_obj.SetModulationType( modulationType );
        }

        public virtual int GetDefaultParamset()
        {
            // The default and active parameter set indexes are separate settings, each forwarded
            // on its own.
            return Controller_obj.GetDefaultParamset();
        }

        public virtual void SetDefaultParamset( int index )
        {
            Controller_obj.SetDefaultParamset( index );
        }

        public virtual int GetActiveParamset()
        {
            return Controller_obj.GetActiveParamset();
        }

        public virtual void SetActiveParamset( int index )
        {
            Controller_obj.SetActiveParamset( index );
        }

        public virtual void SaveActiveParamset()
        {
            // Takes no index. Which set is saved is decided entirely by the controller.
            Controller_obj.SaveActiveParamset();
        }

        public virtual void SetExtendedResultFlag( DetailedResultFlagEnum resultFlag )
        {
            Controller_obj.SetExtendedResultFlag( resultFlag );
        }

        public virtual int GetInitialQValue()
        {
            return Controller_obj.GetInitialQValue();
        }

        public virtual void SetInitialQValue( int qValue )
        {
            Controller_obj.SetInitialQValue( qValue );
        }

        public virtual ASyncObservedListParameters GetASyncObservedListParameters()
        {
            // The parameters object is returned and accepted by reference, with no copy made in
            // the adapter.
            return Controller_obj.GetASyncObservedListParameters();
        }

        public virtual void SetASyncObservedListParameters( ASyncObservedListParameters parameters )
        {
            Controller_obj.SetASyncObservedListParameters(parameters);
        }

        public virtual void Set_Current_UHF_Head( int current_uhf_head  )
        {
            // The current head is held by the controller, not by the adapter. The _007 methods
            // further down still take an explicit head number in each call.
            Controller_obj.Set_Current_UHF_Head( current_uhf_head );
        }

        public virtual int Get_Current_UHF_Head()
        {
            return Controller_obj.Get_Current_UHF_Head();
        }

        public virtual int ReadAutoScanTime()
        {
            return Controller_obj.ReadAutoScanTime();
        }

        public virtual void WriteAutoScanTime( int autoscantime )
        {
            Controller_obj.WriteAutoScanTime( autoscantime );
        }

        public virtual int Read_Default_TXPower()
        {
            // The default, increase and current TX power values are separate int settings. Each is
            // forwarded to its own controller method.
            return Controller_obj.Read_Default_TXPower();
        }

        public virtual void Write_Default_TXPower( int param_Default_TXPower )
        {
            Controller_obj.Write_Default_TXPower( param_Default_TXPower );
        }

        public virtual int Read_Increase_TXPower()
        {
            return Controller_obj.Read_Increase_TXPower();
        }

        public virtual void Write_Increase_TXPower( int param_Increase_TXPower )
        {
            Controller_obj.Write_Increase_TXPower( param_Increase_TXPower );
        }

        public virtual int Read_Current_TXPower()
        {
            return Controller_obj.Read_Current_TXPower();
        }

        public virtual void Write_Current_TXPower( int param_Current_TXPower )
        {
            Controller_obj.Write_Current_TXPower( param_Current_TXPower );
        }

        public virtual void Write_AccessPassword( UInt32 pw_ui)
        {
            // The access password is passed straight through as a UInt32. The adapter keeps no
            // copy of it.
            Controller_obj.Write_AccessPassword(pw_ui);
        }

        /// <summary>
        /// This member is not virtual, so a derived test double cannot override it. The RES
        /// default applies only to calls made through this class's static type.
        /// </summary>
        public void Write_Membank(MemBankTypeEnum bankParam = MemBankTypeEnum.RES)
        {
            Controller_obj.Write_Membank(bankParam);
        }

        public virtual int GetPreambleType()
        {
            // The getter keeps the controller's name. The setter below is named Set_PreambleType
            // here but forwards to the controller's SetPreambleType.
            return Controller_obj.GetPreambleType();
        }

        public virtual void Set_PreambleType(int preamble_type)
        {
            Controller_obj.SetPreambleType(preamble_type);
        }

        public virtual int GetUseBlockWrite()
        {
            // The block write setting is an int, not a Boolean, so any int value reaches the
            // controller.
            return Controller_obj.GetUseBlockWrite();
        }

        public virtual void SetUseBlockWrite(int pvalue)
        {
            Controller_obj.SetUseBlockWrite(pvalue);
        }

        public virtual int GetMaxBlockWrite()
        {
            // Maximum block sizes for writing and reading are independent settings with separate
            // getters and setters.
            return Controller_obj.GetMaxBlockWrite();
        }

        public virtual void SetMaxBlockWrite(int pvalue)
        {
            Controller_obj.SetMaxBlockWrite(pvalue);
        }

        public virtual int GetMaxBlockRead()
        {
            return Controller_obj.GetMaxBlockRead();
        }

        public virtual void SetMaxBlockRead(int pvalue)
        {
            Controller_obj.SetMaxBlockRead(pvalue);
        }

        /// <summary>
        /// Disconnects and disposes connection.
        /// </summary>
        public virtual void Dispose()
        {
            // This is where the wrapped controller gets disposed. An override that skips the base
            // call leaves the controller undisposed. After this call, any further member use goes
            // to a disposed controller.
            Controller_obj.Dispose();
        }

        #endregion


        #region Device specific functions

        /// <summary>
        /// Writes Autosetup parameter
        /// true= on, false = off
        /// </summary>
        public virtual void Write_AutoSetup( Boolean   onoff)
        {
            // Writes a Boolean, while Read_AutoSetup returns a byte. A value read back is
            // therefore not the same type as the one written.
            Controller_obj.Write_AutoSetup(onoff);
        }
        /// <summary>
        /// Reads autosetup parameter
        /// </summary>
        /// <returns>byte   : Autosetup on/off</returns>
        public virtual byte Read_AutoSetup()
        {
            return Controller_obj.Read_AutoSetup();
        }

        /// <summary>
        /// 
        /// Reads Maximum_TXPower
        /// </summary>
        /// <returns>int : maximum transmit power</returns>
        public virtual int Read_Maximum_TXPower()
        {
            // Read-only here. The SYS_Read/Write_MaxPower pair further down reaches different
            // controller methods.
            return Controller_obj.Read_Maximum_TXPower();
        }

        /// <summary>
        /// 
        /// Reads the active antennas.
        /// </summary>
        /// <returns>byte: Bit mask for active antennas</returns>
        public virtual byte Read_ActiveAntenna()
        {
            return Controller_obj.Read_ActiveAntenna();
        }

        /// <summary>
        /// 
        /// Writes the active antennas.
        /// </summary>
        /// <param name="bitmask_b">: Bit mask for active antennas</param>
        /// <returns>none</returns>
        public virtual void Write_ActiveAntenna(Byte bitmask_b)
        {
            // The byte is forwarded unchanged. The adapter neither checks which bits are set nor
            // rejects a mask of zero.
            Controller_obj.Write_ActiveAntenna(bitmask_b);
        }


        /// <summary>
        /// 
        /// Set the System to Production Mode.Access Paramters for the Manufacturer
        /// </summary>
        /// <returns>none</returns>
        public virtual void SYS_Set_ProductionMode()
        {
            // No argument and no result. The adapter keeps no flag saying whether this mode is
            // active.
            Controller_obj.SYS_Set_ProductionMode();     
        }
        /// <summary>
        /// 
        /// Set the System to Writing Mode.Access Parameter for the Manufacturer
        /// </summary>
        /// <param name="password">password for write mode</param>
        /// <returns>bool  : sucess or fault</returns>
        public virtual bool SYS_Set_Writing_Enabled(string password)
        {
            // The password string is forwarded and not stored. The Boolean is the controller's
            // result, and the adapter raises nothing of its own when it is false.
            return Controller_obj.SYS_Set_Writing_Enabled(password);
        }
        /// <summary>
        /// 
        /// Reads the manufacturer characteristics if the system is in 
        /// writing mode.All values listed in this section are only accepted in this mode.
        /// </summary>
        public virtual bool SYS_Get_Writing_Mode()
        {
            // Since the adapter keeps no mode flag, this controller call is the only way through
            // this class to learn the mode.
            return Controller_obj.SYS_Get_Writing_Mode();
        }
        public virtual string SYS_Read_SerialNumber()
        {
            // The serial number is a string in both directions, with no format check in the
            // adapter.
            return Controller_obj.SYS_Read_SerialNumber();
        }
        /// <summary>
        /// Manufacturer access-only task that writes the serial number of the device.
        /// </summary>
        /// <param name="sernum">The serial number.</param>
        public virtual void SYS_Write_SerialNumber(string sernum)
        {
             Controller_obj.SYS_Write_SerialNumber(sernum);
        }
        /// <summary>
        /// For BIS U6000 read value is ignored and serial number is set to 0 for compatibility
        /// to BIS U6300 -1
        /// </summary>
        public virtual byte SYS_Read_RadioStandard()
        {
            return Controller_obj.SYS_Read_RadioStandard();
        }
        /// <summary>
        /// Write must be executed with the right setting for the U61xx device,
        /// otherwise problems may occur at runtime. Select the appropriate type from TableKC300 for
        /// the U61xx before writing. 
        /// </summary>
        /// <param name="value"></param>An incorrect setting can trigger reset before or
        /// during the actual memory write, which means that the command aborts without sending a
        /// response. In the worst case this can cause the BIS U61xx to restart and also
        /// temporarily lose network communication.
        public virtual void SYS_Write_RadioStandard(byte value)
        {
            // The byte reaches the controller unchanged. The adapter does not compare it against
            // any list of allowed values.
            Controller_obj.SYS_Write_RadioStandard(value);
        }
        public virtual int SYS_Read_MaxPower()
        {
            // Maximum power is an int here, unlike most other SYS_ settings, which are short or
            // byte.
            return Controller_obj.SYS_Read_MaxPower();
        }

        public virtual void SYS_Write_MaxPower(int max_power_i)
        {
            Controller_obj.SYS_Write_MaxPower(max_power_i);
        }
        public virtual short SYS_Read_TxAdjustment()
        {
            // The SYS_ short values are signed 16-bit, from -32768 to 32767. A caller converting
            // from int must stay in that range, or the cast wraps in an unchecked context.
            return Controller_obj.SYS_Read_TxAdjustment();
        }
        public virtual void SYS_Write_TxAdjustment(short value)
        {
            Controller_obj.SYS_Write_TxAdjustment(value);
        }
        public virtual short SYS_Read_AntGain()
        {
            return Controller_obj.SYS_Read_AntGain();
        }
        public virtual void SYS_Write_AntGain(short value)
        {
            Controller_obj.SYS_Write_AntGain(value);
        }
        public virtual short SYS_Read_CableLoss()
        {
            return Controller_obj.SYS_Read_CableLoss();
        }
        public virtual void SYS_Write_CableLoss(short value)
        {
            Controller_obj.SYS_Write_CableLoss(value);
        }
        public virtual short SYS_Read_AntPolarization()
        {
            return Controller_obj.SYS_Read_AntPolarization();
        }
        public virtual void SYS_Write_AntPolarization(short value)
        {
            Controller_obj.SYS_Write_AntPolarization(value);
        }
        public virtual short SYS_Read_AntAngle()
        {
            return Controller_obj.SYS_Read_AntAngle();
        }
        public virtual void SYS_Write_AntAngle(short value)
        {
            Controller_obj.SYS_Write_AntAngle(value);
        }
        /// <summary>
        /// Byte-typed SYS_ settings accept 0 to 255 only. Nothing outside that range can even be
        /// passed through this method.
        /// </summary>
        public virtual byte SYS_Read_AutoSetupMargin()
        {
            return Controller_obj.SYS_Read_AutoSetupMargin();
        }
        public virtual void SYS_Write_AutoSetupMargin(byte value)
        {
            Controller_obj.SYS_Write_AutoSetupMargin(value);
        }
        public virtual byte SYS_Read_AutoSetupDistance()
        {
            return Controller_obj.SYS_Read_AutoSetupDistance();
        }
        public virtual void SYS_Write_AutoSetupDistance(byte value)
        {
            Controller_obj.SYS_Write_AutoSetupDistance(value);
        }
        public virtual short SYS_Read_FollowUpTime()
        {
            return Controller_obj.SYS_Read_FollowUpTime();
        }
        public virtual void SYS_Write_FollowUpTime(short value)
        {
            Controller_obj.SYS_Write_FollowUpTime(value);
        }
        public virtual byte[] SYS_Read_Key()
        {
            // The key bytes are returned by reference. SYS_Write_Key below forwards the caller's
            // array without keeping a copy.
            return Controller_obj.SYS_Read_Key();
        }
        public virtual void SYS_Write_Key(byte[] key)
        {
            Controller_obj.SYS_Write_Key(key);
        }
        public virtual byte[] SYS_Read_AllowedStandard()
        {
            // The allowed standard is a byte array, unlike the radio standard above, which is a
            // single byte.
            return Controller_obj.SYS_Read_AllowedStandard();
        }
        public virtual void SYS_Write_AllowedStandard(byte[] standard)
        {
            Controller_obj.SYS_Write_AllowedStandard(standard);
        }
        public virtual short SYS_Read_ListenBeforeTalk_Threshold()
        {
            // The threshold is a signed short, so negative values pass through unchanged.
            return Controller_obj.SYS_Read_ListenBeforeTalk_Threshold();
        }
        public virtual void SYS_Write_ListenBeforeTalk_Threshold(short threshold_sb)
        {
            Controller_obj.SYS_Write_ListenBeforeTalk_Threshold(threshold_sb);
        }
        /// <summary>
        /// Read User Memory of the currently singulated tag.
        /// FUNCTION IS PART OF THE BIS U DEVICE ONLY AND NOT AVAILABLE FOR BIS IOL
        /// </summary>
        /// <param name="headnum">Head number</param>
        /// <param name="uaddress">Start address</param>
        /// <param name="ulength">Length of tagdata to read</param>
        /// <param name="bankParam">Memory bank</param>
        public virtual byte[] ReadUserData_007(Int32 headnum, UInt32 uaddress, UInt32 ulength, String bankParam = "U")
        {
            // The "U" default is bound at the call site from the static type of the receiver.
            // Calls through this class get "U"; a call through IController uses whatever default
            // that interface declares, even though this same method runs.
            return Controller_obj.ReadUserData_007(headnum, uaddress, ulength,bankParam);
        }

        public virtual byte[] ReadUserData_IOL(UInt32 startaddress_ui, UInt32 length_ui)
        {
            // The _IOL variants take no head number and use unsigned start address and length.
            return Controller_obj.ReadUserData_IOL(startaddress_ui, length_ui);
        }

        public virtual void WriteUserData_007(Int32 headnum, UInt32 uaddress, UInt32 ulength, Byte[] udata, String bankParam = "U")
        {
            // The same call-site default rule for bankParam applies as in ReadUserData_007.
            // ulength and udata.Length are forwarded without being compared.
            Controller_obj.WriteUserData_007(headnum, uaddress, ulength, udata, bankParam);
        }

        public virtual void WriteUserData_IOL(UInt32 uaddress, Byte[] udata)
        {
            // Only the address and the data array are passed. Any length is implied by the array
            // itself.
            Controller_obj.WriteUserData_IOL(uaddress, udata);
        }

        /// <summary>
        /// Selects a tag.
        /// </summary>
        public virtual void Select_007(Int32 headnum, TagDataTypeEnum idtype, int idlength, Byte[] id_bytes, UInt32 uaddress, UInt32 ulength, Byte[] udata)
        {
            // All seven arguments are forwarded positionally. idlength travels alongside id_bytes
            // without being checked against id_bytes.Length.
            Controller_obj.Select_007(headnum, idtype, idlength, id_bytes, uaddress, ulength, udata);
        }

        public virtual void Select_IOL(bool isepch, byte[] id_bytes)
        {
            // The Boolean flag and the id bytes are forwarded as given, with no head number.
            Controller_obj.Select_IOL(isepch, id_bytes);
        }

        /// <summary>
        /// Releases the selected tag.
        /// </summary>
        public virtual void Unselect_007(Int32 headnum)
        {
            // The adapter does not remember which head had a tag selected. The caller supplies the
            // head number again here.
            Controller_obj.Unselect_007(headnum);
        }

        public virtual void Unselect_IOL()
        {
            Controller_obj.Unselect_IOL();
        }

        /// <summary>
        /// Reads EPC of the currently singulated tag.
        /// </summary>
        public virtual Byte[] ReadEPC_007(Int32 headnum)
        {
            // The EPC bytes come back as the controller's array, not a copy.
            return Controller_obj.ReadEPC_007(headnum);
        }

        public virtual Byte[] ReadEPC_IOL()
        {
            return Controller_obj.ReadEPC_IOL();
        }

        /// <summary>
        /// Writes EPC bank of the currently singulated tag.
        /// </summary>
        public virtual void WriteEPC_007(Int32 headnum, byte[] idbytes)
        {
            // The id bytes are forwarded by reference, with no length check in the adapter.
            Controller_obj.WriteEPC_007(headnum,idbytes);
        }

        public virtual void WriteEPC_IOL(Byte[] epc_ba)
        {
            Controller_obj.WriteEPC_IOL(epc_ba);
        }

        /// <summary>
        /// ONLY AVAILABLE FOR UHF DRIVER
        /// Reads TID bank of the currently singulated tag.
        /// </summary>
        public virtual Byte[] ReadTID_007(Int32 headnum)
        {
            // Returns the controller's TID bytes without inspection.
            return Controller_obj.ReadTID_007(headnum);
        }

        public virtual Byte[] ReadTID_IOL()
        {
            return Controller_obj.ReadTID_IOL();
        }

        public virtual void SetNetParam_007( T_NetParams netparams)
        {
            // The T_NetParams object is passed by reference, with no validation here.
            Controller_obj.SetNetParam_007(netparams);
        }

        public virtual Boolean Login_BIS_U61xx(String uname_str, String pw_str)
        {
            // Credentials are forwarded and not kept. The Boolean is the controller's result, and
            // Logout below takes no arguments.
            return  Controller_obj.Login_BIS_U61xx(uname_str, pw_str);
        }

        public virtual Boolean Logout_BIS_U61xx()
        {
            return  Controller_obj.Logout_BIS_U61xx();
        }

        public virtual String Get_UserName_BIS_U61xx()
        {
            // Returns whatever user name the controller holds. The adapter does not cache it.
            return Controller_obj.Get_UserName_BIS_U61xx();
        }

        /// <summary>
        /// ONLY AVAILABLE FOR UHF DRIVER
        /// </summary>
        /// <param name="tmp_user_str">The user name.</param>
        public virtual LoginLevelEnum GetLoginLevel_BIS_U61xx(String tmp_user_str)
        {
            // Takes a user name as an argument rather than using Get_UserName_BIS_U61xx. The
            // adapter does not link the two.
            return Controller_obj.GetLoginLevel_BIS_U61xx(tmp_user_str);
        }

        public virtual String GetParam_DeviceName_007()
        {
            return Controller_obj.GetParam_DeviceName_007();
        }

        public virtual void SetParam_DeviceName_007(String devname_str)
        {
            Controller_obj.SetParam_DeviceName_007(devname_str);
        }

        public virtual String GetParam_DeviceLocation_007()
        {
            return Controller_obj.GetParam_DeviceLocation_007();
        }

        public virtual void SetParam_DeviceLocation_007(String devloc_str)
        {
            Controller_obj.SetParam_DeviceLocation_007(devloc_str);
        }

        public virtual DateTime GetParam_DateTime_007()
        {
            // Separate from GetTime/SetTime above; these reach different controller methods.
            return Controller_obj.GetParam_DateTime_007();
        }

        public virtual void SetParam_DateTime_007(DateTime curr_dt)
        {
            Controller_obj.SetParam_DateTime_007(curr_dt);
        }

        public virtual T_TimeZone GetParam_TimeZoneName()
        {
            // The T_TimeZone object is returned and accepted by reference.
            return Controller_obj.GetParam_TimeZoneName();
        }

        public virtual void SetParam_TimeZoneName(T_TimeZone timezone_obj)
        {
            Controller_obj.SetParam_TimeZoneName(timezone_obj);
        }

        public virtual int GetParam_DefNumOfReads()
        {
            // The default reads and no-reads counts are ints, while the default wait time below is
            // a short.
            return Controller_obj.GetParam_DefNumOfReads();
        }

        public virtual void SetParam_DefNumOfReads(int tmp_i)
        {
            Controller_obj.SetParam_DefNumOfReads(tmp_i);
        }

        public virtual int GetParam_DefNumOfNoReads()
        {
            return Controller_obj.GetParam_DefNumOfNoReads();
        }

        public virtual void SetParam_DefNumOfNoReads(int tmp_i)
        {
            Controller_obj.SetParam_DefNumOfNoReads(tmp_i);
        }

        public virtual short GetParam_DefWaitTime()
        {
            return Controller_obj.GetParam_DefWaitTime();
        }

        public virtual void SetParam_DefWaitTime(short tmp_i)
        {
            Controller_obj.SetParam_DefWaitTime(tmp_i);
        }

        public virtual int GetParam_AsyncScanLoopTime()
        {
            // The loop time is forwarded as a raw int, with no unit conversion here.
            return Controller_obj.GetParam_AsyncScanLoopTime();
        }

        public virtual void SetParam_AsyncScanLoopTime(int tmp_i)
        {
            Controller_obj.SetParam_AsyncScanLoopTime(tmp_i);
        }

        public virtual String GetParam_DefaultTagDataFormat()
        {
            // The format, prefix and suffix strings are forwarded unchanged. Null or empty strings
            // are not intercepted by the adapter.
            return Controller_obj.GetParam_DefaultTagDataFormat();
        }

        public virtual void SetParam_DefaultTagDataFormat(String tmp_str)
        {
            Controller_obj.SetParam_DefaultTagDataFormat(tmp_str);
        }

        public virtual String GetParam_DefaultPrefix()
        {
            return Controller_obj.GetParam_DefaultPrefix();
        }

        public virtual void SetParam_DefaultPrefix(String tmp_str)
        {
            Controller_obj.SetParam_DefaultPrefix(tmp_str);
        }

        public virtual String GetParam_DefaultSuffix()
        {
            return Controller_obj.GetParam_DefaultSuffix();
        }

        public virtual void SetParam_DefaultSuffix(String tmp_str)
        {
            Controller_obj.SetParam_DefaultSuffix(tmp_str);
        }

        public virtual void SetParam_UseLoopFilter(Boolean onoff)
        {
            // Only a setter exists for the loop filter flag. There is no matching getter in this
            // adapter.
            Controller_obj.SetParam_UseLoopFilter(onoff);
        }

        public virtual T_Filter GetParam_DefStaticFilter()
        {
            return Controller_obj.GetParam_DefStaticFilter();
        }

        public virtual void SetParam_DefStaticFilter(T_Filter filter_obj)
        {
            // The filter object is passed by reference, with no copy made here.
            Controller_obj.SetParam_DefStaticFilter(filter_obj);
        }

        #endregion 

    }
}
