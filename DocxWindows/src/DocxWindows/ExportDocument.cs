/*
 * Holds static helpers that the document export uses to turn a parsed Word document into page
 * layout. Measurement strings are converted to pixels at the page DPI, and colors are converted
 * between RGB and HSL. Paragraphs and runs are tested for page breaks or emptiness, and paragraph
 * and run property records are reset or copied. Managed objects that travel through native code as
 * raw pointers are recovered from their GCHandles. DocxInfo is the shared state: it carries the
 * culture, the page DPI, the line list and the vertical cursor. HookDomain(1) must be called
 * before any OpenXml type is first loaded, and HookDomain(0) removes that hook again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.IO;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using Vml = DocumentFormat.OpenXml.Vml;
using Wdoc = DocumentFormat.OpenXml.Wordprocessing;

using ltdrw;

namespace DocxWindows{
    using HWND = IntPtr;

    unsafe partial class ExportDocument
    {
        /// <summary>
        /// Converts a length string to pixels at docxInfo.pageDPI, or returns its bare number for
        /// percent and the f/fd forms; null or empty gives 0. For example, "2.5cm" at 96 DPI gives
        /// 2.5 * 96 / 2.54 ≈ 94.49.
        /// </summary>
        static double ParsingUnits(DocxInfo docxInfo, string value)
        {
            // Without this guard, a null value would throw on Contains.
            if (value != null && value != "") {
                // Only the first space-separated token is parsed, so in "12pt bold" the text "
                // bold" is ignored.
                if (value.Contains(" ")) {
                    value = value.Split(" ".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0];
                }
                
                // Split takes the unit as a set of characters, not as a substring, so "2.5cm"
                // splits on 'c' and 'm' and leaves "2.5". The culture decides the decimal
                // separator.
                if (value.Contains("cm")) {
                    return Convert.ToDouble(value.Split("cm".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI/2.54d);
                }
                else if (value.Contains("mm")) {
                    // Uses 25.4 millimetres per inch: "10mm" at 96 DPI gives 10 * 96 / 25.4 ≈
                    // 37.8.
                    return Convert.ToDouble(value.Split("mm".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI/25.4d);
                }
                else if (value.Contains("in")) {
                    // One inch maps to pageDPI pixels, so "1in" at 96 DPI gives 96.
                    return Convert.ToDouble(value.Split("in".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * docxInfo.pageDPI;
                }
                else if (value.Contains("pt")) {
                    // Uses 72 points per inch: "12pt" at 96 DPI gives 12 * 96 / 72 = 16.
                    return Convert.ToDouble(value.Split("pt".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI/72.0d);
                }
                else if (value.Contains("pc")) {
                    // Uses 6 of this unit per inch: "1pc" at 96 DPI gives 16.
                    return Convert.ToDouble(value.Split("pc".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI/6.0d);
                }
                else if (value.Contains("px")) {
                    // Pixels are taken at 96 per inch and rescaled to the page DPI, so "96px" at
                    // 300 DPI gives 300.
                    return Convert.ToDouble(value.Split("px".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI/96.0d);
                }
                else if (value.Contains("em")) {
                    // The number is multiplied by pageDPI / 914400, so "914400em" at 96 DPI gives
                    // 96.
                    return Convert.ToDouble(value.Split("em".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI/914400.0d);
                }
                else if (value.Contains("%")) {
                    // A percentage is returned as its bare number without scaling, so "50%" gives
                    // 50.
                    return Convert.ToDouble(value.Split("%".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture);
                }
                else if (value.Contains("fd")) {
                    // This test must come before the plain "f" test, because every string that
                    // contains "fd" also contains "f". The number is divided by 65536, so
                    // "65536fd" gives 1.
                    return Convert.ToDouble(value.Split("fd".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) / 65536;
                }
                else if (value.Contains("f")) {
                    // Splitting on 'f' removes the suffix, and the number is divided by 65536, so
                    // "32768f" gives 0.5.
                    return Convert.ToDouble(value.Split("f".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) / 65536;
                }
                else {
                    // When no suffix is recognized, the whole token is parsed as a plain number,
                    // because the string holds no 'f' to split on.
                    return Convert.ToDouble(value.Split("f".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture);
                }
                
            }
            else {
                // A missing value counts as zero length.
                return 0;
            }
        }

        /* Converts the specified type of border width to pixels */
        internal static double NumberOnePoint4MillimetersOrADotOnTheScreen(string value, double pageDPI, System.Globalization.CultureInfo culture)
        {
            // value must be non-null. A point width is scaled by pageDPI / 72; any other form is
            // parsed by NumberOfTwentiethOfAPoint.
            if (value.Contains("pt")) {
                return Convert.ToDouble(value.Split("pt".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], culture) * (pageDPI/72.0d);
            }
            // The parsed number is divided by 1440 and then scaled to the DPI, so 720 at 96 DPI
            // gives 48 pixels.
            return NumberOfTwentiethOfAPoint(value)/1440.0d*pageDPI;
        }

        /* Converts the specified type of cell width to pixels */
        internal static double FunctionCellWidthTypeToNormal(DocxInfo docxInfo, TableWidthUnitValues type, string value)
        {
            // A width with a "pt" suffix is honored only when its type is Dxa; with any other type
            // it gives 0. value must be non-null.
            if (value.Contains("pt")) {
                if (type == TableWidthUnitValues.Dxa) {
                    return Convert.ToDouble(value.Split("pt".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI/72.0d);
                }
                return 0;
            }
            // Any other width is parsed to a number and handed to the imperial variant, which also
            // receives the width type.
            return FunctionCellWidthTypeToNormalImperial(docxInfo, type, NumberOfTwentiethOfAPoint(value));
        }

        /* Converts the specified type of table width to pixels */
        internal static double FunctionTableWidthTypeToNormal(DocxInfo docxInfo, TableWidthValues type, string value)
        {
            // Follows the same rule as the cell version: "pt" counts only for Dxa and gives 0
            // otherwise.
            if (value.Contains("pt")) {
                if (type == TableWidthValues.Dxa) {
                    return Convert.ToDouble(value.Split("pt".ToCharArray(),StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI/72.0d);
                }
                return 0;
            }
            // Any other width goes through NumberOfTwentiethOfAPoint and the imperial table-width
            // conversion.
            return FunctionTableWidthTypeToNormalImperial(docxInfo, type, NumberOfTwentiethOfAPoint(value));
        }

        /* Converts RGB value to HSL */
        static void RGBToHSL(uint* color, double* h, double* s, double* l)
        {
            // temp0 holds the largest channel, temp1 the smallest, temp2 their difference and
            // temp3 their sum.
            double temp0,temp1,temp2,temp3,hue,saturation,luminance;
            uint intColor = Convert.ToUInt32(*color);

            // Red is read from the low byte, green from the second byte and blue from the third;
            // any higher byte is ignored. Each channel is scaled to the range 0..1.
            double red = (intColor >> 0 & 0xFF) / 255.0d;
            double green = (intColor >> 8 & 0xFF) / 255.0d;
            double blue = (intColor >> 16 & 0xFF) / 255.0d;

            temp0 = 0;
            hue = 0;
            // These three tests find the maximum channel. When channels tie, the later test
            // overwrites temp0 with the same value.
            if (red >= green && red >= blue){
                temp0 = red;
            }
            if (green >= red && green >= blue){
                temp0 = green;
            }
            if (blue >= red && blue >= green){
                temp0 = blue;
            }
            temp1 = 0;
            // These three tests find the minimum channel in the same way.
            if (red <= green && red <= blue){
                temp1 = red;
            }
            if (green <= red && green <= blue){
                temp1 = green;
            }
            if (blue <= red && blue <= green){
                temp1 = blue;
            }
            luminance = 0;
            temp3 = temp1 + temp0;
            // Lightness is the mean of the maximum and minimum channels.
            luminance = temp3 * 0.5;
            // A gray (max equal to min) has no hue or saturation, and the branch also avoids
            // dividing by a zero difference.
            if (temp0 == temp1){
                saturation = 0;
                hue = 0;
            }
            else{
                // Below half lightness, saturation is the difference divided by the sum (max +
                // min). Otherwise it is the difference divided by 2 minus the sum. This keeps
                // saturation within 0..1.
                if (luminance < 0.5){
                    temp2 = temp0 - temp1;
                    saturation = temp2 / (temp3);
                }
                else{
                    temp2 = temp0 - temp1;
                    saturation = temp2 / (2 - temp0 - temp1);
                }
                // Hue is found first as a sector value in 0..6. When two channels share the
                // maximum, the later test wins, so green takes precedence over red and blue over
                // both.
                if (temp0 == red){
                    hue = (green - blue) / temp2;
                }
                if (temp0 == green){
                    hue = (blue - red) / temp2 + 2;
                }
                if (temp0 == blue){
                    hue = (red - green) / temp2 + 4;
                }
            }
            *s = saturation * 100;
            *l = luminance * 100;
            // Example: pure red (0x0000FF) gives l = 0.5, s = 1/(2-1-0) = 1 and a sector of 0, so
            // the outputs are h = 0, s = 100 and l = 50.
            hue = hue * 60;
            // A negative sector, which happens when red is the maximum and blue exceeds green, is
            // wrapped into the range 0..360 degrees.
            if (hue < 0){
                hue = hue + 360;
            }
            *h = hue;
        }

        /// <summary>
        /// Computes one channel into *c, scaled by 100, from two intermediates and a hue fraction
        /// *temp3. The formula is chosen by which sixth of the range the fraction falls in: a
        /// rising ramp, a flat *temp1, a falling ramp toward 0.66666, or a flat *temp2.
        /// </summary>
        static void RgbTempToHSL(double* c, double* temp1, double* temp2, double* temp3)
        {
            double temp0, temp4;
            temp4 = *temp3;
            // Example: a fraction of 0.1 (0.6 < 1) gives c = ((temp1 - temp2) * 0.6 + temp2) *
            // 100.
            if (temp4 * 6 < 1){
                temp0 = *temp2;
                *c = (((*temp1 - temp0) * 6 * temp4 + temp0) * 100);
            }
            else{
                if (temp4 * 2 < 1){
                    *c = *temp1 * 100;
                }
                else{
                    if (temp4 * 3 < 2){
                        temp0 = *temp2;
                        *c = (((*temp1 - temp0) * (0.66666 - temp4) * 6 + temp0) * 100);
                    }
                    else{
                        *c = *temp2 * 100;
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the AssemblyResolve event that loads the requested OpenXml DLL from the resource directory
        /// </summary>
        static Assembly OnResolveAssembly(object sender, ResolveEventArgs args)
        {
            // Only requests for the OpenXml assembly are handled; any other name falls through and
            // returns null, which leaves the resolution to other handlers or to failure.
            if (args.Name.StartsWith("DocumentFormat.OpenXml"))
            {
                // The DLL is searched for in the native module's binary resource directory. A null
                // result means no directory is known, and then nothing is loaded.
                char* resDir = Module1.L_IntGetResourceDirectory(L_LEADResourceDirectory.RESDIR_BIN);
                if (resDir != null){
                    String dllPath = System.IO.Path.Combine(new string(resDir), "DocumentFormat.OpenXml.dll");
                    Assembly openXMLAssembly = null;

                    if (File.Exists(dllPath)){
                        openXMLAssembly = Assembly.LoadFrom(dllPath);
                    }
                    else{
                        // A second location is tried by lowercasing the path and replacing one
                        // directory-name segment with another. The lowercasing lets the
                        // Contains/Replace match however the path was cased.
                        dllPath = dllPath.ToLower();
                        if (dllPath.Contains("leadtools.dll.native")){
                            dllPath = dllPath.Replace("leadtools.dll.native", "leadtools.openxml.dll.native");
                        }
                        if (File.Exists(dllPath)){
                            openXMLAssembly = Assembly.LoadFrom(dllPath);
                        }
                    }
                    if (openXMLAssembly != null)
                        return openXMLAssembly;
                }
            }
            // Returning null tells the runtime that this handler could not supply the assembly.
            return null;
        }

        /// <summary>
        /// A nonzero hook subscribes the resolver and zero unsubscribes it. Removal works with a
        /// fresh delegate because delegates to the same static method compare equal. Each subscribe
        /// should be matched by exactly one unsubscribe, because subscribing twice registers the
        /// handler twice.
        /// </summary>
        internal static void HookDomain(int hook)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            if (hook != 0){
                currentDomain.AssemblyResolve += new ResolveEventHandler(OnResolveAssembly);
            }
            else{
                currentDomain.AssemblyResolve -= new ResolveEventHandler(OnResolveAssembly);
            }
        }

        /// <summary>
        /// Releases the render engine held by the auto-destroy wrapper, and skips the release when
        /// no engine was created.
        /// </summary>
        static void AutoDrwRenderEngineDestroy(CAutoDestroyDrwEngine* a)
        {
            if (a->m_hRenderEngine != null) {
                Module1.L_Drw_Destroy(a->m_hRenderEngine);
            }
        }

        // Returns 1 if the elements hold page breaks and nothing but run properties beside them, 0 if not.
        static int ControlSpaceBlank(OpenXmlElement pElement)
        {
            // nMultiple becomes 1 only once a page break is seen, so an empty sibling chain or one
            // holding only run properties gives 0.
            int nMultiple = 0;
            while (pElement != null)
            {
                if (!(pElement is Wdoc.RunProperties)){
                    // Any element other than a Break whose type is explicitly Page ends the scan
                    // with 0; this includes a Break with no type, which is a line break.
                    if (!(pElement is Wdoc.Break) || ((Wdoc.Break)pElement).Type == null || ((Wdoc.Break)pElement).Type.Value != Wdoc.BreakValues.Page){
                        return 0;
                    }
                    nMultiple = 1;
                }
                pElement = pElement.NextSibling();
            }
            return nMultiple;
        }

        // Tests the runs of the paragraph for page breaks; returns 0 if the paragraph holds elements other than runs.
        static int ControlPage(Wdoc.Paragraph paragraph)
        {
            // Scanning starts at the paragraph's first child and walks its siblings.
            OpenXmlElement pElement = paragraph.GetFirstChild<OpenXmlElement>(); // pElement contains w:pPr and w:r elements
            int nMultiple = 0;

            while (pElement != null)
            {
                if (pElement is Wdoc.ParagraphProperties){
                    // test does not detect page-break if located in this element => continue
                    pElement = pElement.NextSibling();
                    continue;
                }
                else if (pElement is Wdoc.Run){
                    // Each run overwrites nMultiple, so the result reflects the last run only.
                    // Page-break runs followed by an ordinary text run give 0.
                    nMultiple = ControlSpaceBlank(((Wdoc.Run)pElement).GetFirstChild<OpenXmlElement>());
                }
                else{
                    // Hyperlinks, bookmarks and other non-run children make the paragraph count as
                    // not page-break-only.
                    return 0;
                }
                pElement = pElement.NextSibling();
            }

            return nMultiple;
        }

        // Returns 1 if the paragraph holds nothing but paragraph properties, 0 if not.
        static int ControlSpacePara(Wdoc.Paragraph paragraph)
        {
            // A paragraph with no children returns 1, because the do-while loop is skipped.
            OpenXmlElement pElement = paragraph.GetFirstChild<OpenXmlElement>();

            if (pElement != null){
                do{
                    // The first child that is not paragraph properties (a run, a bookmark and so
                    // on) means the paragraph has content.
                    if (!(pElement is Wdoc.ParagraphProperties)){
                        return 0;
                    }
                } while ((pElement = pElement.NextSibling()) != null);
            }
            return 1;
        }

        /// <summary>
        /// Scans only the first nPageEndnotesCount entries and returns the first whose page number
        /// equals pageNum, or null if none does.
        /// </summary>
        static DocxEndnotes GetEndnoteElementsPageNumber(DocxDocumentEndnotes documentEndnotes, int pageNum)
        {
            int i;
            for (i = 0; i < documentEndnotes.nPageEndnotesCount; ++i){
                if (pageNum == documentEndnotes.pageEndnotes[i].nPageNumber) {
                    break;
                }
            }
            // If the loop ran to the end, no page matched.
            if (i != documentEndnotes.nPageEndnotesCount){
                return documentEndnotes.pageEndnotes[i];
            }
            return null;
        }

        /// <summary>
        /// Returns the firstCharIndex of the currentLine-th node (counting from 0) in the
        /// paragraph's line list. It returns 0 when the list is empty and -1 when currentLine
        /// passes the end. With three lines, currentLine 2 gives the third node, and currentLine 3
        /// gives -1.
        /// </summary>
        static int CurrentGetFirstCharIndex(DocxInfo docxInfo, int currentLine)
        {
            int index = 0;
            DocxPrgLinePr docxPrgLinePr = docxInfo.docxPrgLinePr.first;
            if (docxPrgLinePr != null) {
                DocxPrgLinePr docxPrgLinePrTemp = docxPrgLinePr;
                int i = 0;
                // A currentLine of zero or less never advances, so the first line's index is
                // returned.
                if (0 < currentLine) {
                    while (true) {
                        // Each step moves one node forward and counts it; the walk stops either
                        // after currentLine steps or when it runs off the list.
                        docxPrgLinePrTemp = docxPrgLinePrTemp.next;
                        if (docxPrgLinePrTemp == null) {
                            break;
                        }
                        ++i;
                        if (i >= currentLine) {
                            break;
                        }
                    }
                }
                if (docxPrgLinePrTemp != null) {
                    index = docxPrgLinePrTemp.firstCharIndex;
                }
                else {
                    return -1;
                }
            }
            return index;
        }

        static Wdoc.Table GetTableElementInElement(OpenXmlElement element)
        {
            // Validates the element and looks for tables that were parsed as unknown children of a
            // run. Such a table is rebuilt from its XML as a typed Table, and the first one found
            // is returned.
            OpenXmlValidator validator = new OpenXmlValidator();
            if (validator != null){
                foreach (var error in validator.Validate(element)){
                    if (error.Description!= null){
                        // The match depends on the validator's exact English message for an
                        // invalid w:tbl child.
                        if (error.Description == "The element has invalid child element 'http://schemas.openxmlformats.org/wordprocessingml/2006/main:tbl'."){                            
                            if (error.Node is Wdoc.Run){
                                OpenXmlElement pChild = error.Node.FirstChild;

                                while (pChild != null){
                                    // Only an unknown element with prefix "w" and local name "tbl"
                                    // is taken. Parsing its OuterXml creates a new typed Table
                                    // that is detached from the document.
                                    if (pChild is OpenXmlUnknownElement && ((OpenXmlUnknownElement)pChild).Prefix == "w" && ((OpenXmlUnknownElement)pChild).LocalName == "tbl"){
                                        return new Wdoc.Table(pChild.OuterXml);
                                    }
                                    pChild = pChild.NextSibling();
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Advances the layout cursor yPos by the current paragraph's spacing after, before a table
        /// is placed.
        /// </summary>
        static void LeftParagraphSpacing(DocxInfo docxInfo, OpenXmlElement tableElement)
        {
            double heightSpc = docxInfo.docxPrgLinePr.currPrgSpacingAfter;
            Wdoc.TableRow row = tableElement.GetFirstChild<Wdoc.TableRow>();

            if (row != null){
                Wdoc.TableCell cell = row.GetFirstChild<Wdoc.TableCell>();
                if (cell != null){
                    Wdoc.Paragraph paragraph = cell.GetFirstChild<Wdoc.Paragraph>();
                    // Under contextual spacing, the gap is dropped when the first paragraph of the
                    // table's first cell has the same style as the current paragraph. A missing
                    // style id compares as null, so it matches a null current style.
                    if (paragraph != null && docxInfo.docxPrgLinePr.currPrgContextualSpacing)
                    {
                        string styleId = null;
                        if (paragraph.ParagraphProperties != null && paragraph.ParagraphProperties.ParagraphStyleId != null)
                            styleId = paragraph.ParagraphProperties.ParagraphStyleId.Val;

                        if (docxInfo.docxPrgLinePr.currPrgStyle == styleId)
                            heightSpc = 0;
                    }
                }
            }

            docxInfo.controls.yPos += heightSpc;
        }

        /// <summary>
        /// Recovers the section property list from a pointer produced by GCHandle.ToIntPtr. The
        /// handle must still be allocated, and freeing it stays with whoever allocated it. A
        /// pointer to an object of another type throws InvalidCastException at the cast.
        /// </summary>
        static unsafe DocxSectPrList AuxiliaryParagraphPr(void* ptr)
        {
            GCHandle gchandle = GCHandle.FromIntPtr(new IntPtr(ptr));
            return (DocxSectPrList)gchandle.Target;
        }

        /// <summary>
        /// This and the following helpers repeat the same GCHandle round trip, each for one target
        /// type; the same rules on the handle's lifetime and on the type apply.
        /// </summary>
        static unsafe DocxDrawing[] AuxiliaryElementForEquation(void *ptr)
        {
            GCHandle gchandle = GCHandle.FromIntPtr(new IntPtr(ptr));
            return (DocxDrawing[])gchandle.Target;
        }

        /// <summary>
        /// Casts to a jagged array of column parent records.
        /// </summary>
        static unsafe DocxColumnLastParent[][] AuxiliaryElementForEquatin(void* ptr)
        {
            GCHandle gchandle = GCHandle.FromIntPtr(new IntPtr(ptr));
            return (DocxColumnLastParent[][])gchandle.Target;
        }

        /// <summary>
        /// Casts to the document-wide endnote record that GetEndnoteElementsPageNumber searches.
        /// </summary>
        static unsafe DocxDocumentEndnotes AuxiliaryGetInfoEndnotesElementList(void* ptr)
        {
            GCHandle gchandle = GCHandle.FromIntPtr(new IntPtr(ptr));
            return (DocxDocumentEndnotes)gchandle.Target;
        }

        /// <summary>
        /// Casts to an OpenXml element passed through native code.
        /// </summary>
        static unsafe OpenXmlElement AuxiliaryParserEquation(void* ptr)
        {
            GCHandle gchandle = GCHandle.FromIntPtr(new IntPtr(ptr));
            return (OpenXmlElement)gchandle.Target;
        }

        /// <summary>
        /// Casts to a single section property record.
        /// </summary>
        static unsafe DocxSectPr AuxiliaryStructAddition(void* ptr)
        {
            GCHandle gchandle = GCHandle.FromIntPtr(new IntPtr(ptr));
            return (DocxSectPr)gchandle.Target;
        }

        /// <summary>
        /// Casts to the list of VML shape types.
        /// </summary>
        static unsafe List<Vml.Shapetype> AuxiliaryPassingListOfInfoElement(void* ptr)
        {
            GCHandle gchandle = GCHandle.FromIntPtr(new IntPtr(ptr));
            return (List<Vml.Shapetype>)gchandle.Target;
        }

        /// <summary>
        /// Casts to the list of square-wrap areas.
        /// </summary>
        static unsafe List<WrapSquareArea> AuxiliaryToParseElementWrapSquare(void* ptr)
        {
            GCHandle gchandle = GCHandle.FromIntPtr(new IntPtr(ptr));
            return (List<WrapSquareArea>)gchandle.Target;
        }

        /// <summary>
        /// Casts to the OpenXml Document root.
        /// </summary>
        static unsafe Document AuxiliaryTestWrapSquare(void* ptr)
        {
            GCHandle gchandle = GCHandle.FromIntPtr(new IntPtr(ptr));
            return (Document)gchandle.Target;
        }

        /// <summary>
        /// Resets a paragraph property record to its defaults and sizes its style-id array to
        /// countSyles slots. Fields that are not set here, such as indentation, keep their previous
        /// values.
        /// </summary>
        internal static void ParagraphInitRemember(DocxPrgPr docxPrgPr, int countSyles)
        {
            docxPrgPr.contextualSpacing = false;
            docxPrgPr.textAlignment = VerticalTextAlignmentValues.Auto;
            // The line spacing is reset to 240.
            docxPrgPr.spacing.line = 240;
            docxPrgPr.justification = JustificationValues.Start;
            docxPrgPr.prgStylesId = new string[countSyles];
            docxPrgPr.prgStyleMax = countSyles;
            docxPrgPr.cnfStyle = new DocxConditionalFormatStyle();
            docxPrgPr.textDirection = false;
            docxPrgPr.shading.haveShading = false;
            // Shading is switched off, but its color and fill are still reset to 0xffffffff.
            docxPrgPr.shading.color = 0xffffffff;
            docxPrgPr.shading.fill = 0xffffffff;
            docxPrgPr.windowControl = true;
            // -1 marks the style's numbering level and id as unset.
            docxPrgPr.nStyleILvl = -1;
            docxPrgPr.nStyleNumID = -1;
        }

        /// <summary>
        /// Copies each border field into a border object that the destination already owns, so both
        /// records keep separate border instances.
        /// </summary>
        static void CopyPrBorder(DocxPrBorder prBorderDst, DocxPrBorder prBorderSrc)
        {
            prBorderDst.haveBorder = prBorderSrc.haveBorder;
            prBorderDst.color = prBorderSrc.color;
            prBorderDst.isFrame = prBorderSrc.isFrame;
            prBorderDst.isShadow = prBorderSrc.isShadow;
            prBorderDst.space = prBorderSrc.space;
            prBorderDst.type = prBorderSrc.type;
            prBorderDst.width = prBorderSrc.width;
        }

        /// <summary>
        /// Rebuilds the destination tab list as a new doubly linked list, node by node, from the
        /// source. src.count must not exceed the number of nodes in the source list, because tabSrc
        /// is followed count times.
        /// </summary>
        static void CopyPrgPrTabs(DocxPrTabs dest, DocxPrTabs src)
        {
            DocxTab tab = null;
            DocxTab tabSrc = src.first;
            dest.count = src.count;

            // The old destination nodes are dropped rather than reused, so afterwards the two
            // lists share no nodes.
            if (dest.first != null){
                dest.first = null;
                dest.last = null;
            }

            if (0 < src.count){
                for (int i = 0; i < src.count; ++i)
                {
                    // The first copied node becomes both the head and the tail.
                    if (dest.first == null)
                    {
                        DocxTab docxTab = new DocxTab();
                        dest.last = docxTab;
                        dest.first = docxTab;
                        docxTab.numberingTab = tabSrc.numberingTab;
                        dest.first.tabLeader = tabSrc.tabLeader;
                        dest.first.tabPos = tabSrc.tabPos;
                        dest.first.tabType = tabSrc.tabType;
                        tab = dest.first;
                    }
                    else
                    {
                        // Each further node is linked after the current tail in both directions,
                        // and it becomes the new tail.
                        DocxTab docxTab = new DocxTab();
                        tab.next = docxTab;
                        docxTab.prev = tab;
                        tab = tab.next;
                        tab.numberingTab = tabSrc.numberingTab;
                        tab.tabLeader = tabSrc.tabLeader;
                        tab.tabPos = tabSrc.tabPos;
                        tab.tabType = tabSrc.tabType;
                        dest.last = tab;
                    }
                    tabSrc = tabSrc.next;
                }
            }
        }

        /// <summary>
        /// Copies every paragraph property into nested objects that the destination already owns;
        /// tabs and borders get their own copies.
        /// </summary>
        internal static void CopyPrgPrs(DocxPrgPr docxPrgPrDst, DocxPrgPr docxPrgPrSrc)
        {
            docxPrgPrDst.indentation.left = docxPrgPrSrc.indentation.left;
            docxPrgPrDst.indentation.right = docxPrgPrSrc.indentation.right;
            docxPrgPrDst.indentation.firstLine = docxPrgPrSrc.indentation.firstLine;
            docxPrgPrDst.indentation.hanging = docxPrgPrSrc.indentation.hanging;
            docxPrgPrDst.indentation.indentType = docxPrgPrSrc.indentation.indentType;
            docxPrgPrDst.spacing.after = docxPrgPrSrc.spacing.after;
            docxPrgPrDst.spacing.afterLines = docxPrgPrSrc.spacing.afterLines;
            docxPrgPrDst.spacing.before = docxPrgPrSrc.spacing.before;
            docxPrgPrDst.spacing.beforeLines = docxPrgPrSrc.spacing.beforeLines;
            docxPrgPrDst.spacing.line = docxPrgPrSrc.spacing.line;
            docxPrgPrDst.spacing.lineRule = docxPrgPrSrc.spacing.lineRule;
            docxPrgPrDst.frameProp.isFrame = docxPrgPrSrc.frameProp.isFrame;
            docxPrgPrDst.frameProp.height = docxPrgPrSrc.frameProp.height;
            docxPrgPrDst.frameProp.width = docxPrgPrSrc.frameProp.width;
            docxPrgPrDst.frameProp.x = docxPrgPrSrc.frameProp.x;
            docxPrgPrDst.frameProp.y = docxPrgPrSrc.frameProp.y;
            docxPrgPrDst.frameProp.originalYPos = docxPrgPrSrc.frameProp.originalYPos;
            docxPrgPrDst.frameProp.verPosType = docxPrgPrSrc.frameProp.verPosType;
            docxPrgPrDst.frameProp.horPosType = docxPrgPrSrc.frameProp.horPosType;
            docxPrgPrDst.frameProp.heightType = docxPrgPrSrc.frameProp.heightType;
            docxPrgPrDst.frameProp.wrapType = docxPrgPrSrc.frameProp.wrapType;
            docxPrgPrDst.frameProp.bAutoWidth = docxPrgPrSrc.frameProp.bAutoWidth;
            docxPrgPrDst.frameProp.bDropCap = docxPrgPrSrc.frameProp.bDropCap;
            CopyPrgPrTabs(docxPrgPrDst.tabs, docxPrgPrSrc.tabs);
            docxPrgPrDst.justification = docxPrgPrSrc.justification;
            docxPrgPrDst.textAlignment = docxPrgPrSrc.textAlignment;
            docxPrgPrDst.textDirection = docxPrgPrSrc.textDirection;
            docxPrgPrDst.contextualSpacing = docxPrgPrSrc.contextualSpacing;
            docxPrgPrDst.prgStylesCount = docxPrgPrSrc.prgStylesCount;
            docxPrgPrDst.prgStyleMax = docxPrgPrSrc.prgStyleMax;
            // The style-id array and the conditional-format style are assigned by reference, so
            // afterwards the destination and the source share them.
            docxPrgPrDst.prgStylesId = docxPrgPrSrc.prgStylesId;
            docxPrgPrDst.pStyle = docxPrgPrSrc.pStyle;
            docxPrgPrDst.cnfStyle = docxPrgPrSrc.cnfStyle;
            docxPrgPrDst.shading.haveShading = docxPrgPrSrc.shading.haveShading;
            docxPrgPrDst.shading.color = docxPrgPrSrc.shading.color;
            docxPrgPrDst.shading.fill = docxPrgPrSrc.shading.fill;
            docxPrgPrDst.shading.bAuto = docxPrgPrSrc.shading.bAuto;
            docxPrgPrDst.windowControl = docxPrgPrSrc.windowControl;
            docxPrgPrDst.hasSpacingAfter = docxPrgPrSrc.hasSpacingAfter;
            docxPrgPrDst.hasAutoSpacingAfter = docxPrgPrSrc.hasAutoSpacingAfter;
            docxPrgPrDst.hasAutoSpacingBefore = docxPrgPrSrc.hasAutoSpacingBefore;
            docxPrgPrDst.nStyleILvl = docxPrgPrSrc.nStyleILvl;
            docxPrgPrDst.nStyleNumID = docxPrgPrSrc.nStyleNumID;
            docxPrgPrDst.divID = docxPrgPrSrc.divID;
            // The four borders are copied field by field, so the destination's border objects stay
            // distinct from the source's.
            CopyPrBorder(docxPrgPrDst.prgBorders.top, docxPrgPrSrc.prgBorders.top);
            CopyPrBorder(docxPrgPrDst.prgBorders.left, docxPrgPrSrc.prgBorders.left);
            CopyPrBorder(docxPrgPrDst.prgBorders.right, docxPrgPrSrc.prgBorders.right);
            CopyPrBorder(docxPrgPrDst.prgBorders.bottom, docxPrgPrSrc.prgBorders.bottom);
        }

        /// <summary>
        /// Sets the default run formatting used before any style or direct formatting applies.
        /// Fields that are not listed, such as bold and italic, keep their previous values.
        /// </summary>
        internal static void RunInitVars(DocxRunPr docxRunPr)
        {
            docxRunPr.fontHint = FontTypeHintValues.Default;
            docxRunPr.highlight = HighlightColorValues.None;
            docxRunPr.underline = UnderlineValues.None;
            docxRunPr.VerticalPosition = VerticalPositionValues.Baseline;
            docxRunPr.fontAscii = "Times New Roman";
            docxRunPr.fontCs = "Times New Roman";
            docxRunPr.fontSize = 20;
            docxRunPr.fontSizeCs = 20;
            // The color is reset to 0xff000000 and autoClr is set to 1.
            docxRunPr.color = 0xff000000;
            docxRunPr.autoClr = 1;
            docxRunPr.characterScale = 100;
            docxRunPr.spacing = 0;
            docxRunPr.RightToLeft = false;
            docxRunPr.shade = false;
            // Only the box border's flag is cleared; its other fields keep their previous values.
            docxRunPr.boxText.haveBorder = 0;
        }

        internal static void CopyRunPrs(DocxRunPr docxRunPrDst, DocxRunPr docxRunPrSrc)
        {
            // A missing record on either side makes the copy a no-op.
            if (docxRunPrDst == null || docxRunPrSrc == null) {
                return;
            }
            docxRunPrDst.bold = docxRunPrSrc.bold;
            docxRunPrDst.italic = docxRunPrSrc.italic;
            docxRunPrDst.fontSize = docxRunPrSrc.fontSize;
            docxRunPrDst.underline = docxRunPrSrc.underline;
            docxRunPrDst.fontAscii = docxRunPrSrc.fontAscii;
            docxRunPrDst.fontHighAnsi = docxRunPrSrc.fontHighAnsi;
            docxRunPrDst.RightToLeft = docxRunPrSrc.RightToLeft;
            docxRunPrDst.lang = docxRunPrSrc.lang;
            docxRunPrDst.bidi = docxRunPrSrc.bidi;
            docxRunPrDst.kern = docxRunPrSrc.kern;
            docxRunPrDst.color = docxRunPrSrc.color;
            docxRunPrDst.autoClr = docxRunPrSrc.autoClr;
            docxRunPrDst.highlight = docxRunPrSrc.highlight;
            docxRunPrDst.cs = docxRunPrSrc.cs;
            docxRunPrDst.boldCs = docxRunPrSrc.boldCs;
            docxRunPrDst.italicCs = docxRunPrSrc.italicCs;
            docxRunPrDst.fontSizeCs = docxRunPrSrc.fontSizeCs;
            docxRunPrDst.fontCs = docxRunPrSrc.fontCs;
            docxRunPrDst.referenceFont = docxRunPrSrc.referenceFont;
            docxRunPrDst.outline = docxRunPrSrc.outline;
            docxRunPrDst.emboss = docxRunPrSrc.emboss;
            docxRunPrDst.imprint = docxRunPrSrc.imprint;
            docxRunPrDst.shadow = docxRunPrSrc.shadow;
            docxRunPrDst.fontHint = docxRunPrSrc.fontHint;
            docxRunPrDst.caps = docxRunPrSrc.caps;
            docxRunPrDst.smallCaps = docxRunPrSrc.smallCaps;
            docxRunPrDst.Doublestrike = docxRunPrSrc.Doublestrike;
            docxRunPrDst.strike = docxRunPrSrc.strike;
            docxRunPrDst.vanish = docxRunPrSrc.vanish;
            docxRunPrDst.VerticalPosition = docxRunPrSrc.VerticalPosition;
            docxRunPrDst.position = docxRunPrSrc.position;
            docxRunPrDst.characterScale = docxRunPrSrc.characterScale;
            docxRunPrDst.spacing = docxRunPrSrc.spacing;
            docxRunPrDst.textHeight = docxRunPrSrc.textHeight;
            // The fit-text and box-border values are copied field by field into objects the
            // destination already holds, so no nested object becomes shared.
            docxRunPrDst.fitText.id = docxRunPrSrc.fitText.id;
            docxRunPrDst.fitText.val = docxRunPrSrc.fitText.val;
            docxRunPrDst.shade = docxRunPrSrc.shade;
            docxRunPrDst.shadeColor= docxRunPrSrc.shadeColor;
            docxRunPrDst.bShadeAuto= docxRunPrSrc.bShadeAuto;
            docxRunPrDst.boxText.haveBorder = docxRunPrSrc.boxText.haveBorder;
            docxRunPrDst.boxText.color = docxRunPrSrc.boxText.color;
            docxRunPrDst.boxText.space = docxRunPrSrc.boxText.space;
            docxRunPrDst.boxText.type = docxRunPrSrc.boxText.type;
            docxRunPrDst.boxText.width = docxRunPrSrc.boxText.width;
            docxRunPrDst.boxText.isFrame = docxRunPrSrc.boxText.isFrame;
            docxRunPrDst.boxText.isShadow = docxRunPrSrc.boxText.isShadow;
        }
    }
}
