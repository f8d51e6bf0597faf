// The start: plays Unity's part for the game. It registers the scenes, loads Menu and runs the commands typed
// on standard input, one a line: wait S, press KEY, release KEY, click NAME, show NAME, count TAG.
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

GameAssets.Register();
SceneManager.LoadScene("Menu");
// 読み込みのフレームと、Start が走る最初のフレーム
Engine.Frame();
Engine.Frame();

string line;
while ((line = System.Console.ReadLine()) != null)
{
    string[] word = line.Trim().Split(' ', 2);
    string arg = word.Length > 1 ? word[1].Trim() : "";
    switch (word[0])
    {
        case "wait":
            int frames = (int)System.Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 60);
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
            }
            break;
        case "press":
            Engine.Press(arg);
            break;
        case "release":
            Engine.Release(arg);
            break;
        case "click":
            if (!Engine.Click(GameObject.Find(arg)?.GetComponent<Button>()))
            {
                System.Console.WriteLine("no button to click: " + arg);
            }
            break;
        case "show":
            GameObject found = GameObject.Find(arg);
            Text text = found?.GetComponent<Text>();
            System.Console.WriteLine(found == null ? arg + ": not found"
                : arg + " " + found.transform.position + (text == null ? "" : " \"" + text.text.Replace("\n", "\\n") + "\""));
            break;
        case "count":
            System.Console.WriteLine(arg + ": " + GameObject.FindGameObjectsWithTag(arg).Length);
            break;
        case "":
            break;
        default:
            System.Console.WriteLine("unknown command: " + line);
            break;
    }
}
PlayerPrefs.Save();
