/*
 * Copies Office Math settings and footnote/endnote data out of an Open XML document into
 * fixed-layout native blocks and other program objects. The math readers take a pointer to an
 * unmanaged struct and store enum codes, flags, integers and fixed-width UTF-16 font names at set
 * byte offsets. Fields whose XML element or value is absent are left as they were, so callers must
 * fill in defaults first. ReadMathParagraphProperties writes the same justification slot as
 * ReadMathProperties, so whichever runs last wins. The note helpers find a note by id and pass it
 * to separate measuring routines, and the frame and tab helpers compare, copy or fill plain
 * property objects.
 */
using System;
using System.Text;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Math;
using DocxWindows;


static partial class Module1
{
	/// <summary>
	/// Fills the block at mathProps from a math properties element and always returns 1. Most
	/// settings come from typed properties. Wrap indent, wrap right and the two limit locations
	/// come from a scan of the child elements. Slots used: 0 binary break, 4 subtraction break, 8
	/// justification, 12 display defaults, 16/20 left/right margin, 24/28 inter/intra spacing,
	/// 32/36 integral/n-ary limits, 40 font name, 296/300 post/pre spacing, 304 wrap indent, 308
	/// wrap right, 312 small fraction.
	/// </summary>
	internal unsafe static int ReadMathProperties(_MATH_PROPERTIES* mathProps, OpenXmlElement element)
	{
										int Ret_0;
										MathProperties properties;
										OpenXmlElement 		nodePr;

										// The direct cast means element must really be a
										// MathProperties, or this line throws
										// InvalidCastException.
										properties = (MathProperties)element;

										// Binary operator break position is stored as 0 for
										// before, 1 for after and 2 for repeat. For example, a
										// Repeat value writes 2 to offset 0. Any other value
										// leaves the slot unchanged.
										if (properties.BreakBinary != null && properties.BreakBinary.Val != null)
										{
																if (properties.BreakBinary.Val.Value == BreakBinaryOperatorValues.Before)
																{
																						*(int*)mathProps = 0;
																}
																else if (properties.BreakBinary.Val.Value == BreakBinaryOperatorValues.After)
																{
																						*(int*)mathProps = 1;
																}
																else if (properties.BreakBinary.Val.Value == BreakBinaryOperatorValues.Repeat)
																{
																						*(int*)mathProps = 2;
																}
										}

										// Subtraction break mode uses the codes 0 for minus-minus,
										// 1 for minus-plus and 2 for plus-minus, stored at offset
										// 4.
										if (properties.BreakBinarySubtraction != null && properties.BreakBinarySubtraction.Val != null)
										{
																if (properties.BreakBinarySubtraction.Val.Value == BreakBinarySubtractionValues.MinusMinus)
																{
																						*(int*)((byte*)mathProps + 4) = 0;
																}
																else if (properties.BreakBinarySubtraction.Val.Value == BreakBinarySubtractionValues.MinusPlus)
																{
																						*(int*)((byte*)mathProps + 4) = 1;
																}
																else if (properties.BreakBinarySubtraction.Val.Value == BreakBinarySubtractionValues.PlusMinus)
																{
																						*(int*)((byte*)mathProps + 4) = 2;
																}
										}

										// The justification codes are Left 0, Right 1, Center 2
										// and CenterGroup 3, in the same slot that
										// ReadMathParagraphProperties writes.
										if (properties.DefaultJustification != null && properties.DefaultJustification.Val != null)
										{
																if (properties.DefaultJustification.Val.Value == DocumentFormat.OpenXml.Math.JustificationValues.CenterGroup)
																{
																						*(int*)((byte*)mathProps + 8) = 3;
																}
																else if (properties.DefaultJustification.Val.Value == DocumentFormat.OpenXml.Math.JustificationValues.Center)
																{
																						*(int*)((byte*)mathProps + 8) = 2;
																}
																else if (properties.DefaultJustification.Val.Value == DocumentFormat.OpenXml.Math.JustificationValues.Left)
																{
																						*(int*)((byte*)mathProps + 8) = 0;
																}
																else if (properties.DefaultJustification.Val.Value == DocumentFormat.OpenXml.Math.JustificationValues.Right)
																{
																						*(int*)((byte*)mathProps + 8) = 1;
																}
										}

										// The usual on/off rule for this element: if it is present
										// with no value, it counts as on (1). False, Zero and Off
										// give 0, and any other value gives 1. If the element is
										// absent, the slot is not touched.
										if (properties.DisplayDefaults != null)
										{
																if (properties.DisplayDefaults.Val != null)
																{
																						if (properties.DisplayDefaults.Val.Value != DocumentFormat.OpenXml.Math.BooleanValues.False && properties.DisplayDefaults.Val.Value != DocumentFormat.OpenXml.Math.BooleanValues.Zero && properties.DisplayDefaults.Val.Value != DocumentFormat.OpenXml.Math.BooleanValues.Off)
																						{
																								*(int*)((byte*)mathProps + 12) = 1;
																						}
																						else
																						{
																								*(int*)((byte*)mathProps + 12) = 0;
																						}
																}
																else
																{
																						*(int*)((byte*)mathProps + 12) = 1;
																}
										}

										// Inter- and intra-equation spacing, the margins and
										// pre/post spacing are read as numbers and cut to int
										// before they are stored. No unit conversion is done here.
										if (properties.InterSpacing != null && properties.InterSpacing.Val != null)
										{
																*(int*)((byte*)mathProps + 24) = (int)properties.InterSpacing.Val.Value;
										}

										if (properties.IntraSpacing != null && properties.IntraSpacing.Val != null)
										{
																*(int*)((byte*)mathProps + 28) = (int)properties.IntraSpacing.Val.Value;
										}

										if (properties.LeftMargin != null && properties.LeftMargin.Val != null)
										{
																*(int*)((byte*)mathProps + 16) = (int)properties.LeftMargin.Val.Value;
										}

										if (properties.RightMargin != null && properties.RightMargin.Val != null)
										{
																*(int*)((byte*)mathProps + 20) = (int)properties.RightMargin.Val.Value;
										}

										if (properties.MathFont != null && properties.MathFont.Val != null)
										{
																// Writes at most 128 UTF-16 characters, which is 256
																// bytes, starting at offset 40. That runs to offset
																// 296, which is exactly where the post-spacing slot
																// starts.
																convertStringToUnicode((char*)((byte*)mathProps + 40), 128, properties.MathFont.Val.Value, 0);
										}

										// Same presence-means-on rule as display defaults, stored
										// at offset 312.
										if (properties.SmallFraction != null)
										{
																if (properties.SmallFraction.Val != null)
																{
																						if (properties.SmallFraction.Val.Value != DocumentFormat.OpenXml.Math.BooleanValues.False && properties.SmallFraction.Val.Value != DocumentFormat.OpenXml.Math.BooleanValues.Zero && properties.SmallFraction.Val.Value != DocumentFormat.OpenXml.Math.BooleanValues.Off)
																						{
																								*(int*)((byte*)mathProps + 312) = 1;
																						}
																						else
																						{
																								*(int*)((byte*)mathProps + 312) = 0;
																						}
																}
																else
																{
																						*(int*)((byte*)mathProps + 312) = 1;
																}
										}

										if (properties.PostSpacing != null && properties.PostSpacing.Val != null)
										{
																*(int*)((byte*)mathProps + 296) = (int)properties.PostSpacing.Val.Value;
										}

										if (properties.PreSpacing != null && properties.PreSpacing.Val != null)
										{
																*(int*)((byte*)mathProps + 300) = (int)properties.PreSpacing.Val.Value;
										}

										// These four settings are not read through typed accessors
										// but from a walk over the direct children. If an element
										// appears more than once, the later one overwrites the
										// earlier.
										nodePr = element.FirstChild;

										if (nodePr != null)
										{
										do
										{
																// Wrap indent is stored as an int at offset 304. A
																// WrapIndent element with no value leaves the slot
																// alone.
																if (nodePr is WrapIndent)
																{
																						WrapIndent value2;

																						value2 = (WrapIndent)nodePr;

																						if (value2.Val != null)
																						{
																								*(int*)((byte*)mathProps + 304) = (int)value2.Val.Value;
																						}
																}
																else if (nodePr is WrapRight)
																{
																						// Wrap right follows the presence-means-on rule and
																						// is stored at offset 308.
																						WrapRight value3;

																						value3 = (WrapRight)nodePr;

																						if (value3.Val != null)
																						{
																								if (value3.Val.Value != DocumentFormat.OpenXml.Math.BooleanValues.False && value3.Val.Value != DocumentFormat.OpenXml.Math.BooleanValues.Zero && value3.Val.Value != DocumentFormat.OpenXml.Math.BooleanValues.Off)
																								{
																										*(int*)((byte*)mathProps + 308) = 1;
																								}
																								else
																								{
																										*(int*)((byte*)mathProps + 308) = 0;
																								}
																						}
																						else
																						{
																								*(int*)((byte*)mathProps + 308) = 1;
																						}
																}
																else if (nodePr is IntegralLimitLocation)
																{
																						IntegralLimitLocation value;

																						value = (IntegralLimitLocation)nodePr;

																						if (value.Val != null)
																						{
																								// Limit location is coded 1 for
																								// subscript/superscript and 0 for under/over. The
																								// n-ary branch below uses the same codes at offset
																								// 36.
																								if (value.Val.Value == LimitLocationValues.SubscriptSuperscript)
																								{
																										*(int*)((byte*)mathProps + 32) = 1;
																								}
																								else if (value.Val.Value == LimitLocationValues.UnderOver)
																								{
																										*(int*)((byte*)mathProps + 32) = 0;
																								}
																						}
																}
																else if (nodePr is NaryLimitLocation)
																{
																						NaryLimitLocation nodePrleft;

																						nodePrleft = (NaryLimitLocation)nodePr;

																						if (nodePrleft.Val != null)
																						{
																								if (nodePrleft.Val.Value == LimitLocationValues.SubscriptSuperscript)
																								{
																										*(int*)((byte*)mathProps + 36) = 1;
																								}
																								else if (nodePrleft.Val.Value == LimitLocationValues.UnderOver)
																								{
																										*(int*)((byte*)mathProps + 36) = 0;
																								}
																						}
																}
																// Only siblings of the first child are visited, so
																// nested descendants are never looked at.
																nodePr = nodePr.NextSibling();
										}
										while (nodePr != null);
										}
										Ret_0 = 1;
										return Ret_0;
	}

	/// <summary>
	/// Fills the math run block from the children of xmlElement and always returns 1. Slots used: 0
	/// alignment flag, 8 break value (64-bit), 16 literal flag, 20 normal-text flag, 24 script
	/// code, 28 style code. Children that do not match any branch are skipped.
	/// </summary>
	internal unsafe static int ReadMathRunProperties(_MATH_RUN_PROP* pMathRunProps, OpenXmlElement xmlElement)
	{
										int Ret_0;
										OpenXmlElement 		nodePr;

										nodePr = xmlElement.FirstChild;

										if (nodePr != null)
										{
										do
										{
																if (nodePr is Literal)
																{
																						Literal property;

																						property = (Literal)nodePr;

																						if (property.Val != null)
																						{
																								// True, One and On set the flag to 1, and every
																								// other value clears it. A Literal element with no
																								// value counts as set.
																								switch (property.Val.Value)
																								{
																								case DocumentFormat.OpenXml.Math.BooleanValues.True:
																								case DocumentFormat.OpenXml.Math.BooleanValues.One:
																								case DocumentFormat.OpenXml.Math.BooleanValues.On:
																										*(int*)((byte*)pMathRunProps + 16) = 1;
																										break;
																								default:
																										*(int*)((byte*)pMathRunProps + 16) = 0;
																										break;
																								}
																						}
																						else
																						{
																								*(int*)((byte*)pMathRunProps + 16) = 1;
																						}
																}
																else if (nodePr is NormalText)
																{
																						NormalText value;

																						value = (NormalText)nodePr;

																						if (value.Val != null)
																						{
																								switch (value.Val.Value)
																								{
																								case DocumentFormat.OpenXml.Math.BooleanValues.True:
																								case DocumentFormat.OpenXml.Math.BooleanValues.One:
																								case DocumentFormat.OpenXml.Math.BooleanValues.On:
																										*(int*)((byte*)pMathRunProps + 20) = 1;
																										break;
																								default:
																										*(int*)((byte*)pMathRunProps + 20) = 0;
																										break;
																								}
																						}
																						else
																						{
																								*(int*)((byte*)pMathRunProps + 20) = 1;
																						}
																}
																else if (nodePr is Script)
																{
																						Script property0;

																						property0 = (Script)nodePr;

																						if (property0.Val != null)
																						{
																								// Script codes: Roman 0, Script 1, Fraktur 2,
																								// DoubleStruck 3, SansSerif 4, Monospace 5. For
																								// example, m:scr with Fraktur writes 2 to offset 24.
																								if (property0.Val.Value == ScriptValues.DoubleStruck)
																								{
																										*(int*)((byte*)pMathRunProps + 24) = 3;
																								}
																								else if (property0.Val.Value == ScriptValues.Fraktur)
																								{
																										*(int*)((byte*)pMathRunProps + 24) = 2;
																								}
																								else if (property0.Val.Value == ScriptValues.Monospace)
																								{
																										*(int*)((byte*)pMathRunProps + 24) = 5;
																								}
																								else if (property0.Val.Value == ScriptValues.Roman)
																								{
																										*(int*)((byte*)pMathRunProps + 24) = 0;
																								}
																								else if (property0.Val.Value == ScriptValues.SansSerif)
																								{
																										*(int*)((byte*)pMathRunProps + 24) = 4;
																								}
																								else if (property0.Val.Value == ScriptValues.Script)
																								{
																										*(int*)((byte*)pMathRunProps + 24) = 1;
																								}
																						}
																}
																else if (nodePr is DocumentFormat.OpenXml.Math.Style)
																{
																						DocumentFormat.OpenXml.Math.Style property1;

																						property1 = (DocumentFormat.OpenXml.Math.Style)nodePr;

																						if (property1.Val != null)
																						{
																								// Style codes: Plain 0, Bold 1, Italic 2, BoldItalic
																								// 3.
																								if (property1.Val.Value == DocumentFormat.OpenXml.Math.StyleValues.Bold)
																								{
																										*(int*)((byte*)pMathRunProps + 28) = 1;
																								}
																								else if (property1.Val.Value == DocumentFormat.OpenXml.Math.StyleValues.BoldItalic)
																								{
																										*(int*)((byte*)pMathRunProps + 28) = 3;
																								}
																								else if (property1.Val.Value == DocumentFormat.OpenXml.Math.StyleValues.Italic)
																								{
																										*(int*)((byte*)pMathRunProps + 28) = 2;
																								}
																								else if (property1.Val.Value == DocumentFormat.OpenXml.Math.StyleValues.Plain)
																								{
																										*(int*)((byte*)pMathRunProps + 28) = 0;
																								}
																						}
																}
																else if (nodePr is DocumentFormat.OpenXml.Math.Break)
																{
																						DocumentFormat.OpenXml.Math.Break property2;

																						property2 = (DocumentFormat.OpenXml.Math.Break)nodePr;

																						// The break value is stored as a 64-bit integer, so
																						// the slot at offset 8 takes 8 bytes.
																						if (property2.Val != null)
																						{
																								*(long*)((byte*)pMathRunProps + 8) = property2.Val.Value;
																						}
																}
																else if (nodePr is DocumentFormat.OpenXml.Math.Alignment)
																{
																						DocumentFormat.OpenXml.Math.Alignment value0;

																						value0 = (DocumentFormat.OpenXml.Math.Alignment)nodePr;

																						if (value0.Val != null)
																						{
																								// Alignment uses the same three "true" spellings as
																								// Literal and writes its flag to offset 0.
																								switch (value0.Val.Value)
																								{
																								case DocumentFormat.OpenXml.Math.BooleanValues.True:
																								case DocumentFormat.OpenXml.Math.BooleanValues.One:
																								case DocumentFormat.OpenXml.Math.BooleanValues.On:
																										*(int*)pMathRunProps = 1;
																										break;
																								default:
																										*(int*)pMathRunProps = 0;
																										break;
																								}
																						}
																						else
																						{
																								*(int*)pMathRunProps = 1;
																						}
																}
																nodePr = nodePr.NextSibling();
										}
										while (nodePr != null);
										}
										Ret_0 = 1;
										return Ret_0;
	}

	/// <summary>
	/// Copies Wordprocessing run formatting into the text-run block and always returns 1. Toggle
	/// properties follow the rule that a present element with no value means on. Slots used: 0
	/// bold, 4 italic, 12 font size, 16/272/528 font names, 784 color, 788 caps, 792 small caps,
	/// 796 double strike, 800 strike, 808 character scale (64-bit), 816 spacing.
	/// </summary>
	internal unsafe static int ReadMathTextRunProperties(_MATH_TEXT_RUN_PROP* pRunProps, OpenXmlElement xmlElement)
	{
										int Ret_0;
										DocumentFormat.OpenXml.Wordprocessing.RunProperties runProps;

										// The cast throws if xmlElement is some other element
										// type. A null element passes through, and then nothing is
										// written.
										runProps = (DocumentFormat.OpenXml.Wordprocessing.RunProperties)xmlElement;

										if (runProps != null)
										{
																if (runProps.Bold != null)
																{
																						if (runProps.Bold.Val != null)
																						{
																								*(int*)pRunProps = runProps.Bold.Val.Value ? 1 : 0;
																						}
																						else
																						{
																								*(int*)pRunProps = 1;
																						}
																}

																if (runProps.Italic != null)
																{
																						if (runProps.Italic.Val != null)
																						{
																								*(int*)((byte*)pRunProps + 4) = runProps.Italic.Val.Value ? 1 : 0;
																						}
																						else
																						{
																								*(int*)((byte*)pRunProps + 4) = 1;
																						}
																}

																// ParseRoundedInt turns the size string into a
																// rounded int. The value is kept in the file's own
																// units, which are half-points for this attribute.
																if (runProps.FontSize != null && runProps.FontSize.Val != null)
																{
																						*(int*)((byte*)pRunProps + 12) = ParseRoundedInt(runProps.FontSize.Val.Value);
																}

																// Each font name slot holds 128 UTF-16 characters.
																// Because the offsets are 256 bytes apart (16, 272,
																// 528), each buffer ends right where the next one
																// starts, and the last one ends at 784, where the
																// color slot begins.
																if (runProps.RunFonts != null)
																{
																						if (runProps.RunFonts.Ascii != null)
																						{
																								convertStringToUnicode((char*)((byte*)pRunProps + 16), 128, runProps.RunFonts.Ascii.Value, 0);
																						}

																						if (runProps.RunFonts.EastAsia != null)
																						{
																								convertStringToUnicode((char*)((byte*)pRunProps + 272), 128, runProps.RunFonts.EastAsia.Value, 0);
																						}

																						if (runProps.RunFonts.HighAnsi != null)
																						{
																								convertStringToUnicode((char*)((byte*)pRunProps + 528), 128, runProps.RunFonts.HighAnsi.Value, 0);
																						}
																}

																// HexToColor turns the hex string into a color value
																// and gets 4278190080u as its second argument. The
																// result is stored as an int at offset 784.
																if (runProps.Color != null && runProps.Color.Val != null)
																{
																						*(int*)((byte*)pRunProps + 784) = (int)HexToColor(runProps.Color.Val.Value, 4278190080u);
																}

																if (runProps.SmallCaps != null)
																{
																						if (runProps.SmallCaps.Val != null)
																						{
																								*(int*)((byte*)pRunProps + 792) = runProps.SmallCaps.Val.Value ? 1 : 0;
																						}
																						else
																						{
																								*(int*)((byte*)pRunProps + 792) = 1;
																						}
																}

																if (runProps.DoubleStrike != null)
																{
																						if (runProps.DoubleStrike.Val != null)
																						{
																								*(int*)((byte*)pRunProps + 796) = runProps.DoubleStrike.Val.Value ? 1 : 0;
																						}
																						else
																						{
																								*(int*)((byte*)pRunProps + 796) = 1;
																						}
																}

																if (runProps.Strike != null)
																{
																						if (runProps.Strike.Val != null)
																						{
																								*(int*)((byte*)pRunProps + 800) = runProps.Strike.Val.Value ? 1 : 0;
																						}
																						else
																						{
																								*(int*)((byte*)pRunProps + 800) = 1;
																						}
																}

																if (runProps.SmallCaps != null)
																{
																						if (runProps.SmallCaps.Val != null)
																						{
																								*(int*)((byte*)pRunProps + 792) = runProps.SmallCaps.Val.Value ? 1 : 0;
																						}
																						else
																						{
																								*(int*)((byte*)pRunProps + 792) = 1;
																						}
																}

																if (runProps.Caps != null)
																{
																						if (runProps.Caps.Val != null)
																						{
																								*(int*)((byte*)pRunProps + 788) = runProps.Caps.Val.Value ? 1 : 0;
																						}
																						else
																						{
																								*(int*)((byte*)pRunProps + 788) = 1;
																						}
																}

																// Character scale is stored as a 64-bit value at
																// offset 808, so it fills bytes 808 to 815, and
																// spacing starts at 816.
																if (runProps.CharacterScale != null && runProps.CharacterScale.Val != null)
																{
																						*(long*)((byte*)pRunProps + 808) = runProps.CharacterScale.Val.Value;
																}

																if (runProps.Spacing != null && runProps.Spacing.Val != null)
																{
																						*(int*)((byte*)pRunProps + 816) = runProps.Spacing.Val.Value;
																}
										}
										Ret_0 = 1;
										return Ret_0;
	}

	/// <summary>
	/// Looks for Wordprocessing run properties among the direct children and always returns 1.
	/// Other children are ignored, and if there are several rPr children, the later one overwrites
	/// the earlier.
	/// </summary>
	internal unsafe static int ReadMathControlProperties(_MATH_CONTROL_PROP* pControlProps, OpenXmlElement xmlElement)
	{
										int Ret_0;
										OpenXmlElement 		nodePr;

										nodePr = xmlElement.FirstChild;

										if (nodePr != null)
										{
										do
										{
																if (nodePr is DocumentFormat.OpenXml.Wordprocessing.RunProperties)
																{
																		// The control block is treated as a text-run block
																		// from offset 0 on, so the text-run field layout
																		// applies at the start of _MATH_CONTROL_PROP.
																		ReadMathTextRunProperties((_MATH_TEXT_RUN_PROP*)pControlProps, nodePr);
																}
																nodePr = nodePr.NextSibling();
										}
										while (nodePr != null);
										}
										Ret_0 = 1;
										return Ret_0;
	}

	/// <summary>
	/// Reads only the paragraph-level justification and always returns 1. It uses the codes of
	/// ReadMathProperties (Left 0, Right 1, Center 2, CenterGroup 3) in the same slot at offset 8.
	/// If it runs after that method on the same block, the paragraph value replaces the default.
	/// </summary>
	internal unsafe static int ReadMathParagraphProperties(OpenXmlElement oMathParaPropElement, _MATH_PROPERTIES* pMathProps)
	{
										int Ret_0;
										DocumentFormat.OpenXml.Math.ParagraphProperties properties;

										properties = (DocumentFormat.OpenXml.Math.ParagraphProperties)oMathParaPropElement;

										if (properties.Justification != null && properties.Justification.Val != null)
										{
																if (properties.Justification.Val.Value == DocumentFormat.OpenXml.Math.JustificationValues.Center)
																{
																						*(int*)((byte*)pMathProps + 8) = 2;
																}
																else if (properties.Justification.Val.Value == DocumentFormat.OpenXml.Math.JustificationValues.CenterGroup)
																{
																						*(int*)((byte*)pMathProps + 8) = 3;
																}
																else if (properties.Justification.Val.Value == DocumentFormat.OpenXml.Math.JustificationValues.Left)
																{
																						*(int*)((byte*)pMathProps + 8) = 0;
																}
																else if (properties.Justification.Val.Value == DocumentFormat.OpenXml.Math.JustificationValues.Right)
																{
																						*(int*)((byte*)pMathProps + 8) = 1;
																}
										}
										Ret_0 = 1;
										return Ret_0;
	}

	/// <summary>
	/// Fills the text-run block from an already parsed DocxRunPr, using the offsets that
	/// ReadMathTextRunProperties uses. Booleans become 1 or 0, and character scale is widened to 64
	/// bits. Font name buffers are not written here, so the three name slots keep whatever they
	/// held before.
	/// </summary>
	internal unsafe static void CopyRunPropertiesToMath(_MATH_TEXT_RUN_PROP* pMathRunProps, DocxRunPr docxRunPr)
	{

										*(int*)pMathRunProps = docxRunPr.bold ? 1 : 0;
										*(int*)((byte*)pMathRunProps + 788) = docxRunPr.caps ? 1 : 0;
										*(long*)((byte*)pMathRunProps + 808) = (long)docxRunPr.characterScale;
										*(int*)((byte*)pMathRunProps + 784) = (int)docxRunPr.color;
										*(int*)((byte*)pMathRunProps + 796) = docxRunPr.Doublestrike ? 1 : 0;
										*(int*)((byte*)pMathRunProps + 12) = docxRunPr.fontSize;
										*(int*)((byte*)pMathRunProps + 4) = docxRunPr.italic ? 1 : 0;
										*(int*)((byte*)pMathRunProps + 792) = docxRunPr.smallCaps ? 1 : 0;
										*(int*)((byte*)pMathRunProps + 800) = docxRunPr.strike ? 1 : 0;
										*(int*)((byte*)pMathRunProps + 816) = (int)docxRunPr.spacing;
	}

	/// <summary>
	/// Walks the footnotes part in document order and measures the footnote whose id matches,
	/// writing the height through footNoteHeight. It returns 1 if no footnote matches. Otherwise it
	/// returns the result of abd, and if several footnotes share the id, the last one wins.
	/// </summary>
	unsafe static int GetFootnoteHeight(DocxInfo docxInfo, int requestedFootNoteId, double* footNoteHeight)
	{
										int flag;
										OpenXmlElement 		nodePr;
										Footnote property;
										int flag1;
										DocumentFormat.OpenXml.Wordprocessing.Run mustBeFootnote;
										DocumentFormat.OpenXml.Wordprocessing.Paragraph firstChild;

										flag = 1;
										nodePr = docxInfo.docPart.FootnotesPart.Footnotes.GetFirstChild<OpenXmlElement>();
										// Starts at 1. Once a separator clears it, nothing sets it
										// back to 1 for the rest of the scan.
										flag1 = 1;
										if (nodePr != null)
										{
																do
																{
																						if (nodePr is Footnote)
																						{
																								property = (Footnote)nodePr;
																								// A separator footnote does not count as a requested
																								// note. It only sets flag1, and flag1 is passed to
																								// abd for every later matching footnote. The
																								// separator is expected to come before the notes it
																								// affects.
																								if (property.Type != null && property.Type.Value == FootnoteEndnoteValues.Separator)
																								{
																										// A separator with no paragraph at all leaves flag1
																										// unchanged. Only a paragraph whose first run is
																										// missing, or whose first run has no separator mark,
																										// clears it.
																										firstChild = nodePr.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.Paragraph>();
																										if (firstChild != null)
																										{
																												mustBeFootnote = firstChild.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.Run>();
																												if (mustBeFootnote != null)
																												{
																														if (mustBeFootnote.GetFirstChild<SeparatorMark>() == null)
																														{
																																flag1 = 0;
																														}
																												}
																												else
																												{
																														flag1 = 0;
																												}
																										}
																								}
																								else if (requestedFootNoteId == (long)property.Id.Value)
																								{
																										// The id is widened to long before it is compared
																										// with the int request. A Footnote with no Id
																										// attribute would make property.Id null, and this
																										// comparison would then throw.
																										flag = abd(docxInfo, property, footNoteHeight, flag1);
																								}
																						}
																						nodePr = nodePr.NextSibling();
																}
																while (nodePr != null);
										}
										return flag;
	}

	/// <summary>
	/// Same id search as GetFootnoteHeight, but endnotes have no separator handling. The result is
	/// 1 when nothing matches, otherwise the result of abf for the last endnote with that id.
	/// </summary>
	unsafe static int GetEndnoteHeight(DocxInfo docxInfo, int requestedEndNoteId, double* endNoteHeight)
	{
										int flag;
										OpenXmlElement 		nodePr;
										Endnote property;

										flag = 1;
										nodePr = docxInfo.docPart.EndnotesPart.Endnotes.GetFirstChild<OpenXmlElement>();
										if (nodePr != null)
										{
																do
																{
																						if (nodePr is Endnote)
																						{
																								property = (Endnote)nodePr;
																								if (requestedEndNoteId == (long)property.Id.Value)
																								{
																										flag = abf(docxInfo, property, endNoteHeight);
																								}
																						}
																						nodePr = nodePr.NextSibling();
																}
																while (nodePr != null);
										}
										return flag;
	}

	/// <summary>
	/// Returns 1 only if all thirteen listed fields are equal, otherwise 0. The y field is not part
	/// of the comparison, only originalYPos is, so two frames that differ only in y count as equal.
	/// </summary>
	static int FramePropertiesEqual(DocxPrFrameProp frameProp1, DocxPrFrameProp frameProp2)
	{
										if (frameProp1.isFrame == frameProp2.isFrame && frameProp1.height == frameProp2.height && frameProp1.width == frameProp2.width && frameProp1.x == frameProp2.x && frameProp1.originalYPos == frameProp2.originalYPos && frameProp1.xAlign == frameProp2.xAlign && frameProp1.yAlign == frameProp2.yAlign && frameProp1.verPosType == frameProp2.verPosType && frameProp1.horPosType == frameProp2.horPosType && frameProp1.heightType == frameProp2.heightType && frameProp1.wrapType == frameProp2.wrapType && frameProp1.bDropCap == frameProp2.bDropCap && frameProp1.bAutoWidth == frameProp2.bAutoWidth)
										{
																return 1;
										}
										return 0;
	}

	/// <summary>
	/// Copies every field that FramePropertiesEqual checks and also y. The copy is field by field
	/// into the existing dest object, so other references to dest see the new values.
	/// </summary>
	static void CopyFrameProperties(DocxPrFrameProp dest, DocxPrFrameProp src)
	{

										dest.isFrame = src.isFrame;
										dest.bAutoWidth = src.bAutoWidth;
										dest.bDropCap = src.bDropCap;
										dest.height = src.height;
										dest.heightType = src.heightType;
										dest.width = src.width;
										dest.wrapType = src.wrapType;
										dest.horPosType = src.horPosType;
										dest.verPosType = src.verPosType;
										dest.yAlign = src.yAlign;
										dest.xAlign = src.xAlign;
										dest.y = src.y;
										dest.originalYPos = src.originalYPos;
										dest.x = src.x;
	}

	/// <summary>
	/// Fills docxTab from a TabStop element and always returns 1. Any attribute that is absent
	/// leaves the matching docxTab field unchanged.
	/// </summary>
	static int ReadTabStop(DocxInfo docxInfo, OpenXmlElement element, DocxTab docxTab)
	{
										int Ret_0;
										TabStop properties;

										properties = (TabStop)element;

										if (properties.Leader != null)
										{
																// Leader and type are stored as the library's enum
																// values, with no mapping to numeric codes like the
																// math readers use.
																docxTab.tabLeader = properties.Leader.Value;
										}

										if (properties.Position != null)
										{
																// Position is taken as the raw attribute text and
																// converted with the page DPI and the document
																// culture, so the stored tabPos is in the units that
																// this converter returns, not the file's own units.
																docxTab.tabPos = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(properties.Position.InnerText, docxInfo.pageDPI, docxInfo.culture);
										}

										if (properties.Val != null)
										{
																docxTab.tabType = properties.Val.Value;
										}

										Ret_0 = 1;
										return Ret_0;
	}
}
