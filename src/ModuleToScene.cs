/*
 * Parses a module text asset into per-frame enemy spawn lists. The first line carries the module's
 * frame count after a colon. The remaining lines form blocks separated by lines containing '#',
 * and generateEnemy turns each block into one FrameAttributes. A static counter, reset on every
 * read, totals the enemies kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModuleToScene
{
    public class ModuleAttributes
    {
        public List<FrameAttributes> frames;
        public int totalFrames;
        public int totalEnemies;        

        public ModuleAttributes(List<FrameAttributes> frames, int totalFrames, int totalEnemies )
        {
            this.frames = frames;
            this.totalFrames = totalFrames;
            this.totalEnemies = totalEnemies;
        }
    }

    /// <summary>
    /// Shared across calls and reset at the start of readFromFile, so it only reflects the most
    /// recent read.
    /// </summary>
    public static int totalEnemiesCounter = 0;


    public static ModuleAttributes
        readFromFile(TextAsset bindata, int offsetFrame, int startFrame)
    {
        totalEnemiesCounter = 0;

        List<FrameAttributes> frames = new List<FrameAttributes>();

        string[] lines = bindata.text.Split('\n');
        string[] frameCountTemp = lines[0].Split(':');
        string frameCountString = frameCountTemp[1].TrimEnd('\r');
        // Blanking the header lets the loop below skip it through the null check.
        lines[0] = null;

        FrameAttributes temp = null;
        List<string> chunk = new List<string>();
        foreach (string s in lines)
        {

            if (s == null) continue;

            if (!s.Contains("#"))
            {
                chunk.Add(s.TrimEnd('\r'));
            }
            else
            {
                temp = generateEnemy(chunk, offsetFrame, startFrame);
                if (temp != null) frames.Add(temp);

                chunk.Clear();
            }
        }

        // The last block has no trailing '#' line, so it is flushed here.
        temp = generateEnemy(chunk, offsetFrame, startFrame);
        if (temp != null) frames.Add(temp);

        return new ModuleAttributes(frames, int.Parse(frameCountString), totalEnemiesCounter);
    }


    static FrameAttributes generateEnemy(List<string> lines, int offsetFrame, int startFrame)
    {
        // The first block line holds the frame after a colon. For example, 5 with offsetFrame 10
        // gives frame 15, which is dropped when startFrame is 16, before any enemy is counted.
        string[] frameAttribute = lines[0].Split(':');
        int fr = int.Parse(frameAttribute[1]) + offsetFrame;
        if (fr < startFrame) return null;

        lines.RemoveAt(0);

        // The lane persists across the block, so every name line after a lane line uses that lane
        // until another lane line appears.
        int lane = -1;
        FrameAttributes frame = new FrameAttributes(fr);

        LaneEnemy currEnemy = null;

        foreach (string l in lines)
        {
            if (l.Contains("lane"))
            {
                string[] laneAttribute = l.Split(':');
                lane = int.Parse(laneAttribute[1]);
                continue;
            }

            if (l.Contains("name"))
            {
                string[] nameAttributes = l.Split(':');
                float prob = 1f;
                // An optional third field sets the probability, which defaults to 1. It is parsed
                // with the invariant culture so that 0.5 reads the same on any locale.
                if (nameAttributes.Length > 2) prob = float.Parse(nameAttributes[2], System.Globalization.CultureInfo.InvariantCulture);

                currEnemy = new LaneEnemy(lane, nameAttributes[1], prob);
                totalEnemiesCounter++;

                frame.addEnemy(currEnemy);

                continue;
            }

            // Alternative, satellite and direction lines modify the enemy from the most recent
            // name line.
            if (l.Contains("alternative"))
            {
                string[] nameAttributes = l.Split(':');
                currEnemy.alternative = nameAttributes[1];
                continue;
            }

            if (l.Contains("satellite"))
            {
                string[] attr = l.Split(':');
                currEnemy.satellite = attr[1];
                continue;
            }

            if (l.Contains("direction"))
            {
                string[] attr = l.Split(':');
                currEnemy.direction = (LaneEnemy.Direction)System.Enum.Parse(typeof(LaneEnemy.Direction), attr[1]);
                continue;
            }

        }

        return frame;

    }

}
