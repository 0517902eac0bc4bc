/*
 * Drives a gaze menu: each frame a ray is cast along the camera's forward direction, the reticle
 * is placed where it hits, and the hit collider's name chooses a selection. Choosing an item plays
 * that item's video panel and starts a dwell countdown. If the selection is still pending when its
 * countdown ends, a scene is loaded, or for the exit item the application quits. The integer
 * vidplay holds the current selection and doubles as the scene index to load. stillbut holds the
 * previous frame's hit, so a selection is only made when the gaze moves onto a different collider.
 */
using UnityEngine;

public class MelbReticle : MonoBehaviour {
    public Camera camerafacing;
    public GameObject cam;
    public GameObject ff;
    public GameObject qd;
    public GameObject mnuart;
    public GameObject mnumelb;
    public GameObject mnufash;
    public GameObject mnucam;
    public GameObject mnudino;
    public GameObject mnuhall;
    public GameObject guit;
    public GameObject toggmem;
    public GameObject globalscript;
    public GameObject mov360;
    Vector3 originalscale;
    public TextMesh texm;
     /// <summary>
     /// Dwell countdowns in seconds, one per selection. All of them run down every frame, but only
     /// the one matching vidplay is tested, and each is refilled when its item is chosen.
     /// </summary>
     double tma;
     double tmm;
     double tmf;
     double tmc;
     double tmd;
     double tmh;
     double tme;
    int zw = 1;
    int psw = 1;
       int sw = 1;
        /// <summary>
        /// Current selection: 0 means none, 2 to 7 are the scene index loaded when that countdown
        /// ends, and 8 is the exit item.
        /// </summary>
        int vidplay;
        string oldbut;
        /// <summary>
        /// Collider name hit on the previous frame. It is compared with oldbut so the selection
        /// code runs once per gaze change rather than every frame.
        /// </summary>
        string stillbut;
    

    
    // Use this for initialization
    void Start () {
        // GameObject.Find only returns active objects, so these panels must be active when the
        // scene starts; they are looked up here and only then hidden below.
        globalscript = GameObject.Find("GlobalScript");
         guit = GameObject.Find("GUIHitText");
        mov360 = GameObject.Find("Sphere360");
         qd = GameObject.Find("Quad");
        mnuart = GameObject.Find("MenuVidPanelArt");
        mnumelb = GameObject.Find("MenuVidPanelMelb");
        mnufash = GameObject.Find("MenuVidPanelFash");
        mnucam = GameObject.Find("MenuPanelCam");
        mnudino = GameObject.Find("MenuPanelTrex");
        mnuhall = GameObject.Find("MenuPanelHall");
        // Each panel stays hidden until its item is gazed at.
        mnuart.SetActive(false);
        mnumelb.SetActive(false);
        mnufash.SetActive(false);
        mnucam.SetActive(false);
        mnudino.SetActive(false);
        mnuhall.SetActive(false);
        guit.SetActive(false);
        originalscale = transform.localScale;
        oldbut = "start";
        sw = 0;
    }
    
    // Update is called once per frame
    void Update () {

       


        if(vidplay==8){
            // The cast truncates, so with tme at 2.4 the text reads "Closing App in 2 Seconds".
            // The lookup by name succeeds because guit was activated when vidplay became 8.
            GameObject.Find("GUIHitText").GetComponent<GUIText>().text = "Closing App in "+(int)tme+" Seconds";
        }

       

        // Each check fires only for its own selection, so the other countdowns can run below zero
        // without effect until they are refilled.
        tmm = tmm - Time.deltaTime;
        if (tmm <= 0 && vidplay == 4)
        {
            
            Debug.Log("Quit Melb");
            // Reached after gazing at MelbCup for 5 seconds; the scene index equals vidplay.
            Application.LoadLevel(4);
        }
        tmf -= Time.deltaTime;
        if (tmf <= 0 && vidplay == 2)
        {

            Debug.Log("Quit Fash");
            Application.LoadLevel(2);
        }
                tma -= Time.deltaTime;
        if (tma <= 0 && vidplay == 3)
        {
            
            Debug.Log("Quit Apt");
            Application.LoadLevel(3);
        }
                        tmc -= Time.deltaTime;
        if (tmc <= 0 && vidplay == 5)
        {
            
            Debug.Log("Quit Apt");
            Application.LoadLevel(5);
        }
                                tmd -= Time.deltaTime;
        if (tmd <= 0 && vidplay == 6)
        {
            
            Debug.Log("Quit Apt");
            Application.LoadLevel(6);
        }
                                tmh -= Time.deltaTime;
        if (tmh <= 0 && vidplay == 7)
        {
            
            Debug.Log("Quit Apt");
            Application.LoadLevel(7);
        }
                                        tme -= Time.deltaTime;
        // Reached after gazing at the exit item for 3 seconds.
        if (tme <= 0 && vidplay == 8)
        {
            
            Debug.Log("Quit Apt");
            Application.Quit();
        }

        RaycastHit hit;
        float distance;
        // The ray starts at the camera and points along its forward axis; hit receives the nearest
        // collider.
        if (Physics.Raycast(new Ray(camerafacing.transform.position, camerafacing.transform.rotation * Vector3.forward), out hit))
        {
      
            distance = hit.distance;
             oldbut = hit.collider.name;
             // True when the gaze moves to a different collider. This includes the first hit after
             // a miss, because the miss branch sets stillbut to a placeholder that matches no name
             // below.
             if (stillbut != oldbut) {
                 // Kept so the previous selection can be torn down if a new item replaces it.
                 int oldplay = vidplay;
                 // These checks are independent ifs, and each compares against a different name. A
                 // collider with none of these names leaves vidplay and its countdown untouched,
                 // so glancing from an item to an unlisted surface keeps that panel playing.
                 if (oldbut == "MelbCup")
                 {
                     vidplay=4;
                    mnumelb.GetComponent<MediaPlayerCtrl>().Play();
                    // MelbCup gets a 5-second dwell; the other videos get 2.5 seconds and the exit
                    // item gets 3.
                    tmm = 5;
                    mnumelb.SetActive(true);
                }
                 if (oldbut == "Fashionshow")
                 {
                    vidplay = 2;
                    mnufash.GetComponent<MediaPlayerCtrl>().Play();
                    tmf = 2.5;
                    mnufash.SetActive(true);
                }
                 if (oldbut == "Apartment")
                 {
                     vidplay = 3;
                    mnuart.GetComponent<MediaPlayerCtrl>().Play();
                    tma = 2.5;
                    mnuart.SetActive(true);
                }
                 if (oldbut == "CamaroGrid")
                 {
                    vidplay = 5;
                    mnucam.GetComponent<MediaPlayerCtrl>().Play();
                    tmc = 2.5;
                    mnucam.SetActive(true);
                }
                if (oldbut == "Trex")
                {
                    vidplay = 6;
                    mnudino.GetComponent<MediaPlayerCtrl>().Play();
                    tmd = 2.5;
                    mnudino.SetActive(true);
                }
                if (oldbut == "Golden")
                {
                    vidplay = 7;
                    mnuhall.GetComponent<MediaPlayerCtrl>().Play();
                    tmh = 2.5;
                    mnuhall.SetActive(true);
                }
                if (oldbut == "exitmatter")
                {
                    // The exit item has no video; it only shows the countdown text.
                    vidplay = 8;
                    tme = 3;
                    guit.SetActive(true);
                }
                // A new item replaces the pending one, so what the old one showed stops and hides.
                if (vidplay != oldplay)
                {
                    switch (oldplay)
                    {
                        case 4:
                            mnumelb.GetComponent<MediaPlayerCtrl>().Stop();
                            mnumelb.SetActive(false);
                            break;
                        case 2:
                            mnufash.GetComponent<MediaPlayerCtrl>().Stop();
                            mnufash.SetActive(false);
                            break;
                        case 3:
                            mnuart.GetComponent<MediaPlayerCtrl>().Stop();
                            mnuart.SetActive(false);
                            break;
                        case 5:
                            mnucam.GetComponent<MediaPlayerCtrl>().Stop();
                            mnucam.SetActive(false);
                            break;
                        case 6:
                            mnudino.GetComponent<MediaPlayerCtrl>().Stop();
                            mnudino.SetActive(false);
                            break;
                        case 7:
                            mnuhall.GetComponent<MediaPlayerCtrl>().Stop();
                            mnuhall.SetActive(false);
                            break;
                        case 8:
                            guit.SetActive(false);
                            break;
                    }
                }



            }
             // Moves the reticle to the hit distance along the view ray. LookAt points its forward
             // axis at the camera, and the 180-degree turn flips it so its front faces the viewer.
             transform.position = camerafacing.transform.position + camerafacing.transform.rotation * Vector3.forward * distance;
            transform.LookAt(camerafacing.transform.position);
            transform.Rotate(0, 180, 0);
            // Stored after the selection step, so the next frame compares against this frame's
            // hit.
            stillbut = oldbut;

        }
        else
        {
            // Looking at nothing cancels any pending selection: its video stops, its panel hides,
            // and vidplay returns to 0 so its countdown is no longer checked.
            switch (vidplay)
            {
                case 4:
                    mnumelb.GetComponent<MediaPlayerCtrl>().Stop();
                    mnumelb.SetActive(false);
                    vidplay = 0;
                    break;
                case 2:
                    mnufash.GetComponent<MediaPlayerCtrl>().Stop();
                    mnufash.SetActive(false);
                    vidplay = 0;
                    break;
                case 3:
                    mnuart.GetComponent<MediaPlayerCtrl>().Stop();
                    mnuart.SetActive(false);
                    vidplay = 0;
                    break;
                case 5:
                    mnucam.GetComponent<MediaPlayerCtrl>().Stop();
                    mnucam.SetActive(false);
                    vidplay = 0;
                    break;
                case 6:
                    mnudino.GetComponent<MediaPlayerCtrl>().Stop();
                    mnudino.SetActive(false);
                    vidplay = 0;
                    break;
                case 7:
                    mnuhall.GetComponent<MediaPlayerCtrl>().Stop();
                    mnuhall.SetActive(false);
                    vidplay = 0;
                    break;
                case 8:
                    vidplay = 0;
                    break;



            }
            guit.SetActive(false);
            // Any value different from real collider names makes the next hit count as new.
            stillbut = "poop";
        }
        distance = camerafacing.farClipPlane * 0.95f;
       
       
    }
}
