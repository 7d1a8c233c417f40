/*
 * Editor-only logging hooks. Each Print method is Conditional on UNITY_EDITOR, so calls to it are
 * removed from other builds. Output goes to the static AddMessage or AddCommand delegates, and a
 * method does nothing while its delegate is unset.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Framework
{
	public class ProtoLogger
	{ 
		public ProtoLogger()
		{
			
		}
		public const string BATTLE_CATEGORY = "BATTLE";

		[Conditional("UNITY_EDITOR")]
		public static void PrintStr(string str, string color, params object[] p)
		{
			if (AddMessage == null) return;
			// str becomes part of the format string, so braces in it are placeholders for p; e.g.
			// color red, str id={0} and p 5 give <color=red>id=5</color>.
			var Color = "<color="+color+">{0}</color>";
			var message = string.Format(Color, str);
			var res = string.Format(message, p);
			AddMessage(res, "STR");
		}
	
		[Conditional("UNITY_EDITOR")]
		public static void PrintStrFormat(string format, params object[] p)
		{
			if (AddMessage == null) return;
			var message = string.Format(format, p);
			AddMessage(message, "STR");
		}

		[Conditional("UNITY_EDITOR")]
		public static void PrintStrError(string str)
		{
			if (AddMessage == null) return;
			var message = string.Format("<color=#FFFF00>RECV:{0}</color>", str);
			AddMessage(message, "STR");
		}

		[Conditional("UNITY_EDITOR")]
		public static void PrintStrFormatError(string format, params object[] p)
		{
			var message = string.Format(format, p);
		}

		[Conditional("UNITY_EDITOR")] 
		public static void PrintCommand(ulong command, bool is_send)
		{
			if (AddCommand == null) return;
			AddCommand(command, is_send);
		}
		
		[Conditional("UNITY_EDITOR")]
		public static void PrintLuaProto(string message, string caterory = "DEFAULT")
		{
			if (AddMessage != null)
			{
				AddMessage(message, caterory);
			}
		}
		
		public static Action<ulong, bool> AddCommand;
		public static Action<string, string> AddMessage;
	}
}
