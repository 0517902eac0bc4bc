/*
 * Labels what the camera is looking at. Each frame a forward ray from the camera picks the nearest
 * collider, and the reticle moves onto that point facing the viewer. The GUIHitText object then
 * shows either a readable label for known menuGrid names or the raw collider name. When the ray
 * hits nothing, the text reads "Nothing Selected" and the reticle keeps its last position.
 */
using UnityEngine;

public class reticle : MonoBehaviour {
    public Camera camerafacing;
    public GameObject cam;
    public GameObject ff;
    public GameObject qd;
    public GameObject mnu;
    public GameObject guit;
    public GameObject toggmem;
    public GameObject mov360;
    Vector3 originalscale;
    public TextMesh texm;
    int zw = 1;
    int psw = 1;
       int sw = 1;
        int tsw = 1;
        string oldbut;
        string stillbut;

    
    // Use this for initialization
    void Start () {
         guit = GameObject.Find("GUIText");
        mov360 = GameObject.Find("Sphere360");
         qd = GameObject.Find("Quad");
         mnu = GameObject.Find("menuGrid");
        originalscale = transform.localScale;
        oldbut = "start";
        sw = 0;
        tsw = 1;
    }
    
    // Update is called once per frame
    void Update () {
        RaycastHit hit;
        float distance;
        if (Physics.Raycast(new Ray(camerafacing.transform.position, camerafacing.transform.rotation * Vector3.forward), out hit))
        {

            distance = hit.distance;
            oldbut = hit.collider.name;
            // The raw name is written first, and any later match overwrites it, so colliders not
            // listed below show their own name.
            GameObject.Find("GUIHitText").GetComponent<GUIText>().text = oldbut;
            // Two grid cells share the same label.
            if ((oldbut == "menuGrid337") || (oldbut == "menuGrid370"))
            {
                GameObject.Find("GUIHitText").GetComponent<GUIText>().text = "Sun";
            }
            if (oldbut == "menuGrid350")
            {
                GameObject.Find("GUIHitText").GetComponent<GUIText>().text = "First House on Point";
            }
            if (oldbut == "menuGrid351")
            {
                GameObject.Find("GUIHitText").GetComponent<GUIText>().text = "Second House on Point";
            }
            if (oldbut == "menuGrid352")
            {
                GameObject.Find("GUIHitText").GetComponent<GUIText>().text = "Third House on Point";
            }
            if (oldbut == "menuGrid363")
            {
                GameObject.Find("GUIHitText").GetComponent<GUIText>().text = "Bush #1";
            }
            if (oldbut == "menuGrid364")
            {
                GameObject.Find("GUIHitText").GetComponent<GUIText>().text = "Bush #2";
            }
            if (oldbut == "menuGrid434")
            {
                GameObject.Find("GUIHitText").GetComponent<GUIText>().text = "Bush #3";
            }
            // Moves the reticle to the hit distance along the view ray; LookAt and the 180-degree
            // turn leave its front facing the camera.
            transform.position = camerafacing.transform.position + camerafacing.transform.rotation * Vector3.forward * distance;
            transform.LookAt(camerafacing.transform.position);
            transform.Rotate(0, 180, 0);
        }
        else
        {
            // Shown on every frame the ray misses all colliders.
            GameObject.Find("GUIHitText").GetComponent<GUIText>().text = "Nothing Selected";
        }
        distance = camerafacing.farClipPlane * 0.95f;
       
       
    }
}
