using UnityEngine;

/// <summary>
/// DisplayOutOfBounds has no body, so only ClearUI changes text.
/// </summary>
public class UIHighDive : MonoBehaviour {
    public TextMesh outOfBounds;
    public TextMesh outOfBoundsBackground;

    public void DisplayOutOfBounds() {
    }
    public void ClearUI() {
        outOfBounds.text = string.Empty;
        outOfBoundsBackground.text = string.Empty;
    }
}
