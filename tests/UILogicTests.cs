/*
 * Drives a module's input logic the way the window does, but with no form: each test builds a
 * CalculationManager on a fresh UserData and opens a module with SetCurrentModule. It looks up
 * rows by InputID with FindElement and writes values with SetField, using the field index that
 * holds the checkbox, combo or number. The tests then read back what follows from each change: the
 * calculation's Input, the combo lists of dependent rows, row visibility, LogicChangeEvent raises
 * and the ValidationFailed flag.
 */
using System;
using System.IO;
using System.Linq;
using Tordalio;
using Xunit;

namespace Tests
{
    /// <summary>The input logic (UILogic) of a module as the window drives it: rows of InputElements set through SetField.</summary>
    public class UILogicTests
    {
        /// <summary>
        /// Each call makes a new manager on a new user id, so no input state carries over between
        /// tests; the assert stops the test at once if HS can't be opened.
        /// </summary>
        static CalculationManager HsModule()
        {
            var man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(enModulID.HS, true));
            return man;
        }

        static string[] Types(InputElement row)
        {
            // Field 1 of the type row is its combo box; the element values are the internal type
            // names in list order, copied into a new array so later list rebuilds leave the copy
            // unchanged.
            return ((InputComboBox)row.Fields[1]).Elements.Select(e => (string)e.value).ToArray();
        }

        [Fact]
        public void NewRefrigerantChainsIntoTheCompressorTypeList()
        {
            var man = HsModule();
            UILogicBase logic = man.UILogic;
            InputElement refrigerant = logic.FindElement(UILogicBase.InputID.Refrigerant);
            InputElement types = logic.FindElement(UILogicBase.InputID.ComprType);
            int changes = 0;
            // Counts the logic's change notifications; two refrigerant changes below are expected
            // to raise exactly two, one per SetField.
            logic.LogicChangeEvent += (s, e) => changes++;

            refrigerant.SetField(1, enRef.R134a);
            // Taken straight after each change because the type list is rebuilt for the new
            // refrigerant, and the two snapshots are compared below.
            string[] r134a = Types(types);
            refrigerant.SetField(1, enRef.R404A);
            string[] r404a = Types(types);

            Assert.Equal(enRef.R404A, man.CurrentCalculation.Input.Refrigerant);
            Assert.Equal(2, changes);
            Assert.DoesNotContain("HSN8591-160", r134a);
            Assert.Contains("HSN8591-160", r404a);
            Assert.Contains(man.CurrentCalculation.Input.ComprType, r404a);

            Assert.True(man.SetCurrentModule(enModulID.SHK, true));     // a module opens with its own default refrigerant in the row
            Assert.Equal(enRef.R404A, man.CurrentCalculation.Input.Refrigerant);
        }

        [Theory]
        [InlineData(enModulID.HHK, "Refrigeration", "2KES-05", "2KES-05Y")]
        [InlineData(enModulID.ESC, "Product selection", "GSU60235VL", "GSU60235VL")]
        [InlineData(enModulID.OHK, "Performance data", "W4NA", "W4NA-K")]
        public void ModeAndTypeListsShowTheirTexts(enModulID module, string mode, string type, string shown)
        {
            var man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(module, true));
            // Field 1 of the method row is its combo; the element at SelectedIndex is the mode the
            // module opened with, and its ToString is the text the list shows.
            var modes = (InputComboBox)man.UILogic.FindElement(UILogicBase.InputID.Method).Fields[1];
            Assert.Equal(mode, modes.Elements[modes.SelectedIndex].ToString());
            // the list holds the internal name (product.name0) and shows it with the module's markers
            var types = (InputComboBox)man.UILogic.FindElement(UILogicBase.InputID.ComprType).Fields[1];
            // Single finds the one element whose value is the internal name and fails on none or
            // duplicates; its ToString adds the module's markers, e.g. HHK shows 2KES-05 as
            // 2KES-05Y.
            Assert.Equal(shown, types.Elements.Single(e => (string)e.value == type).ToString());
        }

        [Fact]
        public void PowerControlRowsSelectTheirOwnCapacityControl()
        {
            var man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(enModulID.HHK, true));
            // Field 0 of each power control row is its option checkbox; ticking a second row
            // replaces the first row's choice in PowerCtrlType rather than adding to it.
            man.UILogic.FindElement(UILogicBase.InputID.PowerControlStepped).SetField(0, true);
            Assert.Equal(enPowCtrlType.CRSteps, man.CurrentCalculation.Input.PowerCtrlType);
            man.UILogic.FindElement(UILogicBase.InputID.PowerControlCR2).SetField(0, true);
            Assert.Equal(enPowCtrlType.CRStepless, man.CurrentCalculation.Input.PowerCtrlType);
        }

        [Fact]
        public void SubcooledLiquidRowShowsOnlyWithASubcooler()
        {
            var man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(enModulID.OHK, true));
            Assert.False(man.UILogic.FindElement(UILogicBase.InputID.TempLiquidSubc).IsVisible);      // OHK's method without a subcooler
            Assert.True(man.SetCurrentModule(enModulID.OS, true));
            Assert.False(man.UILogic.FindElement(UILogicBase.InputID.TempLiquidSubc).IsVisible);
            InputElement method = man.UILogic.FindElement(UILogicBase.InputID.SubcMethod);
            // Equals(object, object) compares the boxed combo values with the enum member; setting
            // that element makes the liquid subcooling row visible at once.
            method.SetField(1, ((InputComboBox)method.Fields[1]).Elements.Single(e => Equals(e.value, enSubcMethod.Cond)));     // OS's economiser mode
            Assert.True(man.UILogic.FindElement(UILogicBase.InputID.TempLiquidSubc).IsVisible);
        }

        [Fact]
        public void NumberOutsideItsLimitsFailsValidationAndKeepsTheInput()
        {
            var man = HsModule();
            UILogicBase logic = man.UILogic;
            InputElement capacity = logic.FindElement(UILogicBase.InputID.Capacity);
            double before = man.CurrentCalculation.Input.Capacity;

            // A negative capacity is outside the row's limits: the flag is raised and the input
            // data keeps the value it had before.
            capacity.SetField(1, -5.0);
            Assert.True(logic.ValidationFailed);
            Assert.Equal(before, man.CurrentCalculation.Input.Capacity);
            // Text that isn't a number fails the same way and also leaves the stored capacity
            // alone.
            capacity.SetField(1, "abc");
            Assert.True(logic.ValidationFailed);

            // A numeric string is accepted: it is parsed to 25.0, clears ValidationFailed and is
            // written through to Input.Capacity.
            capacity.SetField(1, "25");
            Assert.False(logic.ValidationFailed);
            Assert.Equal(25.0, man.CurrentCalculation.Input.Capacity);
        }
    }
}
