/*
 * Checks the three gaze scripts by building the host's scene for one of them, turning the camera
 * with Host.Turn, and then reading the label text, the reticle's pose, the panels' state and
 * Application.request. Each test starts with Host.Build, which clears the static scene, the
 * pending request and the host's clock, so a test sees nothing left by the one before it. Turn
 * runs Math.Round(seconds * 10) frames of 0.1 s, so each duration below is a count of frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so every test stands in this one class, which xunit runs one test
// at a time. Ring yaws: MelbCup 0, Fashionshow 20, Apartment 40, Golden 100, exitmatter 120,
// exit 140, Plane 160, Quad 180, menuGrid337 200 ... menuGrid434 340; 10 hits nothing.
public class ReticleTests {
    /// <summary>
    /// The label is "guit" for rectEngine and "GUIHitText" for the other two scripts, as Host.Build
    /// chooses.
    /// </summary>
    static string Label => Host.label.GetComponent<GUIText>().text;

    static GameObject Panel(string name) => Host.panels.Single(p => p.name == name);

    /// <summary>
    /// Compares each axis to three decimal places, because the quaternion and ray math run in float
    /// and exact equality would fail on rounding.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    // reticle

    [Theory]
    [InlineData(200, "Sun")]
    [InlineData(220, "First House on Point")]
    [InlineData(240, "Second House on Point")]
    [InlineData(260, "Third House on Point")]
    [InlineData(280, "Bush #1")]
    [InlineData(300, "Bush #2")]
    [InlineData(320, "Sun")]
    [InlineData(340, "Bush #3")]
    [InlineData(180, "Quad")]
    [InlineData(10, "Nothing Selected")]
    public void Reticle_labels_what_the_gaze_rests_on(float yaw, string label) {
        Host.Build("reticle");
        // 0.1 s rounds to one frame, so Start and then Update each run once.
        Host.Turn(yaw, 0.1);
        Assert.Equal(label, Label);
    }

    [Fact]
    public void Reticle_lands_on_the_hit_point_facing_along_the_gaze_and_stays_on_a_miss() {
        Host.Build("reticle");
        Host.Turn(140, 0.1);
        // The camera sits at the origin and each collider's centre is 10 along its yaw with radius
        // 1, so the ray meets it at 10 - 1 = 9, which is gaze * 9.
        var gaze = Quaternion.Euler(0, 140, 0) * Vector3.forward;
        Near(gaze * 9, Host.reticleObject.transform.position);
        Near(gaze, Host.reticleObject.transform.rotation * Vector3.forward);
        // Yaw 10 misses both neighbours: for the centre at 0, along = 10·cos 10° ≈ 9.85, so inside
        // = 1 - 100 + 97 ≈ -2, which is below 0.
        Host.Turn(10, 0.1);
        Near(gaze * 9, Host.reticleObject.transform.position);
    }

    // rectEngine

    [Fact]
    public void RectEngine_exit_held_quits_after_3_seconds() {
        var log = new StringWriter();
        // Captures standard output so that the "Quit" the script writes through Debug.Log can be
        // checked.
        Console.SetOut(log);
        Host.Build("rectEngine");
        // 30 frames on exit leave no request yet; the 31st frame quits.
        Host.Turn(140, 3);
        Assert.Equal("Leaving in 3 Sec.", Label);
        Assert.Null(Application.request);
        Host.Turn(140, 0.1);
        Assert.Equal("Application.Quit()", Application.request);
        Assert.Equal("Left", Label);
        Assert.Equal("Quit", log.ToString().Trim());
    }

    [Fact]
    public void RectEngine_exit_then_empty_space_still_quits() {
        Host.Build("rectEngine");
        Host.Turn(140, 1);
        // 10 frames on exit plus 20 on empty space make 30; the quit on the 31st shows that the
        // count goes on after the gaze leaves exit.
        Host.Turn(10, 2);
        Assert.Equal("Nothing Selected", Label);
        Assert.Null(Application.request);
        Host.Turn(10, 0.1);
        Assert.Equal("Application.Quit()", Application.request);
    }

    [Fact]
    public void RectEngine_exit_then_Plane_empties_the_label_and_does_not_quit() {
        Host.Build("rectEngine");
        Host.Turn(140, 1);
        Host.Turn(160, 3);
        Assert.Equal("", Label);
        Assert.Null(Application.request);
    }

    // MelbReticle

    [Fact]
    public void MelbReticle_Start_hides_the_panels_and_the_label() {
        Host.Build("MelbReticle");
        // A single frame is enough, since Start hides everything before Update runs.
        Host.Turn(180, 0.1);
        Assert.All(Host.panels, p => Assert.False(p.activeSelf));
        Assert.False(Host.label.activeSelf);
    }

    [Fact]
    public void MelbReticle_MelbCup_plays_its_preview_and_loads_scene_4_after_5_seconds() {
        Host.Build("MelbReticle");
        Host.Turn(0, 2.5);
        Assert.True(Panel("MenuVidPanelMelb").activeSelf);
        Assert.True(Panel("MenuVidPanelMelb").GetComponent<MediaPlayerCtrl>().playing);
        // 50 frames pass with no request; the 51st loads scene 4.
        Host.Turn(0, 2.5);
        Assert.Null(Application.request);
        Host.Turn(0, 0.1);
        Assert.Equal("Application.LoadLevel(4)", Application.request);
    }

    [Fact]
    public void MelbReticle_Golden_loads_scene_7_after_2_5_seconds() {
        Host.Build("MelbReticle");
        Host.Turn(100, 2.5);
        Assert.True(Panel("MenuPanelHall").activeSelf);
        Assert.Null(Application.request);
        // 25 frames show the hall panel; the 26th loads scene 7.
        Host.Turn(100, 0.1);
        Assert.Equal("Application.LoadLevel(7)", Application.request);
    }

    [Fact]
    public void MelbReticle_looking_away_stops_the_preview_and_loads_nothing() {
        Host.Build("MelbReticle");
        Host.Turn(40, 1);
        Host.Turn(10, 3);
        Assert.False(Panel("MenuVidPanelArt").activeSelf);
        Assert.False(Panel("MenuVidPanelArt").GetComponent<MediaPlayerCtrl>().playing);
        Assert.Null(Application.request);
    }

    [Fact]
    public void MelbReticle_gaze_straight_onto_another_item_stops_what_the_last_one_showed() {
        Host.Build("MelbReticle");
        Host.Turn(40, 1);
        Host.Turn(120, 1);
        Assert.False(Panel("MenuVidPanelArt").activeSelf);
        Assert.False(Panel("MenuVidPanelArt").GetComponent<MediaPlayerCtrl>().playing);
        // Yaw 0 is MelbCup, so only its panel stays shown and the label is hidden.
        Host.Turn(0, 1);
        Assert.False(Host.label.activeSelf);
        Assert.Equal(new[] { "MenuVidPanelMelb" }, Host.panels.Where(p => p.activeSelf).Select(p => p.name));
    }

    [Fact]
    public void MelbReticle_exitmatter_counts_down_and_quits_after_3_seconds() {
        Host.Build("MelbReticle");
        // After 2 frames the label reads 3; 28 more make 30 and it reads 0; the 31st frame quits.
        Host.Turn(120, 0.2);
        Assert.True(Host.label.activeSelf);
        Assert.Equal("Closing App in 3 Seconds", Label);
        Host.Turn(120, 2.8);
        Assert.Equal("Closing App in 0 Seconds", Label);
        Assert.Null(Application.request);
        Host.Turn(120, 0.1);
        Assert.Equal("Application.Quit()", Application.request);
    }

    [Fact]
    public void MelbReticle_looking_away_from_exitmatter_hides_the_label_and_does_not_quit() {
        Host.Build("MelbReticle");
        Host.Turn(120, 1);
        Host.Turn(10, 3);
        Assert.False(Host.label.activeSelf);
        Assert.Null(Application.request);
    }
}
