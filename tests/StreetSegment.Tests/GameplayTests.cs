/*
 * Plays the scenes built by Scenes and checks them: where the obstacles stand and which parts they
 * show, walking to each decision point and choosing, both endings, and loading from the menu and
 * restarting with R. Each test begins with Play.Load and then moves time with its own Engine.Frame
 * calls, passing keys only to the frame where a choice is made. State is read through the scripts'
 * Instance members and the UI components on the scene's objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Through the example's own scenes.
public class GameplayTests
{
    [Fact]
    public void TenObstaclesStandAsTheTableSaysShowTheirTypeAndPartAsThePlayerNears()
    {
        Play.Load("Gameplay");
        List<Obstacle> obstacles = ObstacleControl.Instance.Obstacles.ToList();
        // These are exact sequences in obstacle order, so any change to the type or the correct
        // side at an index breaks these two lines first.
        Assert.Equal("LampPost Sign Tree Tree LampPost Tree Tree Tree Tree Tree", string.Join(" ", obstacles.Select(o => o.ObstacleType)));
        Assert.Equal("1 1 2 1 2 2 2 1 2 2", string.Join(" ", obstacles.Select(o => (int)o.CorrectSelection)));
        for (int i = 0; i < 10; i++)
            Assert.True(obstacles[i].transform.position == new Vector3(5, 0, i));

        Play.OneSecond();
        foreach (Obstacle obstacle in obstacles)
        {
            GameObject[] parts = { obstacle.Tree1, obstacle.Tree2, obstacle.LampPost1, obstacle.LampPost2, obstacle.Sign1, obstacle.Sign2 };
            // Parts come in pairs in type order, so a type with value t owns parts 2t and 2t + 1.
            // For example, LampPost (value 1) picks LampPost1 and LampPost2, so this array's order
            // has to match the ObstacleType values.
            Assert.Same(parts[2 * (int)obstacle.ObstacleType], obstacle.Obstacle1);
            Assert.Same(parts[2 * (int)obstacle.ObstacleType + 1], obstacle.Obstacle2);
            Assert.Equal(2, parts.Count(p => p.activeSelf));
            Assert.Same(obstacle.transform, obstacle.Obstacle1.transform.parent);
        }
        ObstacleOffset near = obstacles[0].GetComponent<ObstacleOffset>();
        float distance = Vector3.Distance(PlayerCondition.Instance.transform.position, near.transform.position);
        Assert.True(distance < near.PartAtDistance);
        // After this second the player has stopped at the first decision point, 0.3 before
        // obstacle 0, as the next test checks. The spread is then (2 - 0.3) * 0.5 = 0.85, which
        // puts Obstacle1 at x -0.85 and Obstacle2 at 0.85.
        Assert.Equal(-(near.PartAtDistance - distance) * near.PartMultiplier, near.Obstacle1.transform.position.x, 4);
        Assert.Equal((near.PartAtDistance - distance) * near.PartMultiplier, near.Obstacle2.transform.position.x, 4);
        // The last obstacle is farther than PartAtDistance, so its part stays at x 0.
        Assert.Equal(0, obstacles[9].Obstacle1.transform.position.x);

        // A street of 12 with segments 0.5 wide leaves the list as it was after a frame: the same
        // objects in the same order.
        StreetSegmentSetup.Instance.SegmentSize = 0.5f;
        StreetSegmentSetup.Instance.StreetLength = 12;
        Engine.Frame(Play.Step);
        Assert.Equal(obstacles, ObstacleControl.Instance.Obstacles);
        // Setting segments back to 10 wide rebuilds: ten new obstacles, and the old ones are gone
        // from the scene once the frame's destroys have run.
        StreetSegmentSetup.Instance.SegmentSize = 10;
        Engine.Frame(Play.Step);
        Assert.Equal(10, ObstacleControl.Instance.Obstacles.Count);
        Assert.Empty(ObstacleControl.Instance.Obstacles.Intersect(obstacles));
        Assert.Equal(10, Object.FindObjectsOfType<Obstacle>().Length);
    }

    [Fact]
    public void ThePlayerWalksToEachDecisionPointAndChooses()
    {
        Play.Load("Gameplay");
        InputControl input = InputControl.Instance;
        List<Obstacle> obstacles = ObstacleControl.Instance.Obstacles;
        // Before the player reaches a decision point, neither the arrow key nor direct GoLeft and
        // GoRight calls make a choice.
        Engine.Frame(Play.Step, KeyCode.LeftArrow);
        input.GoLeft();
        input.GoRight();
        Assert.Equal(ObstacleSelection.NotSelected, obstacles[0].Selection);
        Assert.False(ArrowsShown());

        Play.OneSecond();
        Assert.Equal(obstacles[0].DecisionPosition.transform.position.z, input.transform.position.z);
        Assert.True(ArrowsShown());
        // Left on obstacle 0, a LampPost whose correct side is 1, succeeds and keeps health at 20.
        // Right on obstacle 1, a Sign also correct on 1, fails and costs 10.
        Engine.Frame(Play.Step, KeyCode.LeftArrow);
        Assert.Equal((int)PlayerStateInt.LampPost_Success, StateInt());
        Assert.Equal("Health: 20", HealthText());

        Play.OneSecond();
        Assert.Equal((int)PlayerStateInt.Walking, StateInt());
        Assert.Equal(obstacles[1].DecisionPosition.transform.position.z, input.transform.position.z);
        Engine.Frame(Play.Step, KeyCode.RightArrow);
        Assert.Equal((int)PlayerStateInt.Sign_Fail, StateInt());
        Assert.Equal("Health: 10", HealthText());
    }

    [Theory]
    [InlineData(KeyCode.LeftArrow, 20, PlayerStateInt.Game_Success, "Health: 20")]
    [InlineData(KeyCode.RightArrow, 15, PlayerStateInt.Game_Fail, "Health: 0")]
    public void AfterTheLastChoiceThePlayerWalksToTheFinish(KeyCode key, int health, PlayerStateInt ending, string healthText)
    {
        Play.Load("Gameplay");
        InputControl input = InputControl.Instance;
        PlayerCondition.Instance.Health = health;
        bool success = ending == PlayerStateInt.Game_Success;
        // Each round walks one second to the next decision point and presses the key there.
        for (int i = 0; i < 2; i++)
        {
            Play.OneSecond();
            Engine.Frame(Play.Step, key);
        }
        // This waits at most 100 frames, two seconds, for either ending sound to start.
        for (int i = 0; i < 100 && !input.SuccessSound.isPlaying && !input.FailSound.isPlaying; i++)
            Engine.Frame(Play.Step);

        Assert.Equal(input.FinishPosition.transform.position.z, input.transform.position.z);
        Assert.Equal((int)ending, StateInt());
        Assert.Equal(healthText, HealthText());
        Assert.Equal(success, input.SuccessSound.isPlaying);
        Assert.Equal(!success, input.FailSound.isPlaying);
        Assert.Equal(success, input.GirlAnimationSuccess.activeSelf);
        Assert.Equal(!success, input.GirlAnimationAngry.activeSelf);
        Assert.Equal(!success, input.CameraAnimator.GetBool("IsDead"));
    }

    [Fact]
    public void TheMenuLoadsGameplayAndRRestartsIt()
    {
        Play.Load("MainMenu");
        Object.FindObjectOfType<MainMenuHandler>().LoadScene("Gameplay");
        Engine.Frame(Play.Step);
        Assert.Equal("Gameplay", Application.loadedLevelName);

        Play.OneSecond();
        Engine.Frame(Play.Step, KeyCode.RightArrow);
        Assert.Equal(10, PlayerCondition.Instance.Health);
        // The checks right after this one frame show the reload finishes within it. Health and
        // position are back at their starting values, and the old player is gone rather than
        // doubled.
        Engine.Frame(Play.Step, KeyCode.R);
        Assert.Equal(20, PlayerCondition.Instance.Health);
        Assert.Equal(-1.5f, PlayerCondition.Instance.transform.position.z);
        Assert.Single(Object.FindObjectsOfType<PlayerCondition>());
    }

    /// <summary>
    /// These read the same values that Program's screen prints.
    /// </summary>
    static int StateInt()
    {
        return InputControl.Instance.CameraAnimator.GetInteger("StateInt");
    }

    static string HealthText()
    {
        return Object.FindObjectOfType<DisplayHealth>().GetComponent<Text>().text;
    }

    static bool ArrowsShown()
    {
        return Object.FindObjectOfType<ShowOptionArrows>().GetComponent<Image>().enabled;
    }
}
