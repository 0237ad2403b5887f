// Stand-in for Unity's standard asset SmoothFollow: Detection2 only looks it up, so it is empty.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }
