// Stand-in of the Android LocalNotification plugin: no device. It keeps the scheduled
// notifications by id, as the text they would show, and logs each one.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public static readonly Dictionary<int, string> Scheduled = new Dictionary<int, string> ();

	public static void CancelNotification (int id)
	{
		Scheduled.Remove (id);
	}

	public static void SendRepeatingNotification (int id, long delay, long timeout, string title, string message,
		Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		Scheduled [id] = title + ": " + message + " (in " + delay + " s, every " + timeout + " s)";
		Debug.Log ("Notification " + id + " scheduled: " + Scheduled [id]);
	}
}
