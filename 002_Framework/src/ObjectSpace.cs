/*
 * Exposes the library's ObjectSpace in the component menu and runs it in edit mode.
 */
using Norribex;
using UnityEngine;

[ExecuteInEditMode, AddComponentMenu("Norribex/Object Space")]
public class ObjectSpace : Norribex.ObjectSpace {}
