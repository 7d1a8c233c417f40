/*
 * Loading contract where class targets are filled in place and struct targets through ref.
 */
namespace Norribex.Serialize
{
    public interface ILoader
    {
        bool Load<T>(Option option, System.Type type, T o) where T : class;
        bool Load<T>(Option option, System.Type type, ref T o) where T : struct;
    }
}
