using System.Linq;
using UnityEngine;

/// <summary>
/// Lays out a level's grid of tiles, counts the links that meet and ends the level when every link meets another.
/// </summary>
public class gamemanager : MonoBehaviour
{
    public static gamemanager Instance;
    public static event System.Action OnLevelCompleted;

    [System.Serializable]
    public class Puzzle
    {
        public int width;
        public int height;
        // The number of links, and how many of them meet now.
        public int winValue;
        public int curValue;
        public piece[,] pieces;
    }

    public Puzzle puzzle;
    // One prefab a shape, each piece's values in its own orientation; the one with no link is the blank tile.
    public GameObject[] piecePrefabs;

    void Awake()
    {
        Instance = this;
    }

    public void GeneratePuzzle(int width, int height, int seed)
    {
        Random.InitState(seed);
        puzzle.width = width;
        puzzle.height = height;
        puzzle.winValue = 0;
        puzzle.pieces = new piece[width, height];
        // Each cell's four sides, in the order up, right, down, left; 1 where it links to its neighbour.
        int[,,] links = new int[width, height, 4];
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                if (y < height - 1 && Random.Range(0, 2) == 1)
                {
                    links[x, y, 0] = links[x, y + 1, 2] = 1;
                    puzzle.winValue++;
                }
                if (x < width - 1 && Random.Range(0, 2) == 1)
                {
                    links[x, y, 1] = links[x + 1, y, 3] = 1;
                    puzzle.winValue++;
                }
            }
        }
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                int[] cell = Enumerable.Range(0, 4).Select(side => links[x, y, side]).ToArray();
                GameObject prefab = piecePrefabs.First(p => Enumerable.Range(0, 4).Any(turn => Enumerable.Range(0, 4).All(side => p.GetComponent<piece>().values[(side + turn) % 4] == cell[side])));
                piece tile = Instantiate(prefab, transform).GetComponent<piece>();
                tile.transform.localPosition = new Vector3(x, y, 0);
                while (!tile.values.SequenceEqual(cell))
                {
                    tile.RotatePiece(false);
                }
                tile.SaveCorrectRotation();
                for (int turns = Random.Range(0, 4); turns > 0; turns--)
                {
                    tile.RotatePiece(false);
                }
                puzzle.pieces[x, y] = tile;
            }
        }
        // Each link that meets is counted by both of its tiles.
        puzzle.curValue = 0;
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                puzzle.curValue += GetPieceSweepValue(x, y);
            }
        }
        puzzle.curValue /= 2;
    }

    /// <summary>
    /// How many of the tile's sides hold a link that meets a link on its neighbour; sides at the grid's edge meet
    /// nothing.
    /// </summary>
    public int GetPieceSweepValue(int x, int y)
    {
        int[] values = puzzle.pieces[x, y].values;
        int sweep = 0;
        if (values[0] == 1 && y < puzzle.height - 1 && puzzle.pieces[x, y + 1].values[2] == 1)
            sweep++;
        if (values[1] == 1 && x < puzzle.width - 1 && puzzle.pieces[x + 1, y].values[3] == 1)
            sweep++;
        if (values[2] == 1 && y > 0 && puzzle.pieces[x, y - 1].values[0] == 1)
            sweep++;
        if (values[3] == 1 && x > 0 && puzzle.pieces[x - 1, y].values[1] == 1)
            sweep++;
        return sweep;
    }

    public void GameWin()
    {
        if (OnLevelCompleted != null)
            OnLevelCompleted();
        foreach (piece tile in puzzle.pieces)
        {
            tile.FadeColor(GameConfig.Instance.gamecolours[UIController.colorid].ShapeColor);
        }
        // Solving the last unlocked level opens the next one.
        if (LevelManager.CurrentLevel == LevelManager.LastUnlockedLevel)
            LevelManager.LastUnlockedLevel = LevelManager.CurrentLevel + 1;
        UIController.Instance.ShowLevelCompeltescreen();
    }

    /// <summary>
    /// Spends 10 coins to turn one wrong tile to its answer.
    /// </summary>
    public void ShowHint()
    {
        piece wrongTile = puzzle.pieces.Cast<piece>().FirstOrDefault(tile => !tile.isValidShape());
        if (wrongTile == null)
            return;
        LevelManager.TotalCoins -= 10;
        wrongTile.LoadCorrectRotation();
    }

    public void ResetPuzzle()
    {
        if (puzzle.pieces == null)
            return;
        foreach (piece tile in puzzle.pieces)
        {
            Destroy(tile.gameObject);
        }
        puzzle.pieces = null;
    }
}
