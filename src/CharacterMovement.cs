using UnityEngine;

/// <summary>
/// The player's run. Once started, the player moves forward along x at its speed while the controls
/// are not locked.
/// </summary>
public class CharacterMovement : MonoBehaviour
{
	public float speed = 20f;
	// SpeedControl adds this every 500 units of x.
	public float speedIncrease = 2f;
	// At most three, as the hearts show.
	public int hitPoints = 3;
	// 0 default, 1 swapped; UIControl.Start reads the stored value.
	public int controlScheme;
	public bool doubleSwing;
	private bool running;
	private bool controlsLocked;

	public void StartGame()
	{
		running = true;
	}

	void Update()
	{
		if (running && !controlsLocked)
		{
			Vector3 position = transform.position;
			position.x += speed * Time.deltaTime;
			transform.position = position;
		}
	}

	public void IncreaseSpeed()
	{
		speed += speedIncrease;
	}

	public void AddHP()
	{
		if (hitPoints < 3)
			hitPoints++;
	}

	public void SwapControls(int scheme)
	{
		controlScheme = scheme;
		PlayerPrefs.SetInt("controls", scheme);
	}

	public void LockControls()
	{
		controlsLocked = true;
	}

	public void UnlockControls()
	{
		controlsLocked = false;
	}

	public void EnableDoubleSwing()
	{
		doubleSwing = true;
	}

	/// <summary>
	/// The active land piece nearest the player's x, or null when there is none.
	/// </summary>
	public GameObject GetCurrentLandPiece()
	{
		GameObject nearest = null;
		foreach (GameObject piece in GameObject.FindGameObjectsWithTag("LandPrefab"))
		{
			if (nearest == null || System.Math.Abs(piece.transform.position.x - transform.position.x) < System.Math.Abs(nearest.transform.position.x - transform.position.x))
				nearest = piece;
		}
		return nearest;
	}
}
