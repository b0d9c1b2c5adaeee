/*
 * A trigger reported by the character's collider calls Explode, which hides the sprite, plays the
 * explosion at its view position, flashes the screen and ends the game. A game reset shows the
 * character again.
 */
using UnityEngine;

public class MainCharacter : MonoBehaviour
{
    public CharacterAnimate m_animate;
    public CharacterCollider m_collider;

    void Awake()
    {
        Globals.instance.gamePlayManager.OnGameReset += OnGameReset;
        m_collider.SetCallBackTrigger(Explode);
    }

    private void OnDestroy()
    {
        Globals.instance.gamePlayManager.OnGameReset -= OnGameReset;
    }

    public void Explode()
    {
        m_animate.Hide();
        Globals.instance.characterExplosion.Show(m_animate.ViewPosition);
        Globals.instance.flashScreen.Flash();
        Globals.instance.gamePlayData.GameOver();
    }

    void OnGameReset()
    {
        Reveval();
    }

    public void Reveval()
    {
        m_animate.Show();
    }
}
