/*
 * Places a gaze reticle where the camera's forward ray hits and reports what it sees in the text
 * object named "guit". When the ray lands on a collider named "exit", a 3-second confirmation runs
 * before the app quits. sw marks an armed countdown: the first frame on "exit" sets timer to 3 and
 * sw to 1. When the countdown expires, the quit happens only if oldbut, the last collider hit, is
 * still "exit".
 */
using UnityEngine;

public class rectEngine : MonoBehaviour {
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
    double timer;
    int zw = 1;
    int psw = 1;
       int sw = 1;
        int tsw = 1;
        string oldbut;
        string stillbut;

    
    // Use this for initialization
    void Start () {
         guit = GameObject.Find("guit");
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

       

        // timer keeps running below zero while nothing is armed; only its value while sw is 1
        // matters.
        timer = timer - Time.deltaTime;
        if (timer <= 0 && sw == 1)
        {
          
            // Disarms first, so if the gaze has moved to another collider the countdown ends
            // without quitting, and looking back at "exit" arms it again.
            sw = 0;
            // oldbut only changes on a hit, so looking at empty space during the countdown does
            // not cancel the quit.
            if (oldbut == "exit")
            {
                GameObject.Find("guit").GetComponent<GUIText>().text = "Left";
                Application.Quit();
                
                    Debug.Log("Quit");
                // The rest of this frame would write over "Left".
                return;
            }


         }

        RaycastHit hit;
        float distance;
        if (Physics.Raycast(new Ray(camerafacing.transform.position, camerafacing.transform.rotation * Vector3.forward), out hit))
        {

            distance = hit.distance;
             oldbut = hit.collider.name;
                // The sw test keeps the timer from being reset to 3 on every frame the gaze rests
                // on "exit".
                if ((oldbut == "exit") && (sw == 0)){
                    GameObject.Find("guit").GetComponent<GUIText>().text = "Leaving in 3 Sec.";
                    timer = 3;
                    sw = 1;
                }

                if (oldbut == "Plane")
                {
                    GameObject.Find("guit").GetComponent<GUIText>().text = string.Empty;
                }
            // Puts the reticle at the hit point and turns it to face the camera, as in the other
            // reticle scripts.
            transform.position = camerafacing.transform.position + camerafacing.transform.rotation * Vector3.forward * distance;
            transform.LookAt(camerafacing.transform.position);
            transform.Rotate(0, 180, 0);

        }
        else
        {
  
            GameObject.Find("guit").GetComponent<GUIText>().text = "Nothing Selected";
        }
        distance = camerafacing.farClipPlane * 0.95f;
       
       
    }
}
