/*
 * Builds each scene in code through Play.Load, then steps frames and checks what its components
 * did. The tests cover street segments being laid out and rebuilt, traffic being spawned, moved
 * and removed, random tree scales, and a logged collision. Templates are made inactive, and the
 * counts taken with FindObjectsOfType leave them out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void StreetHasSegmentsOnAllFourSidesAndIsRebuiltWhenItsLengthChanges()
    {
        Play.Load("Street", () =>
        {
            GameObject segment = new GameObject("Segment");
            segment.SetActive(false);
            segment.AddComponent<StreetSegment>();
            StreetSegmentSetup setup = new GameObject("Street").AddComponent<StreetSegmentSetup>();
            setup.StreetSegment = segment;
            setup.StreetLength = 10;
            setup.SegmentSize = 5;
        });
        // Counts of 8 for length 10 and 16 for length 20 work out to two, then four, segments per
        // side of size 5.
        StreetSegment[] segments = Object.FindObjectsOfType<StreetSegment>();
        Vector3[] sides = { new Vector3(6, -0.5f, 0), new Vector3(-0.5f, -0.5f, 5), new Vector3(1, -0.5f, 9.85f), new Vector3(9.5f, -0.5f, 0) };
        Assert.Equal(8, segments.Length);
        foreach (Vector3 side in sides)
            Assert.Contains(segments, s => s.transform.position == side);

        // The length is changed through the singleton, and after one frame none of the old
        // segments may survive the rebuild.
        StreetSegmentSetup.Instance.StreetLength = 20;
        Engine.Frame(0.02f);
        StreetSegment[] rebuilt = Object.FindObjectsOfType<StreetSegment>();
        Assert.Equal(16, rebuilt.Length);
        Assert.Empty(rebuilt.Intersect(segments));
    }

    [Fact]
    public void TrafficSpawnsVehiclesThatDriveTheirDistanceAndAreGone()
    {
        Play.Load("Traffic", () =>
        {
            GameObject car = new GameObject("Car");
            car.SetActive(false);
            car.AddComponent<Vehicle>().AudioSource = car.AddComponent<AudioSource>();
            Spawner(true, 5, new Vector3(3, 0, 4)).VehiclesToSpawn.Add(car);
            Spawner(false, -5, new Vector3(7, 0, 8)).VehiclesToSpawn.Add(car);
            Spawner(false, 5, Vector3.zero);
        });
        // Spawners fire once a second, so three quarter-second frames (0.75 s) must neither spawn
        // nor log. The fourth frame reaches 1 s.
        Assert.Equal("", Play.Log(() => { Engine.Frame(0.25f); Engine.Frame(0.25f); Engine.Frame(0.25f); }));
        Assert.Empty(Object.FindObjectsOfType<Vehicle>());

        // Only the third spawner has no vehicles, so it logs the warning and the other two each
        // spawn one car.
        Assert.Contains("!! no vehicles set!", Play.Log(() => Engine.Frame(0.25f)));
        Vehicle[] vehicles = Object.FindObjectsOfType<Vehicle>();
        Assert.Equal(2, vehicles.Length);
        Vehicle alongX = vehicles.Single(v => v.MoveOnAxisX);
        Vehicle alongZ = vehicles.Single(v => !v.MoveOnAxisX);
        Assert.True(alongX.transform.position == new Vector3(3, 0, 4));
        Assert.True(alongX.transform.eulerAngles == new Vector3(0, -90, 0));
        Assert.True(alongZ.transform.position == new Vector3(7, 0, 8));
        Assert.True(alongZ.transform.eulerAngles == new Vector3(0, 0, 0));

        alongX.AudioSource.Play();
        // At speed 5 for 0.25 s a car moves 1.25, so x goes from 3 to 4.25. At speed -5, z goes
        // from 8 down to 6.75.
        Engine.Frame(0.25f);
        Assert.True(alongX.transform.position == new Vector3(4.25f, 0, 4));
        Assert.True(alongZ.transform.position == new Vector3(7, 0, 6.75f));
        // After 0.5 s both cars have moved 2.5, past their travel distance of 2, so both are gone
        // and the audio has stopped.
        Engine.Frame(0.25f);
        Assert.Empty(Object.FindObjectsOfType<Vehicle>());
        Assert.False(alongX.AudioSource.isPlaying);
    }

    /// <summary>
    /// Every spawner gets a one-second interval and a travel distance of 2, and the timings above
    /// depend on both.
    /// </summary>
    static TrafficSpawner Spawner(bool moveOnAxisX, float speed, Vector3 position)
    {
        TrafficSpawner spawner = new GameObject("Spawner").AddComponent<TrafficSpawner>();
        spawner.transform.position = position;
        spawner.MoveOnAxisX = moveOnAxisX;
        spawner.VehicleSpeed = speed;
        spawner.SecondsBetweenSpawn = 1;
        spawner.VehicleTravelDistance = 2;
        return spawner;
    }

    [Fact]
    public void RandomScaleGrowsEachCopyWithinItsRange()
    {
        GameObject tree = null;
        Play.Load("Trees", () =>
        {
            tree = new GameObject("Tree");
            tree.SetActive(false);
            RandomScale randomScale = tree.AddComponent<RandomScale>();
            randomScale.ValueMin = 1;
            randomScale.ValueMax = 2;
        });
        for (int i = 0; i < 20; i++)
        {
            // Each copy is cloned from the previous copy, so every generation must stay within the
            // bounds, not just the first.
            tree = (GameObject)Object.Instantiate(tree);
            Vector3 scale = tree.transform.localScale;
            Assert.InRange(scale.y, 2, 3);
            Assert.InRange(scale.z, 0.599f, 0.801f);
        }
    }

    [Fact]
    public void PlayerCollisionLogsTheCollision()
    {
        GameObject player = null;
        Play.Load("Collision", () =>
        {
            player = new GameObject("Player");
            player.AddComponent<PlayerCollision>();
        });
        // SendMessage reaches OnCollisionEnter by name, passing it a fresh Collision.
        Assert.Contains("collision!", Play.Log(() => player.SendMessage("OnCollisionEnter", new Collision())));
    }
}
