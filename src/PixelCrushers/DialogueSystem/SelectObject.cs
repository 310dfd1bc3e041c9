/*
 * Delegate types for callbacks that receive the Usable that was selected or deselected.
 */
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    // Delegates:
    public delegate void SelectedUsableObjectDelegate(Usable usable);
    public delegate void DeselectedUsableObjectDelegate(Usable usable);
}
