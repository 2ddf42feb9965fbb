/*
 * Evaluates VML shape formulas, parses the parameter tokens of VML path strings, lays out VML text
 * boxes, draws page borders and builds and searches the document font table. wy turns each formula
 * element of a shape type into an operation code plus up to three argument strings, and wv later
 * evaluates those entries in order, storing each result in formulaValue. wh reads path parameters,
 * where an "@n" token takes entry n's formulaValue, so wv must run before the formula values are
 * meaningful. Text boxes are chained through wn into a linked list on docxInfo, and fonts from the
 * font table part are chained by xt and searched by name in xu.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Vml;
using DocxWindows;

internal unsafe partial class Module1
{
   #region VV
   /// <summary>
   /// Lays out a text box's content only when fit-shape-to-text is on, writing the measured height
   /// through contentHeight and flagging vertical flow; returns -100 if layout aborts, otherwise 1.
   /// The flag is only ever set to 1 here, never cleared, so the caller's initial value of
   /// *fitShapeToText also counts.
   /// </summary>
   internal static unsafe int vv(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, double* contentHeight, double shapeWidth, DocxPictureStyle pictStyle, int* fitShapeToText, int* verticalTextFlow)
   {
      Boolean first = true;
      String nextTextbox = null;

      DocumentFormat.OpenXml.Vml.TextBox textBox = (DocumentFormat.OpenXml.Vml.TextBox)element;
      TextBoxContent textBoxContent = textBox.GetFirstChild<TextBoxContent>();
      // A fresh style object receives only the text box's own style attribute; the passed-in
      // pictStyle is still used for the shape's height below.
      DocxPictureStyle docxPictStyle = new DocxPictureStyle();

      if (textBox.Style != null)
      {
         vh(docxInfo, docxPrgShapes, textBox.Style.Value, element, docxPictStyle, 1);
         if (docxPictStyle.nextTextbox != null)
         {
            nextTextbox = docxPictStyle.nextTextbox;
         }
         if (docxPictStyle.fitShapeToText == first)
         {
            *fitShapeToText = 1;
         }
      }
      // Stays null when the content has no children, and is then passed to wo as is.
      OpenXmlElement txtBoxContElemFirstChild = null;
      if (textBoxContent.HasChildren)
      {
         txtBoxContElemFirstChild = textBoxContent.GetFirstChild<OpenXmlElement>();
      }

      if(*fitShapeToText != 0)
      {
         // Laying out the content to measure it moves the shared vertical cursor, so it is saved
         // here and restored after the switch to leave the page position untouched.
         double savedYPos = docxInfo.controls.yPos;

         int textFlow = 0;
         textFlow = (int)docxPictStyle.textFlow;
      
      
         // Horizontal text is laid out within the shape width; the two top-to-bottom flows use the
         // shape's height as the line extent instead, because lines then run down the shape.
         switch ((DocxWindows.TextFlow)textFlow)
         {
            default:
                  if (wo(docxInfo, txtBoxContElemFirstChild, docxPrgShapes, shapeWidth, pictStyle, nextTextbox, contentHeight, 1) == -100)
                  {
                     return -100;
                  }
                  break;
               case DocxWindows.TextFlow.TopToBottomLeftToRight:
               case DocxWindows.TextFlow.TopToBottomRightToLeft:
                  if (wo(docxInfo, txtBoxContElemFirstChild, docxPrgShapes, pictStyle.height, pictStyle, nextTextbox, contentHeight, 1) == -100)
                  {
                     return -100;
                  }
                  
                  *verticalTextFlow = 1;
                  break;
            
         }

         docxInfo.controls.yPos = savedYPos;

      }
      return 1;

      
   }
   #endregion

   #region WD
   /// <summary>
   /// True when the character at index is a comma or a space; an index past the end gives false.
   /// </summary>
   internal static bool wd(char[] path, int index)
   {
      return (index >= path.Length) ? false : ", ".IndexOf(path[index]) != -1;
   }
   #endregion

   #region WE
   /// <summary>
   /// True when the character at index is one of the listed letters; wh uses this to end a
   /// parameter without consuming the letter.
   /// </summary>
   internal static bool we(char[] path, int index)
   {
      return (index >= path.Length) ? false : "mlcxetrvnawq".IndexOf(path[index]) != -1;
   }
   #endregion

   #region WF
   /// <summary>
   /// True when the character at index starts a two-character token. 'c' and 'e' count only when
   /// followed by 'm', so "cm" matches but a lone 'c' does not; the other listed characters match
   /// by themselves.
   /// </summary>
   internal static bool wf(char[] path, int index)
   {
      if(index >= path.Length)
      {
         return false;
      }
      char[] array = "%cmipe".ToCharArray();
      for (int i = 0; i < array.Length; i++)
      {
         char c = path[index];
         if (c == array[i])
         {
            switch(c)
            {
               case 'c':
               case 'e':
                  {
                     int num = index + 1;
                     return num < path.Length && path[num] == 'm';
                  }
               default:
                  return true;
            }
         }
      }
      return false;
   }
   #endregion

   #region WH
   internal static int wh(DocxInfo docxInfo, char[] path, int curIndex, int nParamerters, double[] paramerters, DocxFormulas[] docxFormulas)
   {
      int index = curIndex;
      for(int i = 0; i < nParamerters; i++)
      {
         string valuName = null;
         double num = 0;
         // Accumulates one token; a comma or space is consumed and ends it, a letter from we ends
         // it but is left for the caller, and the end of the path ends it.
         while (true)
         {
            if(index >= path.Length)
            {
               break;
            }
            if (wd(path, index))
            {
               index++;
               break;
            }
            if (we(path, index))
            {
               break;
            }
            if (wf(path, index))
            {
               // Two-character tokens are appended whole, so "cm" is never split into separate
               // characters.
               valuName += path[index];
               index++;
               if (index < path.Length)
               {
                  valuName += path[index];
                  index++;
               }
               continue;
            }
            char c = path[index];
            if(c == '@')
            {
               // '@' is accepted only at the start of a token; a second '@' or one after other
               // characters ends the current parameter.
               if(num != 0 || (valuName != null && (valuName == null || !valuName.Equals(""))))
               {
                  break;
               }
               valuName += path[index];
               index++;
               num = 1;
            }
            else
            {
               if (c != 'h')
               {
                  valuName += c;
                  index++;
               }
               else
               {
                  // An 'h' skips itself and the following character and ends the parameter.
                  index += 2;
                  break;
               }
            }
         }
         // "@n" tokens index into the evaluated formulas; an index out of range leaves the
         // parameter unchanged.
         if (docxFormulas != null && valuName != null && valuName.Length > 0 && valuName[0] == '@')
         {

            char[] temv = new char[20];
            int lengthName = valuName.Length;
            if (lengthName - 1 <= temv.Length)
            {
               valuName.CopyTo(1, temv, 0, lengthName-1);
               int n = Convert.ToInt32(new string(temv));
               if(n >= 0 && docxFormulas.Length > n)
               paramerters[i] = docxFormulas[n].formulaValue;
            }
         }
         else
         if (valuName != null)
         {
            // Any other non-empty token is converted by pr; an empty token (for example between
            // two commas) leaves the parameter as it was.
            paramerters[i] = pr(docxInfo, valuName);
         }
      }
      return index;
   }
   #endregion

   #region WN
   /// <summary>
   /// Appends a new node to the text box linked list, recording the element and the id of the box
   /// it links to; the first call also creates the head, and it always returns 1.
   /// </summary>
   internal static int wn(DocxInfo docxInfo, OpenXmlElement element, String nextTextbox)
   {
      
      if(docxInfo.docxTextBox.first == null)
      {
         DocxTextBox textBox = new DocxTextBox();
         docxInfo.docxTextBox.last = textBox;
         docxInfo.docxTextBox.first = textBox;
         docxInfo.docxTextBox.last.next = null;
      }
      else
      {
         docxInfo.docxTextBox.last.next = new DocxTextBox();
         docxInfo.docxTextBox.last = docxInfo.docxTextBox.last.next;
      }

      docxInfo.docxTextBox.last.id = nextTextbox;
      docxInfo.docxTextBox.last.element = element;

      return 1;
   }
   #endregion

   #region WR
   /// <summary>
   /// Finds a point on an ellipse around (x, y) for an angle in degrees. The angle is folded into
   /// 0..90 with a quadrant number that chooses the signs; the radius is interpolated linearly from
   /// majorAxes at 0 to minorAxes at 90. Example: ang 30, axes 100 and 50 give radius 100 -
   /// 50/90*30 = 83.33, pixY = 41.67, pixX = 72.17, so the point is (x - 72.17, y - 41.67).
   /// </summary>
   internal static unsafe void wr(double ang, double x, double y, double majorAxes, double minorAxes, L_POINTD *centerPoint)
   {
      int order = 1;
      double newAng = ang;
      double pixX;
      double pixY;

      if (ang >= 0)
      {
         if (ang > 90.0 && ang <= 180.0)
         {
            newAng = 180.0 - ang;
            order = 2;
         }
         else
            if (ang > 180 && ang < 270.0)
         {
            newAng = ang - 180.0;
            order = 3;
         }
         else
            if (ang >= 270.0 && ang < 360.0)
         {
            newAng =  360.0 - ang;
            order = 4;
         }
      }
      else
      {
         // Negative angles are shifted up by one turn first, so -30 becomes 330, folds to 30 and
         // takes quadrant 4.
         ang = ang + 360.0;
         newAng = ang;
         if(ang > 90.0 && ang < 180.0)
         {
            newAng = 180.0-ang;
            order = 2;
         }
         else
         if(ang > 180.0 && ang < 270.0)
         {
            newAng = ang - 180.0;
            order = 3;
         }
         else
         if(ang > 270.0 && ang < 360.0)
         {
            newAng = 360.0 - ang;
            order = 4;
         }
      }
      double newMinAxes = (majorAxes - (majorAxes - minorAxes)/90.0 * newAng);
      // The constant converts degrees to radians; pixX is the other leg of a right triangle whose
      // hypotenuse is the interpolated radius.
      pixY = Math.Sin(newAng * 0.0174532925) * newMinAxes;
      pixX = Math.Sqrt(newMinAxes*newMinAxes - pixY*pixY);
      if(order == 1)
      {
         centerPoint->x = x - pixX;
         centerPoint->y = y - pixY;
      }
      else
      if(order == 3)
      {
         centerPoint->x = pixX + x;
         centerPoint->y = pixY + y;
      }
      else
      if(order == 2)
      {
         centerPoint->x = pixX + x;
         centerPoint->y = y - pixY;
      }
      else
      if(order == 4)
      {
         centerPoint->x = x - pixX;
         centerPoint->y = pixY + y;
      }
   }
   #endregion

   #region WU
   /// <summary>
   /// Square root of the sum of the three squared values; wv uses it for the mod operation.
   /// </summary>
   internal static double wu(double v, double p1, double p2)
   {
      return Math.Sqrt(v * v + p1 * p1 + p2 * p2);
   }
   #endregion

   #region WV
   /// <summary>
   /// Evaluates the shape type's formulas in order, so a formula can use results of earlier ones
   /// through references resolved in wt. Missing argument strings count as 0, and each result is
   /// stored in the entry's formulaValue.
   /// </summary>
   internal static unsafe int wv(DocxInfo docxInfo, DocxShapeProp shapeProp, DocxShapeType shapeType, double width, double height, double x, double y)
   {
      double v = 0;
      double p1 = 0;
      double p2 = 0;

      int i = 0;
      DocxFormulas f;

      for (; i < shapeType.formulasCount; ++i)
      {
         v = 0;
         p1 = 0;
         p2 = 0;

         if (shapeType.formulasStruct[i].v != null)
         {
            DocxFormulas[] formulasStruct = shapeType.formulasStruct;
            v = wt(docxInfo, formulasStruct[i].v, width, height, x, y, shapeProp, shapeType.adjustArray, formulasStruct);
         }
         if (shapeType.formulasStruct[i].p1 != null)
         {
            DocxFormulas[] formulasStruct = shapeType.formulasStruct;
            p1 = wt(docxInfo, formulasStruct[i].p1, width, height, x, y, shapeProp, shapeType.adjustArray, formulasStruct);
         }

         if (shapeType.formulasStruct[i].p2 != null)
         {
            DocxFormulas[] formulasStruct = shapeType.formulasStruct;
            p2 = wt(docxInfo, formulasStruct[i].p2, width, height, x, y, shapeProp, shapeType.adjustArray, formulasStruct);
         }

         f = shapeType.formulasStruct[i];
         int num = f.operation;
         switch (num)
         {
            case 0:
               {
                  f.formulaValue = v;
                  break;
               }

            case 1:
               {
                  f.formulaValue = p1 + v - p2;
                  break;
               }

            // A zero divisor gives 0 instead of dividing.
            case 2:
               {
                  double temp = 0;
                  if (p2 != 0)
                  {
                     temp = p1*v/p2;
                  }
                  f.formulaValue = temp;
                  break;
               }

            case 3:
               {
                  f.formulaValue = (v + p1)*0.5;
                  break;
               }

            case 4:
               {
                  double v1;
                  if (v < 0)
                     v1 = -v;
                  else
                     v1 = v;
                  f.formulaValue = v1;
                  break;
               }

            case 5:
               {
                  double v1;

                  if (v < p1)
                     v1 = v;
                  else
                     v1 = p1;
                  f.formulaValue = v1;
                  break;
               }
            
            case 6:
               {
                  double v1;

                  if (v > p1)
                     v1 = v;
                  else
                     v1 = p1;
                  f.formulaValue = v1;
                  break;
               }
               
            // The "if" operation picks p1 when v is positive and p2 otherwise, so v equal to 0
            // selects p2.
            case 7:
               {
                  double v1;

                  if (v > 0)
                     v1 = p1;
                  else
                     v1 = p2;
                  f.formulaValue = v1;
                  break;
               }
            
            case 8:
               {
                  shapeType.formulasStruct[i].formulaValue = wu(v, p1, p2);
                  break;
               }
               
            // The angle is returned in degrees scaled by 65536, the same scale the sin, cos and
            // tan cases divide out of p1.
            case 9:
               {
                  f.formulaValue = ((Math.Atan2(p1, v) / (((2.0 * Math.PI) / 360.0)))) * 65536.0;
                  break;
               }
            
            case 10:
               {
                  // p1 is an angle in degrees times 65536; multiplying by 1/65536 and then by
                  // pi/180 gives radians, so p1 = 5898240 means 90 degrees.
                  f.formulaValue = (Math.Sin((p1 * 1.52587890625e-005) * ((2.0 * Math.PI) / 360.0)) * v);
                  break;
               }
            
            case 11:
               {
                  f.formulaValue = (Math.Cos((p1 * 1.52587890625e-005) * ((2.0 * Math.PI) / 360.0)) * v);
                  break;
               }

            case 12:
               {
                  f.formulaValue = (Math.Cos(Math.Atan2(p2, p1)) * v);
                  break;
               }
            
            case 13:
               {
                  f.formulaValue = (Math.Sin(Math.Atan2(p2, p1)) * v);
                  break;
               }
               
            case 14:
               {
                  // Angles p1 and p2 are scaled by 65536 before being added to v and subtracted,
                  // keeping the result in the same scaled units as v.
                  f.formulaValue = (p1*65536.0 + v - p2*65536.0);
                  break;
               }
               
            case 15:
               {
                  double temp;
                  // With p1 of 0 the result is 0 instead of dividing by zero.
                  if (p1 == 0)
                     temp = 0;
                  else
                     temp = (Math.Sqrt(1.0 - Math.Pow(v/p1, 2.0))*p2);
                  f.formulaValue = temp;
                  break;
               }
               
            case 16:
               {
                  f.formulaValue = (Math.Tan((p1 * 1.52587890625e-005) * ((2.0 * Math.PI) / 360.0)) * v);
                  break;
               }
               
            case 17:
               {
                  f.formulaValue = (Math.Sqrt(v));
                  break;
               }
               
            default:
               {
                  f.formulaValue = 0;
                  break;
               }
         }
      }

      // The result comes from qd rather than from the evaluation.
      return qd(docxInfo.pDispatchExtra);
   }
   #endregion

   #region WX
   /// <summary>
   /// Maps an operation name to the code wv switches on; any unknown name gives 18, which wv
   /// evaluates to 0. The codes do not follow the order of the checks: sqrt is 17 while sumangle,
   /// ellipse and tan are 14 to 16.
   /// </summary>
   internal static int wx(String operationString)
   {
      if (operationString.Equals("val"))
      {
         return 0;
      }
      else if (operationString.Equals("sum"))
      {
         return 1;
      }
      else if (operationString.Equals("prod"))
      {
         return 2;
      }
      else if (operationString.Equals("mid"))
      {
         return 3;
      }
      else if (operationString.Equals("abs"))
      {
         return 4;
      }
      else if (operationString.Equals("min"))
      {
         return 5;
      }
      else if (operationString.Equals("max"))
      {
         return 6;
      }
      else if (operationString.Equals("if"))
      {
         return 7;
      }
      else if (operationString.Equals("mod"))
      {
         return 8;
      }
      else if (operationString.Equals("atan2"))
      {
         return 9;
      }
      else if (operationString.Equals("sin"))
      {
         return 10;
      }
      else if (operationString.Equals("cos"))
      {
         return 11;
      }
      else if (operationString.Equals("cosatan2"))
      {
         return 12;
      }
      else if (operationString.Equals("sinatan2"))
      {
         return 13;
      }
      else if (operationString.Equals("sqrt"))
      {
         return 17;
      }
      else if (operationString.Equals("sumangle"))
      {
         return 14;
      }
      else if (operationString.Equals("ellipse"))
      {
         return 15;
      }
      else if (operationString.Equals("tan"))
      {
         return 16;
      }

      return 18;
   }
   #endregion

   #region WY
   /// <summary>
   /// Builds a table of 128 formula entries for a shape type from the formula child elements of
   /// element. Entries past 128 are ignored, and each equation is split on spaces into operation,
   /// v, p1 and p2; fields not present stay null.
   /// </summary>
   internal static int wy(DocxShapeType shapeType, OpenXmlElement element)
   {
      String[] formulaArray;
      OpenXmlElement curFormula = element.FirstChild;
      shapeType.formulasStruct = new DocxFormulas[128];

      int k = 0;
      for(; k < 128; ++k)
      {
         shapeType.formulasStruct[k] = new DocxFormulas();
      }
      if (shapeType.formulasStruct == null) return -1;
      
      if (curFormula != null)
      {
         do 
         {
            // Children that are not formula elements are skipped without taking a slot.
            if (curFormula as DocumentFormat.OpenXml.Vml.Formula != null && shapeType.formulasCount < shapeType.formulasStruct.Length)
            {
               formulaArray = pq(((DocumentFormat.OpenXml.Vml.Formula)curFormula).Equation.Value, " ");
               if (formulaArray.Length >= 1)
               {
                  shapeType.formulasStruct[shapeType.formulasCount].operation = wx(formulaArray[0]);
               }
               if (formulaArray.Length >= 2)
               {
                  shapeType.formulasStruct[shapeType.formulasCount].v = formulaArray[1];
               }
               if (formulaArray.Length >= 3)
               {
                  shapeType.formulasStruct[shapeType.formulasCount].p1 = formulaArray[2];
               }
               if (formulaArray.Length >= 4)
               {
                  shapeType.formulasStruct[shapeType.formulasCount].p2 = formulaArray[3];
               }
               shapeType.formulasCount++;
            }
            curFormula = curFormula.NextSibling();
         }
         while (curFormula != null);
      }
      return 1;
   }
   #endregion

   #region XA
   /// <summary>
   /// Processes each shape type through wz; a null list does nothing.
   /// </summary>
   internal static void xa(DocxInfo docxInfo, List<Shapetype> shapeTypeList)
   {
      if (shapeTypeList != null)
      {
         
         foreach (var element in shapeTypeList)
         {
            
            wz(docxInfo, element);
            
         }
      }
   }
   #endregion

   #region XG
   /// <summary>
   /// Compares two ints through pointers by subtraction, giving a negative, zero or positive result
   /// for sorting.
   /// </summary>
   internal static unsafe int xg(void* a, void* b)
   {
      return (*((int*)(a))) - (*((int*)(b)));
   }
   #endregion

   #region XI
   /// <summary>
   /// Draws each page border side that is present, returning -100 as soon as a side fails. width
   /// and height are turned into the right and bottom coordinates of the border box rather than
   /// sizes.
   /// </summary>
   internal static unsafe int xi(DocxInfo docxInfo)
   {
      double height, width, xLeft, yTop;
      DocxSectPr docxSectPr = docxInfo.curSectPr;
      width = docxSectPr.pageWidth;
      height = docxSectPr.pageHeight;

      DocxPrBorders pageBorders = docxSectPr.pageBorders;
      // With pageSpace 1 the border spacing is measured inward from the page edge. Otherwise it is
      // measured outward from the text margins: a right margin of 96 and a converted spacing of 24
      // on a page 816 wide put the right line at 816 - (96 - 24) = 744.
      if (pageBorders.pageSpace == 1)
      {
         xLeft = tf(pageBorders.left.space, docxInfo.pageDPI, 72.0);
         yTop = tf(docxInfo.curSectPr.pageBorders.top.space, docxInfo.pageDPI, 72.0);
         width -= tf(docxInfo.curSectPr.pageBorders.right.space, docxInfo.pageDPI, 72.0);
         height -= tf(docxInfo.curSectPr.pageBorders.bottom.space, docxInfo.pageDPI, 72.0);
      }
      else
      {
         xLeft = docxSectPr.marginLeft - tf(pageBorders.left.space, docxInfo.pageDPI, 72.0);
         DocxSectPr docxSectPr2 = docxInfo.curSectPr;
         yTop = docxSectPr2.marginTop - tf(docxSectPr2.pageBorders.top.space, docxInfo.pageDPI, 72.0);
         DocxSectPr docxSectPr3 = docxInfo.curSectPr;
         width -= (docxSectPr3.marginRight - tf(docxSectPr3.pageBorders.right.space, docxInfo.pageDPI, 72.0));
         docxSectPr = docxInfo.curSectPr;
         height -= (docxSectPr.marginBottom - tf(docxSectPr.pageBorders.bottom.space, docxInfo.pageDPI, 72.0));
      }
      DocxPrBorder border = docxInfo.curSectPr.pageBorders.top;
      if (border.haveBorder != 0)
      {
         // Each side runs between two corners of the box: top from (xLeft, yTop) to (width, yTop),
         // left down x = xLeft, right down x = width, bottom along y = height.
         if (aci(docxInfo.engineDispatch, border, xLeft, yTop, width, yTop, docxInfo, DocxWindows.BorderSide.Top) == -100)
         {
            return -100;
         }
      }
      border = docxInfo.curSectPr.pageBorders.left;
      if (border.haveBorder != 0)
      {
         if (aci(docxInfo.engineDispatch, border, xLeft, yTop, xLeft, height, docxInfo, DocxWindows.BorderSide.Left) == -100)
         {
            return -100;
         }
      }
      border = docxInfo.curSectPr.pageBorders.right;
      if (border.haveBorder != 0)
      {
         if (aci(docxInfo.engineDispatch, border, width, yTop, width, height, docxInfo, DocxWindows.BorderSide.Right) == -100)
         {
            return -100;
         }
      }
      border = docxInfo.curSectPr.pageBorders.bottom;
      if (border.haveBorder != 0)
      {
         if (aci(docxInfo.engineDispatch, border, xLeft, height, width, height, docxInfo, DocxWindows.BorderSide.Bottom) == -100)
         {
            return -100;
         }
      }
      return 1;
   }
   #endregion

   #region XO
   /// <summary>
   /// Resolves a theme font reference to a font name: East Asian and bidirectional slots map to the
   /// cs name and ASCII and high-ANSI slots to the latin name of the major or minor scheme; any
   /// other value returns defFont.
   /// </summary>
   internal static String xo(DocxInfo docxInfo, ThemeFontValues themeFontValue, String defFont)
   {
      DocxThemeFonts docxThemeFonts = docxInfo.docxThemeFonts;
      switch (themeFontValue)
      {
         case ThemeFontValues.MajorEastAsia:
            return docxThemeFonts.major.cs;
         case ThemeFontValues.MajorBidi:
            return docxThemeFonts.major.cs;
         case ThemeFontValues.MajorAscii:
            return docxThemeFonts.major.latin;
         case ThemeFontValues.MajorHighAnsi:
            return docxThemeFonts.major.latin;
         case ThemeFontValues.MinorEastAsia:
            return docxThemeFonts.minor.cs;
         case ThemeFontValues.MinorBidi:
            return docxThemeFonts.minor.cs;
         case ThemeFontValues.MinorAscii:
            return docxThemeFonts.minor.latin;
         case ThemeFontValues.MinorHighAnsi:
            return docxThemeFonts.minor.latin;
      }
      return defFont;
   }
   #endregion

   #region XP
   /// <summary>
   /// Strips the dashes and braces from guid, parses the remaining 32 hex digits into 16 bytes and
   /// XORs them over the first 32 bytes of fontData in place. The key bytes are taken in reverse
   /// order and repeated: byte 0 uses key byte 15, byte 1 key byte 14, and byte 16 again key byte
   /// 15.
   /// </summary>
   internal static void xp(byte[] fontData, string guid)
   {
      guid = guid.Replace("-", "");
      guid = guid.Replace("}", "");
      guid = guid.Replace("{", "");
      byte[] array = new byte[16];
      for (int i = 0; i < array.Length; i++)
      {
         array[i] = Convert.ToByte(guid.Substring(i << 1, 2), 16);
      }
      for (int j = 0; j < 32; j++)
      {
         int num4 = array.Length;
         fontData[j] = (byte)(((int)array[num4 - j % num4 - 1] ^ (int)(fontData[j])));
      }
   }
   #endregion

   #region XT
   /// <summary>
   /// Appends one DocxFont to docxInfo's font list for each font element in the font table part,
   /// filled by xr; an xr result of -100 stops and is returned. With no font table part it returns
   /// 1 and adds nothing.
   /// </summary>
   internal static unsafe int xt(DocxInfo docxInfo)
   {
      if (docxInfo.docPart.FontTablePart == null)
      {
         return 1;
      }
      OpenXmlElement firstChild = ((OpenXmlElement)docxInfo.docPart.FontTablePart.Fonts).GetFirstChild<OpenXmlElement>();
      if (firstChild != null)
      {
         do
         {
            if (firstChild as Font != null)
            {
               DocxFont docxFont;
               // The list is created lazily, and if it already exists new fonts are appended after
               // its last node.
               if (docxInfo.fontTable == null)
               {
                  docxInfo.fontTable = new DocxFontTable();
                  docxFont = new DocxFont();
                  docxInfo.fontTable.first = docxFont;
                  docxInfo.fontTable.last =  docxFont;
               }
               else
               {

                  docxInfo.fontTable.last.next =  new DocxFont();
                  docxInfo.fontTable.last = docxInfo.fontTable.last.next;

               }
               Font font = (Font)firstChild;
               if (xr(docxInfo, font, docxInfo.fontTable.last) == -100)
               {
                  return -100;
               }
               // When a font has both a name and an alternate name and xs returns 0 for it, the
               // alternate name is marked for use.
               if (docxInfo.fontTable.last.altName != null && docxInfo.fontTable.last.name != null && xs(docxInfo.engineDispatchUtil, docxInfo.fontTable.last, docxInfo.pageDPI) == 0)
               {
                  docxInfo.fontTable.last.useAltName = true;
               }
            }
            firstChild = firstChild.NextSibling();
         }
         while (firstChild != null);
      }
      return qd(docxInfo.pDispatchExtra);
   }
   #endregion

   #region XU
   /// <summary>
   /// Linear search of the font list for the first font whose name equals font exactly; returns
   /// null when there is no list or no match.
   /// </summary>
   internal static DocxFont xu(DocxInfo docxInfo, String font)
   {
      DocxFontTable fontTable = docxInfo.fontTable;
      if (fontTable == null)
      {
         return null;
      }
      DocxFont docxFont = fontTable.first;
      if (docxFont != null)
      {
         do
         {
            if (docxFont.name.Equals(font))
            {
               break;
            }
            docxFont = docxFont.next;
         }
         while (docxFont != null);
         return docxFont;
      }
      return null;
   }
   #endregion

   #region XW
   /// <summary>
   /// Collects every VML shape type under the parent of the reference's element into a new list on
   /// hdrFtrRef, replacing any previous list; with no element nothing changes. Always returns 1.
   /// </summary>
   internal static int xw(DocxHeaderFooterRef hdrFtrRef)
   {
      OpenXmlElement element = hdrFtrRef.element;
      if (element != null)
      {
         List<DocumentFormat.OpenXml.Vml.Shapetype> shapeTypeList = new List<DocumentFormat.OpenXml.Vml.Shapetype>(element.Parent.Descendants<DocumentFormat.OpenXml.Vml.Shapetype>());
         hdrFtrRef.shapeTypeList = new List<DocumentFormat.OpenXml.Vml.Shapetype>();
         foreach (var item in shapeTypeList)
         {
            hdrFtrRef.shapeTypeList.Add(item);
         }
      }
      return 1;
   }
   #endregion

}
