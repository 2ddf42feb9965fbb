/*
 * Converts DrawingML color and text markup from chart parts into packed color values and native
 * chart structures, and supplies the numeric and wide-string helpers those conversions use. The
 * color paths shown here pack a color as one 32-bit value: red in the low byte, green in the next,
 * blue in the third and alpha in the top byte. AddAreaProp picks a solid or a gradient fill and
 * routes it through AddSolidFillProp or AddGradientFillProp, which write that packed value into a
 * brush struct. ParseTextProps fills a text-properties struct from body properties and then from
 * default run properties, which live at a fixed byte offset. An assembly-resolve handler loads the
 * Open XML SDK assembly from a native resource directory, and UpdateFullPiePoints places label
 * points around the ellipse of a full pie.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Reflection;
using System.IO;
using System.Globalization;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml;
using ChartsWindows;

internal partial class Module1
{
   /// <summary>
   /// Handles only requests whose name starts with "DocumentFormat.OpenXml" and returns null for
   /// every other request. It first looks for the DLL directly in the native binary resource
   /// directory, then tries a second path derived from it.
   /// </summary>
   internal static Assembly ResolveAssemblyDelegate(object sender, ResolveEventArgs args)
   {
      if(args.Name.StartsWith("DocumentFormat.OpenXml"))
      {
         unsafe
         {
            char* pInternalPath = L_IntGetResourceDirectory(L_LEADResourceDirectory.RESDIR_BIN);
            if(pInternalPath != null)
            {   
               string sDll = System.IO.Path.Combine(new string(pInternalPath), "DocumentFormat.OpenXml.dll");
               Assembly assembly = null;
               if(File.Exists(sDll))
                  assembly = Assembly.LoadFrom(sDll);
               else
               {
                  // The fallback path is lowercased so that the directory-segment replacement
                  // below matches regardless of case. If the segment is absent, the lowercased
                  // path is simply checked again.
                  sDll = sDll.ToLower();
                  if(sDll.Contains("leadtools.dll.native"))
                  {
                     sDll = sDll.Replace("leadtools.dll.native", "leadtools.openxml.dll.native");
                  }
                  if(File.Exists(sDll))
                     assembly = Assembly.LoadFrom(sDll);
               }
               
               // Returning null when neither file exists lets the runtime continue with its normal
               // load failure.
               if(assembly != null)
                  return assembly;
            }
         }
      }
      return null;
   }


   
   /// <summary>
   /// Writes hue, saturation and lightness, each in 0..1, through the three pointers, which must
   /// all be valid. Example: 0x0000FF00 (pure green) gives h = 1/3, s = 1, l = 0.5.
   /// </summary>
   internal static unsafe void RGBtoHSL(uint rgb, double* h, double* s, double* l)
   {
      double fX = 0.0, fY = 0.0, fZ = 0.0, tmpMax = 0.0, tmpMin = 0.0;

      // Dividing by 0x100 or 0x10000 acts as a right shift by 8 or 16 bits, and the byte cast
      // keeps the low 8 bits. Red is therefore the low byte and blue the third byte.
      double r = (byte)(rgb / 0x00000001) / 255.0;
      double g = (byte)(rgb / 0x00000100) / 255.0;
      double b = (byte)(rgb / 0x00010000) / 255.0;

      *h = 0.0;
      *s = 0.0;
      *l = 0.0;

      tmpMax = (r > g) ? r : g;
      tmpMax = (tmpMax > b) ? tmpMax : b;

      tmpMin = (r < g) ? r : g;
      tmpMin = (tmpMin < b) ? tmpMin : b;

      // fX first holds max+min; it is used for lightness and for the saturation denominator before
      // it is reused below.
      fX = tmpMin + tmpMax;

      *l = fX * 0.5;

      if(*l > 0.0)
      {
         // For gray input (delta 0), saturation is left at delta, which is 0, and hue stays 0.
         double delta = tmpMax - tmpMin;
         *s = delta;
         if(delta > 0.0)
         {
            *s = delta / ((*l <= 0.5) ? fX : (2 - tmpMax - tmpMin));
            fZ = (tmpMax - r) / delta;
            fY = (tmpMax - g) / delta;
            fX = (tmpMax - b) / delta;

            // The branches pick the hue sextant from which channel is max and which is min. Green
            // example: g is max and b is min, so h = 1 + fZ = 1 + 1 = 2, and after division by 6
            // this gives 1/3.
            if(r == tmpMax)
            {
               if(g == tmpMin)
                  *h = 5 + fX;
               else
                  *h = 1 - fY;
            }
            else if(g == tmpMax)
            {
               if(b == tmpMin)
                  *h = 1 + fZ;
               else
                  *h = 3 - fX;
            }
            else if(r == tmpMin)
               *h = 3 + fY;
            else
               *h = 5 - fZ;
            
            *h /= 6;
         }
      }
   }

   /// <summary>
   /// Inverse of RGBtoHSL: H, S and L are in 0..1, and the result is 0xFFBBGGRR. Example: H=1/3,
   /// S=1, L=0.5 gives v=1, m=0, sextant 2, sv=0, so r=0, g=1, b=0, which packs to 0xFF00FF00.
   /// </summary>
   internal static uint HSLtoRGB(double H, double S, double L, double A)
   {
	   double v, m, sv;

	   double r = L;
	   double g = L;
	   double b = L;

      // v is the largest channel value and m (2L - v) the smallest. When v is 0 (black), all
      // channels stay at L.
      v = (L <= 0.5) ? (L * (1 + S)) : (L + S - L * S);
      if(v > 0.0)
      {
         m = L + L - v;
         H = H * 6.0;
         int sextant = (int)H;
         // This reduces to (v - m) times the fractional position inside the sextant, which is the
         // ramp mid1 and mid2 climb or fall along.
         sv = (v - m) / v * v * (H - sextant);

         double mid1 = m + sv;
         double mid2 = v - sv;

         switch (sextant)
         {
         case 0:
            r = v;
            g = mid1;
            b = m;
            break;
         case 1:
            r = mid2;
            g = v;
            b = m;
            break;
         case 2:
            r = m;
            g = v;
            b = mid1;
            break;
         case 3:
            r = m;
            g = mid2;
            b = v;
            break;
         case 4:
            r = mid1;
            g = m;
            b = v;
            break;
         case 5:
            r = v;
            g = m;
            b = mid2;
            break;
         }
      }

      // Because & binds before |, this is ((b | 0xFFFFFF00) << 8 | g) << 8 | r, so the top byte is
      // always 0xFF.
      return (((uint)(255.0 * b) & 0xff | 0xffffff00) << 8 | (uint)(255.0 * g) & 0xff) << 8 | (uint)(255.0 * r) & 0xff;
   }

   /// <summary>
   /// Returns 1 when the value has no fractional part, ignoring sign, and 0 otherwise. NaN gives 0
   /// because NaN never compares equal.
   /// </summary>
   internal static int IsInteger(double value)
   {
      double absValue = (value < 0) ? value * -1.0 : value;
      return Math.Floor(absValue) == absValue ? 1 : 0;
   }

   /// <summary>
   /// Moves each channel toward 255 by (255 - c) / 255 * dGradVal and keeps each channel in its own
   /// byte position. Example: c = 55 with dGradVal = 100 gives 200/255*100 + 55 ≈ 133.4, which
   /// truncates to 133. dGradVal = 255 turns any channel white.
   /// </summary>
   internal static uint BrightenColorByValue(uint crBase, double dGradVal)
   {
      double g, r, b;
      byte rByte = (byte)(crBase & 0x000000FF);
      byte gByte = (byte)((crBase & 0x0000FF00) >> 8);
      byte bByte = (byte)((crBase & 0x00FF0000) >> 16);

      // Despite the local names, g1/gNew come from the low byte, r1/rNew from the third byte and
      // b1/b from the second byte.
      double g1 = ((0xFF - rByte) / 255.0 * dGradVal + rByte);
      g = g1;
      if (g1 >= 0xFF)
         g = 0xFF;
      byte gNew = (byte)((uint)g & 0x000000FF);

      double r1 = 1 * ((0xFF - bByte) / 255.0 * dGradVal + bByte);
      r = r1;
      if (r1 >= 0xFF)
         r = 0xFF;
      byte rNew = (byte)((uint)r & 0x000000FF);

      double b1 = ((0xFF - gByte) / 255.0 * dGradVal + gByte);
      b = b1;
      if (b1 >= 0xFF)
         b = 0xFF;
      // Packs 0xFF, the third-byte result, the second-byte result and the low-byte result, in that
      // order, into alpha, blue, green and red.
      return (((uint)rNew | 0xffffff00) << 8 | (uint)b & 0xff) << 8 | gNew;
   }
   
   /// <summary>
   /// Scales each channel by (1 - dGradVal / 255), floors it at 0 and keeps the byte positions,
   /// with alpha forced to 0xFF. Example: c = 200 with dGradVal = 51 gives 200 - 200*0.2 = 160.
   /// </summary>
   internal static uint DarkenColorByValue(uint crBase, double dGradVal)
   {
      double g, r, b;
      byte rByte = (byte)(crBase & 0x000000FF);
      byte gByte = (byte)((crBase & 0x0000FF00) >> 8);
      byte bByte = (byte)((crBase & 0x00FF0000) >> 16);

      double gRGB = gByte/255.0;
      double rRGB = bByte/255.0;
      double bRGB = rByte/255.0;

      // bRGB is the low byte divided by 255, so g1 = c - c/255*dGradVal for the low byte. The same
      // crossed naming holds for the other two channels.
      double g1 = rByte - (bRGB * dGradVal);
      g = (g1 > 0) ? g1 : 0;
      byte gNew = (byte)((uint)g & 0x000000FF);

      double r1 = bByte - (rRGB * dGradVal);
      r = (r1 > 0) ? r1 : 0;
      byte rNew = (byte)((uint)r & 0x000000FF);

      double b1 = gByte - (gRGB * dGradVal);
      b = (b1 > 0) ? b1 : 0;
      return (((uint)rNew | 0xffffff00) << 8 | (uint)b & 0xff) << 8 | gNew;
   }

   /// <summary>
   /// For each section, computes the label point on the ellipse inscribed in the chart window
   /// rectangle. It does nothing when the chart pointer is null.
   /// </summary>
   internal static unsafe void UpdateFullPiePoints(_PIE3DCHART* pPieChart)
   {
      int iSi;

      if(pPieChart != null)
      {
            double dStAngle = pPieChart->sExpandAngle;

            for(iSi = 0; iSi < pPieChart->iNumSec; iSi++)
            {
               // Sections are read as a contiguous array with a 72-byte stride starting at
               // pPieSecs.
               _PIE3DSECTION* pPieSec = (_PIE3DSECTION*)((byte*)pPieChart->pPieSecs + iSi*72);

               // The angle is accumulated before use, starting from sExpandAngle. Each section's
               // point therefore lies at the end edge of that section, not at its middle.
               dStAngle =  dStAngle + pPieSec->sSectorAngle;
               double dAngle = dStAngle * 3.14159265 / 180.0;
               double dHalfWidth = pPieChart->sWinWidth * 0.5;
               double dHalfHeight = pPieChart->sWinHeight * 0.5;

               // Example: at 0 degrees, x = left + width and y = top + height/2, which is the
               // right-hand middle of the rectangle. The y coordinate grows with the sine.
               pPieSec->pFullPieLabelPt.x = Math.Cos(dAngle)*dHalfWidth + dHalfWidth + pPieChart->sWinLeft;
               pPieSec->pFullPieLabelPt.y = Math.Sin(dAngle)*dHalfHeight + (dHalfHeight+pPieChart->sWinTop);
            }
      }
   }

   /// <summary>
   /// Clears the area and frame fields and returns the same pointer so the call can be used inline.
   /// </summary>
   internal static unsafe ChartData* InitChartData(ChartData *a)
	{
      a->tAreaFillProp = 0;
      a->lAreaColor= 0;
      a->lAreaColorAlpha = 0;
      a->dFillHue = 0;
      a->dFillLum = 0;
      a->tFramProp = 0;
      a->lFramColor=0;
      return a;
	}

   /// <summary>
   /// Clears the frame, style, marker and spacing fields of the series and returns the same
   /// pointer.
   /// </summary>
   internal static unsafe SeriesData* InitSeriesData(SeriesData *a)
	{
      a->tFramProp=0;
      a->lFramColor=0;
      a->tStyle=0;
      a->tRepeat=0;
      a->tMarkerType=0;
      a->lMarkerColor=0;
      a->iOrder=1;  // start from 1
      a->iMarker=1; // start from 1
      a->dMarkerPos = 0;
      a->dMarkerOverlap = 0;
      a->dExpansion = 0;
      a->dGapWidth = 0;

		return a;
	}

   internal static int _my_isnan(double value)
   {
      return _isnan(value);
   }

   /// <summary>
   /// Returns 1 for equal values or values within epsilon, otherwise 0. The explicit a == b test
   /// covers equal infinities, where the difference would be NaN and the tolerance test would fail.
   /// </summary>
   internal static int fp_isEqual(double a, double b, double epsilon)
   {
      if( (a == b) || ((Math.Abs((a) - (b))) < (epsilon)) )
      {
         return 1;
      }
      else
      {
         return 0;
      }
   }

   // String functions
   internal static unsafe int wcsIndexOf(char* str, char c, int startIndex)
   {
      // Finds the first occurrence of c at or after startIndex in a NUL-terminated string. It
      // returns -1 for null, not found, or a start outside 0..length-1.
      if(str != null)
      {
         unsafe
         {
            char* lStrPos = str;
            while(*lStrPos != '\0')
            {
               lStrPos++;
            }
            int strLen = (int)(lStrPos-str);
            // An empty string (length 0) fails this range check and returns -1. The terminating
            // NUL is never matched because the scan stops before it.
            if(startIndex >= 0 && startIndex < strLen)
            {
               for (int i = startIndex; i < strLen; i++)
                  if(str[i] == c)
                     return i;
               return -1;
            }
            else
               return -1;
         }
   	}
      else
         return -1;
   }

   /// <summary>
   /// Searches backward from endIndex down to startIndex. Both indexes must satisfy 0 &lt;= start
   /// &lt;= end &lt; length, otherwise -1 is returned. Example: in "a,b,c", searching for ',' with
   /// start 0 and end 4 returns 3.
   /// </summary>
   internal static unsafe int wcslastIndexOf(char* str, char c, int startIndex, int endIndex)
   {
      if(str != null)
      {
         unsafe
         {
            char* lStrPos = str;
            while(*lStrPos != '\0')
            {
               lStrPos++;
            }

            int strLen = (int)(lStrPos-str);
            if( (startIndex >= 0) && (endIndex >= 0) && (startIndex <= endIndex) )
            {
               if( (startIndex < strLen) && (endIndex < strLen) )
		         {
			         // Because endIndex < strLen has already been checked, the clamp always
			         // selects endIndex.
			         for (int i = (((strLen - 1) >= endIndex) ? endIndex : (strLen - 1)); i >= startIndex; --i)
                     if (str[i] == c)
				            return i;
                  return -1;
               }
               else
                  return -1;
            }
            else
               return -1;
         }
   	}
      else
         return -1;
	}

   /// <summary>
   /// Returns 1 for a null pointer or a string whose first character is NUL, otherwise 0.
   /// </summary>
   internal static unsafe int wcsIsNullOrEmpty(char *pStr)
   {
      if(pStr == null)
         return 1;
      else
      {
         unsafe
         {
            char* lStrPos = pStr;
            while(*lStrPos != '\0')
            {
               lStrPos++;
            }
            return (int)(lStrPos-pStr) == 0 ? 1 : 0;
         }
      }
   }
   
   /// <summary>
   /// Copies a managed string into a native wide buffer of nDstLen characters through CopyString,
   /// using a temporary unmanaged UTF-16 copy. A null or empty source leaves the destination
   /// unchanged, with no terminator written.
   /// </summary>
   internal static unsafe void wcscpy(char* pszDest, int nDstLen, string StrSource)
   {
      if(!String.IsNullOrEmpty(StrSource) && pszDest != null)
      {
         unsafe
         {
            // The HGlobal buffer is freed right after the copy, so CopyString must not keep the
            // pointer.
            IntPtr ptr = Marshal.StringToHGlobalUni(StrSource);
            char* pTmp = (char*)ptr.ToPointer();

            CopyString(pszDest, (uint)nDstLen, pTmp);

            IntPtr p = new IntPtr(pTmp);
            Marshal.FreeHGlobal(p);
         }
      }
   }

	/// <summary>
	/// Same HSL-to-RGB computation as HSLtoRGB, with the same 0xFFBBGGRR result, but built step by
	/// step through byte conversions.
	/// </summary>
	internal static unsafe uint HSLtoRGBStr(double H, double S, double L, double A)
   {
	   double v, m, sv;

      System.Globalization.CultureInfo myEnUSCulture = new System.Globalization.CultureInfo("en-US");

	   double r = L;
	   double g = L;
	   double b = L;

      v = (L <= 0.5) ? (L * (1 + S)) : (L + S - L * S);
      if(v > 0.0)
      {
         m = L + L - v;
         H = H * 6.0;
         int sextant = (int)H;
         sv = (v - m) / v * v * (H - sextant);

         double mid1 = m + sv;
         double mid2 = v - sv;

         switch (sextant)
         {
         case 0:
            r = v;
            g = mid1;
            b = m;
            break;
         case 1:
            r = mid2;
            g = v;
            b = m;
            break;
         case 2:
            r = m;
            g = v;
            b = mid1;
            break;
         case 3:
            r = m;
            g = mid2;
            b = v;
            break;
         case 4:
            r = mid1;
            g = m;
            b = v;
            break;
         case 5:
            r = v;
            g = m;
            b = mid2;
            break;
         }
      }
      
      // tempVal2 becomes 0xFFFFBB00 and tempVal4 becomes 0xFFBBGG00; the final OR with red
      // completes 0xFFBBGGRR.
      byte tempVal1 = 0;
      tempVal1 = Convert.ToByte((byte)(255.0 * b) & 0xff, myEnUSCulture); // B
      uint tempVal2 = (tempVal1 | 0xffffff00u) << 8;  // alpha & B

      byte tempVal3 = 0;
      tempVal3 = Convert.ToByte((byte)(255.0 * g) & 0xff, myEnUSCulture); // G
      uint tempVal4 = (uint)(tempVal3 | tempVal2) << 8 & 0xffffff00; // B & G
      
      byte tempVal5 = 0;
      tempVal5 = Convert.ToByte((byte)(255.0 * r) & 0xff, myEnUSCulture); // R
      uint tempVal6 = tempVal5 | tempVal4; // B & G & R
      
      return tempVal6;
   }

   /// <summary>
   /// Same conversion as RGBtoHSL, but when any output pointer is null nothing is written at all.
   /// </summary>
   internal static unsafe void RGBtoHSLStr(uint rgb, double* pH, double* pS, double* pL)
   {
      if(pH != null && pS != null && pL != null)
      {
         double fX = 0.0, fY = 0.0, fZ = 0.0, tmpMax = 0.0, tmpMin = 0.0;

         double r = (byte)(rgb / 0x00000001) / 255.0;
         double g = (byte)(rgb / 0x00000100) / 255.0;
         double b = (byte)(rgb / 0x00010000) / 255.0;

         *pH = 0.0;
         *pS = 0.0;
         *pL = 0.0;

         tmpMax = (r > g) ? r : g;
         tmpMax = (tmpMax > b) ? tmpMax : b;

         tmpMin = (r < g) ? r : g;
         tmpMin = (tmpMin < b) ? tmpMin : b;

         fX = tmpMin + tmpMax;

         *pL = fX * 0.5;

         if(*pL > 0.0)
         {
            double delta = tmpMax - tmpMin;
            *pS = delta;
            if(delta > 0.0)
            {
               *pS = delta / ((*pL <= 0.5) ? fX : (2 - tmpMax - tmpMin));
               fZ = (tmpMax - r) / delta;
               fY = (tmpMax - g) / delta;
               fX = (tmpMax - b) / delta;

               if(r == tmpMax)
               {
                  if(g == tmpMin)
                     *pH = 5 + fX;
                  else
                     *pH = 1 - fY;
               }
               else if(g == tmpMax)
               {
                  if(b == tmpMin)
                     *pH = 1 + fZ;
                  else
                     *pH = 3 - fX;
               }
               else if(r == tmpMin)
                  *pH = 3 + fY;
               else
                  *pH = 5 - fZ;
            
               *pH /= 6;
            }
         }
      }
   }

   /// <summary>
   /// Takes the first color form present, in this order: HSL, preset, hex, percentage, system. The
   /// result uses the packed ARGB layout with red in the low byte, and 0xFF000000 (opaque black)
   /// when nothing usable is found.
   /// </summary>
   internal static uint ClrChangeStrToRGB(Color2Type Clr2Type)
   {  
      if(Clr2Type.HslColor != null)
      {
         int hue = 0;
         if(Clr2Type.HslColor.HueValue != null)
            hue = Int32Value.ToInt32(Clr2Type.HslColor.HueValue);

         int sat = 0;
         if(Clr2Type.HslColor.SatValue != null)
            sat = Int32Value.ToInt32(Clr2Type.HslColor.SatValue);

         int lum = 0;
         if(Clr2Type.HslColor.LumValue != null)
            lum = Int32Value.ToInt32(Clr2Type.HslColor.LumValue);

         // DrawingML hue is in 60000ths of a degree, so 21600000 (360 * 60000) maps it to 0..1;
         // saturation and luminance are in 100000ths. A missing attribute counts as 0.
         return HSLtoRGBStr(hue / 21600000.0, sat / 100000.0, lum / 100000.0, 1.0);
      }
      else if(Clr2Type.PresetColor != null)
      {
         return GetPresetColor(Clr2Type.PresetColor);
      }
      else if(Clr2Type.RgbColorModelHex != null)
      {
         if(Clr2Type.RgbColorModelHex.Val != null && Clr2Type.RgbColorModelHex.Val.HasValue == true &&  Clr2Type.RgbColorModelHex.Val.InnerText != null)
         {
            // "RRGGBB" parses to 0x00RRGGBB, so the local r actually holds blue and b holds red.
            // Example: "FF8000" gives r=0x00, g=0x80, b=0xFF and packs to 0xFF0080FF.
            uint val = (uint)(int.Parse(Clr2Type.RgbColorModelHex.Val.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier));
            byte r =  (byte)(val & 0x000000FF);
            byte g =  (byte)((val & 0x0000FF00) >> 8);
            byte b =  (byte)((val & 0x00FF0000) >> 16);
            // make this DWORD value, need to append 255 at the front
            return (((uint)r | 0xffffff00) << 8 | g) << 8 | b; // BGR
         }
         else
            return 4278190080; //255 - 0 - 0 - 0
      }
      else if(Clr2Type.RgbColorModelPercentage != null)
      {
         return GetPercentageColor(Clr2Type.RgbColorModelPercentage);
      }
      else if(Clr2Type.SystemColor != null)
      {
         if(Clr2Type.SystemColor.LastColor != null)
         {
            uint val = (uint)(int.Parse(Clr2Type.SystemColor.LastColor.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier));
            byte r1 =  (byte)(val & 0x000000FF); // we need to convert from BGR to RGB
            byte g1 =  (byte)((val & 0x00ff00) >> 8);
            byte b1 =  (byte)((val & 0xff0000) >> 16);
            // Swapping the low and third bytes gives the same layout as the hex path, so "FF8000"
            // also becomes 0xFF0080FF.
            uint rgb1 = (uint)(b1 | (g1 << 8) | (r1 << 16)); // RGB
            return rgb1 | 0xff000000;
         }
         else
            return 4278190080; //255 - 0 - 0 - 0
      }
      else
         return 4278190080; //255 - 0 - 0 - 0
   }

   /// <summary>
   /// Sets the brush to solid style and fills lbColor from the first color child present. Unlike
   /// ClrChangeStrToRGB, it also handles scheme colors and hex alpha. If no color child is present,
   /// lbColor is left unchanged.
   /// </summary>
   internal static unsafe void AddSolidFillProp(GeneralProperties chartStruct, SolidFill SolidFilling, tagLOGBRUSH* pMyBrush)
   {
      bool isTrue = true;
      if(chartStruct != null && SolidFilling != null && pMyBrush != null)
      {
         uint rgbVal=0;
            
         pMyBrush->lbStyle = 0;

         double dA;

         if(SolidFilling.HslColor != null)
         {
            int hue = 0; 
            if(SolidFilling.HslColor.HueValue != null)
               hue = Int32Value.ToInt32(SolidFilling.HslColor.HueValue);
                  
            int sat = 0;
            if(SolidFilling.HslColor.SatValue != null)
               sat = Int32Value.ToInt32(SolidFilling.HslColor.SatValue);

            int lum = 0;
            if(SolidFilling.HslColor.LumValue != null)
               lum = Int32Value.ToInt32(SolidFilling.HslColor.LumValue);

            pMyBrush->lbColor = (int)HSLtoRGBStr(hue / 21600000.0, sat / 100000.0, lum / 100000.0, 1);
         }
         else if(SolidFilling.PresetColor != null)
         {
            pMyBrush->lbColor  = (int)GetPresetColor(SolidFilling.PresetColor);
         }
         else if(SolidFilling.RgbColorModelHex != null)
         {
            if(SolidFilling.RgbColorModelHex.Val != null &&  
               SolidFilling.RgbColorModelHex.Val.HasValue == true && SolidFilling.RgbColorModelHex.Val.InnerText != null)
            {
               // A hex element without a usable value leaves rgbVal at 0, which produces black
               // with the computed alpha.
               rgbVal = (uint)(int.Parse(SolidFilling.RgbColorModelHex.Val.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier));
            }
               
            dA = 1.0;
	         // Alpha is in 100000ths. Example: "FF8000" with alpha 50000 gives dA 0.5, alpha byte
	         // 127, and lbColor 0x7F0080FF.
	         Alpha alpha = (Alpha) SolidFilling.RgbColorModelHex.GetFirstChild<Alpha>(); 
	         if(alpha != null)
            {
		         if(alpha.Val != null && alpha.Val.HasValue == true)
                  dA = (int)alpha.Val / 100000.0; // the value comes in 0-100000
            }
            pMyBrush->lbColor  = (((((byte)(dA * 255.0)) & 0xff) << 8 | (byte)(rgbVal)) << 8 | (byte)(rgbVal >> 8 & 0xff)) << 8 | (byte)(rgbVal >> 16); // alpha, B, G, R
         }
         else if(SolidFilling.RgbColorModelPercentage != null)
         {
            pMyBrush->lbColor  = (int)GetPercentageColor(SolidFilling.RgbColorModelPercentage);
         }
         else if(SolidFilling.SchemeColor != null)
         {
            pMyBrush->lbColor  = (int)ThemeColorVal(chartStruct, SolidFilling.SchemeColor);
         }
         else if(SolidFilling.SystemColor != null)
         {
            int val = 0;
            try
            {
               if(SolidFilling.SystemColor.LastColor != null && SolidFilling.SystemColor.LastColor.HasValue == isTrue)
               {
                  val = int.Parse(SolidFilling.SystemColor.LastColor.Value, System.Globalization.NumberStyles.AllowHexSpecifier);
               }
            }
            catch(Exception)
            {
               val = 0;
            }
               
            // we need to convert from BGR to RGB
            byte byteR1 = (byte)(val & 0x000000FF);
            byte byteG1 = (byte)((val & 0x00ff00) >> 8);
            byte byteB1 = (byte)((val & 0xff0000) >> 16);
            // A missing or unparsable last color leaves val at 0, which yields opaque black
            // 0xFF000000.
            uint lRGB = ((uint)byteB1) | ((uint)byteG1 << 8) | ((uint)byteR1 << 16); 
            pMyBrush->lbColor  = (int)(lRGB | 0xff000000); // alpha, B, G & R
         }
      }
   }

   /// <summary>
   /// Only the first gradient stop is used, so the gradient is drawn as a solid fill of that stop's
   /// color. With no stop, only lbStyle is set to 1 and the color is left alone.
   /// </summary>
   internal static unsafe void AddGradientFillProp(GeneralProperties chartStruct, GradientFill GradFilling, tagLOGBRUSH* pMyBrush)
   {
      if(chartStruct != null && GradFilling != null && pMyBrush != null)
      {
         GradientStop GradStop = GradFilling.GradientStopList.GetFirstChild<GradientStop>();
         if(GradStop != null)
         {
            pMyBrush->lbStyle = 0; // set to solid fill = default 
            if(GradStop.HslColor != null)
            {
               int hue = Int32Value.ToInt32(GradStop.HslColor.HueValue);
               int sat = Int32Value.ToInt32(GradStop.HslColor.SatValue);
               int lum = Int32Value.ToInt32(GradStop.HslColor.LumValue);
               pMyBrush->lbColor = (int)HSLtoRGBStr(hue / 21600000.0, sat / 100000.0, lum / 100000.0, 1);
            }
            else if(GradStop.PresetColor != null)
               pMyBrush->lbColor = (int)GetPresetColor(GradStop.PresetColor);
            else if(GradStop.RgbColorModelHex != null && GradStop.RgbColorModelHex.Val != null && 
                    GradStop.RgbColorModelHex.Val.HasValue == true && GradStop.RgbColorModelHex.Val.InnerText != null)
            {
               // Reorders 0x00RRGGBB into 0xFFBBGGRR, the same result as the hex path in
               // ClrChangeStrToRGB.
               uint rgbHex = (uint)int.Parse(GradStop.RgbColorModelHex.Val.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
               pMyBrush->lbColor = (int)(0xff000000 | (rgbHex & 0xff) << 16 | (rgbHex & 0xff00) | (rgbHex >> 16 & 0xff)); // alpha, B, G, R
            }
            else if(GradStop.RgbColorModelPercentage != null)
            {
               pMyBrush->lbColor = (int)GetPercentageColor(GradStop.RgbColorModelPercentage);
            }
            else if(GradStop.SchemeColor != null)
            {
               pMyBrush->lbColor = (int)ThemeColorVal(chartStruct, GradStop.SchemeColor);
            }
            else if(GradStop.SystemColor != null && GradStop.SystemColor.Val != null && GradStop.SystemColor.Val.HasValue)
            {
               // Each of the three GetSysColor calls uses the same argument. The three lines keep
               // its byte positions and force the top byte to 0xFF.
               uint rgbValB = ((byte)(GetSysColor(Convert.ToInt32(GradStop.SystemColor.Val, chartStruct.culture)) >> 16) | 0xFFFFFF00) << 8;
               uint rgbValG = ((byte)((GetSysColor(Convert.ToInt32(GradStop.SystemColor.Val, chartStruct.culture)) & 0x00ff00) >> 8) | rgbValB) << 8;
               pMyBrush->lbColor = (int)((byte)GetSysColor(Convert.ToInt32(GradStop.SystemColor.Val, chartStruct.culture)) | rgbValG);
            }
         }
         else
            pMyBrush->lbStyle = 1;
      }
   }

   /// <summary>
   /// A solid fill takes precedence over a gradient fill. Returns 1 when one of them was applied, 0
   /// when the shape has neither, and ERROR_INVALIDDATA when any argument is null.
   /// </summary>
   internal static unsafe int AddAreaProp(GeneralProperties chartStruct, ChartShapeProperties chartSpProp, tagLOGBRUSH* pMyBrush)
   {
      if(chartStruct != null && chartSpProp != null && pMyBrush != null)
      {
         SolidFill SolidFilling = chartSpProp.GetFirstChild<SolidFill>();

         GradientFill GradFilling = chartSpProp.GetFirstChild<GradientFill>();

         if(SolidFilling != null)
            AddSolidFillProp(chartStruct, SolidFilling, pMyBrush);
         else if(GradFilling != null)
            AddGradientFillProp(chartStruct, GradFilling, pMyBrush);
         else
            return 0;
               
         return 1;
      }
      else
         return (int)L_ERROR.ERROR_INVALIDDATA;
   }

   /// <summary>
   /// Returns the attribute lookup result boxed as a value type. Any exception from the lookup is
   /// swallowed, so callers must test for null instead of catching.
   /// </summary>
   internal static System.ValueType GetOpenXmlObject(OpenXmlElement element, string attrName, string nameSpaceUri)
   {
      if(element != null && !String.IsNullOrEmpty(attrName))
      {
         System.ValueType val = null;
         try
         {
            val = (System.ValueType)element.GetAttribute(attrName, nameSpaceUri);
         }
         catch(Exception)
         {
         }
         return val;
      }
      return null;
   }

   /// <summary>
   /// Sets dOrientAngle only for horizontal, non-upright text that has an explicit rotation. In
   /// every other case the field keeps its previous value.
   /// </summary>
   internal static unsafe int _BodyPr_Parser(BodyProperties bodyPrElement, _BodyPr *bodyPr)
   {
      bool isTrue = true;
      if(bodyPrElement == null)
         return (int)L_ERROR.ERROR_INVALIDDATA;
      
      if(bodyPrElement.Vertical == null && (bodyPrElement.UpRight == null || !bodyPrElement.UpRight.HasValue || bodyPrElement.UpRight.Value != isTrue))
      {
         if(bodyPrElement.Rotation != null && bodyPrElement.Rotation.HasValue)
         {
            // Rotation is in 60000ths of a degree, and negative angles are shifted into 0..360.
            // Example: -5400000 gives -90, which is stored as 270.
            double dRotation = (double)bodyPrElement.Rotation.Value / 60000.0;
            bodyPr->dOrientAngle = dRotation;
            if(dRotation < 0)
                bodyPr->dOrientAngle = dRotation + 360.0;
         }
      }
      
      return (int)L_ERROR.SUCCESS;
   }

   /// <summary>
   /// Parses body properties first and then the first paragraph's default run properties. Returns
   /// SUCCESS when neither is present, and ERROR_INVALIDDATA for a null txPr or generalProps.
   /// </summary>
   internal static unsafe int ParseTextProps(TextProperties txPr, _TextProps *textProps, GeneralProperties generalProps)
   {
      if(txPr != null && generalProps != null)
      {
         int ok = (int)L_ERROR.SUCCESS;

         BodyProperties bodyPrElement = txPr.GetFirstChild<BodyProperties>();
         if(bodyPrElement != null)
         {
            // The body-properties part sits at the start of _TextProps, so the struct pointer is
            // passed through unchanged. A failure here stops parsing before the run properties.
            ok = _BodyPr_Parser(bodyPrElement, (_BodyPr*)textProps);
            if(ok != (int)(L_ERROR.SUCCESS))
               return ok;
         }

         Paragraph Paragraph = txPr.GetFirstChild<Paragraph>();
         
         if(Paragraph != null && Paragraph.ParagraphProperties != null)
         {
            DefaultRunProperties DefaultRunProp = Paragraph.ParagraphProperties.GetFirstChild<DefaultRunProperties>();
            if(DefaultRunProp != null)
            {
               // The run-properties part begins 48 bytes into _TextProps, so this offset must
               // change if that layout changes.
               ok = _RunProp_Parser(DefaultRunProp, (_RunProps*)((byte*)textProps + 48), generalProps);               
            }
         }               
         
         // Returns the status of the last parser that ran.
         return ok;
      }
      else
         return (int)L_ERROR.ERROR_INVALIDDATA;

   }
}
