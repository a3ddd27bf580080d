using UnityEngine;

public class FinishPoint : MonoBehaviour {
	// Use this for initialization
	void Start () { 

	}
	
	// Update is called once per frame
	void Update () { 

	}
	void OnTriggerEnter(Collider c)
	{
		// Only objects tagged "wheel" change the count, so other colliders passing the finish line
		// are ignored.
		if (c.gameObject.tag == "wheel")
		{
            LevelManager._levelManagerInstance.FinishPointwheelCount++;
            print(LevelManager._levelManagerInstance.wheelcount++);
        }
	}
	void OnTriggerExit(Collider c)
{
if (c.gameObject.tag == "wheel")
{
// Decrementing on exit keeps the count equal to the wheels currently inside the trigger.
LevelManager._levelManagerInstance.FinishPointwheelCount--;
}
}
}
