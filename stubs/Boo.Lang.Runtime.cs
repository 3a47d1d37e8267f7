// Stand-in for the script runtime's helper library Boo.Lang.Runtime: only the calls the scripts make.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object left, object right) => Equals(left, right);
    }
}
