using UnityEngine;

/// <summary>
/// The game's settings: the page that rating and sharing point at, and the colour pairs a level picks from.
/// </summary>
public class GameConfig : MonoBehaviour
{
    public static GameConfig Instance;
    public static string RateLink = "http://share.example/puzzle";

    [System.Serializable]
    public class GameColour
    {
        public Color BgColor;
        public Color ShapeColor;

        public GameColour(Color bg, Color shape)
        {
            this.BgColor = bg;
            this.ShapeColor = shape;
        }
    }

    public GameColour[] gamecolours =
    {
        new GameColour(new Color(0.11f, 0.15f, 0.25f, 1), new Color(0.98f, 0.77f, 0.26f, 1)),
        new GameColour(new Color(0.2f, 0.09f, 0.22f, 1), new Color(0.44f, 0.87f, 0.78f, 1)),
        new GameColour(new Color(0.07f, 0.2f, 0.15f, 1), new Color(0.96f, 0.5f, 0.42f, 1)),
        new GameColour(new Color(0.16f, 0.16f, 0.16f, 1), new Color(0.55f, 0.73f, 0.98f, 1)),
    };

    void Awake()
    {
        Instance = this;
    }
}
