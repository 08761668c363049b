using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
            if (Environment.GetEnvironmentVariable("BITZERDEV") == null)
                Environment.SetEnvironmentVariable("BITZERDEV", Path.Combine(Path.GetDirectoryName(typeof(WindowTests).Assembly.Location), "App_Data"));
            TordalioFunction.TordalioDLL = new GalriRio.GalriRio();
        }

        static ProjectForm Open(enModulID module, out CalculationManager man)
        {
            man = new CalculationManager(new UserData(Guid.NewGuid()));
            Assert.True(man.SetCurrentModule(module, true));
            ProjectForm form = new ProjectForm(man);
            form.Show();
            return form;
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ProjectFormBuildsTheInputPanelOfTheModule()
        {
            CalculationManager man;
            using (ProjectForm form = Open(enModulID.HS, out man))
            {
                UcInputRow[] rows = Find<Panel>(form, "panelLeft").Controls.OfType<UcInputRow>().ToArray();
                Assert.Equal(man.UILogic.InputElements.Where(e => e != null), rows.Select(r => r.Element));
                Assert.Equal(rows.Select(r => r.Element.IsVisible), rows.Select(r => r.Visible));

                InputElement temp0 = man.UILogic.FindElement(UILogicBase.InputID.Temp0);
                UcInputRow row = rows.Single(r => r.Element == temp0);
                string caption = row.Controls[0].Text;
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
                Assert.Equal(0, grid.RowCount);

                form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                    .Single(m => m.Name == "menuItemProjectCalculate").PerformClick();

                CalculationOutput output = man.CurrentCalculation.Output;
                Assert.Equal(0, output.FatalErrorNr);
                Assert.True(output.CalcResList[0].Capacity > 0);
                Assert.Equal(output.ResMatrix.Mx.Count, grid.RowCount);
                DataGridViewRow capacity = grid.Rows.Cast<DataGridViewRow>()
                    .Single(r => Convert.ToString(r.Cells[1].Value).Trim() == DataBase.Token("GLOB_KLeis", enLanguage.EN));
                double shown = double.Parse(Convert.ToString(capacity.Cells[2].Value).Trim().Split(' ')[0], CultureInfo.CurrentCulture);
                Assert.Equal(output.CalcResList[0].Capacity, shown, 1);
            }
        }
    }
}
