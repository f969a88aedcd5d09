// Does the host's part that Unity does for the game: lays out the scene in code, as the scene file
// would, with the fields set as the inspector would; then runs frames on the keys typed on standard
// input and prints what the scene holds after each step.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Creates an object, which the GameObject constructor already puts in the scene, and sets its
// world position; a Vector2 comes in with z 0.
GameObject Make(string name, Vector3 position)
{
    var made = new GameObject(name);
    made.transform.position = position;
    return made;
}

GameObject camera = Make("Main Camera", new Vector3(0, 0, -10));
GameObject boat = Make("BoatPrefab", new Vector2(0, 1));
camera.AddComponent<Camera>();
camera.AddComponent<ObjectToFollow>().target = boat;
camera.AddComponent<TriggerCamera>().boat = boat;

BoatEngine boatEngine = boat.AddComponent<BoatEngine>();
boatEngine.boat = boat.AddComponent<Rigidbody2D>();
boatEngine.speed = 1;

GameObject square = Make("Square", new Vector2(20, -1));
square.AddComponent<Pulse>().SquareRb = square.AddComponent<Rigidbody2D>();
square.AddComponent<BoatTrigger>();

GameObject circle = Make("Circle", Vector2.zero);
Rigidbody2D circleRb = circle.AddComponent<Rigidbody2D>();
magnet circleMagnet = circle.AddComponent<magnet>();
circleMagnet.circle = circle;
circleMagnet.circleRb = circleRb;
Epicenters circleEpicenters = circle.AddComponent<Epicenters>();
circleEpicenters.circle = circle;
circleEpicenters.circleRb = circleRb;
// The circle leaves the scene only after its scripts are set, so its own magnet and Epicenters
// never run. In each copy Instantiate makes, circle and circleRb point at that copy's own object
// and body, because they point at the original's here.
Engine.MakePrefab(circle);
Make("Waves", Vector2.zero).AddComponent<ArrayMaker>().prefab = circle;
Make("Epicenters (1)", new Vector2(20, 0));

GameObject machine = Make("Wave machine", Vector2.zero);
var balls = new Dictionary<string, Rigidbody2D>();
// Twenty-one bodies, Ball 1 to Ball 21, stand at x 1 to 21 and y -1. They are keyed ball1 to
// ball21 so they match the wave machines' field names.
for (int i = 1; i <= 21; i++)
    balls["ball" + i] = Make("Ball " + i, new Vector2(i, -1)).AddComponent<Rigidbody2D>();
// Reflection over each machine's public fields sets a field only when its name is one of the ball
// keys; other fields keep their values.
foreach (MonoBehaviour waveMachine in new MonoBehaviour[] { machine.AddComponent<WaveMachineA>(), machine.AddComponent<WaveMachineB>(), machine.AddComponent<WaveMachineC>() })
    foreach (var field in waveMachine.GetType().GetFields().Where(f => balls.ContainsKey(f.Name)))
        field.SetValue(waveMachine, balls[field.Name]);

GameObject continuousArray = Make("Continuous array", Vector2.zero);
continuousArray.AddComponent<ArrayMaker>().prefab = circle;
// The continuous array with its ArrayMaker becomes a prefab too, so that ArrayMaker never runs on
// the prefab itself.
Engine.MakePrefab(continuousArray);
foreach (int x in new[] { 100, 150 })
{
    CreateBallArray spawner = Make("Spawner at " + x, new Vector2(x, 0)).AddComponent<CreateBallArray>();
    spawner.camera = camera;
    spawner.continuousArray = continuousArray;
}

GameObject dot = Make("Dot", Vector2.zero);
dot.AddComponent<Rigidbody2D>();
Engine.MakePrefab(dot);
Make("First array", Vector2.zero).AddComponent<FirstArray>().prefab = dot;

GameObject fish = Make("Fish", new Vector2(0, -5));
SiderScrollerForce fishForce = fish.AddComponent<SiderScrollerForce>();
fishForce.fish = fish.AddComponent<Rigidbody>();
fishForce.speed = 1;

Make("Audio", Vector2.zero).AddComponent<AudioCaller>();
Make("Epi shot", Vector2.zero).AddComponent<EpiShot>();

// A line is a step: the keys it names are held through it, a number is how many frames it runs.
int frame = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
    var keys = new List<KeyCode>();
    int frames = 1;
    string unknown = null;
    // A whole number sets the frame count, and the last one wins. Any defined KeyCode name,
    // matched case-sensitively, is held. So "A S 3" holds A and S for three frames, and an empty
    // line runs one frame with no keys held.
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        if (int.TryParse(word, out int count))
            frames = count;
        else if (Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key))
            keys.Add(key);
        else
            unknown = word;
    // One unknown word drops the whole line, so nothing runs and nothing prints for it.
    if (unknown != null)
    {
        Console.WriteLine($"not a key or a number: {unknown}; line skipped");
        continue;
    }
    // The keys stay the same through a line's frames, so a key is down only in the first of them.
    // A count of zero or less runs nothing but still prints.
    for (int i = 0; i < frames; i++, frame++)
        Engine.RunFrame(keys.ToArray());
    Print();
}

string Number(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);

void Print()
{
    Console.WriteLine($"frame {frame}");
    // Only root objects are listed, grouped by name; children show up only as counts under their
    // root.
    foreach (IGrouping<string, GameObject> named in Engine.roots.GroupBy(g => g.name))
    {
        GameObject first = named.First();
        // A group of several gives its size and highest y, active or not. A single object gives x
        // and y, or "inactive" when its own flag is off.
        string text = named.Count() > 1 ? $"{named.Count()} objects, highest y {Number(named.Max(g => g.transform.position.y))}"
            : first.activeSelf ? $"{Number(first.transform.position.x)}, {Number(first.transform.position.y)}"
            : "inactive";
        // This takes the direct children of every object in the group. A child counts as active
        // only when it and all its parents are.
        List<Transform> children = named.SelectMany(g => Enumerable.Range(0, g.transform.childCount).Select(g.transform.GetChild)).ToList();
        List<Transform> active = children.Where(c => c.gameObject.activeInHierarchy).ToList();
        if (children.Count > 0)
            text += $"; {active.Count} of {children.Count} children active" + (active.Count > 0 ? $", highest y {Number(active.Max(c => c.position.y))}" : "");
        Console.WriteLine($"  {named.Key}: {text}");
    }
}
