// Stand-in for the Boo language runtime (Boo.Lang), which NuGet does not serve: only the member
// that playerLife and gui_playerLife call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's + on a string: both operands joined as text.</summary>
		public static string op_Addition(object lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}
	}
}
