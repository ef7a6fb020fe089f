/*
 * One rotatable puzzle tile. values holds four numbers that shift one place per quarter turn, and
 * Ansvalues keeps the arrangement captured by SaveCorrectRotation. Each turn can come from a tap
 * or from LoadCorrectRotation. It measures gamemanager's sweep value at the tile's cell before and
 * after turning, adds the difference to puzzle.curValue and calls GameWin when curValue equals
 * winValue.
 */
using UnityEngine;
using DG.Tweening;

public class piece : MonoBehaviour
{
    /// <summary>
    /// Must hold exactly four entries: RotateValues writes index 3 and the answer checks compare
    /// indices 0 to 3.
    /// </summary>
    public int[] values;
    public int[] Ansvalues = new int[4];
    /// <summary>
    /// Target angle kept at 0, 90, 180 or 270, independent of the transform, which may still be
    /// mid-tween.
    /// </summary>
    float realRotation = 0;
    public SpriteRenderer sprite;
    public SpriteRenderer bordersprite;

    /// <summary>
    /// Each enable hides the border and fades the tile from clear to 70% opacity over 3 seconds.
    /// </summary>
    void OnEnable()
    {
        bordersprite.enabled = false;
        sprite.color = new Color(1, 1, 1, 0);
        sprite.DOColor(new Color(1, 1, 1, 0.7f), 3f);
    }

    void OnMouseDown()
    {
        if (UIController.isPaused)
            return;
        if (UIController.CurrentGameScreen == UIController.GameScreens.LEVELCOMPLETESCREEN)
            return;
        SoundController.Instance.PlayTapOnShape();
        // Only the change in sweep value at this cell is added, so curValue is updated
        // incrementally.
        int a = -gamemanager.Instance.GetPieceSweepValue((int)transform.localPosition.x, (int)transform.localPosition.y);

        RotatePiece();
        a += gamemanager.Instance.GetPieceSweepValue((int)transform.localPosition.x, (int)transform.localPosition.y);
        gamemanager.Instance.puzzle.curValue += a;
        UIController.Instance.txt_currentLink.text = gamemanager.Instance.puzzle.curValue + "/" + gamemanager.Instance.puzzle.winValue;
        if (gamemanager.Instance.puzzle.curValue == gamemanager.Instance.puzzle.winValue)
        {
            gamemanager.Instance.GameWin();
        }
    }

    /// <summary>
    /// Each call turns a quarter; 270 plus 90 wraps to 0, so the angle never reaches 360.
    /// </summary>
    public void RotatePiece(bool SmoothRotate = true)
    {
        realRotation += 90f;
        if (realRotation == 360f)
            realRotation = 0;

        RotateValues();

        if (SmoothRotate)
        {
            if (transform.localEulerAngles.z != realRotation)
            {
                transform.DORotate(new Vector3(0, 0, realRotation), 0.2f, RotateMode.Fast);
            }
        }
        else
        {
            if (transform.localEulerAngles.z != realRotation)
            {
                transform.localEulerAngles = new Vector3(0, 0, realRotation);
            }
        }
    }

    public void FadeColor(Color targetcolor)
    {
        sprite.DOColor(new Color(1, 1, 1, 0), 2f);
        bordersprite.color = new Color(1, 1, 1, 0);
        bordersprite.enabled = true;
        bordersprite.DOColor(targetcolor, 2f);
    }

    /// <summary>
    /// Shifts left by one with wrap: [1,0,0,1] becomes [0,0,1,1].
    /// </summary>
    void RotateValues()
    {
        int top = values[0];
        for (int i = 0; i < values.Length - 1; i++)
        {
            values[i] = values[i + 1];
        }
        values[3] = top;
    }

    public void SaveCorrectRotation()
    {
        Ansvalues = new int[values.Length];
        System.Array.Copy(values, Ansvalues, values.Length);
    }

    public void LoadCorrectRotation()
    {
        // When values is some rotation of Ansvalues this turns at most three times. It stops early
        // if the level-complete screen is showing, for example after GameWin.
        while (Ansvalues[0] != values[0] || Ansvalues[1] != values[1] || Ansvalues[2] != values[2] || Ansvalues[3] != values[3])
        {
            if (UIController.CurrentGameScreen == UIController.GameScreens.LEVELCOMPLETESCREEN)
                break;
            int a = -gamemanager.Instance.GetPieceSweepValue((int)transform.localPosition.x, (int)transform.localPosition.y);
            RotatePiece();
            a += gamemanager.Instance.GetPieceSweepValue((int)transform.localPosition.x, (int)transform.localPosition.y);

            gamemanager.Instance.puzzle.curValue += a;
            UIController.Instance.txt_currentLink.text = gamemanager.Instance.puzzle.curValue + "/" + gamemanager.Instance.puzzle.winValue;
            // Greys the tile to mark it as turned by this method.
            sprite.DOColor(new Color(0.5f, 0.5f, 0.5f, 0.8f), 0.7f);
            if (gamemanager.Instance.puzzle.curValue == gamemanager.Instance.puzzle.winValue)
            {
                gamemanager.Instance.GameWin();
            }
        }
    }

    public bool isValidShape()
    {
        if (Ansvalues[0] == values[0] && Ansvalues[1] == values[1] && Ansvalues[2] == values[2] && Ansvalues[3] == values[3])
            return true;
        return false;
    }
}
