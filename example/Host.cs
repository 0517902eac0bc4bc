// The host's part that Unity plays for one of the three scripts: the scene they look up, the frame
// loop, and the head's turns read from standard input, one "YAW SECONDS" a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
    public static readonly string[] Scripts = { "reticle", "rectEngine", "MelbReticle" };
    public static readonly string[] Panels = { "MenuVidPanelArt", "MenuVidPanelMelb", "MenuVidPanelFash", "MenuPanelCam", "MenuPanelTrex", "MenuPanelHall" };
    // The colliders stand on a ring around the camera, one each 20 degrees of yaw from 0.
    public static readonly string[] Ring = { "MelbCup", "Fashionshow", "Apartment", "CamaroGrid", "Trex", "Golden", "exitmatter", "exit", "Plane", "Quad",
        "menuGrid337", "menuGrid350", "menuGrid351", "menuGrid352", "menuGrid363", "menuGrid364", "menuGrid370", "menuGrid434" };
    public static Camera camera;
    public static GameObject reticleObject, label;
    public static GameObject[] panels;
    public static double time;

    public static void Build(string script) {
        Engine.NewScene();
        time = 0;
        camera = new GameObject("Camera").AddComponent<Camera>();
        reticleObject = new GameObject("Reticle");
        var behaviour = reticleObject.AddComponent(typeof(reticle).Assembly.GetType(script));
        // What the Inspector would set.
        behaviour.GetType().GetField("camerafacing").SetValue(behaviour, camera);
        var hitText = new GameObject("GUIHitText");
        hitText.AddComponent<GUIText>();
        var guit = new GameObject("guit");
        guit.AddComponent<GUIText>();
        label = script == "rectEngine" ? guit : hitText;
        panels = Panels.Select(name => new GameObject(name)).ToArray();
        foreach (var panel in panels) panel.AddComponent<MediaPlayerCtrl>();
        for (int i = 0; i < Ring.Length; i++) {
            var item = new GameObject(Ring[i]);
            item.transform.position = Quaternion.Euler(0, 20 * i, 0) * Vector3.forward * 10;
            item.AddComponent<Collider>().radius = 1;
        }
    }

    // The head turns to the yaw and holds it while frames of 0.1 s run, until the script asks to
    // leave the scene.
    public static void Turn(float yaw, double seconds) {
        camera.transform.rotation = Quaternion.Euler(0, yaw, 0);
        for (int frame = 0; frame < Math.Round(seconds * 10) && Application.request == null; frame++) {
            Engine.RunFrame(0.1f);
            time += 0.1;
        }
    }

    public static string Report() {
        var text = label.activeSelf ? "\"" + label.GetComponent<GUIText>().text + "\"" : "hidden";
        var shown = panels.Where(p => p.activeSelf).Select(p => p.name + (p.GetComponent<MediaPlayerCtrl>().playing ? " playing" : " stopped"));
        return $"{time:F1}s {label.name} {text}, reticle at {reticleObject.transform.position}, panels shown: {string.Join(", ", shown)}";
    }

    public static int Main(string[] args) {
        if (args.Length != 1 || !Scripts.Contains(args[0])) {
            Console.Error.WriteLine("usage: dotnet run --project example -- reticle|rectEngine|MelbReticle, then one head turn a line: YAW SECONDS");
            return 2;
        }
        Build(args[0]);
        string line;
        while ((line = Console.ReadLine()) != null) {
            var turn = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (turn.Length == 0) continue;
            Turn(float.Parse(turn[0], CultureInfo.InvariantCulture), double.Parse(turn[1], CultureInfo.InvariantCulture));
            Console.WriteLine(Report());
            if (Application.request != null) {
                Console.WriteLine(Application.request);
                return 0;
            }
        }
        return 0;
    }
}
