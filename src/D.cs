using UnityEngine;

/// <summary>
/// Debug log shortcut.
/// </summary>
public class D {
	public static void Log(object message){
		Debug.Log (message);
	}
}
