/*
 * Builds the views of the project form from the current calculation held by calcMan. It draws a
 * small diagram of capacity and efficiency over part load, switches the parallel, table and season
 * views, fills the capacity table grid and its legend, and runs PDF export, printing and print
 * preview. Each toggle first checks GetIconEnabledStatus and does nothing if the icon is disabled.
 * It then flips an input flag, copies that flag into both the menu and toolbar checked states, and
 * refreshes the form. The document handlers run DoCalculation when the output is null or has no
 * results, then configure a DocuGenerator from the user's DocuOptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using GalreVel;

namespace WinSoftware
{
	public partial class ProjectForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Collects up to four operating points and turns them into two curves over four x
        /// positions. For SEPR these are the results whose CapStep is A to D, and for other methods
        /// the results with CircleNo 0, taken in list order. The left curve is capacity and the
        /// right curve is COP or EER, with the overall EERCoeff as an optional level line. The
        /// bitmap comes from EERDiagram.CreateDiagram(200, 220).
        /// </summary>
        private Bitmap CreateEERDiagram()
        {
            // A minimum of 0 means "not set yet", so the first value always replaces it. Both
            // minima are set back to 0 before the axes are scaled, so only the maxima shape the
            // scales.
            double curveMinimum = 0, curveMaximum = 0, yEERMinimum = 0, yEERMaximum = 0;
            // Four slots match the four x positions. A slot with no matching result stays 0 and is
            // still plotted as 0.
            double[] yCurve = new double[4];
            double[] yEER = new double[4];
            double yEERLevel = 0;

            // With no results or a nonzero FatalErrorNr, every value stays 0 and the fixed
            // fallback scales further down are used instead.
            if (calcMan.CurrentCalculation.Output.CalcResList.Count > 0 && calcMan.CurrentCalculation.Output.FatalErrorNr == 0)
            {
                int main = 0;
                foreach (Tordalio.OpPointResult opResult in calcMan.CurrentCalculation.Output.CalcResList)
                {
                    // The match depends only on the method and the result's step or circle, so the
                    // order of CalcResList decides which point lands at 100, 75, 50 and 25.
                    if ((calcMan.CurrentCalculation.Input.CalcMethod == Tordalio.enCalcMethod.SEPR && (opResult.CapStep == "A" || opResult.CapStep == "B" || opResult.CapStep == "C" || opResult.CapStep == "D")) ||
                        (calcMan.CurrentCalculation.Input.CalcMethod != Tordalio.enCalcMethod.SEPR && opResult.CircleNo == 0))
                    {
                        if (calcMan.CurrentCalculation.Input.CalcMethod == Tordalio.enCalcMethod.SEPR)
                        {
                            yCurve[main] = opResult.CapacityRequ;
                        }
                        else
                        {
                            yCurve[main] = opResult.Capacity;
                        }
                        if (yCurve[main] > curveMaximum)
                            curveMaximum = yCurve[main];
                        if (yCurve[main] < curveMinimum || curveMinimum == 0)
                            curveMinimum = yCurve[main];

                        if (calcMan.CurrentCalculation.Input.CalcMethod == Tordalio.enCalcMethod.SEPR)
                        {
                            yEER[main] = opResult.COP;
                        }
                        else
                        {
                            yEER[main] = opResult.EER;
                        }

                        if (yEER[main] > yEERMaximum)
                            yEERMaximum = yEER[main];
                        if (yEER[main] < yEERMinimum || yEERMinimum == 0)
                            yEERMinimum = yEER[main];
                        main++;
                        // Stopping after the fourth match keeps main inside the four-element
                        // arrays, even when more results qualify.
                        if (main > 3)
                            break;
                    }
                }
                // EERCoeff is folded into the right-axis maximum so the level line stays inside
                // the scale. For example, point EERs of 3.1 and 3.5 with a coefficient of 4.2 give
                // a maximum of 4.2.
                yEERLevel = calcMan.CurrentCalculation.Output.EERCoeff;
                if (yEERLevel > yEERMaximum)
                    yEERMaximum = yEERLevel;
                if (yEERLevel < yEERMinimum || yEERMinimum == 0)
                    yEERMinimum = yEERLevel;
            }

            EERDiagram Diag = new EERDiagram();

            // SEPR labels the positions with its step letters and shows no unit. Other methods
            // show the same positions as percent values.
            if (calcMan.CurrentCalculation.Input.CalcMethod == Tordalio.enCalcMethod.SEPR)
            {
                Diag.XAxis.Add(new XValue(100, "A"));
                Diag.XAxis.Add(new XValue(75, "B"));
                Diag.XAxis.Add(new XValue(50, "C"));
                Diag.XAxis.Add(new XValue(25, "D"));
                Diag.XUnit = "";
            }
            else
            {
                // curve-values are always in %
                Diag.XAxis.Add(new XValue(100, null));
                Diag.XAxis.Add(new XValue(75, null));
                Diag.XAxis.Add(new XValue(50, null));
                Diag.XAxis.Add(new XValue(25, null));
                Diag.XUnit = "[%]";
            }

            Diag.LeftCurve = new Curve();
            Diag.LeftCurve.Name = "Qo";
            // The unit text switches to IP units only when the unit system is IP; every other
            // system gets the non-IP text.
            Diag.LeftCurve.Unit = "[" + Tordalio.Converter.Units(Tordalio.enUnits.Capacity, calcMan.CurrentCalculation.Options.UnitSystem == Tordalio.enUnitSystem.IP) + "]";
            Diag.LeftCurve.Color = Color.Blue;

            // The capacity axis is rounded up to an even number of hundreds, or of tens at or
            // below 100, so the midpoint tick is a whole hundred or ten. For example, 345 gives
            // ceil(3.45) = 4, hence 400, and 250 gives 3, which is odd, so 4 and again 400.
            // Likewise 23 gives 3, then 4, hence 40.
            if (curveMaximum > 0)
            {
                curveMinimum = 0;
                if (curveMaximum > 100)
                {
                    curveMaximum = Math.Ceiling(curveMaximum / 100);
                    // Ceiling returns a whole positive number here, so the remainder test reliably
                    // finds odd values.
                    if ((curveMaximum % 2) == 1)
                        curveMaximum++;
                    curveMaximum *= 100;
                }
                else
                {
                    curveMaximum = Math.Ceiling(curveMaximum / 10);
                    if ((curveMaximum % 2) == 1)
                        curveMaximum++;
                    curveMaximum *= 10;
                }
                Diag.LeftCurve.YScale.Add(curveMinimum);
                // The minimum is 0 at this point, so this is half the maximum, e.g. 200 for a
                // maximum of 400.
                Diag.LeftCurve.YScale.Add((curveMaximum - curveMinimum) / 2);
                Diag.LeftCurve.YScale.Add(curveMaximum);

                Diag.LeftCurve.Y.Add(yCurve[0]);
                Diag.LeftCurve.Y.Add(yCurve[1]);
                Diag.LeftCurve.Y.Add(yCurve[2]);
                Diag.LeftCurve.Y.Add(yCurve[3]);
            }
            else
            {
                // No positive capacity: a default 0–500–1000 scale is used and no points are added
                // to the curve.
                Diag.LeftCurve.YScale.Add(0);
                Diag.LeftCurve.YScale.Add(500);
                Diag.LeftCurve.YScale.Add(1000);
            }
            // The capacity curve never draws a level line; only the efficiency curve can.
            Diag.LeftCurve.DrawLevel = false;
            Diag.LeftCurve.Level = 0;

            Diag.RightCurve = new Curve();
            if (calcMan.CurrentCalculation.Input.CalcMethod == Tordalio.enCalcMethod.SEPR)
                Diag.RightCurve.Name = "COP";
            else
                Diag.RightCurve.Name = "EER";

            Diag.RightCurve.Unit = "";
            Diag.RightCurve.Color = Color.Green;

            // The efficiency axis is rounded up to the next even whole number, e.g. 4.5 gives 5,
            // then 6, so the midpoint is a whole number. The level value is always stored, but the
            // line is drawn only for ESEER, IPLV, ISEER and SEPR.
            if (yEERMaximum > 0)
            {
                yEERMinimum = 0;
                yEERMaximum = Math.Ceiling(yEERMaximum);
                if ((yEERMaximum % 2) == 1)
                    yEERMaximum++;
                Diag.RightCurve.YScale.Add(yEERMinimum);
                Diag.RightCurve.YScale.Add((yEERMaximum - yEERMinimum) / 2);
                Diag.RightCurve.YScale.Add(yEERMaximum);

                Diag.RightCurve.Y.Add(yEER[0]);
                Diag.RightCurve.Y.Add(yEER[1]);
                Diag.RightCurve.Y.Add(yEER[2]);
                Diag.RightCurve.Y.Add(yEER[3]);

                Diag.RightCurve.Level = yEERLevel;
                switch (calcMan.CurrentCalculation.Input.CalcMethod)
                {
                    case Tordalio.enCalcMethod.ESEER:
                        Diag.RightCurve.NameLevel = "ESEER";
                        Diag.RightCurve.DrawLevel = true;
                        break;
                    case Tordalio.enCalcMethod.IPLV:
                        Diag.RightCurve.NameLevel = "IPLV";
                        Diag.RightCurve.DrawLevel = true;
                        break;
                    case Tordalio.enCalcMethod.ISEER:
                        Diag.RightCurve.NameLevel = "ISEER";
                        Diag.RightCurve.DrawLevel = true;
                        break;
                    case Tordalio.enCalcMethod.SEPR:
                        Diag.RightCurve.NameLevel = "SEPR";
                        Diag.RightCurve.DrawLevel = true;
                        break;
                    default:
                        Diag.RightCurve.NameLevel = "";
                        Diag.RightCurve.DrawLevel = false;
                        break;
                }
            }
            else
            {
                // No positive efficiency: a default 0–4–8 scale is used, with no points and no
                // level line.
                Diag.RightCurve.YScale.Add(0);
                Diag.RightCurve.YScale.Add(4);
                Diag.RightCurve.YScale.Add(8);
                Diag.RightCurve.DrawLevel = false;
            }

            return Diag.CreateDiagram(200, 220);
        }

        /// <summary>
        /// The toolbar button and the menu item both call the same toggle, so their checked states
        /// cannot drift apart.
        /// </summary>
        private void toolBarButtonParallel_Click(object sender, System.EventArgs e)
        {
            ToggleParallelView();
        }
        private void menuItemViewParallel_Click(object sender, System.EventArgs e)
        {
            ToggleParallelView();
        }

        /// <summary>
        /// The order is: flip ModePAR, mirror it into both controls, recalculate the UI logic, then
        /// refresh the menu and toolbar so they see the new mode.
        /// </summary>
        private void ToggleParallelView()
        {
            if (calcMan.CurrentCalculation.GetIconEnabledStatus(Tordalio.enIcon.parallel, MyUser))
            {
                calcMan.CurrentCalculation.Input.ModePAR = !this.calcMan.CurrentCalculation.Input.ModePAR;
                this.menuItemViewParallel.Checked = this.toolBarButtonParallel.Checked = this.calcMan.CurrentCalculation.Input.ModePAR;
                this.calcMan.UILogic.UpdateAll(false);
                UpdateMenuAndToolbar();
            }
        }
        private void toolBarButtonTable_Click(object sender, System.EventArgs e)
        {
            ToggleTableView();
        }
        private void menuItemViewTable_Click(object sender, System.EventArgs e)
        {
            ToggleTableView();
        }


        /// <summary>
        /// RES becomes TAB, and every other value, TAB included, becomes RES. ShowTableView then
        /// swaps the panels to match.
        /// </summary>
        private void ToggleTableView()
        {
            if (calcMan.CurrentCalculation.GetIconEnabledStatus(Tordalio.enIcon.captab, MyUser))
            {

                if (calcMan.CurrentCalculation.Input.CurrTabView == Tordalio.enTabView.RES)
                {
                    this.calcMan.CurrentCalculation.Input.CurrTabView = Tordalio.enTabView.TAB;
                }
                else
                {
                    this.calcMan.CurrentCalculation.Input.CurrTabView = Tordalio.enTabView.RES;
                }
                ShowTableView();
                UpdateMenuAndToolbar();
            }
        }

        /// <summary>
        /// Acts only when the visible panel differs from CurrTabView, so repeated calls do not
        /// rebuild the table. The grid is refilled only when switching to TAB, and any view other
        /// than TAB shows the split container.
        /// </summary>
        private void ShowTableView()
        {
            if (calcMan.CurrentCalculation.Input.CurrTabView == Tordalio.enTabView.TAB)
            {
                if (!tableView.Visible)
                {
                    this.splitContainerRight.Hide();
                    this.tableView.Show();
                    this.menuItemViewTable.Checked = this.toolBarButtonTable.Checked = true;
                    UpdateTableView();
                }
            }
            else
            {
                if (tableView.Visible)
                {
                    this.tableView.Hide();
                    this.splitContainerRight.Show();
                    this.menuItemViewTable.Checked = this.toolBarButtonTable.Checked = false;
                }
            }
        }

		/// <summary>
		/// Refills the whole table view from the current input and output: texts, the to start and
		/// step lists, the three tc lists, the result grid sized to the input, the legend, the
		/// norms, the links and the polynomial formula. The grid and combo boxes are cleared or
		/// resized first, so calling this again replaces the earlier content.
		/// </summary>
		private void UpdateTableView()
        {
			tableView.TableTitle=MyUser.GetToken("Drk_LTab");
			tableView.T0Text=MyUser.GetToken("GLOB_TTo")+" (to)";
			tableView.T0Start=MyUser.GetToken("CapTab_Start")+":";
			tableView.T0Step=MyUser.GetToken("CapTab_Step")+":";
			tableView.CbT0Start.Items.Clear();
			tableView.CbT0Step.Items.Clear();
			calcMan.CurrentCalculation.GetCapTabRange();
			double ToValue;
            // The start list holds 16 values falling in steps of 5: 30 down to -45 for SI, 50 down
            // to -25 otherwise. The stored start is matched by exact equality.
            if (calcMan.CurrentCalculation.Options.UnitSystem == Tordalio.enUnitSystem.SI)
                ToValue = 30;
            else
                ToValue = 50;

            for (int i = 0; i < 16; i++)
            {
                tableView.CbT0Start.Items.Add(ToValue);
                if (ToValue == calcMan.CurrentCalculation.Input.CapTab_Temp0_Start)
                {
                    tableView.CbT0Start.SelectedIndex = i;
                }
                ToValue -= 5;
            }
            // When no list value equals the stored start, the first entry is selected so the box
            // is never empty.
            if (tableView.CbT0Start.SelectedIndex < 0)
            {
                tableView.CbT0Start.SelectedIndex = 0;
            }

            // Step choices run from 1 to 10. If none equals the stored step, the first entry (1)
            // is used.
            ToValue = 1;
            for (int i = 0; i < 10; i++)
            {
                tableView.CbT0Step.Items.Add(ToValue);
                if (ToValue == calcMan.CurrentCalculation.Input.CapTab_Temp0_Step)
                {
                    tableView.CbT0Step.SelectedIndex = i;
                }
                ToValue += 1;
            }
            if (tableView.CbT0Step.SelectedIndex < 0)
            {
                tableView.CbT0Step.SelectedIndex = 0;
            }

			// The same three-way choice (CO2 transcritical high pressure, ambient temperature for
			// LH/LSH, condensing temperature otherwise) sets this label, the grid's header cell
			// and the unit on each block's first row.
			if (calcMan.CurrentCalculation.Input.OpMode==Tordalio.enOpMode.HHK_CO2transcr)
			{
				tableView.TcText=MyUser.GetToken("GLOB_Highpressure")+" (Pc)";
			}
			else if (calcMan.CurrentCalculation.Input.ModulID == Tordalio.enModulID.LH || calcMan.CurrentCalculation.Input.ModulID == Tordalio.enModulID.LSH)
			{
				tableView.TcText=MyUser.GetToken("FLH_Tamb")+" (tamb)";
			}
            else
			{
				tableView.TcText=MyUser.GetToken("GLOB_TTc")+" (tc)";
			}
			tableView.TcValues=MyUser.GetToken("GLOB_Input")+":";
			tableView.CbTc1.Items.Clear();
			tableView.CbTc2.Items.Clear();
			tableView.CbTc3.Items.Clear();
			// All three boxes list the same values, and each selects the entry equal to its own
			// slot of CapTab_TempCond, so that list needs at least three entries. These boxes have
			// no fallback, so an unmatched value leaves its box without a selection.
			foreach(double val in calcMan.CurrentCalculation.Input.CapTab_TempCond_List)
			{
				int i=tableView.CbTc1.Items.Add(val);
				if (val==calcMan.CurrentCalculation.Input.CapTab_TempCond[0])
				{
					tableView.CbTc1.SelectedIndex=i;
				}
				i=tableView.CbTc2.Items.Add(val);
				if (val==calcMan.CurrentCalculation.Input.CapTab_TempCond[1])
				{
					tableView.CbTc2.SelectedIndex=i;
				}
				i=tableView.CbTc3.Items.Add(val);
				if (val==calcMan.CurrentCalculation.Input.CapTab_TempCond[2])
				{
					tableView.CbTc3.SelectedIndex=i;
				}
			}
			// Two label columns (condensing value and result type) plus one column per evaporating
			// temperature. Columns are trimmed from the end or appended until the count matches.
			int uiTableCol=calcMan.CurrentCalculation.Input.CapTab_Temp0_Count+2;
			while(tableView.ResultTable.ColumnCount>uiTableCol)
			{
				tableView.ResultTable.Columns.RemoveAt(tableView.ResultTable.Columns.Count-1);
			}
			while(tableView.ResultTable.ColumnCount<uiTableCol)
			{
				DataGridViewTextBoxColumnEx Col=new DataGridViewTextBoxColumnEx();
				Col.AutoSizeMode=DataGridViewAutoSizeColumnMode.None;
				Col.SortMode=DataGridViewColumnSortMode.NotSortable;
				Col.Resizable=DataGridViewTriState.False;
				Col.ReadOnly=true;
				// When appending, Columns.Count equals the new column's index, so the names run
				// TableResult0, TableResult1 and so on in position order.
				Col.Name="TableResult"+tableView.ResultTable.Columns.Count;
				Col.Width=80;
				Col.MinimumWidth=25;
				Col.DefaultCellStyle.Padding=new Padding(5,0,5,0);
				tableView.ResultTable.Columns.Add(Col);
			}
			// One header row plus one block per condensing value, each block holding one row per
			// result type. For example, 3 condensing values with 4 result types give 13 rows.
			// uiTableCol is reused here to hold the row count.
			tableView.ResultTable.RowCount=uiTableCol=1+calcMan.CurrentCalculation.Input.CapTab_TempCond.Count*calcMan.CurrentCalculation.Input.CapTab_Results.Count;
			int row=0;
			int col;
			int numLines,linesPerCol;
			string Val;
			double d;

			// column header row
			tableView.ResultTable.Rows[row].DefaultCellStyle.Font=fontTableSmallBold;
			tableView.ResultTable.Rows[row].DefaultCellStyle.BackColor=colorTableHdr;
            if (calcMan.CurrentCalculation.Input.OpMode == Tordalio.enOpMode.HHK_CO2transcr)
            {
                tableView.ResultTable.Rows[row].Cells[0].Value = " ▼ Pc ";
            }
            else if (calcMan.CurrentCalculation.Input.ModulID == Tordalio.enModulID.LH || calcMan.CurrentCalculation.Input.ModulID == Tordalio.enModulID.LSH)
            {
                tableView.ResultTable.Rows[row].Cells[0].Value = " ▼ tamb ";
            }
            else
            {
                tableView.ResultTable.Rows[row].Cells[0].Value = "▼ tc";
            }
			tableView.ResultTable.Rows[row].Cells[1].Value="► to";
			for(int iCol=0;iCol<calcMan.CurrentCalculation.Input.CapTab_Temp0_Count;iCol++)
			{
				DataGridViewCell Cell=tableView.ResultTable.Rows[row].Cells[2+iCol];
				// The evaporating temperatures fall from the start by the step. For example, start
				// 10, step 5 and count 4 give 10, 5, 0 and -5.
				d=calcMan.CurrentCalculation.Input.CapTab_Temp0_Start-(iCol*calcMan.CurrentCalculation.Input.CapTab_Temp0_Step);
				Val=String.Format("{0}{1}",d,calcMan.CurrentCalculation.Units(Tordalio.enUnits.Temperature));		// °C / °F
				Cell.Value=Val;
			}
			// results
			for(int iTc=0;iTc<calcMan.CurrentCalculation.Input.CapTab_TempCond.Count;iTc++)
			{
				// The output may have fewer blocks, lines or cells than the input asks for; any
				// missing part falls back to an empty list, so its cells show empty strings.
				List<List<string>> colValues=new List<List<string>>();
				if (calcMan.CurrentCalculation.Output.CapTabRes.Count>iTc)
				{
					colValues=calcMan.CurrentCalculation.Output.CapTabRes[iTc];
				}

				int itab = 0;
				foreach(string capTabType in calcMan.CurrentCalculation.Input.CapTab_Results)
				{
					List<string> lineValues=new List<string>();
					if (colValues.Count>itab)
					{
						lineValues=colValues[itab];
					}
					row++;
                    // Only the first line of each block shows the condensing value, with a
                    // pressure unit for CO2 transcritical and a temperature unit otherwise. The
                    // other lines leave that cell blank.
                    if (itab == 0)
					{
                        d = calcMan.CurrentCalculation.Input.CapTab_TempCond[iTc];
                        Val = d.ToString() + " ";

                        if (calcMan.CurrentCalculation.Input.OpMode == Tordalio.enOpMode.HHK_CO2transcr)
                        {
                            Val += calcMan.CurrentCalculation.Units(Tordalio.enUnits.Pressure);
                        }
                        else
                        {
                            Val += calcMan.CurrentCalculation.Units(Tordalio.enUnits.Temperature);
                        }
					}
					else
					{
						Val="";
					}
					tableView.ResultTable.Rows[row].Cells[0].Value=Val;
					tableView.ResultTable.Rows[row].Cells[0].Style.Font=fontTableSmallBold;
					tableView.ResultTable.Rows[row].Cells[0].Style.BackColor=colorTableHdr;
					tableView.ResultTable.Rows[row].Cells[1].Value=calcMan.CurrentCalculation.CapTabLeg(capTabType,false);
					tableView.ResultTable.Rows[row].Cells[1].Style.BackColor=colorTableHdr2;
					DataGridViewTextBoxCellEx Cell=tableView.ResultTable.Rows[row].Cells[2] as DataGridViewTextBoxCellEx;
					// With a preselected capacity, the very first data row becomes one cell
					// spanning all evaporating columns that shows NoTypeSelectedText. Every other
					// row sets the span back to 1, because cells keep their span when the grid is
					// refilled.
					if (iTc==0 && itab==0 && calcMan.CurrentCalculation.Input.Flags_PreselCapa)
					{
						if(Cell!=null)
						{
							Cell.ColumnSpan=calcMan.CurrentCalculation.Input.CapTab_Temp0_Count;
                            Cell.Value = NoTypeSelectedText;
						}
					}
					else
					{
						if(Cell!=null)
						{
							Cell.ColumnSpan=1;
						}
						for(int iCol=0;iCol<calcMan.CurrentCalculation.Input.CapTab_Temp0_Count;iCol++)
						{
							if (lineValues.Count>iCol)
							{
								Val=lineValues[iCol];
							}
							else
							{
								Val="";
							}
							tableView.ResultTable.Rows[row].Cells[2+iCol].Value=Val;
						}
					}
					itab++;
					DataGridViewAdvancedCellBorderStyle style;
					// Only the last line of each block gets a single bottom border, which visually
					// separates the condensing-value blocks.
					if (itab==calcMan.CurrentCalculation.Input.CapTab_Results.Count)
					{
						style=DataGridViewAdvancedCellBorderStyle.Single;
					}
					else
					{
						style=DataGridViewAdvancedCellBorderStyle.None;
					}
					for(int pos=0;pos<tableView.ResultTable.Rows[row].Cells.Count;pos++)
					{
						Cell=tableView.ResultTable.Rows[row].Cells[pos] as DataGridViewTextBoxCellEx;
						Cell.BottomBorder=style;
					}
				}
			}
			tableView.ResultTable.AutoSize=true;

			tableView.LegendTitle=MyUser.GetToken("Drk_Leg");
			tableView.LegendTable.AutoSize=true;
			tableView.LegendTable.Rows.Clear();

			// The legend is split into two column pairs, with ceil(n/2) rows. For example, 5
			// result types give 3 rows: the first three go in columns 0 and 1, the other two in
			// columns 2 and 3.
			numLines=calcMan.CurrentCalculation.Input.CapTab_Results.Count;
			linesPerCol=(numLines+1)/2;

			for(int i=0;i<linesPerCol;i++)
			{
				row=tableView.LegendTable.Rows.Add();
				tableView.LegendTable.Rows[row].DefaultCellStyle.Padding=new Padding(5,0,5,0);
			}
			row=0;
			col=0;
			for(int n=0;n<numLines;n++)
			{
				string capTabType=calcMan.CurrentCalculation.Input.CapTab_Results[n];
				tableView.LegendTable.Rows[row].Cells[col].Value=calcMan.CurrentCalculation.CapTabLeg(capTabType,false);
				tableView.LegendTable.Rows[row].Cells[col+1].Value=calcMan.CurrentCalculation.CapTabLeg(capTabType,true);
				// After the last row of the first pair is filled, writing restarts at the top of
				// columns 2 and 3.
				if (++row==linesPerCol) {row=0;col=2;}
			}
			tableView.LegendTable.AutoResizeColumns();
			foreach (DataGridViewColumn c in tableView.LegendTable.Columns) c.Width += 10;	// the rows' padding, which Mono's sizing leaves out
			tableView.LegendNorm.Text="";
			// Each norm goes on its own line, and the text ends with a trailing newline.
			foreach (string norm in calcMan.CurrentCalculation.GetNormen())
			{
				tableView.LegendNorm.Text+=norm+"\n";
			}
			tableView.LegendLink.Text=MyUser.GetToken("WEB_CADDownloadLink");
			tableView.PolynomLink.Text=MyUser.GetToken("WEB_CADDownloadLink");
			// Both links are disabled while a capacity is preselected. The polynomial link is
			// always disabled for LH and LSH.
			tableView.LegendLinkImg.Enabled=tableView.LegendLink.Enabled=!calcMan.CurrentCalculation.Input.Flags_PreselCapa;
            if (calcMan.CurrentCalculation.Input.ModulID == Tordalio.enModulID.LH || calcMan.CurrentCalculation.Input.ModulID == Tordalio.enModulID.LSH)
            {
                tableView.PolynomLinkImg.Enabled = tableView.PolynomLink.Enabled = false;
            }
            else
            {
                tableView.PolynomLinkImg.Enabled = tableView.PolynomLink.Enabled = !calcMan.CurrentCalculation.Input.Flags_PreselCapa;
            }
            // For CO2 transcritical the second variable of the polynomial is the high pressure
            // instead of the condensing temperature.
            if (calcMan.CurrentCalculation.Input.OpMode == Tordalio.enOpMode.HHK_CO2transcr)
            {
                tableView.Formula = "  y = c1 + c2*to + c3*p_HP + c4*to^2 + c5*to*p_HP + c6*p_HP^2 + c7*to^3 + c8*p_HP*to^2 + c9*to*p_HP^2 + c10*p_HP^3";
            }
            else
            {
                tableView.Formula = "  y = c1 + c2*to + c3*tc + c4*to^2 + c5*to*tc + c6*tc^2 + c7*to^3 + c8*tc*to^2 + c9*to*tc^2 + c10*tc^3";
            }
			
			// ##### A/C Pressor #####
			if (calcMan.CurrentCalculation.Input.ModeTORNEVAN)
			{
				tableView.PolynomLink.Visible = false;
				tableView.PolynomLinkImg.Visible = false;
				tableView.Formula = "";
			}
			else
			{
				tableView.PolynomLink.Visible = true;
				tableView.PolynomLinkImg.Visible = true;
			}
		}

		private void menuItemViewSeason_Click(object sender, System.EventArgs e)
		{
			ToggleSeasonView();
		}
		private void toolBarButtonSeason_Click(object sender, System.EventArgs e)
		{
			ToggleSeasonView();
		}

		/// <summary>
		/// Same pattern as the parallel toggle, applied to ModeEER and the season controls.
		/// </summary>
		private void ToggleSeasonView()
		{
			if (calcMan.CurrentCalculation.GetIconEnabledStatus(Tordalio.enIcon.eer, MyUser))
			{
				this.calcMan.CurrentCalculation.Input.ModeEER = !this.calcMan.CurrentCalculation.Input.ModeEER;
				this.menuItemViewSeason.Checked = this.toolBarButtonSeason.Checked = this.calcMan.CurrentCalculation.Input.ModeEER;
				this.calcMan.UILogic.UpdateAll(false);
                UpdateMenuAndToolbar();
			}
		}
		/// <summary>
		/// Export order: the options dialog, then the save dialog, then the file is created and the
		/// calculation is run if there are no results. After that the generator is configured and
		/// PdfWaitForm runs it modally and reports _success. On success the file may be opened, and
		/// on failure it is deleted. Any exception here ends in the same save-error message.
		/// </summary>
		private void toolBarButtonPdfExport_Click(object sender, System.EventArgs e)
		{
			string TitleText=MyUser.GetToken("WIN_CreatePDF");

            // The last argument is true only when the inherited module is LH or LSH. The print and
            // preview handlers compute it the same way.
            DocuOptions Options = new DocuOptions(MyUser.Options, TitleText, true, true, (calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.LH || calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.LSH));
			DocuForm form=new DocuForm(Options);
			form.SetStaticText(MyUser);
			if (form.ShowDialog()==DialogResult.OK)
			{
				SaveFileDialog sfd=new SaveFileDialog();
				sfd.Filter=MyUser.GetToken("WIN_FileFilterPDF");
				sfd.CheckPathExists=true;
				sfd.OverwritePrompt=true;
				sfd.DefaultExt="pdf";
				sfd.FileName=calcMan.CurrentCalculation.CreatePdfFilename(false);
				if (sfd.ShowDialog()==DialogResult.OK)
				{
					bool Success=true;
					Cursor=Cursors.WaitCursor;
					try
					{
						using (FileStream pdf=(System.IO.File.Create(sfd.FileName)))
						{
							if (calcMan.CurrentCalculation.Output==null || calcMan.CurrentCalculation.Output.CalcResList.Count==0)
								DoCalculation();
							using (Tordalio.DocuGenerator gen=new Tordalio.DocuGenerator())
							{
								gen.UserTitle1=Options.hdr1;
								gen.UserTitle2=Options.hdr2;
								gen.UserTitle3=Options.hdr3;
								gen.PageTitle=Options.includeTitle;
								gen.PageResults=Options.includeResult;
								gen.PageTechData=Options.includeTechData;
								// Both the tech-data page and the details page follow the same
								// includeTechData option.
								gen.PageDetails=Options.includeTechData;
								gen.PageOverview=Options.includeProjOvw;
								gen.PageAccessories=Options.includeAccessories;
								gen.PageLOT=Options.showLOT;
								// The result pages use the table layout when the table view is
								// active and the details layout otherwise; print and preview
								// choose the same way.
								Tordalio.DocuResultPageMode resultMode=(calcMan.CurrentCalculation.Input.CurrTabView==Tordalio.enTabView.TAB? Tordalio.DocuResultPageMode.Table:Tordalio.DocuResultPageMode.Details);
								PdfWaitForm pdfWait=new PdfWaitForm();
								pdfWait._docgen=gen;
								pdfWait._pdf=pdf;
								pdfWait._mode=resultMode;
								pdfWait._calc=calcMan.CurrentCalculation;
								pdfWait.Text=this.Text;
								pdfWait.ShowDialog();
								Success=pdfWait._success;
								// The stream is closed here, ahead of the using block's own
								// disposal. Closing a FileStream a second time on dispose has no
								// effect.
								pdf.Close();
								// If the selected language needs a font that is not available, the
								// generator falls back to English and sets CharSetError; the user
								// is told after the file is written.
								if (gen.CharSetError)
								{
									MessageBox.Show("PDF creation in the selected language requires the font \"Arial Unicode MS\"\nPDF was created in English language instead",this.Text);
								}
							}
						}
						if (Success)
						{
							if (Options.autoOpen)
								System.Diagnostics.Process.Start(sfd.FileName);
						}
						else
						{
							// A failed generation removes the file created above, so no partial
							// PDF is left behind.
							if (System.IO.File.Exists(sfd.FileName)) System.IO.File.Delete(sfd.FileName);
						}
					}
					catch (Exception)
					{
						Success=false;
					}
					Cursor=Cursors.Default;
					if (!Success)
					{
						MessageBox.Show(MyUser.GetToken("WIN_ErrSaveFile"),this.Text);
					}
				}
			}
		}

		/// <summary>
		/// Builds the document with gen.PrintDocument, lays it out with the MigraDoc renderer,
		/// wraps it in a print document and shows the printer dialog. The chosen settings are
		/// copied onto the document before Print, and cancelling the dialog prints nothing.
		/// </summary>
		private void menuItemProjectPrint_Click(object sender, System.EventArgs e)
		{
			string TitleText=MyUser.GetToken("PAR_Print");

            DocuOptions Options=new DocuOptions(MyUser.Options,TitleText,false,false, (calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.LH || calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.LSH ));
			DocuForm form=new DocuForm(Options);
			if (form.ShowDialog()==DialogResult.OK)
			{
				Cursor=Cursors.WaitCursor;
				if (calcMan.CurrentCalculation.Output==null || calcMan.CurrentCalculation.Output.CalcResList.Count==0)
					DoCalculation();
				using (Tordalio.DocuGenerator gen=new Tordalio.DocuGenerator())
				{
					gen.UserTitle1=Options.hdr1;
					gen.UserTitle2=Options.hdr2;
					gen.UserTitle3=Options.hdr3;
				    gen.PageTitle=Options.includeTitle;
				    gen.PageResults=Options.includeResult;
					gen.PageTechData=Options.includeTechData;
					gen.PageDetails=Options.includeTechData;
					gen.PageOverview=Options.includeProjOvw;
					gen.PageAccessories=Options.includeAccessories;
					gen.PageLOT=Options.showLOT;
					Tordalio.DocuResultPageMode resultMode=(calcMan.CurrentCalculation.Input.CurrTabView==Tordalio.enTabView.TAB? Tordalio.DocuResultPageMode.Table:Tordalio.DocuResultPageMode.Details);
					MigraDocCore.Rendering.DocumentRenderer renderer=new MigraDocCore.Rendering.DocumentRenderer(gen.PrintDocument(calcMan.CurrentCalculation,resultMode));
					// PrepareDocument lays out the pages before the print document asks the
					// renderer for them.
					renderer.PrepareDocument();
					MigraDocCore.Rendering.Printing.MigraDocPrintDocument printDocument=new MigraDocCore.Rendering.Printing.MigraDocPrintDocument(renderer);
					PrintDialog dlg=new PrintDialog();
					dlg.AllowPrintToFile=false;
					dlg.Document=printDocument;
					if (dlg.ShowDialog()==DialogResult.OK)
					{
						printDocument.PrinterSettings=dlg.PrinterSettings;
						printDocument.Print();
					}
				}
				Cursor=Cursors.Default;
			}
		}

		/// <summary>
		/// Builds the document the same way as printing, but shows it in a print preview.
		/// BeginPrint is hooked so that printing from inside the preview first asks for a printer.
		/// </summary>
		private void menuItemProjectPrintPreview_Click(object sender, System.EventArgs e)
		{
			string TitleText=MyUser.GetToken("PAR_Print");

            DocuOptions Options=new DocuOptions(MyUser.Options,TitleText,false,false, (calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.LH || calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.LSH ));
			DocuForm form=new DocuForm(Options);
			if (form.ShowDialog()==DialogResult.OK)
			{
				Cursor=Cursors.WaitCursor;
				if (calcMan.CurrentCalculation.Output==null || calcMan.CurrentCalculation.Output.CalcResList.Count==0)
					DoCalculation();
				using (Tordalio.DocuGenerator gen=new Tordalio.DocuGenerator())
				{
					gen.UserTitle1=Options.hdr1;
					gen.UserTitle2=Options.hdr2;
					gen.UserTitle3=Options.hdr3;
					gen.PageTitle=Options.includeTitle;
					gen.PageResults=Options.includeResult;
					gen.PageTechData=Options.includeTechData;
					gen.PageDetails=Options.includeTechData;
					gen.PageOverview=Options.includeProjOvw;
					gen.PageAccessories=Options.includeAccessories;
					gen.PageLOT=Options.showLOT;
					Tordalio.DocuResultPageMode resultMode=(calcMan.CurrentCalculation.Input.CurrTabView==Tordalio.enTabView.TAB? Tordalio.DocuResultPageMode.Table:Tordalio.DocuResultPageMode.Details);
					MigraDocCore.Rendering.DocumentRenderer renderer=new MigraDocCore.Rendering.DocumentRenderer(gen.PrintDocument(calcMan.CurrentCalculation,resultMode));
					renderer.PrepareDocument();
					MigraDocCore.Rendering.Printing.MigraDocPrintDocument printDocument=new MigraDocCore.Rendering.Printing.MigraDocPrintDocument(renderer);
					PrintPreviewDialog dlg=new PrintPreviewDialog();
					dlg.Document=printDocument;
					// A new print document is created on each call, so this handler is attached
					// only once to each document.
					dlg.Document.BeginPrint+=new System.Drawing.Printing.PrintEventHandler(Document_BeginPrint);
					dlg.ShowDialog();
					Cursor=Cursors.Default;
				}
			}
		}
		/// <summary>
		/// BeginPrint also fires when the preview renders its pages, so only a real print to a
		/// printer asks for a printer. Printing is cancelled when the dialog is dismissed or when
		/// the sender is not a MigraDoc print document.
		/// </summary>
		private void Document_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			if (e.PrintAction==System.Drawing.Printing.PrintAction.PrintToPrinter)
			{
				PrintDialog dlg=new PrintDialog();
				if (dlg.ShowDialog()==DialogResult.OK)
				{
					MigraDocCore.Rendering.Printing.MigraDocPrintDocument doc=sender as MigraDocCore.Rendering.Printing.MigraDocPrintDocument;
					if (doc!=null)
					{
						doc.PrinterSettings=dlg.PrinterSettings;
					}
					else
					{
						e.Cancel=true;
					}
				}
				else
				{
					e.Cancel=true;
				}
			}
		}

		private void toolBarButtonAbout_Click(object sender, System.EventArgs e)
		{
			AboutBox box=new AboutBox();
			box.ShowDialog();
		}

        /// <summary>
        /// The handler is detached from the current calculation before
        /// UpdateCurrentCalculation(true) and attached to whatever calculation is current
        /// afterwards. If the same object stays current, this keeps it from being subscribed twice.
        /// After that the accessories are hidden and the input panel, info panel, visible tab
        /// pages, menu and toolbar are rebuilt in that order.
        /// </summary>
        private void toolBarButtonNew_Click(object sender, System.EventArgs e)
        {
            calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent -= new EventHandler(UILogic_LogicChangeBeginEvent);
            calcMan.UpdateCurrentCalculation(true);
            calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent += new EventHandler(UILogic_LogicChangeBeginEvent);
            HideAccessories();
            CreateInputPanel(false);
            UpdateInfoPanel();
            UpdateTabPages(TabUpdateMode.ForceIfVisible);
            UpdateMenuAndToolbar();
        }


	}
}
