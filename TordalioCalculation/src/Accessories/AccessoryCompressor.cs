/*
 * Holds one compressor's accessory selection and the results of an accessory calculation for it.
 * The compressor is built with a name, a type and an AccessoryBase. Reading or writing the
 * selected accessory type is passed on to that AccessoryBase, with the compressor as the argument.
 * SelectedAccessory converts between that type key and its position in AccessoryTypes. A
 * calculation fills the error, hint, result and recommendation fields. ClearResult resets most of
 * them before the next run. AccessoryOption<T> pairs a display text with a typed value and a
 * selected flag, and AccessoryType holds a text alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tordalio.Accessories
{
    public class AccessoryCompressor
    {
        /// <summary>
        /// Required by SelectedAccessoryType: a null accessory makes both its getter and its setter
        /// throw a NullReferenceException.
        /// </summary>
        AccessoryBase accessory;
        public AccessoryBase Accessory
        {
            get { return accessory; }
            set { accessory = value; }
        }

        string compressorType = "";
        public string CompressorType
        {
            get { return compressorType; }
            set { compressorType = value; }
        }

        string compressorName = "";
        public string CompressorName
        {
            get { return compressorName; }
            set { compressorName = value; }
        }

        /// <summary>
        /// Index of the selected type key within AccessoryTypes. Example: with keys "A" and "B", a
        /// selected type of "B" reads as 1, while "C" or an empty list reads as 0. Writing 1 stores
        /// "B", and writing -1 or any index at or past Count stores the empty string as the type.
        /// </summary>
        public int SelectedAccessory
        {
            get
            {
                string ac = SelectedAccessoryType;
                int retVal = 0;
                // Stops at the first matching key, so if a key appears twice the lower index is
                // returned.
                for(int i=0;i<AccessoryTypes.Count;i++)
                {
                    if(AccessoryTypes[i].Key == ac)
                    {
                        retVal = i;
                        break;
                    }

                }
                return retVal;
            }
            set
            {
                string actype = "";
                if(value >=0 && value < AccessoryTypes.Count)
                {
                    actype = AccessoryTypes[value].Key;
                }
                SelectedAccessoryType = actype;
            }
        }


        public string SelectedAccessoryType
        {
            get
            {
                // The selection is not stored in this object; AccessoryBase keeps it per
                // compressor.
                return this.Accessory.GetSelectedAccessoryType(this);
            }
            set
            {
                this.Accessory.SetSelectedAccessoryType(this, value);
            }
        }

        public int CalculatedAccessoryIndex
        {
            get { return calculatedAccessoryIndex; }
            set { calculatedAccessoryIndex = value; }
        }
        /// <summary>
        /// Starts at -1, a value no list index can take.
        /// </summary>
        int calculatedAccessoryIndex = -1;

        bool configurationError = false;
        public bool ConfigurationError
        {
            get { return configurationError; }
            set { configurationError = value; }
        }

        /// <summary>
        /// Key/value pairs of the accessory types offered to this compressor; SelectedAccessory
        /// matches against Key only.
        /// </summary>
        List<KeyValuePair<string, string>> accessoryTypes = new List<KeyValuePair<string, string>>();

        public AccessoryCompressor(string name, string type, AccessoryBase acc)
        {
            compressorName = name;
            compressorType = type;
            accessory = acc;
        }

        #region Calculation
        object tag;

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public List<KeyValuePair<string, string>> AccessoryTypes
        {
            get { return accessoryTypes; }
            set { accessoryTypes = value; }
        }
        
        int comprNo;

        public int ComprNo
        {
            get { return comprNo; }
            set { comprNo = value; }
        }

        /// <summary>
        /// Starts at 1, unlike the other numeric fields, which start at 0.
        /// </summary>
        int cirlceNo = 1;

        public int CircleNo
        {
            get { return cirlceNo; }
            set { cirlceNo = value; }
        }

        int error;

        public int Error
        {
            get { return error; }
            set { error = value; }
        }

        string errorText = "";

        public string ErrorText
        {
            get { return errorText; }
            set { errorText = value; }
        }

        int hint1;

        public int Hint1
        {
            get { return hint1; }
            set { hint1 = value; }
        }
        int hint2;

        public int Hint2
        {
            get { return hint2; }
            set { hint2 = value; }
        }
        int hint3;

        public int Hint3
        {
            get { return hint3; }
            set { hint3 = value; }
        }
        List<string> hintText = new List<string>();

        public List<string> HintText
        {
            get { return hintText; }
        }

        List<AccResultList> result = new List<AccResultList>();

        public List<AccResultList> Result
        {
            get { return result; }
        }
        List<AccResultList> resultBuffer = new List<AccResultList>();

        public List<AccResultList> ResultBuffer
        {
            get { return resultBuffer; }
        }

        string recommText = "";

        public string RecommText
        {
            get { return recommText; }
            set { recommText = value; }
        }
        string recommType = "";

        public string RecommType
        {
            get { return recommType; }
            set { recommType = value; }
        }
        int recommOpPoint = 0;

        public int RecommOpPoint
        {
            get { return recommOpPoint; }
            set { recommOpPoint = value; }
        }

        int recommComprNo = 0;

        public int RecommComprNo
        {
            get { return recommComprNo; }
            set { recommComprNo = value; }
        }

        int recommCRStepNo = 0;

        public int RecommCRStepNo
        {
            get { return recommCRStepNo; }
            set { recommCRStepNo = value; }
        }
        #endregion
        /// <summary>
        /// Resets the result fields before a new calculation. Hint3, ResultBuffer, RecommType and
        /// ConfigurationError are not touched here, so they keep their values across calls.
        /// </summary>
        public void ClearResult()
        {
            this.error = 0;
            this.errorText = "";
            this.hint1 = 0;
            this.hint2 = 0;
            this.hintText.Clear();
            this.result.Clear();
            this.recommComprNo = 0;
            this.recommCRStepNo = 0;
            this.recommOpPoint = 0;
            this.recommText = "";
        }

    }

    /// <summary>
    /// A choice offered to the user: the display Text, the typed Value behind it, whether it is
    /// Selected, and an optional Unit.
    /// </summary>
    public class AccessoryOption<T>
    {
        string text = "";

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        T value;

        public T Value
        {
            get { return value; }
            set { this.value = value; }
        }
        bool selected;

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        string unit="";

        public AccessoryOption(string text, T value,bool selected)
        {
            this.text = text;
            this.value = value;
            this.selected = selected;
        }

        /// <summary>
        /// Returns Text, so anything that formats the option through ToString shows the label
        /// rather than the value.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
    }

    public class AccessoryType
    {
        string text = "";

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public AccessoryType(string text)
        {
            this.text = text;
        }    
    }

}
