/*
 * Destroys its own GameObject the first time gamemanager.OnLevelCompleted fires, unsubscribing
 * first; the second removal in OnDestroy then has nothing to remove.
 */
using DG.Tweening;
using UnityEngine;

public class RemoveHelpBox : MonoBehaviour
{
    void Start()
    {
        gamemanager.OnLevelCompleted += LevelCompleted;
    }

    void OnDestroy()
    {
        gamemanager.OnLevelCompleted -= LevelCompleted;
    }

    private void LevelCompleted()
    {
        gamemanager.OnLevelCompleted -= LevelCompleted;
        if (gameObject)
        {
            Destroy(gameObject);
        }
    }
}
