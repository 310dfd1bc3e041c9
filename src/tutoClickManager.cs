/*
 * Button handlers that play this object's AudioSource at once and, 0.2 seconds later, step the
 * static TutorialManager.tutopage forward or back.
 */
using UnityEngine;
using System.Collections;

public class tutoClickManager : MonoBehaviour {

    AudioSource sonidos;

	// Use this for initialization
	void Start () {
        sonidos = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void tutoClickNext()
    {
        // The coroutine defers the page change, while the sound starts in this frame.
        StartCoroutine(tutoSiguiente());
        sonidos.Play();
    }

    public void tutoClickPrevious()
    {
        StartCoroutine(tutoAnterior());
        sonidos.Play();
    }

    IEnumerator tutoSiguiente()
    {
        yield return new WaitForSeconds(.2f);
        TutorialManager.tutopage++;     
    }

    IEnumerator tutoAnterior()
    {
        yield return new WaitForSeconds(.2f);
        TutorialManager.tutopage--;
    }
}
