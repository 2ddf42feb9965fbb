/*
 * Keeps a shape's stroke, fill, gradient, border, arrow and dash settings as public fields with
 * defaults, and uses the standard dispose pattern so that calling Dispose runs
 * CleanupWhenLeavingScope.
 */
using System;

namespace DocxWindows
{
    partial class DocxShapeProp : IDisposable
    {
        public bool stroked = true;
        public bool filled = true;
        public bool isGradient = false;
        public bool imageFill = false;
        public string imageFillID = null;
        public double weight = 1.0;
        public int startArrow = 0;
        public int endArrow = 0;
        public uint strokColor = 0xff000000; //black
        public uint fillColor = 0xffffffff;  //white
        public uint borderColorTop = 0xff000000; //black
        public uint borderColorLeft = 0xff000000; //black
        public uint borderColorRight = 0xff000000; //black
        public uint borderColorBottom = 0xff000000; //black
        public uint gradientColor1 = 0xffffffff;  //white
        public uint gradientColor2 = 0xffffffff;  //white
        public double gradientAngle = 90;
        public uint strokStyle = 0;
        /// <summary>
        /// Unmanaged pointer that starts null.
        /// </summary>
        public unsafe byte* customDashInfo = null;

        protected virtual void Dispose(bool disposing)
        {
            // Cleanup runs only on an explicit Dispose call, which passes true.
            if (disposing)
            {
                CleanupWhenLeavingScope();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to finalize this object, since cleanup has already run.
            GC.SuppressFinalize(this);
        }
    }
}
