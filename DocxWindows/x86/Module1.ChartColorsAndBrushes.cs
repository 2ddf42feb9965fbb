/*
 * Converts colours between packed RGB and HSL, lightens and darkens packed colours, and turns Open
 * XML fill elements into the native LOGBRUSH form used to draw chart parts. Colours are packed as
 * 0xAABBGGRR, with red in the low byte and blue in bits 16-23, and most builders put 0xFF in the
 * top byte. FillShapeBrush picks a solid or gradient fill from a shape's properties and hands it
 * to FillSolidBrush or FillGradientBrush; both resolve the colour through the same HSL, preset,
 * hex, percentage, scheme and system branches. The rest of the file places pie slice points on an
 * ellipse, resets chart and series records, searches NUL-terminated UTF-16 strings, and keeps a
 * buffer's size in step with L_ManageMemory.
 */
using System;
using System.Xml.Serialization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Resources;
using System.Globalization;

// Open XML SDK
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using Open = DocumentFormat.OpenXml.Drawing;

using static ChartsWindows;
using static BrabeRio.Structures;

internal partial class Module1
{
    /// <summary>
    /// Reports dwSize bytes as freed to L_ManageMemory only when dwX marks the buffer as counted
    /// there and the size is non-zero. The struct's fields are left unchanged, so calling this
    /// twice reports the same size twice.
    /// </summary>
    internal static unsafe void FreeBuffer(CManageBufferSize* pChartData)
    {
        if (pChartData->dwX != 0)
        {
            UInt64 uMemSize = pChartData->dwSize;

            if (uMemSize != 0)
            {
                Module1.L_ManageMemory(L_MEMORY_COMMAND.L_MEM_FREE, uMemSize, null);
            }
        }
    }

    /// <summary>
    /// Changes dwSize and returns 1 when it succeeds; on a failed grow it returns L_ManageMemory's
    /// result and leaves dwSize as it was. A buffer with dwX clear grows for free up to dwMaxSize.
    /// Once it grows past that, the whole new size is reported, dwX is set to 1, and every later
    /// change reports only the difference.
    /// </summary>
    internal static unsafe Int32 ResizeBuffer(CManageBufferSize* pChartData, UInt64 uSize)
    {
        if (uSize == pChartData->dwSize)
        {
            return 1;
        }
        // Shrinking always succeeds. Example: with dwX set, going from 100 to 60 reports 40 as
        // freed and sets dwSize to 60.
        if (uSize < pChartData->dwSize)
        {
            if (pChartData->dwX != 0)
            {
                Module1.L_ManageMemory(L_MEMORY_COMMAND.L_MEM_FREE, pChartData->dwSize - uSize, null);
            }
            pChartData->dwSize = uSize;
            return 1;
        }
        // A counted buffer reports only the extra amount, so 60 to 100 asks L_ManageMemory to add
        // 40. dwSize is updated only when that call returns 1.
        if (pChartData->dwX != 0)
        {
            Int32 lRetVal = Module1.L_ManageMemory(L_MEMORY_COMMAND.L_MEM_ADD, uSize - pChartData->dwSize, null);
            if (lRetVal == 1)
            {
                pChartData->dwSize = uSize;
            }

            return lRetVal;
        }

        // While dwX is clear, a size within dwMaxSize needs no accounting.
        if (uSize <= pChartData->dwMaxSize)
        {
            pChartData->dwSize = uSize;
            return 1;
        }

        // The full uSize is reported here, not uSize minus dwSize, because nothing was counted for
        // this buffer until now.
        Int32 lResult = Module1.L_ManageMemory(L_MEMORY_COMMAND.L_MEM_ADD, uSize, null);
        if (lResult == 1)
        {
            pChartData->dwX = 1;
            pChartData->dwSize = uSize;
        }
        return lResult;
    }

    /// <summary>
    /// Splits a packed colour into hue, saturation and lightness, each in 0..1, with the hue in
    /// sixths of a turn divided by 6. Black returns all zeros. Example: 0x0080FF gives R 1, G about
    /// 0.502 and B 0, so L is 0.5, S is 1 and H is about 0.0837, roughly 30 degrees.
    /// </summary>
    internal static unsafe void RgbToHsl(uint rgb, [In, Out] double* H, [In, Out] double* S, [In, Out] double* L)
    {
        *H = 0;
        *S = 0;
        *L = 0;

        // Red is read from the low byte and blue from bits 16-23, the layout the packing code in
        // this file writes.
        double R = ((double)(byte)(rgb) / 255);
        double G = ((double)(byte)((ushort)(rgb) >> 8) / 255);
        double B = ((double)(byte)(rgb >> 16) / 255);

        double Max = (R > G ? R : G) > B ? ((R > G ? R : G)) : B;
        double Min = (R < G ? R : G) < B ? ((R < G ? R : G)) : B;
        double f = Max + Min;
        *L = (f * 0.5);
        // Lightness 0 can only be black, and it would make the saturation denominator Max + Min
        // zero, so it stops here.
        if (*L > 0)
        {
            double Delta = Max - Min;
            *S = Delta;
            // Grey has Delta 0: saturation stays 0 and hue stays 0, which also avoids dividing by
            // Delta below.
            if (Delta > 0)
            {
                double denominator;
                // Saturation is Delta over Max + Min for dark colours and over 2 - Max - Min for
                // light ones, so a fully saturated colour gets 1 on either side of 0.5.
                if (*L <= 0.5)
                {
                    denominator = (Max + Min);
                }
                else
                {
                    denominator = 2 - Max - Min;
                }

                *S = (Delta / denominator);

                double q = (Max - R) / Delta;
                double r = (Max - G) / Delta;
                double s = (Max - B) / Delta;

                // Picks the sextant from which channel is largest and which is smallest, then adds
                // how far the middle channel has moved. Example: R max and B min with G at half
                // gives 1 - 0.5 = 0.5 sixths.
                if (R == Max)
                {
                    if (G == Min)
                    {
                        *H = 5 + s;
                    }
                    else
                    {
                        *H = 1 - r;
                    }
                }
                else if (G == Max)
                {
                    if (B == Min)
                    {
                        *H = q + 1;
                    }
                    else
                    {
                        *H = 3 - s;
                    }
                }
                else
                {
                    if (R == Min)
                    {
                        *H = r + 3;
                    }
                    else
                    {
                        *H = 5 - q;
                    }
                }

                *H = *H / 6;
            }
        }

    }

    /// <summary>
    /// Rebuilds a packed 0xFFBBGGRR colour from H, S and L in 0..1. H is scaled to 0..6, and its
    /// whole part picks which channel is at the upper level, which is at the lower level and which
    /// is ramping between them.
    /// </summary>
    internal static UInt32 HslToRgb(double H, double S, double L, double A)
    {
        double upper;
        // upper is the brightest channel level and lower = 2L - upper is the dimmest, so their
        // average is L. With S 0 both equal L and the colour is grey.
        if (L <= 0.5)
            upper = ((S + 1) * L);
        else
            upper = (S + L) - (S * L);

        double lower;
        double rr, gg, bb;
        rr = L;
        gg = L;
        bb = L;

        if (upper > 0)
        {
            lower = L + L - upper;
            H = (H * 6);

            int sextant = (int)H;
            // (upper - lower) / upper * upper reduces to (upper - lower) times the fraction of H
            // within its sextant. mid1 rises from lower and mid2 falls from upper by that amount.
            double vsf = (upper - lower) / upper;
            vsf = upper * vsf * (H - sextant);
            double mid1 = lower + vsf;
            double mid2 = upper - vsf;

            // Example: H 0.0837, S 1, L 0.5 gives upper 1, lower 0 and scaled H 0.502, so sextant
            // 0 sets red 1, green 0.502 and blue 0. Any scaled H outside 0 to just under 6 matches
            // no case, and all three channels stay at L.
            switch (sextant)
            {
                case 0:
                    rr = upper;
                    gg = mid1;
                    bb = lower;
                    break;
                case 1:
                    rr = mid2;
                    gg = upper;
                    bb = lower;
                    break;
                case 2:
                    rr = lower;
                    gg = upper;
                    bb = mid1;
                    break;
                case 3:
                    rr = lower;
                    gg = mid2;
                    bb = upper;
                    break;
                case 4:
                    rr = mid1;
                    gg = lower;
                    bb = upper;
                    break;
                case 5:
                    rr = upper;
                    gg = lower;
                    bb = mid2;
                    break;
                default: break;
            }
        }

        // Packs blue, then green, then red, shifting left 8 each time, with 0xFFFFFF00 in the
        // first step so the top byte ends up 0xFF. The example above becomes 0xFF0080FF, since
        // each channel times 255 is truncated.
        uint tvar1 = (uint)(bb * 255) & 0xff;
        uint tvar2 = ((uint)((byte)(tvar1)) | 0xffffff00);
        tvar2 = (uint)tvar2 << 8;
        tvar1 = (uint)(gg * 255) & 0xff;
        tvar1 = (uint)((uint)(byte)(tvar1) | tvar2);
        tvar1 = (uint)tvar1 << 8;
        tvar2 = (uint)(rr * 255) & 0xff;
        return ((UInt32)(tvar2 | tvar1));
    }

    /// <summary>
    /// Returns 1 when the magnitude has no fractional part. NaN fails the equality test and gives
    /// 0.
    /// </summary>
    internal static int IsWholeNumber(double value)
    {
        return Math.Abs(value) == Math.Floor(Math.Abs(value)) ? 1 : 0;
    }

    /// <summary>
    /// Moves each channel toward 255 by its remaining distance times dGradVal / 255, capped at 255.
    /// The result has 0xFF in the top byte. Example: a channel of 100 with dGradVal 51 gains 155 /
    /// 255 × 51 = 31 and becomes 131.
    /// </summary>
    internal static UInt32 LightenColor(UInt32 crBase, Double dGradVal)
    {
        int nVariant1;
        int nVariant2;
        int nVariant3;
        nVariant1 = (byte)crBase;
        nVariant2 = (byte)((UInt32)((UInt16)(crBase) >> 8));
        nVariant3 = (byte)(crBase >> 16);
        double dVariant1;
        double dVariant2;
        double dVariant3;

        dVariant1 = ((255 - nVariant1) / 255.0);
        dVariant2 = ((255 - nVariant2) / 255.0);
        dVariant3 = ((255 - nVariant3) / 255.0);
        dVariant1 = ((dVariant1 * dGradVal) + nVariant1);
        // The cap keeps dGradVal values above 255 from carrying past 255. The cast truncates, so
        // partial steps round down.
        nVariant1 = (dVariant1 < 255) ? (int)dVariant1 : 255;
        dVariant3 = ((dVariant3 * dGradVal) + nVariant3);
        nVariant3 = (dVariant3 < 255) ? (int)dVariant3 : 255;
        dVariant2 = ((dVariant2 * dGradVal) + nVariant2);
        nVariant2 = (dVariant2 < 255) ? (int)dVariant2 : 255;
        // Same packing as HslToRgb: blue in bits 16-23, red in the low byte, 0xFF on top.
        return ((UInt32)((((byte)(nVariant3) | 0xffffff00) << 8 | (byte)(nVariant2)) << 8 | (byte)(nVariant1)));
    }

    /// <summary>
    /// Lowers each channel by its own value times dGradVal / 255, clamped at 0, so dGradVal 255
    /// gives black. Example: a channel of 200 with dGradVal 51 loses 40 and becomes 160.
    /// </summary>
    internal static UInt32 DarkenColor(UInt32 crBase, Double dGradVal)
    {
        byte KR, KG, KB;
        KR = (byte)crBase;
        KG = (byte)((UInt32)((UInt16)(crBase) >> 8));
        KB = (byte)(crBase >> 16);

        double dVariant1;
        double dVariant2;
        double dVariant3;
        double dVariant4;
        double dVariant5;
        double dVariant6;


        dVariant4 = (UInt32)KR;
        dVariant1 = (dVariant4 / 255);

        dVariant5 = (UInt32)KG;
        dVariant2 = (dVariant5 / 255);

        dVariant6 = (UInt32)KB;
        dVariant3 = (dVariant6 / 255);

        double dRed = (dVariant4 - (dVariant1 * dGradVal));
        byte bR;
        // The clamp keeps dGradVal above 255 from driving a channel negative before the byte cast.
        if (dRed > 0)
            bR = (byte)dRed;
        else
            bR = 0;

        double dBlue = (dVariant6 - (dVariant3 * dGradVal));
        byte bB;
        if (dBlue > 0)
            bB = (byte)dBlue;
        else
            bB = 0;

        double dGreen = (dVariant5 - (dVariant2 * dGradVal));
        byte bG;
        if (dGreen > 0)
            bG = (byte)dGreen;
        else
            bG = 0;

        return (uint)((((byte)(bB) | 0xffffff00) << 8 | (byte)(bG)) << 8 | (byte)(bR));
    }

    /// <summary>
    /// Works out one edge point per pie section on the ellipse that fills the chart rectangle, and
    /// stores it in the section's X and Y. Does nothing for a null chart.
    /// </summary>
    internal static unsafe void CalculatePieSectionPositions(ChartsWindows._PIE3DCHART* pPieChart)
    {
        if (pPieChart != null)
        {
            double sa = pPieChart->dFirstSliceAngle;
            double w = pPieChart->nChartRectW;
            double h = pPieChart->nChartRectH;

            double x, y, a;

            for (int i = 0; i < pPieChart->nSectionsNumber; i++)
            {
                // vPieParts.pData is read as an array of nSectionsNumber _PIE3DSECTION records.
                ChartsWindows._PIE3DSECTION* ps = &((ChartsWindows._PIE3DSECTION*)pPieChart->vPieParts.pData)[i];

                // The angle is a running sum: each section adds its dStart to the previous
                // section's angle, starting from dFirstSliceAngle. Example: a first angle of 90
                // with dStart values 0 and 90 gives 90 and 180 degrees.
                a = (sa + ps->dStart);
                double temp = (a * 3.14159265 / 180);

                double temp2 = (w * 0.5);
                // The ellipse's centre lies half the width past dXCenter and half the height past
                // dYCenter, and its radii are half the width and half the height. Angle 0 gives
                // the right-most point.
                x = (Math.Cos(temp) * (temp2)) + ((temp2) + pPieChart->dXCenter);


                double temp3 = (h * 0.5);
                y = (Math.Sin(temp) * (temp3)) + (pPieChart->dYCenter + (temp3));


                ps->X = x;
                ps->Y = y;

                // Carries the angle forward so the next section's dStart is added to it.
                sa = a;
            }
        }
    }

    /// <summary>
    /// Zeroes the counts, data types, X range, levels and flags of the record and returns the same
    /// pointer so the call can be chained. Fields not listed keep what they held.
    /// </summary>
    internal static unsafe ChartsWindows.ChartData* InitChartData(ChartsWindows.ChartData* ppv)
    {
        ppv->nSeriesCount = 0;
        ppv->nPointsCount = 0;
        ppv->nXDataType = 0;
        ppv->nYDataType = 0;
        ppv->dXMaxValue = 0.0f;
        ppv->dXMinValue = 0.0f;
        ppv->nIsSecondAxis = 0;
        ppv->nXLevels = 0;
        ppv->nYLevels = 0;
        ppv->nFlags = 0;

        return ppv;
    }

    /// <summary>
    /// Sets series defaults: marker type and point count 1, every other listed field 0. Fields not
    /// listed are untouched. Returns the same pointer.
    /// </summary>
    internal static unsafe ChartsWindows.SeriesData* InitSeriesData(ChartsWindows.SeriesData* ppv)
    {
        ppv->nYDataType = 0;
        ppv->nDrawAs = 0;
        ppv->nShowLine = 0;
        ppv->nShowMarkers = 0;
        ppv->nHavePieShadow = 0;
        ppv->nMarkerType = 1;
        ppv->nPointsNumber = 1;
        ppv->nFillPattern = 0;
        ppv->dMarkerWidth = 0;
        ppv->dMarkerHeight = 0;
        ppv->dPointLabelXMargin = 0;
        ppv->dPointLabelYMargin = 0;

        return ppv;
    }

    internal static int IsNaN(double value)
    {
        return Module1._isnan(value);
    }

    /// <summary>
    /// The exact test comes first because two equal infinities subtract to NaN, and NaN fails the
    /// epsilon comparison.
    /// </summary>
    internal static int AreEqual(Double a, Double b, Double epsilon)
    {
        return (a == b || Math.Abs(a - b) < epsilon) ? 1 : 0;
    }

    /// <summary>
    /// Returns the first index at or after startIndex where c occurs in the NUL-terminated string,
    /// or -1. Example: "abcb", 'b', start 2 gives 3.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    internal unsafe static int IndexOfChar(char* str, [MarshalAs(UnmanagedType.U2)] char c, int startIndex)
    {
        if (str != null)
        {
            int i;
            int len;
            // Measures the length up to the terminator so the search never reads past it.
            for (len = 0; str[len] != '\0'; len++)
            { }
            // A null or empty string, a negative start, or a start at or beyond the length all
            // give -1.
            if ((len != 0) && (startIndex >= 0))
            {
                if (startIndex < len)
                {
                    for (i = startIndex; i < len; i++)
                    {
                        if (str[i] == c)
                        {
                            return i;
                        }
                    }
                }
                return -1;
            }
        }
        return -1;
    }

    /// <summary>
    /// Searches backward from endIndex down to startIndex, both inclusive, and returns the last
    /// match or -1. Example: "abcb", 'b', 0, 2 gives 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    internal unsafe static int LastIndexOfChar(char* str, [MarshalAs(UnmanagedType.U2)] char c, int startIndex, int endIndex)
    {
        if (str != null)
        {

            int i;
            int len;
            for (len = 0; str[len] != '\0'; len++)
            { }
            // Both bounds must be non-negative, in order and inside the string, or the result is
            // -1.
            if (((len != 0) && (startIndex >= 0)) && ((endIndex >= 0) && (startIndex <= endIndex)))
            {
                if ((startIndex < len) && (endIndex < len))
                {
                    int tempEnd = len - 1;
                    if (tempEnd >= endIndex)
                        tempEnd = endIndex;


                    for (i = tempEnd; i >= startIndex; i--)
                    {
                        if (str[i] == c)
                        {
                            return i;
                        }
                    }
                }
                return -1;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns 1 for a null pointer or a string whose first character is the terminator, otherwise
    /// 0.
    /// </summary>
    internal static unsafe int IsNullOrEmpty(char* pStr)
    {
        char* pTemp;
        if (pStr == null)
        {
            return 1;
        }
        for (pTemp = pStr; *pTemp != '\0'; pTemp++)
        {
        }
        return (pTemp == pStr) ? 1 : 0;
    }

    /// <summary>
    /// Does nothing when the source is null or empty or the destination is null.
    /// </summary>
    internal static unsafe void CopyString(char* pszDest, int nDstLen, string StrSource)
    {
        if (String.IsNullOrEmpty(StrSource) == false)
        {
            if (pszDest != null)
            {
                // Makes an unmanaged NUL-terminated UTF-16 copy of the managed string and passes
                // it to lw with nDstLen as the size.
                IntPtr intPtr = Marshal.StringToHGlobalUni(StrSource);
                char* citern = (char*)intPtr.ToPointer();
                lw(pszDest, /* dwSize= */ (UInt32)(nDstLen), citern);

                System.IntPtr rem = new IntPtr(citern);
                // The temporary copy is freed as soon as lw returns, so nothing may hold on to
                // citern after the call.
                Marshal.FreeHGlobal(rem);
            }
        }
    }

    /// <summary>
    /// Same math and 0xFFBBGGRR packing as HslToRgb. Converting a byte with Convert.ToByte returns
    /// it unchanged, so the culture does not change the result.
    /// </summary>
    internal static UInt32 HslToRgbColor(double H, double S, double L, double A)
    {
        double upper;
        CultureInfo culture = new CultureInfo("en-US");
        if (L <= 0.5)
            upper = ((S + 1) * L);
        else
            upper = (S + L) - (S * L);

        double lower;
        double rr, gg, bb;
        rr = L;
        gg = L;
        bb = L;

        if (upper > 0)
        {
            lower = L + L - upper;
            H = (H * 6);

            int sextant = (int)H;
            double vsf = (upper - lower) / upper;
            vsf = upper * vsf * (H - sextant);
            double mid1 = lower + vsf;
            double mid2 = upper - vsf;

            switch (sextant)
            {
                case 0:
                    rr = upper;
                    gg = mid1;
                    bb = lower;
                    break;
                case 1:
                    rr = mid2;
                    gg = upper;
                    bb = lower;
                    break;
                case 2:
                    rr = lower;
                    gg = upper;
                    bb = mid1;
                    break;
                case 3:
                    rr = lower;
                    gg = mid2;
                    bb = upper;
                    break;
                case 4:
                    rr = mid1;
                    gg = lower;
                    bb = upper;
                    break;
                case 5:
                    rr = upper;
                    gg = lower;
                    bb = mid2;
                    break;
                default: break;
            }
        }

        uint tvar1 = ((uint)(bb * 255) & 0xff);
        uint tvar2 = (uint)(Convert.ToByte((byte)(tvar1), culture) | 0xffffff00);
        tvar2 = (uint)(tvar2 << 8);
        tvar1 = ((uint)(gg * 255) & 0xff);
        tvar1 = (uint)(Convert.ToByte((byte)(tvar1), culture) | tvar2);
        tvar1 = (uint)(tvar1 << 8);
        tvar2 = (uint)(rr * 255) & 0xff;
        return (uint)(Convert.ToByte((byte)(tvar2), culture) | tvar1);
    }

    /// <summary>
    /// Same conversion as RgbToHsl, except that it returns without writing anything when any output
    /// pointer is null.
    /// </summary>
    internal static unsafe void RgbToHslChecked(uint rgb, Double* pH, Double* pS, Double* pL)
    {
        if (pH != null)
        {
            if (pS != null)
            {
                if (pL != null)
                {
                    double R, G, B;


                    R = ((double)(byte)(rgb) / 255);
                    G = ((double)(byte)((ushort)(rgb) >> 8) / 255);
                    B = ((double)(byte)(rgb >> 16) / 255);

                    *pH = 0;
                    *pS = 0;
                    *pL = 0;

                    double Max = (R > G ? R : G) > B ? ((R > G ? R : G)) : B;
                    double Min = (R < G ? R : G) < B ? ((R < G ? R : G)) : B;
                    double f = Max + Min;
                    *pL = (f * 0.5);
                    if (*pL > 0)
                    {
                        double Delta = Max - Min;
                        *pS = Delta;
                        if (Delta > 0)
                        {
                            double denominator;
                            if (*pL <= 0.5)
                            {
                                denominator = (Max + Min);
                            }
                            else
                            {
                                denominator = 2 - Max - Min;
                            }

                            *pS = (Delta / denominator);

                            double q = (Max - R) / Delta;
                            double r = (Max - G) / Delta;
                            double s = (Max - B) / Delta;

                            if (R == Max)
                            {
                                if (G == Min)
                                {
                                    *pH = 5 + s;
                                }
                                else
                                {
                                    *pH = 1 - r;
                                }
                            }
                            else if (G == Max)
                            {
                                if (B == Min)
                                {
                                    *pH = q + 1;
                                }
                                else
                                {
                                    *pH = 3 - s;
                                }
                            }
                            else
                            {
                                if (R == Min)
                                {
                                    *pH = r + 3;
                                }
                                else
                                {
                                    *pH = 5 - q;
                                }
                            }

                            *pH = *pH / 6;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Method which calculate the color for given Color2Type by OpenXML SDK
    /// </summary>
    internal static UInt32 GetColor2TypeColor(Open.Color2Type Clr2Type)
    {
        // Turns a Color2Type into a packed colour by trying HSL, preset, hex RGB, percentage RGB
        // and system colour in that order. Anything else, including a missing value, becomes
        // 0xFF000000: black with a full top byte.
        UInt32 retColor, tmpVar2;
        byte tempResult;
        uint tVar11, tVar12;

        //Value of HSL (Hue-Saturation-Luminance) color space format
        if (Clr2Type.HslColor != null)
        {
            // Hue is read in 60000ths of a degree, so 21600000 is a full turn. Saturation and
            // lightness are read in 100000ths, so 100000 means 1.0.
            int H = (Clr2Type.HslColor.HueValue != null) ? Int32Value.ToInt32(Clr2Type.HslColor.HueValue) : 0;
            int S = (Clr2Type.HslColor.SatValue != null) ? Int32Value.ToInt32(Clr2Type.HslColor.SatValue) : 0;
            int L = (Clr2Type.HslColor.LumValue != null) ? Int32Value.ToInt32(Clr2Type.HslColor.LumValue) : 0;

            double A = 1;//percentage of alpha

            return HslToRgbColor(H / 21600000.0, S / 100000.0, L / 100000.0, A);
        } // Value of different preset color
        else if (Clr2Type.PresetColor != null)
        {
            return mt(Clr2Type.PresetColor);
        }
        // Value of RGB (Red-Green-Blue) color
        else if (Clr2Type.RgbColorModelHex != null)
        {
            //Check if value exist
            if (Clr2Type.RgbColorModelHex.Val != null)
            {
                if ((Clr2Type.RgbColorModelHex.Val.HasValue) && (Clr2Type.RgbColorModelHex.Val.InnerText != null))
                {
                    // The hex text is "RRGGBB" with red in bits 16-23. A value that is not valid
                    // hex throws from int.Parse out of this method.
                    tVar11 = (UInt32)int.Parse(Clr2Type.RgbColorModelHex.Val.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
                    tVar12 = (uint)(ushort)((ushort)(tVar11) >> 8);

                    // Swaps red and blue into the 0xFFBBGGRR layout. Example: "FF8000" becomes
                    // 0xFF0080FF.
                    retColor = (uint)((((byte)(tVar11) | 4294967040) << 8 | (byte)(tVar12)) << 8 | (byte)((int)tVar11 >> 16));
                }
                else
                {
                    retColor = 4278190080;
                }
            }
            else
            {
                retColor = 4278190080;
            }

            return retColor;
        }
        else if (Clr2Type.RgbColorModelPercentage != null)
        {
            return Module1.mu(Clr2Type.RgbColorModelPercentage);
        }
        else if (Clr2Type.SystemColor != null)
        {
            if (Clr2Type.SystemColor.LastColor != null)
            {
                // The system colour uses its last-known hex value, read in the same "RRGGBB" order
                // as the hex branch.
                tVar11 = (UInt32)int.Parse(Clr2Type.SystemColor.LastColor.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
                tVar12 = (UInt32)((ushort)(tVar11) >> 8) << 8;
                tempResult = (byte)tVar11;
                // The shifts reduce to the green byte alone. The return below then packs blue,
                // green and red as the hex branch does, so "123456" becomes 0xFF563412.
                tmpVar2 = (uint)((uint)((byte)((ushort)((tempResult) << 16) >> 8)) | (uint)(byte)((ushort)(tVar12) >> 8));

                return ((uint)((byte)(tmpVar2) | ((tempResult) | 0xffffff00) << 8) << 8 | (byte)(tVar11 >> 16) | (uint)((byte)(tVar12)));
            }
            else
            {
                return 4278190080;
            }
        }
        else
        {
            return 4278190080;
        }
    }

    /// <summary>
    /// Sets pMyBrush to a solid brush whose colour comes from the first colour child of the fill
    /// that is present. If none of the checked children is present, only the style is written.
    /// </summary>
    internal static unsafe void FillSolidBrush(ChartsWindows.GeneralProperties chartStruct, Open.SolidFill SolidFilling, tagLOGBRUSH* pMyBrush)
    {
        if ((chartStruct != null) && (SolidFilling != null) && (pMyBrush != null))
        {
            int SystemColorValue;
            Open.Alpha alpha;
            uint rgbColorModelHex = 0;


            pMyBrush->lbStyle = 0; // BS_SOLID
            // Value of HSL (Hue-Saturation-Luminance) color space format
            if (SolidFilling.HslColor != null)
            {
                int H = (SolidFilling.HslColor.HueValue != null) ? Int32Value.ToInt32(SolidFilling.HslColor.HueValue) : 0;
                int S = (SolidFilling.HslColor.SatValue != null) ? Int32Value.ToInt32(SolidFilling.HslColor.SatValue) : 0;
                int L = (SolidFilling.HslColor.LumValue != null) ? Int32Value.ToInt32(SolidFilling.HslColor.LumValue) : 0;

                double A = 1;       //percentage of alpha

                pMyBrush->lbColor = (int)HslToRgbColor(H / 21600000.0, S / 100000.0, L / 100000.0, A);
            } // Value of different preset color
            else if (SolidFilling.PresetColor != null)
            {
                pMyBrush->lbColor = (int)mt(SolidFilling.PresetColor);
            } // Value of RGB (Red-Green-Blue) color
            else if (SolidFilling.RgbColorModelHex != null)
            {
                //Check if value exist
                if (SolidFilling.RgbColorModelHex.Val != null)
                {
                    if ((SolidFilling.RgbColorModelHex.Val.HasValue) && (SolidFilling.RgbColorModelHex.Val.InnerText != null))
                    {
                        // A missing hex value leaves 0, so the brush becomes black with the alpha
                        // below.
                        rgbColorModelHex = (uint)int.Parse(SolidFilling.RgbColorModelHex.Val.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
                    }
                }

                double PercentageValue = 1;
                alpha = SolidFilling.RgbColorModelHex.GetFirstChild<Open.Alpha>();
                if (alpha != null)
                {
                    if (alpha.Val != null)
                    {
                        if (alpha.Val.HasValue)
                        {
                            // Alpha is read in 100000ths. Example: 50000 gives 0.5, which becomes
                            // 127 in the top byte after truncating 127.5.
                            PercentageValue = (int)(alpha.Val) / (double)100000;
                        }
                    }

                }

                // Puts the alpha byte on top and swaps red and blue. Example: "FF8000" with alpha
                // 50000 becomes 0x7F0080FF; with no alpha the top byte is 0xFF.
                pMyBrush->lbColor = (int)((((((uint)(PercentageValue * 255) & 255) << 8 | (byte)(rgbColorModelHex)) << 8 | (byte)((ushort)(rgbColorModelHex) >> 8)) << 8 | (byte)(rgbColorModelHex >> 16)));
            }
            else if (SolidFilling.RgbColorModelPercentage != null)
            {
                pMyBrush->lbColor = (int)Module1.mu(SolidFilling.RgbColorModelPercentage);
            }
            else if (SolidFilling.SchemeColor != null)
            {
                // Scheme colours are resolved through mw with chartStruct, unlike the other
                // branches.
                pMyBrush->lbColor = (int)Module1.mw(chartStruct, SolidFilling.SchemeColor);
            } // Value of different Windows object colors
            else if (SolidFilling.SystemColor != null)
            {
                SystemColorValue = 0;
                // A parse failure is caught and leaves SystemColorValue at 0, which packs to
                // 0xFF000000.
                try
                {
                    if (SolidFilling.SystemColor.LastColor != null)
                        if (SolidFilling.SystemColor.LastColor.HasValue == true)
                            SystemColorValue = int.Parse(SolidFilling.SystemColor.LastColor.Value, System.Globalization.NumberStyles.AllowHexSpecifier, chartStruct.culture);

                }
                catch (Exception)
                {

                }

                // Reorders the parsed value as the hex branch does and sets the top byte, so
                // "123456" becomes 0xFF563412.
                pMyBrush->lbColor = (((byte)(SystemColorValue) | -256) << 8 | (byte)((ushort)SystemColorValue >> 8)) << 8 | (byte)(SystemColorValue >> 16);
            }
        }
    }

    /// <summary>
    /// Reduces a gradient to a solid brush in the colour of its first gradient stop, using the same
    /// colour branches as FillSolidBrush.
    /// </summary>
    internal static unsafe void FillGradientBrush(ChartsWindows.GeneralProperties chartStruct, Open.GradientFill GradFilling, tagLOGBRUSH* pMyBrush)
    {
        if (chartStruct != null && GradFilling != null && pMyBrush != null)
        {
            // Only the first stop is read. Later stops and the gradient's direction have no effect
            // on the brush.
            Open.GradientStop GradStop = GradFilling.GradientStopList.GetFirstChild<Open.GradientStop>();
            // Use the first gradient stop
            if (GradStop != null)
            {
                pMyBrush->lbStyle = 0;

                // HSL (Hue-Saturation-Luminance) color format
                if (GradStop.HslColor != null)
                {
                    // Same unit scaling as the HSL branch of GetColor2TypeColor.
                    pMyBrush->lbColor = (int)HslToRgbColor(Int32Value.ToInt32(GradStop.HslColor.HueValue) / 21600000.0,
                    Int32Value.ToInt32(GradStop.HslColor.SatValue) / 100000.0,
                    Int32Value.ToInt32(GradStop.HslColor.LumValue) / 100000.0, 1);
                } // Value from preset color-set in COLORREF format
                else if (GradStop.PresetColor != null)
                {
                    pMyBrush->lbColor = (int)mt(GradStop.PresetColor);
                } // Value of RGB (Red-Green-Blue) color
                else if ((GradStop.RgbColorModelHex != null) && (GradStop.RgbColorModelHex.Val != null) && GradStop.RgbColorModelHex.Val.HasValue && (GradStop.RgbColorModelHex.Val.InnerText != null))
                {
                    // Parse hexadecimal RGB value
                    uint gradHex = (uint)int.Parse(GradStop.RgbColorModelHex.Val.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
                    // Same red/blue swap as the hex branch of GetColor2TypeColor, with the top
                    // byte set to 0xFF.
                    pMyBrush->lbColor = (int)((((byte)(gradHex) | 0xffffff00) << 8 | (byte)((ushort)(gradHex) >> 8)) << 8 | (byte)(gradHex >> 16));
                }
                else if (GradStop.RgbColorModelPercentage != null)
                {
                    pMyBrush->lbColor = (int)Module1.mu(GradStop.RgbColorModelPercentage);
                }
                else if (GradStop.SchemeColor != null)
                {
                    pMyBrush->lbColor = (int)Module1.mw(chartStruct, GradStop.SchemeColor);
                }
                else if (GradStop.SystemColor != null)
                {
                    if ((GradStop.SystemColor.Val != null) && GradStop.SystemColor.Val.HasValue)
                    {
                        // The three GetSysColor calls supply bits 16-23, 8-15 and 0-7, which are
                        // packed back in the same positions under a 0xFF top byte. The byte order
                        // is not swapped.
                        UInt32 tvar1 = ((byte)(GetSysColor(Convert.ToInt32((GradStop.SystemColor.Val), chartStruct.culture)) >> 16) | 0xffffff00) << 8;
                        UInt32 tvar2 = ((byte)((UInt16)(GetSysColor(Convert.ToInt32(GradStop.SystemColor.Val, chartStruct.culture))) >> 8) | tvar1) << 8;
                        pMyBrush->lbColor = (int)((byte)GetSysColor(Convert.ToInt32(GradStop.SystemColor.Val, chartStruct.culture)) | tvar2);
                    }
                }
            }
            else
            {
                // No Gradient
                pMyBrush->lbStyle = 1;
            }
        }
    }

    /// <summary>
    /// Returns 1 after filling the brush, 0 when the shape has neither fill, and -13 when any
    /// argument is null.
    /// </summary>
    internal static unsafe Int32 FillShapeBrush(ChartsWindows.GeneralProperties chartStruct, Open.Charts.ChartShapeProperties chartSpProp, tagLOGBRUSH* pMyBrush)
    {
        if (chartStruct != null && chartSpProp != null && pMyBrush != null)
        {
            Open.SolidFill solidFill = chartSpProp.GetFirstChild<Open.SolidFill>();
            Open.GradientFill gradFill = chartSpProp.GetFirstChild<Open.GradientFill>();

            //check if has null value
            if (solidFill != null)
            {
                // A solid fill takes precedence, so a gradient next to it is ignored.
                FillSolidBrush(chartStruct, solidFill, pMyBrush);
                return 1;
            }
            else if (gradFill != null)
            {
                Module1.FillGradientBrush(chartStruct, gradFill, pMyBrush);
                return 1;
            }
            else
            {
                return 0;//No fill info.
            }
        }

        return -13;
    }

    /// <summary>
    /// Returns the named attribute boxed as a ValueType. Null is returned both for a null element
    /// or empty name and for a lookup that throws, so callers cannot tell the two apart.
    /// </summary>
    internal static ValueType GetAttributeValue(OpenXmlElement element, string attrName, string nameSpaceUri)
    {
        if (element != null && !String.IsNullOrEmpty(attrName))
        {
            //Check if element contaitn attribute value
            ValueType attrVal = null;
            try
            {
                attrVal = element.GetAttribute(attrName, nameSpaceUri);
            }
            catch (Exception)
            {

            }
            return attrVal;
        }
        return null;
    }

    /// <summary>
    /// Returns -13 only for a null element; in every other case it returns 1. Rotation is read only
    /// when the vertical text attribute is absent and upright text is not switched on. If it is not
    /// read, dRotAngle keeps its old value.
    /// </summary>
    internal static unsafe Int32 ReadBodyProperties(Open.BodyProperties bodyPrElement, ChartsWindows._BodyPr* bodyPr)
    {
        if (bodyPrElement == null)
        {
            return -13;
        }
        else
        {
            if (bodyPrElement.Vertical == null)
            {
                if (bodyPrElement.UpRight != null)
                {
                    if (bodyPrElement.UpRight.HasValue)
                    {
                        if (bodyPrElement.UpRight.Value == true)
                        {
                            return 1;
                        }
                    }
                }

                if (bodyPrElement.Rotation != null)
                {
                    if (bodyPrElement.Rotation.HasValue)
                    {
                        // Rotation is in 60000ths of a degree.
                        double temp = (bodyPrElement.Rotation.Value / 60000.0);
                        bodyPr->dRotAngle = (double)temp;
                        // Negative angles are moved up by one turn. Example: -5400000 gives -90,
                        // stored as 270. Angles below -360 stay negative.
                        if (temp < 0)
                            bodyPr->dRotAngle = temp + 360;
                    }
                }
            }

            return 1;
        }
    }

    /// <summary>
    /// Fills textProps from a chart text-properties element: body properties first, then the
    /// default run properties of the first paragraph. Returns -13 when txPr or generalProps is
    /// null, the first failing result otherwise, and 1 when there is nothing to read.
    /// </summary>
    internal static unsafe Int32 ReadTextProperties(Open.Charts.TextProperties txPr, ChartsWindows._TextProps* textProps, ChartsWindows.GeneralProperties generalProps)
    {
        if (txPr != null && generalProps != null)
        {
            Open.Paragraph paragraph;
            Open.DefaultRunProperties defRunProps;

            int returnResult = 1;
            Open.BodyProperties bodyPrElement = txPr.GetFirstChild<Open.BodyProperties>();
            if (bodyPrElement != null)
            {
                // The cast treats the start of *textProps as a _BodyPr, so the rotation lands in
                // the leading part of that struct.
                returnResult = (int)Module1.ReadBodyProperties(bodyPrElement, (ChartsWindows._BodyPr*)textProps);
                if (returnResult != 1)
                {
                    return returnResult;
                }
            }

            paragraph = txPr.GetFirstChild<Open.Paragraph>();

            if ((paragraph != null) && (paragraph.ParagraphProperties != null))
            {
                defRunProps = paragraph.ParagraphProperties.GetFirstChild<Open.DefaultRunProperties>();

                if (defRunProps != null)
                {
                    // The run properties are read through ne into the vRunProps field, and ne's
                    // result becomes the method's return value.
                    returnResult = (int)Module1.ne(defRunProps, &textProps->vRunProps, generalProps);
                }
            }

            return returnResult;

        }
        return -13;
    }
}
