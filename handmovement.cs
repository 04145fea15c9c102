using UnityEngine;

public class handmovement : MonoBehaviour {

    public Animator hand;
    int a;
    // Use this for initialization
    void Start () {

       
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void ForHand()
    {
          a++;
        if (a == 1)
        {
            hand.Play("forMag");
        }
        if (a == 2)
        {
            hand.Play("forLoder");
        }
        if (a == 3)
        {
            hand.Play("forTrig");
            a = 0;
        }
       
    }
}
