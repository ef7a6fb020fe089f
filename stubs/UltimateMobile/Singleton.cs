// Stand-in for the mobile plug-in's singleton pattern: one instance of each service.
namespace SA.Common.Pattern;

public static class Singleton<T> where T : new()
{
	public static T Instance = new T();
}
