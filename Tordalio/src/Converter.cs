/*
 * Translates between the program's enumerations, strings, numeric codes and display text, and adds
 * standalone helpers for input checks, number formatting, link building, Base64 and unit
 * conversion. Parsers match input strings exactly and case-sensitively, and they return a fixed
 * default when nothing matches. Display methods either return fixed labels or build a token key
 * from a prefix plus the enum member name and pass it to DataBase.Token with the requested
 * language. Several methods read a CalculationInput to derive integer codes. No state is kept
 * between calls, so methods can be called in any order; a few of them chain others, such as the
 * link builders and the power-frequency labels.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
public class Converter
{
 
    // Return true if the string contains only valid chars
    public static bool IsValidAlphaNumericString(string str, string addchars = "", int maxlen = 100)
    {
        // The caller's addchars is inserted verbatim inside the bracket class, and maxlen becomes
        // the upper repeat bound. Characters that have meaning inside a class ('-', ']', '\', '^')
        // therefore change the pattern. A maxlen below 1 gives a quantifier such as {1,0}, which
        // the Regex constructor rejects. Example: addchars "_" and maxlen 8 give
        // ^[A-Za-z0-9_]{1,8}$.
        string mypattern = "^[A-Za-z0-9" + addchars + "]{1," + maxlen.ToString() + "}$";
        // A new Regex is built on every call because the pattern depends on the arguments.
        System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(mypattern);
        // Surrounding whitespace is ignored because the text is trimmed before matching. The lower
        // bound of 1 makes an empty or all-blank string fail, and str must not be null because
        // Trim is called on it. Example: "  ab_1 " with the pattern above trims to "ab_1" and
        // matches.
        return reg1.IsMatch(str.Trim());
    }

    /// <summary>
    /// Returns either the caller's string or the fallback; the check is delegated to
    /// IsValidAlphaNumericString with the same addchars and maxlen.
    /// </summary>
    public static string ValidAlphaNumericString(string str, string addchars = "", int maxlen = 100, string fallback = "")
    {
        if (IsValidAlphaNumericString(str, addchars, maxlen))
        {
            // The untrimmed original is returned, so " abc " passes the check as "abc" but comes
            // back with its spaces.
            return str;
        }
        else
        {
            return fallback;
        }
    }

    // Helper function to identify country-specific and user-group-specific edition files
    public static int EditionDLL(enCountryGroup cg, enUserGroup ug)
    {
        int resul = 0; // Default edition, no special edition
        // The country group is resolved first: 9 for US, 86 for CN and 0 for any other group.
        switch (cg)
        {
            case enCountryGroup.US:
                {
                    resul = 9;
                    break;
                }

            case enCountryGroup.CN:
                {
                    resul = 86;
                    break;
                }

            default:
                {
                    resul = 0;
                    break;
                }
        }

        // A user group that has a case overwrites the country value, so the user group takes
        // precedence. US with Renrotro returns 6, not 9, and user groups without a case keep the
        // country result.
        switch (ug)
        {
            case enUserGroup.Renrotro:
                {
                    resul = 6;
                    break;
                }

            case enUserGroup.Zalvalin:
                {
                    resul = 7;
                    break;
                }

            case enUserGroup.Mivalio:
                {
                    resul = 8;
                    break;
                }
        }

        return resul;
    }

    // Calculates the HolePage-link href
    public static string HomepageHref(string destination, enLanguage lang)
    {
        // Languages without a case here, such as PT or JP, keep the "eng" default.
        string bzrlang = "eng";
        switch (lang)
        {
            case enLanguage.DE:
                {
                    bzrlang = "ger";
                    break;
                }
            case enLanguage.EN:
                {
                    bzrlang = "eng";
                    break;
                }
            case enLanguage.FR:
                {
                    bzrlang = "fre";
                    break;
                }
            case enLanguage.IT:
                {
                    bzrlang = "ita";
                    break;
                }
            case enLanguage.ES:
                {
                    bzrlang = "esl";
                    break;
                }
            case enLanguage.CN:
                {
                    bzrlang = "chi";
                    break;
                }
        }

        string resstr = "";

        // Only these two exact destination strings get https. Every other destination is built
        // with http, including variants with extra parameters or different letter case.
        if (destination == "forms/login?software=1" || destination == "protected/welcome")
        {
            resstr = "https://";
        }
        else
        {
            resstr = "http://";
        }

        // The result joins the scheme, the fixed host, the three-letter language code and the
        // destination with slashes, and the destination is appended unescaped. Example:
        // "protected/welcome" with DE gives https and ends in "/ger/protected/welcome".
        resstr = resstr + "www.vendor-homepage.example/" + bzrlang + "/" + destination;
        return resstr;
    }

    // Calculates the HolePage-link href
    public static string HomepageLink(string destination, string text, enLanguage lang, string cssclass = "")
    {
        // The link text and cssclass are inserted without HTML encoding, and an empty cssclass
        // still emits class="".
        string reslink = "<a href=\"" + HomepageHref(destination, lang) + "\"  class=\"" + cssclass + "\">" + text + "</a>";
        return reslink;
    }

    public static string HomepageDocuDownloadLink(string resourceName, OnlineResourceType resourceType, string lang = "")
    {
        // The three placeholders take the folder path, the file name and the document type; the
        // document type also fills the campaign parameter.
        const string documentViewUriTemplate = "https://www.vendor-homepage.example/document-view.jsp?P={0}&N={1}&utm_source=TordalioSW&utm_campaign={2}&utm_medium=Verweis";
        string path = "";
        string fileName = "";
        string documentType = "";
        switch (resourceType)
        {
            case OnlineResourceType.CAD:
                path = "/cad/";
                // A null CAD name becomes an empty file name.
                fileName = resourceName ?? "";
                documentType = "cad";
                break;

            case OnlineResourceType.PDF:
                path = "/doc/";
                // Concatenating a null resourceName yields just ".pdf".
                fileName = resourceName + ".pdf";
                documentType = "pdf";
                break;

            case OnlineResourceType.HTML:
            // HTML and every resource type without its own case share this branch.
            default:
                path = "/html/" + resourceName;
                // Without a language, the path ends at the resource name.
                if (!string.IsNullOrEmpty(lang))
                {
                    // The language string goes through Lang first, so an unknown code maps to EN
                    // and ends up as "en-GB" in the path.
                    string langStr = LangCultureStr(Lang(lang));
                    path = "/html/" + resourceName + "/" + langStr;
                }

                fileName = "index.html";
                documentType = "html";
                break;
        }

        // Values are inserted as they are, without URL escaping. Example: PDF with "manual" gives
        // P=/doc/, N=manual.pdf and the campaign pdf.
        return string.Format(documentViewUriTemplate, path, fileName, documentType);
    }

    // Text- /Displayfunctions
    public static string LangStr(Tordalio.enLanguage lang, bool fulltxt = false)
    {
        // Without fulltxt, the bare enum name such as "DE" is returned.
        string resstr = lang.ToString();
        if (fulltxt)
        {
            // The token key is "SEL_Language_" plus the enum name, and it is looked up in the same
            // language that is being named.
            resstr = DataBase.Token("SEL_Language_" + resstr, lang);
        }

        return resstr;
    }

    public static Tordalio.enLanguage Lang(string str)
    {
        Tordalio.enLanguage reslang = enLanguage.EN;
        // Only underlying values 0 through 13 are tried, so a member whose value lies outside that
        // range is never found. The name comparison is exact and case-sensitive, and null or
        // unknown input leaves the EN default.
        for (int i = 0; i < 14; i++)
        {
            if (((enLanguage)i).ToString() == str)
            {
                reslang = (enLanguage)i;
                break;
            }
        }

        return reslang;
    }

    public static string LangCultureStr(enLanguage lang, bool DocuQuickLink = false)
    {
        string resstr = "en-GB";
        // With DocuQuickLink, only German and Japanese get their own culture and every other
        // language maps to "en-GB".
        if (DocuQuickLink)
        {
            if (lang == enLanguage.DE)
            {
                resstr = "de-DE";
            }
            else if (lang == enLanguage.JP)
            {
                resstr = "ja-JP";
            }
            else
            {
                resstr = "en-GB";
            }
        }
        else
        {
            // Languages without a case keep the "en-GB" default.
            switch (lang)
            {
                case enLanguage.DE:
                    {
                        resstr = "de-DE";
                        break;
                    }
                case enLanguage.EN:
                    {
                        resstr = "en-GB";
                        break;
                    }
                case enLanguage.FR:
                    {
                        resstr = "fr-FR";
                        break;
                    }
                case enLanguage.IT:
                    {
                        resstr = "it-IT";
                        break;
                    }
                case enLanguage.ES:
                    {
                        resstr = "es-ES";
                        break;
                    }
                case enLanguage.PT:
                    {
                        resstr = "pt-PT";
                        break;
                    }
                case enLanguage.CN:
                    {
                        resstr = "zh-CN";
                        break;
                    }
                case enLanguage.JP:
                    {
                        resstr = "ja-JP";
                        break;
                    }
                case enLanguage.RU:
                    {
                        resstr = "ru-RU";
                        break;
                    }
                case enLanguage.KO:
                    {
                        resstr = "ko-KR";
                        break;
                    }
                case enLanguage.FI:
                    {
                        resstr = "fi-FI";
                        break;
                    }
                case enLanguage.ID:
                    {
                        resstr = "id-ID";
                        break;
                    }
                case enLanguage.VN:
                    {
                        resstr = "vi-VN";
                        break;
                    }
                case enLanguage.TH:
                    {
                        resstr = "th-TH";
                        break;
                    }
            }
        }

        return resstr;
    }

    public static bool LangIsRightToLeft(enLanguage lang)
    {
        // The argument is never read, so the result is false for every language.
        bool resbool = false; //default for any language

        return resbool;
    }

    public static string ModulStr(Tordalio.enModulID mod)
    {
        // Returns the enum name, which ModulID turns back into the same member for every name
        // listed there.
        return mod.ToString();
    }

    public static Tordalio.enModulID ModulID(string str)
    {
        Tordalio.enModulID mod = Tordalio.enModulID.HHK;
        // Matching is exact and case-sensitive. Null or unknown strings go to the default branch
        // and give HHK, the same result as an explicit "HHK".
        switch (str)
        {
            case "HHK":
                {
                    mod = enModulID.HHK;
                    break;
                }

            case "OHK":
                {
                    mod = enModulID.OHK;
                    break;
                }

            case "OHF":
                {
                    mod = enModulID.OHF;
                    break;
                }

            case "SHK":
                {
                    mod = enModulID.SHK;
                    break;
                }

            case "ZOK":
                {
                    mod = enModulID.ZOK;
                    break;
                }

            case "HSC":
                {
                    mod = enModulID.HSC;
                    break;
                }

            case "HS":
                {
                    mod = enModulID.HS;
                    break;
                }

            case "OS":
                {
                    mod = enModulID.OS;
                    break;
                }

            case "CS":
                {
                    mod = enModulID.CS;
                    break;
                }

            case "ESC":
                {
                    mod = enModulID.ESC;
                    break;
                }

            case "LH":
                {
                    mod = enModulID.LH;
                    break;
                }

            case "LSH":
                {
                    mod = enModulID.LSH;
                    break;
                }

            case "WV":
                {
                    mod = enModulID.WV;
                    break;
                }

            case "CO2":
                {
                    mod = enModulID.CO2;
                    break;
                }

            case "TORNEVAN":
                {
                    mod = enModulID.TORNEVAN;
                    break;
                }

            default:
                {
                    mod = enModulID.HHK;
                    break;
                }
        }

        return mod;
    }

    public static string DblStr(double dbl, string decimode, bool polyn = false, int decimals = -1)
    {
        string resstr = "";

        // NaN and both infinities render as "--" and skip the decimode handling entirely.
        if (double.IsNaN(dbl) || double.IsInfinity(dbl))
        {
            resstr = "--";
        }
        else
        {
            if (polyn)
            {
                // Polynomial mode prints twenty fixed decimals regardless of magnitude.
                resstr = dbl.ToString("0.00000000000000000000");
            }
            else if (decimals < 0)
            {
                // In automatic precision the tests run in sequence and each later one overwrites
                // the earlier result, so precision drops as the value grows. Example: 250 is
                // formatted with two decimals, then one, then none, and ends as "250". The value
                // 20 stays "20.00" because the test is strictly greater, while 20.5 gives "20.5".
                if (dbl < 0d)
                {
                    // Negative values keep two decimals because the size tests below only fire for
                    // values above 20 and 200, so -500 gives "-500.00".
                    resstr = dbl.ToString("0.00");
                }

                if (dbl == 0d)
                {
                    // Zero is printed as a bare "0" without decimals.
                    resstr = "0";
                }

                if (dbl > 0d)
                {
                    resstr = dbl.ToString("0.00");
                }

                if (dbl > 20d)
                {
                    resstr = dbl.ToString("0.0");
                }

                if (dbl > 200d)
                {
                    resstr = dbl.ToString("0.");
                }
            }
            else
            {
                // Explicit precision appends one "0" per decimal, capped at six by the break.
                // Example: decimals 2 builds "0.00" and prints 3.14159 as 3.14, decimals 9 formats
                // like 6, and decimals 0 gives a whole number.
                string getstr = "0.";
                for (int i = 0; i < decimals; i++)
                {
                    if (i >= 6)
                    {
                        break;
                    }
                    getstr += "0";
                }

                resstr = dbl.ToString(getstr);
            }

            // ToString uses the current culture's decimal separator, and none of these formats
            // contain grouping, so the only separator present is that decimal mark. "K" forces a
            // comma, "P" forces a point, and any other decimode keeps the culture's choice.
            if (decimode == "K")
            {
                resstr = resstr.Replace('.', ',');
            }

            if (decimode == "P")
            {
                resstr = resstr.Replace(',', '.');
            }
        }

        return resstr;
    }

    public static string Method(enMethod method, enLanguage lang)
    {
        string resst = "";
        // Methods without a case return an empty string.
        switch (method)
        {
            case enMethod.cooling:
                {
                    resst = DataBase.Token("GLOB_ModeRef", lang);
                    break;
                }
            case enMethod.heatpump:
                {
                    resst = DataBase.Token("GLOB_ModeHeatp", lang);
                    break;
                }
            case enMethod.OP_Performance:
                {
                    resst = DataBase.Token("GLOB_ModeOpPerf", lang);
                    break;
                }
            case enMethod.Product:
                {
                    resst = DataBase.Token("GLOB_ModeProduct", lang);
                    break;
                }
            case enMethod.CAPACITY:
                {
                    resst = DataBase.Token("GLOB_ModeCapacity", lang);
                    break;
                }
        }

        return resst;
    }

    public static string Ref(enRef refr, bool forShow = false)
    {
        string resst = "";
        string resstDis = "";
        // resst holds the bare code and resstDis the display label; forShow chooses which one is
        // returned.
        switch (refr)
        {
            case enRef.undefined:
                {
                    resst = "";
                    resstDis = "";
                    break;
                }

            // Only R717 and R744 get a chemical suffix in their display label.
            case enRef.R717:
                {
                    resst = "R717";
                    resstDis = "R717 (NH3)";
                    break;
                }

            case enRef.R744:
                {
                    resst = "R744";
                    resstDis = "R744 (CO2)";
                    break;
                }

            default:
                {
                    // Other refrigerants use the enum name for both the code and the label.
                    resst = refr.ToString();
                    resstDis = resst;
                    break;
                }
        }

        if (forShow)
        {
            return resstDis;
        }
        else
        {
            return resst;
        }
    }

    public static Tordalio.enRef RefEnum(string str)
    {
        Tordalio.enRef ReturnRef = default;
        // Every enRef member is compared by exact, case-sensitive name, and when nothing matches
        // ReturnRef keeps default(enRef).
        foreach (Tordalio.enRef R in Enum.GetValues(typeof(Tordalio.enRef)))
        {
            if (R.ToString() == str)
            {
                ReturnRef = R;
                break;
            }
        }

        // Gives a second chance to two members whose names end in lowercase letters, so the
        // all-uppercase spelling "R1234ZE" still maps to R1234ze. This lookup runs only when the
        // result so far equals enRef.undefined.
        if (ReturnRef == Tordalio.enRef.undefined)
        {
            switch (str)
            {
                case "R1234ZE":
                    {
                        ReturnRef = enRef.R1234ze;
                        break;
                    }

                case "R1234YF":
                    {
                        ReturnRef = enRef.R1234yf;
                        break;
                    }
            }
        }

        return ReturnRef;
    }

    public static string BaseTemp(enBaseTemp basetemp, enLanguage lang)
    {
        string resst = "";
        // Base-temperature values without a case return an empty string.
        switch (basetemp)
        {
            case enBaseTemp.DewPoint:
                {
                    resst = DataBase.Token("GLOB_DewPoint", lang);
                    break;
                }
            case enBaseTemp.MiddleTemp:
                {
                    resst = DataBase.Token("GLOB_MiddTemp", lang);
                    break;
                }
        }

        return resst;
    }

    public static string SeriesStr(enSeries serie, enLanguage lang)
    {
        // Concatenating an enum inserts its member name, so Standard is looked up as
        // "SEL_Serie_Standard".
        return DataBase.Token("SEL_Serie_" + serie, lang);
    }

    public static int SeriesNo(CalculationInput input, bool package = false, enCO2Step co2step = enCO2Step.undefined)
    {
        // The series comes from input.Series unless a CO2 step is given. In that case SeriesArray
        // supplies it by position: LT 0, MT 1, PA 2, EJ 3. The array therefore needs at least four
        // entries when EJ is used.
        enSeries ser = input.Series;
        if (co2step == enCO2Step.LT)
            ser = input.SeriesArray[0];
        if (co2step == enCO2Step.MT)
            ser = input.SeriesArray[1];
        if (co2step == enCO2Step.PA)
            ser = input.SeriesArray[2];
        if (co2step == enCO2Step.EJ)
            ser = input.SeriesArray[3];
        int seriesno = 0;
        // Each series maps to a fixed code, and series without a case give 0, as do HHK_VARISPEED
        // and HDV. The same code recurs across module families; 1 is used for CS_CSH, ESC_ESSerie,
        // LH_LH, HS_HSK and others. A code is therefore only meaningful together with the module.
        switch (ser)
        {
            case enSeries.Standard:
                {
                    // Standard gives 1 only when a CO2 step was passed and the system design is
                    // CO2GustavLorentzen; in every other case it gives 0.
                    if (co2step != enCO2Step.undefined && input.SystemDesign == enSystemDesign.CO2GustavLorentzen)
                    {
                        seriesno = 1;
                    }
                    else
                    {
                        seriesno = 0;
                    }

                    break;
                }

            case enSeries.HHK_VARISPEED:
                {
                    seriesno = 0;
                    break;
                }

            case enSeries.HHK_StdVARISPEED:
                {
                    seriesno = 1;
                    break;
                }

            case enSeries.HHK_ME:
                {
                    seriesno = 2;
                    break;
                }

            case enSeries.HHK_TEU:
                {
                    seriesno = 4;
                    break;
                }

            case enSeries.CS_CSH:
                {
                    seriesno = 1;
                    break;
                }

            case enSeries.CS_CSW:
                {
                    seriesno = 2;
                    break;
                }

            case enSeries.CS_CSVH:
                {
                    seriesno = 1;
                    break;
                }

            case enSeries.CS_CSVW:
                {
                    seriesno = 2;
                    break;
                }

            case enSeries.CS_CSH6:
                {
                    seriesno = 4;
                    break;
                }

            case enSeries.CS_CSHP:
                {
                    seriesno = 8192;
                    break;
                }

            case enSeries.CS_CSW6:
                {
                    seriesno = 4;
                    break;
                }

            case enSeries.ESC_ESSerie:
                {
                    seriesno = 1;
                    break;
                }

            case enSeries.ESC_ORBIT:
                {
                    seriesno = 2;
                    break;
                }

            case enSeries.ESC_ORBITBoreal:
                {
                    seriesno = 4;
                    break;
                }

            case enSeries.ESC_ELH:
                {
                    seriesno = 8;
                    break;
                }

            case enSeries.ESC_ORBITPlus:
                {
                    seriesno = 8192;
                    break;
                }

            case enSeries.ESC_ORBITFIT:
                {
                    seriesno = 4194304;
                    break;
                }

            case enSeries.LH_LH:
                {
                    seriesno = 1;
                    break;
                }

            case enSeries.LH_LHZ:
                {
                    seriesno = 2;
                    break;
                }

            case enSeries.LH_LHQ:
                {
                    seriesno = 3;
                    break;
                }

            case enSeries.LH_LD:
                {
                    seriesno = 4;
                    break;
                }

            case enSeries.LH_LHV:
                {
                    seriesno = 5;
                    break;
                }

            case enSeries.LH_LHL:
                {
                    seriesno = 6;
                    break;
                }

            case enSeries.HS_HSK:
                {
                    seriesno = 1;
                    break;
                }

            case enSeries.HS_HSN:
                {
                    seriesno = 2;
                    break;
                }

            case enSeries.OS_OSK:
                {
                    seriesno = 1;
                    break;
                }

            case enSeries.OS_OSN:
                {
                    seriesno = 2;
                    break;
                }

            case enSeries.HDV:
                {
                    seriesno = 0;
                    break;
                }
        }

        // This override runs last and tests input.Series, not the step-selected series. For the
        // HHK_CO2Trans compressor kind, every series except HHK_TEU therefore returns 1. Example:
        // HHK_ME first maps to 2 but the method returns 1.
        if (input.ComprKind == enComprKind.HHK_CO2Trans && input.Series != enSeries.HHK_TEU)
        {
            // Nur in der hinteren OpMode-Tabelle war da was anderes eingestellt --> jetzt für den LP-Maximaldreh neu nachvollzogen
            seriesno = 1;
        }

        return seriesno;
    }

    public static Tordalio.enSeries Series(string str)
    {
        Tordalio.enSeries resser = Tordalio.enSeries.Standard;
        // Null is treated as an empty string. Only the three WV variants are recognised;
        // everything else, including names of other series, returns Standard.
        switch (str ?? "")
        {
            case "WV_Seawater":
                {
                    resser = enSeries.WV_Seawater;
                    break;
                }

            case "WV_P":
                {
                    resser = enSeries.WV_P;
                    break;
                }

            case "WV_P_Seawater":
                {
                    resser = enSeries.WV_P_Seawater;
                    break;
                }
        }

        return resser;
    }

    public static Tordalio.enSeries SeriesNew(string str)
    {
        Tordalio.enSeries resser = Tordalio.enSeries.All;
        // Every enSeries name is compared without a break, so a match sets the result and
        // unmatched or null input returns All.
        foreach (Tordalio.enSeries S in Enum.GetValues(typeof(Tordalio.enSeries)))
        {
            if (str == S.ToString())
            {
                resser = S;
            }
        }

        return resser;
    }

    public static string CoolMedStr(enCoolMedium cool, enLanguage lang)
    {
        // The key uses the selected medium as it is, unlike the int overload below, which
        // substitutes some media.
        return DataBase.Token("SEL_CoolMedium_" + cool, lang);
    }

    public static int CoolMedium(enCoolMedium cool)
    {
        // Variable is treated as Wasser and Ethylenglykol as Propylenglykol before the cast, so
        // the number returned is that of the substitute. Example: Ethylenglykol returns
        // (int)Propylenglykol.
        if (cool == enCoolMedium.Variable)
        {
            cool = enCoolMedium.Wasser;
        }

        if (cool == enCoolMedium.Ethylenglykol)
        {
            cool = enCoolMedium.Propylenglykol;
        }

        return (int)cool;
    }

    public static string InternalComprName(string compr, string modID = "")
    {
        if (!string.IsNullOrEmpty(compr))
        {
            // Parentheses are removed anywhere in the name before the suffix checks run.
            compr = compr.Replace("(", string.Empty);
            compr = compr.Replace(")", string.Empty);
            // The suffix checks run in this order, each on the result of the previous one, and
            // each strips at most one occurrence. Example: "XY-KP" does not end in Y, loses P to
            // become "XY-K", then loses "-K" and ends as "XY". With modID "WV" the P stays, so the
            // result is "XY-KP".
            if (compr.EndsWith("Y"))
            {
                compr = compr.Remove(compr.Length - 1);
            }

            // The trailing P is kept only when modID is "WV".
            if (compr.EndsWith("P") && (modID != "WV"))
            {
                compr = compr.Remove(compr.Length - 1);
            }

            if (compr.EndsWith("-K"))
            {
                compr = compr.Remove(compr.Length - 2);
            }

            return compr;
        }
        else
        {
            return "";
        }
    }

    public static string ComprKindStr(enComprKind comprkind, enLanguage lang)
    {
        return DataBase.Token("SEL_ComprKind_" + comprkind, lang);
    }

    public static Tordalio.enComprKind ComprKind(string str)
    {
        Tordalio.enComprKind resck = Tordalio.enComprKind.Single;
        // Uses the same scan as SeriesNew: an exact name match over all members, and unmatched or
        // null input keeps Single.
        foreach (Tordalio.enComprKind CK in Enum.GetValues(typeof(Tordalio.enComprKind)))
        {
            if (str == CK.ToString())
            {
                resck = CK;
            }
        }

        return resck;
    }

    public static List<int> CRList(int crcount, bool incl100 = false)
    {
        var resli = new List<int>();
        // With incl100, 100 is placed first in the list.
        if (incl100)
        {
            resli.Add(100);
        }

        // crcount selects a fixed descending list of percentages, and 33 is its own code that
        // yields 75 and 50. Any other count adds nothing, so the list may be empty or hold only
        // 100. Example: CRList(4, true) returns 100, 75, 50, 25.
        switch (crcount)
        {
            case 2:
                {
                    resli.Add(50);
                    break;
                }
            case 3:
                {
                    resli.Add(66);
                    resli.Add(33);
                    break;
                }
            case 33:
                {
                    resli.Add(75);
                    resli.Add(50);
                    break;
                }
            case 4:
                {
                    resli.Add(75);
                    resli.Add(50);
                    resli.Add(25);
                    break;
                }
            case 6:
                {
                    resli.Add(83);
                    resli.Add(66);
                    resli.Add(50);
                    resli.Add(33);
                    resli.Add(17);
                    break;
                }

            default:
                {
                    break;
                }
        }

        return resli;
    }

    public static int EqualOrIndivSteps(CalculationInput input, int circle)
    {
        // If there are different compressor types within one circle then use the most specific step list for sizing, independent from the selected compressor CR-List.
        int steps = 0;
        // Flags_PreselCapa decides whether compressors are compared by Part or by Ctype.
        if (input.Flags_PreselCapa)
        {
            if (circle == 1)
            {
                // Each compressor is compared with its predecessor, from position 1 up to
                // NumbOfCompr1 - 1, so any difference between neighbours sets 1. A circle with
                // fewer than two compressors never enters the loop and returns 0.
                for (int i = 1, loopTo = input.NumbOfCompr1 - 1; i <= loopTo; i++)
                {
                    if (input.GetSelPerCompr(i, 1).Part != input.GetSelPerCompr(i - 1, 1).Part)
                    {
                        steps = 1;
                        break;
                    }
                }
            }

            if (circle == 2)
            {
                for (int i = 1, loopTo1 = input.NumbOfCompr2 - 1; i <= loopTo1; i++)
                {
                    if (input.GetSelPerCompr(i, 2).Part != input.GetSelPerCompr(i - 1, 2).Part)
                    {
                        steps = 1;
                        break;
                    }
                }
            }
        }
        else
        {
            // Without preselection the compressor type is compared instead. Circle values other
            // than 1 and 2 match neither block and return 0.
            if (circle == 1)
            {
                for (int i = 1, loopTo2 = input.NumbOfCompr1 - 1; i <= loopTo2; i++)
                {
                    if (input.GetSelPerCompr(i, 1).Ctype != input.GetSelPerCompr(i - 1, 1).Ctype)
                    {
                        steps = 1;
                        break;
                    }
                }
            }

            if (circle == 2)
            {
                for (int i = 1, loopTo3 = input.NumbOfCompr2 - 1; i <= loopTo3; i++)
                {
                    if (input.GetSelPerCompr(i, 2).Ctype != input.GetSelPerCompr(i - 1, 2).Ctype)
                    {
                        steps = 1;
                        break;
                    }
                }
            }
        }

        return steps;
    }

    public static string CondTempCapMode(enCondTempCapMode ctcmode, enLanguage lang)
    {
        // Builds the key from the prefix plus the enum member name; the four methods that follow
        // use the same pattern with their own prefixes.
        return DataBase.Token("SEL_CondTempCapMode_" + ctcmode, lang);
    }

    public static string WaterOutTempVolMode(enWaterOutTempVolMode wotvmode, enLanguage lang)
    {
        return DataBase.Token("SEL_WaterOutTempVolMode_" + wotvmode, lang);
    }

    public static string LiqTempMode(enLiqTempMode liqtemp, enLanguage lang)
    {
        return DataBase.Token("SEL_LiqTempMode_" + liqtemp, lang);
    }

    public static string LiqTempSubcMode(enLiqTempSubcMode ltscmode, enLanguage lang)
    {
        return DataBase.Token("SEL_LiqTempSubcMode_" + ltscmode, lang);
    }

    public static string TempDiffCondMode(enTempDiffCondMode tdcmode, enLanguage lang)
    {
        return DataBase.Token("SEL_TempDiffCondMode_" + tdcmode, lang);
    }

    public static int TMDLLNo(CalculationInput input)
    {
        int resul = 0;

        enOpMode opmode = input.OpMode;
        enLiqTempSubcMode ltssmode = input.LiqTempSubcMode;
        // Codes other than 0 need either the subcooler flag or the HSCS_ECO operating mode.
        if (input.Flags_Subcooler || input.OpMode == enOpMode.HSCS_ECO)
        {
            if (ltssmode == enLiqTempSubcMode.LiquidSubcSC)
            {
                // LiquidSubcSC gives 1 in either case, while 2 requires both HSCS_ECO and
                // HSCS_DeltaTEco. The two subcooling-mode tests exclude each other, so neither
                // overwrites the other.
                resul = 1;
            }

            if (opmode == enOpMode.HSCS_ECO && ltssmode == enLiqTempSubcMode.HSCS_DeltaTEco)
            {
                resul = 2;
            }
        }

        return resul;
    }

    public static string SucTempMode(enSucTempMode suctemp, enLanguage lang)
    {
        string resst = "";
        // Suction modes without a case return an empty string.
        switch (suctemp)
        {
            case enSucTempMode.SuctionTemp:
                {
                    resst = DataBase.Token("GLOB_SucTempA", lang);
                    break;
                }
            case enSucTempMode.SuctionSuperheat:
                {
                    resst = DataBase.Token("GLOB_SucTempR", lang);
                    break;
                }
        }

        return resst;
    }

    // Funktion nimmt die DLL-enum und belegt damit das Tokenfile
    public static string OpModeStr(enOpMode opm, enLanguage lang)
    {
        // Undefined is shown as a dash placeholder padded with spaces instead of a token.
        if (opm == enOpMode.undefined)
        {
            return " -- ";
        }
        else
        {
            return DataBase.Token("SEL_OpMode_" + opm, lang);
        }
    }

    // Zuordung für die DLL-enums
    public static int OpModeDLLNo(CalculationInput input, bool FU = false)
    {
        int resul = 0;

        enOpMode opmode = input.OpMode;

        enLiqTempSubcMode ltssmode = input.LiqTempSubcMode;
        // Several modes share a code; Standard1, HHK_StdSLA, HHK_CO2subcr and HSCS_Standard all
        // give 1. The number is therefore only meaningful together with the module, and modes
        // without a case give 0.
        switch (opmode)
        {
            case enOpMode.undefined:
                {
                    // Undefiniert
                    resul = 0;
                    break;
                }
            case enOpMode.Auto:
                {
                    // Selbstwahl
                    resul = 0;
                    break;
                }
            case enOpMode.Standard:
                {
                    // Standard
                    resul = 0;
                    break;
                }
            case enOpMode.Standard1:
                {
                    // Serien-HHK - Standard
                    resul = 1;
                    break;
                }
            case enOpMode.HHK_StdSLA:
                {
                    // Serien-HHK - Standard
                    resul = 1;
                    break;
                }
            case enOpMode.HHK_VaricSLB:
                {
                    // Serien-HHK - Varicondex
                    resul = 2;
                    break;
                }
            case enOpMode.HHK_CIC:
                {
                    // Serien-HHK - CIC
                    resul = 3;
                    break;
                }

            case enOpMode.HHK_Booster:
                {
                    // Serien-HHK - Booster
                    resul = 4;
                    break;
                }

            case enOpMode.HHK_CO2subcr:
                {
                    // CO2-HHK - Unterkritisch
                    resul = 1;
                    break;
                }
            case enOpMode.HHK_CO2transcr:
                {
                    // CO2-HHK - Überkritisch
                    resul = 5;
                    break;
                }
            case enOpMode.HHK_RI:
                {
                    // Serien-HHK - Regelintervall
                    resul = 6;
                    break;
                }

            case enOpMode.HSCS_Standard:
                {
                    // HSCS-Kaltwassersatz - Standardbetrieb
                    resul = 1;
                    break;
                }
            case enOpMode.HSCS_ECO:
                {
                    // HSCS-Kaltwassersatz - Economiserbetrieb
                    if (ltssmode == enLiqTempSubcMode.HSCS_Auto)
                    {
                        // HSCS_Auto subcooling selects 3, and every other subcooling mode selects
                        // 2.
                        resul = 3;
                    }
                    else
                    {
                        resul = 2;
                    }

                    break;
                }

            case enOpMode.HSCS_FU:
                {
                    // HSCS-Kaltwassersatz - Flutet, Drehzahlgeregelt
                    resul = 4;
                    break;
                }
            default:
                {
                    resul = 0;
                    break;
                }
        }

        // FU affects only the two LHV modes. LHV_eco already reaches 0 through the default branch,
        // so the net change is that LHV_quiet becomes 1; all other modes keep the value from the
        // first switch.
        if (FU)
        {
            switch (opmode)
            {
                case enOpMode.LHV_eco:
                    {
                        // Liquiferte schnelle Entladung
                        resul = 0;
                        break;
                    }

                case enOpMode.LHV_quiet:
                    {
                        // Liquiferte ruhige Entladung
                        resul = 1;
                        break;
                    }
            }
        }

        return resul;
    }

    // Leistungsregelungsfunktionen
    public static string PwrCtrlTypeStr(enPowCtrlType pct, enLanguage lang)
    {
        return DataBase.Token("SEL_PowCtrlType_" + pct, lang);
    }

    public static int SubcMethodDLLNo(enSubcMethod scm)
    {
        int resno = 0;
        // externalSC gives 1, innerHtEx gives 2, and every other value gives 0.
        switch (scm)
        {
            case enSubcMethod.externalSC:
                {
                    resno = 1;
                    break;
                }
            case enSubcMethod.innerHtEx:
                {
                    resno = 2;
                    break;
                }
            default:
                {
                    resno = 0;
                    break;
                }
        }

        return resno;
    }

    // TORNEVAN
    public static int AddCoolingNo(enAdditionalCooling cool)
    {
        int resno = 0;
        // LiquidInjection gives 1, ExternalCooling gives 2, and every other value gives 0.
        switch (cool)
        {
            case enAdditionalCooling.LiquidInjection:
                {
                    resno = 1;
                    break;
                }
            case enAdditionalCooling.ExternalCooling:
                {
                    resno = 2;
                    break;
                }
            default:
                {
                    resno = 0;
                    break;
                }
        }

        return resno;
    }

    public static string Units(enUnits unt, bool ipunits)
    {
        string resst = "";
        string resstIP = "";
        // Each case sets a metric label and an imperial label, and ipunits picks one of them. Some
        // quantities, such as electrical power, current and frequency, use the same label in both
        // systems.
        switch (unt)
        {
            case enUnits.undefined:
                {
                    resst = "";
                    resstIP = "";
                    break;
                }
            case enUnits.Q:
                {
                    resst = "kW";
                    resstIP = "kBtu/h";
                    break;
                }
            case enUnits.Q2:
                {
                    resst = "W";
                    resstIP = "Btu/h";
                    break;
                }
            case enUnits.Pe:
                {
                    resst = "kW";
                    resstIP = "kW";
                    break;
                }

            case enUnits.Pe2:
                {
                    resst = "W";
                    resstIP = "W";
                    break;
                }

            case enUnits.I:
                {
                    resst = "A";
                    resstIP = "A";
                    break;
                }

            case enUnits.Hz:
                {
                    resst = "Hz";
                    resstIP = "Hz";
                    break;
                }

            case enUnits.T:
                {
                    resst = "°C";
                    resstIP = "°F";
                    break;
                }

            case enUnits.dT:
                {
                    // Temperature differences show °F in imperial units, the same label as
                    // absolute temperatures.
                    resst = "K";
                    resstIP = "°F";
                    break;
                }

            case enUnits.m:
                {
                    resst = "kg/h";
                    resstIP = "lb/h";
                    break;
                }

            case enUnits.p:
                {
                    resst = "bar";
                    resstIP = "psig";
                    break;
                }

            case enUnits.pa:
                {
                    resst = "bar(a)";
                    resstIP = "psia";
                    break;
                }

            case enUnits.V:
                {
                    resst = "m³/h";
                    resstIP = "CFM";
                    break;
                }

            case enUnits.V2:
                {
                    resst = "m³/h"; // Wasservolumenstrom
                    resstIP = "GPM";
                    break;
                }
            case enUnits.V3:
                {
                    resst = "m³/h";
                    resstIP = "CFH";
                    break;
                }

            case enUnits.Rw:
                {
                    resst = "m²K/W";
                    resstIP = "m²K/W";
                    break;
                }

            case enUnits.G:
                {
                    resst = "m/s";
                    resstIP = "ft/s";
                    break;
                }

            case enUnits.Vol:
                {
                    resst = "cm³";
                    resstIP = "CID";
                    break;
                }

            case enUnits.VolFl:
                {
                    resst = "dm³";
                    resstIP = "fl.oz.";
                    break;
                }

            case enUnits.Gew:
                {
                    resst = "kg";
                    resstIP = "lb";
                    break;
                }

            case enUnits.SEER:
                {
                    resst = "W/W";
                    resstIP = "Btu/h/W";
                    break;
                }

            case enUnits.U:
                {
                    resst = "V";
                    resstIP = "V";
                    break;
                }

            case enUnits.rpm:
                {
                    resst = "/min";
                    resstIP = "/min";
                    break;
                }

            case enUnits.pct:
                {
                    resst = "%";
                    resstIP = "%";
                    break;
                }

            case enUnits.W:
                {
                    resst = "kWh";
                    resstIP = "kWh";
                    break;
                }

            case enUnits.L:
                {
                    resst = "m";
                    resstIP = "ft";
                    break;
                }

            case enUnits.Cp:
                {
                    resst = "kJ/(kg*K)";
                    resstIP = "BTU/(lb*°F)";
                    break;
                }

            case enUnits.Liter:
                {
                    resst = "l";
                    resstIP = "fl.oz.";
                    break;
                }

            // Units without a case return an empty string in both systems.
            default:
                {
                    resst = "";
                    resstIP = "";
                    break;
                }
        }

        if (ipunits)
        {
            return resstIP;
        }
        else
        {
            return resst;
        }
    }

    public static int PowerCtrlType2FI(enPowCtrlType pwrcty)
    {
        int resno = default;
        // Both CR variants give 0, so the result only separates FIInternal (1) and FIExternal (2)
        // from everything else.
        switch (pwrcty)
        {
            case enPowCtrlType.CRSteps:
                {
                    resno = 0;
                    break;
                }
            case enPowCtrlType.CRStepless:
                {
                    resno = 0;
                    break;
                }
            case enPowCtrlType.FIInternal:
                {
                    resno = 1;
                    break;
                }
            case enPowCtrlType.FIExternal:
                {
                    resno = 2;
                    break;
                }
            default:
                {
                    resno = 0;
                    break;
                }
        }

        return resno;
    }

    public static string PowerFreq(enPowerFrequence pwrfreq)
    {
        string resst = "";
        // The UL variants add " UL" to the label, and unknown frequencies return an empty string.
        switch (pwrfreq)
        {
            case enPowerFrequence.Hertz50:
                {
                    resst = "50Hz";
                    break;
                }

            case enPowerFrequence.Hertz60:
                {
                    resst = "60Hz";
                    break;
                }

            case enPowerFrequence.Hertz50UL:
                {
                    resst = "50Hz UL";
                    break;
                }

            case enPowerFrequence.Hertz60UL:
                {
                    resst = "60Hz UL";
                    break;
                }
        }

        return resst;
    }

    public static int PowerFreqHz(enPowerFrequence pwrfreq)
    {
        int frequence = 0;
        // The UL variants share the plain frequency value, and unknown values return 0.
        switch (pwrfreq)
        {
            case enPowerFrequence.Hertz50:
                {
                    frequence = 50;
                    break;
                }

            case enPowerFrequence.Hertz60:
                {
                    frequence = 60;
                    break;
                }

            case enPowerFrequence.Hertz50UL:
                {
                    frequence = 50;
                    break;
                }

            case enPowerFrequence.Hertz60UL:
                {
                    frequence = 60;
                    break;
                }
        }

        return frequence;
    }

    public static string MotorStr(int motorid, enMotorWindingType design, int voltage, string motorcode, CalculationInput input)
    {
        string resst = "";

        // In these modes, and for the LHV series or the CO2 module, the label is only the voltage,
        // such as "400V", and the motor id is ignored.
        if (input.ModePAR || input.ModeEER || input.ModeTORNEVAN || input.Series == enSeries.LH_LHV || input.ModulID == enModulID.CO2)
        {
            resst = voltage + "V";
        }
        else
        {
            // Motor ids 100 and 300 give the 400 V standard label, and 200 and 400 give the 460 V
            // one. Any other id leaves the string empty for the fallback below.
            switch (motorid)
            {
                case 100:
                case 300:
                    {
                        resst = "Standard (400V)"; // able to handle 400-460 V

                        break;
                    }

                case 200:
                case 400:
                    {
                        if (input.ModulID == enModulID.LH && input.Series == enSeries.LH_LHV)
                        {
                            resst = "Standard (400V)";
                        }
                        else
                        {
                            resst = "Standard (460V)"; // able to handle 460-575 V

                        }

                        break;
                    }
            }
        }

        // For unlisted motor ids the label is built from the voltage, a winding suffix and, when
        // given, the motor code in parentheses. Example: id 500, 230 V, Stern and code "M1" give
        // "230V-Y (M1)".
        if (resst == "")
        {
            resst = voltage + "V";
            // Winding types without a case add no suffix.
            switch (design)
            {
                case enMotorWindingType.Dreieck:
                    {
                        resst = resst + "-D";
                        break;
                    }
                case enMotorWindingType.Stern:
                    {
                        resst = resst + "-Y";
                        break;
                    }
                case enMotorWindingType.PW:
                    {
                        resst = resst + "-PW";
                        break;
                    }
                case enMotorWindingType.Asynchron:
                    {
                        resst = resst + "-AS";
                        break;
                    }
                case enMotorWindingType.PM:
                    {
                        resst = resst + "-PM";
                        break;
                    }
            }

            // An empty motor code adds nothing.
            if (motorcode != "")
            {
                resst = resst + " (" + motorcode + ")";
            }
        }

        return resst;
    }

    public static string PowerSupplyStr(int motorid, int voltage, enPowerFrequence freq)
    {
        string powerst = "";
        // A non-zero voltage is used as given; the motor id only matters when the voltage is 0.
        powerst = voltage + "V";
        if (voltage == 0)
        {
            switch (motorid)
            {
                case 100:
                    {
                        powerst = "400V";
                        break;
                    }
                case 200:
                    {
                        powerst = "460V";
                        break;
                    }
                case 300:
                    {
                        powerst = "400V";
                        break;
                    }
                case 400:
                    {
                        powerst = "460V";
                        break;
                    }

                default:
                    {
                        // An unknown id with voltage 0 gives "0V".
                        powerst = voltage + "V";
                        break;
                    }
            }
        }

        // Example: id 200, voltage 0 and Hertz60 give "460V-3-60Hz". An unknown frequency leaves
        // the string ending in "-3-".
        powerst = powerst + "-3-" + PowerFreq(freq);
        return powerst;
    }

    public static string base64Encode(string data)
    {
        try
        {
            string resst = "";
            // Null input returns an empty string instead of failing.
            if (data is object)
            {
                // The text is encoded as UTF-8 before Base64, which base64Decode reverses.
                resst = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(data));
            }

            return resst;
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception whose message starts with the method
            // name, and the original exception is not attached.
            throw new Exception("Error in base64Encode " + ex.Message);
        }
    }

    public static string base64Decode(string data)
    {
        try
        {
            string resst = "";
            if (data is object)
            {
                var encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();
                // Input that is not valid Base64 throws FormatException here, and the catch below
                // rewraps it.
                byte[] todecode_byte = Convert.FromBase64String(data);
                // Characters are counted first so the output array has exactly the size the UTF-8
                // bytes decode to.
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                var decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                resst = new string(decoded_char);
            }

            return resst;
        }
        catch (Exception ex)
        {
            throw new Exception("Error in base64Decode " + ex.Message);
        }
    }

    public static string IndexToLetterString(int index)
    {
        // 65 is the code of 'A', so index 0 gives "A" and 25 gives "Z"; larger indices continue
        // into the characters that follow 'Z'.
        return ((char)(65 + index)).ToString();
    }

    public static string CleanString(string str)
    {
        if (!string.IsNullOrEmpty(str))
        {
            // Strings longer than 101 characters are cut to their first 100, while a string of
            // exactly 101 characters is kept whole. Truncation happens before the replacements, so
            // removing quotes can shorten the result further.
            str = str.Length > 101 ? str.Remove(100) : str;
            // Single and double quotes are dropped, backslashes become slashes and semicolons
            // become commas.
            str = str.Replace("'", "");
            str = str.Replace("\"", "");
            str = str.Replace("\\", "/");
            str = str.Replace(";", ",");
        }
        else
        {
            // Null becomes an empty string, so callers always get a non-null result.
            str = "";
        }

        return str;
    }

    public static Tordalio.enAccKind AccKind(string str)
    {
        Tordalio.enAccKind resAK = Tordalio.enAccKind.undefined;
        // Only exact names are recognised; unknown or null input gives undefined.
        switch (str)
        {
            case "LiqReceiverHoriz":
                {
                    resAK = enAccKind.LiqReceiverHoriz;
                    break;
                }

            case "LiqReceiverVert":
                {
                    resAK = enAccKind.LiqReceiverVert;
                    break;
                }

            case "MotorCoupl":
                {
                    resAK = enAccKind.MotorCoupl;
                    break;
                }

            case "OilCoolerAir":
                {
                    resAK = enAccKind.OilCoolerAir;
                    break;
                }

            case "OilCoolerWater":
                {
                    resAK = enAccKind.OilCoolerWater;
                    break;
                }

            case "OilSepar":
                {
                    resAK = enAccKind.OilSepar;
                    break;
                }
        }

        return resAK;
    }

    public static string AccKindToken(enAccKind acckind, enLanguage lang)
    {
        string tokenname = "";
        // Each accessory kind maps to a fixed token key, which is looked up in the requested
        // language.
        switch (acckind)
        {
            case enAccKind.LiqReceiverHoriz:
                {
                    tokenname = "Acc_LRhTitle";
                    break;
                }

            case enAccKind.LiqReceiverVert:
                {
                    tokenname = "Acc_LRvTitle";
                    break;
                }

            case enAccKind.MotorCoupl:
                {
                    tokenname = "Acc_CPTitle";
                    break;
                }

            case enAccKind.OilSepar:
                {
                    tokenname = "Acc_OS";
                    break;
                }

            case enAccKind.OilCoolerAir:
                {
                    tokenname = "Acc_OCA";
                    break;
                }

            case enAccKind.OilCoolerWater:
                {
                    tokenname = "Acc_OCW";
                    break;
                }
        }

        return DataBase.Token(tokenname, lang);
    }

    public static Tordalio.enAccIP IPProtClass(string ip)
    {
        // The initial IP55 is always overwritten: a match sets its own class and the default
        // branch sets IP55_66. Null or unknown text therefore gives IP55_66.
        Tordalio.enAccIP resip = Tordalio.enAccIP.IP55;
        switch (ip)
        {
            case "IP20":
                {
                    resip = enAccIP.IP20;
                    break;
                }

            case "IP23":
                {
                    resip = enAccIP.IP23;
                    break;
                }

            case "IP44":
                {
                    resip = enAccIP.IP44;
                    break;
                }

            case "IP55":
                {
                    resip = enAccIP.IP55;
                    break;
                }

            case "IP66":
                {
                    resip = enAccIP.IP66;
                    break;
                }

            default:
                {
                    resip = enAccIP.IP55_66;
                    break;
                }
        }

        return resip;
    }

    public static string IPProtClass(enAccIP ip)
    {
        string resst;
        switch (ip)
        {
            case enAccIP.IP20:
                {
                    resst = "IP20";
                    break;
                }

            case enAccIP.IP23:
                {
                    resst = "IP23";
                    break;
                }

            case enAccIP.IP44:
                {
                    resst = "IP44";
                    break;
                }

            case enAccIP.IP55:
                {
                    resst = "IP55";
                    break;
                }

            case enAccIP.IP66:
                {
                    resst = "IP66";
                    break;
                }

            // "IP55/66" has no case in the string overload, but that overload's default branch
            // returns IP55_66, so this label still parses back to the same value.
            case enAccIP.IP55_66:
                {
                    resst = "IP55/66";
                    break;
                }

            default:
                {
                    resst = "";
                    break;
                }
        }

        return resst;
    }

    public static Tordalio.enEfficClass EfficClass(string ec)
    {
        Tordalio.enEfficClass resec = Tordalio.enEfficClass.Undefined;
        // Only IE2 and IE3 are recognised; everything else stays Undefined.
        switch (ec)
        {
            case "IE2":
                {
                    resec = enEfficClass.IE2;
                    break;
                }
            case "IE3":
                {
                    resec = enEfficClass.IE3;
                    break;
                }
        }

        return resec;
    }

    public static Tordalio.enAccOpPoints OpPoint(string op)
    {
        Tordalio.enAccOpPoints res = Tordalio.enAccOpPoints.Auto;
        // The letters A to F and their "_cr" forms map one to one. Anything else, including
        // lowercase letters, returns Auto.
        switch (op)
        {
            case "A":
                {
                    res = enAccOpPoints.A;
                    break;
                }
            case "A_cr":
                {
                    res = enAccOpPoints.A_cr;
                    break;
                }
            case "B":
                {
                    res = enAccOpPoints.B;
                    break;
                }
            case "B_cr":
                {
                    res = enAccOpPoints.B_cr;
                    break;
                }
            case "C":
                {
                    res = enAccOpPoints.C;
                    break;
                }
            case "C_cr":
                {
                    res = enAccOpPoints.C_cr;
                    break;
                }
            case "D":
                {
                    res = enAccOpPoints.D;
                    break;
                }
            case "D_cr":
                {
                    res = enAccOpPoints.D_cr;
                    break;
                }
            case "E":
                {
                    res = enAccOpPoints.E;
                    break;
                }
            case "E_cr":
                {
                    res = enAccOpPoints.E_cr;
                    break;
                }
            case "F":
                {
                    res = enAccOpPoints.F;
                    break;
                }
            case "F_cr":
                {
                    res = enAccOpPoints.F_cr;
                    break;
                }

            default:
                {
                    res = enAccOpPoints.Auto;
                    break;
                }
        }

        return res;
    }

    public static Tordalio.enAccOSDesign OsDesign(string des)
    {
        Tordalio.enAccOSDesign resdes = Tordalio.enAccOSDesign.auto;
        // Unknown or null text gives auto.
        switch (des)
        {
            case "horiz":
                {
                    resdes = enAccOSDesign.horiz;
                    break;
                }

            case "vert":
                {
                    resdes = enAccOSDesign.vert;
                    break;
                }

            default:
                {
                    resdes = enAccOSDesign.auto;
                    break;
                }
        }

        return resdes;
    }

    public static Tordalio.enCoolMedium CoolMedium(string str)
    {
        Tordalio.enCoolMedium coolm = Tordalio.enCoolMedium.Wasser;
        // Only exact names are recognised, and unknown or null input gives Wasser. Unlike the enum
        // overload, this one returns the enum itself and substitutes nothing.
        switch (str)
        {
            case "Wasser":
                {
                    coolm = enCoolMedium.Wasser;
                    break;
                }

            case "Ethylenglykol":
                {
                    coolm = enCoolMedium.Ethylenglykol;
                    break;
                }

            case "Propylenglykol":
                {
                    coolm = enCoolMedium.Propylenglykol;
                    break;
                }

            case "CaCl2":
                {
                    coolm = enCoolMedium.CaCl2;
                    break;
                }

            case "Tyxofit":
                {
                    coolm = enCoolMedium.Tyxofit;
                    break;
                }

            case "Temper20":
                {
                    coolm = enCoolMedium.Temper20;
                    break;
                }

            case "Temper40":
                {
                    coolm = enCoolMedium.Temper40;
                    break;
                }

            case "AntifrogenN":
                {
                    coolm = enCoolMedium.AntifrogenN;
                    break;
                }

            case "AntifrogenL":
                {
                    coolm = enCoolMedium.AntifrogenL;
                    break;
                }
        }

        return coolm;
    }

    public static string TornevanMotorSetting(enTornevanMotorSetting ms, enPowerFrequence pf)
    {
        string ret = "";
        switch (ms)
        {
            // The fixed setting reuses the PowerFreq label, giving for example "50Hz (fixed)", and
            // it is the only case that reads pf.
            case enTornevanMotorSetting.FixedPowerFrequence:
                {
                    ret = PowerFreq(pf) + " (fixed)";
                    break;
                }

            case enTornevanMotorSetting.VSD_25_50:
                {
                    ret = "25-50Hz (VSD)";
                    break;
                }

            case enTornevanMotorSetting.VSD_25_60:
                {
                    ret = "25-60Hz (VSD)";
                    break;
                }

            case enTornevanMotorSetting.VSD_20_70:
                {
                    ret = "20-70Hz (VSD)";
                    break;
                }
        }

        // Settings without a case return an empty string.
        return ret;
    }

    public static double UnitConversion(double input, enUnitConversion conv)
    {
        double res = 0d;
        // Each direction uses its own factor, and a conversion without a case returns 0. Pairs
        // invert each other except meters and inches, where 39.37 and 0.0254 differ slightly: 1 m
        // gives 39.37 inches, and converting back gives 0.999998 m.
        switch (conv)
        {
            case enUnitConversion.Celsius_Fahrenh:
                {
                    // Example: 20 °C gives 20 × 1.8 + 32 = 68 °F.
                    res = input * 1.8d + 32d;
                    break;
                }

            case enUnitConversion.Fahrenh_Celsius:
                {
                    res = (input - 32d) / 1.8d;
                    break;
                }

            case enUnitConversion.bar_psi:
                {
                    res = input * 14.5038d;
                    break;
                }

            case enUnitConversion.psi_bar:
                {
                    res = input / 14.5038d;
                    break;
                }

            case enUnitConversion.Meter_Inch:
                {
                    res = input * 39.37d;
                    break;
                }

            case enUnitConversion.Inch_Meter:
                {
                    res = input * 0.0254d;
                    break;
                }

            case enUnitConversion.kW_kBtuh:
                {
                    res = input * 3.4121d;
                    break;
                }

            case enUnitConversion.kBtuh_kW:
                {
                    res = input / 3.4121d;
                    break;
                }

            case enUnitConversion.kg_lb:
                {
                    res = input * 2.205d;
                    break;
                }

            case enUnitConversion.lb_kg:
                {
                    res = input / 2.205d;
                    break;
                }

            case enUnitConversion.Liter_floz:
                {
                    res = input / 0.0284131d;
                    break;
                }

            case enUnitConversion.floz_Liter:
                {
                    res = input * 0.0284131d;
                    break;
                }

            case enUnitConversion.m3h_cfm:
                {
                    // Example: 3.398 m³/h divided by 1.699 gives 2 cfm, and the reverse multiplies
                    // 2 by 1.699.
                    res = input / 1.699d;
                    break;
                }

            case enUnitConversion.cfm_m3h:
                {
                    res = input * 1.699d;
                    break;
                }

            case enUnitConversion.m3h_cfh:
                {
                    // The hourly volume is the per-minute value multiplied by 60. Example: 1.699
                    // m³/h is 1 cfm and therefore 60 cfh.
                    res = input / 1.699d * 60d;
                    break;
                }

            case enUnitConversion.cfh_m3h:
                {
                    res = input / 60d * 1.699d;
                    break;
                }

            case enUnitConversion.kJ_kcal:
                {
                    res = input / 4.19d;
                    break;
                }

            case enUnitConversion.kcal_kJ:
                {
                    res = input * 4.19d;
                    break;
                }

            case enUnitConversion.kW_kcalh:
                {
                    // Example: 2 kW gives 1720 kcal/h, and the reverse divides by the same 860.
                    res = input * 860d;
                    break;
                }

            case enUnitConversion.kcalh_kW:
                {
                    res = input / 860d;
                    break;
                }
        }

        return res;
    }

    public static Dictionary<enUnitConversion, string> UnitConvsList()
    {
        // Holds a label for each conversion that UnitConversion handles, keyed by the same enum
        // values. Add throws on a repeated key, so each value appears only once. The labels are
        // padded with spaces and use "-->" between the source and target unit.
        var res = new Dictionary<enUnitConversion, string>();
        string arrowstr = "-->";
        res.Add(enUnitConversion.Celsius_Fahrenh, " °C " + arrowstr + " °F ");
        res.Add(enUnitConversion.Fahrenh_Celsius, " °F " + arrowstr + " °C ");
        res.Add(enUnitConversion.bar_psi, " bar " + arrowstr + " psi ");
        res.Add(enUnitConversion.psi_bar, " psi " + arrowstr + " bar ");
        res.Add(enUnitConversion.Meter_Inch, " m " + arrowstr + " inch ");
        res.Add(enUnitConversion.Inch_Meter, " inch " + arrowstr + " m ");
        res.Add(enUnitConversion.kW_kBtuh, " kW " + arrowstr + " kBTU/h ");
        res.Add(enUnitConversion.kBtuh_kW, " kBTU/h " + arrowstr + " kW ");
        res.Add(enUnitConversion.kg_lb, " kg " + arrowstr + " lb ");
        res.Add(enUnitConversion.lb_kg, " lb " + arrowstr + " kg ");
        res.Add(enUnitConversion.Liter_floz, " l (dm³) " + arrowstr + " fl.oz ");
        res.Add(enUnitConversion.floz_Liter, " fl.oz " + arrowstr + " l (dm³) ");
        res.Add(enUnitConversion.m3h_cfm, " m³/h " + arrowstr + " cfm ");
        res.Add(enUnitConversion.cfm_m3h, " cfm " + arrowstr + " m³/h ");
        res.Add(enUnitConversion.m3h_cfh, " m³/h " + arrowstr + " cfh ");
        res.Add(enUnitConversion.cfh_m3h, " cfh " + arrowstr + " m³/h ");
        res.Add(enUnitConversion.kJ_kcal, " kJ " + arrowstr + " kcal ");
        res.Add(enUnitConversion.kcal_kJ, " kcal " + arrowstr + " kJ ");
        res.Add(enUnitConversion.kW_kcalh, " kW " + arrowstr + " kcal/h ");
        res.Add(enUnitConversion.kcalh_kW, " kcal/h " + arrowstr + " kW ");
        return res;
    }
}
}
