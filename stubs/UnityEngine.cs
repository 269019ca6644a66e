// Stand-in for the game's UnityEngine assembly.
namespace UnityEngine;

public struct Rect { }
