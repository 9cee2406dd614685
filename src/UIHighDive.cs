/*
 * Shows or clears the high dive out-of-bounds notice, keeping a main and a background text mesh
 * identical.
 */
using UnityEngine;

public class UIHighDive : MonoBehaviour {
    public TextMesh outOfBounds;
    public TextMesh outOfBoundsBackground;

    public void DisplayOutOfBounds() {
        outOfBounds.text = "Out of Bounds";
        outOfBoundsBackground.text = "Out of Bounds";
    }
    public void ClearUI() {
        outOfBounds.text = string.Empty;
        outOfBoundsBackground.text = string.Empty;
    }
}
