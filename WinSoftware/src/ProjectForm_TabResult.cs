/*
 * Turns the current calculation's result matrices into a read-only grid on the result tab and sets
 * the color and text of the hint panel below it from error and hint lists. Each cell's kind and
 * Tag come from its ResultMatrixCell, and the click handler dispatches on that Tag. It can flip an
 * operating point's open state and rebuild, start a link, change the compressor, or save a CSV
 * export. The overview/detail links store the chosen view in Output.ResultView and rebuild, so the
 * view belongs to the calculation and not to the form. UpdateLimitsTab fills the limit-tab
 * compressor combo boxes between Begin and End calls on _limitTabUpates.
 */
using GalreVel;
using Tordalio;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WinSoftware.Properties;

namespace WinSoftware
{
	public partial class ProjectForm : Form
	{
		/// <summary>
		/// accCompr is read only in ModeACC. There a null argument leaves the grid emptied and
		/// every other control untouched. A nonzero Error puts its ErrorText in the error-colored
		/// hint panel, hides both view links and stops. In every other mode the whole grid and hint
		/// panel are rebuilt from calcMan.CurrentCalculation.Output, which is how the click and
		/// link handlers refresh the tab by calling this method with no argument.
		/// </summary>
		private void UpdateResultTab(Tordalio.Accessories.AccessoryCompressor accCompr = null)
		{
			this.dataGridViewResult.Columns.Clear();
			if (calcMan.CurrentCalculation.Input.ModeACC)
			{
				if (accCompr == null)
				{
					return;
				}

				if (accCompr.Error != 0)
				{
					this.panelResultHint.BackColor = colorError;
					this.labelResultHint.Text = accCompr.ErrorText;
					this.resultLink1.Hide();
					this.resultLink2.Hide();
					return;
				}
			}

			// The grid is as wide as the widest row of either matrix. Rows of 3 and 5 cells in
			// ResMatrix and 4 in ResMatrixOvw give 5 columns, and shorter rows leave their
			// trailing cells empty.
			int numColumns = 0;

			foreach (var row in calcMan.CurrentCalculation.Output.ResMatrix.Mx)
			{
				if (row.Count > numColumns) numColumns = row.Count;
			}

			foreach (var row in calcMan.CurrentCalculation.Output.ResMatrixOvw.Mx)
			{
				if (row.Count > numColumns) numColumns = row.Count;
			}

			this.dataGridViewResult.Cursor = Cursors.Default;
			this.dataGridViewResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			this.dataGridViewResult.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

			while (this.dataGridViewResult.ColumnCount > numColumns)
			{
				this.dataGridViewResult.Columns.RemoveAt(this.dataGridViewResult.ColumnCount - 1);
			}

			// Columns are named from the count at the moment they are added, so they come out as
			// col0, col1 and so on. They are not sortable, resizable or auto-sized, which leaves
			// all widths to the sizing step after the rows are filled.
			while (this.dataGridViewResult.ColumnCount < numColumns)
			{
				DataGridViewTextBoxColumnEx column = new DataGridViewTextBoxColumnEx();
				column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				column.Frozen = false;
				column.Visible = true;
				column.Resizable = DataGridViewTriState.False;
				column.SortMode = DataGridViewColumnSortMode.NotSortable;

				string columnName;
				column.Name = columnName = "col" + this.dataGridViewResult.ColumnCount.ToString();
				column.HeaderText = columnName;
				this.dataGridViewResult.Columns.Add(column);
			}

			// The overview/detail switch appears only in ModePAR or ModeEER without ModeACC. The
			// link for the view already shown is disabled, and an empty or whitespace ResultView
			// counts as "RESOVW".
			if (calcMan.CurrentCalculation.Input.ModePAR || calcMan.CurrentCalculation.Input.ModeEER)
			{
				if (!calcMan.CurrentCalculation.Input.ModeACC)
				{
					this.resultLink1.Text = MyUser.GetToken("PARACC_Overv"); //"Übersicht";
					this.resultLink2.Text = MyUser.GetToken("GLOB_Detail"); //"Details";
					if (calcMan.CurrentCalculation.Output.ResultView == "RESOVW" || string.IsNullOrWhiteSpace(calcMan.CurrentCalculation.Output.ResultView))
					{
						this.resultLink1.Enabled = false;
						this.resultLink2.Enabled = true;
					}
					else
					{
						this.resultLink1.Enabled = true;
						this.resultLink2.Enabled = false;
					}
					this.resultLink1.Show();
					this.resultLink2.Show();
				}
				else
				{
					this.resultLink1.Hide();
					this.resultLink2.Hide();
				}
			}
			else
			{
				this.resultLink1.Hide();
				this.resultLink2.Hide();
			}

			// Each info label is shown only when its helper returns non-empty text; otherwise it
			// is hidden so no stale text from an earlier calculation remains.
			string infoEER = GetEERInfo();
			if (!string.IsNullOrEmpty(infoEER))
			{
				this.resultLabel1.Text = infoEER;
				this.resultLabel1.Show();
			}
			else
			{
				this.resultLabel1.Hide();
			}

			string infoWAnnual = GetWAnnualInfo();
			if (!string.IsNullOrEmpty(infoWAnnual))
			{
				this.resultLabel2.Text = infoWAnnual;
				this.resultLabel2.Show();
			}
			else
			{
				this.resultLabel2.Hide();
			}

			ResultMatrix m;
			// This condition matches the link logic above: the overview matrix is used only when
			// the switch is visible and the overview is the current view. Every other case uses
			// ResMatrix.
			if (!calcMan.CurrentCalculation.Input.ModeACC && (calcMan.CurrentCalculation.Input.ModePAR || calcMan.CurrentCalculation.Input.ModeEER) && (calcMan.CurrentCalculation.Output.ResultView == "RESOVW" || string.IsNullOrWhiteSpace(calcMan.CurrentCalculation.Output.ResultView)))
			{
				m = calcMan.CurrentCalculation.Output.ResMatrixOvw;
			}
			else
			{
				m = calcMan.CurrentCalculation.Output.ResMatrix;
			}
			this.panelResultOverview.Visible = m.Mx.Count > 0;

			int rowNr = 0;
			foreach (List<ResultMatrixCell> row in m.Mx)
			{
				// opPointIndex starts at -3 and is incremented before each column is handled.
				// Column 3 therefore maps to CalcResList[0] and column 4 to CalcResList[1], while
				// columns 0 to 2 have no operating point.
				int opPointIndex = -3;
				// Both flags are reset for each row and carried along the row. An entry with
				// CircleNo 0 sets opPointOpened. A compressor entry (nonzero ComprNo) at its first
				// step sets circleOpened; the step is CRStepNo, or CapStepNo in ModeEER, equal to
				// 1. A later OPNCLS cell in the same row reads whichever value was set last.
				bool opPointOpened = true;
				bool circleOpened = true;

				this.dataGridViewResult.Rows.Add();
				for (int colNr = 0; colNr < numColumns; colNr++)
				{
					opPointIndex++;
					if (colNr < row.Count)
					{
						if (!calcMan.CurrentCalculation.Input.ModeACC && calcMan.CurrentCalculation.Output.CalcResList != null)
						{
							if (opPointIndex >= 0
									&& calcMan.CurrentCalculation.Output.CalcResList.Count > opPointIndex)
							{
								if (calcMan.CurrentCalculation.Output.CalcResList[opPointIndex].CircleNo == 0)
								{
									opPointOpened = calcMan.CurrentCalculation.Output.CalcResList[opPointIndex].ShowResultOpened;
								}
								else if (calcMan.CurrentCalculation.Output.CalcResList[opPointIndex].ComprNo != 0)
								{
									if ((!calcMan.CurrentCalculation.Input.ModeEER && calcMan.CurrentCalculation.Output.CalcResList[opPointIndex].CRStepNo == 1) ||
											(calcMan.CurrentCalculation.Input.ModeEER && calcMan.CurrentCalculation.Output.CalcResList[opPointIndex].CapStepNo == 1))
									{
										circleOpened = calcMan.CurrentCalculation.Output.CalcResList[opPointIndex].ShowResultOpened;
									}
								}
							}
						}
						// An Image cell becomes a picture only if the png exists in the images
						// directory. Its Tag is the link string from the calculation, which the
						// click handler starts when it begins with "http". A load error is ignored
						// and leaves the default empty cell in place.
						if (!string.IsNullOrEmpty(row[colNr].Image))
						{
							string imgPath = Path.Combine(GlobalOptions.PathToImagesDirectory, row[colNr].Image + ".png");
							if (File.Exists(imgPath))
							{
								try
								{
									DataGridViewImageCell imageCell = new DataGridViewImageCell();
									imageCell.Value = LoadBitmap(imgPath);
									string link;
									imageCell.ToolTipText = link = calcMan.CurrentCalculation.GetAsercomLink();
									imageCell.Tag = link;
									ReplaceCell(this.dataGridViewResult.Rows[rowNr], colNr, imageCell);
								}
								catch
								{
									//Do nothing
								}
							}
						}
						else
						{
							// cell stays null for every image cell, so only link and text cells
							// get the table style applied further down.
							DataGridViewCell cell = null;

							// The DOWNLD, TYPVORG_GR and TYPVORG_KL image cells keep their
							// ResultMatrixCell as Tag. The click handler reads its Special to save
							// the CSV export, or reads its Link to change the compressor.
							if (row[colNr].Special == "DOWNLD")
							{
								DataGridViewImageCellEx downloadCell = new DataGridViewImageCellEx();
								downloadCell.ToolTipText = MyUser.GetToken("WIN_TT_SaveResult"); //"CSV-Datei speichern"
								downloadCell.Value = Resources.buttonDownload;
								downloadCell.Tag = row[colNr];
								downloadCell.Style.Padding = new Padding(2);
								ReplaceCell(this.dataGridViewResult.Rows[rowNr], colNr, downloadCell);
							}
							else if (row[colNr].Special == "TYPVORG_GR")
							{
								DataGridViewImageCellEx larger_Cell = new DataGridViewImageCellEx();
								larger_Cell.ToolTipText = MyUser.GetToken("WIN_TT_SelLargerType") + ": " + row[colNr].Link; //"größerern Verdichter wählen: "
								larger_Cell.Value = Resources.arrow_up;
								larger_Cell.Tag = row[colNr];
								larger_Cell.Style.Padding = new Padding(2);
								ReplaceCell(this.dataGridViewResult.Rows[rowNr], colNr, larger_Cell);
							}
							else if (row[colNr].Special == "TYPVORG_KL")
							{
								DataGridViewImageCellEx smaller_Cell = new DataGridViewImageCellEx();
								smaller_Cell.ToolTipText = MyUser.GetToken("WIN_TT_SelSmallerType") + ": " + row[colNr].Link; //"kleinren Verdichter wählen: "
								smaller_Cell.Value = Resources.arrow_down;
								smaller_Cell.Tag = row[colNr];
								smaller_Cell.Style.Padding = new Padding(2);
								ReplaceCell(this.dataGridViewResult.Rows[rowNr], colNr, smaller_Cell);
							}
							else if (row[colNr].Special == "TYPVORG")
							{
								// The TYPVORG link cell also keeps its ResultMatrixCell as Tag. A
								// click passes that cell's Link to ChangeCompressor when the Link
								// is not empty.
								DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
								linkCell.ToolTipText = MyUser.GetToken("WIN_TT_SelType") + ": " + row[colNr].Link; //"Verdichter wählen: "
								linkCell.Value = row[colNr].Text1;
								linkCell.Tag = row[colNr];
								linkCell.LinkColor = Color.Navy;
								ReplaceCell(this.dataGridViewResult.Rows[rowNr], colNr, linkCell);
								cell = linkCell;
							}
							else if (row[colNr].Special == "OPNCLS")
							{
								DataGridViewLinkCellEx linkCell = new DataGridViewLinkCellEx();
								linkCell.Tag = null;
								linkCell.LinkColor = Color.Navy;
								linkCell.LinkBehavior = LinkBehavior.HoverUnderline;
								string otherText;

								// Cells styled OPPOINT follow opPointOpened, and all other OPNCLS
								// cells follow circleOpened. The Tag pairs the click action with
								// the CalcResList entry whose ShowResultOpened the click flips. An
								// open block shows "[-] " and closes on click; a collapsed block
								// shows "[+] " and opens on click.
								if ((row[colNr].Style == "OPPOINT" & opPointOpened)
										|| (row[colNr].Style != "OPPOINT" & circleOpened))
								{
									linkCell.Tag = new GenericTag<ResultLinkFunction, Tordalio.OpPointResult>(ResultLinkFunction.Close, calcMan.CurrentCalculation.Output.CalcResList[opPointIndex]);
									otherText = "[-] ";
								}
								else
								{
									linkCell.Tag = new GenericTag<ResultLinkFunction, Tordalio.OpPointResult>(ResultLinkFunction.Open, calcMan.CurrentCalculation.Output.CalcResList[opPointIndex]);
									otherText = "[+] ";
									// A collapsed block hides the columns to its right up to the
									// first column that has an OPNCLS or OPNCLS0 cell in any row
									// from 0 through the current row. If the block's OPNCLS is in
									// column 3 and row 0 has one in column 6, columns 4 and 5 are
									// hidden for every row of the grid.
									for (int col = colNr + 1; col < row.Count; col++)
									{ // Block X spans more than one column.
										bool spanned = false;
										for (int row2 = 0; row2 <= rowNr; row2++)
										{ // Columns of block X may span rows as well.
											if (col < m.Mx[row2].Count && (m.Mx[row2][col].Special == "OPNCLS" || m.Mx[row2][col].Special == "OPNCLS0")) { spanned = true; break; }
										}
										if (spanned) break; // Stop hiding at the next block.
										this.dataGridViewResult.Columns[col].Visible = false; // Hide block X because it's collapsed!
									}
								}
								linkCell.Value = otherText + row[colNr].Text1 + " " + row[colNr].Text2;
								ReplaceCell(this.dataGridViewResult.Rows[rowNr], colNr, linkCell);
								cell = linkCell;
							}
							else
							{
								// Plain cells reuse the default cell created by Rows.Add and show
								// Text1 and Text2 joined by a space.
								cell = this.dataGridViewResult.Rows[rowNr].Cells[colNr];
								cell.Value = row[colNr].Text1 + " " + row[colNr].Text2;
							}
							if (cell != null)
							{
								// The colors, font and alignment come from the named table style.
								// Borders and wrapping are set only on DataGridViewTextBoxCellEx
								// cells, where any positive border width becomes a single line and
								// zero becomes no border.
								TableStyle style = GetTableStyle(row[colNr].Style);
								cell.Style.BackColor = style.BkColor;
								cell.Style.ForeColor = style.ForeColor;
								cell.Style.Font = style.Font;
								cell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
								if (cell is DataGridViewTextBoxCellEx)
								{
									DataGridViewTextBoxCellEx textBoxCell = cell as DataGridViewTextBoxCellEx;
									(cell as DataGridViewTextBoxCellEx).LeftBorder = style.LeftBorderWidth > 0 ? DataGridViewAdvancedCellBorderStyle.Single : DataGridViewAdvancedCellBorderStyle.None;
									textBoxCell.TopBorder = style.TopBorderWidth > 0 ? DataGridViewAdvancedCellBorderStyle.Single : DataGridViewAdvancedCellBorderStyle.None;
									textBoxCell.RightBorder = style.RightBorderWidth > 0 ? DataGridViewAdvancedCellBorderStyle.Single : DataGridViewAdvancedCellBorderStyle.None;
									textBoxCell.BottomBorder = style.BottomBorderWidth > 0 ? DataGridViewAdvancedCellBorderStyle.Single : DataGridViewAdvancedCellBorderStyle.None;
									textBoxCell.Style.WrapMode = DataGridViewTriState.True;
								}
							}
						}
					}
				}
				rowNr++;
			}

			// In ModeACC the columns are shared out proportionally to the tab width; in the other
			// modes columns and rows are sized to their content.
			if (calcMan.CurrentCalculation.Input.ModeACC)
			{
				AdjustResultGrid();
			}
			else
			{
				this.dataGridViewResult.AutoResizeColumns();
				this.dataGridViewResult.AutoResizeRows();
			}

			// The error text is chosen in order of precedence. Input error text comes first, then
			// the AccRes error in ModeACC. In PAR, EER or TORNEVAN mode it is the fatal error plus
			// each failing operating point. Otherwise it is the plain fatal error.
			bool error = false;
			string text = "";
			if (calcMan.CurrentCalculation.Input.InputErrorText.Length > 0)
			{  // ErrorMessage vom Client hat höchste Priorität!
				error = true;
				text = calcMan.CurrentCalculation.Input.InputErrorText + "\n";
			}
			else if (calcMan.CurrentCalculation.Input.ModeACC)
			{
				error = calcMan.CurrentCalculation.Output.AccRes.Error != 0;
				text = calcMan.CurrentCalculation.Output.AccRes.ErrorText;
			}
			else if (calcMan.CurrentCalculation.Input.ModePAR || calcMan.CurrentCalculation.Input.ModeEER || calcMan.CurrentCalculation.Input.ModeTORNEVAN)
			{  // Auslegung mit Leistungstabellen.
				error = calcMan.CurrentCalculation.Output.FatalErrorNr != 0;
				text = calcMan.CurrentCalculation.Output.FatalErrorTxt + "\n";
				int i = 0; // Fehlerhafte Betriebspunkte auflisten!
				// FatalErrorTxtOpPoint is read in step with FatalErrorNrOpPoint. Any nonzero entry
				// marks an error and adds its text, even when FatalErrorNr is 0.
				foreach (int errNr in calcMan.CurrentCalculation.Output.FatalErrorNrOpPoint)
				{
					if (errNr != 0) { error = true; text += calcMan.CurrentCalculation.Output.FatalErrorTxtOpPoint[i] + "\n"; }
					i++;
				}
			}
			else if (calcMan.CurrentCalculation.Output.FatalErrorNr != 0)
			{
				error = true;
				text = calcMan.CurrentCalculation.Output.FatalErrorTxt;
			}
			// The panel color follows the most serious state: error, then NonFatalError, then
			// good.
			if (error)
			{
				this.panelResultHint.BackColor = colorError;
			}
			else if (calcMan.CurrentCalculation.Output.NonFatalError)
			{
				this.panelResultHint.BackColor = colorFail;
			}
			else
			{
				this.panelResultHint.BackColor = colorGood;
			}
			// Whitespace-only text is reset, so hints appended below do not begin with a blank
			// line. An empty FatalErrorTxt leaves just "\n" here, which becomes "".
			if (string.IsNullOrWhiteSpace(text))
			{
				text = "";
			}
			// Hints follow the error text, one per line. In ModeACC they come from AccRes.
			// Otherwise they come from the first CalcResList entry's HintTxt and NormTxt, then the
			// output's NormTxt, then NonFatalErrorTxt when NonFatalError is set. Nothing is added
			// when CalcResList is empty.
			if (calcMan.CurrentCalculation.Input.ModeACC)
			{
				foreach (string aktText in calcMan.CurrentCalculation.Output.AccRes.HintText)
				{
					if (text.Length > 0) text += "\n";
					text += aktText;
				}
			}
			else
			{
				if (calcMan.CurrentCalculation.Output.CalcResList.Count > 0)
				{
					foreach (string aktText in calcMan.CurrentCalculation.Output.CalcResList[0].HintTxt)
					{
						if (text.Length > 0) text += "\n";
						text += aktText;
					}
					foreach (string aktText in calcMan.CurrentCalculation.Output.CalcResList[0].NormTxt)
					{
						if (text.Length > 0) text += "\n";
						text += aktText;
					}
					foreach (string aktText in calcMan.CurrentCalculation.Output.NormTxt)
					{
						if (text.Length > 0) text += "\n";
						text += aktText;
					}
					if (calcMan.CurrentCalculation.Output.NonFatalError)
					{
						foreach (string aktText in calcMan.CurrentCalculation.Output.NonFatalErrorTxt)
						{
							if (text.Length > 0) text += "\n";
							text += aktText;
						}
					}
				}
				// If the grid has no rows and there is no text at all, a single link column is
				// shown. Its Tag is a download address built from the mini-tool link, so a click
				// on it takes the http branch of the click handler. The panel color and text then
				// switch to the mini-tool message.
				if (dataGridViewResult.RowCount == 0 && string.IsNullOrWhiteSpace(text))
				{
					string minitool = calcMan.CurrentCalculation.GetMiniToolLink(calcMan.CurrentCalculation.Input.ComprType);
					if (!string.IsNullOrWhiteSpace(minitool))
					{
						this.dataGridViewResult.Columns.Add("MiniTool", "MiniTool");
						this.dataGridViewResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
						int row = this.dataGridViewResult.Rows.Add();
						DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
						linkCell.Value = MyUser.GetToken("GLOB_DownloadMiniTool"); //"MiniTool herunterladen";
						linkCell.Tag = @"https://www.vendor.example/webservices/download.ashx?x=" + minitool;
						linkCell.LinkColor = Color.Navy;
						this.dataGridViewResult.Rows[row].Cells[0] = linkCell;
						this.panelResultHint.BackColor = colorMiniTool;
						text = MyUser.GetToken("Mess_MiniTool"); // "Program cannot find valid compressor. Please try to select compressor without using MyTORDALIO-access.";
					}
				}
			}
			// The composed text replaces the label text in every non-ACC path and in every ModeACC
			// path that reaches here.
			this.labelResultHint.Text = text;  // Die Hinweise haben höchste Priorität!!
		}

		/// <summary>
		/// Any selection is cleared as soon as it is made, so the result grid never shows a
		/// selection highlight.
		/// </summary>
		private void dataGridViewResult_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
		{
			if (e.StateChanged == DataGridViewElementStates.Selected)
			{
				e.Cell.Selected = false;
			}
		}

		/// <summary>
		/// Link cells are dispatched on the type of their Tag. A GenericTag toggles an operating
		/// point. A string is opened as an http or https address, or otherwise as a file in the
		/// fixed tools folder, with a message if that file is missing. A ResultMatrixCell with a
		/// Link changes the compressor. Image cells act on their ResultMatrixCell Special or start
		/// an http string. Exceptions from starting a process are ignored.
		/// </summary>
		private void dataGridViewResult_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			DataGridViewLinkCell linkCell = this.dataGridViewResult.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
			if (linkCell != null
					&& linkCell.Tag != null)
			{
				GenericTag<ResultLinkFunction, Tordalio.OpPointResult> statusTag = linkCell.Tag as GenericTag<ResultLinkFunction, Tordalio.OpPointResult>;
				if (statusTag != null)
				{
					// Flipping ShowResultOpened on the shared OpPointResult is the only state
					// change. The rebuild reads the flag back through opPointOpened and
					// circleOpened and recomputes which columns are hidden.
					statusTag.arg1.ShowResultOpened = !statusTag.arg1.ShowResultOpened;
					this.UpdateResultTab();
				}
				else if (linkCell.Tag is string)
				{
					string link = linkCell.Tag as string;
					try
					{
						if (link.ToLower().StartsWith("http:") || link.ToLower().StartsWith("https:"))
						{
							System.Diagnostics.Process.Start(link);
						}
						else
						{
							string file = Path.Combine(@"c:\temp\tools", link);
							if (File.Exists(file))
							{
								System.Diagnostics.Process.Start(file);
							}
							else
							{
								MessageBox.Show(MyUser.GetToken("WIN_ErrOpenLink"), "TORDALIO Software");
							}
						}
					}
					catch (Exception)
					{
						//Do nothing
					}
				}
				else if (linkCell.Tag is ResultMatrixCell && !string.IsNullOrEmpty((linkCell.Tag as ResultMatrixCell).Link))
				{
					string link = (linkCell.Tag as ResultMatrixCell).Link;
					ChangeCompressor(link);
				}
			}
			else
			{
				DataGridViewImageCell imageCell = this.dataGridViewResult.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewImageCell;
				if (imageCell != null)
				{
					ResultMatrixCell cellInfo = imageCell.Tag as ResultMatrixCell;
					if (cellInfo != null)
					{
						if (cellInfo.Special == "DOWNLD")
						{
							SaveCsvFile(calcMan.CurrentCalculation.CSVExportResult());
						}
						else if (cellInfo.Special == "TYPVORG_GR"
										 || cellInfo.Special == "TYPVORG_KL")
						{
							{
								string link = cellInfo.Link;
								ChangeCompressor(link);
							}
						}
					}
					else
					{
						string link = imageCell.Tag as string;
						if (link != null)
						{
							try
							{
								if (link.ToLower().StartsWith("http"))
								{
									System.Diagnostics.Process.Start(link);
								}
							}
							catch (Exception)
							{
								//Do nothing
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// A hand cursor is shown only over image cells; the leave handler and the start of
		/// UpdateResultTab set it back to the default.
		/// </summary>
		private void dataGridViewResult_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			DataGridViewImageCell imageCell = this.dataGridViewResult.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewImageCell;
			if (imageCell != null)
			{
				this.dataGridViewResult.Cursor = Cursors.Hand;
			}
		}

		private void dataGridViewResult_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			DataGridViewImageCell imageCell = this.dataGridViewResult.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewImageCell;
			if (imageCell != null)
			{
				this.dataGridViewResult.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// The view choice is kept in the calculation output, and the rebuild uses it to pick the
		/// overview matrix and to disable this link.
		/// </summary>
		private void resultLink1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.calcMan.CurrentCalculation.Output.ResultView = "RESOVW";
			this.UpdateResultTab();
		}

		private void resultLink2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// "RESDET" makes the rebuild use ResMatrix and disable the detail link, since only
			// "RESOVW" or an empty value selects the overview.
			this.calcMan.CurrentCalculation.Output.ResultView = "RESDET";
			this.UpdateResultTab();
		}

		private void tabPageResult_Resize(object sender, EventArgs e)
		{
			// AdjustResultGrid does nothing outside ModeACC, so resizing the tab in the other
			// modes keeps the content-based sizes.
			AdjustResultGrid();
		}

		/// <summary>
		/// Rows are first set to height 1 so that the final AutoResizeRows fits them to the new
		/// column widths. Columns are auto-sized to all cells. Columns wider than 100 share the
		/// space, and narrower ones keep their size. Only when the total exceeds the grid width do
		/// the wide columns get the leftover width in proportion to their natural width, with a
		/// minimum of 100. With a grid of 600, narrow columns totaling 100 and wide columns of 300
		/// and 500, the leftover 500 gives 187 and 312.
		/// </summary>
		private void AdjustResultGrid()
		{
			if (this.calcMan != null
					&& this.calcMan.CurrentCalculation != null
					&& this.calcMan.CurrentCalculation.Input.ModeACC)
			{
				List<int> width = new List<int>();
				int sumMin = 0;
				int sumMax = 0;
				foreach (DataGridViewRow row in this.dataGridViewResult.Rows)
				{
					row.Height = 1;
				}
				dataGridViewResult.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
				foreach (DataGridViewColumn column in this.dataGridViewResult.Columns)
				{
					if (column.Width > 100)
					{
						width.Add(column.Width);
						sumMax += column.Width;
					}
					else
					{
						width.Add(0);
						sumMin += column.Width;
					}
				}
				if (sumMin + sumMax > dataGridViewResult.Width)
				{
					// sumMin is reused here to hold the width left for the wide columns once the
					// narrow ones are placed.
					sumMin = dataGridViewResult.Width - sumMin;
					for (int i = 0; i < width.Count; i++)
					{
						if (width[i] > 0)
						{
							// Integer division truncates, so the wide columns can total a few
							// pixels less than the space left over. The 100 minimum can also push
							// the total past the grid width.
							int newWidth = sumMin * width[i] / sumMax;
							if (newWidth < 100)
							{
								newWidth = 100;
							}
							dataGridViewResult.Columns[i].Width = newWidth;
						}
					}
				}
				dataGridViewResult.AutoResizeRows();
			}
		}

    /// <summary>
    /// This runs only when the limits tab is selected, when the mode is ForceAlways, or when the
    /// inherited module is CO2, and only if the tab page is present. For a CO2 module input, one
    /// compressor combo per stage is filled: Parallel only in parallel mode, MT always, LT when
    /// that stage is enabled, and EJ when the ejector is enabled. ModeACC restricts every list
    /// except EJ to standard products. Each combo is enabled only with more than one item, its
    /// power combo is disabled, and the setpoint is locked. For a single compressor, an empty fill
    /// clears the power list and the diagram compressor, and the power combo selects its first item
    /// if nothing is selected.
    /// </summary>
    private void UpdateLimitsTab(TabUpdateMode updateMode = TabUpdateMode.Normal)
    {
      if (tabControl1.SelectedTab == tabPageLimits
					|| updateMode == TabUpdateMode.ForceAlways
					|| calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.CO2)
			{
				if (tabControl1.TabPages.Contains(tabPageLimits))
				{
					this._limitTabUpates.Begin();
					this.labelLimitsHdLn.Text = MyUser.GetToken("WEB_Limits");
					if (calcMan.CurrentCalculation.Input.ModulID == Tordalio.enModulID.CO2)
					{  // CO2-Rack in Workflow

						if (calcMan.CurrentCalculation.Input.IsCo2ParallelMode)
						{
							var productList = calcMan.CurrentCalculation.GetListOfUsedProducts(true, Tordalio.enCO2Step.Parallel);
							if (calcMan.CurrentCalculation.Input.ModeACC) productList = calcMan.CurrentCalculation.FilterListOfUsedProducts(productList, Tordalio.enProductFilter.Standard);
							FillCompressorComboBox(comboBoxLimitsCompr, productList);
							this.comboBoxLimitsCompr.Enabled = (this.comboBoxLimitsCompr.Items.Count > 1);
							this.comboBoxLimitsPower.Enabled = false;
						}

						{
							var productList = calcMan.CurrentCalculation.GetListOfUsedProducts(true, Tordalio.enCO2Step.MT);
							if (calcMan.CurrentCalculation.Input.ModeACC) productList = calcMan.CurrentCalculation.FilterListOfUsedProducts(productList, Tordalio.enProductFilter.Standard);
							FillCompressorComboBox(comboBoxLimitsCompr_MT, productList);
							this.comboBoxLimitsCompr_MT.Enabled = (this.comboBoxLimitsCompr_MT.Items.Count > 1);
							this.comboBoxLimitsPower_MT.Enabled = false;
						}

						if (calcMan.CurrentCalculation.Input.Co2EnabledStage.HasFlag(Tordalio.enCo2StageEnable.LT))
						{
							var productList = calcMan.CurrentCalculation.GetListOfUsedProducts(true, Tordalio.enCO2Step.LT);
							if (calcMan.CurrentCalculation.Input.ModeACC) productList = calcMan.CurrentCalculation.FilterListOfUsedProducts(productList, Tordalio.enProductFilter.Standard);
							FillCompressorComboBox(comboBoxLimitsCompr_LT, productList);
							this.comboBoxLimitsCompr_LT.Enabled = (this.comboBoxLimitsCompr_LT.Items.Count > 1);
							this.comboBoxLimitsPower_LT.Enabled = false;
						}

						if (calcMan.CurrentCalculation.Input.CO2EjectorEnabled)
						{
							var productList = calcMan.CurrentCalculation.GetListOfUsedProducts(true, Tordalio.enCO2Step.EJ);
							FillCompressorComboBox(comboBoxLimitsCompr_EJ, productList);
							this.comboBoxLimitsCompr_EJ.Enabled = (this.comboBoxLimitsCompr_EJ.Items.Count > 1);
							this.comboBoxLimitsPower_EJ.Enabled = false;
						}

						this.limitDiagram.SetpointLocked = true;
					}
					else
					{  // Single-Kompressor
						var productList = calcMan.CurrentCalculation.Input.ModeACC ? calcMan.CurrentCalculation.GetListOfUsedProducts(true) : null;
						if (calcMan.CurrentCalculation.Input.ModeACC) productList = calcMan.CurrentCalculation.FilterListOfUsedProducts(productList, Tordalio.enProductFilter.Standard);
						this.limitDiagram.SetpointLocked = calcMan.CurrentCalculation.Input.ModeACC;
						if (FillCompressorComboBox(comboBoxLimitsCompr, productList) == 0)
						{
							this.comboBoxLimitsPower.Items.Clear();
							this.limitDiagramCompressor = "";
						}

						this.comboBoxLimitsCompr.Enabled = (this.comboBoxLimitsCompr.Items.Count > 1);
						this.comboBoxLimitsPower.Enabled = (this.comboBoxLimitsPower.Items.Count > 1);
						if (this.comboBoxLimitsPower.Items.Count > 0
								&& this.comboBoxLimitsPower.SelectedIndex < 0)
						{
							this.comboBoxLimitsPower.SelectedIndex = 0;
						}
					}
					this._limitTabUpates.End();
				}
			}
		}
	}
}
