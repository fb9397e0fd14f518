// The engine's part of the game, on the stand-in in stubs/UnityEngine: builds the scenes from the
// game's own components, passes typed input to them and prints what the screen would show.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Start(args.Length > 1 ? int.Parse(args[0]) : 1080, args.Length > 1 ? int.Parse(args[1]) : 1920);
        Console.WriteLine(View());
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    public static void Start(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        Engine.build = Build;
        SceneManager.LoadScene("stage0_1");
        Engine.Run(2 * Engine.step);
    }

    // Runs a command and returns the view, or the commands when it is none of them.
    public static string Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        if (w.Length == 3 && w[0] == "drag" && float.TryParse(w[1], out x) && float.TryParse(w[2], out y))
        {
            // The mouse, pressed on the hero, moves to (x, y) and stays held.
            Input.mousePosition = new Vector3(x, y, 0);
            Engine.mouseObject = GameObject.Find("thePlayer");
            Engine.mouseDown = true;
        }
        else if (w.Length == 1 && w[0] == "release")
        {
            Engine.mouseDown = false;
        }
        else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out x) && x >= 0)
        {
            Engine.Run(x);
            return View();
        }
        else if (w.Length == 2 && w[0] == "click" && new[] { "restart", "next", "mainmenu", "quit" }.Contains(w[1]))
        {
            ugui screen = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<ugui>()).LastOrDefault(u => u != null);
            if (screen == null)
            {
                return "no screen with buttons shows";
            }
            try
            {
                switch (w[1])
                {
                    case "restart":
                        screen.OnClickrestart();
                        break;
                    case "next":
                        screen.OnClicknext();
                        break;
                    case "mainmenu":
                        screen.OnClickMainmenu();
                        break;
                    default:
                        screen.OnClickQuit();
                        break;
                }
            }
            catch (Exception e)
            {
                // As Unity does, the error of a button is logged and the game goes on.
                Console.WriteLine(e);
            }
        }
        else
        {
            return "commands: drag X Y | release | wait SECONDS | click restart|next|mainmenu|quit";
        }
        // A frame to act, and one for the screen to show it.
        Engine.Run(2 * Engine.step);
        return View();
    }

    // "stage0_N" for any N; any other scene, "mainmenu" among them, is empty, as no code of the
    // game says what it holds.
    static void Build(string name)
    {
        if (!name.StartsWith("stage0_"))
        {
            return;
        }
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(-10.5f, -15, -10);
        camera.AddComponent<Camera>().orthographicSize = 10;
        camera.AddComponent<Cameamain>();
        var manager = new GameObject("GameManager").AddComponent<GameManagerLogic>();
        manager.totalCount = 11;
        manager.stage = int.Parse(name.Substring(7)) + 1;
        var canvas = new GameObject("Canvas");
        Text Label(string label)
        {
            var o = new GameObject(label);
            o.transform.parent = canvas.transform;
            return o.AddComponent<Text>();
        }

        var hero = new GameObject("thePlayer");
        hero.transform.position = new Vector3(-10.5f, -21.1f, 0);
        // Before Player, whose Update clears Battle.isdead in the frame that it sees it.
        hero.AddComponent<AnimatorParameters>();
        var player = hero.AddComponent<Player>();
        hero.AddComponent<Battle>();
        hero.AddComponent<Animator>();
        player.mySfx = hero.AddComponent<AudioSource>();
        player.spearSfx = new AudioClip();
        hero.AddComponent<CircleCollider2D>();
        player.countText = Label("Playercount");
        player.manager = manager;

        var weapon = new GameObject("theweapon");
        weapon.transform.position = new Vector3(-8, -18, 0);
        weapon.AddComponent<Playerteam>().theweapon = weapon;
        weapon.AddComponent<CircleCollider2D>();

        T Enemy<T>(string enemy, float x, float y) where T : Component, new()
        {
            var o = new GameObject(enemy);
            o.transform.position = new Vector3(x, y, 0);
            o.AddComponent<Animator>();
            o.AddComponent<CircleCollider2D>();
            return o.AddComponent<T>();
        }
        Enemy<Enemy>("theEnemy", -13, -15).countText = Label("Enemycount");
        Enemy<Enemy1>("theEnemy1", -10.5f, -12).countText = Label("Enemy1count");
        Enemy<Enemy2>("theEnemy2", -8, -9).countText = Label("Enemy2count");

        player.objc = new GameObject("clearscreen");
        player.objc.AddComponent<ugui>().manager = manager;
        player.objc.SetActive(false);
        // The death screen is a prefab, outside the scene.
        player.obj = new GameObject("deathscreen");
        player.obj.AddComponent<ugui>().Playerdead = player.obj;
        Engine.objects.Remove(player.obj);
    }

    public static string View()
    {
        var view = new StringBuilder($"scene {Engine.scene}, camera rect {Camera.main?.rect}\n");
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            view.Append($"  {o.name} at {o.transform.position}");
            if (o.GetComponent<Text>() is Text text)
            {
                view.Append($" text \"{text.text}\"");
            }
            if (o.GetComponent<Animator>() is Animator animator)
            {
                view.Append(" animator: " + string.Join(" ", animator.bools.Where(b => b.Value).Select(b => b.Key)));
            }
            if (o.GetComponent<AudioSource>() is AudioSource audio)
            {
                view.Append($" sounds played: {audio.plays}");
                audio.plays = 0;
            }
            view.AppendLine();
        }
        return view.ToString();
    }
}
