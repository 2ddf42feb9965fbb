using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using System.Windows;
using DocumentFormat.OpenXml.Drawing;
using System.Windows.Threading;
using LfdoxRedirect;

namespace DocxWindows
{
    /// <summary>
    /// This struct contains data about parent and child divs
    /// </summary>
    class DivProps
    {
        /// <summary>
        /// Margins, borders and nesting links of one div.
        /// </summary>
        public double topMargin;
        public double bottomMargin;
        public double leftMargin;
        public double rightMargin;
        public double divHeight;
        public readonly DocxPrBorder topBdr = new DocxPrBorder();
        public readonly DocxPrBorder bottomBdr = new DocxPrBorder();
        public readonly DocxPrBorder leftBdr = new DocxPrBorder();
        public readonly DocxPrBorder rightBdr = new DocxPrBorder();
        public double dTopMarginAdded;
        public int bIsDivChild;
        public int parentID;

        /// <summary>
        /// Flags marking whether the div was already applied and whether it begins the page.
        /// </summary>
        public int bUsedBefore;

        public int bFirstElementInPage;
    }

    /// <summary>
    /// Stack of active divs with the state of the current div.
    /// </summary>
    class CurDivProps
    {
        public CurDivProps()
        {
            divProps = new List<DivProps>();
        }
        public List <DivProps> divProps;
 		public int curDivID;
        /// <summary>
        /// Nonzero while the next element is the first inside the div.
        /// </summary>
        public int bFirstElementInDiv;

        public int bFirstElementInChildDiv;
        public int nextDivType;
        public int nCurDivLvl;
        public int bLastElement;
        /// <summary>
        /// Nonzero when a table is wider than the div; dTableExtraWidth holds the excess.
        /// </summary>
        public int bHasTableExceedWidth;
        public double dTableExtraWidth;
    }

    /// <summary>
    /// This struct contains all the info of the loaded document.
    /// </summary>
    class DocxInfo
    {
        /// <summary>
        /// Sets sentinels: -1 marks unused adjust values and no open complex field.
        /// </summary>
        public DocxInfo()
        {
            wrapSquareArray = new List<WrapSquareArea>();

            // Five adjust slots, each starting at -1 to mean no value.
            int adjustValuesCount = 0;
            adjustValuesArray = new int[5];

            do
            {
                adjustValuesArray[adjustValuesCount] = -1;
                adjustValuesCount++;
            } while (adjustValuesCount < 5);

            // Five nesting levels of field flags, so deeper nesting overflows the array.
            fldFlags = new DocxFldFlags[5];
            int flagsIndex = 0;

            do
            {
                fldFlags[flagsIndex] = new DocxFldFlags();
                flagsIndex++;
            } while (flagsIndex < 5);
            // -1 means no complex field is open; the first begin marker moves it to 0.
            currFlagCount = -1;

            loadFirstPageOnly = 0;
            // -1 means no drop cap has been seen.
            lastDropCapElementIndex = -1;
            // Created here so endnote handling can use it without a null check.
            this.documentEndnotes = new DocxDocumentEndnotes();
        }

        /// <summary>
        /// This parameter resember the ratio between crops.
        /// </summary>
        public double scaleFactor;

		/// <summary>
        /// Dpi value of the destination bitmap.
        /// </summary>
        public double pageDPI;

        /// <summary>
        /// Requested Dpi value ro get a page in a given Dpi value.
        /// </summary>
        public double requestedPageDpi;

        /// <summary>
        /// Bitmap containing the page that we are rendering
        /// </summary>
        unsafe public _BITMAPHANDLE* pBitmap;

        /// <summary>
        /// Fields to use on Microsoft Docx format.
        /// </summary>
        public DocumentFormat.OpenXml.Packaging.WordprocessingDocument wordDoc;
        /// <summary>
        /// Parsed document and parts from the open package.
        /// </summary>
        public Document doc;
        /// <summary>
        /// Kind of body being processed.
        /// </summary>
        public DocxBodyType bodyType;
        public DocumentFormat.OpenXml.Packaging.MainDocumentPart docPart;
        public DocumentFormat.OpenXml.Packaging.HeaderPart headerPart;
        public DocumentFormat.OpenXml.Packaging.FooterPart footerPart;
        public DocumentFormat.OpenXml.Packaging.NumberingDefinitionsPart numPart;
        /// <summary>
        /// Numbering definitions, with the numbering instance currently active.
        /// </summary>
        public DocxNumbering[] docxNumList;
        public DocxAbstractNumbering[] docxAbstractNumList;
        public DocxNum docxCurNum;

        /// <summary>
        /// Default run and paragraph properties, with and without the style applied.
        /// </summary>
        public DocxRunPr docxRunPrDefault;
        public DocxPrgPr docxPrgPrDefault;
        public int hasPrgPrDefault;
        public DocxRunPr docxRunPrDefaultNoStyle;
        public DocxPrgPr docxPrgPrDefaultNoStyle;
        public readonly DocxStyles docxStyles = new DocxStyles();

        /// <summary>
        /// used when adding row to save the old default values for normally be added after putting the row default 
        /// </summary>
        public readonly DocxControls controls= new DocxControls();
        public readonly DocsDocSettings docxDocSettings = new DocsDocSettings();
        /// <summary>
        /// Saved copies of the defaults, restored after a row overrides them.
        /// </summary>
        public DocxRunPr tempdocxRunPrDefault;
        public DocxPrgPr tempdocxPrgPrDefault;
        public DocxRunPr tempdocxRunPrDefaultNoStyle;
        public DocxPrgPr tempdocxPrgPrDefaultNoStyle;
        public readonly DocxFieldChar docxFieldChar = new DocxFieldChar();
        public readonly DocxRunPr tempActiveRun = new DocxRunPr();

        /// <summary>
        /// Run and paragraph properties currently in effect.
        /// </summary>
        public DocxRunPr docxRunPr;
        public DocxPrgPr docxPrgPr;
        /// <summary>
        /// Sections of the document, with the one currently in use.
        /// </summary>
        public DocxSectPrList sectPrList;
        public DocxSectPr curSectPr;
        public readonly DocxFlags flags = new DocxFlags();
        public DocxFontTable fontTable;
        public readonly DocxThemeFonts docxThemeFonts = new DocxThemeFonts();
        public readonly DocxShapeTypeLinklist docxShapeType = new DocxShapeTypeLinklist();
        public readonly DocxPrgLinePrLinkList docxPrgLinePr = new DocxPrgLinePrLinkList();
        public readonly DocxTextBoxLinklist docxTextBox = new DocxTextBoxLinklist();

        /// <summary>
        /// Native engine pointers; bDestroyengineDispatch marks whether this object must release
        /// the first.
        /// </summary>
        unsafe public ltdrw.Engine* engineDispatch;
        unsafe public ltdrw.Engine* engineDispatchUtil;
        public int bDestroyengineDispatch;
        /// <summary>
        /// Native device context; hDcCreated marks whether it was created here.
        /// </summary>
        unsafe public HDC__* hDc;
        public int hDcCreated;

        /// <summary>
        ///Flag indicate if the document
        /// should be loaded to a bitmap or not
        /// </summary>
        public int bDontUseBitmap;

        /// <summary>
        /// the num of the first page if the num is used only not a string
        /// </summary>
        public int secFirstPageNumNumbering;
        /// <summary>
        /// the num of the first page if the attribute is used 
        /// </summary>
        public int secFirstPageNum;
        /// <summary>
        /// Page number currently being laid out.
        /// </summary>
        public int curPageNum;
        /// <summary>
        /// the number of the total pages in the document
        /// </summary>
        public int totalPages;

        /// <summary>
        /// this parameter is used to can track how many elements and thier lines
        /// </summary>
        public int currPrgChildCount;

        /// <summary>
        ///this parameter is used to can count for all the child of type parent 
        /// </summary>
        public int parentElementsCount;
        /// <summary>
        /// this parameter is used to can count for all elements in parent 
        /// </summary>
        public int childElementsCount;
        public readonly WrapSquare wrapSquare = new WrapSquare();
        public readonly CurDivProps curDivProps = new CurDivProps();

        /// <summary>
        /// Native text buffer, txtLength characters long.
        /// </summary>
        unsafe public char* tempText;
        public int  txtLength;
        /// <summary>
        /// Elements gathered for each page.
        /// </summary>
        public DocxPageElements[] docxPageElements;
        public List<PdfObject> pDocxObjects;
        /// <summary>
        /// Grid column index of the cell being processed.
        /// </summary>
        public int nCellGridIndex;
        /// <summary>
        /// Nonzero when the layout position must be reset.
        /// </summary>
        public int bResetPos;
        public int bFlush;
        /// <summary>
        /// Scratch run properties used while loading.
        /// </summary>
        public DocxRunPr tempRunPr;
        /// <summary>
        /// Numbering state of the previous paragraph, compared with the current one.
        /// </summary>
        public int bLastParaNum;
        public int lastNumList;
        public int lastLvlId;
        public int prevNumList;
        public int bIsEmptyCell;
        /// <summary>
        /// Keep-next state; it is not created in the constructor, so it stays null until assigned.
        /// </summary>
        public KeepNext keepNext;
        /// <summary>
        /// Child count of the previous element.
        /// </summary>
        public int prevChildElementCount;
        /// <summary>
        /// Spacing-after of the last SDT.
        /// </summary>
        public double sdtLastSpaceAfter;
       
        /// <summary>
        /// store the theme colors
        /// </summary>
        public themeClr[] themeColor;

        /// <summary>
        /// Flag indicate if a new page is being drawn or not
        /// </summary>
        public int bDrawingNewPage;

        /// <summary>
        /// the last paragraph Ypos that we will insert footer before it
        /// </summary>
        public double lastPrgYpos;

        /// <summary>
        /// List of images behind doc
        /// </summary>
        public List<DocxDrawing> imageBehindDoc;

        /// <summary>
        /// number of images behind doc in page
        /// </summary>
        public int nImageBehindDoc;

        /// <summary>
        /// the array of images behind doc that we will copy from the List to Array
        /// to save space in memory for the thread
        /// </summary>
        public DocxDrawing[] imageBehindDocArray;

        /// <summary>
        /// culture info is used when we use ToString("D",culture)
        /// because if the language is one of the Arabic languages then it will return the number
        /// in Arabic indian digits so we should use English en-us
        /// </summary>
        public System.Globalization.CultureInfo culture;
        /// <summary>
        /// Native rasterize options, not owned here.
        /// </summary>
        unsafe public _RASTERIZEDOCOPTIONS* pRasterizeDocOptions;

        /// <summary>
        /// the last used over lapped table.
        /// </summary>
        public OverLappedTable tableOverLapped;

        /// <summary>
        /// List of images in front of doc
        /// </summary>
        public List<DocxDrawing> inFrontImages;
        /// <summary>
        /// Count of entries used in inFrontImages.
        /// </summary>
        public int inFrontImagesCount;
        /// <summary>
        /// Image position is out of page then this struct contains 
        /// if the image is inside the page or not
        /// </summary>
        public DocxColumnLastParent[][] columnLastParent;
        /// <summary>
        /// Array containing all wrapping objects
        /// </summary>
        public List<WrapSquareArea> wrapSquareArray;
               /// <summary>
        /// Array containing all wrapping objects
        /// </summary>
        public List<WrapSquareArea> headerWrapSquareArray;
        /// <summary>
        /// Count of wrappers in array
        /// </summary>
        public int wrapSquareCount;
        /// <summary>
        ///  new added y position if the wrapping needs to render it lower than usual
        /// </summary>
        public double yPosAddedValue;
        /// <summary>
        /// flag if this paragraph is wrapped by a previous wrapping object
        /// </summary>
        public int yPosWrapped;
        /// <summary>
        /// flag if this element is wrapped or not
        /// </summary>
        public int bSquareWrap;
        /// <summary>
        /// This attrbiute has the type of the hder or footer
        /// True - odd
        /// False - even
        /// </summary>
        public HdrFtrType hdrFtrType;

        /// <summary>
        /// when number of empty paragragh is up to 5 then we will stop add any extra height ,and it will draw ONLY 5 empty parg width extra height
        /// </summary>
        public int numberOfEmptyParg;

        /// <summary>
        /// save the last extra height to remove if it is used or not .
        /// </summary>
        public double lastExtraHeight;

        /// <summary>
        /// parameter for EmptyParagraph if it is different from the RunFonst - default is 20
        /// </summary>
        public double EmptyPargHeight;

        /// <summary>
        /// Index for global use specialy for sdt content child elements
        /// </summary>
        public int sdtContentChild;

        /// <summary>
        /// sdt content childs number.
        /// </summary>
        public int sdtContentCount;

        /// <summary>
        /// disable wrapping text of the subsequent paragraphs because of square and tight wrapping that
        /// is happenned before
        /// </summary>
        public int disableWrappingText;

        /// <summary>
        /// Array containing the adjust values of shape's formulas.
        /// </summary>
        public  int[] adjustValuesArray;

        /// <summary>
        /// Diagram position, size and color.
        /// </summary>
        public readonly DiagramData diagramData = new DiagramData();

        /// <summary>
        /// the page break flag if the prg has page break
        /// to increment the page count
        /// </summary>
        public readonly PageBreak pageBreak = new PageBreak();

        /// <summary>
        /// Footnotes and endnotes values.
        /// </summary>
        public readonly DocxFootnote footnote = new DocxFootnote();

        /// <summary>
        /// flag indicate if there is a space after or not 
        /// </summary>
        public int hasSpacingAfter;

        /// <summary>
        /// the parameter contains the last borders 
        /// that is used to detemen if and what difference with the current border
        /// to draw or not to draw and the thickness of the spaces.
        /// </summary>
        public readonly DocxPrBorders lastBdr = new DocxPrBorders();
        /// <summary>
        /// de complex field and its attributes 
        /// </summary>
        public readonly DocxComplexField docxComplexField = new DocxComplexField();
        /// <summary>
        /// Page start state, used to restart the page.
        /// </summary>
        public readonly DocxPageInfo pageBeginningInfo = new DocxPageInfo();
        /// <summary>
        /// Array of field starts to determine if we want to keep updating the docxTempRunPr with the setting
        /// of the different complex field levels and settings or not.
        /// Starts with 0 whech has the higher level.
        /// </summary>
        public DocxFldFlags[] fldFlags;
        /// <summary>
        /// the index to tell us the num of current level of the complex field nesting 
        /// </summary>
        public int currFlagCount;

        /// <summary>
        /// This is the preivous params to preserve while the drawing doc thread while storing all page childs
        /// and when the next page requested and all childs and data is being copied the thread starts working so we must save this
        /// params to be ready with it while the thread is working 
        /// to prevent the thread from changing the value and when trying to continue the old childs and children will be different
        /// </summary>
        public int currCharIndex;
        /// <summary>
        /// Element counter used while a page is laid out.
        /// </summary>
        public int elementCount;
        /// <summary>
        /// Parent element currently being processed.
        /// </summary>
        public OpenXmlElement parentElement;
        /// <summary>
        /// Numbering and style origin flags of the current paragraph.
        /// </summary>
        public int numberingParagraphPrp;
        public int fromStyle;
        /// <summary>
        /// Flag indicate if the last paragraph has inline image or not.
        /// </summary>
        public int bLastParagraphHaveInlineImage;
        /// <summary>
        /// Parent count saved from the previous pass.
        /// </summary>
        public int lastParentCount;
        /// <summary>
        /// Frame properties of the previous paragraph, compared to group frames.
        /// </summary>
        public readonly DocxPrFrameProp prevFrameProp = new DocxPrFrameProp();

        /// <summary>
        /// Endnotes of the current page.
        /// </summary>
        public DocxEndnotes pageEndnotes;

        public DocxDocumentEndnotes documentEndnotes;
        /// <summary>
        /// Running endnote number.
        /// </summary>
        public int endnoteNum;
        
        /// <summary>
        /// VML shape types collected from the document.
        /// </summary>
        public List<DocumentFormat.OpenXml.Vml.Shapetype> shapeTypeList;

        /// <summary>
        /// Divs keyed by id.
        /// </summary>
        public Dictionary<int, DivProps> divMap;

        /// <summary>
        /// Native extra dispatch data.
        /// </summary>
        unsafe public _DISPATCHEXTRA* pDispatchExtra;

        /// <summary>
        /// Parameter for global background color.
        /// </summary>
        public UInt32 backgroundColor;

        /// <summary>
        /// Flag indicate if the this element contains preserve space or not.
        /// </summary>
        public int bPreserveSpace;

        /// <summary>
        /// Flag indicate if the renderer must add an extra space before ot not
        /// </summary>
        public int bAddExtraSpaceBefore;

        /// <summary>
        /// Previous Paragraph frame Height.
        /// </summary>
        public double prevFrameParagraphHeight;

        /// <summary>
        /// Current paragraph frame height.
        /// </summary>
        public double currFrameParagraphHeight;
        /// <summary>
        /// Bottom border thickness of the last table, used to space what follows it.
        /// </summary>
        public double lastTableBottomBorderSize;
        /// <summary>
        /// Flag indicate if the renderer will load the first page only and exit or not
        /// </summary>
        public int loadFirstPageOnly;

        /// <summary>
        /// the last drop cap element index is used to draw the rest of the paragraph after the drop cap using the indent
        /// </summary>
        public int lastDropCapElementIndex;

        /// <summary>
        /// Flag indicate if the previous paragraph has last page or not.
        /// </summary>
        public int sdtPrevParagraphLastPage;

        /// <summary>
        /// The value of the sdt previous paragraph spacing-after
        /// </summary>
        public double sdtPrevPageParagraphSpaceAfter;

    }
}
