using System;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;

namespace DocxWindows
{
    /// <summary>
    /// This struct contains the info of SdtContent Property
    /// </summary>
    class DocxSdtContHeight
    {
        /// <summary>
        /// the height of the sdtContent.
        /// </summary>
        public double height;
        /// <summary>
        /// Index of the next Section number .
        /// </summary>
        public int nextSect;
        /// <summary>
        /// Flag indicate if the first element is TOC-SDT
        /// </summary>
        public int isTOC_Sdt;
    }
    /// <summary>
    /// This struct contains the info for 
    /// SDTContentBlock - consists of more than one sdtcontent
    /// </summary>
    class DocxSdtContentBlock
    {
        /// <summary>
        /// Total height of the contents array below.
        /// </summary>
        public double contHeight;
        public DocxSdtContHeight[] contents;
    }
    /// <summary>
    /// A big SDT block with is the SDT element and all its children
    /// </summary>
    class DocxSdtBlockHeight
    {
        /// <summary>
        /// When true, the SDT is only being measured for height.
        /// </summary>
        public Boolean getSdtHeight;
        public double sdtHeight;
        public int countStdCont;
        public DocxSdtContentBlock[] sdtConts;
    }
}
