// Stand-in for the drawing engine (a renderer): no pixels. An Engine records every call made on it,
// in order, as text that names what was drawn, where, and with which pen, brush and colours, so the
// host can print the drawing and a test can read it. Colours are the engine's 0xAABBGGRR values,
// written as #RRGGBB.
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace ltdrw
{
    public enum EngineType { }
    public enum Alignment { }

    public unsafe struct Engine
    {
        private nint calls;

        /// <summary>Makes an engine in native memory; Destroy frees it.</summary>
        public static int Create(EngineType type, Engine** engine)
        {
            *engine = (Engine*)Marshal.AllocHGlobal(sizeof(Engine));
            (*engine)->calls = GCHandle.ToIntPtr(GCHandle.Alloc(new List<string>()));
            return 1;
        }

        public static int Destroy(Engine* engine)
        {
            GCHandle.FromIntPtr(engine->calls).Free();
            Marshal.FreeHGlobal((nint)engine);
            return 1;
        }

        /// <summary>What was drawn, in order.</summary>
        public List<string> Calls => (List<string>)GCHandle.FromIntPtr(calls).Target;

        public static string Colour(uint abgr) => "#" + (abgr & 0xFF).ToString("X2") + ((abgr >> 8) & 0xFF).ToString("X2") + ((abgr >> 16) & 0xFF).ToString("X2");

        static string Number(double value) => value.ToString("0.##", CultureInfo.InvariantCulture);

        static string Describe(Pen* pen) => pen == null ? "no pen" : $"pen {Colour(pen->Color)} width {Number(pen->Width)} style {pen->Style}";

        static string Describe(Brush* brush) => brush == null ? "no fill" : $"fill {Colour(brush->Color)} style {brush->Style}";

        public Pen* CreatePen(uint color, uint style, double width)
        {
            var pen = (Pen*)Marshal.AllocHGlobal(sizeof(Pen));
            *pen = new Pen { Color = color, Style = style, Width = width };
            return pen;
        }

        public Brush* CreateBrush(uint color, uint style)
        {
            var brush = (Brush*)Marshal.AllocHGlobal(sizeof(Brush));
            *brush = new Brush { Color = color, Style = style };
            return brush;
        }

        public void Free(void* penOrBrush) => Marshal.FreeHGlobal((nint)penOrBrush);

        public void End() => Calls.Add("end");

        public int Line(Pen* pen, double x1, double y1, double x2, double y2)
        {
            Calls.Add($"line ({Number(x1)},{Number(y1)})-({Number(x2)},{Number(y2)}) {Describe(pen)}");
            return 1;
        }

        public int Rectangle(Pen* pen, Brush* brush, double x, double y, double width, double height)
        {
            Calls.Add($"rectangle ({Number(x)},{Number(y)}) {Number(width)}x{Number(height)} {Describe(brush)} {Describe(pen)}");
            return 1;
        }

        public int Polygon(Pen* pen, Brush* brush, L_POINTD* points, int count)
        {
            var text = new System.Text.StringBuilder($"polygon {count} points");
            for (int i = 0; i < count; i++)
                text.Append($" ({Number(points[i].x)},{Number(points[i].y)})");
            Calls.Add(text + $" {Describe(brush)} {Describe(pen)}");
            return 1;
        }

        public int Text(string text, double x, double y, double width, double height, uint color, _DOC_LOGFONT* font = null)
        {
            Calls.Add($"text \"{text}\" in ({Number(x)},{Number(y)}) {Number(width)}x{Number(height)} colour {Colour(color)}{(font == null ? "" : " font " + Describe(font))}");
            return 1;
        }

        static string Describe(_DOC_LOGFONT* font) => $"{new string(font->faceName)} {Number(font->height)}px{(font->weight >= 700 ? " bold" : "")}{(font->italic != 0 ? " italic" : "")}{(font->underline != 0 ? " underline" : "")}{(font->strikeOut != 0 ? " strike" : "")}";

        /// <summary>
        /// The extent of text in the font, measured from the font's height alone: each character is
        /// half the height wide (a space a quarter, bold a tenth wider), the text one height high.
        /// </summary>
        public L_POINTD TextExtent(string text, _DOC_LOGFONT* font)
        {
            double width = 0;
            foreach (char c in text)
                width += font->height * (c == ' ' ? 0.25 : 0.5);
            return new L_POINTD { x = font->weight >= 700 ? width * 1.1 : width, y = font->height };
        }

        /// <summary>The font's metrics from its height: ascent nine tenths of it, descent a quarter, rounded.</summary>
        public void TextMetrics(_DOC_LOGFONT* font, FontMetrics* metrics)
        {
            metrics->ascent = (int)System.Math.Round(font->height * 0.9);
            metrics->descent = (int)System.Math.Round(font->height * 0.25);
            metrics->height = metrics->ascent + metrics->descent;
        }

        public int Ellipse(Pen* pen, Brush* brush, double x, double y, double width, double height)
        {
            Calls.Add($"ellipse ({Number(x)},{Number(y)}) {Number(width)}x{Number(height)} {Describe(brush)} {Describe(pen)}");
            return 1;
        }

        public int RoundRectangle(Pen* pen, Brush* brush, double x, double y, double width, double height, double xRadius, double yRadius)
        {
            Calls.Add($"round rectangle ({Number(x)},{Number(y)}) {Number(width)}x{Number(height)} corners {Number(xRadius)}x{Number(yRadius)} {Describe(brush)} {Describe(pen)}");
            return 1;
        }

        public int Bezier(Pen* pen, L_POINTD* points, int count)
        {
            var text = new System.Text.StringBuilder($"bezier {count} points");
            for (int i = 0; i < count; i++)
                text.Append($" ({Number(points[i].x)},{Number(points[i].y)})");
            Calls.Add(text + $" {Describe(pen)}");
            return 1;
        }

        /// <summary>A bitmap drawn into the box at (x, y), from its part at (sx, sy), sw by sh pixels.</summary>
        public int Image(_BITMAPHANDLE* bitmap, double x, double y, double width, double height, double sx, double sy, double sw, double sh)
        {
            Calls.Add($"image {bitmap->Width}x{bitmap->Height} px from ({Number(sx)},{Number(sy)}) {Number(sw)}x{Number(sh)} into ({Number(x)},{Number(y)}) {Number(width)}x{Number(height)}");
            return 1;
        }

        public int Shape(string name, L_RECTD rect, Pen* pen, Brush* brush, double rotation)
        {
            Calls.Add($"shape {name} ({Number(rect.left)},{Number(rect.top)})-({Number(rect.right)},{Number(rect.bottom)}) rotated {Number(rotation)} {Describe(brush)} {Describe(pen)}");
            return 1;
        }
    }

    public struct Pen
    {
        public uint Color;
        public uint Style;
        public double Width;
    }

    public struct Brush
    {
        public uint Color;
        public uint Style;
    }

    public struct GraphicsPath { }
    public struct Font { }
    /// <summary>A font's metrics in pixels: height, ascent and descent.</summary>
    public struct FontMetrics { public int height; public int ascent; public int descent; }
    public struct CharWidthInfo { }
}

/// <summary>A pen's custom dash pattern, as the engine takes it.</summary>
public struct ay { }
