// Stand-in for the C++ standard library types that the modules' natives take: shells with no
// content, since no managed code reads them.
namespace std
{
    public struct nothrow_t { }
    public struct exception_ptr { }
    public struct ez { }
    public struct ef { }
}
