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
        Console.WriteLine("ready: look, tap <path> [handler], drag <x> <y> [finger], release [finger], scroll <object> <pixels>, key escape, wait <seconds>, quit");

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
                case "drag": Input.drag(float.Parse(w[1]), float.Parse(w[2]), w.Length > 3 ? int.Parse(w[3]) : 0); PlayerLoop.step(Frame); break;
                case "release": Input.release(w.Length > 1 ? int.Parse(w[1]) : 0); PlayerLoop.step(Frame); break;
                case "scroll":
                    GameObject scrolled = w.Length > 2 ? find(w[1]) : null;
                    UIScrollView view = scrolled != null ? scrolled.GetComponent<UIScrollView>() : null;
                    if (view == null) Console.WriteLine("no active scroll view " + (w.Length > 1 ? w[1] : ""));
                    else view.MoveRelative(view.movement == UIScrollView.Movement.Horizontal ? new Vector3(float.Parse(w[2]), 0f, 0f) : new Vector3(0f, float.Parse(w[2]), 0f));
                    PlayerLoop.step(Frame);
                    break;
                case "key":
                    if (w.Length > 1 && w[1] == "escape") Input.press(KeyCode.Escape);
                    PlayerLoop.step(Frame);
                    break;
                case "wait": PlayerLoop.run(w.Length > 1 ? float.Parse(w[1]) : 1f, Frame); break;
                case "quit": Application.Quit(); PlayerLoop.step(Frame); break;
                default: Console.WriteLine("unknown command " + w[0]); break;
            }
            shown = report(shown);
        }
        // the end of the input closes the app as the player does: the game saves on its way out
        if (!quit) { Application.Quit(); PlayerLoop.step(Frame); }
        report(shown);
        Console.WriteLine("the app closed");
        return 0;
    }

    // the errors and error lines since the last command
    static int report(int shown)
    {
        for (; shown < PlayerLoop.errors.Count; shown++) Console.WriteLine("error: " + PlayerLoop.errors[shown]);
        foreach (string l in Debug.lines) if (l.StartsWith("Error") || l.StartsWith("Exception")) Console.WriteLine(l);
        Debug.lines.Clear();
        return shown;
    }

    // a path of names, as look prints them: the first step anywhere, each next one a child of the step before;
    // "name#n" takes the n-th active child of that name
    static GameObject find(string path)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>()) found.Add(t.gameObject);
        string[] steps = path.Split('/');
        for (int s = 0; s < steps.Length; s++)
        {
            string[] step = steps[s].Split('#');
            int nth = step.Length > 1 ? int.Parse(step[1]) : 1;
            List<GameObject> next = new List<GameObject>();
            foreach (GameObject go in found)
            {
                IEnumerable<GameObject> candidates = s == 0 ? new[] { go } : children(go);
                foreach (GameObject c in candidates)
                    if (c.activeInHierarchy && (c.name == step[0] || c.name == step[0] + "(Clone)") && ((s == 0 && step.Length == 1) || nthOf(c.transform) == nth)) next.Add(c);
            }
            found = next;
        }
        return found.Count == 0 ? null : found[0];
    }

    // the place of an object among its parent's active children of the same name, as pathFrom counts it
    static int nthOf(Transform t)
    {
        if (t.parent == null) return 1;
        int same = 0;
        for (int i = 0; i < t.parent.childCount; i++)
        {
            Transform c = t.parent.GetChild(i);
            if (!c.gameObject.activeInHierarchy || c.name != t.name) continue;
            same++;
            if (c == t) return same;
        }
        return same;
    }

    static IEnumerable<GameObject> children(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++) yield return go.transform.GetChild(i).gameObject;
    }

    // the path of a child object from its entity, as find takes it
    static string pathFrom(Transform entity, Transform t)
    {
        string path = "";
        for (; t != entity && t != null; t = t.parent)
        {
            int nth = nthOf(t);
            string step = t.name.Replace("(Clone)", "") + (nth > 1 ? "#" + nth : "");
            path = path.Length == 0 ? step : step + "/" + path;
        }
        return path;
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
                // the visible label texts and sprite names, and each button or toggle by its path, in the order they stand
                List<string> shown = new List<string>();
                UIWidget[] widgets = e.GetComponentsInChildren<UIWidget>();
                foreach (MonoBehaviour b in e.GetComponentsInChildren<MonoBehaviour>())
                {
                    UIWidget wdg = b as UIWidget;
                    if (wdg != null && wdg.isVisible && wdg is UILabel && ((UILabel)wdg).text.Length > 0) shown.Add("  " + wdg.gameObject.name + ": \"" + ((UILabel)wdg).text.Replace("\n", " ") + "\"");
                    else if (wdg != null && wdg.isVisible && wdg is UISprite && ((UISprite)wdg).spriteName.Length > 0) shown.Add("  " + wdg.gameObject.name + ": [" + ((UISprite)wdg).spriteName + "]");
                    else if ((b is UIButton || b is UIToggle) && b.gameObject != e.gameObject) shown.Add("  " + pathFrom(e.transform, b.transform) + ": <" + b.GetType().Name + (b is UIToggle && ((UIToggle)b).value ? " on" : "") + ">");
                }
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
