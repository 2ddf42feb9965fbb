// Stand-in for the kernel's bitmap effects that the modules apply to pictures: each is recorded like
// every export, and does its work on a 24-bit bitmap. They return 1 (success) or -1 for a bitmap
// they can't work on.
namespace Leadtools.Internal
{
    public static unsafe partial class LtKrnExports
    {
        delegate void PixelChange(byte* bgr);

        static int ForEachPixel(_BITMAPHANDLE* bitmap, PixelChange change)
        {
            if (bitmap == null || bitmap->Addr == null || bitmap->BitsPerPixel != 24)
                return -1;
            for (int y = 0; y < bitmap->Height; y++)
                for (int x = 0; x < bitmap->Width; x++)
                    change(bitmap->Addr + y * bitmap->BytesPerLine + x * 3);
            return 1;
        }

        static byte Luminance(byte* bgr) => (byte)((bgr[2] * 299 + bgr[1] * 587 + bgr[0] * 114) / 1000);

        static byte Clamp(double value) => (byte)(value < 0 ? 0 : value > 255 ? 255 : value + 0.5);

        /// <summary>Turns every pixel to its luminance.</summary>
        public static int L_GrayScaleBitmap(_BITMAPHANDLE* a0, int a1)
        {
            KernelCalls.Record("L_GrayScaleBitmap", (nint)a0, a1);
            return ForEachPixel(a0, p => p[0] = p[1] = p[2] = Luminance(p));
        }

        /// <summary>
        /// Contrast and brightness from -1000 to 1000: brightness adds up to a full 255, contrast
        /// scales each channel's distance from mid-grey by (1000 + contrast) / 1000.
        /// </summary>
        public static int L_ContBrightIntBitmap(_BITMAPHANDLE* a0, int a1, int a2, int a3, uint a4)
        {
            KernelCalls.Record("L_ContBrightIntBitmap", (nint)a0, a1, a2, a3, a4);
            return ForEachPixel(a0, p =>
            {
                for (int c = 0; c < 3; c++)
                    p[c] = Clamp((p[c] - 128) * (1000 + a1) / 1000.0 + 128 + a2 * 255 / 1000.0);
            });
        }

        /// <summary>Turns every pixel black or white by its luminance against mid-grey.</summary>
        public static int L_AutoBinaryBitmap(_BITMAPHANDLE* a0, uint a1)
        {
            KernelCalls.Record("L_AutoBinaryBitmap", (nint)a0, a1);
            return ForEachPixel(a0, p => p[0] = p[1] = p[2] = (byte)(Luminance(p) < 128 ? 0 : 255));
        }
    }
}
