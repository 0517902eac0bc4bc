// Stand-in for MediaPlayerCtrl, the video player component of an asset-store plug-in that is not
// served here. It keeps whether its video is playing and renders nothing.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour {
    public bool playing;

    public void Play() { playing = true; }

    public void Stop() { playing = false; }
}
