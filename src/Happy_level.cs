/*
 * Runs a level-select screen. Saved progress unlocks level buttons. Each button stores a
 * zero-based level index and loads the loading scene. Button presses and horizontal swipes slide
 * the level panel. Next and back start coroutines that set nextb and prevb in turn, and Update
 * turns those flags into panel movement. While either flag is set, new slides are ignored and
 * hideimg is shown.
 */
using UnityEngine;
using System.Collections;

public class Happy_level : MonoBehaviour {
	public GameObject panal,hideimg;
	public GameObject[] lck;
	public AudioClip button_sound;

	Vector2 Fst_touch;
	Vector2 Scd_touch;
	Vector2 current_swip;
	int counter=50;

	/// <summary>
	/// Update reads these flags each frame to move the panel; they are meant to be set only by the
	/// slide coroutines.
	/// </summary>
	public  bool nextb,prevb;
    int pref;
	Gamemanager GM;
	// Use this for initialization
	void Start () {
		panal.SetActive (true);
		hideimg.SetActive (false);
        // GetInt returns 0 when the key is missing, so every lock stays visible. A value of 3
        // hides lck[0] to lck[2], so the saved value must not exceed lck.Length.
        pref = PlayerPrefs.GetInt ("glob_level");
        GM = FindObjectOfType (typeof(Gamemanager)) as Gamemanager ;

        print("" + pref);
        for (int i = 0; i < pref; i++) {
			lck[i].SetActive(false);
		}
        print ("start happy level");
	}
	
	// Update is called once per frame
	void Update () {
		if (nextb) {
            print("ssss");
            // Translate is scaled by deltaTime, so the panel moves 1500 units per second; the 0.8
            // s slide covers about 1200 units.
            panal.transform.Translate (Vector3.left * 1500 * Time.deltaTime);
		}
		if (prevb) {
			panal.transform.Translate (-Vector3.left* 1500 * Time.deltaTime);
		}
		Swip ();
	}
	public void L1(){
        GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7f);
        // The stored index is one less than the button's number: L1 stores 0 and L10 stores 9.
        PlayerPrefs.SetInt("Level",0);

		Application.LoadLevel ("LoadingScene");
	}
	public void L2(){
        GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7f);
        PlayerPrefs.SetInt("Level",1);
        print ("Level 2 button" + PlayerPrefs.GetInt ("Level"));
		counter=1;
		Application.LoadLevel ("LoadingScene");
	}

	public void L3(){
        PlayerPrefs.SetInt("Level",2);
      GetComponent<AudioSource> ().PlayOneShot (button_sound, 0.7f);
		print ("Level 3 button" + PlayerPrefs.GetInt ("Level"));
		counter=2;
		Application.LoadLevel ("LoadingScene");
	}
	public void L4(){
		GetComponent<AudioSource> ().PlayOneShot (button_sound, 0.7f);

        PlayerPrefs.SetInt("Level",3);
        counter=3;

		Application.LoadLevel ("LoadingScene");
	}
	public void L5(){
		GetComponent<AudioSource> ().PlayOneShot (button_sound, 0.7f);

        PlayerPrefs.SetInt("Level",4);
        counter = 4;
		Application.LoadLevel ("LoadingScene");
	}
	public void L6(){
        PlayerPrefs.SetInt("Level",5);
        Application.LoadLevel ("LoadingScene");
		GetComponent<AudioSource>().PlayOneShot(button_sound,0.7f);
		counter=5;
	}
	public void L7(){
	PlayerPrefs.SetInt("Level", 6);
	Application.LoadLevel("LoadingScene");
		GetComponent<AudioSource>().PlayOneShot(button_sound,0.7f);
		counter=6;
	}
	public void L8(){
      GetComponent<AudioSource>().PlayOneShot(button_sound,0.7f);
        PlayerPrefs.SetInt("Level", 7);
		Application.LoadLevel("LoadingScene");
		counter = 7;
	}
	public void L9(){
		GetComponent<AudioSource>().PlayOneShot(button_sound,0.7f);

        PlayerPrefs.SetInt("Level", 8);
		Application.LoadLevel("LoadingScene");
		counter = 8;
	}
	public void L10(){
		GetComponent<AudioSource>().PlayOneShot(button_sound,0.7f);
		PlayerPrefs.SetInt("Level",9);
		Application.LoadLevel ("LoadingScene");
		counter = 9;
	}


	public void Next(){

		GetComponent<AudioSource>().PlayOneShot(button_sound,0.7f);
		print("mnext");
		// Ignores presses while a slide is already running, so slides cannot overlap.
		if (!nextb && !prevb) StartCoroutine (next());
	}


	public void back(){
		GetComponent<AudioSource>().PlayOneShot(button_sound,0.7f);
		print ("prev");
		if (!nextb && !prevb) StartCoroutine (back1());
	}
	public void Swip(){
		
		// Reads only the first touch. Returning here stops mouse input from being checked in the
		// same frame.
		if (Input.touches.Length > 0) {
			Touch t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Began){
				Fst_touch = new Vector2(t.position.x, t.position.y);
			}

			if(t.phase == TouchPhase.Ended){
				Scd_touch = new Vector2(t.position.x, t.position.y);
				current_swip = new Vector3( Scd_touch.x - Fst_touch.x, Scd_touch.y - Fst_touch.y);
				current_swip.Normalize();

				// The direction is normalized, so |y| < 0.5 accepts swipes within 30 degrees of
				// horizontal. For example, a drag of (-100, 40) becomes about (-0.93, 0.37) and
				// calls Next. A tap with no movement normalizes to zero and matches neither test.
				if(current_swip.x < 0 && current_swip.y > -0.5f && current_swip.y < 0.5f){
					Next ();
                    print ("swip left swipe");
				}
				if(current_swip.x > 0 && current_swip.y > -0.5f && current_swip.y < 0.5f){
                    back();
                    print ("swip right swipe");
				}
			}
			return;
		}


		// With no touch, mouse drags go through the same test so swipes work in the editor.
		if(Input.GetMouseButtonDown(0)){
			Fst_touch = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		if(Input.GetMouseButtonUp(0)){
			Scd_touch = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			current_swip = new Vector3( Scd_touch.x - Fst_touch.x, Scd_touch.y - Fst_touch.y);
			current_swip.Normalize();

			if(current_swip.x < 0 && current_swip.y > -0.5f && current_swip.y < 0.5f){
                Next();
                    print ("swip left");
			}
			if(current_swip.x > 0 && current_swip.y > -0.5f && current_swip.y < 0.5f){

                back();
                print ("swip right");
			}
		}
	}
    IEnumerator next() {
        print(nextb);
        hideimg.SetActive(true);
        nextb = true;
        
        print(nextb);

        print ("next co");
		// WaitForSeconds uses scaled time, so each 0.1 s wait at timeScale 0.5 lasts 0.2 real
		// seconds. During that wait the panel moves 150 units back, then 150 units forward, which
		// gives a small bounce after the main slide.
		yield return new WaitForSeconds(0.8f);
		nextb = false;
        prevb = true;

		Time.timeScale=0.5f;
		yield return new WaitForSeconds(0.1f);
		Time.timeScale=1;
        prevb = false;
        nextb =true;

        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 1;

        nextb = false;
        // Both flags are false again by this point, so Next and back accept the next press.
        hideimg.SetActive(false);
	}

    /// <summary>
    /// Mirrors next with the directions swapped: it slides right for 0.8 s, bounces left, then
    /// returns, and keeps hideimg shown throughout.
    /// </summary>
    IEnumerator back1() {
        prevb = true;
        hideimg.SetActive(true);
		yield return new WaitForSeconds(0.8f);
		prevb = false;
        nextb = true;

        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 1;
        nextb = false;
        prevb = true;


        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 1;
        prevb = false;
        hideimg.SetActive(false);
	}



}
