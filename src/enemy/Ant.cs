using UnityEngine;
using syvefen;

namespace enemy
{
    /// <summary>
    /// Holds boss movement and attribute fields, never assigned here.
    /// </summary>
    public class Ant : MonoBehaviour
    {
        GAntMove bossMove;
        AntAttributes bossAttribute;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
