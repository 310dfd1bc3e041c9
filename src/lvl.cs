using UnityEngine;

public class lvl : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // A missing "level" key logs 0.
        Debug.Log(PlayerPrefs.GetInt("level"));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
