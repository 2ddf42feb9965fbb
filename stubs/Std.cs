// Stand-in for the C++ standard library types that the modules' natives take: shells with no
// content, since no managed code reads them.
namespace std
{
    public struct nothrow_t { }
    public struct exception_ptr { }
    public struct ez { }
    public struct ef { }
}
namespace std
{
    public struct co { }
    public struct cs { }
    public struct cq { }
    public struct cn { }
    public struct cp { }
    public struct cl { }
    public struct _Not_a_node_tag { }
}
