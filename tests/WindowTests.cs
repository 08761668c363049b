/*
 * Opens real ProjectForm windows, plus the options dialog and main window, on a CalculationManager
 * and acts as a user would: setting rows with SetField or typed text, clicking menu items and
 * buttons, or invoking the form's private handlers and update methods by reflection. The static
 * constructor assigns the engine object once, before any test of the class builds a window.
 * Results are read back from the form's controls, the result grid through Shown and private
 * members through Field, and compared with the calculation's Input and Output. Helpers at the end
 * create temporary pictures, restore registry values the options dialog writes, and count PDF
 * pages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalreVel;
using Microsoft.Win32;
using Tordalio;
using WinSoftware;
using Xunit;

namespace Tests
{
    /// <summary>The project window as the program opens it: a ProjectForm on a CalculationManager, engine stand-in behind.</summary>
    public class WindowTests
    {
        static WindowTests()
        {
            // Assigned in the static constructor so the engine object is in place before the first
            // test of the class creates a manager or a window.
            TordalioFunction.TordalioDLL = new GalriRio.GalriRio();
        }

        static ProjectForm Open(enModulID module, out CalculationManager man)
        {
            // Each window gets its own manager on a new user id; man is handed back through the
            // out parameter so the test can reach the input logic and the calculation behind the
            // form.
            man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(module, true));
            ProjectForm form = new ProjectForm(man);
            // Show creates the form's handles and lays out its controls, which the lookups, typed
            // text and handlers below rely on; the caller disposes the form with a using block.
            form.Show();
            return form;
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // Controls.Find with true searches all nested containers; Single makes the test fail
            // when the name is missing or occurs more than once.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>A private control or field of the form, or the result of calling one of its private methods (a user's action).</summary>
        static T Field<T>(ProjectForm form, string name)
        {
            // Only non-public instance fields declared on ProjectForm are searched; a misspelled
            // name makes GetField return null, so the test stops with an exception instead of
            // reading a wrong control.
            return (T)typeof(ProjectForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static void Call(ProjectForm form, string name, params object[] args)
        {
            // The method is found by name alone, public or not; any exception the handler throws
            // reaches the test wrapped in a TargetInvocationException.
            typeof(ProjectForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        static void Calculate(ProjectForm form)
        {
            // Runs the Calculate menu handler directly with the form as sender, the same code a
            // click on the menu item reaches.
            Call(form, "menuItemProjectCalculate_Click", form, EventArgs.Empty);
        }

        /// <summary>The toolbar's Acc. button: the accessory pages of the result.</summary>
        static UcAccList ShowAccessories(ProjectForm form)
        {
            // The same handler switches back to the input when called again (see the receiver
            // test), so each call toggles the view; the private list control is returned in either
            // case.
            Call(form, "toolBarButtonAccessories_Click", form, EventArgs.Empty);
            return Field<UcAccList>(form, "accessoryList");
        }

        [Fact]
        public void ProjectFormBuildsTheInputPanelOfTheModule()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                // The input rows are the UcInputRow children of the left panel, taken in control
                // order.
                UcInputRow[] rows = Find<Panel>(form, "panelLeft").Controls.OfType<UcInputRow>().ToArray();
                // Null slots of InputElements get no row, so they are filtered out; Assert.Equal
                // on sequences also checks that the rows keep the elements' order.
                Assert.Equal(man.UILogic.InputElements.Where(e => e != null), rows.Select(r => r.Element));
                // Each row control's Visible must mirror its element's IsVisible, compared row by
                // row in the same order.
                Assert.Equal(rows.Select(r => r.Element.IsVisible), rows.Select(r => r.Visible));

                InputElement temp0 = man.UILogic.FindElement(UILogicBase.InputID.Temp0);
                UcInputRow row = rows.Single(r => r.Element == temp0);
                string caption = row.Controls[0].Text;
                // Control 0 of a row is its caption, which must equal the text of the element's
                // label field 0.
                Assert.Equal(((InputLabel)temp0.Fields[0]).Text, caption);
                Assert.DoesNotContain("**", caption);

                row.Controls.OfType<TextBox>().Single().Text = "-12";     // typed into the row: reaches the input data
                Assert.Equal(-12.0, man.CurrentCalculation.Input.Temp0);
            }
        }

        [Fact]
        public void CalculateFillsTheResultGridFromTheEngine()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                DataGridView grid = Find<DataGridView>(form, "dataGridViewResult");
                // The result grid stays empty until the first calculation has run.
                Assert.Equal(0, grid.RowCount);

                // Walks the drop-down items of every top-level menu to find the Calculate item by
                // name and clicks it, the path a user takes, unlike the Calculate helper that
                // calls the handler.
                form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                    .Single(m => m.Name == "menuItemProjectCalculate").PerformClick();

                CalculationOutput output = man.CurrentCalculation.Output;
                Assert.Equal(0, output.FatalErrorNr);
                Assert.True(output.CalcResList[0].Capacity > 0);
                // One grid row per row of the result matrix.
                Assert.Equal(output.ResMatrix.Mx.Count, grid.RowCount);
                // Cell 1 holds the legend, compared with the English token text; cell 2 holds the
                // value and its unit separated by a space.
                DataGridViewRow capacity = grid.Rows.Cast<DataGridViewRow>()
                    .Single(r => Convert.ToString(r.Cells[1].Value).Trim() == DataBase.Token("GLOB_KLeis", enLanguage.EN));
                // The number before the first space is parsed with the current culture, the
                // culture the grid formatted it in; e.g. "12.3 kW" gives 12.3.
                double shown = double.Parse(Convert.ToString(capacity.Cells[2].Value).Trim().Split(' ')[0], CultureInfo.CurrentCulture);
                // Precision 1 rounds both values to one decimal place before comparing, so the
                // grid's rounded display still matches the output.
                Assert.Equal(output.CalcResList[0].Capacity, shown, 1);
            }
        }

        [Fact]
        public void AnInputChangeAfterAnErrorResultCalculatesAgain()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HHK, out man))
            {
                DataGridView grid = Find<DataGridView>(form, "dataGridViewResult");
                // Field 0 is the type option of the type row, ticked before the temperature change
                // so the calculation runs for the type in the list.
                man.UILogic.FindElement(UILogicBase.InputID.ComprType).SetField(0, true);
                InputElement t0 = man.UILogic.FindElement(UILogicBase.InputID.Temp0);
                // The first InputNumber field is looked up by index rather than a fixed position,
                // so the call works wherever the number sits in this module's row.
                t0.SetField(Array.FindIndex(t0.Fields, f => f is InputNumber), -45.0);     // outside the envelope
                Calculate(form);
                // A nonzero FatalErrorNr is the error result that the grid then shows in its
                // single column.
                Assert.NotEqual(0, man.CurrentCalculation.Output.FatalErrorNr);
                Assert.Equal(1, grid.ColumnCount);                                        // the error row with the larger/smaller arrows

                t0.SetField(Array.FindIndex(t0.Fields, f => f is InputNumber), -10.0);     // the next input empties the grid
                Calculate(form);
                Assert.Equal(0, man.CurrentCalculation.Output.FatalErrorNr);
                // The grid again holds one row per matrix row, so the error layout from the
                // previous run is gone.
                Assert.Equal(man.CurrentCalculation.Output.ResMatrix.Mx.Count, grid.RowCount);
            }
        }

        [Fact]
        public void SavedProjectOpensInAWindowOfAnotherModule()
        {
            CalculationManager hs, cs;
            // A unique name in the temp folder keeps repeated runs apart; the file is deleted once
            // both windows are disposed.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tordalio");
            using (ProjectForm saved = Open(enModulID.HS, out hs))
            using (ProjectForm loaded = Open(enModulID.CS, out cs))
            {
                InputElement t0 = hs.UILogic.FindElement(UILogicBase.InputID.Temp0);
                t0.SetField(Array.FindIndex(t0.Fields, f => f is InputNumber), -17.0);
                // The save returns an error text; the empty string means it reported no error.
                Assert.Equal("", hs.CurrentCalculation.DoProjectSaveToFile(file));

                // Loads through the CS window's private loader, so the HS project ends up in the
                // CS window's calculation with InheritedModule set to HS.
                Call(loaded, "LoadProjectFile", file);
                CalculationInput input = cs.CurrentCalculation.Input;
                Assert.Equal(enModulID.HS, cs.CurrentCalculation.InheritedModule);
                // Temp0 is compared with the literal set before saving and the other three with
                // the HS input; packing all four into one array makes a failure show them
                // together.
                Assert.Equal(new object[] { -17.0, hs.CurrentCalculation.Input.TempCond, hs.CurrentCalculation.Input.Refrigerant, hs.CurrentCalculation.Input.ComprType },
                    new object[] { input.Temp0, input.TempCond, input.Refrigerant, input.ComprType });
                // The left panel is rebuilt for the loaded calculation, with one row per non-null
                // element in order.
                Assert.Equal(cs.UILogic.InputElements.Where(e => e != null), Find<Panel>(loaded, "panelLeft").Controls.OfType<UcInputRow>().Select(r => r.Element));
                // A positive capacity shows that loading also ran a calculation.
                Assert.True(cs.CurrentCalculation.Output.CalcResList[0].Capacity > 0);
            }
            File.Delete(file);
        }

        [Fact]
        public void TableViewShowsTheCapacityTableOfTheCalculation()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                UcTableView table = Field<UcTableView>(form, "tableView");
                // The toolbar handler shows the capacity table view before any type is chosen.
                Call(form, "toolBarButtonTable_Click", form, EventArgs.Empty);
                Assert.True(table.Visible);
                Assert.True(man.CurrentCalculation.Input.Flags_PreselCapa);           // no type chosen yet: the table asks for one
                // Row 1, cell 2 holds the prompt token's text as long as the type preselection
                // flag is set.
                Assert.Equal(DataBase.Token("CapTab_SelectType", enLanguage.EN), table.ResultTable.Rows[1].Cells[2].Value);

                man.UILogic.FindElement(UILogicBase.InputID.ComprType).SetField(0, true);    // the type option of the type row
                Calculate(form);

                CalculationInput input = man.CurrentCalculation.Input;
                // Two leading columns plus one per evaporating temperature; e.g. 5 temperatures
                // give 7 columns.
                Assert.Equal(input.CapTab_Temp0_Count + 2, table.ResultTable.ColumnCount);
                // One header row plus a row for each pair of condensing temperature and result
                // kind; e.g. 3 temperatures and 2 results give 1 + 6 = 7 rows.
                Assert.Equal(1 + input.CapTab_TempCond.Count * input.CapTab_Results.Count, table.ResultTable.RowCount);
                // CapTabRes[0][0] is the first list of formatted values, which must equal row 1
                // from column 2 on, string for string.
                List<string> capacities = man.CurrentCalculation.Output.CapTabRes[0][0];
                Assert.Equal(capacities, table.ResultTable.Rows[1].Cells.Cast<DataGridViewCell>().Skip(2).Select(c => (string)c.Value));
                double q;
                // At least one value must parse in the current culture as a positive number, so
                // the row isn't just empty or placeholder text.
                Assert.Contains(capacities, v => double.TryParse(v, NumberStyles.Float, CultureInfo.CurrentCulture, out q) && q > 0);
            }
        }

        [Fact]
        public void LimitsTabLoadsTheTypesDiagramWithTheOperatingPointAsSetPoint()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                Calculate(form);
                // The limits tab is filled by calling its update method with ForceAlways instead
                // of selecting the tab.
                Call(form, "UpdateLimitsTab", TabUpdateMode.ForceAlways);
                LimitDiagram diagram = Field<LimitDiagram>(form, "limitDiagram");
                // The error label's text is passed as the assert's message, so a failure reports
                // why the diagram didn't load.
                Assert.False(Field<Label>(form, "limitErrorText").Visible, Field<Label>(form, "limitErrorText").Text);
                // The diagram image belongs to the module: its file name starts with the module's
                // prefix.
                Assert.StartsWith("HS_", Path.GetFileName(diagram.ImageFileName));
                Assert.NotEmpty(diagram.Data.regions);
                Assert.True(diagram.ShowSetPoint);
                // The set point's x is the evaporating and y the condensing temperature of the
                // input, equal to three decimal places.
                Assert.Equal(man.CurrentCalculation.Input.Temp0, diagram.Data.SetPointX, 3);
                Assert.Equal(man.CurrentCalculation.Input.TempCond, diagram.Data.SetPointY, 3);
            }
        }

        [Fact]
        public void TechDataTabShowsTheTypesDataFromTheModulesTable()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                InputElement type = man.UILogic.FindElement(UILogicBase.InputID.ComprType);
                type.SetField(0, true);
                // First element whose value is that internal name; as string yields null for
                // non-string values, so those never match.
                type.SetField(1, ((InputComboBox)type.Fields[1]).Elements.First(e => e.value as string == "HSK8591-180"));
                Calculate(form);
                Call(form, "UpdateTechDataTab", TabUpdateMode.ForceAlways);

                DataGridView grid = Field<DataGridView>(form, "dataGridViewTechData");
                // The row is found by the English legend in cell 0; cell 1 holds value and unit as
                // one string.
                DataGridViewRow displacement = grid.Rows.Cast<DataGridViewRow>()
                    .Single(r => (string)r.Cells[0].Value == DataBase.Token("td_Displacement", enLanguage.EN));
                Assert.Equal("410 m³/h", displacement.Cells[1].Value);                 // td_hs, HSK8591-180, SI
                List<enRef> refrigerants = man.CurrentCalculation.GetComprData("HSK8591-180").Refr;     // the type's data, read again, holds each refrigerant once
                // Distinct keeps the first occurrence of each entry in order, so the lists are
                // equal only if no refrigerant appears twice.
                Assert.Equal(refrigerants.Distinct(), refrigerants);
            }
        }

        [Fact]
        public void TechDataTabOfTornevanShowsThePackagesTableForTheSelectedMotors()
        {
            CalculationManager man = new CalculationManager(new UserData(Guid.NewGuid()) { Usergroup_TORNEVAN = true });  // the gate as Program opens it
            Assert.True(man.SetCurrentModule(enModulID.TORNEVAN, true));
            // Built directly rather than through Open because the user object needs its group flag
            // set before the manager is created.
            using (ProjectForm form = new ProjectForm(man))
            {
                form.Show();
                Calculate(form);
                Call(form, "UpdateTechDataTab", TabUpdateMode.ForceAlways);

                // The package data of the first calculated result, whose type and motor the tab
                // must show.
                BelraNex.SACP_Single_TORNEVAN_Data package = man.CurrentCalculation.Output.CalcResList[0].TORNEVANData;
                Assert.EndsWith("-K", package.o_PerformanceData.o_Typ);
                DataGridViewRow[] rows = Field<DataGridView>(form, "dataGridViewTechData").Rows.Cast<DataGridViewRow>().ToArray();
                // Looks up the first row whose cell 0 is the token's English text and returns its
                // cell 1 as a string.
                Func<string, string> shown = token => Convert.ToString(rows.First(r => (string)r.Cells[0].Value == DataBase.Token(token, enLanguage.EN)).Cells[1].Value);
                Assert.Equal("\u0002" + package.o_PerformanceData.o_Typ, shown("TORNEVAN_TORNEVAN"));
                Assert.Equal("\u0002" + (int)package.o_CompressorConfig[0].i_MotorSize, shown("TORNEVAN_Motor_MaxPower"));     // td_motor: the motor selected
            }
        }

        [Fact]
        public void CsvExportOfTheResultHoldsTheValuesShown()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                Calculate(form);
                DataGridView grid = Find<DataGridView>(form, "dataGridViewResult");
                // At least one image cell must carry, as its Tag, a matrix cell marked DOWNLD.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()),
                    c => c is DataGridViewImageCell && c.Tag is ResultMatrixCell && ((ResultMatrixCell)c.Tag).Special == "DOWNLD");
                List<List<ResultMatrixCell>> mx = man.CurrentCalculation.Output.ResMatrix.Mx;     // each cell in the column the result puts it in
                // Every row has as many cells as the grid has columns, so cell index c can stand
                // for matrix column c below.
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(grid.ColumnCount, r.Cells.Count));
                // Cells marked DOWNLD or with a TYPVORG prefix keep the matrix cell itself as Tag;
                // plain text cells show Text1 and Text2 joined by a space; other image cells
                // aren't compared.
                for (int i = 0; i < mx.Count; i++)
                    for (int c = 0; c < mx[i].Count; c++)
                        if (mx[i][c].Special == "DOWNLD" || mx[i][c].Special.StartsWith("TYPVORG"))
                            Assert.Same(mx[i][c], grid.Rows[i].Cells[c].Tag);
                        else if (mx[i][c].Special == "" && mx[i][c].Image == "")
                            Assert.Equal(mx[i][c].Text1 + " " + mx[i][c].Text2, grid.Rows[i].Cells[c].Value);
                // The user's separator option splits each CSV line into fields.
                string sep = man.User.Options.CSVSeparator;
                // The last line beginning with the capacity legend and the separator is used;
                // fields 3 and 4 are value and unit, and the unit is trimmed because splitting on
                // '\n' leaves any '\r' at the line's end.
                string[] written = man.CurrentCalculation.CSVExportResult().Split('\n')
                    .Last(l => l.StartsWith(DataBase.Token("GLOB_KLeis", enLanguage.EN) + sep)).Split(new[] { sep }, StringSplitOptions.None);
                Assert.Equal(Shown(form, "GLOB_KLeis"), new[] { written[3], written[4].Trim() });     // value and unit
            }
        }

        [Fact]
        public void LotSheetsAreWrittenAsPdfOneOrAllInOneFile()
        {
            CalculationManager man;
            // A fresh temp directory for both PDFs, deleted with its contents after the window is
            // closed.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            using (ProjectForm form = Open(enModulID.LH, out man))
            {
                Assert.True(Field<ToolStripButton>(form, "toolBarButtonLotExport").Enabled);
                CalculationBase calc = man.CurrentCalculation;
                // Builds a sheet for a type; the index initializer assigns entry 0 of the sheet's
                // own SeprResult collection.
                Func<string, LotSheetData> sheet = type => new LotSheetData("LOT sheet", type, "R134a", DataBase.Token("LOT_fixed", enLanguage.EN))
                    { SeprResult = { [0] = new SeprData("-10", "5120", "3.05") } };
                // the events CalculateLOT raises: one sheet per file, or Begin, a sheet per type, End for all sheets in one file
                Call(form, "calc_CreateLotPdfEvent", calc, new CalculationBase.LotEventArgs(sheet(calc.Input.ComprType), Path.Combine(dir, "one.pdf"), false));
                string all = Path.Combine(dir, "all.pdf");
                // Begin carries no sheet, only the target path that the following Add calls write
                // into.
                Call(form, "calc_BeginLotPdfEvent", calc, new CalculationBase.LotEventArgs(null, all, true));
                Call(form, "calc_AddLotPdfEvent", calc, new CalculationBase.LotEventArgs(sheet("LH44E/2DC-05.F1Y"), all, true));
                Call(form, "calc_AddLotPdfEvent", calc, new CalculationBase.LotEventArgs(sheet("LH64E/2KES-05Y"), all, true));
                // End finishes the shared file; only after it is all.pdf expected to hold both
                // sheets.
                Call(form, "calc_EndLotPdfEvent", calc, new CalculationBase.LotEventArgs(null, all, true));

                // One sheet gives one page; Begin, two Adds and End give two pages in one file.
                Assert.Equal(1, Pages(Path.Combine(dir, "one.pdf")));
                Assert.Equal(2, Pages(all));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void OptionsDialogWritesLanguageAndUnitSystemBack()
        {
            UserData user = new UserData(Guid.NewGuid());
            // Accepting the dialog writes registry values, so the step runs inside
            // KeepingRegistry, which puts the user's values back afterwards.
            KeepingRegistry(() =>
            {
                using (OptionsForm dialog = new OptionsForm(user, true))
                {
                    dialog.Show();
                    ComboBox[] boxes = dialog.Controls.OfType<ComboBox>().ToArray();     // language, unit system, country, separator
                    // The language box's items carry language codes as Tag; the one tagged DE is
                    // selected.
                    boxes[0].SelectedItem = boxes[0].Items.Cast<ComboBoxItem<string>>().Single(i => i.Tag == "DE");
                    // Index 1 of the unit system box is the imperial system, as the asserts below
                    // expect.
                    boxes[1].SelectedIndex = 1;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                // The choice must reach both the user's options in memory and, read through a
                // fresh RegistryData, the registry.
                Assert.Equal(new object[] { enLanguage.DE, enUnitSystem.IP }, new object[] { user.Options.Lang, user.Options.UnitSystem });
                Assert.Equal(new object[] { enLanguage.DE, enUnitSystem.IP }, new object[] { new RegistryData().Language, new RegistryData().UnitSystem });
            });
        }

        [Fact]
        public void FirstWindowAfterARestartWithImperialUnitsCalculatesWithTheirDefaults()
        {
            // The program class is reached by name on the main form's assembly, and its static
            // members through reflection.
            Type program = typeof(MainForm).Assembly.GetType("WinSoftware.Program");
            // The current static user is kept so it can be put back once the test is done.
            object user = program.GetProperty("MyUser").GetValue(null);
            KeepingRegistry(() =>
            {
                RegistryData registry = new RegistryData();
                _ = registry.ShowWelcomeDialog;                                       // the first start is past (reading it marks so)
                registry.UnitSystem = enUnitSystem.IP;                                // chosen in the options, then a restart
                // LoadUser runs on the changed registry and its user becomes the static user, as
                // at a restart.
                program.GetProperty("MyUser").SetValue(null, program.GetMethod("LoadUser", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { registry }));
                using (MainForm main = new MainForm())
                {
                    main.Show();
                    Application.DoEvents();                                           // Shown: the main window opens the first project window
                    // Single: exactly one project window must be open after the main window has
                    // shown.
                    using (ProjectForm first = Application.OpenForms.OfType<ProjectForm>().Single())
                    {
                        // The first window's private manager, which holds the options and input it
                        // was opened with.
                        CalculationManager man = Field<CalculationManager>(first, "calcMan");
                        Assert.Equal(new object[] { enUnitSystem.IP, 20.0 }, new object[] { man.User.Options.UnitSystem, man.CurrentCalculation.Input.Temp0 });   // HHK's IP t0
                        Calculate(first);
                        // The IP defaults must be a valid operating point: no fatal error and a
                        // positive capacity.
                        Assert.Equal(0, man.CurrentCalculation.Output.FatalErrorNr);
                        Assert.True(man.CurrentCalculation.Output.CalcResList[0].Capacity > 0);
                    }
                }
            });
            // Puts the saved static user back for tests that run later.
            program.GetProperty("MyUser").SetValue(null, user);
        }

        [Fact]
        public void ModuleChoiceSwitchesTheWindowToTheOtherModulesInputPanel()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                // The module combo inside the private model selection control.
                ComboBox modules = Field<UcModelSelection>(form, "modelSelection").Controls.OfType<ComboBox>().Single();
                // Setting SelectedItem switches the module the way a user's choice does, and the
                // window calculates at once.
                modules.SelectedItem = modules.Items.Cast<ComboBoxItem<enModulID>>().Single(i => i.Tag == enModulID.WV);
                // WV's default water inlet temperature and fouling; the array is double[], so 25
                // compares as 25.0.
                Assert.Equal(new[] { 25, 4E-05 }, new[] { man.CurrentCalculation.Input.WaterInTemp, man.CurrentCalculation.Input.Fouling });
                Assert.Equal(0, man.CurrentCalculation.Output.FatalErrorNr);    // WV's defaults, not the raw input of a new object
                modules.SelectedItem = modules.Items.Cast<ComboBoxItem<enModulID>>().Single(i => i.Tag == enModulID.OS);

                // After the second switch the calculation reports OS as its module.
                Assert.Equal(enModulID.OS, man.CurrentCalculation.InheritedModule);
                // The left panel is rebuilt with one row per non-null element of the new module,
                // in order.
                Assert.Equal(man.UILogic.InputElements.Where(e => e != null), Find<Panel>(form, "panelLeft").Controls.OfType<UcInputRow>().Select(r => r.Element));
                // The window's title ends with the module's display name from the module list.
                Assert.EndsWith(man.CurrentCalculation.GetListOfCalcModules()[enModulID.OS], form.Text);
                Assert.Equal(0, man.CurrentCalculation.Output.FatalErrorNr);
                Assert.True(Find<DataGridView>(form, "dataGridViewResult").RowCount > 0);        // calculated at once
            }
        }

        [Fact]
        public void UnitSystemSwitchShowsImperialUnitsAndConvertedValues()
        {
            KeepingRegistry(() =>
            {
                CalculationManager man;
                using (ProjectForm form = Open(enModulID.HS, out man))
                {
                    man.UILogic.FindElement(UILogicBase.InputID.ComprType).SetField(0, true);
                    Row(form, man, UILogicBase.InputID.TempLiquid).Controls.OfType<TextBox>().Single().Text = "5";      // K subcooling
                    Calculate(form);
                    string[] si = Shown(form, "GLOB_KLeis");
                    // The capacity's unit in SI, kept with its value for the conversion check
                    // below.
                    Assert.Equal("kW", si[1]);

                    Field<ToolStripComboBox>(form, "toolBarCbUnitSystem").SelectedIndex = 1;           // SI -> IP
                    Assert.Equal(enUnitSystem.IP, man.User.Options.UnitSystem);
                    // The last label of a row is its unit, which switches to °F together with the
                    // unit system.
                    Assert.Equal("°F", Row(form, man, UILogicBase.InputID.Temp0).Controls.OfType<Label>().Last().Text);
                    // the same point in IP: -10 °C = 14 °F, 45 °C = 113 °F, 5 K = 9 °F subcooling, the same type at 50 Hz
                    Row(form, man, UILogicBase.InputID.Temp0).Controls.OfType<TextBox>().Single().Text = "14";
                    Row(form, man, UILogicBase.InputID.TempCond).Controls.OfType<TextBox>().Single().Text = "113";
                    Row(form, man, UILogicBase.InputID.TempLiquid).Controls.OfType<TextBox>().Single().Text = "9";
                    InputElement hz = man.UILogic.FindElement(UILogicBase.InputID.PowerFrequence), type = man.UILogic.FindElement(UILogicBase.InputID.ComprType);
                    hz.SetField(1, ((InputComboBox)hz.Fields[1]).Elements.Single(e => (enPowerFrequence)e.value == enPowerFrequence.Hertz50));
                    type.SetField(0, true);
                    type.SetField(1, ((InputComboBox)type.Fields[1]).Elements.Single(e => e.value as string == "HSK8591-180"));
                    Calculate(form);
                    // The same point calculated in IP, its capacity shown in kBtu/h.
                    string[] ip = Shown(form, "GLOB_KLeis");
                    Assert.Equal("kBtu/h", ip[1]);
                    // The SI capacity parsed in the current culture; 1 kW equals 3.41214 kBtu/h.
                    double kW = double.Parse(si[0], CultureInfo.CurrentCulture);
                    // A ±0.5 % band around the converted value; e.g. 100 kW gives 339.51 to 342.92
                    // kBtu/h.
                    Assert.InRange(double.Parse(ip[0], CultureInfo.CurrentCulture), kW * 3.41214 * 0.995, kW * 3.41214 * 1.005);
                }
            });
        }

        [Fact]
        public void AccessoriesButtonShowsTheModulesAccessoriesAndCalculatesThem()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                // The type has to be chosen before calculating so the accessory pages belong to
                // it.
                SelectType(man, "HSK8591-180");
                Calculate(form);
                UcAccList list = ShowAccessories(form);
                Assert.True(list.Visible);
                // Showing the list sets the accessory kind of the input to the oil separator.
                Assert.Equal(enAccKind.OilSepar, man.CurrentCalculation.Input.Acc_Kind);
                TabControl pages = list.Controls.OfType<TabControl>().Single();
                // The page is found by the kind of the accessory object in its Tag.
                TabPage page = pages.TabPages.Cast<TabPage>().Single(p => ((Tordalio.Accessories.AccessoryBase)p.Tag).Type == enAccKind.OilSepar);
                // The page's only label shows the type name.
                Assert.Equal("HSK8591-180", page.Controls.OfType<Label>().Single().Text);
                Assert.True(page.Controls.OfType<ComboBox>().Single(c => c.Tag != null).Items.Count > 1);           // Auto and the separators of the type
                Assert.Equal(((Tordalio.Accessories.OilSeparator)page.Tag).GetDesigns().Single().Text, page.Controls.OfType<ComboBox>().First().Text);    // its design above
                pages.SelectedTab = page;
                // The list's single button calculates the accessory of the selected page.
                list.Controls.OfType<Button>().Single().PerformClick();
                // The page holds exactly one compressor, whose result is read below.
                Tordalio.Accessories.AccessoryCompressor compr = ((Tordalio.Accessories.AccessoryBase)page.Tag).Compressors.Single();
                Assert.Equal("", compr.ErrorText);
                string recommended = compr.Result.Single().RecommText;
                Assert.StartsWith("OAHC", recommended);
                DataGridView grid = Find<DataGridView>(form, "dataGridViewResult");
                // The grid is refilled from the result matrix after the accessory calculation.
                Assert.Equal(man.CurrentCalculation.Output.ResMatrix.Mx.Count, grid.RowCount);
                // The recommended separator appears in cell 2 of some grid row.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[2].Value).Trim() == recommended);     // the result the window shows
                Assert.InRange(compr.Result.Single().PMFU, 1, 100);         // the separator's load in % of its capacity
                // PMFU formatted with two decimals must equal the grid's value; e.g. 42.5 shows as
                // 42.50.
                Assert.Equal(compr.Result.Single().PMFU.ToString("0.00"), Shown(form, "Acc_HDMassPrct")[0]);
            }
        }

        [Fact]
        public void FrequencyInverterPageShowsTheInvertersResult()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HHK, out man))
            {
                SelectType(man, "4PES-15");          // shown as 4PES-15Y
                man.UILogic.FindElement(UILogicBase.InputID.PowerControlVaripack).SetField(0, true);     // VSD8bar: the page of the inverter
                Calculate(form);
                UcAccList list = ShowAccessories(form);
                TabControl pages = list.Controls.OfType<TabControl>().Single();
                // The inverter page is picked by the type of its Tag.
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Tag is Tordalio.Accessories.ExtFrequInverter);
                list.Controls.OfType<Button>().Single().PerformClick();
                Tordalio.Accessories.AccessoryCompressor compr = ((Tordalio.Accessories.AccessoryBase)pages.SelectedTab.Tag).Compressors.Single();
                Assert.StartsWith("FDU", compr.Result.Single().Type);
                // Selection row of the grid, compared with the inverter result of the selected
                // page.
                Assert.Equal(compr.Result.Single().Type, Shown(form, "GLOB_Auswahl")[0]);       // the inverter in the grid, not the previous accessory
                ComboBox enclosure = pages.SelectedTab.Controls.OfType<ComboBox>().First();         // the enclosure class above the compressor's row
                // Enclosure items are AccessoryOption values; the one whose Value is IP20 is
                // selected.
                enclosure.SelectedItem = enclosure.Items.Cast<Tordalio.Accessories.AccessoryOption<enAccIP>>().Single(o => o.Value == enAccIP.IP20);
                // Calculating again applies the new enclosure class to the result the grid shows.
                list.Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal("IP20", Shown(form, "td_enclclass")[0]);
            }
        }

        [Fact]
        public void LiquidReceiverPageRecommendsAReceiverThatFollowsTheCoolingCapacity()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HHK, out man))
            {
                TabControl pages = null;
                // Sets the capacity, calculates, opens the list, calculates its receiver page and
                // returns that page's only compressor; pages is captured so the test can reach the
                // page afterwards.
                Func<double, Tordalio.Accessories.AccessoryCompressor> receiver = capacity =>
                {
                    man.UILogic.FindElement(UILogicBase.InputID.Capacity).SetField(1, capacity);
                    Calculate(form);
                    UcAccList list = ShowAccessories(form);
                    pages = list.Controls.OfType<TabControl>().Single();
                    pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Tag is Tordalio.Accessories.LiquidReceiver);
                    list.Controls.OfType<Button>().Single().PerformClick();
                    return ((Tordalio.Accessories.AccessoryBase)pages.SelectedTab.Tag).Compressors.Single();
                };
                Tordalio.Accessories.AccessoryCompressor small = receiver(16);          // 4PES-15Y, 16.6 kW
                ShowAccessories(form);                                                   // back to the input
                Tordalio.Accessories.AccessoryCompressor large = receiver(150);          // the largest type, 44.6 kW
                List<string> types = large.AccessoryTypes.Select(kv => kv.Key).ToList();   // Auto, then by size
                // Position of the small recommendation in the large compressor's list; above 0
                // means it isn't the Auto entry.
                int smallType = types.IndexOf(small.Result.Single().RecommText);
                // A larger capacity must lead to a receiver later in the size-ordered list.
                Assert.True(types.IndexOf(large.Result.Single().RecommText) > smallType && smallType > 0);
                // The large compressor's combo is found by its Tag and set to the smaller
                // receiver.
                pages.SelectedTab.Controls.OfType<ComboBox>().Single(c => c.Tag == large).SelectedIndex = smallType;   // the smaller one is refused
                // pages.Parent is the accessory list, whose single button calculates the page.
                pages.Parent.Controls.OfType<Button>().Single().PerformClick();
                Assert.EndsWith("[105]", large.ErrorText);
            }
        }

        [Fact]
        public void Co2ByTypeOpensTheExternalFrequencyInverterPageOfTheStage()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.CO2, out man))
            {
                // Field 0 of the row switches the selection to a chosen type.
                man.UILogic.FindElement(UILogicBase.InputID.SelectComprType).SetField(0, true);
                man.UILogic.FindElement(UILogicBase.InputID.EvapTempMain).SetField(3, -10.0);
                InputElement frequency = man.UILogic.FindElement(UILogicBase.InputID.ExtFU), superheat = man.UILogic.FindElement(UILogicBase.InputID.EvapTempSuphMain);
                frequency.SetField(2, 50.0);                                             // MT column
                Calculate(form);
                Assert.Equal("10.00", Shown(form, "GLOB_totSuperheat")[0]);             // evaporator 5 K + suction line 5 K
                // The share is parsed with the invariant culture and kept to compare with the 60
                // Hz run.
                double share = double.Parse(Shown(form, "PAR_outPct")[0], CultureInfo.InvariantCulture);
                // An evaporator superheat of 8 K makes the total 8 + 5 = 13 K.
                superheat.SetField(3, 8.0);
                frequency.SetField(2, 60.0);
                Calculate(form);
                Assert.Equal("13.00", Shown(form, "GLOB_totSuperheat")[0]);
                // Fills PresetLegend and PresetValues; the superheat value sits at the index of
                // its legend.
                man.CurrentCalculation.GetPresetList();                                  // the documents' input data
                Assert.StartsWith("8.00", man.CurrentCalculation.Output.PresetValues[man.CurrentCalculation.Output.PresetLegend.IndexOf(DataBase.Token("FCO2_EvapSuperheat", enLanguage.EN))].Trim());
                // Each result with a compressor number above 0 must run at the new 60 Hz.
                Assert.All(man.CurrentCalculation.Output.CalcResList.Where(r => r.ComprNo > 0), r => Assert.Equal(60, r.FCFrequence));
                Assert.True(double.Parse(Shown(form, "PAR_outPct")[0], CultureInfo.InvariantCulture) < share);    // more capacity at 60 Hz for the same load
                Assert.True(Field<ToolStripButton>(form, "toolBarButtonAccessories").Enabled);      // the stages' external inverter (the item "Frequency inverter" shows)
                // The list opens on the external inverter page of the stage.
                UcAccList list = ShowAccessories(form);
                TabPage page = list.Controls.OfType<TabControl>().Single().SelectedTab;
                Tordalio.Accessories.AccessoryCompressor compr = ((Tordalio.Accessories.ExtFrequInverter)page.Tag).Compressors.Single();
                // one MT stage block of the chosen types, whose inverter the page offers
                Assert.All(man.CurrentCalculation.Output.CalcResList, r => Assert.Equal(2, r.CircleNo));
                Assert.Equal(((InputComboBox)man.UILogic.FindElement(50000).Fields[2]).Value, compr.CompressorType);   // "# 1", MT column
                list.Controls.OfType<Button>().Single().PerformClick();
                AccResultList result = compr.Result.Single();
                Assert.StartsWith("FDU", result.Type);
                // Number before the first space, invariant culture; e.g. "12.5 kW" gives 12.5.
                Func<string, double> kW = s => double.Parse(s.Split(' ')[0], CultureInfo.InvariantCulture);
                Assert.True(kW(result.EFI_QMin) < kW(result.EFI_P) && kW(result.EFI_P) < kW(result.EFI_QMax));   // power input at the lowest/highest frequency
            }
        }

        [Fact]
        public void Co2OperatingModeShowsItsRowsAndTheGasCoolerOutletTemperatureChangesTheResult()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.CO2, out man))
            {
                UcInputRow[] rows = Find<Panel>(form, "panelLeft").Controls.OfType<UcInputRow>().ToArray();
                // Visibility is read from the row control, not from the element, so it is what the
                // window shows.
                Func<UILogicBase.InputID, bool> shown = id => rows.Single(r => r.Element == man.UILogic.FindElement(id)).Visible;
                // the mode that the combo shows first is the one calculated: transcritical, with the high pressure and gas cooler outlet rows
                InputComboBox mode = (InputComboBox)man.UILogic.FindElement(UILogicBase.InputID.OpModeMA).Fields[2];
                // Field 2 of the mode row holds the mode that index 1 of OpModeArray calculates.
                Assert.Equal(mode.Value, man.CurrentCalculation.Input.OpModeArray[1]);
                Assert.Equal(enOpMode.HHK_CO2transcr, man.CurrentCalculation.Input.OpModeArray[1]);
                Assert.True(shown(UILogicBase.InputID.HighPressState) && shown(UILogicBase.InputID.TempGasCooler));
                Assert.False(shown(UILogicBase.InputID.CondTempMain) || shown(UILogicBase.InputID.SubcoolingTemp));
                Calculate(form);
                string power = Shown(form, "GLOB_LAufn")[0];
                // The gas cooler outlet raised to 35 must raise the power input shown.
                man.UILogic.FindElement(UILogicBase.InputID.TempGasCooler).SetField(3, 35.0);
                Calculate(form);
                Assert.True(double.Parse(Shown(form, "GLOB_LAufn")[0], CultureInfo.InvariantCulture) > double.Parse(power, CultureInfo.InvariantCulture));
                // subcritical: condensing temperature and subcooling instead
                man.UILogic.FindElement(UILogicBase.InputID.OpModeMA).SetField(2, enOpMode.HHK_CO2subcr);
                Assert.True(shown(UILogicBase.InputID.CondTempMain) && shown(UILogicBase.InputID.SubcoolingTemp));
                Assert.False(shown(UILogicBase.InputID.HighPressState) || shown(UILogicBase.InputID.TempGasCooler));
            }
        }

        [Fact]
        public void WaterCooledCondenserPageShowsTheCondenserAndItsWaterFlow()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.CS, out man))
            {
                // The first type in the module's list is chosen.
                SelectType(man, ((InputComboBox)man.UILogic.FindElement(UILogicBase.InputID.ComprType).Fields[1]).Elements.First().value as string);
                Calculate(form);
                UcAccList list = ShowAccessories(form);
                // The page selected when the list opens is the condenser's.
                TabPage page = list.Controls.OfType<TabControl>().Single().SelectedTab;
                Assert.IsType<Tordalio.Accessories.WaterCooledCondenser>(page.Tag);
                list.Controls.OfType<Button>().Single().PerformClick();          // the window's Calculate (F5) does the same
                Tordalio.Accessories.AccessoryCompressor compr = ((Tordalio.Accessories.AccessoryBase)page.Tag).Compressors.Single();
                Assert.Equal("", compr.ErrorText);                                 // the water temperatures of the WV module's defaults
                AccResultList result = compr.Result.Single();
                Assert.Equal(result.Type, Shown(form, "GLOB_Auswahl")[0]);
                // Value and unit strings of the result, split on spaces, must equal the grid's
                // split cells.
                Assert.Equal(result.OCVI.Split(' '), Shown(form, "FWV_Vol"));
                Assert.Equal(result.WV_QC.Split(' '), Shown(form, "FWV_QC"));
                compr.SelectedAccessoryType = result.Type;                         // the condenser's own slot, not the oil separator's
                // The chosen type is stored in the condenser's slot for compressor 0.
                Assert.Equal(result.Type, man.CurrentCalculation.Input.GetWaterCooledCondenserSelectedType(0));
                Assert.Equal("", man.CurrentCalculation.Input.GetOilSeparatorSelectedType(0));
            }
        }

        [Fact]
        public void IqModulesPageListsTheModulesPartsInsteadOfThePreviousResult()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HHK, out man))
            {
                SelectType(man, "4PES-15");
                Calculate(form);
                UcAccList list = ShowAccessories(form);
                TabControl pages = list.Controls.OfType<TabControl>().Single();
                list.Controls.OfType<Button>().Single().PerformClick();             // the first page's result
                // The general options page is picked by the type of its Tag and calculated after
                // the first page.
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Tag is Tordalio.Accessories.GeneralOptions);
                list.Controls.OfType<Button>().Single().PerformClick();
                DataGridView grid = Find<DataGridView>(form, "dataGridViewResult");
                // The grid's first row is the modules table header, so the first page's result was
                // replaced.
                Assert.Equal(DataBase.Token("iq_tbl_sel", enLanguage.EN), Convert.ToString(grid.Rows[0].Cells[1].Value).Trim());
                // Some row lists the module entry of the parts table.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[1].Value).Trim() == DataBase.Token("iq_sel_Module", enLanguage.EN));
            }
        }

        [Fact]
        public void OilCoolerPageCalculatesTheAirAndTheWaterCooledCooler()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                SelectType(man, "HSK7451-60");
                Calculate(form);
                UcAccList list = ShowAccessories(form);
                TabControl pages = list.Controls.OfType<TabControl>().Single();
                // The assignment selects the cooler's page and keeps a reference to it in one
                // step.
                TabPage page = pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Tag is Tordalio.Accessories.OilCooler);
                Button calculate = list.Controls.OfType<Button>().Single();
                calculate.PerformClick();
                AccResultList air = ((Tordalio.Accessories.AccessoryBase)page.Tag).Compressors.Single().Result.Single();
                // Value and unit of the air-cooled result must match the grid.
                Assert.Equal(air.OCCapa.Split(' '), Shown(form, "Acc_OCCap"));
                Assert.Equal("%", Shown(form, "Acc_OCCapPrct")[1]);                   // the load in % of the cooler's capacity
                Assert.Equal(Converter.Units(enUnits.V, false), Shown(form, "Acc_OVolMax")[1]);     // the oil volume flow the cooler takes
                page.Controls.OfType<ComboBox>().First().SelectedIndex = 1;          // water-cooled: the page is built anew with its water temperature
                // Processes pending messages so the rebuilt page is in place before its text and
                // text box are read.
                Application.DoEvents();
                Assert.Equal(man.CurrentCalculation.User.GetToken("Acc_OCW"), page.Text);
                // The rebuilt page's only text box takes the water temperature.
                page.Controls.OfType<TextBox>().Single().Text = "30";
                calculate.PerformClick();
                Assert.StartsWith("OCW", Shown(form, "GLOB_Auswahl")[0]);
                Assert.Equal(30 + 5, double.Parse(Shown(form, "FWV_TWA")[0], CultureInfo.CurrentCulture));     // the water warmed by 5 K
            }
        }

        [Fact]
        public void MotorCouplingPageShowsTheRecommendedAndTheSelectedMotorSize()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.OHK, out man))
            {
                // The first type whose internal name starts with W6HA.
                SelectType(man, ((InputComboBox)man.UILogic.FindElement(UILogicBase.InputID.ComprType).Fields[1]).Elements.Select(e => e.value as string).First(v => v.StartsWith("W6HA")));
                Calculate(form);
                UcAccList list = ShowAccessories(form);
                TabPage page = list.Controls.OfType<TabControl>().Single().SelectedTab;
                Tordalio.Accessories.AccessoryCompressor compr = ((Tordalio.Accessories.MotorCoupling)page.Tag).Compressors.Single();
                list.Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal("30.0 kW", compr.Result.Single().RecommText);          // the smallest of W6HA's motors for its shaft power + 10 %
                Assert.Equal(1, compr.Result.Single().RecommOpPoint);
                Assert.Equal(new[] { "30.0", "kW" }, Shown(form, "Acc_CPMotorsize"));
                // Selects the entry whose key is 37000, by its index in the type list.
                compr.SelectedAccessory = compr.AccessoryTypes.FindIndex(t => t.Key == "37000");
                list.Controls.OfType<Button>().Single().PerformClick();
                // The recommendation stays while the selection changes to 37 kW.
                Assert.Equal("30.0 kW", compr.Result.Single().RecommText);
                Assert.Equal("37.0 kW", compr.Result.Single().SelectText);
                Assert.Equal(new[] { "37.0", "kW" }, Shown(form, "Acc_CPMotorpower"));
            }
        }

        [Fact]
        public void DimensionTabListsTheTypesDrawingsAndCadFiles()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                SelectType(man, "HSK8591-180");
                Calculate(form);
                string drawing = Image(Path.Combine("drawings", "HSK8591-180.jpg"), 60, 40);       // the drawing the data names
                Call(form, "UpdateDimensionTab", TabUpdateMode.ForceAlways);
                ComboBox draw = Field<ComboBox>(form, "comboBoxDimDraw");
                Assert.Equal("HSK8591-180", ((ComboBoxItem<string>)Field<ComboBox>(form, "comboBoxDimCompr").SelectedItem).Tag);
                Assert.NotEmpty(draw.Items);
                // Width 60 shows that the created blank picture was loaded.
                Assert.Equal(60, Field<PictureBox>(form, "pictureBoxDim").Image.Width);
                DataGridView cad = Field<DataGridView>(form, "dataGridViewDim");      // cad table: 2D and 3D file of the type
                // Row 0 is skipped as the header; the rows below list the file kinds of the type.
                Assert.Equal(new[] { "2D (dxf)", "3D (stp)" }, cad.Rows.Cast<DataGridViewRow>().Skip(1).Select(r => (string)r.Cells[0].Value));
                // Cell 4 names each file, which starts with the type.
                Assert.All(cad.Rows.Cast<DataGridViewRow>().Skip(1), r => Assert.StartsWith("HSK8591-180", (string)r.Cells[4].Value));
                // The created picture is removed again.
                File.Delete(drawing);
            }
        }

        [Fact]
        public void DocumentationTabListsTheTypesDocumentsInTheUsersLanguage()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                SelectType(man, "HSK8591-180");
                Calculate(form);
                Call(form, "UpdateDocumentationTab", TabUpdateMode.ForceAlways);
                DataGridView grid = Field<DataGridView>(form, "dataGridViewDoc");
                // The type is passed as both key and value; the grid must hold one row per entry
                // of the list.
                TechDocuResultList docs = man.CurrentCalculation.GetTechDocuList(new SortedDictionary<string, string> { { "HSK8591-180", "HSK8591-180" } });
                Assert.NotEmpty(docs.Data);
                Assert.Equal(docs.Data.Count, grid.RowCount);
                // The document is found by its number in cell 0; the other cells hold format,
                // languages and title.
                DataGridViewRow doc = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "ST-150-3");
                Assert.Equal(new object[] { "PDF", "EN | DE", "Additional cooling of screw compressors" }, new[] { doc.Cells[1].Value, doc.Cells[2].Value, doc.Cells[3].Value });
            }
        }

        [Fact]
        public void InfoButtonOfAnInputRowShowsTheHelpTextOfTheDataFile()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                UcInputRow row = Row(form, man, UILogicBase.InputID.AdditionalCooling);
                string shown = null;
                // The click blocks while the info window shows; this Forms timer ticks inside that
                // window's message loop every 100 ms, reads its text and closes it.
                Timer close = new Timer { Interval = 100 };
                close.Tick += (s, e) =>
                {
                    Form info = Application.OpenForms.OfType<InfoForm>().FirstOrDefault();
                    // The tick does nothing until the info window is open.
                    if (info == null) return;
                    // Stopped before closing so no later tick acts on another window.
                    close.Stop();
                    shown = info.Controls[0].Text;
                    info.Close();
                };
                close.Start();
                // The first button of the row is its info button.
                row.Controls.OfType<Button>().First().PerformClick();
                Assert.StartsWith("Additional cooling\r\nScrew compressors need additional cooling", shown);     // info_AddCool_HS
            }
        }

        [Fact]
        public void InfoTabShowsTheModulesInfoTextOfTheDataFile()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                Call(form, "UpdateInfoTab", TabUpdateMode.ForceAlways);       // the page the tab's browser gets (Mono's WebBrowser keeps no text)
                Assert.Contains("<div id=\"htmlinfo\"><h3>Semi-hermetic screw compressors</h3><p>Enter the operating point",
                    man.CurrentCalculation.ModulData.ModulInfoText);                                             // note_HS
            }
        }

        [Fact]
        public void MoreInfoPanelShowsTheProductImageAndSchema()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                SelectType(man, "HSK8591-180");
                Calculate(form);
                string[] files = { Image(Path.Combine("products", "hsk8591-180.jpg"), 40, 30),     // the photo and schema the data name
                    Image(Path.Combine("schema", "400x240", man.CurrentCalculation.GetSchemaDrawingData().FileName + ".png"), 400, 240) };
                // The more-info panel only shows when this box is ticked.
                Field<CheckBox>(form, "checkBoxMoreInfo").Checked = true;
                Call(form, "UpdateInfoPanel");
                Assert.True(Field<PictureBox>(form, "pictureBoxProductImage").Visible);
                // Width 40 and height 240 show that the two created pictures were loaded.
                Assert.Equal(40, Field<PictureBox>(form, "pictureBoxProductImage").Image.Width);
                Assert.Equal(240, Field<PictureBox>(form, "pictureBoxSchemaDrawing").Image.Height);
                Array.ForEach(files, File.Delete);
            }
        }

        [Fact]
        public void MoreInfoPanelOfCo2DrawsTheSchemaAndThePhDiagram()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.CO2, out man))
            {
                Calculate(form);
                Field<CheckBox>(form, "checkBoxMoreInfo").Checked = true;
                Call(form, "UpdateInfoPanel");
                Assert.NotNull(Field<PictureBox>(form, "pictureBoxSchemaDrawing").Image);
                Assert.NotNull(Field<PictureBox>(form, "pictureBoxThDiagram").Image);
                Assert.True(Field<PictureBox>(form, "pictureBoxThDiagram").Visible);
                Assert.Equal(((CalculationCO2)man.CurrentCalculation).GetCO2StepName(enCO2Step.MT), Field<Label>(form, "labelLegendLeft").Text);
                // the MT cycle: lines joined end to start from the discharge (2) back to it, compression raises p and h
                object[,] mt = ((CalculationCO2)man.CurrentCalculation).GetPhDiagramData(enCO2Step.MT);
                // Maps a point number in column 0 to the first row that holds it.
                Func<int, int> from = nr => Enumerable.Range(0, mt.GetLength(0)).First(i => (int)mt[i, 0] == nr);
                List<int> cycle = new List<int> { 2 };
                // Starts at point 2 and follows column 4, the next point, until the path returns
                // to 2.
                for (int row = from(2); (int)mt[row, 4] != 2; row = from((int)mt[row, 4]))
                {
                    // Column 5 of a row must equal column 1 of the row it leads to, so lines join
                    // end to start.
                    Assert.Equal((double)mt[row, 5], (double)mt[from((int)mt[row, 4]), 1]);
                    cycle.Add((int)mt[row, 4]);
                }
                // Intersect keeps the path's order, so these points must appear in this order;
                // other points may lie between them.
                Assert.Equal(new[] { 2, 3, 4, 5, 11, 12 }, cycle.Intersect(new[] { 2, 3, 4, 5, 11, 12 }));
                // evap is the row of point 11; comp is the row that leads back to point 2.
                int evap = from(11), comp = Enumerable.Range(0, mt.GetLength(0)).First(i => (int)mt[i, 4] == 2);
                // Column 3 at point 11 equals the MT evaporating temperature to three decimals.
                Assert.Equal(man.CurrentCalculation.Input.Temp0Array[1], (double)mt[evap, 3], 3);
                Assert.True((double)mt[evap, 2] < (double)mt[from(2), 2] && (double)mt[comp, 5] > (double)mt[comp, 1]);
                System.Drawing.Bitmap chart = (System.Drawing.Bitmap)Field<PictureBox>(form, "pictureBoxThDiagram").Image;
                // Every pixel index is scanned, x = i % width and y = i / width; at least one
                // pixel must be DarkRed.
                Assert.Contains(Enumerable.Range(0, chart.Width * chart.Height),
                    i => chart.GetPixel(i % chart.Width, i / chart.Width).ToArgb() == System.Drawing.Color.DarkRed.ToArgb());
            }
        }

        [Fact]
        public void PdfExportWritesThePdfWhileTheWaitFormShows()
        {
            CalculationManager man;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                Calculate(form);
                using (FileStream pdf = File.Create(file))
                using (DocuGenerator gen = new DocuGenerator { PageTitle = true, PageResults = true, PageTechData = true })
                using (PdfWaitForm wait = new PdfWaitForm { _docgen = gen, _pdf = pdf, _mode = DocuResultPageMode.Details, _calc = man.CurrentCalculation })
                {
                    wait.ShowDialog(form);              // closes itself when the PDF is written
                    // The wait form reports whether writing succeeded.
                    Assert.True(wait._success);
                }
                // The stream is disposed after the using, so Pages reads the complete file.
                Assert.True(Pages(file) > 0);
            }
            File.Delete(file);
        }

        [Fact]
        public void DocumentWithTechnicalDataListsTheTypesTechnicalDataRows()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HHK, out man))
            {
                SelectType(man, "4PES-15");
                Calculate(form);
                CalculationBase calc = man.CurrentCalculation;
                using (DocuGenerator gen = new DocuGenerator { PageTechData = true, PageDetails = true })      // "Technical data" ticks both, as the window sets them
                {
                    // Collects each table row of the first section as strings, one per cell, by
                    // joining the Text elements of the cell's paragraphs.
                    string[][] rows = gen.PrintDocument(calc, DocuResultPageMode.Details).Sections[0].Elements.OfType<MigraDocCore.DocumentObjectModel.Tables.Table>()
                        .SelectMany(t => t.Rows.Cast<MigraDocCore.DocumentObjectModel.Tables.Row>())
                        .Select(r => Enumerable.Range(0, r.Cells.Count).Select(c => string.Concat(r.Cells[c].Elements.OfType<MigraDocCore.DocumentObjectModel.Paragraph>()
                            .SelectMany(p => p.Elements.OfType<MigraDocCore.DocumentObjectModel.Text>()).Select(x => x.Content))).ToArray()).ToArray();
                    // The result's type name is converted to the internal name for the HHK data.
                    TechDataResultList data = calc.GetComprData(Converter.InternalComprName(calc.Output.CalcResList[0].ComprType, "HHK")).TechDataList;
                    // At least one row isn't marked HDLN, so the loop below checks something.
                    Assert.Contains(data.Data, d => d.extra != "HDLN");
                    // Each such row must appear with its legend in column 0 and its first value in
                    // column 1.
                    foreach (TechDataResultList.datarow d in data.Data.Where(d => d.extra != "HDLN"))
                        Assert.Contains(rows, r => r[0] == d.legend && r[1] == d.value[0]);
                    Assert.Contains(rows, r => r[0] == Converter.LiqTempMode(enLiqTempMode.LiquidSubcooling, enLanguage.EN) && r[1] == "0 K");    // the input data: a difference
                }
            }
        }

        [Fact]
        public void SeasonViewDrawsTheEerChartAndShowsTheSeasonalValue()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.CS, out man))
            {
                SelectType(man, ((InputComboBox)man.UILogic.FindElement(UILogicBase.InputID.ComprType).Fields[1]).Elements.First().value as string);
                Field<CheckBox>(form, "checkBoxMoreInfo").Checked = true;
                // Switches the window to the season view.
                Call(form, "toolBarButtonSeason_Click", form, EventArgs.Empty);
                Assert.True(Field<ToolStripButton>(form, "toolBarButtonSeason").Checked);
                Calculate(form);

                CalculationOutput output = man.CurrentCalculation.Output;
                Assert.Equal(0, output.FatalErrorNr);
                Assert.Equal(enCalcMethod.ESEER, man.CurrentCalculation.Input.CalcMethod);     // the view's default method
                Assert.True(output.EERCoeff > 0);
                // The label shows the prefix and the formatted coefficient.
                Assert.Equal("ESEER: " + output.EERCoeff_s, Field<Label>(form, "resultLabel1").Text);
                Assert.True(Field<Label>(form, "resultLabel1").Visible);
                DataGridView grid = Find<DataGridView>(form, "dataGridViewResult");            // a column group per load step
                // Cells of the header row ending in % are the load steps in order.
                Assert.Equal(new[] { "100%", "75%", "50%", "25%" }, grid.Rows[0].Cells.Cast<DataGridViewCell>()
                    .Select(c => Convert.ToString(c.Value).Trim()).Where(v => v.EndsWith("%")));
                System.Drawing.Image chart = Field<PictureBox>(form, "pictureBoxProductImage").Image;
                Assert.Equal(new[] { 200, 220 }, new[] { chart.Width, chart.Height });
            }
        }

        [Fact]
        public void ParallelViewShowsAColumnPerOperatingPoint()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                SelectType(man, "HSK8591-180");
                Call(form, "toolBarButtonParallel_Click", form, EventArgs.Empty);
                Assert.True(Field<ToolStripButton>(form, "toolBarButtonParallel").Checked);
                InputElement count = man.UILogic.FindElement(UILogicBase.InputID.OpPointsMatrixCount);
                Assert.True(count.IsVisible);
                // Three operating points are chosen in the count row.
                count.SetField(1, ((InputComboBox)count.Fields[1]).Elements.Single(e => (int)e.value == 3));   // 3 of the points
                Calculate(form);

                Assert.Equal(0, man.CurrentCalculation.Output.FatalErrorNr);
                // The total row's cells, trimmed, with the legend in cell 0.
                string[] capacities = Find<DataGridView>(form, "dataGridViewResult").Rows.Cast<DataGridViewRow>()
                    .Single(r => Convert.ToString(r.Cells[0].Value).Trim() == DataBase.Token("PAR_Total", enLanguage.EN))
                    .Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value).Trim()).ToArray();
                Assert.Equal(new[] { "A", "B", "C" }, Find<DataGridView>(form, "dataGridViewResult").Rows[0].Cells.Cast<DataGridViewCell>()
                    .Select(c => Convert.ToString(c.Value).Trim()).Where(v => v != ""));
                // Four cells per point follow the legend, so A, B and C start at 1, 5 and 9; their
                // capacities must all differ.
                Assert.Equal(3, new[] { capacities[1], capacities[5], capacities[9] }.Distinct().Count());   // Qe of A, B, C (Qe, Pe, EER, share)
            }
        }

        [Fact]
        public void NewProjectResetsTheInputToTheModulesDefaults()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                // The module's default, kept before it is changed.
                double t0 = man.CurrentCalculation.Input.Temp0;
                Row(form, man, UILogicBase.InputID.Temp0).Controls.OfType<TextBox>().Single().Text = "-23";
                Assert.Equal(-23.0, man.CurrentCalculation.Input.Temp0);

                Call(form, "toolBarButtonNew_Click", form, EventArgs.Empty);
                Assert.Equal(t0, man.CurrentCalculation.Input.Temp0);
                Assert.Equal(man.UILogic.InputElements.Where(e => e != null), Find<Panel>(form, "panelLeft").Controls.OfType<UcInputRow>().Select(r => r.Element));
                // The text box shows the default formatted in the current culture.
                Assert.Equal(t0.ToString(CultureInfo.CurrentCulture), Row(form, man, UILogicBase.InputID.Temp0).Controls.OfType<TextBox>().Single().Text);
            }
        }

        /// <summary>Runs a step that stores the options (OptionsForm.Store) and puts the user's registry values back after it.</summary>
        static void KeepingRegistry(Action step)
        {
            // Only the values directly under this key are saved and restored.
            const string path = @"Software\TORDALIO\WindowsSoftware";
            Dictionary<string, object> values;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
                values = key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
            try
            {
                step();
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
                {
                    // Names missing from the copy were added by the step and are deleted; each
                    // saved value is then written back.
                    foreach (string added in key.GetValueNames().Except(values.Keys).ToArray())
                        key.DeleteValue(added);
                    foreach (KeyValuePair<string, object> v in values)
                        key.SetValue(v.Key, v.Value);
                }
            }
        }

        static void SelectType(CalculationManager man, string type)
        {
            InputElement element = man.UILogic.FindElement(UILogicBase.InputID.ComprType);
            element.SetField(0, true);
            // First throws when the name isn't in the module's list, so a wrong type stops the
            // test.
            element.SetField(1, ((InputComboBox)element.Fields[1]).Elements.First(e => e.value as string == type));
        }

        /// <summary>A blank picture of the program's images folder (pictures are not part of the data file).</summary>
        static string Image(string name, int width, int height)
        {
            // The configured images path may use backslashes; they become the platform's
            // separator.
            string file = Path.Combine(GlobalOptions.PathToImagesDirectory.Replace('\\', Path.DirectorySeparatorChar), name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(width, height))
            {
                // The bitmap is cleared to white before it is saved.
                System.Drawing.Graphics.FromImage(bmp).Clear(System.Drawing.Color.White);
                bmp.Save(file);
            }
            return file;
        }

        static UcInputRow Row(ProjectForm form, CalculationManager man, UILogicBase.InputID id)
        {
            // The row control of the element with this id; Single requires exactly one.
            return Find<Panel>(form, "panelLeft").Controls.OfType<UcInputRow>().Single(r => r.Element == man.UILogic.FindElement(id));
        }

        /// <summary>Value and unit of a row of the result grid.</summary>
        static string[] Shown(ProjectForm form, string token)
        {
            // The row is found by the English legend in cell 1, and cell 2 is split on spaces with
            // empty parts dropped; e.g. "  12.3  kW" gives ["12.3","kW"].
            return Convert.ToString(Find<DataGridView>(form, "dataGridViewResult").Rows.Cast<DataGridViewRow>()
                .Single(r => Convert.ToString(r.Cells[1].Value).Trim() == DataBase.Token(token, enLanguage.EN)).Cells[2].Value)
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Pages of a PDF file.</summary>
        static int Pages(string pdf)
        {
            // Read as ASCII so the regex can scan the bytes as text; the file must begin with the
            // PDF header.
            string text = File.ReadAllText(pdf, System.Text.Encoding.ASCII);
            Assert.StartsWith("%PDF", text);
            // Counts page objects; \b stops /Type /Pages from matching, so a two-page file counts
            // 2.
            return System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page\b").Count;
        }
    }
}
