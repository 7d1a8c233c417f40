/*
 * Reports this object's index through ActionCallBack when a mouse press on it is released.
 */
using System;
using UnityEngine;

namespace Framework
{
    public class FormationItemBehave : MonoBehaviour
    {
        public int index;
        public Action<int> ActionCallBack;

        void OnMouseUp()
        {
            ActionCallBack(index);
        }
    }
}
