// Stand-in for the Boo runtime's namespaces. The converted UnityScript files of the first pass name
// Boo.Lang and Boo.Lang.Runtime in using directives but call nothing in them; NuGet serves no Boo
// package. A namespace is only seen across assemblies through a type in it, hence one marker each.
namespace Boo.Lang
{
    /// <summary>Marks the namespace; nothing uses it.</summary>
    public static class BooLangNamespace { }
}

namespace Boo.Lang.Runtime
{
    /// <summary>Marks the namespace; nothing uses it.</summary>
    public static class BooLangRuntimeNamespace { }
}
