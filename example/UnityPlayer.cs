// The start: does the Unity player's part for the scripts in src/, on the stand-in in stubs/UnityEngine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UnityPlayer
{
    /// <summary>
    /// Index of the loaded scene; Screen lists the ball, paddles and pause only when it is 1.
    /// </summary>
    public int scene;
    public GameObject ballObject, leftPaddle, rightPaddle, pausePanel;
    /// <summary>
    /// Kept in load order, which is the order in which every Send and trigger check visits them.
    /// </summary>
    private readonly List<GameObject> objects = new();
    /// <summary>
    /// Ordered pairs overlapping at the end of the last frame, so each touch holds both (a, b) and
    /// (b, a).
    /// </summary>
    private HashSet<(GameObject, GameObject)> touching = new();

    public static void Main() {
        var player = new UnityPlayer();
        string line;
        // quitCalled is checked before the next line is read, so the line that quits still gets
        // its screen printed and no later line is played.
        while (!Application.quitCalled && (line = Console.ReadLine()) != null) {
            Console.WriteLine(player.Play(line));
        }
    }

    public UnityPlayer() {
        Load(0);
    }

    //A typed line: a number of frames (else one), keys held through them, and button clicks before them
    public string Play(string line) {
        // Words act in order: a later number replaces an earlier one, and any other word is sent
        // at once as a message to every active object, before any frame runs.
        int frames = 1;
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
            if (int.TryParse(word, out int count)) {
                frames = count;
            } else if (Enum.TryParse(word, out KeyCode key)) {
                Input.held.Add(key);
            } else {
                Send(word);
            }
        }
        // pressed is emptied after the first frame, so a held key counts as going down only once
        // per line.
        Input.pressed.UnionWith(Input.held);
        for (int i = 0; i < frames && !Application.quitCalled; i++) {
            Frame();
            Input.pressed.Clear();
            // The load waits until the whole frame has run, and the rest of the line's frames then
            // play in the new scene.
            if (SceneManager.sceneToLoad is int index) {
                SceneManager.sceneToLoad = null;
                Load(index);
            }
        }
        Input.held.Clear();
        Input.pressed.Clear();
        return Screen();
    }

    private void Load(int index) {
        scene = index;
        // Clearing touching makes overlaps in the new scene count as newly entered.
        objects.Clear();
        touching.Clear();
        if (index == 0) {
            Add("Main menu").AddComponent<Main_menu>();
            Add("Speed button").AddComponent<speed_button>();
            var speed = Add("Speed");
            speed.AddComponent<Text>();
            speed.AddComponent<speed_text>();
        } else {
            // Boxes sit on the x axis: paddles at x ±8, 0.3 wide and 2 high; goals at x ±10, 1
            // wide and 12 high; the ball 0.3 square at the origin.
            ballObject = AddCollider("ball", "Untagged", 0, 0.3f, 0.3f);
            ballObject.AddComponent<ball>();
            leftPaddle = AddCollider("left paddle", "Player", -8, 0.3f, 2);
            leftPaddle.AddComponent<paddle>();
            leftPaddle.AddComponent<up_and_down_buttons>();
            leftPaddle.AddComponent<Rigidbody2D>();
            rightPaddle = AddCollider("right paddle", "Player", 8, 0.3f, 2);
            rightPaddle.AddComponent<rightpaddle>();
            AddCollider("Left goal", "left goal", -10, 1, 12);
            AddCollider("Right goal", "right goal", 10, 1, 12);
            var score = Add("Score");
            score.AddComponent<Text>();
            score.AddComponent<Left_score>();
            pausePanel = Add("Pause panel");
            // Inactive, the panel gets no messages and Screen shows no PAUSED until it is
            // activated.
            pausePanel.SetActive(false);
            Add("Pause menu").AddComponent<Pause_menu>().pausemenuUI = pausePanel;
        }
        //Start, then the scene's first frame, so that the screen shows it
        Send("Start");
        Frame();
    }

    private GameObject Add(string name) {
        var gameObject = new GameObject(name);
        objects.Add(gameObject);
        return gameObject;
    }

    //An object with a collider box at (x, 0), width by height
    private GameObject AddCollider(string name, string tag, float x, float width, float height) {
        var gameObject = Add(name);
        gameObject.tag = tag;
        gameObject.transform.position = new Vector3(x, 0, 0);
        gameObject.transform.localScale = new Vector3(width, height, 1);
        gameObject.AddComponent<Collider2D>();
        return gameObject;
    }

    /// <summary>
    /// The list is built before any message goes out, so an object switched on or off by a handler
    /// keeps its place in that send.
    /// </summary>
    private List<GameObject> Active() => objects.Where(gameObject => gameObject.activeSelf).ToList();

    private void Send(string methodName) {
        foreach (var gameObject in Active()) gameObject.SendMessage(methodName);
    }

    private void Frame() {
        // Movement runs first, so triggers see the positions after this frame's moves.
        Send("Update");
        Send("FixedUpdate");
        //A trigger is entered when two colliders' boxes begin to overlap
        var now = new HashSet<(GameObject, GameObject)>();
        var colliders = Active().Where(gameObject => gameObject.GetComponent<Collider2D>() != null).ToList();
        foreach (var a in colliders) {
            foreach (var b in colliders) {
                // Both objects of a pair get the message with the other's collider. Ball at (7.9,
                // 0) and right paddle at (8, 0): 0.2 < 0.6 on x and 0 < 2.3 on y, so they overlap.
                if (a != b && Overlap(a.transform, b.transform) && now.Add((a, b)) && !touching.Contains((a, b))) {
                    a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
                }
            }
        }
        touching = now;
    }

    /// <summary>
    /// Strict comparison: boxes that only touch edges do not overlap. Ball at 9.5 and right goal at
    /// 10: 0.5 × 2 = 1 &lt; 0.3 + 1 = 1.3.
    /// </summary>
    private static bool Overlap(Transform a, Transform b) =>
        Math.Abs(a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x
        && Math.Abs(a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y;

    //One line of what the screen shows
    private string Screen() {
        var shown = Active().Where(gameObject => gameObject.GetComponent<Text>() != null)
            .Select(gameObject => gameObject.name + " " + gameObject.GetComponent<Text>().text).ToList();
        if (scene == 1) {
            foreach (var gameObject in new[] { ballObject, leftPaddle, rightPaddle }) {
                shown.Add($"{gameObject.name} ({gameObject.transform.position.x:0.00}, {gameObject.transform.position.y:0.00})");
            }
            if (pausePanel.activeSelf) shown.Add("PAUSED");
        }
        // For example "scene 1: Score 0:0 | ball (0.00, 0.00) | …", the Text objects first, in
        // load order.
        return "scene " + scene + ": " + string.Join(" | ", shown);
    }
}
