// The player's side of the host: commands as a player acts, and what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>Seconds of simulated time that pass after each command.</summary>
    public const float SettleSeconds = 0.5f;
    /// <summary>
    /// Invariant culture, so "0.5" reads the same whatever the machine's locale.
    /// </summary>
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Runs one command line; returns false for quit.</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line does nothing and lets no time pass.
        if (words.Length == 0) return true;
        // The words from i on are joined again, so object paths with spaces survive the split.
        string rest(int i) => string.Join(" ", words.Skip(i));
        switch (words[0].ToLowerInvariant())
        {
            case "quit": return false;
            // "screen" and "wait" return before the settle below; "wait" lets pass only the time
            // it names.
            case "screen": return true;
            case "wait": EngineLoop.Run(F(words[1])); return true;
            case "click": Click(Find(rest(1))); break;
            case "toggle": Click(Find(rest(1))); break;
            case "hover": PointerInput.MoveTo(ScreenPos(Find(rest(1))), Find(rest(1))); break;
            case "type":
            {
                GameObject go = Find(words[1]);
                var field = go.GetComponent<InputField>();
                field.text = rest(2);
                // Assigning text does not fire onEndEdit, so it is invoked here as a player's
                // Enter would.
                field.onEndEdit.Invoke(field.text);
                break;
            }
            case "slide": Find(words[1]).GetComponent<Slider>().value = F(words[2]); break;
            case "drag":
            {
                // The path may hold spaces (a card named after its data); the last two words are X Y.
                GameObject go = Find(string.Join(" ", words.Skip(1).Take(words.Length - 3)));
                // The drag spans frames: press on the card, move halfway, move to the target, then
                // release. "drag Hand/Card A 500 300" drags "Hand/Card A" to 500, 300.
                PointerInput.MoveTo(ScreenPos(go), go);
                PointerInput.Press();
                EngineLoop.Frame();
                var target = new Vector2(F(words[words.Length - 2]), F(words[words.Length - 1]));
                // Input's mouse moves too, for scripts that read Input.mousePosition while
                // dragging.
                Input.SetMouse(new Vector3(target.x, target.y));
                PointerInput.MoveTo(Vector2.Lerp(ScreenPos(go), target, 0.5f), go);
                EngineLoop.Frame();
                PointerInput.MoveTo(target, null);
                EngineLoop.Frame();
                PointerInput.Release();
                break;
            }
            case "scroll": Input.SetScroll(F(words[1])); break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                break;
            case "mouse":
                Input.SetMouse(new Vector3(F(words[1]), F(words[2])));
                PointerInput.MoveTo(new Vector2(F(words[1]), F(words[2])), null);
                break;
            // Besides holding the mouse button, a press sends OnMouseDown to the world object
            // under the mouse.
            case "press": Input.SetButton(0, true); WorldClick(); break;
            case "release": Input.SetButton(0, false); break;
            default: Console.WriteLine("unknown command: " + words[0]); return true;
        }
        EngineLoop.Run(SettleSeconds);
        return true;
    }

    static void Click(GameObject go)
    {
        PointerInput.MoveTo(ScreenPos(go), go);
        PointerInput.Press();
        // A click spans frames, as a hand's does: scripts see the button go down before the click fires.
        EngineLoop.Frame();
        PointerInput.Release();
    }

    /// <summary>OnMouseDown to the collider under the mouse, as Unity sends it.</summary>
    static void WorldClick()
    {
        Camera cam = Camera.main;
        // With no camera, or with the pointer over UI, the press stays with the UI and never
        // reaches the world.
        if (cam == null || EventSystem.hoveredObject != null) return;
        if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, 10000f))
            hit.collider.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The x and y of the object's position serve as its screen point, as the UI here is placed in
    /// screen pixels.
    /// </summary>
    static Vector2 ScreenPos(GameObject go) => go.transform.position;

    public static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    /// <summary>An active object by its full path, or by the end of its path; "PATH#N" takes the Nth of several (from 1).</summary>
    public static GameObject Find(string path)
    {
        int hash = path.LastIndexOf('#'), nth = 1;
        // TryParse sets nth to 0 when it fails, hence the reset. A '#' at the start, or one before
        // a non-number, stays in the path. "Hand/Card#2" is the second object whose path ends in
        // Hand/Card.
        if (hash > 0 && int.TryParse(path.Substring(hash + 1), out nth)) path = path.Substring(0, hash);
        else nth = 1;
        var all = EngineLoop.LiveObjects.Where(g => g.activeInHierarchy).ToList();
        // An exact full path wins and ignores any #N.
        GameObject exact = all.FirstOrDefault(g => PathOf(g.transform) == path);
        if (exact != null) return exact;
        // The leading "/" makes the end match whole names: "Card" finds "Hand/Card" but not
        // "Hand/BigCard".
        var ends = all.Where(g => ("/" + PathOf(g.transform)).EndsWith("/" + path)).ToList();
        if (ends.Count < nth) throw new ArgumentException("nothing on screen at " + path);
        return ends[nth - 1];
    }

    /// <summary>The active scene, the visible UI by path and the new log lines.</summary>
    public static string Screen()
    {
        var sb = new StringBuilder();
        sb.AppendLine("== scene " + SceneManager.GetActiveScene().name + " ==");
        foreach (GameObject root in EngineLoop.LiveObjects.Where(g => g.transform.parent == null && g.activeInHierarchy))
            Describe(root.transform, sb);
        // Only the log lines written since the last screen are listed.
        foreach (string line in Debug.TakeNewLines()) sb.AppendLine("log: " + line);
        return sb.ToString();
    }

    static void Describe(Transform t, StringBuilder sb)
    {
        GameObject go = t.gameObject;
        if (!go.activeInHierarchy) return;
        // A CanvasGroup at alpha 0 on this object or on any parent, active or not, hides it and
        // everything under it.
        var group = go.GetComponentsInParent<CanvasGroup>(true).FirstOrDefault(g => g.alpha <= 0f);
        if (group != null) return;
        var parts = new List<string>();
        var text = go.GetComponent<Text>();
        if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) parts.Add("\"" + text.text + "\"");
        var tmp = go.GetComponent<TMP_Text>();
        if (tmp != null && tmp.enabled && !string.IsNullOrEmpty(tmp.text)) parts.Add("\"" + tmp.text + "\"");
        var button = go.GetComponent<Button>();
        if (button != null && button.enabled) parts.Add(button.interactable ? "[button]" : "[button, disabled]");
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null) parts.Add(toggle.isOn ? "[toggle on]" : "[toggle off]");
        var slider = go.GetComponent<Slider>();
        if (slider != null) parts.Add($"[slider {slider.value.ToString(CultureInfo.InvariantCulture)}]");
        var image = go.GetComponent<Image>();
        if (image != null && image.enabled && image.sprite != null) parts.Add("[image " + image.sprite.name + "]");
        var input = go.GetComponent<InputField>();
        if (input != null) parts.Add($"[input \"{input.text}\"]");
        // Objects with nothing to show take no line, but their children are still described.
        if (parts.Count > 0) sb.AppendLine(PathOf(t) + " " + string.Join(" ", parts));
        foreach (Transform child in t) Describe(child, sb);
    }
}
