using UnityEngine;

public class SwitchingTest : MonoBehaviour {

    bool oneTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (oneTime == false)
        {
            GameManager.Instance.SwitchPlayer(1, true);
            oneTime = true;
        }
	}
}
