// Stand-in for the Win32 pointer encoding the modules' start-up code keeps its exit lists under:
// a pointer is encoded with a secret of this process and decoded with the same one.
namespace Win32
{
    public static unsafe class Kernel32
    {
        static readonly long Secret = new System.Random().Next(1, int.MaxValue) * 4096L;

        public static void* EncodePointer(void* pointer) => (void*)((long)pointer ^ Secret);

        public static void* DecodePointer(void* pointer) => (void*)((long)pointer ^ Secret);
    }
}
