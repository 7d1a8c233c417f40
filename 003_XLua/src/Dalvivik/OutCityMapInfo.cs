/*
 * One map row: a type name and its '|'-separated point string.
 */
namespace Dalvivik
{
    public class OutCityMapInfo
    {
        public string TypeName;
        public string PointInfo;
    }
}
