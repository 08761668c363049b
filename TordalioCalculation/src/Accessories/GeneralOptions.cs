/*
 * Provides a general-options accessory that has no type selection of its own: its title comes from
 * a language token, and its option items come from the calculation for the current compressor
 * type. Option changes are written straight to Calculation.Input without recalculating. The
 * enabled flag also lives in Input and triggers Calculate when it changes. Calculate adds only
 * error -9001 when disabled, then combines the results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;


namespace Tordalio.Accessories
{
    public class GeneralOptions : AccessoryBase
    {
        public override string AccessoryType
        {
            get
            {
                return SelectedModule;
            }
        }

        public override bool Enabled
        {
            get
            {
                return Calculation.Input.GeneralOptionsEnabled;
            }
            set
            {
                if (Calculation.Input.GeneralOptionsEnabled != value)
                {
                    Calculation.Input.GeneralOptionsEnabled = value;
                    Calculate();
                    FireOnEnabledEvent();
                }
            }
        }

        public override string GetSelectedAccessoryType(int index)
        {
            // No selectable accessory type: the getter returns an empty string and the setter
            // ignores its arguments.
            return "";
        }

        public override void SetSelectedAccessoryType(int index, string type)
        {
        }

        public string SelectedModule
        {
            get
            {
                // Looked up from the database in the current language on every access.
                return DataBase.Token("modtitle_ACC_IQ", Calculation.Options.Lang);
            }
        }

        public Dictionary<string, string> GetTechDataTypes()
        {
            Dictionary<string, string> typelist = new Dictionary<string, string>();
            // A single fixed entry whose key and display text are the same.
            typelist.Add("CM-RC-01", "CM-RC-01");
            return typelist;
        }

        public string SelectedCompressor
        {
            get
            {
                return Calculation.Input.ComprType;
            }
        }

        public AccOptionsResultList GetOptionItems()
        {
            return Calculation.GetAccOptionsList(SelectedCompressor);
        }

        public Boolean OptionChanged(int partno, int newValue)
        {
            // Stores the value for the given part number without recalculating; returns false in
            // every case.
            Calculation.Input.SetGeneralAccessoryOption(partno, newValue);
            return false;
        }

        public Image CompressorImage
        {
            get
            {
                // Each access loads a new Image from a fixed file under the images directory; the
                // caller owns and must dispose it, and a missing file throws.
                return Image.FromFile(Path.Combine(GlobalOptions.PathToImagesDirectory, "products/4785-14_6G-40.jpg"));
            }
        }

        #region c'tor
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralOptions"/> class.
        /// </summary>
        public GeneralOptions() : base()
        {
        }
        #endregion

        #region Public Properties
        public override enAccKind Type
        {
            get
            {
                return enAccKind.ACC_GO;
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Initializes the specified calc.
        /// </summary>
        /// <param name="calc">The calc.</param>
        public override void Init(CalculationBase calc)
        {
            base.Init(calc);
            // Calculate runs here only if the input flag was false beforehand, since Enabled
            // recalculates only on change.
            this.Enabled = true;
        }

        /// <summary>
        /// Resets the selection to defaults.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
        }


        protected override void PrepareInputData()
        {
            base.PrepareInputData();
        }

        #endregion

        #region Calculate
        /// <summary>
        /// Calculates this instance.
        /// </summary>
        public override void Calculate()
        {
            base.Calculate();
                        
            if (Enabled == false)
            {
                // Disabled gives only error -9001; CombineResult runs either way.
                SetErrorAndHints(-9001, "", 0, 0, null, 0);
            }

            this.CombineResult();
        }
        #endregion
                
    }



}
