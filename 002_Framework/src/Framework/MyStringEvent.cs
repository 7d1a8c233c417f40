/*
 * Non-generic event type whose listeners each receive one string.
 */
using UnityEngine.Events;

//自定义匿名函数
namespace Framework
{
    public class MyStringEvent : UnityEvent<string>
    {
    };
}
