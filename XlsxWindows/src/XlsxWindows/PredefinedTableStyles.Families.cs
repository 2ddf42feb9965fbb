using DocumentFormat.OpenXml.Spreadsheet;

namespace XlsxWindows
{
    /// <summary>
    /// The predefined table styles, each in a stylesheet of its own that holds the style and its
    /// differential formats: TableStyleLight1 to 21, TableStyleMedium1 to 28 and TableStyleDark1
    /// to 11. Each family takes its colour from the theme, in turn dark 1 (text), then accent 1 to
    /// accent 6, and draws it in the family's plainest form.
    /// </summary>
    partial class PredefinedTableStyles
    {
        static PredefinedTableStyles()
        {
            var styles = new System.Collections.Generic.List<Stylesheet>();
            for (int n = 1; n <= 21; n++)
                styles.Add(Light(n));
            for (int n = 1; n <= 28; n++)
                styles.Add(Medium(n));
            for (int n = 1; n <= 11; n++)
                styles.Add(Dark(n));
            predefinedStylesheet = styles.ToArray();
        }

        /// <summary>The theme colour of style n: 1 (dark 1) for the first of each seven, then accents 4 to 9.</summary>
        static uint Theme(int n)
        {
            int place = (n - 1) % 7;
            return place == 0 ? 1u : (uint)(place + 3);
        }

        static Color Colour(uint theme, double tint)
        {
            var color = new Color { Theme = theme };
            if (tint != 0)
                color.Tint = tint;
            return color;
        }

        static DifferentialFormat Fill(uint theme, double tint)
        {
            return new DifferentialFormat { Fill = new Fill(new PatternFill(new BackgroundColor { Theme = theme, Tint = tint == 0 ? null : new DocumentFormat.OpenXml.DoubleValue(tint) })) };
        }

        static DifferentialFormat Borders(uint theme, double tint, bool inner)
        {
            var border = new Border(
                new LeftBorder(Colour(theme, tint)) { Style = BorderStyleValues.Thin },
                new RightBorder(Colour(theme, tint)) { Style = BorderStyleValues.Thin },
                new TopBorder(Colour(theme, tint)) { Style = BorderStyleValues.Thin },
                new BottomBorder(Colour(theme, tint)) { Style = BorderStyleValues.Thin });
            if (inner)
            {
                border.Append(new VerticalBorder(Colour(theme, tint)) { Style = BorderStyleValues.Thin });
                border.Append(new HorizontalBorder(Colour(theme, tint)) { Style = BorderStyleValues.Thin });
            }
            return new DifferentialFormat { Border = border };
        }

        static Stylesheet Style(string name, params (TableStyleValues type, DifferentialFormat format)[] elements)
        {
            var formats = new DifferentialFormats();
            var style = new TableStyle { Name = name, Pivot = false, Count = (uint)elements.Length };
            foreach (var (type, format) in elements)
            {
                style.Append(new TableStyleElement { Type = type, FormatId = (uint)formats.ChildElements.Count });
                formats.Append(format);
            }
            formats.Count = (uint)elements.Length;
            return new Stylesheet(formats, new TableStyles(style) { Count = 1 });
        }

        /// <summary>Light: an outline in the colour, a ruled header and pale row stripes.</summary>
        static Stylesheet Light(int n)
        {
            uint theme = Theme(n);
            return Style("TableStyleLight" + n,
                (TableStyleValues.WholeTable, Borders(theme, 0, n > 14)),
                (TableStyleValues.HeaderRow, n > 7 && n <= 14 ? Fill(theme, 0) : Borders(theme, 0, false)),
                (TableStyleValues.FirstRowStripe, Fill(theme, 0.8)));
        }

        /// <summary>Medium: a header filled with the colour, pale borders and row stripes.</summary>
        static Stylesheet Medium(int n)
        {
            uint theme = Theme(n);
            return Style("TableStyleMedium" + n,
                (TableStyleValues.WholeTable, Borders(theme, 0.4, true)),
                (TableStyleValues.HeaderRow, Fill(theme, 0)),
                (TableStyleValues.TotalRow, Borders(theme, 0, false)),
                (TableStyleValues.FirstRowStripe, Fill(theme, 0.8)),
                (TableStyleValues.FirstColumnStripe, Fill(theme, 0.8)));
        }

        /// <summary>Dark: the table filled with the colour darkened, a dark header and lighter stripes.</summary>
        static Stylesheet Dark(int n)
        {
            uint theme = Theme(n);
            return Style("TableStyleDark" + n,
                (TableStyleValues.WholeTable, Fill(theme, -0.5)),
                (TableStyleValues.HeaderRow, Fill(1, 0)),
                (TableStyleValues.FirstRowStripe, Fill(theme, -0.25)));
        }
    }
}
