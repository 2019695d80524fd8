/*
 * Keeps the count of tasks left in the level, set in Awake from the level's table entry, and shows
 * the level-complete panel when TaskComplete brings the count to zero.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public int CurrentLevel;
	public int Objectives;
	public GameObject levelCompletePanel;
	public GameObject[] players;

	// Tasks of levels 1 to 8; level 8's last is the driver's drive-out
	int[] levelObjectives = { 12, 4, 12, 2, 3, 8, 7, 3 };

	void Awake ()
	{
		Instance = this;
		Objectives = levelObjectives [CurrentLevel - 1];
	}

	public void TaskComplete ()
	{
		Objectives--;
		if (Objectives == 0)
		{
			levelCompletePanel.SetActive (true);
		}
	}

	public void SwitchPlayer (int player, bool active)
	{
		for (int i = 0; i < players.Length; i++)
		{
			// The chosen player gets the given state, and every other player gets its opposite.
			players [i].SetActive (i == player ? active : !active);
		}
	}
}
