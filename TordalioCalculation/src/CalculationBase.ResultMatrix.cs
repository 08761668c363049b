/*
 * Builds the result tables from the calculation output as lists of ResultMatrixCell rows.
 * GetResultMatrix_Row appends one row to Output.ResMatrix.Mx per call: an empty column 0, a legend
 * cell, then one value cell per qualifying result in Output.CalcResList, chosen by the token
 * passed in. GetResultMatrix_Logo appends a row with the same leading layout that carries only
 * image names. GetResultMatrix_Ovw clears and rebuilds Output.ResMatrixOvw.Mx as a summary grid of
 * column groups per operating point: headers, temperatures, unit headers, totals, circuits and
 * compressors. Two virtual hooks let derived classes fill legend and value cells themselves;
 * returning true suppresses the defaults. The counter resmxrowcnt persists across row calls and
 * switches every third row to the "STD3" style variants.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
  /// <summary>
  /// Database
  /// </summary>
  public partial class CalculationBase
  {
    /// <summary>
    /// Get result matrix row 
    /// </summary>
    /// <param name="tok">Token to decor property</param>
    /// <param name="var">Variable</param>
    public virtual void GetResultMatrix_Row(string tok, string var = "")
    {
      // The row list is added to Output.ResMatrix.Mx only at the end of the method, so each call
      // appends exactly one row, even when no result qualifies.
      var cells = new List<ResultMatrixCell>();

      // The counter is never reset in this method and keeps counting across calls. Whenever it
      // reaches a multiple of 3 (3, 6, 9 …), the legend and value cells of that row take the
      // "STD3" style variants instead of "STD".
      this.resmxrowcnt++ ;

      // Column 0 stays an empty cell in every row built here. The legend is placed in column 1.
      ResultMatrixCell cell = new ResultMatrixCell() ;

      cells.Add(cell); // Column 0
      cell = new ResultMatrixCell() ;

      // The derived-class hook runs first and fills the same cell object that later becomes column
      // 1. Only when it returns false is the default legend text built from the token.
      if (this.GetResultMatrixLegendCell(tok, var, cell) == false)
      {
        // Legend
        string stok ;
        stok = tok;
        // The "--" tokens are placeholder rows whose value cells all show dashes. Their legend is
        // taken from the base token, so "GLOB_LAufn--" and "GLOB_LAufn" show the same label.
        if (tok == "GLOB_LAufn--")
          stok = "GLOB_LAufn";
        if (tok == "GLOB_LZ--")
          stok = "GLOB_LZ";

        // The legend text is the token looked up in DataBase for the current language in
        // Options.Lang.
        var trow = DataBase.Token(stok, this.Options.Lang);

        // In every module except modulFHHC, the power-supply legend also shows the voltage in
        // brackets. With cur "400" and a voltage unit string "V", it reads "<token text> (400V)",
        // with no space before the unit.
        if (tok == "GLOB_Strom" && this.InheritedModule != enModulID.modulFHHC)
        {
          // Group power supply
          var cur = this.GetResultMatrixCurrentVoltage();
          trow = DataBase.Token("GLOB_Strom", this.Options.Lang) + " (" + cur + this.Units(enUnits.ut_Voltage) + ")";
        }

        var trowe = "";
        cell.Text1 = trow + trowe;
      }

      // Default format for legend-cell
      if (string.IsNullOrEmpty(cell.Style))
        if (this.resmxrowcnt % 3 == 0)
          cell.Style = "STD3_leg";
        else
          cell.Style = "STD_leg";

      // Just above, the legend's style is defaulted to STD_leg, or STD3_leg on every third row,
      // only if the hook left Style empty.
      cells.Add(cell); // Column 1
      // ---------------------------------------

      // Watch over operating points
      foreach (var res1 in this.Output.CalcResList)
      {
        // For modulFHHC, only results whose CircleNo equals co2step truncated to int plus 1
        // produce a cell: co2step 0 keeps only CircleNo 1. In all other modules, every result in
        // CalcResList gets a cell.
        if (this.Input.ModulID != enModulID.modulFHHC || res1.CircleNo == (int)(this.co2step) + 1)
        {
          // The row

          cell = new ResultMatrixCell() ;

          // The switch maps the token to one result field and its unit. The last SetTexts argument
          // is a per-token test on that field: mostly value <= 0, -200 for temperatures, and
          // ErrorNr < 0 for text rows. Its effect is applied inside SetTexts. Several tokens share
          // a field: GLOB_KLeis and GLOB_Heatcap both show Capacity.
          switch (tok)
          {
            case "GLOB_KLeis":
              cell.SetTexts("", res1.Capacity, enUnits.ut_K_HeatCap, this.Options, res1.Capacity <= 0);
              break;
            case "GLOB_KLeisN":
              cell.SetTexts("", res1.CapacityStnd, enUnits.ut_K_HeatCap, this.Options, res1.CapacityStnd <= 0);
              break;
            case "GLOB_Heatcap":
              cell.SetTexts("", res1.Capacity, enUnits.ut_K_HeatCap, this.Options, res1.Capacity <= 0);
              break;
            case "GLOB_VdpfL":
              cell.SetTexts("", res1.CapacityEvap, enUnits.ut_K_HeatCap, this.Options, res1.CapacityEvap <= 0);
              break;
            case "GLOB_LAufn":
              cell.SetTexts("", res1.PowerConsum, enUnits.ut_Leistung, this.Options, res1.PowerConsum <= 0);
              break;
            case "GLOB_LAufn--":
              // Placeholder rows ignore the result entirely and always pass "--" with the flag set
              // to true.
              cell.SetTexts("--", 0, enUnits.ut_None, this.Options, true);
              break;
            case "GLOB_Strom":
              cell.SetTexts("", res1.CurrentConsum, enUnits.ut_Current, this.Options, res1.CurrentConsum <= 0);
              break;
            case "GLOB_cosPhi":
              cell.SetTexts("", res1.CosinusPhi, enUnits.ut_None, this.Options, res1.CosinusPhi <= 0);
              break;
            case "GLOB_SpannBer":
              cell.SetTexts(res1.VoltageRange + this.Units(enUnits.ut_Voltage), 0, enUnits.ut_None, this.Options, res1.VoltageRange == "");
              break;
            case "GLOB_QH2":
              cell.SetTexts("", res1.CapacityCondH, enUnits.ut_K_HeatCap, this.Options, res1.CapacityCondH <= 0);
              break;
            case "GLOB_QC2":
              cell.SetTexts("", res1.CapacityCond, enUnits.ut_K_HeatCap, this.Options, res1.CapacityCond <= 0);
              break;
            // @ Begin F14
            case "GLOB_LZ":
              // GLOB_LZ, GLOB_HCOP and GLOB_COP_EER all display the same COP field.
              cell.SetTexts("", res1.COP, enUnits.ut_None, this.Options, res1.COP <= 0);
              break;
            // @ End F14
            case "GLOB_LZ--":
              cell.SetTexts("--", 0, enUnits.ut_None, this.Options, true);
              break;
            case "GLOB_LZN":
              cell.SetTexts("", res1.COPStnd, enUnits.ut_None, this.Options, res1.COPStnd <= 0);
              break;
            case "GLOB_HCOP":
              cell.SetTexts("", res1.COP, enUnits.ut_None, this.Options, res1.COP <= 0);
              break;
            // @ Begin F14
            case "GLOB_COP_total":
              cell.SetTexts("", res1.COPTotal, enUnits.ut_None, this.Options, res1.COPTotal <= 0);
              break;
            // @ End F14
            case "GLOB_COP_EER":
              cell.SetTexts("", res1.COP, enUnits.ut_None, this.Options, res1.COP <= 0);
              break;
            case "GLOB_MassN":
              cell.SetTexts("", res1.MassFlowLow, enUnits.ut_Massenstrom, this.Options, res1.MassFlowLow <= 0);
              break;
            case "GLOB_MassH":
              cell.SetTexts("", res1.MassFlow, enUnits.ut_Massenstrom, this.Options, res1.MassFlow <= 0);
              break;
            case "GLOB_MassFlash":
              cell.SetTexts("", res1.MassFlowFlash, enUnits.ut_Massenstrom, this.Options, res1.MassFlowFlash <= 0);
              break;
            case "GLOB_Mass":
              cell.SetTexts("", res1.MassFlow, enUnits.ut_Massenstrom, this.Options, res1.MassFlow <= 0);
              break;
            case "GLOB_Betr":
              cell.SetTexts(this.OpModeStr(res1.OpMode), 0, enUnits.ut_None, this.Options, res1.ErrorNr < 0);
              break;
            case "HSOS_TL":
              // Temperature fields are tested against -200 rather than 0, so zero and negative
              // temperatures down to -200 still count as values.
              cell.SetTexts("", res1.TempLiquid, enUnits.ut_J_Temp, this.Options, res1.TempLiquid <= -200);
              break;
            case "HSOS_TLsc":
              cell.SetTexts("", res1.TempLiquid, enUnits.ut_J_Temp, this.Options, res1.TempLiquid <= -200);
              break;
            case "HSOS_ECOMass":
              cell.SetTexts("", res1.MassFlowECO, enUnits.ut_Massenstrom, this.Options, res1.MassFlowECO <= 0);
              break;
            case "HSOS_SubcLeist":
              cell.SetTexts("", res1.CapacitySubc, enUnits.ut_K_HeatCap, this.Options, res1.CapacitySubc <= 0);
              break;
            case "HSOS_ECOTemp":
              cell.SetTexts("", res1.TempECO, enUnits.ut_J_Temp, this.Options, res1.TempECO <= -200);
              break;
            case "HSOS_MDrk":
              cell.SetTexts("", res1.PressECO, enUnits.ut_J_Druck, this.Options, res1.PressECO <= 0);
              break;
            case "HSOS_ZKVol":
              cell.SetTexts("", res1.OilVolFlow, enUnits.ut_VolFlow, this.Options, res1.OilVolFlow <= 0);
              break;
            case "HSOS_ZKTemp":
              // HSOS_ZKTemp and HSOS_OilVInTemp both display OilCoolOutlTemp. Unlike the
              // temperatures above, they use the <= 0 test.
              cell.SetTexts("", res1.OilCoolOutlTemp, enUnits.ut_J_Temp, this.Options, res1.OilCoolOutlTemp <= 0);
              break;
            case "HSOS_OilVInTemp":
              cell.SetTexts("", res1.OilCoolOutlTemp, enUnits.ut_J_Temp, this.Options, res1.OilCoolOutlTemp <= 0);
              break;
            case "GLOB_HGTempCooled":
              cell.SetTexts("", res1.HGTempCooled, enUnits.ut_J_Temp, this.Options, res1.HGTempCooled <= 0);
              break;
            case "GLOB_OlkL":
              cell.SetTexts("", res1.CapacityAddc, enUnits.ut_K_HeatCap, this.Options, res1.CapacityAddc <= 0);
              break;
            case "HSOS_ZKLeist":
              cell.SetTexts("", res1.CapacityAddc, enUnits.ut_K_HeatCap, this.Options, res1.CapacityAddc <= 0);
              break;
            case "HSOS_FEDruck":
              cell.SetTexts("", res1.LiqInjectPress, enUnits.ut_J_Druckdiff, this.Options, res1.LiqInjectPress <= 0);
              break;
            case "HSOS_FETemp":
              cell.SetTexts("", res1.LiqInjectTemp, enUnits.ut_J_Temp, this.Options, res1.LiqInjectTemp <= 0);
              break;
            case "GLOB_HGTemp":
              cell.SetTexts("", res1.TempHotGas, enUnits.ut_J_Temp, this.Options, res1.TempHotGas <= 0);
              break;
            // @Begin F14
            case "GLOB_QHGas":
              cell.SetTexts("", res1.CapacityCondH, enUnits.ut_K_HeatCap, this.Options, res1.CapacityCondH <= 0);
              break;
            case "GLOB_QCGas":
              cell.SetTexts("", res1.CapacityCond, enUnits.ut_K_HeatCap, this.Options, res1.CapacityCond <= 0);
              break;
            case "GLOB_QC":
              cell.SetTexts("", res1.CapacityCond, enUnits.ut_K_HeatCap, this.Options, res1.CapacityCond <= 0);
              break;
            case "FHHK_HeatCapMin":
            case "FLH_LAufnMin":
              // The minimum and maximum rows join the formatted capacity with the inverter
              // frequency rounded by the "0" format. A ResDbl text of "12.5" with FCFrequenceMin
              // 47.6 and a unit string "Hz" gives "12.5 (48 Hz)".
              cell.SetTexts(
                this.ResDbl(res1.CapacityMin, enUnits.ut_K_HeatCap, true) + " (" + res1.FCFrequenceMin.ToString("0") + " " + this.Units(enUnits.ut_Hz) + ")", 0, enUnits.ut_None, this.Options, res1.CapacityMin <= 0);
              break;
            case "FHHK_HeatCapMax":
            case "FLH_LAufnMax":
              cell.SetTexts(
                this.ResDbl(res1.CapacityMax, enUnits.ut_K_HeatCap, true) + " (" + res1.FCFrequenceMax.ToString("0") + " " + this.Units(enUnits.ut_Hz) + ")", 0, enUnits.ut_None, this.Options, res1.CapacityMax <= 0);
              break;
            case "HHK_optHPress":
              cell.SetTexts("", res1.OptimCondPress, enUnits.ut_J_Druck, this.Options, res1.OptimCondPress <= 0);
              break;
            case "PAR_runtime":
              cell.SetTexts("", res1.Runtime, enUnits.ut_Percent, this.Options, res1.Runtime <= 0);
              break;
            // An empty CRStep is replaced by a single space, so this cell's text is never empty.
            // The flag follows ErrorNr < 0 rather than the text.
            case "GLOB_LeistRegl":
              //@ Direkt seit R400n2
              cell.SetTexts((res1.CRStep != "" ? res1.CRStep : " "), 0, enUnits.ut_None, this.Options, res1.ErrorNr < 0);
              break;
            // @ End F14
            case "GLOB_TTc":
              cell.SetTexts("", res1.TempCond, enUnits.ut_J_Temp, this.Options, res1.TempCond <= 0);
              break;
            case "PAR_EER":
              cell.SetTexts("", res1.EER, enUnits.ut_None, this.Options, res1.EER <= 0);
              break;
            case "GLOB_TFU":
              cell.SetTexts("", res1.TempLiquidSubc, enUnits.ut_J_TempDiff, this.Options, res1.TempLiquidSubc <= 0);
              break;
            case "FLH_VentCap":
              cell.SetTexts("", res1.PowerConsumFan, enUnits.ut_Leistung, this.Options, res1.PowerConsumFan <= 0);
              break;
            case "FLH_Tamb":
              cell.SetTexts("", res1.TempAmb, enUnits.ut_J_Temp, this.Options, res1.TempAmb <= 0);
              break;
            // @End F14
            case "GLOB_KLeisErf":
              cell.SetTexts("", res1.CapacityRequ, enUnits.ut_K_HeatCap, this.Options, res1.CapacityRequ <= 0);
              break;
            case "GLOB_totSuperheat":
              cell.SetTexts("", res1.TotalSuperheat, enUnits.ut_J_TempDiff, this.Options, res1.TotalSuperheat <= 0);
              break;
            case "PAR_outPct":
              // The evaporator ratio is shown only when it is positive and either capacity
              // preselection is set or the module is modulFHHC. Otherwise CapacityRatio is used;
              // for example, CapacityEvapRatio 0 falls back to CapacityRatio even with
              // preselection set.
              if (res1.CapacityEvapRatio > 0 && (this.Input.Flags_PreselCapa || this.Input.ModulID == enModulID.modulFHHC))
                cell.SetTexts("", res1.CapacityEvapRatio, enUnits.ut_Percent, this.Options, res1.CapacityEvapRatio <= 0);
              else
                cell.SetTexts("", res1.CapacityRatio, enUnits.ut_Percent, this.Options, res1.CapacityRatio <= 0);
              break;
            case "FOHK_LAufn":
              cell.SetTexts("", res1.PowerConsum, enUnits.ut_Leistung, this.Options, res1.PowerConsum <= 0);
              break;
            case "FOHK_VDreh":
              cell.SetTexts("", res1.ComprRPM, enUnits.ut_FrequencyRPM, this.Options, res1.ComprRPM <= 0);
              break;
            case "FOHK_Motor":
              cell.SetTexts("", res1.DrivingMotor, enUnits.ut_Leistung, this.Options, res1.DrivingMotor <= 0);
              break;
            case "FOHF_Hubvol":
              cell.SetTexts("", res1.CylinderVolume, enUnits.ut_CylinderVol, this.Options, res1.CylinderVolume <= 0);
              break;
            case "F2HK_MDrk":
              cell.SetTexts("", res1.MiddlePress, enUnits.ut_J_Druck, this.Options, res1.MiddlePress <= 0);
              break;
            case "GLOB_MiddTemp":
              cell.SetTexts("", res1.TempMidPress, enUnits.ut_J_Temp, this.Options, res1.TempMidPress <= -200);
              break;
            case "GLOB_MassE":
              cell.SetTexts("", res1.MassFlowECO, enUnits.ut_Massenstrom, this.Options, res1.MassFlowECO <= 0);
              break;
            case "GLOB_QE":
              cell.SetTexts("", res1.CapacitySubc, enUnits.ut_K_HeatCap, this.Options, res1.CapacitySubc <= 0);
              break;
            case "CSVH_KLeistMin":
              cell.SetTexts(this.ResDbl(res1.CapacityMin, enUnits.ut_K_HeatCap, true), 0, enUnits.ut_None, this.Options, res1.CapacityMin <= 0);
              break;
            case "CSVH_KLeistMax":
              cell.SetTexts(this.ResDbl(res1.CapacityMax, enUnits.ut_K_HeatCap, true), 0, enUnits.ut_None, this.Options, res1.CapacityMax <= 0);
              break;
            case "FWV_Pass":
              // With the "#" format, a pass count of 0 produces empty text, and values with
              // fractions are rounded. The flag is always false.
              cell.SetTexts(res1.PassCnt.ToString("#"), 0, enUnits.ut_None, this.Options, false);
              break;
            case "FWV_Qwmax":
              cell.SetTexts("", res1.CapacityMax, enUnits.ut_K_HeatCap, this.Options, res1.CapacityMax <= 0);
              break;
            case "FWV_TWA":
              // The water outlet temperature always passes false, whatever its value.
              cell.SetTexts("", res1.TempWaterOut, enUnits.ut_J_Temp, this.Options, false);
              break;
            case "FWV_Vol":
              cell.SetTexts("", res1.VolFlow, enUnits.ut_VolFlowWater, this.Options, res1.VolFlow <= 0);
              break;
            case "FWV_Volmin":
              cell.SetTexts("", res1.VolFlowMin, enUnits.ut_VolFlowWater, this.Options, res1.VolFlowMin <= 0);
              break;
            case "FWV_Volmax":
              cell.SetTexts("", res1.VolFlowMax, enUnits.ut_VolFlowWater, this.Options, res1.VolFlowMax <= 0);
              break;
            case "FWV_WI":
              cell.SetTexts("", res1.FlowSpeed, enUnits.G, this.Options, res1.FlowSpeed <= 0);
              break;
            case "FWV_Vmax":
              cell.SetTexts("", res1.FlowSpeedMax, enUnits.G, this.Options, res1.FlowSpeedMax <= 0);
              break;
            case "FWV_DP":
              cell.SetTexts("", res1.PressDrop, enUnits.ut_J_Druckdiff, this.Options, res1.PressDrop <= 0);
              break;
            case "GLOB_CoolingMethod":
              // This case sets Text1 directly instead of calling SetTexts. CapacityAddc <= 0 gives
              // "--". A positive CapacityAddc gives "LI" when LiqInjectTemp > 0, and the localized
              // GLOB_Extern token otherwise.
              cell.Text1 = res1.CapacityAddc > 0 ? (res1.LiqInjectTemp > 0 ? "LI" : DataBase.Token("GLOB_Extern", Options.Lang)) : "--";
              break;
            case "TORNEVAN_TTh":
              cell.SetTexts("", res1.TempHotGas, enUnits.ut_J_Temp, this.Options, res1.TempHotGas <= 0);
              break;
            case "GLOB_VdpfM":
              // These mass-flow rows pass ComprNo > 0 as the flag, not a test on the shown value.
              cell.SetTexts("", res1.CO2_MEvap, enUnits.ut_Massenstrom, this.Options, res1.ComprNo > 0); // Only valid a compr is selected
              break;
            case "GLOB_MC":
            case "GLOB_MCGas":
              cell.SetTexts("", res1.CO2_MCond, enUnits.ut_Massenstrom, this.Options, res1.ComprNo > 0); // only valid if a compr is selected
              break;
              
            default:
              // Tokens not listed in the switch go to the derived-class hook. If the hook also
              // returns false, the cell shows "?", which marks a token that no code handled.
              if (this.GetResultMatrixRowCell(tok, var, res1, cell) == false)
                cell.SetTexts("?", 0, enUnits.ut_None, this.Options, false);
              break;
          }


          // Default formatting "STD"-format
          if (cell != null && string.IsNullOrEmpty(cell.Style))
          {
            // Default styles are applied only when neither SetTexts nor the hook set a Style.
            // Every third row uses the "STD3" prefix.
            if (this.resmxrowcnt % 3 == 0)
              cell.Style = "STD3";
            else
              cell.Style = "STD";

            // Highlight PAR-rows
            if (this.Input.ModePAR || this.Input.ModeEER || this.Input.ModeCO2)
            {
              // In PAR, EER or CO2 mode, the style reflects the kind of result. CircleNo 0 rows
              // (and in CO2 mode also non-negative circuits with ComprNo 0) get _sys. Other
              // ComprNo 0 rows get _circ, with "2" appended for CircleNo 2. Compressor rows with
              // CapStepNo other than 1 get _cr. With resmxrowcnt 6 outside CO2 mode, a CircleNo 2,
              // ComprNo 0 result yields "STD3_circ2".
              if (res1.CircleNo == 0 || (this.Input.ModeCO2 && res1.CircleNo >= 0 && res1.ComprNo == 0))
              {
                // Operating point header (and also with CO2)
                if (this.resmxrowcnt % 3 == 0)
                  cell.Style = "STD3_sys";
                else
                  cell.Style = "STD_sys";
              }
              else
                if (res1.ComprNo == 0)  // Operating point header with EER missing!
                {
                  if (this.resmxrowcnt % 3 == 0)
                    cell.Style = "STD3_circ" + (res1.CircleNo == 2 ? "2" : "");
                  else
                    cell.Style = "STD_circ" + (res1.CircleNo == 2 ? "2" : "");
                }
                else
                  if (res1.CapStepNo != 1)
                  {
                    // Capacity steps
                    if (this.resmxrowcnt % 3 == 0)
                      cell.Style = "STD3_cr";
                    else
                      cell.Style = "STD_cr";
                  }
            }
          }

          // Each qualifying result adds exactly one cell, so the row holds two leading cells plus
          // one per result that passed the module filter.
          cells.Add(cell);
        }
      }


      // The finished row is appended to the shared ResMatrix, which is not cleared here. Repeated
      // calls accumulate rows in call order.
      Output.ResMatrix.Mx.Add(cells);
    }

    /// <summary>
    /// Get one result matrix row cell 
    /// </summary>
    /// <param name="tok">Token</param>
    /// <param name="var">Variable</param>
    /// <param name="res">Operating point result</param>
    /// <returns>If false, default is done 
    /// If true, default must not be done</returns>
    protected virtual bool GetResultMatrixRowCell(string tok, string var, OpPointResult res, ResultMatrixCell cell)
    {
      // The base implementation returns false, so any token missing from the switch shows "?". An
      // override fills the given cell and returns true to keep its own content.
      return false;
    }

    /// <summary>
    /// Get one result matrix row legend cell 
    /// </summary>
    /// <param name="tok">Token</param>
    /// <param name="var">Variable</param>
    /// <returns>If false, default is done 
    /// If true, default must not be done</returns>
    protected virtual bool GetResultMatrixLegendCell(string tok, string var, ResultMatrixCell cell)
    {
      // The base implementation returns false, so the legend comes from the DataBase token. An
      // override writes into the passed cell and returns true to skip that lookup.
      return false;
    }

    /// <summary>
    /// Get result matrix "Logo"
    /// </summary>
    public virtual void GetResultMatrix_Logo()
    {
      // The logo row uses the same two leading empty cells, then one cell per result in
      // CalcResList. Unlike the value rows, it applies no modulFHHC circle filter and does not
      // touch resmxrowcnt.
      var cells  = new List<ResultMatrixCell>();

      var cell = new ResultMatrixCell() ;

      cells.Add(cell); // Column 0
      cell = new ResultMatrixCell();

      cells.Add(cell); // Column 1

      // Watch over operating points
      foreach (var res1 in this.Output.CalcResList)
      {
        // The row
        cell = new ResultMatrixCell() ;
        // Only results flagged ShowAsercomCert get an image name: "asercomcert", or "asercomcert2"
        // in modulGLHH. All other cells stay empty.
        if (res1.ShowAsercomCert)
        {
          var p = "asercomcert";
          p += (this.Input.ModulID == enModulID.modulGLHH ? "2" : "");
          cell.Image = p;
        }

        cells.Add(cell);
      }

      Output.ResMatrix.Mx.Add(cells);
    }

    /// <summary>
    /// Get result matrix ovw-table
    /// </summary>
    public virtual void GetResultMatrix_Ovw()
    {
      // Unlike ResMatrix, the overview is cleared first, so each call rebuilds it completely.
      this.Output.ResMatrixOvw.Mx.Clear();

      var cells = new List<ResultMatrixCell>();

      // Operating point header
      this.Output.ResMatrixOvw.Mx.Add(cells);
      // The header list was already stored in Mx before it is filled. Because the list is held by
      // reference, cells added afterwards still appear in that row.
      var cell = new ResultMatrixCell() ;
      cell.Style = "STD_leg";

      cells.Add(cell); // Column 0
      // Each operating point takes a group of three cells, or four in PAR mode. This group width
      // must match the Qe/Pe/EER and percentage columns of every row below. Only the first cell of
      // each group carries the header text.
      for (int i = 1 ; i <= this.Input.NumbOfOpPoints ; i++)
      {
        cell = new ResultMatrixCell();
        // In EER mode (except CO2 low-side selection), headers are load steps that drop by 25
        // percent per point: i = 1 gives "100%", 2 gives "75%", 4 gives "25%", and a fifth point
        // would give "0%". Otherwise the text comes from the zero-based index through
        // IndexToLetterString.
        if (this.Input.ModeEER && this.Input.CalcMethod != enCalcMethod.CO2TranscriticalLowSideCompressorSelection)
        {
          // Load distribution
          double lasteinteilung = 1.0 - (i - 1) * 0.25;
          cell.Text1 = lasteinteilung.ToString("0%");
        }
        else
          cell.Text1 = Converter.IndexToLetterString(i - 1);

        cell.Style = "OPPOINT";
        cells.Add(cell);
        cell = new ResultMatrixCell();
        cells.Add(cell);
        cell = new ResultMatrixCell();
        cells.Add(cell);
        if (this.Input.ModePAR)
        {
          cell = new ResultMatrixCell();
          cells.Add(cell);
        }
      }
      // Every overview row ends with one extra trailing cell after the operating-point groups.
      cell = new ResultMatrixCell();
      cells.Add(cell);  // Column 1

      // Temperatures
      if (this.Input.ModePAR || this.Input.ModeEER || this.Input.ModeTORNEVAN)
      {
        // The first temperature row exists only in PAR, EER or TORNEVAN mode. It reads Temp0 from
        // SelPerOpPoints by zero-based index, so that list needs at least NumbOfOpPoints entries.
        // The value is printed without a unit, and the unit goes in the next cell.
        cells = new List<ResultMatrixCell>();
        this.Output.ResMatrixOvw.Mx.Add(cells);
        cell = new ResultMatrixCell() ;
        cell.Text1 = DataBase.Token("GLOB_TTo", this.Options.Lang);
        cell.Style = "STD_leg";

        cells.Add(cell); // Column 0
        for (int i = 1 ; i <= this.Input.NumbOfOpPoints ; i++)
        {
          cell = new ResultMatrixCell() ;
          cell.Text1 = this.ResDbl(this.Input.SelPerOpPoints[i - 1].Temp0, enUnits.ut_UnitLess, false);
          cells.Add(cell);
          cell = new ResultMatrixCell() ;
          // The unit text follows the unit system: IP units when Options.UnitSystem is IP,
          // otherwise the other system.
          cell.Text1 = Converter.Units(enUnits.ut_J_Temp, this.Options.UnitSystem == enUnitSystem.IP);
          cells.Add(cell);
          cell = new ResultMatrixCell() ;
          cells.Add(cell);
          if (this.Input.ModePAR)
          {
            cell = new ResultMatrixCell() ;
            cells.Add(cell);
          }
        }
        cell = new ResultMatrixCell();
        cells.Add(cell);     // Column 1
      }

      // Temperatures
      if (this.Input.ModePAR || this.Input.ModeEER || this.Input.ModeTORNEVAN)
      {
        // The second temperature row appears under the same modes and shows TempCA. Its legend
        // depends on mode: FWV_TWE for water-cooled chillers in EER mode, FLH_Tamb for other EER
        // uses, and GLOB_TTc otherwise. All its cells are styled STD3.
        cells = new List<ResultMatrixCell>();
        this.Output.ResMatrixOvw.Mx.Add(cells);

        cell = new ResultMatrixCell() ;

        if (this.Input.ModeEER)
        {
          if (this.Input.UsageType == enUsageType.ChillerWC)
            cell.Text1 = DataBase.Token("FWV_TWE", this.Options.Lang);
          else
            cell.Text1 = DataBase.Token("FLH_Tamb", this.Options.Lang);
        }
        else
          cell.Text1 = DataBase.Token("GLOB_TTc", this.Options.Lang);

        cell.Style = "STD3_leg";

        cells.Add(cell); // Column 0

        for (int i = 1; i <= this.Input.NumbOfOpPoints; i++)
        {
          cell = new ResultMatrixCell();
          cell.Text1 = this.ResDbl(this.Input.SelPerOpPoints[i - 1].TempCA, enUnits.ut_UnitLess, false);
          cell.Style = "STD3";
          cells.Add(cell);
          cell = new ResultMatrixCell();
          cell.Text1 = Converter.Units(enUnits.ut_J_Temp, this.Options.UnitSystem == enUnitSystem.IP);
          cell.Style = "STD3";
          cells.Add(cell);
          cell = new ResultMatrixCell();
          cell.Style = "STD3";
          cells.Add(cell);
          if (this.Input.ModePAR)
          {
            cell = new ResultMatrixCell();
            cell.Style = "STD3";
            cells.Add(cell);
          }
        }

        cell = new ResultMatrixCell();
        cells.Add(cell);     // Column 1
      }

      // Unit-Headers
      cells = new List<ResultMatrixCell>();
      // The column titles per group are Qe, Pe, then COP for CO2 low-side selection or EER
      // otherwise, plus the PAR_outPct token in PAR mode. This order fixes the meaning of the
      // value columns in every data row below.
      this.Output.ResMatrixOvw.Mx.Add(cells);

      cell = new ResultMatrixCell() ;
      cells.Add(cell); // Column 0

      for (int i = 0; i < this.Input.NumbOfOpPoints; i++)
      {
        // Operating point header
        cell = new ResultMatrixCell() ;
        cell.Text1 = "Qe";

        cells.Add(cell);
        cell = new ResultMatrixCell() ;
        
        cell.Text1 = "Pe";

        cells.Add(cell);
        cell = new ResultMatrixCell() ;
        // @ Begin F14
        cell.Text1 = (this.Input.CalcMethod == enCalcMethod.CO2TranscriticalLowSideCompressorSelection) ? "COP" : "EER";
        // @ End F14
        cells.Add(cell);

        if (this.Input.ModePAR)
        {
          cell = new ResultMatrixCell() ;
          cell.Text1 = DataBase.Token("PAR_outPct", this.Options.Lang);

          cells.Add(cell);
        }
      }

      cell = new ResultMatrixCell();
      cells.Add(cell);     // Column 1

      // Units
      cells = new List<ResultMatrixCell>();
      // The units row repeats the same column order, with unit strings chosen by the unit system.
      this.Output.ResMatrixOvw.Mx.Add(cells);

      cell = new ResultMatrixCell() ;
      cells.Add(cell); // Column 0

      for (int i = 0; i < this.Input.NumbOfOpPoints; i++)
      {
        cell = new ResultMatrixCell() ;
        cell.Text1 = Converter.Units(enUnits.ut_K_HeatCap, this.Options.UnitSystem == enUnitSystem.IP);
        cells.Add(cell);
        cell = new ResultMatrixCell() ;
        cell.Text1 = Converter.Units(enUnits.ut_Leistung, this.Options.UnitSystem == enUnitSystem.IP);
        cells.Add(cell);
        cell = new ResultMatrixCell() ;
        cell.Text1 = Converter.Units(enUnits.ut_COP, this.Options.UnitSystem == enUnitSystem.IP);
        cells.Add(cell);

        if (this.Input.ModePAR)
        {
          cell = new ResultMatrixCell() ;
          cell.Text1 = Converter.Units(enUnits.ut_Percent, this.Options.UnitSystem == enUnitSystem.IP);
          cells.Add(cell);
        }
      }

      cell = new ResultMatrixCell();
      cells.Add(cell);     // Column 1


      // The totals row is skipped for CO2 low-side selection. Otherwise each CircleNo 0 result
      // fills one group. The third column prefers COP when it is positive and falls back to EER.
      // The ratio column shows CapacityEvapRatio only with capacity preselection and 0 otherwise.
      if (this.Input.CalcMethod != enCalcMethod.CO2TranscriticalLowSideCompressorSelection)
      {
        cells = new List<ResultMatrixCell>();
        this.Output.ResMatrixOvw.Mx.Add(cells);

        cell = new ResultMatrixCell() ;
        cell.Text1 = DataBase.Token("PAR_Total", this.Options.Lang); ;
        cell.Style = "HDLN1_leg";

        cells.Add(cell); // Column 0
        foreach (var res in this.Output.CalcResList)
        {
          if (res.CircleNo == 0)
          {
            cell = new ResultMatrixCell() ;
            cell.Text1 = this.ResDbl(res.CapacityEvap, enUnits.ut_UnitLess, true);
            cell.Style = "HDLN1_small";
            cells.Add(cell);
            cell = new ResultMatrixCell() ;
            cell.Text1 = this.ResDbl(res.PowerConsum, enUnits.ut_UnitLess, true);
            cell.Style = "HDLN1_small";
            cells.Add(cell);
            cell = new ResultMatrixCell() ;
            // @ Begin F14
            cell.Text1 = this.ResDbl(res.COP > 0 ? res.COP : res.EER, enUnits.ut_UnitLess, true);
            // @ End F14
            cell.Style = "HDLN1_small";
            cells.Add(cell);

            if (this.Input.ModePAR)
            {
              cell = new ResultMatrixCell() ;
              cell.Text1 = this.ResDbl((this.Input.Flags_PreselCapa ? res.CapacityEvapRatio : 0), enUnits.ut_UnitLess, true);
              cell.Style = "HDLN1_small";
              cells.Add(cell);
            }
          }
        }
        cell = new ResultMatrixCell();
        cell.Style = "";
        // This trailing cell is the only one in the overview with Special set, and it carries no
        // style.
        cell.Special = "DOWNLD";
        cells.Add(cell); // Column 1
      }

      // The circuit 1 summary row is added only when circuit 2 has compressors. It uses results
      // with CircleNo 1 and ComprNo 0 and always shows EER in the third column.
      if (this.Input.NumbOfCompr2 > 0)
      {
        cells = new List<ResultMatrixCell>();
        this.Output.ResMatrixOvw.Mx.Add(cells);

        cell = new ResultMatrixCell() ;
        cell.Text1 = DataBase.Token("PAR_Circle", this.Options.Lang) + " 1";
        cell.Style = "HDLN2_leg";

        cells.Add(cell); // Column 0
        foreach (var res in this.Output.CalcResList)
        {
          if (res.CircleNo == 1 && res.ComprNo == 0)
          {
            cell = new ResultMatrixCell() ;
            cell.Text1 = this.ResDbl(res.CapacityEvap, enUnits.ut_UnitLess, true);
            cell.Style = "HDLN2_small";
            cells.Add(cell);
            cell = new ResultMatrixCell() ;
            cell.Text1 = this.ResDbl(res.PowerConsum, enUnits.ut_UnitLess, true);
            cell.Style = "HDLN2_small";
            cells.Add(cell);
            cell = new ResultMatrixCell() ;
            cell.Text1 = this.ResDbl(res.EER, enUnits.ut_UnitLess, true);
            cell.Style = "HDLN2_small";
            cells.Add(cell);

            if (this.Input.ModePAR)
            {
              cell = new ResultMatrixCell() ;
              cell.Text1 = this.ResDbl((this.Input.Flags_PreselCapa ? res.CapacityEvapRatio : 0), enUnits.ut_UnitLess, true);
              cell.Style = "HDLN2_small";
              cells.Add(cell);
            }
          }
        }

        cell = new ResultMatrixCell();
        cells.Add(cell);     // Column 1
      }

      // In CO2 low-side mode, the compressor rows are styled HDLN1 and show the required capacity
      // instead of the evaporator capacity. In other modes, their style stays empty.
      bool iscoom = this.Input.CalcMethod == enCalcMethod.CO2TranscriticalLowSideCompressorSelection;
      // One row is built per circuit 1 compressor. Any result with ErrorNr < 0 adds a group of
      // dashes to every compressor row, whatever its circuit or compressor. The name or dash in
      // column 0 is added only for OppointNo 1, so each row is expected to start at the first
      // operating point.
      for (int i = 1; i <= this.Input.NumbOfCompr1; i++)
      {
        cells = new List<ResultMatrixCell>();
        this.Output.ResMatrixOvw.Mx.Add(cells);

        foreach (var res in this.Output.CalcResList)
        {
          if (res.ErrorNr < 0)
          {
            if (res.OppointNo == 1)
            {
              cell = new ResultMatrixCell() ;
              cell.Text1 = "--";
              cell.Style = iscoom ? "HDLN1_leg" : "";

              cells.Add(cell); // Column 0
            }
            cell = new ResultMatrixCell() ;
            cell.Text1 = "--";
            cell.Style = iscoom ? "HDLN1_small" : "";
            cells.Add(cell);
            cell = new ResultMatrixCell() ;

            cell.Text1 = "--";
            cell.Style = iscoom ? "HDLN1_small" : "";
            cells.Add(cell);
            cell = new ResultMatrixCell();
            cell.Text1 = "--";
            cell.Style = iscoom ? "HDLN1_small" : "";
            cells.Add(cell); 
            if (this.Input.ModePAR)
            {
              cell = new ResultMatrixCell() ;
              cell.Text1 = "--";
              cell.Style = iscoom ? "HDLN1_small" : "";

              cells.Add(cell);
            }
          }
          else
            if (res.CircleNo == 1 && res.ComprNo == i && res.CRStepNo == 1 && res.CapStepNo == 1)
            {
              if (res.OppointNo == 1)
              {
                cell = new ResultMatrixCell() ;
                // The ComprTypeMC name is preferred when it is not empty; otherwise ComprType is
                // used.
                cell.Text1 = (res.ComprTypeMC != "" ? res.ComprTypeMC : res.ComprType);
                cell.Style = iscoom ? "HDLN1_leg" : "";
                cells.Add(cell);
              }
              cell = new ResultMatrixCell();
              cell.Text1 = this.ResDbl((iscoom ? res.CapacityRequ : res.CapacityEvap), enUnits.ut_UnitLess, true);
              cell.Style = iscoom ? "HDLN1_small" : "";
              cells.Add(cell);
              cell = new ResultMatrixCell() ;
              cell.Text1 = this.ResDbl(res.PowerConsum, enUnits.ut_UnitLess, true);
              cell.Style = iscoom ? "HDLN1_small" : "";
              cells.Add(cell);
              cell = new ResultMatrixCell();
              // Like the totals row, the third column shows COP when it is positive and falls back
              // to EER.
              cell.Text1 = this.ResDbl(res.COP > 0 ? res.COP : res.EER, enUnits.ut_UnitLess, true);
              cell.Style = iscoom ? "HDLN1_small" : "";
              cells.Add(cell);

              if (this.Input.ModePAR)
              {
                cell = new ResultMatrixCell() ;
                // Compressor rows show CapacityRatio here, while the totals and circuit rows show
                // CapacityEvapRatio gated by preselection.
                cell.Text1 = this.ResDbl(res.CapacityRatio, enUnits.ut_UnitLess, true);
                cell.Style = iscoom ? "HDLN1_small" : "";

                cells.Add(cell);
              }
            }
        }

        cell = new ResultMatrixCell();
        cells.Add(cell);     // Column 1
      }

      // Circuit 2 gets its own summary row from CircleNo 2, ComprNo 0 results, followed by one row
      // per circuit 2 compressor that uses the same matching and dash rules as circuit 1.
      if (this.Input.NumbOfCompr2 > 0)
      {
        cells = new List<ResultMatrixCell>();
        this.Output.ResMatrixOvw.Mx.Add(cells);

        cell = new ResultMatrixCell() ;
        cell.Text1 = DataBase.Token("PAR_Circle", this.Options.Lang) + " 2";
        cell.Style = "HDLN2_leg";

        cells.Add(cell); // Column 0
        foreach (var res in this.Output.CalcResList)
        {
          if (res.CircleNo == 2 && res.ComprNo == 0)
          {
            cell = new ResultMatrixCell() ;
            cell.Text1 = this.ResDbl(res.CapacityEvap, enUnits.ut_UnitLess, true);
            cell.Style = "HDLN2_small";
            cells.Add(cell);
            cell = new ResultMatrixCell() ;
            cell.Text1 = this.ResDbl(res.PowerConsum, enUnits.ut_UnitLess, true);
            cell.Style = "HDLN2_small";
            cells.Add(cell);
            cell = new ResultMatrixCell() ;
            cell.Text1 = this.ResDbl(res.EER, enUnits.ut_UnitLess, true);
            cell.Style = "HDLN2_small";
            cells.Add(cell);

            if (this.Input.ModePAR)
            {
              cell = new ResultMatrixCell() ;
              cell.Text1 = this.ResDbl((this.Input.Flags_PreselCapa ? res.CapacityEvapRatio : 0), enUnits.ut_UnitLess, true);
              cell.Style = "HDLN2_small";
              cells.Add(cell);
            }
          }
        }

        cell = new ResultMatrixCell();
        cells.Add(cell);     // Column 1

        // In these circuit 2 compressor rows, only the PAR ratio cells receive the HDLN1 style in
        // CO2 low-side mode. All other cells keep an empty style.
        for (int i = 1; i <= this.Input.NumbOfCompr2; i++)
        {
          cells = new List<ResultMatrixCell>();
          this.Output.ResMatrixOvw.Mx.Add(cells);

          foreach (var res in this.Output.CalcResList)
          {
            if (res.ErrorNr < 0)
            {
              if (res.OppointNo == 1)
              {
                cell = new ResultMatrixCell() ;
                cell.Text1 = "--";
                cells.Add(cell);
              }

              cell = new ResultMatrixCell() ;
              cell.Text1 = "--";
              cells.Add(cell);
              cell = new ResultMatrixCell() ;

              cell.Text1 = "--";
              cells.Add(cell);
              cell = new ResultMatrixCell() ;
              cell.Text1 = "--";
              cells.Add(cell);
              if (this.Input.ModePAR)
              {
                cell = new ResultMatrixCell() ;
                cell.Text1 = "--";
                cell.Style = iscoom ? "HDLN1_small" : "";
                cells.Add(cell);
              }
            }
            else
              if (res.CircleNo == 2 && res.ComprNo == i && res.CRStepNo == 1 && res.CapStepNo == 1)
              {
                if (res.OppointNo == 1)
                {
                  cell = new ResultMatrixCell() ;
                  cell.Text1 = (res.ComprTypeMC != "" ? res.ComprTypeMC : res.ComprType);
                  cells.Add(cell);
                }
                cell = new ResultMatrixCell() ;

                cell.Text1 = this.ResDbl(res.CapacityEvap, enUnits.ut_UnitLess, true);
                cells.Add(cell);
                cell = new ResultMatrixCell() ;

                cell.Text1 = this.ResDbl(res.PowerConsum, enUnits.ut_UnitLess, true);
                cells.Add(cell);
                cell = new ResultMatrixCell() ;

                // For circuit 2 compressors, the third column follows the mode instead of a
                // positive-value fallback: COP outside EER mode and EER in EER mode.
                if (!(this.Input.ModeEER))
                  cell.Text1 = this.ResDbl(res.COP, enUnits.ut_UnitLess, true);
                else
                  cell.Text1 = this.ResDbl(res.EER, enUnits.ut_UnitLess, true);

                cells.Add(cell);
                if (this.Input.ModePAR)
                {
                  cell = new ResultMatrixCell() ;
                  cell.Text1 = this.ResDbl(res.CapacityRatio, enUnits.ut_UnitLess, true);
                  cell.Style = iscoom ? "HDLN1_small" : "";
                  cells.Add(cell);
                }
              }
          }

          cell = new ResultMatrixCell();
          cells.Add(cell);     // Column 1
        }
      }
    }

    /// <summary>
    /// Get special inherited result matrix  
    /// </summary>
    public virtual void GetResultMatrix()
    {
    }
  }
}
