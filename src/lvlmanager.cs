/*
 * Labels this object's Text with the active scene's build index, once, when the scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class lvlmanager : MonoBehaviour
{
    Text lvl;
    private int scene;
	// Use this for initialization
	void Start ()

    {
        lvl = GetComponent<Text>();
        scene = SceneManager.GetActiveScene().buildIndex;
        // For example, build index 2 reads "Level 2".
        lvl.text = "Level " + scene;
    }
	
}
