/*
 * Holds one antenna's settings, with its power kept in two mirrored units: an integer count of
 * quarter dBm and a decimal dBm. Setting either power property updates the other, and the equality
 * test at the top of each setter ends the mutual calls. Active state, gain and loss are plain
 * stored properties.
 */
using System;
using System.ComponentModel;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public class SingleAntennaSettingsPresentationModel : INotifyPropertyChanged
    {
        private int antennaPowerInQuarterDBm;
        private decimal antennaPowerInDBm;

        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual bool IsActive { get; set; }

        public virtual int AntennaPowerInQuarterDBm
        {
            get
            {
                return antennaPowerInQuarterDBm;
            }

            set
            {
                // This guard stops the setter ping-pong: setting 10 stores 10 and sets dBm to 2.5,
                // whose setter computes Round(10) = 10 and returns here.
                if (value == this.antennaPowerInQuarterDBm)
                {
                    return;
                }

                this.antennaPowerInQuarterDBm = value;

                this.AntennaPowerInDBm = (decimal)value / (decimal)4.0;
            }
        }

        public virtual decimal AntennaPowerInDBm
        {
            get
            {
                return antennaPowerInDBm;
            }

            set
            {
                if (value == this.antennaPowerInDBm)
                {
                    return;
                }

                this.antennaPowerInDBm = value;

                // Decimal Math.Round rounds halves to even. Setting 2.625 gives Round(10.5) = 10;
                // if the quarter value was not already 10, that sets dBm back to 2.5. Otherwise
                // 2.625 stays stored.
                this.AntennaPowerInQuarterDBm = Convert.ToInt32(Math.Round(value * (decimal)4.0));
            }
        }

        public virtual decimal Gain { get; set; }

        public virtual decimal Loss { get; set; }
    }
}
