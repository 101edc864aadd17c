// Stand-in for Boo's runtime (Boo.Lang.Runtime), which the registry does not serve: the two helpers
// that the UnityScript compiler left in the scripts.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs)
		{
			return object.Equals(lhs, rhs);
		}

		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
