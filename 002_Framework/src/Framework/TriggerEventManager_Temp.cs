/*
 * Holds one static stop-operation callback that Clear resets to null.
 */
using System;

namespace Framework
{
	public static class TriggerEventManager_Temp
	{
		public static Action OnCallStopOperation = null; //结束主页面摄像机操作

		public static void Clear()
		{
			OnCallStopOperation = null;
		}
	}
}
