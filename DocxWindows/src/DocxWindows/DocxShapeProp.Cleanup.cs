namespace DocxWindows
{
    partial class DocxShapeProp
    {
        /// <summary>
        /// Releases the custom dash pattern that native code allocated for the shape's pen.
        /// </summary>
        unsafe void CleanupWhenLeavingScope()
        {
            if (customDashInfo != null)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)customDashInfo);
                customDashInfo = null;
            }
        }
    }
}
