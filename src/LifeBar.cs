/*
 * Health bar that follows its target Actor on screen, sits just below it, and fills by the
 * target's life ratio. It destroys itself once target is null. SetAlpha recolours the bar green at
 * the given opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeBar : MonoBehaviour {

	private static readonly Vector3 offset = new Vector3 (0f, 0.6f, 0f);
	private Image img;

	public Actor target{
		get;
		set;
	}
	
	void Awake()
	{
		img = this.GetComponentInChildren<Image> ();
	}

	public void SetAlpha(float alpha)
	{
		img.color = new Color (0f, 1f, 0f, alpha);
	}

	void Update() {
		// off?
		if (target == null) {
			Destroy (this.gameObject);
			return;
		}

		// Subtracting offset puts the bar 0.6 world units below the actor before the point is
		// projected to screen pixels.
		Vector3 v3 = Camera.main.WorldToViewportPoint(target.transform.position - offset);
		v3 = Camera.main.ViewportToScreenPoint(v3);
		
		transform.position = v3;
		
		// scale the fill amount of the bar
		img.fillAmount = target.stats.life.Ratio;
	}
}
