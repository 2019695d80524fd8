/*
 * On start, cancels notification 1 and reschedules it as a repeating notification titled with the
 * product name, with its text picked at random from Notifications.
 */
using UnityEngine;

public class NotificationScript : MonoBehaviour {

	public string[] Notifications;

	// Use this for initialization
	void Start () {

		LocalNotification.CancelNotification(1);

		LocalNotification.SendRepeatingNotification(1, 3600, 24 * 3600, Application.productName, Notifications[Random.Range(0,Notifications.Length)],
			new Color32(255, 68, 68, 255), true, true, true, "");
	}

	void RegisterForNotif ()
	{
	}

	void ScheduleNotification ()
	{
	}

	void OnApplicationPause (bool isPause)
	{
		if (isPause)
		{
		}

		else
		{
		}

	}
}
