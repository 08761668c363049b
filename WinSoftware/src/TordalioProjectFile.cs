/*
 * Bundles a calculation's module, input and global options into one serializable object for saving
 * or sending the calculation input. The constructor reads all three from a calculation base, and
 * the setters let callers replace them afterwards.
 */
using System;

namespace WinSoftware
{
    /// <summary>
    /// wird serialisiert zum speichern des Berechnungseingangs und zum versenden
    /// </summary>
    [Serializable]
    public class TordalioProjectFile
    {
        private int format;
        private Tordalio.enModulID module;
        private Tordalio.CalculationInput input;
        private Tordalio.GlobalOptions options;

        public int Format
        {
            get { return format; }
        }

        public Tordalio.enModulID Module
        {
            get { return module; }
            set { module = value; }
        }

        public Tordalio.CalculationInput Input
        {
            get { return input; }
            set { input = value; }
        }

        public Tordalio.GlobalOptions Options
        {
            get { return options; }
            set { options = value; }
        }

        public TordalioProjectFile(Tordalio.CalculationBase calculation)
        {
            module = calculation.InheritedModule;
            input = calculation.Input;
            // Options are taken from the calculation's user, so the project stores that user's
            // settings together with the input.
            options = calculation.User.Options;
        }
    }
}
