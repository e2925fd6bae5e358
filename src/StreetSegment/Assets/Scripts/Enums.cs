/*
 * Enumerations shared by obstacles, selections and the camera Animator.
 */
using UnityEngine;

public enum ObstacleType
{
    Tree,
    LampPost,
    Sign,
    Bin
}

public enum ObstacleSelection
{
    NotSelected,
    Option_1,
    Option_2
}

public enum PlayerStateInt
{
    PlayingIntro,
    Walking,
    LookingAtOptions,
    WaitingForDecision,
    Die,
    /// <summary>
    /// Obstacle outcomes are numbered in tens per type, success then fail, e.g. LampPost_Success 10
    /// and LampPost_Fail 11, Game_Success 80 and Game_Fail 81. InputControl casts these to int for
    /// StateInt, so changing a value changes what the Animator receives.
    /// </summary>
    LampPost_Success = 10,
    LampPost_Fail,
    Sign_Success = 20,
    Sign_Fail,
    Tree_Success = 30,
    Tree_fail,
    Bin_Success = 40,
    Bin_fail,
    
    Game_Success = 80,
    Game_Fail,
}
