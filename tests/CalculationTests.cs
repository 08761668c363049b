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
        static CalculationTests()
        {
            if (Environment.GetEnvironmentVariable("BITZERDEV") == null)
                Environment.SetEnvironmentVariable("BITZERDEV", Path.Combine(Path.GetDirectoryName(typeof(CalculationTests).Assembly.Location), "App_Data"));
            TordalioFunction.TordalioDLL = new GalriRio.GalriRio();
        }

        private static int NumberField(InputElement el)
        {
            return Array.FindIndex(el.Fields, f => f is InputNumber);
        }

        [Fact]
        public void HsCalculationThroughTheManagerGivesTheStandInsValues()
        {
            CalculationManager man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(enModulID.HS, true));
            CalculationBase calc = man.CurrentCalculation;
            UILogicBase ui = calc.UILogic;

            InputElement type = ui.FindElement(UILogicBase.InputID.ComprType);
            ComboBoxElement hsk = ((InputComboBox)type.Fields[1]).Elements.First(e => e.value as string == "HSK8591-180");
            type.SetField(1, hsk);
            InputElement t0 = ui.FindElement(UILogicBase.InputID.Temp0);
            t0.SetField(NumberField(t0), -10.0);
            Assert.False(ui.ValidationFailed);
            calc.Calculate();
            Assert.Equal(0, calc.Output.FatalErrorNr);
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
                Assert.True(gen.CreatePDF(calc, DocuResultPageMode.Details, pdf));
                Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf.ToArray(), 0, 4));
            }
        }
    }
}
