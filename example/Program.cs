// The start: plays the engine's part for the scripts in src/. It lays out the scenes (Scenes.cs),
// runs frames and passes typed commands on, one a line (README.md lists them).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

// One fixed step of 1/60 s; each Engine.Frame adds this times Time.timeScale to game time, so 60
// "frames" with timeScale 1 is one second of Invoke delays.
const float frame = 1 / 60f;
// With the invariant culture, float.Parse reads "0.5" and printed floats use a dot on any machine
// locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// LayOut must be set before the first frame, because Load only records the index and Frame is what
// lays out the scene and runs its Start methods.
Engine.LayOut = Scenes.LayOut;
Engine.Load(0);
Engine.Frame(frame);
string line;
// The loop ends when a script calls Application.Quit, when input runs out, or on the word quit.
while (!Engine.Quitted && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    // Runs of spaces count as one separator and a blank line is skipped, so w[0] always exists
    // inside Run.
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0) continue;
    try
    {
        Run(w);
    }
    catch (Exception e)
    {
        // Handlers called through reflection throw a TargetInvocationException, so the inner
        // message is printed; parse errors and missing words (an index past w) come straight from
        // Run and print their own message.
        Console.WriteLine((e.InnerException ?? e).Message);
    }
    // A scene that a command switched to gets its first frame at once.
    if (Engine.Loading) Engine.Frame(frame);
}

static void Run(string[] w)
{
    switch (w[0])
    {
        case "frames":
            // "frames n" stops early if a frame quits the game; n of 0 or less runs nothing.
            for (int i = int.Parse(w[1]); i > 0 && !Engine.Quitted; i--) Engine.Frame(frame);
            return;
        case "scene":
            Engine.Load(int.Parse(w[1]));
            return;
        case "ad":
            // Any word other than complete counts as the viewer leaving the ad early.
            if (!HZIncentivizedAd.Finish(w[1] == "complete")) Console.WriteLine("no rewarded ad is showing");
            return;
        case "touch":
            // "touch none" clears the touches; otherwise five words give phase (any letter case),
            // x, y, dx and dy of a single touch.
            Input.touches = w[1] == "none" ? new Touch[0] : new[] { new Touch
            {
                phase = Enum.Parse<TouchPhase>(w[1], true),
                position = new Vector2(float.Parse(w[2]), float.Parse(w[3])),
                deltaPosition = new Vector2(float.Parse(w[4]), float.Parse(w[5]))
            } };
            return;
        case "axis":
            // Sets what CrossPlatformInputManager.GetAxis returns for that name until changed.
            CrossPlatformInputManager.Axes[w[1]] = float.Parse(w[2]);
            return;
        case "set":
        case "get":
            string[] tf = w[1].Split('.');
            // "Type.field" is looked up by type name in the scripts' assembly; First throws when
            // no type has that name.
            Type type = typeof(CanvasManagment).Assembly.GetTypes().First(t => t.Name == tf[0]);
            FieldInfo field = type.GetField(tf[1]);
            // An instance field is read from the first component of that type among the loaded
            // objects, in creation order; First throws if the scene has none.
            object target = field.IsStatic ? null : Engine.Objects.Select(o => o.GetComponent(type)).First(c => c != null);
            // The value is converted from the word with Convert.ChangeType, which handles int,
            // float, bool and string fields but not GameObject or enum fields.
            if (w[0] == "set") field.SetValue(target, Convert.ChangeType(w[2], field.FieldType));
            Console.WriteLine(w[1] + " = " + field.GetValue(target));
            return;
        case "active":
            Engine.Objects.First(o => o.name == w[1]).SetActive(bool.Parse(w[2]));
            return;
        case "show":
            Show();
            return;
    }
    MethodInfo m = typeof(CanvasManagment).GetMethod(w[0]);
    if (m == null)
    {
        Console.WriteLine("unknown command or method: " + w[0]);
        return;
    }
    ParameterInfo[] ps = m.GetParameters();
    // w also holds the method name, so w.Length <= ps.Length means too few arguments; words past
    // the last parameter are ignored.
    if (w.Length <= ps.Length)
    {
        Console.WriteLine(w[0] + " takes " + string.Join(", ", ps.Select(p => p.ParameterType.Name + " " + p.Name)));
        return;
    }
    // Only int parameters are parsed; all others get the word as a string, so "GamePlay_lossinput
    // 3" calls the handler with the int 3.
    object[] args = ps.Select((p, i) => p.ParameterType == typeof(int) ? (object)int.Parse(w[i + 1]) : w[i + 1]).ToArray();
    m.Invoke(CanvasManagment.MyCanvas, args);
}

static void Show()
{
    Console.WriteLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", cash " + CanvasManagment.CurrentCash);
    foreach (GameObject o in Engine.Objects)
    {
        string s = "  " + o.name + (o.activeSelf ? " on" : " off");
        Text text = o.GetComponent<Text>();
        Image image = o.GetComponent<Image>();
        Button button = o.GetComponent<Button>();
        Animator animator = o.GetComponent<Animator>();
        if (text != null) s += ", text \"" + text.text + "\"";
        if (image != null) s += ", fill " + image.fillAmount.ToString("0.###");
        if (button != null) s += ", interactable " + button.interactable;
        // StateTag and the parameters the scripts have set so far, as the tests read them.
        if (animator != null) s += ", state \"" + animator.StateTag + "\"" + string.Concat(animator.Parameters.Select(p => ", " + p.Key + " " + p.Value));
        Console.WriteLine(s);
    }
}
