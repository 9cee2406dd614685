/*
 * Writes cannon event results to paired text meshes, putting the same content in a main text and a
 * background text. HideResults blanks the distance and miss texts but leaves the total score.
 */
using UnityEngine;

public class UICannon : MonoBehaviour
{
	public TextMesh uiDistance;
	public TextMesh uiDistanceBackground;
	public TextMesh uiMissed;
	public TextMesh uiMissedBackground;
    public TextMesh uiScore;
    public TextMesh uiScoreBackground;

	void Start ()
	{	
	}

	void Update ()
	{	
	}
	
	public void DisplayDistance (float dist, int points) {
		// F1 rounds the distance to one decimal, so 12.34 reads "12.3m", and the points follow on
		// a second line.
		uiDistance.text = "Distance: " + dist.ToString("F1") + "m\nPoints this round: " + points;
		uiDistanceBackground.text = "Distance: " + dist.ToString("F1") + "m\nPoints this round: " + points;
	}
    public void UpdateScore (float score) {
        uiScore.text = "Total Score: " + score + " points";
        uiScoreBackground.text = "Total Score: " + score + " points";
    }
	public void DisplayMiss() {
		uiMissed.text = "You missed the target";
		uiMissedBackground.text = "You missed the target";
	}
	public void HideResults() {

		uiDistance.text = string.Empty;
		uiDistanceBackground.text = string.Empty;
		uiMissed.text = string.Empty;
		uiMissedBackground.text = string.Empty;
	}
}
