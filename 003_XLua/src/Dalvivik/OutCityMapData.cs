/*
 * Collects column titles and OutCityMapInfo rows in untyped lists; the getters hand out the live
 * lists, so callers can change their contents.
 */
using Framework;
using System.Collections;
using UnityEngine;

namespace Dalvivik
{
    public class OutCityMapData
    {

        public OutCityMapData() { }

        private ArrayList col_list = new ArrayList();
        private ArrayList rows = new ArrayList();

        /// <summary>
        /// Titles are kept in the order they are added.
        /// </summary>
        public void AddColTitle(int index,string name)
        {
            col_list.Add(name);
        }
        public void AddRow(OutCityMapInfo info)
        {
            rows.Add(info);
        }

        public ArrayList GetCols()
        {
            return col_list;
        }
        public ArrayList GetRows()
        {
            return rows;
        }


    }
}
