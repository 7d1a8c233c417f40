/*
 * Declares an enum with no named members, so only casts give values.
 */
namespace Dalvivik
{
    public enum OutCityMapObjType
    {
    }
}
