/*
 * xUnit tests that drive the calculation core through the same objects the window uses. A
 * CalculationManager for a fresh UserData selects a module, inputs are set through the
 * InputElements of its UILogic with SetField, and Calculate fills Output, whose result list,
 * result matrix, PDF or LOT sheet are then checked. Each test builds its own manager, so the only
 * state the tests share is TordalioFunction.TordalioDLL, set once by the static constructor. Most
 * assertions check relations between results, such as capacity falling with the evaporating
 * temperature, pack totals equal to their compressors' sum and shares adding up to 100 %. Fixed
 * values are checked only for the rating points of the season methods.
 */
using System;
using System.IO;
using System.Linq;
using Tordalio;
using Xunit;

namespace Tests
{
    /// <summary>The calculation core as the window drives it: CalculationManager, the UILogic's inputs, Calculate, documents.</summary>
    public class CalculationTests
    {
        /// <summary>
        /// Runs once before the first test of the class uses it, so every calculation below finds
        /// TordalioFunction.TordalioDLL set.
        /// </summary>
        static CalculationTests()
        {
            TordalioFunction.TordalioDLL = new GalriRio.GalriRio();
        }

        private static int NumberField(InputElement el)
        {
            // Gives the index of the element's first InputNumber field, or -1 when it has none.
            return Array.FindIndex(el.Fields, f => f is InputNumber);
        }

        [Fact]
        public void HsCalculationThroughTheManagerGivesTheStandInsValues()
        {
            CalculationManager man = new CalculationManager(new UserData(Guid.NewGuid()));
            // SetCurrentModule returns true when the module was selected, and the test stops here
            // if it was not.
            Assert.True(man.SetCurrentModule(enModulID.HS, true));
            CalculationBase calc = man.CurrentCalculation;
            UILogicBase ui = calc.UILogic;

            InputElement type = ui.FindElement(UILogicBase.InputID.ComprType);
            // First throws if the type list does not offer this compressor, which fails the test
            // before any calculation.
            ComboBoxElement hsk = ((InputComboBox)type.Fields[1]).Elements.First(e => e.value as string == "HSK8591-180");
            type.SetField(0, true);     // "Compressor type" instead of "Cooling capacity", as the user picks it
            type.SetField(1, hsk);
            InputElement t0 = ui.FindElement(UILogicBase.InputID.Temp0);
            t0.SetField(NumberField(t0), -10.0);
            // This is checked before calculating, so a failure further down cannot come from an
            // input the UI rejected.
            Assert.False(ui.ValidationFailed);
            calc.Calculate();
            Assert.Equal(0, calc.Output.FatalErrorNr);
            // Kept for the comparison with the -20 degC calculation below.
            OpPointResult warm = calc.Output.CalcResList[0];
            Assert.Equal("HSK8591-180", warm.ComprType);
            Assert.True(warm.Capacity > 0 && warm.PowerConsum > 0);

            // a lower evaporating temperature: the stand-in's polynomial gives less capacity
            t0.SetField(NumberField(t0), -20.0);
            calc.Calculate();
            Assert.True(calc.Output.CalcResList[0].Capacity < warm.Capacity);

            // the results go into the PDF the window exports
            using (MemoryStream pdf = new MemoryStream())
            using (DocuGenerator gen = new DocuGenerator())
            {
                // The PDF is written into the memory stream, and its first four bytes must be the
                // "%PDF" file header.
                Assert.True(gen.CreatePDF(calc, DocuResultPageMode.Details, pdf));
                Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf.ToArray(), 0, 4));
            }
        }

        [Fact]
        public void EscSeriesOfferAndCalculateTheirOwnTypes()
        {
            CalculationManager man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(enModulID.ESC, true));
            CalculationBase calc = man.CurrentCalculation;
            man.UILogic.FindElement(UILogicBase.InputID.Refrigerant).SetField(1, enRef.R134a);
            InputElement series = man.UILogic.FindElement(UILogicBase.InputID.Series);
            InputElement type = man.UILogic.FindElement(UILogicBase.InputID.ComprType);
            foreach (enSeries s in new[] { enSeries.OS, enSeries.ESC_ORBITPlus, enSeries.ESC_ORBIT, enSeries.ESC_ORBITBoreal })
            {
                series.SetField(1, s);
                // The offered types are read after each series change, so each series' results are
                // checked against the list of that same series.
                string[] offered = ((InputComboBox)type.Fields[1]).Elements.Select(e => (string)e.value).ToArray();
                calc.Calculate();   // by the cooling capacity: the series' own types
                // The engine's error text becomes the assertion message.
                Assert.True(calc.Output.FatalErrorNr == 0, calc.Output.FatalErrorTxt);
                Assert.All(calc.Output.CalcResList, r => Assert.Contains(r.ComprType, offered));
                Assert.True(calc.Output.CalcResList[0].Capacity > 0);
            }
        }

        [Fact]
        public void CondensingUnitIsTheOneMeetingTheRequiredCapacity()
        {
            CalculationManager man = new CalculationManager(new UserData(Guid.NewGuid()));
            foreach (enModulID module in new[] { enModulID.LH, enModulID.LSH })
            {
                // The same manager switches modules, so the current calculation and the capacity
                // row are fetched again inside the loop.
                Assert.True(man.SetCurrentModule(module, true));
                CalculationBase calc = man.CurrentCalculation;
                InputElement capacity = man.UILogic.FindElement(UILogicBase.InputID.Capacity);
                capacity.SetField(NumberField(capacity), 2.0);
                calc.Calculate();
                Assert.True(calc.Output.FatalErrorNr == 0, calc.Output.FatalErrorTxt);
                // Single also asserts that exactly one unit is returned.
                OpPointResult small = calc.Output.CalcResList.Single();
                Assert.True(small.Capacity >= 2.0, small.ComprType + " " + small.Capacity);
                Assert.DoesNotContain(DataBase.Token("FLH_Note1", enLanguage.EN), small.NormTxt);     // the engine's power input includes the fans
                // more than the largest unit gives: the largest one
                capacity.SetField(NumberField(capacity), 30.0);
                calc.Calculate();
                OpPointResult large = calc.Output.CalcResList.Single();
                Assert.NotEqual(small.ComprType, large.ComprType);
                Assert.True(large.Capacity > small.Capacity);
            }
        }

        [Fact]
        public void WaterCooledCondenserShowsTheGivenWaterFlowAndItsVelocity()
        {
            CalculationManager man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(enModulID.WV, true));
            CalculationBase calc = man.CurrentCalculation;
            InputElement capacity = man.UILogic.FindElement(UILogicBase.InputID.Capacity);
            capacity.SetField(NumberField(capacity), 40.0);
            InputElement water = man.UILogic.FindElement(UILogicBase.InputID.WaterOutTempVol);
            // The mode is set before the number, so the number field is read as a volume flow.
            water.SetField(0, enWaterOutTempVolMode.VolumeFlow);
            water.SetField(NumberField(water), 10.0);
            calc.Calculate();
            Assert.True(calc.Output.FatalErrorNr == 0, calc.Output.FatalErrorTxt);
            Assert.NotEmpty(calc.Output.CalcResList);
            Assert.All(calc.Output.CalcResList, r =>
            {
                // Each result's volume flow must equal the 10.0 given, to 6 decimal places.
                Assert.Equal(10.0, r.VolFlow, 6);
                Assert.InRange(r.FlowSpeed, 0.5, r.FlowSpeedMax);   // m/s in the condenser's tubes
            });
            // Single requires exactly one matrix row whose second cell is the translated water row
            // caption; the unit in its third cell must be " m/s".
            var row = calc.Output.ResMatrix.Mx.Single(l => l.Count > 2 && l[1].Text1 == DataBase.Token("FWV_WI", calc.Options.Lang));
            Assert.Equal(" m/s", row[2].Text2);
        }

        [Fact]
        public void Co2ResultBlocksListTheValuesOfTheirOwnStage()
        {
            CalculationManager man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(enModulID.CO2, true));
            CalculationBase calc = man.CurrentCalculation;
            // The CO2 module is calculated with its default inputs.
            calc.Calculate();
            Assert.True(calc.Output.FatalErrorNr == 0, calc.Output.FatalErrorTxt);
            var mx = calc.Output.ResMatrix.Mx;
            // one "Power input" row per stage block: the MT stage only (the flash gas system has no LT stage), with its results' values
            var power = mx.Where(l => l.Count > 2 && l[1].Text1 == DataBase.Token("GLOB_LAufn", calc.Options.Lang)).ToArray();
            OpPointResult[] res = calc.Output.CalcResList.Where(r => r.CircleNo == 2).ToArray();
            // Assert.Single also requires exactly one power row. Its cells from the third on must
            // equal, in order, the power inputs of the circle 2 results, formatted with DblStr in
            // the options' decimal mode.
            Assert.Equal(res.Select(r => Converter.DblStr(r.PowerConsum, calc.Options.DecimalCharMode)), Assert.Single(power).Skip(2).Select(c => c.Text1));
            // rows of mass flows (kg/h) are not named as capacities
            Assert.All(mx.Where(l => l.Count > 2 && l.Skip(2).Any(c => c.Text2 == " kg/h")), l => Assert.DoesNotContain("capacity", l[1].Text1));
            // the even capacity shares of the stage's 3 compressors add up to 100 %
            Assert.Equal(100, Enumerable.Range(0, calc.Input.ComprCountArray[(int)enCO2Step.MT]).Sum(k => calc.Input.ComprRatioArray[(int)enCO2Step.MT, k]), 3);
        }

        /// <summary>The window's season button (ProjectForm.ToggleSeasonView).</summary>
        private static CalculationInput ToggleSeasonView(CalculationManager man, enModulID module)
        {
            Assert.True(man.SetCurrentModule(module, true));
            Assert.True(man.CurrentCalculation.GetIconEnabledStatus(enIcon.eer, man.User));
            man.CurrentCalculation.Input.ModeEER = !man.CurrentCalculation.Input.ModeEER;
            man.UILogic.UpdateAll(false);
            return man.CurrentCalculation.Input;
        }

        [Fact]
        public void ParallelViewCalculatesThePackAtEachOperatingPoint()
        {
            CalculationManager man = new CalculationManager(new UserData(Guid.NewGuid()));
            foreach (enModulID module in new[] { enModulID.HS, enModulID.SHK })   // a pack of 3; one compressor (no pack input), 2 points
            {
                Assert.True(man.SetCurrentModule(module, true));
                CalculationBase calc = man.CurrentCalculation;
                Assert.True(calc.GetIconEnabledStatus(enIcon.parallel, man.User));
                calc.Input.ModePAR = true;   // ProjectForm.ToggleParallelView
                man.UILogic.UpdateAll(false);
                calc.Calculate();
                Assert.True(calc.Output.FatalErrorNr == 0, calc.Output.FatalErrorTxt);
                for (int op = 1; op <= calc.Input.NumbOfOpPoints; op++)
                {
                    // ComprNo 0 marks the pack total, and each point must have exactly one.
                    // Results with a ComprNo above 0 belong to the single compressors.
                    OpPointResult total = calc.Output.CalcResList.Single(r => r.OppointNo == op && r.ComprNo == 0);
                    OpPointResult[] compr = calc.Output.CalcResList.Where(r => r.OppointNo == op && r.ComprNo > 0).ToArray();
                    // With NumbOfCompr1 at 0, as in a single-compressor module, one compressor
                    // result is expected per point.
                    Assert.Equal(Math.Max(1, calc.Input.NumbOfCompr1), compr.Length);
                    Assert.All(compr, r => Assert.True(r.ComprType != "" && r.Capacity > 0));
                    // The total capacity must match the sum of the compressors' capacities to 3
                    // decimal places.
                    Assert.Equal(total.Capacity, compr.Sum(r => r.Capacity), 3);
                }
            }
        }

        [Fact]
        public void SeasonViewAndLotSheetCalculateFromTheRatingPointsOfTheirMethod()
        {
            CalculationManager man = new CalculationManager(new UserData(Guid.NewGuid()));
            // A shared check: the calculation succeeds and the seasonal coefficient is positive
            // and finite.
            Action calculate = () =>
            {
                man.CurrentCalculation.Calculate();
                Assert.True(man.CurrentCalculation.Output.FatalErrorNr == 0, man.CurrentCalculation.Output.FatalErrorTxt);
                double v = man.CurrentCalculation.Output.EERCoeff;
                Assert.True(v > 0 && !double.IsInfinity(v));
            };

            // CS: ESEER (Eurovent) at 35/30/25/20 degC air, weights 3/33/41/23 %
            CalculationInput input = ToggleSeasonView(man, enModulID.CS);
            // Compared in order: the points' air temperatures, and below them their weights as
            // fractions.
            Assert.Equal(new[] { 35.0, 30, 25, 20 }, input.SelPerOpPoints.Select(p => p.TempCA));
            Assert.Equal(new[] { 0.03, 0.33, 0.41, 0.23 }, input.SelPerOpPoints.Select(p => p.Wght));
            calculate();
            // another method chosen in its row gets its points: IPLV (AHRI) at 95/80/65/55 degF
            InputElement method = man.UILogic.FindElement(UILogicBase.InputID.CalcMethod);
            // Selects the second entry of the method list by its value, as a user's pick in that
            // row would.
            method.SetField(1, ((InputComboBox)method.Fields[1]).Elements[1].value);
            // Converts the air temperatures to degF, for example 35 * 1.8 + 32 = 95. Rounding to 6
            // decimals removes the floating-point noise of the conversion.
            Assert.Equal(new[] { 95.0, 80, 65, 55 }, input.SelPerOpPoints.Select(p => Math.Round(p.TempCA * 1.8 + 32, 6)));

            // LH: SEPR (EN 13215), points A-E at -10 degC
            input = ToggleSeasonView(man, enModulID.LH);
            Assert.Equal(enCalcMethod.SEPR, input.CalcMethod);
            Assert.Equal(new[] { 32.0, 25, 15, 5, 43 }, input.SelPerOpPoints.Select(p => p.TempCA));
            Assert.All(input.SelPerOpPoints, p => Assert.Equal(-10, p.Temp0));
            calculate();

            // LOT sheet (toolBarButtonLotExport_Click): SEPR at -10 and -35 degC on a new calculation
            CalculationLH lot = new CalculationLH(man.User);
            lot.Input.Series = input.Series;
            lot.Input.Refrigerant = input.Refrigerant;
            lot.Input.ComprType = input.ComprType;
            LotSheetData sheet = null;
            // The sheet data is captured from the event. CalculateLOT must return an empty string,
            // which the test takes as success.
            lot.CreateLotPdfEvent += (s, e) => sheet = e.Data;
            Assert.Equal("", lot.CalculateLOT(false, "lot.pdf"));
            Assert.Equal(new[] { "-10", "-35" }, sheet.SeprResult.Select(r => r.T));
            // Parses the sheet's texts with the invariant culture, whatever culture the test runs
            // under.
            Func<string, double> num = t => double.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
            Assert.All(sheet.SeprResult, r => Assert.True(num(r.SEPR) > 0));
            Assert.Equal(lot.Output.CalcResList[0].ComprType, sheet.Model);
            Assert.StartsWith(input.ComprType, sheet.Model);
            // P, D, COP of A, B+, C+, D+, E+ as calculated (the -35 degC calculation is the last one); Q: kWh a year
            int[] pts = { 0, 2, 5, 8, 11 };
            for (int i = 0; i < pts.Length; i++)
            {
                OpPointResult op = lot.Output.CalcResList[pts[i]];
                SeprData.OpPoint cell = sheet.SeprResult[1].Data[i];
                // Each value on the sheet may differ from the calculated one by at most 0.006.
                Assert.Equal(op.Capacity, num(cell.P), 0.006);
                Assert.Equal(op.PowerConsum, num(cell.D), 0.006);
                Assert.Equal(op.COP, num(cell.COP), 0.006);
            }
            // Each yearly Q must exceed 100 times the first point's D: with D at 2, Q must be
            // above 200.
            Assert.All(sheet.SeprResult, r => Assert.True(num(r.Q) > 100 * num(r.Data[0].D), r.Q));
        }
    }
}
