// Stand-in for Boo.Lang.Hash (Boo's runtime is not served here): a Hashtable.
namespace Boo.Lang
{
    public class Hash : System.Collections.Hashtable { }
}
