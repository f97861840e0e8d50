// Stand-in for the UnityScript and Boo runtime libraries, and for UnityEngine.UI, which the
// scripts import. Only UnityScript's Array is used: elements come back as object.
namespace UnityScript.Lang
{
    public class Array : System.Collections.ArrayList
    {
    }
}

namespace Boo.Lang
{
    internal class Imported
    {
    }
}

namespace UnityEngine.UI
{
    internal class Imported
    {
    }
}
