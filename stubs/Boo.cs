// Stand-in for Boo.Lang.Runtime, which no registry serves: only the member that timeControl calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's + on a string and any value: the two joined as text.</summary>
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
