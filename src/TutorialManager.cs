using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : MonoBehaviour {
    public static int tutopage;
    public List<GameObject> pages;

	// Update is called once per frame
	void Update () {
        // tutoClickManager turns the page; only the page at index tutopage is shown.
        foreach (GameObject p in pages) {
            p.SetActive(pages.IndexOf(p) == tutopage);
        }
	}
}
