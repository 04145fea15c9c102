/*
 * Cycles the hand Animator through three clips on successive ForHand calls: forMag, then forLoder,
 * then forTrig. After forTrig, step resets to 0, so the fourth call starts again at forMag.
 */
using UnityEngine;

public class handmovement : MonoBehaviour {

    public Animator hand;
    int step;
    // Use this for initialization
    void Start () {

       
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void ForHand()
    {
          step++;
        if (step == 1)
        {
            hand.Play("forMag");
        }
        if (step == 2)
        {
            hand.Play("forLoder");
        }
        if (step == 3)
        {
            hand.Play("forTrig");
            step = 0;
        }
       
    }
}
