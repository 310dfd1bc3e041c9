// Stand-in for the Dialogue System's Usable component: it has no members. It is not the Dialogue System.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class Usable : MonoBehaviour { }
}
