/*
 * Saving contract: Save writes an object described by an explicit Type, and Clear is a separate
 * call.
 */
namespace Norribex.Serialize
{
    public interface ISaver
    {
        bool Save(Option option, System.Type type, object o);

        void Clear();
    }
}
