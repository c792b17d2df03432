// The start: it does the Unity engine's part for the scripts in src/. It builds the two scenes they
// expect, opens them as Unity would, plays its arguments as events and prints what a player sees.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The level menu, with each public field of level_manager wired as the scene does.</summary>
    public static level_manager BuildMenu()
    {
        var menu = new GameObject("menu").AddComponent<level_manager>();
        // Builds 51 buttons, indexes 0 to 50, each with a "lock" object as child 0; the tests read
        // that child through GetChild(0) to see whether a level's lock still shows.
        menu.lev_btns = Enumerable.Range(0, 51).Select(i =>
        {
            var button = Add<Button>("level " + i);
            new GameObject("lock").transform.SetParent(button.transform);
            // Only buttons 1 and 31 start interactable, so with no saved flags the unlocked list
            // reads "1,31".
            button.interactable = i == 1 || i == 31;
            return button;
        }).ToArray();
        menu.com1 = Add<Text>("com1");
        menu.com1.text = "0 % Completed";
        menu.com2 = Add<Text>("com2");
        menu.com2.text = "0 % Completed";
        menu.btn_click = Add<AudioSource>("click");
        menu.loading = new GameObject("loading");
        menu.ply_btn = Add<Button>("play");
        menu.ply_btn_ani = Add<Animator>("play animation").gameObject;
        menu.left = Add<Button>("left");
        // Both carousels start on preview 0, so each left arrow starts off and each right arrow
        // on, which Show prints as "(< off, > on)".
        menu.left.interactable = false;
        menu.right = Add<Button>("right");
        menu.leftb = Add<Button>("leftb");
        menu.leftb.interactable = false;
        menu.rightb = Add<Button>("rightb");
        menu.guns = Previews("gun", 3);
        menu.gunsb = Previews("gunb", 2);
        return menu;
    }

    /// <summary>The trigger zone: its Activated object hidden, its Deactivated object shown.</summary>
    public static Entered BuildZone()
    {
        var zone = new GameObject("zone").AddComponent<Entered>();
        zone.Activated = new GameObject("Activated");
        zone.Activated.SetActive(false);
        zone.Deactivated = new GameObject("Deactivated");
        zone.source = Add<AudioSource>("sound");
        return zone;
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Only preview 0 starts shown; with count 3 the active flags are on, off, off.
    /// </summary>
    static GameObject[] Previews(string name, int count) => Enumerable.Range(0, count).Select(i =>
    {
        var preview = new GameObject(name + " " + i);
        preview.SetActive(i == 0);
        return preview;
    }).ToArray();

    static void Main(string[] args)
    {
        // Leading arguments that contain "=" are saved values. TakeWhile stops at the first
        // argument without one, so a later "key=value" is played as a step. For "ten=true level:12
        // Play_Game", one pair is saved and two steps follow.
        var saved = args.TakeWhile(arg => arg.Contains("=")).ToArray();
        foreach (var pair in saved)
            PlayerPrefs.SetString(pair.Substring(0, pair.IndexOf('=')), pair.Substring(pair.IndexOf('=') + 1));
        var menu = BuildMenu();
        var zone = BuildZone();
        // Start is sent only after the saved values are written, so it reads them as the scene's
        // opening would.
        menu.gameObject.SendMessage("Start");
        zone.gameObject.SendMessage("Start");
        Show("open", menu, zone);
        foreach (var step in args.Skip(saved.Length))
        {
            // A step with no ":" gives IndexOf -1, so value is the whole step; only the prefixed
            // steps use it.
            var value = step.Substring(step.IndexOf(':') + 1);
            // The wait step parses with the invariant culture, so "6.9" reads the same on any
            // locale. The enter step hands the zone the Collider of a new object tagged with the
            // value. Any other step is sent to the menu as a method name, and a name that no
            // component carries does nothing.
            if (step.StartsWith("level:"))
                menu.gameObject.SendMessage("level", int.Parse(value));
            else if (step.StartsWith("wait:"))
                Time.Pass(float.Parse(value, CultureInfo.InvariantCulture));
            else if (step.StartsWith("enter:"))
                zone.gameObject.SendMessage("OnTriggerEnter", new GameObject("visitor") { tag = value }.AddComponent<Collider>());
            else
                menu.gameObject.SendMessage(step);
            Show(step, menu, zone);
        }
    }

    static void Show(string step, level_manager menu, Entered zone) => Console.WriteLine(
        $"{step}: level {PlayerPrefs.GetInt("level")} | play {On(menu.ply_btn.interactable)}, animation {On(menu.ply_btn_ani.GetComponent<Animator>().enabled)}" +
        $" | loading {(menu.loading.activeSelf ? "shown" : "hidden")} | scene {Application.loadedLevel}" +
        $" | guns {Carousel(menu.guns, menu.left, menu.right)} | gunsb {Carousel(menu.gunsb, menu.leftb, menu.rightb)}" +
        $" | unlocked {string.Join(",", Enumerable.Range(0, menu.lev_btns.Length).Where(i => menu.lev_btns[i].interactable))}" +
        $" | {menu.com1.text}, {menu.com2.text}" +
        $" | zone Activated {On(zone.Activated.activeSelf)}, Deactivated {On(zone.Deactivated.activeSelf)}, sound {(zone.source.isPlaying ? "playing" : "silent")}");

    static string On(bool value) => value ? "on" : "off";

    /// <summary>
    /// Lists the shown previews as 1-based numbers joined by "+". Previews on, off, off with left
    /// off and right on print "1 of 3 (&lt; off, &gt; on)".
    /// </summary>
    static string Carousel(GameObject[] previews, Button left, Button right) =>
        $"{string.Join("+", Enumerable.Range(0, previews.Length).Where(i => previews[i].activeSelf).Select(i => i + 1))} of {previews.Length}" +
        $" (< {On(left.interactable)}, > {On(right.interactable)})";
}
