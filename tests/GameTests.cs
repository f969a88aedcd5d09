/*
 * Each test builds a tiny scene, runs frames with chosen keys held, and compares velocities,
 * positions and active flags with numbers worked from the 0.02 s physics step. The engine's scene,
 * held keys and frame time are static, so each test starts from a cleared engine. Prefab objects
 * leave the scene at once so only their copies act. Several tests halve the frame time to show
 * that pushes follow physics steps, not frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is one for the whole process, as in Unity, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test lays out its few objects as a scene file would and runs frames through the engine's
/// loop, then checks what the scripts computed.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this clears the scene, the keys, the frame time
    /// and any leftover part of a step before every test.
    /// </summary>
    public GameTests() => Engine.Clear();

    private static GameObject Make(string name, float x = 0, float y = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector2(x, y);
        return made;
    }

    private static GameObject Prefab(string name)
    {
        GameObject prefab = Make(name);
        Engine.MakePrefab(prefab);
        return prefab;
    }

    /// <summary>
    /// The same keys are held in every frame, so each key goes down only in the first frame of the
    /// run.
    /// </summary>
    private static void Run(int frames, params KeyCode[] held)
    {
        for (int i = 0; i < frames; i++)
            Engine.RunFrame(held);
    }

    [Fact]
    public void ArrayMakerRowsCopiesUnderItselfFromItsOwnX()
    {
        GameObject maker = Make("Waves", 3, 2);
        ArrayMaker arrayMaker = maker.AddComponent<ArrayMaker>();
        arrayMaker.prefab = Prefab("Circle");
        arrayMaker.numberOfObjects = 3;
        Run(1);
        Assert.Equal(3, ArrayMaker.arrayDots.Length);
        for (int i = 0; i < 3; i++)
        {
            Transform dot = ArrayMaker.arrayDots[i].transform;
            // Copies start at the maker's x and step 0.1 to the right at y 0, whatever the maker's
            // y. So the third one sits at (3.2, 0).
            Assert.Equal((3 + i * 0.1f, 0f), (dot.position.x, dot.position.y));
            Assert.Same(dot, maker.transform.GetChild(i));
            Assert.Equal("Circle(Clone)", dot.gameObject.name);
        }
    }

    [Fact]
    public void FirstArrayRowsUnparentedCopiesFromWorldZero()
    {
        FirstArray firstArray = Make("First array", 3, 2).AddComponent<FirstArray>();
        firstArray.prefab = Prefab("Dot");
        firstArray.numberOfObjects = 3;
        Run(1);
        Assert.Equal(3, FirstArray.arrayDots.Length);
        for (int i = 0; i < 3; i++)
        {
            Transform dot = FirstArray.arrayDots[i].transform;
            // Unlike ArrayMaker's copies, these start at world x 0 although their maker stands at
            // 3, and they have no parent.
            Assert.Equal((i * 0.1f, 0f), (dot.position.x, dot.position.y));
            Assert.Null(dot.parent);
        }
    }

    [Fact]
    public void MagnetPullsABallBackAndItsSpeedLiftsTheLeftNeighbour()
    {
        GameObject circle = Prefab("Circle");
        magnet circleMagnet = circle.AddComponent<magnet>();
        circleMagnet.circle = circle;
        circleMagnet.circleRb = circle.AddComponent<Rigidbody2D>();
        ArrayMaker arrayMaker = Make("Waves").AddComponent<ArrayMaker>();
        arrayMaker.prefab = circle;
        arrayMaker.numberOfObjects = 3;
        // Two frames are needed: the copies are made in the first frame and, being made during it,
        // start only in the second.
        Run(2);
        Rigidbody2D left = ArrayMaker.arrayDots[0].GetComponent<Rigidbody2D>();
        Rigidbody2D ball = ArrayMaker.arrayDots[1].GetComponent<Rigidbody2D>();

        // Raised one unit, the ball is pulled down by 1.5 times its offset. One step gives a
        // velocity of -0.03, and the left neighbour reacts only one frame later.
        ball.transform.position += new Vector3(0, 1, 0);
        Run(1);
        Assert.Equal(-1.5f * Engine.fixedDeltaTime, ball.velocity.y, 5);
        Assert.Equal(0f, left.velocity.y);
        Run(1);
        Assert.True(left.velocity.y > 0);

        // Beyond 2.5 units the ball is stopped and pulled back by 5 times its offset.
        ball.transform.position = new Vector3(0.1f, 3, 0);
        ball.velocity = new Vector2(1, 7);
        Run(1);
        // The x velocity of 1 is wiped and only the pull is left: -5 × 3 × 0.02 = -0.3.
        Assert.Equal(0f, ball.velocity.x);
        Assert.Equal(-15 * Engine.fixedDeltaTime, ball.velocity.y, 3);

        // Two frames of half a physics step pull as hard as one frame of a whole step.
        Engine.frameTime = Engine.fixedDeltaTime / 2;
        ball.transform.position = new Vector3(0.1f, 3, 0);
        // The first half frame leaves 0.01 s unstepped and runs no step; the second brings that to
        // 0.02 and runs exactly one.
        Run(2);
        Assert.Equal(-15 * Engine.fixedDeltaTime, ball.velocity.y, 3);
    }

    /// <summary>
    /// Presses the first two keys of a wave machine: each pushes its ball up by waveStrength, until the
    /// first ball stands above height and stops the key of the second.
    /// </summary>
    private static void CheckWaveMachine<T>(KeyCode first, KeyCode second, float waveStrength, float height) where T : MonoBehaviour, new()
    {
        T machine = Make("Wave machine").AddComponent<T>();
        // Every Rigidbody2D field of the machine gets a new body on an object named after the
        // field. The first two are the balls the two keys push.
        var fields = typeof(T).GetFields().Where(f => f.FieldType == typeof(Rigidbody2D)).ToList();
        foreach (var field in fields)
            field.SetValue(machine, Make(field.Name).AddComponent<Rigidbody2D>());
        Rigidbody2D ball = (Rigidbody2D)fields[0].GetValue(machine), next = (Rigidbody2D)fields[1].GetValue(machine);

        // One step at waveStrength gives waveStrength × 0.02, for example 160 × 0.02 = 3.2.
        Run(1, first, second);
        Assert.Equal(waveStrength * Engine.fixedDeltaTime, ball.velocity.y, 4);
        Assert.Equal(waveStrength * Engine.fixedDeltaTime, next.velocity.y, 4);

        ball.transform.position = new Vector2(0, height + 0.1f);
        // A frame with no keys lets both go, so the next frame counts them as pressed again. The
        // raised ball then gets a second push while the next ball keeps only one.
        Run(1);
        Run(1, first, second);
        Assert.Equal(2 * waveStrength * Engine.fixedDeltaTime, ball.velocity.y, 4);
        Assert.Equal(waveStrength * Engine.fixedDeltaTime, next.velocity.y, 4);
    }

    [Fact]
    public void WaveMachineAKeysPushBallsUpUnlessAnEarlierBallIsHigh() => CheckWaveMachine<WaveMachineA>(KeyCode.A, KeyCode.S, 160, 1);

    [Fact]
    public void WaveMachineBKeysPushBallsUpUnlessAnEarlierBallIsHigh() => CheckWaveMachine<WaveMachineB>(KeyCode.Period, KeyCode.Comma, 160, 1);

    [Fact]
    public void WaveMachineCKeysPushBallsUpUnlessAnEarlierBallIsHigh() => CheckWaveMachine<WaveMachineC>(KeyCode.Semicolon, KeyCode.Slash, 400, 3);

    private static Rigidbody2D EpicenterCircle(float x)
    {
        GameObject circle = Make("Circle", x);
        Epicenters epicenters = circle.AddComponent<Epicenters>();
        epicenters.circle = circle;
        return epicenters.circleRb = circle.AddComponent<Rigidbody2D>();
    }

    [Fact]
    public void EpicentersPushesNearCirclesUpAndFarOnesDownOnA()
    {
        // The marker keeps the example scene's name. The circles sit 0.5 and 3.14 units to its
        // right.
        Make("Epicenters (1)", 20);
        Rigidbody2D near = EpicenterCircle(20.5f), far = EpicenterCircle(23.14f);
        Run(1, KeyCode.A);
        Assert.Equal(5 * Mathf.Sin(0.5f + 1.57f) * Engine.fixedDeltaTime, near.velocity.y, 4);
        // For the far circle the angle is 3.14 + 1.57 = 4.71, whose sine is below zero, so that
        // circle is pushed down.
        Assert.True(far.velocity.y < 0);
    }

    [Fact]
    public void PulsePushesTheSquareUpOncePerKeyPress()
    {
        GameObject square = Make("Square");
        Pulse pulse = square.AddComponent<Pulse>();
        pulse.SquareRb = square.AddComponent<Rigidbody2D>();
        Run(2, KeyCode.Z);
        // Z is down only in the first of the two frames, so there is one push: 500 × 0.02 = 10.
        Assert.Equal(500 * Engine.fixedDeltaTime, pulse.SquareRb.velocity.y, 4);
    }

    [Fact]
    public void BoatTriggerHidesTheBoatUntilItRisesAboveNineteen()
    {
        GameObject boat = Make("BoatPrefab");
        GameObject trigger = Make("Square", 20, 18);
        trigger.AddComponent<BoatTrigger>();
        Run(1);
        Assert.False(boat.activeSelf);

        trigger.transform.position = new Vector2(20, 19.5f);
        Run(1);
        // At y 19.5 the boat shows again, and by the end of that frame the trigger is gone from
        // the scene's roots.
        Assert.True(boat.activeSelf);
        Assert.DoesNotContain(trigger, Engine.roots);
    }

    [Fact]
    public void BoatEngineDrivesTheBoatEveryPhysicsStep()
    {
        GameObject boat = Make("BoatPrefab");
        BoatEngine boatEngine = boat.AddComponent<BoatEngine>();
        boatEngine.boat = boat.AddComponent<Rigidbody2D>();
        boatEngine.speed = 2;
        Run(2);
        // At speed 2, two steps give x = 2 × 2 × 5 × 0.02 = 0.4 and y = 2 × 2 × 4 × 0.02 = 0.32.
        Assert.Equal(2 * 2 * 5 * Engine.fixedDeltaTime, boatEngine.boat.velocity.x, 4);
        Assert.Equal(2 * 2 * 4 * Engine.fixedDeltaTime, boatEngine.boat.velocity.y, 4);

        // The push is per physics step, however many frames it takes.
        Engine.frameTime = Engine.fixedDeltaTime / 2;
        Run(4);
        // Four half frames add two more steps, so x doubles to 0.8.
        Assert.Equal(4 * 2 * 5 * Engine.fixedDeltaTime, boatEngine.boat.velocity.x, 4);
    }

    [Fact]
    public void CameraFollowsTheBoatOnceItPassesFifty()
    {
        GameObject boat = Make("BoatPrefab", 40, 1);
        GameObject camera = Make("Main Camera", 0, 2);
        camera.AddComponent<Camera>();
        camera.AddComponent<ObjectToFollow>().target = boat;
        camera.AddComponent<TriggerCamera>().boat = boat;
        Run(2);
        Assert.Equal(0f, camera.transform.position.x);

        boat.transform.position = new Vector2(60, 1);
        Run(2);
        // With the boat at 60, the camera takes the boat's x and keeps its own y of 2.
        Assert.Equal((60f, 2f), (camera.transform.position.x, camera.transform.position.y));
    }

    [Fact]
    public void CreateBallArraySpawnsItsRowOnceAndShowsItOnlyNearTheCamera()
    {
        GameObject camera = Make("Main Camera");
        GameObject spawner = Make("Spawner", 100, 5);
        CreateBallArray createBallArray = spawner.AddComponent<CreateBallArray>();
        createBallArray.camera = camera;
        createBallArray.continuousArray = Prefab("Continuous array");
        Run(1);
        Assert.Equal(0, spawner.transform.childCount);

        camera.transform.position = new Vector2(50, 0);
        Run(2);
        Transform row = spawner.transform.GetChild(0);
        // With the camera 50 units away, one row appears at the spawner's x, at y 0 rather than
        // the spawner's 5.
        Assert.Equal((1, 100f, 0f), (spawner.transform.childCount, row.position.x, row.position.y));
        Assert.True(row.gameObject.activeSelf);

        camera.transform.position = new Vector2(40, 0);
        Run(1);
        Assert.False(row.gameObject.activeSelf);
        camera.transform.position = new Vector2(50, 0);
        Run(1);
        Assert.True(row.gameObject.activeSelf);
        // At 60 units away the row is hidden, and back at 50 the same row shows again; no second
        // row is made.
        Assert.Equal(1, spawner.transform.childCount);
    }

    [Fact]
    public void SiderScrollerForcePushesTheFishAlongItsRight()
    {
        GameObject fish = Make("Fish");
        SiderScrollerForce force = fish.AddComponent<SiderScrollerForce>();
        force.fish = fish.AddComponent<Rigidbody>();
        force.speed = 3;
        Run(2);
        // For this 3D body, two steps of force 3 give an x velocity of 0.12 and none in y.
        Assert.Equal((2 * 3 * Engine.fixedDeltaTime, 0f), (force.fish.velocity.x, force.fish.velocity.y));

        Engine.frameTime = Engine.fixedDeltaTime / 2;
        Run(4);
        // Four half frames add two steps, four in all, so x reaches 0.24.
        Assert.Equal(4 * 3 * Engine.fixedDeltaTime, force.fish.velocity.x, 4);
    }
}
