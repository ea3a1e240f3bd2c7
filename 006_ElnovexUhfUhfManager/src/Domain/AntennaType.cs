/*
 * Holds one antenna type's radio properties for data binding and raises PropertyChanged whenever a
 * property is set to a different value. The second constructor fills it from a
 * Configuration.AntennaType through the property setters, so loaded values get the same trimming
 * and tracing as later edits. The TypeName setter also splits a short key off a trailing colon
 * suffix into country_key, which is kept beside the trimmed name. isCustom and country_key are
 * public fields, so writing them directly raises no notification.
 */
using Elnovex.Uhf.Driver.Parameters.Normal;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Elnovex.Uhf.UhfManager.Domain
{
    public class AntennaType : INotifyPropertyChanged
    {
        private string typeName;
        /// <summary>
        /// Copied from the configuration entry by the second constructor; writing it never raises
        /// PropertyChanged.
        /// </summary>
        public Boolean isCustom;
        /// <summary>
        /// Written only by the TypeName setter; it is null on a default-constructed instance until
        /// TypeName is first set.
        /// </summary>
        public string country_key;
        private double gain;
        private PolarizationEnum polarization;
        private double minAntennaPower;
        private double maxAntennaPower;
        private double defaultAntennaPower;
        private double beamwidth;

        public AntennaType()
        {
        }

        /// <summary>
        /// Values go through the setters, but no handler can be attached yet, so no one receives
        /// events here. The Min/Max setters still write verbose trace entries, except for a zero
        /// power, which equals the initial field value and returns early.
        /// </summary>
        public AntennaType(Configuration.AntennaType antennaType)
        {
            TypeName = antennaType.Name;
            Gain = antennaType.Gain;
            Polarization = antennaType.Polarization;
            MinAntennaPower = antennaType.MinPower;
            MaxAntennaPower = antennaType.MaxPower;
            DefaultAntennaPower = antennaType.DefaultPower;
            Beamwidth = antennaType.Beamwidth;
            isCustom = antennaType.isCustom;
        }

        #region IMPLEMENTATION OF INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public String TypeName
        {
            get { return typeName; }
            // The name is cut at its last colon and the two characters after it become the key, so
            // "Foo:D3X" gives name "Foo" and key "D3". With fewer than two characters after the
            // colon, Substring throws after cut is already assigned: "Foo:D" gives name "Foo", an
            // empty key and a warning trace. A null value makes LastIndexOf throw, so cut stays
            // null.
            set
            {
                var name = value;
                var cut = value;
                var key = "";
                try
                {
                    // Fixing the lost debug date at receive antenna type from driver in
                    // format like EAD Tagmaster:D3
                    var p=name.LastIndexOf(":");
                    if (p > -1)
                    {
                        cut    = name.Substring(0, p);
                        key    = name.Substring(p + 1, 2);
                    } 
                    
                }
                catch (Exception e)
                {
                    SyriLin.Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "AntennaType", "TypeName", "", e.Message});
                }

                // Only a change of the trimmed name is stored, so "Foo:D3" followed by "Foo:E1"
                // keeps key "D3" and raises nothing.
                if (cut == typeName)
                    return;
                typeName = cut;
                country_key = key;
                RaisePropertyChanged("TypeName");
            }
        }

        public double Gain
        {
            get { return gain; }
            set
            {
                // Exact double comparison; NaN never equals the stored value, so assigning NaN
                // raises the event on every assignment.
                if (value == gain)
                    return;
                gain = value;
                RaisePropertyChanged("Gain");
            }
        }

        public PolarizationEnum Polarization
        {
            get { return polarization; }
            set
            {
                if (value == polarization)
                    return;
                polarization = value;
                RaisePropertyChanged("Polarization");
            }
        }

        public double MinAntennaPower
        {
            get { return minAntennaPower; }
            set
            {
                double val = value;
                if (val == minAntennaPower)
                    return;
                // Only values that differ from the stored one reach the verbose trace, so repeated
                // assignments of the same power are not logged.
                SyriLin.Program.TraceMessDateTime(TraceEventType.Verbose, new string[] { "AntennaType", "MinAntennaPower", "", val.ToString() });
                minAntennaPower = val;
                RaisePropertyChanged("MinAntennaPower");
            }
        }

        public double MaxAntennaPower
        {
            get { return maxAntennaPower; }
            set
            {
                double val = value;
                if (val == maxAntennaPower)
                    return;
                SyriLin.Program.TraceMessDateTime(TraceEventType.Verbose, new string[] { "AntennaType", "MaxAntennaPower", "", val.ToString() });
                maxAntennaPower = val;
                RaisePropertyChanged("MaxAntennaPower");
            }
        }

        public double DefaultAntennaPower
        {
            get { return defaultAntennaPower; }
            set
            {
                if (value == defaultAntennaPower)
                    return;
                defaultAntennaPower = value;
                RaisePropertyChanged("DefaultAntennaPower");
            }
        }

        public double Beamwidth
        {
            get { return beamwidth; }
            set
            {
                if (value == beamwidth)
                    return;
                beamwidth = value;
                RaisePropertyChanged("Beamwidth");
            }
        }

        #region Implementation of INotifyPropertyChanged

        private void RaisePropertyChanged(string propertyName)
        {
            // Handlers run synchronously on whichever thread calls the setter.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
