using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Does the host's part on the engine stand-in: boots a scene and runs the commands of ../shared/DESIGN.md.</summary>
public class Host
{
    readonly TextWriter output;
    readonly StringBuilder all = new StringBuilder();
    /// <summary>
    /// Counts LogType.Exception messages seen by the handler that Boot installs, including
    /// exceptions from clicked methods and from engine messages, which Call and Click log instead
    /// of rethrowing.
    /// </summary>
    public int Exceptions { get; private set; }

    public Host(TextWriter output = null) { this.output = output; }

    /// <summary>Everything printed so far.</summary>
    public string Output { get { return all.ToString(); } }

    void Print(string line)
    {
        all.AppendLine(line);
        if (output != null) output.WriteLine(line);
    }

    public void Boot(string scene, string prefsFile = null)
    {
        Engine.Reset();
        // Subscribed before the scene loads, so messages logged while the first scene is built and
        // awoken are caught too.
        Application.logMessageReceived += (condition, stack, type) =>
        {
            if (type == LogType.Exception) Exceptions++;
            // Plain Log messages print bare; other types get a prefix, so a warning "x" prints
            // "Warning: x", and exceptions also get their stack trace on the following lines.
            Print(type == LogType.Log ? condition : type + ": " + condition + (type == LogType.Exception ? "\n" + stack : ""));
        };
        // Prefs go to a file only when one is named; Program passes ARCHERY_PREFS or
        // playerprefs.txt.
        if (prefsFile != null) PlayerPrefs.UseFile(prefsFile);
        Scenes.Register();
        // Created before the first scene is built; LoadPending destroys root objects that are not
        // kept on load, so this object lasts past the load only if it is marked to be kept.
        GameObject services = new GameObject("Services");
        services.AddComponent<JAllCalls>();
        services.AddComponent<JUnityAds>();
        services.AddComponent<JFacebook>();
        services.AddComponent<JNotification>();
        services.AddComponent<ZalviLinHandler>();
        Engine.LoadScene(scene);
    }

    /// <summary>Runs one command line; false once the game has quit.</summary>
    public bool Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless and a blank line returns true
        // without running a frame.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        switch (w[0])
        {
            case "click": Click(w.Skip(1).ToArray()); Engine.Frame(); break;
            case "press":
                // Both coordinates are needed to use them: "press 100 200" presses at (100,200),
                // but "press" or "press 100" presses at the screen centre.
                Input.Press(w.Length > 2 ? Num(w[1]) : Screen.width / 2, w.Length > 2 ? Num(w[2]) : Screen.height / 2);
                Engine.Frame();
                break;
            case "release": Input.Release(); Engine.Frame(); break;
            case "aim":
                Input.Axis("Mouse X", Num(w[1]));
                Input.Axis("Mouse Y", Num(w[2]));
                Engine.Frame();
                break;
            // The key is a KeyCode member name, parsed case-sensitively, as in "key Escape".
            case "key": Input.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Frame(); break;
            // Seconds become frames at 60 a second, at least one, so "wait 0.5" runs 30 frames.
            case "wait": Engine.Run(Num(w[1])); break;
            case "show": Show(w.Length > 1 ? w[1] : null); break;
            case "prefs":
                foreach (var kv in PlayerPrefs.All) Print(kv.Key + " = " + kv.Value);
                break;
            case "quit": return false;
            default: Print("unknown command: " + w[0]); break;
        }
        return !Application.isQuitting;
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same on every system locale.
    /// </summary>
    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>The first active object called name, or the one at the end of a path "parent/child".</summary>
    public GameObject Find(string path)
    {
        // Matches from the last path segment upward: an object matches when its name equals the
        // last name, its parent's equals the one before, and so on. For "panel/okBtn", names is
        // ["panel","okBtn"] and any okBtn whose parent is panel matches; the path need not reach
        // the root.
        string[] names = path.Split('/');
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            Transform t = go.transform;
            int i = names.Length - 1;
            // The loop ends when a name differs, the parents run out, or every name has matched (i
            // becomes -1).
            while (i >= 0 && t != null && t.gameObject.name == names[i]) { t = t.parent; i--; }
            if (i < 0) return go;
        }
        return null;
    }

    void Click(string[] args)
    {
        if (args.Length == 0) { Print("click what?"); return; }
        // Syntax is "target", "target.Method" or "target.Method arg": "MenuMadness.OnSelectBow 3"
        // splits into target MenuMadness, method OnSelectBow and argument "3".
        string target = args[0], method = null;
        int dot = target.IndexOf('.');
        // The target is split at its first dot, and only when the dot is not its first character.
        if (dot > 0) { method = target.Substring(dot + 1); target = target.Substring(0, dot); }
        GameObject go = Find(target);
        if (go == null) { Print("no active object " + target); return; }
        if (method == null)
        {
            Button b = go.GetComponent<Button>();
            if (b) b.onClick.Invoke(); else Print(target + " has no Button");
            return;
        }
        // Components are tried in order; the first one with a public instance method of that name
        // taking one parameter (when an argument is given) or none wins, and only that one is
        // invoked.
        foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo mi = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (args.Length > 1 ? 1 : 0));
            if (mi == null) continue;
            object[] values = null;
            if (args.Length > 1)
            {
                Type p = mi.GetParameters()[0].ParameterType;
                // An int parameter is parsed from the argument; any other parameter type treats
                // the argument as an object path and passes that object, or its component of the
                // parameter's type.
                if (p == typeof(int)) values = new object[] { int.Parse(args[1]) };
                else
                {
                    GameObject argObj = Find(args[1]);
                    if (argObj == null) { Print("no active object " + args[1]); return; }
                    values = new object[] { p == typeof(GameObject) ? argObj : (object)argObj.GetComponent(p) };
                }
            }
            // The inner exception is logged, so it is printed and counted in Exceptions, and the
            // host keeps running.
            try { mi.Invoke(c, values); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return;
        }
        Print(target + " has no public " + method);
    }

    void Show(string target)
    {
        // The scene name always comes first; with no target every root object is walked, otherwise
        // only the subtree of the found object.
        Print("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        if (target != null)
        {
            GameObject go = Find(target);
            if (go == null) Print("no active object " + target); else Show(go, 0);
            return;
        }
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
            if (go.transform.parent == null) Show(go, 0);
    }

    void Show(GameObject go, int depth)
    {
        // An inactive object prints nothing and hides its whole subtree; each level indents two
        // spaces.
        if (!go.activeInHierarchy) return;
        Print(new string(' ', depth * 2) + go.name + Describe(go));
        foreach (Transform child in go.transform) Show(child.gameObject, depth + 1);
    }

    /// <summary>
    /// At most two decimals with trailing zeros dropped: 2 prints "2", 1.5 prints "1.5", 0.333
    /// prints "0.33".
    /// </summary>
    static string F(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
    static string Tuple(params float[] values) { return "(" + string.Join(",", values.Select(F)) + ")"; }
    static string V(Vector3 v) { return Tuple(v.x, v.y, v.z); }
    static string C(Color c) { return Tuple(c.r, c.g, c.b, c.a); }

    /// <summary>key=value for what differs from default.</summary>
    public static string Describe(GameObject go)
    {
        // Lists only values that differ from their defaults, so an object at local (1,0,0) with a
        // Text reading "Hi" describes as " pos=(1,0,0) text="Hi"".
        StringBuilder s = new StringBuilder();
        Transform t = go.transform;
        if (t.localPosition != Vector3.zero) s.Append(" pos=" + V(t.localPosition));
        if (t.localScale != Vector3.one) s.Append(" scale=" + V(t.localScale));
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Text text && text.text != "") s.Append(" text=\"" + text.text + "\"");
            if (c is Image img && img.fillAmount != 1) s.Append(" fill=" + F(img.fillAmount));
            if (c is Image im && im.sprite) s.Append(" sprite=" + im.sprite.name);
            if (c is Graphic g && g.color != Color.white) s.Append(" color=" + C(g.color));
            // GUITexture colour is compared with mid grey (0.5 in every channel), not white.
            if (c is GUITexture gt && gt.color != new Color(0.5f, 0.5f, 0.5f, 0.5f)) s.Append(" color=" + C(gt.color));
            if (c is GUITexture gi && !gi.pixelInset.Equals(default(Rect)))
                s.Append(" inset=" + Tuple(gi.pixelInset.x, gi.pixelInset.y, gi.pixelInset.width, gi.pixelInset.height));
            if (c is Animator a)
            {
                // For an Animator it prints the last trigger set, each integer parameter that is
                // not zero, and the state name when there is one.
                if (a.lastTrigger != null) s.Append(" trigger=" + a.lastTrigger);
                foreach (var kv in a.Integers) if (kv.Value != 0) s.Append(" " + kv.Key + "=" + kv.Value);
                if (a.stateName != "") s.Append(" state=" + a.stateName);
            }
            // Printed once for each disabled Behaviour or Renderer, so an object with two disabled
            // components shows it twice.
            if ((c is Behaviour b && !b.enabled) || (c is Renderer r && !r.enabled)) s.Append(" enabled=false");
        }
        return s.ToString();
    }
}
