using UnityEngine;

/// <summary>
/// Declares no members of its own, so only the MonoBehaviour base applies.
/// </summary>
public class AudioController : MonoBehaviour {

}
