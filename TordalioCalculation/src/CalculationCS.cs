/*
 * Adapts the shared calculation base to the CS compressor module. It sets CS defaults in Input and
 * reacts to input change events by resetting dependent settings and refreshing edits and lists. It
 * also builds the option lists, check boxes and edit ranges that a user interface reads.
 * CalculateSingle runs a CS_Design calculation on the current Input and Options, turns its two
 * output sets into OpPointResult entries in Output.CalcResList, and then builds the preset list
 * and result matrix from those entries. Several list, check and edit methods write their chosen
 * value back into Input, so the order of calls changes the state that later calls read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tordalio
{
  /// <summary>
  /// CS-specific calculation: the base class supplies Input, Options and Output and the generic
  /// list, edit and matrix helpers, and this class overrides the hooks that differ for the CS
  /// module.
  /// </summary>
  public class CalculationCS : CalculationBase {
    /// <summary>
    /// Calls the base defaults first so that every value set below overrides the generic one.
    /// </summary>
    protected override void InitInputData() {
      base.InitInputData();
      Input.ModulID = enModulID.CS;
      Input.Refrigerant = enRef.R404A;
      Input.BaseTemp = enBaseTemp.VDI;
      // With Flags_PreselCapa set, the capacity of 300 drives preselection, and
      // HasSteplessCapacityControl, GetCapacityRegulationList and GetInclOldCheck treat the
      // compressor type as not yet fixed.
      Input.Flags_PreselCapa = true;
      Input.Capacity = 300;
      Input.Temp0 = 0;
      Input.TempCond = 50;
      Input.LiqTempMode = enLiqTempMode.LiquidTemp;
      // A liquid temperature of 0 goes with LiquidTemp mode, which input_LiqTempModeChanged also
      // enforces.
      Input.TempLiquid = 0;
      Input.SucTempMode = enSucTempMode.SuctionTemp;
      Input.TempSuction = 10;
      Input.TempUsefSuperh = 0;
      Input.MotorID = 100; //used motor 100% (50/60Hz)
      Input.FCType = enFCType.NoFC;
      Input.Series = enSeries.All;
      Input.OpMode = enOpMode.Standard;
    }

    /// <summary>
    /// Base handlers are wired first; the handlers below then run in addition to them whenever the
    /// matching Input property raises its change event.
    /// </summary>
    protected override void RegisterInputEvents() {
      base.RegisterInputEvents();
      Input.Flags_PreselCapaChanged += new EventHandler(Input_Flags_PreselCapaChanged);
      Input.SeriesChanged += new EventHandler(Input_SeriesChanged);
      Input.RefrigerantChanged += new EventHandler(Input_RefrigerantChanged);
      Input.Flags_UsefulSuperheatChanged += new EventHandler(Input_Flags_UsefulSuperheatChanged);
      Input.LiqTempModeChanged += new EventHandler(input_LiqTempModeChanged);
      Input.OpModeChanged += new EventHandler(Input_OpModeChanged);
      Input.Temp0Changed += new EventHandler(Input_Temp0Changed);
      Input.CapRegChanged += new EventHandler(Input_CapRegChanged);
      Input.NumbOfCompr1Changed += new EventHandler(Input_NumbOfCompr1Changed);
      Input.NumbOfCompr2Changed += new EventHandler(Input_NumbOfCompr2Changed);
      Input.ModePARChanged += new EventHandler(Input_ModePARChanged);
      Input.ModeEERChanged += new EventHandler(Input_ModeEERChanged);
      Input.CalcMethodChanged += new EventHandler(Input_CalcMethodChanged);
      Input.Flags_IPUnitsChanged += new EventHandler(Input_Flags_IPUnitsChanged);
      Input.SubcMethodChanged += new EventHandler(Input_SubcMethodChanged);
      Input.UsageTypeChanged += new EventHandler(Input_UsageTypeChanged);
    }

    /// <summary>
    /// A change of usage type changes the default capacity (GetCapacityEdit_CapaSI/IP) and the
    /// condensing temperature difference choices, so those edits are rebuilt.
    /// </summary>
    private void Input_UsageTypeChanged(object sender, EventArgs e) {
      GetTempDiffCondModeList();
      GetTempDiffCondEdit();
      GetCapacityEdit();
    }

    /// <summary>
    /// Keeps SubcMethod and OpMode paired: Standard subcooling goes with the HSCS_ECO mode and any
    /// other method with Standard mode. Input_OpModeChanged applies the same pairing in the other
    /// direction.
    /// </summary>
    private void Input_SubcMethodChanged(object sender, EventArgs e) {
      if (Input.SubcMethod == enSubcMethod.Standard) {
        Input.OpMode = enOpMode.HSCS_ECO;
      } else {
        Input.OpMode = enOpMode.Standard;
      }
    }

    /// <summary>
    /// Switching unit systems is handled the same way as a change of calculation method.
    /// </summary>
    private void Input_Flags_IPUnitsChanged(object sender, EventArgs e) {
      Input_CalcMethodChanged(sender, e);
    }

    private void Input_CalcMethodChanged(object sender, EventArgs e) {
    }

    /// <summary>
    /// Entering or leaving PAR mode resets operating mode and subcooling to their plain values and
    /// sets one compressor in circuit 1 and none in circuit 2. The circle compressor list is
    /// rebuilt only when PAR mode is now on. The lists and edits that depend on these settings are
    /// refreshed afterwards.
    /// </summary>
    private void Input_ModePARChanged(object sender, EventArgs e) {
      Input.OpMode = enOpMode.Standard;
      Input.SubcMethod = enSubcMethod.DTsc;
      Input.SetNumbOfCompr(1, 1);
      Input.SetNumbOfCompr(2, 0);
      if (Input.ModePAR) {
        GetCircleComprList();
      }

      GetSubcMethodList();
      GetLiqTempModeList();
      GetTempLiquidEdit();
      GetTempSuctionEdit();
    }

    /// <summary>
    /// EER mode changes capacity defaults (800/600 or 3000/2300 instead of 300/1000), liquid
    /// temperature offsets and the usage type list, so each of those is refreshed after resetting
    /// mode and subcooling.
    /// </summary>
    private void Input_ModeEERChanged(object sender, EventArgs e) {
      Input.OpMode = enOpMode.Standard;
      Input.SubcMethod = enSubcMethod.DTsc;

      GetCapacityEdit();
      GetSubcMethodList();
      GetLiqTempModeList();
      GetTempLiquidEdit();
      GetTempSuctionEdit();
      GetTempDiffCondModeList();
      GetTempDiffCondEdit();
      GetUsageTypeList();
    }

    private void Input_NumbOfCompr1Changed(object sender, EventArgs e) {
    }

    private void Input_NumbOfCompr2Changed(object sender, EventArgs e) {
    }

    /// <summary>
    /// LimitTrigger_CapReg mirrors the capacity regulation value each time it changes.
    /// </summary>
    private void Input_CapRegChanged(object sender, EventArgs e) {
      Input.LimitTrigger_CapReg = Input.CapReg;
    }

    /// <summary>
    /// A new series can change whether expanded limits are allowed, so that check is rebuilt first.
    /// </summary>
    private void Input_SeriesChanged(object sender, EventArgs e) {
      GetExpandedLimitsCheck();
      // Frequency converter settings are kept only for CSVH and CSVW; every other series gets NoFC
      // and all converter values set to 0.
      if (Input.Series != enSeries.CS_CSVH & Input.Series != enSeries.CS_CSVW) {
        Input.FCType = enFCType.NoFC;
        Input.FCMaxVoltage = 0;
        Input.FCMotorFrequence = 0;
        Input.FCPowerFrequence = 0;
        Input.FCVoltage = 0;
      }
      // CSHP gets its own suction temperature default, 36 in SI units and 20 otherwise.
      if (Input.Series == enSeries.CS_CSHP) {
        Input.TempSuction = (Options.UnitSystem == enUnitSystem.SI ? 36 : 20);
      }
      // GetUsageTypeList runs with reset true here, so the usage type falls back to the series
      // default: ChillerWC for CSW, ChillerAC for the rest.
      GetUsageTypeList();
    }

    /// <summary>
    /// Economizer availability is re-evaluated, which may force OpMode back to Standard.
    /// </summary>
    private void Input_Temp0Changed(object sender, EventArgs e) {
      GetEconomizerCheck();
    }

    /// <summary>
    /// HSCS_ECO needs subcooled liquid mode and Standard subcooling. Any other mode is normalised
    /// to Standard with DTsc subcooling.
    /// </summary>
    private void Input_OpModeChanged(object sender, EventArgs e) {
      if (Input.OpMode == enOpMode.HSCS_ECO) {
        Input.LiqTempSubcMode = enLiqTempSubcMode.LiquidSubcSC;
        Input.SubcMethod = enSubcMethod.Standard;
      } else {
        Input.OpMode = enOpMode.Standard;
        Input.SubcMethod = enSubcMethod.DTsc;
      }
    }

    private void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e) {
    }

    /// <summary>
    /// Expanded limits depend on the refrigerant (forced off for CSW with R404A, forced on for R125
    /// and R143a), so the check is rebuilt.
    /// </summary>
    private void Input_RefrigerantChanged(object sender, EventArgs e) {
      GetExpandedLimitsCheck();
    }

    private void Input_Flags_PreselCapaChanged(object sender, EventArgs e) {
    }

    /// <summary>
    /// Only LiquidTemp mode clears the entered liquid temperature; other modes keep the value.
    /// </summary>
    private void input_LiqTempModeChanged(object sender, EventArgs e) {
      if (Input.LiqTempMode == enLiqTempMode.LiquidTemp) {
        Input.TempLiquid = 0;//liqtemp will be calculated by cs module (temp0-usefsupheah)
      }
    }

    /// <summary>
    /// Adds the water cooled condenser on top of the accessories the base creates.
    /// </summary>
    protected override void CreateAccessories() {
      base.CreateAccessories();
      CreateWaterCooledCondenser();
    }


    /// <summary>
    /// ModulID is set again after the base constructor so that the instance is tagged as CS
    /// whatever the base did with Input.
    /// </summary>
    public CalculationCS(UserData user = null)
        : base(user) {
      Input.ModulID = enModulID.CS;
    }
    #region member functions
    public override enModulID InheritedModule {
      get {
        return enModulID.CS;
      }
    }
    /// <summary>
    /// Runs one design calculation and fills Output. Output is cleared first, so results from a
    /// previous run never mix with this one.
    /// </summary>
    public override void CalculateSingle() {
      Output.Clear();
      // User group and subcooler options are copied into Input flags before CS_Design is built,
      // because CS_Design receives Input and Options when it is constructed.
      Input.Flags_BIM = (Options.UserGroup == enUserGroup.TORDALIO_User);
      Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM_Customer_User);
      Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;
      CS_Design cs = new CS_Design(Input, Options);
      int res = 0;
      string resTxt = "";
      try {
        // A negative return value means failure; zero and positive values are treated as success.
        res = cs.Invoke();
        if (res < 0) {
          // The error text is the language token "Err_" plus the positive error number, then the
          // calculator's own text if any, then the number in brackets. For example, -12 gives
          // token Err_12, then ": " and the detail, then " [12]".
          resTxt = DataBase.Token("Err_" + (res * -1).ToString(), Options.Lang);

          if (cs.ErrorText != "") resTxt += ": " + cs.ErrorText;
          resTxt += " [" + (res * -1).ToString() + "]";
        }
      } catch (Exception ex) {
        res = -999986;
        resTxt = "Internal Error [" + ex.Message + "]";
      }
      GetPresetList();    //wird von GetFatalErrorResult benoetigt (for PMax)
      // Preset list and user history are written before the error check, so they exist for failed
      // runs as well.
      WriteUserHistory(enLoggingEvents.Calculate);
      if (res < 0) {
        Output.FatalErrorNr = res;
        Output.FatalErrorTxt = resTxt;
        // Without capacity preselection, a failed run still gets a two-row matrix whose single
        // cells link to the neighbours of the current type in ComprList.
        if (!Input.Flags_PreselCapa) {
          Output.ResMatrix.Mx.Clear();
          var lst = new List<ResultMatrixCell>();
          ResultMatrixCell c = new ResultMatrixCell();
          c.Text1 = "";
          c.Style = "";

          if (Input.ComprList.Count > 0) {
            // The first row links to the next list entry. If ComprType is not in the list,
            // FindIndex gives -1 and the link points to the first entry. If it is the last entry,
            // the cell stays empty.
            int idx = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
            if (idx < Input.ComprList.Count - 1) {
              c = new ResultMatrixCell();
              c.Special = "TYPVORG_GR";
              c.Link = Input.ComprList[idx + 1];
            }
          }
          lst.Add(c);
          Output.ResMatrix.Mx.Add(lst);
          lst = new List<ResultMatrixCell>();
          c = new ResultMatrixCell();
          c.Text1 = "";
          c.Style = "";
          if (Input.ComprList.Count > 0) {
            // The second row links to the previous entry; for a type at index 0 or not found (-1)
            // the cell stays empty.
            int idx = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
            if (idx > 0) {
              c = new ResultMatrixCell();
              c.Special = "TYPVORG_KL";
              c.Link = Input.ComprList[idx - 1];
            }
          }
          lst.Add(c);
          Output.ResMatrix.Mx.Add(lst);
        }
        return;
      }
      // A blank or whitespace type name in the first output set means no result was produced for
      // it, and no entry is added.
      if (cs.Outputs1.Output_T.Trim() != "") {
        OpPointResult res1 = new OpPointResult();

        // With a frequency converter, the CR output is shown as a frequency. Math.Round rounds
        // halves to even, so 49.6 gives 50 and 50.5 gives 50. Without a converter, the step is the
        // selected regulation percentage, for example "75%".
        res1.CRStepNo = 1;//if FC nothing is shown
        if ( Input.FCType!=enFCType.NoFC) {
          res1.CRStep = ResDbl(cs.Outputs1.Output_CR, enUnits.None, true);
          res1.FCFrequence =(int)Math.Round(cs.Outputs1.Output_CR);
        } else {
          res1.CRStep = Input.CapReg.ToString() + "%";
        }
        res1.ComprType = cs.Outputs1.Output_T.Trim();
        res1.OpMode = OpModeFromDLL(cs.Outputs1.Output_OP, res1.ComprType);
        res1.Capacity = cs.Outputs1.Output_Q;
        res1.CapacityMin = cs.Outputs1.Output_Qmin;
        res1.CapacityMax = cs.Outputs1.Output_Qmax;
        res1.CapacityEvap = cs.Outputs1.Output_QU;
        res1.CapacityStnd = cs.Outputs1.Output_QN;
        res1.CapacityCond = cs.Outputs1.Output_QC;
        res1.CapacityCondH = cs.Outputs1.Output_QH;
        res1.PowerConsum = cs.Outputs1.Output_P;
        res1.CurrentConsum = cs.Outputs1.Output_I;
        res1.CosinusPhi = cs.Outputs1.Output_COS;
        res1.COP = cs.Outputs1.Output_E;
        res1.COPStnd = cs.Outputs1.Output_EN;
        res1.DisplaceVol = cs.Outputs1.Output_VG;
        res1.MassFlow = cs.Outputs1.Output_M;
        res1.MassFlowECO = cs.Outputs1.Output_ME;
        // The low pressure mass flow is the total minus the economizer flow, for example 1.2 - 0.3
        // = 0.9.
        res1.MassFlowLow = res1.MassFlow - res1.MassFlowECO;
        res1.CapacitySubc = cs.Outputs1.Output_QS;
        res1.TempECO = cs.Outputs1.Output_TE;
        res1.PressECO = cs.Outputs1.Output_PE;
        res1.TempLiquid = cs.Outputs1.Output_TL;
        res1.TempHotGas = cs.Outputs1.Output_TH;
        res1.CapacityAddc = cs.Outputs1.Output_QA;
        res1.OilVolFlow = cs.Outputs1.Output_VOL;
        res1.OilCoolOutlTemp = cs.Outputs1.Output_TOL;
        res1.LiqInjectTemp = cs.Outputs1.Output_TJ;
        res1.LiqInjectPress = cs.Outputs1.Output_PJ;

        // GetMotorData must run first because it supplies MotorCode for the combined type name,
        // which becomes the type name, a dash and the motor code.
        GetMotorData(res1);
        res1.ComprTypeMC = res1.ComprType + "-" + res1.MotorCode;

        res1.ComprTypeInt = Converter.InternalComprName(res1.ComprType, "CS");
        // Only the first result updates Input.ComprType, which later drives the stepless control,
        // the economizer check, the icons and the neighbour links of a failed run.
        Input.ComprType = res1.ComprTypeInt;

        // Both result entries carry the hints of both output sets plus Hint3, and GetHintTxt then
        // turns them into text in the current language.
        res1.Hint1 = cs.Outputs1.Output_Hint;
        res1.Hint2 = cs.Outputs2.Output_Hint;
        res1.Hint3 = cs.Hint3;
        res1.GetHintTxt(Options.Lang);

        // GetNormen reads Output.FatalErrorNr and Input flags, so it has to run after the error
        // handling above.
        res1.NormTxt = GetNormen();

        string ct = res1.ComprType;
        ComprDataResult dat = new ComprDataResult();
        GetComprData(ct);

        // Both results are numbered as operating point 1, circuit 1, compressor 1 and capacity
        // step 1.
        res1.OppointNo = 1;
        res1.CircleNo = 1;
        res1.ComprNo = 1;
        res1.CapStepNo = 1;
        Output.CalcResList.Add(res1);
      }
      // The second output set is mapped the same way as the first, but it does not change
      // Input.ComprType.
      if (cs.Outputs2.Output_T.Trim() != "") {
        OpPointResult res2 = new OpPointResult();
        res2.CRStepNo = 1;
        if (Input.FCType != enFCType.NoFC) {
          res2.CRStep = ResDbl(cs.Outputs2.Output_CR, enUnits.None, true);
          res2.FCFrequence = (int)Math.Round(cs.Outputs2.Output_CR);
        } else {
          res2.CRStep = Input.CapReg.ToString() + "%";
        }
        res2.ComprType = cs.Outputs2.Output_T.Trim();
        res2.OpMode = OpModeFromDLL(cs.Outputs2.Output_OP, res2.ComprType);
        res2.Capacity = cs.Outputs2.Output_Q;
        res2.CapacityMin = cs.Outputs2.Output_Qmin;
        res2.CapacityMax = cs.Outputs2.Output_Qmax;
        res2.CapacityEvap = cs.Outputs2.Output_QU;
        res2.CapacityStnd = cs.Outputs2.Output_QN;
        res2.CapacityCond = cs.Outputs2.Output_QC;
        res2.CapacityCondH = cs.Outputs2.Output_QH;
        res2.PowerConsum = cs.Outputs2.Output_P;
        res2.CurrentConsum = cs.Outputs2.Output_I;
        res2.CosinusPhi = cs.Outputs2.Output_COS;
        res2.COP = cs.Outputs2.Output_E;
        res2.COPStnd = cs.Outputs2.Output_EN;
        res2.DisplaceVol = cs.Outputs2.Output_VG;
        res2.MassFlow = cs.Outputs2.Output_M;
        res2.MassFlowECO = cs.Outputs2.Output_ME;
        res2.MassFlowLow = res2.MassFlow - res2.MassFlowECO;
        res2.CapacitySubc = cs.Outputs2.Output_QS;
        res2.TempECO = cs.Outputs2.Output_TE;
        res2.PressECO = cs.Outputs2.Output_PE;
        res2.TempLiquid = cs.Outputs2.Output_TL;
        res2.TempHotGas = cs.Outputs2.Output_TH;
        res2.CapacityAddc = cs.Outputs2.Output_QA;
        res2.OilVolFlow = cs.Outputs2.Output_VOL;
        res2.OilCoolOutlTemp = cs.Outputs2.Output_TOL;
        res2.LiqInjectTemp = cs.Outputs2.Output_TJ;
        res2.LiqInjectPress = cs.Outputs2.Output_PJ;

        GetMotorData(res2);
        res2.ComprTypeMC = res2.ComprType + "-" + res2.MotorCode;

        res2.ComprTypeInt = Converter.InternalComprName(res2.ComprType, "CS");

        res2.Hint1 = cs.Outputs1.Output_Hint;
        res2.Hint2 = cs.Outputs2.Output_Hint;
        res2.Hint3 = cs.Hint3;
        res2.GetHintTxt(Options.Lang);


        res2.NormTxt = GetNormen();

        string ct = res2.ComprType;
        ComprDataResult dat = new ComprDataResult();
        GetComprData(ct);

        res2.OppointNo = 1;
        res2.CircleNo = 1;
        res2.ComprNo = 1;
        res2.CapStepNo = 1;
        Output.CalcResList.Add(res2);
      }

      // A successful run clears any earlier non-fatal error state before the matrix is built from
      // CalcResList.
      Output.NonFatalError = false;
      Output.NonFatalErrorTxt.Clear();
      GetResultMatrix();
    }
    /// <summary>
    /// Runs the same calculation for one capacity table cell and returns a single result instead of
    /// filling Output. A failed call, a thrown exception or a blank type name is reported only
    /// through ErrorNr. Motor data, hints and standards text are not filled here.
    /// </summary>
    public override OpPointResult CalculateCapTab_myres() {
      OpPointResult res = new OpPointResult();

      CS_Design cs = new CS_Design(Input, Options);
      int ret;
      try {
        ret = cs.Invoke();
      } catch (Exception) {
        ret = -999984;
      }
      if (ret < 0) {
        res.ErrorNr = ret;
      } else
        if (cs.Outputs1.Output_T.Trim() != "") {
          if (Input.FCType != enFCType.NoFC) {
            res.CRStep = ResDbl(cs.Outputs1.Output_CR, enUnits.None, true);
          } else {
            res.CRStep = Input.CapReg.ToString() + "%";
          }
          res.ComprType = cs.Outputs1.Output_T.Trim();
          res.OpMode = OpModeFromDLL(cs.Outputs1.Output_OP, res.ComprType);
          res.Capacity = cs.Outputs1.Output_Q;
          res.CapacityMin = cs.Outputs1.Output_Qmin;
          res.CapacityMax = cs.Outputs1.Output_Qmax;
          res.CapacityEvap = cs.Outputs1.Output_QU;
          res.CapacityStnd = cs.Outputs1.Output_QN;
          res.CapacityCond = cs.Outputs1.Output_QC;
          res.CapacityCondH = cs.Outputs1.Output_QH;
          res.PowerConsum = cs.Outputs1.Output_P;
          res.CurrentConsum = cs.Outputs1.Output_I;
          res.CosinusPhi = cs.Outputs1.Output_COS;
          res.COP = cs.Outputs1.Output_E;
          res.COPStnd = cs.Outputs1.Output_EN;
          res.DisplaceVol = cs.Outputs1.Output_VG;
          res.MassFlow = cs.Outputs1.Output_M;
          res.MassFlowECO = cs.Outputs1.Output_ME;
          res.MassFlowLow = res.MassFlow - res.MassFlowECO;
          res.CapacitySubc = cs.Outputs1.Output_QS;
          res.TempECO = cs.Outputs1.Output_TE;
          res.PressECO = cs.Outputs1.Output_PE;
          res.TempLiquid = cs.Outputs1.Output_TL;
          res.TempHotGas = cs.Outputs1.Output_TH;
          res.CapacityAddc = cs.Outputs1.Output_QA;
          res.OilVolFlow = cs.Outputs1.Output_VOL;
          res.OilCoolOutlTemp = cs.Outputs1.Output_TOL;
          res.LiqInjectTemp = cs.Outputs1.Output_TJ;
          res.LiqInjectPress = cs.Outputs1.Output_PJ;
        } else {
          res.ErrorNr = -999951;
        }
      return res;
    }
    /// <summary>
    /// Returns at most one standards line, and none after a fatal error or in EER mode. The token
    /// depends on the unit system (SI or IP) and on whether the operating mode is Standard, which
    /// gives four cases.
    /// </summary>
    public override List<string> GetNormen() {
      List<string> norm = new List<string>();

      if (Output.FatalErrorNr == 0 && !Input.ModeEER) {
        if (!Input.Flags_IPUnits) {
          if (Input.OpMode == enOpMode.Standard) {
            norm.Add(DataBase.Token("FCS_Norm1SI", Options.Lang));
          } else {
            norm.Add(DataBase.Token("HSOS_NormECO", Options.Lang));
          }
        } else {
          if (Input.OpMode == enOpMode.Standard) {
            norm.Add(DataBase.Token("FESC_NormUSorb", Options.Lang));
          } else {
            norm.Add(DataBase.Token("FCS_Norm1US", Options.Lang));
          }
        }
      }
      return norm;
    }
    /// <summary>
    /// Rebuilds the legend and value lists from empty. The calls here set which presets are
    /// requested and in which order.
    /// </summary>
    public override void GetPresetList() {
      Output.PresetLegend = new List<string>();
      Output.PresetValues = new List<string>();
      GetPresetList_Fill("LEIST");
      GetPresetList_Fill("REF");
      GetPresetList_Fill("BEZTEMP");
      if (Input.ModeEER) {
        GetPresetList_Fill("CALCMETH");
        GetPresetList_Fill("USAGETYPE");
      }
      // Evaporating and condensing temperatures are requested only outside the capacity table view
      // and only when neither PAR nor EER mode is on.
      if (Input.CurrTabView != enTabView.CapTab && !(Input.ModePAR || Input.ModeEER)) {
        GetPresetList_Fill("TEMP0");
        if (Input.ModeEER) {
          if (Input.UsageType == enUsageType.ChillerAC) {
            GetPresetList_Fill("TEMPAMB");
          } else {
            GetPresetList_Fill("TEMPAQU");
          }
        } else {
          GetPresetList_Fill("TEMPC");
        }
      }
      if (Input.ModeEER) {
        GetPresetList_Fill("WGHT_OP");
      }
      GetPresetList_Fill("TEMPL");
      GetPresetList_Fill("TEMPS");
      GetPresetList_Fill("TEMPN");
      GetPresetList_Fill("OPMODE");
      GetPresetList_Fill("PWRSUPL");
      // The regulation step is requested without a converter outside EER mode. Otherwise the
      // frequency is requested, but only in the capacity table view.
      if (Input.FCType == enFCType.NoFC && !Input.ModeEER) {
        GetPresetList_Fill("CR");
      } else {
        if(Input.CurrTabView==enTabView.CapTab) {
          GetPresetList_Fill("FU");
        }
      }
      GetPresetList_Fill("ADDCOOL");
      if (Input.ModeEER) {
        GetPresetList_Fill("DTCOND");
      }
      // Subcooling difference appears only for non-Standard operating modes.
      if (Input.OpMode != enOpMode.Standard) {
        GetPresetList_Fill("DTSUBC");
      }
    }
    /// <summary>
    /// Rebuilds the result matrix from empty: the head comes first, then rows chosen by mode,
    /// series, converter and user group, then logo and overview last.
    /// </summary>
    public override void GetResultMatrix() {
      Output.ResMatrix.Mx.Clear();
      GetResultMatrix_Head();
      if (Input.ModeEER) {
        GetResultMatrix_Row("PAR_runtime");
        GetResultMatrix_Row("GLOB_LeistRegl");
        GetResultMatrix_Row("GLOB_TTc");
      }
      GetResultMatrix_Row("GLOB_KLeis");
      if (!Input.ModeEER) {
        GetResultMatrix_Row("GLOB_KLeisN");
      }
      GetResultMatrix_Row("GLOB_VdpfL");
      if (Input.ModeEER) {
        GetResultMatrix_Row("GLOB_QC2");
      }
      if (Input.ModePAR) {
        GetResultMatrix_Row("PAR_outPct");
      }
      GetResultMatrix_Row("GLOB_LAufn");
      GetResultMatrix_Row("GLOB_Strom");
      if (Options.UserGroup == enUserGroup.TORDALIO_User && Input.FCType == enFCType.NoFC) {
        GetResultMatrix_Row("GLOB_cosPhi");
      }
      if (!Input.ModeEER) {
        GetResultMatrix_Row("GLOB_SpannBer");
      }
      // Only one condenser capacity row is shown: with heat loss or without.
      if (Options.CalcWithHeatLoss) {
        GetResultMatrix_Row("GLOB_QH2");
      } else {
        GetResultMatrix_Row("GLOB_QC2");
      }
      GetResultMatrix_Row("GLOB_LZ");
      if (!Input.ModeEER) {
        GetResultMatrix_Row("GLOB_LZN");
      } else {
        GetResultMatrix_Row("PAR_EER");
      }
      GetResultMatrix_Row("GLOB_MassN");
      GetResultMatrix_Row("GLOB_MassH");
      if (Input.FCType != enFCType.NoFC) {
        GetResultMatrix_Row("CSVH_KLeistMin");
        GetResultMatrix_Row("CSVH_KLeistMax");
      }
      GetResultMatrix_Row("GLOB_Betr");
      if (Input.OpMode == enOpMode.Standard) {
        GetResultMatrix_Row("HSOS_TL");
      } else {
        GetResultMatrix_Row("HSOS_TLsc");
      }
      if (Input.OpMode != enOpMode.Standard) {
        GetResultMatrix_Row("HSOS_ECOMass");
        GetResultMatrix_Row("HSOS_SubcLeist");
        GetResultMatrix_Row("HSOS_ECOTemp");
        GetResultMatrix_Row("HSOS_MDrk");
      }
      // The non-short-circuit | still gives a plain OR here: the row is added for CSH or CSVH.
      if (Input.Series == enSeries.CS_CSH | Input.Series == enSeries.CS_CSVH) {
        GetResultMatrix_Row("HSOS_ZKVol");
        if (Input.CoolingMethod == enAdditionalCooling.DefaultCooling) {
          GetResultMatrix_Row("GLOB_CoolingMethod");
        }
      }
      // Additional cooling rows are added once if any result in CalcResList has a positive
      // additional capacity. Thermosiphon shows temperature and oil rows; every other cooling
      // method shows capacity, pressure and temperature rows.
      bool setp = false;
      foreach (OpPointResult OpRes in Output.CalcResList) {
        if(OpRes.CapacityAddc>0) { 
          setp = true;
        }
      }
      if(setp) { 
        if (Input.CoolingMethod == enAdditionalCooling.Thermosiphon) {
          GetResultMatrix_Row("HSOS_ZKTemp");
          GetResultMatrix_Row("GLOB_OlkL");
        } else {
          GetResultMatrix_Row("HSOS_ZKLeist");
          GetResultMatrix_Row("HSOS_FEDruck");
          GetResultMatrix_Row("HSOS_FETemp");
        }
      }

      GetResultMatrix_Row("GLOB_HGTemp");
      GetResultMatrix_Logo();
      GetResultMatrix_Ovw();
    }
    /// <summary>
    /// Lists the refrigerants allowed for the current series. CSHP offers only R134a; the other
    /// series share R404A, R407F, R455A, R448A and R449A and add more for CSH and CSW.
    /// </summary>
    public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false) {
      GetRefrigerantsListResult res = new GetRefrigerantsListResult();
      int idx = -1, idx_NewItem = -1;
      res.ErrorCode = 0;
      res.ErrorText = "";
      res.WarningAutoChange = false;

      if (Input.Series == enSeries.CS_CSHP) {
        GetRefrigerantsList_Fill(res, enRef.R134a, ref idx);
        // idx_NewItem takes the index right after the fill call, so the default is the refrigerant
        // just added: R134a for CSHP.
        idx_NewItem = idx;
      } else {
        if (Input.Series == enSeries.CS_CSH || Input.Series == enSeries.CS_CSW) {
          GetRefrigerantsList_Fill(res, enRef.R22, ref idx);
        }
        GetRefrigerantsList_Fill(res, enRef.R404A, ref idx);
        // For all other series the default is R404A, matching InitInputData, whatever entries come
        // before or after it.
        idx_NewItem = idx;
        if (Input.Series == enSeries.CS_CSH || Input.Series == enSeries.CS_CSW) {
          GetRefrigerantsList_Fill(res, enRef.R507A, ref idx);
        }
        if (Input.Series == enSeries.CS_CSH) {
          // R125 and R143a appear only for the two internal user groups and only with CSH.
          if (Options.UserGroup == enUserGroup.TORDALIO_User | Options.UserGroup == enUserGroup.OEM_Customer_User) {
            GetRefrigerantsList_Fill(res, enRef.R125, ref idx);
            GetRefrigerantsList_Fill(res, enRef.R143a, ref idx);
          }
          GetRefrigerantsList_Fill(res, enRef.R407C, ref idx);
          GetRefrigerantsList_Fill(res, enRef.R407A, ref idx);
        }
        GetRefrigerantsList_Fill(res, enRef.R407F, ref idx);
        GetRefrigerantsList_Fill(res, enRef.R455A, ref idx);
        if (Input.Series == enSeries.CS_CSH) {
          GetRefrigerantsList_Fill(res, enRef.R452A, ref idx);
        }
        GetRefrigerantsList_Fill(res, enRef.R448A, ref idx);//2016-2 added
        GetRefrigerantsList_Fill(res, enRef.R449A, ref idx);//2016-2 added

      }
      // The default is forced when the caller asks for a reset or when NewItemIndex is still
      // negative, and WarningAutoChange tells the caller the selection was changed automatically.
      if (reset || res.NewItemIndex < 0) {
        res.NewItemIndex = idx_NewItem; //Default Refrigerant (at use in "UILogicCS" and default "Input.Refrigerant" in "InitInputData()")
        res.WarningAutoChange = true;
      }
      return res;
    }
    /// <summary>
    /// Lists the CS series, with CSH as the default. CSHP is left out for the AmericasAsiaPacific
    /// country group, and CSVH and CSVW only appear when neither EER nor PAR mode is on.
    /// </summary>
    public override GetSeriesListResult GetSeriesList() {
      GetSeriesListResult res = new GetSeriesListResult();
      int idx = -1, idx_NewItem = -1;
      res.ErrorCode = 0;
      res.ErrorText = "";
      res.WarningAutoChange = false;

      GetSeriesList_Fill(res, enSeries.CS_CSH, ref idx);
      idx_NewItem = idx;
      GetSeriesList_Fill(res, enSeries.CS_CSH6, ref idx);
      if(Options.CountryGroup!=enCountryGroup.AmericasAsiaPacific) {
        GetSeriesList_Fill(res, enSeries.CS_CSHP, ref idx);
      }
      GetSeriesList_Fill(res, enSeries.CS_CSW, ref idx);
      if (!Input.ModeEER && !Input.ModePAR) {
        GetSeriesList_Fill(res, enSeries.CS_CSVH, ref idx);
      }
      if (!Input.ModeEER && !Input.ModePAR) {
        GetSeriesList_Fill(res, enSeries.CS_CSVW, ref idx);
      }
      if (res.NewItemIndex < 0) {
        res.NewItemIndex = idx_NewItem; //Default Series (at use in "UILogicCS" and default "Input.Series" in "InitInputData()")
        res.WarningAutoChange = true;
      }
      return res;
    }
    protected override bool GetComprList_OilMarker(string type = "") {
      return true;//(oil marker always in CS shown)
    }
    /// <summary>
    /// Builds the product query by joining text: module id, a column for the refrigerant that must
    /// contain 'X', optional series and old-type filters, the edition filter and software '1',
    /// ordered by comprid.
    /// </summary>
    protected override string GetComprList_Sql() {
      string sql_editionNotEdition = GetSql_EditionNotEdition();

      // CSHP and any other series without a case add no series filter, so every series of the
      // module that fits the refrigerant is listed.
      string series = "";
      switch (Input.Series) {
        case enSeries.CS_CSH:
          series = " and series like 'CSH' ";
          break;
        case enSeries.CS_CSH6:
          series = " and series like 'CSH6' ";
          break;
        case enSeries.CS_CSW:
          // Only CSW appends SqlDataBase.JokerN to its pattern; the other series match their name
          // exactly through like.
          series = " and series like 'CSW" + SqlDataBase.JokerN + "' ";
          break;
        case enSeries.CS_CSVH:
          series = " and series like 'CSVH' ";
          break;
        case enSeries.CS_CSVW:
          series = " and series like 'CSVW' ";
          break;
        default:
          break;

      }

      string oldtypes = " and (old is null) ";
      // With InclOldTypes set, the old-type filter is dropped; otherwise only rows whose old
      // column is null remain.
      if (Input.InclOldTypes) {
        oldtypes = ""; //then "old" compressors have to be listet
      } else {
        oldtypes = " and (old is null) ";//only not old compressors have to be listet
      }


      return " select * from product " +
      " where modul like '" + Input.ModulID.ToString() + "' " +
      " and " + Ref(Input.Refrigerant, false) + " like 'X' " +
      series + oldtypes + sql_editionNotEdition + " and software like '1' " +
      " order by comprid ";
    }
    /// <summary>
    /// Exactly two type names count as default compressors; any other string, including empty,
    /// returns false.
    /// </summary>
    protected override bool GetComprList_IsDefCompr(string type) {
      if (type == "CSH6553-35" || type == "CSW6583-40")
        return true;
      else
        return false;
    }
    /// <summary>
    /// Maps a series string from compressor data to the enum; "CSH" and any unknown or empty string
    /// fall back to CS_CSH.
    /// </summary>
    protected override enSeries GetComprData_Series(string sr) {

      enSeries Series;

      switch (sr) {
        case "CSW":
          Series = enSeries.CS_CSW;
          break;
        case "CSVH":
          Series = enSeries.CS_CSVH;
          break;
        case "CSVW":
          Series = enSeries.CS_CSVW;
          break;
        case "CSH6":
          Series = enSeries.CS_CSH6;
          break;
        case "CSHP":
          Series = enSeries.CS_CSHP;
          break;
        default:
          Series = enSeries.CS_CSH;
          break;
      }
      return Series;
    }
    /// <summary>
    /// Returns the o_PC value of a CS_TechData call with one decimal and " kW", for example 12.345
    /// gives "12.3 kW". Any return value other than 0, including a caught exception, gives an empty
    /// string.
    /// </summary>
    protected override string GetTechData_PMAX(string compr) {

      int res = 0;
      string ret = "";
      CS_TechData dummyres = new CS_TechData(Input, Options, compr);
      try {
        res = dummyres.Invoke();
      } catch (Exception) {
        res = -999852;//Internal Error in DLL call
      }
      if (res == 0) {
        ret = ret + (dummyres.Output.o_PC.ToString("0.0")) + " kW";
      }
      return ret;
    }
    /// <summary>
    /// Every series except CSH6 and CSHP gets the 60 Hz UL power frequency entries.
    /// </summary>
    public override bool GetPowerFreqList_60HzUL() {
      if (Input.Series == enSeries.CS_CSH6 || Input.Series == enSeries.CS_CSHP) { 
        return false;
      } else { 
        return true;
      }
    }
    /// <summary>
    /// Default cooling is always listed and is the default. CSH and CSVH also get liquid injection
    /// and thermosiphon; CSHP gets thermosiphon only; CSW, CSH6 and CSVW get default cooling only.
    /// </summary>
    public override GetCoolingMethodListResult GetCoolingMethodList() {
      GetCoolingMethodListResult res = new GetCoolingMethodListResult();
      int idx = -1, idx_NewItem = -1;
      res.ErrorCode = 0;
      res.ErrorText = "";
      res.WarningAutoChange = false;

      GetCoolingMethodList_Fill(res, enAdditionalCooling.DefaultCooling, ref idx);
      idx_NewItem = idx;//default
      if (Input.Series == enSeries.CS_CSH || Input.Series == enSeries.CS_CSVH || Input.Series == enSeries.CS_CSHP) {
        if(Input.Series!=enSeries.CS_CSHP) {
          GetCoolingMethodList_Fill(res, enAdditionalCooling.LiquidInjection, ref idx);
        }
        GetCoolingMethodList_Fill(res, enAdditionalCooling.Thermosiphon, ref idx);
      }
      if (res.NewItemIndex < 0) {
        res.NewItemIndex = idx_NewItem;//try default (Several listboxes call this routine at different events - 'Input.ModulSpec' needed)
        res.WarningAutoChange = true;
      }
      return res;
    }
    /// <summary>
    /// Two subcooling methods are always offered, with DTsc as the default, regardless of reset.
    /// </summary>
    public override GetSubcMethodListResult GetSubcMethodList(bool reset = true) {
      GetSubcMethodListResult res = new GetSubcMethodListResult();
      int idx = -1, idx_NewItem = -1;
      res.ErrorCode = 0;
      res.ErrorText = "";
      res.WarningAutoChange = false;

      GetSubcMethodList_Fill(res, enSubcMethod.DTsc, ref idx);
      idx_NewItem = idx;//always enabled
      GetSubcMethodList_Fill(res, enSubcMethod.Standard, ref idx);
      if (res.NewItemIndex < 0) {
        res.NewItemIndex = idx_NewItem;//try default (Several listboxes call this routine at different events - 'Input.ModulSpec' needed)
        res.WarningAutoChange = true;
      }
      return res;
    }
    /// <summary>
    /// Offers water cooled and air cooled chiller use. The default is water cooled for CSW and air
    /// cooled for every other series.
    /// </summary>
    public override GetUsageTypeListResult GetUsageTypeList(bool reset = true) {
      GetUsageTypeListResult res = new GetUsageTypeListResult();
      int idx = -1, idx_NewItem = -1;
      res.ErrorCode = 0;
      res.ErrorText = "";
      res.WarningAutoChange = false;

      GetUsageTypeList_Fill(res, enUsageType.ChillerWC, ref idx);
      if (Input.Series == enSeries.CS_CSW) {
        idx_NewItem = idx;//always default in water cooled
      }
      GetUsageTypeList_Fill(res, enUsageType.ChillerAC, ref idx);
      if (Input.Series != enSeries.CS_CSW) {
        idx_NewItem = idx;
      }
      // With the default reset true, the series default replaces the current choice on every call.
      // The chosen entry is then written to Input.UsageType, so this method changes state as well
      // as listing it.
      if (res.NewItemIndex < 0 | reset) {
        res.NewItemIndex = idx_NewItem;//try default (Several listboxes call this routine at different events - 'Input.ModulSpec' needed)
        res.WarningAutoChange = true;
      }

      Input.UsageType = res.Data[res.NewItemIndex].type;
      return res;
    }
    /// <summary>
    /// True only for a compressor picked without capacity preselection, outside HSCS_ECO mode and
    /// with one of eight listed CSW types; every other case is false.
    /// </summary>
    public bool HasSteplessCapacityControl {
      get { 
        if(Input.Flags_PreselCapa==false && Input.OpMode!=enOpMode.HSCS_ECO) { 
          switch(Input.ComprType) {
            case "CSW10583-290":
            case "CSW10583-360":
            case "CSW10593-360":
            case "CSW10593-400":
            case "CSW10563-210":
            case "CSW10563-240":
            case "CSW10573-240":
            case "CSW10573-290":
            return true;
         default:
                return false;
          }
        } else {
          return false;
        }
      }
    }
    /// <summary>
    /// The regulation list is hidden when a frequency converter or stepless control is active; 100
    /// % is always the first entry and the default.
    /// </summary>
    public override GetCapacityRegulationListResult GetCapacityRegulationList() {
      GetCapacityRegulationListResult res = new GetCapacityRegulationListResult();
      int idx = -1, idx_NewItem = -1;
      res.ErrorCode = 0;
      res.ErrorText = "";
      res.WarningAutoChange = false;
      res.Visible = (Input.FCType == enFCType.NoFC) && !HasSteplessCapacityControl;


      GetCapacityRegulationList_Fill(res, 100, ref idx);
      idx_NewItem = idx;//always default with 100 %
      // Partial steps need no preselection, no converter, and neither EER nor PAR mode. Since &
      // binds tighter than |, the inner test reads: CSW or CSH6 in Standard mode, or CSH in
      // Standard mode or for the internal user group.
      if (!Input.Flags_PreselCapa & Input.FCType == enFCType.NoFC & !Input.ModeEER & !Input.ModePAR) {
        if ((Input.Series == enSeries.CS_CSW | Input.Series == enSeries.CS_CSH6) & Input.OpMode == enOpMode.Standard
          | (Input.Series == enSeries.CS_CSH & (Input.OpMode == enOpMode.Standard | Options.UserGroup == enUserGroup.TORDALIO_User))) {
          GetCapacityRegulationList_Fill(res, 75, ref idx);
          GetCapacityRegulationList_Fill(res, 50, ref idx);
          GetCapacityRegulationList_Fill(res, 25, ref idx);
        }
      }
      if (res.NewItemIndex < 0) {
        res.NewItemIndex = idx_NewItem; //try default (Several listboxes call this routine at different events - 'Input.ModulSpec' needed)
        res.WarningAutoChange = true;
      }
      return res;
    }
    /// <summary>
    /// For stepless types the slider runs from the compressor's CRSteplessMin to 100, and
    /// Input.CapReg is clamped into that range. For example, minimum 25 and CapReg 10 give 25.
    /// Other types get a fixed range of 10 to 100 at value 100.
    /// </summary>
    public override EditResult GetCRSteplessSlider() {
      EditResult res = new EditResult();
      res.Enabled = HasSteplessCapacityControl;
      if (res.Enabled) {
        ComprDataResult cd = GetComprData(Input.ComprType);
        res.Min = cd.CRSteplessMin;
        res.Max = 100;
        if (Input.CapReg < res.Min) {
          Input.CapReg = (float)res.Min;
        }
        else if (Input.CapReg > res.Max) {
          Input.CapReg = (float)res.Max;
        }
        res.Value = Input.CapReg;
      } else {
        res.Min = 10;
        res.Max = 100;
        res.Value = 100;
      }
      // The "#" format rounds to a whole number without decimals, so 62.7 shows as "63".
      res.Text = res.Value.ToString("#");
      res.Unit = "%";

      return res;
    }

    /// <summary>
    /// Default capacity: 800 for water cooled and 600 for air cooled in EER mode, 300 otherwise;
    /// the IP variant below uses 3000, 2300 and 1000.
    /// </summary>
    public override double GetCapacityEdit_CapaSI() {
      if (Input.ModeEER) {
        return (Input.UsageType == enUsageType.ChillerWC ? 800 : 600);
      } else {
        return 300;
      }
    }
    public override double GetCapacityEdit_CapaIP() {
      if (Input.ModeEER) {
        return (Input.UsageType == enUsageType.ChillerWC ? 3000 : 2300);
      } else {
        return 1000;
      }
    }
    /// <summary>
    /// Limits the evaporating temperature to -200..200. GetEdit_CheckMinMax may change reset
    /// through ref. When reset stays true, the value comes from GetEdit_Fill with the pair 0 and
    /// 30; otherwise the current Temp0 is kept. Either way the result is written back to
    /// Input.Temp0.
    /// </summary>
    public override EditResult GetTemp0Edit(bool reset = true) {
      EditResult res = new EditResult();
      res.Min = -200;
      res.Max = 200;
      GetEdit_CheckMinMax(res, ref reset, Input.Temp0);
      if (reset) {
        GetEdit_Fill(res, 0, 30);
      } else {
        res.Value = Input.Temp0;
      }
      res.Text = Dbl2Str(res.Value);
      res.Unit = Units(enUnits.Temp);
      Input.Temp0 = res.Value;

      return res;
    }
    /// <summary>
    /// Same pattern as the evaporating edit, with the pair 50 and 120 and write-back to
    /// Input.TempCond.
    /// </summary>
    public override EditResult GetTempCondEdit(bool reset = true) {
      EditResult res = new EditResult();
      res.Min = -200;
      res.Max = 200;
      GetEdit_CheckMinMax(res, ref reset, Input.TempCond);
      if (reset) {
        GetEdit_Fill(res, 50, 120);
      } else {
        res.Value = Input.TempCond;
      }
      res.Text = Dbl2Str(res.Value);
      res.Unit = Units(enUnits.Temp);
      Input.TempCond = res.Value;

      return res;
    }
    /// <summary>
    /// Liquid temperature offsets: 2 in EER mode and 0 otherwise for SI, and 5 in EER mode and 15
    /// otherwise for IP.
    /// </summary>
    public override double GetTempLiquidEdit_relSI() {
      if (Input.ModeEER) {
        return 2;
      } else {
        return 0;
      }
    }
    public override double GetTempLiquidEdit_relIP() {
      if (Input.ModeEER) {
        return 5;
      } else {
        return 15;
      }
    }
    public override GetSucTempModeListResult GetSucTempModeList(bool reset = true) {
      GetSucTempModeListResult res = new GetSucTempModeListResult();
      int idx = -1, idx_NewItem = -1;
      res.ErrorCode = 0;
      res.ErrorText = "";
      res.WarningAutoChange = false;

      // idx_NewItem first points at SuctionTemp and is moved to SuctionSuperheat unless the
      // refrigerant is R290, so only R290 defaults to suction temperature.
      GetSucTempModeList_Fill(res, enSucTempMode.SuctionTemp, ref idx);
      idx_NewItem = idx;
      GetSucTempModeList_Fill(res, enSucTempMode.SuctionSuperheat, ref idx);

      if (Input.Refrigerant != enRef.R290) {
        idx_NewItem = idx;
      }

      if (res.NewItemIndex < 0) {
        res.NewItemIndex = idx_NewItem;//try default (Several listboxes call this routine at different events - 'Input.ModulSpec' needed)
        res.WarningAutoChange = true;
      }
      return res;
    }
    /// <summary>
    /// Default maximum discharge gas temperatures: 110 for SI and 230 for IP.
    /// </summary>
    protected override double GetMaxDischargeGasTempEdit_DefSI() {
      return 110;
    }
    protected override double GetMaxDischargeGasTempEdit_DefIP() {
      return 230;
    }
    /// <summary>
    /// Maps the calculator's mode number to the enum: 1 gives Standard, 2 and 3 both give HSCS_ECO,
    /// anything else gives undefined. The type argument is not used.
    /// </summary>
    public override enOpMode OpModeFromDLL(int i, string type) {
      enOpMode Op;
      switch (i) {
        case 1:
          Op = enOpMode.Standard;
          break;
        case 2:
          Op = enOpMode.HSCS_ECO;
          break;
        case 3:
          Op = enOpMode.HSCS_ECO;
          break;
        default:
          Op = enOpMode.undefined;
          break;
      }
      return Op;
    }
    /// <summary>
    /// The economizer is available for every series except CSW, which allows it only with R404A,
    /// R407F, R455A, R448A or R449A. Where it is not available, OpMode is forced to Standard.
    /// </summary>
    public override CheckResult GetEconomizerCheck(bool reset = true) {
      CheckResult res = new CheckResult();
      res.ErrorCode = 0;
      res.ErrorMessage = "";
      res.WarningAutoChange = false;
      res.Visible = true;

      if (Input.Series == enSeries.CS_CSH | Input.Series == enSeries.CS_CSH6 | Input.Series == enSeries.CS_CSHP | Input.Series == enSeries.CS_CSVH | Input.Series == enSeries.CS_CSVW
        | (Input.Series == enSeries.CS_CSW & (Input.Refrigerant == enRef.R404A | Input.Refrigerant == enRef.R407F | Input.Refrigerant == enRef.R455A | Input.Refrigerant == enRef.R448A | Input.Refrigerant == enRef.R449A))) {
        res.Enabled = true;
        // These four CSW types disable the check box, but their OpMode is left as it is. The box
        // value always reflects whether OpMode is HSCS_ECO.
        if (Input.ComprType == "CSW10583-290" || Input.ComprType == "CSW10593-360" || Input.ComprType == "CSW10563-210" || Input.ComprType == "CSW10573-240" ) { 
          res.Enabled = false;
        }
        if (Input.OpMode != enOpMode.HSCS_ECO) {
          Input.OpMode = enOpMode.Standard;
        }
      } else {
        Input.OpMode = enOpMode.Standard;
        res.Enabled = false;
      }
      res.Value = (Input.OpMode == enOpMode.HSCS_ECO);
      return res;
    }
    /// <summary>
    /// Expanded limits are shown only to the internal and OEM user groups. CSW with R404A forces
    /// them off, and R125 or R143a forces them on and locks the box. The result is written back to
    /// Input.Flags_ExpLimits.
    /// </summary>
    public override CheckResult GetExpandedLimitsCheck(bool reset = true) {
      CheckResult res = new CheckResult();
      if (Options.UserGroup == enUserGroup.TORDALIO_User || Options.UserGroup == enUserGroup.OEM_Customer_User) {
        res.Visible = true;
        if (Input.Series == enSeries.CS_CSW && Input.Refrigerant == enRef.R404A) {
          res.Enabled = false;
          res.Value = false;
        } else {
          res.Enabled = true;
          res.Value = Input.Flags_ExpLimits;
          if (Input.Refrigerant == enRef.R125 || Input.Refrigerant == enRef.R143a) {
            res.Enabled = false;
            res.Value = true;
          }
        }
      } else {
        res.Visible = false;
        res.Enabled = false;
        res.Value = false;
      }
      Input.Flags_ExpLimits = res.Value;
      return res;
    }
    /// <summary>
    /// Old types are shown unless PAR mode is on, and can be edited without preselection outside
    /// CSVH and CSVW. When hidden or disabled, the value is forced to false and written back to
    /// Input.InclOldTypes.
    /// </summary>
    public override CheckResult GetInclOldCheck(bool reset = true) {
      CheckResult res = new CheckResult();
      res.Visible = false;
      res.Enabled = false;
      res.Value = false;
      res.Visible = !Input.ModePAR;
      if (res.Visible) {
        res.Enabled = !Input.Flags_PreselCapa && Input.Series != enSeries.CS_CSVH && Input.Series!=enSeries.CS_CSVW;
      }
      if (res.Visible && res.Enabled) {
        res.Value = Input.InclOldTypes;
      }
      Input.InclOldTypes = res.Value;
      return res;
    }
    public override GetDocResult GetDoc(string typ) {
      return base.GetDoc(typ);
    }

    /// <summary>
    /// CSW starts from "CSW3" and takes the compressor's own limit class when one is set. CSH6
    /// always uses "CSH6". The remaining series use the compressor's class first and fall back to a
    /// series name, with "CSH3" for CSH and unknown series.
    /// </summary>
    public override string GetLimitsDrawingData_Limitclass(string compr) {
      //HSOS capacity limit curve
      string res = "";

      switch (Input.Series) {
        case enSeries.CS_CSW:
          res = "CSW3";
          if (!string.IsNullOrEmpty(compr)) {
            ComprDataResult cd = GetComprData(compr);
            if (!string.IsNullOrEmpty(cd.LimitClass)) {
              res = cd.LimitClass;
            }
          }
          break;
        case enSeries.CS_CSH6:
          res = "CSH6";
          break;
        case enSeries.CS_CSH:
        case enSeries.CS_CSVW:
        case enSeries.CS_CSVH:
        case enSeries.CS_CSHP:
        default:
          string Class = "";
          if (!string.IsNullOrEmpty(compr)) {
            Class = GetComprData(compr).LimitClass;
          }
          if (Class == "") {
            if (Input.Series == enSeries.CS_CSVH) {
              Class = "CSVH25";
            }
            else if (Input.Series == enSeries.CS_CSVW) {
              Class = "CSVW24";
            }
            else if(Input.Series == enSeries.CS_CSHP) {
              Class = "CSHP";
            } else {
              Class = "CSH3";
            }
          }
          res = Class;
          break;
      }
      return res;
    }
    /// <summary>
    /// The limit curve key depends only on OpMode; the compr argument is not used.
    /// </summary>
    public override string GetLimitsDrawingData_Opmode(string compr) {
      //HSOS capacity limit curve
      string res = "";

      if (Input.OpMode==enOpMode.HSCS_ECO) {
        res = "ECO";
      } else {
        res = "STD";
      }
      return res;
    }
    /// <summary>
    /// Returns "OEM" only for the internal or OEM user groups with expanded limits on; otherwise it
    /// returns an empty string.
    /// </summary>
    public override string GetLimitsDrawingData_UserGrp() {
      //HSOS capacity limit curve
      string res = "";

      if (Options.UserGroup == enUserGroup.OEM_Customer_User || Options.UserGroup == enUserGroup.TORDALIO_User) { 
        if (Input.Flags_ExpLimits) { 
          res = "OEM";
        }
      }
      return res;
    }
    /// <summary>
    /// Builds the schema file name as "schema_cs_", then the chiller prefix in EER mode, then a
    /// suffix for operating and cooling mode. For example, EER with air cooled use, ECO mode and
    /// thermosiphon gives "schema_cs_chiller_ac_eco_oilc". Points are pixel positions on that
    /// image.
    /// </summary>
    public override SchemaDrawingDataResult GetSchemaDrawing_Points() {
      SchemaDrawingDataResult ret = new SchemaDrawingDataResult();
      string code = "";
      if (Input.ModeEER) {
        code = Input.UsageType == enUsageType.ChillerWC ? "chiller_wc_" : "chiller_ac_";
      }
      ret.FileName = "schema_cs_"+code+"stnd";

      ret.AddPoint(enSchemaPoint.Suction, "", 2, 216);
      ret.AddPoint(enSchemaPoint.Discharge, "", 352, 144);
      ret.AddPoint(enSchemaPoint.Fan, "", 352, 80);
      ret.AddPoint(enSchemaPoint.MotorCool, "", 115, 64);
      ret.AddPoint(enSchemaPoint.Evaporator, "", 250, 216);
      if (Input.ModeEER) {
        ret.AddPoint(enSchemaPoint.Condenser, "", 264, 146);
      } else {
        ret.AddPoint(enSchemaPoint.Condenser, "", 352, 197);
      }
      if (Input.OpMode == enOpMode.HSCS_ECO) {
        ret.AddPoint(enSchemaPoint.LiquidLink, "", 2, 128);
        if (Input.CoolingMethod == enAdditionalCooling.DefaultCooling) {
          // With default cooling, the liquid injection variant is chosen only when the first
          // result in Output has positive additional capacity. Without results, the plain ECO
          // schema is used.
          if (Output != null && Output.CalcResList.Count > 0 && Output.CalcResList[0].CapacityAddc>0) {
            ret.FileName = "schema_cs_" + code + "eco_li";
            ret.AddPoint(enSchemaPoint.ECO, "", 140, 210);
            ret.AddPoint(enSchemaPoint.Subcooler, "", 240, 118);
            ret.AddPoint(enSchemaPoint.LiquidInj, "", 270, 90);
          } else {
            ret.FileName = "schema_cs_" + code + "eco";
            ret.AddPoint(enSchemaPoint.ECO, "", 140, 210);
            ret.AddPoint(enSchemaPoint.Subcooler, "", 240, 118);
          }
        }
        if (Input.CoolingMethod == enAdditionalCooling.Thermosiphon) {
          ret.FileName = "schema_cs_" + code + "eco_oilc";
          ret.AddPoint(enSchemaPoint.ECO, "", 140, 210);
          ret.AddPoint(enSchemaPoint.Subcooler, "", 190, 110);
          ret.AddPoint(enSchemaPoint.ThermoSyphon, "", 290, 80);
        }
        if(Input.CoolingMethod == enAdditionalCooling.LiquidInjection) {
          ret.FileName = "schema_cs_" + code + "eco_li";
          ret.AddPoint(enSchemaPoint.ECO, "", 140, 210);
          ret.AddPoint(enSchemaPoint.Subcooler, "", 240, 118);
          ret.AddPoint(enSchemaPoint.LiquidInj, "", 270, 90);
        }
      } else {
        ret.AddPoint(enSchemaPoint.LiquidLink, "", 2, 128);
        if (Input.CoolingMethod == enAdditionalCooling.DefaultCooling&&Output != null && Output.CalcResList.Count>0  && Output.CalcResList[0].CapacityAddc>0) {
            ret.FileName = "schema_cs_" + code + "stnd_li";
            ret.AddPoint(enSchemaPoint.LiquidInj, "", 270, 90);
        }
        if (Input.CoolingMethod == enAdditionalCooling.Thermosiphon) {
          ret.FileName = "schema_cs_" + code + "stnd_oilc";
          ret.AddPoint(enSchemaPoint.ThermoSyphon, "", 290, 80);
        }
        if(Input.CoolingMethod==enAdditionalCooling.LiquidInjection) {
          ret.FileName = "schema_cs_" + code + "stnd_li";
          ret.AddPoint(enSchemaPoint.LiquidInj, "", 270, 90);
        }
      }
      return ret;
    }
    public override UILogicBase GetUILogic() {
      return new UILogicCS(this);
    }
    /// <summary>
    /// The capacity table range is reset to defaults when its stored unit system is empty or
    /// differs from Options, or when either condensing temperature list is null or empty. In that
    /// case the result columns are also reset to the fixed CS set of ten keys.
    /// </summary>
    public override void GetCapTabRange() {
      if (Input.CapTab_UnitSystem == ""
        || (Input.CapTab_UnitSystem != Options.UnitSystem.ToString())
        || Input.CapTab_TempCond == null || Input.CapTab_TempCond.Count == 0
        || Input.CapTab_TempCond_List == null || Input.CapTab_TempCond_List.Count == 0) {
          GetCapTabRange_Default();
        Input.CapTab_Results.Clear();
        Input.CapTab_Results.Add("Q");
        Input.CapTab_Results.Add("P");
        Input.CapTab_Results.Add("I");
        Input.CapTab_Results.Add("COP");
        Input.CapTab_Results.Add("MLP");
        Input.CapTab_Results.Add("MHP");
        Input.CapTab_Results.Add("QA");
        Input.CapTab_Results.Add("TL");
        Input.CapTab_Results.Add("PE");
        Input.CapTab_Results.Add("QS");
      }
    }

    /// <summary>
    /// Starts from the base decision and can only switch icons off: compact info for two CSW types
    /// and benchmark for the CSHP series.
    /// </summary>
    public override bool GetIconEnabledStatus(enIcon ico, UserData myUser) {
      bool ret = base.GetIconEnabledStatus(ico, myUser);
      if(ico==enIcon.CompactInfo) { 
        if(ret) {
          switch(Input.ComprType) {
            case "CSW10593-360":
            case "CSW10593-400":
              ret = false;
              break;
          }
        }
      }
      if (ico == enIcon.Benchmark) {
        if (ret) {
          if(Input.Series == enSeries.CS_CSHP) {
            ret = false;
          }
        }
      }
      return ret;
    }
    protected override string GetPdfFilenameTemplate() {
      return GetPdfFilenameTemplate(Input);
    }
    /// <summary>
    /// Static so that the template can be built from an input alone. PAR and EER modes use a fixed
    /// template with capacity, refrigerant and the first point's temperatures, and every other mode
    /// uses the CalculationHHK template.
    /// </summary>
    public static string GetPdfFilenameTemplate(CalculationInput input) { 
      string res = "";
      if(input.ModePAR || input.ModeEER) {
        res = "Q0 [Q0]; [KÄLTEMITTEL]; t0 [T0P1]; tc [TCP1]";
      } else {
        res = CalculationHHK.GetPdfFilenameTemplate(input);
      }
      return res;
    }
    #endregion
  }
}
