/*
 * Keeps one calculation object per module and unit system, creates each one the first time it is
 * requested, and tracks which of them is current. SetCurrentModule(enModulID, bool) picks the SI
 * or IP slot from user.Options.UnitSystem at call time, fills it through the matching Init method
 * and then refreshes the new object's UILogic. SetCurrentModule(CalculationBase) instead places a
 * supplied object into the slot and does not refresh UILogic. Every Init method passes the shared
 * user field to the constructor of each calculation it builds. Reset and UpdateCurrentCalculation
 * both clear currentCalculation first, which forces a fresh pass through SetCurrentModule so the
 * current module is kept while objects are rebuilt or the unit system is read again.
 */
namespace Tordalio
{
    /// <summary>
    /// This class manages and handles calculation for all modules.
    /// </summary>
    public class CalculationManager
    {
        #region fields

        /// <summary>
        /// Default module
        /// </summary>
        private const enModulID DefaultModule = enModulID.HHK;

        /// <summary>
        /// File names for the SI unit system, one per module and in the same order as the module
        /// fields; each is the lowercase module name followed by _si.defdata.
        /// </summary>
        private const string CS_DefDataSI = "cs_si.defdata";
        private const string ESC_DefDataSI = "esc_si.defdata";
        private const string HHK_DefDataSI = "hhk_si.defdata";
        private const string HS_DefDataSI = "hs_si.defdata";
        private const string LH_DefDataSI = "lh_si.defdata";
        private const string LSH_DefDataSI = "lsh_si.defdata";
        private const string OHF_DefDataSI = "ohf_si.defdata";
        private const string OHK_DefDataSI = "ohk_si.defdata";
        private const string OS_DefDataSI = "os_si.defdata";
        private const string SHK_DefDataSI = "shk_si.defdata";
        private const string WV_DefDataSI = "wv_si.defdata";
        private const string TORNEVAN_DefDataSI = "tornevan_si.defdata";
        private const string CO2_DefDataSI = "co2_si.defdata";

        /// <summary>
        /// IP counterparts of the SI names above; they differ only in the _ip suffix, so the two
        /// files of one module are told apart by unit system alone.
        /// </summary>
        private const string CS_DefDataIP = "cs_ip.defdata";
        private const string ESC_DefDataIP = "esc_ip.defdata";
        private const string HHK_DefDataIP = "hhk_ip.defdata";
        private const string HS_DefDataIP = "hs_ip.defdata";
        private const string LH_DefDataIP = "lh_ip.defdata";
        private const string LSH_DefDataIP = "lsh_ip.defdata";
        private const string OHF_DefDataIP = "ohf_ip.defdata";
        private const string OHK_DefDataIP = "ohk_ip.defdata";
        private const string OS_DefDataIP = "os_ip.defdata";
        private const string SHK_DefDataIP = "shk_ip.defdata";
        private const string WV_DefDataIP = "wv_ip.defdata";
        private const string TORNEVAN_DefDataIP = "tornevan_ip.defdata";
        private const string CO2_DefDataIP = "co2_ip.defdata";

        /// <summary>
        /// Title tokens, one per module, each built as modtitle_ followed by the module name
        /// exactly as it is spelled in enModulID.
        /// </summary>
        private const string TokenCS = "modtitle_CS";
        private const string TokenESC = "modtitle_ESC";
        private const string TokenHHK = "modtitle_HHK";
        private const string TokenHS = "modtitle_HS";
        private const string TokenLH = "modtitle_LH";
        private const string TokenLSH = "modtitle_LSH";
        private const string TokenOHF = "modtitle_OHF";
        private const string TokenOHK = "modtitle_OHK";
        private const string TokenOS = "modtitle_OS";
        private const string TokenSHK = "modtitle_SHK";
        private const string TokenWV = "modtitle_WV";
        private const string TokenTORNEVAN = "modtitle_TORNEVAN";
        private const string TokenCO2 = "modtitle_CO2";

        /// <summary>
        /// data to store option details (units, decimal characters, language, etc.)
        /// </summary>
        private UserData user;

        /// <summary>
        /// current calculation object
        /// </summary>
        private CalculationBase currentCalculation;

        /// <summary>
        /// SI-based calculation object for CS
        /// </summary>
        private CalculationCS siCS;

        /// <summary>
        /// SI-based calculation object for ESC
        /// </summary>
        private CalculationESC siESC;

        /// <summary>
        /// SI-based calculation object for HHK
        /// </summary>
        private CalculationHHK siHHK;

        /// <summary>
        /// SI-based calculation object for HS
        /// </summary>
        private CalculationHS siHS;

        /// <summary>
        /// SI-based calculation object for LH
        /// </summary>
        private CalculationLH siLH;

        /// <summary>
        /// SI-based calculation object for LSH
        /// </summary>
        private CalculationLSH siLSH;

        /// <summary>
        /// SI-based calculation object for OHF
        /// </summary>
        private CalculationOHF siOHF;

        /// <summary>
        /// SI-based calculation object for OHK
        /// </summary>
        private CalculationOHK siOHK;

        /// <summary>
        /// SI-based calculation object for OS
        /// </summary>
        private CalculationOS siOS;

        /// <summary>
        /// SI-based calculation object for SHK
        /// </summary>
        private CalculationSHK siSHK;

        /// <summary>
        /// SI-based calculation object for WV
        /// </summary>
        private CalculationWV siWV;

        /// <summary>
        /// SI-based calculation object for TORNEVAN
        /// </summary>
        private CalculationTORNEVAN siTORNEVAN;

        /// <summary>
        /// SI-based calculation object for CO2
        /// </summary>
        private CalculationCO2 siCO2;

        /// <summary>
        /// IP-based calculation object for CS
        /// </summary>
        private CalculationCS ipCS;

        /// <summary>
        /// IP-based calculation object for ESC
        /// </summary>
        private CalculationESC ipESC;

        /// <summary>
        /// IP-based calculation object for HHK
        /// </summary>
        private CalculationHHK ipHHK;

        /// <summary>
        /// IP-based calculation object for HS
        /// </summary>
        private CalculationHS ipHS;

        /// <summary>
        /// IP-based calculation object for LH
        /// </summary>
        private CalculationLH ipLH;

        /// <summary>
        /// IP-based calculation object for LSH
        /// </summary>
        private CalculationLSH ipLSH;

        /// <summary>
        /// IP-based calculation object for OHF
        /// </summary>
        private CalculationOHF ipOHF;

        /// <summary>
        /// IP-based calculation object for OHK
        /// </summary>
        private CalculationOHK ipOHK;

        /// <summary>
        /// IP-based calculation object for OS
        /// </summary>
        private CalculationOS ipOS;

        /// <summary>
        /// IP-based calculation object for SHK
        /// </summary>
        private CalculationSHK ipSHK;

        /// <summary>
        /// IP-based calculation object for WV
        /// </summary>
        private CalculationWV ipWV;

        /// <summary>
        /// IP-based calculation object for TORNEVAN
        /// </summary>
        private CalculationTORNEVAN ipTORNEVAN;

        /// <summary>
        /// IP-based calculation object for CO2
        /// </summary>
        private CalculationCO2 ipCO2;
        #endregion


        #region properties

        /// <summary>
        /// Gets or sets the user data object, which is used to store information about 
        /// selected language, unit system, decimal character, etc.
        /// </summary>
        public UserData User
        {
            get { return user; }
            set
            {
                // Stores the value as given, without the Clone call that the constructor makes.
                // Calculation objects already in the slots keep whatever they were given when they
                // were created. Only objects built afterwards, or objects passed to
                // SetCurrentModule(CalculationBase), receive the new value.
                user = value;
            }
        }

        /// <summary>
        /// Gets the current calculation object
        /// </summary>
        public CalculationBase CurrentCalculation
        {
            // Null after construction until Reset or a successful SetCurrentModule. When it is not
            // null, it is the same object held in one of the si or ip slots.
            get { return currentCalculation; }
        }

        /// <summary>
        /// Gets the UI logic object of the current calculation object
        /// </summary>
        public UILogicBase UILogic
        {
            // Reads through currentCalculation without a null check, so it throws
            // NullReferenceException while no module is current. SetCurrentModule reads it only
            // after a successful switch.
            get { return currentCalculation.UILogic; }
        }
        #endregion

        #region methods
        
        /// <summary>
        /// Throws away every cached calculation object and rebuilds only the one for the current
        /// module, or for DefaultModule when none is current.
        /// </summary>
        public void Reset()
        {
            // A freshly constructed manager has no current calculation, so Reset on it selects
            // HHK.
            enModulID inheritedModule = CalculationManager.DefaultModule;

            if(currentCalculation != null)
                inheritedModule = currentCalculation.InheritedModule;
            
            // Clearing currentCalculation makes SetCurrentModule take its switching branch even
            // though inheritedModule equals the module that was just current.
            currentCalculation = null;
            // All 13 SI slots and all 13 IP slots are cleared. The unit system that is not in use
            // therefore also gets new objects the next time it is selected.
            siCS = null;
            siESC = null;
            siHHK  = null;
            siHS  = null;
            siLH = null;
            siLSH = null;
            siOHF = null;
            siOHK  = null;
            siOS  = null;
            siSHK = null;
            siWV  = null;
            siTORNEVAN  = null;
            siCO2  = null;

            ipCS = null;
            ipESC = null;
            ipHHK  = null;
            ipHS  = null;
            ipLH = null;
            ipLSH = null;
            ipOHF = null;
            ipOHK  = null;
            ipOS  = null;
            ipSHK = null;
            ipWV  = null;
            ipTORNEVAN  = null;
            ipCO2  = null;

            // Example: an IP LH object is current. Reset nulls everything, then
            // SetCurrentModule(LH) reads UnitSystem, calls InitLH_IP(false), finds ipLH null,
            // builds a new CalculationLH and calls UILogic.UpdateAll(false). The unit system used
            // is the one in force at this moment, which may differ from the one the old object was
            // built under.
            SetCurrentModule(inheritedModule);
        }
        
        /// <summary>
        /// Keeps the result of user.Clone() rather than the object passed in, so a null argument
        /// fails at the Clone call. No module is selected here, so CurrentCalculation stays null
        /// and UILogic cannot be used until Reset or SetCurrentModule runs.
        /// </summary>
        public CalculationManager(UserData user)
        {
            this.user = user.Clone();
        }

        /// <summary>
        /// Each Init method lazily fills one slot. It builds a new object from the shared user only
        /// when the slot is empty or reset is true, stores it, and returns the slot. Repeated calls
        /// with reset false therefore return the same instance.
        /// </summary>
        private CalculationBase InitCS_SI(bool reset)
        {
            if (siCS == null || reset == true)
            {
                siCS = new CalculationCS(user);
            }
            return siCS;
        }
        /// <summary>
        /// The IP variant constructs the same CalculationCS type with the same user. The unit
        /// system only decides which slot holds the object, so an SI object and an IP object for
        /// one module exist side by side.
        /// </summary>
        private CalculationBase InitCS_IP(bool reset)
        {
            if (ipCS == null || reset == true)
            {
                ipCS = new CalculationCS(user);
            }
            return ipCS;
        }

        private CalculationBase InitESC_SI(bool reset)
        {
            if (siESC == null || reset == true)
            {
                siESC = new CalculationESC(user);
            }
            return siESC;
        }
        private CalculationBase InitESC_IP(bool reset)
        {
            if (ipESC == null || reset == true)
            {
                ipESC = new CalculationESC(user);
            }
            return ipESC;
        }

        private CalculationBase InitHHK_SI(bool reset)
        {
            if (siHHK == null || reset == true)
            {
                siHHK = new CalculationHHK(user);
            }
            return siHHK;
        }
        private CalculationBase InitHHK_IP(bool reset)
        {
            if (ipHHK == null || reset == true)
            {
                ipHHK = new CalculationHHK(user);
            }
            return ipHHK;
        }

        private CalculationBase InitHS_SI(bool reset)
        {
            if (siHS == null || reset == true)
            {
                siHS = new CalculationHS(user);
            }
            return siHS;
        }
        private CalculationBase InitHS_IP(bool reset)
        {
            if (ipHS == null || reset == true)
            {
                ipHS = new CalculationHS(user);
            }
            return ipHS;
        }

        private CalculationBase InitLH_SI(bool reset)
        {
            if (siLH == null || reset == true)
            {
                siLH = new CalculationLH(user);
            }
            return siLH;
        }
        private CalculationBase InitLH_IP(bool reset)
        {
            if (ipLH == null || reset == true)
            {
                ipLH = new CalculationLH(user);
            }
            return ipLH;
        }

        private CalculationBase InitLSH_SI(bool reset)
        {
            if (siLSH == null || reset == true)
            {
                siLSH = new CalculationLSH(user);
            }
            return siLSH;
        }
        private CalculationBase InitLSH_IP(bool reset)
        {
            if (ipLSH == null || reset == true)
            {
                ipLSH = new CalculationLSH(user);
            }
            return ipLSH;
        }

        private CalculationBase InitOHF_SI(bool reset)
        {
            if (siOHF == null || reset == true)
            {
                siOHF = new CalculationOHF(user);
            }
            return siOHF;
        }
        private CalculationBase InitOHF_IP(bool reset)
        {
            if (ipOHF == null || reset == true)
            {
                ipOHF = new CalculationOHF(user);
            }
            return ipOHF;
        }

        private CalculationBase InitOHK_SI(bool reset)
        {
            if (siOHK == null || reset == true)
            {
                siOHK = new CalculationOHK(user);
            }
            return siOHK;
        }
        private CalculationBase InitOHK_IP(bool reset)
        {
            if (ipOHK == null || reset == true)
            {
                ipOHK = new CalculationOHK(user);
            }
            return ipOHK;
        }

        private CalculationBase InitOS_SI(bool reset)
        {
            if (siOS == null || reset == true)
            {
                siOS = new CalculationOS(user);
            }
            return siOS;
        }
        private CalculationBase InitOS_IP(bool reset)
        {
            if (ipOS == null || reset == true)
            {
                ipOS = new CalculationOS(user);
            }
            return ipOS;
        }

        private CalculationBase InitSHK_SI(bool reset)
        {
            if (siSHK == null || reset == true)
            {
                siSHK = new CalculationSHK(user);
            }
            return siSHK;
        }
        private CalculationBase InitSHK_IP(bool reset)
        {
            if (ipSHK == null || reset == true)
            {
                ipSHK = new CalculationSHK(user);
            }
            return ipSHK;
        }

        private CalculationBase InitWV_SI(bool reset)
        {
            if (siWV == null || reset == true)
            {
                siWV = new CalculationWV(user);
            }
            return siWV;
        }
        private CalculationBase InitWV_IP(bool reset)
        {
            if (ipWV == null || reset == true)
            {
                ipWV = new CalculationWV(user);
            }
            return ipWV;
        }

        /// <summary>
        /// Unlike the other Init methods, this one takes reset by reference and writes it back, so
        /// SetCurrentModule learns whether an object was actually created. Example: the first
        /// selection with reset false finds siTORNEVAN null, builds it and turns reset to true,
        /// which leads to UpdateAll(true). A later selection with the slot already filled leaves
        /// reset false and leads to UpdateAll(false).
        /// </summary>
        private CalculationBase InitTORNEVAN_SI(ref bool reset)
        {
            if (siTORNEVAN == null || reset == true)
            {
                siTORNEVAN = new CalculationTORNEVAN(user);
                // When reset was already true the value does not change. After the call, true
                // therefore means exactly that a new object now sits in the slot.
                reset = true;   // to prevent wrong UILogic update
            }
            return siTORNEVAN;
        }
        /// <summary>
        /// Same write-back as the SI variant, acting on the IP slot.
        /// </summary>
        private CalculationBase InitTORNEVAN_IP(ref bool reset)
        {
            if (ipTORNEVAN == null || reset == true)
            {
                ipTORNEVAN = new CalculationTORNEVAN(user);
                reset = true;   // to prevent wrong UILogic update
            }
            return ipTORNEVAN;
        }

        /// <summary>
        /// CO2 takes reset by value like the other modules, so creating its object does not change
        /// the flag that SetCurrentModule passes on to UpdateAll.
        /// </summary>
        private CalculationBase InitCO2_SI(bool reset)
        {
            if (siCO2 == null || reset == true)
            {
                siCO2 = new CalculationCO2(user);
            }
            return siCO2;
        }
        private CalculationBase InitCO2_IP(bool reset)
        {
            if (ipCO2 == null || reset == true)
            {
                ipCO2 = new CalculationCO2(user);
            }
            return ipCO2;
        }
        
        /// <summary>
        /// Sets the current calculation to the one given by the module ID parameter. 
        /// By default, a new calculation object will only be created if none exists yet 
        /// for the module and unit system. By setting the reset parameter to true, a new object will 
        /// be created every time the method is invoked.
        /// 
        /// To access the current calculation object for proceeding, the <b>CurrentCalculation</b>
        /// property can be used.
        /// </summary>
        /// <param name="module">enModulID enumerator</param>
        /// <param name="reset">Indicates if a new calculation object is to be created</param>
        /// <returns>false if the module is not supported, otherwise true</returns>
        public bool SetCurrentModule(enModulID module, bool reset = false)
        {
            // Stays true for every module listed in the switch and for calls that skip the switch
            // entirely. A true result can therefore also mean that the module was already current,
            // not only that it changed.
            bool newModuleSet = true;

            // Switching is skipped when the requested module is already current and reset is
            // false. In that case UnitSystem is not read again, so a changed unit system alone
            // does not swap the SI and IP objects; UpdateCurrentCalculation clears
            // currentCalculation to force that swap.
            if (reset == true || currentCalculation == null || currentCalculation.InheritedModule != module)
            {
                switch (module)
                {
                    // CS
                    case enModulID.CS:
                        // Only the chosen branch of the conditional runs, so the slot of the other
                        // unit system is neither created nor touched. Any UnitSystem value other
                        // than SI selects IP.
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitCS_SI(reset) : InitCS_IP(reset);
                        break;

                    // ESC
                    case enModulID.ESC:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitESC_SI(reset) : InitESC_IP(reset);
                        break;

                    // HHK
                    case enModulID.HHK:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitHHK_SI(reset) : InitHHK_IP(reset);
                        break;

                    // HS
                    case enModulID.HS:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitHS_SI(reset) : InitHS_IP(reset);
                        break;

                    // LH
                    case enModulID.LH:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitLH_SI(reset) : InitLH_IP(reset);
                        break;

                    // LSH
                    case enModulID.LSH:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitLSH_SI(reset) : InitLSH_IP(reset);
                        break;

                    // OHF
                    case enModulID.OHF:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitOHF_SI(reset) : InitOHF_IP(reset);
                        break;

                    // OHK
                    case enModulID.OHK:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitOHK_SI(reset) : InitOHK_IP(reset);
                        break;

                    // OS
                    case enModulID.OS:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitOS_SI(reset) : InitOS_IP(reset);
                        break;

                    // SHK
                    case enModulID.SHK:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitSHK_SI(reset) : InitSHK_IP(reset);
                        break;

                    // WV
                    case enModulID.WV:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitWV_SI(reset) : InitWV_IP(reset);
                        break;

                    // TORNEVAN
                    case enModulID.TORNEVAN:
                        // reset is passed by reference here, so after this line it tells whether a
                        // new TORNEVAN object was created. That value, not the caller's, reaches
                        // UpdateAll below.
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitTORNEVAN_SI(ref reset) : InitTORNEVAN_IP(ref reset);
                        break;

                    // CO2
                    case enModulID.CO2:
                        currentCalculation = (user.Options.UnitSystem == enUnitSystem.SI) ?
                                    InitCO2_SI(reset) : InitCO2_IP(reset);
                        break;


                    // A module without a case leaves currentCalculation and every slot unchanged,
                    // skips the UI update and makes the method return false.
                    default:
                        newModuleSet = false;
                        break;
                }

                // Runs after currentCalculation has been assigned, so UILogic here belongs to the
                // new object. reset is forwarded as received, except in the TORNEVAN case above.
                if (newModuleSet == true)
                    UILogic.UpdateAll(reset);
            }
            return newModuleSet;
        }

        /// <summary>
        /// Updates the current calculation for its module.
        /// </summary>
        /// <param name="reset">Indicates if the current calculation object is resetted or not.</param>
        public void UpdateCurrentCalculation(bool reset = false)
        {
            // Reads the module before clearing the field, so it throws when no calculation is
            // current.
            enModulID module = currentCalculation.InheritedModule;
            // Clearing forces SetCurrentModule into its switching branch even with reset false, so
            // the slot is chosen again from the current UnitSystem. Example: WV is current and
            // UnitSystem changes from SI to IP; this call returns ipWV, building it if the slot is
            // empty, and runs UILogic.UpdateAll(false) on it, while siWV stays cached.
            currentCalculation = null;
            // If the module has no case in the switch, SetCurrentModule returns false and
            // currentCalculation stays null; the return value is not checked here.
            this.SetCurrentModule(module, reset);
        }

        /// <summary>
        /// Sets the current calculation to the given parameter and stores it as the
        /// calculation object of its module for the current <b>UnitSystem</b>.
        /// </summary>
        /// <param name="calc">computation configuraration wth specific unit system settings</param>
        public void SetCurrentModule(CalculationBase calc)
        {
            // Assigns the manager's User to calc before storing it, whatever user calc was created
            // with. This happens before the switch, so it takes effect even when the module has no
            // case.
            calc.User = User;
            // The slot is chosen from calc.InheritedModule and each case casts calc to that
            // module's type. An object whose InheritedModule does not match its runtime type
            // therefore raises InvalidCastException.
            enModulID module = calc.InheritedModule;
            // Modules without a case leave currentCalculation and every slot unchanged, and no
            // default branch reports this to the caller.
            switch (module)
            {
                // The nested assignment stores calc in the SI or IP slot for the current
                // UnitSystem and yields it, so the slot and currentCalculation refer to the same
                // object. Any object cached in that slot before is replaced. Unlike the other
                // overload, no UILogic.UpdateAll call follows.
                case enModulID.CS:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siCS = (CalculationCS)calc : ipCS = (CalculationCS)calc;
                    break;


                case enModulID.ESC:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siESC = (CalculationESC)calc : ipESC = (CalculationESC)calc;
                    break;


                case enModulID.HHK:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siHHK = (CalculationHHK)calc : ipHHK = (CalculationHHK)calc;
                    break;


                case enModulID.HS:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siHS = (CalculationHS)calc : ipHS = (CalculationHS)calc;
                    break;


                case enModulID.LH:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siLH = (CalculationLH)calc : ipLH = (CalculationLH)calc;
                    break;


                case enModulID.LSH:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siLSH = (CalculationLSH)calc : ipLSH = (CalculationLSH)calc;
                    break;


                case enModulID.OHF:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siOHF = (CalculationOHF)calc : ipOHF = (CalculationOHF)calc;
                    break;


                case enModulID.OHK:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siOHK = (CalculationOHK)calc : ipOHK = (CalculationOHK)calc;
                    break;


                case enModulID.OS:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siOS = (CalculationOS)calc : ipOS = (CalculationOS)calc;
                    break;


                case enModulID.SHK:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siSHK = (CalculationSHK)calc : ipSHK = (CalculationSHK)calc;
                    break;


                case enModulID.WV:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siWV = (CalculationWV)calc : ipWV = (CalculationWV)calc;
                    break;


                // TORNEVAN is stored like every other module here. This overload has no reset
                // flag, so the write-back done by its Init methods plays no part.
                case enModulID.TORNEVAN:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siTORNEVAN = (CalculationTORNEVAN)calc : ipTORNEVAN = (CalculationTORNEVAN)calc;
                    break;


                case enModulID.CO2:
                    currentCalculation = (this.user.Options.UnitSystem == enUnitSystem.SI) ?
                                        siCO2 = (CalculationCO2)calc : ipCO2 = (CalculationCO2)calc;
                    break;
            }
        }
        #endregion

    }
}
