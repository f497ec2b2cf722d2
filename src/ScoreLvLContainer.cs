using UnityEngine;

/// <summary>
/// Score and challenge sprites, indexed directly by score value.
/// </summary>
public class ScoreLvLContainer : MonoBehaviour
{
    public Sprite[] sprites;
    public Sprite[] challenge;

    // Use this for initialization
    void Start()
    {

    }

    public Sprite getSprite(int index)
    {
        return sprites[index];
    }

    public Sprite getSpriteChallenge(int index)
    {
        return challenge[index];
    }

    // Update is called once per frame
    void Update()
    {

    }

}
