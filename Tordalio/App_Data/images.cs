// Build step: writes what the jobs open under <program>/App_Data/images and cannot be committed as text:
// the application-limit diagrams (limits/<file>.diagram, BinaryFormatter of GalreVel.LimitData) from the envelopes of the
// LIMITS table of the data file, one closed region per envelope in C (SI) and F (IP), and blank placeholder images for
// pictures the program opens (CO2 schema parts, the general-options product image, the products' photos and drawings, the other
// modules' schema pictures), and the modules' training pages.
//   mcs -out:bin/images.exe Tordalio/App_Data/images.cs -r:bin/GalreVel.dll -r:Mono.Data.Sqlite.dll -r:System.Data.dll -r:System.Drawing.dll
//   mono bin/images.exe bin/App_Data/tordalio.db bin/App_Data/images
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GalreVel;
using Mono.Data.Sqlite;

/// <summary>
/// Build tool. args[0] is the SQLite data file and args[1] the images directory; each run
/// overwrites every file it writes.
/// </summary>
static class Images
{
    /// <summary>
    /// Writes the LIMITS diagrams first, then product and training files, then the fixed schema
    /// names. A cs_ schema name gets each code inserted after its first underscore, so "cs_eco"
    /// with "chiller_ac_" becomes schema_cs_chiller_ac_eco.png.
    /// </summary>
    static void Main(string[] args)
    {
        string limits = Path.Combine(args[1], "limits");
        Directory.CreateDirectory(limits);
        // Opened read-only; the data file is only read.
        using (var con = new SqliteConnection("Data Source=" + args[0] + ";Read Only=True"))
        {
            con.Open();
            var r = new SqliteCommand("SELECT SI_filename, SI_tomin, SI_tomax, SI_tcmin, SI_tcmax, IP_filename, IP_tomin, IP_tomax, IP_tcmin, IP_tcmax FROM LIMITS", con).ExecuteReader();
            while (r.Read())
            {
                // i = 0 reads the five SI columns and i = 5 the five IP columns, so every LIMITS
                // row gives two diagram files. A NULL in any of these columns makes GetDouble or
                // GetString throw.
                for (int i = 0; i < 10; i += 5)
                {
                    float x0 = (float)r.GetDouble(i + 1), x1 = (float)r.GetDouble(i + 2), y0 = (float)r.GetDouble(i + 3), y1 = (float)r.GetDouble(i + 4);
                    // The axes extend a fifth of the envelope past each side: tomin 0 and tomax 50
                    // give mx = 10 and an X range of -10 to 60. Equal min and max give no margin.
                    float mx = (x1 - x0) / 5, my = (y1 - y0) / 5;
                    var data = new LimitData { DataUnit = i == 0 ? LimitDataUnit.Celsius : LimitDataUnit.Fahrenheit, MinX = x0 - mx, MaxX = x1 + mx, MinY = y0 - my, MaxY = y1 + my };
                    var region = new RegionData { IsClosed = true, fillStyle = 1, lineStyle = 1 };
                    // Corners run (x0,y0), (x0,y1), (x1,y1), (x1,y0); IsClosed joins the last
                    // corner back to the first.
                    region.segments.AddRange(new[] { new PathSegment(x0, y0), new PathSegment(x0, y1), new PathSegment(x1, y1), new PathSegment(x1, y0) });
                    data.regions.Add(region);
                    // Rows that share a file name leave only the last diagram written.
                    using (var f = File.Create(Path.Combine(limits, r.GetString(i) + ".diagram")))
                        new BinaryFormatter().Serialize(f, data);
                }
            }
            // the product photos and dimension drawings the product rows name
            r = new SqliteCommand("SELECT foto, draw FROM product", con).ExecuteReader();
            while (r.Read())
            {
                // Only a lower-case ".png" ending yields PNG; every other name is written as JPEG.
                if (!r.IsDBNull(0) && r.GetString(0) != "")
                    Blank(Path.Combine(args[1], "products", r.GetString(0)), r.GetString(0).EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
                if (!r.IsDBNull(1))
                    foreach (string draw in r.GetString(1).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
                        Blank(Path.Combine(args[1], "drawings", draw.Trim() + ".jpg"), ImageFormat.Jpeg);
            }
            // the plainest training page (training/training_<module>_<language>.html) from each language of the training_<module> info rows
            Directory.CreateDirectory(Path.Combine(args[1], "training"));
            // Column 0 is the infoID, and each further column name is taken as a language. The
            // cell text goes into the body without escaping.
            r = new SqliteCommand("SELECT * FROM info WHERE infoID LIKE 'training_%'", con).ExecuteReader();
            while (r.Read())
                for (int i = 1; i < r.FieldCount; i++)
                    if (!r.IsDBNull(i) && r.GetString(i) != "")
                        File.WriteAllText(Path.Combine(args[1], "training", r.GetString(0) + "_" + r.GetName(i) + ".html"),
                            "<html><head><meta charset=\"utf-8\"></head><body>" + r.GetString(i) + "</body></html>");
        }
        foreach (string name in new[] { "CO2Flow_Base", "CO2Flow_GLBase", "CO2Flow_ParallelCompressor", "CO2LtStage", "CO2Flow_AC", "CO2Flow_Desuperheater",
            "CO2Flow_IHKFlashGas", "CO2Flow_IHXFlow_Flash", "CO2Flow_GLIWT", "CO2_Bypass", "CO2Flow_HeatReclaim", "CO2Ejektor" })
            Blank(Path.Combine(args[1], "schema", "Dynamic", name + ".png"), ImageFormat.Png);
        Blank(Path.Combine(args[1], "products", "4785-14_6G-40.jpg"), ImageFormat.Jpeg);
        // the schema pictures of the other modules (GetSchemaDrawing_Points), 400x240 for the state-point temperatures drawn on them
        foreach (string name in new[] { "hhk_stnd", "hhk_co2trans", "hhk_extwt", "hhk_intwt", "ohk_nh3_stnd", "shk_stnd", "shk_subc", "wv_stnd", "es_stnd", "es_eco",
            "hs_stnd", "hs_extwt", "hs_intwt", "hs_eco", "hs_eco_li", "hs_eco_oilc", "hs_stnd_li", "hs_extwt_li", "hs_intwt_li", "hs_stnd_oilc", "hs_extwt_oilc",
            "hs_intwt_oilc", "os_nh3_stnd", "os_nh3_eco", "os_nh3_eco_oilc", "os_nh3_stnd_oilc", "os_tornevan_stnd_oilc", "os_tornevan_eco_oilc", "os_tornevan_open_eco_oilc",
            "cs_stnd", "cs_stnd_li", "cs_stnd_oilc", "cs_eco", "cs_eco_li", "cs_eco_oilc" })
            foreach (string code in name.StartsWith("cs_") ? new[] { "", "chiller_wc_", "chiller_ac_" } : new[] { "" })
                Blank(Path.Combine(args[1], "schema", "400x240", "schema_" + name.Insert(name.IndexOf('_') + 1, code) + ".png"), ImageFormat.Png, 400, 240);
    }

    /// <summary>
    /// Creates missing parent directories and overwrites an existing file. The size is 16x16 unless
    /// a size is given.
    /// </summary>
    static void Blank(string file, ImageFormat format, int width = 16, int height = 16)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using (var bmp = new Bitmap(width, height))
        {
            // A new Bitmap starts transparent, so clearing it to white gives PNG and JPEG
            // placeholders the same look.
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(Color.White);
            bmp.Save(file, format);
        }
    }
}
