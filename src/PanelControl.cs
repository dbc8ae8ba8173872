using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The end-of-run panel: the run's score, with the new-high-score line when it beat the stored one.
/// </summary>
public class PanelControl : MonoBehaviour
{
	public Text scoreText;
	public Text newHighScoreText;
	private UIControl uiControl;

	void Awake()
	{
		uiControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<UIControl>();
	}

	public void NewHighScore()
	{
		scoreText.text = " " + uiControl.GetScore().ToString("N0");
		newHighScoreText.enabled = true;
	}

	public void SameHighScore(float score)
	{
		scoreText.text = " " + score.ToString("N0");
		newHighScoreText.enabled = false;
	}
}
