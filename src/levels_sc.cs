/*
 * Loads a scene on request: goLevel stores the build index and plays the attached sound, then Sale
 * loads that scene after 0.4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class levels_sc : MonoBehaviour {
    private int escena;
    private AudioSource sonidos;

    void Start(){
        sonidos = GetComponent<AudioSource>();
    }

    public void goLevel(int scene){
        escena = scene;
        sonidos.Play();
        StartCoroutine(Sale());
    }

//Control de animaciones
IEnumerator Sale(){
        yield return new WaitForSeconds(.4f);
        SceneManager.LoadScene(escena);
    }

}
