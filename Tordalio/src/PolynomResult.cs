using System.Collections.Generic;

namespace Tordalio
{
    /// <summary>
    /// This class holds the result of a polynom calculation
    /// </summary>
    public class PolynomResult
    {
        /// <summary>
        /// Get or set the calculation error code
        /// </summary>
        public int Error { get; set; }
        
        /// <summary>
        /// Get or set the calculation error text
        /// </summary>
        public string ErrorText { get; set; }

        /// <summary>
        /// Stop criteria 
        /// </summary>
        public int Spec { get; set; }
        
        /// <summary>
        /// The minimum ambient temperature
        /// </summary>
        public double TOmin { get; set; }
        
        /// <summary>
        /// The maximum ambient temperature
        /// </summary>
        public double TOmax { get; set; }
        
        /// <summary>
        /// The minimum condensing temperature
        /// </summary>
        public double TCmin { get; set; }
        
        /// <summary>
        /// The maximum condensing temperature
        /// </summary>
        public double TCmax { get; set; }

        /// <summary>
        /// The four coefficient lists start empty and are filled independently. Their lengths are
        /// not tied together, so check Count before indexing any of them.
        /// </summary>
        private List<double> coefQ = new List<double>();
        private List<double> coefP = new List<double>();
        private List<double> coefM = new List<double>();
        private List<double> coefI = new List<double>();

        /// <summary>
        /// Cooling capacity coefficients
        /// </summary>
        public List<double> CoefQ {
            get { return coefQ; }
            set { coefQ = value; }
        }
        
        /// <summary>
        /// Power consumption coefficients
        /// </summary>
        public List<double> CoefP {
            get { return coefP; }
            set { coefP = value; }
        }
        
        /// <summary>
        /// Mass flow coefficients
        /// </summary>
        public List<double> CoefM {
            get { return coefM; }
            set { coefM = value; }
        }
        
        /// <summary>
        /// Electrical current coefficients
        /// </summary>
        public List<double> CoefI {
            get { return coefI; }
            set { coefI = value; }
        }
    }
}
