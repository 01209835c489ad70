/*
 * Holds game-wide values in static fields, so they outlive any one instance. Only score has
 * accessors: setScore stores the int as a float, and getScore returns it as a float.
 */
using UnityEngine;



public class GameStateManager : MonoBehaviour
{
    static GameStateManager instance;

    public static int StartingScore = 0;

    public static bool ScoringLockout = true;
    public static int StartingLives = 3;
    private static float lives;
    private static float score;
    private int? highScore = null;
    public static Texture UserTexture;
    public static Texture FriendTexture;
    public static int CelebFriend = -1;
    public static int ToSmash = -1;
    public static bool IsFullscreen = false;

    public bool Immortal = false;

    private static bool immortal = false;

    void Start()
    {
    }

    public static void setScore (int sc){
        score = sc;
    }

    public static float getScore(){
        return score;
    }
}
