/*
 * Keeps player progress and level layout. Three static properties keep the last unlocked level,
 * the current level and the coin total in PlayerPrefs. Each get reads the stored value, and writes
 * a default if the key is missing. An editor context-menu command builds the serialized leveldata
 * table. UpdateLevelInfo searches that table to turn a level number into a grid width, height and
 * seed in the shared levelinfo, so the table must already be filled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;
    private static int _LastUnlockedLevel;
    /// <summary>
    /// Each get reads PlayerPrefs again, so the static field is only a cached copy; a missing key
    /// is created as 0.
    /// </summary>
    public static int LastUnlockedLevel
    {
        get
        {
            if (PlayerPrefs.HasKey("LastUnlockedLevel"))
            {
                _LastUnlockedLevel = PlayerPrefs.GetInt("LastUnlockedLevel");
                return _LastUnlockedLevel;
            }
            else
            {
                PlayerPrefs.SetInt("LastUnlockedLevel", 0);
                _LastUnlockedLevel = 0;
                return _LastUnlockedLevel;
            }
        }
        set
        {
            _LastUnlockedLevel = value;
            PlayerPrefs.SetInt("LastUnlockedLevel", value);
            Debug.Log("Last Unlocked Level= " + value);
        }

    }

    private static int _CurrentLevel;
    public static int CurrentLevel
    {
        get
        {
            if (PlayerPrefs.HasKey("CurrentLevel"))
            {
                _CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
                return _CurrentLevel;
            }
            else
            {
                PlayerPrefs.SetInt("CurrentLevel", 0);
                _CurrentLevel = 0;
                return _CurrentLevel;
            }
        }
        set
        {
            _CurrentLevel = value;
            PlayerPrefs.SetInt("CurrentLevel", value);
        }

    }


    private static int _TotalCoins;
    /// <summary>
    /// A first-time player starts with 200 coins. Every set also rewrites each text in
    /// UIController.Instance.txt_TotalCoins, so that controller must exist first.
    /// </summary>
    public static int TotalCoins
    {
        get
        {
            if (PlayerPrefs.HasKey("TotalCoins"))
            {
                _TotalCoins = PlayerPrefs.GetInt("TotalCoins");
                return _TotalCoins;
            }
            else
            {
                PlayerPrefs.SetInt("TotalCoins", 200);
                _TotalCoins = 200;
                return _TotalCoins;
            }
        }
        set
        {
            _TotalCoins = value;
            PlayerPrefs.SetInt("TotalCoins", value);
            foreach (Text item in UIController.Instance.txt_TotalCoins)
            {
                item.text = _TotalCoins + string.Empty;
            }
        }

    }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// One grid size and the block of consecutive level numbers it serves; LevelCount equals width
    /// times height and is also the block's length.
    /// </summary>
    [Serializable]
    public class LevelData
    {
        public int width;
        public int height;
        public int LevelCount;

        public int startlevel;
        public int Endlevel;

        public LevelData(int w, int h, int lcount)
        {
            this.width = w;
            this.height = h;
            this.LevelCount = lcount;
        }
    }

    public List<LevelData> leveldata;

    /// <summary>
    /// Builds 30 sizes: widths 3 to 6, each with heights from the width up to 11 (9+8+7+6). Sorting
    /// by cell count and chaining ranges gives 3x3 levels 1-9, 3x4 levels 10-21, and so on up to
    /// 6x11 at 950-1015.
    /// </summary>
    [ContextMenu("GenerateLevelsGrieds")]
    void GenerateStaticLevelData()
    {
        int minVal = 3;
        int maxVal = 6;
        int maxGrid = 11;

        leveldata.Clear();
        for (int i = minVal; i <= maxVal; i++)
        {
            for (int j = i; j <= maxGrid; j++)
            {
                int cellCount = i * j;
                leveldata.Add(new LevelData(i, j, cellCount));
            }
        }
        leveldata = leveldata.OrderBy(x => x.LevelCount).ToList();

        for (int i = 0; i < leveldata.Count; i++)
        {
            if (i == 0)
            {
                leveldata[i].startlevel = 1;
                leveldata[i].Endlevel = leveldata[i].LevelCount;
            }
            else
            {
                leveldata[i].startlevel = (leveldata[i - 1].Endlevel) + 1;
                leveldata[i].Endlevel = (leveldata[i - 1].Endlevel) + leveldata[i].LevelCount;
            }
        }
    }

    [Serializable]
    public class LevelInfo
    {
        public int width;
        public int height;
        public int seedvalue;
    }
    public static LevelInfo levelinfo = new LevelInfo();

    /// <summary>
    /// Finds the entry whose range holds LevelNo and uses the offset into it as the seed; level 12
    /// falls in 3x4 (10-21), giving seed 2. A negative number matches nothing and leaves levelinfo
    /// unchanged.
    /// </summary>
    public void UpdateLevelInfo(int LevelNo)
    {

        // Level 0 gets a fixed 3x2 layout; the search below still runs, but no range starts before
        // 1, so nothing overwrites it.
        if (LevelNo == 0)
        {
            levelinfo.width = 3;
            levelinfo.height = 2;
            levelinfo.seedvalue = 1;
        }
        if (LevelNo <= 1015)
        {
            for (int i = 0; i < leveldata.Count; i++)
            {
                if (LevelNo >= leveldata[i].startlevel && LevelNo <= leveldata[i].Endlevel)
                {
                    levelinfo.width = leveldata[i].width;
                    levelinfo.height = leveldata[i].height;
                    levelinfo.seedvalue = LevelNo - leveldata[i].startlevel;
                    break;
                }
            }
        }
        else
        {
            // Past 1015 the two largest sizes alternate. Even levels use index 28 (6x10, start
            // 890) and odd levels use index 29 (6x11, start 950). The seed keeps growing, so level
            // 1016 gives 6x10 with seed 126.
            if (LevelNo % 2 == 0)
            {
                levelinfo.width = leveldata[28].width;
                levelinfo.height = leveldata[28].height;
                levelinfo.seedvalue = LevelNo - leveldata[28].startlevel;
            }
            else
            {
                levelinfo.width = leveldata[29].width;
                levelinfo.height = leveldata[29].height;
                levelinfo.seedvalue = LevelNo - leveldata[29].startlevel;
            }
        }

    }
}
