/*
 * Wraps the name-plate motor functions of TordalioDLL, one class per function, each deriving from
 * TordalioFunction. A constructor fills the Input record, mostly from a CalculationInput and
 * GlobalOptions. It sets the name-plate path, an edition code built from country and user group,
 * the compressor type, the power frequency and, where needed, the chosen motor's number, winding
 * design and voltage. Execute passes Input to the matching DLL function, replaces Output with the
 * returned record and copies its result code into error. The properties read or write single
 * fields of these records, casting stored ints to and from the enums.
 */
using System.Collections.Generic;
using BelraNex;

namespace Tordalio
{
    /// <summary>
    /// Standard motor of a compressor type at a power frequency (name plate data).
    /// </summary>
    public class BNP_Standard : TordalioFunction
    {
        /// <summary>
        /// Holds the request; the properties below read and write its fields, so changes take
        /// effect on the next Execute.
        /// </summary>
        public BNP_Standard_Input Input { get; set; } = new BNP_Standard_Input();
        /// <summary>
        /// Starts as an empty record, so output properties read before Execute return its defaults.
        /// </summary>
        public BNP_Standard_Output Output { get; set; } = new BNP_Standard_Output();

        /// <summary>
        /// Only the name-plate path is filled here; the caller sets frequency, type and edition
        /// through the properties before running.
        /// </summary>
        public BNP_Standard()
        {
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
        }

        /// <summary>
        /// The DLL record stores the frequency as an int; this property casts it to and from
        /// enPowerFrequence.
        /// </summary>
        public enPowerFrequence Input_Freq
        {
            get { return (enPowerFrequence)Input.i_Freq; }
            set { Input.i_Freq = (int)value; }
        }
        public string Input_Typ
        {
            get { return Input.i_Typ; }
            set { Input.i_Typ = value; }
        }
        /// <summary>
        /// Reads and writes the edition code i_CC, which the other classes fill from
        /// Converter.EditionDLL.
        /// </summary>
        public int input_Edition
        {
            get { return Input.i_CC; }
            set { Input.i_CC = value; }
        }

        public int Output_Number { get { return Output.o_Net; } }
        public int Output_OpVolt { get { return Output.o_OpVolt; } }
        public enMotorWindingType Output_Design { get { return (enMotorWindingType)Output.o_Design; } }

        protected override void Execute()
        {
            // The DLL returns a new Output record, replacing the previous one; error takes its
            // result code.
            Output = TordalioDLL.BNP_Standard(Input);
            error = Output.result;
        }
    }

    /// <summary>
    /// Motor of the calculation's type that matches the motor chosen for the previous type.
    /// </summary>
    public class BNP_Alt : TordalioFunction
    {
        public BNP_Alt_Input Input { get; set; } = new BNP_Alt_Input();
        public BNP_Alt_Output Output { get; set; } = new BNP_Alt_Output();

        /// <summary>
        /// Passes the previous type and the motor chosen for it (number, design and voltage)
        /// together with the current type and frequency.
        /// </summary>
        public BNP_Alt(CalculationInput input, GlobalOptions options)
        {
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Typ = input.ComprType;
            Input.i_Freq = (int)input.PowerFrequence;
            // LastComprType is the type whose motor is given in i_Net, i_Design and i_OpVolt.
            Input.i_LastTyp = input.LastComprType;
            Input.i_Net = input.MotorID;
            Input.i_Design = (int)input.MotorDesign;
            Input.i_OpVolt = input.MotorVoltage;
        }

        /// <summary>
        /// Results of the last Execute; before it runs, these are the defaults of the empty Output.
        /// </summary>
        public int AltMotorId { get { return Output.o_Net; } }
        public enMotorWindingType AltMotorDesign { get { return (enMotorWindingType)Output.o_Design; } }
        public int AltVoltage { get { return Output.o_OpVolt; } }

        protected override void Execute()
        {
            Output = TordalioDLL.BNP_Alt(Input);
            error = Output.result;
        }
    }

    /// <summary>
    /// Motor of the calculation's type for the voltage in Input.i_OpVolt.
    /// </summary>
    public class BNP_Motor : TordalioFunction
    {
        public BNP_Motor_Input Input { get; set; } = new BNP_Motor_Input();
        public BNP_Motor_Output Output { get; set; } = new BNP_Motor_Output();

        /// <summary>
        /// Unlike BNP_Alt and BNP_Sup, no motor number or design is passed; only type, frequency
        /// and the voltage in i_OpVolt go in.
        /// </summary>
        public BNP_Motor(CalculationInput input, GlobalOptions options)
        {
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Typ = input.ComprType;
            Input.i_Freq = (int)input.PowerFrequence;
            Input.i_OpVolt = input.MotorVoltage;
        }

        public enMotorWindingType Output_Design { get { return (enMotorWindingType)Output.o_Design; } }

        protected override void Execute()
        {
            Output = TordalioDLL.BNP_Motor(Input);
            error = Output.result;
        }
    }

    /// <summary>
    /// All motors of the calculation's type at its power frequency.
    /// </summary>
    public class BNP_Motors : TordalioFunction
    {
        public BNP_Motors_Input Input { get; set; } = new BNP_Motors_Input();
        public BNP_Motors_Output Output { get; set; } = new BNP_Motors_Output();

        public BNP_Motors(CalculationInput input, GlobalOptions options)
        {
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Typ = input.ComprType;
            Input.i_Freq = (int)input.PowerFrequence;
        }

        /// <summary>1-based index of the standard motor in Data.</summary>
        public int StandardMotorIndex { get { return Output.o_Standard; } }

        /// <summary>
        /// Builds a new list on every read, so callers get their own copy; a null o_Data gives an
        /// empty list rather than null.
        /// </summary>
        public IEnumerable<BNPMotorsData> Data
        {
            get
            {
                List<BNPMotorsData> list = new List<BNPMotorsData>();
                if (Output.o_Data != null)
                {
                    foreach (BNP_Motors_OutputData d in Output.o_Data)
                    {
                        BNPMotorsData dat = new BNPMotorsData();
                        dat.motorid = d.o_Net;
                        // o_Design is an int in the DLL record and becomes enMotorWindingType
                        // here.
                        dat.design = (enMotorWindingType)d.o_Design;
                        dat.opVolt = d.o_OpVolt;
                        dat.motorCode = d.o_MotorCode;
                        list.Add(dat);
                    }
                }
                return list;
            }
        }

        protected override void Execute()
        {
            Output = TordalioDLL.BNP_Motors(Input);
            error = Output.result;
        }
    }

    /// <summary>
    /// Motor code, voltage range and motor of a machine type, read from the name plate definition files.
    /// </summary>
    public class BNP_Sup : TordalioFunction
    {
        public BNP_Sup_Input Input { get; set; } = new BNP_Sup_Input();
        public BNP_Sup_Output Output { get; set; } = new BNP_Sup_Output();

        /// <summary>
        /// Fills the same fields as BNP_TechData; MachineType and DefinitionFile can then override
        /// the type and the path.
        /// </summary>
        public BNP_Sup(CalculationInput input, GlobalOptions options)
        {
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Typ = input.ComprType;
            Input.i_Freq = (int)input.PowerFrequence;
            Input.i_Net = input.MotorID;
            Input.i_Design = (int)input.MotorDesign;
            Input.i_OpVolt = input.MotorVoltage;
        }

        public string MachineType
        {
            get { return Input.i_Typ; }
            set { Input.i_Typ = value; }
        }
        /// <summary>
        /// This is the same field as the name-plate path set in the constructor, so a value set
        /// here replaces that path for the next Execute.
        /// </summary>
        public string DefinitionFile
        {
            get { return Input.i_NPath; }
            set { Input.i_NPath = value; }
        }

        /// <summary>
        /// Texts from the last Execute; before it runs, these are the defaults of the empty Output.
        /// </summary>
        public string MotorCode { get { return Output.o_MotorCode; } }
        public string VoltageRange { get { return Output.o_VR; } }
        public int OutMotorId { get { return Output.o_Net; } }
        public enMotorWindingType OutMotorDesign { get { return (enMotorWindingType)Output.o_Design; } }
        public int OutVoltage { get { return Output.o_OpVolt; } }

        protected override void Execute()
        {
            Output = TordalioDLL.BNP_Sup(Input);
            error = Output.result;
        }
    }

    /// <summary>
    /// Technical (electrical) data of a motor: working current as a number.
    /// </summary>
    public class BNP_TechData : TordalioFunction
    {
        public BNP_TechData_Input Input { get; set; } = new BNP_TechData_Input();
        public BNP_TechData_Output Output { get; set; } = new BNP_TechData_Output();

        /// <summary>
        /// Fills the full motor key (type, frequency, number, design and voltage); the properties
        /// below can change each part before Execute.
        /// </summary>
        public BNP_TechData(CalculationInput input, GlobalOptions options)
        {
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Typ = input.ComprType;
            Input.i_Freq = (int)input.PowerFrequence;
            Input.i_Net = input.MotorID;
            Input.i_Design = (int)input.MotorDesign;
            Input.i_OpVolt = input.MotorVoltage;
        }

        public string Input_Typ
        {
            get { return Input.i_Typ; }
            set { Input.i_Typ = value; }
        }
        public int input_Edition
        {
            get { return Input.i_CC; }
            set { Input.i_CC = value; }
        }
        public int Input_Number
        {
            get { return Input.i_Net; }
            set { Input.i_Net = value; }
        }
        public enMotorWindingType Input_Design
        {
            get { return (enMotorWindingType)Input.i_Design; }
            set { Input.i_Design = (int)value; }
        }
        public int Input_OpVolt
        {
            get { return Input.i_OpVolt; }
            set { Input.i_OpVolt = value; }
        }

        /// <summary>
        /// Unlike BNP_TechDataS, this class returns the working current as a float.
        /// </summary>
        public float Output_WC { get { return Output.o_WC; } }

        protected override void Execute()
        {
            Output = TordalioDLL.BNP_TechData(Input);
            error = Output.result;
        }
    }

    /// <summary>
    /// Technical (electrical) data of a motor as texts: voltage range and currents.
    /// </summary>
    public class BNP_TechDataS : TordalioFunction
    {
        public BNP_TechDataS_Input Input { get; set; } = new BNP_TechDataS_Input();
        public BNP_TechDataS_Output Output { get; set; } = new BNP_TechDataS_Output();

        /// <summary>
        /// Same inputs as BNP_TechData; only the DLL function and the output record differ.
        /// </summary>
        public BNP_TechDataS(CalculationInput input, GlobalOptions options)
        {
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Typ = input.ComprType;
            Input.i_Freq = (int)input.PowerFrequence;
            Input.i_Net = input.MotorID;
            Input.i_Design = (int)input.MotorDesign;
            Input.i_OpVolt = input.MotorVoltage;
        }

        public string Input_Typ
        {
            get { return Input.i_Typ; }
            set { Input.i_Typ = value; }
        }
        public int input_Edition
        {
            get { return Input.i_CC; }
            set { Input.i_CC = value; }
        }
        public int Input_Number
        {
            get { return Input.i_Net; }
            set { Input.i_Net = value; }
        }
        public enMotorWindingType Input_Design
        {
            get { return (enMotorWindingType)Input.i_Design; }
            set { Input.i_Design = (int)value; }
        }
        public int Input_OpVolt
        {
            get { return Input.i_OpVolt; }
            set { Input.i_OpVolt = value; }
        }

        /// <summary>
        /// All results are texts except Output_WR, which is an int.
        /// </summary>
        public string Output_VR { get { return Output.o_VR; } }
        public string Output_SCy { get { return Output.o_SCy; } }
        public string Output_SCyy { get { return Output.o_SCyy; } }
        public string Output_WC { get { return Output.o_WC; } }
        public string Output_MCC { get { return Output.o_MCC; } }
        public string Output_RLA14 { get { return Output.o_RLA14; } }
        public string Output_RLA15 { get { return Output.o_RLA15; } }
        public int Output_WR { get { return Output.o_WR; } }

        protected override void Execute()
        {
            Output = TordalioDLL.BNP_TechDataS(Input);
            error = Output.result;
        }
    }
}
