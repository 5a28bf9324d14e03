/*
 * Runs the game without a device: a boot object with the main service is created and one frame is
 * stepped, then each input line becomes a command. Most commands hand input to the game (taps,
 * gestures, server messages, window opens, logins, purchases) and then step one frame. Time moves
 * only through Time.Step, so `show`, unknown commands and the login usage message leave the game
 * where it was. `show` prints the active scene tree with positions, texts, toggles, materials and
 * cameras, so that runs can be compared.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using PeldeRia;
using UnityEngine;
using ZalroRen.Res;

// The host's part, as Unity would do it: the boot object, frames at a fixed step, and one
// command a line (from the file given, or stdin) standing for the player's input.
public static class Program
{
    /// <summary>
    /// One frame is a thirtieth of a second, so `wait 1` runs 30 frames.
    /// </summary>
    private const float FRAME = 1f / 30f;

    public static int Main(string[] args)
    {
        // The first argument, when given, names a script file; otherwise commands come from
        // standard input.
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        GameObject boot = new GameObject("Boot");
        boot.AddComponent<BELRODEXMainService>();
        // One frame runs before any command is read.
        Time.Step(FRAME);

        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            // The command is the text before the first space, and rest is everything after it,
            // trimmed. For example, "drag  3 4" gives cmd "drag", rest "3 4" and arg ["3","4"],
            // because empty entries are dropped.
            int space = line.IndexOf(' ');
            string cmd = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            string[] arg = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A command that reads arg[0] or arg[1] needs that many arguments after it.
            switch (cmd)
            {
                case "wait":
                    Wait(Arg(arg[0]));
                    break;
                case "show":
                    // `show` and `tap` take the whole rest as an object path, spaces included.
                    Show(rest);
                    break;
                case "tap":
                    Tap(rest);
                    break;
                case "pinch":
                    FingerGestures.Pinch(Arg(arg[0]));
                    Time.Step(FRAME);
                    break;
                case "drag":
                    FingerGestures.Drag(Arg(arg[0]), Arg(arg[1]));
                    Time.Step(FRAME);
                    break;
                case "swipe":
                    FingerGestures.Swipe(Arg(arg[0]));
                    Time.Step(FRAME);
                    break;
                case "doubletap":
                    FingerGestures.DoubleTap();
                    Time.Step(FRAME);
                    break;
                case "server":
                    GameServer.Server.Command(arg);
                    Time.Step(FRAME);
                    break;
                case "open":
                    // arg[0] is the window key, and an optional arg[1] travels in
                    // ResourceLoadParam to OnWindowOpened as mParam.
                    WindowManager.GetSingleton().OpenWindow(arg[0], OnWindowOpened, new ResourceLoadParam(arg.Length > 1 ? arg[1] : null));
                    Time.Step(FRAME);
                    break;
                case "login":
                    // Only "qq" and "wechat" are accepted; anything else prints the usage and
                    // steps no frame.
                    if (arg[0] != "qq" && arg[0] != "wechat")
                    {
                        Console.WriteLine("login qq|wechat OPENID");
                        break;
                    }
                    // arg[1] is passed as the OPENID.
                    Apollo.IApollo.Instance.GetAccountService().Login(arg[0] == "qq" ? Apollo.ApolloPlatform.QQ : Apollo.ApolloPlatform.Wechat, arg[1]);
                    Time.Step(FRAME);
                    break;
                case "buy":
                    // The amount is passed on as the saveValue text, unparsed.
                    BELRODEX.PayInterface.GetSingle().GameCurrencyPay(new Apollo.PayInfo { saveValue = arg[0] });
                    Time.Step(FRAME);
                    break;
                default:
                    Console.WriteLine("unknown command: " + cmd);
                    break;
            }
        }
        return 0;
    }

    // What the lobby does with an opened window and the ARG of `open` (in varParam.mParam).
    private static void OnWindowOpened(GameObject varView, ResourceLoadParam varParam)
    {
        // The membership window is told the player's membership type (ARG, none = 0).
        BELRODEX.UI_VIP tempVip = varView.GetComponent<BELRODEX.UI_VIP>();
        // Only views that carry UI_VIP are initialised, so `open KEY 3` calls Init(3) on such a
        // window.
        if (tempVip != null)
        {
            tempVip.Init(varParam.mParam == null ? 0 : int.Parse((string)varParam.mParam));
        }
    }

    private static float Arg(string text)
    {
        // The invariant culture makes "0.5" parse the same on any machine locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // Runs S seconds of frames.
    private static void Wait(float seconds)
    {
        // Seconds are rounded to whole frames, so 0.1 runs 3 frames and anything under half a
        // frame runs none.
        int frames = Mathf.RoundToInt(seconds / FRAME);
        for (int i = 0; i < frames; i++)
        {
            Time.Step(FRAME);
        }
    }

    // A tap as NGUI sends it, then one frame.
    private static void Tap(string path)
    {
        // When the path finds nothing, a message is printed and no frame is stepped.
        GameObject obj = GameObject.Find(path);
        if (obj == null)
        {
            Console.WriteLine("no object " + path);
            return;
        }
        // "OnClick" is sent to the found object's components, then one frame runs.
        obj.SendMessage("OnClick");
        Time.Step(FRAME);
    }

    private static void Show(string path)
    {
        // An empty path prints every root instead.
        if (path.Length > 0)
        {
            GameObject obj = GameObject.Find(path);
            if (obj == null)
            {
                Console.WriteLine("no object " + path);
                return;
            }
            Print(obj.transform, 0);
            return;
        }
        // FindObjectsOfType returns only active objects, so inactive roots are not printed.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            if (t.parent == null)
            {
                Print(t, 0);
            }
        }
    }

    private static void Print(Transform t, int depth)
    {
        StringBuilder sb = new StringBuilder();
        // Each depth level indents two spaces.
        sb.Append(' ', depth * 2).Append(t.name);
        // Position and rotation are printed only when the local values differ from zero, but the
        // printed values are world values.
        if (t.localPosition != Vector3.zero)
        {
            sb.Append(" pos=").Append(Vec(t.position));
        }
        if (t.localEulerAngles != Vector3.zero)
        {
            sb.Append(" rot=").Append(Vec(t.eulerAngles));
        }
        if (t.localScale != Vector3.one)
        {
            sb.Append(" scale=").Append(Vec(t.localScale));
        }
        UILabel label = t.GetComponent<UILabel>();
        if (label != null)
        {
            sb.Append(" text=\"").Append(label.text).Append('"');
        }
        UIToggle toggle = t.GetComponent<UIToggle>();
        if (toggle != null)
        {
            sb.Append(toggle.value ? " toggle=on" : " toggle=off");
        }
        Renderer renderer = t.GetComponent<Renderer>();
        if (renderer != null && renderer.sharedMaterial != null)
        {
            sb.Append(" material=").Append(renderer.sharedMaterial.name);
            if (renderer.sharedMaterial.mainTexture != null)
            {
                sb.Append(" texture=").Append(renderer.sharedMaterial.mainTexture.name);
            }
        }
        Camera camera = t.GetComponent<Camera>();
        if (camera != null)
        {
            sb.Append(" camera fov=").Append(Num(camera.fieldOfView)).Append(" at=").Append(Vec(t.position));
        }
        Console.WriteLine(sb.ToString());
        // Only children that are themselves active are walked, so an inactive child hides its
        // whole subtree.
        foreach (Transform child in t)
        {
            if (child.gameObject.activeSelf)
            {
                Print(child, depth + 1);
            }
        }
    }

    private static string Vec(Vector3 v)
    {
        return "(" + Num(v.x) + "," + Num(v.y) + "," + Num(v.z) + ")";
    }

    private static string Num(float f)
    {
        // Values are rounded to two places, and adding 0.0 turns -0 into 0, so -0.004 prints as
        // "0".
        return (Math.Round(f, 2) + 0.0).ToString(CultureInfo.InvariantCulture);
    }
}
