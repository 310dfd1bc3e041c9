/*
 * Drives a level-select menu. On Start it reads the saved "level" progress from PlayerPrefs and
 * goes through three parallel lists: the 32 level button objects, their lock objects, and their
 * Button components. It shows reached buttons, hides their locks and gives solved buttons a new
 * sprite. Awake must run first, because it fills the Button fields that Start copies into gemas.
 * Separately, Update waits for the static niveles flag to turn true, then plays the opening
 * animations and slides the arrows in, only once and only in build index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelmng : MonoBehaviour {
    /// <summary>
    /// Build index of the active scene, read in Awake; Update animates only when it is 0.
    /// </summary>
    private int scene;
    /// <summary>
    /// One-shot guard that stays true until Update has reacted to niveles, so the animator bools
    /// are not set again every frame.
    /// </summary>
    bool check;
    /// <summary>
    /// Static, so other scripts can set it and it keeps its value across scene loads; Awake resets
    /// it to false each time this menu loads.
    /// </summary>
    public static bool niveles;
    /// <summary>
    /// Sprite that LevelIsSolved puts on the buttons of solved levels.
    /// </summary>
    public Sprite newsprite;
//Animadores
	public Animator izquierda;
	public Animator derecha;
	public Animator logo;
	public Animator st;
	public Animator lv;
	/// <summary>
	/// Filled in Awake from izquierda, derecha, logo, st and lv, in that order.
	/// </summary>
	private Animator anim1;
	private Animator anim2;
	private Animator anim3;
	private Animator anim4;
	private Animator anim5;
//Buttons
	public GameObject rightArrow;
	public GameObject leftArrow;
	/// <summary>
	/// Each lvlN is a level button object and lvlN_l is its lock object; both end up at index N-1
	/// in botones and candados.
	/// </summary>
	public GameObject lvl1;
	public GameObject lvl1_l;
	public GameObject lvl2;
    	public GameObject lvl2_l;
 	public GameObject lvl3;
	public GameObject lvl3_l;
	public GameObject lvl4;
	public GameObject lvl4_l;
	public GameObject lvl5;
	public GameObject lvl5_l;
	public GameObject lvl6;
    	public GameObject lvl6_l;
    	public GameObject lvl7;
   	public GameObject lvl7_l;
    	public GameObject lvl8;
    	public GameObject lvl8_l;
   	public GameObject lvl9;
   	public GameObject lvl9_l;
   	public GameObject lvl10;
    	public GameObject lvl10_l;
    	public GameObject lvl11;
    	public GameObject lvl11_l;
    	public GameObject lvl12;
    	public GameObject lvl12_l;
    	public GameObject lvl13;
    	public GameObject lvl13_l;
    	public GameObject lvl14;
    	public GameObject lvl14_l;
    	public GameObject lvl15;
    	public GameObject lvl15_l;
    	public GameObject lvl16;
    	public GameObject lvl16_l;
    	public GameObject lvl17;
    	public GameObject lvl17_l;
    	public GameObject lvl18;
    	public GameObject lvl18_l;
    	public GameObject lvl19;
    	public GameObject lvl19_l;
   	public GameObject lvl20;
    	public GameObject lvl20_l;
    	public GameObject lvl21;
    	public GameObject lvl21_l;
    	public GameObject lvl22;
    	public GameObject lvl22_l;
    	public GameObject lvl23;
    	public GameObject lvl23_l;
    	public GameObject lvl24;
    	public GameObject lvl24_l;
    	public GameObject lvl25;
    	public GameObject lvl25_l;
   	public GameObject lvl26;
    	public GameObject lvl26_l;
    	public GameObject lvl27;
    	public GameObject lvl27_l;
    	public GameObject lvl28;
    	public GameObject lvl28_l;
    	public GameObject lvl29;
    	public GameObject lvl29_l;
    	public GameObject lvl30;
    	public GameObject lvl30_l;
    	public GameObject lvl31;
    	public GameObject lvl31_l;
    	public GameObject lvl32;
    	public GameObject lvl32_l;
    /// <summary>
    /// Button components of lvl1 to lvl32, read in Awake and copied into gemas by Start.
    /// </summary>
    private Button l1;
    private Button l2;
    private Button l3;
    private Button l4;
    private Button l5;
    private Button l6;
    private Button l7;
    private Button l8;
    private Button l9;
    private Button l10;
    private Button l11;
    private Button l12;
    private Button l13;
    private Button l14;
    private Button l15;
    private Button l16;
    private Button l17;
    private Button l18;
    private Button l19;
    private Button l20;
    private Button l21;
    private Button l22;
    private Button l23;
    private Button l24;
    private Button l25;
    private Button l26;
    private Button l27;
    private Button l28;
    private Button l29;
    private Button l30;
    private Button l31;
    private Button l32;

    /// <summary>
    /// Parallel lists in which one index is one level, with index 0 for level 1. Start appends to
    /// them, so the index tests assume the lists start empty.
    /// </summary>
    public List<GameObject> botones;
    public List<GameObject> candados;
    public List<Button> gemas;

    void Awake()
    {
		scene = SceneManager.GetActiveScene().buildIndex;
		niveles = false;//Si está en false, se cierran (si están abiertos)
		check = true;//Si es true empieza la apertura
		anim1 = izquierda.GetComponent<Animator>();
		anim2 = derecha.GetComponent<Animator>();
		anim3 = logo.GetComponent<Animator>();
		anim4 = st.GetComponent<Animator>();
		anim5 = lv.GetComponent<Animator>();
	//Start the logo animator with the logo shown
		anim3.SetBool("logo_sale", false);
	//BUTTONS COMPONENTS
        l1 = lvl1.GetComponent<Button>();
        l2 = lvl2.GetComponent<Button>();
        l3 = lvl3.GetComponent<Button>();
        l4 = lvl4.GetComponent<Button>();
        l5 = lvl5.GetComponent<Button>();
        l6 = lvl6.GetComponent<Button>();
        l7 = lvl7.GetComponent<Button>();
        l8 = lvl8.GetComponent<Button>();
        l9 = lvl9.GetComponent<Button>();
        l10 = lvl10.GetComponent<Button>();
        l11 = lvl11.GetComponent<Button>();
        l12 = lvl12.GetComponent<Button>();
        l13 = lvl13.GetComponent<Button>();
        l14 = lvl14.GetComponent<Button>();
        l15 = lvl15.GetComponent<Button>();
        l16 = lvl16.GetComponent<Button>();
        l17 = lvl17.GetComponent<Button>();
        l18 = lvl18.GetComponent<Button>();
        l19 = lvl19.GetComponent<Button>();
        l20 = lvl20.GetComponent<Button>();
        l21 = lvl21.GetComponent<Button>();
        l22 = lvl22.GetComponent<Button>();
        l23 = lvl23.GetComponent<Button>();
        l24 = lvl24.GetComponent<Button>();
        l25 = lvl25.GetComponent<Button>();
        l26 = lvl26.GetComponent<Button>();
        l27 = lvl27.GetComponent<Button>();
        l28 = lvl28.GetComponent<Button>();
        l29 = lvl29.GetComponent<Button>();
        l30 = lvl30.GetComponent<Button>();
        l31 = lvl31.GetComponent<Button>();
        l32 = lvl32.GetComponent<Button>();
	}

    void Start () {
        botones.Add(lvl1); botones.Add(lvl2); botones.Add(lvl3); botones.Add(lvl4); botones.Add(lvl5); botones.Add(lvl6); botones.Add(lvl7); botones.Add(lvl8);
        botones.Add(lvl9); botones.Add(lvl10); botones.Add(lvl11); botones.Add(lvl12); botones.Add(lvl13); botones.Add(lvl14); botones.Add(lvl15); botones.Add(lvl16);
        botones.Add(lvl17); botones.Add(lvl18); botones.Add(lvl19); botones.Add(lvl20); botones.Add(lvl21); botones.Add(lvl22); botones.Add(lvl23); botones.Add(lvl24);
        botones.Add(lvl25); botones.Add(lvl26); botones.Add(lvl27); botones.Add(lvl28); botones.Add(lvl29); botones.Add(lvl30); botones.Add(lvl31); botones.Add(lvl32);

        candados.Add(lvl1_l); candados.Add(lvl2_l); candados.Add(lvl3_l); candados.Add(lvl4_l); candados.Add(lvl5_l); candados.Add(lvl6_l); candados.Add(lvl7_l); candados.Add(lvl8_l);
        candados.Add(lvl9_l); candados.Add(lvl10_l); candados.Add(lvl11_l); candados.Add(lvl12_l); candados.Add(lvl13_l); candados.Add(lvl14_l); candados.Add(lvl15_l); candados.Add(lvl16_l);
        candados.Add(lvl17_l); candados.Add(lvl18_l); candados.Add(lvl19_l); candados.Add(lvl20_l); candados.Add(lvl21_l); candados.Add(lvl22_l); candados.Add(lvl23_l); candados.Add(lvl24_l);
        candados.Add(lvl25_l); candados.Add(lvl26_l); candados.Add(lvl27_l); candados.Add(lvl28_l); candados.Add(lvl29_l); candados.Add(lvl30_l); candados.Add(lvl31_l); candados.Add(lvl32_l);

        gemas.Add(l1); gemas.Add(l2); gemas.Add(l3); gemas.Add(l4); gemas.Add(l5); gemas.Add(l6); gemas.Add(l7); gemas.Add(l8); gemas.Add(l9); gemas.Add(l10); gemas.Add(l11);
        gemas.Add(l12); gemas.Add(l13); gemas.Add(l14); gemas.Add(l15); gemas.Add(l16); gemas.Add(l17); gemas.Add(l18); gemas.Add(l19); gemas.Add(l20); gemas.Add(l21); gemas.Add(l22);
        gemas.Add(l23); gemas.Add(l24); gemas.Add(l25); gemas.Add(l26); gemas.Add(l27); gemas.Add(l28); gemas.Add(l29); gemas.Add(l30); gemas.Add(l31); gemas.Add(l32);
    
        // Each of these reads the saved level on its own and changes different objects or
        // properties.
        LevelIsActive();
        LevelIsLocked();
        LevelIsSolved();

    }
    void Update()
    {
        // check is cleared before the scene test, so outside build index 0 the flag is used up
        // without any animation.
        if (niveles == true && check == true){
        check = false;//Porque queremos que se ejecute en una vuelta entonces lo FALSEAMOS para evitar problemas
        if (scene == 0){
        // These bools open the side panels, send the logo and start element out and bring the
        // level panel in; LevelEntra sets a further bool later.
        anim1.SetBool("izq_abre", true);
        anim2.SetBool("der_abre", true);
        anim3.SetBool("logo_sale", true);
        anim4.SetBool("start_sale", true);
        anim5.SetBool("level_entra", true);
        StartCoroutine(LevelEntra());
//Moving the arrows into place
        iTween.MoveBy(rightArrow, iTween.Hash("x", -2, "easeType", "easeInOutExpo", "delay", .2));
        iTween.MoveBy(leftArrow, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "delay", .2));
            }        
        }
    }

    //Activa los botones de los niveles alcanzados
    void LevelIsActive()
    {
        // GetInt returns 0 when no "level" key is saved, so at least lvl1 is shown. For example,
        // level 3 activates indices 0 to 3 (lvl1 to lvl4). Higher buttons keep the active state
        // set in the scene.
        foreach (GameObject b in botones) {
            if (PlayerPrefs.GetInt("level") >= botones.IndexOf(b)) {
                b.SetActive(true);
            }
        }
    }
    //Oculta los candados de los niveles alcanzados
    void LevelIsLocked()
    {
        foreach (GameObject b in candados) {
            // Same >= test as LevelIsActive, so a lock is hidden exactly where its button is
            // shown; level 3 hides lvl1_l to lvl4_l.
            if (PlayerPrefs.GetInt("level") >= candados.IndexOf(b)) {
                b.SetActive(false);
            }
        }
    }
    //Cambiar los Sprites     
    void LevelIsSolved()
    {
        foreach (Button b in gemas) {
            // Strict >, so one level fewer than are unlocked: level 3 changes indices 0 to 2 (lvl1
            // to lvl3), lvl4 is reachable but keeps its sprite, and level 0 changes none.
            if (PlayerPrefs.GetInt("level") > gemas.IndexOf(b)) {
                b.image.sprite = newsprite;
            }
        }
    }

//Control de animaciones
IEnumerator LevelEntra(){
        // Waits 0.6 s of scaled time after the first transition bools before starting the level
        // panel's second stage.
        yield return new WaitForSeconds(.6f);
        anim5.SetBool("entra_anim", true);
    }   

}
