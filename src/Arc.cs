using UnityEngine;

/// <summary>
/// A progress marker of a round; Cycle collects them under Znak's parent, arc_1 first.
/// </summary>
public class Arc : MonoBehaviour 
{
}
