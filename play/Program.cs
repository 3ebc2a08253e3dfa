// The start: does Unity's part for the game's scripts. It registers the build list, loads scene 0, then
// runs frames of 1/60 s and turns typed commands into what a player's clicks, keys and collisions do.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const float Frame = 1f / 60;
    static readonly string[] bools = { "isRunning", "Attacking", "isAttacking", "isDead" }, ints = { "Attack", "Idle" };

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        Engine.RunFrame(Frame);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try { Execute(line); }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine(e.Message); }
        }
    }

    /// <summary>One command: wait S, key K, click TARGET METHOD [ARG], collide NAME OTHER, trigger NAME OTHER, move NAME X Y Z, show.</summary>
    public static void Execute(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "wait":
                for (int i = (int)Math.Round(Number(w[1]) / Frame); i > 0 && !Application.quitRequested; i--) Engine.RunFrame(Frame);
                break;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(w[1], true));
                break;
            case "click":
                Click(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
                Frames();
                break;
            case "collide":
                Find(w[1]).SendMessage("OnCollisionEnter", new Collision(Find(w[2])));
                Frames();
                break;
            case "trigger":
                var other = Find(w[2]);
                Find(w[1]).SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
                Frames();
                break;
            case "move":
                Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                break;
            case "show":
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
                foreach (var root in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null)) Show(root, 1);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>The frames after a player's action: its Destroys and scene load, then the Starts of a new scene.</summary>
    static void Frames()
    {
        Engine.RunFrame(Frame);
        Engine.RunFrame(Frame);
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>An object by name or tag, active ones first, else the object of a script of that class.</summary>
    static GameObject Find(string name)
    {
        var all = UnityEngine.Object.FindObjectsOfType<GameObject>(true).OrderBy(g => !g.activeInHierarchy).ToList();
        var found = all.FirstOrDefault(g => g.name == name) ?? all.FirstOrDefault(g => g.tag == name)
            ?? all.SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == name)?.gameObject;
        return found ?? throw new ArgumentException("no object or script " + name);
    }

    /// <summary>What a button's OnClick does: a public method of the target's scripts, or of the GameObject.</summary>
    static void Click(string target, string method, string arg)
    {
        var go = Find(target);
        var receivers = go.GetComponents<MonoBehaviour>().OrderBy(s => s.GetType().Name != target).Cast<object>().Append(go);
        foreach (var receiver in receivers)
        {
            var m = receiver.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            var args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                var result = m.Invoke(receiver, args);
                if (m.ReturnType != typeof(void)) Console.WriteLine(method + " -> " + result);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return;
        }
        Console.WriteLine("no method " + method + " on " + target);
    }

    static void Show(GameObject go, int depth)
    {
        var s = new StringBuilder(new string(' ', 2 * depth) + go.name);
        if (go.tag != "Untagged") s.Append(" [" + go.tag + "]");
        s.Append(" " + go.transform.position);
        if (go.GetComponent<Text>() is Text text) s.Append(" text=\"" + text.text + "\"");
        if (go.GetComponent<Image>() is Image image) s.Append(" fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture));
        if (go.GetComponent<Slider>() is Slider slider) s.Append(" value=" + slider.value.ToString(CultureInfo.InvariantCulture));
        if (go.GetComponent<Button>() is Button button) s.Append(" interactable=" + button.interactable);
        if (go.GetComponent<Animator>() is Animator animator)
            s.Append(" " + string.Join(" ", bools.Select(b => b + "=" + animator.GetBool(b)).Concat(ints.Select(i => i + "=" + animator.GetInteger(i)))));
        Console.WriteLine(s);
        for (int i = 0; i < go.transform.childCount; i++)
            if (go.transform.GetChild(i).gameObject.activeSelf) Show(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
