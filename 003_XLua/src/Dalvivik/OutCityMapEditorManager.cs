/*
 * Converts between the children of this object and OutCityMapData. Export makes one row for each
 * direct child, named after it, with a point string that joins each grandchild's world position as
 * "x;y;z" in hundredths, separated by '|'. Import reverses this: it creates an empty object per
 * row under this one and a cube per point, dividing each value by 100. Positions survive a round
 * trip only to 0.01.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
namespace Dalvivik
{
    public class OutCityMapEditorManager : MonoBehaviour
    {
        public GameObject SceneObject;

        public void ImportDataToScene(OutCityMapData data)
        {
            ArrayList rows = data.GetRows();

            foreach (OutCityMapInfo info in rows)
            {
                GameObject gGameObejct = this.CreateGameEmpty(info.TypeName);
                this.CreateGameCube(gGameObejct, info.PointInfo);
            }
        }

        private GameObject CreateGameEmpty(string typename)
        {
            GameObject gGameObejct = new GameObject(typename);
            gGameObejct.transform.parent = this.gameObject.transform;
            return gGameObejct;
        }

        private void CreateGameCube(GameObject parent, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

            string[] points = value.Split('|');

            for (int i = 0; i < points.Length; i++)
            {
                // Each point needs at least three ';'-separated numbers that Convert.ToSingle
                // accepts in the current culture; otherwise the loop throws partway through, and
                // the cubes already made remain.
                string[] items = points[i].Split(';');
                GameObject gGameObejct = GameObject.CreatePrimitive(PrimitiveType.Cube);
                float position_x = Convert.ToSingle(items[0]);
                float position_y = Convert.ToSingle(items[1]);
                float position_z = Convert.ToSingle(items[2]);

            
                // The position is set before parenting, and parenting keeps the world position, so
                // "150;-20;300" ends up at world position (1.5, -0.2, 3).
                gGameObejct.transform.position = new Vector3(position_x, position_y, position_z)/100;
                gGameObejct.transform.parent = parent.transform;
            }
        }

        public OutCityMapData CreateSceneObjDirectory()
        {
            return this._CreateChildDicByParentObj(this.gameObject);
        }

        public string GetPoints(GameObject obj)
        {
            Vector3 position = obj.transform.position;
            // Values are floored, not rounded: (1.234, -0.005, 2) becomes "123;-1;200".
            return string.Format("{0};{1};{2}", Math.Floor(position.x * 100), Math.Floor(position.y * 100), Math.Floor(position.z * 100));
        }

        private OutCityMapData _CreateChildDicByParentObj(GameObject parent)
        {
            int childCount = parent.transform.childCount;
            OutCityMapData resultData = new OutCityMapData();
            for (int i = 0; i < childCount; i++)
            {
                GameObject childObj = parent.transform.GetChild(i).gameObject;

                // 遍历目录
                OutCityMapInfo dirInfo = new OutCityMapInfo();
                dirInfo.TypeName = childObj.transform.name;
                dirInfo.PointInfo = this._CreateChildsPoins(childObj);

                resultData.AddRow(dirInfo);
            }

            return resultData;
        }

        private string _CreateChildsPoins(GameObject parent)
        {
            int childCount = parent.transform.childCount;
            var sbr = new StringBuilder();
            for (int i = 0; i < childCount; i++)
            {
                GameObject childObj = parent.transform.GetChild(i).gameObject;

                sbr.Append(this.GetPoints(childObj));
                sbr.Append("|");
            }
            if (sbr.Length == 0)
            {
                return string.Empty;
            }
            // Drops the trailing '|'; a child with no children gives an empty string, which import
            // skips.
            return sbr.ToString().Substring(0,sbr.Length-1);
        }

        #region Import

        public void ImportMap()
        {

        }

        #endregion
    }
}
