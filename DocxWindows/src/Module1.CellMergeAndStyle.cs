/*
 * Finds cells in the row below a given table cell by grid column, judges horizontal and vertical
 * merges, places cell content vertically, and applies cell margins, borders and conditional
 * table-style formatting. aft, afu and afz all walk up from an element to its enclosing TableRow.
 * They then scan its cells, or those of the row that follows it, and look inside content-control
 * cells. The other methods read and update two shared records: DocxTblPr holds the current cell
 * and row settings, the table borders and the style parts, and DocxTableHeight holds per-row and
 * per-cell measurements. agd's banding checks read the cell cnfStyle flags that agf loads into
 * docxTblPr.cell.
 */
using System;
using System.Collections.Generic;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

internal static partial class Module1
{

/// <summary>
/// Returns the cell in the row after the element's row whose starting grid column equals cellIndex.
/// It returns null when the element is not inside a row, there is no following row, the following
/// row is empty, or no cell starts exactly at that column.
/// </summary>
internal static TableCell aft(OpenXmlElement element, int cellIndex)
{
OpenXmlElement tmpElement, tmpSub, sdtContent;
int count;

TableCell tc = null;
tmpElement = element.Parent;
while (tmpElement != null)
{
    if (tmpElement is TableRow)
        break;
    tmpElement = tmpElement.Parent;
}

if (tmpElement == null)
    return null;

if(!(tmpElement is TableRow))
{
    return null;
}

// GetFollowingRow supplies the row below; the search is made there, not in the element's own row.
TableRow tr = GetFollowingRow(tmpElement);
if (tr == null)
    return null;
tmpSub = tr.FirstChild;
count = 0;

if (tmpSub == null)
    return null;

// count is the grid column where the current cell starts, and a GridSpan adds its extra columns.
// Example: cells spanning 2 and 1, with cellIndex 2. The first cell starts at 0, so count becomes
// 0+1+1=2. The second cell starts at 2 and is returned. Siblings that are not cells, such as row
// properties, are skipped without counting.
while(count <= cellIndex)
{
if (tmpSub is TableCell)
{
if (count == cellIndex)
{
tc = (TableCell)tmpSub;
}

if(((TableCell)tmpSub).TableCellProperties != null && ((TableCell)tmpSub).TableCellProperties.GridSpan != null)
{
count += ((int)((TableCell)tmpSub).TableCellProperties.GridSpan.Val) - 1;
}
count++;
}
else if(tmpSub is SdtCell)
{
// A content-control cell is searched for TableCells inside its content. The inner cells add only
// their span extras, and the whole control then advances count by one.
sdtContent = tmpSub.FirstChild;
while (sdtContent != null)
{
if(sdtContent is SdtContentCell)
{
tmpElement = sdtContent.FirstChild;
while (tmpElement != null)
{
if(tmpElement is TableCell)
{
if (count == cellIndex)
{
tc = (TableCell)tmpElement;
}
if (((TableCell)tmpElement).TableCellProperties != null && ((TableCell)tmpElement).TableCellProperties.GridSpan != null)
{
count += ((int)((TableCell)tmpElement).TableCellProperties.GridSpan.Val) - 1;
}
}
tmpElement = tmpElement.NextSibling();
}
}
sdtContent = sdtContent.NextSibling();
}
// This advances count once for the whole content-control cell, however many inner cells it holds.
count++;
}
tmpSub = tmpSub.NextSibling();
if (tmpSub == null)
    break;
 }
return tc;
}


/// <summary>
/// Uses the same grid-column search as aft on the row below. It then clears
/// docxTblPr.cell.bVerMerge in some cases; in every other case the flag is left as it was.
/// </summary>
internal static void afu(OpenXmlElement element, DocxWindows.DocxTblPr docxTblPr, int cellIndex)
{
OpenXmlElement tmpSub, tmpElement;
int count;

TableCell tmpTc = null;
OpenXmlElement tmpSub2 = element.Parent;
while (tmpSub2 != null)
{
    if (tmpSub2 is TableRow)
        break;
    tmpSub2 = tmpSub2.Parent;
}

if (tmpSub2 == null)
    return;


if(!(tmpSub2 is TableRow))
{
    return;
}
// With no row below, nothing can continue a vertical merge, so the flag is cleared at once.
TableRow tr = GetFollowingRow(tmpSub2);
if (tr == null)
{
    docxTblPr.cell.bVerMerge = false;
    return;
}
tmpTc = null;
tmpSub = tr.FirstChild;
count= 0;

// An empty following row returns here and leaves the flag unchanged.
if (tmpSub == null)
    return;

while(count <= cellIndex)
{
if(tmpSub is TableCell)
{
if (count == cellIndex)
{
tmpTc = (TableCell)tmpSub;
}

if(((TableCell)tmpSub).TableCellProperties != null && ((TableCell)tmpSub).TableCellProperties.GridSpan != null)
{
count += ((int)(((TableCell)tmpSub).TableCellProperties.GridSpan.Val)) - 1;
}
count++;
}
else if(tmpSub is SdtCell)
{
OpenXmlElement sdtContent;

sdtContent = tmpSub.FirstChild;
while(sdtContent != null)
{
if(sdtContent is SdtContentCell)
{
tmpElement = sdtContent.FirstChild;
while (tmpElement != null)
{
if (tmpElement is TableCell)
{
if (count == cellIndex)
{
tmpTc = (TableCell)tmpElement;
}
if (((TableCell)tmpElement).TableCellProperties != null && ((TableCell)tmpElement).TableCellProperties.GridSpan != null)
{
count += ((int)((TableCell)tmpElement).TableCellProperties.GridSpan.Val) - 1;
}
}
tmpElement = tmpElement.NextSibling();
}
}
sdtContent = sdtContent.NextSibling();
}
count++;
}
tmpSub = tmpSub.NextSibling();
if (tmpSub == null)
    break;
}
// The flag is cleared when the found cell has properties but no vMerge, or has a vMerge whose
// value is continue. It is also cleared when no cell starts at cellIndex even though counting went
// past it, for example when cellIndex falls inside a spanned cell. A found cell without properties
// leaves the flag untouched.
if ((tmpTc != null && tmpTc.TableCellProperties != null && (tmpTc.TableCellProperties.VerticalMerge == null || (tmpTc.TableCellProperties.VerticalMerge.Val != null && tmpTc.TableCellProperties.VerticalMerge.Val == MergedCellValues.Continue))) || (tmpTc == null && count > cellIndex))
{
docxTblPr.cell.bVerMerge = false;
}
}

/// <summary>
/// Returns the Y position of the cell content: the offset from getRowVerticalAlignment for the cell alignment, added to
/// dCurrentYPos.
/// </summary>
internal static double afy(DocxWindows.DocxTableHeight docxTableHeight, DocxWindows.DocxTblPr docxTblPr, int rowIndex, int cellIndex, double dCurrentYPos)
{
DocxWindows.DocxCellMargin tmpCellMargin;

double dRowHeight = docxTableHeight.rows[rowIndex].rowHeight;
double dContentHeight = docxTableHeight.rows[rowIndex].cells[cellIndex].cellContentHeight;
double dMarginTop = 0;
double dMarginBottom = 0;

// Cell margins are subtracted only for at-least row heights. For other rules the margins stay zero
// unless a case below sets them.
if (object.Equals(docxTblPr.row.height.rule, HeightRuleValues.AtLeast))
{
tmpCellMargin = docxTableHeight.rows[rowIndex].cells[cellIndex].cellMargin;
dMarginTop = tmpCellMargin.top;
dMarginBottom = tmpCellMargin.bottom;
}
// When nVMergeType is 1 and a full merged height is known, that height replaces the row height,
// and the merged content height is used as well.
if (docxTableHeight.rows[rowIndex].cells[cellIndex].nVMergeType == 1 && docxTableHeight.rows[rowIndex].cells[cellIndex].dFullMergedCellHeight > 0)
{
dRowHeight = docxTableHeight.rows[rowIndex].cells[cellIndex].dFullMergedCellHeight;
dContentHeight = docxTableHeight.rows[rowIndex].cells[cellIndex].dVMergeContentHeight;
tmpCellMargin = docxTableHeight.rows[rowIndex].cells[cellIndex].cellMargin;
dMarginTop = tmpCellMargin.top;
dMarginBottom = tmpCellMargin.bottom;
}
else if (docxTableHeight.rows[rowIndex].cells[cellIndex].nVMergeType == 1 && docxTableHeight.rows[rowIndex].cells[cellIndex].dFullMergedCellHeight == 0 && docxTableHeight.rows[rowIndex].splittedRow == 1)
{
// When nVMergeType is 1 on a split row without a merged height, the row height is kept but the
// merged content height and the margins are used.
dContentHeight = docxTableHeight.rows[rowIndex].cells[cellIndex].dVMergeContentHeight;
tmpCellMargin = docxTableHeight.rows[rowIndex].cells[cellIndex].cellMargin;
dMarginTop = tmpCellMargin.top;
dMarginBottom = tmpCellMargin.bottom;
}

// With vertical text flow, the cell width acts as the available height, and the left and right
// margins take the place of top and bottom. This case is checked last, so it overrides the merge
// cases above.
if (docxTableHeight.rows[rowIndex].cells[cellIndex].bCellHaveVerticalTextFlow == 1)
{
dRowHeight = docxTableHeight.rows[rowIndex].cells[cellIndex].cellWidth;
tmpCellMargin = docxTableHeight.rows[rowIndex].cells[cellIndex].cellMargin;
dMarginTop = tmpCellMargin.left;
dMarginBottom = tmpCellMargin.right;
}

return getRowVerticalAlignment(docxTblPr.cell.align, dRowHeight, dContentHeight, dMarginTop, dMarginBottom) + dCurrentYPos;
}


/// <summary>
/// Counts the cell itself plus the run of following cells whose hMerge is "continue". Counting stops
/// at the first cell without it. Unlike aft, GridSpan is ignored and each content-control cell
/// counts as one. Returns 1 when there is no row or the row is empty.
/// </summary>
internal static int afz(OpenXmlElement element, int cellIndex)
{
int withSpan = 0;
int count;
OpenXmlElement tr, tmpSub, tmpElement;

TableCell tmpTc = null;
int retVal = 1;
count = 0;

tr = element.Parent;
while (tr != null)
{
    if (tr is TableRow)
        break;
    tr = tr.Parent;
}

if (tr == null)
    return 1;

tmpSub = tr.FirstChild;
if (tmpSub == null)
    return 1;

// The scan goes on until a following cell lacks hMerge continue or the row ends. Example: cells A,
// B(continue), C(continue), D with cellIndex 0. B and C raise retVal to 3, then D stops the loop.
while (withSpan == 0)
{
if (tmpSub is TableCell)
{
if (count > cellIndex)
{
tmpTc = (TableCell)tmpSub;
}
count++;
}
else if (tmpSub is SdtCell)
{
tmpElement = tmpSub.FirstChild;

while (tmpElement != null)
{
if (tmpElement is SdtContentCell)
{
OpenXmlElement stmpElement = tmpElement.FirstChild;

while (stmpElement != null)
{
// When a content control holds several cells, the last one is the one that gets tested.
if (stmpElement is TableCell && count > cellIndex)
{
tmpTc = ((TableCell)stmpElement);
}
stmpElement = stmpElement.NextSibling();
}
}
tmpElement = tmpElement.NextSibling();
}
count++;
}

if ((tmpTc != null) && (count > cellIndex))
{
if ((tmpTc.TableCellProperties != null) && (tmpTc.TableCellProperties.HorizontalMerge != null) && (tmpTc.TableCellProperties.HorizontalMerge.Val != null) && (tmpTc.TableCellProperties.HorizontalMerge.Val.Value == MergedCellValues.Continue))
{
retVal++;
}
else
{
withSpan = 1;
}
}
tmpSub = tmpSub.NextSibling();
if(tmpSub == null)
    break;
}
return retVal;
}


/// <summary>
/// Sets up the current cell's margins and borders and moves the layout y position down past the top
/// border and the top margin. It also records the largest top and bottom border sizes on
/// docxTableHeight.
/// </summary>
internal static void aga(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxTblPr docxTblPr, DocxWindows.DocxTableHeight docxTableHeight, int rowIndex, int cellIndex)
{
bool render = true;

// After sr with the table's default margins, cell spacing is added to all four sides.
sr(docxTblPr.cell.cellMargin, docxTblPr.defCellMargin);
docxTblPr.cell.cellMargin.left = docxTblPr.row.cellSpacing + docxTblPr.cell.cellMargin.left;
docxTblPr.cell.cellMargin.right = docxTblPr.row.cellSpacing + docxTblPr.cell.cellMargin.right;
docxTblPr.cell.cellMargin.top = docxTblPr.row.cellSpacing + docxTblPr.cell.cellMargin.top;
docxTblPr.cell.cellMargin.bottom = docxTblPr.row.cellSpacing + docxTblPr.cell.cellMargin.bottom;

// For bidi tables, the three sk calls swap through tmpTableBorder, so the left and right borders
// trade places.
if (docxTblPr.bBidivisual != 0)
{
DocxWindows.DocxTableBorderValues tmpTableBorder = new DocxWindows.DocxTableBorderValues();
sk(tmpTableBorder, docxTableHeight.rows[rowIndex].cells[cellIndex].borders.left);
sk(docxTableHeight.rows[rowIndex].cells[cellIndex].borders.left, docxTableHeight.rows[rowIndex].cells[cellIndex].borders.right);
sk(docxTableHeight.rows[rowIndex].cells[cellIndex].borders.right, tmpTableBorder);
}

if (docxTableHeight.rows[rowIndex].cells[cellIndex].borders.bottom.haveBorder == render)
{
if (docxTableHeight.rows[rowIndex].cells[cellIndex].borders.bottom.size > docxTableHeight.bottomBorderSize)
{
docxTableHeight.bottomBorderSize = docxTableHeight.rows[rowIndex].cells[cellIndex].borders.bottom.size;
}
docxTableHeight.haveBottomBorder = 1;
}

if (docxTableHeight.rows[rowIndex].cells[cellIndex].borders.top.haveBorder == render)
{
    // Border size is in eighths of a point and is converted to device units. Example: size 12 at
    // 96 DPI gives 12/8/72*96 = 2.
    docxInfo.controls.yPos = (double)(docxTableHeight.rows[rowIndex].cells[cellIndex].borders.top.size / 8.0 / 72 * (double)docxInfo.pageDPI) + docxInfo.controls.yPos;
    if (docxTableHeight.rows[rowIndex].cells[cellIndex].borders.top.size > docxTableHeight.topBorderSize)
    {
        docxTableHeight.topBorderSize = docxTableHeight.rows[rowIndex].cells[cellIndex].borders.top.size;
    }
    docxTableHeight.haveTopBorder = 1;
}
// This reads the margin stored in the height record, not the one computed above. That record is
// refreshed only under the condition below.
docxInfo.controls.yPos = docxTableHeight.rows[rowIndex].cells[cellIndex].cellMargin.top + docxInfo.controls.yPos;
// The computed margin is stored only on a measuring pass, that is, when neither rendering nor
// collecting objects, or while getting the table height.
if ((docxInfo.flags.isRender == 0 && docxInfo.flags.getDocxObjects == 0) || docxTableHeight.getTableHeight)
{
sr(docxTableHeight.rows[rowIndex].cells[cellIndex].cellMargin, docxTblPr.cell.cellMargin);
}

return;
}

/// <summary>
/// Counts element and its following siblings that are TableCell or SdtCell, each content control
/// counting as one. It returns 0 for null.
/// </summary>
internal static int agc(OpenXmlElement element)
{
int count = 0;
if (element != null)
{
do
{
if (element is TableCell)
{
count++;
}
else if(element is SdtCell)
{
    count++;
}
element = element.NextSibling();
} while (element != null);
}
return count;
}

/// <summary>
/// Applies the table's inside borders to the given cell and then the conditional style parts that
/// match its flags. It returns -100 as soon as aen does, otherwise the last aen result, or 1 when
/// none ran.
/// </summary>
internal static int agd(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxTableHeight docxTableHeight, DocxWindows.DocxTblPr docxTblPr, int row, int cell)
{
bool tmpbool;
int err, rowsCount;
OpenXmlElement tmpE;
DocxWindows.DocxTableBorder tablePrBorders = docxTblPr.tableBorder;
DocxWindows.DocxTableBorderValues border = tablePrBorders.insideHor;
err = 1;

bool render = true;

// The first-row test comes first, so a row that is both first and last gets only a bottom inside
// border.
if (border.haveBorder)
{
if(docxTableHeight.rows[row].rowFlags.firstRow == render)
{
border.CopyTo(docxTableHeight.rows[row].cells[cell].borders.bottom);
}
else if(docxTableHeight.rows[row].rowFlags.lastRow == render)
{
border.CopyTo(docxTableHeight.rows[row].cells[cell].borders.top);
}
else
{
border.CopyTo(docxTableHeight.rows[row].cells[cell].borders.top);
docxTblPr.tableBorder.insideHor.CopyTo(docxTableHeight.rows[row].cells[cell].borders.bottom);
        }
}

// Rows with a single cell get no inside vertical border. Clearing the table's outer left or right
// flag changes docxTblPr for all later calls.
border = docxTblPr.tableBorder.insideVer;
if(border.haveBorder)
{
rowsCount = docxTableHeight.rows[row].cellsCount;
if((rowsCount - 1) == cell && rowsCount > 1)
{
border.CopyTo(docxTableHeight.rows[row].cells[cell].borders.left);
docxTblPr.tableBorder.left.haveBorder = false;
}
else if(cell == 0 && (rowsCount - 1) != 0)
{
border.CopyTo(docxTableHeight.rows[row].cells[0].borders.right);
docxTblPr.tableBorder.right.haveBorder = false;
}
else if(rowsCount > 1)
{
border.CopyTo(docxTableHeight.rows[row].cells[cell].borders.left);
docxTblPr.tableBorder.insideVer.CopyTo(docxTableHeight.rows[row].cells[cell].borders.right);
docxTblPr.tableBorder.right.haveBorder = false;
docxTblPr.tableBorder.left.haveBorder = false;
}
}

DocxWindows.DocxTableStylePropertitesList tableStylePropertites = docxTblPr.tblStylePr;

if (tableStylePropertites != null)
{
tmpbool = docxTableHeight.rows[row].cells[cell].cellFlags.band1Ver;
// This passes when the band flag equals the tableLook first-column setting. Example: both true, or
// both false.
if ((tmpbool == render && docxTblPr.tableLook.firstColumn == render) || (tmpbool != render && docxTblPr.tableLook.firstColumn != render))
{
tmpE = tableStylePropertites.band1Vert;
if (tmpE != null && docxTblPr.tableLook.noVBand == false && docxTblPr.cell.cnfStyle.band1Vert == true)
 {
// Each style part is applied twice, first against the styled paragraph and run defaults and then
// against the no-style defaults. Either call can abort with -100.
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.band1Vert, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

tmpbool = docxTableHeight.rows[row].cells[cell].cellFlags.band2Ver;
if ((tmpbool == render && docxTblPr.tableLook.firstColumn == render) || (tmpbool != render && docxTblPr.tableLook.firstColumn != render))
{
tmpE = docxTblPr.tblStylePr.band2Vert;
if (tmpE != null && docxTblPr.tableLook.noVBand == false && docxTblPr.cell.cnfStyle.band2Vert == true)
 {
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.band2Vert, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}


tmpbool = docxTableHeight.rows[row].rowFlags.band1Hor;
if ((tmpbool == render && docxTblPr.tableLook.firstRow == render) || (tmpbool != render && docxTblPr.tableLook.firstRow != render))
{
tmpE = docxTblPr.tblStylePr.band1Horz;
if (tmpE != null && docxTblPr.tableLook.noHBand == false && docxTblPr.row.cnfStyle.band1Horz == true)
 {
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.band1Horz, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

tmpbool = docxTableHeight.rows[row].rowFlags.band2Hor;
if ((tmpbool == render && docxTblPr.tableLook.firstRow == render) || (tmpbool != render && docxTblPr.tableLook.firstRow != render))
{
tmpE = docxTblPr.tblStylePr.band2Horz;
if (tmpE != null && docxTblPr.tableLook.noHBand == false && docxTblPr.row.cnfStyle.band2Horz == true)
 {
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.band2Horz, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

// First and last column, then first and last row, then the four corner cells are applied after the
// bands, in that order.
if (docxTableHeight.rows[row].cells[cell].cellFlags.firstCol)
{
tmpE = docxTblPr.tblStylePr.firstCol;
if (tmpE != null && docxTblPr.tableLook.firstColumn == true)
 {
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.firstCol, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

if (docxTableHeight.rows[row].cells[cell].cellFlags.lastCol)
{
tmpE = docxTblPr.tblStylePr.lastCol;
if (tmpE != null && docxTblPr.tableLook.lastColumn == true)
 {
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.lastCol, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

if (docxTableHeight.rows[row].rowFlags.firstRow)
{
tmpE = docxTblPr.tblStylePr.firstRow;
if (tmpE != null && docxTblPr.tableLook.firstRow == true)
 {
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.firstRow, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

if (docxTableHeight.rows[row].rowFlags.lastRow)
{
tmpE = docxTblPr.tblStylePr.lastRow;
if (tmpE != null && docxTblPr.tableLook.lastRow == true)
 {
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.lastRow, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

if (docxTableHeight.rows[row].cells[cell].cellFlags.neCell)
{
tmpE = docxTblPr.tblStylePr.neCell;
if (tmpE != null)
{
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.neCell, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

if (docxTableHeight.rows[row].cells[cell].cellFlags.nwCell)
{
tmpE = docxTblPr.tblStylePr.nwCell;
if (tmpE != null)
{
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.nwCell, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

if (docxTableHeight.rows[row].cells[cell].cellFlags.seCell)
{
tmpE = docxTblPr.tblStylePr.seCell;
if (tmpE != null)
{
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.seCell, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}

if (docxTableHeight.rows[row].cells[cell].cellFlags.swCell)
{
tmpE = docxTblPr.tblStylePr.swCell;
if (tmpE != null)
{
err = aen(docxInfo, tmpE, 0, docxInfo.docxPrgPrDefault, docxInfo.docxRunPrDefault, docxTblPr);
if (err == -100)
 return -100;
err = aen(docxInfo, docxTblPr.tblStylePr.swCell, 0, docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxRunPrDefaultNoStyle, docxTblPr);
if (err == -100)
 return -100;
 }
}
}
return err;
}

/// <summary>
/// Walks the style list from its first entry and returns the first style whose id matches exactly,
/// using a case-sensitive string comparison, or null if none does.
/// </summary>
internal static DocxWindows.DocxStyle age(DocxWindows.DocxInfo docxInfo, string styleId)
{
DocxWindows.DocxStyle style = docxInfo.docxStyles.first;
while (style != null)
{
if (style.styleId.Equals(styleId))
{
return style;
}
style = style.next;
}
return null;
}

/// <summary>
/// Loads the cell's cnfStyle from its properties into docxTblPr.cell.cnfStyle. A cell without one
/// leaves the previously loaded flags in place. The method always returns 1.
/// </summary>
internal static int agf(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxTblPr docxTblPr, OpenXmlElement cellElement)
{
TableCellProperties tmpPr = cellElement.GetFirstChild<TableCellProperties>();

if (tmpPr != null)
{
OpenXmlElement tmpElement = tmpPr.GetFirstChild<ConditionalFormatStyle>();
if (tmpElement != null)
{
LoadConditionalFormatStyle(docxInfo, tmpElement, docxTblPr.cell.cnfStyle);
}
}
return 1;
}
}
