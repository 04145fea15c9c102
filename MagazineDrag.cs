/*
 * Moves the magazine up and down with the mouse. Once its y reaches maxposition, it plays the
 * magazine animation, enables FTG's gun animation and, if magsin was false, clicks, switches
 * reload on and off, plays the mag animation, sets FTG.a to 0 and sets magsin.
 */
using UnityEngine;

public class MagazineDrag : MonoBehaviour {

    public float maxposition;
    public Vector3 currPosition;
    public bool c;

    public TouchesStart FTG;

    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 InitialPos;

    // Use this for initialization
    void Start()
    {

        c = false;

    }

    // Update is called once per frame
    void Update()
    {
        currPosition = gameObject.transform.localPosition;
    }

    void OnMouseDown()
    {


        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // The offset keeps the grab point under the pointer so the magazine does not jump. Holding
        // x and z at screenPoint lets only y follow the mouse.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(screenPoint.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        Debug.Log(currPosition);
        Vector3 curScreenPoint = new Vector3(screenPoint.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        if (gameObject.transform.position.y >= maxposition && c == false)
        {
            gameObject.GetComponent<Animator>().Play("magzine");
            FTG.gun.enabled = true;
            if (FTG.magsin == false)
            {
                FTG.trg_click.GetComponent<AudioSource>().PlayOneShot(FTG.click);

                FTG.reload.SetActive(true);

                FTG.mag.Play("magzine");
                FTG.a = 0;

                FTG.reload.SetActive(false);

                FTG.magsin = true;

                FTG.a = 0;
            }
        }
    }
}
