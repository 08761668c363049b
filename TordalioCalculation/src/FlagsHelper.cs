/*
 * Keeps twelve on/off calculation options as bool fields and converts them to and from one int
 * bitmask built from enFlags. Each stored option has a second property that reads and writes the
 * negation of the same field, so a caller can use whichever name fits, and setting one changes
 * both. The Flags getter ORs in one enFlags bit per true field. The setter overwrites all twelve
 * fields from a mask, so a cleared bit resets its option and a bit outside these twelve is ignored
 * and lost on the next read.
 */
namespace Tordalio
{
    public class FlagsHelper
    {
        /// <summary>
        /// These are the only stored state. All twelve default to false, so a new instance reads as
        /// SIUnits, PreselectType, GasTemperature, OverheatDisabled and the other inverse names,
        /// and Flags returns 0.
        /// </summary>
        private bool        imperialUnits;
        private bool        preselectPower;
        private bool        gasOverheat;
        private bool        overheatEnabled;
        private bool        liquidCooling;
        private bool        baseIsAverageTemp;
        private bool        twinCompressor;
        private bool        enhancedLimits;
        private bool        piEcoStar;
        private bool        withoutNormCalcualtion;
        private bool        oemDisabled;
        private bool        bimEnabled;

        /// <summary>
        /// Inverse view of imperialUnits: setting SIUnits to true stores false in imperialUnits, so
        /// SIUnits and ImperialUnits are never both true. Every negated property below works the
        /// same way through its partner.
        /// </summary>
        public bool         SIUnits
        {
            get { return !ImperialUnits; }
            set { ImperialUnits = !value;  }
        }
        public bool         ImperialUnits
        {
            get { return imperialUnits; }
            set { imperialUnits = value; }
        }
        public bool         PreselectType
        {
            get { return !PreselectPower; }
            set { PreselectPower = !value; }
        }
        public bool         PreselectPower
        {
            get { return preselectPower; }
            set { preselectPower = value; }
        }
        public bool         GasTemperature
        {
            get { return !GasOverheat; }
            set { GasOverheat = !value; }
        }
        public bool         GasOverheat
        {
            get { return gasOverheat; }
            set { gasOverheat = value; }
        }
        public bool         OverheatDisabled
        {
            get { return !OverheatEnabled; }
            set { OverheatEnabled = !value;  }
        }
        public bool         OverheatEnabled
        {
            get { return overheatEnabled; }
            set { overheatEnabled = value;  }
        }
        public bool         LiquidTemperature
        {
            get { return !LiquidCooling; }
            set { LiquidCooling = !value;  }
        }
        public bool         LiquidCooling
        {
            get { return liquidCooling; }
            set { liquidCooling = value;  }
        }
        public bool         BaseIsDewPoint
        {
            get { return !BaseIsAverageTemp; }
            set { BaseIsAverageTemp = !value; }
        }
        public bool         BaseIsAverageTemp
        {
            get { return baseIsAverageTemp; }
            set { baseIsAverageTemp = value; }
        }
        public bool         SingleCompressor
        {
            get { return !TwinCompressor; }
            set { TwinCompressor = !value;  }
        }
        public bool         TwinCompressor
        {
            get { return twinCompressor; }
            set { twinCompressor = value;  }
        }
        public bool         NormalLimits
        {
            get { return !EnhancedLimits; }
            set { EnhancedLimits = !value; }
        }
        public bool         EnhancedLimits
        {
            get { return enhancedLimits; }
            set { enhancedLimits = value; }
        }
        public bool         WithNormCalcualtion
        {
            get { return !WithoutNormCalcualtion; }
            set { WithoutNormCalcualtion = !value; }
        }
        public bool         WithoutNormCalcualtion
        {
            get { return withoutNormCalcualtion; }
            set { withoutNormCalcualtion = value; }
        }
        public bool         PiNormal
        {
            get { return !PiEcoStar; }
            set { PiEcoStar = !value; }
        }
        public bool         PiEcoStar
        {
            get { return piEcoStar; }
            set { piEcoStar = value; }
        }
        /// <summary>
        /// Here the stored field holds the disabled state and OemEnabled is the derived inverse, so
        /// the default false reads as OemEnabled true.
        /// </summary>
        public bool         OemDisabled
        {
            get { return oemDisabled; }
            set { oemDisabled = value;  }
        }
        public bool         OemEnabled
        {
            get { return !OemDisabled; }
            set { OemDisabled = !value;  }
        }
        public bool         BimDisbled
        {
            get { return !BimEnabled; }
            set { BimEnabled = !value; }
        }
        /// <summary>
        /// Unlike OEM, this pair stores the enabled state, so by default BimEnabled is false and
        /// BimDisbled is true.
        /// </summary>
        public bool         BimEnabled
        {
            get { return bimEnabled; }
            set { bimEnabled = value; }
        }


        /// <summary>
        /// Leaves every field false, which is the same state as FlagsHelper(0).
        /// </summary>
        public              FlagsHelper()
        {
        }
        /// <summary>
        /// Initialises all twelve options from a packed mask through the Flags setter, so passing a
        /// value read from another instance's Flags recreates the same options.
        /// </summary>
        public              FlagsHelper(int f)
        {
            Flags = f;
        }

        public int          Flags
        {
            get
            {
                // Starts empty and gains one bit per true field; twinCompressor is carried by
                // enFlags.TwinComp, whose name differs from the property. Example: with only
                // imperialUnits and twinCompressor true, the result is enFlags.ImperialUnits |
                // enFlags.TwinComp.
                enFlags     flags = 0;

                if (imperialUnits)          flags |= enFlags.ImperialUnits;
                if (preselectPower)         flags |= enFlags.PreselectPower;
                if (gasOverheat)            flags |= enFlags.GasOverheat;
                if (overheatEnabled)        flags |= enFlags.OverheatEnabled;
                if (liquidCooling)          flags |= enFlags.LiquidCooling;
                if (baseIsAverageTemp)      flags |= enFlags.BaseIsAverageTemp;
                if (twinCompressor)         flags |= enFlags.TwinComp;
                if (enhancedLimits)         flags |= enFlags.EnhancedLimits;
                if (withoutNormCalcualtion) flags |= enFlags.WithoutNormCalcualtion;
                if (piEcoStar)              flags |= enFlags.PiEcoStar;
                if (oemDisabled)            flags |= enFlags.OemDisabled;
                if (bimEnabled)             flags |= enFlags.BimEnabled;

                return (int)flags;
            }
            set
            {
                // Each field is set from whether its bit is present, not only raised when present,
                // so assigning Flags fully replaces earlier state; Flags = 0 returns every option
                // to its default, and bits not tested here are discarded.
                imperialUnits           = (value & (int)enFlags.ImperialUnits)          != 0;
                preselectPower          = (value & (int)enFlags.PreselectPower)         != 0;
                gasOverheat             = (value & (int)enFlags.GasOverheat)            != 0;
                overheatEnabled         = (value & (int)enFlags.OverheatEnabled)        != 0;
                liquidCooling           = (value & (int)enFlags.LiquidCooling)          != 0;
                baseIsAverageTemp       = (value & (int)enFlags.BaseIsAverageTemp)      != 0;
                twinCompressor          = (value & (int)enFlags.TwinComp)               != 0;
                enhancedLimits          = (value & (int)enFlags.EnhancedLimits)         != 0;
                withoutNormCalcualtion  = (value & (int)enFlags.WithoutNormCalcualtion) != 0;
                piEcoStar               = (value & (int)enFlags.PiEcoStar)              != 0;
                oemDisabled             = (value & (int)enFlags.OemDisabled)            != 0;
                bimEnabled              = (value & (int)enFlags.BimEnabled)             != 0;

            }
        }
    }
}
