/*
 * Names three numeric kinds a value can have: 32-bit integer, 64-bit integer or double.
 */
using System;

namespace Framework.Cecil
{
  public enum NumberOnStack
  {
    Int32,
    Int64,
    Double,
  }
}
