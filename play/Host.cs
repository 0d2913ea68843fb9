/*
 * Drives the game from typed text. The constructor seeds Unity's random generator, has World
 * register the prefabs and scenes, loads MainMenu and runs one frame. Do passes each line to Run,
 * which picks a command by its first word. The command writes its input into Engine's shared
 * fields (keysDown, the mouse arrays, scroll, mousePosition) or moves the player or camera, then
 * calls Engine.Frame one or more times. Only show and error replies return text. A command with
 * the wrong number of words breaks out of the switch and gets the unknown-command reply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: registers the prefabs and scenes, starts scene 0, and turns each typed
/// command into input for the frames it runs.
/// </summary>
public class Host
{
    public Host(int seed = 1)
    {
        Engine.Reset();
        // The seed is set before World.Register and before any scene runs, so random draws made
        // while loading and in later frames follow it.
        UnityEngine.Random.InitState(seed);
        World.Register();
        Engine.LoadNow("MainMenu");
        // One frame runs at once, so the first command meets a menu that has already been through
        // a frame.
        Engine.Frame();
    }

    public bool Quit => Engine.quit;

    /// <summary>
    /// Searched for again on every use. Only scenes built through World.Common (Base and Forest)
    /// contain a Player.
    /// </summary>
    public static GameObject Player => UnityEngine.Object.FindObjectOfType<Player>().gameObject;

    /// <summary>
    /// Runs one command and returns what it prints.
    /// </summary>
    public string Do(string line)
    {
        // Only FormatException is turned into a reply. It comes from the int, float and double
        // parses, so "hold abc" or a bare "wait" give "not a number in: …".
        try
        {
            return Run(line);
        }
        catch (FormatException)
        {
            return "not a number in: " + line.Trim() + "\n";
        }
    }

    string Run(string line)
    {
        // Splits on single spaces and drops empty pieces. rest is everything after the first word,
        // trimmed, so "press  Sell" gives rest "Sell".
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            return "";
        }
        string rest = line.Trim().Substring(w[0].Length).Trim();
        switch (w[0])
        {
            case "1": case "2": case "3": case "4": case "e": case "q": case "x": case "i": case "b": case "escape":
                // A key command must stand alone. "e now" breaks to the unknown-command reply.
                if (w.Length > 1)
                {
                    break;
                }
                Engine.keysDown.Add(w[0]);
                Engine.Frame();
                return "";
            case "click":
                // A click lasts two frames: one with the button down and held, one with it
                // released.
                Hold(0, 1);
                return "";
            case "hold":
                // At least one held frame. "hold 0" acts like a click, and "hold 5" runs 5 held
                // frames plus 1 release frame.
                Hold(0, Math.Max(1, int.Parse(rest)));
                return "";
            case "rclick":
                // Down and held last one frame. Held is cleared afterwards, but unlike Hold no
                // mouseUp is set and no release frame runs.
                Engine.mouseDown[1] = Engine.mouseHeld[1] = true;
                Engine.Frame();
                Engine.mouseHeld[1] = false;
                return "";
            case "scroll":
                // Any word other than up or down leaves scroll at 0 and falls to the
                // unknown-command reply.
                Engine.scroll = rest == "up" ? 0.1f : rest == "down" ? -0.1f : 0f;
                if (Engine.scroll == 0f)
                {
                    break;
                }
                Engine.Frame();
                return "";
            case "look":
                return Look(w, rest);
            case "goto":
                if (w.Length != 4)
                {
                    break;
                }
                // Adds 1.7 to the given point because the player's origin sits 1.7 above its feet.
                // "goto 5 0 5" puts it at (5, 1.7, 5).
                Player.transform.position = Vec(w, 1) + Vector3.up * 1.7f;
                Engine.Frame();
                return "";
            case "press":
                // Matches the first enabled Button whose child Text starts with rest, so "press
                // St" finds "Start". Only the component's enabled flag is checked. An empty rest
                // matches nothing.
                Button button = UnityEngine.Object.FindObjectsOfType<Button>()
                    .FirstOrDefault(b => b.enabled && b.GetComponentInChildren<Text>() != null && b.GetComponentInChildren<Text>().text.StartsWith(rest) && rest != "");
                if (button == null)
                {
                    return "no visible button " + rest + "\n";
                }
                // The listeners are passed to Engine.Frame rather than called here, so they run as
                // part of that frame.
                Engine.Frame(button.onClick.Invoke);
                return "";
            case "drag":
                return Drag(w);
            case "wait":
                // Seconds become whole frames, rounded to the nearest (half-way values go to the
                // even count). With a step of 0.02, "wait 1" would give 50 frames. Any result
                // below 1 still runs one frame, and the loop stops early once the game quits.
                int frames = (int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) / Engine.fixedStep);
                for (int i = 0; i < Math.Max(1, frames) && !Quit; i++)
                {
                    Engine.Frame();
                }
                return "";
            case "show":
                // A frame runs first so the text reflects the latest state.
                Engine.Frame();
                return Show();
        }
        return "unknown command: " + line.Trim() + "\n";
    }

    /// <summary>
    /// Sets down and held together, keeps held for the given frames, then clears held and sets up
    /// for one extra release frame.
    /// </summary>
    static void Hold(int button, int frames)
    {
        Engine.mouseDown[button] = true;
        Engine.mouseHeld[button] = true;
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        Engine.mouseHeld[button] = false;
        Engine.mouseUp[button] = true;
        Engine.Frame();
    }

    /// <summary>
    /// Reads three words from index at with the invariant culture, so decimals use a dot. A bad
    /// word throws FormatException, which Do reports.
    /// </summary>
    static Vector3 Vec(string[] w, int at) => new Vector3(
        float.Parse(w[at], CultureInfo.InvariantCulture), float.Parse(w[at + 1], CultureInfo.InvariantCulture), float.Parse(w[at + 2], CultureInfo.InvariantCulture));

    /// <summary>
    /// Turns the camera toward a point, or toward the nearest active object with a collider whose
    /// name starts with the given name.
    /// </summary>
    static string Look(string[] w, string rest)
    {
        Transform camera = Camera.main.transform;
        Vector3 target;
        // The point form needs exactly three numbers after "look". "look Zombie" or "look 1 2" are
        // taken as names instead.
        if (w.Length == 4 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _))
        {
            target = Vec(w, 1);
        }
        else
        {
            // Candidates are the GameObjects of found colliders, sorted by distance to the camera.
            // An empty name matches nothing.
            GameObject nearest = UnityEngine.Object.FindObjectsOfType<Collider>().Select(c => c.gameObject)
                .Where(g => rest != "" && g.name.StartsWith(rest))
                .OrderBy(g => Vector3.Distance(g.transform.position, camera.position)).FirstOrDefault();
            if (nearest == null)
            {
                return "nothing named " + rest + "\n";
            }
            target = nearest.transform.position;
        }
        // Only the camera turns. The player object keeps its rotation.
        camera.rotation = Quaternion.LookRotation(target - camera.position);
        Engine.Frame();
        return "";
    }

    /// <summary>
    /// Drags hotbar slot A onto slot B through the slot's drag handlers; the pointer hovers the slot
    /// and its parents, as the event system reports them.
    /// </summary>
    static string Drag(string[] w)
    {
        List<GameObject> slots = UnityEngine.Object.FindObjectOfType<UIManager>().inventorySlots;
        // Both indices must be whole numbers inside the slot list. With the five hotbar slots
        // World builds, that is 0 to 4.
        if (w.Length != 3 || !int.TryParse(w[1], out int a) || !int.TryParse(w[2], out int b) || a < 0 || b < 0 || a >= slots.Count || b >= slots.Count)
        {
            return "drag takes two slots, 0 to " + (slots.Count - 1) + "\n";
        }
        GameObject dragged = slots[a];
        // All three handlers come from slot A's components. Begin is sent with the pointer over A,
        // while drag and end are sent over B.
        Engine.Frame(() =>
        {
            dragged.GetComponent<IBeginDragHandler>().OnBeginDrag(Pointer(slots[a]));
            dragged.GetComponent<IDragHandler>().OnDrag(Pointer(slots[b]));
            dragged.GetComponent<IEndDragHandler>().OnEndDrag(Pointer(slots[b]));
        });
        return "";
    }

    static PointerEventData Pointer(GameObject over)
    {
        PointerEventData data = new PointerEventData();
        // The hovered list runs from the slot up through each ancestor to the root.
        for (Transform t = over.transform; t != null; t = t.parent)
        {
            data.hovered.Add(t.gameObject);
        }
        // Each call also moves Engine.mousePosition, so after a drag it rests on slot B.
        Engine.mousePosition = over.transform.position;
        return data;
    }

    /// <summary>
    /// The scene's name, every visible non-empty text and a line per enemy.
    /// </summary>
    static string Show()
    {
        StringBuilder s = new StringBuilder("scene: " + Engine.sceneName + "\n");
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            // Disabled Text components and empty strings are left out.
            if (t.enabled && t.text != "")
            {
                s.Append(t.name + ": " + t.text + "\n");
            }
        }
        foreach (Enemy e in UnityEngine.Object.FindObjectsOfType<Enemy>())
        {
            // Health is printed with no decimals, so 37.6 shows as 38. "caged" is added only for
            // enemies in captivity.
            s.Append("enemy " + e.enemyName + " " + e.enemyType + " " + e.state + " health " + e.health.ToString("f0") +
                " at " + e.transform.position + (e.inCaptivity ? " caged" : "") + "\n");
        }
        return s.ToString();
    }
}
