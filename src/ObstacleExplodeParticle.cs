using UnityEngine;

public class ObstacleExplodeParticle : MonoBehaviour {

	[SerializeField]
	private ParticleSystem psLeft;
	[SerializeField]
	private ParticleSystem psRight;

	public void Emmit(Vector2 position)
	{
		var topRight = Globals.instance.cameraUtiltity.CamTopRight.x;
		var topLeft = Globals.instance.cameraUtiltity.CamBotLeft.x;

		// Bursts from the screen edge on the obstacle's side; x of exactly 0 counts as the left
		// side.
		if(position.x > 0)
		{
			psRight.transform.position = new Vector3(topRight, position.y, 0);
			psRight.Emit(5);
		}else
		{
			psLeft.transform.position = new Vector3(topLeft, position.y, 0);
			psLeft.Emit(5);
		}
	}
}
