// A small replacement for the one helper of Boo's runtime that the scripts call; not Boo's runtime.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Sets the target's public property of that name by reflection.
		public static void SetProperty(object target, string name, object value)
		{
			target.GetType().GetProperty(name).SetValue(target, value);
		}
	}
}
