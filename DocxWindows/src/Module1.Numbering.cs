/*
 * Builds in-memory numbering tables from a Word document's numbering part and uses them to produce
 * list labels. PopulateNumberingPart fills docxInfo.docxAbstractNumList, either copied from an
 * array reached through a GCHandle in the page elements or built from abstractNum elements. It
 * then fills docxInfo.docxNumList with one entry per num element, each linked to its abstract
 * entry and carrying the level overrides read by GetLevelOverrideMap. GetLabelInfo finds a num by
 * id, returns its levels, and applies start overrides through UpdateLevelOverrides.
 * PopulateDocxLvlData copies one lvl's properties into a DocxLvl, and GetFormattedText turns
 * %1..%n placeholders into numbers. Levels arrays are shared by reference between abstract entries
 * and nums, so a curNum change made through one is seen through all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;

internal partial class Module1
{
    /// <summary>
    /// Works in stages, and each stage needs the one before it: abstract entries first, then style
    /// links, then nums, which look up abstract entries by id. Between stages qv is called, and any
    /// status other than 1 is returned at once; otherwise the result of the last qv call is
    /// returned. With no numbering part, numPart is set to null and only the last check runs.
    /// </summary>
    internal static unsafe int PopulateNumberingPart(DocxInfo docxInfo, _PAGEELEMENTS* pDocxBodyElements)
    {
        DocumentFormat.OpenXml.Packaging.NumberingDefinitionsPart numDefinitionPart = docxInfo.docPart.NumberingDefinitionsPart;
        docxInfo.numPart = numDefinitionPart;

        if (numDefinitionPart != null)
        {
            // A nonzero value is treated as a GCHandle, but only while the load flag is set; in
            // that case an existing abstract array is reused instead of re-reading the XML.
            uint pListOfAbstractNum = pDocxBodyElements->listOfAbstractNum;
            if (0 != pListOfAbstractNum && docxInfo.flags.isLoad != 0)
            {
                System.IntPtr pfov = new System.IntPtr(pListOfAbstractNum);
                GCHandle shandle = GCHandle.FromIntPtr(pfov);
                DocxAbstractNumbering[] sourcepSt = (DocxAbstractNumbering[])shandle.Target;
                if (sourcepSt != null)
                {
                    // A new array of the same length is created and passed to tz with the source,
                    // so docxAbstractNumList is not the handle's target array itself.
                    DocxAbstractNumbering[] destpSt = new DocxAbstractNumbering[sourcepSt.Length];
                    docxInfo.docxAbstractNumList = destpSt;
                    tz(sourcepSt, destpSt);
                }
            }
            int success = qv(docxInfo.pDispatchExtra);
            if (success != 1)
                return success;
            // The abstract list is read from XML only when no array came from the handle.
            if (null == docxInfo.docxAbstractNumList)
            {

                int styleLinkFound = 0;
                int index = 0;
                // Descendants yields abstractNum elements in document order, so slot index in
                // docxAbstractNumList matches position in this list. The style-link pass relies on
                // that when it reads the declared id through index3.
                List<DocumentFormat.OpenXml.Wordprocessing.AbstractNum> abstractNumList
                    = docxInfo.numPart.Numbering.Descendants<DocumentFormat.OpenXml.Wordprocessing.AbstractNum>().ToList();
                docxInfo.docxAbstractNumList = new DocxAbstractNumbering[abstractNumList.Count];
                foreach (DocumentFormat.OpenXml.Wordprocessing.AbstractNum abstractNum in abstractNumList)
                {
                    docxInfo.docxAbstractNumList[index] = new DocxAbstractNumbering();
                    if (null != abstractNum.NumberingStyleLink && null != abstractNum.NumberingStyleLink.Val)
                    {
                        docxInfo.docxAbstractNumList[index].numStyleLink = abstractNum.NumberingStyleLink.Val.Value;
                        styleLinkFound = 1;
                    }
                    docxInfo.docxAbstractNumList[index].pOverrideNumIDUpdated = new List<int>();
                    // Slot count: one slot for singleLevel, nine otherwise, including when
                    // multiLevelType is absent. For example, a singleLevel abstract whose lvl
                    // elements have ilvl 0 to 8 keeps only ilvl 0; the rest fail the range check
                    // below.
                    var multilvlType = abstractNum.MultiLevelType;
                    int ilvl;
                    if (null != multilvlType)
                    {
                        if (!multilvlType.Val.Value.Equals(MultiLevelValues.SingleLevel))
                            ilvl = 9;
                        else
                            ilvl = 1;
                    }
                    else
                        ilvl = 9;
                    List<DocumentFormat.OpenXml.Wordprocessing.Level> lvlList
                        = abstractNum.Descendants<DocumentFormat.OpenXml.Wordprocessing.Level>().ToList();
                    // An abstractNum with no lvl children keeps levels null and gets no
                    // abstractNumId here. The style-link pass may still fill both.
                    if (lvlList.Count > 0)
                    {
                        docxInfo.docxAbstractNumList[index].levels = new DocxLevel[ilvl];
                        int index2 = 0;

                        for (; index2 < ilvl; index2++)
                        {
                            docxInfo.docxAbstractNumList[index].levels[index2] = new DocxLevel();
                        }
                        docxInfo.docxAbstractNumList[index].abstractNumId = abstractNum.AbstractNumberId.Value;
                        foreach (DocumentFormat.OpenXml.Wordprocessing.Level level in lvlList)
                        {
                            int levelIndex = level.LevelIndex;
                            // An ilvl outside the slot range is skipped so the array index stays
                            // valid. Slots no lvl reaches keep an empty DocxLevel whose lvl is
                            // null.
                            if (levelIndex < 0 || levelIndex >= ilvl)
                                continue;
                            docxInfo.docxAbstractNumList[index].levels[level.LevelIndex].lvl = level;
                            if (null != level.StartNumberingValue)
                            {
                                // curNum is seeded with the level's start value; without a start
                                // element it keeps the DocxLevel default.
                                docxInfo.docxAbstractNumList[index].levels[level.LevelIndex].curNum = level.StartNumberingValue.Val.Value;
                            }
                        }
                    }
                    index = index + 1;
                }

                success = qv(docxInfo.pDispatchExtra);
                if (success != 1)
                    return success;

                // Style-link pass: an abstract that only names a numbering style borrows the
                // levels of another abstract. The value aem returns for the link is matched
                // against num ids, and that num's abstractNumId picks which abstract entry's
                // levels are borrowed.
                if (styleLinkFound != 0)
                {
                    int index3 = 0;
                    for (; index3 < docxInfo.docxAbstractNumList.Length; index3++)
                    {
                        if (docxInfo.docxAbstractNumList[index3].numStyleLink != null)
                        {
                            int referredStyleId = aem(docxInfo,
                                                docxInfo.docxAbstractNumList[index3].numStyleLink);

                            // The num list is re-read for every linked entry, and every match
                            // scans all abstract entries, so the cost grows with links times nums
                            // times abstracts.
                            List<NumberingInstance> numberingInstanceList
                                = docxInfo.numPart.Numbering.Descendants<DocumentFormat.OpenXml.Wordprocessing.NumberingInstance>().ToList();
                            foreach (NumberingInstance num in numberingInstanceList)
                            {
                                if (num.NumberID.Value == referredStyleId)
                                {
                                    int index4 = 0;
                                    for (; index4 < docxInfo.docxAbstractNumList.Length; index4++)
                                    {
                                        DocxAbstractNumbering abstrNum = docxInfo.docxAbstractNumList[index4];
                                        if (abstrNum.abstractNumId == num.AbstractNumId.Val.Value)
                                        {
                                            DocxLevel[] levels = abstrNum.levels;
                                            if (null != levels)
                                            {
                                                // Only the array reference is copied, so counters
                                                // advanced through the borrowing entry also move the
                                                // lender's counters.
                                                docxInfo.docxAbstractNumList[index3].levels = levels;
                                                // The borrowing entry takes its declared id, which
                                                // the instances that name it give.
                                                docxInfo.docxAbstractNumList[index3].abstractNumId = abstractNumList[index3].AbstractNumberId.Value;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            success = qv(docxInfo.pDispatchExtra);
            if (success != 1)
                return success;

            // Builds one DocxNumbering per num element, in document order.
            List<NumberingInstance> numIns
               = docxInfo.numPart.Numbering.Descendants<DocumentFormat.OpenXml.Wordprocessing.NumberingInstance>().ToList();
            docxInfo.docxNumList = new DocxNumbering[numIns.Count];

            int numIndex = 0;
            foreach (NumberingInstance num in numIns)
            {
                docxInfo.docxNumList[numIndex] = new DocxNumbering();
                docxInfo.docxNumList[numIndex].numId = num.NumberID.Value;
                // Overrides are collected for every num, even one that later matches no abstract
                // entry.
                GetLevelOverrideMap(docxInfo, num, docxInfo.docxNumList[numIndex]);

                int index = 0;
                // The loop does not break, so if several abstract entries carry the same id, the
                // last one wins. With no match, abstractNum stays null, and GetLabelInfo then
                // returns 0 for this num.
                for (; index < docxInfo.docxAbstractNumList.Length; index++)
                {
                    DocxAbstractNumbering temp = docxInfo.docxAbstractNumList[index];
                    if (num.AbstractNumId.Val == temp.abstractNumId)
                    {
                        docxInfo.docxNumList[numIndex].abstractNum = temp;
                        docxInfo.docxNumList[numIndex].abstractNumId = docxInfo.docxAbstractNumList[index].abstractNumId;
                        docxInfo.docxNumList[numIndex].numId = num.NumberID.Value;
                    }
                }
                numIndex = numIndex + 1;

                // The status is checked after every num, so a non-1 status stops the loop and
                // leaves the rest of docxNumList null.
                success = qv(docxInfo.pDispatchExtra);
                if (success != 1)
                    return success;
            }
        }
        return qv(docxInfo.pDispatchExtra);
    }

    /// <summary>
    /// Returns 1 and sets levels and lastNumList when the first num whose id is numId has an
    /// abstract entry with levels. In every other case it returns 0 and leaves levels as passed in.
    /// A null docxNumList also gives 0.
    /// </summary>
    internal static int GetLabelInfo(DocxInfo docxInfo, int numId, ref DocxLevel[] levels)
    {
        int index = 0;

        if (docxInfo.docxNumList == null)
            return 0;

        for (; index < docxInfo.docxNumList.Length; index++)
            if (docxInfo.docxNumList[index] != null && docxInfo.docxNumList[index].numId == numId)
                break;

        if (index != docxInfo.docxNumList.Length)
        {
            DocxAbstractNumbering abstrNum;

            abstrNum = docxInfo.docxNumList[index].abstractNum;

            if (abstrNum != null && abstrNum.levels != null)
            {
                docxInfo.lastNumList = abstrNum.abstractNumId;
                levels = docxInfo.docxNumList[index].abstractNum.levels;
                DocxNumbering[] NumList = docxInfo.docxNumList;
                DocxNumbering numsingleList = NumList[index];
                if (numsingleList.lvlOverride != null)
                {
                    DocxFlags tempFlags = docxInfo.flags;
                    // Overrides are skipped only when both isLoad and isRender are 1.
                    if (tempFlags.isLoad != 1 || tempFlags.isRender != 1)
                    {
                        // pOverrideNumIDUpdated on the abstract entry records which num ids have
                        // already applied their overrides. A num's start values therefore reset
                        // curNum once, not on every paragraph that asks for this num's label.
                        if (NumList != null && numsingleList.abstractNum.pOverrideNumIDUpdated.IndexOf(numId) == -1)
                        {
                            UpdateLevelOverrides(levels, docxInfo.docxNumList[index].lvlOverride);
                            docxInfo.docxNumList[index].abstractNum.pOverrideNumIDUpdated.Add(numId);
                        }
                    }
                }
                return 1;
            }

            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Adds one DocxLevelOverride per lvlOverride descendant, in order, and always returns 1.
    /// startOverride is -1 when there is no startOverride element and also when its value is 0;
    /// UpdateLevelOverrides skips -1, so a restart at 0 is never applied. When ilvl is absent,
    /// lvlIndex keeps its default.
    /// </summary>
    internal static int GetLevelOverrideMap(DocxInfo docxInfo, NumberingInstance numIns, DocxNumbering num)
    {

        List<LevelOverride> lvlOvrrdLst = numIns.Descendants<DocumentFormat.OpenXml.Wordprocessing.LevelOverride>().ToList();
        num.lvlOverride = new DocxLevelOverride[lvlOvrrdLst.Count];
        int index4 = 0;
        foreach (LevelOverride lvlOvrdBlk in lvlOvrrdLst)
        {
            num.lvlOverride[index4] = new DocxLevelOverride();
            if (null != lvlOvrdBlk.LevelIndex)
            {
                num.lvlOverride[index4].lvlIndex = (int)lvlOvrdBlk.LevelIndex;
            }
            if (null != lvlOvrdBlk.StartOverrideNumberingValue && 0 != (int)lvlOvrdBlk.StartOverrideNumberingValue.Val)
            {
                num.lvlOverride[index4].startOverride = (int)lvlOvrdBlk.StartOverrideNumberingValue.Val;
            }
            else
            {
                num.lvlOverride[index4].startOverride = (int)-1;
            }
            if (null != lvlOvrdBlk.Level)
            {
                // The override's own lvl element is stored as is; nothing here merges it into the
                // abstract's levels.
                num.lvlOverride[index4].Overridelevel = lvlOvrdBlk.Level;
            }
            index4 = index4 + 1;
        }
        return 1;
    }

    /// <summary>
    /// Walks the lvl's children in order and copies each known kind into docxLvl. Returns 1, or
    /// -100 when aby reports -100. For each kind, the typed property on lvl is read first; it gives
    /// the first child of that type, so if a lvl has two lvlText children, both visits store the
    /// first one's value.
    /// </summary>
    internal static int PopulateDocxLvlData(DocxInfo docxInfo, DocumentFormat.OpenXml.Wordprocessing.Level lvl, DocxLvl docxLvl)
    {
        OpenXmlElement lvlElement = lvl.GetFirstChild<OpenXmlElement>();
        while (null != lvlElement)
        {
            if (lvlElement is LevelText)
            {
                if (null != lvl.LevelText)
                    docxLvl.text = lvl.LevelText.Val.Value;
                else
                    docxLvl.text = ((LevelText)lvlElement).Val.Value;
            }

            else if (lvlElement is NumberingFormat)
            {
                if (null != lvl.NumberingFormat)
                    docxLvl.numFrm = lvl.NumberingFormat.Val.Value;
                else
                    docxLvl.numFrm = ((NumberingFormat)lvlElement).Val.Value;
            }

            else if (lvlElement is StartNumberingValue)
            {
                if (null != lvl.StartNumberingValue)
                    docxLvl.start = lvl.StartNumberingValue.Val.Value;
                else
                    docxLvl.start = ((StartNumberingValue)lvlElement).Val.Value;
            }

            else if (lvlElement is LevelSuffix)
            {
                if (null != lvl.LevelSuffix)
                    docxLvl.suff = lvl.LevelSuffix.Val.Value;
                else
                    docxLvl.suff = ((LevelSuffix)lvlElement).Val.Value;
            }

            else if (lvlElement is ParagraphStyleIdInLevel)
            {
                if (null != lvl.ParagraphStyleIdInLevel)
                    docxLvl.pStyle = lvl.ParagraphStyleIdInLevel.Val.Value;
                else
                    docxLvl.pStyle = ((ParagraphStyleIdInLevel)lvlElement).Val.Value;
            }

            else if (lvlElement is PreviousParagraphProperties)
            {
                OpenXmlElement prevElement = ((PreviousParagraphProperties)lvlElement).GetFirstChild<OpenXmlElement>();
                // Paragraph properties are handled only when fromStyle is 0. Their first child
                // goes to aby with docxPrgPr, and a -100 from aby stops the walk, so later
                // children such as rPr or lvlJc are left unread.
                if (docxInfo.fromStyle == 0 && aby(docxInfo, prevElement, docxInfo.docxPrgPr, null, 0, 0) == -100)
                    return -100;
            }

            else if (lvlElement is NumberingSymbolRunProperties)
            {
                // Stores the first child of rPr, not the rPr element itself, so a caller can walk
                // the run properties from there.
                docxLvl.rPrElement = ((NumberingSymbolRunProperties)lvlElement).GetFirstChild<OpenXmlElement>();
            }
            else if (lvlElement is LevelJustification)
            {
                LevelJustification valElement = (LevelJustification)lvlElement;
                // Only the text "right" sets the flag. Any other value leaves bIsLvlJustRight as
                // it was, with no reset to 0.
                if (null != valElement.Val && null != valElement.Val.InnerText && valElement.Val.InnerText.Equals("right"))
                {
                    docxLvl.bIsLvlJustRight = 1;
                }
            }
            lvlElement = lvlElement.NextSibling();
        }
        return 1;
    }

    /// <summary>
    /// For bullets the level text is returned unchanged. Otherwise each level i from 0 to ilvl
    /// replaces %(i+1): start is curNum, and curStart is curNum minus 1 but at least the level's
    /// start value (1 when absent). Example: text "%1.%2.", ilvl 1, curNum 3 and 2, both starts 1,
    /// no overrides: level 0 gives max(2,1)=2, level 1 gives its start 2, so the result is "2.2.".
    /// Every level from 0 to ilvl must have lvl set.
    /// </summary>
    internal static string GetFormattedText(DocxLevel[] levels, int ilvl, DocxLvl docxLvl, DocxLevelOverride[] lvlOverride)
    {
        Boolean isValSet = true;
        String value = null;
        int i = 0, start, curStart, val1;
        String pNumStr, pCurStr = null;

        System.Globalization.CultureInfo novalue = new System.Globalization.CultureInfo("en-US");
        if (null == value && null != docxLvl.text)
            value = docxLvl.text;

        if (NumberFormatValues.Bullet == docxLvl.numFrm)
            value = docxLvl.text;
        else
        {
            for (i = 0; i < ilvl + 1 && i < levels.Length; ++i)
            {
                DocxLevel levelElement = levels[i];
                curStart = levelElement.curNum;
                start = curStart;
                curStart--;
                val1 = 1;
                if (null != levels[i].lvl.StartNumberingValue && levels[i].lvl.StartNumberingValue.Val.HasValue == isValSet)
                    val1 = levels[i].lvl.StartNumberingValue.Val;
                curStart = curStart >= val1 ? curStart : val1;


                // Each level's number is written in that level's own format: roman and letter
                // formats have their branches, and every other format, decimal included, falls
                // to the decimal branch.
                NumberFormatValues levelFormat = i == ilvl || levels[i].lvl.NumberingFormat?.Val == null ? docxLvl.numFrm : levels[i].lvl.NumberingFormat.Val.Value;
                // One is subtracted from both the switch value and every case label, so this
                // chooses by format exactly as a plain switch would.
                switch (((int)(levelFormat)) - 1)
                {
                    case (int)NumberFormatValues.UpperRoman - 1:
                        pNumStr = intToRoman(start, true);
                        pCurStr = intToRoman(curStart, true);
                        break;
                    case (int)NumberFormatValues.LowerRoman - 1:
                        pNumStr = intToRoman(start, false);
                        pCurStr = intToRoman(curStart, false);
                        break;
                    case (int)NumberFormatValues.UpperLetter - 1:
                        pNumStr = ToAlphaNumbering(start, true);
                        pCurStr = ToAlphaNumbering(curStart, true);
                        break;
                    case (int)NumberFormatValues.LowerLetter - 1:
                        pNumStr = ToAlphaNumbering(start, false);
                        pCurStr = ToAlphaNumbering(curStart, false);
                        break;
                    default:
                        pNumStr = System.Convert.ToString(start, novalue);
                        pCurStr = System.Convert.ToString(curStart, novalue);
                        break;
                }
                if (null != value)
                {
                    // The level being labelled always shows curNum itself, not the clamped value.
                    if (ilvl == i)
                    {
                        value = value.Replace("%" + (i + 1), pNumStr);
                    }
                    else if (null != lvlOverride && lvlOverride.Length > i)
                    {
                        DocxLevelOverride ovrLvl = lvlOverride[i];
                        if (null != ovrLvl && levels[i].curNum == ovrLvl.startOverride)
                            value = value.Replace("%" + (i + 1), pNumStr);
                        else
                            value = value.Replace("%" + (i + 1), pCurStr);
                    }
                    else
                    {
                        // Without overrides, an ancestor shows curNum only while curNum equals its
                        // start value; once it has moved on, it shows curNum minus 1, clamped to
                        // the start.
                        if (null != levels[i].lvl.StartNumberingValue && levels[i].lvl.StartNumberingValue.Val == levels[i].curNum)
                            value = value.Replace("%" + (i + 1), pNumStr);
                        else
                            value = value.Replace("%" + (i + 1), pCurStr);
                    }
                }
            }
        }
        // A null result remains possible when docxLvl.text is null.
        if (null == value && null != docxLvl.text)
            value = docxLvl.text;

        return value;
    }

    /// <summary>
    /// Returns the first override whose lvlIndex equals ilvl, or null when none matches.
    /// levelsOverride must not be null.
    /// </summary>
    internal static DocxLevelOverride GetLevelOverride(DocxLevelOverride[] levelsOverride, int ilvl)
    {
        int index = 0;
        DocxLevelOverride levelOvrd;

        for (int length = levelsOverride.Length; index < length; index++)
        {
            levelOvrd = levelsOverride[index];
            if (levelOvrd.lvlIndex == ilvl)
                return levelOvrd;
        }
        return null;
    }

    /// <summary>
    /// Each override is applied at most once: updated is set to 1 even when nothing is written,
    /// either because startOverride is -1 or because lvlIndex is outside levels. Later calls then
    /// skip it. An applied override sets that level's curNum to startOverride. For example, a
    /// startOverride of 5 on lvlIndex 0 makes levels[0].curNum 5.
    /// </summary>
    internal static void UpdateLevelOverrides(DocxLevel[] levels, DocxLevelOverride[] lvlOverride)
    {
        int index = 0;
        for (int length = lvlOverride.Length; index < length; index++)
        {
            DocxLevelOverride lvlOvrd = lvlOverride[index];
            if (lvlOvrd.updated == 0)
            {
                int numStart = lvlOvrd.startOverride;
                if (numStart != -1 && lvlOvrd.lvlIndex >= 0 && lvlOvrd.lvlIndex < levels.Length)
                {
                    levels[lvlOvrd.lvlIndex].curNum = numStart;
                }
                lvlOverride[index].updated = 1;
            }
        }
    }
}
