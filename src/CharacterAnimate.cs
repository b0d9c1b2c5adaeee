/*
 * Spins this object around the z axis every frame while holding the view at zero world rotation,
 * and plays or stops the trail particle when the game play manager raises its play and stop
 * events.
 */
using UnityEngine;

public class CharacterAnimate : MonoBehaviour {

	[SerializeField] Transform ring;
	[SerializeField] Transform view;
	[SerializeField] float parentRotateSpeed;
	[SerializeField] float ringRotateSpeed;

	[SerializeField] ParticleSystem trailParticle;

	void Update () {
		transform.Rotate (0f, 0f, parentRotateSpeed * Time.deltaTime);
		// The ring's speed is scaled by a tenth, so a ringRotateSpeed of 100 turns it 10 degrees
		// per second.
		ring.Rotate (0f, 0f, ringRotateSpeed * Time.deltaTime * 0.1f);
		view.transform.eulerAngles = Vector3.zero;
	}

	void SetActiveTrail (bool active) {
		if (active) {
			trailParticle.Play ();
		} else {
			trailParticle.Stop ();
		}
	}

	void Awake () {
		Globals.instance.gamePlayManager.OnGamePlay += OnGamePlay;
		Globals.instance.gamePlayManager.OnGameStop += OnGameStop;
	}

	void OnDestroy () {
		Globals.instance.gamePlayManager.OnGamePlay -= OnGamePlay;
		Globals.instance.gamePlayManager.OnGameStop -= OnGameStop;
	}

	void OnGameStop () {
		SetActiveTrail (false);
	}

	void OnGamePlay () {
		SetActiveTrail (true);
	}

	public void Hide () {
		gameObject.SetActive (false);
	}

	public void Show () {
		gameObject.SetActive (true);
	}

	public Vector3 ViewPosition { get { return view.transform.position; } }
}
