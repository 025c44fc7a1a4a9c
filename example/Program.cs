// Starts the game the way Unity would and hands the player's input in as typed commands, one a
// line on standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Debug mode is on when "--debug" appears anywhere in args. One step runs after the build,
    /// then each standard-input line is run as a command until input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        GameScene.Build(args.Contains("--debug"));
        Host.Step();
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
    }
}

public static class Commands
{
    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        // Splitting drops repeated spaces, so the name is the words after the verb joined by
        // single spaces.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.FirstOrDefault();
        string name = string.Join(" ", words.Skip(1));
        // Words that are not numbers become NaN, so "set Music 5" gives NaN and 5.
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        // For set, the last word is the value, so "set Sfx Volume 3" looks up "Sfx Volume".
        if (verb == "set" && words.Length > 2) name = string.Join(" ", words.Skip(1).SkipLast(1));
        GameObject target = Find(name);
        DonutBehaviour donut = Shown<DonutBehaviour>().FirstOrDefault();

        if (verb == "tap" && target?.GetComponent<Button>() != null) target.GetComponent<Button>().onClick.Invoke();
        else if (verb == "set" && target?.GetComponent<Slider>() != null && !float.IsNaN(numbers[^1])) target.GetComponent<Slider>().value = numbers[^1];
        else if (verb == "set" && target?.GetComponent<TMP_Dropdown>() != null && !float.IsNaN(numbers[^1])) target.GetComponent<TMP_Dropdown>().value = (int)numbers[^1];
        else if (verb == "drag" && numbers.Length == 4 && !numbers.Any(float.IsNaN))
        {
            Vector2 from = new Vector2(numbers[0], numbers[1]), to = new Vector2(numbers[2], numbers[3]);
            Host.SetPointer(from, TouchPhase.Began);
            for (int i = 1; i <= 4; i++)
            {
                Host.Step();
                Host.SetPointer(from + (to - from) * (i / 4f), i < 4 ? TouchPhase.Moved : TouchPhase.Ended);
            }
        }
        else if (verb == "hit" && target && donut) Hit(target, donut);
        else if (verb == "leave" && target && donut)
        {
            // Both sides get OnTriggerExit, each with the other side's Collider.
            target.SendMessage("OnTriggerExit", donut.GetComponent<Collider>());
            donut.gameObject.SendMessage("OnTriggerExit", target.GetComponent<Collider>());
        }
        else if (verb == "wait" && numbers.Length == 1 && numbers[0] > 0)
        {
            // Runs one step fewer than the rounded count, because the step after every command
            // makes up the last one. With a deltaTime of 0.02, "wait 1" runs 49 steps here and 50
            // in all.
            for (int i = 1; i < Math.Round(numbers[0] / Time.deltaTime); i++) Host.Step();
        }
        else if (verb == "look" && words.Length == 1)
        {
            foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Look(root, 0);
        }
        else if ((verb == "hit" || verb == "leave") && target && !donut) Console.WriteLine("no donut is in play");
        else if (verb is "tap" or "set" or "hit" or "leave" && words.Length > 1 && !target) Console.WriteLine($"\"{name}\" is not shown here");
        else Console.WriteLine("not a command: " + line);
        // Every line, even one that is not understood, advances one step.
        Host.Step();
    }

    /// <summary>The first object named so that is active in the hierarchy of the scene on screen.</summary>
    public static GameObject Find(string name) => Shown<Transform>().Select(t => t.gameObject).FirstOrDefault(go => go.name == name);

    /// <summary>
    /// Only active objects are searched, since GetComponentsInChildren skips inactive ones.
    /// </summary>
    static IEnumerable<T> Shown<T>() => SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(r => r.GetComponentsInChildren<T>());

    // The donut meets target: a trigger gets OnTriggerEnter, anything else a collision on both sides.
    static void Hit(GameObject target, DonutBehaviour donut)
    {
        Collider collider = target.GetComponent<Collider>();
        if (collider && collider.isTrigger)
        {
            target.SendMessage("OnTriggerEnter", donut.GetComponent<Collider>());
            donut.gameObject.SendMessage("OnTriggerEnter", collider);
            return;
        }
        // With the donut at (0,0) and the target at (0,6), the donut is given normal (0,-1) and
        // the target (0,1).
        Vector3 normal = (donut.transform.position - target.transform.position).normalized;
        target.SendMessage("OnCollisionEnter", new Collision { gameObject = donut.gameObject, contacts = new[] { new ContactPoint { normal = -normal } } });
        donut.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = target, contacts = new[] { new ContactPoint { normal = normal } } });
    }

    static void Look(GameObject go, int depth)
    {
        // An inactive object and all of its children are left out.
        if (!go.activeSelf) return;
        List<string> parts = new List<string> { new string(' ', depth * 2) + go.name };
        Transform t = go.transform;
        if (go.TryGetComponent(out TextMeshProUGUI text)) parts.Add($"\"{text.text}\"");
        if (go.TryGetComponent(out Image image) && image.sprite) parts.Add("sprite " + image.sprite.name);
        if (go.TryGetComponent(out Renderer renderer) && renderer.enabled && renderer is not LineRenderer)
        {
            // The shape colour is added only when its alpha is above zero.
            parts.Add("colour " + renderer.material.color + (renderer.material.GetColor("_ShapeColor").a > 0 ? " shape " + renderer.material.GetColor("_ShapeColor") : ""));
        }
        // The test uses the local position, but the printed value is the world position.
        if (t.localPosition != Vector3.zero) parts.Add("at " + t.position);
        if (t.rotation.eulerAngles != Vector3.zero) parts.Add("rotated " + t.rotation.eulerAngles);
        if (t.localScale != Vector3.one) parts.Add("scale " + t.localScale);
        if (go.TryGetComponent(out LineRenderer line) && line.enabled) parts.Add("line " + string.Join(" ", line.positions.Select(p => ((Vector2)p).ToString())));
        if (go.TryGetComponent(out AudioSource source) && source.clip) parts.Add($"♪ {source.clip.name} (volume {source.volume.ToString(CultureInfo.InvariantCulture)})");
        Console.WriteLine(string.Join("  ", parts));
        foreach (Transform child in t) Look(child.gameObject, depth + 1);
    }
}
