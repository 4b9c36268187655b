// The player: plays the engine's loop at a fixed step and the phone's hands and eyes, one command a line.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

static class Program
{
    const float Frame = 1f / 30f;

    static int Main(string[] args)
    {
        Application.persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), ".gamedata");
        Debug.echo = Environment.GetEnvironmentVariable("GAME_LOG") == "1";
        bool quit = false;
        Application.quitting += () => quit = true;

        // the first scene: one object whose script sets the game going
        GameObject start = new GameObject("InstallObject");
        start.AddComponent<InstallObject>();
        start.AddComponent<ErrorReport>();
        PlayerLoop.step(Frame);
        Console.WriteLine("ready: look, tap <object> [handler], drag <x> <y>, release, key escape, wait <seconds>, quit");

        int shown = 0;
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            switch (w[0])
            {
                case "look": look(); break;
                case "tap":
                    GameObject target = w.Length > 1 ? find(w[1]) : null;
                    if (target == null) Console.WriteLine("no active object " + (w.Length > 1 ? w[1] : ""));
                    else if (target.GetComponent<BoxCollider2D>() != null && !target.GetComponent<BoxCollider2D>().enabled) Console.WriteLine(w[1] + " does not answer: its collider is off");
                    else target.SendMessage(w.Length > 2 ? w[2] : "OnClick", SendMessageOptions.DontRequireReceiver);
                    PlayerLoop.step(Frame);
                    break;
                case "drag": Input.drag(float.Parse(w[1]), float.Parse(w[2])); PlayerLoop.step(Frame); break;
                case "release": Input.release(); PlayerLoop.step(Frame); break;
                case "key":
                    if (w.Length > 1 && w[1] == "escape") Input.press(KeyCode.Escape);
                    PlayerLoop.step(Frame);
                    break;
                case "wait": PlayerLoop.run(w.Length > 1 ? float.Parse(w[1]) : 1f, Frame); break;
                case "quit": quit = true; break;
                default: Console.WriteLine("unknown command " + w[0]); break;
            }
            for (; shown < PlayerLoop.errors.Count; shown++) Console.WriteLine("error: " + PlayerLoop.errors[shown]);
            foreach (string l in Debug.lines) if (l.StartsWith("Error") || l.StartsWith("Exception")) Console.WriteLine(l);
            Debug.lines.Clear();
        }
        if (Application.quitCount > 0) Console.WriteLine("the app closed");
        return 0;
    }

    static GameObject find(string name)
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t.gameObject.name == name || t.gameObject.name == name + "(Clone)") return t.gameObject;
        return null;
    }

    // the screen: the entities in the layers, top layer first, with the visible labels' text and the sprites' names
    static void look()
    {
        bool any = false;
        define.LayerType[] layers = { define.LayerType.topui, define.LayerType.highui, define.LayerType.ui, define.LayerType.fieldui, define.LayerType.field, define.LayerType.tile };
        foreach (define.LayerType layer in layers)
        {
            List<Entity> entities = new List<Entity>(new HashSet<Entity>(LayerMgr.instance.getEntityList(layer).vValuesArray));
            entities.Sort((a, b) => b.p_Type.CompareTo(a.p_Type));
            foreach (Entity e in entities)
            {
                // a pooled entity waits far off the screen (E_GameResourceMgr parks it at 1000, 1000)
                if (e == null || !e.gameObject.activeInHierarchy || Mathf.Abs(e.transform.position.x) > 100f || Mathf.Abs(e.transform.position.y) > 100f) continue;
                List<string> shown = new List<string>();
                UIWidget[] widgets = e.GetComponentsInChildren<UIWidget>();
                foreach (UIWidget wdg in widgets)
                {
                    if (!wdg.isVisible) continue;
                    if (wdg is UILabel && ((UILabel)wdg).text.Length > 0) shown.Add("  " + wdg.gameObject.name + ": \"" + ((UILabel)wdg).text.Replace("\n", " ") + "\"");
                    else if (wdg is UISprite && ((UISprite)wdg).spriteName.Length > 0) shown.Add("  " + wdg.gameObject.name + ": [" + ((UISprite)wdg).spriteName + "]");
                }
                foreach (MonoBehaviour b in e.GetComponentsInChildren<MonoBehaviour>())
                    if ((b is UIButton || b is UIToggle) && b.gameObject != e.gameObject) shown.Add("  " + b.gameObject.name + ": <" + b.GetType().Name + (b is UIToggle && ((UIToggle)b).value ? " on" : "") + ">");
                // a UI entity that shows nothing is not seen
                if (shown.Count == 0 && layer >= define.LayerType.fieldui && layer != define.LayerType.field && widgets.Length > 0) continue;
                any = true;
                Console.WriteLine("[" + layer + "] " + e.gameObject.name.Replace("(Clone)", "") + " (" + e.GetType().Name + ")");
                foreach (string line in shown) Console.WriteLine(line);
            }
        }
        if (!any) Console.WriteLine("(nothing on the screen)");
    }
}
