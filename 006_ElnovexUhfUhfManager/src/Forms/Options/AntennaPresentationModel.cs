/*
 * Holds the editable settings of one reader antenna (antenna type, cable type, gain, loss,
 * polarization and power) and keeps the power at the reader port and the power at the antenna
 * derived from each other. Changing port power, gain, loss or polarization recomputes antenna
 * power, and changing antenna power recomputes port power. The SkipAntCalc and SkipPortCalc flags
 * stop these setters from calling each other back endlessly, and SkipSanitization turns off
 * clamping and validation while stored values are loaded or converted. Powers are held in the unit
 * chosen by MeasUnit_en, dBm or mW, with dBm copies that Validate checks to set warning and
 * information messages. The antenna and cable lists are read from the configuration service at
 * construction, filtered by protocol and country, and each ends with a default entry whose values
 * depend on the communication standard; Initialize loads stored values, and Set_Autosetup and
 * Set_ReadCurrent publish events carrying the antenna number.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    #region Namespaces 
    using Elnovex.Uhf.Driver;
    using Elnovex.Uhf.Driver.Communication;
    using Elnovex.Uhf.Driver.Parameters.Normal;
    using Elnovex.Uhf.UhfManager.Domain;
    using Elnovex.Uhf.UhfManager.Events;
    using Elnovex.Uhf.UhfManager.Properties;
    using Elnovex.Uhf.UhfManager.Services;
    using Elnovex.Uhf.UhfManager.Utility;
    using SyriLin;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;

    #endregion Namespaces 

    /// <summary>
    /// Each instance describes one antenna; AntNumber identifies it in trace output and in the
    /// events it publishes.
    /// </summary>
    public class AntennaPresentationModel : INotifyPropertyChanged
    {
        #region Constructors 

        /// <summary>
        /// Order matters here: IsBIS_U_61xx and the configuration service must be set before the
        /// lists are built, because both list builders choose their source by IsBIS_U_61xx and read
        /// from the service. The custom type fields are field initializers, so they already exist
        /// when this body runs.
        /// </summary>
        public AntennaPresentationModel( 
             IConfigurationService configurationService
            ,IEventAggregator eventAggregator
        ) {
            Program.TraceMessDateTime(TraceEventType.Start, nameof(AntennaPresentationModel), nameof(AntennaPresentationModel), "");

            // The flag picks which equipment list is read. IsEnabled reads
            // Program.Curr_ProtocolType again itself, so the two can disagree if the protocol
            // changes after construction.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) {
                IsBIS_U_61xx = true;
            } else {
                IsBIS_U_61xx = false;
            }
            this.ConfigurationService_obj = configurationService;
            this.EventAggregator_obj      = eventAggregator;

            this.InitializePolarizations();
            this.InitializeAntennaTypes();
            this.InitializeCableTypes();

            // Both message types start cleared; Validate clears them again on every call.
            this.AntennaPowerMessageType = MessageTypeEnum.None;
            this.PortPowerMessageType    = MessageTypeEnum.None;

            Program.TraceMessDateTime(TraceEventType.Stop, nameof(AntennaPresentationModel), nameof(AntennaPresentationModel), "");
        }
        #endregion Constructors 

        #region Events 

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Used only to publish the events in Set_Autosetup and Set_ReadCurrent.
        /// </summary>
        private readonly IEventAggregator       EventAggregator_obj;
        /// <summary>
        /// Source of both equipment lists and of UhfVersionInfo, which supplies the country key and
        /// the communication standard used when building the lists.
        /// </summary>
        private readonly IConfigurationService  ConfigurationService_obj;

        #endregion Events 

        #region Properties 

        /// <summary>
        /// Set once in the constructor; changing it later does not rebuild the antenna or cable
        /// lists.
        /// </summary>
        public virtual bool IsBIS_U_61xx {get; set;}

        /// <summary>
        /// Sets which fields can be edited. BIS_U_61xx_007 readers limit editing by login level: only admin
        /// can change gain and loss, expert gets the expert fields only, and others get nothing.
        /// Other protocols enable everything that fits the selected type. When enabled, antenna
        /// power is recomputed.
        /// </summary>
        public virtual bool IsEnabled {
            get => _isEnabled;
            set {
                bool v = value;
                Program.TraceMessDateTime(
                    TraceEventType.Start
                    , nameof(AntennaPresentationModel)
                    , nameof(IsEnabled)
                    , ""
                    , v.ToString(CultureInfo.CurrentCulture)
                );
                // The field is stored before the flags are derived, and the recomputation at the
                // end reads it through the getter.
                _isEnabled = v;
	            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) {
		            if (Program.CurrentLoginLevel == LoginLevelEnum.admin) {
			            IsEnabled_Expert    = value;
			            IsEnabled_Admin     = value;
			            // Gain stays editable only while the selected antenna type is the custom
			            // one. The match is on the TypeName string, so a type counts as custom
			            // only if its name equals the custom type's name exactly.
			            IsGainEditable      = value && this.AntennaType.TypeName == customAntennaType.TypeName;
			            IsLossEditable      = value && this.CableType.TypeName   == customCableType.TypeName;
		            } else if (Program.CurrentLoginLevel == LoginLevelEnum.expert) {
			            IsEnabled_Expert    = value;
			            IsEnabled_Admin     = false;
			            IsGainEditable      = false;
			            IsLossEditable      = false;
		            } else {
			            IsEnabled_Expert    = false;
			            IsEnabled_Admin     = false;
			            IsGainEditable      = false;
			            IsLossEditable      = false;
		            }
	            } else {
		            IsEnabled_Expert        = value;
		            IsEnabled_Admin         = value;
		            IsGainEditable          = value && this.AntennaType.TypeName == customAntennaType.TypeName;
		            IsLossEditable          = value && this.CableType.TypeName   == customCableType.TypeName;
	            }
                // Disabling leaves the stored powers untouched; enabling recomputes antenna power
                // from the current port power, gain, loss and polarization, clamped to antenna
                // limits.
                if (_isEnabled) {
                    Set_DefAntPower();
                }

                Program.TraceMessDateTime(
                    TraceEventType.Stop, 
                    nameof(AntennaPresentationModel),
                    nameof(IsEnabled),
                    ""
                );
            }
        }

        /// <summary>
        /// Starts true and keeps that value until IsEnabled is first set.
        /// </summary>
        public virtual bool IsEnabled_Expert {
            get => _isEnabled_Expert;
            set => _isEnabled_Expert = value;
        } private bool _isEnabled_Expert = true;

        public virtual bool IsEnabled_Admin {
            get => _isEnabled_Admin;
            set => _isEnabled_Admin = value;
        } private bool _isEnabled_Admin = true;

        public virtual PowerMeasurementUnitEnum MeasUnit_en {
            get => _measUnit_en;
            set {
                PowerMeasurementUnitEnum v = value;
                if (v != _measUnit_en) {
                    Program.TraceMessDateTime(
                        TraceEventType.Start, 
                        nameof(AntennaPresentationModel), 
                        nameof(MeasUnit_en), 
                        "",
                        v.ToString()
                    );

                    // The field changes first because TransformBetweenMeasurementUnits reads
                    // MeasUnit_en as the target unit. Setting the unit already in use does
                    // nothing, so values are never converted twice.
                    _measUnit_en = v;
                    this.TransformBetweenMeasurementUnits();
                    // Runs after the conversion, when SkipSanitization is false again; Validate
                    // calls made during the conversion return early.
                    this.Validate();

                    Program.TraceMessDateTime(
                        TraceEventType.Stop, 
                        nameof(AntennaPresentationModel), 
                        nameof(MeasUnit_en), 
                        "",
                        v.ToString()
                    );
                }
            }
        }

        /// <summary>
        /// Defaults to 1 until the owner assigns the antenna's number.
        /// </summary>
        public virtual int AntNumber {
            get => _antNumber;
            set => _antNumber = value;
        } private int _antNumber = 1;

        /// <summary>
        /// Filled once in the constructor; the selected AntennaType is either taken from here or
        /// passed in through Initialize.
        /// </summary>
        public virtual List<AntennaType> AntennaTypes { get; set; }

        public virtual AntennaType AntennaType {
            get => _antennaType;
            set {
                AntennaType v = value;
                if (v != _antennaType) {
                    Program.TraceMessDateTime(
                        TraceEventType.Start, 
                        nameof(AntennaPresentationModel), 
                        nameof(AntennaType), 
                        "",
                        v.TypeName
                    );

                    _antennaType = value;

                    // List.Find returns null when no entry carries the type's polarization.
                    // Setting SelectedPolarization recomputes antenna power when enabled and not
                    // inside a guarded update.
                    this.SelectedPolarization = Polarizations.Find(
                        new Predicate<PolarizationPresentationModel>
                        (pm => pm.Value == _antennaType.Polarization)
                    );

                    // Editability follows the current IsEnabled, so while disabled no antenna type
                    // makes gain editable.
                    this.IsGainEditable = this.IsEnabled 
                                          && (this._antennaType.TypeName == customAntennaType.TypeName);

                    // A catalogue type overwrites Gain with its own value, which recomputes
                    // antenna power through the Gain setter. The custom type keeps whatever gain
                    // was last entered.
                    if ((this._antennaType.TypeName != customAntennaType.TypeName)) {
                        this.Gain = this.AntennaType.Gain;
                    }

                    Program.TraceMessDateTime(
                        TraceEventType.Stop,
                        nameof(AntennaPresentationModel),
                        nameof(AntennaType),
                        ""
                    );
                }
            }
        } private AntennaType _antennaType = new AntennaType();

        /// <summary>
        /// Two fixed entries, circular and linear, built in InitializePolarizations; AntennaType
        /// selects from these by value.
        /// </summary>
        public virtual List<PolarizationPresentationModel> Polarizations { get; set; }

        public virtual PolarizationPresentationModel SelectedPolarization {
            get => _selectedPolarization;
            set {
                PolarizationPresentationModel v = value;
                // Compared by reference, so selecting the entry already selected does nothing.
                if (_selectedPolarization != value) {
                    Program.TraceMessDateTime(
                        TraceEventType.Start, 
                        nameof(AntennaPresentationModel), 
                        nameof(SelectedPolarization), 
                        "",
                        v?.Value.ToString()
                    );
                    _selectedPolarization = value;

                    // Polarization is an input of the antenna power calculation, so a new
                    // selection recomputes it.
                    Set_DefAntPower();
                    Program.TraceMessDateTime(
                        TraceEventType.Stop, 
                        nameof(AntennaPresentationModel), 
                        nameof(SelectedPolarization),
                        ""
                    );
                }
            }
        } private PolarizationPresentationModel _selectedPolarization = new PolarizationPresentationModel();

        public virtual double Gain {
            get => _gain;
            set {
                double v = value;
                // Exact double comparison; any change, however small, triggers a recomputation.
                if (_gain != v) {
                    Program.TraceMessDateTime(
                        TraceEventType.Start, 
                        nameof(AntennaPresentationModel), 
                        nameof(Gain), 
                        "",
                        ("\"" + v.ToString(CultureInfo.CurrentCulture) + "\"")
                    );

                    _gain = v;

                    // Antenna power follows gain; port power is not touched and is not reclamped
                    // to the new gain.
                    Set_DefAntPower();
                    Program.TraceMessDateTime(
                        TraceEventType.Stop, 
                        nameof(AntennaPresentationModel), 
                        nameof(Gain),
                        ""
                    );
                }
            }
        }

        /// <summary>
        /// Traced setter with no side effects; IsEnabled, AntennaType and Initialize set it.
        /// </summary>
        public virtual bool IsGainEditable {
            get => _isGainEditable;
            set {
                bool v = value;
                if (v != _isGainEditable) {
                    Program.TraceMessDateTime(
                        TraceEventType.Start, 
                        nameof(AntennaPresentationModel), 
                        nameof(IsGainEditable), 
                        "",
                        v.ToString(CultureInfo.CurrentCulture)
                    );
                    _isGainEditable = value;

                    Program.TraceMessDateTime(
                        TraceEventType.Stop, 
                        nameof(AntennaPresentationModel), 
                        nameof(IsGainEditable),
                        ""
                    );
                }
            }
        }

        /// <summary>
        /// Read-only limits taken from the constants below; nothing in this class clamps Gain or
        /// Loss to them.
        /// </summary>
        public double GainMAX_dBi {
            get => _gainMAX_dBi;
        }
        public double GainMIN_dBi {
            get => _gainMIN_dBi;
        }

        public double LossMAX_dBi {
            get => _LossMAX_dBi;
        }
        public double LossMIN_dBi {
            get => _LossMIN_dBi;
        }

        /// <summary>
        /// Filled once in the constructor; custom entries are renamed there so the CableType setter
        /// recognises them.
        /// </summary>
        public virtual List<CableType> CableTypes { get; set; }

        public virtual CableType CableType {
            get => _cableType;
            set {
                CableType v = value;
                if (v != _cableType) {
                    Program.TraceMessDateTime(
                        TraceEventType.Start, 
                        nameof(AntennaPresentationModel), 
                        nameof(CableType), 
                        "",
                        v.TypeName
                    );

                    _cableType      = value;
                    // The list builder renames custom cable entries to exactly this resource
                    // string, so they match here and make loss editable.
                    IsLossEditable  = IsEnabled && 
                                         this._cableType.TypeName == customCableType.TypeName;
                    // Catalogue cable types overwrite Loss, which recomputes antenna power through
                    // the Loss setter.
                    if (_cableType.TypeName != customCableType.TypeName) {
                        Loss = CableType.Loss;
                    }
                    Program.TraceMessDateTime(
                        TraceEventType.Stop, 
                        nameof(AntennaPresentationModel), 
                        nameof(CableType),
                        ""
                    );
                }
            }
        } private CableType _cableType = new CableType();

        public double Loss {
            get => _loss;
            set {
                double v = value;
                if (_loss != v) {
                    Program.TraceMessDateTime(
                        TraceEventType.Start, 
                        nameof(AntennaPresentationModel), 
                        nameof(Loss), 
                        "",
                       ("\"" + v.ToString(CultureInfo.CurrentCulture) + "\"")
                    );

                    _loss = v;

                    // Cable loss is an input of the antenna power calculation, so any change
                    // recomputes it.
                    Set_DefAntPower();
                    Program.TraceMessDateTime(
                        TraceEventType.Stop, 
                        nameof(AntennaPresentationModel), 
                        nameof(Loss),
                        ""
                    );
                }
            }
        }

        /// <summary>
        /// Plain stored flag, unlike IsGainEditable it is not traced; IsEnabled and CableType set
        /// it.
        /// </summary>
        public virtual bool IsLossEditable {
            get => _isLossEditable;
            set => _isLossEditable = value;
        }

        public virtual double Def_PortPower {
            get => _def_PortPower;
            set {
                double v = value;
                // Returning early on an unchanged value is also what ends a round of mutual
                // recomputation once the values settle.
                if (v == _def_PortPower) {
                    return;
                }

                Program.TraceMessDateTime(
                    TraceEventType.Start, 
                    nameof(AntennaPresentationModel), 
                    nameof(Def_PortPower), 
                    "",
                    ("\"" + v.ToString(CultureInfo.CurrentCulture) + "\"")
                );
                // Clamping is off while Initialize or a unit change stores values. Otherwise the
                // value is pulled into the port range that corresponds to the antenna limits at
                // the current gain, loss and polarization.
                if (SkipSanitization) {
                    _def_PortPower = v;
                } else {
                    _def_PortPower = this.Sanitize_PortPow(v);
                }
                // The dBm copy is kept whatever unit is displayed, because Validate compares in
                // dBm.
                if (MeasUnit_en == PowerMeasurementUnitEnum.dBm) {
                    Def_PortPower_InDBm = _def_PortPower;
                } else {
                    Def_PortPower_InDBm = TConversion.ConvertToDBm(_def_PortPower);
                }
                // Drives antenna power from the new port power. When this setter is reached from
                // Set_DefPortPower, the call returns at once because SkipAntCalc is set.
                Set_DefAntPower();

                Program.TraceMessDateTime(
                    TraceEventType.Stop, 
                    nameof(AntennaPresentationModel),
                    nameof(Def_PortPower),
                    ""
                );
            }
        }

        /// <summary>
        /// Gain limits are symmetric around zero; the loss range starts at zero. These are exposed
        /// through the four read-only properties above.
        /// </summary>
        private   const    double   _gainMAX_dBi = 20.0;
        private   const    double   _gainMIN_dBi = -20.0;
        private   const    double   _LossMAX_dBi = 20.0;
        private   const    double   _LossMIN_dBi =  0.0;
        private          bool     _isGainEditable;
        private          bool     _isLossEditable;

        /// <summary>
        /// Set by Initialize and by unit conversion: powers are then stored without clamping,
        /// Set_DefPortPower runs even for a disabled antenna, and Validate returns early.
        /// </summary>
        private          bool     SkipSanitization;
        /// <summary>
        /// While set, Set_DefAntPower returns at once. This stops a port power change made inside a
        /// recomputation from feeding back into antenna power.
        /// </summary>
        private          bool     SkipAntCalc;
        /// <summary>
        /// While set, Set_DefPortPower returns at once; the counterpart of SkipAntCalc for the
        /// other direction.
        /// </summary>
        private          bool     SkipPortCalc;
        private          bool     _isEnabled;
        private          PowerMeasurementUnitEnum _measUnit_en;
        private          double   _gain;
        private          double   _loss;
        /// <summary>
        /// The unsuffixed power fields are in the unit of MeasUnit_en; the _InDBm fields always
        /// hold dBm.
        /// </summary>
        private          double   _def_PortPower;
        private          double   _def_PortPower_InDBm;
        private          double   _def_AntPower;
        private          double   _def_AntPower_InDBm;
        private          double   _portPower_WriteAddOn;
        private          double   _curr_AntPower;

        /// <summary>
        /// Written in this class only by the Def_PortPower setter. It triggers no recalculation and
        /// only feeds the low-port check in Validate.
        /// </summary>
        public virtual double Def_PortPower_InDBm {
            get => _def_PortPower_InDBm;
            set {
                double v = value;
                if (v == _def_PortPower_InDBm) {
                    return;
                }

                Program.TraceMessDateTime(
                    TraceEventType.Start, 
                    nameof(AntennaPresentationModel), 
                    nameof(Def_PortPower_InDBm), 
                    "",
                    ("\"" + v.ToString(CultureInfo.CurrentCulture) + "\"")
                );
                _def_PortPower_InDBm = v;

                Program.TraceMessDateTime(
                    TraceEventType.Stop, 
                    nameof(AntennaPresentationModel), 
                    nameof(Def_PortPower_InDBm),
                    ""
                );
            }
        }

        public virtual double Def_AntPower {
            get => _def_AntPower;
            set {
                double v = value;
                if (v == _def_AntPower) {
                    return;
                }

                Program.TraceMessDateTime(
                    TraceEventType.Start, 
                    nameof(AntennaPresentationModel), 
                    nameof(Def_AntPower), 
                    "",
                    ("\"" + v.ToString(CultureInfo.CurrentCulture) + "\"")
                );
                // Clamped to the antenna range from Get_MinMax_AntPow unless loading or
                // converting.
                if (SkipSanitization) {
                    _def_AntPower = v;
                } else {
                    _def_AntPower = this.Sanitize_AntPow(v);
                }
                if (MeasUnit_en == PowerMeasurementUnitEnum.dBm) {
                    Def_AntPower_InDBm = _def_AntPower;
                } else {
                    Def_AntPower_InDBm = TConversion.ConvertToDBm(_def_AntPower);
                }

                // Back-calculates port power. When reached from Set_DefAntPower this returns at
                // once because SkipPortCalc is set, so a clamped antenna value does not rewrite
                // the port power.
                Set_DefPortPower();

                Program.TraceMessDateTime(
                    TraceEventType.Stop, 
                    nameof(AntennaPresentationModel), 
                    nameof(Def_AntPower),
                    ""
                );
            }
        }

        public virtual double Def_AntPower_InDBm {
            get => _def_AntPower_InDBm;
            set {
                double v = value;
                // Initialize writes this directly as well as through Def_AntPower, so it carries
                // the loaded dBm value even if the Def_AntPower setter finds nothing changed.
                if (v == _def_AntPower_InDBm) {
                    return;
                }

                Program.TraceMessDateTime(
                    TraceEventType.Start, 
                    nameof(AntennaPresentationModel), 
                    nameof(Def_AntPower_InDBm), 
                    "",
                    ("\"" + v.ToString(CultureInfo.CurrentCulture) + "\"")
                );
                _def_AntPower_InDBm = v;

                Program.TraceMessDateTime(
                    TraceEventType.Stop, 
                    nameof(AntennaPresentationModel), 
                    nameof(Def_AntPower_InDBm),
                    ""
                );
            }
        }

        /*  declare write and current read attributes for standard data set... 
         *  be careful with split between internal attribute for memory and external ones 
         *  to avoid infinite loops!
         **/
        public virtual double PortPower_WriteAddOn {
            get => _portPower_WriteAddOn;
            set {
                double v = value;
                // Stored in the display unit. It takes part in no calculation here; it is only
                // loaded by Initialize and converted on a unit change.
                if (v == _portPower_WriteAddOn) {
                    return;
                }

                Program.TraceMessDateTime(
                    TraceEventType.Start, 
                    nameof(AntennaPresentationModel), 
                    nameof(PortPower_WriteAddOn), 
                    "",
                    ("\"" + v.ToString(CultureInfo.CurrentCulture) + "\"")
                );
                _portPower_WriteAddOn  = value;

                Program.TraceMessDateTime(
                    TraceEventType.Stop, 
                    nameof(AntennaPresentationModel), 
                    nameof(PortPower_WriteAddOn),
                    ""
                );
            }
        }

        public virtual double Curr_AntPower {
            get => _curr_AntPower;
            set {
                double v = value;
                // Traced under the label PortPower_ReadCurrent rather than the property name;
                // stored in the display unit like PortPower_WriteAddOn.
                if (v == _curr_AntPower) {
                    return;
                }

                Program.TraceMessDateTime(
                    TraceEventType.Start, 
                    nameof(AntennaPresentationModel), 
                    "PortPower_ReadCurrent", 
                    "",
                    ("\"" + v.ToString(CultureInfo.CurrentCulture) + "\"")
                );
                _curr_AntPower   = value;

                Program.TraceMessDateTime(
                    TraceEventType.Stop, 
                    nameof(AntennaPresentationModel), 
                    "PortPower_ReadCurrent",
                    ""
                );
            }
        }

        /// <summary>
        /// Set only by Validate. The message strings are overwritten when a new message is raised
        /// but never cleared, so read a message only while its type is not None.
        /// </summary>
        public virtual MessageTypeEnum PortPowerMessageType { get; set; }
        public virtual string          PortPowerMessage     { get; set; }

        public virtual MessageTypeEnum AntennaPowerMessageType { get; set; }
        public virtual string          AntennaPowerMessage     { get; set; }

        #endregion Properties 

        #region Methods 

        /// <summary>
        /// The TypeName of this field is the reference that decides whether the selected antenna
        /// type counts as custom. Its limits come from the plain default settings, not the ETSI or
        /// FCC ones.
        /// </summary>
        private readonly AntennaType customAntennaType = new AntennaType {
            TypeName         = Resources.CustomAntennaType,
            Polarization     = Settings.Default.DefaultAntennaPolarization,
            MinAntennaPower  = Settings.Default.DefaultAntennaMinPower,
            MaxAntennaPower  = Settings.Default.DefaultAntennaMaxPower,
        };

        /// <summary>
        /// Only its TypeName is used, as the reference for deciding whether the selected cable type
        /// is custom.
        /// </summary>
        private readonly CableType customCableType = new CableType { 
            TypeName = Resources.CustomCableType,
        };

        private void InitializePolarizations()
        {
            // Display names come from the resources, while the power calculations use Value.
            this.Polarizations = new List<PolarizationPresentationModel>
            {
                new PolarizationPresentationModel { DisplayName = Resources.Circular, Value = PolarizationEnum.Circular },
                new PolarizationPresentationModel { DisplayName = Resources.Linear,   Value = PolarizationEnum.Linear }
            };
        }

        private void InitializeAntennaTypes()
        {
            // Built in a local list and assigned to AntennaTypes only when complete.
            List<AntennaType> tmp_AnTyListInternal = new List<AntennaType>();

            string str_anty_name = "";
            string str_country_key = "";

            // Both branches are identical apart from the source list: the 61xx equipment list for
            // BIS_U_61xx readers, the general list otherwise.
            if (this.IsBIS_U_61xx) {
                foreach (Elnovex.Uhf.UhfManager.Configuration.AntennaType ant_ty in this.ConfigurationService_obj.EquipmentTypes61xx.AntennaTypes) {
                    string antTypeName = ant_ty.Name;
                    // Names that GetAntennaTypeAndCountry rejects are dropped. For accepted ones,
                    // the country key it fills in must equal the reader's country key exactly,
                    // unless no version info is present.
                    if (Converters.GetAntennaTypeAndCountry(ref antTypeName, ref str_anty_name, ref str_country_key)) {
                        if (this.ConfigurationService_obj.UhfVersionInfo == null) {
                            //  *ATTENTION*: NO FILTER FOR EMPTY VERSION INFO...
                            tmp_AnTyListInternal.Add(new AntennaType(ant_ty));
                        } else if (this.ConfigurationService_obj.UhfVersionInfo.CountryKey == str_country_key) {
                            //  must also be ready for empty country key....
                            tmp_AnTyListInternal.Add(new AntennaType(ant_ty));
                        }
                    }
                }
            } else {
                foreach (Elnovex.Uhf.UhfManager.Configuration.AntennaType ant_ty in this.ConfigurationService_obj.EquipmentTypes.AntennaTypes) {
                    string antTypeName = ant_ty.Name;
                    if (Converters.GetAntennaTypeAndCountry(ref antTypeName, ref str_anty_name, ref str_country_key)) {
                        if (this.ConfigurationService_obj.UhfVersionInfo == null) {
                            //  *ATTENTION*: NO FILTER FOR EMPTY VERSION INFO...
                            tmp_AnTyListInternal.Add(new AntennaType(ant_ty));
                        } else if (this.ConfigurationService_obj.UhfVersionInfo.CountryKey == str_country_key) {
                            //  must also be ready for empty country key....
                            tmp_AnTyListInternal.Add(new AntennaType(ant_ty));
                        }
                    }
                }
            }

            //  patch customer antenna type description...
            foreach (AntennaType ant_ty in tmp_AnTyListInternal) {
                // The reader's country key is appended after a colon. With no version info the
                // null-conditional yields null, which string concatenation treats as empty, so the
                // name ends in just the colon.
                if (ant_ty.isCustom) {
                    ant_ty.TypeName = Resources.CustomAntennaType + ":"
                        + this.ConfigurationService_obj.UhfVersionInfo?.CountryKey;
                }
            }

            //  add default antenna type - defaults may be country dependent...
            var def_anty = new Elnovex.Uhf.UhfManager.Configuration.AntennaType(){
                Name = (Resources.DefaultAntennaType + ":" + this.ConfigurationService_obj.UhfVersionInfo?.CountryKey)
            };

            //  needs to check whether is correct version info exists...
            if (this.ConfigurationService_obj.UhfVersionInfo != null && (
                this.ConfigurationService_obj.UhfVersionInfo.ComStandard == ENum_ComStandards.ETSI
                )) {
                // ETSI readers get the ETSI limits, power, beamwidth, gain and polarization, and
                // FCC readers get the FCC values. Missing version info or any other standard falls
                // back to the plain defaults in the last branch.
                def_anty.MinPower      = Settings.Default.DefaultAntennaMinPowerETSI;
                def_anty.MaxPower      = Settings.Default.DefaultAntennaMaxPowerETSI;
                def_anty.DefaultPower  = Settings.Default.DefaultAntennaPowerETSI;
                def_anty.Beamwidth     = Settings.Default.DefaultAntennaBeamwidthETSI;
                def_anty.Gain          = Settings.Default.DefaultAntennaGainETSI;
                def_anty.Polarization  =         Settings.Default.DefaultAntennaPolarizationETSI;

            } else if (this.ConfigurationService_obj.UhfVersionInfo != null && 
                this.ConfigurationService_obj.UhfVersionInfo.ComStandard == ENum_ComStandards.FCC) {
                def_anty.MinPower      = Settings.Default.DefaultAntennaMinPowerFCC;
                def_anty.MaxPower      = Settings.Default.DefaultAntennaMaxPowerFCC;
                def_anty.DefaultPower  = Settings.Default.DefaultAntennaPowerFCC;
                def_anty.Beamwidth     = Settings.Default.DefaultAntennaBeamwidthFCC;
                def_anty.Gain          = Settings.Default.DefaultAntennaGainFCC;
                def_anty.Polarization  =         Settings.Default.DefaultAntennaPolarizationFCC;

            } else {
                //  BEWARE: HERE ARE THE ORIGINAL SETTINGS STORED...
                def_anty.MinPower      = Settings.Default.DefaultAntennaMinPower;
                def_anty.MaxPower      = Settings.Default.DefaultAntennaMaxPower;
                def_anty.DefaultPower  = Settings.Default.DefaultAntennaPower;
                def_anty.Beamwidth     = Settings.Default.DefaultAntennaBeamwidth;
                def_anty.Gain          = Settings.Default.DefaultAntennaGain;
                def_anty.Polarization  =         Settings.Default.DefaultAntennaPolarization;
            }
            // The default type is appended after the filtered catalogue, so the list always holds
            // at least this entry even when no catalogue type matches the country.
            tmp_AnTyListInternal.Add(new AntennaType(def_anty));

            //  write to presentation model instance...
            this.AntennaTypes = tmp_AnTyListInternal;
        }

        private void InitializeCableTypes()
        {
            List<CableType> tmp_CabTyListInternal = new List<CableType>();

            // Same source choice as for antennas; cable entries are not filtered by country.
            if (this.IsBIS_U_61xx) {
                foreach (Elnovex.Uhf.UhfManager.Configuration.CableType cab_ty in this.ConfigurationService_obj.EquipmentTypes61xx.CableTypes) {
                    tmp_CabTyListInternal.Add(new CableType(cab_ty));
                }
            } else {
                foreach (Elnovex.Uhf.UhfManager.Configuration.CableType cab_ty in this.ConfigurationService_obj.EquipmentTypes.CableTypes) {
                    tmp_CabTyListInternal.Add(new CableType(cab_ty));
                }
            }

            //  BIS_U_58x: Cable Type descriptions are translatable....
            foreach (CableType cab_ty in tmp_CabTyListInternal) {
                // Custom cable entries get exactly the custom cable name, which is the string the
                // CableType setter compares against.
                if (cab_ty.isCustom) {
                    cab_ty.TypeName = Resources.CustomCableType;
                }
            }

            //  add default cable type - defaults may be country dependent...
            var def_cabty = new Elnovex.Uhf.UhfManager.Configuration.CableType(){
                Name = Resources.DefaultCableType
            };

            //  needs to check whether is correct version info exists...
            if ((this.ConfigurationService_obj.UhfVersionInfo != null) &&
                (this.ConfigurationService_obj.UhfVersionInfo.ComStandard == ENum_ComStandards.ETSI
            )) {
                // Same ETSI, FCC and fallback choice as for the default antenna, applied to cable
                // length and loss.
                def_cabty.Length       = Settings.Default.DefaultCableLengthETSI;
                def_cabty.Loss         = Settings.Default.DefaultCableLossETSI;

            } else if ((this.ConfigurationService_obj.UhfVersionInfo != null) &&
                (this.ConfigurationService_obj.UhfVersionInfo.ComStandard == ENum_ComStandards.FCC
            )) {
                def_cabty.Length       = Settings.Default.DefaultCableLengthFCC;
                def_cabty.Loss         = Settings.Default.DefaultCableLossFCC;

            } else {
                //  origin, for safety only...
                def_cabty.Length       = Settings.Default.DefaultCableLength;
                def_cabty.Loss         = Settings.Default.DefaultCableLoss;
            }
            // The default cable comes last and, unlike the default antenna, its name carries no
            // country key.
            tmp_CabTyListInternal.Add(new CableType(def_cabty));

            //  write to presentation model instance...
            this.CableTypes   = tmp_CabTyListInternal;
        }

        public void Initialize(
            bool isEnabled, 
            double def_antpow_dbm, 
            double gain, 
            double loss, 
            PolarizationPresentationModel polarization, 
            AntennaType antennaType, 
            CableType cableType,
            double write_addonpow_dbm,
            double read_currentpow_dbm) {
            Program.TraceMessDateTime(TraceEventType.Start, nameof(AntennaPresentationModel), nameof(Initialize), "");

            // All three guards go up so that assigning types, flags, gain, loss and polarization
            // neither recomputes powers nor clamps them.
            this.SkipSanitization = true;
            this.SkipAntCalc = true;
            this.SkipPortCalc = true;

            // Types come first: their setters copy catalogue gain and loss, which the explicit
            // gain and loss below then override.
            this.AntennaType = antennaType;
            this.CableType = cableType;

            // With SkipAntCalc set, enabling here does not recompute antenna power from the
            // still-unloaded port power.
            this.IsEnabled = isEnabled;
            this.Gain = gain;
            this.Loss = loss;
            this.SelectedPolarization = polarization;

            // SkipSanitization stays set, so the loaded antenna power is stored as given and
            // Set_DefPortPower runs even for a disabled antenna.
            this.SkipAntCalc = false;
            this.SkipPortCalc = false;

            // The dBm copy is written directly, so it holds the loaded value even if the
            // Def_AntPower setter below returns early.
            this.Def_AntPower_InDBm = def_antpow_dbm;
            if (MeasUnit_en == PowerMeasurementUnitEnum.dBm) {
                // Antenna power is the loaded source and port power is derived from it through
                // Set_DefPortPower. Example: if 30 dBm is loaded while Def_AntPower already holds
                // 30, the setter returns early and port power is not recomputed.
                this.Def_AntPower = def_antpow_dbm;
                this.PortPower_WriteAddOn = write_addonpow_dbm;
                this.Curr_AntPower = read_currentpow_dbm;
            } else {
                // In mW mode all three dBm inputs are converted before they are stored.
                this.Def_AntPower = TConversion.ConvertToMW(def_antpow_dbm);
                this.PortPower_WriteAddOn = TConversion.ConvertToMW(write_addonpow_dbm);
                this.Curr_AntPower = TConversion.ConvertToMW(read_currentpow_dbm);
            }

            // Only now may Validate check the loaded values; the Validate calls made during
            // loading returned early.
            this.SkipSanitization = false;
            Validate();

            Program.TraceMessDateTime(TraceEventType.Stop, nameof(AntennaPresentationModel), nameof(Initialize), "");
        }

        /// <summary>
        /// Gain and loss are always in dB; only the port power follows the display unit. In mW mode
        /// the port power is converted to dBm, the calculation runs in dBm, and the result is
        /// converted back to mW.
        /// </summary>
        private double Calc_AntPower(
            double                   portpow_dbl,
            double                   gainInDBi,
            double                   lossInDBi,
            PolarizationEnum         pol_en
        ) {
            double tmp_dbl = 0;

	        if(this.MeasUnit_en == PowerMeasurementUnitEnum.dBm) {
                tmp_dbl  = AntennaPortPowerPercentage.CalculateAntennaPower(
                     portpow_dbl
                    ,gainInDBi
                    ,lossInDBi
                    ,pol_en
                );
	        } else {
                tmp_dbl  = TConversion.ConvertToMW(
                    AntennaPortPowerPercentage.CalculateAntennaPower(
                         TConversion.ConvertToDBm(portpow_dbl)
                        ,gainInDBi
                        ,lossInDBi
                        ,pol_en
                    )
                );
            }
            return(tmp_dbl);
        }

        private void Set_DefAntPower()
        {
            //  patch for initializing...
            if (this.IsEnabled == false || this.SkipAntCalc) {
                return;
            }

            Program.TraceMessDateTime(
                TraceEventType.Start, 
                nameof(AntennaPresentationModel), 
                "Set_DefAntPower", 
                "",
                ("Ant: " + this.AntNumber.ToString(CultureInfo.CurrentCulture))
            );

            double tmp_dbl  = 0;

	        try {
                // Both guards go up so that the Def_AntPower setter below cannot call back into
                // port power.
                this.SkipAntCalc  = true;		
                this.SkipPortCalc = true;		

                // Uses the current port power, gain, loss and polarization; the Def_AntPower
                // setter then clamps the result to antenna limits unless SkipSanitization is set.
                tmp_dbl  = this.Calc_AntPower(
                        this.Def_PortPower,
                        this.Gain,
                        this.Loss,
                        this.SelectedPolarization.Value
                    );
		        this.Def_AntPower   = tmp_dbl;
                this.Validate();
            }
		    catch(Exception exc) {
                // Any exception, including one from the calculation, is only traced as a warning;
                // if the calculation throws, antenna power keeps its previous value.
                Program.TraceMessDateTime(
                    TraceEventType.Warning, 
                    nameof(AntennaPresentationModel), 
                    "Set_DefAntPower", 
                    "",
                    exc.Message
                );
            }
		    finally{
                // Clears both guards even after a failure, so later edits can recompute again.
                this.SkipAntCalc  = false;		
                this.SkipPortCalc = false;		
		    }

            // The stop trace uses the label Calc_DefAntPower, not Set_DefAntPower, which matters
            // when pairing start and stop entries in the log.
            Program.TraceMessDateTime(
                TraceEventType.Stop, 
                nameof(AntennaPresentationModel), 
                "Calc_DefAntPower",
                ""
            );
        }

        /// <summary>
        /// Mirror of Calc_AntPower, going from antenna power back to port power, with the same unit
        /// handling.
        /// </summary>
        private double Calc_PortPower(
            double                      antpow_dbl,
            double                      gainInDBi,
            double                      lossInDBi,
            PolarizationEnum            pol_en
        ) {
            double tmp_dbl = 0;

	        if(MeasUnit_en == PowerMeasurementUnitEnum.dBm) {
                tmp_dbl  = AntennaPortPowerPercentage.CalculatePortPower(
                    antpow_dbl,
                    gainInDBi,
                    lossInDBi,
                    pol_en
                );
	        } else {
                tmp_dbl  = TConversion.ConvertToMW(
                    AntennaPortPowerPercentage.CalculatePortPower(
                        TConversion.ConvertToDBm(antpow_dbl),
                        gainInDBi,
                        lossInDBi,
                        pol_en
                    )
                );
            }
            return(tmp_dbl);
        }

        private void Set_DefPortPower() {
            //  patch for initializing...
            if ((this.IsEnabled == false && this.SkipSanitization == false) || this.SkipPortCalc) {
                return;
            }

            Program.TraceMessDateTime(
                TraceEventType.Start,
                nameof(AntennaPresentationModel),
                "Set_DefPortPower",
                "",
                ("Ant: " + this.AntNumber.ToString(CultureInfo.CurrentCulture))
            );

            try {
                // Both guards go up so that the Def_PortPower setter's call to Set_DefAntPower
                // returns at once.
                this.SkipPortCalc = true;		
                this.SkipAntCalc  = true;		

                // The Def_PortPower setter clamps the result to the port range unless
                // SkipSanitization is set, and keeps its dBm copy in step.
                this.Def_PortPower  = this.Calc_PortPower(
                    this.Def_AntPower,
                    this.Gain,
                    this.Loss,
                    this.SelectedPolarization.Value
                );
                this.Validate();
            }
		    catch(Exception exc) {
                // Failures are only traced; port power keeps its previous value if the calculation
                // throws.
                Program.TraceMessDateTime(
                    TraceEventType.Warning,
                    nameof(AntennaPresentationModel), 
                    "Set_DefPortPower",
                    "",
                    exc.Message
                );
            }
		    finally{
                this.SkipPortCalc = false;		
                this.SkipAntCalc  = false;		
		    }

            // The stop trace uses the label Calc_DefPortPower, not Set_DefPortPower.
            Program.TraceMessDateTime(
                TraceEventType.Stop, 
                nameof(AntennaPresentationModel), 
                "Calc_DefPortPower",
                ""
            );

        }

        private void TransformBetweenMeasurementUnits()
        {
            Program.TraceMessDateTime(TraceEventType.Start, nameof(AntennaPresentationModel), nameof(TransformBetweenMeasurementUnits), "");

            // The values are still in the old unit. MeasUnit_en already holds the new unit, so dBm
            // here means the values were in mW and must be converted to dBm.
            double def_portpow_tmp = this.Def_PortPower;
            double write_addonpow_tmp = this.PortPower_WriteAddOn;
            double curr_antpow_tmp = this.Curr_AntPower;
            if (this.MeasUnit_en == PowerMeasurementUnitEnum.dBm) {
                Program.TraceMessDateTime(TraceEventType.Verbose, nameof(AntennaPresentationModel), nameof(TransformBetweenMeasurementUnits), "", "Start to ConvertToDBm");
                def_portpow_tmp = TConversion.ConvertToDBm(def_portpow_tmp);
                write_addonpow_tmp = TConversion.ConvertToDBm(write_addonpow_tmp);
                curr_antpow_tmp = TConversion.ConvertToDBm(curr_antpow_tmp);
            } else {
                Program.TraceMessDateTime(TraceEventType.Verbose, nameof(AntennaPresentationModel), nameof(TransformBetweenMeasurementUnits), "", "Start to ConvertToMW");
                def_portpow_tmp = TConversion.ConvertToMW(def_portpow_tmp);
                write_addonpow_tmp = TConversion.ConvertToMW(write_addonpow_tmp);
                curr_antpow_tmp = TConversion.ConvertToMW(curr_antpow_tmp);
            }

            // Converted values are stored without clamping; the MeasUnit_en setter runs Validate
            // on them afterwards.
            this.SkipSanitization = true;
            try {

                // Setting port power recomputes antenna power in the new unit when the antenna is
                // enabled; antenna power itself is not converted here.
                this.Def_PortPower = def_portpow_tmp;
                this.PortPower_WriteAddOn = write_addonpow_tmp;
                this.Curr_AntPower = curr_antpow_tmp;

            } catch (Exception exc) {
                // A failure is traced and the remaining assignments after the throwing one are
                // skipped; the finally still restores clamping.
                Program.TraceMessDateTime(TraceEventType.Warning, nameof(AntennaPresentationModel), nameof(TransformBetweenMeasurementUnits), "", exc.Message);
            } finally {
                this.SkipSanitization = false;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, nameof(AntennaPresentationModel), nameof(TransformBetweenMeasurementUnits), "");
        }

        public bool Validate()
        {
            // Both types are cleared first, so a skipped or passing check leaves no stale message
            // type.
            this.AntennaPowerMessageType = MessageTypeEnum.None;
            this.PortPowerMessageType = MessageTypeEnum.None;

            // Returns false only when skipped; otherwise it returns true even when a warning was
            // raised, so the result tells whether the checks ran, not whether the values are in
            // range.
            if (this.SkipSanitization) {
                return (false);
            }

            // A disabled antenna never gets a message.
            if (IsEnabled) {
                // These are the type's own dBm limits, not the possibly narrower range from
                // Get_MinMax_AntPow that the setters clamp to.
                double tmpAntennaPower    = this.AntennaType.MaxAntennaPower;
                double tmpAntennaPowerMin = this.AntennaType.MinAntennaPower;

                // Example: with type limits of 10 to 30 dBm, an antenna power of 32 dBm warns. On
                // the custom type, 28 dBm raises the information message instead, since only one
                // antenna message is kept.
                if (Def_AntPower_InDBm < tmpAntennaPowerMin || Def_AntPower_InDBm > tmpAntennaPower) {
                    AntennaPowerMessageType = MessageTypeEnum.Warning;
                    AntennaPowerMessage = string.Format(Resources.AntennaPowerOutOfRange, AntennaType.MinAntennaPower, tmpAntennaPower);
                }
                else if (this.AntennaType.TypeName == customAntennaType.TypeName && Def_AntPower_InDBm > 27.0) {
                    AntennaPowerMessageType = MessageTypeEnum.Information;
                    AntennaPowerMessage = Resources.AntennaPowerEtsiRegulations;
                }

                // Port power strictly between 0 and 7 dBm warns; exactly 0 or 7 does not. This
                // check runs whether or not an antenna message was raised.
                if (this.Def_PortPower_InDBm > 0.0 && this.Def_PortPower_InDBm < 7.0) {
                    PortPowerMessageType = MessageTypeEnum.Warning;
                    PortPowerMessage = string.Format(Resources.WarnLowPort);
                }
            }

            return true;
        }

        public void Set_Autosetup()
        {
            Program.TraceMessDateTime(TraceEventType.Start, nameof(AntennaPresentationModel), nameof(Set_Autosetup), "");

            // Only the antenna number is sent; the work is done by subscribers to
            // SetAutoSetupEvent.
            this.EventAggregator_obj.GetEvent<SetAutoSetupEvent>().Publish(this.AntNumber);

            Program.TraceMessDateTime(TraceEventType.Stop, nameof(AntennaPresentationModel), nameof(Set_Autosetup), "");

        }
        //  send new event to reader...
        public void Set_ReadCurrent() {
            Program.TraceMessDateTime(TraceEventType.Start, nameof(AntennaPresentationModel), nameof(Set_ReadCurrent), "");

            Program.TraceMessDateTime(TraceEventType.Verbose, nameof(AntennaPresentationModel), nameof(Set_ReadCurrent), "", "AntNumber: " + this.AntNumber.ToString(CultureInfo.CurrentCulture));

            // Curr_AntPower is not updated here; this only publishes the antenna number on
            // SetReadCurrentEvent.
            EventAggregator_obj.GetEvent<SetReadCurrentEvent>().Publish(this.AntNumber);

            Program.TraceMessDateTime(TraceEventType.Stop, nameof(AntennaPresentationModel), nameof(Set_ReadCurrent), "");
        }


        
        /// <summary>
        /// The range is the overlap of the global antenna limits in Constants and the selected
        /// type's limits, both in dBm, converted to mW when that is the display unit. Example:
        /// global limits of 5 to 36 and type limits of 10 to 30 give 10 to 30. The result comes
        /// back through the ref parameters, and the callers ignore the returned bool.
        /// </summary>
        private bool Get_MinMax_AntPow(ref double min_dbl, ref double max_dbl) {
	        bool 	rslt_ok  = false;
	        double 	min_tmp  = Math.Max(Constants.MinAntennaPower, this.AntennaType.MinAntennaPower);	//   7 dBm
	        double 	max_tmp  = Math.Min(Constants.MaxAntennaPower, this.AntennaType.MaxAntennaPower);	//  36 dBm

	        double 	min_val = (MeasUnit_en == PowerMeasurementUnitEnum.dBm) ? min_tmp : TConversion.ConvertToMW(min_tmp);
	        double 	max_val = (MeasUnit_en == PowerMeasurementUnitEnum.dBm) ? max_tmp : TConversion.ConvertToMW(max_tmp);

            min_dbl = min_val;
            max_dbl = max_val;
            return (rslt_ok);
        }

        /// <summary>
        /// Clamps to the range from Get_MinMax_AntPow in the display unit. Example: with a range of
        /// 10 to 30 dBm, 33 becomes 30, 8 becomes 10, and 20 passes unchanged.
        /// </summary>
        private double Sanitize_AntPow(double old_val) {
            double new_val = old_val;
            double min_val = 0;
            double max_val = 0;
	 
	        //  get antenna min and max...
            Get_MinMax_AntPow(ref min_val, ref max_val);
	
	        //  check and adjust boundaries...
	        if(old_val < min_val) {
		        new_val = min_val;
	        } else if(old_val > max_val) {
		        new_val = max_val;
	        }
            Program.TraceMessDateTime(TraceEventType.Verbose, nameof(AntennaPresentationModel), nameof(Sanitize_AntPow), "", "old: " + old_val.ToString(CultureInfo.CurrentCulture) + ", new: " + new_val.ToString(CultureInfo.CurrentCulture));
            return (new_val);
        }

        /// <summary>
        /// No port limits are stored; the port range is the antenna range run backwards through
        /// Calc_PortPower with the current gain, loss and polarization, so it moves whenever those
        /// change. A port value already stored is not reclamped when they change; only the next
        /// write of Def_PortPower is.
        /// </summary>
        private double Sanitize_PortPow(double old_val) {
            double  new_val = old_val;
            double  min_val = 0;
            double  max_val = 0;
	
            //  get antenna min and max...
            Get_MinMax_AntPow(ref min_val, ref max_val);

            //  get port min and max...
            double  port_min = this.Calc_PortPower(
                    min_val, this.Gain, this.Loss, this.SelectedPolarization.Value);
            double  port_max = this.Calc_PortPower(
                    max_val, this.Gain, this.Loss, this.SelectedPolarization.Value);
	        //  check and adjust boundaries...
	        if(old_val < port_min) {
		        new_val = port_min;
	        } else if(old_val > port_max) {
		        new_val = port_max;
	        }

            return (new_val);
        }

        #endregion Methods 
    }
}
