/*
 * Lets touch input steer the green and red motherships. A touch that begins on a mothership's
 * collider selects that ship and remembers the finger; when that same finger lifts, the ship
 * glides linearly to the lift point on the ground plane. Each ship keeps its own focus flag and
 * finger id, so two fingers can drive both ships at once. Travel time comes from the shared static
 * speeds that Start resets.
 */
using UnityEngine;

[System.Serializable]
public class DeplacementMothershipScript : MonoBehaviour
{

    public GameObject feedback_touch_vert;
    public GameObject feedback_touch_rouge;
    [System.NonSerialized]
    public static float Vitesse_Mothership;
    [System.NonSerialized]
    public static float Vit_MV;
    [System.NonSerialized]
    public static float Vit_MR;
    public bool mothershipvertfocused;
    public bool mothershiprougefocused;
    private int idtouchvert;
    private int idtouchrouge;
    private GameObject mothership_vert;
    private GameObject mothership_rouge;
    public virtual void  Start()
    {
        Vit_MV = 0;
        Vit_MR = 0;
        idtouchvert = 0;
        idtouchrouge = 0;
        mothershipvertfocused = false;
        mothershiprougefocused = false;
        Vitesse_Mothership = 30;
        mothership_vert = GameObject.Find("MothershipVert");
        mothership_rouge = GameObject.Find("MothershipRouge");
    }
    public virtual void  Update()
    {
        if (Time.timeScale == 1)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                RaycastHit hit = new RaycastHit();
                // A touch starts a drag only if the camera ray through it hits a collider tagged
                // for one of the motherships. The fingerId is stored because a touch's index can
                // change between frames.
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                    {
                        if (hit.collider.tag == "MothershipVert")
                        {
                            mothershipvertfocused = true;
                            idtouchvert = Input.GetTouch(i).fingerId;
                        }
                        if (hit.collider.tag == "MothershipRouge")
                        {
                            mothershiprougefocused = true;
                            idtouchrouge = Input.GetTouch(i).fingerId;
                        }
                    }
                }
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {

                    // Only the finger that selected the green ship can release it; the destination
                    // keeps the world x and z of the lift point and sets y to 0.
                    if (mothershipvertfocused && Input.GetTouch(i).fingerId == idtouchvert)
                    {
                        Vector3 posv = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
                        iTween.MoveTo(mothership_vert, iTween.Hash("position", new Vector3(posv.x, 0, posv.z), "easetype", "linear", "time", Vitesse_Mothership - Vit_MV));
                        mothershipvertfocused = false;
                    }
                    if (mothershiprougefocused && Input.GetTouch(i).fingerId == idtouchrouge)
                    {
                        Vector3 posr = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
                        iTween.MoveTo(mothership_rouge, iTween.Hash("position", new Vector3(posr.x, 0, posr.z), "easetype", "linear", "time", Vitesse_Mothership - Vit_MR));
                        mothershiprougefocused = false;
                    }
                }
            }
        }

    }
}
