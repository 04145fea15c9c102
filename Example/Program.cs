// The host: the engine's part that loads the scripts. It lays out the scene in code, runs the
// first frame, then plays the commands read from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // A level name on the command line picks the level, and finalGun is used without one. The
        // load must come before Lay because loading empties the scene that Lay then fills.
        Application.LoadLevel(args.Length > 0 ? args[0] : "finalGun");
        Lay();
        // This empty frame runs Start on every active component before any command is read, so the
        // scripts' opening state is set first.
        Frame(() => { });
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces count as one separator and blank lines are skipped, so a command word
            // is always at w[0].
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            // Reads x and y from the words at i and i+1, and z is always 0. "touch 1100 200" gives
            // At(1) = (1100, 200, 0). The invariant culture keeps "1.5" parsing the same in every
            // locale.
            Vector3 At(int i) => new Vector3(float.Parse(w[i], CultureInfo.InvariantCulture), float.Parse(w[i + 1], CultureInfo.InvariantCulture), 0);
            switch (w[0])
            {
                case "touch":
                    // An optional fourth word holds the touch for that many frames. "touch 1100
                    // 200 3" gives three frames with the touch, then the empty frame below
                    // releases it.
                    for (var n = w.Length > 3 ? int.Parse(w[3]) : 1; n > 0; n--) Frame(() => Input.touches = new[] { new Touch { position = At(1) } });
                    Frame(() => { });
                    break;
                case "click": Frame(() => { Input.mousePosition = At(1); Input.mouseButton = true; }); break;
                case "key": Frame(() => Input.key = Enum.Parse<KeyCode>(w[1])); break;
                case "frames": for (var n = int.Parse(w[1]); n > 0; n--) Frame(() => { }); break;
                case "drag":
                    Frame(() =>
                    {
                        Input.mousePosition = At(1);
                        // The ray starts at the first point and meets a box at z 10, at distance
                        // 10, inside the 100 limit. The whole drag then happens in one frame:
                        // OnMouseDown sees the start point and OnMouseDrag sees only the end
                        // point. If nothing is hit, neither message is sent.
                        if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit, 100)) return;
                        hit.collider.gameObject.SendMessage("OnMouseDown");
                        Input.mousePosition = At(3);
                        hit.collider.gameObject.SendMessage("OnMouseDrag");
                    });
                    break;
                // Only an active object can be found, and a name that matches nothing is ignored
                // silently.
                case "send": GameObject.Find(w[1])?.SendMessage(w[2]); break;
                case "platform": Application.platform = Enum.Parse<RuntimePlatform>(w[1]); break;
                case "call":
                    var name = w[1].Split('.');
                    // "Type.Method" is looked up in the scripts' assembly. Each later word becomes
                    // the next parameter, converted to that parameter's type. A non-static method
                    // gets a fresh instance made with its parameterless constructor. A void method
                    // returns null from Invoke and prints nothing.
                    var m = typeof(Utils).Assembly.GetType(name[0]).GetMethod(name[1]);
                    var values = m.GetParameters().Select((p, i) => Convert.ChangeType(w[i + 2], p.ParameterType, CultureInfo.InvariantCulture));
                    var result = m.Invoke(m.IsStatic ? null : Activator.CreateInstance(m.DeclaringType), values.ToArray());
                    if (result != null) Console.WriteLine(result);
                    break;
                case "show":
                    // The name is the rest of the line after "show", so names with spaces such as
                    // "Main Camera" work. Each component prints its public fields as name=value.
                    // An unknown name prints nothing.
                    foreach (var c in GameObject.Find(line.Trim().Substring(4).Trim())?.GetComponents<Component>() ?? new Component[0])
                        Console.WriteLine(c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(c))));
                    break;
            }
        }
    }

    // One frame: the last frame's input is let go, this one's set, then the engine runs it.
    static void Frame(Action input)
    {
        // Clearing the last frame's input first makes any press last exactly one frame unless it
        // is set again.
        Input.touches = new Touch[0];
        Input.mouseButton = false;
        Input.key = null;
        input();
        Application.Frame();
    }

    static GameObject Put(string name, float x = 0, float y = 0, bool box = false)
    {
        var g = new GameObject(name);
        // A z of 10 puts every object where camera rays, which start at z 0, reach it at distance
        // 10.
        g.transform.position = new Vector3(x, y, 10);
        // The box is 200 by 100 and centred on x, y. The magazine at (640, 100) catches x from 540
        // to 740 and y from 50 to 150.
        if (box) g.AddComponent<Collider>().size = new Vector3(200, 100, 0);
        return g;
    }

    static void Lay()
    {
        var camera = Put("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Animation>();
        var preview = camera.AddComponent<SG_preview>();
        preview.target = Put("shotgun");
        preview.target.AddComponent<Animation>();
        preview.pumplist = new[] { new AnimationClip { name = "pump1" }, new AnimationClip { name = "pump2" } };
        // Each of the four gets a Renderer, and only SG_HP starts hidden.
        foreach (var n in new[] { "SG_HP", "hands", "shell", "SGmesh" }) Put(n).AddComponent<Renderer>().enabled = n != "SG_HP";

        var gun = Put("gun");
        var touches = gun.AddComponent<TouchesStart>();
        // The gun and trig fields share one Animation, so either field's calls print as "gun".
        touches.gun = touches.trig = gun.AddComponent<Animation>();
        gun.AddComponent<AudioSource>();
        touches.trg_sound = touches.trg_click = gun;
        touches.fire = new AudioClip { name = "fire" };
        touches.click = new AudioClip { name = "click" };
        touches.reload = Put("reload");
        Put("TrigrButton", 1100, 200, true);
        var magazine = Put("magazine", 640, 100, true);
        var drag = magazine.AddComponent<MagazineDrag>();
        drag.maxposition = 300;
        drag.FTG = touches;
        touches.mag = magazine.AddComponent<Animator>();
        touches.mouseDrag = Put("slide", 640, 500, true).AddComponent<MouseDrag>();

        var hand = Put("hand");
        hand.AddComponent<handmovement>().hand = hand.AddComponent<Animator>();

        var shot = Put("shot");
        shot.AddComponent<AudioSource>();
        shot.AddComponent<PinchRandomizer>().m_PinchRandom = 0.2f;
        shot.AddComponent<SelfDestroy>();
        // An inactive object is skipped by Find, and Frame never starts or updates its components.
        shot.SetActive(false);
        var pistol = Put("pistol", 200, 400).AddComponent<PistolShoot>();
        pistol.m_EffectPoint = pistol.transform;
        pistol.m_Effect = shot.transform;

        var stages = Put("bomb").AddComponent<bomb>();
        // Each public GameObject field of bomb gets a new object named after that field, so its
        // SetActive lines print the field's name.
        foreach (var f in typeof(bomb).GetFields().Where(f => f.FieldType == typeof(GameObject))) f.SetValue(stages, Put(f.Name));
    }
}
