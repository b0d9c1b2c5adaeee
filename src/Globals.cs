/*
 * Keeps scene-wide references on a static instance set in Awake, then caps the frame rate at 60
 * and initialises popups, Game Center sign-in, the shop and player data, in that order.
 */
using UnityEngine;
using System.Collections;

public class Globals : MonoBehaviour {

	public static Globals instance;

	public PopupManager popupManager;
	public GamePlayManager gamePlayManager;
	public CharacterExplosion characterExplosion;
	public MainCharacter mainCharacter;
	public FlashScreen flashScreen;
	public Keeper keeper;
	public CameraUtiltity cameraUtiltity;
	public MapManager mapManager;
	public LevelDataResource dataResource;
	public MapStore mapStore;
	public ObstacleExplodeParticle obstacleExplodeParticle;
	public BonusScoreTextPooler bonusScoreTextPooler;
	public GamePlayData gamePlayData;
	public AdNetworksManager adNetworksManager;
	public SocialConfig socialConfig;
	public SkinDataResource skinDataResource;
	public ShopManager shopManager;
	public LeaderboardManager leaderboardManager;
	public PlayerDataResult playerDataResult;

	void Awake () {
		// CharacterAnimate reads Globals.instance in its own Awake, so this assignment must happen
		// first.
		instance = this;
		Init ();
	}

	void Init () {
		Application.targetFrameRate = 60;
		popupManager.Init ();
		leaderboardManager.AuthenticateToGameCenter ();
		shopManager.Init ();
		playerDataResult.Init ();
	}

	public void Invoke (CallBack callBack, float time) {
		StartCoroutine (IEInvoke (callBack, time));
	}

	/// <summary>
	/// The callback waits on this object's coroutine, so disabling or destroying it before the time
	/// ends drops the call.
	/// </summary>
	IEnumerator IEInvoke (CallBack callBack, float time) {
		yield return new WaitForSeconds (time);
		callBack.Invoke ();
	}

}
