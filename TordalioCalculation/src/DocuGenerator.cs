/*
 * Turns a calculation's results into MigraDoc documents and renders them as PDF. PrintDocument
 * adds the blocks chosen by the Page flags, in a fixed order, to one section of a new document,
 * and CreatePDF renders that document into the caller's stream. LOT sheets get one section each.
 * They are written either one sheet per PDF or collected across calls. BeginLotDocument stores the
 * calculation and a new document, AddLotSheet appends to it, and EndLotDocument renders and drops
 * it, so these three must be called in that order. Every document starts from NewDocument, and all
 * texts use the language that DocuLanguage picks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;

namespace Tordalio
{
    /// <summary>
    /// Builds the project documents (PDF export, printing, LOT sheets) from a calculation's results.
    /// </summary>
    public class DocuGenerator : IDisposable
    {
        /// <summary>
        /// Printed as separate paragraphs above the module title when PageTitle is set, and at the
        /// top of each LOT sheet; empty titles are skipped.
        /// </summary>
        public string UserTitle1 { get; set; } = "";
        public string UserTitle2 { get; set; } = "";
        public string UserTitle3 { get; set; } = "";
        /// <summary>
        /// PrintDocument reads all of these but PageLOT to pick its blocks, which always come in
        /// the order title, overview matrix, presets with result matrix and messages, accessories,
        /// technical data, module details.
        /// </summary>
        public bool PageTitle { get; set; } = true;
        public bool PageResults { get; set; } = true;
        public bool PageTechData { get; set; }
        public bool PageDetails { get; set; }
        public bool PageOverview { get; set; }
        public bool PageAccessories { get; set; }
        public bool PageLOT { get; set; }

        /// <summary>Set when the language needs a font that is missing: the document was made in English.</summary>
        public bool CharSetError { get; private set; }

        /// <summary>
        /// Shared by BeginLotDocument, AddLotSheet and EndLotDocument: AddLotSheet writes into this
        /// document with the calculation stored beside it.
        /// </summary>
        private Document lotDocument;
        private CalculationBase lotCalc;

        /// <summary>The document of the calculation's results, as printed.</summary>
        public Document PrintDocument(CalculationBase calc, DocuResultPageMode mode)
        {
            // Chosen once for the whole document; with the needed font missing this also sets
            // CharSetError and yields English.
            enLanguage lang = DocuLanguage(calc);
            Document doc = NewDocument(calc);
            Section sec = doc.AddSection();
            if (PageTitle)
                AddTitle(sec, calc, lang);
            // Skipped when the overview matrix has no rows, even if PageOverview is set.
            if (PageOverview && calc.Output.ResMatrixOvw.Mx.Count > 0)
                AddMatrix(sec, Token("PAR_Res", lang), calc.Output.ResMatrixOvw);
            if (PageResults)
            {
                AddPresets(sec, calc, lang);
                // In Table mode the overview matrix is printed here when it has rows; in any other
                // mode, or with an empty overview, the normal result matrix is used.
                AddMatrix(sec, Token("PAR_Res", lang), mode == DocuResultPageMode.Table && calc.Output.ResMatrixOvw.Mx.Count > 0 ? calc.Output.ResMatrixOvw : calc.Output.ResMatrix);
                AddMessages(sec, calc);
            }
            if (PageAccessories && calc.Output.AccRes.ResList.Count > 0)
                AddAccessories(sec, calc, lang);
            if (PageTechData)
                AddTechData(sec, calc, lang);
            calc.GetModulData();     // the module's info text, which only the Info tab would fill otherwise
            // Only a non-empty info text gives a details block: its title in bold, then the HTML
            // text converted by HtmlToPdf into paragraphs of the section.
            if (PageDetails && !string.IsNullOrEmpty(calc.ModulData.ModulInfoText))
            {
                sec.AddParagraph(calc.ModulData.ModulInfoTitle ?? "").Format.Font.Bold = true;
                new HtmlToPdf().Read(sec, calc.ModulData.ModulInfoText);
            }
            return doc;
        }

        /// <summary>Writes the results document as PDF.</summary>
        public bool CreatePDF(CalculationBase calc, DocuResultPageMode mode, Stream stream)
        {
            // Builds a fresh document on every call, so flags and titles changed between calls
            // take effect at once.
            return Save(PrintDocument(calc, mode), stream);
        }

        /// <summary>Writes one LOT sheet as PDF.</summary>
        public bool CreatePDF(CalculationBase calc, LotSheetData data, Stream stream)
        {
            // A single LOT sheet in a document of its own, apart from the collected LOT document.
            Document doc = NewDocument(calc);
            AddLotSheet(doc, calc, data);
            return Save(doc, stream);
        }

        public void BeginLotDocument(CalculationBase calc)
        {
            lotCalc = calc;
            lotDocument = NewDocument(calc);
        }

        public void AddLotSheet(LotSheetData data)
        {
            AddLotSheet(lotDocument, lotCalc, data);
        }

        public bool EndLotDocument(Stream stream)
        {
            // With no sheet added the document has no sections, nothing is rendered and the result
            // is false; the document is dropped in both cases, so another collected LOT document
            // needs a new BeginLotDocument.
            bool ok = lotDocument.Sections.Count > 0 && Save(lotDocument, stream);
            lotDocument = null;
            return ok;
        }

        /// <summary>
        /// Only drops the references of the collected LOT document.
        /// </summary>
        public void Dispose()
        {
            lotDocument = null;
            lotCalc = null;
        }

        private enLanguage DocuLanguage(CalculationBase calc)
        {
            enLanguage lang = calc.Options.Lang;
            // Only these four languages need the font named below; any other language is returned
            // unchanged.
            if (lang == enLanguage.CN || lang == enLanguage.JP || lang == enLanguage.KO || lang == enLanguage.TH)
            {
                bool found = false;
                // Scans all installed font families by exact name; one match is enough.
                foreach (System.Drawing.FontFamily f in System.Drawing.FontFamily.Families)
                    found |= f.Name == "Arial Unicode MS";
                if (!found)
                {
                    // Nothing in this class clears CharSetError, so once set it stays true for
                    // this generator.
                    CharSetError = true;
                    lang = enLanguage.EN;
                }
            }
            return lang;
        }

        private static string Token(string tok, enLanguage lang)
        {
            return DataBase.Token(tok, lang);
        }

        private Document NewDocument(CalculationBase calc)
        {
            Document doc = new Document();
            // Title in the PDF's document info, built from the calculation's module.
            doc.Info.Title = "TORDALIO " + calc.InheritedModule;
            // Every paragraph without its own format inherits Arial at 9 pt from the Normal style.
            Style normal = doc.Styles["Normal"];
            normal.Font.Name = "Arial";
            normal.Font.Size = 9;
            return doc;
        }

        private void AddTitle(Section sec, CalculationBase calc, enLanguage lang)
        {
            foreach (string t in new[] { UserTitle1, UserTitle2, UserTitle3 })
                if (!string.IsNullOrEmpty(t))
                    sec.AddParagraph(t);
            // Module title looked up as the token modtitle_ followed by the module id, in the
            // document language.
            Paragraph p = sec.AddParagraph(Token("modtitle_" + calc.Input.ModulID, lang));
            p.Format.Font.Size = 14;
            p.Format.Font.Bold = true;
            p.Format.SpaceBefore = "0.5cm";
            // Today's date in the current culture's short date format, followed by the compressor
            // type.
            sec.AddParagraph(DateTime.Now.ToString("d") + "   " + calc.Input.ComprType).Format.SpaceAfter = "0.5cm";
        }

        private void AddPresets(Section sec, CalculationBase calc, enLanguage lang)
        {
            // Without legends there is neither heading nor table.
            if (calc.Output.PresetLegend.Count == 0)
                return;
            sec.AddParagraph(Token("Drk_Vorg", lang)).Format.Font.Bold = true;
            Table table = sec.AddTable();
            table.AddColumn("6cm");
            table.AddColumn("10cm");
            // The legend list sets the row count: a legend without a matching value gets an empty
            // cell, and tabs in values become two spaces.
            for (int i = 0; i < calc.Output.PresetLegend.Count; i++)
            {
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(calc.Output.PresetLegend[i] ?? "");
                row.Cells[1].AddParagraph(i < calc.Output.PresetValues.Count ? (calc.Output.PresetValues[i] ?? "").Replace("\t", "  ") : "");
            }
        }

        /// <summary>The result matrix as the result tab shows it: legend column, then one column per result.</summary>
        private void AddMatrix(Section sec, string title, ResultMatrix m)
        {
            if (m == null || m.Mx.Count == 0)
                return;
            sec.AddParagraph(title).Format.SpaceBefore = "0.3cm";
            sec.LastParagraph.Format.Font.Bold = true;
            // Each row's element 0 only decides the bold style and is not printed, so cols is the
            // widest row less one. The table gets a 4.5 cm first column and cols − 1 more, sharing
            // 12 cm but each at least 1.2 cm. Example: a widest row of 6 gives cols 5, so 4.5 cm
            // plus 4 × 3 cm. A widest row of 14 gives 13 columns, so 12 × max(1.2, 1.0) = 1.2 cm.
            int cols = 0;
            foreach (List<ResultMatrixCell> r in m.Mx)
                cols = Math.Max(cols, r.Count - 1);
            Table table = sec.AddTable();
            table.Borders.Width = 0.25;
            table.AddColumn("4.5cm");
            for (int c = 1; c < cols; c++)
                table.AddColumn(Unit.FromCentimeter(Math.Max(1.2, 12.0 / Math.Max(1, cols - 1))));
            foreach (List<ResultMatrixCell> r in m.Mx)
            {
                Row row = table.AddRow();
                // A style starting with HDLN on element 0 makes the whole row bold; on a later
                // element only that cell.
                if (r.Count > 0 && r[0].Style != null && r[0].Style.StartsWith("HDLN"))
                    row.Format.Font.Bold = true;
                // Element c goes to column c − 1; elements beyond the table's columns are dropped.
                for (int c = 1; c < r.Count && c - 1 < table.Columns.Count; c++)
                {
                    ResultMatrixCell cell = r[c];
                    if (cell.Style != null && cell.Style.StartsWith("HDLN"))
                        row.Cells[c - 1].Format.Font.Bold = true;
                    // Both texts are joined by a space, with null as empty and the outer spaces
                    // trimmed: "12.5" and "kW" give "12.5 kW", and "12.5" and null give "12.5".
                    string txt = ((cell.Text1 ?? "") + " " + (cell.Text2 ?? "")).Trim();
                    row.Cells[c - 1].AddParagraph(txt);
                }
            }
        }

        /// <summary>The technical data of each type of the result, the rows the Technical data tab shows for it.</summary>
        private void AddTechData(Section sec, CalculationBase calc, enLanguage lang)
        {
            // TORNEVAN has one type, keyed by its own name (an empty key for null); other modules
            // list their used products, mapping each key to the text shown in the heading.
            SortedDictionary<string, string> types = calc.InheritedModule == enModulID.TORNEVAN
                ? new SortedDictionary<string, string> { { calc.GetTornevanType() ?? "", calc.GetTornevanType() } }
                : calc.GetListOfUsedProducts(false, enCO2Step.undefined, true);
            foreach (KeyValuePair<string, string> type in types)
            {
                // Entries without a heading text get no block.
                if (string.IsNullOrEmpty(type.Value))
                    continue;
                // The key is turned into the internal compressor name before its technical data
                // are fetched.
                TechDataResultList data = calc.GetComprData(Converter.InternalComprName(type.Key, calc.InheritedModule.ToString())).TechDataList;
                Paragraph head = sec.AddParagraph(Token("Dat_TDat", lang) + ": " + type.Value);
                head.Format.Font.Bold = true;
                head.Format.SpaceBefore = "0.4cm";
                Table table = sec.AddTable();
                table.Borders.Width = 0.25;
                table.AddColumn("6cm");
                table.AddColumn("10cm");
                foreach (TechDataResultList.datarow d in data.Data)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph(d.legend ?? "");
                    // An HDLN row is a sub-heading: its legend spans both columns in bold and it
                    // has no value.
                    if (d.extra == "HDLN")
                    {
                        row.Cells[0].MergeRight = 1;
                        row.Format.Font.Bold = true;
                        continue;
                    }
                    // Only the first element of the value array is printed; a null or empty array
                    // gives an empty cell.
                    string value = d.value != null && d.value.Length > 0 ? d.value[0] ?? "" : "";
                    if (d.extra == "LINK" && value.Contains("|"))
                        value = value.Substring(value.IndexOf('|') + 1);     // address|text: the text the tab shows
                    row.Cells[1].AddParagraph(value);
                }
            }
        }

        private void AddMessages(Section sec, CalculationBase calc)
        {
            List<string> lines = new List<string>();
            // A fatal error prints only its text. Otherwise the hints and then the norm texts of
            // the first calculation result are printed, and nothing when there is no result.
            if (calc.Output.FatalErrorNr != 0)
                lines.Add(calc.Output.FatalErrorTxt);
            else if (calc.Output.CalcResList.Count > 0)
            {
                lines.AddRange(calc.Output.CalcResList[0].HintTxt);
                lines.AddRange(calc.Output.CalcResList[0].NormTxt);
            }
            foreach (string l in lines)
                sec.AddParagraph(l ?? "").Format.SpaceBefore = "0.1cm";
        }

        private void AddAccessories(Section sec, CalculationBase calc, enLanguage lang)
        {
            sec.AddParagraph(Token("Acc_Acc", lang)).Format.Font.Bold = true;
            // One line per accessory: compressor title, type, and an asterisk when it is
            // recommended.
            foreach (AccResultList r in calc.Output.AccRes.ResList)
                sec.AddParagraph((r.ComprTitle ?? "") + ": " + (r.Type ?? "") + (r.IsRecomm ? " *" : ""));
        }

        private void AddLotSheet(Document doc, CalculationBase calc, LotSheetData data)
        {
            // The language check runs again for each sheet, so CharSetError can be set here too.
            enLanguage lang = DocuLanguage(calc);
            Section sec = doc.AddSection();
            // The user titles appear when PageTitle is set or when the first title is filled in.
            if (PageTitle || !string.IsNullOrEmpty(UserTitle1))
                foreach (string t in new[] { UserTitle1, UserTitle2, UserTitle3 })
                    if (!string.IsNullOrEmpty(t))
                        sec.AddParagraph(t);
            Paragraph head = sec.AddParagraph(data.Title);
            head.Format.Font.Size = 14;
            head.Format.Font.Bold = true;
            head.Format.SpaceBefore = "0.5cm";
            Table info = sec.AddTable();
            info.AddColumn("6cm");
            info.AddColumn("10cm");
            // Fixed English labels paired with the sheet's values; a null value prints as an empty
            // cell.
            string[,] rows = { { "Model", data.Model }, { "Refrigerant", data.Refrigerant }, { "Capacity control", data.CapacityControl }, { "Cd", data.Cd } };
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                Row row = info.AddRow();
                row.Cells[0].AddParagraph(rows[i, 0]);
                row.Cells[1].AddParagraph(rows[i, 1] ?? "");
            }
            foreach (SeprData sd in data.SeprResult)
            {
                if (sd == null)
                    continue;
                // Each non-null SEPR result gets a summary line and a table with a 3 cm label
                // column plus one 2.5 cm column per data point.
                sec.AddParagraph("t0 = " + sd.T + " °C    SEPR = " + sd.SEPR + "    Q = " + sd.Q + " kWh").Format.SpaceBefore = "0.4cm";
                Table t = sec.AddTable();
                t.Borders.Width = 0.25;
                t.AddColumn("3cm");
                for (int c = 0; c < sd.Data.Length; c++)
                    t.AddColumn("2.5cm");
                // Rows r = 1, 2, 3 take P, D and COP of each point; entry 0 is never printed
                // because the loop starts at 1.
                string[] names = { "", "P [kW]", "D [kW]", "COP" };
                for (int r = 1; r < names.Length; r++)
                {
                    Row row = t.AddRow();
                    row.Cells[0].AddParagraph(names[r]);
                    for (int c = 0; c < sd.Data.Length; c++)
                        row.Cells[c + 1].AddParagraph((r == 1 ? sd.Data[c].P : r == 2 ? sd.Data[c].D : sd.Data[c].COP) ?? "");
                }
            }
        }

        private static bool Save(Document doc, Stream stream)
        {
            // true asks the MigraDoc renderer for Unicode text encoding.
            PdfDocumentRenderer pdf = new PdfDocumentRenderer(true);
            pdf.Document = doc;
            pdf.RenderDocument();
            // false leaves the caller's stream open after saving.
            pdf.Save(stream, false);
            // Success means at least one page was rendered.
            return pdf.PageCount > 0;
        }
    }
}
