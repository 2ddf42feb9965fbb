/*
 * Turns DrawingML colour and fill elements from a spreadsheet workbook into 32-bit colour values,
 * which are either written into _MyBrush structs or returned. wj, and the hex branches of wf and
 * wo, pack red into the low byte and alpha into the top byte. wk reads that layout back into HSL
 * fractions. ws and wt build 3×3 shape transforms for rotation and flipping, and each starts from
 * the identity that wu writes. The remaining helpers look up a table style's differential format,
 * apply picture brightness, contrast, greyscale and bilevel effects to a bitmap, read "val"
 * formulas, intersect clip rectangles, and raise or query module-loading state.
 */
using CrtImplementationDetails;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml.Serialization;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;

internal partial class Module1
{
    /// <summary>
    /// Returns the DifferentialFormat that a table's named style assigns to one table-style element
    /// type, or null. The name from TableStyleInfo is looked for first among the workbook
    /// stylesheet's TableStyles. If it is found there, that style alone decides the result, even
    /// when it lacks the requested element. Only if the name is absent does the method scan
    /// PredefinedTableStyles.predefinedStylesheet, comparing just the first TableStyle of each
    /// entry and stopping at the first name match.
    /// </summary>
    internal static DifferentialFormat vy(XlsxWindows.Xlsx Xlsx, Table SheetTable, TableStyleValues tableStyleValue)
    {
        TableStyle SkTableStyle;
        TableStyleElement SkTableStyleElement;
        int n;
        DifferentialFormat Result;
        Stylesheet Stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;

        Result = null;
        // A table with no style info or no style name returns null without touching the
        // stylesheet.
        if (SheetTable.TableStyleInfo != null && SheetTable.TableStyleInfo.Name != null)
        {
            SkTableStyle = (TableStyle)Stylesheet.TableStyles!.FirstChild;
            // Walks sibling nodes in document order with an exact, case-sensitive comparison of
            // name text; reaching the end leaves SkTableStyle null.
            while (SkTableStyle is not null && SheetTable.TableStyleInfo.Name.InnerText != SkTableStyle.Name.InnerText)
                SkTableStyle = (TableStyle)SkTableStyle.NextSibling();

            if (SkTableStyle is not null)
            {
                SkTableStyleElement = SkTableStyle.GetFirstChild<TableStyleElement>();
                // Stops at the first element whose Type equals the requested value; if no element
                // matches, the result stays null.
                while (SkTableStyleElement is not null && SkTableStyleElement.Type.Value != tableStyleValue)
                    SkTableStyleElement = (TableStyleElement)SkTableStyleElement.NextSibling();

                if (SkTableStyleElement is not null)
                    Result = (DifferentialFormat)Stylesheet.DifferentialFormats!.ChildElements[(int)UInt32Value.ToUInt32(SkTableStyleElement.FormatId)];

                // Returning here means a workbook-defined style hides any predefined style with
                // the same name.
                return Result;
            }

            // Fallback for names not defined in the workbook; each predefined stylesheet carries
            // its own DifferentialFormats list, so FormatId is resolved against that entry rather
            // than the workbook.
            for (n = 0; n < XlsxWindows.PredefinedTableStyles.predefinedStylesheet.Length; n++)
            {
                SkTableStyle = (TableStyle)XlsxWindows.PredefinedTableStyles.predefinedStylesheet[n].TableStyles!.FirstChild;
                if (SkTableStyle is not null && SheetTable.TableStyleInfo.Name.InnerText == SkTableStyle.Name.InnerText)
                {
                    SkTableStyleElement = SkTableStyle.GetFirstChild<TableStyleElement>();
                    while (SkTableStyleElement is not null && SkTableStyleElement.Type.Value != tableStyleValue)
                        SkTableStyleElement = (TableStyleElement)SkTableStyleElement.NextSibling();

                    if (SkTableStyleElement is not null)
                        Result = (DifferentialFormat)XlsxWindows.PredefinedTableStyles.predefinedStylesheet[n].DifferentialFormats!.ChildElements[(int)UInt32Value.ToUInt32(SkTableStyleElement.FormatId)];

                    // A name match ends the scan whether or not the requested element type was
                    // found.
                    break;
                }
            }
        }

        return Result;
    }

    /// <summary>
    /// Fills a brush from a DrawingML pattern fill. Color1uint always comes from the
    /// BackgroundColor child through vb, and every branch sets ColorTidIn to 2 and Color2uint from
    /// the ForegroundColor child. Only Trans differs by preset: the preset's integer value is
    /// offset by 14 and the resulting groups map to Trans codes 0 to 5.
    /// </summary>
    internal static unsafe void wc(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Drawing.PatternFill PatFill, XlsxWindows._MyBrush* pMyXlsxBrush)
    {
        pMyXlsxBrush->Color1uint = vb(Xlsx, PatFill.GetFirstChild<DocumentFormat.OpenXml.Drawing.BackgroundColor>());
        // Preset must be present; its value minus 14 selects the case, so a raw value of 22 gives
        // 8 and Trans 4. Values with no listed case, including any below 14, fall to the default
        // with Trans 0.
        switch ((int)PatFill.Preset!.Value - 14)
        {
            // Cases 0, 2 and 38 give the same Trans 0 as the default but are listed separately.
            case 0:
            case 2:
            case 38:
                {
                    pMyXlsxBrush->ColorTidIn = 2;
                    pMyXlsxBrush->Color2uint = vb(Xlsx, PatFill.GetFirstChild<DocumentFormat.OpenXml.Drawing.ForegroundColor>());
                    pMyXlsxBrush->Trans = 0;
                    break;
                }

            case 1:
            case 3:
            case 7:
                {
                    pMyXlsxBrush->ColorTidIn = 2;
                    pMyXlsxBrush->Color2uint = vb(Xlsx, PatFill.GetFirstChild<DocumentFormat.OpenXml.Drawing.ForegroundColor>());
                    pMyXlsxBrush->Trans = 1;
                    break;
                }

            case 8:
            case 22:
            case 23:
            case 24:
                {
                    pMyXlsxBrush->ColorTidIn = 2;
                    pMyXlsxBrush->Color2uint = vb(Xlsx, PatFill.GetFirstChild<DocumentFormat.OpenXml.Drawing.ForegroundColor>());
                    pMyXlsxBrush->Trans = 4;
                    break;
                }

            case 11:
            case 13:
            case 17:
                {
                    pMyXlsxBrush->ColorTidIn = 2;
                    pMyXlsxBrush->Color2uint = vb(Xlsx, PatFill.GetFirstChild<DocumentFormat.OpenXml.Drawing.ForegroundColor>());
                    pMyXlsxBrush->Trans = 3;
                    break;
                }

            case 12:
            case 14:
            case 18:
                {
                    pMyXlsxBrush->ColorTidIn = 2;
                    pMyXlsxBrush->Color2uint = vb(Xlsx, PatFill.GetFirstChild<DocumentFormat.OpenXml.Drawing.ForegroundColor>());
                    pMyXlsxBrush->Trans = 2;
                    break;
                }

            case 19:
                {
                    pMyXlsxBrush->ColorTidIn = 2;
                    pMyXlsxBrush->Color2uint = vb(Xlsx, PatFill.GetFirstChild<DocumentFormat.OpenXml.Drawing.ForegroundColor>());
                    pMyXlsxBrush->Trans = 5;
                    break;
                }

            default:
                {
                    pMyXlsxBrush->ColorTidIn = 2;
                    pMyXlsxBrush->Color2uint = vb(Xlsx, PatFill.GetFirstChild<DocumentFormat.OpenXml.Drawing.ForegroundColor>());
                    pMyXlsxBrush->Trans = 0;
                    break;
                }
        }
    }

    /// <summary>
    /// Sets a brush to a solid colour taken from the first colour model present on the SolidFill,
    /// checked in the order HSL, preset, RGB hex, RGB percentage, scheme, system. ColorTidIn is set
    /// to 0 even when no model is present, and in that case Color2uint keeps its previous value.
    /// </summary>
    internal static unsafe void wf(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Drawing.SolidFill SolidFilling, XlsxWindows._MyBrush* pMyXlsxBrush)
    {
        pMyXlsxBrush->ColorTidIn = 0;
        if (SolidFilling.HslColor is not null)
        {
            // DrawingML stores hue in 60000ths of a degree, so dividing by 21600000 (360 × 60000)
            // gives a 0–1 fraction; saturation and luminance are in thousandths of a percent, so
            // 100000 maps to 1. Alpha is fixed at 1, fully opaque.
            pMyXlsxBrush->Color2uint = wj((double)Int32Value.ToInt32(SolidFilling.HslColor.HueValue) / 21600000d, (double)Int32Value.ToInt32(SolidFilling.HslColor.SatValue) / 100000d, (double)Int32Value.ToInt32(SolidFilling.HslColor.LumValue) / 100000d, 1d);
        }
        else if (SolidFilling.PresetColor is not null)
        {
            pMyXlsxBrush->Color2uint = GetPresetColor(SolidFilling.PresetColor);
        }
        else if (SolidFilling.RgbColorModelHex is not null)
        {
            uint r;
            // The hex text is parsed as an integer, and text that is not valid hex makes int.Parse
            // throw FormatException.
            r = (uint)int.Parse(SolidFilling.RgbColorModelHex.Val!.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
            // Reorders the parsed RRGGBB value so red sits in the low byte and forces alpha to
            // 0xFF: for "FF8000", r is 0xFF8000 and the result is 0xFF0080FF (alpha FF, blue 00,
            // green 80, red FF).
            pMyXlsxBrush->Color2uint = (((byte)r | 0xFFFFFF00u) << 8 | (byte)((ushort)(r & 0xFFFF) >> 8)) << 8 | (byte)(r >> 16);
        }
        else if (SolidFilling.RgbColorModelPercentage is not null)
        {
            pMyXlsxBrush->Color2uint = GetPercentageColor(SolidFilling.RgbColorModelPercentage);
        }
        else if (SolidFilling.SchemeColor is not null)
        {
            pMyXlsxBrush->Color2uint = GetSchemeColor(Xlsx, SolidFilling.SchemeColor);
        }
        else if (SolidFilling.SystemColor is not null)
        {
            int nColorIn;
            nColorIn = 0;
            // If the system colour value cannot be converted, the exception is swallowed and
            // nColorIn stays 0, so GetSysColor(0) is used.
            try
            {
                nColorIn = Convert.ToInt32(SolidFilling.SystemColor.Val!, Xlsx.culture);
            }
            catch (Exception ex)
            {
            }

            pMyXlsxBrush->Color2uint = GetSysColor(nColorIn);
        }
    }

    /// <summary>
    /// Resolves the colour carried by a style-matrix fill reference into Color2uint, checking
    /// colour models in the same order as wf. ColorTidIn is set to 0 before any check, and a
    /// reference with no colour child leaves Color2uint as it was.
    /// </summary>
    internal static unsafe void wg(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Drawing.FillReference FillRef, XlsxWindows._MyBrush* pMyXlsxBrush)
    {
        pMyXlsxBrush->ColorTidIn = 0;
        if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).HslColor is not null)
        {
            pMyXlsxBrush->Color2uint = wj((double)Int32Value.ToInt32(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).HslColor.HueValue) / 21600000d, (double)Int32Value.ToInt32(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).HslColor.SatValue) / 100000d, (double)Int32Value.ToInt32(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).HslColor.LumValue) / 100000d, 1d);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).PresetColor is not null)
        {
            pMyXlsxBrush->Color2uint = GetPresetColor(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).PresetColor);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).RgbColorModelHex is not null)
        {
            // Stores the parsed hex value directly, with no byte reordering and no alpha added, so
            // "FF8000" yields 0x00FF8000.
            pMyXlsxBrush->Color2uint = (uint)int.Parse(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).RgbColorModelHex.Val!.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).RgbColorModelPercentage is not null)
        {
            pMyXlsxBrush->Color2uint = GetPercentageColor(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).RgbColorModelPercentage);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).SchemeColor is not null)
        {
            pMyXlsxBrush->Color2uint = GetSchemeColor(Xlsx, ((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).SchemeColor);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).SystemColor is not null)
        {
            // A failed conversion of the system colour value propagates to the caller, since
            // nothing here catches it.
            pMyXlsxBrush->Color2uint = GetSysColor(Convert.ToInt32(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)FillRef).SystemColor.Val!, Xlsx.culture));
        }
    }

    /// <summary>
    /// Returns the packed colour of a style-matrix line reference, checking models in the same
    /// order as wg; when the reference holds no colour child the result is GetSysColor(8).
    /// </summary>
    internal static uint wh(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Drawing.LineReference LineRef)
    {
        if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).HslColor is not null)
        {
            return wj((double)Int32Value.ToInt32(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).HslColor.HueValue) / 21600000d, (double)Int32Value.ToInt32(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).HslColor.SatValue) / 100000d, (double)Int32Value.ToInt32(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).HslColor.LumValue) / 100000d, 1d);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).PresetColor is not null)
        {
            return GetPresetColor(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).PresetColor);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).RgbColorModelHex is not null)
        {
            // The hex branch returns the parsed value unchanged, so the top byte stays 0 for
            // six-digit text.
            return (uint)int.Parse(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).RgbColorModelHex.Val!.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).RgbColorModelPercentage is not null)
        {
            return GetPercentageColor(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).RgbColorModelPercentage);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).SchemeColor is not null)
        {
            return GetSchemeColor(Xlsx, ((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).SchemeColor);
        }
        else if (((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).SystemColor is not null)
        {
            return GetSysColor(Convert.ToInt32(((DocumentFormat.OpenXml.Drawing.StyleMatrixReferenceType)LineRef).SystemColor.Val!, Xlsx.culture));
        }

        return GetSysColor(8);
    }

    /// <summary>
    /// Takes a gradient's colour from its first stop only, reading neither later stops nor the
    /// gradient path. With at least one stop, ColorTidIn becomes 0 and Color2uint is resolved model
    /// by model as in wf. With an empty stop list, ColorTidIn becomes 1 and Color2uint is left
    /// untouched.
    /// </summary>
    internal static unsafe void wi(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Drawing.GradientFill GradFilling, XlsxWindows._MyBrush* pMyXlsxBrush)
    {
        DocumentFormat.OpenXml.Drawing.GradientStop FirstStop;
        FirstStop = GradFilling.GradientStopList.GetFirstChild<DocumentFormat.OpenXml.Drawing.GradientStop>();
        if (FirstStop is not null)
        {
            pMyXlsxBrush->ColorTidIn = 0;
            if (FirstStop.HslColor is not null)
            {
                pMyXlsxBrush->Color2uint = wj((double)Int32Value.ToInt32(FirstStop.HslColor.HueValue) / 21600000d, (double)Int32Value.ToInt32(FirstStop.HslColor.SatValue) / 100000d, (double)Int32Value.ToInt32(FirstStop.HslColor.LumValue) / 100000d, 1d);
            }
            else if (FirstStop.PresetColor is not null)
            {
                pMyXlsxBrush->Color2uint = GetPresetColor(FirstStop.PresetColor);
            }
            else if (FirstStop.RgbColorModelHex is not null)
            {
                // The parsed hex value is stored without reordering, as in wg.
                pMyXlsxBrush->Color2uint = (uint)int.Parse(FirstStop.RgbColorModelHex.Val!.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            else if (FirstStop.RgbColorModelPercentage is not null)
            {
                pMyXlsxBrush->Color2uint = GetPercentageColor(FirstStop.RgbColorModelPercentage);
            }
            else if (FirstStop.SchemeColor is not null)
            {
                pMyXlsxBrush->Color2uint = GetSchemeColor(Xlsx, FirstStop.SchemeColor);
            }
            else if (FirstStop.SystemColor is not null)
            {
                pMyXlsxBrush->Color2uint = GetSysColor(Convert.ToInt32(FirstStop.SystemColor.Val!, Xlsx.culture));
            }
        }
        else
        {
            pMyXlsxBrush->ColorTidIn = 1;
        }
    }

    /// <summary>
    /// Converts hue, saturation and lightness, each a 0–1 fraction, plus an alpha fraction into a
    /// packed uint. Alpha goes in the top byte, followed by the values held in MinVal and MidVal,
    /// with MaxVal in the low byte. Example: H 0, S 1, L 0.5 gives M2 1 and M1 0; case 0 then sets
    /// MaxVal to 1 and the others to 0, producing 0xFF0000FF, which wk reads back as pure red.
    /// </summary>
    internal static uint wj(double H, double S, double L, double A)
    {
        double M1, M2, MaxVal, MidVal, MinVal, HueVal;
        int LoopIn;
        uint HighPart;
        uint MidPart;
        var InvEnUS = new System.Globalization.CultureInfo("en-US");
        // Alpha above 1 is clamped to 1 before scaling.
        if (A > 1d)
        {
            A = 1d;
        }

        // All three channels start at L, so when M2 is not positive, as with L = 0, the colour is
        // a grey of lightness L.
        MaxVal = L;
        MidVal = L;
        MinVal = L;
        // M2 is the top channel value of the usual HSL algorithm: L(1 + S) for L up to 0.5 and L +
        // S − L·S above it.
        if (L <= 0.5d)
        {
            M2 = (S + 1d) * L;
        }
        else
        {
            M2 = S + L - S * L;
        }

        if (M2 > 0d)
        {
            // M1 = 2L − M2 is the bottom channel value; with S = 0 it equals M2 and the result is
            // grey. H is scaled to six sectors of 60 degrees each, and LoopIn is the sector index.
            M1 = L + L - M2;
            H *= 6d;
            LoopIn = (int)H;
            // HueVal is the ramp within the sector. Since (M2 − M1)/M2·M2 is M2 − M1 up to
            // rounding, HueVal is (M2 − M1) times the fractional part of H. MinVal then rises from
            // M1 and MidVal falls from M2 across the sector.
            HueVal = (M2 - M1) / M2 * M2 * (H - LoopIn);
            MinVal = HueVal + M1;
            MidVal = M2 - HueVal;
            // Each sector assigns the top, bottom, rising and falling values to the three channel
            // slots. If H is 1 or more, LoopIn is 6 or higher, no case matches, and the values
            // computed above are used unchanged.
            switch (LoopIn)
            {
                case 0:
                    {
                        MaxVal = M2;
                        MidVal = MinVal;
                        MinVal = M1;
                        break;
                    }

                case 1:
                    {
                        MaxVal = MidVal;
                        MidVal = M2;
                        MinVal = M1;
                        break;
                    }

                case 2:
                    {
                        MaxVal = M1;
                        MidVal = M2;
                        break;
                    }

                case 3:
                    {
                        MaxVal = M1;
                        MinVal = M2;
                        break;
                    }

                case 4:
                    {
                        MaxVal = MinVal;
                        MidVal = M1;
                        MinVal = M2;
                        break;
                    }

                case 5:
                    {
                        MaxVal = M2;
                        MinVal = MidVal;
                        MidVal = M1;
                        break;
                    }
            }
        }

        // Each channel is scaled by 255, truncated and masked to a byte. The shifts put Min and
        // alpha into the upper half, then add Mid, and finally OR in Max as the low byte.
        HighPart = (Convert.ToByte((byte)((uint)(MinVal * 255d) & 0xFF), InvEnUS) | ((uint)(A * 255d) & 0xFF) << 8) << 8;
        MidPart = (Convert.ToByte((byte)((uint)(MidVal * 255d) & 0xFF), InvEnUS) | HighPart) << 8;
        return Convert.ToByte((byte)((uint)(MaxVal * 255d) & 0xFF), InvEnUS) | MidPart;
    }

    /// <summary>
    /// Reads a colour in the layout wj produces: red from the low byte, green from the next and
    /// blue from the third, ignoring the top byte. It writes hue, saturation and lightness as 0–1
    /// fractions through the three pointers. Example: 0x00FF00 gives R 0, G 1, B 0, so L is 0.5 and
    /// S is 1; the green-max branch with blue at the minimum gives H = (1 + 1) / 6 = 1/3.
    /// </summary>
    internal static unsafe void wk(uint rgb, double* pH, double* pS, double* pL)
    {
        double H, S;
        double R, G, B;
        double Cmax, Cmin, Delta;
        double DistR, DistG, DistB;
        R = (byte)rgb / (double)0xFF;
        G = (byte)((ushort)(rgb & 0xFFFF) >> 8) / (double)0xFF;
        B = (byte)(rgb >> 16) / (double)0xFF;
        *pH = 0d;
        *pS = 0d;
        *pL = 0d;
        // On ties, G is taken as Cmax and as Cmin before blue is compared.
        if (R > G)
        {
            Cmax = R;
        }
        else
        {
            Cmax = G;
        }

        if (Cmax < B)
        {
            Cmax = B;
        }

        if (R < G)
        {
            Cmin = R;
        }
        else
        {
            Cmin = G;
        }

        if (Cmin > B)
        {
            Cmin = B;
        }

        *pL = (Cmin + Cmax) * 0.5d;
        // Black, with L = 0, keeps all three outputs at 0.
        if (*pL > 0d)
        {
            Delta = Cmax - Cmin;
            *pS = Delta;
            // A grey, with Delta 0, leaves saturation at 0 and hue at 0.
            if (Delta > 0d)
            {
                // The divisor is max + min for L ≤ 0.5 and 2 − max − min above it, matching the
                // two M2 formulas in wj.
                if (*pL <= 0.5d)
                {
                    S = Cmin + Cmax;
                }
                else
                {
                    S = 2d - Cmax - Cmin;
                }

                *pS /= S;
                // Each Dist value measures how far a channel sits below the maximum, scaled to 0–1
                // by the chroma.
                DistR = (Cmax - R) / Delta;
                DistG = (Cmax - G) / Delta;
                DistB = (Cmax - B) / Delta;
                // Each branch picks the sector from which channel is largest and which is
                // smallest, giving H in sixths before the final division. A red-max colour whose
                // green is the minimum gives 5 + DistB, so pure red, with DistB 1, yields 6/6 = 1.
                if (R == Cmax)
                {
                    if (G == Cmin)
                    {
                        H = DistB + 5d;
                    }
                    else
                    {
                        H = 1d - DistG;
                    }

                    *pH = H;
                }
                else if (G == Cmax)
                {
                    if (B == Cmin)
                    {
                        H = DistR + 1d;
                    }
                    else
                    {
                        H = 3d - DistB;
                    }

                    *pH = H;
                }
                else
                {
                    if (R == Cmin)
                    {
                        H = DistG + 3d;
                    }
                    else
                    {
                        H = 5d - DistR;
                    }

                    *pH = H;
                }

                *pH /= 6d;
            }
        }
    }

    /// <summary>
    /// Returns the packed colour of a Color2Type element, checking HSL, preset, RGB hex, RGB
    /// percentage and system colour in turn. There is no scheme-colour branch, and with none of
    /// these models present the result is 0xFF000000, opaque black in the packed layout.
    /// </summary>
    internal static uint wo(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Drawing.Color2Type Clr2Type)
    {
        if (Clr2Type.HslColor is not null)
        {
            return wj((double)Int32Value.ToInt32(Clr2Type.HslColor.HueValue) / 21600000d, (double)Int32Value.ToInt32(Clr2Type.HslColor.SatValue) / 100000d, (double)Int32Value.ToInt32(Clr2Type.HslColor.LumValue) / 100000d, 1d);
        }
        else if (Clr2Type.PresetColor is not null)
        {
            return GetPresetColor(Clr2Type.PresetColor);
        }
        else if (Clr2Type.RgbColorModelHex is not null)
        {
            uint r;
            r = (uint)int.Parse(Clr2Type.RgbColorModelHex.Val!.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
            // Applies the same RRGGBB-to-packed reordering as wf, with alpha forced to 0xFF.
            return (((byte)r | 0xFFFFFF00u) << 8 | (byte)((ushort)(r & 0xFFFF) >> 8)) << 8 | (byte)(r >> 16);
        }
        else if (Clr2Type.RgbColorModelPercentage is not null)
        {
            return GetPercentageColor(Clr2Type.RgbColorModelPercentage);
        }
        else if (Clr2Type.SystemColor is not null)
        {
            uint dwClr;
            uint r;
            // A system colour uses its stored LastColor hex text. The text is parsed three times
            // and reordered byte by byte with alpha 0xFF, so "FF8000" gives 0xFF0080FF. A missing
            // LastColor attribute makes the InnerText access throw.
            dwClr = ((byte)int.Parse(Clr2Type.SystemColor.LastColor!.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier) | 0xFFFFFF00u) << 8;
            r = ((byte)((ushort)int.Parse(Clr2Type.SystemColor.LastColor.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier) >> 8) | dwClr) << 8;
            return (byte)(int.Parse(Clr2Type.SystemColor.LastColor.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier) >> 16) | r;
        }
        else
        {
            return (uint)0xFF000000L;
        }
    }

    /// <summary>
    /// Resets Matrix to identity and, when the shape has a non-zero rotation, writes a 2D rotation
    /// about the shape's centre: elements 0 to 2 produce x' and elements 3 to 5 produce y'. Matrix
    /// must point at nine writable doubles because wu fills all nine. Any earlier contents, such as
    /// a flip from wt, are overwritten.
    /// </summary>
    internal static unsafe void ws(XlsxWindows._MYSHAPE* pMyShape, double* Matrix)
    {
        wu(Matrix);
        double c, s, t, CoeffX, CoeffY;
        float rot;
        // CoeffX and CoeffY form the centre of the shape's box; for example, X 10, Y 20, width 100
        // and height 50 give (60, 45).
        CoeffX = 0.5d * pMyShape->WidthDb + pMyShape->XDb;
        CoeffY = 0.5d * pMyShape->HeightDb + pMyShape->YDb;
        rot = pMyShape->RotationSng;
        if (rot != 0.0F)
        {
            // Degrees are converted to radians with 3.142857 standing for pi, and the angle passes
            // through float before Cos and Sin.
            t = (float)(rot * 3.142857d / 180d);
            c = Math.Cos(t);
            // Because wu has just set the identity, these lines give [0] = cos, [1] = −sin, [3] =
            // sin and [4] = cos. The translations (1 − cos)·cx + sin·cy and (1 − cos)·cy − sin·cx
            // keep the centre fixed, so x' = cx + cos(x − cx) − sin(y − cy).
            Matrix[0] = c * Matrix[0];
            s = Math.Sin(t);
            Matrix[1] = Matrix[1] - s;
            // t is reused here to hold 1 − cos for the translation terms.
            t = 1.0d - c;
            Matrix[2] = t * CoeffX + s * CoeffY + Matrix[2];
            Matrix[3] = Matrix[3] + s;
            Matrix[4] = Matrix[4] * c;
            Matrix[5] = t * CoeffY - s * CoeffX + Matrix[5];
        }
    }

    /// <summary>
    /// Resets Matrix to identity and mirrors about the shape's centre. A non-zero FlipHor negates
    /// the y scale and adds 2·cy, giving y' = 2·cy − y; a non-zero FlipVert negates the x scale and
    /// adds 2·cx, giving x' = 2·cx − x. With both set, the two mirrors together make a half-turn
    /// about the centre.
    /// </summary>
    internal static unsafe void wt(XlsxWindows._MYSHAPE* pMyShape, double* Matrix)
    {
        wu(Matrix);
        double CoeffX;
        double CoeffY;
        CoeffX = 0.5d * pMyShape->WidthDb + pMyShape->XDb;
        if (pMyShape->FlipHor != 0)
        {
            // Example: Y 20 and height 50 give a centre of 45, so the offset is 90 and y = 30 maps
            // to 60.
            CoeffY = (0.5d * pMyShape->HeightDb + pMyShape->YDb) * 2d;
            Matrix[4] = Matrix[4] * -1d;
            Matrix[5] = Matrix[5] + CoeffY;
        }

        if (pMyShape->FlipVert != 0)
        {
            Matrix[0] = Matrix[0] * -1d;
            Matrix[2] = CoeffX * 2d + Matrix[2];
        }
    }

    /// <summary>
    /// Writes a 3×3 identity in row-major order into nine consecutive doubles; ws and wt call it
    /// first so their fixed-index writes start from a known state.
    /// </summary>
    internal static unsafe void wu(double* matrix)
    {
        *matrix = 1.0d;
        matrix[1] = 0.0d;
        matrix[2] = 0.0d;
        matrix[3] = 0.0d;
        matrix[4] = 1.0d;
        matrix[5] = 0.0d;
        matrix[6] = 0.0d;
        matrix[7] = 0.0d;
        matrix[8] = 1.0d;
    }

    /// <summary>
    /// Applies a picture's blip effects to a bitmap in a fixed order: luminance first, then
    /// greyscale, then bilevel. A negative status from either of the first two steps is returned at
    /// once, while the bilevel status is returned as it is. With no effects present the method
    /// returns 1.
    /// </summary>
    internal static unsafe int wx(DocumentFormat.OpenXml.Drawing.Spreadsheet.Picture Pict, _BITMAPHANDLE* pBitmap)
    {
        int Sts;
        DocumentFormat.OpenXml.Drawing.LuminanceEffect LumEff;
        int Chk;
        int Bri2 = 0;
        int Con2 = 0;
        Sts = 1;
        Chk = 0;
        LumEff = Pict.BlipFill.Blip.GetFirstChild<DocumentFormat.OpenXml.Drawing.LuminanceEffect>();
        if (LumEff is not null)
        {
            if (LumEff.Brightness is not null)
            {
                // Maps DrawingML's −100000 to 100000 range onto −1000 to 1000 in integer
                // arithmetic: 50000 gives (150000 × 2000) / 200000 − 1000 = 500, and 0 gives 0.
                Bri2 = (DocumentFormat.OpenXml.Int32Value.ToInt32(LumEff.Brightness) + 100000) * 2000 / 200000 - 1000;
                Chk = 1;
            }

            if (LumEff.Contrast is not null)
            {
                Con2 = (DocumentFormat.OpenXml.Int32Value.ToInt32(LumEff.Contrast) + 100000) * 2000 / 200000 - 1000;
                Chk = 1;
            }

            // One call applies both values, and an absent attribute contributes 0.
            if (Chk != 0)
            {
                Sts = L_ContBrightIntBitmap(pBitmap, Con2, Bri2, 0, 0u);
                if (Sts < 0)
                {
                    return Sts;
                }
            }
        }

        DocumentFormat.OpenXml.Drawing.Grayscale Gray = Pict.BlipFill.Blip.GetFirstChild<DocumentFormat.OpenXml.Drawing.Grayscale>();
        DocumentFormat.OpenXml.Drawing.BiLevel BiLev = Pict.BlipFill.Blip.GetFirstChild<DocumentFormat.OpenXml.Drawing.BiLevel>();
        if (Gray is not null)
        {
            Sts = L_GrayScaleBitmap(pBitmap, 8);
            if (Sts < 0)
            {
                return Sts;
            }
        }

        // L_IntFlushStartupBuffers is called only when a BiLevel element exists. The binary step
        // runs only if that call returns 0; otherwise it is skipped and the earlier status stands.
        if (BiLev is not null && L_IntFlushStartupBuffers(0u) == 0)
        {
            Sts = L_AutoBinaryBitmap(pBitmap, 0u);
        }

        return Sts;
    }

    /// <summary>
    /// Handles only formula text of the form "val n": the text is split on single spaces and the
    /// second token is parsed with the workbook culture, so "val 5400" returns 5400. Any other
    /// first token returns −1, and a bare "val" makes the index access throw. The shape pointer is
    /// not read.
    /// </summary>
    internal static unsafe int wy(XlsxWindows.Xlsx Xlsx, XlsxWindows._MYSHAPE* pMyShape, string FormulaString)
    {
        string[] FormStrArr;
        FormStrArr = FormulaString.Split(' ');
        if (FormStrArr[0] == "val")
        {
            return Convert.ToInt32(FormStrArr[1], Xlsx.culture);
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Clips Sub to Global in place by taking the larger top and left and the smaller right and
    /// bottom. Example: Global (top 0, left 0, right 100, bottom 100) and Sub (top 20, left −10,
    /// right 50, bottom 150) leave Sub as (20, 0, 50, 100). Disjoint rectangles are not detected
    /// and leave right below left or bottom above top.
    /// </summary>
    internal static unsafe void xi(XlsxWindows._CLIPRECTD* Global, XlsxWindows._CLIPRECTD* Sub)
    {
        double GlobTop, GlobLeft, GlobRight, GlobBottom, SubTop, SubLeft, SubRight, SubBottom;
        double ChkUp;
        GlobTop = Global->TopDb;
        SubTop = Sub->TopDb;
        if (GlobTop > SubTop)
        {
            ChkUp = GlobTop;
        }
        else
        {
            ChkUp = SubTop;
        }

        Sub->TopDb = ChkUp;
        GlobLeft = Global->LeftDb;
        SubLeft = Sub->LeftDb;
        if (GlobLeft > SubLeft)
        {
            ChkUp = GlobLeft;
        }
        else
        {
            ChkUp = SubLeft;
        }

        Sub->LeftDb = ChkUp;
        GlobRight = Global->RightDb;
        SubRight = Sub->RightDb;
        if (GlobRight < SubRight)
        {
            ChkUp = GlobRight;
        }
        else
        {
            ChkUp = SubRight;
        }

        Sub->RightDb = ChkUp;
        GlobBottom = Global->BottomDb;
        SubBottom = Sub->BottomDb;
        if (GlobBottom < SubBottom)
        {
            ChkUp = GlobBottom;
        }
        else
        {
            ChkUp = SubBottom;
        }

        Sub->BottomDb = ChkUp;
    }

    /// <summary>
    /// Always throws; both the primary and the nested exception are attached to the thrown
    /// ModuleLoadExceptionHandlerException.
    /// </summary>
    internal static void xj(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Always throws ModuleLoadException with the given message; the overload below also attaches
    /// an inner exception.
    /// </summary>
    internal static void xk(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void xk(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Passes handler to ModuleUninitializer.AddHandler and does nothing else.
    /// </summary>
    internal static void xl(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Rebuilds a System.Guid from a native 16-byte GUID: a uint at offset 0, ushorts at offsets 4
    /// and 6, then eight single bytes at offsets 8 to 15, read in host byte order.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe System.Guid xm(_GUID* guid)
    {
        return new System.Guid(*(uint*)guid, *(ushort*)((byte*)guid + 4L), *(ushort*)((byte*)guid + 6L), *((byte*)guid + 8L), *((byte*)guid + 9L), *((byte*)guid + 10L), *((byte*)guid + 11L), *((byte*)guid + 12L), *((byte*)guid + 13L), *((byte*)guid + 14L), *((byte*)guid + 15L));
    }

    /// <summary>
    /// Ignores cookie and always returns 0; the KeepAlive call on a constant does not change the
    /// result.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int xp(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Returns true when yc() holds and ku is false, or when yd() holds, la is false and the native
    /// startup state is still uninitialized; otherwise it returns false.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xs()
    {
        bool returnValue;
        if ((yc() && ku == false) || (yd() && la == false && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
            returnValue = true;
        else
            returnValue = false;

        return returnValue;
    }

    /// <summary>
    /// Returns ks unchanged, marshalled as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xt()
    {
        return ks;
    }

    /// <summary>
    /// xv through xz each reset one field to 0, false or Progress.NotStarted; none of them reads
    /// any state, so they can run in any order.
    /// </summary>
    internal static void xv()
    {
        kw = 0;
    }

    internal static void xw()
    {
        kn = 0;
    }

    internal static void xx()
    {
        ky = false;
    }

    internal static void xy()
    {
        kz = Progress.NotStarted;
    }

    internal static void xz()
    {
        kp = Progress.NotStarted;
    }
}
