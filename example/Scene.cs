// Does Unity's part: builds the scene, wires the Inspector's fields and runs a frame of 0.1 s a line.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Scene
{
    GameObject player = new();
    GameObject leftDoor;
    GameObject rightDoor;
    GameObject door;
    GameObject eyes = new();
    List<GameObject> objects = new();

    public Scene()
    {
        // Collider constructors register in the static Physics.colliders, so clearing it first
        // keeps colliders from an earlier Scene, such as one built by another test, out of
        // raycasts and trigger checks.
        Physics.colliders.Clear();
        Time.deltaTime = 0.1f;
        // As a child, the eyes' world position is the player's position plus the player's rotation
        // applied to (0, 1.6, 0), so the eyes follow the player's moves and yaw.
        eyes.transform.parent = player.transform;
        eyes.transform.localPosition = new Vector3(0, 1.6f, 0);
        Camera cam = eyes.AddComponent<Camera>();
        player.AddComponent<CharacterController>();
        player.AddComponent<Movement>();
        Player look = player.AddComponent<Player>();
        look._transform = player.transform;
        look.cameraTransform = eyes.transform;
        look.sensibilidade = 10;
        // The eyes object is not added to objects, so its camera gets no Start or Update messages.
        objects.Add(player);

        leftDoor = Box(-1.5f, 0, new Vector3(0.2f, 2, 1));
        interacao left = leftDoor.AddComponent<interacao>();
        left.porta = leftDoor;
        left.cam = cam;
        rightDoor = Box(4, 0, new Vector3(0.2f, 2, 1));
        interacaoDireita right = rightDoor.AddComponent<interacaoDireita>();
        right.porta = rightDoor;
        right.cam = cam;
        // Box fixes y at 1, so this 2-high trigger spans x -3 to 3, y 0 to 2 and z 2 to 4.
        door = Box(0, 3, new Vector3(6, 2, 2));
        door.GetComponent<Collider>().isTrigger = true;
        door.AddComponent<Door>().animator = door.AddComponent<Animator>();

        // Start is sent only after every field above is set: first to the player, then to the
        // boxes in the order they were made.
        objects.ForEach(o => o.SendMessage("Start"));
    }

    GameObject Box(float x, float z, Vector3 size)
    {
        GameObject box = new();
        box.transform.position = new Vector3(x, 1, z);
        box.AddComponent<Collider>().size = size;
        objects.Add(box);
        return box;
    }

    // The words are in the README.
    public string Frame(string line)
    {
        // Input is static and cleared every frame, so a key counts as pressed or released for one
        // frame only, and an axis the line does not name reads 0.
        Input.axes.Clear();
        Input.pressed.Clear();
        Input.released.Clear();
        // A word of the form name=value sets an axis, with underscores standing for spaces
        // (Mouse_X=9 sets "Mouse X" to 9); any other word is a KeyCode name, read as pressed, or
        // as released when it starts with '-'.
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] axis = word.Split('=');
            if (axis.Length == 2)
            {
                Input.axes[axis[0].Replace('_', ' ')] = float.Parse(axis[1]);
            }
            else
            {
                (word[0] == '-' ? Input.released : Input.pressed).Add(Enum.Parse<KeyCode>(word.TrimStart('-')));
            }
        }
        objects.ForEach(o => o.SendMessage("Update"));
        Vector3 p = player.transform.position;
        return $"position {Round(p.x)} {Round(p.y)} {Round(p.z)} yaw {Angle(player.transform.eulerAngles.y)}"
            + $" pitch {Angle(eyes.transform.localEulerAngles.x)} height {player.GetComponent<CharacterController>().height}"
            + $" cursor {Cursor.lockState} left {Angle(leftDoor.transform.eulerAngles.y)}"
            + $" right {Angle(rightDoor.transform.eulerAngles.y)} open {door.GetComponent<Animator>().GetBool("Open")}";
    }

    /// <summary>
    /// Maps the 0 to 360 range of the stub's euler angles to -180 to 180, so 280 becomes -80.
    /// </summary>
    static double Angle(float degrees) => Round(degrees > 180 ? degrees - 360 : degrees);

    // Adding 0 turns -0 into 0.
    static double Round(double value) => Math.Round(value, 2) + 0;

    public static void Main()
    {
        Scene scene = new();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(scene.Frame(line));
        }
    }
}
