/*
 * Walks the player along z to each obstacle's decision point, takes a left or right choice there,
 * and drives the camera animations through the Animator integer StateInt. Each frame Update does
 * one of three things: it heads for FinishPosition once enough choices are made, waits for a
 * choice at a decision point, or keeps walking. Arrow keys and the public GoLeft/GoRight all end
 * in MakeSelection. MakeSelection scores the choice, marks the obstacle, and takes health from
 * PlayerCondition on a wrong pick. The code reads ObstacleControl.Instance and
 * PlayerCondition.Instance, which those components set in their own Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InputControl : MonoBehaviour
{
    public static InputControl Instance;

    public Animator CameraAnimator;

    public GameObject FinishPosition;

    List<Obstacle> Obstacles
    {
        get
        {
            return ObstacleControl.Instance.Obstacles;
        }

    }

    /// <summary>
    /// Returns the first obstacle in list order whose Selection is still NotSelected, or null once
    /// every obstacle has a choice. Setting Selection in MakeSelection is what moves this on to the
    /// next obstacle.
    /// </summary>
    Obstacle NextObstacle
    {
        get
        {
            for (int i = 0; i < Obstacles.Count; i++)
            {
                if (Obstacles[i].Selection == ObstacleSelection.NotSelected)
                    return Obstacles[i];
            }
            return null;
        }
    }

    int ObstaclesComplete;
    bool CompleteAnimPlayed;

    public AudioSource FailSound;
    public AudioSource SuccessSound;

    public GameObject GirlAnimationSuccess;
    public GameObject GirlAnimationAngry;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// False while layer 0 plays one of the four named fail states, so UpdatePlayerMovement pauses
    /// until the fail animation leaves that state.
    /// </summary>
    bool IsWalking
    {
        get
        {
            if (!CameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("LampPost_Fail") &&
                !CameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("Sign_Fail") &&
                !CameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("Bin_Fail") &&
                !CameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("Tree_fail"))
                return true;
            return false;
        }
    }

    /// <summary>
    /// When no obstacle is left, the target is the player's own position, so this is then always
    /// true.
    /// </summary>
    public bool AtDecisionPoint
    {
        get
        {
            if (transform.position.z >= NextObstacleDecisionPosition.z)
                return true;
            return false;
        }
    }

    

    void Start()
    {

    }

    Vector3 NextObstacleDecisionPosition
    {
        get
        {
            Obstacle obstacle = NextObstacle;
            if (obstacle == null)
                return transform.position;

            return obstacle.DecisionPosition.transform.position;
        }
    }

    /// <summary>
    /// Number of choices after which IsFinished holds. With 2, the second MakeSelection call sends
    /// the player to FinishPosition even if more obstacles exist.
    /// </summary>
    int LastObstacle = 2;
    public float MoveSpeed = 1;

    void Update()
    {
        // R reloads the Gameplay scene. It is checked before the finish branch, so it works at any
        // point.
        if (Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel("Gameplay");
        }

        if (IsFinished)
        {
            GoToFinishPosition();
            return;
        }

        if (AtDecisionPoint)
        {
            UpdateMakeDecision();
        }
        else
        {
            UpdatePlayerMovement();
        }
    }

    public bool IsFinished
    {
        get
        {
            if (ObstaclesComplete >= LastObstacle)
                return true;

            return false;
        }
    }

    public void GoLeft()
    {
        if (!AtDecisionPoint) return;
        MakeSelection(ObstacleSelection.Option_1);
    }

    public void GoRight()
    {
        if (!AtDecisionPoint) return;
        MakeSelection(ObstacleSelection.Option_2);
    }

    void UpdateMakeDecision()
    {
        if (NextObstacle == null)
            return;

        if (Input.GetKeyDown(KeyCode.LeftArrow))
            MakeSelection(ObstacleSelection.Option_1);
        else if (Input.GetKeyDown(KeyCode.RightArrow))
            MakeSelection(ObstacleSelection.Option_2);

    }

    void MakeSelection(ObstacleSelection selection)
    {
        if (NextObstacle == null)
            return;
        
        ObstaclesComplete++;
        ObstacleSelection correctSelection = NextObstacle.CorrectSelection;
        Debug.Log(correctSelection.ToString() + "-" + selection.ToString());

        bool correct = false;

        if (selection == correctSelection)
            correct = true;

        // Bin has no case here, so a Bin obstacle leaves StateInt unchanged but still counts as
        // complete and still costs health when wrong.
        switch (NextObstacle.ObstacleType)
        {
            case ObstacleType.LampPost:
                if(correct)
                    CameraAnimator.SetInteger("StateInt", (int)PlayerStateInt.LampPost_Success);
                else
                    CameraAnimator.SetInteger("StateInt", (int)PlayerStateInt.LampPost_Fail);

                break;
            case ObstacleType.Sign:
                if (correct)
                    CameraAnimator.SetInteger("StateInt", (int)PlayerStateInt.Sign_Success);
                else
                    CameraAnimator.SetInteger("StateInt", (int)PlayerStateInt.Sign_Fail);

                break;
            case ObstacleType.Tree:
                if (correct)
                    CameraAnimator.SetInteger("StateInt", (int)PlayerStateInt.Tree_Success);
                else
                    CameraAnimator.SetInteger("StateInt", (int)PlayerStateInt.Tree_fail);
                break;
        }
        // Must stay after the reads above, because from here on NextObstacle returns the following
        // obstacle.
        NextObstacle.Selection = selection;

        // A wrong choice costs 10 and PlayerCondition clamps at 0. For example, 20 health and two
        // wrong picks ends at 0, which gives the Game_Fail ending.
        if (!correct)
            PlayerCondition.Instance.LoseHealth(10);

        StartCoroutine(SetBackToWalk());
    }

    /// <summary>
    /// Holds the success or fail value past the end of this frame plus 0.01 s, then returns
    /// StateInt to Walking.
    /// </summary>
    IEnumerator SetBackToWalk()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.01f);

        CameraAnimator.SetInteger("StateInt", (int)PlayerStateInt.Walking);
    }

    /// <summary>
    /// Moves only along z toward the next decision point, keeping x and y. MoveSpeed is in units
    /// per second.
    /// </summary>
    void UpdatePlayerMovement()
    {
        if (!IsWalking) return;

        float moveDelta = MoveSpeed * Time.deltaTime;
        Vector3 moveVector = NextObstacleDecisionPosition - transform.position;
        moveVector = new Vector3(0, 0, moveVector.z);

        // Snaps to the target when the gap is under one step. For example, MoveSpeed 1 at
        // deltaTime 0.02 gives a 0.02 step, so a 0.015 gap snaps instead of overshooting.
        if (moveVector == Vector3.zero || moveVector.magnitude < moveDelta)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, NextObstacleDecisionPosition.z);
            return;

        }
        moveVector.Normalize();
        moveVector *= moveDelta;
        transform.position += new Vector3(0, 0, moveVector.z);
    }

    void GoToFinishPosition()
    {
        float moveDelta = MoveSpeed * Time.deltaTime;
        Vector3 moveVector = FinishPosition.transform.position - transform.position;
        moveVector = new Vector3(0, 0, moveVector.z);

        // Same snap rule as in UpdatePlayerMovement. Once at the finish this branch is reached
        // every frame, so Finished is called repeatedly.
        if (moveVector == Vector3.zero || moveVector.magnitude < moveDelta)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, FinishPosition.transform.position.z);
            Finished();
            return;
        }
        moveVector.Normalize();
        moveVector *= moveDelta;
        transform.position += new Vector3(0, 0, moveVector.z);
    }

    void Finished()
    {
        // Makes the ending animation, sound and character object trigger only on the first call.
        if (CompleteAnimPlayed)
            return;

        CompleteAnimPlayed = true;

        // Zero health picks the fail ending; any positive health picks success.
        if (PlayerCondition.Instance.Health <= 0)
        {
            CameraAnimator.SetInteger("StateInt", (int)PlayerStateInt.Game_Fail);
            FailSound.Play();
            GirlAnimationAngry.SetActive(true);
        }
        else
        {
            CameraAnimator.SetInteger("StateInt", (int)PlayerStateInt.Game_Success);
            SuccessSound.Play();
            GirlAnimationSuccess.SetActive(true);
        }

        StartCoroutine(SetBackToWalk());
    }
}
