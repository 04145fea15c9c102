/*
 * Runs a bomb sequence through three public steps that switch objects on and off. ButtonDown swaps
 * the inner objects for the bomb and its first stage. Bom_first replaces the first stage with the
 * light and the second stage, and Bom_Sec hides the bomb and shows the blast and its sound object.
 * Start hides every stage, so the sequence begins from ButtonDown.
 */
using UnityEngine;

public class bomb : MonoBehaviour {

    public GameObject inner;
    public GameObject btn_inner;
    public GameObject first;
    public GameObject second;
    public GameObject bmb;

    public GameObject lite;
    public GameObject blst;
    public GameObject blst_sound;

    bool a;

	// Use this for initialization
	void Start () {
        bmb.SetActive(false);
        first.SetActive(false);
        lite.SetActive(false);
        second.SetActive(false);
        blst.SetActive(false);
        blst_sound.SetActive(false);
               	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ButtonDown()
    {
        if (a == false)
        {
            inner.SetActive(false);
            btn_inner.SetActive(false);
            bmb.SetActive(true);
            first.SetActive(true);
        }
    }

    /// <summary>
    /// This step does not check whether ButtonDown ran, so calling it first shows the light and the
    /// second stage with the bomb still hidden.
    /// </summary>
    public void Bom_first()
    {
        first.SetActive(false);
        lite.SetActive(true);
        second.SetActive(true);
    }

    public void Bom_Sec()
    {
        bmb.SetActive(false);
        blst_sound.SetActive(true);
        blst.SetActive(true);
    }
}
