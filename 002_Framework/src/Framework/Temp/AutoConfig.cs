/*
 * Supplies the fixed feature name "develop", used in patch project names.
 */
namespace Framework.Temp
{
	using Norribex;

	public static class AutoConfig
	{
		public static string FeatureName { get { return "develop"; } }
	}
}
