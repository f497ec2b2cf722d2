/*
 * Serializable list of levels with a cursor, current. playAble is the highest unlocked array
 * index, and next() only ever raises it.
 */
using UnityEngine;

[System.Serializable]
public class Levels {
    

    [System.Serializable]
    public class Level
    {
        /// <summary>
        /// Holds 0 or one of the LEVEL_TYPE constants; setCurrent resets it to 0.
        /// </summary>
        public int selected;
        public string name;
        public int score;
        public string challengeName;
        public int challengeScore;

        public bool extraAvailable;

        public string extraName;
        public int extraScore;

        public struct LEVEL_TYPE
        {
            public const int SUB_LVL_1 = 1;
            public const int SUB_LVL_2 = 2;
        }
    }

    public int current;
    public int playAble;             // Array Index
    public Level[] levels;


    public void unlockAll()
    {
        playAble = levels.Length - 1;
    }

    public void setCurrent(int current)
    {
        this.current = current;
        levels[current].selected = 0;
    }

    public Level getCurrent()
    {
        return levels[current];
    }

    public int getLastIndex()
    {
        return levels.Length -1;
    }

    /// <summary>
    /// Example with 3 levels, current 1 and playAble 1: next() gives current 2 and playAble 2 and
    /// returns true. A second call changes nothing and returns false.
    /// </summary>
    public bool next()
    {
        if(current < levels.Length -1)
        {
            current++;
            if (current > playAble)
            {
                playAble = current;
            }
            return true;
        }
        return false;
    }
}
