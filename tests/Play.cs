/*
 * A base class for the tests that builds the example's scene and drives it through text commands
 * such as "tap Start". The constructor sends console output to a StringWriter, builds the scene
 * and advances it by one step. Each Run call returns only the text printed during that call. The
 * helpers find objects by name and read their text, sprites, active images, velocity and the
 * active screens. The assembly attribute turns off parallel tests because Console.SetOut is
 * process-wide, so parallel tests would mix their output.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene and plays it with the example's own commands, reading what a player
/// would see and hear.
/// </summary>
public abstract class Play
{
    /// <summary>
    /// Command lists are string arrays so that a test can pass several of them to Run in order.
    /// </summary>
    protected static readonly string[] ToLevel1 = { "tap Start", "tap Play", "tap Levels", "tap Cell 1", "tap Go" };
    protected static readonly string[] Shoot = { "drag 500 500 500 300", "wait 3" };
    protected static readonly string[] PinkShot = { "drag 500 500 500 300", "hit Pink Icing", "wait 3" };
    readonly StringWriter output = new StringWriter();

    protected Play(bool debug = false)
    {
        // The redirect comes before the build so that anything printed while the scene is built is
        // also captured.
        System.Console.SetOut(output);
        GameScene.Build(debug);
        Host.Step();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[][] lines)
    {
        // Marks the current end of the output so the return covers only this call; with 40
        // characters already printed, Substring(40) is returned.
        int from = output.GetStringBuilder().Length;
        foreach (string line in lines.SelectMany(l => l)) Commands.Run(line);
        return output.ToString().Substring(from);
    }

    protected string Run(params string[] lines) => Run(new[] { lines });
    protected string Printed => output.ToString();
    protected static GameObject Find(string name) => Commands.Find(name);
    protected static bool Shown(string name) => Find(name) != null;
    protected static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;
    protected static string Sprite(string name) => Find(name).GetComponent<Image>().sprite.name;
    /// <summary>
    /// Joins the second child's text of each active SummarySet, giving a string such as "0/1, 3/1".
    /// </summary>
    protected static string Counts => string.Join(", ", Find("Summary").GetComponentsInChildren<SummarySet>().Select(s => s.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text));
    /// <summary>
    /// Single throws unless exactly one direct child has that name, and activeSelf ignores whether
    /// a parent is hidden.
    /// </summary>
    protected static bool CellShows(int cell, string image) => Find("Cell " + cell).transform.Cast<Transform>().Single(t => t.name == image).gameObject.activeSelf;
    protected static Rigidbody Donut => Find("Donut(Clone)").GetComponent<Rigidbody>();
    protected static string Screen => string.Join(", ", Find("State Machine").GetComponentsInChildren<Process>().Select(p => p.name));

    protected static Level Level(int number)
    {
        // Reads the non-public field by its exact name; if the field is missing, GetField returns
        // null and the next line throws.
        FieldInfo pack = typeof(LevelManager).GetField("currenPack", BindingFlags.Instance | BindingFlags.NonPublic);
        // The level number is 1-based, so Level(1) is index 0.
        return ((LevelPack)pack.GetValue(LevelManager.instance)).levels[number - 1];
    }
}
