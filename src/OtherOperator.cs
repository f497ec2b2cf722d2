using UnityEngine;

public class OtherOperator : MonoBehaviour
{

    public SpriteRenderer tens;
    public SpriteRenderer zeros;

    public SpriteRenderer msg;

    public int number;
    public int numberZero;
    public int numberTens;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Splits a two-digit number into its digits; 47 gives numberZero 7 and numberTens 4.
    /// </summary>
    public void setNumer(int num)
    {
        number = num;
        numberZero = num % 10;
        int rest = num - numberZero;
        numberTens = rest / 10;
    }


    // Update is called once per frame
    void Update()
    {

    }
}
