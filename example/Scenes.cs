// The game's two scenes, built in code from the project's classes, as Unity would load them from
// its scene files. The art is blank: plain empty GameObjects. Prefabs are inactive objects.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// This must run before the first LoadLevel, because Engine.Load looks the scene up by name
    /// here, and an unregistered name throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["MainMenu"] = MainMenu;
        Engine.Scenes["Gameplay"] = Gameplay;
    }

    static void MainMenu()
    {
        new GameObject("MainMenu").AddComponent<MainMenuHandler>();
    }

    // The street is as long as a segment is wide, so the obstacles stand in a row on the player's way.
    static void Gameplay()
    {
        // With these values the tests find ten obstacles at x 5 and z 0 to 9.
        StreetSegmentSetup street = new GameObject("Street").AddComponent<StreetSegmentSetup>();
        street.StreetSegment = Inactive("StreetSegment");
        street.StreetSegment.AddComponent<StreetSegment>();
        street.StreetLength = 10;
        street.SegmentSize = 10;

        GameObject obstacles = new GameObject("Obstacles");
        obstacles.AddComponent<ObstacleControl>();
        obstacles.AddComponent<ObstacleControlSetup>().ObstaclePrefab = ObstaclePrefab();

        GameObject player = new GameObject("Player");
        player.AddComponent<PlayerCondition>().Health = 20;
        InputControl input = player.AddComponent<InputControl>();
        player.AddComponent<PlayerCollision>();
        // The camera is a child, so its position is kept as an offset from the player. It is made
        // at the origin while the player is too, so it moves to (5, 0, -1.5) along with the player
        // below.
        GameObject camera = Child("Camera", player);
        input.CameraAnimator = camera.AddComponent<Animator>();
        camera.AddComponent<PlayerDie>();
        // The first obstacle stands at z 0 and its decision point 0.3 before it, so the player
        // starts 1.2 short of the first choice.
        player.transform.position = new Vector3(5, 0, -1.5f);
        input.MoveSpeed = 2;
        input.FinishPosition = new GameObject("FinishPosition");
        input.FinishPosition.transform.position = new Vector3(5, 0, 2);
        // Both sources sit on the player, and only these fields tell them apart.
        // GetComponent<AudioSource>() on the player would return FailSound, the first added.
        input.FailSound = player.AddComponent<AudioSource>();
        input.SuccessSound = player.AddComponent<AudioSource>();
        input.GirlAnimationSuccess = Inactive("GirlAnimationSuccess");
        input.GirlAnimationAngry = Inactive("GirlAnimationAngry");

        // One inactive template serves both spawners.
        GameObject vehicle = Inactive("Vehicle");
        vehicle.AddComponent<Vehicle>().AudioSource = vehicle.AddComponent<AudioSource>();
        Spawner(true, new Vector3(-5, 0, 4), vehicle);
        Spawner(false, new Vector3(12, 0, -5), vehicle);

        GameObject health = new GameObject("HealthText");
        health.AddComponent<Text>();
        health.AddComponent<DisplayHealth>();
        GameObject arrows = new GameObject("OptionArrows");
        arrows.AddComponent<Image>();
        arrows.AddComponent<ShowOptionArrows>();
    }

    static GameObject ObstaclePrefab()
    {
        GameObject prefab = Inactive("Obstacle");
        Obstacle obstacle = prefab.AddComponent<Obstacle>();
        ObstacleOffset offset = prefab.AddComponent<ObstacleOffset>();
        offset.PartAtDistance = 2;
        offset.PartMultiplier = 0.5f;
        obstacle.Tree1 = Child("Tree1", prefab);
        obstacle.Tree2 = Child("Tree2", prefab);
        obstacle.Sign1 = Child("Sign1", prefab);
        obstacle.Sign2 = Child("Sign2", prefab);
        obstacle.LampPost1 = Child("LampPost1", prefab);
        obstacle.LampPost2 = Child("LampPost2", prefab);
        obstacle.DecisionPosition = Child("DecisionPosition", prefab);
        // The prefab is still at the origin, so this is a local offset of -0.3 on z, which each
        // copy keeps relative to its own obstacle.
        obstacle.DecisionPosition.transform.position = new Vector3(0, 0, -0.3f);
        foreach (GameObject tree in new GameObject[] { obstacle.Tree1, obstacle.Tree2 })
        {
            RandomScale scale = tree.AddComponent<RandomScale>();
            scale.ValueMin = 0.5f;
            scale.ValueMax = 1.5f;
        }
        return prefab;
    }

    static void Spawner(bool moveOnAxisX, Vector3 position, GameObject vehicle)
    {
        TrafficSpawner spawner = new GameObject("TrafficSpawner").AddComponent<TrafficSpawner>();
        spawner.transform.position = position;
        spawner.MoveOnAxisX = moveOnAxisX;
        spawner.VehicleSpeed = 6;
        spawner.SecondsBetweenSpawn = 3;
        spawner.VehicleTravelDistance = 20;
        // VehiclesToSpawn needs no creating here, because AddComponent fills every null public
        // List field.
        spawner.VehiclesToSpawn.Add(vehicle);
    }

    /// <summary>
    /// An inactive object's scripts are never woken, neither here nor when the scene finishes
    /// building. Object.Instantiate makes its copy active and wakes it, so these objects serve as
    /// prefabs.
    /// </summary>
    static GameObject Inactive(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        // The parent setter keeps the world position, so a child made while its parent stands
        // elsewhere gets the offset that keeps it at the origin.
        child.transform.parent = parent.transform;
        return child;
    }
}
