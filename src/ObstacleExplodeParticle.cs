/*
 * Emits five particles from a screen edge at the given height: the right edge when x is above 0,
 * the left edge for 0 or below.
 */
using UnityEngine;

public class ObstacleExplodeParticle : MonoBehaviour {

	[SerializeField]
	private ParticleSystem psLeft;
	[SerializeField]
	private ParticleSystem psRight;

	public void Emmit(Vector2 position)
	{
		var right = Globals.instance.cameraUtiltity.CamTopRight.x;
		var left = Globals.instance.cameraUtiltity.CamBotLeft.x;

		if(position.x > 0)
		{
			psRight.transform.position = new Vector3(right, position.y, 0);
			psRight.Emit(5);
		}else
		{
			psLeft.transform.position = new Vector3(left, position.y, 0);
			psLeft.Emit(5);
		}
	}
}
