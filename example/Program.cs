// The start: does Unity's part for the game's scripts. It builds the scenes in code (Scenes.cs), starts
// scene 0 on a 1080 x 1920 screen, then reads commands, one a line (shared/DESIGN.md, The start).
using System;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // The first argument names the prefs file, else playerprefs.txt. It must be set before
        // Start, because PlayerPrefs reads its file once, on first use, and keeps those values.
        PlayerPrefs.path = args.Length > 0 ? args[0] : "playerprefs.txt";
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        // Build index 0 runs Scenes.Tutorial and index 1 runs Scenes.Game; GameManager's level
        // methods load index 1.
        Host.scenes = new Action[] { Scenes.Tutorial, Scenes.Game };
        // LoadScene only records the request, so LoadPending must follow for scene 0 to be built
        // before the first command is read.
        SceneManager.LoadScene(0);
        Host.LoadPending();
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one separator, and a blank line gives no words and is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            Command(words);
        }
        catch (Exception e)
        {
            // A failing command prints one error line and the loop goes on. Exceptions thrown by a
            // method that call invoked arrive wrapped in TargetInvocationException, so the inner
            // message is shown.
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
        // This runs even after an error, so a scene load that a handler asked for before failing
        // still happens before the next command.
        Host.LoadPending();
    }

    static void Command(string[] words)
    {
        float Number(int index) => float.Parse(words[index]);
        switch (words[0])
        {
            case "call":
                // Every word after the method name is parsed as an int, so call X M 2 5 passes (2,
                // 5).
                object[] args = words.Skip(3).Select(w => (object)int.Parse(w)).ToArray();
                foreach (Component component in Find(words[1]).GetComponents<Component>())
                {
                    // Methods match on name and parameter count only. The first match, on the
                    // first component in GetComponents order that has one, is invoked.
                    MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == words[2] && m.GetParameters().Length == args.Length);
                    if (method == null) continue;
                    method.Invoke(component, args);
                    return;
                }
                throw new ArgumentException(words[1] + " has no method " + words[2] + " taking " + args.Length + " numbers");
            case "tap":
                Vector2 point = new Vector2(Number(2), Number(3));
                // Input.mousePosition is set first so that handlers reading it see the tap; no
                // frame runs for a tap.
                Input.mousePosition = point;
                Handlers<IPointerDownHandler>(words[1]).ForEach(h => h.OnPointerDown(new PointerEventData { position = point }));
                break;
            case "drag":
                Drag(words[1], new Vector2(Number(2), Number(3)), new Vector2(Number(4), Number(5)));
                break;
            case "hit":
                Hit(Find(words[1]), Find(words[2]));
                break;
            case "key":
                Host.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "wait":
                // Seconds become frames at 60 per second, rounded, so wait 0.5 runs 30 frames, and
                // zero or less runs none.
                for (int i = (int)Math.Round(Number(1) * 60); i > 0; i--)
                {
                    Host.Frame();
                }
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static GameObject Find(string name)
    {
        // A null from Host.Find fails the command here, and Run prints the message as an error.
        return Host.Find(name) ?? throw new ArgumentException("no object " + name);
    }

    // As Unity's event system does: only handlers that are enabled and active in the hierarchy.
    static System.Collections.Generic.List<T> Handlers<T>(string name)
    {
        // Handlers are looked up afresh on each call, so Drag sees handlers enabled or disabled
        // between its steps.
        GameObject target = Find(name);
        return target.GetComponents<T>().Where(h => target.activeInHierarchy && (h as Behaviour).enabled).ToList();
    }

    static void Drag(string name, Vector2 from, Vector2 to)
    {
        // The order is begin at from, one frame, then four OnDrag calls each followed by a frame,
        // then OnEndDrag at to with no frame after. From (0, 0) to (400, 800) the drag points are
        // (100, 200), (200, 400), (300, 600) and (400, 800).
        Input.mousePosition = from;
        Handlers<IBeginDragHandler>(name).ForEach(h => h.OnBeginDrag(new PointerEventData { position = from }));
        Host.Frame();
        for (int i = 1; i <= 4; i++)
        {
            Vector2 point = Vector2.Lerp(from, to, i / 4f);
            Input.mousePosition = point;
            Handlers<IDragHandler>(name).ForEach(h => h.OnDrag(new PointerEventData { position = point }));
            Host.Frame();
        }
        Handlers<IEndDragHandler>(name).ForEach(h => h.OnEndDrag(new PointerEventData { position = to }));
    }

    // A contact that physics found: triggers when either collider is a trigger, else a collision.
    static void Hit(GameObject a, GameObject b)
    {
        // Both objects need a Collider, and each one receives the message about the other.
        Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
        if (colliderA.isTrigger || colliderB.isTrigger)
        {
            a.SendMessage("OnTriggerEnter", colliderB);
            b.SendMessage("OnTriggerEnter", colliderA);
        }
        else
        {
            a.SendMessage("OnCollisionEnter", new Collision(b));
            b.SendMessage("OnCollisionEnter", new Collision(a));
        }
    }

    static void Show()
    {
        foreach (GameObject root in Host.objects.Where(o => o.transform.parent == null))
        {
            Show(root.transform, 0);
        }
        Console.WriteLine("scene " + Host.scene + ", timeScale " + Time.timeScale);
        Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.all.Select(p => p.Key + "=" + p.Value)));
        Console.WriteLine("banner " + (MaxSdk.shownBanners.Count > 0 ? "shown " + string.Join(" ", MaxSdk.shownBanners) : "not shown"));
    }

    static void Show(Transform t, int depth)
    {
        // Each component adds one fragment, in component order, and types not listed add nothing.
        // A Ball one level deep prints as "  Ball (0.00, 3.00, 0.00) velocity (0.00, 0.00, 0.00)"
        // followed by any other fragments.
        string state = string.Concat(t.gameObject.GetComponents<Component>().Select(c => c switch
        {
            Text text => " text \"" + text.text + "\"",
            Image image => " color " + image.color,
            Rigidbody body => " velocity " + body.velocity + (body.isKinematic ? " kinematic" : ""),
            AudioSource audio => audio.isPlaying ? " playing" : "",
            TrailRenderer trail => " trail " + trail.time.ToString("F2"),
            Camera camera => " size " + camera.orthographicSize.ToString("F2"),
            Animator animator => " state " + animator.state,
            DOTweenAnimation tween => tween.played ? " tween played" : "",
            _ => "",
        }));
        // Indentation is two spaces per depth. The off mark reflects activeSelf only, so a child
        // of an inactive parent is not marked off itself.
        Console.WriteLine(new string(' ', 2 * depth) + t.name + (t.gameObject.activeSelf ? "" : " off") + " " + t.position + state);
        foreach (Transform child in t)
        {
            Show(child, depth + 1);
        }
    }
}
