/*
 * Shows the hang glider ring count and the out-of-bounds notice, writing the same text into a main
 * and a background text mesh.
 */
using UnityEngine;

public class UIHangGlider : MonoBehaviour {
    public TextMesh score;
    public TextMesh scoreBackground;
    public TextMesh outOfBounds;
    public TextMesh outOfBoundsBackground;

    public void DisplayScore (int collected, int total) {
        // With 2 of 5 rings taken, this reads "Rings: 2/5".
        score.text = "Rings: " + collected + "/" + total;
        scoreBackground.text = "Rings: " + collected + "/" + total;
    }
    public void DisplayOutOfBounds() {
        outOfBounds.text = "Out of Bounds";
        outOfBoundsBackground.text = "Out of Bounds";   
    }
    public void ClearUI() {
        score.text = string.Empty;
        scoreBackground.text = string.Empty;
        outOfBounds.text = string.Empty;
        outOfBoundsBackground.text = string.Empty;
    }    
}
