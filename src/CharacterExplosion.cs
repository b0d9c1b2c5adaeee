/*
 * Places the explosion at a given position, clears its velocity and launches it with a random
 * rightward impulse and spin, then hides it once it falls below y -10.
 */
using UnityEngine;

public class CharacterExplosion : MonoBehaviour {

	[SerializeField] Rigidbody2D rb2D;

	public void Show (Vector3 position) {
		transform.position = position;
		rb2D.velocity = Vector2.zero;
		gameObject.SetActive (true);
		rb2D.AddForce (new Vector2(Random.value * 3.0f, 0f), ForceMode2D.Impulse);
		rb2D.AddTorque (30.0f * RandomSign, ForceMode2D.Impulse);
	}

	float RandomSign { get { return Random.value < 0.5f ? 1.0f : -1.0f; } }

	void Update () {
		if (rb2D.position.y < -10.0f) {
			Hide ();
		}
	}

	void Hide () {
		gameObject.SetActive (false);
	}

}
