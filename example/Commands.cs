// The example's commands: what a user does to the running app (waits, buttons, typing, the AR
// camera seeing a card, touches, network) and `show`, which prints an object's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using hiscene;
using UnityEngine;
using UnityEngine.UI;
using UnityStub;

/// <summary>
/// Turns each text command into an action on the scene that Engine holds. Execute is the entry
/// point, and most commands call Engine.Step once after acting. Resolve and Show also stand alone
/// for finding objects by path and for describing one.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Invariant culture makes "0.5" parse and print with a dot on any machine locale; both F and
    /// Show use it.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>Finds an object by its path from its root, active or not; "name[k]" picks the k-th child of that name.</summary>
    public static GameObject Resolve(string path)
    {
        Transform t = null;
        // Slashes at either end are dropped, so "/Canvas/ExitBtn" and "Canvas/ExitBtn" name the
        // same object; each segment goes one level further down.
        foreach (var part in path.Trim('/').Split('/'))
        {
            string name = part; int k = 0;
            int b = part.LastIndexOf('[');
            // For "Text[1]", b is 4, the bracket holds "1", k becomes 1 and the name is "Text".
            // Because b must be above 0, a segment starting with "[" stays a literal name. If the
            // number fails to parse, TryParse leaves k at 0 and the whole segment, brackets
            // included, is used as the name.
            if (b > 0 && part.EndsWith("]") && int.TryParse(part.Substring(b + 1, part.Length - b - 2), out k)) name = part.Substring(0, b);
            // Only the first segment searches scene roots; every later one looks only at direct
            // children of the previous match, so a path must spell out each level.
            var candidates = t == null
                ? Engine.Roots.Select(g => g.transform)
                : Enumerable.Range(0, t.childCount).Select(t.GetChild);
            // Skip(k) counts from zero among same-named siblings in child order; a k past their
            // count yields null.
            t = candidates.Where(c => c.gameObject.name == name).Skip(k).FirstOrDefault();
            // A segment that matches nothing ends the search at once with null.
            if (t == null) return null;
        }
        return t.gameObject;
    }

    /// <summary>
    /// A missing or malformed number throws out of Execute rather than being reported.
    /// </summary>
    static float F(string s) => float.Parse(s, Inv);

    /// <summary>Runs one command line; false once the user quits.</summary>
    public static bool Execute(string line)
    {
        // Empty entries are removed, so repeated spaces never produce empty words. A blank line,
        // or one starting with "#", does nothing and keeps the loop going.
        var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        // A path may hold spaces: it is the longest run of words after the command that names an object.
        int next = 2;
        string Rest(int from) => string.Join(" ", words.Skip(from));
        GameObject Target()
        {
            // Tries the longest join first. For "send Canvas/My Panel Show x", it tries "Canvas/My
            // Panel Show x", then "Canvas/My Panel Show", then finds "Canvas/My Panel" with next
            // at 3, so "Show" is the message.
            for (next = words.Length; next > 2; next--)
            {
                var found = Resolve(string.Join(" ", words.Skip(1).Take(next - 1)));
                if (found != null) return found;
            }
            // The loop stops before next reaches 2, so a one-word path is resolved here; on
            // failure it prints and returns null, and every caller null-checks.
            var go = Resolve(words[1]);
            if (go == null) Engine.Print("no object " + words[1]);
            return go;
        }
        // The screen centre is the starting point for drag, twist and pinch.
        float cx = Engine.ScreenWidth / 2f, cy = Engine.ScreenHeight / 2f;
        switch (words[0])
        {
            case "wait":
                Engine.Run(F(words[1]));
                break;
            case "send":
                var receiver = Target();
                // A hidden receiver still gets the message; only a note is printed.
                if (receiver != null && !receiver.activeInHierarchy) Engine.Print("not shown: " + words[1]);
                // The message name is the word right after the path. Any further words are joined
                // into one string argument, or null is passed when there are none.
                receiver?.SendMessage(words[next], words.Length > next + 1 ? Rest(next + 1) : null);
                Engine.Step();
                break;
            case "click":
                var pressed = Target();
                var button = pressed?.GetComponent<Button>();
                var toggle = pressed?.GetComponent<Toggle>();
                // A Button wins when an object has both a Button and a Toggle. A hidden control is
                // reported and not pressed, and a toggle is flipped rather than set.
                if (button == null && toggle == null) Engine.Print("no button " + words[1]);
                else if (!pressed.activeInHierarchy) Engine.Print("not shown: " + words[1]);
                else if (button != null) Engine.Guard(button.onClick.Invoke);
                else toggle.isOn = !toggle.isOn;
                Engine.Step();
                break;
            case "type":
                var field = Target()?.GetComponent<InputField>();
                // The field's whole text is replaced by the words after the path, joined by single
                // spaces, so runs of spaces collapse. No Step follows.
                if (field != null) field.text = Rest(next);
                break;
            case "scan":
                var card = Target();
                if (card != null) Engine.Print(HiAREngine.instance.Scan(card.transform) ? "recognized " + words[1] : "recognition is not running");
                Engine.Step();
                break;
            case "tap":
                // The x and y are screen coordinates. The touch begins and ends at the same point
                // over two frames, and the first frame also presses the mouse button.
                var at = new Vector2(F(words[1]), F(words[2]));
                Touches(true, new[] { Touch(at, Vector2.zero, TouchPhase.Began) }, new[] { Touch(at, Vector2.zero, TouchPhase.Ended) });
                break;
            case "drag":
                // The vertical offset defaults to 0. Over three frames the touch begins at the
                // centre, moves by the full offset in one step (delta equals the offset), then
                // ends.
                var d = new Vector2(F(words[1]), words.Length > 2 ? F(words[2]) : 0);
                var p = new Vector2(cx, cy);
                Touches(false, new[] { Touch(p, Vector2.zero, TouchPhase.Began) }, new[] { Touch(p + d, d, TouchPhase.Moved) }, new[] { Touch(p + d, Vector2.zero, TouchPhase.Ended) });
                break;
            case "twist":
                // Two fingers 200 apart, either side of the centre, both move by the same
                // horizontal amount.
                var dx = new Vector2(F(words[1]), 0);
                Vector2 a = new Vector2(cx - 100, cy), c = new Vector2(cx + 100, cy);
                Touches(false, new[] { Touch(a, Vector2.zero, TouchPhase.Began), Touch(c, Vector2.zero, TouchPhase.Began) },
                    new[] { Touch(a + dx, dx, TouchPhase.Moved), Touch(c + dx, dx, TouchPhase.Moved) },
                    new[] { Touch(a + dx, Vector2.zero, TouchPhase.Ended), Touch(c + dx, Vector2.zero, TouchPhase.Ended) });
                break;
            case "pinch":
                // The spread change is split between the fingers. "pinch 100" moves each finger 50
                // outward, widening the gap from 200 to 300; a negative value closes it.
                var h = new Vector2(F(words[1]) / 2, 0);
                Vector2 l = new Vector2(cx - 100, cy), r = new Vector2(cx + 100, cy);
                Touches(false, new[] { Touch(l, Vector2.zero, TouchPhase.Began), Touch(r, Vector2.zero, TouchPhase.Began) },
                    new[] { Touch(l - h, h * -1, TouchPhase.Moved), Touch(r + h, h, TouchPhase.Moved) },
                    new[] { Touch(l - h, Vector2.zero, TouchPhase.Ended), Touch(r + h, Vector2.zero, TouchPhase.Ended) });
                break;
            case "spawn":
                // Only prefabs registered by the current scene's builder can be spawned.
                if (Scenes.Prefabs.TryGetValue(words[1], out var prefab)) UnityEngine.Object.Instantiate(prefab);
                else Engine.Print("no prefab " + words[1]);
                Engine.Step();
                break;
            case "net":
                // Only the word "off" cuts the network; any other word makes it reachable over the
                // local network.
                Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "show":
                var shown = Target();
                if (shown != null) Engine.Print(Show(shown));
                break;
            case "quit":
                return false;
            default:
                Engine.Print("unknown command " + words[0]);
                break;
        }
        // A script that sets Application.quit also ends the input loop, just as "quit" does.
        return !Application.quit;
    }

    static Touch Touch(Vector2 at, Vector2 delta, TouchPhase phase) => new Touch { position = at, deltaPosition = delta, phase = phase };

    /// <summary>One frame per set of touches; the first frame of a tap also presses mouse button 0.</summary>
    static void Touches(bool press, params Touch[][] frames)
    {
        // Each set of touches gets one Input.SetFrame followed by one Step. Only the first frame
        // of a press-enabled gesture presses the mouse.
        for (int i = 0; i < frames.Length; i++)
        {
            Input.SetFrame(frames[i], press && i == 0);
            Engine.Step();
        }
    }

    public static string Show(GameObject go)
    {
        var t = go.transform;
        var sb = new StringBuilder();
        // "inactive (parent hidden)" means the object's own flag is on but an ancestor is off.
        sb.AppendLine(go.name + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "inactive (parent hidden)" : "inactive") + ", tag " + go.tag);
        sb.AppendLine("  position " + t.position + " euler " + t.eulerAngles + " local " + t.localPosition + " scale " + t.localScale);
        if (t.childCount > 0)
            sb.AppendLine("  children: " + string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).Select(c => c.name + (c.activeSelf ? "" : " (off)"))));
        // Buttons and Transforms leave s null and are not listed. Any component type without its
        // own case is listed by its type name only, because s is empty.
        foreach (var c in go.GetComponents<Component>())
        {
            string s = null;
            switch (c)
            {
                case Text x: s = "\"" + x.text + "\""; break;
                case Image x: s = "sprite " + (x.sprite == null ? "none" : x.sprite.name) + ", fill " + x.fillAmount.ToString("0.##", Inv); break;
                case InputField x: s = "\"" + x.text + "\""; break;
                case Toggle x: s = x.isOn ? "on" : "off"; break;
                case AudioSource x: s = "clip " + (x.clip == null ? "none" : x.clip.name) + ", time " + x.time.ToString("0.00", Inv) + ", " + (x.isPlaying ? "playing" : "not playing") + ", loop " + x.loop + ", volume " + x.volume.ToString("0.##", Inv); break;
                case Animator x: s = "triggers [" + string.Join(", ", x.Triggers) + "], speed " + x.speed + ", enabled " + x.enabled + ", layer 1 weight " + x.GetLayerWeight(1); break;
                case Camera x: s = "enabled " + x.enabled + ", culling mask " + x.cullingMask; break;
                case VideoPlayerBehaviour x: s = (x.gameObject.activeInHierarchy ? "shown" : "hidden") + ", " + (x.isPlaying ? "playing" : "stopped") + ", position " + x.getCurrentPosition(); break;
                case HiAREngine x: s = "recognition " + x.recognition + ", camera direction " + x.CameraDirection; break;
                case Button _: case Transform _: break;
                default: s = ""; break;
            }
            if (s != null) sb.AppendLine("  " + c.GetType().Name + (s.Length > 0 ? ": " + s : ""));
        }
        // TrimEnd drops the final line break so Print adds no blank line.
        return sb.ToString().TrimEnd();
    }
}
