/*
 * Bundles a module ID, calculation input and global options into one serializable object, built
 * either from given parts or from an existing calculation.
 */
using System;

namespace Tordalio
{
    [Serializable]
    public class TordalioProjectFile
    {
        int format;
        public int Format
        {
            get
            {
                return format;
            }
        }
        public enModulID Module { get; set; }
        public CalculationInput Input { get; set; }
        public GlobalOptions Options { get; set; }

        public TordalioProjectFile(enModulID module, CalculationInput input, GlobalOptions options)
        {
            Module = module;
            Input = input;
            Options = options;
        }

        /// <summary>
        /// Reads the options through calculation.User, so both calculation and its User must be
        /// non-null or this constructor throws.
        /// </summary>
        public TordalioProjectFile(CalculationBase calculation)
        {
            Module = calculation.InheritedModule;
            Input = calculation.Input;
            Options = calculation.User.Options;
        }
    }
}
