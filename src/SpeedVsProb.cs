/*
 * Pairs a run speed with an obstacle's appearance probability at that speed.
 */
using UnityEngine;

public class SpeedVsProb : MonoBehaviour
{
    public float speed;
    public float probabilityOfAppeareance;
}
