/*
 * Floating text that appears at a world point, drifts up toward a fixed offset above it and hides
 * itself after delayTime. Awake disables both the Text and this component, so nothing shows or
 * updates until TurnOn. TurnOn sets the text and start point, enables everything and starts the
 * timer. Update then eases the position, projects it to screen pixels each frame, and calls Sleep
 * once the timer reports delayTime has elapsed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombatLabel : MonoBehaviour {

	public Text label {
		get;
		set;
	}

	static float speed = 1.4f;
	private static readonly Vector3 offset = new Vector3 (0f, 2f, 0f);
	public float delayTime;
	Vector3 startPosition;
	Vector3 currentPosition;

	private Timer timer = new Timer();

	private Camera uiCam = null;

	void Awake()
	{
		label = GetComponent<Text> ();
		label.enabled = false;

		this.enabled = false;
	}
	
	public void TurnOn(string text, Vector2 position)
	{
		label.text = text;

		startPosition = position;
		currentPosition = position;
		this.enabled = true;

		this.gameObject.SetActive (true);
		timer.Start();
	}

	void Sleep()
	{
		//this guy will just shut off
		timer.TurnOff ();

		this.gameObject.SetActive(false);
		label.enabled = false;
		this.enabled = false;
	}

	void Update()
	{
		label.enabled = true;
		//time to shut off
		if (timer.IsDone(delayTime)) {
			Sleep();
		}

		// Lerp moves a fraction speed*deltaTime of the remaining distance each frame, so the label
		// slows as it nears the target (about 0.023 per frame at 60 fps); Vector2.Lerp drops z,
		// leaving it at 0.
		currentPosition = Vector2.Lerp (currentPosition, startPosition + offset, speed * Time.deltaTime);
		
		Vector3 v3 = Camera.main.WorldToViewportPoint(currentPosition);
		v3 = Camera.main.ViewportToScreenPoint(v3);
		

		label.rectTransform.position = v3;

	}
}
