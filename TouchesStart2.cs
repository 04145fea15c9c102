/*
 * Handles the touch trigger by reading the first touch through Input.GetTouch(0) and raycasting it
 * into the scene. A hit on TrigrButton fires only while magsin and mouseDrag.lodr are set and the
 * shot counter a is below 7. Each shot advances a toward 7 from a start value that depends on the
 * scene, and reaching 7 plays a click and shows reload.
 */
using UnityEngine;

public class TouchesStart2 : MonoBehaviour {

    public Animation trig;
    public Animator lod;
    public Animator mag;

    public bool magsin;
    public Animation gun;
    public int a;
    public GameObject reload;
    public GameObject trg_sound;
    public AudioClip fire;
    public AudioClip click;
    public GameObject trg_click;

    public LevelManager LM;
    public MouseDrag mouseDrag;

    public bool tig;

    void Start()
    {

        // The start value sets the shot count as 7 minus a: -12 in Final-m18 allows 19 shots, and
        // -1 in AK-47 allows 8.
        if (Application.loadedLevelName == "Final-Sniper")
        {
            a = -8;

        }

        if (Application.loadedLevelName == "Final-m18")
        {
            a = -12;

        }

        if (Application.loadedLevelName == "AK-47")
        {
            a = -1;

        }
        if (Application.loadedLevelName == "finalGun")
        {
            a = 0;

        }

        reload.SetActive(false);
        gun.enabled = false;

    }

    void Update()
    {

        // Lifting every finger resets tig in the else branch below, so firing again needs a fresh
        // touch.
        if (Input.touchCount != 0)
        {
            Touch touch = Input.GetTouch(0);
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                Debug.Log("jkio");

                RaycastHit hit;

                // The raycast, the collider name and the tig check must all pass, so touches that
                // miss the button do nothing.
                if (Physics.Raycast(ray, out hit, 100) && hit.collider.name=="TrigrButton" && !tig)

                {

                    if (!tig && magsin && a < 7 && mouseDrag.lodr == true)
                    {

                        trig.Play("G&T");
                                a++;
                                trg_sound.GetComponent<AudioSource>().PlayOneShot(fire);
                                
                                // In Final-Sniper, each shot needs lodr to be set again by
                                // mouseDrag.
                                if (Application.loadedLevelName == "Final-Sniper")
                                {
                                    mouseDrag.lodr = false;
                                }

                                tig = true;


                    }


                    // This blocks repeats for as long as the touch is held, even when the shot was
                    // refused.
                    tig = true;

                   

                    // Once a equals 7, every further press on the button plays the click and keeps
                    // reload shown.
                    if (a == 7)
                       
                    {
                        trg_click.GetComponent<AudioSource>().PlayOneShot(click);
                        reload.SetActive(true);

                    }
                }
        }
        else tig = false;

    }
}
