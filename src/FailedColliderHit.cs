/*
 * Half a second after an object tagged Player enters this trigger, flags game over and shows the
 * game-over screen.
 */
using UnityEngine;

public class FailedColliderHit : MonoBehaviour
{
    void OnEnable()
    {
    }

    void LevelFailed()
    {
        General.instance.gameover = true;
        General.instance.ShowGameOver();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
            Invoke("LevelFailed", 0.5f);
    }
}
